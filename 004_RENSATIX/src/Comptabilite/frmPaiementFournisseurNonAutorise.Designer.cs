namespace RENSATIX.Comptabilite
{
    partial class frmPaiementFournisseurNonAutorise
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPaiementFournisseurNonAutorise));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAutoriser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColTypePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.txtPaiement = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtMontant = new System.Windows.Forms.TextBox();
            this.txtEscompte = new System.Windows.Forms.TextBox();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.cmbModePaiement = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(994, 28);
            this.qRibbonCaption1.TabIndex = 46;
            this.qRibbonCaption1.Text = "Paiements fournisseur en attente d'autorisation";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(254, 30);
            this.qToolBar1.TabIndex = 53;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmAutoriser});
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
            // qitmAutoriser
            // 
            this.qitmAutoriser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAutoriser.Icon")));
            this.qitmAutoriser.Title = "Autoriser";
            this.qitmAutoriser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAutoriser_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPaiements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPaiements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTypePaiement,
            this.ColFournisseur,
            this.ColPaiement,
            this.ColDate,
            this.ColModePaiement,
            this.ColDescription,
            this.ColMontant,
            this.ColEscompte,
            this.ColUsager,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPaiements.EnableHeadersVisualStyles = false;
            this.dgvPaiements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.Location = new System.Drawing.Point(12, 101);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPaiements.Size = new System.Drawing.Size(970, 621);
            this.dgvPaiements.TabIndex = 0;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiements_CellClick);
            this.dgvPaiements.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPaiements_CellPainting);
            this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            this.dgvPaiements.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValuePushed);
            this.dgvPaiements.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseClick);
            this.dgvPaiements.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseDoubleClick);
            // 
            // ColTypePaiement
            // 
            this.ColTypePaiement.HeaderText = "Type";
            this.ColTypePaiement.Name = "ColTypePaiement";
            this.ColTypePaiement.ReadOnly = true;
            this.ColTypePaiement.Width = 80;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColFournisseur.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColFournisseur.HeaderText = "Fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            // 
            // ColPaiement
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColPaiement.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColPaiement.HeaderText = "Paiement";
            this.ColPaiement.Name = "ColPaiement";
            this.ColPaiement.ReadOnly = true;
            this.ColPaiement.Width = 70;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 80;
            // 
            // ColModePaiement
            // 
            this.ColModePaiement.HeaderText = "Mode de paiement";
            this.ColModePaiement.Name = "ColModePaiement";
            this.ColModePaiement.ReadOnly = true;
            this.ColModePaiement.Width = 120;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColMontant
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMontant.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColMontant.HeaderText = "Montant";
            this.ColMontant.Name = "ColMontant";
            this.ColMontant.ReadOnly = true;
            this.ColMontant.Width = 90;
            // 
            // ColEscompte
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColEscompte.HeaderText = "Escompte";
            this.ColEscompte.Name = "ColEscompte";
            this.ColEscompte.ReadOnly = true;
            this.ColEscompte.Width = 70;
            // 
            // ColUsager
            // 
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(12, 76);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(77, 23);
            this.cmbType.TabIndex = 0;
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(91, 76);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(163, 21);
            this.txtFournisseur.TabIndex = 1;
            // 
            // txtPaiement
            // 
            this.txtPaiement.Location = new System.Drawing.Point(256, 76);
            this.txtPaiement.Name = "txtPaiement";
            this.txtPaiement.Size = new System.Drawing.Size(68, 21);
            this.txtPaiement.TabIndex = 2;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(326, 76);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(78, 21);
            this.txtDate.TabIndex = 3;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(526, 76);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(163, 21);
            this.txtDescription.TabIndex = 5;
            // 
            // txtMontant
            // 
            this.txtMontant.Location = new System.Drawing.Point(691, 76);
            this.txtMontant.Name = "txtMontant";
            this.txtMontant.Size = new System.Drawing.Size(88, 21);
            this.txtMontant.TabIndex = 6;
            this.txtMontant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtEscompte
            // 
            this.txtEscompte.Location = new System.Drawing.Point(781, 76);
            this.txtEscompte.Name = "txtEscompte";
            this.txtEscompte.Size = new System.Drawing.Size(68, 21);
            this.txtEscompte.TabIndex = 7;
            this.txtEscompte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUsager
            // 
            this.txtUsager.Location = new System.Drawing.Point(851, 76);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(100, 21);
            this.txtUsager.TabIndex = 8;
            // 
            // cmbModePaiement
            // 
            this.cmbModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiement.FormattingEnabled = true;
            this.cmbModePaiement.Location = new System.Drawing.Point(406, 76);
            this.cmbModePaiement.Name = "cmbModePaiement";
            this.cmbModePaiement.Size = new System.Drawing.Size(118, 23);
            this.cmbModePaiement.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(332, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 54;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // frmPaiementFournisseurNonAutorise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 734);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbModePaiement);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.txtEscompte);
            this.Controls.Add(this.txtMontant);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtPaiement);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.dgvPaiements);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPaiementFournisseurNonAutorise";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paiements fournisseur en attente d'autorisation";
            this.Shown += new System.EventHandler(this.frmPaiementFournisseurNonAutorise_Shown);
            this.SizeChanged += new System.EventHandler(this.frmPaiementFournisseurNonAutorise_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmAutoriser;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEscompte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.TextBox txtPaiement;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtMontant;
        private System.Windows.Forms.TextBox txtEscompte;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.ComboBox cmbModePaiement;
        private System.Windows.Forms.Label label1;
    }
}
