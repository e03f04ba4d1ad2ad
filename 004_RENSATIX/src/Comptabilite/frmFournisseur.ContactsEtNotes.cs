/*
 * Event handlers for the supplier form's secondary tabs: sorting the contact grid, text notes and
 * file attachments, tax exemptions, absences, deleting the supplier, import parameters and the
 * attestation file. The grids are in virtual mode: CellValueNeeded handlers read rows from
 * in-memory lists such as lstNoteEnCours, and each change is written through the entity's own
 * Insert, Update or Delete and then redrawn by a Remplir method. Most actions that persist data
 * first call EnregistrerFournisseur and stop if it returns false, then use fournisseurEnCours for
 * the supplier id. Lookup boxes are resolved by Validating handlers that highlight bad input with
 * Util.GetCouleurTextbox, and the matching TextChanged handlers restore the normal window color.
 */
#pragma warning disable
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.IO;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite {
    public partial class frmFournisseur : QRibbonForm {
        #region Contact

        /// <summary>
        /// Sorts the in-memory contact list by the clicked column and redraws the grid; right
        /// clicks and a null list are ignored. The direction comes from the column's current glyph:
        /// a column not showing Ascending sorts ascending, and one already showing Ascending
        /// switches to Descending. For example, clicking ColNom three times gives ascending, then
        /// descending, then ascending.
        /// </summary>
        private void dgvContacts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            // Afin de permettre le tri par colonnes dans le dgv
            if (e.Button == MouseButtons.Left && this.lstContactsEnCours != null) {
                // Gestion des glyphs (des fléchettes Haut et Bas sur les en-têtes de colonnes)
                bool ascendingOrder = false;

                // Afficher la flèche ascendante si elle n'est pas déjà visible 
                if (dgvContacts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending) {
                    // In the else branch ascendingOrder stays false, so the switch below picks
                    // OrderByDescending.
                    ascendingOrder = true;
                    dgvContacts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                // Sinon mettre la flèche descendante
                else {
                    dgvContacts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Supprimer les autres flèches
                foreach (DataGridViewColumn c in dgvContacts.Columns) {
                    if (c.Index == e.ColumnIndex) {
                        // Ne rien faire
                    } else
                        c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each case replaces the list with a new sorted List; a column name not listed
                // here falls to default and keeps the current order, although its glyph has still
                // changed.
                switch (dgvContacts.Columns[e.ColumnIndex].Name) {
                    case "ColNom":
                        if (ascendingOrder)
                            this.lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Nom).ToList();
                        else
                            this.lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Nom).ToList();
                        break;

                    case "ColTelephone":
                        if (ascendingOrder)
                            this.lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Telephone).ToList();
                        else
                            this.lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Telephone).ToList();
                        break;

                    case "ColPoste":
                        if (ascendingOrder)
                            this.lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Poste).ToList();
                        else
                            this.lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Poste).ToList();
                        break;

                    case "ColCourriel":
                        if (ascendingOrder)
                            this.lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Courriel).ToList();
                        else
                            this.lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Courriel).ToList();
                        break;

                    // Sorts on the text returned by TypeDeContactToString rather than on the
                    // TypeDeContact value itself, so the order follows that text.
                    case "ColType":
                        if (ascendingOrder)
                            this.lstContactsEnCours = lstContactsEnCours.OrderBy(r => Entites.Parametre.TypeDeContactToString(r.TypeDeContact)).ToList();
                        else
                            this.lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => Entites.Parametre.TypeDeContactToString(r.TypeDeContact)).ToList();
                        break;

                    default:
                        break;
                }
                // Redraws the contact table from the reordered list.
                this.RemplirTblContacts(false);
            }
        }

        #endregion Contact

        #region Notes

        /// <summary>
        /// Typing in the title removes the highlight that btnEnregistrerNote_Click sets when the
        /// title is blank.
        /// </summary>
        private void txtTitreNote_TextChanged(object sender, EventArgs e) {
            this.txtTitreNote.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Typing in the body removes the highlight that btnEnregistrerNote_Click sets when the
        /// body is blank.
        /// </summary>
        private void txtCorpsNote_TextChanged(object sender, EventArgs e) {
            this.txtCorpsNote.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Returns the note editor to new-note mode. It clears every field and sets noteEnCours to
        /// null so the next save inserts instead of updating, and it restores the label text and
        /// color that dgvNotes_CellDoubleClick changes. Deleting a note also calls it.
        /// </summary>
        private void btnReinitialiserNote_Click(object sender, EventArgs e) {
            this.txtTitreNote.ResetText();
            this.txtCorpsNote.ResetText();
            this.chkAffNoteFacturation.Checked = false;
            // Setting the date and then clearing its text leaves the reminder visibly blank, and
            // saving treats blank text as no reminder.
            this.dtpDateRappelNote.Date = DateTime.Now;
            this.dtpDateRappelNote.txtDate.ResetText();
            this.txtUsagerRappelNote.ResetText();

            this.noteEnCours = null;
            this.lblNouvelleNote.Text = Langue.IsAnglais() ? "New note" : "Nouvelle note";
            this.lblNouvelleNote.ForeColor = SystemColors.ControlText;

            this.txtTitreNote.Focus();
        }


        /// <summary>
        /// Resolves the typed reminder user when the box loses focus. It only runs after the user
        /// edits the box (Modified) and only on non-blank text. On a match the text is replaced by
        /// the user's NomUsager; otherwise the box is highlighted, focused and selected. e is never
        /// read, so btnRechercherUsagerRappelNote_Click can pass null, and since Cancel is never
        /// set, focus can still leave.
        /// </summary>
        private void txtUsagerRappelNote_Validating(object sender, CancelEventArgs e) {
            if (!this.txtUsagerRappelNote.Modified)
                return;

            if (string.IsNullOrWhiteSpace(this.txtUsagerRappelNote.Text))
                return;

            Entites.Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsagerRappelNote.Text.Trim(), null, null);

            if (usager != null) {
                this.txtUsagerRappelNote.Text = usager.NomUsager;
            } else {
                this.txtUsagerRappelNote.BackColor = Util.GetCouleurTextbox;
                this.txtUsagerRappelNote.Focus();
                this.txtUsagerRappelNote.SelectAll();
            }

            // Resetting Modified makes a later focus loss without new typing skip the lookup.
            this.txtUsagerRappelNote.Modified = false;
        }

        private void txtUsagerRappelNote_TextChanged(object sender, EventArgs e) {
            this.txtUsagerRappelNote.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Opens the user search dialog modally. When a user is chosen, its NoVendeur goes into the
        /// box, the box is marked Modified, and the validating handler runs directly so the value
        /// resolves to NomUsager as if it had been typed.
        /// </summary>
        private void btnRechercherUsagerRappelNote_Click(object sender, EventArgs e) {
            frmRechercheUsagers _frmRechercheUsagers = new frmRechercheUsagers(decocher_equipe: true);
            _frmRechercheUsagers.ShowDialog();

            if (_frmRechercheUsagers.usagerSelectionne == null)
                return;

            this.txtUsagerRappelNote.Text = _frmRechercheUsagers.usagerSelectionne.NoVendeur;
            this.txtUsagerRappelNote.Modified = true;
            this.txtUsagerRappelNote_Validating(null, null);
        }

        /// <summary>
        /// Saves the note in the editor. The supplier is saved first and nothing happens if that
        /// fails. The title and then the body must be non-blank; the first blank one is highlighted
        /// and focused. noteEnCours decides between updating the note loaded by double-click and
        /// inserting a new one.
        /// </summary>
        private void btnEnregistrerNote_Click(object sender, EventArgs e) {
            if (!this.EnregistrerFournisseur(viderEcran: false))
                return;

            if (string.IsNullOrWhiteSpace(this.txtTitreNote.Text)) {
                this.txtTitreNote.BackColor = Util.GetCouleurTextbox;
                this.txtTitreNote.Focus();
            } else if (string.IsNullOrWhiteSpace(this.txtCorpsNote.Text)) {
                this.txtCorpsNote.BackColor = Util.GetCouleurTextbox;;
                this.txtCorpsNote.Focus();
            } else {
                DateTime? dateRappel;
                dateRappel = null;
                // The reminder date counts only when its text is non-blank and the date is not
                // 1/1/0001, which this form treats as empty; otherwise null is stored.
                if (!string.IsNullOrWhiteSpace(this.dtpDateRappelNote.txtDate.Text) && this.dtpDateRappelNote.Date.Date != new DateTime(1, 1, 1).Date)
                    dateRappel = this.dtpDateRappelNote.Date;

                // The reminder user defaults to the logged-in user and falls back to it when the
                // typed name does not resolve, so IdUsagerRappel is set even when there is no
                // reminder date.
                int idUsagerRappel = Auth.Usager.Id;
                if (!string.IsNullOrWhiteSpace(this.txtUsagerRappelNote.Text)) {
                    Entites.Usager usagerTemp = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsagerRappelNote.Text.Trim(), null, null);
                    if (usagerTemp != null)
                        idUsagerRappel = usagerTemp.Id;
                }

                if (this.noteEnCours != null) {
                    // On both update and insert the title is only trimmed, while the body is
                    // trimmed and upper-cased.
                    this.noteEnCours.Titre = this.txtTitreNote.Text.Trim();
                    this.noteEnCours.Corps = this.txtCorpsNote.Text.Trim().ToUpper();
                    this.noteEnCours.AfficherFacturation = this.chkAffNoteFacturation.Checked;
                    this.noteEnCours.DateRappel = dateRappel;
                    this.noteEnCours.IdUsagerRappel = idUsagerRappel;
                    this.noteEnCours.Update();
                } else {
                    // A new note gets id 0, the current supplier and author, the current time and
                    // the note type; the attachment argument is null because a text note carries
                    // no file.
                    Fournisseur.Note note = new Fournisseur.Note(0, this.fournisseurEnCours.IdFournisseur, Auth.Usager.Id, this.txtTitreNote.Text.Trim(), this.txtCorpsNote.Text.Trim().ToUpper(), DateTime.Now, Fournisseur.Note.Type.note, this.chkAffNoteFacturation.Checked, null);
                    note.DateRappel = dateRappel;
                    note.IdUsagerRappel = idUsagerRappel;
                    note.Insert();
                }

                // After a save the table is refilled and the editor is reset the same way as in
                // btnReinitialiserNote_Click, so the form goes back to new-note mode.
                this.RemplirTblNotes();
                this.chkAffNoteFacturation.Checked = false;
                this.txtTitreNote.ResetText();
                this.txtCorpsNote.ResetText();
                this.txtTitreNote.Focus();
                this.dtpDateRappelNote.Date = DateTime.Now;
                this.dtpDateRappelNote.txtDate.ResetText();
                this.txtUsagerRappelNote.ResetText();

                this.noteEnCours = null;
                this.lblNouvelleNote.Text = Langue.IsAnglais() ? "New note" : "Nouvelle note";
                this.lblNouvelleNote.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Supplies notes grid cells from lstNoteEnCours[e.RowIndex]. Header rows, a null list and
        /// rows past the end leave the cell empty. The reminder date is shown as a short date only
        /// when it is set and not 1/1/0001; any column not listed, such as the delete column, gets
        /// no value here.
        /// </summary>
        private void dgvNotes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex <= -1 || this.lstNoteEnCours == null || e.RowIndex >= this.lstNoteEnCours.Count)
                return;

            Fournisseur.Note note = this.lstNoteEnCours[e.RowIndex];

            switch (dgvNotes.Columns[e.ColumnIndex].Name) {
                case "ColTitreNote":
                    e.Value = note.Titre;
                    break;

                case "ColCorpsNote":
                    e.Value = note.Corps;
                    break;

                case "ColDateRappelNote":
                    if (note.DateRappel.HasValue && note.DateRappel.Value.Date != new DateTime(1, 1, 1).Date)
                        e.Value = note.DateRappel.Value.ToShortDateString();
                    break;
            }
        }

        private void txtNumero_TextChanged(object sender, EventArgs e) {
            this.txtNumero.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// On attachment rows, the title and body cells are drawn in the HotTrack color with the
        /// fNote font, which marks the cells that dgvNotes_CellClick opens.
        /// </summary>
        private void dgvNotes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.RowIndex <= -1 || this.lstNoteEnCours == null || e.RowIndex >= this.lstNoteEnCours.Count)
                return;

            if (lstNoteEnCours[e.RowIndex].TypeDeNote == Fournisseur.Note.Type.pieceJointe && (dgvNotes.Columns[e.ColumnIndex].Name == "ColTitreNote" || dgvNotes.Columns[e.ColumnIndex].Name == "ColCorpsNote")) {
                e.CellStyle.ForeColor = SystemColors.HotTrack;
                e.CellStyle.Font = this.fNote;
            }
        }

        /// <summary>
        /// Handles clicks on the notes grid. Clicking the title or body of an attachment writes its
        /// stored bytes to the temp folder under the note's title and opens the file with
        /// Process.Start, which uses the shell's file association; any error is shown in a message
        /// box. Clicking ColSupprimerNote asks for confirmation before deleting.
        /// </summary>
        private void dgvNotes_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex <= -1 || this.lstNoteEnCours == null || e.RowIndex >= this.lstNoteEnCours.Count)
                return;

            string question;

            switch (dgvNotes.Columns[e.ColumnIndex].Name) {
                case "ColTitreNote":
                case "ColCorpsNote":
                    if (this.lstNoteEnCours[e.RowIndex].TypeDeNote == Fournisseur.Note.Type.pieceJointe) {
                        try {
                            if (this.lstNoteEnCours[e.RowIndex].PieceJointe != null) {
                                string dossierTemp = Path.GetTempPath();
                                // WriteAllBytes overwrites any temp file that already has the same
                                // title.
                                File.WriteAllBytes(string.Format("{0}\\{1}", dossierTemp, this.lstNoteEnCours[e.RowIndex].Titre), this.lstNoteEnCours[e.RowIndex].PieceJointe);
                                System.Diagnostics.Process.Start(string.Format("{0}\\{1}", dossierTemp, this.lstNoteEnCours[e.RowIndex].Titre));
                            }
                        } catch (Exception ex) {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    break;

                case "ColSupprimerNote":
                    question = Langue.IsAnglais() ? "Do you want to delete this note or attachment?" : "Désirez-vous supprimer cette note ou pièce jointe?";

                    if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // After the delete the table is refilled and the editor is reset, so
                    // noteEnCours cannot still refer to the deleted note for a later save.
                    this.lstNoteEnCours[e.RowIndex].Delete();
                    this.RemplirTblNotes();
                    this.btnReinitialiserNote_Click(null, null);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the selected note into the editor for changes. The row comes from the single
        /// selected row, not from e.RowIndex, and nothing happens unless exactly one row is
        /// selected. Attachments cannot be edited: noteEnCours is set back to null and the editor
        /// stays as it was.
        /// </summary>
        private void dgvNotes_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex <= -1 || this.lstNoteEnCours == null || this.dgvNotes.SelectedRows.Count != 1)
                return;

            this.noteEnCours = this.lstNoteEnCours[this.dgvNotes.SelectedRows[0].Index];

            if (this.noteEnCours.TypeDeNote == Fournisseur.Note.Type.pieceJointe) {
                this.noteEnCours = null;
            } else {
                this.txtTitreNote.Text = this.noteEnCours.Titre;
                this.txtCorpsNote.Text = this.noteEnCours.Corps;
                this.chkAffNoteFacturation.Checked = this.noteEnCours.AfficherFacturation;

                // The reminder fields are cleared first so that values from a note loaded earlier
                // do not remain when this note has no reminder.
                this.dtpDateRappelNote.Date = DateTime.Now;
                this.dtpDateRappelNote.txtDate.ResetText();
                this.txtUsagerRappelNote.ResetText();

                if (this.noteEnCours.DateRappel.HasValue && this.noteEnCours.DateRappel.Value.Date != new DateTime(1, 1, 1).Date) {
                    this.dtpDateRappelNote.Date = this.noteEnCours.DateRappel.Value.Date;

                    // The reminder user is shown only for a note with a valid reminder date and a
                    // positive user id; if GetUsagerParId finds no user, the box stays empty.
                    if (this.noteEnCours.IdUsagerRappel > 0) {
                        Entites.Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(this.noteEnCours.IdUsagerRappel, null, null, true);
                        if (usager != null)
                            this.txtUsagerRappelNote.Text = usager.NomUsager;
                    }
                }

                // The label switches to edit mode in dark red; btnReinitialiserNote_Click and a
                // successful save change it back.
                this.lblNouvelleNote.Text = Langue.IsAnglais() ? "Edit note" : "Modifier note";
                this.lblNouvelleNote.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// Adds one attachment note for each chosen file. The storage limit from
        /// Methodes.PeutAjouterPieceJointe is checked first and the supplier is saved next; if
        /// either fails, the handler stops before the file dialog opens.
        /// </summary>
        private void btnAjouterPieceJointe_Click(object sender, EventArgs e) {
            if (!Methodes.PeutAjouterPieceJointe()) {
                string message = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    message = "Data storage limit has been reached, you cannot add new attachments";
                MessageBox.Show(message, "Attention");
                return;
            }

            if (!this.EnregistrerFournisseur(viderEcran: false))
                return;

            OpenFileDialog newFile = new OpenFileDialog();
            newFile.Multiselect = true;

            if (newFile.ShowDialog() == DialogResult.Cancel)
                return;

            // Each file is read and inserted on its own. A failure shows its message and the loop
            // goes on with the remaining files, so some files can be saved while others are not.
            // The table is refilled once, after the loop.
            for (int i = 0; i < newFile.FileNames.Length; i++) {
                string nomFichier = newFile.SafeFileNames[i];
                string path = newFile.FileNames[i];

                try {
                    byte[] fileContent = System.IO.File.ReadAllBytes(path);
                    // For an attachment the title is the file name without its folder, the body is
                    // the full source path, display on invoicing is off, and the content is stored
                    // compressed by Methodes.CompressByteArray.
                    Fournisseur.Note note = new Fournisseur.Note(0, this.fournisseurEnCours.IdFournisseur, Auth.Usager.Id, nomFichier, path, DateTime.Now, Fournisseur.Note.Type.pieceJointe, false, Methodes.CompressByteArray(fileContent));
                    note.Insert();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                }
            }

            this.RemplirTblNotes();
        }

        #endregion Notes

        #region Exemption de taxe

        /// <summary>
        /// Resolves a typed tax number when the box loses focus, and only after an edit. Blank text
        /// clears the description label. A match rewrites the box with the tax's Numero and the
        /// label with its Description; no match clears the label and highlights, focuses and
        /// selects the box. Modified is reset only when the text is non-blank.
        /// </summary>
        private void txtTaxe_Validating(object sender, CancelEventArgs e) {
            if (!this.txtTaxe.Modified)
                return;

            if (string.IsNullOrWhiteSpace(this.txtTaxe.Text)) {
                this.lblTaxe.ResetText();
            } else {
                Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(this.txtTaxe.Text.Trim(), null, null);

                if (taxe != null) {
                    this.txtTaxe.Text = taxe.Numero;
                    this.lblTaxe.Text = taxe.Description;
                } else {
                    this.lblTaxe.ResetText();
                    this.txtTaxe.BackColor = Util.GetCouleurTextbox;
                    this.txtTaxe.Focus();
                    this.txtTaxe.SelectAll();
                }

                this.txtTaxe.Modified = false;
            }
        }

        private void txtTaxe_TextChanged(object sender, EventArgs e) {
            this.txtTaxe.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Opens the tax search dialog. When a tax is chosen, its number goes into the box, the box
        /// is marked Modified, and the validating handler runs directly to fill in the description.
        /// </summary>
        private void btnRechercherTaxe_Click(object sender, EventArgs e) {
            frmRechercheTaxeC frmRechercheTaxeC = new frmRechercheTaxeC();
            frmRechercheTaxeC.ShowDialog();

            if (frmRechercheTaxeC.TaxeSelectionne == null)
                return;

            this.txtTaxe.Text = frmRechercheTaxeC.TaxeSelectionne.Numero;
            this.txtTaxe.Modified = true;
            this.txtTaxe_Validating(null, null);
        }

        /// <summary>
        /// Adds a tax exemption for the current supplier once the supplier is saved. The number
        /// must be non-blank and must resolve through GetTaxeParNumero; the lookup is repeated here
        /// because the box may still hold text that was never validated. ExemptionExist blocks a
        /// second exemption for the same tax and supplier, showing a message and clearing the
        /// input.
        /// </summary>
        private void btnEnregistrerExemption_Click(object sender, EventArgs e) {
            if (!this.EnregistrerFournisseur(viderEcran: false))
                return;

            if (string.IsNullOrWhiteSpace(this.txtTaxe.Text)) {
                this.txtTaxe.BackColor = Util.GetCouleurTextbox;
                this.txtTaxe.Focus();
            } else {
                Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(this.txtTaxe.Text.Trim(), null, null);
                if (taxe == null) {
                    this.txtTaxe.BackColor = Util.GetCouleurTextbox;
                    this.txtTaxe.Focus();
                    this.txtTaxe.SelectAll();
                } else {
                    if (Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.ExemptionExist(taxe.IdTaxe, this.fournisseurEnCours.IdFournisseur)) {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This tax is already exempt for this supplier";
                        else
                            message = "Cette taxe est déjà exemptée pour ce fournisseur";
                        MessageBox.Show(message, "Attention");
                        this.lblTaxe.ResetText();
                        this.txtTaxe.ResetText();
                        this.txtTaxe.Focus();
                    } else {
                        Fournisseur.Exemption exemption = new Fournisseur.Exemption(taxe.IdTaxe, this.fournisseurEnCours.IdFournisseur);
                        exemption.Insert();

                        this.RemplirTblExemptions();
                        this.lblTaxe.ResetText();
                        this.txtTaxe.ResetText();
                        this.txtTaxe.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Supplies exemption grid cells from lstExemptionsEnCours, using the same row guard as the
        /// notes grid. Taux is formatted with "P5", a percentage with five decimals: 0.05 displays
        /// as 5.00000 %, with the symbol placed according to the culture.
        /// </summary>
        private void dgvExemptionTaxes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex <= -1 || this.lstExemptionsEnCours == null || e.RowIndex >= this.lstExemptionsEnCours.Count)
                return;

            Fournisseur.Exemption exemption = this.lstExemptionsEnCours[e.RowIndex];

            switch (dgvExemptionTaxes.Columns[e.ColumnIndex].Name) {
                case "ColTaxe":
                    e.Value = exemption.Taxe;
                    break;

                case "ColDescription":
                    e.Value = exemption.DescriptionTaxe;
                    break;

                case "ColTaux":
                    e.Value = exemption.Taux.ToString("P5");
                    break;

                case "ColDevise":
                    e.Value = exemption.Devise;
                    break;
            }
        }

        /// <summary>
        /// Acts only on valid rows of the ColSupprimerTaxe column. After confirmation the exemption
        /// is deleted and also removed from lstExemptionsEnCours before the table is refilled,
        /// which keeps list indexes matched to grid rows.
        /// </summary>
        private void dgvExemptionTaxes_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex <= -1 || this.lstExemptionsEnCours == null || e.RowIndex >= this.lstExemptionsEnCours.Count || dgvExemptionTaxes.Columns[e.ColumnIndex].Name != "ColSupprimerTaxe")
                return;
            string question;
            if (Langue.IsAnglais())
                question = "Do you want to delete this tax exemption?";
            else
                question = "Désirez-vous supprimer cette exemption de taxe?";

            if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            this.lstExemptionsEnCours[e.RowIndex].Delete();
            this.lstExemptionsEnCours.RemoveAt(e.RowIndex);

            this.RemplirTblExemptions();
        }

        #endregion Exemption de taxe

        #region Absences

        /// <summary>
        /// Supplies absence grid cells from lstAbsences. Start and end dates are shown as short
        /// dates, and ColBloquerHoraireAbsences receives the HoraireBloque boolean as is.
        /// </summary>
        private void dgvAbsences_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex <= -1 || e.RowIndex >= lstAbsences.Count)
                return;

            Entites.Disponibilite disponibilite = lstAbsences[e.RowIndex];
            switch (dgvAbsences.Columns[e.ColumnIndex].Name) {
                case "ColDuAbsences":
                    e.Value = disponibilite.Du.ToShortDateString();
                    break;
                case "ColAuAbsences":
                    e.Value = disponibilite.Au.ToShortDateString();
                    break;
                case "ColRaisonAbsences":
                    e.Value = disponibilite.Raison;
                    break;
                case "ColBloquerHoraireAbsences":
                    e.Value = disponibilite.HoraireBloque;
                    break;
            }
        }

        /// <summary>
        /// Records an absence period for the current supplier once the supplier is saved. The start
        /// date and then the end date must each have non-blank text and must not be 1/1/0001; the
        /// first one that fails is highlighted and focused. The reason may be empty. After Ajouter
        /// the table is refilled and the inputs go back to today with the block box unchecked.
        /// </summary>
        private void btnEnregistrerAbsence_Click(object sender, EventArgs e) {
            if (!this.EnregistrerFournisseur(viderEcran: false))
                return;

            if (string.IsNullOrWhiteSpace(this.dtpDuAbsence.txtDate.Text) || this.dtpDuAbsence.Date.Date == new DateTime(1, 1, 1).Date) {
                this.dtpDuAbsence.txtDate.BackColor = Util.GetCouleurTextbox;
                this.dtpDuAbsence.txtDate.Focus();
            } else if (string.IsNullOrWhiteSpace(this.dtpAuAbsence.txtDate.Text) || this.dtpAuAbsence.Date.Date == new DateTime(1, 1, 1).Date) {
                this.dtpAuAbsence.txtDate.BackColor = Util.GetCouleurTextbox;
                this.dtpAuAbsence.txtDate.Focus();
            } else {
                Entites.Disponibilite disponibilite = new Entites.Disponibilite(this.dtpDuAbsence.Date, this.dtpAuAbsence.Date, this.txtRaisonAbsences.Text.Trim(), this.fournisseurEnCours.IdFournisseur, this.chkBloquerHoraireAbsence.Checked);
                disponibilite.Ajouter();

                RemplirTblAbsences();
                dtpDuAbsence.Date = DateTime.Now;
                dtpAuAbsence.Date = DateTime.Now;
                txtRaisonAbsences.ResetText();
                chkBloquerHoraireAbsence.Checked = false;
            }
        }

        /// <summary>
        /// Follows the same pattern as exemption deletion: only the delete column on a valid row, a
        /// confirmation, then Supprimer, removal from lstAbsences and a refill.
        /// </summary>
        private void dgvAbsences_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex <= -1 || lstAbsences == null || e.RowIndex >= lstAbsences.Count || dgvAbsences.Columns[e.ColumnIndex].Name != "ColSupprimerAbsences")
                return;
            string question;
            if (Langue.IsAnglais())
                question = "Do you want to delete this absence?";
            else
                question = "Désirez-vous supprimer cette absence?";

            if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            this.lstAbsences[e.RowIndex].Supprimer();
            lstAbsences.RemoveAt(e.RowIndex);

            RemplirTblAbsences();
        }

        #endregion Absences

        /// <summary>
        /// Deletes the supplier whose number is in txtNumero. The supplier is looked up again by
        /// number instead of using fournisseurEnCours. A blank number is highlighted; an unknown
        /// supplier or one for which EstUtilise returns true shows a message and stops. After
        /// confirmation the supplier is deleted and ViderEcran(string.Empty) clears the form.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e) {
            Fournisseur fournisseur = null;

            if (string.IsNullOrWhiteSpace(this.txtNumero.Text)) {
                this.txtNumero.BackColor = Util.GetCouleurTextbox;
                this.txtNumero.Focus();
            } else {
                fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtNumero.Text.Trim(), null, null, 0, null, null);
                if (fournisseur == null) {
                    string message;
                    if (Langue.IsAnglais())
                        message = "This supplier does not exist";
                    else
                        message = "Ce fournisseur n'existe pas";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                if (fournisseur.EstUtilise()) {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You can not delete this supplier because it is used";
                    else
                        message = "Vous ne pouvez pas supprimer ce fournisseur puisqu'il est utilisé";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                string question;
                if (Langue.IsAnglais())
                    question = "Do you want to delete this supplier?";
                else
                    question = "Désirez-vous supprimer ce fournisseur?";

                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                fournisseur.Delete();

                ViderEcran(string.Empty);
            }
        }

        #region KeyDown

        /// <summary>
        /// Return key presses are flagged as handled; every other key passes through unchanged.
        /// </summary>
        private void txtCommentaire_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        #endregion KeyDown

        #region Onglet imports

        /// <summary>
        /// Supplies import parameter cells from lstParametresImportation. The three percentage
        /// fields are stored as fractions and formatted with "P", so 0.15 shows as 15.00 %; a zero
        /// value leaves its cell blank. The CoutNet and PrixNet columns receive their booleans as
        /// is.
        /// </summary>
        private void dgvParametresImport_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstParametresImportation.Count)
                return;

            Fournisseur.ParametresImportation parametreImp = this.lstParametresImportation[e.RowIndex];

            switch (dgvParametresImport.Columns[e.ColumnIndex].Name) {
                case "ColCategorieImport":
                    e.Value = parametreImp.Categorie;
                    break;

                case "ColMajoration":
                    if (parametreImp.Majoration != 0)
                        e.Value = parametreImp.Majoration.ToString("P");
                    break;

                case "ColCoutNetImport":
                    e.Value = parametreImp.CoutNet;
                    break;

                case "ColEscompteSurPDSF":
                    if (parametreImp.EscompteSurPDSF != 0)
                        e.Value = parametreImp.EscompteSurPDSF.ToString("P");
                    break;

                case "ColEscSuppSurPDSF":
                    if (parametreImp.EscompteSuppSurPDSF != 0)
                        e.Value = parametreImp.EscompteSuppSurPDSF.ToString("P");
                    break;

                case "ColPrixDetailNetImport":
                    e.Value = parametreImp.PrixNet;
                    break;
            }
        }

        /// <summary>
        /// Writes an edited cell back to lstParametresImportation. Percentages are typed as whole
        /// percents: negative values become 0 and the result is divided by 100, so 15 is stored as
        /// 0.15. The columns exclude each other: a positive Majoration clears CoutNet and checking
        /// CoutNet sets Majoration to 0; a positive EscompteSurPDSF also clears CoutNet; a positive
        /// EscompteSuppSurPDSF clears PrixNet, and checking PrixNet sets both PDSF discounts to 0.
        /// </summary>
        private void dgvParametresImport_CellValuePushed(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstParametresImportation.Count)
                return;

            switch (dgvParametresImport.Columns[e.ColumnIndex].Name) {
                case "ColMajoration":
                    decimal majoration = Methodes.champDecimal(e.Value);
                    if (majoration < 0)
                        majoration = 0;
                    majoration = majoration / 100;
                    this.lstParametresImportation[e.RowIndex].Majoration = majoration;
                    if (majoration > 0)
                        this.lstParametresImportation[e.RowIndex].CoutNet = false;
                    break;

                case "ColCoutNetImport":
                    this.lstParametresImportation[e.RowIndex].CoutNet = Convert.ToBoolean(e.Value);
                    if (Convert.ToBoolean(e.Value))
                        this.lstParametresImportation[e.RowIndex].Majoration = 0;
                    break;

                case "ColEscompteSurPDSF":
                    decimal escompteSurPDSF = Methodes.champDecimal(e.Value);
                    if (escompteSurPDSF < 0)
                        escompteSurPDSF = 0;
                    escompteSurPDSF = escompteSurPDSF / 100;
                    this.lstParametresImportation[e.RowIndex].EscompteSurPDSF = escompteSurPDSF;
                    if (escompteSurPDSF > 0)
                        this.lstParametresImportation[e.RowIndex].CoutNet = false;
                    break;

                case "ColEscSuppSurPDSF":
                    decimal escompteSuppSurPDSF = Methodes.champDecimal(e.Value);
                    if (escompteSuppSurPDSF < 0)
                        escompteSuppSurPDSF = 0;
                    escompteSuppSurPDSF = escompteSuppSurPDSF / 100;
                    this.lstParametresImportation[e.RowIndex].EscompteSuppSurPDSF = escompteSuppSurPDSF;
                    if (escompteSuppSurPDSF > 0)
                        this.lstParametresImportation[e.RowIndex].PrixNet = false;
                    break;

                case "ColPrixDetailNetImport":
                    this.lstParametresImportation[e.RowIndex].PrixNet = Convert.ToBoolean(e.Value);
                    if (Convert.ToBoolean(e.Value)) {
                        this.lstParametresImportation[e.RowIndex].EscompteSurPDSF = 0;
                        this.lstParametresImportation[e.RowIndex].EscompteSuppSurPDSF = 0;
                    }
                    break;
            }

            // Nothing is written to the database here. isModify and the enabled save item mark the
            // form as having changes, and Refresh repaints the grid so cells cleared by the rules
            // above show their new values.
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
            this.dgvParametresImport.Refresh();
        }

        #endregion Onglet import

        #region Onglet attestation

        /// <summary>
        /// Return key presses in the attestation note are flagged as handled; every other key
        /// passes through unchanged.
        /// </summary>
        private void txtNoteAttestation_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        /// <summary>
        /// Picks the attestation file. The storage limit is checked first, then a supplier must
        /// already be loaded; unlike the notes tab, the supplier is not saved here. Only one file
        /// can be chosen, and only its full path is shown in lblPieceJointeAttestation, because
        /// this handler does not read the file.
        /// </summary>
        private void btnPieceJointeAttestation_Click(object sender, EventArgs e) {
            if (!Methodes.PeutAjouterPieceJointe()) {
                string message = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    message = "Data storage limit has been reached, you cannot add new attachments";
                MessageBox.Show(message, "Attention");
                return;
            }
            if (this.fournisseurEnCours == null)
                return;

            OpenFileDialog newFile = new OpenFileDialog();
            newFile.Multiselect = false;

            if (newFile.ShowDialog().Equals(DialogResult.Cancel))
                return;

            string nomFichier = newFile.SafeFileName;
            string path = newFile.FileName;
            string contenu = string.Empty;

            this.lblPieceJointeAttestation.Text = path;
        }

        #endregion Onglet attestation
    }
}
