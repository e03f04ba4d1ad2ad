/*
 * Handles the reminder, status and activity-category parts of the client form: choosing which
 * users a note is reminded or sent to, stamping the date into the note text, picking a note
 * status, and switching between activity categories whose notes fill a virtual-mode grid. Reminder
 * users can be typed as a semicolon-separated list or picked in a search dialog. Either way they
 * end up in lstUsagers. Typed names are resolved one at a time through the database layer.
 * Selecting a category resets the per-category flag arrays, repaints the category header through
 * the formatting handler, resets the follow-up filter and reloads the notes. The notes grid then
 * reads each cell on demand from lstNoteCategories. Many handlers do nothing until
 * devExpressComponentsInitialized is set. The status and complete handlers save through
 * qitmEnregistrerSuivisNotes_ItemClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using System.Data.SqlClient;
using RENSATIX.Properties;
using DevExpress.XtraBars.Commands;
using DevExpress.XtraRichEdit.Commands;
using Qios.DevSuite.Components;
using System.Web;
using static RENSATIX.Entites.Usager;
using DevExpress.XtraRichEdit.Import.OpenXml;
using System.Diagnostics.Eventing.Reader;
using static RENSATIX.Comptabilite.Client;


namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void btnAjouterRappel_Click(object sender, EventArgs e)
        {
            // Only brings the note tab forward; no reminder is created by this click.
            customTabCtrl1.SelectedTab = tabNote;
        }

        private void btnAjouterRappelLieTransaction_Click(object sender, EventArgs e)
        {
            // Opens the transaction reminder dialog modally; nothing from it is read back into
            // this form afterwards.
            frmRappelTransaction formRappel = new frmRappelTransaction(0, null);
            formRappel.ShowDialog();
        }

        private void barEditItem3_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void btnRepositoryButton2_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {

        }

        private void btnRepositoryButton1_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Ignores presses until devExpressComponentsInitialized is set, so events raised
            // before the DevExpress editors are ready have no effect.
            if (!this.devExpressComponentsInitialized) return;

            frmRechercheUsagers frm = new frmRechercheUsagers(0, true);
            frm.ShowDialog();

            // Only acts when the dialog returned at least one user; cancelling or selecting nobody
            // leaves the editor text and lstUsagers unchanged.
            if (frm.LstUsagersSelectionne != null && frm.LstUsagersSelectionne.Count > 0)
            {
                // Builds one "name;" entry per selected user. For example, selecting u1 and u2
                // gives "u1;u2;".
                string user= "";
                // The tooltip is rebuilt from scratch for this selection and lists each user's
                // first and last name with a trailing comma.
                barRappelUsagers.SuperTip.Items.Clear();
                foreach (Usager usager in frm.LstUsagersSelectionne)
                {
                    user += string.Format("{0};", usager.NomUsager);
                    barRappelUsagers.SuperTip.Items.Add(usager.Prenom + " " + usager.Nom + ", ");
                }

                // lstUsagers is replaced by the dialog's list, while the editor text below is
                // appended to, so earlier names stay in the text.
                lstUsagers = frm.LstUsagersSelectionne;
                rappelClicked = true;
                // Any existing text is kept and given a closing ';' so the new names form separate
                // entries. For example, "u1" plus "u2;" becomes "u1;u2;", while "u1;" is left as
                // is before appending.
                string existant = (barRappelUsagers.EditValue != null) ? barRappelUsagers.EditValue.ToString() : "";
                if (!string.IsNullOrWhiteSpace(existant) && !existant.TrimEnd().EndsWith(";"))
                    existant = existant.TrimEnd() + ";";
                barRappelUsagers.EditValue = existant + user;

                // Returns focus to the editor's first ribbon link after the dialog closes.
                if (barRappelUsagers.Links.Count > 0)
                    barRappelUsagers.Links[0].Focus();
            }
        }

        private void barUsagerDestination_EditValueChanged(object sender, EventArgs e)
        {
            // Same initialization guard as the other ribbon handlers.
            if (!this.devExpressComponentsInitialized) return;

            if (!string.IsNullOrWhiteSpace(barUsagerDestination.EditValue.ToString()))
            {
                // GetUsagerIndetermine resolves the text, which may be a username or an id, to a
                // single user or null.
                Usager newUser = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(barUsagerDestination.EditValue.ToString(), null, null);

                if (newUser != null)
                {
                    // The handler is detached while the canonical username is written back, so the
                    // assignment does not re-enter this method and repeat the lookup. It is
                    // reattached right after.
                    barUsagerDestination.EditValueChanged -= barUsagerDestination_EditValueChanged;
                    barUsagerDestination.EditValue = newUser.NomUsager;
                    barUsagerDestination.EditValueChanged += barUsagerDestination_EditValueChanged;
                }
                else
                {
                    // An unresolved entry stays in the editor; the user only gets a warning in the
                    // current language.
                    string message = Langue.IsAnglais() ? "The username or ID entered for the intended user is invalid" : "Le nom d'usager  ou ID saisi pour l'usager destiné n'est pas valide";
                    MessageBox.Show(message, "Attention");
                }
            }

        }

        private void btnRechercheUsagerDestination_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Same initialization guard as the other ribbon handlers.
            if (!this.devExpressComponentsInitialized) return;

            // ouvrir popup recherche usager
            frmRechercheUsagers frm = new frmRechercheUsagers();
            // Uses the single-selection search dialog, whose choice comes back in
            // usagerSelectionne.
            frm.ShowDialog();

            if (frm.usagerSelectionne != null)
            {
                barUsagerDestination.EditValue = frm.usagerSelectionne.NomUsager;
                // Runs the chosen name through the same validation and normalization as typed
                // input by calling the change handler directly.
                barUsagerDestination_EditValueChanged(null, null);
            }

            // Focus returns to the editor even when the dialog was cancelled.
            if (barUsagerDestination.Links.Count > 0)
                barUsagerDestination.Links[0].Focus();
        }

        private void qtimDateDuJour_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same initialization guard as the other ribbon handlers.
            if (!this.devExpressComponentsInitialized) return;

            // saisir la date du jour
            if (!string.IsNullOrEmpty(txtMessageNote.Text.Trim()) && txtMessageNote.Text.Trim() != "Message")
            {
                // When the note already holds real text, meaning anything other than the
                // placeholder "Message", a blank line and today's short date followed by ": " are
                // appended, so each dated entry starts its own paragraph.
                txtMessageNote.Text += " " + Environment.NewLine + Environment.NewLine + DateTime.Now.ToShortDateString() + ": ";
                txtMessageNote.Focus();
                // Puts the caret at the end so typing continues right after the stamp.
                txtMessageNote.Select(txtMessageNote.Text.Length, 0);
            }
            else
            {
                // Metre la date au debut du message
                txtMessageNote.Text = DateTime.Now.ToShortDateString() + ": ";
                // Empty text or the bare placeholder is replaced outright by the date stamp.
                txtMessageNote.Focus();
                txtMessageNote.Select(txtMessageNote.Text.Length, 0);
            }
        }

        private void barRappelUsager_EditValueChanged(object sender, EventArgs e)
        {
            // Same initialization guard as the other ribbon handlers.
            if (!this.devExpressComponentsInitialized) return;

            // nouvelle facon, le user peut entrer une liste de nom separe par des points-virgules pour caser plusieurs usagers a rejoindre
            if (this.PJnoteEnCours)
            {
                // Changing the reminder list while a note attachment is pending drops that
                // attachment. The attachment links and the stringPJ path list are cleared, and the
                // attachment ribbon is hidden.
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            if (!string.IsNullOrWhiteSpace(barRappelUsagers.EditValue.ToString()))
            {
                // The list and tooltip are rebuilt from the full text on every change rather than
                // updated.
                lstUsagers = new List<Usager>();
                barRappelUsagers.SuperTip.Items.Clear();
                // Splits on ';' and skips blank pieces. For example, "u1;;u2;" yields two lookups.
                foreach (string item in barRappelUsagers.EditValue.ToString().Split(';'))
                {
                    if (string.IsNullOrWhiteSpace(item))
                    {
                        continue;
                    }

                    // Each piece may be a username or an id; GetUsagerIndetermine returns null
                    // when it matches nobody.
                    Usager newUser = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(item, null, null);

                    if (newUser != null)
                    {
                        lstUsagers.Add(newUser);

                        // Falls back to the username in the tooltip when the user has neither a
                        // first nor a last name.
                        if (string.IsNullOrEmpty(newUser.Prenom) && string.IsNullOrEmpty(newUser.Nom))
                        {
                            barRappelUsagers.SuperTip.Items.Add(newUser.NomUsager + ", ");
                        }
                        else
                        {
                            barRappelUsagers.SuperTip.Items.Add(newUser.Prenom + " " + newUser.Nom + ", ");
                        }

                        // Marks the reminder list as modified for later use by the form.
                        rappelUsagersChanged = true;
                    }
                    else
                    {
                        // The first unresolved piece stops processing. lstUsagers then holds only
                        // the users resolved before it, rappelUsagersChanged may already be true,
                        // and updateRappelSurNumero is not called.
                        string message = Langue.IsAnglais() ? "You must enter a valid username or id for the reminder list" : "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                }


                // Reached only when every non-blank piece resolved to a user.
                this.updateRappelSurNumero();
            }
        }

        private void barStatut_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            // Same initialization guard as the other ribbon handlers.
            if (!this.devExpressComponentsInitialized) return;

            // Prendre le statut engendrer par le click
            if (this.PJnoteEnCours)
            {
                // A status change also drops any pending note attachment, as happens when the
                // reminder list changes.
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }

            // The clicked caption is shown on the button, and statutNote keeps the raw list
            // position.
            barStatut.Caption = barStatut.Strings[e.Index];
            statutNote = e.Index;

            // For any type other than 5, currentStatut is the caption's position in
            // lstCaptionStatut, or -1 when the caption is not in that list.
            if (currentType != 5)
            {
                currentStatut = lstCaptionStatut.IndexOf(barStatut.Strings[e.Index]);
            }
            else
            {
                // For type 5, three captions compared in the current language map to fixed codes
                // 12, 13 and 14. Every other caption falls back to the lstCaptionStatut lookup.
                if (barStatut.Strings[e.Index] == (Langue.IsAnglais() ? "Will advice" : "En avisera"))
                {
                    currentStatut = 12;
                }
                else if (barStatut.Strings[e.Index] == (Langue.IsAnglais() ? "In back order" : "En back order"))
                {
                    currentStatut = 13;
                }
                else if (barStatut.Strings[e.Index] == (Langue.IsAnglais() ? "Reserved at supplier's place" : "Réservé chez le fournisseur"))
                {
                    currentStatut = 14;
                }
                else
                {
                    currentStatut = lstCaptionStatut.IndexOf(barStatut.Strings[e.Index]);
                }
            }

            // Saves only when changeStatut was set beforehand. The flag is cleared either way, so
            // each arming triggers at most one save.
            if (changeStatut)
            {
                qitmEnregistrerSuivisNotes_ItemClick(null, null);
            }
            changeStatut = false;
        }

        private void dgvCategories_SelectionChanged(object sender, EventArgs e)
        {
            // Row selection is always cleared, so the grid never shows the standard highlight;
            // highlighting is done by column colours in dgvCategories_CellFormatting.
            dgvCategories.ClearSelection();
        }

        private void dgvCategories_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row, index -1, are ignored.
            if (e.RowIndex <= -1) return;
            if (!this.devExpressComponentsInitialized) return;

            // Asks for confirmation only when unsaved text other than the placeholder (compared
            // case-insensitively) exists and the current category is neither suivi, rencontre nor
            // 0. Answering No leaves the current category untouched.
            if (!string.IsNullOrWhiteSpace(txtMessageNote.Text.Trim()) &&
                txtMessageNote.Text.ToUpper() != "MESSAGE" &&
                currentCategory != (int)Client.Activite.Category.suivi &&
                currentCategory != (int)Client.Activite.Category.rencontre &&
                currentCategory != 0)
            {
                string message = Langue.IsAnglais() ? "The current follow-up will be lost, do you want to continue?" : "Le suivi en cours sera perdu, désirez-vous continuer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }
            }


            activerContenuActivite();
            this.premiereSelection = false;
            // The clicked column index is stored directly as the category value, so the columns
            // are expected to follow the Category enum order.
            this.currentCategory = e.ColumnIndex;

            // The billing checkbox is enabled only for the suivi category when currentType is 0.
            if (e.ColumnIndex == (int)Client.Activite.Category.suivi && this.currentType == 0)
            {
                chkAfficherFacturation.Enabled = true;
            }
            else
            {
                chkAfficherFacturation.Enabled = false;
            }

            // Meetings have no free-text message: the message box is hidden and disabled, and its
            // splitter panel collapses to zero. Every other category restores it.
            if (e.ColumnIndex == (int)Client.Activite.Category.rencontre)
            {
                txtMessageNote.Enabled = false;
                txtMessageNote.Visible = false;
                splitMessContainer.SplitterDistance = 0;
            }
            else
            {
                txtMessageNote.Enabled = true;
                txtMessageNote.Visible = true;
                splitMessContainer.SplitterDistance = 79;
            }


            // Reactiver le remplissage des nouvelles categories lorsqu'on selectionne une nouvelle categorie.
            isFilled = new bool[Client.Activite.GetCategoriesString().Length];
            // All four flag arrays are recreated with one slot per category string, all false, so
            // dgvCategories_CellFormatting can index them by column. They must exist before the
            // repaint below.
            activiteAvenir = new bool[Client.Activite.GetCategoriesString().Length];
            activitePasser = new bool[Client.Activite.GetCategoriesString().Length];
            activitePresent = new bool[Client.Activite.GetCategoriesString().Length];
            // Called with null arguments: the formatting handler skips its row check when its
            // event argument is null and recolours every column.
            dgvCategories_CellFormatting(null, null);

            // The follow-up filter is reset before the note table is reloaded for the new
            // category.
            ResetFiltreSuivi();

            RemplirTblNoteMessage(true);
        }

        private void dgvCategories_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A null argument means a direct call, which always proceeds. Real formatting events
            // for the header row are ignored.
            if (e != null && e.RowIndex <= -1) return;
            // While the grid is disabled the existing colours are kept.
            if (!dgvCategories.Enabled) return;

            for (int i = 0; i < Client.Activite.GetCategoriesString().Length; i++)
            {
                // Every category from email upward, except rencontre, highlights the email column.
                // For example, a category one above email still highlights the email column.
                int colonneSelectionnee = currentCategory;
                if (currentCategory >= (int)Client.Activite.Category.email && currentCategory != (int)Client.Activite.Category.rencontre)
                {
                    colonneSelectionnee = (int)Client.Activite.Category.email;
                }

                // Columns other than the highlighted one get a white background. Their text colour
                // follows this priority: upcoming activity green, present red, past gold, filled
                // in the Rensatix colour, otherwise black.
                if (i != colonneSelectionnee)
                {
                    dgvCategories.Columns[i].DefaultCellStyle.BackColor = System.Drawing.Color.White;

                    if (activiteAvenir[i])
                    {
                        dgvCategories.Columns[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
                    }
                    else if (activitePresent[i])
                    {
                        dgvCategories.Columns[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    }
                    else if (activitePasser[i])
                    {
                        dgvCategories.Columns[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Gold;
                    }
                    else if (isFilled[i])
                    {
                        dgvCategories.Columns[i].DefaultCellStyle.ForeColor = Methodes.GetCouleurRensatix();
                    }
                    else
                    {
                        dgvCategories.Columns[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                }
                else
                {
                    // The highlighted column uses the same priority on its background and always
                    // has white text. Colours are set on each column's default cell style, so they
                    // apply to the whole column.
                    if (activiteAvenir[i])
                    {
                        dgvCategories.Columns[colonneSelectionnee].DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                    }
                    else if (activitePresent[i])
                    {
                        dgvCategories.Columns[colonneSelectionnee].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                    }
                    else if (activitePasser[i])
                    {
                        dgvCategories.Columns[colonneSelectionnee].DefaultCellStyle.BackColor = System.Drawing.Color.Gold;
                    }
                    else if (isFilled[i])
                    {
                        dgvCategories.Columns[colonneSelectionnee].DefaultCellStyle.BackColor = Methodes.GetCouleurRensatix();
                    }
                    else
                    {
                        dgvCategories.Columns[colonneSelectionnee].DefaultCellStyle.BackColor = System.Drawing.Color.Black;
                    }

                    dgvCategories.Columns[colonneSelectionnee].DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                }
            }
        }

        private void dgvNotesShow_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Virtual-mode cell request; rows outside lstNoteCategories are left empty.
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstNoteCategories.Count) return;

            Client.Note note = lstNoteCategories[e.RowIndex];
            Client.Note.RendezVousNote rv = note.rv;

            switch (dgvNotesShow.Columns[e.ColumnIndex].Name)
            {
                case "ColDateUsager":
                    // User names are fetched by id only on first display, then cached on the note
                    // so later repaints skip the lookup.
                    if (string.IsNullOrWhiteSpace(note.NomUsager))
                        note.NomUsager = RENSATIX.Entites.Usager.GetNomUsagerParId(note.IdUsager);

                    // The creation date and the author's name are shown on two lines.
                    e.Value = note.Date.ToString() + Environment.NewLine + note.NomUsager;
                    break;

                case "ColModif":
                    // A note that was never modified shows an empty cell.
                    if (!note.DateDeModification.HasValue)
                    {
                        e.Value = "";
                    }
                    else
                    {
                        // The modifier's name is looked up only when it is missing and
                        // IdUsagerModif is positive.
                        if (string.IsNullOrWhiteSpace(note.NomUsagerModification) && note.IdUsagerModif > 0)
                            note.NomUsagerModification = RENSATIX.Entites.Usager.GetNomUsagerParId(note.IdUsagerModif);

                        // A completed note reads "Completed on … by …". Any other modification
                        // reads as ongoing, or "Décomplété" in French.
                        if (note.Statut)
                            e.Value = Langue.IsAnglais() ? "Completed on " + note.DateDeModification.ToString() + Environment.NewLine + "by " + note.NomUsagerModification : "Complété le " + note.DateDeModification.ToString() + Environment.NewLine + "par " + note.NomUsagerModification; // complete
                        else
                            e.Value = Langue.IsAnglais() ? "Ongoing on " + note.DateDeModification.ToString() + Environment.NewLine + "by " + note.NomUsagerModification : "Décomplété le " + note.DateDeModification.ToString() + Environment.NewLine + "par " + note.NomUsagerModification; // decomplete
                    }

                    break;

                case "ColMessage":
                    // The title, when present, goes on the first line above the body.
                    if (!string.IsNullOrWhiteSpace(note.Titre))
                        e.Value = note.Titre + Environment.NewLine + note.Corps;
                    else
                        e.Value = note.Corps;
                    break;
                case "ColModifie":
                    // The edit icon and the appointment status appear only in the rencontre
                    // category, and only for notes that have an appointment.
                    if (this.currentCategory == (int)Client.Activite.Category.rencontre)
                    {
                        if (rv != null)
                        {
                            e.Value = Resources.calendar_edit;
                        }
                    }
                    break;
                case "ColStatutRV":
                    if (this.currentCategory == (int)Client.Activite.Category.rencontre)
                    {
                        if (rv != null)
                        {
                            e.Value = Client.Note.RendezVousNote.TypeStatutToString(rv.Statut);
                        }
                    }
                    break;
                case "ColDateHeure":
                    if (rv != null)
                    {
                        // Reading the cell also copies the appointment date onto the note; sorting
                        // on this column fills DateDebut for every note with an appointment
                        // (ColDateFin does the same for DateFin).
                        note.DateDebut = rv.DateHeure.Date;
                        e.Value = rv.DateHeure.Date.ToShortDateString() + " " + Environment.NewLine + rv.DateHeure.ToShortTimeString();
                    }
                    break;
                case "ColDateFin":
                    if (rv != null)
                    {
                        note.DateFin = rv.DateHeureFin;
                        e.Value = rv.DateHeureFin.Date.ToShortDateString() + " " + Environment.NewLine + rv.DateHeureFin.ToShortTimeString();
                    }
                    break;
                case "ColLieu":
                    if (rv != null)
                    {
                        e.Value = rv.Lieu;
                    }
                    break;
                case "ColParticipants":
                    if (rv != null)
                    {
                        // Participants are queried at most once per appointment.
                        // requeteParticipantsDone prevents a repeat query even when the result was
                        // empty.
                        if (string.IsNullOrWhiteSpace(rv.Participants) && !rv.requeteParticipantsDone)
                        {
                            rv.Participants = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.getParticipant(rv.IdNote_RV);
                            rv.requeteParticipantsDone = true;
                        }

                        e.Value = rv.Participants;
                    }
                    break;
                case "ColStatutNote":

                    // The tooltip is set each time the cell value is read, so it is present
                    // whenever the cell is shown.
                    DataGridViewCell cellule = dgvNotesShow.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    cellule.ToolTipText = Langue.IsAnglais() ? "Edit" : "Modifier";

                    // A green check marks a completed note; a black check marks any other note.
                    if (note.Statut)
                    {
                        e.Value = Resources.success_green_16x16;
                    }
                    else
                    {
                        e.Value = Resources.success_black_16x16;
                    }
                    break;

                case "ColDateNote":
                    if (note.DateNote.HasValue)
                    {
                        // The date starts on a second line. ColStatutNoteText also ends its
                        // category line with "le"/"on" only when DateNote has a value.
                        e.Value = Environment.NewLine + note.DateNote.Value.Date.ToShortDateString();
                    }
                    else
                    {
                        e.Value = "";
                    }
                    break;

                case "ColStatutNoteText":
                    e.Value = Client.Activite.TypeStatut(note.StatutNote);
                    // In the grouped categories (email upward, except rencontre) each note also
                    // shows its own category name, because several categories share one view.
                    if (currentCategory >= (int)Client.Activite.Category.email && currentCategory != (int)Client.Activite.Category.rencontre)
                    {
                        if (!Langue.IsAnglais())
                        {
                            if (note.DateNote.HasValue)
                            {
                                e.Value += Environment.NewLine + "Catégorie: " + Client.Activite.TypeCategory(note.CategoryNote) + " le";
                            }
                            else
                            {
                                e.Value += Environment.NewLine + "Catégorie: " + Client.Activite.TypeCategory(note.CategoryNote);
                            }
                        }
                        else
                        {
                            if (note.DateNote.HasValue)
                            {
                                e.Value += Environment.NewLine + "Category: " + Client.Activite.TypeCategory(note.CategoryNote) + " on";
                            }
                            else
                            {
                                e.Value += Environment.NewLine + "Category: " + Client.Activite.TypeCategory(note.CategoryNote);
                            }
                        }
                    }
                    break;

                case "ColPieceJointe":
                    // Attachments that are signatures get no paperclip icon.
                    if (note.hasPieceJointe && !note.EstSignature)
                    {
                        e.Value = Resources.attach;
                    }
                    break;

                case "ColFact":

                    // The billing flag is shown as the cell value, with a tooltip explaining the
                    // column.
                    e.Value = note.AfficherFacturation;
                    DataGridViewCell c = dgvNotesShow.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    c.ToolTipText = Langue.IsAnglais() ? "Show on billing" : "Afficher à la facturation";

                    break;
            }
        }

        private void labTextType_Click(object sender, EventArgs e)
        {
            // When an activity is selected, the form for its type opens from IdTypeActivite.
            // Otherwise the form's current type and references are used.
            if (ActiviteEnCours != null)
            {
                if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.transaction)
                {
                    // ouvrir la transaction
                    frmTransaction2 frm = new frmTransaction2(ActiviteEnCours.IdTypeActivite);
                    // Only the transaction and service-call forms reload the note table after
                    // closing.
                    frm.ShowDialog();
                    RemplirTblNoteMessage(true);
                }
                else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.bonRetour)
                {
                    //ouvrir requisition
                    frmRequisition2 frm = new frmRequisition2(Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero, false);
                    frm.ShowDialog();
                }
                else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                {
                    //ouvrir requisition
                    frmRequisitionFournisseur frm = new frmRequisitionFournisseur(Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite));
                    frm.ShowDialog();

                }
                else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.appelService)
                {
                    // ouvrir frmap
                    frmAppelService frm = new frmAppelService(ActiviteEnCours.IdTypeActivite, false);
                    frm.ShowDialog();
                    RemplirTblNoteMessage(true);
                }
                else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.echantillon)
                {
                    frmEchantillons frm = new frmEchantillons(ActiviteEnCours.IdTypeActivite.ToString());
                    frm.ShowDialog();
                }
                else
                    if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.boncommande)
                {
                    CommandeFournisseur CommandeSelectionne = null;
                    CommandeSelectionne = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite);
                    // The third argument is the negation of the user's CommandeDirecte permission.
                    frmBonDeCommande frm = new frmBonDeCommande(CommandeSelectionne, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                    frm.ShowDialog();

                }
            }
            else
            {
                // The fallback path runs only when currentIdType is zero or more; a negative value
                // opens nothing.
                if (currentIdType >= 0)
                {
                    if (currentType == (int)Client.Activite.TypeActivite.transaction)
                    {
                        // ouvrir la transaction
                        // une transaction peut contenir le meme idTransaction s'il s'agit d'une transaction precedente annulee.
                        frmTransaction2 frm = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction).IdTransaction);
                        frm.ShowDialog();
                        RemplirTblNoteMessage(true);
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetour)
                    {
                        //ouvrir requisition
                        frmRequisition2 frm = new frmRequisition2(Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(currentIdType).Numero, false);
                        frm.ShowDialog();
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetourClient)
                    {
                        //ouvrir requisition
                        frmRequisitionFournisseur frm = new frmRequisitionFournisseur(Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(currentIdType));
                        frm.ShowDialog();

                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.appelService)
                    {
                        // ouvrir frmap
                        frmAppelService frm = new frmAppelService(currentIdType, false);
                        frm.ShowDialog();
                        RemplirTblNoteMessage(true);
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.echantillon)
                    {
                        frmEchantillons frm = new frmEchantillons(currentIdType.ToString());
                        frm.ShowDialog();
                    }
                    else
                        if (currentType == (int)Client.Activite.TypeActivite.boncommande)
                    {
                        CommandeFournisseur CommandeSelectionne = null;
                        // In this path the purchase order is looked up by its number,
                        // referenceCommande, instead of by id.
                        CommandeSelectionne = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(referenceCommande);
                        frmBonDeCommande frm = new frmBonDeCommande(CommandeSelectionne, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                        frm.ShowDialog();
                    }
                }
            }
        }

        private void barComplete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Nothing is changed or saved unless the user answers Yes.
            string message = Langue.IsAnglais() ? "Would you like to change the status as Done? " : "Désirez-vous changer le statut à complété? ";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                // j'enregistre pas
                return;
            }
            // completeClicked is raised only after confirmation and before the shared save handler
            // runs.
            completeClicked = true;
            qitmEnregistrerSuivisNotes_ItemClick(null, null);
        }
    }
}
