using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmModifierApresAvoirCommanderNotifier
    {
        private Label lblMessage, lblCommentaire;
        private TextBox txtCommentaire;
        private Button btnConfirmer, btnAnnuler;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 50), Name = "lblMessage" };
            lblCommentaire = new Label { Location = new Point(12, 68), Size = new Size(400, 18), Name = "lblCommentaire", Text = "Commentaire" };
            txtCommentaire = new TextBox { Location = new Point(12, 88), Size = new Size(400, 60), Name = "txtCommentaire", Multiline = true };
            btnConfirmer = new Button { Location = new Point(236, 156), Size = new Size(85, 25), Name = "btnConfirmer", Text = "Confirmer" };
            btnAnnuler = new Button { Location = new Point(327, 156), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnConfirmer.Click += btnConfirmer_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            CancelButton = btnAnnuler;
            ClientSize = new Size(424, 193);
            Controls.AddRange(new Control[] { lblMessage, lblCommentaire, txtCommentaire, btnConfirmer, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmModifierApresAvoirCommanderNotifier";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bureau des commandes";
        }
    }
}
