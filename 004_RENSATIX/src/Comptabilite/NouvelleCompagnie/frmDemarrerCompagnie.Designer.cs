using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmDemarrerCompagnie
    {
        private Label lblEtat;

        private void InitializeComponent()
        {
            lblEtat = new Label { Location = new Point(20, 20), Size = new Size(600, 60), Name = "lblEtat", Font = new Font("Segoe UI", 12F), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Controls.Add(lblEtat);
            ClientSize = new Size(640, 120);
            FormBorderStyle = FormBorderStyle.None; ControlBox = false;
            Name = "frmDemarrerCompagnie";
            Text = "Démarrer nouvelle compagnie";
        }
    }
}
