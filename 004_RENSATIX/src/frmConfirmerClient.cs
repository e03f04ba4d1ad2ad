/*
 * Confirms a customer for an invoice, starting from a number passed in. Charger looks up the
 * number typed in the box and shows its name; it runs when the form opens, when the box loses
 * focus and again on Confirm. Search replaces both the box text and the customer.
 * ClientSelectionne stays null unless Confirm found a customer.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Confirme le client d'une facture directe : part du numéro reçu, l'usager peut le changer ou chercher.
    public partial class frmConfirmerClient : QRibbonForm
    {
        public Comptabilite.Client ClientSelectionne { get; private set; }
        private Comptabilite.Client client;

        public frmConfirmerClient(string noClient)
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Confirm customer"; lblNumero.Text = "Customer no.";
                btnRechercher.Text = "Search"; btnConfirmer.Text = "Confirm"; btnAnnuler.Text = "Cancel";
            }
            txtNumero.Text = noClient ?? string.Empty;
            Charger();
        }

        private void Charger()
        {
            // A blank box clears the customer with no lookup; any other text is trimmed before the
            // lookup.
            client = string.IsNullOrWhiteSpace(txtNumero.Text) ? null : Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim());
            lblNom.Text = client != null ? client.Nom : string.Empty;
        }

        private void txtNumero_Leave(object sender, EventArgs e) => Charger();

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            var frm = new Comptabilite.frmRechercheClient();
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            client = frm.ClientSelectionne;
            txtNumero.Text = client.Numero;
            // The name is shown straight from the chosen customer, with no second lookup.
            lblNom.Text = client.Nom;
        }

        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            // Reloads from the box so that a number typed after a search and confirmed with Enter,
            // without leaving the box, is the one used.
            Charger();
            if (client == null)
            {
                MessageBox.Show(Langue.IsAnglais() ? "Customer not found" : "Client introuvable", "Attention");
                return;
            }
            ClientSelectionne = client;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
