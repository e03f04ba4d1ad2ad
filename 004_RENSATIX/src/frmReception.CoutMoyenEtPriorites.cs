/*
 * Records the inventory side of a reception on the reception form. It creates or updates the stock
 * row at the receiving location, writes the reception and per-location reception records, and
 * recomputes a product's weighted average cost. It also moves reservation priorities onto the
 * incoming order or transfer line and offsets quantities held in on-order locations. All reads and
 * writes go through the MySqlCommand the caller passes in. TraiterEnCommande takes the received
 * quantity by reference and leaves in it the part that on-order quantities did not absorb.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class frmReception : QRibbonForm
	{
        /// <summary>
        /// Creates or updates the stock row for idStock at idLocReception, then writes a Reception
        /// (reused when one exists for the same line, date and type) and a new ReceptionLoc holding
        /// qteLoc. Optionally prints or asks for a label. The quantity added to the stock row is
        /// qteEnCours, while the ReceptionLoc records qteLoc.
        /// </summary>
        private void CreerLocStockReceptionEtRecLoc(MySqlCommand commande, int idLocReception, int idStock, string no, int idLigne, decimal qteEnCours, Reception.TypeReception type, decimal qteLoc, bool lieAUnTransfert, double cout, double provision, DateTime dateReception, string lotTeinture,int idLigneTransaction = 0)
		{
            // The transaction detail is loaded only for a positive line id and is used only for
            // label printing.
            Transaction.Detail detail = null;
            if (idLigneTransaction > 0)
                detail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, idLigneTransaction);

            // Resolves the category through stock, then product, then the cached category list.
            Categories cat = Singleton.GetInstance.LstCategories2.Find((Categories c) => c.IdCategorie == Singleton.GetInstance.GetDatabase2.GetProduit.GetIdCategorieParProduit(commande, Singleton.GetInstance.GetDatabase2.GetProduit.GetIdProduitParIdStock(commande, idStock)));
            bool aucuneIncInv = false;
            // For serviceCommandee categories, no quantity is added to the stock row and no
            // automatic label is printed.
            if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                aucuneIncInv = true;

            //Création localisation stock

            LocalisationStock locStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, idLocReception, idStock);
            // Quantity before this reception; a new row counts as 0 for the stock-take update
            // below.
            decimal originalQuantite = 0m;
            if (locStock !=null)
                originalQuantite = locStock.quantite;
            // A missing stock row is always created. A non-transfer reception linked to a
            // transfer starts it at 0.
            if (locStock == null)
            {
                //cree un emplacement stock
                locStock = new LocalisationStock();
                locStock.idLocalisation = idLocReception;
                locStock.idStock = idStock;
                if (!aucuneIncInv && (type == Reception.TypeReception.transfert || !lieAUnTransfert))
                    locStock.quantite = qteEnCours;
                // The branch of the new row comes from the receiving localisation record.
                locStock.idSuccursale = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, idLocReception).IdSuccursale;
            }
            else if (!lieAUnTransfert)
            {
                if (!aucuneIncInv)
                    locStock.quantite += qteEnCours;
            }

            // Saved first so locStock.Id exists for UpdatePriseInv and for the label.
            LocalisationStock.Enregistrer2(commande, locStock, locStock.idSuccursale);
            // Runs for new rows and for rows that were at zero or negative. It uses the form's
            // date picker, not the dateReception argument.
            if (originalQuantite <= 0)
                LocalisationStock.UpdatePriseInv(commande, locStock.Id, dtpDateReception.Date);

            //Creation reception
            Reception rec = Singleton.GetInstance.GetDatabase2.GetReception.GetReceptionParIdLigneEtDate(commande, idLigne, dateReception, type);
            if (rec == null)
            {
                rec = new Reception(0, no, idLigne, idStock,type);
            }
            // Cost, date, transport fee and dye lot overwrite whatever the reused reception held.
            rec.Cout = cout;
            rec.Date = dateReception;
            rec.FraisTransport = provision;
            rec.LotTeinture = lotTeinture;
            // An id of 0 means the reception is new.
            if (rec.IdReception == 0)
            {
                rec.Insert(commande);
                // The id must be read back here because the ReceptionLoc below stores
                // rec.IdReception.
                rec.AttribuerIdApresCreation(commande);
            }
            else
                rec.Update(commande);

            // A new ReceptionLoc row is inserted on every call, even when the reception itself was
            // reused.
            ReceptionLoc recLoc = new ReceptionLoc(0, rec.IdReception, idLocReception);
            recLoc.Quantite = qteLoc;
            recLoc.Insert(commande);

            // Labels are handled only in automatic mode, for a positive quantity, outside
            // serviceCommandee categories.
            if (rdnAutomatique.Checked && qteEnCours > 0 && !aucuneIncInv)
            {
                // With both a printer and a model selected, the label prints directly; otherwise
                // the label form opens as a modal dialog.
                if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                {
                    // Any printing exception is caught and dropped, so the reception continues.
                    try
                    {
                        Methodes.ImprimerEtiquette(Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, idStock), locStock, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem, null, null, 0, null, null), (string)cmbImprimante.SelectedItem, detail,idLigneTransaction);

                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    frmEtiquette frmEtiquette = new frmEtiquette(Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, idStock), locStock, idLigneTransaction);
                    frmEtiquette.ShowDialog();
                }

            }


        }
        /// <summary>
        /// Replaces the product's average cost with the weighted average of the current inventory
        /// at the old cost and the received quantity at coutReception, then saves the product.
        /// </summary>
        private void CalculerCoutMoyen(MySqlCommand commande, int idProduit, decimal coutReception, decimal qteRecu)
        {
            GetDatabase.StructInventaire structInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(commande, idProduit, false);
            // Inventory counted for the average is on-hand plus on-order.
            decimal qteInv = structInv.enmain + structInv.encommande;
            decimal cF = 0;
            decimal cI = 0;
            Produit p = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, idProduit);
			
            // A negative inventory is treated as none. For example, -3 on hand gives the received
            // cost as the new average.
            if (qteInv < 0)
                qteInv = 0;

            cF = qteInv * Convert.ToDecimal(p.coutMoyen);
            cI = qteRecu * coutReception;

            double ancienCoutMoyen = p.coutMoyen;
            // Example: 10 in inventory at 5 gives cF 50, and 5 received at 8 gives cI 40, so the
            // average becomes 90 / 15 = 6.
            p.coutMoyen = (qteInv + qteRecu) != 0 ? Convert.ToDouble((cF + cI) / (qteInv + qteRecu)) : ancienCoutMoyen;

            // When total quantity is 0 the old average is kept. A non-finite result keeps the old
            // average.
            if (double.IsInfinity(p.coutMoyen))
            {
                p.coutMoyen = ancienCoutMoyen;
            }
            Produit.EnregistrerProduit2(commande, p);
        }
        /// <summary>
        /// Walks lstPriorite in list order and moves reserved quantity, up to qteEnCours, onto new
        /// priorities tied to the order line at the receiving branch. It logs tracking and notifies
        /// the seller for each priority it handles, then re-sequences the remaining priorities.
        /// </summary>
        private void PrioriserQuantiteEnInventaire(MySqlCommand commande, decimal qteEnCours, DetailCommande dtlComm, int idSuccReception, int idLocReception, List<Priorite> lstPriorite, Priorite.ReserveSur reserveSur)
        {
            foreach (Priorite p in lstPriorite)
            {

                Transaction.Detail lgntr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, p.IdLigneTransaction);
                Priorite newP;
                // Partial cover: the new priority takes all that is left and the old one keeps the
                // rest. Example: 5 received against priorities of 3 and 4 moves 3 (the old one is
                // deleted), then 2, leaving the second at 2.
                if (p.Quantite > qteEnCours)
                {
                    newP = new Priorite(0, p.IdLigneTransaction, idSuccReception, DateTime.Now, 0, qteEnCours, reserveSur);
                    newP.IdLigneCommande = dtlComm.idLigneCommande;
                    p.UpdateQte2(commande, p.Quantite - qteEnCours, false, 0);
                    qteEnCours = 0;
                }
                else
                {
                    // Full cover: the whole reserved quantity moves and the old priority is
                    // deleted.
                    newP = new Priorite(0, p.IdLigneTransaction, idSuccReception, DateTime.Now, 0, p.Quantite, reserveSur);
                    newP.IdLigneCommande = dtlComm.idLigneCommande;
                    qteEnCours -= p.Quantite;
                    p.Delete2(commande, false, 0);
                }
                // New priorities are inserted without an order; the ResequencerOrdre calls after
                // the loop rebuild it.
                newP.InsertSansOrdre2(commande, dtlComm.idStock, false, 0);

                // Non-order reservations log a positive order-received entry; order reservations
                // log a negative reception-destroyed entry. Both use p.Quantite.
                if (reserveSur != Priorite.ReserveSur.commande)
                {
                    SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, lgntr.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.commandeRecu, idSuccReception, lgntr.IdTransaction, commande);
                    suivi.ValeurModifie = p.Quantite;
                    suivi.Insert2(commande);
                }
                else
                {
                    SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, lgntr.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.receptionDetruite, idSuccReception, lgntr.IdTransaction, commande);
                    suivi.ValeurModifie = p.Quantite * -1;
                    suivi.Insert2(commande);
                }
                
                // The notification goes to the seller of the reserving transaction, under that
                // transaction's branch and reference.
                Transaction trans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, lgntr.IdTransaction);
                Notification n = new Notification();
                n.AGroupeUsager = Notification.GroupNotification.aucun;
                n.AUsager = trans.IdUsagerVendeur;
                // Element 1 of the product description array is used for English and element 0 for
                // French.
                if (Langue.IsAnglais())
                    n.Commentaire = string.Format("The product {0} has been received in the location : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[1], Localisation.GetLocalisationNomParId2(commande,idLocReception));
                else
                    n.Commentaire = string.Format("Le produit {0} a été reçu dans la localisation : {1}", Singleton.GetInstance.GetDatabase2.GetProduit.GetDescProduitParId(commande, dtlComm.idProduit)[0], Localisation.GetLocalisationNomParId2(commande, idLocReception));
                n.idLigneTransaction = lgntr.IdLigneTransaction;
                n.commentaireGlobal = string.Empty;
                n.Date = DateTime.Now;
                n.DeUsager = Auth.Usager.Id;
                n.numReference = trans.Reference.ToString();
                n.typeNotification = Notification.TypeNotification.recu;
                n.IdSuccursale = trans.IdSuccursale;
                n.Insert2(commande);

                // The check comes after processing, so with a non-empty list the first priority is
                // always handled even when qteEnCours starts at 0 (it gets a zero-quantity new
                // priority).
                if (qteEnCours <= 0)
                    break;
            }
            if (lstPriorite.Count > 0)
            {

                // Re-sequences the other reservation kind: inventory when reserveSur is not
                // inventory, order otherwise. It uses the order line's branch, not
                // idSuccReception.
                Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlComm.idStock, dtlComm.idSuccursale, (reserveSur != Priorite.ReserveSur.inventaire) ? Priorite.ReserveSur.inventaire : Priorite.ReserveSur.commande);
                Singleton.GetInstance.GetDatabase2.GetPriorite.RebalancerPrioriteCommandeDirecte(commande, dtlComm.idStock, dtlComm.idSuccursale);
            }
        }
        /// <summary>
        /// Transfer counterpart of the order method above. It works the same way, but new
        /// priorities carry the transfer line id, tracking uses the transfer-received action, and
        /// no notification is sent.
        /// </summary>
        private void PrioriserQuantiteEnInventaireReception(MySqlCommand commande, decimal qteEnCours, Transfert.Detail dtlTr, int idSuccReception, int idLocReception, List<Priorite> lstPriorite, Priorite.ReserveSur reserveSur)
        {
            foreach (Priorite p in lstPriorite)
            {

                Transaction.Detail lgntr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, p.IdLigneTransaction);
                Priorite newP;
                // Same split as the order version: the new priority takes min(p.Quantite,
                // qteEnCours) and the old one is reduced or deleted.
                if (p.Quantite > qteEnCours)
                {
                    newP = new Priorite(0, p.IdLigneTransaction, idSuccReception, DateTime.Now, 0, qteEnCours, reserveSur);
                    newP.IdLigneTransfert = dtlTr.IdDetail;
                    p.UpdateQte2(commande, p.Quantite - qteEnCours, false, 0);
                    qteEnCours = 0;
                }
                else
                {
                    newP = new Priorite(0, p.IdLigneTransaction, idSuccReception, DateTime.Now, 0, p.Quantite, reserveSur);
                    newP.IdLigneTransfert = dtlTr.IdDetail;
                    qteEnCours -= p.Quantite;
                    p.Delete2(commande, false, 0);
                }
                newP.InsertSansOrdre2(commande, dtlTr.Idstock, false, 0);

                // Transfer reservations log a negative reception-destroyed entry; others log a
                // positive transfer-received entry.
                if (reserveSur != Priorite.ReserveSur.transfert)
                {
                    SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, lgntr.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.transfertRecu, idSuccReception, lgntr.IdTransaction, commande);
                    suivi.ValeurModifie = p.Quantite;
                    suivi.Insert2(commande);
                }
                else
                {
                    SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, lgntr.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.receptionDetruite, idSuccReception, lgntr.IdTransaction, commande);
                    suivi.ValeurModifie = p.Quantite * -1;
                    suivi.Insert2(commande);
                }
                if (qteEnCours <= 0)
                    break;
            }
            if (lstPriorite.Count > 0)
            {
                // Always re-sequences inventory priorities at the destination branch, and order
                // priorities too when reserving on inventory.
                Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlTr.Idstock, dtlTr.IdSuccursaleDestination, Priorite.ReserveSur.inventaire);
                if (reserveSur == Priorite.ReserveSur.inventaire) Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlTr.Idstock, dtlTr.IdSuccursaleDestination, Priorite.ReserveSur.commande);
            }
        }
		/// <summary>
		/// Offsets the received quantity against on-order location stock and moves the matching
		/// delivery and original-priority rows to the receiving location. qteEnCours comes back
		/// reduced by what the on-order quantities absorbed.
		/// </summary>
		private void TraiterEnCommande(MySqlCommand commande, DetailCommande dtlComm, ref decimal qteEnCours, decimal totalRecu, int idSuccReception, int idLocReception)
		{
			// A positive SequenceBv links the order line to a transaction detail; otherwise the
			// branch's on-order location for the stock is used.
			if (dtlComm.SequenceBv > 0)
			{
                Transaction.Detail lgn = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtlComm.SequenceBv);
                if (lgn != null)
                {
                    // Quantity delivered from on-order for that transaction line; nothing is done
                    // when it is zero or less.
                    decimal qteBvDispo = Convert.ToDecimal(Singleton.GetInstance.GetDatabase2.GetReception.GetQuantiteLivreDansLocalisationEnCommandeParIdLigneTransac(commande, dtlComm.SequenceBv));
                    if (qteBvDispo > 0)
                    {
                        decimal qteBv = qteBvDispo;
                        // All on-order stock rows for this stock, across branches.
                        List<LocalisationStock> lstLocStockCommande = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocStockEnCommandeParIdStck(commande, dtlComm.idStock);
                        LocalisationStock locReception = lstLocStockCommande.Find(l => l.idSuccursale == idSuccReception);
                        if (locReception != null)
                        {
                            // Prioriser le BV de la réception pour qu'il soit remis en inventaire en premier
                            lstLocStockCommande.Remove(locReception);
                            lstLocStockCommande.Insert(0, locReception);
                        }

                        decimal oldQteEnCours = qteEnCours;//garde qte pour utiliser dans prioriteOriginal

                        // Each on-order row is raised by at most qteBv; qteBv itself is not
                        // reduced between rows.
                        foreach (LocalisationStock locStkCommande in lstLocStockCommande)
                        {
                            // Null or zero rows have nothing to offset.
                            if (locStkCommande == null || locStkCommande.quantite == 0)
                                continue;
                            // Received exceeds qteBv: qteBv is applied and the remainder is
                            // rounded to 5 decimals.
                            if (qteEnCours > qteBv)
                            {
                                qteEnCours = Math.Round(qteEnCours - qteBv, 5, MidpointRounding.AwayFromZero);
								locStkCommande.quantite += qteBv;
                                LocalisationStock.Enregistrer2(commande, locStkCommande, dtlComm.idSuccursale);
                            }
                            else
                            {
                                // Otherwise all of the received quantity is applied. Any surplus
                                // that lifts the row above zero goes back to qteEnCours and the
                                // row is set to 0. Example: row -3 with 5 received gives 2 back
                                // and a row of 0.
                                locStkCommande.quantite += qteEnCours;
                                qteEnCours = 0;
                                if (locStkCommande.quantite > 0)
                                {
                                    qteEnCours = locStkCommande.quantite;
                                    locStkCommande.quantite = 0;
                                }
                                LocalisationStock.Enregistrer2(commande, locStkCommande, dtlComm.idSuccursale);
                            }

                            // Delivery rows of this transaction line in this on-order row, oldest
                            // delivery id first. They move to the receiving location until
                            // oldQteEnCours, the full received quantity, is used up.
                            foreach (LivraisonsLocalisation liv in Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdDtlTransacEtIdLocStock(commande, dtlComm.SequenceBv, locStkCommande.Id).OrderBy(ll => ll.IdLivraison))
                            {

                                Localisation loc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, idLocReception);
                                // The target row is for the transaction line's stock at the
                                // receiving location; it is created at 0 when missing so it has an
                                // id.
                                LocalisationStock locStk = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, idLocReception, lgn.IdStock.Value);
                                if (locStk == null)
                                {
                                    locStk = new LocalisationStock(lgn.IdStock.Value, idLocReception, 0);
                                    LocalisationStock.Enregistrer2(commande, locStk, loc.IdSuccursale);
                                }
                                bool insert = false;
                                LivraisonsLocalisation livNew = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, liv.IdLivraison, liv.IdDetailTransaction, locStk.Id);

                                // Amount taken from this delivery, used below to shift the
                                // original-priority quantity.
                                decimal qteRetirer = Math.Min(liv.QteLivree, oldQteEnCours);


                                if (livNew == null)
                                {
                                    insert = true;
                                    livNew = new LivraisonsLocalisation(liv.IdLivraison, liv.IdDetailTransaction, locStk.Id);
                                }
                                // The delivery exceeds what remains: only the remainder moves,
                                // into a new or existing target row, and the source keeps the
                                // difference. Example: 8 delivered with 6 left moves 6, keeps 2,
                                // and leaves 0.
                                if (Convert.ToDecimal(liv.QteLivree) > oldQteEnCours)
                                {
                                    if (insert)
                                    {
                                        livNew.QteLivree = oldQteEnCours;
                                        livNew.Insert2(commande);
                                    }
                                    else
                                        livNew.UpdateQuantite(commande, livNew.QteLivree + oldQteEnCours);
                                    liv.UpdateQuantite(commande, liv.QteLivree - oldQteEnCours);
                                    oldQteEnCours = 0;
                                }
                                else
                                {
                                    // The whole delivery moves. With no target row the source row
                                    // is re-pointed to the receiving location; otherwise it is
                                    // merged into the target and deleted.
                                    if (insert)
                                        liv.UpdateIdLocStock(commande, locStk.Id);
                                    else
                                    {
                                        livNew.UpdateQuantite(commande, livNew.QteLivree + liv.QteLivree);
                                        liv.Delete2(commande);
                                    }
                                    oldQteEnCours -= Convert.ToDecimal(liv.QteLivree);
                                }

                                // The original-priority row at the on-order location shrinks by
                                // qteRetirer, or is deleted when fully covered.
                                PrioriteOriginal ligneOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, liv.IdLivraison, liv.IdDetailTransaction, locStkCommande.Id);
                                if (ligneOriginal != null)
                                {
                                    if (qteRetirer >= ligneOriginal.Quantite)
                                        ligneOriginal.Delete(commande);
                                    else
                                        ligneOriginal.UpdateQte(commande, ligneOriginal.Quantite - qteRetirer);
                                }

                                PrioriteOriginal newOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, liv.IdLivraison, liv.IdDetailTransaction, locStk.Id);
                                if (newOriginal == null)
                                {
                                    // The receiving-location copy inherits date, order,
                                    // reservation kind and order or transfer line from the old
                                    // row. Without an old row it uses now, order 1 and inventory.
                                    newOriginal = new PrioriteOriginal(0, liv.IdLivraison, liv.IdDetailTransaction, locStk.Id, loc.IdSuccursale, (ligneOriginal != null) ? ligneOriginal.Date : DateTime.Now, (ligneOriginal != null) ? ligneOriginal.Ordre : 1, qteRetirer, (ligneOriginal != null) ? ligneOriginal.QteReserveSur : Priorite.ReserveSur.inventaire);
                                    if (ligneOriginal != null)
                                    {
                                        newOriginal.IdLigneCommande = ligneOriginal.IdLigneCommande;
                                        newOriginal.IdLigneTransfert = ligneOriginal.IdLigneTransfert;
                                    }
                                    newOriginal.Insert2(commande);
                                }
                                else
                                    newOriginal.UpdateQte(commande, newOriginal.Quantite + qteRetirer);

                                // Stops reading deliveries once the full received quantity has
                                // been moved.
                                if (oldQteEnCours <= 0)
                                    break;
                            }

                            // Stops visiting on-order rows once nothing remains to offset.
                            if (qteEnCours <= 0)
                                break;
                        }
                     
                    }
                }
			}
			else
			{
                // On-order row of the order's branch for this stock.
                LocalisationStock locStkCommande = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnCommande(commande, dtlComm.idSuccursale), dtlComm.idStock);
                if (locStkCommande != null && locStkCommande.quantite != 0)
                {
                    List<LivraisonsLocalisation> lstLivLocBasCommande = new List<LivraisonsLocalisation>();
                    //ignorer reserve pour produit directe et 0 incidence inventaire
                    Produit prod = null;
                    Categories cat = null;
                    if (dtlComm.idProduit > 0)
                    {
                        prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlComm.idProduit);
                        if(prod != null)
                            cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    }
                    // Equivalent to ignoring the reserve, having no category, or having a category
                    // outside inventory management. Those cases take every delivery in the
                    // on-order row; other products take only the deliveries of this order line.
                    if (prod != null && (!(!prod.IgnorerReserve && cat != null) || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                        lstLivLocBasCommande = Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdLocStock(commande, locStkCommande.Id).OrderBy(ll => ll.IdLivraison).ToList();
                    else
                        lstLivLocBasCommande = Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdLigneCommande(commande, dtlComm.idLigneCommande, locStkCommande.Id).OrderBy(ll => ll.IdLivraison).ToList();


                    // Original received quantity, used to move delivery rows independently of the
                    // offset below.
                    decimal qteInit = qteEnCours;
                    // The offset is the on-order quantity's magnitude, capped by what the selected
                    // deliveries hold. Example: a row of -4 with deliveries summing 3 gives 3.
                    decimal qteInitBas = Math.Abs(locStkCommande.quantite);
                    decimal sumQLivreDispo = lstLivLocBasCommande.Sum(l => l.QteLivree);

                    if (qteInitBas > sumQLivreDispo)
                        qteInitBas = sumQLivreDispo;

                    if (qteInitBas > 0)
                    {
                        // Example: offset 3 with 5 received raises the row by 3 and leaves
                        // qteEnCours at 2. With 2 received, the row rises by 2 and qteEnCours
                        // becomes 0.
                        if (qteEnCours > qteInitBas)
                        {
                            qteEnCours = Math.Round(qteEnCours - qteInitBas, 5, MidpointRounding.AwayFromZero);
                            locStkCommande.quantite += qteInitBas;
                            LocalisationStock.Enregistrer2(commande, locStkCommande, dtlComm.idSuccursale);
                        }
                        else
                        {
                            locStkCommande.quantite += qteEnCours;
                            LocalisationStock.Enregistrer2(commande, locStkCommande, dtlComm.idSuccursale);
                            qteEnCours = 0;
                        }
                    }

                    // Moves deliveries, oldest first, to the receiving location until qteInit is
                    // used up. It uses the same split, re-point or merge rules as the order-line
                    // branch.
                    foreach (LivraisonsLocalisation bas in lstLivLocBasCommande)
                    {
                        // Deliveries whose transaction line no longer exists are skipped.
                        Transaction.Detail lgn = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, bas.IdDetailTransaction);
                        if (lgn == null)
                            continue;

                        Localisation loc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, idLocReception);
                        LocalisationStock locStk = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, idLocReception, lgn.IdStock.Value);
                        if (locStk == null)
                        {
                            locStk = new LocalisationStock(lgn.IdStock.Value, idLocReception, 0);
                            LocalisationStock.Enregistrer2(commande, locStk, loc.IdSuccursale);
                        }
                        bool insert = false;
                        LivraisonsLocalisation livNew = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, bas.IdLivraison, bas.IdDetailTransaction, locStk.Id);

                        // Portion of this delivery taken, used for the original-priority transfer
                        // below.
                        decimal qteRetirer = Math.Min(bas.QteLivree, qteInit);


                        if (livNew == null)
                        {
                            insert = true;
                            livNew = new LivraisonsLocalisation(bas.IdLivraison, bas.IdDetailTransaction, locStk.Id);
                        }
                        // Only part of the delivery fits: qteInit moves, the source keeps the
                        // rest, and qteInit drops to 0.
                        if (Convert.ToDecimal(bas.QteLivree) > qteInit)
                        {
                            if (insert)
                            {
                                livNew.QteLivree = qteInit;
                                livNew.Insert2(commande);
                            }
                            else
                                livNew.UpdateQuantite(commande, livNew.QteLivree + qteInit);
                            bas.UpdateQuantite(commande, bas.QteLivree - qteInit);
                            qteInit = 0;
                        }
                        else
                        {
                            // The whole delivery fits: it is re-pointed when no target row exists,
                            // otherwise merged and deleted.
                            if (insert)
                                bas.UpdateIdLocStock(commande, locStk.Id);
                            else
                            {
                                livNew.UpdateQuantite(commande, livNew.QteLivree + bas.QteLivree);
                                bas.Delete2(commande);
                            }
                            qteInit -= Convert.ToDecimal(bas.QteLivree);
                        }

                        // The original-priority row of the on-order location is reduced by the
                        // moved amount, or deleted once fully covered.
                        PrioriteOriginal ligneOriginalBas = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, bas.IdLivraison, bas.IdDetailTransaction, locStkCommande.Id);
                        if (ligneOriginalBas != null)
                        {
                            if (qteRetirer >= ligneOriginalBas.Quantite)
                                ligneOriginalBas.Delete(commande);
                            else
                                ligneOriginalBas.UpdateQte(commande, ligneOriginalBas.Quantite - qteRetirer);
                        }

                        PrioriteOriginal newOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, bas.IdLivraison, bas.IdDetailTransaction, locStk.Id);
                        if (newOriginal == null)
                        {
                            // The receiving-location copy inherits the old row's attributes, or
                            // defaults to now, order 1 and inventory.
                            newOriginal = new PrioriteOriginal(0, bas.IdLivraison, bas.IdDetailTransaction, locStk.Id, loc.IdSuccursale, (ligneOriginalBas != null) ? ligneOriginalBas.Date : DateTime.Now, (ligneOriginalBas != null) ? ligneOriginalBas.Ordre : 1, qteRetirer, (ligneOriginalBas != null) ? ligneOriginalBas.QteReserveSur : Priorite.ReserveSur.inventaire);
                            if (ligneOriginalBas != null)
                            {
                                newOriginal.IdLigneCommande = ligneOriginalBas.IdLigneCommande;
                                newOriginal.IdLigneTransfert = ligneOriginalBas.IdLigneTransfert;
                            }
                            newOriginal.Insert2(commande);
                        }
                        else
                            newOriginal.UpdateQte(commande, newOriginal.Quantite + qteRetirer);


                        // Stops after the delivery that used up the received quantity.
                        if (qteInit <= 0)
                            break;
                    }

                }
            }
		
		}
    }
}
