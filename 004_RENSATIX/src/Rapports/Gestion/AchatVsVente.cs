/*
 * Holds one row for comparing purchases with sales of a product: the quantity and total bought,
 * the quantity and total sold, and the amount on hand. The row is dated by Date plus separate
 * Annee, Mois and Semaine fields, which are stored independently and not derived from Date.
 */
using System;


namespace RENSATIX.Rapports.Gestion
{
    /// <summary>
    /// Objet comptant la distribution des achats par categorie produit
    /// </summary>
    public class AchatVsVente
    {

        public DateTime Date { get; set; }
        public int Annee { get; set; }
        public int Mois { get; set; }
        public int Semaine { get; set; }

        public decimal EnMain { get; set; }
        public decimal QteAchat { get; set; }
        public decimal TotalAchat { get; set; }
        public decimal QteVendue { get; set; }
        public decimal TotalVendue { get; set; }

        public int ProduitID { get; set; }
        public string Produit { get; set; }
        public string ProduitFr { get; set; }
        public string ProduitAn { get; set; }
        /// <summary>
        /// Reads Langue.IsAnglais() on each access; the settable Produit property is never
        /// consulted here, so it can hold a different value.
        /// </summary>
        public string ProduitDescription
        {
            get
            {
                if (Langue.IsAnglais())
                    return ProduitAn;
                else
                    return ProduitFr;
            }
        }

        public int CategorieID { get; set; }
        public string CategorieFr { get; set; }
        public string CategorieAn { get; set; }
        /// <summary>
        /// Same rule as ProduitDescription: the English label is returned only when
        /// Langue.IsAnglais() is true, otherwise the French one.
        /// </summary>
        public string CategorieDescription
        {
            get
            {
                if (Langue.IsAnglais())
                    return CategorieAn;
                else
                    return CategorieFr;
            }
        }

        public int FournisseurID { get; set; }
        public string Fournisseur { get; set; }

        public int UMID { get; set; }
        public string UM { get; set; }

        public int? AucunGrouping { get; set; }
    }

}
