/*
 * Records per-user reminders for an appointment note, rebuilds the reminder recipients text,
 * builds iCalendar (.ics) invitation attachments and sends the appointment through the desktop
 * Outlook client. All of these read the form's controls and its shared lists: lstUsagers drives
 * the reminders and the recipients text, and lstParticipants drives the .ics attendee lines and
 * the Outlook recipients. gererRappel needs the note id of an appointment that is already saved,
 * and it collapses lstUsagers to one entry per Id for every later use of that list.
 * sendAppointment returns the Outlook EntryID, or an empty string when Outlook cannot be started
 * or no Outlook account matches the user's stored email.
 */
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Client.Note.RendezVousNote;
using RENSATIX.Entites;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Rappel = RENSATIX.Comptabilite.Client.Note.RendezVousNote.Rappel;

namespace RENSATIX.CRM
{
    public partial class frmModifierRendezvous : QRibbonForm
    {
        /// <summary>
        /// Inserts one Rappel per distinct user of lstUsagers for the given note, timed back from
        /// the appointment by the offset held in the selected reminder value; a value of "0", or
        /// one longer than four characters, inserts nothing.
        /// </summary>
        private void gererRappel(int idnote)
        {
            
            // Recipients typed in without a reminder delay would otherwise be dropped by the "0"
            // check below, so the first real option is forced.
            if (!string.IsNullOrEmpty(txtRappelUsagers.Text.ToString()) && (cmbRappel.SelectedIndex == 0)) //S'il y a du texte dans les emails des clients mais l'option de rappel aucun rappel.
            {
                cmbRappel.SelectedIndex = 1; //Assignation au element suivant.
            }

            string rappelDebut = cmbRappel.SelectedValue.ToString().Trim(); //La valeur de l'item courant de la liste.
            // Keeps the first Usager of each Id and writes the result back to the field, so
            // updateRappelSurNumero and later calls also see the list without duplicates.
            lstUsagers = lstUsagers.GroupBy(u => u.Id).Select(u => u.First()).ToList<Usager>(); //Retire les doublons
            // The string length of the selected value picks the unit: up to two characters are
            // minutes, three are hours and four are days. For example, "15" falls here and means
            // fifteen minutes.
            if (rappelDebut.Length <= 2 && rappelDebut != "0") //Si l'option min , jusqu'à 45 min ,5,10,15,20,30
            {
                foreach (Usager usager in lstUsagers)
                {
                    if (!chkAllDay.Checked)
                    {
                        //On prend la date et l'heure choisie dans les Dates.
                        int heure = timeEditRV.Time.Hour;
                        int minute = timeEditRV.Time.Minute;
                        // Seconds are set to zero. With a 10:00 appointment and "15", the reminder
                        // below is stored at 09:45 on the chosen date.
                        DateTime tempDate = new DateTime(dtpDateDeReport.Date.Date.Year, dtpDateDeReport.Date.Date.Month, dtpDateDeReport.Date.Date.Day, heure, minute, 0);
                        //On ajoute la date et l'heure du rendez-vous à partir de l'heure sélectionnée dans le combo
                        Rappel newRappel = new Rappel(idnote, usager.Id, tempDate.AddMinutes(-1 * Convert.ToInt16(rappelDebut)));
                        newRappel.Insert();
                    }
                    else
                    {
                        // For an all-day appointment, the minute offset is not applied and the
                        // reminder is stored at the chosen date as given.
                        Rappel newRappel = new Rappel(idnote, usager.Id, dtpDateDeReport.Date);
                        newRappel.Insert();
                    }

                }

            }
            else if (rappelDebut.Length == 3) //Si l'option est en heure , 1,2,4,8,12
            {
                foreach (Usager usager in lstUsagers)
                {
                    if (!chkAllDay.Checked)
                    {
                        //On prend la date et l'heure choisie dans les Dates.
                        int heure = timeEditRV.Time.Hour;
                        int minute = timeEditRV.Time.Minute;
                        // The first character is dropped and the rest is read as hours. For a
                        // three-character value ending in "12" and a 14:30 appointment, the
                        // reminder is stored at 02:30 on the same date.
                        DateTime tempDate = new DateTime(dtpDateDeReport.Date.Date.Year, dtpDateDeReport.Date.Date.Month, dtpDateDeReport.Date.Date.Day, heure, minute, 0);
                        //On ajoute la date et l'heure du rendez-vous à partir de l'heure sélectionnée dans le combo
                        Rappel newRappel = new Rappel(idnote, usager.Id, tempDate.AddHours(-1 * Convert.ToInt16(rappelDebut.Substring(1, rappelDebut.Length - 1))));
                        newRappel.Insert();
                    }
                    else
                    {
                        Rappel newRappel = new Rappel(idnote, usager.Id, dtpDateDeReport.Date);
                        newRappel.Insert();
                    }
                }
            }
            else if (rappelDebut.Length == 4) //Si l'option est en jour , 1j,7j
            {
                // Day offsets also drop the first character, so the last three characters must
                // parse as an Int16. Unlike the minute and hour branches, the all-day case below
                // still subtracts the offset.
                foreach (Usager usager in lstUsagers)
                {
                    if (!chkAllDay.Checked)
                    {
                        //On prend la date et l'heure choisie dans les Dates.
                        int heure = timeEditRV.Time.Hour;
                        int minute = timeEditRV.Time.Minute;
                        DateTime tempDate = new DateTime(dtpDateDeReport.Date.Date.Year, dtpDateDeReport.Date.Date.Month, dtpDateDeReport.Date.Date.Day, heure, minute, 0);
                        //On ajoute la date et l'heure du rendez-vous à partir de l'heure sélectionnée dans le combo
                        Rappel newRappel = new Rappel(idnote, usager.Id, tempDate.AddDays(-1 * Convert.ToInt16(rappelDebut.Substring(1, rappelDebut.Length - 1))));
                        newRappel.Insert();
                    }
                    else
                    {
                        // All-day reminders go back whole days from the chosen date, keeping
                        // whatever time component that date holds.
                        Rappel newRappel = new Rappel(idnote, usager.Id, dtpDateDeReport.Date.AddDays(-1 * Convert.ToInt16(rappelDebut.Substring(1, rappelDebut.Length - 1))));
                        newRappel.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the recipients box as each user's name followed by ";" (for example "a;b;"),
        /// unless rappelClicked says the user edited it directly.
        /// </summary>
        private void updateRappelSurNumero()
        {
            //Mise a jour du texte dans le textbox du rappel//
            if (!this.rappelClicked)
            {
                this.txtRappelUsagers.Text = "";
                foreach (Usager u in lstUsagers)
                {
                    this.txtRappelUsagers.Text += u.NomUsager + ";";
                }
            }
            // The flag is cleared on every call, so a click suppresses only the next rebuild.
            this.rappelClicked = false;
        }

        /// <summary>
        /// Builds an in-memory PUBLISH iCalendar with one event whose attendees come from
        /// lstParticipants, and returns it as an attachment named event.ics.
        /// </summary>
        private Attachment getICS(DateTime debut, DateTime fin)
        {
            StringBuilder str = new StringBuilder();
            // In this custom format, T and Z are not format specifiers and appear literally, so
            // values read like 20240101T090000Z after conversion to UTC.
            string scalendarformat = "yyyyMMddTHHmmssZ";
            string utcStampTime = DateTime.Now.ToUniversalTime().ToString(scalendarformat);
            DateTime dateDebut;
            DateTime dateFin;

            // Start the calendar item.                        
            str.AppendLine("BEGIN:VCALENDAR");
            str.AppendLine("PRODID:-//Compnay Inc//Product Application//EN");
            str.AppendLine("VERSION:2.0");
            str.AppendLine("METHOD:PUBLISH");

            // Create the event, and add it to the iCalendar
            dateDebut = debut;
            dateFin = fin;
            str.AppendLine("BEGIN:VEVENT");
            str.AppendLine("DTSTART:" + dateDebut.ToUniversalTime().ToString(scalendarformat));
            str.AppendLine("DTEND:" + dateFin.ToUniversalTime().ToString(scalendarformat));
            str.AppendLine("DTSTAMP:" + utcStampTime);
            // A new GUID is generated on every call, so two invitations built for the same
            // appointment carry different UIDs.
            str.AppendLine("UID:" + Guid.NewGuid().ToString());
            str.AppendLine("CREATED:" + utcStampTime);
            str.AppendLine("X-ALT-DESC;FMTTYPE=text/html:");
            // Each participant yields the organizer lines, one attendee line, or nothing when it
            // has neither a name nor an email.
            foreach (Participant newP in lstParticipants)
            {
                // The comparison is a case-sensitive string equality with the signed-in user's
                // email. A match is written as ORGANIZER and also as an attendee who has already
                // accepted.
                if (Auth.Usager.Courriel == newP.Courriel)
                {
                    str.AppendLine("ORGANIZER;CN=" + newP.StrParticipant + ":MAILTO:" + ((string.IsNullOrWhiteSpace(newP.Courriel) ? "" : newP.Courriel)));
                    str.AppendLine("ATTENDEE;CN=" + newP.StrParticipant + ";CUTYPE =INDIVIDUAL;PARTSTAT=ACCEPTED:MAILTO:" + ((string.IsNullOrWhiteSpace(newP.Courriel) ? "" : newP.Courriel)));
                }
                else
                {
                    // When a display name exists, it is used as CN. Otherwise, CN falls back to
                    // the email address.
                    if (!string.IsNullOrWhiteSpace(newP.StrParticipant))
                    {
                        str.AppendLine("ATTENDEE;ROLE=REQ-PARTICIPANT;PARTSTAT=NEEDS-ACTION;CN=" + newP.StrParticipant + ";RSVP=TRUE:MAILTO:" + ((string.IsNullOrWhiteSpace(newP.Courriel) ? "" : newP.Courriel)));
                    }
                    else if (!string.IsNullOrWhiteSpace(newP.Courriel))
                    {
                        str.AppendLine("ATTENDEE;ROLE=REQ-PARTICIPANT;PARTSTAT=NEEDS-ACTION;CN=" + newP.Courriel + ";RSVP=TRUE:MAILTO:" + newP.Courriel);
                    }
                }
            }

            str.AppendLine("LAST-MODIFIED:" + utcStampTime);
            str.AppendLine("LOCATION:" + this.txtLieu.Text);
            str.AppendLine("SEQUENCE:0");
            str.AppendLine("STATUS:CONFIRMED");
            str.AppendLine("SUMMARY:" + this.txtCommentaire.Text);
            str.AppendLine("TRANSP:OPAQUE");
            str.AppendLine("END:VEVENT");

            // End calendar item
            str.AppendLine("END:VCALENDAR");

            // The text is encoded as UTF-8 and wrapped in a MemoryStream that the returned
            // Attachment reads from.
            byte[] byteArray = Encoding.UTF8.GetBytes(str.ToString());
            MemoryStream stream = new MemoryStream(byteArray);
            Attachment invite = new Attachment(stream, "event.ics", "text/calendar");

            return invite;
        }

        /// <summary>
        /// Organizer variant: the organizer is not repeated as an attendee, and attendees that have
        /// a name are written without RSVP.
        /// </summary>
        private Attachment getICSOrganizer(DateTime debut, DateTime fin)
        {
            StringBuilder str = new StringBuilder();
            string scalendarformat = "yyyyMMddTHHmmssZ";
            string utcStampTime = DateTime.Now.ToUniversalTime().ToString(scalendarformat);
            DateTime dateDebut;
            DateTime dateFin;

            // Start the calendar item.                        
            str.AppendLine("BEGIN:VCALENDAR");
            str.AppendLine("PRODID:-//Compnay Inc//Product Application//EN");
            str.AppendLine("VERSION:2.0");
            str.AppendLine("METHOD:PUBLISH");

            // Create the event, and add it to the iCalendar
            dateDebut = debut;
            dateFin = fin;
            str.AppendLine("BEGIN:VEVENT");
            str.AppendLine("DTSTART:" + dateDebut.ToUniversalTime().ToString(scalendarformat));
            str.AppendLine("DTEND:" + dateFin.ToUniversalTime().ToString(scalendarformat));
            str.AppendLine("DTSTAMP:" + utcStampTime);
            str.AppendLine("UID:" + Guid.NewGuid().ToString());
            str.AppendLine("CREATED:" + utcStampTime);
            str.AppendLine("X-ALT-DESC;FMTTYPE=text/html:");
            foreach (Participant newP in lstParticipants)
            {
                // In this variant, a participant matching the signed-in user's email produces only
                // the ORGANIZER line.
                if (Auth.Usager.Courriel == newP.Courriel)
                {
                    str.AppendLine("ORGANIZER;CN=" + newP.StrParticipant + ":MAILTO:" + ((string.IsNullOrWhiteSpace(newP.Courriel) ? "" : newP.Courriel)));
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(newP.StrParticipant))
                    {
                        // Named attendees get no RSVP flag here, while attendees known only by
                        // email still get RSVP=TRUE below.
                        str.AppendLine("ATTENDEE;ROLE=REQ-PARTICIPANT;PARTSTAT=NEEDS-ACTION;CN=" + newP.StrParticipant + ":MAILTO:" + ((string.IsNullOrWhiteSpace(newP.Courriel) ? "" : newP.Courriel)));
                    }
                    else if (!string.IsNullOrWhiteSpace(newP.Courriel))
                    {
                        str.AppendLine("ATTENDEE;ROLE=REQ-PARTICIPANT;PARTSTAT=NEEDS-ACTION;CN=" + newP.Courriel + ";RSVP=TRUE:MAILTO:" + newP.Courriel);
                    }
                }
            }

            str.AppendLine("LAST-MODIFIED:" + utcStampTime);
            str.AppendLine("LOCATION:" + this.txtLieu.Text);
            str.AppendLine("SEQUENCE:0");
            str.AppendLine("STATUS:CONFIRMED");
            str.AppendLine("SUMMARY:" + this.txtCommentaire.Text);
            str.AppendLine("TRANSP:OPAQUE");
            str.AppendLine("END:VEVENT");

            // End calendar item
            str.AppendLine("END:VCALENDAR");

            byte[] byteArray = Encoding.UTF8.GetBytes(str.ToString());
            MemoryStream stream = new MemoryStream(byteArray);
            Attachment invite = new Attachment(stream, "event.ics", "text/calendar");

            return invite;
        }

        /// <summary>
        /// Creation du rendez-vous, envoye les invitations et le sauvegarde dans le calendrier outlook de l'organisateur
        /// </summary>
        /// <returns>Retourne l'id du rendez-vous si l'ajout dans le calendrier de l'organizateur est réussi</returns>
        private string sendAppointment(DateTime debut, DateTime fin, string subject, string comment, string lieu)
        {
            // Creates the appointment in the signed-in user's Outlook profile and mails it to the
            // participants, using the Outlook account whose display name matches the user's stored
            // email.
            Microsoft.Office.Interop.Outlook.Application olApp = null;
            try
            {
                // Creating the Outlook COM object fails when Outlook is not available. The user is
                // warned and an empty id is returned without creating anything.
                olApp = new Microsoft.Office.Interop.Outlook.Application();
            }
            catch
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "The appointment will not be saved in your outlook calendar or will not be sent to the attendees";
                else
                    msg = "Le rendez-vous ne s'enregistrera pas dans votre calendrier outlook ou ne sera pas envoyé aux destinataires sélectionnés";
                MessageBox.Show(msg, "Attention");
                return string.Empty;
            }
            Microsoft.Office.Interop.Outlook.AppointmentItem oApp = olApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem) as Microsoft.Office.Interop.Outlook.AppointmentItem;
            var accounts = olApp.Session.Accounts;

            string defaultAlias = string.Empty;
            // The user is reloaded from the database by the signed-in id. The lowercased email
            // becomes the alias used both to pick the account and to exclude the organizer from
            // the recipients.
            Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(Auth.Usager.Id);
            if (usager != null && !string.IsNullOrWhiteSpace(usager.Courriel))
                defaultAlias = usager.Courriel.ToLower();

            Microsoft.Office.Interop.Outlook.Account selectedAccount = null;
            // Display names are compared in upper case, so the match ignores case. The first
            // matching account wins.
            foreach (Microsoft.Office.Interop.Outlook.Account account in accounts)
            {
                // When multiple email accounts are configured, Send using specific email account
                if (account.DisplayName.ToUpper() == defaultAlias.ToUpper())
                {
                    selectedAccount = account;
                    break;
                }
            }
            // With no matching account, nothing is sent. The message lists every account display
            // name separated by spaces, so the user can align the two emails.
            if (selectedAccount == null)
            {
                //Correction pour les utilisateurs qui sont peut-être mal configurés pour utiliser outlook. Dans le cas ou on trouve un compte qui correspond, au message d'erreur.
                string msg;
                string accountNames = string.Empty;
                foreach (Microsoft.Office.Interop.Outlook.Account acct in accounts)
                {
                   accountNames = accountNames + acct.DisplayName + " ";
                }
                if (Langue.IsAnglais())
                    msg = "The email could not be sent from your Outlook account because your email address saved in Rensatix does not match the Outlook one, found accounts are: " + accountNames + ". Your email address in Rensatix is " + (string.IsNullOrEmpty(defaultAlias) ? "empty" : defaultAlias);
                else
                    msg = "Le courriel n'a pas pu être envoyé à partir de votre compte Outlook car votre courriel enregistré dans Rensatix n\'a pas été trouvé par l'application Outlook, les comptes outlook trouvés sont: " + accountNames + ". Votre courriel dans Rensatix est " + (string.IsNullOrEmpty(defaultAlias) ? "vide" : defaultAlias);
                MessageBox.Show(msg, "Attention");
                return string.Empty;
            }
            else
            {
                // Outlook sends through the matched account. The all-day flag comes from the
                // form's checkbox, not from the debut and fin arguments.
                oApp.SendUsingAccount = selectedAccount;

                oApp.Start = debut;
                oApp.End = fin;
                oApp.Body = comment;
                oApp.AllDayEvent = this.chkAllDay.Checked;
                oApp.Subject = subject;
                oApp.Location = lieu;
                oApp.MeetingStatus = Microsoft.Office.Interop.Outlook.OlMeetingStatus.olMeeting;

                try
                {
                    // Redemption.dll and Redemption64.dll are loaded from the params folder under
                    // the application's base directory.
                    Redemption.RedemptionLoader.DllLocation32Bit = AppDomain.CurrentDomain.BaseDirectory + "params\\" + "Redemption.dll";
                    Redemption.RedemptionLoader.DllLocation64Bit = AppDomain.CurrentDomain.BaseDirectory + "params\\" + "Redemption64.dll";
                    Redemption.SafeAppointmentItem myAppt = Redemption.RedemptionLoader.new_SafeAppointmentItem();

                    // The Redemption wrapper works on the same Outlook item, so the properties set
                    // above are part of what is sent.
                    myAppt.Item = oApp;

                    foreach (Participant p in lstParticipants)
                    {
                        // Participants without an email are skipped. Participants whose email
                        // equals the lowercased alias exactly are also skipped, so the organizer
                        // is not invited to their own meeting.
                        if (p.Courriel != defaultAlias && !string.IsNullOrWhiteSpace(p.Courriel))
                        {
                            myAppt.Recipients.Add(p.Courriel);
                        }
                    }
                    myAppt.Send();
                }
                catch (Exception)
                {
                    // A send failure only shows a warning. Execution continues, and the EntryID
                    // below is still returned.
                    string msg = string.Empty;
                    if (Langue.IsAnglais())
                        msg = "The appointment will not be saved in your outlook calendar or will not be sent to the attendees";
                    else
                        msg = "Le rendez-vous ne s'enregistrera pas dans votre calendrier outlook ou ne sera pas envoyé aux destinataires sélectionnés";
                    MessageBox.Show(msg, "Attention");
                }

                // This is the value the method's documentation describes as the appointment id.
                // Callers get an empty string only from the two early returns above.
                return oApp.EntryID;
            }
        }

    }
}
