/*
 * Declares four single-argument delegate types nested in the form: one takes a string and three
 * take an int.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Google.Cloud.Storage.V1;
using Microsoft.Web.WebView2.WinForms;
using Qios.DevSuite.Components.Docking;
using RENSATIX.Entites;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.AccessControl;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Forms;
namespace RENSATIX
{
    #region #3.3.0-18#################### frmGenererSoumission ###############
    public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public delegate void myLabelDelegate(string Value);
        /// <summary>
        /// myMaxDelegate, myDelegate and myButtonDelegate share the same void(int) signature but
        /// are still distinct types, so an instance of one cannot be assigned to a variable of
        /// another.
        /// </summary>
        public delegate void myMaxDelegate(int Value);
        public delegate void myDelegate(int Value);
        public delegate void myButtonDelegate(int Value);

    }
    #endregion
}
