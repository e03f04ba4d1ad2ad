namespace RENSATIX.CRM
{
    partial class frmParametresCrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametresCrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qToolBar = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qcParametres = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.customTabParamCrm = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabActivites = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label33 = new System.Windows.Forms.Label();
            this.txtDateRequise = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtDateReportConsult = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbStatusBV = new System.Windows.Forms.ComboBox();
            this.txtDateBV = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtJoursNotif = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.labNomUsagerActivite = new System.Windows.Forms.Label();
            this.btnRechercheUsagers = new System.Windows.Forms.Button();
            this.txtResponsableSuivis = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbStatut = new System.Windows.Forms.ComboBox();
            this.txtDateReport = new System.Windows.Forms.TextBox();
            this.labDateRappel = new System.Windows.Forms.Label();
            this.tabAppelService = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label36 = new System.Windows.Forms.Label();
            this.txtJoursNotifASE = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.labUsagerResponsableASE = new System.Windows.Forms.Label();
            this.btnRechercher_UsagerASE = new System.Windows.Forms.Button();
            this.txtUsager_ResponsableASE = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.labNomUsagerASE = new System.Windows.Forms.Label();
            this.txtDateAppelService = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRechercherUsager = new System.Windows.Forms.Button();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.labRepresentant = new System.Windows.Forms.Label();
            this.tabEchantillon = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label18 = new System.Windows.Forms.Label();
            this.txtDateEchantillon = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabBonRetour = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label34 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labUsagerReq = new System.Windows.Forms.Label();
            this.btnRechercherUsagerReq = new System.Windows.Forms.Button();
            this.txtUsagerReq = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDateTransit = new System.Windows.Forms.TextBox();
            this.txtDateEnCours = new System.Windows.Forms.TextBox();
            this.txtDateOuverture = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabBonCommande = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnCreerModifierClient = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.customPanel2 = new RENSATIX.Flickering.CustomPanel();
            this.labStatut = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.labProvenance = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.labCodePostal = new System.Windows.Forms.Label();
            this.labVille = new System.Windows.Forms.Label();
            this.labAdresse = new System.Windows.Forms.Label();
            this.labNom = new System.Windows.Forms.Label();
            this.labNumero = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.tabHistoriqueCourriels = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.panelPlatforme = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabOutlook = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.pnlOutlookPermission = new RENSATIX.Flickering.CustomPanel();
            this.btnMessageInfo = new System.Windows.Forms.Button();
            this.lblUsagerCourriel = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.btnEnregistrer = new DevExpress.XtraEditors.SimpleButton();
            this.txtCourriel = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.btnRechercheUsager = new System.Windows.Forms.Button();
            this.txtUsagerCourriel = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.dgvPermissions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColUsagerCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAdresseCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerCourriel = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabThunderbird = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.panelTB = new RENSATIX.Flickering.CustomPanel();
            this.btnRechercheTBfiles = new Qios.DevSuite.Components.QButton();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.lblConsoleTB = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.btnAjouterFichierTB = new System.Windows.Forms.Button();
            this.btnInfoTBfiles = new System.Windows.Forms.Button();
            this.dgvFichiersPST = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColFichier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModification = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.label38 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.cmbDrives = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbInterval = new System.Windows.Forms.ComboBox();
            this.panelOutlook = new RENSATIX.Flickering.CustomPanel();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lblConsole = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.btnRecherchePST = new Qios.DevSuite.Components.QButton();
            this.btnAjouterFichierPst = new System.Windows.Forms.Button();
            this.btnInfoPstFile = new System.Windows.Forms.Button();
            this.panelDateCourriel = new RENSATIX.Flickering.CustomPanel();
            this.nudDerniereAnnee = new System.Windows.Forms.NumericUpDown();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.tabUsagers = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmbNoteCroissant = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qcParametres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabParamCrm)).BeginInit();
            this.customTabParamCrm.SuspendLayout();
            this.tabActivites.SuspendLayout();
            this.tabAppelService.SuspendLayout();
            this.tabEchantillon.SuspendLayout();
            this.tabBonRetour.SuspendLayout();
            this.tabBonCommande.SuspendLayout();
            this.customPanel2.SuspendLayout();
            this.tabHistoriqueCourriels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPlatforme)).BeginInit();
            this.panelPlatforme.SuspendLayout();
            this.tabOutlook.SuspendLayout();
            this.pnlOutlookPermission.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).BeginInit();
            this.tabThunderbird.SuspendLayout();
            this.panelTB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFichiersPST)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.panelOutlook.SuspendLayout();
            this.panelDateCourriel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDerniereAnnee)).BeginInit();
            this.tabUsagers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBar
            // 
            this.qToolBar.Configuration.CanClose = false;
            this.qToolBar.Configuration.CanCustomize = false;
            this.qToolBar.Configuration.CanMove = false;
            this.qToolBar.Location = new System.Drawing.Point(0, 25);
            this.qToolBar.Name = "qToolBar";
            this.qToolBar.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar.RequestedPosition = 2;
            this.qToolBar.RowIndex = 0;
            this.qToolBar.Size = new System.Drawing.Size(167, 30);
            this.qToolBar.TabIndex = 13;
            this.qToolBar.Text = "Outils";
            this.qToolBar.ToolBarIndex = 0;
            this.qToolBar.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = global::RENSATIX.Strings.en_CA.ParametreSystem.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = global::RENSATIX.Strings.en_CA.ParametreSystem.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qcParametres
            // 
            this.qcParametres.Location = new System.Drawing.Point(0, 0);
            this.qcParametres.Name = "qcParametres";
            this.qcParametres.Size = new System.Drawing.Size(1094, 28);
            this.qcParametres.TabIndex = 14;
            this.qcParametres.Text = "Paramètres CRM";
            // 
            // customTabParamCrm
            // 
            this.customTabParamCrm.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabParamCrm.BeforeTouchSize = new System.Drawing.Size(1068, 510);
            this.customTabParamCrm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabParamCrm.BorderWidth = 3;
            this.customTabParamCrm.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabParamCrm.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabParamCrm.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabParamCrm.Controls.Add(this.tabActivites);
            this.customTabParamCrm.Controls.Add(this.tabAppelService);
            this.customTabParamCrm.Controls.Add(this.tabEchantillon);
            this.customTabParamCrm.Controls.Add(this.tabBonRetour);
            this.customTabParamCrm.Controls.Add(this.tabBonCommande);
            this.customTabParamCrm.Controls.Add(this.tabHistoriqueCourriels);
            this.customTabParamCrm.Controls.Add(this.tabUsagers);
            this.customTabParamCrm.FocusOnTabClick = false;
            this.customTabParamCrm.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabParamCrm.Location = new System.Drawing.Point(14, 72);
            this.customTabParamCrm.Name = "customTabParamCrm";
            this.customTabParamCrm.Size = new System.Drawing.Size(1068, 510);
            this.customTabParamCrm.TabIndex = 15;
            this.customTabParamCrm.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabParamCrm.TabStop = false;
            this.customTabParamCrm.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabParamCrm.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabParamCrm.SelectedIndexChanged += new System.EventHandler(this.customTabParamCrm_SelectedIndexChanged);
            this.customTabParamCrm.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.customTabParamCrm_SelectedIndexChanging);
            // 
            // tabActivites
            // 
            this.tabActivites.Controls.Add(this.label33);
            this.tabActivites.Controls.Add(this.txtDateRequise);
            this.tabActivites.Controls.Add(this.label35);
            this.tabActivites.Controls.Add(this.label31);
            this.tabActivites.Controls.Add(this.label29);
            this.tabActivites.Controls.Add(this.txtDateReportConsult);
            this.tabActivites.Controls.Add(this.label30);
            this.tabActivites.Controls.Add(this.label28);
            this.tabActivites.Controls.Add(this.label27);
            this.tabActivites.Controls.Add(this.label23);
            this.tabActivites.Controls.Add(this.label24);
            this.tabActivites.Controls.Add(this.label25);
            this.tabActivites.Controls.Add(this.cmbStatusBV);
            this.tabActivites.Controls.Add(this.txtDateBV);
            this.tabActivites.Controls.Add(this.label26);
            this.tabActivites.Controls.Add(this.label14);
            this.tabActivites.Controls.Add(this.txtJoursNotif);
            this.tabActivites.Controls.Add(this.label12);
            this.tabActivites.Controls.Add(this.labNomUsagerActivite);
            this.tabActivites.Controls.Add(this.btnRechercheUsagers);
            this.tabActivites.Controls.Add(this.txtResponsableSuivis);
            this.tabActivites.Controls.Add(this.label13);
            this.tabActivites.Controls.Add(this.label11);
            this.tabActivites.Controls.Add(this.label10);
            this.tabActivites.Controls.Add(this.label9);
            this.tabActivites.Controls.Add(this.label7);
            this.tabActivites.Controls.Add(this.cmbStatut);
            this.tabActivites.Controls.Add(this.txtDateReport);
            this.tabActivites.Controls.Add(this.labDateRappel);
            this.tabActivites.Image = null;
            this.tabActivites.ImageSize = new System.Drawing.Size(16, 16);
            this.tabActivites.Location = new System.Drawing.Point(0, 23);
            this.tabActivites.Name = "tabActivites";
            this.tabActivites.ShowCloseButton = true;
            this.tabActivites.Size = new System.Drawing.Size(1068, 487);
            this.tabActivites.TabIndex = 1;
            this.tabActivites.Text = "Activités";
            this.tabActivites.ThemesEnabled = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(424, 240);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(150, 15);
            this.label33.TabIndex = 104;
            this.label33.Text = "jours avant la date requise";
            // 
            // txtDateRequise
            // 
            this.txtDateRequise.Location = new System.Drawing.Point(320, 237);
            this.txtDateRequise.Name = "txtDateRequise";
            this.txtDateRequise.Size = new System.Drawing.Size(102, 21);
            this.txtDateRequise.TabIndex = 101;
            this.txtDateRequise.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(93, 240);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(154, 15);
            this.label35.TabIndex = 100;
            this.label35.Text = "Date de l'activité par défaut";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(41, 212);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(422, 15);
            this.label31.TabIndex = 99;
            this.label31.Text = "À la création d'une soumission ou d'un bon de vente (date requise spécifiée)";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(424, 295);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(34, 15);
            this.label29.TabIndex = 98;
            this.label29.Text = "jours";
            // 
            // txtDateReportConsult
            // 
            this.txtDateReportConsult.Location = new System.Drawing.Point(320, 292);
            this.txtDateReportConsult.Name = "txtDateReportConsult";
            this.txtDateReportConsult.Size = new System.Drawing.Size(102, 21);
            this.txtDateReportConsult.TabIndex = 97;
            this.txtDateReportConsult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(93, 295);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(185, 15);
            this.label30.TabIndex = 96;
            this.label30.Text = "La date de suivi sera reportée de";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(41, 270);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(304, 15);
            this.label28.TabIndex = 95;
            this.label28.Text = "Lorsque l'on consulte une soumission ou bon de vente";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(14, 19);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(364, 15);
            this.label27.TabIndex = 94;
            this.label27.Text = "Activité système (créée automatiquement par Rensatix)";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(424, 153);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(347, 15);
            this.label23.TabIndex = 93;
            this.label23.Text = "jours après la date de création (aucune date requise spécifiée)";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(41, 128);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(177, 15);
            this.label24.TabIndex = 92;
            this.label24.Text = "À la création d'un bon de vente ";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(93, 180);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(159, 15);
            this.label25.TabIndex = 91;
            this.label25.Text = "Statut de l'activité par défaut";
            // 
            // cmbStatusBV
            // 
            this.cmbStatusBV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatusBV.DropDownWidth = 150;
            this.cmbStatusBV.FormattingEnabled = true;
            this.cmbStatusBV.Location = new System.Drawing.Point(320, 177);
            this.cmbStatusBV.Name = "cmbStatusBV";
            this.cmbStatusBV.Size = new System.Drawing.Size(102, 23);
            this.cmbStatusBV.TabIndex = 90;
            // 
            // txtDateBV
            // 
            this.txtDateBV.Location = new System.Drawing.Point(320, 150);
            this.txtDateBV.Name = "txtDateBV";
            this.txtDateBV.Size = new System.Drawing.Size(102, 21);
            this.txtDateBV.TabIndex = 89;
            this.txtDateBV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(93, 153);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(154, 15);
            this.label26.TabIndex = 88;
            this.label26.Text = "Date de l'activité par défaut";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(424, 407);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(226, 15);
            this.label14.TabIndex = 87;
            this.label14.Text = "jours une fois la date de l'activité passée";
            // 
            // txtJoursNotif
            // 
            this.txtJoursNotif.Location = new System.Drawing.Point(320, 404);
            this.txtJoursNotif.Name = "txtJoursNotif";
            this.txtJoursNotif.Size = new System.Drawing.Size(102, 21);
            this.txtJoursNotif.TabIndex = 86;
            this.txtJoursNotif.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(93, 407);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 15);
            this.label12.TabIndex = 85;
            this.label12.Text = "Notification envoyée après";
            // 
            // labNomUsagerActivite
            // 
            this.labNomUsagerActivite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labNomUsagerActivite.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labNomUsagerActivite.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labNomUsagerActivite.Location = new System.Drawing.Point(458, 371);
            this.labNomUsagerActivite.Name = "labNomUsagerActivite";
            this.labNomUsagerActivite.Size = new System.Drawing.Size(282, 21);
            this.labNomUsagerActivite.TabIndex = 84;
            this.labNomUsagerActivite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheUsagers
            // 
            this.btnRechercheUsagers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheUsagers.FlatAppearance.BorderSize = 0;
            this.btnRechercheUsagers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheUsagers.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheUsagers.Location = new System.Drawing.Point(429, 369);
            this.btnRechercheUsagers.Name = "btnRechercheUsagers";
            this.btnRechercheUsagers.Size = new System.Drawing.Size(23, 23);
            this.btnRechercheUsagers.TabIndex = 83;
            this.btnRechercheUsagers.TabStop = false;
            this.btnRechercheUsagers.UseVisualStyleBackColor = true;
            this.btnRechercheUsagers.Click += new System.EventHandler(this.btnRechercheUsagers_Click);
            // 
            // txtResponsableSuivis
            // 
            this.txtResponsableSuivis.Location = new System.Drawing.Point(320, 371);
            this.txtResponsableSuivis.Name = "txtResponsableSuivis";
            this.txtResponsableSuivis.Size = new System.Drawing.Size(102, 21);
            this.txtResponsableSuivis.TabIndex = 82;
            this.txtResponsableSuivis.Validating += new System.ComponentModel.CancelEventHandler(this.txtResponsableSuivis_Validating);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(93, 371);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(154, 36);
            this.label13.TabIndex = 81;
            this.label13.Text = "Responsable des suivis (recevra les notifications)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(14, 345);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(245, 15);
            this.label11.TabIndex = 6;
            this.label11.Text = "Notification des suivis non complétés";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(424, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(347, 15);
            this.label10.TabIndex = 5;
            this.label10.Text = "jours après la date de création (aucune date requise spécifiée)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(41, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(248, 15);
            this.label9.TabIndex = 4;
            this.label9.Text = "À la création d'une soumission  ou d'un lead\r\n";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(93, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(159, 15);
            this.label7.TabIndex = 3;
            this.label7.Text = "Statut de l'activité par défaut";
            // 
            // cmbStatut
            // 
            this.cmbStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatut.DropDownWidth = 150;
            this.cmbStatut.FormattingEnabled = true;
            this.cmbStatut.Location = new System.Drawing.Point(320, 96);
            this.cmbStatut.Name = "cmbStatut";
            this.cmbStatut.Size = new System.Drawing.Size(102, 23);
            this.cmbStatut.TabIndex = 2;
            // 
            // txtDateReport
            // 
            this.txtDateReport.Location = new System.Drawing.Point(320, 69);
            this.txtDateReport.Name = "txtDateReport";
            this.txtDateReport.Size = new System.Drawing.Size(102, 21);
            this.txtDateReport.TabIndex = 1;
            this.txtDateReport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labDateRappel
            // 
            this.labDateRappel.AutoSize = true;
            this.labDateRappel.Location = new System.Drawing.Point(93, 72);
            this.labDateRappel.Name = "labDateRappel";
            this.labDateRappel.Size = new System.Drawing.Size(154, 15);
            this.labDateRappel.TabIndex = 0;
            this.labDateRappel.Text = "Date de l'activité par défaut";
            // 
            // tabAppelService
            // 
            this.tabAppelService.Controls.Add(this.label36);
            this.tabAppelService.Controls.Add(this.txtJoursNotifASE);
            this.tabAppelService.Controls.Add(this.label37);
            this.tabAppelService.Controls.Add(this.labUsagerResponsableASE);
            this.tabAppelService.Controls.Add(this.btnRechercher_UsagerASE);
            this.tabAppelService.Controls.Add(this.txtUsager_ResponsableASE);
            this.tabAppelService.Controls.Add(this.label39);
            this.tabAppelService.Controls.Add(this.label40);
            this.tabAppelService.Controls.Add(this.label17);
            this.tabAppelService.Controls.Add(this.label16);
            this.tabAppelService.Controls.Add(this.label15);
            this.tabAppelService.Controls.Add(this.labNomUsagerASE);
            this.tabAppelService.Controls.Add(this.txtDateAppelService);
            this.tabAppelService.Controls.Add(this.label3);
            this.tabAppelService.Controls.Add(this.btnRechercherUsager);
            this.tabAppelService.Controls.Add(this.txtUsager);
            this.tabAppelService.Controls.Add(this.labRepresentant);
            this.tabAppelService.Image = null;
            this.tabAppelService.ImageSize = new System.Drawing.Size(16, 16);
            this.tabAppelService.Location = new System.Drawing.Point(0, 23);
            this.tabAppelService.Name = "tabAppelService";
            this.tabAppelService.ShowCloseButton = true;
            this.tabAppelService.Size = new System.Drawing.Size(1068, 487);
            this.tabAppelService.TabIndex = 2;
            this.tabAppelService.Text = "Service après-vente";
            this.tabAppelService.ThemesEnabled = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(484, 147);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(207, 15);
            this.label36.TabIndex = 96;
            this.label36.Text = "jours une fois la date de suivi passée";
            // 
            // txtJoursNotifASE
            // 
            this.txtJoursNotifASE.Location = new System.Drawing.Point(338, 144);
            this.txtJoursNotifASE.Name = "txtJoursNotifASE";
            this.txtJoursNotifASE.Size = new System.Drawing.Size(140, 21);
            this.txtJoursNotifASE.TabIndex = 95;
            this.txtJoursNotifASE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(75, 147);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(150, 15);
            this.label37.TabIndex = 94;
            this.label37.Text = "Notification envoyée après";
            // 
            // labUsagerResponsableASE
            // 
            this.labUsagerResponsableASE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labUsagerResponsableASE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labUsagerResponsableASE.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labUsagerResponsableASE.Location = new System.Drawing.Point(513, 111);
            this.labUsagerResponsableASE.Name = "labUsagerResponsableASE";
            this.labUsagerResponsableASE.Size = new System.Drawing.Size(282, 21);
            this.labUsagerResponsableASE.TabIndex = 93;
            this.labUsagerResponsableASE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercher_UsagerASE
            // 
            this.btnRechercher_UsagerASE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercher_UsagerASE.FlatAppearance.BorderSize = 0;
            this.btnRechercher_UsagerASE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercher_UsagerASE.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercher_UsagerASE.Location = new System.Drawing.Point(484, 109);
            this.btnRechercher_UsagerASE.Name = "btnRechercher_UsagerASE";
            this.btnRechercher_UsagerASE.Size = new System.Drawing.Size(23, 23);
            this.btnRechercher_UsagerASE.TabIndex = 92;
            this.btnRechercher_UsagerASE.TabStop = false;
            this.btnRechercher_UsagerASE.UseVisualStyleBackColor = true;
            this.btnRechercher_UsagerASE.Click += new System.EventHandler(this.btnRechercher_UsagerASE_Click);
            // 
            // txtUsager_ResponsableASE
            // 
            this.txtUsager_ResponsableASE.Location = new System.Drawing.Point(337, 111);
            this.txtUsager_ResponsableASE.Name = "txtUsager_ResponsableASE";
            this.txtUsager_ResponsableASE.Size = new System.Drawing.Size(141, 21);
            this.txtUsager_ResponsableASE.TabIndex = 91;
            this.txtUsager_ResponsableASE.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsager_Responsable_Validating);
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(75, 111);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(239, 36);
            this.label39.TabIndex = 90;
            this.label39.Text = "Responsable des services après-vente (recevra les notifications)";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(23, 81);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(265, 15);
            this.label40.TabIndex = 89;
            this.label40.Text = "Notification des services après-vente non traités";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(483, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(217, 21);
            this.label17.TabIndex = 88;
            this.label17.Text = "jours après la date de création";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(23, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(420, 15);
            this.label16.TabIndex = 87;
            this.label16.Text = "À la création d'un service après-vente, si aucune date de suivi n'est spécifiée";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 293);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(319, 15);
            this.label15.TabIndex = 86;
            this.label15.Text = "Tous les appels de service seront visibles pour cet usager";
            this.label15.Visible = false;
            // 
            // labNomUsagerASE
            // 
            this.labNomUsagerASE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labNomUsagerASE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labNomUsagerASE.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labNomUsagerASE.Location = new System.Drawing.Point(503, 318);
            this.labNomUsagerASE.Name = "labNomUsagerASE";
            this.labNomUsagerASE.Size = new System.Drawing.Size(282, 21);
            this.labNomUsagerASE.TabIndex = 85;
            this.labNomUsagerASE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labNomUsagerASE.Visible = false;
            // 
            // txtDateAppelService
            // 
            this.txtDateAppelService.Location = new System.Drawing.Point(337, 43);
            this.txtDateAppelService.Name = "txtDateAppelService";
            this.txtDateAppelService.Size = new System.Drawing.Size(140, 21);
            this.txtDateAppelService.TabIndex = 82;
            this.txtDateAppelService.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(75, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(217, 21);
            this.label3.TabIndex = 81;
            this.label3.Text = "Date de suivi par défaut";
            // 
            // btnRechercherUsager
            // 
            this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUsager.Location = new System.Drawing.Point(474, 316);
            this.btnRechercherUsager.Name = "btnRechercherUsager";
            this.btnRechercherUsager.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherUsager.TabIndex = 79;
            this.btnRechercherUsager.TabStop = false;
            this.btnRechercherUsager.UseVisualStyleBackColor = true;
            this.btnRechercherUsager.Visible = false;
            this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
            // 
            // txtUsager
            // 
            this.txtUsager.Location = new System.Drawing.Point(328, 318);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(140, 21);
            this.txtUsager.TabIndex = 2;
            this.txtUsager.Visible = false;
            this.txtUsager.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsager_Validating);
            // 
            // labRepresentant
            // 
            this.labRepresentant.AutoSize = true;
            this.labRepresentant.Location = new System.Drawing.Point(66, 321);
            this.labRepresentant.Name = "labRepresentant";
            this.labRepresentant.Size = new System.Drawing.Size(217, 15);
            this.labRepresentant.TabIndex = 1;
            this.labRepresentant.Text = "Représentant(e) des appels de service";
            this.labRepresentant.Visible = false;
            // 
            // tabEchantillon
            // 
            this.tabEchantillon.Controls.Add(this.label18);
            this.tabEchantillon.Controls.Add(this.txtDateEchantillon);
            this.tabEchantillon.Controls.Add(this.label1);
            this.tabEchantillon.Image = null;
            this.tabEchantillon.ImageSize = new System.Drawing.Size(16, 16);
            this.tabEchantillon.Location = new System.Drawing.Point(0, 23);
            this.tabEchantillon.Name = "tabEchantillon";
            this.tabEchantillon.ShowCloseButton = true;
            this.tabEchantillon.Size = new System.Drawing.Size(1068, 487);
            this.tabEchantillon.TabIndex = 3;
            this.tabEchantillon.Text = "Échantillon";
            this.tabEchantillon.ThemesEnabled = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(517, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(213, 15);
            this.label18.TabIndex = 4;
            this.label18.Text = "jours une fois la date de sortie passée";
            // 
            // txtDateEchantillon
            // 
            this.txtDateEchantillon.Location = new System.Drawing.Point(441, 16);
            this.txtDateEchantillon.Name = "txtDateEchantillon";
            this.txtDateEchantillon.Size = new System.Drawing.Size(70, 21);
            this.txtDateEchantillon.TabIndex = 3;
            this.txtDateEchantillon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(385, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Afficher les échantillons non retournés dans la liste des activités après";
            // 
            // tabBonRetour
            // 
            this.tabBonRetour.Controls.Add(this.label34);
            this.tabBonRetour.Controls.Add(this.label2);
            this.tabBonRetour.Controls.Add(this.labUsagerReq);
            this.tabBonRetour.Controls.Add(this.btnRechercherUsagerReq);
            this.tabBonRetour.Controls.Add(this.txtUsagerReq);
            this.tabBonRetour.Controls.Add(this.label32);
            this.tabBonRetour.Controls.Add(this.label22);
            this.tabBonRetour.Controls.Add(this.label21);
            this.tabBonRetour.Controls.Add(this.label20);
            this.tabBonRetour.Controls.Add(this.label19);
            this.tabBonRetour.Controls.Add(this.txtDateTransit);
            this.tabBonRetour.Controls.Add(this.txtDateEnCours);
            this.tabBonRetour.Controls.Add(this.txtDateOuverture);
            this.tabBonRetour.Controls.Add(this.label6);
            this.tabBonRetour.Controls.Add(this.label5);
            this.tabBonRetour.Controls.Add(this.label4);
            this.tabBonRetour.Image = null;
            this.tabBonRetour.ImageSize = new System.Drawing.Size(16, 16);
            this.tabBonRetour.Location = new System.Drawing.Point(0, 23);
            this.tabBonRetour.Name = "tabBonRetour";
            this.tabBonRetour.ShowCloseButton = true;
            this.tabBonRetour.Size = new System.Drawing.Size(1068, 487);
            this.tabBonRetour.TabIndex = 4;
            this.tabBonRetour.Text = "Bon de retour";
            this.tabBonRetour.ThemesEnabled = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(14, 85);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(344, 15);
            this.label34.TabIndex = 95;
            this.label34.Text = "Si le statut est en cours et aucune date en cours n'est spécifée";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(303, 15);
            this.label2.TabIndex = 94;
            this.label2.Text = "Tous les bons de retour seront visibles pour cet usager";
            // 
            // labUsagerReq
            // 
            this.labUsagerReq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labUsagerReq.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labUsagerReq.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labUsagerReq.Location = new System.Drawing.Point(503, 44);
            this.labUsagerReq.Name = "labUsagerReq";
            this.labUsagerReq.Size = new System.Drawing.Size(282, 21);
            this.labUsagerReq.TabIndex = 93;
            this.labUsagerReq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherUsagerReq
            // 
            this.btnRechercherUsagerReq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsagerReq.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsagerReq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsagerReq.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUsagerReq.Location = new System.Drawing.Point(474, 42);
            this.btnRechercherUsagerReq.Name = "btnRechercherUsagerReq";
            this.btnRechercherUsagerReq.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherUsagerReq.TabIndex = 92;
            this.btnRechercherUsagerReq.TabStop = false;
            this.btnRechercherUsagerReq.UseVisualStyleBackColor = true;
            this.btnRechercherUsagerReq.Click += new System.EventHandler(this.btnRechercherUsagerReq_Click);
            // 
            // txtUsagerReq
            // 
            this.txtUsagerReq.Location = new System.Drawing.Point(328, 44);
            this.txtUsagerReq.Name = "txtUsagerReq";
            this.txtUsagerReq.Size = new System.Drawing.Size(140, 21);
            this.txtUsagerReq.TabIndex = 91;
            this.txtUsagerReq.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsagerReq_Validating);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(66, 47);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(201, 15);
            this.label32.TabIndex = 90;
            this.label32.Text = "Représentant(e) des bons de retour\r\n";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(66, 208);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(38, 15);
            this.label22.TabIndex = 89;
            this.label22.Text = "Après";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(66, 116);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(135, 15);
            this.label21.TabIndex = 88;
            this.label21.Text = "Date de suivi par défaut\r\n";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(66, 181);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(38, 15);
            this.label20.TabIndex = 87;
            this.label20.Text = "Après";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(14, 148);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(337, 15);
            this.label19.TabIndex = 86;
            this.label19.Text = "Afficher les bons de retour dans la liste des activités en rouge";
            // 
            // txtDateTransit
            // 
            this.txtDateTransit.Location = new System.Drawing.Point(110, 205);
            this.txtDateTransit.Name = "txtDateTransit";
            this.txtDateTransit.Size = new System.Drawing.Size(70, 21);
            this.txtDateTransit.TabIndex = 85;
            this.txtDateTransit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDateEnCours
            // 
            this.txtDateEnCours.Location = new System.Drawing.Point(328, 116);
            this.txtDateEnCours.Name = "txtDateEnCours";
            this.txtDateEnCours.Size = new System.Drawing.Size(140, 21);
            this.txtDateEnCours.TabIndex = 84;
            this.txtDateEnCours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDateOuverture
            // 
            this.txtDateOuverture.Location = new System.Drawing.Point(110, 178);
            this.txtDateOuverture.Name = "txtDateOuverture";
            this.txtDateOuverture.Size = new System.Drawing.Size(70, 21);
            this.txtDateOuverture.TabIndex = 83;
            this.txtDateOuverture.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(195, 208);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(216, 15);
            this.label6.TabIndex = 5;
            this.label6.Text = "jours une fois la date de transit passée";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(482, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(149, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "jours après la date du jour\r\n";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(195, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(227, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "jours une fois la date d'ouverture passée";
            // 
            // tabBonCommande
            // 
            this.tabBonCommande.Controls.Add(this.btnCreerModifierClient);
            this.tabBonCommande.Controls.Add(this.label61);
            this.tabBonCommande.Controls.Add(this.lblClient);
            this.tabBonCommande.Controls.Add(this.btnRechercherClient);
            this.tabBonCommande.Controls.Add(this.txtClient);
            this.tabBonCommande.Controls.Add(this.label57);
            this.tabBonCommande.Controls.Add(this.customPanel2);
            this.tabBonCommande.Image = null;
            this.tabBonCommande.ImageSize = new System.Drawing.Size(16, 16);
            this.tabBonCommande.Location = new System.Drawing.Point(0, 23);
            this.tabBonCommande.Name = "tabBonCommande";
            this.tabBonCommande.ShowCloseButton = true;
            this.tabBonCommande.Size = new System.Drawing.Size(1068, 487);
            this.tabBonCommande.TabIndex = 7;
            this.tabBonCommande.Text = "Bon de commande";
            this.tabBonCommande.ThemesEnabled = false;
            // 
            // btnCreerModifierClient
            // 
            this.btnCreerModifierClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreerModifierClient.FlatAppearance.BorderSize = 0;
            this.btnCreerModifierClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreerModifierClient.Image = ((System.Drawing.Image)(resources.GetObject("btnCreerModifierClient.Image")));
            this.btnCreerModifierClient.Location = new System.Drawing.Point(787, 43);
            this.btnCreerModifierClient.Name = "btnCreerModifierClient";
            this.btnCreerModifierClient.Size = new System.Drawing.Size(110, 23);
            this.btnCreerModifierClient.TabIndex = 304;
            this.btnCreerModifierClient.TabStop = false;
            this.btnCreerModifierClient.Text = "Créer/Modifier";
            this.btnCreerModifierClient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCreerModifierClient.UseVisualStyleBackColor = true;
            this.btnCreerModifierClient.Click += new System.EventHandler(this.btnCreerModifierClient_Click);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(14, 19);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(254, 15);
            this.label61.TabIndex = 100;
            this.label61.Text = "Suivi des bons de commande magasin";
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(475, 44);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(306, 21);
            this.lblClient.TabIndex = 69;
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(446, 42);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherClient.TabIndex = 68;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(315, 44);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(125, 21);
            this.txtClient.TabIndex = 66;
            this.txtClient.TextChanged += new System.EventHandler(this.txtClient_TextChanged);
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(66, 47);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(236, 15);
            this.label57.TabIndex = 67;
            this.label57.Text = "Client utilisé pour le suivi des commandes";
            // 
            // customPanel2
            // 
            this.customPanel2.Controls.Add(this.labStatut);
            this.customPanel2.Controls.Add(this.label64);
            this.customPanel2.Controls.Add(this.label65);
            this.customPanel2.Controls.Add(this.labProvenance);
            this.customPanel2.Controls.Add(this.label59);
            this.customPanel2.Controls.Add(this.label60);
            this.customPanel2.Controls.Add(this.labCodePostal);
            this.customPanel2.Controls.Add(this.labVille);
            this.customPanel2.Controls.Add(this.labAdresse);
            this.customPanel2.Controls.Add(this.labNom);
            this.customPanel2.Controls.Add(this.labNumero);
            this.customPanel2.Controls.Add(this.label58);
            this.customPanel2.Controls.Add(this.label75);
            this.customPanel2.Controls.Add(this.label63);
            this.customPanel2.Controls.Add(this.label74);
            this.customPanel2.Controls.Add(this.label73);
            this.customPanel2.Controls.Add(this.label66);
            this.customPanel2.Controls.Add(this.label72);
            this.customPanel2.Controls.Add(this.label71);
            this.customPanel2.Controls.Add(this.label67);
            this.customPanel2.Controls.Add(this.label70);
            this.customPanel2.Controls.Add(this.label69);
            this.customPanel2.Location = new System.Drawing.Point(91, 63);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(737, 291);
            this.customPanel2.TabIndex = 303;
            // 
            // labStatut
            // 
            this.labStatut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labStatut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labStatut.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labStatut.Location = new System.Drawing.Point(113, 249);
            this.labStatut.Name = "labStatut";
            this.labStatut.Size = new System.Drawing.Size(109, 21);
            this.labStatut.TabIndex = 314;
            this.labStatut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label64
            // 
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label64.Location = new System.Drawing.Point(11, 249);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(23, 20);
            this.label64.TabIndex = 313;
            this.label64.Text = "*";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(31, 252);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(38, 15);
            this.label65.TabIndex = 312;
            this.label65.Text = "Statut";
            // 
            // labProvenance
            // 
            this.labProvenance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labProvenance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labProvenance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labProvenance.Location = new System.Drawing.Point(113, 221);
            this.labProvenance.Name = "labProvenance";
            this.labProvenance.Size = new System.Drawing.Size(109, 21);
            this.labProvenance.TabIndex = 311;
            this.labProvenance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label59.Location = new System.Drawing.Point(10, 221);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(23, 20);
            this.label59.TabIndex = 310;
            this.label59.Text = "*";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(30, 224);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(72, 15);
            this.label60.TabIndex = 308;
            this.label60.Text = "Provenance";
            // 
            // labCodePostal
            // 
            this.labCodePostal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labCodePostal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labCodePostal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCodePostal.Location = new System.Drawing.Point(113, 193);
            this.labCodePostal.Name = "labCodePostal";
            this.labCodePostal.Size = new System.Drawing.Size(109, 21);
            this.labCodePostal.TabIndex = 307;
            this.labCodePostal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labVille
            // 
            this.labVille.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labVille.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labVille.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labVille.Location = new System.Drawing.Point(113, 165);
            this.labVille.Name = "labVille";
            this.labVille.Size = new System.Drawing.Size(435, 21);
            this.labVille.TabIndex = 306;
            this.labVille.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labAdresse
            // 
            this.labAdresse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labAdresse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labAdresse.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labAdresse.Location = new System.Drawing.Point(113, 137);
            this.labAdresse.Name = "labAdresse";
            this.labAdresse.Size = new System.Drawing.Size(435, 21);
            this.labAdresse.TabIndex = 305;
            this.labAdresse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labNom
            // 
            this.labNom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labNom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labNom.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labNom.Location = new System.Drawing.Point(113, 109);
            this.labNom.Name = "labNom";
            this.labNom.Size = new System.Drawing.Size(435, 21);
            this.labNom.TabIndex = 304;
            this.labNom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labNumero
            // 
            this.labNumero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labNumero.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labNumero.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labNumero.Location = new System.Drawing.Point(113, 81);
            this.labNumero.Name = "labNumero";
            this.labNumero.Size = new System.Drawing.Size(109, 21);
            this.labNumero.TabIndex = 303;
            this.labNumero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(3, 10);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(678, 64);
            this.label58.TabIndex = 101;
            this.label58.Text = resources.GetString("label58.Text");
            // 
            // label75
            // 
            this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label75.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label75.Location = new System.Drawing.Point(12, 195);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(20, 17);
            this.label75.TabIndex = 302;
            this.label75.Text = "*";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(31, 194);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(72, 15);
            this.label63.TabIndex = 293;
            this.label63.Text = "Code postal";
            // 
            // label74
            // 
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label74.Location = new System.Drawing.Point(12, 167);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(20, 17);
            this.label74.TabIndex = 301;
            this.label74.Text = "*";
            // 
            // label73
            // 
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label73.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label73.Location = new System.Drawing.Point(12, 136);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(20, 17);
            this.label73.TabIndex = 300;
            this.label73.Text = "*";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(31, 166);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(30, 15);
            this.label66.TabIndex = 290;
            this.label66.Text = "Ville";
            // 
            // label72
            // 
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label72.Location = new System.Drawing.Point(12, 111);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(20, 17);
            this.label72.TabIndex = 299;
            this.label72.Text = "*";
            // 
            // label71
            // 
            this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label71.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label71.Location = new System.Drawing.Point(12, 85);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(20, 17);
            this.label71.TabIndex = 298;
            this.label71.Text = "*";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(31, 135);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(51, 15);
            this.label67.TabIndex = 289;
            this.label67.Text = "Adresse";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(31, 84);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(52, 15);
            this.label70.TabIndex = 285;
            this.label70.Text = "Numéro";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(31, 110);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(34, 15);
            this.label69.TabIndex = 287;
            this.label69.Text = "Nom";
            // 
            // tabHistoriqueCourriels
            // 
            this.tabHistoriqueCourriels.Controls.Add(this.panelPlatforme);
            this.tabHistoriqueCourriels.Controls.Add(this.panelDateCourriel);
            this.tabHistoriqueCourriels.Image = null;
            this.tabHistoriqueCourriels.ImageSize = new System.Drawing.Size(16, 16);
            this.tabHistoriqueCourriels.Location = new System.Drawing.Point(0, 23);
            this.tabHistoriqueCourriels.Name = "tabHistoriqueCourriels";
            this.tabHistoriqueCourriels.ShowCloseButton = true;
            this.tabHistoriqueCourriels.Size = new System.Drawing.Size(1068, 487);
            this.tabHistoriqueCourriels.TabIndex = 6;
            this.tabHistoriqueCourriels.TabVisible = false;
            this.tabHistoriqueCourriels.Text = "Historique des courriels";
            this.tabHistoriqueCourriels.ThemesEnabled = false;
            // 
            // panelPlatforme
            // 
            this.panelPlatforme.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.panelPlatforme.BeforeTouchSize = new System.Drawing.Size(1065, 460);
            this.panelPlatforme.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panelPlatforme.BorderWidth = 3;
            this.panelPlatforme.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.panelPlatforme.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.panelPlatforme.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.panelPlatforme.Controls.Add(this.tabOutlook);
            this.panelPlatforme.Controls.Add(this.tabThunderbird);
            this.panelPlatforme.FocusOnTabClick = false;
            this.panelPlatforme.InactiveTabColor = System.Drawing.Color.Transparent;
            this.panelPlatforme.Location = new System.Drawing.Point(0, 36);
            this.panelPlatforme.Name = "panelPlatforme";
            this.panelPlatforme.Size = new System.Drawing.Size(1065, 460);
            this.panelPlatforme.TabIndex = 274;
            this.panelPlatforme.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.panelPlatforme.TabStop = false;
            this.panelPlatforme.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.panelPlatforme.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabOutlook
            // 
            this.tabOutlook.Controls.Add(this.pnlOutlookPermission);
            this.tabOutlook.Image = null;
            this.tabOutlook.ImageSize = new System.Drawing.Size(16, 16);
            this.tabOutlook.Location = new System.Drawing.Point(0, 23);
            this.tabOutlook.Name = "tabOutlook";
            this.tabOutlook.ShowCloseButton = true;
            this.tabOutlook.Size = new System.Drawing.Size(1065, 437);
            this.tabOutlook.TabIndex = 1;
            this.tabOutlook.Text = "Outlook";
            this.tabOutlook.ThemesEnabled = false;
            // 
            // pnlOutlookPermission
            // 
            this.pnlOutlookPermission.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOutlookPermission.Controls.Add(this.btnMessageInfo);
            this.pnlOutlookPermission.Controls.Add(this.lblUsagerCourriel);
            this.pnlOutlookPermission.Controls.Add(this.label54);
            this.pnlOutlookPermission.Controls.Add(this.btnEnregistrer);
            this.pnlOutlookPermission.Controls.Add(this.txtCourriel);
            this.pnlOutlookPermission.Controls.Add(this.label52);
            this.pnlOutlookPermission.Controls.Add(this.btnRechercheUsager);
            this.pnlOutlookPermission.Controls.Add(this.txtUsagerCourriel);
            this.pnlOutlookPermission.Controls.Add(this.label50);
            this.pnlOutlookPermission.Controls.Add(this.label47);
            this.pnlOutlookPermission.Controls.Add(this.dgvPermissions);
            this.pnlOutlookPermission.Location = new System.Drawing.Point(3, 3);
            this.pnlOutlookPermission.Name = "pnlOutlookPermission";
            this.pnlOutlookPermission.Size = new System.Drawing.Size(1059, 425);
            this.pnlOutlookPermission.TabIndex = 18;
            // 
            // btnMessageInfo
            // 
            this.btnMessageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMessageInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMessageInfo.FlatAppearance.BorderSize = 0;
            this.btnMessageInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMessageInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnMessageInfo.Image")));
            this.btnMessageInfo.Location = new System.Drawing.Point(609, 1);
            this.btnMessageInfo.Name = "btnMessageInfo";
            this.btnMessageInfo.Size = new System.Drawing.Size(21, 21);
            this.btnMessageInfo.TabIndex = 273;
            this.btnMessageInfo.TabStop = false;
            this.btnMessageInfo.UseVisualStyleBackColor = true;
            this.btnMessageInfo.Click += new System.EventHandler(this.btnMessageInfo_Click);
            // 
            // lblUsagerCourriel
            // 
            this.lblUsagerCourriel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblUsagerCourriel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUsagerCourriel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUsagerCourriel.Location = new System.Drawing.Point(387, 25);
            this.lblUsagerCourriel.Name = "lblUsagerCourriel";
            this.lblUsagerCourriel.Size = new System.Drawing.Size(374, 21);
            this.lblUsagerCourriel.TabIndex = 272;
            this.lblUsagerCourriel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label54
            // 
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label54.Location = new System.Drawing.Point(5, 58);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(20, 17);
            this.label54.TabIndex = 271;
            this.label54.Text = "*";
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Location = new System.Drawing.Point(149, 81);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(203, 23);
            this.btnEnregistrer.TabIndex = 84;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // txtCourriel
            // 
            this.txtCourriel.Location = new System.Drawing.Point(149, 54);
            this.txtCourriel.Name = "txtCourriel";
            this.txtCourriel.Size = new System.Drawing.Size(203, 21);
            this.txtCourriel.TabIndex = 2;
            this.txtCourriel.TextChanged += new System.EventHandler(this.txtCourriel_TextChanged);
            this.txtCourriel.Validating += new System.ComponentModel.CancelEventHandler(this.txtCourriel_Validating);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(31, 57);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(95, 15);
            this.label52.TabIndex = 83;
            this.label52.Text = "Adresse courriel";
            // 
            // btnRechercheUsager
            // 
            this.btnRechercheUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheUsager.FlatAppearance.BorderSize = 0;
            this.btnRechercheUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheUsager.Location = new System.Drawing.Point(358, 23);
            this.btnRechercheUsager.Name = "btnRechercheUsager";
            this.btnRechercheUsager.Size = new System.Drawing.Size(23, 23);
            this.btnRechercheUsager.TabIndex = 82;
            this.btnRechercheUsager.TabStop = false;
            this.btnRechercheUsager.UseVisualStyleBackColor = true;
            this.btnRechercheUsager.Click += new System.EventHandler(this.btnRechercheUsager_Click);
            // 
            // txtUsagerCourriel
            // 
            this.txtUsagerCourriel.Location = new System.Drawing.Point(149, 25);
            this.txtUsagerCourriel.Name = "txtUsagerCourriel";
            this.txtUsagerCourriel.Size = new System.Drawing.Size(203, 21);
            this.txtUsagerCourriel.TabIndex = 1;
            this.txtUsagerCourriel.TextChanged += new System.EventHandler(this.txtUsagerCourriel_TextChanged);
            this.txtUsagerCourriel.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsagerCourriel_Validating);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(31, 28);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(47, 15);
            this.label50.TabIndex = 80;
            this.label50.Text = "Usager";
            // 
            // label47
            // 
            this.label47.Cursor = System.Windows.Forms.Cursors.Default;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label47.Location = new System.Drawing.Point(5, 5);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(604, 23);
            this.label47.TabIndex = 17;
            this.label47.Text = "Les courriels des adresses dans la liste ci-dessous ne seront pas disponible dans l'historique des courriels.";
            // 
            // dgvPermissions
            // 
            this.dgvPermissions.AllowUserToAddRows = false;
            this.dgvPermissions.AllowUserToDeleteRows = false;
            this.dgvPermissions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPermissions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPermissions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPermissions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPermissions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPermissions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPermissions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPermissions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPermissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColUsagerCourriel,
            this.ColAdresseCourriel,
            this.ColSupprimerCourriel});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPermissions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPermissions.EnableHeadersVisualStyles = false;
            this.dgvPermissions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPermissions.Location = new System.Drawing.Point(3, 112);
            this.dgvPermissions.MultiSelect = false;
            this.dgvPermissions.Name = "dgvPermissions";
            this.dgvPermissions.RowHeadersVisible = false;
            this.dgvPermissions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPermissions.Size = new System.Drawing.Size(1052, 313);
            this.dgvPermissions.TabIndex = 1;
            this.dgvPermissions.TabStop = false;
            this.dgvPermissions.VirtualMode = true;
            this.dgvPermissions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPermissions_CellClick);
            this.dgvPermissions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPermissions_CellValueNeeded);
            this.dgvPermissions.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPermissions_CellValuePushed);
            // 
            // ColUsagerCourriel
            // 
            this.ColUsagerCourriel.HeaderText = "Usager";
            this.ColUsagerCourriel.Name = "ColUsagerCourriel";
            this.ColUsagerCourriel.ReadOnly = true;
            this.ColUsagerCourriel.Width = 200;
            // 
            // ColAdresseCourriel
            // 
            this.ColAdresseCourriel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColAdresseCourriel.HeaderText = "Adresse courriel";
            this.ColAdresseCourriel.Name = "ColAdresseCourriel";
            // 
            // ColSupprimerCourriel
            // 
            this.ColSupprimerCourriel.HeaderText = "Supprimer";
            this.ColSupprimerCourriel.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerCourriel.Name = "ColSupprimerCourriel";
            this.ColSupprimerCourriel.ReadOnly = true;
            this.ColSupprimerCourriel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSupprimerCourriel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSupprimerCourriel.Width = 30;
            // 
            // tabThunderbird
            // 
            this.tabThunderbird.Controls.Add(this.panelTB);
            this.tabThunderbird.Controls.Add(this.dgvFichiersPST);
            this.tabThunderbird.Controls.Add(this.customPanel1);
            this.tabThunderbird.Controls.Add(this.panelOutlook);
            this.tabThunderbird.Image = null;
            this.tabThunderbird.ImageSize = new System.Drawing.Size(16, 16);
            this.tabThunderbird.Location = new System.Drawing.Point(0, 23);
            this.tabThunderbird.Name = "tabThunderbird";
            this.tabThunderbird.ShowCloseButton = true;
            this.tabThunderbird.Size = new System.Drawing.Size(1065, 437);
            this.tabThunderbird.TabIndex = 2;
            this.tabThunderbird.Text = "Thunderbird";
            this.tabThunderbird.ThemesEnabled = false;
            // 
            // panelTB
            // 
            this.panelTB.Controls.Add(this.btnRechercheTBfiles);
            this.panelTB.Controls.Add(this.label48);
            this.panelTB.Controls.Add(this.label49);
            this.panelTB.Controls.Add(this.lblConsoleTB);
            this.panelTB.Controls.Add(this.label51);
            this.panelTB.Controls.Add(this.btnAjouterFichierTB);
            this.panelTB.Controls.Add(this.btnInfoTBfiles);
            this.panelTB.Location = new System.Drawing.Point(7, 3);
            this.panelTB.Name = "panelTB";
            this.panelTB.Size = new System.Drawing.Size(505, 137);
            this.panelTB.TabIndex = 16;
            // 
            // btnRechercheTBfiles
            // 
            this.btnRechercheTBfiles.Image = null;
            this.btnRechercheTBfiles.Location = new System.Drawing.Point(17, 82);
            this.btnRechercheTBfiles.Name = "btnRechercheTBfiles";
            this.btnRechercheTBfiles.Size = new System.Drawing.Size(271, 20);
            this.btnRechercheTBfiles.TabIndex = 20;
            this.btnRechercheTBfiles.Text = "Recherche automatique des fichiers de données";
            this.btnRechercheTBfiles.Click += new System.EventHandler(this.btnRechercheTBfiles_Click);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(12, 8);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(333, 15);
            this.label48.TabIndex = 15;
            this.label48.Text = "1. Fichiers de données Thunderbird (Sent et Inbox)\r\n";
            // 
            // label49
            // 
            this.label49.Cursor = System.Windows.Forms.Cursors.Default;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label49.Location = new System.Drawing.Point(41, 29);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(417, 50);
            this.label49.TabIndex = 16;
            this.label49.Text = resources.GetString("label49.Text");
            // 
            // lblConsoleTB
            // 
            this.lblConsoleTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConsoleTB.Location = new System.Drawing.Point(294, 82);
            this.lblConsoleTB.Name = "lblConsoleTB";
            this.lblConsoleTB.Size = new System.Drawing.Size(210, 39);
            this.lblConsoleTB.TabIndex = 21;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(16, 112);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(118, 19);
            this.label51.TabIndex = 17;
            this.label51.Text = "Ajouter un dossier \r\n\r\n\r\n";
            // 
            // btnAjouterFichierTB
            // 
            this.btnAjouterFichierTB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterFichierTB.FlatAppearance.BorderSize = 0;
            this.btnAjouterFichierTB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterFichierTB.Image = global::RENSATIX.Properties.Resources.folder_search;
            this.btnAjouterFichierTB.Location = new System.Drawing.Point(140, 112);
            this.btnAjouterFichierTB.Name = "btnAjouterFichierTB";
            this.btnAjouterFichierTB.Size = new System.Drawing.Size(27, 19);
            this.btnAjouterFichierTB.TabIndex = 18;
            this.btnAjouterFichierTB.TabStop = false;
            this.btnAjouterFichierTB.UseVisualStyleBackColor = true;
            this.btnAjouterFichierTB.Click += new System.EventHandler(this.btnAjouterFichierTB_Click);
            // 
            // btnInfoTBfiles
            // 
            this.btnInfoTBfiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoTBfiles.FlatAppearance.BorderSize = 0;
            this.btnInfoTBfiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoTBfiles.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoTBfiles.Image")));
            this.btnInfoTBfiles.Location = new System.Drawing.Point(351, 7);
            this.btnInfoTBfiles.Name = "btnInfoTBfiles";
            this.btnInfoTBfiles.Size = new System.Drawing.Size(21, 21);
            this.btnInfoTBfiles.TabIndex = 19;
            this.btnInfoTBfiles.TabStop = false;
            this.btnInfoTBfiles.UseVisualStyleBackColor = true;
            this.btnInfoTBfiles.Click += new System.EventHandler(this.btnInfoTBfiles_Click);
            // 
            // dgvFichiersPST
            // 
            this.dgvFichiersPST.AllowUserToAddRows = false;
            this.dgvFichiersPST.AllowUserToDeleteRows = false;
            this.dgvFichiersPST.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFichiersPST.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvFichiersPST.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFichiersPST.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFichiersPST.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFichiersPST.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFichiersPST.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvFichiersPST.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFichiersPST.ColumnHeadersVisible = false;
            this.dgvFichiersPST.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColImg,
            this.ColFichier,
            this.ColUsager,
            this.ColModification,
            this.ColSupprimer});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFichiersPST.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvFichiersPST.EnableHeadersVisualStyles = false;
            this.dgvFichiersPST.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFichiersPST.Location = new System.Drawing.Point(7, 140);
            this.dgvFichiersPST.MultiSelect = false;
            this.dgvFichiersPST.Name = "dgvFichiersPST";
            this.dgvFichiersPST.ReadOnly = true;
            this.dgvFichiersPST.RowHeadersVisible = false;
            this.dgvFichiersPST.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFichiersPST.Size = new System.Drawing.Size(505, 285);
            this.dgvFichiersPST.TabIndex = 0;
            this.dgvFichiersPST.TabStop = false;
            this.dgvFichiersPST.VirtualMode = true;
            this.dgvFichiersPST.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFichiersPST_CellClick);
            this.dgvFichiersPST.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFichiersPST_CellValueNeeded);
            // 
            // ColImg
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.NullValue = null;
            this.ColImg.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColImg.HeaderText = "Img";
            this.ColImg.Image = ((System.Drawing.Image)(resources.GetObject("ColImg.Image")));
            this.ColImg.Name = "ColImg";
            this.ColImg.ReadOnly = true;
            this.ColImg.Width = 30;
            // 
            // ColFichier
            // 
            this.ColFichier.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFichier.HeaderText = "Fichier";
            this.ColFichier.Name = "ColFichier";
            this.ColFichier.ReadOnly = true;
            // 
            // ColUsager
            // 
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            this.ColUsager.Width = 80;
            // 
            // ColModification
            // 
            this.ColModification.HeaderText = "Modification";
            this.ColModification.Name = "ColModification";
            this.ColModification.ReadOnly = true;
            this.ColModification.Width = 80;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "Supprimer";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSupprimer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSupprimer.Width = 30;
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.label38);
            this.customPanel1.Controls.Add(this.label41);
            this.customPanel1.Controls.Add(this.label42);
            this.customPanel1.Controls.Add(this.cmbDrives);
            this.customPanel1.Controls.Add(this.label43);
            this.customPanel1.Controls.Add(this.cmbInterval);
            this.customPanel1.Location = new System.Drawing.Point(610, 240);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(351, 42);
            this.customPanel1.TabIndex = 17;
            this.customPanel1.Visible = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(19, 13);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(122, 15);
            this.label38.TabIndex = 0;
            this.label38.Text = "1. Tâche planifiée";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(38, 38);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(489, 54);
            this.label41.TabIndex = 1;
            this.label41.Text = resources.GetString("label41.Text");
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(38, 100);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(284, 33);
            this.label42.TabIndex = 2;
            this.label42.Text = "Disque dur où se retrouve vos fichiers *.pst ou fichiers de données thunderbird\r\n";
            // 
            // cmbDrives
            // 
            this.cmbDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDrives.FormattingEnabled = true;
            this.cmbDrives.Location = new System.Drawing.Point(328, 104);
            this.cmbDrives.Name = "cmbDrives";
            this.cmbDrives.Size = new System.Drawing.Size(80, 21);
            this.cmbDrives.TabIndex = 3;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(38, 138);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(257, 15);
            this.label43.TabIndex = 5;
            this.label43.Text = "Déclenchement de la tâche planifiée (interval)";
            // 
            // cmbInterval
            // 
            this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterval.FormattingEnabled = true;
            this.cmbInterval.Location = new System.Drawing.Point(328, 135);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(80, 21);
            this.cmbInterval.TabIndex = 6;
            // 
            // panelOutlook
            // 
            this.panelOutlook.Controls.Add(this.label44);
            this.panelOutlook.Controls.Add(this.label45);
            this.panelOutlook.Controls.Add(this.lblConsole);
            this.panelOutlook.Controls.Add(this.label46);
            this.panelOutlook.Controls.Add(this.btnRecherchePST);
            this.panelOutlook.Controls.Add(this.btnAjouterFichierPst);
            this.panelOutlook.Controls.Add(this.btnInfoPstFile);
            this.panelOutlook.Location = new System.Drawing.Point(571, 32);
            this.panelOutlook.Name = "panelOutlook";
            this.panelOutlook.Size = new System.Drawing.Size(412, 172);
            this.panelOutlook.TabIndex = 15;
            this.panelOutlook.Visible = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(3, 8);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(107, 15);
            this.label44.TabIndex = 8;
            this.label44.Text = "2. Fichiers *.pst";
            // 
            // label45
            // 
            this.label45.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label45.Location = new System.Drawing.Point(20, 33);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(417, 39);
            this.label45.TabIndex = 9;
            this.label45.Text = "Vous devez spécifier au système quels fichiers *.pst inclure\r\n dans l'historique des courriels";
            // 
            // lblConsole
            // 
            this.lblConsole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConsole.Location = new System.Drawing.Point(254, 84);
            this.lblConsole.Name = "lblConsole";
            this.lblConsole.Size = new System.Drawing.Size(251, 42);
            this.lblConsole.TabIndex = 14;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(20, 116);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(125, 15);
            this.label46.TabIndex = 10;
            this.label46.Text = "Ajouter un fichier *.pst";
            // 
            // btnRecherchePST
            // 
            this.btnRecherchePST.Image = null;
            this.btnRecherchePST.Location = new System.Drawing.Point(8, 84);
            this.btnRecherchePST.Name = "btnRecherchePST";
            this.btnRecherchePST.Size = new System.Drawing.Size(239, 23);
            this.btnRecherchePST.TabIndex = 13;
            this.btnRecherchePST.Text = "Recherche automatique des fichiers *.pst";
            this.btnRecherchePST.Click += new System.EventHandler(this.btnRechercherPSTFile_Click);
            // 
            // btnAjouterFichierPst
            // 
            this.btnAjouterFichierPst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterFichierPst.FlatAppearance.BorderSize = 0;
            this.btnAjouterFichierPst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterFichierPst.Image = global::RENSATIX.Properties.Resources.folder_search;
            this.btnAjouterFichierPst.Location = new System.Drawing.Point(151, 115);
            this.btnAjouterFichierPst.Name = "btnAjouterFichierPst";
            this.btnAjouterFichierPst.Size = new System.Drawing.Size(21, 21);
            this.btnAjouterFichierPst.TabIndex = 11;
            this.btnAjouterFichierPst.TabStop = false;
            this.btnAjouterFichierPst.UseVisualStyleBackColor = true;
            this.btnAjouterFichierPst.Click += new System.EventHandler(this.btnAjouterFichierPst_Click);
            // 
            // btnInfoPstFile
            // 
            this.btnInfoPstFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoPstFile.FlatAppearance.BorderSize = 0;
            this.btnInfoPstFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoPstFile.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoPstFile.Image")));
            this.btnInfoPstFile.Location = new System.Drawing.Point(116, 5);
            this.btnInfoPstFile.Name = "btnInfoPstFile";
            this.btnInfoPstFile.Size = new System.Drawing.Size(21, 21);
            this.btnInfoPstFile.TabIndex = 12;
            this.btnInfoPstFile.TabStop = false;
            this.btnInfoPstFile.UseVisualStyleBackColor = true;
            this.btnInfoPstFile.Click += new System.EventHandler(this.btnInfoPstFile_Click);
            // 
            // panelDateCourriel
            // 
            this.panelDateCourriel.Controls.Add(this.nudDerniereAnnee);
            this.panelDateCourriel.Controls.Add(this.label56);
            this.panelDateCourriel.Controls.Add(this.label55);
            this.panelDateCourriel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDateCourriel.Location = new System.Drawing.Point(0, 0);
            this.panelDateCourriel.Name = "panelDateCourriel";
            this.panelDateCourriel.Size = new System.Drawing.Size(1068, 36);
            this.panelDateCourriel.TabIndex = 19;
            // 
            // nudDerniereAnnee
            // 
            this.nudDerniereAnnee.Location = new System.Drawing.Point(221, 9);
            this.nudDerniereAnnee.Name = "nudDerniereAnnee";
            this.nudDerniereAnnee.Size = new System.Drawing.Size(48, 21);
            this.nudDerniereAnnee.TabIndex = 269;
            this.nudDerniereAnnee.TabStop = false;
            this.nudDerniereAnnee.Validating += new System.ComponentModel.CancelEventHandler(this.nudDerniereAnnee_Validating);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(275, 12);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(97, 15);
            this.label56.TabIndex = 87;
            this.label56.Text = "dernière années";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(4, 12);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(214, 15);
            this.label55.TabIndex = 86;
            this.label55.Text = "Générer l'historique des courriels des ";
            // 
            // tabUsagers
            // 
            this.tabUsagers.Controls.Add(this.pictureBox1);
            this.tabUsagers.Controls.Add(this.cmbNoteCroissant);
            this.tabUsagers.Controls.Add(this.label8);
            this.tabUsagers.Image = null;
            this.tabUsagers.ImageSize = new System.Drawing.Size(16, 16);
            this.tabUsagers.Location = new System.Drawing.Point(0, 23);
            this.tabUsagers.Name = "tabUsagers";
            this.tabUsagers.ShowCloseButton = true;
            this.tabUsagers.Size = new System.Drawing.Size(1068, 487);
            this.tabUsagers.TabIndex = 5;
            this.tabUsagers.Text = "Usagers";
            this.tabUsagers.ThemesEnabled = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(17, 74);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(637, 324);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // cmbNoteCroissant
            // 
            this.cmbNoteCroissant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoteCroissant.FormattingEnabled = true;
            this.cmbNoteCroissant.Location = new System.Drawing.Point(345, 16);
            this.cmbNoteCroissant.Name = "cmbNoteCroissant";
            this.cmbNoteCroissant.Size = new System.Drawing.Size(121, 21);
            this.cmbNoteCroissant.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(270, 15);
            this.label8.TabIndex = 4;
            this.label8.Text = "Afficher les notes d'une activité par ordre de date";
            // 
            // frmParametresCrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.customTabParamCrm);
            this.Controls.Add(this.qcParametres);
            this.Controls.Add(this.qToolBar);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmParametresCrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramètres CRM";
            this.Shown += new System.EventHandler(this.frmParametresCrm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qcParametres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabParamCrm)).EndInit();
            this.customTabParamCrm.ResumeLayout(false);
            this.tabActivites.ResumeLayout(false);
            this.tabActivites.PerformLayout();
            this.tabAppelService.ResumeLayout(false);
            this.tabAppelService.PerformLayout();
            this.tabEchantillon.ResumeLayout(false);
            this.tabEchantillon.PerformLayout();
            this.tabBonRetour.ResumeLayout(false);
            this.tabBonRetour.PerformLayout();
            this.tabBonCommande.ResumeLayout(false);
            this.tabBonCommande.PerformLayout();
            this.customPanel2.ResumeLayout(false);
            this.customPanel2.PerformLayout();
            this.tabHistoriqueCourriels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPlatforme)).EndInit();
            this.panelPlatforme.ResumeLayout(false);
            this.tabOutlook.ResumeLayout(false);
            this.pnlOutlookPermission.ResumeLayout(false);
            this.pnlOutlookPermission.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).EndInit();
            this.tabThunderbird.ResumeLayout(false);
            this.panelTB.ResumeLayout(false);
            this.panelTB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFichiersPST)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.panelOutlook.ResumeLayout(false);
            this.panelOutlook.PerformLayout();
            this.panelDateCourriel.ResumeLayout(false);
            this.panelDateCourriel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDerniereAnnee)).EndInit();
            this.tabUsagers.ResumeLayout(false);
            this.tabUsagers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private Qios.DevSuite.Components.QToolBar qToolBar;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qcParametres;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabParamCrm;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabActivites;
        private System.Windows.Forms.TextBox txtDateReport;
        private System.Windows.Forms.Label labDateRappel;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAppelService;
        private System.Windows.Forms.Label labRepresentant;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.Button btnRechercherUsager;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEchantillon;
        private System.Windows.Forms.TextBox txtDateEchantillon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDateAppelService;
        private System.Windows.Forms.Label label3;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabBonRetour;
        private System.Windows.Forms.TextBox txtDateTransit;
        private System.Windows.Forms.TextBox txtDateEnCours;
        private System.Windows.Forms.TextBox txtDateOuverture;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbStatut;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabUsagers;
        private System.Windows.Forms.ComboBox cmbNoteCroissant;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnRechercheUsagers;
        private System.Windows.Forms.TextBox txtResponsableSuivis;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labNomUsagerActivite;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtJoursNotif;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labNomUsagerASE;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbStatusBV;
        private System.Windows.Forms.TextBox txtDateBV;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtDateReportConsult;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labUsagerReq;
        private System.Windows.Forms.Button btnRechercherUsagerReq;
        private System.Windows.Forms.TextBox txtUsagerReq;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtDateRequise;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtJoursNotifASE;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label labUsagerResponsableASE;
        private System.Windows.Forms.Button btnRechercher_UsagerASE;
        private System.Windows.Forms.TextBox txtUsager_ResponsableASE;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label34;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabHistoriqueCourriels;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbDrives;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbInterval;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Button btnAjouterFichierPst;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button btnInfoPstFile;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFichiersPST;
        private Qios.DevSuite.Components.QButton btnRecherchePST;
        private System.Windows.Forms.Label lblConsole;
        private RENSATIX.Flickering.CustomPanel panelTB;
        private RENSATIX.Flickering.CustomPanel panelOutlook;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label lblConsoleTB;
        private System.Windows.Forms.Label label51;
        private Qios.DevSuite.Components.QButton btnRechercheTBfiles;
        private System.Windows.Forms.Button btnAjouterFichierTB;
        private System.Windows.Forms.Button btnInfoTBfiles;
        private System.Windows.Forms.DataGridViewImageColumn ColImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFichier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModification;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private RENSATIX.Flickering.CustomPanel pnlOutlookPermission;
        private System.Windows.Forms.Label label47;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPermissions;
        private System.Windows.Forms.TextBox txtCourriel;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button btnRechercheUsager;
        private System.Windows.Forms.TextBox txtUsagerCourriel;
        private System.Windows.Forms.Label label50;
        private DevExpress.XtraEditors.SimpleButton btnEnregistrer;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label lblUsagerCourriel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsagerCourriel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAdresseCourriel;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerCourriel;
        private System.Windows.Forms.Button btnMessageInfo;
        private RENSATIX.Flickering.CustomPanel panelDateCourriel;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.NumericUpDown nudDerniereAnnee;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabBonCommande;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label58;
        private RENSATIX.Flickering.CustomPanel customPanel2;
        private System.Windows.Forms.Label labCodePostal;
        private System.Windows.Forms.Label labVille;
        private System.Windows.Forms.Label labAdresse;
        private System.Windows.Forms.Label labNom;
        private System.Windows.Forms.Label labNumero;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Button btnCreerModifierClient;
        private System.Windows.Forms.Label labProvenance;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label labStatut;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private RENSATIX.CustomCtrl.CustomTabCtrl panelPlatforme;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabOutlook;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabThunderbird;
    }
}
