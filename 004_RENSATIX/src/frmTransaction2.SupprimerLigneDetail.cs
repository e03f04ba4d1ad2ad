using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace RENSATIX
{
	public partial class frmTransaction2 : QRibbonForm
	{
#if false // déjà déclaré dans frmTransaction2.cs
		private Transaction transactionEnCours;

		private System.Windows.Forms.Label label14;

		private System.Windows.Forms.TextBox txtPaye;

		private System.Windows.Forms.TextBox txtTotal;

		private System.Windows.Forms.Label lblPrix;

		private System.Windows.Forms.Label label49;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColPrixUnitaire;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
#endif

		/// <summary>
		/// Deletes one sale line unless something blocks it. A block sets ligneNonSupprimes and
		/// returns without touching the database. A returned line is handled in its own branch, and
		/// every other line takes the general path. The ref flags only ever get set to true, so the
		/// caller can OR the results over several lines.
		/// </summary>
		private void SupprimerLigneDetail(MySqlCommand commande, Transaction.Detail dtl, ref bool ligneNonSupprimes, ref bool ligneSupprimees, ref bool ligneSupprimeesNonRetournees, ref bool reloadTransaction, ref string messageshopifyerror)
		{
			GetDatabase2 getDatabase = new GetDatabase2();
			// The guards run before any write, so an early return leaves no partial change. Any
			// installation amount already paid blocks the deletion.
			if (dtl.GetMontantInstallationPaye(commande) > 0m)
			{
				ligneNonSupprimes = true;
				return;
			}
			if (dtl.EstFacturerMultiTransaction(commande))
			{
				ligneNonSupprimes = true;
				return;
			}
			if (dtl.IsCoutGelerMobile(commande))
			{
				ligneNonSupprimes = true;
				return;
			}
			if (getDatabase.GetControleInstallation.UtiliseLeControleParIdLigneTransac(commande, dtl.IdLigneTransaction))
			{
				ligneNonSupprimes = true;
				return;
			}
			// A non-empty message means the new price, zero here, would fall below the mobile
			// flat-rate floor, so the line stays.
			if (!string.IsNullOrWhiteSpace(Methodes.ValiderPrixInferieurForfaitaireMobile(commande, dtl.IdLigneTransaction, 0m, (dtl.Prix.HasValue ? dtl.Prix.Value : 0m), (dtl.Escompte.HasValue ? dtl.Escompte.Value : 0m) / 100m, Langue.IsAnglais())))
			{
				ligneNonSupprimes = true;
				return;
			}
			// The computed statuses are stored on the line. The return branch below reads
			// StatutEnCours, and the audit detail receives dtl.
			List<Transaction.Detail.Statut> statuts = dtl.DeterminerStatut(commande);
			dtl.StatutEnCours = statuts;
			bool statutBloquant = false;
			// Any invoiced, credited, ordered, shipping, receiving, reservation or manufacturing
			// status blocks deletion. Statuses not listed, such as retourne, fall through.
			foreach (Transaction.Detail.Statut item in statuts)
			{
				switch (item)
				{
				case Transaction.Detail.Statut.facture:
				case Transaction.Detail.Statut.crediter:
				case Transaction.Detail.Statut.commande:
					statutBloquant = true;
					break;
				case Transaction.Detail.Statut.aTransferer:
				case Transaction.Detail.Statut.aCommander:
				case Transaction.Detail.Statut.recu:
				case Transaction.Detail.Statut.pRecu:
				case Transaction.Detail.Statut.blEmis:
				case Transaction.Detail.Statut.blPEmis:
				case Transaction.Detail.Statut.transfertEnCours:
				case Transaction.Detail.Statut.expedie:
				case Transaction.Detail.Statut.Pexpedie:
				case Transaction.Detail.Statut.transfertPRecu:
				case Transaction.Detail.Statut.reserveChezFournisseur:
				case Transaction.Detail.Statut.aReserveChezFournisseur:
				case Transaction.Detail.Statut.qteConfirme:
				case Transaction.Detail.Statut.avisera:
				case Transaction.Detail.Statut.backorder:
				case Transaction.Detail.Statut.pComplete:
				case Transaction.Detail.Statut.complete:
				case Transaction.Detail.Statut.pPretAPartir:
				case Transaction.Detail.Statut.pretAPartir:
				case Transaction.Detail.Statut.enfabrication:
					statutBloquant = true;
					break;
				}
			}
			if (statutBloquant)
			{
				ligneNonSupprimes = true;
				return;
			}
			// A line that is part of an order blocks only when its quantity sold is positive. A
			// return line usually has a negative quantity and passes this check.
			if ((dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0m) > 0m && dtl.FaitPartieDuneCommande2(commande))
			{
				ligneNonSupprimes = true;
				return;
			}
			// The line count of the product set is read before the delete. The general path later
			// relies on this pre-delete count: nbLignesEnsemble == 1 means this line was the only one left.
			int nbLignesEnsemble = 0;
			if (dtl.IdTransactionEnsemble.GetValueOrDefault() > 0)
			{
				nbLignesEnsemble = getDatabase.GetFacturation.GetNbrLigneDetailDansEnsemble(commande, dtl.IdTransactionEnsemble.Value);
			}
			// The set's adjustment line cannot be removed while other lines remain in a
			// price-frozen set. The adjustment carries the frozen total.
			if (dtl.IdTransactionEnsemble.HasValue && dtl.IdProduit.HasValue && dtl.IdProduit.Value == Singleton.GetInstance.Parametre.IdProduitAjustementEnsembleProduit && nbLignesEnsemble > 1 && getDatabase.GetFacturation.EnsembleProduitGeleParIdTransactionEnsemble(commande, dtl.IdTransactionEnsemble.Value))
			{
				ligneNonSupprimes = true;
			}
			else if (dtl.StatutEnCours != null && dtl.StatutEnCours.Count == 1 && dtl.StatutEnCours[0] == Transaction.Detail.Statut.retourne)
			{
				Transaction.Retour retourParIdLigneRetourne = getDatabase.GetRetour.GetRetourParIdLigneRetourne(commande, dtl.IdLigneTransaction);
				if (retourParIdLigneRetourne == null)
				{
					ligneNonSupprimes = true;
					return;
				}
				Transaction.Detail detailParId = getDatabase.GetFacturation.GetDetailParId(commande, retourParIdLigneRetourne.IdLigneTransactionLivre);
				if (detailParId == null)
				{
					ligneNonSupprimes = true;
					return;
				}
				// produitParId is not null-checked. A missing product throws here.
				Produit produitParId = getDatabase.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);
				Categories categorieParId = getDatabase.GetCategorie.GetCategorieParId(commande, produitParId.categorie);
				// Stock is only given back for categories where inventory does apply. The return
				// location must hold at least |QteVendue| units.
				if (categorieParId != null && (categorieParId.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || categorieParId.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
				{
					LocalisationStock localisationStockParLocalisationetStock = getDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, getDatabase.GetLocalisation.GetIdLocalisationRetour(commande, retourParIdLigneRetourne.IdSuccursale), dtl.IdStock.Value);
					if (localisationStockParLocalisationetStock != null && Convert.ToDecimal(localisationStockParLocalisationetStock.quantite) >= Math.Abs(dtl.QteVendue.Value))
					{
						// QteVendue is negative for a return, so adding it takes the units back
						// out of the return location. For example, a stock of 5 with a quantity of
						// -2 becomes 3.
						localisationStockParLocalisationetStock.quantite += Convert.ToDecimal(dtl.QteVendue.Value);
						localisationStockParLocalisationetStock.Update(commande, localisationStockParLocalisationetStock.idSuccursale);
						MouvementInv mouvementInv = new MouvementInv(commande, dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty, Convert.ToDouble(dtl.QteVendue.Value), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.detruire, retourParIdLigneRetourne.IdSuccursale, localisationStockParLocalisationetStock.idLocalisation);
					}
					else
					{
						ligneNonSupprimes = true;
						return;
					}
				}
				if (getDatabase.GetFacturation.IdLigneDetailExisteDansProjet(commande, dtl.IdLigneTransaction))
				{
					getDatabase.GetFacturation.DeleteLstProjetParIdLigneDetail(commande, dtl.IdLigneTransaction);
				}
				getDatabase.GetNotification.DeleteNotifRetourMarchandise(commande, dtl.IdLigneTransaction);
				// The audit detail is built before dtl.Delete, while the line's priority can still
				// be looked up by its id.
				Entites.SuiviTransaction.Detail detail = new Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandiseAnnule, retourParIdLigneRetourne.IdSuccursale, dtl.IdTransaction, dtl, getDatabase.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtl.IdLigneTransaction), Singleton.GetInstance.Parametre.LocRetourBloque, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), Singleton.GetInstance.Parametre, commande);
				detail.ValeurModifie = Math.Abs(dtl.QteVendue.Value);
				detail.Insert2(commande);
				if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
				{
					Methodes.TraiterDemandeModificationAnnulation(commande, modification: false, annulation: true, dtl.IdLigneTransaction, Auth.Usager.Id);
				}
				// The line is deleted before the return record, and the remaining lines are
				// renumbered afterwards.
				dtl.Delete(commande, Auth.Usager.Id);
				ligneSupprimees = true;
				Entites.SuiviTransaction.Entete entete = new Entites.SuiviTransaction.Entete(commande, DateTime.Now, dtl.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandiseAnnule, retourParIdLigneRetourne.IdSuccursale);
				entete.Insert2(commande);
				retourParIdLigneRetourne.Delete(commande);
				getDatabase.GetFacturation.ResequencerNumeroDeLigne(commande, transactionEnCours.IdTransaction);
				decimal qteRetour = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0m;
				decimal coutRetour = dtl.Cout.HasValue ? dtl.Cout.Value : 0m;
				decimal transportRetour = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0m;
				decimal prixRetour = dtl.Prix.HasValue ? dtl.Prix.Value : 0m;
				decimal escompteRetour = ((!dtl.Escompte.HasValue) ? 0m : (dtl.Escompte.Value / 100m));
				// Cost is quantity × (cost + transport provision), rounded to cents. For example,
				// -2 × (10.00 + 1.25) = -22.50.
				decimal coutTotalRetour = Math.Round(qteRetour * (coutRetour + transportRetour), 2, MidpointRounding.AwayFromZero);
				// Net price is rounded per unit first, then multiplied by the quantity. For
				// example, 19.99 at a 15% discount gives 16.99, and × -2 gives -33.98.
				decimal prixNetRetour = Math.Round(qteRetour * Math.Round(prixRetour - prixRetour * escompteRetour, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
				// Quotes (soumission) never touch the daily totals. Amounts are negated, so
				// cancelling a return of -2 records +22.50 and +33.98.
				if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && (prixNetRetour != 0m || coutTotalRetour != 0m))
				{
					Transaction.DuJour duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutTotalRetour * -1m, prixNetRetour * -1m, transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.annulerRetourMarchandise, transactionEnCours.IdSuccursale);
					duJour.Insert2(commande);
				}
				if (!dtl.IdTransactionEnsemble.HasValue)
				{
					return;
				}
				Transaction.EnsembleProduit transactionEnsembleProduitParIdTransactionEnsemble = getDatabase.GetFacturation.GetTransactionEnsembleProduitParIdTransactionEnsemble(commande, dtl.IdTransactionEnsemble.Value);
				// Like the general path, this uses the pre-delete count. A count of 1 means the
				// deleted line was the set's last line, and then the set record is dropped.
				if (nbLignesEnsemble == 1 && transactionEnsembleProduitParIdTransactionEnsemble != null)
				{
					transactionEnsembleProduitParIdTransactionEnsemble.Delete(commande);
				}
				else
				{
					if (transactionEnsembleProduitParIdTransactionEnsemble == null)
					{
						return;
					}
					Ensemble_produits.EnsembleProduit ensembleProduitParId = getDatabase.GetEnsembleProduit.GetEnsembleProduitParId(commande, transactionEnsembleProduitParIdTransactionEnsemble.IdEnsemble);
					// Only price-frozen sets get their price redistributed over the remaining
					// lines.
					if (ensembleProduitParId.GelerPrix)
					{
						List<Transaction.Detail> lstDetailParTransacEnsemblePourAffichage = getDatabase.GetFacturation.GetLstDetailParTransacEnsemblePourAffichage(commande, transactionEnCours.IdTransaction, transactionEnsembleProduitParIdTransactionEnsemble.IdTransactionEnsemble);
						// This sum excludes the adjustment line, so the redistribution compares
						// the set's fixed price with the real sum of the lines.
						decimal prixEnsembleRetour = Enumerable.Sum(from t in lstDetailParTransacEnsemblePourAffichage.FindAll((Transaction.Detail d) => d.TypeLigne != Transaction.Detail.TypeDeLigne.detail || !d.IdProduit.HasValue || d.IdProduit.Value != Singleton.GetInstance.Parametre.IdProduitAjustementEnsembleProduit)
							select Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : 0m) * t.PrixVente, 2, MidpointRounding.AwayFromZero));
						if (transactionEnsembleProduitParIdTransactionEnsemble.Prix.HasValue)
						{
							// The target is the unit set price × the set quantity. Lines are
							// altered so that their total matches it.
							RedistribuerPrixUpdate2(commande, ref lstDetailParTransacEnsemblePourAffichage, transactionEnsembleProduitParIdTransactionEnsemble.Prix.Value * transactionEnsembleProduitParIdTransactionEnsemble.Quantite, prixEnsembleRetour, ensembleProduitParId.GelerPrix, enregistrerPrix: true);
							// The total is recomputed from the updated lines using the same
							// per-unit rounding as the daily totals.
							prixEnsembleRetour = Enumerable.Sum(from t in lstDetailParTransacEnsemblePourAffichage.FindAll((Transaction.Detail d) => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
							select Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : 0m) * Math.Round((!t.Prix.HasValue) ? 0m : t.Prix.Value - (((!t.Prix.HasValue) ? 0m : t.Prix.Value) * ((t.Escompte.HasValue ? (t.Escompte.Value / 100m) : 0m))), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
						}
						if (transactionEnsembleProduitParIdTransactionEnsemble.Quantite != 0m)
						{
							// The set price is stored per unit. For example, 300.00 over 3 sets
							// gives 100.00. A quantity of 0 skips the division and stores the
							// total as is.
							prixEnsembleRetour = Math.Round(prixEnsembleRetour / transactionEnsembleProduitParIdTransactionEnsemble.Quantite, 2, MidpointRounding.AwayFromZero);
						}
						transactionEnsembleProduitParIdTransactionEnsemble.Prix = prixEnsembleRetour;
						transactionEnsembleProduitParIdTransactionEnsemble.UpdatePrix2(commande);
					}
				}
				return;
			}
			if (getDatabase.GetFacturation.IdLigneDetailExisteDansProjet(commande, dtl.IdLigneTransaction))
			{
				getDatabase.GetFacturation.DeleteLstProjetParIdLigneDetail(commande, dtl.IdLigneTransaction);
			}
			// The general path for non-return lines. The audit detail is built before the delete
			// for the same reason as in the return branch.
			Entites.SuiviTransaction.Detail detail2 = new Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.ligneDetruite, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, dtl, getDatabase.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtl.IdLigneTransaction), Singleton.GetInstance.Parametre.LocRetourBloque, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), Singleton.GetInstance.Parametre, commande);
			if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
			{
				Methodes.TraiterDemandeModificationAnnulation(commande, modification: false, annulation: true, dtl.IdLigneTransaction, Auth.Usager.Id);
			}
			dtl.Delete(commande, Auth.Usager.Id);
			// The installation details go with the line. ligneSupprimeesNonRetournees marks that
			// at least one ordinary line was removed.
			dtl.DeleteInstallationDetaille(commande);
			ligneSupprimees = true;
			ligneSupprimeesNonRetournees = true;
			// Mobile priority on the stock is released only for sales slips (bonDeVente) that have
			// a stock id.
			if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && dtl.IdStock.HasValue)
			{
				dtl.DeletePrioriteMobile(commande, dtl.IdStock.Value, transactionEnCours.IdSuccursale, transactionEnCours.Reference, Auth.Usager.Id, Singleton.GetInstance.Parametre, Singleton.GetInstance.LstSuccursales);
			}
			// Groups left empty by the delete are removed before the lines are renumbered.
			getDatabase.GetFacturation.DeleteGroupeInutilise(commande, transactionEnCours.IdTransaction);
			getDatabase.GetFacturation.ResequencerNumeroDeLigne(commande, transactionEnCours.IdTransaction);
			// The header is inserted before the detail, whereas the return branch inserts the
			// detail first.
			Entites.SuiviTransaction.Entete entete2 = new Entites.SuiviTransaction.Entete(commande, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.ligneDetruite, transactionEnCours.IdSuccursale);
			entete2.Insert2(commande);
			detail2.Insert2(commande);
			long idLigneShopify = 0L;
			// The Shopify line item id is read after dtl.Delete. This relies on GetShopifyID still
			// finding the value by the line itself.
			if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne > 0)
			{
				idLigneShopify = dtl.GetShopifyID(commande);
			}
			if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne > 0)
			{
				// An id of 0 means no matching Shopify line. The local delete is kept, and only an
				// error message is returned.
				if (idLigneShopify == 0L)
				{
					if (Langue.IsAnglais())
					{
						messageshopifyerror = "Unable to delete the product in Shopify because Rensatix is unable to identify the corresponding product. If the problem persists, please contact Rensatix technical support.";
					}
					else
					{
						messageshopifyerror = "Impossible de supprimer le produit dans Shopify car Rensatix n'est pas en mesure d'identifier le produit correspondant. Si le problème persiste, svp communiquer avec le support technique Rensatix.";
					}
				}
				else
				{
					ShopifySync.Synchronisation synchronisation = new ShopifySync.Synchronisation(Util.GetConnectionString(null, true, null), Util.IdClientRensatix);
					ShopifySync.Poco.Parametre parametreEnLigne = synchronisation.GetParametreEnLigne();
					HttpClient client = synchronisation.BuildHttpClientGraphQL(parametreEnLigne, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
					// Shopify order edits take three steps: begin, set the quantity to 0, then
					// commit. Each step runs only if the previous HTTP call succeeded.
					string requestUri = "mutation { orderEditBegin(id:\"gid://shopify/Order/" + transactionEnCours.IdCommandeEnLigne.Value + "\") { calculatedOrder { id } userErrors { field message } } }";
					HttpResponseMessage httpResponseMessage = synchronisation.GraphClientSendAsync(client, requestUri);
					if (!httpResponseMessage.IsSuccessStatusCode)
					{
						MsgErreurSynchroVersShopify(ref messageshopifyerror);
					}
					else
					{
						// Only the HTTP status is checked. GraphQL userErrors are not read, so a
						// rejected edit with a 200 status counts as success.
						ShopifySync.Synchronisation.RootObjectGraphQL result = httpResponseMessage.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
						ShopifySync.Poco.GraphQL.Calculatedorder calculatedOrder = result.data.orderEditBegin.calculatedOrder;
						// A null calculatedOrder ends the sync without setting any error message.
						if (calculatedOrder != null)
						{
							requestUri = "mutation { orderEditSetQuantity(id:\"" + calculatedOrder.id + "\", lineItemId:\"gid://shopify/CalculatedLineItem/" + idLigneShopify + "\", quantity:0) { userErrors { field message } } }";
							httpResponseMessage = synchronisation.GraphClientSendAsync(client, requestUri);
							if (!httpResponseMessage.IsSuccessStatusCode)
							{
								MsgErreurSynchroVersShopify(ref messageshopifyerror);
							}
							else
							{
								requestUri = "mutation { orderEditCommit(id:\"" + calculatedOrder.id + "\") { userErrors { field message } } }";
								httpResponseMessage = synchronisation.GraphClientSendAsync(client, requestUri);
								if (!httpResponseMessage.IsSuccessStatusCode)
								{
									MsgErreurSynchroVersShopify(ref messageshopifyerror);
								}
							}
						}
					}
				}
			}
			// The daily totals are reversed the same way as in the return branch. This runs even
			// if the Shopify sync failed.
			decimal qteVendue = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0m;
			decimal cout = dtl.Cout.HasValue ? dtl.Cout.Value : 0m;
			decimal provisionTransport = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0m;
			decimal prix = dtl.Prix.HasValue ? dtl.Prix.Value : 0m;
			decimal escompte = ((!dtl.Escompte.HasValue) ? 0m : (dtl.Escompte.Value / 100m));
			decimal coutTotal = Math.Round(qteVendue * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
			decimal prixNet = Math.Round(qteVendue * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
			if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && (prixNet != 0m || coutTotal != 0m))
			{
				Transaction.DuJour duJour2 = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutTotal * -1m, prixNet * -1m, transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.detailSupprime, transactionEnCours.IdSuccursale);
				duJour2.Insert2(commande);
			}
			if (!dtl.IdTransactionEnsemble.HasValue)
			{
				return;
			}
			Transaction.EnsembleProduit transactionEnsembleProduitParIdTransactionEnsemble2 = getDatabase.GetFacturation.GetTransactionEnsembleProduitParIdTransactionEnsemble(commande, dtl.IdTransactionEnsemble.Value);
			// This uses the pre-delete count, so nbLignesEnsemble == 1 means the deleted line was the set's
			// last line.
			if (nbLignesEnsemble == 1 && transactionEnsembleProduitParIdTransactionEnsemble2 != null)
			{
				transactionEnsembleProduitParIdTransactionEnsemble2.Delete(commande);
			}
			else
			{
				if (transactionEnsembleProduitParIdTransactionEnsemble2 == null)
				{
					return;
				}
				Ensemble_produits.EnsembleProduit ensembleProduitParId2 = getDatabase.GetEnsembleProduit.GetEnsembleProduitParId(commande, transactionEnsembleProduitParIdTransactionEnsemble2.IdEnsemble);
				if (ensembleProduitParId2.GelerPrix)
				{
					List<Transaction.Detail> lstDetailParTransacEnsemblePourAffichage2 = getDatabase.GetFacturation.GetLstDetailParTransacEnsemblePourAffichage(commande, transactionEnCours.IdTransaction, transactionEnsembleProduitParIdTransactionEnsemble2.IdTransactionEnsemble);
					decimal prixEnsemble = Enumerable.Sum(from t in lstDetailParTransacEnsemblePourAffichage2.FindAll((Transaction.Detail d) => d.TypeLigne != Transaction.Detail.TypeDeLigne.detail || !d.IdProduit.HasValue || d.IdProduit.Value != Singleton.GetInstance.Parametre.IdProduitAjustementEnsembleProduit)
						select Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : 0m) * t.PrixVente, 2, MidpointRounding.AwayFromZero));
					if (transactionEnsembleProduitParIdTransactionEnsemble2.Prix.HasValue)
					{
						RedistribuerPrixUpdate2(commande, ref lstDetailParTransacEnsemblePourAffichage2, transactionEnsembleProduitParIdTransactionEnsemble2.Prix.Value * transactionEnsembleProduitParIdTransactionEnsemble2.Quantite, prixEnsemble, ensembleProduitParId2.GelerPrix, enregistrerPrix: true);
						prixEnsemble = Enumerable.Sum(from t in lstDetailParTransacEnsemblePourAffichage2.FindAll((Transaction.Detail d) => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
						select Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : 0m) * Math.Round((!t.Prix.HasValue) ? 0m : t.Prix.Value - (((!t.Prix.HasValue) ? 0m : t.Prix.Value) * ((t.Escompte.HasValue ? (t.Escompte.Value / 100m) : 0m))), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
					}
					if (transactionEnsembleProduitParIdTransactionEnsemble2.Quantite != 0m)
					{
						prixEnsemble = Math.Round(prixEnsemble / transactionEnsembleProduitParIdTransactionEnsemble2.Quantite, 2, MidpointRounding.AwayFromZero);
					}
					transactionEnsembleProduitParIdTransactionEnsemble2.Prix = prixEnsemble;
					transactionEnsembleProduitParIdTransactionEnsemble2.UpdatePrix2(commande);
				}
			}
		}

		/// <summary>
		/// Labels the price and total captions with the receivable's ISO currency code when it
		/// differs from the default currency. The default-currency case resets both the texts and
		/// the positions. The foreign case moves lblPrix up 8 px and label4 up 6 px to fit the
		/// longer text.
		/// </summary>
		private void ChargerDeviseEtrangere(MySqlCommand commande, Parametre.Comptabilite param, Comptabilite.Recevable recevable)
		{
			if (param.IdDeviseDefaut == recevable.IdDevise)
			{
				lblPrix.Location = new System.Drawing.Point(670, 168);
				lblPrix.Text = (Langue.IsAnglais() ? "Price" : "Prix");
				label14.Text = "Total";
				ColPrixUnitaire.HeaderText = (Langue.IsAnglais() ? "Unit price" : "Prix unitaire");
				ColPrix.HeaderText = (Langue.IsAnglais() ? "Selling price" : "Prix de vente");
				ColTotal.HeaderText = "Total";
				label49.Text = (Langue.IsAnglais() ? "Amount" : "Montant");
				label4.Location = new System.Drawing.Point(6, 174);
				label4.Text = (Langue.IsAnglais() ? "Total to pay" : "Total à payer");
				return;
			}
			// deviseParId is not null-checked. An unknown currency id throws here.
			Devise deviseParId = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(commande, recevable.IdDevise);
			lblPrix.Location = new System.Drawing.Point(670, 160);
			// Only this caption uses the lowercase currency code.
			lblPrix.Text = ((Langue.IsAnglais() ? "Price (" : "Prix (") + deviseParId.IsoCode.ToLower() + ")");
			label14.Text = "Total (" + deviseParId.IsoCode + ")";
			ColPrixUnitaire.HeaderText = ((Langue.IsAnglais() ? "Unit price (" : "Prix unitaire (") + deviseParId.IsoCode + ")");
			ColPrix.HeaderText = ((Langue.IsAnglais() ? "Selling price (" : "Prix de vente (") + deviseParId.IsoCode + ")");
			ColTotal.HeaderText = "Total (" + deviseParId.IsoCode + ")";
			label49.Text = ((Langue.IsAnglais() ? "Amount (" : "Montant (") + deviseParId.IsoCode + ")");
			label4.Location = new System.Drawing.Point(6, 168);
			label4.Text = ((Langue.IsAnglais() ? "Total to pay (" : "Total à payer (") + deviseParId.IsoCode + ")");
		}

		/// <summary>
		/// The price label looks clickable (hand cursor, underline) only when enabled and the user
		/// may see product costs. Each call creates a new ToolTip.
		/// </summary>
		private void EnableLblPrixClick(bool value)
		{
			if (value && Auth.Usager.Permissions.VoirCoutProduits)
			{
				lblPrix.Cursor = Cursors.Hand;
				lblPrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Underline);
				ToolTip toolTip = new ToolTip();
				toolTip.SetToolTip(lblPrix, Langue.IsAnglais() ? "Determine the selling price with a markup" : "Déterminer le prix de vente avec une majoration");
				return;
			}
			lblPrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			lblPrix.ForeColor = SystemColors.ControlText;
			lblPrix.Cursor = Cursors.Default;
			ToolTip toolTip2 = new ToolTip();
			toolTip2.SetToolTip(lblPrix, "");
		}

		/// <summary>
		/// Returns true when fabrication or shipping may proceed. Charge-account clients, and a
		/// minimum percentage that is unset or ≤ 0, always pass.
		/// </summary>
		private bool VerifierDepotMinimalFabricationExpedition(bool fabrication)
		{
			Comptabilite.Client clientParId = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient, null, null);
			if (clientParId.CompteCharge)
			{
				return true;
			}
			decimal? pourcentageDepotMinimalFabricationExpedition = Singleton.GetInstance.Parametre.PourcentageDepotMinimalFabricationExpedition;
			if (!pourcentageDepotMinimalFabricationExpedition.HasValue)
			{
				return true;
			}
			if (pourcentageDepotMinimalFabricationExpedition.Value <= 0m)
			{
				return true;
			}
			decimal total = Methodes.champDecimal(txtTotal.Text.Trim());
			decimal paye = Methodes.champDecimal(txtPaye.Text.Trim());
			// The percentage is used as a fraction. For example, a total of 1000 × 0.30 requires
			// 300 paid. A value stored as 30 would instead require 30000.
			decimal depotMinimal = total * pourcentageDepotMinimalFabricationExpedition.Value;
			// The amounts come from the form's text boxes, not from the database. They reflect
			// what is currently displayed.
			if (paye >= depotMinimal)
			{
				return true;
			}
			string message = (fabrication ? "Le montant payé est inférieur au dépôt minimal requis pour autoriser la fabrication" : "Le montant payé est inférieur au dépôt minimal requis pour autoriser l’expédition");
			if (Langue.IsAnglais())
			{
				message = (fabrication ? "The amount paid is lower than the minimum deposit required to allow manufacturing" : "The amount paid is lower than the minimum deposit required to allow shipping");
			}
			MessageBox.Show(message, "Attention");
			return false;
		}
	}
}
