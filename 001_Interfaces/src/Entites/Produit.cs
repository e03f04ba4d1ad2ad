/*
 * Defines the in-memory shape of a product and its variant tree. A Produit carries catalogue,
 * pricing, promotion, agreement-price, weight and tax data. The nested classes describe options,
 * sub-options, combinations of three sub-option ids, and the characteristics and images attached
 * to each combination. Every type holds data, and its constructor only assigns arguments. The
 * types link to each other by integer ids, not object references: an Option names its product
 * through IdProduit, a SousOption names its option through IdOption, and Caracteristique and Image
 * reuse a combination's three sub-option ids.
 */
using System;
namespace Interfaces.Entites
{   
    public class Produit
    {
        public enum TypeProduitSolvaria
        {
            entete,
            produit,
            client
        }

        public enum FacturationForfaitaire
        {
            nePasInclure,
            inclureDansMateriaux,
            inclureDansInstallation
        }

        public enum ControleDeLaQuantite
        {
            aucun,
            seVendALaBoite,
            seVendEnMultipleDe
        }

        public enum MesurePoid
        {
            lb,
            oz,
            kg,
            g
        }

        public enum StatutSolvaria
        {
            nonApplicable,
            retire,
            discontinue
        }

        /// <summary>
        /// Only IdProduit and Numero are set here, and every other member keeps its default until
        /// assigned. Strings are null, numbers are 0, bools are false and non-nullable dates are
        /// DateTime.MinValue. ControleQuantite and ENFacturationForfaitaire take their enums' first
        /// members, aucun and nePasInclure.
        /// </summary>
        public Produit(int idProduit, string numero)
        {
            IdProduit = idProduit;
            Numero = numero;
        }

        public int IdProduit { get; set; }
        public string Numero { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        public string MarquePriveeFr { get; set; }
        public string MarquePriveeAn { get; set; }
        public bool Actif { get; set; }
        public int IdUniteMesure { get; set; }
        public int IdCategorie { get; set; }
        public double CoutCatalogue { get; set; }
        public double CoutMoyen { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// Prix1 to Prix3 are float, the costs above are double, and several later members are
        /// decimal. C# has no implicit conversion between float or double and decimal, so
        /// arithmetic that mixes them needs explicit casts.
        /// </summary>
        public float Prix1 { get; set; }
        public float Prix2 { get; set; }
        public float Prix3 { get; set; }
        public string CUP { get; set; }
        public ControleDeLaQuantite ControleQuantite { get; set; }
        public string Style { get; set; }
        public string Couleur { get; set; }
        public int IdUniteAchat { get; set; }
        public float Longueur { get; set; }
        public float Largeur { get; set; }
        public DateTime DateCreation { get; set; }
        public float CoutPromotion { get; set; }
        public float PrixPromotion { get; set; }
        /// <summary>
        /// DuPromotion and AuPromotion are not nullable, so an unset promotion period reads as
        /// DateTime.MinValue. FinPromoCoutant and the agreement dates below are null when unset.
        /// </summary>
        public DateTime DuPromotion { get; set; }
        public DateTime AuPromotion { get; set; }
        public bool IgnorerReserve { get; set; }
        public bool InstallationDetaille { get; set; }
        public FacturationForfaitaire ENFacturationForfaitaire { get; set; }
        public decimal? SurchargeAchat { get; set; }
        public DateTime? FinPromoCoutant { get; set; }
        public string CodeSolvaria { get; set; }
        public string Collection { get; set; }
        public decimal? Poid { get; set; }
        /// <summary>
        /// This member is nullable, so Poid can hold a weight while this stays null; the class does
        /// not check that the two are set together.
        /// </summary>
        public MesurePoid? UniteMesurePoid { get; set; }
        public bool EstNonTaxable { get; set; }
        public bool ConversionMetreCarre { get; set; }
        public decimal? EscomptePromotion { get; set; }
        public DateTime? DebutEntentePrix { get; set;}
        public DateTime? FinEntentePrix{ get; set; }
        public decimal? PrixEntente { get; set; }
        public decimal? CoutEntente { get; set; }
        public decimal? EscompteEntente { get; set; }
        public string UrlHandle { get; set; }
        public decimal? Epaisseur { get; set; }
        /// <summary>
        /// EnMultipleDe accepts any value, including null or zero, whatever ControleQuantite holds.
        /// </summary>
        public decimal? EnMultipleDe { get; set; }
        public string EmplacementPlancher { get; set; }
        public string TypeVente { get; set; }
        public int? IdPays { get; set; }
        public string Fabricant { get; set; }
        public string Importateur { get; set; }



        /// <summary>
        /// IdProduit is get-only and fixed by the constructor, so an option cannot be moved to
        /// another product after creation; IdOption and the remaining members stay settable.
        /// </summary>
        public class Option
        {
            public Option(int idOption, int idProd)
            {
                IdOption = idOption;
                IdProduit = idProd;
            }

            public int IdOption { get; set; }
            public int IdProduit { get; }
            public int Ordre { get; set; }
            public string NomFr { get; set; }
            public string NomAn { get; set; }
            public long? IdShopifyOption { get; set; }




            /// <summary>
            /// IdOption is likewise fixed at construction, and Ordre is a plain int with no
            /// uniqueness check among sibling sub-options.
            /// </summary>
            public class SousOption
            {
                public SousOption(int idSousOption, int idOption)
                {
                    IdSousOption = idSousOption;
                    IdOption = idOption;
                }

                public int IdSousOption { get; set; }
                public int IdOption { get; }
                public int Ordre { get; set; }
                public string NomFr { get; set; }
                public string NomAn { get; set; }
            }

            /// <summary>
            /// All three sub-option ids are required by the constructor and read-only afterwards,
            /// so a different sub-option set means a new instance. IdProduitMaitre stays settable,
            /// IdProduit starts as null, and Cout and Prix start at 0.
            /// </summary>
            public class Combinaison
            {
                public Combinaison(int idSousOption01, int idSousOption02, int idSousOption03, int idProduitMaitre)
                {
                    IdSousOption01 = idSousOption01;
                    IdSousOption02 = idSousOption02;
                    IdSousOption03 = idSousOption03;
                    IdProduitMaitre = idProduitMaitre;
                }
                public int IdSousOption01 { get; }
                public int IdSousOption02 { get; }
                public int IdSousOption03 { get; }
                public int IdProduitMaitre { get; set; }
                public int? IdProduit { get; set; }
                public decimal Cout { get; set; }
                public decimal Prix { get; set; }
                public decimal? PrixComparer { get; set; }
                public decimal? Poid { get; set; }
                public MesurePoid? UniteMesurePoid { get; set; }
                public bool Desactiver { get; set; }
                public long ShopifyVariant { get; set; }
                public bool RetarderSynchro { get; set; }
                public DateTime? DateEnVigueurEnLigne { get; set; }



                /// <summary>
                /// Keyed by the same three sub-option ids as a Combinaison plus IdCaracteristique,
                /// all get-only; only the names and Ordre can change later.
                /// </summary>
                public class Caracteristique
                {
                    public Caracteristique(int idSousOption01, int idSousOption02, int idSousOption03, int idCaracteristique)
                    {
                        IdSousOption01 = idSousOption01;
                        IdSousOption02 = idSousOption02;
                        IdSousOption03 = idSousOption03;
                        IdCaracteristique = idCaracteristique;
                    }

                    public int IdSousOption01 { get; }
                    public int IdSousOption02 { get; }
                    public int IdSousOption03 { get; }
                    public int IdCaracteristique { get; }
                    public string NomFr { get; set; }
                    public string NomAn { get; set; }
                    public int Ordre { get; set; }
                }

                /// <summary>
                /// Unlike its siblings, every id here is settable and the constructor takes no
                /// arguments, so an Image is built empty and filled afterwards, with all ids
                /// starting at 0.
                /// </summary>
                public class Image
                {
                    public Image()
                    {

                    }

                    public int IdSousOption01 { get; set; }
                    public int IdSousOption02 { get; set; }
                    public int IdSousOption03 { get; set; }
                    public int IdImage { get; set; }
                    public int Ordre { get; set; }
                }
            }
        }
    }
}
