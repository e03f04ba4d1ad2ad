/*
 * Drives the CRM notes grid, the rendezvous grid, form closing and the quotation button of the
 * service call form. Both grids get their cells one at a time through CellValueNeeded from the
 * in-memory lists lstNoteCategories and lstRendezVous, so each handler maps the row index straight
 * into its list and bounds-checks it first. Header sorting reorders lstNoteCategories and
 * repaints; the editor, repair and status handlers write to the database and then reload the grid
 * with remplirTblRendezvous or afficherRendezVous. ASEncours identifies the current service call,
 * which several handlers read again to check whether it is closed.
 */
using Microsoft.Web.WebView2.Core;
using RENSATIX.Entites;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmAppelService : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Service call statut value that the repair and status handlers treat as closed; each
        /// check compares it against a fresh database read of the call, not against the form's
        /// fields.
        /// </summary>
        private const int StatutAppelServiceFerme = 2;

        #region Méthode(s) CRM
        private void dgvNotesShow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for header clicks; the upper bound keeps the handler from indexing
            // past lstNoteCategories.
            if (e.RowIndex > -1 && e.RowIndex < lstNoteCategories.Count) {

                Comptabilite.Client.Note currentNote = lstNoteCategories[e.RowIndex];
                if (dgvNotesShow.Columns[e.ColumnIndex].Name == ColModifie.Name) {
                    Comptabilite.Client.Note.RendezVousNote currentRv =
                        Singleton.GetInstance.GetDatabase.GetClient.GetRendezVousParIdnote(currentNote.IdNote);
                    if (currentRv != null) {
                        var frm = new CRM.frmModifierRendezvous(currentNote);
                        // Modal, so the activity update below runs only after the editor closes
                        // and sees its saved changes.
                        frm.ShowDialog();

                        //Mise à jour de l'activité client
                        var currentASE = Singleton.GetInstance.GetDatabase
                                 .GetAppelService.GetAppelServiceParId(ASEncours);

                        // The client id is resolved from the call's client number, then the
                        // activity for that client and call is fetched with the fixed arguments 3
                        // and 2.
                        Comptabilite.Client.Activite currentAct = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(
                            Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(currentASE.client, null, null),
                            currentASE.id, 3, 2);
                        // With no matching activity the method returns before
                        // remplirTblRendezvous, so the rendezvous table is not reloaded.
                        if(currentAct == null) {
                            return;
                        }
                        DateTime nouvelleDate = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(currentAct.IdActivite);
                        // MinValue means no upcoming rendezvous remains: the activity is marked
                        // complete and loses its due date, note text and note link (IdNote 0).
                        if (nouvelleDate == DateTime.MinValue) {
                            currentAct.DateDu = null;
                            currentAct.Details_note = "";
                            currentAct.IdNote = 0;
                            currentAct.Statut = Comptabilite.Client.Activite.Status.complete;
                            currentAct.Update();
                        } else {
                            // Otherwise the activity is pointed at the next rendezvous: its date,
                            // status avenir, and the upper-cased body and id of that rendezvous's
                            // note.
                            currentAct.DateDu = nouvelleDate;
                            currentAct.Statut = Comptabilite.Client.Activite.Status.avenir;
                            Comptabilite.Client.Note nObj = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(currentAct.IdActivite);
                            currentAct.Details_note = nObj.Corps.ToUpper();
                            currentAct.IdNote = nObj.IdNote;
                            // Only general activities take over the user of the next note; other
                            // activity types keep their user.
                            if(currentAct.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales) {
                                currentAct.IdUsager = nObj.IdUsager;
                            }
                            currentAct.Update();
                        }


                        remplirTblRendezvous();
                    }
                }
            }
        }

        /// <summary>
        /// Supplies each notes-grid cell on demand; appointment columns stay empty for notes
        /// without a rendezvous because e.Value is left unset.
        /// </summary>
        private void dgvNotesShow_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstNoteCategories.Count) {
                Comptabilite.Client.Note currentNote = lstNoteCategories[e.RowIndex];
                Comptabilite.Client.Note.RendezVousNote currentRv = currentNote.rv;
                switch (dgvNotesShow.Columns[e.ColumnIndex].Name) {
                    case nameof(ColDateUsager):
                        if (string.IsNullOrWhiteSpace(currentNote.NomUsager)) {
                            // The user name is cached on the note, so the lookup runs at most once
                            // per note unless it returns blank.
                            currentNote.NomUsager = Usager.GetNomUsagerParId(currentNote.IdUsager);
                        }
                        e.Value = currentNote.Date + Environment.NewLine + currentNote.NomUsager;
                        break;
                    case nameof(ColMessage):
                        e.Value = currentNote.Corps;
                        break;
                    case nameof(ColModifie):
                        if (currentRv != null) {
                            e.Value = RENSATIX.Properties.Resources.calendar_edit;
                        }
                        break;
                    case nameof(ColStatutRV):
                        if (currentRv != null) {
                            e.Value = Comptabilite.Client.Note.RendezVousNote.TypeStatutToString(currentRv.Statut);
                        }
                        break;
                    case nameof(ColDateHeure):
                        if (currentRv != null) {
                            // Also stores the start on the note, because the header sort orders by
                            // DateDebut; the sort fills it for every note.
                            currentNote.DateDebut = currentRv.DateHeure;
                            e.Value = currentRv.DateHeure.Date.ToShortDateString() + " " + Environment.NewLine + currentRv.DateHeure.ToShortTimeString();
                        }
                        break;
                    case nameof(ColDateFin):
                        if (currentRv != null) {
                            // Same role as DateDebut above: keeps DateFin current for the end-date
                            // sort.
                            currentNote.DateFin = currentRv.DateHeureFin;
                            e.Value = currentRv.DateHeureFin.Date.ToShortDateString() + " " + Environment.NewLine + currentRv.DateHeureFin.ToShortTimeString();
                        }
                        break;
                    case nameof(ColLieu):
                        if (currentRv != null) {
                            e.Value = currentRv.Lieu;
                        }
                        break;
                    case nameof(ColParticipants):
                        if (currentRv != null) {
                            // The flag stops a blank participant list from being queried again on
                            // every repaint of the cell.
                            if (string.IsNullOrWhiteSpace(currentRv.Participants)
                                && currentRv.requeteParticipantsDone == false)
                            {
                                currentRv.Participants = Singleton.GetInstance.GetDatabase
                                     .GetCrm.getParticipant(currentRv.IdNote_RV);
                                currentRv.requeteParticipantsDone = true;
                            }

                            e.Value = currentRv.Participants;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Left-click on a sortable header toggles the sort direction; only the start and end date
        /// columns actually reorder the notes.
        /// </summary>
        private void dgvNotesShow_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvNotesShow.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                //Determine l'ordre de tri
                bool croissant = false;
                // Any glyph other than Ascending (None or Descending) switches to ascending, so
                // the first click on a column sorts ascending and the next one descending.
                if (dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    croissant = true;
                    dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                // Only the clicked column keeps a sort glyph.
                foreach (DataGridViewColumn col in dgvNotesShow.Columns)
                {
                    if (col.Index == e.ColumnIndex) continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvNotesShow.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColDateHeure):
                        // DateDebut is refreshed from the rendezvous for every note that has one,
                        // because CellValueNeeded sets it only for cells already shown; notes
                        // without a rendezvous keep whatever DateDebut they hold.
                        foreach (var note in lstNoteCategories.Where(n => n.rv != null))
                            note.DateDebut = note.rv.DateHeure;
                        // OrderBy builds a new list in stable ascending order; Reverse then gives
                        // descending, which also flips the order of notes with equal dates.
                        lstNoteCategories = lstNoteCategories.OrderBy(r => r.DateDebut).ToList();
                        if (!croissant)
                        {
                            lstNoteCategories.Reverse();
                        }

                        break;
                    case nameof(ColDateFin):
                        foreach (var note in lstNoteCategories.Where(n => n.rv != null))
                            note.DateFin = note.rv.DateHeureFin;
                        lstNoteCategories = lstNoteCategories.OrderBy(r => r.DateFin).ToList();
                        if (!croissant)
                        {
                            lstNoteCategories.Reverse();
                        }

                        break;
                }
                // The row count is unchanged, so repainting is enough for the grid to ask for
                // values again at each index of the reordered list.
                dgvNotesShow.Invalidate();
            }
        }
        #endregion
        #region CRM
        /// <summary>
        /// Only prompts when isModify is set; answering No lets the form close without saving.
        /// </summary>
        private void frmAppelService_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                DialogResult dr = MessageBox.Show(Langue.GetChaine("msgEnrModifie"),
                        "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    // When required fields fail validation the close is cancelled, leaving the
                    // form open so the user can complete them.
                    if (champsObligatoires())
                    {
                        Enregistrer();
                    }
                    else
                        e.Cancel = true;
                }
            }
        }
        #endregion
        #region RV Réparations
        /// <summary>
        /// Creates a repair delivery slip for the single selected rendezvous, then reloads the
        /// rendezvous grid.
        /// </summary>
        private void qASReparation2_Click(object sender, EventArgs e)
        {
            string noFournisseur = string.Empty;

            //Récupérer le rv selectionné
            var rvSelected = lstRendezVous.Find(r => r.Selectionne);

            // The closed-call check runs before the selection check, so on a closed call the user
            // gets the closed message even with nothing selected.
            if(Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ASEncours).statut == StatutAppelServiceFerme) {

                string msg = "Cet appel de service est fermé, vous ne pouvez pas créer un B.L. de réparation";
                if (Langue.IsAnglais()) msg = "This service call is closed, you cannot create a D.S. for repair";

                MessageBox.Show(msg, "Attention");
                return;
            }

            if(rvSelected == null)
            {
                string msg = "Vous devez sélectionner la date à l'horaire pour laquelle vous désirez créer un B.L. de réparation";
                if (Langue.IsAnglais()) msg = "You must select the date on which you would like to create a D.S. for repair";

                MessageBox.Show(msg, "Attention");
                return;
            }

            //Récupérer le fournisseur service
            var occ = InstallationOccurence.GetOccurenceParId(rvSelected.IdOccurence);
            // An unknown occurrence ends the click silently, with no message.
            if (occ == null) return;
            var frs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(occ.IdFournService);
            // The supplier number stays empty when the occurrence's service supplier is not found.
            if (frs != null)
                noFournisseur = frs.Numero;
            //Ouvrir la frm
            var frm = new frmReparation2(txtNumero.Text, noFournisseur, occ);
            frm.ShowDialog();
            // Reloads after the modal repair form closes so the repair icon and statuses reflect
            // what was saved.
            afficherRendezVous();
        }

        /// <summary>
        /// Column names are matched as literal strings here, so renaming a column in the designer
        /// silently leaves its cells empty.
        /// </summary>
        private void dgvRendezVous_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count) {
                RendezVous rend = lstRendezVous[e.RowIndex];
                switch (dgvRendezVous.Columns[e.ColumnIndex].Name) {
                    case "colFournisseurService":
                        e.Value = rend.Fournisseur;
                        break;
                    case "colTypeAssignation":
                        e.Value = rend.TypeHoraire;
                        break;
                    case "colDate":
                        e.Value = rend.Date.ToLongDateString();
                        break;
                    case "colStatutIns":
                        e.Value = rend.Statut;
                        break;
                    case "colSelectionne":
                        // Rows already in a repair slip show a tool icon instead of their
                        // selection value; clicking that cell opens the existing repair.
                        if (!rend.ExisteDansBlReparation) {
                            e.Value = rend.Selectionne;
                        }
                        else
                        {
                            e.Value = Properties.Resources.setting_tools_16x16;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Handles clicks in the selection column: opens the existing repair for rows already in a
        /// slip, otherwise toggles a single-row selection.
        /// </summary>
        private void dgvRendezVous_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count) {
                if (dgvRendezVous.Columns[e.ColumnIndex].Name == colSelectionne.Name) {
                    var rv = lstRendezVous[e.RowIndex];
                    if (rv.ExisteDansBlReparation) {

                        var occ = InstallationOccurence.GetOccurenceParId(rv.IdOccurence);
                        if (occ == null) return;
                        // The repair is found through the occurrence's assignment id; if none
                        // exists, nothing opens.
                        var reparation = Singleton.GetInstance.GetDatabase.GetAppelService.GetReparationParIdAssignation(occ.IdAssignation);

                        //Ouvrir la frm
                        if (reparation != null) {
                            var frmE = new frmReparation2(reparation.IdReparation);
                            frmE.ShowDialog();
                        }

                    }
                    else {
                        // Clears every other row first, so at most one rendezvous is selected,
                        // which is what lstRendezVous.Find in the repair button relies on.
                        lstRendezVous.ForEach(r => {
                            if (r.IdRendezVous != rv.IdRendezVous) {
                                r.Selectionne = false;
                            }
                        });
                        //Coloration de ligne du datagridview
                        if (rv.Selectionne)
                            rv.Selectionne = false;
                        else
                            rv.Selectionne = true;

                        // EndEdit commits the pending checkbox edit and Refresh repaints, so
                        // CellValueNeeded reads the new Selectionne values for every row.
                        dgvRendezVous.EndEdit();
                        dgvRendezVous.Refresh();
                    }
                }
            }
        }

        private void dgvRendezVous_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count) {
                if (dgvRendezVous.Columns[e.ColumnIndex].Name == "colStatutIns") {
                    // The status cell takes the rendezvous's own colour and an underlined font,
                    // marking it as the cell that CellClick toggles.
                    e.CellStyle.BackColor = lstRendezVous[e.RowIndex].Couleur;
                    e.CellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Underline);
                }
            }
        }

        /// <summary>
        /// Handling the event suppresses the grid's default error dialog, so data errors in this
        /// grid are ignored.
        /// </summary>
        private void dgvRendezVous_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Clicking the status cell toggles the occurrence's installation status and copies it to
        /// the matching schedule detail.
        /// </summary>
        private void dgvRendezVous_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count) {
                if (dgvRendezVous.Columns[e.ColumnIndex].Name == colStatutIns.Name) {
                    var rv = lstRendezVous[e.RowIndex];
                    if (rv == null) return;

                    // Status ids are resolved from the cached status list by their Numero, so the
                    // comparisons below use ids and not numbers.
                    int dexInstalle = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id;
                    int dexAppele = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id;
                    int dexEnCours = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
                    int dexANePasFaire = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    int dexAnnule = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;

                    var occ = InstallationOccurence.GetOccurenceParId(rv.IdOccurence);
                    // Occurrences in the dexANePasFaire or dexAnnule status cannot be toggled, and
                    // a click on them does nothing.
                    if (occ != null && occ.Statut != dexANePasFaire && occ.Statut != dexAnnule) {
                        // On a closed call an installed date cannot be reverted, though a date not
                        // yet installed can still be set to installed.
                        if(occ.Statut == dexInstalle && Singleton.GetInstance.GetDatabase
                            .GetAppelService.GetAppelServiceParId(ASEncours).statut == StatutAppelServiceFerme) {
                        string msg = "Cet appel de service est fermé, vous ne pouvez pas modifier le statut de cette date à l'horaire";
                        if (Langue.IsAnglais()) msg = "This service call is closed, you cannot edit the status of the selected date";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        // Rows in a repair slip toggle between dexInstalle and dexAppele; any
                        // status other than dexInstalle becomes dexInstalle.
                        if (rv.ExisteDansBlReparation) {
                            if (occ.Statut == dexInstalle) {
                                occ.Statut = dexAppele;
                            }
                            else {
                                occ.Statut = dexInstalle;
                            }
                        }
                        else {
                            // Other rows toggle between dexInstalle and dexEnCours; for example
                            // dexAppele becomes dexInstalle, and a second click gives dexEnCours.
                            if (occ.Statut == dexInstalle) {
                                occ.Statut = dexEnCours;
                            }
                            else {
                                occ.Statut = dexInstalle;
                            }
                        }


                        // The occurrence is saved first; the schedule detail then takes the same
                        // status id so both records stay in step.
                        occ.UpdateStatut();

                        Entites.Horaire.HoraireDetail hr = null;
                        hr = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hr != null) {
                            hr.IdStatut = occ.Statut;
                            hr.UpdateStatut();
                        }

                        // Reloads the grid so the status text and colour show the change.
                        afficherRendezVous();
                    }
                }
            }
        }
        #endregion

        #region Soumission via RV
        /// <summary>
        /// Opens a quotation transaction for the call's client, linked to this service call, as a
        /// non-modal window.
        /// </summary>
        private void btnSoumission_Click(object sender, EventArgs e)
        {
            // Nothing happens until the form holds a saved call id; the call is read again from
            // the database using that id.
            if (string.IsNullOrWhiteSpace(txtId.Text)) return;

            var currentASE = Singleton.GetInstance.GetDatabase.GetAppelService
                .GetAppelServiceParId(Convert.ToInt32(txtId.Text));

            if (currentASE != null)
            {
                frmTransaction2 frmTransaction = new frmTransaction2(Transaction.TypeDeTransaction.soumission, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(currentASE.client));
                frmTransaction.IdAppelService = currentASE.id;
                // Opened as a child of this form's MDI parent rather than as a dialog, so both
                // forms stay usable.
                frmTransaction.MdiParent = MdiParent;
                frmTransaction.Show();
            }

        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
