/*
 * Handles the end of a cell edit in the delivery detail grid for two quantity columns, reading and
 * writing through MySqlConnector and the Singleton data layers. For the quantity-to-deliver column
 * on a delivery not yet saved, the typed value is checked, then capped by the work-order balance,
 * by sold minus shipped quantities, or by a stock-based adjustment, and stored on the row model.
 * For the shipped-quantity column on a saved delivery, the edit must pass authorization and guards
 * for billed lines, delivery status, already shipped or prepared totals and invoice price. It then
 * applies the difference inside one transaction: it updates the work order, rewrites a single
 * location row, removes from location rows, or adds to them with automatic rows for any leftover.
 * The form state lstDetails, idLivraison, idSuccursale, action and typeLivraisonEnCours is read,
 * and lstDetails is reloaded, before the grid is rebuilt through BeginInvoke.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.VirtualMode.VmLivraison;

namespace RENSATIX
{
    public partial class frmBonPreparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		/// <summary>
		/// Event handler for the end of a cell edit in dgvDetail. The value being handled is the
		/// row model's QteSaisieNouvelle, not the cell, and lstDetails must line up index for index
		/// with the grid rows.
		/// </summary>
		private void dgvDetail_CellEndEdit(System.Object sender, DataGridViewCellEventArgs e)
		{
			// Skips the header row (-1) and any grid row with no matching entry in lstDetails, so
			// the lstDetails[e.RowIndex] lookups below stay in range.
			if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
			{

				//QUANTITÉ À LIVRER
				if (dgvDetail.Columns[e.ColumnIndex].Name == ColQteALivrer.Name)
				{
					// The row model behind the edited grid row; its QteALiv is what this branch
					// finally updates.
					VirtualMode.VmLivraison liv = lstDetails[e.RowIndex];
					// Only detail rows are handled here, and only while the delivery has no id yet
					// (idLivraison <= 0), so nothing is written to delivery rows in this branch.
					if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && idLivraison <= 0)
					{
                        // A row is processed only when its ValeurModifie flag is set.
                        if (liv.ValeurModifie)
						{
							// The flag is cleared before any check, so every early exit below
							// still leaves it off.
							liv.ValeurModifie = false;

							// The typed text kept in QteSaisieNouvelle is turned into a decimal by
							// Methodes.champDecimal.
							decimal nouvelleQte = Methodes.champDecimal(liv.QteSaisieNouvelle);
							// Zero and negative values are rejected with a message, and QteALiv
							// keeps its previous value.
							if (nouvelleQte <= 0)
							{
                                string str = "La quantité saisie doit être positive.";
                                // Each user message is built in French and replaced by its English
                                // text when Langue.IsAnglais() is true; the same pattern repeats
                                // for every message in this handler.
                                if (Langue.IsAnglais())
                                {
                                    str = "The entered quantity should be positive.";
                                }
                                MessageBox.Show(str, "Attention");
                            }
							else if (nouvelleQte > liv.QteMaxALiv)
							{
                                // QteMaxALiv cannot be null here, because a lifted comparison with
                                // a null value is false and this branch is not reached; .Value
                                // therefore does not throw.
                                string str = "La quantité saisie ne peut pas dépasser la quantité maximale à préparer: " + Methodes.DecimalToString(liv.QteMaxALiv.Value) + " " + liv.UM;
                                if (Langue.IsAnglais())
                                {
                                    str = "The entered quantity cannot be greater than the maximum quantity to prepare: " + Methodes.DecimalToString(liv.QteMaxALiv.Value) + " " + liv.UM;
                                }
                                MessageBox.Show(str, "Attention");
                            }
							else
							{
								// A pooled connection is opened explicitly, because the data-layer
								// calls below all run on the command it carries.
								using (Connexion conn = new Connexion(pooling: true))
								{
									conn.MySqlCommande.Connection.Open();
									MySqlCommand cmd = conn.MySqlCommande;

									// prod and cat stay null for ventilated lines, which is why
									// later tests treat a null category like a line with no
									// reservation.
									Entites.Produit prod = null;
									Entites.Transaction.Detail dtlTransac = null;

									Entites.Categories cat = null;

									// The transaction detail row supplies the sold, shipped,
									// product and stock ids used for every cap below.
									dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, liv.IdLigneTransaction);
									//EST-CE QU'IL Y A DÉJà DES DÉTAILS D'INSTALLATION ?======================
									if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && Singleton.GetInstance.GetDatabase2.GetFacturation.EstInstallationDetaille(cmd, liv.IdLigneTransaction))
									{
										// A line that already has installation details is left as
										// is: the handler exits without storing the typed
										// quantity.
										conn.MySqlCommande.Connection.Close();
										conn.Dispose();
										return;
									}

									//AJUSTEMENT DE QUANTITÉ SELON INVENTAIRE===============================
									if (liv.LivraisonVentile == VirtualMode.VmLivraison.Detaille.aucuneVentilation)
									{
										// Needs the detail to carry a product id, since .Value on
										// an empty nullable throws.
										prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, dtlTransac.IdProduit.Value);
										// The category comes from the cached list, so it is null
										// when the product's category is not in that list.
										cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
									}

									// The reads that decide the cap run inside one transaction,
									// which is committed once the capping is done.
									using (MySqlTransaction tr = cmd.Connection.BeginTransaction())
									{
										// MySqlConnector rejects a command run on a connection
										// with an active transaction unless the command's
										// Transaction is set to it.
										cmd.Transaction = tr;

										// Ventilated lines are capped by the balance of their work
										// order instead of by inventory.
										if (liv.LivraisonVentile != VirtualMode.VmLivraison.Detaille.aucuneVentilation)
										{

											//Est-ce que la qte a livrer à changé
											decimal qteComm = (liv.QteComm == null ? 0 : liv.QteComm.Value);
											decimal qteLiv = 0;
											decimal balMtn = 0;

											// The work order tied to the transaction line provides
											// the installation-detail or control id that delivered
											// quantities are counted by.
											Entites.Transaction.BonDeTravail bt = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cmd, liv.IdLigneTransaction);

											//qte a livrer
											if (bt.IdDetailInstallation > 0)
												qteLiv = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParInsDetaille(cmd, bt.IdDetailInstallation);
											else if (bt.IdDetailControle > 0)
												qteLiv = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParControleIns(cmd, bt.IdDetailControle);

											// The row's own shipped quantity is taken out of the
											// delivered total so it is not counted against itself.
											qteLiv -= liv.QteExp.GetValueOrDefault(0);

											// Example: ordered 10, delivered 7 of which this row
											// shipped 2, so qteLiv is 5 and balMtn is 5; a typed 8
											// stays 8 after the ordered cap and is then lowered to
											// 5 with a message.
											balMtn = qteComm - qteLiv;

											//on ajuste la quantité selon la balance à livrer
											if (nouvelleQte > qteComm)
												nouvelleQte = qteComm;
											// Exceeding the balance is not refused; the user is
											// told the balance and the quantity is lowered to it.
											if (nouvelleQte > balMtn)
											{
                                                string prsn = string.Format("Vous dépassez la balance à livrer. Balance : {0} {1}", Methodes.DecimalToString(balMtn), liv.UM);
                                                if (Langue.IsAnglais())
                                                {
                                                    prsn = string.Format("You exceed the balance to be delivered. Balance : {0} {1}", Methodes.DecimalToString(balMtn), liv.UM);
                                                }
                                                MessageBox.Show(prsn, "Attention");
												nouvelleQte = balMtn;
											}
										}
										else
										{
											// No category, or a category with no reservation mode
											// that still manages inventory, is capped by what
											// remains unshipped on the line; any other category
											// goes through the stock-based adjustment.
											if (cat == null || (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire))
											{
												// Example: sold 10 and already shipped 4 leaves 6,
												// so a typed 9 becomes 6.
												if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && nouvelleQte > (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0))
													nouvelleQte = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);
												else if (nouvelleQte > (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0) + (liv.QteExp ?? 0))
													nouvelleQte = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0) + (liv.QteExp ?? 0);

											}
											else
											{
												// The stock record is read by the detail's stock id,
												// which must be set.
												Entites.Stock st = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);

												// AjusterQuantite receives the quantity by ref and
												// may change it according to product, stock and
												// category.
												Methodes.AjusterQuantite(prod, st, cat, ref nouvelleQte, true);

												if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete)
												{
													Entites.GetDatabase.StructPriorite structPrio = new Entites.GetDatabase.StructPriorite();
													decimal qteLiv;
													if (cat == null)
														cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
													// Products that honor reserves in an
													// inventory-managed category are capped by the
													// line's priority quantities; others by sold minus
													// shipped.
													if (prod.IgnorerReserve == false && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
													{
														structPrio = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
														// The ceiling is the sum of on-hand, on-order and
														// in-transfer quantities recorded for the
														// transaction line.
														qteLiv = (structPrio.enmain + structPrio.encommande + structPrio.entransfert);
													}
													else
														qteLiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

													if (nouvelleQte > qteLiv)
														nouvelleQte = qteLiv;


													// cheminLivraison is the header row of the same
													// transaction line, either the row itself or the one
													// found in lstDetails.
													VirtualMode.VmLivraison cheminLivraison = null;
													if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete)
														cheminLivraison = liv;
													else
														cheminLivraison = lstDetails.Find(v => v.IdLigneTransaction == liv.IdLigneTransaction && v.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
													if (cheminLivraison != null)
													{
														// When the header row has OutilConception set, its
														// QteALiv plus qteExpOutil is a further ceiling.
														if (cheminLivraison.OutilConception)
														{
															decimal qteExpOutil = 0;

															if (cheminLivraison.QteALiv != null && nouvelleQte > cheminLivraison.QteALiv.Value + qteExpOutil)
																nouvelleQte = cheminLivraison.QteALiv.Value + qteExpOutil;
														}
													}
												}
											}
										}

										// Commits the transaction that wrapped the capping reads.
										tr.Commit();
									}

									conn.MySqlCommande.Connection.Close();
								}

								// The capped value is stored only after the connection closes, and
								// only when both range checks passed.
								liv.QteALiv = nouvelleQte;
							}
                        }
					}
				}
				//QUANTITÉ À EXPÉDIER
				else if (dgvDetail.Columns[e.ColumnIndex].Name == ColQteExpedie.Name)
				{
					
					// Same row lookup as above, for the shipped-quantity column.
					VirtualMode.VmLivraison liv = lstDetails[e.RowIndex];
					// Shipped quantities can only be edited on detail rows of a delivery that
					// already exists.
					if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && idLivraison > 0)
					{
						if (liv.ValeurModifie)
						{
							liv.ValeurModifie = false;
							// As in the other column, zero or negative input is refused before any
							// database work.
							decimal nouvelleQte = Methodes.champDecimal(liv.QteSaisieNouvelle);
							if (nouvelleQte <= 0)
							{
                                string str = "La quantité saisie doit être positive.";
                                if (Langue.IsAnglais())
                                {
                                    str = "The entered quantity should be positive.";
                                }
                                MessageBox.Show(str, "Attention");
                            }
							else
							{
								// The edit needs the FactureBonDeLivraison authorization; when it
								// is refused nothing happens, not even the EndEdit at the end.
								if (frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
								{
									using (Connexion conn = new Connexion(pooling: true))
									{
										conn.MySqlCommande.Connection.Open();
										MySqlCommand cmd = conn.MySqlCommande;
										
										// The delivery is loaded once here, and its Statut is the
										// value used by every status test below.
										Entites.Livraisons livraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(cmd, idLivraison);

										// A printed delivery can only be changed with the
										// additional modLivraisonImprimee authorization.
										if (livraison.Imprime && !frmAutorisation.Autoriser("modLivraisonImprimee", ""))
										{
											conn.MySqlCommande.Connection.Close();
											conn.Dispose();
											return;
                                        }

										decimal qteTotalLivre = 0;
										Entites.Produit prod = null;
										Entites.Transaction.Detail dtlTransac = null;
										Entites.Categories cat = null;
										// The transaction detail row read here is later changed
										// and saved when a single location row is rewritten.
										dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, liv.IdLigneTransaction);

										//EST-CE QU'IL Y A DÉJà DES DÉTAILS D'INSTALLATION ?======================
										if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(liv.IdLigneTransaction))
										{
											conn.MySqlCommande.Connection.Close();
											conn.Dispose();
											return;
                                        }

										//AJUSTEMENT DE QUANTITÉ SELON INVENTAIRE===============================
										if (liv.LivraisonVentile == VirtualMode.VmLivraison.Detaille.aucuneVentilation)
										{
											prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, dtlTransac.IdProduit.Value);
											cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
											if (prod.IgnorerReserve == false && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
											{
												Entites.GetDatabase.StructPriorite structPrio = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
												qteTotalLivre = (structPrio.enmain + structPrio.encommande + structPrio.entransfert);
											}
											else
												qteTotalLivre = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

											// A line that already has an invoice id cannot have
											// its delivery changed.
											if (dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0)
											{
                                                string str = "Vous ne pouvez pas modifier cette livraison puisque la ligne a été facturée";
                                                if (Langue.IsAnglais())
                                                {
                                                    str = "You can not modify this delivery since the line has been billed";
                                                }
                                                MessageBox.Show(str, "Attention");
                                                conn.MySqlCommande.Connection.Close();
                                                conn.Dispose();

                                                return;
                                            }
                                            
											// The status number defaults to 0 when the delivery's
											// status is not in the cached list, and no status
											// number test below then matches.
											Entites.TypeEntite statut = Singleton.GetInstance.LstStatutInstallation.Find(st => st.Id == livraison.Statut);
											int valStatut = 0;
											if (statut != null)
												valStatut = statut.Numero;
											// Shipped or completed deliveries are locked when the
											// form is in modification mode, unless the category is
											// of the installation kind.
											if ((valStatut == (int)Entites.TypeEntite.Numerotation.expedie || valStatut == (int)Entites.TypeEntite.Numerotation.complete) && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation && action == Action.modification)
                                            {
                                                string str = "Vous ne pouvez pas modifier cette livraison puisqu'elle est déjà sorti de l'inventaire";
                                                if (Langue.IsAnglais())
                                                {
                                                    str = "You can not modify this delivery since it is already out of inventory";
                                                }
                                                MessageBox.Show(str, "Attention");
                                                conn.MySqlCommande.Connection.Close();
                                                conn.Dispose();

                                                return;
                                            }

											// Both Find calls need these status numbers to exist
											// in the cached list, since .Id is read on their
											// results.
											if ((livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.prealablement_expedie).Id) ||
												(livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.complete).Id))
											{
												// For a previously shipped or completed delivery,
												// the edit is refused once the shipped total reaches
												// the delivered total for this line and delivery.
												decimal qteLivree = Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(cmd, liv.IdLigneTransaction, idLivraison);
												if (qteLivree > 0)
												{
													decimal qteExpedie = Entites.LivraisonsLocalisation.GetTotalExpedieParIdLigneTransacEtIdLivraison(cmd, liv.IdLigneTransaction, idLivraison);

													if (qteExpedie >= qteLivree)
													{
                                                        string str = "Vous ne pouvez pas modifier cette livraison puisqu'elle est expédiée en entier";
                                                        if (Langue.IsAnglais())
                                                        {
                                                            str = "You can not change this delivery since it is shipped in full";
                                                        }
                                                        MessageBox.Show(str, "Attention");
                                                        conn.MySqlCommande.Connection.Close();
                                                        conn.Dispose();

                                                        return;
                                                    }
                                                }

											}
											// The new quantity cannot go below what is already
											// shipped for this line in this delivery; for example,
											// with 3 shipped, a typed 2 is refused with the
											// shipped figure shown.
											decimal resQteExpedie = Entites.LivraisonsLocalisation.GetTotalExpedieParIdLigneTransacEtIdLivraison(cmd, liv.IdLigneTransaction, idLivraison);
											if (nouvelleQte < resQteExpedie)
											{
												//'il faut en premier/avant modifier le detail de livraison pour mettre la quantité restante
												//'en quantité a livrer
												Entites.Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
                                                string str = string.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été expédié. Quantité réelle expédiée : {0} {1}.", Methodes.DecimalToString(resQteExpedie), mesure.Code);
                                                if (Langue.IsAnglais())
                                                {
                                                    str = string.Format("You can change your quantity up to what was shipped. Actual Quantity Shipped : {0} {1}.", Methodes.DecimalToString(resQteExpedie), mesure.Code);
                                                }
                                                MessageBox.Show(str, "Attention");
                                                conn.MySqlCommande.Connection.Close();
                                                conn.Dispose();

                                                return;
                                            }

											// Likewise, it cannot go below what is already
											// prepared for this line in this delivery.
											decimal resQtePrepare = Entites.LivraisonsLocalisation.GetTotalPrepareParIdLigneTransacEtIdLivraison(cmd, liv.IdLigneTransaction, idLivraison);

											if (nouvelleQte < resQtePrepare)
											{
												//'il faut en premier/avant modifier le detail de livraison pour mettre la quantité restante
												//'en quantité a livrer
												Entites.Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);
                                                string str = string.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été préparé. Quantité réelle préparée : {0} {1}.", Methodes.DecimalToString(resQtePrepare), mesure.Code);
                                                if (Langue.IsAnglais())
                                                {
                                                    str = string.Format("You can change your quantity up to what was prepared. Actual Quantity prepared : {0} {1}.", Methodes.DecimalToString(resQtePrepare), mesure.Code);
                                                }
                                                conn.MySqlCommande.Connection.Close();
                                                conn.Dispose();
                                                MessageBox.Show(str, "Attention");
                                                return;
                                            }

											//Verifier qu'on respecte le prix de facture 
											decimal qteLivTotal = Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(cmd, dtlTransac.IdLigneTransaction);
											// Projected delivered total: all delivered for the
											// line, minus the shipped quantities of this line's
											// detail rows in the grid, plus the new value.
											// Example: 12 delivered, grid rows hold 5, new value
											// 7, so 14 is checked.
											decimal totalQte = Convert.ToDecimal(qteLivTotal) - lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && dtl.QteExp.HasValue).Sum(d => d.QteExp.Value);
											totalQte += nouvelleQte;
                                            // When the price check against the invoice fails, the
                                            // handler leaves before any transaction is begun.
                                            if (Methodes.ValiderPrixInferieurFacturationMultiTransaction(cmd, dtlTransac, totalQte, dtlTransac.Prix ?? 0, dtlTransac.Escompte ?? 0) == false)
											{
												conn.MySqlCommande.Connection.Close();
												return;
											}
                                        }

										// Ventilated lines skip the block above, so their billed
										// check happens here; the same test also covers null and
										// non-reserved, non-service categories.
										if (liv.LivraisonVentile != VirtualMode.VmLivraison.Detaille.aucuneVentilation || cat == null ||
										    (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)))
										{
											if (dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0)
											{
                                                string str = "Vous ne pouvez pas modifier cette livraison puisque la ligne a été facturée";
                                                if (Langue.IsAnglais())
                                                {
                                                    str = "You can not modify this delivery since the line has been billed";
                                                }
                                                MessageBox.Show(str, "Attention");
                                                conn.MySqlCommande.Connection.Close();
                                                conn.Dispose();

                                                return;
                                            }

										}
										else if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete)
										{
											//'***  on a besoin de savoir s'il a déjà complètement  preparar
											if ((dtlTransac.QteExpedie.GetValueOrDefault(0) >= dtlTransac.QteVendue.GetValueOrDefault(0)) && (nouvelleQte > liv.QteExp.GetValueOrDefault()))
											{
                                                string str = "Cette ligne de détail est entièrement préparée";
                                                if (Langue.IsAnglais())
                                                {
                                                    str = "This retail line is fully prepared";
                                                }
                                                MessageBox.Show(str, "Attention");
                                                conn.MySqlCommande.Connection.Close();
                                                conn.Dispose();

                                                return;
                                            }

											// The category is looked up again when it was not
											// loaded above but a product was.
											if (cat == null && prod != null)
												cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);


											List<Entites.Localisation> dataLoc;
											// Locations are listed through the reserve-aware query
											// or the reserve-ignoring one, following the same
											// product and category test used for caps.
											if (prod.IgnorerReserve == false && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
												dataLoc = GetLstLocalisation(cmd, dtlTransac);
											else
												dataLoc = GetLstLocalisationIgnorerReserve(cmd, dtlTransac);


											// With no location available, a reserved category
											// refuses an increase and lists what to check; the
											// lifted comparison is false when QteExp is null.
											if ((dataLoc.Count == 0 && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable) && (nouvelleQte - liv.QteExp) > 0)
											{
												string str = "Ce produit doit être commandé";
												if (Langue.IsAnglais())
												{
													str = "This product must be ordered";
												}

												str += Environment.NewLine + Environment.NewLine;

												if (Langue.IsAnglais())
												{
													str += "1. Make sure that the quantity available in inventory of this product is sufficient";
													str += Environment.NewLine;
													str += "2. Make sure the quantity reserved is enough to fill the quantity to prepare (Products with reserves only)";
													str += Environment.NewLine;
													str += "3. Make sure that the inventory quantity of this product is not in locations that are not available for sale";
												}
												else
												{
													str += "1. Assurez-vous que la quantité disponible en inventaire de ce produit est suffisante";
													str += Environment.NewLine;
													str += "2. Assurez-vous que la quantité réservée est suffisante (Produits avec réserves seulement)";
													str += Environment.NewLine;
													str += "3. Assurez-vous que la quantité en inventaire de ce produit ne se trouvent pas dans des localisations qui ne sont pas disponible à la vente";
												}
												MessageBox.Show(str, "Attention");
												conn.MySqlCommande.Connection.Close();
												conn.Dispose();

												return;
											}
											else if (dataLoc.Count == 0 && (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
											{
												dataLoc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLstLocalisationsParSuccursale(cmd, 0, Singleton.GetInstance.Parametre.LocRetourBloque);

											}
										}


										// Every write from here on belongs to this transaction,
										// which is committed only at the end of the branches that
										// reach the commit calls.
										using (MySqlTransaction tr = cmd.Connection.BeginTransaction())
										{
											// The command must be enlisted in the transaction for
											// MySqlConnector to run it.
											cmd.Transaction = tr;
											decimal balMtn = 0;
											// Ventilated lines use the same balance rule as the
											// other column: capped at the ordered quantity, then
											// at ordered minus delivered elsewhere.
											if (liv.LivraisonVentile != VirtualMode.VmLivraison.Detaille.aucuneVentilation)
											{
												//'Est-ce que la qte a livrer à changé
												decimal qteComm = (liv.QteComm == null ? 0 : liv.QteComm.Value);
												decimal qteLiv = 0;
												Entites.Transaction.BonDeTravail bt = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cmd, liv.IdLigneTransaction);

												//'qte a livrer
												if (bt.IdDetailInstallation > 0)
													qteLiv = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParInsDetaille(cmd, bt.IdDetailInstallation);
												else if (bt.IdDetailControle > 0)
													qteLiv = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParControleIns(cmd, bt.IdDetailControle);

												qteLiv -= liv.QteExp.GetValueOrDefault(0);

												balMtn = qteComm - qteLiv;

												//'on ajuste la quantité selon la balance à livrer
												if (nouvelleQte > qteComm)
													nouvelleQte = qteComm;
												if (nouvelleQte > balMtn)
												{
                                                    string str = string.Format("Vous dépassez la balance à livrer. Balance : {0} {1}", Methodes.DecimalToString(balMtn), liv.UM);
                                                    if (Langue.IsAnglais())
                                                    {
                                                        str = string.Format("You exceed the balance to be delivered. Balance : {0} {1}", Methodes.DecimalToString(balMtn), liv.UM);
                                                    }
                                                    MessageBox.Show(str, "Attention");
                                                    nouvelleQte = balMtn;
												}
											}
											else
											{
												// Non-reserved, inventory-managed or uncategorized
												// lines are first capped at the sold quantity, since
												// this row's own shipped quantity is already part of
												// QteExpedie.
												if (cat == null || (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)))
												{
													if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && nouvelleQte > (dtlTransac.QteVendue ?? 0))
														nouvelleQte = dtlTransac.QteVendue.GetValueOrDefault(0);
													decimal mtnLivTotal = nouvelleQte;
													// The subtraction is lifted, so a null QteExp makes
													// the whole difference null and the ?? gives 0.
													decimal mtnRestLiv = mtnLivTotal - liv.QteExp ?? 0;
													// If the increase plus what is already shipped
													// passes the sold quantity, the whole increase is
													// taken back. Example: sold 10, shipped 8, row had
													// 3, typed 6, so 3 + 8 = 11 > 10 and the value
													// returns to 3.
													if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && mtnRestLiv > 0 && (mtnRestLiv + (dtlTransac.QteExpedie ?? 0)) > (dtlTransac.QteVendue ?? 0))
														nouvelleQte -= mtnRestLiv;

												}
												else
												{
													// Stock is read on the transaction's command and
													// then adjusted by AjusterQuantite through ref, as
													// in the other column.
													Entites.Stock st = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cmd, dtlTransac.IdStock.Value);

													Methodes.AjusterQuantite(prod, st, cat, ref nouvelleQte, true);

													if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete)
													{
														Entites.GetDatabase.StructPriorite structPrio = new Entites.GetDatabase.StructPriorite();
														decimal qteLiv;
														if (cat == null)
															cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
														if (prod.IgnorerReserve == false && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
														{
															structPrio = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
															qteLiv = (structPrio.enmain + structPrio.encommande + structPrio.entransfert);
														}
														else
															qteLiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

														// Only the increase over the row's shipped quantity
														// is compared with the line ceiling, and any excess
														// is taken off; for example, shipped 2, typed 9 and
														// ceiling 5 gives an increase of 7, so 2 is removed
														// and the value becomes 7.
														decimal qteRestante = (nouvelleQte - liv.QteExp).GetValueOrDefault();
														if (qteRestante > qteLiv)
															nouvelleQte -= (qteRestante - qteLiv);

														VirtualMode.VmLivraison cheminLivraison = null;
														if (liv.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete)
															cheminLivraison = liv;
														else
															cheminLivraison = lstDetails.Find(v => v.IdLigneTransaction == liv.IdLigneTransaction && v.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
														if (cheminLivraison != null)
														{
															if (cheminLivraison.OutilConception)
															{
																// The row's current shipped quantity is added to the
																// header's QteALiv, since that ceiling applies to
																// the increase.
																decimal qteExpOutil = liv.QteExp.GetValueOrDefault();

																if (cheminLivraison.QteALiv != null && nouvelleQte > cheminLivraison.QteALiv.Value + qteExpOutil)
																	nouvelleQte = cheminLivraison.QteALiv.Value + qteExpOutil;
															}
														}
													}

												}
											}

											//'*** Determiner la balance manquante ou en trop
                                            decimal i = nouvelleQte - liv.QteExp ?? 0;

                                            // i is 0 when the value is unchanged, or when QteExp
                                            // is null because the lifted subtraction then gives
                                            // null; both cases leave without writing.
                                            if (i == 0)
											{
												conn.MySqlCommande.Connection.Close();
												conn.Dispose();
												return;
											}

											// vmLiv is the edited row; the branches below choose
											// the write strategy: work order, single location row,
											// removal, or addition.
											VirtualMode.VmLivraison vmLiv = liv;
											// Ventilated lines only change the work order's
											// quantity and then reload the rows from the database.
											if (vmLiv != null && vmLiv.LivraisonVentile != VirtualMode.VmLivraison.Detaille.aucuneVentilation)
											{
												Entites.Transaction.BonDeTravail bt = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cmd, vmLiv.IdLigneTransaction);
												bt.UpdateQte(nouvelleQte, bt.Quantite);
												
												lstDetails = VirtualMode.VmLivraison.GetLstLivraison(cmd, idLivraison);
												// BeginInvoke queues the grid rebuild on the UI
												// message loop, so it runs after this handler has
												// returned.
												BeginInvoke((MethodInvoker)delegate
															{
																RemplirTbl(false);
															});
                                            }
											else if (cat == null || (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)))
											{
												//1. METTRE À JOUR LE DETAIL DE LIVRAISON
												Entites.LivraisonsLocalisation llAvProp = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(cmd, idLivraison, dtlTransac.IdLigneTransaction, -1);
												decimal avant = llAvProp.QteLivree;
												// The previous delivered quantity is kept in Avant
												// before the row is saved.
												llAvProp.Avant = llAvProp.QteLivree;
												llAvProp.QteLivree = nouvelleQte;
												llAvProp.Update2(cmd);

												//'2. METTRE À JOUR LES QUANTITÉS EXPÉDIÉE DE L'ENTITÉ TRANSACTION DÉTAIL
												dtlTransac.QteExpedie = dtlTransac.QteExpedie - avant;
												dtlTransac.QteExpedie = dtlTransac.QteExpedie + nouvelleQte;
					
												if ((dtlTransac.QteExpedie != null))
													dtlTransac.QteExpedie = dtlTransac.QteExpedie;
					
												// Saves the updated shipped quantity of the
												// transaction detail on this transaction's command.
												dtlTransac.UpdateExpedie2(cmd, null, null);


												//Historique des transactions
												//'*** Ajout detail livraison dans historique des transactions
												Entites.SuiviTransaction.Detail det = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraison, Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(cmd, dtlTransac.IdTransaction), dtlTransac.IdTransaction, cmd);
												det.ValeurModifie = Convert.ToDecimal(nouvelleQte);
												det.Insert2(cmd);
												//'*** Fin Ajout detail livraison dans historique des transactions

												//UPDATE  FrmLocalisation liste de lignes détail
												VirtualMode.VmLivraison trouveParent = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
												trouveParent.QteExp = Convert.ToDecimal(nouvelleQte);
												// A positive i lowers the header's QteALiv and a
												// negative i raises it. Example: QteALiv 4 and i = 2
												// gives 2; i = -2 gives 6.
												if (i > 0)
												{
													trouveParent.QteALiv = trouveParent.QteALiv.GetValueOrDefault(0) - (Math.Abs(i));
												}
												else
												{
													trouveParent.QteALiv = trouveParent.QteALiv.GetValueOrDefault(0) + (Math.Abs(i));
												}

												vmLiv.QteALiv = trouveParent.QteALiv;
												// Only the first detail row found for the line gets
												// the new shipped quantity.
												VirtualMode.VmLivraison trouveDetail = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
												trouveDetail.QteExp = Convert.ToDecimal(nouvelleQte);

												// This branch commits and returns here, so the
												// status, info and online-order steps further down
												// do not run for it.
												tr.Commit();

												conn.MySqlCommande.Connection.Close();
												conn.Dispose();

												// Refresh repaints the grid from the updated row
												// models without reloading them.
												dgvDetail.Refresh();
												return;

                                            }
											else if (i < 0)
											{
												decimal balValeurAbsolue = Math.Abs(i);
												List<Entites.LivraisonsLocalisation> dataLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstDetailLivraisonParIdLigneTransactionEtLivraison(cmd, dtlTransac.IdLigneTransaction, livraison.IdLivraison);
												// Rows are sorted by branch, then by location type
												// descending, then by smallest delivered quantity
												// first.
												dataLoc = dataLoc.OrderBy(d => d.IdSuccursale).ThenByDescending(l => (int)l.TypeLocalisation).ThenBy(l => l.QteLivree).ToList();

												// Rows of the form's own branch are moved to the
												// end, so other branches are reduced first.
												if (idSuccursale > 0)
												{
													List<Entites.LivraisonsLocalisation> tDataLoc = dataLoc.FindAll(l => l.IdSuccursale == idSuccursale);
													dataLoc.RemoveAll(l => l.IdSuccursale == idSuccursale);
													dataLoc.AddRange(tDataLoc);
												}

												// When inventory is not managed, default-type
												// locations are moved to the front so they are
												// reduced first.
												if (Singleton.GetInstance.NonGestionInventaire)
												{
													//   'S'assurer que les localisations "par défaut" s'enlèvent en premmier
													List<Entites.LivraisonsLocalisation> tData = dataLoc.FindAll(l => l.TypeLocalisation == Localisation.Type.parDefault);
													dataLoc.RemoveAll(l => l.TypeLocalisation == Localisation.Type.parDefault);
													dataLoc.InsertRange(0, tData);
												}

												foreach (Entites.LivraisonsLocalisation ll in dataLoc)
												{
													if (balValeurAbsolue <= 0)
														break;


													// Each row gives up the smaller of the remaining
													// balance, its own delivered quantity, and what its
													// branch still has unshipped.
													decimal qteSaisie = balValeurAbsolue;


													if (qteSaisie > ll.QteLivree) qteSaisie = ll.QteLivree;

													decimal qteLivree = dataLoc.FindAll(l => l.IdSuccursale == ll.IdSuccursale).Sum(l => l.QteLivree);

													Entites.LivraisonsLocalisation.Traite traite = Entites.LivraisonsLocalisation.Traite.GetNonExp(cmd, livraison.IdLivraison, dtlTransac.IdLigneTransaction, ll.IdSuccursale);
													// The branch ceiling is the branch's delivered total
													// minus the QteReelleExpedie of the record returned
													// by Traite.GetNonExp, or 0 when there is none.
													// Example: balance 5, row 3, branch 8, real shipped
													// 6 gives 2; the row goes from 3 to 1 and 3 is left.
													decimal qteMax = qteLivree - (traite != null ? traite.QteReelleExpedie : 0);

													if (qteSaisie > qteMax)
														qteSaisie = qteMax;

													if (qteSaisie > 0)
													{
														// The row's remaining total, not the amount removed,
														// is passed to the save helper.
														ll.QteLivree = ll.QteLivree - qteSaisie;
														if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
															EnregistrerDtlServiceCommande(cmd, ll.QteLivree, dtlTransac, Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, ll.IdLocalisationStock));
														else
															EnregistrerDtl(cmd, ll.QteLivree, dtlTransac, Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, ll.IdLocalisationStock));

														// A row that reaches zero is deleted instead of kept
														// at 0.
														if (ll.QteLivree <= 0)
															ll.Delete2(cmd);

														balValeurAbsolue = balValeurAbsolue - qteSaisie;
													}

												}


												//refresh la liste
												lstDetails = VirtualMode.VmLivraison.GetLstLivraison(cmd, idLivraison);
                                                try
                                                {
                                                    // Sorted by LigneTransaction, then line id, then row
                                                    // type as a number; if a FormatException is thrown,
                                                    // lstDetails keeps the order it was loaded in.
                                                    lstDetails = lstDetails.OrderBy(t => t.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
                                                }
                                                catch (FormatException)
                                                {
                                                    // ignorer : peut se produire lors de problème de données / détails orphelins
                                                }
                                                BeginInvoke((MethodInvoker)delegate
                                                            {
                                                                RemplirTbl(false);
                                                            });
                                            }
											else
											{
												decimal balValeurAbsolue = Math.Abs(i);

												List<Entites.LivraisonsLocalisation> dataLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstDetailLivraisonParIdLigneTransactionEtLivraison(cmd, dtlTransac.IdLigneTransaction, livraison.IdLivraison);
												

												// Rows are sorted by branch and then by smallest
												// delivered quantity.
												dataLoc = dataLoc.OrderBy(d => d.IdSuccursale).ThenBy(l => l.QteLivree).ToList();

												// Unlike the removal path, the form's own branch is
												// moved to the front, so it receives quantity first.
												if (idSuccursale > 0)
												{
													List<Entites.LivraisonsLocalisation> tDataLoc = dataLoc.FindAll(l => l.IdSuccursale == idSuccursale);
													dataLoc.RemoveAll(l => l.IdSuccursale == idSuccursale);
													dataLoc.InsertRange(0, tDataLoc);
												}

												List<Entites.Localisation> dataLocEncommande;

												if (cat == null)
													cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
												// The available locations use the same reserve-aware
												// or reserve-ignoring query as above.
												if (prod.IgnorerReserve == false && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
													dataLocEncommande = GetLstLocalisation(cmd, dtlTransac);
												else
													dataLocEncommande = GetLstLocalisationIgnorerReserve(cmd, dtlTransac);

												// The number of available locations is kept for the
												// recheck after the additions.
												int nbLoc = dataLocEncommande.Count;

												foreach (Entites.LivraisonsLocalisation ll in dataLoc)
												{
													if (balValeurAbsolue <= 0)
														break;

													decimal qteSaisie = balValeurAbsolue;

													// A row is filled only when its location is among
													// the available locations; other rows are skipped.
													Entites.Localisation loc1 = dataLocEncommande.Find(l=>l.Id == ll.IdLocalisation);

													if (loc1 != null)
													{
														Entites.LocalisationStock locStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, ll.IdLocalisationStock);

														// On-order locations are capped by the line's
														// on-order priority, or when reserves are ignored by
														// on-order inventory plus stock at that location;
														// other locations by their stock quantity.
														if (loc1.TypeDeLocalisation == Localisation.Type.enCommande)
														{
															if (prod.IgnorerReserve == false && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
															{
																Entites.GetDatabase.StructPriorite structPrio = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
																if (qteSaisie > structPrio.encommande)
																	qteSaisie = structPrio.encommande;
															}
															else
															{
																Entites.GetDatabase.StructInventaire structInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(cmd, dtlTransac.IdStock.Value, ll.IdSuccursale, true);
																if (qteSaisie > structInv.encommande + locStock.quantite)
																	qteSaisie = structInv.encommande + locStock.quantite;
															}

														}
														else if (qteSaisie > locStock.quantite)
														{
															qteSaisie = locStock.quantite;
														}

														if (qteSaisie > 0)
														{
															// Example: balance 4, row at 2 with stock 3 gives
															// qteSaisie 3, so the row is saved at 5 and 1 is
															// left.
															ll.QteLivree = ll.QteLivree + qteSaisie;
															if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
																EnregistrerDtlServiceCommande(cmd, ll.QteLivree, dtlTransac, locStock); 
															else
																EnregistrerDtl(cmd, ll.QteLivree, dtlTransac, locStock);

															balValeurAbsolue = balValeurAbsolue - qteSaisie;
														}
													}
												}


												//Pour les nblocalisation = 0  
												if (balValeurAbsolue > 0)
												{
													List<VirtualMode.VmLivraison> baldtl = new List<VirtualMode.VmLivraison>();
													// The edited row is reused as the seed, with the
													// leftover as its quantity and OutilConception set.
													liv.QteALiv = balValeurAbsolue;
													liv.OutilConception = true;
													baldtl.Add(liv);

													List<VirtualMode.VmLivraison> nvlLstDetails = new List<VirtualMode.VmLivraison>();

													//'*** rajout de detail livraison 
													foreach (VirtualMode.VmLivraison vml in baldtl)
													{
														if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
														{
															// nvlLstDetails is passed by ref so the helper can
															// fill it; only its detail rows without a shipped
															// quantity are saved below.
															GetDetailAutomatiqueServiceCommande(cmd, dtlTransac, vml, ref nvlLstDetails);
														}
														else
															GetDetailAutomatique(cmd, dtlTransac, vml, ref nvlLstDetails);
													}

													foreach (VirtualMode.VmLivraison vml in nvlLstDetails.FindAll(l => l.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && (l.QteExp == null || l.QteExp == 0)))
													{

														decimal max = 0;
														if (prod.IgnorerReserve == false && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
														{
															Entites.GetDatabase.StructPriorite structPrio = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
															max = (structPrio.enmain + structPrio.encommande + structPrio.entransfert);
														}
														else
															max = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

														// Outside service-ordered categories, each new row
														// is capped by the line's priority total, or by sold
														// minus shipped when reserves are ignored.
														if ((cat == null || cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee) && vml.QteALiv > max)
															vml.QteALiv = max;
														

														if (vml.QteALiv > 0)
														{
															// An existing row at the same location stock has its
															// quantity added, since the save helper receives
															// totals. Example: capped at 3 with 2 already there
															// gives 5.
															Entites.LivraisonsLocalisation dtlLivLoc = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(cmd, livraison.IdLivraison, dtlTransac.IdLigneTransaction, vml.IdLocStock);
															if (dtlLivLoc != null)
																vml.QteALiv = vml.QteALiv + dtlLivLoc.QteLivree;


															if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
																EnregistrerDtlServiceCommande(cmd, vml.QteALiv.Value, dtlTransac, Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, vml.IdLocStock));
															else
																EnregistrerDtl(cmd, vml.QteALiv.Value, dtlTransac, Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, vml.IdLocStock));

														}
													}
												}


												//Refresh la liste
												lstDetails = VirtualMode.VmLivraison.GetLstLivraison(cmd, idLivraison);
                                                try
                                                {
                                                    lstDetails = lstDetails.OrderBy(t => t.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
                                                }
                                                catch (FormatException)
                                                {
                                                    // ignorer : peut se produire lors de problème de données / détails orphelins
                                                }
                                                BeginInvoke((MethodInvoker)delegate
                                                            {
                                                                RemplirTbl(false);
                                                            });

                                                //'*** Si jamais il y avait du surplus a une localisation, il faut changer la QteMax a livrer au cas où il  
												//'    ne change rien'
												Entites.GetDatabase.StructPriorite structPrio1 = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
												// max1 starts as the line's on-hand plus on-order
												// plus in-transfer quantity.
												decimal max1 = structPrio1.enmain + structPrio1.encommande + structPrio1.entransfert;

												VirtualMode.VmLivraison cheminLivraison = lstDetails.Find(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
												if (cheminLivraison != null)
												{
													// A header row with OutilConception set and a
													// QteALiv gives that value instead.
													if (cheminLivraison.OutilConception)
													{
														if (cheminLivraison.QteALiv != null)
															max1 = cheminLivraison.QteALiv.Value;
													}
                                                }

												// When quantity remains and more than one location
												// was available at first, the locations are listed
												// again; if none remain the user is told, and the
												// return inside the transaction leaves it
												// uncommitted, so its disposal rolls back the writes
												// above.
												if (max1 > 0 && nbLoc > 1)
												{
													//'*** On doit remettre à jour la liste des localisations
													dataLocEncommande = GetLstLocalisation(cmd, dtlTransac);
													if (dataLocEncommande.Count == 0)
													{
														
														string str = "Ce produit doit être commandé";
														if (Langue.IsAnglais())
														{
															str = "This product must be ordered";
														}

														str += Environment.NewLine + Environment.NewLine;

														if (Langue.IsAnglais())
														{
															str += "1. Make sure that the quantity available in inventory of this product is sufficient";
															str += Environment.NewLine;
															str += "2. Make sure the quantity reserved is enough to fill the quantity to prepare (Products with reserves only)";
															str += Environment.NewLine;
															str += "3. Make sure that the inventory quantity of this product is not in locations that are not available for sale";
														}
														else
														{
															str += "1. Assurez-vous que la quantité disponible en inventaire de ce produit est suffisante";
															str += Environment.NewLine;
															str += "2. Assurez-vous que la quantité réservée est suffisante (Produits avec réserves seulement)";
															str += Environment.NewLine;
															str += "3. Assurez-vous que la quantité en inventaire de ce produit ne se trouvent pas dans des localisations qui ne sont pas disponible à la vente";
														}
														MessageBox.Show(str, "Attention");
														conn.MySqlCommande.Connection.Close();
														conn.Dispose();
														return;
													}
												}

												// Only previously shipped or previously ordered
												// deliveries can move forward to complete or shipped
												// here.
												if (livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.prealablement_expedie).Id ||
												    (livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.prealablement_commande).Id))
												{
													decimal nbQteTotalLivre = Entites.Livraisons.GetTotalLivreParLivraison(cmd, idLivraison);
													float nbQteTotalExp = Entites.Livraisons.GetTotalExpParLivraison(cmd, idLivraison);
													float nbQteTotalComp = Entites.Livraisons.GetTotalCompParLivraison(cmd, idLivraison);
													
													// The float totals are rounded to two decimals,
													// midpoint away from zero, before the exact decimal
													// comparison; for example, 4.9999995 becomes 5.00.
													// The complete test runs before the shipped test.
													if (Convert.ToDecimal(Math.Round(nbQteTotalComp, 2, MidpointRounding.AwayFromZero)) == nbQteTotalLivre)
													{
														Entites.TypeEntite tfermee = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.complete);
														Entites.Livraisons.UpdateStatutEtDate(cmd, idLivraison, tfermee.Id, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, new DateTime(1, 1, 1), SuiviHoraire.Provenance.livraison, Auth.Usager.Id,
															                                    Langue.IsAnglais(), Auth.IdSuccursale, Singleton.GetInstance.LstStatutInstallation, false, 0);
	                                                    
														if (Langue.IsAnglais())
															lblStatutLivraison.Text = tfermee.DescriptionAn;
														else
															lblStatutLivraison.Text = tfermee.DescriptionFr;

														// After a status change the label shows the new
														// status description and RefreshInformationUsager
														// runs on the same command.
														RefreshInformationUsager(cmd);
													}
													else if (Convert.ToDecimal(Math.Round(nbQteTotalExp, 2, MidpointRounding.AwayFromZero)) == nbQteTotalLivre)
													{
														Entites.TypeEntite texpedie = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.expedie);
														Entites.Livraisons.UpdateStatutEtDate(cmd, idLivraison, texpedie.Id, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, new DateTime(1, 1, 1),
						                                                                      SuiviHoraire.Provenance.livraison, Auth.Usager.Id,
							                                                                   Langue.IsAnglais(), Auth.IdSuccursale, Singleton.GetInstance.LstStatutInstallation, false, 0);

														if (Langue.IsAnglais())
															lblStatutLivraison.Text = texpedie.DescriptionAn;
														else
															lblStatutLivraison.Text = texpedie.DescriptionFr;

														RefreshInformationUsager(cmd);
													}
												}

												// For a delivery handed over by the user, an info
												// record gets the current user and time for each
												// finished stage.
												if ((typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.remisParVous) && (lstDetails.Count > 0) && (idLivraison > 0) && livraison.IdLivraison > 0)
												{
													Entites.Livraisons.Information livInfo = Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cmd, livraison.IdLivraison);
													// livraison still holds the status loaded at the
													// start, so these tests do not see a change made
													// just above.
													if (livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.complete).Id ||
													    (livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.prealablement_commande).Id))
													{
														if (livInfo == null)
														{
															// Complete or previously ordered: the preparation,
															// completion and expedition fields all get the
															// current user and time.
															livInfo = new Entites.Livraisons.Information(livraison.IdLivraison, Auth.Usager.Id, DateTime.Now, Auth.Usager.Id, DateTime.Now, Auth.Usager.Id, DateTime.Now);
															livInfo.Insert2(cmd);
														}
														else
														{
															livInfo.IdUsagerComplete = livInfo.IdUsagerPreparation = livInfo.IdUsagerExpedie = Auth.Usager.Id;
															livInfo.DateComplete = livInfo.DatePreparation = livInfo.DateExpedie = DateTime.Now;
															livInfo.Update2(cmd);
														}
													}
													else if (livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.expedie).Id ||
													         livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int) Entites.TypeEntite.Numerotation.prealablement_expedie).Id)
													{
														if (livInfo == null)
														{
															// Shipped or previously shipped: preparation and
															// expedition are filled, and the completion user is
															// 0 with no date.
															livInfo = new Entites.Livraisons.Information(livraison.IdLivraison, Auth.Usager.Id, DateTime.Now, 0, null, Auth.Usager.Id, DateTime.Now);
															livInfo.Insert2(cmd);
														}
														else
														{
															livInfo.IdUsagerPreparation = livInfo.IdUsagerExpedie = Auth.Usager.Id;
															livInfo.DatePreparation = livInfo.DateExpedie = DateTime.Now;
															livInfo.Update2(cmd);
														}
													}
												}
											}

											// Online-order follow-ups run only when quantity was
											// added.
											if (i > 0)
											{
	                                            Entites.Transaction trans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cmd, livraison.IdTransaction);

	                                            // For an online order delivered by delivery or
	                                            // before installation, the store status is updated
	                                            // when LigneTousLivre returns true.
	                                            if (trans.IdCommandeEnLigne.HasValue && //si c'est une commande en ligne
	                                                trans.IdCommandeEnLigne.Value > 0 &&
	                                                
	                                                (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison || 
	                                                 livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation) //et que c'est une livraison
	                                                
	                                                && LigneTousLivre(cmd, false, typeLivraisonEnCours, false))
	                                            {
	                                                // The wait cursor is shown during the remote status
	                                                // update and reset after it.
	                                                Cursor = System.Windows.Forms.Cursors.AppStarting;
	                                                Entites.Singleton.GetInstance.GetDatabase2.GetShopifyAPI.UpdateScheduledShopifyStatus(cmd, livraison, trans);
	                                                Cursor = System.Windows.Forms.Cursors.Default;
	                                            }


	                                            Entites.Parametre param = new Parametre(cmd);

	                                            // When online sales go through the grouping mode,
	                                            // the delivery or pickup date is sent for the order
	                                            // for the listed delivery types, again only when
	                                            // LigneTousLivre returns true.
	                                            if (param.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement && trans.IdCommandeEnLigne.HasValue && trans.IdCommandeEnLigne.Value > 0 &&
	                                                (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison ||
	                                                    livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation ||
	                                                    livraison.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur ||
	                                                    livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous ||
	                                                    livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot)
	                                                && LigneTousLivre(cmd, false, typeLivraisonEnCours, false))
	                                            {
	                                                // The row date is the default; for a delivery before
	                                                // installation the date shown in lblDateLivraison2
	                                                // replaces it when it parses, and otherwise the row
	                                                // date stays.
	                                                DateTime dateLiv = liv.Date;

	                                                if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
	                                                {
	                                                    try
	                                                    {
	                                                        dateLiv = Convert.ToDateTime(lblDateLivraison2.Text);
	                                                    }
	                                                    catch (Exception)
	                                                    {

	                                                    }
	                                                }

	                                                Entites.RegroupementApi.UpdateDateLivCueillette(trans.IdCommandeEnLigne.Value, dateLiv);

	                                            }

	                                        }

	                                        // Commits everything written by the removal, addition
	                                        // and ventilated branches, together with the status
	                                        // and info updates.
	                                        tr.Commit();
										}
										
										conn.MySqlCommande.Connection.Close();
									}

									// Ends the grid edit once the authorized branch has finished
									// and has not returned early.
									dgvDetail.EndEdit();
								}
							}
						}
					}
				}
			}
		}
}
}
