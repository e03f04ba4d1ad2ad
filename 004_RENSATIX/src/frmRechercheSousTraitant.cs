using System;
using System.Linq;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Recherche des sous-traitants inscrits (UserSql.GetLstSousTraitant, API de licences) : celui choisi est rendu dans SousTraitantSelectionne.
    public partial class frmRechercheSousTraitant : QRibbonForm
    {
        public UserSql.SousTraitant SousTraitantSelectionne { get; private set; }
        private readonly System.Collections.Generic.List<UserSql.SousTraitant> lstSousTraitants;

        public frmRechercheSousTraitant()
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Subcontractors"; lblRecherche.Text = "Search"; btnSelectionner.Text = "Select"; btnAnnuler.Text = "Cancel"; }
            lstSousTraitants = UserSql.GetLstSousTraitant();
            Remplir();
        }

        private void Remplir()
        {
            string filtre = txtRecherche.Text.Trim().ToLower();
            dgvSousTraitants.Rows.Clear();
            foreach (var s in lstSousTraitants.Where(s => filtre.Length == 0 || $"{s.Prenom} {s.Nom} {s.Courriel} {s.NomCompagnie}".ToLower().Contains(filtre)))
                dgvSousTraitants.Rows[dgvSousTraitants.Rows.Add(s.Prenom + " " + s.Nom, s.Courriel, s.NomCompagnie, s.AdresseCompagnie)].Tag = s;
        }

        private void txtRecherche_TextChanged(object sender, EventArgs e) => Remplir();

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (dgvSousTraitants.CurrentRow?.Tag == null) return;
            SousTraitantSelectionne = (UserSql.SousTraitant)dgvSousTraitants.CurrentRow.Tag;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
