/*
 * Runs a search-as-you-type list of transfers in a virtual-mode grid. Typing in any filter box
 * restarts a 500 ms timer. When it fires, the search is marshalled to the UI thread, re-queried
 * through VmTransfert and stored in lstTransfert. The grid then gets one empty row per list item
 * and pulls each cell's value from lstTransfert through CellValueNeeded. Header clicks reorder
 * lstTransfert in place of the grid. Selecting a row by button, double-click or Enter records its
 * number in TransfertSelectionne, opens it in frmLivraison2 when provientMenu is set, and closes
 * the form.
 */
using RENSATIX.Strings.en_CA;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheTransfert2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Current search result; grid row i always shows lstTransfert[i], so sorting and selection
        /// both work on this list rather than on grid contents.
        /// </summary>
        private List<VmTransfert> lstTransfert;
        /// <summary>
        /// Set only when a row is chosen, just before the form closes; stays null if the user
        /// closes without selecting.
        /// </summary>
        public string TransfertSelectionne;

        // La fonction qui a appelé cette recherche
        bool provientMenu = false;

        /// <summary>
        /// InitializeComponent must run first because Chargement and ChargerTraduction use the
        /// controls it creates; the first search is deferred to the Shown event.
        /// </summary>
        public frmRechercheTransfert2(bool provientMenu)
        {
            InitializeComponent();
            Chargement();
            ChargerTraduction();
            this.provientMenu = provientMenu;
        }

        private void RemplierTbl()
        {
            Cursor = Cursors.AppStarting;

            // Si le produit ou la description sont remplis mais que la case produit n'est pas coché non pus on coche cette case produit
            if (!chkAfficherProduits.Checked && (!string.IsNullOrWhiteSpace(txtProduit.Text) || !string.IsNullOrWhiteSpace(txtDescription.Text)))
            {
                // The handler is detached while forcing the box on, so setting Checked does not
                // re-enter this method and run a second search.
                chkAfficherProduits.CheckedChanged -= chkAfficherProduits_CheckedChanged;
                chkAfficherProduits.Checked = true;
                chkAfficherProduits.CheckedChanged += chkAfficherProduits_CheckedChanged;
            }


            // Rows are cleared before lstTransfert is replaced, so no row index points past the
            // end of the new list.
            dgvTransfert.Rows.Clear();
            if (!chkAfficherProduits.Checked)
                lstTransfert = VmTransfert.GetRecherche(txtNoTransfert.Text.Trim(), txtDate.Text.Trim(), txtDepart.Text.Trim(), txtDestination.Text.Trim(),
                    txtUsager.Text.Trim());
            else
                lstTransfert = VmTransfert.GetRechercheAvecProd(txtNoTransfert.Text.Trim(), txtDate.Text.Trim(), txtDepart.Text.Trim(), txtDestination.Text.Trim(),
                    txtUsager.Text.Trim(), txtProduit.Text.Trim(), txtDescription.Text.Trim());

            // When final receptions are hidden, this keeps only entries whose Finale contains '0';
            // blank or '0'-free entries are the ones column 8 shows as checked.
            if (!chkAfficherFinale.Checked) // Retirer les réceptions finales si on ne souhaite pas les afficher
                lstTransfert.RemoveAll(t => string.IsNullOrWhiteSpace(t.Finale) || !t.Finale.Contains('0'));

            // Rows.Add(int) rejects a count of zero, hence the guard; the added rows are empty and
            // get their values from CellValueNeeded.
            if (lstTransfert.Count > 0)
                dgvTransfert.Rows.Add(lstTransfert.Count);

            dgvTransfert.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void Chargement()
        {
            // Presumably wires Enter-key handling for the filter boxes; what it does beyond that
            // is not visible here.
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(txtNoTransfert, txtDate, txtDepart, txtDestination, txtDescription, txtProduit,
                txtUsager);

            // Every filter box shares the same debounce handler, so a change in any of them
            // restarts one common timer.
            txtNoTransfert.TextChanged += TextChangedEvent;
            txtDate.TextChanged += TextChangedEvent;
            txtDepart.TextChanged += TextChangedEvent;
            txtDestination.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtProduit.TextChanged += TextChangedEvent;
            txtUsager.TextChanged += TextChangedEvent;
        }
        /// <summary>
        /// Debounce delay in milliseconds, used both as due time and period; the period never
        /// repeats because TimerElapsed disposes the timer on its first tick.
        /// </summary>
        static int VALIDATION_DELAY = 500;
        System.Threading.Timer timer = null;
        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread, so it must not touch controls directly.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
        /// <summary>
        /// The early return and the filtered catch cover a form closed while the timer was pending:
        /// Invoke throws InvalidOperationException once the handle is gone, and that case is
        /// swallowed while any other cause still propagates.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                Invoke(new Action(() =>
                {
                    // Re-checked on the UI thread because the form can be disposed between the
                    // Invoke call and the delegate running.
                    if (!IsDisposed)
                        RemplierTbl();
                }));
            }
            catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
        }

        /// <summary>
        /// Each keystroke disposes the pending timer and starts a new one, so typing "ABC" quickly
        /// produces a single search 500 ms after the "C".
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            // Filtrer les événements indésirables à l'initialisation
            if (!textBox.ContainsFocus) { return; }
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        // Traduire en anglais
        private void ChargerTraduction()
        {
            // Columns 3 and 5 are left as they are because "Destination" and "Description" read
            // the same in English.
            if (Langue.IsAnglais())
            {
                Text = "List of transfers";
                chkAfficherFinale.Text = "Show final receptions";
                chkAfficherProduits.Text = "Show products";
                dgvTransfert.Columns[0].HeaderText = "Transfer";
                dgvTransfert.Columns[1].HeaderText = "Required date";
                dgvTransfert.Columns[2].HeaderText = "Leaving from";
                dgvTransfert.Columns[4].HeaderText = "Product/Stock";
                dgvTransfert.Columns[6].HeaderText = "Trans. qty";
                dgvTransfert.Columns[7].HeaderText = "User";
                dgvTransfert.Columns[8].HeaderText = "Final r.";
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvTransfert_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Bounds check guards against the grid asking for a row while lstTransfert has fewer
            // items, for example during Rows.Clear.
            if (e.RowIndex > -1 && e.RowIndex < lstTransfert.Count)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = lstTransfert[e.RowIndex].Numero;
                        break;
                    case 1:
                        e.Value = lstTransfert[e.RowIndex].DateRequise.ToShortDateString();
                        break;
                    case 2:
                        e.Value = lstTransfert[e.RowIndex].SActuel;
                        break;
                    case 3:
                        e.Value = lstTransfert[e.RowIndex].SCible;
                        break;
                    case 4:
                        e.Value = lstTransfert[e.RowIndex].Produit;
                        break;
                    case 5:
                        // The description language follows the UI language, and column 5 sorting
                        // uses the same choice so order matches what is shown.
                        if (Langue.IsAnglais())
                            e.Value = lstTransfert[e.RowIndex].DescriptionAn;
                        else
                            e.Value = lstTransfert[e.RowIndex].Description;
                        break;
                    case 6:
                        // The quantity is only shown in product mode, where the list comes from
                        // GetRechercheAvecProd; otherwise the cell stays empty.
                        if (chkAfficherProduits.Checked)
                            e.Value = Methodes.DecimalToString(lstTransfert[e.RowIndex].QteTransfere);
                        break;
                    case 7:
                        e.Value = lstTransfert[e.RowIndex].Usager.Trim();
                        break;
                    case 8:
                        // Same test as the filter in RemplierTbl: blank or no '0' means checked;
                        // otherwise the value stays null and the box shows unchecked.
                        if (string.IsNullOrWhiteSpace(lstTransfert[e.RowIndex].Finale) || !lstTransfert[e.RowIndex].Finale.Contains('0'))
                            e.Value = true;
                        break;
                }
            }
        }

        private void frmRechercheTransfert2_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the first, possibly slow, search runs.
            Refresh();
            RemplierTbl();
        }

        private void chkAfficherFinale_CheckedChanged(object sender, EventArgs e)
        {
            RemplierTbl();
        }

        private void chkAfficherProduits_CheckedChanged(object sender, EventArgs e)
        {
            RemplierTbl();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The grid allows one selected row at most, so SelectedRows[0] is the only candidate;
            // its Index maps directly into lstTransfert.
            if (dgvTransfert.SelectedRows.Count > 0)
            {
                // On obtient le numero de transfert
                TransfertSelectionne = lstTransfert[dgvTransfert.SelectedRows[0].Index].Numero;

                // Si on a été appelé du menu, on ouvre les détails
                if (provientMenu)
                {
                    // Ouvrir le transfert
                    var frmTrsf = new frmLivraison2(frmLivraison2.AppelePar.transfertDirect, TransfertSelectionne) { MdiParent = MdiParent };
                    // The new form shares this form's MDI parent, so it stays open after Close
                    // below.
                    frmTrsf.Show();
                }
                Close();
            }
        }

        private void dgvTransfert_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Reuses the toolbar handler; it ignores its sender and arguments, so passing null is
            // accepted.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvTransfert_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        // Vider les champs
        private void qitmViderChamps_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Text changes here start no search unless a box has focus, because TextChangedEvent
            // ignores unfocused boxes; the grid keeps its last result until the user types again.
            txtProduit.ResetText();
            txtDate.ResetText();
            txtDepart.ResetText();
            txtDescription.ResetText();
            txtDestination.ResetText();
            txtNoTransfert.ResetText();
            txtUsager.ResetText();
            txtNoTransfert.Focus();
        }

        private void dgvTransfert_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Columns whose SortMode is NotSortable are ignored, and the existing glyphs stay
                // unchanged.
                if (dgvTransfert.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;

                // Any state other than Ascending leads to ascending: first click on "Transfert"
                // sorts ascending, the next click descending, the next ascending again.
                bool asc = false;
                if (dgvTransfert.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvTransfert.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvTransfert.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Only one column shows a glyph at a time, so the next click on another column
                // always starts ascending.
                foreach (DataGridViewColumn col in dgvTransfert.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Each case builds a new sorted list with LINQ; the grid is refreshed below by
                // recreating the rows, since in virtual mode it has no data of its own to reorder.
                switch (e.ColumnIndex)
                {
                    case 0:
                        if (asc)
                            lstTransfert = lstTransfert.OrderBy(r => r.Numero).ToList();
                        else
                            lstTransfert = lstTransfert.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case 1:
                        if (asc)
                            lstTransfert = lstTransfert.OrderBy(r => r.DateRequise).ToList();
                        else
                            lstTransfert = lstTransfert.OrderByDescending(r => r.DateRequise).ToList();
                        break;
                    case 2:
                        if (asc)
                            lstTransfert = lstTransfert.OrderBy(r => r.SActuel).ToList();
                        else
                            lstTransfert = lstTransfert.OrderByDescending(r => r.SActuel).ToList();
                        break;
                    case 3:
                        if (asc)
                            lstTransfert = lstTransfert.OrderBy(r => r.SCible).ToList();
                        else
                            lstTransfert = lstTransfert.OrderByDescending(r => r.SCible).ToList();
                        break;
                    case 4:
                        if (asc)
                            lstTransfert = lstTransfert.OrderBy(r => r.Produit).ToList();
                        else
                            lstTransfert = lstTransfert.OrderByDescending(r => r.Produit).ToList();
                        break;
                    case 5:
                        if (Langue.IsAnglais())
                        {
                            if (asc)
                                lstTransfert = lstTransfert.OrderBy(r => r.DescriptionAn).ToList();
                            else
                                lstTransfert = lstTransfert.OrderByDescending(r => r.DescriptionAn).ToList();
                        }
                        else
                        {
                            if (asc)
                                lstTransfert = lstTransfert.OrderBy(r => r.Description).ToList();
                            else
                                lstTransfert = lstTransfert.OrderByDescending(r => r.Description).ToList();
                        }
                        break;
                    case 6:
                        if (asc) lstTransfert = lstTransfert.OrderBy(r => r.QteTransfere).ToList();
                        else
                            lstTransfert = lstTransfert.OrderByDescending(r => r.QteTransfere).ToList();
                        break;
                    case 7:
                        if (asc)
                            lstTransfert = lstTransfert.OrderBy(r => r.Usager).ToList();
                        else
                            lstTransfert = lstTransfert.OrderByDescending(r => r.Usager).ToList();
                        break;
                }
                Cursor = Cursors.AppStarting;
                // Clearing and re-adding the rows drops cached cell values, so CellValueNeeded is
                // asked again and reads the newly ordered list.
                dgvTransfert.Rows.Clear();
                if (lstTransfert.Count > 0) dgvTransfert.Rows.Add(lstTransfert.Count);
                dgvTransfert.ClearSelection();
                Cursor = Cursors.Default;
            }
        }
    }
}
