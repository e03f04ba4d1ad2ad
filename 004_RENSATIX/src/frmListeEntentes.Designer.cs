namespace RENSATIX
{
    partial class frmListeEntentes
    {
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrEntente;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEntentes;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournCat;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColJourLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProvisionUnitaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEntente;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListeEntentes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrEntente = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvEntentes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.ColFournCat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColJourLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProvisionUnitaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEntente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrEntente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntentes)).BeginInit();
            this.SuspendLayout();
            // 
            // qrEntente
            // 
            this.qrEntente.Location = new System.Drawing.Point(0, 0);
            this.qrEntente.Name = "qrEntente";
            this.qrEntente.Size = new System.Drawing.Size(894, 28);
            this.qrEntente.TabIndex = 4;
            this.qrEntente.Text = "Provision de transport";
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
            this.qToolBar1.Size = new System.Drawing.Size(161, 30);
            this.qToolBar1.TabIndex = 7;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmImprimer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = RENSATIX.Strings.en_CA.ProvTr.Imprimer;
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // dgvEntentes
            // 
            this.dgvEntentes.AllowUserToAddRows = false;
            this.dgvEntentes.AllowUserToDeleteRows = false;
            this.dgvEntentes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEntentes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEntentes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEntentes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntentes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntentes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntentes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntentes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEntentes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntentes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFournCat,
            this.ColJourLivraison,
            this.ColProvisionUnitaire,
            this.Column1,
            this.ColEntente});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntentes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEntentes.EnableHeadersVisualStyles = false;
            this.dgvEntentes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntentes.Location = new System.Drawing.Point(25, 63);
            this.dgvEntentes.MultiSelect = false;
            this.dgvEntentes.Name = "dgvEntentes";
            this.dgvEntentes.ReadOnly = true;
            this.dgvEntentes.RowHeadersVisible = false;
            this.dgvEntentes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEntentes.Size = new System.Drawing.Size(857, 619);
            this.dgvEntentes.TabIndex = 0;
            this.dgvEntentes.TabStop = false;
            this.dgvEntentes.VirtualMode = true;
            this.dgvEntentes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvEntentes_CellFormatting);
            this.dgvEntentes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntentes_CellValueNeeded);
            // 
            // customPanel1
            // 
            this.customPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.customPanel1.Location = new System.Drawing.Point(-1, 53);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(20, 643);
            this.customPanel1.TabIndex = 8;
            // 
            // ColFournCat
            // 
            this.ColFournCat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomLeft;
            this.ColFournCat.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColFournCat.FillWeight = 30F;
            this.ColFournCat.HeaderText = "Fournisseur / Catégorie";
            this.ColFournCat.Name = "ColFournCat";
            this.ColFournCat.ReadOnly = true;
            // 
            // ColJourLivraison
            // 
            this.ColJourLivraison.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomLeft;
            this.ColJourLivraison.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColJourLivraison.FillWeight = 30F;
            this.ColJourLivraison.HeaderText = "Jour de livraison";
            this.ColJourLivraison.Name = "ColJourLivraison";
            this.ColJourLivraison.ReadOnly = true;
            // 
            // ColProvisionUnitaire
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColProvisionUnitaire.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColProvisionUnitaire.HeaderText = "Provision unitaire";
            this.ColProvisionUnitaire.Name = "ColProvisionUnitaire";
            this.ColProvisionUnitaire.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 30;
            // 
            // ColEntente
            // 
            this.ColEntente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColEntente.FillWeight = 40F;
            this.ColEntente.HeaderText = "Entente";
            this.ColEntente.Name = "ColEntente";
            this.ColEntente.ReadOnly = true;
            // 
            // frmListeEntentes
            // 
            this.Appearance.Shape = new Qios.DevSuite.Components.QShape((Qios.DevSuite.Components.QBaseShapeType)14);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 694);
            this.ColorScheme.RibbonFormBackground1.SetColor("Default", System.Drawing.SystemColors.ControlLightLight, false);
            this.ColorScheme.RibbonFormBackground2.SetColor("Default", System.Drawing.SystemColors.ControlLightLight, false);
            this.ColorScheme.RibbonFormInactiveBackground1.SetColor("Default", System.Drawing.SystemColors.ButtonHighlight, false);
            this.ColorScheme.RibbonFormInactiveBackground2.SetColor("Default", System.Drawing.SystemColors.ButtonHighlight, false);
            this.Controls.Add(this.dgvEntentes);
            this.Controls.Add(this.qrEntente);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.customPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmListeEntentes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Provision de transport";
            this.Shown += new System.EventHandler(this.frmListeEntentes_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrEntente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntentes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
