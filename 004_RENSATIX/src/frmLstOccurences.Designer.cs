namespace RENSATIX
{
    partial class frmLstOccurences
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLstOccurences));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qbtnQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qnouvelleAssignation = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblRef = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.chkAfficherAnnuleReporte = new System.Windows.Forms.CheckBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.chkExclureTransactionAssocier = new System.Windows.Forms.CheckBox();
            this.lblTransactionAssocier = new System.Windows.Forms.Label();
            this.dgvOccurences = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCompteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTemps = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModeLiv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDernierChangement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAffAssignation = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOccurences)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.CaptionFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qRibbonCaption1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1248, 28);
            this.qRibbonCaption1.TabIndex = 101;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = RENSATIX.Strings.en_CA.ListeAssignations.ListeAssignation;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(374, 30);
            this.qToolBar1.TabIndex = 102;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qbtnQuitter,
            this.qitmSelectionner,
            this.qnouvelleAssignation,
            this.qImprimer});
            // 
            // qbtnQuitter
            // 
            this.qbtnQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnQuitter.Icon")));
            this.qbtnQuitter.Title = RENSATIX.Strings.en_CA.ListeAssignations.Fermer;
            this.qbtnQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qbtnQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = RENSATIX.Strings.en_CA.ListeAssignations.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // qnouvelleAssignation
            // 
            this.qnouvelleAssignation.Icon = ((System.Drawing.Icon)(resources.GetObject("qnouvelleAssignation.Icon")));
            this.qnouvelleAssignation.Title = "Inscrire à l'horaire";
            this.qnouvelleAssignation.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qnouvelleAssignation_MenuItemActivated);
            // 
            // qImprimer
            // 
            this.qImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qImprimer.Icon")));
            this.qImprimer.Title = RENSATIX.Strings.en_CA.ListeAssignations.Imprimer;
            this.qImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qImprimer_MenuItemActivated);
            // 
            // lblRef
            // 
            this.lblRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRef.Location = new System.Drawing.Point(12, 67);
            this.lblRef.Name = "lblRef";
            this.lblRef.Size = new System.Drawing.Size(362, 17);
            this.lblRef.TabIndex = 104;
            this.lblRef.Text = "label1";
            // 
            // lblClient
            // 
            this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClient.Location = new System.Drawing.Point(12, 92);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(362, 18);
            this.lblClient.TabIndex = 105;
            this.lblClient.Text = "label2";
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(12, 75);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(1224, 26);
            this.lblMsg.TabIndex = 106;
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkAfficherAnnuleReporte
            // 
            this.chkAfficherAnnuleReporte.AutoSize = true;
            this.chkAfficherAnnuleReporte.Location = new System.Drawing.Point(953, 91);
            this.chkAfficherAnnuleReporte.Name = "chkAfficherAnnuleReporte";
            this.chkAfficherAnnuleReporte.Size = new System.Drawing.Size(283, 19);
            this.chkAfficherAnnuleReporte.TabIndex = 107;
            this.chkAfficherAnnuleReporte.TabStop = false;
            this.chkAfficherAnnuleReporte.Text = "Afficher les assignations annulées ou reportées";
            this.chkAfficherAnnuleReporte.UseVisualStyleBackColor = true;
            this.chkAfficherAnnuleReporte.CheckedChanged += new System.EventHandler(this.chkAfficherAnnuleReporte_CheckedChanged);
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(403, 48);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(300, 23);
            this.cmbSuccursale.TabIndex = 109;
            // 
            // lblSuccursale
            // 
            this.lblSuccursale.AutoSize = true;
            this.lblSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccursale.Location = new System.Drawing.Point(400, 30);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Size = new System.Drawing.Size(304, 15);
            this.lblSuccursale.TabIndex = 108;
            this.lblSuccursale.Text = "À quel emplacement le stock sera-t-il ramassé";
            // 
            // chkExclureTransactionAssocier
            // 
            this.chkExclureTransactionAssocier.AutoSize = true;
            this.chkExclureTransactionAssocier.Location = new System.Drawing.Point(953, 67);
            this.chkExclureTransactionAssocier.Name = "chkExclureTransactionAssocier";
            this.chkExclureTransactionAssocier.Size = new System.Drawing.Size(265, 19);
            this.chkExclureTransactionAssocier.TabIndex = 110;
            this.chkExclureTransactionAssocier.TabStop = false;
            this.chkExclureTransactionAssocier.Text = "Exclure l'horaire des transactions associées";
            this.chkExclureTransactionAssocier.UseVisualStyleBackColor = true;
            this.chkExclureTransactionAssocier.CheckedChanged += new System.EventHandler(this.chkExclureTransactionAssocier_CheckedChanged);
            // 
            // lblTransactionAssocier
            // 
            this.lblTransactionAssocier.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblTransactionAssocier.Location = new System.Drawing.Point(950, 45);
            this.lblTransactionAssocier.Name = "lblTransactionAssocier";
            this.lblTransactionAssocier.Size = new System.Drawing.Size(140, 19);
            this.lblTransactionAssocier.TabIndex = 111;
            this.lblTransactionAssocier.Text = "Transactions associées";
            this.lblTransactionAssocier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvOccurences
            // 
            this.dgvOccurences.AllowUserToAddRows = false;
            this.dgvOccurences.AllowUserToDeleteRows = false;
            this.dgvOccurences.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvOccurences.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOccurences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOccurences.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvOccurences.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvOccurences.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOccurences.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOccurences.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOccurences.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOccurences.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompteur,
            this.ColFourn,
            this.ColStatut,
            this.ColDate,
            this.ColLivraison,
            this.ColTemps,
            this.ColModeLiv,
            this.ColCommentaire,
            this.ColTypeHoraire,
            this.ColDernierChangement,
            this.ColAffAssignation});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOccurences.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOccurences.EnableHeadersVisualStyles = false;
            this.dgvOccurences.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvOccurences.Location = new System.Drawing.Point(12, 116);
            this.dgvOccurences.MultiSelect = false;
            this.dgvOccurences.Name = "dgvOccurences";
            this.dgvOccurences.ReadOnly = true;
            this.dgvOccurences.RowHeadersVisible = false;
            this.dgvOccurences.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvOccurences.Size = new System.Drawing.Size(1224, 639);
            this.dgvOccurences.TabIndex = 103;
            this.dgvOccurences.TabStop = false;
            this.dgvOccurences.VirtualMode = true;
            this.dgvOccurences.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOccurences_CellClick);
            this.dgvOccurences.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvOccurences_CellFormatting);
            this.dgvOccurences.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvOccurences_CellValueNeeded);
            this.dgvOccurences.DoubleClick += new System.EventHandler(this.dgvOccurences_DoubleClick);
            // 
            // ColCompteur
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColCompteur.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCompteur.HeaderText = "";
            this.ColCompteur.Name = "ColCompteur";
            this.ColCompteur.ReadOnly = true;
            this.ColCompteur.Width = 30;
            // 
            // ColFourn
            // 
            this.ColFourn.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.FS;
            this.ColFourn.Name = "ColFourn";
            this.ColFourn.ReadOnly = true;
            this.ColFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFourn.Width = 160;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.Statut;
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStatut.Width = 120;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.DateAssignation;
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDate.Width = 110;
            // 
            // ColLivraison
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColLivraison.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColLivraison.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.Livraison;
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColTemps
            // 
            this.ColTemps.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.TempsRes;
            this.ColTemps.Name = "ColTemps";
            this.ColTemps.ReadOnly = true;
            this.ColTemps.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTemps.Width = 120;
            // 
            // ColModeLiv
            // 
            this.ColModeLiv.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.ModeLiv;
            this.ColModeLiv.Name = "ColModeLiv";
            this.ColModeLiv.ReadOnly = true;
            this.ColModeLiv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColModeLiv.Visible = false;
            this.ColModeLiv.Width = 160;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCommentaire.HeaderText = "Expédié à / Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            this.ColCommentaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColTypeHoraire
            // 
            this.ColTypeHoraire.HeaderText = "Type de l'horaire";
            this.ColTypeHoraire.Name = "ColTypeHoraire";
            this.ColTypeHoraire.ReadOnly = true;
            this.ColTypeHoraire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDernierChangement
            // 
            this.ColDernierChangement.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.ModifieLe;
            this.ColDernierChangement.Name = "ColDernierChangement";
            this.ColDernierChangement.ReadOnly = true;
            this.ColDernierChangement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDernierChangement.Width = 110;
            // 
            // ColAffAssignation
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = null;
            this.ColAffAssignation.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColAffAssignation.HeaderText = "";
            this.ColAffAssignation.Name = "ColAffAssignation";
            this.ColAffAssignation.ReadOnly = true;
            this.ColAffAssignation.Width = 30;
            // 
            // frmLstOccurences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 767);
            this.Controls.Add(this.lblTransactionAssocier);
            this.Controls.Add(this.chkExclureTransactionAssocier);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.lblSuccursale);
            this.Controls.Add(this.chkAfficherAnnuleReporte);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblRef);
            this.Controls.Add(this.dgvOccurences);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.lblMsg);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLstOccurences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.frmLstOccurences_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOccurences)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qbtnQuitter;
        private Qios.DevSuite.Components.QToolItem qnouvelleAssignation;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvOccurences;
        private Qios.DevSuite.Components.QToolItem qImprimer;
        private System.Windows.Forms.Label lblRef;
        private System.Windows.Forms.Label lblClient;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.CheckBox chkAfficherAnnuleReporte;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label lblSuccursale;
        private System.Windows.Forms.CheckBox chkExclureTransactionAssocier;
        private System.Windows.Forms.Label lblTransactionAssocier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTemps;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeLiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeHoraire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDernierChangement;
        private System.Windows.Forms.DataGridViewImageColumn ColAffAssignation;
    }
}
