/*
 * Holds the instance state of the frmUsager form, a QRibbonForm declared partial, so its other
 * members can live in further declarations of the same class. It declares private lists of
 * Succursale, Usager and EmplacementPunch entities, a modification flag, a column sorter and a
 * tooltip, then private references to the Qios ribbon and toolbar items, Syncfusion tab pages,
 * grids and plain WinForms input controls. No field has an initializer, so every list and control
 * reference starts null and isModify starts false until some code assigns them. Of these fields,
 * only listeImportee is reachable from outside, through the ListeImportee property, which passes
 * the list reference through unchanged in both directions.
 */
#region

using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Shift;
using Syncfusion.Windows.Forms.Tools;
using RENSATIX.Entites;

#endregion

namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
        #region  VARIABLES

        /// <summary>
        /// The only Succursale list on the form; with no initializer it is null, so any enumeration
        /// before an assignment throws NullReferenceException.
        /// </summary>
        private List<Succursale> listeSuccursales;
        /// <summary>
        /// One of two List&lt;Usager&gt; fields; being separate references, filling or clearing one
        /// leaves the other untouched unless both are assigned the same list instance.
        /// </summary>
        private List<Usager> listeModeles;
        /// <summary>
        /// The second List&lt;Usager&gt; field; it follows the same null-until-assigned rule as the
        /// other lists in this block.
        /// </summary>
        private List<Usager> listeUsagers;
        /// <summary>
        /// A bool field starts at its zero value, so any code that reads this flag before assigning
        /// it sees false.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// A ListViewColumnSorter stored as a field keeps one sorter instance alive for the form;
        /// it stays null here until created.
        /// </summary>
        private ListViewColumnSorter lstViewColumnSorter;
        /// <summary>
        /// A WinForms ToolTip shows text only for controls registered with SetToolTip, and one
        /// instance can serve any number of controls, so a single field is enough for all its
        /// hints.
        /// </summary>
        private ToolTip passwordToolTip;
        /// <summary>
        /// Typed as List&lt;EmplacementPunch&gt;, so the compiler keeps Usager or Succursale
        /// objects out of it.
        /// </summary>
        private List<EmplacementPunch> lstEmplacement;
        /// <summary>
        /// Backing store for ListeImportee below; because the property hands out and accepts this
        /// exact reference, outside code can change the field's contents and replace it.
        /// </summary>
        private List<string> listeImportee;
        #endregion

        #region  CONTROLES

        /// <summary>
        /// Qios ribbon caption; like every control reference below, it is null until created and
        /// assigned, so touching it earlier throws NullReferenceException.
        /// </summary>
        private QRibbonCaption qRibbonCaption1;
        /// <summary>
        /// A ContextMenuStrip appears only for controls whose ContextMenuStrip property points to
        /// it; declaring it attaches it to nothing.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private QToolBarHost qToolBarHost1;
        private QToolBar qToolBar;
        private Label lblNomUtilisateur;
        private TextBox txtNomUtilisateur;
        private TextBox txtCourriel;
        private Label lblCommentaire;
        private CheckBox chkCreerModele;
        private QToolBar qToolBar2;
        /// <summary>
        /// Each QToolItem is its own reference; which toolbar shows it depends on the item
        /// collection it is added to, not on where the field is declared.
        /// </summary>
        private QToolItem qitmNouveau;
        private QToolItem qitmPremier;
        private QToolItem qitmPrecedent;
        private QToolItem qitmSuivant;
        private QToolItem qitmDernier;
        private ComboBox cboSuccursale;
        private Label lblSuccursale;
        private Label lblPrenom;
        private TextBox txtPrenom;
        private Label lblNom;
        private TextBox txtNom;
        private TextBox txtCommentaire;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmAnnuler;
        private CheckBox chkActif;
        /// <summary>
        /// qtacPermissionsVendeur and qtacPermissions are two distinct CustomTabCtrl instances, and
        /// each TabPageAdv field is a Syncfusion tab page whose owning tab control is set when the
        /// page is added, not by declaration position.
        /// </summary>
        private CustomTabCtrl qtacPermissionsVendeur;
        private TabPageAdv qtabPermissions;
        private TabPageAdv qtabVendeur;
        private CustomTabCtrl qtacPermissions;
        private TabPageAdv qtabClient;
        /// <summary>
        /// Unlike the CheckBoxes around it, this RadioButton is unchecked automatically only when
        /// another RadioButton in the same parent container is checked; clicking it again does not
        /// clear it.
        /// </summary>
        private RadioButton rdnClientVendreSousMarge;
        /// <summary>
        /// A CheckBox reports Checked as a bool; CheckState adds an Indeterminate value only when
        /// ThreeState is enabled.
        /// </summary>
        private CheckBox chkClientModifierFactureApresBonCommande;
        private CheckBox chkClientAnnulerPaiement;
        private CheckBox chkClientAnnnulerFacture;
        private CheckBox chkClientFactureBonDeVente;
        private CheckBox chkClientListeDesTransactions;
        private CheckBox chkClientAppelDeService;
        private CheckBox chkClientEchantillons;
        private CheckBox chkClientPaiement;
        private CheckBox chkClientProfitabilite;
        private CheckBox chkClientBonDeLivraison;
        private CheckBox chkClientBonDeCommande;
        private TabPageAdv qtabInstallation;
        private CheckBox chkInstallationChangementStatut;
        /// <summary>
        /// Panels act as separate parents, and radio buttons in different parents form independent
        /// groups, so one choice can stay checked in each panel at the same time.
        /// </summary>
        private Panel panInstallationUsagers;
        private RadioButton radInstallationTousUsagers;
        private RadioButton radInstallationsUsagerSeul;
        private Panel panInstallationTypeAcces;
        private RadioButton radInstallationModificationsPermises;
        private RadioButton radInstallationConsultation;
        private TabPageAdv qtabParametres;
        private CheckBox chkParametresTablesDeDonnees;
        private CheckBox chkParametreRabaisClients;
        private CheckBox chkParametreCoutDeTransport;
        private CheckBox chkParametresCategoriesProduits;
        private CheckBox chkParametresUsagers;
        private CheckBox chkParametresSysteme;
        private TabPageAdv qtabInventaire;
        private CheckBox chkInventaireVoirCoutProduits;
        private CheckBox chkInventaireBonDeCommande;
        private CheckBox chkInventaireImportation;
        private CheckBox chkInventaireTransfert;
        private CheckBox chkInventaireProduitsCommande;
        private CheckBox chkInventaireReception;
        private CheckBox chkInventaireAjustementAnnuel;
        private CheckBox chkInventaireListeAnnuelle;
        private CheckBox chkInventaireRoulement;
        private TabPageAdv qtabRapports;
        private TabPageAdv qtabOutils;
        private TabPageAdv qtabGeneral;
        private CheckBox chkGeneralChangementSuccursale;
        private Button btnAppliquerModele;
        private GroupBox grpAccesGeneraux;
        private CheckBox chkGeneralClient;
        private CheckBox chkGeneralInventaire;
        private CheckBox chkGeneralInstallation;
        private CheckBox chkGeneralParametres;
        private ComboBox cboGeneralModele;
        /// <summary>
        /// Typed PictureBox, not Button, so it cannot take keyboard focus and no Enter or Space
        /// press activates it; only mouse events such as Click reach it.
        /// </summary>
        private PictureBox btnRechercherNumero;
        private TextBox txtNumero;
        private Label lblNumVendeurAcomba;
        /// <summary>
        /// A TextBox stores free text and does not restrict input to digits, so a rate typed here
        /// has to be parsed before use, and input that fails to parse must be handled at that
        /// point.
        /// </summary>
        private TextBox txtTauxCommissions;
        private Label lblTauxCommission;
        private Label lblPC;
        private CheckBox chkInventaireDeduireQteRequisition;
        private CheckBox chkInventaireBonRequisition;
        private Label lblMenuDefaut;
        private ComboBox cboMenu;
        /// <summary>
        /// A CheckedListBox keeps each item's checked state apart from its selection; CheckedItems
        /// and GetItemChecked report the checks, while SelectedItem reports only the highlighted
        /// entry.
        /// </summary>
        private CheckedListBox chlGroupe;
        private GroupBox grpGroupesNotif;
        private Label lblMotDePasse;
        private TextBox txtMotDePasse;
        private Button btnModifierMotDePasse;
        private TabPageAdv qtabEquipe;
        private Label lblMembresEquipe;
        private CustomDataGridView dgvEquipe;
        private TextBox txtParticipation;
        private CheckBox chkGeneralCompta;
        private TabPageAdv qTabComptabilité;
        private GroupBox groupBox4;
        private RadioButton radFrancais;
        private RadioButton radAnglais;
        /// <summary>
        /// Typed Flickering.CustomPanel rather than GroupBox, so code that looks for GroupBox
        /// controls by type skips it.
        /// </summary>
        private Flickering.CustomPanel groupBox5;
        private RadioButton radSurVente;
        private RadioButton radSurProf;
        private Label lblCourriel;
        /// <summary>
        /// Declared as a CheckBox, so it toggles on its own and belongs to no radio group.
        /// </summary>
        private CheckBox radEquipe;
        private Label label26;
        private Button btnAjouterEquipe;
        private CheckBox chkFicheClient;
        private CheckBox chkFournS;
        private CheckBox chkFournisseur;
        private CheckBox chkLocalisation;
        private CheckBox chkGestionEtiquette;
        private CheckBox chkConsultation;
        private CheckBox chkCreationCodes;
        private CheckBox chkEntreeDonnees;
        private CheckBox chkAjustement;
        private CheckBox chkEnlever;
        private CheckBox chkAjouter;
        private CheckBox chkHistorique;
        private CheckBox chkAchats;
        private CheckBox chkInventaire;
        private CheckBox chkChangerVendeurFact;
        private Label lblTotalParticipation;
        private Button cmdAjouterException;
        private CustomDataGridView dgvExceptionCat;
        private Label lblExceptionCategorie;
        /// <summary>
        /// A DataGridViewComboBoxColumn cell value has to match an entry in the column's Items or
        /// DataSource; a value with no match makes the grid raise DataError when it formats the
        /// cell.
        /// </summary>
        private DataGridViewComboBoxColumn ColCat;
        private DataGridViewTextBoxColumn ColTauxException;
        /// <summary>
        /// An image column shows a picture per row; a click on it reaches code only through the
        /// grid's cell click events, carrying the row and column indexes.
        /// </summary>
        private DataGridViewImageColumn ColDelete;
        private CheckBox chkModifierCoutTransportBV;
        private CheckBox chkEnleverNotes;
        private CheckBox chkModLivImp;
        private Label lblLangue;
        private CheckBox chkUsagerComptoir;
        private CheckBox chkSoldeClient;
        /// <summary>
        /// groupBox1 is a Panel, while groupBox2 further down is a real GroupBox, so the shared
        /// prefix says nothing about the type.
        /// </summary>
        private Panel groupBox1;
        private CheckBox chkFactureDirecte;
        private CheckBox chkTransactions;
        private Label lblModeleApplique;
        private Label lblMsgVendeurs;
        private Label lblMsgEquipe;
        private CheckBox chkImporterDeAcombaX;
        private CheckBox chkRemboursement;
        private CheckBox chkClientProvTrans;
        private CheckBox chkListePrix;
        private GroupBox grpRedirectionNotif;
        private Button btnRechercherUsagerRedirection;
        private TextBox txtUsagerRedirection;
        private Label lblRedirectionUsager;
        private RadioButton rdnRedirectionToujours;
        private Label lblAu;
        private Label lblDu;
        private ControlesRensatix.ChoixDate dtpRedirectionAu;
        private ControlesRensatix.ChoixDate dtpRedirectionDu;
        private RadioButton rdnRedirectionPeriode;
        private RadioButton rdnRedirectionAucune;
        private CheckBox chkSeulementSesTransactions;
        private GroupBox grpControlePrixVente;
        private RadioButton rdnVendeurLimite;
        /// <summary>
        /// Like the other numeric-looking TextBoxes, this holds a string; any limit it stands for
        /// applies only after the text is parsed.
        /// </summary>
        private TextBox txtEscMaximal;
        private Label lblEscompteMaximal;
        private RadioButton rdnVendeurStandard;
        private CheckBox chkImportationProduit;
        private CheckBox chkGeneralEntrepot;
        private ComboBox cmbImpCouponCaisse;
        private Label lblImprimanteDefautCoupon;
        private CheckBox chkCouponCaisse;
        private CheckBox chkModifAssignations;
        private CheckBox chkGestionProjet;
        private CheckBox chkMAJ;
        private CheckBox chkDetruireLigneDetail;
        private CheckBox chkModCout;
        private CheckBox chkModQteFactureDirecte;
        private CheckBox chkIgnorerReserve;
        private CheckBox chkPriseInv;
        private Button btnRechercherFs;
        private TextBox txtFournService;
        private Label lblFournService;
        private CheckBox chkAuthoriserMargeCredit;
        private GroupBox groupBox2;
        private CheckBox chkAuthoriserCrediterInsPaye;
        private Label label1;
        /// <summary>
        /// NumericUpDown.Value is a decimal that is kept between Minimum and Maximum; assigning a
        /// value outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        private NumericUpDown numInstance;
        private CheckBox chkForcerAssBloque;
        private CheckBox chkFeuilleRoute;
        private CheckBox chkPermissionSpecialeProfitabilite;
        private ComboBox cmbImpRecu;
        private Label label2;
        private TabPageAdv qTabPage1;
        private CheckBox chkCrediterFactDirecte;
        private CheckBox chkRetourMarchandise;
        private CheckBox chkAdmin;
        private CheckBox chkModifierCoutSoum;
        private Label label4;
        private Label label3;
        private CheckBox chkInscriptionsClient;
        private CheckBox ChkEcartsCaisse;
        private CheckBox chkPaiementsClient;
        private CheckBox chkComptabiliteGeneral;
        private CheckBox chkRapportsFinanciers;
        private Label Comptabilité;
        private CheckBox chkRapportsFournisseur;
        private CheckBox chkTransfertGLFournisseur;
        private CheckBox chkDepotsDirectCheques;
        private CheckBox chkGestionInstallations;
        private CheckBox chkAutoriserPaiementsFournisseur;
        private CheckBox chkPaiementsFournisseur;
        private CheckBox chkInscriptionsFournisseur;
        private CheckBox chkFicheFournisseur;
        private CheckBox chkBalanceDeCaisse;
        private CheckBox chkTransfertGLClient;
        private CheckBox chkRapportsClient;
        private CheckBox chkGestion;
        private CheckBox chkStatistique;
        private TabPageAdv tabCrm;
        private CheckBox chkCRM;
        private CheckBox chkTableauBord;
        /// <summary>
        /// DevExpress CheckedComboBoxEdit lets several items be checked in one dropdown, whereas
        /// each plain ComboBox here holds a single selection.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbDivisions;
        private Label label5;
        /// <summary>
        /// Declaring a grid column attaches it to no grid; it appears only once it is added to a
        /// DataGridView's Columns collection, and one column instance can belong to only one grid
        /// at a time.
        /// </summary>
        private DataGridViewTextBoxColumn colNumVendeur;
        private DataGridViewTextBoxColumn colNom;
        private DataGridViewTextBoxColumn colTaux;
        private DataGridViewTextBoxColumn colParticipation;
        private DataGridViewTextBoxColumn colIdEquipe;
        private DataGridViewTextBoxColumn ColIdVendeur;
        private DataGridViewImageColumn ColSupprimer;
        private Label label8;
        private Label label9;
        private Label label10;
        private TextBox txtMotDePasseCourriel;
        private Button btnHelpMotDePasseCourriel;
        private Flickering.CustomPanel pnlApplicationMessagerie;
        private Label label11;
        private RadioButton rdnEMClient;
        private RadioButton rdnThunderbird;
        private RadioButton rdnOutlook;
        private Button btnPermissionAdministratorHelp;
        private Button btnHelpProfitabilite;
        private CheckBox chkConfirmerBudget;
        private Button btnHelpConfirmerBudget;
        private Label label12;
        private TextBox txtUsagerResponsable;
        private Label labNomUsagerActivite;
        private Button btnRechercheUsagers;
        private CheckBox chkUpdateSolvaria;
        /// <summary>
        /// A DevExpress SimpleButton mixed in with WinForms Buttons; it still exposes a Click
        /// event, so it is wired the same way.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnEquipesUsagers;
        private Label label13;
        private TextBox txtNIP;
        private Button btnInfoNip;
        private TabPageAdv tabVisibilite;
        private GroupBox groupBox6;
        private Button btnInfoSiegeSocial;
        private Button btnInfoRegroupement;
        private RadioButton rdxRegroupement;
        private RadioButton rdxSiegeSocial;
        private TabPageAdv tabCommande;
        private Label label15;
        private Label label14;
        private Label label16;
        /// <summary>
        /// Despite the lst prefix it shares with list fields, this is a CheckedListBox control, not
        /// a List&lt;T&gt;.
        /// </summary>
        private CheckedListBox lstCategories;
        private Label label18;
        private Label label17;
        private Button btnHelpIgnorerReserve;
        private Button btnHelpVentesBonDeCommande;
        private Button btnHelpCorrectionLigneDeDetail;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private QToolBar qToolBar3;
        private QToolItem qitmChangerNomUtilisateur;
        private CheckBox chkCreationModifListePrix;
        private Label lblNomEquipe;
        private TextBox txtNomEquipe;
        private Label lblPrenomEquipe;
        private TextBox txtPrenomEquipe;
        private Label lblLicence;
        private GroupBox groupLicence;
        /// <summary>
        /// The rdx radio buttons group only by parent container, so the declaration grouping of
        /// rdxLite and rdxComplete, or of rdxNomade and rdxTous, decides nothing about which of
        /// them exclude each other.
        /// </summary>
        private RadioButton rdxLite;
        private RadioButton rdxComplete;
        private GroupBox groupLogin;
        private Button btnInfoLicence;
        private Label label7;
        private Label label6;
        private Label label36;
        private Button btnInfoCredentials;
        private GroupBox grpRedirectionNotifEquipe;
        private Button btnRechercherUsagerRedirectionEquipe;
        private TextBox txtUsagerRedirectionEquipe;
        private Label lblRedirectionUsagerEquipe;
        private RadioButton rdnRedirectionToujoursEquipe;
        private Label lblAuEquipe;
        private Label lblDuEquipe;
        private ControlesRensatix.ChoixDate dtpRedirectionAuEquipe;
        private ControlesRensatix.ChoixDate dtpRedirectionDuEquipe;
        private RadioButton rdnRedirectionPeriodeEquipe;
        private RadioButton rdnRedirectionAucuneEquipe;
        private QToolItem qitmRechercheUsager;
        private CheckBox chkPeutModifierSuivisClient;
        private RadioButton rdxNomade;
        private CheckBox chkInventaireBonRetourClient;
        private RadioButton rdxTous;
        private CheckBox chkPaiementComptoir;
        private Label label35;
        private Label label37;
        private Label label38;
        private ComboBox cmbTypeEmploye;
        private Button btnModifierFicheEmploye;
        private Label label39;
        private CheckBox chkParametresEmployes;
        private TabPageAdv qtabGestionProjets;
        private Label lblAccessOnglet;
        private Label lblAutorisation;
        private Label lblSeparator;
        private CheckBox chkProjetAccessSiParticipants;
        private CheckBox chkInfoProjet;
        private CheckBox chkObservationCreerModifier;
        private CheckBox chkProjetCreerModifier;
        private CheckBox chkProjetObservation;
        private CheckBox chkProjetAvancementTravaux;
        private CheckBox chkProjetNotePJ;
        private CheckBox chkProjetTransactions;
        private CheckBox chkDocumentContractuels;
        private CheckBox chkProjetObservationSiAssigne;
        private CheckBox chkPoincon;
        private CheckBox chkFeuilleDeTemps;
        private GroupBox groupBox3;
        private CustomDataGridView dgvEmplacement;
        private DataGridViewTextBoxColumn ColEmplacement;
        /// <summary>
        /// A DataGridViewCheckBoxColumn commits a toggled value to the cell only when the cell
        /// leaves edit mode or CommitEdit is called, so reading Value right after a click can still
        /// return the old state.
        /// </summary>
        private DataGridViewCheckBoxColumn ColSelectionEmplacement;
        private Button btnInfoPoinconEmplacement;
        /// <summary>
        /// Qios QButton controls, distinct from the WinForms Button fields; handlers written for
        /// one type do not apply to the other without their own wiring.
        /// </summary>
        private QButton btnAjouterEmplacement;
        private QButton btnRafraichirEmplacement;
        private CheckBox chkPoinconHoraire;
        private CheckBox chkProjetAnalyse;
        private CheckBox chkProjetSousTraitant;
        private CheckBox chkProjetSeulementSesTaches;
        private CheckBox chkProjetTache;
        private CheckBox chkRetenueContractuelle;
        private RadioButton rdxSousTraitant;
        private QToolItem qitmSousTraitant;
        private CheckBox chkPunchObligatoireRefProjet;
        private GroupBox groupBoxPoincon;
        /// <summary>
        /// DateTimePicker.Value is always a full DateTime; when only the time of day matters, the
        /// date part has to be ignored when the value is read or compared.
        /// </summary>
        private DateTimePicker dateTimePickerRappelNotification;
        private Label label41;
        private Label label40;
        private Label label43;
        private Label label42;
        private DateTimePicker dateTimePickerDepunchApresDebutTravail;
        private Label label45;
        private DateTimePicker dateTimePickerDepunchHeureJournee;
        private Label label44;
        /// <summary>
        /// These CheckBoxes sit beside the three DateTimePickers, but declaring them side by side
        /// does not tie them together; any link, such as enabling a picker when a box is checked,
        /// needs its own event wiring.
        /// </summary>
        private CheckBox chkRappelNotification;
        private CheckBox chkDepunchHeureJournee;
        private CheckBox chkDepunchApresDebut;
        private CheckBox chkPosteFabrication;
        private CheckBox chkCreationProcedeFabrication;
        private GroupBox groupBoxFeuilleDeTemps;
        private CheckBox chkPeutOctroyerShiftsTransactions;
        private CheckBox chkPeutApprouverShifts;
        private CheckBox chkPeutGererShifts;
        private CheckBox chkPeutVoirSesShifts;
        private RadioButton rdxFabrication;
        private CheckBox chkTableauFabrication;
        private CheckBox chkModifierBonventeImporteLogicielEstimation;
        private CheckBox chkFacturationMultiTransaction;
        /// <summary>
        /// The last control reference; like the others, it is null until assigned.
        /// </summary>
        private CheckBox chkFacturationBloquerBV;

        #endregion

        /// <summary>
        /// Exposes listeImportee with no copy: callers that add or remove items change the form's
        /// own list, and whatever reference they set, null included, is stored without checks.
        /// </summary>
        public List<string> ListeImportee
        {
            // No lazy creation happens here, so a read before any assignment returns null rather
            // than an empty list.
            get { return listeImportee; }
            // Only the reference is replaced; the previous list object is left unchanged, so
            // anyone else holding it keeps its contents.
            set { listeImportee = value; }
        }
    }
}
