/*
 * Runs one-off data conversion and repair jobs against the application database, one job per
 * button on the form. Each Click handler calls one method that queries a list of records through
 * Singleton.GetInstance.GetDatabase, walks it on the UI thread, and writes activities, notes,
 * schedule rows, postal-code rows or recomputed prices back through the entities' own Insert and
 * Update calls. Every job first calls SetMax with its item count, then SetProgress and SetQuantite
 * once per item, so the public pbQuantite bar and lblQuantite label show position over total. The
 * order matters because SetProgress drops any value above the bar's Maximum. The list fields are
 * working storage that a job refills when it starts, and the form stays busy until the job
 * returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.CRM
{
    public partial class frmScript : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variables

        /// <summary>
        /// These lists hold only the records of the job that last filled them. Each job replaces
        /// its list with a fresh query result before looping, and no other method reads a list
        /// after its job returns.
        /// </summary>
        List<Entites.Transaction> lstTransactions;
        List<Entites.Echantillons> lstEchantillons;
        List<Entites.Requisitions> lstRequisitions;
        /// <summary>
        /// Filled only when the distributor module is active, because btnRequisitions_Click calls
        /// runRequisitionFournisseur only in that case.
        /// </summary>
        List<Entites.RequisitionFournisseur> lstRequisitionFournisseur;
        List<Entites.AppelService> lstAppelservices;
        /// <summary>
        /// Shared by runNote_PJ and ImporterNote_PJ_Inventaire. Both assign it at the start, so it
        /// holds the rows of whichever of the two ran last.
        /// </summary>
        List<Entites.Note_PJ> lstNotesPJ;
        List<Entites.Transaction.Rappel> lstRappelsTransac;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Only builds the controls. No data is queried until a button is clicked.
        /// </summary>
        public frmScript()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates one suivi activity of type transaction for each transaction from
        /// GetLstTransactionsPourUpdate, adds a nonusager system note for it, and then links the
        /// activity back to that note. A quotation (soumission) gets status arecontacter and any
        /// other transaction type gets actionRequise. The text follows Langue, carries the
        /// transaction's short date and is stored in upper case.
        /// </summary>
        void runTransaction()
        {
            lstTransactions = new List<Transaction>();
            lstTransactions = Singleton.GetInstance.GetDatabase.GetCrm.GetLstTransactionsPourUpdate();
            int i = 0;
            // SetMax comes before the loop so that each SetProgress(i), with i running from 1 to
            // Count, stays within the bar's maximum. An empty list sets Maximum to 0 and the loop
            // body never runs.
            SetMax(lstTransactions.Count);
            foreach (Entites.Transaction lig in lstTransactions)
            {
                i++;
                SetProgress(i);
                // Shows position over total, for example 3 / 120 while the third of 120
                // transactions is processed.
                SetQuantite(i.ToString() + " / " + lstTransactions.Count.ToString());
                // Both branches below assign act, so it is set before DateDu and Details_note are
                // written.
                Comptabilite.Client.Activite act = null;
                String txt = String.Empty;
                Comptabilite.Client.Note note;
                if (lig.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
                {
                    if (Langue.IsAnglais())
                        txt = "Track record" + Environment.NewLine + " Quotation created on " + lig.DateTransaction.Date.ToShortDateString();
                    else
                        txt = "Suivi de dossier" + Environment.NewLine + " Soumission créée le " + lig.DateTransaction.Date.ToShortDateString();

                    // Id 0 marks a new activity. It is dated from the transaction and owned by the
                    // transaction's vendor (IdUsagerVendeur).
                    act = new Comptabilite.Client.Activite(0, lig.IdTransaction, lig.IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.arecontacter, Comptabilite.Client.Activite.TypeActivite.transaction, lig.DateTransaction, lig.IdUsagerVendeur);
                }
                else
                {
                    if (Langue.IsAnglais())
                        txt = "Track record" + Environment.NewLine + " Purchase agreement created on " + lig.DateTransaction.Date.ToShortDateString();
                    else
                        txt = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + lig.DateTransaction.Date.ToShortDateString();

                    act = new Comptabilite.Client.Activite(0, lig.IdTransaction, lig.IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.actionRequise, Comptabilite.Client.Activite.TypeActivite.transaction, lig.DateTransaction, lig.IdUsagerVendeur);
                }

                // The due date is kept from falling in the past. A required date earlier than
                // today becomes now, a required date of today or later is kept, and a missing one
                // also becomes now. For example, DateReq set to yesterday gives DateDu = now, and
                // DateReq set to next week keeps next week.
                if (lig.DateReq.HasValue)
                {
                    if (lig.DateReq.Value.Date < System.DateTime.Now.Date)
                    {
                        act.DateDu = DateTime.Now;
                    }
                    else
                    {
                        act.DateDu = lig.DateReq;
                    }
                }
                else
                {
                    act.DateDu = DateTime.Now;
                }


                // The activity's text is upper-cased, and the note below copies this same
                // upper-cased text.
                act.Details_note = txt.ToUpper();
                // The activity must be inserted before the note is built, because the note reads
                // act.IdActivite to attach itself to the activity.
                act.Insert();

                // The note copies the activity's owner, text, due date, status and category, so
                // both show the same follow-up state.
                note = new Comptabilite.Client.Note(0, act.IdUsager, "", act.Details_note, DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, act.DateDu, act.Statut, act.Categorie);
                note.Statut = false;
                note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                note.Insert();

                // A second write is needed here. The note could only be created after the activity
                // had an id, so the activity is updated afterwards to point at the note.
                act.IdNote = note.IdNote;
                act.Update();
            }
        }

        /// <summary>
        /// Adds a "purchase agreement created" system note to each activity from
        /// GetlstActivitesPourLannefenErreur. IdTypeActivite is read as a transaction id. Unlike
        /// runTransaction, this job prints the transaction's full date and time rather than the
        /// short date, and it does not store the new note's id on the activity.
        /// </summary>
        void runNoteSystem()
        {
            List<Comptabilite.Client.Activite> lstActivite = new List<Comptabilite.Client.Activite>();
            lstActivite = Singleton.GetInstance.GetDatabase.GetCrm.GetlstActivitesPourLannefenErreur();
            int i = 0;
            SetMax(lstActivite.Count);
            foreach (Comptabilite.Client.Activite lig in lstActivite)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstActivite.Count.ToString());
                // Skips activities that have a due date and are not complete. For example, DateDu
                // set with status enCours is skipped, while DateDu null with any status, or any
                // status equal to complete, goes on to get a note.
                if (lig.DateDu.HasValue && lig.Statut != Comptabilite.Client.Activite.Status.complete)
                    continue;

                // The activity's IdTypeActivite is used as a transaction id. Activities whose
                // transaction no longer exists are skipped.
                Entites.Transaction lstTrans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lig.IdTypeActivite);
                if (lstTrans == null) continue;
                string txt = String.Empty;
                if (Langue.IsAnglais())
                    txt = "Track record" + Environment.NewLine + " Purchase agreement created on " + lstTrans.DateTransaction.ToString();
                else
                    txt = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + lstTrans.DateTransaction.ToString();

                // The note is always written as actionRequise in the suivi category with a due
                // date of now, whatever status the activity itself has.
                Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, lig.IdUsager, "", txt.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, lig.IdActivite, DateTime.Now, Comptabilite.Client.Activite.Status.actionRequise, Comptabilite.Client.Activite.Category.suivi);
                note.Statut = false;
                note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                note.Insert();
            }
        }

        /// <summary>
        /// Switches each note from GetLstNoteLeadPourErreur that is flagged usager to nonusager.
        /// Notes that are already nonusager are not written, so running the job again on the same
        /// notes changes nothing.
        /// </summary>
        void runNoteSystemOnLead()
        {
            List<Comptabilite.Client.Note> lstNotes = new List<Comptabilite.Client.Note>();
            lstNotes = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNoteLeadPourErreur();
            int i = 0;
            SetMax(lstNotes.Count);
            foreach (Comptabilite.Client.Note lig in lstNotes)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstNotes.Count.ToString());
                if (lig.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.usager)
                {
                    lig.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                    lig.Update();
                }
            }
        }

        /// <summary>
        /// Creates one suivi activity of type appelService per service call, plus a note. The
        /// client id is resolved from the call's client number. The numeric statut maps as follows:
        /// 0 gives enCours, 1 gives enAttente, and any other value gives complete.
        /// </summary>
        void runAppelService()
        {
            lstAppelservices = new List<AppelService>();
            lstAppelservices = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourUpdate();
            int i = 0;
            SetMax(lstAppelservices.Count);
            foreach (AppelService lig in lstAppelservices)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstAppelservices.Count.ToString());
                Comptabilite.Client.Activite act = null;

                if (lig.statut == 0)
                {
                    act = new Comptabilite.Client.Activite(0, lig.id, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(lig.client), Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.appelService, lig.dateOuverture, lig.representant);
                }
                else if (lig.statut == 1)
                {
                    act = new Comptabilite.Client.Activite(0, lig.id, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(lig.client), Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enAttente, Comptabilite.Client.Activite.TypeActivite.appelService, lig.dateOuverture, lig.representant);
                }
                else
                {
                    act = new Comptabilite.Client.Activite(0, lig.id, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(lig.client), Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.complete, Comptabilite.Client.Activite.TypeActivite.appelService, lig.dateOuverture, lig.representant);
                }
                // Service-call activities carry no due date. The note below is also created
                // without one and with Statut true, and the activity is not updated with the
                // note's id.
                act.DateDu = null;
                // The French text is set first and is replaced only when Langue reports English,
                // so the final text always follows the current language.
                act.Details_note = ("Appel de service créé le " + lig.dateOuverture.ToShortDateString()).ToUpper();

                if (Langue.IsAnglais()) act.Details_note = ("Service call created on " + lig.dateOuverture.ToShortDateString()).ToUpper();

                act.Insert();

                Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", act.Details_note, DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, act.Statut, act.Categorie);
                note.Statut = true;
                note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                note.Insert();
            }
        }

        /// <summary>
        /// Creates an enCours suivi activity of type echantillon for each sample, dated from its
        /// Sortie date and owned by the sample's user. A note is inserted and then linked back
        /// through IdNote. The text is always French, whatever Langue reports.
        /// </summary>
        void runEchantillon()
        {
            lstEchantillons = new List<Echantillons>();
            lstEchantillons = Singleton.GetInstance.GetDatabase.GetCrm.GetLstEchantillonPourUpdate();
            int i = 0;
            SetMax(lstEchantillons.Count);
            foreach (Echantillons lig in lstEchantillons)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstEchantillons.Count.ToString());
                Comptabilite.Client.Activite act = new Comptabilite.Client.Activite(0, lig.IdEchantillon, lig.IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.echantillon, lig.Sortie, lig.IdUsager);
                act.DateDu = null;
                act.Details_note = ("Échantillon créé le " + lig.Sortie.ToShortDateString()).ToUpper();
                act.Insert();
                // The note's status is written as enCours directly. This equals act.Statut here
                // because the constructor above set the same value.
                Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", ("Échantillon créé le " + lig.Sortie.ToShortDateString()).ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, Comptabilite.Client.Activite.Status.enCours, act.Categorie);
                note.Statut = false;
                note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                note.Insert();

                act.IdNote = note.IdNote;
                act.Update();
            }
        }

        /// <summary>
        /// Creates a bonRetour activity and a note for each requisition from
        /// GetLstRequisitionPourUpdate. Requisitions with IdFournisseur 0 are skipped. Those with a
        /// positive IdTransaction take the client from that transaction, and the rest are attached
        /// to client id 0.
        /// </summary>
        void runRequisition()
        {
            lstRequisitions = new List<Requisitions>();
            lstRequisitions = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRequisitionPourUpdate();
            int i = 0;
            SetMax(lstRequisitions.Count);
            foreach (Requisitions lig in lstRequisitions)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstRequisitions.Count.ToString());
                // Requisitions without a supplier get no activity, but they still count toward the
                // progress shown.
                if (lig.IdFournisseur == 0)
                {
                }
                else if (lig.IdTransaction > 0)
                {
                    Comptabilite.Client.Activite act = new Comptabilite.Client.Activite(0, lig.IdRequisition, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lig.IdTransaction).IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetour, lig.DateOuverture, lig.IdVendeur);
                    // A vendor id of 0 is replaced by user 1 before Insert, so the note built from
                    // act.IdUsager below also gets user 1.
                    if (lig.IdVendeur == 0) act.IdUsager = 1;
                    // The requisition status overrides the enCours passed to the constructor:
                    // encours becomes enCours, enTransit becomes entransit, ouvert becomes ouvert,
                    // and any other status becomes complete.
                    if (lig.StatutDeLaRequisition == Requisitions.Statut.encours) act.Statut = Comptabilite.Client.Activite.Status.enCours;
                    else if (lig.StatutDeLaRequisition == Requisitions.Statut.enTransit) act.Statut = Comptabilite.Client.Activite.Status.entransit;
                    else if (lig.StatutDeLaRequisition == Requisitions.Statut.ouvert) act.Statut = Comptabilite.Client.Activite.Status.ouvert;
                    else act.Statut = Comptabilite.Client.Activite.Status.complete;

                    act.DateDu = null;
                    act.Details_note = ("Bon de retour créé le " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    // English text replaces the French one only when Langue reports English.
                    if (Langue.IsAnglais()) act.Details_note = ("Merchandise return created on " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    act.Insert();
                    Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", act.Details_note, DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, act.Statut, act.Categorie);
                    note.Statut = true;
                    note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                    note.Insert();
                }
                else
                {
                    // With no linked transaction, the activity is attached to client id 0. The
                    // remaining steps match the branch above.
                    Comptabilite.Client.Activite act = new Comptabilite.Client.Activite(0, lig.IdRequisition, 0, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetour, lig.DateOuverture, lig.IdVendeur);
                    if (lig.IdVendeur == 0) act.IdUsager = 1;
                    if (lig.StatutDeLaRequisition == Requisitions.Statut.encours) act.Statut = Comptabilite.Client.Activite.Status.enCours;
                    else if (lig.StatutDeLaRequisition == Requisitions.Statut.enTransit) act.Statut = Comptabilite.Client.Activite.Status.entransit;
                    else if (lig.StatutDeLaRequisition == Requisitions.Statut.ouvert) act.Statut = Comptabilite.Client.Activite.Status.ouvert;
                    else act.Statut = Comptabilite.Client.Activite.Status.complete;

                    act.DateDu = null;
                    act.Details_note = ("Bon de retour créé le " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    if (Langue.IsAnglais()) act.Details_note = ("Merchandise return created on " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    act.Insert();
                    Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", act.Details_note, DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, act.Statut, act.Categorie);
                    note.Statut = true;
                    note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                    note.Insert();
                }
            }
        }

        /// <summary>
        /// Handles supplier requisitions in the same way as runRequisition, but with activity type
        /// bonRetourClient and IdUsager as the owner. A record with IdTransaction 0 is skipped, and
        /// a positive id takes its client from the transaction.
        /// </summary>
        void runRequisitionFournisseur()
        {
            lstRequisitionFournisseur = new List<RequisitionFournisseur>();
            lstRequisitionFournisseur = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRequisitionFournisseurPourUpdate();
            int i = 0;
            SetMax(lstRequisitionFournisseur.Count);
            foreach (RequisitionFournisseur lig in lstRequisitionFournisseur)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstRequisitionFournisseur.Count.ToString());
                if (lig.IdTransaction == 0)
                {
                }
                else if (lig.IdTransaction > 0)
                {
                    // The client comes from the transaction found by IdTransaction. As in the
                    // other jobs, an owner id of 0 is replaced by user 1 on the next line.
                    Comptabilite.Client.Activite act = new Comptabilite.Client.Activite(0, lig.IdRequisitionFournisseur, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lig.IdTransaction).IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetourClient, lig.DateOuverture, lig.IdUsager);
                    if (lig.IdUsager == 0) act.IdUsager = 1;
                    // The status mapping matches runRequisition: encours, enTransit and ouvert map
                    // to their counterparts, and anything else becomes complete.
                    if (lig.Statut == RequisitionFournisseur.Status.encours) act.Statut = Comptabilite.Client.Activite.Status.enCours;
                    else if (lig.Statut == RequisitionFournisseur.Status.enTransit) act.Statut = Comptabilite.Client.Activite.Status.entransit;
                    else if (lig.Statut == RequisitionFournisseur.Status.ouvert) act.Statut = Comptabilite.Client.Activite.Status.ouvert;
                    else act.Statut = Comptabilite.Client.Activite.Status.complete;

                    act.DateDu = null;
                    act.Details_note = ("Bon de retour client créé le " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    if (Langue.IsAnglais()) act.Details_note = ("Customer merchandise return created on " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    act.Insert();
                    Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", act.Details_note, DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, act.Statut, act.Categorie);
                    note.Statut = true;
                    note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                    note.Insert();
                }
                else
                {
                    Comptabilite.Client.Activite act = new Comptabilite.Client.Activite(0, lig.IdRequisitionFournisseur, 0, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetourClient, lig.DateOuverture, lig.IdUsager);
                    if (lig.IdUsager == 0) act.IdUsager = 1;
                    if (lig.Statut == RequisitionFournisseur.Status.encours) act.Statut = Comptabilite.Client.Activite.Status.enCours;
                    else if (lig.Statut == RequisitionFournisseur.Status.enTransit) act.Statut = Comptabilite.Client.Activite.Status.entransit;
                    else if (lig.Statut == RequisitionFournisseur.Status.ouvert) act.Statut = Comptabilite.Client.Activite.Status.ouvert;
                    else act.Statut = Comptabilite.Client.Activite.Status.complete;

                    act.DateDu = null;
                    act.Details_note = ("Bon de retour créé le " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    if (Langue.IsAnglais()) act.Details_note = ("Merchandise return created on " + lig.DateOuverture.ToShortDateString()).ToUpper();

                    act.Insert();
                    Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", act.Details_note, DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, act.Statut, act.Categorie);
                    note.Statut = true;
                    note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                    note.Insert();
                }
            }
        }

        /// <summary>
        /// For each order detail line, builds a follow-up message and chooses an activity status
        /// from the order type: avisera gives avisera, backorder gives backorder, reserveChezFourn
        /// gives reserve, and any other type keeps enCours with an empty message. It then finds or
        /// creates a boncommande activity for the owning client and adds a nonusager note tied to
        /// the order line.
        /// </summary>
        void runCommande()
        {
            List<DetailCommande> lstDetailBon = Singleton.GetInstance.GetDatabase.GetCrm.GetLstDetailCommandePourUpdate();
            int i = 0;
            // Declared outside the loop and reassigned for each line that produces a note.
            Comptabilite.Client.Note note = null;
            SetMax(lstDetailBon.Count);
            foreach (DetailCommande lig in lstDetailBon)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstDetailBon.Count.ToString());
                string msg = string.Empty;
                var prd = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(lig.idProduit);
                string txt = string.Empty;
                // When the product exists, txt is its description in the current language followed
                // by ". ". An empty txt also drops the line break from the message below.
                if (prd != null) txt = (Langue.IsAnglais() ? prd.descriptionAn : prd.descriptionFr) + ". ";
                var status = Comptabilite.Client.Activite.Status.enCours;
                if (lig.TypeDeCommande == DetailCommande.Type.avisera)
                {
                    // For example, in French, order 1234 with product text "PRODUIT. " and
                    // reminder comment "X" gives "Suivi de la commande # 1234: En Avisera. ", then
                    // a new line, then "PRODUIT. X". The message is upper-cased when stored.
                    msg = (Langue.IsAnglais() ? "Follow-up on purchase order # " + lig.NoCommande + ": Will advice. " :
                      "Suivi de la commande # " + lig.NoCommande + ": En Avisera. ") + (!string.IsNullOrWhiteSpace(txt) ? Environment.NewLine + txt : "") +
                       lig.CommentaireRappel;

                    status = Comptabilite.Client.Activite.Status.avisera;
                }
                else if (lig.TypeDeCommande == DetailCommande.Type.backorder)
                {
                    msg = (Langue.IsAnglais() ? "Follow-up on purchase order # " + lig.NoCommande + ": In back order. " :
                      "Suivi de la commande # " + lig.NoCommande + ": En back order. ") + (!string.IsNullOrWhiteSpace(txt) ? Environment.NewLine + txt : "") +
                       lig.CommentaireRappel;

                    status = Comptabilite.Client.Activite.Status.backorder;
                }
                else if (lig.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
                {
                    msg = (Langue.IsAnglais() ? "Follow-up on purchase order # " + lig.NoCommande + " Reserved at supplier's place. " :
                    "Suivi de la commande # " + lig.NoCommande + ": Réservé chez le fournisseur. ") + (!string.IsNullOrWhiteSpace(txt) ? Environment.NewLine + txt : "") +
                    lig.CommentaireRappel;

                    status = Comptabilite.Client.Activite.Status.reserve;

                }

                // A positive Reference names the sale transaction, and therefore the client. A
                // reference that finds no transaction is skipped. Lines without a reference are
                // filed under the store client from ParametreCrm, and are ignored when that id is
                // not positive.
                if (lig.Reference > 0)
                {
                    Transaction trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(lig.Reference);
                    if (trans == null) continue;
                    // Looks for an activity for this client and order number in the suivi category
                    // with type boncommande. If one exists, only a note is added, so several lines
                    // of the same order collect their notes on one activity.
                    Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(trans.IdClient, lig.idCommande, (int)Comptabilite.Client.Activite.Category.suivi,
                        (int)Comptabilite.Client.Activite.TypeActivite.boncommande);
                    if (act != null)
                    {
                        // The note's author is the signed-in user (Auth.Usager.Id), not the
                        // vendor. Its due date is the expected delivery date and it is tied to the
                        // order line through IdLigneCommande.
                        note = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", msg.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, lig.dateLivraisonPrevue, status, Comptabilite.Client.Activite.Category.suivi);
                        note.Statut = false;
                        note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                        note.IdLigneCommande = lig.idLigneCommande;
                        note.Insert();
                        // The existing activity is written back through GetCrm.UpdateActivite
                        // without any of its fields being changed in this method.
                        Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(act);
                    }
                    else
                    {
                        // A new activity is dated now, owned by the line's vendor, due on the
                        // expected delivery date, and carries the upper-cased message. The note is
                        // inserted next and linked back through IdNote.
                        act = new Comptabilite.Client.Activite(0, lig.idCommande, trans.IdClient, Comptabilite.Client.Activite.Category.suivi, status, Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, lig.IdVendeur);
                        act.DateDu = lig.dateLivraisonPrevue;
                        act.Details_note = msg.ToUpper();
                        act.Insert();
                        note = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", msg.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, lig.dateLivraisonPrevue, status, act.Categorie);
                        note.Statut = false;
                        note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                        note.IdLigneCommande = lig.idLigneCommande;
                        note.Insert();
                        act.IdNote = note.IdNote;
                        act.Update();
                    }
                }
                else
                {
                    // The CRM parameters are read again for every line that has no reference.
                    ParametreCrm param = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
                    if (param.IdClientMagasinBC > 0)
                    {
                        Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(param.IdClientMagasinBC, lig.idCommande, (int)Comptabilite.Client.Activite.Category.suivi,
                        (int)Comptabilite.Client.Activite.TypeActivite.boncommande);
                        if (act != null)
                        {
                            note = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", msg.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, lig.dateLivraisonPrevue, status, Comptabilite.Client.Activite.Category.suivi);
                            note.Statut = false;
                            note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                            note.IdLigneCommande = lig.idLigneCommande;
                            note.Insert();
                            Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(act);
                        }
                        else
                        {
                            // Store orders use IdUsagerCommande as the activity owner instead of
                            // IdVendeur. Otherwise the steps match the transaction branch.
                            act = new Comptabilite.Client.Activite(0, lig.idCommande, param.IdClientMagasinBC, Comptabilite.Client.Activite.Category.suivi, status, Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, lig.IdUsagerCommande);
                            act.DateDu = lig.dateLivraisonPrevue;
                            act.Details_note = msg.ToUpper();
                            act.Insert();
                            note = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", msg.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, lig.dateLivraisonPrevue, status, act.Categorie);
                            note.Statut = false;
                            note.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                            note.IdLigneCommande = lig.idLigneCommande;
                            note.Insert();
                            act.IdNote = note.IdNote;
                            act.Update();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts notes and attachment rows into note activities. Rows with typeNote 3 or 6
        /// belong to the transaction whose id is idNotePJ, and all other rows belong to the client
        /// whose id is idNotePJ. A row with text adds a note with the trimmed, upper-cased text. A
        /// row with no text but a path is skipped. A row with neither uses its title. An existing
        /// matching activity is reused, so one activity collects the notes of a transaction or
        /// client.
        /// </summary>
        void runNote_PJ()
        {
            lstNotesPJ = new List<Note_PJ>();
            lstNotesPJ = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNotesPJPourUpdate();
            int i = 0;
            SetMax(lstNotesPJ.Count);
            foreach (Note_PJ lig in lstNotesPJ)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstNotesPJ.Count.ToString());
                // Transaction rows with id 0 have nothing to attach to and are skipped before any
                // lookup is made.
                if ((lig.typeNote == 3 || lig.typeNote == 6) && lig.idNotePJ == 0) continue;
                //Transaction
                if (lig.typeNote == 3 || lig.typeNote == 6)
                {
                    Entites.Transaction trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lig.idNotePJ);
                    if (trans == null) continue;
                    // Looks for an activity for this client and transaction, with category 1 and
                    // type transaction. When none is found, one is created below with status
                    // complete, no due date, the note's own date, and owner user 1 if the row's
                    // user is 0.
                    Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(trans.IdClient, lig.idNotePJ, 1, (int)Comptabilite.Client.Activite.TypeActivite.transaction);
                    if (!string.IsNullOrWhiteSpace(lig.note))
                    {
                        if (act == null)
                        {
                            act = new Comptabilite.Client.Activite(0, lig.idNotePJ, trans.IdClient, Comptabilite.Client.Activite.Category.note, Comptabilite.Client.Activite.Status.complete, Comptabilite.Client.Activite.TypeActivite.transaction, lig.dateNote, lig.IdUsager == 0 ? 1 : lig.IdUsager);
                            act.DateDu = null;
                            act.Details_note = lig.note.Trim().ToUpper();
                            act.Insert();
                        }
                        // The note keeps the row's original dateNote and is inserted with status
                        // complete. Unlike most jobs here, it is not marked nonusager.
                        Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", lig.note.Trim().ToUpper(), lig.dateNote, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, Comptabilite.Client.Activite.Status.complete, act.Categorie);
                        note.Statut = true;
                        note.Insert();
                    }
                    else
                    {
                        // A row with an attachment path and no text is skipped entirely. Only rows
                        // with neither text nor path fall through to use the title.
                        if (!string.IsNullOrWhiteSpace(lig.path)) continue;
                        if (act == null)
                        {
                            act = new Comptabilite.Client.Activite(0, lig.idNotePJ, trans.IdClient, Comptabilite.Client.Activite.Category.note, Comptabilite.Client.Activite.Status.complete, Comptabilite.Client.Activite.TypeActivite.transaction, lig.dateNote, lig.IdUsager == 0 ? 1 : lig.IdUsager);
                            act.DateDu = null;
                            act.Details_note = lig.titre.ToUpper();
                            act.Insert();
                        }
                        Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", lig.titre.ToUpper(), lig.dateNote, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, Comptabilite.Client.Activite.Status.complete, act.Categorie);
                        note.Statut = true;
                        note.Insert();
                    }
                }
                else
                {
                    //Client
                    Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(lig.idNotePJ, 0, 1,
                    0);

                    if (!string.IsNullOrWhiteSpace(lig.note))
                    {
                        if (act == null)
                        {
                            // Client notes get type activiteGenerales with record id 0.
                            act = new Comptabilite.Client.Activite(0, 0, lig.idNotePJ, Comptabilite.Client.Activite.Category.note, Comptabilite.Client.Activite.Status.complete, Comptabilite.Client.Activite.TypeActivite.activiteGenerales, lig.dateNote, lig.IdUsager == 0 ? 1 : lig.IdUsager);
                            act.DateDu = null;
                            act.Details_note = lig.note.Trim().ToUpper();
                            act.Insert();
                        }
                        Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", lig.note.Trim().ToUpper(), lig.dateNote, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, Comptabilite.Client.Activite.Status.complete, act.Categorie);
                        note.Statut = true;
                        note.Insert();
                    }
                    else
                    {
                        // In the client branch, a title-only row adds its note only when this row
                        // also creates the activity. When an activity already exists, nothing is
                        // written for the row.
                        if (!string.IsNullOrWhiteSpace(lig.path)) continue;
                        if (act == null)
                        {
                            act = new Comptabilite.Client.Activite(0, 0, lig.idNotePJ, Comptabilite.Client.Activite.Category.note, Comptabilite.Client.Activite.Status.complete, Comptabilite.Client.Activite.TypeActivite.activiteGenerales, lig.dateNote, lig.IdUsager == 0 ? 1 : lig.IdUsager);
                            act.DateDu = null;
                            act.Details_note = lig.titre.ToUpper();
                            act.Insert();
                            Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", lig.titre.ToUpper(), lig.dateNote, Comptabilite.Client.Note.Type.note, false, act.IdActivite, null, Comptabilite.Client.Activite.Status.complete, act.Categorie);
                            note.Statut = true;
                            note.Insert();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns each transaction reminder into a note on the transaction's suivi activity and
        /// creates the activity when it is missing. The activity's status, due date, text, note id
        /// and category are then taken from the note that GetProchaineNoteParIdActivite returns. If
        /// that call returns nothing, the activity is closed with the details of the note from
        /// GetLastNoteParIdActivite.
        /// </summary>
        void runRappelTransac()
        {
            lstRappelsTransac = new List<Entites.Transaction.Rappel>();
            lstRappelsTransac = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelPourUpdate();
            int i = 0;
            SetMax(lstRappelsTransac.Count);
            foreach (Entites.Transaction.Rappel lig in lstRappelsTransac)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstRappelsTransac.Count.ToString());
                Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(lig.IdClient, lig.IdTransaction, (int)Comptabilite.Client.Activite.Category.suivi,
                (int)Comptabilite.Client.Activite.TypeActivite.transaction);
                if (act == null)
                {
                    // Reminders whose transaction no longer exists are skipped.
                    Entites.Transaction transRappel = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lig.IdTransaction);
                    if (transRappel == null) continue;
                    // A new activity is owned by the transaction's vendor, dated from when the
                    // reminder was created, and due on the reminder's date, with the reminder
                    // comment as its text.
                    act = new Comptabilite.Client.Activite(0, lig.IdTransaction, lig.IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.transaction, lig.DateCreation, transRappel.IdUsagerVendeur);
                    act.DateDu = lig.Date;
                    act.Details_note = lig.Commentaire.Trim().ToUpper();
                    act.Insert();
                }
                // The reminder becomes an enCours note due on the reminder's date. Its creation
                // date is now, not the reminder's creation date.
                Comptabilite.Client.Note note = new Comptabilite.Client.Note(0, act.IdUsager, "", lig.Commentaire.Trim().ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, act.IdActivite, lig.Date, Comptabilite.Client.Activite.Status.enCours, act.Categorie);
                note.Statut = false;
                note.Insert();

                // The activity is refreshed from what the database returns rather than from the
                // note just inserted, so its summary follows whichever note that query selects.
                Comptabilite.Client.Note noteCheck = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(act.IdActivite);
                if (noteCheck != null)
                {
                    act.Statut = noteCheck.StatutNote;
                    act.DateDu = noteCheck.DateNote;
                    act.Details_note = noteCheck.Corps;
                    act.IdNote = noteCheck.IdNote;
                    act.Categorie = noteCheck.CategoryNote;
                    act.Update();
                }
                else
                {
                    // When no note is returned, the activity is closed: status complete, no due
                    // date, and the text, note id and category of the last note.
                    act.Statut = Comptabilite.Client.Activite.Status.complete;
                    act.DateDu = null;
                    Comptabilite.Client.Note noteCheck2 = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(act.IdActivite);
                    act.Details_note = noteCheck2.Corps;
                    act.IdNote = noteCheck2.IdNote;
                    act.Categorie = noteCheck2.CategoryNote;
                    act.Update();
                }
            }
        }

        /// <summary>
        /// Bulk loads Canadian postal codes into geolocalisation_s. A CSV file is read into a
        /// DataTable, and every row is written as a pipe-separated line to params\TEMPZIPCODE.txt
        /// under the application folder. That file is then read back and sent in 2000-line batches
        /// through LOAD DATA LOCAL INFILE, using params\TEMPZIPCODE2.txt as the file for each
        /// batch.
        /// </summary>
        void importZipCodeCanada()
        {
            var src = ConvertCSVtoDataTable("C:\\Users\\devuser\\Downloads\\Canadian Postal Codes.csv");
            List<string> lst = new List<string>();
            foreach (DataRow lig in src.Rows)
            {
                // The null first argument formats as an empty field, so idgeolocalisation is left
                // empty in each loaded line. The literal 38 fills idpays, and CSV columns 0, 2, 3
                // and 4 fill code_postal, latitude, longitude and ville.
                lst.Add(string.Format("{0}|38|{1}|{2}|{3}|{4}", null, Convert.ToString(lig.ItemArray[0]), Convert.ToString(lig.ItemArray[2]), Convert.ToString(lig.ItemArray[3]), Convert.ToString(lig.ItemArray[4])));
            }

            // Encoding.UTF8 writes a byte order mark. The StreamReader below detects and strips
            // it, and each batch file is written with UTF8Encoding(false), so no mark reaches
            // MySQL.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPZIPCODE.txt", lst, Encoding.UTF8);
            string line = string.Empty;
            string pathFile = string.Empty;
            int i = 0;
            List<string> lignesLot = new List<string>();
            // One connection is opened once, used for every batch, and closed after the final
            // load.
            Connexion connexion = new Connexion(true);
            MySqlConnector.MySqlCommand mySqlCommande = connexion.MySqlCommande;
            mySqlCommande.Connection.Open();
            int lotsCharges = 0;
            // Integer division gives the number of full 2000-line batches only. With 4500 lines, lotsComplets
            // is 2 and the last 500 lines go in the remainder load after the loop, which reports
            // no progress.
            int lotsComplets = lst.Count / 2000;
            SetMax(lotsComplets);
            StreamReader file = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPZIPCODE.txt");
            while ((line = file.ReadLine()) != null)
            {
                lignesLot.Add(line);
                i++;

                // Each full batch overwrites TEMPZIPCODE2.txt, loads it, and then restarts the
                // buffer and the counter.
                if (i == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPZIPCODE2.txt", lignesLot, new UTF8Encoding(false));
                    pathFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPZIPCODE2.txt";
                    // LINES TERMINATED BY holds a real CR LF pair, which matches the line ends
                    // File.WriteAllLines produces on Windows. The Replace on the next line doubles
                    // the backslashes of the Windows path so MySQL does not read them as escapes
                    // inside the quoted file name. The CR LF pair has no backslash and is left
                    // unchanged.
                    mySqlCommande.CommandText = "LOAD DATA LOCAL INFILE \"" + pathFile + "\"INTO TABLE geolocalisation_s FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idgeolocalisation,idpays,code_postal,latitude,longitude,ville);";
                    mySqlCommande.CommandText = mySqlCommande.CommandText.Replace("\\", "\\\\");
                    mySqlCommande.ExecuteNonQuery();
                    lignesLot = new List<string>();
                    i = 0;
                    lotsCharges++;
                    // Progress counts loaded batches, not lines, matching the batch count given to
                    // SetMax.
                    SetProgress(lotsCharges);
                    SetQuantite(lotsCharges + "/" + lotsComplets);
                }
            }
            file.Close();
            // Loads the last partial batch. When the line count is an exact multiple of 2000, lignesLot
            // is empty and an empty file is loaded.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPZIPCODE2.txt", lignesLot, new UTF8Encoding(false));
            pathFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPZIPCODE2.txt";
            mySqlCommande.CommandText = "LOAD DATA LOCAL INFILE \"" + pathFile + "\"INTO TABLE geolocalisation_s FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idgeolocalisation,idpays,code_postal,latitude,longitude,ville);";
            mySqlCommande.CommandText = mySqlCommande.CommandText.Replace("\\", "\\\\");
            mySqlCommande.ExecuteNonQuery();
            mySqlCommande.Connection.Close();
        }

        /// <summary>
        /// Reads a tab-separated file in one piece, splits it on '\n', and inserts one VmZipCode
        /// for each non-blank line, passing fields 1, 9, 10 and 2 to the constructor. Blank lines
        /// still advance the progress, because the counter moves before the blank check.
        /// </summary>
        void importZipCodeCanadaUpdate()
        {
            var file = "C:\\Users\\devuser\\Documents\\CA.txt";
            using (StreamReader lecteur = new StreamReader(file, Encoding.UTF8))
            {
                string contenu = lecteur.ReadToEnd();
                string[] lignes = contenu.Split('\n');
                int i = 0;
                SetMax(lignes.Length);
                foreach (string ligne in lignes)
                {
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + " / " + lignes.Length.ToString());
                    if (string.IsNullOrWhiteSpace(ligne)) continue;
                    string[] champs = ligne.Split('\t');

                    // Each tab-separated line must have at least 11 fields, or champs[10] throws. Rows
                    // are inserted one at a time, unlike the bulk LOAD DATA used by
                    // importZipCodeCanada. The country id matches the one importZipCodeCanada
                    // writes.
                    VmZipCode lig = new VmZipCode(0, 38, champs[1], champs[9], champs[10], champs[2]);
                    lig.Insert();
                }
            }


        }

        /// <summary>
        /// Runs the same pipeline as importZipCodeCanada. The literal 231 goes in idpays, and CSV
        /// columns 0, 5, 6 and 1 fill code_postal, latitude, longitude and ville.
        /// </summary>
        void importZipCodeUSA()
        {
            var src = ConvertCSVtoDataTable("C:\\Users\\devuser\\Downloads\\us_postal_codes.csv");
            List<string> lst = new List<string>();
            foreach (DataRow lig in src.Rows)
            {
                lst.Add(string.Format("{0}|231|{1}|{2}|{3}|{4}", null, Convert.ToString(lig.ItemArray[0]), Convert.ToString(lig.ItemArray[5]), Convert.ToString(lig.ItemArray[6]), Convert.ToString(lig.ItemArray[1])));
            }

            // The same temporary file names are reused, so this import overwrites whatever the
            // Canadian import left there.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPZIPCODE.txt", lst, Encoding.UTF8);
            string line = string.Empty;
            string pathFile = string.Empty;
            int i = 0;
            List<string> lignesLot = new List<string>();
            Connexion connexion = new Connexion(true);
            MySqlConnector.MySqlCommand mySqlCommande = connexion.MySqlCommande;
            mySqlCommande.Connection.Open();
            int lotsCharges = 0;
            // Same batch arithmetic as the Canadian import: lotsComplets counts full 2000-line batches only.
            int lotsComplets = lst.Count / 2000;
            SetMax(lotsComplets);
            StreamReader file = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPZIPCODE.txt");
            while ((line = file.ReadLine()) != null)
            {
                lignesLot.Add(line);
                i++;

                if (i == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPZIPCODE2.txt", lignesLot, new UTF8Encoding(false));
                    pathFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPZIPCODE2.txt";
                    mySqlCommande.CommandText = "LOAD DATA LOCAL INFILE \"" + pathFile + "\"INTO TABLE geolocalisation_s FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idgeolocalisation,idpays,code_postal,latitude,longitude,ville);";
                    mySqlCommande.CommandText = mySqlCommande.CommandText.Replace("\\", "\\\\");
                    mySqlCommande.ExecuteNonQuery();
                    lignesLot = new List<string>();
                    i = 0;
                    lotsCharges++;
                    SetProgress(lotsCharges);
                    SetQuantite(lotsCharges + "/" + lotsComplets);
                }
            }
            file.Close();
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPZIPCODE2.txt", lignesLot, new UTF8Encoding(false));
            pathFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPZIPCODE2.txt";
            mySqlCommande.CommandText = "LOAD DATA LOCAL INFILE \"" + pathFile + "\"INTO TABLE geolocalisation_s FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idgeolocalisation,idpays,code_postal,latitude,longitude,ville);";
            mySqlCommande.CommandText = mySqlCommande.CommandText.Replace("\\", "\\\\");
            mySqlCommande.ExecuteNonQuery();
            mySqlCommande.Connection.Close();
        }

        /// <summary>
        /// Reads a CSV file into a DataTable of string columns. Column names come from the first
        /// line, split on every comma. Each later line is split only on commas outside double
        /// quotes, and the quotes stay in the values. For example, a,"b,c",d gives a, "b,c" and d.
        /// Each data line must have at least as many fields as the header, and any extra fields are
        /// dropped.
        /// </summary>
        DataTable ConvertCSVtoDataTable(string strFilePath)
        {
            Cursor = Cursors.AppStarting;
            StreamReader sr = new StreamReader(strFilePath);
            string[] headers = sr.ReadLine().Split(',');
            DataTable dt = new DataTable();
            foreach (string header in headers)
            {
                dt.Columns.Add(header);
            }
            while (!sr.EndOfStream)
            {
                // The lookahead accepts a comma only when an even number of double quotes follows
                // it up to the end of the line, which is true only for commas outside quoted
                // fields.
                string[] rows = System.Text.RegularExpressions.Regex.Split(sr.ReadLine(), ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                DataRow dr = dt.NewRow();
                for (int i = 0; i < headers.Length; i++)
                {
                    dr[i] = rows[i];
                }
                dt.Rows.Add(dr);
            }
            Cursor = Cursors.Default;
            return dt;
        }

        /// <summary>
        /// Executes the SQL file Scripts\geolocalisation.sql, found relative to the current working
        /// directory, one statement at a time on a single open connection. The text is split on
        /// every ';' and blank pieces are skipped, so the file may contain semicolons only where
        /// statements end.
        /// </summary>
        void importGeolocalisation()
        {
            Cursor = Cursors.AppStarting;
            var text = System.IO.File.ReadAllText(".\\Scripts\\geolocalisation.sql");
            var lst = text.Split(';');
            using (RENSATIX.Connexion con = new Connexion(true))
            {
                var cmd = con.MySqlCommande;
                cmd.Connection.Open();
                foreach (string txt in lst)
                {
                    if (string.IsNullOrWhiteSpace(txt)) continue;
                    cmd.CommandText = txt;
                    cmd.ExecuteNonQuery();

                }
                cmd.Connection.Close();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies installation assignations into the Horaire schedule model. Each assignation gets
        /// one Horaire, linked through HoraireAssignation. Each of its occurrences gets one
        /// HoraireDetail with a time window, linked through HoraireDetailOccurence, plus one
        /// HoraireDetailFournisseur row per supplier of that occurrence. Assignations with no
        /// occurrences, or whose client number finds no client, are skipped.
        /// </summary>
        void ImporterHoraire()
        {
            // The cutoff passed to the query is 90 days before now.
            DateTime dateParam = DateTime.Now.AddDays(-90);
            List<InstallationAssignation> lst = Singleton.GetInstance.GetDatabase.GetHoraire.GetLstAssignationPourImportation(dateParam);

            int i = 0;
            SetMax(lst.Count);
            foreach (var assignation in lst)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lst.Count.ToString());
                string description = string.Empty;
                List<InstallationOccurence> lstOcc = InstallationOccurence.GetLstOccurencesParAssignation(assignation.Id);
                Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(assignation.NoClient);
                Entites.Transaction trans = null;
                // A non-blank NoReference must be numeric, because Convert.ToInt32 throws
                // otherwise. A value of 0 or less gives no transaction, and the Horaire is then
                // created with a null transaction id.
                if (!string.IsNullOrWhiteSpace(assignation.NoReference) && Convert.ToInt32(assignation.NoReference) > 0) trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(assignation.NoReference));
                if (lstOcc.Count > 0 && client != null)
                {

                    Comptabilite.Client.Note.RendezVousNote rendezvous = null;
                    // When the CRM is active and the assignation is an appointment, the schedule
                    // description is the location of the appointment linked to the first
                    // occurrence.
                    if (Singleton.GetInstance.GetCrmActif && assignation.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                    {
                        rendezvous = Singleton.GetInstance.GetDatabase.GetClient.GetRendezVousParOccurence(lstOcc[0].Id);
                        if (rendezvous != null) description = rendezvous.Lieu;
                    }

                    int? idtrans = null;
                    if (trans != null) idtrans = trans.IdTransaction;

                    // Installation is the default. Only cueillette, livraison and rendezvous
                    // assignations are mapped to other schedule types.
                    Horaire.TypeHoraire typhoraire = Horaire.TypeHoraire.installation;
                    if (assignation.TypeDAssignation == InstallationAssignation.Type.cueillette) typhoraire = Horaire.TypeHoraire.cueillette;
                    else if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison) typhoraire = Horaire.TypeHoraire.livraison;
                    else if (assignation.TypeDAssignation == InstallationAssignation.Type.rendezvous) typhoraire = Horaire.TypeHoraire.rendezvous;

                    // Only the two known material dispositions are carried over. Any other value
                    // becomes na.
                    Horaire.DispositionMateriel materiel = Horaire.DispositionMateriel.na;
                    if (assignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace) materiel = Horaire.DispositionMateriel.materielSurPlace;
                    else if (assignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS) materiel = Horaire.DispositionMateriel.aRamasserParFS;

                    RENSATIX.Entites.Horaire horaire = new Horaire(0, client.IdClient, assignation.IdUsagerVendeur, assignation.IdSuccursale, idtrans, typhoraire, materiel, null, description, 0);
                    horaire.Insert();
                    Horaire.HoraireAssignation hrAssignation = new Horaire.HoraireAssignation(horaire.IdHoraire, assignation.Id);
                    hrAssignation.Insert();
                    foreach (InstallationOccurence occurence in lstOcc)
                    {
                        // The default window is the whole day, 00:00 to 23:59. JourneeComplete,
                        // DansLaJournee and Aucun keep that window and set jourComplet. AvantMidi
                        // narrows it to 06:00 to 12:00, and ApresMidi to 12:00 to 23:00. Any other
                        // value keeps the full-day window without the flag.
                        bool jourComplet = false;
                        DateTime dtheuredebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 0, 0, 0);
                        DateTime dtheurefin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 23, 59, 0);

                        if (occurence.TempsReserve == InstallationTemps.JourneeComplete || occurence.TempsReserve == InstallationTemps.DansLaJournee ||
                            occurence.TempsReserve == InstallationTemps.Aucun) jourComplet = true;
                        else if (occurence.TempsReserve == InstallationTemps.AvantMidi)
                        {
                            dtheuredebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 6, 0, 0);
                            dtheurefin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 12, 0, 0);
                        }
                        else if (occurence.TempsReserve == InstallationTemps.ApresMidi)
                        {
                            dtheuredebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 12, 0, 0);
                            dtheurefin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 23, 00, 0);
                        }

                        // For CRM appointments, the appointment's start and end hour and minute
                        // replace the window on the occurrence's date. For example, an appointment
                        // from 14:30 to 15:15 gives 14:30 to 15:15 on that day. The jourComplet
                        // flag is left as set above.
                        if (Singleton.GetInstance.GetCrmActif && assignation.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                        {
                            rendezvous = Singleton.GetInstance.GetDatabase.GetClient.GetRendezVousParOccurence(occurence.Id);
                            if (rendezvous != null)
                            {
                                dtheuredebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, rendezvous.DateHeure.Hour, rendezvous.DateHeure.Minute, 0);
                                dtheurefin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, rendezvous.DateHeureFin.Hour, rendezvous.DateHeureFin.Minute, 0);
                            }
                        }

                        RENSATIX.Entites.Horaire.HoraireDetail hrd = new Horaire.HoraireDetail(0, horaire.IdHoraire, dtheuredebut, dtheurefin, jourComplet, occurence.Statut, occurence.Commentaire);
                        hrd.Insert();
                        Horaire.HoraireDetail.HoraireDetailOccurence hrdIdOcc = new Horaire.HoraireDetail.HoraireDetailOccurence(hrd.IdHoraireDetail, occurence.Id);
                        hrdIdOcc.Insert();
                        List<Comptabilite.Fournisseur> lstFournisseurs = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(occurence.Id);
                        foreach (Comptabilite.Fournisseur fournisseur in lstFournisseurs)
                        {
                            Horaire.HoraireDetail.HoraireDetailFournisseur horaireDetailfournisseur = new Horaire.HoraireDetail.HoraireDetailFournisseur(hrd.IdHoraireDetail, fournisseur.IdFournisseur);
                            horaireDetailfournisseur.Insert();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers OrdreLigne on every transaction's project lines. Inside each materials group,
        /// lines are numbered 1, 2, 3 and so on in the order the query returns them. Installation
        /// groups are numbered the same way. Each installation sub-group line with IdSousGroupe
        /// above 0 also has its own lines numbered from 1. Each renumbered line costs one
        /// UpdateOrdreLigne call.
        /// </summary>
        void FixerOrdreLigne()
        {
            List<int> lstId = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstIdTransaction();
            int i = 0;
            SetMax(lstId.Count);
            foreach (int id in lstId)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstId.Count.ToString());
                List<int> lstIdGroup = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstGroupesParIdTransac(id, Entites.Projet.TypeCategorie.materiaux);
                foreach (int idGroupe in lstIdGroup)
                {
                    List<Projet> lst = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstProjetsParIdTransactionEtGroupeMat(id, idGroupe);
                    // The counter restarts at 1 for every group, so two groups of three lines each
                    // are both numbered 1, 2, 3.
                    int h = 1;
                    foreach (Projet projet in lst)
                    {
                        projet.OrdreLigne = h;
                        h++;
                        projet.UpdateOrdreLigne();
                    }
                }
                lstIdGroup = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstGroupesParIdTransac(id, Entites.Projet.TypeCategorie.installation);
                foreach (int idGroupe in lstIdGroup)
                {
                    List<Projet> lst = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstProjetsParIdTransactionEtGroupeIns(id, idGroupe);
                    int h = 1;
                    foreach (Projet projet in lst)
                    {
                        projet.OrdreLigne = h;
                        h++;
                        projet.UpdateOrdreLigne();

                        if (projet.TypeDeLigne == Projet.TypeLigne.sousgroupe && projet.IdSousGroupe > 0)
                        {
                            List<Projet> lstIns = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstProjetsParIdTransactionEtGroupeEtIdSousGroupeIns(id, idGroupe, projet.IdSousGroupe);
                            // Sub-group lines get their own sequence from 1, separate from the
                            // numbering of the group line that holds them.
                            int k = 1;
                            foreach (Projet pIns in lstIns)
                            {
                                pIns.OrdreLigne = k;
                                k++;
                                pIns.UpdateOrdreLigne();

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes Prix and Cout on material project lines. A line linked to a transaction detail
        /// copies that detail's price and cost, with null becoming 0. A line tied only to a product
        /// takes its values from stock: for genereStock categories, the cost and retail price of
        /// the latest stock record; otherwise, the product's average cost and the stock's retail
        /// price. Lines whose detail or stock is not found are left unchanged, and lines with
        /// neither id are not touched.
        /// </summary>
        void MAJprixSurMateriaux()
        {
            var LstTrans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstProjetMateriaux();
            int i = 0;
            SetMax(LstTrans.Count);
            foreach (Projet projet in LstTrans)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + LstTrans.Count.ToString());
                if (projet.IdLigneTransaction> 0) {
                    var detail = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(projet.IdLigneTransaction);
                    if (detail == null) continue;
                    projet.Prix = !detail.Prix.HasValue ? 0 : detail.Prix.Value;
                    projet.Cout = !detail.Cout.HasValue ? 0 : detail.Cout.Value;
                    projet.Update();
                }else if(projet.IdProduit> 0)
                {
                    Stock stk = null;
                    var prd = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit);
                    // The category is taken from the cached LstCategories2 list using the
                    // product's categorie id, not queried again.
                    var cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prd.categorie);
                    if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        stk = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prd.id);
                        if (stk == null) continue;
                        projet.Cout = Convert.ToDecimal(stk.coutAchat);
                        projet.Prix = Convert.ToDecimal(stk.PrixDetail);
                    }else
                    {                        
                        stk = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prd.id);
                        if (stk == null) continue;
                        projet.Cout = Convert.ToDecimal(prd.coutMoyen);
                        projet.Prix = Convert.ToDecimal(stk.PrixDetail);
                    }                    
                    projet.Update();
                }
                
            }
        }

        /// <summary>
        /// For each delivery from GetLstLivraisonAvecOccurenceAnnulePourScript, copies the
        /// delivery's comment and status onto its occurrence and replaces the occurrence's supplier
        /// rows with the delivery's suppliers. It does the same for the HoraireDetail linked to
        /// that occurrence when one exists.
        /// </summary>
        void FixerOccurencesHoraire()
        {
            var lst = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonAvecOccurenceAnnulePourScript();
            int i = 0;
            SetMax(lst.Count);
            // Only ever set to true, so the HoraireDetail is always looked up and kept in step
            // with the occurrence.
            bool majHoraire = true;
            foreach (Livraisons livraison in lst)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lst.Count.ToString());
                int idOccurence = livraison.IdOccurence;
                // A delivery made before installation uses IdOccurenceLivraison. Every other
                // delivery uses IdOccurence.
                if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation) idOccurence = livraison.IdOccurenceLivraison;
                var occ = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(idOccurence);
                if (occ != null)
                {
                    // The old supplier rows are deleted before the new ones are inserted, so the
                    // occurrence ends with exactly the delivery's supplier list rather than a
                    // merge of old and new.
                    Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(occ.Id);
                    occ.Commentaire = livraison.Commentaire;
                    occ.Statut = livraison.Statut;
                    occ.UpdateStatut();
                    occ.UpdateCommentaire();

                    List<Comptabilite.Fournisseur> lstF = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraisonSansType(livraison.IdLivraison);
                    Horaire.HoraireDetail hrd = null;
                    if (majHoraire)
                    {
                        hrd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hrd != null)
                        {
                            // The schedule detail takes the delivery's status, and its suppliers
                            // are cleared here. They are inserted again in the loop below, in step
                            // with the occurrence's suppliers.
                            hrd.IdStatut = livraison.Statut;
                            hrd.DeleteFournisseurs();
                            hrd.UpdateStatut();
                        }
                    }
                    foreach (Comptabilite.Fournisseur f in lstF)
                    {
                        InstallationOccurence.FournisseurService fs = new InstallationOccurence.FournisseurService(occ.Id, f.IdFournisseur);
                        fs.Insert();
                        if(majHoraire && hrd!= null)
                        {
                            var hrdfrs= new Horaire.HoraireDetail.HoraireDetailFournisseur(hrd.IdHoraireDetail, f.IdFournisseur);
                            hrdfrs.Insert();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like FixerOccurencesHoraire, but for deliveries from
        /// GetLstLivraisonAvecFournisseurAbsentPourScript, and the status is left alone. It copies
        /// the comment, then replaces the supplier rows on the occurrence and on its HoraireDetail.
        /// </summary>
        void FixerFournisseurHoraire()
        {
            var lst = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonAvecFournisseurAbsentPourScript();
            int i = 0;
            SetMax(lst.Count);
            bool majHoraire = true;
            foreach (Livraisons livraison in lst)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lst.Count.ToString());
                int idOccurence = livraison.IdOccurence;
                if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation) idOccurence = livraison.IdOccurenceLivraison;
                var occ = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(idOccurence);
                if (occ != null)
                {
                    // The occurrence's suppliers are removed first, so inserting the delivery's
                    // list afterwards leaves no leftover or duplicate rows.
                    Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(occ.Id);
                    List<Comptabilite.Fournisseur> lstF = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraisonSansType(livraison.IdLivraison);
                    occ.Commentaire = livraison.Commentaire;
                    occ.UpdateCommentaire();
                    Horaire.HoraireDetail hrd = null;
                    if (majHoraire)
                    {
                        hrd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hrd != null) {
                           
                            hrd.DeleteFournisseurs();
                        }
                    }

                    foreach (Comptabilite.Fournisseur f in lstF)
                    {
                        InstallationOccurence.FournisseurService fs = new InstallationOccurence.FournisseurService(occ.Id, f.IdFournisseur);
                        fs.Insert();
                        if (majHoraire && hrd != null)
                        {
                            var hrdfrs = new Horaire.HoraireDetail.HoraireDetailFournisseur(hrd.IdHoraireDetail, f.IdFournisseur);
                            hrdfrs.Insert();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies inventory notes and attachments into Stock.PieceJointe and Stock.Note. For a row
        /// with a path, the file at path plus titre is read in full and stored with its extension.
        /// Any error while reading or inserting is swallowed, so the row's note is still handled. A
        /// row with note text has it turned from RTF into plain text, and the result is stored when
        /// not blank.
        /// </summary>
        void ImporterNote_PJ_Inventaire()
        {
            lstNotesPJ = new List<Note_PJ>();
            lstNotesPJ = Singleton.GetInstance.GetDatabase.GetStock.GetLstNotesPJInventairePourImportation();
            int i = 0;
            SetMax(lstNotesPJ.Count);

            // A single off-screen RichTextBox is reused for every row, serving only as an
            // RTF-to-text converter.
            RichTextBox rt = new RichTextBox();
            foreach (Note_PJ lig in lstNotesPJ)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstNotesPJ.Count.ToString());
                //copier les pj
                if (!string.IsNullOrWhiteSpace(lig.path))
                {
                    try
                    {
                        // The path and title are joined with no separator, so path must already
                        // end with one. For example, a path of D:\pj\ and a title of a.pdf read
                        // D:\pj\a.pdf with the extension .pdf.
                        FileInfo fi = new System.IO.FileInfo(lig.path + lig.titre);
                        byte[] bt = File.ReadAllBytes(lig.path + lig.titre);
                        var pj = new Stock.PieceJointe(0, lig.idNotePJ, lig.titre, bt, fi.Extension, lig.dateNote, lig.IdUsager);
                        pj.Insert();
                    }
                    catch (Exception)
                    {

                    }
                }

                if (!string.IsNullOrWhiteSpace(lig.note))
                {
                    //copier note
                    var result = string.Empty;
                    try
                    {
                        // Doubled backslashes are collapsed to single ones before the text is
                        // parsed as RTF. Text that is not valid RTF makes the Rtf setter throw,
                        // and it is then kept as plain text.
                        rt.Rtf = lig.note.Replace("\\\\", @"\");
                    }
                    catch (Exception)
                    {
                        rt.Text = lig.note;
                    }
                    result = rt.Text;
                    // A note that is empty after conversion is skipped. Any attachment of the row
                    // has already been stored at this point.
                    if (string.IsNullOrWhiteSpace(result.Trim())) continue;
                    var note = new Stock.Note(0, lig.idNotePJ, lig.titre, result, lig.dateNote, lig.dateNote, lig.IdUsager);
                    note.Insert();

                }
            }
        }

        /// <summary>
        /// Calls Methodes.OrdonnerOccurenceLivraison once per day, from midnight 30 days ago
        /// through the latest delivery date that GetMaxDateLivraison returns, both ends included.
        /// </summary>
        void OrdonnerHoraire()
        {
            var dateMax = Singleton.GetInstance.GetDatabase.GetOccurence.GetMaxDateLivraison().Date;
            System.DateTime startLoop = new System.DateTime(DateTime.Now.AddDays(-30).Year, DateTime.Now.AddDays(-30).Month, DateTime.Now.AddDays(-30).Day, 0, 0, 0);
            System.DateTime loopFin = dateMax.Date;
            // This counts whole days between the start and the end. Because both ends are
            // included, the loop runs one more time than this. For example, a start on the 1st and
            // an end on the 3rd give maxLoop 2 and three calls, and the third SetProgress(3) is
            // above Maximum and is ignored.
            int maxLoop = Convert.ToInt32((loopFin - startLoop).TotalDays);
            int i = 0;
            SetMax(maxLoop);
            while (startLoop.Date <= loopFin.Date)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + maxLoop.ToString());
                Methodes.OrdonnerOccurenceLivraison(startLoop.Date);
                startLoop = startLoop.AddDays(1);
            }
        }

        /// <summary>
        /// When called off the UI thread, SetProgress posts itself with BeginInvoke and returns at
        /// once, while SetMax and SetQuantite use Invoke and wait. The jobs here run on the UI
        /// thread, so the direct branch is taken.
        /// </summary>
        public void SetProgress(int value)
        {
            if (pbQuantite.InvokeRequired)
            {
                myDelegate d = new myDelegate(SetProgress);
                this.BeginInvoke(d, new object[] { value });
            }
            else
            {
                // A value above Maximum is dropped, because assigning ProgressBar.Value beyond
                // Maximum throws.
                if (value > pbQuantite.Maximum) return;
                pbQuantite.Value = value;
                // Update repaints at once. The job keeps the UI thread busy, so without this call
                // the bar would not redraw until the job ends.
                pbQuantite.Update();
            }
        }

        public void SetQuantite(string message)
        {
            // The check is made on pbQuantite while the label is written. Both controls belong to
            // this form, so the same thread owns them.
            if (this.pbQuantite.InvokeRequired)
            {
                myLabelDelegate d = new myLabelDelegate(SetQuantite);
                this.Invoke(d, new object[] { message });
            }
            else
            {
                this.lblQuantite.Text = message;
                this.lblQuantite.Update();
            }
        }

        /// <summary>
        /// Sets the upper bound used by SetProgress and must be called before it. Minimum keeps its
        /// default of 0.
        /// </summary>
        public void SetMax(int value)
        {
            if (pbQuantite.InvokeRequired)
            {
                myMaxDelegate d = new myMaxDelegate(SetMax);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                pbQuantite.Maximum = value;
                pbQuantite.Update();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Delegate types used to call SetProgress, SetMax and SetQuantite again on the UI thread.
        /// </summary>
        public delegate void myDelegate(int Value);
        public delegate void myMaxDelegate(int Value);
        public delegate void myLabelDelegate(string Value);
        public delegate void myButtonDelegate(int Value);

        private void btnTransactions_Click(object sender, EventArgs e)
        {
            runTransaction();
        }

        private void btnAppelService_Click(object sender, EventArgs e)
        {
            runAppelService();
        }

        private void btnEchantillon_Click(object sender, EventArgs e)
        {
            runEchantillon();
        }

        /// <summary>
        /// Client requisitions are processed first. Supplier requisitions follow only when the
        /// distributor module is active.
        /// </summary>
        private void btnRequisitions_Click(object sender, EventArgs e)
        {
            runRequisition();
            if (Singleton.GetInstance.GetModuleDistributeurActif) runRequisitionFournisseur();
        }

        private void btnNotesPJ_Click(object sender, EventArgs e)
        {
            runNote_PJ();
        }

        private void btnRappelTransaction_Click(object sender, EventArgs e)
        {
            runRappelTransac();
        }

        private void btnSystemNote_Click(object sender, EventArgs e)
        {
            runNoteSystem();
        }

        private void btnNoteSystemLead_Click(object sender, EventArgs e)
        {
            runNoteSystemOnLead();
        }

        private void btnChangeStatutBV_Click(object sender, EventArgs e)
        {
        }

        private void btnZipCodeUSA_Click(object sender, EventArgs e)
        {
            importZipCodeUSA();
        }

        private void btnZipCodeCanada_Click(object sender, EventArgs e)
        {
            importZipCodeCanada();
        }

        private void btnImportCanada2_Click(object sender, EventArgs e)
        {
            importZipCodeCanadaUpdate();
        }

        private void btnImportCommande_Click(object sender, EventArgs e)
        {
            runCommande();
        }

        private void btnGeolocalisations_Click(object sender, EventArgs e)
        {
            importGeolocalisation();
        }

        private void btnImporterHoraire_Click(object sender, EventArgs e)
        {
            ImporterHoraire();
        }

        private void btnFixerOrdreLigne_Click(object sender, EventArgs e)
        {
            FixerOrdreLigne();
        }

        private void btnMiseAJourPrix_Click(object sender, EventArgs e)
        {
            MAJprixSurMateriaux();
        }

        private void btnOccurenceHoraire_Click(object sender, EventArgs e)
        {
            FixerOccurencesHoraire();
        }

        private void btnFournisseurHoraire_Click(object sender, EventArgs e)
        {
            FixerFournisseurHoraire();
        }

        private void btnImporterNotesPjsInventaire_Click(object sender, EventArgs e)
        {
            ImporterNote_PJ_Inventaire();
        }

        private void btnOrdonnerLivraisonDansHoraire_Click(object sender, EventArgs e)
        {
            OrdonnerHoraire();
        }

        /// <summary>
        /// Opens frmEtiquette as an MDI child of this form's MDI parent. The Stock and
        /// LocalisationStock are built from literal values and the current time, with nothing read
        /// from the database. new decimal(9999, 0, 0, false, 2) is 99.99, since the value 9999 is
        /// scaled by two decimal places.
        /// </summary>
        private void btnOuvrirAncienEtiquette_Click(object sender, EventArgs e)
        {
            var date = DateTime.Now;
            var stock = new Stock(0, 0, 0, date, date, "140-bc", "REFERENCE # 5475", 99.99, new decimal(9999, 0, 0, false, 2), string.Empty, Langue.IsAnglais() ? "SUPPLIER" : "FOURNISSEUR", 0.1, 9.99, 1,
            99.99, 0, 0, false, false, false, new decimal?(0), new decimal?(0), new DateTime?(date), false, string.Empty);
            frmEtiquette form = new frmEtiquette(stock, new LocalisationStock(0, 0, 123));
            form.MdiParent = MdiParent;
            form.Show();
        }
        #endregion
    }
}
