/*
 * Drives a form that creates, loads, edits, prints and emails a return slip tied to a sales
 * transaction. The slip is stored as a RequisitionFournisseur with product lines and attached
 * notes. Loading goes through txtNumero_Validating, which clears the screen, fetches the slip by
 * number and replays the transaction lookup through txtFacture_Validating. Saving goes through
 * Enregistrer, which validates, inserts or updates the slip and, with the CRM module active, keeps
 * follow-up activities and their notes in step with the slip's status. Three fields hold the
 * shared state: requisitionEnCours is null when nothing saved is shown, lstDetails backs the
 * virtual-mode product grid row for row, and isModify drives the save prompts before navigation,
 * clearing and closing. Notes, attachments and line import need a saved slip, so they call
 * Enregistrer first when requisitionEnCours is null.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Impression;
using RENSATIX.Properties;
using RENSATIX.Strings.en_CA;
using RENSATIX.VirtualMode;
using Client = RENSATIX.Comptabilite.Client;
using Activite = RENSATIX.Comptabilite.Client.Activite;
using Note = RENSATIX.Comptabilite.Client.Note;
using Image = System.Drawing.Image;
using Notification = RENSATIX.Entites.Notification;



namespace RENSATIX
{
    public partial class frmRequisitionFournisseur : QRibbonForm
    {
        #region Variables en mémoire
        /// <summary>
        /// The slip on screen, as loaded or as last saved. It stays null until a slip is loaded or
        /// first saved, and ViderChamps sets it back to null. Its IdRequisitionFournisseur keys
        /// notes, product lines and CRM activities. Enregistrer inserts a new slip when this is
        /// null and updates this object otherwise.
        /// </summary>
        private RequisitionFournisseur requisitionEnCours;
        /// <summary>
        /// Set by TextChangedEvent and CheckedChangedEvent on any edit. It is cleared after a load,
        /// a clear or a successful save. While true, closing the form, clearing it or switching
        /// slip first asks whether to save.
        /// </summary>
        private bool isModify;

        /// <summary>
        /// Product lines of requisitionEnCours in display order. The virtual-mode grid dgvProduit
        /// holds no values: row i is read from lstDetails[i] in dgvProduit_CellValueNeeded. The
        /// list and the grid's row count must therefore change together, which RemplirTblDetail
        /// does.
        /// </summary>
        private List<RequisitionFournisseur.Detail> lstDetails;

        /// <summary>
        /// Transaction lines passed to the transaction constructor that are still waiting to become
        /// product lines. Enregistrer copies them only on the first insert and then sets this back
        /// to null. txtNumero_Validating also drops them when another slip is loaded.
        /// </summary>
        private List<Transaction.Detail> detailsTransac = null;
        #endregion

        #region Constructeur
        /// <summary>
        /// Opens an empty form. Chargement must run after InitializeComponent because it hooks
        /// events on, and resets, controls that InitializeComponent creates.
        /// </summary>
        public frmRequisitionFournisseur()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Opens the form on an existing slip. Only the number of the passed object is used; the
        /// slip itself is fetched again through txtNumero_Validating, which ignores its arguments,
        /// so it is called with nulls.
        /// </summary>
        public frmRequisitionFournisseur(RequisitionFournisseur requisitionEnCours)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            this.txtNumero.Text = requisitionEnCours.Numero.ToString();
            // Marks the box as user-edited so the Modified guard at the top of
            // txtNumero_Validating passes; without this the load would do nothing.
            this.txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// Opens the form to create a slip from a transaction. The reference fills the client,
        /// seller and address labels through txtFacture_Validating, and the passed lines are kept
        /// for Enregistrer to copy on the first save. Chargement has already hooked
        /// TextChangedEvent to txtFacture, so setting its text marks the form modified and enables
        /// save; closing without saving therefore prompts.
        /// </summary>
        public frmRequisitionFournisseur(Transaction transaction, List<Transaction.Detail> details)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            this.txtFacture.Text = transaction.Reference.ToString();
            txtFacture_Validating(null, null);
            // Nothing is written yet; the lines become product lines only when Enregistrer inserts
            // the slip.
            detailsTransac = details;
        }
        #endregion


        #region Méthodes
        /// <summary>
        /// Replaces the French designer texts with English ones when Langue reports English;
        /// otherwise the designer texts stay. Text and label2 are each assigned twice, and the
        /// later value is the one displayed.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                label1.Text = "Return # (RMA)";
                label6.Text = BonDeRequisition.Reference;
                label2.Text = BonDeRequisition.NomAdresse;
                label9.Text = BonDeRequisition.Client;
                label8.Text = BonDeRequisition.Vendeur;
                Text = "Customer merchandise return";
                groupBox3.Text = BonDeRequisition.Statut;
                groupBox4.Text = BonDeRequisition.ModeRetour;
                qTabNotes.Text = BonDeRequisition.NotesPieceJointe;
                qTabProduit.Text = BonDeRequisition.Produit;
                Text = "Return slip";
                label16.Text = "Carrier";
                radEnCours.Text = "R.M.A Sent" + System.Environment.NewLine + "(In progress)";
                qitmCourriel.Title = "Email";
                ColQte.HeaderText = "Qty to return";
                ColQteVendue.HeaderText = "Qty sold";
                ColQteExpedie.HeaderText = "Qty shipped";
                ColLigne.HeaderText = "Line";
                qitmImporterDeLaTransaction.Text = "Import from the transaction";
                qitmEtiquette.Title = "Tag";
                lblUsager.Text = "User";
                label2.Text = "Name and pickup address";
            }
        }

        /// <summary>
        /// Les procédures à charger au MyBase Load.
        /// </summary>
        private void Chargement()
        {
            // Runs from every constructor right after InitializeComponent. The change handlers
            // hooked below exist only in code, not in the designer wiring, so removing this call
            // would leave edits untracked.
            EvenementControle evc = new EvenementControle(this);
            evc.ActiverEntree(txtFacture, txtNumero, txtLivraisonAdresse1, txtLivraisonAdresse2, txtLivraisonAdresse3, txtLivraisonNom, txtUsager, 
                txtTransporteur, chxDateSuivi.txtDate);
            // Typing in these fields, and in the carrier and both date boxes below, goes through
            // TextChangedEvent. That marks the form modified and enables save, print, email and
            // tag.
            txtFacture.TextChanged += TextChangedEvent;
            txtUsager.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtLivraisonAdresse1.TextChanged += TextChangedEvent;
            txtLivraisonAdresse2.TextChanged += TextChangedEvent;
            txtLivraisonAdresse3.TextChanged += TextChangedEvent;
            txtLivraisonNom.TextChanged += TextChangedEvent;

            // Status and return-mode radios use CheckedChangedEvent, which enables save, print and
            // tag but not email. radEnCours is not hooked here; checking it still unchecks another
            // status radio, whose handler then marks the form modified.
            radEnTransit.CheckedChanged += CheckedChangedEvent;
            radFerme.CheckedChanged += CheckedChangedEvent;
            radNotreCamion.CheckedChanged += CheckedChangedEvent;
            radOuvert.CheckedChanged += CheckedChangedEvent;
            radRepresentant.CheckedChanged += CheckedChangedEvent;
            // radTransport is hooked to chkMemeInfo_CheckedChanged instead of CheckedChangedEvent.
            // Toggling it reruns the pickup-address copy whenever chkMemeInfo is checked, and by
            // itself does not mark the form modified.
            radTransport.CheckedChanged += chkMemeInfo_CheckedChanged;
            txtTransporteur.TextChanged += TextChangedEvent;
            chxDateSuivi.txtDate.TextChanged += TextChangedEvent;
            chxProchainSuivi.txtDate.TextChanged += TextChangedEvent;

            // Starts with an empty list rather than null, so the grid handlers can read Count
            // before any slip is loaded.
            this.lstDetails = new List<RequisitionFournisseur.Detail>();

            // Without CRM the follow-up date picker stays disabled. The next-follow-up picker and
            // its label stay hidden until a slip in transit is loaded or saved with CRM active.
            if (!Singleton.GetInstance.GetCrmActif)
                this.chxDateSuivi.Enabled = false;
            labSuivi.Visible = false;
            chxProchainSuivi.Visible = false;

            // Vider les champs
            this.txtDateFermeture.ResetText();
            this.txtDateOuverture.ResetText();
            this.txtDateEnTransit.ResetText();

            // The handler is detached while the date and text are reset, so this programmatic
            // change does not mark the empty form as modified. ViderChamps and
            // txtNumero_Validating repeat the same detach, set, reattach pattern.
            this.chxDateSuivi.txtDate.TextChanged -= TextChangedEvent;
            this.chxDateSuivi.Date = DateTime.Now;
            this.chxDateSuivi.txtDate.Text = String.Empty;
            this.chxDateSuivi.txtDate.TextChanged += TextChangedEvent;

            this.chxProchainSuivi.txtDate.TextChanged -= TextChangedEvent;
            this.chxProchainSuivi.Date = DateTime.Now;
            this.chxProchainSuivi.txtDate.Text = String.Empty;
            this.chxProchainSuivi.txtDate.TextChanged += TextChangedEvent;
            
            
            // Users without the cost permission see neither the unit cost nor the line total. The
            // values are still produced in dgvProduit_CellValueNeeded, but their columns are
            // hidden.
            if (Auth.Usager.Permissions.VoirCoutProduits == false)
            {
                ColCout.Visible = false;
                ColTotal.Visible = false;
            }
        }

        /// <summary>
        /// Vider les champs.
        /// </summary>
        private void ViderChamps(string num)
        {
            // Puts the screen back to a blank slip but keeps num in txtNumero. This lets
            // txtNumero_Validating wipe the previous slip and still parse the typed number.
            this.txtNumero.Text = num;
            this.txtClient.ResetText();
            this.txtDateFermeture.ResetText();
            this.txtDateOuverture.ResetText();
            this.txtDateEnTransit.ResetText();
            // Restores the designer defaults for status and return mode. These assignments raise
            // CheckedChangedEvent, and the resets below raise TextChangedEvent.
            this.radOuvert.Checked = true;
            this.chxDateSuivi.txtDate.TextChanged -= TextChangedEvent;
            this.chxDateSuivi.Date = DateTime.Now;
            this.chxDateSuivi.txtDate.Text = String.Empty;
            this.chxDateSuivi.txtDate.TextChanged += TextChangedEvent;
            this.chxProchainSuivi.txtDate.TextChanged -= TextChangedEvent;
            this.chxProchainSuivi.Date = DateTime.Now;
            this.chxProchainSuivi.txtDate.Text = String.Empty;
            this.chxProchainSuivi.txtDate.TextChanged += TextChangedEvent;

            this.txtDescription.ResetText();
            this.txtFacture.ResetText();
            this.txtLivraisonAdresse1.ResetText();
            this.txtLivraisonAdresse2.ResetText();
            this.txtLivraisonAdresse3.ResetText();
            this.txtLivraisonNom.ResetText();
            this.txtVendeur.ResetText();
            this.txtUsager.ResetText();
            this.chkMemeInfo.Checked = false;
            this.txtTransporteur.ResetText();
            this.radTransport.Checked = true;

            // Clearing the notes grid and editor here means no note of the previous slip can be
            // saved against the next one.
            this.dgNotes.Rows.Clear();
            this.rtbNotes.ResetText();
            this.lblNomFichier.ResetText();
            this.txtTitre.ResetText();
            this.lblChemin.ResetText();

            this.lblAdresse1.ResetText();
            this.lblAdresse2.ResetText();
            this.lblAdresse3.ResetText();
            this.lblClient.ResetText();
            this.lblNom.ResetText();
            this.lblVendeur.ResetText();
            this.lblRepresentant.ResetText();

            // Grid rows and lstDetails are cleared together, so the virtual-mode grid never asks
            // for a row past the end of the list.
            this.dgvProduit.Rows.Clear();
            this.lstDetails = new List<RequisitionFournisseur.Detail>();

            // The flags are reset last because the assignments above went through the change
            // handlers, which set isModify and enable the actions. Moving this earlier would leave
            // a blank form that looks edited.
            this.isModify = false;
            this.qitmEnregistrer.Enabled = false;
            this.qitmImprimer.Enabled = false;
            this.qitmCourriel.Enabled = false;
            this.qitmEtiquette.Enabled = false;

            // With this null, the next Enregistrer inserts a new slip with a fresh number.
            this.requisitionEnCours = null;
        }

        /// <summary>
        /// Supprimer les TabStop de certains contrôles.
        /// </summary>
        private void SupprimerTabStop()
        {
            // Only the radio buttons lose their tab stop. This runs from
            // frmRequisitionFournisseur_Shown, once the form is displayed.
            radEnTransit.TabStop = false;
            radFerme.TabStop = false;
            radNotreCamion.TabStop = false;
            radOuvert.TabStop = false;
            radRepresentant.TabStop = false;
            radTransport.TabStop = false;
        }

        /// <summary>
        /// Changer une couleur lors de la saisie de texte dans les différents champs.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            // The BackColor reset above removes the highlight that failed validations put on a
            // field with Util.GetCouleurTextbox. Any edit also enables print, email and tag before
            // a save. Those actions read requisitionEnCours and lstDetails, not the fields.
            this.qitmEnregistrer.Enabled = true;
            this.qitmImprimer.Enabled = true;
            this.qitmCourriel.Enabled = true;
            this.qitmEtiquette.Enabled = true;
            this.isModify = true;
        }

        /// <summary>
        /// Same effect as TextChangedEvent for radio buttons, except that it touches no color and
        /// leaves the email action as it is.
        /// </summary>
        private void CheckedChangedEvent(object sender, EventArgs e)
        {
            this.qitmEnregistrer.Enabled = true;
            this.qitmImprimer.Enabled = true;
            this.qitmEtiquette.Enabled = true;
            this.isModify = true;
        }

        /// <summary>
        /// Remplir le datagrid "Liste des Notes"
        /// </summary>
        private void ListeNotes(int idrequisitionfournisseur)
        {
            // Fetches the notes of type BonRetourClient for the slip id. Each row keeps the title
            // in column 0 and the note id in hidden column 1, which the other note handlers read
            // back through CurrentRow or SelectedRows. Column 2 shows an attachment icon when the
            // note has a path and a pencil otherwise.
            List<Note_PJ> lstNotes = Singleton.GetInstance.GetDatabase.GetNotePj.GetListeNotes(idrequisitionfournisseur, Note_PJ.TypeNote.BonRetourClient);
            dgNotes.Rows.Clear();
            foreach (Note_PJ item in lstNotes)
            {
                // Rows.Add(1) appends one empty row and returns its index, which the following
                // lines fill.
                int NoLigne = dgNotes.Rows.Add(1);
                dgNotes.Rows[NoLigne].Cells[0].Value = item.titre;
                dgNotes.Rows[NoLigne].Cells[1].Value = item.idNote;
                Image value;
                if (item.path != "")
                {
                    value = Resources.page_attach;
                }
                else
                {
                    value = Resources.pencil;
                }
                dgNotes.Rows[NoLigne].Cells[2].Value = value;
            }
            // Clearing the selection and the current cell leaves CurrentRow null.
            // btnEnregistrerNote_Click and btnTrouverFichier_Click read that as "create a new
            // note". The editor is left in the same blank state that btnAjouterNote_Click
            // produces.
            dgNotes.ClearSelection();
            dgNotes.CurrentCell = null;
            txtTitre.Text = "";
            rtbNotes.Rtf = "";
            lblNomFichier.Text = "";
            lblChemin.Text = "";
            txtTitre.Visible = true;
            lblNomFichier.Visible = false;
            rtbNotes.Focus();
        }

        private void TraiterNotifActiviteComplete(int idactivite)
        {
            // Marks every still-unprocessed notification of the activity as processed by the
            // current user at the current time, and saves each one separately. An activity with no
            // such notification leaves nothing to do. Enregistrer calls this when a slip is saved
            // as closed.
            List<Notification> notifications = Singleton.GetInstance.GetDatabase.GetNotification.GetLstNotificationNonTraiteParIdActivite(idactivite);
            foreach (Notification notif in notifications)
            {
                notif.Traite = true;
                notif.TraitePar = Auth.Usager.Id;
                notif.DateTraite = DateTime.Now;
                notif.Update();
            }
        }

        /// <summary>
        /// Enregistrer un bon de retour client.
        /// </summary>
        /// <returns></returns>
        private bool Enregistrer()
        {
            // The checks run in order and stop at the first failure: the offending field is
            // highlighted and focused, and false is returned. The pickup block fails only when all
            // four of its fields are blank, so a single filled field, for example the name alone,
            // is enough.
            if (string.IsNullOrWhiteSpace(this.txtLivraisonNom.Text) && string.IsNullOrWhiteSpace(this.txtLivraisonAdresse1.Text) && string.IsNullOrWhiteSpace(this.txtLivraisonAdresse2.Text) && string.IsNullOrWhiteSpace(this.txtLivraisonAdresse3.Text))
            {
                string msg = "Le nom et adresse de livraison sont des champs obligatoires";
                if (Langue.IsAnglais()) msg = "Name and delivery address are mandatory fields";
                MessageBox.Show(msg, "Attention");
                this.txtLivraisonNom.BackColor = Util.GetCouleurTextbox;
                this.txtLivraisonNom.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.txtFacture.Text))
            {
                string msg = "La référence est obligatoire";
                if (Langue.IsAnglais()) msg = "The reference is mandatory";
                MessageBox.Show(msg, "Attention");
                this.txtFacture.BackColor = Util.GetCouleurTextbox;
                this.txtFacture.Focus();
                return false;
            }
            else
            {
                // A reference that is not a number leaves refe at 0, and 0 is what gets looked up.
                // A null result is reported as an invalid transaction.
                int refe = 0;
                try
                {
                    refe = Convert.ToInt32(txtFacture.Text.Trim());
                }
                catch (FormatException) { }

                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refe);

                if (transaction == null)
                {
                    string msg = "Veuillez sélectionner une transaction valide";
                    if (Langue.IsAnglais()) msg = "Please select a valid transaction";
                    MessageBox.Show(msg, "Attention");
                    this.txtFacture.BackColor = Util.GetCouleurTextbox;
                    this.txtFacture.Focus();
                    return false;
                }
                else if (requisitionEnCours != null && requisitionEnCours.IdTransaction > 0 && requisitionEnCours.IdTransaction != transaction.IdTransaction && lstDetails.Count > 0)
                {
                    string msg = "Vous devez d'abord supprimer les produits dans ce bon de retour avant de pouvoir changer la transaction";
                    if (Langue.IsAnglais()) msg = "You must first delete the products in this return slip before you can change the transaction";
                    MessageBox.Show(msg , "Attention");
                    this.qTabControl1.SelectedTab = this.qTabProduit;
                    this.txtFacture.BackColor = Util.GetCouleurTextbox;
                    this.txtFacture.Focus();
                    return false;
                }
                else
                {

                    // The AppStarting cursor is shown during the save. Every later return, whether
                    // it fails or succeeds, resets the cursor to Default.
                    this.Cursor = Cursors.AppStarting;

                    // The representative is the user typed in txtUsager when GetUsagerIndetermine
                    // finds one. Otherwise it is the logged-in user, and failing that the counter
                    // user.
                    Usager rep = null;
                    if (!string.IsNullOrWhiteSpace(this.txtUsager.Text))
                        rep = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsager.Text.Trim());

                    if (rep == null && Auth.Usager != null)
                        rep = Auth.Usager;
                    else if (rep == null && Auth.UsagerComptoir != null)
                        rep = Auth.UsagerComptoir;

                    // When a slip is loaded, this is the same object as requisitionEnCours, so the
                    // field assignments below change it in memory even if a later prompt cancels
                    // the save. A new slip gets id 0 and the next number from
                    // Parametre.GetProchainNoBonRetourClient.
                    RequisitionFournisseur requisition = this.requisitionEnCours;
                    bool isInsert = false;
                    // -1 marks a new slip. Otherwise this holds the loaded status as an integer,
                    // which is compared below against fixed values.
                    int statutprecedent = -1;

                    if (requisition == null)
                    {
                        requisition = new RequisitionFournisseur(0, Parametre.GetProchainNoBonRetourClient());
                        isInsert = true;
                    }
                    else
                    {
                        statutprecedent = (int)requisitionEnCours.Statut;
                    }

                    // The opening date is set to the current time when the slip is first saved.
                    if (isInsert)
                        requisition.DateOuverture = DateTime.Now;
                    // The description is stored trimmed and upper-cased. The pickup fields are
                    // only trimmed; their text boxes already force upper case while typing.
                    requisition.Description = this.txtDescription.Text.Trim().ToUpper();
                    requisition.ExpedieA1 = this.txtLivraisonNom.Text.Trim();
                    requisition.ExpedieA2 = this.txtLivraisonAdresse1.Text.Trim();
                    requisition.ExpedieA3 = this.txtLivraisonAdresse2.Text.Trim();
                    requisition.ExpedieA4 = this.txtLivraisonAdresse3.Text.Trim();
                    requisition.Transporteur = this.txtTransporteur.Text.Trim();
                    if (rep != null)
                        requisition.IdUsager = rep.Id;

                    // The designer and ViderChamps check radOuvert and radTransport by default, so
                    // each group has a checked radio. If none matched, the object would keep its
                    // earlier status or mode.
                    if (radOuvert.Checked) requisition.Statut = RequisitionFournisseur.Status.ouvert;
                    else if (radEnCours.Checked) requisition.Statut = RequisitionFournisseur.Status.encours; 
                    else if (radEnTransit.Checked) requisition.Statut = RequisitionFournisseur.Status.enTransit;
                    else if (radFerme.Checked) requisition.Statut = RequisitionFournisseur.Status.ferme;

                    if (radNotreCamion.Checked) requisition.ModeRetour = RequisitionFournisseur.ModeDeRetour.notreCamion;
                    else if (radRepresentant.Checked) requisition.ModeRetour = RequisitionFournisseur.ModeDeRetour.representant;
                    else if (radTransport.Checked) requisition.ModeRetour = RequisitionFournisseur.ModeDeRetour.transport;
                    // A carrier name is kept only with the transport mode. For example, choosing
                    // our truck with a carrier typed clears both the stored value and the box. The
                    // box reset raises TextChangedEvent, but isModify is cleared again further
                    // down.
                    if (requisition.ModeRetour != RequisitionFournisseur.ModeDeRetour.transport && !string.IsNullOrWhiteSpace(requisition.Transporteur))
                    {
                        requisition.Transporteur = string.Empty;
                        txtTransporteur.ResetText();
                    }

                    // Only one branch of this chain runs, chosen by the new status. A slip saved
                    // as closed whose previous status value is not 2, which includes a new slip at
                    // -1, gets the current time as closing date even if it already had one. When
                    // the previous value was 2, the date is filled only if missing. The
                    // in-progress date is stamped here only without CRM; with CRM it comes from
                    // the follow-up handling below.
                    if (requisition.Statut == RequisitionFournisseur.Status.ferme && statutprecedent != 2)
                    {
                        requisition.DateFermeture = DateTime.Now;
                    }
                    else if (requisition.Statut == RequisitionFournisseur.Status.ferme && requisition.DateFermeture == null)
                    {
                        requisition.DateFermeture = DateTime.Now;
                    }
                    else if (requisition.Statut == RequisitionFournisseur.Status.enTransit && requisition.DateEnTransit == null)
                    {
                        requisition.DateEnTransit = DateTime.Now;
                    }
                    else if (!Singleton.GetInstance.GetCrmActif && requisition.Statut == RequisitionFournisseur.Status.encours && requisition.DateEnCours == null)
                    {
                        requisition.DateEnCours = DateTime.Now;
                    }
                    // Runs after the chain. An existing slip saved in transit whose previous
                    // status value is neither -1 nor 1 gets a fresh transit date, replacing any
                    // date the chain just set. A new slip keeps the chain's value. A previous
                    // value of 1 keeps whatever transit date the slip had.
                    if (statutprecedent != -1 && statutprecedent != 1 && requisition.Statut == RequisitionFournisseur.Status.enTransit)
                    {
                        requisition.DateEnTransit = DateTime.Now;
                    }
                    // transaction was checked non-null above, so the slip takes the id of the
                    // transaction that matches the current reference.
                    if (transaction != null)
                        requisition.IdTransaction = transaction.IdTransaction;

                    // With CRM, the follow-up date picker is re-enabled only for the in-progress
                    // status. Activity dates are settled before the slip is inserted or updated,
                    // so declining a proposed date, or entering a past next-follow-up date,
                    // returns before anything is written.
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        this.chxDateSuivi.Enabled = false;

                        // Id zero means the slip has not been inserted yet. This branch follows
                        // the same date rules as the update branch below, then calls Insert and
                        // logs the creation on the transaction.
                        if (requisition.IdRequisitionFournisseur == 0)
                        {
                            if (requisition.Statut == RequisitionFournisseur.Status.encours)
                            {
                                chxDateSuivi.Enabled = true;
                                Activite ac = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisitionFournisseur, (int)Activite.Category.suivi, (int)Activite.TypeActivite.bonRetourClient);
                                // The date in chxDateSuivi is used only when its text is filled,
                                // it is not DateTime.MinValue and it is today or later. Otherwise
                                // a date is proposed.
                                if (!String.IsNullOrWhiteSpace(this.chxDateSuivi.txtDate.Text) && this.chxDateSuivi.Date != DateTime.MinValue && this.chxDateSuivi.Date >= DateTime.Now.Date)
                                {
                                    requisition.DateEnCours = this.chxDateSuivi.Date;
                                    if (ac != null)
                                    {
                                        ac.DateDu = this.chxDateSuivi.Date;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    // Proposed date = now plus NbrJoursAffEnCoursReq days from the
                                    // CRM parameters; with 7, a save on day D proposes D+7.
                                    // Answering No aborts the whole save with false.
                                    DateTime date = DateTime.Now.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnCoursReq);
                                    string msg = "La nouvelle date de suivi pour le statut en cours sera le " + date.ToShortDateString() + ". Désirez-vous continuer avec cette date?";
                                    if (Langue.IsAnglais())
                                        msg = "The new follow-up date would be on " + date.ToShortDateString() + ". Would you like to continue with this date?";
                                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    {
                                        this.Cursor = Cursors.Default;
                                        return false;
                                    }
                                    requisition.DateEnCours = date;
                                    if (ac != null)
                                    {
                                        ac.DateDu = date;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                if (ac != null)
                                    ac.Update();
                            }
                            else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                            {
                                Activite ac = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisitionFournisseur, (int)Activite.Category.suivi, (int)Activite.TypeActivite.bonRetourClient);
                                // While the next-follow-up picker is shown, a date before today
                                // blocks the save. A valid date becomes the activity's due date.
                                // Otherwise the due date is the transit date plus
                                // NbrJoursAffEnTransitReq days, or null when the previous status
                                // value is 1.
                                if (!String.IsNullOrWhiteSpace(this.chxProchainSuivi.txtDate.Text) && this.chxProchainSuivi.Date < DateTime.Now.Date && this.labSuivi.Visible)
                                {
                                    string msg = Langue.IsAnglais() ? "You cannot select a date for the next follow-up that is lower than today's date" : "Vous ne pouvez pas sélectionner une date de prochain suivi inférieur à la date du jour";
                                    MessageBox.Show(msg, "Attention");
                                    this.Cursor = Cursors.Default;
                                    return false;
                                }
                                if (!String.IsNullOrWhiteSpace(this.chxProchainSuivi.txtDate.Text) && this.chxProchainSuivi.Date != DateTime.MinValue && this.chxProchainSuivi.Date >= DateTime.Now.Date)
                                {
                                    if (ac != null)
                                    {
                                        ac.DateDu = this.chxProchainSuivi.Date;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    if (ac != null)
                                    {
                                        if (statutprecedent != 1)
                                        {
                                            if (!requisition.DateEnTransit.HasValue)
                                                requisition.DateEnTransit = DateTime.Now.Date;
                                            // Example: a transit date D and a parameter of 5 give
                                            // a due date of D+5. In this branch a missing transit
                                            // date is set to today at midnight.
                                            ac.DateDu = requisition.DateEnTransit.Value.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                                        }
                                        else
                                            ac.DateDu = null;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                // The due date found or computed is shown in chxProchainSuivi
                                // before the activity is written.
                                if (ac != null)
                                {
                                    if (ac.DateDu.HasValue)
                                        this.chxProchainSuivi.Date = ac.DateDu.Value;
                                    ac.Update();
                                }
                            }
                            // After Insert, the slip's number and opening date are copied to the
                            // screen.
                            requisition.Insert();
                            this.txtNumero.Text = requisition.Numero.ToString();
                            this.txtDateOuverture.Text = requisition.DateOuverture.ToLongDateString();

                            // When a transaction is linked, an entry is added to its tracking
                            // history. It records the current user, the requisitionClient action,
                            // the transaction's branch, and a comment made of "# " and the slip
                            // number, for example "# 42" for slip 42.
                            if (requisition.IdTransaction > 0)
                            {
                                SuiviTransaction.Entete suitrs = new SuiviTransaction.Entete(DateTime.Now, requisition.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.requisitionClient, Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(requisition.IdTransaction));
                                suitrs.Commentaire = "# " + requisition.Numero.ToString();
                                suitrs.Insert();
                            }
                        }
                        else
                        {
                            // Existing slip with CRM: the same date rules as the new-slip branch,
                            // followed by Update. For the transit status, the past-date check runs
                            // before the activity is fetched.
                            if (requisition.Statut == RequisitionFournisseur.Status.encours)
                            {
                                chxDateSuivi.Enabled = true;
                                Activite ac = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisitionFournisseur, (int)Activite.Category.suivi, (int)Activite.TypeActivite.bonRetourClient);
                                if (!String.IsNullOrWhiteSpace(this.chxDateSuivi.txtDate.Text) && this.chxDateSuivi.Date != DateTime.MinValue && this.chxDateSuivi.Date >= DateTime.Now.Date)
                                {
                                    requisition.DateEnCours = this.chxDateSuivi.Date;
                                    if (ac != null)
                                    {
                                        ac.DateDu = this.chxDateSuivi.Date;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    DateTime date = DateTime.Now.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnCoursReq);
                                    string msg = "La nouvelle date de suivi pour le statut en cours sera le " + date.ToShortDateString() + ". Désirez-vous continuer avec cette date?";
                                    if (Langue.IsAnglais())
                                        msg = "The new follow-up date would be on " + date.ToShortDateString() + ". Would you like to continue with this date?";
                                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    {
                                        this.Cursor = Cursors.Default;
                                        return false;
                                    }
                                    requisition.DateEnCours = date;
                                    if (ac != null)
                                    {
                                        ac.DateDu = date;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                if (ac != null)
                                    ac.Update();
                            }
                            else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                            {
                                if (!String.IsNullOrWhiteSpace(this.chxProchainSuivi.txtDate.Text) && this.chxProchainSuivi.Date < DateTime.Now.Date && this.labSuivi.Visible)
                                {
                                    string msg = Langue.IsAnglais() ? "You cannot select a date for the next follow-up that is lower than today's date" : "Vous ne pouvez pas sélectionner une date de prochain suivi inférieur à la date du jour";
                                    MessageBox.Show(msg, "Attention");
                                    this.Cursor = Cursors.Default;
                                    return false;
                                }
                                Activite ac = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisitionFournisseur, (int)Activite.Category.suivi, (int)Activite.TypeActivite.bonRetourClient);
                                if (!String.IsNullOrWhiteSpace(this.chxProchainSuivi.txtDate.Text) && this.chxProchainSuivi.Date != DateTime.MinValue && this.chxProchainSuivi.Date >= DateTime.Now.Date)
                                {
                                    if (ac != null)
                                    {
                                        ac.DateDu = this.chxProchainSuivi.Date;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    if (ac != null)
                                    {
                                        if (statutprecedent != 1)
                                        {
                                            // Unlike the new-slip branch, a missing transit date
                                            // is set here to the current time, time of day
                                            // included.
                                            if (!requisition.DateEnTransit.HasValue)
                                                requisition.DateEnTransit = DateTime.Now;
                                            ac.DateDu = requisition.DateEnTransit.Value.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                                        }
                                        else
                                            ac.DateDu = null;
                                        ac.DateModification = DateTime.Now;
                                    }
                                }
                                if (ac != null)
                                {
                                    if (ac.DateDu.HasValue)
                                        this.chxProchainSuivi.Date = ac.DateDu.Value;
                                    ac.Update();
                                }
                            }
                            // Update writes the slip whatever its status; statuses other than in
                            // progress and in transit just skip the activity date handling above.
                            requisition.Update();
                        }
                    }
                    else
                    {
                        // Without CRM, only the slip is written, plus the transaction tracking
                        // entry on insert. The tracking action in this branch is requisition
                        // rather than requisitionClient.
                        if (isInsert)
                        {
                            requisition.Insert();
                            txtNumero.Text = requisition.Numero.ToString();
                            txtDateOuverture.Text = requisition.DateOuverture.ToLongDateString();

                            if (requisition.IdTransaction > 0)
                            {
                                SuiviTransaction.Entete suitrs = new SuiviTransaction.Entete(DateTime.Now, requisition.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.requisition, Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(requisition.IdTransaction));
                                suitrs.Commentaire = "# " + requisition.Numero.ToString();
                                suitrs.Insert();
                            }
                        }
                        else
                            requisition.Update();
                    }

                    // The screen shows the dates the object now holds. A date already displayed is
                    // left as it is when the object has none.
                    if (requisition.DateFermeture != null)
                        txtDateFermeture.Text = requisition.DateFermeture.Value.ToLongDateString();
                    if (requisition.DateEnCours != null)
                        chxDateSuivi.Date = requisition.DateEnCours.Value;
                    if (requisition.DateEnTransit != null)
                        txtDateEnTransit.Text = requisition.DateEnTransit.Value.ToLongDateString();

                    // The next-follow-up picker is visible only for a slip in transit with CRM
                    // active. Its visibility also arms the past-date check on the next save.
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                        {
                            labSuivi.Visible = true;
                            chxProchainSuivi.Visible = true;
                        }
                        else
                        {
                            labSuivi.Visible = false;
                            chxProchainSuivi.Visible = false;
                        }
                    }

                    // From here on the slip counts as saved: navigation, notes, printing and the
                    // line import below use this object.
                    this.requisitionEnCours = requisition;

                    // On insert, the representative resolved above is written back, so the label
                    // and box show who owns the slip.
                    if (isInsert)
                    {
                        this.lblRepresentant.Text = rep.NomComplet();
                        this.txtUsager.Text = rep.NomUsager;
                    }

                    // Only save is disabled here; print, email and tag keep whatever state the
                    // change handlers gave them.
                    this.qitmEnregistrer.Enabled = false;
                    isModify = false;

                    // CRM activity sync. A newly inserted slip first gets a follow-up activity of
                    // type bonRetourClient. It is tied to the transaction's client when one is
                    // linked and to client 0 otherwise, and a creation note is attached. Status
                    // mapping: closed gives complete with no due date, in progress gives enCours,
                    // in transit gives entransit with a due date of transit date plus
                    // NbrJoursAffEnTransitReq days, anything else gives ouvert.
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        if (isInsert && requisition.IdTransaction > 0)
                        {
                            Transaction util = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                            Activite activite = new Activite(0, requisition.IdRequisitionFournisseur, util.IdClient, Activite.Category.suivi,
                                Activite.Status.enCours, Activite.TypeActivite.bonRetourClient, DateTime.Now, rep.Id);

                            if (requisition.Statut == RequisitionFournisseur.Status.ferme)
                            {
                                activite.Statut = Activite.Status.complete;
                                activite.DateDu = null;
                            }
                            else if (requisition.Statut == RequisitionFournisseur.Status.encours)
                                activite.Statut = Activite.Status.enCours;
                            else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                                activite.Statut = Activite.Status.entransit;
                            else
                                activite.Statut = Activite.Status.ouvert;

                            if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                            {
                                if (!requisition.DateEnTransit.HasValue)
                                    requisition.DateEnTransit = DateTime.Now;
                                activite.DateDu = requisition.DateEnTransit.Value.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                                this.chxProchainSuivi.Date = activite.DateDu.Value;
                            }
                            // The note body records the creation day and is stored upper-cased,
                            // both on the activity and in a Note tied to the new activity id. The
                            // activity must therefore be inserted before the note.
                            string body = String.Empty;
                            if (Langue.IsAnglais())
                                body = "Customer merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                            else
                                body = "Bon de retour client créé le " + DateTime.Now.Date.ToShortDateString();
                            activite.Details_note = body.ToUpper();
                            activite.Insert();

                            Note note = new Note(0, Auth.Usager.Id, String.Empty, body.ToUpper(), DateTime.Now, Note.Type.note, false, activite.IdActivite, activite.DateDu, activite.Statut, activite.Categorie);
                            note.Statut = true;
                            note.Insert();
                        }
                        else if (isInsert)
                        {
                            Transaction util = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                            Activite activite = new Activite(0, requisition.IdRequisitionFournisseur, 0, Activite.Category.suivi,
                                Activite.Status.enCours, Activite.TypeActivite.bonRetourClient, DateTime.Now, rep.Id);

                            if (requisition.Statut == RequisitionFournisseur.Status.ferme)
                            {
                                activite.Statut = Activite.Status.complete;
                                activite.DateDu = null;
                            }
                            else if (requisition.Statut == RequisitionFournisseur.Status.encours)
                                activite.Statut = Activite.Status.enCours;
                            else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                                activite.Statut = Activite.Status.entransit;
                            else
                                activite.Statut = Activite.Status.ouvert;

                            if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                            {
                                if (!requisition.DateEnTransit.HasValue)
                                    requisition.DateEnTransit = DateTime.Now;
                                activite.DateDu = requisition.DateEnTransit.Value.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                                this.chxProchainSuivi.Date = activite.DateDu.Value;
                            }
                            string body = String.Empty;
                            if (Langue.IsAnglais())
                                body = "Customer merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                            else
                                body = "Bon de retour client créé le " + DateTime.Now.Date.ToShortDateString();
                            activite.Details_note = body.ToUpper();
                            activite.Insert();

                            Note note = new Note(0, Auth.Usager.Id, String.Empty, body.ToUpper(), DateTime.Now, Note.Type.note, false, activite.IdActivite, activite.DateDu, activite.Statut, activite.Categorie);
                            note.Statut = true;
                            note.Insert();
                        }

                        // On every CRM save, the slip's activities are then brought in line with
                        // its status and representative. They are located through the slip's
                        // follow-up activity; when none is found, a new one is created, so a slip
                        // without an activity gets one here.
                        if (requisition.IdTransaction > 0)
                        {
                            Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                            Activite ac = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisitionFournisseur, (int)Activite.Category.suivi, (int)Activite.TypeActivite.bonRetourClient);
                            List<Activite> activities = new List<Activite>();
                            if (ac != null)
                            {
                                activities = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(ac.IdClient, requisition.IdRequisitionFournisseur, (int)Activite.TypeActivite.bonRetourClient);
                            }
                            if (activities.Count > 0)
                            {
                                foreach (Activite activite in activities)
                                {
                                    // Each activity moves to the transaction's current client and
                                    // to the representative. Closing completes it, clears its due
                                    // date and processes its pending notifications. The open
                                    // status also clears the due date, while the in-progress and
                                    // transit statuses keep it.
                                    activite.IdClient = transac.IdClient;
                                    activite.IdUsager = rep.Id;

                                    if (requisition.Statut == RequisitionFournisseur.Status.ferme)
                                    {
                                        activite.Statut = Activite.Status.complete;
                                        activite.DateDu = null;
                                        TraiterNotifActiviteComplete(activite.IdActivite);
                                    }
                                    else if (requisition.Statut == RequisitionFournisseur.Status.encours)
                                        activite.Statut = Activite.Status.enCours;
                                    else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                                    {
                                        activite.Statut = Activite.Status.entransit;
                                    }
                                    else
                                    {
                                        activite.Statut = Activite.Status.ouvert;
                                        activite.DateDu = null;
                                    }
                                    activite.DateModification = DateTime.Now;
                                    activite.Update();
                                }
                            }
                            else
                            {
                                // No activity found: one is created as on insert, but no transit
                                // due date is computed, and the creation note gets a null due
                                // date.
                                Transaction util = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                                Activite activite = new Activite(0, requisition.IdRequisitionFournisseur, util.IdClient, Activite.Category.suivi,
                                    Activite.Status.enCours, Activite.TypeActivite.bonRetourClient, DateTime.Now, rep.Id);

                                if (requisition.Statut == RequisitionFournisseur.Status.ferme)
                                {
                                    activite.Statut = Activite.Status.complete;
                                    activite.DateDu = null;
                                }
                                else if (requisition.Statut == RequisitionFournisseur.Status.encours)
                                    activite.Statut = Activite.Status.enCours;
                                else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                                {
                                    activite.Statut = Activite.Status.entransit;
                                }
                                else
                                {
                                    activite.Statut = Activite.Status.ouvert;
                                    activite.DateDu = null;
                                }
                                string body = String.Empty;
                                if (Langue.IsAnglais())
                                    body = "Customer merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                                else
                                    body = "Bon de retour client créé le " + DateTime.Now.Date.ToShortDateString();
                                activite.Details_note = body.ToUpper();
                                activite.Insert();

                                Note note = new Note(0, Auth.Usager.Id, String.Empty, body.ToUpper(), DateTime.Now, Note.Type.note, false, activite.IdActivite, null, activite.Statut, activite.Categorie);
                                note.Statut = true;
                                note.Insert();
                            }
                        }
                        else
                        {
                            // No transaction linked: the same update-or-create logic, with client
                            // 0 on every activity.
                            Activite ac = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisitionFournisseur, (int)Activite.Category.suivi, (int)Activite.TypeActivite.bonRetourClient);
                            List<Activite> activities = new List<Activite>();
                            if (ac != null)
                            {
                                activities = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(ac.IdClient, requisition.IdRequisitionFournisseur, (int)Activite.TypeActivite.bonRetourClient);
                            }
                            if (activities.Count > 0)
                            {
                                foreach (Activite activite in activities)
                                {
                                    activite.IdClient = 0;
                                    activite.IdUsager = rep.Id;

                                    if (requisition.Statut == RequisitionFournisseur.Status.ferme)
                                    {
                                        activite.Statut = Activite.Status.complete;
                                        activite.DateDu = null;
                                        TraiterNotifActiviteComplete(activite.IdActivite);
                                    }
                                    else if (requisition.Statut == RequisitionFournisseur.Status.encours)
                                        activite.Statut = Activite.Status.enCours;
                                    else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                                    {
                                        activite.Statut = Activite.Status.entransit;
                                    }
                                    else
                                    {
                                        activite.Statut = Activite.Status.ouvert;
                                        activite.DateDu = null;
                                    }
                                    activite.DateModification = DateTime.Now;
                                    activite.Update();
                                }
                            }
                            else
                            {
                                Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                                Activite activite = new Activite(0, requisition.IdRequisitionFournisseur, 0, Activite.Category.suivi,
                                    Activite.Status.enCours, Activite.TypeActivite.bonRetourClient, DateTime.Now, rep.Id);

                                if (requisition.Statut == RequisitionFournisseur.Status.ferme)
                                {
                                    activite.Statut = Activite.Status.complete;
                                    activite.DateDu = null;
                                }
                                else if (requisition.Statut == RequisitionFournisseur.Status.encours)
                                    activite.Statut = Activite.Status.enCours;
                                else if (requisition.Statut == RequisitionFournisseur.Status.enTransit)
                                {
                                    activite.Statut = Activite.Status.entransit;
                                }
                                else
                                {
                                    activite.Statut = Activite.Status.ouvert;
                                    activite.DateDu = null;
                                }
                                string body = String.Empty;
                                if (Langue.IsAnglais())
                                    body = "Customer merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                                else
                                    body = "Bon de retour client créé le " + DateTime.Now.Date.ToShortDateString();
                                activite.Details_note = body.ToUpper();
                                activite.Insert();

                                Note note = new Note(0, Auth.Usager.Id, String.Empty, body.ToUpper(), DateTime.Now, Note.Type.note, false, activite.IdActivite, null, activite.Statut, activite.Categorie);
                                note.Statut = true;
                                note.Insert();
                            }
                        } 
                    }

                    // Pending transaction lines are copied only on the first insert, all on one
                    // connection opened once. requisitionEnCours was assigned above, so the new
                    // slip id is available. Clearing detailsTransac afterwards stops later saves
                    // from copying the lines again, and the Products tab is shown with the
                    // refreshed grid.
                    if (detailsTransac != null && detailsTransac.Count > 0 && isInsert)
                    {
                        Connexion connexion = new Connexion();
                        connexion.MySqlCommande.Connection.Open();

                        foreach (Transaction.Detail de in detailsTransac)
                        {
                            RequisitionFournisseur.Detail det = new RequisitionFournisseur.Detail(0, requisitionEnCours.IdRequisitionFournisseur, de.IdLigneTransaction, 0);
                            det.Insert(connexion.MySqlCommande);
                        }
                        RemplirTblDetail();

                        connexion.MySqlCommande.Connection.Close();
                        connexion.Dispose();
                        this.detailsTransac = null;
                        this.qTabControl1.SelectedTab = qTabProduit;
                    }
                    // Removes any error highlight left on the reference field by an earlier failed
                    // attempt.
                    txtFacture.BackColor = SystemColors.Window;
                    this.Cursor = Cursors.Default;
                    return true;
                }
            }
        }

        /// <summary>
        /// Remplir le tableau des produits pour un bon de retour client.
        /// </summary>
        private void RemplirTblDetail()
        {
            // Without a slip there is nothing to read, and the grid is left as it is.
            if (this.requisitionEnCours == null)
                return;

            this.Cursor = Cursors.AppStarting;
            dgvProduit.Rows.Clear();

            // The list is replaced from the database, so line objects obtained earlier are no
            // longer the ones the grid shows.
            this.lstDetails = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetLstDtlParIdRequisitionFournisseurPourAffichage(this.requisitionEnCours.IdRequisitionFournisseur);

            // Rows.Add(int) requires a count of at least one, hence the guard; an empty slip just
            // leaves the grid cleared. Only the row count is set here, because cell values come
            // from dgvProduit_CellValueNeeded.
            if (lstDetails.Count > 0)
            {
                dgvProduit.Rows.Add(lstDetails.Count);
            }

            dgvProduit.ClearSelection();

            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Evènements
        /// <summary>
        /// Supprimer les TabStop de certains contrôles pour éviter qu'il marque un point lorsque la fenêtre est rafraichie.
        /// Seulement une fois après le show.
        /// </summary>
        private void frmRequisitionFournisseur_Shown(object sender, EventArgs e)
        {
            // Runs once when the form is first shown; focus starts on the slip number.
            SupprimerTabStop();

            this.txtNumero.Focus();
        }

        /// <summary>
        /// Fermer la fenêtre actuelle.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Validation avant de fermer la fenêtre.
        /// </summary>
        private void frmRequisitionFournisseur_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved edits prompt before closing. Yes saves, and cancels the close if the save
            // fails; No closes and discards the edits.
            if (isModify)
            {
                string msg = "Certaines modifications ont été apporté au bon de retour en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais()) msg = "Some changes were made to the current return slip. Do you want to save?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Only clears the error highlight. Typing a number does not mark the form modified,
        /// because the load happens on Validating.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Validation lors du changement de focus du txtNumero.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            // Modified is true only when the user edited the box or a caller set it. Leaving the
            // box unchanged therefore does not reload the slip and wipe the screen.
            if (!txtNumero.Modified)
                return;

            if (isModify)
            {
                string msg = "Certaines modifications ont été apporté au bon de retour en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais()) msg = "Some changes were made to the current return slip. Do you want to save?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // A failed save keeps the current slip on screen and skips the load.
                    if (!Enregistrer())
                        return;
                }
            }

            // Lines pending from the transaction constructor belong to the slip being left, so
            // they are dropped.
            this.detailsTransac = null;

            if (string.IsNullOrWhiteSpace(this.txtNumero.Text))
            {
                this.ViderChamps(string.Empty);
            }
            else
            {
                // The screen is cleared first, keeping the typed number, so nothing from the
                // previous slip survives a failed lookup.
                this.ViderChamps(this.txtNumero.Text);

                int numero = 0;
                try
                {
                    // A number that does not parse is highlighted and the screen stays blank.
                    numero = Convert.ToInt32(this.txtNumero.Text);
                }
                catch (FormatException)
                {
                    this.txtNumero.BackColor = Util.GetCouleurTextbox;
                    this.txtNumero.Focus();
                    this.txtNumero.SelectAll();
                    return;
                }

                RequisitionFournisseur req = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParNum(numero);
                if (req == null)
                {
                    this.txtNumero.BackColor = Util.GetCouleurTextbox;
                    this.txtNumero.Focus();
                    this.txtNumero.SelectAll();
                }
                else
                {
                    // The seller comes from the linked transaction, while the representative is
                    // the user stored on the slip.
                    this.Cursor = Cursors.AppStarting;
                    Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(req.IdTransaction);

                    Usager usage = transac != null ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transac.IdUsagerVendeur) : null;
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(req.IdUsager);

                    if (usager != null)
                    {
                        lblRepresentant.Text = usager.NomComplet();
                        txtUsager.Text = usager.NomUsager;
                    }



                    // The reference is set and its validation called directly, which fills the
                    // client, seller and address labels; the seller is then written again from the
                    // same transaction. These assignments raise TextChangedEvent, which enables
                    // print, email and tag; isModify and save are reset at the end.
                    if (transac != null)
                    {
                        this.txtFacture.Text = transac.Reference.ToString();
                        this.txtFacture_Validating(null, null);
                    }

                    if (usage != null)
                    {
                        txtVendeur.Text = usage.NoVendeur;
                        lblVendeur.Text = usage.NomUsager;
                    }

                    txtLivraisonNom.Text = req.ExpedieA1;
                    this.txtLivraisonAdresse1.Text = req.ExpedieA2;
                    this.txtLivraisonAdresse2.Text = req.ExpedieA3;
                    this.txtLivraisonAdresse3.Text = req.ExpedieA4;

                    txtDateOuverture.Text = req.DateOuverture.ToLongDateString();

                    if (req.DateFermeture != null)
                        txtDateFermeture.Text = req.DateFermeture.Value.ToLongDateString();

                    if (req.DateEnCours != null)
                    {
                        // Detached so that loading the stored in-progress date does not mark the
                        // form modified.
                        chxDateSuivi.txtDate.TextChanged -= TextChangedEvent;
                        chxDateSuivi.Date = req.DateEnCours.Value;
                        chxDateSuivi.txtDate.TextChanged += TextChangedEvent;
                    }

                    if (req.DateEnTransit != null)
                        txtDateEnTransit.Text = req.DateEnTransit.Value.ToLongDateString();

                    this.txtDescription.Text = req.Description;
                    this.txtTransporteur.Text = req.Transporteur;

                    // A status or return mode outside the listed values leaves the radios as
                    // ViderChamps set them: open and transport.
                    switch (req.Statut)
                    {
                        case RequisitionFournisseur.Status.enTransit:
                            radEnTransit.Checked = true;
                            break;
                        case RequisitionFournisseur.Status.ferme:
                            this.radFerme.Checked = true;
                            break;
                        case RequisitionFournisseur.Status.ouvert:
                            this.radOuvert.Checked = true;
                            break;
                        case RequisitionFournisseur.Status.encours:
                            this.radEnCours.Checked = true;
                            break;
                        default:
                            break;
                    }
                    switch (req.ModeRetour)
                    {
                        case RequisitionFournisseur.ModeDeRetour.notreCamion:
                            this.radNotreCamion.Checked = true;
                            break;
                        case RequisitionFournisseur.ModeDeRetour.representant:
                            this.radRepresentant.Checked = true;
                            break;
                        case RequisitionFournisseur.ModeDeRetour.transport:
                            this.radTransport.Checked = true;
                            break;
                        default:
                            break;
                    }

                    // The notes are listed while requisitionEnCours is still null from
                    // ViderChamps. The SelectionChanged events raised by clearing the grid
                    // therefore stop at their null check. The slip is assigned right after.
                    this.ListeNotes(req.IdRequisitionFournisseur);
                    this.requisitionEnCours = req;

                    // With CRM, a slip in transit shows the next-follow-up picker, filled with its
                    // activity's due date when there is one. Only an in-progress slip can edit the
                    // follow-up date.
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        if (req.Statut == RequisitionFournisseur.Status.enTransit)
                        {
                            chxProchainSuivi.Visible = true;
                            labSuivi.Visible = true;
                            Activite ac = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, req.IdRequisitionFournisseur, (int)Activite.Category.suivi, (int)Activite.TypeActivite.bonRetourClient);
                            if (ac != null && ac.DateDu.HasValue)
                            {
                                this.chxProchainSuivi.Date = ac.DateDu.Value;
                            }
                        }
                        else
                        {
                            chxProchainSuivi.Visible = false;
                            labSuivi.Visible = false;
                        }
                        if (req.Statut == RequisitionFournisseur.Status.encours)
                        {
                            chxDateSuivi.Enabled = true;
                        }
                        else
                        {
                            chxDateSuivi.Enabled = false;
                        }
                    }


                    // Must run after requisitionEnCours is assigned, because RemplirTblDetail
                    // reads its id and does nothing when it is null.
                    this.RemplirTblDetail();

                    this.qitmEnregistrer.Enabled = false;

                    // Cleared last because every field assignment above went through the change
                    // handlers.
                    this.isModify = false;

                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void chkMemeInfo_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, copies the pickup name and address from the transaction in txtFacture.
            // A non-numeric reference returns and leaves the box checked. An unknown reference
            // unchecks the box, which raises this handler again with nothing to do. Unchecking
            // leaves the copied text in place.
            if (chkMemeInfo.Checked)
            {
                int refe = 0;
                try
                {
                    refe = Convert.ToInt32(txtFacture.Text.Trim());
                }
                catch (FormatException) { return; }
                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refe);
                if (transaction == null)
                {
                    chkMemeInfo.Checked = false;
                }
                else
                {
                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);


                    // Companies use the name alone; other clients use first name, a space, then
                    // name. The first two address boxes prefer the transaction's shipping lines
                    // and fall back to the client file. The fallback for the second box reads
                    // city, comma, province, space, country. The postal code goes into the third
                    // box only when both shipping lines are blank; otherwise that box keeps its
                    // text.
                    txtLivraisonNom.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                    if (string.IsNullOrWhiteSpace(transaction.ExpedieA1))
                        this.txtLivraisonAdresse1.Text = client.Adresse;
                    else
                        this.txtLivraisonAdresse1.Text = transaction.ExpedieA1;

                    if (string.IsNullOrWhiteSpace(transaction.ExpedieA2))
                        this.txtLivraisonAdresse2.Text = client.Ville + ", " + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + " " + Singleton.GetInstance.GetDatabase.GetPays.GetNomPays(client.IdPays);
                    else
                        this.txtLivraisonAdresse2.Text = transaction.ExpedieA2;

                    if (string.IsNullOrWhiteSpace(transaction.ExpedieA1) && string.IsNullOrWhiteSpace(transaction.ExpedieA2))
                        this.txtLivraisonAdresse3.Text = client.CodePostal;
                }
            }
        }

        private void txtFacture_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the transaction search, like the magnifier button.
            if (e.KeyCode == Keys.F1)
                btnRechercheTransaction_Click(null, null);
        }

        private void btnRechercheTransaction_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction rech = new frmRechercheTransaction(false, false);
            rech.ShowDialog();
            // A positive IdTransactionSelectionne means the user picked a transaction. Its
            // reference is put in the box and validated the same way as typed text.
            if (rech.IdTransactionSelectionne > 0)
            {
                this.txtFacture.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(rech.IdTransactionSelectionne).ToString();
                this.txtFacture_Validating(null, null);
            }
        }

        /// <summary>
        /// Validation lors du changement de focus du txtFacture.
        /// </summary>
        private void txtFacture_Validating(object sender, CancelEventArgs e)
        {
            // Fills the client, seller and read-only address labels from the transaction whose
            // reference is typed. The handler never sets e.Cancel and never reads its arguments,
            // so focus can leave even after an error, and other methods call it with nulls.
            if (string.IsNullOrWhiteSpace(this.txtFacture.Text))
            {
                this.txtClient.ResetText();
                this.lblClient.ResetText();
            }
            else
            {
                int refe = 0;
                try
                {
                    refe = Convert.ToInt32(this.txtFacture.Text.Trim());
                }
                catch (FormatException)
                {
                    this.txtFacture.BackColor = Util.GetCouleurTextbox;
                    this.txtFacture.Focus();
                    this.txtFacture.SelectAll();
                    this.txtClient.ResetText();
                    this.lblClient.ResetText();
                    return;
                }

                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refe);
                if (transaction != null)
                {
                    // Same name and address rules as chkMemeInfo_CheckedChanged, but written to
                    // the read-only labels instead of the pickup boxes.
                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
                    this.txtClient.Text = client.Numero;
                    this.lblClient.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;

                    Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerVendeur);
                    this.txtVendeur.Text = vendeur.NoVendeur;
                    lblVendeur.Text = vendeur.NomUsager;


                    lblNom.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                    if (string.IsNullOrWhiteSpace(transaction.ExpedieA1))
                        this.lblAdresse1.Text = client.Adresse;
                    else
                        this.lblAdresse1.Text = transaction.ExpedieA1;

                    if (string.IsNullOrWhiteSpace(transaction.ExpedieA2))
                        this.lblAdresse2.Text = client.Ville + ", " + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + " " + Singleton.GetInstance.GetDatabase.GetPays.GetNomPays(client.IdPays);
                    else
                        this.lblAdresse2.Text = transaction.ExpedieA2;

                    if (string.IsNullOrWhiteSpace(transaction.ExpedieA1) && string.IsNullOrWhiteSpace(transaction.ExpedieA2))
                        this.lblAdresse3.Text = client.CodePostal;
                }
                else
                {
                    // Unknown reference: the box is highlighted and selected and the client is
                    // cleared. The seller and address labels keep their previous text.
                    this.txtFacture.BackColor = Util.GetCouleurTextbox;
                    this.txtFacture.Focus();
                    this.txtFacture.SelectAll();
                    this.txtClient.ResetText();
                    this.lblClient.ResetText();
                }
            }
        }

        private void qitmViderChamp_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Clearing asks to save unsaved edits first; a failed save keeps the current slip on
            // screen.
            if (isModify)
            {
                string msg = "Certaines modifications ont été apporté au bon de retour en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais()) msg = "Some changes were made to the current return slip. Do you want to save?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            this.ViderChamps(string.Empty);
        }

        /// <summary>
        /// First, last, previous and next all load through the same path as a typed number: set the
        /// text, mark it Modified so the guard in txtNumero_Validating passes, then validate. When
        /// the database returns no slip, nothing changes.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            RequisitionFournisseur req = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurPremier();
            if (req != null)
            {
                this.txtNumero.Text = req.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            RequisitionFournisseur req = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurDernier();
            if (req != null)
            {
                this.txtNumero.Text = req.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Previous and next step from the current slip's id, so on a blank screen they do
            // nothing.
            if (this.requisitionEnCours == null)
                return;
            RequisitionFournisseur req = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurPrecedent(this.requisitionEnCours.IdRequisitionFournisseur);
            if (req != null)
            {
                this.txtNumero.Text = req.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.requisitionEnCours == null)
                return;
            RequisitionFournisseur req = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurProchain(this.requisitionEnCours.IdRequisitionFournisseur);
            if (req != null)
            {
                this.txtNumero.Text = req.Numero.ToString();
                this.txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void txtUsager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercheUsager_Click(null, null);
        }

        /// <summary>
        /// Resolves the typed text with GetUsagerIndetermine and replaces it with the user name.
        /// For example, the search button writes a seller number, and this handler turns it into
        /// that user's NomUsager while the label shows the full name. Unknown text is highlighted
        /// and the label cleared; Enregistrer then falls back to the logged-in user.
        /// </summary>
        private void txtUsager_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtUsager.Text))
            {
                this.lblRepresentant.ResetText();
            }
            else
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsager.Text.Trim());
                if (usager != null)
                {
                    this.lblRepresentant.Text = usager.NomComplet();
                    this.txtUsager.Text = usager.NomUsager;
                }
                else
                {
                    this.lblRepresentant.ResetText();
                    this.txtUsager.BackColor = Util.GetCouleurTextbox;
                    this.txtUsager.Focus();
                    this.txtUsager.SelectAll();
                }
            }
        }

        private void btnRechercheUsager_Click(object sender, EventArgs e)
        {
            // Modal search; a null usagerSelectionne means the user made no choice.
            frmRechercheUsagers rech = new frmRechercheUsagers(false);
            rech.ShowDialog();
            if (rech.usagerSelectionne != null)
            {
                this.txtUsager.Text = rech.usagerSelectionne.NoVendeur;
                txtUsager_Validating(null, null);
            }
        }

        private void btnRechercherBonRetourFournisseur_Click(object sender, EventArgs e)
        {
            // Modal slip search; a selection loads through txtNumero_Validating, like the
            // navigation buttons.
            frmRechercheRequisition rech = new frmRechercheRequisition(string.Empty, true);
            rech.ShowDialog();
            if (rech.requisitionFournisseurSelectionnee != null)
            {
                txtNumero.Text = rech.requisitionFournisseurSelectionnee.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The result is not used; Enregistrer shows its own failure messages.
            Enregistrer();
        }

        private void radEnCours_CheckedChanged(object sender, EventArgs e)
        {
            // The follow-up date picker is editable only for the in-progress status and only with
            // CRM. Enregistrer and txtNumero_Validating apply the same rule after saving or
            // loading.
            if (radEnCours.Checked && Singleton.GetInstance.GetCrmActif)
            {
                chxDateSuivi.Enabled = true;
            }
            else
            {
                chxDateSuivi.Enabled = false;
            }
        }

        private void btnRegulier_Click(object sender, EventArgs e)
        {
            // The chosen style replaces the selection's style rather than adding to it, and the
            // font family and size come from the box's base font. Regular therefore removes bold,
            // italic and underline together, and any other font on the selection is reset.
            rtbNotes.SelectionFont = new Font(rtbNotes.Font, FontStyle.Regular);
        }

        private void btnGras_Click(object sender, EventArgs e)
        {
            rtbNotes.SelectionFont = new Font(rtbNotes.Font, FontStyle.Bold);
        }

        private void btnItalique_Click(object sender, EventArgs e)
        {
            rtbNotes.SelectionFont = new Font(rtbNotes.Font, FontStyle.Italic);
        }

        private void btnSouligne_Click(object sender, EventArgs e)
        {
            rtbNotes.SelectionFont = new Font(rtbNotes.Font, FontStyle.Underline);
        }

        private void lblNomFichier_Click(object sender, EventArgs e)
        {
            // Opens the attachment of the selected note. With a note row current, the stored bytes
            // are written to the temp folder and opened through the shell. The file name is the
            // last part of the stored path when that path contains the title; otherwise it is the
            // title appended to the path.
            if (requisitionEnCours == null)
                return;
            if (lblNomFichier.Text != "")
            {
                try
                {
                    if (dgNotes.CurrentRow != null)
                    {
                        int idnote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);
                        Note_PJ notePJ = Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(requisitionEnCours.IdRequisitionFournisseur, idnote);
                        if (notePJ != null && notePJ.PieceJointe != null)
                        {
                            string path = System.IO.Path.GetTempPath();
                            string fileName = String.Empty;
                            // Example: a path ending in rma.pdf with the title rma.pdf gives
                            // rma.pdf. A folder path with the title photo.jpg gets a backslash
                            // appended if missing, and the name becomes photo.jpg.
                            if (notePJ.path.Contains(notePJ.titre))
                                fileName = System.IO.Path.GetFileName(notePJ.path);
                            else
                            {
                                string final = notePJ.path;
                                if (final.Substring(final.Length - 1) != "\\")
                                    final += "\\";
                                final += notePJ.titre;
                                fileName = System.IO.Path.GetFileName(final);
                            }

                            // WriteAllBytes replaces any file of the same name already in the temp
                            // folder.
                            File.WriteAllBytes(String.Format("{0}\\{1}", path, fileName), notePJ.PieceJointe);
                            Process.Start($"{path}\\{fileName}");
                        }
                    }
                    else
                    {
                        // No current row: the label holds the full path of a file just picked,
                        // which is opened directly. Any exception in this method is caught and
                        // nothing is shown.
                        System.Diagnostics.Process.Start(lblNomFichier.Text);
                    }
                }
                catch (Exception) { }
            }
        }

        private void btnEnregistrerNote_Click(object sender, EventArgs e)
        {
            // Notes need a saved slip, so an unsaved one is saved first. A failed or declined
            // save, or a slip still missing afterwards, stops here.
            if (requisitionEnCours == null)
            {
                if (!Enregistrer())
                    return;
            }
            if (requisitionEnCours == null)
                return;

            // Nothing is saved when both the text and the file label are empty. A missing title
            // becomes today's short date.
            if (rtbNotes.Text != "" || lblNomFichier.Text != "")
            {
                if (txtTitre.Text == "")
                {
                    txtTitre.Text = DateTime.Now.ToShortDateString();
                }
                Note_PJ note = null;
                int idNote = 0;

                // A current row means the selected note is overwritten under its id. Otherwise a
                // new note with id 0 and today's date is created.
                if (dgNotes.CurrentRow != null)
                {
                    idNote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);
                    note = Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(requisitionEnCours.IdRequisitionFournisseur, idNote);
                }
                else
                {
                    note = new Note_PJ();
                    note.dateNote = DateTime.Now;
                }
                // idNotePJ receives the slip id, which ties the note to this slip when ListeNotes
                // fetches notes by that id.
                note.idNotePJ = requisitionEnCours.IdRequisitionFournisseur;
                note.idNote = idNote;
                note.titre = txtTitre.Text;
                // Every backslash in the RTF is doubled before saving, and
                // dgNotes_SelectionChanged halves them on load, so both sides must change
                // together. Example: RTF text beginning with one backslash before rtf1 is stored
                // with two.
                note.note = rtbNotes.Rtf.Replace("\\", "\\\\");
                // The path is taken from lblChemin, which holds the attachment path of a file note
                // and is empty for plain notes, so saving text keeps an existing file link.
                note.path = lblChemin.Text;
                note.typeNote = Convert.ToInt32(Note_PJ.TypeNote.BonRetourClient);

                Note_PJ.EnregistrerNote(note);

                ListeNotes(requisitionEnCours.IdRequisitionFournisseur);
            }
        }

        private void btnAjouterNote_Click(object sender, EventArgs e)
        {
            // Puts the note editor in new-note state: with no current row, the next save creates a
            // note.
            dgNotes.ClearSelection();
            dgNotes.CurrentCell = null;
            txtTitre.Text = "";
            rtbNotes.Rtf = "";
            lblNomFichier.Text = "";
            lblChemin.Text = "";
            txtTitre.Visible = true;
            lblNomFichier.Visible = false;
            rtbNotes.Focus();
        }

        private void dgNotes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the delete column of a real row acts; header clicks have RowIndex -1. The
            // confirmation shows the title in txtTitre, which is the note loaded by the selection.
            if (requisitionEnCours == null)
                return;
            //Supprimer
            if (e.ColumnIndex == this.colDetruire.Index && e.RowIndex >= 0)
            {
                DialogResult reponse = DialogResult.No;
                if (Langue.IsAnglais())
                    reponse = MessageBox.Show("Do you really want to delete the selected note (" + this.txtTitre.Text + ")?", "Confirmation", MessageBoxButtons.YesNo);
                else
                    reponse = MessageBox.Show("Voulez-vous vraiment supprimer la note sélectionnée (" + this.txtTitre.Text + ")?", "Confirmation", MessageBoxButtons.YesNo);
                if (reponse != DialogResult.Yes)
                {
                    return;
                }
                // The deletion goes ahead only when GetRequisition.GetRequisitionParId finds a
                // record for the slip id.
                Requisitions req = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(requisitionEnCours.IdRequisitionFournisseur);
                if (req == null)
                {
                    return;
                }
                // The note removed is the one in the current row, which clicking its delete cell
                // makes current. The editor is then cleared and the list reloaded.
                if (dgNotes.CurrentRow != null)
                {
                    int idnote = 0;
                    idnote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);
                    string path = Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(requisitionEnCours.IdRequisitionFournisseur, idnote).path;
                    Note_PJ.SupprimerNoteProduit(requisitionEnCours.IdRequisitionFournisseur, idnote);
                }
                txtTitre.Text = "";
                rtbNotes.Rtf = "";
                lblNomFichier.Text = "";
                lblChemin.Text = "";
                txtTitre.Visible = true;
                lblNomFichier.Visible = false;

                ListeNotes(requisitionEnCours.IdRequisitionFournisseur);
                rtbNotes.Focus();
            }
        }
        private void dgNotes_SelectionChanged(object sender, EventArgs e)
        {
            // Loads the selected note into the editor. Nothing happens when no slip is loaded or
            // no row is selected.
            if (requisitionEnCours == null)
            {
                return;
            }
            if (dgNotes.SelectedRows.Count > 0)
            {
                int idnote = Convert.ToInt32(dgNotes.SelectedRows[0].Cells[1].Value);
                Note_PJ notePJ = Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(requisitionEnCours.IdRequisitionFournisseur, idnote);
                if (notePJ != null)
                {
                    txtTitre.Text = notePJ.titre;
                    try
                    {
                        // Reverses the backslash doubling done on save. If the result is not valid
                        // RTF, the RichTextBox throws and the raw stored text is shown as plain
                        // text instead.
                        rtbNotes.Rtf = notePJ.note.Replace("\\\\", "\\");
                    }
                    catch
                    {
                        rtbNotes.Text = notePJ.note;
                    }
                    lblNomFichier.Text = notePJ.path;
                    lblChemin.Text = notePJ.path;
                    // A note with a path shows the clickable file label in place of the title box;
                    // both sit at the same position on the tab.
                    if (notePJ.path == "")
                    {
                        txtTitre.Visible = true;
                        lblNomFichier.Visible = false;
                    }
                    else
                    {
                        txtTitre.Visible = false;
                        lblNomFichier.Visible = true;
                    }
                }
                else
                {
                    txtTitre.Text = "";
                    rtbNotes.Rtf = "";
                    lblNomFichier.Text = "";
                    lblChemin.Text = "";
                    txtTitre.Visible = true;
                    lblNomFichier.Visible = false;
                }
            }
        }


        private void btnTrouverFichier_Click(object sender, EventArgs e)
        {
            // Attachments are refused when Methodes.PeutAjouterPieceJointe reports the storage
            // limit reached. Otherwise the slip is saved first if needed, as for notes.
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string msg = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    msg = "Data storage limit has been reached, you cannot add new attachments";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (requisitionEnCours == null)
            {
                if (!Enregistrer())
                    return;
            }
            if (requisitionEnCours == null)
                return;
            OpenFileDialog f = new OpenFileDialog();
            f.Multiselect = false;
            if (f.ShowDialog() == DialogResult.OK)
            {
                string fName = f.SafeFileName;
                string fullName = f.FileName;
                Note_PJ note = null;
                int idNote = 0;

                // As with text notes, a current row is overwritten, and otherwise a new note is
                // made. The title becomes the picked file name and the path its full path.
                if (dgNotes.CurrentRow != null)
                {
                    idNote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);
                    note = Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(requisitionEnCours.IdRequisitionFournisseur, idNote);
                }
                else
                {
                    note = new Note_PJ();
                }
                txtTitre.Text = fName;
                note.idNotePJ = requisitionEnCours.IdRequisitionFournisseur;
                note.idNote = idNote;
                note.titre = txtTitre.Text;
                note.note = rtbNotes.Rtf.Replace("\\", "\\\\");
                note.path = fullName;
                note.dateNote = DateTime.Now;
                note.typeNote = Convert.ToInt32(Note_PJ.TypeNote.BonRetourClient);

                if (!string.IsNullOrWhiteSpace(note.path))
                {
                    try
                    {
                        // ReadAllBytes loads the whole file into memory before it is compressed
                        // into PieceJointe.
                        FileInfo fi = new FileInfo(note.path);
                        if (fi != null)
                        {
                            byte[] fileBytes = File.ReadAllBytes(note.path);
                            // The file is stored compressed in the note. If reading fails, the
                            // error is shown and the note is not saved.
                            note.PieceJointe = Methodes.CompressByteArray(fileBytes);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Attention");
                        return;
                    }
                }

                Note_PJ.EnregistrerNote(note);

                ListeNotes(requisitionEnCours.IdRequisitionFournisseur);
            }
        }

        private void qTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each time the Notes tab is shown, SelectionChanged is attached to dgNotes again and
            // the selection is cleared, so the editor starts blank rather than on the first row.
            if (qTabControl1.SelectedTab == qTabNotes)
            {
                this.dgNotes.SelectionChanged += dgNotes_SelectionChanged;
                dgNotes.ClearSelection();
                dgNotes.CurrentCell = null;
            }
        }

        private void qitmImporterDeLaTransaction_Click(object sender, EventArgs e)
        {
            // Import needs a saved slip, so an unsaved one is saved first.
            if (this.requisitionEnCours == null)
            {
                if (!Enregistrer())
                    return;
            }
            if (this.requisitionEnCours == null)
                return;

            int refe = 0;
            try
            {
                refe = Convert.ToInt32(this.txtFacture.Text.Trim());
            }
            catch (FormatException)
            {
                this.txtFacture.BackColor = Util.GetCouleurTextbox;
                this.txtFacture.Focus();
                this.txtFacture.SelectAll();
                return;
            }

            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refe);

            // If the typed reference no longer matches the slip's transaction, the slip is saved
            // again so its IdTransaction follows the reference. Enregistrer refuses this when
            // lines already exist, and the import then stops.
            if (transaction == null || transaction.IdTransaction != requisitionEnCours.IdTransaction)
            {
                if (!Enregistrer())
                    return;
            }

            // frmImporter receives the transaction id and the current lines. Only entries it
            // returns with Selectionner set become new lines, all inserted on one opened
            // connection.
            frmImporter frmDetail = new frmImporter(this.requisitionEnCours.IdTransaction, lstDetails);
            frmDetail.ShowDialog();

            if (frmDetail.LstVmImporter != null && frmDetail.LstVmImporter.Count > 0)
            {
                Connexion connexion = new Connexion();
                connexion.MySqlCommande.Connection.Open();
                foreach (VmImporter vme in frmDetail.LstVmImporter.FindAll(imp => imp.Selectionner))
                {
                    RequisitionFournisseur.Detail det = new RequisitionFournisseur.Detail(0, this.requisitionEnCours.IdRequisitionFournisseur, vme.IdLigneTransaction, 0);
                    det.Insert(connexion.MySqlCommande);
                }
                this.RemplirTblDetail();

                // Shows the saved notice for about three seconds. The wait runs on a pool thread
                // so the form stays responsive, and hiding goes through BeginInvoke because
                // WinForms controls must be changed on their own thread. IsHandleCreated skips
                // that call when the label has no window handle.
                if (Langue.IsAnglais())
                    lblEnregistreMaj.Text = "Saved!";
                else
                    lblEnregistreMaj.Text = "Enregistré!";
                lblEnregistreMaj.Visible = true;
                lblEnregistreMaj.Refresh();

                Task.Run(() =>
                {
                    Thread.Sleep(3000);
                    if (this.lblEnregistreMaj.IsHandleCreated)
                    {
                        this.lblEnregistreMaj.BeginInvoke(new Action(() => { this.lblEnregistreMaj.Visible = false; this.lblEnregistreMaj.Refresh(); }));
                    }
                });

                connexion.MySqlCommande.Connection.Close();
                connexion.Dispose();
            }
        }

        private void dgvProduit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Virtual-mode supplier of cell values: row i maps to lstDetails[i], and the column is
            // picked by name, so user column reordering does not matter. Rows outside the list get
            // no value.
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                RequisitionFournisseur.Detail det = lstDetails[e.RowIndex];
                switch (dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        e.Value = det.Ligne;
                        break;
                    case "ColProduit":
                        e.Value = det.CodeProduit;
                        break;
                    case "ColStock":
                        e.Value = det.Stock;
                        break;
                    case "ColDescription":
                        e.Value = det.Description;
                        break;
                    case "ColUm":
                        e.Value = det.UM;
                        break;
                    // Sold and shipped quantities stay blank when zero or less, while the quantity
                    // to return is shown even at zero.
                    case "ColQteVendue":
                        if (det.QteVendue > 0)
                            e.Value = Methodes.DecimalToString(det.QteVendue);
                        break;
                    case "ColQteExpedie":
                        if (det.QteExpedie > 0)
                            e.Value = Methodes.DecimalToString(det.QteExpedie);
                        break;
                    case "ColQte":
                        e.Value = Methodes.DecimalToString(det.Quantite);
                        break;
                    case "ColCout":
                        // Currency format of the current culture with two decimals.
                        e.Value = det.Cout.ToString("C2");
                        break;
                    case "ColTotal":
                        // Line total = quantity × cost, rounded to cents with halves away from
                        // zero. Example: 3 × 12.345 gives 37.035, which becomes 37.04 and is shown
                        // as a currency amount.
                        e.Value = Math.Round((Convert.ToDecimal(det.Quantite) * det.Cout), 2, MidpointRounding.AwayFromZero).ToString("C2");
                        break;
                    case "ColSupprimer":
                        e.Value = Resources.supprimer;
                        break;
                    default:
                        break;
                }
            }
        }

        private void dgvProduit_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Receives typed edits; only the quantity-to-return column is handled. Blank input and
            // values of zero or less are ignored, and since the grid stores nothing, the saved
            // quantity reappears on the next repaint.
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count && dgvProduit.Columns[e.ColumnIndex].Name == ColQte.Name)
            {
                if (e.Value != null && !String.IsNullOrWhiteSpace((string)e.Value))
                {
                    RequisitionFournisseur.Detail det = lstDetails[e.RowIndex];
                    decimal qte = Methodes.champDecimal(e.Value);
                    if (qte <= 0)
                        return;

                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(det.IdProduit);
                    Stock stk = null;
                    Categories cat = null;
                    if (det.IdStock > 0)
                        stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(det.IdStock);
                    if (prod != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // AjusterQuantite runs only when the entry differs from the shipped quantity,
                    // and it can change qte through its ref parameter. The adjusted value is then
                    // checked against the shipped quantity. Example: with 10 shipped, typing 12 is
                    // rejected with a message, while typing 4 is saved at once with Update.
                    if (qte != det.QteExpedie)
                        Methodes.AjusterQuantite(prod, stk, cat, ref qte, false, Singleton.GetInstance.GetModuleDistributeurActif);
                    if (qte > det.QteExpedie)
                    {
                        string text = "La quantité saisie ne peut pas être supérieure à la quantité expédiée";
                        if (Langue.IsAnglais()) text = "The quantity entered cannot be greater than the quantity shipped";
                        MessageBox.Show(text, "Attention");
                    }
                    else
                    {
                        det.Quantite = qte;
                        det.Update();
                        dgvProduit.Refresh();

                        if (Langue.IsAnglais())
                            lblEnregistreMaj.Text = "Saved!";
                        else
                            lblEnregistreMaj.Text = "Enregistré!";
                        lblEnregistreMaj.Visible = true;
                        lblEnregistreMaj.Refresh();

                        Task.Run(() =>
                        {
                            Thread.Sleep(3000);
                            if (this.lblEnregistreMaj.IsHandleCreated)
                            {
                                this.lblEnregistreMaj.BeginInvoke(new Action(() => { this.lblEnregistreMaj.Visible = false; this.lblEnregistreMaj.Refresh(); }));
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// A click on the delete column asks for confirmation, deletes the line in the database,
        /// removes it from lstDetails and reloads the grid. A click on the quantity column opens
        /// the box-and-quantity dialog only for a product that has a stock record and a category
        /// and either a container total above zero, a pmp conversion, or a unit of measure with
        /// that conversion. For other products the click does nothing, and the cell is edited in
        /// place.
        /// </summary>
        private void dgvProduit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count && (dgvProduit.Columns[e.ColumnIndex].Name == ColSupprimer.Name || dgvProduit.Columns[e.ColumnIndex].Name == ColQte.Name))
            {
                RequisitionFournisseur.Detail det = lstDetails[e.RowIndex];
                if (dgvProduit.Columns[e.ColumnIndex].Name == ColSupprimer.Name)
                {
                    string texte = "Désirez-vous supprimer ce produit?";
                    if (Langue.IsAnglais()) texte = "Would you like to delete this product?";
                    if (MessageBox.Show(texte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        return;
                    }
                    // The line is taken by index before Remove, so the same object is deleted and
                    // removed. RemplirTblDetail then reloads the list from the database.
                    lstDetails[e.RowIndex].Delete();
                    lstDetails.Remove(lstDetails[e.RowIndex]);
                    RemplirTblDetail();
                }
                else if (dgvProduit.Columns[e.ColumnIndex].Name == ColQte.Name)
                {
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(det.IdProduit);
                    Stock stk = null;
                    Categories cat = null;
                    if (det.IdStock > 0)
                        stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(det.IdStock);
                    if (prod != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    if (prod != null && stk != null && cat != null && (stk.ContenantTotal > 0 || prod.ConversionMetreCarre == Produit.TypeConversion.pmp || Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure))))
                    {
                        string texte = "Veuillez saisir la quantité à retourner";
                        if (Langue.IsAnglais()) texte = "Please enter the quantity to return";
                        // The dialog starts from the current quantity. Cancel leaves the line
                        // untouched; otherwise the entry goes through the same adjustment and
                        // shipped-quantity limit as typed edits.
                        frmChoixBoiteQuantite choixboite = new frmChoixBoiteQuantite(texte, prod, stk, cat, det.Quantite, choixvisible: true);
                        choixboite.ShowDialog();
                        if (choixboite.Cancel)
                        {
                            return;
                        }
                        decimal qte = choixboite.QteSaisie;

                        if (qte != det.QteExpedie)
                            Methodes.AjusterQuantite(prod, stk, cat, ref qte, false, Singleton.GetInstance.GetModuleDistributeurActif);
                        if (qte > det.QteExpedie)
                        {
                            texte = "La quantité saisie ne peut pas être supérieure à la quantité expédiée";
                            if (Langue.IsAnglais()) texte = "The quantity entered cannot be greater than the quantity shipped";
                            MessageBox.Show(texte, "Attention");
                            return;
                        }

                        det.Quantite = qte;
                        det.Update();
                        dgvProduit.Refresh();

                        if (Langue.IsAnglais())
                            lblEnregistreMaj.Text = "Saved!";
                        else
                            lblEnregistreMaj.Text = "Enregistré!";
                        lblEnregistreMaj.Visible = true;
                        lblEnregistreMaj.Refresh();

                        Task.Run(() =>
                        {
                            Thread.Sleep(3000);
                            if (this.lblEnregistreMaj.IsHandleCreated)
                            {
                                this.lblEnregistreMaj.BeginInvoke(new Action(() => { this.lblEnregistreMaj.Visible = false; this.lblEnregistreMaj.Refresh(); }));
                            }
                        });
                    }

                }
            }
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Print, tag and email each warn when any line has a quantity of zero or less;
            // answering No shows the Products tab instead.
            if (requisitionEnCours == null)
                return;
            if (lstDetails.Find(c => c.Quantite <= 0) != null)
            {
                string txt = "Certains produits n'ont aucune quantité à retourner . Désirez-vous continuer?";
                if (Langue.IsAnglais()) txt = "Some products have no quantity to return. Would you like to continue?";
                if (MessageBox.Show(txt, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    qTabControl1.SelectedTab = this.qTabProduit;
                    return;
                }
            }
            this.Cursor = Cursors.AppStarting;

            // The detail report is built from requisitionEnCours and lstDetails as they stand in
            // memory, not from the form fields, and is shown in a non-modal preview.
            XtraRequisitionClientDetails xtraReq = new XtraRequisitionClientDetails(Langue.IsAnglais(), requisitionEnCours, lstDetails, false);
            xtraReq.CreateDocument();
            frmPrint frmRapport = new frmPrint(xtraReq);
            frmRapport.Show();

            this.Cursor = Cursors.Default;
        }

        private void qitmEtiquette_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (requisitionEnCours == null)
                return;
            if (lstDetails.Find(c => c.Quantite <= 0) != null)
            {
                string txt = "Certains produits n'ont aucune quantité à retourner . Désirez-vous continuer?";
                if (Langue.IsAnglais()) txt = "Some products have no quantity to return. Would you like to continue?";
                if (MessageBox.Show(txt, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    qTabControl1.SelectedTab = this.qTabProduit;
                    return;
                }
            }
            this.Cursor = Cursors.AppStarting;

            // The tag report uses only the slip and its number of lines.
            XtraRequisitionClientEtiquette xtraReq = new XtraRequisitionClientEtiquette(requisitionEnCours, lstDetails.Count, Langue.IsAnglais());
            xtraReq.CreateDocument();
            frmPrint frmRapport = new frmPrint(xtraReq);
            frmRapport.Show();

            this.Cursor = Cursors.Default;
        }

        private void qitmCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (requisitionEnCours == null)
                return;
            if (lstDetails.Find(c => c.Quantite <= 0) != null)
            {
                string txt = "Certains produits n'ont aucune quantité à retourner . Désirez-vous continuer?";
                if (Langue.IsAnglais()) txt = "Some products have no quantity to return. Would you like to continue?";
                if (MessageBox.Show(txt, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    qTabControl1.SelectedTab = this.qTabProduit;
                    return;
                }
            }
            // The recipient chooser is built for the client whose number is in txtClient; choosing
            // no address ends the action.
            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text);

            frmCourrielClient courriel = new frmCourrielClient(client);
            courriel.ShowDialog();
            if (courriel.CourrielSelectionne == null || courriel.CourrielSelectionne.Count <= 0)
                return;

            this.Cursor = Cursors.AppStarting;

            Parametre.PlatformeCourriel type = Parametre.PlatformeCourriel.usager;

            // The mail platform defaults to usager and is read from the mail settings file only
            // when that file's first entry is not blank.
            string[] files = Methodes.LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(files[0]))
            {
                Enum.TryParse(files[1], out type);
            }

            // The detail report, built with its email flag, and the tag report are built
            // separately, then combined into one document that is exported to PDF.
            XtraRequisitionClientDetails xtraReq1 = new XtraRequisitionClientDetails(Langue.IsAnglais(), requisitionEnCours, lstDetails, true);
            xtraReq1.CreateDocument();

            XtraRequisitionClientEtiquette xtraReq2 = new XtraRequisitionClientEtiquette(requisitionEnCours, lstDetails.Count, Langue.IsAnglais());
            xtraReq2.CreateDocument();

            XtraRequisitionClient xtraReq = new XtraRequisitionClient(xtraReq1, xtraReq2, true, true);
            xtraReq.CreateDocument();

            this.Cursor = Cursors.Default;

            string path = string.Empty;
            // With the integrated mail option, the user picks where the PDF goes, and cancelling
            // ends the action. A write error is shown, but the mail client is still opened with
            // that path.
            if (type == Parametre.PlatformeCourriel.outlookIntegrer)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "PDF files (*.pdf)|*.pdf";
                if (sfd.ShowDialog().Equals(DialogResult.Cancel))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                path = sfd.FileName;

                try
                {
                    using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
                    {
                        xtraReq.ExportToPdf(fs);
                        fs.Close();


                    }
                }
                catch (Exception err)
                {
                    this.Cursor = Cursors.Default;

                    MessageBox.Show(err.Message);
                }
            }
            else
            {
                // Otherwise the PDF goes to the temp folder, named BR followed by the slip number,
                // for example BR125.pdf for slip 125.
                path = System.IO.Path.GetTempPath() + "\\BR" + this.requisitionEnCours.Numero.ToString() + ".pdf";
                xtraReq.ExportToPdf(path);
            }

            string subject = "Bon de retour #" + this.requisitionEnCours.Numero.ToString();
            if (Langue.IsAnglais())
                subject = "Merchandise return #" + this.requisitionEnCours.Numero.ToString();
            Methodes.OuvrirClientDeMessagerie(courriel.CourrielSelectionne, subject, path);

            // Emailing an open slip moves it to in progress and saves it. Checking radEnCours
            // unchecks radOuvert, which marks the form modified, and with CRM the save may ask to
            // confirm a follow-up date.
            if (radOuvert.Checked)
            {
                radEnCours.Checked = true;
                Enregistrer();
            }
        }
        #endregion
    }
}
