using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Paiement au comptoir : montant reçu et mode de paiement, calcule le montant à remettre.
    public partial class frmPayerAuComptoir : QRibbonForm
    {
        public decimal Montant { get; private set; }
        public int IdModePaiement { get; private set; }
        private readonly decimal totalAPayer;

        public frmPayerAuComptoir(decimal totalAPayer, decimal montantPaiement, int idRecevable, int idTerminal)
        {
            InitializeComponent();
            this.totalAPayer = totalAPayer;
            Montant = montantPaiement;
            bool an = Langue.IsAnglais();
            if (an) { Text = "Pay at the counter"; lblTotal.Text = "Total to pay"; lblRecu.Text = "Amount received"; lblMode.Text = "Payment method"; lblARemettre.Text = "To give back"; btnPayer.Text = "Pay"; btnAnnuler.Text = "Cancel"; }
            cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbModePaiement.ValueMember = "IdModePaiement";
            cmbModePaiement.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(idRecevable, true);
            IdModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
            txtTotal.Text = totalAPayer.ToString("C");
            txtRecu.Text = (montantPaiement != 0 ? montantPaiement : totalAPayer).ToString("C");
            Calculer();
        }

        private void Calculer()
        {
            decimal recu = Methodes.champDecimal(txtRecu.Text.Trim());
            txtARemettre.Text = Math.Max(0, recu - totalAPayer).ToString("C");
        }

        private void txtRecu_TextChanged(object sender, EventArgs e) => Calculer();

        private void btnPayer_Click(object sender, EventArgs e)
        {
            decimal recu = Methodes.champDecimal(txtRecu.Text.Trim());
            Montant = Math.Min(recu, totalAPayer);
            IdModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
