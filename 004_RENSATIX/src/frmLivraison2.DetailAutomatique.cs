/*
 * Builds the proposed delivery rows for one transaction line, appends them to the caller's list,
 * and then trims rows that ask more than their stock location can give. For products that honour
 * reservations, each priority of the line becomes rows. Inventory reservations are drawn first
 * from the locations the line's receipts went to, then from a lone non-order location of the
 * priority's succursale. Order reservations go to that succursale's on-order location. For
 * products that ignore reservations, the quantity comes from one stock location when one can be
 * chosen, and the rest is spread over on-order quantities of succursales. OutilConception switches
 * the target quantity from sold minus shipped to QteALiv, and missing on-order stock rows are
 * created and saved along the way.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Adds rows to lstAAjouter and may raise, lower or remove rows already in it. It reads dtl
        /// for the stock, line and supplier data, and reads vmDtl only for OutilConception and
        /// QteALiv. Several paths cast vmDtl.QteALiv to decimal, so they expect it to have a value
        /// whenever OutilConception is true.
        /// </summary>
        private void GetDetailAutomatique(Detail dtl, VmLivraison vmDtl, ref List<VmLivraison> lstAAjouter)
        {
          // The product decides the path: IgnorerReserve false uses the line's stored priorities,
          // true uses the reserve succursale and the stock locations directly.
          var produit  = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);

            if (produit.IgnorerReserve == false)
            {
                // Each priority carries the succursale, the quantity and whether that quantity is
                // reserved on inventory or on order.
                var priorite = Entites.Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteGroupe(dtl.IdLigneTransaction, null);

                // This total is shared by every inventory priority and is reduced as rows are
                // made, so what one priority uses up is not left for the priorities after it.
                var QteReserveInventaire = priorite.FindAll(x => x.QteReserveSur == Entites.Transaction.Priorite.ReserveSur.inventaire).Sum(x => x.Quantite);

                var QteReserveCommande = priorite.FindAll(x => x.QteReserveSur == Entites.Transaction.Priorite.ReserveSur.commande).Sum(x => x.Quantite);
                // With OutilConception, a reservation split between inventory and order that adds
                // up to more than QteALiv yields no rows at all. For example, inventory 5 and
                // order 3 against QteALiv 6 gives 8 > 6 and returns. The return also skips the
                // trimming pass at the end of the method.
                if (vmDtl.OutilConception && vmDtl.QteALiv != null)
                {
                    if ((QteReserveInventaire > 0 && QteReserveCommande > 0) && (QteReserveInventaire + QteReserveCommande) > vmDtl.QteALiv)
                    {
                        return;
                    }
                }
                 
                // Priorities are handled in the order GetPrioriteGroupe returns them, and each one
                // adds zero or more rows.
                foreach (var prio in priorite)
                {
                    switch (prio.QteReserveSur)
                    {
                        case Entites.Transaction.Priorite.ReserveSur.inventaire:

                            var locAEviter = new List<int>();

                            // Only lines that belong to an order look at receipts, so the stock
                            // goes back out of the locations where this line's goods were
                            // received.
                            if (dtl.FaitPartieDuneCommande())
                            {
                                var receptionsLoc = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetLstReceptionLocPourLivraisonParIdLigneTransac(dtl.IdLigneTransaction);
                                foreach (var reception in receptionsLoc)
                                {
                                    // A receipt counts only if its location holds this stock, the
                                    // quantity there is positive, and the location belongs to the
                                    // succursale of the current priority.
                                    var locStck = Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock(reception.IdLocalisation, dtl.IdStock.Value);
                                    if (locStck == null) continue;

                                    if (locStck.quantite <= 0) continue;
                                    if (locStck.idSuccursale != prio.IdSuccursale) continue;

                                    if (vmDtl.OutilConception)
                                    {

                                        // The row quantity is the smaller of the received quantity
                                        // and what the location holds now, then capped by QteALiv.
                                        // For example, received 8, on hand 5 and QteALiv 4 gives
                                        // 5, then 4.
                                        decimal QteReserverParLigne;
                                        if (Convert.ToDecimal(reception.Quantite) > locStck.quantite)
                                            QteReserverParLigne = Convert.ToDecimal(locStck.quantite);
                                        else
                                            QteReserverParLigne = Convert.ToDecimal(reception.Quantite);
                                        if (vmDtl.QteALiv <= QteReserverParLigne)
                                        {
                                            QteReserverParLigne = (decimal)vmDtl.QteALiv;
                                        }

                                        // When the location could give more than is still
                                        // reserved, the row takes only the rest of the reservation
                                        // and the reservation drops to zero. For example, reserve
                                        // 3 and location 5 gives a row of 3.
                                        if (QteReserverParLigne > QteReserveInventaire)
                                        {
                                            // Every row in this method is built with empty texts,
                                            // two null decimals, DateTime(1,1,1)
                                            // (DateTime.MinValue), detail type and no breakdown.
                                            // Only the stock location, quantity, location name and
                                            // succursale differ between builders.
                                            lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteReserveInventaire), Localisation.GetLocalisationNomParId(locStck.idLocalisation), string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                            QteReserveInventaire = 0;
                                        }
                                        else
                                        {
                                            // Otherwise the row takes the whole per-location
                                            // quantity and the reservation goes down by it. For
                                            // example, reserve 10 and location 4 gives a row of 4,
                                            // with 6 left for the next receipt.
                                            lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteReserverParLigne), Localisation.GetLocalisationNomParId(locStck.idLocalisation), string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                            QteReserveInventaire -= QteReserverParLigne;
                                        }
                                    }
                                    else
                                    {
                                        // Same split as above, except there is no QteALiv cap,
                                        // because without OutilConception the target is the
                                        // reserved quantity alone.
                                        decimal QteReserverParLigne;
                                        if (Convert.ToDecimal(reception.Quantite) > locStck.quantite)
                                            QteReserverParLigne = Convert.ToDecimal(locStck.quantite);
                                        else
                                            QteReserverParLigne = Convert.ToDecimal(reception.Quantite);

                                        if (QteReserverParLigne > QteReserveInventaire)
                                        {
                                            lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteReserveInventaire), Localisation.GetLocalisationNomParId(locStck.idLocalisation), string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                            QteReserveInventaire = 0;
                                        }
                                        else
                                        {
                                            lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteReserverParLigne), Localisation.GetLocalisationNomParId(locStck.idLocalisation), string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                            QteReserveInventaire -= QteReserverParLigne;
                                        }
                                    }
                                    locAEviter.Add(locStck.idLocalisation);
                                    // Once the inventory reservation is used up, the other
                                    // receipts are not examined.
                                    if (QteReserveInventaire <= 0) break;
                                }
                            }
                            // Any inventory reservation left after the receipts, or all of it for
                            // lines not part of an order, is taken from the succursale's non-order
                            // locations.
                            if (QteReserveInventaire > 0)
                            {
                                var lstLocStck = Entites.LocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommande(dtl.IdStock.Value, prio.IdSuccursale, true);

                                // The remainder is placed only when exactly one location
                                // qualifies. With none or with several, no row is added here and
                                // the remainder stays unplaced.
                                if (lstLocStck.Count == 1)
                                {

                                    if (vmDtl.OutilConception)
                                    {
                                        // QtR is the smaller of the remaining reservation and the
                                        // location's quantity, and the reservation is reduced by
                                        // what QtR takes.
                                        decimal QtR = 0;
                                        if (QteReserveInventaire > Convert.ToDecimal(lstLocStck[0].quantite))
                                        {
                                            QtR = Convert.ToDecimal(lstLocStck[0].quantite);
                                            QteReserveInventaire -= Convert.ToDecimal(lstLocStck[0].quantite);
                                        }
                                        else
                                        {
                                            QtR = QteReserveInventaire;
                                            QteReserveInventaire = 0;
                                        }

                                        // Capping QtR to QteALiv gives the excess back to the
                                        // reservation. For example, reserve 10 and location 6
                                        // gives QtR 6 and reserve 4. QteALiv 4 then makes the
                                        // reserve 6 and QtR 4.
                                        if (vmDtl.QteALiv <= QtR)
                                        {
                                            QteReserveInventaire += QtR - (decimal)vmDtl.QteALiv;
                                            QtR = (decimal)vmDtl.QteALiv;
                                        }

                                        // The same location may already hold a row of this line
                                        // from the receipt loop. The quantity is added to that row
                                        // so the location appears once.
                                        var exite = lstAAjouter.Find(q => q.IdLocStock == lstLocStck[0].Id && q.IdLigneTransaction == dtl.IdLigneTransaction);

                                        if (exite != null)
                                            exite.QteALiv += Convert.ToDecimal(QtR);
                                        else
                                            lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, lstLocStck[0].Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QtR), lstLocStck[0].nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                    }
                                    else
                                    {

                                        // Same as the branch above without the QteALiv cap.
                                        decimal QtR = 0;
                                        if (QteReserveInventaire > Convert.ToDecimal(lstLocStck[0].quantite))
                                        {
                                            QtR = Convert.ToDecimal(lstLocStck[0].quantite);
                                            QteReserveInventaire -= Convert.ToDecimal(lstLocStck[0].quantite);
                                        }
                                        else
                                        {
                                            QtR = QteReserveInventaire;
                                            QteReserveInventaire = 0;
                                        }

                                        var exite = lstAAjouter.Find(q => q.IdLocStock == lstLocStck[0].Id && q.IdLigneTransaction == dtl.IdLigneTransaction);

                                        if (exite != null)
                                            exite.QteALiv += Convert.ToDecimal(QtR);
                                        else
                                            lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, lstLocStck[0].Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QtR), lstLocStck[0].nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                    }
                                }
                            }
                            break;

                        // An order reservation is always placed on the single on-order location of
                        // the priority's succursale, whatever its current quantity.
                        case Entites.Transaction.Priorite.ReserveSur.commande:

                            // The on-order location of the priority's succursale, looked up by
                            // type.
                            var locCommande = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, prio.IdSuccursale);

                            var loc = Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock(locCommande.Id, dtl.IdStock.Value);
                            // When the stock has no row at that on-order location yet, a
                            // zero-quantity row is created and saved, so the delivery row has a
                            // stock location to refer to. This writes to the database even if the
                            // rows are discarded later.
                            if (loc == null)
                            {
                                loc = new LocalisationStock(dtl.IdStock.Value, locCommande.Id, 0);

                                LocalisationStock.Enregistrer(loc, locCommande.IdSuccursale);
                            }

                            if (vmDtl.OutilConception)
                            {
                                // With OutilConception the row takes the smaller of QteALiv and
                                // the priority's quantity. For example, QteALiv 2 against 5 on
                                // order gives 2.
                                decimal QteReserverParLigne = 0;
                                if (vmDtl.QteALiv <= prio.Quantite)
                                {
                                    QteReserverParLigne = (decimal)vmDtl.QteALiv;
                                }
                                else
                                {
                                    QteReserverParLigne = prio.Quantite;
                                }

                                lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, loc.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), QteReserverParLigne, locCommande.Nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
                            }
                            else
                            {
                                // Without OutilConception the full order quantity of the priority
                                // becomes the row.
                                lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, loc.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), prio.Quantite, locCommande.Nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), prio.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
                            }

                            break;

                        default:
                            break;
                    }
                }
            }
            else
            {
                // The reserve succursale for the line, which may be null or carry succursale 0.
                // Both of these mean no succursale filter below.
                var reserve = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetSuccursaleReserve(dtl.IdLigneTransaction);
                // Every non-order stock location for this stock, across all succursales.
                var locStck = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(dtl.IdStock.Value, true);
                
                // Locations in other succursales are removed from the list. A location whose
                // Localisation lookup returns null is kept. Ids are gathered first and removed
                // afterwards, because removing from a List while a foreach walks it throws.
                if (reserve != null && reserve.IdSuccursale != 0)
                {
                    var idAeviter = new List<int>();
                    foreach (var loc in locStck)
                    {
                        var state = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(loc.idLocalisation);
                        if (state == null)
                        {
                            continue;
                        }
                        if (state.IdSuccursale != reserve.IdSuccursale)
                        {
                            idAeviter.Add(loc.Id);
                        }
   
                    }

                    foreach (var id in idAeviter)
                        locStck.RemoveAll(x => x.Id == id);
                }

                // Exactly one usable location: take what it can give, then look for the shortfall
                // in on-order quantities.
                if (locStck.Count == 1)
                {


                    // Gives the succursale stamped on the row from this location.
                    var loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStck[0].idLocalisation);
                    

                    if (vmDtl.OutilConception)
                    {
                        // QteR is the smaller of QteALiv and the location's quantity, and
                        // resteAlivr is the shortfall. For example, QteALiv 10 and location 7
                        // gives a row of 7 and a shortfall of 3.
                        decimal QteR = 0;
                        decimal resteAlivr = (decimal)vmDtl.QteALiv;
                        if (vmDtl.QteALiv <= Convert.ToDecimal(locStck[0].quantite))
                        {
                            QteR = (decimal)vmDtl.QteALiv;
                            resteAlivr = 0;
                        }
                        else
                        {

                            QteR = Convert.ToDecimal(locStck[0].quantite);
                            resteAlivr -= Convert.ToDecimal(locStck[0].quantite);
                        }

                        lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck[0].Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locStck[0].nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                        // The shortfall goes to on-order stock. With a reserve, only the reserve
                        // succursale is searched. Without one, every succursale except the
                        // location's own is searched.
                        if (resteAlivr > 0)
                        {
                            List<Entites.Succursale> succ =null;
                            if (reserve != null)
                                succ = Singleton.GetInstance.LstSuccursales.FindAll(x=> x.numero == reserve.IdSuccursale);
                            else
                                succ = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero != loc.IdSuccursale);

                            foreach (var succursale in succ)
                            {
                                // Succursales whose inventory shows nothing positive on order for
                                // this stock are skipped.
                                var invSucc = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, succursale.numero);
                                if (invSucc.encommande <= 0) continue;

                                QteR = 0;

                                // Each succursale gives at most its on-order quantity. For
                                // example, a shortfall of 3 against 2 on order gives a row of 2
                                // and leaves 1 for the next succursale.
                                if (resteAlivr > invSucc.encommande)
                                {
                                    QteR = invSucc.encommande;
                                    resteAlivr -= invSucc.encommande;
                                }
                                else
                                {
                                    QteR = resteAlivr;                                 
                                }

                                // The row is placed on that succursale's on-order location, and a
                                // zero-quantity stock row is created and saved there if it is
                                // missing.
                                var locCommande = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, succursale.numero);

                                var locStckCmde = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(locCommande.Id, dtl.IdStock.Value);
                                if (locStckCmde == null)
                                {
                                    locStckCmde = new LocalisationStock(dtl.IdStock.Value, locCommande.Id, 0);

                                    LocalisationStock.Enregistrer(locStckCmde, locCommande.IdSuccursale);
                                }

                                lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStckCmde.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locCommande.Nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), succursale.numero, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                // The search stops once the shortfall is covered. Otherwise it
                                // goes on to the next succursale.
                                if (resteAlivr <= 0) break;
                            }
                        }
                    }
                    else
                    {
                        // Without OutilConception the target is sold minus shipped, with nulls
                        // read as zero. resteAlivr sizes the row, and resteAlivr2 carries the
                        // shortfall into the on-order search.
                        decimal QteR = 0;
                        decimal resteAlivr = (dtl.QteVendue == null ? decimal.Zero : dtl.QteVendue.Value) - (dtl.QteExpedie == null ? decimal.Zero : dtl.QteExpedie.Value);
                        decimal resteAlivr2 = (dtl.QteVendue == null ? decimal.Zero : dtl.QteVendue.Value)- (dtl.QteExpedie == null ? decimal.Zero : dtl.QteExpedie.Value);

                        // For example, sold 12 and shipped 2 give 10. A location holding 7 gives a
                        // row of 7 and leaves resteAlivr2 at 3.
                        if (resteAlivr > Convert.ToDecimal(locStck[0].quantite))
                        {
                            QteR = Convert.ToDecimal(locStck[0].quantite);
                            resteAlivr2 -= Convert.ToDecimal(locStck[0].quantite);
                        }
                        else
                        {
                            QteR = resteAlivr;
                            resteAlivr2 = 0;
                        }

                        lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck[0].Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locStck[0].nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                        // The shortfall is spread over on-order quantities with the same
                        // succursale choice and per-succursale cap as in the OutilConception
                        // branch.
                        if (resteAlivr2 > 0)
                        {
                            List<Entites.Succursale> succ = null;
                            if (reserve != null)
                                succ = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero == reserve.IdSuccursale);
                            else
                                succ = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero != loc.IdSuccursale);

                            foreach (var succursale in succ)
                            {
                                var invSucc = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, succursale.numero);
                                // Succursales with nothing positive on order for this stock are
                                // skipped.
                                if (invSucc.encommande <= 0) continue;

                                QteR = 0;

                                // A row takes at most the succursale's on-order quantity, and the
                                // rest carries to the next succursale.
                                if (resteAlivr2 > invSucc.encommande)
                                {
                                    QteR = invSucc.encommande;
                                    resteAlivr2 -= invSucc.encommande;
                                }
                                else
                                {
                                    QteR = resteAlivr2;
                                }

                                // The on-order location of that succursale, given a zero-quantity
                                // stock row first if it has none.
                                var locCommande = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, succursale.numero);

                                var locStckCmde = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(locCommande.Id, dtl.IdStock.Value);
                                if (locStckCmde == null)
                                {
                                    locStckCmde = new LocalisationStock(dtl.IdStock.Value, locCommande.Id, 0);

                                    LocalisationStock.Enregistrer(locStckCmde, locCommande.IdSuccursale);
                                }

                                lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStckCmde.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locCommande.Nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), succursale.numero, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                // Stops once the shortfall reaches zero.
                                if (resteAlivr2 <= 0) break;
                            }

                           
                        }
                    }
                }
                else if (locStck.Count == 0)
                {
                    // With no usable stock location, the whole target goes to on-order stock: sold
                    // minus shipped, or QteALiv with OutilConception.
                    decimal QteR = 0;
                    decimal resteAlivr = (dtl.QteVendue == null ? decimal.Zero : dtl.QteVendue.Value) - (dtl.QteExpedie == null ? decimal.Zero : dtl.QteExpedie.Value);
                    if (vmDtl.OutilConception)
                    {
                        resteAlivr = (decimal)vmDtl.QteALiv;                       
                    }
                   

                    // Without a reserve, every succursale except idSuccursale is searched. With
                    // one, only the reserve succursale is searched.
                    List<Entites.Succursale> succ = null;
                    if (reserve != null)
                        succ = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero == reserve.IdSuccursale);
                    else
                        succ = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero != idSuccursale);

                    foreach (var succursale in succ)
                    {
                        // The inventory of this stock in the current succursale supplies the
                        // on-order quantity that bounds the row.
                        var invSucc = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, succursale.numero);
                        if (invSucc.encommande <= 0) continue;

                        // The row takes the smaller of the remaining target and that succursale's
                        // on-order quantity.
                        if (resteAlivr > invSucc.encommande)
                        {
                            QteR = invSucc.encommande;
                            resteAlivr -= invSucc.encommande;
                        }
                        else
                        {
                            QteR = resteAlivr;
                        }

                        // Rows are placed on the succursale's on-order location, which gets a
                        // saved zero-quantity stock row if it has none.
                        var locCommande = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, succursale.numero);

                        var locStckCmde = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(locCommande.Id, dtl.IdStock.Value);
                        if (locStckCmde == null)
                        {
                            locStckCmde = new LocalisationStock(dtl.IdStock.Value, locCommande.Id, 0);

                            LocalisationStock.Enregistrer(locStckCmde, locCommande.IdSuccursale);
                        }

                        lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStckCmde.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locCommande.Nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), succursale.numero, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                        // Stops once the target is covered.
                        if (resteAlivr <= 0) break;
                    }



                }
                else if (locStck.Count > 1 && idSuccursale > 0)
                {

                    // With several locations, only those in idSuccursale are considered, and only
                    // when that succursale has exactly one of them. Other cases add no rows.
                    var grouper = locStck.GroupBy(x => x.idSuccursale);

                    foreach (var succ in grouper)
                    {
                        if (succ.Key != idSuccursale) continue;

                        var locStckListe = succ.ToList<LocalisationStock>();

                        if (locStckListe.Count == 1)
                        {
                            var locStck1 = locStckListe.First();
                            // Gives the succursale stamped on the row from the chosen location.
                            var loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStck1.idLocalisation);


                            if (vmDtl.OutilConception)
                            {
                                // Same split as the single-location case: QteALiv up to what the
                                // location holds, with the shortfall in resteAlivr.
                                decimal QteR = 0;
                                decimal resteAlivr = (decimal)vmDtl.QteALiv;
                                if (vmDtl.QteALiv <= Convert.ToDecimal(locStck1.quantite))
                                {
                                    QteR = (decimal)vmDtl.QteALiv;
                                    resteAlivr = 0;
                                }
                                else
                                {

                                    QteR = Convert.ToDecimal(locStck1.quantite);
                                    resteAlivr -= Convert.ToDecimal(locStck1.quantite);
                                }

                                lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck1.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locStck1.nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
                                // The shortfall goes to the reserve succursale's on-order stock,
                                // or without a reserve to every succursale except idSuccursale.
                                if (resteAlivr > 0)
                                {
                                    List<Entites.Succursale> succRest = null;
                                    if (reserve != null)
                                        succRest = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero  == reserve.IdSuccursale);
                                    else
                                        succRest = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero != idSuccursale);

                                    foreach (var succursale in succRest)
                                    {
                                        // Succursales with nothing positive on order for this
                                        // stock are skipped.
                                        var invSucc = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, succursale.numero);
                                        if (invSucc.encommande <= 0) continue;

                                        // Each succursale gives at most its on-order quantity
                                        // toward the shortfall.
                                        if (resteAlivr > invSucc.encommande)
                                        {
                                            QteR = invSucc.encommande;
                                            resteAlivr -= invSucc.encommande;
                                        }
                                        else
                                        {
                                            QteR = resteAlivr;                                           
                                        }

                                        // The on-order location of the succursale, with its stock
                                        // row created and saved if it is missing.
                                        var locCommande = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, succursale.numero);

                                        var locStckCmde = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(locCommande.Id, dtl.IdStock.Value);
                                        if (locStckCmde == null)
                                        {
                                            locStckCmde = new LocalisationStock(dtl.IdStock.Value, locCommande.Id, 0);

                                            LocalisationStock.Enregistrer(locStckCmde, locCommande.IdSuccursale);
                                        }

                                        lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStckCmde.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locCommande.Nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), succursale.numero, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));


                                        // Stops once the shortfall reaches zero.
                                        if (resteAlivr <= 0) break;
                                    }
                                }
                            }
                            else
                            {
                                // Without OutilConception the target is sold minus shipped.
                                // resteAlivr sizes the location's row, and resteAlivr2 carries the
                                // shortfall.
                                decimal QteR = 0;
                                decimal resteAlivr = (dtl.QteVendue == null ? decimal.Zero : dtl.QteVendue.Value) - (dtl.QteExpedie == null ? decimal.Zero : dtl.QteExpedie.Value);
                                decimal resteAlivr2 = (dtl.QteVendue == null ? decimal.Zero : dtl.QteVendue.Value) - (dtl.QteExpedie == null ? decimal.Zero : dtl.QteExpedie.Value);

                                if (resteAlivr > Convert.ToDecimal(locStck1.quantite))
                                {
                                    QteR = Convert.ToDecimal(locStck1.quantite);
                                    resteAlivr2 -= Convert.ToDecimal(locStck1.quantite);
                                }
                                else
                                {
                                    QteR = resteAlivr;
                                    resteAlivr2 = 0;
                                }

                                lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck1.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locStck1.nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
                                // The shortfall is spread over on-order stock in the same way as
                                // the OutilConception branch above.
                                if (resteAlivr2 > 0)
                                {
                                    List<Entites.Succursale> succRest = null;
                                    if (reserve != null)
                                        succRest = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero == reserve.IdSuccursale);
                                    else
                                        succRest = Singleton.GetInstance.LstSuccursales.FindAll(x => x.numero != idSuccursale);

                                    foreach (var succursale in succRest)
                                    {
                                        // Succursales with nothing positive on order for this
                                        // stock are skipped.
                                        var invSucc = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, succursale.numero);
                                        if (invSucc.encommande <= 0) continue;

                                        // Each succursale gives at most its on-order quantity, and
                                        // the rest moves to the next succursale.
                                        if (resteAlivr2 > invSucc.encommande)
                                        {
                                            QteR = invSucc.encommande;
                                            resteAlivr2 -= invSucc.encommande;
                                        }
                                        else
                                        {
                                            QteR = resteAlivr2;
                                        }

                                        // The on-order location of the succursale, with its stock
                                        // row created and saved if it is missing.
                                        var locCommande = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, succursale.numero);

                                        var locStckCmde = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(locCommande.Id, dtl.IdStock.Value);
                                        if (locStckCmde == null)
                                        {
                                            locStckCmde = new LocalisationStock(dtl.IdStock.Value, locCommande.Id, 0);

                                            LocalisationStock.Enregistrer(locStckCmde, locCommande.IdSuccursale);
                                        }

                                        lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStckCmde.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, default(decimal?), default(decimal?), Convert.ToDecimal(QteR), locCommande.Nom, string.Empty, dtl.Note, new DateTime(1, 1, 1), succursale.numero, VmLivraison.TypeLigne.detail, dtl.Piece, dtl.IdFournisseur.HasValue == false ? 0 : dtl.IdFournisseur.Value, dtl.UM, VmLivraison.Detaille.aucuneVentilation));

                                        // Stops once the shortfall reaches zero.
                                        if (resteAlivr2 <= 0) break;
                                    }


                                }
                            }

                        }
                    }
                }
            }

            // Trimming pass. Rows to drop are collected in garder and removed only after the loop,
            // so every location total below is still summed over the full list.
            var garder = new List<VmLivraison>();

            // Only rows whose OutilConception is false are checked. This includes rows that were
            // already in the list before this call.
            foreach (var detail in lstAAjouter.FindAll(x => x.OutilConception == false))
            {
                //chercher la quantite deja livrer
                var qeiLivrer = lstAAjouter.FindAll(x => x.IdLocStock == detail.IdLocStock).Sum(x => x.QteALiv);

                // A location whose rows ask nothing in total is left as it is.
                if (qeiLivrer == 0) continue;

                var locStock = Entites.LocalisationStock.GetLocalisationStockParId(detail.IdLocStock);
                var localisationDeplacement = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation);

                // For a normal location, the limit is the quantity the location holds.
                if (localisationDeplacement.TypeDeLocalisation != Entites.Localisation.Type.enCommande)
                {
                    // For example, a location holding 10 with rows totalling 4 leaves 6 and the
                    // row is kept. With rows totalling 10 or more, resteAlivr is zero or less and
                    // the row is dropped.
                    var resteAlivr = Convert.ToDecimal(locStock.quantite) - qeiLivrer;

                    if (resteAlivr <= 0)
                    {
                        garder.Add(detail);
                        continue;
                    }

                    // A row asking more than what is left is lowered to that amount. For example,
                    // stock 10 and a single row of 7 leaves 3, so the row becomes 3.
                    if (detail.QteALiv > resteAlivr)
                    {
                        detail.QteALiv = resteAlivr;
                        resteAlivr = 0;
                    }
                    else
                    {
                        resteAlivr -= (decimal)(detail.QteALiv == null ? decimal.Zero : detail.QteALiv.Value);
                    }
                    // Turns a null QteALiv into zero, so the check below drops it.
                    detail.QteALiv = (decimal)(detail.QteALiv == null ? decimal.Zero : detail.QteALiv.Value);

                    // Rows left at zero or below are dropped.
                    if (detail.QteALiv <= 0) garder.Add(detail);

                    continue;
                }

                // For an on-order location, the limit is the on-order quantity of this stock in
                // that location's succursale instead of the location's own quantity.
                var inventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, localisationDeplacement.IdSuccursale);
                var resteAlivrner = Convert.ToDecimal(inventaire.encommande) - qeiLivrer;

                // As above, a location whose rows reach or pass the on-order quantity has this row
                // dropped.
                if (resteAlivrner <= 0)
                {
                    garder.Add(detail);
                    continue;
                }

                // A row asking more than what is left on order is lowered to that amount.
                if (detail.QteALiv > resteAlivrner)
                {
                    detail.QteALiv = resteAlivrner;
                    resteAlivrner = 0;
                }
                else
                {
                    resteAlivrner -= (decimal)(detail.QteALiv == null ? decimal.Zero : detail.QteALiv.Value);
                }
                // Turns a null QteALiv into zero, so the check below drops it.
                detail.QteALiv = (decimal)(detail.QteALiv == null ? decimal.Zero : detail.QteALiv.Value);

                // Rows left at zero or below are dropped.
                if (detail.QteALiv <= 0) garder.Add(detail);
            }

            // Removal happens here, after every row has been measured against the same totals.
            foreach (var detail in garder)
                lstAAjouter.Remove(detail);
        }
    }
}
