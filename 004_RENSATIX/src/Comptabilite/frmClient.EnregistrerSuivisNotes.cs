/*
 * Saves a follow-up or note for the client shown in frmClient, once EnregistrerClient(false)
 * reports success. It checks the chosen status, category, follow-up date, reminder users and
 * destination user, then takes one of two paths. One path updates the note already being edited
 * (noteEnCours); the other creates a new note, creating the activity first when none matches. Both
 * paths then refresh the activity's summary fields from its notes and write reminders and
 * attachments. They reset the editors and shared state (currentStatut, currentCategory,
 * completeClicked, noteEnCours and the per-category flag arrays) and reload the notes table, while
 * most failed checks show a bilingual message through Langue.IsAnglais and stop without writing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.IO;
using DevExpress.XtraGrid;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraBars;
using RENSATIX.Entites;
using DevExpress.XtraGrid.Columns;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using DevExpress.Utils.TouchUI;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Base;
using Syncfusion.Tools.Windows;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        /// <summary>
        /// Runs the whole save in one pass. Every early return leaves the editors as they are, so
        /// the user can correct the input and click again. Only a save that reaches the end of
        /// either path resets currentStatut, currentCategory, completeClicked, noteEnCours and the
        /// flag arrays.
        /// </summary>
        private void qitmEnregistrerSuivisNotes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Nothing below runs until devExpressComponentsInitialized is true, so a click before
            // then does nothing at all.
            if (!devExpressComponentsInitialized) return;
            // When PJnoteEnCours is set, the attachment links and stringPJ are discarded and the
            // ribbon holding them is hidden. As a result, the attachment loops later in this
            // method find no links, and the empty-message fallback to stringPJ has nothing to use.
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            // The note logic runs only when EnregistrerClient(false) returns true; otherwise the
            // click ends here with nothing written for the note.
            if (EnregistrerClient(false))
            {
                string message = null;
                // message keeps the trimmed text as it stood at click time and stays null when the
                // editor holds no value; the new-note path may later replace it with stringPJ.
                if (txtMessageNote.EditValue != null) message = txtMessageNote.EditValue.ToString().Trim();

                // Si statut = select, je permet de le changer si j'ai changé le statut en clicquant après avoir rentré un message
                if (currentStatut == -1 && changeStatut)
                {
                    changeStatut = false;
                }

                // Si le statut = select, que la catégorie != Lead & != note, alors on change de statut
                if (currentStatut == -1 && currentCategory != (int)Activite.Category.nouveauLead && currentCategory != (int)Activite.Category.note)
                {
                    changeStatut = true;
                    ChangeStatus();
                    return;
                }

                DateTime? dateSuivi = null;
                // An empty string in the date editor counts as no date. The reset at the end of
                // each save stores an empty string there rather than null, so this check must
                // cover both.
                if (dtpDateRappelSuivisNotes.EditValue != null && dtpDateRappelSuivisNotes.EditValue.ToString() != "") dateSuivi = (DateTime?)dtpDateRappelSuivisNotes.EditValue;


                // Si les suivis sont arriérés ou à venir (surement plus besoin de date) et qu'on a pas de date on force the choix
                if ((currentStatut == (int)Activite.Status.migrationarriere || currentStatut == (int)Activite.Status.prioritaire || currentStatut == (int)Activite.Status.arriereprospection || currentStatut == (int)Activite.Status.migrationavenir || currentStatut == (int)Activite.Status.avenircontact || currentStatut == (int)Activite.Status.avenirprospection || currentStatut == (int)Activite.Status.avenir) && !dateSuivi.HasValue)
                {
                    string messagBoxText;
                    if (Langue.IsAnglais()) messagBoxText = "You must specify a follow-up date"; else messagBoxText = "Vous devez spécifier une date de suivi";
                    MessageBox.Show(messagBoxText, "Attention");
                    dateChangeOnpop = true;
                    ChangeDate();
                }
                // Si le statut = no et qu'il y a une date de suivi on force a changer le statut
                else if (dateSuivi.HasValue && currentStatut == (int)Activite.Status.nonSpecifie)
                {
                    string messagBoxText;
                    if (Langue.IsAnglais()) messagBoxText = "You must specify another status or clear the follow-up date field"; else messagBoxText = "Vous devez spécifier un autre statut ou vider le champ de la date de suivi";
                    MessageBox.Show(messagBoxText, "Attention");
                }
                else
                {
                    //on force à une seule personne si pas de date
                    if (!dateSuivi.HasValue)
                    {
                        // Without a date no reminder can be computed, so lstUsagers is emptied. In
                        // the existing-note path this also skips the reminder Delete, which runs
                        // only when the list is not empty.
                        lstUsagers.Clear();
                    }

                    //verification de la liste de rappel
                    if (!string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
                    {
                        // The reminder list is a semicolon-separated string of user names or ids,
                        // and each non-blank entry must resolve through GetUsagerIndetermine. For
                        // example, 'ABC;;12' checks 'ABC' and '12' and skips the empty middle
                        // entry. This loop only validates; it adds nothing to lstUsagers.
                        foreach (string s in barRappelUsagers.EditValue.ToString().Split(';'))
                        {
                            if (string.IsNullOrWhiteSpace(s))
                            {
                                continue;
                            }
                            Usager utilis = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(s);
                            // The first entry that does not resolve stops the save with a message,
                            // before anything for the note has been written.
                            if (utilis == null)
                            {
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "You must enter a valid username or id for the reminder list"; else messagBoxText = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
                                MessageBox.Show(messagBoxText, "Attention");
                                return;
                            }
                        }
                    }

                    // utilUsager stays null when the destination field is blank. When it resolves,
                    // it becomes IdUsagerDestination on a newly inserted note.
                    Usager utilUsager = null;
                    // An exception thrown by the destination lookup is caught and ignored, so the
                    // save goes on with utilUsager still null. A lookup that simply returns null
                    // stops the save with a message instead.
                    try
                    {
                        //verification de l'usager de destination
                        if (!string.IsNullOrWhiteSpace((string)barUsagerDestination.EditValue))
                        {
                            utilUsager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine((string)barUsagerDestination.EditValue);
                            if (utilUsager == null)
                            {
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "The intended user entered is not valid"; else messagBoxText = "L'usager de destination saisi est invalide";
                                MessageBox.Show(messagBoxText, "Attention");
                                return;
                            }
                        }
                    }
                    catch { }

                    //si note exist déjà
                    if (noteEnCours != null && currentCategory != (int)Activite.Category.nouveauLead)
                    {
                        //si pas d'activité on ne devrait pas cliquer enregistrer
                        if (ActiviteEnCours == null) return;

                        // Editing an existing note is limited to its author. When Auth.Usager.Id
                        // differs from the note's IdUsager, a message is shown, nothing is
                        // written, and the editors are not reset.
                        if (noteEnCours.IdUsager != Auth.Usager.Id)
                        {
                            string messagBoxText;
                            if (Langue.IsAnglais()) messagBoxText = "Only the user of this note can make changes"; else messagBoxText = "Seul l'usager de cette note peut apporter des modifications";
                            MessageBox.Show(messagBoxText, "Attention");
                        }
                        else
                        {
                            // Si statut != select & note existante on reset les valeurs pour le status
                            if ((currentStatut == (int)Activite.Status.complete || currentStatut == (int)Activite.Status.annule) && currentCategory != (int)Activite.Category.rencontre)
                            {
                                // Completed or cancelled notes keep no follow-up date, except in
                                // the rencontre category, which keeps its date. Dropping it here
                                // also means the dated reminder loop further down inserts nothing
                                // for this save.
                                dateSuivi = null;
                            }

                            // These two cases read the date editor, not dateSuivi. A date with no
                            // reminder users makes the current user the only recipient; a date
                            // with reminder users appends the current user to lstUsagers. For a
                            // complete or cancelled note, the list can be non-empty while
                            // dateSuivi is null, so existing reminders get deleted and no dated
                            // ones are inserted.
                            if (dtpDateRappelSuivisNotes.EditValue != null && !string.IsNullOrWhiteSpace(dtpDateRappelSuivisNotes.EditValue.ToString()) && string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
                            {
                                lstUsagers = new List<Usager>();
                                lstUsagers.Add(Auth.Usager);
                            }
                            else if (dtpDateRappelSuivisNotes.EditValue != null && !string.IsNullOrWhiteSpace(dtpDateRappelSuivisNotes.EditValue.ToString()) && !string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
                            {
                                lstUsagers.Add(Auth.Usager);
                            }

                            // The comparison is with today at midnight, so today's date is
                            // accepted and any earlier day is refused without saving.
                            if (dateSuivi != null && dateSuivi < DateTime.Now.Date)
                            {
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "You cannot select a date that is less than the current date"; else messagBoxText = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";
                                MessageBox.Show(messagBoxText, "Attention");
                                return;
                            }

                            // Si on prend la possibilité de changer le statut
                            if ((((noteEnCours.StatutNote == Activite.Status.complete) && currentStatut == (int)Activite.Status.complete) || ((noteEnCours.StatutNote == Activite.Status.annule) && currentStatut == (int)Activite.Status.annule) || (noteEnCours.StatutNote == Activite.Status.prioritaire && currentStatut == (int)Activite.Status.prioritaire)) && currentCategory != (int)Activite.Category.rencontre && currentCategory != (int)Activite.Category.note)
                            {
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "Would you like to change the status? "; else messagBoxText = "Voulez-vous changer le statut?";
                                if (MessageBox.Show(messagBoxText, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    changeStatut = true;
                                    ChangeStatus();
                                    return;
                                }
                            }
                            // An automatic note (noteAuto) that stays open without a date prompts
                            // for a call date. Yes only stops the save so a date can be picked; No
                            // saves without one.
                            if (currentCategory == (int)Activite.Category.noteAuto && dateSuivi.HasValue == false && (currentStatut != (int)Activite.Status.complete && (currentStatut != (int)Activite.Status.annule)))
                            {
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "Would you like to select a call date? "; else messagBoxText = "Voulez-vous spécifier une date d'appel?";
                                if (MessageBox.Show(messagBoxText, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    return;
                                }
                            }

                            //sauvegarde le changement une fois complété
                            //Dans statut, le fait de complete ajoute une note de changement de statut
                            if (currentStatut == (int)Activite.Status.complete)
                            {
                                noteEnCours.Statut = true;
                            }
                            else
                            {
                                noteEnCours.Statut = false;
                            }
                            // The note takes the chosen status, date and category and is written
                            // back first. The note lookups that refresh the activity then run
                            // after this write.
                            noteEnCours.StatutNote = (Activite.Status)currentStatut;
                            noteEnCours.DateNote = dateSuivi;
                            noteEnCours.CategoryNote = (Activite.Category)currentCategory;
                            noteEnCours.Update(null, null, true);

                            //sauvegarde les modifs du'activité
                            ActiviteEnCours.DateModification = DateTime.Now;

                            // The activity's summary fields (status, due date, details, note id,
                            // category) are copied from the note returned by
                            // GetProchaineNoteParIdActivite. For an activiteGenerales activity,
                            // the owner follows that note: its destination user when
                            // IdUsagerDestination is above zero, otherwise its author. For
                            // example, destination 0 and author 15 give owner 15.
                            Note noteProperties = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(ActiviteEnCours.IdActivite);
                            if (currentCategory != (int)Activite.Category.rencontre && noteProperties != null)
                            {
                                ActiviteEnCours.Statut = noteProperties.StatutNote;
                                ActiviteEnCours.DateDu = noteProperties.DateNote;
                                ActiviteEnCours.Details_note = noteProperties.Corps;
                                ActiviteEnCours.IdNote = noteProperties.IdNote;
                                ActiviteEnCours.Categorie = noteProperties.CategoryNote;
                                if (ActiviteEnCours.TypeAct == Activite.TypeActivite.activiteGenerales)
                                {
                                    ActiviteEnCours.IdUsager = noteProperties.IdUsagerDestination > 0 ? noteProperties.IdUsagerDestination : noteProperties.IdUsager;
                                }
                            }
                            else
                            {
                                // With the rencontre category, or when no note is returned, the
                                // activity is marked complete with no due date. Its details, note
                                // id and category then come from GetLastNoteParIdActivite instead.
                                ActiviteEnCours.Statut = Activite.Status.complete;
                                ActiviteEnCours.DateDu = null;
                                Note lastNote = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite);
                                ActiviteEnCours.Details_note = lastNote.Corps;
                                ActiviteEnCours.IdNote = lastNote.IdNote;
                                ActiviteEnCours.Categorie = lastNote.CategoryNote;
                                if (ActiviteEnCours.TypeAct == Activite.TypeActivite.activiteGenerales)
                                {
                                    ActiviteEnCours.IdUsager = lastNote.IdUsagerDestination > 0 ? lastNote.IdUsagerDestination : lastNote.IdUsager;
                                }
                            }
                            ActiviteEnCours.DateModification = DateTime.Now;
                            // The activity is written once all its fields are set. The owner check
                            // for the extra reminder below reads the IdUsager and DateDu set just
                            // above.
                            ActiviteEnCours.Update(null, null, true);

                            //ajoute le rappel si usagers spécifié
                            Note noteRappel = noteEnCours;
                            // Delete is called on a reminder built from the note id alone, with
                            // user 0 and no date. It runs only when lstUsagers holds at least one
                            // user, and before the per-user reminders are written.
                            Note.Rappel rappel = new Note.Rappel(noteRappel.IdNote, 0, null);
                            if (lstUsagers.Count > 0) rappel.Delete();
                            // When users are listed for reminders but no lead time is chosen, the
                            // lead time defaults to RappelToString(RappelJours.memejour), so the
                            // loop below still has an entry to map.
                            if (String.IsNullOrWhiteSpace(barRappel.EditValue.ToString()) && !String.IsNullOrWhiteSpace(barRappelUsagers.EditValue.ToString()))
                            {
                                barRappel.EditValue = RappelToString(RappelJours.memejour);
                            }

                            // One dated reminder per user in lstUsagers, written only when both a
                            // follow-up date and a lead time are present.
                            foreach (Usager utilisateur in lstUsagers)
                            {
                                if (dateSuivi.HasValue && barRappel.EditValue != null && !String.IsNullOrWhiteSpace(barRappel.EditValue.ToString()))
                                {
                                    object selectedItem = barRappel.EditValue;
                                    // The combo entry is matched by position: its index in
                                    // repositoryItemComboBox6.Items picks the RappelJours value at
                                    // the same position in Enum.GetValues order. If the matched
                                    // value is 2 and the follow-up falls on a Friday, the reminder
                                    // is dated the Wednesday before. If the entry is not in the
                                    // list, IndexOf gives -1, no position matches and value stays
                                    // 0, so the reminder falls on the follow-up day.
                                    int selectedindex = this.repositoryItemComboBox6.Items.IndexOf(selectedItem);
                                    int value = 0;
                                    int i = 0;
                                    foreach (RappelJours item in Enum.GetValues(typeof(RappelJours)))
                                    {
                                        if (i == selectedindex)
                                        {
                                            value = (int)item;
                                            break;
                                        }
                                        i++;
                                    }
                                    // Subtracting value days with AddDays keeps the time of day
                                    // from dateSuivi; only the day moves. DeleteAvecUsager runs on
                                    // the same note and user before each Insert.
                                    Note.Rappel noteRappelAvecDate = new Note.Rappel(noteRappel.IdNote, utilisateur.Id, dateSuivi.Value.AddDays(value * -1));
                                    noteRappelAvecDate.DeleteAvecUsager();
                                    noteRappelAvecDate.Insert();
                                }
                            }

                            // Ajoute un suivi quand on est un autre usager que l'usager actif et pas niveau rendez-vous
                            if (Auth.Usager.Id != ActiviteEnCours.IdUsager && currentType != (int)Activite.TypeActivite.activiteGenerales)
                            {
                                // DateDu sert de redirection sur current note si nulle ona pas de redirection
                                if (ActiviteEnCours.DateDu == null)
                                {
                                    // Only a lead activity with no due date gets one here. Both
                                    // the activity and the note are stamped with the current time
                                    // and written again, so they match the owner's reminder
                                    // created next, which is also dated now.
                                    if (ActiviteEnCours.Categorie == Activite.Category.nouveauLead)
                                    {
                                        ActiviteEnCours.DateDu = DateTime.Now;

                                        noteEnCours.DateNote = DateTime.Now;

                                        ActiviteEnCours.Update(null, null, true);
                                        noteEnCours.Update(null, null, true);
                                    }
                                    // This branch runs when the signed-in user is not the
                                    // activity's owner and the type is not activiteGenerales. With
                                    // no due date, the owner's reminder is dated now.
                                    Note.Rappel noteRappelAvecAutreUsager = new Note.Rappel(noteRappel.IdNote, ActiviteEnCours.IdUsager, DateTime.Now);
                                    noteRappelAvecAutreUsager.DeleteAvecUsager();
                                    noteRappelAvecAutreUsager.Insert();
                                }
                                else
                                {
                                    // Otherwise the owner's reminder uses the activity's due date,
                                    // which came from the note summary copied just before.
                                    Note.Rappel noteRappelAvecAutreUsager = new Note.Rappel(noteRappel.IdNote, ActiviteEnCours.IdUsager, ActiviteEnCours.DateDu);
                                    noteRappelAvecAutreUsager.DeleteAvecUsager();
                                    noteRappelAvecAutreUsager.Insert();
                                }
                            }

                            // A link whose Tag holds a Note.PieceJointe is an attachment already
                            // stored, and it is skipped. Any other Tag is taken as a file path
                            // chosen by the user, read whole into memory, and inserted against the
                            // edited note with the link caption as its name.
                            foreach (BarSubItemLink itemLink in pgeGroupPiecesJointeNotes.ItemLinks)
                            {
                                try
                                {
                                    if (itemLink.Item.Tag.GetType() == typeof(Note.PieceJointe))
                                    {
                                        //Certaines notes on déja des pièce jointe, il faut les ignorer
                                        //Si le tag est de type string ce n'est pas dans la DB car il est nouveau (on a choisi le fichier)
                                        continue;
                                    }
                                    // FileInfo.Extension includes the leading dot, so a file named
                                    // report.pdf is stored with '.pdf'.
                                    FileInfo fi = new FileInfo((string)itemLink.Item.Tag);
                                    byte[] fichier = File.ReadAllBytes((string)itemLink.Item.Tag);
                                    Note.PieceJointe f = new Note.PieceJointe(0, noteEnCours.IdNote, itemLink.Item.Caption, fichier, fi.Extension);
                                    f.Insert();
                                }
                                catch (Exception ex)
                                {
                                    // A failure on one attachment shows its exception message, and
                                    // the loop moves on to the next link. The note, activity and
                                    // reminder writes before this loop are already done and stay
                                    // in place.
                                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                                }
                            }

                            dgvNotesShow.ClearSelection();

                            //le bool changerActivte est utilisé dans le GridViewPopupShowing
                            //Pour rester à True lorsque qu'on reset la page (Retire le popup edit du choix de la date)
                            changerActivite = true;
                            // An empty string, not null, is stored in the date editor, which is
                            // why the date checks treat an empty string as no date.
                            dtpDateRappelSuivisNotes.EditValue = "";
                            changerActivite = false;
                            barRappel.EditValue = "";
                            barRappelUsagers.EditValue = "";

                            txtMessageNote.ResetText();

                            // -1 is the unselected status that forces a status choice on the next
                            // save for most categories, and barStatut's caption is rebuilt from
                            // it.
                            currentStatut = -1;
                            barStatut.Caption = Activite.TypeStatut((Activite.Status)currentStatut, null);
                            barCategorieSuivi.Caption = Activite.TypeCategory(Activite.Category.suivi, null);
                            // Categories at or above suivi, except rencontre, fall back to suivi.
                            // This relies on the numeric order of Activite.Category values; lower
                            // categories and rencontre are kept for the next entry.
                            if (currentCategory >= (int)Activite.Category.suivi && currentCategory != (int)Activite.Category.rencontre) currentCategory = (int)Activite.Category.suivi;
                            // Reset suppression du message
                            txtMessageNote.ResetText();

                            // completeClicked is cleared so the next new note does not inherit the
                            // forced complete status of the new-note path.
                            completeClicked = false;

                            //retour le NULL pour activité sans suivi
                            noteEnCours = null;

                            //Remet ces champs à zero pour permettre de revenir sur l'activité
                            isFilled = new bool[Activite.GetCategoriesString().Length];
                            // The four per-category flag arrays are reallocated as all false. Each
                            // is sized by the number of category strings and indexed by a
                            // category's integer value, the way the lead check in the new-note
                            // path reads them.
                            activiteAvenir = new bool[Activite.GetCategoriesString().Length];
                            activitePasser = new bool[Activite.GetCategoriesString().Length];
                            activitePresent = new bool[Activite.GetCategoriesString().Length];

                            // The notes table is reloaded last, after every write above.
                            RemplirTblNoteMessage(true);
                        }
                    }
                    else
                    {
                        // The text counts as empty when it is blank or reads MESSAGE in any letter
                        // case. In that case stringPJ, when set, becomes both the editor text and
                        // the message, so a note made only of attachments still has a body.
                        if (string.IsNullOrWhiteSpace(txtMessageNote.Text.Trim()) || txtMessageNote.Text.ToUpper() == "MESSAGE")
                        {
                            if (!string.IsNullOrWhiteSpace(stringPJ))
                            {
                                txtMessageNote.Text = stringPJ;
                                message = stringPJ;
                            }
                        }


                        // Only nouveauLead may be saved with no detail text; every other category
                        // stops here with a message.
                        if ((string.IsNullOrWhiteSpace(txtMessageNote.Text.Trim()) || txtMessageNote.Text.ToUpper() == "MESSAGE") && currentCategory != (int)Activite.Category.nouveauLead)
                        {
                            string messagBoxText;
                            if (Langue.IsAnglais()) messagBoxText = "You must enter details"; else messagBoxText = "Vous devez saisir les détails";
                            MessageBox.Show(messagBoxText, "Attention");
                        }
                        else
                        {
                            // Si le statut = COMPLETE on ajoute pas la date de suivi dans la note
                            if ((currentStatut == (int)Activite.Status.complete || currentStatut == (int)Activite.Status.annule) && currentCategory != (int)Activite.Category.rencontre)
                            {
                                dateSuivi = null;
                            }
                            else if (completeClicked)
                            {
                                dateSuivi = null;
                                currentStatut = (int)Activite.Status.complete;
                            }

                            // On this path, reminder users without a date are refused before
                            // anything is written.
                            if ((dtpDateRappelSuivisNotes.EditValue == null || dtpDateRappelSuivisNotes.EditValue.ToString() == "") && !string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
                            {
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "You must enter a date or clear the remind to users field"; else messagBoxText = "Vous devez spécifiez une date ou vider le champ rappel aux usagers";
                                MessageBox.Show(messagBoxText, "Attention");
                                return;
                            }

                            // Same recipient rule as for an existing note: a date with no users
                            // gives only the current user, and a date with users adds the current
                            // user to lstUsagers.
                            if (dtpDateRappelSuivisNotes.EditValue != null && !string.IsNullOrWhiteSpace(dtpDateRappelSuivisNotes.EditValue.ToString()) && string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
                            {
                                lstUsagers = new List<Usager>();
                                lstUsagers.Add(Auth.Usager);
                            }
                            else if (dtpDateRappelSuivisNotes.EditValue != null && !string.IsNullOrWhiteSpace(dtpDateRappelSuivisNotes.EditValue.ToString()) && !string.IsNullOrWhiteSpace((string)barRappelUsagers.EditValue))
                            {
                                lstUsagers.Add(Auth.Usager);
                            }

                            // When a lead is started with no activity loaded,
                            // NewLeadExistParIdClient allows one lead per client, so a second one
                            // is refused before anything is written.
                            if (currentCategory == (int)Activite.Category.nouveauLead && ActiviteEnCours == null)
                            {
                                if (Singleton.GetInstance.GetDatabase.GetClient.NewLeadExistParIdClient(clientEnCours.IdClient))
                                {
                                    string messagBoxText;
                                    if (Langue.IsAnglais()) messagBoxText = "A new lead already exist for this customer, you cannot create a new one"; else messagBoxText = "Un nouveau lead existe déjà pour ce client, vous ne pouvez pas en créer un nouveau";
                                    MessageBox.Show(messagBoxText, "Attention");
                                    return;
                                }
                            }

                            // idtransaction is the id of the document the activity hangs on. It is
                            // resolved in this order: a transaction reference, then an order
                            // number for boncommande, then the loaded activity's IdTypeActivite,
                            // then a positive currentIdType. If none applies it stays 0, and a
                            // transaction reference with a type other than transaction also leaves
                            // it 0.
                            int idtransaction = 0;
                            try
                            {
                                if (referenceTransaction != 0)
                                {

                                    if (currentType == (int)Activite.TypeActivite.transaction)
                                    {
                                        // An unknown transaction reference clears
                                        // referenceTransaction and barStaticTransaction's caption,
                                        // then stops the save.
                                        if (Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction) != null)
                                        {
                                            idtransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction).IdTransaction;
                                        }
                                        else
                                        {
                                            string messagBoxText;
                                            if (Langue.IsAnglais()) messagBoxText = "You must enter a valid reference"; else messagBoxText = "Vous devez saisir une référence de transaction valide";
                                            MessageBox.Show(messagBoxText, "Attention");
                                            referenceTransaction = 0;
                                            barStaticTransaction.Caption = "";
                                            return;
                                        }
                                    }
                                }
                                else if (!String.IsNullOrWhiteSpace(referenceCommande) && currentType == (int)Activite.TypeActivite.boncommande)
                                {
                                    idtransaction = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(referenceCommande).Id;
                                }
                                else
                                {
                                    // With no reference, a loaded activity keeps its own document
                                    // id; otherwise a positive currentIdType is used.
                                    if (ActiviteEnCours != null)
                                    {
                                        idtransaction = ActiviteEnCours.IdTypeActivite;
                                    }
                                    else if (currentIdType > 0)
                                    {
                                        idtransaction = currentIdType;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Any exception raised in these lookups, including the
                                // order-number lookup, is reported as an invalid reference.
                                // referenceTransaction and its caption are cleared before the save
                                // stops.
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "You must enter a valid reference"; else messagBoxText = "Vous devez saisir une référence de transaction valide";
                                MessageBox.Show(messagBoxText, "Attention");
                                referenceTransaction = 0;
                                barStaticTransaction.Caption = "";
                                return;
                            }

                            // A past date shows a message. Because the rest of the save sits in
                            // the final else, nothing is written even though there is no return
                            // here.
                            if (dateSuivi != null && dateSuivi < DateTime.Now.Date)
                            {
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "You cannot select a date that is less than the current date"; else messagBoxText = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";
                                MessageBox.Show(messagBoxText, "Attention");

                            }
                            else if (currentCategory == (int)Activite.Category.rencontre && currentType == (int)Activite.TypeActivite.appelService)
                            {
                                // A rencontre cannot be created for an appelService activity from
                                // this handler; the message replaces the save.
                                string messagBoxText;
                                if (Langue.IsAnglais()) messagBoxText = "You cannot create a appointment for service calls here"; else messagBoxText = "Vous ne pouvez pas créer un rendez-vous pour les appels de service  ici";
                                MessageBox.Show(messagBoxText, "Attention");
                            }
                            else
                            {
                                // Same call-date prompt as for an existing note, but it is skipped
                                // when completeClicked has forced the note to complete.
                                if (currentCategory == (int)Activite.Category.noteAuto && dateSuivi.HasValue == false && !completeClicked && (currentStatut != (int)Activite.Status.complete && (currentStatut != (int)Activite.Status.annule)))
                                {
                                    string messagBoxText;
                                    if (Langue.IsAnglais()) messagBoxText = "Would you like to select a call date? "; else messagBoxText = "Voulez-vous spécifier une date d'appel?";
                                    if (MessageBox.Show(messagBoxText, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        return;
                                    }
                                }

                                bool activiteExiste = false;

                                // Looks in lstActivitesBleu for this client's nouveauLead activity
                                // on the same type and document id, using the idtransaction
                                // resolved above.
                                var activiteLead = lstActivitesBleu.Find(a => a.IdClient == clientEnCours.IdClient && a.Categorie == Activite.Category.nouveauLead && (int)a.TypeAct == currentType && a.IdTypeActivite == idtransaction);

                                // Update de l'activité du lead si on a une activité, et que l'activité n'est pas un rendez-vous
                                if (activiteLead != null && (activiteAvenir[(int)Activite.Category.nouveauLead] || activitePasser[(int)Activite.Category.nouveauLead] || activitePresent[(int)Activite.Category.nouveauLead]) && currentCategory >= (int)Activite.Category.suivi && currentCategory != (int)Activite.Category.rencontre)
                                {
                                    string messagBoxText = string.Empty;

                                    if (Langue.IsAnglais()) messagBoxText = "Would you like to complete the lead activity?"; else messagBoxText = "Désirez-vous compléter l'activité liée au lead?";
                                    if (MessageBox.Show(messagBoxText, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        activiteLead.Statut = Activite.Status.nonSpecifie;
                                        activiteLead.DateDu = null;
                                        activiteLead.Update(null, null, true);

                                        Note noteActiviteLead = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(activiteLead.IdActivite);
                                        noteActiviteLead.DateNote = null;
                                        noteActiviteLead.StatutNote = Activite.Status.nonSpecifie;
                                        noteActiviteLead.Statut = true;
                                        noteActiviteLead.Update(null, null, true);
                                    }
                                }

                                // Suivi-level categories, except rencontre, look for any existing
                                // activity on the same client, document and type. Other categories
                                // also match on the category itself.
                                if (currentCategory >= (int)Activite.Category.suivi && currentCategory != (int)Activite.Category.rencontre)
                                {
                                    activiteExiste = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteExistPourSuivi(clientEnCours.IdClient, idtransaction, currentType);
                                }
                                else
                                {
                                    activiteExiste = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteExist(clientEnCours.IdClient, idtransaction, currentCategory, currentType);
                                }

                                if (!activiteExiste)
                                {
                                    // When no activity exists one is created, and a message is
                                    // required unless the category is rencontre or nouveauLead.
                                    if (string.IsNullOrWhiteSpace(message) && currentCategory != (int)Activite.Category.rencontre && currentCategory != (int)Activite.Category.nouveauLead)
                                    {
                                        string messagBoxText;
                                        if (Langue.IsAnglais()) messagBoxText = "You cannot create an activity without a message"; else messagBoxText = "Vous ne pouvez pas créer une activité sans message";
                                        MessageBox.Show(messagBoxText, "Attention");
                                        return;
                                    }


                                    //cette valeur n'est creée que pour inscrire qui est la personne par deffault avant même d'inéditer element
                                    int usagerresponsable = 0;

                                    //je fais une vérification du type d'activité pour aller retrouver l'usager qui à crée l'activité
                                    if (currentType == (int)Activite.TypeActivite.transaction)
                                    {
                                        // The responsible user comes from the source document's
                                        // record, picked by currentType. Types not listed here,
                                        // such as activiteGenerales, keep 0.
                                        usagerresponsable = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idtransaction).IdUsagerVendeur;
                                    }
                                    else if (currentType == (int)Activite.TypeActivite.bonRetour)
                                    {
                                        usagerresponsable = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idtransaction).IdVendeur;
                                    }
                                    else if (currentType == (int)Activite.TypeActivite.bonRetourClient)
                                    {
                                        usagerresponsable = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(idtransaction).IdUsager;
                                    }
                                    else if (currentType == (int)Activite.TypeActivite.appelService)
                                    {
                                        usagerresponsable = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(idtransaction).ouvertPar;
                                    }
                                    else if (currentType == (int)Activite.TypeActivite.echantillon)
                                    {
                                        usagerresponsable = Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(idtransaction).IdUsager;
                                    }
                                    else if (currentType == (int)Activite.TypeActivite.boncommande)
                                    {
                                        CommandeFournisseur commande = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(idtransaction);
                                        // For a supplier order, a positive ReferenceRensatix
                                        // selects the order's Vendeur, otherwise its Usager.
                                        if (commande.ReferenceRensatix > 0)
                                        {
                                            usagerresponsable = commande.Vendeur;
                                        }
                                        else
                                        {
                                            usagerresponsable = commande.Usager;
                                        }
                                    }

                                    // The new activity starts with the chosen category, status and
                                    // type, the current time and the responsible user. Its status
                                    // is cast from currentStatut, which the checks above keep off
                                    // -1 except for nouveauLead and note.
                                    Activite newActiviteCurrent = new Activite(0, idtransaction, clientEnCours.IdClient, (Activite.Category)currentCategory, (Activite.Status)currentStatut, (Activite.TypeActivite)currentType, DateTime.Now, usagerresponsable);

                                    // Les rendez-vous n'attendent pas de suivi.
                                    if (currentCategory != (int)Activite.Category.rencontre)
                                    {
                                        // So a rencontre activity keeps a null DateDu even when
                                        // the date editor holds a value.
                                        newActiviteCurrent.DateDu = dateSuivi;
                                    }

                                    newActiviteCurrent.DateModification = DateTime.Now;
                                    // Details_note starts empty and is filled from the notes when
                                    // the summary is refreshed further down.
                                    newActiviteCurrent.Details_note = "";
                                    newActiviteCurrent.Insert();

                                    // ActiviteEnCours is only replaced when a new activity is
                                    // created here. When an activity already exists, it keeps
                                    // whatever was loaded. When nothing was loaded, the save stops
                                    // here without writing the note.
                                    ActiviteEnCours = newActiviteCurrent;
                                }
                                else if (ActiviteEnCours == null) return;

                                //créee une nouvelle note tous le temps
                                Note noteAinserer = null;
                                // A user note is inserted only when the message is not blank and
                                // the activity is not a nouveauLead. Its body is stored
                                // upper-cased, so 'Call back' is saved as 'CALL BACK'.
                                if (!String.IsNullOrWhiteSpace(message) && ActiviteEnCours != null && ActiviteEnCours.Categorie != Activite.Category.nouveauLead)
                                {
                                    noteAinserer = new Note(0, Auth.Usager.Id, "", message.ToUpper(), DateTime.Now, Note.Type.note, chkAfficherFacturation.Checked, ActiviteEnCours.IdActivite, dateSuivi, (Activite.Status)currentStatut, (Activite.Category)currentCategory);

                                    // Here both complete and nonSpecifie close the note, whereas
                                    // on the existing-note path only complete does.
                                    if (currentStatut == (int)Activite.Status.complete || currentStatut == (int)Activite.Status.nonSpecifie)
                                    {
                                        noteAinserer.Statut = true;
                                    }

                                    // A resolved destination user is recorded on the note, and the
                                    // summary refresh below uses it as the owner of an
                                    // activiteGenerales activity.
                                    if (utilUsager != null)
                                    {
                                        noteAinserer.IdUsagerDestination = utilUsager.Id;
                                    }
                                }

                                //ajoute la note dans la db
                                if (noteAinserer != null) noteAinserer.Insert();

                                //La seconde note est insérer lors de la création d'un lead (trigger)
                                if (ActiviteEnCours.Categorie == Activite.Category.nouveauLead)
                                {
                                    // For a lead activity, the activity's last note is used
                                    // instead and given the date and status. noteAinserer then
                                    // points to it, so new attachments are filed on that note.
                                    noteAinserer = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite);
                                    noteAinserer.DateNote = dateSuivi;
                                    noteAinserer.StatutNote = (Activite.Status)currentStatut;
                                    if (currentStatut == (int)Activite.Status.complete || currentStatut == (int)Activite.Status.nonSpecifie)
                                    {
                                        noteAinserer.Statut = true;
                                    }
                                    noteAinserer.Update(null, null, true);
                                }

                                // Complète les notes dans la liste qui sont vide (sont soit des activités ou des notes de système sans message)
                                foreach (Note n in lstNoteCategories)
                                {
                                    // Si > 0 c'est un message système donc pas d'usager, si la note n'est pas complétée et n'est ni un lead ni une note
                                    if (n.NoteDuSysteme > 0 && !n.Statut && n.CategoryNote != Activite.Category.nouveauLead && n.CategoryNote != Activite.Category.note)
                                    {
                                        // Open system notes in lstNoteCategories (NoteDuSysteme
                                        // above zero), outside the nouveauLead and note
                                        // categories, are closed as complete on every new-note
                                        // save.
                                        n.Statut = true;
                                        n.StatutNote = Activite.Status.complete;
                                        n.Update(null, null, true);
                                    }
                                }

                                // Vais chercher s'il y a des notes (suivis ou autres) à compléter
                                // Par contre si on est un usager de l'équipe on touche pas au autre usager (on a pas l'accès aux autres usagers)
                                if (ActiviteEnCours.Categorie != Activite.Category.nouveauLead && ActiviteEnCours.Categorie != Activite.Category.note)
                                {
                                    // Open notes dated no later than DateTime.Now.Date can be
                                    // closed in bulk once the user confirms. For an
                                    // activiteGenerales activity, or when UsagerEstDansEquipe is
                                    // false for the owner, only notes by the current user or by
                                    // users passing UsagerEstDansEquipe count. When it is true for
                                    // the owner, every such note counts.
                                    if (ActiviteEnCours.TypeAct == Activite.TypeActivite.activiteGenerales)
                                    {
                                        // The same filter runs once to count and again to update,
                                        // so the list is changed only after the user answers Yes.
                                        if (lstNoteCategories.FindAll(n => !n.Statut && n.DateNote != null && n.DateNote.Value <= DateTime.Now.Date && (Auth.Usager.Id == n.IdUsager || Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(n.IdUsager))).Count > 0)
                                        {
                                            string messageErreur = string.Empty;

                                            messageErreur = Langue.IsAnglais() ? "Would you like to complete overdue follow-ups in this activity?" : "Désirez-vous compléter les autres suivis de cette activité qui sont dû aujourd'hui ou en retard?";
                                            if (MessageBox.Show(messageErreur, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                            {
                                                foreach (Note n in lstNoteCategories.FindAll(n => !n.Statut && n.DateNote != null && n.DateNote.Value <= DateTime.Now.Date && (Auth.Usager.Id == n.IdUsager || Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(n.IdUsager))))
                                                {
                                                    n.Statut = true;
                                                    n.StatutNote = Activite.Status.complete;
                                                    n.Update(null, null, true);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Here the UsagerEstDansEquipe check is made once on the
                                        // activity owner instead of on each note's author.
                                        if (Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(ActiviteEnCours.IdUsager))
                                        {
                                            if (lstNoteCategories.FindAll(n => !n.Statut && n.DateNote != null && n.DateNote.Value <= DateTime.Now.Date).Count > 0)
                                            {
                                                string messageErreur = string.Empty;

                                                messageErreur = Langue.IsAnglais() ? "Would you like to complete overdue follow-ups in this activity?" : "Désirez-vous compléter les autres suivis de cette activité qui sont dû aujourd'hui ou en retard?";
                                                if (MessageBox.Show(messageErreur, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                                {
                                                    foreach (Note n in lstNoteCategories.FindAll(n => !n.Statut && n.DateNote != null && n.DateNote.Value <= DateTime.Now.Date))
                                                    {
                                                        n.Statut = true;
                                                        n.StatutNote = Activite.Status.complete;
                                                        n.Update(null, null, true);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (lstNoteCategories.FindAll(n => !n.Statut && n.DateNote != null && n.DateNote.Value <= DateTime.Now.Date && (Auth.Usager.Id == n.IdUsager || Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(n.IdUsager))).Count > 0)
                                            {
                                                string messageErreur = string.Empty;

                                                messageErreur = Langue.IsAnglais() ? "Would you like to complete overdue follow-ups in this activity?" : "Désirez-vous compléter les autres suivis de cette activité qui sont dû aujourd'hui ou en retard?";
                                                if (MessageBox.Show(messageErreur, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                                {
                                                    foreach (Note n in lstNoteCategories.FindAll(n => !n.Statut && n.DateNote != null && n.DateNote.Value <= DateTime.Now.Date && (Auth.Usager.Id == n.IdUsager || Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(n.IdUsager))))
                                                    {
                                                        n.Statut = true;
                                                        n.StatutNote = Activite.Status.complete;
                                                        n.Update(null, null, true);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                //mets à jours les données de l'activité en focntion de la prochaine note
                                ActiviteEnCours.DateModification = DateTime.Now;
                                // Same summary refresh as for an existing note, now taking in the
                                // note just inserted and any notes closed above.
                                Note noteProperties = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(ActiviteEnCours.IdActivite);
                                if (currentCategory != (int)Activite.Category.rencontre && noteProperties != null)
                                {
                                    ActiviteEnCours.Statut = noteProperties.StatutNote;
                                    ActiviteEnCours.DateDu = noteProperties.DateNote;
                                    ActiviteEnCours.Details_note = noteProperties.Corps;
                                    ActiviteEnCours.IdNote = noteProperties.IdNote;
                                    ActiviteEnCours.Categorie = noteProperties.CategoryNote;
                                    if (ActiviteEnCours.TypeAct == Activite.TypeActivite.activiteGenerales)
                                    {
                                        ActiviteEnCours.IdUsager = noteProperties.IdUsagerDestination > 0 ? noteProperties.IdUsagerDestination : noteProperties.IdUsager;
                                    }
                                }
                                else
                                {
                                    ActiviteEnCours.Statut = Activite.Status.complete;
                                    ActiviteEnCours.DateDu = null;
                                    // In this branch the details, note id and category of the
                                    // activity come from its last note.
                                    Note lastNote = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite);
                                    ActiviteEnCours.Details_note = lastNote.Corps;
                                    ActiviteEnCours.IdNote = lastNote.IdNote;
                                    ActiviteEnCours.Categorie = lastNote.CategoryNote;
                                    if (ActiviteEnCours.TypeAct == Activite.TypeActivite.activiteGenerales)
                                    {
                                        ActiviteEnCours.IdUsager = lastNote.IdUsagerDestination > 0 ? lastNote.IdUsagerDestination : lastNote.IdUsager;
                                    }
                                }


                                // The activity is written once, after the summary refresh, and
                                // before the lead record that refers to its IdActivite.
                                ActiviteEnCours.Update(null, null, true);

                                // For a nouveauLead, the lead record tied to the activity is
                                // created on the first save and updated afterwards. Its values
                                // come from txtMessageLead, cmbLeadType and cmbProvenance, and the
                                // combo values go through Convert.ToInt16 before the enum casts.
                                if (currentCategory == (int)Activite.Category.nouveauLead)
                                {
                                    Activite.Lead leadExiste = Singleton.GetInstance.GetDatabase.GetClient.GetLeadParIdActivite(ActiviteEnCours.IdActivite);
                                    if (leadExiste == null)
                                    {
                                        // On creation a blank lead message is stored as an empty
                                        // string, while an update stores the text as it stands.
                                        string messageLead = string.Empty;
                                        if (!string.IsNullOrWhiteSpace(txtMessageLead.Text.ToString()))
                                        {
                                            messageLead = txtMessageLead.Text.ToString();
                                        }
                                        //Ce lead n'existe pas encore. On doit le créer.
                                        Activite.Lead lead = new Activite.Lead(0, (Activite.Lead.TypeLead)Convert.ToInt16(cmbLeadType.SelectedValue), messageLead, ActiviteEnCours.IdActivite, DateTime.Now, Auth.Usager.Id, (Activite.Lead.Provenance)Convert.ToInt16(cmbProvenance.SelectedValue));
                                        lead.Insert();
                                    }
                                    else
                                    {
                                        //Ce lead existe, on doit le modifier.
                                        leadExiste.message = txtMessageLead.Text.ToString();
                                        leadExiste.typeLead = (Activite.Lead.TypeLead)Convert.ToInt16(cmbLeadType.SelectedValue);
                                        leadExiste.ProvenanceLead = (Activite.Lead.Provenance)Convert.ToInt16(cmbProvenance.SelectedValue);
                                        leadExiste.Update();
                                    }
                                }

                                // n1 is the note the reminders attach to: the inserted note or,
                                // for a nouveauLead without one, the activity's last note.
                                Note n1 = noteAinserer;
                                if (n1 == null && currentCategory == (int)Activite.Category.nouveauLead)
                                {
                                    n1 = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite);
                                }

                                //ajoute le rappel si usagers spécifié
                                if (String.IsNullOrWhiteSpace(barRappel.EditValue.ToString()) && !String.IsNullOrWhiteSpace(barRappelUsagers.EditValue.ToString()))
                                {
                                    // Same lead-time default as for an existing note, so users
                                    // listed for reminders still get a reminder on the follow-up
                                    // day itself.
                                    barRappel.EditValue = RappelToString(RappelJours.memejour);
                                }

                                foreach (Usager utilAujourdui in lstUsagers)
                                {
                                    if (dateSuivi.HasValue && barRappel.EditValue != null && !String.IsNullOrWhiteSpace(barRappel.EditValue.ToString()))
                                    {
                                        object selectedItem = barRappel.EditValue;
                                        // Position-based mapping as in the existing-note path; an
                                        // entry not in the list leaves value at 0, so the reminder
                                        // falls on the follow-up day.
                                        int selectedindex = this.repositoryItemComboBox6.Items.IndexOf(selectedItem);
                                        int value = 0;
                                        int i = 0;
                                        foreach (RappelJours item in Enum.GetValues(typeof(RappelJours)))
                                        {
                                            if (i == selectedindex)
                                            {
                                                value = (int)item;
                                                break;
                                            }
                                            i++;
                                        }
                                        // The reminder date is dateSuivi minus value days, with
                                        // the time of day kept, filed for each user in lstUsagers
                                        // against n1.
                                        Note.Rappel noteRappelAvecDate = new Note.Rappel(n1.IdNote, utilAujourdui.Id, dateSuivi.Value.AddDays(value * -1));
                                        noteRappelAvecDate.DeleteAvecUsager();
                                        noteRappelAvecDate.Insert();
                                    }
                                }

                                // Ajoute un suivi quand on est un autre usager que l'usager actif et pas niveau rendez-vous
                                if (Auth.Usager.Id != ActiviteEnCours.IdUsager && currentType != (int)Activite.TypeActivite.activiteGenerales)
                                {
                                    // DateDu sert de redirection sur current note si nulle ona pas de redirection
                                    if (ActiviteEnCours.DateDu == null)
                                    {
                                        // A lead activity with no due date is stamped now on both
                                        // the activity and n1, so they match the owner's reminder
                                        // dated now.
                                        if (ActiviteEnCours.Categorie == Activite.Category.nouveauLead)
                                        {
                                            ActiviteEnCours.DateDu = DateTime.Now;

                                            n1.DateNote = DateTime.Now;

                                            ActiviteEnCours.Update(null, null, true);
                                            n1.Update(null, null, true);
                                        }
                                        Note.Rappel noteRappelAvecAutreUsager = new Note.Rappel(n1.IdNote, ActiviteEnCours.IdUsager, DateTime.Now);
                                        noteRappelAvecAutreUsager.DeleteAvecUsager();
                                        noteRappelAvecAutreUsager.Insert();
                                    }
                                    else
                                    {
                                        // When the activity already has a due date, the owner's
                                        // reminder is dated at it.
                                        Note.Rappel noteRappelAvecAutreUsager = new Note.Rappel(n1.IdNote, ActiviteEnCours.IdUsager, ActiviteEnCours.DateDu);
                                        noteRappelAvecAutreUsager.DeleteAvecUsager();
                                        noteRappelAvecAutreUsager.Insert();
                                    }
                                }

                                // New attachments are filed under noteAinserer, and stored ones,
                                // tagged with a Note.PieceJointe, are skipped.
                                foreach (BarSubItemLink itemLink in pgeGroupPiecesJointeNotes.ItemLinks)
                                {
                                    if (itemLink.Item.Tag.GetType() == typeof(Note.PieceJointe))
                                    {
                                        //Certaines notes on déja des pièce jointe, il faut les ignorer
                                        continue;
                                    }
                                    // Each file is read and inserted on its own, so a failure
                                    // shows its message without stopping the remaining links.
                                    try
                                    {
                                        FileInfo fi = new FileInfo((string)itemLink.Item.Tag);
                                        byte[] fichier = File.ReadAllBytes((string)itemLink.Item.Tag);
                                        Note.PieceJointe f = new Note.PieceJointe(0, noteAinserer.IdNote, itemLink.Item.Caption, fichier, fi.Extension);
                                        f.Insert();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                                    }
                                }

                                //le bool changerActivte est utilisé dans le GridViewPopupShowing
                                //Pour rester à True lorsque qu'on reset la page (Retire le popup edit du choix de la date)
                                changerActivite = true;
                                dtpDateRappelSuivisNotes.EditValue = "";
                                changerActivite = false;
                                barRappel.EditValue = "";
                                barRappelUsagers.EditValue = "";
                                // This path also clears the destination user field, which the
                                // existing-note path leaves as it was.
                                barUsagerDestination.EditValue = String.Empty;

                                txtMessageNote.ResetText();

                                // Same reset as for an existing note: the status goes back to -1,
                                // and suivi-level categories go back to suivi.
                                currentStatut = -1;
                                barStatut.Caption = Activite.TypeStatut((Activite.Status)currentStatut, null);
                                barCategorieSuivi.Caption = Activite.TypeCategory(Activite.Category.suivi, null);
                                if (currentCategory >= (int)Activite.Category.suivi && currentCategory != (int)Activite.Category.rencontre) currentCategory = (int)Activite.Category.suivi;


                                // completeClicked is reset so the forced complete status does not
                                // carry into the next note.
                                completeClicked = false;

                                //retour le NULL pour activité sans suivi
                                noteEnCours = null;

                                //Remet ces champs à zero pour permettre de revenir sur l'activité
                                isFilled = new bool[Activite.GetCategoriesString().Length];
                                // The flag arrays are rebuilt as all false, sized by the category
                                // count, so the lead check starts clean on the next save.
                                activiteAvenir = new bool[Activite.GetCategoriesString().Length];
                                activitePasser = new bool[Activite.GetCategoriesString().Length];
                                activitePresent = new bool[Activite.GetCategoriesString().Length];

                                // The notes table is reloaded once every write on this path is
                                // done.
                                RemplirTblNoteMessage(true);
                            }
                        }
                    }
                }
            }
        }
    }
}
