using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Recherche d'un groupe du grand livre Acomba (table grandlivre) : le groupe choisi est rendu dans CategorieSelectionnee.
    public partial class frmGL : QRibbonForm
    {
        public GrandLivre CategorieSelectionnee { get; private set; }

        public frmGL()
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "General ledger groups"; btnSelectionner.Text = "Select"; btnAnnuler.Text = "Cancel"; }
            foreach (var g in GrandLivre.GetListeGL())
                dgvGroupes.Rows[dgvGroupes.Rows.Add(g.GroupeAcomba, g.Description, g.Vente, g.Achat)].Tag = g;
        }

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (dgvGroupes.CurrentRow?.Tag == null) return;
            CategorieSelectionnee = (GrandLivre)dgvGroupes.CurrentRow.Tag;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
