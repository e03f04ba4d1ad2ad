/*
 * Records a delivered quantity for one transaction line at one stock location, checks that a
 * delivery's reservable lines are delivered, and creates new stock records for transfers.
 * EnregistrerDtlServiceCommande updates or moves the per-location delivery row, then the line's
 * shipped total, an inventory movement, a tracking entry, the grid view models and any linked
 * occurrence status, in that order. These methods share the form's lstDetails, lstTransferts,
 * idLivraison, idTransac and typeTransac. Most database calls take the caller's MySqlCommand, so
 * they run on whatever connection and transaction the caller has set on it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// qte is the new total delivered for this line at this location, not an increment. The
        /// shipped total drops the earlier location quantity and adds qte. Example: shipped 10 with
        /// 4 at this location, then qte 6, gives 10 - 4 + 6 = 12.
        /// </summary>
        private void EnregistrerDtlServiceCommande(MySqlCommand commande, decimal qte, Transaction.Detail dtlTransac, LocalisationStock locStck)
        {
            // With no location stock given, one is created with zero quantity for the line's stock
            // at the location chosen in cmbLocalisation. That combo must have a selected value,
            // because it is cast to int.
            if (locStck == null)
            {
                // This read goes through the first database object without the command. It is
                // needed only for the branch passed to Enregistrer2.
                var locStockSel = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((int)cmbLocalisation.SelectedValue, null, null, 0, null ,null);
                locStck = new LocalisationStock(dtlTransac.IdStock.Value, (int)cmbLocalisation.SelectedValue, decimal.Zero);
                LocalisationStock.Enregistrer2(commande, locStck, locStockSel.IdSuccursale);
            }

            // service a commande
            bool estServiceACommande = true;

            // on prends le id stock localisation des VmLivraison pour les détails bien informé
            var locStckc = locStck.Id;

            // The selected grid row is mapped to lstDetails by row index, so the grid rows must
            // keep the same order as that list.
            var vmL = (dgvDetail.SelectedRows.Count > 0) ? this.lstDetails[this.dgvDetail.SelectedRows[0].Index] : null;
            // A selected detail row that already has a delivered quantity makes the lookup use
            // that row's location stock. The code then compares it with locStck.Id to detect a
            // move from one location to another.
            if (vmL != null && vmL.TypeDeLigne == VmLivraison.TypeLigne.detail && vmL.QteExp != decimal.Zero) locStckc = vmL.IdLocStock;
            var livLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, locStckc);
            var vieuxQte = decimal.Zero;
            bool estNouveau = false;
            bool estMaj = false;
            // There are three cases. An existing row at the same location is updated in place. An
            // existing row at another location is deleted and merged into, or recreated at, the
            // destination. With no existing row, a new one is inserted.
            if (livLoc != null) // déjà une livraison de loc?
            {
                vieuxQte = livLoc.QteLivree;
                // Avant keeps the earlier quantity so the inventory movement below can be computed
                // as Avant minus QteLivree.
                if (locStckc == locStck.Id)
                {
                    livLoc.Avant = livLoc.QteLivree;
                    livLoc.QteLivree = qte;
                    livLoc.Update2(commande);
                }
                else
                {
                    // The deleted row is kept in livLocSupprime so its pieces and cut details can
                    // move to a newly created destination row.
                    livLoc.Delete2(commande);
                    var livLocSupprime = livLoc;
                    livLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                    if (livLoc != null)
                    {
                        // Merge example: the destination had 3, the old location had 2, and qte is
                        // 5. Avant becomes 5 and QteLivree becomes 8, so the movement is 5 - 8 =
                        // -3, which equals 2 - 5.
                        livLoc.Avant = livLoc.QteLivree + vieuxQte;
                        livLoc.QteLivree += qte;
                        livLoc.Update2(commande);

                        // In the grid, the destination detail row gains qte and the source
                        // location's detail rows are removed. estMaj then skips the later grid
                        // update, which would otherwise add a duplicate row.
                        var vmDestination = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == locStck.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                        if (vmDestination != null) vmDestination.QteExp += qte;

                        lstDetails.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == locStckc && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                        estMaj = true;
                    }
                    else
                    {
                        // No row exists at the destination, so a new one is inserted with Avant
                        // set to the old quantity. The movement then comes out as old quantity
                        // minus qte.
                        livLoc = new LivraisonsLocalisation(this.idLivraison, dtlTransac.IdLigneTransaction,
                            locStck.Id);
                        livLoc.QteLivree = qte;
                        livLoc.Avant = vieuxQte;
                        livLoc.Pieces = livLocSupprime.Pieces;
                        livLoc.DetailCoupe = livLocSupprime.DetailCoupe;
                        livLoc.Insert2(commande);
                    }
                }
            }
            else
            {
                // This is the first delivery of this line at any location checked. Pieces and
                // notes come from the selected grid row if there is one, otherwise from the
                // transaction detail.
                livLoc = new LivraisonsLocalisation(this.idLivraison, dtlTransac.IdLigneTransaction,
                    locStck.Id);
                livLoc.QteLivree = qte;
                if (vmL != null)
                {
                    livLoc.Pieces = vmL.Pieces;
                    livLoc.DetailCoupe = vmL.Notes;
                }
                else
                {
                    livLoc.Pieces = dtlTransac.Piece;
                    livLoc.DetailCoupe = dtlTransac.Note;
                }

                livLoc.Insert2(commande);

                estNouveau = true;

            }

            // mis a jour de la qté service a commande dans le detail de la transaction
            if (dtlTransac.QteExpedie == null) dtlTransac.QteExpedie = decimal.Zero;
            // Subtracting vieuxQte first keeps the shipped total from counting the same location
            // twice when a quantity is edited or moved.
            dtlTransac.QteExpedie -= vieuxQte;
            dtlTransac.QteExpedie += qte;

            if (dtlTransac.QteExpedie == null) dtlTransac.QteExpedie = decimal.Zero;

            // Only the shipped quantity of the detail is written here. The two other arguments are
            // passed as null.
            dtlTransac.UpdateExpedie2(commande,
                null, null);

            #region Création du mouvement
            // ********** Création du mouvement de stock
            if (estNouveau)
            {
                // For a new delivery the movement is -qte, meaning qte units leave stock. It is
                // tagged with the delivery number, the transaction's branch and the location of
                // locStck.
                var mvtInv = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, Livraisons.GetNumeroParLivraison2(commande, idLivraison), string.Empty, Convert.ToDouble(qte) * -1, MouvementInv.Provenance.livraison,
                    MouvementInv.ActionPosee.creer,Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(commande,dtlTransac.IdTransaction), locStck.idLocalisation);
            }
            else
            {
                // On a change, the movement is Avant minus QteLivree. Example: Avant 4, new 6
                // gives -2, so two more units leave stock. In the merge case Avant is the
                // destination's earlier quantity plus the old location's quantity, so the result
                // equals the old quantity minus qte.
                var mvtInv = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, Livraisons.GetNumeroParLivraison2(commande, idLivraison),string.Empty ,Convert.ToDouble(livLoc.Avant - livLoc.QteLivree), MouvementInv.Provenance.livraison,
                    MouvementInv.ActionPosee.modifier, Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(commande, dtlTransac.IdTransaction), locStck.idLocalisation);
            }
            #endregion

            #region Suivi Des transactions

            // ********** Suivi des transactions
            var suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id,
               SuiviTransaction.ActionPosee.livraison, Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(commande,dtlTransac.IdTransaction), dtlTransac.IdTransaction, commande);

            // The tracking entry stores the new total qte, not the difference from the earlier
            // quantity.
            suivi.ValeurModifie = qte;

            suivi.Insert2(commande);
            #endregion

            #region Mis à jour du datagridview

            // ********** Mis à jour du datagridview

            if (!estMaj)
            {
                
                // The selected detail row is reused in place. It is pointed at the new location,
                // shows qte as delivered and zero left to deliver, and takes the notes and pieces
                // from the saved row.
                if (vmL != null && vmL.TypeDeLigne == VmLivraison.TypeLigne.detail)
                {
                    
                    vmL.IdLocStock = locStck.Id;
                    vmL.QteExp = qte;
                    vmL.QteALiv = decimal.Zero;
                    vmL.Localisation = Localisation.GetLocalisationNomParId2(commande
                        , locStck.idLocalisation);
                    vmL.Notes = livLoc.DetailCoupe;
                    vmL.Pieces = livLoc.Pieces;
                }
                else
                {
                    // Otherwise a new detail view model is built. The unit code comes from the
                    // cached measures (empty if not found) and the branch from the location (0 if
                    // not found).
                    var uniteDeMesure = string.Empty;
                    var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
                    if (mesure != null) uniteDeMesure = mesure.Code;

                    int idSuccLocalStockLigneDetail = default(int);
                    var localisation = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStck.idLocalisation);

                    if (localisation != null) idSuccLocalStockLigneDetail = localisation.IdSuccursale;
                    var vmLivraison = new VmLivraison(idLigneTransac: dtlTransac.IdLigneTransaction,
                        idLocStck: locStck.Id, ligne: dtlTransac.Ligne.ToString(), prod: string.Empty,
                        descrip: string.Empty, liv: string.Empty, qteComm: decimal.Zero,
                        qteExp: qte, qteASuivre: decimal.Zero, loc: Localisation.GetLocalisationNomParId2(commande,
                            locStck.idLocalisation), fs: string.Empty, note: livLoc.DetailCoupe,
                         date: new DateTime(1, 1, 1), succ: idSuccLocalStockLigneDetail, type: VmLivraison.TypeLigne.detail,
                         piece: livLoc.Pieces, idFourn: dtlTransac.IdFournisseur.HasValue ? dtlTransac.IdFournisseur.Value : 0, um: uniteDeMesure,
                         livDetaille: VmLivraison.Detaille.aucuneVentilation);

                    // Any detail row already present for the same line and location is removed
                    // first, so the list holds one detail row per line and location.
                    lstDetails.RemoveAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.IdLocStock == locStck.Id && vm.TypeDeLigne == VmLivraison.TypeLigne.detail);
                    lstDetails.Add(vmLivraison);
                }
            }

            // A header row for this line must exist in lstDetails, since the result is used
            // without a null check. Its left-to-deliver value is sold minus shipped, with nulls as
            // zero. Example: sold 10 and shipped 12 gives -2.
            var vmlEntete = lstDetails.Find(vm =>
                vm.IdLigneTransaction == dtlTransac.IdLigneTransaction &&
                vm.TypeDeLigne == VmLivraison.TypeLigne.entete);

            vmlEntete.QteExp = Convert.ToDecimal(dtlTransac.QteExpedie);
            vmlEntete.QteALiv = (dtlTransac.QteVendue ?? decimal.Zero) - (dtlTransac.QteExpedie ?? decimal.Zero);

            #endregion

            #region OCCURENCES


            // The delivery can link two occurrences, IdOccurence and IdOccurenceLivraison. Both go
            // through the same steps below.
            var livraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);

            // An occurrence whose status equals the type entity for installation number 1 is moved
            // to the one for number 2. Its related statuses and its schedule detail are updated to
            // match, and a status-change SuiviHoraire is built on the command.
            if (livraison.IdOccurence > decimal.Zero)
            {
                var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId
                    (commande, livraison.IdOccurence);
                if (occ != null)
                {
                    if (occ.Statut ==
                        Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                    {
                        occ.Statut =
                            Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                        occ.UpdateStatut2(commande);
                        occ.UpdateStatutConnexe2(commande, livraison);
                        if (estServiceACommande)
                        {
                            var horaireDtl =
                                Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande,
                                    occ.Id);
                            if (horaireDtl != null)
                            {
                                horaireDtl.IdStatut = occ.Statut;
                                horaireDtl.Update2(commande);
                            }
                        }

                        // The assignment supplies the client number, vendor, assignment type and
                        // branch for the schedule tracking record. The reference comes from the
                        // form's idTransac rather than from dtlTransac.
                        var assignation =
                            Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(
                                commande, occ.IdAssignation);

                        var suiviHoraire = new SuiviHoraire(commande, 0,
                                DateTime.Now, Auth.Usager.Id,
                                Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, idTransac).ToString(),
                                Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande,
                                    assignation.NoClient), assignation.IdUsagerVendeur,
                            occ.IdFournService, occ.Statut, occ.Date, assignation.TypeDAssignation,
                            assignation.IdSuccursale, SuiviHoraire.Action.changementStatut,
                            SuiviHoraire.Provenance.livraison);


                    }
                }
            }

            // These are the same status steps, applied to the delivery-side occurrence.
            if (livraison.IdOccurenceLivraison > decimal.Zero)
            {
                var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId
                    (commande, livraison.IdOccurenceLivraison);
                if (occ != null)
                {
                    if (occ.Statut ==
                        Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                    {
                        occ.Statut =
                            Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                        occ.UpdateStatut2(commande);
                        occ.UpdateStatutConnexe2(commande, livraison);
                        if (estServiceACommande)
                        {
                            var horaireDtl =
                                Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande,
                                    occ.Id);
                            if (horaireDtl != null)
                            {
                                horaireDtl.IdStatut = occ.Statut;
                                horaireDtl.Update2(commande);
                            }
                        }

                        var assignation =
                            Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(
                                commande, occ.IdAssignation);

                        var suiviHoraire = new SuiviHoraire(commande, 0,
                                DateTime.Now, Auth.Usager.Id,
                                Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, idTransac).ToString(),
                                Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande,
                                    assignation.NoClient), assignation.IdUsagerVendeur,
                            occ.IdFournService, occ.Statut, occ.Date, assignation.TypeDAssignation,
                            assignation.IdSuccursale, SuiviHoraire.Action.changementStatut,
                            SuiviHoraire.Provenance.livraison);


                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Vérifie si la ligne a été livré complètement, les produits non-disponibles sont exclus
        /// si impression = true, un message d'erreur différerent s'affiche
        /// </summary>
        /// <returns></returns>
        private bool LigneTousLivre(bool impression, RENSATIX.Entites.Livraisons.TypeLivraison type, bool aff_msg = true)
        {
            // resultat becomes true once any reservable line is found with nothing delivered.
            // texte collects those lines for the message.
            var resultat = false;
            string texte;
            if (!impression)
            {
                if (Langue.IsAnglais()) texte = "You can not leave this delivery because some lines were not delivered : \n";
                else texte = "Vous ne pouvez pas quitter ce bon de livraison puisque certaines lignes n'ont pas été livré : \n";
            }
            else
            {
                if (Langue.IsAnglais()) texte = "You can not print this delivery because some lines were not delivered : \n";
                else texte = "Vous ne pouvez pas imprimer ce bon de livraison puisque certaines lignes n'ont pas été livré : \n";
            }

            // Each header row stands for one transaction line. Its detail and product are read
            // through the first database object, without a command.
            foreach (var vmLiv in lstDetails.FindAll(dtl => dtl.TypeDeLigne == VmLivraison.TypeLigne.entete))
            {
                var dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmLiv.IdLigneTransaction);

                // The cast of IdProduit to int requires the detail to have a product.
                var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dtlTransac.IdProduit, null, null, true, 0, null, null);

                // Products whose category is not in the cache, or is not reservable, are left out
                // of the check.
                var categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                //Si ce n'est pas une catégorie réservable, on doit l'exclure du test
                if (categ == null || categ.ModeDeReservation == Categories.ModeReservation.nonApplicable)
                    continue;

                var existe = lstDetails.FindAll(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail);

                // A line counts as undelivered when it has no detail rows or when every one of
                // them has zero shipped. Example: rows with 0 and 0 are flagged, while rows with 0
                // and 3 are not.
                if (existe.Count <= 0 || existe.Count(dtl => dtl.QteExp != decimal.Zero) == 0)
                {

                    if (Langue.IsAnglais()) texte += "\nLine : " + vmLiv.Ligne + " | " + vmLiv.Description;
                    else texte += "\nLigne : " + vmLiv.Ligne + " | " + vmLiv.Description;
                    resultat = true;
                }
            }

            // The method returns false only when some line is undelivered, the delivery is not
            // cancelled and the transaction is not an invoice. In every other case it returns
            // true, even when lines are missing.
            if (resultat && type != Livraisons.TypeLivraison.annule && typeTransac != Transaction.TypeDeTransaction.facture)
            {
                if (aff_msg) MessageBox.Show(texte, @"Attention");
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the same check as LigneTousLivre, but the detail and the product are read
        /// through the second database object on the given command.
        /// </summary>
        private bool LigneTousLivre2(MySqlCommand commande,bool impression, RENSATIX.Entites.Livraisons.TypeLivraison type, bool aff_msg = true)
        {
            var resultat = false;
            string texte;
            if (!impression)
            {
                if (Langue.IsAnglais()) texte = "You can not leave this delivery because some lines were not delivered : \n";
                else texte = "Vous ne pouvez pas quitter ce bon de livraison puisque certaines lignes n'ont pas été livré : \n";
            }
            else
            {
                if (Langue.IsAnglais()) texte = "You can not print this delivery because some lines were not delivered : \n";
                else texte = "Vous ne pouvez pas imprimer ce bon de livraison puisque certaines lignes n'ont pas été livré : \n";
            }

            foreach (var vmLiv in lstDetails.FindAll(dtl => dtl.TypeDeLigne == VmLivraison.TypeLigne.entete))
            {
                var dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, vmLiv.IdLigneTransaction);

                var prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, (int)dtlTransac.IdProduit);

                var categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                //Si ce n'est pas une catégorie réservable, on doit l'exclure du test
                if (categ == null || categ.ModeDeReservation == Categories.ModeReservation.nonApplicable)
                    continue;

                var existe = lstDetails.FindAll(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail);

                if (existe.Count <= 0 || existe.Count(dtl => dtl.QteExp != decimal.Zero) == 0)
                {

                    if (Langue.IsAnglais()) texte += "\nLine : " + vmLiv.Ligne + " | " + vmLiv.Description;
                    else texte += "\nLigne : " + vmLiv.Ligne + " | " + vmLiv.Description;
                    resultat = true;
                }
            }

            if (resultat && type != Livraisons.TypeLivraison.annule && typeTransac != Transaction.TypeDeTransaction.facture)
            {
                if (aff_msg) MessageBox.Show(texte, @"Attention");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Création d'un nouveau stock lors d'un transfert en attente
        /// </summary>
        private void NouveauStock(MySqlCommand commande, Transaction.Detail dtlTransac, string noTransfert , Transfert.Detail dtlTransfert, decimal qteDebut)
        {
            // The header transfer row for this line must exist, since its IdSCible is used without
            // a null check. That value becomes the branch of the new stock.
            var vmStock = lstTransferts.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.TypeDeLigne == VmTransfert.TypeLigne.entete);
            var stk = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, (int)dtlTransac.IdStock);
            // The existing stock record is copied as a new one. Its id is reset to 0 before
            // saving, and stk.id is read afterward, so the code relies on EnregistrerStock2
            // setting the new id.
            stk.id = 0;
            // The next stock number is taken and the counter incremented on the same command, so
            // that step belongs to the caller's transaction.
            stk.numero = Parametre.GetProchainNoStockEtIncrementerAvecMySqlTransaction(commande);
            stk.quantiteDebut = qteDebut;
            stk.bonCommande = noTransfert;
            stk.IdSuccursale = vmStock.IdSCible;
            Stock.EnregistrerStock2(commande, stk);

            // The header row's product column now shows the new stock number.
            vmStock.Produit = stk.numero.ToString();

            // This records which stock the transaction line came from and which new stock replaced
            // it.
            var tStk = new Transfert.Stock(dtlTransac.IdLigneTransaction, stk.id, (int)dtlTransac.IdStock);
            tStk.Insert(commande);

            // Both the transfer detail and the transaction detail point to the new stock. Only the
            // transaction detail is saved here.
            dtlTransfert.Idstock = stk.id;
            dtlTransac.IdStock = stk.id;
            dtlTransac.UpdateStock2(commande);
        }

        /// <summary>
        /// This works like NouveauStock for a direct transfer, but the link is keyed on the
        /// transfer detail id and the target branch is passed in. The new stock is also kept in
        /// stockEnCours for the form's later use.
        /// </summary>
        private void NouveauStockTransfertDirect(MySqlCommand commande, Transfert.Detail dtltransfert, string noTransfert, int idVieuxStck, decimal qteTrans, int idSCible)
        {
            var stk = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, idVieuxStck);
            stk.id = 0;
            stk.numero = Parametre.GetProchainNoStockEtIncrementerAvecMySqlTransaction(commande);
            stk.quantiteDebut = qteTrans;
            stk.bonCommande = noTransfert;
            stk.IdSuccursale = idSCible;
            Stock.EnregistrerStock2(commande, stk);

            var tStk = new Transfert.StockDirect(dtltransfert.IdDetail, stk.id, idVieuxStck);
            tStk.Insert(commande);

            this.stockEnCours = stk;

            // The transfer detail is repointed to the new stock and saved on the same command.
            dtltransfert.Idstock = stk.id;
            dtltransfert.UpdateStck(commande);
        }

    }
}
