using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmPieces
    {
        private ListBox lstPieces;
        private Button btnSelectionner, btnAnnuler;

        private void InitializeComponent()
        {
            lstPieces = new ListBox { Location = new Point(12, 12), Size = new Size(260, 280), Name = "lstPieces" };
            btnSelectionner = new Button { Location = new Point(96, 300), Size = new Size(85, 25), Name = "btnSelectionner", Text = "Sélectionner" };
            btnAnnuler = new Button { Location = new Point(187, 300), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            lstPieces.DoubleClick += btnSelectionner_Click;
            btnSelectionner.Click += btnSelectionner_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnSelectionner; CancelButton = btnAnnuler;
            ClientSize = new Size(284, 337);
            Controls.AddRange(new Control[] { lstPieces, btnSelectionner, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmPieces";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Pièces";
        }
    }
}
