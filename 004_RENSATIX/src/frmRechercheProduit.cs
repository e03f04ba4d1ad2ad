/*
 * Lets the user search products by number, description, collection, category and supplier, and
 * return one or more of them to the caller through ProduitsSelectionner. Typing in a filter box
 * restarts a thread-pool timer; when it fires, the search runs back on the UI thread through
 * RemplirTbl, which loads the list produits from the database. The grid works in virtual mode:
 * RemplirTbl only creates empty rows, and CellValueNeeded and CellValuePushed read and write the
 * Produit at the same index in produits. Sorting reorders produits itself and redraws the rows, so
 * the check marks stored on each Produit follow their products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using Timer = System.Threading.Timer;

namespace RENSATIX
{
    public partial class frmRechercheProduit : QRibbonForm
    {
        /// <summary>
        /// Pause in milliseconds after the last change before a search starts. Each change restarts
        /// the wait, so typing "ABC" quickly gives one search 500 ms after the "C".
        /// </summary>
        private static int VALIDATION_DELAY = 500;

        /// <summary>
        /// Backing store for the grid: row i shows produits[i], so the list's order is the
        /// displayed order.
        /// </summary>
        List<Produit> produits = new List<Produit>();
        /// <summary>
        /// Assigned only when Sélectionner succeeds; it stays null if the form is closed any other
        /// way.
        /// </summary>
        public List<Produit> ProduitsSelectionner;
        /// <summary>
        /// Pending search timer, or null. It is created on the UI thread and cleared from a
        /// thread-pool callback, so every access goes through timerLock.
        /// </summary>
        private Timer timer = null;
        private readonly object timerLock = new object();

        //-----------------------------------------------------------------------------------------
        public frmRechercheProduit()
        {
            // Must run first, because the next two calls touch the controls it creates.
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        //-----------------------------------------------------------------------------------------
        private void ChargerTraduction()
        {
            // The English texts replace the French texts set in the designer; columns with no
            // entry here keep the same header in both languages.
            if (Langue.IsAnglais())
            {
                Text = "Products Search";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                btnAfficherTout.Text = "Show all products";
                ColProduit.HeaderText = "Products";
                ColCategorie.HeaderText = "Category";
                ColFournisseur.HeaderText = "Supplier";
            }
        }

        //-----------------------------------------------------------------------------------------
        private void Chargement() //Placer le code pour le chargement
        {
            // Activates the shared entry handling on the four filter boxes and the category list.
            EvenementControle EvCtrl = new EvenementControle(this);
            EvCtrl.ActiverEntree(new Control[] { txtProduit, txtDescription, txtCollection, txtFournisseur, cmbCategorie });

            // The list bound to the combo is a new sorted list, so inserting the blank entry
            // leaves the singleton's list as it is.
            List<Categories> Lstcategorie = Singleton.GetInstance.LstCategories2.GetRange(0, Singleton.GetInstance.LstCategories2.Count)
                                                                                .OrderBy(c => Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr)
                                                                                .ToList();
            // Blank first entry with id -1: index 0 means "any category", and RemplirTbl then
            // passes -1 as the category filter.
            Lstcategorie.Insert(0, new Categories(-1, string.Empty));

            // ValueMember and DisplayMember are set before DataSource so the combo binds with the
            // right members from the start.
            this.cmbCategorie.ValueMember = "IdCategorie";
            this.cmbCategorie.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            this.cmbCategorie.DataSource = Lstcategorie;

            // The handlers are attached after the combo is bound, so filling its initial selection
            // starts no search.
            txtProduit.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtCollection.TextChanged += TextChangedEvent;
            cmbCategorie.TextChanged += TextChangedEvent;
            txtFournisseur.TextChanged += TextChangedEvent;
        }

        /// <summary>
        /// With loadFromDB false it only redraws the current produits, as after a sort. With limit
        /// false the database query is asked for the full result, as "show all" does.
        /// </summary>
        private void RemplirTbl(bool loadFromDB, bool limit = true)
        {
            Cursor = Cursors.AppStarting;
            // Clearing first makes the row count match the list again before anything is redrawn.
            dgvProduits.Rows.Clear();

            if (loadFromDB)
            {
                using (Connexion ctx = new Connexion(true))
                {
                    ctx.MySqlCommande.Connection.Open();

                    // Every filter is trimmed. The category goes in as the combo's selected id,
                    // which is -1 for the blank entry.
                    produits = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitsPourRecherche(ctx.MySqlCommande, txtProduit.Text.Trim(), txtDescription.Text.Trim(),
                                                                                                      txtCollection.Text.Trim(), Convert.ToInt32(cmbCategorie.SelectedValue), txtFournisseur.Text.Trim(), limit);

                    ctx.MySqlCommande.Connection.Close();
                }
            }

            if (produits.Count > 0)
            {
                // In virtual mode this only creates the rows; their contents come from
                // dgvProduits_CellValueNeeded.
                dgvProduits.Rows.Add(produits.Count);
                lblProduitsTrouves.Visible = true;
                lblProduitsTrouves.Text = (Langue.IsAnglais() ? "Products found : " : "Produits trouvés : ") + produits.Count.ToString();

                // The "show all" button appears only when exactly 500 products came back and at
                // least one filter is filled in. With 500 results and only a category chosen it
                // shows; with 500 results and every filter empty it stays hidden.
                if (produits.Count == 500 && (!(string.IsNullOrWhiteSpace(txtProduit.Text) && string.IsNullOrWhiteSpace(txtDescription.Text) && 
                                                             string.IsNullOrWhiteSpace(txtCollection.Text) && cmbCategorie.SelectedIndex <= 0) || !string.IsNullOrWhiteSpace(txtFournisseur.Text)))
                { btnAfficherTout.Visible = true; }
                else
                { btnAfficherTout.Visible = false; }
            }
            else
            {
                lblProduitsTrouves.Visible = false;
                btnAfficherTout.Visible = false;
            }

            dgvProduits.ClearSelection();
            // Columns in Fill mode may change width when rows appear, so the filter boxes are
            // realigned with them.
            frmRechercheProduit_SizeChanged(null, null);
            Cursor = Cursors.Default;
        }

        //-----------------------------------------------------------------------------------------
        private void TimerElapsed(object obj)
        {
            // Runs on a thread-pool thread. The timer is checked and disposed under the lock that
            // TextChangedEvent also takes.
            lock (timerLock)
            {
                // A callback from a timer that a newer keystroke has already replaced, or from a
                // second tick queued before disposal, finds a different value in timer and stops
                // here. Only the current timer leads to a search.
                if (timer != ((Timer[])obj)[0]) return;
                // The timer was created with a 500 ms period, so disposing it here makes the
                // search run once instead of every 500 ms.
                DisposeTimer();
            }
            CheckSyntaxAndReport();
        }

        //-----------------------------------------------------------------------------------------
        private void DisposeTimer() //On detruit le compteur de temps pour la validation des textbox (500ms)
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
        //-----------------------------------------------------------------------------------------
        private void CheckSyntaxAndReport()
        {
            // Invoke needs a window handle; without one, the elapsed timer does nothing.
            if (this.IsHandleCreated) //form handle created (never show if window is not open)
            {
                // Moves the search onto the UI thread, where the controls and the grid may be
                // used.
                Invoke(new Action(() =>
                {
                    RemplirTbl(true);
                }));
            }
        }
        //-----------------------------------------------------------------------------------------
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // Only changes made while the user is in the control start a search.
            if (!ctrl.ContainsFocus) return;

            lock (timerLock)
            {
                DisposeTimer();
                // The one-element array is given to the callback as its state, so it can compare
                // itself with the current timer. The timer is stored in it right after it is
                // created.
                Timer[] holder = new Timer[1];
                timer = holder[0] = new Timer(TimerElapsed, holder, VALIDATION_DELAY, VALIDATION_DELAY);
            }
        }

        //-----------------------------------------------------------------------------------------
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        //-----------------------------------------------------------------------------------------
        private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid may ask for rows while the row count and the list differ; indexes outside
            // produits get no value.
            if (e.RowIndex > -1 && e.RowIndex < produits.Count)
            {
                Produit produit = produits[e.RowIndex];

                // Each switch case is a column name set in the designer, and renaming a column
                // there needs the same change here.
                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        e.Value = produit.numero;
                        break;
                    case "ColDescription":
                        e.Value = Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr;
                        break;
                    case "ColCollection":
                        e.Value = produit.Collection;
                        break;
                    case "ColCategorie":
                        e.Value = Langue.IsAnglais() ? produit.CategorieAn : produit.CategorieFr;
                        break;
                    case "ColFournisseur":
                        e.Value = produit.Fournisseur;
                        break;
                    case "ColSelectionner":
                        e.Value = produit.Selectionner;
                        break;
                }

            }
        }

        //-----------------------------------------------------------------------------------------
        private void frmRechercheProduit_Shown(object sender, EventArgs e)
        {
            // Paints the form before the first search, which may take a while.
            Refresh();
            // The first load runs with empty filters and the default limit.
            RemplirTbl(true);

            frmRechercheProduit_SizeChanged(null, null);
        }

        //-----------------------------------------------------------------------------------------
        private void dgvProduits_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Checkbox columns are not sortable by default, so only the text columns get past this
            // test.
            if (e.Button == MouseButtons.Left && dgvProduits.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool asc = false;
                // Any state other than Ascending, including None on a first click, sorts
                // ascending. A second click on the same column sorts descending.
                if (dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else { dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending; }

                // Only the clicked column keeps a sort arrow.
                foreach (DataGridViewColumn col in dgvProduits.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                    {
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        if (asc) produits = produits.OrderBy(r => r.numero).ToList();
                        else produits = produits.OrderByDescending(r => r.numero).ToList();
                        break;
                    case "ColDescription":
                        if (asc) produits = produits.OrderBy(r => Langue.IsAnglais() ? r.descriptionAn : r.descriptionFr).ToList();
                        else produits = produits.OrderByDescending(r => Langue.IsAnglais() ? r.descriptionAn : r.descriptionFr).ToList();
                        break;
                    case "ColCollection":
                        if (asc) produits = produits.OrderBy(r => r.Collection).ToList();
                        else produits = produits.OrderByDescending(r => r.Collection).ToList();
                        break;
                    case "ColCategorie":
                        if (asc) produits = produits.OrderBy(r => Langue.IsAnglais() ? r.CategorieAn : r.CategorieFr).ToList();
                        else produits = produits.OrderByDescending(r => Langue.IsAnglais() ? r.CategorieAn : r.CategorieFr).ToList();
                        break;
                    case "ColFournisseur":
                        if (asc) produits = produits.OrderBy(r => r.Fournisseur).ToList();
                        else produits = produits.OrderByDescending(r => r.Fournisseur).ToList();
                        break;
                }

                // Redraws the reordered list without querying again. Check marks are kept, because
                // they live on the Produit objects.
                RemplirTbl(false);
            }
        }

        //-----------------------------------------------------------------------------------------
        private void frmRechercheProduit_SizeChanged(object sender, EventArgs e)
        {
            //Produit
            txtProduit.Width = dgvProduits.Columns["ColProduit"].Width - 2;

            //Description
            txtDescription.Width = dgvProduits.Columns["ColDescription"].Width - 2;
            // Each box starts 2 pixels after the previous one and is 2 pixels narrower than its
            // column, at the fixed height of 74. Because of this chain, the boxes must be placed
            // from left to right.
            txtDescription.Location = new Point(txtProduit.Location.X + txtProduit.Width + 2, 74);

            //Collection
            txtCollection.Width = dgvProduits.Columns["ColCollection"].Width - 2;
            txtCollection.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 74);

            //Categorie
            cmbCategorie.Width = dgvProduits.Columns["ColCategorie"].Width - 2;
            cmbCategorie.Location = new Point(txtCollection.Location.X + txtCollection.Width + 2, 74);

            //Fournisseur
            txtFournisseur.Width = dgvProduits.Columns["ColFournisseur"].Width - 2;
            txtFournisseur.Location = new Point(cmbCategorie.Location.X + cmbCategorie.Width + 2, 74);
        }

        //-----------------------------------------------------------------------------------------
        private void dgvProduits_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < produits.Count)
            {
                string ColName = dgvProduits.Columns[e.ColumnIndex].Name;

                switch (ColName)
                {
                    case "ColSelectionner":
                        // The only editable column. The check is stored on the Produit, where
                        // sorting and Sélectionner read it.
                        produits[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
                        break;
                }
            }
        }

        private void dgvProduits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < produits.Count)
            {
                if (dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner")
                    dgvProduits.EndEdit(); //Pour fireuper le CellValuePushed lors du check de la checkboxcell
            }
        }

        private void dgvProduits_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                // Draws the plain header background, then the image at index 0 of imgColumnHeader
                // in place of the empty header text.
                e.PaintBackground(e.ClipBounds, false);

                Point pos = e.CellBounds.Location;
                // Centres the image horizontally. For a 30-pixel column and a 16-pixel image, it
                // is offset by 7 pixels.
                int offsetX = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pos.X += offsetX;
                pos.Y += dgvProduits.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 6;

                imgColumnHeader.Draw(e.Graphics, pos, 0);

                // Stops the grid from painting the default header over the image.
                e.Handled = true;
            }
        }

        private void dgvProduits_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner" && produits != null && produits.Count > 0)
                {
                    // The first product with a checkbox cell decides the toggle. If it is checked,
                    // every product is unchecked; if not, every product is checked.
                    bool checkAll = false;
                    foreach (var produit in produits)
                    {
                        if (dgvProduits.Rows[produits.IndexOf(produit)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            checkAll = !produit.Selectionner;
                            break;
                        }
                    }

                    foreach (var produit in produits)
                    {
                        if (dgvProduits.Rows[produits.IndexOf(produit)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            produit.Selectionner = checkAll;
                    }

                    // Needed because the grid reads the new values from produits only when it
                    // repaints.
                    dgvProduits.Refresh();
                }
            }
        }

        private void btnAfficherTout_Click(object sender, EventArgs e)
        {
            // Same filters as the current search, but with no row limit.
            RemplirTbl(true, false);
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Resetting the fields starts no search by itself, because TextChangedEvent checks
            // focus.
            txtProduit.ResetText();
            txtDescription.ResetText();
            txtCollection.ResetText();
            cmbCategorie.SelectedIndex = 0;
            txtFournisseur.ResetText();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Checked products win over the highlighted row. If none is checked, the single
            // selected row is returned. If neither is the case, the form stays open.
            if (produits.Count(p => p.Selectionner) > 0)
            {
                ProduitsSelectionner = new List<Produit>();
                ProduitsSelectionner.AddRange(produits.FindAll(p => p.Selectionner));
                this.Close();
            }
            else if (dgvProduits.SelectedRows.Count == 1)
            {
                ProduitsSelectionner = new List<Produit>();
                // The row index is used directly in produits, which is right because row order and
                // list order match.
                ProduitsSelectionner.Add(produits[dgvProduits.SelectedRows[0].Index]);
                this.Close();
            }
        }

        private void dgvProduits_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks have row index -1 and are handled by
            // dgvProduits_ColumnHeaderMouseDoubleClick instead.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvProduits_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects like Sélectionner and closes the form if something is checked or
            // selected.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }
    }
}
