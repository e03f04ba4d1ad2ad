/*
 * Holds one backorder row for a virtual-mode grid, rounding the stock quantities and deriving how
 * much remains available and how much to reorder.
 */
using System;

namespace RENSATIX.VirtualMode
{
    public class VmBackorder
    {
        public int IdStck;
        public int IdProduit;
        public bool IgnorerReserve;
        public bool Selectionner;

        public string Produit { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        public string Description
        {
            get
            {
                // Picks the English or French description on each read, so a language switch shows
                // without rebuilding the row.
                return Langue.IsAnglais() ? DescriptionAn : DescriptionFr;
            }

        }
        public string UM { get; set; }
        public string Fournisseur { get; set; }
        public string NoFournisseur { get; set; }
        public decimal Disponible { get; set; }
        public decimal EnMain { get; set; }
        public decimal EnCommande { get; set; }
        public decimal Reserve { get; set; }
        public decimal ACommander { get; set; }
        public DateTime DateRequise { get; set; }


        public VmBackorder(String prod, string descripFr,string descripAn, string um, decimal enMain, decimal res, decimal enComm, string fourn, DateTime dateReq, bool ignorerRes, int idStck, string noFourn, int idProd)
        {
            Produit = prod;
            DescriptionFr = descripFr;
            DescriptionAn = descripAn;
            UM = um;
            EnMain = Math.Round(enMain, 4, MidpointRounding.AwayFromZero);
            Reserve = Math.Round(res, 4, MidpointRounding.AwayFromZero);
            EnCommande = Math.Round(enComm, 4, MidpointRounding.AwayFromZero);
            Fournisseur = fourn;
            DateRequise = dateReq;
            IgnorerReserve = ignorerRes;
            IdStck = idStck;
            NoFournisseur = noFourn;
            IdProduit = idProd;

            // Available equals on hand minus reserved plus on order, kept to four decimals; for
            // example, 10 on hand, 12.5 reserved and 1 on order give -1.5.
            Disponible = Math.Round(EnMain - Reserve + EnCommande, 4, MidpointRounding.AwayFromZero);
            // ACommander is set only for a shortfall, so the example above orders 1.5, while any
            // non-negative availability leaves it at zero.
            if (Disponible < 0)
                ACommander = Math.Abs(Disponible);


        }

        public VmBackorder()
        {

        }
    }
}
