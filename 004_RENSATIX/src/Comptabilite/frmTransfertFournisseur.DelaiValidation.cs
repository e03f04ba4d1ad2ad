/*
 * Adds one static delay setting to the partial form class; nothing here reads or changes it.
 */
using ClosedXML.Excel;
using CsvHelper;
using DevExpress.Data.ExpressionEditor;
using DevExpress.Utils;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Static and not readonly, so all form instances share one value that any class code may
        /// reassign.
        /// </summary>
        private static int VALIDATION_DELAY = 500; 
    }
}
