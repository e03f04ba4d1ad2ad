using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmMsgNouvelleVersionDispo
    {
        private Label lblMessage;
        private Button btnMettreAJour, btnPlusTard;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 50), Name = "lblMessage", Text = "Une nouvelle version de RENSATIX est disponible. Voulez-vous faire la mise à jour maintenant ? RENSATIX sera fermé." };
            btnMettreAJour = new Button { Location = new Point(231, 70), Size = new Size(100, 25), Name = "btnMettreAJour", Text = "Mettre à jour" };
            btnPlusTard = new Button { Location = new Point(337, 70), Size = new Size(75, 25), Name = "btnPlusTard", Text = "Plus tard", DialogResult = DialogResult.Cancel };
            btnMettreAJour.Click += btnMettreAJour_Click;
            CancelButton = btnPlusTard;
            ClientSize = new Size(424, 107);
            Controls.AddRange(new Control[] { lblMessage, btnMettreAJour, btnPlusTard });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmMsgNouvelleVersionDispo";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Nouvelle version";
            TopMost = true;
        }
    }
}
