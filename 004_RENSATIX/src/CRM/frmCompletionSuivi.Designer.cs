namespace RENSATIX.CRM
{
    partial class frmCompletionSuivi
    {
        /// <summary>
        ///     Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Nettoyage des ressources utilisées.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompletionSuivi));
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnule = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmComplete = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPartagerCourriel = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblText = new System.Windows.Forms.Label();
            this.txtCommentaire = new DevExpress.XtraEditors.MemoEdit();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.cmbRappel = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnRechercherUsager = new System.Windows.Forms.Button();
            this.txtRappelUsagers = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDateProchainSuivi = new System.Windows.Forms.Label();
            this.dtpDateDeSuivi = new ControlesRensatix.ChoixDate();
            this.panelEdit = new RENSATIX.Flickering.CustomPanel();
            this.btnRechercheUsagerDestination = new System.Windows.Forms.Button();
            this.txtUsagerDestination = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbCategorie = new System.Windows.Forms.ComboBox();
            this.labCategorie = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.ribbonPiecesJointeNotes = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageContextMenuPJ = new System.Windows.Forms.ImageList(this.components);
            this.imageListPJExtension = new System.Windows.Forms.ImageList(this.components);
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgeGroupPiecesJointeNotes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjoutePJ = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtCorpsNote = new DevExpress.XtraEditors.MemoEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblUsager = new System.Windows.Forms.Label();
            this.lblDateCreation = new System.Windows.Forms.Label();
            this.lblDateSuivi = new System.Windows.Forms.Label();
            this.lblStatut = new System.Windows.Forms.Label();
            this.lblCompletion = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblDateCompletion = new System.Windows.Forms.Label();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.qToolContacts = new Qios.DevSuite.Components.QToolBar();
            this.qitmContacts = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommentaire.Properties)).BeginInit();
            this.panelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonPiecesJointeNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCorpsNote.Properties)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(571, 26);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(521, 30);
            this.qToolBar2.TabIndex = 344;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnule,
            this.qitmComplete,
            this.qitmPartagerCourriel});
            // 
            // qitmAnnule
            // 
            this.qitmAnnule.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnule.Icon")));
            this.qitmAnnule.Title = "Annuler le suivi original";
            this.qitmAnnule.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnule_MenuItemActivated);
            // 
            // qitmComplete
            // 
            this.qitmComplete.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmComplete.Icon")));
            this.qitmComplete.Title = "Compléter le suivi original";
            this.qitmComplete.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmComplete_MenuItemActivated);
            // 
            // qitmPartagerCourriel
            // 
            this.qitmPartagerCourriel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPartagerCourriel.Icon")));
            this.qitmPartagerCourriel.Title = "Partagé par courriel";
            this.qitmPartagerCourriel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPartagerCourriel_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 345;
            this.qRibbonCaption1.Text = "Modification";
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(16, 180);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(163, 15);
            this.lblText.TabIndex = 346;
            this.lblText.Text = "Ajouter un nouveau suivi\r\n";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCommentaire.Location = new System.Drawing.Point(18, 199);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommentaire.Properties.Appearance.Options.UseBackColor = true;
            this.txtCommentaire.Size = new System.Drawing.Size(548, 160);
            this.txtCommentaire.TabIndex = 7;
            this.txtCommentaire.TextChanged += new System.EventHandler(this.txtCommentaire_TextChanged);
            this.txtCommentaire.Validating += new System.ComponentModel.CancelEventHandler(this.txtCommentaire_Validating);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(263, 30);
            this.qToolBar1.TabIndex = 348;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmEnregistrer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer les modifications";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // cmbRappel
            // 
            this.cmbRappel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRappel.FormattingEnabled = true;
            this.cmbRappel.Location = new System.Drawing.Point(127, 44);
            this.cmbRappel.Name = "cmbRappel";
            this.cmbRappel.Size = new System.Drawing.Size(137, 23);
            this.cmbRappel.TabIndex = 2;
            this.cmbRappel.SelectedIndexChanged += new System.EventHandler(this.cmbRappel_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 15);
            this.label10.TabIndex = 352;
            this.label10.Text = "Rappel";
            // 
            // btnRechercherUsager
            // 
            this.btnRechercherUsager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUsager.Location = new System.Drawing.Point(267, 72);
            this.btnRechercherUsager.Name = "btnRechercherUsager";
            this.btnRechercherUsager.Size = new System.Drawing.Size(27, 23);
            this.btnRechercherUsager.TabIndex = 351;
            this.btnRechercherUsager.TabStop = false;
            this.btnRechercherUsager.UseVisualStyleBackColor = true;
            this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
            // 
            // txtRappelUsagers
            // 
            this.txtRappelUsagers.Location = new System.Drawing.Point(127, 72);
            this.txtRappelUsagers.Name = "txtRappelUsagers";
            this.txtRappelUsagers.Size = new System.Drawing.Size(137, 21);
            this.txtRappelUsagers.TabIndex = 3;
            this.txtRappelUsagers.TextChanged += new System.EventHandler(this.txtRappelUsagers_TextChanged);
            this.txtRappelUsagers.Validating += new System.ComponentModel.CancelEventHandler(this.txtRappelUsagers_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(117, 15);
            this.label7.TabIndex = 349;
            this.label7.Text = "Rappel aux usagers";
            // 
            // lblDateProchainSuivi
            // 
            this.lblDateProchainSuivi.AutoSize = true;
            this.lblDateProchainSuivi.Location = new System.Drawing.Point(3, 17);
            this.lblDateProchainSuivi.Name = "lblDateProchainSuivi";
            this.lblDateProchainSuivi.Size = new System.Drawing.Size(77, 15);
            this.lblDateProchainSuivi.TabIndex = 354;
            this.lblDateProchainSuivi.Text = "Date du suivi";
            // 
            // dtpDateDeSuivi
            // 
            this.dtpDateDeSuivi.CalendrierOuvert = false;
            this.dtpDateDeSuivi.Date = new System.DateTime(2017, 5, 15, 0, 0, 0, 0);
            this.dtpDateDeSuivi.DateSaisie = null;
            this.dtpDateDeSuivi.DateTexte = null;
            this.dtpDateDeSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateDeSuivi.FormatAfficheDate = null;
            this.dtpDateDeSuivi.Location = new System.Drawing.Point(127, 15);
            this.dtpDateDeSuivi.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpDateDeSuivi.Name = "dtpDateDeSuivi";
            this.dtpDateDeSuivi.Size = new System.Drawing.Size(160, 27);
            this.dtpDateDeSuivi.TabIndex = 1;
            this.dtpDateDeSuivi.DateValide += new System.EventHandler(this.dtpDateDeSuivi_DateValide);
            // 
            // panelEdit
            // 
            this.panelEdit.Controls.Add(this.cmbRappel);
            this.panelEdit.Controls.Add(this.btnRechercheUsagerDestination);
            this.panelEdit.Controls.Add(this.txtUsagerDestination);
            this.panelEdit.Controls.Add(this.label11);
            this.panelEdit.Controls.Add(this.cmbCategorie);
            this.panelEdit.Controls.Add(this.labCategorie);
            this.panelEdit.Controls.Add(this.cmbStatus);
            this.panelEdit.Controls.Add(this.labStatus);
            this.panelEdit.Controls.Add(this.lblDateProchainSuivi);
            this.panelEdit.Controls.Add(this.label7);
            this.panelEdit.Controls.Add(this.btnRechercherUsager);
            this.panelEdit.Controls.Add(this.label10);
            this.panelEdit.Controls.Add(this.txtRappelUsagers);
            this.panelEdit.Controls.Add(this.dtpDateDeSuivi);
            this.panelEdit.Location = new System.Drawing.Point(12, 61);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(554, 112);
            this.panelEdit.TabIndex = 356;
            // 
            // btnRechercheUsagerDestination
            // 
            this.btnRechercheUsagerDestination.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheUsagerDestination.FlatAppearance.BorderSize = 0;
            this.btnRechercheUsagerDestination.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheUsagerDestination.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheUsagerDestination.Location = new System.Drawing.Point(528, 71);
            this.btnRechercheUsagerDestination.Name = "btnRechercheUsagerDestination";
            this.btnRechercheUsagerDestination.Size = new System.Drawing.Size(23, 23);
            this.btnRechercheUsagerDestination.TabIndex = 361;
            this.btnRechercheUsagerDestination.TabStop = false;
            this.btnRechercheUsagerDestination.UseVisualStyleBackColor = true;
            this.btnRechercheUsagerDestination.Click += new System.EventHandler(this.btnRechercheUsagerDestination_Click);
            // 
            // txtUsagerDestination
            // 
            this.txtUsagerDestination.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUsagerDestination.Location = new System.Drawing.Point(390, 72);
            this.txtUsagerDestination.Name = "txtUsagerDestination";
            this.txtUsagerDestination.Size = new System.Drawing.Size(135, 21);
            this.txtUsagerDestination.TabIndex = 6;
            this.txtUsagerDestination.TextChanged += new System.EventHandler(this.txtUsagerDestination_TextChanged);
            this.txtUsagerDestination.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsagerDestination_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(305, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 15);
            this.label11.TabIndex = 360;
            this.label11.Text = "Destiné à";
            // 
            // cmbCategorie
            // 
            this.cmbCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorie.FormattingEnabled = true;
            this.cmbCategorie.Location = new System.Drawing.Point(390, 44);
            this.cmbCategorie.Name = "cmbCategorie";
            this.cmbCategorie.Size = new System.Drawing.Size(135, 23);
            this.cmbCategorie.TabIndex = 5;
            this.cmbCategorie.SelectedIndexChanged += new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            // 
            // labCategorie
            // 
            this.labCategorie.AutoSize = true;
            this.labCategorie.Location = new System.Drawing.Point(305, 46);
            this.labCategorie.Name = "labCategorie";
            this.labCategorie.Size = new System.Drawing.Size(60, 15);
            this.labCategorie.TabIndex = 358;
            this.labCategorie.Text = "Catégorie";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.DropDownWidth = 155;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(390, 13);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(135, 23);
            this.cmbStatus.TabIndex = 4;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // labStatus
            // 
            this.labStatus.AutoSize = true;
            this.labStatus.Location = new System.Drawing.Point(305, 17);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(38, 15);
            this.labStatus.TabIndex = 356;
            this.labStatus.Text = "Statut";
            // 
            // ribbonPiecesJointeNotes
            // 
            this.ribbonPiecesJointeNotes.Dock = System.Windows.Forms.DockStyle.None;
            this.ribbonPiecesJointeNotes.DrawGroupCaptions = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPiecesJointeNotes.DrawGroupsBorderMode = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPiecesJointeNotes.ExpandCollapseItem.Id = 0;
            this.ribbonPiecesJointeNotes.Images = this.imageContextMenuPJ;
            this.ribbonPiecesJointeNotes.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonPiecesJointeNotes.ExpandCollapseItem,
            this.ribbonPiecesJointeNotes.SearchEditItem});
            this.ribbonPiecesJointeNotes.LargeImages = this.imageListPJExtension;
            this.ribbonPiecesJointeNotes.Location = new System.Drawing.Point(18, 367);
            this.ribbonPiecesJointeNotes.MaxItemId = 5;
            this.ribbonPiecesJointeNotes.Name = "ribbonPiecesJointeNotes";
            this.ribbonPiecesJointeNotes.OptionsPageCategories.ShowCaptions = false;
            this.ribbonPiecesJointeNotes.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbonPiecesJointeNotes.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPiecesJointeNotes.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPiecesJointeNotes.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPiecesJointeNotes.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPiecesJointeNotes.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPiecesJointeNotes.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonPiecesJointeNotes.ShowToolbarCustomizeItem = false;
            this.ribbonPiecesJointeNotes.Size = new System.Drawing.Size(1064, 77);
            this.ribbonPiecesJointeNotes.Toolbar.ShowCustomizeItem = false;
            this.ribbonPiecesJointeNotes.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbonPiecesJointeNotes.Visible = false;
            // 
            // imageContextMenuPJ
            // 
            this.imageContextMenuPJ.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageContextMenuPJ.ImageStream")));
            this.imageContextMenuPJ.TransparentColor = System.Drawing.Color.Transparent;
            this.imageContextMenuPJ.Images.SetKeyName(0, "folder.png");
            this.imageContextMenuPJ.Images.SetKeyName(1, "supprimer.png");
            // 
            // imageListPJExtension
            // 
            this.imageListPJExtension.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPJExtension.ImageStream")));
            this.imageListPJExtension.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPJExtension.Images.SetKeyName(0, ".7z");
            this.imageListPJExtension.Images.SetKeyName(1, ".doc");
            this.imageListPJExtension.Images.SetKeyName(2, ".eml");
            this.imageListPJExtension.Images.SetKeyName(3, ".gz");
            this.imageListPJExtension.Images.SetKeyName(4, ".htm");
            this.imageListPJExtension.Images.SetKeyName(5, ".html");
            this.imageListPJExtension.Images.SetKeyName(6, ".jpeg");
            this.imageListPJExtension.Images.SetKeyName(7, ".jpg");
            this.imageListPJExtension.Images.SetKeyName(8, ".lnk");
            this.imageListPJExtension.Images.SetKeyName(9, ".pdf");
            this.imageListPJExtension.Images.SetKeyName(10, ".png");
            this.imageListPJExtension.Images.SetKeyName(11, ".pst");
            this.imageListPJExtension.Images.SetKeyName(12, ".rar");
            this.imageListPJExtension.Images.SetKeyName(13, ".rtf");
            this.imageListPJExtension.Images.SetKeyName(14, ".ttf");
            this.imageListPJExtension.Images.SetKeyName(15, ".txt");
            this.imageListPJExtension.Images.SetKeyName(16, ".wps");
            this.imageListPJExtension.Images.SetKeyName(17, ".xls");
            this.imageListPJExtension.Images.SetKeyName(18, ".zip");
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgeGroupPiecesJointeNotes});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "ribbonPage2";
            // 
            // pgeGroupPiecesJointeNotes
            // 
            this.pgeGroupPiecesJointeNotes.Name = "pgeGroupPiecesJointeNotes";
            this.pgeGroupPiecesJointeNotes.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            this.pgeGroupPiecesJointeNotes.Text = "Pièces jointe";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(461, 26);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(104, 30);
            this.qToolBar3.TabIndex = 359;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjoutePJ});
            // 
            // qitmAjoutePJ
            // 
            this.qitmAjoutePJ.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjoutePJ.Icon")));
            this.qitmAjoutePJ.Title = "Pièce jointe";
            this.qitmAjoutePJ.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjoutePJ_MenuItemActivated);
            // 
            // txtCorpsNote
            // 
            this.txtCorpsNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCorpsNote.Location = new System.Drawing.Point(570, 199);
            this.txtCorpsNote.Name = "txtCorpsNote";
            this.txtCorpsNote.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtCorpsNote.Properties.Appearance.Options.UseBackColor = true;
            this.txtCorpsNote.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtCorpsNote.Size = new System.Drawing.Size(512, 160);
            this.txtCorpsNote.TabIndex = 360;
            this.txtCorpsNote.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.txtCorpsNote_EditValueChanging);
            this.txtCorpsNote.TextChanged += new System.EventHandler(this.txtCorpsNote_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 15);
            this.label1.TabIndex = 362;
            this.label1.Text = "Date de suivi";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(252, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 15);
            this.label2.TabIndex = 363;
            this.label2.Text = "Statut";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(252, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 15);
            this.label4.TabIndex = 364;
            this.label4.Text = "Complété par";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 15);
            this.label5.TabIndex = 365;
            this.label5.Text = "Date de création";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 15);
            this.label6.TabIndex = 366;
            this.label6.Text = "Usager";
            // 
            // lblUsager
            // 
            this.lblUsager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUsager.Location = new System.Drawing.Point(113, 14);
            this.lblUsager.Name = "lblUsager";
            this.lblUsager.Size = new System.Drawing.Size(123, 21);
            this.lblUsager.TabIndex = 367;
            this.lblUsager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateCreation
            // 
            this.lblDateCreation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDateCreation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDateCreation.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDateCreation.Location = new System.Drawing.Point(113, 42);
            this.lblDateCreation.Name = "lblDateCreation";
            this.lblDateCreation.Size = new System.Drawing.Size(123, 21);
            this.lblDateCreation.TabIndex = 368;
            this.lblDateCreation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateSuivi
            // 
            this.lblDateSuivi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDateSuivi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDateSuivi.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDateSuivi.Location = new System.Drawing.Point(113, 70);
            this.lblDateSuivi.Name = "lblDateSuivi";
            this.lblDateSuivi.Size = new System.Drawing.Size(123, 21);
            this.lblDateSuivi.TabIndex = 369;
            this.lblDateSuivi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatut
            // 
            this.lblStatut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblStatut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatut.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblStatut.Location = new System.Drawing.Point(385, 14);
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Size = new System.Drawing.Size(123, 21);
            this.lblStatut.TabIndex = 370;
            this.lblStatut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompletion
            // 
            this.lblCompletion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompletion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompletion.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompletion.Location = new System.Drawing.Point(385, 42);
            this.lblCompletion.Name = "lblCompletion";
            this.lblCompletion.Size = new System.Drawing.Size(123, 21);
            this.lblCompletion.TabIndex = 371;
            this.lblCompletion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(252, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(114, 15);
            this.label8.TabIndex = 372;
            this.label8.Text = "Date de complétion";
            // 
            // lblDateCompletion
            // 
            this.lblDateCompletion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDateCompletion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDateCompletion.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDateCompletion.Location = new System.Drawing.Point(385, 70);
            this.lblDateCompletion.Name = "lblDateCompletion";
            this.lblDateCompletion.Size = new System.Drawing.Size(123, 21);
            this.lblDateCompletion.TabIndex = 373;
            this.lblDateCompletion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.label6);
            this.customPanel1.Controls.Add(this.lblDateCompletion);
            this.customPanel1.Controls.Add(this.label1);
            this.customPanel1.Controls.Add(this.label8);
            this.customPanel1.Controls.Add(this.label2);
            this.customPanel1.Controls.Add(this.lblCompletion);
            this.customPanel1.Controls.Add(this.label4);
            this.customPanel1.Controls.Add(this.lblStatut);
            this.customPanel1.Controls.Add(this.label5);
            this.customPanel1.Controls.Add(this.lblDateSuivi);
            this.customPanel1.Controls.Add(this.lblUsager);
            this.customPanel1.Controls.Add(this.lblDateCreation);
            this.customPanel1.Location = new System.Drawing.Point(571, 61);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(521, 112);
            this.customPanel1.TabIndex = 375;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(572, 179);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 15);
            this.label9.TabIndex = 377;
            this.label9.Text = "Suivi original";
            // 
            // qToolContacts
            // 
            this.qToolContacts.Configuration.CanClose = false;
            this.qToolContacts.Configuration.CanCustomize = false;
            this.qToolContacts.Configuration.CanMove = false;
            this.qToolContacts.Location = new System.Drawing.Point(362, 26);
            this.qToolContacts.Name = "qToolContacts";
            this.qToolContacts.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolContacts.RequestedPosition = 2;
            this.qToolContacts.RowIndex = 0;
            this.qToolContacts.Size = new System.Drawing.Size(93, 30);
            this.qToolContacts.TabIndex = 401;
            this.qToolContacts.TabStop = false;
            this.qToolContacts.Text = "Outils";
            this.qToolContacts.ToolBarIndex = 0;
            this.qToolContacts.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmContacts});
            // 
            // qitmContacts
            // 
            this.qitmContacts.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmContacts.Icon")));
            this.qitmContacts.Title = "Contacts";
            this.qitmContacts.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmContacts_MenuItemActivated);
            // 
            // frmCompletionSuivi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 450);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.txtCorpsNote);
            this.Controls.Add(this.ribbonPiecesJointeNotes);
            this.Controls.Add(this.panelEdit);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolContacts);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCompletionSuivi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modification";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCompletionSuivi_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommentaire.Properties)).EndInit();
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonPiecesJointeNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCorpsNote.Properties)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmComplete;
        private Qios.DevSuite.Components.QToolItem qitmAnnule;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblText;
        private DevExpress.XtraEditors.MemoEdit txtCommentaire;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private System.Windows.Forms.ComboBox cmbRappel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnRechercherUsager;
        private System.Windows.Forms.TextBox txtRappelUsagers;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblDateProchainSuivi;
        private ControlesRensatix.ChoixDate dtpDateDeSuivi;
        private RENSATIX.Flickering.CustomPanel panelEdit;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.ComboBox cmbCategorie;
        private System.Windows.Forms.Label labCategorie;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonPiecesJointeNotes;
        private System.Windows.Forms.ImageList imageContextMenuPJ;
        private System.Windows.Forms.ImageList imageListPJExtension;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgeGroupPiecesJointeNotes;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAjoutePJ;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private DevExpress.XtraEditors.MemoEdit txtCorpsNote;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblUsager;
        private System.Windows.Forms.Label lblDateCreation;
        private System.Windows.Forms.Label lblDateSuivi;
        private System.Windows.Forms.Label lblStatut;
        private System.Windows.Forms.Label lblCompletion;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblDateCompletion;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnRechercheUsagerDestination;
        private System.Windows.Forms.TextBox txtUsagerDestination;
        private System.Windows.Forms.Label label11;
        private Qios.DevSuite.Components.QToolBar qToolContacts;
        private Qios.DevSuite.Components.QToolItem qitmContacts;
        private Qios.DevSuite.Components.QToolItem qitmPartagerCourriel;
    }
}
