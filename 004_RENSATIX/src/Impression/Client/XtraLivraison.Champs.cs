using System.Collections.Generic;

namespace RENSATIX.Impression.Client
{
    public partial class XtraLivraison
    {
        public enum AppelePar { livraison, cueillette, bonDeTravail }

        private bool isAnglais;
        private AppelePar appelePar;
        private Entites.Parametre parametre;
        private bool grouperParProduit;
        private bool grouperParProduitFabrication;
        private List<Entites.Categories> lstCategories;
        // Nombre de groupes (lignes) imprimés : sa parité alterne le fond des panneaux.
        private int compteur;
    }
}
