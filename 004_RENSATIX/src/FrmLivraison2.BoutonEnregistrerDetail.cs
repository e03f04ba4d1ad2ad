/*
 * Saves the quantity and location the user typed for the selected row of the delivery or transfer
 * grid, and takes one of three paths chosen by appelePar: a delivery, a transfer tied to a
 * transaction line, or a direct transfer of a stock item. Each path reads txtQuantite,
 * cmbLocalisation and, for transfers, the cmbDe and cmbA branch combos. It loads and updates
 * entities through the Singleton database accessors, then rebuilds the in-memory lists lstDetails
 * or lstTransferts and redraws the grid through RemplirTbl or RemplirTblTransfert. Both transfer
 * paths do their work on one Connexion inside a MySqlTransaction and commit only at the end. Every
 * failed check returns before anything is saved and leaves focus on the control that needs fixing.
 */
using ClosedXML.Excel;
using iText.Forms.Xfdf;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using RENSATIX.Services;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Localisation = RENSATIX.Entites.Localisation;
using LocalisationStock = RENSATIX.Entites.LocalisationStock;

namespace RENSATIX
{
	public partial class frmLivraison2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		#region Méthodes

		/// <summary>
		/// Uses the form-level state appelePar, idLivraison, lstDetails, lstTransferts,
		/// typeLivraisonEnCours, produitEnCours and stockEnCours. The selected grid row index is
		/// used directly as an index into lstDetails or lstTransferts, so both lists must stay in
		/// the same order as the grid rows.
		/// </summary>
		private void btnEnregistrerDetail_Click(object sender, EventArgs e)
		{
			if (appelePar == AppelePar.livraison)
			{
				// The delivery loaded here supplies Imprime, Statut, IdTransaction and the
				// delivery type. Everything below reads this same object, which is not reloaded
				// after any status update further down.
				Entites.Livraisons l = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);

				// Changing a delivery that has already been printed needs the extra
				// "modLivraisonImprimee" permission. If it is refused, the method stops before any
				// other check runs.
				if (l.Imprime)
				{
					// verifier autorisation s'il faut modifier la quantité
					if (!frmAutorisation.Autoriser("modLivraisonImprimee", ""))
						return;
				}

				// vmLiv is set only when exactly one row is selected. With zero or several
				// selected rows it stays null, and the code takes the non-ventilated path below.
				VirtualMode.VmLivraison vmLiv = null;

				if (dgvDetail.SelectedRows.Count == 1)
					vmLiv = lstDetails[dgvDetail.SelectedRows[0].Index];

				// Ventilated rows (any LivraisonVentile other than aucuneVentilation) do not touch
				// locations or stock. The quantity goes straight to the work order linked to the
				// transaction line.
				if (vmLiv != null && vmLiv.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
				{
					// validation de la quantité
					if (Methodes.champDouble(txtQuantite.Text) <= 0)
					{
						// A quantity of zero or less is rejected: the box is colored, focused and
						// its text selected so the user can retype it.
						txtQuantite.BackColor = Util.GetCouleurTextbox;
						txtQuantite.Focus();
						txtQuantite.SelectAll();
						return;
					}


					// verifier autorisation
					if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
						return;


					// The work order is fetched by the row's transaction line id. UpdateQte
					// receives both the new quantity and the work order's current Quantite.
					Transaction.BonDeTravail btr = Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(vmLiv.IdLigneTransaction);
					btr.UpdateQte(Methodes.champDecimal(txtQuantite.Text.Trim()), btr.Quantite);

					// The editor is cleared, and lstDetails is reloaded from the database before
					// RemplirTbl redraws the grid. This order makes the grid show the saved
					// quantity rather than the old in-memory row.
					btnViderDetail_Click(null, null);
					lstDetails = VirtualMode.VmLivraison.GetLstLivraison(idLivraison);
					RemplirTbl();

					// Editing a delivery that was already printed sets doitEtreReimprime, so the
					// delivery is flagged to be printed again.
					if (l.Imprime)
						doitEtreReimprime = true;
				}
				else
				{
					// This path reads the first selected row directly, so a row must be selected
					// here. The product and its category decide whether stock locations are
					// involved.
					Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstDetails[dgvDetail.SelectedRows[0].Index].IdLigneTransaction);
					Entites.Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dtlTransac.IdProduit);

					// cat is null when the product's category is not in LstCategories2. Several
					// checks below treat a null category like a category without reservation.
					Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

					// Validation des champs
					if (cmbLocalisation.SelectedValue == null && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee))
					{
						// A location is required when the category reserves stock or is an ordered
						// service (serviceCommandee). The combo is colored and dropped down so the
						// user can pick one.
						cmbLocalisation.BackColor = Util.GetCouleurTextbox;
						cmbLocalisation.Focus();
						cmbLocalisation.DroppedDown = true;
						return;
					}

					// succursaleId stays 0 when no location is chosen, and that 0 is passed to
					// GetNonExp.
					int succursaleId = 0;
					Entites.Localisation localisation = null;
					if (cmbLocalisation.SelectedValue != null)
						localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((int)cmbLocalisation.SelectedValue);

					if (localisation != null)
						succursaleId = localisation.IdSuccursale;

					// qteLiv holds the delivery-location data for this delivery, line and branch.
					// It is read only by the installation check below and may be null.
					Entites.LivraisonsLocalisation.Traite qteLiv = Entites.LivraisonsLocalisation.Traite.GetNonExp(idLivraison, dtlTransac.IdLigneTransaction, succursaleId);

					// The quantity is read as a decimal for saving, while the positivity check
					// parses the same text as a double.
					decimal qteEntree = Methodes.champDecimal(txtQuantite.Text.Trim());

					if (Methodes.champDouble(txtQuantite.Text) <= 0)
					{
						txtQuantite.BackColor = Util.GetCouleurTextbox;
						txtQuantite.Focus();
						txtQuantite.SelectAll();
						return;
					}

					// A second location check, by SelectedIndex, applies only to a known category
					// that reserves stock.
					if (cmbLocalisation.SelectedIndex == -1 && cat != null && !(cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable))
					{
						cmbLocalisation.BackColor = Util.GetCouleurTextbox;
						cmbLocalisation.Focus();
						cmbLocalisation.DroppedDown = true;
						return;
					}

					// En installation, on restreint les modifications aux quantités de livraison
					if (l.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_expedie).Id
						&& qteLiv != null
						&& qteLiv.QteReelleExpedie != 0
						&& qteEntree < Convert.ToDecimal(qteLiv.QteReelleExpedie))
					{
						// An installation already marked prealablement_expedie with a non-zero
						// real shipped quantity cannot go below that amount. For example, with 5
						// shipped, entering 3 shows the warning and stops, while 5 or 7 continues.
						Entites.Mesure uMesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
						string sAvertissement;
						if (Langue.IsAnglais())
							sAvertissement = string.Format("You can change your quantity up to what was shipped. Actual Quantity Shipped : {0} {1}.", Methodes.DecimalToString(qteLiv.QteReelleExpedie), uMesure.Code);
						else
							sAvertissement = string.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été expédié. Quantité réelle expédiée : {0} {1}.", Methodes.DecimalToString(qteLiv.QteReelleExpedie), uMesure.Code);

						// The message gives the shipped quantity and the unit code, then the
						// method returns without saving.
						MessageBox.Show(sAvertissement, "Attention");
						return;
					}


					// verifier autorisation
					if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
					{
						// Without the "FactureBonDeLivraison" permission nothing is saved.
						return;
					}
					else
					{
						// premier cas : produit non modifiable au niveau de l'inventaire
						// quantité de l'inventaire ne doit pas réduire, c'est déja fait lorsqu'on met l'état en renvoyé / expédié
						// il s'agit juste d'un changement de quantité à la liste de produit (de la livraison et non du retour)
						// mise à jour liste LivraisonsLocalisation				
						if (cat == null || cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee))
						{
							// First case: no category, or a category without reservation that is
							// not an ordered service. Only the delivered quantity of the line
							// changes; the record is fetched with location 0.
							Entites.LivraisonsLocalisation lLocalisation = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(idLivraison, dtlTransac.IdLigneTransaction, 0);
							// Avant keeps the previous delivered quantity before QteLivree is
							// overwritten with the entered one.
							decimal dAvant = lLocalisation.QteLivree;
							lLocalisation.Avant = lLocalisation.QteLivree;
							lLocalisation.QteLivree = qteEntree;
							lLocalisation.Update();

							// The line's shipped total swaps the old delivered quantity for the
							// new one. For example, QteExpedie 10, previous 4 and entered 6 gives
							// 10 - 4 + 6 = 12.
							dtlTransac.QteExpedie -= dAvant;
							dtlTransac.QteExpedie += qteEntree;
							dtlTransac.QteExpedie = (decimal)dtlTransac.QteExpedie;
							dtlTransac.UpdateExpedie();

							// A tracking record of type livraison is written for the line, with
							// the entered quantity as ValeurModifie and the transaction's branch.
							Entites.SuiviTransaction.Detail stran = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraison,
							Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(dtlTransac.IdTransaction), dtlTransac.IdTransaction);
							stran.ValeurModifie = Convert.ToDecimal(qteEntree);
							stran.Insert();

							//Dans la ligne de la livraison (dans le datagridview), mettre la quantité expédiée
							VirtualMode.VmLivraison dLivExpedie = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
							// The header row of the line shows the line's new shipped total, and
							// its detail row shows the quantity just entered. The grid is not
							// redrawn here.
							dLivExpedie.QteExp = Convert.ToDecimal(dtlTransac.QteExpedie);

							VirtualMode.VmLivraison dLivExpediedetail = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
							dLivExpediedetail.QteExp = Convert.ToDecimal(qteEntree);

							// Clears the editor and leaves the whole method. In this first case
							// the status update and the online-order code further down are not
							// reached.
							btnViderDetail_Click(null, null);
							return;
						}

						//Cas 2 : au niveau de l'inventaire
						Entites.LocalisationStock locStck = Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((int)cmbLocalisation.SelectedValue, (int)dtlTransac.IdStock);

						// The number of locations available for the line is counted before saving.
						// A count above 1 later lets the user place the rest of the quantity in
						// another location.
						int iSubLoc = GetLstLocalisation(dtlTransac).Count;

						// Ordered services are saved through EnregistrerDtlServiceCommande; every
						// other stock-tracked category goes through EnregistrerDtl.
						if (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)
							EnregistrerDtl(qteEntree, dtlTransac, locStck);
						else
							EnregistrerDtlServiceCommande(qteEntree, dtlTransac, locStck);

						// Rows whose planned quantity drops to zero are collected here and removed
						// only after both capping loops below.
						List<VirtualMode.VmLivraison> lstDelete = new List<VirtualMode.VmLivraison>();
						if (localisation.TypeDeLocalisation != Localisation.Type.enCommande && locStck != null)
						{
							// At a normal (not on-order) location, the stock left in that location
							// is shared among the other lines' detail rows that draw from the same
							// location-stock record, in list order. For example, with 8 available
							// and rows of 5 and 6: the first keeps 5 (3 left), the second is cut
							// to 3, and any later row is removed.
							decimal qteDisponible = Convert.ToDecimal(locStck.quantite);

							foreach (VirtualMode.VmLivraison dLiv in lstDetails.FindAll(d => d.IdLigneTransaction != dtlTransac.IdLigneTransaction && d.IdLocStock == locStck.Id && d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && d.QteALiv != 0))
							{
								// Once the shared quantity is used up, every later row on the same
								// location-stock record is dropped from the grid list.
								if (qteDisponible <= 0)
								{
									lstDelete.Add(dLiv);
									continue;
								}

								// A row asking for more than what is left is capped at what is
								// left, and the remaining amount becomes 0.
								if (dLiv.QteALiv > qteDisponible)
								{
									dLiv.QteALiv = qteDisponible;
									qteDisponible = 0;
								}
								else
								{
									qteDisponible -= (decimal)dLiv.QteALiv;
								}

								// A row left at zero or less after capping is also removed.
								if (dLiv.QteALiv <= 0)
									lstDelete.Add(dLiv);
							}
						}
						else if (locStck != null)
						{
							// At an on-order location, the available quantity is the branch's
							// on-order inventory plus the location stock. It is shared among the
							// other rows in the same way.
							StructInventaire struInv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc((int)dtlTransac.IdStock, localisation.IdSuccursale);
							decimal dDisponible = struInv.encommande + Convert.ToDecimal(locStck.quantite);

							foreach (VirtualMode.VmLivraison dLiv in lstDetails.FindAll(d => d.IdLigneTransaction != dtlTransac.IdLigneTransaction && d.IdLocStock == locStck.Id && d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && d.QteALiv != 0))
							{
								if (dDisponible <= 0)
								{
									lstDelete.Add(dLiv);
									continue;
								}

								if (dLiv.QteALiv > dDisponible)
								{
									dLiv.QteALiv = dDisponible;
									dDisponible = 0;
								}
								else
								{
									dDisponible -= (decimal)dLiv.QteALiv;
								}

								if (dLiv.QteALiv <= 0)
									lstDelete.Add(dLiv);
							}
						}

						// Removal only affects the grid list; nothing is deleted in the database
						// here.
						foreach (VirtualMode.VmLivraison vmL in lstDelete)
							lstDetails.Remove(vmL);

						try
						{
							// Sorts by transaction line, then line id, then row type as a number,
							// which keeps each header next to its details. If the conversion
							// throws FormatException, the list keeps its previous order.
							lstDetails = lstDetails.OrderBy(dtl => dtl.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
						}
						catch (FormatException)
						{ }

						// Redraws the grid from the capped and sorted list before the remaining
						// quantity is computed.
						RemplirTbl();

						// Quantité qui reste à localiser pour la ligne
						Entites.GetDatabase.StructPriorite struPrio = Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction);
						// The quantity still to place for the line is the sum of in hand, on order
						// and in transfer from the line's priority data.
						decimal dQteRestante = struPrio.enmain + struPrio.encommande + struPrio.entransfert;

						// For a header row from the design tool (OutilConception) that has a
						// planned quantity, that planned quantity replaces the computed remainder.
						VirtualMode.VmLivraison vmEntete = lstDetails.Find(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
						if (vmEntete.OutilConception && vmEntete.QteALiv.HasValue)
							dQteRestante = vmEntete.QteALiv.Value;

						// If some quantity is left and the line had more than one location before
						// this save, the editor stays on the same line so the rest can go to
						// another location.
						if (dQteRestante > 0 && iSubLoc > 1)
						{
							List<Entites.Localisation> lstLocalisation = GetLstLocalisation(dtlTransac);
							// No location left for the line means the product has to be ordered.
							// The user is told and the editor is cleared.
							if (lstLocalisation.Count == 0)
							{
								string sACommander;
								if (Langue.IsAnglais())
									sACommander = "This product must be ordered";
								else
									sACommander = "Ce produit doit être commandé";

								MessageBox.Show(sACommander, "Attention");
								btnViderDetail_Click(null, null);
								return;
							}

							// The SelectedIndexChanged handler is detached while DataSource and
							// SelectedIndex change, so the rebinding and the reset to -1 do not
							// run cmbLocalisation_SelectedIndexChanged.
							cmbLocalisation.DisplayMember = "Anglais";
							cmbLocalisation.ValueMember = "Id";
							cmbLocalisation.SelectedIndexChanged -= cmbLocalisation_SelectedIndexChanged;
							cmbLocalisation.DataSource = lstLocalisation;
							cmbLocalisation.SelectedIndex = -1;
							cmbLocalisation.SelectedIndexChanged += cmbLocalisation_SelectedIndexChanged;

							// Fills in the remaining quantity and opens the location list for the
							// next entry.
							txtQuantite.Text = Methodes.DecimalToString(dQteRestante);
							cmbLocalisation.Focus();
							cmbLocalisation.DroppedDown = true;

							// Reselects the line's header row so the next save applies to the same
							// transaction line.
							int idxEntete = lstDetails.FindIndex(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
							dgvDetail.Rows[idxEntete].Selected = true;
						}
						else
							btnViderDetail_Click(null, null);

						// État au niveau de la livraison
						if ((l.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_expedie).Id
							|| l.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_commande).Id))
						{
							// Rendue à complétée
							decimal dTotalLivre = Entites.Livraisons.GetTotalLivreParLivraison(idLivraison);
							// Delivery status is recalculated only for the two "prealablement"
							// statuses. Totals that come back as float are rounded to 2 decimals,
							// midpoint away from zero, before being compared with the decimal
							// delivered total. For example, 9.999 rounds to 10.00 and equals a
							// delivered total of 10.
							float dTotalExp = Entites.Livraisons.GetTotalExpParLivraison(idLivraison);
							float dTotalCompris = Entites.Livraisons.GetTotalCompParLivraison(idLivraison);

							// "Complete" is tested first, so when both totals match the delivered
							// total, the status becomes complete and not shipped.
							if (Convert.ToDecimal(System.Math.Round((double)dTotalCompris, 2, System.MidpointRounding.AwayFromZero)) == dTotalLivre)
							{
								Entites.TypeEntite ts = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.complete);
								// Sets the status to complete. Both dates are passed as
								// DateTime(1, 1, 1) along with the delivery's occurrence ids.
								Entites.Livraisons.UpdateStatutEtDate(idLivraison, ts.Id, l.IdOccurence, new DateTime(1, 1, 1), l.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraison, false, 0);
								if (Langue.IsAnglais())
									lblStatutLivraison.Text = ts.DescriptionAn;
								else
									lblStatutLivraison.Text = ts.DescriptionFr;

								// Refreshes the user information shown on the form after the
								// status change.
								RefreshInformationUsager();
							}
							else if (Convert.ToDecimal(System.Math.Round((double)dTotalExp, 2, System.MidpointRounding.AwayFromZero)) == dTotalLivre)
							{
								// Rendue à en cours car l'état pourrait se modifier à nouveau ou pour passer à partiel.
								Entites.TypeEntite te = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.expedie);
								// When only the shipped total matches, the status becomes expedie,
								// so it can still move to complete or partial later.
								Entites.Livraisons.UpdateStatutEtDate(idLivraison, te.Id, l.IdOccurence, new DateTime(1, 1, 1), l.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraison, false, 0);
								if (Langue.IsAnglais())
									lblStatutLivraison.Text = te.DescriptionAn;
								else
									lblStatutLivraison.Text = te.DescriptionFr;

								// Refreshes the user information shown on the form after the
								// status change.
								RefreshInformationUsager();
							}
						}



						// For deliveries handed over by the user (remisParVous), a delivery
						// information record gets stamped with the current user and time,
						// depending on the status read at the top of the method.
						if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
						{
							// Runs only when the grid still has rows and both the form's delivery
							// id and the loaded delivery id are positive.
							if (lstDetails.Count > 0 && idLivraison > 0 && l.IdLivraison > 0)
							{
								// Returns null when no information record exists yet; in that case
								// a new one is inserted below.
								Livraisons.Information livInformation = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(l.IdLivraison);
								if (l.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.expedie).Id
									|| l.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_expedie).Id)
								{
									//Envoyé -> Expédié : SAAN
									if (livInformation == null)
									{
										// Shipped statuses: a new record gets the user and time in
										// the same places as the completed case, except that the
										// fourth and fifth arguments are 0 and null.
										livInformation = new Livraisons.Information(l.IdLivraison, Auth.Usager.Id, DateTime.Now, 0, null, Auth.Usager.Id, DateTime.Now);
										livInformation.Insert();
									}
									else
									{
										// An existing record gets preparation and shipping stamped
										// with the same user and time.
										livInformation.IdUsagerPreparation = livInformation.IdUsagerExpedie = Auth.Usager.Id;
										livInformation.DatePreparation = livInformation.DateExpedie = DateTime.Now;

										livInformation.Update();
									}

								}
								else if (l.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.complete).Id
									|| l.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_commande).Id)
								{
									//Reçu -> Complété : SACO
									if (livInformation == null)
									{
										// Completed statuses: a new record gets the current user
										// and time in every user and date slot.
										livInformation = new Livraisons.Information(l.IdLivraison, Auth.Usager.Id, DateTime.Now, Auth.Usager.Id, DateTime.Now, Auth.Usager.Id, DateTime.Now);
										livInformation.Insert();
									}
									else
									{
										// An existing record gets preparation, completion and
										// shipping stamped together.
										livInformation.IdUsagerPreparation = livInformation.IdUsagerComplete = livInformation.IdUsagerExpedie = Auth.Usager.Id;
										livInformation.DatePreparation = livInformation.DateComplete = livInformation.DateExpedie = DateTime.Now;

										livInformation.Update();
									}
								}
							}
						}

					}
				}


				// Runs after both the ventilated path and the stock case; the first case returned
				// earlier. The transaction is read to see whether it comes from an online order.
				Entites.Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(l.IdTransaction, null, null, true);
				//Si la transaction contient un ID de commande en ligne et qu'il s'agit d'une livraison
				if (trans.IdCommandeEnLigne.HasValue && trans.IdCommandeEnLigne.Value > 0 && (l.TypeDeLivraison == Livraisons.TypeLivraison.livraison || l.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation))
				{
					//Si toutes les lignes ont été mises à complété dans la livraison, on fait la mise à jour chez Shopify
					if (LigneTousLivre(false, typeLivraisonEnCours, false))
					{
						// For an online order on a delivery type, once LigneTousLivre reports
						// every line delivered, the Shopify status is updated. The cursor shows
						// activity during the call.
						this.Cursor = Cursors.AppStarting;
						Entites.Singleton.GetInstance.GetDatabase.GetShopifyAPI.UpdateScheduledShopifyStatus(l, trans);
						this.Cursor = Cursors.Default;
					}
				}


				// Settings objects are created here to read how each online shop is synchronized.
				Entites.Parametre paramfct = new Entites.Parametre();
				Entites.Parametre.ParametreEnLigne parametreEnLigne = new Entites.Parametre.ParametreEnLigne();

				// The single | between the two shop tests is a logical OR on bools, with both
				// sides evaluated. Either shop must be set to parLeRegroupement, the transaction
				// must carry an online order id, and the delivery type must be one of the five
				// listed.
				if (((trans.BoutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.Boutique1 && paramfct.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement)
					| (trans.BoutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.Boutique2 && parametreEnLigne.TypeSyncBoutique2 == Entites.Parametre.VentesEnLigne.parLeRegroupement))
				   && trans.IdCommandeEnLigne.HasValue && trans.IdCommandeEnLigne.Value > 0
				   && (l.TypeDeLivraison == Livraisons.TypeLivraison.livraison
						|| l.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation
						|| l.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur
						|| l.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous
						|| l.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot
					))
				{
					// When every line is delivered, the grouped online order gets its delivery or
					// pickup date.
					if (LigneTousLivre(false, typeLivraisonEnCours, false))
					{
						// The date defaults to the delivery's own date.
						DateTime dteLiv = l.Date;

						if (l.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
						{
							// For a delivery before installation, the date shown in
							// lblDateLivraison2 is used instead. If that text does not parse, the
							// delivery's date is kept.
							try
							{
								dteLiv = Convert.ToDateTime(lblDateLivraison2.Text);
							}
							catch (Exception)
							{
							}
						}

						// mise à jour regroupement commande en ligne
						Entites.RegroupementApi.UpdateDateLivCueillette(trans.IdCommandeEnLigne.Value, dteLiv);

					}
				}
			}
			else if (appelePar == AppelePar.transfertBv || (appelePar == AppelePar.transfertDirect && lstTransferts != null && lstTransferts.Count > 0 && dgvDetail.SelectedRows.Count > 0 && lstTransferts[dgvDetail.SelectedRows[0].Index].IdLigneTransaction > 0))
			{
				// The opened connection and the transaction set on its command group every call
				// below that receives cnx.MySqlCommande. Any return before Commit leaves that
				// transaction uncommitted.
				using (Connexion cnx = new Connexion(true))
				{
					cnx.MySqlCommande.Connection.Open();
					using (MySqlTransaction mySqlTrans = cnx.MySqlCommande.Connection.BeginTransaction())
					{
						cnx.MySqlCommande.Transaction = mySqlTrans;
						// The selected row gives the transfer line being edited. A header row has
						// no transfer detail yet; a detail row points to an existing one.
						VirtualMode.VmTransfert vmTransfert = lstTransferts[dgvDetail.SelectedRows[0].Index];

						Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, vmTransfert.IdLigneTransaction);
						Entites.Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cnx.MySqlCommande, (int)dtlTransac.IdProduit);

						// Validation des champs

						if (Methodes.champDouble(txtQuantite.Text) <= 0)
						{
							// A quantity of zero or less is rejected, and the box is highlighted
							// for correction.
							txtQuantite.BackColor = Util.GetCouleurTextbox;
							txtQuantite.Focus();
							txtQuantite.SelectAll();
							return;
						}

						if (cmbLocalisation.SelectedIndex == -1)
						{
							// A source location is required.
							cmbLocalisation.BackColor = Util.GetCouleurTextbox;
							cmbLocalisation.Focus();
							cmbLocalisation.DroppedDown = true;
							return;
						}

						if (cmbA.SelectedIndex == -1)
						{
							// A destination branch is required.
							cmbA.Focus();
							cmbA.DroppedDown = true;
							return;
						}

						// Sending to the branch it comes from is refused.
						if ((int)cmbDe.SelectedValue == (int)cmbA.SelectedValue)
						{
							string tSuccDestMemeSuccDep;
							if (Langue.IsAnglais())
								tSuccDestMemeSuccDep = "The branch destination can not be the same as the departure branch";
							else
								tSuccDestMemeSuccDep = "La succursale de destination ne peut être la même que la succursale de départ";

							MessageBox.Show(tSuccDestMemeSuccDep, "Attention");
							return;
						}

						//Valider s'il reste de la quantité disponible
						if (!prod.IgnorerReserve)
						{
							// Unless the product ignores reservations, the entered quantity may
							// not exceed what the salesperson reserved on inventory at the
							// departure branch. For example, priorities of 3 and 2 allow up to 5,
							// so entering 6 shows the error.
							List<Entites.Transaction.Priorite> lstPriorite = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, Convert.ToInt32(cmbDe.SelectedValue));
							if (Methodes.champDecimal(txtQuantite.Text) > lstPriorite.Sum(p => p.Quantite))
							{
								string sErreur;
								if (Langue.IsAnglais())
									sErreur = string.Format("The quantity in inventory prioritized by the salesperson is less than the quantity entered. Quantity in inventory prioritized : {0} {1}. You must modify the salesperson's priorities.", Methodes.DecimalToString(lstPriorite.Sum(p => p.Quantite)), vmTransfert.UM);
								else
									sErreur = string.Format("La quantité en inventaire priorisée par le vendeur est inférieure à la quantité saisie. Quantité en inventaire priorisée : {0} {1}. Vous devez modifier les priorités du vendeur.", Methodes.DecimalToString(lstPriorite.Sum(p => p.Quantite)), vmTransfert.UM);

								MessageBox.Show(sErreur, "Attention");
								return;
							}
						}

						// idLivraison serves here as the transfer id. iNumTransfert is the numeric
						// part of the transfer number after its first character.
						Entites.Transfert tr = Singleton.GetInstance.GetDatabase2.GetTransfert.GetTransfertParId(cnx.MySqlCommande, idLivraison);
						int iNumTransfert = 0;
						// If the rest of the number is not all digits, only the digits before the
						// first '-' are used. For example, "X123" gives 123, and "X123-2" fails
						// the first parse and gives Substring(1, 3) = "123". With no '-' the value
						// stays 0.
						if (!int.TryParse(tr.Numero.Substring(1), out iNumTransfert))
						{
							int idxSeparator = tr.Numero.IndexOf('-');
							if (idxSeparator > -1)
								int.TryParse(tr.Numero.Substring(1, idxSeparator - 1), out iNumTransfert);
						}

						Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
						// A line without a unit of measure is looked up with id 0, so uMesure may
						// be null; it is null-checked where the new row is built.
						Entites.Mesure uMesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtlTransac.IdUniteMesure.HasValue ? dtlTransac.IdUniteMesure.Value : 0));

						decimal qteEntree = Methodes.champDecimal(txtQuantite.Text);
						decimal dQteActuelleTransfere = 0;
						decimal dQteDejaCommandee = 0;
						bool bNouveauTransfert = false;

						#region Validation des produits réservés, en commande, etc

						// A row without a target branch takes the one chosen in cmbA.
						if (vmTransfert.IdSCible == 0)
							vmTransfert.IdSCible = (int)cmbA.SelectedValue;

						//Valider s'il reste de la quantité disponible dans la succursale de destination
						int idLocSuccA = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnTransfert(cnx.MySqlCommande, vmTransfert.IdSCible);

						// idLocSuccA above is the destination branch's in-transfer location. Only
						// a detail row loads an existing transfer detail; a header row starts a
						// new transfer.
						Entites.Transfert.Detail dtlTransfert = null;
						if (vmTransfert.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.detail)
							dtlTransfert = Singleton.GetInstance.GetDatabase2.GetTransfert.GetDetailParId(cnx.MySqlCommande, vmTransfert.IdDtlTransfert);

						if (dtlTransfert != null)
						{
							// For an existing detail, dQteActuelleTransfere is the quantity
							// already transferred. dQteDejaCommandee sums the original priorities
							// prepared against it, and the new quantity cannot go below that.
							dQteActuelleTransfere = Convert.ToDecimal(dtlTransfert.QteTransfere);

							List<Entites.Transaction.PrioriteOriginal> lstPrioTransfert = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPrioriteParIdLigneTransfert(cnx.MySqlCommande, vmTransfert.IdDtlTransfert);
							dQteDejaCommandee = lstPrioTransfert.Sum(p => p.Quantite);

							// For example, with 4 prepared and 3 entered, a message lists each
							// preparation slip's reference and line, and nothing is saved.
							if (dQteDejaCommandee > 0 && qteEntree < dQteDejaCommandee)
							{
								string sMsgPrioTransfert;
								if (Langue.IsAnglais())
									sMsgPrioTransfert = "You can modify up to the quantity prepared. Quantity prepared : " + Methodes.DecimalToString(dQteDejaCommandee) + " Preparation slip : ";
								else
									sMsgPrioTransfert = "Vous pouvez modifier jusqu'à concurrence de la quantité préparée. Quantité préparée : " + Methodes.DecimalToString(dQteDejaCommandee) + " Bon de préparation : ";

								sMsgPrioTransfert += Environment.NewLine + Environment.NewLine + (Langue.IsAnglais() ? "Reference\tLine" : "Référence\tLigne");
								foreach (Entites.Transaction.PrioriteOriginal po in lstPrioTransfert)
								{
									sMsgPrioTransfert += Environment.NewLine;
									sMsgPrioTransfert += po.Reference.ToString() + "\t\t" + po.Ligne.ToString();
								}

								MessageBox.Show(sMsgPrioTransfert, "Attention");
								return;
							}
						}
						else
						{
							// A new transfer detail starts with id 0, for the form's transfer,
							// this transaction line and the line's stock.
							dtlTransfert = new Entites.Transfert.Detail(0, idLivraison, dtlTransac.IdLigneTransaction, (int)dtlTransac.IdStock);
							bNouveauTransfert = true;
						}

						//Si le stock d'origine est Vieux Stock, changé pour le stock réel (Attention gros travail)
						int idStockTemp = (int)dtlTransac.IdStock;

						// The line's header row gets a fresh list of inventory priorities at the
						// departure branch. The rebalancing below walks this list.
						VirtualMode.VmTransfert vmTransfertEnCours = lstTransferts.Find(t => t.IdLigneTransaction == dtlTransfert.IdLigneTransaction && t.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.entete);
						vmTransfertEnCours.LstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(cnx.MySqlCommande, dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, (int)cmbSuccDepart.SelectedValue);

						// For categories whose returns generate stock, an existing old-stock
						// record makes the source be the old stock. Without one, a partial
						// quantity (below what is left to transfer) calls NouveauStock with the
						// sum of the row's priorities.
						if (cat != null &&
							cat.RetourEnInv == Categories.Retour.genereStock && vmTransfert.LstPriorite != null)
						{
							Entites.Transfert.Stock vStock = Singleton.GetInstance.GetDatabase2.GetTransfert.GetStock(cnx.MySqlCommande, dtlTransac.IdLigneTransaction);
							if (vStock != null)
								idStockTemp = vStock.IdVieuxStock;

							if (vStock == null && Convert.ToDecimal(qteEntree) < vmTransfertEnCours.QteATransferer)
								NouveauStock(cnx.MySqlCommande, dtlTransac, tr.Numero, dtlTransfert, vmTransfert.LstPriorite.Sum(p => p.Quantite));
						}

						// locStck is the chosen source location for the source stock.
						// locStckEnTransfert is the destination's in-transfer location for the
						// line's stock and may be null.
						Entites.LocalisationStock locStck = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnx.MySqlCommande, (int)cmbLocalisation.SelectedValue, idStockTemp);
						Entites.LocalisationStock locStckEnTransfert = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnx.MySqlCommande, idLocSuccA, (int)dtlTransac.IdStock);


						if (!bNouveauTransfert)
						{
							// The source location changed: the old location gets back the quantity
							// transferred before, and the new one gives up the entered quantity.
							// For example, 5 from location A changed to 7 from B gives A +5 and B
							// -7.
							if (dtlTransfert.IdLocalisationDepart != locStck.idLocalisation)
							{
								LocalisationStock locStckTemp = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnx.MySqlCommande, dtlTransfert.IdLocalisationDepart, idStockTemp);
								if (locStckTemp != null)
								{
									locStckTemp.quantite += dQteActuelleTransfere;

									LocalisationStock.Enregistrer2(cnx.MySqlCommande, locStckTemp, locStckTemp.idSuccursale);
								}

								locStck.quantite -= qteEntree;
							}
							else
							{
								// Same location: only the difference is applied. For example, 5
								// changed to 7 gives +5 - 7 = -2.
								locStck.quantite += dQteActuelleTransfere;
								locStck.quantite -= qteEntree;

								#region Réservé Inventaire
								if (!prod.IgnorerReserve)
								{
									// dDiff is the old transferred quantity minus the new one. A
									// positive value frees reservation and a negative value needs
									// more.
									decimal dDiff = (dQteActuelleTransfere - qteEntree);
									if (dDiff > 0)
									{
										//L'entrée de quantité a fait en sorte qu'on est moins réservé pour ce transfert donc on doit libérer de la réservation
										//Insertion dans Priorité :
										//-Ajout d'une nouvelle ligne (Quantité modifiée, succursale de provenance, etc).
										//-Update de la ligne de priorité d'origine, modifier la quantité suite à ce transfert

										//Remettre la priorité dans la transaction d'origine
										Entites.Transaction.Priorite prio = new Entites.Transaction.Priorite(0, dtlTransac.IdLigneTransaction, (int)cmbSuccDepart.SelectedValue, DateTime.Now, 0, dDiff, Entites.Transaction.Priorite.ReserveSur.inventaire);
										// The freed dDiff is reserved again on inventory at the
										// departure branch and added to the header's list.
										prio.InsertSansOrdre2(cnx.MySqlCommande, vmTransfert.IdStock, true, iNumTransfert);

										vmTransfertEnCours.LstPriorite.Add(prio);

										//Enlever une ligne de priorité pour le transfert passé
										List<Entites.Transaction.Priorite> lstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransfertEtIdLigneTransac(cnx.MySqlCommande, vmTransfert.IdDtlTransfert, dtlTransac.IdLigneTransaction);

										// Transfer priorities for this detail are then reduced by
										// dDiff, first to last. For example, with dDiff 2 and
										// priorities of 1 and 4, the first is deleted (1 left) and
										// the second updated to 3.
										decimal qtePrioSupprTemp = Math.Abs(dDiff);

										foreach (Entites.Transaction.Priorite prior in lstPriorite)
										{
											if (qtePrioSupprTemp >= prior.Quantite)
											{
												prior.Delete2(cnx.MySqlCommande, true, iNumTransfert);
												qtePrioSupprTemp -= prior.Quantite;
											}
											else
											{
												prior.UpdateQte2(cnx.MySqlCommande, (prior.Quantite - qtePrioSupprTemp), true, iNumTransfert);
												qtePrioSupprTemp = 0;
											}

											if (qtePrioSupprTemp <= 0)
												break;

										}
									}
									else if (dDiff < 0)
									{
										// On est plus réserve pour ce transfert qu'avant ce qui nous oblige à effacer des lignes de transfert pour rebalancer (simlilaire à la méthode GererTransfert() de la classe Priorites).
										// Insertion d'un nouveau transfert pour ce qui n'est pas pris par les documenter des lignes qui reste

										// Effacer des lignes parmi toutes les lignes de priorité "reservé" du stockActuel
										decimal qteAReallouer = Math.Abs(dDiff);

										// More is now transferred: inventory priorities on the
										// header are used up in order, skipping empty ones, until
										// |dDiff| is covered. A priority used in full is deleted
										// and set to 0 before TraiterATransferer is called.
										foreach (Entites.Transaction.Priorite prior in vmTransfertEnCours.LstPriorite)
										{
											if (prior.Quantite <= 0)
												continue;

											if (qteAReallouer >= prior.Quantite)
											{
												prior.Delete2(cnx.MySqlCommande, true, iNumTransfert);
												qteAReallouer -= prior.Quantite;

												prior.Quantite = 0;
												prior.TraiterATransferer(cnx.MySqlCommande);
											}
											else
											{
												prior.UpdateQte2(cnx.MySqlCommande, (prior.Quantite - qteAReallouer), true, iNumTransfert);
												prior.Quantite -= qteAReallouer;
												qteAReallouer = 0;
											}

											if (qteAReallouer <= 0)
												break;
										}

										//creation de la nouvelle ligne de transfert
										Entites.Transaction.Priorite prioReste = new Transaction.Priorite(0, dtlTransac.IdLigneTransaction,
													(int)cmbA.SelectedValue, DateTime.Now,
													0, Math.Abs(dDiff), Entites.Transaction.Priorite.ReserveSur.transfert);
										// A transfer priority of the full |dDiff| toward the
										// destination branch, linked to this transfer detail,
										// records the extra quantity.
										prioReste.IdLigneTransfert = vmTransfert.IdDtlTransfert;
										prioReste.InsertSansOrdre2(cnx.MySqlCommande, vmTransfert.IdStock, true, iNumTransfert);
									}
								}
								#endregion
							}
						}
						else
						{
							// A new transfer only takes the entered quantity out of the source
							// location.
							locStck.quantite -= qteEntree;
						}

						if (locStckEnTransfert == null)
						{
							// With no in-transfer record at the destination, one is created
							// holding the entered quantity minus the prepared quantity. Its branch
							// id is looked up because the save below needs it.
							locStckEnTransfert = new LocalisationStock();
							locStckEnTransfert.idLocalisation = idLocSuccA;
							locStckEnTransfert.idStock = (int)dtlTransac.IdStock;
							locStckEnTransfert.quantite = qteEntree - dQteDejaCommandee;

							// Besoin de l'info idSuccursale pour l'enregistrement par la suite
							locStckEnTransfert.idSuccursale = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cnx.MySqlCommande, idLocSuccA).IdSuccursale;
						}
						else
						{
							// An existing in-transfer record swaps the previous quantity for the
							// new one.
							locStckEnTransfert.quantite -= dQteActuelleTransfere;
							locStckEnTransfert.quantite += qteEntree;
						}

						// Both location-stock records are saved on the same transaction.
						LocalisationStock.Enregistrer2(cnx.MySqlCommande, locStck, locStck.idSuccursale);
						LocalisationStock.Enregistrer2(cnx.MySqlCommande, locStckEnTransfert, locStckEnTransfert.idSuccursale);
						#endregion

						#region Création nouveau détail du transfert 

						// The detail always takes the current source location, in-transfer
						// destination, both branches and the quantity, stored as float.
						dtlTransfert.IdLocalisationDepart = (int)cmbLocalisation.SelectedValue;
						dtlTransfert.IdLocalisationDestination = idLocSuccA;
						dtlTransfert.IdSuccursaleDepart = (int)cmbDe.SelectedValue;
						dtlTransfert.IdSuccursaleDestination = (int)cmbA.SelectedValue;
						dtlTransfert.QteTransfere = (float)qteEntree;

						// A new detail is inserted here; the transfer priority created below is
						// linked to its IdDetail.
						if (bNouveauTransfert)
						{
							// Insert du Transfert

							dtlTransfert.Insert(cnx.MySqlCommande);

							// création priorite succursale de destination et ajuster succursale d'origine.

							if (!prod.IgnorerReserve)
							{
								// If the row had no priority list, the departure branch's
								// inventory priorities are loaded.
								if (vmTransfert.LstPriorite == null)
									vmTransfert.LstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(cnx.MySqlCommande, dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, (int)cmbSuccDepart.SelectedValue);

								// The entered quantity is taken from the inventory priorities in
								// order. For example, with priorities of 2 and 5 and 4 entered,
								// the first is deleted and the second becomes 3.
								decimal dQteTemp = qteEntree;

								foreach (Entites.Transaction.Priorite pr in vmTransfert.LstPriorite)
								{
									if (pr.Quantite <= 0)
										continue;

									if (dQteTemp >= pr.Quantite)
									{
										pr.Delete2(cnx.MySqlCommande, true, iNumTransfert);
										dQteTemp -= pr.Quantite;

										pr.Quantite = 0;
										pr.TraiterATransferer(cnx.MySqlCommande);
									}
									else
									{
										pr.UpdateQte2(cnx.MySqlCommande, (pr.Quantite - dQteTemp), true, iNumTransfert);
										pr.Quantite -= dQteTemp;
										dQteTemp = 0;
									}

									if (dQteTemp <= 0)
										break;
								}



								// The whole entered quantity is then reserved as a transfer
								// priority toward the destination branch.
								Entites.Transaction.Priorite pri = new Entites.Transaction.Priorite(0, dtlTransac.IdLigneTransaction,
												(int)cmbA.SelectedValue, DateTime.Now,
												0, Convert.ToDecimal(qteEntree), Entites.Transaction.Priorite.ReserveSur.transfert);
								pri.IdLigneTransfert = dtlTransfert.IdDetail;
								pri.InsertSansOrdre2(cnx.MySqlCommande, (int)dtlTransac.IdStock, true, iNumTransfert);
							}

							//Mettre à jour la succursale réservé de la ligne de transac
							Entites.Transaction.Detail.IgnorerReserve dtlIR = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(cnx.MySqlCommande, dtlTransac.IdLigneTransaction);
							if (dtlIR != null)
								dtlIR.UpdateSuccursale2(cnx.MySqlCommande, vmTransfert.IdSCible, null, null);
						}
						else
							dtlTransfert.Update(cnx.MySqlCommande);

						#endregion

						// Pending transfer requests for this line toward the destination branch
						// are deleted, since this transfer now covers them.
						List<Entites.Transaction.ProduitATransferer.Detail> lstDem = Singleton.GetInstance.GetDatabase2.GetTransfert.GetDemandeNonTraite(cnx.MySqlCommande, dtlTransac.IdLigneTransaction, Convert.ToInt32(cmbA.SelectedValue));

						foreach (Entites.Transaction.ProduitATransferer.Detail dtlDem in lstDem)
							dtlDem.DeleteDemande(cnx.MySqlCommande);

						Entites.Transaction trans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cnx.MySqlCommande, dtlTransac.IdTransaction);

						// The transaction's salesperson is notified with the line, quantity, both
						// branches and the user's comment.
						Entites.Notification nNotification = new Entites.Notification();
						nNotification.AUsager = trans.IdUsagerVendeur;

						if (Langue.IsAnglais())
							nNotification.Commentaire = "Row : " + dtlTransac.Ligne + " | Qty transferred : " + Methodes.DecimalToString(qteEntree) + " | Departure : " + cmbDe.Text + " | Destination : " + cmbA.Text + " | " + txtCommentaire.Text.Trim();
						else
							nNotification.Commentaire = "Ligne : " + dtlTransac.Ligne + " | Qté transférée : " + Methodes.DecimalToString(qteEntree) + " | Départ : " + cmbDe.Text + " | Destination : " + cmbA.Text + " | " + txtCommentaire.Text.Trim();
						nNotification.DateRequise = dtpDateTransfert.Date;
						nNotification.commentaireGlobal = string.Empty;
						nNotification.Date = DateTime.Now;
						// An empty planned-date box stores DateTime(1, 1, 1) instead of the
						// control's date.
						if (string.IsNullOrWhiteSpace(dtpDateTransfert.txtDate.Text))
							nNotification.datePrevue = new DateTime(1, 1, 1);
						else
							nNotification.datePrevue = dtpDateTransfert.Date;
						nNotification.DeUsager = Auth.Usager.Id;
						nNotification.idLigneTransaction = dtlTransac.IdLigneTransaction;
						nNotification.numReference = trans.Reference.ToString();
						nNotification.typeNotification = Entites.Notification.TypeNotification.enTransfert;
						nNotification.IdSuccursale = trans.IdSuccursale;

						nNotification.Insert2(cnx.MySqlCommande);

						// A new transfer records the full entered quantity in tracking and
						// inventory movements. An edit records only the difference from the
						// previous quantity.
						if (bNouveauTransfert)
						{
							Entites.SuiviTransaction.Detail stran = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.transfertEnCours,
							vmTransfert.IdSCible, dtlTransac.IdTransaction, cnx.MySqlCommande);
							stran.ValeurModifie = Convert.ToDecimal(qteEntree);
							stran.Insert2(cnx.MySqlCommande);

							//Ajouter MouvementInv
							Entites.MouvementInv mi = new Entites.MouvementInv(cnx.MySqlCommande, (int)dtlTransac.IdProduit, locStckEnTransfert.idStock,
								tr.Numero, string.Empty, Convert.ToDouble(qteEntree),
								Entites.MouvementInv.Provenance.transfert,
								Entites.MouvementInv.ActionPosee.creer,
								vmTransfert.IdSCible, idLocSuccA);

							// Every movement comes in pairs: plus at the destination's in-transfer
							// location, minus at the source location.
							mi = new Entites.MouvementInv(cnx.MySqlCommande, (int)dtlTransac.IdProduit, locStck.idStock,
								tr.Numero, string.Empty, Convert.ToDouble(qteEntree) * -1,
								Entites.MouvementInv.Provenance.transfert,
								Entites.MouvementInv.ActionPosee.creer,
								vmTransfert.IdSActuel, (int)cmbLocalisation.SelectedValue);
						}
						else
						{
							Entites.SuiviTransaction.Detail stran = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.transfertEnCours,
							vmTransfert.IdSCible, dtlTransac.IdTransaction, cnx.MySqlCommande);
							// Example of an edit: 5 changed to 7 records +2 in tracking, +2 at the
							// destination and -2 at the source.
							stran.ValeurModifie = Convert.ToDecimal(qteEntree - dQteActuelleTransfere);
							stran.Insert2(cnx.MySqlCommande);

							//Ajouter MouvementInv

							Entites.MouvementInv mi = new Entites.MouvementInv(cnx.MySqlCommande, (int)dtlTransac.IdProduit, locStckEnTransfert.idStock,
								tr.Numero, string.Empty, Convert.ToDouble(qteEntree - dQteActuelleTransfere),
								Entites.MouvementInv.Provenance.transfert,
								Entites.MouvementInv.ActionPosee.modifier,
								vmTransfert.IdSCible, idLocSuccA);

							mi = new Entites.MouvementInv(cnx.MySqlCommande, (int)dtlTransac.IdProduit, locStck.idStock,
								tr.Numero, string.Empty, Convert.ToDouble(qteEntree - dQteActuelleTransfere) * -1,
								Entites.MouvementInv.Provenance.transfert,
								Entites.MouvementInv.ActionPosee.modifier,
								vmTransfert.IdSActuel, (int)cmbLocalisation.SelectedValue);

						}

						#region Mettre à jour les totaux du datagridview

						// The header's totals first undo the old quantity and then apply the new
						// one. For example, to-transfer 10 and transferred 5, edited from 5 to 7:
						// 10 + 5 - 7 = 8 to transfer and 5 - 5 + 7 = 7 transferred.
						vmTransfertEnCours.QteATransferer += Convert.ToDecimal(dQteActuelleTransfere);
						vmTransfertEnCours.QteTransfere -= Convert.ToDecimal(dQteActuelleTransfere);

						vmTransfertEnCours.QteATransferer -= Convert.ToDecimal(qteEntree);
						vmTransfertEnCours.QteTransfere += Convert.ToDecimal(qteEntree);


						if (bNouveauTransfert)
						{
							// A new transfer adds a detail row built from the saved detail, with
							// the location names and the unit code, or empty when there is no
							// unit.
							VmTransfert vmNouvTransfert = new VmTransfert(dtlTransfert.IdDetail, dtlTransac.IdLigneTransaction, dtlTransac.Ligne, string.Empty, string.Empty,
									((Entites.Localisation)cmbLocalisation.SelectedItem).Nom, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationNomParId(cnx.MySqlCommande, idLocSuccA), 0, (int)cmbDe.SelectedValue, (int)cmbA.SelectedValue,
									Convert.ToDecimal(dtlTransfert.QteTransfere), uMesure != null ? uMesure.Code : String.Empty, iNumTransfert, VmTransfert.TypeLigne.detail);

							lstTransferts.Add(vmNouvTransfert);
						}
						else
						{
							// An edited row shows the new quantity and source location name.
							vmTransfert.QteTransfere = Convert.ToDecimal(qteEntree);
							vmTransfert.SActuel = ((Entites.Localisation)cmbLocalisation.SelectedItem).Nom;
						}

						// The selected index is kept before the list is sorted and redrawn, and is
						// then reselected by position.
						int idxSelect = dgvDetail.SelectedRows[0].Index;

						// Sorting by line and then row type keeps each header above its detail
						// rows.
						lstTransferts = lstTransferts.OrderBy(d => d.Ligne).ThenBy(d => Convert.ToInt16(d.TypeDeLigne)).ToList();
						RemplirTblTransfert();

						// Once a transfer line is saved, the departure and destination branch
						// pickers are locked.
						cmbSuccDepart.Enabled = false;
						cmbSuccDestination.Enabled = false;

						// When a new transfer leaves some quantity still to move, the departure
						// combo is reset to the departure branch and the quantity box stays active
						// for the next entry.
						if (vmTransfertEnCours.QteATransferer > 0 && bNouveauTransfert)
						{
							cmbDe.SelectedIndex = -1;
							cmbDe.SelectedValue = cmbSuccDepart.SelectedValue;
							txtQuantite.Focus();
							txtQuantite.SelectAll();
						}
						else
						{
							btnViderDetail_Click(null, null);
						}

						cmbA.Enabled = false;

						// The database work is committed only after the grid and controls have
						// been updated.
						mySqlTrans.Commit();

						#endregion

						dgvDetail.Rows[idxSelect].Selected = true;
					}
					// The connection is closed after the transaction block ends.
					cnx.MySqlCommande.Connection.Close();
				}
			}
			else if (appelePar == AppelePar.transfertDirect)
			{
				// Validation des champs
				if (Methodes.champDouble(txtQuantite.Text) <= 0)
				{
					// Direct transfer without a transaction line: only the first failing check is
					// reported, and nothing is saved.
					txtQuantite.BackColor = Util.GetCouleurTextbox;
					txtQuantite.Focus();
					txtQuantite.SelectAll();
				}
				else if (cmbLocalisation.SelectedIndex == -1)
				{
					cmbLocalisation.BackColor = Util.GetCouleurTextbox;
					cmbLocalisation.Focus();
					cmbLocalisation.DroppedDown = true;
				}
				else if (cmbDe.SelectedIndex == -1)
				{
					cmbDe.Focus();
					cmbDe.DroppedDown = true;
				}
				else if (cmbA.SelectedIndex == -1)
				{
					cmbA.Focus();
					cmbA.DroppedDown = true;
				}
				else if ((int)cmbDe.SelectedValue == (int)cmbA.SelectedValue)
				{
					string tSuccDestMemeSuccDep;
					if (Langue.IsAnglais())
						tSuccDestMemeSuccDep = "The branch destination can not be the same as the departure branch";
					else
						tSuccDestMemeSuccDep = "La succursale de destination ne peut être la même que la succursale de départ";

					// The same-branch check comes last, after all four controls have a value.
					MessageBox.Show(tSuccDestMemeSuccDep, "Attention");
				}
				else
				{
					// The database work runs on one transaction, as in the other transfer path.
					using (Connexion cnx = new Connexion(true))
					{
						cnx.MySqlCommande.Connection.Open();
						using (MySqlTransaction mySqlTrans = cnx.MySqlCommande.Connection.BeginTransaction())
						{
							cnx.MySqlCommande.Transaction = mySqlTrans;

							Entites.Transfert tr = Singleton.GetInstance.GetDatabase2.GetTransfert.GetTransfertParId(cnx.MySqlCommande, idLivraison);
							#region Validation des produits réservés, en commande, etc

							VmTransfert vmTrans = null;
							bool bNouveauTransfert = false;
							// With no selected row, the quantity starts a new transfer detail.
							if (dgvDetail.SelectedRows.Count > 0)
								vmTrans = lstTransferts[dgvDetail.SelectedRows[0].Index];
							else
								bNouveauTransfert = true;

							decimal dQteSaisie = Methodes.champDecimal(txtQuantite.Text);

							decimal dQteActuelleTransfere = 0;
							decimal dQteDejaCommandee = 0;

							Entites.Transfert.Detail dtlTransfert = null;
							if (vmTrans != null)
							{
								// An existing detail cannot go below the quantity already
								// prepared, with the same message as the other path.
								dtlTransfert = Singleton.GetInstance.GetDatabase2.GetTransfert.GetDetailParId(cnx.MySqlCommande, vmTrans.IdDtlTransfert);
								List<Entites.Transaction.PrioriteOriginal> lstPrioTransfert = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPrioriteParIdLigneTransfert(cnx.MySqlCommande, vmTrans.IdDtlTransfert);
								dQteDejaCommandee = lstPrioTransfert.Sum(p => p.Quantite);
								if (dQteDejaCommandee > 0 && dQteSaisie < dQteDejaCommandee)
								{
									string sMsgPrioTransfert;
									if (Langue.IsAnglais())
										sMsgPrioTransfert = "You can modify up to the quantity prepared. Quantity prepared : " + Methodes.DecimalToString(dQteDejaCommandee) + " Preparation slip : ";
									else
										sMsgPrioTransfert = "Vous pouvez modifier jusqu'à concurrence de la quantité préparée. Quantité préparée : " + Methodes.DecimalToString(dQteDejaCommandee) + " Bon de préparation : ";

									sMsgPrioTransfert += Environment.NewLine + Environment.NewLine + (Langue.IsAnglais() ? "Reference\tLine" : "Référence\tLigne");
									foreach (Entites.Transaction.PrioriteOriginal po in lstPrioTransfert)
									{
										sMsgPrioTransfert += Environment.NewLine;
										sMsgPrioTransfert += po.Reference.ToString() + "\t\t" + po.Ligne.ToString();
									}

									MessageBox.Show(sMsgPrioTransfert, "Attention");
									return;
								}
							}

							// idLocDest is the destination branch's in-transfer location.
							int idSuccDe = (int)cmbDe.SelectedValue;
							int idSuccA = (int)cmbA.SelectedValue;
							int idLocDep = (int)cmbLocalisation.SelectedValue;
							int idLocDest = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnTransfert(cnx.MySqlCommande, idSuccA);

							// The category comes from the product currently loaded on the form,
							// not from a transaction line.
							Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitEnCours.categorie);

							if (dtlTransfert != null)
							{
								// For an existing detail, the previous quantity and previous
								// source location are kept for the stock adjustments.
								dQteActuelleTransfere = Convert.ToDecimal(dtlTransfert.QteTransfere);
								idLocDep = dtlTransfert.IdLocalisationDepart;
							}

							int idStockEnCours = stockEnCours.id;

							//Création nouveau détail du transfert 
							if (dtlTransfert == null)
								dtlTransfert = new Entites.Transfert.Detail(0, idLivraison, 0, stockEnCours.id);

							// The destination location is set only while nothing has been received
							// (QteRecue 0 or less), so a received transfer keeps its destination.
							dtlTransfert.IdLocalisationDepart = (int)cmbLocalisation.SelectedValue;
							if (dtlTransfert.QteRecue <= 0)
								dtlTransfert.IdLocalisationDestination = idLocDest;
							dtlTransfert.IdSuccursaleDepart = (int)cmbDe.SelectedValue;
							dtlTransfert.IdSuccursaleDestination = (int)cmbA.SelectedValue;
							dtlTransfert.QteTransfere = (float)dQteSaisie;

							// The detail is saved before the stock and reservation adjustments.
							if (bNouveauTransfert)
								dtlTransfert.Insert(cnx.MySqlCommande);
							else
								dtlTransfert.Update(cnx.MySqlCommande);

							// dMax is the quantity to move to the destination's reservations;
							// dDiff is the quantity to release.
							decimal dMax = 0;
							decimal dDiff = 0;

							if (bNouveauTransfert)
							{
								// For a new transfer of a stock-generating category that moves
								// less than what is in hand at the departure branch, a new stock
								// is created. The whole entered quantity becomes dMax.
								Entites.GetDatabase.StructInventaire struTest = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(cnx.MySqlCommande, stockEnCours.id, idSuccDe, false);

								// Besoin de créer un nouveau stock
								if (cat != null && cat.RetourEnInv == Categories.Retour.genereStock && dQteSaisie < struTest.enmain)
								{
									NouveauStockTransfertDirect(cnx.MySqlCommande, dtlTransfert, tr.Numero, idStockEnCours, dQteSaisie, idSuccA);
								}

								dMax = dQteSaisie;
							}


							LocalisationStock locStck = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnx.MySqlCommande, (int)cmbLocalisation.SelectedValue, idStockEnCours);
							LocalisationStock locStckEnTransfert = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnx.MySqlCommande, idLocDest, stockEnCours.id);

							if (bNouveauTransfert)
							{
								// A new transfer takes the entered quantity from the source
								// location.
								locStck.quantite -= dQteSaisie;
							}
							else
							{
								// On an edit that changes the source location, the old location
								// gets back the previous quantity, saved right away, and the new
								// one gives up the entered quantity.
								if (idLocDep != locStck.idLocalisation)
								{
									LocalisationStock locStckTemp = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnx.MySqlCommande, idLocDep, idStockEnCours);
									if (locStckTemp != null)
									{
										locStckTemp.quantite += dQteActuelleTransfere;

										LocalisationStock.Enregistrer2(cnx.MySqlCommande, locStckTemp, locStckTemp.idSuccursale);
									}

									locStck.quantite -= dQteSaisie;
								}
								else
								{
									// On an edit with the same location, only the difference is
									// applied.
									locStck.quantite += dQteActuelleTransfere;
									locStck.quantite -= dQteSaisie;
								}

								//Calculer la balance de réservation pour le transfert
								decimal dEcart = dQteActuelleTransfere - dQteSaisie;
								// For example, 5 changed to 3 gives dEcart 2, so dDiff is 2; 5
								// changed to 8 gives dEcart -3, so dMax is 3.
								if (dEcart > 0)
									dDiff = dEcart;
								else if (dEcart < 0)
									dMax = Math.Abs(dEcart);
							}



							if (locStckEnTransfert == null)
							{
								locStckEnTransfert = new LocalisationStock();
								locStckEnTransfert.idLocalisation = idLocDest;
								locStckEnTransfert.idStock = stockEnCours.id;
								// A missing in-transfer record is created with the entered
								// quantity minus the prepared quantity.
								locStckEnTransfert.quantite = dQteSaisie - dQteDejaCommandee;
							}
							else
							{
								locStckEnTransfert.quantite -= dQteActuelleTransfere;
								locStckEnTransfert.quantite += dQteSaisie;
							}

							// Both location-stock records are saved on the transaction.
							LocalisationStock.Enregistrer2(cnx.MySqlCommande, locStck, locStck.idSuccursale);
							LocalisationStock.Enregistrer2(cnx.MySqlCommande, locStckEnTransfert, locStckEnTransfert.idSuccursale);
							#endregion

							// Destination reservations on this stock are taken highest Ordre
							// first. dDiff is recomputed as what is reserved there minus the
							// entered quantity; for example, 6 reserved and 3 entered gives 3 to
							// release.
							if (dDiff > 0)
							{
								//Moins transféré : libérer des priorités de la succursale de destination
								List<Entites.Transaction.Priorite> lstPrioTemp = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(cnx.MySqlCommande, stockEnCours.id, idSuccA).OrderByDescending(p => p.Ordre).ToList();

								dDiff = lstPrioTemp.Sum(p => p.Quantite) - dQteSaisie;
								if (dDiff > 0)
								{
									// On est plus réservé sur cette succursale
									foreach (Entites.Transaction.Priorite lstPrio in lstPrioTemp)
									{
										Entites.Transaction.Detail dtlTemp = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, lstPrio.IdLigneTransaction);

										Entites.Transaction transTemp = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cnx.MySqlCommande, dtlTemp.IdTransaction);

										decimal dPrioQteAdd = 0;

										// A priority bigger than what is left is reduced, and
										// deleted if it reaches 0 or less. A smaller one is
										// deleted in full, and the search moves on.
										if (dDiff <= lstPrio.Quantite)
										{
											dPrioQteAdd = dDiff;

											lstPrio.Quantite -= dDiff;

											if (lstPrio.Quantite <= 0)
												lstPrio.Delete2(cnx.MySqlCommande, true, transTemp.Reference);
											else
												lstPrio.UpdateQte2(cnx.MySqlCommande, lstPrio.Quantite, true, transTemp.Reference);

											dDiff = 0;
										}
										else
										{
											dPrioQteAdd = lstPrio.Quantite;
											dDiff -= lstPrio.Quantite;
											lstPrio.Delete2(cnx.MySqlCommande, true, transTemp.Reference);
										}

										//Ajout priorité sur ce stock de la succursale de départ
										Entites.Transaction.Priorite nouvPriorite = new Entites.Transaction.Priorite(0, dtlTemp.IdLigneTransaction, idSuccDe, DateTime.Now,
											0, dPrioQteAdd, Entites.Transaction.Priorite.ReserveSur.inventaire);
										// The released amount is reserved again on inventory at
										// the departure branch for the same line, using that
										// transaction's reference.
										nouvPriorite.InsertSansOrdre2(cnx.MySqlCommande, stockEnCours.id, true, transTemp.Reference);

										//Ajout Suivi Transac
										Entites.SuiviTransaction.Detail suivTrans = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTemp.IdLigneTransaction, Auth.Usager.Id,
																Entites.SuiviTransaction.ActionPosee.transfertEnCours, idSuccDe, dtlTemp.IdTransaction);
										// Tracking records the release as a negative value at the
										// departure branch.
										suivTrans.ValeurModifie = dPrioQteAdd * -1;
										suivTrans.Insert2(cnx.MySqlCommande);

										//Ajout Notification
										Entites.Notification notif = new Entites.Notification();

										// The salesperson of that transaction is told how much
										// left transfer number tr.Numero.
										notif.AGroupeUsager = Entites.Notification.GroupNotification.aucun;
										notif.AUsager = transTemp.IdUsagerVendeur;

										if (Langue.IsAnglais())
											notif.Commentaire = string.Format("{0:N2} {1} removed from transfer #{2}. Product : {3}", dPrioQteAdd, vmTrans != null ? vmTrans.UM : string.Empty, tr.Numero, dtlTemp.Description);
										else
											notif.Commentaire = string.Format("{0:N2} {1} retirée du transfert #{2}. Produit : {3}", dPrioQteAdd, vmTrans != null ? vmTrans.UM : string.Empty, tr.Numero, dtlTemp.Description);

										notif.commentaireGlobal = string.Empty;
										notif.Date = DateTime.Now;
										notif.DeUsager = Auth.Usager.Id;
										notif.idLigneTransaction = dtlTemp.IdLigneTransaction;
										notif.numReference = transTemp.Reference.ToString();
										notif.typeNotification = Entites.Notification.TypeNotification.enTransfert;
										notif.IdSuccursale = transTemp.IdSuccursale;

										notif.Insert2(cnx.MySqlCommande);

										if (dDiff <= 0)
											break;
									}

								}
							}

							// Departure-branch inventory priorities are ordered with those of
							// transactions at the destination branch first, then the others, each
							// by Ordre. Their quantities are first added back to the available
							// figure. Priorities of other branches that this figure still covers
							// stay reserved; the others are turned into transfer priorities until
							// dMax is used up.
							if (dMax > 0)
							{
								//On augmente la priorité pour la succursale de destination.
								//Balayer la liste des priorités pour augmenter la quantité


								Entites.GetDatabase.StructInventaire struInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(cnx.MySqlCommande, stockEnCours.id, idSuccDe, false);

								List<Entites.Transaction.Priorite> lstPrioTemp = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(cnx.MySqlCommande, stockEnCours.id, idSuccDe, Entites.Transaction.Priorite.ReserveSur.inventaire).OrderBy(p => p.Ordre).ToList();

								List<Entites.Transaction.Priorite> lstPrioTemp2 = new List<Entites.Transaction.Priorite>();

								lstPrioTemp2.AddRange(lstPrioTemp.FindAll(p => p.IdSuccursaleTransaction == idSuccA).OrderBy(p => p.Ordre));
								lstPrioTemp2.AddRange(lstPrioTemp.FindAll(p => p.IdSuccursaleTransaction != idSuccA).OrderBy(p => p.Ordre));

								lstPrioTemp2.ForEach(p => { struInv.reserve -= p.Quantite; struInv.disponible += p.Quantite; });

								foreach (Entites.Transaction.Priorite lstPrio in lstPrioTemp2)
								{
									if (lstPrio.IdSuccursaleTransaction != idSuccA && struInv.disponible >= lstPrio.Quantite)
									{
										//La quantité disponible suffit pour cette priorité
										struInv.reserve += lstPrio.Quantite;
										struInv.disponible -= lstPrio.Quantite;
										continue;
									}

									Entites.Transaction.Detail dtlTemp = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, lstPrio.IdLigneTransaction);
									Entites.Transaction transTemp = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cnx.MySqlCommande, dtlTemp.IdTransaction);

									decimal dPrioQteAdd = 0;

									// The same partial or full take as above, measured against
									// dMax.
									if (dMax <= lstPrio.Quantite)
									{
										dPrioQteAdd = dMax;

										lstPrio.Quantite -= dMax;

										if (lstPrio.Quantite <= 0)
											lstPrio.Delete2(cnx.MySqlCommande, true, transTemp.Reference);
										else
											lstPrio.UpdateQte2(cnx.MySqlCommande, lstPrio.Quantite, true, transTemp.Reference);

										dMax = 0;
									}
									else
									{
										dPrioQteAdd = lstPrio.Quantite;
										dMax -= lstPrio.Quantite;
										lstPrio.Delete2(cnx.MySqlCommande, true, transTemp.Reference);
									}

									//Ajout priorité sur ce stock de cette succursale afin de documenter le transfert.
									Entites.Transaction.Priorite nouvPriorite = new Entites.Transaction.Priorite(0, dtlTemp.IdLigneTransaction, idSuccA, DateTime.Now,
										0, dPrioQteAdd, Entites.Transaction.Priorite.ReserveSur.transfert);
									// Each moved amount becomes a transfer priority at the
									// destination branch, linked to the transfer detail.
									nouvPriorite.IdLigneTransfert = dtlTransfert.IdDetail;
									nouvPriorite.InsertSansOrdre2(cnx.MySqlCommande, stockEnCours.id, true, transTemp.Reference);

									//Ajout Notification
									Entites.Notification notif = new Entites.Notification();
									notif.AUsager = transTemp.IdUsagerVendeur;

									if (Langue.IsAnglais())
										notif.Commentaire = "Row : " + dtlTemp.Ligne + " | Qty transferred : " + Methodes.DecimalToString(dPrioQteAdd) + " | Departure : " + cmbDe.Text + " | Destination : " + cmbA.Text + " | " + txtCommentaire.Text.Trim();
									else
										notif.Commentaire = "Ligne : " + dtlTemp.Ligne + " | Qté transférée : " + Methodes.DecimalToString(dPrioQteAdd) + " | Départ : " + cmbDe.Text + " | Destination : " + cmbA.Text + " | " + txtCommentaire.Text.Trim();
									notif.DateRequise = dtpDateTransfert.Date;
									notif.commentaireGlobal = string.Empty;
									notif.Date = DateTime.Now;
									if (string.IsNullOrWhiteSpace(dtpDateTransfert.txtDate.Text))
										notif.datePrevue = new DateTime(1, 1, 1);
									else
										notif.datePrevue = dtpDateTransfert.Date;
									notif.DeUsager = Auth.Usager.Id;
									notif.idLigneTransaction = dtlTemp.IdLigneTransaction;
									notif.numReference = transTemp.Reference.ToString();
									notif.typeNotification = Entites.Notification.TypeNotification.enTransfert;
									notif.IdSuccursale = transTemp.IdSuccursale;

									notif.Insert2(cnx.MySqlCommande);

									//Ajout Suivi Transac
									Entites.SuiviTransaction.Detail suivTrans = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTemp.IdLigneTransaction, Auth.Usager.Id,
															Entites.SuiviTransaction.ActionPosee.transfertEnCours, idSuccA, dtlTemp.IdTransaction);
									suivTrans.ValeurModifie = dPrioQteAdd;
									suivTrans.Insert2(cnx.MySqlCommande);

									if (dMax <= 0)
										break;
								}

								// The order numbers of the departure branch's inventory priorities
								// are recomputed after the changes.
								Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(cnx.MySqlCommande, stockEnCours.id, idSuccDe, Entites.Transaction.Priorite.ReserveSur.inventaire);
							}



							#region MouvementInv et Suivi
							// Inventory movements follow the same pattern as the other path: full
							// quantity for a new transfer, difference for an edit, plus at the
							// destination and minus at the source.
							if (bNouveauTransfert)
							{
								//Ajouter MouvementInv
								Entites.MouvementInv mi = new Entites.MouvementInv(cnx.MySqlCommande, produitEnCours.id, locStckEnTransfert.idStock,
									tr.Numero, string.Empty, Convert.ToDouble(dQteSaisie),
									Entites.MouvementInv.Provenance.transfert,
									Entites.MouvementInv.ActionPosee.creer, idSuccA, idLocDest);

								mi = new Entites.MouvementInv(cnx.MySqlCommande, produitEnCours.id, locStck.idStock,
									tr.Numero, string.Empty, Convert.ToDouble(dQteSaisie) * -1,
									Entites.MouvementInv.Provenance.transfert,
									Entites.MouvementInv.ActionPosee.creer, idSuccDe, (int)cmbLocalisation.SelectedValue);
							}
							else
							{
								//Ajouter MouvementInv
								Entites.MouvementInv mi = new Entites.MouvementInv(cnx.MySqlCommande, produitEnCours.id, locStckEnTransfert.idStock,
									tr.Numero, string.Empty, Convert.ToDouble(dQteSaisie - dQteActuelleTransfere),
									Entites.MouvementInv.Provenance.transfert,
									Entites.MouvementInv.ActionPosee.modifier, idSuccA, idLocDest);

								mi = new Entites.MouvementInv(cnx.MySqlCommande, produitEnCours.id, locStck.idStock,
									tr.Numero, string.Empty, Convert.ToDouble(dQteSaisie - dQteActuelleTransfere) * -1,
									Entites.MouvementInv.Provenance.transfert,
									Entites.MouvementInv.ActionPosee.modifier, idSuccDe, (int)cmbLocalisation.SelectedValue);
							}


							#endregion

							#region Mettre à jour les totaux du datagridview

							// The display list is reloaded from the database. Each header with a
							// transaction line then gets its sold quantity and its inventory
							// priorities at the transfer's departure branch.
							lstTransferts = Singleton.GetInstance.GetDatabase2.GetTransfert.GetTransfertDirectPourAffichage(cnx.MySqlCommande, idLivraison);

							foreach (VmTransfert trt in lstTransferts)
							{
								if (trt.IdLigneTransaction <= 0 || trt.TypeDeLigne == VmTransfert.TypeLigne.detail)
									continue;

								Entites.Transaction.Detail dtlTemp = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, trt.IdLigneTransaction);

								// A line without a sold quantity shows 0.
								trt.QteCommande = dtlTemp.QteVendue != null ? (decimal)dtlTemp.QteVendue : 0;

								List<Entites.Transaction.Priorite> lstPrio = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(cnx.MySqlCommande, trt.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, tr.IdSuccursaleDepart);
								trt.QteATransferer = lstPrio.Sum(p => p.Quantite);
							}

							#endregion

							// Commits all detail, stock, reservation, notification and movement
							// changes together.
							mySqlTrans.Commit();

						}

						cnx.MySqlCommande.Connection.Close();
					}

					// The grid is redrawn and the branch pickers locked after the connection is
					// closed. The prepared-quantity return above skips this.
					RemplirTblTransfert();
					cmbSuccDepart.Enabled = false;
					cmbSuccDestination.Enabled = false;
					btnViderDetail_Click(null, null);
				}
			}
		}

		#endregion
	}
}
