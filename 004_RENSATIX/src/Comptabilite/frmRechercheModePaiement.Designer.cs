namespace RENSATIX.Comptabilite
{
    partial class frmRechercheModePaiement
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheModePaiement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvModePaiement = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiement)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(694, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Recherche des modes de paiement";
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
            this.qToolBar1.Size = new System.Drawing.Size(177, 30);
            this.qToolBar1.TabIndex = 41;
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
            // dgvModePaiement
            // 
            this.dgvModePaiement.AllowUserToAddRows = false;
            this.dgvModePaiement.AllowUserToDeleteRows = false;
            this.dgvModePaiement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModePaiement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvModePaiement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvModePaiement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModePaiement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModePaiement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvModePaiement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModePaiement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModePaiement,
            this.ColType});
            this.dgvModePaiement.EnableHeadersVisualStyles = false;
            this.dgvModePaiement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.Location = new System.Drawing.Point(12, 72);
            this.dgvModePaiement.MultiSelect = false;
            this.dgvModePaiement.Name = "dgvModePaiement";
            this.dgvModePaiement.ReadOnly = true;
            this.dgvModePaiement.RowHeadersVisible = false;
            this.dgvModePaiement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModePaiement.Size = new System.Drawing.Size(670, 510);
            this.dgvModePaiement.TabIndex = 0;
            this.dgvModePaiement.TabStop = false;
            this.dgvModePaiement.VirtualMode = true;
            this.dgvModePaiement.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvModePaiement_CellMouseDoubleClick);
            this.dgvModePaiement.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiement_CellValueNeeded);
            this.dgvModePaiement.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvModePaiement_ColumnHeaderMouseClick);
            this.dgvModePaiement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvModePaiement_KeyDown);
            // 
            // ColModePaiement
            // 
            this.ColModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColModePaiement.FillWeight = 60F;
            this.ColModePaiement.HeaderText = "Mode de paiement";
            this.ColModePaiement.Name = "ColModePaiement";
            this.ColModePaiement.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColType.FillWeight = 40F;
            this.ColType.HeaderText = "Type de paiement";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            // 
            // frmRechercheModePaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 594);
            this.Controls.Add(this.dgvModePaiement);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheModePaiement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des modes de paiement";
            this.Shown += new System.EventHandler(this.frmRechercheModePaiement_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiement)).EndInit();
            this.ResumeLayout(false);
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
    }
}
