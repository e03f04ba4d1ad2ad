/*
 * Shows the report templates of one report type in a grid and lets the user pick one, which the
 * caller reads from ModeleSelectionne after the form closes. The grid runs in virtual mode:
 * lstModeles holds the data, RemplirTbl only sets the row count, and dgvModeles_CellValueNeeded
 * fills each cell from the list item at the same index. The list is loaded from the database when
 * the form is shown. Clicking a column header reorders the list in memory and refills the grid
 * without a new query. Double-click, Return and the select button all use one handler that maps
 * the selected row back to its list item.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Comptabilite;

namespace RENSATIX.Comptabilite
{
    public class frmRechercheModeleRapport : QRibbonForm
    {
        /// <summary>
        /// Le type de rapport en cours.
        /// </summary>
        private Modele.Type typeRapportEnCours;

        /// <summary>
        /// La liste des modèles de rapport.
        /// </summary>
        private List<Modele> lstModeles;

        /// <summary>
        /// Le modèle de rapport sélectionné ou null s'il n'y a pas eu de sélection.
        /// </summary>
        public Modele ModeleSelectionne = null;

        #region Désigner
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmSelectionner;
        private CustomCtrl.CustomDataGridView dgvModeles;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColNom;
        private DataGridViewTextBoxColumn ColRapport;
        private DataGridViewTextBoxColumn ColModule;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Only stores the report type; the templates are queried later, in the Shown handler.
        /// </summary>
        public frmRechercheModeleRapport(Modele.Type typeRapport)
        {
            this.InitializeComponent();

            this.typeRapportEnCours = typeRapport;

            ChargerTraduction();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Report templates search";
                this.qitmQuitter.Title = "Close";
                this.qitmSelectionner.Title = "Select";
                this.ColNumero.HeaderText = "Number";
                this.ColNom.HeaderText = "Name";
                this.ColRapport.HeaderText = "Report";
            }
        }

        /// <summary>
        /// With loadFromDb true, lstModeles is replaced by a fresh query for the current report
        /// type; with false, the list is reused as it stands, as after a sort. lstModeles is null
        /// until the first load, so false must not be passed before the Shown handler has run.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            this.Cursor = Cursors.AppStarting;

            //Effacer
            this.dgvModeles.Rows.Clear();

            if (loadFromDb) this.lstModeles = Singleton.GetInstance.GetDatabase.GetModeleRapport.GetLstModelesParTypeRapport(this.typeRapportEnCours);

            // Rows.Add(int) rejects a count below one, hence the guard; an empty list leaves the
            // grid empty. The rows hold no values of their own, and each cell is filled on demand
            // by dgvModeles_CellValueNeeded.
            if (this.lstModeles.Count > 0) this.dgvModeles.Rows.Add(this.lstModeles.Count);

            // Leaves no row selected after filling, so the user must pick a row before selecting
            // works.
            this.dgvModeles.ClearSelection();

            this.Cursor = Cursors.Default;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void frmRechercheModeleRapport_Shown(object sender, EventArgs e)
        {
            //Forcer l'affichage du formulaire
            this.Refresh();

            // Runs after Refresh has painted the form, so the window is already visible while the
            // database query runs.
            RemplirTbl(true);
        }

        private void dgvModeles_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Grid row r shows item r of lstModeles; the bounds check ignores any index outside
            // the list.
            if(-1 < e.RowIndex && e.RowIndex < this.lstModeles.Count)
            {
                Modele modele = this.lstModeles[e.RowIndex];

                // The cases must match the column Name values set in the designer; a renamed
                // column would match no case and show empty cells.
                switch (this.dgvModeles.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = modele.IdModele.ToString();
                        break;
                    case "ColNom":
                        e.Value = modele.Nom;
                        break;
                    case "ColRapport":
                        e.Value = modele.TypeRapportsToString();
                        break;
                    case "ColModule":
                        e.Value = EcritureComptable.ModuleToString(modele.Module);
                        break;
                }
            }
        }

        private void dgvModeles_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvModeles.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool blnSortAscending = false;
                // Each column toggles on its own. A column whose glyph is None or Descending sorts
                // ascending, and one already Ascending sorts descending, so three clicks on ColNom
                // give ascending, descending, ascending.
                if (dgvModeles.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    blnSortAscending = true;
                    dgvModeles.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvModeles.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph of every other column, so the next click on any of them starts
                // again at ascending.
                foreach (DataGridViewColumn c in dgvModeles.Columns)
                {
                    if (c.Index == e.ColumnIndex)
                        continue;
                    c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (this.dgvModeles.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (blnSortAscending)
                            this.lstModeles = this.lstModeles.OrderBy((Modele r) => r.IdModele).ToList();
                        else
                            this.lstModeles = this.lstModeles.OrderByDescending((Modele r) => r.IdModele).ToList();
                        break;
                    case "ColNom":
                        if (blnSortAscending)
                            this.lstModeles = this.lstModeles.OrderBy((Modele r) => r.Nom).ToList();
                        else
                            this.lstModeles = this.lstModeles.OrderByDescending((Modele r) => r.Nom).ToList();
                        break;
                    // The report and module columns sort on the same text the cells display, so
                    // the order matches what the user reads.
                    case "ColRapport":
                        if (blnSortAscending)
                            this.lstModeles = this.lstModeles.OrderBy((Modele r) => r.TypeRapportsToString()).ToList();
                        else
                            this.lstModeles = this.lstModeles.OrderByDescending((Modele r) => r.TypeRapportsToString()).ToList();
                        break;
                    case "ColModule":
                        if (blnSortAscending)
                            this.lstModeles = this.lstModeles.OrderBy((Modele r) => EcritureComptable.ModuleToString(r.Module)).ToList();
                        else
                            this.lstModeles = this.lstModeles.OrderByDescending((Modele r) => EcritureComptable.ModuleToString(r.Module)).ToList();
                        break;
                }

                // Refills from the reordered list without a new query. Row indexes now follow the
                // new order, which keeps the row-to-item mapping in
                // qitmSelectionner_MenuItemActivated correct.
                RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1. With no row selected, the form stays
            // open and ModeleSelectionne remains null.
            if (this.dgvModeles.SelectedRows.Count == 1)
            {
                this.ModeleSelectionne = this.lstModeles[this.dgvModeles.SelectedRows[0].Index];
                this.Close();
            }
        }

        private void dgvModeles_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on the column header arrives with RowIndex -1 and is ignored, which
            // leaves header clicks to sorting.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvModeles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheModeleRapport));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvModeles = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRapport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModeles)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(784, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Recherche des modèles de rapport";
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
            this.qToolBar1.Size = new System.Drawing.Size(176, 30);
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
            // dgvModeles
            // 
            this.dgvModeles.AllowUserToAddRows = false;
            this.dgvModeles.AllowUserToDeleteRows = false;
            this.dgvModeles.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModeles.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvModeles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvModeles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModeles.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModeles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModeles.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModeles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvModeles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModeles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColNom,
            this.ColRapport,
            this.ColModule});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModeles.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvModeles.EnableHeadersVisualStyles = false;
            this.dgvModeles.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModeles.Location = new System.Drawing.Point(12, 72);
            this.dgvModeles.MultiSelect = false;
            this.dgvModeles.Name = "dgvModeles";
            this.dgvModeles.ReadOnly = true;
            this.dgvModeles.RowHeadersVisible = false;
            this.dgvModeles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModeles.Size = new System.Drawing.Size(760, 547);
            this.dgvModeles.TabIndex = 0;
            this.dgvModeles.TabStop = false;
            this.dgvModeles.VirtualMode = true;
            this.dgvModeles.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvModeles_CellMouseDoubleClick);
            this.dgvModeles.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModeles_CellValueNeeded);
            this.dgvModeles.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvModeles_ColumnHeaderMouseClick);
            this.dgvModeles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvModeles_KeyDown);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.HeaderText = "Nom";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColRapport
            // 
            this.ColRapport.HeaderText = "Rapport";
            this.ColRapport.Name = "ColRapport";
            this.ColRapport.ReadOnly = true;
            this.ColRapport.Width = 180;
            // 
            // ColModule
            // 
            this.ColModule.HeaderText = "Module";
            this.ColModule.Name = "ColModule";
            this.ColModule.ReadOnly = true;
            this.ColModule.Width = 180;
            // 
            // frmRechercheModeleRapport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 631);
            this.Controls.Add(this.dgvModeles);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheModeleRapport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des modèles de rapport";
            this.Shown += new System.EventHandler(this.frmRechercheModeleRapport_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModeles)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
