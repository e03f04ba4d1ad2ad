namespace RENSATIX
{
    using RENSATIX.CustomCtrl;
    using RENSATIX.Entites;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Qios.DevSuite.Components;    

    public partial class frmLivraisonTraite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Permet d'aller directement à la nouvelle étape pour la livraison
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblEtape4_Click(object sender, EventArgs e)
        {
            // Only statuses 4, 7 and 10 can be advanced from this label. Any other status leaves
            // the click with no effect, before any PIN prompt or question is shown.
            if (this.statut.Numero != 4 && this.statut.Numero != 7 && this.statut.Numero != 10)
                return;

            Entites.Parametre parametre = new Entites.Parametre(null, null, true);

            int idusagerselectionne = 0;

            // When a counter user is set, a PIN is required. Closing the PIN dialog without
            // choosing anyone returns 0, which cancels the whole operation.
            if (Auth.UsagerComptoir != null)
            {
                frmSaisirNip frm = new frmSaisirNip("");
                frm.ShowDialog();
                idusagerselectionne = frm.IdUsagerSelectionne;

                if (idusagerselectionne == 0)
                    return;
            }

            // Without a counter user, the logged-in user is credited in the history records and in
            // the saved delivery information.
            if (idusagerselectionne == 0)
                idusagerselectionne = Auth.Usager.Id;

            string strMessage = string.Empty;

            if (statut.Numero == 4 || statut.Numero == 10)
            {
                if(Langue.IsAnglais())
                    strMessage = "Do you want to complete the delivery?";
                else
                    strMessage = "Désirez-vous compléter la livraison?";
            }
            else if (statut.Numero == 7)
            {
                if (Langue.IsAnglais())
                    strMessage = "Do you want to complete shipped products?";
                else
                    strMessage = "Désirez-vous compléter les produits expédiés?";
            }

            if (System.Windows.Forms.MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Status 4 moves to 9 and status 7 moves to 10. Status 10 keeps its own id here,
            // unless the check further down sends it to 9. Find returns null if the target number
            // is missing from LstStatutInstallation, and reading Id then throws.
            int idStatut = statut.Id;

            if (statut.Numero == 4)
                idStatut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id;
            else if (statut.Numero == 7)
                idStatut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id;

            List<LivraisonsLocalisation.Traite> lstTraites = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonsTraites(livraison.IdLivraison);

            // Every line with a shipped quantity gets its completed quantity raised to the shipped
            // quantity. Lines with nothing shipped are left as they are.
            lstTraites.FindAll(t => t.QteReelleExpedie > 0).ForEach(t =>
            {
                // qteOld is the amount this click adds, not the previous completed value. For
                // example, shipped 5 and already completed 3 gives 2, which is what gets logged.
                decimal qteOld = t.QteReelleExpedie - t.QteReelleComplete;

                t.QteReelleComplete = t.QteReelleExpedie;

                // A history record is written only when something was actually added. A line that
                // is already fully completed is still saved with UpdateComplete, but it leaves no
                // history entry.
                if (qteOld > 0)
                {
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, t.IdLigneTransaction,
                        t.IdSuccursale, idusagerselectionne, DateTime.Now,  LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, qteOld.DecimalToString());
                    suiviTraite.Insert();
                }

                t.UpdateComplete();
            });


            // For the delivery types, the returned quantity of each header line with a completed
            // amount is recomputed as sold quantity minus completed quantity. For example, sold 6
            // and completed 4 gives 2 returned. The list is reloaded from the database so that it
            // reflects the completed quantities just saved.
            if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                //Spécifique aux livraisons
                LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(livraison.IdLivraison).FindAll(l => l.QteReelleComplete > 0 
                    && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).ForEach(t =>
                {
                    if (t.QteRetourne > 0)
                        t.QteRetourne = 0;

                    t.QteRetourne = t.QteLivreParVendeur - t.QteReelleComplete;
                    t.UpdateRetourne();
                });
            }
            else
            {
                //Spécifique aux livraisons sur site
                lstTraites.FindAll(t => t.QteRetourne > 0).ForEach(t =>
                {                    
                    t.QteRetourne = 0;
                    t.UpdateRetourne();
                });
            }



            //Si le statut actuel est "Complété" et que tout est compléter on passe au status "Complété"
            if (statut.Numero == 10 && LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(livraison.IdLivraison).
                FindAll(l => l.QteReelleComplete >= l.QteLivreParVendeur && l.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete).Count == lstTraites.FindAll(l => l.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete).Count)
            {
                // The DateTime(1, 1, 1) arguments are passed in both branches in place of real
                // dates.
                Livraisons.UpdateStatutEtDate(livraison.IdLivraison, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id, livraison.IdOccurence,
                    new DateTime(0001, 1, 1), livraison.IdOccurenceLivraison, new DateTime(0001, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours);
            }
            else
                Livraisons.UpdateStatutEtDate(livraison.IdLivraison, idStatut, livraison.IdOccurence, new DateTime(0001, 1, 1), livraison.IdOccurenceLivraison,
                    new DateTime(0001, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours);
            
            // The delivery and its status are reloaded after the status update, so that later
            // steps and the display use the saved state rather than the state from before the
            // click.
            this.livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(this.livraison.IdLivraison, null);
            this.statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == this.livraison.Statut);

            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction);

            // Only transactions linked to an online order, with an id above 0, trigger the
            // fulfilment update. This happens after the status change, so it sees the new state.
            if(transaction.IdCommandeEnLigne.HasValue && transaction.IdCommandeEnLigne.Value > 0)
            {
                Singleton.GetInstance.GetDatabase.GetShopifyAPI.UpdateFulfilledStatus(livraison, transaction);
            }

            this.EnregistrerInformationLivraison(this.livraison, idusagerselectionne);


            this.AfficherLivraison();
            this.RemplirTbl(true);
            
            // The grid has just been refilled from the database, so pending edit flags are reset
            // to keep the form from treating the refreshed data as unsaved changes.
            this.btnConfirmer.Enabled = false;
            this.isModify = false;
            this.qtePrepareeModifie = false;
            this.qteExpedieModifie = false;
        }

        /// <summary>
        /// Permet d'ouvrir le document de vente correspondant ou le bon de transfect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblNumLivraison_Click(object sender, EventArgs e)
        {
            frmLivraisonNonSortiOuvrirTransactionOuLivraison frmTransOuLiv = new frmLivraisonNonSortiOuvrirTransactionOuLivraison();
            frmTransOuLiv.ShowDialog();
            
            // Canceling the choice dialog leaves this form open and unchanged.
            if (frmTransOuLiv.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.annuler)
                return;

            else if (frmTransOuLiv.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.transaction)
            {
                this.Cursor = Cursors.AppStarting;
                
                frmTransaction2 frmTransaction = new frmTransaction2(this.livraison.IdTransaction);
                frmTransaction.ShowDialog();
                // OuvrirDeNouveau is set before Close so the caller can tell that this form should
                // be reopened after the other document was viewed. isModify is cleared so closing
                // does not treat the form as having unsaved edits.
                this.OuvrirDeNouveau = true;
                this.Cursor = Cursors.Default;
                this.isModify = false;

                this.Close();
            }

            else if (frmTransOuLiv.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.livraison)
            {
                // The delivery is reread rather than using this.livraison. If it no longer exists,
                // nothing is opened and the form stays open.
                Entites.Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(this.livraison.IdLivraison, null);

                if (livraison == null)
                    return;

                this.Cursor = Cursors.AppStarting;

                frmBonPreparation frmBon = new frmBonPreparation(livraison.IdTransaction, frmBonPreparation.Action.modification,
                    frmBonPreparation.AppelePar.livraison, livraison.Numero);
                frmBon.ShowDialog();
                this.OuvrirDeNouveau = true;
                this.Cursor = Cursors.Default;
                this.isModify = false;

                this.Close();
            }
        }
        
        /// <summary>
        /// Permet d'empêcher la modification des lignes de détail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLigneLivraison_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The row index is checked against lstLigneTransaction because the grid rows are
            // expected to line up with that list, index for index.
            if(e.RowIndex > -1 && this.lstLigneTransaction != null && e.RowIndex < this.lstLigneTransaction.Count)
            {
                if (lstLigneTransaction[e.RowIndex].TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                    e.Cancel = true;
            }
        }

        private void dgvLigneLivraison_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstLigneTransaction != null && e.RowIndex < lstLigneTransaction.Count)
            {
                // Ending the edit on a checkbox click commits the checked value right away,
                // instead of waiting for the cell to lose focus.
                if (this.dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColSelectionnerQtePrepare" 
                    || dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColSelectionner")
                    dgvLigneLivraison.EndEdit();
            }
        }

        /// <summary>
        /// Permet de changer l'emplacement d'expédition de la livraison
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbEmplacementExpedition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.livraison == null)
                return;

            // Every selection change is saved at once and confirmed with a message, with no Yes/No
            // prompt. The null check on livraison keeps this from running while the combo is
            // filled before the delivery is loaded.
            this.livraison.IdSuccursale = Convert.ToInt32(this.cmbEmplacementExpedition.SelectedValue);
            this.livraison.Update();
            System.Windows.Forms.MessageBox.Show(Langue.IsAnglais() ? "Saved!" : "Enregistré!", "Attention");
        }        

        private void qitmHistorique_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Passing 0 as the second argument opens the history for the whole delivery rather
            // than for a single line.
            frmHistoriqueLigneLivraisonTraite frm = new frmHistoriqueLigneLivraisonTraite(this.livraison.IdLivraison, 0);
            frm.ShowDialog();
        }
                
        /// <summary>
        /// Personnalise l'affichage de chaque cellule de la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLigneLivraison_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || lstLigneTransaction == null || e.RowIndex >= lstLigneTransaction.Count)
                return;

            RENSATIX.Entites.LivraisonsLocalisation.Traite ligne = lstLigneTransaction[e.RowIndex];

            // Header lines are tinted and detail lines use the normal window colour, so every cell
            // gets an explicit background color.
            if (ligne.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
            {
                e.CellStyle.BackColor = SystemColors.GradientInactiveCaption;
            }
            else
            {
                e.CellStyle.BackColor = SystemColors.Window;
            }

            switch (dgvLigneLivraison.Columns[e.ColumnIndex].Name)
            {
                case "ColLigne":

                    if (ligne.StrikeoutExpedie && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.boldStrike;

                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else
                        e.CellStyle.Font = this.normal;

                    break;

                case "ColProduit":

                    if (ligne.StrikeoutExpedie && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.boldStrike;
                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail)
                        e.CellStyle.Font = this.underline;
                    else
                        e.CellStyle.Font = this.normal;

                    break;

                case "ColDescription":

                    if (ligne.StrikeoutExpedie && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.boldStrike;

                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else
                        e.CellStyle.Font = this.normal;

                    break;

                case "ColQteLivreParVendeur":

                    if (ligne.StrikeoutExpedie && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.boldStrike;

                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else

                        e.CellStyle.Font = this.normal;

                    break;

                case "ColLocalisation":

                   if (ligne.StrikeoutExpedie && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.boldStrike;

                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else
                        e.CellStyle.Font = this.underline;

                    break;

                case "ColQteReellePrepare":
                    // In the prepared-quantity and location columns, a header line is struck
                    // through when it is either prepared or shipped. The other columns react only
                    // to shipped.
                    if ((ligne.StrikeoutPrepare || ligne.StrikeoutExpedie) && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                       e.CellStyle.Font = this.boldStrike;
                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else
                        e.CellStyle.Font = this.normal;

                    break;
                case "ColEmpl":

                    if ((ligne.StrikeoutPrepare || ligne.StrikeoutExpedie) && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.boldStrike;
                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else
                        e.CellStyle.Font = this.normal;

                    break;

                case "ColQteExp":

                    if (ligne.StrikeoutExpedie && ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.boldStrike;
                    else if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else
                        e.CellStyle.Font = this.normal;
                    break;

                case "ColStatut":

                    if (ligne.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete)
                        e.CellStyle.Font = this.bold;
                    else
                        e.CellStyle.Font = this.normal;

                    break;
            }
        }

        private void frmLivraisonTraite_SizeChanged(object sender, EventArgs e)
        {
            this.ResizeForm();
        }

        private void chkExclureCompletees_CheckedChanged(object sender, EventArgs e)
        {            
            // Hiding completed lines applies only to the two delivery types. For other types the
            // checkbox changes nothing.
            if (this.livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraison && this.livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                return;

            if (chkExclureCompletees.Checked)
            {
                lstLigneTransactionCompletees = new List<Entites.LivraisonsLocalisation.Traite>();

                // A header line counts as completed only when its completed quantity exactly
                // equals the sold quantity. Lines completed beyond that amount stay visible.
                lstLigneTransactionCompletees.InsertRange(0, this.lstLigneTransaction.FindAll(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete 
                    && l.QteLivreParVendeur == l.QteReelleComplete));
                this.lstLigneTransaction.RemoveAll(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete
                    && l.QteLivreParVendeur == l.QteReelleComplete);

                // This runs after the headers are removed, so detail lines whose header is gone
                // are the ones moved to lstLigneTransactionCompletees. The two steps must stay in
                // this order.
                lstLigneTransactionCompletees.InsertRange(0, this.lstLigneTransaction.FindAll(l => l.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail &&
                   this.lstLigneTransaction.Find(le => le.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete && le.Ligne == l.Ligne) == null));

                this.lstLigneTransaction.RemoveAll(l => l.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail &&
                    this.lstLigneTransaction.Find(le => le.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete && le.Ligne == l.Ligne) == null);

                //Remplir la tbl avec la sélection des lignes incomplétes
                this.RemplirTbl(false);
            }
            else
            {
                if (this.lstLigneTransactionCompletees != null && this.lstLigneTransactionCompletees.Count > 0)
                {
                    // Hidden lines are put back at the front of the list, not at their former
                    // positions. The list is then reset so the same lines are never restored
                    // twice.
                    this.lstLigneTransaction.InsertRange(0, this.lstLigneTransactionCompletees);
                }

                this.lstLigneTransactionCompletees = new List<Entites.LivraisonsLocalisation.Traite>();
                this.RemplirTbl(false);
            }
        }

#if false // déjà déclaré dans frmLivraisonTraite.Designer.cs
        /// <summary>
        /// Libère les ressources utilisées
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is released here, along with the base form.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif
    }
}
