/*
 * Builds the delivery rows for one sold line of a preparation slip and appends them to a shared
 * list, choosing the stock locations and branches the quantity is taken from. When the product
 * keeps reservations and its category manages inventory, the line's reservation priorities are
 * split into three pools (inventory, on order, in transfer) and each priority is served from the
 * matching kind of location. Otherwise the quantity is drawn from the stock's physical locations,
 * and any shortfall comes from the on-order quantities of the branches. Every path first subtracts
 * what rows already in the list have taken from the same location, so successive calls for several
 * lines share the stock. Ordering depends on the form's fields idSuccursale and
 * typeLivraisonEnCours, and some paths insert missing location-stock records through the given
 * command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using MySqlConnector;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using static RENSATIX.Entites.Transaction;
using System.Drawing.Printing;
using System.Data.Common;
using Google.Cloud.Storage.V1;
using static RENSATIX.Entites.Succursale;
using System.Data.SqlTypes;


namespace RENSATIX
{
	public partial class frmBonPreparation : QRibbonForm
	{
        /// <summary>
        /// The command carries every database read and the few inserts. dtl is the line being
        /// delivered, and vmDtl says whether a quantity was entered in the design tool
        /// (OutilConception, with QteALiv). lstAAjouter accumulates rows across calls, and this
        /// method only appends to it or raises the quantities of rows it added itself.
        /// </summary>
        private void GetDetailAutomatique(MySqlCommand commande, Detail dtl, VmLivraison vmDtl, ref List<VmLivraison> lstAAjouter)
		{
			GetDatabase2 getDB = new GetDatabase2();
			// Records where this call's rows start, so the later Skip(nbLignesAvant) lookups merge
			// only into rows created for this line, never into rows of earlier lines.
			int nbLignesAvant = lstAAjouter.Count;
			// prd and cat are dereferenced without checks below, so the product and its category
			// are expected to exist for the line.
			Produit prd = getDB.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);
			Stock stck = default(Stock);
			if (dtl.IdStock.HasValue)
				stck = getDB.GetStock.GetStockParId(commande, dtl.IdStock.Value);
			Mesure.TypeUniteMesure typeUniteMesure = Mesure.TypeUniteMesure.na;
			Mesure unite = getDB.GetUniteVente.GetMesureParId(commande, prd.uniteMesure);
			Categories cat = getDB.GetCategorie.GetCategorieParId(commande, prd.categorie);
			if (unite != null)
				typeUniteMesure = unite.TypeMesure;
			// Reservation-driven allocation. It runs unless the product ignores reservations or
			// its category is flagged as having no inventory management; those cases go to the
			// else branch.
			if (!prd.IgnorerReserve && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
			{
				// Each priority row carries a branch, a reservation kind and a quantity; the three
				// sums below become running pools that the loop draws down.
				List<Priorite> lstQteReserve = getDB.GetPriorite.GetPrioriteGroupe(commande, dtl.IdLigneTransaction, null);
				// Any kind other than commande or transfert counts toward the inventory pool. Only
				// the inventaire case of the switch consumes it.
				decimal qteReserveInv = lstQteReserve.FindAll(p => p.QteReserveSur != Priorite.ReserveSur.commande && p.QteReserveSur != Priorite.ReserveSur.transfert).Sum(p => p.Quantite);
				decimal qteReserveCmde = lstQteReserve.FindAll(p => p.QteReserveSur == Priorite.ReserveSur.commande).Sum(p => p.Quantite);
				decimal qteReserveTrf = lstQteReserve.FindAll(p => p.QteReserveSur == Priorite.ReserveSur.transfert).Sum(p => p.Quantite);
				// Moves the form branch's priorities to the front while keeping their relative
				// order, so that branch is served first. Example: branches [3, 5, 3] with
				// idSuccursale 3 become [3, 3, 5].
				if (idSuccursale > 0)
				{
					List<Priorite> lstPrioriteSucc = lstQteReserve.FindAll(p => p.IdSuccursale == idSuccursale);
					lstQteReserve.RemoveAll(p => p.IdSuccursale == idSuccursale);
					lstQteReserve.InsertRange(0, lstPrioriteSucc);
				}
				// In the design tool the entered quantity caps the reserved total, and inventory
				// is kept first, then transfer, then on order. Example: QteALiv 10 with pools inv
				// 4, order 5, transfer 8 gives inv 4, transfer min(8, 6) = 6, order 10 - 4 - 6 =
				// 0.
				if (vmDtl.OutilConception && vmDtl.QteALiv.HasValue && vmDtl.QteALiv.Value < (qteReserveInv + qteReserveCmde + qteReserveTrf))
				{
					if (qteReserveInv >= vmDtl.QteALiv)
					{
						qteReserveInv = vmDtl.QteALiv.Value;
						qteReserveCmde = qteReserveTrf = 0;
					}
					else
					{
						qteReserveTrf = Math.Min(qteReserveTrf, vmDtl.QteALiv.Value - qteReserveInv);
						qteReserveCmde = vmDtl.QteALiv.Value - qteReserveInv - qteReserveTrf;
					}
				}
				// Quantity still to ship (sold minus shipped), floored at zero. Both values count
				// as 0 when null.
				decimal diffQte = 0;
				if (dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault() > 0)
					diffQte = dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault();
				// Each pool is capped separately at the quantity still to ship, but only when that
				// quantity is positive. Example: sold 10, shipped 7, inventory pool 5 gives an
				// inventory pool of 3. With nothing left to ship the pools stay uncapped.
				if (qteReserveInv > 0 && qteReserveInv > diffQte && diffQte > 0)
					qteReserveInv = diffQte;
				if (qteReserveCmde > 0 && qteReserveCmde > diffQte && diffQte > 0)
					qteReserveCmde = diffQte;
				if (qteReserveTrf > 0 && qteReserveTrf > diffQte && diffQte > 0)
					qteReserveTrf = diffQte;
				// Pools are shared by all priorities of their kind, so the first inventory
				// priority can use up the whole inventory pool. Later ones then add nothing.
				foreach (Priorite pr in lstQteReserve)
				{
					switch (pr.QteReserveSur)
					{
						case Priorite.ReserveSur.inventaire:
							{
								// For a priority held by another branch, the form branch's own
								// locations are tried first. Anything they cannot cover is left in
								// the pool for the block below, which uses the priority's branch.
								if (pr.IdSuccursale != idSuccursale && qteReserveInv > 0)
								{
									// This call, like every allocation path below, reads
									// dtl.IdStock.Value, so the line must carry a stock id here
									// even though the lookup above was guarded.
									List<LocalisationStock> lstLocStck = getDB.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert(commande, dtl.IdStock.Value, idSuccursale, true, Singleton.GetInstance.Parametre.LocRetourBloque);
									GetDatabase.StructInventaire inv = getDB.GetInventaire.GetInventaireParStckEtSuccExclureReserveSurCommandeAvecQteEnMainPositive(commande, dtl.IdStock.Value, idSuccursale, true);
									// Free on-hand stock at the form branch: on hand minus
									// reserved. It caps the total taken across all of that
									// branch's locations.
									decimal qteEnMain = inv.enmain - inv.reserve;
									// Booleans sort false before true, so OrderByDescending puts
									// flagged locations first. For this delivery type, shop-floor
									// locations lead. Otherwise priority locations lead and shop
									// locations are demoted behind them, then non-overstock,
									// auto-replenished, and smallest quantity first.
									if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
										lstLocStck = lstLocStck.OrderByDescending(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
									else
										lstLocStck = lstLocStck.OrderByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenBy(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
									if (qteEnMain > 0)
									{
										decimal qteALiv = 0;
										foreach (LocalisationStock locStck2 in lstLocStck)
										{
											if (qteReserveInv <= 0 || qteEnMain <= 0)
											{
												break;
											}
											// Sums what earlier rows in the shared list already
											// took from this location, including rows of other
											// lines. The location is skipped when nothing is left.
											decimal qte = lstAAjouter.FindAll(dd => dd.IdLocStock == locStck2.Id && dd.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
											if (locStck2.quantite - qte <= 0)
												continue;
											// Only the in-memory quantity of this fetched record
											// is reduced, so the next comparison works on the
											// stock that is still free.
											locStck2.quantite -= qte;
											Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, locStck2.idLocalisation);
											// Takes the smaller of the remaining pool and the
											// location's free quantity.
											if (qteReserveInv > Convert.ToDecimal(locStck2.quantite))
											{
												qteALiv = Convert.ToDecimal(locStck2.quantite);
												qteReserveInv -= Convert.ToDecimal(locStck2.quantite);
											}
											else
											{
												qteALiv = qteReserveInv;
												qteReserveInv = 0;
											}
											// Caps the take at the free on-hand stock and returns
											// the excess to the pool. Example: pool 5, location 8,
											// on hand 3 gives a take of 5, then on hand -2, so the
											// take becomes 3 and the pool 2. The next iteration
											// then stops because on hand is no longer positive.
											qteEnMain -= qteALiv;
											if (qteEnMain < 0)
											{
												qteALiv -= Math.Abs(qteEnMain);
												qteReserveInv += Math.Abs(qteEnMain);
											}
											if (qteALiv <= 0)
												continue;
											// This match only looks at rows added by this call, so
											// the quantity is merged into this line's existing row
											// for this location.
											VmLivraison vm = lstAAjouter.Skip(nbLignesAvant).FirstOrDefault(dd => dd.IdLocStock == locStck2.Id);
											if (vm != null)
											{
												vm.QteALiv += Convert.ToDecimal(qteALiv);
											}
											else
											{
												lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locStck2.nom, string.Empty, dtl.Note, new DateTime(), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
											}
										}
									}
								}
								// Whatever is still in the inventory pool is drawn from the
								// priority's own branch. This also covers priorities that already
								// belong to the form branch.
								if (qteReserveInv > 0)
								{
									List<LocalisationStock> lstLocStck = getDB.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert(commande, dtl.IdStock.Value, pr.IdSuccursale, true, Singleton.GetInstance.Parametre.LocRetourBloque);
									if (lstLocStck.Count > 0)
									{
										decimal qteEnMain = 0;
										// When the priority's branch is the form branch, or no
										// form branch is set, the free on hand gets this
										// priority's own quantity added back. For another branch,
										// only the priority's quantity is available.
										if (idSuccursale <= 0 || idSuccursale == pr.IdSuccursale)
										{
											GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSuccExclureReserveSurCommandeAvecQteEnMainPositive(commande, dtl.IdStock.Value, pr.IdSuccursale, true);
											qteEnMain = inv.enmain - inv.reserve + pr.Quantite;
										}
										else
											qteEnMain = pr.Quantite;
										if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
											lstLocStck = lstLocStck.OrderByDescending(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
										else
											lstLocStck = lstLocStck.OrderByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenBy(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
										foreach (LocalisationStock locStck in lstLocStck)
										{
											// Exhausted pool or stock skips the remaining
											// locations; continue has the same effect as break
											// here.
											if (qteReserveInv <= 0 || qteEnMain <= 0)
												continue;
											decimal qte = lstAAjouter.FindAll(dd => dd.IdLocStock == locStck.Id && dd.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
											if (locStck.quantite - qte <= 0)
												continue;
											locStck.quantite -= qte;
											decimal qteALiv = 0;
											if (qteReserveInv > Convert.ToDecimal(locStck.quantite))
											{
												qteALiv = Convert.ToDecimal(locStck.quantite);
												qteReserveInv -= Convert.ToDecimal(locStck.quantite);
											}
											else
											{
												qteALiv = qteReserveInv;
												qteReserveInv = 0;
											}
											qteEnMain -= qteALiv;
											if (qteEnMain < 0)
											{
												qteALiv -= Math.Abs(qteEnMain);
												qteReserveInv += Math.Abs(qteEnMain);
											}
											if (qteALiv <= 0)
												continue;
											// Same merge rule as the first pass, so a location
											// reached in both passes ends up as a single row.
											VmLivraison vm = lstAAjouter.Skip(nbLignesAvant).FirstOrDefault(dd => dd.IdLocStock == locStck.Id);
											if (vm != null)
											{
												vm.QteALiv += Convert.ToDecimal(qteALiv);
											}
											else
											{
												lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locStck.nom, string.Empty, dtl.Note, new DateTime(), pr.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
											}
										}
									}
								}
							}
							break;
						case Priorite.ReserveSur.commande:
							{
								// continue here moves to the next priority in the foreach, not
								// just out of the switch.
								if (qteReserveCmde <= 0)
									continue;
								// The branch's on-order location must exist, since locCmd is
								// dereferenced directly. A missing location-stock record for this
								// stock is created with quantity 0 and saved through the same
								// command, so the row has an id to point to.
								Localisation locCmd = getDB.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, pr.IdSuccursale);
								LocalisationStock localStkCmde = getDB.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locCmd.Id, dtl.IdStock.Value);
								if (localStkCmde == null)
								{
									localStkCmde = new LocalisationStock(dtl.IdStock.Value, locCmd.Id, 0);
									LocalisationStock.Enregistrer2(commande, localStkCmde, locCmd.IdSuccursale);
								}
								// In the design tool the row takes the smallest of the entered
								// quantity, this priority's quantity and what is left of the
								// on-order pool. Example: QteALiv 6, priority 4, pool 3 gives 3,
								// and the pool drops to 0.
								if (vmDtl.OutilConception)
								{
									decimal qteAliv = 0;
									if (vmDtl.QteALiv.Value <= pr.Quantite)
									{
										qteAliv = vmDtl.QteALiv.Value;
									}
									else
									{
										qteAliv = pr.Quantite;
									}
									if (qteAliv > qteReserveCmde)
										qteAliv = qteReserveCmde;
									qteReserveCmde -= qteAliv;
									lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkCmde.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, qteAliv, locCmd.Nom, string.Empty, dtl.Note, new DateTime(), pr.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
								}
								else
								{
									// Outside the design tool the row carries the full priority
									// quantity, and the pool only decides whether a priority is
									// processed. Example: pool 3 and priority 5 give a row of 5
									// and a pool of -2, so later on-order priorities are skipped.
									qteReserveCmde -= pr.Quantite;
									lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkCmde.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, pr.Quantite, locCmd.Nom, string.Empty, dtl.Note, new DateTime(), pr.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
								}
							}
							break;
						case Priorite.ReserveSur.transfert:
							{
								if (qteReserveTrf <= 0)
									continue;
								// Same handling as the on-order case, using the branch's
								// in-transfer location and the transfer pool.
								Localisation locTrf = getDB.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enTransfert, pr.IdSuccursale);
								LocalisationStock localStkTrf = getDB.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locTrf.Id, dtl.IdStock.Value);
								if (localStkTrf == null)
								{
									localStkTrf = new LocalisationStock(dtl.IdStock.Value, locTrf.Id, 0);
									LocalisationStock.Enregistrer2(commande, localStkTrf, locTrf.IdSuccursale);
								}
								if (vmDtl.OutilConception)
								{
									decimal qteAliv = 0;
									if (vmDtl.QteALiv.Value <= pr.Quantite)
									{
										qteAliv = vmDtl.QteALiv.Value;
									}
									else
									{
										qteAliv = pr.Quantite;
									}
									if (qteAliv > qteReserveTrf)
										qteAliv = qteReserveTrf;
									qteReserveTrf -= qteAliv;
									lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkTrf.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, qteAliv, locTrf.Nom, string.Empty, dtl.Note, new DateTime(), pr.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
								}
								else
								{
									qteReserveTrf -= pr.Quantite;
									lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkTrf.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, pr.Quantite, locTrf.Nom, string.Empty, dtl.Note, new DateTime(), pr.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
								}
							}
							break;
					}
				}
			}
			else
			{
				// Reservation-free allocation. reserve may name a branch tied to this line; when
				// it does, only that branch's stock and the form branch's stock stay eligible.
				Transaction.Detail.IgnorerReserve reserve = getDB.GetFacturation.GetSuccursaleReserve(commande, dtl.IdLigneTransaction);
				// Physical locations of the stock, on-order locations excluded. The list's size
				// picks one of the three paths below.
				List<LocalisationStock> lstLocStck = getDB.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(commande, dtl.IdStock.Value, true, Singleton.GetInstance.Parametre.LocRetourBloque, false);
				// Location ids to drop are gathered first and removed afterwards, because removing
				// inside the foreach would invalidate the enumerator. Entries whose location is
				// not found are kept.
				if (reserve != null && reserve.IdSuccursale != 0)
				{
					List<int> lstIdLocStock = new List<int>();
					foreach (LocalisationStock locStck in lstLocStck)
					{
						Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, locStck.idLocalisation);
						if (loc == null || loc.IdSuccursale == reserve.IdSuccursale || loc.IdSuccursale == idSuccursale)
							continue;
						lstIdLocStock.Add(locStck.Id);
					}
					foreach (int id in lstIdLocStock)
					{
						lstLocStck.RemoveAll(l => l.Id == id);
					}
				}
				// The transaction's branch selects the served-warehouse list used to order the
				// fallback branches.
				Transaction tr = getDB.GetFacturation.GetTransactionParId(commande, dtl.IdTransaction);
				// Single physical location: one row is taken from it, and any shortfall goes to
				// the on-order fallback. When earlier rows have already emptied this location,
				// this path adds nothing at all.
				if (lstLocStck.Count == 1)
				{
					Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, lstLocStck[0].idLocalisation);
					if (vmDtl.OutilConception)
					{
						decimal qteALiv = 0;
						// The remainder starts at the entered quantity and shrinks by whatever
						// this location supplies.
						decimal qteALivRestante = vmDtl.QteALiv.Value;
						decimal qte = lstAAjouter.FindAll(dd => dd.IdLocStock == lstLocStck[0].Id && dd.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
						if (lstLocStck[0].quantite - qte > 0)
						{
							lstLocStck[0].quantite -= qte;
							// Example: QteALiv 7 and 4 free gives a row of 4 and a remainder of 3
							// for the on-order fallback.
							if (vmDtl.QteALiv.Value <= Convert.ToDecimal(lstLocStck[0].quantite))
							{
								qteALiv = vmDtl.QteALiv.Value;
								qteALivRestante = 0;
							}
							else
							{
								qteALiv = Convert.ToDecimal(lstLocStck[0].quantite);
								qteALivRestante -= Convert.ToDecimal(lstLocStck[0].quantite);
							}
							lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, lstLocStck[0].Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), lstLocStck[0].nom, string.Empty, dtl.Note, new DateTime(), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
							// On-order fallback, repeated with the same logic in every
							// reservation-free path. Only the reserved branch is used when there
							// is one, otherwise every branch whose statut is true.
							if (qteALivRestante > 0)
							{
								List<Succursale> lstSucc;
								if (reserve != null && reserve.IdSuccursale > 0)
									lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.numero == reserve.IdSuccursale);
								else
									lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
								// Served warehouses are visited warehouses first, but each is
								// inserted at index 0, so the last visited ends up in front.
								// Example: served [A warehouse, B non-warehouse] make the list
								// start [B, A, …].
								List<EntrepotDesservi> lstEDS = getDB.GetSuccursale.GetLstEntrepotDesservi(commande, tr.IdSuccursale, true);
								lstEDS.OrderBy(s => !s.EstEntrepot).ToList().ForEach(e =>
								{
									Succursale succ = lstSucc.Find(s => s.numero == e.IdEntrepotDesservi);
									if (succ != null)
									{
										lstSucc.Remove(succ);
										lstSucc.Insert(0, succ);
									}
								});
								// The reserved branch, when present, is moved ahead of everything
								// else.
								Succursale surcReservation = lstSucc.Find(s => reserve != null && s.numero == reserve.IdSuccursale);
								if (surcReservation != null)
								{
									lstSucc.Remove(surcReservation);
									lstSucc.Insert(0, surcReservation);
								}
								foreach (Succursale succ in lstSucc)
								{
									GetDatabase.StructInventaire inv = getDB.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, succ.numero, true);
									// Branches with nothing on order are skipped before any
									// location lookup or insert.
									if (inv.encommande <= 0)
										continue;
									qteALiv = 0;
									Localisation locCmd = getDB.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, succ.numero);
									LocalisationStock localStkCmde2 = getDB.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locCmd.Id, dtl.IdStock.Value);
									if (localStkCmde2 == null)
									{
										localStkCmde2 = new LocalisationStock(dtl.IdStock.Value, locCmd.Id, 0);
										LocalisationStock.Enregistrer2(commande, localStkCmde2, locCmd.IdSuccursale);
									}
									qte = lstAAjouter.FindAll(d => d.IdLocStock == localStkCmde2.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv.GetValueOrDefault() != 0).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
									// Usable on order = on order, minus what rows already took
									// from this location, plus the location-stock quantity.
									// Example: 10 on order, 4 already used, 0 stored gives 6. The
									// line below writes this value into the local inv copy.
									if (inv.encommande - qte + localStkCmde2.quantite <= 0)
										continue;
									inv.encommande -= (qte - localStkCmde2.quantite);
									// Takes the smaller of the remainder and the usable on-order
									// quantity; the loop stops once the remainder reaches 0.
									if (qteALivRestante > inv.encommande)
									{
										qteALiv = inv.encommande;
										qteALivRestante -= inv.encommande;
									}
									else
									{
										// The whole remainder is taken here, so the break below
										// ends the loop.
										qteALiv = qteALivRestante;
										qteALivRestante = 0;
									}
									lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkCmde2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locCmd.Nom, string.Empty, dtl.Note, new DateTime(), succ.numero, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
									if (qteALivRestante <= 0)
										break;
								}
							}
						}
					}
					else
					{
						// Outside the design tool the target is sold minus shipped, with the same
						// single-location take and on-order fallback as above.
						decimal qteALiv = 0;
						decimal diffQte = dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault();
						decimal qteALivRestante = dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault();
						decimal qte = lstAAjouter.FindAll(dd => dd.IdLocStock == lstLocStck[0].Id && dd.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
						if (lstLocStck[0].quantite - qte > 0)
						{
							lstLocStck[0].quantite -= qte;
							// Example: 5 left to ship and 2 free here give a row of 2 and a
							// remainder of 3.
							if (diffQte > Convert.ToDecimal(lstLocStck[0].quantite))
							{
								qteALiv = Convert.ToDecimal(lstLocStck[0].quantite);
								qteALivRestante -= Convert.ToDecimal(lstLocStck[0].quantite);
							}
							else
							{
								qteALiv = diffQte;
								qteALivRestante = 0;
							}
							lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, lstLocStck[0].Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), lstLocStck[0].nom, string.Empty, dtl.Note, new DateTime(), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
							if (qteALivRestante > 0)
							{
								List<Succursale> lstSucc;
								if (reserve != null && reserve.IdSuccursale > 0)
									lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.numero == reserve.IdSuccursale);
								else
									lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
								List<EntrepotDesservi> lstEDS = getDB.GetSuccursale.GetLstEntrepotDesservi(commande, tr.IdSuccursale, true);
								lstEDS.OrderBy(s => !s.EstEntrepot).ToList().ForEach(e =>
								{
									Succursale succ = lstSucc.Find(s => s.numero == e.IdEntrepotDesservi);
									if (succ != null)
									{
										lstSucc.Remove(succ);
										lstSucc.Insert(0, succ);
									}
								});
								Succursale surcReservation = lstSucc.Find(s => reserve != null && s.numero == reserve.IdSuccursale);
								if (surcReservation != null)
								{
									lstSucc.Remove(surcReservation);
									lstSucc.Insert(0, surcReservation);
								}
								foreach (Succursale succ in lstSucc)
								{
									GetDatabase.StructInventaire inv = getDB.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, succ.numero, true);
									if (inv.encommande <= 0)
										continue;
									qteALiv = 0;
									Localisation locCmd = getDB.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, succ.numero);
									LocalisationStock localStkCmde2 = getDB.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locCmd.Id, dtl.IdStock.Value);
									if (localStkCmde2 == null)
									{
										localStkCmde2 = new LocalisationStock(dtl.IdStock.Value, locCmd.Id, 0);
										LocalisationStock.Enregistrer2(commande, localStkCmde2, locCmd.IdSuccursale);
									}
									qte = lstAAjouter.FindAll(d => d.IdLocStock == localStkCmde2.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv.GetValueOrDefault() != 0).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
									if (inv.encommande - qte + localStkCmde2.quantite <= 0)
										continue;
									inv.encommande -= (qte - localStkCmde2.quantite);
									if (qteALivRestante > inv.encommande)
									{
										qteALiv = inv.encommande;
										qteALivRestante -= inv.encommande;
									}
									else
									{
										qteALiv = qteALivRestante;
										qteALivRestante = 0;
									}
									lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkCmde2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locCmd.Nom, string.Empty, dtl.Note, new DateTime(), succ.numero, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
									if (qteALivRestante <= 0)
										break;
								}
							}
						}
					}
				}
				else if (lstLocStck.Count == 0)
				{
					// No physical location is eligible, so the whole quantity comes from on-order
					// stock. The target is the entered quantity in the design tool, otherwise sold
					// minus shipped.
					decimal qteALivRestante = dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault();
					if (vmDtl.OutilConception)
					{
						qteALivRestante = vmDtl.QteALiv.Value;
					}
					List<Succursale> lstSucc;
					if (reserve != null && reserve.IdSuccursale > 0)
						lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.numero == reserve.IdSuccursale);
					else
						lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
					List<EntrepotDesservi> lstEDS = getDB.GetSuccursale.GetLstEntrepotDesservi(commande, tr.IdSuccursale, true);
					lstEDS.OrderBy(s => !s.EstEntrepot).ToList().ForEach(e =>
					{
						Succursale succ = lstSucc.Find(s => s.numero == e.IdEntrepotDesservi);
						if (succ != null)
						{
							lstSucc.Remove(succ);
							lstSucc.Insert(0, succ);
						}
					});
					Succursale surcReservation = lstSucc.Find(s => reserve != null && s.numero == reserve.IdSuccursale);
					if (surcReservation != null)
					{
						lstSucc.Remove(surcReservation);
						lstSucc.Insert(0, surcReservation);
					}
					foreach (Succursale succ in lstSucc)
					{
						GetDatabase.StructInventaire inv = getDB.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, succ.numero, true);
						if (inv.encommande <= 0)
							continue;
						Localisation locCmd = getDB.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, succ.numero);
						LocalisationStock localStkCmde2 = getDB.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locCmd.Id, dtl.IdStock.Value);
						if (localStkCmde2 == null)
						{
							localStkCmde2 = new LocalisationStock(dtl.IdStock.Value, locCmd.Id, 0);
							LocalisationStock.Enregistrer2(commande, localStkCmde2, locCmd.IdSuccursale);
						}
						decimal qte = lstAAjouter.FindAll(d => d.IdLocStock == localStkCmde2.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv.GetValueOrDefault() != 0).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
						if (inv.encommande - qte + localStkCmde2.quantite <= 0)
							continue;
						inv.encommande -= (qte - localStkCmde2.quantite);
						decimal qteALiv = 0;
						if (qteALivRestante > inv.encommande)
						{
							qteALiv = inv.encommande;
							qteALivRestante -= inv.encommande;
						}
						else
						{
							qteALiv = qteALivRestante;
							qteALivRestante = 0;
						}
						lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkCmde2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locCmd.Nom, string.Empty, dtl.Note, new DateTime(), succ.numero, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
						if (qteALivRestante <= 0)
							break;
					}
				}
				else if (lstLocStck.Count > 1)
				{
					// Several locations: first grouped by branch number ascending, then ordered
					// within each branch the same way as in the reservation path.
					if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
						lstLocStck = lstLocStck.OrderBy(l => l.idSuccursale).ThenByDescending(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
					else
						lstLocStck = lstLocStck.OrderBy(l => l.idSuccursale).ThenByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenBy(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
					List<EntrepotDesservi> lstEntrepotsDesservis = getDB.GetSuccursale.GetLstEntrepotDesservi(commande, tr.IdSuccursale, true);
					// Each served warehouse's locations are pulled to the front; the last one
					// visited lands first, as in the branch reordering. Every location is looked
					// up once by FindAll and again by RemoveAll.
					lstEntrepotsDesservis.OrderBy(s => !s.EstEntrepot).ToList().ForEach(l =>
					{
						List<LocalisationStock> lstLocStck2 = lstLocStck.FindAll(lstLoStock => { Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, lstLoStock.idLocalisation); return (loc != null && loc.IdSuccursale == l.IdEntrepotDesservi); });
						lstLocStck.RemoveAll(lstLoStock => { Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, lstLoStock.idLocalisation); return (loc != null && loc.IdSuccursale == l.IdEntrepotDesservi); });
						lstLocStck.InsertRange(0, lstLocStck2);
					});
					// The form branch's locations are re-sorted on their own flags and then put
					// ahead of all others, so they are drawn first.
					if (idSuccursale > 0)
					{
						List<LocalisationStock> lstLocStck2 = lstLocStck.FindAll(l => { Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, l.idLocalisation); return (loc != null && loc.IdSuccursale == idSuccursale); });
						if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
							lstLocStck2 = lstLocStck2.OrderByDescending(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
						else
							lstLocStck2 = lstLocStck2.OrderByDescending(l => l.LocalisationPrioritaire).ThenBy(l => l.LocalisationOverStock).ThenBy(l => l.LocalisationBoutique).ThenByDescending(l => l.LocalisationAApproAuto).ThenBy(l => l.quantite).ToList();
						lstLocStck.RemoveAll(l => { Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, l.idLocalisation); return (loc != null && loc.IdSuccursale == idSuccursale); });
						lstLocStck.InsertRange(0, lstLocStck2);
					}
					if (vmDtl.OutilConception)
					{
						// Greedy pass in list order: each location gives the smaller of its free
						// quantity and the remainder. Example: remainder 9 with free 4 then 6
						// gives rows of 4 and 5.
						decimal qteALivRestante = vmDtl.QteALiv.Value;
						foreach (LocalisationStock locStck2 in lstLocStck)
						{
							if (qteALivRestante <= 0)
								break;
							decimal qte = lstAAjouter.FindAll(d => d.IdLocStock == locStck2.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv.GetValueOrDefault() != 0).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
							if (locStck2.quantite - qte <= 0)
								continue;
							locStck2.quantite -= qte;
							Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, locStck2.idLocalisation);
							decimal qteALiv = 0;
							if (qteALivRestante <= Convert.ToDecimal(locStck2.quantite))
							{
								qteALiv = qteALivRestante;
								qteALivRestante = 0;
							}
							else
							{
								qteALiv = Convert.ToDecimal(locStck2.quantite);
								qteALivRestante -= Convert.ToDecimal(locStck2.quantite);
							}
							lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locStck2.nom, string.Empty, dtl.Note, new DateTime(), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
						}
						// Any shortfall after the physical locations goes to on-order stock, using
						// the same branch order as the other paths.
						if (qteALivRestante > 0)
						{
							List<Succursale> lstSucc;
							if (reserve != null && reserve.IdSuccursale > 0)
								lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.numero == reserve.IdSuccursale);
							else
								lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
							List<EntrepotDesservi> lstEDS = getDB.GetSuccursale.GetLstEntrepotDesservi(commande, tr.IdSuccursale, true);
							lstEDS.OrderBy(s => !s.EstEntrepot).ToList().ForEach(e =>
							{
								Succursale succ = lstSucc.Find(s => s.numero == e.IdEntrepotDesservi);
								if (succ != null)
								{
									lstSucc.Remove(succ);
									lstSucc.Insert(0, succ);
								}
							});
							Succursale surcReservation = lstSucc.Find(s => reserve != null && s.numero == reserve.IdSuccursale);
							if (surcReservation != null)
							{
								lstSucc.Remove(surcReservation);
								lstSucc.Insert(0, surcReservation);
							}
							foreach (Succursale succ in lstSucc)
							{
								GetDatabase.StructInventaire inv = getDB.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, succ.numero, true);
								if (inv.encommande <= 0)
									continue;
								Localisation locCmd = getDB.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, succ.numero);
								LocalisationStock localStkCmde2 = getDB.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locCmd.Id, dtl.IdStock.Value);
								if (localStkCmde2 == null)
								{
									localStkCmde2 = new LocalisationStock(dtl.IdStock.Value, locCmd.Id, 0);
									LocalisationStock.Enregistrer2(commande, localStkCmde2, locCmd.IdSuccursale);
								}
								decimal qte = lstAAjouter.FindAll(d => d.IdLocStock == localStkCmde2.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv.GetValueOrDefault() != 0).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
								if (inv.encommande - qte + localStkCmde2.quantite <= 0)
									continue;
								inv.encommande -= (qte - localStkCmde2.quantite);
								decimal qteALiv = 0;
								if (qteALivRestante > inv.encommande)
								{
									qteALiv = inv.encommande;
									qteALivRestante -= inv.encommande;
								}
								else
								{
									qteALiv = qteALivRestante;
									qteALivRestante = 0;
								}
								lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkCmde2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locCmd.Nom, string.Empty, dtl.Note, new DateTime(), succ.numero, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
								if (qteALivRestante <= 0)
									break;
							}
						}
					}
					else
					{
						// Same greedy pass and fallback, with sold minus shipped as the target in
						// place of the entered quantity.
						decimal qteALiv = 0;
						decimal diffQte = dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault();
						decimal qteALivRestante = dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault();
						foreach (LocalisationStock locStck2 in lstLocStck)
						{
							if (qteALivRestante <= 0)
								break;
							decimal qte = lstAAjouter.FindAll(d => d.IdLocStock == locStck2.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv.GetValueOrDefault() != 0).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
							if (locStck2.quantite - qte <= 0)
								continue;
							locStck2.quantite -= qte;
							Localisation loc = getDB.GetLocalisation.GetLocalisation(commande, locStck2.idLocalisation);
							if (qteALivRestante <= Convert.ToDecimal(locStck2.quantite))
							{
								qteALiv = qteALivRestante;
								qteALivRestante = 0;
							}
							else
							{
								qteALiv = Convert.ToDecimal(locStck2.quantite);
								qteALivRestante -= Convert.ToDecimal(locStck2.quantite);
							}
							lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, locStck2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locStck2.nom, string.Empty, dtl.Note, new DateTime(), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
						}
						if (qteALivRestante > 0)
						{
							List<Succursale> lstSucc;
							if (reserve != null && reserve.IdSuccursale > 0)
								lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.numero == reserve.IdSuccursale);
							else
								lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
							List<EntrepotDesservi> lstEDS = getDB.GetSuccursale.GetLstEntrepotDesservi(commande, tr.IdSuccursale, true);
							lstEDS.OrderBy(s => !s.EstEntrepot).ToList().ForEach(e =>
							{
								Succursale succ = lstSucc.Find(s => s.numero == e.IdEntrepotDesservi);
								if (succ != null)
								{
									lstSucc.Remove(succ);
									lstSucc.Insert(0, succ);
								}
							});
							Succursale surcReservation = lstSucc.Find(s => reserve != null && s.numero == reserve.IdSuccursale);
							if (surcReservation != null)
							{
								lstSucc.Remove(surcReservation);
								lstSucc.Insert(0, surcReservation);
							}
							foreach (Succursale succ in lstSucc)
							{
								GetDatabase.StructInventaire inv = getDB.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, succ.numero, true);
								if (inv.encommande <= 0)
									continue;
								Localisation locCmd = getDB.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, succ.numero);
								LocalisationStock localStkCmde2 = getDB.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locCmd.Id, dtl.IdStock.Value);
								if (localStkCmde2 == null)
								{
									localStkCmde2 = new LocalisationStock(dtl.IdStock.Value, locCmd.Id, 0);
									LocalisationStock.Enregistrer2(commande, localStkCmde2, locCmd.IdSuccursale);
								}
								decimal qte = lstAAjouter.FindAll(d => d.IdLocStock == localStkCmde2.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv.GetValueOrDefault() != 0).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
								if (inv.encommande - qte + localStkCmde2.quantite <= 0)
									continue;
								inv.encommande -= (qte - localStkCmde2.quantite);
								qteALiv = 0;
								if (qteALivRestante > inv.encommande)
								{
									qteALiv = inv.encommande;
									qteALivRestante -= inv.encommande;
								}
								else
								{
									qteALiv = qteALivRestante;
									qteALivRestante = 0;
								}
								lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, localStkCmde2.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteALiv), locCmd.Nom, string.Empty, dtl.Note, new DateTime(), succ.numero, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
								if (qteALivRestante <= 0)
									break;
							}
						}
					}
				}
				// Global setting: when on, the line's target is also placed on the transaction
				// branch's default location. Only the part not already covered by rows with
				// location-stock id 0 is added; those rows are counted across the whole list.
				if (Singleton.GetInstance.NonGestionInventaire)
				{
					decimal qteALiv = dtl.QteVendue.GetValueOrDefault() - dtl.QteExpedie.GetValueOrDefault();
					if (vmDtl.OutilConception)
					{
						qteALiv = vmDtl.QteALiv.Value;
					}
					decimal qteDejaUtilise = lstAAjouter.FindAll(d => d.IdLocStock == 0 && d.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(dd => dd.QteALiv.HasValue ? dd.QteALiv.Value : 0);
					// Example: target 5 with 2 already in id-0 rows gives 3, which is merged into
					// this call's row for the default location or added as a new row.
					decimal qteARetirer = qteALiv - qteDejaUtilise;
					if (qteARetirer > 0)
					{
						LocalisationStock ls; Localisation loc;
						(ls, loc) = Methodes.GetLocalisationStockPourLocDefaut(commande, tr.IdSuccursale, dtl.IdStock.Value);
						// Merges into this line's existing row for the default location, among the
						// rows added by this call.
						VmLivraison vm = lstAAjouter.Skip(nbLignesAvant).FirstOrDefault(s => s.IdLocStock == ls.Id);
						if (vm != null)
						{
							vm.QteALiv += Convert.ToDecimal(qteARetirer);
						}
						else
						{
							lstAAjouter.Add(new VmLivraison(dtl.IdLigneTransaction, ls.Id, dtl.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(qteARetirer), loc.Nom, string.Empty, dtl.Note, new DateTime(), loc.IdSuccursale, VmLivraison.TypeLigne.detail, dtl.Piece, (dtl.IdFournisseur.HasValue) ? dtl.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
						}
					}
				}
			}
		}
    }
}
