/*
 * Holds option flags and counts as plain auto-properties with no logic of their own; booleans stay
 * false and integers 0 until assigned.
 */
namespace RENSATIX.Entites
{
    public class ModuleRensatix
    {
        public bool Crm { get; set; }
        /// <summary>
        /// An integer rather than a flag, so it can carry more than two values; nothing here limits
        /// its range.
        /// </summary>
        public int Regroupement { get; set; }
        public bool EstBureauChefRegroupement { get; set; }
        public bool InventaireCamion { get; set; }
        public int TypeClient { get; set; }
        public bool EasyPost { get; set; }
        public bool AccessCatalogueFournisseur { get; set; }
        public bool FourniCatalogueFournisseur { get; set; }
        public bool POS { get; set; }
        public bool SynchroShopifyMultiCanaux { get; set; }
        public bool SynchroShopifyCentraliserBureauChef { get; set; }
        public bool ClientBeta { get; set; }
        public bool SynchronisationProduitRegroupment { get; set; }
        public bool NonGestionInventaire { get; set; }
        public bool Fabrication { get; set; }
        public int NbrPosteFabrication { get; set; }
    }
}
