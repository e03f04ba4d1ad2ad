using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmReception : QRibbonForm
    {
        /// <summary>
        /// Applies a receipt to the sales line or the pending reservations. When the order line is
        /// linked to a sale, that sale's reservations are rebuilt and its seller is notified.
        /// Otherwise on-order reservations for the stock are converted to inventory, up to
        /// qteEnCours. qteEnCours is passed by reference and reduced to what was used here.
        /// </summary>
        private void UpdatePrioriteEtCout(MySqlCommand commande, RENSATIX.Entites.DetailCommande dtlComm, RENSATIX.Entites.Produit prod, RENSATIX.Entites.Categories categorie, ref decimal qteEnCours, int idSuccReception, int idLocReception, decimal qteLoc)
        {
            // tr stays null when the order line is not linked to a sales line. In that case only
            // the direct-order or inventory path below can run.
            Entites.Transaction.Detail tr = null;
            if (dtlComm.SequenceBv > 0)
                tr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtlComm.SequenceBv);

            if (dtlComm.SequenceBv > 0 && tr != null)
            {
                Entites.Transaction t = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, tr.IdTransaction);

                tr.ProvisionTransport = Convert.ToDecimal(dtlComm.fraisTransport);
                tr.Cout = Convert.ToDecimal(dtlComm.cout);
                // Cost and freight from the order line are copied onto the linked sales line
                // before any reservation work.
                tr.Update2(commande);

                if (t.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                {
                    //Correctiion priorite par rapport au bdv
                    //Si produit a le droit a la réserve 
                    if (prod.IgnorerReserve == false && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        List<Entites.Transaction.Priorite> lstRes = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneCommandeEtIdLigneTransac(commande, dtlComm.idLigneCommande, tr.IdLigneTransaction);

                        //Quantite en Mrdv
                        Entites.GetDatabase.StructPriorite sp = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, tr.IdLigneTransaction);
                        // Quantity held on the sales line outside the reservations that came from
                        // this order line: every reservation type is added up, then the rows tied
                        // to this order line are subtracted. For example, 2 on hand + 5 on order +
                        // 0 in transfer + 1 unassigned, minus 5 reserved from this order line,
                        // gives 3.
                        decimal QteMrdv = sp.enmain + sp.encommande + sp.entransfert + sp.aucune - lstRes.Sum(p => p.Quantite);

                        //Quantie en BDV
                        decimal QteBdv = (tr.QteVendue.HasValue ? tr.QteVendue.Value : 0) - (tr.QteExpedie.HasValue ? tr.QteExpedie.Value : 0) - QteMrdv;

                        //limiter la réception au max BDV - priorité en MRDV
                        decimal qteLocTransfert = 0;
                        // The part received beyond what the sale still needs is not lost. It is
                        // handed to PrioriserQuantiteEnInventaire after the sale's own
                        // reservations are rebuilt. For example, receiving 10 against a need of 6
                        // keeps 6 here and passes 4 on.
                        if (qteEnCours > QteBdv)
                        {
                            qteLocTransfert = qteEnCours - QteBdv;
                            qteEnCours = QteBdv;
                        }

                        //Identifier le plus haut étage de la réserve
                        int hautEtage = 0;
                        try
                        {
                            // First() on an empty list throws InvalidOperationException, which is
                            // caught so hautEtage stays 0. A level of 0 later means no existing
                            // level exists, and the remaining order reservation is inserted
                            // without a level.
                            hautEtage = (from p in lstRes.OrderBy(p => p.Ordre) select p.Ordre).First();
                        }
                        catch (InvalidOperationException) { }

                        //Quantitre provenant d'une commande
                        decimal qteReservtot = lstRes.Sum(p => p.Quantite);

                        //supprimer les priorites
                        lstRes.ForEach(p => p.Delete2(commande, false, 0));

                        //Ajouter l'ajustement a l'inventaire
                        if (qteEnCours > 0 && tr.IdStock != null)
                        {
                            //Mettre dans l'inventaire
                            //ajout en haut de l'étage 1 toujours car c'est lui qui prime ici!
                            RENSATIX.Entites.Transaction.Priorite pInv = new RENSATIX.Entites.Transaction.Priorite(0, tr.IdLigneTransaction, idSuccReception, DateTime.Now, 0, qteEnCours, RENSATIX.Entites.Transaction.Priorite.ReserveSur.inventaire);
                            pInv.IdLigneCommande = dtlComm.idLigneCommande;
                            pInv.InsertSansOrdre2(commande, tr.IdStock.Value, false, t.Reference);

                            //Suivi de la transaction
                            SuiviTransaction.Detail det = new SuiviTransaction.Detail(DateTime.Now, tr.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.commandeRecu, idSuccReception, tr.IdTransaction, commande);
                            det.ValeurModifie = qteEnCours;
                            det.Insert2(commande);
                        }

                        //Mettre en commande directe
                        //Identifier la quantiter qui s'en va sur une commande
                        decimal qteReservCommande = qteReservtot - qteEnCours;

                        if (qteReservCommande > 0)
                        {
                            //Répartition des priorites restantes

                            //ajout en haut de l'étage 1 toujours car c'est lui qui prime ici!
                            //Le premier étage vaut 1 les suivants augmentent de 1 à chaque fois
                            RENSATIX.Entites.Transaction.Priorite pReservCmd = new RENSATIX.Entites.Transaction.Priorite(0, tr.IdLigneTransaction, dtlComm.idSuccursale, DateTime.Now, hautEtage, qteReservCommande, RENSATIX.Entites.Transaction.Priorite.ReserveSur.commande);
                            pReservCmd.IdLigneCommande = dtlComm.idLigneCommande;

                            //le hautetage est le plus haut étage dans la réserve
                            //s'il est à 0 cela veut dir que la commande direct sera la commande principal en commande direct
                            if (hautEtage <= 0)
                            {
                                // With no existing level, the order reservation is inserted
                                // without a level. Otherwise it takes hautEtage and is inserted
                                // with its level.
                                pReservCmd.InsertSansOrdre2(commande, tr.IdStock.Value, false, t.Reference);
                            }
                            else
                            {
                                pReservCmd.InsertAvecOrdre2(commande, false);
                            }
                        }

                        if (qteLocTransfert > 0)
                        {
                            PrioriserQuantiteEnInventaire(commande, qteLocTransfert, dtlComm, idSuccReception, idLocReception,
                                Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneCommande(commande, dtlComm.idLigneCommande, Entites.Transaction.Priorite.ReserveSur.commande),
                                Entites.Transaction.Priorite.ReserveSur.inventaire);
                        }
                    }

                    //Envoyer une notification au vendeur du BDV
                    RENSATIX.Entites.Notification n = new RENSATIX.Entites.Notification();
                    n.AGroupeUsager = Notification.GroupNotification.aucun;
                    n.AUsager = t.IdUsagerVendeur;

                    // Both the cumulative received quantity and the quantity typed on the form
                    // must reach the ordered quantity for the message to say "fully received". Any
                    // other case says "partially received".
                    if (dtlComm.qteRecu >= dtlComm.qteCommande && Methodes.champDecimal(txtQuantite.Text) >= dtlComm.qteCommande)
                    {
                        if (Langue.IsAnglais())
                        {
                            n.Commentaire = string.Format("The product {0} has been fully received in the location : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[1], Entites.Localisation.GetLocalisationNomParId2(commande, idLocReception));
                        }
                        else
                        {
                            n.Commentaire = string.Format("Le produit {0} a été entièrement reçu dans la localisation : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[0], Entites.Localisation.GetLocalisationNomParId2(commande, idLocReception));
                        }
                    }
                    else
                    {
                        if (Langue.IsAnglais())
                        {
                            n.Commentaire = string.Format("The product {0} has been partially received in the location : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[1], Entites.Localisation.GetLocalisationNomParId2(commande, idLocReception));
                        }
                        else
                        {
                            n.Commentaire = string.Format("Le produit {0} a été partiellement reçu dans la localisation : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[0], Entites.Localisation.GetLocalisationNomParId2(commande, idLocReception));
                        }
                    }

                    n.idLigneTransaction = tr.IdLigneTransaction;
                    n.commentaireGlobal = string.Empty;
                    n.Date = DateTime.Now;
                    n.DeUsager = Auth.Usager.Id;
                    n.numReference = t.Reference.ToString();
                    n.typeNotification = Notification.TypeNotification.recu;
                    n.IdSuccursale = t.IdSuccursale;
                    n.Insert2(commande);

                    // With the distributor module active, the same notification is inserted a
                    // second time for the customer-order group. AUsager is cleared so this copy
                    // targets the group, not the seller.
                    if (Singleton.GetInstance.GetModuleDistributeurActif)
                    {
                        n.AGroupeUsager = Notification.GroupNotification.commandeClient;
                        n.AUsager = 0;
                        n.Insert2(commande);

                    }
                }
            }
            else if (qteEnCours > 0)
            {
                //retirer pour la commande directe ou en inventaire

                if (prod.IgnorerReserve == false && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                {
                    //On retire les priorites en commence directe
                    List<Entites.Transaction.Priorite> lstPri = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteEnCommDirecte(commande, dtlComm.idStock, dtlComm.idSuccursale, Entites.Transaction.Priorite.ReserveSur.commande);

                    // These are reservations waiting on this stock at the ordering branch, not
                    // reservations of one particular sale.
                    foreach (Entites.Transaction.Priorite p in lstPri)
                    {
                        Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, p.IdLigneTransaction);

                        //Ajouter l'ajustement a l'inventaire
                        Entites.Transaction.Priorite pInv;

                        // Reservations are consumed in the order returned by
                        // GetPrioriteEnCommDirecte. A reservation larger than what remains is
                        // split: the received part moves to inventory, and the rest stays on order
                        // with its quantity reduced.
                        if (p.Quantite > qteEnCours)
                        {
                            //Mettre dans l'inventaire
                            //ajout en haut de l'étage 1 toujours car c'est lui qui prime ici!
                            pInv = new Entites.Transaction.Priorite(0, p.IdLigneTransaction, idSuccReception, DateTime.Now, 0, Convert.ToDecimal(qteEnCours), RENSATIX.Entites.Transaction.Priorite.ReserveSur.inventaire);
                            pInv.IdLigneCommande = dtlComm.idLigneCommande;

                            //correction de la priorité
                            p.UpdateQte2(commande, p.Quantite - qteEnCours, false, 0);
                            qteEnCours = 0;
                        }
                        else
                        {
                            pInv = new Entites.Transaction.Priorite(0, p.IdLigneTransaction, idSuccReception, DateTime.Now, 0, p.Quantite, RENSATIX.Entites.Transaction.Priorite.ReserveSur.inventaire);
                            pInv.IdLigneCommande = dtlComm.idLigneCommande;

                            // The whole reservation fits within what remains, so it moves entirely
                            // to inventory and the order row is deleted.
                            qteEnCours -= p.Quantite;

                            //supprimer 
                            p.Delete2(commande, false, 0);
                        }

                        pInv.InsertSansOrdre2(commande, dtlComm.idStock, false, 0);


                        //Suivi de la transaction
                        SuiviTransaction.Detail det = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.commandeRecu, idSuccReception, dtlTransac.IdTransaction, commande);
                        det.ValeurModifie = qteLoc;
                        det.Insert2(commande);


                        //Envoyer une notification pour la commande directe à l'acheteur et au vendeur de la BDV
                        Entites.Transaction t = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtlTransac.IdTransaction);


                        //Envoyer une notification au vendeur du BDV
                        RENSATIX.Entites.Notification n = new RENSATIX.Entites.Notification();
                        n.AGroupeUsager = Notification.GroupNotification.aucun;
                        n.AUsager = t.IdUsagerVendeur;

                        if (Langue.IsAnglais())
                        {
                            n.Commentaire = string.Format("The product {0} has been received in the location : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[1], Entites.Localisation.GetLocalisationNomParId2(commande, idLocReception));
                        }
                        else
                        {
                            n.Commentaire = string.Format("Le produit {0} a été reçu dans la localisation : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[0], Entites.Localisation.GetLocalisationNomParId2(commande, idLocReception));
                        }
                        n.idLigneTransaction = dtlTransac.IdLigneTransaction;
                        n.commentaireGlobal = string.Empty;
                        n.Date = DateTime.Now;
                        n.DeUsager = Auth.Usager.Id;
                        n.numReference = t.Reference.ToString();
                        n.typeNotification = Notification.TypeNotification.recu;
                        n.IdSuccursale = t.IdSuccursale;
                        n.Insert2(commande);

                        if (Singleton.GetInstance.GetModuleDistributeurActif)
                        {
                            n.AGroupeUsager = Notification.GroupNotification.commandeClient;
                            n.AUsager = 0;
                            n.Insert2(commande);

                        }

                        // The loop stops once the received quantity is used up. Reservations after
                        // this point keep waiting on the order.
                        if (qteEnCours <= 0)
                        {
                            break;
                        }

                    }

                    //Si c'était une commande directe alors il faut reclasser les priorités
                    if (lstPri.Count > 0)
                    {
                        //Séquencer les priorites
                        Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlComm.idStock, dtlComm.idSuccursale, Entites.Transaction.Priorite.ReserveSur.commande);

                        //Regrouper les commandes directes/Inv pour faciliter la prise des priorités
                        Singleton.GetInstance.GetDatabase2.GetPriorite.RebalancerPrioriteCommandeDirecte(commande, dtlComm.idStock, dtlComm.idSuccursale);
                    }
                }
            }
        }

        /// <summary>
        /// Moves received quantity out of the in-transit location and reassigns its delivery
        /// allocations to the receiving location. qteEnCours is reduced by what in-transit stock
        /// absorbs.
        /// </summary>
        private Entites.LocalisationStock TraiterLocStckEnTransfert(MySqlCommand commande, RENSATIX.Entites.Transfert.Detail dtlTr, RENSATIX.Entites.Stock stock, ref decimal qteEnCours, decimal totalRecu, int idSuccReception, int idLocReception)
        {
            decimal qteTrRecu;

            qteTrRecu = 0;

            // The in-transit row is read at the transfer's destination branch. All quantity
            // removed in this method comes off that row.
            Entites.LocalisationStock ls = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParType(commande, Entites.Localisation.Type.enTransfert, dtlTr.IdSuccursaleDestination).Id, stock.id);

            // A transfer linked to a sales line is handled through that line's deliveries.
            // Otherwise it is an inter-branch transfer and is handled in the else branch.
            if (dtlTr.IdLigneTransaction > 0)
            {
                //transfert associé à une transaction directement 
                //donc pas de transfert entre succursale

                //obtenir la quantite livre
                Entites.Transaction.Detail dtlTransaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtlTr.IdLigneTransaction);

                if (dtlTransaction != null)
                {
                    qteTrRecu = Convert.ToDecimal(Singleton.GetInstance.GetDatabase2.GetReception.GetQuantiteLivreParIdDtlTransacEnTransfert(commande, dtlTransaction.IdLigneTransaction));

                    // With nothing delivered from the in-transit location for this line, the
                    // received quantity only reduces the in-transit stock, in the else branch
                    // below.
                    if (qteTrRecu > 0)
                    {
                        // qteRecu keeps the full received quantity, before qteEnCours is reduced.
                        // It is the amount used to move delivery allocations to the receiving
                        // location.
                        decimal qteRecu = qteEnCours;

                        //On va toujours utilisé la quantite en transfert en priorité ici.
                        if (qteEnCours > qteTrRecu)
                        {
                            //quantite en cours est plus grosse que qteLivre 
                            //meaning if we want to keep the trace of the livraison by locStock
                            qteEnCours = Math.Round(qteEnCours - qteTrRecu, 5, MidpointRounding.AwayFromZero);

                            //enlever qteLivree de la locStock
                            //s'assurer que la qte est correcte de fois
                            ls.quantite -= qteEnCours;
                            // In-transit stock is clamped at zero so a receipt larger than what is
                            // recorded in transit cannot leave a negative quantity.
                            if (ls.quantite < 0) ls.quantite = 0;
                            Entites.LocalisationStock.Enregistrer2(commande, ls, ls.idSuccursale);
                        }
                        else
                        {
                            //quantite en cours est plus petite que la quantite en transfert
                            //on retire la quantite de la qte en transfert
                            ls.quantite -= qteEnCours;
                            if (ls.quantite < 0) ls.quantite = 0;
                            Entites.LocalisationStock.Enregistrer2(commande, ls, ls.idSuccursale);

                            //on mest la quantite a 0 puique inutile
                            qteEnCours = 0;
                        }

                        //gérer les transfert LocStock en fonction du type de livraison
                        //type de livraison a gerer : livraison + annule reception
                        var lisLivLoc = Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdDtlTransacEtIdLocStockTransfert(commande, dtlTransaction.IdLigneTransaction, ls.Id);

                        //meilleur approche
                        foreach (Entites.LivraisonsLocalisation llTr in lisLivLoc.OrderBy(ll => ll.IdLivraison))
                        {
                            //recuperer la locstock a utiliser
                            Entites.LocalisationStock locStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, idLocReception, dtlTransaction.IdStock.Value);
                            // The receiving location may not yet have a row for this stock. One is
                            // created with quantity 0 so the moved deliveries have a row to point
                            // to.
                            if (locStock == null)
                            {
                                locStock = new Entites.LocalisationStock(dtlTransaction.IdStock.Value, idLocReception, 0);
                                Entites.LocalisationStock.Enregistrer2(commande, locStock, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, idLocReception).IdSuccursale);
                            }

                            bool isNew = false;
                            Entites.LivraisonsLocalisation lLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, llTr.IdLivraison, llTr.IdDetailTransaction, locStock.Id);

                            // When the delivery already has an allocation at the receiving row,
                            // quantities are merged into it. Otherwise a new allocation is built
                            // and used only if it is needed.
                            if (lLoc == null)
                            {
                                isNew = true;
                                lLoc = new Entites.LivraisonsLocalisation(llTr.IdLivraison, llTr.IdDetailTransaction, locStock.Id);
                            }

                            //remettre la qte dans la bonne locStock
                            //on la met par priorite ou par date?
                            if (Convert.ToDecimal(llTr.QteLivree) > qteRecu)
                            {
                                //la quantité distribuer dans le transfert est plus grosse que quantité recu
                                //meaning fraction du steck pour la livraison
                                //donc on met dans la nouvelle locStock dest avec la quantite recu et update l'ancienne quantité par la différence

                                //set la quantite dest 
                                if (isNew)
                                {
                                    lLoc.QteLivree = qteRecu;
                                    lLoc.Insert2(commande);
                                }
                                else
                                    lLoc.UpdateQuantite(commande, lLoc.QteLivree + qteRecu);

                                //maj l'ancien livLocStock
                                llTr.UpdateQuantite(commande, llTr.QteLivree - qteRecu);

                                qteRecu = 0;
                            }
                            else
                            {
                                //la quantité distribuer est plus petite que quantité recu
                                //donc il faut déplacer les livraisons en entier et soustraire la qte pour les prochaines livLocStck

                                //l'ancien verra sa localisation modifié
                                if (isNew)
                                    llTr.UpdateIdLocStock(commande, locStock.Id);
                                else
                                {
                                    //supprimer
                                    //mettre la quantite de l'ancienne dans la nouvelle
                                    lLoc.UpdateQuantite(commande, lLoc.QteLivree + llTr.QteLivree);
                                    llTr.Delete2(commande);
                                }

                                //diminue la qte recu
                                qteRecu -= llTr.QteLivree;
                            }

                            // The loop stops once the received quantity is fully allocated. Later
                            // deliveries stay at the in-transit location.
                            if (qteRecu <= 0)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        //On enlève la quantité en transfert dans cette boucle!
                        //donc pas de livraison a ajusté car c'est tout en transfert
                        ls.quantite -= qteEnCours;
                        if (ls.quantite < 0) ls.quantite = 0;
                        Entites.LocalisationStock.Enregistrer2(commande, ls, ls.idSuccursale);
                    }
                }
            }
            else
            {
                //obligation pour ajuster les losStock dans les cas de BT
                //car il n'est pas lié a un détail de transaction
                List<Entites.LivraisonsLocalisation> lisLivLoc = new List<LivraisonsLocalisation>();

                Entites.Produit prod = null;
                Entites.Categories cat = null;
                //verifier si les droit a la reserve sont false
                if (dtlTr.Idstock > 0)
                {
                    prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParIdStck(commande, dtlTr.Idstock);
                    if (prod != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                }

                //le produit est non inventorié ou tout simplement que le produit est sans droit a la réserve
                if (prod != null && ((prod.IgnorerReserve == true || cat == null) || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    lisLivLoc = Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdLocStock(commande, ls.Id).OrderBy(ll => ll.IdLivraison).ToList();
                }
                else
                {
                    // Otherwise only deliveries tied to this transfer line at the in-transit row
                    // are moved.
                    lisLivLoc = Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdTransfertDtl(commande, dtlTr.IdDetail, ls.Id);
                }


                //Retirer la quantite pour réinjecter dans les livLocStck
                decimal qteRecu = qteEnCours;

                //On va toujours utilisé la quantite en transfert en priorité ici.
                decimal qteLivree = lisLivLoc.Sum(l => l.QteLivree);

                // Only the part beyond the delivered total is left in qteEnCours. For example, 10
                // received with 7 already delivered leaves 3.
                if (qteEnCours > qteLivree)
                {
                    //quantite en cours est plus grosse que qteLivre 
                    //meaning if we want to keep the trace of the livraison by locStock
                    qteEnCours = Math.Round((qteEnCours - qteLivree), 5, MidpointRounding.AwayFromZero);
                }
                else
                {
                    //quantite en cours est plus petite que la quantite en transfert
                    //on mest la quantite a 0 puique inutile
                    qteEnCours = 0;
                }

                //enlever qteLivree de la locStock
                //s'assurer que la qte est correcte de fois
                ls.quantite -= qteEnCours;

                // The in-transit quantity is clamped at zero and saved before the deliveries are
                // moved.
                if (ls.quantite < 0) ls.quantite = 0;
                Entites.LocalisationStock.Enregistrer2(commande, ls, ls.idSuccursale);

                //gérer les transfert LocStock en fonction du type de livraison
                //type de livraison a gerer : livraison + annule reception

                //meilleur approche
                foreach (Entites.LivraisonsLocalisation llTr in lisLivLoc)
                {
                    //recuperer la locstock a utiliser
                    Entites.Transaction.Detail dtlD = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, llTr.IdDetailTransaction);
                    // The receiving row is looked up by the stock of each delivery's sales line,
                    // not by the transfer's stock. Each delivery can therefore land on its own
                    // row.
                    Entites.LocalisationStock locStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, idLocReception, dtlD.IdStock.Value);
                    if (locStock == null)
                    {
                        locStock = new Entites.LocalisationStock(dtlD.IdStock.Value, idLocReception, 0);
                        Entites.LocalisationStock.Enregistrer2(commande, locStock, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, idLocReception).IdSuccursale);
                    }

                    bool isNew = false;
                    Entites.LivraisonsLocalisation lLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, llTr.IdLivraison, llTr.IdDetailTransaction, locStock.Id);

                    if (lLoc == null)
                    {
                        isNew = true;
                        lLoc = new Entites.LivraisonsLocalisation(llTr.IdLivraison, llTr.IdDetailTransaction, locStock.Id);
                    }

                    //remettre la qte dans la bonne locStock
                    //on la met par priorite ou par date?
                    if (Convert.ToDecimal(llTr.QteLivree) > qteRecu)
                    {
                        if (isNew)
                        {
                            lLoc.QteLivree = qteRecu;
                            lLoc.Insert2(commande);
                        }
                        else
                            lLoc.UpdateQuantite(commande, lLoc.QteLivree + qteRecu);

                        llTr.UpdateQuantite(commande, llTr.QteLivree - qteRecu);

                        qteRecu = 0;
                    }
                    else
                    {
                        // Repointing or merging keeps a single allocation per delivery at the
                        // receiving row.
                        if (isNew)
                            llTr.UpdateIdLocStock(commande, locStock.Id);
                        else
                        {
                            //supprimer
                            //mettre la quantite de l'ancienne dans la nouvelle
                            lLoc.UpdateQuantite(commande, lLoc.QteLivree + llTr.QteLivree);
                            llTr.Delete2(commande);
                        }

                        qteRecu -= llTr.QteLivree;
                    }

                    if (qteRecu <= 0)
                    {
                        break;
                    }
                }
            }

            // The in-transit row is returned with its updated quantity. qteEnCours, passed by
            // reference, holds what was not absorbed by in-transit stock.
            return ls;
        }
    }
}
