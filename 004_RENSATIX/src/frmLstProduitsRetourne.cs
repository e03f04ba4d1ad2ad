/*
 * Shows returned merchandise in a virtual-mode grid, filtered by five text boxes, a branch combo
 * and a "processed" checkbox. Typing in a filter box restarts a 500 ms thread-pool timer; when it
 * fires, the reload is marshalled back to the UI thread. RemplirTbl fetches lstProduits and
 * creates that many empty rows, and CellValueNeeded and CellFormatting then read lstProduits by
 * row index, so rows and list must stay the same length and order. Header rows (entete) carry the
 * return-level fields and are shaded and bold, while detail rows carry the product lines. Column
 * sorting reorders lstProduits in memory and rebuilds the rows, and printing sends only the detail
 * rows to a report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Impression.Client;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmLstProduitsRetourne : QRibbonForm
    {
        /// <summary>
        /// Milliseconds of quiet after the last keystroke before the grid reloads; it is also
        /// passed as the timer period, but TimerElapsed disposes the timer on its first tick.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Pending reload timer; replaced on each keystroke and set back to null when disposed.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Backing list for the virtual grid: row i of dgvProduits displays lstProduits[i], so any
        /// reorder or reload must also rebuild the rows.
        /// </summary>
        private List<VmProduitRetourne> lstProduits;
        /// <summary>
        /// Bold font created once in Chargement and reused by CellFormatting for every header row.
        /// </summary>
        private Font bFont;

        /// <summary>
        /// No data is loaded here; the first load happens in the Shown handler, once the combo has
        /// its DataSource.
        /// </summary>
        public frmLstProduitsRetourne()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only switches captions when Langue reports English; otherwise the French designer text
        /// stays. Columns are looked up by their designer Name.
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Return of merchandise to warehouse";
                qitmFermer.Title = "Close";
                qitmImprimer.Title = "Print";
                chkAffProduitsTraites.Text = "Show processed products";
                dgvProduits.Columns["colDateRetour"].HeaderText = "Return date";
                dgvProduits.Columns["colClient"].HeaderText = "Customer";
                dgvProduits.Columns["colAdresseLivraison"].HeaderText = "Delivery address / Detail";
                dgvProduits.Columns["colReference"].HeaderText = "Reference";
                dgvProduits.Columns["colLigne"].HeaderText = "Line";
                dgvProduits.Columns["colProduit"].HeaderText = "Product";
                dgvProduits.Columns["colQuantite"].HeaderText = "Quantity";
                dgvProduits.Columns["colSuccursaleRetour"].HeaderText = "Return branch";
            }
        }

        void Chargement()
        {
            var evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { txtDateRetour, txtClient, txtAdresse, txtProduit, txtReference, cmbSuccursale });

            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

            // The five text boxes share one debounced handler, whereas the combo and checkbox
            // reload immediately through their own handlers.
            txtDateRetour.TextChanged += new EventHandler(TextChangedEvent);
            txtClient.TextChanged += new EventHandler(TextChangedEvent);
            txtAdresse.TextChanged += new EventHandler(TextChangedEvent);
            txtReference.TextChanged += new EventHandler(TextChangedEvent);
            txtProduit.TextChanged += new EventHandler(TextChangedEvent);

            // The branch filter is offered only when more than one branch has statut true;
            // otherwise the column and combo are hidden and the combo stays at index -1, so
            // RemplirTbl keeps idSuccursaleDemandeur at 0.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) > 1)
            {

                // GetRange makes a shallow copy, so inserting the "all branches" entry below does
                // not change the singleton's list.
                List<Succursale> lstSuccursalesDuree = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
                // The entry with numero 0 sits at index 0, which RemplirTbl treats as "no branch
                // filter".
                lstSuccursalesDuree.Insert(0, new Succursale(0, Langue.IsAnglais() ? "All branches" : "Toutes les succursales"));

                cmbSuccursale.DisplayMember = "nom";
                cmbSuccursale.ValueMember = "numero";
                cmbSuccursale.DataSource = lstSuccursalesDuree;
                // Attached after DataSource is set, so the initial selection made by the binding
                // does not trigger a load.
                cmbSuccursale.SelectedIndexChanged += succursaleIndexChanged;
            }
            else
            {
                colSuccursaleRetour.Visible = false;
                cmbSuccursale.Visible = false;
            }
        }

        /// <summary>
        /// Queries with trimmed filter texts, the branch number (0 means all) and the processed
        /// flag, then adds blank rows; with VirtualMode on, the cell values come from
        /// CellValueNeeded.
        /// </summary>
        void RemplirTbl()
        {
            this.Cursor = Cursors.AppStarting;
            dgvProduits.Rows.Clear();
            int idSuccursaleDemandeur = 0;

            if (cmbSuccursale.SelectedIndex > 0)
                idSuccursaleDemandeur = Convert.ToInt32(cmbSuccursale.SelectedValue);

            lstProduits = Singleton.GetInstance.GetDatabase.GetNotification.GetLstProduitRetourne(txtDateRetour.Text.Trim(), txtClient.Text.Trim(), txtAdresse.Text.Trim(), txtReference.Text.Trim(), txtProduit.Text.Trim(), idSuccursaleDemandeur, chkAffProduitsTraites.Checked);

            if (lstProduits.Count > 0)
            {
                dgvProduits.Rows.Add(lstProduits.Count);

                for (int i = 0; i < dgvProduits.RowCount; i++)
                {
                    // Header rows are shaded and the row above gets a 3-pixel divider to separate
                    // return groups. Example: types [entete, detail, detail, entete, detail] shade
                    // rows 0 and 3 and give row 2 the divider; row 0 has no row above.
                    if (lstProduits[i].TypeDeLigne == VmProduitRetourne.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell cell in dgvProduits.Rows[i].Cells)
                            cell.Style.BackColor = SystemColors.GradientInactiveCaption;

                        if (i > 0)
                            dgvProduits.Rows[i - 1].DividerHeight = 3;
                    }
                }
            }

            dgvProduits.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        void succursaleIndexChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// Runs on a thread-pool thread; the timer is disposed first so the periodic timer does not
        /// fire again.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        void DisposeTimer()
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            // The form may have closed between the keystroke and the tick, in which case Invoke
            // has no handle to post to.
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                // Invoke runs RemplirTbl on the UI thread, which owns the grid and the filter
                // controls.
                Invoke(new Action(() =>
                {
                    RemplirTbl();
                }));
            }
            catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
        }

        /// <summary>
        /// Debounce: each keystroke cancels any pending timer and starts a new one. Example: keys
        /// at 0, 200 and 350 ms give a single reload at about 850 ms.
        /// </summary>
        void TextChangedEvent(object sender, EventArgs e)
        {
            // Text changes made while the box lacks focus, such as programmatic ones, do not
            // schedule a reload.
            if (!((Control)sender).ContainsFocus)
                return;

            DisposeTimer();
            this.timer = new System.Threading.Timer
                                     (new TimerCallback(TimerElapsed),
                                      null,
                                      VALIDATION_DELAY,
                                      VALIDATION_DELAY);
        }

        private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Leaving e.Value unset leaves the cell blank, which is how detail rows hide the
            // return-level columns.
            if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count)
            {
                var _info = lstProduits[e.RowIndex];

                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "colDateRetour":
                        if (_info.TypeDeLigne == VmProduitRetourne.TypeLigne.entete)
                            e.Value = _info.DateRetour.ToShortDateString();

                        break;

                    case "colClient":
                        if (_info.Client != null && _info.TypeDeLigne == VmProduitRetourne.TypeLigne.entete)
                            e.Value = _info.Client;

                        break;

                    case "colAdresseLivraison":
                        if (_info.AdresseLivraison != null && _info.TypeDeLigne == VmProduitRetourne.TypeLigne.entete)
                            e.Value = _info.AdresseLivraison;

                        break;

                    case "colReference":
                        // A reference of 0 or null is not shown, so the CellClick link only
                        // appears for positive references.
                        if (_info.Reference != null && _info.Reference.Value > 0 && _info.TypeDeLigne == VmProduitRetourne.TypeLigne.entete)
                            e.Value = _info.Reference.Value;

                        break;

                    case "colLigne":
                        // Ligne and Produit are filled for both row types whenever present; a line
                        // number of 0 or null shows blank.
                        if (_info.Ligne != null && _info.Ligne.Value > 0)
                            e.Value = _info.Ligne;

                        break;

                    case "colProduit":
                        e.Value = _info.Produit;
                        break;

                    case "colQuantite":
                        // A zero quantity is left blank; otherwise the text is the DecimalToString
                        // result, a space, then the UM value.
                        if (_info.Quantite != decimal.Zero)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(_info.Quantite), _info.UM);

                        break;

                    case "colSuccursaleRetour":
                        if (_info.TypeDeLigne == VmProduitRetourne.TypeLigne.entete)
                            e.Value = _info.SuccursaleRetour;

                        break;
                }
            }
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh paints the form before the query runs. With several branches, the load comes
        /// through succursaleIndexChanged when setting SelectedValue to the user's branch changes
        /// the selection; otherwise RemplirTbl is called directly.
        /// </summary>
        private void frmLstProduitsRetourne_Shown(object sender, EventArgs e)
        {
            this.Refresh();

            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) > 1)
                cmbSuccursale.SelectedValue = Auth.IdSuccursale;
            else
                RemplirTbl();

            dgvProduits.ClearSelection();
        }

        /// <summary>
        /// Header rows are bold except in the reference column, which keeps its bold-underlined
        /// designer style.
        /// </summary>
        private void dgvProduits_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count)
            {
                if (lstProduits[e.RowIndex].TypeDeLigne == VmProduitRetourne.TypeLigne.entete &&
                    dgvProduits.Columns[e.ColumnIndex].Name != "colReference")
                {
                    e.CellStyle.Font = bFont;
                }
            }
        }

        /// <summary>
        /// Ligne, Produit and Quantite are NotSortable and are ignored here. A click on a column
        /// whose glyph is not ascending sorts ascending (DESC true takes the OrderBy branch) and
        /// sets the ascending glyph; the next click sorts descending. Ties are ordered by IdRetour,
        /// then line type, then Ligne.
        /// </summary>
        private void dgvProduits_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvProduits.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool DESC = false;

                if (dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    DESC = true;
                    dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Only the clicked column keeps a sort glyph.
                foreach (DataGridViewColumn _col in dgvProduits.Columns)
                {
                    if (_col.Index != e.ColumnIndex)
                        _col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "colDateRetour":
                        if (DESC)
                            lstProduits = lstProduits.OrderBy(r => r.DateRetour).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();
                        else
                            lstProduits = lstProduits.OrderByDescending(r => r.DateRetour).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();

                        break;

                    case "colClient":
                        if (DESC)
                            lstProduits = lstProduits.OrderBy(r => r.Client).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();
                        else
                            lstProduits = lstProduits.OrderByDescending(r => r.Client).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();

                        break;

                    case "colAdresseLivraison":
                        if (DESC)
                            lstProduits = lstProduits.OrderBy(r => r.AdresseLivraison).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();
                        else
                            lstProduits = lstProduits.OrderByDescending(r => r.AdresseLivraison).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();

                        break;

                    case "colReference":
                        if (DESC)
                            lstProduits = lstProduits.OrderBy(r => r.Reference).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();
                        else
                            lstProduits = lstProduits.OrderByDescending(r => r.Reference).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();

                        break;

                    case "colSuccursaleRetour":
                        if (DESC)
                            lstProduits = lstProduits.OrderBy(r => r.SuccursaleRetour).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();
                        else
                            lstProduits = lstProduits.OrderByDescending(r => r.SuccursaleRetour).ThenBy(p => p.IdRetour).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.Ligne).ToList();

                        break;
                }

                // Rows are rebuilt the same way as in RemplirTbl because Rows.Clear drops the
                // per-cell shading and dividers, which must follow the new order.
                dgvProduits.Rows.Clear();

                if (lstProduits.Count > 0)
                {
                    dgvProduits.Rows.Add(lstProduits.Count);

                    for (int i = 0; i < dgvProduits.RowCount; i++)
                    {
                        if (lstProduits[i].TypeDeLigne == VmProduitRetourne.TypeLigne.entete)
                        {
                            foreach (DataGridViewCell cell in dgvProduits.Rows[i].Cells)
                                cell.Style.BackColor = SystemColors.GradientInactiveCaption;

                            if (i > 0)
                                dgvProduits.Rows[i - 1].DividerHeight = 3;
                        }
                    }
                }

                dgvProduits.ClearSelection();
            }
        }

        /// <summary>
        /// Clicking the reference of a header row that has a positive IdTransaction opens that
        /// transaction as an MDI child of this form's parent.
        /// </summary>
        private void dgvProduits_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count)
            {
                if (lstProduits[e.RowIndex].TypeDeLigne == VmProduitRetourne.TypeLigne.entete &&
                    dgvProduits.Columns[e.ColumnIndex].Name == "colReference" &&
                    lstProduits[e.RowIndex].IdTransaction != null && lstProduits[e.RowIndex].IdTransaction.Value > 0)
                {
                    frmTransaction2 F = new frmTransaction2(lstProduits[e.RowIndex].IdTransaction.Value);
                    F.MdiParent = this.MdiParent;
                    F.Show();
                }
            }
        }

        /// <summary>
        /// Keeps each filter box above its column, 2 pixels narrower than it, with a 2-pixel gap.
        /// Example: a 100-pixel date column at x 12 gives a 98-pixel box, so the client box starts
        /// at 12+98+2 = 112. The product box also skips the Ligne column width and the combo skips
        /// Quantite, since those columns have no filter.
        /// </summary>
        private void frmLstProduitsRetourne_SizeChanged(object sender, EventArgs e)
        {
            txtDateRetour.Width = dgvProduits.Columns["colDateRetour"].Width - 2;
            txtClient.Width = dgvProduits.Columns["colClient"].Width - 2;
            txtClient.Location = new System.Drawing.Point(txtDateRetour.Location.X + txtDateRetour.Width + 2, 66);
            txtAdresse.Width = dgvProduits.Columns["colAdresseLivraison"].Width - 2;
            txtAdresse.Location = new Point(txtClient.Location.X + txtClient.Width + 2, 66);
            txtReference.Width = dgvProduits.Columns["colReference"].Width - 2;
            txtReference.Location = new System.Drawing.Point(txtAdresse.Location.X + txtAdresse.Width + 2, 66);
            txtProduit.Width = dgvProduits.Columns["colProduit"].Width - 2;
            // The 2-pixel gap also stands for the gap of the skipped Ligne box, keeping the
            // product box aligned with its column.
            txtProduit.Location = new System.Drawing.Point(txtReference.Location.X + txtReference.Width + dgvProduits.Columns["colLigne"].Width + 2, 66);
            cmbSuccursale.Width = dgvProduits.Columns["colSuccursaleRetour"].Width - 2;
            cmbSuccursale.Location = new Point(txtProduit.Location.X + txtProduit.Width + dgvProduits.Columns["colQuantite"].Width + 2, 66);
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Printing needs a loaded, non-empty list; the report gets the current filter texts
            // and only the detail rows, in the grid's current sort order.
            if (lstProduits != null && lstProduits.Count > 0)
            {
                var infoCompagnie = new InfoCompagnie(null, null, true);
                string _succursale = string.Empty;

                // The branch name is passed only for a specific branch, so "all branches" prints
                // an empty branch label.
                if (cmbSuccursale.SelectedIndex > 0)
                    _succursale = cmbSuccursale.Text.Trim();

                XtraProduitsRetournes _xtraRep = new XtraProduitsRetournes(infoCompagnie.Nom, txtDateRetour.Text.Trim(), txtClient.Text.Trim(), txtAdresse.Text.Trim(), txtReference.Text.Trim(), txtProduit.Text.Trim(), _succursale, lstProduits.FindAll(p=>p.TypeDeLigne == VmProduitRetourne.TypeLigne.detail));
                _xtraRep.CreateDocument();

                frmPrint _frmPrint = new frmPrint(_xtraRep);
                _frmPrint.Show();
            }
        }

        /// <summary>
        /// Toggling processed products reloads at once, with no debounce.
        /// </summary>
        private void chkAffProduitsTraites_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }
    }
}
