/*
 * Defines a product set: header data for the set, plus a nested Detail for each product in it with
 * quantity, retail price and line number. Detail also carries working fields filled while the set
 * is processed, such as chosen stock, location, costs, quantities and selection flags. Its
 * optional ActionEnCours names a TypeAction step. TypeActionToString turns such a step into a
 * French or English label.
 */
using System.Collections.Generic;
using Interfaces.Entites;
using Interfaces;

namespace Interfaces.Entites
{
    public class EnsembleProduit
    {
        /// <summary>
        /// Only IdEnsemble is set. Actif and GelerPrix start false and the text members start null.
        /// </summary>
        public EnsembleProduit(int idEnsemble)
        {
            IdEnsemble = idEnsemble;
        }
        public int IdEnsemble { get; set; }
        public string CodeEnsemble { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        public bool Actif { get; set; }
        public bool ImpressionDetailleFacturation { get; set; }
        public string Commentaire { get; set; }
        public bool GelerPrix { get; set; }

        public class Detail
        {
            public enum TypeAction
            {
                SelectionStock,
                QuantiteInsuffisante,
                ReserveAutorisation,
                SelectionLocalisation
            }

            public Detail(int idEnsemble, int idProduit)
            {
                IdEnsemble = idEnsemble;
                IdProduit = idProduit;
            }

            public int IdEnsemble { get; set; }
            public int IdProduit { get; set; }
            public decimal Quantite { get; set; }
            public decimal PrixDetail { get; set; }
            public int Ligne { get; set; }

            //données afin de procéder
            public int IdStock;
            /// <summary>
            /// These are public fields rather than properties, and the constructor does not set
            /// them, so they stay at 0, false or null until other code fills them.
            /// </summary>
            public int NumeroStock;
            public int IdLigneTransaction;
            public int IdSuccursaleStock;
            public string DescriptionProduitFr;
            public string DescriptionProduitAn;
            public string UM;
            public string CodeProduit;
            public string AutorisePar;
            public string Localisation;
            public decimal Cout;
            public decimal Escompte;
            public decimal PrixDetailAffichage;
            public decimal Provision;
            public decimal PrixReel;
            public decimal QteEnCours;
            public decimal QteEnInventaire;
            public bool Selectionner;
            public bool PeutSelectionner;
            public bool PeutTraiter;
            public bool IgnorerReserve;
            /// <summary>
            /// Null until a TypeAction is assigned.
            /// </summary>
            public TypeAction? ActionEnCours;
            /// <summary>
            /// The constructor does not create this list, so it is null until one is assigned.
            /// </summary>
            public List<Structs.SelectionLocalisation> lstLocSelectionne;
            /// <summary>
            /// Picks the English text when isAnglais is true and the French text otherwise. For
            /// example, QuantiteInsuffisante with true gives "Quantity insufficient".
            /// </summary>
            public static string TypeActionToString(TypeAction type, bool isAnglais)
            {

                switch (type)
                {
                    case TypeAction.SelectionStock:
                        if (isAnglais)
                            return "Select a stock";
                        else
                            return "Sélection stock";
                    case TypeAction.QuantiteInsuffisante:
                        if (isAnglais)
                            return "Quantity insufficient";
                        else
                            return "Quantité insuffisante";
                    case TypeAction.ReserveAutorisation:
                        if (isAnglais)
                            return " Ignore reserve autorization";
                        else
                            return "Autorisation ignorer réserve";
                    case TypeAction.SelectionLocalisation:
                        if (isAnglais)
                            return "Location selection";
                        else
                            return "Sélection des localisations";
                }
                // Reached only for an integer cast to TypeAction that matches no member, since
                // every named member returns inside the switch.
                return string.Empty;
            }
        }
    }
}
