using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmHistoriqueCommandePoseur2
    {
        private Label lblCommandes, lblFactures;
        private DataGridView dgvCommandes, dgvFactures;

        private static DataGridView Grille(string nom, int y, params string[] colonnes)
        {
            var g = new DataGridView { Location = new Point(12, y), Size = new Size(700, 180), Name = nom, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (string c in colonnes) g.Columns.Add("col" + c, c);
            return g;
        }

        private void InitializeComponent()
        {
            lblCommandes = new Label { Location = new Point(12, 10), Size = new Size(300, 20), Name = "lblCommandes", Text = "Commandes poseur" };
            dgvCommandes = Grille("dgvCommandes", 32, "Commande", "Fournisseur", "Installation", "Quantité", "Coût", "Octroyé", "Payé");
            lblFactures = new Label { Location = new Point(12, 222), Size = new Size(300, 20), Name = "lblFactures", Text = "Factures fournisseur payées" };
            dgvFactures = Grille("dgvFactures", 244, "Fournisseur", "Facture", "Date", "Référence", "Payé", "Commentaire");
            ClientSize = new Size(724, 436);
            Controls.AddRange(new Control[] { lblCommandes, dgvCommandes, lblFactures, dgvFactures });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmHistoriqueCommandePoseur2";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Historique de l'installation";
        }
    }
}
