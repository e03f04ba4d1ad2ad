namespace RENSATIX
{
    partial class frmRechercheCompagnie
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheCompagnie));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvCompagnies = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCompagnie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtRechercheCompagnie = new System.Windows.Forms.TextBox();
            this.qtbBoutons = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderChamps = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompagnies)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(523, 28);
            this.qRibbonCaption1.TabIndex = 6;
            this.qRibbonCaption1.Text = "Recherche de compagnie";
            // 
            // dgvCompagnies
            // 
            this.dgvCompagnies.AllowUserToAddRows = false;
            this.dgvCompagnies.AllowUserToDeleteRows = false;
            this.dgvCompagnies.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCompagnies.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCompagnies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCompagnies.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCompagnies.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompagnies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCompagnies.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompagnies.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCompagnies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompagnies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompagnie});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompagnies.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCompagnies.EnableHeadersVisualStyles = false;
            this.dgvCompagnies.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompagnies.Location = new System.Drawing.Point(12, 104);
            this.dgvCompagnies.MultiSelect = false;
            this.dgvCompagnies.Name = "dgvCompagnies";
            this.dgvCompagnies.ReadOnly = true;
            this.dgvCompagnies.RowHeadersVisible = false;
            this.dgvCompagnies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCompagnies.Size = new System.Drawing.Size(498, 471);
            this.dgvCompagnies.TabIndex = 13;
            this.dgvCompagnies.TabStop = false;
            this.dgvCompagnies.VirtualMode = true;
            this.dgvCompagnies.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCompagnies_CellMouseDoubleClick);
            this.dgvCompagnies.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvRecherche_CellValueNeeded);
            this.dgvCompagnies.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCompagnies_ColumnHeaderMouseClick);
            // 
            // ColCompagnie
            // 
            this.ColCompagnie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompagnie.HeaderText = "Compagnie";
            this.ColCompagnie.Name = "ColCompagnie";
            this.ColCompagnie.ReadOnly = true;
            // 
            // txtRechercheCompagnie
            // 
            this.txtRechercheCompagnie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRechercheCompagnie.Location = new System.Drawing.Point(14, 75);
            this.txtRechercheCompagnie.Name = "txtRechercheCompagnie";
            this.txtRechercheCompagnie.Size = new System.Drawing.Size(496, 21);
            this.txtRechercheCompagnie.TabIndex = 213;
            // 
            // qtbBoutons
            // 
            this.qtbBoutons.Configuration.CanClose = false;
            this.qtbBoutons.Configuration.CanCustomize = false;
            this.qtbBoutons.Configuration.CanMove = false;
            this.qtbBoutons.Location = new System.Drawing.Point(0, 28);
            this.qtbBoutons.Name = "qtbBoutons";
            this.qtbBoutons.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbBoutons.RequestedPosition = 2;
            this.qtbBoutons.RowIndex = 0;
            this.qtbBoutons.Size = new System.Drawing.Size(272, 30);
            this.qtbBoutons.TabIndex = 214;
            this.qtbBoutons.Text = "Outils";
            this.qtbBoutons.ToolBarIndex = 0;
            this.qtbBoutons.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderChamps,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Annuler";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderChamps
            // 
            this.qitmViderChamps.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderChamps.Icon")));
            this.qitmViderChamps.Title = RENSATIX.Strings.en_CA.RechercheUsagers.ViderEcran;
            this.qitmViderChamps.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderChamps_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // frmRechercheCompagnie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 587);
            this.Controls.Add(this.txtRechercheCompagnie);
            this.Controls.Add(this.dgvCompagnies);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbBoutons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmRechercheCompagnie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche de compagnie";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.frmRechercheCompagnie_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompagnies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCompagnies;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompagnie;
        private System.Windows.Forms.TextBox txtRechercheCompagnie;
        private Qios.DevSuite.Components.QToolBar qtbBoutons;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderChamps;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
    }
}
