/*
 * Lets the user pick which statistics run to launch. The choice is stored in the public
 * ActionUsager field, and then the form closes, so the caller reads ActionUsager after the dialog
 * ends. Cancel resets the choice to annuler. The two help buttons only show a message box and
 * leave the choice as it is. qitmImprimer_Click instead builds the reports itself and opens a
 * print preview.
 */
using System;
using System.Windows.Forms;
using RENSATIX.Rapports;
using RENSATIX.Rapports.ControleRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;


namespace RENSATIX
{
    public partial class frmControleRensatixImp : QRibbonForm
    {

        public enum Action
        {
            annuler,
            statistiqueIntegrale,
            facturationAnnuelle
        }

        /// <summary>
        /// Starts as annuler, so closing the window any way other than the two generate buttons
        /// reads as a cancel to the caller.
        /// </summary>
        public Action ActionUsager = Action.annuler;

        #region Constructeurs

        public frmControleRensatixImp()
        {
            InitializeComponent();
        }

        #endregion

        #region Evenement boutons
        private void qitmAnnuler_Click(object sender, EventArgs e)
        {
            // retourne a la fenetre d'appel
            ActionUsager = Action.annuler;
            this.Close();
        }

        private void qitmImprimer_Click(object sender, EventArgs e)
        {
            // AppStarting signals busy work while the five reports are generated; the cursor is
            // restored only after the preview is shown.
            this.Cursor = Cursors.AppStarting;
            XtraStatistique xtraStatistique = new XtraStatistique(new ReportHeader("Statistiques".ToUpper()));
            XtraListeClients xtraListeClientsActifs = new XtraListeClients(new ReportHeader("Clients Actifs".ToUpper()), RENSATIX.Comptabilite.Client.ControleRensatixArchive.Rapports.clientsActifs, false, false);
            XtraEnAttenteLancement xtraEnAttenteLancement = new XtraEnAttenteLancement(new ReportHeader("Clients en attente du lancement officiel".ToUpper()));
            XtraListeClients xtraListeClientsNePaiePlusFraisService = new XtraListeClients(new ReportHeader("Ne Paie Plus Leur Frais De Service".ToUpper()), RENSATIX.Comptabilite.Client.ControleRensatixArchive.Rapports.nePaiePlusFraisService, false, false);
            // Only the non-paying clients list drops its environment and grouping sections, and
            // this happens before its document is created.
            xtraListeClientsNePaiePlusFraisService.RemoveGroupEnvironnement();
            xtraListeClientsNePaiePlusFraisService.RemoveGroupRegroupement();

            // Each sub-report's document is created before all four are handed to XtraPrincipale,
            // which then creates its own document.
            xtraStatistique.CreateDocument();
            xtraListeClientsActifs.CreateDocument();
            xtraEnAttenteLancement.CreateDocument();
            xtraListeClientsNePaiePlusFraisService.CreateDocument();

            XtraPrincipale xtraPrincipale = new XtraPrincipale(xtraStatistique, xtraListeClientsActifs, xtraEnAttenteLancement, xtraListeClientsNePaiePlusFraisService);
            xtraPrincipale.CreateDocument();
            // The dialog closes first, and the preview opens as a modeless window.
            this.Close();
            frmPrint ofrmPrint = new frmPrint(xtraPrincipale);
            ofrmPrint.Show();
            this.Cursor = Cursors.Default;
        }
        #endregion

        private void btnMsgHelpIntegrale_Click(object sender, EventArgs e)
        {
            string message = "Génère les statistiques incluant tous les clients";
            System.Windows.Forms.MessageBox.Show(message, "Statistiques intégrales", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Question);
        }

        private void btnMsgHelpFacturationAnnuelle_Click(object sender, EventArgs e)
        {
            // The cutoff is January 1 of the current year, shown in the current culture's long
            // date format.
            string message = "Génère les statistiques mais exclut les clients qui ont un lancement officiel après le " + new DateTime(DateTime.Now.Year,1,1).ToLongDateString();
            System.Windows.Forms.MessageBox.Show(message, "Facturation annuelle", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question);
        }

        private void btnGenererStatistiquesIntegrales_Click(object sender, EventArgs e)
        {
            // The choice is set before Close so it is already in place when the caller resumes.
            ActionUsager = Action.statistiqueIntegrale;
            this.Close();
        }

        private void btnGenererFacturationAnnuelle_Click(object sender, EventArgs e)
        {
            ActionUsager = Action.facturationAnnuelle;
            this.Close();
        }
    }
}
