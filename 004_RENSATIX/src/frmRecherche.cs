/*
 * Shows a modal dialog that lets the user pick one object from a list shown in a grid, filtering
 * the rows as the user types. The static Rechercher methods build the form and bind the data
 * before ShowDialog. Load then uses the parallel colonnes/afficher/rechercher arrays to translate
 * headers, drop unused columns and fill the search combo. TextChanged hides the rows that do not
 * match, either in the column chosen in the combo or in any cell. Selecting a row stores its bound
 * object in retour and closes with OK; any other close yields Cancel, and the caller gets
 * default(T).
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Fenetre de recherche de type combinable
    /// </summary>
    public partial class frmRecherche : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Preset window sizes returned by GetGrandeurFenetre. They are public static fields, so a
        /// change here affects every later window.
        /// </summary>
        public static System.Drawing.Size Petite = new System.Drawing.Size(440, 450);
        public static System.Drawing.Size Moyenne = new System.Drawing.Size(760, 520);
        public static System.Drawing.Size Grande = new System.Drawing.Size(1024, 700);

        /// <summary>
        /// Bound item of the selected row, cast to T by Rechercher. It is set only when the dialog
        /// ends with OK.
        /// </summary>
        public object retour;
        string[] colonnes;
        /// <summary>
        /// Flags that start out parallel to colonnes. Load removes the entries for deleted columns,
        /// so afterwards each index lines up with a remaining grid column.
        /// </summary>
        List<bool> afficher;
        List<bool> rechercher;
        /// <summary>
        /// Row background colours matched to rows by index, applied in Load. Only the dictionary
        /// overload of Rechercher sets it.
        /// </summary>
        public List<Color> couleurs;

        public frmRecherche(string[] colonnes, bool[] afficher, bool[] rechercher)
        {
            this.InitializeComponent();
            this.colonnes = colonnes;
            this.afficher = afficher.ToList();
            this.rechercher = rechercher.ToList();
            // Item 0 is always the "search every column" entry, so GetIndexColonne treats combo
            // index k as the k-th searchable column. Selecting it here raises
            // SelectedIndexChanged, but the text is still empty, so no filtering runs.
            this.cboTypeRecherche.Items.Add(Langue.GetChaine("Tout"));
            this.cboTypeRecherche.SelectedIndex = 0;
        }

        public frmRecherche(RechercheSpeciale r)
        {
            this.InitializeComponent();

            // Only this value sets up the fields. The first three flags are all false, so Load
            // removes those columns and leaves Code, Prenom and Nom.
            if (r == RechercheSpeciale.DisponibiliteFournisseurService)
            {
                this.colonnes = new string[] { "", "", "", "Code", "Prenom", "Nom" };
                this.afficher = new bool[] { false, false, false, true, true, true }.ToList();
                this.rechercher = new bool[] { false, false, false, true, true, true }.ToList();
                this.lblIndisponible.Visible = true;
                this.lblIndisponible.BackColor = FournisseurService.CouleurIndisponible;
                this.lblOccupe.Visible = true;
                this.lblOccupe.BackColor = FournisseurService.CouleurOccupe;
                this.cboTypeRecherche.Items.Add(Langue.GetChaine("Tout"));
                this.cboTypeRecherche.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Methode statique pour ouvrir la fenetre et obtenir le resultat
        /// </summary>
        public static T Rechercher<T>(List<T> liste, string[] colonnes, bool[] afficher, bool[] rechercher)
        {
            frmRecherche f = new frmRecherche(colonnes, afficher, rechercher);
            SortableBindingList<T> sbl = new SortableBindingList<T>(liste);
            // The data source is set before ShowDialog so the grid has its generated columns when
            // Load trims and labels them.
            f.dgvRecherche.DataSource = sbl;
            DialogResult OK = f.ShowDialog();

            if (OK == DialogResult.OK)
            {
                return (T)f.retour;
            }
            // Cancel or any close other than a selection returns default(T), which is null for
            // reference types.
            return default;
        }

        /// <summary>
        /// Methode statique pour ouvrir la fenetre et obtenir le resultat
        /// </summary>
        public static T Rechercher<T>(List<T> liste, string[] colonnes, bool[] afficher, bool[] rechercher, FenetreRecherche grandeur)
        {
            frmRecherche f = new frmRecherche(colonnes, afficher, rechercher);
            SortableBindingList<T> sbl = new SortableBindingList<T>(liste);
            f.dgvRecherche.DataSource = sbl;
            f.Size = frmRecherche.GetGrandeurFenetre(grandeur);
            DialogResult OK = f.ShowDialog();

            if (OK == DialogResult.OK)
            {
                return (T)f.retour;
            }
            return default;
        }

        public static T Rechercher<T>(Dictionary<FournisseurService, Color> liste)
        {
            frmRecherche f = new frmRecherche(RechercheSpeciale.DisponibiliteFournisseurService);
            // Keys and Values of a Dictionary enumerate in matching order, so couleurs[i] is the
            // colour of the i-th row bound on the next line.
            f.couleurs = liste.Values.ToList();
            f.dgvRecherche.DataSource = liste.Keys.ToList();
            DialogResult OK = f.ShowDialog();

            if (OK == DialogResult.OK)
            {
                return (T)f.retour;
            }
            return default;
        }

        /// <summary>
        /// Undoes filtering: restores column visibility from afficher, hides any column beyond its
        /// length, and shows every row again.
        /// </summary>
        private void AfficherListeOriginale()
        {
            for (int i = 0; i < this.dgvRecherche.Columns.Count; i++)
            {
                if (i < this.afficher.Count)
                {
                    this.dgvRecherche.Columns[i].Visible = this.afficher[i];
                }
                else
                {
                    this.dgvRecherche.Columns[i].Visible = false;
                }
            }
            for (int i = 0; i < this.dgvRecherche.Rows.Count; i++)
            {
                this.dgvRecherche.Rows[i].Visible = true;
            }
        }

        /// <summary>
        /// Retourne la grandeur en pixels associee a l'enum FenetreRecherche
        /// </summary>
        public static Size GetGrandeurFenetre(FenetreRecherche f)
        {
            // Moyenne and any unlisted value both fall through to the medium size.
            switch (f)
            {
                case FenetreRecherche.Petite:
                    return Petite;
                case FenetreRecherche.Moyenne:
                    break;
                case FenetreRecherche.Grande:
                    return Grande;
                default:
                    break;
            }
            return Moyenne;
        }

        /// <summary>
        /// Retourne l'index de la colonne de la grille associee a l'entree du combo
        /// </summary>
        private int GetIndexColonne(int indexCombo)
        {
            // Counts searchable columns until the count equals the combo index. Example: with
            // rechercher [true, false, true], combo index 2 counts column 0 as 1 and column 2 as
            // 2, so it returns 2. The order matches Load, which adds combo items in column order.
            int compte = 0;
            for (int i = 0; i < this.rechercher.Count && i < this.dgvRecherche.Columns.Count; i++)
            {
                if (this.rechercher[i])
                {
                    compte++;
                    if (compte == indexCombo)
                    {
                        return i;
                    }
                }
            }
            // Fallback when fewer searchable columns exist than the index implies.
            return indexCombo - 1;
        }

        private void dgvRecherche_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header text and combo item text are the same translated string, so clicking a header
            // switches the search to that column.
            this.cboTypeRecherche.SelectedItem = this.dgvRecherche.Columns[e.ColumnIndex].HeaderText;
            this.txtRecherche.Focus();
        }

        private void txtRecherche_TextChanged(object sender, EventArgs e)
        {
            if (this.txtRecherche.Text == "")
            {
                this.AfficherListeOriginale();
            }
            else if (this.cboTypeRecherche.SelectedIndex != 0)
            {
                // The grid cannot hide the row that holds the current cell, so it is cleared
                // before any rows are hidden.
                this.dgvRecherche.CurrentCell = null;
                int indexColonne = this.GetIndexColonne(this.cboTypeRecherche.SelectedIndex);
                if (indexColonne < this.dgvRecherche.Columns.Count)
                {
                    this.dgvRecherche.Columns[indexColonne].Visible = true;
                }
                foreach (DataGridViewRow row in this.dgvRecherche.Rows)
                {
                    row.Visible = false;
                }

                // Case-insensitive prefix match on the chosen column. Example: typing "tr" keeps
                // "Tremblay" but not "Latreille". Convert.ToString turns a null cell into an empty
                // string.
                List<DataGridViewRow> lignes = this.dgvRecherche.Rows.OfType<DataGridViewRow>().Where(x => Convert.ToString(x.Cells[indexColonne].Value).ToUpper().StartsWith(this.txtRecherche.Text.ToUpper())).ToList();

                foreach (DataGridViewRow ligne in lignes)
                {
                    ligne.Visible = true;
                }
            }
            else
            {
                this.dgvRecherche.CurrentCell = null;
                foreach (DataGridViewRow row in this.dgvRecherche.Rows)
                {
                    row.Visible = false;
                }
                // In this branch a row matches when any cell contains the text, including cells in
                // columns that are not searchable. A row can be added once per matching cell;
                // showing it twice does no harm.
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in this.dgvRecherche.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (Convert.ToString(cell.Value).ToUpper().Contains(this.txtRecherche.Text.ToUpper()))
                        {
                            rows.Add(row);
                            if (cell.ColumnIndex < this.rechercher.Count)
                            {
                                if (this.rechercher[cell.ColumnIndex])
                                {
                                    // A hidden searchable column that holds a match is made
                                    // visible, so the user can see why the row was kept.
                                    this.dgvRecherche.Columns[cell.ColumnIndex].Visible = true;
                                }
                            }
                        }
                    }
                }

                foreach (DataGridViewRow row in rows)
                {
                    row.Visible = true;
                }
            }
        }

        private void qitmSelectionne_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (this.dgvRecherche.CurrentRow != null)
            {
                // On a modal dialog, setting DialogResult closes the form only after this handler
                // returns, so retour is still set before ShowDialog returns. Nothing happens when
                // no row is current.
                this.DialogResult = DialogResult.OK;
                this.retour = this.dgvRecherche.CurrentRow.DataBoundItem;
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void frmRecherche_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close not caused by a selection, such as the Close button or the window's
            // close box, ends as Cancel, so Rechercher returns default.
            if (this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void dgvRecherche_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a row acts like the Select button. The handler ignores its
            // arguments, so nulls are passed.
            this.qitmSelectionne_MenuItemActivated(null, null);
        }

        private void frmRecherche_Load(object sender, EventArgs e)
        {
            // With no column descriptions, the grid keeps all its generated columns and the combo
            // holds only "Tout".
            if (this.colonnes.Length == 0)
            {
                return;
            }
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            List<int> indexSupr = new List<int>();
            List<int> indexSuprR = new List<int>();

            for (int i = 0; i < this.dgvRecherche.Columns.Count; i++)
            {
                // Columns past the end of any of the three arrays are removed.
                if (i < this.colonnes.Length && i < this.afficher.Count && i < this.rechercher.Count)
                {
                    // Columns that are neither shown nor searchable are removed, and their indexes
                    // are recorded so the flag lists can be trimmed to match.
                    if (!this.afficher[i] && !this.rechercher[i])
                    {
                        columns.Add(this.dgvRecherche.Columns[i]);
                        indexSupr.Add(i);
                        indexSuprR.Add(i);
                        continue;
                    }

                    this.dgvRecherche.Columns[i].HeaderText = Langue.GetChaine(this.colonnes[i]);
                    this.dgvRecherche.Columns[i].Visible = this.afficher[i];
                    this.dgvRecherche.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                    if (this.rechercher[i])
                    {
                        this.cboTypeRecherche.Items.Add(this.dgvRecherche.Columns[i].HeaderText);
                    }
                }
                else
                {
                    columns.Add(this.dgvRecherche.Columns[i]);
                }
            }

            foreach (DataGridViewColumn col in columns)
            {
                this.dgvRecherche.Columns.Remove(col);
            }

            // supression des listes
            foreach (int ind in indexSupr.OrderByDescending(i => i))
            {
                this.afficher.RemoveAt(ind);
            }
            foreach (int ind in indexSuprR.OrderByDescending(i => i))
            {
                this.rechercher.RemoveAt(ind);
            }

            // ajout de couleurs aux cellules
            if (this.couleurs != null && this.couleurs.Count > 0)
            {
                for (int i = 0; i < this.couleurs.Count; i++)
                {
                    // Colours beyond the last row are skipped.
                    if (i > this.dgvRecherche.Rows.Count - 1)
                    {
                        continue;
                    }
                    this.dgvRecherche.Rows[i].DefaultCellStyle.BackColor = this.couleurs[i];
                }
            }
        }

        private void cboTypeRecherche_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-runs the filter for the newly chosen column. With an empty text box there is
            // nothing to filter.
            if (this.txtRecherche.Text != "")
            {
                this.txtRecherche_TextChanged(sender, e);
            }
        }
    }
}
