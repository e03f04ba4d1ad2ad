/*
 * Shows archived tax declarations in a grid and lets the user pick one. When the form is shown,
 * the archives are loaded from the database into lstArchives. The grid runs in virtual mode:
 * RemplirTbl only sets the row count, and CellValueNeeded reads each cell from lstArchives by row
 * index, so grid row i always stands for lstArchives[i]. Header clicks reorder that list and
 * refill the grid without reloading it. Choosing a row from the toolbar, by double-click or with
 * Enter stores that archive in the public ArchiveSelectionne field and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    using static RENSATIX.Comptabilite.Comptabilite;
    public class frmRechercheArchiveDeclarationTaxe : QRibbonForm
    {
        /// <summary>
        /// Backing store for the virtual grid, where list order is row order. It stays null until
        /// the Shown handler loads it.
        /// </summary>
        List<DeclarationDesTaxes.Archive> lstArchives;
        /// <summary>
        /// Stays null unless a row was chosen before the form closed.
        /// </summary>
        public DeclarationDesTaxes.Archive ArchiveSelectionne;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvArchive;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColDuTps;
        private DataGridViewTextBoxColumn ColAuTps;
        private DataGridViewTextBoxColumn ColDuTvq;
        private DataGridViewTextBoxColumn colAuTvq;
        private IContainer components = null;

        /********* FONCTIONS *********/
        public frmRechercheArchiveDeclarationTaxe()
        {
            InitializeComponent();
            // The title is the declaration report's display name followed by " - Archive".
            Text = string.Format("{0} - Archive", Comptabilite.RapportsToString(Comptabilite.Rapports.declarationDesTaxes));
            ChargerTraduction();
        }

        private void ChargerTraduction()
        {
            // The French texts come from InitializeComponent, so only English needs overrides
            // here.
            if (Langue.IsAnglais())
            {
                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";

                ColNumero.HeaderText = "Number";
                ColDuTps.HeaderText = "GST / HST - From";
                ColAuTps.HeaderText = "GST / HST - To";
                ColDuTvq.HeaderText = "QST - From";
                colAuTvq.HeaderText = "QST - To";
            }
        }

        /// <summary>
        /// With loadFromDB false, the list already in memory, possibly re-sorted, is shown again
        /// without a database query.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;

            // Clearing first makes the grid hold exactly lstArchives.Count rows afterwards. In
            // virtual mode these rows carry no data of their own.
            dgvArchive.Rows.Clear();

            if (loadFromDB)
                lstArchives = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstArchives();

            // Rows.Add(int) rejects a count below one, so an empty list simply leaves the grid
            // empty.
            if (lstArchives.Count > 0)
            {
                dgvArchive.Rows.Add(lstArchives.Count);
                // Leaves no row preselected, so Select does nothing until the user picks a row.
                dgvArchive.ClearSelection();
            }

            Cursor = Cursors.Default;
        }


        /********* EVENTS *********/
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The bounds check ignores requests for rows that don't map to an entry in lstArchives.
        /// </summary>
        private void dgvArchive_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstArchives.Count)
            {
                DeclarationDesTaxes.Archive archive = lstArchives[e.RowIndex];
                // Cases match the designer's column Name values exactly, including the lowercase
                // "colAuTvq".
                switch (dgvArchive.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = archive.IdArchive.ToString();
                        break;
                    case "ColDuTps":
                        // When the archive has no GST/HST declaration, e.Value is left unset and
                        // the cell shows empty. The QST columns below work the same way.
                        if (archive.DeclarationTps) e.Value = archive.DuTps.ToShortDateString();
                        break;
                    case "ColAuTps":
                        if (archive.DeclarationTps) e.Value = archive.AuTps.ToShortDateString();
                        break;
                    case "ColDuTvq":
                        if (archive.DeclarationTvq) e.Value = archive.DuTvq.ToShortDateString();
                        break;
                    case "colAuTvq":
                        if (archive.DeclarationTvq) e.Value = archive.AuTvq.ToShortDateString();
                        break;
                }
            }
        }

        /// <summary>
        /// Refresh paints the form before the blocking database load, so the window is visible
        /// while the archives are fetched.
        /// </summary>
        private void FrmRechercheArchiveDeclarationTaxe_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl(true);
        }

        private void dgvArchive_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (dgvArchive.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    // Clicking a column that isn't showing an ascending glyph sorts it ascending;
                    // clicking it again sorts it descending. For example, ColDuTps goes from None
                    // to Ascending, then Descending, then Ascending again.
                    bool triCroissantColonne = false;
                    if (dgvArchive.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                    {
                        triCroissantColonne = true;
                        dgvArchive.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                    }
                    else
                    {
                        dgvArchive.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                    }

                    // Resetting every other header keeps exactly one sort glyph on screen.
                    foreach (DataGridViewColumn colonne in dgvArchive.Columns)
                    {
                        if (colonne.Index == e.ColumnIndex)
                            continue;

                        colonne.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                    }

                    switch (dgvArchive.Columns[e.ColumnIndex].Name)
                    {
                        case "ColNumero":
                            if (triCroissantColonne)
                                lstArchives = lstArchives.OrderBy(r => r.IdArchive).ToList();
                            else
                                lstArchives = lstArchives.OrderByDescending(r => r.IdArchive).ToList();
                            break;
                        case "ColDuTps":
                            if (triCroissantColonne)
                                lstArchives = lstArchives.OrderBy(r => r.DuTps).ToList();
                            else
                                lstArchives = lstArchives.OrderByDescending(r => r.DuTps).ToList();
                            break;
                        case "ColAuTps":
                            if (triCroissantColonne)
                                lstArchives = lstArchives.OrderBy(r => r.AuTps).ToList();
                            else
                                lstArchives = lstArchives.OrderByDescending(r => r.AuTps).ToList();
                            break;
                        case "ColDuTvq":
                            if (triCroissantColonne)
                                lstArchives = lstArchives.OrderBy(r => r.DuTvq).ToList();
                            else
                                lstArchives = lstArchives.OrderByDescending(r => r.DuTvq).ToList();
                            break;
                        case "colAuTvq":
                            if (triCroissantColonne)
                                lstArchives = lstArchives.OrderBy(r => r.AuTvq).ToList();
                            else
                                lstArchives = lstArchives.OrderByDescending(r => r.AuTvq).ToList();
                            break;
                    }

                    // Repainting from the reordered list changes row order without a new query. It
                    // also clears the selection.
                    RemplirTbl(false);
                }
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // MultiSelect is false and rows are selected whole, so at most one row can be
            // selected; with none selected, nothing happens.
            if (dgvArchive.SelectedRows.Count == 1)
            {
                // The grid index maps straight to the list because the grid holds no data of its
                // own.
                ArchiveSelectionne = lstArchives[dgvArchive.SelectedRows[0].Index];
                Close();
            }
        }

        private void dgvArchive_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks report RowIndex -1 and are ignored.
            if (e.RowIndex > -1) qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvArchive_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms whichever row is currently selected, the same as the toolbar button.
            if (e.KeyCode == Keys.Enter) qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Releases the designer container that owns the toolbar items, then lets the base form
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheArchiveDeclarationTaxe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvArchive = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDuTps = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAuTps = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDuTvq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAuTvq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchive)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(644, 28);
            this.qRibbonCaption1.TabIndex = 39;
            this.qRibbonCaption1.Text = "FrmRechercheArchiveDeclarationTaxe";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(178, 30);
            this.qToolBar1.TabIndex = 43;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // dgvArchive
            // 
            this.dgvArchive.AllowUserToAddRows = false;
            this.dgvArchive.AllowUserToDeleteRows = false;
            this.dgvArchive.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvArchive.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvArchive.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvArchive.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvArchive.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvArchive.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvArchive.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArchive.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvArchive.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArchive.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColDuTps,
            this.ColAuTps,
            this.ColDuTvq,
            this.colAuTvq});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArchive.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvArchive.EnableHeadersVisualStyles = false;
            this.dgvArchive.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvArchive.Location = new System.Drawing.Point(14, 72);
            this.dgvArchive.MultiSelect = false;
            this.dgvArchive.Name = "dgvArchive";
            this.dgvArchive.ReadOnly = true;
            this.dgvArchive.RowHeadersVisible = false;
            this.dgvArchive.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArchive.Size = new System.Drawing.Size(617, 583);
            this.dgvArchive.TabIndex = 0;
            this.dgvArchive.TabStop = false;
            this.dgvArchive.VirtualMode = true;
            this.dgvArchive.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchive_CellMouseDoubleClick);
            this.dgvArchive.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvArchive_CellValueNeeded);
            this.dgvArchive.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchive_ColumnHeaderMouseClick);
            this.dgvArchive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvArchive_KeyDown);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColDuTps
            // 
            this.ColDuTps.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDuTps.HeaderText = "TPS / TVH - Du";
            this.ColDuTps.Name = "ColDuTps";
            this.ColDuTps.ReadOnly = true;
            // 
            // ColAuTps
            // 
            this.ColAuTps.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColAuTps.HeaderText = "TPS / TVH - Au";
            this.ColAuTps.Name = "ColAuTps";
            this.ColAuTps.ReadOnly = true;
            // 
            // ColDuTvq
            // 
            this.ColDuTvq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDuTvq.HeaderText = "TVQ - Du";
            this.ColDuTvq.Name = "ColDuTvq";
            this.ColDuTvq.ReadOnly = true;
            // 
            // colAuTvq
            // 
            this.colAuTvq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAuTvq.HeaderText = "TVQ - Au";
            this.colAuTvq.Name = "colAuTvq";
            this.colAuTvq.ReadOnly = true;
            // 
            // frmRechercheArchiveDeclarationTaxe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 664);
            this.Controls.Add(this.dgvArchive);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRechercheArchiveDeclarationTaxe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRechercheArchiveDeclarationTaxe";
            this.Shown += new System.EventHandler(this.FrmRechercheArchiveDeclarationTaxe_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchive)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
