/*
 * Validates the appointment form, then saves a rendezvous for a client activity and sends
 * invitations. creerRV first checks dates, times, location and participant e-mails. On the first
 * failure it shows a message in English or French and returns false, before anything is written.
 * It then saves an assignation, a schedule (Horaire) linked to it and a note, and loops over each
 * day from start to end date. Each day adds an occurrence, schedule detail, supplier links and a
 * RendezVousNote, then refreshes the activity's next due date. Last it stores participants and,
 * depending on the mail platform in the e-mail settings file, mails an ICS invitation or calls
 * sendAppointment on a background task, using the fields lstParticipants, lstFourns, lstUsagers
 * and clientEnCours and setting ActiviteEnCours and IdOccurenceAjoute.
 */
using ControlesRensatix;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.CRM
{
    public partial class frmModifierRendezvous : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Checks run in a fixed order and only the first failing one is reported; a start date in
        /// the past is reported before an empty location, for instance. Dates are compared with
        /// DateTime.Now.Date, so today itself passes.
        /// </summary>
        private bool creerRV(Comptabilite.Client.Activite activite)
        {
            if (dtpDateDeReport.Date < DateTime.Now.Date)
            {
                string strCorps;
                if (Langue.IsAnglais()) strCorps = "You cannot select a date that is less than the current date"; else strCorps = "Vous ne pouvez pas sélectionner une date inférieur à la date du jour";
                MessageBox.Show(strCorps, "Attention");
                return false;
            }
            else if (dtpDateReportFin.Date < DateTime.Now.Date)
            {
                string strCorps;
                if (Langue.IsAnglais()) strCorps = "You cannot select a date that is less than the current date"; else strCorps = "Vous ne pouvez pas sélectionner une date inférieur à la date du jour";
                MessageBox.Show(strCorps, "Attention");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtLieu.Text.Trim()))
            {
                string strCorps;
                if (Langue.IsAnglais()) strCorps = "You must enter the Appointment location"; else strCorps = "Vous devez saisir le lieu du rendez-vous";
                MessageBox.Show(strCorps, "Attention");
                return false;
            }
            else if (dtpDateDeReport.Date == DateTime.MinValue || dtpDateDeReport.Date == DateTime.MaxValue || string.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text))
            {
                // A start date picker whose Date is DateTime.MinValue or MaxValue, or whose
                // txtDate text is blank, counts as no valid start date; the end date picker is
                // checked the same way next.
                string strCorps;
                if (Langue.IsAnglais()) strCorps = "You must enter a valid start date"; else strCorps = "Vous devez spécifiez une date de début valide";
                MessageBox.Show(strCorps, "Attention");
                return false;
            }
            else if (dtpDateReportFin.Date == DateTime.MinValue || dtpDateReportFin.Date == DateTime.MaxValue || string.IsNullOrWhiteSpace(dtpDateReportFin.txtDate.Text))
            {
                string strCorps;
                if (Langue.IsAnglais()) strCorps = "You must enter a valid end date"; else strCorps = "Vous devez spécifiez une date de fin valide";
                MessageBox.Show(strCorps, "Attention");
                return false;

            }
            if (lstParticipants != null)
            {
                foreach (Note.RendezVousNote.Participant p in lstParticipants)
                {
                    if (!string.IsNullOrWhiteSpace(p.Courriel))
                    {
                        string expression = "^[\\w!#$%&'*+\\-/=?\\^_`{|}~]+(\\.[\\w!#$%&'*+\\-/=?\\^_`{|}~]+)*@((([\\-\\w]+\\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\\.){3}[0-9]{1,3}))\\z";
                        if (!Regex.IsMatch(p.Courriel, expression))
                        {
                            string strCorps;
                            if (Langue.IsAnglais()) strCorps = "The email address " + p.Courriel + " is invalid"; else strCorps = "L'adresse courriel " + p.Courriel + " est invalide";
                            MessageBox.Show(strCorps, "Attention");
                            return false;
                        }
                    }
                }
            }
            // An end day before the start day is refused; equal days fall through to the time
            // check below.
            if (dtpDateReportFin.Date.Date < dtpDateDeReport.Date.Date)
            {
                string strCorps;
                if (Langue.IsAnglais()) strCorps = "You cannot select an end date that is less than the start date"; else strCorps = "Vous ne pouvez pas sélectionner une date de fin inférieure à la date du début";
                MessageBox.Show(strCorps, "Attention");
                return false;
            }
            if (dtpDateDeReport.Date.Date == dtpDateReportFin.Date.Date && !chkAllDay.Checked)
            {
                // For a same-day timed appointment both times are placed on the start date and
                // compared. 09:00 to 08:30 is refused, while 09:00 to 09:00 passes because the
                // test is strict.
                int Hr = timeEditRV.Time.Hour;
                int Min = timeEditRV.Time.Minute;
                int Hrfin = timeEditRVfin.Time.Hour;
                int Minfin = timeEditRVfin.Time.Minute;
                DateTime start = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month, dtpDateDeReport.Date.Day, Hr, Min, 0);
                DateTime end = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month, dtpDateDeReport.Date.Day, Hrfin, Minfin, 0);
                if (end < start)
                {
                    string strCorps;
                    if (Langue.IsAnglais()) strCorps = "You cannot select an end time that is less than the start time"; else strCorps = "Vous ne pouvez pas sélectionner une heure de fin inférieur à l'heure du début";
                    MessageBox.Show(strCorps, "Attention");
                    return false;
                }
            }

            // The assignation is filled here and saved by EnregistrerAssignation further down; its
            // id i_Id ties together the schedule link, the occurrences and the supplier rows.
            InstallationAssignation i = new InstallationAssignation();
            #region infos
            i.IdSuccursale = Auth.IdSuccursale;
            if (customPnlHoraire.Visible)
            {
                // With the schedule panel shown, a transaction activity's seller is looked up from
                // the name typed in txtUsager; with it hidden, the logged-in user is used. Other
                // activity types keep the activity's own user either way.
                i.IdUsagerVendeur = activite.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text).Id : activite.IdUsager;
            }
            else
            {
                i.IdUsagerVendeur = activite.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction ? Auth.Usager.Id : activite.IdUsager;
            }
            i.NoClient = Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(activite.IdClient, null, null, true);
            if (activite.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
            {
                // Only transaction activities get a reference: the transaction with id
                // IdTypeActivite is loaded and its Reference kept as text, which is read back
                // below to find the transaction for the schedule.
                i.NoReference = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(activite.IdTypeActivite, null, null, true).Reference.ToString();
            }
            i.TypeDAssignation = InstallationAssignation.Type.rendezvous;
            string emailAenvoyer = string.Empty;
            string strCorpsNote = "";
            // The note text starts as the start date in short format; start time, end date, end
            // time and an all-day marker are appended below, giving e.g. "Appointment scheduled on
            // <start> at <time> to <end> at <time>".
            if (Langue.IsAnglais()) strCorpsNote = "Appointment scheduled on " + dtpDateDeReport.Date.ToShortDateString(); else strCorpsNote = "Rendez-vous prévu le " + dtpDateDeReport.Date.ToShortDateString();
            Note note = null;
            if (customPnlHoraire.Visible)
            {
                note = new Note(0, Auth.Usager.Id, "", "", DateTime.Now, Note.Type.note, false, activite.IdActivite, null, Comptabilite.Client.Activite.Status.complete, activite.Categorie);//l'usager du rendezvous sera inscrit en tant que nouveau propriétaire de l'activité
            }
            else
            {
                note = new Note(0, Auth.Usager.Id, "", "", DateTime.Now, Note.Type.note, false, activite.IdActivite, null, Comptabilite.Client.Activite.Status.complete, activite.Categorie);//l'usager du rendezvous sera inscrit en tant que nouveau propriétaire de l'activité
            }
            // The note gets the summary text, is dated at the start date and marked avenir; it is
            // inserted only after its final text is settled further down.
            note.Corps = strCorpsNote;
            note.DateNote = dtpDateDeReport.Date;
            note.StatutNote = Comptabilite.Client.Activite.Status.avenir;

            //Ajouter l'installation
            int i_Id = i.EnregistrerAssignation();
            // The schedule is created after the assignation is saved, because HoraireAssignation
            // links horaire.IdHoraire to i_Id.
            bool bEnregistrement = true;
            Horaire horaire = null;
            if (bEnregistrement)
            {
                Transaction transactionEnregistrerHoraire = null;
                // A positive reference is converted back to a number to fetch the transaction,
                // whose IdTransaction goes on the schedule; with no reference the schedule's
                // transaction stays null.
                if (!string.IsNullOrWhiteSpace(i.NoReference) && Convert.ToInt32(i.NoReference) > 0 )
                    transactionEnregistrerHoraire = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(i.NoReference));
                int? IdtransactionEnregistrerHoraire = null;
                if (transactionEnregistrerHoraire != null) IdtransactionEnregistrerHoraire = transactionEnregistrerHoraire.IdTransaction;
                // Maps the assignation type onto the schedule type; since TypeDAssignation is set
                // to rendezvous above, this yields rendezvous here. Disposition maps the same way
                // and falls back to na.
                Horaire.TypeHoraire typeHoraire = Horaire.TypeHoraire.installation;
                if (i.TypeDAssignation == InstallationAssignation.Type.cueillette) typeHoraire = Horaire.TypeHoraire.cueillette;
                else if (i.TypeDAssignation == InstallationAssignation.Type.livraison) typeHoraire = Horaire.TypeHoraire.livraison;
                else if (i.TypeDAssignation == InstallationAssignation.Type.rendezvous) typeHoraire = Horaire.TypeHoraire.rendezvous;
                Horaire.DispositionMateriel disp = Horaire.DispositionMateriel.na;
                if (i.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace) disp = Horaire.DispositionMateriel.materielSurPlace;
                else if (i.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS) disp = Horaire.DispositionMateriel.aRamasserParFS;
                int? IdCategorieHoraire = null;
                // Convert.ToInt32 turns a null SelectedValue into 0, so with no category chosen,
                // or any value of 0 or less, the schedule's category is null.
                if (Convert.ToInt32(cmbCategorieHoraire.SelectedValue) > 0) IdCategorieHoraire = Convert.ToInt32(cmbCategorieHoraire.SelectedValue);
                // The trimmed location is stored on the schedule; Insert runs before the link is
                // built, which reads horaire.IdHoraire.
                horaire = new Horaire(0, activite.IdClient, i.IdUsagerVendeur, i.IdSuccursale, IdtransactionEnregistrerHoraire, typeHoraire, disp, IdCategorieHoraire, txtLieu.Text.Trim(), 0);
                horaire.Insert();
                Horaire.HoraireAssignation horaireAssignation = new Horaire.HoraireAssignation(horaire.IdHoraire, i_Id);
                horaireAssignation.Insert();
            }
            //Créer l'occurence d'installation pour la date indiquée
            InstallationOccurence o = new InstallationOccurence();
            // One occurrence object serves every day of the loop below; only Date and the reserved
            // time change per pass. Its status is the installation status whose Numero is 1.
            o.IdAssignation = i_Id;
            o.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;

            if (string.IsNullOrWhiteSpace(txtFourn.Text)) o.IdFournService = 0;
            else
            {
                // txtFourn holds supplier numbers separated by ';'. Blank entries and numbers with
                // no matching supplier are skipped, found ones are added to the lstFourns field,
                // which is not cleared here. IdFournService is set only when the list holds
                // exactly one supplier; with "A;B" both resolve, the count is 2 and it keeps its
                // prior value, while each supplier still gets its own row in the loop.
                foreach (string fourn in txtFourn.Text.Trim().Split(';'))
                {
                    if (string.IsNullOrWhiteSpace(fourn)) continue;
                    Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fourn);
                    if(f != null) lstFourns.Add(f);
                }
                if (lstFourns.Count == 1) o.IdFournService = lstFourns[0].IdFournisseur;
            }

            // The start time is appended only when the editor has a value and the appointment is
            // not all day.
            if (timeEditRV.EditValue != null && !string.IsNullOrEmpty(timeEditRV.EditValue.ToString()) && !chkAllDay.Checked)
            {
                if (Langue.IsAnglais()) note.Corps += " at " + timeEditRV.Time.ToShortTimeString(); else note.Corps += " à " + timeEditRV.Time.ToShortTimeString();
            }
            // The end date, and under the same conditions the end time, are appended only when the
            // range spans more than one calendar day; a same-day timed appointment shows only its
            // start time.
            if (dtpDateDeReport.Date.Date != dtpDateReportFin.Date.Date)
            {
                if (Langue.IsAnglais()) note.Corps += " to " + dtpDateReportFin.Date.ToShortDateString(); else note.Corps += " au " + dtpDateReportFin.Date.ToShortDateString();
                if (timeEditRVfin.EditValue != null && !string.IsNullOrEmpty(timeEditRVfin.EditValue.ToString()) && !chkAllDay.Checked)
                {
                    if (Langue.IsAnglais()) note.Corps += " at " + timeEditRVfin.Time.ToShortTimeString(); else note.Corps += " à " + timeEditRVfin.Time.ToShortTimeString();
                }
            }
            if (chkAllDay.Checked)
            {
                if (Langue.IsAnglais())
                {
                    note.Corps += " (all day) ";
                }
                else
                {
                    note.Corps += " (toute la journée) ";
                }
            }
            // The mail body is HTML: a head with paragraph and list style classes, then the
            // summary, the location, optional details from txtCommentaire and a bulleted
            // participant list. It uses note.Corps before that text is upper-cased and replaced
            // below, so the mail keeps the mixed-case summary.
            emailAenvoyer = "<head><style>p.MsoNormal, li.MsoNormal, div.MsoNormal \t{mso-style-unhide:no; \tmso-style-qformat:yes; \tmso-style-parent:''; \tmargin:0cm; \tmargin-bottom:.0001pt; \tmso-pagination:widow-orphan; \tfont-size:11.0pt; \tfont-family:'Calibri',sans-serif; \tmso-ascii-font-family:Calibri; \tmso-ascii-theme-font:minor-latin; \tmso-fareast-font-family:Calibri; \tmso-fareast-theme-font:minor-latin; \tmso-hansi-font-family:Calibri; \tmso-hansi-theme-font:minor-latin; \tmso-bidi-font-family:Arial; \tmso-bidi-theme-font:minor-bidi; \tmso-fareast-language:EN-US;} p.MsoListParagraph, li.MsoListParagraph, div.MsoListParagraph \t{mso-style-priority:34; \tmso-style-unhide:no; \tmso-style-qformat:yes; \tmargin-top:0cm; \tmargin-right:0cm; \tmargin-bottom:0cm; \tmargin-left:36.0pt; \tmargin-bottom:.0001pt; \tmso-pagination:widow-orphan; \tfont-size:11.0pt; \tfont-family:'Calibri',sans-serif; \tmso-ascii-font-family:Calibri; \tmso-ascii-theme-font:minor-latin; \tmso-fareast-font-family:Calibri; \tmso-fareast-theme-font:minor-latin; \tmso-hansi-font-family:Calibri; \tmso-hansi-theme-font:minor-latin; \tmso-bidi-font-family:Arial; \tmso-bidi-theme-font:minor-bidi; \tmso-fareast-language:EN-US;}</style></head>";
            emailAenvoyer += "<body lang=FR-CA link='#0563C1' vlink='#954F72' style='tab-interval:20.4pt'>";
            emailAenvoyer += "  <div class=WordSection1>";
            if (Langue.IsAnglais())
            {
                emailAenvoyer += " <p class=MsoNormal>" + note.Corps + "<o:p></o:p></p>" + "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                emailAenvoyer += "<p class=MsoNormal>Location&nbsp;:" + txtLieu.Text.ToString() + "<o:p></o:p></p>";
                emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
                {
                    emailAenvoyer += "<p class=MsoNormal>Here are the details:<o:p></o:p></p>";
                    emailAenvoyer += "<p class=MsoNormal>" + txtCommentaire.Text.Trim() + "<o:p></o:p></p>";
                    emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                }
                if (lstParticipants.Count > 0)
                    emailAenvoyer += "<p class=MsoNormal>Participants&nbsp;:<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p> <ul style = 'margin-top:0cm' type=disc>";

                foreach (Note.RendezVousNote.Participant p in lstParticipants)
                {
                    emailAenvoyer += " <li class=MsoListParagraph style='margin-left:0cm;mso-list:l0 level1 lfo1'>" + p.StrParticipant + "<o:p></o:p></li> ";
                }
            }
            else
            {
                // The French body differs from the English one by a leading blank paragraph, a
                // space after the location label and its French labels.
                emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p> <p class=MsoNormal>" + note.Corps + "<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                emailAenvoyer += "<p class=MsoNormal>Lieu&nbsp;: " + txtLieu.Text.ToString() + "<o:p></o:p></p>";
                emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
                {
                    emailAenvoyer += "<p class=MsoNormal>Voici les détails:<o:p></o:p></p>";
                    emailAenvoyer += "<p class=MsoNormal>" + txtCommentaire.Text.Trim() + "<o:p></o:p></p>";
                    emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
                }
                if (lstParticipants.Count > 0)
                    emailAenvoyer += "<p class=MsoNormal>Participants&nbsp;:<o:p></o:p></p> <p class=MsoNormal><o:p>&nbsp;</o:p></p> <ul style = 'margin-top:0cm' type=disc>";

                foreach (Note.RendezVousNote.Participant p in lstParticipants)
                {
                    emailAenvoyer += " <li class=MsoListParagraph style='margin-left:0cm;mso-list:l0 level1 lfo1'>" + p.StrParticipant + "<o:p></o:p></li> ";
                }
            }

            emailAenvoyer += "</ul>";
            emailAenvoyer += "<p class=MsoNormal><o:p>&nbsp;</o:p></p>";
            emailAenvoyer += "  </div>";
            emailAenvoyer += "  </body>";
            #endregion
            // The stored note text becomes the typed comment if there is one, else the summary,
            // upper-cased in both cases; after Insert the same text becomes the occurrence comment
            // and is copied into every schedule detail.
            note.Statut = false;
            if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
            {
                note.Corps = txtCommentaire.Text.ToString().ToUpper();
            }
            else
            {
                note.Corps = note.Corps.ToUpper();
            }
            note.Insert();
            o.Commentaire = note.Corps;
            // With an empty txtRappelUsagers the reminder list is reset to just the logged-in
            // user; otherwise the logged-in user is added to the users already in lstUsagers.
            // gererRappel then runs with the inserted note's id.
            if (string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()) )
            {
                lstUsagers = new List<Usager>();
                lstUsagers.Add(Auth.Usager);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    lstUsagers.Add(Auth.Usager);
                }
            }
            gererRappel(note.IdNote);
            // The reminder choice is parsed as an integer and cast to TempsRappel for each
            // RendezVousNote; a non-numeric value makes Convert.ToInt32 throw a FormatException.
            int tempsDeRappel = Convert.ToInt32(cmbRappel.SelectedValue.ToString().Trim());
            o.ModeLivraison = 0;//pour éviter les null
            int idOccurence = 0;
            // One pass per calendar day, start to end inclusive: start on day A and end on day C
            // gives three passes, A, B and C, each reusing o with a new Date.
            DateTime dateEnCours = dtpDateDeReport.Date; 
            while (dateEnCours <= dtpDateReportFin.Date)
            {
                Horaire.HoraireDetail horaireDetail = null;
                o.Date = dateEnCours;
                // Reserved time: a same-day timed appointment stores "start à end" (or "to" in
                // English); all-day stores JourneeComplete; a timed multi-day range stores an
                // empty string.
                if (dtpDateDeReport.Date.Date == dtpDateReportFin.Date.Date && !chkAllDay.Checked)
                {
                    if (!Langue.IsAnglais()) o.StrTempsReserve = timeEditRV.Time.ToLongTimeString() + " à " + timeEditRVfin.Time.ToLongTimeString(); else o.StrTempsReserve = timeEditRV.Time.ToLongTimeString() + " to " + timeEditRVfin.Time.ToLongTimeString();
                }
                else if (chkAllDay.Checked)
                {
                    o.TempsReserve = InstallationTemps.JourneeComplete;
                }
                else
                {
                    o.StrTempsReserve = "";
                }

                // A day that OccurenceExistante reports as present is not added again and gets no
                // schedule detail or supplier rows. idOccurence then keeps the id from the last
                // added day, or 0 on the first day, and the block below uses that value.
                if (!o.OccurenceExistante())
                {
                    idOccurence = o.Ajouter(i_Id);
                    if (bEnregistrement && horaire != null)
                    {
                        // Each day's detail uses that day's date with the start and end times from
                        // the editors; the all-day flag, status and comment come from the
                        // occurrence.
                        DateTime start1 = new DateTime(dateEnCours.Date.Year, dateEnCours.Date.Month, dateEnCours.Date.Day, timeEditRV.Time.Hour, timeEditRV.Time.Minute, 0);
                        DateTime end1 = new DateTime(dateEnCours.Date.Year, dateEnCours.Date.Month, dateEnCours.Date.Day, timeEditRVfin.Time.Hour, timeEditRVfin.Time.Minute, 0);
                        horaireDetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, start1, end1, chkAllDay.Checked, o.Statut, o.Commentaire);
                        horaireDetail.Insert();
                        Horaire.HoraireDetail.HoraireDetailOccurence horaireAssignation = new Horaire.HoraireDetail.HoraireDetailOccurence(horaireDetail.IdHoraireDetail, idOccurence);
                        horaireAssignation.Insert();
                    }
                    // Suppliers are reduced to one per IdFournisseur, keeping the first, and the
                    // result is stored back in the field before the rows are written.
                    if(lstFourns != null ) lstFourns = lstFourns.GroupBy(f => f.IdFournisseur).Select(f => f.First()).ToList();
                    foreach (Fournisseur f in lstFourns)
                    {
                        InstallationOccurence.FournisseurService fs = new InstallationOccurence.FournisseurService(idOccurence, f.IdFournisseur);
                        fs.Insert();
                        if (bEnregistrement && horaireDetail != null)
                        {
                            Horaire.HoraireDetail.HoraireDetailFournisseur fourn = new Horaire.HoraireDetail.HoraireDetailFournisseur(horaireDetail.IdHoraireDetail, f.IdFournisseur);
                            fourn.Insert();
                        }
                        // A supplier notification goes out only for the pass whose date is today;
                        // each one opens and closes its own connection, separate from the inserts
                        // above.
                        if (DateTime.Now.Date == dateEnCours.Date)
                        {
                            Connexion c = new Connexion(true);
                            c.MySqlCommande.Connection.Open();
                            Methodes.EnvoyerNotificationNouvelleDateHoraire(c.MySqlCommande, f.IdFournisseur, activite.IdClient);
                            c.MySqlCommande.Connection.Close();
                            c.Dispose();
                        }

                    }                        
                }
                // Each pass with an occurrence id adds a RendezVousNote tied to the note. For
                // timed appointments the start is this day at the start time but the end is the
                // last day at the end time, so days A to C at 09:00 to 17:00 give day B a row from
                // B 09:00 to C 17:00. All-day rows run from this day to the end date.
                if (idOccurence > 0)
                {
                    DateTime dateSort;
                    if (!chkAllDay.Checked)
                    {
                        int Hr = timeEditRV.Time.Hour;
                        int Min = timeEditRV.Time.Minute;
                        int Hrfin = timeEditRVfin.Time.Hour;
                        int Minfin = timeEditRVfin.Time.Minute;
                        DateTime start = new DateTime(dateEnCours.Date.Year, dateEnCours.Date.Month, dateEnCours.Date.Day, Hr, Min, 0);
                        DateTime end = new DateTime(dtpDateReportFin.Date.Year, dtpDateReportFin.Date.Month, dtpDateReportFin.Date.Day, Hrfin, Minfin, 0);
                        Note.RendezVousNote addNote = new Note.RendezVousNote(note.IdNote, idOccurence, start, Note.RendezVousNote.StatutRV.avenir, txtLieu.Text.ToString(), end, chkAllDay.Checked, (Note.RendezVousNote.TempsRappel)tempsDeRappel);
                        addNote.Insert();
                    }
                    else
                    {
                        Note.RendezVousNote addNote = new Note.RendezVousNote(note.IdNote, idOccurence, dateEnCours.Date, Note.RendezVousNote.StatutRV.avenir, txtLieu.Text.ToString(), dtpDateReportFin.Date, chkAllDay.Checked, (Note.RendezVousNote.TempsRappel)tempsDeRappel);
                        addNote.Insert();
                    }
                    // After each insert the activity's next appointment date is read again.
                    // DateTime.MinValue means none is left, so the activity is completed and its
                    // note fields cleared; otherwise it becomes avenir with that date and the next
                    // appointment note's upper-cased text and id.
                    dateSort = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(activite.IdActivite);
                    if (dateSort == DateTime.MinValue)
                    {
                        activite.DateDu = null;
                        activite.Statut = Comptabilite.Client.Activite.Status.complete;
                        activite.Details_note = "";
                        activite.IdNote = 0;
                        activite.Update();
                    }
                    else
                    {
                        activite.DateDu = dateSort;
                        activite.Statut = Comptabilite.Client.Activite.Status.avenir;
                        Note noteSort = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(activite.IdActivite);
                        activite.Details_note = noteSort.Corps.ToUpper();
                        activite.IdNote = noteSort.IdNote;
                        // Only general activities take the owner of that next note as their user;
                        // other types keep theirs.
                        if (activite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                        {
                            activite.IdUsager = noteSort.IdUsager;
                        }
                        activite.Update();
                    }
                }
                dateEnCours = dateEnCours.AddDays(1);
            }

            // debut and fin span the whole range, start day at start time to end day at end time,
            // or the bare picker dates when all day; they feed the ICS attachment and
            // sendAppointment.
            DateTime debut;
            DateTime fin;
            if (!chkAllDay.Checked)
            {
                int Hr = timeEditRV.Time.Hour;
                int Min = timeEditRV.Time.Minute;
                int Hrfin = timeEditRVfin.Time.Hour;
                int Minfin = timeEditRVfin.Time.Minute;
                debut = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month, dtpDateDeReport.Date.Day, Hr, Min, 0);
                fin = new DateTime(dtpDateReportFin.Date.Year, dtpDateReportFin.Date.Month, dtpDateReportFin.Date.Day, Hrfin, Minfin, 0);
            }
            else
            {
                debut = dtpDateDeReport.Date;
                fin = dtpDateReportFin.Date;
            }

            // Participants are reduced to one per StrParticipant, keeping the first. Those without
            // a note id are attached to this note, and only those without a participant id are
            // inserted, so ones already stored are not written again.
            lstParticipants = lstParticipants.GroupBy(u => u.StrParticipant).Select(u => u.First()).ToList();
            if (lstParticipants != null)
            {
                foreach (Note.RendezVousNote.Participant p in lstParticipants)
                {
                    if (p.IdNote <= 0) p.IdNote = note.IdNote;
                    if (p.IdParticipant <= 0) p.Insert();
                }

                // The platform defaults to usager. If the first value read from the e-mail
                // settings file is not blank, the second is parsed as the platform; a failed
                // Enum.TryParse sets type to the enum's default value.
                var type = Parametre.PlatformeCourriel.usager;
                var lstValeurs = Methodes.LireFichierCourriel();
                if (!string.IsNullOrWhiteSpace(lstValeurs[0]))
                {
                    Enum.TryParse(lstValeurs[1], out type);
                }
                // Thunderbird and eM Client both get the HTML mail with an ICS attachment, Outlook
                // 365 gets an appointment through sendAppointment, and other platforms send
                // nothing.
                if ((type == Parametre.PlatformeCourriel.thunderbird || type == Parametre.PlatformeCourriel.eMClient ) && lstParticipants.Count > 0)
                {
                    // If no participant has an e-mail address, the method ends here with true, after
                    // ActiviteEnCours and IdOccurenceAjoute are set.
                    if(lstParticipants.Find(p => !string.IsNullOrWhiteSpace(p.Courriel)) == null)
                    {
                        ActiviteEnCours = activite;
                        IdOccurenceAjoute = idOccurence;
                        return true;
                    }
                    // The sender is the logged-in user's address, or the CourrielDefaut address
                    // when the user has none. Participants whose address equals the sender,
                    // ignoring case, are removed from lstParticipants before the attachment is
                    // built.
                    Parametre.CourrielDefaut param = new Parametre.CourrielDefaut();
                    string adrFrom = string.Empty;
                    if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel)) adrFrom = Auth.Usager.Courriel;
                    else adrFrom = param.Courriel;
                    lstParticipants.RemoveAll(p => p.Courriel != null && p.Courriel.ToUpper() == adrFrom.ToUpper());
                    List <System.Net.Mail.Attachment> lst = new List<Attachment>();
                    lst.Add(getICS(debut, fin));
                    if (Langue.IsAnglais())
                    {
                        // The mail goes out on a thread-pool task that is not awaited, so creerRV
                        // returns true without knowing whether sending worked. The subject uses
                        // the company name, or first and last name for other client types, read
                        // from clientEnCours when the task runs.
                        Task.Run(() =>
                        {
                            Methodes.EnvoyerCourrielAutomatique(
                                adrFrom,
                                "Appointment - " + (clientEnCours.TypeDeClient == TypeClient.compagnie ? clientEnCours.Nom : clientEnCours.Prenom + " " + clientEnCours.Nom),
                                emailAenvoyer, false, false,
                                true, null, lst, true, null
                                );
                        });
                    }
                    else
                    {
                        Task.Run(() =>
                        {
                            Methodes.EnvoyerCourrielAutomatique(
                                adrFrom,
                                "Rendez-vous - " + (clientEnCours.TypeDeClient == TypeClient.compagnie ? clientEnCours.Nom : clientEnCours.Prenom + " " + clientEnCours.Nom),
                                emailAenvoyer, false, false,
                                true, null, lst, true, null);
                        });
                    }
                }
                if (type == Parametre.PlatformeCourriel.outlook365)
                {
                    // Subject, comment and location are copied into locals on the calling thread,
                    // and the background task works from those strings. When sendAppointment
                    // returns a non-blank id, it is stored as EntryID on each RendezVousNote of
                    // this note and each is updated.
                    string msg = string.Empty;
                    if (!Langue.IsAnglais()) msg = "Rendez-vous - " + (clientEnCours.TypeDeClient == TypeClient.compagnie ? clientEnCours.Nom : clientEnCours.Prenom + " " + clientEnCours.Nom);
                    else msg = "Appointment - " + (clientEnCours.TypeDeClient == TypeClient.compagnie ? clientEnCours.Nom : clientEnCours.Prenom + " " + clientEnCours.Nom);
                    string commentaire = txtCommentaire.Text.Trim();
                    string lieu = txtLieu.Text.Trim();
                    Task.Run(() =>
                    {
                        string schedule_id = sendAppointment(debut, fin, msg, commentaire, lieu);
                        if (!string.IsNullOrWhiteSpace(schedule_id))
                        {
                            List<Note.RendezVousNote> lst = Singleton.GetInstance.GetDatabase.GetClient.GetlstRendezVousParIdnote(note.IdNote);
                            foreach (var r in lst)
                            {
                                {
                                    r.EntryID = schedule_id;
                                    r.Update();
                                }
                            }
                        }
                    });
                }
            }

            // The activity and the last value of idOccurence are left in fields for the caller; on
            // a multi-day range that is the last added day's occurrence.
            ActiviteEnCours = activite;
            IdOccurenceAjoute = idOccurence;

            return true;
        }
    }
}
