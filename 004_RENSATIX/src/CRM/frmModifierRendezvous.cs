/*
 * Builds the CRM appointment dialog in one of four modes: a new appointment from the schedule
 * (date and optional reference), one from an activity object, one from activity and transaction
 * ids, or editing an existing note. Every constructor runs InitializeComponent, ChargerTraduction
 * and Chargement. The client or note field must be set before Chargement, because Chargement uses
 * them to decide whether to prefill participants from the client's contacts. The edit path reads
 * the note's appointment entries, linked occurrences, schedule category, suppliers, participants
 * and reminder users into the fields and controls, and locks the form when the status is annule,
 * complete or reporter. Three of the four constructors hide the customer/user/reference panel and
 * shrink the form by its height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client.Note;
using static RENSATIX.Comptabilite.Client.Note.RendezVousNote;

namespace RENSATIX.CRM
{
    public partial class frmModifierRendezvous : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public int IdOccurenceAjoute = 0;



        /// <summary>
        /// Set only by the edit constructor, before Chargement runs. While it is null, Chargement
        /// treats the dialog as a new appointment and may prefill participants from clientEnCours.
        /// </summary>
        private Comptabilite.Client.Note? noteEnCours = null;
        /// <summary>
        /// First entry of lstRv. Its status, location, all-day flag, reminder time and occurrence
        /// drive what the edit form shows.
        /// </summary>
        private Comptabilite.Client.Note.RendezVousNote? rvEnCours = null;
        /// <summary>
        /// All appointment entries stored under the edited note. The form shows the first entry's
        /// start and the last entry's end as one span.
        /// </summary>
        private List<Comptabilite.Client.Note.RendezVousNote>? lstRv = null;
        /// <summary>
        /// Occurrence of the first entry, used to find the schedule category to preselect.
        /// </summary>
        private Entites.InstallationOccurence? occ = null;
        /// <summary>
        /// Copy of the first entry's status in edit mode. It stays avenir for new appointments.
        /// </summary>
        private Comptabilite.Client.Note.RendezVousNote.StatutRV statut = RendezVousNote.StatutRV.avenir;
        private List<Comptabilite.Client.Note.RendezVousNote.Participant>? lstParticipants = null;
        /// <summary>
        /// Cleared when the Outlook appointment item cannot be created; the participant grid is
        /// disabled at the same time.
        /// </summary>
        private bool activerParticipants = true;
        /// <summary>
        /// Reminder rows read by note id. lstUsagers holds the matching users, except the current
        /// one.
        /// </summary>
        private List<Comptabilite.Client.Note.RendezVousNote.Rappel>? lst_users_rappel = null;
        /// <summary>
        /// Set by the activity constructor, and loaded from the note's IdActivite in edit mode. The
        /// id constructor leaves it null and fills the four int fields below instead.
        /// </summary>
        public Comptabilite.Client.Activite? ActiviteEnCours = null;

        /// <summary>
        /// These four values are filled only by the id-based constructor; the other constructors
        /// leave them at 0.
        /// </summary>
        private int idActivite = 0;
        private int idClient = 0;
        private int typeActivite = 0;
        private int idtransactionType = 0;
        private List<Entites.Usager>? lstUsagers = null;
        private bool rappelClicked = false;
        /// <summary>
        /// Empty table with ID, Description, Type and Courriel columns, created by Chargement.
        /// </summary>
        private DataTable? contacts = null;
        /// <summary>
        /// One occurrence per entry of lstRv, in the same order, built only in edit mode.
        /// </summary>
        private List<Entites.InstallationOccurence>? lstOcc = null;
        /// <summary>
        /// Loaded before Chargement in the activity and id constructors, and after it in the edit
        /// constructor. It stays null from the schedule constructor, so no participant prefill
        /// happens there.
        /// </summary>
        private Comptabilite.Client clientEnCours = null;
        /// <summary>
        /// Set to false at the start of each constructor and raised to true only at the end of the
        /// edit constructor.
        /// </summary>
        public bool dateHeureModifie = false;
        private Control? edited = null;
        private List<Comptabilite.Fournisseur>? lstFourns = null;
        private bool ignoreAjoutCourriel = false;
        private bool ignoreAjoutNom = false;
        /// <summary>
        /// Outlook appointment item created through Redemption when the email platform is
        /// outlook365. It stays null otherwise, or when creation fails.
        /// </summary>
        private Redemption.SafeAppointmentItem? item = null;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private ControlesRensatix.ChoixDate dtpDateDeReport;
        private System.Windows.Forms.ComboBox cmbStatut;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TimeEdit timeEditRV;
        private System.Windows.Forms.TextBox txtLieu;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private CustomCtrl.CustomDataGridView dgvParticipants;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColParticipant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCourriel;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerParticipant;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TimeEdit timeEditRVfin;
        private ControlesRensatix.ChoixDate dtpDateReportFin;
        private System.Windows.Forms.CheckBox chkAllDay;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmComplete;
        private Qios.DevSuite.Components.QToolItem qitmAnnule;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRappelUsagers;
        private System.Windows.Forms.Button btnRechercherUsager;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbRappel;
        private System.Windows.Forms.Button btnRechercherFourn;
        private System.Windows.Forms.TextBox txtFourn;
        private System.Windows.Forms.Label lblFournService;
        private Flickering.CustomPanel customPnlHoraire;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblUsager;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnRechercherUsager2;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnRechercherRef;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.Label label15;
        private Flickering.CustomPanel customPnlRDV;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAjouterClient;
        private System.Windows.Forms.ComboBox cmbCategorieHoraire;
        private System.Windows.Forms.Label lblCategorieHoraire;
        private System.ComponentModel.IContainer components = null;



        //constructeur pour horaire
        public frmModifierRendezvous(bool fromHoraire, DateTime date, string? reference)
        {
            // Schedule constructor: keeps the customer/user/reference panel visible and forces the
            // status to avenir with the combo locked. It prefills the given date, a one-hour slot
            // starting at the current hour, the reference if one is given, and the current user.
            dateHeureModifie = false;
            InitializeComponent();
            ChargerTraduction();

            customPnlHoraire.Visible = true;
            Chargement();
            qitmComplete.Enabled = false;
            qitmAnnule.Enabled = false;
            // The enum value is used as a row index into the status list built by Chargement,
            // which holds one row per StatutRV value in Enum.GetValues order.
            cmbStatut.SelectedIndex = (int)RendezVousNote.StatutRV.avenir;
            cmbStatut.Enabled = false;
            dtpDateDeReport.Enabled = true;
            dtpDateReportFin.Enabled = true;
            timeEditRV.Enabled = true;
            timeEditRVfin.Enabled = true;
            dtpDateDeReport.Date = date.Date;
            dtpDateReportFin.Date = date.Date;
            // Only the hour is kept: at 14:37 the start reads "14:00" and the end "15:00", both on
            // the chosen date.
            timeEditRV.EditValue = DateTime.Now.Hour.ToString() + ":00";
            timeEditRVfin.EditValue = DateTime.Now.AddHours(1).Hour.ToString() + ":00";
            if (!string.IsNullOrWhiteSpace(reference))
            {
                txtReference.Text = reference;
                // Modified is raised and the Validating handler is called directly with a null
                // sender and null arguments, so the given reference goes through the same handler
                // as a typed entry.
                txtReference.Modified = true;
                txtReference_Validating(null, null);
            }
            // The current user is prefilled through the same Modified-then-Validating sequence as
            // the reference.
            txtUsager.Text = Auth.Usager.NomUsager;
            txtUsager.Modified = true;
            txtUsager_Validating(null, null);
            qitmAjouterClient.Enabled = true;
        }

        /// <summary>
        /// Activity constructor: hides the schedule panel, moves the appointment panel into its
        /// place and shrinks the form by that panel's height. It loads the activity's client before
        /// Chargement so the client's contacts can become participants.
        /// </summary>
        public frmModifierRendezvous(Comptabilite.Client.Activite act)
        {
            dateHeureModifie = false;
            InitializeComponent();
            Size = new Size(Size.Width, Size.Height - customPnlHoraire.Height);
            customPnlRDV.Location = customPnlHoraire.Location;
            customPnlHoraire.Visible = false;

            ChargerTraduction();
            clientEnCours = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(act.IdClient, null, null, true);
            Chargement();
            qitmComplete.Enabled = false;
            qitmAnnule.Enabled = false;
            cmbStatut.SelectedIndex = (int)RendezVousNote.StatutRV.avenir;
            cmbStatut.Enabled = false;
            ActiviteEnCours = act;
            dtpDateDeReport.Enabled = true;
            dtpDateReportFin.Enabled = true;
            timeEditRV.Enabled = true;
            timeEditRVfin.Enabled = true;

            // For a service call, the supplier stored on the call record is preloaded into the
            // supplier box. A fournisseurService of 0 or less means no supplier is set.
            if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
            {
                Entites.AppelService psRv = Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(act.IdTypeActivite, null, null, true);
                if (psRv.fournisseurService > 0)
                {
                    Comptabilite.Fournisseur? fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(psRv.fournisseurService, false);
                    txtFourn.Text = fourn.Numero;
                    txtFourn.Modified = true;
                    txtFourn_Validating(null, null);
                }
            }
            dtpDateDeReport.Date = DateTime.Now.Date;
            dtpDateReportFin.Date = DateTime.Now.Date;
            timeEditRV.EditValue = DateTime.Now.Hour.ToString() + ":00";
            timeEditRVfin.EditValue = DateTime.Now.AddHours(1).Hour.ToString() + ":00";
            qitmAjouterClient.Enabled = false;
            // For a purchase-order activity, users for whom UsagerResponsableCommande returns
            // false cannot save, complete or cancel. The three buttons are hidden, not just
            // disabled.
            if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande && !Entites.Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
            {
                qitmEnregistrer.Visible = false;
                qitmComplete.Visible = false;
                qitmAnnule.Visible = false;
            }
        }

        //nouveau RV
        public frmModifierRendezvous(int idactivite, int idclient, int typeactivite, int idtransactiontype)
        {
            // Id constructor: uses the same layout as the activity constructor, but the activity
            // is described by ids kept in the int fields. The service-call lookup here uses
            // idtransactiontype as the call id, where the activity constructor uses
            // act.IdTypeActivite.
            dateHeureModifie = false;
            InitializeComponent();
            Size = new Size(Size.Width, Size.Height - customPnlHoraire.Height);
            customPnlRDV.Location = customPnlRDV.Location = customPnlHoraire.Location;
            customPnlHoraire.Visible = false;

            ChargerTraduction();
            clientEnCours = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(idclient, null, null, true);
            Chargement();
            qitmComplete.Enabled = false;
            qitmAnnule.Enabled = false;
            cmbStatut.SelectedIndex = (int)RendezVousNote.StatutRV.avenir;
            cmbStatut.Enabled = false;
            idActivite = idactivite;
            idClient = idclient;
            typeActivite = typeactivite;
            idtransactionType = idtransactiontype;
            if (typeactivite == (int)Comptabilite.Client.Activite.TypeActivite.appelService)
            {
                Entites.AppelService psRv = Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(idtransactiontype, null, null, true);
                if (psRv.fournisseurService > 0)
                {
                    Comptabilite.Fournisseur? fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(psRv.fournisseurService, false);
                    txtFourn.Text = fourn.Numero;
                    txtFourn.Modified = true;
                    txtFourn_Validating(null, null);
                }
            }
            else if (typeactivite == (int)Comptabilite.Client.Activite.TypeActivite.boncommande && !Entites.Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
            {
                // The purchase-order check sits in an else branch, so it is tested only when the
                // type is not a service call.
                qitmEnregistrer.Visible = false;
                qitmComplete.Visible = false;
                qitmAnnule.Visible = false;
            }
            dtpDateDeReport.Enabled = true;
            dtpDateReportFin.Enabled = true;
            timeEditRV.Enabled = true;
            timeEditRVfin.Enabled = true;
            dtpDateDeReport.Date = DateTime.Now.Date;
            dtpDateReportFin.Date = DateTime.Now.Date;
            timeEditRV.EditValue = DateTime.Now.Hour.ToString() + ":00";
            timeEditRVfin.EditValue = DateTime.Now.AddHours(1).Hour.ToString() + ":00";
            qitmAjouterClient.Enabled = false;
        }

        //modifier rv
        public frmModifierRendezvous(Comptabilite.Client.Note note)
        {
            // Edit constructor: noteEnCours is set before Chargement so participant prefill is
            // skipped. Participants, suppliers and reminder users are then read from the stored
            // note instead.
            dateHeureModifie = false;
            InitializeComponent();
            Size = new Size(Size.Width, Size.Height - customPnlHoraire.Height);
            customPnlRDV.Location = customPnlRDV.Location = customPnlHoraire.Location;
            customPnlHoraire.Visible = false;

            noteEnCours = note;
            ChargerTraduction();
            Chargement();
            // lstRv[0] and lstRv[Count - 1] are read without a check, so the note is expected to
            // have at least one entry; with a single entry, both are the same entry.
            lstRv = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetlstRendezVousParIdnote(noteEnCours.IdNote);
            rvEnCours = lstRv[0];
            cmbStatut.SelectedIndex = (int)rvEnCours.Statut;
            dtpDateDeReport.Date = lstRv[0].DateHeure;
            // With several entries, the span runs from the first entry's start to the last entry's
            // end. For example, entries 9:00–10:00 and 13:00–14:00 show as 9:00 to 14:00.
            dtpDateReportFin.Date = lstRv[lstRv.Count - 1].DateHeureFin;
            statut = rvEnCours.Statut;
            txtLieu.Text = rvEnCours.Lieu;
            timeEditRV.EditValue = lstRv[0].DateHeure.ToShortTimeString();
            timeEditRVfin.EditValue = lstRv[lstRv.Count - 1].DateHeureFin.ToShortTimeString();
            chkAllDay.Checked = rvEnCours.TouteLaJournee;
            // SelectedValue matches here because the reminder table's ID column is typed int, like
            // the cast value.
            cmbRappel.SelectedValue = (int)rvEnCours.RappelTemps;
            txtCommentaire.Text = note.Corps;

            // Entries that are annule, complete or reporter are read-only: every editing control
            // and the save, complete and cancel buttons are disabled.
            if ((statut == RendezVousNote.StatutRV.annule || statut == RendezVousNote.StatutRV.complete) || statut == RendezVousNote.StatutRV.reporter)
            {
                qitmComplete.Enabled = false;
                qitmAnnule.Enabled = false;
                qitmEnregistrer.Enabled = false;
                cmbStatut.Enabled = false;
                txtLieu.Enabled = false;
                txtCommentaire.Enabled = false;
                dgvParticipants.Enabled = false;
                timeEditRV.Enabled = false;
                timeEditRVfin.Enabled = false;
                dtpDateDeReport.Enabled = false;
                dtpDateReportFin.Enabled = false;
                cmbRappel.Enabled = false;
                chkAllDay.Enabled = false;
                txtRappelUsagers.Enabled = false;
                btnRechercherUsager.Enabled = false;
                txtFourn.Enabled = false;
                btnRechercherFourn.Enabled = false;
                cmbCategorieHoraire.Enabled = false;
            }

            // The schedule category is found by walking occurrence → assignment → schedule
            // assignment → schedule. With no schedule assignment, no schedule or no positive
            // category id, the blank entry selected by Chargement stays.
            occ = Entites.InstallationOccurence.GetOccurenceParId(rvEnCours.IdOccurence);
            if (occ != null)
            {
                int idAssignation = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occ.IdAssignation).Id;
                Entites.Horaire.HoraireAssignation? horaireAssignation = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(idAssignation);
                if (horaireAssignation != null)
                {
                    var horaire = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireParId(horaireAssignation.IdHoraire);
                    if (horaire != null && horaire.IdCategorieHoraire.HasValue && horaire.IdCategorieHoraire.Value > 0)
                        cmbCategorieHoraire.SelectedValue = horaire.IdCategorieHoraire.Value;
                }
            }

            lstOcc = new List<Entites.InstallationOccurence>();
            foreach (RendezVousNote rendezVousNote in lstRv)
            {
                lstOcc.Add(Entites.InstallationOccurence.GetOccurenceParId(rendezVousNote.IdOccurence));
            }

            // Suppliers come from the first entry's occurrence only and are joined as numbers,
            // each followed by ';'. For example, two suppliers give "101;205;".
            lstFourns = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(rvEnCours.IdOccurence);
            string noms = string.Empty;
            foreach (Comptabilite.Fournisseur fournisseur in lstFourns)
            {
                noms += string.Format("{0};", fournisseur.Numero);
            }
            txtFourn.Text = noms;
            txtFourn_Validating(null, null);
            // Modified is cleared after the handler runs, so the box starts out marked as
            // unedited.
            txtFourn.Modified = false;

            remplirTblParticipants();
            string nomUsagers = string.Empty;
            lst_users_rappel = Entites.Singleton.GetInstance.GetDatabase.GetClient.getLstUsagersRappelParIdRendezvous(noteEnCours.IdNote);
            lstUsagers = new List<Entites.Usager>();
            foreach (RendezVousNote.Rappel rappel in lst_users_rappel)
            {
                //ignore l'usager courant pour le rappel puisqu'il reçoit déjà un rappel à partir du moment qu'il est envoyé à ses participants.
                //les autres usagers reçoivent un rappel.
                if (rappel.IdUsager_Rappel != Auth.Usager.Id)
                {
                    Entites.Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(rappel.IdUsager_Rappel);
                    lstUsagers.Add(usager);
                    nomUsagers += string.Format("{0};", usager.NomUsager);
                }
            }
            // The text is blanked when there are no reminder rows. If the only row belongs to the
            // current user, nomUsagers is still empty. Rows for the current user and one other
            // user show just that other user's name followed by ';'.
            if (lst_users_rappel.Count > 0)
                txtRappelUsagers.Text = nomUsagers;
            else
            {
                txtRappelUsagers.Text = "";
            }
            // The activity and its client are loaded after Chargement here, so clientEnCours plays
            // no part in participant loading in edit mode.
            ActiviteEnCours = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite, null, null, true);
            clientEnCours = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(ActiviteEnCours.IdClient, null, null, true);
            dateHeureModifie = true;
            qitmAjouterClient.Enabled = false;
            if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande && !Entites.Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
            {
                qitmEnregistrer.Visible = false;
                qitmComplete.Visible = false;
                qitmAnnule.Visible = false;
            }
        }

        /// <summary>
        /// Replaces captions and grid headers with English text when Langue.IsAnglais is true;
        /// otherwise the captions are left as they are. It runs after InitializeComponent, which
        /// creates the controls it writes to.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "CRM appointment";
                qitmAnnule.Title = "Cancel";
                qitmComplete.Title = "Completed";
                qitmEnregistrer.Title = "Save";
                qitmQuit.Title = "Quit";
                label3.Text = "Start time";
                label1.Text = "End time";
                label2.Text = "Status";
                chkAllDay.Text = "All day event";
                label4.Text = "Location";
                label6.Text = "Comments";
                label5.Text = "Attendees";
                label10.Text = "Reminder";
                label7.Text = "Remind users";
                lblFournService.Text = "Service provider";
                label15.Text = "Reference";
                label12.Text = "User";
                label11.Text = "Customer";
                qitmAjouterClient.Title = "Create/Edit";
                lblCategorieHoraire.Text = "Category";
                ColCourriel.HeaderText = "Email";
                ColParticipant.HeaderText = "Name";
            }
        }


        /// <summary>
        /// Prepares shared state for every mode. It registers the input controls with
        /// EvenementControle, picks the email platform and Outlook item, and fills the status,
        /// reminder and category lists. For a new appointment with a loaded client, it also
        /// prefills participants. The save button's title and icon depend on whether any
        /// participant has an email.
        /// </summary>
        private void Chargement()
        {
            var ev = new EvenementControle(this);
            #region entree
            ev.ActiverEntree(new Control[] { txtClient, txtReference, txtUsager, dtpDateDeReport.txtDate, dtpDateReportFin.txtDate, cmbStatut, cmbRappel, txtRappelUsagers, txtFourn
            , txtLieu, dgvParticipants, timeEditRV, timeEditRVfin, cmbCategorieHoraire});
            #endregion
            #region CHARGEMENT participants
            Entites.Parametre.PlatformeCourriel platform = Entites.Parametre.PlatformeCourriel.usager;
            // The first value only gates parsing: when it is blank, the platform stays usager.
            // Otherwise the second value is parsed, and a failed parse leaves the enum's zero
            // value, because Enum.TryParse always assigns its out argument.
            string[] paramCourriel = Methodes.LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(paramCourriel[0]))
                Enum.TryParse(paramCourriel[1], out platform);

            if (platform == Entites.Parametre.PlatformeCourriel.outlook365)
            {
                // Initialiser Outlook, ne fonctionnera pas avec un mail non enregistrer dans Outlook
                Redemption.RedemptionLoader.DllLocation32Bit = AppDomain.CurrentDomain.BaseDirectory + @"params\Redemption.dll";
                // Both DLL paths point into the params folder under the application's base
                // directory and are set before the item is created.
                Redemption.RedemptionLoader.DllLocation64Bit = AppDomain.CurrentDomain.BaseDirectory + @"params\Redemption64.dll";

                try
                {
                    // Créer un élément de réunion
                    item = Redemption.RedemptionLoader.new_SafeAppointmentItem();
                }
                catch (Exception)
                {
                    // If the item cannot be created, participants are turned off and the rest of
                    // the form still loads.
                    dgvParticipants.Enabled = false;
                    activerParticipants = false;
                }
            }
            #endregion
            ignoreAjoutCourriel = false;
            ignoreAjoutNom = false;
            // In edit mode this empty list is later replaced by the suppliers read from the
            // occurrence.
            if (lstFourns == null)
                lstFourns = new List<Comptabilite.Fournisseur>();
            contacts = new DataTable();
            contacts.Columns.Add("ID");
            contacts.Columns.Add("Description");
            contacts.Columns.Add("Type");
            contacts.Columns.Add("Courriel");

            #region CHARGEMENT statuts
            // One row per StatutRV value. The ID column is left untyped, and the constructors and
            // rafraichir set this combo by SelectedIndex.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (RendezVousNote.StatutRV statut in Enum.GetValues(typeof(RendezVousNote.StatutRV)).Cast<RendezVousNote.StatutRV>())
            {
                dt.Rows.Add((int)statut, RendezVousNote.TypeStatutToString(statut));
            }
            cmbStatut.DisplayMember = "Description";
            cmbStatut.ValueMember = "ID";
            cmbStatut.DataSource = dt;
            #endregion

            #region CHARGEMENT Rappels
            dt = new DataTable();
            // ID is typed int so SelectedValue can be set from an int cast of TempsRappel; the
            // first reminder choice is selected by default.
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            foreach (RendezVousNote.TempsRappel rappel in Enum.GetValues(typeof(RendezVousNote.TempsRappel)).Cast<RendezVousNote.TempsRappel>())
            {
                dt.Rows.Add((int)rappel, RendezVousNote.TypeTempsRappelToString(rappel));
            }
            cmbRappel.DisplayMember = "Description";
            cmbRappel.ValueMember = "ID";
            cmbRappel.DataSource = dt;
            cmbRappel.SelectedIndex = 0;
            #endregion
            #region Chargements des participants existants
            lstParticipants = new List<RendezVousNote.Participant>();
            // Prefill runs only for a new appointment with a loaded client.
            if (noteEnCours == null && clientEnCours != null)
            {
                List<Comptabilite.Client.Contact> clientContact = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClientPourRdv(clientEnCours.IdClient);
                if (clientContact.Count == 0)
                {
                    // Si le client n'a pas de contact attitré on prend son adresse courriel dans sa fiche
                    if (!string.IsNullOrWhiteSpace(clientEnCours.Courriel))
                    {
                        lstParticipants.Add(new Comptabilite.Client.Note.RendezVousNote.Participant(0, 0, clientEnCours.Nom, clientEnCours.Courriel));
                        // Grid rows are added empty, one per participant, so the row count equals
                        // lstParticipants.Count; the cells are not filled here.
                        dgvParticipants.Rows.Add(lstParticipants.Count);
                    }
                }
                // Si le client a un seul contact on prendra l'adresse courriel de ce contact sinon on demande lequel on veut prend par défaut
                else
                {
                    // When the client has contacts, a dialog lets the user pick emails. Declining
                    // closes the form and returns early, which skips the status, reminder and
                    // category setup below.
                    frmCourrielClient frmCourriel = new frmCourrielClient(clientEnCours, true);
                    frmCourriel.ShowDialog();

                    if (!frmCourriel.Continuer)
                    {
                        base.Close();
                        return;
                    }
                    else if (frmCourriel.CourrielSelectionne != null)
                    {
                        foreach (string courriel in frmCourriel.CourrielSelectionne)
                        {
                            // Each email's name is taken from NomSelectionne at the index where
                            // IndexOf finds that email in CourrielSelectionne.
                            lstParticipants.Add(new Comptabilite.Client.Note.RendezVousNote.Participant(0, 0, frmCourriel.NomSelectionne[frmCourriel.CourrielSelectionne.IndexOf(courriel)], courriel));
                            dgvParticipants.Rows.Add(1);
                        }
                    }
                }
            }
            #endregion

            #region CHARGMENT Catégories horaire
            qitmEnregistrer.Title = "Enregistrer";
            if (!Langue.IsAnglais())
                qitmEnregistrer.Title = "Enregistrer";
            else
                qitmEnregistrer.Title = "Save";
            qitmEnregistrer.Icon = Properties.Resources.sauvegarder;
            // The first participant with a non-blank email switches the button to send-and-save
            // with the email icon and stops the loop. With no such participant, it stays as save
            // with the save icon.
            foreach (RendezVousNote.Participant part in lstParticipants)
            {
                //Si l'un des participants a un courriel modifier le bouton enregistrer pour dire Envoyer et enregistrer et changer son icône
                if (!string.IsNullOrWhiteSpace(part.Courriel))
                {
                    if (!Langue.IsAnglais())
                        qitmEnregistrer.Title = "Envoyer && enregistrer";
                    else
                        qitmEnregistrer.Title = "Send & save";
                    qitmEnregistrer.Icon = Icon.FromHandle(Properties.Resources.email.GetHicon());
                    break;
                }
            }
            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            // Row ID 0 with an empty description means no category and is selected by default.
            dt.Rows.Add(0, "");
            List<Entites.Horaire.HoraireCategorie> lstCategories = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetLstCategoriesHoraire(Langue.IsAnglais());
            foreach (Entites.Horaire.HoraireCategorie cat in lstCategories)
            {
                // Each category shows its English or French description, following
                // Langue.IsAnglais.
                dt.Rows.Add(cat.IdHoraireCategorie, Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr);
            }
            cmbCategorieHoraire.DisplayMember = "Description";
            cmbCategorieHoraire.ValueMember = "ID";
            cmbCategorieHoraire.DataSource = dt;
            cmbCategorieHoraire.SelectedValue = 0;
            bool usageCategorie = true;
            if (!usageCategorie)
            {
                cmbCategorieHoraire.Visible = false;
                lblCategorieHoraire.Visible = false;
            }
            #endregion
            rappelClicked = false;
        }

        /// <summary>
        /// Reloads the edited note's participants from the database and rebuilds the grid with one
        /// empty row per participant. It then sets the save button's title and icon by the same
        /// email rule as Chargement. noteEnCours must be set, so this runs only in edit mode.
        /// </summary>
        private void remplirTblParticipants()
        {
            dgvParticipants.Rows.Clear();
            lstParticipants = Entites.Singleton.GetInstance.GetDatabase.GetClient.getLstParticipantParIdNote(noteEnCours.IdNote);
            if (lstParticipants != null && lstParticipants.Count > 0)
            {
                dgvParticipants.Rows.Add(lstParticipants.Count);
            }
            qitmEnregistrer.Title = "Enregistrer";
            if (!Langue.IsAnglais())
                qitmEnregistrer.Title = "Enregistrer";
            else
                qitmEnregistrer.Title = "Save";

            qitmEnregistrer.Icon = Properties.Resources.sauvegarder;
            foreach (RendezVousNote.Participant part in lstParticipants)
            {
                //Si l'un des participants a un courriel modifier le bouton enregistrer pour dire Envoyer et enregistrer et changer son icône
                if (!string.IsNullOrWhiteSpace(part.Courriel))
                {
                    if (!Langue.IsAnglais())
                        qitmEnregistrer.Title = "Envoyer && enregistrer";
                    else
                        qitmEnregistrer.Title = "Send & save";
                    qitmEnregistrer.Icon = Icon.FromHandle(Properties.Resources.email.GetHicon());
                    break;
                }
            }
            // Clearing the selection leaves no row highlighted after the rebuild.
            dgvParticipants.ClearSelection();
        }

        /// <summary>
        /// Puts the status combo and start date back from rvEnCours, which is set only by the edit
        /// constructor.
        /// </summary>
        private void rafraichir()
        {
            cmbStatut.SelectedIndex = (int)rvEnCours.Statut;
            dtpDateDeReport.Date = rvEnCours.DateHeure;
        }

    }
}
