namespace RENSATIX
{
    partial class frmProcedeFabrication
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProcedeFabrication));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnRechercheProcede = new System.Windows.Forms.PictureBox();
            this.chkActif = new System.Windows.Forms.CheckBox();
            this.txtCodeProcede = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmChangerCode = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrix = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCout = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbUniteMesure = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.chkOptionSupplementaire = new System.Windows.Forms.CheckBox();
            this.btnHelpOptionSupplementaire = new System.Windows.Forms.Button();
            this.btnHelpType = new System.Windows.Forms.Button();
            this.label211 = new System.Windows.Forms.Label();
            this.lstCategories = new System.Windows.Forms.CheckedListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lstPosteFabrication = new System.Windows.Forms.CheckedListBox();
            this.qToolBar = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkApprobationEnvoi = new System.Windows.Forms.CheckBox();
            this.chkApprobationCompletion = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAjouterModifierPosteFabrication = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDescriptionAnglaise = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheProcede)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(927, 28);
            this.qRibbonCaption1.TabIndex = 228;
            this.qRibbonCaption1.Text = "Procédé de fabrication";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(271, 30);
            this.qToolBar1.TabIndex = 229;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmEnregistrer,
            this.qitmViderEcran});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.CreationDesCode.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = RENSATIX.Strings.en_CA.CreationDesCode.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = RENSATIX.Strings.en_CA.CreationDesCode.ViderEcran;
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // btnRechercheProcede
            // 
            this.btnRechercheProcede.BackgroundImage = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheProcede.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRechercheProcede.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheProcede.Location = new System.Drawing.Point(277, 86);
            this.btnRechercheProcede.Name = "btnRechercheProcede";
            this.btnRechercheProcede.Size = new System.Drawing.Size(30, 23);
            this.btnRechercheProcede.TabIndex = 271;
            this.btnRechercheProcede.TabStop = false;
            this.btnRechercheProcede.Click += new System.EventHandler(this.btnRechercheProcede_Click);
            // 
            // chkActif
            // 
            this.chkActif.AutoSize = true;
            this.chkActif.Checked = true;
            this.chkActif.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActif.Location = new System.Drawing.Point(392, 88);
            this.chkActif.Name = "chkActif";
            this.chkActif.Size = new System.Drawing.Size(48, 19);
            this.chkActif.TabIndex = 270;
            this.chkActif.TabStop = false;
            this.chkActif.Text = RENSATIX.Strings.en_CA.CreationDesCode.Actif;
            this.chkActif.UseVisualStyleBackColor = true;
            // 
            // txtCodeProcede
            // 
            this.txtCodeProcede.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodeProcede.Location = new System.Drawing.Point(135, 86);
            this.txtCodeProcede.MaxLength = 20;
            this.txtCodeProcede.Name = "txtCodeProcede";
            this.txtCodeProcede.Size = new System.Drawing.Size(135, 21);
            this.txtCodeProcede.TabIndex = 1;
            this.txtCodeProcede.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeProcede_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 15);
            this.label1.TabIndex = 269;
            this.label1.Text = "Code procédé";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label23.Location = new System.Drawing.Point(4, 88);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(21, 21);
            this.label23.TabIndex = 272;
            this.label23.Text = "*";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanFloat = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(297, 26);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            this.qToolBar3.RequestedPosition = 365;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(231, 30);
            this.qToolBar3.TabIndex = 273;
            this.qToolBar3.Text = "qToolBar3";
            this.qToolBar3.ToolBarIndex = 2;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer,
            this.qitmChangerCode});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // qitmChangerCode
            // 
            this.qitmChangerCode.Enabled = false;
            this.qitmChangerCode.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmChangerCode.Icon")));
            this.qitmChangerCode.Title = "Changer de code";
            this.qitmChangerCode.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmChangerCode_MenuItemActivated);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(26, 118);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 15);
            this.lblDescription.TabIndex = 330;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(135, 116);
            this.txtDescription.MaxLength = 300;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(305, 43);
            this.txtDescription.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(4, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 21);
            this.label2.TabIndex = 331;
            this.label2.Text = "*";
            // 
            // txtPrix
            // 
            this.txtPrix.Location = new System.Drawing.Point(135, 278);
            this.txtPrix.Name = "txtPrix";
            this.txtPrix.Size = new System.Drawing.Size(135, 21);
            this.txtPrix.TabIndex = 6;
            this.txtPrix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrix.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrix_Validating);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(26, 282);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 15);
            this.label10.TabIndex = 335;
            this.label10.Text = "Prix";
            // 
            // txtCout
            // 
            this.txtCout.Location = new System.Drawing.Point(135, 248);
            this.txtCout.Name = "txtCout";
            this.txtCout.Size = new System.Drawing.Size(135, 21);
            this.txtCout.TabIndex = 5;
            this.txtCout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCout.Validating += new System.ComponentModel.CancelEventHandler(this.txtCout_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 252);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 15);
            this.label9.TabIndex = 334;
            this.label9.Text = "Coût";
            // 
            // cmbUniteMesure
            // 
            this.cmbUniteMesure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUniteMesure.FormattingEnabled = true;
            this.cmbUniteMesure.Location = new System.Drawing.Point(135, 217);
            this.cmbUniteMesure.Name = "cmbUniteMesure";
            this.cmbUniteMesure.Size = new System.Drawing.Size(135, 23);
            this.cmbUniteMesure.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 220);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 15);
            this.label8.TabIndex = 337;
            this.label8.Text = "Unité de mesure";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(4, 220);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 21);
            this.label3.TabIndex = 338;
            this.label3.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(498, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(191, 15);
            this.label4.TabIndex = 339;
            this.label4.Text = "Clé de tri à des fins de recherches";
            // 
            // cmbType
            // 
            this.cmbType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(500, 115);
            this.cmbType.MaxLength = 45;
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(394, 23);
            this.cmbType.TabIndex = 7;
            this.cmbType.TabStop = false;
            // 
            // chkOptionSupplementaire
            // 
            this.chkOptionSupplementaire.AutoSize = true;
            this.chkOptionSupplementaire.Location = new System.Drawing.Point(28, 309);
            this.chkOptionSupplementaire.Name = "chkOptionSupplementaire";
            this.chkOptionSupplementaire.Size = new System.Drawing.Size(325, 19);
            this.chkOptionSupplementaire.TabIndex = 341;
            this.chkOptionSupplementaire.TabStop = false;
            this.chkOptionSupplementaire.Text = "Spécifier une option supplémentaire pour la fabrication";
            this.chkOptionSupplementaire.UseVisualStyleBackColor = true;
            // 
            // btnHelpOptionSupplementaire
            // 
            this.btnHelpOptionSupplementaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpOptionSupplementaire.FlatAppearance.BorderSize = 0;
            this.btnHelpOptionSupplementaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpOptionSupplementaire.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpOptionSupplementaire.Image")));
            this.btnHelpOptionSupplementaire.Location = new System.Drawing.Point(359, 309);
            this.btnHelpOptionSupplementaire.Name = "btnHelpOptionSupplementaire";
            this.btnHelpOptionSupplementaire.Size = new System.Drawing.Size(19, 19);
            this.btnHelpOptionSupplementaire.TabIndex = 342;
            this.btnHelpOptionSupplementaire.TabStop = false;
            this.btnHelpOptionSupplementaire.UseVisualStyleBackColor = true;
            this.btnHelpOptionSupplementaire.Click += new System.EventHandler(this.btnHelpOptionSupplementaire_Click);
            // 
            // btnHelpType
            // 
            this.btnHelpType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpType.FlatAppearance.BorderSize = 0;
            this.btnHelpType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpType.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpType.Image")));
            this.btnHelpType.Location = new System.Drawing.Point(899, 117);
            this.btnHelpType.Name = "btnHelpType";
            this.btnHelpType.Size = new System.Drawing.Size(19, 19);
            this.btnHelpType.TabIndex = 343;
            this.btnHelpType.TabStop = false;
            this.btnHelpType.UseVisualStyleBackColor = true;
            this.btnHelpType.Click += new System.EventHandler(this.btnHelpType_Click);
            // 
            // label211
            // 
            this.label211.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label211.Location = new System.Drawing.Point(26, 382);
            this.label211.Name = "label211";
            this.label211.Size = new System.Drawing.Size(887, 32);
            this.label211.TabIndex = 345;
            this.label211.Text = resources.GetString("label211.Text");
            // 
            // lstCategories
            // 
            this.lstCategories.CheckOnClick = true;
            this.lstCategories.ColumnWidth = 260;
            this.lstCategories.FormattingEnabled = true;
            this.lstCategories.Location = new System.Drawing.Point(29, 426);
            this.lstCategories.MultiColumn = true;
            this.lstCategories.Name = "lstCategories";
            this.lstCategories.Size = new System.Drawing.Size(865, 180);
            this.lstCategories.TabIndex = 344;
            this.lstCategories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstCategories_ItemCheck);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(497, 149);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(397, 38);
            this.label5.TabIndex = 347;
            this.label5.Text = "Veuillez cocher les postes de fabrication sur lesquels ce procédé sera traité.";
            // 
            // lstPosteFabrication
            // 
            this.lstPosteFabrication.CheckOnClick = true;
            this.lstPosteFabrication.ColumnWidth = 260;
            this.lstPosteFabrication.FormattingEnabled = true;
            this.lstPosteFabrication.Location = new System.Drawing.Point(500, 190);
            this.lstPosteFabrication.MultiColumn = true;
            this.lstPosteFabrication.Name = "lstPosteFabrication";
            this.lstPosteFabrication.Size = new System.Drawing.Size(394, 180);
            this.lstPosteFabrication.TabIndex = 346;
            this.lstPosteFabrication.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstPosteFabrication_ItemCheck);
            // 
            // qToolBar
            // 
            this.qToolBar.Configuration.CanClose = false;
            this.qToolBar.Configuration.CanCustomize = false;
            this.qToolBar.Configuration.CanFloat = false;
            this.qToolBar.Configuration.CanMove = false;
            this.qToolBar.Location = new System.Drawing.Point(553, 26);
            this.qToolBar.MinimumSize = new System.Drawing.Size(0, 30);
            this.qToolBar.Name = "qToolBar";
            this.qToolBar.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar.RequestedPosition = 830;
            this.qToolBar.RowIndex = 0;
            this.qToolBar.Size = new System.Drawing.Size(101, 30);
            this.qToolBar.TabIndex = 348;
            this.qToolBar.Text = "Outils";
            this.qToolBar.ToolBarIndex = 3;
            this.qToolBar.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // chkApprobationEnvoi
            // 
            this.chkApprobationEnvoi.Location = new System.Drawing.Point(793, 69);
            this.chkApprobationEnvoi.Name = "chkApprobationEnvoi";
            this.chkApprobationEnvoi.Size = new System.Drawing.Size(101, 34);
            this.chkApprobationEnvoi.TabIndex = 349;
            this.chkApprobationEnvoi.TabStop = false;
            this.chkApprobationEnvoi.Text = "Une approbation d'un responsable de fabrication est requise pour envoyer le produit contenant ce procédé en fabrication";
            this.chkApprobationEnvoi.UseVisualStyleBackColor = true;
            this.chkApprobationEnvoi.Visible = false;
            // 
            // chkApprobationCompletion
            // 
            this.chkApprobationCompletion.Location = new System.Drawing.Point(29, 332);
            this.chkApprobationCompletion.Name = "chkApprobationCompletion";
            this.chkApprobationCompletion.Size = new System.Drawing.Size(411, 40);
            this.chkApprobationCompletion.TabIndex = 350;
            this.chkApprobationCompletion.TabStop = false;
            this.chkApprobationCompletion.Text = "Une approbation d'un responsable de fabrication est requise lorsque ce procédé sera terminé sur le produit dans le module de fabrication";
            this.chkApprobationCompletion.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label6.Location = new System.Drawing.Point(475, 191);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 21);
            this.label6.TabIndex = 351;
            this.label6.Text = "*";
            // 
            // btnAjouterModifierPosteFabrication
            // 
            this.btnAjouterModifierPosteFabrication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterModifierPosteFabrication.FlatAppearance.BorderSize = 0;
            this.btnAjouterModifierPosteFabrication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterModifierPosteFabrication.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterModifierPosteFabrication.Image")));
            this.btnAjouterModifierPosteFabrication.Location = new System.Drawing.Point(899, 190);
            this.btnAjouterModifierPosteFabrication.Name = "btnAjouterModifierPosteFabrication";
            this.btnAjouterModifierPosteFabrication.Size = new System.Drawing.Size(23, 23);
            this.btnAjouterModifierPosteFabrication.TabIndex = 352;
            this.btnAjouterModifierPosteFabrication.TabStop = false;
            this.btnAjouterModifierPosteFabrication.UseVisualStyleBackColor = true;
            this.btnAjouterModifierPosteFabrication.Click += new System.EventHandler(this.btnAjouterModifierPosteFabrication_Click);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(26, 162);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 40);
            this.label7.TabIndex = 353;
            this.label7.Text = "Description anglaise";
            // 
            // txtDescriptionAnglaise
            // 
            this.txtDescriptionAnglaise.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescriptionAnglaise.Location = new System.Drawing.Point(135, 165);
            this.txtDescriptionAnglaise.MaxLength = 300;
            this.txtDescriptionAnglaise.Multiline = true;
            this.txtDescriptionAnglaise.Name = "txtDescriptionAnglaise";
            this.txtDescriptionAnglaise.Size = new System.Drawing.Size(305, 43);
            this.txtDescriptionAnglaise.TabIndex = 3;
            // 
            // frmProcedeFabrication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(927, 619);
            this.Controls.Add(this.txtDescriptionAnglaise);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnAjouterModifierPosteFabrication);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkApprobationCompletion);
            this.Controls.Add(this.chkApprobationEnvoi);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lstPosteFabrication);
            this.Controls.Add(this.label211);
            this.Controls.Add(this.lstCategories);
            this.Controls.Add(this.btnHelpType);
            this.Controls.Add(this.btnHelpOptionSupplementaire);
            this.Controls.Add(this.chkOptionSupplementaire);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbUniteMesure);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtPrix);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtCout);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnRechercheProcede);
            this.Controls.Add(this.chkActif);
            this.Controls.Add(this.txtCodeProcede);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmProcedeFabrication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Procédé de fabrication";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProcedeFabrication_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheProcede)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private System.Windows.Forms.PictureBox btnRechercheProcede;
        private System.Windows.Forms.CheckBox chkActif;
        private System.Windows.Forms.TextBox txtCodeProcede;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label23;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private Qios.DevSuite.Components.QToolItem qitmChangerCode;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPrix;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCout;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbUniteMesure;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.CheckBox chkOptionSupplementaire;
        private System.Windows.Forms.Button btnHelpOptionSupplementaire;
        private System.Windows.Forms.Button btnHelpType;
        private System.Windows.Forms.Label label211;
        private System.Windows.Forms.CheckedListBox lstCategories;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckedListBox lstPosteFabrication;
        private Qios.DevSuite.Components.QToolBar qToolBar;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private System.Windows.Forms.CheckBox chkApprobationEnvoi;
        private System.Windows.Forms.CheckBox chkApprobationCompletion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAjouterModifierPosteFabrication;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDescriptionAnglaise;
    }
}
