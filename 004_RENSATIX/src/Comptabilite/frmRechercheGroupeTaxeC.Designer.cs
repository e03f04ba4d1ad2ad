namespace RENSATIX.Comptabilite
{
    partial class frmRechercheGroupeTaxeC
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheGroupeTaxeC));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvGroupe = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviationGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupe)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(674, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Recherche des groupes de taxe";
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
            // dgvGroupe
            // 
            this.dgvGroupe.AllowUserToAddRows = false;
            this.dgvGroupe.AllowUserToDeleteRows = false;
            this.dgvGroupe.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvGroupe.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGroupe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGroupe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvGroupe.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGroupe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGroupe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGroupe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGroupe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGroupe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumeroGroupe,
            this.ColAbreviationGroupe,
            this.ColDescriptionGroupe});
            this.dgvGroupe.EnableHeadersVisualStyles = false;
            this.dgvGroupe.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGroupe.Location = new System.Drawing.Point(12, 74);
            this.dgvGroupe.MultiSelect = false;
            this.dgvGroupe.Name = "dgvGroupe";
            this.dgvGroupe.ReadOnly = true;
            this.dgvGroupe.RowHeadersVisible = false;
            this.dgvGroupe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGroupe.Size = new System.Drawing.Size(650, 442);
            this.dgvGroupe.TabIndex = 43;
            this.dgvGroupe.TabStop = false;
            this.dgvGroupe.VirtualMode = true;
            this.dgvGroupe.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGroupe_CellMouseDoubleClick);
            this.dgvGroupe.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvGroupe_CellValueNeeded);
            this.dgvGroupe.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGroupe_ColumnHeaderMouseClick);
            this.dgvGroupe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvGroupe_KeyDown);
            // 
            // ColNumeroGroupe
            // 
            this.ColNumeroGroupe.HeaderText = "Numéro";
            this.ColNumeroGroupe.Name = "ColNumeroGroupe";
            this.ColNumeroGroupe.ReadOnly = true;
            // 
            // ColAbreviationGroupe
            // 
            this.ColAbreviationGroupe.HeaderText = "Abréviation";
            this.ColAbreviationGroupe.Name = "ColAbreviationGroupe";
            this.ColAbreviationGroupe.ReadOnly = true;
            // 
            // ColDescriptionGroupe
            // 
            this.ColDescriptionGroupe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionGroupe.HeaderText = "Description";
            this.ColDescriptionGroupe.Name = "ColDescriptionGroupe";
            this.ColDescriptionGroupe.ReadOnly = true;
            // 
            // frmRechercheGroupeTaxeC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 528);
            this.Controls.Add(this.dgvGroupe);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheGroupeTaxeC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des groupes de taxe";
            this.Shown += new System.EventHandler(this.frmRechercheGroupeTaxeC_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupe)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviationGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionGroupe;
    }
}
