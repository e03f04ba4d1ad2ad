/*
 * Releases inventory reservations on a stock that exceed its on-hand quantity, highest Ordre
 * first, and moves the released quantity of each affected sale line onto the stock given as
 * idStockOriginale. ReajusterPrioriteChangementStock works out the excess and trims or deletes
 * reservation records. For each record that gave up quantity it calls ChangerStockPriorite;
 * otherwise it posts a shortage notification. ChangerStockPriorite either repoints a whole sale
 * line to the target stock or splits off a new line for the moved part. It then reserves that
 * quantity again against an order, a transfer or inventory, depending on the current location
 * type, and writes tracking entries. Every database call in both methods reuses the MySqlCommand
 * passed in.
 */
using Google.Cloud.Storage.V1;
using Google.Protobuf;
using MySqlConnector;
using Newtonsoft.Json;
using Syncfusion.Data;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Tools.Controls;
using RENSATIX;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Linq;
using System.Net.Mail;
using System.Security.AccessControl;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static MaterialSkin.Controls.MaterialMultiLineTextBox2;
using static RENSATIX.Entites.Transaction.Facture;
using Localisation = RENSATIX.Entites.Localisation;
using Notification = RENSATIX.Entites.Notification;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;

namespace RENSATIX
{
    public partial class frmLivraisonTraite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Works only on reservations held against inventory (ReserveSur.inventaire) for idstock in
        /// idSuccursale. Both branches below run the same algorithm. The order/transfer branch also
        /// loads the original order or transfer reservations of idlignedetail, so re-created
        /// reservations can point back to the same order or transfer line. qteAReserve caps the
        /// total quantity released.
        /// </summary>
        public void ReajusterPrioriteChangementStock(MySqlCommand commande,int idstock, Localisation locActuel,decimal qteAReserve, int idSuccursale, int idlignedetail, int idStockOriginale)
		{

			if (locActuel.TypeDeLocalisation == Localisation.Type.enCommande ||  locActuel.TypeDeLocalisation == Localisation.Type.enTransfert)
			{
				// A non-positive stock id leaves every reservation untouched.
				if (idstock <= 0)
				{
					return;
				}


				// On-hand quantity of the stock at this branch, compared below with the total of
				// the inventory reservations.
				GetDatabase.StructInventaire invent = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, idstock, idSuccursale);

				List<Transaction.Priorite> priorites1 = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(commande, idstock, idSuccursale, Transaction.Priorite.ReserveSur.inventaire);





				// Rebalancing happens only when reservations exceed what is on hand. When they
				// fit, or the list is empty and its sum is 0, nothing changes.
				if (priorites1.Sum(pr => pr.Quantite) > invent.enmain)
				{
					// The excess is the over-reservation, capped at qteAReserve. Example: on hand
					// 2 and reservations of 3 and 2 give 5 - 2 = 3; with qteAReserve 10 the excess
					// stays 3, and with qteAReserve 1 it becomes 1.
					decimal reserveSurCommande = priorites1.Sum(pr => pr.Quantite) - invent.enmain;
					if (reserveSurCommande > qteAReserve)
						reserveSurCommande = qteAReserve;

					// Reservations with the highest Ordre are released first, so lower-ordered
					// ones keep their quantity as long as the excess allows.
					priorites1 = priorites1.OrderByDescending(pr => pr.Ordre).ToList();




					// Settings are read once and reused for every line, both for the notification
					// rules and for the tracking entries written by ChangerStockPriorite.
					Parametre parametre = new Parametre(commande);

					// The reservation kind follows the location: transfer for enTransfert,
					// otherwise order (enCommande in this branch).
					Transaction.Priorite.ReserveSur reservesur = Transaction.Priorite.ReserveSur.commande;
					if (locActuel.TypeDeLocalisation == Localisation.Type.enTransfert)
						reservesur = Transaction.Priorite.ReserveSur.transfert;


					// This list is passed to every ChangerStockPriorite call. Only its first entry
					// is used there, to copy the order or transfer line onto the new reservations.
					List<Transaction.PrioriteOriginal> priorites = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(commande, idlignedetail, reservesur, locActuel.IdSuccursale);




					// Continuing the example, with ordre 1 holding 3 units and ordre 2 holding 2
					// and an excess of 3: the ordre 2 reservation is deleted, the excess drops to
					// 1 and all 2 units move. The ordre 1 reservation is then trimmed by 1, the
					// excess reaches 0 and the loop stops.
					foreach (Transaction.Priorite priorite in priorites1)
					{
						// Each reservation leads to its sale line and that line's transaction,
						// which supply the reference number, seller and line details used below.
						Transaction.Detail dtl = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, priorite.IdLigneTransaction);
						Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtl.IdTransaction);
						int reference = transac.Reference;
						decimal qteReserve = 0;
						// idss keeps the reservation's quantity before any change; the amount
						// moved is idss minus what stays reserved.
						decimal idss = priorite.Quantite;

						// A reservation no larger than the remaining excess is deleted whole,
						// leaving qteReserve at 0. A larger one is reduced by the excess, which is
						// then used up.
						if (reserveSurCommande >= priorite.Quantite)
						{
							reserveSurCommande -= priorite.Quantite;

							priorite.Delete2(commande, true, reference);
						}
						else
						{
							priorite.UpdateQte2(commande, priorite.Quantite - reserveSurCommande, true, reference);
							qteReserve = priorite.Quantite - reserveSurCommande;
							reserveSurCommande = 0;
						}

						// A positive difference means this line gave up quantity, and
						// ChangerStockPriorite re-homes it on the target stock. Otherwise nothing
						// was released and a shortage notification is raised instead. This
						// happens, for example, when qteAReserve is zero or negative, so the
						// excess is not positive.
						if (idss - qteReserve > 0)
						{

							decimal change = idss - qteReserve;

							ChangerStockPriorite(commande, dtl, transac, change, locActuel, parametre, priorites, idStockOriginale);
						}
						else
						{
							// Creation de la notification

							Notification nt = new Notification();

							// The line's seller is the default direct recipient; the settings
							// below may redirect this notification or send a second copy.
							nt.AUsager = transac.IdUsagerVendeur;
							nt.AGroupeUsager = Notification.GroupNotification.aucun;

							Produit produit1 = null;

							if (dtl.IdProduit != null)
							{
								produit1 = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, (int)dtl.IdProduit);
							}
							string mescode = string.Empty;
							// The predicate is false for every unit when no product was found, so
							// the unit code then stays empty.
							Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => produit1 != null && m.Id == produit1.uniteMesure);

							if (mesure != null)
							{
								mescode = Langue.IsAnglais() == true ? mesure.CodeAn : mesure.Code;
							}

							string numero = produit1 == null ? string.Empty : produit1.numero;
							// Placeholders: {0} description, {1} reserved quantity before, {2}
							// after, {3} line number, {4} current user's name in upper case, {5}
							// unit code, {6} product number.
							if (Langue.IsAnglais() == true)
								nt.Commentaire = string.Format("The reserved quantity  of {6} (Line {3}) this product: {0} has been decreased from {1:0.00} {5} to {2:0.00} {5} after change stock by {4}", dtl.Description, idss, qteReserve, dtl.Ligne, Auth.Usager.NomComplet().ToUpper(), mescode, numero);
							else
								nt.Commentaire = string.Format("La quantité réservée sur {6} (Ligne {3}) de ce produit : {0} a été diminuée de {1:0.00} {5} à {2:0.00} {5} après le changement de stock fait par {4}", dtl.Description, idss, qteReserve, dtl.Ligne, Auth.Usager.NomComplet().ToUpper(), mescode, numero);

							nt.commentaireGlobal = string.Empty;
							nt.Date = DateTime.Now;
							nt.DeUsager = Auth.Usager.Id;
							nt.idLigneTransaction = dtl.IdLigneTransaction;
							nt.numReference = transac.Reference.ToString();
							nt.typeNotification = Notification.TypeNotification.manqueQuantiteTransaction;
							nt.IdSuccursale = Auth.IdSuccursale;

							// With billing notifications on, one record goes to the
							// billing-manager group with AUsager 0. If the seller option is also
							// set, the same object is inserted again for the seller. Otherwise
							// only the seller gets it.
							if (parametre.NotificationFacturation)
							{
								nt.AGroupeUsager = Notification.GroupNotification.responsableFacturation;
								nt.AUsager = 0;
								nt.Insert2(commande);

								if (parametre.NotifierVendeurFacturation)
								{
									nt.AUsager = transac.IdUsagerVendeur;
									nt.AGroupeUsager = Notification.GroupNotification.aucun;
									nt.Insert2(commande);
								}

							}
							else
							{
								nt.Insert2(commande);
							}
						}

						// Once the excess is used up, the remaining, lower-ordered reservations
						// are left as they are.
						if (reserveSurCommande <= 0)
						{

							break;
						}
					}
				}
			}
			else
			{
				// Same steps for any other location type, except that there are no original order
				// or transfer reservations to load.
				if (idstock <= 0)
				{
					return;
				}


				GetDatabase.StructInventaire invent = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, idstock, idSuccursale);

				List<Transaction.Priorite> priorites1 = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(commande, idstock, idSuccursale, Transaction.Priorite.ReserveSur.inventaire);



				if (priorites1.Sum(pr => pr.Quantite) > invent.enmain)
				{
					decimal reserveSurCommande = priorites1.Sum(pr => pr.Quantite) - invent.enmain;
					if (reserveSurCommande > qteAReserve)
						reserveSurCommande = qteAReserve;

					priorites1 = priorites1.OrderByDescending(pr => pr.Ordre).ToList();


					Parametre parametre = new Parametre(commande);

					foreach (Transaction.Priorite priorite in priorites1)
					{
						Transaction.Detail dtl = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, priorite.IdLigneTransaction);
						Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtl.IdTransaction);
						int reference = transac.Reference;
						decimal qteReserve = 0;
						decimal idss = priorite.Quantite;

						if (reserveSurCommande >= priorite.Quantite)
						{
							reserveSurCommande -= priorite.Quantite;

							priorite.Delete2(commande, true, reference);
						}
						else
						{
							priorite.UpdateQte2(commande, priorite.Quantite - reserveSurCommande, true, reference);
							qteReserve = priorite.Quantite - reserveSurCommande;
							reserveSurCommande = 0;
						}

						if (idss - qteReserve > 0)
						{

							decimal change = idss - qteReserve;

							// The empty list is never read: locActuel is neither enCommande nor
							// enTransfert here, so ChangerStockPriorite takes its inventory path.
							ChangerStockPriorite(commande, dtl, transac, change, locActuel, parametre, new List<Transaction.PrioriteOriginal>(), idStockOriginale);
						}
						else
						{
							// Creation de la notification

							Notification nt = new Notification();

							nt.AUsager = transac.IdUsagerVendeur;
							nt.AGroupeUsager = Notification.GroupNotification.aucun;
							Produit produit1 = null;

							if (dtl.IdProduit != null)
							{
								produit1 = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, (int)dtl.IdProduit);
							}
							string mescode = string.Empty;
							Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => produit1 != null && m.Id == produit1.uniteMesure);

							if (mesure != null)
							{
								mescode = Langue.IsAnglais() == true ? mesure.CodeAn : mesure.Code;
							}

							string numero = produit1 == null ? string.Empty : produit1.numero;
							if (Langue.IsAnglais() == true)
								nt.Commentaire = string.Format("The reserved quantity  of {6} (Line {3}) this product: {0} has been decreased from {1:0.00} {5} to {2:0.00} {5} after stock change by {4}", dtl.Description, idss, qteReserve, dtl.Ligne, Auth.Usager.NomComplet().ToUpper(), mescode, numero);
							else
								nt.Commentaire = string.Format("La quantité réservée sur {6} (Ligne {3}) de ce produit : {0} a été diminuée de {1:0.00} {5} à {2:0.00} {5} après le changement de stock fait par {4}", dtl.Description, idss, qteReserve, dtl.Ligne, Auth.Usager.NomComplet().ToUpper(), mescode, numero);

							nt.commentaireGlobal = string.Empty;
							nt.Date = DateTime.Now;
							nt.DeUsager = Auth.Usager.Id;
							nt.idLigneTransaction = dtl.IdLigneTransaction;
							nt.numReference = transac.Reference.ToString();
							nt.typeNotification = Notification.TypeNotification.manqueQuantiteTransaction;
							nt.IdSuccursale = Auth.IdSuccursale;

							if (parametre.NotificationFacturation)
							{
								nt.AGroupeUsager = Notification.GroupNotification.responsableFacturation;
								nt.AUsager = 0;
								nt.Insert2(commande);

								if (parametre.NotifierVendeurFacturation)
								{
									nt.AUsager = transac.IdUsagerVendeur;
									nt.AGroupeUsager = Notification.GroupNotification.aucun;
									nt.Insert2(commande);
								}

							}
							else
							{
								nt.Insert2(commande);
							}
						}

						if (reserveSurCommande <= 0)
						{

							break;
						}
					}
				}
			}


		}


		/// <summary>
		/// Moves qteDistribue units of sale line dtl onto stock idStockOrigine and reserves them
		/// there. When the whole sold quantity moves, the line itself is repointed. Otherwise the
		/// line is reduced and a new line carrying the moved quantity is inserted. Each path writes
		/// tracking records for the transaction.
		/// </summary>
		public void ChangerStockPriorite(MySqlCommand commande, Transaction.Detail dtl, Transaction transac, decimal qteDistribue, Localisation locActuel, Parametre param, List<Transaction.PrioriteOriginal> lstPriorites,int idStockOrigine)
		{
			// A null QteVendue never equals qteDistribue, so such a line takes the split path.
			if (dtl.QteVendue == qteDistribue)
			{
				dtl.IdStock = idStockOrigine;
				dtl.Update2(commande);


				SuiviTransaction.ActionPosee actionP = SuiviTransaction.ActionPosee.changementStock;
				// This tracking entry is built before the new reservation is inserted, so the
				// reservations it reads for the line do not include the one created below.
				SuiviTransaction.Detail suidtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, actionP, transac.IdSuccursale, transac.IdTransaction, dtl, Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtl.IdLigneTransaction), param.LocRetourBloque, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), param, commande);
				suidtl.Insert2(commande);

				if (locActuel.TypeDeLocalisation == Localisation.Type.enCommande || locActuel.TypeDeLocalisation == Localisation.Type.enTransfert)
				{
					Transaction.Priorite.ReserveSur reservesur = Transaction.Priorite.ReserveSur.commande;
					if (locActuel.TypeDeLocalisation == Localisation.Type.enTransfert)
						reservesur = Transaction.Priorite.ReserveSur.transfert;

					// The new reservation holds the full moved amount. When original reservations
					// were supplied, the first one's order or transfer line is copied, so the
					// reservation stays tied to the same order or transfer.
					Transaction.Priorite pr = new Transaction.Priorite(0, dtl.IdLigneTransaction, locActuel.IdSuccursale, DateTime.Now, 0, qteDistribue, reservesur);

					if (lstPriorites.Count > 0)
					{
						if (reservesur == Transaction.Priorite.ReserveSur.commande)
							pr.IdLigneCommande = lstPriorites[0].IdLigneCommande;
						else if (reservesur == Transaction.Priorite.ReserveSur.transfert)
							pr.IdLigneTransfert = lstPriorites[0].IdLigneTransfert;
					}

					// The reservation is placed on the line's stock, which the assignment above
					// has just set to idStockOrigine, so the cast has a value.
					pr.InsertSansOrdre2(commande, (int)dtl.IdStock, true, transac.Reference);
				}
				else
				{
					Transaction.Priorite pr = new Transaction.Priorite(0, dtl.IdLigneTransaction, locActuel.IdSuccursale, DateTime.Now, 0, qteDistribue, Transaction.Priorite.ReserveSur.inventaire);
					pr.InsertSansOrdre2(commande, (int)dtl.IdStock, true, transac.Reference);
				}

			}
			else
			{
				// The old sold quantity is kept so the quantity change can be logged at the end.
				decimal? qteoriginal = dtl.QteVendue;

				// Shipped quantity is capped at the remaining sold quantity so the remaining
				// line stays consistent. Example: sold 10, shipped 10, moving 4 leaves 6 and 6.
				dtl.QteVendue -= qteDistribue;
				if (dtl.QteExpedie > dtl.QteVendue)
					dtl.QteExpedie = dtl.QteVendue;
				// The shipped and sold quantities are both saved before the new line is added.
				dtl.UpdateExpedie2(commande);
				dtl.Update2(commande);



				RENSATIX.Entites.Transaction.Facture facture = null;

				// The invoice is loaded only for an invoiced line, so its number can go on the
				// tracking header.
				if (dtl.IdFacture.HasValue && dtl.IdFacture > 0)
				{
					facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, (int)dtl.IdFacture);
				}

				// Nouvelle Ligne

				Stock stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, idStockOrigine);


				Transaction.Detail dtlNouveau = null;

				// The new line gets the same transaction, invoice and line number as dtl. Its
				// values are copied from dtl below rather than recomputed, with the moved quantity
				// as the sold quantity and no shipped quantity.
				dtlNouveau = new Transaction.Detail(0, dtl.IdTransaction, dtl.IdFacture, dtl.Ligne);

				//nouvelle + ancienne
				decimal? qte1 = dtlNouveau.QteVendue;
				int? idStock = dtlNouveau.IdStock;
				int? idProduit = dtlNouveau.IdProduit;
				decimal? qteReserve = dtlNouveau.QteReserve;
				decimal? prix = dtlNouveau.Prix;
				decimal? cout = dtlNouveau.Cout;
				decimal? escompte = dtlNouveau.Escompte;
				decimal? provTransport = dtlNouveau.ProvisionTransport;

				if (escompte != null)
					escompte = escompte / 100;

				// changement des valeurs à distribuer ---
				// Qui seront prises ici  ( Je ne veux pas reprendre le prix de la transaction)

				dtlNouveau.ProvisionTransport = dtl.ProvisionTransport;
				dtlNouveau.IdProduit = dtl.IdProduit;
				dtlNouveau.IdStock = idStockOrigine;
				dtlNouveau.IdFournisseur = dtl.IdFournisseur;
				dtlNouveau.IdUniteMesure = dtl.IdUniteMesure;
				dtlNouveau.QteVendue = qteDistribue;
				dtlNouveau.QteExpedie = null;
				dtlNouveau.Cout = dtl.Cout;
				dtlNouveau.Prix = dtl.Prix;
				dtlNouveau.Escompte = dtl.Escompte;
				dtlNouveau.Description = dtl.Description;
				dtlNouveau.Note = dtl.Note;
				dtlNouveau.Piece = dtl.Piece;
				dtlNouveau.PrixRegulier = dtl.PrixRegulier;

				dtlNouveau.IdTransactionEnsemble = dtl.IdTransactionEnsemble;
				dtlNouveau.IdGroupe = dtl.IdGroupe;
				dtlNouveau.RetenueContractuelle = dtl.RetenueContractuelle;
				dtlNouveau.EstUneDepense = dtl.EstUneDepense;
				dtlNouveau.SurchargeAchat = dtl.SurchargeAchat;

				dtlNouveau.Insert2(commande);
				// Because the inserted line reuses dtl.Ligne, the transaction's line numbers are
				// resequenced right after the insert.
				Singleton.GetInstance.GetDatabase2.GetFacturation.ResequencerNumeroDeLigne(commande, dtl.IdTransaction);
				// Same reservation logic as the whole-line path, but attached to the new line; the
				// original line's reservations are not touched here.
				if(locActuel.TypeDeLocalisation == Localisation.Type.enCommande || locActuel.TypeDeLocalisation == Localisation.Type.enTransfert) {
                
					Transaction.Priorite.ReserveSur reservesur = Transaction.Priorite.ReserveSur.commande;
					if (locActuel.TypeDeLocalisation == Localisation.Type.enTransfert)
						reservesur = Transaction.Priorite.ReserveSur.transfert;

					Transaction.Priorite pr = new Transaction.Priorite(0, dtlNouveau.IdLigneTransaction, locActuel.IdSuccursale, DateTime.Now, 0, qteDistribue, reservesur);

					if (lstPriorites.Count > 0)
					{
						if (reservesur == Transaction.Priorite.ReserveSur.commande)
							pr.IdLigneCommande = lstPriorites[0].IdLigneCommande;
						else if (reservesur == Transaction.Priorite.ReserveSur.transfert)
							pr.IdLigneTransfert = lstPriorites[0].IdLigneTransfert;
					}

					pr.InsertSansOrdre2(commande, (int)dtlNouveau.IdStock, true, transac.Reference);
				}
				else
				{
					Transaction.Priorite pr = new Transaction.Priorite(0, dtlNouveau.IdLigneTransaction, locActuel.IdSuccursale, DateTime.Now, 0, qteDistribue, Transaction.Priorite.ReserveSur.inventaire);
					pr.InsertSansOrdre2(commande, (int)dtlNouveau.IdStock, true, transac.Reference);
				}

				SuiviTransaction.Entete enteteDetail;
				SuiviTransaction.Detail detailDetail;

				// The header for the new line is written with the invoice number when the line is
				// invoiced, and without it otherwise.
				if (facture == null)
				{
					enteteDetail = new SuiviTransaction.Entete(commande, DateTime.Now, transac.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transac.IdSuccursale);
					detailDetail = new SuiviTransaction.Detail(DateTime.Now, dtlNouveau.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transac.IdSuccursale, transac.IdTransaction, dtlNouveau, Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlNouveau.IdLigneTransaction), param.LocRetourBloque, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), param, commande);
				}
				else
				{
					enteteDetail = new SuiviTransaction.Entete(commande, DateTime.Now, transac.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transac.IdSuccursale, facture.Numero);
					enteteDetail.Facture = facture.Numero;
					detailDetail = new SuiviTransaction.Detail(DateTime.Now, dtlNouveau.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transac.IdSuccursale, transac.IdTransaction, dtlNouveau, Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlNouveau.IdLigneTransaction), param.LocRetourBloque, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), param, commande);
				}


				enteteDetail.Insert2(commande);
				detailDetail.Insert2(commande);

				// Logs the quantity drop on the original line. Example: sold 10 and moving 4 gives
				// ValeurModifie = 6 - 10 = -4.
				if (qteoriginal != dtl.QteVendue)
				{
					SuiviTransaction.Detail suidtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte, transac.IdSuccursale, transac.IdTransaction, dtl, Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtl.IdLigneTransaction), param.LocRetourBloque, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), param, commande);
					suidtl.ValeurModifie = (dtl.QteVendue == null ? 0 : (decimal)dtl.QteVendue) - (qteoriginal ?? 0);

					suidtl.Insert2(commande);
				}
			}
		}
	}
}
