/*
 * Main ribbon window of the application. The constructor builds the designer controls, hides two
 * ribbon items and builds two shared delegates. The first hides or closes the form that raised it
 * when Escape is released. The second disposes a closed form on this form's thread. When a flag on
 * the shared Singleton instance is set, a UI Automation listener watches every window opened on
 * the desktop, picks the ones that belong to this process and match an open RENSATIX form, and
 * attaches the Escape delegate to them. Automation events arrive off the UI thread, so every
 * access to forms goes through Invoke on this form.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System;
using System.Windows.Automation;
using Application = System.Windows.Forms.Application;

namespace RENSATIX
{
	public partial class menu : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		#region variable
		   
		Client clientEnCours;
		Usager vendeurEnCours;
		frmLstTransacMenuPrin frmLstTransac;
		int dernierMois;
		bool chargementInitial;
		const string PR_ATTACH_DATA_BIN = "http://schemas.microsoft.com/mapi/proptag/0x37010102";
		/// <summary>
		/// Shared by every form it is attached to. In the constructor it is subscribed to the KeyUp
		/// event of forms found by the automation listener, so it acts when the key is released. It
		/// is protected internal, so other code in the assembly can attach it too.
		/// </summary>
		protected internal KeyEventHandler KeyDownHandler;
		/// <summary>
		/// Built in the constructor but not attached to any form here. Its access level lets code
		/// in the assembly subscribe it to a form's FormClosed event, so the form is disposed
		/// through this form's thread.
		/// </summary>
		protected internal FormClosedEventHandler FormClosedHandler;
		#endregion

		private QRibbonItem qRibbonItem8;
		private QRibbonPanel qRibbonPanel3;
		private QRibbonItemGroup qRibbonItemGroup12;
		private QRibbonItem qRibbonItem2;
		private QRibbonCaption qcMenu;
		private QGlobalColorSchemeManager qGlobalColorSchemeManager1;
		private QRibbonMenuWindow qMenuApp;
		private QCompositeMenuItem qmiQuitter;
		private QCompositeMenuItem qmiNouveautes;
		private QCompositeMenuItem qmiManuel;
		private QCompositeMenuItem qmiAPropos;
		private QCompositeSeparator qCompositeSeparator3;
		private QCompositeMenuItem qmiMiseAJour;
		private QCompositeSeparator qCompositeSeparator4;
		private QRibbonPanel qpInstallation;
		private QRibbonItem qbtnInstallation;
		private QRibbonItemGroup qRibbonItemGroup30;
		private OpenFileDialog openFileDialog1;
		private ContextMenuStrip mnuApplication;
		private QCompositeMenuItem qmiFermerTout;
		private ToolStripMenuItem annulerToolStripMenuItem;
		private QRibbonLaunchBar qRibbonLaunchBar1;
		private QRibbonItem qRibbonItem4;
		private QRibbonItem qRibbonItem5;
		private QRibbonLaunchBarHost qRibbonLaunchBarHostInv;
		private QCompositeMenuItem qQteMinimale;
		private QCompositeSeparator qCompositeSeparator7;
		private QRibbonItem qbtnMAJClient;
		private QRibbonItem qbtnJournalVente;
		private QRibbonItem qbtnListeFacture;
		private QRibbonItemGroup qRibbonItemGroup5;
		private QRibbonPanel qpTransactionClient;
		private QRibbonPage qrComptabilite;
		private QRibbonPage qrInventaire;
		private QRibbonPage qrParametre;
		private QRibbonPage qrClient;
		public PictureBox btnNotification;
		private QRibbon qMenu;
		private QCompositeMenuItem qListeFenetre;
		private QCompositeMenuItem qCompositeMenuItem1;
		private QCompositeMenuItem qCompositeMenuItem2;
		private Label lblVersionDemo;
		public Panel pnlTransaction;
		private QToolBar qToolBar2;
		private QToolItem mnuSelectionner;
		private QToolItem mnuReinitialiser;
		private Label lblNomClient;
		private QToolBar qToolBar1;
		private QToolItem mnuNouveauBv;
		private QToolItem mnuNouvelleSoum;
		private TextBox txtNoRef;
		private Label lblReferenceTransactions;
		private PictureBox btnRechercheClient;
		private Label lblAfficherLes;
		public TextBox txtNumeroClient;
		private Panel groupBox1;
		private RadioButton radNonTransfere;
		private RadioButton rbTous;
		private RadioButton rbFacture;
		private RadioButton rbBonVente;
		private RadioButton rbSoumission;
		private Label lblNomVendeur;
		private Button btnModifier;
		private TextBox txtVendeur;
		private PictureBox btnRechercherVendeur;
		private Label lblVendeurTransactions;
		private Label lblCompteAchat;
		private Label lblDerniersMois;
		private Button btnQuitterTransacPanel;
		private ToolTip toolTip1;
		private QToolItem mnuAfficherTransactions;
		private QToolItem mnuNouevelleFacture;
		private BindingSource recherchefactureBindingSource;
		private Label lblAppelService;
		private Label lblEntierementPayee;
		private Label lblFactureTransfere;
		private Label lblDerniereRef;
		private Syncfusion.Windows.Forms.Tools.SplashControl splashControl1;
		private NumericUpDown nudDernierMois;
		private QRibbonItem qbtnFacturation;
		private QRibbonItem qbtnFactureDirecte;
		private QRibbonItem qbtnSolde;
		private QRibbonItem qbtnEchantillons;
		private QRibbonItem qbtnAppelDeService;
		private QRibbonItem qbtnFicheDeClient;
		private QRibbonItem qRibbonItem6;
		private QRibbonItem qbtnHoraireDuJour;
		private QRibbonItem qbtnHoraireHebdomadaire;
		private QRibbonItem qbtnListeTransaction;
		private QRibbonItem qbtnListeDePrix;
		private QRibbonItem qbtnEntentesDeTransport;
		private QRibbonItem qbtnGestionDeProjets;
		private QRibbonItem qbtnSysteme;
		private QRibbonItem qbtnUsager;
		private QRibbonItem qbtnFournisseurService;
		private QRibbonItem qbtnFournisseur;
		private QRibbonItem qbtnCategorie;
		private QRibbonItem qbtnTransport;
		private QRibbonItem qbtnRabaisClient;
		private QRibbonItem qbtnTable;
		private QRibbonItem qbtnImpressionInventaire;
		private QRibbonItem qBtnCreationLoc;
		private QRibbonItem qAcombaX;
		private QRibbonItem qImporterProduit;
		private QRibbonItem qbtnConsultationInventaire;
		private QRibbonItem qbtnCreationRapide;
		private QRibbonItem qbtnCreationInventaire;
		private QRibbonItem qBtnRequisition;
		private QRibbonItem qbtnCommande;
		private QRibbonItem qbtnReception;
		private QRibbonItem qbtnHistorique;
		private QRibbonItem qStatistique;
		private QRibbonItem qGestion;
		private QRibbonItem qbtnPayableFS;
		private QRibbonItem qbtnPayableFournisseur;
		private QRibbonItem qbtnPayableTransfert;
		private QRibbonItem qbtnBalanceCaisse;
		private QRibbonItem qbtnFinDeMois;
		private QRibbonSeparator qRibbonSeparator5;
		private QRibbonSeparator qRibbonSeparator8;
		private QRibbonSeparator qRibbonSeparator9;
		private QRibbonSeparator qRibbonSeparator12;
		private QRibbonSeparator qRibbonSeparator13;
		private QRibbonSeparator qRibbonSeparator14;
		private QRibbonSeparator qRibbonSeparator15;
		private QRibbonSeparator qRibbonSeparator16;
		private QRibbonSeparator qRibbonSeparator18;
		private QRibbonSeparator qRibbonSeparator19;
		private QRibbonSeparator qRibbonSeparator20;
		private QRibbonItem qbtnRapportInv;
		private QRibbonItem qpPaiement;
		private QRibbonApplicationButton qabBouton;
		private QRibbonSeparator qRibbonSeparator22;
		private QRibbonItem qbtnRecherche;
		private QRibbonPage qRibbonPage1;
		private QRibbonItem qitmBlRegroupe;
		private QRibbonItem qitmInventaire;
		private QRibbonItem qitmGestionAgenda;
		private QRibbonItem qitmListeTransferts;
		private Label lblVendeurTrans;
		private Label label3;
		private Label label6;
		private Label label2;
		private QRibbonItem qitmConsultationEntrepot;
		private QRibbonItem qitmHoraireJourEntrepot;
		private QRibbonSeparator qRibbonSeparator23;
		private QRibbonSeparator qRibbonSeparator24;
		private QRibbonItem qitmLivraisonNonSorti;
		private QRibbonItem qbtnCommandes;
		private Label label1;
		private TextBox txtLivreA;
		private QRibbonItem qitmPriseInv;
		private QRibbonItem qitmTransfert;
		private QRibbonItem qitmDonneesBrutes;
		public PictureBox btnProduitACommander;
		public PictureBox btnProduitATransferer;
		private QRibbonItem qitmSoumissionMultiple;
		private QRibbonItem qitmInstallation;
		private QRibbonItem qitmRetourMarchandise;
		private QRibbonItem qitmRapportVente;
		private QRibbonItem qitmListeRetour;
		private QRibbonItem qitmRapportGestion;
		private QCompositeMenuItem qmiApplications;
		private QRibbonPage qRibbonClient;
		private QRibbonPage qRibbonFournisseur;
		private QRibbonItem qitmInscriptionsClients;
		private QRibbonItem qitmPaiementsClients;
		private QRibbonSeparator qRibbonSeparator1;
		private QRibbonItem qitmRapportsClients;
		private QRibbonSeparator qRibbonSeparator2;
		private QRibbonSeparator qRibbonSeparator4;
		private QRibbonItem qitmFacturesFournisseurs;
		private QRibbonItem qitmPaiementsFournisseurs;
		private QRibbonSeparator qRibbonSeparator17;
		private QRibbonItem qitmRapportsFournisseurs;
		private QRibbonPage qRibbonComptabilite;
		private QRibbonItem qitmComptesGL;
		private QRibbonItem qitmTaxes;
		private QRibbonItem qitmTermesPaiement;
		private QRibbonSeparator qRibbonSeparator26;
		private QRibbonItem qitmEcrituresComptables;
		private QRibbonSeparator qRibbonSeparator27;
		private QRibbonSeparator qRibbonSeparator28;
		private QRibbonItem qitmTransfertClientAuGL;
		private QRibbonSeparator qRibbonSeparator11;
		private QRibbonItem qitmTransfertGrandLivreFournisseur;
		private QRibbonSeparator qRibbonSeparator3;
		private QRibbonItem qitmRapportComptabilite;
		private QRibbonItem qRibbonItem3;
		private QRibbonItem qbtnSynchroniserEnLigne;
		private QRibbonItem qitmBalanceVerification;
		private QRibbonItem qitmCreditFournisseur;
		private QRibbonItem qitmPmtFournisseurNonAutorise;
		private QRibbonItem qitmDepotDirectEtChequeFournisseur;
		private QRibbonSeparator qRibbonSeparator29;
		private QRibbonItem qitmConciliationBancaire;
		private QRibbonSeparator qRibbonSeparator30;
		private QRibbonItem qitmBalanceCaisse;
		private QRibbonItem qitmFermerPeriode;
		private QRibbonItem qitmEcartDeCaisse;
		private DevExpress.XtraEditors.ProgressBarControl proBar;
		private Label lblImportationSolvaRia;
		private QRibbonItem qitmInscriptionsFournisseur;
		private QRibbonItem qitmGestionInstallations;
		private QRibbonItem qitmDeclarationTaxes;
		private QRibbonPage qRibbonCRM;
		private QRibbonItem qitmTableauDeBordCRM;
		private QRibbonSeparator qRibbonSeparator31;
		private QRibbonItem qitmNotesEtSuivisCRM;
		private QRibbonItem qitmRappelsCRM;
		private QRibbonItem qitmTransactionEnCoursCRM;
		private QRibbonItem qitmAppelsDeServiceCRM;
		private QRibbonSeparator qRibbonSeparator32;
		private QRibbonSeparator qRibbonSeparator33;
		private QRibbonItem qitmMarketingCRM;
		private QRibbonItem qitmHoraire;
		private QRibbonItem qitmSuivisCRM;
		private QRibbonItem qitmParamCrm;
		private QRibbonSeparator qRibbonSeparator34;
		private QRibbonSeparator qRibbonSeparator35;
		private QRibbonSeparator qRibbonSeparator10;
		private QRibbonSeparator qRibbonSeparator25;
		private QRibbonItem qitmCtrlClient;
		private QRibbonItem qitmCtrlRensatixCRM;
		private QRibbonPage qSolvaria;
		private QRibbonItem qUpdateInventaire;
		private QRibbonItem qParamSolvaria;
		private QCompositeMenuItem qmiChangerUtilisateur;
		private QRibbonItem qSynchronisationUpdates;
		private QCompositeMenuItem qmiFAQ;
		private Button btnSupport;
		private QRibbonItem qbtnCreationEnsemble;
		private CheckBox chkAfficherTous;
		private QCompositeMenuItem qmiLicenceActives;
		private QRibbonSeparator qRibbonSeparator6;
		private QRibbonItem qitmFacturationEDI;
		private QRibbonItem qitmParametrerNouveauProduit;
		private QRibbonItem qitmVisualiserImagesProduit;
		private QRibbonItem qBtnRequisitionClient;
		private QRibbonItem qitmProduitsMarchand;
		private QRibbonSeparator qRibbonSeparator7;
		private QRibbonItem qitmPmtsShopifyRegroupement;
		private QCompositeMenuItem qmiEntenteServiceRensatix;
		private QRibbonSeparator qRibbonSeparator21;
		private QRibbonItem qitmConfigurationCatalogueProduit;
		private QRibbonItem qbtnReception2;
		private QRibbonSeparator qRibbonSeparator36;
		private QRibbonItem qbtnEmploye;
		private QRibbonItem qitmFeuilleDeTemps;
		private QRibbonItem qitmFacturerRetenue;
		private QRibbonItem qbtnHoraireWeb;
		private QRibbonItem qitmTableauBordTransactions;
		private QRibbonItem qitmGestionLocalisation;
		private QRibbonItem qRibbonItem1;
		private QCompositeMenuItem qCompositeMenuItem5;
		private QCompositeMenuItem qCompositeMenuItem6;
		private QRibbonItem qRibbonItem7;
		private QCompositeMenuItem qCompositeMenuItem3;
		private QCompositeMenuItem qCompositeMenuItem4;
		private QRibbonItemGroup qRibbonItemGroup1;
		private QRibbonItem qitmImportationAvancer;
		private QRibbonSeparator qRibbonSeparator37;
		private QRibbonItem qbtnPosteFabrication;
		private QRibbonItem qbtnCreationProcedeFabrication;
		private QRibbonSeparator qRibbonSeparator38;
		private QRibbonItem qitmDashboardSolvaria;
		private QRibbonItem qitmFacturationMultiTransaction;
		private QRibbonItem qitmPreparationCommandeClients;
		private QRibbonItem qitmTableauFabrication;
		private IContainer components = null;

		public menu()
		{
			// Must run first, because the Visible assignments that follow read controls the
			// designer code creates.
			InitializeComponent();
			qabBouton.Visible = false;
			qitmMarketingCRM.Visible = false;
			// Runs after the controls exist and after the two Visible changes.
			this.ChargerTraductions();
			
			// Initialisation des délégués
			this.KeyDownHandler = (sender, e) =>
			{
				// Only Escape does anything; every other key passes through with no effect.
				if (e.KeyCode == Keys.Escape)
				{
					try
					{
						// The sender is the form whose key event fired. A null sender casts to
						// null and is rejected by the check below. A sender that is not a Form
						// throws and lands in the catch, so the handler does nothing.
						System.Windows.Forms.Form forms = (System.Windows.Forms.Form)sender;
						// Exception pour frmFiltrerHoraire pour tous les assistants utilisés, juste les masquer
						if (forms != null && forms.ControlBox)
						{
							// Forms shown without a control box are left alone. These two named
							// forms are only hidden, so the same instance and its state can be
							// shown again instead of being closed and disposed.
							if (forms.Name == "frmFiltrerHoraire" || forms.Name == "frmLstTransacMenuPrin")
							{
								forms.Hide();
								// Returning here keeps the hidden form out of the close branch.
								return;
							}
							else if (forms.Name != "menu")
							{
								// Any other form except the one named "menu" is closed, so Escape
								// never closes the main window itself. Invoke runs Close on the
								// thread that owns this form and waits for it; when the handler
								// already runs on that thread, the delegate runs immediately.
								this.Invoke((MethodInvoker)delegate ()
								{
									forms.Close();
								});
							}
						}
					}
					catch (Exception ex)
					{
					}
				}
			};

			// Disposes a form once it has closed, using the same thread-marshalling pattern as the
			// Escape handler.
			this.FormClosedHandler = (sender, e) =>
			{
				try
				{
					Form form = (Form)sender;
					// Checking first avoids a needless marshalled call for a form that is already
					// disposed.
					if (form != null && !form.IsDisposed)
					{
						this.Invoke((MethodInvoker)delegate ()
						{
							// Checked again because the form can be disposed between the outer
							// check and the moment the delegate actually runs on the UI thread.
							if (!form.IsDisposed) form.Dispose();
						});
					}
				}
				catch (Exception ex)
				{
				}
			};

			// Receives WindowOpenedEvent for windows anywhere on the desktop. UI Automation raises
			// it on its own thread, not the UI thread, which is why every form access below is
			// wrapped in Invoke.
			AutomationEventHandler automationEventHandler = (UIElm, evt) =>
			{
				try
				{
					var aux = UIElm as AutomationElement;
					// The sender should be the automation element of the new window; anything else
					// is ignored.
					if (aux == null) return;


					// NativeWindowHandle is an int, so it is converted to IntPtr to compare it
					// with Form.Handle.
					IntPtr windowHandle = (IntPtr)aux.Current.NativeWindowHandle;

					int processId = aux.Current.ProcessId;
					// The listener covers the whole desktop subtree, so windows of other processes
					// are filtered out by comparing process IDs.
					if (processId ==  System.Diagnostics.Process.GetCurrentProcess().Id)
					{
						System.Windows.Forms.Form currentForm = null;
						// Application.OpenForms and Form.Handle are read on the UI thread.
						// currentForm is set inside the lambda, and its value is ready afterwards
						// because Invoke waits for the delegate to finish.
						this.Invoke((MethodInvoker)(() => {
							currentForm = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f =>
							{
								// A form matches only when its native handle equals the opened
								// window's handle and its type name contains "RENSATIX", so forms
								// from other libraries hosted in the process are skipped.
								return windowHandle == f.Handle && f.GetType().ToString().Contains("RENSATIX");
							});
						}));
						// When no open form matches, the new window gets no Escape handler. For
						// example, a message box is not in Application.OpenForms and so never
						// matches.
						if (currentForm != null)
						{
							// Ajout du gestionnaire d'événements sur la fenêtre modale
							this.Invoke((MethodInvoker)(() => {
								// The handler goes on KeyUp, not KeyDown, despite the delegate's
								// name. Subscribing also happens on the UI thread.
								currentForm.KeyUp += this.KeyDownHandler;
							}));
						}
					}
				}
				catch (Exception ex)
				{
				}
			};

			// The desktop-wide listener is registered only when this flag on the shared Singleton
			// instance is true. Otherwise this constructor attaches the Escape handler to no form.
			if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
			{
				// Registration runs on a thread-pool thread, so the constructor returns without
				// waiting for it to finish.
				Task.Run(() =>
				{
					// RootElement with TreeScope.Subtree covers every top-level window on the
					// desktop, which is why the handler filters by process ID and form handle.
					Automation.AddAutomationEventHandler(
						WindowPattern.WindowOpenedEvent,
						AutomationElement.RootElement,
						TreeScope.Subtree,
						automationEventHandler);

				});
			}
		}

	}
		
}
