using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmInfoDetailTransaction
    {
        private DataGridView dgvInfo;

        private void InitializeComponent()
        {
            dgvInfo = new DataGridView { Dock = DockStyle.Fill, Name = "dgvInfo", AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, ColumnHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvInfo.Columns.Add("colChamp", "");
            dgvInfo.Columns.Add("colValeur", "");
            ClientSize = new Size(480, 440);
            Controls.Add(dgvInfo);
            Name = "frmInfoDetailTransaction";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Information de la ligne";
        }
    }
}
