using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmRechercheSousTraitant
    {
        private Label lblRecherche;
        private TextBox txtRecherche;
        private DataGridView dgvSousTraitants;
        private Button btnSelectionner, btnAnnuler;

        private void InitializeComponent()
        {
            lblRecherche = new Label { Location = new Point(12, 15), Size = new Size(80, 20), Name = "lblRecherche", Text = "Recherche" };
            txtRecherche = new TextBox { Location = new Point(98, 12), Size = new Size(250, 21), Name = "txtRecherche" };
            dgvSousTraitants = new DataGridView { Location = new Point(12, 42), Size = new Size(620, 300), Name = "dgvSousTraitants", AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in new[] { "Nom", "Courriel", "Compagnie", "Adresse" }) dgvSousTraitants.Columns.Add("col" + c, c);
            btnSelectionner = new Button { Location = new Point(456, 350), Size = new Size(85, 25), Name = "btnSelectionner", Text = "Sélectionner" };
            btnAnnuler = new Button { Location = new Point(547, 350), Size = new Size(85, 25), Name = "btnAnnuler", Text = "Annuler" };
            txtRecherche.TextChanged += txtRecherche_TextChanged;
            dgvSousTraitants.CellDoubleClick += (s, e) => btnSelectionner_Click(s, e);
            btnSelectionner.Click += btnSelectionner_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            CancelButton = btnAnnuler;
            ClientSize = new Size(644, 387);
            Controls.AddRange(new Control[] { lblRecherche, txtRecherche, dgvSousTraitants, btnSelectionner, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmRechercheSousTraitant";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sous-traitants";
        }
    }
}
