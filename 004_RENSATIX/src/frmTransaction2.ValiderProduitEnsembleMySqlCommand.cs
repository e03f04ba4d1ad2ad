/*
 * Checks every detail of a product set against the database through one shared MySqlCommand, then
 * works out each detail's cost and retail price and may set its discount. Each detail goes through
 * the same steps. First it is checked for an inactive product and, on invoices, for a category
 * without a sales ledger account. Then a cost and price come either from the supplier lookup or
 * from the stock record. Next comes a branch-availability check that can flag the detail for stock
 * selection. Unless prices are frozen, client agreements, category agreements, liquidation and
 * promotions compete for the final price or discount. The first failed check shows a message,
 * resets the entry line and returns false. Details handled before that keep their changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using Syncfusion.Windows.Forms.Edit;
using RENSATIX.Entites;
using System.Net.NetworkInformation;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.GridHelperClasses;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using RENSATIX.Ensemble_produits;
using Google.Apis.Logging;
using Syncfusion.Drawing;
using System.Security.Cryptography;
using Google.Apis.Storage.v1.Data;
using DevExpress.Export.Xl;
using DevExpress.XtraPrinting.Export.Pdf;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using Dapper;
using Ionic.Zip;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Returns false as soon as one detail fails a check, and true after all details pass;
        /// commande serves every database read, ajustercoutetprix decides whether the computed cost
        /// and price are written back into each detail, and prixGeler skips the whole
        /// special-price, discount and promotion logic.
        /// </summary>
        private bool ValiderProduitEnsemble(MySqlCommand commande, bool ajustercoutetprix, bool prixGeler)
        {
            #region initialisation
            // The busy cursor is set here, and every return path below restores the default cursor
            // before leaving.
            this.Cursor = Cursors.AppStarting;
            // Only direct invoices start with the transaction's branch here; for other types the
            // value stays 0 until the availability step gives it a default.
            int idSuccursaleTransfert = 0;
            if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte)
            {
                idSuccursaleTransfert = transactionEnCours.IdSuccursale;
            }
            // Loaded once for the whole set; its GestionCout setting decides between average cost,
            // last purchase cost or asking the user.
            Entites.Parametre parametreTmp = new Entites.Parametre(commande, null, null, true);
            // Loaded once; its AppliquerRabaisFacturation flag changes how client and category
            // discounts are applied below.
            RENSATIX.Comptabilite.Client clientTmp = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transactionEnCours.IdClient);
            #endregion
            // Details are handled in list order and the loop stops at the first invalid one, so
            // earlier details may already have new flags or discounts when false is returned.
            foreach (EnsembleProduit.Detail det in lstEnsembleDetails)
            {
                #region valider produit actif
                // The product is read fresh from the database for each detail, so its active flag,
                // costs, prices and promotion dates are current.
                Entites.Produit produitTmp = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, det.IdProduit);
                if(!produitTmp.actif)
                {
                    // The message names only the first inactive product found, because the method
                    // returns right after showing it.
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("One or more products : {0} are inactive the set of produits. Please edit the set of products and try again.", produitTmp.numero);
                    else
                        msg = string.Format("Un ou plusieurs produits : {0} sont inactif dans l'ensemble de produits. Veuillez modifier l'ensemble de produits", produitTmp.numero);
                    MessageBox.Show(msg, "Attention");
                    // Clears the pending entry line and puts focus back in the product box, so the
                    // user can pick another set.
                    ReinitialiserNouvelleLigne(string.Empty, true);
                    txtProduit.Focus();
                    this.Cursor = Cursors.Default;
                    return false;
                }
                #endregion
                // The category comes from the cached list by the product's category id, not from
                // the database.
                Entites.Categories categorieTmp = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitTmp.categorie);
                // A sales ledger account is only required when the document is an invoice or a
                // direct invoice; quotes and sale slips skip this check.
                if (typeEnCours == Transaction.TypeDeTransaction.facture || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    // An id of zero or less means no account is set; a category that is not found
                    // in the cache skips this check.
                    if (categorieTmp != null && categorieTmp.IdCompteGLVente <= 0)
                    {
                        string msg;
                        if(Langue.IsAnglais())
                            msg = "The categories below are not associated with a general ledger account for sale. You must configure the wrong categories from the \"Settings / Product Categories\"\n";
                        else
                            msg = "Les catégories ci-dessous ne sont pas associées à un compte de grand livre pour la vente. Vous devez configurer les catégories erronées à partir des « Paramètres / Catégories de produits ».\n";
                        // The category description is added in the user's language, under the
                        // heading line.
                        msg += string.Format("\n{0}", Langue.IsAnglais() ? categorieTmp.DescriptionAn : categorieTmp.DescriptionFr);
                        MessageBox.Show(msg, "Attention");
                        ReinitialiserNouvelleLigne(string.Empty, true);
                        txtProduit.Focus();
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                }

                // A stock record is only loaded for categories with a reservation mode, so it
                // stays null for non-applicable categories.
                Entites.Stock stockTmp = null;
                if (categorieTmp.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                    stockTmp = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParIdProduit(commande,produitTmp.id);

                    // These three values are filled by one of the two branches below, then
                    // possibly overridden by promotions and special prices.
                    decimal coutProduit = 0;
                decimal prixDetail = 0;
                string noFournisseur = string.Empty;

                // Because stock is never loaded for non-applicable categories, this test comes
                // down to the reservation mode. Categories without one are priced from the
                // supplier lookup, and all others from their stock record.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission && categorieTmp.ModeDeReservation == Categories.ModeReservation.nonApplicable ||
                    (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && categorieTmp.ModeDeReservation == Categories.ModeReservation.nonApplicable && stockTmp == null))
                {
                    #region Determiner cout et prix par defaut
                    // Receives four values from GetPrixFournisseur: two cost figures, a retail
                    // price and a supplier, which may be null.
                    decimal coutPF = 0;
                    decimal coutFrais = 0;
                    decimal prixD = 0;
                    Comptabilite.Fournisseur fourri;
                    (coutPF, coutFrais, prixD, fourri) = GetPrixFournisseur(commande, produitTmp, categorieTmp);

                    // The first cost is used when it is positive, otherwise the second; for
                    // example, 0 and 12.50 give a cost of 12.50.
                    if (coutPF > 0)
                        coutProduit = coutPF;
                    else
                        coutProduit = coutFrais;

                    prixDetail = prixD;

                    // With no supplier returned, the supplier number stays empty.
                    if (fourri != null)
                        noFournisseur = fourri.Numero;
                    #endregion
                }
                else
                {
                    #region Determiner cout selon mode de facturation
                    // Only the reserve-available-quantity mode has a cost choice. Every other
                    // reservation mode takes the stock record's purchase cost directly. Quotes
                    // always take the stock purchase cost in this mode.
                    if (categorieTmp != null && categorieTmp.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                    {
                        if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                            coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                        else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                        {
                            // On a sale slip with no available quantity the purchase cost of the
                            // stock record is used, whatever the cost-management setting says.
                            if (Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(commande, produitTmp.id, false).disponible <= 0)     //QteDispo
                            {
                                coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                            }
                            else if (parametreTmp.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                                coutProduit = Convert.ToDecimal(produitTmp.coutMoyen);
                            else if (parametreTmp.GestionCout == Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                                coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                            else if (parametreTmp.GestionCout == Parametre.GestionDuCout.demanderAChaqueFois)
                            {
                                // When the average cost and the last purchase cost are equal there
                                // is nothing to choose, so no dialog is shown.
                                if (produitTmp.coutMoyen == stockTmp.coutAchat)
                                    coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                                else
                                {
                                    // A modal dialog lets the user choose; the average cost is
                                    // taken only when that choice is returned, and any other
                                    // selection gives the stock purchase cost.
                                    frmSelectionnerLeCout frm = new frmSelectionnerLeCout(produitTmp, stockTmp, 0);
                                    frm.ShowDialog();
                                    if (frm.SelectionUsager == frmSelectionnerLeCout.Selection.coutMoyen)
                                        coutProduit = Convert.ToDecimal(produitTmp.coutMoyen);
                                    else
                                        coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                                }
                            }
                        }
                        else
                        {
                            // Transaction types other than quote and sale slip apply the cost
                            // setting directly, without first checking the available quantity.
                            if (parametreTmp.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                                coutProduit = Convert.ToDecimal(produitTmp.coutMoyen);
                            else if (parametreTmp.GestionCout == Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                                coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                            else if (parametreTmp.GestionCout == Parametre.GestionDuCout.demanderAChaqueFois)
                            {
                                // Same comparison as for sale slips: equal costs avoid prompting
                                // the user.
                                if (produitTmp.coutMoyen == stockTmp.coutAchat)
                                    coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                                else
                                {
                                    // The same modal choice as above, with the same fallback to
                                    // the stock purchase cost.
                                    frmSelectionnerLeCout frm = new frmSelectionnerLeCout(produitTmp, stockTmp, 0);
                                    frm.ShowDialog();
                                    if (frm.SelectionUsager == frmSelectionnerLeCout.Selection.coutMoyen)
                                        coutProduit = Convert.ToDecimal(produitTmp.coutMoyen);
                                    else
                                        coutProduit = Convert.ToDecimal(stockTmp.coutAchat);
                                }
                            }
                        }
                    }
                    else
                        coutProduit = Convert.ToDecimal(stockTmp.coutAchat);

                    // In this stock-based path the retail price comes from the set detail itself
                    // rather than from the supplier lookup.
                    prixDetail = Convert.ToDecimal(det.PrixDetail);
                    noFournisseur = stockTmp.fournisseur;
                    #endregion
                }

                // The lot number starts empty and is only set inside the availability block below.
                string noLot = string.Empty;
                // The lot and availability step only runs for non-quote documents whose category
                // has a reservation mode.
                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && categorieTmp.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                {
                    #region Determiner le no de lot
                    if (categorieTmp.ModeDeReservation == Categories.ModeReservation.nonApplicable && stockTmp != null && stockTmp.numero > 1)
                        noLot = stockTmp.numero.ToString();
                    #endregion

                    #region Determiner s'il y a une disponibilité
                    // The stock check uses the transfer branch when one is set. Otherwise it uses
                    // the user's branch when exactly one branch is active. Failing both, the check
                    // at the stock-record test falls back to the transaction's branch.
                    int idSuccForStock = idSuccursaleTransfert;
                    if (idSuccForStock == 0 && Entites.Singleton.GetInstance.LstSuccursales.Count(s=>s.statut) == 1)
                        idSuccForStock = Auth.IdSuccursale;
                    bool stockDispo = false;
                    if (categorieTmp.ModeDeReservation == Categories.ModeReservation.nonApplicable && stockTmp == null && Singleton.GetInstance.GetDatabase.GetFacturation.StockDisponiblePourProduit(produitTmp.id, false))
                        stockDispo = true;

                    // With several active branches, this counts branches holding stock and stops
                    // at two. For example, with three active branches holding 5, 0 and 2 units,
                    // the count reaches 2 at the third branch, which makes the stock selectable.
                    if(!stockDispo && Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
                    {
                        int qteSuccursale = 0;
                        foreach (Succursale succ in Singleton.GetInstance.LstSuccursales.FindAll(s=>s.statut))
                        {
                            if (Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduitEtSucc(commande, produitTmp.id, succ.numero, true).disponible > 0)
                                qteSuccursale += 1;
                            if (qteSuccursale > 1)
                                break;
                        }
                        if (qteSuccursale > 1)
                            stockDispo = true;
                    }

                    // When the chosen stock record has nothing left at the branch but the product
                    // has stock available elsewhere, the detail is also offered for stock
                    // selection.
                    if (!stockDispo && stockTmp != null && !Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.StockDisponible(commande, stockTmp.id, idSuccForStock > 0 ? idSuccForStock : transactionEnCours.IdSuccursale, false) &&
                       Singleton.GetInstance.GetDatabase2.GetFacturation.StockDisponiblePourProduit(commande, produitTmp.id, false))
                        stockDispo = true;

                    // With a single active branch this block's categories can never be flagged for
                    // selection, since the block only runs for categories with a reservation mode.
                    if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1 && categorieTmp.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                        stockDispo = false;

                    if (stockDispo)
                    {
                        // Flags the detail so that stock can be picked for it, and clears its
                        // transaction line id so it will be treated as a new line.
                        det.PeutSelectionner = true;
                        det.ActionEnCours = EnsembleProduit.Detail.TypeAction.SelectionStock;
                        det.IdLigneTransaction = 0;
                    }
                    #endregion

                    // When no branch was set, the transaction's branch is used; the branch combo
                    // box is updated for each detail that reaches this step.
                    if (idSuccursaleTransfert == 0)
                        idSuccursaleTransfert = transactionEnCours.IdSuccursale;
                    cmbSuccursaleSelectionnee.SelectedValue = idSuccursaleTransfert;
                }

                if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    // On a direct invoice, a non-reserving category detail that has no pending
                    // action yet is flagged as having insufficient quantity.
                    if (categorieTmp != null && categorieTmp.ModeDeReservation == Categories.ModeReservation.nonApplicable && !det.ActionEnCours.HasValue)
                    {
                        det.PeutSelectionner = true;
                        det.ActionEnCours = EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante;
                        det.IdLigneTransaction = 0;
                        // The net quantity is read at the user's branch, as available minus on
                        // order; for example, 10 available and 4 on order store 6.
                        GetDatabase.StructInventaire stru = Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduitEtSucc(commande, produitTmp.id, Auth.IdSuccursale, true);
                        stru.disponible = stru.disponible - stru.encommande;
                        det.QteEnInventaire = stru.disponible;
                    }
                }

                // When prices are frozen, everything down to the assignment step is skipped, so
                // the cost and price found above are kept as they are.
                if (!prixGeler)
                {
                    decimal prixSpecial = 0;
                    decimal prixSpecialClient = 0;
                    decimal prixSpecialCategorie = 0;
                    decimal prixEscompteTmp = 0;
                    decimal prixEscompte2Tmp = 0;
                    #region Validation si un client a un prix special pour le produit a ce moment en produit
                    // Client agreements for this product are kept only if already in effect.
                    // Agreements flagged as expiring are also dropped once their end date is
                    // before today. Agreements not flagged as expiring stay whatever their end
                    // date.
                    List<Entites.EntentePrixClient.Client> lst = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParProduit(commande, transactionEnCours.IdClient, produitTmp.id);
                    lst.RemoveAll(ent=>ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                    lst.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                    if (lst.Count > 0)
                    {
                        // Priority among client agreements: the lowest positive fixed price first,
                        // then percentage discounts, then named price levels.
                        if (lst.Count(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0) > 0)
                            prixSpecialClient = lst.FindAll(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0).Min(c => c.PrixSpecial.Value);
                        else if (lst.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                        {
                            // Discounts are fractions, and the highest one among the agreements is
                            // taken.
                            decimal prixEscompte = lst.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                            // The first discount is kept as a line percentage only when the client
                            // does not apply rebates at billing, or on a direct invoice. The
                            // discounted price is computed in every case.
                            if (!clientTmp.AppliquerRabaisFacturation || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                                prixEscompteTmp = prixEscompte;
                            // Example: a price of 100 with discounts 0.10, 0.05 and 0.02 gives
                            // 90.00, then 85.50, then 83.79, each step rounded to cents away from
                            // zero.
                            prixSpecialClient = Math.Round((prixDetail - prixDetail * prixEscompte), 2, MidpointRounding.AwayFromZero);

                            if (lst.Count(c => c.Escompte02.HasValue && c.Escompte02.Value > 0) > 0)
                            {
                                decimal prixEscompte2 = lst.FindAll(c => c.Escompte02.HasValue).Max(c => c.Escompte02.Value);
                                prixSpecialClient = Math.Round((prixSpecialClient - prixSpecialClient * prixEscompte2), 2, MidpointRounding.AwayFromZero);

                                if (lst.Count(c => c.Escompte03.HasValue && c.Escompte03.Value > 0) > 0)
                                {
                                    decimal prixEscompte3 = lst.FindAll(c => c.Escompte03.HasValue).Max(c => c.Escompte03.Value);
                                    prixSpecialClient = Math.Round((prixSpecialClient - prixSpecialClient * prixEscompte3), 2, MidpointRounding.AwayFromZero);
                                }
                                // Once a second discount compounds the price, the percentage is
                                // dropped so the compounded amount is applied as a special price
                                // instead.
                                prixEscompteTmp = 0;
                            }
                        }
                        else if(lst.Count(c => c.TypePrix != EntentePrixClient.TypeDePrix.na) > 0)
                        {
                            // Each slot holds the product's price for a level named by some
                            // agreement, or 0; the lowest positive one wins, so Prix1 50 and Prix3
                            // 45 give 45.
                            decimal[] tabPrix = new decimal[3];
                            if(lst.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0)
                            {
                                tabPrix[0] = Convert.ToDecimal(produitTmp.Prix1);
                            }
                            if(lst.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0)
                            {
                                tabPrix[1] = Convert.ToDecimal(produitTmp.Prix2);
                            }
                            if (lst.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0)
                            {
                                tabPrix[2] = Convert.ToDecimal(produitTmp.Prix3);
                            }
                            if(tabPrix.Count(p=>p > 0) > 0)
                            {
                                decimal prixTmp = tabPrix.ToList().FindAll(p => p > 0).Min(p => p);
                                if (prixTmp > 0)
                                    prixSpecialClient = prixTmp;
                            }
                        }
                    }
                    #endregion

                    #region Prix et escompte sur la categorie
                    // Category agreements follow the same date filtering as client agreements, but
                    // have no fixed price, only discounts or price levels.
                    if (categorieTmp != null)
                    {
                        List<Entites.EntentePrixClient.Categorie> lstCategorie = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParCategorie(commande, transactionEnCours.IdClient, categorieTmp.IdCategorie);
                        lstCategorie.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                        lstCategorie.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                        // Agreements naming another manufacturer are dropped. If any agreement
                        // names the product's own manufacturer, agreements without a manufacturer
                        // are dropped too, so the specific agreement takes precedence.
                        lstCategorie.RemoveAll(ent => !string.IsNullOrWhiteSpace(ent.Fabricant) && ent.Fabricant != (produitTmp.Fabricant == null ? string.Empty : produitTmp.Fabricant));
                        if (!string.IsNullOrWhiteSpace(produitTmp.Fabricant) && lstCategorie.Exists(c => c.Fabricant == produitTmp.Fabricant))
                        {
                            lstCategorie.RemoveAll(ent => ent.Fabricant != (produitTmp.Fabricant == null ? string.Empty : produitTmp.Fabricant));
                        }
                        if (lstCategorie.Count > 0)
                        {
                            if (lstCategorie.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                            {
                                // Uses the same compounding as the client discounts; for example,
                                // 100 with 0.20 then 0.10 gives 80.00 then 72.00.
                                decimal escmpte = lstCategorie.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                                if (!clientTmp.AppliquerRabaisFacturation || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                                    prixEscompte2Tmp = escmpte;
                                prixSpecialCategorie = Math.Round((prixDetail - prixDetail * escmpte), 2, MidpointRounding.AwayFromZero);

                                if (lstCategorie.Count(c => c.Escompte2.HasValue && c.Escompte2.Value > 0) > 0)
                                {
                                    decimal escte2 = lstCategorie.FindAll(c => c.Escompte2.HasValue).Max(c => c.Escompte2.Value);

                                    prixSpecialCategorie = Math.Round(prixSpecialCategorie - prixSpecialCategorie * escte2, 2, MidpointRounding.AwayFromZero);

                                    if (lstCategorie.Count(c => c.Escompte3.HasValue && c.Escompte3.Value > 0) > 0)
                                    {
                                        decimal prixEscompte3Tmp = lstCategorie.FindAll(c => c.Escompte3.HasValue).Max(c => c.Escompte3.Value);
                                        prixSpecialCategorie = Math.Round(prixSpecialCategorie - prixSpecialCategorie * prixEscompte3Tmp, 2, MidpointRounding.AwayFromZero);
                                    }
                                    // As for client agreements, compounded category discounts
                                    // become a price rather than a line percentage.
                                    prixEscompte2Tmp = 0;
                                }
                            }
                            else if (lstCategorie.Count(c => c.TypePrix != EntentePrixClient.TypeDePrix.na) > 0)
                            {
                                // Same lowest-positive price-level choice as for client
                                // agreements, from the levels named in the category agreements.
                                decimal[] tabPrix = new decimal[3];
                                if (lstCategorie.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0)
                                {
                                    tabPrix[0] = Convert.ToDecimal(produitTmp.Prix1);
                                }
                                if (lstCategorie.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0)
                                {
                                    tabPrix[1] = Convert.ToDecimal(produitTmp.Prix2);
                                }
                                if (lstCategorie.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0)
                                {
                                    tabPrix[2] = Convert.ToDecimal(produitTmp.Prix3);
                                }
                                if (tabPrix.Count(p => p > 0) > 0)
                                {
                                    decimal prixTmp = tabPrix.ToList().FindAll(p => p > 0).Min(p => p);
                                    if (prixTmp > 0)
                                        prixSpecialCategorie = prixTmp;
                                }
                            }
                        }
                    }
                    #endregion

                    #region Choix du prix special ou de l'escompte
                    // When both a client and a category price exist, the lower one wins; a
                    // category price wins ties. The winning side's kept percentage goes into
                    // det.Escompte (fraction times 100), otherwise its price becomes the special
                    // price.
                    if (prixSpecialClient > 0 && prixSpecialCategorie > 0)
                    {
                        if (prixSpecialClient < prixSpecialCategorie)
                        {
                            if (prixEscompteTmp > 0)
                                det.Escompte = prixEscompteTmp * 100;
                            else
                                prixSpecial = prixSpecialClient;
                        }
                        else
                        {
                            if (prixEscompte2Tmp > 0)
                                det.Escompte = prixEscompte2Tmp * 100;
                            else
                                prixSpecial = prixSpecialCategorie;
                        }
                    }
                    else if (prixSpecialClient > 0 && prixEscompteTmp > 0)
                        det.Escompte = prixEscompteTmp * 100;
                    else if (prixSpecialClient > 0)
                        prixSpecial = prixSpecialClient;
                    else if (prixEscompte2Tmp > 0)
                        det.Escompte = prixEscompte2Tmp * 100;
                    else
                        prixSpecial = prixSpecialCategorie;
                    #endregion

                    #region Vérifier si liquidation
                    // The negotiated price is only filled from a liquidation price on the stock
                    // record, and is used later only for quotes.
                    decimal prixLiquidation = 0;
                    decimal prixVenteNegocie = 0;
                    if (stockTmp != null && 
                        stockTmp.PrixLiquidation != null && 
                        stockTmp.PrixLiquidation > 0)
                    {
                        prixLiquidation = stockTmp.PrixLiquidation.Value;
                        prixVenteNegocie = stockTmp.PrixLiquidation.Value;
                    }
                    else if (produitTmp.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= produitTmp.DuPromotion.Date)
                    {
                        if (produitTmp.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= produitTmp.AuPromotion.Date)
                        {
                            // A non-zero promotional cost replaces the product cost for the line.
                            if (produitTmp.CoutPromotion != 0)
                                coutProduit = Convert.ToDecimal(produitTmp.CoutPromotion);
                            prixLiquidation = Convert.ToDecimal(produitTmp.PrixPromotion);
                            // A promotional discount turns into a price: 100 with 0.15 gives
                            // 85.00, which is then weighed against any line discount and special
                            // price.
                            if (produitTmp.EscomptePromotion != null && produitTmp.EscomptePromotion != 0)
                            {
                                prixLiquidation = Math.Round(prixDetail - prixDetail * produitTmp.EscomptePromotion.Value, 2, MidpointRounding.AwayFromZero);
                                decimal escompteDetail = det.Escompte / 100;
                                // When the promotional discount is at least the line discount and
                                // no special price exists, it becomes the line discount. For
                                // example, 15% replaces a 10% discount, and the promotional price
                                // is dropped so it is not applied twice. This does not apply to
                                // quotes.
                                if (produitTmp.EscomptePromotion > 0 && prixSpecial == 0 && produitTmp.EscomptePromotion >= escompteDetail && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                                {
                                    det.Escompte = produitTmp.EscomptePromotion.Value * 100;
                                    prixLiquidation = 0;
                                }
                                else if (produitTmp.EscomptePromotion > 0 && prixSpecial > 0 && prixLiquidation <= prixSpecial && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                                {
                                    det.Escompte = produitTmp.EscomptePromotion.Value * 100;
                                    prixLiquidation = 0;
                                    prixSpecial = 0;
                                }
                                else if(produitTmp.EscomptePromotion > 0 && escompteDetail > 0 && produitTmp.EscomptePromotion < escompteDetail)
                                {
                                    prixLiquidation = 0;
                                }
                                else if (produitTmp.EscomptePromotion > 0 && prixLiquidation > prixSpecial && prixSpecial > 0 && clientTmp.AppliquerRabaisFacturation && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                                {
                                    prixLiquidation = 0;
                                }
                                // Keeps the promotional price from ever being negative after the
                                // discount.
                                if (prixLiquidation < 0 ) prixLiquidation = 0;
                            }
                            else if (prixLiquidation > 0)
                            {
                                decimal escompte = det.Escompte / 100;
                                if (escompte > 0)
                                {
                                    decimal newPrix = Math.Round((prixDetail - (prixDetail * escompte)), 2, MidpointRounding.AwayFromZero);
                                    if (prixLiquidation < newPrix)
                                        det.Escompte = 0;
                                    else
                                        prixLiquidation = 0;
                                }
                            }
                        }
                        else if(produitTmp.FinPromoCoutant.HasValue && DateTime.Now.Date <= produitTmp.FinPromoCoutant.Value.Date)
                        {
                            if (produitTmp.CoutPromotion > 0)
                                coutProduit = Convert.ToDecimal(produitTmp.CoutPromotion);
                        }
                    }

                    // Quotes and the other documents resolve the final price from special,
                    // liquidation and negotiated prices with different rules.
                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                    {
                        //4. on prend le prix special si la case a cocher 'appliquer remise première facture et au total' n'est pas cochee
                        //5. on prend le plus BAS des prix speciaux (liquidation et/ou prix special par client et/ou prix spécial par catégories)
                        if (prixVenteNegocie > 0 && prixSpecial > 0)
                        {
                            // For quotes, the special price wins over liquidation only if lower
                            // and the client does not apply rebates at billing; otherwise
                            // liquidation is used.
                            if (prixSpecial < prixVenteNegocie && !clientTmp.AppliquerRabaisFacturation)
                                prixDetail = prixSpecial;
                            else
                                prixDetail = prixVenteNegocie;//liquidation
                        }
                        else if (prixVenteNegocie > 0)
                            prixDetail = prixVenteNegocie;//liquidation
                        else if (prixSpecial > 0 && !clientTmp.AppliquerRabaisFacturation)
                            prixDetail = prixSpecial;//client
                    }
                    else//facture
                    {
                        //1. On prend le prix le plus bas (special/liquidation)
                        //2. Le prix special prevaut toujours dans le cas ou les case a cocher 'appliquer remise première facture et sur total' n'est pas cochée
                        if (prixSpecial > 0 && prixLiquidation > 0)
                        {
                            // For other documents, a lower special price is applied except on a
                            // sale slip for a client who applies rebates at billing. On such a
                            // sale slip the price is left unchanged.
                            if (prixSpecial < prixLiquidation)
                            {
                                if (!clientTmp.AppliquerRabaisFacturation || (clientTmp.AppliquerRabaisFacturation && typeEnCours != Transaction.TypeDeTransaction.bonDeVente))
                                {
                                    prixDetail = prixSpecial;
                                }
                            }
                            else if (prixLiquidation <= prixSpecial)
                            {
                                // Liquidation wins ties and clears the line discount, so the two
                                // reductions are not stacked.
                                prixDetail = prixLiquidation;
                                det.Escompte = 0;
                            }
                        }
                        else if (prixSpecial > 0)
                        {
                            // A lone special price follows the same sale slip and rebate rule as
                            // above.
                            if (!clientTmp.AppliquerRabaisFacturation || (clientTmp.AppliquerRabaisFacturation && typeEnCours != Transaction.TypeDeTransaction.bonDeVente))
                            {
                                prixDetail = prixSpecial;
                            }
                        }
                        else if (prixLiquidation > 0)
                        {
                            // A lone liquidation price also clears the line discount.
                            prixDetail = prixLiquidation;
                            det.Escompte = 0;
                        }
                    }
                    #endregion
                }

                #region assignation des valeurs
                // Only the price and cost depend on this flag. Discounts, selection flags and
                // inventory quantities set above stay on the detail either way.
                if (ajustercoutetprix)
                {
                    det.PrixDetail = prixDetail;
                    det.Cout = coutProduit;
                }
                #endregion
            }
            // Reached only when every detail passed its checks.
            this.Cursor = Cursors.Default;
            return true;
        }
    }
}
