/*
 * Builds a WinForms ribbon form for creating or editing a Fournisseur record, with tabs for
 * phones, billing, contacts, notes, tax exemptions, direct deposit, service provider data,
 * absences, attestations, hourly rates, import parameters and product catalogue. Each of the four
 * constructors runs InitializeComponent, sets the grid layout, calls ChargerTraduction and then
 * Chargement. They differ in the mode flags they set beforehand (fenetreAppeler,
 * creationTransporteur, creationEmploye, typeEmploye, champDejaPeupler) and in what
 * actionApresEnregistrement is set to. The Variables fields hold the record being edited and one
 * working list per tab, and they are shared by every handler on the form.
 */
using ControlesRensatix;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Usager;
namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variables
        /// <summary>
        /// Edit flag for the form; the marchand constructor puts it back to false and disables
        /// qitmEnregistrer after its own field prefill.
        /// </summary>
        private Boolean isModify = false;
        /// <summary>
        /// Fournisseur currently loaded into the form; the constructors here do not assign it
        /// directly.
        /// </summary>
        private Fournisseur fournisseurEnCours;
        /// <summary>
        /// Phone lines shown in dgvTelephones. The marchand constructor replaces this list and adds
        /// the same number of grid rows, so the list count and the grid row count match.
        /// </summary>
        private List<Fournisseur.Telephone> lstTelephonesEnCours;
        /// <summary>
        /// Contact being edited on the contact tab, kept apart from the full list below.
        /// </summary>
        private Fournisseur.Contact contactEnCours;
        private List<Fournisseur.Contact> lstContactsEnCours;
        /// <summary>
        /// Notes of the current record; noteEnCours is the single note being edited.
        /// </summary>
        private List<Fournisseur.Note> lstNoteEnCours;
        private Fournisseur.Note noteEnCours;
        private List<Fournisseur.Exemption> lstExemptionsEnCours;
        /// <summary>
        /// Absence periods of the record, typed as Disponibilite rather than a nested Fournisseur
        /// type.
        /// </summary>
        private List<Disponibilite> lstAbsences;
        /// <summary>
        /// Import parameter entries for the import-parameters tab.
        /// </summary>
        private List<Fournisseur.ParametresImportation> lstParametresImportation;

        /// <summary>
        /// Attestation being edited; lstAttestationEnCours holds every attestation shown in
        /// dgvAttestation.
        /// </summary>
        private Fournisseur.Attestation AttestationEnCours;
        private List<Fournisseur.Attestation> lstAttestationEnCours;

        /// <summary>
        /// Hourly rate being edited; lstTauxHoraire holds all rates listed in dgvTauxHoraire.
        /// </summary>
        private Fournisseur.TauxHoraire tauxHoraireEnCours;
        private List<Fournisseur.TauxHoraire> lstTauxHoraire;

        /// <summary>
        /// Follow-up actions that can be queued until a save finishes. The constructors shown only
        /// ever choose fermer or leave the default rien.
        /// </summary>
        public enum ActionApresEnregistrement { afficherContact, ajouterContact, rien, afficherNote, ajouterNote, fermer, afficherExemption, ajouterExemption, afficherDD, ajouterDD, ajouterNouveauFourn, ajouterNouvelEmploye, afficherService, ajouterService, rechercherUsager, rechercherUsagerRappelNote, ouvrirNouvelOnglet, ouvrirAdresseFacturation, afficherNouvelOnglet, afficherAbsence, ajouterAbsence, ajouterParamImportation, afficherParamImportation, selectionnerModePaiement, rechercherFacture, afficherAttestation, ajouterAttestation };
        /// <summary>
        /// Pending follow-up action. It starts at rien. The first constructor sets fermer only when
        /// fermerApresEnregistrement is true. The other three constructors always set fermer.
        /// </summary>
        ActionApresEnregistrement actionApresEnregistrement = ActionApresEnregistrement.rien;
        /// <summary>
        /// Only the marchand constructor sets this to true, and it does so before Chargement runs,
        /// so Chargement sees the flag.
        /// </summary>
        private bool champDejaPeupler = false;

        /// <summary>
        /// Set from the creertransporteur argument before Chargement. It stays false for every
        /// other constructor.
        /// </summary>
        private bool creationTransporteur = false;
        /// <summary>
        /// Only the employee constructor sets this to true, together with typeEmploye and
        /// fenetreAppeler = employe.
        /// </summary>
        private bool creationEmploye = false;
        /// <summary>
        /// Starts as the value -1 cast to TypeEmploye and is only replaced by the employee
        /// constructor's type_employe argument.
        /// </summary>
        private TypeEmploye typeEmploye = (TypeEmploye)(-1);
        private System.Drawing.Font fNote;

        /// <summary>
        /// With default numbering, employe is 2.
        /// </summary>
        public enum FenetreAppeler { fournisseur, expedition, employe };//0 fournisseur, 1 expedition
        /// <summary>
        /// The first constructor copies its fenetre argument here. The employee constructor forces
        /// employe. The other two constructors leave the default fournisseur.
        /// </summary>
        private FenetreAppeler fenetreAppeler = FenetreAppeler.fournisseur;

        /// <summary>
        /// Public and null at construction; none of the constructors shown fills it.
        /// </summary>
        public Fournisseur FournisseurSelectionner = null;
        #endregion

        #region Controles
        /// <summary>
        /// Designer-created controls; all of them are null until InitializeComponent runs in a
        /// constructor.
        /// </summary>
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTelephones;
        private DataGridViewComboBoxColumn ColTypePhone;
        private DataGridViewTextBoxColumn ColNumeroPhone;
        private DataGridViewTextBoxColumn ColPostePhone;
        private DataGridViewImageColumn ColSupprimerPhone;
        private Label label15;
        private TextBox txtSiteWeb;
        private Label label14;
        private TextBox txtCourriel;
        private Label label13;
        private CheckBox chkActif;
        private ComboBox cmbLangue;
        private Label label11;
        private TextBox txtCleTri;
        private Label label9;
        private TextBox txtCodePostal;
        private Label label8;
        private ComboBox cmbProvince;
        private Label label7;
        private ComboBox cmbPays;
        private Label label6;
        private TextBox txtVille;
        private Label label5;
        private RichTextBox txtAdresse;
        private Label label4;
        private TextBox txtNom;
        private Label label2;
        private Button btnRechercherFourn;
        private TextBox txtNumero;
        private Label label1;
        private Label label23;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private Qios.DevSuite.Components.QToolItem qitmChangerCode;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private ComboBox cmbTypeFournisseur;
        private Label label10;
        /// <summary>
        /// Tab container; its SelectedTab is switched by the first constructor when a specific tab
        /// is asked for.
        /// </summary>
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabFacturation;
        private CheckBox chkDesactiverCourriel;
        private TextBox txtLimiteCredit;
        private Label label25;
        private Label lblPayerA;
        private Button btnRechercherPayerA;
        private TextBox txtPayerA;
        private Label label26;
        private Label lblCompteAchat;
        private Button btnRechercherVendeur;
        private TextBox txtCompteAchat;
        private Label label24;
        private ComboBox cmbPayable;
        private Label label22;
        private Label lblTermePaiement;
        private Label lblGroupeTaxe;
        private ComboBox cmbTermePaiement;
        private Label label20;
        private ComboBox cmbGroupeTaxe;
        private Label label21;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabContact;
        private Button btnReinitialiserContact;
        private Button btnEnregistrerContact;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvContacts;
        private Label label45;
        private ComboBox cmbTypeContact;
        private Label label44;
        private TextBox txtCourrielContact;
        private Label label43;
        private TextBox txtPosteContact;
        private Label label42;
        private TextBox txtTelephoneContact;
        private Label label41;
        private TextBox txtNomContact;
        private Label label38;
        private Label label39;
        private Label lblNouveauContact;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabNote;
        private Button btnReinitialiserNote;
        private Button btnAjouterPieceJointe;
        private Label label36;
        private Button btnEnregistrerNote;
        private CheckBox chkAffNoteFacturation;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvNotes;
        private Label label34;
        private RichTextBox txtCorpsNote;
        private TextBox txtTitreNote;
        private Label label33;
        private Label lblNouvelleNote;
        private Label label35;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabExemption;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvExemptionTaxes;
        private Button btnEnregistrerExemption;
        private Label lblTaxe;
        private Button btnRechercherTaxe;
        private TextBox txtTaxe;
        private Label label28;
        private Label label30;
        private ComboBox cmbModePaiement;
        private Label label3;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDepotDirect;
        private TextBox txtCompteDD;
        private Label label32;
        private TextBox txtSuccursaleDD;
        private Label label27;
        private TextBox txtInstitutionDD;
        private Label label12;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabFournisseurDeService;
        private Button btnWebTVQ;
        private Button btnWebTPS;
        private TextBox txtTVQ;
        private Label label37;
        private TextBox txtTPS;
        private Label label40;
        private Label lblNumeroCompagnieOuNAS;
        private TextBox txtNumeroCompagnieOuNas;
        private RadioButton rdnNumeroNAS;
        private RadioButton rdnNumeroCompagnie;
        private Label label49;
        private ComboBox cmbDefautVehicule;
        private Label label48;
        private ComboBox cmbDefautModeLivraison;
        private Label label47;
        private ComboBox cmbTypeFournisseurService;
        private Label label46;
        private Button btnWebRBQ;
        private TextBox txtCCQ;
        private Label label50;
        private TextBox txtRbq;
        private Label lblRBQ;
        private Button btnWebNeq;
        private TextBox txtNEQ;
        private Label label51;
        private Label label53;
        private TextBox txtEscompte;
        private Label label52;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAbsences;
        private ChoixDate dtpDuAbsence;
        private Label label29;
        private ChoixDate dtpAuAbsence;
        private Label label31;
        private CheckBox chkBloquerHoraireAbsence;
        private Label label54;
        private RichTextBox txtRaisonAbsences;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvAbsences;
        private DataGridViewTextBoxColumn ColDuAbsences;
        private DataGridViewTextBoxColumn ColAuAbsences;
        private DataGridViewTextBoxColumn ColRaisonAbsences;
        private DataGridViewCheckBoxColumn ColBloquerHoraireAbsences;
        private DataGridViewImageColumn ColSupprimerAbsences;
        private Button btnEnregistrerAbsence;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAttestation;
        private ChoixDate dtpDateEcheanceAttestation;
        private Label label57;
        private ChoixDate dtpDateValidationAttestation;
        private Label label55;
        private ChoixDate dtpDateRecuAttestation;
        private Label label56;
        private ComboBox cmbStatutAttestation;
        private Label label58;
        private Button btnEnregistrerAttestation;
        private RichTextBox txtNoteAttestation;
        private Label label59;
        private Label label61;
        private TextBox textBox1;
        private Label label60;
        private Label label63;
        private ChoixDate dtpDateRappelNote;
        private Label label62;
        private Button btnRechercherUsagerRappelNote;
        private TextBox txtUsagerRappelNote;
        private DataGridViewTextBoxColumn ColTitreNote;
        private DataGridViewTextBoxColumn ColCorpsNote;
        private DataGridViewTextBoxColumn ColDateRappelNote;
        private DataGridViewImageColumn ColSupprimerNote;
        private DataGridViewTextBoxColumn ColTaxe;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColTaux;
        private DataGridViewTextBoxColumn ColDevise;
        private DataGridViewImageColumn ColSupprimerTaxe;
        private Label label64;
        private Label label65;
        private TextBox txtNomAffichage;
        private Label label66;
        private RichTextBox txtCommentaire;
        private Label label67;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabParametresImportation;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvParametresImport;
        private Label lblPieceJointeAttestation;
        private Button btnPieceJointeAttestation;
        private Label label71;
        private Label label70;
        private Label label73;
        private Label lblNouvelleAttestation;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvAttestation;
        private DataGridViewTextBoxColumn ColDateRecuAttestation;
        private DataGridViewTextBoxColumn ColDateEcheanceAttestation;
        private DataGridViewTextBoxColumn ColDateValidationAttestation;
        private DataGridViewTextBoxColumn ColNoteAttestation;
        private DataGridViewImageColumn ColPieceJointeAttestation;
        private DataGridViewTextBoxColumn ColStatutAttestation;
        private DataGridViewImageColumn ColSupprimerAttestation;
        private Button btnReinitialiserAttestation;
        private DataGridViewTextBoxColumn ColNomContact;
        private DataGridViewTextBoxColumn ColTelephoneContact;
        private DataGridViewTextBoxColumn ColPosteContact;
        private DataGridViewTextBoxColumn ColCourrielContact;
        private DataGridViewTextBoxColumn ColTypeContact;
        private DataGridViewImageColumn ColSupprimerContact;
        private Label label72;
        private ComboBox cmbTypeHoraire;
        private Label label74;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEmploye;
        private Button btnReinitialiserTauxHoraire;
        private Button btnEnregistrerTauxHoraire;
        private TextBox txtTauxHoraire;
        private Label label75;
        private ComboBox txtDescriptionTauxHoraire;
        private Label label76;
        private Label label77;
        private Label lblTauxHoraire;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTauxHoraire;
        private DataGridViewTextBoxColumn ColDescriptionTauxHoraire;
        private DataGridViewTextBoxColumn ColTauxHoraire;
        private DataGridViewImageColumn ColSupprimerTauxHoraire;
        private Label label79;
        private Label label78;
        private Label label80;
        private CheckBox chkCompleterLivraisonSurExpedition;
        private Label lblAjouterTauxHoraire;
        private ComboBox cmbDevise;
        private Label label82;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabCatalogueProduit;
        private Label lblInfoCleActivation;
        private TextBox txtCleActivation;
        private Label lblCleActivation;
        private ComboBox cmbFournisseurCatalogue;
        private Label label83;
        private RENSATIX.Flickering.CustomPanel pnlCatalogueProduit;
        private RENSATIX.Flickering.CustomPanel pnlRepresentantVentes;
        private Label lblInfoRepresentant;
        private Label lblRepresentantTelephone;
        private Label lblCourrielRepresentant;
        private Label lblRepresentantNom;
        private Qios.DevSuite.Components.QButton btnAbonner;
        private RENSATIX.Flickering.CustomPanel pnlFournisseurService;
        private RENSATIX.Flickering.CustomPanel pnlEmploye;
        private Label label84;
        private Button btnAjouterModifierTypeFourn;
        private Button btnAjouterModifierVehicule;
        private Button btnMsgHelpParametreImportation;
        private Label label87;
        private Label label81;
        private Label lblCourrielAchatDefaut;
        private Label lblMsgT5018Xml;
        private Button btnChoisirCouleur;
        private TextBox txtCouleur;
        private Label lblCouleur;
        private ColorDialog colorDialog1;
        private TextBox txtEscompteSuppSurPDSF;
        private Label label88;
        private Qios.DevSuite.Components.QButton btnAppliquerEscompteSurPDSF;
        private TextBox txtEscompteSurPDSF;
        private Label label86;
        private Qios.DevSuite.Components.QButton btnAppliquerMajoration;
        private TextBox txtMajoration;
        private Label label85;
        private Label label69;
        private Label label68;
        private ComboBox cmbFabricant;
        private Label label89;
        private DataGridViewTextBoxColumn ColCategorieImport;
        private DataGridViewTextBoxColumn ColMajoration;
        private DataGridViewCheckBoxColumn ColCoutNetImport;
        private DataGridViewTextBoxColumn ColEscompteSurPDSF;
        private DataGridViewTextBoxColumn ColEscSuppSurPDSF;
        private DataGridViewCheckBoxColumn ColPrixDetailNetImport;
        private Label lblNumeroClientLumen;
        private Label lblMotDePasseLumen;
        private Label lblUsernameLumen;
        private TextBox textNumeroClientLumen;
        private TextBox textPasswordLumen;
        private TextBox textUsernameLumen;
        private RENSATIX.Flickering.CustomPanel pnlLumen;
        private Label label92;
        private Label label91;
        private Label label90;
        private Label lblEntrepotLumen;
        private TextBox textEntrepotLumen;
        /// <summary>
        /// Designer component container; InitializeComponent may register components in it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructeur
        /// <summary>
        /// All parameters are optional, so new frmFournisseur() opens an empty record in supplier
        /// mode with no tab preselected and no close after saving. An idFourn of 0 means no
        /// existing record is loaded.
        /// </summary>
        public frmFournisseur(int idFourn = 0, FenetreAppeler fenetre = FenetreAppeler.fournisseur, bool afficherOngletEntenteDePrix = false, bool fermerApresEnregistrement = false, bool afficherOngletCleActivation = false)
        {
            // Must come first, because every control used below is only created here.
            InitializeComponent();

            //Permets de visualiser la selection cell par cell sur les dataGridViews
            dgvTelephones.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Lets dgvTelephones take focus with the Tab key, together with the cell-by-cell
            // selection mode set above.
            dgvTelephones.TabStop = true;

            //Petit ajustement visuel
            dgvExemptionTaxes.Size = new Size(603, 394);
            // These sizes override the designer values because they are assigned after
            // InitializeComponent. The same six sizes are repeated in every constructor, so a
            // layout change has to be made in all four.
            dgvNotes.Size = new Size(604, 241);
            dgvContacts.Size = new Size(605, 321);
            dgvAbsences.Size = new Size(618, 318);
            dgvParametresImport.Size = new Size(615, 315);
            dgvTauxHoraire.Size = new Size(605, 164);

            // When fermerApresEnregistrement is false, the default rien is kept.
            if (fermerApresEnregistrement) actionApresEnregistrement = ActionApresEnregistrement.fermer;
            // Assigned before Chargement, so loading already runs with the requested window mode.
            fenetreAppeler = fenetre;
            // Called before Chargement in every constructor.
            ChargerTraduction();
            // The three empty strings are the name, email and number arguments that only the
            // employee constructor fills. Example: new frmFournisseur(42) loads record 42 with all
            // three left empty.
            Chargement(idFourn, string.Empty, string.Empty, string.Empty);
            // The tab is chosen after loading. If both flags are true, the import-parameters tab
            // wins, because the else branch is then skipped.
            if (afficherOngletEntenteDePrix) customTabCtrl1.SelectedTab = tabParametresImportation; 
            else  if (afficherOngletCleActivation) customTabCtrl1.SelectedTab = tabCatalogueProduit;
        }

        /// <summary>
        /// Opens a new supplier prefilled from a Client.Regroupement.Succursale, and closes after
        /// saving.
        /// </summary>
        public frmFournisseur(Client.Regroupement.Succursale marchand)
        {
            InitializeComponent();

            // The action and champDejaPeupler are both set before Chargement, so loading already
            // sees them.
            actionApresEnregistrement = ActionApresEnregistrement.fermer;
            champDejaPeupler = true;

            //Permets de visualiser la selection cell par cell sur les dataGridViews
            dgvTelephones.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvTelephones.TabStop = true;

            //Petit ajustement visuel
            #region dos
            dgvExemptionTaxes.Size = new Size(603, 394);
            dgvNotes.Size = new Size(604, 241);
            dgvContacts.Size = new Size(605, 321);
            dgvAbsences.Size = new Size(618, 318);
            dgvParametresImport.Size = new Size(615, 315);
            dgvTauxHoraire.Size = new Size(605, 164);
            #endregion

            ChargerTraduction();
            // Loads an empty record (id 0); the marchand values are written afterwards.
            Chargement(0, string.Empty, string.Empty, string.Empty);

            // Because these assignments come after Chargement, the marchand's name, address, city
            // and postal code are what stays on screen.
            txtNom.Text = marchand.Nom;
            txtAdresse.Text = marchand.Adresse;
            txtVille.Text = marchand.Ville;
            txtCodePostal.Text = marchand.CodePostal;
            // A null, empty or whitespace-only phone leaves lstTelephonesEnCours and the grid as
            // Chargement left them.
            if (!String.IsNullOrWhiteSpace(marchand.Telephone))
            {
                // Builds a one-element list holding the marchand phone with an empty extension and
                // TypeTelephone.telephone.
                lstTelephonesEnCours = new List<Fournisseur.Telephone> { new Fournisseur.Telephone(0, 0, marchand.Telephone, string.Empty, Entites.Parametre.TypeTelephone.telephone) };
                // The list always has one element here, so exactly one row is added. Rows.Add(int)
                // only creates the rows and does not fill the cells from the list.
                if (lstTelephonesEnCours.Count > 0) dgvTelephones.Rows.Add(lstTelephonesEnCours.Count);
                // Removes the selection that adding the row may leave.
                dgvTelephones.ClearSelection();
            }

            // Reset after the prefill, together with the disabled save item, so the form starts
            // without a pending change.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            // Hides the clear-screen item and toolbars qToolBar3 and qToolBar2. The window then
            // only serves to create this one supplier.
            qitmViderEcran.Visible = false;
            qToolBar3.Visible = false;
            qToolBar2.Visible = false;
        }
        /// <summary>
        /// Opens an empty new record that closes after saving. When creertransporteur is true, the
        /// record is created in carrier mode.
        /// </summary>
        public frmFournisseur(bool fermerApresEnregistrement, bool creertransporteur = false)
        {
            InitializeComponent();
            // Set to fermer no matter what value is passed in.
            actionApresEnregistrement = ActionApresEnregistrement.fermer;
            //Permets de visualiser la selection cell par cell sur les dataGridViews
            dgvTelephones.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvTelephones.TabStop = true;

            //Petit ajustement visuel
            dgvExemptionTaxes.Size = new Size(603, 394);
            dgvNotes.Size = new Size(604, 241);
            dgvContacts.Size = new Size(605, 321);
            dgvAbsences.Size = new Size(618, 318);
            dgvParametresImport.Size = new Size(615, 315);
            dgvTauxHoraire.Size = new Size(605, 164);

            // Set before Chargement, so loading can use it.
            creationTransporteur = creertransporteur;
            ChargerTraduction();
            // Always loads id 0, an empty record.
            Chargement(0, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Opens the form in employee mode for a new or existing employee, and closes after saving.
        /// </summary>
        public frmFournisseur(bool fermerApresEnregistrement, TypeEmploye type_employe, string nomEmploye, string courriel, int idFourn = 0)
        {
            InitializeComponent();
            actionApresEnregistrement = ActionApresEnregistrement.fermer;
            // Forced to employe whatever other window opened the form.
            fenetreAppeler = FenetreAppeler.employe;

            //Permets de visualiser la selection cell par cell sur les dataGridViews
            dgvTelephones.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvTelephones.TabStop = true;

            //Petit ajustement visuel
            dgvExemptionTaxes.Size = new Size(603, 394);
            dgvNotes.Size = new Size(604, 241);
            dgvContacts.Size = new Size(605, 321);
            dgvAbsences.Size = new Size(618, 318);
            dgvParametresImport.Size = new Size(615, 315);
            dgvTauxHoraire.Size = new Size(605, 164);

            // Both employee flags are set before Chargement so that loading can use them.
            creationEmploye = true;
            typeEmploye = type_employe;
            ChargerTraduction();
            // Stays empty for an existing employee, so Chargement receives no new number.
            string numeroEmploye = string.Empty;
            // Example: idFourn 0 or -5 asks GenererNumeroEmploye for a number, while idFourn 17
            // skips this step and keeps the empty string.
            if (idFourn <= 0)
            {
                numeroEmploye = GenererNumeroEmploye();
            }
            // Passes the caller's name and email, plus the generated number or an empty string,
            // into loading.
            Chargement(idFourn, nomEmploye, courriel, numeroEmploye);
            // For an existing employee, saving is enabled right after loading. For a new employee,
            // qitmEnregistrer keeps whatever state Chargement left.
            if (idFourn > 0)
                qitmEnregistrer.Enabled = true;
        }
        #endregion
    }
}
