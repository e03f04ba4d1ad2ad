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
            transfertLoc,
            menu,
            liste,
            listeLivraison
        }

        // Numéros des statuts d'installation (TypeEntite.Numero) tels que les lit frmBonPreparation.LierALhoraire.cs
        private enum InstallationType { aFaire = 1, reportee = 2, cancel = 3, reporte = 6, aRappeler = 8 }

        // Numéros des statuts lus par frmBonPreparation.AppliquerChoixLivraison.cs (mêmes numéros que frmLivraison2.RechercherFS.cs)
        private enum Statut : short { NonPlanifié = 1, TentativeDappel = 2, AttAccRefus = 3, Annule = 5, AttenteAppel = 8 }

        #endregion
    }
}
