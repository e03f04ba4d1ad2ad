using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmMsgNonExp
    {
        private Label lblMessage;
        private Button btnOk;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 70), Name = "lblMessage" };
            btnOk = new Button { Location = new Point(337, 90), Size = new Size(75, 25), Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            AcceptButton = btnOk;
            ClientSize = new Size(424, 127);
            Controls.AddRange(new Control[] { lblMessage, btnOk });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmMsgNonExp";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Non expédié";
        }
    }
}
