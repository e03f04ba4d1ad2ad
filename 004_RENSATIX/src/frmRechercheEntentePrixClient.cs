/*
 * A search window for customer price agreements: the four filter boxes and the expired-agreements
 * checkbox drive a database query, and the results fill a virtual-mode grid. Typing restarts a 500
 * ms thread-pool timer, and when it fires the reload is marshalled back onto the UI thread. The
 * list held in ententes is the only source for the grid: row indexes map directly onto it, so
 * sorting reorders the list and rebuilds the row count. Picking a row by toolbar, double-click or
 * Enter stores that agreement in EntenteSelectionner and closes the form, for the caller to read.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheEntentePrixClient : QRibbonForm
    {
        /// <summary>
        /// Backing list for the virtual grid; row N displays ententes[N], so any reordering here
        /// must be followed by RemplirTbl(false).
        /// </summary>
        private List<Entites.EntentePrixClient> ententes = null;
        /// <summary>
        /// Agreement excluded from every result set, matched by IdEntente.
        /// </summary>
        private Entites.EntentePrixClient ententeANePasAfficher = null;
        private static Int32 VALIDATION_DELAY = 500; // This is how long the typing must be idle for validation to kick off
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Set only by a valid selection; stays null if the form is closed any other way.
        /// </summary>
        public Entites.EntentePrixClient EntenteSelectionner = null;

        /// <summary>
        /// InitializeComponent must run first, because the translation and event wiring touch the
        /// controls it creates.
        /// </summary>
        public frmRechercheEntentePrixClient(Entites.EntentePrixClient ententeANePasAfficher = null)
        {
            InitializeComponent();
            this.ententeANePasAfficher = ententeANePasAfficher;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only English is handled here; otherwise the texts set in the designer stay as they are,
        /// and the Date header is left unchanged.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Customer Price Agreements Search";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                label1.Text = "(YYYYMMDD)";
                label2.Text = "(YYYYMMDD)";
                ColEntente.HeaderText = "Agreement";
                ColValide.HeaderText = "Valid until";
                ColClient.HeaderText = "Customer";
                chkAfficherEntenteExpirer.Text = "Show expired agreements";
            }
        }

        /// <summary>
        /// The TextChanged handlers are attached here in code rather than in the designer, so all
        /// four filter boxes share the one debounce handler.
        /// </summary>
        private void Chargement()
        {
            EvenementControle eventControle = new EvenementControle(this);
            eventControle.ActiverEntree(new Control[] { txtEntente, txtDate, txtValideJusquau, txtClient });

            txtEntente.TextChanged += new System.EventHandler(TextChangedEvent);
            txtDate.TextChanged += new System.EventHandler(TextChangedEvent);
            txtValideJusquau.TextChanged += new System.EventHandler(TextChangedEvent);
            txtClient.TextChanged += new System.EventHandler(TextChangedEvent);
        }


        /// <summary>
        /// With loadFromDB false, the already loaded (possibly re-sorted) list is redisplayed
        /// without a query. Clearing and re-adding the rows makes the grid request every cell again
        /// through CellValueNeeded.
        /// </summary>
        private void RemplirTbl(Boolean loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            dgvEntentes.Rows.Clear();

            if (loadFromDB)
            {
                using (Connexion cs = new Connexion(true))
                {
                    cs.MySqlCommande.Connection.Open();
                    ententes = Entites.Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLesEntentesPourRecherche(cs.MySqlCommande, txtEntente.Text.Trim(), txtDate.Text.Trim(), txtValideJusquau.Text.Trim(), txtClient.Text.Trim(), chkAfficherEntenteExpirer.Checked);
                    if (ententeANePasAfficher != null)
                        ententes.RemoveAll(e => e.IdEntente == ententeANePasAfficher.IdEntente);
                    cs.MySqlCommande.Connection.Close();
                }
            }

            // Only a row count is added; the cell contents come from dgvEntentes_CellValueNeeded.
            if (ententes.Count > 0)
                dgvEntentes.Rows.Add(ententes.Count);

            dgvEntentes.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer is disposed before the reload so it fires only
        /// once per burst of typing.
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
        /// Skips the reload if the form has closed between the keystroke and the timer firing; the
        /// catches cover the form being disposed during Invoke.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (this.IsDisposed || !this.IsHandleCreated) return;
            // We need to call actions that change the UI via the UI thread 
            try
            {
                this.Invoke(new System.Action(() => {
                    RemplirTbl(true);
                }));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException) when (this.IsDisposed || !this.IsHandleCreated) { }
        }

        /// <summary>
        /// Text changes made while the box does not hold focus are ignored. Each accepted keystroke
        /// replaces the pending timer, so the query runs only 500 ms after the last change.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctrl = (sender as Control);
            if (!ctrl.ContainsFocus)
                return;
            DisposeTimer();
            timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null,
                VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh paints the form before the first, blocking query. The resize handler is then
        /// called directly to align the filter boxes with the column widths; it ignores its
        /// arguments, so null is passed.
        /// </summary>
        private void frmRechercheEntentePrixClient_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
            frmRechercheEntentePrixClient_SizeChanged(null, null);
        }

        /// <summary>
        /// Rows outside the list are ignored. Valid until is shown only when a date exists and
        /// EntenteExpire is true; otherwise the cell is empty.
        /// </summary>
        private void dgvEntentes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < ententes.Count)
            {
                Entites.EntentePrixClient entente = ententes[e.RowIndex];
                switch (dgvEntentes.Columns[e.ColumnIndex].Name)
                {
                    case "ColEntente":
                        e.Value = entente.Nom;
                        break;
                    case "ColDate":
                        e.Value = entente.Date.ToShortDateString();
                        break;
                    case "ColValide":
                        e.Value = entente.ValideJusquau.HasValue && entente.EntenteExpire ? entente.ValideJusquau.Value.ToShortDateString() : string.Empty;
                        break;
                    case "ColClient":
                        e.Value = entente.GroupConcatClient;
                        break;
                }
            }
        }

        /// <summary>
        /// A first click on a column, or a click on a different one, sorts ascending; clicking the
        /// same ascending column again sorts descending. The other columns' glyphs are cleared.
        /// </summary>
        private void dgvEntentes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && dgvEntentes.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                Boolean AscSortDirection = false;
                if (dgvEntentes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                {
                    AscSortDirection = true;
                    dgvEntentes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEntentes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn column in dgvEntentes.Columns)
                {
                    if (column.Index != e.ColumnIndex)
                    {
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }


                // ColClient has no case here, so clicking it changes the glyph but keeps the list
                // order. For ValideJusquau, null dates sort before all dates when ascending.
                switch (dgvEntentes.Columns[e.ColumnIndex].Name)
                {
                    case "ColEntente":
                        if (AscSortDirection)
                            ententes = ententes.OrderBy(r => r.Nom).ToList();
                        else
                            ententes = ententes.OrderByDescending(r => r.Nom).ToList();
                        break;
                    case "ColDate":
                        if (AscSortDirection)
                            ententes = ententes.OrderBy(r => r.Date).ToList();
                        else
                            ententes = ententes.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColValide":
                        if (AscSortDirection)
                            ententes = ententes.OrderBy(r => r.ValideJusquau).ToList();
                        else
                            ententes = ententes.OrderByDescending(r => r.ValideJusquau).ToList();
                        break;
                }
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Lays the filter boxes out as a row directly above their columns, each 2 px narrower than
        /// its column and 2 px after the previous box. For example, with ColEntente 200 wide,
        /// txtEntente becomes 198 wide and txtClient starts at X 12 + 198 + 2 = 212. The
        /// date-format labels follow their boxes horizontally.
        /// </summary>
        private void frmRechercheEntentePrixClient_SizeChanged(object sender, EventArgs e)
        {
            txtEntente.Width = dgvEntentes.Columns["ColEntente"].Width - 2;
            txtClient.Width = dgvEntentes.Columns["ColClient"].Width - 2;
            txtClient.Location = new System.Drawing.Point(txtEntente.Location.X + txtEntente.Width + 2, 77);
            txtDate.Width = dgvEntentes.Columns["ColDate"].Width - 2;
            txtDate.Location = new System.Drawing.Point(txtClient.Location.X + txtClient.Width + 2, 77);
            txtValideJusquau.Width = dgvEntentes.Columns["ColValide"].Width - 2;
            txtValideJusquau.Location = new System.Drawing.Point(txtDate.Location.X + txtDate.Width + 2, 77);
            label1.Location = new System.Drawing.Point(txtDate.Location.X, label1.Location.Y);
            label2.Location = new System.Drawing.Point(txtValideJusquau.Location.X, label2.Location.Y);
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtEntente.ResetText();
            txtDate.ResetText();
            txtValideJusquau.ResetText();
            txtClient.ResetText();
        }

        /// <summary>
        /// MultiSelect is off, so this rejects the case where no row is selected. The row index is
        /// valid in ententes because the grid is virtual.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvEntentes.SelectedRows.Count != 1)
                return;

            EntenteSelectionner = ententes[dgvEntentes.SelectedRows[0].Index];
            this.Close();
        }

        /// <summary>
        /// RowIndex -1 is the header row, which is already handled by the sort handler.
        /// </summary>
        private void dgvEntentes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvEntentes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Reloads right away rather than through the typing delay.
        /// </summary>
        private void chkAfficherEntenteExpirer_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }
    }
}
