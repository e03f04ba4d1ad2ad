/*
 * Builds and reverses stock movements for the delivery/transfer form. The first method turns an
 * order-linked transaction line into automatic delivery rows placed at stock locations. The three
 * removal methods for delivered lines, and the two for transfer lines, undo a line in a fixed
 * sequence. Each puts quantities back into locations, lowers the shipped or transferred totals on
 * the matching header row in lstDetails or lstTransferts, deletes the link row, and writes an
 * inventory movement and a tracking entry. The transfer methods pass the same MySqlCommand to
 * every data call. All of them share the form's idLivraison, lblNumLivraison and lists.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Ajoute les lignes de livraison automatiques d'un détail qui fait partie d'une commande.
        /// </summary>
        public void GetDetailAutomatiqueServiceCommande(Entites.Transaction.Detail dtlTransac, VmLivraison dtl, ref List<VmLivraison> lstAAjouter)
        {
            // Lines that are not part of an order produce no rows, and lstAAjouter is left
            // untouched.
            if (!dtlTransac.FaitPartieDuneCommande())
                return;

            // The receptions decide the shape of the output: none gives one row at the branch's
            // "en commande" location, and one or more give one row per reception.
            List<ReceptionLoc> lstReceptions = ReceptionLoc.GetLstReceptionLocPourLivraisonParIdLigneTransac(dtlTransac.IdLigneTransaction);

            if (lstReceptions.Count == 0)
            {
                // Without receptions, the order detail supplies the branch; if no order detail
                // exists for the line, nothing is added.
                DetailCommande dtlCommande = DetailCommande.GetDtlCommParIdDtlTransac(dtlTransac.IdLigneTransaction, (string)null, (string)null);
                if (dtlCommande == null)
                    return;

                // Finds the "en commande" location of the order's branch so that the row can point
                // at a stock-location pair there.
                int idLocEnCommande = Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationEnCommande(dtlCommande.idSuccursale, null, null);
                LocalisationStock locStock = LocalisationStock.GetLocalisationStockParLocalisationetStock(idLocEnCommande, dtlTransac.IdStock.Value);
                // The row needs a real locStock.Id, so a missing stock/location pair is created
                // with zero quantity before the row is built.
                if (locStock == null)
                {
                    locStock = new LocalisationStock(dtlTransac.IdStock.Value, idLocEnCommande, decimal.Zero);
                    LocalisationStock.Enregistrer(locStock, dtlCommande.idSuccursale);
                }

                // A null sold or shipped quantity counts as zero. For example, sold 10 and shipped
                // 4 gives a remaining quantity of 6; a null sold and 4 shipped gives -4.
                decimal qteRestante = (dtlTransac.QteVendue ?? decimal.Zero) - (dtlTransac.QteExpedie ?? decimal.Zero);

                // The row reuses the caller's Ligne and UM and is a detail row without breakdown.
                // Its remaining quantity goes in the to-deliver slot, while the two delivered
                // values are zero.
                lstAAjouter.Add(new VmLivraison(dtlTransac.IdLigneTransaction, locStock.Id, dtl.Ligne, string.Empty, string.Empty, string.Empty,
                    decimal.Zero, decimal.Zero, qteRestante, Localisation.GetLocalisationNomParId(locStock.idLocalisation), string.Empty,
                    dtlTransac.Note, new DateTime(1, 1, 1), dtlCommande.idSuccursale, VmLivraison.TypeLigne.detail, dtlTransac.Piece,
                    dtlTransac.IdFournisseur ?? 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
            }
            else
            {
                // Each reception becomes its own row, so a line received into two locations yields
                // two rows.
                foreach (ReceptionLoc reception in lstReceptions)
                {
                    // Missing pairs are created at zero quantity and stored under the branch of
                    // the reception's location, not the branch of the form row.
                    LocalisationStock locStock = LocalisationStock.GetLocalisationStockParLocalisationetStock(reception.IdLocalisation, dtlTransac.IdStock.Value);
                    if (locStock == null)
                    {
                        Localisation localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(reception.IdLocalisation, null, null, 0, null, null);
                        locStock = new LocalisationStock(dtlTransac.IdStock.Value, reception.IdLocalisation, decimal.Zero);
                        LocalisationStock.Enregistrer(locStock, localisation.IdSuccursale);
                    }

                    // The quantity is the reception's quantity, converted to decimal. Unlike the
                    // no-reception case, the branch comes from dtl.Succursale.
                    lstAAjouter.Add(new VmLivraison(dtlTransac.IdLigneTransaction, locStock.Id, dtl.Ligne, string.Empty, string.Empty, string.Empty,
                        decimal.Zero, decimal.Zero, Convert.ToDecimal(reception.Quantite), Localisation.GetLocalisationNomParId(locStock.idLocalisation), string.Empty,
                        dtlTransac.Note, new DateTime(1, 1, 1), dtl.Succursale, VmLivraison.TypeLigne.detail, dtlTransac.Piece,
                        dtlTransac.IdFournisseur ?? 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
                }
            }
        }

        /// <summary>
        /// Retire une ligne livrée et remet la quantité en inventaire.
        /// </summary>
        private void SupprimerDtlLivre(Entites.Transaction.Detail dtlTransac, VmLivraison vmLiv)
        {
            // Both defaults stand when the stock-location row is not found: the branch stays 0,
            // and an empty Localisation is still passed to RemettrePriorite below.
            int idSuccursaleLoc = 0;
            Localisation localisation = new Localisation();
            LocalisationStock locStock = LocalisationStock.GetLocalisationStockParId(vmLiv.IdLocStock);

            if (locStock != null)
            {
                // The shipped quantity returns to the location it was taken from, before any move
                // to a reception location.
                locStock.quantite += vmLiv.QteExp.Value;
                localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation, null, null, 0, null, null);
                idSuccursaleLoc = localisation.IdSuccursale;

                // Une quantité retournée dans une localisation "en commande" est replacée là où elle a été reçue
                if (localisation.TypeDeLocalisation == Localisation.Type.enCommande && locStock.quantite > decimal.Zero)
                {
                    // When the line belongs to an order, the quantity goes to each location that
                    // received the line; otherwise it goes to the location of the product stock's
                    // last reception.
                    if (dtlTransac.FaitPartieDuneCommande())
                    {
                        // locStock.quantite is zeroed at the end of the first pass. The first
                        // reception therefore receives the whole quantity, and later receptions
                        // get zero added while still being saved.
                        foreach (ReceptionLoc reception in ReceptionLoc.GetLstReceptionLocPourLivraisonParIdLigneTransac(dtlTransac.IdLigneTransaction))
                        {
                            LocalisationStock locStockReception = LocalisationStock.GetLocalisationStockParLocalisationetStock(reception.IdLocalisation, dtlTransac.IdStock.Value);
                            Localisation locReception = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(reception.IdLocalisation, null, null, 0, null, null);
                            // If the reception location has no row for this stock, one is created
                            // that holds exactly the moved quantity.
                            if (locStockReception != null)
                                locStockReception.quantite += locStock.quantite;
                            else
                                locStockReception = new LocalisationStock(dtlTransac.IdStock.Value, reception.IdLocalisation, locStock.quantite);
                            LocalisationStock.Enregistrer(locStockReception, locReception.IdSuccursale);
                            locStock.quantite = decimal.Zero;
                        }
                    }
                    else
                    {
                        // If the stock has no reception at all, the quantity simply stays in the
                        // "en commande" location.
                        ReceptionLoc derniereReception = ReceptionLoc.GetDerniereReceptionLocParIdStck(dtlTransac.IdStock.Value);
                        if (derniereReception != null)
                        {
                            LocalisationStock locStockReception = LocalisationStock.GetLocalisationStockParLocalisationetStock(derniereReception.IdLocalisation, dtlTransac.IdStock.Value);
                            Localisation locReception = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(derniereReception.IdLocalisation, null, null, 0, null, null);
                            if (locStockReception != null)
                                locStockReception.quantite += locStock.quantite;
                            else
                                locStockReception = new LocalisationStock(dtlTransac.IdStock.Value, derniereReception.IdLocalisation, locStock.quantite);
                            LocalisationStock.Enregistrer(locStockReception, locReception.IdSuccursale);
                            locStock.quantite = decimal.Zero;
                        }
                    }
                }

                // Saved last, so a move to a reception location shows up here as a zero quantity
                // in the "en commande" row.
                LocalisationStock.Enregistrer(locStock, localisation.IdSuccursale);
            }

            // The transaction line's shipped total drops by the removed quantity; for example, 7
            // shipped minus 3 removed leaves 4.
            decimal qteRetiree = vmLiv.QteExp.Value;
            dtlTransac.QteExpedie = dtlTransac.QteExpedie.Value - qteRetiree;
            dtlTransac.UpdateExpedie(null, null);

            // Reservations are rebuilt only for products that do not ignore reserve. They use the
            // location found above, which may be the empty default.
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value, null, null, true, 0, null, null);
            if (!produit.IgnorerReserve)
                RemettrePriorite(dtlTransac, localisation, vmLiv.QteExp.Value);

            // The header row for this transaction line reflects the change on screen. For example,
            // header shipped 8 and to-deliver 2, minus a row of 3, become 5 and 5.
            VmLivraison entete = lstDetails.Find(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.entete);
            entete.QteExp -= vmLiv.QteExp;
            entete.QteALiv += vmLiv.QteExp;

            // Only a delivery already printed needs a change notice and a reprint flag.
            Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison, null, null);
            if (livraison.Imprime)
            {
                LivraisonsLocalisation livLoc = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(idLivraison, dtlTransac.IdLigneTransaction, vmLiv.IdLocStock, null, null);
                // Avant is read before the DeleteLivLoc call further down, so it is taken while
                // the delivery-location row still exists.
                livLoc.Avant = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac(dtlTransac.IdLigneTransaction, null, null);
                NotifLivraisonModifie(livraison, livLoc, dtlTransac, entete.QteExp.Value, entete);
                doitEtreReimprime = true;
            }

            // Removes the delivery-location row that ties this delivery, line and stock-location
            // together.
            LivraisonsLocalisation.DeleteLivLoc(idLivraison, dtlTransac.IdLigneTransaction, vmLiv.IdLocStock, (string)null, (string)null);

            // The movement uses the location's branch and location id. Both are 0 when the
            // stock-location row was not found.
            new MouvementInv(dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, Livraisons.GetNumeroParLivraison(idLivraison), string.Empty,
                Convert.ToDouble(vmLiv.QteExp), MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.detruire, idSuccursaleLoc,
                locStock != null ? locStock.idLocalisation : 0);

            // The tracking entry stores the removed quantity as ValeurModifie under the location's
            // branch.
            SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id,
                SuiviTransaction.ActionPosee.livraisonDetruite, idSuccursaleLoc, dtlTransac.IdTransaction);
            suivi.ValeurModifie = Convert.ToDecimal(vmLiv.QteExp);
            suivi.Insert();
        }

        /// <summary>
        /// Retire une ligne livrée d'un service ou d'une commande, sans toucher aux quantités en localisation.
        /// </summary>
        private void SupprimerDtlLivreServiceCommande(Entites.Transaction.Detail dtlTransac, VmLivraison vmLiv)
        {
            // Unlike SupprimerDtlLivre, no location quantity is changed here. The stock-location
            // row is read only to find the branch and location id for the movement and tracking
            // entry.
            int idSuccursaleLoc = 0;
            LocalisationStock locStock = LocalisationStock.GetLocalisationStockParId(vmLiv.IdLocStock);
            Localisation localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation, null, null, 0, null, null);
            // The branch stays 0 if the location lookup returns null.
            if (localisation != null)
                idSuccursaleLoc = localisation.IdSuccursale;

            decimal qteRetiree = vmLiv.QteExp.Value;
            // With nullable arithmetic, a null shipped total gives null, which ?? turns into 0.
            // Otherwise 5 shipped minus 2 removed stores 3.
            dtlTransac.QteExpedie = (dtlTransac.QteExpedie - qteRetiree) ?? decimal.Zero;
            dtlTransac.UpdateExpedie(null, null);

            // Same on-screen header adjustment as for regular lines: shipped goes down and
            // to-deliver goes up by the row's quantity.
            VmLivraison entete = lstDetails.Find(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.entete);
            entete.QteExp -= vmLiv.QteExp;
            entete.QteALiv += vmLiv.QteExp;

            // Drops the delivery-location link row. No reprint handling is done for this kind of
            // line.
            LivraisonsLocalisation.DeleteLivLoc(idLivraison, dtlTransac.IdLigneTransaction, vmLiv.IdLocStock, (string)null, (string)null);

            new MouvementInv(dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, Livraisons.GetNumeroParLivraison(idLivraison), string.Empty,
                Convert.ToDouble(vmLiv.QteExp), MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.detruire, idSuccursaleLoc,
                locStock.idLocalisation);

            // The tracking entry uses the same action and quantity as a regular delivered line.
            SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id,
                SuiviTransaction.ActionPosee.livraisonDetruite, idSuccursaleLoc, dtlTransac.IdTransaction);
            suivi.ValeurModifie = Convert.ToDecimal(vmLiv.QteExp);
            suivi.Insert();
        }

        /// <summary>
        /// Retire une ligne de transfert liée à un bon de vente.
        /// </summary>
        private void SupprimerDtlTransfertBv(MySqlCommand commande, Entites.Transaction.Detail dtlTransac, VmTransfert dtltrans)
        {
            // Every read and write below goes through the same commande, so they run on one
            // connection and whatever transaction it carries.
            Transfert.Detail dtlTransfert = Singleton.GetInstance.GetDatabase2.GetTransfert.GetDetailParId(commande, dtltrans.IdDtlTransfert);
            Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
            Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            Entites.Transaction transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtlTransac.IdTransaction);
            Transfert.Stock stockTransfert = null;
            int idStockDestination = dtlTransfert.Idstock;

            // For categories whose return generates a new stock, a transfer-stock record links the
            // line to the stock it replaced.
            if (categorie != null && categorie.RetourEnInv == Categories.Retour.genereStock)
                stockTransfert = Singleton.GetInstance.GetDatabase2.GetTransfert.GetStock(commande, dtlTransac.IdLigneTransaction);

            // The departure side is credited on the old stock when such a record exists; otherwise
            // on the line's current stock.
            int idStockDepart = stockTransfert != null ? stockTransfert.IdVieuxStock : dtlTransac.IdStock.Value;
            // The departure location gets the transferred quantity back. A missing row is created
            // holding exactly that quantity.
            LocalisationStock locDepart = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, dtlTransfert.IdLocalisationDepart, idStockDepart);
            if (locDepart != null)
                locDepart.quantite += Convert.ToDecimal(dtlTransfert.QteTransfere);
            else
                locDepart = new LocalisationStock(idStockDepart, dtlTransfert.IdLocalisationDepart, Convert.ToDecimal(dtlTransfert.QteTransfere));

            LocalisationStock locDestination = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, dtlTransfert.IdLocalisationDestination, idStockDestination);
            // The destination is reduced only when a row exists for the transfer's stock there.
            // For example, 4 transferred turns 10 at the destination into 6.
            if (locDestination != null)
                locDestination.quantite -= Convert.ToDecimal(dtlTransfert.QteTransfere);

            LocalisationStock.Enregistrer2(commande, locDepart, dtlTransfert.IdSuccursaleDepart);
            LocalisationStock.Enregistrer2(commande, locDestination, dtlTransfert.IdSuccursaleDestination);
            // The transfer detail is deleted after both location rows are written.
            dtlTransfert.Delete(commande);

            // Plus rien de transféré : on revient à l'ancien stock
            if (stockTransfert != null && Singleton.GetInstance.GetDatabase2.GetTransfert.GetTotalTransfereParIdLigneTransac(commande, dtltrans.IdLigneTransaction) <= decimal.Zero)
            {
                // The line goes back to its old stock. idStockDestination switches to the
                // generated stock so the destination movement below targets the stock that
                // actually sat there.
                dtlTransac.IdStock = stockTransfert.IdVieuxStock;
                idStockDestination = stockTransfert.IdStock;
                stockTransfert.Delete(commande);
                dtlTransac.UpdateStock2(commande);
            }

            // Reservations tied to this transfer line at the destination branch are removed before
            // an inventory reservation is recreated at the departure branch.
            dtlTransac.DeletePrioriteParIdLigneTransfert(commande, dtlTransfert.IdDetail, dtlTransfert.IdSuccursaleDestination);

            Entites.Transaction.Priorite priorite = null;
            // Only sales slips for products that do not ignore reserve get a new inventory
            // reservation. It covers the transferred quantity at the departure branch.
            if (!prod.IgnorerReserve && transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
            {
                priorite = new Entites.Transaction.Priorite(0, dtlTransac.IdLigneTransaction, dtlTransfert.IdSuccursaleDepart, DateTime.Now, 0,
                    Convert.ToDecimal(dtlTransfert.QteTransfere), Entites.Transaction.Priorite.ReserveSur.inventaire);
                priorite.InsertSansOrdre2(commande, dtlTransfert.Idstock, true, transaction.Reference);
            }

            // The header row for this line shows the quantity as untransferred again: 4
            // transferred moves 4 from QteTransfere to QteATransferer.
            VmTransfert entete = lstTransferts.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VmTransfert.TypeLigne.entete);
            entete.QteTransfere -= Convert.ToDecimal(dtlTransfert.QteTransfere);
            entete.QteATransferer += Convert.ToDecimal(dtlTransfert.QteTransfere);

            // priorite is only built under this same condition above, so the header's list
            // receives the reservation just inserted.
            if (!prod.IgnorerReserve && transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
            {
                if (entete.LstPriorite == null)
                    entete.LstPriorite = new List<Entites.Transaction.Priorite>();
                if (priorite != null)
                    entete.LstPriorite.Add(priorite);
            }

            // Any ignore-reserve record for the line is moved to the departure branch, where the
            // quantity now sits.
            Entites.Transaction.Detail.IgnorerReserve reserve = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(commande, dtlTransac.IdLigneTransaction);
            if (reserve != null)
                reserve.UpdateSuccursale2(commande, dtlTransfert.IdSuccursaleDepart, null, null);

            // For stock-generating categories, the header label shows the number of the line's
            // current stock, which may just have reverted to the old one.
            if (categorie != null && categorie.RetourEnInv == Categories.Retour.genereStock)
                entete.Produit = Singleton.GetInstance.GetDatabase2.GetStock.GetNumeroParId(commande, dtlTransac.IdStock.Value).ToString();

            // idLivraison is used here as the transfer's id to look up its number.
            string numTransfert = Singleton.GetInstance.GetDatabase2.GetTransfert.GetNumeroParId(commande, idLivraison);

            // Two movements mirror the reversal: plus the quantity at the departure side, and
            // minus it at the destination side on idStockDestination.
            new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, numTransfert, string.Empty, (double)dtlTransfert.QteTransfere,
                MouvementInv.Provenance.transfert, MouvementInv.ActionPosee.detruire, dtlTransfert.IdSuccursaleDepart, dtlTransfert.IdLocalisationDepart, (CommandeContext)null);
            new MouvementInv(commande, dtlTransac.IdProduit.Value, idStockDestination, numTransfert, string.Empty, (double)-dtlTransfert.QteTransfere,
                MouvementInv.Provenance.transfert, MouvementInv.ActionPosee.detruire, dtlTransfert.IdSuccursaleDestination, dtlTransfert.IdLocalisationDestination, (CommandeContext)null);

            // Logged under the destination branch with the transferred quantity as the changed
            // value.
            SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id,
                SuiviTransaction.ActionPosee.transfertDetruit, dtlTransfert.IdSuccursaleDestination, dtlTransac.IdTransaction, commande);
            suivi.ValeurModifie = Convert.ToDecimal(dtlTransfert.QteTransfere);
            suivi.Insert2(commande);

            // The line's seller is notified in the user's language, using the on-screen number and
            // the line description.
            Notification notification = new Notification();
            notification.AGroupeUsager = default(Notification.GroupNotification);
            notification.AUsager = transaction.IdUsagerVendeur;
            if (Langue.IsAnglais())
                notification.Commentaire = string.Format("Product removed from transfer {0} : {1}", lblNumLivraison.Text, dtlTransac.Description);
            else
                notification.Commentaire = string.Format("Produit retiré du transfert {0} : {1}", lblNumLivraison.Text, dtlTransac.Description);
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
            notification.numReference = transaction.Reference.ToString();
            notification.typeNotification = Notification.TypeNotification.transfertAnnule;
            notification.IdSuccursale = transaction.IdSuccursale;
            notification.Insert2(commande);
        }

        /// <summary>
        /// Retire une ligne de transfert direct et replace les réservations sur l'inventaire.
        /// </summary>
        private void SupprimerDtlTransfertDirect(MySqlCommand commande, VmTransfert dtltrans)
        {
            Transfert.Detail dtlTransfert = Singleton.GetInstance.GetDatabase2.GetTransfert.GetDetailParId(commande, dtltrans.IdDtlTransfert);
            // Without a direct-transfer stock record, departure and destination both use the
            // transfer's own stock.
            int idStockDestination = dtlTransfert.Idstock;
            int idStockDepart = dtlTransfert.Idstock;
            Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtltrans.IdProduit);
            Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

            // For stock-generating categories, a direct-transfer stock record swaps in the old
            // stock at departure and the generated stock at destination, and that record is then
            // deleted.
            if (categorie != null && categorie.RetourEnInv == Categories.Retour.genereStock)
            {
                Transfert.StockDirect stockDirect = Singleton.GetInstance.GetDatabase2.GetTransfert.GetStockDirect(commande, dtlTransfert.IdDetail);
                if (stockDirect != null)
                {
                    idStockDepart = stockDirect.IdVieuxStock;
                    idStockDestination = stockDirect.IdStock;
                    stockDirect.Delete(commande);
                }
            }

            // Same location reversal as for sales-slip transfers: the departure side is credited,
            // or a new row is created, and an existing destination row is debited.
            LocalisationStock locDepart = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, dtlTransfert.IdLocalisationDepart, idStockDepart);
            if (locDepart != null)
                locDepart.quantite += Convert.ToDecimal(dtlTransfert.QteTransfere);
            else
                locDepart = new LocalisationStock(idStockDepart, dtlTransfert.IdLocalisationDepart, Convert.ToDecimal(dtlTransfert.QteTransfere));

            LocalisationStock locDestination = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, dtlTransfert.IdLocalisationDestination, idStockDestination);
            if (locDestination != null)
                locDestination.quantite -= Convert.ToDecimal(dtlTransfert.QteTransfere);

            LocalisationStock.Enregistrer2(commande, locDepart, dtlTransfert.IdSuccursaleDepart);
            LocalisationStock.Enregistrer2(commande, locDestination, dtlTransfert.IdSuccursaleDestination);
            dtlTransfert.Delete(commande);

            // Each reservation made on this transfer line is moved back onto inventory: it is
            // deleted, then recreated at the departure branch with the same quantity and stock.
            List<Entites.Transaction.Priorite> lstPriorites = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransfert(commande, dtlTransfert.IdDetail, Entites.Transaction.Priorite.ReserveSur.transfert);
            foreach (Entites.Transaction.Priorite priorite in lstPriorites)
            {
                // Each reservation gets its own transaction line and transaction for its tracking
                // entry and seller notification. Several sales can therefore be notified for one
                // transfer line.
                Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, priorite.IdLigneTransaction);
                Entites.Transaction transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtlTransac.IdTransaction);

                priorite.Delete2(commande, true, transaction.Reference);

                Entites.Transaction.Priorite nouvellePriorite = new Entites.Transaction.Priorite(0, priorite.IdLigneTransaction, dtlTransfert.IdSuccursaleDepart, DateTime.Now, 0,
                    priorite.Quantite, Entites.Transaction.Priorite.ReserveSur.inventaire);
                nouvellePriorite.InsertSansOrdre2(commande, priorite.IdStock, true, transaction.Reference);

                SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id,
                    SuiviTransaction.ActionPosee.transfertDetruit, dtlTransfert.IdSuccursaleDestination, dtlTransac.IdTransaction, commande);
                suivi.ValeurModifie = priorite.Quantite;
                suivi.Insert2(commande);

                Notification notification = new Notification();
                notification.AGroupeUsager = default(Notification.GroupNotification);
                notification.AUsager = transaction.IdUsagerVendeur;
                if (Langue.IsAnglais())
                    notification.Commentaire = string.Format("Product removed from transfer {0} : {1}", lblNumLivraison.Text, dtlTransac.Description);
                else
                    notification.Commentaire = string.Format("Produit retiré du transfert {0} : {1}", lblNumLivraison.Text, dtlTransac.Description);
                notification.commentaireGlobal = string.Empty;
                notification.Date = DateTime.Now;
                notification.DeUsager = Auth.Usager.Id;
                notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
                notification.numReference = transaction.Reference.ToString();
                notification.typeNotification = Notification.TypeNotification.transfertAnnule;
                notification.IdSuccursale = transaction.IdSuccursale;
                notification.Insert2(commande);
            }

            // Inventory reservations for the transfer's stock at the destination branch are
            // renumbered after the deletions and insertions.
            Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlTransfert.Idstock, dtlTransfert.IdSuccursaleDestination, Entites.Transaction.Priorite.ReserveSur.inventaire);

            string numTransfert = Singleton.GetInstance.GetDatabase2.GetTransfert.GetNumeroParId(commande, idLivraison);

            // Mirrored movements as above, using idStockDepart and idStockDestination as adjusted
            // for direct-transfer stocks.
            new MouvementInv(commande, dtltrans.IdProduit, idStockDepart, numTransfert, string.Empty, (double)dtlTransfert.QteTransfere,
                MouvementInv.Provenance.transfert, MouvementInv.ActionPosee.detruire, dtlTransfert.IdSuccursaleDepart, dtlTransfert.IdLocalisationDepart, (CommandeContext)null);
            new MouvementInv(commande, dtltrans.IdProduit, idStockDestination, numTransfert, string.Empty, (double)-dtlTransfert.QteTransfere,
                MouvementInv.Provenance.transfert, MouvementInv.ActionPosee.detruire, dtlTransfert.IdSuccursaleDestination, dtlTransfert.IdLocalisationDestination, (CommandeContext)null);
        }
    }
}
