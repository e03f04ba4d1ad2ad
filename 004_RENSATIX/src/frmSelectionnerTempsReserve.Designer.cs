using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmSelectionnerTempsReserve
    {
        private ListBox lstTemps;
        private Button btnOk, btnAnnuler;

        private void InitializeComponent()
        {
            lstTemps = new ListBox { Location = new Point(12, 12), Size = new Size(200, 82), Name = "lstTemps", FormattingEnabled = true };
            btnOk = new Button { Location = new Point(56, 102), Size = new Size(75, 25), Name = "btnOk", Text = "OK" };
            btnAnnuler = new Button { Location = new Point(137, 102), Size = new Size(75, 25), Name = "btnAnnuler", Text = "Annuler" };
            lstTemps.DoubleClick += btnOk_Click;
            btnOk.Click += btnOk_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnOk; CancelButton = btnAnnuler;
            ClientSize = new Size(224, 139);
            Controls.AddRange(new Control[] { lstTemps, btnOk, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmSelectionnerTempsReserve";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Temps réservé";
        }
    }
}
