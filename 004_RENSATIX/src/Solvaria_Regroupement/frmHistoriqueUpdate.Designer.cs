namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmHistoriqueUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistoriqueUpdate));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImpression = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblTypeMiseJour = new System.Windows.Forms.Label();
            this.lblDateEntreeVigueur = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.pnlPages = new RENSATIX.Flickering.CustomPanel();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.btnSuivant = new System.Windows.Forms.Button();
            this.btnPrecedent = new System.Windows.Forms.Button();
            this.lblTotalPage = new System.Windows.Forms.Label();
            this.pnlPromotion = new RENSATIX.Flickering.CustomPanel();
            this.lblFinPrixCoutant = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblFinPrixVendant = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlDescription = new RENSATIX.Flickering.CustomPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.dgvProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColEtiquette = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSolvaria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionFr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionAn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPDSF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetire = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColDiscontinue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColLongueur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLargeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEpaisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPoids = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUmPoids = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCouleur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCollection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNbrUnite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUniteAchat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColControleQteVendue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPcTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnMultipleDe = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColCup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBoiteParPalette = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColHorsProgramme = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColConceptF = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColNonTaxable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
            this.pnlPages.SuspendLayout();
            this.pnlPromotion.SuspendLayout();
            this.pnlDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            this.SuspendLayout();
            // 
            // qrAppelService
            // 
            this.qrAppelService.Location = new System.Drawing.Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new System.Drawing.Size(1238, 28);
            this.qrAppelService.TabIndex = 15;
            this.qrAppelService.Text = "Historique des mises à jours de prix";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.qtbASQuitter.Location = new System.Drawing.Point(0, 28);
            this.qtbASQuitter.MaximumSize = new System.Drawing.Size(360, 30);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(360, 30);
            this.qtbASQuitter.TabIndex = 16;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmImpression});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = Strings.en_CA.AppelDeService.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmImpression
            // 
            this.qitmImpression.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImpression.Icon")));
            this.qitmImpression.Title = "Imprimer l'étiquette des produits sélectionnés";
            this.qitmImpression.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImpression_MenuItemActivated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 15);
            this.label2.TabIndex = 287;
            this.label2.Text = "Type de mise à jour";
            // 
            // lblTypeMiseJour
            // 
            this.lblTypeMiseJour.AutoEllipsis = true;
            this.lblTypeMiseJour.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblTypeMiseJour.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTypeMiseJour.Location = new System.Drawing.Point(171, 67);
            this.lblTypeMiseJour.Name = "lblTypeMiseJour";
            this.lblTypeMiseJour.Size = new System.Drawing.Size(189, 23);
            this.lblTypeMiseJour.TabIndex = 312;
            this.lblTypeMiseJour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateEntreeVigueur
            // 
            this.lblDateEntreeVigueur.AutoEllipsis = true;
            this.lblDateEntreeVigueur.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblDateEntreeVigueur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDateEntreeVigueur.Location = new System.Drawing.Point(171, 96);
            this.lblDateEntreeVigueur.Name = "lblDateEntreeVigueur";
            this.lblDateEntreeVigueur.Size = new System.Drawing.Size(189, 23);
            this.lblDateEntreeVigueur.TabIndex = 314;
            this.lblDateEntreeVigueur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 15);
            this.label3.TabIndex = 313;
            this.label3.Text = "Date d'entrée en vigueur";
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // pnlPages
            // 
            this.pnlPages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPages.Controls.Add(this.txtPage);
            this.pnlPages.Controls.Add(this.btnSuivant);
            this.pnlPages.Controls.Add(this.btnPrecedent);
            this.pnlPages.Controls.Add(this.lblTotalPage);
            this.pnlPages.Location = new System.Drawing.Point(1092, 705);
            this.pnlPages.Name = "pnlPages";
            this.pnlPages.Size = new System.Drawing.Size(134, 29);
            this.pnlPages.TabIndex = 324;
            // 
            // txtPage
            // 
            this.txtPage.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPage.Location = new System.Drawing.Point(30, 5);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(43, 21);
            this.txtPage.TabIndex = 1;
            this.txtPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPage_KeyDown);
            this.txtPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPage_KeyPress);
            this.txtPage.Validating += new System.ComponentModel.CancelEventHandler(this.txtPage_Validating);
            // 
            // btnSuivant
            // 
            this.btnSuivant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSuivant.Enabled = false;
            this.btnSuivant.FlatAppearance.BorderSize = 0;
            this.btnSuivant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuivant.Image = ((System.Drawing.Image)(resources.GetObject("btnSuivant.Image")));
            this.btnSuivant.Location = new System.Drawing.Point(115, 7);
            this.btnSuivant.Name = "btnSuivant";
            this.btnSuivant.Size = new System.Drawing.Size(16, 16);
            this.btnSuivant.TabIndex = 319;
            this.btnSuivant.TabStop = false;
            this.btnSuivant.UseVisualStyleBackColor = true;
            this.btnSuivant.Click += new System.EventHandler(this.btnSuivant_Click);
            // 
            // btnPrecedent
            // 
            this.btnPrecedent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrecedent.Enabled = false;
            this.btnPrecedent.FlatAppearance.BorderSize = 0;
            this.btnPrecedent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrecedent.Image = ((System.Drawing.Image)(resources.GetObject("btnPrecedent.Image")));
            this.btnPrecedent.Location = new System.Drawing.Point(4, 7);
            this.btnPrecedent.Name = "btnPrecedent";
            this.btnPrecedent.Size = new System.Drawing.Size(16, 16);
            this.btnPrecedent.TabIndex = 320;
            this.btnPrecedent.TabStop = false;
            this.btnPrecedent.UseVisualStyleBackColor = true;
            this.btnPrecedent.Click += new System.EventHandler(this.btnPrecedent_Click);
            // 
            // lblTotalPage
            // 
            this.lblTotalPage.AutoSize = true;
            this.lblTotalPage.Location = new System.Drawing.Point(75, 8);
            this.lblTotalPage.Name = "lblTotalPage";
            this.lblTotalPage.Size = new System.Drawing.Size(27, 15);
            this.lblTotalPage.TabIndex = 321;
            this.lblTotalPage.Text = "/ 10";
            // 
            // pnlPromotion
            // 
            this.pnlPromotion.Controls.Add(this.lblFinPrixCoutant);
            this.pnlPromotion.Controls.Add(this.label4);
            this.pnlPromotion.Controls.Add(this.lblFinPrixVendant);
            this.pnlPromotion.Controls.Add(this.label7);
            this.pnlPromotion.Location = new System.Drawing.Point(366, 49);
            this.pnlPromotion.Name = "pnlPromotion";
            this.pnlPromotion.Size = new System.Drawing.Size(412, 85);
            this.pnlPromotion.TabIndex = 318;
            // 
            // lblFinPrixCoutant
            // 
            this.lblFinPrixCoutant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFinPrixCoutant.AutoEllipsis = true;
            this.lblFinPrixCoutant.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblFinPrixCoutant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFinPrixCoutant.Location = new System.Drawing.Point(172, 46);
            this.lblFinPrixCoutant.Name = "lblFinPrixCoutant";
            this.lblFinPrixCoutant.Size = new System.Drawing.Size(189, 23);
            this.lblFinPrixCoutant.TabIndex = 318;
            this.lblFinPrixCoutant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 15);
            this.label4.TabIndex = 317;
            this.label4.Text = "Fin du prix coûtant";
            // 
            // lblFinPrixVendant
            // 
            this.lblFinPrixVendant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFinPrixVendant.AutoEllipsis = true;
            this.lblFinPrixVendant.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblFinPrixVendant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFinPrixVendant.Location = new System.Drawing.Point(172, 18);
            this.lblFinPrixVendant.Name = "lblFinPrixVendant";
            this.lblFinPrixVendant.Size = new System.Drawing.Size(189, 23);
            this.lblFinPrixVendant.TabIndex = 316;
            this.lblFinPrixVendant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 15);
            this.label7.TabIndex = 315;
            this.label7.Text = "Fin de la promotion";
            // 
            // pnlDescription
            // 
            this.pnlDescription.Controls.Add(this.label5);
            this.pnlDescription.Controls.Add(this.lblDescription);
            this.pnlDescription.Location = new System.Drawing.Point(784, 49);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Size = new System.Drawing.Size(412, 85);
            this.pnlDescription.TabIndex = 317;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 15);
            this.label5.TabIndex = 315;
            this.label5.Text = "Description";
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescription.Location = new System.Drawing.Point(82, 18);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(307, 52);
            this.lblDescription.TabIndex = 316;
            // 
            // dgvProduits
            // 
            this.dgvProduits.AllowUserToAddRows = false;
            this.dgvProduits.AllowUserToDeleteRows = false;
            this.dgvProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduits.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColEtiquette,
            this.ColCode,
            this.ColSolvaria,
            this.ColDescriptionFr,
            this.ColDescriptionAn,
            this.ColCategorie,
            this.ColFournisseur,
            this.ColUM,
            this.ColCout,
            this.ColPDSF,
            this.ColPrix,
            this.ColRetire,
            this.ColDiscontinue,
            this.ColLongueur,
            this.ColLargeur,
            this.ColEpaisseur,
            this.ColPoids,
            this.ColUmPoids,
            this.ColCouleur,
            this.ColStyle,
            this.ColCollection,
            this.ColNbrUnite,
            this.ColUniteAchat,
            this.ColControleQteVendue,
            this.ColPcTotal,
            this.ColEnMultipleDe,
            this.ColCup,
            this.ColBoiteParPalette,
            this.ColHorsProgramme,
            this.ColConceptF,
            this.ColNonTaxable});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduits.EnableHeadersVisualStyles = false;
            this.dgvProduits.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.Location = new System.Drawing.Point(8, 140);
            this.dgvProduits.MultiSelect = false;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.ReadOnly = true;
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduits.Size = new System.Drawing.Size(1222, 561);
            this.dgvProduits.TabIndex = 285;
            this.dgvProduits.TabStop = false;
            this.dgvProduits.VirtualMode = true;
            this.dgvProduits.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduits_CellContentClick);
            this.dgvProduits.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduits_CellFormatting);
            this.dgvProduits.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduits_CellPainting);
            this.dgvProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValueNeeded);
            this.dgvProduits.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduits_ColumnHeaderMouseClick);
            this.dgvProduits.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduits_ColumnHeaderMouseDoubleClick);
            // 
            // ColEtiquette
            // 
            this.ColEtiquette.HeaderText = "Etiquette";
            this.ColEtiquette.Name = "ColEtiquette";
            this.ColEtiquette.ReadOnly = true;
            this.ColEtiquette.Width = 30;
            // 
            // ColCode
            // 
            this.ColCode.HeaderText = "Code produit";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 120;
            // 
            // ColSolvaria
            // 
            this.ColSolvaria.HeaderText = "Numéro produit acomba";
            this.ColSolvaria.Name = "ColSolvaria";
            this.ColSolvaria.ReadOnly = true;
            this.ColSolvaria.Visible = false;
            this.ColSolvaria.Width = 120;
            // 
            // ColDescriptionFr
            // 
            this.ColDescriptionFr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionFr.HeaderText = "Description française";
            this.ColDescriptionFr.MinimumWidth = 200;
            this.ColDescriptionFr.Name = "ColDescriptionFr";
            this.ColDescriptionFr.ReadOnly = true;
            // 
            // ColDescriptionAn
            // 
            this.ColDescriptionAn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionAn.HeaderText = "Description Anglaise";
            this.ColDescriptionAn.MinimumWidth = 200;
            this.ColDescriptionAn.Name = "ColDescriptionAn";
            this.ColDescriptionAn.ReadOnly = true;
            // 
            // ColCategorie
            // 
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            this.ColCategorie.Width = 130;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.HeaderText = "Fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            this.ColFournisseur.Width = 130;
            // 
            // ColUM
            // 
            this.ColUM.HeaderText = "Unité mes.";
            this.ColUM.Name = "ColUM";
            this.ColUM.ReadOnly = true;
            this.ColUM.Width = 70;
            // 
            // ColCout
            // 
            this.ColCout.HeaderText = "Coûtant";
            this.ColCout.Name = "ColCout";
            this.ColCout.ReadOnly = true;
            this.ColCout.Width = 90;
            // 
            // ColPDSF
            // 
            this.ColPDSF.HeaderText = "PDSF";
            this.ColPDSF.Name = "ColPDSF";
            this.ColPDSF.ReadOnly = true;
            this.ColPDSF.Width = 90;
            // 
            // ColPrix
            // 
            this.ColPrix.HeaderText = "Prix de détail";
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.ReadOnly = true;
            this.ColPrix.Width = 90;
            // 
            // ColRetire
            // 
            this.ColRetire.HeaderText = "Retiré";
            this.ColRetire.Name = "ColRetire";
            this.ColRetire.ReadOnly = true;
            this.ColRetire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColRetire.Width = 60;
            // 
            // ColDiscontinue
            // 
            this.ColDiscontinue.HeaderText = "Discontinué";
            this.ColDiscontinue.Name = "ColDiscontinue";
            this.ColDiscontinue.ReadOnly = true;
            this.ColDiscontinue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColDiscontinue.Width = 60;
            // 
            // ColLongueur
            // 
            this.ColLongueur.HeaderText = "Longueur";
            this.ColLongueur.Name = "ColLongueur";
            this.ColLongueur.ReadOnly = true;
            // 
            // ColLargeur
            // 
            this.ColLargeur.HeaderText = "Largeur";
            this.ColLargeur.Name = "ColLargeur";
            this.ColLargeur.ReadOnly = true;
            // 
            // ColEpaisseur
            // 
            this.ColEpaisseur.HeaderText = "Épaisseur";
            this.ColEpaisseur.Name = "ColEpaisseur";
            this.ColEpaisseur.ReadOnly = true;
            // 
            // ColPoids
            // 
            this.ColPoids.HeaderText = "Poids";
            this.ColPoids.Name = "ColPoids";
            this.ColPoids.ReadOnly = true;
            // 
            // ColUmPoids
            // 
            this.ColUmPoids.HeaderText = "U.M. (poids)";
            this.ColUmPoids.Name = "ColUmPoids";
            this.ColUmPoids.ReadOnly = true;
            // 
            // ColCouleur
            // 
            this.ColCouleur.HeaderText = "Couleur";
            this.ColCouleur.Name = "ColCouleur";
            this.ColCouleur.ReadOnly = true;
            // 
            // ColStyle
            // 
            this.ColStyle.HeaderText = "Style";
            this.ColStyle.Name = "ColStyle";
            this.ColStyle.ReadOnly = true;
            this.ColStyle.Width = 120;
            // 
            // ColCollection
            // 
            this.ColCollection.HeaderText = "Collection";
            this.ColCollection.Name = "ColCollection";
            this.ColCollection.ReadOnly = true;
            this.ColCollection.Width = 120;
            // 
            // ColNbrUnite
            // 
            this.ColNbrUnite.HeaderText = "Nbre d'unité / Emballage";
            this.ColNbrUnite.Name = "ColNbrUnite";
            this.ColNbrUnite.ReadOnly = true;
            this.ColNbrUnite.Width = 80;
            // 
            // ColUniteAchat
            // 
            this.ColUniteAchat.HeaderText = "Emballage";
            this.ColUniteAchat.Name = "ColUniteAchat";
            this.ColUniteAchat.ReadOnly = true;
            this.ColUniteAchat.Width = 120;
            // 
            // ColControleQteVendue
            // 
            this.ColControleQteVendue.HeaderText = "Contrôle de la qté vendue";
            this.ColControleQteVendue.Name = "ColControleQteVendue";
            this.ColControleQteVendue.ReadOnly = true;
            // 
            // ColPcTotal
            // 
            this.ColPcTotal.HeaderText = "Qté total (Ex: en pied carré ou pied linéaire)";
            this.ColPcTotal.Name = "ColPcTotal";
            this.ColPcTotal.ReadOnly = true;
            // 
            // ColEnMultipleDe
            // 
            this.ColEnMultipleDe.HeaderText = "En multiple de";
            this.ColEnMultipleDe.Name = "ColEnMultipleDe";
            this.ColEnMultipleDe.ReadOnly = true;
            // 
            // ColCup
            // 
            this.ColCup.HeaderText = "Cup / Code barre";
            this.ColCup.Name = "ColCup";
            this.ColCup.ReadOnly = true;
            // 
            // ColBoiteParPalette
            // 
            this.ColBoiteParPalette.HeaderText = "Boîte(s) par palette";
            this.ColBoiteParPalette.Name = "ColBoiteParPalette";
            this.ColBoiteParPalette.ReadOnly = true;
            // 
            // ColHorsProgramme
            // 
            this.ColHorsProgramme.HeaderText = "Hors programme";
            this.ColHorsProgramme.Name = "ColHorsProgramme";
            this.ColHorsProgramme.ReadOnly = true;
            // 
            // ColConceptF
            // 
            this.ColConceptF.HeaderText = "Concept F";
            this.ColConceptF.Name = "ColConceptF";
            this.ColConceptF.ReadOnly = true;
            // 
            // ColNonTaxable
            // 
            this.ColNonTaxable.HeaderText = "Non taxable";
            this.ColNonTaxable.Name = "ColNonTaxable";
            this.ColNonTaxable.ReadOnly = true;
            // 
            // frmHistoriqueUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 734);
            this.Controls.Add(this.pnlPages);
            this.Controls.Add(this.qtbASQuitter);
            this.Controls.Add(this.pnlPromotion);
            this.Controls.Add(this.pnlDescription);
            this.Controls.Add(this.lblDateEntreeVigueur);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTypeMiseJour);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvProduits);
            this.Controls.Add(this.qrAppelService);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmHistoriqueUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Historique des mises à jours de prix";
            this.Shown += new System.EventHandler(this.frmHistoriqueUpdate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
            this.pnlPages.ResumeLayout(false);
            this.pnlPages.PerformLayout();
            this.pnlPromotion.ResumeLayout(false);
            this.pnlPromotion.PerformLayout();
            this.pnlDescription.ResumeLayout(false);
            this.pnlDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduits;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTypeMiseJour;
        private System.Windows.Forms.Label lblDateEntreeVigueur;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label5;
        private RENSATIX.Flickering.CustomPanel pnlDescription;
        private Qios.DevSuite.Components.QToolItem qitmImpression;
        private RENSATIX.Flickering.CustomPanel pnlPromotion;
        private System.Windows.Forms.Label lblFinPrixCoutant;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblFinPrixVendant;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.Button btnPrecedent;
        private System.Windows.Forms.Button btnSuivant;
        private System.Windows.Forms.Label lblTotalPage;
        private System.Windows.Forms.TextBox txtPage;
        private RENSATIX.Flickering.CustomPanel pnlPages;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColEtiquette;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSolvaria;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionFr;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionAn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCout;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPDSF;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColRetire;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColDiscontinue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLongueur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLargeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEpaisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPoids;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUmPoids;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCouleur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStyle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCollection;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNbrUnite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUniteAchat;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColControleQteVendue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPcTotal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColEnMultipleDe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBoiteParPalette;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColHorsProgramme;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColConceptF;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColNonTaxable;
    }
}
