namespace RENSATIX.Comptabilite
{
    partial class frmRechercheTaxeC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheTaxeC));
            System.Windows.Forms.DataGridViewCellStyle styleLigneAlternee = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleEntetes = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleTaux = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleDevise = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTaxe = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTaux = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxe)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(674, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Recherche des taxes";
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
            // dgvTaxe
            // 
            this.dgvTaxe.AllowUserToAddRows = false;
            this.dgvTaxe.AllowUserToDeleteRows = false;
            this.dgvTaxe.AllowUserToResizeRows = false;
            styleLigneAlternee.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTaxe.AlternatingRowsDefaultCellStyle = styleLigneAlternee;
            this.dgvTaxe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTaxe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTaxe.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTaxe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleEntetes.ForeColor = System.Drawing.SystemColors.Window;
            styleEntetes.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            styleEntetes.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            styleEntetes.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaxe.ColumnHeadersDefaultCellStyle = styleEntetes;
            this.dgvTaxe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTaxe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColAbreviation,
            this.ColDescription,
            this.ColTaux,
            this.ColDevise});
            this.dgvTaxe.EnableHeadersVisualStyles = false;
            this.dgvTaxe.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxe.Location = new System.Drawing.Point(12, 73);
            this.dgvTaxe.MultiSelect = false;
            this.dgvTaxe.Name = "dgvTaxe";
            this.dgvTaxe.ReadOnly = true;
            this.dgvTaxe.RowHeadersVisible = false;
            this.dgvTaxe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTaxe.Size = new System.Drawing.Size(650, 443);
            this.dgvTaxe.TabIndex = 0;
            this.dgvTaxe.TabStop = false;
            this.dgvTaxe.VirtualMode = true;
            this.dgvTaxe.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTaxe_CellMouseDoubleClick);
            this.dgvTaxe.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTaxe_CellValueNeeded);
            this.dgvTaxe.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTaxe_ColumnHeaderMouseClick);
            this.dgvTaxe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTaxe_KeyDown);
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
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColTaux
            // 
            styleTaux.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTaux.DefaultCellStyle = styleTaux;
            this.ColTaux.HeaderText = "Taux";
            this.ColTaux.Name = "ColTaux";
            this.ColTaux.ReadOnly = true;
            // 
            // ColDevise
            // 
            styleDevise.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ColDevise.DefaultCellStyle = styleDevise;
            this.ColDevise.HeaderText = "Devise";
            this.ColDevise.Name = "ColDevise";
            this.ColDevise.ReadOnly = true;
            // 
            // frmRechercheTaxeC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 528);
            this.Controls.Add(this.dgvTaxe);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheTaxeC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des taxes";
            this.Shown += new System.EventHandler(this.frmRechercheTaxeC_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxe)).EndInit();
            this.ResumeLayout(false);
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTaxe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTaux;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDevise;
    }
}
