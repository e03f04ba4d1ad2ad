/*
 * Lets the user filter customer entries through a row of boxes aligned above a virtual-mode grid,
 * and hands the chosen entry back through InscriptionSelectionnee when the form closes. A change
 * in a focused filter control restarts a threading timer. When the timer fires, it returns to the
 * UI thread with Invoke and reloads lstInscriptions from the database using every filter value.
 * The grid stores no values of its own: CellValueNeeded reads lstInscriptions by row index, so a
 * header-click sort reorders the list and rebuilds the row count without a new query.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheInscriptionClient : QRibbonForm
    {
        /// <summary>
        /// Eviter d'utiliser plusieurs fois la base de donnée pour la mise à jour du tableau
        /// </summary>
        List<Client.InscriptionClient> lstInscriptions;

        /// <summary>
        /// Inscription qui a été sélectionnée
        /// </summary>
        public Client.InscriptionClient InscriptionSelectionnee;

        #region Attribut pour smartsearch

        /// <summary>
        /// Validation Delay
        /// </summary>
        private static int VALIDATION_DELAY = 500;

        /// <summary>
        /// Délai avant la recherche
        /// </summary>
        private System.Threading.Timer timer = null;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because both following calls set properties on the
        /// designer-created controls.
        /// </summary>
        public frmRechercheInscriptionClient()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only the English case overwrites texts. Any header or title not listed here, such as
        /// ColDate or ColDescription, keeps its designer text in both languages.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Customer entry search";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                ColClient.HeaderText = "Customer";
                colNumero.HeaderText = "Number";
                ColFacture.HeaderText = "Invoice";
                ColRecevable.HeaderText = "Receivable";
                label1.Text = "YYYYMMDD";
            }
        }

        /// <summary>
        /// The change handlers are attached only after each DataSource is set. Binding a DataSource
        /// raises SelectedIndexChanged, so attaching them earlier would start a search timer during
        /// construction.
        /// </summary>
        private void Chargement()
        {
            //Activer la gestion du nouvel événement
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtClient, txtDate, txtDescription, txtFacture, txtNumero, cmbRecevable, cmbType });

            // The columns are added without a type, so they store strings. The first row, ID -1
            // with an empty text, is the blank "no type" choice. Convert.ToInt32 in RemplirTbl
            // turns "-1" back into -1.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("ID");
            dtbl.Columns.Add("Description");
            dtbl.Rows.Add(-1, string.Empty);

            // Each enum value becomes one row holding its integer value and its display text from
            // TypeToString.
            foreach (Client.InscriptionClient.Type v in Enum.GetValues(typeof(Client.InscriptionClient.Type)).Cast<Client.InscriptionClient.Type>())
            {
                dtbl.Rows.Add((int)v, Client.InscriptionClient.TypeToString(v));
            }

            cmbType.DisplayMember = "Description";
            cmbType.ValueMember = "ID";
            cmbType.DataSource = dtbl;

            List<Recevable> lstRecevables = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();
            // A blank Recevable at index 0 gives the combo an empty first choice. Its IdRecevable
            // is the value RemplirTbl sends when the user picks no receivable.
            lstRecevables.Insert(0, new Recevable(0, 0, string.Empty, 0, 0, 0, 0, 0, 0, true, null, 0, 0, 0));

            // ValueMember makes SelectedValue the IdRecevable, which RemplirTbl converts to int
            // for the query.
            cmbRecevable.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevable.ValueMember = "IdRecevable";
            cmbRecevable.DataSource = lstRecevables;

            //Events
            txtClient.TextChanged += new EventHandler(this.TextChangedEvent);
            // All seven filter controls share one handler, so a change in any of them restarts the
            // same single timer.
            txtNumero.TextChanged += new EventHandler(this.TextChangedEvent);
            txtDate.TextChanged += new EventHandler(this.TextChangedEvent);
            txtDescription.TextChanged += new EventHandler(this.TextChangedEvent);
            txtFacture.TextChanged += new EventHandler(this.TextChangedEvent);
            cmbRecevable.SelectedIndexChanged += new EventHandler(this.TextChangedEvent);
            cmbType.SelectedIndexChanged += new EventHandler(this.TextChangedEvent);
            // Disposing the timer on close prevents a pending callback from reaching the closed
            // form.
            this.FormClosed += (s, ev) => DisposeTimer();
        }

        /// <summary>
        /// With loadFromDB true, the list is replaced by a query on the trimmed filter values. With
        /// false, the current list is reused, as after a sort. Either way, the rows are rebuilt to
        /// match the list's length.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            // In VirtualMode, clearing and re-adding rows makes the grid ask CellValueNeeded again
            // for every visible cell.
            dgvEcritures.Rows.Clear();

            if (loadFromDB)
                lstInscriptions = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionPourRecherche(txtClient.Text.Trim(), txtNumero.Text.Trim(), txtDate.Text.Trim(), txtDescription.Text.Trim(), txtFacture.Text.Trim(), Convert.ToInt32(cmbRecevable.SelectedValue), Convert.ToInt32(cmbType.SelectedValue));


            // Rows.Add(int) rejects a count below 1, so an empty result leaves the grid with no
            // rows. For example, 3 entries create rows 0 to 2, mapped to list items 0 to 2.
            if (lstInscriptions.Count > 0)
                dgvEcritures.Rows.Add(lstInscriptions.Count);

            // Clearing the selection means no entry is chosen until the user picks a row.
            dgvEcritures.ClearSelection();

            this.Cursor = Cursors.Default;
        }

        #region Évenement sur les textbox

        #region Gestion du délai avant la "recherche"

        /// <summary>
        /// The callback runs on a thread-pool thread. The timer was created with a period equal to
        /// its delay, so it is disposed first to stop it firing again every 500 ms.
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
        /// Invoke needs a window handle, so the method returns early when the form is disposed or
        /// has no handle yet.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            try
            {
                this.Invoke(new System.Action(() =>
                {
                    if (!this.IsDisposed)
                        RemplirTbl(true);
                }));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException is swallowed only when the form has lost its handle
                // or been disposed; otherwise it is rethrown.
                if (!this.IsDisposed && this.IsHandleCreated)
                    throw;
            }
        }

        /// <summary>
        /// Changes made while the sender does not contain focus start no search. Each accepted
        /// change disposes the previous timer, which debounces typing. For example, typing 'A' then
        /// 'B' 200 ms later runs a single search 500 ms after 'B'.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctl = sender as Control;
            if (!ctl.ContainsFocus)
                return;
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        #endregion

        #endregion

        #region Boutons


        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Refresh paints the form before the first blocking load with empty filters. The manual
        /// SizeChanged call then aligns the filter boxes to the column widths the grid has just
        /// computed.
        /// </summary>
        private void frmRechercheInscriptionClient_Shown(object sender, EventArgs e)
        {
            this.Refresh();

            RemplirTbl(true);

            frmRechercheInscriptionClient_SizeChanged(null, null);
        }

        /// <summary>
        /// Row indexes map directly to positions in lstInscriptions. The bounds check skips any row
        /// the list does not cover.
        /// </summary>
        private void dgvEcritures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInscriptions.Count)
            {
                Client.InscriptionClient ic = lstInscriptions[e.RowIndex];
                switch (dgvEcritures.Columns[e.ColumnIndex].Name)
                {
                    case "ColClient":
                        e.Value = ic.Client;
                        break;
                    case "colNumero":
                        e.Value = ic.Numero;
                        break;
                    case "ColDate":
                        // The date is shown with the current culture's short date format, but
                        // sorting uses the DateTime value itself.
                        e.Value = ic.Date.ToShortDateString();
                        break;
                    case "ColDescription":
                        e.Value = ic.Description;
                        break;
                    case "ColFacture":
                        e.Value = ic.Facture;
                        break;
                    case "ColRecevable":
                        e.Value = ic.Recevable;
                        break;
                    case "ColCategorie":
                        e.Value = Client.InscriptionClient.TypeToString(ic.TypeInscription);
                        break;
                }
            }
        }

        /// <summary>
        /// Any glyph state other than Ascending switches to ascending, so clicks on one column go
        /// ascending, descending, ascending. Every other column's glyph is cleared.
        /// </summary>
        private void dgvEcritures_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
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
                foreach (DataGridViewColumn column in dgvEcritures.Columns)
                {
                    if (column.Index == e.ColumnIndex)
                    {
                        continue;
                    }
                    else
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each case builds a new sorted list. RemplirTbl(false) then redraws from it
                // without querying again.
                switch (dgvEcritures.Columns[e.ColumnIndex].Name)
                {
                    case "ColClient":
                        if (asc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Client).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Client).ToList();
                        break;
                    case "colNumero":
                        if (asc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Numero).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDate":
                        if (asc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Date).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColDescription":
                        if (asc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Description).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColFacture":
                        if (asc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Facture).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Facture).ToList();
                        break;
                    case "ColRecevable":
                        if (asc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Recevable).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Recevable).ToList();
                        break;
                    // The type column sorts by its display text, not by the enum's numeric value.
                    case "ColCategorie":
                        if (asc)
                            lstInscriptions = lstInscriptions.OrderBy(r => Client.InscriptionClient.TypeToString(r.TypeInscription)).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => Client.InscriptionClient.TypeToString(r.TypeInscription)).ToList();
                        break;
                }

                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Selection needs exactly one selected row. Because grid rows follow list order, the row's
        /// Index is also its position in lstInscriptions. This is the only place that assigns
        /// InscriptionSelectionnee, so closing by any other route leaves it unset.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvEcritures.SelectedRows.Count == 1)
            {
                InscriptionSelectionnee = lstInscriptions[dgvEcritures.SelectedRows[0].Index];
                this.Close();
            }
        }

        private void dgvEcritures_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A header double-click has RowIndex -1 and is ignored.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvEcritures_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the grid selects the current row just as the toolbar item does.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Each filter control takes its column's width minus 2 and starts 2 px after the previous
        /// control, at y 68. txtClient keeps its designer X of 12. For example, a 128 px client
        /// column gives txtClient a width of 126 and puts txtNumero at 12 + 126 + 2 = 140.
        /// </summary>
        private void frmRechercheInscriptionClient_SizeChanged(object sender, EventArgs e)
        {
            txtClient.Width = dgvEcritures.Columns["ColClient"].Width - 2;
            txtNumero.Width = dgvEcritures.Columns["colNumero"].Width - 2;
            txtNumero.Location = new System.Drawing.Point(txtClient.Location.X + txtClient.Width + 2, 68);
            txtDate.Width = dgvEcritures.Columns["ColDate"].Width - 2;
            txtDate.Location = new System.Drawing.Point(txtNumero.Location.X + txtNumero.Width + 2, 68);
            txtDescription.Width = dgvEcritures.Columns["ColDescription"].Width - 2;
            txtDescription.Location = new System.Drawing.Point(txtDate.Location.X + txtDate.Width + 2, 68);
            txtFacture.Width = dgvEcritures.Columns["ColFacture"].Width - 2;
            txtFacture.Location = new System.Drawing.Point(txtDescription.Location.X + txtDescription.Width + 2, 68);
            cmbRecevable.Width = dgvEcritures.Columns["ColRecevable"].Width - 2;
            cmbRecevable.Location = new System.Drawing.Point(txtFacture.Location.X + txtFacture.Width + 2, 68);
            cmbType.Width = dgvEcritures.Columns["ColCategorie"].Width - 2;
            cmbType.Location = new System.Drawing.Point(cmbRecevable.Location.X + cmbRecevable.Width + 2, 68);
        }

        /// <summary>
        /// Index 0 in both combos is the blank entry added in Chargement. These resets go through
        /// TextChangedEvent, which restarts the search only for a control that currently holds
        /// focus.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtClient.ResetText();
            txtNumero.ResetText();
            txtDate.ResetText();
            txtDescription.ResetText();
            txtFacture.ResetText();
            cmbRecevable.SelectedIndex = 0;
            cmbType.SelectedIndex = 0;
        }
    }
}
