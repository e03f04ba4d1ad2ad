using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmTransaction2EntenteTransport
    {
        private DataGridView dgvEntentes;
        private Button btnAppliquer, btnAnnuler;

        private void InitializeComponent()
        {
            dgvEntentes = new DataGridView { Location = new Point(12, 12), Size = new Size(600, 250), Name = "dgvEntentes", AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in new[] { "Type", "Transporteur", "Entente", "Charge" }) dgvEntentes.Columns.Add("col" + c, c);
            btnAppliquer = new Button { Location = new Point(436, 270), Size = new Size(85, 25), Name = "btnAppliquer", Text = "Appliquer" };
            btnAnnuler = new Button { Location = new Point(527, 270), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            dgvEntentes.CellDoubleClick += (s, e) => btnAppliquer_Click(s, e);
            btnAppliquer.Click += btnAppliquer_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            CancelButton = btnAnnuler;
            ClientSize = new Size(624, 307);
            Controls.AddRange(new Control[] { dgvEntentes, btnAppliquer, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmTransaction2EntenteTransport";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Entente de transport";
        }
    }
}
