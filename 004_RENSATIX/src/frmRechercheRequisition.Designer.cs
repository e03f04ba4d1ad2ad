namespace RENSATIX
{
    partial class frmRechercheRequisition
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheRequisition));
            this.dgvRequisition = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qtbBoutons = new Qios.DevSuite.Components.QToolBar();
            this.qitmViderChamps = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qtbRecherche = new Qios.DevSuite.Components.QToolBarHost();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.txtFacture = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.chkAffRequisitionFerme = new System.Windows.Forms.CheckBox();
            this.cmbStatut = new System.Windows.Forms.ComboBox();
            this.colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRMA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtRMA = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequisition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qtbRecherche)).BeginInit();
            this.qtbRecherche.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvRequisition
            // 
            this.dgvRequisition.AllowUserToAddRows = false;
            this.dgvRequisition.AllowUserToDeleteRows = false;
            this.dgvRequisition.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvRequisition.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRequisition.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRequisition.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRequisition.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRequisition.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRequisition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRequisition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRequisition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumero,
            this.colFournisseur,
            this.colClient,
            this.colNom,
            this.colFacture,
            this.colDescription,
            this.ColStatut,
            this.ColRMA});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRequisition.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRequisition.EnableHeadersVisualStyles = false;
            this.dgvRequisition.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRequisition.Location = new System.Drawing.Point(10, 106);
            this.dgvRequisition.MultiSelect = false;
            this.dgvRequisition.Name = "dgvRequisition";
            this.dgvRequisition.ReadOnly = true;
            this.dgvRequisition.RowHeadersVisible = false;
            this.dgvRequisition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRequisition.Size = new System.Drawing.Size(1067, 655);
            this.dgvRequisition.TabIndex = 234;
            this.dgvRequisition.TabStop = false;
            this.dgvRequisition.VirtualMode = true;
            this.dgvRequisition.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvRequisition_CellValueNeeded);
            this.dgvRequisition.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRequisition_ColumnHeaderMouseClick);
            this.dgvRequisition.DoubleClick += new System.EventHandler(this.dgvRequisition_DoubleClick);
            this.dgvRequisition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvRequisition_KeyPress);
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Location = new System.Drawing.Point(336, 83);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(247, 21);
            this.txtNom.TabIndex = 3;
            this.txtNom.TextChanged += new System.EventHandler(this.txtNom_TextChanged);
            this.txtNom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNom_KeyUp);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(211, 83);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(123, 21);
            this.txtClient.TabIndex = 2;
            this.txtClient.TextChanged += new System.EventHandler(this.txtClient_TextChanged);
            this.txtClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtClient_KeyUp);
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(86, 83);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(123, 21);
            this.txtFournisseur.TabIndex = 1;
            this.txtFournisseur.TextChanged += new System.EventHandler(this.txtFournisseur_TextChanged);
            this.txtFournisseur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFournisseur_KeyUp);
            // 
            // txtNumero
            // 
            this.txtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Location = new System.Drawing.Point(10, 83);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(74, 21);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumero_KeyUp);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = RENSATIX.Strings.en_CA.RechercheRequisitions.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.RechercheRequisitions.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qtbBoutons
            // 
            this.qtbBoutons.Configuration.CanClose = false;
            this.qtbBoutons.Configuration.CanCustomize = false;
            this.qtbBoutons.Configuration.CanMove = false;
            this.qtbBoutons.Location = new System.Drawing.Point(2, 2);
            this.qtbBoutons.Name = "qtbBoutons";
            this.qtbBoutons.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbBoutons.RequestedPosition = 2;
            this.qtbBoutons.RowIndex = 0;
            this.qtbBoutons.Size = new System.Drawing.Size(176, 30);
            this.qtbBoutons.TabIndex = 8;
            this.qtbBoutons.Text = "Outils";
            this.qtbBoutons.ToolBarIndex = 0;
            this.qtbBoutons.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner});
            // 
            // qitmViderChamps
            // 
            this.qitmViderChamps.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderChamps.Icon")));
            this.qitmViderChamps.Title = RENSATIX.Strings.en_CA.RechercheRequisitions.ViderEcran;
            this.qitmViderChamps.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderChamps_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(180, 2);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 180;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(113, 30);
            this.qToolBar1.TabIndex = 9;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 1;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmViderChamps});
            // 
            // qtbRecherche
            // 
            this.qtbRecherche.Controls.Add(this.qToolBar1);
            this.qtbRecherche.Controls.Add(this.qtbBoutons);
            this.qtbRecherche.Dock = System.Windows.Forms.DockStyle.Top;
            this.qtbRecherche.Location = new System.Drawing.Point(0, 28);
            this.qtbRecherche.Name = "qtbRecherche";
            this.qtbRecherche.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qtbRecherche.Size = new System.Drawing.Size(1090, 34);
            this.qtbRecherche.TabIndex = 229;
            this.qtbRecherche.Text = "qToolBarHost1";
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1090, 28);
            this.qRibbonCaption1.TabIndex = 228;
            this.qRibbonCaption1.Text = null;
            // 
            // txtFacture
            // 
            this.txtFacture.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFacture.Location = new System.Drawing.Point(585, 83);
            this.txtFacture.Name = "txtFacture";
            this.txtFacture.Size = new System.Drawing.Size(74, 21);
            this.txtFacture.TabIndex = 4;
            this.txtFacture.TextChanged += new System.EventHandler(this.txtFacture_TextChanged);
            this.txtFacture.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFacture_KeyUp);
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(661, 83);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(215, 21);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            this.txtDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDescription_KeyUp);
            // 
            // chkAffRequisitionFerme
            // 
            this.chkAffRequisitionFerme.AutoSize = true;
            this.chkAffRequisitionFerme.Location = new System.Drawing.Point(661, 63);
            this.chkAffRequisitionFerme.Name = "chkAffRequisitionFerme";
            this.chkAffRequisitionFerme.Size = new System.Drawing.Size(208, 19);
            this.chkAffRequisitionFerme.TabIndex = 235;
            this.chkAffRequisitionFerme.TabStop = false;
            this.chkAffRequisitionFerme.Text = "Afficher les bons de retour fermés";
            this.chkAffRequisitionFerme.UseVisualStyleBackColor = true;
            this.chkAffRequisitionFerme.CheckedChanged += new System.EventHandler(this.chkAffRequisitionFerme_CheckedChanged);
            // 
            // cmbStatut
            // 
            this.cmbStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatut.DropDownWidth = 121;
            this.cmbStatut.FormattingEnabled = true;
            this.cmbStatut.Location = new System.Drawing.Point(879, 81);
            this.cmbStatut.Name = "cmbStatut";
            this.cmbStatut.Size = new System.Drawing.Size(96, 23);
            this.cmbStatut.TabIndex = 6;
            this.cmbStatut.SelectedIndexChanged += new System.EventHandler(this.cmbStatut_SelectedIndexChanged);
            // 
            // colNumero
            // 
            this.colNumero.FillWeight = 5F;
            this.colNumero.HeaderText = RENSATIX.Strings.en_CA.RechercheRequisitions.Numero;
            this.colNumero.Name = "colNumero";
            this.colNumero.ReadOnly = true;
            this.colNumero.Width = 75;
            // 
            // colFournisseur
            // 
            this.colFournisseur.HeaderText = RENSATIX.Strings.en_CA.RechercheRequisitions.Fournisseur;
            this.colFournisseur.Name = "colFournisseur";
            this.colFournisseur.ReadOnly = true;
            this.colFournisseur.Width = 125;
            // 
            // colClient
            // 
            this.colClient.HeaderText = RENSATIX.Strings.en_CA.RechercheRequisitions.Client;
            this.colClient.Name = "colClient";
            this.colClient.ReadOnly = true;
            this.colClient.Width = 125;
            // 
            // colNom
            // 
            this.colNom.HeaderText = RENSATIX.Strings.en_CA.RechercheRequisitions.Nom;
            this.colNom.Name = "colNom";
            this.colNom.ReadOnly = true;
            this.colNom.Width = 250;
            // 
            // colFacture
            // 
            this.colFacture.HeaderText = RENSATIX.Strings.en_CA.RechercheRequisitions.Reference;
            this.colFacture.Name = "colFacture";
            this.colFacture.ReadOnly = true;
            this.colFacture.Width = 75;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = RENSATIX.Strings.en_CA.RechercheRequisitions.Description;
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // ColRMA
            // 
            this.ColRMA.HeaderText = "R.M.A.";
            this.ColRMA.Name = "ColRMA";
            this.ColRMA.ReadOnly = true;
            // 
            // txtRMA
            // 
            this.txtRMA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRMA.Location = new System.Drawing.Point(979, 83);
            this.txtRMA.Name = "txtRMA";
            this.txtRMA.Size = new System.Drawing.Size(98, 21);
            this.txtRMA.TabIndex = 7;
            this.txtRMA.TextChanged += new System.EventHandler(this.txtRMA_TextChanged);
            this.txtRMA.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRMA_KeyUp);
            // 
            // frmRechercheRequisition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1090, 773);
            this.Controls.Add(this.txtRMA);
            this.Controls.Add(this.cmbStatut);
            this.Controls.Add(this.chkAffRequisitionFerme);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtFacture);
            this.Controls.Add(this.dgvRequisition);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.qtbRecherche);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmRechercheRequisition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmRechercheRequisition_Load);
            this.Shown += new System.EventHandler(this.frmRechercheRequisition_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequisition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qtbRecherche)).EndInit();
            this.qtbRecherche.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RENSATIX.CustomCtrl.CustomDataGridView dgvRequisition;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.TextBox txtNumero;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolBar qtbBoutons;
        private Qios.DevSuite.Components.QToolItem qitmViderChamps;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolBarHost qtbRecherche;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.TextBox txtFacture;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.CheckBox chkAffRequisitionFerme;
        private System.Windows.Forms.ComboBox cmbStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRMA;
        private System.Windows.Forms.TextBox txtRMA;
    }
}
