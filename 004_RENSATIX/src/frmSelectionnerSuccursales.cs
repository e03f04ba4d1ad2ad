/*
 * Lets the user pick one active branch, in name order, from the shared branch list and returns it
 * in SuccursaleSelectionner. The grid runs in virtual mode: Chargement only creates as many empty
 * rows as there are branches, and CellValueNeeded reads each name from the succursales list by row
 * index, so that list and the row count must stay in step. The Select button, a double-click on a
 * row and the Return key all go through the same select handler. Cancel leaves the result null.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmSelectionnerSuccursales : QRibbonForm
    {
        List<Succursale> succursales;
        /// <summary>
        /// Null after Cancel or when the dialog closes without a selection.
        /// </summary>
        public Succursale SuccursaleSelectionner;

        private QRibbonCaption qrRecherche;
        private QToolBar qToolBar1;
        private QToolItem qitmAnnuler;
        private QToolItem qitmSelectionner;
        private CustomDataGridView dgvSuccursale;
        private DataGridViewTextBoxColumn ColSuccursale;
        private System.ComponentModel.IContainer components = null;

        public frmSelectionnerSuccursales(string windowTitle = null)
        {
            InitializeComponent();
            if (!string.IsNullOrWhiteSpace(windowTitle))
                this.Text = windowTitle;
            ChargerTraduction(windowTitle);
            Chargement();
        }

        private void ChargerTraduction(string windowTitle)
        {
            if (Langue.IsAnglais())
            {
                if (string.IsNullOrWhiteSpace(windowTitle))
                    this.Text = "Select a branch";

                qitmAnnuler.Title = "Cancel";
                qitmSelectionner.Title = "Select";
                ColSuccursale.HeaderText = "Branch";
            }
        }

        /// <summary>
        /// Méthode pour charger les données dans les différents contrôles
        /// </summary>
        private void Chargement()
        {
            // Charger les succursales
            succursales = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut).OrderBy(s => s.nom).ToList();

            // DataGridViewRowCollection.Add(int) throws when the count is below 1, so an empty
            // list adds no rows.
            if (succursales.Count > 0)
                dgvSuccursale.Rows.Add(succursales.Count);
        }

        /// <summary>
        /// Méthode pour annuler la recherche
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            SuccursaleSelectionner = null;
            Close();
        }


        #region Sélectionner

        /// <summary>
        /// Méthode pour charger les valeurs du DataGridView
        /// </summary>
        private void dgvSuccursale_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against header rows (index -1) and any row beyond the loaded list.
            if (e.RowIndex > -1 && e.RowIndex < succursales.Count)
            {
                Succursale succ = succursales[e.RowIndex];
                switch (dgvSuccursale.Columns[e.ColumnIndex].Name)
                {
                    case "ColSuccursale":
                        e.Value = succ.nom;
                        break;
                }
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // MultiSelect is off, so this is true only when a row is selected; otherwise the
            // dialog stays open.
            if (dgvSuccursale.SelectedRows.Count == 1)
            {
                this.SuccursaleSelectionner = succursales[dgvSuccursale.SelectedRows[0].Index];
                this.Close();
            }
        }
        private void dgvSuccursale_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the column header, so double-clicking a header does not select.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvSuccursale_KeyDown(object sender, KeyEventArgs e)
        {
            // The handler ignores its arguments, so passing null for both is harmless.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionnerSuccursales));
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.qrRecherche = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmAnnuler = new QToolItem(this.components);
            this.qitmSelectionner = new QToolItem(this.components);
            this.dgvSuccursale = new CustomDataGridView();
            this.ColSuccursale = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrRecherche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuccursale)).BeginInit();
            this.SuspendLayout();
            // 
            // qrRecherche
            // 
            this.qrRecherche.Location = new System.Drawing.Point(0, 0);
            this.qrRecherche.Name = "qrRecherche";
            this.qrRecherche.Size = new System.Drawing.Size(427, 28);
            this.qrRecherche.TabIndex = 18;
            this.qrRecherche.Text = "Sélectionner une succursale";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("e3cf05e8-0589-4a94-96d2-d1a1f962f53b");
            this.qToolBar1.Size = new System.Drawing.Size(183, 30);
            this.qToolBar1.TabIndex = 19;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] {
            this.qitmAnnuler,
            this.qitmSelectionner});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // dgvSuccursale
            // 
            this.dgvSuccursale.AllowUserToAddRows = false;
            this.dgvSuccursale.AllowUserToDeleteRows = false;
            this.dgvSuccursale.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvSuccursale.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvSuccursale.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dgvSuccursale.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSuccursale.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSuccursale.BorderStyle = BorderStyle.None;
            this.dgvSuccursale.CellBorderStyle = DataGridViewCellBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.Window;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.False;
            this.dgvSuccursale.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvSuccursale.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSuccursale.Columns.AddRange(new DataGridViewColumn[] {
            this.ColSuccursale});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvSuccursale.DefaultCellStyle = cellStyle;
            this.dgvSuccursale.EnableHeadersVisualStyles = false;
            this.dgvSuccursale.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSuccursale.Location = new System.Drawing.Point(12, 78);
            this.dgvSuccursale.MultiSelect = false;
            this.dgvSuccursale.Name = "dgvSuccursale";
            this.dgvSuccursale.ReadOnly = true;
            this.dgvSuccursale.RowHeadersVisible = false;
            this.dgvSuccursale.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSuccursale.Size = new System.Drawing.Size(403, 204);
            this.dgvSuccursale.TabIndex = 0;
            this.dgvSuccursale.TabStop = false;
            this.dgvSuccursale.VirtualMode = true;
            this.dgvSuccursale.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvSuccursale_CellMouseDoubleClick);
            this.dgvSuccursale.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvSuccursale_CellValueNeeded);
            this.dgvSuccursale.KeyDown += new KeyEventHandler(this.dgvSuccursale_KeyDown);
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccursale.HeaderText = "Succursale";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            // 
            // frmSelectionnerSuccursales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 297);
            this.Controls.Add(this.dgvSuccursale);
            this.Controls.Add(this.qrRecherche);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSelectionnerSuccursales";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sélectionner une succursale";
            ((System.ComponentModel.ISupportInitialize)(this.qrRecherche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuccursale)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
