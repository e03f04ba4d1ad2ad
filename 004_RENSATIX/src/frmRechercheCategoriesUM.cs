/*
 * Shows a search window that lists either product categories or units of measure, depending on the
 * Recherche mode given to the constructor, and lets the user pick one. Chargement builds sorted
 * source lists from the shared Singleton lists. AppliquerFiltre derives the visible list from the
 * search text, and RafraichirGrille sizes a virtual-mode grid whose cells are then filled on
 * demand from that list by row index. Header clicks re-sort the visible list. The toolbar, a
 * double click or Enter stores the chosen object in Selectionne and closes the window. In the two
 * cross-reference modes an add button opens an editing dialog, then reloads the shared lists from
 * the database and rebuilds the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmRechercheCategoriesUM : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Set once in the constructor and tested by every branch: categorie and referencementCat
        /// work on categories, uniteMesure and referencementUM on units of measure.
        /// </summary>
        private frmRechercheCategoriesUM.Recherche recherche;

        //liste contenant les filtrages
        private List<Categories> lstCategories;
        /// <summary>
        /// Full sorted list kept apart from lstCategories, so clearing the filter restores every
        /// row without going back to the Singleton.
        /// </summary>
        private List<Categories> lstCategoriesSource;

        //liste contenant les filtrages
        private List<Mesure> lstMesures;
        /// <summary>
        /// Same pairing as for categories: lstMesures is the filtered, possibly re-sorted view
        /// shown in the grid, built from this source.
        /// </summary>
        private List<Mesure> lstMesuresSource;
        
        //retourne la sélection choisie sous forme d'objet qui devra être converti en fonction de la recherche
        public object Selectionne;


        //TYPE DE RECHERCHE À EFFECTUER.
        public enum Recherche
        {
            categorie,
            uniteMesure,
            referencementCat,
            referencementUM
        }

        // lancement de la fenêtre de recherche
        public frmRechercheCategoriesUM(Recherche recherche)
        {
            // Must run before Chargement, which writes to lblRecherche, qToolBar1 and the grid
            // created here.
            InitializeComponent();
            this.recherche = recherche;
            Chargement(); // traitement de chargement à l'ouverture.

        }

        //TRADUCTION ET AJUSTEMENT DES CONTROLES.
        private void Chargement()
        {
            if (Langue.IsAnglais())
            {
                // Each of the four modes gets its own window title; only the label and title are
                // translated, not the column headers.
                if (this.recherche == Recherche.categorie) this.Text = "Search Categories"; else if (this.recherche == Recherche.referencementCat) this.Text = "Select the cross-reference category"; else if (this.recherche == Recherche.referencementUM) this.Text = "Select the cross-reference unit of measure"; else if (this.recherche == Recherche.uniteMesure) this.Text = "Units of measurement search";
                lblRecherche.Text = "Search:";
            }
            else
            {
                if (this.recherche == Recherche.categorie) this.Text = "Recherche des catégories"; else if (this.recherche == Recherche.referencementCat) this.Text = "Sélectionner la catégorie de référencement"; else if (this.recherche == Recherche.referencementUM) this.Text = "Sélectionner l'unité de mesure de référencement"; else if (this.recherche == Recherche.uniteMesure) this.Text = "Recherche des unités de mesure";
                lblRecherche.Text = "Recherche :";
            }

            // Decides whether the add toolbar is shown, which in turn makes
            // qitmAjouterNouveau_MenuItemActivating reachable only in the cross-reference modes.
            ConfigurerBoutonAjout();

            // FindAll returns a new list, so narrowing catTemp below leaves the shared Singleton
            // list untouched.
            List<Categories> catTemp = Singleton.GetInstance.LstCategories2;
            // Only at a grouped head office are categories narrowed to the user's visibility; a
            // user with any other visibility value still sees every category.
            if (Singleton.GetInstance.EstSiegeSocialRegroupement)
            {
                if (Auth.Usager.VisibiliteUsager == Usager.Visibilite.Regroupement)
                {
                    catTemp = catTemp.FindAll(c => c.VisibiliteCategorie == Categories.Visibilite.Regroupement);
                }
                else if (Auth.Usager.VisibiliteUsager == Usager.Visibilite.SiegeSocial)
                {
                    catTemp = catTemp.FindAll(c => c.VisibiliteCategorie == Categories.Visibilite.SiegeSocial);
                }
            }


            // Sorts by the description in the current language, then by code, e.g. two entries
            // both described "Boxes" appear with code A1 before B2.
            lstCategoriesSource = catTemp.OrderBy(c => GetDescription(c))
                                         .ThenBy(c => c.Code)
                                         .ToList();

            // Units of measure get the same ordering but no visibility filtering.
            lstMesuresSource = Singleton.GetInstance.LstMesures.OrderBy(m => GetDescription(m))
                                                               .ThenBy(m => m.Code)
                                                               .ToList();

            // Applies whatever is already typed in txtRecherche, which matters when Chargement
            // runs again after a reload.
            AppliquerFiltre();
        }
        /// <summary>
        /// Picks the English or French text; the grid, the filter and the sort all go through this
        /// so they agree on which description is used.
        /// </summary>
        private string GetDescription(Categories categorie)
        {
            return Langue.IsAnglais() ? categorie.DescriptionAn : categorie.DescriptionFr;
        }

        private string GetDescription(Mesure mesure)
        {
            // For Mesure the French text is read from the Description field.
            return Langue.IsAnglais() ? mesure.DescriptionAn : mesure.Description;
        }

        private void ConfigurerBoutonAjout()
        {
            // Creating new entries is offered only when picking a cross-reference category or
            // unit.
            bool afficher = recherche == Recherche.referencementCat ||
                            recherche == Recherche.referencementUM;

            qToolBar1.Visible = afficher;

            if (!afficher)
                return;

            if (Langue.IsAnglais())
                qitmAjouterNouveau.Title = recherche == Recherche.referencementCat
                    ? "New category"
                    : "New U.M";
            else
                qitmAjouterNouveau.Title = recherche == Recherche.referencementCat
                    ? "Nouvelle catégorie"
                    : "Nouvelle U.M.";
        }

        // rechargement des catégories ou des unités de mesure depuis la base de données
        private void RechargerDonnees()
        {
            // Refills the shared list that matches the current mode, then rebuilds the sources,
            // filter and grid through Chargement.
            if (this.recherche == Recherche.categorie ||
                this.recherche == Recherche.referencementCat)
            {
                // Clear and AddRange refill the same list object in place rather than assigning a
                // new one to the Singleton.
                Singleton.GetInstance.LstCategories2.Clear();
                Singleton.GetInstance.LstCategories2.AddRange(
                    Singleton.GetInstance.GetDatabase.GetCategorie
                        .GetLstCategorie(null, null, true));
            }
            else if (this.recherche == Recherche.uniteMesure ||
                     this.recherche == Recherche.referencementUM)
            {
                Singleton.GetInstance.LstMesures.Clear();
                Singleton.GetInstance.LstMesures.AddRange(
                    Singleton.GetInstance.GetDatabase.GetUniteVente
                        .GetLstUniteVente(null, null, true));
            }

            Chargement();
        }
        private void AppliquerFiltre()
        {
            // Trimming means "  kg " filters as "kg", and a blank or whitespace-only entry shows
            // every row.
            string filtre = txtRecherche.Text.Trim();

            // FILTRAGE DES CATEGORIES
            if (this.recherche == Recherche.categorie ||
                this.recherche == Recherche.referencementCat)
            {
                // Case-insensitive substring match on the description only; codes are not
                // searched. A null description counts as empty, so it appears only when the filter
                // is empty.
                lstCategories = lstCategoriesSource.Where(c =>
                    string.IsNullOrEmpty(filtre) ||
                    (GetDescription(c) ?? string.Empty)
                        .IndexOf(filtre, StringComparison.CurrentCultureIgnoreCase) >= 0
                ).ToList();
            }
            // FILTRAGE DES UNITES DE MESURES
            else if (this.recherche == Recherche.uniteMesure ||
                     this.recherche == Recherche.referencementUM)
            {
                lstMesures = lstMesuresSource.Where(m =>
                    string.IsNullOrEmpty(filtre) ||
                    (GetDescription(m) ?? string.Empty)
                        .IndexOf(filtre, StringComparison.CurrentCultureIgnoreCase) >= 0
                ).ToList();
            }

            // Any change of the visible list must be followed by a grid refresh, because the rows
            // hold no data of their own.
            RafraichirGrille();
        }
        private void RafraichirGrille()
        {
            // In virtual mode the grid only needs a row count; values are pulled through
            // CellValueNeeded using the row index into lstCategories or lstMesures, so row order
            // and list order must match.
            dgvRecherche.Rows.Clear();

            if ((this.recherche == Recherche.categorie ||
                 this.recherche == Recherche.referencementCat) &&
                lstCategories != null && lstCategories.Count > 0)
            {
                dgvRecherche.Rows.Add(lstCategories.Count);
            }
            else if ((this.recherche == Recherche.uniteMesure ||
                      this.recherche == Recherche.referencementUM) &&
                     lstMesures != null && lstMesures.Count > 0)
            {
                dgvRecherche.Rows.Add(lstMesures.Count);
            }

            // Leaves no row preselected, so Sélectionner does nothing until the user actually
            // picks a row.
            dgvRecherche.ClearSelection();
            dgvRecherche.Refresh();
        }



        // remplissage dynamique des cellules à la demande
        private void dgvRecherche_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.recherche == Recherche.categorie ||
                this.recherche == Recherche.referencementCat)
            {
                // Guards against header requests (index -1) and against indexes past the current
                // list, e.g. while rows are being rebuilt.
                if (e.RowIndex <= -1 || e.RowIndex >= lstCategories.Count)
                    return;

                Categories categorie = lstCategories[e.RowIndex];

                // Columns are matched by Name; any other column is left without a value.
                switch (dgvRecherche.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        e.Value = categorie.Code;
                        break;

                    case "ColDescription":
                        e.Value = GetDescription(categorie);
                        break;
                }
            }
            else if (this.recherche == Recherche.uniteMesure ||
                     this.recherche == Recherche.referencementUM)
            {
                if (e.RowIndex <= -1 || e.RowIndex >= lstMesures.Count)
                    return;

                Mesure mesure = lstMesures[e.RowIndex];

                switch (dgvRecherche.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        e.Value = mesure.Code;
                        break;

                    case "ColDescription":
                        e.Value = GetDescription(mesure);
                        break;
                }
            }
        }


        // fermeture sans rien retourner
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        // au chargement de la fenêtre.
        private void frmRechercheCategoriesUM_Shown(object sender, EventArgs e)
        {
            dgvRecherche.ClearSelection();
            txtRecherche.Focus();
        }

        // permet de trier les colonnes par code ou description
        private void dgvRecherche_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Columns flagged NotSortable ignore header clicks.
                if (dgvRecherche.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;

                bool estAscendant = false;

                // Toggles per column: a glyph of None or Descending sorts ascending, Ascending
                // sorts descending, e.g. clicking Code twice gives A to Z then Z to A.
                if (dgvRecherche.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    estAscendant = true;
                    dgvRecherche.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvRecherche.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Réinitialiser l'icône des autres colonnes
                foreach (DataGridViewColumn col in dgvRecherche.Columns)
                {
                    // Clearing the other columns' glyphs makes the next click on one of them start
                    // ascending.
                    if (col.Index == e.ColumnIndex) { }
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // TRI DANS LES CATEGORIES
                if (this.recherche == Recherche.categorie ||
                    this.recherche == Recherche.referencementCat)
                {
                    // Only the filtered list is re-sorted; the next filter change rebuilds it from
                    // the source order.
                    switch (dgvRecherche.Columns[e.ColumnIndex].Name)
                    {
                        case "ColDescription":
                            if (estAscendant)
                                lstCategories = lstCategories.OrderBy(r => GetDescription(r)).ToList();
                            else
                                lstCategories = lstCategories.OrderByDescending(r => GetDescription(r)).ToList();
                            break;

                        case "ColCode":
                            if (estAscendant)
                                lstCategories = lstCategories.OrderBy(r => r.Code).ToList();
                            else
                                lstCategories = lstCategories.OrderByDescending(r => r.Code).ToList();
                            break;
                    }

                    RafraichirGrille();
                }

                // TRI DANS LES UNITES DE MESURES
                else if (this.recherche == Recherche.uniteMesure ||
                         this.recherche == Recherche.referencementUM)
                {
                    switch (dgvRecherche.Columns[e.ColumnIndex].Name)
                    {
                        case "ColDescription":
                            if (estAscendant)
                                lstMesures = lstMesures.OrderBy(r => GetDescription(r)).ToList();
                            else
                                lstMesures = lstMesures.OrderByDescending(r => GetDescription(r)).ToList();
                            break;

                        case "ColCode":
                            if (estAscendant)
                                lstMesures = lstMesures.OrderBy(r => r.Code).ToList();
                            else
                                lstMesures = lstMesures.OrderByDescending(r => r.Code).ToList();
                            break;
                    }

                    RafraichirGrille();
                }
            }
        }

        // sélection et fermeture
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // With MultiSelect off the count is 0 or 1; when nothing is selected the window stays
            // open and Selectionne is unchanged.
            if (dgvRecherche.SelectedRows.Count != 1)
                return;

            if (this.recherche == Recherche.categorie ||
                this.recherche == Recherche.referencementCat)
            {
                // The grid row index is the list index because rows in virtual mode are
                // positional.
                Selectionne = lstCategories[dgvRecherche.SelectedRows[0].Index];
            }
            else if (this.recherche == Recherche.uniteMesure ||
                     this.recherche == Recherche.referencementUM)
            {
                Selectionne = lstMesures[dgvRecherche.SelectedRows[0].Index];
            }

            // Selectionne stays null when the window is closed through Quitter instead.
            this.Close();
        }

        // double click sur une ligne : même comportement que le bouton Sélectionner.
        private void dgvRecherche_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left && e.Clicks != 2)
                return;

            // Reuses the Sélectionner handler; the null arguments are fine because that handler
            // never reads them.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvRecherche_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers selection; other keys keep their normal grid behaviour.
            if (e.KeyCode != Keys.Enter)
                return;

            qitmSelectionner_MenuItemActivated(null, null);
        }

        // filtre dynamique sur changement du texte cherché dans la recherche
        private void txtRecherche_TextChanged(object sender, EventArgs e)
        {
            // Filters on every keystroke against the in-memory source lists, without a database
            // call.
            AppliquerFiltre();
        }

        private void qitmAjouterNouveau_MenuItemActivating(object sender, Qios.DevSuite.Components.QMenuCancelEventArgs e)
        {
            // If authorization is refused the method returns before the dialog opens and before
            // any reload.
            if (this.recherche == Recherche.referencementCat)
            {
                if (!frmAutorisation.Autoriser("CategoriesProduits", ""))
                    return;

                // The using block disposes the modal editor once it closes.
                using (frmCategorie frmCat = new frmCategorie(false))
                {
                    frmCat.ShowDialog(this);
                }
            }
            else if (this.recherche == Recherche.referencementUM)
            {
                if (!frmAutorisation.Autoriser("TablesDeDonnees", ""))
                    return;

                using (frmTablesDonnees frmTable = new frmTablesDonnees(frmTablesDonnees.Onglet.uniteMesure, true))
                {
                    frmTable.ShowDialog(this);
                }
            }
            else
                return;

            // Reloads after the dialog closes whether or not anything was added, keeping the
            // current search text applied.
            RechargerDonnees();
        }
    }
}
