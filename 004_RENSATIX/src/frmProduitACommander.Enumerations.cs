using System.Windows.Forms;
using RENSATIX.Entites;
using System.Data.SqlClient;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;


namespace RENSATIX
{
    public partial class frmProduitACommander : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Numeric values are set explicitly, so they may be stored or compared as ints.
        /// </summary>
        public enum Mode
        {
            ACommander = 0,
            ATransferer = 1,
            importerDansTransfert = 2,
        }

        private static int VALIDATION_DELAY = 500; // ms

#if false // déjà déclaré dans frmProduitACommander.EvenementsTransactions.cs
        /// <summary>
        /// Transaction level: the header, or the detail lines.
        /// </summary>
        private enum ModeTransaction
        {
            entete = 0,
            detaille = 1
        }
#endif

    }
}
