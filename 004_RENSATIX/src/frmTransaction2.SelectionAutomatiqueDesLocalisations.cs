/*
 * Plans, without asking the user, which stock locations each delivery row's goods are taken from
 * and how much comes from each. For every row it finds the matching transaction detail line and
 * works out the quantity still to remove, either from the line's reserve priority or from sold
 * minus shipped. It then gets candidate locations and fills the form-level dictionary
 * lstLocalisationSelectionne, keyed by transaction line id, with
 * frmSelectionnerLocalisation.Selection entries. A single location is used up to what it can give.
 * Several locations are first given a current Quantite, then sorted and drawn down in order until
 * nothing remains. With the global NonGestionInventaire setting on, any leftover goes to a default
 * location from Methodes.GetLocalisationStockPourLocDefaut; otherwise rows that cannot be supplied
 * are flagged ImpossibleALivrer.
 */
using WELMEVEX;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Succursale;
using static RENSATIX.VirtualMode.VmLivraison;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Returns false only when lstALivrer is empty. Otherwise it returns true after the pass,
        /// even if some rows were skipped or flagged. The real result lives in
        /// lstLocalisationSelectionne and in the Livrer and ImpossibleALivrer flags set on detail
        /// lines and rows, so callers read those after this returns.
        /// </summary>
        private bool SelectionAutomatiqueDesLocalisations(MySqlCommand commande, ref List<VirtualMode.VmLivraison> lstALivrer, Entites.Livraisons.TypeLivraison typeLivraison)
        {
            // The dictionary is replaced on every call, so selections from an earlier run are
            // dropped even when the list turns out to be empty.
            lstLocalisationSelectionne = new Dictionary<int, List<frmSelectionnerLocalisation.Selection>>();
            // An empty list returns here, before the other-succursale flags are touched.
            if (!(lstALivrer.Count > 0)) return false;
            // Both flags are cleared here and again just before returning, so they are false while
            // planning runs and after it ends.
            PeutPrendreDansAutreSuccursale = false;
            QuestionAutreSuccursalePosee = false;
            foreach (VirtualMode.VmLivraison vm in lstALivrer)
            {
                // Only lines of type detail match. The transaction's own lines are searched first.
                Entites.Transaction.Detail det = lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == vm.IdLigneTransaction);
                // If the row's line is not among the transaction's own lines,
                // lstLignesEnsembleDetail is searched when that list exists.
                if (det == null)
                    if (lstLignesEnsembleDetail != null) det = lstLignesEnsembleDetail.Find(dt => dt.IdLigneTransaction == vm.IdLigneTransaction && dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail);
                // Rows with no matching detail line are skipped without being flagged.
                if (det == null) continue;
                Entites.Produit prod = null;
                // Only lines with a positive product id and a stock id are planned. Other lines
                // get neither a selection nor the ImpossibleALivrer flag, because the final check
                // sits inside this block.
                if (det.IdProduit.HasValue && det.IdProduit.Value > 0 && det.IdStock.HasValue)
                {
                    prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, det.IdProduit.Value);
                    // The category comes from the cached category list on the singleton, not from
                    // the database.
                    Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // Categories whose reservation mode is nonApplicable are skipped unless they
                    // are also set to nonGestionInventaire. Those fall through and may use the
                    // fallback location list below.
                    if (cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)) continue;

                    // The stock record is used only by the pallet-based sort keys when several
                    // locations compete.
                    Entites.Stock stck = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, det.IdStock.Value);
                    // Stays 0 throughout; it is the succursale id passed to the fallback location
                    // query further down.
                    int idSuccLocEnCommande = 0;

                    decimal resteAEnlever = 0;
                    // The reserve path applies when the product does not ignore the reserve and
                    // its category tracks inventory. The same test later picks the location source
                    // and the quantity rules.
                    if (!(prod.IgnorerReserve) && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                    {
                        Entites.GetDatabase.StructPriorite priorite = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, det.IdLigneTransaction);
                        // On the reserve path the amount to remove is everything the priority
                        // holds for this line: on hand plus on order plus in transfer.
                        resteAEnlever = priorite.enmain + priorite.encommande + priorite.entransfert;
                        // For remisParEntrepot only the on-hand part counts. For example, 3 on
                        // hand, 2 on order and 1 in transfer give 3 instead of 6.
                        if (typeLivraison == Entites.Livraisons.TypeLivraison.remisParEntrepot) resteAEnlever = priorite.enmain;
                    }
                    else resteAEnlever = (det.QteVendue.HasValue ? det.QteVendue.Value : 0) - (det.QteExpedie.HasValue ? det.QteExpedie.Value : 0);

                    // A missing sold or shipped quantity counts as zero.
                    decimal resteAExpedie = (det.QteVendue ?? 0) - (det.QteExpedie ?? 0);
                    // Example: the priority gives 10, but 8 were sold and 3 shipped, so
                    // resteAExpedie is 5 and resteAEnlever becomes 5. When resteAExpedie is 0 or
                    // less, the value is kept as computed.
                    if (resteAEnlever > 0 && resteAEnlever > resteAExpedie && resteAExpedie > 0) resteAEnlever = resteAExpedie; // on corrige le nombre d'article a enlever.

                    List<Entites.Localisation> lstLocalisations;
                    // Reserve lines use the locations named in their reserve priority. Other lines
                    // use the base locations for the delivery type.
                    if (!(prod.IgnorerReserve) && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                        lstLocalisations = GetLstLocalisation(commande, det, typeLivraison);  // on prend les localisations renseignées dans la priorite de reserve.
                    else lstLocalisations = GetLstLocalisationIgnorerReserve(commande, det, typeLivraison); // sinon on prend les localisations de base pour la recuperation des localisations.

                    // No location was found for a category that uses reservation. The line cannot
                    // be delivered, so both the detail line and the row are flagged, and planning
                    // moves on to the next row.
                    if (lstLocalisations.Count == 0 && !(cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable))
                    {
                        string txtPasDeStock;
                        if (Langue.IsAnglais()) txtPasDeStock = "This product must be ordered";
                        else txtPasDeStock = "Ce produit doit être commandé";
                        det.Livrer = false;
                        vm.ImpossibleALivrer = true;
                        continue;
                    }
                    else if (lstLocalisations.Count == 0 && cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable)
                        lstLocalisations = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLstLocalisationsParSuccursale(commande, idSuccLocEnCommande, Entites.Singleton.GetInstance.Parametre.LocRetourBloque, true);
                    // Single location: take as much as it can give, capped at resteAEnlever, and
                    // record one selection. When NonGestionInventaire is on, any rest is added on
                    // the default location.
                    if (lstLocalisations.Count == 1)
                    {
                        decimal qteInventaire = 0;
                        // qteDejaPrise, from GetValeurDistribue for this stock, location and
                        // detail line, is subtracted from what the location can give, except in
                        // the reserve on-order case.
                        decimal qteDejaPrise = GetValeurDistribue(det.IdStock.Value, lstLocalisations[0].Id, det);
                        if (!(prod.IgnorerReserve) && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                        {
                            // On the reserve path, an on-order location gives exactly the
                            // priority's encommande amount. qteDejaPrise is not subtracted and the
                            // amount is not capped at resteAEnlever.
                            if (lstLocalisations[0].TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                            {
                                Entites.GetDatabase.StructPriorite priorite = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, det.IdLigneTransaction);
                                qteInventaire = priorite.encommande;
                                resteAEnlever -= qteInventaire;
                            }
                            else
                            {
                                // Physical location: available quantity is the stored quantity
                                // minus qteDejaPrise, floored at 0, and the take is the smaller of
                                // that and resteAEnlever. Example: 7 stored, 2 already taken, 10
                                // to remove gives a take of 5 and leaves 5.
                                Entites.LocalisationStock localisationStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, lstLocalisations[0].Id, det.IdStock.Value);
                                localisationStock.quantite -= qteDejaPrise;
                                if (localisationStock.quantite < 0) localisationStock.quantite = 0;
                                if (resteAEnlever > Convert.ToDecimal(localisationStock.quantite)) qteInventaire = Convert.ToDecimal(localisationStock.quantite);
                                else qteInventaire = resteAEnlever;
                                resteAEnlever -= qteInventaire;
                            }
                        }
                        else
                        {
                            if (lstLocalisations[0].TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                            {
                                // Off the reserve path, an on-order location draws on the
                                // inventory's on-order figure for this stock at the location's
                                // succursale. qteDejaPrise is subtracted and the result is capped
                                // at resteAEnlever.
                                Entites.GetDatabase.StructInventaire etatInventaire = Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, det.IdStock.Value, lstLocalisations[0].IdSuccursale, true);
                                etatInventaire.encommande -= qteDejaPrise;
                                if (resteAEnlever > etatInventaire.encommande)
                                {
                                    qteInventaire = etatInventaire.encommande;
                                }
                                else
                                {
                                    qteInventaire = resteAEnlever;
                                }
                                resteAEnlever -= qteInventaire;
                            }
                            else
                            {
                                // Same rule as the physical case on the reserve path: stored
                                // quantity minus qteDejaPrise, floored at 0, then capped at
                                // resteAEnlever.
                                Entites.LocalisationStock localisationStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, lstLocalisations[0].Id, det.IdStock.Value);
                                localisationStock.quantite -= qteDejaPrise;
                                if (localisationStock.quantite < 0) localisationStock.quantite = 0;
                                if (resteAEnlever > Convert.ToDecimal(localisationStock.quantite)) qteInventaire = Convert.ToDecimal(localisationStock.quantite);
                                else qteInventaire = resteAEnlever;
                                resteAEnlever -= qteInventaire;
                            }
                        }

                        // Nothing could be taken from the single location.
                        if (qteInventaire <= 0)
                        {
                            // Nothing was left to remove either, so the row is skipped. It gets no
                            // selection and no flag, because continue bypasses the final check.
                            if (resteAEnlever <= 0) continue;
                            // With NonGestionInventaire on, the whole remainder goes to the
                            // default location for the transaction's succursale. Only the
                            // Localisation part of the returned pair is used.
                            if (Entites.Singleton.GetInstance.NonGestionInventaire)
                            {
                                var (invStcl, locAutreSucc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, det.IdStock.Value, null);
                                var localisationStockAutre = invStcl;
                                Entites.Localisation loca = locAutreSucc;

                                List<frmSelectionnerLocalisation.Selection> lstSelections = new List<frmSelectionnerLocalisation.Selection>();
                                lstSelections.Add(new frmSelectionnerLocalisation.Selection(loca.Id, resteAEnlever, loca.IdSuccursale, det.IdStock.Value));
                                if (lstLocalisationSelectionne.ContainsKey(det.IdLigneTransaction)) { lstLocalisationSelectionne[det.IdLigneTransaction] = lstSelections; }
                                else { lstLocalisationSelectionne.Add(det.IdLigneTransaction, lstSelections); }
                            }
                            else
                            {
                                // Without that setting, a location that gives nothing makes the
                                // line undeliverable.
                                det.Livrer = false;
                                vm.ImpossibleALivrer = true;
                                continue;
                            }
                        }
                        else
                        {
                            // The single location is recorded with its take. Any remainder becomes
                            // a second selection on the default location when NonGestionInventaire
                            // is on; otherwise it stays unassigned.
                            List<frmSelectionnerLocalisation.Selection> lstSelections = new List<frmSelectionnerLocalisation.Selection>();
                            lstSelections.Add(new frmSelectionnerLocalisation.Selection(lstLocalisations[0].Id, qteInventaire, lstLocalisations[0].IdSuccursale, det.IdStock.Value));
                            if (Entites.Singleton.GetInstance.NonGestionInventaire)
                            {
                                if (resteAEnlever > 0)
                                {
                                    var (invStcl, locAutreSucc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, det.IdStock.Value, null);
                                    var localisationStockAutre = invStcl;
                                    Entites.Localisation loca = locAutreSucc;
                                    lstSelections.Add(new frmSelectionnerLocalisation.Selection(loca.Id, resteAEnlever, loca.IdSuccursale, det.IdStock.Value));
                                }
                            }
                            // Assigning replaces any earlier list for the same transaction line
                            // id, so when two rows point to the same line, the last one processed
                            // wins.
                            if (lstLocalisationSelectionne.ContainsKey(det.IdLigneTransaction)) { lstLocalisationSelectionne[det.IdLigneTransaction] = lstSelections; }
                            else { lstLocalisationSelectionne.Add(det.IdLigneTransaction, lstSelections); }
                        }
                    }
                    else if (lstLocalisations.Count > 1)
                    {
                        // Several locations: each Localisation object first gets a Quantite for
                        // this line. The objects are changed in place, and the sorting and taking
                        // below read only this Quantite.
                        foreach (Entites.Localisation localisation in lstLocalisations)
                        {
                            decimal qteDejaPrise = GetValeurDistribue(det.IdStock.Value, localisation.Id, det);
                            if (localisation.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                            {
                                if (!(prod.IgnorerReserve) && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                                {
                                    Entites.GetDatabase.StructPriorite priorite = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, det.IdLigneTransaction);
                                    // On the reserve path, every on-order location gets the same
                                    // priority encommande amount, with no qteDejaPrise deduction.
                                    localisation.Quantite = priorite.encommande;
                                }
                                else
                                {
                                    Entites.GetDatabase.StructInventaire etatInventaire = Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, det.IdStock.Value, localisation.IdSuccursale, true);
                                    // Off the reserve path, an on-order location gets the on-order
                                    // inventory of its succursale for this stock, minus
                                    // qteDejaPrise.
                                    localisation.Quantite = etatInventaire.encommande - qteDejaPrise;
                                }
                            }
                            else
                            {
                                Entites.LocalisationStock localisationStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, localisation.Id, det.IdStock.Value);
                                // Physical locations get stored quantity minus qteDejaPrise. This
                                // value is not floored, so it can be zero or negative, and the
                                // loops below decide whether such a location is used.
                                localisation.Quantite = localisationStock.quantite - qteDejaPrise;
                            }
                        }

                        List<frmSelectionnerLocalisation.Selection> lstSelections = new List<frmSelectionnerLocalisation.Selection>();
                        Entites.Mesure.TypeUniteMesure type = Entites.Mesure.TypeUniteMesure.na;
                        // The unit-of-measure type feeds the pallet-based sort keys. It stays na
                        // when the product's measure is not found.
                        Entites.Mesure mesure = Entites.Singleton.GetInstance.GetDatabase2.GetUniteVente.GetMesureParId(commande, prod.uniteMesure);
                        if (mesure != null) type = mesure.TypeMesure;

                        if (!(prod.IgnorerReserve) && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                        {
                            // Reserve path: on-order and in-transfer locations are drawn first, in
                            // list order, each giving at most its Quantite.
                            foreach (Entites.Localisation loca in lstLocalisations.FindAll(l => l.TypeDeLocalisation == Entites.Localisation.Type.enCommande || l.TypeDeLocalisation == Entites.Localisation.Type.enTransfert))
                            {
                                if (resteAEnlever <= 0) continue;
                                decimal qteInventaire;
                                // The take is the smaller of Quantite and what remains. Example:
                                // Quantite 4 with 6 remaining gives a take of 4 and leaves 2.
                                if (loca.Quantite < resteAEnlever) qteInventaire = loca.Quantite;
                                else qteInventaire = resteAEnlever;
                                lstSelections.Add(new frmSelectionnerLocalisation.Selection(loca.Id, qteInventaire, loca.IdSuccursale, det.IdStock.Value));
                                resteAEnlever -= qteInventaire;
                            }
                            // Keeps only physical locations, removing on-order, in-transfer and
                            // manufacturing ones. Orders them by highest LocalisationPrioritaire
                            // first, then non-overstock before overstock, then non-POS before POS,
                            // then the two pallet measures from Methodes, then smallest Quantite
                            // first.
                            List<Entites.Localisation> lstLocalisationsTriees = lstLocalisations.FindAll(l => l.TypeDeLocalisation != Entites.Localisation.Type.enCommande && l.TypeDeLocalisation != Entites.Localisation.Type.enTransfert && l.TypeDeLocalisation != Entites.Localisation.Type.enfabrication).OrderByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenBy(l => l.LocalisationPOS).ThenByDescending(l => Methodes.QteRestanteParPalette(type, l.Quantite, stck)).ThenBy(l => Methodes.GetQteRestantePalette(type, l.Quantite, stck)).ThenBy(l => l.Quantite).ToList();
                            // When the transaction has a succursale, its locations are moved to
                            // the front in their sorted order, so local stock is used before other
                            // succursales.
                            if (transactionEnCours.IdSuccursale > 0)
                            {
                                List<Entites.Localisation> lstLocSUcc = lstLocalisationsTriees.FindAll(p => p.IdSuccursale == transactionEnCours.IdSuccursale);
                                lstLocalisationsTriees.RemoveAll(p => p.IdSuccursale == transactionEnCours.IdSuccursale);
                                lstLocalisationsTriees.InsertRange(0, lstLocSUcc);
                            }
                            // Inventory reserve priorities for this line, matched to each location
                            // by succursale id. They cap how much each succursale may give.
                            List<Entites.Transaction.Priorite> lstPriorites = Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteGroupe(commande, det.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire);
                            foreach (Entites.Localisation loc in lstLocalisationsTriees)
                            {
                                if (resteAEnlever <= 0) continue;

                                // The priority is looked up by the location's succursale id.
                                Entites.Transaction.Priorite priorite = lstPriorites.Find(p => p.IdSuccursale == loc.IdSuccursale);
                                // Locations whose succursale has no positive reserved quantity
                                // left are skipped.
                                if (priorite.Quantite <= 0) continue;

                                decimal qteInventaire;
                                if (loc.Quantite < resteAEnlever) qteInventaire = loc.Quantite;
                                else qteInventaire = resteAEnlever;

                                // The take is held to the succursale's reserved quantity. Example:
                                // 4 reserved, 10 at the location, 6 remaining gives a take of 6.
                                // priorite.Quantite then becomes −2, so the take drops to 4 and 2
                                // remain.
                                priorite.Quantite -= qteInventaire;
                                // on corrige le sens si il est inferieur a 0
                                if (priorite.Quantite < 0)
                                {
                                    // Math.Abs turns the overshoot below zero into the amount
                                    // removed from the take.
                                    qteInventaire -= Math.Abs(priorite.Quantite);
                                }
                                // A location whose Quantite is zero or negative gives no take and
                                // is skipped here.
                                if (qteInventaire <= 0) continue;

                                lstSelections.Add(new frmSelectionnerLocalisation.Selection(loc.Id, qteInventaire, loc.IdSuccursale, det.IdStock.Value));
                                resteAEnlever -= qteInventaire;
                            }
                        }
                        else
                        {

                            // Off the reserve path, the same sort and same-succursale-first order
                            // apply, but no per-succursale priority caps the takes.
                            List<Entites.Localisation> lstLocalisationsTriees = lstLocalisations.FindAll(l => l.TypeDeLocalisation != Entites.Localisation.Type.enCommande && l.TypeDeLocalisation != Entites.Localisation.Type.enTransfert && l.TypeDeLocalisation != Entites.Localisation.Type.enfabrication).OrderByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenBy(l => l.LocalisationPOS).ThenByDescending(l => Methodes.QteRestanteParPalette(type, l.Quantite, stck)).ThenBy(l => Methodes.GetQteRestantePalette(type, l.Quantite, stck)).ThenBy(l => l.Quantite).ToList();
                            if (transactionEnCours.IdSuccursale > 0)
                            {
                                List<Entites.Localisation> lstLocSUcc = lstLocalisationsTriees.FindAll(p => p.IdSuccursale == transactionEnCours.IdSuccursale);
                                lstLocalisationsTriees.RemoveAll(p => p.IdSuccursale == transactionEnCours.IdSuccursale);
                                lstLocalisationsTriees.InsertRange(0, lstLocSUcc);
                            }
                            // Physical locations are drawn first. Non-positive takes are skipped.
                            foreach (Entites.Localisation loca in lstLocalisationsTriees)
                            {
                                if (resteAEnlever <= 0) continue;
                                decimal qteInventaire;
                                if (loca.Quantite < resteAEnlever) qteInventaire = loca.Quantite;
                                else qteInventaire = resteAEnlever;
                                // A location with zero or negative Quantite adds no selection.
                                if (qteInventaire <= 0) continue;
                                lstSelections.Add(new frmSelectionnerLocalisation.Selection(loca.Id, qteInventaire, loca.IdSuccursale, det.IdStock.Value));
                                resteAEnlever -= qteInventaire;
                            }

                            // on ajoute toute les localisations commandés en dernier.
                            foreach (Entites.Localisation loca in lstLocalisations.FindAll(l => l.TypeDeLocalisation == Entites.Localisation.Type.enCommande || l.TypeDeLocalisation == Entites.Localisation.Type.enTransfert))
                            {
                                // On-order and in-transfer locations only cover what the physical
                                // locations could not.
                                if (resteAEnlever <= 0) continue;
                                decimal qteInventaire;
                                if (loca.Quantite < resteAEnlever) qteInventaire = loca.Quantite;
                                else qteInventaire = resteAEnlever;
                                if (qteInventaire <= 0) continue;
                                lstSelections.Add(new frmSelectionnerLocalisation.Selection(loca.Id, qteInventaire, loca.IdSuccursale, det.IdStock.Value));
                                resteAEnlever -= qteInventaire;
                            }

                        }
                        // Any remainder after all locations goes to the default location when
                        // NonGestionInventaire is on; otherwise it stays unassigned.
                        if (Entites.Singleton.GetInstance.NonGestionInventaire)
                        {
                            if (resteAEnlever > 0)
                            {
                                var (invStcl, locAutreSucc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, det.IdStock.Value, null);
                                var localisationStockAutre = invStcl;
                                Entites.Localisation loca = locAutreSucc;
                                lstSelections.Add(new frmSelectionnerLocalisation.Selection(loca.Id, resteAEnlever, loca.IdSuccursale, det.IdStock.Value));
                            }
                        }

                        // The list is stored even when it is empty. Once the key exists, the final
                        // check no longer flags the row.
                        if (lstLocalisationSelectionne.ContainsKey(det.IdLigneTransaction)) { lstLocalisationSelectionne[det.IdLigneTransaction] = lstSelections; }
                        else { lstLocalisationSelectionne.Add(det.IdLigneTransaction, lstSelections); }
                    }
                    else if (Entites.Singleton.GetInstance.NonGestionInventaire && resteAEnlever > 0)
                    {
                        // Reached only when even the fallback query found no location. With
                        // NonGestionInventaire on and something left, the whole remainder goes to
                        // the default location.
                        var (invStcl, locAutreSucc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, det.IdStock.Value, null);
                        var localisationStockAutre = invStcl;
                        Entites.Localisation loca = locAutreSucc;

                        List<frmSelectionnerLocalisation.Selection> lstSelections = new List<frmSelectionnerLocalisation.Selection>();
                        lstSelections.Add(new frmSelectionnerLocalisation.Selection(loca.Id, resteAEnlever, loca.IdSuccursale, det.IdStock.Value));
                        if (lstLocalisationSelectionne.ContainsKey(det.IdLigneTransaction)) { lstLocalisationSelectionne[det.IdLigneTransaction] = lstSelections; }
                        else { lstLocalisationSelectionne.Add(det.IdLigneTransaction, lstSelections); }
                    }
                    // A planned line that ends without an entry is flagged as impossible to
                    // deliver. This happens, for example, when no location exists and
                    // NonGestionInventaire is off.
                    if (!lstLocalisationSelectionne.ContainsKey(det.IdLigneTransaction)) vm.ImpossibleALivrer = true;
                }
            }
            // Cleared again so both flags are false when the caller resumes.
            PeutPrendreDansAutreSuccursale = false;
            QuestionAutreSuccursalePosee = false;
            // true means only that the list was not empty, not that every row was planned.
            return true;
        }
    }
}
