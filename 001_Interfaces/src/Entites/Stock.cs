/*
 * Holds one stock entry for a product: ids, dates, dye lot, label, price and cost figures,
 * quantities, branch and sale flags. The class has no behaviour beyond its constructor.
 */
using System;

namespace Interfaces.Entites
{
    public class Stock
    {
        /// <summary>
        /// The num argument is stored in Numero. DateDebut and DateReception stay DateTime.MinValue
        /// until set, while DateExpiration, PrixLiquidation and BoiteParPalette stay null.
        /// </summary>
        public Stock(int idStock, int idProduit, int num)
        {
            IdStock = idStock;
            IdProduit = idProduit;
            Numero = num;
        }

        public int IdStock { get; set; }
        public int IdProduit { get; set; }
        public int Numero { get; set; }
        public DateTime DateDebut { get; set; }
        public DateTime DateReception { get; set; }
        public string LotTeinture { get; set; }
        public string Etiquette { get; set; }
        /// <summary>
        /// Prices and costs here are double, while quantities and PrixLiquidation are decimal, so
        /// combining them needs explicit casts.
        /// </summary>
        public double PrixDetail { get; set; }
        public decimal QuantiteDebut { get; set; }
        public string BonCommande { get; set; }
        public string Fournisseur { get; set; }
        public double PrixTransport { get; set; }
        public double CoutAchat { get; set; }
        public int IdSuccursale { get; set; }
        public double DernierCout { get; set; }
        public decimal NbreUnite { get; set; }
        public decimal ContenantTotal { get; set; }
        public bool VenduEnLigne { get; set; }
        public bool GelerPrix { get; set; }
        public bool SeVendEnLot { get; set; }
        public decimal? PrixLiquidation { get; set; }
        public decimal? BoiteParPalette { get; set; }
        public DateTime? DateExpiration { get; set; }
        public bool EstPromotion { get; set; }
        public string UrlHandle { get; set; }

    }
}
