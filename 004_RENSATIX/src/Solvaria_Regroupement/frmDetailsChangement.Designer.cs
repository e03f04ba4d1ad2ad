namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmDetailsChangement
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDetailsChangement));
            this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvModifs = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModification = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurAncienne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurActuel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qtbASRecherche = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModifs)).BeginInit();
            this.SuspendLayout();
            // 
            // qrAppelService
            // 
            this.qrAppelService.Location = new System.Drawing.Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new System.Drawing.Size(758, 28);
            this.qrAppelService.TabIndex = 15;
            this.qrAppelService.Text = "Détails des modifications";
            // 
            // dgvModifs
            // 
            this.dgvModifs.AllowUserToAddRows = false;
            this.dgvModifs.AllowUserToDeleteRows = false;
            this.dgvModifs.AllowUserToResizeColumns = false;
            this.dgvModifs.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModifs.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvModifs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvModifs.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModifs.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModifs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModifs.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModifs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvModifs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModifs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModification,
            this.ColValeurAncienne,
            this.ColValeurActuel});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModifs.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvModifs.EnableHeadersVisualStyles = false;
            this.dgvModifs.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModifs.Location = new System.Drawing.Point(5, 64);
            this.dgvModifs.MultiSelect = false;
            this.dgvModifs.Name = "dgvModifs";
            this.dgvModifs.ReadOnly = true;
            this.dgvModifs.RowHeadersVisible = false;
            this.dgvModifs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModifs.Size = new System.Drawing.Size(749, 351);
            this.dgvModifs.TabIndex = 22;
            this.dgvModifs.TabStop = false;
            this.dgvModifs.VirtualMode = true;
            this.dgvModifs.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModifs_CellValueNeeded);
            this.dgvModifs.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvModifs_ColumnHeaderMouseClick);
            // 
            // ColModification
            // 
            this.ColModification.DataPropertyName = "Num";
            this.ColModification.FillWeight = 152.2843F;
            this.ColModification.HeaderText = "Modification";
            this.ColModification.Name = "ColModification";
            this.ColModification.ReadOnly = true;
            this.ColModification.Width = 140;
            // 
            // ColValeurAncienne
            // 
            this.ColValeurAncienne.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurAncienne.FillWeight = 50F;
            this.ColValeurAncienne.HeaderText = "Ancienne valeur";
            this.ColValeurAncienne.Name = "ColValeurAncienne";
            this.ColValeurAncienne.ReadOnly = true;
            // 
            // ColValeurActuel
            // 
            this.ColValeurActuel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurActuel.DataPropertyName = "Nom";
            this.ColValeurActuel.FillWeight = 50F;
            this.ColValeurActuel.HeaderText = "Valeur actuelle";
            this.ColValeurActuel.Name = "ColValeurActuel";
            this.ColValeurActuel.ReadOnly = true;
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new System.Drawing.Point(0, 26);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new System.Drawing.Size(81, 30);
            this.qtbASRecherche.TabIndex = 23;
            this.qtbASRecherche.TabStop = false;
            this.qtbASRecherche.ToolBarIndex = 0;
            this.qtbASRecherche.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = global::RENSATIX.Strings.en_CA.RechercheAppelsService.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // frmDetailsChangement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 418);
            this.Controls.Add(this.dgvModifs);
            this.Controls.Add(this.qrAppelService);
            this.Controls.Add(this.qtbASRecherche);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDetailsChangement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Détails des modifications";
            this.Shown += new System.EventHandler(this.frmDetailsChangement_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModifs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
        private CustomCtrl.CustomDataGridView dgvModifs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModification;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValeurAncienne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValeurActuel;
        private Qios.DevSuite.Components.QToolBar qtbASRecherche;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
    }
}
