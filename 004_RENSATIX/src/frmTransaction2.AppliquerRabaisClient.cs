/*
 * Recalculates a transaction line's price or discount from the current client's pricing
 * agreements. The product is read through the given command and its category comes from the
 * in-memory category list. Product agreements and category agreements each give a candidate: a
 * special price, a discount chain applied to the line's current price, or the lowest of the
 * selected price tiers. The cheaper candidate wins. The line is then saved and a price-change
 * tracking row is inserted, both on the same command, so both writes use whatever connection or
 * transaction the caller set on it.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;
using ControlesRensatix;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Leaves the line untouched when it has no positive product id, when the product is not
        /// found, or when the product's category is not in the cached list.
        /// </summary>
        private void AppliquerRabaisClient(MySqlCommand commande, Transaction.Detail detail)
        {
            // dtl converts the stored discount between percentage and fraction, and ebt is the
            // limit below which a discount is treated as a fraction.
            int dtl = 100;
            int ebt = 1;

            // rabaisClientAppliquer records that at least one agreement survived filtering, which
            // triggers the save. prixProduitAupSpecifAppliquer marks that a discount chain
            // produced the price, which skips the division by dtl before saving.
            bool rabaisClientAppliquer = false,
                prixProduitAupSpecifAppliquer = false;
            Produit produit = null;
            Categories categorie = null;

            if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0) produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detail.IdProduit.Value);
            if (produit != null) categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            if (produit == null || categorie == null) return;


            decimal prixApresRabaisClient = 0,

                prixProduit = 0,
                escProduit = 0,

                prixCategorie = 0,
                escCategorie = 0;

            List<EntentePrixClient.Client> prodEnts = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParProduit(commande, transactionEnCours.IdClient, produit.id);
            // Agreements that start after today are dropped. Expired-flagged ones are dropped only
            // when their end date is before today, so an agreement ending today still applies.
            prodEnts.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
            prodEnts.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);

            if (prodEnts.Count > 0)
            {
                // Priority order is a positive special price (the lowest wins), then a discount
                // chain, then a price tier. Only the first kind that matches is used.
                rabaisClientAppliquer = true;

                //PARTIE 1
                if (prodEnts.Count(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0) > 0) prixProduit = prodEnts.FindAll(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0).Min(c => c.PrixSpecial.Value);
                else if (prodEnts.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                {
                    // The largest first discount is applied as a fraction of the line's current
                    // price, so Prix 100 with Escompte 0.10 gives 90.00.
                    escProduit = prodEnts.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);

                    decimal prixApresModification = detail.Prix ?? 0;
                    prixProduitAupSpecifAppliquer = true;

                    prixProduit = Math.Round(prixApresModification - prixApresModification * escProduit, 2, MidpointRounding.AwayFromZero);

                    // Second and third discounts compound on the already reduced price, each
                    // rounded to cents. For example, 90.00 less 0.05 gives 85.50, then less 0.02
                    // gives 83.79.
                    if (prodEnts.Count(c => c.Escompte02.HasValue && c.Escompte02.Value > 0) > 0)
                    {
                        decimal vt2 = prodEnts.FindAll(c => c.Escompte02.HasValue).Max(c => c.Escompte02.Value);
                        prixProduit = Math.Round(prixProduit - prixProduit * vt2, 2, MidpointRounding.AwayFromZero);

                        if (prodEnts.Count(c => c.Escompte03.HasValue && c.Escompte03.Value > 0) > 0)
                        {
                            decimal vt3 = prodEnts.FindAll(c => c.Escompte03.HasValue).Max(c => c.Escompte03.Value);
                            prixProduit = Math.Round(prixProduit - prixProduit * vt3, 2, MidpointRounding.AwayFromZero);
                        }

                        // Clearing escProduit makes the final step set the compounded price,
                        // instead of storing a single discount on the line.
                        escProduit = 0;
                    }
                }
                else if (prodEnts.Count(c => c.TypePrix != default(EntentePrixClient.TypeDePrix)) > 0)
                {
                    // A slot holds a tier price only when some agreement selects that tier.
                    // Unselected tiers stay zero and are ignored when the lowest price is taken.
                    decimal[] prix_produit = new decimal[3];

                    if (prodEnts.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0) prix_produit[0] = Convert.ToDecimal(produit.Prix1);
                    if (prodEnts.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0) prix_produit[1] = Convert.ToDecimal(produit.Prix2);
                    if (prodEnts.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0) prix_produit[2] = Convert.ToDecimal(produit.Prix3);

                    if (prix_produit.Count(p => p > 0) > 0)
                    {
                        decimal currPrix = prix_produit.ToList().FindAll(p => p > 0).Min(p => p);
                        if (currPrix > decimal.Zero) prixProduit = currPrix;
                    }
                }
            }

            if (categorie != null)
            {
                List<EntentePrixClient.Categorie> catEnts = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParCategorie(commande, transactionEnCours.IdClient, categorie.IdCategorie);
                catEnts.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                catEnts.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);

                // Category agreements tied to a different manufacturer are dropped, while
                // agreements with no manufacturer stay.
                catEnts.RemoveAll(ent => !string.IsNullOrWhiteSpace(ent.Fabricant) && ent.Fabricant != (produit.Fabricant ?? string.Empty));

                // When some agreement names the product's own manufacturer, only those agreements
                // remain, so a manufacturer-specific agreement overrides generic ones.
                if (!string.IsNullOrWhiteSpace(produit.Fabricant) && catEnts.Exists(c => c.Fabricant == produit.Fabricant))
                {
                    catEnts.RemoveAll(ent => ent.Fabricant != (produit.Fabricant ?? string.Empty));
                }

                if (catEnts.Count > 0)
                {
                    rabaisClientAppliquer = true;

                    //PARTIE 2
                    if (catEnts.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                    {
                        // Uses the same discount chain as the product branch, but with the
                        // category's discount fields. escCategorie is likewise cleared once a
                        // second discount compounds.
                        escCategorie = catEnts.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);

                        decimal prixApresModification = detail.Prix ?? 0;
                        prixProduitAupSpecifAppliquer = true;

                        prixCategorie = Math.Round(prixApresModification - prixApresModification * escCategorie, 2, MidpointRounding.AwayFromZero);

                        if (catEnts.Count(c => c.Escompte2.HasValue && c.Escompte2.Value > 0) > 0)
                        {
                            decimal vt2 = catEnts.FindAll(c => c.Escompte2.HasValue).Max(c => c.Escompte2.Value);
                            prixCategorie = Math.Round(prixCategorie - prixCategorie * vt2, 2, MidpointRounding.AwayFromZero);

                            if (catEnts.Count(c => c.Escompte3.HasValue && c.Escompte3.Value > 0) > 0)
                            {
                                decimal vt3 = catEnts.FindAll(c => c.Escompte3.HasValue).Max(c => c.Escompte3.Value);
                                prixCategorie = Math.Round(prixCategorie - prixCategorie * vt3, 2, MidpointRounding.AwayFromZero);
                            }

                            escCategorie = 0;
                        }
                    }
                    else if (catEnts.Count(c => c.TypePrix != default(EntentePrixClient.TypeDePrix)) > 0)
                    {
                        // Tier selection works as in the product branch: the lowest positive tier
                        // price chosen by any category agreement becomes the candidate.
                        decimal[] prix_produit = new decimal[3];

                        if (catEnts.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0) prix_produit[0] = Convert.ToDecimal(produit.Prix1);
                        if (catEnts.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0) prix_produit[1] = Convert.ToDecimal(produit.Prix2);
                        if (catEnts.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0) prix_produit[2] = Convert.ToDecimal(produit.Prix3);

                        if (prix_produit.Count(p => p > 0) > 0)
                        {
                            decimal currPrix = prix_produit.ToList().FindAll(p => p > 0).Min(p => p);
                            if (currPrix > decimal.Zero) prixCategorie = currPrix;
                        }
                    }
                }
            }

            //CONDITION FINAL
            if (prixProduit > 0 && prixCategorie > 0)
            {
                // The lower candidate wins, and on a tie the category candidate is used. A lone
                // first-level discount is stored as the line's discount rather than replacing its
                // price. Without a category candidate, the product candidate is used; otherwise
                // the category values are used, which may be zero.
                if (prixProduit < prixCategorie)
                {
                    if (escProduit > 0) detail.Escompte = escProduit;
                    else prixApresRabaisClient = prixProduit;
                }
                else
                {
                    if (escCategorie > 0) detail.Escompte = escCategorie;
                    else prixApresRabaisClient = prixCategorie;
                }

            }
            else if (prixProduit > 0 && escProduit > 0) detail.Escompte = escProduit;
            else if (prixProduit > 0) prixApresRabaisClient = prixProduit;

            else if (escCategorie > 0) detail.Escompte = escCategorie;
            else prixApresRabaisClient = prixCategorie;

            //PARTIE 3: APPLIQUER
            if (prixApresRabaisClient > 0) detail.Prix = prixApresRabaisClient;

            // The price is replaced only when a positive candidate price was chosen. The save and
            // the tracking row still happen whenever any agreement applied, even if no candidate
            // came out positive.
            if (rabaisClientAppliquer)
            {
                // A discount already on the line that did not come from a discount chain is
                // divided by 100 before saving, so 10 becomes 0.10.
                if (detail.Escompte > 0 && !prixProduitAupSpecifAppliquer)
                {
                    detail.Escompte = (detail.Escompte / dtl);
                }

                // Persists the price and discount, then records a price-change entry with the
                // current time, the current user and the transaction's branch.
                detail.UpdatePrixEtEscompte(commande);
                SuiviTransaction.Detail sts = new SuiviTransaction.Detail(DateTime.Now, detail.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementPrix, transactionEnCours.IdSuccursale, detail.IdTransaction);
                sts.Insert2(commande);

                // After saving, a discount below 1 is scaled back by 100 in memory. A saved 0.10
                // reads 10 again, and a single agreement discount of 0.15 reads 15.
                if (detail.Escompte > 0 && detail.Escompte < ebt) detail.Escompte = (detail.Escompte * dtl);
            }
        }
    }
}
