/*
 * Event handlers for two grids on the schedule form. The delivery grid's handlers decide which
 * rows may be edited, attach the order-column key filter and colour the edit column by category.
 * The installation grid works in virtual mode: CellValueNeeded reads each cell from
 * lstInstallations, and CellValuePushed writes edited values back to the row objects and saves
 * them. CellClick opens the transaction, preparation-slip, occurrence-edit and related-date
 * dialogs. When a counter user is set in Auth.UsagerComptoir, a PIN dialog picks the acting user
 * and Auth.Usager is swapped to that user and put back once the dialog closes.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The grid can reuse one editing control for several columns, so the handler is removed
        /// first. Without that, a control would keep the order-column filter in other columns or
        /// get it twice. Removing a handler that was never added does nothing.
        /// </summary>
        private void dgvLivraison_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(this.ColOrdre_KeyPress);

            // Only the order column gets the key filter, and only when its editor is a TextBox.
            if (dgvLivraison.Columns[dgvLivraison.CurrentCell.ColumnIndex].Name == ColOrdre.Name)
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(this.ColOrdre_KeyPress);
                }
            }
        }

        /// <summary>
        /// Only rows inside lstInstallations' sibling list lstLivraisons are checked. Rows past its
        /// end are left editable.
        /// </summary>
        private void dgvLivraison_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count)
            {
                VmHoraireDuJour vm = lstLivraisons[e.RowIndex];
                // Editing is allowed only on schedule-type rows that are not postponed or
                // cancelled and do not belong to another company. Any other row has its edit
                // cancelled before the editor opens.
                if (!(!vm.ReporteAnnule && vm.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire) || vm.AutreCompagnie)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Colours only the edit column of schedule rows that carry a category colour. All other
        /// cells keep the grid's style.
        /// </summary>
        private void dgvLivraison_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count)
            {
                if (dgvLivraison.Columns[e.ColumnIndex].Name == ColModifier.Name)
                {
                    if (lstLivraisons[e.RowIndex].TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire 
                        && !string.IsNullOrWhiteSpace(lstLivraisons[e.RowIndex].CouleurCategorie))
                    {
                        // FromHtml reads HTML colour text, so "#FF0000" gives red.
                        e.CellStyle.BackColor = ColorTranslator.FromHtml(lstLivraisons[e.RowIndex].CouleurCategorie);                                              
                    }
                }
            }
        }

        /// <summary>
        /// Virtual-mode source for the installation grid. The grid calls this for every visible
        /// cell on each repaint, so it only reads from the row object and never saves. Columns not
        /// listed here stay empty.
        /// </summary>
        private void dgvInstallation_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                VmHoraireDuJour vm = lstInstallations[e.RowIndex];
                switch (dgvInstallation.Columns[e.ColumnIndex].Name)
                {
                    case "ColModifierIns":
                        // The column's edit image, in the rows whose cell is still an image cell.
                        if (dgvInstallation.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewImageCell))
                        {
                            e.Value = ColModifierIns.Image;
                        }
                        break;

                    case "ColReferenceIns":
                        // A reference of zero or less leaves the cell blank instead of showing 0.
                        if (vm.Reference > 0)
                        {
                            e.Value = vm.Reference;
                        }
                        break;

                    case "ColStatutIns":
                        // The status is shown in the interface language, using the row's English
                        // or French text.
                        if (Langue.IsAnglais())
                        {
                            e.Value = vm.StatutAn;
                        }
                        else
                        {
                            e.Value = vm.StatutFr;
                        }
                        break;

                    case "ColClientIns":
                        e.Value = vm.Client;
                        break;

                    case "ColVendeurIns":
                        e.Value = vm.Vendeur;
                        break;

                    case "ColFSIns":
                        e.Value = vm.NomFS;
                        break;

                    case "ColModeLivraisonIns":
                        // The na disposition leaves the cell blank. Any other value is turned into
                        // text by InstallationAssignation.
                        if (vm.DispositionDuMateriel != InstallationAssignation.DispositionMateriel.na)
                        {
                            e.Value = InstallationAssignation.DispositionDuMaterielToString(vm.DispositionDuMateriel);
                        }
                            break;

                    case "ColTempsReserveIns":
                        // Only schedule rows show a reserved time. Text in StrTempsReserve wins
                        // over the computed value, and other row types stay blank.
                        if (vm.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && string.IsNullOrWhiteSpace(vm.StrTempsReserve))
                        {
                            e.Value = vm.TempsReserveToString();
                        }
                        else if (vm.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && !string.IsNullOrWhiteSpace(vm.StrTempsReserve))
                        {
                            e.Value = vm.StrTempsReserve;
                        }
                        break;

                    case "ColLivraisonIns":
                        e.Value = vm.Livraison;
                        break;

                    case "ColDirectivesIns":
                        // The check box value is given only where the cell is still a check box
                        // cell. Rows whose cell was swapped for another type get nothing.
                        if (dgvInstallation.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            e.Value = vm.DirectePlanRemis;
                        }
                        break;

                    // Units and floors are added as extra lines under the comment. Example, in
                    // English: comment "Fragile", NbreUnites "3" and Etages "2" give "Fragile",
                    // "UNIT: 3", "FLOOR: 2" on three lines. With a null comment, the concatenation
                    // treats null as empty, so the text starts with a line break.
                    case "ColCommentaireIns":
                        e.Value = vm.Commentaire;
                        if (!string.IsNullOrWhiteSpace(vm.NbreUnites))
                        {
                            e.Value = e.Value?.ToString() + Environment.NewLine + (Langue.IsAnglais() ? "UNIT: " : "UNITÉS: ") + vm.NbreUnites;
                        }

                        if (!string.IsNullOrWhiteSpace(vm.Etages))
                        {
                            e.Value = e.Value?.ToString() + Environment.NewLine + (Langue.IsAnglais() ? "FLOOR: " : "ÉTAGE: ") + vm.Etages;
                        }
                        break;

                    case "ColSuccursaleIns":
                        e.Value = vm.Succursale;
                        break;

                    case "ColDateConnexeIns":
                        // A row without a related date gets Util.ImageVide, so the image cell
                        // always receives an image.
                        if (vm.DateConnexe)
                        {
                            e.Value = Properties.Resources.date_relation;
                        }
                        else e.Value = Util.ImageVide;
                            break;
                }
            }
        }

        /// <summary>
        /// Has an empty body. When it is attached to the grid's DataError event, errors raised
        /// while the grid converts or pushes cell values produce no message.
        /// </summary>
        private void dgvInstallation_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Each clickable column opens its own dialog for the clicked row. Rows belonging to
        /// another company are skipped in every branch.
        /// </summary>
        private void dgvInstallation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                string nom = dgvInstallation.Columns[e.ColumnIndex].Name;
                switch (nom)
                {
                    case "ColReferenceIns":
                        if (lstInstallations[e.RowIndex].Reference > 0 && !lstInstallations[e.RowIndex].AutreCompagnie)
                        {
                            // In counter mode the transaction opens as a modal dialog, and only
                            // after a PIN user with billing permission is picked. The acting user
                            // is put back to the counter user once the dialog closes. Closing the
                            // PIN dialog without a choice just returns.
                            if (Auth.UsagerComptoir != null)
                            {
                                frmSaisirNip frm = new frmSaisirNip();
                                frm.ShowDialog();

                                if (frm.UsagerSelectionne == null)
                                {
                                    return;
                                }
                                if (!frm.UsagerSelectionne.Permissions.Facturation)
                                {
                                    string message;
                                    if (Langue.IsAnglais())
                                    {
                                        message = "Access denied";
                                    }
                                    else
                                    {
                                        message = "Accès refusé";
                                    }
                                    MessageBox.Show(message, "Attention");
                                    return;
                                }
                                Auth.Usager = frm.UsagerSelectionne;

                                frmTransaction2 frmTransa = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstInstallations[e.RowIndex].Reference));
                                frmTransa.ShowDialog();
                                if (Auth.UsagerComptoir != null)
                                    Auth.Usager = Auth.UsagerComptoir;
                            }
                            else
                            {

                                // Without a counter user, the logged-in user's own billing
                                // permission is checked, and the transaction opens as a non-modal
                                // MDI child of the same parent.
                                if (!Auth.Usager.Permissions.Facturation)
                                {
                                    string message;
                                    if (Langue.IsAnglais())
                                    {
                                        message = "Access denied";
                                    }
                                    else
                                    {
                                        message = "Accès refusé";
                                    }
                                    MessageBox.Show(message, "Attention");
                                    return;
                                }

                                // The current window state is saved, the form is set to Normal
                                // while the child is created and shown, and then the saved state
                                // is restored.
                                FormWindowState currState = WindowState;
                                WindowState = FormWindowState.Normal;
                                frmTransaction2 frmTransa = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstInstallations[e.RowIndex].Reference));

                                frmTransa.MdiParent = MdiParent;
                                frmTransa.Show();

                                WindowState = currState;

                                frmTransa.Focus();
                            }
                            
                        }
                        break;

                    case "ColLivraisonIns":
                        if (!string.IsNullOrWhiteSpace(lstInstallations[e.RowIndex].Livraison) && !lstInstallations[e.RowIndex].AutreCompagnie)
                        {
                            // The delivery is looked up by its number from the row. If that number
                            // is unknown, nothing opens.
                            Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstInstallations[e.RowIndex].Livraison);

                            if (livraison != null)
                            {
                                frmBonPreparation frm = new frmBonPreparation(livraison.IdTransaction, frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, lstInstallations[e.RowIndex].Livraison);
                                frm.ShowDialog();
                                // After the preparation slip closes, the delivery is read again so
                                // the row's "plans submitted" flag matches what was saved in the
                                // dialog. Refresh then repaints the grid, and CellValueNeeded
                                // shows the new value.
                                livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstInstallations[e.RowIndex].Livraison);
                                lstInstallations[e.RowIndex].DirectePlanRemis = livraison.DocRemis;
                                Refresh();
                            }
                        }
                        break;


                    case "ColModifierIns":
                        // Only rows with an assignment can be edited here, and never once the
                        // occurrence is planned or finished.
                        if (lstInstallations[e.RowIndex].IdAssignation > 0
                            && lstInstallations[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id // planifiée
                            && lstInstallations[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id // terminée
                            && !lstInstallations[e.RowIndex].AutreCompagnie
                            )
                        {
                            // The logged-in user needs the schedule-edit permission before any PIN
                            // prompt. In counter mode, the user picked by PIN must also have that
                            // permission.
                            if (Auth.Usager.Permissions.HoraireModifier)
                            {
                                if (Auth.UsagerComptoir != null)
                                {
                                    frmSaisirNip frm = new frmSaisirNip();
                                    frm.ShowDialog();

                                    if (frm.UsagerSelectionne == null)
                                    {
                                        return;
                                    }
                                    if (!frm.UsagerSelectionne.Permissions.HoraireModifier)
                                    {
                                        string message;
                                        if (Langue.IsAnglais())
                                        {
                                            message = "Access denied";
                                        }
                                        else
                                        {
                                            message = "Accès refusé";
                                        }
                                        MessageBox.Show(message, "Attention");
                                        return;
                                    }
                                    Auth.Usager = frm.UsagerSelectionne;
                                }

                                InstallationAssignation ass = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(lstInstallations[e.RowIndex].IdAssignation);

                                List<Equipe> Equipes = Equipe.getListeEquipesParVendeur(Auth.Usager.Id);
                                
                                // Extra approval is asked for when the assignment is not an
                                // appointment, is not the current user's own, and no team in the
                                // user's list has an Id equal to the assignment's salesperson. If
                                // approval is refused, the counter user is restored before
                                // returning.
                                if (ass.TypeDAssignation != InstallationAssignation.Type.rendezvous && ass.IdUsagerVendeur != Auth.Usager.Id && Equipes.Where(eq => eq.Id == ass.IdUsagerVendeur).Count() <= 0)
                                {
                                    if (!frmAutorisation.Autoriser("modif_assignations",""))
                                    {
                                        if (Auth.UsagerComptoir != null)
                                            Auth.Usager = Auth.UsagerComptoir;
                                        return;
                                    }
                                }

                                // With a delivery number, the delivery is loaded and passed to the
                                // edit dialog. Otherwise the dialog gets only the assignment and
                                // occurrence ids.
                                if (!string.IsNullOrWhiteSpace(lstInstallations[e.RowIndex].Livraison))
                                {
                                    Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstInstallations[e.RowIndex].Livraison);
                                    frmModifierOccurence frm = new frmModifierOccurence(lstInstallations[e.RowIndex].IdAssignation, lstInstallations[e.RowIndex].IdOccurence, livraison);
                                    frm.ShowDialog();
                                }
                                else
                                {
                                    frmModifierOccurence frm = new frmModifierOccurence(lstInstallations[e.RowIndex].IdAssignation, lstInstallations[e.RowIndex].IdOccurence);
                                    frm.ShowDialog();
                                }

                                if (Auth.UsagerComptoir != null)
                                    Auth.Usager = Auth.UsagerComptoir;

                                // corrige problème "non sauvegardé"
                                int currentRow = -1;
                                if (dgvInstallation.SelectedCells.Count > 0)
                                {
                                    currentRow = dgvInstallation.SelectedCells[0].RowIndex;
                                }
                                    
                                Rafraichir();

                                if (currentRow >= 0 && currentRow < lstInstallations.Count)
                                {
                                    dgvInstallation.Rows[currentRow].Cells["ColReferenceIns"].Selected = true;
                                }
                            }
                        }
                        break;

                    case "ColDateConnexeIns":
                        // The related-dates dialog opens only for assigned rows flagged as having
                        // related dates. It receives the assignment and the form's current date.
                        if (lstInstallations[e.RowIndex].IdAssignation > 0 
                            && lstInstallations[e.RowIndex].DateConnexe
                            && !lstInstallations[e.RowIndex].AutreCompagnie
                            )
                        {
                            frmDateConnexe frm = new frmDateConnexe(lstInstallations[e.RowIndex].IdAssignation, DateEnCours);
                            frm.ShowDialog();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Virtual-mode save path. The grid calls this when an edited cell is committed, and only
        /// the directives and comment columns are saved. Each save shows lblEnregistrer for about
        /// three seconds.
        /// </summary>
        private void dgvInstallation_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {                
                switch (dgvInstallation.Columns[e.ColumnIndex].Name)
                {
                    case "ColDirectivesIns":                        
                        // The check box cell pushes a bool, so the direct cast expects the check
                        // box value. The row object is updated first, then the row's update method
                        // is called.
                        lstInstallations[e.RowIndex].DirectePlanRemis = (bool)e.Value;
                        lstInstallations[e.RowIndex].UpdateDirectivePlanRemis();

                        if (Langue.IsAnglais())
                            lblEnregistrer.Text = "\"Instructions and plans submitted\" saved";
                        else
                            lblEnregistrer.Text = "« Directives et plans remis » enregistré";

                        lblEnregistrer.Visible = true;
                        // The delay runs on a worker thread so the interface does not freeze. The
                        // label is hidden through BeginInvoke because a control must be changed on
                        // the thread that owns it. The IsHandleCreated check skips this when the
                        // label has no window handle, since BeginInvoke cannot be used without
                        // one. Each save starts its own timer, so a later save can have its label
                        // hidden early by an earlier save's timer.
                        Task.Run(() =>
                        {
                            Thread.Sleep(3000);
                            if (lblEnregistrer.IsHandleCreated)
                            {
                                lblEnregistrer.BeginInvoke(new Action(() =>
                                {
                                    lblEnregistrer.Visible = false;
                                }));
                            }
                        });
                        break;

                    case "ColCommentaireIns":
                        // A cleared cell pushes null. It becomes an empty string so the cast and
                        // the stored comment stay valid.
                        if (e.Value == null)
                            e.Value = string.Empty;

                        // The comment is saved once per occurrence id. Other grid rows for the
                        // same occurrence show the same text after the in-memory update and
                        // Refresh below.
                        InstallationOccurence.UpdateCommentaire(lstInstallations[e.RowIndex].IdOccurence, (string)e.Value);

                        // on modifie le commentaire de toutes les lignes qui appartiennent à la même occurence
                        lstInstallations.FindAll(l => l.IdOccurence == lstInstallations[e.RowIndex].IdOccurence).ForEach(l => l.Commentaire = (string)e.Value);

                        if (Langue.IsAnglais())
                            lblEnregistrer.Text = "Comment saved";
                        else
                            lblEnregistrer.Text = "Commentaire enregistré";

                        lblEnregistrer.Visible = true;
                        Task.Run(() =>
                        {
                            Thread.Sleep(3000);
                            if (lblEnregistrer.IsHandleCreated)
                            {
                                lblEnregistrer.BeginInvoke(new Action(() =>
                                {
                                    lblEnregistrer.Visible = false;
                                }));
                            }
                        });
                        Refresh();
                        break;
                }
            }
        }

        /// <summary>
        /// A check box change stays in edit mode until the cell is left. EndEdit commits it right
        /// away, so CellValuePushed saves the directives flag on the click itself.
        /// </summary>
        private void dgvInstallation_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                string nom = dgvInstallation.Columns[e.ColumnIndex].Name;
                switch (nom)
                {
                    case "ColDirectivesIns":
                        dgvInstallation.EndEdit();
                        break;
                }
            }
        }
    }
}
