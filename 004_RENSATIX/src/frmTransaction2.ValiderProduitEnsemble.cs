/*
 * Checks each detail of a product set against the server's validation response and works out its
 * cost, price, discount rate and stock-selection flags. The single method walks lstEnsembleDetails
 * in order and stops at the first inactive product or, on invoices, the first category with no
 * sales ledger account, showing a message and returning false. Otherwise cost comes from product
 * info, stock or a cost dialog, chosen by the category reservation mode and the cost parameter.
 * Unless prices are frozen, agreement, liquidation and promotion prices then compete for the final
 * price. Details are changed in place, and the branch combo box is set as a side effect.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Returns true once every detail has been processed. Returns false at the first rejected
        /// product, and details handled before it keep their changes. ajustercoutetprix decides
        /// whether the computed price and cost are written back into each detail. prixGeler skips
        /// all agreement and promotion pricing, so the price stays the detail's own PrixDetail.
        /// </summary>
        private bool ValiderProduitEnsemble(Interfaces.Http.Response.Facturation.ValiderProduitEnsemble validerProduitEnsemble, bool ajustercoutetprix, bool prixGeler)
        {
            foreach (var dtl in lstEnsembleDetails)
            { 
                // Pairs the detail with its validation entry by product id; the result is
                // dereferenced without a check, so every detail is expected to have a match.
                var produit = validerProduitEnsemble.Details.Find(d => d.Produit.IdProduit == dtl.IdProduit);

                // An inactive product blocks the whole set: the message names the first one met,
                // and no later detail is examined.
                if (produit.Produit.Actif == false)
                {
                    string msg = Langue.IsAnglais() ? "One or more products : " + produit.Produit.Numero + " are inactive the set of produits. Please edit the set of products and try again." : "Un ou plusieurs produits : " + produit.Produit.Numero + " sont inactif dans l'ensemble de produits. Veuillez modifier l'ensemble de produits";
                    MessageBox.Show(msg, "Attention");
                    // Before returning false the code calls ReinitialiserNouvelleLigne with an
                    // empty string and true, returns focus to txtProduit and restores the default
                    // cursor; the ledger check below repeats the same sequence.
                    ReinitialiserNouvelleLigne(string.Empty, true);
                    txtProduit.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }

                // The sales ledger check applies only when typeEnCours is a regular or direct
                // invoice; a detail whose category is null passes it.
                if (typeEnCours == Transaction.TypeDeTransaction.facture || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    if (produit.Categorie != null && produit.Categorie.IdCompteGLVente <= 0)
                    {
                        string msg = Langue.IsAnglais() ? "The categories below are not associated with a general ledger account for sale. You must configure the wrong categories from the \"Settings / Product Categories\"\n" : "Les catégories ci-dessous ne sont pas associées à un compte de grand livre pour la vente. Vous devez configurer les catégories erronées à partir des « Paramètres / Catégories de produits ».\n";
                        msg += $"\n{(Langue.IsAnglais() ? produit.Categorie.DescriptionAn : produit.Categorie.DescriptionFr)}";

                        MessageBox.Show(msg, "Attention");
                        ReinitialiserNouvelleLigne(string.Empty, true);
                        txtProduit.Focus();
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                }

                // Each of the three branches below sets prix to the detail's own PrixDetail, which
                // is then the base that every later discount is computed from.
                decimal cout = 0;
                decimal prix = 0;
                string fournisseur = string.Empty;

                // Categories not tied to reservation take cost and supplier from the product info:
                // for a quote always, otherwise only when the response carries no stock record.
                // Every other case falls to the stock-based branch, which reads produit.Stock.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission && produit.Categorie.ModeDeReservation == Interfaces.Entites.Categorie.ModeReservation.nonApplicable)
                {
                    cout = produit.InfoProduit.cout;
                    prix = dtl.PrixDetail;
                    fournisseur = produit.InfoProduit.fourn;
                }
                else if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && produit.Categorie.ModeDeReservation == Interfaces.Entites.Categorie.ModeReservation.nonApplicable && produit.Stock == null)
                {                    
                    cout = produit.InfoProduit.cout;
                    prix = dtl.PrixDetail;
                    fournisseur = produit.InfoProduit.fourn;
                }
                else
                {
                    // For categories reserving available quantity, the cost source depends on the
                    // transaction type and the GestionCout parameter; any other reservation mode
                    // uses the stock's purchase cost.
                    if (produit.Categorie != null && produit.Categorie.ModeDeReservation == Interfaces.Entites.Categorie.ModeReservation.reserveQteDisponible)
                    {
                        // Quotes use the stock's purchase cost whatever the parameter says.
                        if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                            cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                        else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                        {
                            // On a sales order with nothing available (disponible zero or
                            // negative), the purchase cost is used directly and the parameter is
                            // ignored.
                            if (produit.InventaireParProduit.disponible <= 0)
                                cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                            else if (validerProduitEnsemble.Param.GestionCout == Interfaces.Entites.Parametre.GestionDuCout.prendreLeCoutMoyen)
                                cout = Convert.ToDecimal(produit.Produit.CoutMoyen);
                            else if (validerProduitEnsemble.Param.GestionCout == Interfaces.Entites.Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                                cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                            else if (validerProduitEnsemble.Param.GestionCout == Interfaces.Entites.Parametre.GestionDuCout.demanderAChaqueFois)
                            {
                                // When average cost and purchase cost are equal there is nothing
                                // to choose, so the dialog is skipped.
                                if (produit.Produit.CoutMoyen == produit.Stock.CoutAchat)
                                    cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                                else
                                {
                                    // The modal dialog gets objects built from the response's
                                    // product and stock. Any selection other than average cost,
                                    // including closing the dialog, gives the purchase cost. It
                                    // can open once for each detail that needs it.
                                    frmSelectionnerLeCout sel = new frmSelectionnerLeCout(new Entites.Produit(produit.Produit), new Entites.Stock(produit.Stock), 0);
                                    sel.ShowDialog();
                                    if (sel.SelectionUsager == frmSelectionnerLeCout.Selection.coutMoyen)
                                        cout = Convert.ToDecimal(produit.Produit.CoutMoyen);
                                    else
                                        cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                                }
                            }
                        }
                        else if (validerProduitEnsemble.Param.GestionCout == Interfaces.Entites.Parametre.GestionDuCout.prendreLeCoutMoyen)
                            cout = Convert.ToDecimal(produit.Produit.CoutMoyen);
                        else if (validerProduitEnsemble.Param.GestionCout == Interfaces.Entites.Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                            cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                        else if (validerProduitEnsemble.Param.GestionCout == Interfaces.Entites.Parametre.GestionDuCout.demanderAChaqueFois)
                        {
                            if (produit.Produit.CoutMoyen == produit.Stock.CoutAchat)
                                cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                            else
                            {
                                // Same choice as for sales orders, applied to every transaction
                                // type other than quote and sales order.
                                frmSelectionnerLeCout sel = new frmSelectionnerLeCout(new Entites.Produit(produit.Produit), new Entites.Stock(produit.Stock), 0);
                                sel.ShowDialog();
                                if (sel.SelectionUsager == frmSelectionnerLeCout.Selection.coutMoyen)
                                    cout = Convert.ToDecimal(produit.Produit.CoutMoyen);
                                else
                                    cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                            }
                        }
                    }
                    else
                        cout = Convert.ToDecimal(produit.Stock.CoutAchat);
                    // The price is still the detail price here; only cost and supplier come from
                    // stock.
                    prix = Convert.ToDecimal(dtl.PrixDetail);
                    fournisseur = produit.Stock.Fournisseur;
                }
                
                string numeroDeSerie = string.Empty;
                // Stock and branch selection apply only outside quotes, and only to categories
                // whose reservation mode is not materiel.
                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && produit.Categorie.ModeDeReservation != Interfaces.Entites.Categorie.ModeReservation.materiel)
                {
                    if (produit.Categorie.ModeDeReservation == Interfaces.Entites.Categorie.ModeReservation.nonApplicable && produit.Stock != null && produit.Stock.Numero > 1)
                        numeroDeSerie = produit.Stock.Numero.ToString();

                    // When the response asks for stock to be picked, the detail is marked for
                    // stock selection and its transaction line id is reset to 0.
                    if (produit.AfficherSelection)
                    {
                        dtl.PeutSelectionner = true;
                        dtl.ActionEnCours = Ensemble_produits.EnsembleProduit.Detail.TypeAction.SelectionStock;
                        dtl.IdLigneTransaction = 0;
                    }

                    // A value of 0 falls back to the transaction's branch. The combo box is set
                    // for each qualifying detail, so it ends up holding the value of the last one
                    // processed.
                    int idSuccursaleAselectionner = produit.IdSuccursaleSelectionner;
                    if (idSuccursaleAselectionner == 0)
                        idSuccursaleAselectionner = transactionEnCours.IdSuccursale;

                    cmbSuccursaleSelectionnee.SelectedValue = idSuccursaleAselectionner;
                }

                // On direct invoices, a non-reservation product that has no action yet is flagged
                // as insufficient quantity, with the product-branch available quantity stored on
                // the detail. Because this runs after the block above, it leaves a stock-selection
                // action untouched.
                if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte &&
                    produit.Categorie != null && produit.Categorie.ModeDeReservation == Interfaces.Entites.Categorie.ModeReservation.nonApplicable &&
                    !dtl.ActionEnCours.HasValue)
                {
                    dtl.PeutSelectionner = true;
                    dtl.ActionEnCours = Ensemble_produits.EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante;
                    dtl.IdLigneTransaction = 0;
                    dtl.QteEnInventaire = produit.InventaireParProduitEtSucc.disponible;
                }

                // When the price is frozen, nothing below runs: cost keeps the value found above
                // and the detail's discount is not touched.
                if (!prixGeler)
                {                
                    // Despite the names, prix1 holds the best product-agreement price and prix3
                    // the best category-agreement price. prix2 is the category discount rate and
                    // prix4 a liquidation or promotion price. escompteCalcul is the agreement
                    // price that competes with prix4. escomptePlusHaut and escompte1 are rates
                    // written to dtl.Escompte in place of a price.
                    decimal prix1 = 0, prix2 = 0, prix3 = 0, prix4 = 0, escompteCalcul = 0, escomptePlusHaut = 0, escompte1 = 0, escompte2 = 0, escompte3 = 0;

                    if (produit.EntentesParProduit.Count > 0)
                    {
                        // A positive special price takes priority over discounts and price types,
                        // and the lowest wins; for example, special prices 40 and 35 give prix1 =
                        // 35.
                        if (produit.EntentesParProduit.Count(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0) > 0)
                            prix1 = produit.EntentesParProduit.FindAll(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0).Min(c => c.PrixSpecial.Value);
                        else if (produit.EntentesParProduit.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                        {
                            var escompte1tmp = produit.EntentesParProduit.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                            if (!validerProduitEnsemble.Client.AppliquerRabaisFacturation || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)// Le rabais doit s'appliquer quoi quil arrive pour un client AAC
                                escomptePlusHaut = escompte1tmp;
                            // Rates are fractions: with prix 100 and a rate of 0.15, prix1 =
                            // 85.00.
                            prix1 = Math.Round(prix - (prix * escompte1tmp), 2, MidpointRounding.AwayFromZero);                        

                            if (produit.EntentesParProduit.Count(c => c.Escompte02.HasValue && c.Escompte02.Value > 0) > 0)
                            {
                                escompte2 = produit.EntentesParProduit.FindAll(c => c.Escompte02.HasValue).Max(c => c.Escompte02.Value);
                                // Second and third discounts compound on the previous result. For
                                // example, 85 with 0.10 gives 76.50, then 0.05 gives 72.675, which
                                // rounds away from zero to 72.68.
                                prix1 = Math.Round(prix1 - (prix1 * escompte2), 2, MidpointRounding.AwayFromZero);

                                if (produit.EntentesParProduit.Count(c => c.Escompte03.HasValue && c.Escompte03.Value > 0) > 0)
                                {
                                    escompte3 = produit.EntentesParProduit.FindAll(c => c.Escompte03.HasValue).Max(c => c.Escompte03.Value);
                                    prix1 = Math.Round(prix1 - (prix1 * escompte3), 2, MidpointRounding.AwayFromZero);
                                }

                                // Once a second discount exists, the result is carried only as a
                                // price, so the single-rate line discount is cancelled.
                                escomptePlusHaut = 0;
                            }
                        }
                        else if (produit.EntentesParProduit.Count(c => c.TypePrix != Interfaces.Entites.EntentePrixClient.TypeDePrix.na) > 0)
                        {
                            // Price-type agreements select list prices Prix1 to Prix3. Only the
                            // referenced types are filled, and the lowest positive one becomes
                            // prix1; for example, types prix1 and prix3 at 50 and 45 give 45.
                            decimal[] lstP = new decimal[3];

                            if (produit.EntentesParProduit.Count(c => c.TypePrix == Interfaces.Entites.EntentePrixClient.TypeDePrix.prix1) > 0)
                                lstP[0] = Convert.ToDecimal(produit.Produit.Prix1);
                            if (produit.EntentesParProduit.Count(c => c.TypePrix == Interfaces.Entites.EntentePrixClient.TypeDePrix.prix2) > 0)
                                lstP[1] = Convert.ToDecimal(produit.Produit.Prix2);
                            if (produit.EntentesParProduit.Count(c => c.TypePrix == Interfaces.Entites.EntentePrixClient.TypeDePrix.prix3) > 0)
                                lstP[2] = Convert.ToDecimal(produit.Produit.Prix3);

                            // If every referenced list price is zero, prix1 stays 0.
                            if (lstP.Count(p => p > 0) > 0)
                            {
                                var prixMin = lstP.ToList().FindAll(p => p > 0).Min(p => p);
                                if (prixMin > 0)
                                    prix1 = prixMin;
                            }
                        }
                    }

                    // Category agreements follow the same steps without the special-price case.
                    // They give prix3, with escompte1 as the rate that could go on the line.
                    if (produit.Categorie != null && produit.EntentesParCategorie.Count > 0)
                    {
                        if (produit.EntentesParCategorie.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                        {
                            prix2 = produit.EntentesParCategorie.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                            if (!validerProduitEnsemble.Client.AppliquerRabaisFacturation || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)// Le rabais doit s'appliquer quoi quil arrive pour un client AAC
                                escompte1 = prix2;

                            // Built from the same base prix as the product agreement, so the two
                            // candidates can be compared directly.
                            prix3 = Math.Round(prix - (prix * prix2), 2, MidpointRounding.AwayFromZero);

                            if (produit.EntentesParCategorie.Count(c => c.Escompte2.HasValue && c.Escompte2.Value > 0) > 0)
                            {
                                var escompte2tmp = produit.EntentesParCategorie.FindAll(c => c.Escompte2.HasValue).Max(c => c.Escompte2.Value);
                                prix3 = Math.Round(prix3 - (prix3 * escompte2tmp), 2, MidpointRounding.AwayFromZero);

                                if (produit.EntentesParCategorie.Count(c => c.Escompte3.HasValue && c.Escompte3.Value > 0) > 0)
                                {
                                    var escompte3tmp = produit.EntentesParCategorie.FindAll(c => c.Escompte3.HasValue).Max(c => c.Escompte3.Value);
                                    prix3 = Math.Round(prix3 - (prix3 * escompte3tmp), 2, MidpointRounding.AwayFromZero);
                                }
                                
                                escompte1 = 0;
                            }
                        }
                        else if (produit.EntentesParCategorie.Count(c => c.TypePrix != Interfaces.Entites.EntentePrixClient.TypeDePrix.na) > 0)
                        {
                            decimal[] lstP = new decimal[3];

                            if (produit.EntentesParCategorie.Count(c => c.TypePrix == Interfaces.Entites.EntentePrixClient.TypeDePrix.prix1) > 0)
                                lstP[0] = Convert.ToDecimal(produit.Produit.Prix1);
                            if (produit.EntentesParCategorie.Count(c => c.TypePrix == Interfaces.Entites.EntentePrixClient.TypeDePrix.prix2) > 0)
                                lstP[1] = Convert.ToDecimal(produit.Produit.Prix2);
                            if (produit.EntentesParCategorie.Count(c => c.TypePrix == Interfaces.Entites.EntentePrixClient.TypeDePrix.prix3) > 0)
                                lstP[2] = Convert.ToDecimal(produit.Produit.Prix3);

                            if (lstP.Count(p => p > 0) > 0)
                            {
                                var prixMin = lstP.ToList().FindAll(p => p > 0).Min(p => p);
                                if (prixMin > 0)
                                    prix3 = prixMin;
                            }                            
                        }
                    }

                    // When both agreements give a price, the lower wins and a tie goes to the
                    // category. The winner is applied either as a line rate, if a single rate was
                    // kept, or as the candidate price escompteCalcul. For example, prix1 85 with
                    // escomptePlusHaut 0.15 against prix3 90 sets dtl.Escompte to 0.15. With no
                    // product price, escompteCalcul takes prix3, which stays 0 if no category
                    // agreement applied.
                    if (prix1 > 0 && prix3 > 0)
                    {
                        if (prix1 < prix3)
                        {
                            if (escomptePlusHaut > 0)
                                dtl.Escompte = escomptePlusHaut;
                            else
                                escompteCalcul = prix1;
                        }
                        else
                        {
                            if (escompte1 > 0)
                                dtl.Escompte = escompte1;
                            else
                                escompteCalcul = prix3;
                        }
                    }
                    else if (prix1 > 0 && escomptePlusHaut > 0)
                        dtl.Escompte = escomptePlusHaut;
                    else if (prix1 > 0)
                        escompteCalcul = prix1;
                    else if (escompte1 > 0)
                        dtl.Escompte = escompte1;
                    else
                        escompteCalcul = prix3;                    

                    // cout1 carries the liquidation price and is used below only for quotes. A
                    // liquidation price rules out every promotion, including the cost promotion.
                    decimal cout1 = 0;
                    if (produit.Stock != null && produit.Stock.PrixLiquidation != null && produit.Stock.PrixLiquidation > decimal.Zero)
                    {
                        prix4 = (decimal)produit.Stock.PrixLiquidation;
                        cout1 = (decimal)produit.Stock.PrixLiquidation;
                    }
                    else if (produit.Produit.DuPromotion.Date != new DateTime().Date && DateTime.Now.Date >= produit.Produit.DuPromotion.Date)
                    {
                        // Promotion dates equal to DateTime's default date count as unset. A set
                        // start on or before today, with an unset or not-yet-passed end, makes the
                        // promotion active. If it has started but its end has passed, only the
                        // cost promotion up to FinPromoCoutant is checked.
                        if (produit.Produit.AuPromotion.Date == new DateTime().Date || DateTime.Now.Date <= produit.Produit.AuPromotion.Date)
                        {
                            // A nonzero promotion cost replaces the cost found above, for quotes
                            // as well.
                            if (produit.Produit.CoutPromotion != 0)
                                cout = Convert.ToDecimal(produit.Produit.CoutPromotion);

                            prix4 = Convert.ToDecimal(produit.Produit.PrixPromotion);

                            if (produit.Produit.EscomptePromotion != null && produit.Produit.EscomptePromotion != 0)
                            {
                                // A promotion rate replaces the promotion price with prix
                                // discounted by that rate; for example, 100 at 0.20 gives 80.
                                prix4 = Math.Round(prix - (prix * (decimal)produit.Produit.EscomptePromotion), 2, MidpointRounding.AwayFromZero);
                                var escompteActuel = dtl.Escompte;

                                // Setting prix4 to 0 drops the promotion price. Outside quotes,
                                // the promotion rate goes on the line when there is no agreement
                                // price and the rate is at least the current discount, or when its
                                // price is at or below the agreement price. A higher current
                                // discount keeps that discount. A lower agreement price for a
                                // client with AppliquerRabaisFacturation also wins. Otherwise
                                // prix4 competes in the final step.
                                if ((decimal)produit.Produit.EscomptePromotion > 0 && escompteCalcul == 0 && (decimal)produit.Produit.EscomptePromotion >= escompteActuel && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                                {
                                    dtl.Escompte = (decimal)produit.Produit.EscomptePromotion;
                                    prix4 = 0;
                                }
                                else if ((decimal)produit.Produit.EscomptePromotion > 0 && escompteCalcul > 0 && prix4 <= escompteCalcul && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                                {
                                    // The agreement price is cleared too, so the final step leaves
                                    // prix unchanged and the promotion rate stands alone.
                                    dtl.Escompte = (decimal)produit.Produit.EscomptePromotion;
                                    prix4 = 0;
                                    escompteCalcul = 0;
                                }
                                else if ((decimal)produit.Produit.EscomptePromotion > 0 && escompteActuel > 0 && (decimal)produit.Produit.EscomptePromotion < escompteActuel)
                                    prix4 = 0;
                                else if ((decimal)produit.Produit.EscomptePromotion > 0 && prix4 > escompteCalcul && escompteCalcul > 0 && validerProduitEnsemble.Client.AppliquerRabaisFacturation && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                                    prix4 = 0;

                                // A rate above 1 makes the discounted price negative; for example,
                                // 100 at 1.2 gives -20, which is cleared to 0.
                                if (prix4 < 0)
                                    prix4 = 0;
                            }
                            else if (prix4 > 0)
                            {
                                // A fixed promotion price competes with a discount already on the
                                // line. With prix 100 and a 0.10 discount the discounted price is
                                // 90, so a promotion price of 85 wins and clears the discount,
                                // while 95 is dropped.
                                var esc = dtl.Escompte;

                                if (esc > 0)
                                {
                                    var prixRabais = Math.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero);
                                    if (prix4 < prixRabais)
                                        dtl.Escompte = 0;
                                    else
                                        prix4 = 0;
                                }
                            }
                        }
                        else if (produit.Produit.FinPromoCoutant != null && DateTime.Now.Date <= Convert.ToDateTime(produit.Produit.FinPromoCoutant).Date)
                        {
                            // The cost promotion still applies up to FinPromoCoutant after the
                            // price promotion has ended.
                            if (produit.Produit.CoutPromotion > 0)
                                cout = Convert.ToDecimal(produit.Produit.CoutPromotion);
                        }
                    }

                    // Quotes ignore promotion prices and use only the liquidation and agreement
                    // prices. The agreement price counts only for clients without
                    // AppliquerRabaisFacturation. The lower price wins; for example, liquidation
                    // 60 and agreement 55 give 55.
                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                    {
                        if (cout1 > 0 && escompteCalcul > 0)
                        {
                            if (escompteCalcul < cout1 && !validerProduitEnsemble.Client.AppliquerRabaisFacturation)
                                prix = escompteCalcul;
                            else
                                prix = cout1;
                        }
                        else if (cout1 > 0)
                            prix = cout1;
                        else if (escompteCalcul > 0 && !validerProduitEnsemble.Client.AppliquerRabaisFacturation)
                            prix = escompteCalcul;
                    }
                    else
                    {
                        // Other transactions compare the agreement price with the liquidation or
                        // promotion price. A lower agreement price is kept, except on a sales
                        // order for a client with AppliquerRabaisFacturation, where prix stays the
                        // detail price. The liquidation or promotion price wins ties and clears
                        // the line discount.
                        if (escompteCalcul > 0 && prix4 > 0)
                        {
                            if (escompteCalcul < prix4)
                            {
                                if (!validerProduitEnsemble.Client.AppliquerRabaisFacturation || (validerProduitEnsemble.Client.AppliquerRabaisFacturation && typeEnCours != Transaction.TypeDeTransaction.bonDeVente))
                                    prix = escompteCalcul;
                            }
                            else if (prix4 <= escompteCalcul)
                            {
                                prix = prix4;
                                dtl.Escompte = 0;

                            }
                        }
                        else if (escompteCalcul > 0)
                        {
                            if (!validerProduitEnsemble.Client.AppliquerRabaisFacturation || (validerProduitEnsemble.Client.AppliquerRabaisFacturation && typeEnCours != Transaction.TypeDeTransaction.bonDeVente))
                                prix = escompteCalcul;
                        }
                        else if (prix4 > 0)
                        {
                            prix = prix4;
                            dtl.Escompte = 0;
                        }
                    }
                }

                // Without ajustercoutetprix, the computed price and cost are discarded, but the
                // discount and selection changes made above stay on the detail.
                if (ajustercoutetprix)
                {
                    dtl.PrixDetail = prix;
                    dtl.Cout = cout;
                }
            }

            // Reached only when no detail was rejected; an empty lstEnsembleDetails returns true
            // straight away.
            return true;
        }
    }
}
