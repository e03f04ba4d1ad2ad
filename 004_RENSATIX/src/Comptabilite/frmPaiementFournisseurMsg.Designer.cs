using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    partial class frmPaiementFournisseurMsg
    {
        private Label lblMessage;
        private TextBox txtNumeroCheque;
        private Button btnConfirmer, btnAnnuler;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 40), Name = "lblMessage" };
            txtNumeroCheque = new TextBox { Location = new Point(12, 58), Size = new Size(150, 21), Name = "txtNumeroCheque" };
            btnConfirmer = new Button { Location = new Point(196, 90), Size = new Size(100, 25), Name = "btnConfirmer", Text = "Confirmer" };
            btnAnnuler = new Button { Location = new Point(302, 90), Size = new Size(110, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnConfirmer.Click += btnConfirmer_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnConfirmer;
            ClientSize = new Size(424, 127);
            Controls.AddRange(new Control[] { lblMessage, txtNumeroCheque, btnConfirmer, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ControlBox = false;
            Name = "frmPaiementFournisseurMsg";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
