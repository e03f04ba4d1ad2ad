using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmGL
    {
        private DataGridView dgvGroupes;
        private Button btnSelectionner, btnAnnuler;

        private void InitializeComponent()
        {
            dgvGroupes = new DataGridView { Location = new Point(12, 12), Size = new Size(500, 300), Name = "dgvGroupes", AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in new[] { "Groupe", "Description", "Vente", "Achat" }) dgvGroupes.Columns.Add("col" + c, c);
            btnSelectionner = new Button { Location = new Point(336, 320), Size = new Size(85, 25), Name = "btnSelectionner", Text = "Sélectionner" };
            btnAnnuler = new Button { Location = new Point(427, 320), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            dgvGroupes.CellDoubleClick += (s, e) => btnSelectionner_Click(s, e);
            btnSelectionner.Click += btnSelectionner_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnSelectionner; CancelButton = btnAnnuler;
            ClientSize = new Size(524, 357);
            Controls.AddRange(new Control[] { dgvGroupes, btnSelectionner, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmGL";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Groupes du grand livre";
        }
    }
}
