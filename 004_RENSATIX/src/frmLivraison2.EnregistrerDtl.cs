/*
 * Records how much of one transaction line is delivered from one stock location within the current
 * delivery (idLivraison), and carries that quantity everywhere it is tracked. EnregistrerDtl reads
 * the location chosen in cmbLocalisation and the row selected in dgvDetail. It then updates the
 * stock at that location, the delivery-location record, the line's shipped quantity, reserve
 * priorities, treatment records with their log, the inventory movement and the transaction
 * follow-up. After that it rewrites the matching rows of lstDetails so the grid shows what was
 * saved, and advances linked installation occurrences. It shares the form fields idLivraison,
 * idTransac and doitEtreReimprime, and sets doitEtreReimprime whenever a printed delivery changes.
 */
using System;
using System.Linq;

namespace RENSATIX
{
    public partial class frmLivraison2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// qte replaces what was delivered for this line rather than adding to it: each path first
        /// cancels qteDejaLiv, the quantity held by the existing record, and then applies qte.
        /// locStck may be null, in which case a stock entry for the selected location is created.
        /// </summary>
        private void EnregistrerDtl(decimal qte, Entites.Transaction.Detail dtlTransac,
            Entites.LocalisationStock locStck)
        {
            // idSuc is the branch of the selected location and stays 0 when that lookup returns
            // null; it tags the treatments, movements and follow-ups written below.
            int idSuc = 0;
            var loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((int)cmbLocalisation.SelectedValue);
            bool bUsrReception = true;
            // With no stock entry for this stock and location, one is created at quantity 0 and
            // saved before its Id is read below; the delivered quantity is only subtracted later.
            if (locStck == null)
            {
                locStck = new Entites.LocalisationStock(dtlTransac.IdStock.Value,
                    (int)cmbLocalisation.SelectedValue,
                    0);
                Entites.LocalisationStock.Enregistrer(locStck, loc.IdSuccursale);
            }
            if (loc != null)
                idSuc = loc.IdSuccursale;
            // idLocStck starts as the target entry. It is replaced by the selected row's entry
            // when that row is a detail that already has a delivered quantity, and a mismatch with
            // locStck.Id then means an existing delivery is being moved to another location.
            int idLocStck = locStck.Id;
            VirtualMode.VmLivraison currentClicked = null;
            if (dgvDetail.SelectedRows.Count > 0)
            {
                // The grid's selected index is used directly in lstDetails, so the grid rows must
                // stay in the same order as the list.
                currentClicked = lstDetails[dgvDetail.SelectedRows[0].Index];
                if (currentClicked.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail &&
                    currentClicked.QteExp != 0)
                    idLocStck = currentClicked.IdLocStock;
            }
            // produit is only read for IgnorerReserve, which decides whether reserve priorities
            // are touched below.
            var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
            var livraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
            // Looked up with idLocStck, so in the move case this finds the record at the previous
            // location, not at the target.
            var livraisonLoc =
                Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(idLivraison,
                dtlTransac.IdLigneTransaction, idLocStck);

            // Header row of this transaction line in lstDetails; its shipped and remaining
            // quantities are refreshed at the end.
            var lmentete = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction &&
            vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
            decimal qteDejaLiv = 0;
            bool bInstall = false;
            bool bOccurenceExistante = false;
            // qteDejaLiv stays 0 when no record is found, and that 0 drives the reserve,
            // shipped-quantity and movement arithmetic further down.
            if (livraisonLoc != null)
            {
                qteDejaLiv = Convert.ToDecimal(livraisonLoc.QteLivree);
                // Move case: the previous location's stock gets back qteDejaLiv and is saved at
                // once, the target loses qte, and the old record is deleted. Example: 3 delivered
                // from A and now 5 from B gives A +3 and B -5.
                if (idLocStck != locStck.Id)
                {
                    var oldLocStck = Entites.LocalisationStock.GetLocalisationStockParId(idLocStck);
                    if (oldLocStck != null)
                    {
                        var oldLocation = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(oldLocStck.idLocalisation);
                        oldLocStck.quantite = oldLocStck.quantite + qteDejaLiv;
                        Entites.LocalisationStock.Enregistrer(oldLocStck, oldLocation.IdSuccursale);
                    }
                    locStck.quantite = locStck.quantite - qte;
                    livraisonLoc.Delete();
                    livraisonLoc = null;
                    // Once the old record is gone, a record for the same line may already exist at
                    // the target location; when it does, the quantity is merged into it instead of
                    // a second record being inserted.
                    livraisonLoc = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(idLivraison,
                                   dtlTransac.IdLigneTransaction, locStck.Id);
                    if (livraisonLoc != null)
                    {
                        // On an already printed delivery, a changed quantity keeps the prior value
                        // in Avant, sends the change notice and flags the delivery for reprint.
                        if (livraison.Imprime && qteDejaLiv != qte)
                        {
                            livraisonLoc.Avant = livraisonLoc.QteLivree;
                            NotifLivraisonModifie(livraison, livraisonLoc, dtlTransac, qte, lmentete);
                            doitEtreReimprime = true;
                        }
                        if (currentClicked != null)
                        {
                            livraisonLoc.DetailCoupe = currentClicked.Notes;
                            livraisonLoc.Pieces = currentClicked.Pieces;
                        }
                        // A merge adds qte to what the target record already held, e.g. 4 there
                        // plus 5 moved gives 9.
                        livraisonLoc.QteLivree = livraisonLoc.QteLivree + qte;
                        livraisonLoc.Update();
                        // The grid row for the target location absorbs qte, then the previous
                        // location's detail rows are dropped; bOccurenceExistante tells the grid
                        // update below to leave these rows alone.
                        var detail = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction &&
                        d.IdLocStock == locStck.Id && d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
                        if(detail != null)
                        {
                            detail.QteExp += qte;
                        }
                        lstDetails.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction &&
                        d.IdLocStock == idLocStck && d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
                        bOccurenceExistante = true;
                    }
                    else
                    {
                        // With no record at the target yet, a new one holds qte. Avant is
                        // qteDejaLiv here because the old record that held it has already been
                        // deleted.
                        livraisonLoc = new Entites.LivraisonsLocalisation(idLivraison,
                            dtlTransac.IdLigneTransaction, locStck.Id);
                        livraisonLoc.QteLivree = qte;
                        if (currentClicked != null)
                        {
                            livraisonLoc.DetailCoupe = currentClicked.Notes;
                            livraisonLoc.Pieces = currentClicked.Pieces;
                        }
                        if (livraison.Imprime && qteDejaLiv != qte)
                        {
                            livraisonLoc.Avant = qteDejaLiv;
                            NotifLivraisonModifie(livraison, livraisonLoc, dtlTransac, qte, lmentete);
                            doitEtreReimprime = true;
                        }
                        livraisonLoc.Insert();
                    }
                    // Every move also sends a notice naming the new and the previous location, and
                    // sets the reprint flag whether or not the delivery was printed.
                    NotifLivraisonModifie(livraison, livraisonLoc, dtlTransac,
                        Entites.Localisation.GetLocalisationNomParId(locStck.idLocalisation), currentClicked.Localisation, lmentete);
                    doitEtreReimprime = true;
                }
                else
                {
                    //On retourne qteDejaLiv au stock
                    locStck.quantite = locStck.quantite + qteDejaLiv;
                    //On ajoute la qte livré
                    locStck.quantite = locStck.quantite - qte;
                    // Same location: the two adjustments above net to qteDejaLiv - qte, e.g. stock
                    // 20, 3 delivered, 5 now gives 20 + 3 - 5 = 18. QteLivree is then replaced by
                    // qte, not added to.
                    if (livraison.Imprime && qteDejaLiv != qte)
                    {
                        livraisonLoc.Avant = livraisonLoc.QteLivree;
                        NotifLivraisonModifie(livraison, livraisonLoc, dtlTransac, qte, lmentete);
                        doitEtreReimprime = true;
                    }
                    if (currentClicked != null)
                    {
                        livraisonLoc.DetailCoupe = currentClicked.Notes;
                        livraisonLoc.Pieces = currentClicked.Pieces;
                    }
                    livraisonLoc.QteLivree = qte;
                    livraisonLoc.Update();
                }
            }
            else
            {
                // First delivery of this line at this entry: Pieces and DetailCoupe come from the
                // selected grid row if there is one, otherwise from the transaction line itself.
                livraisonLoc = new Entites.LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction,
                    locStck.Id);
                livraisonLoc.QteLivree = qte;
                if (currentClicked != null)
                {
                    livraisonLoc.Pieces = currentClicked.Pieces;
                    livraisonLoc.DetailCoupe = currentClicked.Notes;
                }
                else
                {
                    livraisonLoc.Pieces = dtlTransac.Piece;
                    livraisonLoc.DetailCoupe = dtlTransac.Note;
                }
                if (livraison.Imprime)
                {
                    // For a printed delivery, Avant is the line's delivered total as read before
                    // Insert runs below.
                    livraisonLoc.Avant = Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac(dtlTransac.IdLigneTransaction);
                    NotifLivraisonModifie(livraison, livraisonLoc, dtlTransac, qte, lmentete);
                    doitEtreReimprime = true;
                }
                livraisonLoc.Insert();
                // bInstall marks the creation path, which selects the 'creer' inventory movement
                // below.
                bInstall = true;
                locStck.quantite = locStck.quantite - qte;
            }
            // Stock is saved once for all three paths, under the branch of the selected location.
            Entites.LocalisationStock.Enregistrer(locStck, loc.IdSuccursale);
            if (dtlTransac.QteExpedie == null)
                dtlTransac.QteExpedie = 0;
            // The shipped quantity swaps the prior amount for the new one: shipped 10, 3 before, 5
            // now gives 10 - 3 + 5 = 12. A null value counts as 0.
            dtlTransac.QteExpedie -= Convert.ToDecimal(qteDejaLiv);
            dtlTransac.QteExpedie += qte;
            dtlTransac.QteExpedie = (decimal)dtlTransac.QteExpedie;
            dtlTransac.UpdateExpedie();

            if (!produit.IgnorerReserve)
            {
                // Reserve priorities move only by the change. With 3 before and 5 now, reserve is
                // 2 and SupprimerPriorite takes 2. With 2 now it is -1 and RemettrePriorite gives
                // back 1. On a first delivery reserve is 0, but because qteDejaLiv is 0 the whole
                // qte is taken. An unchanged quantity does nothing.
                decimal qtePourPriorite = qte;
                decimal reserve = qte - (qteDejaLiv == 0 ? qte : qteDejaLiv);
                if (reserve < 0)
                    RemettrePriorite(dtlTransac, loc, Math.Abs(reserve));
                else if (reserve > 0 || qteDejaLiv == 0)
                {
                    if (reserve > 0)
                        qtePourPriorite = reserve;
                    SupprimerPriorite(dtlTransac, loc, locStck.Id, qtePourPriorite);
                }
            }
            // For these two delivery types, the delivered quantity also counts as prepared,
            // shipped and completed in the treatment record for branch idSuc, and each change is
            // written as a SuiviTraite log entry.
            if (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous ||
                livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.rammasseChezFournisseur)
            {
                var trt = Entites.LivraisonsLocalisation.Traite.GetNonExp(livraison.IdLivraison,
                        dtlTransac.IdLigneTransaction, idSuc);
                if (trt == null)
                {
                    // With no pending treatment, one is created with all three quantities at qte,
                    // and one log entry is written per quantity.
                    trt = new Entites.LivraisonsLocalisation.Traite(livraison.IdLivraison,
                            dtlTransac.IdLigneTransaction, idSuc, 0);
                    trt.QteReelleExpedie = qte;
                    trt.QteReellePrepare = qte;
                    trt.QteReelleComplete = qte;
                    trt.DateExpedie = DateTime.Now;
                    trt.Insert();
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite st = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0,
                                    livraison.IdLivraison, dtlTransac.IdLigneTransaction,
                                    idSuc, Auth.Usager.Id, DateTime.Now,
                                    Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie,
                                    Methodes.DecimalToString(qte));
                    st.Insert();
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite stExp = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0,
                                    livraison.IdLivraison, dtlTransac.IdLigneTransaction,
                                    idSuc, Auth.Usager.Id, DateTime.Now,
                                    Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie,
                                    Methodes.DecimalToString(qte));
                    stExp.Insert();
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite stCpl = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0,
                                    livraison.IdLivraison, dtlTransac.IdLigneTransaction,
                                    idSuc, Auth.Usager.Id, DateTime.Now,
                                    Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie,
                                    Methodes.DecimalToString(qte));
                    stCpl.Insert();
                }
                else
                {
                    // The diff values compare qte with each stored quantity and only decide which
                    // log entries are written and what they show. The stored quantities move by
                    // ecart, the change since the last save. Example: stored 3, qteDejaLiv 3, qte
                    // 5 gives ecart 2, each quantity becomes 5, and a diff of 2 is logged for
                    // each.
                    decimal diffExp = qte - Convert.ToDecimal(trt.QteReelleExpedie);
                    decimal diffCpl = qte - Convert.ToDecimal(trt.QteReelleComplete);
                    decimal diffPrp = qte - Convert.ToDecimal(trt.QteReellePrepare);

                    decimal ecart = qte - qteDejaLiv;                    
                    trt.QteReelleExpedie = trt.QteReelleExpedie + ecart;
                    trt.QteReellePrepare = trt.QteReellePrepare + ecart;
                    trt.QteReelleComplete = trt.QteReelleComplete + ecart;
                    trt.DateExpedie = DateTime.Now;
                    trt.Update();
                    // A quantity whose diff is zero gets no log entry.
                    if(diffPrp != 0)
                    {
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite stPrep = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0,
                                    livraison.IdLivraison, dtlTransac.IdLigneTransaction,
                                    idSuc, Auth.Usager.Id, DateTime.Now,
                                    Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie,
                                    Methodes.DecimalToString(diffPrp));
                        stPrep.Insert();
                    }
                    if (diffExp != 0)
                    {
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite stExpedie = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0,
                                    livraison.IdLivraison, dtlTransac.IdLigneTransaction,
                                    idSuc, Auth.Usager.Id, DateTime.Now,
                                    Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie,
                                    Methodes.DecimalToString(diffExp));
                        stExpedie.Insert();
                    }
                    if (diffCpl != 0)
                    {
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite stCompl = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0,
                                    livraison.IdLivraison, dtlTransac.IdLigneTransaction,
                                    idSuc, Auth.Usager.Id, DateTime.Now,
                                    Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie,
                                    Methodes.DecimalToString(diffCpl));
                        stCompl.Insert();
                    }

                }
                // With the distributor module active, any order status or shipping date on the
                // line is cleared through ResetStatutEtDateExpedition.
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    if (dtlTransac.StatutDeLaCommande != null || dtlTransac.DateExpedition != null)
                        Entites.Transaction.Detail.ResetStatutEtDateExpedition(dtlTransac.IdLigneTransaction);
                }
                var transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
                // When the whole transaction is shipped and it is a bonDeVente, the seller
                // receives a 'ready to bill' notice. The check for an untreated notice with the
                // same reference, type and seller keeps repeated deliveries from adding more.
                if (Entites.Singleton.GetInstance.GetDatabase.GetFacturation.IsEntirelyShipped(transaction.IdTransaction) &&
                transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && !Entites.Singleton.GetInstance.GetDatabase.GetNotification.ExistNonTraiteParNumReferenceEtTypeNotif(
                    transaction.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer,
                    transaction.IdUsagerVendeur))
                {

                    Entites.Notification notif = new Entites.Notification();
                    notif.AUsager = transaction.IdUsagerVendeur;
                    // The notice text follows the current interface language.
                    if (Langue.IsAnglais())
                        notif.Commentaire = "According to our information, everything has been shipped and the purchase agreement is ready to be billed unless change from your part";
                    else
                        notif.Commentaire = "Selon nos informations, tout a été expédié et le dossier est prêt à être facturé à moins de changement de votre part";
                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.numReference = transaction.Reference.ToString();
                    notif.typeNotification = Entites.Notification.TypeNotification.dossierPretAFacturer;
                    notif.IdSuccursale = Auth.IdSuccursale;
                    notif.Insert(true);
                }
            }
            // New record: the movement is -qte. Otherwise it is the quantity delivered before minus
            // the new quantity.
            if (bInstall)
            {
                Entites.MouvementInv mvt = new Entites.MouvementInv(dtlTransac.IdProduit.Value,
                                            dtlTransac.IdStock.Value,
                                            livraison.Numero, string.Empty,
                                            Convert.ToDouble(qte) * -1,
                                            Entites.MouvementInv.Provenance.livraison,
                                            Entites.MouvementInv.ActionPosee.creer, idSuc, locStck.idLocalisation);
            }
            else
            {
                // For a change, the movement is qteDejaLiv - qte: 3 before and 5 now gives -2, at
                // the target location.
                Entites.MouvementInv mvt = new Entites.MouvementInv(dtlTransac.IdProduit.Value,
                                            dtlTransac.IdStock.Value,
                                            livraison.Numero, string.Empty,
                                            Convert.ToDouble(qteDejaLiv - qte),
                                            Entites.MouvementInv.Provenance.livraison,
                                            Entites.MouvementInv.ActionPosee.modifier, idSuc, locStck.idLocalisation);
            }
            // Each call logs a livraison action on the transaction line, with qte as the modified
            // value.
            Entites.SuiviTransaction.Detail sdt = new Entites.SuiviTransaction.Detail(DateTime.Now,
                dtlTransac.IdLigneTransaction, Auth.Usager.Id,
                Entites.SuiviTransaction.ActionPosee.livraison, idSuc, dtlTransac.IdTransaction);
            sdt.ValeurModifie = qte;
            sdt.Insert();

            //Update a partir du virtuelmode
            decimal qteDejaLivree = 0;
            // qteDejaLivree is the quantity the grid showed before this save. It comes from the
            // selected detail row, or is summed below over the rows being replaced, and it feeds
            // the header's remaining quantity.
            if (currentClicked != null && currentClicked.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail)
                qteDejaLivree = currentClicked.QteExp ?? 0;
            // Skipped after a merge, because those grid rows were already adjusted above.
            if (!bOccurenceExistante)
            {
                // A selected detail row is updated in place with the new entry, location name,
                // quantity and texts, and nothing is left to deliver on it.
                if (currentClicked != null && currentClicked.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail)
                {
                    currentClicked.IdLocStock = locStck.Id;
                    currentClicked.QteExp = qte;
                    currentClicked.QteALiv = 0;
                    currentClicked.Localisation = Entites.Localisation.GetLocalisationNomParId(locStck.idLocalisation);
                    currentClicked.Notes = livraisonLoc.DetailCoupe;
                    currentClicked.Pieces = livraisonLoc.Pieces;
                }
                else
                {
                    // Otherwise a new detail row is built, using the unit code from LstMesures
                    // when one matches, and it replaces any detail rows for the same line and
                    // stock entry.
                    string uniteMesure = string.Empty;
                    var mesureParDefaut = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
                    if (mesureParDefaut != null)
                        uniteMesure = mesureParDefaut.Code;
                    VirtualMode.VmLivraison vmDetail = new VirtualMode.VmLivraison(dtlTransac.IdLigneTransaction, locStck.Id,
                        dtlTransac.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0,
                            Convert.ToDecimal(qte), 0, Entites.Localisation.GetLocalisationNomParId(locStck.idLocalisation),
                            string.Empty, livraisonLoc.DetailCoupe, new DateTime(1, 1, 1),
                            idSuc, VirtualMode.VmLivraison.TypeLigne.detail, livraisonLoc.Pieces,
                            dtlTransac.IdFournisseur.HasValue ? dtlTransac.IdFournisseur.Value : 0, uniteMesure, VirtualMode.VmLivraison.Detaille.aucuneVentilation);
                    // Summed before RemoveAll so that the quantity shown by the rows being
                    // replaced is still available.
                    qteDejaLivree = lstDetails.FindAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction &&
                            vm.IdLocStock == locStck.Id && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail).Sum(q => q.QteExp.GetValueOrDefault());

                    lstDetails.RemoveAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction &&
                    vm.IdLocStock == locStck.Id && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
                    lstDetails.Add(vmDetail);
                }
            }
            // With OutilConception, the header's remaining quantity shifts by the displayed
            // difference, e.g. 10 remaining, 3 shown, 5 now gives 10 + 3 - 5 = 8. Otherwise it is
            // recomputed as sold minus shipped, with nulls counting as 0.
            lmentete.QteExp = dtlTransac.QteExpedie;
            if (lmentete.OutilConception)
                lmentete.QteALiv = lmentete.QteALiv + qteDejaLivree - Convert.ToDecimal(qte);
            else
                lmentete.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

            //Update occurence installation
            if (livraison.IdOccurence > 0)
            {
                // A linked occurrence whose status equals the id for installation number 1 moves
                // to the id for number 2. Its connected statuses and its schedule detail follow,
                // and the change is logged in SuiviHoraire; any other status is left as it is.
                var occ = Entites.InstallationOccurence.GetOccurenceParId(livraison.IdOccurence);
                if (occ != null &&
                    occ.Statut == Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1))
                {
                    occ.Statut = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(2);
                    occ.UpdateStatut();
                    occ.UpdateStatutConnexe(livraison);
                    if (bUsrReception)
                    {
                        var hdet = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hdet != null)
                        {
                            hdet.IdStatut = occ.Statut;
                            hdet.Update();
                        }
                    }
                    // The follow-up entry takes its client id from the assignment's client number
                    // and its reference from transaction idTransac.
                    var assig = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occ.IdAssignation);
                    var tr = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
                    new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id,
                        tr.Reference.ToString(), Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur,
                        occ.IdFournService, occ.Statut, occ.Date, assig.TypeDAssignation,
                        assig.IdSuccursale, Entites.SuiviHoraire.Action.changementStatut,
                        Entites.SuiviHoraire.Provenance.livraison);
                }
            }
            if (livraison.IdOccurenceLivraison > 0)
            {
                // The same status step is applied to the delivery's own occurrence, so one call
                // can advance both occurrences.
                var occ = Entites.InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
                if (occ != null &&
                    occ.Statut == Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1))
                {
                    occ.Statut = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(2);
                    occ.UpdateStatut();
                    occ.UpdateStatutConnexe(livraison);
                    if (bUsrReception)
                    {
                        var hdet = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hdet != null)
                        {
                            hdet.IdStatut = occ.Statut;
                            hdet.Update();
                        }
                    }
                    var assig = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occ.IdAssignation);
                    var tr = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
                    new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id,
                        tr.Reference.ToString(), Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur,
                        occ.IdFournService, occ.Statut, occ.Date, assig.TypeDAssignation,
                        assig.IdSuccursale, Entites.SuiviHoraire.Action.changementStatut,
                        Entites.SuiviHoraire.Provenance.livraison);
                }
            }
        }
    }
}
