/*
 * Drives the notes-and-attachments tab of the requisition form and several other handlers on the
 * same form: label printing, e-mailing the requisition as a PDF, moving to the next requisition,
 * new product grid rows and the transport field. Notes hang off the current requisition id, so the
 * save and attach handlers first force the requisition to be saved when that id is still zero. The
 * current row of dgNotes decides whether a save edits an existing note or creates one. The
 * selection handler fills the shared editor controls (title box, rich text box, file name and path
 * labels), and the add and delete handlers clear them.
 */
using Qios.DevSuite.Components.Ribbon;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRequisition2 : QRibbonForm
    {
        //--------------------------------------------
        //-Notes et pièces jointes -------------------
        //--------------------------------------------

        private void btnEnregistrerNote_Click(object sender, EventArgs e)
        {
            // A note needs a stored requisition to attach to, so an unsaved requisition (id 0) is
            // saved first and the handler stops if that save fails.
            if (idRequisition == 0 && !Enregistrer()) return;
            // This second check stops the handler when the save reported success but the id is
            // still zero.
            if (idRequisition == 0) return;

            //ok pour l'enregistrement
            if (rtbNotes.Text != "" || lblNomFichier.Text != "")
            {
                if (txtTitre.Text == "")
                {
                    txtTitre.Text = DateTime.Now.ToShortDateString();
                }
                Entites.Note_PJ note = null;

                //modification d'une note
                int idNote = 0;
                // Whether this is an edit depends on the grid's current row; the new-note handler
                // clears the current cell so that the next save takes the else branch. Cell 1 of a
                // row holds the note id.
                if (dgNotes.CurrentRow != null)
                {
                    idNote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);
                    note = Entites.Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(idRequisition, idNote);
                }
                else
                {
                    note = new Entites.Note_PJ();
                    // The date is only set for a new note, so editing an existing note keeps its
                    // stored date.
                    note.dateNote = DateTime.Now;
                }
                note.idNotePJ = idRequisition;
                note.idNote = idNote;
                note.titre = txtTitre.Text;
                // Every backslash of the RTF is doubled before storing, so "\par" is stored as
                // "\\par"; the selection handler halves them again on load.
                note.note = rtbNotes.Rtf.Replace("\\", "\\\\");
                // The path comes from the hidden label that the selection handler fills from the
                // loaded note, so a note with an attachment keeps its file link when only its text
                // is edited.
                note.path = lblChemin.Text;
                note.typeNote = Convert.ToInt32(Entites.Note_PJ.TypeNote.Requisition);

                Entites.Note_PJ.EnregistrerNote(note);
                ListeNotes(idRequisition);
            }
        }

        private void btnRegulier_Click(object sender, EventArgs e)
        {
            rtbNotes.SelectionFont = new System.Drawing.Font(rtbNotes.Font, FontStyle.Regular);
        }

        private void btnGras_Click(object sender, EventArgs e)
        {
            rtbNotes.SelectionFont = new System.Drawing.Font(rtbNotes.Font, FontStyle.Bold);
        }

        private void btnItalique_Click(object sender, EventArgs e)
        {
            rtbNotes.SelectionFont = new System.Drawing.Font(rtbNotes.Font, FontStyle.Italic);
        }

        private void btnSouligne_Click(object sender, EventArgs e)
        {
            rtbNotes.SelectionFont = new System.Drawing.Font(rtbNotes.Font, FontStyle.Underline);
        }

        private void dgNotes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //Supprimer = 3
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                // Column 3 is the delete column, and the row index check skips clicks on the
                // header row (index -1). The confirmation shows the title currently in the editor,
                // which the selection handler loaded from the selected note.
                DialogResult reponse;
                if (Langue.IsAnglais())
                    reponse = MessageBox.Show("Do you really want to delete the selected note (" + txtTitre.Text + ")?", "Confirmation", MessageBoxButtons.YesNo);
                else
                    reponse = MessageBox.Show("Voulez-vous vraiment supprimer la note sélectionnée (" + txtTitre.Text + ")?", "Confirmation", MessageBoxButtons.YesNo);

                if (reponse != DialogResult.Yes)
                {
                    return;
                }

                // Deletion only goes ahead when the requisition can still be read back from the
                // database.
                Entites.Requisitions rma = Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idRequisition, null, null, true);

                if (rma == null)
                {
                    return;
                }

                // The note to delete is identified by the current row's id cell, not by the
                // clicked row index.
                if (dgNotes.CurrentRow != null)
                {
                    int idNote = 0;
                    idNote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);

                    string chemin = Entites.Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(idRequisition, idNote).path;

                    Entites.Note_PJ.SupprimerNoteProduit(idRequisition, idNote);
                }

                // Once the note is deleted, the editor is reset to the empty new-note state and
                // the grid is reloaded.
                txtTitre.Text = "";
                rtbNotes.Rtf = "";
                lblNomFichier.Text = "";
                lblChemin.Text = "";
                txtTitre.Visible = true;
                lblNomFichier.Visible = false;

                ListeNotes(idRequisition);
                rtbNotes.Focus();
            }
        }

        private void dgNotes_SelectionChanged(object sender, EventArgs e)
        {
            if (idRequisition <= 0) { }
            else
            {
                if (dgNotes.SelectedRows.Count > 0)
                {
                    // Only the first selected row is used; its cell 1 holds the note id looked up
                    // together with the requisition id.
                    int idnote = Convert.ToInt32(dgNotes.SelectedRows[0].Cells[1].Value);

                    Entites.Note_PJ note = Entites.Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(idRequisition, idnote);
                    if (note != null)
                    {
                        txtTitre.Text = note.titre;
                        try
                        {
                            // Stored RTF has doubled backslashes, so they are halved before the
                            // text is given to the rich text box.
                            rtbNotes.Rtf = note.note.Replace("\\\\", "\\");
                        }
                        catch
                        {
                            // Assigning text that is not valid RTF throws, so the stored text is
                            // then shown as plain text instead.
                            rtbNotes.Text = note.note;
                        }

                        lblNomFichier.Text = note.path;
                        lblChemin.Text = note.path;

                        // A note with no path is a text note and shows the editable title. A note
                        // with a path shows the file label in its place, and that label holds the
                        // full stored path.
                        if (note.path == "")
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
        }

        //ajouter une note
        private void btnAjouterNote_Click(object sender, EventArgs e)
        {
            // Clearing both the selection and the current cell leaves CurrentRow null, so the next
            // save or attachment creates a new note instead of overwriting the last one selected.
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

        //trouver le fichier
        private void btnTrouverFichier_Click(object sender, EventArgs e)
        {
            // The storage limit is checked before anything is saved or any dialog is opened.
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string message = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    message = "Data storage limit has been reached, you cannot add new attachments";
                MessageBox.Show(message, "Attention");
                return;
            }

            // As for notes, the requisition must have a positive id before a file can be attached
            // to it.
            if (idRequisition <= 0 && !Enregistrer()) return;
            if (idRequisition <= 0) return;

            OpenFileDialog dialogue = new OpenFileDialog();
            dialogue.Multiselect = false;

            if (dialogue.ShowDialog() == DialogResult.OK)
            {
                // 21 fév 2024 : on change le nom affiché de la note pour seulement le nom de fichier
                string titre = dialogue.SafeFileName;
                // The title is the chosen file's name without its folders, while the full path is
                // kept in the note's path.
                string cheminEntier = dialogue.FileName;
                Entites.Note_PJ note = null;

                //modification d'une note
                int idNote = 0;
                // With a current row, the chosen file replaces the attachment of that existing
                // note; otherwise a new note is built.
                if (dgNotes.CurrentRow != null)
                {
                    idNote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);
                    note = Entites.Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(idRequisition, idNote);
                }
                else
                {
                    note = new Entites.Note_PJ();
                }
                txtTitre.Text = titre;
                note.idNotePJ = idRequisition;
                note.idNote = idNote;
                note.titre = txtTitre.Text;
                note.note = rtbNotes.Rtf.Replace("\\", "\\\\");
                note.path = cheminEntier;
                // Unlike a text save, attaching a file always stamps the note with the current
                // date, even when an existing note is edited.
                note.dateNote = DateTime.Now;
                note.typeNote = Convert.ToInt32(Entites.Note_PJ.TypeNote.Requisition);

                // The file is read and compressed into the note. If it cannot be read, the
                // error is shown and the note is not saved.
                if (!string.IsNullOrWhiteSpace(note.path))
                {
                    try
                    {
                        System.IO.FileInfo fileDetail = new System.IO.FileInfo(note.path);
                        if (fileDetail != null)
                        {
                            // The whole file is read into memory and its compressed bytes are
                            // stored on the note, so the attachment does not depend on the file
                            // staying at that path.
                            byte[] buffer = System.IO.File.ReadAllBytes(note.path);
                            note.PieceJointe = Methodes.CompressByteArray(buffer);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A read failure, such as a missing or locked file, shows the error and
                        // leaves the note unsaved.
                        MessageBox.Show(ex.Message, "Attention");
                        return;
                    }
                }

                Entites.Note_PJ.EnregistrerNote(note);
                ListeNotes(idRequisition);
            }
        }

        //Gestion des menus : Imprimer
        private void qitmEtiquette_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The requisition is always saved before printing, so the label reflects the values
            // currently on screen.
            if (!Enregistrer()) return;
            if (idRequisition == 0) return;

            PrintDialog prtEtiquette = new PrintDialog();
            // The default label printer is looked up for the active branch and for the counter
            // user when one is set, otherwise for the logged-in user. When no printer is found,
            // the dialog opens on its own default.
            string printerName = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteEtiquetteDefaut(Entites.Singleton.GetInstance.SuccursaleActive.numero, (Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id), null, null);
            if (!string.IsNullOrWhiteSpace(printerName))
                prtEtiquette.PrinterSettings.PrinterName = printerName;

            
            if (prtEtiquette.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // The requisition is read back from the database after the save, and that copy is what
            // gets printed.
            ImpressionAutre imp = new ImpressionAutre(ObjetImprime.rma, prtEtiquette.PrinterSettings,
                Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idRequisition, null, null, true));
            imp.Print();

        }

        private void txtTransportPaye_Validating(object sender, CancelEventArgs e)
        {
            // Negative amounts are clamped to zero, and the text is rewritten in the current
            // culture's currency format; for example, a parsed -5 is shown as the currency form of
            // 0.
            decimal decTransport = Methodes.champDecimal(txtTransportPaye.Text);
            if (decTransport < 0) decTransport = 0;
            txtTransportPaye.Text = decTransport.ToString("C");
        }

        private void chxProchainSuivi_DateValide(object sender, EventArgs e)
        {
            if (!Entites.Singleton.GetInstance.GetCrmActif || idRequisition == 0) return;
        }

        /// <summary>
        /// Handling this event, even with an empty body, stops the grid from showing its default
        /// error dialog when a cell value cannot be shown or parsed.
        /// </summary>
        private void dgvProduit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvProduit_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Each new product row gets its own combo cell listing the measure units sorted by
            // code, storing the unit Id and showing its Code.
            var mesures = Entites.Singleton.GetInstance.LstMesures.OrderBy(m => m.Code).ToList();
            var cbxMesures = new DataGridViewComboBoxCell();
            cbxMesures.ValueMember = "Id";
            cbxMesures.DisplayMember = "Code";
            cbxMesures.DataSource = mesures;
            e.Row.Cells[6] = cbxMesures;
            // Column 10 of the new row is set to the current branch id, and column 12 shows the
            // delete image.
            e.Row.Cells[10].Value = Auth.IdSuccursale;
            e.Row.Cells[11].ReadOnly = true;
            e.Row.Cells[11] = new DataGridViewTextBoxCell();
            e.Row.Cells[12].Value = Properties.Resources.supprimer;
        }

        private void radEnCours_CheckedChanged(object sender, EventArgs e)
        {
            // The follow-up date can only be edited for a requisition that is in progress while
            // the CRM is active.
            if (radEnCours.Checked && Entites.Singleton.GetInstance.GetCrmActif)
            {
                chxDateSuivi.Enabled = true;
            }
            else
            {
                chxDateSuivi.Enabled = false;
            }
        }

        private void qitmCourriel_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (!Enregistrer()) return;
            if (idRequisition == 0) return;

            // The busy cursor is set here and put back on each exit path below.
            this.Cursor = Cursors.AppStarting;
            PDF.ImpTransac impTransac = new PDF.ImpTransac(PDF.ImpTransac.AppelePar.requisition);
            Entites.Requisitions rma = Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idRequisition, null, null, true);


            // Without a supplier on the requisition, the list stays empty and the mail client
            // opens with no recipients.
            System.Collections.Generic.List<string> lstCourriels = new System.Collections.Generic.List<string>();
            //si on a un fournisseur, on récupère ses courriels
            if (rma.IdFournisseur > 0)
            {
                Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(rma.IdFournisseur, false, null, null);

                if (fournisseur != null)
                {
                    //courriels générique
                    if (!string.IsNullOrWhiteSpace(fournisseur.Courriel))
                        lstCourriels.Add(fournisseur.Courriel);

                    //Contacts.
                    System.Collections.Generic.List<Comptabilite.Fournisseur.Contact> lstCourriels2 = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstContactsParFournisseur(fournisseur.IdFournisseur)
                        .FindAll(c => !string.IsNullOrWhiteSpace(c.Courriel));
                    // When at least one of the supplier's contacts has an e-mail, the user picks
                    // recipients, and that choice replaces the list, including the generic
                    // address. Closing the dialog with nothing selected cancels the whole send.
                    if (lstCourriels2.Count > 0)//fournisseur avec au moins un contact avec courriel : ouvrir la form des courriels
                    {
                        frmCourrielClient frm = new frmCourrielClient(fournisseur, false);
                        frm.ShowDialog();

                        if (frm.CourrielSelectionne == null || !(frm.CourrielSelectionne.Count > 0))
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        lstCourriels = frm.CourrielSelectionne;
                    }
                }

            }

            //Gestion des Courriels.
            Entites.Parametre.PlatformeCourriel platformeCourriel = Entites.Parametre.PlatformeCourriel.usager;
            // The mail platform starts as the user platform and is only replaced by parsing the
            // second entry of the mail settings when the first entry is not blank.
            string[] strDefaultssmtp = Methodes.LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(strDefaultssmtp[0]))
            {
                System.Enum.TryParse(strDefaultssmtp[1], out platformeCourriel);
            }

            // The PDF is built once and used both for the optional file copy and for the message.
            Syncfusion.Pdf.PdfDocument pdf = impTransac.ImprimerRequisitionPourCourriel(idRequisition);

            //Si l'usager a Outlook Integrer.
            if (platformeCourriel == Entites.Parametre.PlatformeCourriel.outlookIntegrer)
            {
                // Only the integrated Outlook platform asks where to save the PDF, and cancelling
                // that dialog cancels the send.
                SaveFileDialog dialogue = new SaveFileDialog();
                dialogue.Filter = "PDF files (*.pdf)|*.pdf";


                if (dialogue.ShowDialog().Equals(DialogResult.Cancel))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                try
                {
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(dialogue.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        pdf.Save(fileStream);
                        fileStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failed save shows the error, and execution still continues to open the
                    // mail client with the PDF.
                    this.Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            // The subject is "Return #" or "Retour #" followed by the requisition number,
            // depending on the interface language.
            Methodes.OuvrirClientDeMessagerie(lstCourriels, Langue.IsAnglais() ? "Return #" + rma.Numero : "Retour #" + rma.Numero, pdf);
            this.Cursor = Cursors.Default;
        }

        //Suivant
        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // There is no next requisition to find until the current one has an id.
            if (idRequisition <= 0) return;

            Entites.Requisitions rma = Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionProchain(idRequisition);
            if (rma != null)
            {
                // The next requisition is loaded through the number field: its number is written
                // there and marked as modified, as a user edit would be.
                txtNumero.Text = rma.Numero.ToString();
                txtNumero.Modified = true;
                // The validating handler is called directly with null sender and event arguments.
                txtNumero_Validating(null, null);
            }

        }

        private void QTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The note selection handler is attached when the notes tab is shown. The grid is then
            // left with no current cell, so the editor is not filled from a note until the user
            // picks one.
            if (qTabControl1.SelectedTab == qTabNotes)
            {
                dgNotes.SelectionChanged += dgNotes_SelectionChanged;
                dgNotes.ClearSelection();
                dgNotes.CurrentCell = null;
            }
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are released only on an explicit dispose, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
