using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using VMRechercheTransaction = RENSATIX.Entites.Transaction.MultiTransaction.VMRechercheTransaction;

namespace RENSATIX.Comptabilite
{
    // Recherche des multi-transactions (numéro, facture, client, projet) : celle choisie est rendue dans TransactionSelectionner.
    public partial class frmRechercheMultiTransaction : QRibbonForm
    {
        public VMRechercheTransaction TransactionSelectionner { get; private set; }

        public frmRechercheMultiTransaction()
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Multi-transactions"; btnRechercher.Text = "Search"; btnSelectionner.Text = "Select"; }
            Rechercher();
        }

        private void Rechercher()
        {
            dgvTransactions.Rows.Clear();
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                foreach (var t in Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionsPourRecherche(c.MySqlCommande, txtNumero.Text.Trim(), txtFacture.Text.Trim(), string.Empty, txtClient.Text.Trim(), txtProjet.Text.Trim(), string.Empty, string.Empty, 0))
                    dgvTransactions.Rows[dgvTransactions.Rows.Add(t.Reference, t.GetDateFacture, t.Client, t.Projet, t.Facture, t.Statut)].Tag = t;
                c.MySqlCommande.Connection.Close();
            }
        }

        private void btnRechercher_Click(object sender, EventArgs e) => Rechercher();

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (dgvTransactions.CurrentRow?.Tag == null) return;
            TransactionSelectionner = (VMRechercheTransaction)dgvTransactions.CurrentRow.Tag;
            Close();
        }
    }
}
