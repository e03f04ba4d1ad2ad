using RENSATIX.Strings;

namespace RENSATIX
{
    partial class menucomptoir
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(menucomptoir));
            this.qcMenu = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qabBouton = new Qios.DevSuite.Components.Ribbon.QRibbonApplicationButton();
            this.qMenuApp = new Qios.DevSuite.Components.Ribbon.QRibbonMenuWindow();
            this.qmiNouveautes = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiManuel = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiFAQ = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiLicenceActives = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiAPropos = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiEntenteServiceRensatix = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator7 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qmiApplications = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator10 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qmiFermerTout = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiQuitter = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qListeFenetre = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem1 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem2 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.splashControl1 = new Syncfusion.Windows.Forms.Tools.SplashControl();
            this.qRibbonLaunchBarHost1 = new Qios.DevSuite.Components.Ribbon.QRibbonLaunchBarHost();
            this.qCompositeGroup1 = new Qios.DevSuite.Components.QCompositeGroup();
            this.qCompositeGroup2 = new Qios.DevSuite.Components.QCompositeGroup();
            this.qitmClient = new Qios.DevSuite.Components.QCompositeItemInputBox();
            this.qitmRechercherClient = new Qios.DevSuite.Components.QCompositeButton();
            this.qCompositeText1 = new Qios.DevSuite.Components.QCompositeText();
            this.qCompositeSeparator1 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qitmTransactions = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmFactureDirect = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator2 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qitmSolde = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmEchantillon = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmFicheClient = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmPaiementsClients = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmTableauActivites = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator3 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qitmHoraireWeb = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmHoraireDuJour = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmHoraireHebdomadaire = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator4 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qitmRecherche = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmReception = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator5 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qitmLivraisonNonSorti = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmListeTransferts = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmRetourMarchandises = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmGestionLocalisation = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator8 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qitmPrix = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qitmProvisionTransport = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator6 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qitmParametre = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.pnlTransaction = new System.Windows.Forms.Panel();
            this.txtLivreA = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nudDernierMois = new System.Windows.Forms.NumericUpDown();
            this.lblDerniereRef = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.mnuNouvelleSoum = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuNouveauBv = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuNouevelleFacture = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnQuitterTransacPanel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.mnuSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuReinitialiser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuAfficherTransactions = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblNomClient = new System.Windows.Forms.Label();
            this.txtNoRef = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRechercheClient = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNumeroClient = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.radNonTransfere = new System.Windows.Forms.RadioButton();
            this.rbTous = new System.Windows.Forms.RadioButton();
            this.rbFacture = new System.Windows.Forms.RadioButton();
            this.rbBonVente = new System.Windows.Forms.RadioButton();
            this.rbSoumission = new System.Windows.Forms.RadioButton();
            this.lblNomVendeur = new System.Windows.Forms.Label();
            this.btnModifier = new System.Windows.Forms.Button();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.btnRechercherVendeur = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCompteAchat = new System.Windows.Forms.Label();
            this.qGlobalColorSchemeManager1 = new Qios.DevSuite.Components.QGlobalColorSchemeManager(this.components);
            this.qRibbonApplicationButton1 = new Qios.DevSuite.Components.Ribbon.QRibbonApplicationButton();
            this.qRibbonMenuWindow1 = new Qios.DevSuite.Components.Ribbon.QRibbonMenuWindow();
            this.qCompositeMenuItem3 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem4 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator9 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qCompositeMenuItem5 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem6 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.btnProduitACommander = new System.Windows.Forms.PictureBox();
            this.btnNotification = new System.Windows.Forms.PictureBox();
            this.pnlButtons = new Flickering.CustomPanel();
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonLaunchBarHost1)).BeginInit();
            this.pnlTransaction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherVendeur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProduitACommander)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNotification)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // qcMenu
            // 
            this.qcMenu.ApplicationButton = this.qabBouton;
            this.qcMenu.Configuration.IconConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qcMenu.Configuration.TextAreaConfiguration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Near;
            this.qcMenu.Configuration.TextAreaConfiguration.Padding = new Qios.DevSuite.Components.QPadding(10, 0, 0, 0);
            this.qcMenu.Items.Add(this.qListeFenetre);
            this.qcMenu.Location = new System.Drawing.Point(0, 0);
            this.qcMenu.Name = "qcMenu";
            this.qcMenu.Size = new System.Drawing.Size(1278, 28);
            this.qcMenu.TabIndex = 0;
            this.qcMenu.Text = "Rensatix | Comptoir caisse/Poste de vente";
            // 
            // qabBouton
            // 
            this.qabBouton.BackgroundImage = global::RENSATIX.Properties.Resources.imageS6;
            this.qabBouton.BackgroundImageHot = global::RENSATIX.Properties.Resources.imageS6;
            this.qabBouton.BackgroundImagePressed = global::RENSATIX.Properties.Resources.imageS6;
            this.qabBouton.ColorScheme.RibbonApplicationButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonBackground2.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonGlow.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonHotBackground1.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonHotBackground2.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonHotGlow.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonPressedBackground1.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonPressedBackground2.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonPressedBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.ColorScheme.RibbonApplicationButtonPressedGlow.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qabBouton.Configuration.ButtonStyle = Qios.DevSuite.Components.Ribbon.QRibbonApplicationButtonStyle.Simple;
            this.qabBouton.Configuration.CustomPaintSize = new System.Drawing.Size(48, 48);
            this.qabBouton.Configuration.Overlay = new Qios.DevSuite.Components.QMargin(0, 0, -24, 0);
            this.qabBouton.Configuration.Padding = new Qios.DevSuite.Components.QPadding(-2, 1, 0, 1);
            this.qabBouton.CustomChildWindow = this.qMenuApp;
            // 
            // qMenuApp
            // 
            this.qMenuApp.CompositeConfiguration.ContentConfiguration.DocumentAreaConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qMenuApp.CompositeConfiguration.ContentConfiguration.SeparatorConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qMenuApp.DocumentCaptionText = "";
            this.qMenuApp.Items.Add(this.qmiNouveautes);
            this.qMenuApp.Items.Add(this.qmiManuel);
            this.qMenuApp.Items.Add(this.qmiFAQ);
            this.qMenuApp.Items.Add(this.qmiLicenceActives);
            this.qMenuApp.Items.Add(this.qmiAPropos);
            this.qMenuApp.Items.Add(this.qmiEntenteServiceRensatix);
            this.qMenuApp.Items.Add(this.qCompositeSeparator7);
            this.qMenuApp.Items.Add(this.qmiApplications);
            this.qMenuApp.Items.Add(this.qCompositeSeparator10);
            this.qMenuApp.Items.Add(this.qmiFermerTout);
            this.qMenuApp.Items.Add(this.qmiQuitter);
            this.qMenuApp.Location = new System.Drawing.Point(0, 0);
            this.qMenuApp.Name = "qMenuApp";
            this.qMenuApp.Size = new System.Drawing.Size(175, 280);
            this.qMenuApp.TabIndex = 0;
            this.qMenuApp.Visible = false;
            // 
            // qmiNouveautes
            // 
            this.qmiNouveautes.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiNouveautes.Icon")));
            this.qmiNouveautes.Title = "Nouveautés";
            this.qmiNouveautes.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiNouveautes_ItemActivated);
            // 
            // qmiManuel
            // 
            this.qmiManuel.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiManuel.Icon")));
            this.qmiManuel.Title = "Support & Formation";
            this.qmiManuel.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiManuel_ItemActivated);
            // 
            // qmiFAQ
            // 
            this.qmiFAQ.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiFAQ.Icon")));
            this.qmiFAQ.Title = "F.A.Q.";
            this.qmiFAQ.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiFAQ_ItemActivated);
            // 
            // qmiLicenceActives
            // 
            this.qmiLicenceActives.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiLicenceActives.Icon")));
            this.qmiLicenceActives.Title = "Licences actives";
            this.qmiLicenceActives.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiLicenceActives_ItemActivated);
            // 
            // qmiAPropos
            // 
            this.qmiAPropos.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiAPropos.Icon")));
            this.qmiAPropos.ItemName = "qpAPropos";
            this.qmiAPropos.Title = "À propos de Rensatix";
            this.qmiAPropos.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiAPropos_ItemActivated);
            // 
            // qmiEntenteServiceRensatix
            // 
            this.qmiEntenteServiceRensatix.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiEntenteServiceRensatix.Icon")));
            this.qmiEntenteServiceRensatix.Title = "Entente de service";
            this.qmiEntenteServiceRensatix.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiEntenteServiceRensatix_ItemActivated);
            // 
            // qmiApplications
            // 
            this.qmiApplications.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiApplications.Icon")));
            this.qmiApplications.Title = "Any Desk";
            this.qmiApplications.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiApplications_ItemActivated);
            // 
            // qmiFermerTout
            // 
            this.qmiFermerTout.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiFermerTout.Icon")));
            this.qmiFermerTout.ItemName = "qpFermerTout";
            this.qmiFermerTout.Title = "Fermer tout";
            this.qmiFermerTout.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiFermerTout_ItemActivated);
            // 
            // qmiQuitter
            // 
            this.qmiQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiQuitter.Icon")));
            this.qmiQuitter.ItemName = "qmiQuitter";
            this.qmiQuitter.Title = "Quitter";
            this.qmiQuitter.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiQuitter_ItemActivated);
            // 
            // qListeFenetre
            // 
            this.qListeFenetre.ChildItems.Add(this.qCompositeMenuItem1);
            this.qListeFenetre.ChildItems.Add(this.qCompositeMenuItem2);
            this.qListeFenetre.ItemName = "Fenetres";
            this.qListeFenetre.Title = "Fenêtres";
            // 
            // qCompositeMenuItem1
            // 
            this.qCompositeMenuItem1.Title = "Fenêtre 1";
            // 
            // qCompositeMenuItem2
            // 
            this.qCompositeMenuItem2.Title = "Fenêtre 2";
            // 
            // splashControl1
            // 
            this.splashControl1.AutoMode = false;
            this.splashControl1.HostForm = this;
            this.splashControl1.SplashImage = ((System.Drawing.Image)(resources.GetObject("splashControl1.SplashImage")));
            this.splashControl1.TimerInterval = 3000;
            this.splashControl1.SplashClosed += new System.EventHandler(this.splashControl1_SplashClosed);
            // 
            // qRibbonLaunchBarHost1
            // 
            this.qRibbonLaunchBarHost1.AutoHide = false;
            this.qRibbonLaunchBarHost1.ColorScheme.CompositeBalloonBackground1.SetColor("HighContrast", System.Drawing.Color.White, false);
            this.qRibbonLaunchBarHost1.ColorScheme.CompositeBalloonBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(240))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.CompositeBalloonBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(118)))), ((int)(((byte)(118))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.CurrentTheme = "HighContrast";
            this.qRibbonLaunchBarHost1.ColorScheme.InheritCurrentThemeFromGlobal = false;
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemActiveBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemActiveBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemActiveBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemBarBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(149)))), ((int)(((byte)(155))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemBarItemBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemBarItemBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(187)))), ((int)(((byte)(197))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemBarItemBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(149)))), ((int)(((byte)(155))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemBarItemDisabledBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemBarItemDisabledBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(187)))), ((int)(((byte)(197))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemBarItemDisabledBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(149)))), ((int)(((byte)(155))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonItemText.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBackground1.SetColor("Default", System.Drawing.SystemColors.InactiveCaption, false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.ActiveCaption, false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBackground2.SetColor("Default", System.Drawing.SystemColors.AppWorkspace, false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(187)))), ((int)(((byte)(197))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(132))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarHostBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonLaunchBarHostBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(187)))), ((int)(((byte)(197))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonPanelActiveBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(226)))), ((int)(((byte)(226))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonPanelActiveBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(162)))), ((int)(((byte)(171))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonPanelActiveBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(132))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonPanelBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonPanelBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(187)))), ((int)(((byte)(197))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonPanelHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(240))))), false);
            this.qRibbonLaunchBarHost1.ColorScheme.RibbonPanelHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(233))))), false);
            this.qRibbonLaunchBarHost1.Configuration.Appearance.BackgroundStyle = Qios.DevSuite.Components.QColorStyle.MetallicBar;
            this.qRibbonLaunchBarHost1.Configuration.Appearance.MetallicShineIntensity = ((byte)(100));
            this.qRibbonLaunchBarHost1.Configuration.Padding = new Qios.DevSuite.Components.QPadding(0, 5, 0, 0);
            this.qRibbonLaunchBarHost1.Configuration.ScrollConfiguration.ScrollHorizontal = Qios.DevSuite.Components.QCompositeScrollVisibility.Auto;
            this.qRibbonLaunchBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeGroup1);
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeSeparator1);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmTransactions);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmFactureDirect);
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeSeparator2);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmSolde);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmEchantillon);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmFicheClient);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmPaiementsClients);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmTableauActivites);
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeSeparator3);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmHoraireWeb);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmHoraireDuJour);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmHoraireHebdomadaire);
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeSeparator4);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmRecherche);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmReception);
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeSeparator5);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmLivraisonNonSorti);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmListeTransferts);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmRetourMarchandises);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmGestionLocalisation);
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeSeparator8);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmPrix);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmProvisionTransport);
            this.qRibbonLaunchBarHost1.Items.Add(this.qCompositeSeparator6);
            this.qRibbonLaunchBarHost1.Items.Add(this.qitmParametre);
            this.qRibbonLaunchBarHost1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qRibbonLaunchBarHost1.Location = new System.Drawing.Point(0, 56);
            this.qRibbonLaunchBarHost1.Name = "qRibbonLaunchBarHost1";
            this.qRibbonLaunchBarHost1.Size = new System.Drawing.Size(1278, 57);
            this.qRibbonLaunchBarHost1.TabIndex = 24;
            this.qRibbonLaunchBarHost1.TabStop = false;
            this.qRibbonLaunchBarHost1.Text = "qRibbonLaunchBarHost1";
            // 
            // qCompositeGroup1
            // 
            this.qCompositeGroup1.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qCompositeGroup1.Configuration.Margin = new Qios.DevSuite.Components.QMargin(10, 0, 0, 0);
            this.qCompositeGroup1.Configuration.MinimumSize = new System.Drawing.Size(160, 48);
            this.qCompositeGroup1.Items.Add(this.qCompositeGroup2);
            this.qCompositeGroup1.Items.Add(this.qCompositeText1);
            // 
            // qCompositeGroup2
            // 
            this.qCompositeGroup2.Configuration.Margin = new Qios.DevSuite.Components.QMargin(0, 2, 0, 0);
            this.qCompositeGroup2.Items.Add(this.qitmClient);
            this.qCompositeGroup2.Items.Add(this.qitmRechercherClient);
            // 
            // qitmClient
            // 
            this.qitmClient.ControlSize = new System.Drawing.Size(140, 21);
            this.qitmClient.InputBox.Location = new System.Drawing.Point(23, 10);
            this.qitmClient.InputBox.Name = "";
            this.qitmClient.InputBox.Size = new System.Drawing.Size(140, 21);
            this.qitmClient.InputBox.TabIndex = 0;
            this.qitmClient.InputBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.qitmClient_InputBox_KeyDown);
            // 
            // qitmRechercherClient
            // 
            this.qitmRechercherClient.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmRechercherClient.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmRechercherClient.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmRechercherClient.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmRechercherClient.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmRechercherClient.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmRechercherClient.Configuration.Margin = new Qios.DevSuite.Components.QMargin(2, 0, 0, 2);
            this.qitmRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.qitmRechercherClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRechercherClient.Icon")));
            this.qitmRechercherClient.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRechercherClient_ItemActivated);
            // 
            // qCompositeText1
            // 
            this.qCompositeText1.Configuration.ContentAlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qCompositeText1.Configuration.MinimumSize = new System.Drawing.Size(160, 0);
            this.qCompositeText1.Title = Strings.en_CA.MenuComptoir.NoClient;
            // 
            // qitmTransactions
            // 
            this.qitmTransactions.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmTransactions.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmTransactions.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmTransactions.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmTransactions.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmTransactions.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmTransactions.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmTransactions.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTransactions.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmTransactions.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmTransactions.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTransactions.Icon")));
            this.qitmTransactions.Title = Strings.en_CA.MenuComptoir.Transactions;
            this.qitmTransactions.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTransactions_ItemActivated);
            // 
            // qitmFactureDirect
            // 
            this.qitmFactureDirect.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmFactureDirect.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmFactureDirect.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmFactureDirect.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmFactureDirect.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmFactureDirect.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmFactureDirect.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmFactureDirect.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(21, 24);
            this.qitmFactureDirect.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmFactureDirect.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmFactureDirect.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFactureDirect.Icon")));
            this.qitmFactureDirect.Title = Strings.en_CA.MenuComptoir.FactureDirecte;
            this.qitmFactureDirect.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFactureDirect_ItemActivated);
            // 
            // qitmSolde
            // 
            this.qitmSolde.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmSolde.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmSolde.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmSolde.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmSolde.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmSolde.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmSolde.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmSolde.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmSolde.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmSolde.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmSolde.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSolde.Icon")));
            this.qitmSolde.Title = Strings.en_CA.MenuComptoir.SoldeClient;
            this.qitmSolde.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmSolde_ItemActivated);
            // 
            // qitmEchantillon
            // 
            this.qitmEchantillon.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmEchantillon.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmEchantillon.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmEchantillon.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmEchantillon.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmEchantillon.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmEchantillon.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmEchantillon.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmEchantillon.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmEchantillon.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmEchantillon.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEchantillon.Icon")));
            this.qitmEchantillon.Title = Strings.en_CA.MenuComptoir.Echantillon;
            this.qitmEchantillon.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmEchantillon_ItemActivated);
            // 
            // qitmFicheClient
            // 
            this.qitmFicheClient.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmFicheClient.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmFicheClient.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmFicheClient.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmFicheClient.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmFicheClient.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmFicheClient.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmFicheClient.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmFicheClient.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmFicheClient.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmFicheClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFicheClient.Icon")));
            this.qitmFicheClient.Title = Strings.en_CA.MenuComptoir.FicheClient;
            this.qitmFicheClient.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFicheClient_ItemActivated);
            // 
            // qitmPaiementsClients
            // 
            this.qitmPaiementsClients.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmPaiementsClients.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPaiementsClients.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPaiementsClients.Icon")));
            this.qitmPaiementsClients.Title = "Paiements";
            this.qitmPaiementsClients.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPaiementsClients_ItemActivated);
            // 
            // qitmTableauActivites
            // 
            this.qitmTableauActivites.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmTableauActivites.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmTableauActivites.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmTableauActivites.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmTableauActivites.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmTableauActivites.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmTableauActivites.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmTableauActivites.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTableauActivites.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 0, 0, 1);
            this.qitmTableauActivites.Configuration.IconConfiguration.Padding = new Qios.DevSuite.Components.QPadding(1, 1, 0, 1);
            this.qitmTableauActivites.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTableauActivites.Icon")));
            this.qitmTableauActivites.Title = "Tableau de bord des activités";
            this.qitmTableauActivites.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTableauActivites_ItemActivated);
            // 
            // qitmHoraireWeb
            // 
            this.qitmHoraireWeb.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmHoraireWeb.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmHoraireWeb.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmHoraireWeb.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmHoraireWeb.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmHoraireWeb.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmHoraireWeb.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmHoraireWeb.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmHoraireWeb.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmHoraireWeb.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmHoraireWeb.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmHoraireWeb.Icon")));
            this.qitmHoraireWeb.Title = "Horaire";
            this.qitmHoraireWeb.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmHoraireWeb_ItemActivated);
            // 
            // qitmHoraireDuJour
            // 
            this.qitmHoraireDuJour.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmHoraireDuJour.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmHoraireDuJour.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmHoraireDuJour.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmHoraireDuJour.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmHoraireDuJour.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmHoraireDuJour.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmHoraireDuJour.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmHoraireDuJour.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmHoraireDuJour.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmHoraireDuJour.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmHoraireDuJour.Icon")));
            this.qitmHoraireDuJour.Title = Strings.en_CA.MenuComptoir.HoraireJour;
            this.qitmHoraireDuJour.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmHoraireDuJour_ItemActivated);
            // 
            // qitmHoraireHebdomadaire
            // 
            this.qitmHoraireHebdomadaire.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmHoraireHebdomadaire.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmHoraireHebdomadaire.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmHoraireHebdomadaire.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmHoraireHebdomadaire.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmHoraireHebdomadaire.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmHoraireHebdomadaire.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmHoraireHebdomadaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmHoraireHebdomadaire.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmHoraireHebdomadaire.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmHoraireHebdomadaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmHoraireHebdomadaire.Icon")));
            this.qitmHoraireHebdomadaire.Title = Strings.en_CA.MenuComptoir.HoraireHebdo;
            this.qitmHoraireHebdomadaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmHoraireHebdomadaire_ItemActivated);
            // 
            // qitmRecherche
            // 
            this.qitmRecherche.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmRecherche.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmRecherche.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmRecherche.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmRecherche.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmRecherche.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmRecherche.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmRecherche.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRecherche.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmRecherche.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmRecherche.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRecherche.Icon")));
            this.qitmRecherche.Title = Strings.en_CA.MenuComptoir.ConsultationClient;
            this.qitmRecherche.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRecherche_ItemActivated);
            // 
            // qitmReception
            // 
            this.qitmReception.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmReception.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmReception.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmReception.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmReception.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmReception.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmReception.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmReception.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmReception.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmReception.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(2, 0, 0, 2);
            this.qitmReception.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmReception.Icon")));
            this.qitmReception.Title = "Réception";
            this.qitmReception.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmReception_ItemActivated);
            // 
            // qitmLivraisonNonSorti
            // 
            this.qitmLivraisonNonSorti.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmLivraisonNonSorti.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmLivraisonNonSorti.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmLivraisonNonSorti.Icon")));
            this.qitmLivraisonNonSorti.Title = "Tableau de bord des expéditions";
            this.qitmLivraisonNonSorti.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmLivraisonNonSorti_ItemActivated);
            // 
            // qitmListeTransferts
            // 
            this.qitmListeTransferts.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmListeTransferts.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmListeTransferts.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmListeTransferts.Icon")));
            this.qitmListeTransferts.Title = "Tableau de bord des transferts";
            this.qitmListeTransferts.Visible = false;
            this.qitmListeTransferts.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmListeTransferts_ItemActivated);
            // 
            // qitmRetourMarchandises
            // 
            this.qitmRetourMarchandises.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmRetourMarchandises.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmRetourMarchandises.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmRetourMarchandises.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmRetourMarchandises.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmRetourMarchandises.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmRetourMarchandises.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmRetourMarchandises.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRetourMarchandises.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmRetourMarchandises.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(0, 0, 0, 0);
            this.qitmRetourMarchandises.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRetourMarchandises.Icon")));
            this.qitmRetourMarchandises.Title = "Retour de marchandise à l\'entrepôt";
            this.qitmRetourMarchandises.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRetourMarchandises_ItemActivated);
            // 
            // qitmGestionLocalisation
            // 
            this.qitmGestionLocalisation.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmGestionLocalisation.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmGestionLocalisation.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmGestionLocalisation.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmGestionLocalisation.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmGestionLocalisation.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmGestionLocalisation.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmGestionLocalisation.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmGestionLocalisation.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmGestionLocalisation.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGestionLocalisation.Icon")));
            this.qitmGestionLocalisation.Title = "Gestion des localisations";
            this.qitmGestionLocalisation.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmGestionLocalisation_ItemActivated);
            // 
            // qitmPrix
            // 
            this.qitmPrix.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmPrix.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmPrix.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmPrix.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmPrix.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmPrix.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmPrix.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmPrix.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPrix.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmPrix.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmPrix.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrix.Icon")));
            this.qitmPrix.Title = Strings.en_CA.MenuComptoir.ListePrix;
            this.qitmPrix.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPrix_ItemActivated);
            // 
            // qitmProvisionTransport
            // 
            this.qitmProvisionTransport.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmProvisionTransport.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmProvisionTransport.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmProvisionTransport.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmProvisionTransport.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmProvisionTransport.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmProvisionTransport.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmProvisionTransport.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmProvisionTransport.Configuration.IconConfiguration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
            this.qitmProvisionTransport.Configuration.TitleConfiguration.Margin = new Qios.DevSuite.Components.QMargin(3, 0, 2, 3);
            this.qitmProvisionTransport.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmProvisionTransport.Icon")));
            this.qitmProvisionTransport.Title = Strings.en_CA.MenuComptoir.ProvTrans;
            this.qitmProvisionTransport.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmProvisionTransport_ItemActivated);
            // 
            // qitmParametre
            // 
            this.qitmParametre.ColorScheme.CompositeItemHotBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(227))))), false);
            this.qitmParametre.ColorScheme.CompositeItemHotBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(74))))), false);
            this.qitmParametre.ColorScheme.CompositeItemHotBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(179)))), ((int)(((byte)(129))))), false);
            this.qitmParametre.ColorScheme.CompositeItemPressedBackground1.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(214)))), ((int)(((byte)(169))))), false);
            this.qitmParametre.ColorScheme.CompositeItemPressedBackground2.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(64))))), false);
            this.qitmParametre.ColorScheme.CompositeItemPressedBorder.SetColor("HighContrast", System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(129)))), ((int)(((byte)(101))))), false);
            this.qitmParametre.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.TopToBottom;
            this.qitmParametre.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmParametre.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParametre.Icon")));
            this.qitmParametre.Title = "Paramètres système";
            this.qitmParametre.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmParametre_ItemActivated);
            // 
            // pnlTransaction
            // 
            this.pnlTransaction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.pnlTransaction.Controls.Add(this.txtLivreA);
            this.pnlTransaction.Controls.Add(this.label8);
            this.pnlTransaction.Controls.Add(this.nudDernierMois);
            this.pnlTransaction.Controls.Add(this.lblDerniereRef);
            this.pnlTransaction.Controls.Add(this.label7);
            this.pnlTransaction.Controls.Add(this.label6);
            this.pnlTransaction.Controls.Add(this.label4);
            this.pnlTransaction.Controls.Add(this.qToolBar1);
            this.pnlTransaction.Controls.Add(this.btnQuitterTransacPanel);
            this.pnlTransaction.Controls.Add(this.label5);
            this.pnlTransaction.Controls.Add(this.qToolBar2);
            this.pnlTransaction.Controls.Add(this.lblNomClient);
            this.pnlTransaction.Controls.Add(this.txtNoRef);
            this.pnlTransaction.Controls.Add(this.label3);
            this.pnlTransaction.Controls.Add(this.btnRechercheClient);
            this.pnlTransaction.Controls.Add(this.label2);
            this.pnlTransaction.Controls.Add(this.txtNumeroClient);
            this.pnlTransaction.Controls.Add(this.groupBox1);
            this.pnlTransaction.Controls.Add(this.lblNomVendeur);
            this.pnlTransaction.Controls.Add(this.btnModifier);
            this.pnlTransaction.Controls.Add(this.txtVendeur);
            this.pnlTransaction.Controls.Add(this.btnRechercherVendeur);
            this.pnlTransaction.Controls.Add(this.label1);
            this.pnlTransaction.Controls.Add(this.lblCompteAchat);
            this.pnlTransaction.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTransaction.Location = new System.Drawing.Point(0, 113);
            this.pnlTransaction.Name = "pnlTransaction";
            this.pnlTransaction.Size = new System.Drawing.Size(1278, 98);
            this.pnlTransaction.TabIndex = 259;
            this.pnlTransaction.Visible = false;
            // 
            // txtLivreA
            // 
            this.txtLivreA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivreA.Location = new System.Drawing.Point(709, 75);
            this.txtLivreA.Name = "txtLivreA";
            this.txtLivreA.Size = new System.Drawing.Size(396, 21);
            this.txtLivreA.TabIndex = 4;
            this.txtLivreA.Validating += new System.ComponentModel.CancelEventHandler(this.txtLivreA_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(582, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(124, 15);
            this.label8.TabIndex = 266;
            this.label8.Text = "Livré à / Comm. client";
            // 
            // nudDernierMois
            // 
            this.nudDernierMois.Location = new System.Drawing.Point(654, 43);
            this.nudDernierMois.Name = "nudDernierMois";
            this.nudDernierMois.Size = new System.Drawing.Size(48, 21);
            this.nudDernierMois.TabIndex = 265;
            this.nudDernierMois.TabStop = false;
            this.nudDernierMois.ValueChanged += new System.EventHandler(this.nudDernierMois_ValueChanged);
            // 
            // lblDerniereRef
            // 
            this.lblDerniereRef.AutoSize = true;
            this.lblDerniereRef.BackColor = System.Drawing.Color.Transparent;
            this.lblDerniereRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDerniereRef.Location = new System.Drawing.Point(1109, 15);
            this.lblDerniereRef.Name = "lblDerniereRef";
            this.lblDerniereRef.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDerniereRef.Size = new System.Drawing.Size(110, 15);
            this.lblDerniereRef.TabIndex = 264;
            this.lblDerniereRef.Text = "Dernière référence";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DarkGreen;
            this.label7.Location = new System.Drawing.Point(1111, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 15);
            this.label7.TabIndex = 262;
            this.label7.Text = "Appel de service";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Location = new System.Drawing.Point(1111, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 15);
            this.label6.TabIndex = 261;
            this.label6.Text = "Entièrement payé";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkRed;
            this.label4.Location = new System.Drawing.Point(1111, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 15);
            this.label4.TabIndex = 260;
            this.label4.Text = "Facturé transféré";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(414, 7);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 336;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(317, 30);
            this.qToolBar1.TabIndex = 8;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.mnuNouvelleSoum,
            this.mnuNouveauBv,
            this.mnuNouevelleFacture});
            // 
            // mnuNouvelleSoum
            // 
            this.mnuNouvelleSoum.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuNouvelleSoum.Icon")));
            this.mnuNouvelleSoum.Title = Strings.en_CA.MenuComptoir.Soumission;
            this.mnuNouvelleSoum.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuNouvelleSoum_MenuItemActivated);
            // 
            // mnuNouveauBv
            // 
            this.mnuNouveauBv.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuNouveauBv.Icon")));
            this.mnuNouveauBv.Title = Strings.en_CA.MenuComptoir.BonVente;
            this.mnuNouveauBv.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuNouveauBv_MenuItemActivated);
            // 
            // mnuNouevelleFacture
            // 
            this.mnuNouevelleFacture.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuNouevelleFacture.Icon")));
            this.mnuNouevelleFacture.Title = Strings.en_CA.MenuComptoir.Facture;
            this.mnuNouevelleFacture.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuNouevelleFacture_MenuItemActivated);
            // 
            // btnQuitterTransacPanel
            // 
            this.btnQuitterTransacPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuitterTransacPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuitterTransacPanel.FlatAppearance.BorderSize = 0;
            this.btnQuitterTransacPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuitterTransacPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuitterTransacPanel.Location = new System.Drawing.Point(1242, 7);
            this.btnQuitterTransacPanel.Name = "btnQuitterTransacPanel";
            this.btnQuitterTransacPanel.Size = new System.Drawing.Size(24, 24);
            this.btnQuitterTransacPanel.TabIndex = 259;
            this.btnQuitterTransacPanel.TabStop = false;
            this.btnQuitterTransacPanel.Text = "X";
            this.btnQuitterTransacPanel.UseVisualStyleBackColor = true;
            this.btnQuitterTransacPanel.Click += new System.EventHandler(this.btnQuitterTransacPanel_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(706, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 15);
            this.label5.TabIndex = 258;
            this.label5.Text = "Dernier mois";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(733, 7);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(372, 30);
            this.qToolBar2.TabIndex = 9;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.mnuSelectionner,
            this.mnuReinitialiser,
            this.mnuAfficherTransactions});
            // 
            // mnuSelectionner
            // 
            this.mnuSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuSelectionner.Icon")));
            this.mnuSelectionner.Title = Strings.en_CA.MenuComptoir.Selectionner;
            this.mnuSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuSelectionner_MenuItemActivated);
            // 
            // mnuReinitialiser
            // 
            this.mnuReinitialiser.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuReinitialiser.Icon")));
            this.mnuReinitialiser.Title = Strings.en_CA.MenuComptoir.ViderEcran;
            this.mnuReinitialiser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuReinitialiser_MenuItemActivated);
            // 
            // mnuAfficherTransactions
            // 
            this.mnuAfficherTransactions.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuAfficherTransactions.Icon")));
            this.mnuAfficherTransactions.Title = Strings.en_CA.MenuComptoir.AffTransac;
            this.mnuAfficherTransactions.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuAfficherTransactions_MenuItemActivated);
            // 
            // lblNomClient
            // 
            this.lblNomClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNomClient.AutoEllipsis = true;
            this.lblNomClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomClient.Location = new System.Drawing.Point(155, 39);
            this.lblNomClient.MaximumSize = new System.Drawing.Size(429, 58);
            this.lblNomClient.Name = "lblNomClient";
            this.lblNomClient.Size = new System.Drawing.Size(421, 58);
            this.lblNomClient.TabIndex = 233;
            // 
            // txtNoRef
            // 
            this.txtNoRef.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoRef.Location = new System.Drawing.Point(11, 17);
            this.txtNoRef.MaxLength = 255;
            this.txtNoRef.Name = "txtNoRef";
            this.txtNoRef.Size = new System.Drawing.Size(105, 21);
            this.txtNoRef.TabIndex = 2;
            this.txtNoRef.Click += new System.EventHandler(this.txtNoRef_Click);
            this.txtNoRef.Validating += new System.ComponentModel.CancelEventHandler(this.txtNoRef_Validating);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 17);
            this.label3.TabIndex = 256;
            this.label3.Text = "Référence/No fact.";
            // 
            // btnRechercheClient
            // 
            this.btnRechercheClient.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercheClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheClient.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheClient.Image")));
            this.btnRechercheClient.Location = new System.Drawing.Point(269, 17);
            this.btnRechercheClient.Name = "btnRechercheClient";
            this.btnRechercheClient.Size = new System.Drawing.Size(30, 20);
            this.btnRechercheClient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercheClient.TabIndex = 232;
            this.btnRechercheClient.TabStop = false;
            this.btnRechercheClient.Click += new System.EventHandler(this.btnRechercheClient_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(582, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 254;
            this.label2.Text = "Afficher les";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtNumeroClient
            // 
            this.txtNumeroClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroClient.Location = new System.Drawing.Point(158, 17);
            this.txtNumeroClient.MaxLength = 255;
            this.txtNumeroClient.Name = "txtNumeroClient";
            this.txtNumeroClient.Size = new System.Drawing.Size(105, 21);
            this.txtNumeroClient.TabIndex = 1;
            this.txtNumeroClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroClient_Validating);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radNonTransfere);
            this.groupBox1.Controls.Add(this.rbTous);
            this.groupBox1.Controls.Add(this.rbFacture);
            this.groupBox1.Controls.Add(this.rbBonVente);
            this.groupBox1.Controls.Add(this.rbSoumission);
            this.groupBox1.Location = new System.Drawing.Point(787, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 44);
            this.groupBox1.TabIndex = 236;
            // 
            // radNonTransfere
            // 
            this.radNonTransfere.AutoSize = true;
            this.radNonTransfere.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radNonTransfere.Location = new System.Drawing.Point(167, 22);
            this.radNonTransfere.Name = "radNonTransfere";
            this.radNonTransfere.Size = new System.Drawing.Size(148, 19);
            this.radNonTransfere.TabIndex = 9;
            this.radNonTransfere.Text = Strings.en_CA.MenuComptoir.FactNonTrans;
            this.radNonTransfere.UseVisualStyleBackColor = true;
            this.radNonTransfere.Visible = false;
            // 
            // rbTous
            // 
            this.rbTous.AutoSize = true;
            this.rbTous.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTous.Location = new System.Drawing.Point(4, 22);
            this.rbTous.Name = "rbTous";
            this.rbTous.Size = new System.Drawing.Size(150, 19);
            this.rbTous.TabIndex = 8;
            this.rbTous.Text = Strings.en_CA.MenuComptoir.ToutesTransac;
            this.rbTous.UseVisualStyleBackColor = true;
            // 
            // rbFacture
            // 
            this.rbFacture.AutoSize = true;
            this.rbFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFacture.Location = new System.Drawing.Point(229, 5);
            this.rbFacture.Name = "rbFacture";
            this.rbFacture.Size = new System.Drawing.Size(66, 19);
            this.rbFacture.TabIndex = 7;
            this.rbFacture.Text = Strings.en_CA.MenuComptoir.Facture;
            this.rbFacture.UseVisualStyleBackColor = true;
            // 
            // rbBonVente
            // 
            this.rbBonVente.AutoSize = true;
            this.rbBonVente.Checked = true;
            this.rbBonVente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBonVente.Location = new System.Drawing.Point(113, 5);
            this.rbBonVente.Name = "rbBonVente";
            this.rbBonVente.Size = new System.Drawing.Size(96, 19);
            this.rbBonVente.TabIndex = 6;
            this.rbBonVente.TabStop = true;
            this.rbBonVente.Text = Strings.en_CA.MenuComptoir.BonVente;
            this.rbBonVente.UseVisualStyleBackColor = true;
            // 
            // rbSoumission
            // 
            this.rbSoumission.AutoSize = true;
            this.rbSoumission.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSoumission.Location = new System.Drawing.Point(4, 5);
            this.rbSoumission.Name = "rbSoumission";
            this.rbSoumission.Size = new System.Drawing.Size(90, 19);
            this.rbSoumission.TabIndex = 5;
            this.rbSoumission.Text = Strings.en_CA.MenuComptoir.Soumission;
            this.rbSoumission.UseVisualStyleBackColor = true;
            // 
            // lblNomVendeur
            // 
            this.lblNomVendeur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNomVendeur.AutoEllipsis = true;
            this.lblNomVendeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomVendeur.Location = new System.Drawing.Point(8, 77);
            this.lblNomVendeur.MaximumSize = new System.Drawing.Size(340, 12);
            this.lblNomVendeur.Name = "lblNomVendeur";
            this.lblNomVendeur.Size = new System.Drawing.Size(144, 12);
            this.lblNomVendeur.TabIndex = 249;
            this.lblNomVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnModifier
            // 
            this.btnModifier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModifier.FlatAppearance.BorderSize = 0;
            this.btnModifier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModifier.Image = ((System.Drawing.Image)(resources.GetObject("btnModifier.Image")));
            this.btnModifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModifier.Location = new System.Drawing.Point(305, 7);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Size = new System.Drawing.Size(105, 30);
            this.btnModifier.TabIndex = 238;
            this.btnModifier.TabStop = false;
            this.btnModifier.Text = Strings.en_CA.MenuComptoir.CreerModifier;
            this.btnModifier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(11, 55);
            this.txtVendeur.MaxLength = 255;
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(105, 21);
            this.txtVendeur.TabIndex = 3;
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherVendeur.Image")));
            this.btnRechercherVendeur.Location = new System.Drawing.Point(122, 55);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(30, 20);
            this.btnRechercherVendeur.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercherVendeur.TabIndex = 248;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 15);
            this.label1.TabIndex = 247;
            this.label1.Text = "Vendeur";
            // 
            // lblCompteAchat
            // 
            this.lblCompteAchat.AutoSize = true;
            this.lblCompteAchat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteAchat.Location = new System.Drawing.Point(158, 3);
            this.lblCompteAchat.Name = "lblCompteAchat";
            this.lblCompteAchat.Size = new System.Drawing.Size(38, 15);
            this.lblCompteAchat.TabIndex = 230;
            this.lblCompteAchat.Text = "Client";
            // 
            // qGlobalColorSchemeManager1
            // 
            this.qGlobalColorSchemeManager1.Global.CurrentTheme = "VistaBlack";
            this.qGlobalColorSchemeManager1.Global.InheritCurrentThemeFromWindows = false;
            this.qGlobalColorSchemeManager1.Global.RibbonFormBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.ButtonHighlight, false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.ButtonHighlight, false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70))))), false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormInactiveBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.ButtonHighlight, false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormInactiveBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.ButtonHighlight, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBackground1.ColorReference = "@TabPageBackground1";
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBackground2.ColorReference = "@TabPageBackground1";
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("HighContrast", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBackground2.SetColor("HighContrast", System.Drawing.SystemColors.ActiveCaption, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlBorder.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBackground1.ColorReference = "@TabStripBackground1";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBackground2.ColorReference = "@TabStripBackground2";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("HighContrast", System.Drawing.SystemColors.ControlDark, false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaBlue", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaOlive", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaSilver", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241))))), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("Default", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaBlue", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaOlive", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaSilver", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241))))), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            // 
            // qRibbonApplicationButton1
            // 
            this.qRibbonApplicationButton1.BackgroundImage = global::RENSATIX.Properties.Resources.imageS6;
            this.qRibbonApplicationButton1.BackgroundImageHot = global::RENSATIX.Properties.Resources.imageS6;
            this.qRibbonApplicationButton1.BackgroundImagePressed = global::RENSATIX.Properties.Resources.imageS6;
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonBackground2.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonGlow.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonHotBackground1.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonHotBackground2.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonHotGlow.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonPressedBackground1.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonPressedBackground2.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonPressedBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.ColorScheme.RibbonApplicationButtonPressedGlow.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.qRibbonApplicationButton1.Configuration.ButtonStyle = Qios.DevSuite.Components.Ribbon.QRibbonApplicationButtonStyle.Simple;
            this.qRibbonApplicationButton1.Configuration.CustomPaintSize = new System.Drawing.Size(48, 48);
            this.qRibbonApplicationButton1.Configuration.Overlay = new Qios.DevSuite.Components.QMargin(0, 0, -24, 0);
            this.qRibbonApplicationButton1.Configuration.Padding = new Qios.DevSuite.Components.QPadding(-2, 1, 0, 1);
            this.qRibbonApplicationButton1.CustomChildWindow = this.qRibbonMenuWindow1;
            // 
            // qRibbonMenuWindow1
            // 
            this.qRibbonMenuWindow1.CompositeConfiguration.ContentConfiguration.DocumentAreaConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qRibbonMenuWindow1.CompositeConfiguration.ContentConfiguration.SeparatorConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qRibbonMenuWindow1.DocumentCaptionText = "";
            this.qRibbonMenuWindow1.Items.Add(this.qCompositeMenuItem3);
            this.qRibbonMenuWindow1.Items.Add(this.qCompositeMenuItem4);
            this.qRibbonMenuWindow1.Items.Add(this.qCompositeSeparator9);
            this.qRibbonMenuWindow1.Items.Add(this.qCompositeMenuItem5);
            this.qRibbonMenuWindow1.Items.Add(this.qCompositeMenuItem6);
            this.qRibbonMenuWindow1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonMenuWindow1.Name = "qMenuApp";
            this.qRibbonMenuWindow1.Size = new System.Drawing.Size(175, 230);
            this.qRibbonMenuWindow1.TabIndex = 0;
            this.qRibbonMenuWindow1.Visible = false;
            // 
            // qCompositeMenuItem3
            // 
            this.qCompositeMenuItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem3.Icon")));
            this.qCompositeMenuItem3.Title = "Nouveautés";
            // 
            // qCompositeMenuItem4
            // 
            this.qCompositeMenuItem4.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem4.Icon")));
            this.qCompositeMenuItem4.ItemName = "qpAPropos";
            this.qCompositeMenuItem4.Title = "À propos de Rensatix";
            // 
            // qCompositeMenuItem5
            // 
            this.qCompositeMenuItem5.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem5.Icon")));
            this.qCompositeMenuItem5.ItemName = "qpFermerTout";
            this.qCompositeMenuItem5.Title = "Fermer tout";
            // 
            // qCompositeMenuItem6
            // 
            this.qCompositeMenuItem6.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem6.Icon")));
            this.qCompositeMenuItem6.ItemName = "qmiQuitter";
            this.qCompositeMenuItem6.Title = "Quitter";
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost1.MinimumSize = new System.Drawing.Size(100, 28);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("def3c416-62e5-4a7f-86f7-ae23911bcab6");
            this.qToolBarHost1.Size = new System.Drawing.Size(1278, 28);
            this.qToolBarHost1.TabIndex = 261;
            // 
            // btnProduitACommander
            // 
            this.btnProduitACommander.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProduitACommander.Image = ((System.Drawing.Image)(resources.GetObject("btnProduitACommander.Image")));
            this.btnProduitACommander.Location = new System.Drawing.Point(136, 1);
            this.btnProduitACommander.Name = "btnProduitACommander";
            this.btnProduitACommander.Size = new System.Drawing.Size(33, 28);
            this.btnProduitACommander.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnProduitACommander.TabIndex = 51;
            this.btnProduitACommander.TabStop = false;
            this.btnProduitACommander.Visible = false;
            this.btnProduitACommander.Click += new System.EventHandler(this.btnProduitACommander_Click);
            // 
            // btnNotification
            // 
            this.btnNotification.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.btnNotification.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNotification.Image = global::RENSATIX.Properties.Resources.Notif0;
            this.btnNotification.Location = new System.Drawing.Point(83, 1);
            this.btnNotification.Name = "btnNotification";
            this.btnNotification.Size = new System.Drawing.Size(35, 28);
            this.btnNotification.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnNotification.TabIndex = 25;
            this.btnNotification.TabStop = false;
            this.btnNotification.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.pnlButtons.Controls.Add(this.btnProduitACommander);
            this.pnlButtons.Controls.Add(this.btnNotification);
            this.pnlButtons.Location = new System.Drawing.Point(553, 28);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(245, 28);
            this.pnlButtons.TabIndex = 285;
            // 
            // menucomptoir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1278, 609);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTransaction);
            this.Controls.Add(this.qRibbonLaunchBarHost1);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qcMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsMdiContainer = true;
            this.Name = "menucomptoir";
            this.Text = "Rensatix | Comptoir caisse/Poste de vente";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.menucomptoir_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonLaunchBarHost1)).EndInit();
            this.pnlTransaction.ResumeLayout(false);
            this.pnlTransaction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherVendeur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProduitACommander)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNotification)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
