using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmSelectionnerTypeDeVente
    {
        private Label lblChoix;
        private ComboBox cmbChoix;
        private Button btnSelectionner, btnAnnuler;

        private void InitializeComponent()
        {
            lblChoix = new Label { Location = new Point(12, 15), Size = new Size(110, 20), Name = "lblChoix" };
            cmbChoix = new ComboBox { Location = new Point(128, 12), Size = new Size(214, 21), Name = "cmbChoix", DropDownStyle = ComboBoxStyle.DropDownList };
            btnSelectionner = new Button { Location = new Point(156, 45), Size = new Size(90, 25), Name = "btnSelectionner", Text = "Sélectionner" };
            btnAnnuler = new Button { Location = new Point(252, 45), Size = new Size(90, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnSelectionner.Click += btnSelectionner_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnSelectionner; CancelButton = btnAnnuler;
            ClientSize = new Size(354, 82);
            Controls.AddRange(new Control[] { lblChoix, cmbChoix, btnSelectionner, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmSelectionnerTypeDeVente";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
