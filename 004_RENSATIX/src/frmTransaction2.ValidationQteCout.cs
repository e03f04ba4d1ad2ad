/*
 * Validates two text boxes on a transaction line: the quantity and the unit cost. Each handler
 * returns at once if its box was not edited. Otherwise it finds the current product, stock and
 * category and checks the new value against reservation, inventory, installation-cost and
 * flat-rate rules. A rejected value is replaced by the line's stored value (detailEnCours), and
 * e.Cancel is never set, so focus is not held. Along the way the quantity handler writes form
 * fields shared with the rest of the class: IgnorerAjustementBoite, QteReserveParSucc,
 * reserveIgnore, autorisePar and lstLocSelectionne.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmTransaction2
    {
        private void txtQte_Validating(object sender, CancelEventArgs e)
        {
            // When the box was not edited there is nothing to check, but IgnorerAjustementBoite is
            // still cleared so the flag lasts only for one validation pass.
            if (!txtQte.Modified) { IgnorerAjustementBoite = false; return; }

            // Cleared at the start of every validated quantity edit.
            QteReserveParSucc = null;
            decimal qte = Methodes.champDecimal(txtQte.Text.Trim());
            decimal prixHtInd = Methodes.champDecimal(txtPrix.Text.Trim());
            // The discount is typed as a percentage and turned into a fraction here, so 15 becomes
            // 0.15, as the later price checks expect.
            decimal escompteInd = Methodes.champDecimal(txtEscompte.Text.Trim()) / 100;
            RENSATIX.Entites.Produit produitEnCours = null;
            RENSATIX.Entites.Stock stockEnCours = null;
            RENSATIX.Entites.Categories categorieEnCours = null;
            RENSATIX.Ensemble_produits.EnsembleProduit ensEnCours = null;
            // Fills the product, stock, category and product-set locals through ref; any of them
            // may stay null, and most later checks test for that.
            IdentifierProduitEnCoursInclureEnsembleProduit(ref produitEnCours, ref stockEnCours, ref categorieEnCours, true, ref ensEnCours);
            var param = new Entites.Parametre(null, null, true);

            // A product-set line only gets rounding and a floor of zero, then leaves before every
            // stock, installation and flat-rate check below. For example, 2.345 becomes 2.35 and
            // -1 becomes 0.
            if (ensEnCours != null)
            {
                qte = Math.Round(qte, 2, MidpointRounding.AwayFromZero);
                if (qte < 0) qte = 0;
                txtQte.Text = Methodes.DecimalToString(qte);
                // Modified is cleared after the reformatted text is written back.
                txtQte.Modified = false;
                // Only for a new line whose set has a frozen price: the existing adjustment line
                // (the product named in param.IdProduitAjustementEnsembleProduit) is removed from
                // lstEnsembleDetails first, then the price is readjusted from the current txtPrix
                // value.
                if (detailEnCours == null && ensEnCours.GelerPrix)
                {
                    var detTrans = lstEnsembleDetails.Find(d => d.IdProduit == param.IdProduitAjustementEnsembleProduit);
                    if (detTrans != null) lstEnsembleDetails.Remove(detTrans);
                    AjusterPrixCreationEnsembleGelee(Methodes.champDecimal(txtPrix.Text), ensEnCours);
                }
                IgnorerAjustementBoite = false;
                return;
            }

            // On quotes and sales orders the sign depends on the category. Discount-type
            // categories allow only zero or negative values, all others only zero or positive. For
            // example, -3 on a normal category becomes 0, and 2 on a discount category becomes 0.
            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
            {
                if (categorieEnCours != null)
                {
                    if (categorieEnCours.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte && qte < 0) qte = 0;
                    else if (categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte && qte > 0) qte = 0;
                }
            }

            // A stock-generating category with no stock chosen in lblStock, outside a quote, has
            // lot selling turned off on the stock object before the quantity is adjusted.
            if (categorieEnCours != null && categorieEnCours.ModeDeReservation == Categories.ModeReservation.genereStock && string.IsNullOrWhiteSpace(lblStock.Text) && stockEnCours != null && typeEnCours != Transaction.TypeDeTransaction.soumission)
                stockEnCours.SeVendEnLot = false;

            // qte is passed by ref and may come back changed. The box-adjustment flag is used here
            // once and then cleared.
            Methodes.AjusterQuantite(produitEnCours, stockEnCours, categorieEnCours, ref qte, false, IgnorerAjustementBoite);
            IgnorerAjustementBoite = false;

            // For an existing installation line, the new total cost (qte times txtCout, rounded to
            // cents) may not fall below what was already paid to the provider. For example, 3 at
            // 40 gives 120, which is refused if 150 was paid.
            if (categorieEnCours != null && categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation && detailEnCours != null)
            {
                decimal montantPaye = detailEnCours.GetMontantInstallationPaye();
                if (montantPaye > 0 && Math.Round(qte * Methodes.champDecimal(txtCout.Text), 2, MidpointRounding.AwayFromZero) < montantPaye)
                {
                    string msg = Langue.IsAnglais() ? string.Format("You can change the quantity up to the amount paid to the service provider. Amount paid to the service provider : {0}.", montantPaye.ToString("C")) : string.Format("Vous pouvez changer la quantité jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {0}.", montantPaye.ToString("C"));
                    MessageBox.Show(msg, "Attention");
                    // On refusal the quantity stored on the line is shown again and validation
                    // stops.
                    txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue ?? 0m);
                    return;
                }

                // When the line's cost is frozen, the quantity is silently put back with no
                // message.
                if (detailEnCours.IsCoutGeler(true, null, null))
                {
                    txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue ?? 0m);
                    return;
                }
                else
                {
                    // The total cost must also cover the sum of the installer orders tied to this
                    // line.
                    decimal coutTotalCde = CommandePoseur.Detail.GetCoutTotalDesCommandes(detailEnCours.IdLigneTransaction);
                    if (Math.Round(qte * Methodes.champDecimal(txtCout.Text), 2, MidpointRounding.AwayFromZero) < coutTotalCde)
                    {
                        string msgc = Langue.IsAnglais() ? "The total cost is less than the total amount allocated for this installation" : "Le coût total est inférieur au montant total octroyé pour cette installation";
                        MessageBox.Show(msgc, "Attention");
                        txtQte.Text = (detailEnCours.QteVendue ?? 0m).ToString("N2");
                        return;
                    }
                }
            }

            // A flat-rate price check uses the new quantity, the price and the discount as a
            // fraction. If it fails, the stored quantity is restored, and none of the checks below
            // run.
            if (detailEnCours != null && !Methodes.ValiderPrixInferieurForfaitaire(detailEnCours.IdLigneTransaction, qte, Methodes.champDecimal(txtPrix.Text), Methodes.champDecimal(txtEscompte.Text) / 100))
            {
                txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue ?? 0m);
            }
            else
            {
                // On a sales order that has already shipped something, the quantity may not drop
                // below the shipped amount unless the category is a discount type. For example,
                // shipped 5 and entered 3 is refused.
                bool qteDejaExpediee = detailEnCours != null && typeEnCours == Transaction.TypeDeTransaction.bonDeVente && detailEnCours.QteExpedie.HasValue && detailEnCours.QteExpedie.Value > 0;
                if (qteDejaExpediee && qte < detailEnCours.QteExpedie.Value && categorieEnCours != null && categorieEnCours.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte)
                {
                    string msgExp = Langue.IsAnglais() ? "You can not order lower than the quantity delivered" : "Vous ne pouvez pas commander plus bas que la quantité expédiée";
                    MessageBox.Show(msgExp, "Attention");
                    txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue ?? 0m);
                    return;
                }

                if (detailEnCours != null && typeEnCours == Transaction.TypeDeTransaction.bonDeVente)
                {
                    // The quantity already on order for this line is a floor as well: entering
                    // less than it is refused and the stored value is restored.
                    decimal qteEnCommande = Singleton.GetInstance.GetDatabase.GetFacturation.GetQteEnCommandeParIdLigneTransac(detailEnCours.IdLigneTransaction);
                    if (qteEnCommande > 0 && qte < qteEnCommande)
                    {
                        string msgCde = Langue.IsAnglais() ? "It is not possible to modify the quantity sold below the quantity on order. Please go through the \"Change quantity after order\" function to request a change from the order managers." : "Il n'est pas possible de modifier la quantité vendue en dessous de la quantité en commande. Veuillez passer par la fonction \"Modifier la quantité après la commande\" pour demander une modification aux responsables des commandes.";
                        MessageBox.Show(msgCde, "Attention");
                        txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue ?? 0m);
                        return;
                    }

                    // The multi-transaction billing price check needs an open connection; if it
                    // fails, the stored quantity is restored.
                    using (Connexion db = new Connexion(true))
                    {
                        db.MySqlCommande.Connection.Open();
                        if (!Methodes.ValiderPrixInferieurFacturationMultiTransaction(db.MySqlCommande, detailEnCours, qte, prixHtInd, escompteInd))
                        {
                            txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue.GetValueOrDefault());
                            return;
                        }
                        db.MySqlCommande.Connection.Close();
                    }
                }

                // Reservation logic runs only on sales orders with a stock, a category that
                // reserves, and a product that does not ignore reserve.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && stockEnCours != null && categorieEnCours != null && categorieEnCours.ModeDeReservation != Categories.ModeReservation.nonApplicable && produitEnCours != null && !produitEnCours.IgnorerReserve)
                {
                    GetDatabase.StructInventaire inventaire;
                    // With a branch selected (value above zero), inventory is read for that branch
                    // only; otherwise it is read across all branches.
                    if (Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue) > 0)
                        inventaire = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stockEnCours.id, (int)cmbSuccursaleSelectionnee.SelectedValue, true, null, null);
                    else
                        inventaire = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStck(stockEnCours.id, true, null, null);

                    // When the line already holds this same stock, its own reserved quantity is
                    // added back to what is available, so the line does not compete with itself.
                    // For example, 4 available plus 6 reserved by the line gives 10.
                    if (detailEnCours != null && detailEnCours.IdStock == stockEnCours.id)
                        inventaire.disponibleIncluantCommande += detailEnCours.QteReserve ?? 0m;

                    decimal qteExpediee = detailEnCours?.QteExpedie ?? 0m;
                    decimal qteReservee = detailEnCours?.QteReserve ?? 0m;
                    // Passes only the part still uncovered: quantity minus shipped minus reserved.
                    // For example, 10 - 2 - 3 = 5.
                    ReserverAutreSuccursale(categorieEnCours, qte - qteExpediee - qteReservee, inventaire, stockEnCours);

                    // The shipped quantity is read again after ReserverAutreSuccursale. A shortage
                    // applies only to stock-generating categories, for example 8 > 5 available + 2
                    // shipped.
                    qteExpediee = detailEnCours?.QteExpedie ?? 0m;
                    if (qte > inventaire.disponibleIncluantCommande + qteExpediee && categorieEnCours.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        // A line carrying any status outside the listed order, reserve, transfer
                        // and waiting statuses cannot absorb a shortage: it is refused with a
                        // message and the stored quantity is restored.
                        if (detailEnCours != null && detailEnCours.StatutEnCours != null && detailEnCours.StatutEnCours.Count(s =>
                                s != Transaction.Detail.Statut.aCommander &&
                                s != Transaction.Detail.Statut.aReserveChezFournisseur &&
                                s != Transaction.Detail.Statut.aTransferer &&
                                s != Transaction.Detail.Statut.enAttente &&
                                s != Transaction.Detail.Statut.reserveEnComm &&
                                s != Transaction.Detail.Statut.reserveEnInv &&
                                s != Transaction.Detail.Statut.reserveEnTrans) > 0)
                        {
                            string msgInv = Langue.IsAnglais() ? "The quantity available in inventory is insufficient" : "La quantité disponible en inventaire est insuffisante";
                            MessageBox.Show(msgInv, "Attention");
                            txtQte.Text = Methodes.DecimalToString(detailEnCours.QteVendue ?? 0m);
                            return;
                        }

                        // Otherwise the line is switched to generating stock. The inventory grid
                        // is emptied, the branch resets to the transaction's branch, and the stock
                        // and lot labels are cleared.
                        dgvInventaire.Rows.Clear();
                        cmbSuccursaleSelectionnee.SelectedValue = transactionEnCours.IdSuccursale;
                        lblStock.ResetText();
                        lblLotTeinture.ResetText();
                        lblLot.Text = Langue.IsAnglais() ? "Dye lot" : "Lot de teinture";

                        using (Connexion connexion = new Connexion(true))
                        {
                            MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                            cmd.Connection.Open();
                            // The cost is refilled from the supplier price, using Item1 when it is
                            // positive and Item2 otherwise. This is skipped when manufacturing is
                            // active and the category is configured in a process.
                            var prixFournisseur = GetPrixFournisseur(cmd, produitEnCours, categorieEnCours);
                            if (!Singleton.GetInstance.GetModuleFabricationActif || !Singleton.GetInstance.GetDatabase2.GetFabrication.CategorieConfigureeDansProcede(cmd, categorieEnCours.IdCategorie))
                            {
                                if (prixFournisseur.Item1 > 0) txtCout.Text = prixFournisseur.Item1.ToString("C");
                                else txtCout.Text = prixFournisseur.Item2.ToString("C");
                            }
                            cmd.Connection.Close();
                        }

                        // For a new line where the settings require the user to confirm the price,
                        // the price box is emptied and recoloured so it must be re-entered. The
                        // same manufacturing exception applies.
                        if (detailEnCours == null && param.UsagerDoitValiderPrixDetail && categorieEnCours != null && categorieEnCours.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                        {
                            using (Connexion connexion = new Connexion(true))
                            {
                                MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                                cmd.Connection.Open();
                                if (!Singleton.GetInstance.GetModuleFabricationActif || !Singleton.GetInstance.GetDatabase2.GetFabrication.CategorieConfigureeDansProcede(cmd, categorieEnCours.IdCategorie))
                                {
                                    txtPrix.ResetText();
                                    txtPrix.BackColor = Util.GetCouleurTextbox;
                                }
                                cmd.Connection.Close();
                            }
                        }
                    }
                }
                else if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    // In a cash sale, a positive quantity on a reserving category is checked
                    // against the stock of the chosen branch.
                    if (qte > 0 && categorieEnCours != null && categorieEnCours.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                    {
                        // The branch defaults to the user's own; if the combo value cannot be
                        // converted, that default stays.
                        int idSuccursale = Auth.IdSuccursale;
                        try
                        {
                            idSuccursale = Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue);
                        }
                        catch (Exception)
                        {
                        }

                        // Without a stock an empty inventory structure is used. The quantity on
                        // order is subtracted from what is available before the comparisons below.
                        GetDatabase.StructInventaire inventaireSucc = stockEnCours != null ? Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSuccExclureReserveSurCommande(stockEnCours.id, idSuccursale, true, null, null) : new GetDatabase.StructInventaire();
                        inventaireSucc.disponible -= inventaireSucc.encommande;
                        decimal qteVendueInitiale = 0;

                        // A credited line (negative sold quantity) cannot be given a positive
                        // quantity; the old value is restored and the handler leaves.
                        if (detailEnCours != null && (detailEnCours.QteVendue ?? 0m) < 0)
                        {
                            string msgCredit = Langue.IsAnglais() ? "You can not enter a positive quantity on an item credited" : "Vous ne pouvez pas entrer une quantité positive pour un article crédité";
                            MessageBox.Show(msgCredit, "Attention");
                            qte = detailEnCours.QteVendue.Value;
                            txtQte.Text = Methodes.DecimalToString(qte);
                            txtQte.Modified = false;
                            return;
                        }

                        if (detailEnCours != null) qteVendueInitiale = detailEnCours.QteVendue ?? 0m;

                        if (categorieEnCours != null && categorieEnCours.ModeDeReservation != Categories.ModeReservation.nonApplicable && stockEnCours != null)
                        {
                            // Only the increase over the line's original quantity is compared. For
                            // example, original 2, new 7 and 4 on hand gives 5 > 4, so the
                            // quantity goes back to 2.
                            if (qte - qteVendueInitiale > inventaireSucc.enmain)
                            {
                                string msgMain = Langue.IsAnglais() ? "The on hand quantity in inventory is insufficient" : "La quantité en main en inventaire est insuffisante";
                                MessageBox.Show(msgMain, "Attention");
                                qte = qteVendueInitiale;
                            }
                            else if (!produitEnCours.IgnorerReserve && qte - qteVendueInitiale > inventaireSucc.disponible)
                            {
                                frmIgnorerReserve frmReserve = new frmIgnorerReserve(produitEnCours.id);
                                frmReserve.ShowDialog();
                                if (frmReserve.Action == frmIgnorerReserve.ActionPosee.annule)
                                {
                                    qte = qteVendueInitiale;
                                }
                                else
                                {
                                    reserveIgnore = true;
                                    autorisePar = frmReserve.AutorisePar;
                                }
                            }
                        }

                        if (stockEnCours != null && qte > 0)
                        {
                            int idLigneTransaction = 0;
                            if (detailEnCours != null) idLigneTransaction = detailEnCours.IdLigneTransaction;
                            // When this stock has more than one pick location and the quantity is
                            // new or changed, the user picks locations. Picking none reverts to
                            // the stored quantity, or 0 for a new line.
                            if (Singleton.GetInstance.GetDatabase.GetFacturation.CountCueilletteEtLocStck(stockEnCours.id, idLigneTransaction, idSuccursale) > 1 && (detailEnCours == null || qte != (detailEnCours.QteVendue ?? 0m)))
                            {
                                frmSelectionnerLocalisation frmLoc = new frmSelectionnerLocalisation(stockEnCours, qte, idSuccursale, idLigneTransaction, 0, frmSelectionnerLocalisation.AppelerPar.transactionLocalisationMultiple);
                                frmLoc.ShowDialog();
                                if (frmLoc.LstSelectionne == null || frmLoc.LstSelectionne.Count <= 0)
                                {
                                    if (detailEnCours != null) qte = detailEnCours.QteVendue ?? 0m;
                                    else qte = 0;
                                }
                                else
                                {
                                    lstLocSelectionne = frmLoc.LstSelectionne;
                                }
                            }
                        }
                    }
                    else if (qte < 0 && categorieEnCours != null && categorieEnCours.ModeDeReservation != Categories.ModeReservation.nonApplicable && Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
                    {
                        frmSelectionnerSuccursales frmSucc = new frmSelectionnerSuccursales(Langue.IsAnglais() ? "Select return branch" : "Sélectionner la succursale du retour");
                        frmSucc.ShowDialog();
                        if (frmSucc.SuccursaleSelectionner == null)
                        {
                            string msgSucc = Langue.IsAnglais() ? "You must select a branch to be able to make the return. Please re-enter your quantity in negative and select the branch of the return." : "Vous devez sélectionner une succursale pour pouvoir effectuer le retour. Veuillez réinscrire votre quantité en négatif et sélectionner la succursale du retour.";
                            MessageBox.Show(msgSucc, "Attention");
                            qte = 0;
                        }
                        else
                        {
                            cmbSuccursaleSelectionnee.SelectedValue = frmSucc.SuccursaleSelectionner.numero;
                        }
                    }

                    // A text line without a product cannot be credited. Crediting a non-discount
                    // item needs the "crediter_facture_directe" authorization, and refusal sets
                    // the quantity to 0.
                    if (qte < 0 && produitEnCours == null)
                    {
                        string msgTexte = Langue.IsAnglais() ? "You can not credit text in a cash sale" : "Vous ne pouvez pas créditer du texte dans une facture directe";
                        MessageBox.Show(msgTexte, "Attention");
                        qte = 0;
                    }
                    else if (qte < 0 && categorieEnCours != null && categorieEnCours.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte)
                    {
                        if (!frmAutorisation.Autoriser("crediter_facture_directe", "")) qte = 0;
                    }

                    if (qte < 0)
                    {
                        // A line already sold with a positive quantity cannot turn negative here;
                        // the stored quantity is restored and returns go through the merchandise
                        // return function instead.
                        if (detailEnCours != null && (detailEnCours.QteVendue ?? 0m) > 0)
                        {
                            string msgRetour = Langue.IsAnglais() ? "You can not enter a negative quantity. You must use the merchandise return function." : "Vous ne pouvez pas entrer une quantité négative. Vous devez utiliser la fonction retour de marchandise.";
                            MessageBox.Show(msgRetour, "Attention");
                            qte = detailEnCours.QteVendue ?? 0m;
                        }
                    }
                }

                // Reached by every accepted quantity and by every path above that changes qte
                // without returning; the value is reformatted and Modified is cleared.
                txtQte.Text = Methodes.DecimalToString(qte);
                txtQte.Modified = false;
            }
        }

        /// <summary>
        /// Validates the unit cost. A negative cost is clamped to zero. Installation lines must
        /// still cover what was paid and what was ordered, and the flat-rate cost check includes
        /// the line's transport provision. A refusal shows the line's stored cost again in currency
        /// format.
        /// </summary>
        private void txtCout_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCout.Modified) return;
            decimal cout = Methodes.champDecimal(txtCout.Text);
            if (cout < 0) cout = 0;

            RENSATIX.Entites.Produit produitEnCours = null;
            RENSATIX.Entites.Stock stockEnCours = null;
            RENSATIX.Entites.Categories categorieEnCours = null;

            IdentifierProduitEnCours(ref produitEnCours, ref stockEnCours, ref categorieEnCours, true);

            if (categorieEnCours != null && categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation && detailEnCours != null)
            {
                decimal montantPaye = detailEnCours.GetMontantInstallationPaye();
                // Abs compares by size, so a credit of -2 at 50 gives 100. The product is rounded
                // to cents.
                decimal totalCout = Math.Round(Math.Abs(Methodes.champDecimal(txtQte.Text) * Methodes.champDecimal(txtCout.Text)), 2, MidpointRounding.AwayFromZero);
                if (montantPaye > 0 && totalCout < montantPaye)
                {
                    string msg = Langue.IsAnglais() ? string.Format("You can change the cost up to the amount paid to the service provider. Amount paid to the service provider : {0}.", montantPaye.ToString("C")) : string.Format("Vous pouvez changer le coût jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {0}.", montantPaye.ToString("C"));
                    MessageBox.Show(msg, "Attention");
                    // On refusal the stored cost is shown again and validation stops.
                    txtCout.Text = (detailEnCours.Cout ?? 0m).ToString("C");
                    return;
                }
                else
                {
                    // When the line's cost is frozen, the stored cost is silently put back.
                    if (detailEnCours.IsCoutGeler(true, null, null))
                    {
                        txtCout.Text = (detailEnCours.Cout ?? 0m).ToString("C");
                        return;
                    }
                    // The total cost must also reach the sum of the installer orders tied to this
                    // line.
                    decimal coutTotalCde = CommandePoseur.Detail.GetCoutTotalDesCommandes(detailEnCours.IdLigneTransaction);
                    if (totalCout < coutTotalCde)
                    {
                        string msgc = Langue.IsAnglais() ? "The total cost is less than the total amount allocated for this installation" : "Le coût total est inférieur au montant total octroyé pour cette installation";
                        MessageBox.Show(msgc, "Attention");
                        txtCout.Text = (detailEnCours.Cout ?? 0m).ToString("C");
                        return;
                    }
                }
            }

            if (detailEnCours != null)
            {
                // The flat-rate cost check takes the line's transport provision, or 0 when it has
                // none.
                if (!Methodes.ValiderCoutInferieurForfaitaire(detailEnCours.IdLigneTransaction, Methodes.champDecimal(txtQte.Text), Methodes.champDecimal(txtCout.Text), detailEnCours.ProvisionTransport ?? 0m))
                {
                    txtCout.Text = (detailEnCours.Cout ?? 0m).ToString("C");
                    return;
                }
            }

            // The accepted cost, with negatives already clamped to zero, is written back in the
            // current culture's currency format and Modified is cleared.
            txtCout.Text = cout.ToString("C");
            txtCout.Modified = false;
        }
    }
}
