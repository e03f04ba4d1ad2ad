/*
 * Handles the reception screen's handling of transfers and of the order or transfer search. Typing
 * or picking a supplier order or transfer number clears the form, loads `commandeEnCours` or
 * `transfertEnCours` and fills `dgvItem`. Double-clicking an eligible row shows its header, locks
 * the grid and keyword search, and hands off to quantity entry; `cmdViderChampsDetails_Click`
 * unlocks them again. `UpdatePrioriteEnTransfert` runs on the caller's command, and so inside its
 * transaction. It moves the sale reservations tied to a transfer line onto the receiving branch's
 * inventory and notifies each seller. `ReactiverTransfert` moves a transfer line's outstanding
 * quantity back to the destination's in-transit location in one transaction.
 */
using RENSATIX.Entites;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmReception : QRibbonForm
    {
        #region Methodes

        /// <summary>
        /// Transfer-based reservations on sale lines are replaced by inventory reservations at the
        /// receiving branch, for at most the quantity each line still lacks. If the transfer line
        /// names a sale line, only that line is handled, and `qteEnCours` is capped to what it can
        /// absorb. Otherwise the priorities attached to the transfer line are walked in order, and
        /// `qteEnCours` is reduced by what each one consumes. The caller can read the final
        /// `qteEnCours` back through the ref parameter.
        /// </summary>
        private void UpdatePrioriteEnTransfert(MySqlCommand commande, RENSATIX.Entites.Transfert.Detail dtlTr, RENSATIX.Entites.LocalisationStock locStckEnTr,
            ref decimal qteEnCours, decimal qteOriginale, int idSuccReception, int idLocReception)
        {
            // A positive `IdLigneTransaction` means the transfer line was made for one specific
            // sale line, so only that line is reworked.
            if (dtlTr.IdLigneTransaction > 0)
            {
                var dtlBv = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtlTr.IdLigneTransaction);

                if (dtlBv != null)
                {
                    var transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtlBv.IdTransaction);

                    // Only sales-slip transactions are touched in this branch, and the seller
                    // notification below is sent only for them.
                    if (transac.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                    {
                        var prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlBv.IdProduit.Value);

                        var categorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                        // Products flagged to ignore reserves, and categories for ordered services
                        // or items without inventory tracking, skip the reservation rework. For
                        // them the seller is still notified.
                        if (!prod.IgnorerReserve && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            // Only the priorities reserved on transfer that link this transfer
                            // line to this sale line are collected; they are the ones about to be
                            // replaced.
                            var lstPrioritesCourantes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.
                            GetPrioriteParIdLigneTransfertEtIdLigneTransac(commande, dtlTr.IdDetail, dtlBv.IdLigneTransaction).FindAll(
                            q => q.QteReserveSur == Transaction.Priorite.ReserveSur.transfert);

                            var totalReserve = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlBv.IdLigneTransaction);
                            // The transfer-based portion is subtracted from the sale line's total
                            // reservation so that it is not counted twice once it is replaced
                            // below.
                            var montantActuelReserve = totalReserve.enmain + totalReserve.encommande + totalReserve.entransfert + totalReserve.aucune -
                                lstPrioritesCourantes.Sum(p => p.Quantite);
                            // Example: sold 10, total reserved 8 of which 5 on this transfer,
                            // shipped 2. The current reserve is 8-5=3, so 10-3-2=5 is still
                            // missing. A received quantity of 7 is then capped to 5. Over-reserved
                            // lines give a negative value, which is clamped to 0.
                            var montantManquant = dtlBv.QteVendue.Value - montantActuelReserve - (dtlBv.QteExpedie ?? 0);
                            if (montantManquant < 0) montantManquant = 0;

                            // Lowering the ref parameter here tells the caller how much of the
                            // received quantity was actually applied to the sale line.
                            if (qteEnCours > montantManquant) qteEnCours = montantManquant;

                            int ordre = 0;
                            try
                            {
                                // `ordre` keeps the lowest order among the removed priorities so
                                // the leftover can be reinserted at the same rank. `First` throws
                                // `InvalidOperationException` on an empty list, and that leaves
                                // `ordre` at 0.
                                ordre = lstPrioritesCourantes.OrderBy(p => p.Ordre).Select(p => p.Ordre).First();
                            }
                            catch (InvalidOperationException) { }
                            // The transferred total is taken before deletion because the list
                            // items are deleted on the next line.
                            var qteTotPrTransf = lstPrioritesCourantes.Sum(p => p.Quantite);

                            // The old transfer priorities are deleted before any new ones are
                            // inserted, so the sale line's reserve is never counted twice.
                            lstPrioritesCourantes.ForEach(p => p.Delete2(commande, false, transac.Reference));

                            // An inventory reservation needs a stock id, so sale lines without
                            // `IdStock` get no inventory priority and no tracking entry.
                            if (qteEnCours > 0 && dtlBv.IdStock.HasValue)
                            {
                                // The new reservation is on inventory at the receiving branch,
                                // carries order 0 and is inserted without an explicit order, and
                                // stays linked to the transfer line.
                                var newPriorite = new Entites.Transaction.Priorite(0, dtlBv.IdLigneTransaction, idSuccReception, DateTime.Now, 0, qteEnCours, Entites.Transaction.Priorite.ReserveSur.inventaire);
                                newPriorite.IdLigneTransfert = dtlTr.IdDetail;
                                newPriorite.InsertSansOrdre2(commande, dtlBv.IdStock.Value, false, transac.Reference);

                                // A tracking entry with action `transfertRecu` records how much
                                // was moved onto the receiving branch's stock.
                                var trace = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlBv.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.transfertRecu,
                                    idSuccReception, dtlBv.IdTransaction, commande);
                                trace.ValeurModifie = qteEnCours;

                                trace.Insert2(commande);
                            }

                            // Example: 5 were reserved on transfer and 3 applied, so 2 are
                            // reinserted as a transfer reservation at the destination branch. It
                            // keeps the previous order when that order was positive.
                            var reste = qteTotPrTransf - qteEnCours;
                            if (reste > 0)
                            {
                                var priorite = new Entites.Transaction.Priorite(0, dtlBv.IdLigneTransaction, dtlTr.IdSuccursaleDestination, DateTime.Now,
                                    ordre, Convert.ToDecimal(reste), Entites.Transaction.Priorite.ReserveSur.transfert);
                                priorite.IdLigneTransfert = dtlTr.IdDetail;
                                if (ordre <= 0) priorite.InsertSansOrdre2(commande, dtlBv.IdStock.Value, false, transac.Reference); else priorite.InsertAvecOrdre2(commande, false);
                            }
                        }

                        // The notification goes to the sale's seller and reports `qteOriginale`,
                        // the quantity received before any capping. The product description shown
                        // is the second element returned by `GetDescProduitParId`.
                        var not = new Entites.Notification();
                        not.AUsager = transac.IdUsagerVendeur;
                        if(Langue.IsAnglais())
                            not.Commentaire = string.Format("Row : {0} | Qty received : {1} | {2} {3}", dtlBv.Ligne, qteOriginale.ToString("N4"),
                                Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetNumProduitParId(commande, dtlBv.IdProduit.Value), Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlBv.IdProduit.Value)[1]);
                        else
                            not.Commentaire = string.Format("Ligne : {0} | Qté reçue : {1} | {2} {3}", dtlBv.Ligne, qteOriginale.ToString("N4"),
                                Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetNumProduitParId(commande, dtlBv.IdProduit.Value), Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlBv.IdProduit.Value)[1]);
                        not.commentaireGlobal = string.Empty;
                        not.Date = DateTime.Now;
                        not.DeUsager = Auth.Usager.Id;
                        not.idLigneTransaction = dtlBv.IdLigneTransaction;
                        not.numReference = transac.Reference.ToString();
                        not.typeNotification = Notification.TypeNotification.transfere;
                        not.IdSuccursale = transac.IdSuccursale;

                        not.Insert2(commande);
                    }
                }
            }
            else if (qteEnCours > decimal.Zero)
            {
                // Ascending `Ordre` makes the lowest-ranked priorities receive the quantity first.
                var lstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.
                    GetPrioriteParIdLigneTransfert(commande, dtlTr.IdDetail).OrderBy(p => p.Ordre).ToList();

                foreach (var item in lstPriorite)
                {
                    // `qteOri` starts as everything still undistributed and is then cut down to
                    // what this sale line lacks.
                    var qteOri = qteEnCours;
                    var dtlBv = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, item.IdLigneTransaction);
                    if (dtlBv != null)
                    {
                        var prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlBv.IdProduit.Value);
                        var cat = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        var transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtlBv.IdTransaction);

                        if (!prod.IgnorerReserve && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            var lstPrioritesCourantes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.
                            GetPrioriteParIdLigneTransfertEtIdLigneTransac(commande, dtlTr.IdDetail, dtlBv.IdLigneTransaction).FindAll(
                            q => q.QteReserveSur == Transaction.Priorite.ReserveSur.transfert);

                            var totalReserve = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlBv.IdLigneTransaction);
                            var montantActuelReserve = totalReserve.enmain + totalReserve.encommande + totalReserve.entransfert + totalReserve.aucune -
                                lstPrioritesCourantes.Sum(p => p.Quantite);
                            var montantManquant = dtlBv.QteVendue.Value - montantActuelReserve - (dtlBv.QteExpedie ?? 0);
                            if (montantManquant < 0) montantManquant = 0;

                            // Example: 7 received, and the first line lacks 4. `qteOri` becomes 4
                            // and 3 remain in `qteEnCours`. The next line lacking 5 then gets 3,
                            // `qteEnCours` reaches 0 and the loop stops.
                            if (qteOri > montantManquant)
                            {
                                qteOri = montantManquant;
                            }

                            // Subtracting before the inserts means the next iteration sees only
                            // what has not yet been handed out.
                            qteEnCours = qteEnCours - qteOri;

                            int ordre = 0;
                            try
                            {
                                // This works as in the linked branch: the lowest order is kept for
                                // the leftover, or 0 when no transfer priority matches.
                                ordre = lstPrioritesCourantes.OrderBy(p => p.Ordre).Select(p => p.Ordre).First();
                            }
                            catch (InvalidOperationException) { }
                            var qteTotPrTransf = lstPrioritesCourantes.Sum(p => p.Quantite);

                            lstPrioritesCourantes.ForEach(p => p.Delete2(commande, false, transac.Reference));

                            // This mirrors the linked branch, using this line's share `qteOri`
                            // instead of the whole remaining quantity.
                            if (qteOri > 0 && dtlBv.IdStock.HasValue)
                            {
                                var newPriorite = new Entites.Transaction.Priorite(0, dtlBv.IdLigneTransaction, idSuccReception, DateTime.Now, 0, qteOri, Entites.Transaction.Priorite.ReserveSur.inventaire);
                                newPriorite.IdLigneTransfert = dtlTr.IdDetail;
                                newPriorite.InsertSansOrdre2(commande, dtlBv.IdStock.Value, false, transac.Reference);

                                var trace = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlBv.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.transfertRecu,
                                    idSuccReception, dtlBv.IdTransaction, commande);
                                trace.ValeurModifie = qteOri;

                                trace.Insert2(commande);
                            }

                            // The part of this line's transfer reservation not covered by `qteOri`
                            // is put back as a transfer reservation at the destination branch.
                            var reste = qteTotPrTransf - qteOri;
                            if (reste > 0)
                            {
                                var priorite = new Entites.Transaction.Priorite(0, dtlBv.IdLigneTransaction, dtlTr.IdSuccursaleDestination, DateTime.Now,
                                    ordre, Convert.ToDecimal(reste), Entites.Transaction.Priorite.ReserveSur.transfert);
                                priorite.IdLigneTransfert = dtlTr.IdDetail;
                                if (ordre <= 0) priorite.InsertSansOrdre2(commande, dtlBv.IdStock.Value, false, transac.Reference); else priorite.InsertAvecOrdre2(commande, false);
                            }
                        }

                        // Unlike the linked branch, no transaction-type check is made here. Every
                        // sale line found for a priority gets a notification, whose quantity is
                        // again the full received `qteOriginale`.
                        var not = new Entites.Notification();
                        not.AUsager = transac.IdUsagerVendeur;
                        if (Langue.IsAnglais())
                            not.Commentaire = string.Format("Row : {0} | Qty received : {1} | {2} {3}", dtlBv.Ligne, qteOriginale.ToString("N4"),
                                Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetNumProduitParId(commande, dtlBv.IdProduit.Value), Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlBv.IdProduit.Value)[1]);
                        else
                            not.Commentaire = string.Format("Ligne : {0} | Qté reçue : {1} | {2} {3}", dtlBv.Ligne, qteOriginale.ToString("N4"),
                                Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetNumProduitParId(commande, dtlBv.IdProduit.Value), Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlBv.IdProduit.Value)[1]);
                        not.commentaireGlobal = string.Empty;
                        not.Date = DateTime.Now;
                        not.DeUsager = Auth.Usager.Id;
                        not.idLigneTransaction = dtlBv.IdLigneTransaction;
                        not.numReference = transac.Reference.ToString();
                        not.typeNotification = Notification.TypeNotification.transfere;
                        not.IdSuccursale = transac.IdSuccursale;

                        not.Insert2(commande);
                    }

                    // The check comes after the line is processed. Once the received quantity is
                    // used up, the remaining priorities are left untouched.
                    if (qteEnCours <= 0) break;
                }
            }
        }

        /// <summary>
        /// Makes the received and to-place quantity labels look clickable. `dgvItem_DoubleClick`
        /// calls it for stock handled by container or PMP conversion, and calls `DisableChoixBoite`
        /// otherwise.
        /// </summary>
        private void EnableChoixBoite()
        {
            this.lblQteRecue.ForeColor = this.lblQteAPlacer.ForeColor = SystemColors.HotTrack;
            this.lblQteRecue.Cursor = this.lblQteAPlacer.Cursor = Cursors.Hand;
            this.lblQteRecue.Font = this.lblQteAPlacer.Font = fclickable;
        }

        /// <summary>
        /// Restores both quantity labels to plain text styling, undoing `EnableChoixBoite`.
        /// </summary>
        private void DisableChoixBoite()
        {
            this.lblQteRecue.ForeColor = this.lblQteAPlacer.ForeColor = SystemColors.ControlText;
            this.lblQteRecue.Cursor = this.lblQteAPlacer.Cursor = Cursors.Default;
            this.lblQteRecue.Font = this.lblQteAPlacer.Font = fdefault;
        }

        /// <summary>
        /// Timer callback. The timer is disposed first so that this one tick triggers a single grid
        /// reload.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            // Action must be performed on the UI (form) thread
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// The null check and reset make repeated calls harmless; a later call finds `timer` null
        /// and does nothing.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                // dispose of the timer
                timer.Dispose();

                // set the timer back to null
                timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            // `Invoke` needs a live window handle, so the reload is skipped when the form is
            // closed or not yet shown.
            if (IsDisposed || !IsHandleCreated) return;
            Invoke(new Action(() =>
            {
                // The grid is rebuilt from scratch. An open supplier order takes precedence over
                // an open transfer, and with neither the grid stays empty.
                dgvItem.Rows.Clear();

                if (commandeEnCours != null)
                {
                    RemplirTblCommande();
                }
                else if (transfertEnCours != null)
                {
                    // Loading transfer items needs an open connection, which is opened only for
                    // this call and closed right after.
                    using (var cnn = new Connexion(true))
                    {
                        cnn.MySqlCommande.Connection.Open();
                        ChargerTblItemTransfert(cnn.MySqlCommande);
                        cnn.MySqlCommande.Connection.Close();
                    }
                }
            }));
        }

        #endregion

        #region Réactiver

        /// <summary>
        /// Moves a transfer line's outstanding quantity (`QteTransfere` minus `QteRecue`) out of
        /// its departure stock location and back into the destination branch's in-transit location.
        /// It also clears the line's final flag. Every database change shares one transaction, and
        /// the grid and inventory view are refreshed after the commit.
        /// </summary>
        private void ReactiverTransfert(RENSATIX.Entites.Transfert.Detail dtlTr)
        {
            // The quantity is computed once, before any update, so both stock moves use the same
            // amount.
            decimal qte = Convert.ToDecimal(dtlTr.QteTransfere - dtlTr.QteRecue);
            using (var cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();

                using (var trans = cnn.MySqlCommande.Connection.BeginTransaction())
                {
                    cnn.MySqlCommande.Transaction = trans;

                    var locStockDepart = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnn.MySqlCommande, dtlTr.IdLocalisationDepart, dtlTr.Idstock);
                    var locDepart = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cnn.MySqlCommande, dtlTr.IdLocalisationDepart);

                    if (locStockDepart != null)
                    {
                        // Stock for a departure location of type `enCommande` is redirected to the
                        // branch's default location before the quantity is lowered.
                        if (locDepart.TypeDeLocalisation == Localisation.Type.enCommande) locStockDepart.idLocalisation = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParDefault(cnn.MySqlCommande, locDepart.IdSuccursale);

                        locStockDepart.quantite -= qte;
                    }
                    else
                    {
                        // When no stock row exists at the departure location, a new one starts at
                        // zero. The quantity is not subtracted in this case.
                        locStockDepart = new LocalisationStock();

                        if (locDepart.TypeDeLocalisation == Localisation.Type.enCommande) locStockDepart.idLocalisation = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParDefault(cnn.MySqlCommande, locDepart.IdSuccursale);
                        else locStockDepart.idLocalisation = dtlTr.IdLocalisationDepart;

                        locStockDepart.idStock = dtlTr.Idstock;
                        locStockDepart.quantite = decimal.Zero;
                        // The new row's branch is read from the location just chosen, which may be
                        // the default location rather than the transfer's departure.
                        locStockDepart.idSuccursale = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cnn.MySqlCommande, locStockDepart.idLocalisation).IdSuccursale;
                    }

                    RENSATIX.Entites.LocalisationStock.Enregistrer2(cnn.MySqlCommande, locStockDepart, locStockDepart.idSuccursale);

                    #region Succursale

                    dtlTr.Finale = false;
                    // Clearing `Finale` reopens the transfer line so it can be received again.
                    dtlTr.Update(cnn.MySqlCommande);

                    // The quantity goes back to the in-transit location of the destination branch,
                    // not the departure one.
                    int idLocTransfert = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnTransfert(cnn.MySqlCommande, dtlTr.IdSuccursaleDestination);

                    var locStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnn.MySqlCommande, idLocTransfert, dtlTr.Idstock);

                    locStock.quantite += qte;

                    RENSATIX.Entites.LocalisationStock.Enregistrer2(cnn.MySqlCommande, locStock, locStock.idSuccursale);

                    #endregion

                    // Both stock writes and the line update are committed together. If anything
                    // throws earlier, the transaction is disposed uncommitted and its changes are
                    // rolled back.
                    trans.Commit();
                }

                // Cell 8 of the current row shows the line's outstanding transfer quantity, and
                // the inventory grid is redrawn for the line's stock.
                dgvItem.CurrentRow.Cells[8].Value = RENSATIX.Methodes.DecimalToString(Convert.ToDecimal(dtlTr.QteTransfere - dtlTr.QteRecue));
                RENSATIX.Entites.Stock.AfficherInventaire(dgvInventaire, dtlTr.Idstock, -1);
                cnn.MySqlCommande.Connection.Close();
            }
        }

        #endregion

        #region Events

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// An empty box does nothing, and retyping the order already loaded does not reload it.
        /// </summary>
        private void txtNoCommande_Validating(object sender, CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtNoCommande.Text)) return;
            if (commandeEnCours != null && commandeEnCours.NoCommande == txtNoCommande.Text) return;

            // The form is cleared before the lookup, so an unknown number leaves an empty form
            // with the text selected for retyping.
            ViderChamps();
            commandeEnCours = RENSATIX.Entites.CommandeFournisseur.GetCommandeParNumero(txtNoCommande.Text);

            if (commandeEnCours != null)
            {
                lblDateCommande.Text = commandeEnCours.Date.ToLongDateString();
                lblNo.Text = "# " + commandeEnCours.NoCommande;
                // Order numbers containing a hyphen get an underlined title with a hand cursor.
                if (commandeEnCours.NoCommande.Contains("-"))
                {
                    lblNo.Font = new Font("Microsoft Sans Serif", 16, FontStyle.Bold | FontStyle.Underline);
                    lblNo.Cursor = Cursors.Hand;
                }
                else
                {
                    lblNo.Font = new Font("Microsoft Sans Serif", 16, FontStyle.Bold);
                    lblNo.Cursor = Cursors.Default;
                }

                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commandeEnCours.Fournisseur);
                if (fourn != null)
                {
                    lblNomFournisseur.Text = fourn.Nom;
                }

                lblUsager.Text = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(RENSATIX.Auth.Usager.Id);
                lblVendeur.Text = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(commandeEnCours.Vendeur);
                lblReference.Text = commandeEnCours.ReferenceFournisseur;
                lblPrepose.Text = commandeEnCours.NomPrepose;
                lblLieuDeCommande.Text = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(commandeEnCours.IdSuccursale);
                lblCommentaireCommande.Text = commandeEnCours.Commentaire;
                btnReceptionnerTout.Enabled = true;

                RemplirTblCommande();

                // The text box is emptied after a successful load so the next number can be typed
                // directly.
                txtNoCommande.ResetText();
            }
            else
            {
                txtNoCommande.Focus();
                txtNoCommande.SelectAll();
            }
        }

        /// <summary>
        /// The handler is invoked directly with null arguments once a choice is made; closing the
        /// dialog without a choice leaves the form as it was.
        /// </summary>
        private void btnRechercherCommande_Click(object sender, EventArgs e)
        {
            var frm = new frmRechercheCommande2();
            frm.ShowDialog();
            if (frm.CommandeSelectionnee == null) return;
            txtNoCommande.Text = frm.CommandeSelectionnee.NoCommande;
            txtNoCommande_Validating(null, null);
        }

        /// <summary>
        /// F1 in the order number box opens the same search dialog as the button.
        /// </summary>
        private void txtNoCommande_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnRechercherCommande_Click(null, null);
        }

        private void qitmVider_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            ViderChamps();
        }

        private void btnRechercherTransfert_Click(object sender, EventArgs e)
        {
            var frm = new frmRechercheTransfert2(false);
            frm.ShowDialog();
            if (String.IsNullOrWhiteSpace(frm.TransfertSelectionne)) return;
            txtNoTransfert.Text = frm.TransfertSelectionne;
            txtNoTransfert_Validating(null, null);
        }

        /// <summary>
        /// Unlike orders, the same transfer number is reloaded each time, because there is no
        /// already-loaded check.
        /// </summary>
        private void txtNoTransfert_Validating(object sender, CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtNoTransfert.Text)) return;
            // Transfer numbers are stored with a leading "T", so "123" becomes "T123" before the
            // lookup.
            if (!txtNoTransfert.Text[0].Equals('T'))
            {
                txtNoTransfert.Text = txtNoTransfert.Text.Insert(0, "T");
            }

            ViderChamps();
            transfertEnCours = Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParNumero(txtNoTransfert.Text.Trim());

            if (transfertEnCours != null)
            {
                lblUsager.Text = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(RENSATIX.Auth.Usager.Id);
                lblCommentaireCommande.Text = transfertEnCours.Commentaire;
                lblDateCommande.Text = transfertEnCours.Date.ToLongDateString();
                lblNo.Text = "# " + transfertEnCours.Numero;
                // A transfer tied to a transaction gets the underlined title with a hand cursor,
                // matching hyphenated order numbers.
                if (transfertEnCours.IdTransaction > 0)
                {
                    lblNo.Font = new Font("Microsoft Sans Serif", 16, FontStyle.Bold | FontStyle.Underline);
                    lblNo.Cursor = Cursors.Hand;
                }
                else
                {
                    lblNo.Font = new Font("Microsoft Sans Serif", 16, FontStyle.Bold);
                    lblNo.Cursor = Cursors.Default;
                }
                btnReceptionnerTout.Enabled = true;

                using (var cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Connection.Open();
                    ChargerTblItemTransfert(cnn.MySqlCommande);
                    cnn.MySqlCommande.Connection.Close();
                }

                txtNoTransfert.ResetText();
            }
            else
            {
                txtNoTransfert.Focus();
                txtNoTransfert.SelectAll();
            }
        }

        private void txtNoTransfert_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnRechercherTransfert_Click(null, null);
        }

        private void dgvItem_DoubleClick(object sender, EventArgs e)
        {
            // Only rows whose first cell has the textbox color, yellow or light green react; any
            // other row is ignored.
            if (dgvItem.SelectedRows.Count <= 0) return;

            if (dgvItem.CurrentRow.Cells[0].Style.BackColor == Util.GetCouleurTextbox || dgvItem.CurrentRow.Cells[0].Style.BackColor == System.Drawing.Color.Yellow || dgvItem.CurrentRow.Cells[0].Style.BackColor == System.Drawing.Color.LightGreen)
            {
                if (commandeEnCours != null)
                {
                    // The detail is picked by row index, so `details_commande` must stay in the
                    // same order as the grid rows.
                    var dtlCommande = details_commande[dgvItem.CurrentRow.Index];
                    if (dtlCommande.TypeDeCommande == RENSATIX.Entites.DetailCommande.Type.reserveChezFourn)
                    {
                        string msg;
                        // Lines only reserved at the supplier cannot be received. The flag forces
                        // the clearing call, made with a null sender, to rebuild the grid.
                        if (RENSATIX.Langue.IsAnglais()) msg = "You can not receive this order since it is not confirmed by the supplier. It is only reserved and pending.";
                        else msg = "Vous ne pouvez pas réceptionner cette commande puisqu'elle n'est pas confirmée chez le fournisseur. Elle est seulement réservée et en attente.";
                        MessageBox.Show(msg, "Attention");
                        refreshDataSource = true;
                        cmdViderChampsDetails_Click(null, null);
                        return;
                    }
                    AfficherEnteteCommande(dtlCommande);

                    var stck = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlCommande.idStock);
                    // Box choice is offered when the stock has a positive container total, the
                    // product uses PMP conversion, or its unit of measure converts through PMP.
                    if (stck != null && (stck.ContenantTotal > decimal.Zero ||
                        Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit).ConversionMetreCarre == Produit.TypeConversion.pmp ||
                        Methodes.UniteDeMesureAvecConversionPMP(Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit).uniteMesure))))
                    {
                        EnableChoixBoite();
                    }
                    else
                    {
                        DisableChoixBoite();
                    }

                    TraitementEnCoursEnabled(dtlCommande);
                }
                else if (transfertEnCours != null)
                {
                    // If the transfer header cannot be shown, the method stops before the grid is
                    // locked.
                    if (!AfficherEnteteTransfert()) return;
                    TraitementEnCoursEnabled(null);
                }
                
                // Grid and keyword search stay locked while a line is being processed;
                // `cmdViderChampsDetails_Click` unlocks them.
                dgvItem.Enabled = false;
                txtMotsCles.Enabled = false;
                this.pcViderMotsCles.Enabled = false;
                txtQteRecu.Focus();
                txtQteRecu.SelectAll();
            }
        }

        /// <summary>
        /// Clears the detail panel, unlocks the grid and the keyword search, and empties the
        /// keyword box.
        /// </summary>
        private void cmdViderChampsDetails_Click(object sender, EventArgs e)
        {
            ViderDetail();
            dgvItem.Enabled = true;
            txtMotsCles.Enabled = true;
            this.pcViderMotsCles.Enabled = true;
            // The keyword is read before the box is emptied, since the steps below depend on
            // whether one had been entered.
            string cle = Convert.ToString(txtMotsCles.EditValue).Trim();
            txtMotsCles.ResetText();
            txtMotsCles.EditValue = "";

            // The grid is rebuilt only if a keyword had been entered and either a real click
            // (non-null sender) or `refreshDataSource` asks for it. Internal calls with a null
            // sender and no flag keep the current rows.
            if (!String.IsNullOrWhiteSpace(cle) && (refreshDataSource || sender != null))
            {
                dgvItem.Rows.Clear();
                if (commandeEnCours != null)
                {
                    RemplirTblCommande();
                }
                else if (transfertEnCours != null)
                {
                    using (var cnn = new Connexion(true))
                    {
                        cnn.MySqlCommande.Connection.Open();
                        ChargerTblItemTransfert(cnn.MySqlCommande);
                        cnn.MySqlCommande.Connection.Close();
                    }
                }
            }
            if (!String.IsNullOrWhiteSpace(cle))
            {
                txtMotsCles.Focus();
            }

            // The flag is reset so a forced rebuild applies to one call only.
            refreshDataSource = false;
        }
        #endregion
    }
}
