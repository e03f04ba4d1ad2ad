/*
 * Records a merchandise return on a single transaction line and returns true when it completes, or
 * false when a check, a dialog or an authorization stops it. The product, category and stock of
 * the line are loaded first. The quantity that can still be returned is then worked out from
 * deliveries, the shipped quantity or, for installations, an amount. A chain of checks follows,
 * and each can show a message box or throw, depending on afficherBoiteMessage. The chosen action
 * then either credits the line, through an invoice return or a negative credit line, or puts stock
 * back without credit and books a cost adjustment. Notifications go last, and any notification
 * that asked for the return is marked as handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using MySqlConnector;
using SuiviTransaction = RENSATIX.Entites.SuiviTransaction;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Exercice;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Permet de créer toute la gestion autour du retour de marchandise par les notification
        /// </summary>
        public static Boolean RetourDeMarchandiseNotificationRetour(MySqlCommand commande, Detail dtl, Transaction transac, Notification? notifRetour, frmTransaction2 frmTransac, ref Boolean modeRetour, ref int idTransacRetour, Parametre param, Boolean isAnglais, List<Categories> lstCats, List<TypeEntite> lstStatus, frmBoiteMessage2.Choix choixSelectionner, decimal quantite, int idSuccursale, int idUsagerEnCours, int? idNotificationRetourProduit, string commentaire, Boolean afficherBoiteMessage = false, string? database = null, string? address = null)
        {
            // Stays at -1 throughout and becomes the sold quantity of the adjustment line in the
            // no-credit branch.
            int nombreProduit = -1;
            #region validationDonnee
            // Validation des paramètres essentiels
            if (commande == null)
                throw new ArgumentNullException(nameof(commande));
            // A missing line, transaction, parameter set or list stops the method with
            // InvalidOperationException before anything is read or written. A null command is the
            // only case that raises ArgumentNullException.
            if (dtl == null)
                throw new InvalidOperationException("La ligne de transaction à retourner est introuvable.");
            if (transac == null)
                throw new InvalidOperationException("La transaction associée au retour est introuvable.");
            if (param == null)
                throw new InvalidOperationException("Les paramètres nécessaires au retour sont introuvables.");
            if (lstCats == null)
                throw new InvalidOperationException("La liste des catégories nécessaires au retour est introuvable.");
            if (lstStatus == null)
                throw new InvalidOperationException("La liste des statuts nécessaires au retour est introuvable.");
            #endregion

            // Every read and write below goes through this one accessor, using the caller's
            // command and whatever connection and transaction that command carries.
            GetDatabase2 db = new GetDatabase2();
            Produit? prod = null;
            Categories? cat = null;

            // A line with no product id leaves prod null, and the check just below then throws.
            if (dtl.IdProduit != null)
                prod = db.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);

            // The cached category list is searched first. The database is queried for the category
            // only when the list has no match.
            if (prod != null)
                cat = lstCats.Find(x => x.IdCategorie == prod.categorie);

            if (prod == null)
                throw new InvalidOperationException(string.Format("Le produit {0} est introuvable pour la ligne {1}.", dtl.IdProduit?.ToString() ?? "non spécifié", dtl.IdLigneTransaction));

            if (prod != null && cat == null)
                cat = db.GetCategorie.GetCategorieParId(commande, prod.categorie);

            if (cat == null)
                throw new InvalidOperationException(string.Format("La catégorie du produit {0} est introuvable.", dtl.IdProduit.Value));

            // The resolved category is stored on the line. Later tracking and notification records
            // receive this same line object.
            dtl.Categorie = cat;

            // Only a positive stock id passes. The stock record is needed later to put returned
            // quantities back into inventory.
            if (dtl.IdStock == null || dtl.IdStock <= 0)
                throw new InvalidOperationException(string.Format("Le stock associé à la ligne {0} est invalide.", dtl.Ligne));

            Stock? stockAvecLaLigneTransaction = db.GetStock.GetStockParId(commande, dtl.IdStock.Value);

            if (stockAvecLaLigneTransaction == null)
                throw new InvalidOperationException(string.Format("Le stock {0} associé à la ligne {1} est introuvable.", dtl.IdStock.Value, dtl.Ligne));

            // This is the total already returned on this line. Every remaining-quantity check
            // below subtracts it from the shipped quantity.
            decimal quantiteDejaRetourner = db.GetRetour.GetTotalRetourne(commande, dtl.IdLigneTransaction);
            decimal quantiteDejaExpedier = 0;

            #region  détermination des quantité en raison des différents cas

            // Categories with a reservation mode, or marked as not managing inventory, count what
            // was shipped. Installations are handled by amount or by sold quantity in the else
            // branch.
            if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                // An uninvoiced line with delivery tracking enabled sums its deliveries. Any other
                // line uses its own shipped quantity, with null read as 0.
                if (dtl.IdFacture is not > 0 && !param.DesactiverSuiviLivraison)
                    quantiteDejaExpedier = db.GetLivraison.GetTotalExpedieParIdLigneTransac(commande, dtl.IdLigneTransaction);
                else
                    quantiteDejaExpedier = dtl.QteExpedie ?? 0;
            }
            else if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
            {
                // An installation sold as a quantity of 1 is tracked by money rather than units,
                // so the "shipped" value below is the net line amount.
                if (dtl.QteVendue.GetValueOrDefault() == 1)
                {
                    decimal qteVendu = dtl.QteVendue ?? 0;
                    decimal prix = dtl.Prix ?? 0;
                    // The discount is stored as a percentage. For example, 15 becomes 0.15.
                    decimal escompte = (dtl.Escompte ?? 0) / 100;

                    // Unit price after discount is rounded first, then the total. Example:
                    // quantity 1, price 100, discount 15 gives 100 - 15 = 85.00 as the creditable
                    // amount.
                    quantiteDejaExpedier = Math.Round(qteVendu * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                    // Once the already-returned amount reaches the line amount, nothing is left to
                    // credit.
                    if (quantiteDejaExpedier - quantiteDejaRetourner <= 0)
                    {
                        string msg = isAnglais ? "This installation is fully credited" : "Cette installation est entièrement créditée";

                        if (afficherBoiteMessage)
                            MessageBox.Show(msg, "Attention");
                        else
                            throw new InvalidOperationException(msg);

                        return false;
                    }

                    // This is the amount already paid to the service provider for this
                    // installation. It limits how much of the line can still be credited.
                    decimal montantInstallationPayeAuFournisseur = dtl.GetMontantInstallationPaye(commande);

                    // The credit is refused when the provider's paid amount uses up what is left
                    // after earlier returns.
                    if (montantInstallationPayeAuFournisseur > 0 && quantiteDejaExpedier - quantiteDejaRetourner - montantInstallationPayeAuFournisseur <= 0)
                    {
                        string msg = "";

                        if (isAnglais)
                            msg = $"You are not allowed to credit an already paid installation to the service provider.\nPaid to the service provider: {montantInstallationPayeAuFournisseur.ToString("C")}.";
                        else
                            msg = $"Vous n'êtes pas autorisé à créditer une installation payée au fournisseur de service.\nPayé au fournisseur de service : {montantInstallationPayeAuFournisseur.ToString("C")}.";

                        //On ajoute une validation sur les autorisations de l'usager
                        if (afficherBoiteMessage)
                            MessageBox.Show(msg, "Attention");
                        else
                            throw new InvalidOperationException(msg);

                        // This is reached only in interactive mode, because the other mode has
                        // already thrown. A user without this authorization makes the method
                        // return false. Granted authorization lets the return continue.
                        if (!frmAutorisation.Autoriser("authoriser_credit_ins_paye", ""))
                            return false;
                    }
                    else
                    {
                        // When the line reports a frozen cost, the method stops and returns false
                        // without any message.
                        if (dtl.IsCoutGeler(commande))
                            return false;
                    }
                }
                else
                {
                    // An installation sold in several units is tracked by quantity, so the sold
                    // quantity stands as the shipped quantity.
                    decimal qteVendu = dtl.QteVendue ?? 0;
                    quantiteDejaExpedier = qteVendu;

                    if (quantiteDejaExpedier - quantiteDejaRetourner <= 0)
                    {
                        string msg = isAnglais ? "This installation is fully credited" : "Cette installation est entièrement créditée";

                        if (afficherBoiteMessage)
                            MessageBox.Show(msg, "Attention");
                        else
                            throw new InvalidOperationException(msg);

                        // Returning false after the message lets the interactive caller abandon
                        // the return without an exception.
                        return false;
                    }

                    // Prepare variables for calculation
                    decimal qteVendue = dtl.QteVendue ?? 0;
                    decimal prix = dtl.Prix ?? 0;
                    decimal escompte = dtl.Escompte ?? 0;

                    // This is the same provider-paid check as the single-unit branch, but here it
                    // works from the quantity, price and discount values read just above.
                    decimal montantInstallationPayeAuFournisseur = dtl.GetMontantInstallationPaye(commande);

                    if (montantInstallationPayeAuFournisseur > 0 && qteVendue * (prix - (prix * escompte)) - quantiteDejaRetourner - montantInstallationPayeAuFournisseur <= 0)
                    {
                        string msg = "";

                        if (isAnglais)
                            msg = $"You are not allowed to credit an already paid installation to the service provider.\nPaid to the service provider: {montantInstallationPayeAuFournisseur.ToString("C")}.";
                        else
                            msg = $"Vous n'êtes pas autorisé à créditer une installation payée au fournisseur de service.\nPayé au fournisseur de service : {montantInstallationPayeAuFournisseur.ToString("C")}.";

                        //On ajoute une validation sur les autorisations de l'usager
                        if (afficherBoiteMessage)
                            MessageBox.Show(msg, "Attention");
                        else
                            throw new InvalidOperationException(msg);

                        // As in the single-unit branch, only a granted authorization lets the
                        // return go on past this point.
                        if (!frmAutorisation.Autoriser("authoriser_credit_ins_paye", ""))
                            return false;
                    }
                    else
                    {
                        if (dtl.IsCoutGeler(commande))
                            return false;
                    }
                }
            }
            #endregion

            if (cat != null)
                if ((cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && dtl.QteExpedie > 0 && quantiteDejaRetourner >= (dtl.QteVendue ?? 0))
                {
                    string msg = "Impossible d'effectuer un retour de marchandise sur ce produit, il n'existe aucune quantité expédiée ou la quantité maximale pouvant être retournée est atteinte";

                    if (isAnglais)
                        msg = "It is impossible to return this item, there is no shipped quantity or the maximum quantity that can be returned has been reached";

                    if (afficherBoiteMessage)
                        MessageBox.Show(msg, "Attention");
                    else
                        throw new InvalidOperationException(msg);

                    return false;
                }

            // This uses the same category test as the quantity calculation, so only quantities
            // measured above are capped here.
            if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                // The requested quantity is capped at what is left. Example: 5 shipped, 3 already
                // returned and 4 requested gives a return of 2.
                decimal maximumQteRegion = quantiteDejaExpedier - quantiteDejaRetourner;
                if (quantite > maximumQteRegion)
                    quantite = maximumQteRegion;

                // A cap of zero means everything shipped has already been returned.
                if (quantite == 0)
                {
                    string msg = "Impossible d'effectuer un retour de marchandise sur ce produit, la quantité maximale pouvant être retournée est atteinte";
                    if (isAnglais)
                        msg = "It is impossible to return this item, the maximum quantity that can be returned has been reached";

                    if (afficherBoiteMessage)
                        MessageBox.Show(msg, "Attention");
                    else
                        throw new InvalidOperationException(msg);

                    return false;
                }
            }


            // A category flagged as non-returnable blocks the return whatever the quantities are.
            if (cat.RetourEnInv == Categories.Retour.nonRetournable)
            {
                string msg = $"Les produits « {cat.DescriptionFr} » ne sont pas retournables";
                if (isAnglais)
                    msg = $"\" {cat.DescriptionAn} \" Products are not returnable";

                if (afficherBoiteMessage)
                    MessageBox.Show(msg, "Attention");
                else
                    throw new InvalidOperationException(msg);

                return false;
            }

            // Vérifier si la facture existe
            if (dtl.IdFacture is not > 0 && !param.DesactiverSuiviLivraison)
            {
                // The shipping status codes are looked up by code in the provided list. The method
                // throws when any of the four is missing.
                TypeEntite? sommePret = lstStatus.Find(x => x.Code == "SP");
                TypeEntite? pret = lstStatus.Find(x => x.Code == "P");
                TypeEntite? prevenu = lstStatus.Find(x => x.Code == "POU");
                TypeEntite? expedie = lstStatus.Find(x => x.Code == "EXP");

                if (sommePret == null || pret == null || prevenu == null || expedie == null)
                    throw new InvalidOperationException("Les statuts d'expédition nécessaires au retour sont incomplets.");

                int idSommePret = sommePret.Id;
                int idPret = pret.Id;
                int idPrevenu = prevenu.Id;
                int idExpedie = expedie.Id;

                List<Livraisons> lstLivraison = Livraisons.GetLstLivraisonParIdLigneTransac(commande, dtl.IdLigneTransaction);
                int nombreLivreNonExpedie = 0;

                foreach (Livraisons liv in lstLivraison)
                {
                    // A delivery counts when its status is one of the four shipping statuses, or
                    // when its status is 0.
                    if (!(liv.Statut != idSommePret && liv.Statut != idPret && liv.Statut != idPrevenu && liv.Statut != idExpedie) || liv.Statut == 0)
                        nombreLivreNonExpedie++;

                    // Prendre en compte la Quantité de la 0.1 expédié
                    if (liv.Statut == 0)
                        quantiteDejaExpedier += Convert.ToDecimal(LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(commande, dtl.IdLigneTransaction, liv.IdLivraison));
                }

                // When no delivery has a returnable status, interactive mode opens a dedicated
                // dialog for the transaction, and other callers get an exception.
                if (nombreLivreNonExpedie == 0)
                {
                    if (afficherBoiteMessage)
                    {
                        frmMsgNonExp msgNonExp = new frmMsgNonExp(transac.IdTransaction);
                        msgNonExp.ShowDialog();
                    }
                    else
                    {
                        string msg = isAnglais ?
                            "No shipped quantity that can be returned has been detected" :
                            "Aucune quantité expédiée pouvant être retournée n'a été détecté";

                        throw new InvalidOperationException(msg);
                    }

                    return false;
                }
                else if (quantiteDejaExpedier == 0 || quantiteDejaExpedier - quantiteDejaRetourner <= 0)
                {
                    string msg = isAnglais ?
                            "No shipped quantity that can be returned has been detected" :
                            "Aucune quantité expédiée pouvant être retournée n'a été détecté";

                    if (afficherBoiteMessage)
                        MessageBox.Show(msg, "Attention");
                    else
                        throw new InvalidOperationException(msg);

                    return false;
                }
            }

            // Bloquer le processus si la commande n'a pas été réceptionnée * 015
            if (dtl.IdFacture is null or <= 0)
            {
                DetailCommande commandeFournisseur = db.GetCommandeFournisseur.GetDtlCommParIdDtlTransac(commande, dtl.IdLigneTransaction);

                if (commandeFournisseur != null && commandeFournisseur.qteRecu <= 0)
                {
                    string msg = isAnglais ?
                            "You can not make a return on a non received order" :
                            "Vous ne pouvez faire un retour de marchandise sur une commande non reçue";

                    if (afficherBoiteMessage)
                        MessageBox.Show(msg, "Attention");
                    else
                        throw new InvalidOperationException(msg);

                    return false;
                }
            }

            // When this flag is set, an uninvoiced line on a flat-rate invoice still takes the
            // invoice-credit path below.
            Boolean faireFactureAvoirAnnulation = false;
            // This is cleared when the credit creates its own stock, so the original stock is not
            // incremented as well.
            Boolean mettreAjourLeStockDeLaLigneTransactionNormale = true;

            // A flat-rate transaction of an invoice or direct-invoice type must be credited
            // through the invoice. For other types, the flag stays false.
            if (db.GetFacturation.EstForfaitaire(commande, transac.IdTransaction))
            {
                if (transac.TypeTransaction is Transaction.TypeDeTransaction.facture or Transaction.TypeDeTransaction.factureDirecte)
                    faireFactureAvoirAnnulation = true;
                else
                {
                    //Je crois que c'est non applicable mais je ne suis pas sûr
                }
            }

            // In interactive mode, the dialog starts from the capped quantity. Its comment, branch
            // and quantity then replace the values passed by the caller.
            if (afficherBoiteMessage)
            {
                frmBoiteMessage2 frmChoix = new frmBoiteMessage2(quantite, prod, stockAvecLaLigneTransaction, dtl.IdLigneTransaction, false, notifRetour);
                frmChoix.ShowDialog();

                if (frmChoix.ChoixSelectione == frmBoiteMessage2.Choix.annuler)
                    return false;
                else
                {
                    commentaire = frmChoix.Commentaire;
                    idSuccursale = frmChoix.IdSuccursale;
                    quantite = frmChoix.ValeurDouble;
                }
            }

            // This is the quantity already relocated elsewhere for the return notification. Only
            // the rest is put back into the return location further down.
            decimal QuantiteQuiACoteAutre = 0;

            if (idNotificationRetourProduit != null)
                QuantiteQuiACoteAutre = db.GetNotification.GetSommeRelocaliseParNotificationProduitRetour(commande, idNotificationRetourProduit.Value);

            int idEdtlCredit = 0;
            int idTransacRetourMobl = 0;

            // Crediting takes one of two paths. Invoiced or flat-rate lines go through an invoice
            // return. Other lines receive a negative credit line on the same transaction.
            if (choixSelectionner == frmBoiteMessage2.Choix.crediter)
            {
                #region création de la ligne d'identification du retour

                if ((dtl.IdFacture is > 0) || faireFactureAvoirAnnulation)
                {
                    // Crediting an invoice needs an accounting period that covers the current
                    // date. Without one, the return stops and the message explains how to create a
                    // fiscal year.
                    Periode? ex = db.GetExercice.GetPeriodeParDate(commande, DateTime.Now);

                    if (ex == null)
                    {
                        string msg = isAnglais ? "Unfortunately the current return cannot be made because the current accounting period does not exist. You need to create a new fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button." :
                        "Malheureusement le retour en cours ne peut pas être effectué car la période comptable en cours n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période » .";

                        if (afficherBoiteMessage)
                            MessageBox.Show(msg, "Attention");
                        else
                            throw new InvalidOperationException(msg);

                        return false;
                    }

                    int idCrediterFacture = 0;

                    if (dtl.IdFacture != null)
                        idCrediterFacture = dtl.IdFacture.Value;
                    else
                    {
                        Facture? F = db.GetFacturation.GetFactureParIdTransaction(commande, transac.IdTransaction);
                        if (F != null)
                            idCrediterFacture = F.IdFacture;
                    }

                    int[] resultats;

                    // Outside return mode, 0 is passed as the return transaction id. In return
                    // mode, the caller's idTransacRetour is passed, and the flag is then reset for
                    // the next call.
                    if (modeRetour == false)
                        resultats = RetourFactureMobile(commande, transac, dtl.IdLigneTransaction, quantite, 0, frmTransac, commentaire, idSuccursale, isAnglais, idUsagerEnCours, idNotificationRetourProduit, QuantiteQuiACoteAutre, database, address);
                    else
                    {
                        resultats = RetourFactureMobile(commande, transac, dtl.IdLigneTransaction, quantite, idTransacRetour, frmTransac, commentaire, idSuccursale, isAnglais, idUsagerEnCours, idNotificationRetourProduit, QuantiteQuiACoteAutre, database, address);
                        modeRetour = false;
                    }

                    // The three ids from the invoice return are split by position. Element 0 is
                    // the return transaction, element 1 the credit line and element 2 the return
                    // record used by notifications.
                    idTransacRetourMobl = resultats[2];
                    idTransacRetour = resultats[0];
                    idEdtlCredit = resultats[1];

                    string numFacture = string.Empty;

                    // The invoice number on the tracking header comes from the line's own invoice
                    // when it has one. Otherwise it is the transaction's invoice string.
                    if (dtl.IdFacture != null)
                        numFacture = db.GetFacturation.GetNumeroParIdFacture(commande, dtl.IdFacture.Value);
                    else
                        numFacture = transac.StrFacture;

                    SuiviTransaction.Entete stEntete = new SuiviTransaction.Entete(
                        commande,
                        DateTime.Now,
                        transac.IdTransaction,
                        idUsagerEnCours,
                        SuiviTransaction.ActionPosee.retourMarchandise
                        , idSuccursale,
                        numFacture);

                    stEntete.Facture = numFacture;
                    stEntete.Insert2(commande);
                }
                else
                {
                    #region réorganisation des lignes en rang sur la transaction

                    // Every line after the returned line, or after its group, is shifted down by
                    // one. This frees the number dtl.Ligne + 1 for the credit line.
                    List<Detail> lstDetailTransac = db.GetFacturation.GetLstDetailParTransacPourAffichage(commande, transac.IdTransaction);
                    int ligneRangement;

                    if (dtl.IdTransactionEnsemble != null)
                    {
                        // For a line inside a group, renumbering starts after the group header
                        // that shares its group id.
                        ligneRangement = lstDetailTransac.IndexOf(lstDetailTransac.Find(x => x.TypeLigne == Detail.TypeDeLigne.ensemble && x.IdTransactionEnsemble == dtl.IdTransactionEnsemble)) + 1;
                        while (ligneRangement < lstDetailTransac.Count)
                        {
                            // Lines that are neither details nor groups, and details that belong
                            // to a group, are skipped. Only top-level details and group headers
                            // are renumbered.
                            if (lstDetailTransac[ligneRangement].TypeLigne != Detail.TypeDeLigne.detail && lstDetailTransac[ligneRangement].TypeLigne != Detail.TypeDeLigne.ensemble || lstDetailTransac[ligneRangement].TypeLigne == Detail.TypeDeLigne.detail && lstDetailTransac[ligneRangement].IdTransactionEnsemble != null)
                            {
                                ligneRangement++;
                                continue;
                            }

                            // A group header with a group id is renumbered through the group
                            // update, and any other counted line through the plain line update.
                            if (lstDetailTransac[ligneRangement].TypeLigne == Detail.TypeDeLigne.ensemble && lstDetailTransac[ligneRangement].IdTransactionEnsemble != null)
                                lstDetailTransac[ligneRangement].UpdateLigneTransactionEnsemble2(commande, lstDetailTransac[ligneRangement].Ligne + 1);
                            else
                                lstDetailTransac[ligneRangement].UpdateLigne2(commande, lstDetailTransac[ligneRangement].Ligne + 1);

                            ligneRangement++;
                        }
                    }
                    else
                    {
                        // For a line outside any group, renumbering starts right after the
                        // returned line itself.
                        ligneRangement = lstDetailTransac.IndexOf(lstDetailTransac.Find(x => x.TypeLigne == Detail.TypeDeLigne.detail && x.IdLigneTransaction == dtl.IdLigneTransaction)) + 1;
                        while (ligneRangement < lstDetailTransac.Count)
                        {
                            if (lstDetailTransac[ligneRangement].TypeLigne != Detail.TypeDeLigne.detail && lstDetailTransac[ligneRangement].TypeLigne != Detail.TypeDeLigne.ensemble || lstDetailTransac[ligneRangement].TypeLigne == Detail.TypeDeLigne.detail && lstDetailTransac[ligneRangement].IdTransactionEnsemble != null)
                            {
                                ligneRangement++;
                                continue;
                            }

                            if (lstDetailTransac[ligneRangement].TypeLigne == Detail.TypeDeLigne.ensemble && lstDetailTransac[ligneRangement].IdTransactionEnsemble != null)
                                lstDetailTransac[ligneRangement].UpdateLigneTransactionEnsemble2(commande, lstDetailTransac[ligneRangement].Ligne + 1);
                            else
                                lstDetailTransac[ligneRangement].UpdateLigne2(commande, lstDetailTransac[ligneRangement].Ligne + 1);

                            ligneRangement++;
                        }
                    }
                    #endregion

                    #region Création de la ligne de transaction

                    // Unit cost and transport provision, each read as 0 when null, make up the
                    // inventory value of one returned unit.
                    decimal totalCoutParUnite = dtl.Cout ?? 0;
                    decimal totalCoutProvisionTransportParUnite = dtl.ProvisionTransport ?? 0;
                    decimal prix = dtl.Prix ?? 0;
                    decimal pct = dtl.Escompte ?? 0;

                    // The discount is applied to the price with rounding before the total is
                    // computed.
                    if (pct > 0)
                        prix -= Math.Round(prix * pct, 2, MidpointRounding.AwayFromZero);

                    // Both totals are negative because they reverse a sale. Example: quantity 2 at
                    // a net price of 8.50 gives -17.00 collected. A cost of 10 plus a provision of
                    // 1.5 gives -23.00 in inventory value.
                    decimal totalQuantiteEncaisser = Math.Round(quantite * prix, 2, MidpointRounding.AwayFromZero) * -1;
                    decimal totalQuantiteEnInv = Math.Round(quantite * (totalCoutParUnite + totalCoutProvisionTransportParUnite), 2, MidpointRounding.AwayFromZero) * -1;

                    // Création de la ligne de transaction
                    Detail dtlCredit = new Detail(
                        0,
                        transac.IdTransaction,
                        null,
                        (dtl.Ligne + 1))
                    {
                        IdProduit = dtl.IdProduit,
                        IdStock = dtl.IdStock,
                        Description = dtl.Description,
                        IdFournisseur = dtl.IdFournisseur,
                        QteVendue = quantite * -1,
                        QteExpedie = quantite * -1,
                        IdUniteMesure = dtl.IdUniteMesure,
                        Cout = dtl.Cout,
                        Prix = dtl.Prix,
                        ProvisionTransport = dtl.ProvisionTransport,
                        Escompte = pct,
                        IdGroupe = dtl.IdGroupe,
                        PrixRegulier = dtl.PrixRegulier,
                        SurchargeAchat = dtl.SurchargeAchat
                    };

                    // The note marks the credit line as a merchandise return in the interface
                    // language.
                    if (isAnglais)
                        dtlCredit.Note = "MERCHANDISE RETURN";
                    else
                        dtlCredit.Note = "RETOUR DE MARCHANDISE";

                    // A category that generates stock receives new stock for the returned units,
                    // and the credit line points to it. The original stock is then left alone.
                    if (cat.RetourEnInv == Categories.Retour.genereStock)
                    {
                        dtlCredit.IdStock = CreerNouveauStockPourRetourMobile(commande, (int)dtl.IdProduit, (int)dtl.IdStock,
                            quantite, dtl.IdLigneTransaction,
                            MouvementInv.Provenance.bv, transac, db.GetLocalisation.GetIdLocalisationRetour(commande, idSuccursale), idSuccursale, idUsagerEnCours, idNotificationRetourProduit, database, address);
                        mettreAjourLeStockDeLaLigneTransactionNormale = false;
                    }

                    // Once inserted, the credit line has an id. The tracking, return and
                    // notification records below use that id.
                    dtlCredit.Insert2(commande, null, null);
                    idEdtlCredit = dtlCredit.IdLigneTransaction;

                    #endregion

                    // Création du suivi ligne 
                    SuiviTransaction.Detail stLigne = new SuiviTransaction.Detail(
                        DateTime.Now,
                        dtlCredit.IdLigneTransaction,
                        idUsagerEnCours,
                        SuiviTransaction.ActionPosee.nouvelleLigne,
                        idSuccursale,
                        dtlCredit.IdTransaction,
                        dtlCredit,
                        db.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlCredit.IdLigneTransaction), param.LocRetourBloque, lstCats, lstStatus, isAnglais, param, commande);

                    stLigne.Insert2(commande);

                    #region création du retour de la ligne

                    // The return record links the original line to its credit line, with the
                    // quantity and the positive value of the credited amount.
                    Retour rt = new Retour(0, dtl.IdLigneTransaction, dtlCredit.IdLigneTransaction, quantite, Math.Abs(totalQuantiteEncaisser), Retour.Type.quantite, DateTime.Now, idUsagerEnCours, idSuccursale, commentaire, idNotificationRetourProduit);

                    rt.Insert(commande);
                    idTransacRetourMobl = rt.IdRetour;

                    #endregion

                    #region Création de la ligne DuJour

                    // This is a daily journal entry holding the negative inventory value and
                    // negative collected amount of the return.
                    DuJour duJ = new DuJour(0, transac.IdTransaction, DateTime.Now, totalQuantiteEnInv, totalQuantiteEncaisser, transac.TypeTransaction, DuJour.ActionPosee.retourMarchandise, idSuccursale);
                    duJ.Insert2(commande, null, null);

                    #endregion

                    #region création du suivi-invoice de la ligne

                    // This is a tracking record on the original line, with the returned quantity
                    // stored as a negative change.
                    SuiviTransaction.Detail stRetour = new SuiviTransaction.Detail(
                        DateTime.Now,
                        dtl.IdLigneTransaction,
                        idUsagerEnCours,
                        SuiviTransaction.ActionPosee.retourMarchandise,
                        idSuccursale,
                        dtl.IdTransaction,
                        dtl,
                        db.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtl.IdLigneTransaction), param.LocRetourBloque, lstCats, lstStatus, isAnglais, param, commande);

                    stRetour.ValeurModifie = quantite * -1;
                    stRetour.Insert2(commande);

                    if (mettreAjourLeStockDeLaLigneTransactionNormale)
                    {
                        // Only the part not already relocated goes back into stock. Example:
                        // returning 5 with 2 relocated puts back 3. Returning 5 with 5 relocated
                        // changes nothing.
                        if (QuantiteQuiACoteAutre == 0 || quantite - QuantiteQuiACoteAutre > 0)
                        {
                            // The stock is increased at the branch's return location. The
                            // inventory movement below is built with that same net quantity.
                            Stock.ModifierQuantite2(commande, stockAvecLaLigneTransaction.id, db.GetLocalisation.GetIdLocalisationRetour(commande, idSuccursale), idSuccursale, quantite - QuantiteQuiACoteAutre, database, address);
                            MouvementInv retour = new(
                                commande,
                                prod.id,
                                stockAvecLaLigneTransaction.id,
                                transac.Reference.ToString(),
                                string.Empty,
                                Convert.ToDouble(quantite - QuantiteQuiACoteAutre),
                                MouvementInv.Provenance.bv,
                                MouvementInv.ActionPosee.modifier, idSuccursale, db.GetLocalisation.GetIdLocalisationRetour(commande, idSuccursale), new CommandeContext { IdUsager = idUsagerEnCours });
                        }
                    }

                    #endregion

                    #region Création du suivi entête

                    // This tracking header records the return on the transaction without an
                    // invoice number.
                    SuiviTransaction.Entete stEn = new SuiviTransaction.Entete(
                    commande,
                    DateTime.Now,
                    transac.IdTransaction,
                    idUsagerEnCours,
                    SuiviTransaction.ActionPosee.retourMarchandise, idSuccursale, false);

                    stEn.Insert2(commande);
                    #endregion
                }
                #endregion

            }
            else if (choixSelectionner == frmBoiteMessage2.Choix.nePasCrediter)
            {
                // Without credit, only categories with a reservation mode or without inventory
                // management get stock, tracking and a return record. Other categories go straight
                // to the adjustment and notifications.
                if ((cat.ModeDeReservation != Categories.ModeReservation.nonApplicable) || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                {
                    ///Création d'un mouvement d'inventaire
                    if (cat.RetourEnInv == Categories.Retour.genereStock)
                    {
                        ///Génération d'un nouveau produit
                        CreerNouveauStockPourRetourMobile(commande, (int)dtl.IdProduit, (int)dtl.IdStock, quantite, dtl.IdLigneTransaction, MouvementInv.Provenance.bv,
                            transac, db.GetLocalisation.GetIdLocalisationRetour(commande, idSuccursale), idSuccursale, idUsagerEnCours, idNotificationRetourProduit, database, address);
                    }
                    else
                    {
                        // As in the credit path, only the quantity not already relocated goes back
                        // into the return location.
                        if (QuantiteQuiACoteAutre == 0 || quantite - QuantiteQuiACoteAutre > 0)
                        {
                            //Remet en inventaire       
                            Stock.ModifierQuantite2(commande, stockAvecLaLigneTransaction.id, db.GetLocalisation.GetIdLocalisationRetour(commande, idSuccursale), idSuccursale, quantite - QuantiteQuiACoteAutre, database, address);
                            MouvementInv retour = new(
                                commande,
                                prod.id,
                                stockAvecLaLigneTransaction.id,
                                transac.Reference.ToString(),
                                string.Empty,
                                Convert.ToDouble(quantite - QuantiteQuiACoteAutre),
                                MouvementInv.Provenance.bv,
                                MouvementInv.ActionPosee.modifier, idSuccursale, db.GetLocalisation.GetIdLocalisationRetour(commande, idSuccursale), new CommandeContext { IdUsager = idUsagerEnCours });
                        }
                    }

                    #region création du suivi-invoice de la ligne
                    SuiviTransaction.Detail stRetour = new SuiviTransaction.Detail(
                       DateTime.Now,
                       dtl.IdLigneTransaction,
                       idUsagerEnCours,
                       SuiviTransaction.ActionPosee.retourMarchandise,
                       idSuccursale,
                       dtl.IdTransaction,
                       dtl,
                       db.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtl.IdLigneTransaction), param.LocRetourBloque, lstCats, lstStatus, isAnglais, param, commande);

                    stRetour.ValeurModifie = quantite * -1;
                    stRetour.Insert2(commande);
                    #endregion

                    #region Création du suivi entête

                    SuiviTransaction.Entete stEn = new SuiviTransaction.Entete(
                    commande,
                    DateTime.Now,
                    transac.IdTransaction,
                    idUsagerEnCours,
                    SuiviTransaction.ActionPosee.retourMarchandise, idSuccursale, false);

                    stEn.Insert2(commande);
                    #endregion

                    #region création du retour de la ligne

                    // Without credit, the return record has no credit line, shown as id 0, and an
                    // amount of 0.
                    Retour rt = new Retour(0, dtl.IdLigneTransaction, 0, quantite, 0, Retour.Type.quantite, DateTime.Now, idUsagerEnCours, idSuccursale, commentaire, idNotificationRetourProduit);

                    rt.Insert(commande);
                    idTransacRetourMobl = rt.IdRetour;
                    // The group notification below then points at the original line, because no
                    // credit line exists.
                    idEdtlCredit = dtl.IdLigneTransaction;
                    #endregion
                }
            }
            // This runs for any no-credit return, even when the category test above skipped the
            // stock update.
            if (choixSelectionner == frmBoiteMessage2.Choix.nePasCrediter)
            {
                // A null cost gives 0 here, and that skips the adjustment. Example: 3 units at a
                // cost of 12.50 gives 37.50.
                decimal montantAjustement = quantite * dtl.Cout ?? 0;

                // An adjustment is booked only when an adjustment product is set in the parameters
                // and the amount is positive.
                if (param.IdProduitAjustementRetourMarchandise > 0 && montantAjustement > 0)
                {
                    /// 'Création de l'ajustement
                    Detail? dtlA = db.GetFacturation.GetDetailParIdProduitEtTransac(commande, param.IdProduitAjustementRetourMarchandise, dtl.IdTransaction);

                    // An adjustment line already on the transaction accumulates each new cost, and
                    // its sold quantity is set to -1.
                    if (dtlA != null)
                    {
                        dtlA.QteVendue = nombreProduit;
                        if (dtlA.Cout is null)
                            dtlA.Cout = montantAjustement;
                        else
                            dtlA.Cout += montantAjustement;

                        dtlA.Update2(commande, null, null);


                        if (transac.TypeTransaction is Transaction.TypeDeTransaction.facture or Transaction.TypeDeTransaction.factureDirecte)
                        {
                            // On a flat-rate invoice, the adjustment also lowers the invoiced
                            // cost. It is taken from the last existing flat-rate entry of the
                            // line, or a new entry on the latest invoice carries the negative
                            // cost.
                            if (db.GetFacturation.EstForfaitaire(commande, transac.IdTransaction))
                            {
                                List<TaxeFacture.DetailForfaitaire> lstDfAjustement = TaxeFacture.DetailForfaitaire.GetDetailParIdLigneTransac(commande, dtlA.IdLigneTransaction);

                                if (lstDfAjustement.Count > 0)
                                {
                                    var dernierDetail = lstDfAjustement.Last();
                                    dernierDetail.CoutantFacture -= montantAjustement;
                                    dernierDetail.Update(commande);
                                }
                                else
                                {
                                    Facture F = db.GetFacturation.GetDerniereFactureParIdTransaction(commande, transac.IdTransaction);
                                    TaxeFacture.DetailForfaitaire df = new TaxeFacture.DetailForfaitaire(F.Numero, dtlA.IdLigneTransaction);
                                    df.CoutantFacture = -1 * montantAjustement;
                                    df.VendantFacture = 0;
                                    df.Insert(commande);
                                }
                            }
                        }
                    }
                    else
                    {
                        Produit? pro = db.GetProduit.GetProduitParId(commande, param.IdProduitAjustementRetourMarchandise);
                        // The new adjustment line takes the next free line number, a zero price
                        // and the stock of the adjustment product.
                        dtlA = new Detail(0, dtl.IdTransaction, null, db.GetFacturation.GetProchaineLigne(commande, dtl.IdTransaction));
                        dtlA.Description = pro.Description;
                        dtlA.QteVendue = nombreProduit;
                        dtlA.Prix = 0;
                        dtlA.IdProduit = param.IdProduitAjustementRetourMarchandise;
                        dtlA.IdStock = db.GetStock.GetStockParIdProduit(commande, pro.id).id;
                        dtlA.Cout = montantAjustement;
                        dtlA.PrixRegulier = 0;

                        Boolean faireUnFormetaire = false;

                        // On a normal invoice, the adjustment line joins the invoice of the
                        // returned line. On a flat-rate invoice, a flat-rate entry is created once
                        // the line has an id.
                        if (transac.TypeTransaction is Transaction.TypeDeTransaction.facture or Transaction.TypeDeTransaction.factureDirecte)
                        {
                            if (!db.GetFacturation.EstForfaitaire(commande, transac.IdTransaction))
                                dtlA.IdFacture = dtl.IdFacture;
                            else
                                faireUnFormetaire = true;
                        }

                        dtlA.Insert2(commande, null, null);

                        if (transac.TypeTransaction is Transaction.TypeDeTransaction.facture or Transaction.TypeDeTransaction.factureDirecte)
                        {
                            if (faireUnFormetaire)
                            {
                                Facture F = db.GetFacturation.GetDerniereFactureParIdTransaction(commande, transac.IdTransaction);
                                TaxeFacture.DetailForfaitaire df = new TaxeFacture.DetailForfaitaire(F.Numero, dtlA.IdLigneTransaction);
                                df.CoutantFacture = -1 * montantAjustement;
                                df.VendantFacture = 0;
                                df.Insert(commande);
                            }
                        }
                    }
                }
            }

            // The seller of the transaction is notified when someone else makes the return. The
            // message names that user, the line and, if given, the comment.
            if (idUsagerEnCours != transac.IdUsagerVendeur)
            {
                Usager us = db.GetUsager.GetUsagerParId(commande, idUsagerEnCours);

                Notification n = new Notification();
                n.AGroupeUsager = Notification.GroupNotification.aucun;
                n.AUsager = transac.IdUsagerVendeur;

                if (isAnglais)
                    n.Commentaire = $"Return merchandise was done on line {dtl.Ligne} by {us.Prenom + " " + us.Nom} | {dtl.Description}";
                else
                    n.Commentaire = $"Un retour de marchandise a été fait ligne {dtl.Ligne} par {us.Prenom + " " + us.Nom} | {dtl.Description}";

                if (!string.IsNullOrWhiteSpace(commentaire))
                {
                    if (isAnglais)
                        n.Commentaire += $" | Comment : {commentaire}";
                    else
                        n.Commentaire += $" | Commentaire : {commentaire}";
                }

                n.commentaireGlobal = isAnglais ? "Merchandise return" : "Retour de marchandise";
                n.Date = DateTime.Now;
                n.DeUsager = idUsagerEnCours;
                n.idLigneTransaction = dtl.IdLigneTransaction;
                n.numReference = transac.Reference.ToString();
                n.typeNotification = Notification.TypeNotification.retourMarchandise;
                n.IdSuccursale = idSuccursale;

                n.InsertDuMobile2(commande, idUsagerEnCours);
            }

            // For the tracked inventory modes, the merchandise-return group is notified. The
            // notification carries the credit line or the original line, the return id and a type
            // that matches the chosen action.
            if ((cat.ModeDeReservation != Categories.ModeReservation.nonApplicable) || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                Usager us = db.GetUsager.GetUsagerParId(commande, idUsagerEnCours);
                Notification n = new Notification();
                n.AGroupeUsager = Notification.GroupNotification.retourMarchandise;
                n.AUsager = 0;
                if (isAnglais)
                    n.Commentaire = $"Merchandise return was done on line {dtl.Ligne} by {us.Prenom + " " + us.Nom} | {dtl.Description}";
                else
                    n.Commentaire = $"Un retour de marchandise a été fait ligne {dtl.Ligne} par {us.Prenom + " " + us.Nom} | {dtl.Description}";

                if (!string.IsNullOrWhiteSpace(commentaire))
                {
                    if (isAnglais)
                        n.Commentaire += $" | Comment : {commentaire}";
                    else
                        n.Commentaire += $" | Commentaire : {commentaire}";
                }

                n.commentaireGlobal = string.Empty;
                n.Date = DateTime.Now;
                n.DeUsager = idUsagerEnCours;
                n.idLigneTransaction = idEdtlCredit;
                n.numReference = transac.Reference.ToString();

                if (choixSelectionner == frmBoiteMessage2.Choix.crediter)
                    n.typeNotification = Notification.TypeNotification.groupeRetourMarchandise;
                else if (choixSelectionner == frmBoiteMessage2.Choix.nePasCrediter)
                    n.typeNotification = Notification.TypeNotification.RetourSansCrediter;

                n.IdTransacPrincipale = transac.IdTransaction;
                n.IdSuccursale = idSuccursale;
                n.IdTransactionRetour = idTransacRetourMobl;
                n.InsertDuMobile2(commande, idUsagerEnCours);
            }


            // When the return came from a notification, that notification is marked as handled by
            // the current user, once every earlier step has completed.
            if (notifRetour != null)
            {
                notifRetour.TraitePar = idUsagerEnCours;
                notifRetour.Traite = true;
                notifRetour.DateTraite = DateTime.Now;
                notifRetour.NotificationTraite(commande);
            }

            return true;
        }
    }
}
