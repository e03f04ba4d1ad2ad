using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Listes de prix gardées dans la base (liste_de_prix, par dossier) : recherche, ouverture, ajout et suppression.
    public partial class frmListeDePrix : QRibbonForm
    {
        public frmListeDePrix()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Price lists"; lblRecherche.Text = "Search"; btnOuvrir.Text = "Open"; btnAjouter.Text = "Add"; btnSupprimer.Text = "Delete"; btnFermer.Text = "Close";
            }
            btnAjouter.Enabled = btnSupprimer.Enabled = Auth.Usager != null && Auth.Usager.Permissions.ModifUpdateListePrix;
            Charger();
        }

        private Entites.GetDatabase.ListePrix Db => Entites.Singleton.GetInstance.GetDatabase.GetListePrix;

        private void Charger()
        {
            string filtre = txtRecherche.Text.Trim();
            var dossiers = Db.GetLstDossierExistant();
            var lst = Db.GetListePrix(filtre, filtre.Length == 0 ? dossiers.Select(d => d.IdDossier).ToList() : new System.Collections.Generic.List<int>());
            dgvListes.Rows.Clear();
            foreach (var l in lst.Where(x => x.TypeLine == Entites.ListePrix.TypeLigne.listeprix))
            {
                string dossier = l.IdDossier.HasValue ? dossiers.FirstOrDefault(d => d.IdDossier == l.IdDossier)?.NomDossier : string.Empty;
                int i = dgvListes.Rows.Add(dossier, l.Nom, l.Extension, l.DateCreation.ToShortDateString());
                dgvListes.Rows[i].Tag = l;
            }
        }

        private Entites.ListePrix Selection => dgvListes.CurrentRow?.Tag as Entites.ListePrix;

        private void txtRecherche_TextChanged(object sender, EventArgs e) => Charger();

        private void btnOuvrir_Click(object sender, EventArgs e)
        {
            if (Selection == null) return;
            var l = Db.GetListePrixParId(Selection.IdListePrix);
            if (l?.PieceJointe_Blob == null) return;
            string ext = l.Extension ?? string.Empty;
            string fichier = Path.Combine(Path.GetTempPath(), l.Nom + (ext.Length > 0 && !ext.StartsWith(".") ? "." : "") + ext);
            File.WriteAllBytes(fichier, l.PieceJointe_Blob);
            Process.Start(new ProcessStartInfo(fichier) { UseShellExecute = true });
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Title = Text })
            {
                if (ofd.ShowDialog() != DialogResult.OK) return;
                string nom = Path.GetFileNameWithoutExtension(ofd.FileName);
                if (Db.ListePrixExisteParNomEtDossier(nom, null))
                {
                    MessageBox.Show(Langue.IsAnglais() ? "A price list with this name already exists" : "Une liste de prix de ce nom existe déjà", "Attention");
                    return;
                }
                new Entites.ListePrix(0, nom, File.ReadAllBytes(ofd.FileName), Path.GetExtension(ofd.FileName).TrimStart('.'), DateTime.Now, Auth.Usager.Id).Insert();
            }
            Charger();
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (Selection == null) return;
            if (MessageBox.Show(Langue.IsAnglais() ? "Delete this price list?" : "Supprimer cette liste de prix ?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            Selection.Delete();
            Charger();
        }

        private void btnFermer_Click(object sender, EventArgs e) => Close();
    }
}
