using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmGroupe
    {
        private Label lblGroupe;
        private ComboBox cmbGroupe;
        private Button btnOk, btnAnnuler;

        private void InitializeComponent()
        {
            lblGroupe = new Label { Location = new Point(12, 12), Size = new Size(300, 20), Name = "lblGroupe", Text = "Groupe (choisir ou saisir un nouveau nom)" };
            cmbGroupe = new ComboBox { Location = new Point(12, 34), Size = new Size(300, 21), Name = "cmbGroupe" };
            btnOk = new Button { Location = new Point(136, 66), Size = new Size(85, 25), Name = "btnOk", Text = "OK" };
            btnAnnuler = new Button { Location = new Point(227, 66), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnOk.Click += btnOk_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnOk; CancelButton = btnAnnuler;
            ClientSize = new Size(324, 103);
            Controls.AddRange(new Control[] { lblGroupe, cmbGroupe, btnOk, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmGroupe";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Groupe";
        }
    }
}
