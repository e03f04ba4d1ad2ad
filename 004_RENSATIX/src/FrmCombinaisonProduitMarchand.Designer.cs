namespace RENSATIX
{
    partial class frmCombinaisonProduitMarchand
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCombinaison));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblCombinaison = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProduit = new System.Windows.Forms.TextBox();
            this.btnRechercherProduit = new System.Windows.Forms.Button();
            this.lblProduit = new System.Windows.Forms.Label();
            this.btnHelpProduit = new System.Windows.Forms.Button();
            this.txtCout = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPrix = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPoid = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbPoid = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSynchro = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lstViewImgEnLigne = new System.Windows.Forms.ListView();
            this.imgLstPhotoEnLigne = new System.Windows.Forms.ImageList(this.components);
            this.btnAjouterImage = new Qios.DevSuite.Components.QButton();
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSupprimerPhoto = new System.Windows.Forms.ToolStripMenuItem();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAjouterCaracteristique = new Qios.DevSuite.Components.QButton();
            this.dgvCaracteristique = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCaracteristique = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurFrCarac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurAnCarac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerCaracteristique = new System.Windows.Forms.DataGridViewImageColumn();
            this.lblOrdreEnregistre = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCaracteristique)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(803, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "Combinaison";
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
            this.qToolBar1.Size = new System.Drawing.Size(167, 30);
            this.qToolBar1.TabIndex = 3;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmEnregistrer});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.ConsultationEtAjustement.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = RENSATIX.Strings.en_CA.ConsultationEtAjustement.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Combinaison :";
            // 
            // lblCombinaison
            // 
            this.lblCombinaison.AutoSize = true;
            this.lblCombinaison.Location = new System.Drawing.Point(127, 82);
            this.lblCombinaison.Name = "lblCombinaison";
            this.lblCombinaison.Size = new System.Drawing.Size(0, 15);
            this.lblCombinaison.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "Produit";
            // 
            // txtProduit
            // 
            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Location = new System.Drawing.Point(74, 132);
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(222, 21);
            this.txtProduit.TabIndex = 7;
            this.txtProduit.Validating += new System.ComponentModel.CancelEventHandler(this.txtProduit_Validating);
            // 
            // btnRechercherProduit
            // 
            this.btnRechercherProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherProduit.FlatAppearance.BorderSize = 0;
            this.btnRechercherProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherProduit.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherProduit.Location = new System.Drawing.Point(302, 131);
            this.btnRechercherProduit.Name = "btnRechercherProduit";
            this.btnRechercherProduit.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherProduit.TabIndex = 8;
            this.btnRechercherProduit.TabStop = false;
            this.btnRechercherProduit.UseVisualStyleBackColor = true;
            this.btnRechercherProduit.Click += new System.EventHandler(this.btnRechercherProduit_Click);
            // 
            // lblProduit
            // 
            this.lblProduit.AutoEllipsis = true;
            this.lblProduit.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblProduit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProduit.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblProduit.Location = new System.Drawing.Point(25, 157);
            this.lblProduit.Name = "lblProduit";
            this.lblProduit.Size = new System.Drawing.Size(300, 19);
            this.lblProduit.TabIndex = 107;
            this.lblProduit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnHelpProduit
            // 
            this.btnHelpProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpProduit.FlatAppearance.BorderSize = 0;
            this.btnHelpProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpProduit.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpProduit.Image")));
            this.btnHelpProduit.Location = new System.Drawing.Point(0, 131);
            this.btnHelpProduit.Name = "btnHelpProduit";
            this.btnHelpProduit.Size = new System.Drawing.Size(23, 23);
            this.btnHelpProduit.TabIndex = 108;
            this.btnHelpProduit.TabStop = false;
            this.btnHelpProduit.UseVisualStyleBackColor = true;
            this.btnHelpProduit.Click += new System.EventHandler(this.btnHelpProduit_Click);
            // 
            // txtCout
            // 
            this.txtCout.Location = new System.Drawing.Point(74, 208);
            this.txtCout.Name = "txtCout";
            this.txtCout.Size = new System.Drawing.Size(100, 21);
            this.txtCout.TabIndex = 110;
            this.txtCout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 211);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 15);
            this.label3.TabIndex = 109;
            this.label3.Text = "Coût";
            // 
            // txtPrix
            // 
            this.txtPrix.Location = new System.Drawing.Point(74, 235);
            this.txtPrix.Name = "txtPrix";
            this.txtPrix.Size = new System.Drawing.Size(100, 21);
            this.txtPrix.TabIndex = 112;
            this.txtPrix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 15);
            this.label4.TabIndex = 111;
            this.label4.Text = "Prix";
            // 
            // txtPoid
            // 
            this.txtPoid.Location = new System.Drawing.Point(74, 262);
            this.txtPoid.Name = "txtPoid";
            this.txtPoid.Size = new System.Drawing.Size(100, 21);
            this.txtPoid.TabIndex = 114;
            this.txtPoid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPoid.Validating += new System.ComponentModel.CancelEventHandler(this.txtPoid_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 265);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 113;
            this.label5.Text = "Poid";
            // 
            // cmbPoid
            // 
            this.cmbPoid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPoid.FormattingEnabled = true;
            this.cmbPoid.Location = new System.Drawing.Point(180, 262);
            this.cmbPoid.Name = "cmbPoid";
            this.cmbPoid.Size = new System.Drawing.Size(60, 23);
            this.cmbPoid.TabIndex = 115;
            this.cmbPoid.SelectedIndexChanged += new System.EventHandler(this.cmbPoid_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(8, 213);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 20);
            this.label6.TabIndex = 116;
            this.label6.Text = "*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DarkRed;
            this.label7.Location = new System.Drawing.Point(8, 241);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 20);
            this.label7.TabIndex = 117;
            this.label7.Text = "*";
            // 
            // lblSynchro
            // 
            this.lblSynchro.AutoSize = true;
            this.lblSynchro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSynchro.Location = new System.Drawing.Point(-3, 192);
            this.lblSynchro.Name = "lblSynchro";
            this.lblSynchro.Size = new System.Drawing.Size(270, 13);
            this.lblSynchro.TabIndex = 118;
            this.lblSynchro.Text = "* Le coût, prix et poid sont synchronisés avec le produit ";
            this.lblSynchro.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(352, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 15);
            this.label8.TabIndex = 119;
            this.label8.Text = "Image";
            // 
            // lstViewImgEnLigne
            // 
            this.lstViewImgEnLigne.AllowDrop = true;
            this.lstViewImgEnLigne.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lstViewImgEnLigne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstViewImgEnLigne.HideSelection = false;
            this.lstViewImgEnLigne.LargeImageList = this.imgLstPhotoEnLigne;
            this.lstViewImgEnLigne.Location = new System.Drawing.Point(355, 113);
            this.lstViewImgEnLigne.MultiSelect = false;
            this.lstViewImgEnLigne.Name = "lstViewImgEnLigne";
            this.lstViewImgEnLigne.Size = new System.Drawing.Size(436, 172);
            this.lstViewImgEnLigne.TabIndex = 120;
            this.lstViewImgEnLigne.TabStop = false;
            this.lstViewImgEnLigne.UseCompatibleStateImageBehavior = false;
            this.lstViewImgEnLigne.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstViewImgEnLigne_ItemDrag);
            this.lstViewImgEnLigne.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstViewImgEnLigne_DragDrop);
            this.lstViewImgEnLigne.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstViewImgEnLigne_DragEnter);
            this.lstViewImgEnLigne.DragOver += new System.Windows.Forms.DragEventHandler(this.lstViewImgEnLigne_DragOver);
            this.lstViewImgEnLigne.DragLeave += new System.EventHandler(this.lstViewImgEnLigne_DragLeave);
            this.lstViewImgEnLigne.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstViewImgEnLigne_MouseClick);
            // 
            // imgLstPhotoEnLigne
            // 
            this.imgLstPhotoEnLigne.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstPhotoEnLigne.ImageSize = new System.Drawing.Size(96, 96);
            this.imgLstPhotoEnLigne.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnAjouterImage
            // 
            this.btnAjouterImage.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterImage.Image")));
            this.btnAjouterImage.Location = new System.Drawing.Point(405, 80);
            this.btnAjouterImage.Name = "btnAjouterImage";
            this.btnAjouterImage.Size = new System.Drawing.Size(82, 23);
            this.btnAjouterImage.TabIndex = 121;
            this.btnAjouterImage.TabStop = false;
            this.btnAjouterImage.Text = "Ajouter";
            this.btnAjouterImage.Click += new System.EventHandler(this.btnAjouterImage_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(352, 288);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(251, 13);
            this.label9.TabIndex = 122;
            this.label9.Text = "* Limite d\'une image par combinaison (limite Shopify)";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSupprimerPhoto});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(109, 26);
            // 
            // mnuSupprimerPhoto
            // 
            this.mnuSupprimerPhoto.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.mnuSupprimerPhoto.Name = "mnuSupprimerPhoto";
            this.mnuSupprimerPhoto.Size = new System.Drawing.Size(108, 22);
            this.mnuSupprimerPhoto.Text = "Retirer";
            this.mnuSupprimerPhoto.Click += new System.EventHandler(this.mnuSupprimerPhoto_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(22, 344);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 15);
            this.label10.TabIndex = 123;
            this.label10.Text = "Caractéristique";
            // 
            // btnAjouterCaracteristique
            // 
            this.btnAjouterCaracteristique.Image = null;
            this.btnAjouterCaracteristique.Location = new System.Drawing.Point(132, 342);
            this.btnAjouterCaracteristique.Name = "btnAjouterCaracteristique";
            this.btnAjouterCaracteristique.Size = new System.Drawing.Size(212, 23);
            this.btnAjouterCaracteristique.TabIndex = 125;
            this.btnAjouterCaracteristique.Text = "Ajouter une caractéristique / filtre";
            this.btnAjouterCaracteristique.Click += new System.EventHandler(this.btnAjouterCaracteristique_Click);
            // 
            // dgvCaracteristique
            // 
            this.dgvCaracteristique.AllowUserToAddRows = false;
            this.dgvCaracteristique.AllowUserToDeleteRows = false;
            this.dgvCaracteristique.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCaracteristique.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCaracteristique.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCaracteristique.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCaracteristique.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCaracteristique.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCaracteristique.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCaracteristique.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCaracteristique.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCaracteristique,
            this.ColValeurFrCarac,
            this.ColValeurAnCarac,
            this.ColSupprimerCaracteristique});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCaracteristique.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCaracteristique.EnableHeadersVisualStyles = false;
            this.dgvCaracteristique.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCaracteristique.Location = new System.Drawing.Point(25, 380);
            this.dgvCaracteristique.MultiSelect = false;
            this.dgvCaracteristique.Name = "dgvCaracteristique";
            this.dgvCaracteristique.ReadOnly = true;
            this.dgvCaracteristique.RowHeadersVisible = false;
            this.dgvCaracteristique.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCaracteristique.Size = new System.Drawing.Size(424, 200);
            this.dgvCaracteristique.TabIndex = 124;
            this.dgvCaracteristique.TabStop = false;
            this.dgvCaracteristique.VirtualMode = true;
            this.dgvCaracteristique.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCaracteristique_CellClick);
            this.dgvCaracteristique.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCaracteristique_CellDoubleClick);
            this.dgvCaracteristique.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCaracteristique_CellValueNeeded);
            // 
            // ColCaracteristique
            // 
            this.ColCaracteristique.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCaracteristique.HeaderText = "Caractéristique";
            this.ColCaracteristique.Name = "ColCaracteristique";
            this.ColCaracteristique.ReadOnly = true;
            // 
            // ColValeurFrCarac
            // 
            this.ColValeurFrCarac.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurFrCarac.HeaderText = "Valeur Français";
            this.ColValeurFrCarac.Name = "ColValeurFrCarac";
            this.ColValeurFrCarac.ReadOnly = true;
            // 
            // ColValeurAnCarac
            // 
            this.ColValeurAnCarac.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurAnCarac.HeaderText = "Valeur Anglais";
            this.ColValeurAnCarac.Name = "ColValeurAnCarac";
            this.ColValeurAnCarac.ReadOnly = true;
            // 
            // ColSupprimerCaracteristique
            // 
            this.ColSupprimerCaracteristique.HeaderText = "";
            this.ColSupprimerCaracteristique.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerCaracteristique.Name = "ColSupprimerCaracteristique";
            this.ColSupprimerCaracteristique.ReadOnly = true;
            this.ColSupprimerCaracteristique.Width = 30;
            // 
            // lblOrdreEnregistre
            // 
            this.lblOrdreEnregistre.AutoSize = true;
            this.lblOrdreEnregistre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdreEnregistre.Location = new System.Drawing.Point(679, 95);
            this.lblOrdreEnregistre.Name = "lblOrdreEnregistre";
            this.lblOrdreEnregistre.Size = new System.Drawing.Size(112, 15);
            this.lblOrdreEnregistre.TabIndex = 126;
            this.lblOrdreEnregistre.Text = "Ordre enregistré";
            this.lblOrdreEnregistre.Visible = false;
            // 
            // frmCombinaison
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 590);
            this.Controls.Add(this.lblOrdreEnregistre);
            this.Controls.Add(this.dgvCaracteristique);
            this.Controls.Add(this.btnAjouterCaracteristique);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnAjouterImage);
            this.Controls.Add(this.lstViewImgEnLigne);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblSynchro);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbPoid);
            this.Controls.Add(this.txtPoid);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPrix);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCout);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnHelpProduit);
            this.Controls.Add(this.lblProduit);
            this.Controls.Add(this.btnRechercherProduit);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCombinaison);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmCombinaison";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Combinaison";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCombinaison_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCaracteristique)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCombinaison;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.Button btnRechercherProduit;
        private System.Windows.Forms.Label lblProduit;
        private System.Windows.Forms.Button btnHelpProduit;
        private System.Windows.Forms.TextBox txtCout;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPrix;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPoid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbPoid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblSynchro;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListView lstViewImgEnLigne;
        private Qios.DevSuite.Components.QButton btnAjouterImage;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ImageList imgLstPhotoEnLigne;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem mnuSupprimerPhoto;
        private System.Windows.Forms.Label label10;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCaracteristique;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCaracteristique;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValeurFrCarac;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValeurAnCarac;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerCaracteristique;
        private Qios.DevSuite.Components.QButton btnAjouterCaracteristique;
        private System.Windows.Forms.Label lblOrdreEnregistre;
    }
}
