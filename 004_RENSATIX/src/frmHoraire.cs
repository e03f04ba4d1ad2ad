/*
 * Runs a schedule window with four tabs: installations, deliveries, pickups and appointments. Each
 * tab has a grid backed by its own list of VmHoraireDuJour rows. Every constructor calls
 * InitializeComponent, then Traduction, then Chargement, and only then selects a tab or prefills
 * fields for the way the window was opened. Chargement fills the combos, applies the user's
 * permissions, builds the coloured legend of installer types and hides branch and route-sheet
 * features that do not apply. One constructor opens an import mode instead, which lists the day's
 * deliveries that are not yet routed and not already held by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Horaire;
using static RENSATIX.Entites.Parametre;
using RENSATIX.VirtualMode;
using Syncfusion.Windows.Forms.Tools;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmHoraire : QRibbonForm
    {
        #region Constructeurs

        /// <summary>
        /// Plain opening with no preset date, tab or field.
        /// </summary>
        public frmHoraire()
        {
            InitializeComponent();
            Traduction();
            Chargement();
        }

        /// <summary>
        /// Chargement runs before DateEnCours is set, so it cannot see this date. An unlisted type
        /// leaves the current tab selected. The new-entry handler and the DateSelected handler are
        /// called directly with null arguments, so both must accept a null sender and null event
        /// args. Their order means a blank entry is started first, and the calendar date is then
        /// applied through the same handler a user's click would use.
        /// </summary>
        public frmHoraire(DateTime date, InstallationAssignation.Type type)
        {
            InitializeComponent();
            Traduction();
            Chargement();
            DateEnCours = date;
            switch (type)
            {
                case InstallationAssignation.Type.installation:
                    qTabControl1.SelectedTab = qTabInstallation;
                    break;
                case InstallationAssignation.Type.livraison:
                    qTabControl1.SelectedTab = qTabLivraison;
                    break;
                case InstallationAssignation.Type.cueillette:
                    qTabControl1.SelectedTab = qtabCueillette;
                    break;
                case InstallationAssignation.Type.rendezvous:
                    qTabControl1.SelectedTab = qTabRendezVous;
                    break;

                default:
                    break;
            }
            qbtnNouvelle_MenuItemActivated(null, null);
            monthCalendar1.SelectionStart = date;
            monthCalendar1_DateSelected(null, null);
            txtRef.Focus();
        }

        /// <summary>
        /// modeOuverture is assigned before Traduction and Chargement run, so both already see the
        /// opening mode. The reference is written to txtRef only in the two reference modes. A
        /// delivery-only display locks the tab control on the delivery tab. An installation-only
        /// display locks it on whatever tab is current and sets desactiverTypeHoraireLivraison.
        /// </summary>
        public frmHoraire(int reference, ModeOuverture mode, frmLstOccurences.TypeAffiche typeAffiche)
        {
            InitializeComponent();
            modeOuverture = mode;
            Traduction();
            Chargement();
            if (modeOuverture == ModeOuverture.avecReference || modeOuverture == ModeOuverture.avecReferencePourLivraison)
                txtRef.Text = reference.ToString();

            if (modeOuverture == ModeOuverture.avecReferencePourLivraison)
                rdnDateMultiple.Enabled = false;

            if (typeAffiche == frmLstOccurences.TypeAffiche.seulementLivraison)
            {
                qTabControl1.SelectedTab = qTabLivraison;
                qTabControl1.Enabled = false;
            }
            else if (typeAffiche == frmLstOccurences.TypeAffiche.seulementInstallation)
            {
                qTabControl1.Enabled = false;
                desactiverTypeHoraireLivraison = true;
            }
        }

        /// <summary>
        /// Opening from a service call or a measure. Each prefilled text box is passed through its
        /// own Validating handler with null arguments, so the value is resolved exactly as when the
        /// user leaves the field. If no supplier matches idFourn, the supplier field stays empty.
        /// The comment is also kept in commentaireAppelDeService, apart from the editable text box.
        /// </summary>
        public frmHoraire(int noRef, int idFourn, int idUsager, string commentaire, string noClient, ModeOuverture ouverture)
        {
            InitializeComponent();
            modeOuverture = ouverture;
            Traduction();
            Chargement();
            txtRef.Text = noRef.ToString();
            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFourn);
            txtFourn.Text = fourn != null ? fourn.Numero : string.Empty;
            txtFourn_Validating(null, null);
            txtVendeur.Text = Usager.GetNomUsagerParId(idUsager);
            txtVendeur_Validating(null, null);
            txtCommentaire.Text = commentaire;
            commentaireAppelDeService = commentaire;
            txtClient.Text = noClient;
            txtClient_Validating(null, null);
            if (modeOuverture == ModeOuverture.avecAppelService)
            {
                qTabControl1.SelectedTab = qTabInstallation;
            }
            else if (modeOuverture == ModeOuverture.avecMesure)
            {
                qTabControl1.SelectedTab = qTabRendezVous;
            }
        }

        /// <summary>
        /// Import mode for deliveries. The Shown handler is detached before anything else, so it
        /// never runs for this instance. Every control that would change the date, the filter or
        /// the tab is disabled, which keeps the grid tied to the given date.
        /// </summary>
        public frmHoraire(DateTime date, List<VmHoraireDuJour> lstLivEnCours)
        {
            InitializeComponent();
            Shown -= frmHoraire_Shown;
            Traduction();
            Chargement();

            qTabControl1.SelectedTab = qTabLivraison;
            qtabCueillette.Enabled = false;
            qTabInstallation.Enabled = false;
            qTabRendezVous.Enabled = false;
            qbtnImprimer.Enabled = false;
            qbtnNouvelle.Enabled = false;
            qitmRafraichir.Enabled = false;
            qitmFiltrer.Enabled = false;
            btnDatePrecedente.Enabled = false;
            btnDateSuivante.Enabled = false;
            // Detaching the click handler stops the date label from reacting to clicks, just as
            // the disabled date buttons no longer move the date.
            lblDateDuJour.Click -= lblDateDuJour_Click;
            qitmConsulterFeuilleRoute.Visible = false;
            qitmAjouterDansFeuilleRoute.Visible = false;

            lblDateDuJour.Text = Langue.IsAnglais()
                ? $@"Schedule of {date.ToLongDateString()}, {Methodes.JourDeLaSemaine(date.DayOfWeek)}"
                : $@"Horaire du {date.ToLongDateString()}, {Methodes.JourDeLaSemaine(date.DayOfWeek)}";

            qitmCreerFeuilleRoute.Title = Langue.IsAnglais()
                ? "Import into the current routing sheet"
                : "Importer dans la feuille de route actuelle";

            // The list is loaded with whatever the filter fields hold at this point and with an
            // empty installer type list. It is loaded straight into lstLivraisons, without going
            // through the usual refresh.
            lstLivraisons = VmHoraireDuJour.GetLstHoraireLivraison(date, AfficherAnnule, IdFournEnCours, NumeroClientEnCours, IdVendeurEnCours, new List<TypeEntite>());
            // A row is removed when its IdDtlRoutage is positive.
            lstLivraisons.RemoveAll(l => l.IdDtlRoutage > 0); // Enlève les livraisons déjà faites

            // A row is removed only when both IdOccurence and Livraison match an entry of
            // lstLivEnCours. For example, if the caller holds occurrence 42 with one Livraison
            // value, a row for occurrence 42 with a different Livraison value stays in the list.
            foreach (VmHoraireDuJour liv in lstLivEnCours)
            {
                lstLivraisons.RemoveAll(l => l.IdOccurence == liv.IdOccurence && l.Livraison == liv.Livraison);
            }

            // This adds blank rows, one per delivery, and fills no cells here. The count is
            // checked because DataGridViewRowCollection.Add(int) throws when the count is below 1.
            if (lstLivraisons.Count > 0)
                dgvLivraison.Rows.Add(lstLivraisons.Count);

            FormaterTblLivraison();
            dgvLivraison.ClearSelection();
            // importationEnCours is set only here, after the grid is fully prepared.
            importationEnCours = true;
        }

        /// <summary>
        /// Same prefill as the service-call constructor, except that DateEnCours is set before
        /// Traduction and Chargement run. Both the service-call mode and the measure mode select
        /// the appointments tab. commentaireAppelDeService is not set here.
        /// </summary>
        public frmHoraire(DateTime date, int noRef, int idFourn, int idUsager, string commentaire, string noClient, ModeOuverture ouverture)
        {
            InitializeComponent();
            modeOuverture = ouverture;
            DateEnCours = date;
            Traduction();
            Chargement();
            txtRef.Text = noRef.ToString();
            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFourn);
            txtFourn.Text = fourn != null ? fourn.Numero : string.Empty;
            txtFourn_Validating(null, null);
            txtVendeur.Text = Usager.GetNomUsagerParId(idUsager);
            txtVendeur_Validating(null, null);
            txtCommentaire.Text = commentaire;
            txtClient.Text = noClient;
            txtClient_Validating(null, null);
            if (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure)
                qTabControl1.SelectedTab = qTabRendezVous;
        }

        #endregion


        #region Propriétés

        /// <summary>
        /// Filter values for the current supplier, seller and client. They are public so that other
        /// forms can set them. The import constructor passes them, with AfficherAnnule, to
        /// GetLstHoraireLivraison.
        /// </summary>
        public int IdFournEnCours;
        public int IdVendeurEnCours;
        public int IdAssignation;
        public int IdOccurenceAjoute;
        public bool AfficherAnnule;
        public string NumeroClientEnCours;
        public List<VmHoraireDuJour> LstImportationSelectionne;
        public List<int> LstIdOccurenceAjoute;
        public List<TypeEntite> LstTypesInstallateur;

        /// <summary>
        /// Day being shown. Only the dated constructors assign it.
        /// </summary>
        private DateTime DateEnCours;
        /// <summary>
        /// Opening mode; the constructors read it to decide what to prefill and what to lock.
        /// </summary>
        private ModeOuverture modeOuverture;
        /// <summary>
        /// Filter window, created once in Chargement and given this form.
        /// </summary>
        private frmFiltrerHoraire frmFiltrerHoraire;
        private Font font;
        /// <summary>
        /// One list per tab, backing dgvLivraison, dgvInstallation, dgvCueillette and
        /// dgvRendezVous.
        /// </summary>
        private List<VmHoraireDuJour> lstLivraisons;
        private List<VmHoraireDuJour> lstInstallations;
        private List<VmHoraireDuJour> lstCueillettes;
        private List<VmHoraireDuJour> lstRendezVous;
        private string commentaireAppelDeService;
        /// <summary>
        /// True only for an instance built by the import constructor.
        /// </summary>
        private bool importationEnCours;
        /// <summary>
        /// Set only when the form is opened for installation-only display.
        /// </summary>
        private bool desactiverTypeHoraireLivraison;
        private DateTime du;
        private DateTime au;
        /// <summary>
        /// Bold and regular 9-point fonts, both created in Chargement.
        /// </summary>
        private Font actif;
        private Font defaut;
        /// <summary>
        /// Loaded once in Chargement from GetLstHoraireAutresCompagniesAConsulter.
        /// </summary>
        private List<ConsulterHoraire> lstHoraireAutresCompagnies;

        #endregion


        #region Contrôles

        private QToolBarHost qToolBarHost;
        private QToolItem qbtnNouvelle;
        private QToolItem qbtnImprimer;
        private QToolBar qToolBar1;
        private QToolItem qbtnQuitter;
        private QRibbonCaption qRibbonCaption1;
        private Label label2;
        private QToolItem qitmRafraichir;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel1;
        private CustomTabCtrl qTabControl1;
        private TabPageAdv qTabInstallation;
        private TabPageAdv qTabLivraison;
        private TabPageAdv qTabRendezVous;
        private TabPageAdv qtabCueillette;
        private QToolItem qitmFiltrer;
        private TableLayoutPanel tableLayoutPanel2;
        private ToolTip toolTip1;
        private CustomDataGridView dgvLivraison;
        private Label lblEnregistrer;
        private QToolBar qToolBar3;
        private Label lblDateDuJour;
        private Button btnDateSuivante;
        private MonthCalendar monthCalendar1;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnDatePrecedente;
        private CustomDataGridView dgvInstallation;
        private CustomDataGridView dgvRendezVous;
        private CustomDataGridView dgvCueillette;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem btnGoogleMap;
        private Flickering.CustomPanel customPanel1;
        private QToolItem qToolItem1;
        private QMenuItem qitmCreerFeuilleRoute;
        private QMenuItem qitmConsulterFeuilleRoute;
        private QMenuItem qitmGoogleMap;
        private Flickering.CustomPanel pnlInscrireAHoraire;
        private Button btnHoraireFs;
        private Label lblVendeur;
        private Label lblNomClient;
        private Label lblType;
        private Label label11;
        private Label lblNomFournisseur;
        private RichTextBox txtCommentaire;
        private RadioButton rdnDateSimple;
        private ComboBox cmbModeLivraison;
        private Label lblModeLivraison;
        private ComboBox cmbTempsReserve;
        private Label lblTempsReserve;
        private Label label16;
        private Label label15;
        private Panel pnlPlageDates;
        private Button btnAnnulerDateDu;
        private Button btnAccepterDateDu;
        private Label lblAu;
        private Label lblDu;
        private Label lblLibelleDu;
        private Label lblLibelleAu;
        private CheckBox chkInclureFinSemainePlageDate;
        private ComboBox cmbDateMultiple;
        private Panel pnlNbrJours;
        private Label lblJourAPartirDu;
        private Label lblNombreJourAPartirDu;
        private Label lblNombreJourPendant;
        private NumericUpDown nudNbrJours;
        private CheckBox chkInclureFinSemaine;
        private RadioButton rdnDateMultiple;
        private Label lblCommentaire;
        private Button btnRechercheVendeur;
        private TextBox txtVendeur;
        private Label lblVendeurEntete;
        private Button btnClient;
        public TextBox txtClient;
        private Label lblClient;
        private Button btnRechercherFourn;
        private TextBox txtFourn;
        private Label lblFournService;
        private Button btnRechercherRef;
        private TextBox txtRef;
        private Label lblReference;
        private Panel pnlParSemaine;
        private Label lblSemAPartirDu;
        private Label lblSemaineAPartirDu;
        private Label lblSemaineTousLes;
        private NumericUpDown nudNbrSemaines;
        private Label lblSemainePendant;
        private CheckBox chkLundi;
        private CheckBox chkMardi;
        private CheckBox chkMercredi;
        private CheckBox chkJeudi;
        private CheckBox chkVendredi;
        private CheckBox chkSamedi;
        private CheckBox chkDimanche;
        private Label lblAsterixFS;
        private Button btnModifierClient;
        private Label lblTypeHoraire;
        private RadioButton rdnRammasseParFS;
        private RadioButton rdnMaterielSurPlace;
        private RadioButton rdnNonApplicable;
        private Flickering.CustomPanel customPanel2;
        private Label label7;
        private QMenuItem qitmAjouterDansFeuilleRoute;
        private Label lblCategorieHoraire;
        private ComboBox cmbCategorieHoraire;
        private QMenuItem qitmConfigurationImp;
        private QToolItem qitmFloatingWindow;
        private DataGridViewImageColumn ColModifierIns;
        private DataGridViewTextBoxColumn ColReferenceIns;
        private DataGridViewTextBoxColumn ColStatutIns;
        private DataGridViewTextBoxColumn ColClientIns;
        private DataGridViewTextBoxColumn ColVendeurIns;
        private DataGridViewTextBoxColumn ColFSIns;
        private DataGridViewTextBoxColumn ColModeLivraisonIns;
        private DataGridViewTextBoxColumn ColTempsReserveIns;
        private DataGridViewTextBoxColumn ColLivraisonIns;
        private DataGridViewCheckBoxColumn ColDirectivesIns;
        private DataGridViewTextBoxColumn ColCommentaireIns;
        private DataGridViewTextBoxColumn ColSuccursaleIns;
        private DataGridViewImageColumn ColDateConnexeIns;
        private DataGridViewImageColumn ColModifier;
        private DataGridViewTextBoxColumn ColOrdre;
        private DataGridViewTextBoxColumn ColReference;
        private DataGridViewTextBoxColumn ColStatut;
        private DataGridViewTextBoxColumn ColClient;
        private DataGridViewTextBoxColumn ColVendeur;
        private DataGridViewTextBoxColumn ColFS;
        private DataGridViewTextBoxColumn ColModeLivraison;
        private DataGridViewTextBoxColumn ColVehicule;
        private DataGridViewTextBoxColumn ColTempsReserve;
        private DataGridViewTextBoxColumn ColLivraison;
        private DataGridViewCheckBoxColumn ColDirective;
        private DataGridViewTextBoxColumn ColAdresse;
        private DataGridViewTextBoxColumn ColCommentaire;
        private DataGridViewTextBoxColumn ColSuccursale;
        private DataGridViewImageColumn ColDateConnexe;
        private DataGridViewCheckBoxColumn ColItineraire;
        private DataGridViewImageColumn ColModifierCuei;
        private DataGridViewTextBoxColumn ColReferenceCuei;
        private DataGridViewTextBoxColumn ColStatutCuei;
        private DataGridViewTextBoxColumn ColClientCuei;
        private DataGridViewTextBoxColumn ColVendeurCuei;
        private DataGridViewTextBoxColumn ColFSCuei;
        private DataGridViewTextBoxColumn ColModeLivraisonCuei;
        private DataGridViewTextBoxColumn ColTempsReserveCuei;
        private DataGridViewTextBoxColumn ColLivraisonCuei;
        private DataGridViewCheckBoxColumn ColDirectivesCuei;
        private DataGridViewTextBoxColumn ColCommentaireCuei;
        private DataGridViewTextBoxColumn ColSuccursaleCuei;
        private DataGridViewImageColumn ColDateConnexeCuei;
        private DataGridViewImageColumn ColModifierRV;
        private DataGridViewTextBoxColumn ColReferenceRV;
        private DataGridViewTextBoxColumn ColStatutRV;
        private DataGridViewTextBoxColumn ColClientRV;
        private DataGridViewTextBoxColumn ColVendeurRV;
        private DataGridViewTextBoxColumn ColFSRV;
        private DataGridViewTextBoxColumn ColModeLivraisonRV;
        private DataGridViewTextBoxColumn ColTempsReserveRV;
        private DataGridViewTextBoxColumn ColLivraisonRV;
        private DataGridViewCheckBoxColumn ColDirectivesRV;
        private DataGridViewTextBoxColumn ColCommentaireRV;
        private DataGridViewTextBoxColumn ColSuccursaleRV;
        private DataGridViewImageColumn ColDateConnexeRV;
        private DataGridViewTextBoxColumn ColLieuRV;
        private System.ComponentModel.IContainer components = null;

        #endregion


        #region fonctions et procedures

        /// <summary>
        /// Called by every constructor after Traduction. Its steps do not depend on the date or the
        /// tab, so the constructors can apply those later.
        /// </summary>
        private void Chargement()
        {
            EvenementControle eventControle = new EvenementControle(this);

            eventControle.ActiverEntree(new Control[] { txtFourn, txtClient, txtVendeur, txtRef, nudNbrSemaines, nudNbrJours, cmbModeLivraison, cmbTempsReserve, rdnDateMultiple, rdnDateSimple, cmbCategorieHoraire });

            actif = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            defaut = new Font("Microsoft Sans Serif", 9);

            // The three multiple-date choices are added in the same order in both languages: index
            // 0 is a date range, 1 a number of days and 2 per week. Code that works with the
            // selected index therefore behaves the same in either language.
            if (Langue.IsAnglais())
            {
                cmbDateMultiple.Items.Add("Date range");
                cmbDateMultiple.Items.Add("Number of days");
                cmbDateMultiple.Items.Add("Per week");

                toolTip1.SetToolTip(btnHoraireFs, $"Consult the schedule of this service provider");
            }
            else
            {
                cmbDateMultiple.Items.Add("Plage de dates");
                cmbDateMultiple.Items.Add("Nombre de jour");
                cmbDateMultiple.Items.Add("Par semaine");

                toolTip1.SetToolTip(btnHoraireFs, "Consulter l'horaire de ce fournisseur de service");
            };

            foreach (string libelle in InstallationOccurence.GetLstTempsReserveToString())
            {
                cmbTempsReserve.Items.Add(libelle);
            }

            // The handler is detached while the combo is bound, because setting DataSource and
            // SelectedIndex raise SelectedIndexChanged. It is attached again afterwards, so it
            // runs only on later changes.
            cmbModeLivraison.SelectedIndexChanged -= cmbModeLivraison_SelectedIndexChanged;
            cmbModeLivraison.ValueMember = "IdModeLivraison";
            if (Langue.IsAnglais())
                cmbModeLivraison.DisplayMember = "Anglais";
            else
                cmbModeLivraison.DisplayMember = "Francais";
            // Only active delivery modes are offered. With SelectedIndex set to -1 the combo
            // starts with nothing selected.
            cmbModeLivraison.DataSource = Singleton.GetInstance.LstModeLivraison.FindAll(m => m.Actif);
            cmbModeLivraison.SelectedIndex = -1;
            cmbModeLivraison.SelectedIndexChanged += cmbModeLivraison_SelectedIndexChanged;


            // A first row with ID 0 and a blank description gives the combo an empty choice.
            // Setting SelectedValue to 0 selects that empty choice by default.
            DataTable lstCategorie = new DataTable();
            lstCategorie.Columns.Add("ID", typeof(int));
            lstCategorie.Columns.Add("Description");
            lstCategorie.Rows.Add(0, "");

            List<HoraireCategorie> lstCategorieHoraire = Singleton.GetInstance.GetDatabase.GetHoraire.GetLstCategoriesHoraireActif(Langue.IsAnglais());

            foreach (HoraireCategorie cat in lstCategorieHoraire)
            {
                lstCategorie.Rows.Add(cat.IdHoraireCategorie, Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr);
            }

            // DisplayMember and ValueMember are set before DataSource, so the binding uses the
            // right columns from the start.
            cmbCategorieHoraire.DisplayMember = "Description";
            cmbCategorieHoraire.ValueMember = "ID";
            cmbCategorieHoraire.DataSource = lstCategorie;
            cmbCategorieHoraire.SelectedValue = 0;

            // A user who may modify schedules but not for all users cannot change the seller: the
            // field becomes read-only and its search button is disabled.
            if (Auth.Usager.Permissions.HoraireModifier && !Auth.Usager.Permissions.HoraireTousUsagers)
            {
                txtVendeur.ReadOnly = true;
                btnRechercheVendeur.Enabled = false;
            }

            // Without the all-users permission, filtering by supplier, seller or client is
            // disabled.
            if (!Auth.Usager.Permissions.HoraireTousUsagers)
                qitmFiltrer.Enabled = false;

            frmFiltrerHoraire = new frmFiltrerHoraire(this);

            font = new Font("Microsoft Sans Serif", 9);

            // Branch columns are hidden in all four grids when at most one branch has statut set.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) <= 1)
            {
                dgvLivraison.Columns["ColSuccursale"].Visible = false;
                dgvInstallation.Columns["ColSuccursaleIns"].Visible = false;
                dgvCueillette.Columns["ColSuccursaleCuei"].Visible = false;
                dgvRendezVous.Columns["ColSuccursaleRV"].Visible = false;
            }

            //Labels des couleurs des types d'installations de la légende
            List<TypeEntite> lstTypeInstallateurs = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetlstEntiteInstallation();

            // The legend gets one column per installer type. Every column gets 50 percent, and
            // because percent styles are relative, the columns share the width equally: three
            // types give three thirds. With no types, ColumnCount is 0 and no labels are added.
            tableLayoutPanel1.ColumnCount = lstTypeInstallateurs.Count;
            int i = 0;
            foreach (TypeEntite type in lstTypeInstallateurs)
            {
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

                Label lblDescription = new Label();
                if (Langue.IsAnglais())
                {
                    lblDescription.Text = type.DescriptionAn;
                    toolTip1.SetToolTip(lblDescription, type.DescriptionAn);
                }
                else
                {
                    lblDescription.Text = type.DescriptionFr;
                    toolTip1.SetToolTip(lblDescription, type.DescriptionFr);
                }
                // Couleur is read as an HTML colour string, so it must be a format
                // ColorTranslator.FromHtml accepts.
                lblDescription.BackColor = System.Drawing.ColorTranslator.FromHtml(type.Couleur);
                lblDescription.Font = font;
                lblDescription.Dock = DockStyle.Fill;
                // Each label goes into column i of row 0, in the order the types were returned.
                tableLayoutPanel1.Controls.Add(lblDescription, i, 0);
                i++;
            }

            lstHoraireAutresCompagnies = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstHoraireAutresCompagniesAConsulter();

            // Route-sheet features are hidden when the user lacks the route-sheet permission or
            // has a lite licence: the itinerary column and the create and add menu items.
            if (!Auth.Usager.Permissions.FeuilleRoute || Auth.Usager.Licence == Usager.License.lite)
            {
                dgvLivraison.Columns["ColItineraire"].Visible = false;
                qitmCreerFeuilleRoute.Visible = false;
                qitmAjouterDansFeuilleRoute.Visible = false;
            }
            // This runs last, after cmbDateMultiple has been filled above.
            ReinitialiserDateMultiple();
        }

        #endregion
    }
}
