/*
 * Event handlers for the transaction form's notes page and a few other tabs. The notes grid
 * dgvNotesShow takes each cell from lstNoteCategories by row index through CellValueNeeded. Its
 * click and double-click handlers open dialogs, change the note or its activity, and then call
 * remplirTblNoteMessage(true). The category strip dgvCategories sets the shared currentCategory,
 * which changes what several note columns show, and recolours itself from four per-category flag
 * arrays. Header clicks replace lstNoteCategories with a reordered list for the two date columns,
 * while the other handlers keep a checked list single-choice, draw image headers in dgvDetail, set
 * focus on tab entry and close the form.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    using Comptabilite;
    using static Comptabilite.Client;
    using CRM;
    using Entites;
    using Impression.Client;
    using Properties;
    using static Comptabilite.Client.Note;
    using Activite = RENSATIX.Comptabilite.Client.Activite;

    public partial class frmTransaction2 : QRibbonForm
    {
        #region Page Note
        /// <summary>
        /// Acts on the clicked cell by column name. ColModifie edits a meeting and recomputes its
        /// activity, ColStatutNote toggles completion, ColPieceJointe opens a signature document or
        /// a stored attachment, and ColDelete removes a note after confirmation. Clicks on any
        /// other column do nothing.
        /// </summary>
        private void dgvNotesShow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give a RowIndex of -1, and rows past the end of lstNoteCategories are
            // skipped, so the list index below stays in range.
            if (e.RowIndex <= -1 || !(e.RowIndex < lstNoteCategories.Count)) return;
            var currentNote = lstNoteCategories[e.RowIndex];
            if (dgvNotesShow.Columns[e.ColumnIndex].Name == "ColModifie")
            {
                // Only notes with a meeting record reach the edit dialog; when the lookup returns
                // null nothing changes and the grid is not refilled.
                var currentRdv = Singleton.GetInstance.GetDatabase.GetClient.GetRendezVousParIdnote(currentNote.IdNote);

                if (currentRdv != null)
                {
                    var frm = new frmModifierRendezvous(currentNote);
                    frm.ShowDialog();

                    // ActiviteEnCours, read after the dialog closes, is the activity whose
                    // next-meeting fields are recomputed here; when it is null the activity is
                    // left unchanged.
                    if (frm.ActiviteEnCours != null)
                    {
                        var dateProchain =
                            Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(frm.ActiviteEnCours.IdActivite,
                                null, null, true);

                        // DateTime.MinValue from getProchainDatePourRDV means no upcoming meeting,
                        // so the activity loses its date, note text and note id and is marked
                        // complete.
                        if (dateProchain == DateTime.MinValue)
                        {
                            frm.ActiviteEnCours.DateDu = null;
                            frm.ActiviteEnCours.Details_note = "";
                            frm.ActiviteEnCours.IdNote = 0;
                            frm.ActiviteEnCours.Statut = Activite.Status.complete;
                            frm.ActiviteEnCours.Update();
                        }
                        else
                        {
                            // Otherwise the activity points at its next meeting: that meeting's
                            // date, its note body in upper case, its note id, and status avenir.
                            frm.ActiviteEnCours.DateDu = dateProchain;
                            var note = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(
                                frm.ActiviteEnCours.IdActivite, null, null, true);
                            frm.ActiviteEnCours.Details_note = note.Corps.ToUpper();
                            frm.ActiviteEnCours.IdNote = note.IdNote;
                            frm.ActiviteEnCours.Statut = Activite.Status.avenir;
                            // Only general activities take the next note's user as their own user;
                            // other activity types keep theirs.
                            if (frm.ActiviteEnCours.TypeAct == Activite.TypeActivite.activiteGenerales)
                            {
                                frm.ActiviteEnCours.IdUsager = note.IdUsager;
                            }

                            frm.ActiviteEnCours.Update();
                        }
                    }
                    // Refill step shared by every branch that changes data, run once the meeting
                    // dialog has closed and the activity is saved.
                    remplirTblNoteMessage(true);
                }
            }
            else if (dgvNotesShow.Columns[e.ColumnIndex].Name == "ColStatutNote")
            {
                // Statut false means the note is not completed, so the completion dialog handles
                // it. A completed note is reopened directly: status actionRequise, Statut false,
                // body upper-cased, modifier and time stamped, then saved.
                if (!currentNote.Statut)
                {
                    var frm = new frmCompletionSuivi(currentNote);
                    frm.ShowDialog();
                }
                else
                {
                    currentNote.StatutNote = Activite.Status.actionRequise;
                    currentNote.Statut = false;
                    currentNote.Corps = currentNote.Corps.ToUpper();

                    currentNote.IdUsagerModif = Auth.Usager.Id;
                    currentNote.DateDeModification = DateTime.Now;

                    currentNote.Update();
                }

                // In both cases the parent activity is reloaded after the note has changed and
                // passed to Methodes.updateActivite before the grid is refilled.
                var activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(currentNote.IdActivite, null, null, true);
                Methodes.updateActivite(activite);

                remplirTblNoteMessage(true);
            }
            else if (dgvNotesShow.Columns[e.ColumnIndex].Name == "ColPieceJointe")
            {
                // Notes without an attachment ignore clicks on this column. Signature notes
                // rebuild the signed document from the current transaction, while other notes open
                // their stored files.
                if (currentNote.hasPieceJointe)
                {
                    if (currentNote.EstSignature)
                    {
                        if (currentNote.TypeDeSignature == Comptabilite.Client.Note.TypeSignature.livraison)
                        {
                            // Delivery signature: ReferenceSignature is used as the delivery id.
                            // When the delivery is not yet printed, the watermark TextTransparency
                            // is set to 255, and this is done before CreateDocument builds the
                            // pages.
                            var livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(currentNote.ReferenceSignature);
                            var frmImp = new XtraLivraison(transactionEnCours, livraison, XtraLivraison.AppelePar.livraison, null, false);
                            if (!livraison.Imprime)
                                frmImp.Watermark.TextTransparency = 255;
                            frmImp.CreateDocument();

                            var frmprint = new frmPrint(frmImp);
                            frmprint.Show();
                        }
                        else if (currentNote.TypeDeSignature == Comptabilite.Client.Note.TypeSignature.cueillette)
                        {
                            // Pickup signature: the first delivery number listed for the
                            // transaction selects the delivery. With no number the handler returns
                            // without showing anything.
                            Livraisons livraison = null;
                            var ls = Livraisons.GetLstNumLivraisonPourTransaction(transactionEnCours.IdTransaction);
                            if (ls.Count > 0)
                                livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(ls[0]);
                            else
                                return;
                            var frmImp = new XtraLivraison(transactionEnCours, livraison, XtraLivraison.AppelePar.cueillette, null, false);
                            // CueilletteImprime is nullable, and both null and false count as not
                            // printed and get the same watermark setting.
                            if (transactionEnCours.CueilletteImprime == null || (transactionEnCours.CueilletteImprime != null && transactionEnCours.CueilletteImprime == false))
                                frmImp.Watermark.TextTransparency = 255;
                            frmImp.CreateDocument();

                            var frmprint = new frmPrint(frmImp);
                            frmprint.Show();
                        }
                        else if (currentNote.TypeDeSignature == Comptabilite.Client.Note.TypeSignature.transaction)
                        {
                            // Transaction signature: opens the transaction print dialog for the
                            // invoice selected in cmbFacture, or 0 when nothing is selected.
                            var frmImp = new frmImpTransaction(transactionEnCours, cmbFacture.SelectedValue != null ? Convert.ToInt32(cmbFacture.SelectedValue) : 0, false, false, null);
                            frmImp.ShowDialog();
                        }
                    }
                    else
                    {
                        var pieceJointes = Singleton.GetInstance.GetDatabase.GetClient.GetLstPieceJointe(currentNote.IdNote);
                        // With more than one attachment the user is told, then sent to the client
                        // form opened on the note's activity, and the grid is refilled afterwards.
                        // Otherwise the first attachment is written out and opened.
                        if (pieceJointes.Count > 1)
                        {
                            var message = Langue.IsAnglais() ? "This note contains more than one attachment, you will be redirected to its activity" : "Cette note contient plusieurs pièces jointes, vous allez être redirigé vers l'activité";
                            MessageBox.Show(message, "Attention");
                            var activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(currentNote.IdActivite, null, null, true);
                            var frmAct = new Comptabilite.frmClient(Comptabilite.frmClient.Module.notesEtSuivis,
            Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(activite.IdClient, null, null, true), activite: activite, lstNotes: currentNote, currentRowIndex: e.RowIndex);
                            frmAct.ShowDialog();
                            remplirTblNoteMessage(true);
                        }
                        else
                        {
                            var currentPieceJointe = pieceJointes.First();
                            try
                            {
                                var current_directory = Path.GetTempPath();
                                // Path.GetFileName keeps only the file-name part of Nom, so the
                                // file lands directly in the temp folder. WriteAllBytes overwrites
                                // any file already there with the same name.
                                var cheminFichier = Path.Combine(current_directory, Path.GetFileName(currentPieceJointe.Nom));
                                File.WriteAllBytes(cheminFichier, currentPieceJointe.PieceJointe_Blob);

                                // Process.Start on a file path opens it with the program
                                // registered for its extension. Any failure while writing or
                                // launching is shown to the user as a message.
                                Process.Start(cheminFichier);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                            }
                        }
                    }
                }
            }
            else if (dgvNotesShow.Columns[e.ColumnIndex].Name == ColDelete.Name)
            {
                // Signature notes cannot be deleted; any other note is deleted only after a Yes
                // answer.
                if (currentNote.EstSignature)
                {
                    string message = Langue.IsAnglais() ? "You cannot delete this note" :"Vous ne pouvez pas supprimer cette note.";
                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    var message = Langue.IsAnglais() ? "Would you like to delete this note?" :"Désirez-vous vraiment supprimer cette note?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        // The parent activity is loaded from the note's IdActivite first, then the
                        // note is deleted, and only then is the activity passed to
                        // Methodes.updateActivite and the grid refilled.
                        var activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(currentNote.IdActivite, null, null, true);
                        currentNote.Delete();
                        Methodes.updateActivite(activite);

                        remplirTblNoteMessage(true);
                    }
                }
            }
        }

        /// <summary>
        /// Supplies each notes-grid cell on request from the row object at that index, chosen by
        /// column name. User names are looked up once and stored on the row object, so later
        /// repaints skip the lookup.
        /// </summary>
        private void dgvNotesShow_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstNoteCategories.Count)) return;
            var currentRowInfo = lstNoteCategories[e.RowIndex];
            var currentRDV = currentRowInfo.rv;
            switch (dgvNotesShow.Columns[e.ColumnIndex].Name)
            {
                case "ColDateUsager":
                    // The creator's name is cached in NomUsager the first time it is needed.
                    if (string.IsNullOrWhiteSpace(currentRowInfo.NomUsager))
                    {
                        currentRowInfo.NomUsager = Entites.Usager.GetNomUsagerParId(currentRowInfo.IdUsager);
                    }
                    e.Value = $"{currentRowInfo.Date}" + Environment.NewLine + $"{currentRowInfo.NomUsager}";
                    break;
                case "ColModif":
                    // With no modification date the cell is empty. Otherwise it reads completed or
                    // reopened on that date by that user, depending on Statut and language; for
                    // example, Statut true in English gives "Completed on <date>" then "by
                    // <name>". The modifier's name is looked up only when IdUsagerModif is
                    // positive.
                    if (!currentRowInfo.DateDeModification.HasValue)
                    {
                        e.Value = "";
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(currentRowInfo.NomUsagerModification) && currentRowInfo.IdUsagerModif > 0)
                        {
                            currentRowInfo.NomUsagerModification =
                                Entites.Usager.GetNomUsagerParId(currentRowInfo.IdUsagerModif);
                        }
                            
                        if (currentRowInfo.Statut)
                        {
                            if (Langue.IsAnglais())
                                e.Value = $"Completed on {currentRowInfo.DateDeModification}" + Environment.NewLine +
                                          $"by {currentRowInfo.NomUsagerModification}";
                            else
                                e.Value = $"Complété le {currentRowInfo.DateDeModification}" + Environment.NewLine +
                                          $"par {currentRowInfo.NomUsagerModification}";
                        }
                        else
                        {
                            if (Langue.IsAnglais())
                                e.Value = $"Ongoing on {currentRowInfo.DateDeModification}" + Environment.NewLine +
                                          $"by {currentRowInfo.NomUsagerModification}";
                            else
                                e.Value = $"Décomplété le {currentRowInfo.DateDeModification}" + Environment.NewLine +
                                          $"par {currentRowInfo.NomUsagerModification}";
                        }
                    }
                    break;
                case "ColMessage":
                    // The title, when present, goes on its own first line above the body.
                    if (!string.IsNullOrWhiteSpace(currentRowInfo.Titre))
                        e.Value = currentRowInfo.Titre + Environment.NewLine + currentRowInfo.Corps;
                    else
                        e.Value = currentRowInfo.Corps;
                    break;
                case "ColModifie":
                    // The edit icon and the meeting status show only when currentCategory is 3 and
                    // the row has a meeting. The date, place and participant columns show whenever
                    // the row has a meeting, whatever the category.
                    if(currentCategory == 3) {
                        if (currentRDV != null)
                        {
                            e.Value = Resources.calendar_edit;
                        }
                    }
                    break;
                case "ColStatutRV":
                    if (currentCategory == 3)
                    {
                        if (currentRDV != null)
                        {                            
                            e.Value = Note.RendezVousNote.TypeStatutToString(currentRDV.Statut);
                        }
                    }
                    break;
                case "ColDateHeure":
                    
                    if (currentRDV != null)
                    {
                        // DateDebut and DateFin are filled here as cells are requested. The header
                        // sort below fills them for every row and orders rows by these values.
                        currentRowInfo.DateDebut = currentRDV.DateHeure.Date;

                        // Two lines: the short date, then the short time of the meeting start.
                        e.Value = currentRDV.DateHeure.Date.ToShortDateString() + " " + Environment.NewLine + currentRDV.DateHeure.ToShortTimeString();
                    }
                    break;
                case "ColDateFin":
                    if (currentRDV != null)
                    {
                        currentRowInfo.DateFin = currentRDV.DateHeureFin;

                        // The end column keeps the full end date and time on the row, while the
                        // start column keeps only the date part.
                        e.Value = currentRDV.DateHeureFin.Date.ToShortDateString() + " " + Environment.NewLine + currentRDV.DateHeureFin.ToShortTimeString();
                    }
                    break;
                case "ColLieu":
                    if (currentRDV != null)
                    {                        
                        e.Value = currentRDV.Lieu;
                    }
                    break;
                case "ColParticipants":
                    if (currentRDV != null)
                    {
                        // Participants are queried at most once per meeting:
                        // requeteParticipantsDone stops a repeat query even when the result came
                        // back empty or blank.
                        if (string.IsNullOrWhiteSpace(currentRDV.Participants) && !currentRDV.requeteParticipantsDone)
                        {
                            currentRDV.Participants = Singleton.GetInstance.GetDatabase.GetCrm.getParticipant(currentRDV.IdNote_RV);
                            currentRDV.requeteParticipantsDone = true;
                        }

                        e.Value = currentRDV.Participants;
                    }
                    break;
                case "ColStatutNote":
                    // The tooltip is set on the cell while its value is supplied, so it follows
                    // the language in effect at display time.
                    var cell = dgvNotesShow.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (!Langue.IsAnglais())
                        cell.ToolTipText = "Modifier";
                    else
                        cell.ToolTipText = "Edit";

                    // A green check marks a completed note and a black one an open note; clicking
                    // it runs the toggle in the click handler.
                    if (currentRowInfo.Statut)
                    {
                        e.Value = Properties.Resources.success_green_16x16;
                    }
                    else
                    {
                        e.Value = Properties.Resources.success_black_16x16;
                    }
                    break;
                case "ColDateNote":
                    // The leading new line puts the date on the cell's second line. That is the
                    // same line where ColStatutNoteText ends with " le" or " on" when a note date
                    // exists.
                    if (currentRowInfo.DateNote != null)
                        e.Value = Environment.NewLine + $"{currentRowInfo.DateNote.Value.Date.ToShortDateString()}";
                    else
                        e.Value = "";
                    break;
                case "ColStatutNoteText":
                    e.Value = Activite.TypeStatut(currentRowInfo.StatutNote);

                    // The category line is added for currentCategory 2 and above except 3, so 9 is
                    // included. For example, currentCategory 5 in English with a note date gives
                    // the status, then "Category: <name> on".
                    if (currentCategory >= 2 && currentCategory != 3)
                    {
                        if (!Langue.IsAnglais())
                        {
                            if (currentRowInfo.DateNote != null)
                                e.Value += Environment.NewLine + "Catégorie: " + Activite.TypeCategory(currentRowInfo.CategoryNote) + " le";
                            else
                                e.Value += Environment.NewLine + "Catégorie: " + Activite.TypeCategory(currentRowInfo.CategoryNote);
                        }
                        else
                        {
                            if (currentRowInfo.DateNote != null)
                                e.Value += Environment.NewLine + "Category: " + Activite.TypeCategory(currentRowInfo.CategoryNote) + " on";
                            else
                                e.Value += Environment.NewLine + "Category: " + Activite.TypeCategory(currentRowInfo.CategoryNote);
                        }
                    }
                    break;
                case "ColPieceJointe":
                    // Rows with an attachment show the paperclip image; other rows leave the cell
                    // value unset.
                    if (currentRowInfo.hasPieceJointe)
                    {
                        e.Value = Resources.attach;
                    }
                    break;
                case "ColFact":

                    // The billing flag is shown as the raw AfficherFacturation value, with a
                    // tooltip in the current language.
                    e.Value = currentRowInfo.AfficherFacturation;

                    var cell1 = dgvNotesShow.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (!Langue.IsAnglais())
                        cell1.ToolTipText = "Afficher à la facturation";
                    else
                        cell1.ToolTipText = "Show on billing";
                    break;
            }
        }

        /// <summary>
        /// Double-click acts by note category. A nouveauLead note opens the client form on its
        /// activity, and a rencontre note edits its meeting like the ColModifie click unless
        /// currentCategory is 9. Other categories except plain notes open the completion dialog,
        /// while plain notes and category-9 meetings do nothing.
        /// </summary>
        private void dgvNotesShow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstNoteCategories.Count)) return;
            var currentNote = lstNoteCategories[e.RowIndex];
            if (currentNote.CategoryNote == Activite.Category.nouveauLead)
            {
                var activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(currentNote.IdActivite, null, null, true);

                var frmAct = new Comptabilite.frmClient(Comptabilite.frmClient.Module.notesEtSuivis,
                                Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(activite.IdClient, null, null, true), activite: activite, lstNotes: currentNote, currentRowIndex: e.RowIndex);
                frmAct.ShowDialog();

                remplirTblNoteMessage(true);
            }
            else if(currentNote.CategoryNote == Activite.Category.rencontre && currentCategory != 9)
            {
                // Unlike the click handler, this path refills the grid even when no meeting record
                // is found.
                var currentRdv = Singleton.GetInstance.GetDatabase.GetClient.GetRendezVousParIdnote(currentNote.IdNote);

                if (currentRdv != null)
                {
                    var frm = new frmModifierRendezvous(currentNote);
                    frm.ShowDialog();

                    if (frm.ActiviteEnCours != null)
                    {
                        var dateProchain =
                            Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(frm.ActiviteEnCours.IdActivite,
                                null, null, true);

                        if (dateProchain == DateTime.MinValue)
                        {
                            frm.ActiviteEnCours.DateDu = null;
                            frm.ActiviteEnCours.Details_note = "";
                            frm.ActiviteEnCours.IdNote = 0;
                            frm.ActiviteEnCours.Statut = Activite.Status.complete;
                            frm.ActiviteEnCours.Update();
                        }
                        else
                        {
                            frm.ActiviteEnCours.DateDu = dateProchain;
                            var note = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(
                                frm.ActiviteEnCours.IdActivite, null, null, true);
                            frm.ActiviteEnCours.Details_note = note.Corps.ToUpper();
                            frm.ActiviteEnCours.IdNote = note.IdNote;
                            frm.ActiviteEnCours.Statut = Activite.Status.avenir;
                            if (frm.ActiviteEnCours.TypeAct == Activite.TypeActivite.activiteGenerales)
                            {
                                frm.ActiviteEnCours.IdUsager = note.IdUsager;
                            }

                            frm.ActiviteEnCours.Update();
                        }
                    }
                }

                remplirTblNoteMessage(true);
            }
            else if(currentNote.CategoryNote != Activite.Category.note && currentNote.CategoryNote != Activite.Category.rencontre)
            {
                var frm = new frmCompletionSuivi(currentNote);
                frm.ShowDialog();

                // After the completion dialog the activity is reloaded and saved through
                // GetCrm.UpdateActivite, where the click path uses Methodes.updateActivite
                // instead.
                Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(currentNote.IdActivite, null, null, true));
                remplirTblNoteMessage(true);
            }
        }

        /// <summary>
        /// A left click on a sortable header flips that column's glyph: any state other than
        /// Ascending becomes Ascending, and Ascending becomes Descending. All other glyphs are
        /// cleared, but only ColDateHeure and ColDateFin actually reorder rows.
        /// </summary>
        private void dgvNotesShow_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvNotesShow.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // flag is true when the new direction is ascending, and it decides below whether
                // the sorted list is reversed.
                var flag = false;

                if (dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    flag = true;
                    dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                foreach (DataGridViewColumn column in dgvNotesShow.Columns)
                {
                    if (column.Index == e.ColumnIndex)
                        continue;
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvNotesShow.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateHeure":
                        // Rows are sorted ascending by a stable OrderBy, then reversed for
                        // descending, so rows with equal dates end up in reverse list order. Rows
                        // without a meeting keep whatever DateDebut they already hold.
                        foreach (var ligne in lstNoteCategories.Where(n => n.rv != null))
                            ligne.DateDebut = ligne.rv.DateHeure.Date;
                        // A new list replaces lstNoteCategories. Every handler here indexes rows
                        // into whichever list is current, so the new order applies to later clicks
                        // as well as to cell values.
                        lstNoteCategories = lstNoteCategories.OrderBy(r => r.DateDebut).ToList();
                        if (!flag)
                        {
                            lstNoteCategories.Reverse();
                        }
                        break;
                    case "ColDateFin":
                        foreach (var ligne in lstNoteCategories.Where(n => n.rv != null))
                            ligne.DateFin = ligne.rv.DateHeureFin;
                        // Same as the start column, but keyed on the full end date and time rather
                        // than just the date.
                        lstNoteCategories = lstNoteCategories.OrderBy(r => r.DateFin).ToList();
                        if (!flag)
                        {
                            lstNoteCategories.Reverse();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// The selection is cleared on every change so no cell looks selected; the chosen category
        /// is shown through column colours instead.
        /// </summary>
        private void dgvCategories_SelectionChanged(object sender, EventArgs e)
        {
            dgvCategories.ClearSelection();
        }

        /// <summary>
        /// The clicked column index becomes currentCategory, except column 4, which maps to 9. The
        /// four flag arrays are replaced with all-false arrays one longer than the category list,
        /// then colours are recomputed and the grid refilled.
        /// </summary>
        private void dgvCategories_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1) return;

            currentCategory = e.ColumnIndex;
            if (e.ColumnIndex == 4)
            {
                currentCategory = 9;
            }
            isFilled = new bool[Activite.GetCategoriesString().Length + 1];
            activiteAvenir = new bool[Activite.GetCategoriesString().Length + 1];
            activitePasser = new bool[Activite.GetCategoriesString().Length + 1];
            activitePresent = new bool[Activite.GetCategoriesString().Length + 1];
            dgvCategories_CellFormatting(null, null);
            remplirTblNoteMessage(true);
        }

        private void dgvCategories_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A null e comes from the direct call in the click handler and runs the full recolour,
            // while real formatting events for header cells are skipped. Each call restyles every
            // category column, one per index up to the category count inclusive.
            if (e != null && e.RowIndex <= -1) return;
            
            for (var i = 0; i < Activite.GetCategoriesString().Length + 1; i++)
            {
                // Maps currentCategory to the column to highlight: 0, 1 and 3 stay as they are, 2
                // and up except 3 and 9 go to column 2, and 9 goes to column 4. For example,
                // currentCategory 6 highlights column 2.
                var currentCat = currentCategory;
                    
                if(currentCategory >= 2 && currentCategory != 3 && currentCategory != 9)
                {
                    currentCat = 2;
                }
                
                if(currentCategory == 9)
                {
                    currentCat = 4;
                }

                // Columns that are not highlighted get a white background and a text colour by
                // priority: green for upcoming, red for present, gold for past, the brand colour
                // when filled, otherwise black.
                if (i != currentCat)
                {
                    dgvCategories.Columns[i].DefaultCellStyle.BackColor = Color.White;

                        if (activiteAvenir[i])
                        {
                            dgvCategories.Columns[i].DefaultCellStyle.ForeColor = Color.Green;
                        }
                        else if (activitePresent[i])
                        {
                            dgvCategories.Columns[i].DefaultCellStyle.ForeColor = Color.Red;
                        }
                        else if (activitePasser[i])
                        {
                            dgvCategories.Columns[i].DefaultCellStyle.ForeColor = Color.Gold;
                        }
                        else if (isFilled[i])
                        {
                            dgvCategories.Columns[i].DefaultCellStyle.ForeColor = Methodes.GetCouleurRensatix();
                        }
                        else
                        {
                            dgvCategories.Columns[i].DefaultCellStyle.ForeColor = Color.Black;
                        }
                    
                }
                else
                {
                    // The highlighted column uses the same priority order for its background and
                    // always gets white text.
                    if (activiteAvenir[i])
                    {
                        dgvCategories.Columns[currentCat].DefaultCellStyle.BackColor = Color.Green;
                    }
                    else if (activitePresent[i])
                    {
                        dgvCategories.Columns[currentCat].DefaultCellStyle.BackColor = Color.Red;
                    }
                    else if (activitePasser[i])
                    {
                        dgvCategories.Columns[currentCat].DefaultCellStyle.BackColor = Color.Gold;
                    }
                    else if (isFilled[i])
                    {
                        dgvCategories.Columns[currentCat].DefaultCellStyle.BackColor = Methodes.GetCouleurRensatix();
                    }
                    else
                    {
                        dgvCategories.Columns[currentCat].DefaultCellStyle.BackColor = Color.Black;
                    }

                    dgvCategories.Columns[currentCat].DefaultCellStyle.ForeColor = Color.White;

                }
            }
        }
        #endregion
        #region Page Infos
        /// <summary>
        /// Makes the checked list single-choice by unchecking every item other than the clicked
        /// one. The handler is detached while doing so, so those CheckState changes cannot re-enter
        /// it, and reattached afterwards. Items sharing the clicked item's Value are left as they
        /// are.
        /// </summary>
        private void listBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            var chk = sender as CheckedListBoxControl;
            if (chk == null) return;
            chk.ItemCheck -= listBox_ItemCheck;
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in chk.Items)
            {
                if (item.Value == chk.Items[e.Index].Value)
                    continue;
                item.CheckState = CheckState.Unchecked;
            }
            chk.ItemCheck += listBox_ItemCheck;
        }

        private void dgvDetail_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only header cells (RowIndex -1) of the seven status columns are custom-painted;
            // every other cell keeps default painting.
            if (e.RowIndex != -1 || (dgvDetail.Columns[e.ColumnIndex].Name != "ColMesurer" && dgvDetail.Columns[e.ColumnIndex].Name != "ColTransfert"  && dgvDetail.Columns[e.ColumnIndex].Name != "ColCommander" && dgvDetail.Columns[e.ColumnIndex].Name != "ColLivrer" && dgvDetail.Columns[e.ColumnIndex].Name != "ColFacturer" && dgvDetail.Columns[e.ColumnIndex].Name != "ColCommandeFS" && dgvDetail.Columns[e.ColumnIndex].Name != ColFabrication.Name))
                return;
            // index selects the image in imgColumnHeader for each column, and the order does not
            // follow column order; for example, ColTransfert uses 4 and ColCommander uses 1.
            int index = 0;

            switch (dgvDetail.Columns[e.ColumnIndex].Name)
            {
                case "ColMesurer":
                    index = 0;
                    break;
                case "ColTransfert":
                    index = 4;
                    break;
                case "ColCommander":
                    index = 1;
                    break;
                case "ColLivrer":
                    index = 2;
                    break;
                case "ColFacturer":
                    index = 3;
                    break;
                case "ColCommandeFS":
                    index = 5;
                    break;
                case "ColFabrication":
                    index = 6;
                    break;
            }

            // The background is painted first, then the image is drawn centred horizontally and 3
            // pixels below the top. For example, a 60-pixel-wide cell with a 16-pixel image gives
            // an offset of (60 − 16) / 2 = 22.
            e.PaintBackground(e.ClipBounds, true);
            Point imageLocation = e.CellBounds.Location;
            int imageLocationDeltaX = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
            imageLocation.X += imageLocationDeltaX;
            imageLocation.Y += 3;

            // Drawing errors are ignored, and Handled is still set, so the default header
            // painting, text included, does not run.
            try
            {
                imgColumnHeader.Draw(e.Graphics, imageLocation, index);
            }
            catch (Exception)
            { }

            e.Handled = true;
        }

        private void tabNote_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Entering the payment tab puts the cursor in the amount field.
        /// </summary>
        private void tabPaiement_Enter(object sender, EventArgs e)
        {
            txtMontantPaiement.Focus();
        }

        /// <summary>
        /// Entering the associated-transaction tab puts the cursor in the reference field.
        /// </summary>
        private void tabTransacAssociee_Enter(object sender, EventArgs e)
        {
            txtReferenceTransacAssoc.Focus();
        }

        /// <summary>
        /// The menu item closes the form through the normal Close path.
        /// </summary>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        #endregion
    }
}
