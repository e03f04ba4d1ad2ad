using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmTransaction2AdresseExpedition
    {
        private DataGridView dgvAdresses;
        private Button btnSelectionner, btnAnnuler;

        private void InitializeComponent()
        {
            dgvAdresses = new DataGridView { Location = new Point(12, 12), Size = new Size(560, 250), Name = "dgvAdresses", AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in new[] { "Adresse", "Ville", "Province", "Code postal" }) dgvAdresses.Columns.Add("col" + c, c);
            btnSelectionner = new Button { Location = new Point(396, 270), Size = new Size(85, 25), Name = "btnSelectionner", Text = "Sélectionner" };
            btnAnnuler = new Button { Location = new Point(487, 270), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            dgvAdresses.CellDoubleClick += (s, e) => btnSelectionner_Click(s, e);
            btnSelectionner.Click += btnSelectionner_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            AcceptButton = btnSelectionner; CancelButton = btnAnnuler;
            ClientSize = new Size(584, 307);
            Controls.AddRange(new Control[] { dgvAdresses, btnSelectionner, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmTransaction2AdresseExpedition";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Adresses d'expédition";
        }
    }
}
