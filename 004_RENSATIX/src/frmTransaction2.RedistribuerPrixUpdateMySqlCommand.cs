/*
 * Rescales the unit prices of a set of transaction detail lines so that their total moves from
 * totalPrix toward the target prixActuel. When prixGeler is set, it then puts the rounding
 * remainder into a single adjustment line. Every lookup, insert and update goes through the one
 * MySqlCommand passed in, so they all share its connection and any database transaction on it.
 * When prices are saved, each changed line gets a tracking (SuiviTransaction) row, plus an
 * amount-journal (DuJour) row unless the transaction is a quote (soumission). The adjustment line
 * is taken out of the caller's list before scaling and appended again at the end.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// prixActuel is the target total and totalPrix the current total of the lines. With
        /// enregistrerPrix false, no line price is saved: each computed price only goes to
        /// PrixModifiable as a preview. The list is modified in place, because the adjustment line
        /// is removed from it and added back.
        /// </summary>
        private void RedistribuerPrixUpdate2(MySqlCommand commande, ref List<RENSATIX.Entites.Transaction.Detail> lstdtls, decimal prixActuel, decimal totalPrix, bool prixGeler, bool enregistrerPrix = true)
        {
            // Quantity given to an existing adjustment line when it is reset to an empty amount;
            // nothing changes it.
            int crm = 1;


            //1. Déterminer % d'écart pour ajustement 
            {
                // Example: totalPrix 200 and prixActuel 180 give 20, a 10.00 percent cut;
                // prixActuel 220 gives -20, a 10.00 percent raise.
                decimal valeurAbsolue = totalPrix - prixActuel;

                decimal pourcenatge = 0;

                // A zero or negative totalPrix leaves the ratio at 0. Prices then keep their value
                // before validation, and the division by zero is avoided.
                if (totalPrix > 0)
                    pourcenatge = Math.Round((100 * valeurAbsolue / totalPrix), 2, MidpointRounding.AwayFromZero);

                // The ratio is rounded as a percentage to two places and only then turned into a
                // fraction, so it has at most four decimals: a third becomes 33.33, then 0.3333.
                pourcenatge = pourcenatge / 100;

                // plusMoins true means the lines must go down (the target is below the current
                // total). A negative ratio means they must go up, and from here only its magnitude
                // is kept.
                bool plusMoins = true;
                if (pourcenatge < 0)
                {
                    plusMoins = false;
                    pourcenatge = Math.Abs(pourcenatge);
                }

                RENSATIX.Entites.Transaction.Detail dtlPrixGeler = null;
                // Built from the same command; it supplies the product id used for the adjustment
                // line.
                Parametre param = new Parametre(commande);

                if (prixGeler)
                {
                    
                    // Only the first line carrying the adjustment product is taken. Removing it
                    // keeps it out of the percentage scaling and out of the loop's saves.
                    dtlPrixGeler = lstdtls.Find(d => d.IdProduit.HasValue && d.IdProduit.Value == param.IdProduitAjustementEnsembleProduit);

                    if (dtlPrixGeler != null) lstdtls.Remove(dtlPrixGeler);
                }
                // Each remaining line is repriced with the same ratio, then validated, then saved
                // or previewed.
                foreach (RENSATIX.Entites.Transaction.Detail dtl in lstdtls)
                {
                   
                        Entites.Produit prod = null;
                        Entites.Stock stock = null;
                        Entites.Categories cateorieProduit = null;

                        // Lines without a positive product id keep a null product, stock and
                        // category, and these nulls are passed to the validation as they are.
                        if (dtl.IdProduit != null && dtl.IdProduit > 0)
                        {
                            prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);
                        }

                        if (prod != null)
                        {
                            // Uses the line's own stock when it has one; otherwise it uses the
                            // latest stock found for the product.
                            if (dtl.IdStock != null && dtl.IdStock > 0)
                            {
                                stock = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, dtl.IdStock.Value);
                            }
                            else
                            {
                                stock = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande, prod.id);
                            }

                            cateorieProduit = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                        }

                        decimal newPrix = 0M;
                        // A null price counts as 0, so such a line gets a computed price of 0
                        // before validation.
                        decimal dtlPrix = dtl.Prix == null ? 0 : dtl.Prix.Value;


                        // Example with a ratio of 0.10: 25.00 becomes 22.50 when lowering and
                        // 27.50 when raising, each rounded to cents away from zero.
                        if (plusMoins)
                            newPrix = Math.Round(dtlPrix - (dtlPrix * pourcenatge), 2, MidpointRounding.AwayFromZero);
                        else
                            newPrix = Math.Round(dtlPrix + (dtlPrix * pourcenatge), 2, MidpointRounding.AwayFromZero);


                        // newPrix goes by ref, so the validation may replace it. Null cost,
                        // discount and transport provision are passed as 0, and the old price is
                        // given for comparison.
                        Methodes.ValiderPrixSansAuthorization2(commande, stock, dtl.Cout == null ? 0 : dtl.Cout.Value, ref newPrix, dtl.Escompte == null ? 0 : dtl.Escompte.Value, cateorieProduit, dtlPrix, dtl.ProvisionTransport == null ? 0 : dtl.ProvisionTransport.Value, null);

                        if (enregistrerPrix)
                        {
                            // The continue skips journal, tracking and save, so an invoiced line
                            // keeps its stored price. The preview branch below instead keeps the
                            // current price in PrixModifiable.
                            if (dtl.IdFacture > 0)//Si déjà facturé ne pas modifier
                            {
                                continue;
                            }

                            // Logs are written only on a real change, but the price update below
                            // runs either way.
                            if (dtl.Prix.GetValueOrDefault() != newPrix)
                            {


                                // Quotes get tracking rows but no amount-journal row.
                                if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission)
                                {
                                    // montantAvant uses newPrix and montantApres the stored price,
                                    // so the logged value is new line amount minus old. Example:
                                    // qty 2, 10% discount, 25.00 to 22.50 gives 40.50 - 45.00 =
                                    // -4.50.
                                    decimal montantAvant = Math.Round(dtl.QteVendue.GetValueOrDefault() * Math.Round(newPrix - (newPrix * (dtl.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                                    decimal montantApres = Math.Round(dtl.QteVendue.GetValueOrDefault() * Math.Round(dtl.Prix.GetValueOrDefault() - (dtl.Prix.GetValueOrDefault() * (dtl.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                                    RENSATIX.Entites.Transaction.DuJour duJourMT = new RENSATIX.Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, montantAvant - montantApres, transactionEnCours.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                                    duJourMT.Insert2(commande);
                                }


                                // The change is credited to the logged-in user. ValeurModifie is
                                // taken before the price is overwritten, so it is new minus old
                                // unit price.
                                SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementPrix, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                                suivi.ValeurModifie = newPrix - (dtl.Prix == null ? 0 : dtl.Prix.Value);
                                suivi.Insert2(commande);
                            }

                            // Assigned only after the logs because they read the old price from
                            // dtl.Prix.
                            dtl.Prix = newPrix;

                            // Keeps the regular price in line with the redistributed one whenever
                            // they differ.
                            if (dtl.PrixRegulier != dtl.Prix) dtl.UpdatePrixRegulier(commande, newPrix);

                            dtl.UpdatePrix2(commande);
                        }
                        else
                        {
                            // Preview only: invoiced lines show their current price, other lines
                            // the computed one.
                            if (dtl.IdFacture > 0)
                            {
                                dtl.PrixModifiable = dtl.Prix.GetValueOrDefault();
                            }
                            else
                            {
                                dtl.PrixModifiable = newPrix;
                            }

                        }

                    
                }

                //Ajout des produits de prix geler à la toute fin de boucle car sinon il ce retrouve en premier lors modification des prix
                if (prixGeler)
                {
                    if (enregistrerPrix)
                    {
                        // Sums the saved line amounts with the same rounding as the journal: the
                        // discounted unit price is rounded to cents, then multiplied by quantity
                        // and rounded again. Lines with the adjustment product are excluded, and
                        // invoiced lines count at their unchanged price.
                        decimal totalActuel = lstdtls.FindAll(d => !((!d.IdProduit.HasValue ? 0 : d.IdProduit.Value) == param.IdProduitAjustementEnsembleProduit)).Sum(t => Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : 0) * Math.Round((t.Prix == null ? 0 : t.Prix.Value) - ((t.Prix == null ? 0 : t.Prix.Value) * (t.Escompte.HasValue ? t.Escompte.Value / 100 : 0)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
                        decimal ecart = prixActuel;
                        // Remainder that the adjustment line must carry. Example: target 180.00
                        // and repriced total 179.97 give 0.03; a total of 180.05 gives -0.05.
                        decimal nouvelEcart = Math.Round(ecart - totalActuel, 2, MidpointRounding.AwayFromZero);

                        RENSATIX.Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, param.IdProduitAjustementEnsembleProduit);

                        // A missing adjustment product is handled like a zero remainder, and an
                        // existing adjustment line is then reset in the else branch.
                        if (nouvelEcart != 0 && prod != null)
                        {
                            decimal ajustementPrix = Math.Abs(nouvelEcart);
                            decimal ecartQte = 1;

                            // The price stays positive and the sign goes on the quantity: -0.05
                            // becomes qty -1 at 0.05.
                            if (nouvelEcart < 0)
                            {
                                ecartQte = -1;
                            }

                            if (dtlPrixGeler == null)
                            {
                                // Line number, ensemble and group come from the first line, so the
                                // list must not be empty; First throws InvalidOperationException
                                // otherwise.
                                dtlPrixGeler = new Entites.Transaction.Detail(0, transactionEnCours.IdTransaction, null, lstdtls.First().Ligne);
                                dtlPrixGeler.Description = prod.Description;
                                dtlPrixGeler.QteVendue = ecartQte;
                                dtlPrixGeler.Prix = ajustementPrix;
                                dtlPrixGeler.IdProduit = param.IdProduitAjustementEnsembleProduit;
                                dtlPrixGeler.IdTransactionEnsemble = lstdtls[0].IdTransactionEnsemble;
                                dtlPrixGeler.IdGroupe = lstdtls[0].IdGroupe;
                                // Takes the id of the stock returned for the adjustment product.
                                dtlPrixGeler.IdStock = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParIdProduit(commande, prod.id).id;
                                dtlPrixGeler.IdUniteMesure = prod.uniteMesure;
                                // Inserted before the invoice link and the tracking rows, which
                                // refer to this line.
                                dtlPrixGeler.Insert2(commande);

                                if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission)
                                {
                                    // A new line had no amount before, so the whole line amount is
                                    // journaled, as a quantity change.
                                    decimal montantAvant = Math.Round(dtlPrixGeler.QteVendue.GetValueOrDefault() * Math.Round(dtlPrixGeler.Prix.GetValueOrDefault() - (dtlPrixGeler.Prix.GetValueOrDefault() * (dtlPrixGeler.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                                    RENSATIX.Entites.Transaction.DuJour duJourMT = new RENSATIX.Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, montantAvant, transactionEnCours.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                                    duJourMT.Insert2(commande);
                                }

                                Entites.Transaction.Facture fct = null;

                                //Si la transaction est une facture on ajoute le détail dans la facturation
                                 if(typeEnCours == TypeDeTransaction.facture || typeEnCours == TypeDeTransaction.factureDirecte)
                                {
                                    //Ajout d'un détail pour cet ajustement
                                    var param2 = new Parametre.Comptabilite(commande);

                                    // Runs only for invoice types, checked with typeEnCours rather
                                    // than transactionEnCours.TypeTransaction. The line is
                                    // attached to the transaction's invoice when one is found.
                                    fct = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParIdTransaction(commande, this.transactionEnCours.IdTransaction);

                                    if (fct != null)
                                        dtlPrixGeler.UpdateFacture2(commande, fct.IdFacture);

                                    // For a direct invoice the adjustment counts as shipped in
                                    // full, the same as the sold quantity.
                                    if (typeEnCours == TypeDeTransaction.factureDirecte)
                                    {
                                        dtlPrixGeler.QteExpedie = dtlPrixGeler.QteVendue;
                                        dtlPrixGeler.UpdateExpedie2(commande);
                                    }

                                }
                        

                                SuiviTransaction.Entete suiviTran;
                                SuiviTransaction.Detail suiviDetail;
                                // Without an invoice the header and detail are logged as a new
                                // line. With one, the header carries the invoice number and the
                                // detail is logged as a direct sale.
                                if (fct == null)
                                {
                                    suiviTran = new SuiviTransaction.Entete(commande, DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, this.transactionEnCours.IdSuccursale, false);
                                    suiviDetail = new SuiviTransaction.Detail(DateTime.Now, dtlPrixGeler.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, this.transactionEnCours.IdSuccursale, this.transactionEnCours.IdTransaction, commande);
                                }
                                else
                                {
                                    suiviTran = new SuiviTransaction.Entete(commande, DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, this.transactionEnCours.IdSuccursale, fct.Numero);
                                    suiviTran.Facture = fct.Numero;
                                    suiviDetail = new SuiviTransaction.Detail(DateTime.Now, dtlPrixGeler.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.venteDirecte, this.transactionEnCours.IdSuccursale, this.transactionEnCours.IdTransaction, commande);
                                }

                                // The header row is inserted before its detail row.
                                suiviTran.Insert2(commande);
                                suiviDetail.Insert2(commande);

                            }
                            else
                            {
                                // New line amount, using the discount already on the existing
                                // adjustment line.
                                decimal valeurTotal = Math.Round(ecartQte * Math.Round(ajustementPrix - (ajustementPrix * (dtlPrixGeler.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                                decimal oldTotal = Math.Round(dtlPrixGeler.QteVendue.GetValueOrDefault() * Math.Round(dtlPrixGeler.Prix.GetValueOrDefault() - (dtlPrixGeler.Prix.GetValueOrDefault() * (dtlPrixGeler.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                                // Only one journal row is written even when quantity and price
                                // both change; the quantity case takes precedence and the
                                // difference covers both. Example: qty 1 at 0.03 going to qty -1
                                // at 0.05 logs -0.08.
                                if (dtlPrixGeler.QteVendue.GetValueOrDefault() != ecartQte)
                                {
                                    if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission)
                                    {
                                        //Enregistrement du journal des changement de montant
                                        RENSATIX.Entites.Transaction.DuJour duJourMT = new RENSATIX.Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, valeurTotal - oldTotal, transactionEnCours.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                                        duJourMT.Insert2(commande);

                                    }
                                }
                                else if (ajustementPrix != dtlPrixGeler.Prix.GetValueOrDefault())
                                {
                                    if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission)
                                    {
                                        //Enregistrement du journal des changement de montant
                                        RENSATIX.Entites.Transaction.DuJour duJourMT = new RENSATIX.Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, valeurTotal - oldTotal, transactionEnCours.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                                        duJourMT.Insert2(commande);
                                    }
                                }

                                // Tracking rows, unlike the journal, are written separately, so a
                                // quantity change and a price change each get their own row.
                                if (dtlPrixGeler.QteVendue.GetValueOrDefault() != ecartQte)
                                {
                                    //On insert le changement de quantité pour le suivi de la transaction
                                    SuiviTransaction.Detail suiviQte = new SuiviTransaction.Detail(DateTime.Now, dtlPrixGeler.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte, this.transactionEnCours.IdSuccursale, this.transactionEnCours.IdTransaction, commande);
                                    suiviQte.ValeurModifie = ecartQte - (dtlPrixGeler.QteVendue == null ? 0 : dtlPrixGeler.QteVendue.Value);
                                    suiviQte.Insert2(commande);
                                }

                                if (ajustementPrix != dtlPrixGeler.Prix.GetValueOrDefault())
                                {
                                    //On insert le changement de prix pour le suivi de la transaction
                                    SuiviTransaction.Detail suiviPrix = new SuiviTransaction.Detail(DateTime.Now, dtlPrixGeler.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementPrix, this.transactionEnCours.IdSuccursale, this.transactionEnCours.IdTransaction, commande);
                                    suiviPrix.ValeurModifie = ajustementPrix - (dtlPrixGeler.Prix == null ? 0 : dtlPrixGeler.Prix.Value);
                                    suiviPrix.Insert2(commande);
                                }

                                // Cost is cleared on the adjustment line every time its values are
                                // rewritten.
                                dtlPrixGeler.Prix = ajustementPrix;
                                dtlPrixGeler.Cout = null;
                                dtlPrixGeler.QteVendue = ecartQte;
                                dtlPrixGeler.UpdateVendueCoutEtPrix2(commande);

                                // Keeps shipped equal to sold on direct invoices after the
                                // quantity may have changed sign.
                                if (typeEnCours == TypeDeTransaction.factureDirecte)
                                {
                                    dtlPrixGeler.QteExpedie = dtlPrixGeler.QteVendue;
                                    dtlPrixGeler.UpdateExpedie2(commande);
                                }
                            }
                        }
                        else
                        {
                            // No remainder is left, so an existing adjustment line is brought to
                            // zero instead of being deleted.
                            if (dtlPrixGeler != null)
                            {
                                //Je dois mettre à jour la diff
                                decimal qteOld = 0;

                                // qteOld is the new amount (0), so the journaled value is
                                // -oldTotal, which removes the old adjustment from the journal
                                // total.
                                decimal oldTotal = Math.Round(dtlPrixGeler.QteVendue.GetValueOrDefault() * Math.Round(dtlPrixGeler.Prix.GetValueOrDefault() - (dtlPrixGeler.Prix.GetValueOrDefault() * (dtlPrixGeler.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                                //Diminuer la valeur du montant afin que la journal des changement totale la baisse
                                if (dtlPrixGeler.QteVendue.GetValueOrDefault() != 1)
                                {
                                    // The quantity case takes precedence; the price case is logged
                                    // only when the quantity is already 1.
                                    if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission)
                                    {
                                        //Enregistrement du journal des changement de montant
                                        RENSATIX.Entites.Transaction.DuJour duJourMT = new RENSATIX.Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, qteOld - oldTotal, transactionEnCours.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                                        duJourMT.Insert2(commande);
                                    }
                                }
                                else
                                {
                                    // A price already at 0 is treated as no price change.
                                    if (0 != dtlPrixGeler.Prix.GetValueOrDefault())
                                    {
                                        if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission)
                                        {
                                            //Enregistrement du journal des changement de montant
                                            RENSATIX.Entites.Transaction.DuJour duJourMT = new RENSATIX.Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, qteOld - oldTotal, transactionEnCours.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                                            duJourMT.Insert2(commande);
                                        }
                                    }
                                }

                                // Quantity goes back to 1, so the change logged is 1 minus the old
                                // quantity.
                                if (dtlPrixGeler.QteVendue.GetValueOrDefault() != 1)
                                {
                                    //On insert le changement de quantité pour le suivi de la transaction
                                    SuiviTransaction.Detail suiviQte = new SuiviTransaction.Detail(DateTime.Now, dtlPrixGeler.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte, this.transactionEnCours.IdSuccursale, this.transactionEnCours.IdTransaction);
                                    suiviQte.ValeurModifie = 1 - (dtlPrixGeler.QteVendue == null ? 0 : dtlPrixGeler.QteVendue.Value);
                                    suiviQte.Insert2(commande);
                                }

                                // The price goes to nothing, logged as 0 minus the old price.
                                if (0 != dtlPrixGeler.Prix.GetValueOrDefault())
                                {
                                    //On insert le changement de prix pour le suivi de la transaction
                                    SuiviTransaction.Detail suiviPrix = new SuiviTransaction.Detail(DateTime.Now, dtlPrixGeler.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementPrix, this.transactionEnCours.IdSuccursale, this.transactionEnCours.IdTransaction);
                                    suiviPrix.ValeurModifie = 0 - (dtlPrixGeler.Prix == null ? 0 : dtlPrixGeler.Prix.Value);
                                    suiviPrix.Insert2(commande);
                                }

                                // The line stays in the transaction at quantity 1 with no price
                                // and no cost, so its amount is 0.
                                dtlPrixGeler.Prix = null;
                                dtlPrixGeler.Cout = null;
                                // Quantity is set to crm, which is 1.
                                dtlPrixGeler.QteVendue = crm;//Toujours mettre en positif lorsque pas de produit générique
                                dtlPrixGeler.UpdateVendueCoutEtPrix2(commande);
                            }
                        }


                    }

                    // Appended whether or not prices were saved or changed, so a line removed
                    // before the loop always comes back. Its line type is set to detail before it
                    // is added.
                    if (dtlPrixGeler != null)
                    {
                        dtlPrixGeler.TypeLigne = Transaction.Detail.TypeDeLigne.detail;
                        lstdtls.Add(dtlPrixGeler);
                    }

                }
            }

        }

    }
}
