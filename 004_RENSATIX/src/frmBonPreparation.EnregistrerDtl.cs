/*
 * Records a shipped quantity for one transaction line, taken from one stock location, with every
 * read and write going through the caller's MySqlCommand. It updates the delivery-location row,
 * the stock quantity, the line's shipped total, the reservation priority, the processing records,
 * the inventory movement and the history. It then updates the form's in-memory grid list
 * lstDetails. The row selected in dgvDetail decides the case: editing an existing quantity, moving
 * that quantity to another location, or adding a new one. The form fields idLivraison and
 * idTransac identify the delivery and the transaction being worked on.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Routines;
using Qios.DevSuite.Components.Toolbar.Office;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX
{

    public partial class frmBonPreparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Événements

        /// <summary>
        /// qte replaces, rather than adds to, the quantity already shipped for this line at the
        /// target location. The previous quantity (avant) is undone from the stock, from the line's
        /// shipped total and from the priority before qte is applied.
        /// </summary>
        private void EnregistrerDtl(MySqlCommand commande, decimal qte, Transaction.Detail dtlTransac, LocalisationStock locStck)
        {
            // Stays 0 when the location lookup returns nothing. It is the branch id used for the
            // stock save, the processing records, the inventory movement and the history.
            int succId = 0;
            Localisation localisation = null;
            bool ajout = true;

            // localisation is also used later for the location-type check, the priority calls and
            // the old location's stock save.
            localisation = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStck.idLocalisation);
            if (localisation != null)
                succId = localisation.IdSuccursale;

            int idLocStck = locStck.Id;
            VmLivraison data = null;
            // A selected detail row with a nonzero shipped quantity marks an edit. Its IdLocStock
            // becomes the location being replaced, so idLocStck can differ from locStck.Id only
            // when data is not null.
            if (dgvDetail.SelectedRows.Count > 0)
            {
                data = lstDetails[dgvDetail.SelectedRows[0].Index];
                if (data.TypeDeLigne == VmLivraison.TypeLigne.detail && data.QteExp != 0)
                    idLocStck = data.IdLocStock;
            }

            Entites.Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, (int)dtlTransac.IdProduit);
            Livraisons livraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
            // Looks up the row for the previous location, which is the selected row's location or
            // else locStck itself. A null result means nothing was shipped there yet.
            LivraisonsLocalisation livraisonLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, idLocStck);
            // Header (entete) row of this transaction line in the grid. Its QteExp and QteALiv are
            // recalculated at the end.
            VmLivraison detail = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VmLivraison.TypeLigne.entete);
            decimal avant = 0;
            bool rm = false;
            bool insere = false;

            // An existing row means an edit, and its delivered quantity becomes avant. Otherwise
            // this is a first shipment, and avant stays 0.
            if (livraisonLoc != null)
            {
                avant = Convert.ToDecimal(livraisonLoc.QteLivree);

                // The selected row was shipped from another location, so its quantity moves to
                // locStck.
                if (idLocStck != locStck.Id)
                {
                    // Puts the previous quantity back into the old location's stock. The save uses
                    // the branch of the new location, localisation.IdSuccursale.
                    LocalisationStock oldLoc = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(commande, idLocStck);
                    if (oldLoc != null)
                    {
                        oldLoc.quantite += avant;
                        LocalisationStock.Enregistrer2(commande, oldLoc, localisation.IdSuccursale);
                    }
                    // The target stock only loses qte here because nothing of avant was taken from
                    // it.
                    locStck.quantite -= qte;

                    // Remplace la localisation
                    livraisonLoc.Delete2(commande);
                    // The target location may already hold a row for this line. If so, qte is
                    // added to that row instead of creating a duplicate.
                    livraisonLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                    if (livraisonLoc != null)
                    {
                        // Avant keeps the target row's quantity from before the merge, so the
                        // notice shows the change on a delivery that was already printed.
                        if (livraison.Imprime && avant != qte)
                        {
                            livraisonLoc.Avant = livraisonLoc.QteLivree;
                            NotifLivraisonModifie(commande, livraison, livraisonLoc, dtlTransac, qte, detail);
                        }
                        if (data != null)
                        {
                            livraisonLoc.DetailCoupe = data.Notes;
                            livraisonLoc.Pieces = data.Pieces;
                        }

                        livraisonLoc.QteLivree += qte;
                        livraisonLoc.Update2(commande);

                        // The grid row for the target location gets qte added. The rows of the old
                        // location are then dropped, and rm stops the later grid update from
                        // adding another row.
                        VmLivraison vm = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction
                                                                                      && d.IdLocStock == locStck.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                        if (vm != null)
                            vm.QteExp += qte;

                        lstDetails.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == idLocStck && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                        rm = true;
                    }
                    else
                    {
                        livraisonLoc = new LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                        livraisonLoc.QteLivree = qte;
                        if (data != null)
                        {
                            livraisonLoc.DetailCoupe = data.Notes;
                            livraisonLoc.Pieces = data.Pieces;
                        }

                        // With no row at the target, the notice compares qte with the quantity
                        // shipped from the old location.
                        if (livraison.Imprime && avant != qte)
                        {
                            livraisonLoc.Avant = avant;
                            NotifLivraisonModifie(commande, livraison, livraisonLoc, dtlTransac, qte, detail);
                        }
                        livraisonLoc.Insert2(commande);
                    }
                    // Second notice about the change of location, from the selected row's old
                    // location name to the new one. data is non-null on this branch.
                    NotifLivraisonModifie(commande, livraison, livraisonLoc, dtlTransac, Entites.Localisation.GetLocalisationNomParId2(commande, locStck.idLocalisation), data.Localisation, detail);
                }
                else
                {
                    locStck.quantite += avant; // Défait l'ancienne quantité
                    locStck.quantite -= qte;

                    // Same location: the stock gets avant back and loses qte. Example: 5 before
                    // and qte 3 leaves the stock 2 higher.
                    if (livraison.Imprime && avant != qte)
                    {
                        livraisonLoc.Avant = livraisonLoc.QteLivree;
                        NotifLivraisonModifie(commande, livraison, livraisonLoc, dtlTransac, qte, detail);
                    }
                    if (data != null)
                    {
                        livraisonLoc.DetailCoupe = data.Notes;
                        livraisonLoc.Pieces = data.Pieces;
                    }

                    // Assigned, not added, because qte is the new total for this location.
                    livraisonLoc.QteLivree = qte;
                    livraisonLoc.Update2(commande);
                }
            }
            else
            {
                // First shipment of this line from this location. Notes and pieces come from the
                // selected row if there is one, else from the transaction line.
                livraisonLoc = new LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                livraisonLoc.QteLivree = qte;
                if (data != null)
                {
                    livraisonLoc.Pieces = data.Pieces;
                    livraisonLoc.DetailCoupe = data.Notes;
                }
                else
                {
                    livraisonLoc.Pieces = dtlTransac.Piece;
                    livraisonLoc.DetailCoupe = dtlTransac.Note;
                }

                if (livraison.Imprime)
                {
                    // For a printed delivery, Avant is the quantity already shipped for the whole
                    // line, read before this row is inserted.
                    livraisonLoc.Avant = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(commande, dtlTransac.IdLigneTransaction);
                    NotifLivraisonModifie(commande, livraison, livraisonLoc, dtlTransac, qte, detail);
                }
                livraisonLoc.Insert2(commande);
                insere = true;
                locStck.quantite -= qte;
            }

            // The stock is saved unless the location is the default type while inventory is not
            // managed.
            if (localisation.TypeDeLocalisation != Localisation.Type.parDefault || !Singleton.GetInstance.NonGestionInventaire)
            {
                LocalisationStock.Enregistrer2(commande, locStck, succId);
            }

            // Treats a missing shipped total as 0 so the arithmetic below works.
            if (dtlTransac.QteExpedie == null)
                dtlTransac.QteExpedie = 0;

            // Example: a shipped total of 10, avant 4 and qte 6 gives 10 - 4 + 6 = 12.
            dtlTransac.QteExpedie -= Convert.ToDecimal(avant); // S'assure de bien retirer l'ancienne quantité
            dtlTransac.QteExpedie += qte;

            dtlTransac.UpdateExpedie2(commande);

            // Gestion de la priorité
            Entites.Categories cat = Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParId(commande, prod.categorie);
            if (!prod.IgnorerReserve && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
            {
                decimal qtePriorite = qte;
                // avant 0 gives diff 0. Example: avant 5 and qte 3 gives diff -2, which gives 2
                // back to the priority. avant 5 and qte 8 releases 3. An equal nonzero avant
                // changes nothing.
                decimal diff = qte - (avant == 0 ? qte : avant);

                if (diff < 0)
                    RemettrePriorite(commande, dtlTransac, localisation, locStck.Id, Math.Abs(diff));
                else if (diff > 0 || avant == 0)
                {
                    // diff of 0 reaches here only with no previous quantity, which releases
                    // qtePriorite = qte.
                    if (diff > 0)
                        qtePriorite = diff;
                    SupprimerPriorite(commande, dtlTransac, localisation, locStck.Id, qtePriorite);
                }
            }

            // Only these two delivery types get processing records and the ready-to-bill check.
            if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous ||
                livraison.TypeDeLivraison == Livraisons.TypeLivraison.rammasseChezFournisseur)
            {
                // One processing record per delivery, line and branch. With none found, it is
                // created with qte for all three quantities, and one history entry is written for
                // each quantity.
                LivraisonsLocalisation.Traite traite = LivraisonsLocalisation.Traite.GetNonExp(commande, livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId);
                if (traite == null)
                {
                    traite = new LivraisonsLocalisation.Traite(livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId, 0);
                    traite.QteReelleExpedie = qte;
                    traite.QteReellePrepare = qte;
                    traite.QteReelleComplete = qte;
                    traite.DateExpedie = DateTime.Now;
                    traite.Insert2(commande);

                    LivraisonsLocalisation.Traite.SuiviTraite susv = new LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId, Auth.Usager.Id, DateTime.Now,
                                                                                     LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(qte));
                    susv.Insert2(commande);

                    LivraisonsLocalisation.Traite.SuiviTraite susv2 = new LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId, Auth.Usager.Id, DateTime.Now,
                                                                                 LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(qte));
                    susv2.Insert2(commande);

                    LivraisonsLocalisation.Traite.SuiviTraite susv3 = new LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId, Auth.Usager.Id, DateTime.Now,
                                                             LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(qte));
                    susv3.Insert2(commande);
                }
                else
                {
                    // Example: a processed quantity of 5, avant 5 and qte 7 each gain 2.
                    decimal qteExped = qte - avant;
                    decimal qtePrep = qte - avant;
                    decimal qteComp = qte - avant;
                    // Adds the change since the previous quantity to quantities already processed
                    // instead of replacing them. A zero change skips the three history entries
                    // below.
                    traite.QteReelleExpedie += qteExped;
                    traite.QteReellePrepare += qtePrep;
                    traite.QteReelleComplete += qteComp;
                    traite.DateExpedie = DateTime.Now;
                    traite.Update2(commande);

                    if (qtePrep != 0)
                    {
                        LivraisonsLocalisation.Traite.SuiviTraite prepare = new LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId, Auth.Usager.Id, DateTime.Now,
                                                                                     LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(qtePrep));
                        prepare.Insert2(commande);
                    }

                    if (qteExped != 0)
                    {
                        LivraisonsLocalisation.Traite.SuiviTraite expedie = new LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId, Auth.Usager.Id, DateTime.Now,
                                                                                         LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(qteExped));
                        expedie.Insert2(commande);
                    }

                    if (qteComp != 0)
                    {
                        LivraisonsLocalisation.Traite.SuiviTraite complete = new LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, dtlTransac.IdLigneTransaction, succId, Auth.Usager.Id, DateTime.Now,
                                                                 LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(qteComp));
                        complete.Insert2(commande);
                    }
                }

                // With the distributor module, the line's order status and shipping date are reset
                // when either one is set.
                if (Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    if (dtlTransac.StatutDeLaCommande != null || dtlTransac.DateExpedition != null)
                        Transaction.Detail.ResetStatutEtDateExpedition(commande, dtlTransac.IdLigneTransaction);
                }

                Transaction transTravail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);

                // The seller is notified only once: when the whole sale (bonDeVente) is shipped
                // for the active branch and no unprocessed ready-to-bill notice exists for that
                // reference.
                if (Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyShipped(commande, transTravail.IdTransaction, Singleton.GetInstance.SuccursaleActive) &&
                    transTravail.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente &&
                    !Singleton.GetInstance.GetDatabase2.GetNotification.ExistNonTraiteParNumReferenceEtTypeNotif(commande, transTravail.Reference.ToString(), Notification.TypeNotification.dossierPretAFacturer, transTravail.IdUsagerVendeur))
                {
                    var notif = new Notification();
                    notif.AUsager = transTravail.IdUsagerVendeur;

                    if (Langue.IsAnglais())
                        notif.Commentaire = "According to our information, everything has been shipped and the purchase agreement is ready to be billed unless change from your part";
                    else
                        notif.Commentaire = "Selon nos informations, tout a été expédié et le dossier est prêt à être facturé à moins de changement de votre part";

                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.numReference = transTravail.Reference.ToString();
                    notif.typeNotification = Notification.TypeNotification.dossierPretAFacturer;
                    notif.IdSuccursale = Auth.IdSuccursale;
                    notif.Insert2(commande);
                }
            }

            // insere is true only for a first shipment. Moves between locations and same-location
            // edits both take the modifier path.
            MouvementInv mvt;
            // Écrit la transaction dans le livre des inventaires
            if (insere)
            {
                // A new shipment records -qte. An edit records the quantity shipped before minus qte, the
                // signed change since the previous quantity. Example: 5 before, qte 3 gives +2 back
                // into inventory.
                mvt = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, livraison.Numero, string.Empty, Convert.ToDouble(qte) * -1,
                                                      MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.creer, succId, locStck.idLocalisation);
            }
            else
            {
                mvt = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, livraison.Numero, string.Empty, Convert.ToDouble(avant - qte),
                                                      MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.modifier, succId, locStck.idLocalisation);
            }

            // Mise à jour du suivi
            var scs = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraison, succId, dtlTransac.IdTransaction, commande);
            // The history keeps the new quantity, not the change.
            scs.ValeurModifie = qte;
            scs.Insert2(commande);

            // For a selected detail row, restant is its quantity before the grid update. The
            // formula at the end adds it back to the quantity still to deliver.
            decimal restant = 0;
            if (data != null && data.TypeDeLigne == VmLivraison.TypeLigne.detail)
                restant = data.QteExp.GetValueOrDefault();

            if (!rm)
            {
                // The selected detail row is updated in place to show the new location, quantity,
                // notes and pieces.
                if (data != null && data.TypeDeLigne == VmLivraison.TypeLigne.detail)
                {
                    data.IdLocStock = locStck.Id;
                    data.QteExp = qte;
                    data.QteALiv = 0;
                    data.Localisation = Entites.Localisation.GetLocalisationNomParId2(commande, locStck.idLocalisation);
                    data.Notes = livraisonLoc.DetailCoupe;
                    data.Pieces = livraisonLoc.Pieces;
                }
                else
                {
                    string codeMesure = string.Empty;

                    Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
                    if (mesure != null)
                        codeMesure = mesure.Code;

                    // Without a selected detail row, any rows for this line and location are
                    // replaced by one new row. Their summed quantity becomes restant.
                    VmLivraison nouv = new VmLivraison(dtlTransac.IdLigneTransaction, locStck.Id, dtlTransac.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0,
                                                      Convert.ToDecimal(qte), 0, Entites.Localisation.GetLocalisationNomParId2(commande, locStck.idLocalisation),
                                                      string.Empty, livraisonLoc.DetailCoupe, new DateTime(1, 1, 1), succId, VmLivraison.TypeLigne.detail, livraisonLoc.Pieces,
                                                      dtlTransac.IdFournisseur.HasValue ? dtlTransac.IdFournisseur.Value : 0, codeMesure, VmLivraison.Detaille.aucuneVentilation);
                    restant = lstDetails.FindAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.IdLocStock == locStck.Id &&
                                                                                   vm.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(q => q.QteExp.GetValueOrDefault());
                    lstDetails.RemoveAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.IdLocStock == locStck.Id && vm.TypeDeLigne == VmLivraison.TypeLigne.detail);
                    lstDetails.Add(nouv);
                }
            }

            // The header shows the total of all detail rows of the line after the update.
            detail.QteExp = lstDetails.FindAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(q => q.QteExp.GetValueOrDefault());
            // Example for a design-tool line: QteALiv 4, restant 2 and qte 5 gives 4 + 2 - 5 = 1.
            // Other lines use the sold quantity minus the shipped total stored above.
            if (detail.OutilConception)
                detail.QteALiv = detail.QteALiv.Value + restant - Convert.ToDecimal(qte);
            else
                detail.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

            // Sort de l'état en attente s'il y avait des horaires
            if (livraison.IdOccurence > 0)
            {
                // The status is compared with the id returned for installation number 1 and, on a
                // match, replaced with the one for number 2. Other statuses are left unchanged.
                var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, livraison.IdOccurence);
                if (occ != null && occ.Statut == Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                {
                    occ.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                    occ.UpdateStatut2(commande);
                    occ.UpdateStatutConnexe2(commande, livraison);

                    // ajout is set to true at the start and not reassigned, so the schedule detail
                    // takes the new status whenever one exists.
                    if (ajout)
                    {
                        Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occ.Id);
                        if (hd != null)
                        {
                            hd.IdStatut = occ.Statut;
                            hd.Update2(commande);
                        }
                    }

                    // Log dans l'historique des tâches
                    Entites.InstallationAssignation assign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, occ.IdAssignation);
                    Transaction trans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);
                    new Entites.SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, trans.Reference.ToString(), Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, assign.NoClient),
                                                 assign.IdUsagerVendeur, occ.IdFournService, occ.Statut, occ.Date, assign.TypeDAssignation, assign.IdSuccursale,
                                                 Entites.SuiviHoraire.Action.changementStatut, Entites.SuiviHoraire.Provenance.livraison);
                }
            }

            // Même traitement pour l'occurrence de livraison
            if (livraison.IdOccurenceLivraison > 0)
            {
                // Same steps as above, applied to the delivery's own occurrence, using the same
                // status ids.
                var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, livraison.IdOccurenceLivraison);
                if (occ != null && occ.Statut == Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                {
                    occ.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                    occ.UpdateStatut2(commande);
                    occ.UpdateStatutConnexe2(commande, livraison);

                    // The schedule detail of this occurrence follows the same rule as above.
                    if (ajout)
                    {
                        Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occ.Id);
                        if (hd != null)
                        {
                            hd.IdStatut = occ.Statut;
                            hd.Update2(commande);
                        }
                    }

                    // Log dans l'historique des tâches
                    Entites.InstallationAssignation assign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, occ.IdAssignation);
                    Transaction trans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);
                    new Entites.SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, trans.Reference.ToString(), Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, assign.NoClient),
                                                 assign.IdUsagerVendeur, occ.IdFournService, occ.Statut, occ.Date, assign.TypeDAssignation, assign.IdSuccursale,
                                                 Entites.SuiviHoraire.Action.changementStatut, Entites.SuiviHoraire.Provenance.livraison);
                }
            }
        }
        #endregion
    }
}
