using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Rendez-vous d'installation : demandes non refusées d'un fournisseur de service sur une période ; double-clic ouvre la demande.
    public partial class frmRechercheInstallation : QRibbonForm
    {
        public frmRechercheInstallation()
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            if (an) { Text = "Installations"; lblFournisseur.Text = "Supplier"; lblPeriode.Text = "Period"; btnRechercher.Text = "Search"; }
            cmbFournisseur.DisplayMember = "Nom"; cmbFournisseur.ValueMember = "IdFournisseur";
            cmbFournisseur.DataSource = Singleton.GetInstance.GetDatabase.GetRoutage.GetLstFournisseurServicePourFiltre();
            dtpDu.Value = DateTime.Today; dtpAu.Value = DateTime.Today.AddDays(30);
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            dgvDemandes.Rows.Clear();
            if (cmbFournisseur.SelectedValue == null) return;
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                foreach (var d in Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDemandeInstallationNonRefuseParIdFournisseur(c.MySqlCommande, Convert.ToInt32(cmbFournisseur.SelectedValue), dtpDu.Value, dtpAu.Value))
                {
                    int i = dgvDemandes.Rows.Add(d.Numero, d.DateDebut.ToString("g"), d.DateFin.ToString("g"), Transaction.DemandeInstallation.StatutToString(d.StatutDemande, Langue.IsAnglais()), d.Commentaire);
                    dgvDemandes.Rows[i].Tag = d;
                }
                c.MySqlCommande.Connection.Close();
            }
        }

        private void dgvDemandes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(dgvDemandes.CurrentRow?.Tag is Transaction.DemandeInstallation d)) return;
            new frmDemandeInstallation(Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(d.IdTransaction), d.Numero).ShowDialog();
            btnRechercher_Click(sender, e);
        }
    }
}
