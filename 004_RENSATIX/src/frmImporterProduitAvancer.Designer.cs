#pragma warning disable CS1591

namespace RENSATIX
{
    partial class frmImporterProduitAvancer
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImporterProduitAvancer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTelechargerGabarit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.btnRechercherFournisseur = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFournisseur = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFichier = new System.Windows.Forms.Label();
            this.btnRecupererFichier = new System.Windows.Forms.Button();
            this.btnDemarrerAnalyse = new Qios.DevSuite.Components.QButton();
            this.label6 = new System.Windows.Forms.Label();
            this.btnNon = new Qios.DevSuite.Components.QButton();
            this.btnOui = new Qios.DevSuite.Components.QButton();
            this.lblEtatProgress = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkVenduEnligne = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblMsgErreursIgnores = new System.Windows.Forms.Label();
            this.lblMsgDesirezVousProceder = new System.Windows.Forms.Label();
            this.btnExporterErreurs = new Qios.DevSuite.Components.QButton();
            this.btnTerminer = new Qios.DevSuite.Components.QButton();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.chkRecupererCatalogueProsol = new System.Windows.Forms.CheckBox();
            this.btnMsgRecupererCatalogueProsol = new System.Windows.Forms.Button();
            this.btnMsgProduitVenduEnLigne = new System.Windows.Forms.Button();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabWsMaster = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvErreursWsMaster = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigneExcelWsMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCodeProduitWsMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitWsMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColColonneErronerWsMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurErronerWsMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColErreurWsMaster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNbreErreurWsMaster = new System.Windows.Forms.Label();
            this.tabWsProduits = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvErreursWsProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigneExcelWsProduits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCodeProduitWsProduits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitWsProduits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColColonneErronerWsProduits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurErronerWsProduits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColErreurWsProduits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNbreErreursWsProduits = new System.Windows.Forms.Label();
            this.tabWsDocuments = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvErreursWsDocuments = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigneExcelWsDocuments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCodeProduitWsDocuments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitWsDocuments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColColonneErronerWsDocuments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurErronerWsDocuments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColErreurWsDocuments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNbreErreursWsDocuments = new System.Windows.Forms.Label();
            this.tabWsProduitsComplementaires = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvErreursWsComplementaire = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigneExcelWsComplementaires = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCodeProduitWsComplementaires = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitWsComplementaires = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColColonneErronerWsComplementaires = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeurErronerWsComplementaires = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColErreurWsComplementaires = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNbreErreursWsComplementaires = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabWsMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsMaster)).BeginInit();
            this.tabWsProduits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsProduits)).BeginInit();
            this.tabWsDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsDocuments)).BeginInit();
            this.tabWsProduitsComplementaires.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsComplementaire)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1280, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "Importation de produits avancée";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QToolBarPosition.Top;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(307, 30);
            this.qToolBar1.TabIndex = 11;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmTelechargerGabarit});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.FicheClient.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmTelechargerGabarit
            // 
            this.qitmTelechargerGabarit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTelechargerGabarit.Icon")));
            this.qitmTelechargerGabarit.Title = "Télécharger le gabarit d\'importation";
            this.qitmTelechargerGabarit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTelechargerGabarit_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "1. Sélectionner un fournisseur";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 15);
            this.label2.TabIndex = 13;
            this.label2.Text = "Fournisseur";
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(109, 101);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(120, 21);
            this.txtFournisseur.TabIndex = 14;
            this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
            // 
            // btnRechercherFournisseur
            // 
            this.btnRechercherFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFournisseur.FlatAppearance.BorderSize = 0;
            this.btnRechercherFournisseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFournisseur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFournisseur.Location = new System.Drawing.Point(235, 100);
            this.btnRechercherFournisseur.Name = "btnRechercherFournisseur";
            this.btnRechercherFournisseur.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherFournisseur.TabIndex = 15;
            this.btnRechercherFournisseur.TabStop = false;
            this.btnRechercherFournisseur.UseVisualStyleBackColor = true;
            this.btnRechercherFournisseur.Click += new System.EventHandler(this.btnRechercherFournisseur_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(31, 145);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(154, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "* Un fournisseur par importation";
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.BackColor = System.Drawing.Color.Transparent;
            this.lblFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseur.Location = new System.Drawing.Point(34, 125);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(224, 20);
            this.lblFournisseur.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(366, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(220, 15);
            this.label4.TabIndex = 18;
            this.label4.Text = "2. Récupérer le fichier à importer";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(390, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 15);
            this.label5.TabIndex = 19;
            this.label5.Text = "Fichier";
            // 
            // lblFichier
            // 
            this.lblFichier.BackColor = System.Drawing.Color.Transparent;
            this.lblFichier.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFichier.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFichier.Location = new System.Drawing.Point(440, 101);
            this.lblFichier.Name = "lblFichier";
            this.lblFichier.Size = new System.Drawing.Size(300, 30);
            this.lblFichier.TabIndex = 20;
            // 
            // btnRecupererFichier
            // 
            this.btnRecupererFichier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecupererFichier.FlatAppearance.BorderSize = 0;
            this.btnRecupererFichier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecupererFichier.Image = global::RENSATIX.Properties.Resources.folder_search;
            this.btnRecupererFichier.Location = new System.Drawing.Point(592, 73);
            this.btnRecupererFichier.Name = "btnRecupererFichier";
            this.btnRecupererFichier.Size = new System.Drawing.Size(23, 23);
            this.btnRecupererFichier.TabIndex = 328;
            this.btnRecupererFichier.UseVisualStyleBackColor = true;
            this.btnRecupererFichier.Click += new System.EventHandler(this.btnRecupererFichier_Click);
            // 
            // btnDemarrerAnalyse
            // 
            this.btnDemarrerAnalyse.Image = null;
            this.btnDemarrerAnalyse.Location = new System.Drawing.Point(880, 145);
            this.btnDemarrerAnalyse.Name = "btnDemarrerAnalyse";
            this.btnDemarrerAnalyse.Size = new System.Drawing.Size(100, 23);
            this.btnDemarrerAnalyse.TabIndex = 329;
            this.btnDemarrerAnalyse.TabStop = false;
            this.btnDemarrerAnalyse.Text = "Démarrer";
            this.btnDemarrerAnalyse.Click += new System.EventHandler(this.btnDemarrerAnalyse_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(855, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(209, 15);
            this.label6.TabIndex = 330;
            this.label6.Text = "3. Démarrer l\'analyse du fichier";
            // 
            // btnNon
            // 
            this.btnNon.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnNon.Image = null;
            this.btnNon.Location = new System.Drawing.Point(645, 247);
            this.btnNon.Name = "btnNon";
            this.btnNon.Size = new System.Drawing.Size(75, 23);
            this.btnNon.TabIndex = 334;
            this.btnNon.TabStop = false;
            this.btnNon.Text = "Non";
            this.btnNon.Visible = false;
            this.btnNon.Click += new System.EventHandler(this.btnNon_Click);
            // 
            // btnOui
            // 
            this.btnOui.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnOui.Image = null;
            this.btnOui.Location = new System.Drawing.Point(564, 247);
            this.btnOui.Name = "btnOui";
            this.btnOui.Size = new System.Drawing.Size(75, 23);
            this.btnOui.TabIndex = 333;
            this.btnOui.TabStop = false;
            this.btnOui.Text = "Oui";
            this.btnOui.Visible = false;
            this.btnOui.Click += new System.EventHandler(this.btnOui_Click);
            // 
            // lblEtatProgress
            // 
            this.lblEtatProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEtatProgress.Location = new System.Drawing.Point(23, 205);
            this.lblEtatProgress.Name = "lblEtatProgress";
            this.lblEtatProgress.Size = new System.Drawing.Size(1234, 20);
            this.lblEtatProgress.TabIndex = 332;
            this.lblEtatProgress.Text = "Analyse du contenu du fichier excel";
            this.lblEtatProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEtatProgress.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(23, 179);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1234, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 331;
            this.progressBar1.Visible = false;
            // 
            // chkVenduEnligne
            // 
            this.chkVenduEnligne.AutoSize = true;
            this.chkVenduEnligne.Location = new System.Drawing.Point(880, 99);
            this.chkVenduEnligne.Name = "chkVenduEnligne";
            this.chkVenduEnligne.Size = new System.Drawing.Size(209, 19);
            this.chkVenduEnligne.TabIndex = 335;
            this.chkVenduEnligne.Text = "Ces produits sont vendus en ligne";
            this.chkVenduEnligne.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(12, 275);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 15);
            this.label7.TabIndex = 336;
            this.label7.Text = "Résumé des erreurs";
            // 
            // lblMsgErreursIgnores
            // 
            this.lblMsgErreursIgnores.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgErreursIgnores.Location = new System.Drawing.Point(23, 272);
            this.lblMsgErreursIgnores.Name = "lblMsgErreursIgnores";
            this.lblMsgErreursIgnores.Size = new System.Drawing.Size(1234, 13);
            this.lblMsgErreursIgnores.TabIndex = 338;
            this.lblMsgErreursIgnores.Text = "* Tous les produits avec erreur seront ignorés";
            this.lblMsgErreursIgnores.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgErreursIgnores.Visible = false;
            // 
            // lblMsgDesirezVousProceder
            // 
            this.lblMsgDesirezVousProceder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgDesirezVousProceder.Location = new System.Drawing.Point(23, 225);
            this.lblMsgDesirezVousProceder.Name = "lblMsgDesirezVousProceder";
            this.lblMsgDesirezVousProceder.Size = new System.Drawing.Size(1234, 20);
            this.lblMsgDesirezVousProceder.TabIndex = 339;
            this.lblMsgDesirezVousProceder.Text = "Désirez-vous procéder à l\'importation du fichier ?";
            this.lblMsgDesirezVousProceder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgDesirezVousProceder.Visible = false;
            // 
            // btnExporterErreurs
            // 
            this.btnExporterErreurs.Image = null;
            this.btnExporterErreurs.Location = new System.Drawing.Point(1141, 272);
            this.btnExporterErreurs.Name = "btnExporterErreurs";
            this.btnExporterErreurs.Size = new System.Drawing.Size(116, 23);
            this.btnExporterErreurs.TabIndex = 340;
            this.btnExporterErreurs.TabStop = false;
            this.btnExporterErreurs.Text = "Exporter les erreurs";
            this.btnExporterErreurs.Visible = false;
            this.btnExporterErreurs.Click += new System.EventHandler(this.btnExporterErreurs_Click);
            // 
            // btnTerminer
            // 
            this.btnTerminer.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnTerminer.Image = null;
            this.btnTerminer.Location = new System.Drawing.Point(603, 228);
            this.btnTerminer.Name = "btnTerminer";
            this.btnTerminer.Size = new System.Drawing.Size(75, 23);
            this.btnTerminer.TabIndex = 341;
            this.btnTerminer.TabStop = false;
            this.btnTerminer.Text = "Terminer";
            this.btnTerminer.Visible = false;
            this.btnTerminer.Click += new System.EventHandler(this.btnTerminer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Location = new System.Drawing.Point(684, 228);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 345;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Visible = false;
            // 
            // chkRecupererCatalogueProsol
            // 
            this.chkRecupererCatalogueProsol.AutoSize = true;
            this.chkRecupererCatalogueProsol.Checked = true;
            this.chkRecupererCatalogueProsol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRecupererCatalogueProsol.Location = new System.Drawing.Point(880, 120);
            this.chkRecupererCatalogueProsol.Name = "chkRecupererCatalogueProsol";
            this.chkRecupererCatalogueProsol.Size = new System.Drawing.Size(329, 19);
            this.chkRecupererCatalogueProsol.TabIndex = 342;
            this.chkRecupererCatalogueProsol.Text = "Récupérer le catalogue de Prosol (durée : ~15 minutes)";
            this.chkRecupererCatalogueProsol.UseVisualStyleBackColor = true;
            this.chkRecupererCatalogueProsol.Visible = false;
            // 
            // btnMsgRecupererCatalogueProsol
            // 
            this.btnMsgRecupererCatalogueProsol.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsgRecupererCatalogueProsol.FlatAppearance.BorderSize = 0;
            this.btnMsgRecupererCatalogueProsol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMsgRecupererCatalogueProsol.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnMsgRecupererCatalogueProsol.Location = new System.Drawing.Point(851, 118);
            this.btnMsgRecupererCatalogueProsol.Name = "btnMsgRecupererCatalogueProsol";
            this.btnMsgRecupererCatalogueProsol.Size = new System.Drawing.Size(23, 23);
            this.btnMsgRecupererCatalogueProsol.TabIndex = 343;
            this.btnMsgRecupererCatalogueProsol.TabStop = false;
            this.btnMsgRecupererCatalogueProsol.UseVisualStyleBackColor = true;
            this.btnMsgRecupererCatalogueProsol.Visible = false;
            this.btnMsgRecupererCatalogueProsol.Click += new System.EventHandler(this.btnMsgRecupererCatalogueProsol_Click);
            // 
            // btnMsgProduitVenduEnLigne
            // 
            this.btnMsgProduitVenduEnLigne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsgProduitVenduEnLigne.FlatAppearance.BorderSize = 0;
            this.btnMsgProduitVenduEnLigne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMsgProduitVenduEnLigne.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnMsgProduitVenduEnLigne.Location = new System.Drawing.Point(851, 96);
            this.btnMsgProduitVenduEnLigne.Name = "btnMsgProduitVenduEnLigne";
            this.btnMsgProduitVenduEnLigne.Size = new System.Drawing.Size(23, 23);
            this.btnMsgProduitVenduEnLigne.TabIndex = 344;
            this.btnMsgProduitVenduEnLigne.TabStop = false;
            this.btnMsgProduitVenduEnLigne.UseVisualStyleBackColor = true;
            this.btnMsgProduitVenduEnLigne.Click += new System.EventHandler(this.btnMsgProduitVenduEnLigne_Click);
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(1253, 512);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.Controls.Add(this.tabWsMaster);
            this.customTabCtrl1.Controls.Add(this.tabWsProduits);
            this.customTabCtrl1.Controls.Add(this.tabWsDocuments);
            this.customTabCtrl1.Controls.Add(this.tabWsProduitsComplementaires);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(15, 293);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(1253, 512);
            this.customTabCtrl1.TabIndex = 337;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabWsMaster
            // 
            this.tabWsMaster.Controls.Add(this.dgvErreursWsMaster);
            this.tabWsMaster.Controls.Add(this.lblNbreErreurWsMaster);
            this.tabWsMaster.Image = null;
            this.tabWsMaster.ImageSize = new System.Drawing.Size(16, 16);
            this.tabWsMaster.Location = new System.Drawing.Point(0, 23);
            this.tabWsMaster.Name = "tabWsMaster";
            this.tabWsMaster.ShowCloseButton = true;
            this.tabWsMaster.Size = new System.Drawing.Size(1253, 489);
            this.tabWsMaster.TabIndex = 1;
            this.tabWsMaster.Text = "Worksheet Master";
            this.tabWsMaster.ThemesEnabled = false;
            // 
            // dgvErreursWsMaster
            // 
            this.dgvErreursWsMaster.AllowUserToAddRows = false;
            this.dgvErreursWsMaster.AllowUserToDeleteRows = false;
            this.dgvErreursWsMaster.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvErreursWsMaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvErreursWsMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvErreursWsMaster.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvErreursWsMaster.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvErreursWsMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvErreursWsMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErreursWsMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigneExcelWsMaster,
            this.ColCodeProduitWsMaster,
            this.ColProduitWsMaster,
            this.ColColonneErronerWsMaster,
            this.ColValeurErronerWsMaster,
            this.ColErreurWsMaster});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsMaster.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvErreursWsMaster.EnableHeadersVisualStyles = false;
            this.dgvErreursWsMaster.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsMaster.Location = new System.Drawing.Point(12, 31);
            this.dgvErreursWsMaster.MultiSelect = false;
            this.dgvErreursWsMaster.Name = "dgvErreursWsMaster";
            this.dgvErreursWsMaster.ReadOnly = true;
            this.dgvErreursWsMaster.RowHeadersVisible = false;
            this.dgvErreursWsMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvErreursWsMaster.Size = new System.Drawing.Size(1238, 71);
            this.dgvErreursWsMaster.TabIndex = 0;
            this.dgvErreursWsMaster.TabStop = false;
            this.dgvErreursWsMaster.VirtualMode = true;
            this.dgvErreursWsMaster.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvErreursWsMaster_CellValueNeeded);
            // 
            // ColLigneExcelWsMaster
            // 
            this.ColLigneExcelWsMaster.HeaderText = "Ligne Excel";
            this.ColLigneExcelWsMaster.Name = "ColLigneExcelWsMaster";
            this.ColLigneExcelWsMaster.ReadOnly = true;
            this.ColLigneExcelWsMaster.Width = 90;
            // 
            // ColCodeProduitWsMaster
            // 
            this.ColCodeProduitWsMaster.HeaderText = "Code produit";
            this.ColCodeProduitWsMaster.Name = "ColCodeProduitWsMaster";
            this.ColCodeProduitWsMaster.ReadOnly = true;
            this.ColCodeProduitWsMaster.Width = 180;
            // 
            // ColProduitWsMaster
            // 
            this.ColProduitWsMaster.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduitWsMaster.FillWeight = 60F;
            this.ColProduitWsMaster.HeaderText = "Produit";
            this.ColProduitWsMaster.Name = "ColProduitWsMaster";
            this.ColProduitWsMaster.ReadOnly = true;
            // 
            // ColColonneErronerWsMaster
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColColonneErronerWsMaster.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColColonneErronerWsMaster.HeaderText = "Colonne Excel";
            this.ColColonneErronerWsMaster.Name = "ColColonneErronerWsMaster";
            this.ColColonneErronerWsMaster.ReadOnly = true;
            // 
            // ColValeurErronerWsMaster
            // 
            this.ColValeurErronerWsMaster.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurErronerWsMaster.FillWeight = 40F;
            this.ColValeurErronerWsMaster.HeaderText = "Valeur erronée";
            this.ColValeurErronerWsMaster.Name = "ColValeurErronerWsMaster";
            this.ColValeurErronerWsMaster.ReadOnly = true;
            // 
            // ColErreurWsMaster
            // 
            this.ColErreurWsMaster.HeaderText = "Erreur";
            this.ColErreurWsMaster.Name = "ColErreurWsMaster";
            this.ColErreurWsMaster.ReadOnly = true;
            this.ColErreurWsMaster.Width = 250;
            // 
            // lblNbreErreurWsMaster
            // 
            this.lblNbreErreurWsMaster.AutoSize = true;
            this.lblNbreErreurWsMaster.Location = new System.Drawing.Point(9, 13);
            this.lblNbreErreurWsMaster.Name = "lblNbreErreurWsMaster";
            this.lblNbreErreurWsMaster.Size = new System.Drawing.Size(126, 15);
            this.lblNbreErreurWsMaster.TabIndex = 0;
            this.lblNbreErreurWsMaster.Text = "Nombres d\'erreurs : 0";
            // 
            // tabWsProduits
            // 
            this.tabWsProduits.Controls.Add(this.dgvErreursWsProduits);
            this.tabWsProduits.Controls.Add(this.lblNbreErreursWsProduits);
            this.tabWsProduits.Image = null;
            this.tabWsProduits.ImageSize = new System.Drawing.Size(16, 16);
            this.tabWsProduits.Location = new System.Drawing.Point(0, -1);
            this.tabWsProduits.Name = "tabWsProduits";
            this.tabWsProduits.ShowCloseButton = true;
            this.tabWsProduits.Size = new System.Drawing.Size(1253, 513);
            this.tabWsProduits.TabIndex = 2;
            this.tabWsProduits.Text = "Worksheet Produits";
            this.tabWsProduits.ThemesEnabled = false;
            // 
            // dgvErreursWsProduits
            // 
            this.dgvErreursWsProduits.AllowUserToAddRows = false;
            this.dgvErreursWsProduits.AllowUserToDeleteRows = false;
            this.dgvErreursWsProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvErreursWsProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvErreursWsProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvErreursWsProduits.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvErreursWsProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsProduits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvErreursWsProduits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dgvErreursWsProduits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErreursWsProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigneExcelWsProduits,
            this.ColCodeProduitWsProduits,
            this.ColProduitWsProduits,
            this.ColColonneErronerWsProduits,
            this.ColValeurErronerWsProduits,
            this.ColErreurWsProduits});
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsProduits.DefaultCellStyle = dataGridViewCellStyle18;
            this.dgvErreursWsProduits.EnableHeadersVisualStyles = false;
            this.dgvErreursWsProduits.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsProduits.Location = new System.Drawing.Point(12, 31);
            this.dgvErreursWsProduits.MultiSelect = false;
            this.dgvErreursWsProduits.Name = "dgvErreursWsProduits";
            this.dgvErreursWsProduits.ReadOnly = true;
            this.dgvErreursWsProduits.RowHeadersVisible = false;
            this.dgvErreursWsProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvErreursWsProduits.Size = new System.Drawing.Size(1238, 95);
            this.dgvErreursWsProduits.TabIndex = 1;
            this.dgvErreursWsProduits.TabStop = false;
            this.dgvErreursWsProduits.VirtualMode = true;
            this.dgvErreursWsProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvErreursWsProduits_CellValueNeeded);
            // 
            // ColLigneExcelWsProduits
            // 
            this.ColLigneExcelWsProduits.HeaderText = "Ligne Excel";
            this.ColLigneExcelWsProduits.Name = "ColLigneExcelWsProduits";
            this.ColLigneExcelWsProduits.ReadOnly = true;
            this.ColLigneExcelWsProduits.Width = 90;
            // 
            // ColCodeProduitWsProduits
            // 
            this.ColCodeProduitWsProduits.HeaderText = "Code produit";
            this.ColCodeProduitWsProduits.Name = "ColCodeProduitWsProduits";
            this.ColCodeProduitWsProduits.ReadOnly = true;
            this.ColCodeProduitWsProduits.Width = 180;
            // 
            // ColProduitWsProduits
            // 
            this.ColProduitWsProduits.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduitWsProduits.FillWeight = 60F;
            this.ColProduitWsProduits.HeaderText = "Produit";
            this.ColProduitWsProduits.Name = "ColProduitWsProduits";
            this.ColProduitWsProduits.ReadOnly = true;
            // 
            // ColColonneErronerWsProduits
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColColonneErronerWsProduits.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColColonneErronerWsProduits.HeaderText = "Colonne Excel";
            this.ColColonneErronerWsProduits.Name = "ColColonneErronerWsProduits";
            this.ColColonneErronerWsProduits.ReadOnly = true;
            // 
            // ColValeurErronerWsProduits
            // 
            this.ColValeurErronerWsProduits.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurErronerWsProduits.FillWeight = 40F;
            this.ColValeurErronerWsProduits.HeaderText = "Valeur erronée";
            this.ColValeurErronerWsProduits.Name = "ColValeurErronerWsProduits";
            this.ColValeurErronerWsProduits.ReadOnly = true;
            // 
            // ColErreurWsProduits
            // 
            this.ColErreurWsProduits.HeaderText = "Erreur";
            this.ColErreurWsProduits.Name = "ColErreurWsProduits";
            this.ColErreurWsProduits.ReadOnly = true;
            this.ColErreurWsProduits.Width = 250;
            // 
            // lblNbreErreursWsProduits
            // 
            this.lblNbreErreursWsProduits.AutoSize = true;
            this.lblNbreErreursWsProduits.Location = new System.Drawing.Point(9, 13);
            this.lblNbreErreursWsProduits.Name = "lblNbreErreursWsProduits";
            this.lblNbreErreursWsProduits.Size = new System.Drawing.Size(126, 15);
            this.lblNbreErreursWsProduits.TabIndex = 2;
            this.lblNbreErreursWsProduits.Text = "Nombres d\'erreurs : 0";
            // 
            // tabWsDocuments
            // 
            this.tabWsDocuments.Controls.Add(this.dgvErreursWsDocuments);
            this.tabWsDocuments.Controls.Add(this.lblNbreErreursWsDocuments);
            this.tabWsDocuments.Image = null;
            this.tabWsDocuments.ImageSize = new System.Drawing.Size(16, 16);
            this.tabWsDocuments.Location = new System.Drawing.Point(0, -1);
            this.tabWsDocuments.Name = "tabWsDocuments";
            this.tabWsDocuments.ShowCloseButton = true;
            this.tabWsDocuments.Size = new System.Drawing.Size(1253, 513);
            this.tabWsDocuments.TabIndex = 3;
            this.tabWsDocuments.Text = "Worksheet Documents";
            this.tabWsDocuments.ThemesEnabled = false;
            // 
            // dgvErreursWsDocuments
            // 
            this.dgvErreursWsDocuments.AllowUserToAddRows = false;
            this.dgvErreursWsDocuments.AllowUserToDeleteRows = false;
            this.dgvErreursWsDocuments.AllowUserToResizeRows = false;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvErreursWsDocuments.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle20;
            this.dgvErreursWsDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvErreursWsDocuments.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvErreursWsDocuments.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsDocuments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvErreursWsDocuments.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvErreursWsDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErreursWsDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigneExcelWsDocuments,
            this.ColCodeProduitWsDocuments,
            this.ColProduitWsDocuments,
            this.ColColonneErronerWsDocuments,
            this.ColValeurErronerWsDocuments,
            this.ColErreurWsDocuments});
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsDocuments.DefaultCellStyle = dataGridViewCellStyle22;
            this.dgvErreursWsDocuments.EnableHeadersVisualStyles = false;
            this.dgvErreursWsDocuments.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsDocuments.Location = new System.Drawing.Point(12, 31);
            this.dgvErreursWsDocuments.MultiSelect = false;
            this.dgvErreursWsDocuments.Name = "dgvErreursWsDocuments";
            this.dgvErreursWsDocuments.ReadOnly = true;
            this.dgvErreursWsDocuments.RowHeadersVisible = false;
            this.dgvErreursWsDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvErreursWsDocuments.Size = new System.Drawing.Size(1238, 95);
            this.dgvErreursWsDocuments.TabIndex = 1;
            this.dgvErreursWsDocuments.TabStop = false;
            this.dgvErreursWsDocuments.VirtualMode = true;
            this.dgvErreursWsDocuments.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvErreursWsDocuments_CellValueNeeded);
            // 
            // ColLigneExcelWsDocuments
            // 
            this.ColLigneExcelWsDocuments.HeaderText = "Ligne Excel";
            this.ColLigneExcelWsDocuments.Name = "ColLigneExcelWsDocuments";
            this.ColLigneExcelWsDocuments.ReadOnly = true;
            this.ColLigneExcelWsDocuments.Width = 90;
            // 
            // ColCodeProduitWsDocuments
            // 
            this.ColCodeProduitWsDocuments.HeaderText = "Code produit";
            this.ColCodeProduitWsDocuments.Name = "ColCodeProduitWsDocuments";
            this.ColCodeProduitWsDocuments.ReadOnly = true;
            this.ColCodeProduitWsDocuments.Width = 180;
            // 
            // ColProduitWsDocuments
            // 
            this.ColProduitWsDocuments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduitWsDocuments.FillWeight = 60F;
            this.ColProduitWsDocuments.HeaderText = "Produit";
            this.ColProduitWsDocuments.Name = "ColProduitWsDocuments";
            this.ColProduitWsDocuments.ReadOnly = true;
            // 
            // ColColonneErronerWsDocuments
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColColonneErronerWsDocuments.DefaultCellStyle = dataGridViewCellStyle23;
            this.ColColonneErronerWsDocuments.HeaderText = "Colonne Excel";
            this.ColColonneErronerWsDocuments.Name = "ColColonneErronerWsDocuments";
            this.ColColonneErronerWsDocuments.ReadOnly = true;
            // 
            // ColValeurErronerWsDocuments
            // 
            this.ColValeurErronerWsDocuments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurErronerWsDocuments.FillWeight = 40F;
            this.ColValeurErronerWsDocuments.HeaderText = "Valeur erronée";
            this.ColValeurErronerWsDocuments.Name = "ColValeurErronerWsDocuments";
            this.ColValeurErronerWsDocuments.ReadOnly = true;
            // 
            // ColErreurWsDocuments
            // 
            this.ColErreurWsDocuments.HeaderText = "Erreur";
            this.ColErreurWsDocuments.Name = "ColErreurWsDocuments";
            this.ColErreurWsDocuments.ReadOnly = true;
            this.ColErreurWsDocuments.Width = 250;
            // 
            // lblNbreErreursWsDocuments
            // 
            this.lblNbreErreursWsDocuments.AutoSize = true;
            this.lblNbreErreursWsDocuments.Location = new System.Drawing.Point(9, 13);
            this.lblNbreErreursWsDocuments.Name = "lblNbreErreursWsDocuments";
            this.lblNbreErreursWsDocuments.Size = new System.Drawing.Size(126, 15);
            this.lblNbreErreursWsDocuments.TabIndex = 2;
            this.lblNbreErreursWsDocuments.Text = "Nombres d\'erreurs : 0";
            // 
            // tabWsProduitsComplementaires
            // 
            this.tabWsProduitsComplementaires.Controls.Add(this.dgvErreursWsComplementaire);
            this.tabWsProduitsComplementaires.Controls.Add(this.lblNbreErreursWsComplementaires);
            this.tabWsProduitsComplementaires.Image = null;
            this.tabWsProduitsComplementaires.ImageSize = new System.Drawing.Size(16, 16);
            this.tabWsProduitsComplementaires.Location = new System.Drawing.Point(0, -1);
            this.tabWsProduitsComplementaires.Name = "tabWsProduitsComplementaires";
            this.tabWsProduitsComplementaires.ShowCloseButton = true;
            this.tabWsProduitsComplementaires.Size = new System.Drawing.Size(1253, 513);
            this.tabWsProduitsComplementaires.TabIndex = 4;
            this.tabWsProduitsComplementaires.Text = "Worksheet Produits complémentaires";
            this.tabWsProduitsComplementaires.ThemesEnabled = false;
            // 
            // dgvErreursWsComplementaire
            // 
            this.dgvErreursWsComplementaire.AllowUserToAddRows = false;
            this.dgvErreursWsComplementaire.AllowUserToDeleteRows = false;
            this.dgvErreursWsComplementaire.AllowUserToResizeRows = false;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvErreursWsComplementaire.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle24;
            this.dgvErreursWsComplementaire.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvErreursWsComplementaire.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvErreursWsComplementaire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsComplementaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvErreursWsComplementaire.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsComplementaire.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.dgvErreursWsComplementaire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErreursWsComplementaire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigneExcelWsComplementaires,
            this.ColCodeProduitWsComplementaires,
            this.ColProduitWsComplementaires,
            this.ColColonneErronerWsComplementaires,
            this.ColValeurErronerWsComplementaires,
            this.ColErreurWsComplementaires});
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreursWsComplementaire.DefaultCellStyle = dataGridViewCellStyle26;
            this.dgvErreursWsComplementaire.EnableHeadersVisualStyles = false;
            this.dgvErreursWsComplementaire.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreursWsComplementaire.Location = new System.Drawing.Point(12, 31);
            this.dgvErreursWsComplementaire.MultiSelect = false;
            this.dgvErreursWsComplementaire.Name = "dgvErreursWsComplementaire";
            this.dgvErreursWsComplementaire.ReadOnly = true;
            this.dgvErreursWsComplementaire.RowHeadersVisible = false;
            this.dgvErreursWsComplementaire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvErreursWsComplementaire.Size = new System.Drawing.Size(1238, 95);
            this.dgvErreursWsComplementaire.TabIndex = 1;
            this.dgvErreursWsComplementaire.TabStop = false;
            this.dgvErreursWsComplementaire.VirtualMode = true;
            this.dgvErreursWsComplementaire.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvErreursWsComplementaire_CellValueNeeded);
            // 
            // ColLigneExcelWsComplementaires
            // 
            this.ColLigneExcelWsComplementaires.HeaderText = "Ligne Excel";
            this.ColLigneExcelWsComplementaires.Name = "ColLigneExcelWsComplementaires";
            this.ColLigneExcelWsComplementaires.ReadOnly = true;
            this.ColLigneExcelWsComplementaires.Width = 90;
            // 
            // ColCodeProduitWsComplementaires
            // 
            this.ColCodeProduitWsComplementaires.HeaderText = "Code produit";
            this.ColCodeProduitWsComplementaires.Name = "ColCodeProduitWsComplementaires";
            this.ColCodeProduitWsComplementaires.ReadOnly = true;
            this.ColCodeProduitWsComplementaires.Width = 180;
            // 
            // ColProduitWsComplementaires
            // 
            this.ColProduitWsComplementaires.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduitWsComplementaires.FillWeight = 60F;
            this.ColProduitWsComplementaires.HeaderText = "Produit";
            this.ColProduitWsComplementaires.Name = "ColProduitWsComplementaires";
            this.ColProduitWsComplementaires.ReadOnly = true;
            // 
            // ColColonneErronerWsComplementaires
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColColonneErronerWsComplementaires.DefaultCellStyle = dataGridViewCellStyle27;
            this.ColColonneErronerWsComplementaires.HeaderText = "Colonne Excel";
            this.ColColonneErronerWsComplementaires.Name = "ColColonneErronerWsComplementaires";
            this.ColColonneErronerWsComplementaires.ReadOnly = true;
            // 
            // ColValeurErronerWsComplementaires
            // 
            this.ColValeurErronerWsComplementaires.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValeurErronerWsComplementaires.FillWeight = 40F;
            this.ColValeurErronerWsComplementaires.HeaderText = "Valeur erronée";
            this.ColValeurErronerWsComplementaires.Name = "ColValeurErronerWsComplementaires";
            this.ColValeurErronerWsComplementaires.ReadOnly = true;
            // 
            // ColErreurWsComplementaires
            // 
            this.ColErreurWsComplementaires.HeaderText = "Erreur";
            this.ColErreurWsComplementaires.Name = "ColErreurWsComplementaires";
            this.ColErreurWsComplementaires.ReadOnly = true;
            this.ColErreurWsComplementaires.Width = 250;
            // 
            // lblNbreErreursWsComplementaires
            // 
            this.lblNbreErreursWsComplementaires.AutoSize = true;
            this.lblNbreErreursWsComplementaires.Location = new System.Drawing.Point(9, 13);
            this.lblNbreErreursWsComplementaires.Name = "lblNbreErreursWsComplementaires";
            this.lblNbreErreursWsComplementaires.Size = new System.Drawing.Size(126, 15);
            this.lblNbreErreursWsComplementaires.TabIndex = 2;
            this.lblNbreErreursWsComplementaires.Text = "Nombres d\'erreurs : 0";
            // 
            // frmImporterProduitAvancer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 817);
            this.Controls.Add(this.btnMsgProduitVenduEnLigne);
            this.Controls.Add(this.btnMsgRecupererCatalogueProsol);
            this.Controls.Add(this.chkRecupererCatalogueProsol);
            this.Controls.Add(this.btnTerminer);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnExporterErreurs);
            this.Controls.Add(this.lblMsgDesirezVousProceder);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkVenduEnligne);
            this.Controls.Add(this.btnNon);
            this.Controls.Add(this.btnOui);
            this.Controls.Add(this.lblEtatProgress);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnDemarrerAnalyse);
            this.Controls.Add(this.btnRecupererFichier);
            this.Controls.Add(this.lblFichier);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblFournisseur);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherFournisseur);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.lblMsgErreursIgnores);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmImporterProduitAvancer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importation de produits avancée";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabWsMaster.ResumeLayout(false);
            this.tabWsMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsMaster)).EndInit();
            this.tabWsProduits.ResumeLayout(false);
            this.tabWsProduits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsProduits)).EndInit();
            this.tabWsDocuments.ResumeLayout(false);
            this.tabWsDocuments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsDocuments)).EndInit();
            this.tabWsProduitsComplementaires.ResumeLayout(false);
            this.tabWsProduitsComplementaires.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreursWsComplementaire)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
