using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmInputImage
    {
        private Label lblMessage;
        private TextBox txtUrl;
        private Button btnOk, btnAnnuler;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(460, 20), Name = "lblMessage" };
            txtUrl = new TextBox { Location = new Point(12, 36), Size = new Size(460, 21), Name = "txtUrl" };
            btnOk = new Button { Location = new Point(296, 66), Size = new Size(85, 25), Name = "btnOk", Text = "OK" };
            btnAnnuler = new Button { Location = new Point(387, 66), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnOk.Click += btnOk_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnOk; CancelButton = btnAnnuler;
            ClientSize = new Size(484, 103);
            Controls.AddRange(new Control[] { lblMessage, txtUrl, btnOk, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmInputImage";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
