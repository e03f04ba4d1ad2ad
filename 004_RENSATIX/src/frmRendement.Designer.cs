using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmRendement
    {
        private DataGridView dgvRendement;
        private Label lblProvision;

        private void InitializeComponent()
        {
            dgvRendement = new DataGridView { Location = new Point(12, 12), Size = new Size(640, 100), Name = "dgvRendement", AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in new[] { "", "Coûtant", "Vendant", "Profit", "Majoration", "Marge brute" }) dgvRendement.Columns.Add("col" + c, c);
            lblProvision = new Label { Location = new Point(12, 118), Size = new Size(640, 20), Name = "lblProvision" };
            ClientSize = new Size(664, 146);
            Controls.AddRange(new Control[] { dgvRendement, lblProvision });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmRendement";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Rendement";
        }
    }
}
