using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmAjouterNote
    {
        private TextBox txtNote;
        private Button btnOk, btnAnnuler;

        private void InitializeComponent()
        {
            txtNote = new TextBox { Location = new Point(12, 12), Size = new Size(400, 100), Name = "txtNote", Multiline = true };
            btnOk = new Button { Location = new Point(256, 120), Size = new Size(75, 25), Name = "btnOk", Text = "OK" };
            btnAnnuler = new Button { Location = new Point(337, 120), Size = new Size(75, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnOk.Click += btnOk_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            CancelButton = btnAnnuler;
            ClientSize = new Size(424, 157);
            Controls.AddRange(new Control[] { txtNote, btnOk, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmAjouterNote";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ajouter une note";
        }
    }
}
