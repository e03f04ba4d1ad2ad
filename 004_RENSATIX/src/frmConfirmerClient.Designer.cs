using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmConfirmerClient
    {
        private Label lblNumero, lblNom;
        private TextBox txtNumero;
        private Button btnRechercher, btnConfirmer, btnAnnuler;

        private void InitializeComponent()
        {
            lblNumero = new Label { Location = new Point(12, 15), Size = new Size(90, 20), Name = "lblNumero", Text = "No client" };
            txtNumero = new TextBox { Location = new Point(108, 12), Size = new Size(150, 21), Name = "txtNumero" };
            btnRechercher = new Button { Location = new Point(264, 10), Size = new Size(90, 25), Name = "btnRechercher", Text = "Rechercher" };
            lblNom = new Label { Location = new Point(108, 40), Size = new Size(246, 20), Name = "lblNom" };
            btnConfirmer = new Button { Location = new Point(168, 70), Size = new Size(90, 25), Name = "btnConfirmer", Text = "Confirmer" };
            btnAnnuler = new Button { Location = new Point(264, 70), Size = new Size(90, 25), Name = "btnAnnuler", Text = "Annuler" };
            txtNumero.Leave += txtNumero_Leave;
            btnRechercher.Click += btnRechercher_Click;
            btnConfirmer.Click += btnConfirmer_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnConfirmer; CancelButton = btnAnnuler;
            ClientSize = new Size(366, 107);
            Controls.AddRange(new Control[] { lblNumero, txtNumero, btnRechercher, lblNom, btnConfirmer, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmConfirmerClient";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Confirmer le client";
        }
    }
}
