/*
 * Drives the virtual-mode delivery grid dgvLivraison of the schedule form. Every row index maps
 * directly into lstLivraisons, and the column name chooses which property a cell shows or edits.
 * CellValueNeeded supplies display values, switching wording by language. CellClick opens the
 * related transaction, preparation, occurrence or related-date form after permission checks,
 * swapping Auth.Usager for a PIN-selected user when Auth.UsagerComptoir is set and restoring it
 * afterwards. CellValuePushed writes edits back to the database: it reorders deliveries by
 * shifting neighbouring order numbers, saves the directive flag and comments, and briefly shows a
 * saved label.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using RENSATIX.VirtualMode;
using Microsoft.Web.WebView2.Core;
using Dapper;
using static RENSATIX.Entites.Horaire;
using System.Data;
using RENSATIX.Entites;
using System.Drawing.Drawing2D;

namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {

        /// <summary>
        /// The grid holds no data of its own, so it raises this for every visible cell and the
        /// value comes straight from lstLivraisons. A case that assigns nothing leaves e.Value null
        /// and the cell shows empty.
        /// </summary>
        private void dgvLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Index -1 is the header row, and any index at or past Count would throw on the list
            // access, so both are skipped.
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count)
            {
                VmHoraireDuJour lblock = lstLivraisons[e.RowIndex];


                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColModifier":
                        // The column's edit image, in the rows whose cell is still an image cell.
                        if (dgvLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewImageCell))
                            e.Value = ColModifier.Image;
                        break;
                    case "ColOrdre":
                        // Zero or negative order numbers show as a blank cell rather than 0, and
                        // the Reference case below does the same.
                        if (lblock.OrdreLivraison > 0)
                            e.Value = lblock.OrdreLivraison;
                        break;
                    case "ColReference":
                        if (lblock.Reference > 0)
                            e.Value = lblock.Reference;
                        break;
                    case "ColStatut":

                        // Each row carries both an English and a French status text, and the
                        // current UI language picks one at display time.
                        if (Langue.IsAnglais())
                            e.Value = lblock.StatutAn;
                        else
                            e.Value = lblock.StatutFr;
                        break;
                    case "ColClient":
                        e.Value = lblock.Client;
                        break;
                    case "ColVendeur":
                        e.Value = lblock.Vendeur;
                        break;
                    case "ColFS":
                        e.Value = lblock.NomFS;
                        break;
                    case "ColModeLivraison":
                        if (Langue.IsAnglais())
                            e.Value = lblock.ModeLivraisonAn;
                        else
                            e.Value = lblock.ModeLivraisonFr;
                        break;
                    case "ColTempsReserve":
                        // Only schedule-type rows show a reserved time. Free text in
                        // StrTempsReserve wins over the formatted TempsReserve value, and other
                        // row types get nothing.
                        if (lblock.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && string.IsNullOrWhiteSpace(lblock.StrTempsReserve))
                            e.Value = lblock.TempsReserveToString();
                        else if (lblock.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && !string.IsNullOrWhiteSpace(lblock.StrTempsReserve))
                            e.Value = lblock.StrTempsReserve;
                        break;
                    case "ColLivraison":
                        e.Value = lblock.Livraison;
                        break;
                    case "ColDirective":

                        // A value is given only where the cell is a checkbox cell, so rows whose
                        // cell has another type never receive a bool.
                        if (dgvLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
                            e.Value = lblock.DirectePlanRemis;
                        break;
                    case "ColAdresse":
                        if (lblock.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire)
                        {
                            // A non-blank ExpediaA replaces the client address, and only
                            // schedule-type rows show an address at all.
                            if (!string.IsNullOrWhiteSpace(lblock.ExpediaA))
                                e.Value = lblock.ExpediaA;
                            else
                                e.Value = lblock.AdresseClient;
                        }
                        break;
                    case "ColCommentaire":

                        // Builds a multi-line text. For example, Commentaire "Fragile", NbreUnites
                        // "3" and Etages "2" in English give "Fragile", "UNIT: 3" and "FLOOR: 2"
                        // on three lines. With a null comment the text starts with a line break.
                        e.Value = lblock.Commentaire;

                        if (!string.IsNullOrWhiteSpace(lblock.NbreUnites))
                            e.Value = e.Value?.ToString() + Environment.NewLine + (Langue.IsAnglais() ? "UNIT: " : "UNITÉS: ") + lblock.NbreUnites;
                        if (!string.IsNullOrWhiteSpace(lblock.Etages))
                            e.Value = e.Value?.ToString() + Environment.NewLine + (Langue.IsAnglais() ? "FLOOR: " : "ÉTAGES: ") + lblock.Etages;
                        break;
                    case "ColSuccursale":
                        e.Value = lblock.Succursale;
                        break;
                    case "ColDateConnexe":
                        // An image is supplied in both branches, so this image cell never receives
                        // null.
                        if (lblock.DateConnexe)
                            e.Value = Properties.Resources.date_relation;
                        else e.Value = Util.ImageVide;
                        break;
                    case "ColItineraire":
                        // Checkbox cells show the row's route flag, while image cells show the
                        // accept icon instead.
                        if (dgvLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
                            e.Value = lblock.Itineraire;
                        else if (dgvLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewImageCell))
                            e.Value = Properties.Resources.accept16x16;
                        break;
                    case "ColVehicule":
                        e.Value = lblock.Vehicule;
                        break;
                }
            }
        }



        /// <summary>
        /// Because the event is handled with an empty body, the grid shows no error dialog for a
        /// cell value it cannot format or parse.
        /// </summary>
        private void dgvLivraison_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Each clickable column opens a different form for the clicked row. Rows flagged
        /// AutreCompagnie never open anything here.
        /// </summary>
        private void dgvLivraison_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count)
            {
                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        // Only a positive reference from the user's own company leads to a
                        // transaction, which is looked up from the reference through
                        // GetIdTransacParRef.
                        if (lstLivraisons[e.RowIndex].Reference > 0 && !lstLivraisons[e.RowIndex].AutreCompagnie)
                        {
                            // With a counter user set, a PIN dialog picks the acting user, and
                            // that user must have billing permission. Cancelling the dialog leaves
                            // UsagerSelectionne null, and nothing happens.
                            if (Auth.UsagerComptoir != null)
                            {
                                frmSaisirNip frm = new frmSaisirNip("");
                                frm.ShowDialog();
                                if (frm.UsagerSelectionne != null)
                                {
                                    if (!frm.UsagerSelectionne.Permissions.Facturation)
                                    {

                                        string s;
                                        if (Langue.IsAnglais())
                                            s = "Access denied";
                                        else
                                            s = "Accès refusé";
                                        MessageBox.Show(s, "Attention");

                                        return;
                                    }
                                    // The transaction form is modal in this branch, so it runs
                                    // entirely under the selected user. Auth.Usager is switched
                                    // back to the counter user once the form closes.
                                    Auth.Usager = frm.UsagerSelectionne;
                                    frmTransaction2 frmSoumission = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstLivraisons[e.RowIndex].Reference));
                                    frmSoumission.ShowDialog();
                                    if (Auth.UsagerComptoir != null)
                                        Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                            else
                            {
                                // Without a counter user, the logged-in user's own billing
                                // permission decides access and no PIN is asked.
                                if (!Auth.Usager.Permissions.Facturation)
                                {
                                    string s;
                                    if (Langue.IsAnglais())
                                        s = "Access denied";
                                    else
                                        s = "Accès refusé";
                                    MessageBox.Show(s, "Attention");

                                    return;
                                }
                                // The current window state is saved and restored around opening
                                // the transaction as a non-modal MDI child of this form's parent.
                                // The new form then gets the focus.
                                FormWindowState wini = WindowState;
                                WindowState = FormWindowState.Normal;
                                frmTransaction2 frmSoumission = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstLivraisons[e.RowIndex].Reference));
                                frmSoumission.MdiParent = this.MdiParent;
                                frmSoumission.Show();
                                WindowState = wini;
                                frmSoumission.Focus();
                            }
                        }
                        break;
                    case "ColLivraison":

                        // Opens the preparation form for the delivery number. After it closes, the
                        // delivery is read again so its DocRemis flag can be copied into the row,
                        // and Refresh repaints the directive checkbox.
                        if (!string.IsNullOrWhiteSpace(lstLivraisons[e.RowIndex].Livraison) && !lstLivraisons[e.RowIndex].AutreCompagnie)
                        {
                            Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstLivraisons[e.RowIndex].Livraison);
                            if (livraison != null)
                            {
                                frmBonPreparation frmBonP = new frmBonPreparation(livraison.IdTransaction, frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, lstLivraisons[e.RowIndex].Livraison);
                                frmBonP.ShowDialog();
                                livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstLivraisons[e.RowIndex].Livraison);
                                lstLivraisons[e.RowIndex].DirectePlanRemis = livraison.DocRemis;
                                Refresh();
                            }
                        }
                        break;
                    case "ColModifier":
                        // Editing requires an assignment, a status other than the ones whose
                        // Numero is 5 or 6 (matched by Id), the user's own company and the current
                        // user's schedule-modify permission. That permission is checked before any
                        // PIN is asked.
                        if (lstLivraisons[e.RowIndex].IdAssignation > 0 &&
                           lstLivraisons[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id &&
                           lstLivraisons[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id &&
                           !lstLivraisons[e.RowIndex].AutreCompagnie
                           && Auth.Usager.Permissions.HoraireModifier)
                        {
                            // In counter mode the PIN-selected user also needs schedule-modify
                            // permission. Cancelling the PIN returns before anything opens.
                            if (Auth.UsagerComptoir != null)
                            {
                                frmSaisirNip frm = new frmSaisirNip("");
                                frm.ShowDialog();
                                if (frm.UsagerSelectionne != null)
                                {
                                    if (!frm.UsagerSelectionne.Permissions.HoraireModifier)
                                    {
                                        string s;
                                        if (Langue.IsAnglais())
                                            s = "Access denied";
                                        else
                                            s = "Accès refusé";
                                        MessageBox.Show(s, "Attention");

                                        return;
                                    }
                                    Auth.Usager = frm.UsagerSelectionne;
                                }
                                else
                                    return;
                            }

                            InstallationAssignation ass = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(lstLivraisons[e.RowIndex].IdAssignation);
                            // For any assignment type other than rendezvous, a user who is not the
                            // assignment's seller must either have that seller among their Equipe
                            // entries or pass the "modif_assignations" authorization. If refused,
                            // the counter user is restored before returning.
                            if (ass.TypeDAssignation != InstallationAssignation.Type.rendezvous)
                            {
                                if (ass.IdUsagerVendeur != Auth.Usager.Id)
                                {
                                    List<Equipe> lstEquipe = Equipe.getListeEquipesParVendeur(Auth.Usager.Id);
                                    // A count of zero means the seller's id matches no Equipe id
                                    // returned for the current user.
                                    if (lstEquipe.Count(eq => eq.Id == ass.IdUsagerVendeur) <= 0)
                                        if (!frmAutorisation.Autoriser("modif_assignations", ""))
                                        {
                                            if (Auth.UsagerComptoir != null)
                                                Auth.Usager = Auth.UsagerComptoir;
                                            return;
                                        }
                                }
                            }
                            Livraisons livraison;
                            // With a delivery number, the delivery record is loaded and passed
                            // along to the modification form. Otherwise the form gets only the
                            // assignment and occurrence ids.
                            if (!string.IsNullOrWhiteSpace(lstLivraisons[e.RowIndex].Livraison))
                            {
                                livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstLivraisons[e.RowIndex].Livraison);
                                frmModifierOccurence frmModifOcc = new frmModifierOccurence(lstLivraisons[e.RowIndex].IdAssignation, lstLivraisons[e.RowIndex].IdOccurence, livraison);
                                frmModifOcc.ShowDialog();
                            }
                            else
                            {
                                frmModifierOccurence frmModifOcc = new frmModifierOccurence(lstLivraisons[e.RowIndex].IdAssignation, lstLivraisons[e.RowIndex].IdOccurence);
                                frmModifOcc.ShowDialog();
                            }
                            if (Auth.UsagerComptoir != null)
                                Auth.Usager = Auth.UsagerComptoir;
                            // The selected row index is remembered before Rafraichir reloads the
                            // list, and the Reference cell at that same index is selected again if
                            // it still exists. It is the index that is kept, so after a reload
                            // that reorders rows the selection lands on whichever row now sits
                            // there.
                            int selectedCellRowIndex = -1;
                            if (dgvLivraison.SelectedCells.Count > 0)
                                selectedCellRowIndex = dgvLivraison.SelectedCells[0].RowIndex;
                            Rafraichir();

                            if (selectedCellRowIndex >= 0 && selectedCellRowIndex < lstLivraisons.Count)
                                dgvLivraison.Rows[selectedCellRowIndex].Cells["ColReference"].Selected = true;

                        }

                        break;
                    case "ColDateConnexe":
                        // The related-dates form opens only for rows that have an assignment and
                        // are flagged DateConnexe. It is given the date currently shown.
                        if (lstLivraisons[e.RowIndex].IdAssignation > 0 &&
                            lstLivraisons[e.RowIndex].DateConnexe &&
                            !lstLivraisons[e.RowIndex].AutreCompagnie)
                        {
                            frmDateConnexe frm = new frmDateConnexe(lstLivraisons[e.RowIndex].IdAssignation, DateEnCours);
                            frm.ShowDialog();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The grid raises this after an edit is committed, with the new value in e.Value. Each
        /// column saves it differently.
        /// </summary>
        private void dgvLivraison_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count)
            {
                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColOrdre":
                        // The order cell is edited as text, so e.Value is read as a string. A
                        // blank entry is ignored.
                        if (string.IsNullOrWhiteSpace((string)e.Value)) return;

                        string ordreAAssigner = ((string)e.Value).ToUpper();

                        int ordreDesire = 0;

                        // Text that is not a number leaves ordreDesire at 0, which the check below
                        // rejects.
                        try
                        {
                            ordreDesire = Convert.ToInt32(ordreAAssigner);
                        }
                        catch (FormatException) { }

                        if (ordreDesire <= 0) return;
                        // Only active, own-company schedule rows take part in ordering. Sorting by
                        // reserved time, then by order, gives the positions that the shifting
                        // loops below walk over.
                        List<VmHoraireDuJour> lstApplicable = lstLivraisons.FindAll(l => !l.ReporteAnnule && l.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && !l.AutreCompagnie);

                        lstApplicable = lstApplicable.OrderBy(l => l.TempsReserve).ThenBy(l => l.OrdreLivraison).ToList();

                        VmHoraireDuJour livActuel = lstLivraisons[e.RowIndex];

                        // Locates the edited row among the applicable rows by occurrence, delivery
                        // number (compared without case) and current order. A postponed, cancelled
                        // or other-company row is not found, so nothing changes.
                        VmHoraireDuJour OccurenceOrigine = lstApplicable.Find(l => l.IdOccurence == livActuel.IdOccurence && l.Livraison.ToUpper() == livActuel.Livraison.ToUpper() && livActuel.OrdreLivraison == l.OrdreLivraison);
                        if (OccurenceOrigine == null)
                            return;


                        // Numbers past the end are clamped. For example, if the last applicable
                        // order is 7, typing 12 moves the row to 7.
                        if (ordreDesire > lstApplicable.Last().OrdreLivraison)
                            ordreDesire = lstApplicable.Last().OrdreLivraison;

                        if (ordreDesire == OccurenceOrigine.OrdreLivraison) return;

                        // The destination is the first applicable row that holds the requested
                        // number. If no row holds it, the edit is dropped.
                        VmHoraireDuJour OccurenceDestination = lstApplicable.Find(dtl => dtl.OrdreLivraison == ordreDesire);
                        if (OccurenceDestination == null)
                            return;


                        Cursor = Cursors.AppStarting;
                        List<InstallationOccurence> lstOccurenceModifie = new List<InstallationOccurence>();
                        // Moving down shifts the rows between origin and destination up by one.
                        // Example: orders 1 to 5 at indices 0 to 4, moving order 2 to 4. Indices 2
                        // and 3 go from 3 and 4 to 2 and 3, and the origin then takes 4. Moving up
                        // is the mirror case: moving order 4 to 2 raises orders 3 and 2 to 4 and
                        // 3.
                        if (ordreDesire > OccurenceOrigine.OrdreLivraison)
                        {
                            for (int i = lstApplicable.IndexOf(OccurenceOrigine) + 1; i <= lstApplicable.IndexOf(OccurenceDestination); i++)
                            {
                                // Several rows can share one occurrence. lstOccurenceModifie makes
                                // sure each occurrence is shifted and saved only once.
                                if (lstOccurenceModifie.Find(o => o.Id == lstApplicable[i].IdOccurence) != null)
                                    continue;
                                var OccuDecrementer = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(lstApplicable[i].IdOccurence, null, null, true);

                                OccuDecrementer.Ordre--;
                                OccuDecrementer.UpdateOrdreLivraison();
                                lstOccurenceModifie.Add(OccuDecrementer);
                            }
                        }
                        else
                        {
                            for (int i = lstApplicable.IndexOf(OccurenceOrigine) - 1; i >= lstApplicable.IndexOf(OccurenceDestination); i--)
                            {
                                if (lstOccurenceModifie.Find(o => o.Id == lstApplicable[i].IdOccurence) != null)
                                    continue;
                                var OccuIncrementer = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(lstApplicable[i].IdOccurence, null, null, true);

                                OccuIncrementer.Ordre++;
                                OccuIncrementer.UpdateOrdreLivraison();
                                lstOccurenceModifie.Add(OccuIncrementer);
                            }
                        }
                        // The origin takes the requested order. If the destination lies in a
                        // different reserved-time block, the origin also takes that block, and its
                        // calendar detail is reset to match.
                        InstallationOccurence occurenceOrigine = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(OccurenceOrigine.IdOccurence, null, null, true);
                        occurenceOrigine.Ordre = ordreDesire;
                        if (occurenceOrigine.TempsReserve != OccurenceDestination.TempsReserve)
                        {
                            occurenceOrigine.TempsReserve = OccurenceDestination.TempsReserve;
                            occurenceOrigine.UpdateTempsReserve();
                            HoraireDetail horaireDetail = null;

                            horaireDetail = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occurenceOrigine.Id, null, null, true);
                            if (horaireDetail != null)
                            {
                                bool EstAllDay = false;
                                DateTime dtDebut = new DateTime(occurenceOrigine.Date.Year, occurenceOrigine.Date.Month, occurenceOrigine.Date.Day, 0, 0, 0);
                                DateTime dtFin = new DateTime(occurenceOrigine.Date.Year, occurenceOrigine.Date.Month, occurenceOrigine.Date.Day, 0, 0, 0);

                                // Full-day, within-the-day and none become all-day entries with
                                // both times at midnight. Morning runs from 6:00 to 12:00 and
                                // afternoon from 12:00 to 23:00. Any other value keeps midnight
                                // for both times with AllDay false.
                                if (occurenceOrigine.TempsReserve == InstallationTemps.JourneeComplete || occurenceOrigine.TempsReserve == InstallationTemps.DansLaJournee || occurenceOrigine.TempsReserve == InstallationTemps.Aucun)
                                    EstAllDay = true;
                                else if (occurenceOrigine.TempsReserve == InstallationTemps.AvantMidi)
                                {
                                    dtDebut = new DateTime(occurenceOrigine.Date.Year, occurenceOrigine.Date.Month, occurenceOrigine.Date.Day, 6, 0, 0);
                                    dtFin = new DateTime(occurenceOrigine.Date.Year, occurenceOrigine.Date.Month, occurenceOrigine.Date.Day, 12, 0, 0);
                                }
                                else if (occurenceOrigine.TempsReserve == InstallationTemps.ApresMidi)
                                {
                                    dtDebut = new DateTime(occurenceOrigine.Date.Year, occurenceOrigine.Date.Month, occurenceOrigine.Date.Day, 12, 0, 0);
                                    dtFin = new DateTime(occurenceOrigine.Date.Year, occurenceOrigine.Date.Month, occurenceOrigine.Date.Day, 23, 0, 0);
                                }
                                horaireDetail.DateDebut = dtDebut;
                                horaireDetail.DateFin = dtFin;
                                horaireDetail.AllDay = EstAllDay;
                                horaireDetail.Update();
                            }
                        }
                        // The origin's new order is saved last, after any change to its time
                        // block.
                        occurenceOrigine.UpdateOrdreLivraison();
                        // Rafraichir is posted to run after this handler returns, rather than
                        // reloading the list inside the grid's own commit event. Returning here
                        // also skips the Refresh at the end.
                        BeginInvoke((MethodInvoker)Rafraichir);
                        Cursor = Cursors.Default;
                        return;
                    case "ColDirective":

                        // The flag is stored on the row and saved immediately.
                        lstLivraisons[e.RowIndex].DirectePlanRemis = (bool)e.Value;
                        lstLivraisons[e.RowIndex].UpdateDirectivePlanRemis();
                        if (Langue.IsAnglais())
                            lblEnregistrer.Text = "\"Instructions and plans submitted\" saved";
                        else
                            lblEnregistrer.Text = "« Directives et plans remis » enregistré";
                        lblEnregistrer.Visible = true;
                        // A background task waits three seconds and then hides the label on the UI
                        // thread through BeginInvoke. The IsHandleCreated check skips the invoke
                        // once the label has no window handle.
                        Task.Run(() =>
                        {
                            System.Threading.Thread.Sleep(3000);
                            if (lblEnregistrer.IsHandleCreated)
                                lblEnregistrer.BeginInvoke(new Action(() => {
                                    lblEnregistrer.Visible = false;
                                }));
                        });
                        return;
                    case "ColItineraire":
                        // The route flag changes only in memory and is not saved here.
                        lstLivraisons[e.RowIndex].Itineraire = (bool)e.Value;
                        return;
                    case "ColCommentaire":
                        // A cleared cell arrives as null and is saved as an empty string. Every
                        // row sharing the occurrence then gets the same text, so duplicate rows
                        // stay in step.
                        if (e.Value == null) e.Value = string.Empty;
                        InstallationOccurence.UpdateCommentaire(lstLivraisons[e.RowIndex].IdOccurence, (string)e.Value);
                        lstLivraisons.FindAll(l => l.IdOccurence == lstLivraisons[e.RowIndex].IdOccurence).ForEach(l => l.Commentaire = (string)e.Value);
                        if (Langue.IsAnglais())
                            lblEnregistrer.Text = "Comment saved";
                        else
                            lblEnregistrer.Text = "Commentaire enregistré";
                        lblEnregistrer.Visible = true;
                        Task.Run(() =>
                        {
                            System.Threading.Thread.Sleep(3000);
                            if (lblEnregistrer.IsHandleCreated)
                                lblEnregistrer.BeginInvoke(new Action(() => {
                                    lblEnregistrer.Visible = false;
                                }));
                        });
                        break;
                    default:
                        return;
                }
                Refresh();
            }
        }

        /// <summary>
        /// Calling EndEdit on a checkbox click commits the toggle at once, which raises
        /// CellValuePushed and saves the flag without the user leaving the cell.
        /// </summary>
        private void dgvLivraison_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count)
            {
                string colName = dgvLivraison.Columns[e.ColumnIndex].Name;

                switch (colName)
                {
                    case "ColDirective":
                        dgvLivraison.EndEdit();
                        break;
                }
            }
        }

        /// <summary>
        /// A right-click on an address cell makes that cell the only selection before the context
        /// menu opens at the pointer, so the menu's selection matches the clicked cell. Clicks on
        /// header rows or other columns are ignored.
        /// </summary>
        private void dgvLivraison_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (dgvLivraison.Columns[e.ColumnIndex].Name == "ColAdresse")
                    {
                        this.dgvLivraison.ClearSelection();
                        dgvLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;

                        contextMenuStrip1.Show(Cursor.Position);
                    }
                }
            }
        }


    }
}
