/*
 * Adds to the form a shared delay value and four void delegate types, three taking an int and one
 * a string.
 */
using ControlesRensatix;
using Dapper;
using DevExpress.XtraSplashScreen;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : QRibbonForm
    {
        /// <summary>
        /// Static and not readonly, so every instance of the form shares this 1000 and any code in
        /// the class can reassign it.
        /// </summary>
        private static int VALIDATION_DELAY = 1000;
        /// <summary>
        /// These delegates are nested in the form, so outside code names them as
        /// frmInventaireUpdate.myButtonDelegate and so on.
        /// </summary>
        public delegate void myButtonDelegate(int Value);
        public delegate void myLabelDelegate(string Value);
        public delegate void myDelegate(int Value);
        public delegate void myMaxDelegate(int Value);
    }
}
