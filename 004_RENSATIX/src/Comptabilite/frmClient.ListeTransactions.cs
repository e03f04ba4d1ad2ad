/*
 * Event handlers for the client form's transactions, notes and attachments, and email reply. The
 * transactions grid gets each cell's text on demand from lstTransactionsEnCours. Sorting reorders
 * that list and refills the grid, and the month and radio-button filters reload it through
 * RemplirTblTransactionEnCours(true). Notes and attachments hang off an activity of the current
 * client, which is looked up first and created when absent. A note row is inserted before its
 * PieceJointe row. noteEnCours records whether the editor is adding a new note or changing an
 * existing one. The email reply reads htr and lstPjsGlobal, set elsewhere, and builds an Outlook
 * mail item through the interop library.
 */
using DevExpress.XtraEditors;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENSATIX.CRM.VmHistoriqueCourriel;
using wordApp = Microsoft.Office.Interop.Outlook;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        //Gestionnaire Datagridview
        #region dgvTransactions_CellValueNeeded
        private void dgvTransactions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Supplies the value of one transactions cell on request, so the grid holds no copy of
            // the data. Rows outside the list's range get no value. If the list shrinks while the
            // grid still shows more rows, those rows stay blank instead of throwing.
            if (e.RowIndex > -1 && e.RowIndex < lstTransactionsEnCours.Count)
            {
                // The row index points straight into lstTransactionsEnCours, so the grid's row
                // order is exactly the list's order. This is why sorting rewrites the list instead
                // of sorting the grid.
                Entites.Transaction transac = lstTransactionsEnCours[e.RowIndex];

                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    case "ColReferenceTransac":
                        e.Value = transac.Reference;
                        break;

                    case "ColDateTransac":
                        // Short date format follows the current culture.
                        e.Value = transac.DateTransaction.ToShortDateString();
                        break;

                    case "ColFacture":
                        e.Value = transac.StrFacture;
                        break;

                    case "ColDateFacture":
                        // A transaction with no invoice date leaves the cell empty.
                        if (transac.DateFacture.HasValue)
                            e.Value = transac.DateFacture.Value.ToShortDateString();
                        break;

                    case "ColVendeur":
                        e.Value = transac.Vendeur;
                        break;

                    case "ColTotal":
                        // With no sous-total the cell stays empty. With no matching tax group the
                        // bare sous-total is shown as the total.
                        if (transac.SousTotal.HasValue)
                        {
                            // Matches the transaction's IdTaxeGroupe against the shared list of
                            // tax groups held by the singleton.
                            Taxe.Groupe grp = Entites.Singleton.GetInstance.LstGroupesTaxes2.Find(g => g.IdGroupe == transac.IdTaxeGroupe);
                            if (grp == null)
                                e.Value = transac.SousTotal.Value.ToString("C");
                            else
                            {
                                // Each tax is applied to the taxable portion only, and each tax
                                // amount is rounded to cents on its own before being added. For
                                // example, sous-total 100.00 and taxable 100.00 with rates 0.05
                                // and 0.09975 give 5.00 plus 9.975, which rounds away from zero to
                                // 9.98, so the total is 114.98.
                                decimal decTotal = transac.SousTotal.Value;
                                // When SousTotalTaxable is null, no tax is added even if a group
                                // was found.
                                if (transac.SousTotalTaxable.HasValue)
                                {
                                    foreach (Taxe taxe in grp.LstTaxes)
                                    {
                                        // The rate is first limited to five decimals, then the
                                        // product is rounded to two.
                                        decimal taux = Math.Round(taxe.Taux, 5, MidpointRounding.AwayFromZero);
                                        decTotal += Math.Round(transac.SousTotalTaxable.Value * taux, 2, MidpointRounding.AwayFromZero);
                                    }
                                }
                                // "C" formats with the current culture's currency symbol and
                                // decimals.
                                e.Value = decTotal.ToString("C");
                            }
                        }
                        break;

                    case "ColTypeTransac":
                        e.Value = transac.TypeTransactionToString();
                        break;

                    case "ColLivreA":
                        e.Value = transac.ExpedieA1;
                        break;
                }
            }
        }
        #endregion

        #region dgvTransactions_ColumnHeaderMouseClick
        private void dgvTransactions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on sortable columns sort; any other click is ignored.
            if (e.Button == MouseButtons.Left && dgvTransactions.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // Toggles the direction. Any state other than Ascending, including None on a
                // column not yet sorted, becomes ascending. A second click on the same column
                // gives descending.
                bool asc = false;
                if (dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                // Clears the glyph on every other column so only one header shows a sort arrow.
                foreach (DataGridViewColumn dgCol in dgvTransactions.Columns)
                {
                    if (dgCol.Index == e.ColumnIndex) continue;
                    dgCol.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each case orders by the property the matching column displays, using LINQ's
                // stable sort. For nullable keys such as DateFacture and SousTotal, nulls come
                // first ascending and last descending.
                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    case "ColReferenceTransac":
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.Reference).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.Reference).ToList();
                        break;

                    case "ColDateTransac":
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.DateTransaction).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.DateTransaction).ToList();
                        break;

                    case "ColFacture":
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.StrFacture).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.StrFacture).ToList();
                        break;

                    case "ColDateFacture":
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.DateFacture).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.DateFacture).ToList();
                        break;

                    case "ColVendeur":
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.Vendeur).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.Vendeur).ToList();
                        break;

                    case "ColTotal":
                        // Orders by the pre-tax SousTotal, not by the tax-included amount shown in
                        // the cell.
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.SousTotal).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.SousTotal).ToList();
                        break;

                    case "ColTypeTransac":
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.TypeTransaction).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.TypeTransaction).ToList();
                        break;

                    case "ColLivreA":
                        if (asc)
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderBy(r => r.ExpedieA1).ToList();
                        else
                            lstTransactionsEnCours = lstTransactionsEnCours.OrderByDescending(r => r.ExpedieA1).ToList();
                        break;
                }

                // The list was replaced, so the grid must be refilled to show the new order. This
                // path passes false, while the filter handlers pass true.
                RemplirTblTransactionEnCours(false);
            }
        }
        #endregion

        #region dgvTransactions_CellDoubleClick
        private void dgvTransactions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the transaction under the double-clicked row in a modal window. Header
            // double-clicks (row -1) are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstTransactionsEnCours.Count)
            {
                // The id is read before the dialog opens. The dialog runs modally, and the list is
                // not refreshed here when it closes.
                int r_id = lstTransactionsEnCours[e.RowIndex].IdTransaction;
                frmTransaction2 frmTransacVente = new frmTransaction2(r_id);
                frmTransacVente.ShowDialog();
            }
        }
        #endregion

        //Gestionnaires Checked
        #region nudDernierMois_Validating
        private void nudDernierMois_Validating(object sender, CancelEventArgs e)
        {
            // An emptied field is turned back into 0 when it loses focus. If the value actually
            // changes, ValueChanged then reloads the transactions.
            if (string.IsNullOrWhiteSpace(nudDernierMois.Text))
                nudDernierMois.Value = 0;
        }
        #endregion

        #region nudDernierMois_ValueChanged
        private void nudDernierMois_ValueChanged(object sender, EventArgs e)
        {
            // The client check keeps the handler from loading transactions before a client is set,
            // for example while the form initializes.
            if (clientEnCours != null)
                RemplirTblTransactionEnCours(true);
        }
        #endregion

        #region rbSoumission_CheckedChanged
        private void rbSoumission_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked.
            // Testing Checked means only the newly selected filter triggers a reload, so a switch
            // causes one load, not two.
            if (clientEnCours != null && rbSoumission.Checked)
                RemplirTblTransactionEnCours(true);
        }
        #endregion

        #region rbBonVente_CheckedChanged
        private void rbBonVente_CheckedChanged(object sender, EventArgs e)
        {
            if (clientEnCours != null && rbBonVente.Checked)
                RemplirTblTransactionEnCours(true);
        }
        #endregion

        #region rbFacture_CheckedChanged
        private void rbFacture_CheckedChanged(object sender, EventArgs e)
        {
            if (clientEnCours != null && rbFacture.Checked)
                RemplirTblTransactionEnCours(true);
        }
        #endregion

        #region rbTous_CheckedChanged
        private void rbTous_CheckedChanged(object sender, EventArgs e)
        {
            if (clientEnCours != null && rbTous.Checked)
                RemplirTblTransactionEnCours(true);
        }
        #endregion

        //Gestionnaires Appels Service
        #region cmbStatutASE_SelectedIndexChanged
        private void cmbStatutASE_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the service calls with the newly chosen status, but only once a client is
            // loaded.
            if (clientEnCours != null)
                RemplirTblAppelsService(true);
        }
        #endregion

        //Gestionnaires Informations Générales
        #region cmbProvince_SelectedIndexChanged
        private void cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restores the normal background, presumably cleared from a validation highlight set
            // elsewhere.
            cmbProvince.BackColor = SystemColors.Window;
        }
        #endregion

        //Gestionnaires Ententes DrataRa
        #region btnInfoNumeroDos_Click
        private void btnInfoNumeroDos_Click(object sender, EventArgs e)
        {
            // The message text and the dialog title both follow the interface language.
            string strMess = "Le numéro DOS correspond au numéro d'entente du peintre chez DrataRa.";

            if (Langue.IsAnglais())
                strMess = "The DOS number corresponds to the painter's agreement number at DrataRa.";

            MessageBox.Show(strMess, Langue.IsAnglais() ? "DrataRa report" : "Rapport DrataRa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        //Gestionnaires Notes internes
        #region txtTitreNote_TextChanged
        private void txtTitreNote_TextChanged(object sender, EventArgs e)
        {
            // Typing clears the highlight btnEnregistrerNote_Click_1 applies when the title is
            // blank.
            txtTitreNote.BackColor = SystemColors.Window;
        }
        #endregion

        #region txtCorpsNote_TextChanged
        private void txtCorpsNote_TextChanged(object sender, EventArgs e)
        {
            // Same reset for the body field's highlight.
            txtCorpsNote.BackColor = SystemColors.Window;
        }
        #endregion

        #region btnReinitialiserNote_Click
        private void btnReinitialiserNote_Click(object sender, EventArgs e)
        {
            // Puts the note editor back in add mode. Clearing noteEnCours makes the next save
            // insert a new note instead of updating the one being edited.
            txtTitreNote.ResetText();
            txtCorpsNote.ResetText();
            chkAffNoteFacturation.Checked = false;
            noteEnCours = null;
            lblNouvelleNote.Text = Langue.IsAnglais() ? "New note" : "Nouvelle note";
            lblNouvelleNote.ForeColor = SystemColors.ControlText;
            txtTitreNote.Focus();
        }
        #endregion

        #region btnAjouterPieceJointe_Click
        /// <summary>
        /// Adds one or more files as attachment notes of the current client. The order is: check
        /// storage, save the client, pick files, find or create the activity, then insert a note
        /// and an attachment per file.
        /// </summary>
        private void btnAjouterPieceJointe_Click_1(object sender, EventArgs e)
        {
            // Stops before any dialog if the storage limit check fails.
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string strMess = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";

                if (Langue.IsAnglais())
                    strMess = "Data storage limit has been reached, you cannot add new attachments";

                MessageBox.Show(strMess, "Attention");
                return;
            }

            // The client must save successfully before anything is attached to it. On failure
            // nothing else happens.
            if (!EnregistrerClient(false))
                return;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.Cancel)
                return;

            // Looks up the client's activity once for all selected files.
            Client.Activite activite = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(clientEnCours.IdClient, 0, 1, 0, null, null);

            for (int i = 0; i < dialog.FileNames.Length; i++)
            {
                // SafeFileNames gives the bare name used as the note title. FileNames gives the
                // full path to read.
                string nomPieceJointe = dialog.SafeFileNames[i];
                string filePath = dialog.FileNames[i];
                // -1 is cast to the activity status enum for both the new activity and the note.
                int status = -1;

                // Only the first file can create the activity. After that activite is non-null and
                // the same activity is reused for the rest of the loop.
                if (activite == null)
                {
                    activite = new Client.Activite(0, 0, clientEnCours.IdClient, Client.Activite.Category.note, (Client.Activite.Status)status, Client.Activite.TypeActivite.activiteGenerales, DateTime.Now, Auth.Usager.Id)
                    {
                        DateDu = null,
                        DateModification = DateTime.Now,
                        Details_note = "",
                    };
                    activite.Insert();
                }

                Client.Note note = new Client.Note(0, Auth.Usager.Id, nomPieceJointe, "", DateTime.Now, Client.Note.Type.pieceJointe, false, activite.IdActivite, null, (Client.Activite.Status)status, Client.Activite.Category.note)
                {
                    Statut = true,
                };
                // The note is inserted before the file is read. If reading fails, that note stays
                // without an attachment, the error is shown, and the loop moves on to the next
                // file.
                note.Insert();
                try
                {
                    FileInfo info = new FileInfo(filePath);
                    // The whole file is loaded into memory and stored as a blob with the file's
                    // extension.
                    byte[] pieceJointe_Blob = File.ReadAllBytes(filePath);

                    Client.Note.PieceJointe pj = new Client.Note.PieceJointe(0, note.IdNote, nomPieceJointe, pieceJointe_Blob, info.Extension);
                    pj.Insert();
                }
                catch (Exception ex) { MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur"); }
            }

            // Refreshes the notes grid once after all files, including any that failed.
            RemplirTblNotes();
        }
        #endregion

        #region dgvNotesPasCRM_CellClick
        private void dgvNotesPasCRM_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Guards against a missing list and against rows beyond its end before indexing.
            if (e.RowIndex > -1 && lstNoteEnCours != null && e.RowIndex < lstNoteEnCours.Count)
            {
                switch (dgvNotesPasCRM.Columns[e.ColumnIndex].Name)
                {
                    // Clicking the title or body of an attachment opens it. For plain notes the
                    // click does nothing here, and editing happens on double-click.
                    case "ColTitreNote":
                    case "ColCorpsNote":
                        if (lstNoteEnCours[e.RowIndex].TypeDeNote == Client.Note.Type.pieceJointe)
                        {
                            try
                            {
                                Client.Note.PieceJointe pj = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetPieceJointeParIdNote(lstNoteEnCours[e.RowIndex].IdNote);
                                if (pj != null)
                                {
                                    string tempPath = Path.GetTempPath();
                                    // GetFileName strips any directory from the stored name, so
                                    // the copy lands directly in the user's temp folder. An
                                    // existing file with that name is overwritten.
                                    string cheminTemp = Path.Combine(tempPath, Path.GetFileName(pj.Nom));
                                    File.WriteAllBytes(cheminTemp, pj.PieceJointe_Blob);
                                    // Process.Start with a file path lets the shell open it with
                                    // the program associated with its extension.
                                    Process.Start(cheminTemp);
                                }
                            }
                            catch (Exception ex) { MessageBox.Show(ex.Message); }
                        }
                        break;

                    case "ColSupprimerNote":

                        string strMess = "Désirez-vous supprimer cette note ou pièce jointe?";

                        if (Langue.IsAnglais())
                            strMess = "Do you want to delete this note or attachment?";

                        // Answering No leaves the note untouched.
                        if (MessageBox.Show(strMess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        lstNoteEnCours[e.RowIndex].Delete(null);
                        RemplirTblNotes();
                        // Resets the editor in case the deleted note was the one loaded for
                        // editing, so a later save cannot update a deleted note.
                        btnReinitialiserNote_Click(null, null);
                        break;
                }
            }
        }
        #endregion

        #region dgvNotesPasCRM_CellDoubleClick
        private void dgvNotesPasCRM_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the single selected row instead of e.RowIndex. Nothing happens unless exactly
            // one row is selected.
            if (e.RowIndex > -1 && lstNoteEnCours != null && dgvNotesPasCRM.SelectedRows.Count == 1)
            {
                noteEnCours = lstNoteEnCours[dgvNotesPasCRM.SelectedRows[0].Index];
                // Attachments are not editable as text. The selection is cleared so the editor
                // stays in add mode.
                if (noteEnCours.TypeDeNote == Client.Note.Type.pieceJointe)
                {
                    noteEnCours = null;
                    return;
                }

                // Loads the note into the editor and marks the label so the next save updates this
                // note.
                txtTitreNote.Text = noteEnCours.Titre;
                txtCorpsNote.Text = noteEnCours.Corps;
                chkAffNoteFacturation.Checked = noteEnCours.AfficherFacturation;
                lblNouvelleNote.Text = Langue.IsAnglais() ? "Edit note" : "Modifier note";
                lblNouvelleNote.ForeColor = Color.DarkRed;
            }
        }
        #endregion

        #region dgvNotesPasCRM_CellFormatting
        private void dgvNotesPasCRM_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Styles only the title and body cells of attachment rows, with the hot-track color
            // and the fNote font, to set them apart from text notes. Other cells keep the default
            // style.
            if (e.RowIndex > -1 && lstNoteEnCours != null && e.RowIndex < lstNoteEnCours.Count &&
                lstNoteEnCours[e.RowIndex].TypeDeNote == Client.Note.Type.pieceJointe &&
                (dgvNotesPasCRM.Columns[e.ColumnIndex].Name == "ColTitreNote" || dgvNotesPasCRM.Columns[e.ColumnIndex].Name == "ColCorpsNote"))
            {
                e.CellStyle.ForeColor = SystemColors.HotTrack;
                e.CellStyle.Font = fNote;
            }
        }
        #endregion

        #region dgvNotesPasCRM_CellValueNeeded
        private void dgvNotesPasCRM_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstNoteEnCours != null && e.RowIndex < lstNoteEnCours.Count)
            {
                Client.Note note = lstNoteEnCours[e.RowIndex];

                // Only the title and body columns get values from here. Other columns, such as the
                // delete column, get nothing from this handler.
                switch (dgvNotesPasCRM.Columns[e.ColumnIndex].Name)
                {
                    case "ColTitreNote":
                        e.Value = note.Titre;
                        break;

                    case "ColCorpsNote":
                        e.Value = note.Corps;
                        break;
                }
            }
        }
        #endregion

        #region btnEnregistrerNote_Click
        private void btnEnregistrerNote_Click_1(object sender, EventArgs e)
        {
            // The client is saved first, and a failed save ends the handler before validation.
            if (!EnregistrerClient(false))
                return;

            // Title is checked before body, so only the first empty field is highlighted and
            // focused.
            if (string.IsNullOrWhiteSpace(txtTitreNote.Text))
            {
                txtTitreNote.BackColor = Util.GetCouleurTextbox;
                txtTitreNote.Focus();
            }
            else if (string.IsNullOrWhiteSpace(txtCorpsNote.Text))
            {
                txtCorpsNote.BackColor = Util.GetCouleurTextbox;
                txtCorpsNote.Focus();
            }
            else
            {
                //Modifier note
                if (noteEnCours != null)
                {
                    noteEnCours.Titre = txtTitreNote.Text.Trim();
                    // The body is stored trimmed and uppercased. The title is only trimmed.
                    noteEnCours.Corps = txtCorpsNote.Text.Trim().ToUpper();
                    noteEnCours.AfficherFacturation = chkAffNoteFacturation.Checked;
                    // Updating keeps the note's existing activity and type. Only title, body and
                    // the billing-display flag change.
                    noteEnCours.Update(null, null, true);
                }

                //Ajouter note
                else
                {
                    // Same activity lookup and on-demand creation as for attachments, so text
                    // notes and attachments of a client share one activity.
                    Client.Activite activite = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(clientEnCours.IdClient, 0, 1, 0, null, null);

                    int status = -1;
                    if (activite == null)
                    {
                        activite = new Client.Activite(0, 0, clientEnCours.IdClient, Client.Activite.Category.note, (Client.Activite.Status)status, Client.Activite.TypeActivite.activiteGenerales, DateTime.Now, Auth.Usager.Id)
                        {
                            DateDu = null,
                            DateModification = DateTime.Now,
                            Details_note = "",
                        };
                        activite.Insert();
                    }

                    Client.Note note = new Client.Note(0, Auth.Usager.Id, txtTitreNote.Text.Trim(), txtCorpsNote.Text.Trim().ToUpper(), DateTime.Now, Client.Note.Type.note, chkAffNoteFacturation.Checked, activite.IdActivite, null, (Client.Activite.Status)status, Client.Activite.Category.note)
                    {
                        Statut = true,
                    };
                    note.Insert();
                }
                // After either branch the grid is refilled and the editor is cleared back to add
                // mode. A later save will then insert rather than update.
                RemplirTblNotes();

                chkAffNoteFacturation.Checked = false;
                txtTitreNote.ResetText();
                txtCorpsNote.ResetText();
                txtTitreNote.Focus();
                noteEnCours = null;
                lblNouvelleNote.Text = Langue.IsAnglais() ? "New note" : "Nouvelle note";
                lblNouvelleNote.ForeColor = SystemColors.ControlText;
            }
        }
        #endregion

        //Gestionnaires Courriels
        #region btnMessageInfo_Click
        private void btnMessageInfo_Click(object sender, EventArgs e)
        {
            string strMess;

            // The text only informs the user; it does not filter anything here.
            if (Langue.IsAnglais())
                strMess = "Only emails in the inbox and sent items folders as well as their subfolders will be available in the email history.";
            else
                strMess = "Seulement les courriels dans la boîte de réception et les éléments envoyés ainsi que dans leurs sous-dossiers seront disponibles dans l'historique des courriels.";

            MessageBox.Show(strMess, Langue.IsAnglais() ? "Email history" : "Historique des courriels");
        }
        #endregion

        #region btnReplyEmail_Click
        private void btnReplyEmail_Click(object sender, EventArgs e)
        {
            // Does nothing until the DevExpress components are ready, because the reply body is
            // taken from richEditHtml.
            if (!devExpressComponentsInitialized)
                return;

            // htr is the email being answered. With none selected the button does nothing.
            if (htr != null)
            {
                // Defaults to usager when the email settings file gives no platform in its first
                // entry.
                Entites.Parametre.PlatformeCourriel platformeCourriel = Entites.Parametre.PlatformeCourriel.usager;
                string[] tabPC = Methodes.LireFichierCourriel();
                // If tabPC[1] is not a valid name, Enum.TryParse sets the variable to the enum's
                // zero value rather than keeping usager.
                if (!string.IsNullOrWhiteSpace(tabPC[0]))
                    Enum.TryParse(tabPC[1], out platformeCourriel);

                // Only outlook365 is handled. Any other platform value makes the button do
                // nothing.
                switch (platformeCourriel)
                {
                    case Entites.Parametre.PlatformeCourriel.outlook365:
                        this.Cursor = Cursors.AppStarting;

                        // Starts or attaches to Outlook through COM interop and creates a new mail
                        // item addressed to the original sender.
                        wordApp.Application outlookApp = new wordApp.Application();
                        wordApp._MailItem emailItem = (wordApp._MailItem)outlookApp.CreateItem(wordApp.OlItemType.olMailItem);
                        emailItem.To = htr.EmailEnvoyeur;
                        // The body is the current rich-edit HTML after passing through
                        // replaceBody.
                        emailItem.HTMLBody = replaceBody(richEditHtml.HtmlText);
                        // Adds "RE: " unless the subject is blank or already starts with RE: in
                        // any case. For example, "Devis" becomes "RE: Devis", while "re: Devis"
                        // and an empty subject stay as they are.
                        emailItem.Subject = !string.IsNullOrWhiteSpace(htr.Sujet) && !htr.Sujet.StartsWith("RE:", StringComparison.OrdinalIgnoreCase) ? "RE: " + htr.Sujet : htr.Sujet;

                        foreach (PieceJointe pj in lstPjsGlobal)
                        {
                            // Attachments referenced as cid:name in the original HTML are inline
                            // images, and they are not added as separate files.
                            if (htr.CorpsHtml.Contains("cid:" + pj.Nom))
                                continue;

                            string nomFichierPj = Path.GetFileName(pj.Nom);
                            if (string.IsNullOrEmpty(nomFichierPj))
                                continue;

                            // Each attachment is written under the application's base directory to
                            // give Outlook a file path to attach.
                            string cheminPj = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nomFichierPj);

                            // If a file of that name already exists there, it is neither
                            // overwritten nor attached, so that attachment is left out of the
                            // reply.
                            if (!System.IO.File.Exists(cheminPj))
                            {
                                System.IO.File.WriteAllBytes(cheminPj, pj.PieceJointe_Blob);
                                // olByValue attaches a copy of the file's contents, which is why
                                // the file can be deleted right after.
                                emailItem.Attachments.Add(cheminPj, wordApp.OlAttachmentType.olByValue, Type.Missing, Type.Missing);

                                //Supprimer le fichier de la pièce jointe une fois ajouté au courriel
                                Task.Run(() => File.Delete(cheminPj));
                            }
                        }

                        // The cursor is restored before Display so the user is not left with the
                        // busy cursor while the compose window is open.
                        this.Cursor = Cursors.Default;
                        emailItem.Display();
                        break;
                }
            }
        }
        #endregion
    }
}
