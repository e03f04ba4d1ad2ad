/*
 * Nests two enums in the partial form class; members take default integers in declared order.
 */
namespace RENSATIX
{
    public partial class frmLivraison2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Six members, numbered 0 through 5.
        /// </summary>
        public enum AppelePar
        {livraison, transfertBv, transfertDirect, transfertLoc, detailTransaction, reservation}

        public enum Action
        {
            creation,
            modification
        }
    }
}
