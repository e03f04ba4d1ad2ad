/*
 * Moves the quantity of one delivery line from its current location to the locations the user
 * picked, all in one MySQL transaction. Each selection either splits off part of the
 * delivery-location row or moves the whole remaining row. Both paths do the same things: make sure
 * the target stock row exists, move the stock, log an inventory movement, shift the priority to
 * the target and handle moves between branches. After the loop, an "enCommande" source has its
 * stock set to zero. Quantities that leave the branch or come from an order location then go to
 * ReajusterPriorite, one call per branch, before the commit.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX
{
    public partial class frmLivraisonTraite : QRibbonForm
    {
        /// <summary>
        /// Inside ChangerLocalisationLivraisons the parameter of the same name hides this field, so
        /// livraison.Numero there means the argument.
        /// </summary>
        private Livraisons livraison;
        public void ChangerLocalisationLivraisons(int idlivraison, int idstock, decimal qteMaximale, int idlignedetail, int idlocActuel, List<frmSelectionnerLocalisation.Selection> lst, MouvementInv.Provenance provenance, Livraisons livraison, string database = null, string address = null)
        {
            GetDatabase2 getdb = new GetDatabase2();
            // When database and address are left null, Connexion gets nulls for both.
            using (Connexion connexion = new Connexion(database, address))
            {
                connexion.MySqlCommande.Connection.Open();
                MySqlCommand cm = connexion.MySqlCommande;
                // This is the source stock row for this stock at the current location, and its Id
                // locates the delivery-location row being split or moved.
                LocalisationStock localt = getdb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cm, idlocActuel, idstock);
                decimal qteenCommande = 0;
                LivraisonsLocalisation livraisonloc = getdb.GetLivraison.GetLivraisonLoc(cm, idlivraison, idlignedetail, localt.Id);
                Localisation fromloc = getdb.GetLocalisation.GetLocalisation(cm, idlocActuel);
                // Every read and write below runs on cm inside this transaction, so the moves and
                // priority changes are committed together at the end. If an exception is thrown
                // before Commit, the transaction is disposed without being committed.
                using (var tran = cm.Connection.BeginTransaction())
                {
                    cm.Transaction = tran;
                    foreach (frmSelectionnerLocalisation.Selection l in lst)
                    {
                        // The source row is read again on each pass because DeplacerQuantiteStock
                        // in the previous pass changed its quantity.
                        localt = getdb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cm, idlocActuel, idstock); // mise a jour du local
                        Localisation toloc = getdb.GetLocalisation.GetLocalisation(cm, l.IdLocalisation);
                        // The selection splits the row only while its quantity is below what is
                        // still left to move. Example: qteMaximale 10 with selections 4 then 6
                        // means 4 < 10 splits here, qteMaximale drops to 6, and then 6 is not < 6,
                        // so the second selection takes the whole-row branch.
                        if (l.Quantite < qteMaximale) // divisé la qte
                        {
                            // The split part is taken off the source row first, and that row stays
                            // in place with the smaller quantity.
                            livraisonloc.QteLivree -= l.Quantite;
                            livraisonloc.UpdateQteLivree(cm);
                            LocalisationStock localest = getdb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cm, l.IdLocalisation, idstock);
                            // A target location that has never held this stock gets a new row with
                            // quantity 0, and DeplacerQuantiteStock then fills it.
                            if (localest == null)
                            {
                                localest = new LocalisationStock(idstock, l.IdLocalisation, 0);
                                localest.Insert(cm, l.IdSuccursale, database, address);
                            }
                            LivraisonsLocalisation liv = getdb.GetLivraison.GetLivraisonLoc(cm, idlivraison, idlignedetail, localest.Id);
                            if (liv == null)
                            {
                                // The new target row copies the cut detail, pieces and Avant
                                // values from the source row, so the split keeps the same line
                                // attributes.
                                liv = new LivraisonsLocalisation(idlivraison, idlignedetail, localest.Id);
                                liv.QteLivree = l.Quantite;
                                liv.DetailCoupe = livraisonloc.DetailCoupe;
                                liv.Pieces = livraisonloc.Pieces;
                                liv.Avant = livraisonloc.Avant;
                                liv.Insert2(cm);
                            }
                            else
                            {
                                liv.QteLivree += l.Quantite;
                                liv.UpdateQteLivree(cm);
                            }
                            // Moves l.Quantite of physical stock from the source location into
                            // localest.
                            getdb.GetLocalisationStock.DeplacerQuantiteStock(cm, localest, l.Quantite, localt.idLocalisation, true, Singleton.GetInstance.NonGestionInventaire);
                            MouvementInv mvt = new MouvementInv(cm, getdb.GetProduit.GetProduitParIdStck(cm, localt.idStock).id, localt.idStock, livraison.Numero, getdb.GetLocalisation.GetLocalisation(cm, localt.idLocalisation).Nom + " -> " + Methodes.DecimalToString(l.Quantite) + " -> " + getdb.GetLocalisation.GetLocalisation(cm, l.IdLocalisation).Nom, Convert.ToDouble(l.Quantite) * -1, provenance, MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, l.IdLocalisation);

                            // The priority tied to the source location is cut by the moved
                            // quantity. Example: a priority of 5 with 3 moved becomes 2, and with
                            // 5 or more moved it is deleted.
                            PrioriteOriginal prio = getdb.GetPrioriteOriginal.GetPriorite(cm, idlivraison, idlignedetail, localt.Id);
                            if (prio != null) // on dimimuee ou delete la priorite
                            {
                                if (l.Quantite >= prio.Quantite) // on delete la priorite si q piece etait pour tout le stock
                                {
                                    prio.Delete(cm);
                                }
                                else
                                {
                                    prio.UpdateQte(prio.Quantite - l.Quantite);
                                }
                            }
                            PrioriteOriginal prioloc = getdb.GetPrioriteOriginal.GetPriorite(cm, idlivraison, idlignedetail, localest.Id);
                            if (prioloc == null) // on augmente ou cree la priorite
                            {
                                // A new target priority inherits date, order and reserve type from
                                // the source priority if there was one. Otherwise it gets the
                                // current time, order 1 and reserve type 0, with l.Quantite as its
                                // quantity.
                                prioloc = new PrioriteOriginal(0, idlivraison, idlignedetail, localest.Id, toloc.IdSuccursale, prio != null ? prio.Date : DateTime.Now, prio != null ? prio.Ordre : 1, l.Quantite, (Priorite.ReserveSur)(prio != null ? (int)prio.QteReserveSur : 0));
                                if (prio != null)
                                {
                                    prioloc.IdLigneCommande = prio.IdLigneCommande;
                                    prioloc.IdLigneTransfert = prio.IdLigneTransfert;
                                }

                                prioloc.Insert2(cm);
                            }
                            else
                            {
                                prioloc.UpdateQte(cm, prioloc.Quantite + l.Quantite);
                            }
                            // qteMaximale tracks what remains of the row, which decides between
                            // split and whole move for the next selection and when the loop stops.
                            qteMaximale -= l.Quantite;
                            //si transfert externe il faut creer les transaction prelie qui vont en paire
                            if (fromloc.IdSuccursale != toloc.IdSuccursale)
                            {
                                GererLivraisonTraireDifferenteSuccursale(cm, fromloc, toloc, idlivraison, idlignedetail);
                            }
                        }
                        else
                        {
                            LocalisationStock localest = getdb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cm, l.IdLocalisation, idstock);
                            if (localest == null)
                            {
                                localest = new LocalisationStock(idstock, l.IdLocalisation, 0);
                                localest.Insert(cm, l.IdSuccursale, database, address);
                            }
                            LivraisonsLocalisation liv = getdb.GetLivraison.GetLivraisonLoc(cm, idlivraison, idlignedetail, localest.Id);
                            // If the target already has a row for this delivery line, the source
                            // row is deleted and its quantity is added to that row, so the two
                            // merge into one.
                            if (liv != null) //on delete et on additionne la qte a celle qui existe
                            {
                                livraisonloc.Delete2(cm);
                                liv.QteLivree += l.Quantite;
                                liv.UpdateQteLivree(cm);
                            }
                            else //sinon on update le id de stock avec le bon
                            {
                                // With no row at the target, the source row is simply moved over
                                // by pointing it at the target stock row.
                                livraisonloc.UpdateIdLocStock(cm, localest.Id);
                            }

                            getdb.GetLocalisationStock.DeplacerQuantiteStock(cm, localest, l.Quantite, localt.idLocalisation, true, Singleton.GetInstance.NonGestionInventaire);
                            MouvementInv mvt = new MouvementInv(cm, getdb.GetProduit.GetProduitParIdStck(cm, localt.idStock).id, localt.idStock, livraison.Numero, getdb.GetLocalisation.GetLocalisation(cm, localt.idLocalisation).Nom + " -> " + Methodes.DecimalToString(l.Quantite) + " -> " + getdb.GetLocalisation.GetLocalisation(cm, l.IdLocalisation).Nom, Convert.ToDouble(l.Quantite) * -1, provenance, MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, l.IdLocalisation);
                            // From here the whole-row branch repeats the split branch: log the
                            // movement, shrink or delete the source priority, create or grow the
                            // target priority, reduce qteMaximale, then handle a move to another
                            // branch.
                            PrioriteOriginal prio = getdb.GetPrioriteOriginal.GetPriorite(cm, idlivraison, idlignedetail, localt.Id);
                            if (prio != null) // on dimimuee ou delete la priorite
                            {
                                if (l.Quantite >= prio.Quantite)// on delete la priorite si q piece etait pour tout le stock
                                {
                                    prio.Delete(cm);
                                }
                                else
                                {
                                    prio.UpdateQte(prio.Quantite - l.Quantite);
                                }
                            }
                            PrioriteOriginal prioloc = getdb.GetPrioriteOriginal.GetPriorite(cm, idlivraison, idlignedetail, localest.Id);
                            if (prioloc == null) // on augmente ou cree la priorite
                            {
                                prioloc = new PrioriteOriginal(0, idlivraison, idlignedetail, localest.Id, toloc.IdSuccursale, prio != null ? prio.Date : DateTime.Now, prio != null ? prio.Ordre : 1, l.Quantite, (Priorite.ReserveSur)(prio != null ? (int)prio.QteReserveSur : 0));
                                if (prio != null)
                                {
                                    prioloc.IdLigneCommande = prio.IdLigneCommande;
                                    prioloc.IdLigneTransfert = prio.IdLigneTransfert;
                                }
                                prioloc.Insert2(cm);
                            }
                            else
                            {
                                prioloc.UpdateQte(prioloc.Quantite + l.Quantite);
                            }
                            qteMaximale -= l.Quantite;
                            if (fromloc.IdSuccursale != toloc.IdSuccursale)
                            {
                                GererLivraisonTraireDifferenteSuccursale(cm, fromloc, toloc, idlivraison, idlignedetail);
                            }
                        }
                        // Quantity counts as "on order" when it crosses branches or comes from an
                        // enCommande location, and only a positive total later triggers the
                        // priority readjustment.
                        if (fromloc.IdSuccursale != toloc.IdSuccursale || fromloc.TypeDeLocalisation == Localisation.Type.enCommande)
                        {
                            qteenCommande += l.Quantite;
                        }
                        // Once the full quantity has been placed, any remaining selections are
                        // skipped.
                        if (qteMaximale <= 0)
                        {
                            break;
                        }
                    }
                    // An enCommande source location is emptied after the moves: its stock row is
                    // reloaded and any positive quantity is set to 0. Its priorities are handled
                    // by the readjustment below.
                    if (fromloc.TypeDeLocalisation == Localisation.Type.enCommande)
                    {
                        localt = getdb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cm, idlocActuel, idstock);
                        if (localt.quantite > 0)
                        {
                            localt.quantite = 0;
                            localt.Update(cm, fromloc.IdSuccursale);
                        }// la priorite est gerer plus bas en cascade

                    }
                    if (qteenCommande > 0)
                    {
                        //regrouper par succursale
                        IEnumerable<IGrouping<int, frmSelectionnerLocalisation.Selection>> prios = lst.GroupBy(g => g.IdSuccursale);
                        Detail det = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cm, idlignedetail);
                        foreach (var group in prios)
                        {
                            // The total is the sum of every selection in lst for that branch,
                            // found by branch id again rather than taken from the group.
                            decimal qte = lst.FindAll(q => q.IdSuccursale == group.Key).Sum(q => q.Quantite);
                            // The readjustment runs for a branch with a positive total when the
                            // source is an order location, even one in the same branch, or when
                            // the branch differs from the source's branch.
                            if (qte > 0 && ((fromloc.TypeDeLocalisation == Localisation.Type.enCommande) || group.Key != fromloc.IdSuccursale))// cas de transfert en commande local 
                            {
                                // If the detail has no stock id, GetValueOrDefault passes 0.
                                ReajusterPriorite(cm, det.IdStock.GetValueOrDefault(), fromloc, qte, group.Key, idlignedetail);
                            }
                        }
                    }
                    // Commit comes only after the loop and the readjustments, so everything is
                    // saved together or not at all.
                    tran.Commit();
                }
                // The connection is closed here, after the transaction's using block has ended.
                connexion.MySqlCommande.Connection.Close();
            }
        }

    }
}
