/*
 * Handles clicks and edits in the pickup grid of the schedule form, where each grid row is read
 * from and written back to the item at the same index in lstCueillettes. A cell click is routed by
 * column name to a dialog: the transaction, the delivery preparation slip, the occurrence editor
 * or the related dates. When a counter user is logged in, Auth.Usager is temporarily replaced by
 * the user who enters a PIN and is put back to the counter user afterwards. Values pushed from the
 * grid save the directives flag or the comment at once, and a confirmation label is hidden again
 * three seconds later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Évènements et fonctions reliées aux évènements

        /// <summary>
        /// Header clicks give a row index of -1, and the upper bound keeps the index inside
        /// lstCueillettes, so every branch below can index the list directly.
        /// </summary>
        private void dgvCueillette_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCueillettes.Count)
            {
                switch (dgvCueillette.Columns[e.ColumnIndex].Name)
                {
                    case "ColReferenceCuei":
                        // Only rows with a positive reference that do not belong to another
                        // company open a transaction; other rows ignore the click.
                        if (lstCueillettes[e.RowIndex].Reference > 0 && !lstCueillettes[e.RowIndex].AutreCompagnie)
                        {
                            // With a counter user present, the real user is identified by PIN and
                            // must have billing permission. A cancelled prompt (no user selected)
                            // or a refusal returns before Auth.Usager is changed, so nothing needs
                            // restoring.
                            if (Auth.UsagerComptoir != null)
                            {
                                frmSaisirNip confirm = new frmSaisirNip("");
                                confirm.ShowDialog();

                                if (confirm.UsagerSelectionne == null) return;
                                if (!confirm.UsagerSelectionne.Permissions.Facturation)
                                {
                                    string message = Langue.IsAnglais() ? "Access denied" : "Accès refusé";
                                    MessageBox.Show(message, "Attention");
                                    return;
                                }
                                // The PIN user becomes the current user only while the modal
                                // transaction form is open; the counter user is restored as soon
                                // as it closes.
                                Auth.Usager = confirm.UsagerSelectionne;
                                frmTransaction2 frmTransaction = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstCueillettes[e.RowIndex].Reference));
                                frmTransaction.ShowDialog();
                                if (Auth.UsagerComptoir != null)
                                    Auth.Usager = Auth.UsagerComptoir;
                            }
                            else
                            {
                                // Without a counter user, the logged-in user's own billing
                                // permission decides, and the transaction opens as a non-modal MDI
                                // child instead of a dialog.
                                if (!Auth.Usager.Permissions.Facturation)
                                {
                                    string message = Langue.IsAnglais() ? "Access denied" : "Accès refusé";
                                    MessageBox.Show(message, "Attention");
                                    return;
                                }

                                // The current window state is saved and the form is set to Normal
                                // while the child is shown, then the saved state is put back
                                // before focus moves to the new transaction window.
                                FormWindowState myState = WindowState;
                                WindowState = FormWindowState.Normal;
                                frmTransaction2 frmTransaction = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstCueillettes[e.RowIndex].Reference));
                                frmTransaction.MdiParent = MdiParent;
                                frmTransaction.Show();
                                WindowState = myState;
                                frmTransaction.Focus();
                            }
                        }
                        break;
                    case "ColLivraisonCuei":
                        // A blank delivery number or a row from another company does nothing; a
                        // number that finds no delivery record also does nothing.
                        if (!string.IsNullOrWhiteSpace(lstCueillettes[e.RowIndex].Livraison) && !lstCueillettes[e.RowIndex].AutreCompagnie)
                        {
                            Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstCueillettes[e.RowIndex].Livraison);
                            if (livraison != null)
                            {
                                frmBonPreparation frm = new frmBonPreparation(livraison.IdTransaction, frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, lstCueillettes[e.RowIndex].Livraison);
                                frm.ShowDialog();
                                // The delivery is read again after the modal form closes, because
                                // the form may have changed whether documents were handed over;
                                // the row copies DocRemis and Refresh repaints it.
                                livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstCueillettes[e.RowIndex].Livraison);
                                lstCueillettes[e.RowIndex].DirectePlanRemis = livraison.DocRemis;
                                Refresh();
                            }
                        }
                        break;
                    case "ColModifierCuei":
                        //Permissions pour modifier et annuler
                        if (
                            lstCueillettes[e.RowIndex].IdAssignation > 0
                            && lstCueillettes[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero.Equals(5)).Id //Ne peux pas modifier si l'état est terminé ou terminé avec surplus
                            && lstCueillettes[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero.Equals(6)).Id
                            && !lstCueillettes[e.RowIndex].AutreCompagnie
                            )
                        {
                            // The current user is checked first; when a counter user is present,
                            // the PIN user must also hold the schedule modification permission.
                            if (Auth.Usager.Permissions.HoraireModifier)//Si il a les permissions pour modifier
                            {
                                if (Auth.UsagerComptoir != null)
                                {
                                    frmSaisirNip confirm = new frmSaisirNip("");
                                    confirm.ShowDialog();
                                    if (confirm.UsagerSelectionne == null) return;
                                    if (!confirm.UsagerSelectionne.Permissions.HoraireModifier)
                                    {
                                        string message = Langue.IsAnglais() ? "Access denied" : "Accès refusé";
                                        MessageBox.Show(message, "Attention");
                                        return;
                                    }
                                    Auth.Usager = confirm.UsagerSelectionne;
                                }

                                // Unless the assignment is a rendezvous, a user who is neither its
                                // vendor nor in a team whose Id equals the vendor id needs the
                                // extra "modif_assignations" authorization; on refusal the counter
                                // user is restored and nothing opens.
                                InstallationAssignation ass = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(lstCueillettes[e.RowIndex].IdAssignation);
                                List<Equipe> lstEq = Equipe.getListeEquipesParVendeur(Auth.Usager.Id);
                                if (ass.TypeDAssignation != InstallationAssignation.Type.rendezvous && ass.IdUsagerVendeur != Auth.Usager.Id && lstEq.Count(eq => eq.Id == ass.IdUsagerVendeur) <= 0)
                                {
                                    if (!frmAutorisation.Autoriser("modif_assignations"))
                                    {
                                        if (Auth.UsagerComptoir != null)
                                            Auth.Usager = Auth.UsagerComptoir;
                                        return;
                                    }
                                }
                                // When the row has a delivery number, the matching delivery record
                                // is passed to the occurrence editor along with the assignment and
                                // occurrence ids.
                                if (!string.IsNullOrWhiteSpace(lstCueillettes[e.RowIndex].Livraison))//Afficher seulement l'info de la livraison
                                {
                                    Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstCueillettes[e.RowIndex].Livraison);
                                    frmModifierOccurence frmM = new frmModifierOccurence(lstCueillettes[e.RowIndex].IdAssignation, lstCueillettes[e.RowIndex].IdOccurence, livraison);
                                    frmM.ShowDialog();
                                }
                                else
                                {
                                    frmModifierOccurence frmM = new frmModifierOccurence(lstCueillettes[e.RowIndex].IdAssignation, lstCueillettes[e.RowIndex].IdOccurence);
                                    frmM.ShowDialog();
                                }
                                if (Auth.UsagerComptoir != null)
                                    Auth.Usager = Auth.UsagerComptoir;
                                // The selected row is remembered before Rafraichir reloads the
                                // list and reselected only if it still exists; for example, row 3
                                // is not reselected when the reloaded list has 2 rows.
                                int indexLigne = -1;
                                if (dgvCueillette.SelectedCells.Count > 0)
                                    indexLigne = dgvCueillette.SelectedCells[0].RowIndex;
                                Rafraichir();
                                if (indexLigne >= 0 && indexLigne < lstCueillettes.Count)
                                    dgvCueillette.Rows[indexLigne].Cells["ColReferenceCuei"].Selected = true;

                            }
                        }
                        break;
                    case "ColDateConnexeCuei":
                        // The related dates dialog opens only for an assignment flagged with
                        // related dates; it receives the assignment id and DateEnCours, and the
                        // grid is not reloaded afterwards.
                        if (lstCueillettes[e.RowIndex].IdAssignation > 0 && lstCueillettes[e.RowIndex].DateConnexe && !lstCueillettes[e.RowIndex].AutreCompagnie)
                        {
                            frmDateConnexe frmD = new frmDateConnexe(lstCueillettes[e.RowIndex].IdAssignation, DateEnCours);
                            frmD.ShowDialog();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The grid stores no values of its own here; an edited cell's value arrives in this
        /// handler, which writes it into the list item and to the database.
        /// </summary>
        private void dgvCueillette_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {


            if (e.RowIndex > -1 && e.RowIndex < lstCueillettes.Count)
            {
                switch (dgvCueillette.Columns[e.ColumnIndex].Name)
                {
                    case "ColDirectivesCuei":
                        // The directives column holds a check box, so the pushed value is cast to
                        // bool and saved immediately through UpdateDirectivePlanRemis.
                        lstCueillettes[e.RowIndex].DirectePlanRemis = (bool)e.Value;
                        lstCueillettes[e.RowIndex].UpdateDirectivePlanRemis();
                        lblEnregistrer.Text = Langue.IsAnglais() ? "\"Instructions and plans submitted\" saved" : "« Directives et plans remis » enregistré";
                        lblEnregistrer.Visible = true;
                        // A background task waits three seconds, then hides the label through
                        // BeginInvoke so the change runs on the UI thread; the handle check skips
                        // this when the label no longer has a window handle.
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
                    case "ColCommentaireCuei":
                        // A cleared cell pushes null, which is turned into an empty string so that
                        // the cast and the stored comment are both valid.
                        if (e.Value == null) e.Value = string.Empty;
                        InstallationOccurence.UpdateCommentaire(lstCueillettes[e.RowIndex].IdOccurence, (string)e.Value);
                        // Several rows can share one occurrence, so every row with the same
                        // IdOccurence gets the new comment; for example, if occurrence 42 appears
                        // on rows 1 and 4, editing row 1 also updates row 4.
                        lstCueillettes.FindAll(l => l.IdOccurence == lstCueillettes[e.RowIndex].IdOccurence).ForEach(l => l.Commentaire = (string)e.Value); // MAJ  TOUTES LES OCCURENCES
                        lblEnregistrer.Text = Langue.IsAnglais() ? "Comment saved" : "Commentaire enregistré";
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
                        // Repaints the grid so the comment copied to other rows becomes visible.
                        Refresh();
                        break;
                }
            }
        }

        /// <summary>
        /// A check box edit normally stays uncommitted until the cell loses focus; ending the edit
        /// on the click pushes the value at once, so the directives flag is saved immediately.
        /// </summary>
        private void dgvCueillette_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCueillettes.Count)
            {
                switch (dgvCueillette.Columns[e.ColumnIndex].Name)
                {
                    case "ColDirectivesCuei":
                        dgvCueillette.EndEdit();
                        break;
                }
            }
        }



        #endregion
    }
}
