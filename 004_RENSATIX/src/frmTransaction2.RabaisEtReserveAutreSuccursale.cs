/*
 * Works out a client's agreed price for a transaction line, and offers to reserve stock that the
 * selected branch lacks at other branches. ValiderRabaisClient loads the line's product and
 * category and the client's agreements for each. It drops agreements that are not yet in force or
 * have expired, turns each remaining set into a candidate price, and records the lower positive
 * candidate in the caller's dictionary. The two ReserverAutreSuccursale overloads run the same
 * logic. One reads through GetDatabase, the other through GetDatabase2 with the caller's
 * MySqlCommand. Both read transactionEnCours, cmbSuccursaleSelectionnee and detailEnCours, and may
 * replace the form's QteReserveParSucc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using GetDatabase = RENSATIX.Entites.GetDatabase;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using QTrans = RENSATIX.Entites.Transaction;
using Syncfusion.Windows.Forms.Grid;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using DevExpress.Xpo;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// The value stored in lstRabais is a unit price after the agreement applies, not a
        /// discount amount. Because lstRabais is a Dictionary, passing a detail that is already a
        /// key makes Add throw.
        /// </summary>
        private void ValiderRabaisClient(MySqlCommand commande, Transaction.Detail detail, Dictionary<Transaction.Detail, decimal> lstRabais)
        {
            Entites.Produit prod = null;
            Entites.Categories categorie = null;
            // The product is looked up only for a positive IdProduit. The category comes from the
            // cached LstCategories2 list, not from the database.
            if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0) prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detail.IdProduit.Value);
            if (prod != null) categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            // Without both a product and its category, the method returns and leaves lstRabais
            // untouched.
            if (prod == null || categorie == null) return;
            decimal rabaisMax = 0;
            decimal rabaisMaxProduit = 0;
            decimal rabaisMaxCategorie = 0;
            // Agreements are fetched for the client of transactionEnCours and this product id. The
            // two RemoveAll calls below keep agreements that are already in force, and expired
            // ones whose end date is today or later.
            List<EntentePrixClient.Client> lstEnteProd = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParProduit(commande, transactionEnCours.IdClient, prod.id);

            //Suppression des ententes non encore en vigueur.
            lstEnteProd.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
            //Suppression des ententes non valide.
            //Si l'entente est expirée, elle ne doit pas être prise compte seulement si la date de validité
            //n'est pas nul et que la date de validité n'est pas à la journée même.
            lstEnteProd.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
            // The product price is chosen in this order: a positive special price, then cascaded
            // discount rates, then the lowest price level named by an agreement. Only the first
            // branch that matches is used.
            if (lstEnteProd.Count > 0)
            {
                // A positive special price wins over every discount and price-level agreement for
                // the product; the min is taken over the agreements whose special price is
                // positive.
                if (lstEnteProd.Count(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0) > 0)
                    rabaisMaxProduit = lstEnteProd.FindAll(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0).Min(c => c.PrixSpecial.Value);
                else if (lstEnteProd.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                {
                    // The rates act as fractions of the price. Each level takes the largest rate
                    // across all agreements, so the three rates may come from different
                    // agreements. Example with Prix 100 and rates 0.10, 0.05, 0.02: 100 becomes
                    // 90.00, then 85.50, then 83.79.
                    decimal escompteMax1 = lstEnteProd.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                    // When the line has no price, the result is 0, which the final step treats as
                    // no product price.
                    decimal prixDetail = detail.Prix.HasValue ? detail.Prix.Value : 0;
                    rabaisMaxProduit = Math.Round(prixDetail - (prixDetail * escompteMax1), 2, MidpointRounding.AwayFromZero);
                    // A second rate is applied only if some agreement has a positive Escompte02,
                    // and a third only inside that case. A positive Escompte03 without a second
                    // rate is ignored.
                    if (lstEnteProd.Count(c => c.Escompte02.HasValue && c.Escompte02.Value > 0) > 0)
                    {
                        decimal escompteMax2 = lstEnteProd.FindAll(c => c.Escompte02.HasValue).Max(c => c.Escompte02.Value);
                        rabaisMaxProduit = Math.Round(rabaisMaxProduit - (rabaisMaxProduit * escompteMax2), 2, MidpointRounding.AwayFromZero);
                        if (lstEnteProd.Count(c => c.Escompte03.HasValue && c.Escompte03.Value > 0) > 0)
                        {
                            decimal escompteMax3 = lstEnteProd.FindAll(c => c.Escompte03.HasValue).Max(c => c.Escompte03.Value);
                            rabaisMaxProduit = Math.Round(rabaisMaxProduit - (rabaisMaxProduit * escompteMax3), 2, MidpointRounding.AwayFromZero);
                        }
                    }
                } else if (lstEnteProd.Count(c => c.TypePrix != EntentePrixClient.TypeDePrix.na) > 0)
                {
                    // Each slot holds the product's Prix1, Prix2 or Prix3 only if some agreement
                    // names that level, and zero slots are ignored. Example: agreements for prix2
                    // and prix3, with Prix2 12.50 and Prix3 11.00, give 11.00.
                    decimal[] prixTrois = new decimal[] { 0, 0, 0 };
                    if (lstEnteProd.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0)
                        prixTrois[0] = Convert.ToDecimal(prod.Prix1);
                    if (lstEnteProd.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0)
                        prixTrois[1] = Convert.ToDecimal(prod.Prix2);
                    if (lstEnteProd.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0)
                        prixTrois[2] = Convert.ToDecimal(prod.Prix3);
                    if (prixTrois.Count(p => p > 0) > 0)
                    {
                        decimal prixMin = prixTrois.ToList().FindAll(p => p > 0).Min(p => p);
                        if (prixMin > 0)
                            rabaisMaxProduit = prixMin;
                    }
                }
            }


            if (categorie != null)
            {
                // Category agreements for the same client. They go through the same date filters
                // as the product agreements, plus a manufacturer filter.
                List<EntentePrixClient.Categorie> lstEnteCat = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParCategorie(commande, transactionEnCours.IdClient, categorie.IdCategorie);

                //Suppression des ententes non encore en vigueur.
                lstEnteCat.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                //Suppression des ententes non valide.
                //Si l'entente est expirée, elle ne doit pas être prise compte seulement si la date de validité
                //n'est pas nul et que la date de validité n'est pas à la journée même.
                lstEnteCat.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                //Suppression des rabais non assigné au fabriquant du produit
                lstEnteCat.RemoveAll(ent => !string.IsNullOrWhiteSpace(ent.Fabricant) && ent.Fabricant != (prod.Fabricant == null ? string.Empty : prod.Fabricant));
                // First, agreements tied to another manufacturer are dropped. If any remaining
                // agreement names the product's own manufacturer, the generic ones without a
                // manufacturer are dropped too, so manufacturer-specific terms win.
                if (!string.IsNullOrWhiteSpace(prod.Fabricant) && lstEnteCat.Exists(c => c.Fabricant == prod.Fabricant))
                {
                    //Supprime tous les rabais n'ayant pas un fabriquant
                    lstEnteCat.RemoveAll(ent => ent.Fabricant != (prod.Fabricant == null ? string.Empty : prod.Fabricant));
                }

                if (lstEnteCat.Count > 0)
                {
                    // Category agreements have no special-price step, and their second and third
                    // rates are read from Escompte2 and Escompte3.
                    if (lstEnteCat.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                    {
                        {
                            // Same cascade as for the product: the largest rate at each level,
                            // rounded to cents away from zero after every step.
                            decimal escompteMax1 = lstEnteCat.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                            decimal prixDetail = detail.Prix.HasValue ? detail.Prix.Value : 0;
                            rabaisMaxCategorie = Math.Round(prixDetail - (prixDetail * escompteMax1), 2, MidpointRounding.AwayFromZero);
                            if (lstEnteCat.Count(c => c.Escompte2.HasValue && c.Escompte2.Value > 0) > 0)
                            {
                                decimal escompteMax2 = lstEnteCat.FindAll(c => c.Escompte2.HasValue).Max(c => c.Escompte2.Value);
                                rabaisMaxCategorie = Math.Round(rabaisMaxCategorie - (rabaisMaxCategorie * escompteMax2), 2, MidpointRounding.AwayFromZero);
                                if (lstEnteCat.Count(c => c.Escompte3.HasValue && c.Escompte3.Value > 0) > 0)
                                {
                                    decimal escompteMax3 = lstEnteCat.FindAll(c => c.Escompte3.HasValue).Max(c => c.Escompte3.Value);
                                    rabaisMaxCategorie = Math.Round(rabaisMaxCategorie - (rabaisMaxCategorie * escompteMax3), 2, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }
                    else if (lstEnteCat.Count(c => c.TypePrix != EntentePrixClient.TypeDePrix.na) > 0)
                    {
                        // Same price-level choice as for the product, driven by the category
                        // agreements but using this product's three prices.
                        decimal[] prixTrois = new decimal[] { 0, 0, 0 };
                        if (lstEnteCat.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix1) > 0)
                            prixTrois[0] = Convert.ToDecimal(prod.Prix1);
                        if (lstEnteCat.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix2) > 0)
                            prixTrois[1] = Convert.ToDecimal(prod.Prix2);
                        if (lstEnteCat.Count(c => c.TypePrix == EntentePrixClient.TypeDePrix.prix3) > 0)
                            prixTrois[2] = Convert.ToDecimal(prod.Prix3);
                        if (prixTrois.Count(p => p > 0) > 0)
                        {
                            decimal prixMin = prixTrois.ToList().FindAll(p => p > 0).Min(p => p);
                            if (prixMin > 0)
                                rabaisMaxCategorie = prixMin;
                        }
                    }
                }
            }
            // When both candidates are positive, the lower price wins. Example: product 83.79 and
            // category 85.00 give 83.79. Otherwise the product value is used if positive, else the
            // category value, which may be 0.
            if (rabaisMaxProduit > 0 && rabaisMaxCategorie > 0)
                rabaisMax = Math.Min(rabaisMaxProduit, rabaisMaxCategorie);
            else if (rabaisMaxProduit > 0)
                rabaisMax = rabaisMaxProduit;
            else
                rabaisMax = rabaisMaxCategorie;
            // A zero result adds nothing, so lines without an applicable agreement are absent from
            // lstRabais.
            if (rabaisMax > 0)
                lstRabais.Add(detail, rabaisMax);
        }

        /// <summary>
        /// Acts only when all of these hold: the category reserves the available quantity, more
        /// than one active non-warehouse branch exists, the requested quantity exceeds what is
        /// available, and a branch is chosen in the combo. Convert.ToInt32 of a null SelectedValue
        /// gives 0, which fails that last check.
        /// </summary>
        private void ReserverAutreSuccursale(Entites.Categories categorie, decimal qte, Entites.GetDatabase.StructInventaire inv, RENSATIX.Entites.Stock stck)
        {
            if (categorie.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible &&
                    Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1 &&
                (qte > inv.disponible && Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue) > 0))
            {
                // The branch starts as the transaction's branch and is replaced by the combo value
                // when that value is positive.
                int idSucc = transactionEnCours.IdSuccursale;
                // Example: qte 10 with 4 available leaves 6 missing.
                decimal qteMissante = qte - inv.disponible;
                if (cmbSuccursaleSelectionnee.SelectedValue != null && Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue) > 0)
                    idSucc = Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue);
                // These are the locations served by the chosen branch. Stock held there is counted
                // separately and is never reserved here.
                List<Entites.Succursale.EntrepotDesservi> lstEntrepotDesservi = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstEntrepotDesservi(idSucc, true);
                decimal totalEntrepotDesserviDispo = 0;
                Dictionary<int, Entites.GetDatabase.StructInventaire> dicSuccDispo = new Dictionary<int, Entites.GetDatabase.StructInventaire>();
                // Every active non-warehouse branch is queried for this stock item and keyed by
                // its number, so two branches sharing a number would make Add throw. Only branches
                // in the served list add to totalEntrepotDesserviDispo.
                foreach (var succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && !s.EstEntrepot))
                {
                    Entites.GetDatabase.StructInventaire invSucc = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, succ.numero, true);
                    dicSuccDispo.Add(succ.numero, invSucc);
                    if (lstEntrepotDesservi.Find(e => e.IdEntrepotDesservi == succ.numero) != null)
                        totalEntrepotDesserviDispo += invSucc.disponible;
                }

                // S'il y a une seule succursale avec du disponible, on peut réserver automatiquement
                if (dicSuccDispo.Values.Count(s => s.disponible > 0) == 1)
                {
                    // Exactly one branch has stock in this case, so First always finds it.
                    KeyValuePair<int, Entites.GetDatabase.StructInventaire> dispo = dicSuccDispo.First(s => s.Value.disponible > 0);
                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == dispo.Key);
                    // If the only branch with stock is a served location, the user is not asked
                    // and nothing is reserved.
                    if (lstEntrepotDesservi.Find(e => e.IdEntrepotDesservi == succ.numero) == null)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = string.Format("Would you like to reserve the missing quantity at the branch {0}?", succ.nom);
                        else
                            msg = string.Format("Désirez-vous réserver la quantité manquante à la succursale {0}?", succ.nom);
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            // QteReserveParSucc is replaced, not merged, and the reservation is
                            // capped at what the branch has. Example: 6 missing with 4 available
                            // reserves 4, and 3 missing reserves 3.
                            QteReserveParSucc = new Dictionary<int, decimal>();
                            if (qteMissante > dispo.Value.disponible)
                                QteReserveParSucc.Add(dispo.Key, dispo.Value.disponible);
                            else
                                QteReserveParSucc.Add(dispo.Key, qteMissante);
                        }
                    }
                }
                else if (dicSuccDispo.Values.Count(s => s.disponible > 0) > 1 && qteMissante > totalEntrepotDesserviDispo)
                {
                    // The user is asked only when several branches have stock and the missing
                    // quantity exceeds what the served locations hold together.
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Would you like to reserve the missing quantity at another branch?";
                    else
                        msg = "Désirez-vous réserver la quantité manquante dans une autre succursale?";
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        // The selection dialog receives the stock item, the missing quantity, the
                        // branch, and the current line's id, or 0 when no detail is being edited.
                        frmSelectionnerLocalisation frm = new frmSelectionnerLocalisation(
                            stck, qteMissante, idSucc, detailEnCours == null ? 0 : detailEnCours.IdLigneTransaction, 0,
                            frmSelectionnerLocalisation.AppelerPar.transactionReserveSuccursaleMultiple);
                        frm.ShowDialog();
                        // Closing the dialog with no selection leaves QteReserveParSucc as it was.
                        // Otherwise it is rebuilt without the served locations, and a branch
                        // selected twice would make Add throw.
                        if (frm.LstSelectionne != null && frm.LstSelectionne.Count > 0)
                        {
                            QteReserveParSucc = new Dictionary<int, decimal>();
                            foreach (var selected in frm.LstSelectionne)
                            {
                                if (lstEntrepotDesservi.Find(e => e.IdEntrepotDesservi == selected.IdSuccursale) == null)
                                    QteReserveParSucc.Add(selected.IdSuccursale, selected.Quantite);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same reservation rules as the overload above, but the served-location and inventory
        /// reads go through GetDatabase2 with the caller's command. Changes to one overload need to
        /// be mirrored in the other.
        /// </summary>
        private void ReserverAutreSuccursale(MySqlCommand commande, Entites.Categories categorie, decimal qte, Entites.GetDatabase.StructInventaire inv, RENSATIX.Entites.Stock stck)
        {
            if (categorie.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible &&
                    Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1 &&
                (qte > inv.disponible && Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue) > 0))
            {
                int idSucc = transactionEnCours.IdSuccursale;
                decimal qteMissante = qte - inv.disponible;
                if (cmbSuccursaleSelectionnee.SelectedValue != null && Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue) > 0)
                    idSucc = Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue);
                // Read through the caller's command, so it runs on the same connection as the rest
                // of the caller's work.
                List<Entites.Succursale.EntrepotDesservi> lstEntrepotDesservi = Singleton.GetInstance.GetDatabase2.GetSuccursale.GetLstEntrepotDesservi(commande, idSucc, true);
                decimal totalEntrepotDesserviDispo = 0;
                Dictionary<int, Entites.GetDatabase.StructInventaire> dicSuccDispo = new Dictionary<int, Entites.GetDatabase.StructInventaire>();
                foreach (var succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && !s.EstEntrepot))
                {
                    // Availability per branch comes from the same command, and the map is keyed by
                    // branch number as in the other overload.
                    Entites.GetDatabase.StructInventaire invSucc = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, stck.id, succ.numero, true);
                    dicSuccDispo.Add(succ.numero, invSucc);
                    if (lstEntrepotDesservi.Find(e => e.IdEntrepotDesservi == succ.numero) != null)
                        totalEntrepotDesserviDispo += invSucc.disponible;
                }

                // S'il y a une seule succursale avec du disponible, on peut réserver automatiquement
                if (dicSuccDispo.Values.Count(s => s.disponible > 0) == 1)
                {
                    // The single branch with positive availability. Its number is then matched
                    // against LstSuccursales to get the name shown to the user.
                    KeyValuePair<int, Entites.GetDatabase.StructInventaire> dispo = dicSuccDispo.First(s => s.Value.disponible > 0);
                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == dispo.Key);
                    if (lstEntrepotDesservi.Find(e => e.IdEntrepotDesservi == succ.numero) == null)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = string.Format("Would you like to reserve the missing quantity at the branch {0}?", succ.nom);
                        else
                            msg = string.Format("Désirez-vous réserver la quantité manquante à la succursale {0}?", succ.nom);
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            // The new dictionary replaces any earlier per-branch reservation, and
                            // the amount is capped at the branch's availability.
                            QteReserveParSucc = new Dictionary<int, decimal>();
                            if (qteMissante > dispo.Value.disponible)
                                QteReserveParSucc.Add(dispo.Key, dispo.Value.disponible);
                            else
                                QteReserveParSucc.Add(dispo.Key, qteMissante);
                        }
                    }
                }
                else if (dicSuccDispo.Values.Count(s => s.disponible > 0) > 1 && qteMissante > totalEntrepotDesserviDispo)
                {
                    // Reached only when more than one branch has stock and the served locations
                    // cannot cover the missing quantity.
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Would you like to reserve the missing quantity at another branch?";
                    else
                        msg = "Désirez-vous réserver la quantité manquante dans une autre succursale?";
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        frmSelectionnerLocalisation frm = new frmSelectionnerLocalisation(
                            stck, qteMissante, idSucc, detailEnCours == null ? 0 : detailEnCours.IdLigneTransaction, 0,
                            frmSelectionnerLocalisation.AppelerPar.transactionReserveSuccursaleMultiple);
                        frm.ShowDialog();
                        // Selected served locations are skipped, so QteReserveParSucc may end up
                        // empty even though the user chose rows.
                        if (frm.LstSelectionne != null && frm.LstSelectionne.Count > 0)
                        {
                            QteReserveParSucc = new Dictionary<int, decimal>();
                            foreach (var selected in frm.LstSelectionne)
                            {
                                if (lstEntrepotDesservi.Find(e => e.IdEntrepotDesservi == selected.IdSuccursale) == null)
                                    QteReserveParSucc.Add(selected.IdSuccursale, selected.Quantite);
                            }
                        }
                    }
                }
            }
        }
    }
}
