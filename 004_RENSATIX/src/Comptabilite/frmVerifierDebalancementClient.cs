using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    // Outil caché (Ctrl+F10) : par client, chaque transaction ouverte avec son total facturé, son total payé et son solde ; les débalancées (payé > facturé) ressortent.
    public partial class frmVerifierDebalancementClient : QRibbonForm
    {
        public frmVerifierDebalancementClient()
        {
            InitializeComponent();
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            var frm = new frmRechercheClient();
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            txtNumero.Text = frm.ClientSelectionne.Numero;
            btnVerifier_Click(sender, e);
        }

        private void btnVerifier_Click(object sender, EventArgs e)
        {
            var db = Entites.Singleton.GetInstance.GetDatabase;
            Client client = db.GetClient.GetClientParNumero(txtNumero.Text.Trim());
            dgvTransactions.Rows.Clear();
            if (client == null) { lblTotal.Text = "Client introuvable"; return; }
            decimal totalSolde = 0;
            foreach (var s in db.GetClient.GetSoldeParClient(client.IdClient, true))
            {
                object[] solde = db.GetFacturation.GetSoldeTransac(s.IdTransaction);
                decimal facture = Convert.ToDecimal(solde[0]), paye = Convert.ToDecimal(solde[1]);
                totalSolde += facture - paye;
                int i = dgvTransactions.Rows.Add(s.Reference, s.Facture, s.Date.ToShortDateString(), facture.ToString("N2"), paye.ToString("N2"), (facture - paye).ToString("N2"));
                if (paye > facture) dgvTransactions.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightSalmon;
            }
            lblTotal.Text = client.Nom + " : " + totalSolde.ToString("N2");
        }
    }
}
