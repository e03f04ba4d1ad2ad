/*
 * Validating handlers for the price, discount and description boxes of the transaction form, plus
 * a button that appends picked parts. The price and discount handlers follow the same path. They
 * identify the current product, stock and category. They take a fallback price, transport
 * provision and previous discount from the line being edited (detailEnCours), or from the stock
 * record for a new line. They then run the admin, installation and billing checks, and let the
 * Methodes validators adjust price and discount by ref before writing them back. Bundles take a
 * separate path in the price handler that redistributes the entered price over the bundle's detail
 * lines. None of the handlers sets e.Cancel, so a rejected value is restored in the box instead of
 * keeping focus there.
 */
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Runs only after the user edits the price box, and splits into a bundle branch and an
        /// ordinary-product branch.
        /// </summary>
        private void txtPrix_Validating(object sender, CancelEventArgs e)
        {
            if (!this.txtPrix.Modified)
                return;

            Produit produit = null;
            Stock stock = null;
            Categories categorie = null;
            Ensemble_produits.EnsembleProduit ensemble = null;

            // The ref arguments are filled in by the call, and whether ensemble comes back
            // non-null decides which branch runs below.
            IdentifierProduitEnCoursInclureEnsembleProduit(ref produit, ref stock, ref categorie, true, ref ensemble);

            decimal tm = 0, escompte = 0, prix = 0;

            if (ensemble != null)
            {
                // Stays 0 for a new line (detailEnCours null), and is set to the entered price
                // only in the two edit paths further down.
                PrixTotalEnsemble = 0;

                decimal prixTotalEnsemble = 0;
                // The box's Tag holds a fallback total, used when the typed value parses as
                // negative; with no Tag the fallback is 0.
                if (txtPrix.Tag != null)
                    prixTotalEnsemble = Methodes.champDecimal(txtPrix.Tag);

                decimal prixEntrerEnsemble = Methodes.champDecimal(this.txtPrix.Text.Trim());
                if (prixEntrerEnsemble < 0)
                    prixEntrerEnsemble = prixTotalEnsemble;
                else
                {
                    // No line is being edited, so the entered total is spread over the in-memory
                    // lstEnsembleDetails of a bundle being created.
                    if (detailEnCours == null)
                    {
                        if (!ensemble.GelerPrix)
                        {
                            RedistribuerPrixCreation(prixEntrerEnsemble);
                            // The displayed price is recomputed from the redistributed details
                            // rather than echoed, so it can differ from the typed total by
                            // rounding cents. Each detail's net unit price is rounded to cents,
                            // multiplied by quantity, rounded again, then summed. For example,
                            // PrixDetail 19.99 at 10 % gives 17.991, rounded to 17.99, and at
                            // quantity 3 gives 53.97.
                            prixEntrerEnsemble = lstEnsembleDetails.Sum(d => Math.Round((Math.Round(d.PrixDetail - (d.PrixDetail * (d.Escompte / 100)), 2, MidpointRounding.AwayFromZero)) * d.Quantite, 2, MidpointRounding.AwayFromZero));
                        }
                        else
                        {
                            Parametre param = new Parametre();
                            // For a frozen-price bundle, any adjustment line (the product
                            // configured in Parametre) is removed first so that it takes no share
                            // of the redistribution. AjusterPrixCreationEnsembleGelee then works
                            // from the same entered total, which is displayed as typed.
                            Ensemble_produits.EnsembleProduit.Detail detailAjustement = lstEnsembleDetails.Find(d => d.IdProduit == param.IdProduitAjustementEnsembleProduit);
                            if (detailAjustement != null)
                                lstEnsembleDetails.Remove(detailAjustement);

                            RedistribuerPrixCreation(prixEntrerEnsemble);

                            AjusterPrixCreationEnsembleGelee(prixEntrerEnsemble, ensemble);

                        }
                    }
                    else if (detailEnCours != null && detailEnCours.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && detailEnCours.IdTransactionEnsemble != null && detailEnCours.QteVendue != null && detailEnCours.QteVendue != 0 && !ensemble.GelerPrix)
                    {
                        // Editing a sold bundle header that is not frozen: collect its detail
                        // lines, linked by the same IdTransactionEnsemble.
                        List<Entites.Transaction.Detail> lstDetails = lstLignesEnsembleDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble);
                        // Current bundle total from each detail's quantity times PrixVente,
                        // rounded to cents per line; a null quantity counts as 0.
                        decimal totalEnsemble = lstDetails.Sum(t => Math.Round((t.QteVendue != null ? (decimal)t.QteVendue : 0) * t.PrixVente, 2, MidpointRounding.AwayFromZero));

                        PrixTotalEnsemble = prixEntrerEnsemble;

                        // The entered price is per bundle unit, so it is scaled by the header
                        // quantity to get the target total, e.g. 50 × 2 = 100, redistributed
                        // against the current total.
                        RedistribuerPrixUpdate(ref lstDetails, (prixEntrerEnsemble * (decimal)detailEnCours.QteVendue), totalEnsemble, ensemble.GelerPrix);

                        // Net total after redistribution, using PrixModifiable less each line's
                        // discount, rounded per unit and per line.
                        prixEntrerEnsemble = lstDetails.Sum(t => Math.Round((t.QteVendue != null ? (decimal)t.QteVendue : 0) * (Math.Round((t.PrixModifiable - (t.PrixModifiable * ((t.Escompte != null ? (decimal)t.Escompte : 0) / 100))), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));

                        // Converted back to a unit price for display, e.g. a 99.99 total over
                        // quantity 2 gives 49.995, rounded away from zero to 50.00.
                        prixEntrerEnsemble = Math.Round(prixEntrerEnsemble / (decimal)detailEnCours.QteVendue, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Any other edited bundle line (frozen price, no sold quantity, or not a
                        // header) only records the entered price, with no redistribution.
                        PrixTotalEnsemble = prixEntrerEnsemble;
                    }

                }
                this.txtPrix.Modified = false;
                this.txtPrix.Text = prixEntrerEnsemble.ToString("C");
            }
            else
            {
                // Ordinary product: the line being edited supplies the fallback price, transport
                // provision and previous discount, with nulls read as 0.
                if (detailEnCours != null)
                {
                    tm = detailEnCours.ProvisionTransport != null ? (decimal)detailEnCours.ProvisionTransport : 0;
                    prix = detailEnCours.Prix != null ? (decimal)detailEnCours.Prix : 0;
                    escompte = detailEnCours.Escompte != null ? (decimal)detailEnCours.Escompte : 0;

                    // On frozen-price stock, any edit to an existing line needs administrator
                    // authorization; a refusal restores the previous price and leaves without
                    // validation.
                    if (stock != null && stock.GelerPrix)
                    {
                        //seul l'admin peut modifier les prix
                        if (!frmAutorisation.Autoriser("administrator"))
                        {
                            txtPrix.Text = prix.ToString("C");
                            txtPrix.Modified = false;
                            return;
                        }
                    }

                    // A line with no product id takes the stock's retail price as its fallback
                    // instead of the line's stored price.
                    if (stock != null && (detailEnCours.IdProduit == null || detailEnCours.IdProduit == 0))
                        prix = Convert.ToDecimal(stock.PrixDetail);
                }
                else if (stock != null)
                {

                    // New line: the fallback price comes from the Tag when set, otherwise from the
                    // stock's retail price.
                    tm = Convert.ToDecimal(stock.prixTransport);

                    if (txtPrix.Tag != null)
                        prix = Methodes.champDecimal(txtPrix.Tag);
                    else
                        prix = Convert.ToDecimal(stock.PrixDetail);

                    // Authorization is asked for only when the typed value differs from the
                    // stock's retail price, compared as double, so retyping the catalog price
                    // passes.
                    if (stock.GelerPrix)
                    {
                        //seul l'admin peut modifier les prix
                        if (Methodes.champDouble(txtPrix.Text) != stock.PrixDetail)
                        {
                            if (!frmAutorisation.Autoriser("administrator"))
                            {
                                txtPrix.Text = prix.ToString("C");
                                txtPrix.Modified = false;
                                return;
                            }
                        }
                    }
                }

                decimal cout = Methodes.champDecimal(this.txtCout.Text.Trim());
                // The discount box holds a percentage, so 15 becomes 0.15 here.
                decimal escompteP = (Methodes.champDecimal(this.txtEscompte.Text.Trim())) / 100;

                decimal prixEntrer = Methodes.champDecimal(this.txtPrix.Text.Trim());
                // A negative parsed price is treated as no valid entry and replaced by the
                // fallback price.
                if (prixEntrer < 0)
                    prixEntrer = prix;

                // Installation lines cannot drop below what was already paid to the service
                // provider unless the user has the credit permission. For example, quantity 2 at
                // 40 with 10 % discount gives 36 per unit and 72 in total, which is rejected if 80
                // was paid. The absolute value makes credit lines compare by size.
                if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation && detailEnCours != null)
                {
                    decimal montantInstallationPaye = detailEnCours.GetMontantInstallationPaye();
                    decimal quantite = detailEnCours.QteVendue != null ? (decimal)detailEnCours.QteVendue : 0;
                    decimal prixPourValidation = Math.Abs((Math.Round(quantite * Math.Round(prixEntrer - (prixEntrer * escompteP), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero)));
                    if (montantInstallationPaye > 0 && !Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && prixPourValidation < montantInstallationPaye)
                    {
                        string mssg = Langue.IsAnglais()
                            ? $"You can change the price up to the amount paid to the service provider. Amount paid to the service provider : {montantInstallationPaye.ToString("C")}."
                            : $"Vous pouvez changer le prix jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {montantInstallationPaye.ToString("C")}.";
                        MessageBox.Show(mssg, "Attention");
                        txtPrix.Text = prix.ToString("C");
                        return;
                    }
                    // When the line's cost is frozen, the price change is reverted without a
                    // message.
                    if (detailEnCours.IsCoutGeler())
                    {
                        txtPrix.Text = prix.ToString("C");
                        return;
                    }
                }

                if (detailEnCours != null)
                {
                    // Both billing checks use the quantity currently in txtQte, and either failure
                    // restores the previous price.
                    if (!Methodes.ValiderPrixInferieurForfaitaire(detailEnCours.IdLigneTransaction, Methodes.champDecimal(this.txtQte.Text.Trim()), prixEntrer, escompteP))
                    {
                        txtPrix.Text = prix.ToString("C");
                        return;
                    }
                    using (Connexion conn = new Connexion())
                    {
                        // The multi-transaction check needs an open connection on the command; it
                        // is closed explicitly only when the check passes.
                        conn.MySqlCommande.Connection.Open();

                        if (!Methodes.ValiderPrixInferieurFacturationMultiTransaction(conn.MySqlCommande, detailEnCours, Methodes.champDecimal(this.txtQte.Text.Trim()), prixEntrer, escompteP))
                        {
                            txtPrix.Text = prix.ToString("C");
                            return;
                        }

                        conn.MySqlCommande.Connection.Close();
                    }
                }

                // For this category the stock object's cost and retail price are zeroed before the
                // final validation, so that validation works from zero values.
                if (categorie != null && categorie.CategoriePourStoreToile)
                {
                    stock.coutAchat = 0;
                    stock.PrixDetail = 0;
                }

                // The final validator may change both prixEntrer and escompteP by ref; the
                // previous discount is passed as a fraction.
                Methodes.ValiderPrixAvecAuthorization(stock, cout, ref prixEntrer, ref escompteP, categorie, prix, (escompte / 100), tm);

                this.txtPrix.Text = prixEntrer.ToString("C");
                // "P" formats the fraction as a percentage, so 0.15 is shown as 15 % in the
                // current culture's style.
                this.txtEscompte.Text = escompteP.ToString("P");
                this.txtPrix.Modified = false;
            }

        }

        /// <summary>
        /// Discount counterpart of the price handler, without the bundle branch. Rejected edits
        /// restore the previous discount as a percentage number.
        /// </summary>
        private void txtEscompte_Validating(object sender, CancelEventArgs e)
        {
            if (!this.txtEscompte.Modified)
                return;

            Produit produit = null;
            Stock stock = null;
            Categories categorie = null;

            IdentifierProduitEnCours(ref produit, ref stock, ref categorie, true);

            decimal tm = 0, prix = 0, escompte = 0;
            if (detailEnCours != null)
            {
                tm = detailEnCours.ProvisionTransport != null ? (decimal)detailEnCours.ProvisionTransport : 0;
                prix = detailEnCours.Prix != null ? (decimal)detailEnCours.Prix : 0;
                escompte = detailEnCours.Escompte == null ? 0 : (decimal)detailEnCours.Escompte;

                if (stock != null && stock.GelerPrix)
                {
                    //seul l'admin peut modifier les prix
                    if (!frmAutorisation.Autoriser("administrator"))
                    {
                        // A refusal clears the discount box instead of restoring the previous
                        // discount.
                        txtEscompte.ResetText();
                        txtEscompte.Modified = false;
                        return;
                    }
                }

                if (stock != null && (detailEnCours.IdProduit == null || detailEnCours.IdProduit == 0))
                    prix = Convert.ToDecimal(stock.PrixDetail);

            }
            else if (stock != null)
            {

                tm = Convert.ToDecimal(stock.prixTransport);
                // Unlike the price handler, a new line always falls back to the stock's retail
                // price and ignores the Tag.
                prix = Convert.ToDecimal(stock.PrixDetail);
                if (stock.GelerPrix)
                {
                    //seul l'admin peut modifier les prix
                    if (!frmAutorisation.Autoriser("administrator"))
                    {
                        txtEscompte.ResetText();
                        txtEscompte.Modified = false;
                        return;
                    }
                }
            }

            decimal cout = Methodes.champDecimal(this.txtCout.Text.Trim());

            // The price is taken as currently displayed; there is no negative fallback here.
            decimal prixEntrer = Methodes.champDecimal(this.txtPrix.Text.Trim());

            decimal escompteP = Methodes.champDecimal(this.txtEscompte.Text.Trim());
            // Negative discounts are clamped to 0, then converted to a fraction, e.g. 12.5 becomes
            // 0.125.
            if (escompteP < 0)
                escompteP = 0;

            if (escompteP > 0)
                escompteP = escompteP / 100;

            if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation && detailEnCours != null)
            {
                decimal montantInstallationPaye = detailEnCours.GetMontantInstallationPaye();
                decimal quantite = detailEnCours.QteVendue != null ? (decimal)detailEnCours.QteVendue : 0;
                // Same paid-installation floor as the price handler, applied to the displayed
                // price with the new discount.
                decimal prixPourValidation = Math.Abs((Math.Round(quantite * Math.Round(prixEntrer - (prixEntrer * escompteP), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero)));
                if (montantInstallationPaye > 0 && !Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && prixPourValidation < montantInstallationPaye)
                {
                    string mssg = Langue.IsAnglais()
                        ? $"You can change the price up to the amount paid to the service provider. Amount paid to the service provider : {montantInstallationPaye.ToString("C")}."
                        : $"Vous pouvez changer le prix jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {montantInstallationPaye.ToString("C")}.";
                    MessageBox.Show(mssg, "Attention");
                    txtEscompte.Text = escompte.ToString("N2");
                    return;
                }
                if (detailEnCours.IsCoutGeler())
                {
                    txtEscompte.Text = escompte.ToString("N2");
                    return;
                }
            }

            if (detailEnCours != null)
            {

                // The same two billing checks as in the price handler, applied to the new
                // discount.
                if (!Methodes.ValiderPrixInferieurForfaitaire(detailEnCours.IdLigneTransaction, Methodes.champDecimal(this.txtQte.Text), prixEntrer, escompteP))
                {
                    txtEscompte.Text = escompte.ToString("N2");
                    return;
                }
                using (Connexion conn = new Connexion())
                {
                    conn.MySqlCommande.Connection.Open();
                    if (!Methodes.ValiderPrixInferieurFacturationMultiTransaction(conn.MySqlCommande, detailEnCours, Methodes.champDecimal(this.txtQte.Text), prixEntrer, escompteP))
                    {
                        txtEscompte.Text = escompte.ToString("N2");
                        return;
                    }
                    conn.MySqlCommande.Connection.Close();
                }

            }

            // The validator may adjust both price and discount, and both are written back below.
            Methodes.ValiderEscompteAvecAuthorization(stock, cout, ref prixEntrer, ref escompteP, categorie, prix, (escompte / 100), tm);

            txtPrix.Text = prixEntrer.ToString("C");
            // The discount is written back as a plain number (fraction × 100), not in the "P"
            // format used by the price handler.
            txtEscompte.Text = (escompteP * 100).ToString();

            this.txtEscompte.Modified = false;
        }

        /// <summary>
        /// Works only when the EffacerCodeProduit setting is on. It clears the product code and
        /// stock label when the typed description no longer matches the product's name in the
        /// current language.
        /// </summary>
        private void txtDescription_Validating(object sender, CancelEventArgs e)
        {
            if (!txtDescription.Modified || !Singleton.GetInstance.Parametre.EffacerCodeProduit)
                return;

            // Cleared at once, so every exit below leaves the box unmodified.
            txtDescription.Modified = false;

            Produit produit = null;
            Stock stock = null;
            Categories categorie = null;

            IdentifierProduitEnCours(ref produit, ref stock, ref categorie, true);

            if (produit == null)
                return;

            // Clearing is considered only if at least one of these conditions holds; otherwise the
            // product code is kept whatever the description says.
            if (detailEnCours == null || detailEnCours.ExisteDansProjetMateriaux
                                      || detailEnCours.ExisteDansProjetInstallation
                                      || detailEnCours.StatutEnCours == null
                                      || detailEnCours.StatutEnCours.Contains(Entites.Transaction.Detail.Statut.crediter)
                                      || detailEnCours.StatutEnCours.Contains(Entites.Transaction.Detail.Statut.facture)
                                      || categorie == null
                                      || categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable
                                      || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire
                                      || this.txtProduit.Enabled)
            {

                if (Langue.IsAnglais())
                {
                    // The private-brand name takes precedence when set, and the base description
                    // is checked only when it is blank; the typed text is trimmed before
                    // comparing.
                    if (!string.IsNullOrWhiteSpace(produit.marquePriveeAn) && txtDescription.Text.Trim() != produit.marquePriveeAn)
                    {
                        this.txtProduit.ResetText();
                        this.lblStock.ResetText();
                    }
                    else if (string.IsNullOrWhiteSpace(produit.marquePriveeAn) && txtDescription.Text.Trim() != produit.descriptionAn)
                    {
                        this.txtProduit.ResetText();
                        this.lblStock.ResetText();
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(produit.marquePriveeFr) && txtDescription.Text.Trim() != produit.marquePriveeFr)
                    {
                        this.txtProduit.ResetText();
                        this.lblStock.ResetText();
                    }
                    else if (string.IsNullOrWhiteSpace(produit.marquePriveeFr) && txtDescription.Text.Trim() != produit.descriptionFr)
                    {
                        this.txtProduit.ResetText();
                        this.lblStock.ResetText();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the parts picker as a modal dialog and appends a non-blank selection, joined with
        /// " / ", so picking "A" then "B" gives "A / B".
        /// </summary>
        private void btnPieces_Click(object sender, EventArgs e)
        {
            frmPieces f = new frmPieces();
            f.ShowDialog();
            if (!string.IsNullOrWhiteSpace(f.PieceSelectionnee))
            {
                if (!string.IsNullOrWhiteSpace(txtPieces.Text))
                    txtPieces.Text += " / ";

                txtPieces.Text += f.PieceSelectionnee;
            }
        }
    }
}
