/*
 * Handles a merchandise return on one transaction line. It first works out how much of the line
 * can still be returned, and runs a chain of checks that each show a message and return early. It
 * then asks the user, through frmBoiteMessage2, for a quantity, a branch and whether to credit.
 * Crediting an invoiced or forfait ("pompier") transaction goes through RetourFacture. Other
 * credits insert a negative line in the same transaction, plus Retour, DuJour, tracking and stock
 * rows; not crediting restocks and books the cost on an adjustment product line. modeRetour and
 * idTransacRetour carry state between calls, and the last steps notify users and close the
 * incoming notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// dtl is the line being returned and transac its transaction. When notifRetour is given,
        /// the dialog starts from the amount still to return for it, and it is marked handled at
        /// the very end. When idNotificationRetourProduit is null, it is looked up from the line
        /// and the chosen quantity. frmTransac may be null; then no credit dialog is shown.
        /// </summary>
        public static void RetourDeMarchandise(Entites.Transaction.Detail dtl, Entites.Transaction transac, Entites.Notification notifRetour,
            frmTransaction2 frmTransac, ref bool modeRetour, ref int idTransacRetour, int? idNotificationRetourProduit = null)
        {
            // Fixed quantity written on the adjustment product line in the no-credit branch; the
            // returned cost itself is carried in that line's Cout, not in its quantity.
            int qteAjustementRetour = -1;
            // IdProduit.Value and IdStock.Value throw InvalidOperationException when null, so the
            // line must have both a product and a stock before a return can start.
            var prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);
            var stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock.Value);
            // The category comes from the cached list; if no entry matches prod.categorie, cat is
            // null and the first access to it throws.
            var cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            // Holds the returnable base in three roles: first the shipped quantity (or, for an
            // installation, an amount or the sold quantity), then the user's chosen quantity from
            // the dialog, which drives every later write.
            decimal qteDejaExpedieeNeRequiertPasCommanderNiRecup = 0;
            // Total already returned on this line; each "remaining" check below is the base minus
            // this value.
            decimal qteCourrante = Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(dtl.IdLigneTransaction);
            //Drop shiping ou non-gestion inv ou on est pas dans des documents de 
            //droit
            if (cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable ||
                cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                // Uninvoiced lines with delivery tracking on take the shipped total from the
                // deliveries; otherwise dtl.QteExpedie.Value is used, which throws if it is null.
                if ((dtl.IdFacture == null || dtl.IdFacture <= 0) && Entites.Singleton.GetInstance.Parametre.DesactiverSuiviLivraison == false)
                    qteDejaExpedieeNeRequiertPasCommanderNiRecup = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetTotalExpedieParIdLigneTransac(dtl.IdLigneTransaction);
                else
                    qteDejaExpedieeNeRequiertPasCommanderNiRecup = dtl.QteExpedie.Value;
            }
            else if (cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
            {
                // An installation sold as one unit is measured as a money amount instead of a
                // quantity: quantity × net price, where the net price is rounded to cents before
                // multiplying.
                if (dtl.QteVendue.Value == 1)
                {
                    decimal qte = dtl.QteVendue == null ? 0 : dtl.QteVendue.Value;
                    decimal prix = dtl.Prix == null ? 0 : dtl.Prix.Value;
                    // Escompte is stored as a percentage, so 10 becomes 0.10 here.
                    decimal esc = dtl.Escompte == null ? 0 : dtl.Escompte.Value / 100;
                    // Example: qte 1, prix 250.00, Escompte 10 gives 250 − 25 = 225.00, times 1 =
                    // 225.00. If qteCourrante is already 225.00, the check below stops the return.
                    qteDejaExpedieeNeRequiertPasCommanderNiRecup = Math.Round(qte * Math.Round((prix - (prix * esc)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    // Nothing left to credit on this installation; the message is shown and no
                    // record is written.
                    if (qteDejaExpedieeNeRequiertPasCommanderNiRecup - qteCourrante <= 0)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "This installation is fully credited";
                        else
                            msg = "Cette installation est entièrement créditée";

                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        return;
                    }

                    //si l'installation est déjà payé, pas le droit de la créditer
                    if (dtl.GetMontantInstallationPaye() > 0 && qteDejaExpedieeNeRequiertPasCommanderNiRecup - qteCourrante - dtl.GetMontantInstallationPaye() <= 0)
                    {
                        // Reached when an amount was paid to the service provider for this
                        // installation and the remaining amount minus that payment is zero or
                        // less. Example: base 225, already returned 0, paid 225 gives 0, which
                        // triggers this block.
                        string msg;
                        if (Langue.IsAnglais())
                            msg = String.Format("You are not allowed to credit an already paid installation to the service provider.\nPaid to the service provider: {0}.",
                                dtl.GetMontantInstallationPaye().ToString("C"));
                        else
                            msg = String.Format("Vous n'êtes pas autorisé à créditer une installation payée au fournisseur de service.\nPayé au fournisseur de service : {0}.",
                                dtl.GetMontantInstallationPaye().ToString("C"));

                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        // After the warning, the return goes on only if the
                        // "authoriser_credit_ins_paye" authorization succeeds. When this paid
                        // check does not trigger at all, a line whose IsCoutGeler() is true ends
                        // the return silently.
                        if (!frmAutorisation.Autoriser("authoriser_credit_ins_paye"))
                            return;
                    }
                    else if (dtl.IsCoutGeler())
                        return;
                }
                else
                {
                    // An installation with any quantity other than 1 uses the sold quantity as its
                    // base, and a null quantity counts as 0.
                    qteDejaExpedieeNeRequiertPasCommanderNiRecup = dtl.QteVendue == null ? 0 : dtl.QteVendue.Value;
                    // Same fully-credited stop as in the one-unit case, here measured in quantity.
                    if (qteDejaExpedieeNeRequiertPasCommanderNiRecup - qteCourrante <= 0)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "This installation is fully credited";
                        else
                            msg = "Cette installation est entièrement créditée";

                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        return;
                    }
                    // These values feed only the paid check below. Unlike the one-unit case, the
                    // net price is not rounded before multiplying: qte 3, prix 100, Escompte 5
                    // gives 3 × 95 = 285, before qteCourrante and the paid amount are subtracted.
                    decimal qte = dtl.QteVendue == null ? 0 : dtl.QteVendue.Value;
                    decimal prix = dtl.Prix == null ? 0 : dtl.Prix.Value;
                    decimal esc = dtl.Escompte == null ? 0 : dtl.Escompte.Value / 100;

                    // In this check the stored percentage is turned into a fraction.
                    if (dtl.GetMontantInstallationPaye() > 0 && (qte * (prix - (prix * esc)) - qteCourrante) - dtl.GetMontantInstallationPaye() <= 0)
                    {
                        // Same paid-installation warning and authorization as in the one-unit
                        // case.
                        string msg;
                        if (Langue.IsAnglais())
                            msg = String.Format("You are not allowed to credit an already paid installation to the service provider.\nPaid to the service provider: {0}.",
                                dtl.GetMontantInstallationPaye().ToString("C"));
                        else
                            msg = String.Format("Vous n'êtes pas autorisé à créditer une installation payée au fournisseur de service.\nPayé au fournisseur de service : {0}.",
                                dtl.GetMontantInstallationPaye().ToString("C"));

                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        // A failed authorization stops here; a granted one lets the return
                        // continue past the remaining checks.
                        if (!frmAutorisation.Autoriser("authoriser_credit_ins_paye"))
                            return;
                    }
                    else if (dtl.IsCoutGeler())
                        return;
                }
            }

            // Applies to every category, after the installation checks. A category marked
            // non-returnable ends the return with its French or English description.
            if (cat.RetourEnInv == Entites.Categories.Retour.nonRetournable)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = String.Format("\" {0} \" Products are not returnable", cat.DescriptionAn);
                else
                    msg = String.Format("Les produits « {0} » ne sont pas retournables", cat.DescriptionFr);

                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }

            //empeche le retour significatif si le produit n'est pas expédié. Ne s'applique pas aux produits valeur
            if ((dtl.IdFacture == null || dtl.IdFacture <= 0) && Entites.Singleton.GetInstance.Parametre.DesactiverSuiviLivraison == false)
            {
                // Status ids are looked up by their codes in the cached status list. A code with
                // no entry makes Find return null and .Id throw, so all four codes must exist.
                int idStatutEnAttenteExpedition = Entites.Singleton.GetInstance.LstStatutInstallation.Find(c => c.Code == "EXP").Id;
                int idStatutEnInstallation = Entites.Singleton.GetInstance.LstStatutInstallation.Find(c => c.Code == "P").Id;
                int idStatutEnInstallationExt = Entites.Singleton.GetInstance.LstStatutInstallation.Find(c => c.Code == "POU").Id;
                int idStatutSansInstallation = Entites.Singleton.GetInstance.LstStatutInstallation.Find(c => c.Code == "SP").Id;
                // Deliveries recorded for this line; an empty list leaves cntNonExp at 0.
                List<Entites.Livraisons> lstLivraison = Entites.Livraisons.GetLstLivraisonParIdLigneTransac(dtl.IdLigneTransaction);
                int cntNonExp = 0;
                foreach (Entites.Livraisons liv in lstLivraison)
                {
                    // A delivery counts when its status is one of the four looked-up statuses or
                    // is 0. Only status 0 deliveries also add their located delivered quantity to
                    // the base already set above.
                    if (!(liv.Statut != idStatutEnAttenteExpedition && liv.Statut != idStatutEnInstallation && liv.Statut != idStatutEnInstallationExt && liv.Statut != idStatutSansInstallation) || liv.Statut == 0)
                        cntNonExp++;
                    if (liv.Statut == 0)
                        qteDejaExpedieeNeRequiertPasCommanderNiRecup += Convert.ToDecimal(Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(dtl.IdLigneTransaction, liv.IdLivraison));
                }

                // No delivery in a counted status opens frmMsgNonExp for the transaction and stops
                // the return.
                if (cntNonExp == 0)
                {
                    frmMsgNonExp frm = new frmMsgNonExp(transac.IdTransaction);
                    frm.ShowDialog();
                    return;
                }
                else if (qteDejaExpedieeNeRequiertPasCommanderNiRecup == 0 || qteDejaExpedieeNeRequiertPasCommanderNiRecup - qteCourrante <= 0)
                {
                    // Reached when the base is zero or nothing remains once already-returned
                    // quantities are subtracted.
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "No shipped quantity that can be returned has been detected";
                    else
                        msg = "Aucune quantité expédiée pouvant être retournée n'a été détecté";

                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }

            }

            // Applies to uninvoiced lines even when delivery tracking is off. A linked
            // purchase-order line with nothing received blocks the return; with no linked order
            // line, this check is skipped.
            if ((dtl.IdFacture == null || dtl.IdFacture <= 0))
            {
                Entites.DetailCommande dc = Entites.DetailCommande.GetDtlCommParIdDtlTransac(dtl.IdLigneTransaction);
                if (dc != null)
                {
                    if (dc.qteRecu <= 0)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "You can not make a return on a non received order";
                        else
                            msg = "Vous ne pouvez faire un retour de marchandise sur une commande non reçue";

                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        return;
                    }
                }
            }

            // Without notifRetour, the dialog proposes the remaining base minus what was already
            // returned. With it, the dialog proposes the notification's total still to return, and
            // notifRetour is passed on.
            frmBoiteMessage2 frmBoiteMsg = null;
            if (notifRetour == null)
                frmBoiteMsg = new frmBoiteMessage2(qteDejaExpedieeNeRequiertPasCommanderNiRecup - qteCourrante, prod, stock, dtl.IdLigneTransaction);
            else
                frmBoiteMsg = new frmBoiteMessage2(Convert.ToDecimal(Entites.LivraisonsLocalisation.Traite.GetTotalARetourner(dtl.IdLigneTransaction)), prod, stock, dtl.IdLigneTransaction, false, notifRetour);
            frmBoiteMsg.ShowDialog();

            // Cancel leaves before any record, stock or notification is written.
            if (frmBoiteMsg.ChoixSelectione == frmBoiteMessage2.Choix.annuler)
                return;
            // From here the base variable holds the quantity the user entered, not the computed
            // maximum.
            qteDejaExpedieeNeRequiertPasCommanderNiRecup = frmBoiteMsg.ValeurDouble;

            // A notification id passed in by the caller is kept; otherwise one is looked up by
            // line and the chosen quantity, and it may stay null.
            if (idNotificationRetourProduit == null)
                idNotificationRetourProduit = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetIdNotificationRetourProduitParLigneTransactionEtQuantite(dtl.IdLigneTransaction, qteDejaExpedieeNeRequiertPasCommanderNiRecup);

            // Quantity already relocated for the return notification. Stock adjustments below move
            // only the part of the chosen quantity above it, and stays 0 when there is no
            // notification.
            decimal soldeARetournerAIMageSansRetourPrealable = 0;
            if (idNotificationRetourProduit != null)
                soldeARetournerAIMageSansRetourPrealable = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetSommeRelocaliseParNotificationProduitRetour(idNotificationRetourProduit.Value);

            // Branch chosen in the dialog; every Retour, DuJour, tracking row, stock move and
            // notification below is recorded against it.
            int idsuccrsale = frmBoiteMsg.IdSuccursale;

            // CreditePompier sends forfait invoices through the invoice path even without
            // IdFacture on the line. ajustementParCorrection turns false only when a new stock is
            // created for the return, which replaces the quantity correction.
            bool CreditePompier = false;
            bool ajustementParCorrection = true;
            // CreditePompier becomes true only when the transaction is forfaitaire and its type is
            // facture or factureDirecte.
            if (Entites.Singleton.GetInstance.GetDatabase.GetFacturation.EstForfaitaire(transac.IdTransaction))
            {
                if (transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                    CreditePompier = true;
            }

            // idTransactionRetourCredit is later written to notif.idLigneTransaction, and
            // idLigneRetourCredit to notif.IdTransactionRetour.
            int idTransactionRetourCredit = 0;
            int idLigneRetourCredit = 0;

            if (frmBoiteMsg.ChoixSelectione == frmBoiteMessage2.Choix.crediter)
            {
                // Invoice path: the line is invoiced, or the transaction is a forfait invoice.
                if ((dtl.IdFacture != null && dtl.IdFacture > 0) || CreditePompier)
                {
                    // An accounting period must exist for today's date; if none does, the return
                    // stops before anything is written.
                    Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
                    if (periode == null)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "Unfortunately the current return cannot be made because the current accounting period does not exist. You need to create a new fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button.";
                        else
                            msg = "Malheureusement le retour en cours ne peut pas être effectué car la période comptable en cours n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période » .";

                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // idFacture stays 0 when neither the line nor the transaction has an invoice.
                    int idFacture = 0;
                    if (dtl.IdFacture != null)
                        idFacture = dtl.IdFacture.Value;
                    else
                    {
                        Entites.Transaction.Facture facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(transac.IdTransaction);
                        if (facture != null)
                            idFacture = facture.IdFacture;
                    }

                    // The credit dialog is built before RetourFacture runs, so that it can be
                    // shown afterwards.
                    frmMsgCredit frmCredit = new frmMsgCredit(idFacture, transac.IdClient, transac.IdTransaction);
                    int[] resultatRetour;
                    // Outside return mode, 0 is passed as the return transaction id. In return
                    // mode, the previous idTransacRetour is passed instead, and modeRetour is then
                    // reset to false before the display step below.
                    if (!modeRetour)
                        resultatRetour = RetourFacture(transac, dtl.IdLigneTransaction, qteDejaExpedieeNeRequiertPasCommanderNiRecup, 0, frmTransac, frmBoiteMsg.Commentaire, idsuccrsale, idNotificationRetourProduit, soldeARetournerAIMageSansRetourPrealable);
                    else
                    {
                        resultatRetour = RetourFacture(transac, dtl.IdLigneTransaction, qteDejaExpedieeNeRequiertPasCommanderNiRecup, idTransacRetour, frmTransac, frmBoiteMsg.Commentaire, idsuccrsale, idNotificationRetourProduit, soldeARetournerAIMageSansRetourPrealable);
                        modeRetour = false;
                    }
                    // RetourFacture's result array holds the return transaction id at [0], the id
                    // stored in idTransactionRetourCredit at [1] and the id stored in
                    // idLigneRetourCredit at [2].
                    idLigneRetourCredit = resultatRetour[2];
                    idTransacRetour = resultatRetour[0];
                    idTransactionRetourCredit = resultatRetour[1];

                    // With a form present and the credit dialog answered Yes, the form reloads the
                    // selected transaction or, failing that, the original one. modeRetour becomes
                    // true for the caller's next return; any other outcome sets it to false.
                    if (frmTransac != null && (modeRetour || frmCredit.ShowDialog() == System.Windows.Forms.DialogResult.Yes))
                    {
                        int idTransacAffichee = transac.IdTransaction;
                        if (frmCredit.IdTransactionSelectionne > 0)
                            idTransacAffichee = frmCredit.IdTransactionSelectionne;
                        frmTransac.AfficherTransaction(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransacAffichee), true);
                        modeRetour = true;
                    }
                    else
                        modeRetour = false;

                    // The invoice number for the tracking header comes from the line's invoice
                    // when it has one, else from the transaction's StrFacture.
                    string numFacture = string.Empty;
                    if (dtl.IdFacture != null)
                        numFacture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetNumeroParIdFacture(dtl.IdFacture.Value);
                    else
                        numFacture = transac.StrFacture;

                    // Records the return on the transaction header with the invoice number, set
                    // both through the constructor and through Facture.
                    Entites.SuiviTransaction.Entete etFacture = new Entites.SuiviTransaction.Entete(DateTime.Now, transac.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandise, idsuccrsale, numFacture);
                    etFacture.Facture = numFacture;
                    etFacture.Insert();
                }
                else
                {
                    // Non-invoiced credit: the return becomes a new negative line placed right
                    // after dtl in the same transaction. Later lines must first be shifted down to
                    // free that line number.
                    System.Collections.Generic.List<Entites.Transaction.Detail> LstDtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransacPourAffichage(transac.IdTransaction);
                    if (dtl.IdTransactionEnsemble != null)
                    {
                        // From the position after dtl, every later detail or ensemble line gets
                        // Ligne + 1. Detail lines inside an ensemble and other line types are
                        // skipped, and ensemble lines with an ensemble id go through
                        // UpdateLigneTransactionEnsemble. If dtl is not found, IndexOf gives −1
                        // and the shift starts at index 0.
                        for (int i = LstDtl.IndexOf(LstDtl.Find(c => c.IdLigneTransaction == dtl.IdLigneTransaction)) + 1; i < LstDtl.Count; i++)
                        {
                            if (LstDtl[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail && LstDtl[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble ||
                                (LstDtl[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && LstDtl[i].IdTransactionEnsemble != null))
                                continue;
                            if (LstDtl[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && LstDtl[i].IdTransactionEnsemble != null)
                                LstDtl[i].UpdateLigneTransactionEnsemble(LstDtl[i].Ligne + 1);
                            else
                                LstDtl[i].UpdateLigne(LstDtl[i].Ligne + 1);
                        }
                    }
                    else
                    {

                        // Same shift as in the ensemble case above.
                        for (int i = LstDtl.IndexOf(LstDtl.Find(c => c.IdLigneTransaction == dtl.IdLigneTransaction)) + 1; i < LstDtl.Count; i++)
                        {
                            if (LstDtl[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail && LstDtl[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble ||
                                (LstDtl[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && LstDtl[i].IdTransactionEnsemble != null))
                                continue;
                            if (LstDtl[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && LstDtl[i].IdTransactionEnsemble != null)
                                LstDtl[i].UpdateLigneTransactionEnsemble(LstDtl[i].Ligne + 1);
                            else
                                LstDtl[i].UpdateLigne(LstDtl[i].Ligne + 1);
                        }
                    }


                    // Price and cost default to 0 when null; the transport provision is added to
                    // the cost for the cost total below.
                    decimal cout = dtl.Cout == null ? 0 : dtl.Cout.Value;
                    decimal pxiTransport = dtl.ProvisionTransport == null ? 0 : dtl.ProvisionTransport.Value;
                    decimal prix = dtl.Prix == null ? 0 : dtl.Prix.Value;
                    decimal esc = dtl.Escompte == null ? 0 : dtl.Escompte.Value;
                    esc = esc / 100;
                    // The discount is rounded to cents before it is subtracted. Example: prix
                    // 19.99, Escompte 15 gives 19.99 × 0.15 = 2.9985, rounded to 3.00, so the net
                    // price is 16.99.
                    if (esc > 0)
                        prix = prix - Math.Round((prix * esc), 2, MidpointRounding.AwayFromZero);

                    // Totals are negated for the credit. Example: quantity 2 at 16.99 gives
                    // −33.98, and retCout is computed the same way from Cout plus
                    // ProvisionTransport.
                    decimal retPrix = Math.Round(qteDejaExpedieeNeRequiertPasCommanderNiRecup * prix, 2, MidpointRounding.AwayFromZero) * -1;
                    decimal retCout = Math.Round(qteDejaExpedieeNeRequiertPasCommanderNiRecup * (cout + pxiTransport), 2, MidpointRounding.AwayFromZero) * -1;

                    // Uses dtl.Ligne + 1, the number freed by the shift above.
                    Entites.Transaction.Detail newDtl = new Entites.Transaction.Detail(0, transac.IdTransaction, null, dtl.Ligne + 1);
                    newDtl.IdProduit = dtl.IdProduit;
                    newDtl.IdStock = dtl.IdStock;
                    newDtl.Description = dtl.Description;
                    newDtl.IdFournisseur = dtl.IdFournisseur;
                    // Both the sold and shipped quantities are negative, so the new line offsets
                    // the original one.
                    newDtl.QteVendue = qteDejaExpedieeNeRequiertPasCommanderNiRecup * -1;
                    newDtl.QteExpedie = qteDejaExpedieeNeRequiertPasCommanderNiRecup * -1;
                    newDtl.IdUniteMesure = dtl.IdUniteMesure;
                    newDtl.Cout = dtl.Cout;
                    newDtl.Prix = dtl.Prix;
                    newDtl.ProvisionTransport = dtl.ProvisionTransport;
                    // Receives esc after the division by 100, for example 0.15 for a source
                    // Escompte of 15.
                    newDtl.Escompte = esc;
                    newDtl.IdGroupe = dtl.IdGroupe;
                    newDtl.PrixRegulier = dtl.PrixRegulier;
                    newDtl.SurchargeAchat = dtl.SurchargeAchat;
                    if (Langue.IsAnglais())
                        newDtl.Note = "MERCHANDISE RETURN";
                    else
                        newDtl.Note = "RETOUR DE MARCHANDISE";

                    // For categories that generate stock on return, a new stock is created and set
                    // on the new line, and no quantity correction happens later.
                    if (cat.RetourEnInv == Entites.Categories.Retour.genereStock)
                    {
                        newDtl.IdStock = CreerNouveauStockPourRetour(dtl.IdProduit.Value, dtl.IdStock.Value, qteDejaExpedieeNeRequiertPasCommanderNiRecup, dtl.IdLigneTransaction, Entites.MouvementInv.Provenance.bv, transac, idsuccrsale, idNotificationRetourProduit);
                        ajustementParCorrection = false;
                    }

                    // IdLigneTransaction is read right after Insert and reused for the tracking
                    // and Retour rows.
                    newDtl.Insert();
                    idTransactionRetourCredit = newDtl.IdLigneTransaction;

                    // Tracking row for the newly added line.
                    Entites.SuiviTransaction.Detail sd = new Entites.SuiviTransaction.Detail(DateTime.Now, newDtl.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.nouvelleLigne, idsuccrsale, newDtl.IdTransaction);
                    sd.Insert();

                    // Links the original and the new line, with the positive returned quantity and
                    // the credited amount as an absolute value.
                    Entites.Transaction.Retour nretour = new Entites.Transaction.Retour(0, dtl.IdLigneTransaction, newDtl.IdLigneTransaction, qteDejaExpedieeNeRequiertPasCommanderNiRecup, Math.Abs(retPrix), Entites.Transaction.Retour.Type.quantite,
                        DateTime.Now, Auth.Usager.Id, idsuccrsale, frmBoiteMsg.Commentaire, idNotificationRetourProduit);
                    nretour.Insert();
                    idLigneRetourCredit = nretour.IdRetour;

                    // Daily record of the return, with the negative cost and price totals.
                    Entites.Transaction.DuJour du = new Entites.Transaction.DuJour(0, transac.IdTransaction, DateTime.Now, retCout, retPrix, transac.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.retourMarchandise, idsuccrsale);
                    du.Insert();

                    // Tracking on the original line, storing the returned quantity as a negative
                    // value.
                    sd = new Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandise, idsuccrsale, dtl.IdTransaction);
                    sd.ValeurModifie = qteDejaExpedieeNeRequiertPasCommanderNiRecup * -1;
                    sd.Insert();

                    if (ajustementParCorrection)
                    {//modif + mouvement
                        // Adds stock at the branch's return location for the chosen quantity minus
                        // what was already relocated. Example: chosen 5 and relocated 3 moves 2;
                        // chosen 5 and relocated 5 is skipped; relocated 0 moves all 5.
                        if (soldeARetournerAIMageSansRetourPrealable == 0 || qteDejaExpedieeNeRequiertPasCommanderNiRecup - soldeARetournerAIMageSansRetourPrealable > 0)
                        {
                            Entites.Stock.ModifierQuantite(stock.id, Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idsuccrsale), idsuccrsale, qteDejaExpedieeNeRequiertPasCommanderNiRecup - soldeARetournerAIMageSansRetourPrealable);
                            // A MouvementInv is built with the same quantity, converted to double,
                            // and the same return location.
                            Entites.MouvementInv MouvIvn = new Entites.MouvementInv(prod.id, stock.id, transac.Reference.ToString(), "", Convert.ToDouble(qteDejaExpedieeNeRequiertPasCommanderNiRecup - soldeARetournerAIMageSansRetourPrealable),
                                Entites.MouvementInv.Provenance.bv, Entites.MouvementInv.ActionPosee.modifier, idsuccrsale,
                                Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idsuccrsale));
                        }

                    }

                    // Records the return on the transaction header.
                    Entites.SuiviTransaction.Entete et = new Entites.SuiviTransaction.Entete(DateTime.Now, transac.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandise, idsuccrsale, false);
                    et.Insert();
                }
            }

            else if (frmBoiteMsg.ChoixSelectione == frmBoiteMessage2.Choix.nePasCrediter && (cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable ||
                cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
            {
                // The no-credit restock runs only for reservation or non-inventory categories, so
                // installations and other categories skip straight to the cost adjustment. It
                // either creates a new stock or corrects the quantity with the same
                // relocated-amount rule as the credit branch.
                if (cat.RetourEnInv == Entites.Categories.Retour.genereStock)
                {
                    CreerNouveauStockPourRetour(dtl.IdProduit.Value, dtl.IdStock.Value, qteDejaExpedieeNeRequiertPasCommanderNiRecup, dtl.IdLigneTransaction, Entites.MouvementInv.Provenance.bv, transac, idsuccrsale, idNotificationRetourProduit);
                }
                else
                {
                    if (soldeARetournerAIMageSansRetourPrealable == 0 || qteDejaExpedieeNeRequiertPasCommanderNiRecup - soldeARetournerAIMageSansRetourPrealable > 0)
                    {
                        Entites.Stock.ModifierQuantite(stock.id, Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idsuccrsale), idsuccrsale, qteDejaExpedieeNeRequiertPasCommanderNiRecup - soldeARetournerAIMageSansRetourPrealable);
                        Entites.MouvementInv MouvIvn = new Entites.MouvementInv(prod.id, stock.id, transac.Reference.ToString(), "", Convert.ToDouble(qteDejaExpedieeNeRequiertPasCommanderNiRecup - soldeARetournerAIMageSansRetourPrealable),
                            Entites.MouvementInv.Provenance.bv, Entites.MouvementInv.ActionPosee.modifier, idsuccrsale,
                            Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idsuccrsale));
                    }
                }

                // Tracking on the original line with the negative quantity, the same as in the
                // credit branch.
                Entites.SuiviTransaction.Detail sd = new Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandise, idsuccrsale, dtl.IdTransaction);
                sd.ValeurModifie = qteDejaExpedieeNeRequiertPasCommanderNiRecup * -1;
                sd.Insert();

                Entites.SuiviTransaction.Entete et = new Entites.SuiviTransaction.Entete(DateTime.Now, transac.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandise, idsuccrsale, false);
                et.Insert();

                // The Retour row has no credit line (0) and an amount of 0. The notification then
                // points at the original line.
                Entites.Transaction.Retour nretour = new Entites.Transaction.Retour(0, dtl.IdLigneTransaction, 0, qteDejaExpedieeNeRequiertPasCommanderNiRecup, 0, Entites.Transaction.Retour.Type.quantite,
                        DateTime.Now, Auth.Usager.Id, idsuccrsale, frmBoiteMsg.Commentaire, idNotificationRetourProduit);
                nretour.Insert();
                idLigneRetourCredit = nretour.IdRetour;
                idTransactionRetourCredit = dtl.IdLigneTransaction;
            }

            // Runs for every category when the user chose not to credit, including those that
            // skipped the restock.
            if (frmBoiteMsg.ChoixSelectione == frmBoiteMessage2.Choix.nePasCrediter)
            {
                // The adjustment product id comes from this parameter object; 0 or less disables
                // the adjustment.
                Entites.Parametre ent = new Entites.Parametre(null, null, true);
                // A null Cout makes the product null, and GetValueOrDefault turns it into 0, which
                // skips the adjustment. Example: 2 × 12.50 = 25.00.
                decimal coutTotal = (qteDejaExpedieeNeRequiertPasCommanderNiRecup * dtl.Cout).GetValueOrDefault();
                if (ent.IdProduitAjustementRetourMarchandise > 0 && coutTotal > 0)
                {
                    // An adjustment line already in the transaction for that product is reused.
                    // Its cost grows by coutTotal and its quantity is set back to −1.
                    Entites.Transaction.Detail retourCredit = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParIdProduitEtTransac(ent.IdProduitAjustementRetourMarchandise, dtl.IdTransaction);
                    if (retourCredit != null)
                    {
                        retourCredit.QteVendue = qteAjustementRetour;
                        if (retourCredit.Cout == null)
                            retourCredit.Cout = coutTotal;
                        else
                            retourCredit.Cout += coutTotal;
                        retourCredit.Update();

                        if (transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                        {//ajuster coutFacture et vendantFacture pour 0
                            // On forfait invoices, the cost on the adjustment line's last forfait
                            // detail is lowered by coutTotal; if it has no forfait detail, one is
                            // created instead.
                            if (Entites.Singleton.GetInstance.GetDatabase.GetFacturation.EstForfaitaire(transac.IdTransaction))
                            {
                                List<Entites.TaxeFacture.DetailForfaitaire> LstDtlForfCredit = Entites.TaxeFacture.DetailForfaitaire.GetDetailParIdLigneTransac(retourCredit.IdLigneTransaction);
                                if (LstDtlForfCredit.Count > 0)
                                {
                                    Entites.TaxeFacture.DetailForfaitaire detailForfaitaire = LstDtlForfCredit.Last();
                                    detailForfaitaire.CoutantFacture -= coutTotal;
                                    detailForfaitaire.Update();
                                }
                                else
                                {
                                    // The latest invoice of the transaction supplies the number
                                    // for the new forfait detail.
                                    Entites.Transaction.Facture ffact = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDerniereFactureParIdTransaction(transac.IdTransaction);
                                    Entites.TaxeFacture.DetailForfaitaire detailForfaitaire = new Entites.TaxeFacture.DetailForfaitaire(ffact.Numero, retourCredit.IdLigneTransaction);
                                    detailForfaitaire.CoutantFacture = -1 * coutTotal;
                                    detailForfaitaire.VendantFacture = 0; //on laisse le crédit à 0 sur le pompier
                                    detailForfaitaire.Insert();
                                }
                            }
                        }
                    }
                    else
                    {
                        // A new adjustment line is added at the next free line number, with price
                        // 0 and the first stock of the adjustment product.
                        Entites.Produit prod_ = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(ent.IdProduitAjustementRetourMarchandise);
                        retourCredit = new Entites.Transaction.Detail(0, dtl.IdTransaction, null, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(dtl.IdTransaction));
                        retourCredit.Description = prod_.Description;
                        retourCredit.QteVendue = qteAjustementRetour;
                        retourCredit.Prix = 0;
                        retourCredit.IdProduit = ent.IdProduitAjustementRetourMarchandise;
                        retourCredit.IdStock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod_.id).id;
                        retourCredit.Cout = coutTotal;
                        retourCredit.PrixRegulier = 0;

                        // On non-forfait invoices, the invoice id is copied onto the line. On
                        // forfait invoices, poursuivreAPompier defers a forfait detail until after
                        // Insert, because that detail needs the new line id.
                        bool poursuivreAPompier = false;
                        if (transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                        {
                            if (!Entites.Singleton.GetInstance.GetDatabase.GetFacturation.EstForfaitaire(transac.IdTransaction))
                            {
                                //c'est une facture: il faut indiquer l'idfacture car pour les factures on recalcul les lignes qui n'ont pas d'idFacturé à chaque update(voir update transaction)
                                retourCredit.IdFacture = dtl.IdFacture;
                            }
                            else
                                poursuivreAPompier = true;
                        }

                        //ligne est obligatoirement vide car on update les ligne à partir de la ligne sélectionné Ligne + 1
                        retourCredit.Insert();

                        if (transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                        {
                            if (poursuivreAPompier)
                            {
                                //on ajoute un detail au pompier pour eviter une incoherence de montant dans la facture
                                Entites.Transaction.Facture fact = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDerniereFactureParIdTransaction(transac.IdTransaction);
                                Entites.TaxeFacture.DetailForfaitaire detailForfaitaire = new Entites.TaxeFacture.DetailForfaitaire(fact.Numero, retourCredit.IdLigneTransaction);
                                // The cost is negative and the selling amount is left at 0, the
                                // same as for an existing adjustment line.
                                detailForfaitaire.CoutantFacture = -1 * coutTotal;
                                detailForfaitaire.VendantFacture = 0; //on laisse le crédit à 0 sur le pompier
                                detailForfaitaire.Insert();
                            }
                        }
                    }
                }
            }

            // The seller is notified only when someone other than the seller made the return.
            if (Auth.Usager.Id != transac.IdUsagerVendeur)
                NotifierVendeurRetourMarchandise(dtl, transac, frmBoiteMsg.Commentaire);

            //On exclut les catégories vides et de services car c'est déjà fait ultérieurement dans le code
            if (cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable ||
             cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                // A group notification is sent only for reservation or non-inventory categories.
                // The text gives the line number, the user, the description and the dialog comment
                // when it is not blank.
                Entites.Notification notif = new Entites.Notification();
                notif.AGroupeUsager = Entites.Notification.GroupNotification.retourMarchandise;
                notif.AUsager = 0;
                if (Langue.IsAnglais())
                    notif.Commentaire = String.Format("Merchandise return was done on line {0} by {1} | {2}", dtl.Ligne, Auth.Usager.Prenom + " " + Auth.Usager.Nom, dtl.Description);
                else
                    notif.Commentaire = String.Format("Un retour de marchandise a été fait ligne {0} par {1} | {2}", dtl.Ligne, Auth.Usager.Prenom + " " + Auth.Usager.Nom, dtl.Description);
                if (!string.IsNullOrWhiteSpace(frmBoiteMsg.Commentaire))
                {
                    if (Langue.IsAnglais())
                        notif.Commentaire += String.Format(" | Comment : {0}", frmBoiteMsg.Commentaire);
                    else
                        notif.Commentaire += String.Format(" | Commentaire : {0}", frmBoiteMsg.Commentaire);
                }

                // Fields of the group notification; its type follows the dialog choice below,
                // since cancel already returned earlier.
                notif.commentaireGlobal = string.Empty;
                notif.Date = DateTime.Now;
                notif.DeUsager = Auth.Usager.Id;
                // Holds the new credit line, the id from RetourFacture, or the original line in
                // the no-credit case.
                notif.idLigneTransaction = idTransactionRetourCredit;
                notif.numReference = transac.Reference.ToString();

                //on divise en deux notifications distinctes
                if (frmBoiteMsg.ChoixSelectione == frmBoiteMessage2.Choix.crediter)
                    notif.typeNotification = Entites.Notification.TypeNotification.groupeRetourMarchandise;
                else if (frmBoiteMsg.ChoixSelectione == frmBoiteMessage2.Choix.nePasCrediter)
                    notif.typeNotification = Entites.Notification.TypeNotification.RetourSansCrediter;


                notif.IdTransacPrincipale = transac.IdTransaction;
                notif.IdSuccursale = idsuccrsale;
                // Holds the Retour id, or the id from RetourFacture.
                notif.IdTransactionRetour = idLigneRetourCredit;
                // The notification is inserted with the flag true.
                notif.Insert(true);
            }

            // The incoming notification is marked handled only after every write succeeded; any
            // early return above leaves it untreated.
            if (notifRetour != null)
            {
                notifRetour.TraitePar = Auth.Usager.Id;
                notifRetour.Traite = true;
                notifRetour.DateTraite = DateTime.Now;
                notifRetour.NotificationTraite();
            }
        }

    }
}
