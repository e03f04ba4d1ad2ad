/*
 * A Windows Forms search dialog that lists inventory updates from the database, filtered by the
 * text boxes, combo box and checkbox above the grid. The user can pick one update, which is stored
 * in inventaireSelectionne before the form closes, or resend updates to chosen merchants. Typing
 * in a filter box restarts a one-second System.Threading.Timer, and its tick marshals a database
 * reload back to the UI thread. The grid runs in virtual mode over lstInventaires:
 * RemplirTblInventaire sets the row count, and CellValueNeeded reads each cell from the list by
 * row index, so a header sort only reorders the list and refills the grid without a query. The
 * filter boxes are repositioned over their matching columns whenever the form or a column is
 * resized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using System.Data;
using System.Drawing;
using System.Threading;

namespace RENSATIX.Solvaria_Regroupement
{
    /// <summary>
    /// After Close, inventaireSelectionne holds the chosen update. It stays null when the form
    /// closes without a choice, because Chargement resets it and only the Select button and a cell
    /// double click assign it.
    /// </summary>
    public class frmRechercheInventaireUpdate : QRibbonForm
    {
        /// <summary>
        /// The backing list of the virtual grid: grid row i shows lstInventaires[i]. It is replaced
        /// by every database load and every header sort, and it stays null until the first load in
        /// the Shown handler.
        /// </summary>
        private List<InventaireUpdate> lstInventaires;
        public InventaireUpdate inventaireSelectionne;
        /// <summary>
        /// Milliseconds of typing pause before a reload. It is also passed as the timer period, but
        /// TimerElapsed disposes the timer on its first tick, so each timer fires once.
        /// </summary>
        private static int VALIDATION_DELAY = 1000;
        /// <summary>
        /// Holds at most one pending timer, which each keystroke in a focused filter box replaces.
        /// It is touched from both the UI thread and the timer thread.
        /// </summary>
        private System.Threading.Timer timer = null;

        private QRibbonCaption qrInventaireSolvaria;
        private QToolBar qtbASRecherche;
        private QToolItem qitmFermer;
        private QToolItem qitmViderEcran;
        private QToolItem qitmSelectionner;
        private CustomDataGridView dgvInventaire;
        private TextBox txtNumero;
        private TextBox txtDescription;
        private TextBox txtDateCreation;
        private ComboBox cmbType;
        private CheckBox chkAfficherUploaded;
        private TextBox txtCompletePar;
        private QToolItem qitmRenvoyerPromo;
        private QToolItem qitmRenvoyerSelectionne;
        private ImageList imgColumnHeader;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColType;
        private DataGridViewTextBoxColumn ColComplete;
        private DataGridViewTextBoxColumn ColDateDebut;
        private DataGridViewTextBoxColumn ColDateFin;
        private DataGridViewTextBoxColumn ColUsagerCompletion;
        private DataGridViewTextBoxColumn ColDateCompletion;
        private DataGridViewCheckBoxColumn ColSelectionne;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the other two methods use the controls it
        /// creates. No data is loaded here; the first query waits for the Shown event.
        /// </summary>
        public frmRechercheInventaireUpdate()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// The designer texts are French, so only the English branch overwrites them; otherwise the
        /// French labels stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Search an inventory update";
                ColNumero.HeaderText = "Number";
                ColDate.HeaderText = "Creation date";
                ColType.HeaderText = "Status";
                ColComplete.HeaderText = "Status";
                ColUsagerCompletion.HeaderText = "Completed by";
                ColDateCompletion.HeaderText = "Completion date";
                qitmFermer.Title = "Close";
                qitmSelectionner.Title = "Select";
                qitmViderEcran.Title = "Clear screen";
                chkAfficherUploaded.Text = "Show completed updates";
                ColDateDebut.HeaderText = "Effective date";
                ColDateFin.HeaderText = "End promo / costs";
                qitmRenvoyerPromo.Title = "Resend current promotions";
                qitmRenvoyerSelectionne.Title = "Resend selected updates";
            }
        }
        /// <summary>
        /// Wires the filter boxes to the delayed search and fills the type combo box. Setting
        /// inventaireSelectionne to null here is what lets a form closed without a choice report
        /// nothing.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(cmbType , txtDateCreation, txtDescription, txtNumero, txtCompletePar);
            txtNumero.TextChanged += TextChangedEventSearch;
            txtDateCreation.TextChanged += TextChangedEventSearch;
            txtDescription.TextChanged += TextChangedEventSearch;
            txtCompletePar.TextChanged += TextChangedEventSearch;
            inventaireSelectionne = null;
            // Columns added without a type are string columns, so the IDs are stored as text and
            // converted back with Convert.ToInt32 in RemplirTblInventaire.
            DataTable dtbSelectingObject = new DataTable();
            dtbSelectingObject.Columns.Add("ID");
            dtbSelectingObject.Columns.Add("Description");
            // The first row, ID -1 with an empty label, is index 0. The clear-screen button
            // selects it, and it is passed to the query like any other type value.
            dtbSelectingObject.Rows.Add(-1, "");
            foreach (InventaireUpdate.TypeUpdate customerEntry in Enum.GetValues(typeof(InventaireUpdate.TypeUpdate)).Cast<InventaireUpdate.TypeUpdate>())
            {
                // Each enum value is stored as its integer ID next to the label from
                // TypeUpdateToString.
                dtbSelectingObject.Rows.Add((int)customerEntry, InventaireUpdate.TypeUpdateToString(customerEntry));
            }
            cmbType.DisplayMember = "Description";
            cmbType.ValueMember = "ID";
            // DataSource is assigned after DisplayMember and ValueMember so the binding picks up
            // the Description and ID columns.
            cmbType.DataSource = dtbSelectingObject;
        }

        /// <summary>
        /// With loadFromDB true, the method queries the database using the current filters and
        /// orders the results newest first. With false, it reuses lstInventaires as already sorted
        /// by a header click, so the list must not be null then. In both cases it rebuilds the row
        /// count, and CellValueNeeded supplies the cell values.
        /// </summary>
        private void RemplirTblInventaire(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            this.dgvInventaire.Rows.Clear();

            if (loadFromDB)
            {
                // Each text filter is trimmed before it is sent. The checkbox decides whether
                // completed updates are included.
                lstInventaires = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstInventairePourRecherche(txtNumero.Text.Trim(), txtDescription.Text.Trim(), Convert.ToInt32(cmbType.SelectedValue), txtDateCreation.Text.Trim(), txtCompletePar.Text.Trim(), chkAfficherUploaded.Checked);
                lstInventaires = lstInventaires.OrderByDescending(i => i.DateCreation).ToList();
            }

            if (lstInventaires.Count > 0)
            {
                // Adds Count empty rows at once. In virtual mode their contents come from
                // CellValueNeeded.
                dgvInventaire.Rows.Add(lstInventaires.Count);
                for (int i = 0; i < dgvInventaire.RowCount; i++)
                {
                    // Rows for updates not yet uploaded get their checkbox cell replaced by a text
                    // cell. CellValueNeeded sets no value for these rows, so the cell stays blank
                    // and no checkbox appears.
                    if(!lstInventaires[i].UploadedFtp)
                        dgvInventaire.Rows[i].Cells["ColSelectionne"] = new DataGridViewTextBoxCell();
                }
            }

            // Clears the selection so no row starts selected. The Select button then acts only
            // after the user picks exactly one row.
            dgvInventaire.ClearSelection();
            // Re-aligns the filter boxes with the current column widths.
            frmRechercheInventaireUpdate_SizeChanged(null, null);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer is disposed before the reload so it cannot tick
        /// again while the query is in progress.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }
        /// <summary>
        /// Called from the UI thread, on a keystroke or in Dispose, and from the timer thread in
        /// TimerElapsed.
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
            // The grid and filter controls belong to the UI thread, so the reload is marshalled
            // there with Invoke rather than run on the timer thread.
            // A timer that fires after the form has closed has nothing left to reload.
            if (IsDisposed || Disposing || !IsHandleCreated) return;
            // ObjectDisposedException covers a form disposed between the check above and Invoke.
            // An InvalidOperationException is rethrown only when the form is still alive with a
            // handle, so only the closing race is swallowed.
            try
            {
                Invoke(new Action(() => { RemplirTblInventaire(true); }));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                if (!IsDisposed && IsHandleCreated) throw;
            }
        }

        /// <summary>
        /// Only a box that has focus starts the timer, so text changes made while the box lacks
        /// focus start no reload. Each keystroke replaces the pending timer: typing three
        /// characters within a second produces a single query, one second after the last one.
        /// </summary>
        private void TextChangedEventSearch(object sender, EventArgs e)
        {
            Control txt = sender as Control;
            if (txt.ContainsFocus)
            {
                DisposeTimer();
                this.timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
            }
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Resets three text boxes and selects the empty type entry. If the combo index actually
        /// changes, its SelectedIndexChanged handler reloads the grid.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtDateCreation.ResetText();
            txtNumero.ResetText();
            txtDescription.ResetText();
            cmbType.SelectedIndex = 0;
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Because the grid is virtual over lstInventaires, the index of the selected row is
            // also the index in the list.
            if (dgvInventaire.SelectedRows.Count != 1) return;
            inventaireSelectionne = lstInventaires[dgvInventaire.SelectedRows[0].Index];
            Close();
        }

        /// <summary>
        /// RemplirTblInventaire already re-aligns the filter boxes, so the second alignment call
        /// repeats that work.
        /// </summary>
        private void chkAfficherUploaded_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTblInventaire(true);
            frmRechercheInventaireUpdate_SizeChanged(null, null);
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblInventaire(true);
        }

        /// <summary>
        /// The guard skips the header row (index -1) and any index past the end of the list. Values
        /// are computed from the InventaireUpdate object each time a cell is painted.
        /// </summary>
        private void dgvInventaire_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstInventaires != null && e.RowIndex < lstInventaires.Count)
            {
                InventaireUpdate update = lstInventaires[e.RowIndex];
                switch (dgvInventaire.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero": e.Value = update.IdInventaireUpdate.ToString(); break;
                    case "ColDescription": e.Value = update.Description; break;
                    case "ColType": e.Value = InventaireUpdate.TypeUpdateToString(update.Type); break;
                    case "ColDate": e.Value = update.DateCreation.ToShortDateString(); break;
                    // The status text depends only on UploadedFtp and the current language.
                    case "ColComplete": if (update.UploadedFtp) e.Value = Langue.IsAnglais() ? "Done" : "Complété"; else e.Value = Langue.IsAnglais() ? "In progress" : "En cours"; break;
                    case "ColUsagerCompletion": e.Value = update.NomUsagerComplete; break;
                    // The date and time are joined by " at " or " à ", for example "<date> at
                    // <time>". A null completion date gives an empty cell.
                    case "ColDateCompletion": e.Value = update.DateComplete == null ? string.Empty : update.DateComplete.Value.ToShortDateString() + (Langue.IsAnglais() ? " at " : " à ") + update.DateComplete.Value.ToShortTimeString(); break;
                    case "ColDateDebut": e.Value = update.DateDebut.ToShortDateString(); break;
                    // The cost end date is shown first and the promotion end date second. With
                    // only a promotion end date, the cell shows " / " followed by that date; with
                    // neither date, it shows nothing.
                    case "ColDateFin": e.Value = update.DateFinPromotion != null || update.DateFinCoutantPromotion != null ? ((update.DateFinCoutantPromotion != null ? update.DateFinCoutantPromotion.Value.ToShortDateString() : string.Empty) + " / " + (update.DateFinPromotion != null ? update.DateFinPromotion.Value.ToShortDateString() : string.Empty)) : string.Empty; break;
                    // Only uploaded rows get a value; the other rows had their checkbox cell
                    // swapped for a text cell.
                    case "ColSelectionne": if (update.UploadedFtp) e.Value = update.Selectionne; break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// The first database load happens once the form is visible.
        /// </summary>
        private void frmRechercheInventaireUpdate_Shown(object sender, EventArgs e)
        {
            RemplirTblInventaire(true);
        }

        private void dgvInventaire_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click in the checkbox column is excluded, so toggling a checkbox never
            // chooses the row and closes the form.
            if (e.RowIndex > -1 && lstInventaires != null && e.RowIndex < lstInventaires.Count && dgvInventaire.Columns[e.ColumnIndex].Name != ColSelectionne.Name)
            {
                inventaireSelectionne = lstInventaires[e.RowIndex];
                Close();
            }
        }

        /// <summary>
        /// A left click on a header sorts by that column. The first click on an unsorted column is
        /// ascending and the next click is descending. For example, ColDate clicked twice shows
        /// oldest first, then newest first. The sort glyph on every other column is cleared, and
        /// the grid is refilled from the reordered list without a query.
        /// </summary>
        private void dgvInventaire_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The checkbox column is never sorted; its header double click selects all instead.
            if (dgvInventaire.Columns[e.ColumnIndex].Name == ColSelectionne.Name) return;

            if (e.Button == MouseButtons.Left)
            {
                {
                    bool isAscending = false;

                    if (dgvInventaire.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        isAscending = true;
                        dgvInventaire.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvInventaire.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    //On change le status des autres colonnes a aucun sort
                    foreach (DataGridViewColumn column in dgvInventaire.Columns)
                    {
                        if (column.Index == e.ColumnIndex)
                        {
                            continue;
                        }
                        else
                        {
                            column.HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                    }

                    switch (dgvInventaire.Columns[e.ColumnIndex].Name)
                    {
                        case "ColNumero":
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.IdInventaireUpdate).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.IdInventaireUpdate).ToList();
                            break;

                        case "ColDescription":
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.Description).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.Description).ToList();
                            break;

                        case "ColDate":
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.DateCreation).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.DateCreation).ToList();
                            break;

                        case "ColType":
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => InventaireUpdate.TypeUpdateToString(r.Type)).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => InventaireUpdate.TypeUpdateToString(r.Type)).ToList();
                            break;

                        case "ColComplete":
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.GetStatutEnString()).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.GetStatutEnString()).ToList();
                            break;

                        case "ColUsagerCompletion":
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.NomUsagerComplete).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.NomUsagerComplete).ToList();
                            break;

                        case "ColDateCompletion":
                            // LINQ's default comparer places a null DateComplete before every
                            // date, so updates that are not completed come first in ascending
                            // order.
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.DateComplete).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.DateComplete).ToList();
                            break;

                        case "ColDateDebut":
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.DateDebut).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.DateDebut).ToList();
                            break;
                        case "ColDateFin":
                            // Only the cost end date is sorted on, which is the first date the
                            // column shows.
                            if (isAscending)
                                lstInventaires = lstInventaires.OrderBy(r => r.DateFinCoutantPromotion).ToList();
                            else
                                lstInventaires = lstInventaires.OrderByDescending(r => r.DateFinCoutantPromotion).ToList();
                            break;
                    }
                    RemplirTblInventaire(false);
                }
            }
        }

        /// <summary>
        /// Each filter box is two pixels narrower than its column and is placed to the right of the
        /// previous box at y 71, starting from txtNumero's fixed x of 11. For example, ColNumero at
        /// 80 gives txtNumero a width of 78 and puts txtDateCreation at x 11 + 78 + 2 = 91.
        /// txtCompletePar skips the status, effective date and end date columns, which have no
        /// filter box.
        /// </summary>
        private void frmRechercheInventaireUpdate_SizeChanged(object sender, EventArgs e)
        {
            this.txtNumero.Width = this.ColNumero.Width - 2;
            this.txtDateCreation.Width = this.ColDate.Width - 2;
            this.txtDateCreation.Location = new Point(this.txtNumero.Location.X + this.txtNumero.Width + 2, 71);
            this.txtDescription.Width = this.ColDescription.Width - 2;
            this.txtDescription.Location = new Point(this.txtDateCreation.Location.X + this.txtDateCreation.Width + 2, 71);
            this.cmbType.Width = this.ColType.Width - 2;
            this.cmbType.Location = new Point(this.txtDescription.Location.X + this.txtDescription.Width + 2, 71);
            this.txtCompletePar.Width = this.ColUsagerCompletion.Width - 2;
            this.txtCompletePar.Location = new Point(this.cmbType.Location.X + this.cmbType.Width + this.ColComplete.Width + this.ColDateDebut.Width + this.ColDateFin.Width, 71);
        }

        private void dgvInventaire_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // lstInventaires is not checked for null here, unlike in the other grid handlers.
            if (e.RowIndex > -1 && e.RowIndex < lstInventaires.Count && dgvInventaire.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                InventaireUpdate update = lstInventaires[e.RowIndex];
                // Updates not yet uploaded cannot be selected for resending.
                if (!update.UploadedFtp) return;
                // The grid and this column are read-only, so the checkbox does not change by
                // itself. The flag on the list object changes instead, and CellValueNeeded shows
                // it on the next repaint.
                if (update.Selectionne) update.Selectionne = false;
                else update.Selectionne = true;
                dgvInventaire.EndEdit();
            }
        }

        /// <summary>
        /// Resizing a column moves the filter boxes so they stay over their columns.
        /// </summary>
        private void dgvInventaire_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            frmRechercheInventaireUpdate_SizeChanged(null, null);
        }

        private void dgvInventaire_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //On permet la sélection de tous les "selectionner" en double click.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                // A double click also raises ColumnHeaderMouseClick, which returns early for this
                // column, so no sort happens.
                if (dgvInventaire.Columns[e.ColumnIndex].Name == ColSelectionne.Name && lstInventaires != null && lstInventaires.FindAll(m => m.UploadedFtp).Count > 0)
                {
                    bool selection = false;
                    foreach (InventaireUpdate update in lstInventaires.FindAll(m => m.UploadedFtp))
                    {
                        // Only the first uploaded update is read: all uploaded updates are set to
                        // its opposite state. If the first one is unchecked, every uploaded row
                        // becomes checked, even rows that were already checked.
                        selection = !update.Selectionne;
                        break;
                    }
                    foreach (InventaireUpdate update in lstInventaires.FindAll(m => m.UploadedFtp))
                    {
                        update.Selectionne = selection;
                    }
                    dgvInventaire.EndEdit();
                    // Refresh repaints the grid so CellValueNeeded shows the new flags.
                    dgvInventaire.Refresh();
                }
            }
        }

        private void dgvInventaire_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the header cell of the checkbox column is custom painted; every other cell
            // paints normally.
            if (e.RowIndex == -1 && dgvInventaire.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                // Affiche l'image de l'image de la colonne.
                e.PaintBackground(e.ClipBounds, false);

                Point headerLocation = e.CellBounds.Location;
                // Centres the image horizontally. For example, a 30-pixel column and a 16-pixel
                // image give an offset of (30 - 16) / 2 = 7.
                int left = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                headerLocation.X += left;
                headerLocation.Y += dgvInventaire.Columns["ColSelectionne"].HeaderCell.Size.Height / 2 - 4;

                imgColumnHeader.Draw(e.Graphics, headerLocation, 0);
                // Handled stops the default header painting from drawing over the image.
                e.Handled = true;
            }
        }

        private void qitmRenvoyerPromo_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            // This query ignores the on-screen filters. It loads every update, completed ones
            // included, and keeps the uploaded ones whose cost end date falls on today or later.
            // Comparing .Date makes an end date of today still count as current.
            List<InventaireUpdate> lstUpdate = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstInventairePourRecherche(String.Empty, String.Empty, 0, String.Empty, String.Empty, true).FindAll(m => m.UploadedFtp && m.DateFinCoutantPromotion.HasValue && m.DateFinCoutantPromotion.Value.Date >= DateTime.Now.Date);
            this.Cursor = Cursors.Default;
            if (lstUpdate.Count > 0)
            {
                string msg = "Désirez-vous renvoyer toutes les promotions en cours?";
                if (Langue.IsAnglais())
                    msg = "Do you want to resend all pending promotions?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }

                frmSelectionMarchands frmMarchands = new frmSelectionMarchands(true, false);
                frmMarchands.ShowDialog();
                // An empty merchant list cancels the resend after the dialog closes.
                if (frmMarchands.lstMarchandSelectionnes.Count == 0)
                {
                    string strMsg = "Aucun marchand n'a été sélectionné, la génération de la mise à jour a été annulée";
                    if (Langue.IsAnglais())
                        strMsg = "No merchant has been selected, the update has been canceled";
                    MessageBox.Show(strMsg, "Attention");
                    return;
                }

                frmRenvoyerUpdate frm = new frmRenvoyerUpdate(lstUpdate, frmMarchands.lstMarchandSelectionnes);
                frm.ShowDialog();
            }
            else
            {
                string msg = "Il n'existe aucune promotion en cours";
                if (Langue.IsAnglais())
                    msg = "There's no pending promotion";
                MessageBox.Show(msg, "Attention");
            }
        }

        private void qitmRenvoyerSelectionne_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Uses the checked rows of the current list, so only updates loaded by the current
            // filters can be resent. lstInventaires is not checked for null here.
            if (lstInventaires.FindAll(m => m.Selectionne).Count > 0)
            {
                string msg = "Désirez-vous renvoyer les mises à jour sélectionnées?";
                if (Langue.IsAnglais())
                    msg = "Do you want to resend the selected updates?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }
                frmSelectionMarchands frm = new frmSelectionMarchands(true, false);
                frm.ShowDialog();
                if (frm.lstMarchandSelectionnes.Count == 0)
                {
                    string strMsg = "Aucun marchand n'a été sélectionné, la génération de la mise à jour a été annulée";
                    if (Langue.IsAnglais())
                        strMsg = "No merchant has been selected, the update has been canceled";
                    MessageBox.Show(strMsg, "Attention");
                    return;
                }

                frmRenvoyerUpdate frmRenvoyer = new frmRenvoyerUpdate(lstInventaires.FindAll(m => m.Selectionne), frm.lstMarchandSelectionnes);
                frmRenvoyer.ShowDialog();
                // Every checkbox is cleared once the resend dialog closes, whatever that dialog
                // did.
                lstInventaires.ForEach(m => m.Selectionne = false);
            }
            else
            {
                string msg = "Veuillez sélectionner les mises à jour à renvoyer";
                if (Langue.IsAnglais())
                    msg = "Please select updates to resend";
               MessageBox.Show(msg, "Attention");
            }

        }

        /// <summary>
        /// An empty DataError handler stops the DataGridView from showing its default error dialog
        /// when a cell value cannot be displayed.
        /// </summary>
        private void dgvInventaire_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops future ticks. A tick already running is handled by the
                // disposed checks in CheckSyntaxAndReport.
                DisposeTimer();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. VirtualMode on the grid is what routes every
        /// cell value through CellValueNeeded. The read-only checkbox column is what makes toggling
        /// depend on CellContentClick. The filter boxes sit at y 71, the same value the resize
        /// handler uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheInventaireUpdate));
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.qrInventaireSolvaria = new QRibbonCaption();
            this.qtbASRecherche = new QToolBar();
            this.qitmFermer = new QToolItem(this.components);
            this.qitmViderEcran = new QToolItem(this.components);
            this.qitmSelectionner = new QToolItem(this.components);
            this.qitmRenvoyerPromo = new QToolItem(this.components);
            this.qitmRenvoyerSelectionne = new QToolItem(this.components);
            this.txtNumero = new TextBox();
            this.txtDescription = new TextBox();
            this.txtDateCreation = new TextBox();
            this.cmbType = new ComboBox();
            this.chkAfficherUploaded = new CheckBox();
            this.txtCompletePar = new TextBox();
            this.imgColumnHeader = new ImageList(this.components);
            this.dgvInventaire = new CustomDataGridView();
            this.ColNumero = new DataGridViewTextBoxColumn();
            this.ColDate = new DataGridViewTextBoxColumn();
            this.ColDescription = new DataGridViewTextBoxColumn();
            this.ColType = new DataGridViewTextBoxColumn();
            this.ColComplete = new DataGridViewTextBoxColumn();
            this.ColDateDebut = new DataGridViewTextBoxColumn();
            this.ColDateFin = new DataGridViewTextBoxColumn();
            this.ColUsagerCompletion = new DataGridViewTextBoxColumn();
            this.ColDateCompletion = new DataGridViewTextBoxColumn();
            this.ColSelectionne = new DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).BeginInit();
            this.SuspendLayout();
            // 
            // qrInventaireSolvaria
            // 
            this.qrInventaireSolvaria.Location = new Point(0, 0);
            this.qrInventaireSolvaria.Name = "qrInventaireSolvaria";
            this.qrInventaireSolvaria.Size = new Size(1238, 28);
            this.qrInventaireSolvaria.TabIndex = 19;
            this.qrInventaireSolvaria.TabStop = false;
            this.qrInventaireSolvaria.Text = "Recherche d'une mise à jour de l'inventaire";
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new Point(0, 28);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new Size(762, 30);
            this.qtbASRecherche.TabIndex = 20;
            this.qtbASRecherche.TabStop = false;
            this.qtbASRecherche.ToolBarIndex = 0;
            this.qtbASRecherche.ToolItems.AddRange(new QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmSelectionner,
            this.qitmRenvoyerPromo,
            this.qitmRenvoyerSelectionne});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = Strings.en_CA.RechercheAppelsService.Fermer;
            this.qitmFermer.MenuItemActivated += new QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = Strings.en_CA.RechercheAppelsService.ViderEcran;
            this.qitmViderEcran.MenuItemActivated += new QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = Strings.en_CA.RechercheAppelsService.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // qitmRenvoyerPromo
            // 
            this.qitmRenvoyerPromo.Icon = ((Icon)(resources.GetObject("qitmRenvoyerPromo.Icon")));
            this.qitmRenvoyerPromo.Title = "Renvoyer toutes les promotions en cours";
            this.qitmRenvoyerPromo.MenuItemActivated += new QMenuEventHandler(this.qitmRenvoyerPromo_MenuItemActivated);
            // 
            // qitmRenvoyerSelectionne
            // 
            this.qitmRenvoyerSelectionne.Icon = ((Icon)(resources.GetObject("qitmRenvoyerSelectionne.Icon")));
            this.qitmRenvoyerSelectionne.Title = "Renvoyer les mises à jour sélectionnées";
            this.qitmRenvoyerSelectionne.MenuItemActivated += new QMenuEventHandler(this.qitmRenvoyerSelectionne_MenuItemActivated);
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new Point(11, 71);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new Size(76, 21);
            this.txtNumero.TabIndex = 22;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(190, 71);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(335, 21);
            this.txtDescription.TabIndex = 23;
            // 
            // txtDateCreation
            // 
            this.txtDateCreation.Location = new Point(90, 71);
            this.txtDateCreation.Name = "txtDateCreation";
            this.txtDateCreation.Size = new Size(96, 21);
            this.txtDateCreation.TabIndex = 25;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.DropDownWidth = 220;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new Point(531, 69);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(116, 23);
            this.cmbType.TabIndex = 26;
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // chkAfficherUploaded
            // 
            this.chkAfficherUploaded.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.chkAfficherUploaded.AutoSize = true;
            this.chkAfficherUploaded.Location = new Point(1006, 34);
            this.chkAfficherUploaded.Name = "chkAfficherUploaded";
            this.chkAfficherUploaded.Size = new Size(222, 19);
            this.chkAfficherUploaded.TabIndex = 27;
            this.chkAfficherUploaded.Text = "Afficher les mises à jour complétées";
            this.chkAfficherUploaded.UseVisualStyleBackColor = true;
            this.chkAfficherUploaded.CheckedChanged += new EventHandler(this.chkAfficherUploaded_CheckedChanged);
            // 
            // txtCompletePar
            // 
            this.txtCompletePar.Location = new Point(958, 71);
            this.txtCompletePar.Name = "txtCompletePar";
            this.txtCompletePar.Size = new Size(118, 21);
            this.txtCompletePar.TabIndex = 28;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // dgvInventaire
            // 
            this.dgvInventaire.AllowUserToAddRows = false;
            this.dgvInventaire.AllowUserToDeleteRows = false;
            this.dgvInventaire.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvInventaire.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgvInventaire.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvInventaire.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInventaire.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvInventaire.BorderStyle = BorderStyle.None;
            this.dgvInventaire.CellBorderStyle = DataGridViewCellBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(22, 165, 220);
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerCellStyle.ForeColor = SystemColors.Window;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvInventaire.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvInventaire.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInventaire.Columns.AddRange(new DataGridViewColumn[] {
            this.ColNumero,
            this.ColDate,
            this.ColDescription,
            this.ColType,
            this.ColComplete,
            this.ColDateDebut,
            this.ColDateFin,
            this.ColUsagerCompletion,
            this.ColDateCompletion,
            this.ColSelectionne});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Control;
            defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvInventaire.DefaultCellStyle = defaultCellStyle;
            this.dgvInventaire.EnableHeadersVisualStyles = false;
            this.dgvInventaire.GridColor = SystemColors.ButtonHighlight;
            this.dgvInventaire.Location = new Point(8, 95);
            this.dgvInventaire.MultiSelect = false;
            this.dgvInventaire.Name = "dgvInventaire";
            this.dgvInventaire.ReadOnly = true;
            this.dgvInventaire.RowHeadersVisible = false;
            this.dgvInventaire.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvInventaire.Size = new Size(1221, 604);
            this.dgvInventaire.TabIndex = 21;
            this.dgvInventaire.TabStop = false;
            this.dgvInventaire.VirtualMode = true;
            this.dgvInventaire.CellContentClick += new DataGridViewCellEventHandler(this.dgvInventaire_CellContentClick);
            this.dgvInventaire.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvInventaire_CellDoubleClick);
            this.dgvInventaire.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgvInventaire_CellPainting);
            this.dgvInventaire.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvInventaire_CellValueNeeded);
            this.dgvInventaire.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvInventaire_ColumnHeaderMouseClick);
            this.dgvInventaire.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvInventaire_ColumnHeaderMouseDoubleClick);
            this.dgvInventaire.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dgvInventaire_ColumnWidthChanged);
            this.dgvInventaire.DataError += new DataGridViewDataErrorEventHandler(this.dgvInventaire_DataError);
            // 
            // ColNumero
            // 
            this.ColNumero.DataPropertyName = "Num";
            this.ColNumero.FillWeight = 152.2843F;
            this.ColNumero.HeaderText = "Numero";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            this.ColNumero.Width = 80;
            // 
            // ColDate
            // 
            this.ColDate.DataPropertyName = "NomClient";
            this.ColDate.FillWeight = 50F;
            this.ColDate.HeaderText = "Date Création";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.DataPropertyName = "Nom";
            this.ColDescription.FillWeight = 50F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.DataPropertyName = "NumClient";
            this.ColType.FillWeight = 73.85786F;
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 120;
            // 
            // ColComplete
            // 
            this.ColComplete.HeaderText = "Statut";
            this.ColComplete.Name = "ColComplete";
            this.ColComplete.ReadOnly = true;
            this.ColComplete.Width = 90;
            // 
            // ColDateDebut
            // 
            this.ColDateDebut.HeaderText = "Date d'entrée en vigueur";
            this.ColDateDebut.Name = "ColDateDebut";
            this.ColDateDebut.ReadOnly = true;
            // 
            // ColDateFin
            // 
            this.ColDateFin.HeaderText = "Fin coûtant / promo";
            this.ColDateFin.Name = "ColDateFin";
            this.ColDateFin.ReadOnly = true;
            this.ColDateFin.Width = 120;
            // 
            // ColUsagerCompletion
            // 
            this.ColUsagerCompletion.HeaderText = "Complété par";
            this.ColUsagerCompletion.Name = "ColUsagerCompletion";
            this.ColUsagerCompletion.ReadOnly = true;
            this.ColUsagerCompletion.Width = 120;
            // 
            // ColDateCompletion
            // 
            this.ColDateCompletion.HeaderText = "Date Complétion";
            this.ColDateCompletion.Name = "ColDateCompletion";
            this.ColDateCompletion.ReadOnly = true;
            this.ColDateCompletion.Width = 120;
            // 
            // ColSelectionne
            // 
            this.ColSelectionne.HeaderText = "";
            this.ColSelectionne.Name = "ColSelectionne";
            this.ColSelectionne.ReadOnly = true;
            this.ColSelectionne.Resizable = DataGridViewTriState.True;
            this.ColSelectionne.Width = 30;
            // 
            // frmRechercheInventaireUpdate
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1238, 703);
            this.Controls.Add(this.txtCompletePar);
            this.Controls.Add(this.chkAfficherUploaded);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.txtDateCreation);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.dgvInventaire);
            this.Controls.Add(this.qrInventaireSolvaria);
            this.Controls.Add(this.qtbASRecherche);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheInventaireUpdate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recherche d'une mise à jour de l'inventaire";
            this.Shown += new EventHandler(this.frmRechercheInventaireUpdate_Shown);
            this.SizeChanged += new EventHandler(this.frmRechercheInventaireUpdate_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
