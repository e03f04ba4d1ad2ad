/*
 * Handles three events of the transaction form: deleting a payment from the payments grid, opening
 * the profitability window, and changing a line's quantity through a box-quantity dialog or an
 * after-order edit dialog. Payment deletion makes every check and write on one connection inside
 * one MySQL transaction. The order is: freshness check, authorization, Shopify origin, closed
 * period or ledger, confirmation, terminal void, cancellation, audit trail, online-order handling,
 * then commit. After the commit it reloads totals and the grid on the same connection. The
 * handlers share form state (lstPaiements, transactionEnCours, detailEnCours, typeEnCours,
 * txtQte), and the dialog-based paths refresh the whole form through
 * qitmRafraichir_MenuItemActivated.
 */
namespace RENSATIX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using MySqlConnector;
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using RENSATIX.Comptabilite;
    using RENSATIX.CustomCtrl;
    using RENSATIX.Entites;
    using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Each grid row is matched to lstPaiements by index, so header clicks (RowIndex -1) and
        /// rows past the end of the list are ignored.
        /// </summary>
        private void dgvPaiements_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex <= -1 || e.RowIndex >= lstPaiements.Count)
                return;

            if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColSupprimerPaiement") // si l'utilisateur veut supprimer une ligne
            {
                using (Connexion cnn = new Connexion(true))
                {
                    // The connection is opened explicitly because BeginTransaction needs an open
                    // connection. Assigning the transaction to the command makes every later query
                    // through cnn.MySqlCommande run inside it.
                    cnn.MySqlCommande.Connection.Open();

                    using (MySqlTransaction dbTrans = cnn.MySqlCommande.Connection.BeginTransaction())
                    {
                        cnn.MySqlCommande.Transaction = dbTrans;

                        // Every return from here until the commit leaves the transaction
                        // uncommitted, so disposing it discards anything written.
                        if (!VerifierTransactionAJour2(cnn.MySqlCommande, false))
                            return;

                        if (!frmAutorisation.Autoriser("Paiement"))
                            return;

                        Transaction.Paiement paiement = lstPaiements[e.RowIndex];

                        string texte = string.Empty;

                        // Payments that came from Shopify are refused outright, before any
                        // accounting or terminal check.
                        if (paiement.ProvientDeShopify(cnn.MySqlCommande))
                        {
                            if (Langue.IsAnglais())
                                texte = @"You cannot delete a payment done on Shopify. You can use the ""Shopify Refund"" function in the ""Special Operations"" menu or enter a refund manually.";
                            else
                                texte = @"Vous ne pouvez pas supprimer un paiement effectué à partir de Shopify. Vous pouvez utiliser la fonction ""Remboursement Shopify"" du menu ""Opérations spéciales"" ou saisir un remboursement manuellement.";

                            MessageBox.Show(texte, "Attention");

                            return;
                        }

                        Parametre param = new Parametre(cnn.MySqlCommande);
                        Parametre.Comptabilite paramCompta = new Parametre.Comptabilite(cnn.MySqlCommande);

                        // The closed-period and ledger checks are skipped when accounting is
                        // handled by acomba.
                        if (param.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                        {
                            Exercice.Periode periodeActuelle = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(cnn.MySqlCommande, paiement.Date);

                            // In immediate-impact mode, a closed period containing the payment
                            // date blocks deletion. When no period is found for that date (null),
                            // deletion is allowed.
                            if (paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat && periodeActuelle != null && periodeActuelle.Fermer)
                            {
                                if (Langue.IsAnglais())
                                    texte = string.Format("This period {0} - {1} is closed. You can not delete this payment.", periodeActuelle.Debut.ToShortDateString(), periodeActuelle.Fin.ToShortDateString());
                                else
                                    texte = string.Format("Cette période {0} - {1} est fermée. Vous ne pouvez pas supprimer ce paiement.", periodeActuelle.Debut.ToShortDateString(), periodeActuelle.Fin.ToShortDateString());
                                MessageBox.Show(texte, "Attention");

                                return;
                            }
                            else if (paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.transfere && paiement.EstInscritAuGL(cnn.MySqlCommande))
                            {
                                if (Langue.IsAnglais())
                                    texte = "This payment can not be deleted as it is registered in the ledger";
                                else
                                    texte = "Ce paiement ne peut pas être supprimé car il est inscrit au grand livre";
                                MessageBox.Show(texte, "Attention");

                                return;
                            }
                        }

                        // A second authorization is asked only when accounting is enabled and the
                        // payment carries an acomba number.
                        if ((param.GestionDeLaComptabilite != Parametre.GestionComptabilite.non && !string.IsNullOrWhiteSpace(paiement.NumeroAcomba)) && !frmAutorisation.Autoriser("AnnulerPaiement"))
                            return;

                        // Every earlier branch that set texte has returned, so texte is still
                        // empty here and the prompt starts with a space.
                        if (Langue.IsAnglais())
                            texte += " This payment will be canceled. Do you want to continue?";
                        else
                            texte += " Ce paiement sera annulé. Désirez-vous continuer?";

                        if (paiement.IdTerminalPaiement.GetValueOrDefault() > 0)
                        {
                            if (Langue.IsAnglais())
                                texte = texte + Environment.NewLine + Environment.NewLine + "*** This payment will also be cancelled from the payment terminal ***";
                            else
                                texte = texte + Environment.NewLine + Environment.NewLine + "*** Ce paiement sera également annulé du terminal de paiement ***";
                        }

                        if (MessageBox.Show(texte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // The invoice number is captured before cancellation for the audit entry.
                        // It stays empty when the payment has no invoice id or the invoice is not
                        // found.
                        string facture = string.Empty;
                        Transaction.Facture likFacture = null;

                        if (paiement.IdFacture.HasValue && paiement.IdFacture.Value > 0)
                            likFacture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(cnn.MySqlCommande, paiement.IdFacture.Value);
                        if (likFacture != null)
                            facture = likFacture.Numero;

                        // The payment is reloaded by id because one terminal charge can be split
                        // over several rows. For example, a 100 terminal charge split 60/40 gives
                        // pp.Montant 100 while this row shows 60, so voiding it voids all 100.
                        if (paiement.IdTerminalPaiement.GetValueOrDefault() > 0)
                        {
                            bool terminalAnnulationReussi = false;

                            Transaction.Paiement pp = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetPaiementParId(cnn.MySqlCommande, paiement.IdPaiement);
                            ModePaiement mp = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(cnn.MySqlCommande, pp.IdModePaiement);
                            // Only credit card, pre-authorized debit and direct payment modes go
                            // to the terminal. Any other mode leaves terminalAnnulationReussi
                            // false and the deletion is refused below.
                            if ((mp.TypeDePaiement == ModePaiement.Type.carteCredit || mp.TypeDePaiement == ModePaiement.Type.debitPreAutorise) || mp.TypeDePaiement == ModePaiement.Type.paiementDirect)
                            {
                                TerminalPaiement terminalPaiement = Singleton.GetInstance.GetDatabase.GetPOS.GetTerminalParIdTerminal(paiement.IdTerminalPaiement.Value);
                                if (terminalPaiement != null)
                                {
                                    if (pp != null && pp.Montant > paiement.Montant)
                                    {
                                        string msg = string.Format($"Cette opération supprimera la totalité du paiement ({pp.Montant.ToString("C2")}) encaissé sur le terminal qui peut être réparti sur d'autres transactions/factures. Désirez-vous continuez?");

                                        if (Langue.IsAnglais())
                                            msg = string.Format($"This operation will remove the entire payment ({pp.Montant.ToString("C2")}) taken on the terminal, which may be spread across other transactions/invoices. Do you want to continue?");

                                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;
                                    }

                                    Cursor = Cursors.AppStarting;

                                    string message = string.Empty;
                                    // PandaPay is voided with the full charged amount. The
                                    // reference is the gateway transaction id when one exists,
                                    // otherwise the payment id.
                                    if (terminalPaiement.TypeTerminal == TerminalPaiement.Type.pandapay)
                                    {
                                        string transactionDannulation = null;

                                        if (!String.IsNullOrEmpty(paiement.TRN_ID_GlobalPayment))
                                            transactionDannulation = paiement.TRN_ID_GlobalPayment;
                                        else
                                            transactionDannulation = paiement.IdPaiement.ToString();

                                        message = TerminalPandaPay.AnnulerPaiement(terminalPaiement.TerminalID, terminalPaiement.AuthKey, pp.Montant, transactionDannulation);
                                    }
                                    else if (terminalPaiement.TypeTerminal == TerminalPaiement.Type.verifoneglobalpayment)
                                    {
                                        // Verifone Global is voided by its gateway transaction id
                                        // only, with no amount.
                                        message = TerminalVerifoneGlobal.GetResponseAnnulationPaiement(terminalPaiement.TerminalID, paiement.TRN_ID_GlobalPayment, TerminalVerifoneGlobal.TransactionType.Void);
                                    }
                                    else if (terminalPaiement.TypeTerminal == TerminalPaiement.Type.verifonemonarksolution)
                                    {
                                        // Monark receives the whole terminal object plus the full
                                        // charged amount.
                                        message = TerminalVerifoneMonark.GetResponseAnnulationPaiement(terminalPaiement, paiement.TRN_ID_GlobalPayment, TerminalVerifoneMonark.TransactionType.Void, pp.Montant);
                                    }

                                    Cursor = Cursors.Default;

                                    // An empty message means the void succeeded. Any text is the
                                    // terminal's error and stops the deletion. A terminal type
                                    // matching none of the branches also leaves message empty and
                                    // counts as success.
                                    if (!string.IsNullOrWhiteSpace(message))
                                    {
                                        string txt = "Le paiement ne peut pas être annulé sur le terminal de paiement." + Environment.NewLine + message;
                                        if (Langue.IsAnglais())
                                            txt = "The payment cannot be cancelled on the payment terminal." + Environment.NewLine + message;
                                        MessageBox.Show(txt, "Attention");
                                        return;
                                    }

                                    terminalAnnulationReussi = true;
                                }
                            }

                            // False here means the payment mode was not eligible or no terminal
                            // was found for the stored id.
                            if (!terminalAnnulationReussi)
                            {
                                string txt = "Ce paiement a été enregistré à partir d'un terminal de paiement et ne peut donc plus être annulé.";
                                if (Langue.IsAnglais())
                                    txt = "This payment was entered from a payment terminal and can therefore no longer be canceled.";
                                MessageBox.Show(txt, "Attention");
                                return;
                            }
                        }

                        // For online orders, the payment's mode is loaded onto this object before
                        // it is cancelled. The same object is later handed to
                        // TraiterSuppressionPaiementEnLigne.
                        if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
                            paiement.GetIdModePaiement(cnn.MySqlCommande);

                        paiement.AnnulePaiement(cnn.MySqlCommande);

                        // The audit entry records the cancellation as a negative amount, so a 60
                        // payment is logged as -60 against the invoice number captured above.
                        SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(cnn.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.paiementAnnule, transactionEnCours.IdSuccursale, false);
                        suivi.Facture = facture;
                        suivi.Paiement = paiement.Montant * -1;
                        suivi.Insert2(cnn.MySqlCommande);

                        if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
                        {
                            // Online-order processing runs inside the same database transaction,
                            // so it is committed or discarded together with the cancellation.
                            Methodes.TraiterSuppressionPaiementEnLigne(cnn.MySqlCommande, paiement, transactionEnCours,
                                Singleton.GetInstance.GetSiegeSolvariaActif, Util.IdClientRensatix);
                        }

                        // This is the only commit, reached only after all checks, the terminal
                        // void and every write have passed.
                        dbTrans.Commit();
                    }

                    // The follow-up reads use a fresh command on the same connection after the
                    // commit, so they see the committed cancellation.
                    MySqlCommand comm = cnn.MySqlCommande.Connection.CreateCommand();

                    GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(comm, transactionEnCours.IdTransaction);
                    // soustotal here is the full invoice total: subtotal plus both taxes.
                    decimal soustotal = totaux.soustotal + totaux.taxe1 + totaux.taxe2;

                    decimal totalPaye = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParTransac(comm, transactionEnCours.IdTransaction);

                    List<Transaction.Paiement> lstPaiementsDeCetteTransaction = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParTransac(comm, transactionEnCours.IdTransaction);
                    // If any remaining payment is posted to the ledger while a balance is left,
                    // the customer can no longer be changed. For example, a total of 115 with 60
                    // paid leaves 55, so the customer fields are locked. The fields are never
                    // re-enabled here.
                    if (lstPaiementsDeCetteTransaction.Count(p => p.InscritAuGL) > 0 && (soustotal - totalPaye != 0))
                    {
                        txtClient.Enabled = false;
                        btnRechercherClient.Enabled = false;
                        btnCreerModifierClient.Enabled = false;
                    }


                    // Totals are recalculated first, then the payments grid is refilled from the
                    // database.
                    CalculerTotal2(comm);
                    RemplirTblPaiement2(comm);

                    cnn.MySqlCommande.Connection.Close();
                }
            }
        }
        /// <summary>
        /// A line being entered is reset first so that it is not lost or half-saved when the dialog
        /// opens.
        /// </summary>
        private void qitmProfitabilite_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);

            if (!frmAutorisation.Autoriser("Profitabilite"))
                return;

            frmProfitabilite facture = new frmProfitabilite(transactionEnCours);
            facture.ShowDialog();

            // The form is fully refreshed after the dialog, since profitability changes may affect
            // displayed data.
            qitmRafraichir_MenuItemActivated(null, null);
        }
        private void lblChangerQteApresComm_Click(object sender, EventArgs e)
        {
            // The hand cursor acts as this label's enabled state; any other cursor makes the click
            // a no-op.
            if (lblChangerQteApresComm.Cursor != Cursors.Hand)
                return;

            // A new line or an editable quantity goes through the box-quantity dialog. An existing
            // line with a locked quantity goes to the permission and after-order paths below.
            if (detailEnCours == null || txtQte.Enabled)
            {
                Produit produit = null;
                Stock stock = null;
                Categories category = null;

                // Product, stock and category are filled by reference from the line being edited.
                IdentifierProduitEnCours(ref produit, ref stock, ref category, true);

                // Without a stock, the product's most recent stock is used.
                if (stock == null && produit != null)
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id, null, null, true);

                // The dialog is offered only when the stock has a positive container total, or the
                // product or its unit of measure uses pmp conversion.
                if (produit != null && stock != null && category != null && (stock.ContenantTotal > 0 || produit.ConversionMetreCarre == Produit.TypeConversion.pmp || Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == produit.uniteMesure))))
                {
                    string msg = "Veuillez saisir la quantité vendue";
                    if (Langue.IsAnglais())
                        msg = "Please enter the sold quantity";

                    decimal qteSaisie = 0;
                    try
                    {
                        // Empty or non-numeric text throws, and the dialog then starts from 0.
                        qteSaisie = Convert.ToDecimal(txtQte.Text);
                    }
                    catch
                    {
                        qteSaisie = 0;
                    }

                    frmChoixBoiteQuantite choixBoite = new frmChoixBoiteQuantite(msg, produit, stock, category, qteSaisie, false);
                    choixBoite.ShowDialog();
                    if (choixBoite.Cancel)
                        return;

                    txtQte.Text = Methodes.DecimalToString(choixBoite.QteSaisie);
                    // Modified is set so that the direct call to txtQte_Validating processes the
                    // value as a user edit.
                    txtQte.Modified = true;

                    if (Singleton.GetInstance.GetModuleDistributeurActif)
                        IgnorerAjustementBoite = true;

                    txtQte_Validating(null, null);
                }
            }
            else
            {
                // On a direct invoice, the quantity box is unlocked only with the
                // mod_qte_fact_directe permission.
                if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte && frmAutorisation.Autoriser("mod_qte_fact_directe"))
                    txtQte.Enabled = true;
                else if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente && detailEnCours != null)
                {
                    // A missing sold quantity counts as 0.
                    decimal qteVendue = detailEnCours.QteVendue.HasValue ? detailEnCours.QteVendue.Value : 0;

                    GetDatabase.StructPriorite priorite = Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(detailEnCours.IdLigneTransaction);
                    // The after-order dialog opens only when the sold quantity does not exceed the
                    // quantity on order and the line has both a product and a stock. Otherwise a
                    // separate permission just unlocks the text box.
                    if (qteVendue <= priorite.encommande && detailEnCours.IdProduit.HasValue && detailEnCours.IdStock.HasValue)
                    {
                        Transaction.Detail ligne;
                        Produit prod;
                        Stock sto;

                        // A short connection without a transaction is used only to read fresh
                        // copies of the line, product and stock.
                        using (Connexion cnn = new Connexion(true))
                        {
                            cnn.MySqlCommande.Connection.Open();

                            ligne = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnn.MySqlCommande, detailEnCours.IdLigneTransaction);
                            prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cnn.MySqlCommande, detailEnCours.IdProduit.Value);
                            sto = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cnn.MySqlCommande, detailEnCours.IdStock.Value);

                            cnn.MySqlCommande.Connection.Close();
                        }

                        // The reserved quantity is the sum of the four priority buckets, for
                        // example 2 in hand + 3 on order + 0 in transfer + 1 unassigned = 6.
                        ligne.QteReserve = priorite.enmain + priorite.encommande + priorite.entransfert + priorite.aucune;

                        frmModifierApresAvoirCommander modifier = new frmModifierApresAvoirCommander(ligne, prod, sto);
                        modifier.ShowDialog();

                        // The form is refreshed only when the dialog reports a change.
                        if (modifier.Notifier)
                            qitmRafraichir_MenuItemActivated(null, null);
                    }
                    else if (frmAutorisation.Autoriser("ModifierQteFactureApresCommande"))
                        txtQte.Enabled = true;
                }
            }
        }
    }
}
