/*
 * Holds one catalogue entry as a plain data carrier. The nested Product class groups product
 * identity and bilingual labels, then logistics dimensions and units, then supplier, pricing and
 * quantity figures, and has no logic of its own. The outer class only namespaces Product, so
 * callers write CatalogueProduit.Product. Fr and An members come in pairs for the two languages,
 * and nothing here fills or checks either side.
 */
namespace Interfaces.Entites
{
    public class CatalogueProduit
    {
        public class Product
        {
            #region Informations Produit
            public int IdProduit { get; set; }
            public string CodeProduit { get; set; }
            public string CodeProduitCompagnie { get; set; }
            public string TitleFr { get; set; }
            public string TitleAn { get; set; }
            public string CodeBarre { get; set; }
            public bool Discontinue { get; set; }
            public string CategorieFr { get; set; }
            public string CategorieAn { get; set; }
            public string Couleur { get; set; }
            public string Style { get; set; }
            public string Collection { get; set; }
            #endregion

            #region Logistics
            public string UniteMesure { get; set; }
            public decimal NbreBoiteParPalette { get; set; }
            public string CodeUmFr { get; set; }
            public string CodeUmAn { get; set; }
            public string UmDescriptionFr { get; set; }
            public string UmDescriptionAn { get; set; }
            public decimal NbreUnite { get; set; }
            public decimal QteTotal { get; set; }
            public decimal Longueur { get; set; }
            public decimal Largeur { get; set; }
            public decimal Epaisseur { get; set; }
            public decimal Poids { get; set; }
            /// <summary>
            /// Nullable, so a product can carry no weight unit at all, while the decimal Poids
            /// still defaults to 0 either way.
            /// </summary>
            public Produit.MesurePoid? UniteMesurePoids { get; set; }
            public Mesure.Type TypeMesure { get; set; }
            #endregion


            #region Récapitulatif

            /// <summary>
            /// IdFournisseur and PrixVenteModifie are public fields rather than properties, so
            /// anything that enumerates only properties will not see them.
            /// </summary>
            public int IdFournisseur;
            public decimal PrixVenteModifie;
            public decimal MSRP { get; set; }
            public decimal Cout { get; set; }

            public decimal QteDisponible { get; set; }
            public decimal QteCommande { get; set; }
            public System.DateTime? DateReceptionPrevue { get; set; }
            public string CodeUM { get; set; }
            #endregion


            public string CategorieDescription { get; set; }
            /// <summary>
            /// These text members are separate from the decimal values they echo, such as QteTotal
            /// and QteTotalString. Setting one never updates the other, so whoever fills the object
            /// has to keep them in step.
            /// </summary>
            public string QteTotalString { get; set; }
            public string NbreUniteString { get; set; }
            public string NbreBoiteParPaletteString { get; set; }
            public string LongueurString { get; set; }
            public string LargeurString { get; set; }
            public string EpaisseurString { get; set; }
            public string QteDisponibleToString { get; set; }
            public string QteCommandeToString { get; set; }
            public string PoidsToString { get; set; }
        }

    }
}
