/*
 * Event handlers for the notes and attachments grid, the note-category grid and several
 * transaction fields and buttons of the transaction form. The notes grid runs in virtual mode: it
 * reads from and writes to the shared `lstNotePj` list, and each edit or delete goes straight to
 * the database. After a deletion the table is rebuilt with `RemplirTblPieceJointe`. After a CRM
 * dialog closes it is rebuilt with `remplirTblNoteMessage(true)`. Other handlers open dialogs for
 * notes, follow-ups, appointments, the store/canvas PDF form and transport agreements, then
 * refresh the matching table or write the changed field back through `transactionEnCours`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Data.Common;
using System.Diagnostics;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using RENSATIX.CRM;
using RENSATIX.CustomCtrl;
using System.Windows.Forms.DataVisualization.Charting;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Code Usager Ribon
        /// <summary>
        /// Acts on a click in the notes grid, depending on the column. The delete column removes
        /// the note or attachment. The title and note columns open whatever the row points to: a
        /// delivery or pickup printout, a file on disk, or the attachment of a CRM note. Rows past
        /// the end of `lstNotePj`, and the header row (index -1), are ignored.
        /// </summary>
        private void dgvNote_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstNotePj.Count)
            {
                switch (dgvNote.Columns[e.ColumnIndex].Name)
                {
                    case "ColSupprimer":
                        // Rows with `typeNote` 8 or 9 open printouts in the title and note
                        // columns, and the delete column leaves them alone.
                        if (lstNotePj[e.RowIndex].typeNote != 8 && lstNotePj[e.RowIndex].typeNote != 9)
                        {
                            // On invoices and direct invoices, deleting needs the "EnleverNotes"
                            // authorization. If it is refused, nothing is deleted and no
                            // confirmation is asked.
                            if ((transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.facture || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
                                && !frmAutorisation.Autoriser("EnleverNotes", ""))
                                return;
                            string message;
                            if (Langue.IsAnglais())
                                message = "Would you like to delete this note or attachment?";
                            else
                                message = "Désirez-vous supprimer cette note ou pièce jointe?";

                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;
                            // CRM notes are deleted through the client note loaded by the same id.
                            // Other rows delete themselves through `Note_PJ.Delete`.
                            if (lstNotePj[e.RowIndex].TypePieceJointe == Note_PJ.TypePJ.notecrm)
                            {
                                RENSATIX.Comptabilite.Client.Note n = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(lstNotePj[e.RowIndex].idNotePJ, null, null, true);
                                n.Delete();
                            }
                            else
                            {
                                lstNotePj[e.RowIndex].Delete();
                            }
                            // Rebuilds the list and grid so that row indexes match `lstNotePj`
                            // again after the removal.
                            RemplirTblPieceJointe();
                        }
                        break;
                    case "ColTitre":
                    case "ColNote":
                        // Type 8 rows hold a delivery id in `idNotePJ`. The delivery is printed as
                        // a delivery slip and previewed in `frmPrint`.
                        if (lstNotePj[e.RowIndex].typeNote == 8)
                        {
                            Entites.Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(lstNotePj[e.RowIndex].idNotePJ);
                            Impression.Client.XtraLivraison xtrac = new Impression.Client.XtraLivraison(transactionEnCours, livraison, Impression.Client.XtraLivraison.AppelePar.livraison, null);
                            // When the delivery has not been printed yet, the watermark's text
                            // transparency is set to 255. Otherwise it keeps the report's own
                            // setting.
                            if (!livraison.Imprime)
                            {
                                xtrac.Watermark.TextTransparency = 255;
                            }
                            xtrac.CreateDocument();
                            frmPrint frmp = new frmPrint(xtrac);
                            frmp.Show();
                        }
                        else if (lstNotePj[e.RowIndex].typeNote == 9)
                        {
                            // Type 9 rows print a pickup slip. It uses the first delivery number
                            // found for the transaction. If the transaction has no delivery, the
                            // click does nothing.
                            Livraisons livraison = null;
                            List<string> lstLivraisons = Livraisons.GetLstNumLivraisonPourTransaction(transactionEnCours.IdTransaction);
                            if (lstLivraisons.Count > 0)
                                livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstLivraisons[0]);
                            else
                                return;
                            Impression.Client.XtraLivraison xtrac = new Impression.Client.XtraLivraison(transactionEnCours, livraison, Impression.Client.XtraLivraison.AppelePar.cueillette, null);
                            // The watermark is changed when `CueilletteImprime` is null or false,
                            // so a pickup never flagged as printed is treated like an unprinted
                            // one.
                            if (!transactionEnCours.CueilletteImprime.HasValue || (transactionEnCours.CueilletteImprime.HasValue && !transactionEnCours.CueilletteImprime.Value))
                            {
                                xtrac.Watermark.TextTransparency = 255;
                            }
                            xtrac.CreateDocument();
                            frmPrint frmp = new frmPrint(xtrac);
                            frmp.Show();
                        }
                        else if (lstNotePj[e.RowIndex].typeNote == 9)
                        {
                            frmImpTransaction fit = new frmImpTransaction(transactionEnCours, (cmbFacture.SelectedValue == null ? 0 : Convert.ToInt32(cmbFacture.SelectedValue)), false, false, null);
                            fit.ShowDialog();
                        }
                        else if (!string.IsNullOrWhiteSpace(lstNotePj[e.RowIndex].path))
                        {
                            try
                            {
                                // `path` and `titre` are joined with no separator, so `path` must
                                // already end with one. For example, "C:\Docs\" and "devis.pdf"
                                // give "C:\Docs\devis.pdf". Any failure to open the file is shown
                                // as a message.
                                System.Diagnostics.Process.Start(String.Format("{0}{1}", lstNotePj[e.RowIndex].path, lstNotePj[e.RowIndex].titre));
                            }
                            catch (System.Exception excpt)
                            {
                                MessageBox.Show(excpt.Message);
                            }
                        }
                        else if (lstNotePj[e.RowIndex].TypePieceJointe == Note_PJ.TypePJ.notecrm)
                        {
                            // CRM notes store their attachments in the database. With more than
                            // one, the user is sent to the activity screen. With none, nothing
                            // happens. With exactly one, it is opened directly.
                            List<RENSATIX.Comptabilite.Client.Note.PieceJointe> lstpj = Singleton.GetInstance.GetDatabase.GetClient.GetLstPieceJointe(lstNotePj[e.RowIndex].idNotePJ, null, null);
                            if (lstpj.Count > 1)
                            {
                                string text;
                                if (Langue.IsAnglais())
                                    text = "This note contains more than one attachment, you will be redirected to its activity";
                                else
                                    text = "Cette note contient plusieurs pièces jointes, vous allez être redirigé vers l'activité";
                                MessageBox.Show(text, "Attention");
                                RENSATIX.Comptabilite.Client.Activite acti = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(lstNotePj[e.RowIndex].idNotePJ, null, null);
                                RENSATIX.Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(lstNotePj[e.RowIndex].idNotePJ, null, null, true);
                                // `idNotePJ` is used both as the activity id and as the note id to
                                // load the activity and its note. The client number comes from the
                                // activity's client.
                                frmClient frm = new frmClient(frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(acti.IdClient, null, null, true),
                                    acti, frmClient.ActionApresEnregistrement.aucun, note, e.RowIndex);
                                frm.ShowDialog();
                                // Reloads the notes table after the client dialog closes, since
                                // notes may have changed there.
                                remplirTblNoteMessage(true);
                                return;
                            }
                            else if (lstpj.Count == 0)
                            {
                                return;
                            }
                            RENSATIX.Comptabilite.Client.Note.PieceJointe pj = lstpj[0];
                            try
                            {
                                string tempFolder = Path.GetTempPath();
                                // The single attachment is written under its stored name in the
                                // user's temp folder and opened with the program associated with
                                // that file type. An existing file with the same name is
                                // overwritten.
                                System.IO.File.WriteAllBytes(String.Format("{0}\\{1}", tempFolder, pj.Nom), pj.PieceJointe_Blob);
                                Process.Start(String.Format("{0}\\{1}", tempFolder, pj.Nom));

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Styles rows that can be opened (those with a file path or a CRM note) in the hot-track
        /// color and `fontNotePJ`, so they look like links. The user column keeps its normal style.
        /// </summary>
        private void dgvNote_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // *-* DataGridView : Evènements (CellFormatting)
            if (e.RowIndex > -1 && e.RowIndex < lstNotePj.Count && (!string.IsNullOrWhiteSpace(lstNotePj[e.RowIndex].path) || lstNotePj[e.RowIndex].TypePieceJointe == Note_PJ.TypePJ.notecrm))
            {
                if (dgvNote.Columns[e.ColumnIndex].Name == ColUsager.Name)
                    return;
                e.CellStyle.ForeColor = SystemColors.HotTrack;
                e.CellStyle.Font = fontNotePJ;
            }
        }

        /// <summary>
        /// Supplies cell values on demand for the virtual-mode notes grid, straight from
        /// `lstNotePj`. Out-of-range rows get no value.
        /// </summary>
        private void dgvNote_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // *-* DataGridView : Evènements (CellValueNeeded)
            if (e.RowIndex > -1 && e.RowIndex < lstNotePj.Count)
                switch (dgvNote.Columns[e.ColumnIndex].Name)
                {
                    case "ColTitre":
                        // CRM notes leave the title column empty, because their title is shown in
                        // the note column instead.
                        if (!(lstNotePj[e.RowIndex].TypePieceJointe == Note_PJ.TypePJ.notecrm))
                            e.Value = lstNotePj[e.RowIndex].titre;
                        break;
                    case "ColNote":
                        // For file attachments the note column shows the path rather than any note
                        // text.
                        if (!string.IsNullOrWhiteSpace(lstNotePj[e.RowIndex].path))
                            e.Value = lstNotePj[e.RowIndex].path;
                        else
                        {
                            if (lstNotePj[e.RowIndex].TypePieceJointe == Note_PJ.TypePJ.notecrm)
                            {
                                // CRM notes show "title : body", or just the body when there is no
                                // title. For example, title "Call" and body "call back" give "Call
                                // : call back". With a title but an empty body, only the title is
                                // shown.
                                if (string.IsNullOrWhiteSpace(lstNotePj[e.RowIndex].titre))
                                    e.Value = lstNotePj[e.RowIndex].note;
                                else
                                    e.Value = lstNotePj[e.RowIndex].titre + (!string.IsNullOrWhiteSpace(lstNotePj[e.RowIndex].note) ? " : " + lstNotePj[e.RowIndex].note : String.Empty);
                            }
                            else
                            {
                                // Other notes are stored as RTF. Doubled backslashes are collapsed
                                // before the RTF is loaded into a temporary `RichTextBox`, and
                                // only its plain text is shown. If the text is not valid RTF, the
                                // raw note is shown as is.
                                RichTextBox rtf = new RichTextBox();
                                try
                                {
                                    rtf.Rtf = lstNotePj[e.RowIndex].note.Replace("\\\\", "\\");
                                }
                                catch (ArgumentException ex)
                                {
                                    rtf.Text = lstNotePj[e.RowIndex].note;
                                }
                                e.Value = rtf.Text;
                                rtf.Dispose();
                            }

                        }
                        break;
                    case "ColUsager":
                        e.Value = lstNotePj[e.RowIndex].Usager;
                        break;
                }
        }

        /// <summary>
        /// Saves an edit made in the notes grid right away. Empty or blank values are ignored, and
        /// CRM notes cannot be edited here.
        /// </summary>
        private void dgvNote_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // *-* DataGridView : Evènements (CellValuePushed)
            if (e.RowIndex > -1 && e.RowIndex < lstNotePj.Count)
            {
                if (e.Value == null || string.IsNullOrWhiteSpace((string)e.Value))
                    return;

                if (lstNotePj[e.RowIndex].TypePieceJointe == Note_PJ.TypePJ.notecrm)
                    return;

                if (dgvNote.Columns[e.ColumnIndex].Name == "ColTitre")
                {
                    // The list entry is updated before `UpdateTitre` or `UpdateNote` runs, so the
                    // save uses the new value.
                    lstNotePj[e.RowIndex].titre = (string)e.Value;
                    lstNotePj[e.RowIndex].UpdateTitre();
                }
                else if (dgvNote.Columns[e.ColumnIndex].Name == "ColNote")
                {
                    lstNotePj[e.RowIndex].note = (string)e.Value;
                    lstNotePj[e.RowIndex].UpdateNote();
                }
                // The "Saved" label is shown even when the edited column was neither title nor
                // note.
                if (Langue.IsAnglais())
                    lblEnregistrePJ.Text = "Saved!";
                else
                    lblEnregistrePJ.Text = "Enregistré!";
                lblEnregistrePJ.Visible = true;
                lblEnregistrePJ.Refresh();
                // Hides the label three seconds later from a worker thread. The hide is marshalled
                // back to the UI thread with `BeginInvoke`, and only if the label still has a
                // window handle.
                Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(3000);
                    if (lblEnregistrePJ.IsHandleCreated)
                    {
                        lblEnregistrePJ.BeginInvoke((Action)(() =>
                        {
                            lblEnregistrePJ.Visible = false;
                            lblEnregistrePJ.Refresh();
                        }));
                    }
                });
            }

        }

        /// <summary>
        /// Marks the Enter key as handled in this key-down event.
        /// </summary>
        private void txtNoteFacture_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        /// <summary>
        /// In the note-category grid, a push on the invoicing column flips the note's
        /// `AfficherFacturation` flag rather than reading `e.Value`, then saves the note at once.
        /// </summary>
        private void dgvNotesShow_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstNoteCategories.Count)
            {
                Comptabilite.Client.Note note = lstNoteCategories[e.RowIndex];
                if (dgvNotesShow.Columns[e.ColumnIndex].Name == ColFact.Name)
                {
                    note.AfficherFacturation = !note.AfficherFacturation;
                    note.Update();
                }
            }
        }

        /// <summary>
        /// Ends the edit as soon as the invoicing checkbox is clicked, so the value is pushed and
        /// saved right away rather than when the cell loses focus.
        /// </summary>
        private void dgvNotesShow_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstNoteCategories.Count && dgvNotesShow.Columns[e.ColumnIndex].Name == ColFact.Name)
                dgvNotesShow.EndEdit();
        }

        /// <summary>
        /// Reads the holdback as a percentage and stores it as a fraction. Only runs when the text
        /// was changed since the last validation.
        /// </summary>
        private void txtRetenueFacture_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // *-* txtRetenueFacture : Evènements (Validating)
            if (!((TextBox)sender).Modified) return;
            decimal montant = Methodes.champDecimal(((TextBox)sender).Text);
            // Negative amounts become zero. Then an entry of 5 becomes 0.05, which
            // `PourcentageToString` formats back into the box.
            if (montant < 0) montant = 0;
            montant = montant / 100;
            ((TextBox)sender).Text = Methodes.PourcentageToString(montant);
            ((TextBox)sender).Modified = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Saves a new payment term as soon as it is picked. With no invoice selected in
        /// `cmbFacture`, the term goes to the transaction and to every invoice of the transaction.
        /// With an invoice selected, it goes to the transaction and that invoice only. Nothing
        /// happens while the form is loading a transaction (`AfficherTransactionEnCours`) or when
        /// no transaction is loaded.
        /// </summary>
        private void lblModalitePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (transactionEnCours == null || AfficherTransactionEnCours) return;


            string message;
            int? idTermePaiement = null;
            // A missing selection, or a selected value of zero or less, means "no term" and is
            // saved as null.
            if (lblModalitePaiement.SelectedValue != null && Convert.ToInt32(lblModalitePaiement.SelectedValue) > 0)
                idTermePaiement = Convert.ToInt32(lblModalitePaiement.SelectedValue);

            if (cmbFacture.SelectedValue == null || !(Convert.ToInt32(cmbFacture.SelectedValue) > 0))
            {
                // Picking the term the transaction already has asks nothing and saves nothing.
                if (idTermePaiement == transactionEnCours.IdTermePaiement)
                    return;
                if (Langue.IsAnglais())
                    message = "Do you want to change the payment term for this transaction?";
                else
                    message = "Désirez-vous modifier le terme de paiement de cette transaction?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    // The handler is detached while the selection is put back to the transaction's
                    // stored term (or the first item), so restoring it does not start this prompt
                    // again.
                    lblModalitePaiement.SelectedIndexChanged -= lblModalitePaiement_SelectedIndexChanged;
                    if (transactionEnCours.IdTermePaiement.HasValue)
                        lblModalitePaiement.SelectedValue = transactionEnCours.IdTermePaiement;
                    else
                        lblModalitePaiement.SelectedIndex = 0;
                    lblModalitePaiement.SelectedIndexChanged += lblModalitePaiement_SelectedIndexChanged;
                    return;
                }
                // The database is written first, then the in-memory transaction. After that, the
                // same term is pushed to each invoice of the transaction.
                transactionEnCours.UpdateTermePaiement(idTermePaiement);
                transactionEnCours.IdTermePaiement = idTermePaiement;
                List<Transaction.Facture> lstFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction, null, null);
                foreach (var facture in lstFacture)
                    facture.UpdateTermePaiement(idTermePaiement);
            }
            else
            {
                // Unlike the branch above, this one asks for confirmation even when the term has
                // not changed.
                var facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(Convert.ToInt32(cmbFacture.SelectedValue), null);
                if (Langue.IsAnglais())
                    message = "Do you want to change the payment term for this invoice?";
                else
                    message = "Désirez-vous modifier le terme de paiement de cette facture?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    lblModalitePaiement.SelectedIndexChanged -= lblModalitePaiement_SelectedIndexChanged;
                    if (transactionEnCours.IdTermePaiement.HasValue)
                        lblModalitePaiement.SelectedValue = transactionEnCours.IdTermePaiement;
                    else
                        lblModalitePaiement.SelectedIndex = 0;
                    lblModalitePaiement.SelectedIndexChanged += lblModalitePaiement_SelectedIndexChanged;
                    return;
                }
                transactionEnCours.UpdateTermePaiement(idTermePaiement);
                transactionEnCours.IdTermePaiement = idTermePaiement;
                facture.UpdateTermePaiement(idTermePaiement);
            }
            if (Langue.IsAnglais())
                message = "Saved payment term";
            else
                message = "Terme de paiement enregistré";
            MessageBox.Show(message, "Taxes");
        }



        /// <summary>
        /// Keeps the price as a decimal in the box's `Tag` when the box gets focus, so the value at
        /// entry is still available after the user edits the text.
        /// </summary>
        private void txtPrix_Enter(object sender, EventArgs e)
        {
            txtPrix.Tag = Methodes.champDecimal(txtPrix.Text.Trim());
        }

        /// <summary>
        /// Opens the client's notes and follow-ups screen to add a note in the note category,
        /// tagged with the transaction reference. The notes table is reloaded when the screen
        /// closes.
        /// </summary>
        private void qToolNote_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (transactionEnCours != null)
            {
                frmClient frm = new frmClient(frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transactionEnCours.IdClient, null, null, true),
                    transactionEnCours.Reference.ToString(), Comptabilite.Client.Activite.Category.note, frmClient.ActionApresEnregistrement.aucun);
                frm.ShowDialog();
                remplirTblNoteMessage(true);
            }
        }

        /// <summary>
        /// Edits the transaction's appointment activity, or creates one if none is found.
        /// Afterwards the activity is synchronised with its next appointment.
        /// </summary>
        private void qToolRDV_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (transactionEnCours != null)
            {
                RENSATIX.Comptabilite.Client.Activite activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(
                    transactionEnCours.IdClient, transactionEnCours.IdTransaction, 3, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                if (activite != null)
                {
                    frmModifierRendezvous frm = new frmModifierRendezvous(activite);
                    // If the dialog disposed itself while being built, nothing is shown or
                    // changed.
                    if (frm.IsDisposed) return;
                    frm.ShowDialog();
                    // `DateTime.MinValue` means no upcoming appointment. The activity is then
                    // marked complete and its date, note text and note id are cleared. Otherwise
                    // it takes the next appointment's date, note body (in upper case) and note id,
                    // and becomes upcoming.
                    DateTime dt = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(activite.IdActivite);
                    if (dt == DateTime.MinValue)
                    {
                        activite.DateDu = null;
                        activite.Details_note = "";
                        activite.IdNote = 0;
                        activite.Statut = Comptabilite.Client.Activite.Status.complete;
                        activite.Update();
                    }
                    else
                    {
                        activite.DateDu = dt;
                        RENSATIX.Comptabilite.Client.Note noteDernierRendezvous = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(activite.IdActivite);
                        activite.Details_note = noteDernierRendezvous.Corps.ToUpper();
                        activite.IdNote = noteDernierRendezvous.IdNote;
                        activite.Statut = RENSATIX.Comptabilite.Client.Activite.Status.avenir;
                        activite.Update();
                    }
                }
                else
                {
                    // No activity exists yet, so the dialog starts from an id of 0 for this client
                    // and transaction. The activity it creates is read back from
                    // `ActiviteEnCours`. If the user created nothing, that is null and only the
                    // table is refreshed.
                    RENSATIX.CRM.frmModifierRendezvous frm = new RENSATIX.CRM.frmModifierRendezvous(0, transactionEnCours.IdClient, 1, transactionEnCours.IdTransaction);
                    if (frm.IsDisposed) return;
                    frm.ShowDialog();
                    if (frm.ActiviteEnCours != null)
                    {
                        RENSATIX.Comptabilite.Client.Activite currentActivite = frm.ActiviteEnCours;
                        DateTime dt = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(currentActivite.IdActivite);
                        if (dt == DateTime.MinValue)
                        {
                            currentActivite.DateDu = null;
                            currentActivite.Details_note = "";
                            currentActivite.IdNote = 0;
                            currentActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                            currentActivite.Update();
                        }
                        else
                        {
                            currentActivite.DateDu = dt;
                            currentActivite.Statut = Comptabilite.Client.Activite.Status.avenir;
                            RENSATIX.Comptabilite.Client.Note noteDernierRendezvous = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(currentActivite.IdActivite);
                            currentActivite.Details_note = noteDernierRendezvous.Corps.ToUpper();
                            currentActivite.IdNote = noteDernierRendezvous.IdNote;
                            // For general activities, the activity also takes over the user of the
                            // next appointment's note.
                            if (
                                currentActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                            {
                                currentActivite.IdUsager = noteDernierRendezvous.IdUsager;
                            }
                            currentActivite.Update();
                        }
                    }
                }
                remplirTblNoteMessage(true);
            }
        }

        /// <summary>
        /// Opens the completion dialog for the next open follow-up note of the transaction's
        /// follow-up activity, when one exists. The notes table is refreshed either way.
        /// </summary>
        private void labProchainSuivi_Click(object sender, EventArgs e)
        {

            RENSATIX.Comptabilite.Client.Activite activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(
                    transactionEnCours.IdClient, transactionEnCours.IdTransaction, 2, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
            if (activite != null)
            {
                RENSATIX.Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(activite.IdActivite);
                if (note != null && note.Statut == false)
                {
                    frmCompletionSuivi frm = new frmCompletionSuivi(note, true);
                    frm.ShowDialog();

                }
            }
            remplirTblNoteMessage(true);
        }

        /// <summary>
        /// Same lookup as clicking the follow-up label. After completion, this handler also saves
        /// the activity through the CRM layer.
        /// </summary>
        private void qToolProchainSuivi_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            RENSATIX.Comptabilite.Client.Activite activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(
                    transactionEnCours.IdClient, transactionEnCours.IdTransaction, 2, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
            if (activite != null)
            {
                RENSATIX.Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(activite.IdActivite);
                if (note != null && note.Statut == false)
                {
                    frmCompletionSuivi frm = new frmCompletionSuivi(note, true);
                    frm.ShowDialog();
                    Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(activite);
                }
            }
            remplirTblNoteMessage(true);
        }

        /// <summary>
        /// Opens a new quote form linked to this transaction through `IdTransactionInitiale`, waits
        /// for it to close, then reloads the extra-transactions table.
        /// </summary>
        private void btnSoumissionExtra_Click(object sender, EventArgs e)
        {
            frmTransaction2 frm = new frmTransaction2(Transaction.TypeDeTransaction.soumission, 0, 0);
            frm.IdTransactionInitiale = transactionEnCours.IdTransaction;
            frm.ShowDialog();
            RemplirTblTransactionExtra();
        }

        /// <summary>
        /// Edits the description in a larger dialog, only while the description box is enabled. A
        /// blank result leaves the text as it was.
        /// </summary>
        private void lblDescription_Click(object sender, EventArgs e)
        {
            if (!txtDescription.Enabled)
                return;

            frmDescription frm = new frmDescription(txtDescription.Text.Trim(), frmDescription.Action.saisieDescription);
            frm.ShowDialog();
            if (!string.IsNullOrWhiteSpace(frm.NouvelleDescription))
            {
                txtDescription.Text = frm.NouvelleDescription;
                // Setting `Modified` and then calling the validation handler directly sends the
                // new text through the same save path as typing.
                txtDescription.Modified = true;
                txtDescription_Validating(null, null);
            }
        }

        /// <summary>
        /// While the description can be edited, its label is styled like a link (hot-track color,
        /// underline, hand cursor) to show that clicking it opens the editor.
        /// </summary>
        private void txtDescription_EnabledChanged(object sender, EventArgs e)
        {
            if (!txtDescription.Enabled)
            {
                lblDescription.ForeColor = SystemColors.ControlText;
                lblDescription.Font = new Font("Microsoft Sans Serif", 9.0F);
                lblDescription.Cursor = Cursors.Default;
            }
            else
            {
                lblDescription.ForeColor = SystemColors.HotTrack;
                lblDescription.Font = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Underline);
                lblDescription.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// F1 in the description box opens the same editor as clicking the label.
        /// </summary>
        private void txtDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                lblDescription_Click(null, null); ;
            }
        }

        /// <summary>
        /// Opens the store/canvas form editor. The PDF it returns replaces `pdf_store`. For a new
        /// line (`detailEnCours` null) with a PDF returned, it then assigns the next form number,
        /// stamps it into the PDF and may fill in the supplier.
        /// </summary>
        private void btnStoreToile_Click(object sender, EventArgs e)
        {
            if (transactionEnCours == null)
                return;
            frmTransactionStoreToile frm = new frmTransactionStoreToile(this.txtDescription.Text.Trim(), pdf_store, detailEnCours);
            frm.ShowDialog();
            pdf_store = frm.pdf;
            if (detailEnCours == null && pdf_store != null)
            {
                // Change num formulaire
                string numeroFormulaireStore = Singleton.GetInstance.GetDatabase.GetFacturation.GetProchainNumeroFormulaireStore(transactionEnCours.IdTransaction, transactionEnCours.Reference);
                // The description points to the form, for example "SEE FORM # " followed by the
                // new number.
                this.txtDescription.Text = (Langue.IsAnglais() ? "SEE FORM # " : "VOIR FORMULAIRE # ") + numeroFormulaireStore;
                // Met a jour le num formulaire dans le pdf
                string file = Path.GetTempPath();
                // iText reads from a file, so the PDF bytes are first written to the temp folder
                // under their file name.
                using (FileStream fs = new FileStream(file + pdf_store.Value.FileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    fs.Write(pdf_store.Value.File, 0, pdf_store.Value.File.Length);
                    fs.Flush();
                }
                iText.Kernel.Pdf.PdfReader reader = new iText.Kernel.Pdf.PdfReader(file + pdf_store.Value.FileName);
                reader.SetUnethicalReading(true);
                // The stamped copy is written to a second temp file whose name starts with the
                // form number, so the source file is not overwritten while it is being read.
                using (FileStream fs = new FileStream(file + numeroFormulaireStore + pdf_store.Value.FileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    iText.Kernel.Pdf.PdfWriter writer = new iText.Kernel.Pdf.PdfWriter(fs);
                    iText.Kernel.Pdf.PdfDocument pdfDoc = new iText.Kernel.Pdf.PdfDocument(reader, writer);
                    iText.Forms.PdfAcroForm form = iText.Forms.PdfAcroForm.GetAcroForm(pdfDoc, true);
                    form.SetGenerateAppearance(true);
                    // Fills the form field "referencerensatix" with the new number.
                    // `SetGenerateAppearance` makes the value visible in the field. Closing
                    // `pdfDoc` writes the result into `fs` and must happen before the `using`
                    // block closes that stream.
                    form.GetField("referencerensatix").SetValue(numeroFormulaireStore);
                    pdfDoc.Close();
                    reader.Close();
                    writer.Close();
                }
                using (FileStream fs = new FileStream(file + numeroFormulaireStore + pdf_store.Value.FileName, FileMode.Open, FileAccess.ReadWrite))
                {
                    //Instantiate a byte array 
                    byte[] pdf = new byte[fs.Length];
                    //Get total number of byte
                    int total = (int)fs.Length;
                    //Decleare a loop control variable named count equals 0
                    int count = 0;
                    // `Read` may return fewer bytes than asked. The loop keeps going until the
                    // whole file is in the array, or stops early if the stream reports no more
                    // data.
                    while (total > 0)
                    {
                        //Read byte from file stream
                        int read = fs.Read(pdf, count, total);
                        if (read == 0)
                        {
                            break;
                        }
                        //Increase the count
                        count += read;
                        //Decrease the total
                        total -= read;
                    }
                    // Rebuilds the `PDF` value with the stamped bytes, keeping the original path,
                    // file name and option.
                    pdf_store = new frmTransactionStoreToile.PDF(pdf_store.Value.OriginalFilePath, pdf_store.Value.FileName, pdf, pdf_store.Value.Option);

                }


                // Change fournisseur
                Parametre.StoreFournisseur storeFournisseur = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(pdf_store.Value.Option);
                // When a supplier is set up for the chosen store option, its number is put in the
                // supplier box. The box's validation handler is then run as if the user had typed
                // it.
                if (storeFournisseur != null)
                {
                    RENSATIX.Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(storeFournisseur.IdFournisseur);
                    if (fournisseur != null)
                    {
                        this.txtFournisseur.Text = fournisseur.Numero;
                        this.txtFournisseur.Modified = true;
                        txtFournisseur_Validating(null, null);
                    }
                }
            }

        }

        /// <summary>
        /// Opens the client's notes and follow-ups screen in the follow-up category, tagged with
        /// the transaction reference. The notes table is reloaded when the screen closes.
        /// </summary>
        private void qToolActiviteUp_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (transactionEnCours != null)
            {
                frmClient frm = new frmClient(frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transactionEnCours.IdClient, null, null, true),
                    transactionEnCours.Reference.ToString(), Comptabilite.Client.Activite.Category.suivi, frmClient.ActionApresEnregistrement.aucun);
                frm.ShowDialog();
                remplirTblNoteMessage(true);
            }
        }

        /// <summary>
        /// Opens the transport agreement for the current transaction. Afterwards it reads the
        /// transport back on one dedicated connection, saves the resulting "shipped by" text and
        /// reloads the detail grid. Without a loaded transaction, it only asks the user to save
        /// first.
        /// </summary>
        private void btnEntenteDeTransport_Click(object sender, EventArgs e)
        {
            if (transactionEnCours != null)
            {
                frmTransaction2EntenteTransport frm = new frmTransaction2EntenteTransport(transactionEnCours);
                frm.ShowDialog();
                this.Cursor = Cursors.AppStarting;
                var conn = new Connexion(true);
                conn.MySqlCommande.Connection.Open();


                Transaction.Transport transport = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransportPourAffichage(conn.MySqlCommande, transactionEnCours.IdTransaction);
                if (transport != null)
                {
                    var isModifyV = isModify; // Empêche la mise a jour lorsque l'utilisateur pas pressé sur btnSauvegarder
                    // A pickup shows "PICKUP" or "CUEILLETTE". Otherwise the text is the carrier
                    // followed by its payment mode. This text is saved to the transaction straight
                    // away.
                    if (transport.Cueillette)
                        this.txtExpediePar.Text = Langue.IsAnglais() ? "PICKUP" : "CUEILLETTE";
                    else
                        this.txtExpediePar.Text = transport.Fournisseur + " " + RENSATIX.Comptabilite.Client.EntenteTransport.ModeDePaiementToString(transport.ModePaiement);
                    transactionEnCours.UpdateExpediePar(conn.MySqlCommande, this.txtExpediePar.Text.Trim());
                    isModify = isModifyV;
                }

                // The parameters and the detail grid reload use the same open command. The
                // connection is closed and released only after they finish, and then the cursor is
                // reset.
                Parametre param = new Parametre(conn.MySqlCommande);
                RemplirTblDetail2(conn.MySqlCommande, param, true, 0);
                conn.MySqlCommande.Connection.Close();
                conn.Dispose();
                this.Cursor = Cursors.Default;
            }
            else
                MessageBox.Show(Langue.IsAnglais() ? "The transaction has still not been saved once. Please save the transaction to generate a transaction number." : "La transaction n'a toujours pas été enregistré une première fois. Svp, enregistrez la transaction afin de générer un numéro de transaction.", "Attention");
        }
        #endregion
    }
}
