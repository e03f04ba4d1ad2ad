/*
 * Handles edits typed into the virtual-mode product grid of the profitability form, and the
 * cancellation of pending edits. dgvProduit_CellValuePushed maps the grid row to the same index in
 * lstDetail and branches on the line type. On a detail line it checks and writes quantity, cost,
 * provision, unit price, total price, markup or selection, depending on the column name. On a
 * group-total line it spreads a new group total or markup over the group's editable detail lines.
 * Product, stock and category are fetched for each edit to decide which limits apply. An edit that
 * reaches the end of the handler recalculates the header, enables Cancel and Save and sets
 * isModify. qitmAnnuler_MenuItemActivated clears the adjustment lines, refills the table and
 * disables those two items again.
 */
namespace RENSATIX
{ 
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using Svg.Pathing;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmProfitabilite : QRibbonForm
    {
        /// <summary>
        /// In virtual mode the grid keeps no values of its own, so this handler must write each
        /// committed cell into the matching ProfitabiliteDetail. The grid row index is used
        /// directly as the index into lstDetail.
        /// </summary>
        private void dgvProduit_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // A row index outside lstDetail, such as the new-row placeholder, is ignored. Nothing
            // is written and the header is not recalculated.
            if ((e.RowIndex <= -1) || (e.RowIndex >= this.lstDetail.Count))
            {
                return;
            }
            RENSATIX.Entites.Transaction.ProfitabiliteDetail detail = this.lstDetail[e.RowIndex];
            // prix is shared by the unit price, total price and markup cases and by both group
            // cases. Each case assigns it before use.
            decimal prix = 0M;
            // Only detail lines accept edits to a single line. totalGroupe lines distribute over
            // their group. Any other line type skips both branches but still reaches the header
            // recalculation and sets isModify.
            if (detail.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)
            {
                RENSATIX.Entites.Produit produitParId = null;
                RENSATIX.Entites.Stock stockParId = null;
                RENSATIX.Entites.Categories categories = null;
                // An id of zero or less means the line has no product or stock. The lookup is then
                // skipped and the variable stays null, and a null category is handled as its own
                // case below.
                if (detail.IdProduit > 0)
                {
                    produitParId = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit, null, null, true, 0, null, null);
                }
                if (detail.IdStock > 0)
                {
                    stockParId = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.IdStock, null, null, true, 0, null, null);
                }
                if (produitParId != null)
                {
                    // The category comes from the in-memory list LstCategories2 rather than from a
                    // database call. Find returns null when no category matches.
                    categories = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitParId.categorie);
                }
                // A new Parametre is built for each edit. Here it is only read for the id of the
                // product used as the adjustment code on product sets.
                RENSATIX.Entites.Parametre parametre = new RENSATIX.Entites.Parametre(null, null, true);
                // A line that carries the set adjustment product is locked for every column,
                // including selection. Returning here also skips Modifie, the header recalculation
                // and the enabling of Save.
                if ((produitParId != null) && (parametre.IdProduitAjustementEnsembleProduit == produitParId.id))
                {
                    string text = "Vous ne pouvez pas apporter des modifications à cette ligne car le produit est utilisé comme code d'ajustement sur le prix de vente de l'ensemble de produits";
                    if (Langue.IsAnglais())
                    {
                        text = "You cannot bring changes to this line because the product is being used as an adjusment code on the selling price in the set of products";
                    }
                    MessageBox.Show(text, "Attention");
                    return;
                }
                else
                {
                    // An unknown column name matches no case. It still falls through to Modifie =
                    // true below.
                    switch (this.dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColQte":
                            {
                                // The sign of the quantity is forced by category. A category
                                // marked nonApplicable accepts only zero or negative values. Any
                                // other category, or no category, accepts only zero or positive
                                // values. Example: -3 on a line without a category becomes 0, and
                                // 5 on a nonApplicable category becomes 0.
                                decimal quantite = Methodes.champDecimal(e.Value);
                                if ((categories != null) && (categories.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonApplicable))
                                {
                                    if (quantite < 0M)
                                    {
                                        quantite = 0M;
                                    }
                                }
                                else if ((categories != null) && (categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonApplicable))
                                {
                                    if (quantite > 0M)
                                    {
                                        quantite = 0M;
                                    }
                                }
                                else if ((categories == null) && (quantite < 0M))
                                {
                                    quantite = 0M;
                                }
                                // With no stock on the line, the product's latest stock is fetched
                                // so AjusterQuantite has a stock to work with. stockParId stays
                                // null when there is no product either.
                                if ((stockParId == null) && (produitParId != null))
                                {
                                    stockParId = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produitParId.id, null, null, true);
                                }
                                // AjusterQuantite takes quantite by ref. The value stored on the
                                // line is whatever it leaves there, not necessarily the number
                                // typed.
                                Methodes.AjusterQuantite(produitParId, stockParId, categories, ref quantite, false, false);
                                detail.QteVendue = quantite;
                                // Redistribution runs only on quotes (soumission) whose line
                                // belongs to a frozen set. For any other transaction the quantity
                                // is stored and the case ends here.
                                if ((this.transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission) || !detail.EnsembleGele)
                                {
                                    break;
                                }
                                if (detail.IdTransactionEnsemble.HasValue)
                                {
                                    // This list includes the current line, which already holds its
                                    // new quantity, so the total below reflects the edit.
                                    List<RENSATIX.Entites.Transaction.ProfitabiliteDetail> lstEnsemble = this.lstDetail.FindAll(p => p.IdTransactionEnsemble == detail.IdTransactionEnsemble);
                                    RENSATIX.Entites.Transaction.EnsembleProduit transactionEnsembleProduitParIdTransactionEnsemble = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionEnsembleProduitParIdTransactionEnsemble(detail.IdTransactionEnsemble.Value, null, null);
                                    // A set without a fixed price is left as is. The line keeps
                                    // its new quantity and no redistribution or refill is queued.
                                    if (transactionEnsembleProduitParIdTransactionEnsemble.Prix.HasValue)
                                    {
                                        // Sums the line totals of the set, each rounded to cents,
                                        // excluding the detail line that carries the adjustment
                                        // product. Example: 3 × 3.335 = 10.005, which rounds away
                                        // from zero to 10.01, plus 1 × 5.00 gives 15.01.
                                        decimal totalEnsemble = lstEnsemble.FindAll(d => ((d.TypeLigne != RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail) || (d.IdProduit <= 0)) || (d.IdProduit != parametre.IdProduitAjustementEnsembleProduit)).Sum(t => Math.Round(t.QteVendue * t.PrixModifiable, 2, MidpointRounding.AwayFromZero));
                                        // The target passed is the set's unit price times the set
                                        // quantity, for example 50 × 2 = 100, together with the
                                        // current total. lstEnsemble is passed by ref.
                                        this.RedistribuerPrixUpdateProfitabilite(ref lstEnsemble, transactionEnsembleProduitParIdTransactionEnsemble.Prix.Value * transactionEnsembleProduitParIdTransactionEnsemble.Quantite, totalEnsemble, true, true);
                                        // BeginInvoke queues the table refill to run on the UI
                                        // thread after this handler returns. The grid is therefore
                                        // not rebuilt while it is still inside its own cell event.
                                        // The argument false differs from the true used by Cancel.
                                        base.BeginInvoke(new Action(delegate {
                                            this.RemplirTblProfitabilite(false);
                                        }));
                                    }
                                }
                                break;
                            }
                        case "ColCoutOriginal":
                            {
                                decimal cout = Methodes.champDecimal(e.Value);
                                // A negative cost is dropped silently. The line keeps its old cost
                                // and no message is shown.
                                if (cout < 0M)
                                {
                                    return;
                                }
                                // A line tied to the installation control cannot have its cost
                                // changed here. The user is told to use the installation control
                                // instead.
                                if (RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetControleInstallation.UtiliseLeControleParIdLigneTransac(detail.IdLigneTransaction, null, null))
                                {
                                    string messageControle = "Vous devez modifier votre installation à partir du contrôle des installations";
                                    if (Langue.IsAnglais())
                                    {
                                        messageControle = "You must modify your installation from the installation management";
                                    }
                                    MessageBox.Show(messageControle, "Attention");
                                    return;
                                }
                                // For installation and ordered-service categories, the new total
                                // cost is checked first against what was paid to the service
                                // provider, then against the total of the installer orders.
                                if ((categories != null) && ((categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation) || (categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee)))
                                {
                                    decimal montantInstallationPaye = detail.GetMontantInstallationPaye();
                                    // The total cost is the absolute value of quantity × cost
                                    // rounded to cents. Example: quantity -2 at 40.125 gives
                                    // -80.25, which is compared as 80.25.
                                    decimal coutTotal = Math.Abs(Math.Round((decimal)(detail.QteVendue * cout), 2, MidpointRounding.AwayFromZero));
                                    // If something was paid and the new total falls below it, a
                                    // user who has neither ModifierCoutTransportBV nor
                                    // ModifierCoutFactureTransfere is blocked. A user with either
                                    // permission is asked to confirm instead.
                                    if (montantInstallationPaye > 0M && coutTotal < montantInstallationPaye)
                                    {
                                        if (!Auth.Usager.Permissions.ModifierCoutTransportBV && !Auth.Usager.Permissions.ModifierCoutFactureTransfere)
                                        {
                                            string messageMontantPaye = $"Vous pouvez changer le coût jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {montantInstallationPaye.ToString("C")}.";
                                            if (Langue.IsAnglais())
                                            {
                                                messageMontantPaye = $"You can change the cost up to the amount paid to the service provider. Amount paid to the service provider : {montantInstallationPaye.ToString("C")}.";
                                            }
                                            MessageBox.Show(messageMontantPaye, "Attention");
                                            return;
                                        }
                                        string messageConfirmation = $"Un montant a été payé au fournisseur de service. Montant payé : {montantInstallationPaye.ToString("C")} . Désirez-vous toujours modifier le coût?";
                                        if (Langue.IsAnglais())
                                        {
                                            messageConfirmation = $"An amount has been paid to the service provider. Paid amount : {montantInstallationPaye.ToString("C")}. Do you still want to change the cost?";
                                        }
                                        if (MessageBox.Show(messageConfirmation, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                        {
                                            return;
                                        }
                                    }
                                    else if (detail.IsCoutGeler())
                                    {
                                        return;
                                    }
                                    // The same permission-or-confirmation pattern is applied
                                    // against the total cost of the installer orders for this
                                    // transaction line.
                                    decimal totalCoutDesCommandes = RENSATIX.Entites.CommandePoseur.Detail.GetCoutTotalDesCommandes(detail.IdLigneTransaction, null, null);
                                    if (coutTotal < totalCoutDesCommandes)
                                    {
                                        if (!Auth.Usager.Permissions.ModifierCoutTransportBV && !Auth.Usager.Permissions.ModifierCoutFactureTransfere)
                                        {
                                            string messageCoutTotal = "Le coût total est inférieur au montant total octroyé pour cette installation";
                                            if (Langue.IsAnglais())
                                            {
                                                messageCoutTotal = "The total cost is less than the total amount allocated for this installation";
                                            }
                                            MessageBox.Show(messageCoutTotal, "Attention");
                                            return;
                                        }
                                        string messageConfirmationCout = "Le coût total est inférieur au montant total octroyé pour cette installation. Désirez-vous toujours modifier le coût?";
                                        if (Langue.IsAnglais())
                                        {
                                            messageConfirmationCout = "The total cost is less than the total amount allocated for this installation. Do you still want to change the cost?";
                                        }
                                        if (MessageBox.Show(messageConfirmationCout, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                        {
                                            return;
                                        }
                                    }
                                }
                                // This check receives the quantity and provision stored on the
                                // line with the new cost, before the new cost is written.
                                if (!Methodes.ValiderCoutInferieurForfaitaire(detail.IdLigneTransaction, detail.QteVendue, cout, detail.Provision))
                                {
                                    return;
                                }
                                // The cost is written only after every check passes. Each return
                                // above leaves the old cost in place and skips the header
                                // recalculation.
                                detail.Cout = cout;
                                break;
                            }
                        case "ColProvisionOriginal":
                            {
                                // A provision is accepted with no category, or with the
                                // nonApplicable or nonGestionInventaire categories. Every other
                                // category is refused with a message.
                                if ((categories != null) && ((categories.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonApplicable) && (categories.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)))
                                {
                                    string messageProvision = "La provision de transport est applicable seulement aux produits qui ont un incidence sur l'inventaire";
                                    if (Langue.IsAnglais())
                                    {
                                        messageProvision = "The Provisioned transport is only applicable to products that affect inventory";
                                    }
                                    MessageBox.Show(messageProvision, "Attention");
                                    return;
                                }
                                else
                                {
                                    decimal provision = Methodes.champDecimal(e.Value);
                                    // A negative provision is ignored silently, and the old value
                                    // stays on the line.
                                    if (provision < 0M)
                                    {
                                        return;
                                    }
                                    if (RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetControleInstallation.UtiliseLeControleParIdLigneTransac(detail.IdLigneTransaction, null, null))
                                    {
                                        string messageControle = "Vous devez modifier votre installation à partir du contrôle des installations";
                                        if (Langue.IsAnglais())
                                        {
                                            messageControle = "You must modify your installation from the installation management";
                                        }
                                        MessageBox.Show(messageControle, "Attention");
                                        return;
                                    }
                                    else
                                    {
                                        detail.Provision = provision;
                                    }
                                }
                                break;
                            }
                        case "ColPrixUnitaireModifiable":
                            {
                                // The typed value is taken as the new unit price before any
                                // discount.
                                prix = Methodes.champDecimal(e.Value);
                                if (prix < 0M)
                                {
                                    return;
                                }
                                // For installation and service categories, the price total
                                // compared with the paid amount here is quantity × entered price.
                                // No discount is applied, unlike in the total-price and markup
                                // cases.
                                if ((categories != null) && ((categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation) || (categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee)))
                                {
                                    decimal montantPaye = detail.GetMontantInstallationPaye();
                                    decimal prixTotal = Math.Abs(Math.Round((decimal)(detail.QteVendue * prix), 2, MidpointRounding.AwayFromZero));
                                    // The price is blocked only when all of these hold: something
                                    // was paid, the user lacks AuthoriserCrediterInstallationPaye,
                                    // and the new total is below the paid amount. There is no
                                    // confirmation prompt on this path.
                                    if ((montantPaye > 0M) && (!Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && (prixTotal < montantPaye)))
                                    {
                                        string messageMontantPaye = $"Vous pouvez changer le prix jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {montantPaye.ToString("C")}.";
                                        if (Langue.IsAnglais())
                                        {
                                            messageMontantPaye = $"You can change the price up to the amount paid to the service provider. Amount paid to the service provider : {montantPaye.ToString("C")}.";
                                        }
                                        MessageBox.Show(messageMontantPaye, "Attention");
                                        return;
                                    }
                                    // A frozen cost also blocks price changes on these categories,
                                    // even when the paid-amount check passed.
                                    if (detail.IsCoutGeler())
                                    {
                                        return;
                                    }
                                }
                                // The flat-rate check receives the new price together with the
                                // line's current discount.
                                if (!Methodes.ValiderPrixInferieurForfaitaire(detail.IdLigneTransaction, detail.QteVendue, prix, detail.Escompte))
                                {
                                    return;
                                }
                                // ValiderPrixAvecAuthorization may rewrite both prix and the
                                // line's Escompte through ref. The stored price is whatever it
                                // returns, not necessarily the number typed.
                                Methodes.ValiderPrixAvecAuthorization(stockParId, detail.Cout, ref prix, ref detail.Escompte, categories, detail.PrixModifiable, detail.Escompte, detail.Provision);
                                detail.PrixModifiable = prix;
                                break;
                            }
                        case "ColPrixTotal":
                            {
                                decimal prixTotal = Methodes.champDecimal(e.Value);
                                // A zero quantity leaves no unit price to derive, so the edit is
                                // dropped before the division. A negative total is dropped too.
                                if (prixTotal < 0M || detail.QteVendue == 0M)
                                {
                                    return;
                                }
                                // The unit price is the total divided by the quantity, rounded to
                                // cents. Example: 100 over 3 gives 33.33, so the line total shown
                                // becomes 99.99 rather than 100.
                                prix = Math.Round((decimal)(prixTotal / detail.QteVendue), 2, MidpointRounding.AwayFromZero);
                                if ((categories != null) && ((categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation) || (categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee)))
                                {
                                    decimal montantPaye = detail.GetMontantInstallationPaye();
                                    // The net total applies the discount fraction before the
                                    // quantity. Example: price 33.33 with Escompte 0.1 gives
                                    // 29.997, which rounds to 30.00, and × 3 makes 90.00.
                                    decimal prixTotalNet = Math.Abs(Math.Round((decimal)(detail.QteVendue * Math.Round((decimal)(prix - (prix * detail.Escompte)), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                                    if ((montantPaye > 0M) && (!Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && (prixTotalNet < montantPaye)))
                                    {
                                        string messageMontantPaye = $"Vous pouvez changer le prix jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {montantPaye.ToString("C")}.";
                                        if (Langue.IsAnglais())
                                        {
                                            messageMontantPaye = $"You can change the price up to the amount paid to the service provider. Amount paid to the service provider : {montantPaye.ToString("C")}.";
                                        }
                                        MessageBox.Show(messageMontantPaye, "Attention");
                                        return;
                                    }
                                    if (detail.IsCoutGeler())
                                    {
                                        return;
                                    }
                                }
                                if (!Methodes.ValiderPrixInferieurForfaitaire(detail.IdLigneTransaction, detail.QteVendue, prix, detail.Escompte))
                                {
                                    return;
                                }
                                Methodes.ValiderPrixAvecAuthorization(stockParId, detail.Cout, ref prix, ref detail.Escompte, categories, detail.PrixModifiable, detail.Escompte, detail.Provision);
                                detail.PrixModifiable = prix;
                                break;
                            }
                        case "ColMajorationModifiable":
                            {
                                // The markup is typed as a percent and kept to two decimals of a
                                // fraction. Example: 12.5 becomes 0.125, which rounds to 0.13, and
                                // the increment below turns it into the multiplier 1.13.
                                decimal majoration = Math.Round((decimal)(Methodes.champDecimal(e.Value) / 100M), 2, MidpointRounding.AwayFromZero);
                                if (majoration < 0M)
                                {
                                    return;
                                }
                                majoration++;
                                // When qitmProfitSurProv is unchecked, the markup applies to cost
                                // plus provision. When it is checked, the provision is added
                                // without markup. Example: cost 100, provision 10, multiplier 1.13
                                // gives 124.30 unchecked and 113.00 + 10 = 123.00 checked.
                                if (!this.qitmProfitSurProv.Checked)
                                {
                                    prix = Math.Round((decimal)((detail.Cout + detail.Provision) * majoration), 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    prix = Math.Round((decimal)(detail.Cout * majoration), 2, MidpointRounding.AwayFromZero) + detail.Provision;
                                }
                                if ((categories != null) && ((categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation) || (categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee)))
                                {
                                    decimal montantPaye = detail.GetMontantInstallationPaye();
                                    // The same paid-amount rule as the total-price case applies,
                                    // using the price derived from the markup and the current
                                    // discount.
                                    decimal prixTotalNet = Math.Abs(Math.Round((decimal)(detail.QteVendue * Math.Round((decimal)(prix - (prix * detail.Escompte)), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                                    if ((montantPaye > 0M) && (!Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && (prixTotalNet < montantPaye)))
                                    {
                                        string messageMontantPaye = $"Vous pouvez changer le prix jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {montantPaye.ToString("C")}.";
                                        if (Langue.IsAnglais())
                                        {
                                            messageMontantPaye = $"You can change the price up to the amount paid to the service provider. Amount paid to the service provider : {montantPaye.ToString("C")}.";
                                        }
                                        MessageBox.Show(messageMontantPaye, "Attention");
                                        return;
                                    }
                                    if (detail.IsCoutGeler())
                                    {
                                        return;
                                    }
                                }
                                if (!Methodes.ValiderPrixInferieurForfaitaire(detail.IdLigneTransaction, detail.QteVendue, prix, detail.Escompte))
                                {
                                    return;
                                }
                                Methodes.ValiderPrixAvecAuthorization(stockParId, detail.Cout, ref prix, ref detail.Escompte, categories, detail.PrixModifiable, detail.Escompte, detail.Provision);
                                detail.PrixModifiable = prix;
                                break;
                            }
                        case "ColSelectionner":
                            {
                                // Selection is written straight onto the list item with no check.
                                // This is the same object as detail.
                                this.lstDetail[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
                                break;
                            }
                    }
                    // Every case that ends with break marks the line as modified, including
                    // unmatched columns.
                    detail.Modifie = true;
                }
            }
            else if (detail.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.totalGroupe)
            {
                // In the total case pourcentage is a fraction to add or remove. In the markup case
                // it becomes a multiplier.
                decimal pourcentage = 0M;
                switch (this.dgvProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColPrixTotal":
                        {
                            decimal prixTotalGroupe = Methodes.champDecimal(e.Value);
                            if (prixTotalGroupe < 0M)
                            {
                                return;
                            }
                            this.Cursor = Cursors.AppStarting;
                            // The current group total and its frozen part are each built from line
                            // totals rounded to cents. The frozen part is then removed from both
                            // the current and the target total, so only unfrozen lines absorb the
                            // change.
                            decimal totalPrixGroupe = this.lstDetail.FindAll(d => (d.IdGroupe == detail.IdGroupe) && (d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)).Sum(d => Math.Round((decimal)(d.QteVendue * d.PrixModifiable), 2, MidpointRounding.AwayFromZero));
                            decimal totalPrixGele = this.lstDetail.FindAll(d => ((d.IdGroupe == detail.IdGroupe) && (d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)) && d.EnsembleGele).Sum(d => Math.Round((decimal)(d.QteVendue * d.PrixModifiable), 2, MidpointRounding.AwayFromZero));
                            totalPrixGroupe -= totalPrixGele;
                            prixTotalGroupe -= totalPrixGele;
                            // A positive gap means the entered total is lower, so prices go down.
                            // Example: unfrozen total 200, frozen 50, entered 230 gives a target
                            // of 180, a gap of 20 and 10.00%, which becomes the fraction 0.10 to
                            // remove.
                            decimal ecart = totalPrixGroupe - prixTotalGroupe;
                            // A group whose unfrozen total is zero keeps pourcentage at 0.
                            // Eligible lines are then revalidated at their current price and still
                            // marked modified.
                            if (totalPrixGroupe != 0M)
                            {
                                // The percent is rounded to two decimals before being turned into
                                // a fraction. Together with the rounding of each line to cents,
                                // the new group total may differ slightly from the amount entered.
                                pourcentage = Math.Round((decimal)((100M * ecart) / totalPrixGroupe), 2, MidpointRounding.AwayFromZero);
                            }
                            pourcentage /= 100M;
                            bool diminuer = true;
                            // A negative gap means the entered total is higher. The same
                            // percentage is then added instead of removed.
                            if (pourcentage < 0M)
                            {
                                diminuer = false;
                                pourcentage = Math.Abs(pourcentage);
                            }
                            foreach (RENSATIX.Entites.Transaction.ProfitabiliteDetail ligne in this.lstDetail.FindAll(d => (d.IdGroupe == detail.IdGroupe) && (d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)))
                            {
                                // Lines are skipped when they are invoiced (IdFacture > 0), have a
                                // negative quantity, are tied to the installation control, are
                                // detailed installations, or belong to a frozen set.
                                if ((ligne.IdFacture > 0) || !((ligne.QteVendue >= 0M) && (!RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetControleInstallation.UtiliseLeControleParIdLigneTransac(ligne.IdLigneTransaction, null, null) && !RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInstallationDetaille.EstDetaille(ligne.IdLigneTransaction))) || ligne.EnsembleGele)
                                {
                                    continue;
                                }
                                if (diminuer)
                                {
                                    prix = Math.Round((decimal)(ligne.PrixModifiable - (ligne.PrixModifiable * pourcentage)), 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    prix = Math.Round((decimal)(ligne.PrixModifiable + (ligne.PrixModifiable * pourcentage)), 2, MidpointRounding.AwayFromZero);
                                }
                                // Product, stock and category are fetched again for each line,
                                // because ValiderPrixSansAuthorization needs the values for that
                                // line and not those of the total line.
                                RENSATIX.Entites.Produit produitLigne = null;
                                RENSATIX.Entites.Stock stockLigne = null;
                                RENSATIX.Entites.Categories categorieLigne = null;
                                if (ligne.IdProduit > 0)
                                {
                                    produitLigne = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(ligne.IdProduit, null, null, true, 0, null, null);
                                }
                                if (ligne.IdStock > 0)
                                {
                                    stockLigne = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(ligne.IdStock, null, null, true, 0, null, null);
                                }
                                if (produitLigne != null)
                                {
                                    categorieLigne = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitLigne.categorie);
                                }
                                // ValiderPrixSansAuthorization may change prix through ref. The
                                // discount is passed by value and the total line is passed as the
                                // last argument.
                                Methodes.ValiderPrixSansAuthorization(stockLigne, ligne.Cout, ref prix, ligne.Escompte, categorieLigne, ligne.PrixModifiable, ligne.Provision, detail);
                                ligne.PrixModifiable = prix;
                                ligne.Modifie = true;
                            }
                            this.Cursor = Cursors.Default;
                            break;
                        }
                    case "ColMajorationModifiable":
                        {
                            // The markup is converted exactly as on a detail line. Example: 20
                            // becomes 0.20, which the increment below turns into the multiplier
                            // 1.20.
                            pourcentage = Math.Round((decimal)(Methodes.champDecimal(e.Value) / 100M), 2, MidpointRounding.AwayFromZero);
                            if (pourcentage < 0M)
                            {
                                return;
                            }
                            pourcentage++;
                            // A frozen line anywhere in lstDetail, not only in this group,
                            // triggers the recalculation. GetTotalCoutEtPrix then gathers totals
                            // for this group only.
                            if (this.lstDetail.Find(d => d.EnsembleGele) != null)
                            {
                                decimal totalCout = 0M;
                                decimal totalPrix = 0M;
                                decimal totalProvision = 0M;
                                decimal totalPrixProvision = 0M;
                                decimal totalPrixGele = 0M;
                                decimal totalProvisionPrixGele = 0M;
                                decimal totalCoutGele = 0M;
                                decimal totalProvisionGelee = 0M;
                                this.GetTotalCoutEtPrix(ref totalCout, ref totalProvision, ref totalPrix, ref totalPrixProvision, ref totalPrixGele, ref totalProvisionPrixGele, ref totalCoutGele, ref totalProvisionGelee, new int?(detail.IdGroupe));
                                if (totalPrixGele > 0M)
                                {
                                    // The multiplier is recomputed so that only the unfrozen part
                                    // reaches the target. Example: cost and provision 1000 at 1.20
                                    // gives a target of 1200. With frozen prices of 300 and frozen
                                    // costs of 200, the result is 900 / 800 = 1.125, which rounds
                                    // to 1.13.
                                    decimal prixVise = Math.Round((decimal)((totalCout + totalProvision) * pourcentage), 2, MidpointRounding.AwayFromZero);
                                    decimal prixRestant = (prixVise - totalPrixGele) - totalProvisionPrixGele;
                                    decimal coutRestant = ((totalCout + totalProvision) - totalCoutGele) - totalProvisionGelee;
                                    // With no unfrozen cost left, the typed multiplier is kept,
                                    // which avoids a division by zero.
                                    if (coutRestant > 0M)
                                    {
                                        pourcentage = Math.Round((decimal)(prixRestant / coutRestant), 2, MidpointRounding.AwayFromZero);
                                    }
                                }
                            }
                            this.Cursor = Cursors.AppStarting;
                            foreach (RENSATIX.Entites.Transaction.ProfitabiliteDetail ligne in this.lstDetail.FindAll(p => (p.IdGroupe == detail.IdGroupe) && (p.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)))
                            {
                                // Eligible lines follow the same rule as the total case: not
                                // invoiced, quantity not negative, no installation control, not
                                // detailed and not in a frozen set.
                                if ((ligne.IdFacture <= 0) && ((ligne.QteVendue >= 0M) && (!RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetControleInstallation.UtiliseLeControleParIdLigneTransac(ligne.IdLigneTransaction, null, null) && !RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInstallationDetaille.EstDetaille(ligne.IdLigneTransaction))) && !ligne.EnsembleGele)
                                {
                                    RENSATIX.Entites.Produit produitLigne = null;
                                    RENSATIX.Entites.Stock stockLigne = null;
                                    RENSATIX.Entites.Categories categorieLigne = null;
                                    if (ligne.IdProduit > 0)
                                    {
                                        produitLigne = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(ligne.IdProduit, null, null, true, 0, null, null);
                                    }
                                    if (ligne.IdStock > 0)
                                    {
                                        stockLigne = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(ligne.IdStock, null, null, true, 0, null, null);
                                    }
                                    if (produitLigne != null)
                                    {
                                        categorieLigne = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitLigne.categorie);
                                    }
                                    // The same provision rule as a single line applies here. When
                                    // qitmProfitSurProv is checked, the provision is added after
                                    // the markup.
                                    if (this.qitmProfitSurProv.Checked)
                                    {
                                        prix = Math.Round((decimal)(ligne.Cout * pourcentage), 2, MidpointRounding.AwayFromZero) + ligne.Provision;
                                    }
                                    else
                                    {
                                        prix = Math.Round((decimal)((ligne.Cout + ligne.Provision) * pourcentage), 2, MidpointRounding.AwayFromZero);
                                    }
                                    Methodes.ValiderPrixSansAuthorization(stockLigne, ligne.Cout, ref prix, ligne.Escompte, categorieLigne, ligne.PrixModifiable, ligne.Provision, detail);
                                    ligne.PrixModifiable = prix;
                                    ligne.Modifie = true;
                                }
                            }
                            this.Cursor = Cursors.Default;
                            break;
                        }
                    // Other columns on a group line change nothing, but still lead to the
                    // recalculation and to enabling Save.
                    default:
                        break;
                }
            }
            // The header is recalculated from lstDetail. Refresh repaints the virtual grid so that
            // it reads every visible value again.
            this.CalculerEntete();
            this.qitmAnnuler.Enabled = true;
            this.qitmEnregistrer.Enabled = true;
            // Any edit reaching this point leaves isModify set until Cancel clears it.
            this.isModify = true;
            this.dgvProduit.Refresh();
        }

        /// <summary>
        /// Asks for confirmation, then resets the adjustment lines and reloads the table, which
        /// returns the form to an unmodified state.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string text = "Désirez-vous annuler les changements en cours?";
            if (Langue.IsAnglais())
            {
                text = "Would you like to cancel the changes in progress?";
            }
            if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }
            // lstDtlAjustement may be null, in which case there are no adjustment lines to reset.
            if (this.lstDtlAjustement != null)
            {
                // Each adjustment line has its cost, discount and price cleared and its quantity
                // set back to 1 before UpdateVendueCoutEtPrix is called. The regular price is then
                // compared with Prix as it stands after that call.
                this.lstDtlAjustement.ForEach(delegate (RENSATIX.Entites.Transaction.Detail d) {
                    d.Cout = null;
                    d.Escompte = null;
                    d.Prix = null;
                    d.QteVendue = 1;
                    d.UpdateVendueCoutEtPrix();
                    if (d.PrixRegulier != d.Prix)
                    {
                        d.UpdatePrixRegulier(d.Prix, null, null);
                    }
                });
            }
            // The table is refilled with true, unlike the false used after a set redistribution,
            // and the header is recalculated from the reloaded lines.
            this.RemplirTblProfitabilite(true);
            this.CalculerEntete();
            // Cancel and Save stay disabled until the next edit enables them again.
            this.qitmAnnuler.Enabled = false;
            this.qitmEnregistrer.Enabled = false;
            this.isModify = false;
        }
    }
}
