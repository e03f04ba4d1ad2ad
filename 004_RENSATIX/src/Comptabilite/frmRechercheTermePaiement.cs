/*
 * Shows payment terms in a virtual-mode grid and lets the user pick one. When the form is first
 * shown, it loads the list from the database. The grid stores only a row count and asks for each
 * cell's value through CellValueNeeded, which reads from lstTermes. Clicking a column header sorts
 * lstTermes in memory and rebuilds the rows without querying again. Selecting a row through the
 * toolbar item, a double-click or the Return key stores that term in TermeSelectionne and closes
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public class frmRechercheTermePaiement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Backing store for the virtual grid: grid row i displays lstTermes[i], so any reordering
        /// must be followed by RemplirTbl(false) to keep the display in step.
        /// </summary>
        List<TermePaiement> lstTermes;

        /// <summary>
        /// Assigned only when exactly one row is selected at confirmation; otherwise it keeps its
        /// default value.
        /// </summary>
        public TermePaiement TermeSelectionne;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTerme;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColAbreviation;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColType;
        private System.ComponentModel.IContainer components = null;

        //Constructeur
        public frmRechercheTermePaiement()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the French titles and
            // headers that the designer sets.
            ChargerTraduction();
        }

        //Traduction
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Payment terms search";
                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";
                ColNumero.HeaderText = "Number";
                ColAbreviation.HeaderText = "Abbreviation";
            }
        }

        #region Procedure et fonction
        /// <summary>
        /// Rebuilds the grid rows from the list; pass false to reuse the current list, for example
        /// after a sort. Rows.Add(count) creates empty rows whose values are then supplied by
        /// dgvTerme_CellValueNeeded.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            dgvTerme.Rows.Clear();
            if (loadFromDB)
                lstTermes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement(null, null);

            // Guard needed because Rows.Add(int) throws when count is less than 1, which happens
            // when the list is empty.
            if (lstTermes.Count > 0)
            {
                dgvTerme.Rows.Add(lstTermes.Count);
            }

            // No row starts selected, so the Select action does nothing until the user picks a
            // row.
            dgvTerme.ClearSelection();
        }
        #endregion

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void dgvTerme_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid can ask for the header row (-1), and the list may be shorter than the
            // current row count, so out-of-range indexes are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstTermes.Count)
            {
                TermePaiement terme = lstTermes[e.RowIndex];
                // Dispatches on the column Name set in InitializeComponent; if a column is
                // renamed, its cells silently stay empty.
                switch (dgvTerme.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = terme.Numero;
                        break;
                    case "ColAbreviation":
                        e.Value = terme.Abreviation;
                        break;
                    case "ColDescription":
                        e.Value = terme.Description;
                        break;
                    case "ColType":
                        // Sorting in dgvTerme_ColumnHeaderMouseClick uses this same string, so the
                        // sort order matches what is displayed.
                        e.Value = TermePaiement.TypeTermeToString(terme.TypeTerme);
                        break;
                }
            }
        }

        private void frmRechercheTermePaiement_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database call so the window appears while the list loads.
            Refresh();
            RemplirTbl(true);
        }

        private void dgvTerme_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Boolean sensAsc = false;
                // Any state other than Ascending becomes Ascending: the first click sorts
                // ascending, the second descending, the third ascending again.
                if (dgvTerme.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sensAsc = true;
                    dgvTerme.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvTerme.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Resets the other columns so that only the clicked column shows a sort glyph.
                foreach (DataGridViewColumn col in dgvTerme.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvTerme.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (sensAsc)
                            lstTermes = lstTermes.OrderBy(r => r.Numero).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColAbreviation":
                        if (sensAsc)
                            lstTermes = lstTermes.OrderBy(r => r.Abreviation).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => r.Abreviation).ToList();
                        break;
                    case "ColDescription":
                        if (sensAsc)
                            lstTermes = lstTermes.OrderBy(r => r.Description).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColType":
                        if (sensAsc)
                            lstTermes = lstTermes.OrderBy(r => TermePaiement.TypeTermeToString(r.TypeTerme)).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => TermePaiement.TypeTermeToString(r.TypeTerme)).ToList();
                        break;
                }

                // Redraws from the reordered list without hitting the database.
                RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is false, so the count is 0 or 1; with 0 the form stays open.
            if (dgvTerme.SelectedRows.Count != 1)
                return;

            // Row index maps straight into lstTermes because virtual rows follow list order.
            TermeSelectionne = lstTermes[dgvTerme.SelectedRows[0].Index];
            this.Close();
        }

        private void dgvTerme_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;

            // Header double-clicks (RowIndex -1) were filtered out above; the null arguments are
            // not read by the handler.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvTerme_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Disposes the toolbar items, which were created inside components.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// VirtualMode = true is what makes the grid raise CellValueNeeded instead of storing
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheTermePaiement));
            DataGridViewCellStyle styleLignesAlternees = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTerme = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new DataGridViewTextBoxColumn();
            this.ColAbreviation = new DataGridViewTextBoxColumn();
            this.ColDescription = new DataGridViewTextBoxColumn();
            this.ColType = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerme)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(674, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Recherche des termes de paiement";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-3, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(178, 30);
            this.qToolBar1.TabIndex = 42;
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
            // dgvTerme
            // 
            this.dgvTerme.AllowUserToAddRows = false;
            this.dgvTerme.AllowUserToDeleteRows = false;
            this.dgvTerme.AllowUserToResizeRows = false;
            styleLignesAlternees.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTerme.AlternatingRowsDefaultCellStyle = styleLignesAlternees;
            this.dgvTerme.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dgvTerme.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTerme.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTerme.BorderStyle = BorderStyle.None;
            this.dgvTerme.CellBorderStyle = DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleEntetes.ForeColor = System.Drawing.SystemColors.Window;
            styleEntetes.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            styleEntetes.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.False;
            this.dgvTerme.ColumnHeadersDefaultCellStyle = styleEntetes;
            this.dgvTerme.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTerme.Columns.AddRange(new DataGridViewColumn[] {
            this.ColNumero,
            this.ColAbreviation,
            this.ColDescription,
            this.ColType});
            this.dgvTerme.EnableHeadersVisualStyles = false;
            this.dgvTerme.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTerme.Location = new System.Drawing.Point(12, 73);
            this.dgvTerme.MultiSelect = false;
            this.dgvTerme.Name = "dgvTerme";
            this.dgvTerme.ReadOnly = true;
            this.dgvTerme.RowHeadersVisible = false;
            this.dgvTerme.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTerme.Size = new System.Drawing.Size(650, 443);
            this.dgvTerme.TabIndex = 0;
            this.dgvTerme.TabStop = false;
            this.dgvTerme.VirtualMode = true;
            this.dgvTerme.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvTerme_CellMouseDoubleClick);
            this.dgvTerme.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvTerme_CellValueNeeded);
            this.dgvTerme.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvTerme_ColumnHeaderMouseClick);
            this.dgvTerme.KeyDown += new KeyEventHandler(this.dgvTerme_KeyDown);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColAbreviation
            // 
            this.ColAbreviation.HeaderText = "Abréviation";
            this.ColAbreviation.Name = "ColAbreviation";
            this.ColAbreviation.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 60F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColType.FillWeight = 40F;
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            // 
            // frmRechercheTermePaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 528);
            this.Controls.Add(this.dgvTerme);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheTermePaiement";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recherche des termes de paiement";
            this.Shown += new EventHandler(this.frmRechercheTermePaiement_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerme)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
