using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmChoixTransaction
    {
        private Button btnAnnuler;

        private void InitializeComponent()
        {
            btnAnnuler = new Button { Location = new Point(137, 122), Size = new Size(75, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnAnnuler.Click += btnAnnuler_Click;
            CancelButton = btnAnnuler;
            ClientSize = new Size(224, 159);
            Controls.Add(btnAnnuler);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmChoixTransaction";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nouvelle transaction";
        }
    }
}
