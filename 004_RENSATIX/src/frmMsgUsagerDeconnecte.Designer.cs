using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmMsgUsagerDeconnecte
    {
        private Label lblMessage;
        private Button btnOk;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 50), Name = "lblMessage", Text = "Votre connexion a été fermée. RENSATIX va redémarrer et vous devrez vous authentifier de nouveau." };
            btnOk = new Button { Location = new Point(337, 70), Size = new Size(75, 25), Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            AcceptButton = btnOk;
            ClientSize = new Size(424, 107);
            Controls.AddRange(new Control[] { lblMessage, btnOk });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ControlBox = false;
            Name = "frmMsgUsagerDeconnecte";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Déconnecté";
            TopMost = true;
        }
    }
}
