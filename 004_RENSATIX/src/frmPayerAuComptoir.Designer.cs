using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmPayerAuComptoir
    {
        private Label lblTotal, lblRecu, lblMode, lblARemettre;
        private TextBox txtTotal, txtRecu, txtARemettre;
        private ComboBox cmbModePaiement;
        private Button btnPayer, btnAnnuler;

        private void InitializeComponent()
        {
            lblTotal = new Label { Location = new Point(12, 15), Size = new Size(120, 20), Name = "lblTotal", Text = "Total à payer" };
            txtTotal = new TextBox { Location = new Point(138, 12), Size = new Size(150, 21), Name = "txtTotal", ReadOnly = true, TextAlign = HorizontalAlignment.Right };
            lblRecu = new Label { Location = new Point(12, 42), Size = new Size(120, 20), Name = "lblRecu", Text = "Montant reçu" };
            txtRecu = new TextBox { Location = new Point(138, 39), Size = new Size(150, 21), Name = "txtRecu", TextAlign = HorizontalAlignment.Right };
            lblMode = new Label { Location = new Point(12, 69), Size = new Size(120, 20), Name = "lblMode", Text = "Mode de paiement" };
            cmbModePaiement = new ComboBox { Location = new Point(138, 66), Size = new Size(150, 21), Name = "cmbModePaiement", DropDownStyle = ComboBoxStyle.DropDownList };
            lblARemettre = new Label { Location = new Point(12, 96), Size = new Size(120, 20), Name = "lblARemettre", Text = "À remettre" };
            txtARemettre = new TextBox { Location = new Point(138, 93), Size = new Size(150, 21), Name = "txtARemettre", ReadOnly = true, TextAlign = HorizontalAlignment.Right };
            btnPayer = new Button { Location = new Point(132, 125), Size = new Size(75, 25), Name = "btnPayer", Text = "Payer" };
            btnAnnuler = new Button { Location = new Point(213, 125), Size = new Size(75, 25), Name = "btnAnnuler", Text = "Annuler" };
            txtRecu.TextChanged += txtRecu_TextChanged;
            btnPayer.Click += btnPayer_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnPayer; CancelButton = btnAnnuler;
            ClientSize = new Size(300, 162);
            Controls.AddRange(new Control[] { lblTotal, txtTotal, lblRecu, txtRecu, lblMode, cmbModePaiement, lblARemettre, txtARemettre, btnPayer, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmPayerAuComptoir";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Payer au comptoir";
        }
    }
}
