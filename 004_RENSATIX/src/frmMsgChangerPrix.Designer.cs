using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmMsgChangerPrix
    {
        private Label lblMessage;
        private Button btnRemplacer, btnGarder;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(400, 50), Name = "lblMessage", Text = "Le prix du produit diffère du prix de la ligne. Voulez-vous remplacer le prix de la ligne ou le garder ?" };
            btnRemplacer = new Button { Location = new Point(172, 70), Size = new Size(115, 25), Name = "btnRemplacer", Text = "Remplacer le prix" };
            btnGarder = new Button { Location = new Point(297, 70), Size = new Size(115, 25), Name = "btnGarder", Text = "Garder le prix" };
            btnRemplacer.Click += btnRemplacer_Click;
            btnGarder.Click += btnGarder_Click;
            ClientSize = new Size(424, 107);
            Controls.AddRange(new Control[] { lblMessage, btnRemplacer, btnGarder });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmMsgChangerPrix";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Prix";
        }
    }
}
