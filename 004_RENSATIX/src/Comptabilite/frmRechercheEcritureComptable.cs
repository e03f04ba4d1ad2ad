/*
 * Lets the user search accounting entries, or entry templates when opened in template mode, and
 * hands the chosen one back through a public field. The grid runs in virtual mode: RemplirTbl
 * fills lstEcritures, from the database or as already sorted, and only sets the row count, and
 * CellValueNeeded reads each cell from that list by row index. Typing in any filter box restarts a
 * 500 ms thread-pool timer, and when it fires the search is marshalled back onto the UI thread, so
 * only a pause in typing triggers a query. Header clicks sort the in-memory list and redraw
 * without a new query, while the filter boxes are resized and placed to sit over their matching
 * columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheEcritureComptable : QRibbonForm
    {
        /// <summary>
        /// Backing store for the virtual grid: grid row i always shows lstEcritures[i], so
        /// selection, deletion and sorting all index this list directly. It stays null until the
        /// first RemplirTbl(true), which runs on Shown.
        /// </summary>
        private List<EcritureComptable> lstEcritures;

        /// <summary>
        /// Stays null unless a row is chosen through qitmSelectionner_MenuItemActivated before the
        /// form closes.
        /// </summary>
        public EcritureComptable EcritureSelectionnee;

        /// <summary>
        /// Fixed in the constructor; it decides which columns and filter boxes are shown, which
        /// query RemplirTbl runs and how the filter boxes are laid out.
        /// </summary>
        private AppelePar appelePar;
        public enum AppelePar
        {
            ecriture, modele
        }

        /// <summary>
        /// Pause in milliseconds after the last filter change before the search runs.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Null when no search is pending; TextChangedEvent replaces it on each change and
        /// TimerElapsed disposes it before searching.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// appelePar must be set before Chargement, which reads it to hide the columns and filter
        /// boxes that do not apply to templates.
        /// </summary>
        public frmRechercheEcritureComptable(AppelePar appelePar)
        {
            InitializeComponent();
            this.appelePar = appelePar;
            ChargerTraduction();
            Chargement();
            // Drops a pending timer on close, so no search is queued against a closed form.
            this.FormClosed += (s, ev) => DisposeTimer();
        }
        private void ChargerTraduction()
        {
            // Only the texts that differ are replaced; the others keep their designer values.
            if (Langue.IsAnglais())
            {
                this.Text = "Entry search";
                this.qitmQuitter.Title = "Close";
                this.qitmViderEcran.Title = "Empty screen";
                this.qitmSelectionner.Title = "Select";
                this.qitmParametres.Title = "Settings";
                this.colNumero.HeaderText = "Number";
                this.ColNumeroCheque.HeaderText = "Check number";
                this.ColDevise.HeaderText = "Currency";
                this.ColMontant.HeaderText = "Amount";
                this.label1.Text = "YYYYMMDD";
            }
        }

        private void Chargement()
        {
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(this.txtNumero, this.txtDate, this.txtDescription, this.txtDevise, this.txtNumeroCheque, this.txtMontant, this.cmbType);

            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            // The leading row with ID -1 is the "no type filter" choice; it sits at index 0, which
            // qitmViderEcran_MenuItemActivated relies on to reset the filter.
            dt.Rows.Add(-1, string.Empty);
            foreach (EcritureComptable.TypeEcritureComptable type in Enum.GetValues(typeof(EcritureComptable.TypeEcritureComptable)).Cast<EcritureComptable.TypeEcritureComptable>())
            {
                // Each enum value is stored as its int, which RemplirTbl reads back with
                // Convert.ToInt32(SelectedValue).
                dt.Rows.Add((int)type, EcritureComptable.TypeEcritureToString(type, false));
            }
            this.cmbType.ValueMember = "ID";
            this.cmbType.DisplayMember = "Description";
            // The data source is bound before the change handlers below are attached, so filling
            // the combo does not schedule a search.
            this.cmbType.DataSource = dt;

            this.txtNumero.TextChanged += TextChangedEvent;
            this.txtDate.TextChanged += TextChangedEvent;
            this.txtDescription.TextChanged += TextChangedEvent;
            this.txtDevise.TextChanged += TextChangedEvent;
            this.txtNumeroCheque.TextChanged += TextChangedEvent;
            this.txtMontant.TextChanged += TextChangedEvent;
            this.cmbType.SelectedIndexChanged += TextChangedEvent;

            // Template mode hides date, cheque number and amount in both the grid and the filter
            // row, and shows the delete column, the only one for which dgvEcritures_CellClick
            // acts.
            if (appelePar == AppelePar.modele)
            {
                this.ColDate.Visible = false;
                this.ColNumeroCheque.Visible = false;
                this.ColSupprimer.Visible = true;

                this.txtDate.Visible = false;
                this.txtNumeroCheque.Visible = false;
                this.label1.Visible = false;

                this.ColMontant.Visible = false;
                this.txtMontant.Visible = false;

                if (Langue.IsAnglais()) 
                    this.Text = "Templates search"; 
                else
                    this.Text = "Recherche des modèles";
            }

            List<Devise> lstDevise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            // With a single active currency the currency filter and column add nothing, so both
            // are hidden; the resize code checks txtDevise.Visible to skip that slot.
            if (lstDevise.Count == 1)
            {
                this.ColDevise.Visible = false;
                this.txtDevise.Visible = false;
            }
        }

        /// <summary>
        /// With loadFromDB false the list is left as is, as after sorting, so it must already have
        /// been loaded once; only the grid row count is rebuilt.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            this.dgvEcritures.Rows.Clear();

            if (loadFromDB)
            {
                // Entries are filtered on seven fields, templates on four (number, description,
                // currency, type). Blank boxes are passed as empty strings, and the type filter is
                // -1 when the empty combo row is chosen.
                if (appelePar == AppelePar.ecriture)
                    this.lstEcritures = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstEcriturePourRecherche(this.txtNumero.Text.Trim()
                                                                                                                                   , this.txtDate.Text.Trim()
                                                                                                                                   , this.txtDescription.Text.Trim()
                                                                                                                                   , this.txtNumeroCheque.Text.Trim()
                                                                                                                                   , Methodes.champDecimal(this.txtMontant.Text.Trim())
                                                                                                                                   , this.txtDevise.Text.Trim()
                                                                                                                                   , Convert.ToInt32(cmbType.SelectedValue));

                else if (appelePar == AppelePar.modele)
                    this.lstEcritures = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstModelePourRecherche(this.txtNumero.Text.Trim()
                                                                                                                               , this.txtDescription.Text.Trim()
                                                                                                                               , this.txtDevise.Text.Trim()
                                                                                                                               , Convert.ToInt32(cmbType.SelectedValue));
            }
            
            // Adding Count empty rows is enough in virtual mode; cell contents come from
            // dgvEcritures_CellValueNeeded on demand.
            if (this.lstEcritures.Count > 0)
                this.dgvEcritures.Rows.Add(this.lstEcritures.Count);

            this.dgvEcritures.ClearSelection();
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Runs on a thread-pool thread. Disposing first makes the periodic timer act as a
        /// one-shot, so each pause triggers one search.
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
        /// Because the timer callback is off the UI thread, the grid reload goes through Invoke. If
        /// the form is closed or loses its handle between the check and the call, the resulting
        /// exceptions are swallowed; an InvalidOperationException is rethrown only while the form
        /// is still alive.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                Invoke(new Action(() =>
                {
                    RemplirTbl(true);
                }));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException)
            {
                if (!IsDisposed && IsHandleCreated) throw;
            }
        }
        /// <summary>
        /// Changes made to a control that does not contain focus are ignored, so only user edits
        /// schedule a search. Each edit disposes the pending timer and starts a new one, so typing
        /// "1234" quickly runs one search 500 ms after the last key.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (!control.ContainsFocus) return;

            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Called by the grid for each visible cell; the row index maps straight to lstEcritures.
        /// The delete column has no case and keeps its designer image.
        /// </summary>
        private void dgvEcritures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            // The second guard covers a request for a row past the end of the list, when no data
            // is left for it.
            if (e.RowIndex >= this.lstEcritures.Count) return; /** Symptomatique d'un cell value needed appellé alors qu'il n'y a plus de donnée **/

            EcritureComptable ecriture = this.lstEcritures[e.RowIndex];

            switch (this.dgvEcritures.Columns[e.ColumnIndex].Name)
            {
                case "colNumero":
                    e.Value = ecriture.Numero;
                    break;
                case "ColDate":
                    e.Value = ecriture.Date.ToShortDateString();
                    break;
                case "ColDescription":
                    e.Value = ecriture.Description;
                    break;
                case "ColNumeroCheque":
                    e.Value = ecriture.NumCheque;
                    break;
                case "ColMontant":
                    // The sign is dropped and two decimals shown, so -1234.5 displays as 1234.50
                    // with the current culture's group separator; sorting on this column also uses
                    // the absolute value.
                    e.Value = Math.Abs(ecriture.Montant).ToString("N2");
                    break;
                case "ColDevise":
                    e.Value = ecriture.Devise;
                    break;
                case "ColCategorie":
                    e.Value = EcritureComptable.TypeEcritureToString(ecriture.TypeEcriture, ecriture.Annule);
                    break;
            }
        }

        /// <summary>
        /// Refresh paints the form before the first, unfiltered query runs, and the resize handler
        /// is then called once to align the filter boxes with the columns' real widths.
        /// </summary>
        private void frmRechercheEcritureComptable_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
            frmRechercheEcritureComptable_SizeChanged(null, null);
        }

        /// <summary>
        /// Sorting is done here on lstEcritures, not by the grid: the first click on a column sorts
        /// ascending and the next click descending, and the arrows on every other header are
        /// cleared. A later search from the database replaces the list, so this order is not kept.
        /// </summary>
        private void dgvEcritures_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (dgvEcritures.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    bool asc = false;
                    if (dgvEcritures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        asc = true;
                        dgvEcritures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvEcritures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }
                    foreach (DataGridViewColumn col in dgvEcritures.Columns)
                    {
                        if (col.Index == e.ColumnIndex) { }
                        else col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }

                    switch (dgvEcritures.Columns[e.ColumnIndex].Name)
                    {
                        case "colNumero":
                            if (asc)
                                this.lstEcritures = this.lstEcritures.OrderBy(r => r.Numero).ToList();
                            else
                                this.lstEcritures = this.lstEcritures.OrderByDescending(r => r.Numero).ToList();
                            break;
                        case "ColDate":
                            if (asc)
                                this.lstEcritures = this.lstEcritures.OrderBy(r => r.Date).ToList();
                            else
                                this.lstEcritures = this.lstEcritures.OrderByDescending(r => r.Date).ToList();
                            break;
                        case "ColDescription":
                            if (asc)
                                this.lstEcritures = this.lstEcritures.OrderBy(r => r.Description).ToList();
                            else
                                this.lstEcritures = this.lstEcritures.OrderByDescending(r => r.Description).ToList();
                            break;
                        case "ColNumeroCheque":
                            if (asc)
                                this.lstEcritures = this.lstEcritures.OrderBy(r => r.NumCheque).ToList();
                            else
                                this.lstEcritures = this.lstEcritures.OrderByDescending(r => r.NumCheque).ToList();
                            break;
                        case "ColMontant":
                            if (asc)
                                this.lstEcritures = this.lstEcritures.OrderBy(r => Math.Abs(r.Montant)).ToList();
                            else
                                this.lstEcritures = this.lstEcritures.OrderByDescending(r => Math.Abs(r.Montant)).ToList();
                            break;
                        case "ColDevise":
                            if (asc)
                                this.lstEcritures = this.lstEcritures.OrderBy(r => r.Devise).ToList();
                            else
                                this.lstEcritures = this.lstEcritures.OrderByDescending(r => r.Devise).ToList();
                            break;
                        case "ColCategorie":
                            if (asc)
                                this.lstEcritures = this.lstEcritures.OrderBy(r => EcritureComptable.TypeEcritureToString(r.TypeEcriture, r.Annule)).ToList();
                            else
                                this.lstEcritures = this.lstEcritures.OrderByDescending(r => EcritureComptable.TypeEcritureToString(r.TypeEcriture, r.Annule)).ToList();
                            break;
                    }

                    // false keeps the sorted list and just redraws it, without a new query.
                    RemplirTbl(false);
                }
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Nothing happens unless exactly one row is selected; the row's index is its position
            // in lstEcritures.
            if (dgvEcritures.SelectedRows.Count != 1)
                return;

            this.EcritureSelectionnee = this.lstEcritures[dgvEcritures.SelectedRows[0].Index];
            Close();
        }

        private void dgvEcritures_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on the header row (index -1) does not select.
            if (e.RowIndex <= -1) return;

            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvEcritures_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Each filter box is made 2 pixels narrower than its column and placed 2 pixels after the
        /// previous box, all at y = 68, so the boxes sit over their columns. For example colNumero
        /// at 80 gives txtNumero 78 wide at x 12, and txtDate starts at 12 + 78 + 2 = 92. This is
        /// redone on each resize because the description column fills the remaining width.
        /// </summary>
        private void frmRechercheEcritureComptable_SizeChanged(object sender, EventArgs e)
        {
            // txtNumero keeps its designer x of 12, the same as the grid, which has no row
            // headers, so the first column also starts there.
            this.txtNumero.Width = this.dgvEcritures.Columns["colNumero"].Width - 2;

            if (appelePar == AppelePar.ecriture)
            {
                this.txtDate.Width = this.dgvEcritures.Columns["ColDate"].Width - 2;
                this.txtDate.Location = new Point(this.txtNumero.Location.X + this.txtNumero.Width + 2, 68);

                this.txtDescription.Width = this.dgvEcritures.Columns["ColDescription"].Width - 2;
                this.txtDescription.Location = new Point(this.txtDate.Location.X + this.txtDate.Width + 2, 68); ;

                this.txtNumeroCheque.Width = this.dgvEcritures.Columns["ColNumeroCheque"].Width - 2;
                this.txtNumeroCheque.Location = new Point(this.txtDescription.Location.X + this.txtDescription.Width + 2, 68);

                this.txtMontant.Width = this.dgvEcritures.Columns["ColMontant"].Width - 2;
                this.txtMontant.Location = new Point(this.txtNumeroCheque.Location.X + this.txtNumeroCheque.Width + 2, 68); ;

                // With the currency box hidden, the type combo takes the slot right after the
                // amount box.
                if (this.txtDevise.Visible)
                {
                    this.txtDevise.Width = this.dgvEcritures.Columns["ColDevise"].Width - 2;
                    this.txtDevise.Location = new Point(this.txtMontant.Location.X + this.txtMontant.Width + 2, 68);

                    this.cmbType.Width = this.dgvEcritures.Columns["ColCategorie"].Width - 2;
                    this.cmbType.Location = new Point(this.txtDevise.Location.X + this.txtDevise.Width + 2, 68);
                }
                else
                {
                    this.cmbType.Width = this.dgvEcritures.Columns["ColCategorie"].Width - 2;
                    this.cmbType.Location = new Point(this.txtMontant.Location.X + this.txtMontant.Width + 2, 68);
                }
            }
            else if (appelePar == AppelePar.modele)
            {
                // In template mode only number, description, optional currency and type are laid
                // out; the hidden boxes are left where they are.
                this.txtDescription.Width = this.dgvEcritures.Columns["ColDescription"].Width - 2;
                this.txtDescription.Location = new Point(this.txtNumero.Location.X + this.txtNumero.Width + 2, 68);

                if (this.txtDevise.Visible)
                {
                    this.txtDevise.Width = this.dgvEcritures.Columns["ColDevise"].Width - 2;
                    this.txtDevise.Location = new Point(this.txtDescription.Location.X + this.txtDescription.Width + 2, 68);

                    this.cmbType.Width = this.dgvEcritures.Columns["ColCategorie"].Width - 2;
                    this.cmbType.Location = new Point(this.txtDevise.Location.X + this.txtDevise.Width + 2, 68);
                }
                else
                {
                    this.cmbType.Width = this.dgvEcritures.Columns["ColCategorie"].Width - 2;
                    this.cmbType.Location = new Point(this.txtDescription.Location.X + this.txtDescription.Width + 2, 68);
                }
            }
        }

        /// <summary>
        /// Resetting clears every filter and returns the type combo to its empty row; each change
        /// only starts a search if that control has focus.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.txtNumero.ResetText();
            this.txtDate.ResetText();
            this.txtDescription.ResetText();
            this.txtMontant.ResetText();
            this.txtNumeroCheque.ResetText();
            this.txtDevise.ResetText();
            this.cmbType.SelectedIndex = 0;
        }

        private void dgvEcritures_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The range check skips the header row and any index past the end of the list.
            if (e.RowIndex > -1 && e.RowIndex < this.lstEcritures.Count)
            {
                if (dgvEcritures.Columns[e.ColumnIndex].Name == "ColSupprimer")
                {
                    string message;

                    if (Langue.IsAnglais()) message = "Do you want to delete this template?"; else message = "Désirez-vous supprimer ce modèle?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // After the deletion the list is queried again, so the deleted template drops
                    // out of the grid and the indexes stay aligned.
                    this.lstEcritures[e.RowIndex].DeleteModele();
                    RemplirTbl(true);
                }
            }
        }

        private void qitmParametres_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRechercheEcritureComptableParametre frmparam = new frmRechercheEcritureComptableParametre();
            // The dialog is modal; the search is run again after it closes so any changed settings
            // apply to the results.
            frmparam.ShowDialog();
            RemplirTbl(true);
        }
    }
}
