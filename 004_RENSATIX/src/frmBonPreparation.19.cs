using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.ServiceProcess;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        #region enum

#if false // déjà déclaré dans frmBonPreparation.cs
        /// <summary>
        /// Tells the form whether it creates a new picking slip or edits an existing one.
        /// </summary>
        public enum Action
        {
            creation,
            modification,
        }
#endif

        /// <summary>
        /// Which caller opened the form: a delivery or one of three stock transfer kinds.
        /// </summary>
        public enum AppelePar
        {
            livraison,
            transfertBv,
            transfertDirect,
            transfertLoc
        }

        #endregion
    }
}
