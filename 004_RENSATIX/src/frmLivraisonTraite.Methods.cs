/*
 * Records which user prepared, shipped and completed a delivery, reloads the form from the
 * database, marks undelivered lines and a waiting flag, and rebalances stock reservations after a
 * location change. EnregistrerInformationLivraison and ReajusterPriorite do all their reads and
 * writes through the MySqlCommand they receive, using GetDatabase2. ReloadForm reads through
 * GetDatabase without a command. The methods share form state: livraison, informationLivraison,
 * lstLigneTransaction and the qtePrepareeModifie and qteExpedieModifie flags, which are set
 * elsewhere in the form and must be current before a save. ReajusterPriorite trims inventory
 * reservations that exceed the stock on hand, then either re-creates a reservation for the
 * remainder or sends a shortage notification.
 */
using ControlesRensatix;
using MySqlConnector;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using System;
using System.Linq;
using System.Windows.Forms;
using Localisation = RENSATIX.Entites.Localisation;
using Notification = RENSATIX.Entites.Notification;
using Produit = RENSATIX.Entites.Produit;

namespace RENSATIX
{
    public partial class frmLivraisonTraite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Fonction

        /// <summary>
        /// Rewrites the preparation, shipping and completion stamps of the current delivery to
        /// match the status of livencours. The record is created with Insert2 when none exists and
        /// updated with Update2 otherwise. idusager defaults to the logged-in user.
        /// </summary>
        private void EnregistrerInformationLivraison(MySqlCommand commande, Livraisons livencours, int idusager = 0)
        {
            // A caller passing 0, or passing nothing, stamps the record with the current user.
            if (idusager == 0) idusager = Auth.Usager.Id;
            // The record is reloaded inside the command for the id of the form's livraison field,
            // not of livencours, so the two must refer to the same delivery.
            informationLivraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(commande, livraison.IdLivraison);

            // Statuses are matched by their Numero in LstStatutInstallation, compared through
            // their Id. Numero 3 or 8 leaves only the preparation stamp possibly set.
            if (livencours.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id || livencours.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id)
            {
                if (informationLivraison == null)
                {
                    // A new record gets the user and the current time in the last pair of
                    // constructor arguments and empty values in the other two pairs.
                    informationLivraison = new Livraisons.Information(livraison.IdLivraison, 0, null, 0, null, idusager, DateTime.Now);
                    // When the prepared quantities were not edited, the preparation user and date
                    // are cleared before the insert.
                    if (!qtePrepareeModifie)
                    {
                        informationLivraison.IdUsagerPreparation = 0;
                        informationLivraison.DatePreparation = null;
                    }
                    informationLivraison.Insert2(commande);
                }
                else
                {
                    // Moving back to this status wipes any earlier shipping and completion stamps,
                    // so a later status change re-stamps them.
                    informationLivraison.IdUsagerExpedie = 0;
                    informationLivraison.DateExpedie = null;
                    informationLivraison.IdUsagerComplete = 0;
                    informationLivraison.DateComplete = null;

                    // The preparation stamp is only overwritten when prepared quantities were
                    // edited. Otherwise the existing stamp is kept.
                    if (qtePrepareeModifie)
                    {
                        informationLivraison.IdUsagerPreparation = idusager;
                        informationLivraison.DatePreparation = DateTime.Now;
                    }

                    informationLivraison.Update2(commande);
                }
            }
            else if (livencours.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id || livencours.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)
            {
                // Numero 4 or 7: a new record is built with the user and time in the first pair of
                // constructor arguments.
                if (informationLivraison == null)
                {
                    informationLivraison = new Livraisons.Information(livraison.IdLivraison, idusager, DateTime.Now, 0, null, 0, null);
                    // The preparation stamp is set only if quantities were edited and at least one
                    // header line has a real prepared quantity above zero.
                    if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
                    {
                        informationLivraison.IdUsagerPreparation = idusager;
                        informationLivraison.DatePreparation = DateTime.Now;
                    }

                    // Without edited shipped quantities, the shipping user and date are left empty
                    // on insert.
                    if (!qteExpedieModifie)
                    {
                        informationLivraison.IdUsagerExpedie = 0;
                        informationLivraison.DateExpedie = null;
                    }
                    informationLivraison.Insert2(commande);
                }
                else
                {
                    // An existing shipping stamp is replaced only when shipped quantities changed.
                    // The completion stamp is always cleared at this status.
                    if (qteExpedieModifie)
                    {
                        informationLivraison.IdUsagerExpedie = idusager;
                        informationLivraison.DateExpedie = DateTime.Now;
                    }

                    informationLivraison.IdUsagerComplete = 0;
                    informationLivraison.DateComplete = null;

                    // There are three outcomes. Edited quantities with a prepared header line
                    // re-stamp preparation. No header line with a prepared quantity clears the
                    // stamp. Any other case leaves it unchanged. For example, if
                    // qtePrepareeModifie is false and one header line has 2 prepared, the old
                    // stamp stays.
                    if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
                    {
                        informationLivraison.IdUsagerPreparation = idusager;
                        informationLivraison.DatePreparation = DateTime.Now;
                    }
                    else if (lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count == 0)
                    {
                        informationLivraison.IdUsagerPreparation = 0;
                        informationLivraison.DatePreparation = null;
                    }

                    informationLivraison.Update2(commande);
                }
            }
            else if (livencours.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id || livencours.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id)
            {
                // Numero 9 or 10: a new record carries the user and time in the middle pair of
                // constructor arguments. Preparation and shipping are stamped under the same
                // conditions as above.
                if (informationLivraison == null)
                {
                    informationLivraison = new Livraisons.Information(livraison.IdLivraison, 0, null, idusager, DateTime.Now, 0, null);
                    if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
                    {
                        informationLivraison.IdUsagerPreparation = idusager;
                        informationLivraison.DatePreparation = DateTime.Now;
                    }

                    if (qteExpedieModifie)
                    {
                        informationLivraison.IdUsagerExpedie = idusager;
                        informationLivraison.DateExpedie = DateTime.Now;
                    }
                    informationLivraison.Insert2(commande);
                }
                else
                {
                    // An existing record always gets a fresh completion stamp here, even if one
                    // was already present.
                    informationLivraison.IdUsagerComplete = idusager;
                    informationLivraison.DateComplete = DateTime.Now;
                    if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
                    {
                        informationLivraison.IdUsagerPreparation = idusager;
                        informationLivraison.DatePreparation = DateTime.Now;
                    }
                    else if (lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count == 0)
                    {
                        informationLivraison.IdUsagerPreparation = 0;
                        informationLivraison.DatePreparation = null;
                    }

                    // Shipping is re-stamped only on edited shipped quantities. There is no else
                    // branch, so an older shipping stamp survives.
                    if (qteExpedieModifie)
                    {
                        informationLivraison.IdUsagerExpedie = idusager;
                        informationLivraison.DateExpedie = DateTime.Now;
                    }
                    informationLivraison.Update2(commande);
                }
            }
            else
            {
                // For any other status, an existing record has all three user ids zeroed and all
                // three dates nulled. No record is created.
                if (informationLivraison != null)
                {
                    // Chained assignments set all three fields to the same value in one statement.
                    informationLivraison.IdUsagerExpedie = informationLivraison.IdUsagerPreparation = informationLivraison.IdUsagerComplete = 0;
                    informationLivraison.DatePreparation = informationLivraison.DateExpedie = informationLivraison.DateComplete = null;
                    informationLivraison.Update2(commande);
                }
            }
            // Runs on every path, so the displayed user information follows the record just
            // written.
            RefreshInformationUsager(commande);
        }

        /// <summary>
        /// Re-reads the delivery by id, its status object and its information record outside any
        /// command, then rebuilds the grid through Chargement.
        /// </summary>
        private void ReloadForm()
        {
            livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(livraison.IdLivraison);
            // A delivery whose status has Numero 5 makes the form call Close.
            if (livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id)
            {
                Close();
            }
            // statut is resolved by Id, unlike the Numero lookups used for comparisons.
            this.statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraison.Statut);
            informationLivraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(livraison.IdLivraison);
            // Chargement repopulates the form after livraison and informationLivraison are
            // refreshed, so those assignments must come first.
            Chargement();
            dgvLigneLivraison.ClearSelection();
            // The saved location is reapplied only when both coordinates are non-zero, shifted by
            // -2 and +110. For example, (300, 40) becomes (298, 150).
            if (location.X != 0 && location.Y != 0)
                this.Location = new System.Drawing.Point(location.X - 2, location.Y + 110);
        }

        /// <summary>
        /// Copies each header line's returned quantity onto its matching detail line and labels
        /// that detail line as not delivered in the current language.
        /// </summary>
        private void AfficherNonLivres()
        {
            foreach (var ligneNonLivre in lstLigneTransaction.FindAll(t => t.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete && t.QteRetourne > 0))
            {
                // The detail line is found by the same Ligne number. First throws if a header line
                // has no detail line.
                var ligneDetail = lstLigneTransaction.First(d => d.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail && d.Ligne == ligneNonLivre.Ligne);
                // The label follows Langue.IsAnglais, so it is English or French only.
                ligneDetail.Statut = Langue.IsAnglais() ? "NOT DELIVERED" : "NON LIVRÉ";
                ligneDetail.QteRetourne = ligneNonLivre.QteRetourne;
            }
        }

        /// <summary>
        /// The waiting flag shows only for livraison or livraisonAvantInstallation types whose
        /// report date is before today and which have a header line with a returned quantity.
        /// Otherwise it is hidden.
        /// </summary>
        private void AfficherStatutEnAttente()
        {
            if ((livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation) && dtpDateDeReport.Date < DateTime.Now.Date && lstLigneTransaction.Find(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete && l.QteRetourne > 0) != null)
            {
                lblStatutFlag.Visible = true;
            }
            else
            {
                lblStatutFlag.Visible = false;
            }
        }

        /// <summary>
        /// Reduces reservations on inventory for one stock item and branch when they add up to more
        /// than the quantity on hand, removing at most qteAReserve. It works from the most recent
        /// order down and runs every change through commande.
        /// </summary>
        public void ReajusterPriorite(MySqlCommand commande, int idstock, Localisation locActuel, decimal qteAReserve, int idSuccursale, int idlignedetail)
        {
            // Locations in order or in transfer re-reserve onto an order or transfer line. Every
            // other location type uses the second branch, which re-reserves onto inventory.
            if (locActuel.TypeDeLocalisation == Localisation.Type.enCommande || locActuel.TypeDeLocalisation == Localisation.Type.enTransfert)
            {
                // A non-positive stock id means there is nothing to rebalance, so the method exits
                // before any query.
                if (idstock <= 0) return;
                //On sort ce qu'il est possible de prendre dans l'inventaire pour cet item.
                var inventaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, idstock, idSuccursale);

                //On va regarder s'il y de la disponibilité côté inventaire.
                var lstDesPrioritePourInventaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(commande, idstock, idSuccursale, Transaction.Priorite.ReserveSur.inventaire);
                // The query filters on the idSuccursale parameter. The new reservations below use
                // locActuel.IdSuccursale instead.
                if (lstDesPrioritePourInventaire.Sum(pr => pr.Quantite) > inventaire.enmain) //présentement il y a des réservations qui ont été faites pour les inventaires
                {
                    // Excess is total reserved minus on hand, capped by qteAReserve. For example,
                    // reservations of 3 and 4 against 5 on hand give 2, and a qteAReserve of 1
                    // lowers it to 1.
                    var qtePourCetInventaire = lstDesPrioritePourInventaire.Sum(pr => pr.Quantite) - inventaire.enmain;
                    if (qtePourCetInventaire > qteAReserve) qtePourCetInventaire = qteAReserve;

                    // Sorting by Ordre descending trims the newest reservations first, so the
                    // oldest keep their stock.
                    lstDesPrioritePourInventaire = lstDesPrioritePourInventaire.OrderByDescending(pr => pr.Ordre).ToList();
                    Parametre pCross = new Parametre(commande);
                    // Reservations created below point at an order line unless the location is a
                    // transfer.
                    Transaction.Priorite.ReserveSur rservesur = Transaction.Priorite.ReserveSur.commande;
                    if (locActuel.TypeDeLocalisation == Localisation.Type.enTransfert) rservesur = Transaction.Priorite.ReserveSur.transfert;
                    // The original reservation for the detail line supplies the order or transfer
                    // line id. When the list is empty, the loop sends a notification instead of
                    // re-reserving.
                    var lstItemOriginale = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(commande, idlignedetail, rservesur, locActuel.IdSuccursale);
                    // The loop consumes the excess one reservation at a time. Each reservation
                    // loads its detail line and transaction to get the reference passed to every
                    // write.
                    foreach (var ip in lstDesPrioritePourInventaire)
                    {
                        var ligneTransac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, ip.IdLigneTransaction);
                        var transaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, ligneTransac.IdTransaction);
                        int refTransaction = transaction.Reference;
                        decimal diminuerRes = 0;
                        // orginalQte keeps the quantity read before any write, so it can be used
                        // for the new reservation and the message.
                        var orginalQte = ip.Quantite;
                        // A reservation no larger than the excess is deleted whole, and the excess
                        // shrinks by its size. diminuerRes stays 0, so the full original quantity
                        // is re-reserved below.
                        if (qtePourCetInventaire >= ip.Quantite)
                        {
                            qtePourCetInventaire -= ip.Quantite;
                            ip.Delete2(commande, true, refTransaction);
                        }
                        else
                        {
                            // A larger reservation is updated instead. diminuerRes is read from
                            // ip.Quantite after UpdateQte2 has run, and the excess drops to 0,
                            // which ends the loop.
                            ip.UpdateQte2(commande, ip.Quantite - qtePourCetInventaire, true, refTransaction);
                            diminuerRes = ip.Quantite - qtePourCetInventaire;
                            qtePourCetInventaire = 0;
                        }
                        // A positive remainder and a known original reservation lead to a new
                        // reservation without an order. In the trace above, 3 is deleted and 3 is
                        // re-reserved on the order line.
                        if (orginalQte - diminuerRes > 0 && lstItemOriginale.Count > 0)
                        {
                            Transaction.Priorite ipriorite = new Transaction.Priorite(0, ligneTransac.IdLigneTransaction, locActuel.IdSuccursale, DateTime.Now, 0, orginalQte - diminuerRes, rservesur);
                            // Only the link that matches rservesur is copied, taken from the first
                            // original entry.
                            if (rservesur == Transaction.Priorite.ReserveSur.commande) ipriorite.IdLigneCommande = lstItemOriginale[0].IdLigneCommande;
                            else if (rservesur == Transaction.Priorite.ReserveSur.transfert) ipriorite.IdLigneTransfert = lstItemOriginale[0].IdLigneTransfert;
                            ipriorite.InsertSansOrdre2(commande, ligneTransac.IdStock.Value, true, refTransaction);
                        }
                        else
                        {
                            // The shortage notification targets the seller of the transaction by
                            // default. Quantities are shown with two decimals and the product's
                            // unit code in the current language.
                            Notification n = new Notification();
                            n.AUsager = transaction.IdUsagerVendeur;
                            n.AGroupeUsager = Notification.GroupNotification.aucun;
                            Produit produit = null;
                            if (ligneTransac.IdProduit.HasValue) produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, ligneTransac.IdProduit.Value);
                            string mesure = string.Empty;
                            Mesure ms = produit == null ? null : Singleton.GetInstance.LstMesures.Find(m => m.Id == produit.uniteMesure);
                            if (ms != null) mesure = Langue.IsAnglais() ? ms.CodeAn : ms.Code;
                            var numProduit = produit == null ? string.Empty : produit.numero;
                            if (Langue.IsAnglais()) n.Commentaire = $"The reserved quantity  of {numProduit} (Line {ligneTransac.Ligne}) this product: {ligneTransac.Description} has been decreased from {orginalQte:0.00} {mesure} to {diminuerRes:0.00} {mesure} after change localisation by {Auth.Usager.NomComplet().ToUpper()}";
                            else n.Commentaire = $"La quantité réservée sur {numProduit} (Ligne {ligneTransac.Ligne}) de ce produit : {ligneTransac.Description} a été diminuée de {orginalQte:0.00} {mesure} à {diminuerRes:0.00} {mesure} après le changement de localisation fait par {Auth.Usager.NomComplet().ToUpper()}";
                            n.commentaireGlobal = string.Empty;
                            n.Date = DateTime.Now;
                            n.DeUsager = Auth.Usager.Id;
                            n.idLigneTransaction = ligneTransac.IdLigneTransaction;
                            n.numReference = transaction.Reference.ToString();
                            n.typeNotification = Notification.TypeNotification.manqueQuantiteTransaction;
                            n.IdSuccursale = Auth.IdSuccursale;
                            // With billing notifications on, the same object is inserted for the
                            // billing group with no user. It is inserted again for the seller only
                            // if NotifierVendeurFacturation is also on. Otherwise the seller alone
                            // is notified.
                            if (pCross.NotificationFacturation)
                            {
                                n.AGroupeUsager = Notification.GroupNotification.responsableFacturation;
                                n.AUsager = 0;
                                n.Insert2(commande);
                                if (pCross.NotifierVendeurFacturation)
                                {
                                    n.AUsager = transaction.IdUsagerVendeur;
                                    n.AGroupeUsager = Notification.GroupNotification.aucun;
                                    n.Insert2(commande);
                                }
                            }
                            else
                            {
                                n.Insert2(commande);
                            }
                        }
                        // The loop stops as soon as the excess is used up, so older reservations
                        // are left untouched.
                        if (qtePourCetInventaire <= 0) //on peut sortir 
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // This branch applies to every location type other than in order or in transfer,
                // and applies the same stock-id guard.
                if (idstock <= 0) return;
                //On sort ce qu'il est possible de prendre dans l'inventaire pour cet item.
                var inventaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, idstock, idSuccursale);

                //On va regarder s'il y de la disponibilité côté inventaire.
                var lstDesPrioritePourInventaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(commande, idstock, idSuccursale, Transaction.Priorite.ReserveSur.inventaire);
                // Same excess test as above: nothing happens unless inventory reservations exceed
                // the quantity on hand.
                if (lstDesPrioritePourInventaire.Sum(pr => pr.Quantite) > inventaire.enmain) //présentement il y a des réservations qui ont été faites pour les inventaires
                {
                    var qtePourCetInventaire = lstDesPrioritePourInventaire.Sum(pr => pr.Quantite) - inventaire.enmain;
                    if (qtePourCetInventaire > qteAReserve) qtePourCetInventaire = qteAReserve;

                    // Newest reservations are trimmed first here too, and pCross is read once for
                    // the whole loop.
                    lstDesPrioritePourInventaire = lstDesPrioritePourInventaire.OrderByDescending(pr => pr.Ordre).ToList();
                    Parametre pCross = new Parametre(commande);
                    foreach (var ip in lstDesPrioritePourInventaire)
                    {
                        var ligneTransac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, ip.IdLigneTransaction);
                        var transaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, ligneTransac.IdTransaction);
                        int refTransaction = transaction.Reference;
                        decimal diminuerRes = 0;
                        var orginalQte = ip.Quantite;
                        if (qtePourCetInventaire >= ip.Quantite)
                        {
                            qtePourCetInventaire -= ip.Quantite;
                            ip.Delete2(commande, true, refTransaction);
                        }
                        else
                        {
                            ip.UpdateQte2(commande, ip.Quantite - qtePourCetInventaire, true, refTransaction);
                            diminuerRes = ip.Quantite - qtePourCetInventaire;
                            qtePourCetInventaire = 0;
                        }
                        // There is no check for an original reservation here. Any positive
                        // remainder is re-reserved.
                        if (orginalQte - diminuerRes > 0)
                        {
                            // The remainder goes back onto inventory for locActuel's branch,
                            // inserted without an order.
                            Transaction.Priorite ipriorite = new Transaction.Priorite(0, ligneTransac.IdLigneTransaction, locActuel.IdSuccursale, DateTime.Now, 0, orginalQte - diminuerRes, Transaction.Priorite.ReserveSur.inventaire);
                            ipriorite.InsertSansOrdre2(commande, ligneTransac.IdStock.Value, true, refTransaction);
                        }
                        else
                        {
                            // Reached when the remainder is zero or less, and built the same way
                            // as the notification in the first branch.
                            Notification n = new Notification();
                            n.AUsager = transaction.IdUsagerVendeur;
                            n.AGroupeUsager = Notification.GroupNotification.aucun;
                            Produit produit = null;
                            if (ligneTransac.IdProduit.HasValue) produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, ligneTransac.IdProduit.Value);
                            string mesure = string.Empty;
                            Mesure ms = produit == null ? null : Singleton.GetInstance.LstMesures.Find(m => m.Id == produit.uniteMesure);
                            if (ms != null) mesure = Langue.IsAnglais() ? ms.CodeAn : ms.Code;
                            var numProduit = produit == null ? string.Empty : produit.numero;
                            if (Langue.IsAnglais()) n.Commentaire = $"The reserved quantity  of {numProduit} (Line {ligneTransac.Ligne}) this product: {ligneTransac.Description} has been decreased from {orginalQte:0.00} {mesure} to {diminuerRes:0.00} {mesure} after change localisation by {Auth.Usager.NomComplet().ToUpper()}";
                            else n.Commentaire = $"La quantité réservée sur {numProduit} (Ligne {ligneTransac.Ligne}) de ce produit : {ligneTransac.Description} a été diminuée de {orginalQte:0.00} {mesure} à {diminuerRes:0.00} {mesure} après le changement de localisation fait par {Auth.Usager.NomComplet().ToUpper()}";
                            n.commentaireGlobal = string.Empty;
                            n.Date = DateTime.Now;
                            n.DeUsager = Auth.Usager.Id;
                            n.idLigneTransaction = ligneTransac.IdLigneTransaction;
                            n.numReference = transaction.Reference.ToString();
                            n.typeNotification = Notification.TypeNotification.manqueQuantiteTransaction;
                            n.IdSuccursale = Auth.IdSuccursale;
                            if (pCross.NotificationFacturation)
                            {
                                n.AGroupeUsager = Notification.GroupNotification.responsableFacturation;
                                n.AUsager = 0;
                                n.Insert2(commande);
                                if (pCross.NotifierVendeurFacturation)
                                {
                                    n.AUsager = transaction.IdUsagerVendeur;
                                    n.AGroupeUsager = Notification.GroupNotification.aucun;
                                    n.Insert2(commande);
                                }
                            }
                            else
                            {
                                n.Insert2(commande);
                            }
                        }
                        // Ends once the excess reaches zero, the same as the first branch.
                        if (qtePourCetInventaire <= 0) //on peut sortir 
                        {
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
