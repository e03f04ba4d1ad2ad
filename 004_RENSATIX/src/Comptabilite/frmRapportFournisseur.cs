using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    // Rapports fournisseurs : liste des factures ou des paiements d'une période, pour une plage de fournisseurs.
    public partial class frmRapportFournisseur : QRibbonForm
    {
        public frmRapportFournisseur()
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            if (an)
            {
                Text = "Supplier reports"; rdbFactures.Text = "Invoice list"; rdbPaiements.Text = "Payment list"; lblDu.Text = "From"; lblAu.Text = "To";
                lblFournDe.Text = "Supplier from"; lblFournA.Text = "to"; btnGenerer.Text = "Generate";
            }
            dtpDu.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        }

        private void btnGenerer_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            bool an = Langue.IsAnglais();
            var info = new Entites.Parametre.InfoCompagnie(null, null, true);
            var entete = new Rapports.ReportHeader { Company = info?.Nom, FromDate = dtpDu.Value.Date, ToDate = dtpAu.Value.Date };
            var db = Entites.Singleton.GetInstance.GetDatabase.GetRapportFournisseur;
            DevExpress.XtraReports.UI.XtraReport rapport;
            if (rdbFactures.Checked)
            {
                entete.Title = an ? "LIST OF INVOICES - SUPPLIER" : "LISTE DES FACTURES - FOURNISSEUR";
                rapport = new XtraRapportFournisseur.XtraListeFacture(entete, db.GetLstFactures(dtpDu.Value.Date, dtpAu.Value.Date, txtFournDe.Text.Trim(), txtFournA.Text.Trim(), true, true, false, 0, 0, Fournisseur.RapportFournisseur.TriePar.numero));
            }
            else
            {
                entete.Title = an ? "LIST OF PAYMENTS - SUPPLIER" : "LISTE DES PAIEMENTS - FOURNISSEUR";
                rapport = new XtraRapportFournisseur.XtraListePaiement(entete, db.GetLstPaiements(dtpDu.Value.Date, dtpAu.Value.Date, txtFournDe.Text.Trim(), txtFournA.Text.Trim(), true, true, false, null, 0, 0, Fournisseur.RapportFournisseur.TriePar.numero));
            }
            rapport.CreateDocument();
            new frmPrint(rapport).Show();
            Cursor = Cursors.Default;
        }
    }
}
