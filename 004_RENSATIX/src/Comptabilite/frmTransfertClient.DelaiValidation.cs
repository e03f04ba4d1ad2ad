/*
 * Supplies one static delay value to this partial ribbon form class.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using Interfaces;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertClient : QRibbonForm
    {
        /// <summary>
        /// Static, so every instance of the form shares this value.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
    }
}
