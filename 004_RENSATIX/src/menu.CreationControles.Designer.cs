using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class menu : QRibbonForm
    {
        private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(menu));
            this.qRibbonItem8 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonPanel3 = new Qios.DevSuite.Components.Ribbon.QRibbonPanel();
            this.qRibbonItemGroup12 = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
            this.qRibbonItem2 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qcMenu = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qabBouton = new Qios.DevSuite.Components.Ribbon.QRibbonApplicationButton();
            this.qMenuApp = new Qios.DevSuite.Components.Ribbon.QRibbonMenuWindow();
            this.qmiNouveautes = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiManuel = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiFAQ = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiLicenceActives = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiAPropos = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiEntenteServiceRensatix = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator3 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qmiApplications = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiMiseAJour = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator4 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qmiChangerUtilisateur = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiFermerTout = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qmiQuitter = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qListeFenetre = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem1 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem2 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qRibbonLaunchBar1 = new Qios.DevSuite.Components.Ribbon.QRibbonLaunchBar();
            this.qRibbonItem4 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonItem5 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qGlobalColorSchemeManager1 = new Qios.DevSuite.Components.QGlobalColorSchemeManager(this.components);
            this.qpInstallation = new Qios.DevSuite.Components.Ribbon.QRibbonPanel();
            this.qbtnInstallation = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonItemGroup30 = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.mnuApplication = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.annulerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qRibbonLaunchBarHostInv = new Qios.DevSuite.Components.Ribbon.QRibbonLaunchBarHost();
            this.qQteMinimale = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeSeparator7 = new Qios.DevSuite.Components.QCompositeSeparator();
            this.qbtnMAJClient = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnJournalVente = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnListeFacture = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonItemGroup5 = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
            this.qpTransactionClient = new Qios.DevSuite.Components.Ribbon.QRibbonPanel();
            this.qrComptabilite = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qbtnPayableFS = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnPayableFournisseur = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnPayableTransfert = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator5 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qpPaiement = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnBalanceCaisse = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnFinDeMois = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnHistorique = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmRapportGestion = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmDonneesBrutes = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmRapportVente = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnRapportInv = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qrInventaire = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qbtnConsultationInventaire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator8 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnCreationRapide = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnCreationProcedeFabrication = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnCreationEnsemble = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnCreationInventaire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmPriseInv = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator9 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmTableauFabrication = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qBtnRequisition = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qBtnRequisitionClient = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnCommande = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmTransfert = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnReception = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmGestionLocalisation = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator35 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qRibbonSeparator31 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qrParametre = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qbtnSysteme = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnUsager = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnEmploye = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator12 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnCategorie = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator13 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnTransport = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnRabaisClient = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator14 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnTable = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnImpressionInventaire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qBtnCreationLoc = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnPosteFabrication = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator15 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qAcombaX = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qImporterProduit = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmImportationAvancer = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator37 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnSynchroniserEnLigne = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnFournisseurService = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnFournisseur = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qrClient = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qbtnFacturation = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnFactureDirecte = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator16 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnEchantillons = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator18 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnHoraireWeb = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonItem1 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qCompositeMenuItem5 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem6 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qRibbonItem7 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qCompositeMenuItem3 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qCompositeMenuItem4 = new Qios.DevSuite.Components.QCompositeMenuItem();
            this.qbtnHoraireDuJour = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnHoraireHebdomadaire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonItemGroup1 = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
            this.qitmFeuilleDeTemps = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator19 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnListeTransaction = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmTableauBordTransactions = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmPreparationCommandeClients = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnListeDePrix = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnEntentesDeTransport = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnCommandes = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmListeRetour = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator20 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnGestionDeProjets = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmSoumissionMultiple = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator22 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnRecherche = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmInstallation = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator25 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qbtnSolde = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnFicheDeClient = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.btnNotification = new System.Windows.Forms.PictureBox();
            this.qMenu = new Qios.DevSuite.Components.Ribbon.QRibbon();
            this.btnSupport = new System.Windows.Forms.Button();
            this.btnProduitATransferer = new System.Windows.Forms.PictureBox();
            this.btnProduitACommander = new System.Windows.Forms.PictureBox();
            this.lblVersionDemo = new System.Windows.Forms.Label();
            this.qRibbonPage1 = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qitmLivraisonNonSorti = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmRetourMarchandise = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmListeTransferts = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmBlRegroupe = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnReception2 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator23 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmConsultationEntrepot = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmInventaire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator24 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmGestionAgenda = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmHoraireJourEntrepot = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator36 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qRibbonClient = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qitmCtrlClient = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qbtnAppelDeService = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator2 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmFacturationMultiTransaction = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmInscriptionsClients = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmPaiementsClients = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmEcartDeCaisse = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmFacturerRetenue = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmBalanceCaisse = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator1 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmRapportsClients = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator28 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmTransfertClientAuGL = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator6 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmFacturationEDI = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonFournisseur = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qRibbonSeparator4 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmFacturesFournisseurs = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmCreditFournisseur = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmInscriptionsFournisseur = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator29 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmPaiementsFournisseurs = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmPmtFournisseurNonAutorise = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmDepotDirectEtChequeFournisseur = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator17 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmGestionInstallations = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmRapportsFournisseurs = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator11 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmTransfertGrandLivreFournisseur = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator21 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmConfigurationCatalogueProduit = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonComptabilite = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qitmComptesGL = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator26 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmEcrituresComptables = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator27 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmTaxes = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmTermesPaiement = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator3 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmBalanceVerification = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmConciliationBancaire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmFermerPeriode = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator30 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmRapportComptabilite = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonItem3 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmDeclarationTaxes = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator10 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qRibbonCRM = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qitmNotesEtSuivisCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmSuivisCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmTableauDeBordCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmRappelsCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmHoraire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator32 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmTransactionEnCoursCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmAppelsDeServiceCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator33 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmMarketingCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator34 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmParamCrm = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmCtrlRensatixCRM = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
            this.qUpdateInventaire = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qParamSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qSynchronisationUpdates = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator7 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmParametrerNouveauProduit = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmPmtsShopifyRegroupement = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmProduitsMarchand = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qitmVisualiserImagesProduit = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonSeparator38 = new Qios.DevSuite.Components.Ribbon.QRibbonSeparator();
            this.qitmDashboardSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.pnlTransaction = new System.Windows.Forms.Panel();
            this.chkAfficherTous = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLivreA = new System.Windows.Forms.TextBox();
            this.nudDernierMois = new System.Windows.Forms.NumericUpDown();
            this.lblDerniereRef = new System.Windows.Forms.Label();
            this.lblAppelService = new System.Windows.Forms.Label();
            this.lblEntierementPayee = new System.Windows.Forms.Label();
            this.lblFactureTransfere = new System.Windows.Forms.Label();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.mnuNouvelleSoum = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuNouveauBv = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuNouevelleFacture = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnQuitterTransacPanel = new System.Windows.Forms.Button();
            this.lblDerniersMois = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.mnuSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuReinitialiser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.mnuAfficherTransactions = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblNomClient = new System.Windows.Forms.Label();
            this.txtNoRef = new System.Windows.Forms.TextBox();
            this.lblReferenceTransactions = new System.Windows.Forms.Label();
            this.btnRechercheClient = new System.Windows.Forms.PictureBox();
            this.lblAfficherLes = new System.Windows.Forms.Label();
            this.txtNumeroClient = new System.Windows.Forms.TextBox();
            this.lblNomVendeur = new System.Windows.Forms.Label();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.btnRechercherVendeur = new System.Windows.Forms.PictureBox();
            this.lblVendeurTransactions = new System.Windows.Forms.Label();
            this.lblCompteAchat = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.radNonTransfere = new System.Windows.Forms.RadioButton();
            this.rbTous = new System.Windows.Forms.RadioButton();
            this.rbFacture = new System.Windows.Forms.RadioButton();
            this.rbBonVente = new System.Windows.Forms.RadioButton();
            this.rbSoumission = new System.Windows.Forms.RadioButton();
            this.btnModifier = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.recherchefactureBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.splashControl1 = new Syncfusion.Windows.Forms.Tools.SplashControl();
            this.qRibbonItem6 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.lblVendeurTrans = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblImportationSolvaRia = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).BeginInit();
            this.mnuApplication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonLaunchBarHostInv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrComptabilite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrParametre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNotification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qMenu)).BeginInit();
            this.qMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnProduitATransferer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProduitACommander)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonFournisseur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonComptabilite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCRM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qSolvaria)).BeginInit();
            this.pnlTransaction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherVendeur)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recherchefactureBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonItem8
            // 
            this.qRibbonItem8.Configuration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qRibbonItem8.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qRibbonItem8.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(48, 48);
            this.qRibbonItem8.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem8.Icon")));
            this.qRibbonItem8.Title = "";
            // 
            // qRibbonPanel3
            // 
            this.qRibbonPanel3.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonPanel3.Icon")));
            this.qRibbonPanel3.Items.Add(this.qRibbonItemGroup12);
            this.qRibbonPanel3.Items.Add(this.qRibbonItem2);
            this.qRibbonPanel3.Title = RENSATIX.Strings.en_CA.Menu.DuJour;
            // 
            // qRibbonItemGroup12
            // 
            this.qRibbonItemGroup12.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            // 
            // qRibbonItem2
            // 
            this.qRibbonItem2.Configuration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qRibbonItem2.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qRibbonItem2.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(48, 48);
            this.qRibbonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem2.Icon")));
            this.qRibbonItem2.Title = "";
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
            this.qcMenu.TabIndex = 14;
            this.qcMenu.Text = "Rensatix 7.0";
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
            this.qabBouton.Configuration.ButtonStyle = Qios.DevSuite.Components.Ribbon.QRibbonApplicationButtonStyle.CustomPaint;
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
            this.qMenuApp.Items.Add(this.qCompositeSeparator3);
            this.qMenuApp.Items.Add(this.qmiApplications);
            this.qMenuApp.Items.Add(this.qmiMiseAJour);
            this.qMenuApp.Items.Add(this.qCompositeSeparator4);
            this.qMenuApp.Items.Add(this.qmiChangerUtilisateur);
            this.qMenuApp.Items.Add(this.qmiFermerTout);
            this.qMenuApp.Items.Add(this.qmiQuitter);
            this.qMenuApp.Location = new System.Drawing.Point(0, 0);
            this.qMenuApp.MinimumClientSize = new System.Drawing.Size(100, 320);
            this.qMenuApp.Name = "qMenuApp";
            this.qMenuApp.Size = new System.Drawing.Size(175, 320);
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
            this.qmiManuel.Title = "Support && Formation";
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
            this.qmiAPropos.Title = RENSATIX.Strings.en_CA.Menu.APropos;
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
            this.qmiApplications.Configuration.ContentLayoutOrder = "Icon, Content, DropDownSplit, DropDownButton, Shortcut";
            this.qmiApplications.Configuration.DropDownSeparated = true;
            this.qmiApplications.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiApplications.Icon")));
            this.qmiApplications.Title = "Any Desk";
            this.qmiApplications.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiApplications_ItemActivated);
            // 
            // qmiMiseAJour
            // 
            this.qmiMiseAJour.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiMiseAJour.Icon")));
            this.qmiMiseAJour.Title = RENSATIX.Strings.en_CA.Menu.MisesJour;
            this.qmiMiseAJour.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiMiseAJour_ItemActivated);
            // 
            // qmiChangerUtilisateur
            // 
            this.qmiChangerUtilisateur.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiChangerUtilisateur.Icon")));
            this.qmiChangerUtilisateur.Title = "Changer d\'utilisateur";
            this.qmiChangerUtilisateur.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiChangerUtilisateur_ItemActivated);
            // 
            // qmiFermerTout
            // 
            this.qmiFermerTout.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiFermerTout.Icon")));
            this.qmiFermerTout.Title = RENSATIX.Strings.en_CA.Menu.FermerTout;
            this.qmiFermerTout.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qmiFermerTout_ItemActivated);
            // 
            // qmiQuitter
            // 
            this.qmiQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qmiQuitter.Icon")));
            this.qmiQuitter.Title = RENSATIX.Strings.en_CA.Menu.Quitter;
            this.qmiQuitter.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qCompositeMenuItem2_ItemActivated);
            // 
            // qListeFenetre
            // 
            this.qListeFenetre.ChildItems.Add(this.qCompositeMenuItem1);
            this.qListeFenetre.ChildItems.Add(this.qCompositeMenuItem2);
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
            // qRibbonLaunchBar1
            // 
            this.qRibbonLaunchBar1.Configuration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qRibbonLaunchBar1.Items.Add(this.qRibbonItem4);
            this.qRibbonLaunchBar1.Items.Add(this.qRibbonItem5);
            // 
            // qRibbonItem4
            // 
            this.qRibbonItem4.Title = "trhtrht";
            // 
            // qRibbonItem5
            // 
            this.qRibbonItem5.Title = "hrth";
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
            // qpInstallation
            // 
            this.qpInstallation.Icon = ((System.Drawing.Icon)(resources.GetObject("qpInstallation.Icon")));
            this.qpInstallation.Title = RENSATIX.Strings.en_CA.Menu.GestionLoc;
            // 
            // qbtnInstallation
            // 
            this.qbtnInstallation.Configuration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnInstallation.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnInstallation.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(48, 48);
            this.qbtnInstallation.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnInstallation.Icon")));
            this.qbtnInstallation.Title = "";
            // 
            // qRibbonItemGroup30
            // 
            this.qRibbonItemGroup30.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // mnuApplication
            // 
            this.mnuApplication.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuApplication.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.annulerToolStripMenuItem});
            this.mnuApplication.Name = "mnuApplication";
            this.mnuApplication.Size = new System.Drawing.Size(68, 26);
            this.mnuApplication.Text = "Enlever";
            this.mnuApplication.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuApplication_ItemClicked);
            // 
            // annulerToolStripMenuItem
            // 
            this.annulerToolStripMenuItem.BackColor = System.Drawing.Color.Red;
            this.annulerToolStripMenuItem.ForeColor = System.Drawing.SystemColors.Window;
            this.annulerToolStripMenuItem.Name = "annulerToolStripMenuItem";
            this.annulerToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            // 
            // qRibbonLaunchBarHostInv
            // 
            this.qRibbonLaunchBarHostInv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.qRibbonLaunchBarHostInv.Configuration.MinimumSize = new System.Drawing.Size(2800, 0);
            this.qRibbonLaunchBarHostInv.Configuration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qRibbonLaunchBarHostInv.Items.Add(this.qQteMinimale);
            this.qRibbonLaunchBarHostInv.Items.Add(this.qCompositeSeparator7);
            this.qRibbonLaunchBarHostInv.LaunchBar = this.qRibbonLaunchBar1;
            this.qRibbonLaunchBarHostInv.Location = new System.Drawing.Point(0, 155);
            this.qRibbonLaunchBarHostInv.Name = "qRibbonLaunchBarHostInv";
            this.qRibbonLaunchBarHostInv.Size = new System.Drawing.Size(16, 16);
            this.qRibbonLaunchBarHostInv.TabIndex = 18;
            // 
            // qQteMinimale
            // 
            this.qQteMinimale.ItemName = "QteMinimale";
            this.qQteMinimale.Title = "Quantité minimale";
            // 
            // qbtnMAJClient
            // 
            this.qbtnMAJClient.Configuration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnMAJClient.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnMAJClient.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnMAJClient.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(32, 32);
            this.qbtnMAJClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnMAJClient.Icon")));
            this.qbtnMAJClient.ItemName = "qbtnMAJClient";
            this.qbtnMAJClient.Title = "Mise à jour des ventes";
            // 
            // qbtnJournalVente
            // 
            this.qbtnJournalVente.Configuration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnJournalVente.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnJournalVente.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnJournalVente.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(32, 32);
            this.qbtnJournalVente.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnJournalVente.Icon")));
            this.qbtnJournalVente.ItemName = "qbtnJournalVente";
            this.qbtnJournalVente.Title = "Journal des ventes";
            this.qbtnJournalVente.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnJournalVente_ItemActivated);
            // 
            // qbtnListeFacture
            // 
            this.qbtnListeFacture.Configuration.AlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnListeFacture.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            this.qbtnListeFacture.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnListeFacture.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(32, 32);
            this.qbtnListeFacture.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnListeFacture.Icon")));
            this.qbtnListeFacture.ItemName = "qbtnListeFacture";
            this.qbtnListeFacture.Title = "Liste des factures";
            this.qbtnListeFacture.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnListeFacture_ItemActivated);
            // 
            // qRibbonItemGroup5
            // 
            this.qRibbonItemGroup5.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Center;
            // 
            // qpTransactionClient
            // 
            this.qpTransactionClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qpTransactionClient.Icon")));
            this.qpTransactionClient.ItemName = "qpTransactionClient";
            this.qpTransactionClient.Items.Add(this.qRibbonItemGroup5);
            this.qpTransactionClient.Items.Add(this.qbtnListeFacture);
            this.qpTransactionClient.Items.Add(this.qbtnJournalVente);
            this.qpTransactionClient.Items.Add(this.qbtnMAJClient);
            this.qpTransactionClient.Title = RENSATIX.Strings.en_CA.Menu.Transaction;
            this.qpTransactionClient.Visible = false;
            // 
            // qrComptabilite
            // 
            this.qrComptabilite.ButtonOrder = 8;
            this.qrComptabilite.Items.Add(this.qbtnPayableFS);
            this.qrComptabilite.Items.Add(this.qbtnPayableFournisseur);
            this.qrComptabilite.Items.Add(this.qbtnPayableTransfert);
            this.qrComptabilite.Items.Add(this.qRibbonSeparator5);
            this.qrComptabilite.Items.Add(this.qpPaiement);
            this.qrComptabilite.Items.Add(this.qbtnBalanceCaisse);
            this.qrComptabilite.Items.Add(this.qbtnFinDeMois);
            this.qrComptabilite.Items.Add(this.qpTransactionClient);
            this.qrComptabilite.Location = new System.Drawing.Point(2, 31);            
			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
        }
	}
}
