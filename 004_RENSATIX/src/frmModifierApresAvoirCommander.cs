/*
 * Presents the follow-up actions for a sale line whose product has already been ordered from the
 * supplier. Three buttons only open a request dialog and, when that dialog reports that it
 * notified, confirm this to the user and close. Two buttons change the line's sold quantity
 * directly. One lowers it after an authorization check; the other raises it by reserving available
 * inventory. Each of these two opens one connection, updates the line, reworks inventory
 * reservations or priorities, and writes tracking and daily-total records before closing. Every
 * completed action sets the public Notifier flag before the form closes, while Back closes without
 * setting it.
 */
namespace RENSATIX {
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog form built around one transaction line, its product and its stock, all supplied by
    /// the constructor and shared by every button handler.
    /// </summary>
    public class frmModifierApresAvoirCommander : QRibbonForm {
        /// <summary>
        /// The sale line being changed; the quantity handlers mutate its QteVendue in place, so the
        /// caller's object reflects the new quantity after the form closes.
        /// </summary>
        private RENSATIX.Entites.Transaction.Detail dtlTransac;
        private RENSATIX.Entites.Produit produit;
        /// <summary>
        /// May be null; the quantity-decrease path checks for null before any stock-based
        /// reservation work.
        /// </summary>
        private RENSATIX.Entites.Stock stock;
        /// <summary>
        /// Starts false and is set to true only right before the form closes after a completed
        /// action. Back, a cancelled dialog or a rejected quantity leave it false.
        /// </summary>
        public bool Notifier;
        private QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Button btnReserverLaDifference;
        private System.Windows.Forms.Button btnAnnulerCommande;
        private System.Windows.Forms.Button btnAjusterQteCommander;
        private System.Windows.Forms.Button btnModifierProduitCommander;
        private System.Windows.Forms.Button btnRetour;
        private System.Windows.Forms.Button btnDiminuerQteVendue;
        private IContainer components = null;

        /// <summary>
        /// Translation must run after InitializeComponent, because it overwrites texts on controls
        /// that InitializeComponent creates.
        /// </summary>
        public frmModifierApresAvoirCommander(RENSATIX.Entites.Transaction.Detail dtl, RENSATIX.Entites.Produit produit, RENSATIX.Entites.Stock stock) {
            this.InitializeComponent();
            this.dtlTransac = dtl;
            this.produit = produit;
            this.stock = stock;
            this.ChargerTraduction();
        }

        /// <summary>
        /// Requests an adjustment to the ordered quantity. This form does no database work here;
        /// the quantity dialog, opened with the transactionModifieCommande provenance and a
        /// starting quantity of zero, handles the request itself.
        /// </summary>
        private void btnAjusterQteCommander_Click(object sender, EventArgs e) {
            string message;
            if (Langue.IsAnglais()) {
                message = "Please enter the quantity to add or remove from the order and click on the appropriate button";
            } else {
                message = "Veuillez saisir la quantité à ajouter ou à enlever de la commande et cliquez sur le bouton approprié";
            }
            // The category is looked up by the product's category id, and List.Find yields null
            // when no category matches.
            frmChoixBoiteQuantite quantite = new frmChoixBoiteQuantite(message, this.produit, this.stock, RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(delegate(RENSATIX.Entites.Categories c) {
                return (c.IdCategorie == this.produit.categorie);
            }), 0M, true, frmChoixBoiteQuantite.Provenance.transactionModifieCommande, null, this.dtlTransac, false);
            quantite.ShowDialog();
            // Only a dialog that reports it notified the order desk leads to confirmation and
            // closing; otherwise this form stays open for another choice.
            if (quantite.Notifier) {
                if (Langue.IsAnglais()) {
                    message = "Notification sent to order desk";
                } else {
                    message = "Notification envoyée au bureau des commandes";
                }
                MessageBox.Show(message, Langue.IsAnglais() ? "Notification sent" : "Notification envoyée");
                this.Notifier = true;
                base.Close();
            }
        }

        /// <summary>
        /// Requests cancellation of the supplier order through the notifier dialog, passing a zero
        /// value and the annulerCommande request type.
        /// </summary>
        private void btnAnnulerCommande_Click(object sender, EventArgs e) {
            string message;
            if (Langue.IsAnglais()) {
                message = "Please confirm order cancellation";
            } else {
                message = "Veuillez confirmer l'annulation de la commande";
            }
            frmModifierApresAvoirCommanderNotifier notifier = new frmModifierApresAvoirCommanderNotifier(message, this.dtlTransac, 0M, RENSATIX.Entites.Transaction.DemandeCommande.DemandeModification.annulerCommande);
            notifier.ShowDialog();
            // Same confirm-then-close pattern as the other request buttons: Notifier is set only
            // when the child dialog reports success.
            if (notifier.Notifier) {
                if (Langue.IsAnglais()) {
                    message = "Notification sent to order desk";
                } else {
                    message = "Notification envoyée au bureau des commandes";
                }
                MessageBox.Show(message, Langue.IsAnglais() ? "Notification sent" : "Notification envoyée");
                this.Notifier = true;
                base.Close();
            }
        }

        /// <summary>
        /// Lowers the quantity sold on the line, then realigns reservations, tracking, daily totals
        /// and, when relevant, the order desk in one shared connection.
        /// </summary>
        private void btnDiminuerQteVendue_Click(object sender, EventArgs e) {
            // Nothing happens unless the user passes the authorization check for the
            // ModifierQteFactureApresCommande right.
            if (frmAutorisation.Autoriser("ModifierQteFactureApresCommande", "")) {
                string str;
                if (Langue.IsAnglais()) {
                    str = "Please enter the new quantity sold and click the \"Confirm\" button. The quantity must be less than the quantity currently sold.";
                } else {
                    str = "Veuillez saisir la nouvelle quantité vendue et cliquez sur le bouton \"Confirmer\". La quantité doit être inférieure à la quantité actuellement vendue.";
                }
                // Kept in a local variable because the inventory branch below reads its inventory
                // and reservation modes; it is null if no category matches.
                RENSATIX.Entites.Categories categorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(delegate(RENSATIX.Entites.Categories c) {
                    return (c.IdCategorie == this.produit.categorie);
                });
                // The dialog starts at the current sold quantity, where a null QteVendue counts as
                // zero, so the user edits downward from the existing value.
                frmChoixBoiteQuantite quantite = new frmChoixBoiteQuantite(str, this.produit, this.stock, categorie, this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M, true, frmChoixBoiteQuantite.Provenance.na, null, this.dtlTransac, false);
                quantite.ShowDialog();
                if (!quantite.Cancel) {
                    // The only bound enforced is the upper one. Entering the same quantity passes,
                    // and later the unchanged-quantity check skips all logging, yet the success
                    // message still appears.
                    if (quantite.QteSaisie > (this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M)) {
                        if (Langue.IsAnglais()) {
                            str = "Unable to change the quantity sold because the quantity entered is greater than the current quantity sold. You must use the \"Reserve the difference in inventory\" function or generate a new retail line to increase the quantity sold.";
                        } else {
                            str = "Impossible de modifier la quantité vendue car la quantité saisie est supérieure à la quantité vendue actuelle. Vous devez utiliser la fonction \"Réserver la différence dans l'inventaire\" ou bien générer une nouvelle ligne de détail pour augmenter la quantité vendue.";
                        }
                        MessageBox.Show(str, "Attention");
                    } else {
                        this.Cursor = Cursors.AppStarting;
                        using (Connexion connexion = new Connexion(true)) {
                            // The connection is opened explicitly. Every later database call that
                            // takes connexion.MySqlCommande runs on this same open connection.
                            connexion.MySqlCommande.Connection.Open();
                            // The quantity before the change is kept for reservation
                            // recalculation, for the changed-quantity test and for every
                            // difference logged below.
                            decimal? qteVendueAvant = this.dtlTransac.QteVendue;
                            decimal? valeurDetail;
                            this.dtlTransac.QteVendue = new decimal?(quantite.QteSaisie);
                            this.dtlTransac.UpdateQteVendue();
                            RENSATIX.Entites.Transaction transactionParId = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(connexion.MySqlCommande, this.dtlTransac.IdTransaction);
                            // Inventory work is skipped entirely for products that ignore
                            // reservations and for categories that are not inventory-managed.
                            if (!this.produit.IgnorerReserve && (categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)) {
                                bool reprioriser;
                                // Reprioritising requires a stock, a category with an applicable
                                // reservation mode and a remaining positive quantity. For example,
                                // a quantity of 3 reprioritises, while 0 or null falls through to
                                // the removal branch.
                                if ((this.stock != null) && (categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable)) {
                                    valeurDetail = this.dtlTransac.QteVendue;
                                    reprioriser = (valeurDetail.GetValueOrDefault() > 0M) && valeurDetail.HasValue;
                                } else {
                                    reprioriser = false;
                                }
                                if (reprioriser) {
                                    // The reservation branch defaults to the transaction's branch,
                                    // but a reserve branch recorded for this line takes
                                    // precedence.
                                    int idSuccursale = transactionParId.IdSuccursale;
                                    RENSATIX.Entites.Transaction.Detail.IgnorerReserve succursaleReserve = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(connexion.MySqlCommande, this.dtlTransac.IdLigneTransaction);
                                    if (succursaleReserve != null) {
                                        idSuccursale = succursaleReserve.IdSuccursale;
                                    }
                                    // Reading IdStock.Value requires the line to carry a stock id.
                                    // Inventory is read for that stock in the chosen branch, and
                                    // QteAprioriserPourDetailExistant2 receives both the reserve
                                    // branch and the transaction's own branch.
                                    RENSATIX.Entites.GetDatabase.StructInventaire inventaireParStckEtSucc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(connexion.MySqlCommande, this.dtlTransac.IdStock.Value, idSuccursale, true);
                                    Methodes.QteAprioriserPourDetailExistant2(connexion.MySqlCommande, inventaireParStckEtSucc, this.dtlTransac, this.stock, categorie, new int?(this.stock.id), qteVendueAvant, idSuccursale, transactionParId.IdSuccursale, transactionParId.Reference);
                                } else {
                                    bool retirerStock;
                                    if (this.stock != null) {
                                        valeurDetail = this.dtlTransac.QteVendue;
                                        // Stock is removed only when the quantity dropped to zero
                                        // or became null and the category mode is genereStock.
                                        // Other applicable modes only drop the priority record.
                                        retirerStock = !(valeurDetail.HasValue && (valeurDetail.Value > 0M)) && (categorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock);
                                    } else {
                                        retirerStock = false;
                                    }
                                    if (retirerStock) {
                                        // RemoveStock2 comes first, and then the priority tied to
                                        // this stock, branch and transaction reference is deleted.
                                        this.dtlTransac.RemoveStock2(connexion.MySqlCommande);
                                        this.dtlTransac.DeletePriorite2(connexion.MySqlCommande, this.stock.id, transactionParId.IdSuccursale, transactionParId.Reference);
                                    } else if ((this.stock != null) && (categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable)) {
                                        this.dtlTransac.DeletePriorite2(connexion.MySqlCommande, this.stock.id, transactionParId.IdSuccursale, transactionParId.Reference);
                                    }
                                }
                            }
                            valeurDetail = this.dtlTransac.QteVendue;
                            // This is nullable equality spelled out: the quantity counts as
                            // unchanged only when both values are null or both hold the same
                            // number.
                            if (!((qteVendueAvant.GetValueOrDefault() == valeurDetail.GetValueOrDefault()) && (qteVendueAvant.HasValue == valeurDetail.HasValue))) {
                                // A header tracking entry with sousTotalModifie records that the
                                // transaction's subtotal changed.
                                new RENSATIX.Entites.SuiviTransaction.Entete(DateTime.Now, transactionParId.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.sousTotalModifie, transactionParId.IdSuccursale, false, null, null).Insert2(connexion.MySqlCommande);
                                // Daily-total deltas are written for every transaction type except
                                // soumission.
                                if ((transactionParId.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission) && !(qteVendueAvant.GetValueOrDefault() == valeurDetail.GetValueOrDefault() && qteVendueAvant.HasValue == valeurDetail.HasValue)) {
                                    valeurDetail = this.dtlTransac.QteVendue;
                                    decimal qteNouvelle = valeurDetail.HasValue ? valeurDetail.GetValueOrDefault() : 0M;
                                    decimal qteAncienne = qteVendueAvant.HasValue ? qteVendueAvant.Value : 0M;
                                    valeurDetail = this.dtlTransac.Cout;
                                    decimal cout = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    // The old-quantity price, cost, transport and discount are
                                    // copied from the line's current values, so both totals below
                                    // differ only by the quantity used.
                                    decimal coutPourAncienneQte = cout;
                                    valeurDetail = this.dtlTransac.ProvisionTransport;
                                    decimal provisionTransport = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    decimal provisionTransportPourAncienneQte = provisionTransport;
                                    valeurDetail = this.dtlTransac.Prix;
                                    decimal prix = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    decimal prixPourAncienneQte = prix;
                                    valeurDetail = this.dtlTransac.Escompte;
                                    decimal escompte = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    decimal escomptePourAncienneQte = escompte;
                                    // The net unit price is rounded to cents before and after
                                    // multiplying, with midpoints rounded away from zero. With
                                    // prix 10.00 and escompte 0.15, the net is 8.50; a new
                                    // quantity of 3 gives 25.50 and an old quantity of 5 gives
                                    // 42.50.
                                    decimal totalVenteNouveau = Math.Round(qteNouvelle * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                    // Cost adds the transport provision per unit. With cout 4.00
                                    // and provision 0.50, quantity 3 gives 13.50 and quantity 5
                                    // gives 22.50.
                                    decimal totalCoutNouveau = Math.Round(qteNouvelle * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                                    decimal totalVenteAncien = Math.Round(qteAncienne * Math.Round(prixPourAncienneQte - (prixPourAncienneQte * escomptePourAncienneQte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                    decimal totalCoutAncien = Math.Round(qteAncienne * (coutPourAncienneQte + provisionTransportPourAncienneQte), 2, MidpointRounding.AwayFromZero);
                                    // Only deltas are recorded. Continuing the example, cost
                                    // changes by −9.00 and sales by −17.00, so a decrease produces
                                    // negative amounts.
                                    new RENSATIX.Entites.Transaction.DuJour(0, transactionParId.IdTransaction, DateTime.Now, totalCoutNouveau - totalCoutAncien, totalVenteNouveau - totalVenteAncien, transactionParId.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationQte, transactionParId.IdSuccursale).Insert2(connexion.MySqlCommande, null, null);
                                }
                                // Line-level tracking stores new minus old, so going from 5 to 3
                                // records −2.
                                new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, this.dtlTransac.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementQte, transactionParId.IdSuccursale, transactionParId.IdTransaction) { ValeurModifie = (this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M) - (qteVendueAvant.HasValue ? qteVendueAvant.Value : 0M) }.Insert2(connexion.MySqlCommande);
                                // The order desk is involved only when this line belongs to a
                                // supplier order.
                                if (this.dtlTransac.FaitPartieDuneCommande2(connexion.MySqlCommande)) {
                                    RENSATIX.Entites.DetailCommande dtlCommParIdDtlTransac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetDtlCommParIdDtlTransac(connexion.MySqlCommande, this.dtlTransac.IdLigneTransaction);
                                    // The notification is sent only when the new sold quantity
                                    // falls below the quantity on the supplier order line, which
                                    // is converted to decimal for the comparison.
                                    if ((dtlCommParIdDtlTransac != null) && ((this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M) < Convert.ToDecimal(dtlCommParIdDtlTransac.qteCommande))) {
                                        RENSATIX.Entites.Mesure mesure2 = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(delegate(RENSATIX.Entites.Mesure m) {
                                            // A null unit id on the line is matched as 0; the Code
                                            // of the matched unit appears twice in the
                                            // notification text.
                                            return (m.Id == (this.dtlTransac.IdUniteMesure.HasValue ? this.dtlTransac.IdUniteMesure.Value : 0));
                                        });
                                        RENSATIX.Entites.Notification notification = new RENSATIX.Entites.Notification();
                                        if (Langue.IsAnglais()) {
                                            // The placeholders are ordered as line number,
                                            // description, old quantity, unit, new quantity, unit
                                            // and product number, with the number placed first in
                                            // the sentence through index 6.
                                            notification.Commentaire = string.Format("The quantity of this product {6} (Line {0}) : {1} has changed after the purchase order. The quantity was changed from {2} {3} to {4} {5}.", new object[] { this.dtlTransac.Ligne, this.produit.descriptionAn, Methodes.DecimalToString(qteVendueAvant.HasValue ? qteVendueAvant.Value : 0M), mesure2.Code, Methodes.DecimalToString(this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M), mesure2.Code, this.produit.numero });
                                        } else {
                                            notification.Commentaire = string.Format("La quantité de ce produit {6} (Ligne {0}) : {1} a été modifié après la commande. La quantité a été modifié de {2} {3} à {4} {5}.", new object[] { this.dtlTransac.Ligne, this.produit.descriptionFr, Methodes.DecimalToString(qteVendueAvant.HasValue ? qteVendueAvant.Value : 0M), mesure2.Code, Methodes.DecimalToString(this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M), mesure2.Code, this.produit.numero });
                                        }
                                        // Addressed to the order group rather than to a single
                                        // user, and linked to this line, its branch and its
                                        // transaction reference.
                                        notification.AGroupeUsager = RENSATIX.Entites.Notification.GroupNotification.commande;
                                        notification.commentaireGlobal = string.Empty;
                                        notification.Date = DateTime.Now;
                                        notification.DeUsager = Auth.Usager.Id;
                                        notification.idLigneTransaction = this.dtlTransac.IdLigneTransaction;
                                        notification.IdSuccursale = transactionParId.IdSuccursale;
                                        notification.numReference = transactionParId.Reference.ToString();
                                        notification.typeNotification = RENSATIX.Entites.Notification.TypeNotification.qteModifieApresCommande;
                                        notification.IdTransacPrincipale = transactionParId.IdTransaction;
                                        // Unlike the tracking entry, this stores old minus new as
                                        // a float, so going from 5 to 3 records +2.
                                        notification.ValeurModifie = (float) ((qteVendueAvant.HasValue ? qteVendueAvant.Value : 0M) - (this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M));
                                        notification.Insert2(connexion.MySqlCommande);
                                    }
                                }
                            }
                            // The connection is closed explicitly before the using block disposes
                            // the Connexion.
                            connexion.MySqlCommande.Connection.Close();
                        }
                        // The cursor is restored only after the database work; feedback and
                        // closing follow.
                        this.Cursor = Cursors.Default;
                        string message = Langue.IsAnglais() ? "Decreased quantity" : "Quantité diminuée";
                        MessageBox.Show(message, "Attention");
                        this.Notifier = true;
                        base.Close();
                    }
                }
            }
        }

        private void btnModifierProduitCommander_Click(object sender, EventArgs e) {
            string message;
            if (Langue.IsAnglais()) {
                message = "Please confirm the new product to order";
            } else {
                message = "Veuillez confirmer le nouveau produit à commander";
            }
            frmModifierApresAvoirCommanderNotifier notifier = new frmModifierApresAvoirCommanderNotifier(message, this.dtlTransac, 0M, RENSATIX.Entites.Transaction.DemandeCommande.DemandeModification.changementProduit);
            notifier.ShowDialog();
            if (notifier.Notifier) {
                if (Langue.IsAnglais()) {
                    message = "Notification sent to order desk";
                } else {
                    message = "Notification envoyée au bureau des commandes";
                }
                MessageBox.Show(message, Langue.IsAnglais() ? "Notification sent" : "Notification envoyée");
                this.Notifier = true;
                base.Close();
            }
        }

        /// <summary>
        /// Raises the sold quantity by an amount the user enters, capped by the inventory currently
        /// available for the product.
        /// </summary>
        private void btnReserverLaDifference_Click(object sender, EventArgs e) {
            RENSATIX.Entites.Mesure mesure;
            string message;
            RENSATIX.Entites.GetDatabase.Inventaire getInventaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire;
            int? idProduit = this.dtlTransac.IdProduit;
            // Availability is read for the line's product, which must have a value, and the
            // LocRetourBloque parameter is passed through. The result is reused below, both as the
            // cap and as the inventory given to the reservation recalculation.
            RENSATIX.Entites.GetDatabase.StructInventaire inventaireParProduit = getInventaire.GetInventaireParProduit(idProduit.Value, RENSATIX.Entites.Singleton.GetInstance.Parametre.LocRetourBloque, null, null, true);
            // Zero or negative availability stops the action before any dialog opens.
            if (inventaireParProduit.disponible <= 0M) {
                if (Langue.IsAnglais()) {
                    message = "There are no available quantities that can be reserved";
                } else {
                    message = "Il n'y a aucune quantité disponible pouvant être réservée";
                }
                MessageBox.Show(message, "Attention");
            } else {
                // The product's unit code is only used to label the maximum in the prompt.
                mesure = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(delegate(RENSATIX.Entites.Mesure m) {
                    return (m.Id == this.produit.uniteMesure);
                });
                if (Langue.IsAnglais()) {
                    message = "Please enter the quantity to reserve in inventory. Maximum quantity that can be reserved : " + Methodes.DecimalToString(inventaireParProduit.disponible) + " " + mesure.Code;
                } else {
                    message = "Veuillez saisir la quantité à réserver en inventaire. Quantité maximum pouvant être réservé : " + Methodes.DecimalToString(inventaireParProduit.disponible) + " " + mesure.Code;
                }
                frmChoixBoiteQuantite quantite = new frmChoixBoiteQuantite(message, this.produit, this.stock, RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(delegate(RENSATIX.Entites.Categories c) {
                    return (c.IdCategorie == this.produit.categorie);
                }), 0M, true, frmChoixBoiteQuantite.Provenance.transactionReserverLaDifference, null, this.dtlTransac, false);
                quantite.ShowDialog();
                // A zero or negative entry silently does nothing, so the form stays open.
                if (quantite.QteSaisie > 0M) {
                    // An entry is rejected against the availability read before the dialog. For
                    // example, with 4 available, an entry of 5 is refused and an entry of 4
                    // proceeds.
                    if (quantite.QteSaisie > inventaireParProduit.disponible) {
                        if (Langue.IsAnglais()) {
                            message = "The quantity entered exceeds the quantity available in inventory. Unable to reserve this quantity.";
                        } else {
                            message = "La quantité saisie dépasse la quantité disponible en inventaire. Impossible de réserver cette quantité.";
                        }
                        MessageBox.Show(message, "Attention");
                    } else {
                        this.Cursor = Cursors.AppStarting;
                        using (Connexion connexion = new Connexion(true)) {
                            connexion.MySqlCommande.Connection.Open();
                            decimal? qteVendueAvant = this.dtlTransac.QteVendue;
                            // This uses lifted addition: if QteVendue is null it stays null, so
                            // the change test below sees no difference and writes no tracking.
                            this.dtlTransac.QteVendue = this.dtlTransac.QteVendue + quantite.QteSaisie;
                            // Unlike the decrease path, the update here runs on the shared open
                            // command.
                            this.dtlTransac.UpdateQteVendue(connexion.MySqlCommande);
                            // The modification and cancellation request handling runs only while
                            // the distributed catalogue module is active.
                            if (RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif) {
                                Methodes.TraiterDemandeModificationAnnulation(connexion.MySqlCommande, true, false, this.dtlTransac.IdLigneTransaction, null);
                            }
                            RENSATIX.Entites.Categories categorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(delegate(RENSATIX.Entites.Categories c) {
                                return (c.IdCategorie == this.produit.categorie);
                            });
                            RENSATIX.Entites.Transaction transactionParId = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(this.dtlTransac.IdTransaction, null, null, true);
                            // The reservation is recalculated from the pre-change quantity, the
                            // line's own stock id and the transaction's branch, which is given for
                            // both branch arguments.
                            Methodes.QteAprioriserPourDetailExistant2(connexion.MySqlCommande, inventaireParProduit, this.dtlTransac, this.stock, categorie, this.dtlTransac.IdStock, qteVendueAvant, transactionParId.IdSuccursale, transactionParId.IdSuccursale, transactionParId.Reference);
                            decimal? valeurDetail = this.dtlTransac.QteVendue;
                            if (!((qteVendueAvant.GetValueOrDefault() == valeurDetail.GetValueOrDefault()) && (qteVendueAvant.HasValue == valeurDetail.HasValue))) {
                                RENSATIX.Entites.SuiviTransaction.Entete entete = new RENSATIX.Entites.SuiviTransaction.Entete(DateTime.Now, transactionParId.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.sousTotalModifie, transactionParId.IdSuccursale, false, null, null);
                                entete.Insert2(connexion.MySqlCommande);
                                // The same delta arithmetic as the decrease path is used here;
                                // since the quantity only grows, the cost and sales deltas are
                                // positive.
                                if ((transactionParId.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission) && !(qteVendueAvant.GetValueOrDefault() == valeurDetail.GetValueOrDefault() && qteVendueAvant.HasValue == valeurDetail.HasValue)) {
                                    valeurDetail = this.dtlTransac.QteVendue;
                                    decimal qteNouvelle = valeurDetail.HasValue ? valeurDetail.GetValueOrDefault() : 0M;
                                    decimal qteAncienne = qteVendueAvant.HasValue ? qteVendueAvant.Value : 0M;
                                    valeurDetail = this.dtlTransac.Cout;
                                    decimal cout = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    decimal coutPourAncienneQte = cout;
                                    valeurDetail = this.dtlTransac.ProvisionTransport;
                                    decimal provisionTransport = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    decimal provisionTransportPourAncienneQte = provisionTransport;
                                    valeurDetail = this.dtlTransac.Prix;
                                    decimal prix = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    decimal prixPourAncienneQte = prix;
                                    valeurDetail = this.dtlTransac.Escompte;
                                    decimal escompte = valeurDetail.HasValue ? valeurDetail.Value : 0M;
                                    decimal escomptePourAncienneQte = escompte;
                                    decimal totalVenteNouveau = Math.Round(qteNouvelle * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                    decimal totalCoutNouveau = Math.Round(qteNouvelle * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                                    decimal totalVenteAncien = Math.Round(qteAncienne * Math.Round(prixPourAncienneQte - (prixPourAncienneQte * escomptePourAncienneQte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                    decimal totalCoutAncien = Math.Round(qteAncienne * (coutPourAncienneQte + provisionTransportPourAncienneQte), 2, MidpointRounding.AwayFromZero);
                                    new RENSATIX.Entites.Transaction.DuJour(0, transactionParId.IdTransaction, DateTime.Now, totalCoutNouveau - totalCoutAncien, totalVenteNouveau - totalVenteAncien, transactionParId.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationQte, transactionParId.IdSuccursale).Insert2(connexion.MySqlCommande, null, null);
                                }
                                // This records new minus old, so reserving 2 more records +2.
                                new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, this.dtlTransac.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementQte, transactionParId.IdSuccursale, transactionParId.IdTransaction) { ValeurModifie = (this.dtlTransac.QteVendue.HasValue ? this.dtlTransac.QteVendue.Value : 0M) - (qteVendueAvant.HasValue ? qteVendueAvant.Value : 0M) }.Insert2(connexion.MySqlCommande);
                            }
                            connexion.MySqlCommande.Connection.Close();
                        }
                        this.Cursor = Cursors.Default;
                        if (Langue.IsAnglais()) {
                            message = "Reserved quantity";
                        } else {
                            message = "Quantité réservée";
                        }
                        MessageBox.Show(message, "Attention");
                        this.Notifier = true;
                        // Closing after success lets the opener read Notifier as true.
                        base.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Leaves without any change, so Notifier stays false.
        /// </summary>
        private void btnRetour_Click(object sender, EventArgs e) {
            base.Close();
        }

        /// <summary>
        /// Only English overrides exist here; the French texts set in InitializeComponent remain
        /// when the interface is not in English.
        /// </summary>
        private void ChargerTraduction() {
            if (Langue.IsAnglais()) {
                this.Text = "Edit after ordering from the supplier";
                this.btnAjusterQteCommander.Text = "Request an order quantity adjustment";
                this.btnReserverLaDifference.Text = "Reserve the difference in inventory";
                this.btnModifierProduitCommander.Text = "Request to change the ordered product";
                this.btnAnnulerCommande.Text = "Request order cancellation";
                this.btnDiminuerQteVendue.Text = "Decrease quantity sold";
                this.btnRetour.Text = "Back";
            }
        }

        /// <summary>
        /// Frees designer components only when disposing explicitly, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code: six buttons are stacked in one column at the same left edge, each
        /// given a resource image and wired to its click handler, above a ribbon caption carrying
        /// the French title.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmModifierApresAvoirCommander));
            this.qRibbonCaption1 = new QRibbonCaption();
            this.btnReserverLaDifference = new System.Windows.Forms.Button();
            this.btnAnnulerCommande = new System.Windows.Forms.Button();
            this.btnAjusterQteCommander = new System.Windows.Forms.Button();
            this.btnModifierProduitCommander = new System.Windows.Forms.Button();
            this.btnRetour = new System.Windows.Forms.Button();
            this.btnDiminuerQteVendue = new System.Windows.Forms.Button();
            ((ISupportInitialize) this.qRibbonCaption1).BeginInit();
            base.SuspendLayout();
            this.qRibbonCaption1.LocalFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(0x1a9, 0x1c);
            this.qRibbonCaption1.TabIndex = 0x12;
            this.qRibbonCaption1.Text = "Modifier après avoir commandé chez le fournisseur";
            this.btnReserverLaDifference.Cursor = Cursors.Hand;
            this.btnReserverLaDifference.FlatAppearance.BorderSize = 0;
            this.btnReserverLaDifference.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnReserverLaDifference.Image = (Image) manager.GetObject("btnReserverLaDifference.Image");
            this.btnReserverLaDifference.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnReserverLaDifference.Location = new Point(40, 0x86);
            this.btnReserverLaDifference.Name = "btnReserverLaDifference";
            this.btnReserverLaDifference.Size = new Size(0x163, 0x3d);
            this.btnReserverLaDifference.TabIndex = 0x15;
            this.btnReserverLaDifference.Text = "Réserver la différence dans l'inventaire";
            this.btnReserverLaDifference.TextAlign = ContentAlignment.MiddleLeft;
            this.btnReserverLaDifference.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnReserverLaDifference.UseVisualStyleBackColor = true;
            this.btnReserverLaDifference.Click += new EventHandler(this.btnReserverLaDifference_Click);
            this.btnAnnulerCommande.Cursor = Cursors.Hand;
            this.btnAnnulerCommande.FlatAppearance.BorderSize = 0;
            this.btnAnnulerCommande.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnAnnulerCommande.Image = (Image) manager.GetObject("btnAnnulerCommande.Image");
            this.btnAnnulerCommande.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAnnulerCommande.Location = new Point(40, 0x121);
            this.btnAnnulerCommande.Name = "btnAnnulerCommande";
            this.btnAnnulerCommande.Size = new Size(0x163, 0x3d);
            this.btnAnnulerCommande.TabIndex = 0x16;
            this.btnAnnulerCommande.Text = "Demander l'annulation de la commande";
            this.btnAnnulerCommande.TextAlign = ContentAlignment.MiddleLeft;
            this.btnAnnulerCommande.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAnnulerCommande.UseVisualStyleBackColor = true;
            this.btnAnnulerCommande.Click += new EventHandler(this.btnAnnulerCommande_Click);
            this.btnAjusterQteCommander.Cursor = Cursors.Hand;
            this.btnAjusterQteCommander.FlatAppearance.BorderSize = 0;
            this.btnAjusterQteCommander.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnAjusterQteCommander.Image = (Image) manager.GetObject("btnAjusterQteCommander.Image");
            this.btnAjusterQteCommander.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAjusterQteCommander.Location = new Point(40, 0x38);
            this.btnAjusterQteCommander.Name = "btnAjusterQteCommander";
            this.btnAjusterQteCommander.Size = new Size(0x163, 0x3d);
            this.btnAjusterQteCommander.TabIndex = 20;
            this.btnAjusterQteCommander.Text = "Demander un ajustement de la quantité commandée";
            this.btnAjusterQteCommander.TextAlign = ContentAlignment.MiddleLeft;
            this.btnAjusterQteCommander.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAjusterQteCommander.UseVisualStyleBackColor = true;
            this.btnAjusterQteCommander.Click += new EventHandler(this.btnAjusterQteCommander_Click);
            this.btnModifierProduitCommander.Cursor = Cursors.Hand;
            this.btnModifierProduitCommander.FlatAppearance.BorderSize = 0;
            this.btnModifierProduitCommander.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnModifierProduitCommander.Image = (Image) manager.GetObject("btnModifierProduitCommander.Image");
            this.btnModifierProduitCommander.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnModifierProduitCommander.Location = new Point(40, 0xd4);
            this.btnModifierProduitCommander.Name = "btnModifierProduitCommander";
            this.btnModifierProduitCommander.Size = new Size(0x163, 0x3d);
            this.btnModifierProduitCommander.TabIndex = 0x17;
            this.btnModifierProduitCommander.Text = "Demander à changer le produit commandé";
            this.btnModifierProduitCommander.TextAlign = ContentAlignment.MiddleLeft;
            this.btnModifierProduitCommander.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnModifierProduitCommander.UseVisualStyleBackColor = true;
            this.btnModifierProduitCommander.Click += new EventHandler(this.btnModifierProduitCommander_Click);
            this.btnRetour.Cursor = Cursors.Hand;
            this.btnRetour.FlatAppearance.BorderSize = 0;
            this.btnRetour.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnRetour.Image = (Image) manager.GetObject("btnRetour.Image");
            this.btnRetour.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnRetour.Location = new Point(40, 0x1bd);
            this.btnRetour.Name = "btnRetour";
            this.btnRetour.Size = new Size(0x163, 0x3d);
            this.btnRetour.TabIndex = 0x18;
            this.btnRetour.Text = "Retour";
            this.btnRetour.TextAlign = ContentAlignment.MiddleLeft;
            this.btnRetour.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnRetour.UseVisualStyleBackColor = true;
            this.btnRetour.Click += new EventHandler(this.btnRetour_Click);
            this.btnDiminuerQteVendue.Cursor = Cursors.Hand;
            this.btnDiminuerQteVendue.FlatAppearance.BorderSize = 0;
            this.btnDiminuerQteVendue.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnDiminuerQteVendue.Image = (Image) manager.GetObject("btnDiminuerQteVendue.Image");
            this.btnDiminuerQteVendue.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnDiminuerQteVendue.Location = new Point(40, 0x16f);
            this.btnDiminuerQteVendue.Name = "btnDiminuerQteVendue";
            this.btnDiminuerQteVendue.Size = new Size(0x163, 0x3d);
            this.btnDiminuerQteVendue.TabIndex = 0x19;
            this.btnDiminuerQteVendue.Text = "Diminuer la quantité vendue dans le bon de vente";
            this.btnDiminuerQteVendue.TextAlign = ContentAlignment.MiddleLeft;
            this.btnDiminuerQteVendue.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnDiminuerQteVendue.UseVisualStyleBackColor = true;
            this.btnDiminuerQteVendue.Click += new EventHandler(this.btnDiminuerQteVendue_Click);
            base.AutoScaleDimensions = new SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1a9, 0x215);
            base.Controls.Add(this.btnDiminuerQteVendue);
            base.Controls.Add(this.btnRetour);
            base.Controls.Add(this.btnModifierProduitCommander);
            base.Controls.Add(this.btnReserverLaDifference);
            base.Controls.Add(this.btnAnnulerCommande);
            base.Controls.Add(this.btnAjusterQteCommander);
            base.Controls.Add(this.qRibbonCaption1);
            this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "frmModifierApresAvoirCommander";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Modifier après avoir commandé chez le fournisseur";
            ((ISupportInitialize) this.qRibbonCaption1).EndInit();
            base.ResumeLayout(false);
        }

    }
}
