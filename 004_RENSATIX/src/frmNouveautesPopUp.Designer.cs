using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmNouveautesPopUp
    {
        private Label lblMessage;
        private CheckBox chkNePlusAfficher;
        private Button btnVoir, btnFermer;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 40), Name = "lblMessage", Text = "Une nouvelle version de RENSATIX a été installée. Découvrez les nouveautés." };
            chkNePlusAfficher = new CheckBox { Location = new Point(12, 58), Size = new Size(200, 20), Name = "chkNePlusAfficher", Text = "Ne plus afficher" };
            btnVoir = new Button { Location = new Point(206, 85), Size = new Size(125, 25), Name = "btnVoir", Text = "Voir les nouveautés" };
            btnFermer = new Button { Location = new Point(337, 85), Size = new Size(75, 25), Name = "btnFermer", Text = "Fermer" };
            btnVoir.Click += btnVoir_Click;
            btnFermer.Click += btnFermer_Click;
            ClientSize = new Size(424, 122);
            Controls.AddRange(new Control[] { lblMessage, chkNePlusAfficher, btnVoir, btnFermer });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ControlBox = false;
            Name = "frmNouveautesPopUp";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Nouveautés";
        }
    }
}
