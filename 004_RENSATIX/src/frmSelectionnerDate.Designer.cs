using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmSelectionnerDate
    {
        private Label lblConsigne;
        private DateTimePicker dtpDate;
        private ComboBox cmbSuccursale;
        private Button btnOk, btnAnnuler;

        private void InitializeComponent()
        {
            dtpDate = new DateTimePicker { Location = new Point(12, 12), Size = new Size(260, 21), Name = "dtpDate", Format = DateTimePickerFormat.Long };
            lblConsigne = new Label { Location = new Point(12, 42), Size = new Size(260, 32), Name = "lblConsigne" };
            cmbSuccursale = new ComboBox { Location = new Point(12, 78), Size = new Size(260, 21), Name = "cmbSuccursale", DropDownStyle = ComboBoxStyle.DropDownList };
            btnOk = new Button { Location = new Point(116, 110), Size = new Size(75, 25), Name = "btnOk", Text = "OK" };
            btnAnnuler = new Button { Location = new Point(197, 110), Size = new Size(75, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnOk.Click += btnOk_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnOk; CancelButton = btnAnnuler;
            ClientSize = new Size(284, 147);
            Controls.AddRange(new Control[] { dtpDate, lblConsigne, cmbSuccursale, btnOk, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmSelectionnerDate";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sélectionner une date";
        }
    }
}
