/*
 * Lets the user pick a replacement agreement type from a list that leaves out the one already in
 * use. Nothing loads until the form is shown. The Shown handler has RemplirTbl read the
 * FrequenceEF types from the database into the ententes list and size the virtual-mode grid.
 * CellValueNeeded then supplies each row's text from that list by index. Header clicks re-sort the
 * list and refill the grid without reloading. Choosing by button, double-click or Enter stores the
 * item in EntenteSelectionner and closes the form.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmTransaction2ModifierEntente : QRibbonForm
    {
        /* ----- Attributes --------*/
        private List<TypeEntite> ententes;
        /// <summary>
        /// Id of the agreement already assigned; it is removed from the loaded list so it cannot be
        /// chosen again.
        /// </summary>
        private int idEntenteEnCours;
        /// <summary>
        /// Set only when a row is chosen; if the form is closed with Fermer or the window button,
        /// it keeps its default value.
        /// </summary>
        public Entites.TypeEntite EntenteSelectionner;

        /* ------ Constructor ------*/
        public frmTransaction2ModifierEntente(int idEntenteEnCours)
        {
            InitializeComponent();
            this.idEntenteEnCours = idEntenteEnCours;
            ChargerTraduction();
        }

        /* ------ Functions ------*/
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Modify Agreement";
                qitmFermer.Title = "Close";
                qitmSelectionner.Title = "Select";
                this.ColEntente.HeaderText = "Agreement";
            }
        }

        /// <summary>
        /// With loadFromDb true the list is fetched again, sorted by the description in the current
        /// language and stripped of idEntenteEnCours; with false the existing, possibly re-sorted,
        /// list is shown again. Only the row count is added here, and an empty list leaves the grid
        /// with no rows.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            this.Cursor = Cursors.AppStarting;
            dgvEntentes.Rows.Clear();

            if (loadFromDb)
            {
                ententes = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FrequenceEF).OrderBy(e => Langue.IsAnglais() ? e.DescriptionAn : e.DescriptionFr).ToList();
                ententes.RemoveAll(e => e.Id == idEntenteEnCours);
            }

            if (ententes.Count > 0)
            {
                this.dgvEntentes.Rows.Add(ententes.Count);
                // Clearing the selection means no row appears chosen until the user picks one.
                this.dgvEntentes.ClearSelection();
            }

            this.Cursor = Cursors.Default;
        }

        /* ------ Events ------*/
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void dgvEntentes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips the header row (index -1) and any request past the end of the list.
            if (e.RowIndex > -1 && e.RowIndex < ententes.Count)
            {
                TypeEntite entente = ententes[e.RowIndex];

                switch (dgvEntentes.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColEntente):
                        e.Value = Langue.IsAnglais() ? entente.DescriptionAn : entente.DescriptionFr;
                        break;
                }
            }
        }

        /// <summary>
        /// Refresh paints the form before the database read, so the window is drawn rather than
        /// blank while the list loads.
        /// </summary>
        private void frmTransaction2ModifierEntente_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
        }

        private void dgvEntentes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvEntentes.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // A true value of reverse here means an ascending sort: a column showing None or
                // Descending turns Ascending, and one showing Ascending turns Descending. For
                // example, the first click on Entente gives A to Z and the second gives Z to A.
                bool reverse = false;
                if (dgvEntentes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    reverse = true;
                    dgvEntentes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEntentes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Only the clicked column keeps a sort glyph.
                foreach (DataGridViewColumn col in dgvEntentes.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvEntentes.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColEntente):
                        ententes = reverse ? ententes.OrderBy(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList() : ententes.OrderByDescending(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList();
                        break;
                }

                // Refills from the re-sorted list without another database read.
                RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvEntentes.SelectedRows.Count == 1)
            {
                // The grid row index equals the list index because rows are created from ententes
                // in list order.
                EntenteSelectionner = ententes[dgvEntentes.SelectedRows[0].Index];
                Close();
            }
        }

        private void dgvEntentes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking the header row (index -1) must not trigger a selection.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvEntentes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /* ------ Designer ------*/
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer;
        private QToolItem qitmSelectionner;
        private CustomDataGridView dgvEntentes;
        private DataGridViewTextBoxColumn ColEntente;
        private IContainer components = null;

        /// <summary>
        /// components owns the two tool items created with it, so disposing it releases them along
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTransaction2ModifierEntente));
            DataGridViewCellStyle styleAlternance = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            DataGridViewCellStyle styleCellules = new DataGridViewCellStyle();
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmFermer = new QToolItem(this.components);
            this.qitmSelectionner = new QToolItem(this.components);
            this.dgvEntentes = new CustomDataGridView();
            this.ColEntente = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.qRibbonCaption1).BeginInit();
            ((ISupportInitialize)this.dgvEntentes).BeginInit();
            this.SuspendLayout();
            // qRibbonCaption1
            this.qRibbonCaption1.LocalFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(694, 28);
            this.qRibbonCaption1.TabIndex = 19;
            this.qRibbonCaption1.Text = "Modifier votre entente";
            // qToolBar1
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new Point(-2, 27);
            this.qToolBar1.MinimumSize = new Size(117, 29);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new Size(177, 30);
            this.qToolBar1.TabIndex = 20;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] { this.qitmFermer, this.qitmSelectionner });
            // qitmFermer
            this.qitmFermer.Icon = (Icon)resources.GetObject("qitmFermer.Icon");
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // qitmSelectionner
            this.qitmSelectionner.Icon = (Icon)resources.GetObject("qitmSelectionner.Icon");
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // dgvEntentes
            this.dgvEntentes.AllowUserToAddRows = false;
            this.dgvEntentes.AllowUserToDeleteRows = false;
            this.dgvEntentes.AllowUserToResizeRows = false;
            styleAlternance.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvEntentes.AlternatingRowsDefaultCellStyle = styleAlternance;
            this.dgvEntentes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntentes.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvEntentes.BorderStyle = BorderStyle.None;
            this.dgvEntentes.CellBorderStyle = DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleEntetes.ForeColor = SystemColors.Window;
            styleEntetes.SelectionBackColor = SystemColors.Highlight;
            styleEntetes.SelectionForeColor = SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.False;
            this.dgvEntentes.ColumnHeadersDefaultCellStyle = styleEntetes;
            this.dgvEntentes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntentes.Columns.AddRange(new DataGridViewColumn[] { this.ColEntente });
            styleCellules.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleCellules.BackColor = SystemColors.Window;
            styleCellules.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleCellules.ForeColor = SystemColors.ControlText;
            styleCellules.SelectionBackColor = SystemColors.Control;
            styleCellules.SelectionForeColor = SystemColors.ControlText;
            styleCellules.WrapMode = DataGridViewTriState.False;
            this.dgvEntentes.DefaultCellStyle = styleCellules;
            this.dgvEntentes.EnableHeadersVisualStyles = false;
            this.dgvEntentes.GridColor = SystemColors.ButtonHighlight;
            this.dgvEntentes.Location = new Point(12, 87);
            this.dgvEntentes.MultiSelect = false;
            this.dgvEntentes.Name = "dgvEntentes";
            this.dgvEntentes.ReadOnly = true;
            this.dgvEntentes.RowHeadersVisible = false;
            this.dgvEntentes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvEntentes.Size = new Size(670, 404);
            this.dgvEntentes.TabIndex = 0;
            this.dgvEntentes.TabStop = false;
            this.dgvEntentes.VirtualMode = true;
            this.dgvEntentes.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvEntentes_CellMouseDoubleClick);
            this.dgvEntentes.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvEntentes_CellValueNeeded);
            this.dgvEntentes.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvEntentes_ColumnHeaderMouseClick);
            this.dgvEntentes.KeyDown += new KeyEventHandler(this.dgvEntentes_KeyDown);
            // ColEntente
            this.ColEntente.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColEntente.HeaderText = "Entente";
            this.ColEntente.Name = "ColEntente";
            this.ColEntente.ReadOnly = true;
            // frmTransaction2ModifierEntente
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(694, 505);
            this.Controls.Add(this.dgvEntentes);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmTransaction2ModifierEntente";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Modifier votre entente";
            this.Shown += new EventHandler(this.frmTransaction2ModifierEntente_Shown);
            ((ISupportInitialize)this.qRibbonCaption1).EndInit();
            ((ISupportInitialize)this.dgvEntentes).EndInit();
            this.ResumeLayout(false);
        }
    }
}
