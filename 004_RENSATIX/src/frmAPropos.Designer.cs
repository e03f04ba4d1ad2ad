using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmAPropos
    {
        private Label lblProduit, lblVersion, lblCompagnie;
        private Button btnOk;

        private void InitializeComponent()
        {
            lblProduit = new Label { Location = new Point(12, 12), Size = new Size(300, 25), Name = "lblProduit", Text = "RENSATIX", Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold) };
            lblVersion = new Label { Location = new Point(12, 45), Size = new Size(300, 20), Name = "lblVersion" };
            lblCompagnie = new Label { Location = new Point(12, 68), Size = new Size(300, 20), Name = "lblCompagnie" };
            btnOk = new Button { Location = new Point(237, 95), Size = new Size(75, 25), Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            AcceptButton = btnOk;
            ClientSize = new Size(324, 132);
            Controls.AddRange(new Control[] { lblProduit, lblVersion, lblCompagnie, btnOk });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmAPropos";
            StartPosition = FormStartPosition.CenterParent;
            Text = "À propos";
        }
    }
}
