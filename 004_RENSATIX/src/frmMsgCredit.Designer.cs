using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmMsgCredit
    {
        private Label lblMessage;
        private Button btnOui, btnNon;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 60), Name = "lblMessage" };
            btnOui = new Button { Location = new Point(256, 80), Size = new Size(75, 25), Name = "btnOui", Text = "Oui", DialogResult = DialogResult.Yes };
            btnNon = new Button { Location = new Point(337, 80), Size = new Size(75, 25), Name = "btnNon", Text = "Non", DialogResult = DialogResult.No };
            AcceptButton = btnOui; CancelButton = btnNon;
            ClientSize = new Size(424, 117);
            Controls.AddRange(new Control[] { lblMessage, btnOui, btnNon });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmMsgCredit";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Crédit";
        }
    }
}
