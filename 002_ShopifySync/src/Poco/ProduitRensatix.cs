/*
 * Holds one product record: stock, pricing, promotion, option and image data, plus values derived
 * from those fields on each read. Available quantity, container size, promotion status and a
 * variant title are all computed from stored fields rather than kept, so they follow any change to
 * their inputs at once. Shopify identifiers are stored once per shop, and each Get/Set pair
 * chooses the field with a Synchronisation.Boutique value. Any value other than the two named
 * shops goes to the first-shop field. Nested classes carry related option, characteristic and
 * suggestion rows; Option and its Combinaison use the same per-shop accessor pattern as the
 * product.
 */
using System;
using System.Collections.Generic;

// ReSharper disable InconsistentNaming
// ReSharper disable once CheckNamespace

namespace ShopifySync.Poco
{
    // ReSharper disable once InconsistentNaming
    public class ProduitRensatix
    {
        /// <summary>
        /// An option row of the product; its Shopify ID is stored separately for each shop, so
        /// writing it for one shop leaves the other shop's field untouched.
        /// </summary>
        public class Option
        {
            public int OptionID { get; set; }
            public int ProduitID { get; set; }
            public int Ordre { get; set; }
            public string NomFr { get; set; }
            public string NomAn { get; set; }
            public long? ShopifyIDBoutique1 { get; set; }
            public long? ShopifyIDBoutique2 { get; set; }

            /// <summary>
            /// Returns the ID for the requested shop, or null when that shop has none yet; any
            /// Boutique value other than deuxiemeBoutique reads the first-shop field.
            /// </summary>
            public long? GetShopifyID(Synchronisation.Boutique boutiqueASynchroniser)
            {
                switch (boutiqueASynchroniser)
                {
                    case Synchronisation.Boutique.premiereBoutique:
                        return ShopifyIDBoutique1;
                    case Synchronisation.Boutique.deuxiemeBoutique:
                        return ShopifyIDBoutique2;
                    default:
                        return ShopifyIDBoutique1;
                }
            }

            /// <summary>
            /// Overwrites only the chosen shop's field; the parameter is non-nullable, so clearing
            /// an ID means assigning the property directly.
            /// </summary>
            public void SetShopifyID(long id, Synchronisation.Boutique boutiqueASynchroniser)
            {
                switch (boutiqueASynchroniser)
                {
                    case Synchronisation.Boutique.premiereBoutique:
                        ShopifyIDBoutique1 = id;
                        break;
                    case Synchronisation.Boutique.deuxiemeBoutique:
                        ShopifyIDBoutique2 = id;
                        break;
                    default:
                        ShopifyIDBoutique1 = id;
                        break;
                }
            }


            /// <summary>
            /// SousOption and Option both carry an OptionID, the only key they share here; nothing
            /// in this class links the rows, which are plain data.
            /// </summary>
            public class SousOption
            {
                public int SousOptionID { get; set; }
                public int OptionID { get; set; }
                public int Ordre { get; set; }
                public string NomFr { get; set; }
                public string NomAn { get; set; }
            }

            /// <summary>
            /// Pairs IdProduitMaitre with IdProduit and keeps a variant ID per shop, read and
            /// written through the same fallback-to-first-shop switch as the product itself.
            /// </summary>
            public class Combinaison
            {
                public int IdProduitMaitre { get; set; }
                public int IdProduit { get; set; }
                public long? ShopifyVariantIDBoutique1 { get; set; }
                public long? ShopifyVariantIDBoutique2 { get; set; }

                public long? GetShopifyVariantID(Synchronisation.Boutique boutiqueASynchroniser)
                {
                    switch (boutiqueASynchroniser)
                    {
                        case Synchronisation.Boutique.premiereBoutique:
                            return ShopifyVariantIDBoutique1;
                        case Synchronisation.Boutique.deuxiemeBoutique:
                            return ShopifyVariantIDBoutique2;
                        default:
                            return ShopifyVariantIDBoutique1;
                    }
                }

                public void SetShopifyVariantID(long id, Synchronisation.Boutique boutiqueASynchroniser)
                {
                    switch (boutiqueASynchroniser)
                    {
                        case Synchronisation.Boutique.premiereBoutique:
                            ShopifyVariantIDBoutique1 = id;
                            break;
                        case Synchronisation.Boutique.deuxiemeBoutique:
                            ShopifyVariantIDBoutique2 = id;
                            break;
                        default:
                            ShopifyVariantIDBoutique1 = id;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The nested Produit, Combinaison and Valeur rows each repeat IdCaracteristique as the key
        /// tying them to a characteristic; Filtre is a plain flag with no logic attached here.
        /// </summary>
        public class Caracteristique
        {
            public int IdCaracteristique { get; set; }
            public string NomFr { get; set; }
            public string NomAn { get; set; }
            public bool Filtre { get; set; }

            public class Produit
            {
                public int IdProduit { get; set; }
                public int IdCaracteristique { get; set; }
                public string NomFr { get; set; }
                public string NomAn { get; set; }
                public int Ordre { get; set; }
            }

            public class Combinaison
            {
                /// <summary>
                /// The three IdSousOption fields are non-nullable ints, so an unused slot reads 0
                /// rather than null.
                /// </summary>
                public int IdSousOption01 { get; set; }
                public int IdSousOption02 { get; set; }
                public int IdSousOption03 { get; set; }

                public int IdCaracteristique { get; set; }
                public string NomFr { get; set; }
                public string NomAn { get; set; }
                public int Ordre { get; set; }
            }

            public class Valeur
            {
                public string Nom { get; set; }
                public int IdCaracteristique { get; set; }
            }
        }

        /// <summary>
        /// ProduitSuggere_ShopifyID is a single non-nullable long, not one field per shop, so a
        /// missing value reads 0.
        /// </summary>
        public class Suggere
        {
            public int IdProduitMaitre { get; set; }
            public int IdProduitSuggere { get; set; }
            public long ProduitSuggere_ShopifyID { get; set; }
        }

        public int ProduitID { get; set; }
        public string Code { get; set; } //rensatix information
        public string DescriptionFr { get; set; }//rensatix information
        public string DescriptionAn { get; set; }//rensatix information
        public int UMID { get; set; }//rensatix information
        public int CategorieID { get; set; }
        public decimal CoutMoyen { get; set; }//rensatix information
        /// <summary>
        /// Explicit values 0 to 2 fix the integer each mode maps to; ContenantTotal reads this mode
        /// to choose between MultipleDe and BoiteTotal.
        /// </summary>
        public enum ControleDeLaQuantite
        {
            aucun = 0,
            seVendALaBoite = 1,
            seVendEnMultipleDe = 2
        }
        public ControleDeLaQuantite ControleQuantite { get; set; }

        public string Style { get; set; }//rensatix information
        public string Collection { get; set; }//rensatix information
        public string Couleur { get; set; }//rensatix information
        public decimal Longueur { get; set; }//rensatix information
        public decimal Largeur { get; set; }//rensatix information

        public decimal CoutPromotion { get; set; }//rensatix information
        public decimal EscPromo { get; set; }//rensatix information
        public decimal PrixPromotion { get; set; }//rensatix information
        public DateTime DuPromotion { get; set; }//rensatix information
        public DateTime AuPromotion { get; set; }//rensatix information
        public bool IgnorerReserve { get; set; }//rensatix information

        public int StockID { get; set; }
        public int StockNumber { get; set; }
        public string LotTeinture { get; set; } //rensatix information

        public decimal Cout { get; set; }//rensatix information
        public decimal Prix { get; set; }//rensatix information
        public decimal NbreUnite { get; set; }
        public decimal BoiteTotal { get; set; }//rensatix information
        public decimal MultipleDe { get; set; }//rensatix information

        /// <summary>
        /// Returns MultipleDe only for seVendEnMultipleDe; aucun and seVendALaBoite both return
        /// BoiteTotal. Example: mode seVendEnMultipleDe, MultipleDe 6, BoiteTotal 24 gives 6; mode
        /// aucun with the same values gives 24.
        /// </summary>
        public decimal ContenantTotal
        {
            get
            {
                if (ControleQuantite == ControleDeLaQuantite.seVendEnMultipleDe)
                {
                    return MultipleDe;
                }
                else
                {
                    return BoiteTotal;
                }
            }
        }

        public decimal EnMain { get; set; } // Qte en main de rensatix
        public decimal Reserve { get; set; }  // Qte reservées de rensatix
        public decimal EnCommande { get; set; } // Qte en commande de rensatix

        /// <summary>
        /// Computed on each read from the three quantities and NePasInclureQteEnCommande. Example:
        /// EnMain 10, Reserve 3, EnCommande 5 gives 7 with the flag set and 12 without it; the
        /// result goes below zero when Reserve exceeds EnMain plus the included stock on order.
        /// </summary>
        public decimal Disponible
        {
            get
            {
                if (NePasInclureQteEnCommande == true) //Skip EnCommande in calculation.
                {
                    return (EnMain - Reserve);
                }
                else
                {
                    return (EnMain - Reserve + EnCommande);
                }
            }
        }

        public decimal IdSuccursale { get; set; }
        public string DetailFr { get; set; }//rensatix information
        public string DetailAn { get; set; }//rensatix information

        public bool AutoriserBackorder { get; set; }  //rensatix information
        public bool AfficherQuantite { get; set; }  //rensatix information
        public bool ShowOnHomePage { get; set; }  //rensatix information
        public bool SeVendEnLot { get; set; } //rensatix information
        public decimal PrixLiquidation { get; set; }  //rensatix information
        public string EmballageFr { get; set; }  //rensatix information
        public string EmballageAn { get; set; }  //rensatix information
        /// <summary>
        /// Product-level Shopify IDs, one per shop, read and written through GetShopifyID and
        /// SetShopifyID below.
        /// </summary>
        public long? ShopifyIDBoutique1 { get; set; }
        public long? ShopifyIDBoutique2 { get; set; }
        public string SousCategorie { get; set; }  //rensatix information
        public string SousCategorieAn { get; set; }

        public int IdDelaiLivEnMain { get; set; }
        public int IdDelaiLivSansEnMain { get; set; }

        /// <summary>
        /// Poid and UniteMesurePoid are both nullable, so a weight and its unit can each be absent
        /// independently.
        /// </summary>
        public decimal? Poid { get; set; }  //rensatix information
        /// <summary>
        /// Members get implicit values 0 to 3 in declaration order, so inserting or reordering
        /// members changes any stored integer.
        /// </summary>
        public enum MesurePoid
        {
            lb,
            oz,
            kg,
            g,
        }
        public MesurePoid? UniteMesurePoid { get; set; } //rensatix information

        public string SEOTitreFr { get; set; }
        public string SEOTitreAn { get; set; }
        public string SEODescriptionFr { get; set; }
        public string SEODescriptionAn { get; set; }

        public string ShopifyDiscountID { get; set; }
        /// <summary>
        /// Evaluated against the local date of DateTime.Now at each read, so the result can change
        /// from one day to the next without any field changing.
        /// </summary>
        public bool EstEnPromotion
        {
            get
            {
                // A positive liquidation price marks the product as on promotion regardless of the
                // dates.
                if (PrixLiquidation > 0)
                {
                    return true;
                }
                // DateTime's default value is 1/1/1, so that date stands for an unset bound. With
                // both bounds set the check is inclusive at both ends, so a promotion ending today
                // still returns true.
                if (DuPromotion.Date != new DateTime(1, 1, 1).Date && AuPromotion.Date != new DateTime(1, 1, 1).Date) //Date begin and end is not 1/1/1
                {
                    if (DateTime.Now.Date >= DuPromotion.Date && DateTime.Now.Date <= AuPromotion.Date) //Between Begin and End prommotion date
                    {
                        return true;
                    } //Between Begin and End prommotion date
                }
                else if (DuPromotion.Date != new DateTime(1, 1, 1).Date) //Date begin is not 1/1/1
                {
                    // Only a start date is set, so the promotion is open-ended and counts from
                    // that day on.
                    if (DateTime.Now.Date >= DuPromotion.Date) //Between Begin and End prommotion date
                    {
                        return true;//Between Begin and End prommotion date
                    }
                }
                else if (AuPromotion.Date != new DateTime(1, 1, 1).Date) //Date end is not 1/1/1
                {
                    // Only an end date is set, so every day up to and including the end counts.
                    if (DateTime.Now.Date <= AuPromotion.Date) //Between Begin and End prommotion date
                    {
                        return true; //Between Begin and End prommotion date
                    }
                }
                // Reached when neither bound is set, or today falls outside the bounds that are
                // set.
                return false;
            }
        }

        /// <summary>
        /// When true, Disponible leaves EnCommande out of the available quantity.
        /// </summary>
        public bool NePasInclureQteEnCommande { get; set; }
        public bool NePasUnpublished { get; set; }
        public string DetailFrPlainText { get; set; }//rensatix information
        public string DetailAnPlainText { get; set; }//rensatix information
        public bool NonTaxable { get; set; } //rensatix information

        /// <summary>
        /// Joins the three option names with " / " in order 01, 02, 03, skipping any that are null
        /// or whitespace. Locale "fr" (exact, case-sensitive match) reads the Fr fields; any other
        /// value, null included, reads the An fields. Example: Option01Fr "Rouge", Option02Fr
        /// blank, Option03Fr "Grand" gives "Rouge / Grand"; all blank gives an empty string.
        /// </summary>
        public string CombinaisonToTitle(string locale)
        {
            string Combinaison = string.Empty;
            if (locale == "fr")
            {
                if (!string.IsNullOrWhiteSpace(Option01Fr))
                {
                    Combinaison = Option01Fr;
                }

                // A separator is added only when something precedes; otherwise this name starts
                // the title, so a blank first option never leaves a leading " / ". Names are used
                // as-is, without trimming.
                if (!string.IsNullOrWhiteSpace(Option02Fr) && !string.IsNullOrWhiteSpace(Combinaison))
                {
                    Combinaison = Combinaison + " / " + Option02Fr;
                }
                else if (!string.IsNullOrWhiteSpace(Option02Fr))
                {
                    Combinaison = Option02Fr;
                }

                if (!string.IsNullOrWhiteSpace(Option03Fr) && !string.IsNullOrWhiteSpace(Combinaison))
                {
                    Combinaison = Combinaison + " / " + Option03Fr;
                }
                else if (!string.IsNullOrWhiteSpace(Option03Fr))
                {
                    Combinaison = Option03Fr;
                }
            }
            else
            {
                // Same steps as the Fr branch, applied to the An fields.
                if (!string.IsNullOrWhiteSpace(Option01An))
                {
                    Combinaison = Option01An;
                }

                if (!string.IsNullOrWhiteSpace(Option02An) && !string.IsNullOrWhiteSpace(Combinaison))
                {
                    Combinaison = Combinaison + " / " + Option02An;
                }
                else if (!string.IsNullOrWhiteSpace(Option02An))
                {
                    Combinaison = Option02An;
                }

                if (!string.IsNullOrWhiteSpace(Option03An) && !string.IsNullOrWhiteSpace(Combinaison))
                {
                    Combinaison = Combinaison + " / " + Option03An;
                }
                else if (!string.IsNullOrWhiteSpace(Option03An))
                {
                    Combinaison = Option03An;
                }
            }
            return Combinaison;
        }
        public string ShopifyTemplate { get; set; }  //rensatix information

        public string BarCode { get; set; } //rensatix information
        public int StockIDMarchand { get; set; } //rensatix information
        /// <summary>
        /// GetShopifyLocationID returns ShopifyLocationID for the first shop and ShopifyLocationID2
        /// for the second.
        /// </summary>
        public long ShopifyLocationID { get; set; } //rensatix information
        public long ShopifyLocationID2 { get; set; } //rensatix information

        public long? ShopifyVariantIDBoutique1 { get; set; }
        public long? ShopifyVariantIDBoutique2 { get; set; }

        public bool Exclusif { get; set; } //rensatix information
        public string Fournisseur { get; set; }  //rensatix information
        public string Fabricant { get; set; }  //rensatix information
        public string TypeProduitFr { get; set; }  //rensatix information
        public string TypeProduitAn { get; set; }  //rensatix information
        public string Bullet01Fr { get; set; }  //rensatix information
        public string Bullet01An { get; set; }  //rensatix information
        public string Bullet02Fr { get; set; }  //rensatix information
        public string Bullet02An { get; set; }  //rensatix information
        public string Bullet03Fr { get; set; }  //rensatix information
        public string Bullet03An { get; set; }  //rensatix information
        public string Bullet04Fr { get; set; }  //rensatix information
        public string Bullet04An { get; set; }  //rensatix information
        public string Bullet05Fr { get; set; }  //rensatix information
        public string Bullet05An { get; set; }  //rensatix information
        public string HandleMarchand { get; set; }
        public string BaseDonnee { get; set; }
        public int IdClient { get; set; }
        public enum Statut
        {
            brouillon,
            approuver,
            rejeter,
            synchroniser
        }
        public Statut Status { get; set; }

        public int MasterID { get; set; }
        public string Option01Fr { get; set; }
        public string Option01An { get; set; }

        /// <summary>
        /// Option01ID to Option03ID sit next to the names, but CombinaisonToTitle reads only the
        /// names.
        /// </summary>
        public int Option01ID { get; set; }
        public string Option02Fr { get; set; }
        public string Option02An { get; set; }

        public int Option02ID { get; set; }
        public string Option03Fr { get; set; }
        public string Option03An { get; set; }
        public int Option03ID { get; set; }
        /// <summary>
        /// Comma-separated entries, each an integer image ID followed by ';' and a usage type, as
        /// parsed by ImageIDsToList and ContainsPicture.
        /// </summary>
        public string ImageIDs { get; set; }

        /// <summary>
        /// Returns the leading ID of every entry in string order, duplicates kept; null ImageIDs
        /// gives an empty list. Example: "12;0,15;1" gives [12, 15]. Convert.ToInt32 throws
        /// FormatException when an ID part is not an integer.
        /// </summary>
        public List<int> ImageIDsToList()
        {
            if (ImageIDs == null)
            {
                return new List<int>();
            }
            string[] images = ImageIDs.Split(',');
            List<int> imageIDs = new List<int>();
            foreach (string image in images)
            {
                // Only the part before ';' is read here, so an entry without a usage type is
                // accepted by this method.
                imageIDs.Add(Convert.ToInt32(image.Split(';')[0]));
            }
            return imageIDs;
        }
        /// <summary>
        /// Returns true at the first entry whose ID matches and whose usage type is 0 or 1. A match
        /// with any other usage type does not stop the scan. Example: "7;-1,7;0" with 7 returns
        /// true at the second entry.
        /// </summary>
        public bool ContainsPicture(int pictureID)
        {
            if (ImageIDs == null)
            {
                return false;
            }
            string[] images = ImageIDs.Split(',');
            foreach (string image in images)
            {
                int currentID = Convert.ToInt32(image.Split(';')[0]);
                // The usage type is parsed for every entry reached, not only matching ones, so
                // each entry scanned must contain ';' or indexing [1] throws.
                int currentUsageTypeID = Convert.ToInt32(image.Split(';')[1]);
                if (currentID == pictureID)  //-1  =AUCUN   //1   =APERCU   //0  =PRODUIT
                {
                    if (currentUsageTypeID == 0 || currentUsageTypeID == 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same per-shop switch as in Option: the first-shop field is used for premiereBoutique and
        /// for any unlisted value.
        /// </summary>
        public long? GetShopifyID(Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    return ShopifyIDBoutique1;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    return ShopifyIDBoutique2;
                default:
                    return ShopifyIDBoutique1;
            }
        }
        public void SetShopifyID(long id, Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    ShopifyIDBoutique1 = id;
                    break;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    ShopifyIDBoutique2 = id;
                    break;
                default:
                    ShopifyIDBoutique1 = id;
                    break;
            }
        }

        /// <summary>
        /// Same shop selection and fallback as GetShopifyID, applied to the variant ID fields.
        /// </summary>
        public long? GetShopifyVariantID(Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    return ShopifyVariantIDBoutique1;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    return ShopifyVariantIDBoutique2;
                default:
                    return ShopifyVariantIDBoutique1;
            }
        }
        public void SetShopifyVariantID(long id, Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    ShopifyVariantIDBoutique1 = id;
                    break;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    ShopifyVariantIDBoutique2 = id;
                    break;
                default:
                    ShopifyVariantIDBoutique1 = id;
                    break;
            }
        }

        /// <summary>
        /// Returns a non-nullable long, so a shop with no location set yields 0 rather than null;
        /// unlisted Boutique values fall back to ShopifyLocationID.
        /// </summary>
        public long GetShopifyLocationID(Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    return ShopifyLocationID;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    return ShopifyLocationID2;
                default:
                    return ShopifyLocationID;
            }
        }
    }
}
