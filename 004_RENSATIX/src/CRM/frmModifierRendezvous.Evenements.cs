/*
 * Handles the events of the appointment edit form: closing, status changes, completion and
 * cancellation, the participant grid, the reminder-user and supplier fields, and the start and end
 * date and time pickers. The grid reads and writes its cells through lstParticipants by row index,
 * so every row added or deleted must keep the list and the grid rows in step. The date and time
 * handlers compare the pickers with the first and last entries of lstRv and, when they differ,
 * force the status combo to index 1 and lock it. Completion and cancellation both write the new
 * status to each occurrence in lstOcc, to its schedule detail row and to each note in lstRv, then
 * update noteEnCours, delete its reminders and close the form. Cancellation also sends emails,
 * creates a follow-up or cancels the Outlook item, depending on the configured mail platform.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using Microsoft;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualBasic.PowerPacks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.Note;
using RENSATIX.Entites;
using static RENSATIX.Entites.Horaire;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Threading.Tasks;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.CRM
{
    public partial class frmModifierRendezvous : QRibbonForm
    {


        //Methode qui permet de fermer l'écran lorsqu'on appuie sur quitter
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // This handler itself writes nothing before closing the form.
            Close();
        }


        //Methode qui permet de modifier certains éléments sur l'interface seon la valeur du statut (changer le statut à "annulé" désactive certains éléments sur l'interface par exemple)
        private void cmbStatut_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Indices 2 and 3 lock every date, time, place, participant and reminder control.
            // Index 0 unlocks them. Any other index, such as 1, which the date and time handlers
            // force, unlocks them too and also clears the all-day box.
            if (cmbStatut.SelectedIndex == 2 || cmbStatut.SelectedIndex == 3)
            {
                timeEditRV.Enabled = false;
                dtpDateDeReport.Enabled = false;
                dgvParticipants.Enabled = false;
                dtpDateReportFin.Enabled = false;
                timeEditRVfin.Enabled = false;
                chkAllDay.Enabled = false;
                txtLieu.Enabled = false;
                txtRappelUsagers.Enabled = false;
                btnRechercherUsager.Enabled = false;
                cmbRappel.Enabled = false;

            }
            else if (cmbStatut.SelectedIndex == 0)
            {
                timeEditRV.Enabled = true;
                dtpDateDeReport.Enabled = true;
                dtpDateReportFin.Enabled = true;
                timeEditRVfin.Enabled = true;
                chkAllDay.Enabled = true;
                txtLieu.Enabled = true;
                // The participant grid is unlocked only when activerParticipants allows it, so a
                // status change cannot re-enable a grid that the flag keeps disabled.
                if (activerParticipants) dgvParticipants.Enabled = true;

                txtRappelUsagers.Enabled = true;
                btnRechercherUsager.Enabled = true;
                cmbRappel.Enabled = true;

            }
            else
            {
                timeEditRV.Enabled = true;
                dtpDateDeReport.Enabled = true;
                txtLieu.Enabled = true;
                if (activerParticipants) dgvParticipants.Enabled = true;
                chkAllDay.Enabled = true;
                // Clearing the box here means a status other than 0, 2 or 3 always starts with
                // explicit start and end times.
                chkAllDay.Checked = false;
                txtRappelUsagers.Enabled = true;
                btnRechercherUsager.Enabled = true;
                dtpDateReportFin.Enabled = true;
                timeEditRVfin.Enabled = true;
                cmbRappel.Enabled = true;
            }
        }


        //Methode qui permet de compléter la modideication de l'occurence (les étapes qui servent à mettre à jour l'occurence dans la base de données ainsi que les étapes qui servent à ajouter la note de modification)
        private void qitmComplete_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // This is always true here, so each occurrence's schedule detail row is updated as
            // well.
            bool majHoraireDetail = true;
            string cptMsg = default;
            // The check uses the stored status field, not the combo. An appointment already
            // cancelled, completed or rescheduled cannot be completed again, and the user is told
            // to create a new one instead.
            if (statut == RendezVousNote.StatutRV.annule || statut == RendezVousNote.StatutRV.complete || statut == RendezVousNote.StatutRV.reporter)
            {
                string msgAvertissement;
                if (Langue.IsAnglais()) msgAvertissement = "You cannot select this status, you must register a new appointment"; else msgAvertissement = "Vous ne pouvez pas sélectionner ce statut, veuillez créer un nouveau rendez-vous";
                MessageBox.Show(msgAvertissement, "Attention");
            }
            else
            {
                if (Langue.IsAnglais()) cptMsg = "Would you like to change the status as Done? "; else cptMsg = "Désirez-vous changer le statut à complété? ";
                // Answering No returns before any record is touched.
                if (MessageBox.Show(cptMsg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }


                // Each occurrence gets the type-entity id that matches the complete numbering. The
                // same id is copied to its schedule detail row when one exists; a missing row is
                // skipped without a message.
                foreach (InstallationOccurence occ in lstOcc)
                {
                    //met à jour le statut dans l'occurence
                    occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation((int)TypeEntite.Numerotation.complete); ;
                    occ.UpdateStatut();

                    //met à jour le statut du rdv dans la table horairedetail
                    if (majHoraireDetail)
                    {
                        HoraireDetail horaireDetail = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (horaireDetail != null)
                        {
                            horaireDetail.IdStatut = occ.Statut;
                            horaireDetail.Update();
                        }
                    }
                }
                foreach (RendezVousNote noteRv in lstRv)
                {
                    //met à jour le statut du rdv dans la table occurencenote
                    noteRv.Statut = RendezVousNote.StatutRV.complete;
                    // The reminder delay is read from the combo's selected value, trimmed and cast
                    // to the reminder enum, so that value's text must parse as an integer.
                    noteRv.RappelTemps = (RendezVousNote.TempsRappel)Convert.ToInt32(cmbRappel.SelectedValue.ToString().Trim());
                    //met à jour le rappel
                    noteRv.Update();
                }
                // A blank comment keeps the existing note body. Either way the body is upper-cased
                // before saving.
                if (!string.IsNullOrEmpty(txtCommentaire.Text.ToString()))
                {
                    noteEnCours.Corps = txtCommentaire.Text.ToString();
                }
                noteEnCours.Corps = noteEnCours.Corps.ToUpper();
                noteEnCours.Date = DateTime.Now;
                noteEnCours.Statut = true;
                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.complete;
                noteEnCours.Update();

                // The reminder object carries only the note id, and its Delete call runs after the
                // note has been saved as complete.
                RendezVousNote.Rappel rappel = new RendezVousNote.Rappel(noteEnCours.IdNote, 0, null);
                rappel.Delete();
                Close();
            }
        }

        /// <summary>
        /// Appends a blank participant for each row the user adds. This keeps grid row N pointing
        /// at element N of lstParticipants, which the value-needed and value-pushed handlers index
        /// into.
        /// </summary>
        private void dgvParticipants_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (lstParticipants == null) lstParticipants = new List<RendezVousNote.Participant>();
            lstParticipants.Add(new RendezVousNote.Participant(0, 0, "", ""));
        }

        private void dgvParticipants_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (index -1), or on a row past the end of the list, are
            // ignored.
            if (e.RowIndex > -1 && lstParticipants != null && e.RowIndex < lstParticipants.Count)
            {
                if (dgvParticipants.Columns[e.ColumnIndex].Name == ColSupprimerParticipant.Name)
                {
                    string ErreurMessage = "";
                    if (Langue.IsAnglais()) ErreurMessage = "Do you want to delete this participant?"; else ErreurMessage = "Désirez-vous supprimer ce participant?";
                    if (MessageBox.Show(ErreurMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    // The participant is first deleted through its own Delete call. It is then
                    // removed from the list and from the grid at the same index, so both stay
                    // aligned.
                    lstParticipants[e.RowIndex].Delete();
                    lstParticipants.RemoveAt(e.RowIndex);
                    dgvParticipants.Rows.RemoveAt(e.RowIndex);

                    qitmEnregistrer.Title = "Enregistrer";
                    if (!Langue.IsAnglais()) qitmEnregistrer.Title = "Enregistrer"; else qitmEnregistrer.Title = "Save";
                    qitmEnregistrer.Icon = Properties.Resources.sauvegarder;
                    // The save button is reset to a plain save. It switches to send-and-save with
                    // the email icon as soon as any remaining participant has a non-blank email.
                    foreach (RendezVousNote.Participant part in lstParticipants)
                    {
                        if (!string.IsNullOrWhiteSpace(part.Courriel))
                        {
                            if (!Langue.IsAnglais()) qitmEnregistrer.Title = "Envoyer && enregistrer"; else qitmEnregistrer.Title = "Send & save";
                            qitmEnregistrer.Icon = Icon.FromHandle(Properties.Resources.email.GetHicon());
                            break;
                        }
                    }
                    dgvParticipants.Refresh();

                }
                else
                {
                    // Any other cell goes straight into edit mode on a single click.
                    dgvParticipants.BeginEdit(true);
                }

            }
        }

        /// <summary>
        /// Supplies cell text from lstParticipants by row index. The name column shows
        /// StrParticipant and the email column shows Courriel; other columns, such as the delete
        /// column, get no value here.
        /// </summary>
        private void dgvParticipants_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstParticipants != null && e.RowIndex < lstParticipants.Count)
            {
                var part = lstParticipants[e.RowIndex];

                switch (dgvParticipants.Columns[e.ColumnIndex].Name)
                {
                    case "ColParticipant":
                        e.Value = part.StrParticipant;
                        break;
                    case "ColCourriel":
                        e.Value = part.Courriel;
                        break;
                }
            }
        }

        private void dgvParticipants_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstParticipants != null && e.RowIndex < lstParticipants.Count)
            {
                var part = lstParticipants[e.RowIndex];

                switch (dgvParticipants.Columns[e.ColumnIndex].Name)
                {
                    case "ColParticipant":
                        // A blank entry returns early, so the stored name is kept and the save
                        // button is not recomputed.
                        if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString())) return;

                        // The value is upper-cased before it is stored, so 'abc' is saved and
                        // shown as 'ABC'.
                        e.Value = e.Value.ToString().ToUpper();
                        part.StrParticipant = Convert.ToString(e.Value);
                        // Unless ignoreAjoutNom is set, the new name and its row index are passed
                        // to addStringToDgvEmail.
                        if (!ignoreAjoutNom) addStringToDgvEmail(e.RowIndex, part.StrParticipant);
                        break;
                    case "ColCourriel":
                        if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString())) return;

                        e.Value = e.Value.ToString().ToUpper();
                        part.Courriel = Convert.ToString(e.Value);
                        // Unless ignoreAjoutCourriel is set, the new email and its row index are
                        // passed to addStringToDgvNom.
                        if (!ignoreAjoutCourriel) addStringToDgvNom(e.RowIndex, part.Courriel);
                        break;
                }

                // This is the same recomputation as in the delete handler. The button reads
                // send-and-save only while at least one participant has a non-blank email.
                qitmEnregistrer.Title = "Enregistrer";
                if (!Langue.IsAnglais()) qitmEnregistrer.Title = "Enregistrer"; else qitmEnregistrer.Title = "Save";
                qitmEnregistrer.Icon = Properties.Resources.sauvegarder;
                foreach (RendezVousNote.Participant partici in lstParticipants)
                {
                    if (!string.IsNullOrWhiteSpace(partici.Courriel))
                    {
                        if (!Langue.IsAnglais()) qitmEnregistrer.Title = "Envoyer && enregistrer"; else qitmEnregistrer.Title = "Send & save";
                        qitmEnregistrer.Icon = Icon.FromHandle(Properties.Resources.email.GetHicon());
                        break;
                    }
                }

            }
        }

        private void txtRappelUsagers_Validating(object sender, CancelEventArgs e)
        {
            // A blank field leaves lstUsagers as it was.
            if (string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString())) return;

            // The list is rebuilt from the full text on each validation. Entries are split on ';'
            // and blanks are skipped, so 'abc;12;' gives two lookups, each made through
            // GetUsagerIndetermine.
            lstUsagers = new List<Usager>();
            foreach (string participant in txtRappelUsagers.Text.ToString().Split(';'))
            {
                if (string.IsNullOrWhiteSpace(participant))
                {
                    continue;
                }

                Usager usagerRappel = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(participant);

                if (usagerRappel != null)
                {
                    lstUsagers.Add(usagerRappel);
                }
                else
                {
                    // The first entry that resolves to no user shows a warning, refocuses the
                    // field and stops. This leaves lstUsagers holding only the entries resolved
                    // before it and skips updateRappelSurNumero.
                    string msgUser;
                    if (Langue.IsAnglais()) msgUser = "You must enter a valid username or id for the reminder list"; else msgUser = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
                    MessageBox.Show(msgUser, "Attention");
                    txtRappelUsagers.Focus();
                    return;
                }

            }

            // This runs only when every non-blank entry has resolved to a user.
            updateRappelSurNumero();
        }

        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            //Recherche l'usager au niveau de la liste de rappel
            frmRechercheUsagers formRecherche = new frmRechercheUsagers(0, true);
            // The dialog is modal, so its selection is read only after it closes.
            formRecherche.ShowDialog();

            if (formRecherche.LstUsagersSelectionne != null && formRecherche.LstUsagersSelectionne.Count > 0)
            {
                string rappels = string.Empty;
                foreach (Usager usager in formRecherche.LstUsagersSelectionne)
                {
                    // Each selected name gets a trailing ';'. Picking users named A and B appends
                    // 'A;B;' to whatever the field already holds, which matches the separator the
                    // validating handler splits on.
                    rappels += $"{usager.NomUsager};";
                }
                // lstUsagers is replaced by the dialog's selection alone, while the field text
                // keeps any earlier entries.
                lstUsagers = formRecherche.LstUsagersSelectionne;
                rappelClicked = true;
                txtRappelUsagers.Text += rappels;
            }
        }

        private void dgvParticipants_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //Permet d'identifier les autres champs permettant d'actionner l'auto-complete dans le datagrid
            edited = e.Control;

            //cette partie du code permet de vérifier la colonne du datagridview, celle-ci est ensuite utilisée afin d'associer un ensemble de données à l'autocomplétion
            int colIndex = dgvParticipants.CurrentCell.ColumnIndex; //récupère la colonne du datagridview
            // The column is identified by its header text, so autocomplete applies only while the
            // headers read exactly 'Nom' and 'Courriel'.
            string colname = dgvParticipants.Columns[colIndex].HeaderText; //associe le nom de la colonne à une variable
            if (colname.Equals("Nom")) //environnement du datagridview ( Association de l'autocomplétion pour le texte)
            {
                if (e.Control is TextBox tb)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // A new suggestion collection is built each time a name editor is shown, and
                    // add_items fills it.
                    AutoCompleteStringCollection col = new AutoCompleteStringCollection();
                    add_items(col);
                    tb.AutoCompleteCustomSource = col;
                }
            }
            colname = dgvParticipants.Columns[colIndex].HeaderText;
            if (colname.Equals("Courriel"))//autre environnement du datagridview (association de l'autocomplétion pour le courriel)
            {
                if (e.Control is TextBox tb)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // Email cells get their own new collection, which add_items1 fills.
                    AutoCompleteStringCollection col = new AutoCompleteStringCollection();
                    add_items1(col);
                    tb.AutoCompleteCustomSource = col;
                }
            }
        }

        private void chkAllDay_CheckedChanged(object sender, EventArgs e)
        {
            //Action pour activer ou désactivier les éléments sur l'interface selon les valeurs de la check box item all day
            if (chkAllDay.Checked)
            {
                // Both time editors are locked while the appointment is marked all day.
                timeEditRV.Enabled = false;
                timeEditRVfin.Enabled = false;
            }
            else
            {
                timeEditRV.Enabled = true;
                timeEditRVfin.Enabled = true;
            }

            // When an existing note is being edited and dateHeureModifie is set, the status is
            // forced to index 1 and the combo is locked, the same way the date and time handlers
            // do it.
            if (noteEnCours != null && dateHeureModifie)
            {
                cmbStatut.SelectedIndex = 1;
                cmbStatut.Enabled = false;
            }
        }

        private void dtpDateDeReport_DateValide(object sender, EventArgs e)
        {
            //Action pour s'assurer que la date de la fin du rendez-vous soit plus grande ou égale à la date de début du rendez-vous
            if (dtpDateReportFin.Date.Date < dtpDateDeReport.Date.Date)
            {
                // Moving the start past the end pulls the end date along without a message. For
                // example, a start on the 12th with an end on the 10th sets the end to the 12th.
                dtpDateReportFin.Date = dtpDateDeReport.Date;
            }

            //Action pour vérifier si la date a été modifié, Si oui passer la cmbStatut à modifier
            if (noteEnCours != null && dtpDateDeReport.Date.Date != lstRv[0].DateHeure.Date)
            {
                // The start date is compared with the first entry of lstRv, so lstRv must hold at
                // least one entry whenever noteEnCours is set. Any difference forces status index
                // 1 and locks the combo.
                cmbStatut.SelectedIndex = 1;
                cmbStatut.Enabled = false;
            }
        }

        private void dtpDateReportFin_DateValide(object sender, EventArgs e)
        {
            //Action pour s'assurer que la date de la fin du rendez-vous soit plus grande ou égale à la date de début du rendez-vous
            if (dtpDateReportFin.Date.Date < dtpDateDeReport.Date.Date)
            {
                // Unlike the start handler, this one refuses an end date before the start with a
                // warning and resets it to the start date.
                string msgErreur;
                if (Langue.IsAnglais()) msgErreur = "You cannot select an end time that is less than the start time"; else msgErreur = "Vous ne pouvez pas sélectionner une date de fin inférieur à la date de début";
                MessageBox.Show(msgErreur, "Attention");
                dtpDateReportFin.Date = dtpDateDeReport.Date;
            }

            //Action pour vérifier si la date a été modifié, Si oui passer la cmbStatut à modifier
            else if (noteEnCours != null && dtpDateReportFin.Date.Date != lstRv[lstRv.Count - 1].DateHeureFin.Date)
            {
                // Because of the else, a reset end date never changes the status. Otherwise the
                // end date is compared with the last entry of lstRv.
                cmbStatut.SelectedIndex = 1;
                cmbStatut.Enabled = false;
            }
        }

        //Methode qui permet d'annuler le rendez-vous
        private void qitmAnnule_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string emailAenvoyer;
            // This is always true here, so each occurrence's schedule detail row is updated.
            bool majHoraireDetail = true;

            string cptMsg = default;
            if (Langue.IsAnglais()) cptMsg = "Would you like to cancel this appointment? "; else cptMsg = "Désirez-vous annuler ce rendez-vous? ";
            // Answering No returns before any record or email is touched.
            if (MessageBox.Show(cptMsg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            emailAenvoyer = string.Empty;

            // Each occurrence and its schedule detail row, when one exists, get the type-entity id
            // that matches the cancelled numbering.
            foreach (InstallationOccurence occ in lstOcc)
            {
                //met à jour le statut dans l'occurence
                occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation((int)TypeEntite.Numerotation.annule);
                occ.UpdateStatut();

                //met à jour le statut du rdv dans la table horairedetail
                if (majHoraireDetail)
                {
                    HoraireDetail horaireDetail = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                    if (horaireDetail != null)
                    {
                        horaireDetail.IdStatut = occ.Statut;
                        horaireDetail.Update();
                    }
                }
            }

            foreach (RendezVousNote noteRv in lstRv)
            {
                //met à jour le statut du rdv dans la table occurencenote
                noteRv.Statut = RendezVousNote.StatutRV.annule;
                // The reminder delay is parsed from the combo exactly as in the completion
                // handler.
                noteRv.RappelTemps = (RendezVousNote.TempsRappel)Convert.ToInt32(cmbRappel.SelectedValue.ToString().Trim());
                //met à jour le rappel
                noteRv.Update();
            }
            // A blank comment keeps the existing note body, which is upper-cased either way.
            if (!string.IsNullOrEmpty(txtCommentaire.Text.ToString()))
            {
                noteEnCours.Corps = txtCommentaire.Text.ToString();
            }
            noteEnCours.Corps = noteEnCours.Corps.ToUpper();
            noteEnCours.Date = DateTime.Now;
            noteEnCours.Statut = true;
            noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.annule;
            noteEnCours.Update();

            // The note's reminders are deleted through a reminder object that carries only the
            // note id.
            RendezVousNote.Rappel rappel = new RendezVousNote.Rappel(noteEnCours.IdNote, 0, null);
            rappel.Delete();

            // The mail platform defaults to usager. When the first stored entry is not blank, the
            // second entry is parsed into the enum, and a failed parse resets it to the enum's
            // zero value.
            PlatformeCourriel platformeCourriel = PlatformeCourriel.usager;
            string[] emetteurSav = Methodes.LireFichierCourriel();

            if (!string.IsNullOrWhiteSpace(emetteurSav[0]))
            {
                Enum.TryParse(emetteurSav[1], out platformeCourriel);
            }

            // Only the Thunderbird, eM Client and Outlook 365 platforms lead to any notification.
            // With any other platform, the records are updated and the form closes.
            if (platformeCourriel == PlatformeCourriel.thunderbird || platformeCourriel == PlatformeCourriel.eMClient)
            {
                if (Langue.IsAnglais())
                {
                    emailAenvoyer = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() + " is canceled";
                }
                else
                {
                    emailAenvoyer = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() + " est annulé";
                }

                // One background task is started for each participant with a non-blank email. The
                // subject ends with the company name for a company client, or with the first and
                // last name otherwise, and the tasks are not awaited.
                foreach (RendezVousNote.Participant part in lstParticipants)
                {
                    if (!string.IsNullOrWhiteSpace(part.Courriel))
                    {
                        if (Langue.IsAnglais())
                        {
                            Task.Run(() => Methodes.EnvoyerCourrielAutomatique(part.Courriel, "Appointment canceled- " + (clientEnCours.TypeDeClient == TypeClient.compagnie ? clientEnCours.Nom : clientEnCours.Prenom + " " + clientEnCours.Nom), emailAenvoyer, false, false, false));
                        }
                        else
                        {
                            Task.Run(() => Methodes.EnvoyerCourrielAutomatique(part.Courriel, "Rendez-vous annulé- " + (clientEnCours.TypeDeClient == TypeClient.compagnie ? clientEnCours.Nom : clientEnCours.Prenom + " " + clientEnCours.Nom), emailAenvoyer, false, false, false));
                        }
                    }
                }

                int idUsagerNoteAIIncrementer = noteEnCours.IdUsager;

                // lstOcc must hold at least one occurrence. For a transaction activity its
                // assignment supplies the seller; otherwise the activity's own user is taken.
                InstallationAssignation assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(lstOcc[0].IdAssignation);
                int idUsagerAssignation = ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction ? assignation.IdUsagerVendeur : ActiviteEnCours.IdUsager;
                // A follow-up is created only when the current user is neither the note's owner
                // nor the assigned user, and UsagerEstDansEquipe returns false for both ids.
                if (Auth.Usager.Id != noteEnCours.IdUsager && !Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(noteEnCours.IdUsager) && Auth.Usager.Id != idUsagerAssignation && !Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(idUsagerAssignation))
                {
                    // The French text is built first and replaced entirely when the interface is
                    // in English.
                    string suiviMsg = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() + " a été annulé par " + Auth.Usager.NomUsager;
                    suiviMsg += ", veuillez le mettre à jour dans votre calendrier de messagerie";
                    if (Langue.IsAnglais())
                    {
                        suiviMsg = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() + " has been canceled by " + Auth.Usager.NomUsager;
                        suiviMsg += ", please update it in your email calendar";
                    }

                    creerSuiviSurRDVModifieParAutreUsager(suiviMsg, idUsagerAssignation);
                }

            }
            else if (platformeCourriel == PlatformeCourriel.outlook365)
            {
                int idUsagerNoteAIIncrementer = noteEnCours.IdUsager;
                InstallationAssignation assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(lstOcc[0].IdAssignation);
                // The assigned user is chosen the same way as in the Thunderbird branch.
                int idUsagerAssignation = ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction ? assignation.IdUsagerVendeur : ActiviteEnCours.IdUsager;
                if (Auth.Usager.Id != noteEnCours.IdUsager && !Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(noteEnCours.IdUsager) && Auth.Usager.Id != idUsagerAssignation && !Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(idUsagerAssignation))
                {
                    string suiviMsg = "Votre rendez-vous du " + lstRv[0].DateHeure.ToShortDateString() + " a été annulé par " + Auth.Usager.NomUsager;
                    // The request to update the Outlook calendar is added only when the first
                    // entry has a stored Outlook EntryID.
                    if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID)) suiviMsg += ", veuillez le mettre à jour dans votre calendrier Outlook";
                    if (Langue.IsAnglais())
                    {
                        suiviMsg = "Your appointment from " + lstRv[0].DateHeure.ToShortDateString() + " has been canceled by " + Auth.Usager.NomUsager;
                        if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID)) suiviMsg += ", please update it in your Outlook calendar";
                    }

                    creerSuiviSurRDVModifieParAutreUsager(suiviMsg, idUsagerAssignation);
                }
                else
                {
                    // When the current user is the owner or the assigned user, or a team check
                    // succeeds, the Outlook item is cancelled in a background task instead. The
                    // form closes without waiting for that task.
                    Task.Run(() =>
                    {
                        Microsoft.Office.Interop.Outlook.Application myOutLook = null;
                        try
                        {
                            //initialise la connexion avec Outlook
                            myOutLook = new Microsoft.Office.Interop.Outlook.Application();
                        }
                        catch
                        {
                            string msgNoOutlook = string.Empty;
                            if (Langue.IsAnglais()) msgNoOutlook = "The appointment will not be updated in your Outlook calendar"; else msgNoOutlook = "Le rendez-vous ne sera pas mis à jour dans votre calendrier Outlook";
                            // If Outlook cannot be started, the user is warned and the calendar
                            // scan is skipped.
                            MessageBox.Show(msgNoOutlook, "Attention");
                        }

                        if (myOutLook != null)
                        {
                            Microsoft.Office.Interop.Outlook.AppointmentItem myAppointment = myOutLook.CreateItem(Outlook.OlItemType.olAppointmentItem) as Outlook.AppointmentItem;
                            Microsoft.Office.Interop.Outlook.MAPIFolder FolderCalendar = myOutLook.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
                            // IncludeRecurrences makes the scan cover recurring occurrences as
                            // well.
                            FolderCalendar.Items.IncludeRecurrences = true;

                            foreach (Microsoft.Office.Interop.Outlook.AppointmentItem newRv in FolderCalendar.Items)
                            {
                                // Only items whose EntryID equals the first entry's stored EntryID
                                // are touched. With no stored EntryID, nothing matches.
                                if (!string.IsNullOrWhiteSpace(lstRv[0].EntryID) && newRv.EntryID == lstRv[0].EntryID)
                                {
                                    try
                                    {
                                        //Indique que le rendez-vous à été annulé dans outlook
                                        newRv.MeetingStatus = Outlook.OlMeetingStatus.olMeetingCanceled;
                                        // The matching item is marked as cancelled, sent through
                                        // item and then deleted from the calendar. Any exception
                                        // along the way is reported in a message box.
                                        item.Item = newRv;
                                        item.Send();

                                        //Supprime le rendez-vous dans outlook
                                        newRv.Delete();
                                    }
                                    catch (System.Exception ex)
                                    {
                                        string msgErreur = string.Empty;
                                        string erreurMsg = string.Empty;
                                        if (!string.IsNullOrWhiteSpace(ex.Message)) erreurMsg = ex.Message;
                                        // Only the French message appends the stack trace and the
                                        // exception text.
                                        if (Langue.IsAnglais()) msgErreur = "The appointment could not be removed from your outlook calendar"; else msgErreur = "Le rendez-vous n'a pas pu être supprimé de votre calendrier outlook. " + Environment.NewLine + Environment.NewLine + ex.StackTrace + Environment.NewLine + erreurMsg;
                                        MessageBox.Show(msgErreur, "Attention");
                                    }
                                }
                            }
                        }
                    });
                }
            }

            // Close runs right after the background tasks are started, whatever their outcome.
            Close();
        }

        //Methode qui permet d'ajuster la date et l'heure de début et de fin d'un rendez-vous
        private void timeEditRV_EditValueChanged(object sender, EventArgs e)
        {
            int time = timeEditRV.Time.Hour;
            int timeMinute = timeEditRV.Time.Minute;

            //Action pour vérifier si la date a été modifié, Si oui passer la cmbStatut à modifier
            if (noteEnCours != null && (time != lstRv[0].DateHeure.Hour || timeMinute != lstRv[0].DateHeure.Minute))
            {
                // A start time whose hour or minute differs from the first stored entry forces
                // status index 1 and locks the combo.
                cmbStatut.SelectedIndex = 1;
                cmbStatut.Enabled = false;
            }


            int timeFin = timeEditRVfin.Time.Hour;
            int timefinMinute = timeEditRVfin.Time.Minute;
            DateTime dt = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month, dtpDateDeReport.Date.Day, time, timeMinute, 0); ;
            DateTime dtfin = new DateTime(dtpDateReportFin.Date.Year, dtpDateReportFin.Date.Month, dtpDateReportFin.Date.Day, timeFin, timefinMinute, 0); ;
            int comparison = System.TimeSpan.Compare(dt.TimeOfDay, dtfin.TimeOfDay);
            // When both dates are the same day and the start is later than the end, the end moves
            // to one hour after the start. For example, a start of 14:30 with an end of 13:00
            // gives an end of 15:30. Equal times are left alone.
            if (comparison == 1 && dtpDateDeReport.Date.Date == dtpDateReportFin.Date.Date)
            {
                dtfin = dt.AddHours(1);
                timeEditRVfin.EditValue = dtfin.ToShortTimeString();
            }

        }

        private void timeEditRVfin_EditValueChanged(object sender, EventArgs e)
        {
            int time = timeEditRV.Time.Hour;
            int timeMinute = timeEditRV.Time.Minute;
            int timeFin = timeEditRVfin.Time.Hour;
            int timefinMinute = timeEditRVfin.Time.Minute;

            //Action pour vérifier si la date a été modifié, Si oui passer la cmbStatut à modifier
            if (noteEnCours != null && (timeFin != lstRv[lstRv.Count - 1].DateHeureFin.Hour || timefinMinute != lstRv[lstRv.Count - 1].DateHeureFin.Minute))
            {
                // An end time whose hour or minute differs from the last stored entry's end forces
                // status index 1.
                cmbStatut.SelectedIndex = 1;
                cmbStatut.Enabled = false;
            }

            DateTime dt = new DateTime(dtpDateDeReport.Date.Year, dtpDateDeReport.Date.Month, dtpDateDeReport.Date.Day, time, timeMinute, 0); ;
            DateTime dtfin = new DateTime(dtpDateReportFin.Date.Year, dtpDateReportFin.Date.Month, dtpDateReportFin.Date.Day, timeFin, timefinMinute, 0); ;
            int comparison = System.TimeSpan.Compare(dt.TimeOfDay, dtfin.TimeOfDay);
            // On the same day, an end earlier than the start pulls the start to one hour before
            // the end. For example, an end of 09:00 with a start of 10:15 gives a start of 08:00.
            if (comparison == 1 && dtpDateDeReport.Date.Date == dtpDateReportFin.Date.Date)
            {
                dt = dtfin.AddHours(-1);
                timeEditRV.EditValue = dt.ToShortTimeString();
            }
        }

        //Methode qui permet de rechercher un fournisseur au niveau du rendez-vous
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            // The start date must be filled in, because the search dialog receives it.
            if (string.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text))
            {
                string msgDate;
                if (Langue.IsAnglais()) msgDate = "You must select the appointment start time"; else msgDate = "Vous devez sélectionner la date de début du rendez-vous";
                MessageBox.Show(msgDate, "Attention");
            }
            else
            {
                //Recherche le fournisseur selon la date de debut du rendez-vous
                frmRechercheFournService2 formRecherche = new frmRechercheFournService2(true, dtpDateDeReport.Date, true, frmRechercheFournService2.AppelerPar.autre);
                formRecherche.ShowDialog();

                if (formRecherche.LstFournSelectionne != null && formRecherche.LstFournSelectionne.Count > 0)
                {
                    string fourns = string.Empty;
                    foreach (Fournisseur fourn in formRecherche.LstFournSelectionne)
                    {
                        // Selected suppliers become 'n1;n2;' with a trailing ';', the format that
                        // txtFourn_Validating splits on.
                        fourns += $"{fourn.Numero};";
                    }

                    txtFourn.Text = fourns;
                    txtFourn.Modified = true;
                    // The validating handler is called directly with null arguments, which works
                    // because it uses neither. It rebuilds lstFourns from the new text.
                    txtFourn_Validating(null, null);
                }
            }
        }

        private void txtFourn_Validating(object sender, CancelEventArgs e)
        {
            // Modified is set on every call, including when the field is blank.
            txtFourn.Modified = true;
            if (string.IsNullOrWhiteSpace(txtFourn.Text))
            {
                // A blank field empties lstFourns.
                lstFourns = new List<Fournisseur>();
            }
            else
            {
                lstFourns = new List<Fournisseur>();
                foreach (string fourn in txtFourn.Text.Trim().Split(';'))
                {
                    if (string.IsNullOrWhiteSpace(fourn))
                    {
                        continue;
                    }

                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fourn);

                    // Each non-blank number is looked up. The first unknown one shows a warning,
                    // refocuses the field and returns, leaving lstFourns with only the suppliers
                    // found before it and the text unchanged.
                    if (fournisseur != null) lstFourns.Add(fournisseur);
                    else
                    {
                        string msgValide;
                        if (Langue.IsAnglais()) msgValide = "You must select a valid provider"; else msgValide = "Vous devez choisir un fournisseur valide";
                        MessageBox.Show(msgValide, "Attention");
                        txtFourn.Focus();
                        return;
                    }
                }

                if (lstFourns.Count == 1)
                {
                    // A single supplier is shown as its bare number with no ';'; for example,
                    // '123;' becomes '123'.
                    txtFourn.Text = lstFourns[0].Numero;
                }
                else if (lstFourns.Count > 1)
                {
                    // Several suppliers are rewritten as 'n1;n2;' in lookup order, and duplicates
                    // are kept.
                    string fourns = string.Empty;
                    string noms = string.Empty;
                    foreach (Fournisseur fourn in lstFourns)
                    {
                        fourns += $"{fourn.Numero};";
                        noms += $"{(!string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom)};";
                    }

                    txtFourn.Text = fourns;

                }
            }

        }
    }
}
