namespace RENSATIX
{
    partial class frmRechercheEntentePrixClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheEntentePrixClient));
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrRabais = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtEntente = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtValideJusquau = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.chkAfficherEntenteExpirer = new System.Windows.Forms.CheckBox();
            this.dgvEntentes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColEntente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValide = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntentes)).BeginInit();
            this.SuspendLayout();
            // 
            // qrRabais
            // 
            this.qrRabais.Location = new System.Drawing.Point(0, 0);
            this.qrRabais.Name = "qrRabais";
            this.qrRabais.Size = new System.Drawing.Size(582, 28);
            this.qrRabais.TabIndex = 3;
            this.qrRabais.Text = "Recherche des ententes de prix client";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(264, 30);
            this.qToolBar1.TabIndex = 42;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // txtEntente
            // 
            this.txtEntente.Location = new System.Drawing.Point(12, 77);
            this.txtEntente.Name = "txtEntente";
            this.txtEntente.Size = new System.Drawing.Size(177, 21);
            this.txtEntente.TabIndex = 0;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(368, 77);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(100, 21);
            this.txtDate.TabIndex = 2;
            // 
            // txtValideJusquau
            // 
            this.txtValideJusquau.Location = new System.Drawing.Point(469, 77);
            this.txtValideJusquau.Name = "txtValideJusquau";
            this.txtValideJusquau.Size = new System.Drawing.Size(100, 21);
            this.txtValideJusquau.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(365, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(466, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "(AAAAMMJJ)";
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(190, 77);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(177, 21);
            this.txtClient.TabIndex = 1;
            // 
            // chkAfficherEntenteExpirer
            // 
            this.chkAfficherEntenteExpirer.AutoSize = true;
            this.chkAfficherEntenteExpirer.Location = new System.Drawing.Point(385, 34);
            this.chkAfficherEntenteExpirer.Name = "chkAfficherEntenteExpirer";
            this.chkAfficherEntenteExpirer.Size = new System.Drawing.Size(185, 19);
            this.chkAfficherEntenteExpirer.TabIndex = 48;
            this.chkAfficherEntenteExpirer.Text = "Afficher les ententes expirées";
            this.chkAfficherEntenteExpirer.UseVisualStyleBackColor = true;
            this.chkAfficherEntenteExpirer.CheckedChanged += new System.EventHandler(this.chkAfficherEntenteExpirer_CheckedChanged);
            // 
            // dgvEntentes
            // 
            this.dgvEntentes.AllowUserToAddRows = false;
            this.dgvEntentes.AllowUserToDeleteRows = false;
            this.dgvEntentes.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEntentes.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvEntentes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEntentes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntentes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntentes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntentes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.Window;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntentes.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvEntentes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntentes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColEntente,
            this.ColClient,
            this.ColDate,
            this.ColValide});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntentes.DefaultCellStyle = cellStyle;
            this.dgvEntentes.EnableHeadersVisualStyles = false;
            this.dgvEntentes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntentes.Location = new System.Drawing.Point(12, 102);
            this.dgvEntentes.MultiSelect = false;
            this.dgvEntentes.Name = "dgvEntentes";
            this.dgvEntentes.ReadOnly = true;
            this.dgvEntentes.RowHeadersVisible = false;
            this.dgvEntentes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEntentes.Size = new System.Drawing.Size(557, 461);
            this.dgvEntentes.TabIndex = 0;
            this.dgvEntentes.TabStop = false;
            this.dgvEntentes.VirtualMode = true;
            this.dgvEntentes.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntentes_CellMouseDoubleClick);
            this.dgvEntentes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntentes_CellValueNeeded);
            this.dgvEntentes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntentes_ColumnHeaderMouseClick);
            this.dgvEntentes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEntentes_KeyDown);
            // 
            // ColEntente
            // 
            this.ColEntente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColEntente.HeaderText = "Entente";
            this.ColEntente.Name = "ColEntente";
            this.ColEntente.ReadOnly = true;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            // 
            // ColValide
            // 
            this.ColValide.HeaderText = "Valide jusqu'au";
            this.ColValide.Name = "ColValide";
            this.ColValide.ReadOnly = true;
            // 
            // frmRechercheEntentePrixClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 575);
            this.Controls.Add(this.chkAfficherEntenteExpirer);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtValideJusquau);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtEntente);
            this.Controls.Add(this.dgvEntentes);
            this.Controls.Add(this.qrRabais);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheEntentePrixClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des ententes de prix client";
            this.Shown += new System.EventHandler(this.frmRechercheEntentePrixClient_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheEntentePrixClient_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntentes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrRabais;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEntentes;
        private System.Windows.Forms.TextBox txtEntente;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtValideJusquau;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEntente;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValide;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.CheckBox chkAfficherEntenteExpirer;
    }
}
