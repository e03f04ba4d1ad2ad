namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmSelectionMarchands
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionMarchands));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbBoutons = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderChamps = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtAdresse = new System.Windows.Forms.TextBox();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.txtTri = new System.Windows.Forms.TextBox();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.dgvMarchand = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAdresse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRensatixID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtRensatixId = new System.Windows.Forms.TextBox();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.chkClientSansLicences = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarchand)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(918, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "Sélectionner les marchands";
            // 
            // qtbBoutons
            // 
            this.qtbBoutons.Configuration.CanClose = false;
            this.qtbBoutons.Configuration.CanCustomize = false;
            this.qtbBoutons.Configuration.CanMove = false;
            this.qtbBoutons.Location = new System.Drawing.Point(-2, 27);
            this.qtbBoutons.Name = "qtbBoutons";
            this.qtbBoutons.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbBoutons.RequestedPosition = 2;
            this.qtbBoutons.RowIndex = 0;
            this.qtbBoutons.Size = new System.Drawing.Size(293, 30);
            this.qtbBoutons.TabIndex = 9;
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
            this.qitmQuitter.Title = Strings.en_CA.RechercheUsagers.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderChamps
            // 
            this.qitmViderChamps.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderChamps.Icon")));
            this.qitmViderChamps.Title = Strings.en_CA.RechercheUsagers.ViderEcran;
            this.qitmViderChamps.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderChamps_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = Strings.en_CA.RechercheUsagers.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // txtAdresse
            // 
            this.txtAdresse.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAdresse.Location = new System.Drawing.Point(579, 84);
            this.txtAdresse.Name = "txtAdresse";
            this.txtAdresse.Size = new System.Drawing.Size(296, 21);
            this.txtAdresse.TabIndex = 14;
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Location = new System.Drawing.Point(281, 84);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(292, 21);
            this.txtNom.TabIndex = 13;
            // 
            // txtTri
            // 
            this.txtTri.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTri.Location = new System.Drawing.Point(119, 84);
            this.txtTri.Name = "txtTri";
            this.txtTri.Size = new System.Drawing.Size(156, 21);
            this.txtTri.TabIndex = 12;
            // 
            // txtNumero
            // 
            this.txtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Location = new System.Drawing.Point(16, 84);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(97, 21);
            this.txtNumero.TabIndex = 11;
            // 
            // dgvMarchand
            // 
            this.dgvMarchand.AllowUserToAddRows = false;
            this.dgvMarchand.AllowUserToDeleteRows = false;
            this.dgvMarchand.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvMarchand.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMarchand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMarchand.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvMarchand.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvMarchand.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMarchand.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMarchand.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMarchand.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarchand.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColTri,
            this.ColNom,
            this.ColAdresse,
            this.ColRensatixID,
            this.ColSelection});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMarchand.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMarchand.EnableHeadersVisualStyles = false;
            this.dgvMarchand.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvMarchand.Location = new System.Drawing.Point(14, 114);
            this.dgvMarchand.MultiSelect = false;
            this.dgvMarchand.Name = "dgvMarchand";
            this.dgvMarchand.ReadOnly = true;
            this.dgvMarchand.RowHeadersVisible = false;
            this.dgvMarchand.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMarchand.Size = new System.Drawing.Size(892, 575);
            this.dgvMarchand.TabIndex = 10;
            this.dgvMarchand.TabStop = false;
            this.dgvMarchand.VirtualMode = true;
            this.dgvMarchand.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMarchand_CellContentClick);
            this.dgvMarchand.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMarchand_CellMouseDoubleClick);
            this.dgvMarchand.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvMarchand_CellPainting);
            this.dgvMarchand.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvMarchand_CellValueNeeded);
            this.dgvMarchand.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMarchand_ColumnHeaderMouseClick);
            this.dgvMarchand.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMarchand_ColumnHeaderMouseDoubleClick);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColTri
            // 
            this.ColTri.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTri.FillWeight = 15F;
            this.ColTri.HeaderText = "Clé de tri";
            this.ColTri.Name = "ColTri";
            this.ColTri.ReadOnly = true;
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.FillWeight = 27.5F;
            this.ColNom.HeaderText = "Nom";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColAdresse
            // 
            this.ColAdresse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColAdresse.FillWeight = 27.5F;
            this.ColAdresse.HeaderText = "Adresse";
            this.ColAdresse.Name = "ColAdresse";
            this.ColAdresse.ReadOnly = true;
            // 
            // ColRensatixID
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColRensatixID.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColRensatixID.HeaderText = "Identifiant Rensatix";
            this.ColRensatixID.Name = "ColRensatixID";
            this.ColRensatixID.ReadOnly = true;
            this.ColRensatixID.Visible = false;
            // 
            // ColSelection
            // 
            this.ColSelection.HeaderText = "";
            this.ColSelection.Name = "ColSelection";
            this.ColSelection.ReadOnly = true;
            this.ColSelection.Width = 30;
            // 
            // txtRensatixId
            // 
            this.txtRensatixId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRensatixId.Location = new System.Drawing.Point(16, 60);
            this.txtRensatixId.Name = "txtRensatixId";
            this.txtRensatixId.Size = new System.Drawing.Size(97, 21);
            this.txtRensatixId.TabIndex = 16;
            this.txtRensatixId.Visible = false;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // chkClientSansLicences
            // 
            this.chkClientSansLicences.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkClientSansLicences.AutoSize = true;
            this.chkClientSansLicences.Location = new System.Drawing.Point(564, 39);
            this.chkClientSansLicences.Name = "chkClientSansLicences";
            this.chkClientSansLicences.Size = new System.Drawing.Size(347, 19);
            this.chkClientSansLicences.TabIndex = 17;
            this.chkClientSansLicences.Text = "Afficher les marchands sans licences Acomba ou Rensatix";
            this.chkClientSansLicences.UseVisualStyleBackColor = true;
            this.chkClientSansLicences.Visible = false;
            this.chkClientSansLicences.CheckedChanged += new System.EventHandler(this.chkClientSansLicences_CheckedChanged);
            // 
            // frmSelectionMarchands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 698);
            this.Controls.Add(this.chkClientSansLicences);
            this.Controls.Add(this.txtRensatixId);
            this.Controls.Add(this.txtAdresse);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.txtTri);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.dgvMarchand);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbBoutons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSelectionMarchands";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélectionner les marchands";
            this.Shown += new System.EventHandler(this.frmSelectionMarchands_Shown);
            this.SizeChanged += new System.EventHandler(this.frmSelectionMarchands_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            // Branché une fois les colonnes nommées : Mono ajuste les largeurs dès leur réglage, malgré BeginInit.
            this.dgvMarchand.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvMarchand_ColumnWidthChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarchand)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qtbBoutons;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderChamps;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.TextBox txtAdresse;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.TextBox txtTri;
        private System.Windows.Forms.TextBox txtNumero;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvMarchand;
        private System.Windows.Forms.TextBox txtRensatixId;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.CheckBox chkClientSansLicences;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTri;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAdresse;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRensatixID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelection;
    }
}
