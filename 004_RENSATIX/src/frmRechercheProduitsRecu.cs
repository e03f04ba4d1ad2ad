/*
 * Searches supplier receptions through GetLstReceptionNonPayePourRecherche and shows them in a
 * virtual-mode grid under six filter boxes. Typing in a focused filter box restarts a 500 ms
 * thread-pool timer. When it fires, the reload is marshalled to the UI thread with Invoke, which
 * replaces lstReceptions and only sets the grid's row count. The grid pulls each cell from
 * lstReceptions in CellValueNeeded and writes checkbox changes back in CellValuePushed, so sorting
 * reorders the list itself and then redraws. Picking one row stores it in ReceptionSelectionne and
 * closes the form; checked rows can instead be marked as accounted in one batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheProduitsRecu : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Backing store for the virtual grid: grid row i shows lstReceptions[i], so any reload or
        /// reorder of this list must be followed by RemplirTbl so the grid is resized and redrawn.
        /// </summary>
        private List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lstReceptions;
        /// <summary>
        /// Set only by qitmSelectionner_MenuItemActivated just before the form closes; it stays
        /// null if the form is closed any other way.
        /// </summary>
        public Comptabilite.Fournisseur.FactureFournisseur.Detail ReceptionSelectionne;
        /// <summary>
        /// Milliseconds of typing pause before a search runs; it is the timer's due time and
        /// period, but TimerElapsed disposes the timer on its first tick.
        /// </summary>
        private static int VALIDATION_DELAY = 500;

        #region Constructeur
        /// <summary>
        /// Instancie une nouvelle recherche de produits reçus
        /// </summary>
        /// <param name="fourn">Filtre sur le fournisseur à effectuer a priori</param>
        public frmRechercheProduitsRecu(string fourn)
        {
            InitializeComponent();
            // Must run after InitializeComponent because it overwrites captions that the designer
            // set in French.
            ChargerTraduction();
            Chargement(fourn);
        }

        private void ChargerTraduction()
        {
            // Only the captions the designer hardcodes in French are replaced here; the other
            // captions come from Strings.en_CA properties in InitializeComponent.
            if (Langue.IsAnglais())
            {
                this.Text = "Unaccounted receptions search";
                qitmViderEcran.Title = "Empty screen";
                ColDate.HeaderText = "Reception date";
                ColFourn.HeaderText = "Supplier";
                qitmComptabiliser.Title = "Mark as accounted";
            }
        }
        #endregion
        
        #region Chargement des données
        /// <summary>
        /// Chargement des données à afficher
        /// </summary>
        private void Chargement(string fourn)
        {
            // The supplier box is pre-filled before TextChanged is hooked below, so that
            // assignment starts no timer; the first search runs from Shown and already applies
            // that supplier filter.
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtCommande, txtDate, txtDescription, txtFournisseur, txtProduit, txtQuantite });

            // Fournisseur a priori
            if (!string.IsNullOrWhiteSpace(fourn))
                txtFournisseur.Text = fourn;

            // Ajout des évenements sur le changement de texte dans les TextBox
            txtCommande.TextChanged += TextChangedEvent;
            txtDate.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtFournisseur.TextChanged += TextChangedEvent;
            txtProduit.TextChanged += TextChangedEvent;
            txtQuantite.TextChanged += TextChangedEvent;
        }

        /// <summary>
        /// Effectue le remplissage du tableau
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            // Clearing and then re-adding Count rows makes the virtual grid ask again for every
            // cell. With loadFromDB false (after a sort) the list is kept and only redrawn.
            dgvReceptions.Rows.Clear();
            // The filters are trimmed before the query, and the supplier box uppercases as the
            // user types, so " abc " is sent as "ABC".
            if (loadFromDB)
                lstReceptions = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstReceptionNonPayePourRecherche(
                                                                    txtCommande.Text.Trim(),
                                                                    txtDate.Text.Trim(),
                                                                    txtFournisseur.Text.Trim(),
                                                                    txtProduit.Text.Trim(),
                                                                    txtDescription.Text.Trim(),
                                                                    Methodes.champDecimal(txtQuantite.Text.Trim()));

            // Rows.Add(int) rejects a count below 1, hence the guard. In virtual mode, 25
            // receptions need only 25 empty rows; the values come from CellValueNeeded.
            if (lstReceptions.Count > 0) dgvReceptions.Rows.Add(lstReceptions.Count);
            // With no row preselected, Enter and the select button do nothing until the user picks
            // a row, because selection requires exactly one selected row.
            dgvReceptions.ClearSelection();

            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Chargement des données après un léger délai
        /// <summary>
        /// Timer pour faire patienter quelques millisecondes
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Runs on a thread-pool thread. The timer is disposed first so its 500 ms period does not
        /// fire again while the query is running.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Leaves at most one pending countdown. Nulling the field lets the next call see that none
        /// is pending.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            // Invoke needs a window handle, so nothing runs before the form is shown or after its
            // handle is gone.
            if (IsHandleCreated)
            {
                // If the form closes between the handle check and Invoke,
                // InvalidOperationException is swallowed only in that case; any other failure
                // still propagates.
                try
                {
                    // Invoke blocks the pool thread until RemplirTbl finishes on the UI thread,
                    // which owns the grid and text boxes.
                    Invoke((Action)(() =>
                    {
                        RemplirTbl(true);
                    }));
                }
                catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
            }
        }

        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control control = sender as Control;
            // Text set while the box lacks focus starts no search.
            if (!control.ContainsFocus) return;

            DisposeTimer();
            // Each keystroke replaces the previous countdown, so typing "1234" quickly runs one
            // search, 500 ms after the last key.
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }
        #endregion

        #region Ribbon
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e) { this.Close(); }
        #endregion

        #region Tableau
        private void dgvReceptions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips the header row (-1) and any index beyond the current list.
            if (e.RowIndex > -1 && e.RowIndex < lstReceptions.Count)
            {
                Comptabilite.Fournisseur.FactureFournisseur.Detail d = lstReceptions[e.RowIndex];

                switch (dgvReceptions.Columns[e.ColumnIndex].Name)
                {
                    case "ColNoComm": e.Value = d.Reference; break;
                    case "ColDate":
                        // A null date leaves the cell blank. The date is formatted with the
                        // current culture's short pattern.
                        if (d.Date.HasValue) e.Value = d.Date.Value.ToShortDateString();
                        break;
                    case "ColFourn": e.Value = d.Fournisseur; break;
                    // For example, Produit "ABC" with Stock 12 shows "ABC (# 12)"; a Stock of 0 or
                    // less shows just "ABC".
                    case "ColNumProduit": e.Value = (d.Stock > 0 ? string.Format("{0} (# {1})", d.Produit, d.Stock) : d.Produit); break;
                    case "ColDescripProduit": e.Value = (Langue.IsAnglais() ? d.DescriptionAn : d.DescriptionFr); break;
                    case "ColQteRecu": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(d.Quantite), d.UM); break;
                    // The check state lives on the Detail object, so it moves with the row when
                    // the list is sorted.
                    case "ColSelectionner": e.Value = d.Selectionner; break;
                }
            }
        }

        private void frmRechercheProduitsRecu_Shown(object sender, EventArgs e)
        {
            // Paints the form before the blocking query so the window is not blank while loading;
            // the size handler then lines up the filter boxes with the columns.
            Refresh();
            RemplirTbl(true);
            frmRechercheProduitsRecu_SizeChanged(null, null);
        }

        /// <summary>
        /// The checkbox column keeps the default NotSortable mode, so clicking its header does
        /// nothing here.
        /// </summary>
        private void dgvReceptions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Tri sur le clic de l'en-tête de la colonne
            if (e.Button == MouseButtons.Left &&
                dgvReceptions.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool SortAsc = false;
                // The header glyph holds the sort state: None or Descending becomes Ascending, and
                // Ascending becomes Descending.
                if (dgvReceptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                {
                    SortAsc = true;
                    dgvReceptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    dgvReceptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
                // Clearing the other glyphs means a newly clicked column always starts ascending.
                foreach (DataGridViewColumn c in dgvReceptions.Columns)
                {
                    if (c.Index == e.ColumnIndex) continue;

                    c.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }

                // Sorts on the underlying values, not the displayed text: dates chronologically,
                // with LINQ placing null dates first when ascending; quantities numerically;
                // products by Produit alone, ignoring Stock.
                switch (dgvReceptions.Columns[e.ColumnIndex].Name)
                {
                    case "ColNoComm": if (SortAsc) lstReceptions = lstReceptions.OrderBy(r => r.Reference).ToList(); else lstReceptions = lstReceptions.OrderByDescending(r => r.Reference).ToList(); break;
                    case "ColDate": if (SortAsc) lstReceptions = lstReceptions.OrderBy(r => r.Date).ToList(); else lstReceptions = lstReceptions.OrderByDescending(r => r.Date).ToList(); break;
                    case "ColFourn": if (SortAsc) lstReceptions = lstReceptions.OrderBy(r => r.Fournisseur).ToList(); else lstReceptions = lstReceptions.OrderByDescending(r => r.Fournisseur).ToList(); break;
                    case "ColNumProduit": if (SortAsc) lstReceptions = lstReceptions.OrderBy(r => r.Produit).ToList(); else lstReceptions = lstReceptions.OrderByDescending(r => r.Produit).ToList(); break;
                    // Sorts on the description in the language being displayed.
                    case "ColDescripProduit": if (SortAsc) if (Langue.IsAnglais()) lstReceptions = lstReceptions.OrderBy(r => r.DescriptionAn).ToList(); else lstReceptions = lstReceptions.OrderBy(r => r.DescriptionFr).ToList(); else { if (Langue.IsAnglais()) lstReceptions = lstReceptions.OrderByDescending(r => r.DescriptionAn).ToList(); else lstReceptions = lstReceptions.OrderByDescending(r => r.DescriptionFr).ToList(); } break;
                    case "ColQteRecu": if (SortAsc) lstReceptions = lstReceptions.OrderBy(r => r.Quantite).ToList(); else lstReceptions = lstReceptions.OrderByDescending(r => r.Quantite).ToList(); break;
                }
                // Redraws without a new query, so the filters and check marks are kept.
                RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is off and selection is by full row, so this requires one chosen row.
            // Its index maps directly into lstReceptions.
            if (dgvReceptions.SelectedRows.Count != 1) return;

            ReceptionSelectionne = lstReceptions[dgvReceptions.SelectedRows[0].Index];
            this.Close();
        }

        private void dgvReceptions_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores double-clicks on the column header.
            if (e.RowIndex <= -1) return;

            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvReceptions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) qitmSelectionner_MenuItemActivated(null, null);
        }
        #endregion

        #region Evenement de controle
        private void frmRechercheProduitsRecu_SizeChanged(object sender, EventArgs e)
        {
            // Each box takes its column's width minus 2 and starts 2 px after the previous box at
            // y 71. For example, ColNoComm at 80 gives txtCommande 78 px at x 12, so txtDate
            // starts at 12+78+2 = 92. The Fill description column makes txtDescription follow the
            // form width.
            txtCommande.Width = dgvReceptions.Columns["ColNoComm"].Width - 2;
            txtDate.Width = dgvReceptions.Columns["ColDate"].Width - 2;
            txtDate.Location = new Point(txtCommande.Location.X + txtCommande.Width + 2, 71);
            txtFournisseur.Width = dgvReceptions.Columns["ColFourn"].Width - 2;
            txtFournisseur.Location = new Point(txtDate.Location.X + txtDate.Width + 2, 71);
            txtProduit.Width = dgvReceptions.Columns["ColNumProduit"].Width - 2;
            txtProduit.Location = new Point(txtFournisseur.Location.X + txtFournisseur.Width + 2, 71);
            txtDescription.Width = dgvReceptions.Columns["ColDescripProduit"].Width - 2;
            txtDescription.Location = new Point(txtProduit.Location.X + txtProduit.Width + 2, 71);
            txtQuantite.Width = dgvReceptions.Columns["ColQteRecu"].Width - 2;
            txtQuantite.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 71);
        }

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            txtCommande.ResetText();
            txtDate.ResetText();
            txtDescription.ResetText();
            txtFournisseur.ResetText();
            txtProduit.ResetText();
            txtQuantite.ResetText();
        }
        #endregion

        #region Sélection multiple
        private void dgvReceptions_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstReceptions.Count)
            {
                Comptabilite.Fournisseur.FactureFournisseur.Detail d = lstReceptions[e.RowIndex];

                switch (dgvReceptions.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        // In virtual mode, CellValuePushed is where the grid commits the user's
                        // checkbox edit; it is stored on the Detail.
                        d.Selectionner = Convert.ToBoolean(e.Value);
                        // The accounting button is enabled only while at least one row is checked.
                        qitmComptabiliser.Enabled = lstReceptions.Exists(r => r.Selectionner);
                        break;
                }
            }
        }

        private void dgvReceptions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox click leaves the cell dirty until focus moves. EndEdit commits it at
            // once, so CellValuePushed runs and the button updates on the first click.
            if (dgvReceptions.IsCurrentCellDirty) { dgvReceptions.EndEdit(); }
        }

        private void qitmComptabiliser_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string text;
            if (lstReceptions.Count(r => r.Selectionner) <= 0)
            {
                if (Langue.IsAnglais()) text = "No reception selected. Please check the desired receptions from the table.";
                else text = "Aucune réception sélectionnée. Veuillez cocher les réceptions désirées à partir du tableau.";
                MessageBox.Show(text, "Attention");
                return;
            }

            if (Langue.IsAnglais()) text = "Please note, by recording the selected receptions as \"Accounted\", they will disappear from the table and can no longer be accounted subsequently. This function should only be used if you have already accounted the supplier's invoice without having attached it to the reception concerned. This action is irreversible. Do you want to continue ?";
            else text = "Attention, en enregistrant comme \"Comptabilisé\" les réceptions sélectionnées, celles-ci disparaîtront du tableau et ne pourront plus être comptabilisées par la suite. Cette fonction devrait seulement être utlisée dans le cas où vous avez déjà comptabilisé la facture du fournisseur sans l'avoir rattaché à la réception concernée. Cette action est irréversible. Désirez-vous continuer ?";
            // Stops unless the user answers Yes.
            if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            this.Cursor = Cursors.AppStarting;

            // One connection is opened for the whole batch and shared by the ReceptionPaye calls.
            // The Reception inserts go through r.Insert() without it.
            using (Connexion cnx = new Connexion(true))
            {
                cnx.MySqlCommande.Connection.Open();
                foreach (Comptabilite.Fournisseur.FactureFournisseur.Detail d in lstReceptions.FindAll(r => r.Selectionner))
                {
                    // Vérification de la gestion des inventaires et si le service doit inventorier ou non et s'il doit et qu'il n'a pas été inventorié, on le passe dans les réceptions
                    if (d.ServiceQuiDoitEtreCommanderOuNonGestionInventaire)
                    {
                        // Creates a commande-type reception with id 0, dated now, costed at the
                        // line's Cout, or 0 when Cout is null.
                        Entites.Reception r = new Entites.Reception(0, d.Reference, d.IdLigneCommande, d.IdStock, Entites.Reception.TypeReception.commande);
                        r.Date = DateTime.Now;
                        r.Cout = Convert.ToDouble(d.Cout.HasValue ? d.Cout.Value : 0M);
                        r.Insert();
                    }
                    else
                    {
                        d.ReceptionPaye(cnx.MySqlCommande);
                    }
                }
                cnx.MySqlCommande.Connection.Close();
            }
            this.Cursor = Cursors.Default;
            if (Langue.IsAnglais()) text = "Opération terminée";
            else text = "Opération terminée";
            MessageBox.Show(text, "Attention");
            // Requeries with the current filters so the grid reflects what was just written.
            RemplirTbl(true);
        }
        #endregion
    }
}
