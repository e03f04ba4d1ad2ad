/*
 * Saves the appointment editing form. Its fields become rows for notes, occurrences, schedules,
 * reminders, participants and supplier links. Depending on the mail platform read from a local
 * file, the save may also send mails, attach an invitation or change Outlook calendar items. The
 * menu handler first checks whether a note is loaded: an existing note follows the branch chosen
 * by the status combo, and a new appointment is validated and passed to creerRV with an existing,
 * reused or newly inserted activity. The fields noteEnCours, ActiviteEnCours, lstOcc, lstRv,
 * lstParticipants, lstFourns and lstUsagers carry the loaded appointment from step to step, and
 * several mail and Outlook steps run on background tasks that can still be working after the form
 * has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.Note;
using Outlook = Microsoft.Office.Interop.Outlook;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.CRM
{
    public partial class frmModifierRendezvous : QRibbonForm
    {
        #region Events

        /// <summary>
        /// Saves the appointment form. With an existing note, the branch taken depends on
        /// cmbStatut.SelectedIndex: 1 reschedules, 2 cancels, 3 closes with no impact and 0 updates
        /// in place. Without a note, a new appointment is created. Each validation failure shows a
        /// message and returns before anything is written. The form closes only when the whole
        /// method runs through.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a pending grid edit first, so lstParticipants reflects the last cell the
            // user typed in before the participants are validated and saved.
            if (dgvParticipants.IsCurrentCellDirty)
                dgvParticipants.EndEdit();

            // A loaded note means an existing appointment is being edited. Every branch inside
            // works on the shared lists lstOcc, lstRv and lstParticipants together with
            // noteEnCours, so all of them must describe the same appointment before this handler
            // runs. With no note, control skips to the final else, which builds a new appointment
            // and never reads these lists.
            if (noteEnCours != null)
            {
                // isHoraire is fixed to true, so every schedule (Horaire) update below always
                // runs.
                bool isHoraire = true;
                #region usager

                // Checks the reminder list up front. A single unknown user name or id aborts the
                // save before any write. Empty entries, for example from a trailing ';', are
                // skipped.
                if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    // The list is rebuilt from the text each time, so an earlier save attempt
                    // leaves no leftover users in it.
                    lstUsagers = new List<Usager>();

                    // Split on ';' keeps each piece as typed, without trimming. For "bob; 12" the
                    // second piece reaches GetUsagerIndetermine as " 12" with its leading space,
                    // so how that lookup treats surrounding spaces decides whether such an entry
                    // is accepted. Only pieces that are empty or all spaces are skipped by the
                    // test below.
                    foreach (string usagerStr in txtRappelUsagers.Text.ToString().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(usagerStr))
                            continue;

                        // One lookup serves both forms the message mentions, a user name or a
                        // numeric id, and a null result is the only thing that rejects the entry.
                        // Each piece costs one database lookup, so a long list means as many
                        // lookups before the first status check runs.
                        Usager ur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(usagerStr);

                        if (ur != null)
                        {
                            lstUsagers.Add(ur);
                        }
                        else
                        {
                            string messageBoxText;

                            // Langue.IsAnglais selects the English text and anything else falls
                            // back to French. Every message box, mail subject and note text in
                            // this handler follows the same two-way pattern, so a new message
                            // needs both versions.
                            if (Langue.IsAnglais())
                                messageBoxText = $"You must enter a valid username or id for the reminder list";
                            else
                                messageBoxText = $"Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";

                            MessageBox.Show(messageBoxText, "Attention");
                            // Returning here stops the whole save before any database write.
                            // lstUsagers keeps only the users parsed before the rejected piece,
                            // and the form stays open so the user can correct the reminder text
                            // and save again.
                            return;
                        }
                    }
                }

                #endregion

                // statut holds a value other than the combo selection. Cancelled, completed or
                // postponed appointments cannot be edited here, and the user is told to create a
                // new one instead.
                if (statut == RendezVousNote.StatutRV.annule ||
                    statut == RendezVousNote.StatutRV.complete || statut == RendezVousNote.StatutRV.reporter)
                {
                    string messageBoxText;

                    if (Langue.IsAnglais())
                        messageBoxText = $"You cannot select this status, please create a new appointment";
                    else
                        messageBoxText = $"Vous ne pouvez pas sélectionner ce statut, veuillez créer un nouveau rendez-vous";

                    MessageBox.Show(messageBoxText, "Attention");
                    // This return comes before any combo branch is tested, so an appointment whose
                    // stored statut is cancelled, completed or postponed is refused even when the
                    // combo shows the upcoming index. Nothing has been written at this point.
                    return;
                }

                #region report RV

                // Index 1 reschedules. The old occurrences are marked postponed, and a new
                // assignation, schedule, occurrences and note are created for the new date range.
                if (cmbStatut.SelectedIndex == 1)
                {
                    // Only the date part is compared with today, so a start date of today is
                    // accepted whatever the time.
                    if (dtpDateDeReport.Date < DateTime.Now.Date)
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You cannot select a date that is less than the current date";
                        else
                            messageBoxText = $"Vous ne pouvez pas sélectionner une date inférieur à la date du jour";

                        MessageBox.Show(messageBoxText, "Attention");
                        // Both date checks use the date part only. A start date of today passes at
                        // any hour, and yesterday fails even one minute after midnight.
                        return;
                    }

                    // The end date has the same rule as the start date, and it may not be earlier
                    // than the start date, so the day loop further down always runs.
                    if (dtpDateReportFin.Date.Date < dtpDateDeReport.Date.Date)
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You cannot select an end date that is less than the start date";
                        else
                            messageBoxText = $"Vous ne pouvez pas sélectionner une date de fin inférieur à la date du début";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    if (dtpDateReportFin.Date < DateTime.Now.Date)
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You cannot select a date that is less than the current date";
                        else
                            messageBoxText = $"Vous ne pouvez pas sélectionner une date inférieur à la date du jour";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    // A location made only of spaces counts as missing, the same as an empty box.
                    // The rows saved further down use either the trimmed or the raw text of this
                    // box, depending on the step.
                    if (string.IsNullOrWhiteSpace(txtLieu.Text.Trim()))
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You must enter the Appointment location";
                        else
                            messageBoxText = $"Vous devez saisir le lieu du rendez-vous";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    var year = dtpDateDeReport.Date;


                    // The MinValue, MaxValue and empty-text checks catch a date picker that was
                    // cleared or never set.
                    if (dtpDateDeReport.Date == DateTime.MinValue || dtpDateDeReport.Date == DateTime.MaxValue ||
                        string.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text))
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You must enter a valid date";
                        else
                            messageBoxText = $"Vous devez spécifiez une date valide";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    var year1 = dtpDateReportFin.Date;


                    // An end picker holding DateTime.MinValue has already failed the
                    // end-before-start test above, because MinValue is earlier than any start that
                    // passed the today check. This block therefore adds the MaxValue and
                    // empty-text cases for the end picker.
                    if (dtpDateReportFin.Date == DateTime.MinValue || dtpDateReportFin.Date == DateTime.MaxValue ||
                        string.IsNullOrWhiteSpace(dtpDateReportFin.txtDate.Text))
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You must enter a valid date";
                        else
                            messageBoxText = $"Vous devez spécifiez une date valide";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    // Start and end times are compared only when the appointment fits in one day
                    // and is not all-day. Across several days, the end time may be earlier than
                    // the start time.
                    if (dtpDateDeReport.Date.Date == dtpDateReportFin.Date.Date && !chkAllDay.Checked)
                    {
                        // Both DateTime values below are built on the start date, so only the hour
                        // and minute from the two time editors are compared. Seconds are fixed at
                        // 0, so seconds in either editor cannot change the result.
                        var hDebut = timeEditRV.Time.Hour;
                        var mDebut = timeEditRV.Time.Minute;

                        var hFin = timeEditRVfin.Time.Hour;
                        var mFin = timeEditRVfin.Time.Minute;

                        var startDateTime = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month,
                            dtpDateDeReport.Date.Day, hDebut, mDebut, 0);
                        var endDateTime = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month,
                            dtpDateDeReport.Date.Day, hFin, mFin, 0);

                        // Equal times pass. For example, 09:00 to 09:00 is accepted, while 10:00
                        // to 09:30 is rejected.
                        if (endDateTime < startDateTime)
                        {
                            string messageBoxText;

                            if (Langue.IsAnglais())
                                messageBoxText =
                                    $"You cannot select an end time that is less than the start time";
                            else
                                messageBoxText =
                                    $"Vous ne pouvez pas sélectionner une heure de fin inférieur à l'heure du début";

                            MessageBox.Show(messageBoxText, "Attention");
                            return;
                        }
                    }


                    // Only participants with an address are checked, so a name-only participant
                    // passes. The pattern accepts a dotted local part, then either a domain whose
                    // final label has 2 to 4 letters or a dotted IPv4 form.
                    foreach (var p in lstParticipants)
                    {
                        if (!string.IsNullOrWhiteSpace(p.Courriel))
                        {
                            string strRegex =
                                @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*" +
                                @"@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))\z";

                            if (!(Regex.IsMatch(p.Courriel, strRegex)))
                            {
                                string messageBoxText;

                                if (Langue.IsAnglais())
                                    messageBoxText = $"The email address {p.Courriel} is invalid";
                                else
                                    messageBoxText = $"L'adresse courriel {p.Courriel} est invalide";

                                MessageBox.Show(messageBoxText, "Attention");
                                // The first participant whose address fails stops the save, and
                                // the message names that address. Participants after it are not
                                // checked until the next attempt, and nothing has been written
                                // yet.
                                return;
                            }
                        }
                    }


                    #region usagers

                    // Keeps the original date before anything is changed, so the follow-up message
                    // can name it.
                    DateTime oldDate = rvEnCours.DateHeure;

                    // Adds the reminder users a second time to the list that was already filled at
                    // the top of the method. The later dedupe happens in gererRappel, if anywhere.
                    if (!string.IsNullOrWhiteSpace(this.txtRappelUsagers.Text.ToString()))
                    {
                        foreach (string usagerStr in txtRappelUsagers.Text.ToString().Split(';'))
                        {
                            if (string.IsNullOrWhiteSpace(usagerStr))
                                continue;

                            Usager ur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager
                                .GetUsagerIndetermine(usagerStr);

                            if (ur != null)
                            {
                                lstUsagers.Add(ur);
                            }
                            else
                            {
                                string messageBoxText;

                                if (Langue.IsAnglais())
                                    messageBoxText =
                                        $"You must enter a valid username or id for the reminder list";
                                else
                                    messageBoxText =
                                        $"Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";

                                MessageBox.Show(messageBoxText, "Attention");
                                return;
                            }
                        }
                    }

                    #endregion

                    // Every current occurrence is moved to the status numbered 6 and stamped with
                    // the new date. Its linked schedule detail, if any, takes the same status, so
                    // the old slot shows as moved.
                    foreach (InstallationOccurence occ in lstOcc)
                    {
                        // GetIdParNumeroInstallation turns the status number into the stored id,
                        // so occ.Statut receives that id and not the number itself. The lookup
                        // runs once per occurrence inside the loop.
                        occ.Statut = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite
                            .GetIdParNumeroInstallation(6);

                        // The new start date is passed to this save together with the status
                        // assigned just above. The time of day is not passed here.
                        occ.UpdateStatutReporte(dtpDateDeReport.Date);

                        if (isHoraire)
                        {
                            var horaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetHoraire
                                .GetHoraireDetailParIdOcc(occ.Id);

                            if (horaire != null)
                            {
                                horaire.IdStatut = occ.Statut;
                                horaire.Update();
                            }
                        }
                    }

                    // This occ is a field of the form and not the loop variable, which went out of
                    // scope with the foreach. It takes the new start date and, below, the start
                    // time text, and no save call for it appears in this branch.
                    occ.Date = dtpDateDeReport.Date;

                    // The raw text of the start-time editor is copied only when something was
                    // typed. An empty editor leaves StrTempsReserve on the occ field as it was.
                    if (!string.IsNullOrWhiteSpace(this.timeEditRV.Text.Trim()))
                    {
                        occ.StrTempsReserve = this.timeEditRV.Text.Trim();
                    }

                    // Closes the existing note as postponed before the replacement note is built.
                    // The same object is later reused and inserted as the new note.
                    noteEnCours.Date = DateTime.Now;
                    noteEnCours.Statut = true;
                    noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.reporter;

                    // Captures the note owner before later lines overwrite IdUsager with the
                    // current user. The follow-up check depends on this original owner.
                    var idUsager = noteEnCours.IdUsager;
                    // Update writes the postponed state to the old note row. After this call the
                    // same object is reshaped and later saved again with Insert as the replacement
                    // note, so any field changed before this point also appears on the old row.
                    noteEnCours.Update();

                    // A new assignation is built for the new slot. The old occurrences keep their
                    // original IdAssignation, because nothing in this branch reassigns it, so the
                    // old and the new appointments stay on separate assignations.
                    InstallationAssignation assign = new InstallationAssignation();
                    // The branch comes from the signed-in session, not from the activity or from
                    // the old assignation. Rescheduling from another branch's session therefore
                    // moves the appointment to that branch.
                    assign.IdSuccursale = Auth.IdSuccursale;

                    // For general activities, the seller comes from the first occurrence's
                    // assignation. This requires lstOcc to be non-empty, otherwise lstOcc[0]
                    // throws.
                    assign.IdUsagerVendeur = ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales
                        ? RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetOccurence
                            .GetAssignationParId(lstOcc[0].IdAssignation).IdUsagerVendeur
                        : ActiviteEnCours.IdUsager;

                    // The assignation stores the client number rather than the id. The supplier
                    // notification in the day loop converts this number back to an id with a
                    // second database accessor.
                    assign.NoClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient
                        .GetNumeroClient(ActiviteEnCours.IdClient);

                    // The reference is filled only for transaction activities. Otherwise it stays
                    // empty and no Transaction is looked up for the schedule.
                    if (ActiviteEnCours.TypeAct ==
                        RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction)
                    {
                        // For transaction activities, IdTypeActivite holds the transaction id, and
                        // the transaction's Reference is stored on the assignation as text.
                        // GetTransactionParId is used without a null check, so the transaction
                        // must exist for this line to succeed.
                        assign.NoReference = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation
                            .GetTransactionParId(ActiviteEnCours.IdTypeActivite).Reference
                            .ToString();
                    }

                    assign.TypeDAssignation = InstallationAssignation.Type.rendezvous;
                    string emailAenvoyer = string.Empty;

                    string corpsReport = "";

                    // ToShortDateString follows the current culture's short date pattern, so the
                    // stored body and the mail show the date in the format of the machine that
                    // saves it.
                    if (Langue.IsAnglais())
                        corpsReport =
                            $"Appointment scheduled on {dtpDateDeReport.Date.ToShortDateString()}";
                    else
                        corpsReport =
                            $"Rendez-vous prévu le {dtpDateDeReport.Date.ToShortDateString()}";


                    // Seeds the new note body with the scheduled date. The time, the end date and
                    // the all-day marker are appended further down.
                    noteEnCours.Corps = corpsReport;

                    // The assignation must be saved first, because its id links the schedule row
                    // and every new occurrence.
                    int idAssignation = assign.EnregistrerAssignation();

                    // hTemp stays null unless the schedule block below creates a schedule row. The
                    // day loop checks it before adding any schedule detail, so no detail is
                    // written without a parent schedule.
                    Horaire hTemp = null;

                    if (isHoraire)
                    {
                        //On crée une installation horaire si on veut l'afficher dans l'horaire des vendeurs
                        Transaction t = null;

                        // NoReference is only a string here, so it is converted back to look up
                        // the transaction whose id is stored on the schedule.
                        if (!string.IsNullOrWhiteSpace(assign.NoReference) &&
                            System.Convert.ToInt32(assign.NoReference) > 0)
                            t = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation
                                .GetTransactionParRef(System.Convert.ToInt32(assign.NoReference));

                        // r stays null for activities without a transaction reference, so the
                        // schedule row is saved with no transaction link rather than with an id of
                        // 0.
                        int? r = null;
                        if (t != null)
                            r = t.IdTransaction;

                        // Maps the assignation type onto the schedule type. Here it is always
                        // rendezvous, because TypeDAssignation was set just above.
                        Horaire.TypeHoraire th = Horaire.TypeHoraire.installation;

                        if (assign.TypeDAssignation == InstallationAssignation.Type.cueillette)
                            th = Horaire.TypeHoraire.cueillette;
                        else if (assign.TypeDAssignation == InstallationAssignation.Type.livraison)
                            th = Horaire.TypeHoraire.livraison;
                        else if (assign.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                            th = Horaire.TypeHoraire.rendezvous;

                        // DispositionDuMateriel is not assigned on the new assignation anywhere
                        // above, so d follows that property's default. Any value other than the
                        // two named ones maps to na.
                        Horaire.DispositionMateriel d = Horaire.DispositionMateriel.na;
                        if (assign.DispositionDuMateriel ==
                            InstallationAssignation.DispositionMateriel.materielSurPlace)
                            d = Horaire.DispositionMateriel.materielSurPlace;
                        else if (assign.DispositionDuMateriel ==
                                 InstallationAssignation.DispositionMateriel.aRamasserParFS)
                            d = Horaire.DispositionMateriel.aRamasserParFS;

                        // A category value of 0 or less means none, so it is stored as null.
                        int? idCOuleurCategorie = null;
                        if (System.Convert.ToInt32(cmbCategorieHoraire.SelectedValue) > 0)
                            idCOuleurCategorie =
                                System.Convert.ToInt32(cmbCategorieHoraire.SelectedValue);

                        // The schedule is created with id 0, and IdHoraire is read right after
                        // Insert for the link row and for every day's detail. Insert is therefore
                        // expected to fill IdHoraire. The location passed here is the trimmed
                        // text.
                        hTemp = new Horaire(0, ActiviteEnCours.IdClient, assign.IdUsagerVendeur,
                            assign.IdSuccursale, r, th, d, idCOuleurCategorie, this.txtLieu.Text.Trim(), 0);

                        hTemp.Insert();

                        // Links the new schedule to the new assignation, so later edits can find
                        // the schedule from the assignation id.
                        var horaireAssignation = new Horaire.HoraireAssignation(hTemp.IdHoraire, idAssignation);
                        horaireAssignation.Insert();
                    }

                    InstallationOccurence nouvelleOcc = new InstallationOccurence();
                    // nouvelleOcc is a template reused for every day of the new range. Setting
                    // IdAssignation once ties every occurrence created in the loop to the
                    // assignation saved above.
                    nouvelleOcc.IdAssignation = idAssignation;
                    // New occurrences start at the installation status numbered 1. Find returns
                    // null if that status is absent, and .Id then throws.
                    nouvelleOcc.Statut = RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation
                        .Find(s => s.Numero == 1)
                        .Id;

                    // An empty supplier field stores 0. With exactly one supplier, that supplier
                    // is stored on the occurrence itself. With several, the occurrence keeps the
                    // default and each supplier is linked in its own row later.
                    if (string.IsNullOrWhiteSpace(this.txtFourn.Text))
                        nouvelleOcc.IdFournService = 0;
                    else
                    {
                        //il y a des fournisseurs de service
                        foreach (string noGroupe in this.txtFourn.Text.Trim().Split(';'))
                        {
                            if (string.IsNullOrWhiteSpace(noGroupe))
                                continue;

                            // Unknown supplier numbers are dropped without a message, unlike
                            // unknown reminder users.
                            Fournisseur f = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur
                                .GetFournisseurParNumero(noGroupe);
                            if (f != null)
                                lstFourns.Add(f);
                        }

                        // lstFourns is added to here rather than rebuilt, so Count includes any
                        // suppliers the list already held before this parse. Duplicates by id are
                        // removed only inside the day loop, after this single-supplier test has
                        // run.
                        if (lstFourns.Count == 1)
                            nouvelleOcc.IdFournService = lstFourns[0].IdFournisseur;
                    }


                    // The start time is appended only when a time was entered and the appointment
                    // is not all-day. Example: "Appointment scheduled on 2/3/2025 at 9:00 AM".
                    if (this.timeEditRV.EditValue != null &&
                        !string.IsNullOrEmpty(this.timeEditRV.EditValue.ToString()) &&
                        !this.chkAllDay.Checked)
                    {
                        if (Langue.IsAnglais())
                            noteEnCours.Corps += " at " + this.timeEditRV.Time.ToShortTimeString();
                        else
                            noteEnCours.Corps += " à " + this.timeEditRV.Time.ToShortTimeString();
                    }

                    // The end date, and possibly the end time, is added only for a range across
                    // several days.
                    if (dtpDateDeReport.Date.Date != dtpDateReportFin.Date.Date)
                    {
                        // The French text joins the end date with "au" and the English with "to".
                        // A body for a timed range across several days reads like the start date,
                        // the start time, "to", the end date and then the end time.
                        if (!Langue.IsAnglais())
                            noteEnCours.Corps += " au " + dtpDateReportFin.Date.ToShortDateString();
                        else
                            noteEnCours.Corps += " to " + dtpDateReportFin.Date.ToShortDateString();

                        // The end time is appended only when its editor is enabled. A disabled
                        // end-time editor leaves the time out of the text even for a range across
                        // several days.
                        if (this.timeEditRVfin.EditValue != null &&
                            !string.IsNullOrEmpty(this.timeEditRVfin.EditValue.ToString()) &&
                            this.timeEditRVfin.Enabled &&
                            !this.chkAllDay.Checked)
                        {
                            if (Langue.IsAnglais())
                                noteEnCours.Corps += " at " + this.timeEditRVfin.Time.ToShortTimeString();
                            else
                                noteEnCours.Corps += " à " + this.timeEditRVfin.Time.ToShortTimeString();
                        }
                    }

                    // All-day excludes both times in the tests above, so an all-day body reads as
                    // the start date, the end date for a range across several days, and then the
                    // all-day marker with a trailing space.
                    if (this.chkAllDay.Checked)
                    {
                        if (Langue.IsAnglais())
                            noteEnCours.Corps += " (all day) ";
                        else
                            noteEnCours.Corps += " (toute la journée) ";
                    }

                    // Bodies are stored in upper case. The ToUpper calls are repeated below and
                    // have no further effect after the first.
                    noteEnCours.Corps = noteEnCours.Corps.ToUpper();

                    int idNote = noteEnCours.IdNote;
                    int noUsager = 0;
                    DateTime? date = null;
                    // A Rappel holding only the note id, with user 0 and a null date, deletes
                    // every reminder for that note. gererRappel rebuilds them after the insert.
                    RendezVousNote.Rappel rappel =
                        new RendezVousNote.Rappel(idNote, noUsager, date);
                    rappel.Delete();

                    // The date is stamped again because the object now describes the replacement
                    // note about to be inserted, not the postponed row already written by Update.
                    noteEnCours.Date = DateTime.Now;
                    noteEnCours.Corps = noteEnCours.Corps.ToUpper();
                    // The same note object is turned back into an open, upcoming note, owned by
                    // the current user and dated on the new start date, before it is inserted as a
                    // new row.
                    noteEnCours.Statut = false;
                    noteEnCours.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.avenir;
                    noteEnCours.DateNote = dtpDateDeReport.Date;
                    noteEnCours.IdUsager = Auth.Usager.Id;

                    #region courriel

                    // Builds a Word-styled HTML body for the postponed-appointment e-mail. It is
                    // used only on the thunderbird path, or when the platform value is 0.
                    emailAenvoyer =
                        "<head><style>p.MsoNormal, li.MsoNormal, div.MsoNormal \t{mso-style-unhide:no; \tmso-style-qformat:yes; \tmso-style-parent:''; \tmargin:0cm; \tmargin-bottom:.0001pt; \tmso-pagination:widow-orphan; \tfont-size:11.0pt; \tfont-family:'Calibri',sans-serif; \tmso-ascii-font-family:Calibri; \tmso-ascii-theme-font:minor-latin; \tmso-fareast-font-family:Calibri; \tmso-fareast-theme-font:minor-latin; \tmso-hansi-font-family:Calibri; \tmso-hansi-theme-font:minor-latin; \tmso-bidi-font-family:Arial; \tmso-bidi-theme-font:minor-bidi; \tmso-fareast-language:EN-US;} p.MsoListParagraph, li.MsoListParagraph, div.MsoListParagraph \t{mso-style-priority:34; \tmso-style-unhide:no; \tmso-style-qformat:yes; \tmargin-top:0cm; \tmargin-right:0cm; \tmargin-bottom:0cm; \tmargin-left:36.0pt; \tmargin-bottom:.0001pt; \tmso-pagination:widow-orphan; \tfont-size:11.0pt; \tfont-family:'Calibri',sans-serif; \tmso-ascii-font-family:Calibri; \tmso-ascii-theme-font:minor-latin; \tmso-fareast-font-family:Calibri; \tmso-fareast-theme-font:minor-latin; \tmso-hansi-font-family:Calibri; \tmso-hansi-theme-font:minor-latin; \tmso-bidi-font-family:Arial; \tmso-bidi-theme-font:minor-bidi; \tmso-fareast-language:EN-US;}</style></head>";
                    // The body tag and the WordSection1 div opened here are closed together by the
                    // final append at the end of this region.
                    emailAenvoyer +=
                        "<body lang=FR-CA link='#0563C1' vlink='#954F72' style='tab-interval:20.4pt'>  <div class=WordSection1>";

                    if (Langue.IsAnglais())
                    {
                        // lstRv[0] provides the old date shown in the message, so at least one
                        // appointment row must exist.
                        emailAenvoyer +=
                            "<p class=MsoNormal>Your appointment from " + lstRv[0].DateHeure.ToShortDateString() +
                            " is postponed to <bstyle='mso-bidi-font-weight:normal'> " +
                            dtpDateDeReport.Date.ToShortDateString() +
                            ", new details are below.</b><o:p></o:p></p><p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        // Corps at this point holds the upper-cased schedule text, because the
                        // comment replaces it only after the mail is built. The mail therefore
                        // shows the schedule line and, below it, the comment under its own
                        // heading.
                        emailAenvoyer += " <p class=MsoNormal>" + noteEnCours.Corps +
                                         "<o:p></o:p></p><p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        emailAenvoyer += "<p class=MsoNormal>Location&nbsp;:" + this.txtLieu.Text.ToString() +
                                         "<o:p></o:p></p>";

                        emailAenvoyer +=
                            "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        // The details heading and paragraph appear only when a comment was typed.
                        // A comment made only of spaces counts as none.
                        if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
                        {
                            emailAenvoyer += "<p class=MsoNormal>Here are the details:<o:p></o:p></p>";

                            emailAenvoyer += "<p class=MsoNormal>" + txtCommentaire.Text.Trim() +
                                             "<o:p></o:p></p>";

                            emailAenvoyer +=
                                "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                        }

                        // The participant heading and the opening list tag appear only when at
                        // least one participant exists. Each participant is listed by its display
                        // text, whether or not it has an address.
                        if (lstParticipants.Count > 0)
                            emailAenvoyer +=
                                "<p class=MsoNormal>Participants&nbsp;:<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p> <ul style = 'margin-top:0cm' type=disc>";

                        foreach (RendezVousNote.Participant addr in lstParticipants)
                        {
                            emailAenvoyer +=
                                " <li class=MsoListParagraph style='margin-left:0cm;mso-list:l0 level1 lfo1'>" +
                                addr.StrParticipant + "<o:p></o:p></li> ";
                        }
                    }
                    else
                    {
                        // The French version starts with an extra empty paragraph and says the new
                        // details will follow, while the English version says they are below.
                        // Wording changes need to be made in both versions.
                        emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p><p class=MsoNormal>Votre rendez-vous du " +
                                         lstRv[0].DateHeure.ToShortDateString() +
                                         " est reporté au<bstyle='mso-bidi-font-weight:normal'> " +
                                         dtpDateDeReport.Date.ToShortDateString() +
                                         ", les nouveaux détails suivront.</b><o:p></o:p></p><p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        emailAenvoyer += "<p class=MsoNormal>" + noteEnCours.Corps +
                                         "<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        emailAenvoyer += "<p class=MsoNormal>Lieu&nbsp;: " + this.txtLieu.Text.ToString() +
                                         "<o:p></o:p></p>";

                        emailAenvoyer +=
                            "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
                        {
                            emailAenvoyer += "<p class=MsoNormal>Voici les détails:<o:p></o:p></p>";

                            emailAenvoyer += "<p class=MsoNormal>" + txtCommentaire.Text.Trim() +
                                             "<o:p></o:p></p>";

                            emailAenvoyer +=
                                "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                        }

                        if (lstParticipants.Count > 0)
                            emailAenvoyer +=
                                "<p class=MsoNormal>Participants&nbsp;:<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p> <ul style = 'margin-top:0cm' type=disc>";

                        foreach (RendezVousNote.Participant addr in lstParticipants)
                        {
                            emailAenvoyer +=
                                " <li class=MsoListParagraph style='margin-left:0cm;mso-list:l0 level1 lfo1'>" +
                                addr.StrParticipant + "<o:p></o:p></li> ";
                        }
                    }

                    // "</ul>" is closed even when no participant list was opened.
                    emailAenvoyer += "</ul>";
                    // This closes the div and body opened at the start of the region, after the
                    // list has been closed.
                    emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p>  </div>  </body>";

                    // Once the e-mail is built, a non-empty comment replaces the generated date
                    // text as the stored body. Otherwise the date text is kept.
                    if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
                    {
                        noteEnCours.Corps = txtCommentaire.Text.ToString().ToUpper();
                    }
                    else
                    {
                        noteEnCours.Corps = noteEnCours.Corps.ToUpper();
                    }

                    #endregion

                    // Insert assigns a new IdNote. Reminders, appointments, participants and
                    // Outlook entries below all attach to this new id.
                    noteEnCours.Insert();
                    var day = dtpDateDeReport.Date;

                    // With no reminder text, only the current user is reminded. Otherwise the
                    // current user is added to the parsed list. day is the same start date on both
                    // paths.
                    if (string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                    {
                        // A new list is created so that, with no reminder text, the reminder goes
                        // to the current user alone and not to users left from an earlier parse.
                        this.lstUsagers = new List<Usager>();
                        this.lstUsagers.Add(Auth.Usager);
                    }
                    else
                    {
                        day = dtpDateDeReport.Date;

                        if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                        {
                            // The current user is appended to the parsed list, so the signed-in
                            // user is reminded even when not named in the reminder text. The same
                            // user named in the text appears twice in the list.
                            lstUsagers.Add(Auth.Usager);
                        }
                    }

                    // gererRappel runs after Insert and after lstUsagers is settled, so it
                    // receives the replacement note's id and not the postponed one. The reminders
                    // deleted for the note id above are therefore recreated only through this
                    // call.
                    gererRappel(noteEnCours.IdNote);

                    // The occurrence comment is the final stored body: the upper-cased comment
                    // when one was typed, otherwise the upper-cased schedule text. Every day's
                    // occurrence and schedule detail copies it.
                    nouvelleOcc.Commentaire = noteEnCours.Corps;
                    nouvelleOcc.Id = 0;

                    // The old appointment rows take the selected status. The index maps directly
                    // onto StatutRV, so the combo order must match that enum.
                    foreach (RendezVousNote rendezvous in lstRv)
                    {
                        rendezvous.Statut = (RendezVousNote.StatutRV)this.cmbStatut.SelectedIndex;
                        // The combo's SelectedValue is turned into text, trimmed, converted to an
                        // int and cast to TempsRappel. The combo values must therefore be numbers
                        // that are valid for that enum, and a null SelectedValue throws before the
                        // cast.
                        rendezvous.RappelTemps =
                            (RendezVousNote.TempsRappel)System.Convert.ToInt32(cmbRappel.SelectedValue
                                .ToString().Trim());
                        rendezvous.Update();
                    }

                    int noOccurence = 0;

                    // no holds the same reminder value, read once for the new appointment rows
                    // created in the day loop below.
                    int no = System.Convert.ToInt32(cmbRappel.SelectedValue.ToString().Trim());

                    nouvelleOcc.ModeLivraison = 0;

                    // One occurrence is created per calendar day, from start to end inclusive. For
                    // example, 3 to 5 March gives 3 occurrences.
                    for (var dDay = day; dDay <= dtpDateReportFin.Date; dDay = dDay.AddDays(1))
                    {
                        // nouvelleOcc is reused across days. Ajouter receives the changed date
                        // each time, and Id stays as set above.
                        nouvelleOcc.Date = dDay;
                        // hDetail is null at the start of each day. A skipped day, or a day with
                        // no schedule, therefore creates no supplier link to a detail.
                        Horaire.HoraireDetail hDetail = null;

                        // The reserved-time text is set only for a timed appointment within one
                        // day. All-day uses JourneeComplete. A timed range across several days
                        // gets an empty string.
                        if (dtpDateDeReport.Date.Date == dtpDateReportFin.Date.Date && !chkAllDay.Checked)
                        {
                            if (!Langue.IsAnglais())
                                nouvelleOcc.StrTempsReserve = timeEditRV.Time.ToLongTimeString() + " à " +
                                                      timeEditRVfin.Time.ToLongTimeString();
                            else
                                nouvelleOcc.StrTempsReserve = timeEditRV.Time.ToLongTimeString() + " to " +
                                                      timeEditRVfin.Time.ToLongTimeString();
                        }
                        else if (chkAllDay.Checked)
                        {
                            // On the all-day path only TempsReserve is set and StrTempsReserve is
                            // left untouched. The other two paths set only the text form.
                            nouvelleOcc.TempsReserve = InstallationTemps.JourneeComplete;
                        }
                        else
                        {
                            nouvelleOcc.StrTempsReserve = "";
                        }

                        // A day that already has a matching occurrence is skipped. noOccurence
                        // then keeps the previous day's value, and the block below runs again with
                        // it.
                        if (nouvelleOcc.OccurenceExistante() == false)
                        {
                            // Ajouter returns the number of the new occurrence. This number keys
                            // the day's schedule link, its supplier rows and its appointment row,
                            // and a value above 0 lets the appointment block below run.
                            noOccurence = nouvelleOcc.Ajouter(idAssignation);

                            if (isHoraire && hTemp != null) //On crée le détail de l'horaire
                            {
                                // Each day's schedule detail uses that day's date with the shared
                                // start and end times.
                                DateTime startTime = new DateTime(dDay.Date.Year, dDay.Date.Month, dDay.Date.Day,
                                    this.timeEditRV.Time.Hour, this.timeEditRV.Time.Minute, 0);
                                DateTime endTime = new DateTime(dDay.Date.Year, dDay.Date.Month, dDay.Date.Day,
                                    this.timeEditRVfin.Time.Hour, this.timeEditRVfin.Time.Minute, 0);

                                // The all-day flag is passed together with clock times taken from
                                // the editors, so all-day details still carry the editors' hour
                                // and minute. Each detail gets the template's current status and
                                // comment.
                                hDetail = new Horaire.HoraireDetail(0, hTemp.IdHoraire, startTime,
                                    endTime, this.chkAllDay.Checked, nouvelleOcc.Statut,
                                    nouvelleOcc.Commentaire);

                                // Insert has to come before the link row, because
                                // HoraireDetailOccurence is built from the IdHoraireDetail that
                                // this call fills.
                                hDetail.Insert();

                                Horaire.HoraireDetail.HoraireDetailOccurence hOcc =
                                    new Horaire.HoraireDetail.HoraireDetailOccurence(hDetail.IdHoraireDetail,
                                        noOccurence);

                                hOcc.Insert();
                            }

                            // Removes duplicate suppliers by id before linking them, so the same
                            // supplier entered twice is inserted only once.
                            if (lstFourns != null)
                                lstFourns = lstFourns.GroupBy(f => f.IdFournisseur).Select(f => f.First()).ToList();

                            // Every supplier in the list is linked to this day's occurrence,
                            // including a single supplier already stored in IdFournService. A
                            // schedule detail link is added only when this day's detail was
                            // created.
                            foreach (Fournisseur f in lstFourns)
                            {
                                InstallationOccurence.FournisseurService fService =
                                    new InstallationOccurence.FournisseurService(noOccurence, f.IdFournisseur);
                                fService.Insert();

                                if (isHoraire && hDetail != null) //On crée le détail de l'horaire
                                {
                                    Horaire.HoraireDetail.HoraireDetailFournisseur hFournisseur =
                                        new Horaire.HoraireDetail.HoraireDetailFournisseur(
                                            hDetail.IdHoraireDetail,
                                            f.IdFournisseur);

                                    hFournisseur.Insert();
                                }

                                // Suppliers get an immediate notification only for today's
                                // occurrence. Later days are not notified here.
                                if (DateTime.Now.Date == dDay.Date) //si c'est aujourd'hui
                                {
                                    // Opens a separate connection just for the notification and
                                    // closes it right after. This connection is not protected if
                                    // the send throws.
                                    Connexion cnn = new Connexion(true);
                                    cnn.MySqlCommande.Connection.Open();
                                    // The client id is looked up through GetDatabase2 on the
                                    // notification's own command, from the client number stored on
                                    // the assignation. One connection is opened and closed for
                                    // each supplier notified.
                                    Methodes.EnvoyerNotificationNouvelleDateHoraire(cnn.MySqlCommande,
                                        f.IdFournisseur,
                                        RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient
                                            .GetIdClientParNumero(cnn.MySqlCommande, assign.NoClient));
                                    cnn.MySqlCommande.Connection.Close();
                                    cnn.Dispose();
                                }
                            }
                        }


                        // Creates an appointment row for each day once an occurrence exists. Timed
                        // rows run from that day's start time to the final day's end time.
                        if (noOccurence > 0)
                        {
                            if (chkAllDay.Checked == false)
                            {
                                var h = timeEditRV.Time.Hour;
                                var mi = timeEditRV.Time.Minute;

                                var h1 = timeEditRVfin.Time.Hour;
                                var mi1 = timeEditRVfin.Time.Minute;

                                // Example: a range from day D to day D+2 at 09:00 to 11:00 gives
                                // three rows. They start at 09:00 on D, D+1 and D+2, and each ends
                                // at 11:00 on D+2.
                                var startDateTime = new DateTime(dDay.Date.Year, dDay.Date.Month, dDay.Date.Day, h,
                                    mi, 0);
                                var endDateTime = new DateTime(dtpDateReportFin.Date.Year,
                                    dtpDateReportFin.Date.Month, dtpDateReportFin.Date.Day, h1, mi1, 0);

                                RendezVousNote rvnote = new RendezVousNote(noteEnCours.IdNote, noOccurence,
                                    startDateTime, RendezVousNote.StatutRV.avenir, this.txtLieu.Text.ToString(),
                                    endDateTime, this.chkAllDay.Checked, (RendezVousNote.TempsRappel)no);

                                rvnote.Insert();
                            }
                            else
                            {
                                // All-day rows start at midnight of their own day and end at the
                                // end picker's date value, with no clock time taken from the
                                // editors. The location is the raw, untrimmed text box.
                                RendezVousNote rvnote = new RendezVousNote(noteEnCours.IdNote, noOccurence,
                                    dDay.Date, RendezVousNote.StatutRV.avenir, this.txtLieu.Text.ToString(),
                                    dtpDateReportFin.Date, this.chkAllDay.Checked, (RendezVousNote.TempsRappel)no);

                                rvnote.Insert();
                            }

                            // Recomputes the activity from its next appointment. MinValue means
                            // none is left, so the activity is completed and its note link
                            // cleared.
                            DateTime? prochainRDV =
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient
                                    .getProchainDatePourRDV(noteEnCours.IdActivite);

                            // This recalculation sits inside the day loop and runs once for each
                            // day whose block executes. Each run reads the database after that
                            // day's row is inserted, so the last run reflects every row created so
                            // far.
                            if (prochainRDV == DateTime.MinValue)
                            {
                                ActiviteEnCours.DateDu = null;
                                ActiviteEnCours.Statut = Comptabilite.Client.Activite.Status.complete;
                                ActiviteEnCours.Details_note = "";
                                ActiviteEnCours.IdNote = 0;
                                ActiviteEnCours.Update();

                            }
                            else
                            {
                                // Otherwise the activity points at the next appointment's note and
                                // date. General activities also take that note's owner.
                                ActiviteEnCours.DateDu = prochainRDV;
                                ActiviteEnCours.Statut = Comptabilite.Client.Activite.Status.avenir;


                                #region update details activite

                                var n = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm
                                    .getNoteProchainRendezvous(ActiviteEnCours.IdActivite);

                                // n is used without a null check. This branch relies on
                                // getNoteProchainRendezvous finding a note whenever
                                // getProchainDatePourRDV returned a real date.
                                ActiviteEnCours.Details_note = n.Corps.ToUpper();
                                ActiviteEnCours.IdNote = n.IdNote;

                                if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                {
                                    ActiviteEnCours.IdUsager = n.IdUsager;
                                }

                                #endregion

                                ActiviteEnCours.Update();
                            }
                        }
                    }

                    // The overall start and end are used for the invitation attachment and the
                    // Outlook item. All-day uses the bare dates.
                    DateTime debut, fin;

                    // In the timed case the start date is combined with the start time and the end
                    // date with the end time. debut to fin therefore covers the whole range in one
                    // span, unlike the per-day rows above.
                    if (!chkAllDay.Checked)
                    {
                        var hDebut = timeEditRV.Time.Hour;
                        var mDebut = timeEditRV.Time.Minute;

                        var hFin = timeEditRVfin.Time.Hour;
                        var mFin = timeEditRVfin.Time.Minute;

                        debut = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month,
                            dtpDateDeReport.Date.Day, hDebut, mDebut, 0);
                        fin = new DateTime(dtpDateReportFin.Date.Year, dtpDateReportFin.Date.Month,
                            dtpDateReportFin.Date.Day, hFin, mFin, 0);
                    }
                    else
                    {
                        debut = dtpDateDeReport.Date;
                        fin = dtpDateReportFin.Date;
                    }

                    // Participants are deduplicated by display text, and each is inserted again
                    // under the new note id.
                    lstParticipants = lstParticipants.GroupBy(u => u.StrParticipant).Select(u => u.First()).ToList();

                    if (lstParticipants != null)
                    {
                        foreach (RendezVousNote.Participant part in lstParticipants)
                        {
                            // Each participant takes the replacement note's id and is inserted as
                            // a new row. Rows tied to the postponed note are not changed here, so
                            // the old note keeps its own participant list.
                            part.IdNote = noteEnCours.IdNote;
                            part.Insert();
                        }

                        var platforme = Parametre.PlatformeCourriel.usager;
                        // The e-mail platform comes from a local file. Its first entry must be
                        // non-empty before the second is parsed. If parsing fails, the platform
                        // stays at usager.
                        string[] plateformeFromFile = Methodes.LireFichierCourriel();

                        // plateformeFromFile[1] is read whenever the first entry is non-empty, so
                        // the file result needs at least two entries in that case.
                        if (!string.IsNullOrWhiteSpace(plateformeFromFile[0]))
                        {
                            // Enum.TryParse accepts a member name or numeric text. When parsing
                            // fails it sets platforme to the enum's zero value, which the next
                            // test accepts in the same way as thunderbird.
                            Enum.TryParse(plateformeFromFile[1], out platforme);
                        }

                        // A platform value of 0 is handled the same as thunderbird.
                        if ((platforme == Parametre.PlatformeCourriel.thunderbird ||
                             (int)platforme == 0) && lstParticipants.Count != 0)
                        {
                            // Returns with no mail and no follow-up when no participant has an
                            // address. The form is closed before returning.
                            if (lstParticipants.Find(p => !string.IsNullOrWhiteSpace(p.Courriel)) == null) { Close(); return; }

                            // CourrielDefaut supplies the sender address when the signed-in user
                            // has no address of their own.
                            var cm = new Parametre.CourrielDefaut();
                            var adrFrom = string.Empty;

                            if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                                adrFrom = Auth.Usager.Courriel;
                            else
                                adrFrom = cm.Courriel;

                            // on ne veut pas de notre adresse dans la participation:
                            lstParticipants.RemoveAll(p => p.Courriel == adrFrom);

                            List<System.Net.Mail.Attachment> lst = new List<Attachment>();
                            // The invitation file carries the overall start and end calculated
                            // above.
                            lst.Add(getICS(debut, fin));

                            if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                                adrFrom = Auth.Usager.Courriel;
                            else
                                adrFrom = cm.Courriel;

                            if (Langue.IsAnglais())
                            {
                                // Sends on a background task, so the form does not wait for mail.
                                // Failures there are not reported here.
                                Task.Run(() =>
                                {
                                    // The task captures adrFrom, emailAenvoyer and lst, all fixed
                                    // before it starts. clientEnCours is read on the task thread
                                    // when the subject is built, either the company name or the
                                    // first name and last name.
                                    Methodes.EnvoyerCourrielAutomatique(adrFrom,
                                        "Appointment postponed - " +
                                        (clientEnCours.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                            ? clientEnCours.Nom
                                            : clientEnCours.Prenom + " " + clientEnCours.Nom),
                                        emailAenvoyer, false, false, true, null, lst, true);
                                });
                            }
                            else
                            {
                                Task.Run(() =>
                                {
                                    Methodes.EnvoyerCourrielAutomatique(adrFrom,
                                        "Rendez-vous reporté - " +
                                        (clientEnCours.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                            ? clientEnCours.Nom
                                            : clientEnCours.Prenom + " " + clientEnCours.Nom),
                                        emailAenvoyer, false, false, true, null, lst, true);
                                });
                            }


                            // idUsagerVendeur is the seller on the new assignation. Together with
                            // idUsager, the note owner captured before ownership moved to the
                            // current user, it decides whether a follow-up is logged.
                            int idUsagerVendeur = assign.IdUsagerVendeur;

                            // A follow-up is logged only when the current user is neither the note
                            // owner nor the seller, and neither of them is in the user's team.
                            if (Auth.Usager.Id != idUsager &&
                                Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                    idUsager) == false &&
                                Auth.Usager.Id != idUsagerVendeur &&
                                Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                    idUsagerVendeur) == false)
                            {
                                // noteEnCours.DateNote is concatenated whole here. In the Outlook
                                // branch it is formatted as a short date.
                                string fmt = "Votre rendez-vous du " + oldDate.ToShortDateString() +
                                             " a été reporté au " + noteEnCours.DateNote + " par " +
                                             Auth.Usager.NomUsager;

                                // The French text is built first and is replaced completely when
                                // the language is English, so the two messages never mix.
                                fmt += ", veuillez le mettre à jour dans votre calendrier de messagerie";

                                if (Langue.IsAnglais())
                                {
                                    fmt = "Your appointment from " + oldDate.ToShortDateString() +
                                          " has been postponed to " + noteEnCours.DateNote + " by " +
                                          Auth.Usager.NomUsager;

                                    fmt += ", please update it in your email calendar";
                                }

                                creerSuiviSurRDVModifieParAutreUsager(fmt, idUsagerVendeur);
                            }
                        }

                        // Outlook 365 is handled separately. If Outlook cannot be started, the
                        // user is warned and the note remains saved without a calendar entry.
                        if (platforme == Parametre.PlatformeCourriel.outlook365)
                        {
                            // Outlook is started on the form's thread in this branch. The cancel
                            // and update branches start it inside a task instead.
                            Outlook.Application outlookApp = null;

                            try
                            {
                                outlookApp = new Outlook.Application();
                            }
                            catch
                            {
                                string fmt = string.Empty;

                                if (Langue.IsAnglais())
                                    fmt = "The appointment will not be saved in your outlook calendar or will not be sent to the attendees";
                                else
                                    fmt = "Le rendez-vous ne s'enregistrera pas dans votre calendrier outlook ou ne sera pas envoyé aux destinataires sélectionnés";

                                // After the warning, outlookApp stays null and the block below is
                                // skipped. The rows saved above remain, and the handler goes on to
                                // close the form.
                                MessageBox.Show(fmt, "Attention");
                            }

                            if (outlookApp != null)
                            {
                                Outlook.AppointmentItem apt = outlookApp.CreateItem(Outlook.OlItemType.olAppointmentItem) as Outlook.AppointmentItem;
                                // The default calendar of the MAPI namespace is the only folder
                                // searched. An old item kept in another calendar is not found by
                                // the scan below.
                                Outlook.MAPIFolder calendarFolder =
                                    outlookApp.GetNamespace("MAPI")
                                        .GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);

                                calendarFolder.Items.IncludeRecurrences = true;
                                int idUsagerVendeur = assign.IdUsagerVendeur;

                                // When another user's appointment is changed, only a follow-up is
                                // logged and their Outlook item is left alone. Otherwise the old
                                // item is cancelled and deleted.
                                if (Auth.Usager.Id != idUsager &&
                                    Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                        idUsager) == false &&
                                    Auth.Usager.Id != idUsagerVendeur &&
                                    Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                        idUsagerVendeur) == false)
                                {
                                    string fmt = "Votre rendez-vous du " + oldDate.ToShortDateString() +
                                                 " a été reporté au " + noteEnCours.DateNote.Value.ToShortDateString() +
                                                 " par " + Auth.Usager.NomUsager;

                                    // The Outlook part of the text is added only when the old
                                    // appointment has a stored EntryID, since without one no
                                    // Outlook item was linked to it.
                                    if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID))
                                        fmt += ", veuillez le mettre à jour dans votre calendrier Outlook";

                                    if (Langue.IsAnglais())
                                    {
                                        fmt = "Your appointment from " + oldDate.ToShortDateString() +
                                              " has been postponed to " + noteEnCours.DateNote.Value.ToShortDateString() +
                                              " by " + Auth.Usager.NomUsager;

                                        if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID))
                                            fmt += ", please update it in your Outlook calendar";
                                    }

                                    // In this case the other user's Outlook item is not cancelled,
                                    // and only the follow-up tells them about the change.
                                    creerSuiviSurRDVModifieParAutreUsager(fmt, idUsagerVendeur);
                                }
                                else
                                {
                                    //On désactive le rendez-vous dans la messagerie outlook 
                                    Task.Run(() =>
                                    {
                                        // Scans the whole default calendar for the old EntryID on
                                        // a background thread. The old id comes from lstRv[0]
                                        // only.
                                        foreach (Outlook.AppointmentItem app in calendarFolder.Items)
                                        {
                                            if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID) &&
                                                app.EntryID == lstRv[0].EntryID)
                                            {
                                                try
                                                {
                                                    // The item is marked cancelled and sent before it is
                                                    // deleted, so attendees get the cancellation.
                                                    app.MeetingStatus = Outlook.OlMeetingStatus.olMeetingCanceled;

                                                    item.Item = app;
                                                    item.Send();
                                                    app.Delete();
                                                }
                                                catch (Exception)
                                                {
                                                    string fmt = string.Empty;

                                                    if (Langue.IsAnglais())
                                                        fmt = "The appointment have not been updated in your outlook calendar";
                                                    else
                                                        fmt = "Le rendez-vous n'a pas pu être mis à jour dans votre calendrier outlook.";

                                                    // This message box is shown from the task thread,
                                                    // after the handler may already have closed the
                                                    // form.
                                                    MessageBox.Show(fmt, "Attention");
                                                }
                                            }
                                        }
                                    });
                                }

                                // msg is the subject handed to sendAppointment. It names the
                                // company for company customers, and the first name and last name
                                // for other customer types.
                                string msg = string.Empty;

                                if (!Langue.IsAnglais())
                                    msg = "Rendez-vous - Reporté " +
                                          (clientEnCours.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                              ? clientEnCours.Nom
                                              : clientEnCours.Prenom + " " + clientEnCours.Nom);
                                else
                                    msg = "Appointment - Postponed " +
                                          (clientEnCours.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                              ? clientEnCours.Nom
                                              : clientEnCours.Prenom + " " + clientEnCours.Nom);

                                // The form values are copied into locals before the task starts,
                                // so the background work does not read controls.
                                string commentaire = txtCommentaire.Text.Trim();
                                string lieu = txtLieu.Text.Trim();

                                // debut, fin, msg and the two copied strings are fixed before the
                                // task starts. noteEnCours.IdNote is read inside the task, after
                                // the handler has moved on and possibly closed the form.
                                Task.Run(() =>
                                {
                                    // The new Outlook item's EntryID is written to every
                                    // appointment row of the new note, so the next edit can find
                                    // the item.
                                    string entryId = sendAppointment(debut, fin, msg, commentaire, lieu);

                                    List<RendezVousNote> lstRendezVous = RENSATIX.Entites.Singleton.GetInstance.GetDatabase
                                        .GetClient.GetlstRendezVousParIdnote(noteEnCours.IdNote);

                                    foreach (RendezVousNote rendezVous in lstRendezVous)
                                    {
                                        rendezVous.EntryID = entryId;
                                        rendezVous.Update();
                                    }
                                });
                            }
                        }
                    }
                }

                #endregion

                #region annule RV

                else if (cmbStatut.SelectedIndex == 2)
                {
                    // Index 2 cancels. The occurrences take the status numbered 5, and no
                    // replacement is created.
                    string emailAenvoyer = string.Empty;

                    foreach (InstallationOccurence occ in lstOcc)
                    {
                        occ.Statut = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite
                            .GetIdParNumeroInstallation(5);

                        // The cancellation is saved through UpdateStatut with no new date, unlike
                        // the reschedule path, which passes the new start date.
                        occ.UpdateStatut();

                        if (isHoraire)
                        {
                            var horaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetHoraire
                                .GetHoraireDetailParIdOcc(occ.Id);

                            if (horaire != null)
                            {
                                horaire.IdStatut = occ.Statut;
                                horaire.Update();
                            }
                        }
                    }

                    foreach (RendezVousNote rendezvous in lstRv)
                    {
                        // Index 2 is cast directly to StatutRV, so the cancelled member of that
                        // enum must have the value 2 for the rows to show as cancelled.
                        rendezvous.Statut = (RendezVousNote.StatutRV)this.cmbStatut.SelectedIndex;
                        rendezvous.RappelTemps =
                            (RendezVousNote.TempsRappel)System.Convert.ToInt32(cmbRappel.SelectedValue
                                .ToString().Trim());
                        rendezvous.Update();
                    }

                    // An empty comment keeps the existing body, in upper case.
                    if (!string.IsNullOrEmpty(this.txtCommentaire.Text.ToString()))
                    {
                        noteEnCours.Corps = txtCommentaire.Text.ToString();
                    }

                    noteEnCours.Corps = noteEnCours.Corps.ToUpper();
                    noteEnCours.Date = DateTime.Now;
                    noteEnCours.Statut = true;
                    noteEnCours.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.annule;
                    noteEnCours.Update();

                    int idNote = noteEnCours.IdNote;
                    int noUsager = 0;
                    DateTime? date = null;
                    // Clears every reminder for the cancelled note. No new reminder is created.
                    RendezVousNote.Rappel rappel =
                        new RendezVousNote.Rappel(idNote, noUsager, date);
                    rappel.Delete();

                    #region courriel

                    // The platform is read from the file again with the same parsing as the
                    // reschedule path, including the zero value when parsing fails.
                    var platforme = Parametre.PlatformeCourriel.usager;
                    string[] plateformeFromFile = Methodes.LireFichierCourriel();

                    if (!string.IsNullOrWhiteSpace(plateformeFromFile[0]))
                    {
                        Enum.TryParse(plateformeFromFile[1], out platforme);
                    }

                    // Thunderbird and eMClient send a plain cancellation mail to each participant
                    // with an address. Unlike the reschedule path, the value 0 is not included.
                    if (platforme == Parametre.PlatformeCourriel.thunderbird ||
                        platforme == Parametre.PlatformeCourriel.eMClient)
                    {
                        // The cancellation mail is plain text that names only the first
                        // appointment's original date, so lstRv must hold at least one row here.
                        if (Langue.IsAnglais())
                            emailAenvoyer = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() +
                                            " is canceled";
                        else
                            emailAenvoyer = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() +
                                            " est annulé";

                        // Each participant with an address gets a separate mail task. In a C#
                        // foreach, part is a new variable on each pass, so each task sends to its
                        // own participant.
                        foreach (RendezVousNote.Participant part in lstParticipants)
                        {
                            if (!string.IsNullOrWhiteSpace(part.Courriel))
                            {
                                if (Langue.IsAnglais())
                                {
                                    Task.Run(() =>
                                    {
                                        Methodes.EnvoyerCourrielAutomatique(part.Courriel,
                                            "Appointment canceled- " +
                                            (clientEnCours.TypeDeClient ==
                                             RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                                ? clientEnCours.Nom
                                                : clientEnCours.Prenom + " " + clientEnCours.Nom), emailAenvoyer,
                                            false, false,
                                            true);
                                    });
                                }
                                else
                                {
                                    Task.Run(() =>
                                    {
                                        Methodes.EnvoyerCourrielAutomatique(part.Courriel,
                                            "Rendez-vous annulé- " +
                                            (clientEnCours.TypeDeClient ==
                                             RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                                ? clientEnCours.Nom
                                                : clientEnCours.Prenom + " " + clientEnCours.Nom), emailAenvoyer,
                                            false, false,
                                            true);
                                    });
                                }
                            }
                        }

                        #region creer suivi

                        // lstOcc[0] is required here as well. The seller comes from the
                        // assignation only for general activities.
                        int noUsagerRV = noteEnCours.IdUsager;

                        InstallationAssignation assign =
                            Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(
                                lstOcc[0].IdAssignation);

                        int noUsagerRVVendeur = ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales
                            ? assign.IdUsagerVendeur
                            : ActiviteEnCours.IdUsager;

                        // noteEnCours.IdUsager still holds the note owner here, because this
                        // branch never reassigns it. The test needs the owner and the seller both
                        // to be outside the current user and their team.
                        if (Auth.Usager.Id != noteEnCours.IdUsager &&
                            Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                noteEnCours.IdUsager) == false &&
                            Auth.Usager.Id != noUsagerRVVendeur &&
                            Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                noUsagerRVVendeur) == false)
                        {
                            string fmt = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() +
                                         " a été annulé par " + Auth.Usager.NomUsager;

                            fmt += ", veuillez le mettre à jour dans votre calendrier de messagerie";

                            if (Langue.IsAnglais())
                            {
                                fmt = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() +
                                      " has been canceled by " + Auth.Usager.NomUsager;

                                fmt += ", please update it in your email calendar";
                            }

                            creerSuiviSurRDVModifieParAutreUsager(fmt, noUsagerRVVendeur);
                        }

                        #endregion
                    }
                    else if (platforme == Parametre.PlatformeCourriel.outlook365)
                    {
                        #region creer suivi

                        int noUsagerRV = noteEnCours.IdUsager;

                        InstallationAssignation assign =
                            Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(
                                lstOcc[0].IdAssignation);

                        int noUsagerRVVendeur = ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales
                            ? assign.IdUsagerVendeur
                            : ActiviteEnCours.IdUsager;

                        // On Outlook 365 the follow-up and the Outlook cancellation exclude each
                        // other. When the current user is the owner, the seller or in either one's
                        // team, the Outlook item is cancelled and no follow-up is logged.
                        if (Auth.Usager.Id != noteEnCours.IdUsager &&
                            Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                noteEnCours.IdUsager) == false &&
                            Auth.Usager.Id != noUsagerRVVendeur &&
                            Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                noUsagerRVVendeur) == false)
                        {
                            string fmt = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() +
                                         " a été annulé par " + Auth.Usager.NomUsager;

                            if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID))
                                fmt += ", veuillez le mettre à jour dans votre calendrier Outlook";

                            if (Langue.IsAnglais())
                            {
                                fmt = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() +
                                      " has been canceled by " + Auth.Usager.NomUsager;

                                if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID))
                                    fmt += ", please update it in your Outlook calendar";
                            }

                            creerSuiviSurRDVModifieParAutreUsager(fmt, noUsagerRVVendeur);
                        }
                        else
                        {
                            //On désactive le rendez-vous dans la messagerie outlook 
                            Task.Run(() =>
                            {
                                // Outlook is created inside the task here, so its warning and any
                                // later error appear from the task thread after the handler has
                                // returned.
                                Outlook.Application outlookApp = null;

                                try
                                {
                                    outlookApp = new Outlook.Application();
                                }
                                catch
                                {
                                    string fmt = string.Empty;

                                    if (Langue.IsAnglais())
                                        fmt = "The appointment will not be updated in your Outlook calendar";
                                    else
                                        fmt = "Le rendez-vous ne sera pas mis à jour dans votre calendrier Outlook";

                                    MessageBox.Show(fmt, "Attention");
                                }

                                if (outlookApp != null)
                                {
                                    Outlook.AppointmentItem apt = outlookApp.CreateItem(Outlook.OlItemType.olAppointmentItem) as Outlook.AppointmentItem;
                                    Outlook.MAPIFolder calendarFolder =
                                        outlookApp.GetNamespace("MAPI")
                                            .GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);

                                    calendarFolder.Items.IncludeRecurrences = true;

                                    foreach (Outlook.AppointmentItem app in calendarFolder.Items)
                                    {
                                        if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID) &&
                                            app.EntryID == lstRv[0].EntryID)
                                        {
                                            try
                                            {
                                                app.MeetingStatus = Outlook.OlMeetingStatus.olMeetingCanceled;

                                                item.Item = app;
                                                item.Send();
                                                app.Delete();
                                            }
                                            catch (Exception ex)
                                            {
                                                string fmt = string.Empty;
                                                string exs = string.Empty;

                                                if (!string.IsNullOrWhiteSpace(ex.Message))
                                                    exs = ex.Message;

                                                // Only the French message includes the stack trace
                                                // and the exception text. The English message is a
                                                // single sentence.
                                                if (Langue.IsAnglais())
                                                    fmt =
                                                        "The appointment could not be removed from your outlook calendar";
                                                else
                                                    fmt =
                                                        "Le rendez-vous n'a pas pu être supprimé de votre calendrier outlook. " +
                                                        Environment.NewLine + Environment.NewLine + ex.StackTrace +
                                                        Environment.NewLine + exs;

                                                MessageBox.Show(fmt, "Attention");
                                            }
                                        }
                                    }
                                }
                            });
                        }

                        #endregion
                    }

                    #endregion
                }

                #endregion

                #region RV sans impact

                else if (cmbStatut.SelectedIndex == 3)
                {
                    // Index 3 closes the appointment with no impact. The occurrences take the
                    // status numbered 9 and the note is completed. No mail or calendar step
                    // follows.
                    foreach (InstallationOccurence occ in lstOcc)
                    {
                        occ.Statut = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite
                            .GetIdParNumeroInstallation(9);

                        occ.UpdateStatut();

                        if (isHoraire)
                        {
                            var horaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetHoraire
                                .GetHoraireDetailParIdOcc(occ.Id);

                            if (horaire != null)
                            {
                                horaire.IdStatut = occ.Statut;
                                horaire.Update();
                            }
                        }
                    }

                    foreach (RendezVousNote rendezvous in lstRv)
                    {
                        // Index 3 reaches StatutRV through the same cast, so the enum member for
                        // closing without impact must have the value 3.
                        rendezvous.Statut = (RendezVousNote.StatutRV)this.cmbStatut.SelectedIndex;
                        rendezvous.RappelTemps =
                            (RendezVousNote.TempsRappel)System.Convert.ToInt32(cmbRappel.SelectedValue
                                .ToString().Trim());
                        rendezvous.Update();
                    }

                    // IsNullOrEmpty is used here, so a comment made only of spaces still replaces
                    // the body. The whitespace test used elsewhere would keep the body.
                    if (!string.IsNullOrEmpty(this.txtCommentaire.Text.ToString()))
                    {
                        noteEnCours.Corps = txtCommentaire.Text.ToString();
                    }

                    noteEnCours.Corps = noteEnCours.Corps.ToUpper();
                    noteEnCours.Date = DateTime.Now;
                    // The note is closed as completed, with the same closed flag the cancel branch
                    // sets. Reminders are deleted below and are not rebuilt.
                    noteEnCours.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                    noteEnCours.Statut = true;
                    noteEnCours.Update();

                    int idNote = noteEnCours.IdNote;
                    int noUsager = 0;
                    DateTime? date = null;
                    RendezVousNote.Rappel rappel =
                        new RendezVousNote.Rappel(idNote, noUsager, date);
                    rappel.Delete();
                }

                #endregion

                #region a venir

                else if (cmbStatut.SelectedIndex == 0)
                {
                    // Index 0 updates the appointment in place. Location, suppliers, comment,
                    // participants and category change, while dates and times are not touched.
                    string emailAenvoyer = string.Empty;

                    // Unlike the reschedule path, this branch validates only the location,
                    // participant addresses and reminder users. The date and time pickers are
                    // ignored.
                    if (string.IsNullOrWhiteSpace(txtLieu.Text.Trim()))
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You must enter the appointment location";
                        else
                            messageBoxText = $"Vous devez saisir le lieu du rendez-vous";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    // The same address pattern as the reschedule branch is used, kept here as a
                    // separate copy. It applies only to participants who have an address.
                    foreach (var p in lstParticipants)
                    {
                        if (!string.IsNullOrWhiteSpace(p.Courriel))
                        {
                            string strRegex =
                                @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*" +
                                @"@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))\z";

                            if (!(Regex.IsMatch(p.Courriel, strRegex)))
                            {
                                string messageBoxText;

                                if (Langue.IsAnglais())
                                    messageBoxText = $"The email address {p.Courriel} is invalid";
                                else
                                    messageBoxText = $"L'adresse courriel {p.Courriel} est invalide";

                                MessageBox.Show(messageBoxText, "Attention");
                                return;
                            }
                        }
                    }


                    #region usagers

                    // The reminder list is rebuilt and validated again here, because the earlier
                    // list may be replaced below.
                    if (!string.IsNullOrWhiteSpace(this.txtRappelUsagers.Text.ToString()))
                    {
                        lstUsagers = new List<Usager>();
                        foreach (string usagerStr in txtRappelUsagers.Text.ToString().Split(';'))
                        {
                            if (string.IsNullOrWhiteSpace(usagerStr))
                                continue;

                            Usager ur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager
                                .GetUsagerIndetermine(usagerStr);


                            if (ur != null)
                            {
                                lstUsagers.Add(ur);
                            }
                            else
                            {
                                string messageBoxText;

                                if (Langue.IsAnglais())
                                    messageBoxText =
                                        $"You must enter a valid username or  id for the reminder list";
                                else
                                    messageBoxText =
                                        $"Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";

                                MessageBox.Show(messageBoxText, "Attention");
                                return;
                            }
                        }
                    }

                    #endregion

                    // no is the reminder delay applied to every appointment row of the note, along
                    // with the trimmed location.
                    var no = System.Convert.ToInt32(cmbRappel.SelectedValue.ToString().Trim());

                    foreach (RendezVousNote rendezvous in lstRv)
                    {
                        rendezvous.Lieu = txtLieu.Text.Trim();
                        rendezvous.RappelTemps = (RendezVousNote.TempsRappel)no;
                        rendezvous.Update();

                        // Suppliers are replaced as a whole set for each appointment's occurrence:
                        // the old links are deleted and the deduplicated list is inserted. An
                        // empty list only deletes.
                        if (lstFourns != null && lstFourns.Count > 0)
                        {
                            //remettre les fournisseurs existants à zero
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetOccurence
                                .DeleteFournisseurParOccurence(rendezvous.IdOccurence);

                            // This reassigns lstFourns to its deduplicated form. After the first
                            // appointment the list is already unique, and later passes leave it
                            // unchanged.
                            if (lstFourns != null)
                                lstFourns = lstFourns.GroupBy(f => f.IdFournisseur).Select(f => f.First()).ToList();

                            foreach (Fournisseur f in lstFourns)
                            {
                                InstallationOccurence.FournisseurService fService =
                                    new InstallationOccurence.FournisseurService(rendezvous.IdOccurence,
                                        f.IdFournisseur);
                                fService.Insert();
                            }
                        }
                        else if (lstFourns == null || lstFourns.Count == 0)
                        {
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetOccurence
                                .DeleteFournisseurParOccurence(rendezvous.IdOccurence);
                        }
                    }

                    foreach (InstallationOccurence occ in lstOcc)
                    {
                        // The occurrence keeps the first supplier as its main supplier, or 0 when
                        // the list is empty. A null list leaves it unchanged.
                        if (lstFourns != null && lstFourns.Count > 0 &&
                            occ.IdFournService != lstFourns[0].IdFournisseur)
                        {
                            occ.IdFournService = lstFourns[0].IdFournisseur;
                            occ.UpdateFourn();
                        }
                        else if (lstFourns != null && lstFourns.Count == 0 && occ.IdFournService != 0)
                        {
                            occ.IdFournService = 0;
                            occ.UpdateFourn();
                        }


                        // The schedule linked to the occurrence takes the new location, and its
                        // supplier rows are replaced in the same way.
                        var hocc =
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetHoraire
                                .GetHoraireDetailParIdOcc(occ.Id);

                        if (hocc != null)
                        {
                            // GetHoraireParId loads the schedule header of this detail. When
                            // several occurrences share one header, it receives the same location
                            // once for each occurrence.
                            var hori = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetHoraire
                                .GetHoraireParId(hocc.IdHoraire);

                            if (hori != null)
                            {
                                hori.Lieu = this.txtLieu.Text.Trim();
                                hori.Update();
                            }

                            if (lstFourns != null && lstFourns.Count > 0)
                            {
                                hocc.DeleteFournisseurs();

                                // lstf is a deduplicated copy. lstFourns itself was already
                                // deduplicated in the appointment loop whenever it had entries and
                                // lstRv was not empty.
                                var lstf = lstFourns.GroupBy(f => f.IdFournisseur).Select(f => f.First()).ToList();

                                foreach (Fournisseur f in lstf)
                                {
                                    Horaire.HoraireDetail.HoraireDetailFournisseur hFournisseur =
                                        new Horaire.HoraireDetail.HoraireDetailFournisseur(hocc.IdHoraireDetail,
                                            f.IdFournisseur);

                                    hFournisseur.Insert();
                                }
                            }
                            else
                            {
                                hocc.DeleteFournisseurs();
                            }
                        }

                        // An empty comment leaves the occurrence and schedule comments unchanged.
                        if (!string.IsNullOrWhiteSpace(this.txtCommentaire.Text))
                        {
                            // The comment is stored upper-cased on the occurrence, and the
                            // schedule detail copies that same upper-cased text.
                            occ.Commentaire = this.txtCommentaire.Text.ToUpper();
                            occ.UpdateCommentaire();

                            if (hocc != null)
                            {
                                hocc.Commentaire = occ.Commentaire;
                                hocc.Update();
                            }
                        }
                    }


                    // The update mail reuses the style block of the reschedule mail. Unlike that
                    // mail, it names only the first appointment's date and has no schedule line.
                    emailAenvoyer =
                        "<head><style>p.MsoNormal, li.MsoNormal, div.MsoNormal \t{mso-style-unhide:no; \tmso-style-qformat:yes; \tmso-style-parent:''; \tmargin:0cm; \tmargin-bottom:.0001pt; \tmso-pagination:widow-orphan; \tfont-size:11.0pt; \tfont-family:'Calibri',sans-serif; \tmso-ascii-font-family:Calibri; \tmso-ascii-theme-font:minor-latin; \tmso-fareast-font-family:Calibri; \tmso-fareast-theme-font:minor-latin; \tmso-hansi-font-family:Calibri; \tmso-hansi-theme-font:minor-latin; \tmso-bidi-font-family:Arial; \tmso-bidi-theme-font:minor-bidi; \tmso-fareast-language:EN-US;} p.MsoListParagraph, li.MsoListParagraph, div.MsoListParagraph \t{mso-style-priority:34; \tmso-style-unhide:no; \tmso-style-qformat:yes; \tmargin-top:0cm; \tmargin-right:0cm; \tmargin-bottom:0cm; \tmargin-left:36.0pt; \tmargin-bottom:.0001pt; \tmso-pagination:widow-orphan; \tfont-size:11.0pt; \tfont-family:'Calibri',sans-serif; \tmso-ascii-font-family:Calibri; \tmso-ascii-theme-font:minor-latin; \tmso-fareast-font-family:Calibri; \tmso-fareast-theme-font:minor-latin; \tmso-hansi-font-family:Calibri; \tmso-hansi-theme-font:minor-latin; \tmso-bidi-font-family:Arial; \tmso-bidi-theme-font:minor-bidi; \tmso-fareast-language:EN-US;}</style></head>";
                    emailAenvoyer +=
                        "<body lang=FR-CA link='#0563C1' vlink='#954F72' style='tab-interval:20.4pt'>  <div class=WordSection1>";

                    if (Langue.IsAnglais())
                    {
                        emailAenvoyer += "<p class=MsoNormal>Update from your appointment on " +
                                         lstRv[0].DateHeure.ToShortDateString() +
                                         ", please see details below.</b><o:p></o:p></p><p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        emailAenvoyer += "<p class=MsoNormal>Location&nbsp;:" + this.txtLieu.Text.ToString() +
                                         "<o:p></o:p></p>";

                        emailAenvoyer +=
                            "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
                        {
                            emailAenvoyer += "<p class=MsoNormal>Here are the details:<o:p></o:p></p>";

                            emailAenvoyer += "<p class=MsoNormal>" + txtCommentaire.Text.Trim() +
                                             "<o:p></o:p></p>";

                            emailAenvoyer +=
                                "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                        }

                        if (lstParticipants.Count > 0)
                            emailAenvoyer +=
                                "<p class=MsoNormal>Participants&nbsp;:<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p> <ul style = 'margin-top:0cm' type=disc>";

                        foreach (RendezVousNote.Participant addr in lstParticipants)
                        {
                            emailAenvoyer +=
                                " <li class=MsoListParagraph style='margin-left:0cm;mso-list:l0 level1 lfo1'>" +
                                addr.StrParticipant + "<o:p></o:p></li> ";
                        }
                    }
                    else
                    {
                        emailAenvoyer += "<p class=MsoNormal>Mise à jour de votre rendez-vous le " +
                                         lstRv[0].DateHeure.ToShortDateString() +
                                         ", les nouveaux détails suivront.</b><o:p></o:p></p><p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        emailAenvoyer += "<p class=MsoNormal>Lieu&nbsp;: " + this.txtLieu.Text.ToString() +
                                         "<o:p></o:p></p>";

                        emailAenvoyer +=
                            "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";

                        if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
                        {
                            emailAenvoyer += "<p class=MsoNormal>Voici les détails:<o:p></o:p></p>";

                            emailAenvoyer += "<p class=MsoNormal>" + txtCommentaire.Text.Trim() +
                                             "<o:p></o:p></p>";

                            emailAenvoyer +=
                                "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                        }

                        if (lstParticipants.Count > 0)
                            emailAenvoyer +=
                                "<p class=MsoNormal>Participants&nbsp;:<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p> <ul style = 'margin-top:0cm' type=disc>";

                        foreach (RendezVousNote.Participant addr in lstParticipants)
                        {
                            emailAenvoyer +=
                                " <li class=MsoListParagraph style='margin-left:0cm;mso-list:l0 level1 lfo1'>" +
                                addr.StrParticipant + "<o:p></o:p></li> ";
                        }
                    }

                    emailAenvoyer += "</ul>";
                    emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p>  </div>  </body>";

                    // The comment becomes the note body only when it is not empty. It is
                    // upper-cased when the note is saved further down.
                    if (!string.IsNullOrEmpty(this.txtCommentaire.Text.ToString()))
                    {
                        noteEnCours.Corps = txtCommentaire.Text.ToString();
                    }

                    var platforme = Parametre.PlatformeCourriel.usager;
                    string[] plateformeFromFile = Methodes.LireFichierCourriel();

                    if (!string.IsNullOrWhiteSpace(plateformeFromFile[0]))
                    {
                        Enum.TryParse(plateformeFromFile[1], out platforme);
                    }

                    // Participants with no id are inserted and the rest are updated. Mail is sent
                    // per participant, only for thunderbird or eMClient.
                    if (lstParticipants != null)
                    {
                        foreach (RendezVousNote.Participant part in lstParticipants)
                        {
                            // A participant whose IdNote is 0 or less takes this note's id, and
                            // the others keep the id they already have.
                            if (part.IdNote <= 0)
                                part.IdNote = noteEnCours.IdNote;

                            // An IdParticipant of 0 or less marks a row that is not yet saved, so
                            // it is inserted. A positive id is updated in place.
                            if (part.IdParticipant <= 0)
                            {
                                part.Insert();
                            }
                            else if (part.IdParticipant > 0)
                            {
                                part.Update();
                            }

                            // Only thunderbird and eMClient send a mail for each participant.
                            // outlook365 is handled after this loop, and any other platform sends
                            // nothing.
                            if (!string.IsNullOrWhiteSpace(part.Courriel) &&
                                (platforme == Parametre.PlatformeCourriel.thunderbird ||
                                 platforme == Parametre.PlatformeCourriel.eMClient))

                            {
                                if (Langue.IsAnglais())
                                {
                                    Task.Run(() =>
                                    {
                                        // The subject carries the first appointment's original
                                        // date and the customer name, and the body is the HTML
                                        // built above.
                                        Methodes.EnvoyerCourrielAutomatique(part.Courriel,
                                            "Appointment from " + lstRv[0].DateHeure.ToShortDateString() +
                                            " updated- " +
                                            (clientEnCours.TypeDeClient ==
                                             RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                                ? clientEnCours.Nom
                                                : clientEnCours.Prenom + " " + clientEnCours.Nom),
                                            emailAenvoyer, false,
                                            false,
                                            true);
                                    });
                                }
                                else
                                {
                                    Task.Run(() =>
                                    {
                                        Methodes.EnvoyerCourrielAutomatique(part.Courriel,
                                            "Rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() +
                                            " mis à jour- " +
                                            (clientEnCours.TypeDeClient ==
                                             RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                                ? clientEnCours.Nom
                                                : clientEnCours.Prenom + " " + clientEnCours.Nom),
                                            emailAenvoyer, false,
                                            false,
                                            true);
                                    });
                                }


                                #region creer suivi

                                // The follow-up check runs inside the participant loop. One
                                // follow-up can therefore be logged per participant who has an
                                // address.
                                int noUsagerRV = noteEnCours.IdUsager;

                                InstallationAssignation assign =
                                    Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(
                                        lstOcc[0].IdAssignation);

                                int noUsagerRVVendeur = ActiviteEnCours.TypeAct ==
                                                        Comptabilite.Client.Activite.TypeActivite.activiteGenerales
                                    ? assign.IdUsagerVendeur
                                    : ActiviteEnCours.IdUsager;

                                if (Auth.Usager.Id != noteEnCours.IdUsager &&
                                    Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                        noteEnCours.IdUsager) == false &&
                                    Auth.Usager.Id != noUsagerRVVendeur &&
                                    Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                        noUsagerRVVendeur) == false)
                                {
                                    string fmt = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() +
                                                 " a été mis à jour par " + Auth.Usager.NomUsager;

                                    fmt += ", veuillez le mettre à jour dans votre calendrier de messagerie";

                                    if (Langue.IsAnglais())
                                    {
                                        fmt = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() +
                                              " has been updated by " + Auth.Usager.NomUsager;

                                        fmt += ", please update it in your email calendar";
                                    }

                                    creerSuiviSurRDVModifieParAutreUsager(fmt, noUsagerRVVendeur);
                                }

                                #endregion
                            }
                        }
                    }

                    // On Outlook 365, only the body of the existing item is replaced and resent.
                    // Location and attendees are not changed there.
                    if (platforme == Parametre.PlatformeCourriel.outlook365)
                    {
                        #region creer suivi

                        // As in the cancel branch, the follow-up and the Outlook update exclude
                        // each other, and both use the same owner and seller test.
                        int noUsagerRV = noteEnCours.IdUsager;

                        InstallationAssignation assign =
                            Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(
                                lstOcc[0].IdAssignation);

                        int noUsagerRVVendeur = ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales
                            ? assign.IdUsagerVendeur
                            : ActiviteEnCours.IdUsager;

                        if (Auth.Usager.Id != noteEnCours.IdUsager &&
                            Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                noteEnCours.IdUsager) == false &&
                            Auth.Usager.Id != noUsagerRVVendeur &&
                            Entites.Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(
                                noUsagerRVVendeur) == false)
                        {
                            string fmt = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() +
                                         " a été mis à jour par " + Auth.Usager.NomUsager;

                            if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID))
                                fmt += ", veuillez le mettre à jour dans votre calendrier Outlook";

                            if (Langue.IsAnglais())
                            {
                                fmt = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() +
                                      " has been updated by " + Auth.Usager.NomUsager;

                                if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID))
                                    fmt += ", please update it in your Outlook calendar";
                            }

                            creerSuiviSurRDVModifieParAutreUsager(fmt, noUsagerRVVendeur);
                        }
                        else
                        {
                            // The Outlook update runs in a task, so the note is saved below
                            // without waiting for Outlook.
                            Task.Run(() =>
                            {
                                Outlook.Application outlookApp = null;

                                try
                                {
                                    outlookApp = new Outlook.Application();
                                }
                                catch
                                {
                                    string fmt = string.Empty;

                                    if (Langue.IsAnglais())
                                        fmt = "The appointment will not be updated in your Outlook calendar";
                                    else
                                        fmt = "Le rendez-vous ne sera pas mis à jour dans votre calendrier Outlook";

                                    MessageBox.Show(fmt, "Attention");
                                }

                                if (outlookApp != null)
                                {
                                    Outlook.AppointmentItem apt = outlookApp.CreateItem(Outlook.OlItemType.olAppointmentItem) as Outlook.AppointmentItem;
                                    Outlook.MAPIFolder calendarFolder =
                                        outlookApp.GetNamespace("MAPI")
                                            .GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);

                                    calendarFolder.Items.IncludeRecurrences = true;

                                    foreach (Outlook.AppointmentItem app in calendarFolder.Items)
                                    {
                                        if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID) &&
                                            app.EntryID == lstRv[0].EntryID)
                                        {
                                            //On update

                                            try
                                            {
                                                // txtCommentaire is read on the task thread here,
                                                // not copied into a local before the task as in the
                                                // reschedule branch. An empty comment empties the
                                                // item's body.
                                                app.Body = this.txtCommentaire.Text.Trim();
                                                item.Item = app;
                                                item.Send();
                                            }
                                            catch
                                            {
                                                string fmt = string.Empty;

                                                if (Langue.IsAnglais())
                                                    fmt = "The appointment have not been updated in your outlook calendar";
                                                else
                                                    fmt = "Le rendez-vous n'a pas pu être mis à jour dans votre calendrier outlook";


                                                MessageBox.Show(fmt, "Attention");
                                            }
                                        }
                                    }
                                }
                            });
                        }

                        #endregion
                    }


                    // The note stays open (Statut false) and its date moves to now.
                    noteEnCours.Corps = noteEnCours.Corps.ToUpper();
                    noteEnCours.Statut = false;
                    noteEnCours.Date = DateTime.Now;
                    noteEnCours.Update();

                    int idNote = noteEnCours.IdNote;
                    int noUsager = 0;
                    DateTime? date = null;
                    RendezVousNote.Rappel rappel =
                        new RendezVousNote.Rappel(idNote, noUsager, date);
                    // Existing reminders are cleared before gererRappel recreates them for the
                    // current list.
                    rappel.Delete();

                    if (isHoraire && lstOcc.Count > 0)
                    {
                        // Finds the schedule through the first occurrence's assignation and
                        // updates only its category.
                        var typeHoraire =
                            RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetHoraire
                                .GetHoraireAssignationParIdAssignation(
                                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetOccurence
                                        .GetAssignationParId(lstOcc[0].IdAssignation).Id);

                        if (typeHoraire != null)
                        {
                            // hTemp is a local holding the schedule loaded through the link row.
                            // It is used without a null check once that link row is found.
                            var hTemp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetHoraire
                                .GetHoraireParId(typeHoraire.IdHoraire);

                            int? v = null;

                            if (System.Convert.ToInt32(cmbCategorieHoraire.SelectedValue) > 0)
                                v = System.Convert.ToInt32(cmbCategorieHoraire.SelectedValue);

                            // A category of 0 or less stores null, so selecting the empty entry
                            // removes any category the schedule had.
                            hTemp.IdCategorieHoraire = v;
                            hTemp.UpdateTypeHoraireEtDispositionMaterielEtCategorieHoraire();
                        }
                    }

                    var day = dtpDateDeReport.Date;

                    if (string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                    {
                        this.lstUsagers = new List<Usager>();
                        this.lstUsagers.Add(Auth.Usager);
                    }
                    else
                    {
                        day = dtpDateDeReport.Date;

                        if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                        {
                            lstUsagers.Add(Auth.Usager);
                        }
                    }

                    // This branch keeps the existing note, so the reminders are recreated for the
                    // same note id that was cleared just above.
                    gererRappel(noteEnCours.IdNote);
                }

                #endregion
            }

            #region nouvelle activité

            else
            {
                // A new appointment checks only the start date against today. The end date is not
                // checked on this path.
                if (dtpDateDeReport.Date < DateTime.Now.Date)
                {
                    string messageBoxText;

                    if (Langue.IsAnglais())
                        messageBoxText = $"You cannot select a date that is less than the current date";
                    else
                        messageBoxText = $"Vous ne pouvez pas sélectionner une date inférieur à la date du jour";

                    MessageBox.Show(messageBoxText, "Attention");
                    return;
                }


                if (string.IsNullOrWhiteSpace(txtLieu.Text.Trim()))
                {
                    string messageBoxText;

                    if (Langue.IsAnglais())
                        messageBoxText = $"You must enter the appointment location";
                    else
                        messageBoxText = $"Vous devez saisir le lieu du rendez-vous";

                    MessageBox.Show(messageBoxText, "Attention");
                    return;
                }


                var year = dtpDateDeReport.Date;

                // Unlike the reschedule path, the picker text is not checked here, only the
                // sentinel dates.
                if (dtpDateDeReport.Date == DateTime.MinValue || dtpDateDeReport.Date == DateTime.MaxValue)
                {
                    string messageBoxText;

                    if (Langue.IsAnglais())
                        messageBoxText = $"You must enter a valid date";
                    else
                        messageBoxText = $"Vous devez spécifiez une date valide";

                    MessageBox.Show(messageBoxText, "Attention");
                    return;
                }

                #region usager

                // As on the edit paths, an unknown reminder user stops the save before anything is
                // written, and the list is rebuilt from the text each time.
                if (!string.IsNullOrWhiteSpace(this.txtRappelUsagers.Text.ToString()))
                {
                    lstUsagers = new List<Usager>();

                    foreach (string usagerStr in txtRappelUsagers.Text.ToString().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(usagerStr))
                            continue;

                        Usager ur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager
                            .GetUsagerIndetermine(usagerStr);

                        if (ur != null)
                        {
                            lstUsagers.Add(ur);
                        }
                        else
                        {
                            string messageBoxText;

                            if (Langue.IsAnglais())
                                messageBoxText = $"You must enter a valid username or id for the reminder list";
                            else
                                messageBoxText =
                                    $"Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";

                            MessageBox.Show(messageBoxText, "Attention");
                            return;
                        }
                    }
                }

                #endregion

                //Pour n'importe quelle activité



                Client clientT = null;
                // clientT, ut and t stay null when the schedule panel is hidden. Only the panel
                // path fills them, and only that path reads them.
                Usager ut = null;
                Transaction t = null;

                // The schedule panel being visible means the activity is chosen by hand. A user
                // and a customer are then required, and both are checked against the database.
                if (customPnlHoraire.Visible)
                {
                    #region validations

                    if (string.IsNullOrWhiteSpace(this.txtUsager.Text))
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You must select an user";
                        else
                            messageBoxText = $"Vous devez sélectionner un usager";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(this.txtClient.Text))
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"You must select a customer";
                        else
                            messageBoxText = $"Vous devez sélectionner un client";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    // The customer is looked up by number and the user by name or id, both from
                    // the trimmed text boxes.
                    clientT = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient
                        .GetClientParNumero(this.txtClient.Text.Trim());

                    ut = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(
                        this.txtUsager.Text.Trim());

                    if (clientT == null)
                    {
                        // A customer that is not found clears both the label and the text box
                        // before the message is shown.
                        lblClient.ResetText();
                        txtClient.ResetText();

                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"The customer name or ID entered is invalid";
                        else
                            messageBoxText = $"Le nom du client ou ID saisi n'est pas valide";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    // The customer is checked first, so when both entries are wrong only the
                    // customer message appears.
                    if (ut == null)
                    {
                        string messageBoxText;

                        if (Langue.IsAnglais())
                            messageBoxText = $"The user or ID entered is invalid";
                        else
                            messageBoxText = $"Le nom d'usager ou ID saisi n'est pas valide";

                        MessageBox.Show(messageBoxText, "Attention");
                        return;
                    }

                    // A transaction reference must exist and must share the chosen user and
                    // customer. A non-numeric value throws in the conversion and gets the same
                    // invalid-reference message.
                    if (!string.IsNullOrWhiteSpace(this.txtReference.Text))
                    {
                        try
                        {
                            // Convert.ToInt32 also throws for a number outside the int range,
                            // which ends in the same catch and the same message.
                            t = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation
                                .GetTransactionParRef(System.Convert.ToInt32(this.txtReference.Text.ToString()));

                            if (t == null)
                            {
                                string messageBoxText;

                                if (Langue.IsAnglais())
                                    messageBoxText = $"You must enter a valid transaction reference";
                                else
                                    messageBoxText =
                                        $"Vous devez saisir une référence de transaction valide";

                                MessageBox.Show(messageBoxText, "Attention");
                                return;
                            }

                            // Example: a reference whose transaction has seller id 12 is refused
                            // when the user chosen in the panel has id 7.
                            if (t.IdUsagerVendeur != ut.Id)
                            {
                                string messageBoxText;

                                if (Langue.IsAnglais())
                                    messageBoxText =
                                        $"The selected user should be the same as the reference one";
                                else
                                    messageBoxText =
                                        $"L'usager sélectionné doit être le même que celui de la référence de la transaction";

                                MessageBox.Show(messageBoxText, "Attention");
                                return;
                            }

                            if (t.IdClient != clientT.IdClient)
                            {
                                string messageBoxText;

                                if (Langue.IsAnglais())
                                    messageBoxText =
                                        $"The selected customer should be the same as the reference one";
                                else
                                    messageBoxText =
                                        $"Le client sélectionné doit être le même que celui de la référence de la transaction";

                                MessageBox.Show(messageBoxText, "Attention");
                                return;
                            }

                            // Clears the modified flag once the reference is confirmed, so other
                            // handlers do not treat it as unvalidated.
                            txtReference.Modified = false;
                        }
                        catch (Exception)
                        {
                            string messageBoxText;

                            if (Langue.IsAnglais())
                                messageBoxText =
                                    $"You must enter a valid transaction reference";
                            else
                                messageBoxText =
                                    $"Vous devez saisir une référence de transaction valide";

                            MessageBox.Show(messageBoxText, "Attention");
                            return;
                        }
                    }

                    #endregion
                }


                // An existing activity receives the appointment directly. If creerRV fails, the
                // form stays open.
                if (ActiviteEnCours != null)
                {
                    if (creerRV(ActiviteEnCours) == false)
                    {
                        return;
                    }
                }
                else
                {
                    if (customPnlHoraire.Visible)
                    {
                        bool isNew = true;

                        // Reuses a matching activity for the customer and transaction when one
                        // exists. Otherwise an upcoming meeting activity is inserted.
                        Comptabilite.Client.Activite a = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient
                            .GetActiviteParCtc(clientT.IdClient, t == null ? 0 : t.IdTransaction, 3,
                                t == null ? 0 : 1);

                        // isNew is set to false precisely when the activity was just inserted.
                        // Only that newly inserted activity is deleted if creerRV fails.
                        if (a == null)
                        {
                            isNew = false;
                            // The new activity is cast to TypeActivite from 1 when a transaction
                            // was given and 0 otherwise, matching the values passed to the lookup
                            // above. Its owner is the user chosen in the panel.
                            a = new Comptabilite.Client.Activite(
                                0,
                                t == null ? 0 : t.IdTransaction,
                                clientT.IdClient,
                                Comptabilite.Client.Activite.Category.rencontre,
                                Comptabilite.Client.Activite.Status.avenir,
                                (Comptabilite.Client.Activite.TypeActivite)(t == null ? 0 : 1),
                                DateTime.Now,
                                ut.Id);

                            a.Details_note = "";
                            a.IdNote = 0;
                            a.Insert();
                        }

                        // creerRV receives the activity that was found or inserted. A false result
                        // keeps the form open.
                        if (creerRV(a) == false)
                        {
                            if (isNew == false)
                            {
                                a.Delete();
                            }

                            return;
                        }
                    }
                    else
                    {
                        // Without the panel, the activity owner comes from the source record of
                        // the given type. An unlisted type keeps 0.
                        int idUsagerAssign = 0;

                        if (typeActivite == (int)Comptabilite.Client.Activite.TypeActivite.transaction)
                        {
                            // idtransactionType is the id of the source record of the type named
                            // by typeActivite. Each lookup here uses its result without a null
                            // check, so that record must exist.
                            idUsagerAssign = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation
                                .GetTransactionParId(idtransactionType).IdUsagerVendeur;
                        }
                        else if (typeActivite == (int)Comptabilite.Client.Activite.TypeActivite.bonRetour)
                        {
                            idUsagerAssign = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRequisition
                                .GetRequisitionParId(idtransactionType).IdVendeur;
                        }
                        else if (typeActivite == (int)Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                        {
                            idUsagerAssign = RENSATIX.Entites.Singleton.GetInstance.GetDatabase
                                .GetRequisitionFournisseur
                                .GetRequisitionFournisseurParId(idtransactionType).IdUsager;
                        }
                        else if (typeActivite == (int)Comptabilite.Client.Activite.TypeActivite.appelService)
                        {
                            idUsagerAssign = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetAppelService
                                .GetAppelServiceParId(idtransactionType).ouvertPar;
                        }
                        else if (typeActivite == (int)Comptabilite.Client.Activite.TypeActivite.echantillon)
                        {
                            idUsagerAssign = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetEchantillon
                                .GetEchantillonParId(idtransactionType).IdUsager;
                        }
                        else if (typeActivite == (int)Comptabilite.Client.Activite.TypeActivite.boncommande)
                        {
                            CommandeFournisseur c = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande
                                .GetCommandeParId(idtransactionType);

                            // Orders with a ReferenceRensatix above 0 are assigned to their
                            // seller. All others go to the ordering user.
                            if (c.ReferenceRensatix > 0)
                            {
                                idUsagerAssign = c.Vendeur;
                            }
                            else
                            {
                                idUsagerAssign = c.Usager;
                            }
                        }

                        // This activity uses the form's idClient and idtransactionType fields
                        // rather than panel values, with the owner found above.
                        Comptabilite.Client.Activite a = new Comptabilite.Client.Activite(0, idtransactionType, idClient, Comptabilite.Client.Activite.Category.rencontre,
                            Comptabilite.Client.Activite.Status.avenir,
                            (Comptabilite.Client.Activite.TypeActivite)typeActivite, DateTime.Now, idUsagerAssign);

                        a.Details_note = "";
                        // IdNote is not set here, unlike the panel path, so it keeps the value the
                        // constructor gave it.
                        a.Insert();

                        // The activity inserted just above is deleted when creerRV fails, so no
                        // empty activity is left behind.
                        if (creerRV(a) == false)
                        {
                            a.Delete();
                            return;
                        }
                    }
                }
            }

            #endregion

            // Reached only when no validation failed and no branch returned early.
            Close();
        }

        #endregion
    }
}
