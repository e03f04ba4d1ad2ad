/*
 * Fills the new-line entry fields of the transaction form for one product, or refuses the product.
 * A refusal shows a message in the current language, clears the new line and puts focus back on
 * the product box. Otherwise it derives cost, retail price and supplier from the lot, the supplier
 * prices or the stock and branch selection dialog, depending on the category's reservation mode
 * and the transaction type. It then weighs client agreements by product and by category against
 * liquidation and promotion prices, and settles on a final price or a discount percentage. Finally
 * it writes cost, price, quantity, unit and supplier into the controls, loads the inventory tab
 * and sets which buttons and labels are active. It reads and changes form state shared with the
 * rest of the class, notably transactionEnCours, typeEnCours, detailEnCours, lstProcedes,
 * lstInstallationDetaille and produitFournisseur.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Transaction;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmTransaction2
    {
        /// <summary>
        /// Every data access call goes through commande. stck is an optional lot, where null means
        /// no lot is chosen yet. idSucc is a branch id that this method may replace. A positive
        /// MSRP on produitFournisseurSelectionne overrides the retail price. Nothing is returned:
        /// every result ends up in form controls or form fields.
        /// </summary>
        private void ValiderProduit(MySqlConnector.MySqlCommand commande, Entites.Produit produit, Entites.Stock stck, int idSucc, CatalalogueProduitFournisseur.CatalogueProduit.Product produitFournisseurSelectionne = null)
        {
            // Find returns null when no category matches, and the product is then refused.
            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

            // Each refusal in this method follows the same steps. It shows the message, clears the
            // line through ReinitialiserNouvelleLigne, focuses txtProduit and returns before any
            // cost, price or quantity field is written.
            if (cat == null)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "The category of this product cannot be found.";
                else
                    msg = "La catégorie de ce produit est introuvable.";

                MessageBox.Show(msg, "Attention");
                ReinitialiserNouvelleLigne(string.Empty);
                txtProduit.Focus();
                return;
            }

            // When no lot was passed and the category tracks reservations, the latest lot of the
            // product is loaded so that the cost and price steps can read it. The result may still
            // be null when the product has no lot.
            if (stck == null && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                stck = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, produit.id);

            // produitFournisseur is a form field; it is cleared on each validation so a value left
            // by a previously validated product is not reused.
            produitFournisseur = null;

            if (!produit.actif)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This product is inactive. Please ask the person in charge to activate it again.";
                else
                    msg = "Ce produit est inactif. Veuillez demander au responsable de l'activer à nouveau.";

                MessageBox.Show(msg, "Attention");
                ReinitialiserNouvelleLigne(string.Empty);
                txtProduit.Focus();
                return;
            }

            // Parametre is read once through the same command. It then supplies the reserved
            // product ids, the cost policy (GestionCout) and the rule that forces the user to type
            // the price.
            Parametre parametre = new Parametre(commande);

            // The product ids configured in Parametre as adjustment codes can never be entered as
            // ordinary lines.
            if (produit.id == parametre.IdProduitAjustementRetourMarchandise)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "The product number entered is used as an adjustment code on the cost of returned products of your P.A. when making merchandise returns without crediting, therefore you cannot use it";
                else
                    msg = "Le numéro du produit entré est utilisé comme un code d'ajustement sur le coût des produits retournés non crédités du dossier lors des retours de marchandise, vous ne pouvez donc pas l'utiliser";

                MessageBox.Show(msg, "Attention");
                ReinitialiserNouvelleLigne(string.Empty);
                txtProduit.Focus();
                return;
            }

            if (produit.id == parametre.IdProduitAjustementEnsembleProduit)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "The product number entered is used as an adjustment code on the selling price of set of products, therefore you cannot use it";
                else
                    msg = "Le numéro du produit entré est utilisé comme un code d'ajustement sur le prix de vente des ensembles de produits, vous ne pouvez donc pas l'utiliser";

                MessageBox.Show(msg, "Attention");
                ReinitialiserNouvelleLigne(string.Empty);
                txtProduit.Focus();
                return;
            }

            // The purchase-markup product may appear only once per transaction. A positive result
            // from the line lookup in transactionEnCours counts as already present.
            if (produit.id == parametre.IdProduitSurchargeAchat && Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdLigneTransactionDansTransaction(commande, parametre.IdProduitSurchargeAchat, transactionEnCours.IdTransaction) > 0)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "The product number you entered is used to calculate purchase markups in this transaction and already exists in the transaction; you cannot add it again.";
                else
                    msg = "Le numéro du produit entré est utilisé pour calculer les surcharges d'achat dans cette transaction et existe déjà dans la transaction, il est impossible de l'ajouter de nouveau.";

                MessageBox.Show(msg, "Attention");
                ReinitialiserNouvelleLigne(string.Empty);
                txtProduit.Focus();
                return;
            }

            // For a direct invoice the branch is taken from the transaction, whatever the caller
            // passed.
            if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
            {
                idSucc = transactionEnCours.IdSuccursale;
            }

            if (Langue.IsAnglais())
                txtDescription.Text = produit.descriptionAn;
            else
                txtDescription.Text = produit.descriptionFr;

            // cout and prix start at zero and are filled by whichever branch below applies. An
            // empty fournisseur means no supplier is displayed at the end.
            decimal cout = 0, prix = 0;
            string fournisseur = string.Empty;

            // Awning products get no cost or price here. On the "gardeto" database only the
            // supplier is taken, from the given lot or else from the latest lot.
            if (cat.CategoriePourStoreToile)
            {
                cout = 0;
                prix = 0;
                if (Util.DatabaseLoggedOn == "gardeto")
                {
                    if (stck != null)
                        fournisseur = stck.fournisseur;
                    else
                    {
                        Entites.Stock s = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id, null, null, true);
                        if (s != null)
                            fournisseur = s.fournisseur;
                    }
                }
            }
            else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission && cat.ModeDeReservation == Categories.ModeReservation.nonApplicable ||
                transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && stck == null)
            {
                // This branch covers non-reserved categories: on a quote always, and on other
                // transaction types only when no lot is known. Cost is the first supplier value
                // from GetPrixFournisseur when positive, else the second; for example (0, 12.50)
                // gives a cost of 12.50. Price is the MSRP.
                decimal prixFourUn = 0;
                decimal prixFourZero = 0;
                decimal msrp = 0;
                Fournisseur dern = null;

                (prixFourUn, prixFourZero, msrp, dern) = GetPrixFournisseur(commande, produit, cat);   

                if (prixFourUn > decimal.Zero)
                    cout = prixFourUn;
                else
                    cout = prixFourZero;

                prix = msrp;

                if (dern != null)
                    fournisseur = dern.Numero;

                // A catalogue product picked by the user overrides the MSRP, but only with a
                // positive value, so a zero catalogue MSRP keeps the supplier MSRP.
                if (produitFournisseurSelectionne != null && produitFournisseurSelectionne.MSRP > 0)
                    prix = produitFournisseurSelectionne.MSRP;
            }
            else
            {
                // This branch covers the remaining cases: reserved categories, and non-reserved
                // categories that have a lot on a non-quote. For reserveQteDisponible the cost
                // depends on the transaction type; for other modes it comes from the lot when
                // there is one.
                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                {
                    decimal prixFourUn = 0;
                    decimal prixFourZero = 0;
                    decimal msrp = 0;
                    Fournisseur dern = null;

                    (prixFourUn, prixFourZero, msrp, dern) = GetPrixFournisseur(commande, produit, cat);

                    // On a quote the cost is taken from the supplier prices, as for non-reserved
                    // products.
                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                    {
                        if (prixFourUn > decimal.Zero)
                            cout = prixFourUn;
                        else
                            cout = prixFourZero;
                    }
                    else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                    {
                        // On a sales order, a product with no available quantity (disponible zero
                        // or less) is costed from the supplier prices. With quantity available,
                        // the GestionCout policy decides instead.
                        Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(commande, produit.id, false);
                        if (inv.disponible <= decimal.Zero)
                        {
                            if (prixFourUn > decimal.Zero)
                                cout = prixFourUn;
                            else
                                cout = prixFourZero;
                        }
                        else
                        {
                            // prendreLeCoutMoyen maps to the product's average cost, and
                            // prendreLeDernierCoutPayer maps to the second supplier value.
                            // demanderAChaqueFois lets the user choose between the average cost
                            // and the lot cost.
                            if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                                cout = Convert.ToDecimal(produit.coutMoyen);
                            else if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                                cout = prixFourZero;
                            else if (parametre.GestionCout == Parametre.GestionDuCout.demanderAChaqueFois)
                            {
                                // The choice dialog opens only when the average cost and the lot
                                // purchase cost differ; when they are equal the lot cost is taken
                                // directly. Any answer other than coutMoyen keeps the lot cost.
                                if (produit.coutMoyen == stck.coutAchat)
                                    cout = Convert.ToDecimal(stck.coutAchat);
                                else
                                {
                                    frmSelectionnerLeCout frmCout = new frmSelectionnerLeCout(produit, stck);
                                    frmCout.ShowDialog();

                                    if (frmCout.SelectionUsager == frmSelectionnerLeCout.Selection.coutMoyen)
                                        cout = Convert.ToDecimal(produit.coutMoyen);
                                    else
                                        cout = Convert.ToDecimal(stck.coutAchat);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Transaction types other than quote and sales order apply the same
                        // GestionCout policy, without first checking available quantity.
                        if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                            cout = Convert.ToDecimal(produit.coutMoyen);
                        else if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                            cout = prixFourZero;
                        else if (parametre.GestionCout == Parametre.GestionDuCout.demanderAChaqueFois)
                        {
                            if (produit.coutMoyen == stck.coutAchat)
                                cout = Convert.ToDecimal(stck.coutAchat);
                            else
                            {
                                frmSelectionnerLeCout frmCout = new frmSelectionnerLeCout(produit, stck);
                                frmCout.ShowDialog();

                                if (frmCout.SelectionUsager == frmSelectionnerLeCout.Selection.coutMoyen)
                                    cout = Convert.ToDecimal(produit.coutMoyen);
                                else
                                    cout = Convert.ToDecimal(stck.coutAchat);
                            }
                        }
                    }
                }
                else if (stck != null)
                    cout = Convert.ToDecimal(stck.coutAchat);

                // With a lot, the price and supplier always come from that lot. Without a lot they
                // come from the supplier. Only the MSRP of a selected catalogue product can
                // replace the price.
                if (stck != null)
                {
                    prix = Convert.ToDecimal(stck.PrixDetail);
                    fournisseur = stck.fournisseur;
                }
                else
                {
                    (decimal prixFourUn, decimal prixFourZero, decimal msrp, Fournisseur dern) = GetPrixFournisseur(commande, produit, cat);
                    // Without a lot, reserveQteDisponible keeps the cost already chosen above, and
                    // only the MSRP and supplier of this second GetPrixFournisseur call are used.
                    // Other modes take their cost here, from the first supplier value when
                    // positive, else the second.
                    if (cat.ModeDeReservation != Categories.ModeReservation.reserveQteDisponible)
                        cout = prixFourUn > decimal.Zero ? prixFourUn : prixFourZero;
                    prix = msrp;
                    if (dern != null)
                        fournisseur = dern.Numero;
                }

                if (produitFournisseurSelectionne != null && produitFournisseurSelectionne.MSRP > 0)
                    prix = produitFournisseurSelectionne.MSRP;
            }

            // Lot and branch selection applies only to non-quote transactions in reserved
            // categories. Quotes and non-reserved products skip it and keep idSucc as it is.
            if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)
            {
                // The lot number is shown only when it is greater than 1.
                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && stck != null && stck.numero > 1)
                    lblStock.Text = stck.numero.ToString();

                // idSuccStock is used only for the availability test below. When no branch was
                // given and exactly one active branch exists, the logged-in user's branch stands
                // in.
                int idSuccStock = idSucc;
                if (idSuccStock == 0 && Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
                    idSuccStock = Auth.IdSuccursale;

                // ouvrirFormStock decides whether the stock and branch selection dialog opens.
                // Three tests below can each set it, and the single-branch test after them can
                // clear it again.
                bool ouvrirFormStock = false;

                // First case: a reserveQteDisponible category with no lot, where some stock of the
                // product is available.
                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && stck == null
                    && Singleton.GetInstance.GetDatabase2.GetFacturation.StockDisponiblePourProduit(commande, produit.id, true))
                    ouvrirFormStock = true;

                // Second case, in multi point of sale: the product has available quantity in more
                // than one active branch. The loop stops at the second branch with stock; for
                // example, active branches holding 5, 0 and 3 reach nombre 2 at the third branch
                // and break.
                if (!ouvrirFormStock && Methodes.EstEnMultiPointDeVente())
                {
                    int nombre = 0;
                    foreach (Succursale succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
                    {
                        Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduitEtSucc(commande, produit.id, succ.numero, false);
                        if (inv.disponible > decimal.Zero)
                            nombre++;

                        if (nombre > 1)
                            break;
                    }

                    if (nombre > 1)
                        ouvrirFormStock = true;
                }

                // Third case, in multi point of sale: the given lot is not available in the branch
                // being checked (idSuccStock, or the transaction's branch when that is 0), while
                // other stock of the same product is available.
                if (!ouvrirFormStock && stck != null &&
                    !Singleton.GetInstance.GetDatabase2.GetFacturation.StockDisponible(commande, stck.id, idSuccStock > 0 ? idSuccStock : transactionEnCours.IdSuccursale, true)
                    && Singleton.GetInstance.GetDatabase2.GetFacturation.StockDisponiblePourProduit(commande, produit.id, true)
                    && Methodes.EstEnMultiPointDeVente())
                    ouvrirFormStock = true;

                // When exactly one branch is active, the dialog is never opened, whatever the
                // three tests decided.
                if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1 && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                    ouvrirFormStock = false;

                if (ouvrirFormStock)
                {
                    Produit selProduit = produit;
                    // The boolean tells the dialog whether the transaction is an invoice or a
                    // direct invoice.
                    frmSelectionnerStockSuccursaleDisponible fSel = new frmSelectionnerStockSuccursaleDisponible(selProduit, typeEnCours == Transaction.TypeDeTransaction.facture || typeEnCours == Transaction.TypeDeTransaction.factureDirecte);
                    fSel.ShowDialog();

                    // Cancelling the dialog refuses the product in the same way as the checks at
                    // the top of the method.
                    if (fSel.Annuler)
                    {
                        ReinitialiserNouvelleLigne(string.Empty);
                        txtProduit.Focus();
                        return;
                    }

                    // Only genereStock categories take the lot chosen in the dialog; for
                    // reserveQteDisponible, stck keeps its earlier value. The branch is taken from
                    // the dialog in both cases.
                    if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                        stck = fSel.StockSelectionner;

                    idSucc = fSel.IdSuccursaleSelectionner;

                    // Without a lot, the stock label is cleared and the cost is recomputed from
                    // the supplier prices, while price and supplier stay as they were. With a lot,
                    // cost, retail price and supplier are all replaced by the lot's values.
                    if (stck == null)
                    {
                        lblStock.ResetText();

                        decimal prixFourUn = 0;
                        decimal prixFourZero = 0;
                        decimal msrp = 0;
                        Fournisseur dern = null;

                        (prixFourUn, prixFourZero, msrp, dern) = GetPrixFournisseur(commande, produit, cat);

                        if (prixFourUn > decimal.Zero)
                            cout = prixFourUn;
                        else
                            cout = prixFourZero;
                    }
                    else
                    {
                        cout = Convert.ToDecimal(stck.coutAchat);
                        prix = Convert.ToDecimal(stck.PrixDetail);
                        fournisseur = stck.fournisseur;

                        if (stck.numero > 1)
                            lblStock.Text = stck.numero.ToString();
                    }
                }

                // In multi point of sale a missing branch falls back to the transaction's branch
                // before the combo is set. Otherwise the combo may receive 0.
                if (idSucc == 0 && Methodes.EstEnMultiPointDeVente())
                    idSucc = transactionEnCours.IdSuccursale;  

                cmbSuccursaleSelectionnee.SelectedValue = idSucc;
            }

            //Checker s'il y a des escomptes
            Comptabilite.Client clt = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transactionEnCours.IdClient);
            // oProduit and oCategorie are the agreement prices found from product and category
            // agreements. escompte and pourcentEscompte hold a percentage to put in the discount
            // box instead of a price. pourcentProduit and pourcentCategorie are the highest raw
            // discounts. prixEntente is the agreement price finally retained.
            decimal escompte = 0, oProduit = 0, oCategorie = 0, pourcentEscompte = 0, pourcentProduit = 0, pourcentCategorie = 0, prixEntente = 0;

            // Only agreements in force today are kept. Those starting after today are dropped.
            // Expired ones are dropped only when flagged EntenteExpire and given an end date
            // before today, so an unflagged agreement never expires.
            List<EntentePrixClient.Client> ententeProduit = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParProduit(commande, transactionEnCours.IdClient, produit.id);
            ententeProduit.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
            ententeProduit.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);

            if (ententeProduit.Count > 0)
            {
                // Product agreements are tried in a fixed order. The lowest positive special price
                // wins outright; failing that, discounts apply; failing that, price levels.
                if (ententeProduit.Count(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > decimal.Zero) > 0)
                    oProduit = ententeProduit.FindAll(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > decimal.Zero).Min(c => c.PrixSpecial.Value);
                else if (ententeProduit.Count(c => c.Escompte.HasValue && c.Escompte.Value > decimal.Zero) > 0)
                {
                    // Discounts are fractions. The highest first discount is applied, then the
                    // highest second and third are applied in turn, each rounded to the cent away
                    // from zero; for example, 100 with 10% and 5% gives 90.00, then 85.50. The
                    // percentage is kept for the discount box only when the client does not apply
                    // discounts at invoicing, or on a direct invoice.
                    pourcentProduit = ententeProduit.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                    if (!clt.AppliquerRabaisFacturation || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                    {
                        escompte = pourcentProduit;
                    }
                    oProduit = Math.Round(prix - (prix * pourcentProduit), 2, MidpointRounding.AwayFromZero);

                    if (ententeProduit.Count(c => c.Escompte02.HasValue && c.Escompte02.Value > decimal.Zero) > 0)
                    {
                        decimal esc2 = ententeProduit.FindAll(c => c.Escompte02.HasValue).Max(c => c.Escompte02.Value);
                        oProduit = Math.Round(oProduit - (oProduit * esc2), 2, MidpointRounding.AwayFromZero);

                        if (ententeProduit.Count(c => c.Escompte03.HasValue && c.Escompte03.Value > decimal.Zero) > 0)
                        {
                            decimal esc3 = ententeProduit.FindAll(c => c.Escompte03.HasValue).Max(c => c.Escompte03.Value);
                            oProduit = Math.Round(oProduit - (oProduit * esc3), 2, MidpointRounding.AwayFromZero);
                        }

                        // Once a second discount compounds the price, the percentage is dropped so
                        // the compounded price is used as an agreement price instead.
                        escompte = 0;
                    }
                }
                else if (ententeProduit.Count(c => c.TypePrix != EntentePrixClient.TypeDePrix.na) > 0)
                {
                    // Each price level named by any agreement is read from the product, and the
                    // lowest positive one becomes oProduit. For example, agreements on prix1 (20)
                    // and prix3 (18) give 18. Unnamed levels stay at zero and are ignored.
                    decimal[] prixP = new decimal[3];

                    if (ententeProduit.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0)
                        prixP[0] = Convert.ToDecimal(produit.Prix1);
                    if (ententeProduit.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0)
                        prixP[1] = Convert.ToDecimal(produit.Prix2);
                    if (ententeProduit.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0)
                        prixP[2] = Convert.ToDecimal(produit.Prix3);

                    if (prixP.Count(p => p > 0) > 0)
                    {
                        decimal prixT = prixP.ToList().FindAll(p => p > decimal.Zero).Min(p => p);
                        if (prixT > decimal.Zero)
                            oProduit = prixT;
                    }
                }
            }

            // Category agreements for this client are filtered for dates in the same way as
            // product agreements.
            List<EntentePrixClient.Categorie> ententeCategorie = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParCategorie(commande, transactionEnCours.IdClient, cat.IdCategorie);

            ententeCategorie.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
            ententeCategorie.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
            // Agreements that name a different manufacturer are dropped, with a null product
            // manufacturer compared as empty. When one agreement names the product's own
            // manufacturer exactly, generic agreements without a manufacturer are dropped as well.
            ententeCategorie.RemoveAll(c => !string.IsNullOrWhiteSpace(c.Fabricant) && c.Fabricant != (produit.Fabricant == null ? string.Empty : produit.Fabricant));
            if (!string.IsNullOrWhiteSpace(produit.Fabricant) && ententeCategorie.Exists(c => c.Fabricant == produit.Fabricant))
            {
                ententeCategorie.RemoveAll(ent => ent.Fabricant != (produit.Fabricant == null ? string.Empty : produit.Fabricant));
            }

            if (ententeCategorie.Count > 0)
            {
                // Category agreements use the same discount cascade, through Escompte2 and
                // Escompte3, and they have no special-price case.
                if (ententeCategorie.Count(c => c.Escompte.HasValue && c.Escompte.Value > decimal.Zero) > 0)
                {
                    pourcentCategorie = ententeCategorie.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                    if (!clt.AppliquerRabaisFacturation || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                    {
                        pourcentEscompte = pourcentCategorie;
                    }

                    oCategorie = Math.Round(prix - (prix * pourcentCategorie), 2, MidpointRounding.AwayFromZero);

                    if (ententeCategorie.Count(c => c.Escompte2.HasValue && c.Escompte2.Value > decimal.Zero) > 0)
                    {
                        decimal esc2 = ententeCategorie.FindAll(c => c.Escompte2.HasValue).Max(c => c.Escompte2.Value);
                        oCategorie = Math.Round(oCategorie - (oCategorie * esc2), 2, MidpointRounding.AwayFromZero);

                        if (ententeCategorie.Count(c => c.Escompte3.HasValue && c.Escompte3.Value > decimal.Zero) > 0)
                        {
                            decimal esc3 = ententeCategorie.FindAll(c => c.Escompte3.HasValue).Max(c => c.Escompte3.Value);
                            oCategorie = Math.Round(oCategorie - (oCategorie * esc3), 2, MidpointRounding.AwayFromZero);
                        }

                        pourcentEscompte = 0;
                    }
                }
                else if (ententeCategorie.Count(c => c.TypePrix != EntentePrixClient.TypeDePrix.na) > 0)
                {
                    decimal[] prixP = new decimal[3];

                    if (ententeCategorie.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0)
                        prixP[0] = Convert.ToDecimal(produit.Prix1);
                    if (ententeCategorie.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0)
                        prixP[1] = Convert.ToDecimal(produit.Prix2);
                    if (ententeCategorie.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0)
                        prixP[2] = Convert.ToDecimal(produit.Prix3);

                    if (prixP.Count(p => p > 0) > 0)
                    {
                        decimal prixT = prixP.ToList().FindAll(p => p > decimal.Zero).Min(p => p);
                        if (prixT > decimal.Zero)
                            oCategorie = prixT;
                    }
                }
            }

            // When both sides give a price, the lower one wins, and ties go to the category side.
            // The winning side becomes a percentage in txtEscompte if it kept one, otherwise it
            // becomes prixEntente. For example, oProduit 85.50 with no percentage against
            // oCategorie 90.00 gives prixEntente 85.50. In the last fallback prixEntente may stay
            // 0.
            if (oProduit > decimal.Zero && oCategorie > decimal.Zero)
            {
                if (oProduit < oCategorie)
                {
                    if (escompte > decimal.Zero)
                        txtEscompte.Text = Methodes.PourcentageToString(escompte);
                    else
                        prixEntente = oProduit;
                }
                else
                {
                    if (pourcentEscompte > decimal.Zero)
                        txtEscompte.Text = Methodes.PourcentageToString(pourcentEscompte);
                    else
                        prixEntente = oCategorie;
                }
            }
            else if (oProduit > decimal.Zero && escompte > decimal.Zero)
                txtEscompte.Text = Methodes.PourcentageToString(escompte);
            else if (oProduit > decimal.Zero)
                prixEntente = oProduit;
            else if (pourcentEscompte > decimal.Zero)
                txtEscompte.Text = Methodes.PourcentageToString(pourcentEscompte);
            else
                prixEntente = oCategorie;

            // A positive liquidation price on the lot overrides any product promotion and sets
            // both prixPromotion and prixProdLiq. Quotes use only prixProdLiq.
            decimal prixPromotion = 0, prixProdLiq = 0;

            if (stck != null && Convert.ToDecimal(stck.PrixLiquidation) > decimal.Zero)
            {
                prixPromotion = Convert.ToDecimal(stck.PrixLiquidation);
                prixProdLiq = Convert.ToDecimal(stck.PrixLiquidation);
            }
            else if (produit.DuPromotion.Date != new DateTime(1, 1, 1).Date && (DateTime.Now.Date >= produit.DuPromotion.Date))
            {
                // The promotion window counts as open when its start date is set (not the default
                // date) and reached, and its end date is either unset or not yet passed.
                if (produit.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= produit.AuPromotion.Date)
                {
                    // The promotional cost replaces the cost only once the lot's stock is used up:
                    // when there is no lot, nothing on hand, or the on-hand quantity minus
                    // inventory reservations is zero or less. For example, 4 on hand with 4
                    // reserved gives 0, so the promotional cost applies.
                    if (produit.CoutPromotion != 0)
                    {
                        if (stck != null)
                        {
                            Entites.GetDatabase.StructInventaire invPromo = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStck(commande, stck.id, false);

                            if (invPromo.enmain > decimal.Zero)
                            {
                                List<Entites.Transaction.Priorite> lsPromo = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStck(commande, stck.id, Transaction.Priorite.ReserveSur.inventaire);
                                decimal resteDispStck = invPromo.enmain - lsPromo.Sum(p => p.Quantite);

                                if (resteDispStck <= decimal.Zero)
                                    cout = Convert.ToDecimal(produit.CoutPromotion);
                            }
                            else
                                cout = Convert.ToDecimal(produit.CoutPromotion);
                        }
                        else
                            cout = Convert.ToDecimal(produit.CoutPromotion);
                    }

                    // The fixed promotion price is taken first. A non-zero EscomptePromotion
                    // recomputes it from prix and may then turn the promotion into a discount
                    // percentage.
                    prixPromotion = Convert.ToDecimal(produit.PrixPromotion);
                    if (produit.EscomptePromotion.HasValue && produit.EscomptePromotion.Value != decimal.Zero)
                    {
                        prixPromotion = Math.Round(prix - (prix * produit.EscomptePromotion.Value), 2, MidpointRounding.AwayFromZero);

                        // escMan is the manual discount typed in txtEscompte, turned into a
                        // fraction by dividing by 100. If the promotion discount is positive, no
                        // agreement price exists, it is at least escMan and this is not a quote,
                        // the discount goes into the box and the promotion price is cleared.
                        decimal escMan = Methodes.champDecimal(txtEscompte.Text) / 100;
                        if (produit.EscomptePromotion.HasValue && produit.EscomptePromotion.Value > decimal.Zero && prixEntente == decimal.Zero && produit.EscomptePromotion.Value >= escMan && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                        {
                            txtEscompte.Text = Methodes.PourcentageToString((decimal)produit.EscomptePromotion);
                            prixPromotion = 0;
                        }
                        else if (produit.EscomptePromotion.HasValue && produit.EscomptePromotion.Value > decimal.Zero && prixEntente > decimal.Zero && prixPromotion <= prixEntente && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                        {
                            // When an agreement price exists and the promotion price is at or
                            // below it, the promotion discount replaces both the agreement and the
                            // promotion price.
                            txtEscompte.Text = Methodes.PourcentageToString((decimal)produit.EscomptePromotion);
                            prixPromotion = 0;
                            prixEntente = 0;
                        }
                        else if (produit.EscomptePromotion.HasValue && produit.EscomptePromotion.Value > decimal.Zero && escMan > 0 && produit.EscomptePromotion.Value < escMan)
                        {
                            // When the manual discount is larger than the promotion discount, the
                            // promotion is dropped. The box shows the promotion discount only when
                            // the edited line's product is being replaced.
                            prixPromotion = 0;

                            if (detailEnCours != null && detailEnCours.IdProduit != produit.id)
                                txtEscompte.Text = Methodes.PourcentageToString((decimal)produit.EscomptePromotion);
                        }
                        else if (produit.EscomptePromotion.HasValue && produit.EscomptePromotion.Value > decimal.Zero && prixPromotion > prixEntente && prixEntente > decimal.Zero && clt.AppliquerRabaisFacturation && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                        {
                            // When the promotion price is above the agreement price and the client
                            // applies discounts at invoicing, the promotion is dropped.
                            prixPromotion = 0;
                        }

                        // A promotion discount above 100% would give a negative price; it is
                        // clamped to 0, which also means no promotion.
                        if (prixPromotion < decimal.Zero)
                            prixPromotion = 0;
                    }
                    else if (prixPromotion > decimal.Zero)
                    {
                        // A fixed promotion price is weighed against the manual discount. For
                        // example, with prix 100 and a manual 10%, the comparison value is 90. A
                        // promotion at 85 is kept and clears the manual discount, while one at 95
                        // is dropped.
                        decimal escMan = Methodes.champDecimal(txtEscompte.Text) / 100;
                        if (escMan > decimal.Zero)
                        {
                            decimal oPromo = Math.Round(prix - (prix * escMan), 2, MidpointRounding.AwayFromZero);
                            if (prixPromotion < oPromo)
                                txtEscompte.ResetText();
                            else
                                prixPromotion = 0;
                        }
                    }
                }
                else if (produit.FinPromoCoutant.HasValue && (DateTime.Now.Date <= produit.FinPromoCoutant.Value.Date))
                {
                    // Outside the promotion window, an unexpired FinPromoCoutant still applies the
                    // promotional cost under the same used-up-stock rule. The price is not
                    // changed.
                    if (produit.CoutPromotion > 0)
                    {
                        if (stck != null)
                        {
                            Entites.GetDatabase.StructInventaire invPromo = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStck(commande, stck.id, false);

                            if (invPromo.enmain > decimal.Zero)
                            {
                                List<Entites.Transaction.Priorite> lsPromo = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStck(commande, stck.id, Transaction.Priorite.ReserveSur.inventaire);
                                decimal resteDispStck = invPromo.enmain - lsPromo.Sum(p => p.Quantite);

                                if (resteDispStck <= decimal.Zero)
                                    cout = Convert.ToDecimal(produit.CoutPromotion);
                            }
                            else
                                cout = Convert.ToDecimal(produit.CoutPromotion);
                        }
                        else
                            cout = Convert.ToDecimal(produit.CoutPromotion);
                    }                
                }
            }

            // On quotes only liquidation and agreement prices count, not promotions. The agreement
            // wins only when it is lower and the client does not apply discounts at invoicing.
            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
            {
                if (prixProdLiq > decimal.Zero && prixEntente > decimal.Zero)
                {
                    if (prixEntente < prixProdLiq && !clt.AppliquerRabaisFacturation)
                        prix = prixEntente;
                    else
                        prix = prixProdLiq;
                }
                else if (prixProdLiq > decimal.Zero)
                    prix = prixProdLiq;
                else if (prixEntente > decimal.Zero && !clt.AppliquerRabaisFacturation)
                    prix = prixEntente;
            }
            else
            {
                // On other transaction types the lower of the agreement and promotion prices wins,
                // and a tie goes to the promotion, which clears any manual discount. On a sales
                // order, the agreement price is not applied when the client applies discounts at
                // invoicing.
                if (prixEntente > decimal.Zero && prixPromotion > decimal.Zero)
                {
                    if (prixEntente < prixPromotion)
                    {
                        if (!clt.AppliquerRabaisFacturation || (clt.AppliquerRabaisFacturation && typeEnCours != Transaction.TypeDeTransaction.bonDeVente))
                        {
                            prix = prixEntente;
                        }
                    }
                    else if (prixPromotion <= prixEntente)
                    {
                        prix = prixPromotion;
                        txtEscompte.ResetText();
                    }
                }
                else if (prixEntente > decimal.Zero)
                {
                    if (!clt.AppliquerRabaisFacturation || (clt.AppliquerRabaisFacturation && typeEnCours != Transaction.TypeDeTransaction.bonDeVente))
                    {
                        prix = prixEntente;
                    }
                }
                else if (prixPromotion > decimal.Zero)
                {
                    prix = prixPromotion;
                    txtEscompte.ResetText();
                }
            }

            // _multCategoriePrixVente marks an edited detail line of a product set with the same
            // product, where the set line has a non-zero sale price. It blocks the cost and price
            // write below and the quantity reset, and at the end the line's own price is restored.
            bool _multCategoriePrixVente = false;
            if (detailEnCours != null && detailEnCours.TypeLigne == Detail.TypeDeLigne.detail && detailEnCours != null && detailEnCours.IdTransactionEnsemble.HasValue && detailEnCours.IdProduit == produit.id && lstDetail.Find(d => d.TypeLigne == Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble).PrixVente != decimal.Zero)
            {
                _multCategoriePrixVente = true;
            }

            // && binds tighter than ||. Cost and price are therefore written for a new line, or
            // for an edited line that is neither a detailed installation nor such a set line.
            if (detailEnCours == null || !Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.EstDetaille(commande, detailEnCours.IdLigneTransaction) && _multCategoriePrixVente == false)
            {
                txtCout.Text = cout.ToString("C");

                // Lines carrying a ShopifyID keep their price. When the same product is
                // re-validated with a different price, the user chooses to replace or keep it;
                // keeping it clears the discount box if it differs from the line's saved discount.
                if (detailEnCours == null || detailEnCours != null && !detailEnCours.ShopifyID.HasValue)
                {
                    if (detailEnCours != null && produit.id == detailEnCours.IdProduit && Methodes.champDecimal(txtPrix.Text.Trim()) != prix)
                    {
                        frmMsgChangerPrix f = new frmMsgChangerPrix();
                        f.ShowDialog();
                        if (f.ActionSelectionnee == frmMsgChangerPrix.Action.remplacerPrix)
                            txtPrix.Text = prix.ToString("C");
                        else if (f.ActionSelectionnee == frmMsgChangerPrix.Action.garderPrix)
                        {
                            if (Methodes.champDecimal(txtEscompte.Text.Trim()) != detailEnCours.Escompte.GetValueOrDefault())
                                txtEscompte.ResetText();
                        }
                    }
                    else
                        txtPrix.Text = prix.ToString("C");
                }
            }

            // With the manufacturing module active, process costs and prices are added on top of
            // the displayed fields. A new line uses lstProcedes; an edited line whose product
            // changes uses the processes stored for that line.
            if (Singleton.GetInstance.GetModuleFabricationActif && produit != null)
            {
                if (detailEnCours == null && lstProcedes != null)
                {
                    (decimal chgProcessCout, decimal chgProcessPrix) = Methodes.CalculerCoutEtPrixLigneFabrication(commande, produit, Langue.IsAnglais(), Singleton.GetInstance.LstMesures, lstProcedes);
                    txtPrix.Text = (Methodes.champDecimal(txtPrix.Text) + chgProcessPrix).ToString("C");
                    txtCout.Text = (Methodes.champDecimal(txtCout.Text) + chgProcessCout).ToString("C");
                }
                else if (detailEnCours != null && detailEnCours.IdProduit != produit.id)
                {
                    (decimal chgProcessCout, decimal chgProcessPrix) = Methodes.CalculerCoutEtPrixLigneFabrication(commande, produit, Langue.IsAnglais(), Singleton.GetInstance.LstMesures, Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(commande, detailEnCours.IdLigneTransaction, Langue.IsAnglais()));
                    txtPrix.Text = (Methodes.champDecimal(txtPrix.Text) + chgProcessPrix).ToString("C");
                    txtCout.Text = (Methodes.champDecimal(txtCout.Text) + chgProcessCout).ToString("C");
                }
            }

            cmbUM.SelectedValue = produit.uniteMesure;

            // The supplier is displayed only when its number resolves to a supplier record.
            if (!string.IsNullOrWhiteSpace(fournisseur))
            {
                Fournisseur f = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(commande, fournisseur);
                if (f != null)
                    AfficherFournisseur(f);
            }

            // On a sales order being edited with a lot numbered above 1, the entered quantity is
            // checked against availability in the selected branch. The quantity this line already
            // reserves on the same lot is added back first; for example, 2 available plus 3
            // reserved by the line gives 5, so a quantity of 6 fails.
            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && detailEnCours != null && stck != null && stck.numero > 1)
            {
                Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, stck.id, (int)cmbSuccursaleSelectionnee.SelectedValue, false);
                if (detailEnCours.IdStock == stck.id)
                    inv.disponible += detailEnCours.QteReserve.HasValue ? detailEnCours.QteReserve.Value : decimal.Zero;

                if (Methodes.champDecimal(txtQte.Text) > inv.disponible)
                {
                    // For a set line the user is warned and the stock label goes back to the
                    // line's own lot. Otherwise the quantity is zeroed, highlighted and focused so
                    // it must be re-entered.
                    if (_multCategoriePrixVente == true)
                    {
                        string m = "La quantité disponible en inventaire est insuffisante";
                        if (Langue.IsAnglais())
                            m = "The quantity available in inventory is insufficient";

                        MessageBox.Show(m, "Attention");
                        lblStock.ResetText();
                        if (detailEnCours.IdStock.HasValue && detailEnCours.IdStock != stck.id)
                        {
                            Entites.Stock s = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, detailEnCours.IdStock.Value);
                            if (s != null && s.numero > 1)
                                lblStock.Text = s.numero.ToString();
                        }
                    }
                    else
                    {
                        txtQte.Text = 0.ToString("N2");
                        txtQte.BackColor = Util.GetCouleurTextbox;
                        txtQte.Focus();
                    }
                }
            }

            // An edited line with a non-zero quantity, except a same-product set line, has its
            // quantity passed through AjusterQuantite2 by ref. A missing lot is loaded first, and
            // the possibly changed value is written back.
            if (detailEnCours != null && Methodes.champDecimal(txtQte.Text) != decimal.Zero && produit != null &&  !(detailEnCours.IdProduit == produit.id && _multCategoriePrixVente == true))
            {
                if (stck == null && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                    stck = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, produit.id);
                else if (stck == null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                    stck = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, produit.id);

                decimal qte = Methodes.champDecimal(txtQte.Text);
                Methodes.AjusterQuantite2(commande, produit, stck, cat, ref qte, false, false);
                txtQte.Text = Methodes.DecimalToString(qte);
            }

            // A new line with a lot sold as a whole (SeVendEnLot) takes the on-hand quantity,
            // except for set lines.
            if (detailEnCours == null && stck != null)
            {
                Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStck(commande, stck.id, false);

                if (stck.SeVendEnLot && _multCategoriePrixVente == false)
                    txtQte.Text = Methodes.DecimalToString(inv.enmain);

                // When Parametre requires the user to confirm retail prices, a reserved product
                // with nothing available and no liquidation, promotion or agreement price gets an
                // empty, highlighted price field. This is skipped when the manufacturing module is
                // active and the category is configured in a process.
                if (parametre.UsagerDoitValiderPrixDetail && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable && inv.disponible <= decimal.Zero && prixProdLiq <= decimal.Zero && prixPromotion <= decimal.Zero && prixEntente <= decimal.Zero)
                {
                    if (Singleton.GetInstance.GetModuleFabricationActif == false || Singleton.GetInstance.GetDatabase2.GetFabrication.CategorieConfigureeDansProcede(commande, cat.IdCategorie) == false)
                    {
                        txtPrix.ResetText();
                        txtPrix.BackColor = Util.GetCouleurTextbox;
                    }
                }
            }
            else if (detailEnCours == null && parametre.UsagerDoitValiderPrixDetail && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && (prixProdLiq <= decimal.Zero && prixPromotion <= decimal.Zero) && prixEntente <= decimal.Zero)
            {
                // A new line without a lot follows the same empty-price rule, which here also
                // covers categories marked nonGestionInventaire.
                if (Singleton.GetInstance.GetModuleFabricationActif == false || Singleton.GetInstance.GetDatabase2.GetFabrication.CategorieConfigureeDansProcede(commande, cat.IdCategorie) == false)
                {
                    txtPrix.ResetText();
                    txtPrix.BackColor = Util.GetCouleurTextbox;
                }
            }

            // The inventory tab is loaded with the final lot, which may have been replaced by the
            // dialog, and is brought to the front.
            ChargerTabInventaire2(commande, produit, stck);
            tabControlAdv1.SelectedTab = tabInventaire;

            // Inventory-tracked categories other than awnings lock the cost and unit fields. On a
            // quote, the cost field is reopened for users allowed to change quote costs.
            if ((cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && cat.CategoriePourStoreToile == false)
            {
                txtCout.Enabled = false;
                cmbUM.Enabled = false;
                if (typeEnCours == Transaction.TypeDeTransaction.soumission && Auth.Usager.Permissions.ModifierCoutantSoumission)
                    txtCout.Enabled = true;
            }

            // Discount-type categories always lock the cost field, even when the previous block
            // reopened it.
            if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte)
                txtCout.Enabled = false;

            // The F6 button takes one of three roles. Installation categories on quotes or sales
            // orders get installation detail and clear lstProcedes. Inventory categories with
            // manufacturing active get processes and clear lstInstallationDetaille. All other
            // cases get set-of-products search and clear both lists.
            if ((typeEnCours == TypeDeTransaction.soumission || typeEnCours == TypeDeTransaction.bonDeVente) &&
                cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
            {
                lstProcedes = null;
                btnInstallationDetaille.Visible = true;
                btnInstallationDetaille.Image = Properties.Resources.form_16px;
                if (Langue.IsAnglais())
                    toolTip1.SetToolTip(btnInstallationDetaille, "Detail your installation (F6)");
                else
                    toolTip1.SetToolTip(btnInstallationDetaille, "Détailler votre installation (F6)");
            }
            else
            {
                if (Singleton.GetInstance.GetModuleFabricationActif && (typeEnCours == TypeDeTransaction.soumission || typeEnCours == TypeDeTransaction.bonDeVente) &&
                    (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    lstInstallationDetaille = null;
                    btnInstallationDetaille.Visible = true;
                    btnInstallationDetaille.Image = Properties.Resources.table_gear;
                    if (Langue.IsAnglais())
                        toolTip1.SetToolTip(btnInstallationDetaille, "Manufacturing processes (F6)");
                    else
                        toolTip1.SetToolTip(btnInstallationDetaille, "Procédés de fabrication (F6)");
                }
                else
                {
                    // The button ends up visible in all three roles; only its image, tooltip and
                    // the cleared lists differ.
                    btnInstallationDetaille.Visible = false;
                    lstInstallationDetaille = null;
                    lstProcedes = null;

                    btnInstallationDetaille.Visible = true;
                    btnInstallationDetaille.Image = Properties.Resources.recherche_d_ensemble_de_produits_16_x_161;
                    if (Langue.IsAnglais())
                        toolTip1.SetToolTip(btnInstallationDetaille, "Set of products search");
                    else
                        toolTip1.SetToolTip(btnInstallationDetaille, "Recherche d'ensemble de produits");
                }
            }
            // The awning button is only shown here and is not hidden in this method.
            if (cat.CategoriePourStoreToile)
                btnStoreToile.Visible = true;

            // stckTmp is used only to style the quantity-change label, so a latest lot is fetched
            // when none is set.
            Entites.Stock stckTmp = stck;
            if (produit != null && stckTmp == null)            
                stckTmp =  Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id, null, null, true);

            // The label is plain when there is no lot, or when the lot has no positive total
            // container and the product does not convert by pmp. Otherwise it is styled as a link,
            // except for set lines, which keep their current style.
            if (stckTmp == null || (stckTmp.ContenantTotal <= 0 && produit.ConversionMetreCarre != Produit.TypeConversion.pmp))
            {
                lblChangerQteApresComm.ForeColor = Color.Black;
                lblChangerQteApresComm.Cursor = Cursors.Default;
                lblChangerQteApresComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F);
            }
            else if (_multCategoriePrixVente == false)
            {
                lblChangerQteApresComm.ForeColor = SystemColors.HotTrack;
                lblChangerQteApresComm.Cursor = Cursors.Hand;
                lblChangerQteApresComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, FontStyle.Bold | FontStyle.Underline);
            }

            // A set line gets back its own saved price and discount. The discount is divided by
            // 100 because PourcentageToString receives fractions everywhere else in this method.
            if (_multCategoriePrixVente == true && detailEnCours != null)
            {
                if (detailEnCours.Prix == null)
                {
                    txtPrix.ResetText();
                    txtEscompte.ResetText();
                }
                else
                {
                    txtPrix.Text = ((decimal)detailEnCours.Prix).ToString("C2");
                    if (detailEnCours.Escompte != null)
                        txtEscompte.Text = Methodes.PourcentageToString(detailEnCours.Escompte.Value / 100);
                }
            }
        }
	}
}
