using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    // Confirmation du numéro de chèque d'un remboursement (fournisseur ou client).
    public partial class frmPaiementFournisseurMsg : QRibbonForm
    {
        public enum Resultat { annuler, confirmer }
        public Resultat Output { get; private set; }
        public string NumeroCheque { get; private set; }

        public frmPaiementFournisseurMsg(string numeroCheque, string message = null, string titre = null, bool numeroObligatoire = false, int idCompteGL = 0, string texteAnnuler = null)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            Text = titre ?? (an ? "Disbursement" : "Décaissement");
            lblMessage.Text = message ?? (an ? "The payment is a refund. Please enter the supplier's cheque number." : "Le paiement est un remboursement. Veuillez saisir le numéro de chèque du fournisseur.");
            txtNumeroCheque.Text = numeroCheque ?? string.Empty;
            obligatoire = numeroObligatoire;
            btnAnnuler.Text = texteAnnuler ?? (an ? "Cancel" : "Annuler");
            if (an) btnConfirmer.Text = "Confirm";
        }
        private readonly bool obligatoire;

        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            if (obligatoire && !int.TryParse(txtNumeroCheque.Text.Trim(), out _))
            {
                txtNumeroCheque.BackColor = Util.GetCouleurTextbox;
                return;
            }
            NumeroCheque = txtNumeroCheque.Text.Trim();
            Output = Resultat.confirmer;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) { Output = Resultat.annuler; Close(); }
    }
}
