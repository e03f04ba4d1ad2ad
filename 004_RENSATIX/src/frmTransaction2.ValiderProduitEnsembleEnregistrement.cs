/*
 * Validates each component of a product set before a transaction is saved, and computes a supplier
 * cost when no agreed price is available. For each component, the validation method loads the
 * product, its category and a stock record through the shared database singleton. It clamps
 * quantities on quotes and sales slips and scales them by the set quantity typed in txtQte. For
 * direct invoices it then marks shortages, reserve authorizations or location selection on the
 * detail itself. The cost method applies a supplier agreement to the suggested price first, then
 * falls back to the supplier's product-group margin.
 */
using System;
using System.Windows.Forms;
using MySqlConnector;
using Syncfusion.Pdf;

using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using DevExpress.Spreadsheet;
using DevExpress.XtraRichEdit;
using RENSATIX.Entites;
using static RENSATIX.Entites.Categories;


namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Les méthodes qui valident l'état des produits ligne par ligne

        /// <summary>
        /// Validation ligne par ligne de chaque produit dans l'ensemble de produit
        /// </summary>
        private bool ValiderProduitEnsembleEnregistrement(MySqlCommand commande)
        {
            // With no set details, nothing is queried and the method returns true.
            if (lstEnsembleDetails != null && lstEnsembleDetails.Count > 0)
            {
                // The flag collects results across every line so the authorization prompt appears
                // at most once, after the loop.
                bool valide = true;
                var parametre = new Parametre(commande, null, null, true);

                foreach (var detail in lstEnsembleDetails)
                {
                    // The product must be found, since its category and id are read right after.
                    var prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detail.IdProduit);
                    
                    var categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    
                    Stock stock = null;

                    // Categories that generate stock use the latest stock record for the product;
                    // the others use the stock looked up by product id.
                    if (categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                        stock = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande, prod.id);
                    else stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParIdProduit(commande, prod.id);

                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                    {
                        // Example on a quote: a non-discount line at -2 becomes 0 and a discount
                        // line at +1 becomes 0. The set adjustment product and products without a
                        // known category keep their quantity.
                        if (categorie != null && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte && detail.Quantite < 0 && detail.IdProduit != parametre.IdProduitAjustementEnsembleProduit)
                            detail.Quantite = 0;
                        else if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte && detail.Quantite > 0 && detail.IdProduit != parametre.IdProduitAjustementEnsembleProduit)
                            detail.Quantite = 0;
                    }

                    // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going
                    // to the even value, so a set quantity of 2.5 gives 2.
                    var qtelDansEnsemble = Convert.ToInt32(Methodes.champDecimal(txtQte.Text));

                    // Example: 3 units per set times 2 sets gives 6.
                    decimal quantite = detail.Quantite * qtelDansEnsemble;
                    
                    // Lot selling is turned off on the loaded stock object before the adjustment,
                    // only when lblStock is empty and the current type is not a quote.
                    if (categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.genereStock && string.IsNullOrWhiteSpace(lblStock.Text) && stock != null && typeEnCours != Transaction.TypeDeTransaction.soumission)
                        stock.SeVendEnLot = false;
                    
                    // The quantity is passed by reference; whatever AjusterQuantite2 leaves in it
                    // becomes the line's current quantity.
                    Methodes.AjusterQuantite2(commande, prod, stock, categorie, ref quantite);
                    
                    detail.QteEnCours = quantite;

                    // Only direct-invoice lines with no action already set are checked, so an
                    // action chosen earlier is kept.
                    if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte && !detail.ActionEnCours.HasValue)
                    {
                        //verifie si la qte en inventaire est > 0 pour ce produit
                        if (quantite > 0)
                        {
                            if (categorie != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable && stock != null)
                            {
                                // Inventory figures for this stock record in the user's branch.
                                var details = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, stock.id, Auth.IdSuccursale, true);

                                // Net availability excludes quantities already on order, so the
                                // reserve check below compares against what is free.
                                details.disponible -= details.encommande;

                                // This stays 0, so both comparisons below use the line quantity as
                                // is.
                                decimal quantiteArticleEnCommando = 0;
                                
                                if (categorie != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable && stock != null)
                                {
                                    // Example: with quantity 6 and 4 on hand, the line is marked
                                    // insufficient and records the net availability. With 10 on
                                    // hand but 5 net available, a product that does not ignore the
                                    // reserve is marked for reserve authorization instead.
                                    if ((quantite - quantiteArticleEnCommando) > details.enmain)
                                    {
                                        detail.ActionEnCours = Ensemble_produits.EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante;
                                        detail.QteEnInventaire = details.disponible;
                                        detail.PeutSelectionner = true;
                                    }
                                    else if (!prod.IgnorerReserve && ((quantite - quantiteArticleEnCommando) > details.disponible))
                                    {
                                        detail.ActionEnCours = Ensemble_produits.EnsembleProduit.Detail.TypeAction.ReserveAutorisation;
                                        detail.PeutSelectionner = true;
                                    }
                                }

                                // Location selection is considered only when neither stock flag
                                // was set above.
                                if (stock != null && quantite > 0 && !detail.ActionEnCours.HasValue)
                                {
                                    var LOC_donneNullSiAucune = 0;

                                    // More than one pick or location entry for this stock in the
                                    // branch means the user must choose one, so the line is
                                    // flagged for location selection.
                                    if (Singleton.GetInstance.GetDatabase2.GetFacturation.CountCueilletteEtLocStck(commande, stock.id, LOC_donneNullSiAucune, Auth.IdSuccursale, Singleton.GetInstance.Parametre.LocRetourBloque) > 1 && quantite != 0)
                                    {
                                        detail.QteEnCours = quantite;
                                        detail.ActionEnCours = Ensemble_produits.EnsembleProduit.Detail.TypeAction.SelectionLocalisation;
                                    }
                                }
                            }
                        }

                        // A negative quantity on a direct invoice is a credit. It invalidates the
                        // set unless the category is a discount; a missing category does not
                        // invalidate it.
                        if (quantite < 0)
                        {
                            if (categorie != null && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte)
                            {
                                valide = false;
                            }
                        }
                    }
                }

                // A refused "crediter_facture_directe" authorization cancels the save; in every
                // other case the method returns true.
                if (!valide)
                    if (!frmAutorisation.Autoriser("crediter_facture_directe"))
                        return false;
            }

            return true;
        }

        #endregion

        #region En cas d'un prix demandé non trouvé pour l'item produit

        /// <summary>
        /// Lorsque le prix fournisseur de l'entente n'existe pas dans le cout fournisseur, calcule avec le pdsf selon les marges des groupes de produits fournisseurs
        /// </summary>
        private (decimal coutCalc, decimal dernierCout, decimal dernierPrix, Comptabilite.Fournisseur fournDernier) GetPrixFournisseur(MySqlCommand commande, Entites.Produit produit, Entites.Categories categorie)
        {
            // Stays 0 when no agreement or margin applies, and that 0 is returned as the computed
            // cost.
            decimal numCalcule = 0;
            decimal coutActuel = 0;
            decimal prixDernier = 0;

            // Dernier fournisseur et sa marge ou escompte
            var noDernierFourn = string.Empty;
            Comptabilite.Fournisseur fournDernier = null;
            Categories.MargeProfit margeDernier = null;

            // The tuple holds the last cost, the last price and the last supplier number for the
            // product.
            var resultat = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierCoutPrixEtFournPourProduit(commande, produit.id);

            coutActuel = resultat.Item1;
            prixDernier = resultat.Item2;
            noDernierFourn = resultat.Item3;

            if (!string.IsNullOrWhiteSpace(noDernierFourn))
                fournDernier = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(commande, noDernierFourn);

            // The margin is looked up by category, supplier and the product's manufacturer.
            if (fournDernier != null)
                margeDernier = Singleton.GetInstance.GetDatabase2.GetCategorie.GetMargeProfit(commande, categorie.IdCategorie, fournDernier.IdFournisseur, produit.Fabricant);

            // Si le PDSF du produit est à zéro on prend le dernier prix par défaut
            var prixBaseCalc = produit.PDSF ?? 0;

            // A null or zero suggested price falls back to the last selling price.
            if (prixBaseCalc == 0)
                prixBaseCalc = prixDernier;

            if (fournDernier != null)
            {
                //Vérifie si le produit a une entente particulière avec le fournisseur
                var ent = Singleton.GetInstance.GetDatabase2.GetProduit.GetEntenteFournisseur(commande, produit.id, fournDernier.IdFournisseur);
                if (ent != null)
                {
                    if (ent.EscompteSurPDSF.HasValue && ent.EscompteSurPDSF.Value > 0)
                    {
                        // Example: a base of 100 with a 0.10 discount gives 100 - 10.00 = 90. An
                        // additional 0.05 then gives 90 - 4.50 = 85.50. Each discount amount is
                        // rounded to cents, halves away from zero.
                        numCalcule = prixBaseCalc - Math.Round(prixBaseCalc * ent.EscompteSurPDSF.Value, 2, MidpointRounding.AwayFromZero);

                        if (ent.EscompteAdditionnel.HasValue && ent.EscompteAdditionnel.Value > 0)
                            numCalcule = numCalcule - Math.Round(numCalcule * ent.EscompteAdditionnel.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else if (ent.PrixFournisseurNet.HasValue && ent.PrixFournisseurNet.Value > 0)
                        numCalcule = ent.PrixFournisseurNet.Value;

                    // An agreement that has not started yet or has already ended zeroes the
                    // result, which lets the margin fallback run.
                    if (ent.DateEffective.HasValue && ent.DateEffective.Value.Date > DateTime.Now.Date)
                        numCalcule = 0;

                    if (ent.DateFin.HasValue && ent.DateFin.Value.Date < DateTime.Now.Date)
                        numCalcule = 0;
                }

                // This is also reached when an agreement exists but provides neither a discount
                // nor a net price.
                if (numCalcule == 0)
                {
                    //Vérifie si le groupe de produits du fournisseur a une escompte ou profit
                    if (margeDernier != null)
                    {
                        if (margeDernier.EscPrix.HasValue)
                        {
                            // Example: a base of 200 with EscPrix 0.25 gives 150.00. An
                            // EscAdditionnel of 0.10 then gives 135.00. Here the discounted price
                            // is rounded at each step.
                            numCalcule = Math.Round(prixBaseCalc - (prixBaseCalc * margeDernier.EscPrix.Value), 2, MidpointRounding.AwayFromZero);
                            if (margeDernier.EscAdditionnel.HasValue)
                                numCalcule = Math.Round(numCalcule - (numCalcule * margeDernier.EscAdditionnel.Value), 2, MidpointRounding.AwayFromZero);
                        }
                    }
                }
            }

            // Without a last supplier, the computed cost is 0, but the last cost and last price
            // are still returned.
            return (numCalcule, coutActuel, prixDernier, fournDernier);
        }
        #endregion
    }
}
