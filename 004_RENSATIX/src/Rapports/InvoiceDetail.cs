/*
 * Holds one invoice line of a sales report: quantities, cost and sale amounts, plus descriptive
 * fields such as salesperson, category, branch, project, client, supplier and year/month/week/day
 * values. Sale amounts are converted by dividing them by ExchangeRate when it is positive. Profit,
 * markup and gross-profit ratios are then computed from the converted sale and the unconverted
 * cost. A second set of amounts with the vs suffix goes through the same calculations
 * independently. Display properties pass names through Methodes.ToLowerFirstLetterCapitalize, and
 * the bilingual ones choose the English or French field from Langue.IsAnglais() each time they are
 * read.
 */
using System;


namespace RENSATIX.Rapports
{
    public class InvoiceDetail
    {
        public int Ligne { get; set; }
        public string Product { get; set; }
        public decimal QteVendue { get; set; }
        public decimal Cost { get; set; }
        public decimal Sale { get; set; }

        /// <summary>
        /// Divides Sale by the rate and rounds to 2 decimals, with midpoints rounded away from
        /// zero. For example, Sale 100 at rate 1.25 gives 80.00, and Sale 100 at rate 3 gives
        /// 33.33. A null, zero or negative rate returns Sale unchanged.
        /// </summary>
        public decimal SaleToDeviseSociete
        {
            get
            {
                if (ExchangeRate.HasValue && ExchangeRate.Value > 0)
                    return Math.Round(this.Sale / ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);

                return this.Sale;
            }

        }

        /// <summary>
        /// Shared by SaleToDeviseSociete and SalevsToDeviseSociete, so one rate converts both sale
        /// amounts.
        /// </summary>
        public decimal? ExchangeRate { get; set; }
        /// <summary>
        /// Only the sale side is converted; Cost is subtracted as stored.
        /// </summary>
        public decimal Profit { get { return this.SaleToDeviseSociete - Cost; } }


        /// <summary>
        /// Returns a ratio, not a percentage. With a converted sale of 150 and a Cost of 100,
        /// Profit is 50 and the result is 0.5. When Cost is zero it cannot divide, so it returns 1
        /// if the converted sale is positive and 0 otherwise.
        /// </summary>
        public decimal Markup
        {
            get
            {
                /* Markup = Profit / prix d'achat (*100) */

                if (this.Cost != 0)
                    return this.Profit / this.Cost;

                else if (this.SaleToDeviseSociete > 0)
                    return 1;

                return 0;
            }
        }



        /// <summary>
        /// Also a ratio. With a converted sale of 150 and a Cost of 100, the result is 50 / 150 ≈
        /// 0.3333. With a converted sale of zero, Profit equals minus Cost, and the result is the
        /// sign of Profit: 1, -1 or 0.
        /// </summary>
        public decimal GrossProfit
        {
            get
            {
                /* GrossProfit = Profit / prix de vente (*100) */

                if (this.SaleToDeviseSociete != 0)
                    return this.Profit / this.SaleToDeviseSociete;

                else if (this.Profit > 0)
                    return 1;

                else if (this.Profit < 0)
                    return -1;


                return 0;
            }
        }




        //Vos Services & Frais
        public decimal QteVenduevs { get; set; }
        public decimal Costvs { get; set; }
        public decimal Salevs { get; set; }

        /// <summary>
        /// Same conversion and rounding as SaleToDeviseSociete, applied to Salevs.
        /// </summary>
        public decimal SalevsToDeviseSociete
        {
            get
            {
                if (ExchangeRate.HasValue && ExchangeRate.Value > 0)
                    return Math.Round(this.Salevs / ExchangeRate.Value, 2, MidpointRounding.AwayFromZero); //normalement devrait etre arrondi a 4 mais affiche n'importe quoi

                return this.Salevs;
            }

        }


        /// <summary>
        /// Like Profit, Costvs is subtracted without conversion.
        /// </summary>
        public decimal Profitvs { get { return this.SalevsToDeviseSociete - Costvs; } }


        /// <summary>
        /// Mirrors Markup for the vs amounts, including the fallback to 1 or 0 when Costvs is zero.
        /// </summary>
        public decimal Markupvs
        {
            get
            {
                /* Markup = Profit / prix d'achat (*100) */

                if (this.Costvs != 0)
                    return this.Profitvs / this.Costvs;

                else if (this.SalevsToDeviseSociete > 0)
                    return 1;

                return 0;
            }
        }



        /// <summary>
        /// Mirrors GrossProfit for the vs amounts, falling back to the sign of Profitvs when the
        /// converted sale is zero.
        /// </summary>
        public decimal GrossProfitvs
        {
            get
            {
                /* GrossProfit = Profit / prix de vente (*100) */

                if (this.SalevsToDeviseSociete != 0)
                    return this.Profitvs / this.SalevsToDeviseSociete;

                else if (this.Profitvs > 0)
                    return 1;

                else if (this.Profitvs < 0)
                    return -1;


                return 0;
            }
        }


        /// <summary>
        /// Computed on every read from Product; there is no stored copy.
        /// </summary>
        public string ProductToLower
        {
            get { return Methodes.ToLowerFirstLetterCapitalize(Product); }
        }


        public int VendeurID { get; set; }
        public string NoVendeur { get; set; }
        public string Vendeur { get; set; }

        public string VendeurToLower
        {
            get { return RENSATIX.Methodes.ToLowerFirstLetterCapitalize(Vendeur); }
        }

        public string NumeroFacture { get; set; }

        public DateTime DateFacture { get; set; }

        public int CategorieID { get; set; }
        public string NumeroCategorie { get; set; }

        public string CategorieFr { get; set; }
        public string CategorieAn { get; set; }

        /// <summary>
        /// The language check happens at read time, so the same row can show a different category
        /// name if the current language changes.
        /// </summary>
        public string CategorieToString
        {
            get { return Methodes.ToLowerFirstLetterCapitalize(Langue.IsAnglais() ? CategorieAn : CategorieFr); }
        }

        public int ProduitID { get; set; }
        public string NumeroProduit { get; set; }
        public string Description { get; set; }

        public int NumeroSuccursale { get; set; }
        public string Succursale { get; set; }
        public string SuccursaleToLower
        {
            get { return Methodes.ToLowerFirstLetterCapitalize(Succursale); }
        }

        public int IdTypeVente { get; set; }
        public string TypeVenteFr { get; set; }
        public string TypeVenteAn { get; set; }
        /// <summary>
        /// Picks TypeVenteAn or TypeVenteFr by the current language, the same way CategorieToString
        /// does.
        /// </summary>
        public string TypeVenteToString
        {
            get { return Methodes.ToLowerFirstLetterCapitalize(Langue.IsAnglais() ? TypeVenteAn : TypeVenteFr); }
        }

        public int IdProjet { get; set; }
        public string NumProjet { get; set; }
        public string NomProjet { get; set; }

        public string ClientProjet { get; set; }


        public int FournisseurID { get; set; }
        public string Fournisseur { get; set; }
        public string FournisseurToString
        {
            get { return Methodes.ToLowerFirstLetterCapitalize(Fournisseur); }
        }

        public string CodePostal { get; set; }

        public int ClientID { get; set; }
        public string Client { get; set; }
        public string NumeroClient { get; set; }
        public string ClientToString
        {
            get { return Methodes.ToLowerFirstLetterCapitalize(Client); }
        }

        public int Annee { get; set; }
        public int Mois { get; set; }
        public int Semaine { get; set; }
        public int Jour { get; set; }
        public int? AucunGrouping { get; set; }
        public int Counter { get; set; }

        public string Equipe { get; set; }
        public decimal Participation { get; set; }
        public decimal UniteMesureID { get; set; }
        public string UniteMesure { get; set; }
        public int IdBanniere { get; set; }
        public string BanniereFr { get; set; }
        public string BanniereAn { get; set; }
        public string Format { get; set; }
        public string Province { get; set; }

        public string Referencement { get; set; }
        public string NumeroReferencement { get; set; }
        public int ClientIDReferencement { get; set; }
    }
}
