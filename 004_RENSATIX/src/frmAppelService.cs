/*
 * Drives a Windows Forms ribbon window that shows and edits one service call. Each constructor
 * runs the same control setup, and two of them also look up the call number from an id and can
 * lock the form into a confirm/cancel mode. Chargement then wires the change handlers and adjusts
 * the tabs to whether the CRM module is active. Afficher loads the call whose number is in
 * txtNumero and fills every field. It records the call's id in ASEncours, which the appointment,
 * note, attachment and transaction helpers it calls next depend on. Each of those helpers turns
 * its tab header red when it has content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using RENSATIX.Properties;
using Syncfusion.Windows.Forms.Tools;
using static RENSATIX.CRM.ParametreCrm;
using System.Linq;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmAppelService : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Qios.DevSuite.Components.QToolBarHost qtbAppelService;
        private Qios.DevSuite.Components.QToolItem qASNouveau;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qASQuitter;
        private Qios.DevSuite.Components.QToolItem qASEnregistrer;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
        private Qios.DevSuite.Components.QToolItem qASImprimer;
        /// <summary>
        /// Database id of the displayed service call; 0 means none is loaded, and
        /// remplirTblRendezvous returns early for any value of 0 or below.
        /// </summary>
        public int ASEncours = 0;
        private bool modifie = false;
        /// <summary>
        /// Attachment notes last loaded by AfficherPJ, in the same order as the rows of
        /// dgvPieceJointe.
        /// </summary>
        private List<Note_PJ> listePJ = null;
        private Qios.DevSuite.Components.QToolBar qtbASNavigation;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        /// <summary>
        /// Client found by the last AfficherClient lookup, or null when the number in txtClient
        /// matched no client.
        /// </summary>
        private Client clientEnCours = null;
        private Fournisseur FournisseurServiceEnCours = null;
        private Label lblAdresse3;
        private Label lblAdresse2;
        private Label lblAdresse1;
        private Label lblNom;
        private PictureBox btnClient;
        private Label lblClient;
        private TextBox txtClient;
        private Label lblAppelService;
        private TextBox txtNumero;
        private PictureBox btnAppelService;
        private TextBox txtLivraisonAdresse3;
        private TextBox txtLivraisonAdresse2;
        private TextBox txtLivraisonAdresse1;
        private Label lblNomAdresseLivraison;
        private TextBox txtLivraisonNom;
        private PictureBox btnRechercheRef;
        private Label lblReference;
        private TextBox txtReference;
        private ComboBox cbTypeAppel;
        private Label lblTypeAppel;
        private PictureBox btnFournisseurService;
        private Label label6;
        private TextBox txtFournisseurService;
        private PictureBox btnRepresentant;
        private Label lblNotreRepresentant;
        private TextBox txtRepresentant;
        private Label lblFournisseurService;
        private Label lblRepresentant;
        private PictureBox btnFournisseur;
        private Label lblFournisseur;
        private Label label12;
        private TextBox txtFournisseur;
        private Label lblStatut;
        private RadioButton rbFerme;
        private RadioButton rbEnAttente;
        private RadioButton rbOuvert;
        private Label txtDateFermeture;
        private Label txtDateOuverture;
        private Label lblDateOuverture;
        private Label lblDateFermeture;
        private Label lblDateRemiseFourn;
        private Label lblMateriel;
        private TextBox txtCoutMateriel;
        private Label lblDateRemiseAuRep;
        private TextBox txtSuivi;
        private TextBox txtNotePrivee;
        private ControlesRensatix.ChoixDate txtDateRemiseFS, txtDateRemiseFournisseur;
        private TextBox txtId;
        private Label lblNoReclamation;
        private TextBox txtReclamation;
        private PrintDialog printDialog1;
        private Label lblSuiviAppel;
        private Label lblDescription;
        private TextBox txtDescription;
        /// <summary>
        /// Tab header colors: cRouge marks a tab whose page holds data, and cDefaut restores the
        /// normal color when it is empty.
        /// </summary>
        private Color cRouge = Color.DarkRed;
        private Color cDefaut = Control.DefaultForeColor;
        private QToolBar qtbReparation;
        private QToolItem qASReparation;
        private Label lblBonRequisition;
        private Label txtNoRequisition;
        private CheckBox chkMemeInfo;
        private TextBox txtIdRepresentant;
        private Label label20;
        private TextBox txtOuvertPar;
        private CustomCtrl.CustomDataGridView dgvPieceJointe;
        private Label lblOuvertPar;
        private ToolTip toolTip1;
        private CustomCtrl.CustomDataGridView dgvRendezVous;
        private Button btnHoraire;
        private Label lblCoutTotal;
        private TextBox txtCoutMO;
        private Label label23;
        private Label lblMainDoeuvres;
        private Button btnCherchePJ;
        /// <summary>
        /// When true, the form only confirms or cancels an existing call: most controls are
        /// disabled and the repair buttons stay off after loading.
        /// </summary>
        private bool modePayable = false;
        private CustomCtrl.CustomTabCtrl tabAS;
        private TabPageAdv tabDescription;
        private TabPageAdv tabNote;
        private TabPageAdv tabRendezVous;
        private TabPageAdv tabPiecesJointes;
        /// <summary>
        /// Notes of the CRM meeting activity tied to this call, filled by remplirTblRendezvous; the
        /// grid only gets a matching number of rows.
        /// </summary>
        private List<Client.Note> lstNoteCategories = null;
        private List<RendezVous> lstRendezVous;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colNom;
        private DataGridViewTextBoxColumn colChemin;
        private DataGridViewImageColumn colDetruire;
        private TabPageAdv tabNouvelleTransaction;
        private Button btnFacture;
        private Button btnBonDeVente;
        private CustomCtrl.CustomDataGridView dgvSuiviTransaction;
        private Button btnRefresh;
        private DataGridViewTextBoxColumn ColReference;
        private DataGridViewTextBoxColumn ColClient;
        private DataGridViewTextBoxColumn ColDateTransaction;
        private DataGridViewTextBoxColumn ColFacture;
        private DataGridViewTextBoxColumn ColDateFacture;
        private DataGridViewTextBoxColumn ColTotal;
        private DataGridViewTextBoxColumn ColTypeTransaction;
        private DataGridViewTextBoxColumn ColIdTransaction;
        private Button btnSoumission;
        private Label label1;
        private Label labDateRappel;
        private ControlesRensatix.ChoixDate chxDateRappel;
        private TabPageAdv tabRendezVousNouveau;
        private Button btnRendezVous;
        private CustomCtrl.CustomDataGridView dgvNotesShow;
        private DataGridViewTextBoxColumn ColDateUsager;
        private DataGridViewTextBoxColumn ColMessage;
        private DataGridViewTextBoxColumn ColDateHeure;
        private DataGridViewTextBoxColumn ColDateFin;
        private DataGridViewTextBoxColumn ColLieu;
        private DataGridViewTextBoxColumn ColParticipants;
        private DataGridViewTextBoxColumn ColStatutRV;
        private DataGridViewImageColumn ColModifie;
        private Button qASReparation2;
        private DataGridViewTextBoxColumn colFournisseurService;
        private DataGridViewTextBoxColumn colTypeAssignation;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colStatutIns;
        private DataGridViewCheckBoxColumn colSelectionne;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Cleared at the end of each constructor, of Chargement and of Afficher, so values the
        /// code fills in itself do not leave the form marked as modified.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Number of the call to show; the id-based constructors fill it from
        /// AppelService.GetNumeroParId, while the default constructor leaves it null.
        /// </summary>
        public string noAppelService;

        /// <summary>
        /// Property wrapper over the public noAppelService field, so both routes read and write the
        /// same value.
        /// </summary>
        public string NoAppelService
        {
            set
            {
                noAppelService = value;
            }
            get
            {
                return noAppelService;
            }
        }

        public string changementHoraire;

        public string Ref;

        /// <summary>
        /// Appel de service selectionné
        /// </summary>
        public AppelService AppelServiceSelectionne = null;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public frmAppelService()
        {
            // Fixed sizes are applied right after InitializeComponent and override the grid and
            // note box sizes set by the designer.
            InitializeComponent();
            ChargerTraductions();
            dgvNotesShow.Size = new Size(784, 225);
            dgvPieceJointe.Size = new Size(686, 345);
            dgvSuiviTransaction.Size = new Size(871, 264);
            txtNotePrivee.Size = new Size(877, 349);
            txtSuivi.Size = new Size(877, 224);
            dgvRendezVous.Size = new Size(686, 295);
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[]{cbTypeAppel, chkMemeInfo, txtNumero, txtClient, txtReference, txtLivraisonNom,
                txtLivraisonAdresse1, txtLivraisonAdresse2, txtLivraisonAdresse3, txtCoutMateriel, txtCoutMO,
                txtDateFermeture, txtDateOuverture, txtDateRemiseFournisseur.txtDate, txtDateRemiseFS.txtDate,
                txtFournisseur, txtFournisseurService, txtReclamation, txtRepresentant});
            // The type list starts with an empty entry, so setting Text to an empty string selects
            // "no type", followed by the service call types stored in the database.
            videur();
            cbTypeAppel.Items.Add("");
            cbTypeAppel.Items.AddRange(Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.AppelService).ToArray());
            cbTypeAppel.Text = "";
            chkMemeInfo.Checked = false;
            toolTip1.SetToolTip(btnCherchePJ, Langue.GetChaine("ttRechercherPJ"));
            TraductionTabs();
            tabAS.SelectedTab = tabDescription;
            chxDateRappel.txtDate.ResetText();
            txtNumero.Focus();
            // Chargement runs last, so the values assigned above are set before any TextChanged
            // handler is attached.
            Chargement();
            isModify = false;
            
        }
        /// <summary>
        /// Opens an existing call by database id; its number is resolved later from the id so it
        /// can be loaded by number.
        /// </summary>
        public frmAppelService(int idAppel, bool modePayable = false)
        {
            InitializeComponent();
            dgvNotesShow.Size = new Size(784, 225);
            dgvPieceJointe.Size = new Size(686, 345);
            dgvSuiviTransaction.Size = new Size(871, 264);
            txtNotePrivee.Size = new Size(877, 349);
            txtSuivi.Size = new Size(877, 224);
            dgvRendezVous.Size = new Size(686, 295);
            this.modePayable = modePayable;
            ChargerTraductions();
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[]{cbTypeAppel, chkMemeInfo, txtNumero, txtClient, txtReference, txtLivraisonNom,
                txtLivraisonAdresse1, txtLivraisonAdresse2, txtLivraisonAdresse3, txtCoutMateriel, txtCoutMO,
                txtDateFermeture, txtDateOuverture, txtDateRemiseFournisseur.txtDate, txtDateRemiseFS.txtDate,
                txtFournisseur, txtFournisseurService, txtReclamation, txtRepresentant});
            videur();
            cbTypeAppel.Items.Add("");
            cbTypeAppel.Items.AddRange(Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.AppelService).ToArray());
            cbTypeAppel.Text = "";
            chkMemeInfo.Checked = false;
            toolTip1.SetToolTip(btnCherchePJ, Langue.GetChaine("ttRechercherPJ"));
            TraductionTabs();
            chxDateRappel.txtDate.ResetText();
            tabAS.SelectedTab = tabDescription;
            txtNumero.Focus();
            // Converts the id into the call number, since loading and attachment lookup work from
            // the number rather than the id.
            noAppelService = AppelService.GetNumeroParId(idAppel);
            // Payable mode swaps the save and quit buttons into Confirm and Cancel and changes the
            // window title in the current language.
            if (this.modePayable)
            {
                qASQuitter.Icon = Resources.cancel1;
                qASEnregistrer.Icon = Resources.accept_button;
                if (Langue.IsAnglais())
                {
                    qASQuitter.Title = "Cancel";
                    qASEnregistrer.Title = "Confirm";
                    this.Text = "Confirm the current credit service call";
                }
                else
                {
                    qASQuitter.Title = "Annuler";
                    qASEnregistrer.Title = "Confirmer";
                    this.Text = "Confirmer l'appel de service lié au crédit en cours";
                }
                // Disables every top-level control except the three named toolbar hosts and the
                // tab control. The pages inside tabAS are then disabled one by one, so tabAS
                // itself remains enabled.
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl.Name != "qtbAppelService" && ctrl.Name != "qtbASQuitter" && ctrl.Name != "qtbReparation" && ctrl.Name != "tabAS") { ctrl.Enabled = false; }
                }
                foreach (var item in tabAS.Controls)
                {
                    ((Control)item).Enabled = false;
                }
                // New and navigation stay off so the user cannot leave the call being confirmed.
                qASNouveau.Enabled = false;
                qtbASNavigation.Enabled = false;
            }
            Chargement();
            isModify = false;
        }
        /// <summary>
        /// Same setup as the id constructor, but it opens on the new-appointments tab. The
        /// rendezvous argument only selects this overload and is not read in the body.
        /// </summary>
        public frmAppelService(int idAppel, bool rendezvous, bool modePayable = false)
        {
            InitializeComponent();
            dgvNotesShow.Size = new Size(784, 225);
            dgvPieceJointe.Size = new Size(686, 345);
            dgvSuiviTransaction.Size = new Size(871, 264);
            txtNotePrivee.Size = new Size(877, 349);
            txtSuivi.Size = new Size(877, 224);
            dgvRendezVous.Size = new Size(686, 295);
            this.modePayable = modePayable;
            ChargerTraductions();
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[]{cbTypeAppel, chkMemeInfo, txtNumero, txtClient, txtReference, txtLivraisonNom,
                txtLivraisonAdresse1, txtLivraisonAdresse2, txtLivraisonAdresse3, txtCoutMateriel, txtCoutMO,
                txtDateFermeture, txtDateOuverture, txtDateRemiseFournisseur.txtDate, txtDateRemiseFS.txtDate,
                txtFournisseur, txtFournisseurService, txtReclamation, txtRepresentant});
            videur();
            cbTypeAppel.Items.Add("");
            cbTypeAppel.Items.AddRange(Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.AppelService).ToArray());
            cbTypeAppel.Text = "";
            chkMemeInfo.Checked = false;
            toolTip1.SetToolTip(btnCherchePJ, Langue.GetChaine("ttRechercherPJ"));
            TraductionTabs();
            chxDateRappel.txtDate.ResetText();
            tabAS.SelectedTab = tabDescription;
            txtNumero.Focus();
            noAppelService = AppelService.GetNumeroParId(idAppel);
            if (this.modePayable)
            {
                qASQuitter.Icon = Resources.cancel1;
                qASEnregistrer.Icon = Resources.accept_button;
                if (Langue.IsAnglais())
                {
                    qASQuitter.Title = "Cancel";
                    qASEnregistrer.Title = "Confirm";
                    this.Text = "Confirm the current credit service call";
                }
                else
                {
                    qASQuitter.Title = "Annuler";
                    qASEnregistrer.Title = "Confirmer";
                    this.Text = "Confirmer l'appel de service lié au crédit en cours";
                }
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl.Name != "qtbAppelService" && ctrl.Name != "qtbASQuitter" && ctrl.Name != "qtbReparation" && ctrl.Name != "tabAS") { ctrl.Enabled = false; }
                }
                foreach (var item in tabAS.Controls)
                {
                    ((Control)item).Enabled = false;
                }

                qASNouveau.Enabled = false;
                qtbASNavigation.Enabled = false;
            }
            // The tab is selected before Chargement, which hides this same tab when CRM is
            // inactive.
            tabAS.SelectedTab = tabRendezVousNouveau;
            Chargement();
            isModify = false;
        }

        /// <summary>
        /// Attaches TextChangedEvent to every editable field, to the type combo box and to the
        /// three status radio buttons, then applies the CRM-off layout.
        /// </summary>
        void Chargement()
        {
            txtClient.TextChanged += new EventHandler(TextChangedEvent);
            txtReference.TextChanged += new EventHandler(TextChangedEvent);
            txtLivraisonNom.TextChanged += new EventHandler(TextChangedEvent);
            txtLivraisonAdresse1.TextChanged += new EventHandler(TextChangedEvent);
            txtLivraisonAdresse2.TextChanged += new EventHandler(TextChangedEvent);
            txtLivraisonAdresse3.TextChanged += new EventHandler(TextChangedEvent);
            txtDateRemiseFournisseur.txtDate.TextChanged += new EventHandler(TextChangedEvent);
            txtDateRemiseFS.txtDate.TextChanged += new EventHandler(TextChangedEvent);
            txtReclamation.TextChanged += new EventHandler(TextChangedEvent);
            txtRepresentant.TextChanged += new EventHandler(TextChangedEvent);
            txtFournisseur.TextChanged += new EventHandler(TextChangedEvent);
            txtFournisseurService.TextChanged += new EventHandler(TextChangedEvent);
            txtCoutMateriel.TextChanged += new EventHandler(TextChangedEvent);
            txtCoutMO.TextChanged += new EventHandler(TextChangedEvent);
            chxDateRappel.txtDate.TextChanged += new EventHandler(TextChangedEvent);
            txtDescription.TextChanged += new EventHandler(TextChangedEvent);
            txtSuivi.TextChanged += new EventHandler(TextChangedEvent);
            txtNotePrivee.TextChanged += new EventHandler(TextChangedEvent);
            txtCoutMO.TextChanged += new EventHandler(TextChangedEvent);
            cbTypeAppel.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            rbOuvert.CheckedChanged += new EventHandler(TextChangedEvent);
            rbFerme.CheckedChanged += new EventHandler(TextChangedEvent);
            rbEnAttente.CheckedChanged += new EventHandler(TextChangedEvent);

            // Resets the flag after wiring so the form starts out as unmodified.
            isModify = false;

            // Without CRM, the reminder date is disabled and the new-appointments tab is hidden.
            // The remaining appointments tab gets " and appointment" or " et rendez-vous" appended
            // to its title, so that one tab covers both.
            if (!Singleton.GetInstance.GetCrmActif)
            {
                chxDateRappel.Enabled = false;
                tabRendezVousNouveau.TabVisible = false;
                if(Langue.IsAnglais())
                {
                    tabRendezVous.Text += " and appointment";
                }
                else
                {
                    tabRendezVous.Text += " et rendez-vous";
                }
            }
        }

        /// <summary>
        /// Remplit le tableau des notes
        /// </summary>
        private void remplirTblRendezvous()
        {
            // Returns when no call is loaded or CRM is off, so the note grid and its tab color
            // keep their previous state.
            if (ASEncours <= 0 || !Singleton.GetInstance.GetCrmActif) { return; }

            this.Cursor = Cursors.AppStarting;
            dgvNotesShow.Rows.Clear();
            lstNoteCategories = new List<Client.Note>();
            AppelService appelService = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ASEncours);
             // Finds the call's client id from its client number, then the meeting-category
             // activity of service-call type linked to this call id.
             Client.Activite activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(appelService.client), appelService.id, (int)Client.Activite.TypeActivite.appelService, (int)Client.Activite.Category.rencontre);
            if (activite != null)
            {
                lstNoteCategories = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(activite.IdActivite);
                // The current user's CRM setting decides the order: when SortList is true, the
                // list from the database is reversed.
                ParamUsager paramCRM = new ParamUsager(Auth.Usager.Id);
                if (paramCRM.SortList == true)
                {
                    lstNoteCategories.Reverse();
                }
            }
            // If no activity is found, the list stays the new empty one and the tab falls back to
            // the default color.
            if (lstNoteCategories != null && lstNoteCategories.Count > 0)
            {
                // Only as many rows as notes are added; this method assigns no cell values.
                dgvNotesShow.Rows.Add(lstNoteCategories.Count);
                tabRendezVousNouveau.TabForeColor = cRouge;
                // Extra top padding of 15 pixels on the first row's first cell.
                dgvNotesShow.Rows[0].Cells[0].Style.Padding = new Padding(3, 15, 3, 3);
            }
            else
            {
                tabRendezVousNouveau.TabForeColor = cDefaut;
            }
            dgvNotesShow.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Lists the appointments of the current call by ASEncours, even though the guard checks
        /// txtNumero, so ASEncours must already be set when txtNumero is non-empty.
        /// </summary>
        private void afficherRendezVous()
        {
            if (txtNumero.Text == "") { return; }
            this.Cursor = Cursors.AppStarting;
            dgvRendezVous.Rows.Clear();
            lstRendezVous = RendezVous.GetListeRendezVousParIdAppelService(ASEncours);
            if (lstRendezVous.Count > 0)
            {
                dgvRendezVous.Rows.Add(lstRendezVous.Count);
                // The loop runs over the grid's row count and indexes lstRendezVous with the same
                // i, so row i stands for appointment i.
                for (int i = 0; i < dgvRendezVous.RowCount; i++)
                {
                    // An appointment already on a repair order has its selection checkbox cell
                    // replaced by an image cell, so it can no longer be ticked.
                    if (lstRendezVous[i].ExisteDansBlReparation) { dgvRendezVous.Rows[i].Cells["colSelectionne"] = new DataGridViewImageCell(); }

                }
            }
            if (lstRendezVous.Count == 0)
            {
                tabRendezVous.TabForeColor = cDefaut;
            }
            else
            {
                tabRendezVous.TabForeColor = cRouge;
            }
            dgvRendezVous.ClearSelection();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Requires txtNumero to hold an integer: Convert.ToInt32 throws otherwise. Afficher calls
        /// this only after writing a loaded call's number into that box.
        /// </summary>
        private void AfficherPJ()
        {
            dgvPieceJointe.Rows.Clear();
            listePJ = Singleton.GetInstance.GetDatabase.GetNotePj.GetListeNotes(Convert.ToInt32(txtNumero.Text), Note_PJ.TypeNote.Inventaire);
            foreach (Note_PJ note in listePJ)
            {
                // Columns 0 to 2 get the note id, its title and its file path, one row per note in
                // list order.
                int index = dgvPieceJointe.Rows.Add();
                dgvPieceJointe.Rows[index].Cells[0].Value = note.idNote;
                dgvPieceJointe.Rows[index].Cells[1].Value = note.titre;
                dgvPieceJointe.Rows[index].Cells[2].Value = note.path;
            }
            if (listePJ.Count == 0)
            {
                tabPiecesJointes.TabForeColor = cDefaut;
            }
            else
            {
                tabPiecesJointes.TabForeColor = cRouge;
            }
            dgvPieceJointe.ClearSelection();
            // Clearing the current cell as well as the selection leaves no row highlighted or
            // focused after the reload.
            dgvPieceJointe.CurrentCell = null;
        }
        private void AfficherClient()
        {
            // The lookup result is stored in clientEnCours inside the condition, so a failed
            // lookup also resets clientEnCours to null.
            if ((clientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim())) != null)
            {
                // Replaces the typed text with the number stored for the client, trimming
                // surrounding spaces.
                txtClient.Text = clientEnCours.Numero;
                // For a company the label shows Nom alone; for other client types it shows Prenom
                // and Nom joined by a space.
                lblNom.Text = clientEnCours.TypeDeClient == Client.TypeClient.compagnie ? clientEnCours.Nom : clientEnCours.Prenom + " " + clientEnCours.Nom;
                lblAdresse1.Text = clientEnCours.Adresse;
                lblAdresse2.Text = clientEnCours.Ville + " " + clientEnCours.CodePostal;
                // A successful lookup always unchecks the same-information box; lblAdresse3 is not
                // written on this path.
                chkMemeInfo.Checked = false;
            }
            else
            {
                // When no client matches, the number and all three address labels are blanked.
                txtClient.Text = "";
                lblNom.Text = "";
                lblAdresse1.Text = "";
                lblAdresse2.Text = "";
                lblAdresse3.Text = "";
            }
        }

        /// <summary>
        /// Loads the call whose number is in txtNumero and fills the whole form from it. An empty
        /// box does nothing.
        /// </summary>
        private void Afficher()
        {
            if (txtNumero.Text == "") { }
            else
            {
                AppelService appelService = null;
                try
                {
                    // Non-numeric text makes Convert.ToInt32 throw; the exception is caught and
                    // the call stays null. For example, "12a" leads to the else branch, which runs
                    // videur and moves focus to the type box.
                    appelService = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(Convert.ToInt32(txtNumero.Text));
                }
                catch (Exception)
                {

                }
                if (appelService != null)
                {

                    // ASEncours must be set here, before afficherRendezVous and
                    // remplirTblRendezvous, because both read it.
                    ASEncours = appelService.id;
                    txtId.Text = appelService.id.ToString();
                    txtNumero.Text = appelService.numero.ToString();
                    txtClient.Text = appelService.client;
                    txtReference.Text = appelService.reference.ToString();
                    txtReclamation.Text = appelService.reclamation;
                    // A call with no reminder date gets a null date text rather than a date.
                    if (appelService.dateDu.HasValue)
                    {
                        chxDateRappel.Date = appelService.dateDu.Value.Date;
                    }
                    else
                    {
                        chxDateRappel.DateTexte = null;
                    }
                    cbTypeAppel.Text = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetValeurParId(appelService.typeAppel);
                    txtDateOuverture.Text = appelService.dateOuverture.ToLongDateString();
                    // DateTime(1,1,1) is the default DateTime value and is treated as "no date".
                    // The closing date label is blanked, and the two due-date pickers have their
                    // text reset instead of showing year 1.
                    if (appelService.dateFermeture == new DateTime(1, 1, 1)) { txtDateFermeture.Text = ""; } else { txtDateFermeture.Text = appelService.dateFermeture.ToLongDateString(); }
                    if (appelService.dateRemiseFournisseur == new DateTime(1, 1, 1)) { txtDateRemiseFournisseur.txtDate.ResetText(); } else { txtDateRemiseFournisseur.Text = appelService.dateRemiseFournisseur.ToLongDateString(); txtDateRemiseFournisseur.Date = appelService.dateRemiseFournisseur; }
                    if (appelService.dateRemiseFS == new DateTime(1, 1, 1)) { txtDateRemiseFS.txtDate.ResetText(); } else { txtDateRemiseFS.Text = appelService.dateRemiseFS.ToLongDateString(); txtDateRemiseFS.Date = appelService.dateRemiseFS; }
                    // When the representative is found, the form shows the user name, the full
                    // name and the user id. Otherwise the box is cleared and given the standard
                    // textbox background.
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(appelService.representant);
                    if (usager != null)
                    {
                        txtRepresentant.Text = usager.NomUsager;
                        lblRepresentant.Text = usager.Prenom + " " + usager.Nom;
                        txtIdRepresentant.Text = usager.Id.ToString();
                    }
                    else
                    {
                        txtRepresentant.Clear();
                        txtRepresentant.BackColor = Util.GetCouleurTextbox;
                    }


                    Usager usager2 = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(appelService.ouvertPar);
                    if (usager2 != null)
                    {
                        // The opened-by box shows the user's numeric id, and the label beside it
                        // shows the full name.
                        txtOuvertPar.Text = appelService.ouvertPar.ToString();
                        lblOuvertPar.Text = usager2.Prenom + " " + usager2.Nom;
                    }
                    else
                    {
                        txtOuvertPar.Clear();
                        lblOuvertPar.Text = "";
                    }

                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(appelService.fournisseur);
                    if (fournisseur != null)
                    {
                        txtFournisseur.Text = fournisseur.Numero;
                        lblFournisseur.Text = fournisseur.Nom;
                    }
                    else
                    {
                        txtFournisseur.Text = "";
                        lblFournisseur.Text = "";
                    }
                    // The service supplier is looked up by id, unlike the supplier above, which is
                    // looked up by number.
                    Fournisseur fournisseurService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(appelService.fournisseurService, false);
                    if (fournisseurService != null)
                    {
                        txtFournisseurService.Text = fournisseurService.Numero;
                    }
                    else
                    {
                        txtFournisseurService.Text = "";
                    }
                    // Validating handlers are called directly with a null sender and null
                    // arguments, so they must not read either parameter.
                    txtFournisseurService_Validating(null, null);
                    // Costs use the current culture's currency format, and the total is their sum:
                    // 120 for materials plus 80 for labor shows as 200 in that format.
                    txtCoutMateriel.Text = appelService.coutMateriel.ToString("C");
                    txtCoutMO.Text = appelService.coutMO.ToString("C");
                    lblCoutTotal.Text = (appelService.coutMateriel + appelService.coutMO).ToString("C");
                    txtLivraisonNom.Text = appelService.livraisonNom;
                    txtLivraisonAdresse1.Text = appelService.livraisonAdresse1;
                    txtLivraisonAdresse2.Text = appelService.livraisonAdresse2;
                    txtLivraisonAdresse3.Text = appelService.livraisonAdresse3;
                    txtDescription.Text = appelService.description;
                    txtSuivi.Text = appelService.suivi;
                    txtNotePrivee.Text = appelService.notePrivee;
                    // The description tab turns red if either the description or the follow-up
                    // text is non-empty.
                    if(txtSuivi.Text == "" && txtDescription.Text == "")
                    {
                        tabDescription.TabForeColor = cDefaut;
                    }
                    else
                    {
                        tabDescription.TabForeColor = cRouge;
                    }
                    if (txtNotePrivee.Text == "") { tabNote.TabForeColor = cDefaut; } else { tabNote.TabForeColor = cRouge; }
                    afficherRendezVous();
                    remplirTblRendezvous();
                    // Checking Ouvert first clears any status left over from a previously shown
                    // call. Status 1 then moves the check to En attente and status 2 to Fermé, and
                    // any other value stays Ouvert.
                    rbOuvert.Checked = true;
                    if (appelService.statut == 1) { rbEnAttente.Checked = true; }
                    if (appelService.statut == 2) { rbFerme.Checked = true; }
                    // Overwrites the name set earlier with the numeric representative id, just
                    // before txtRepresentant_Validating runs.
                    lblRepresentant.Text = appelService.representant.ToString();
                    // Looks the client up again from the number just written into txtClient,
                    // refreshing the name and address labels and clientEnCours.
                    AfficherClient();
                    txtRepresentant_Validating(null, null);
                    AfficherPJ();
                    // The repair buttons are enabled only outside payable mode, so a confirm-only
                    // form keeps them disabled.
                    if (!modePayable)
                    {
                        qASReparation.Enabled = true;
                        qASReparation2.Enabled = true;
                    }

                    // Fills the linked-transactions grid from the call id.
                    ChargerTblTransaction(appelService.id);
                }
                else
                {
                    videur();
                    cbTypeAppel.Focus();
                }
                // Both flags are cleared last, after all the field assignments above, so a freshly
                // loaded call starts out as unmodified.
                modifie = false;
                isModify = false;
            }
        }

    }
}
