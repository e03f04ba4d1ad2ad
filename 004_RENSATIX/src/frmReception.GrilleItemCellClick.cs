/*
 * Handles clicks in the reception form's item grid. A click in the "ligne" column of an order
 * opens the linked transaction. A click in the "ColSupprimer" column cancels one reception, either
 * of a transfer (when transfertEnCours is set) or of an order (when commandeEnCours is set). Each
 * cancellation asks the user to confirm in English or French, opens its own connection, does its
 * stock, delivery and reservation writes on one MySQL transaction, commits, and then clears and
 * reloads the grid. Any early return inside the transaction skips the commit, so the using block
 * disposes the transaction uncommitted and its writes are rolled back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX;
using RENSATIX.Entites;
using RENSATIX.Properties;

namespace RENSATIX
{
	public partial class frmReception : QRibbonForm
	{
		/// <summary>
		/// Header clicks (row -1) are ignored. The two columns are handled independently, and a
		/// click in any other column does nothing.
		/// </summary>
		private void dgvItem_CellClick(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex == -1)
				return;
			// Only acts while an order is shown. The grid row index is used directly as an index
			// into details_commande, so grid rows and that list must stay in the same order.
			if ((dgvItem.Columns[e.ColumnIndex].Name == "ligne" && commandeEnCours != null)) {
				RENSATIX.Entites.DetailCommande dtlCom = details_commande[e.RowIndex];
				// A reference of zero or less means the line has no linked transaction, so nothing
				// opens; a reference with no matching transaction is ignored too.
				if ((dtlCom.Reference > 0)) {
					Transaction transac =
						RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(
							dtlCom.Reference, null, null);
					if (transac != null) {
						frmTransaction2 frm =
							new frmTransaction2(transac.IdTransaction);
						// The dialog is modal, and the grid is not reloaded after it closes.
						frm.ShowDialog();
					}
				}
			} else if ((dgvItem.Columns[e.ColumnIndex].Name == "ColSupprimer")) {
				// The condition reduces to: cell 2's back color is the textbox color, yellow or
				// light green. Rows with those colors are parent lines, not receptions, so the
				// delete button does nothing on them; only rows with another color are deleted.
				if ((!(!(dgvItem.Rows[e.RowIndex].Cells[2].Style.BackColor == Util.GetCouleurTextbox) && !(dgvItem.Rows[e.RowIndex].Cells[2].Style.BackColor == Color.Yellow))
				                                                                                  || dgvItem.Rows[e.RowIndex].Cells[2].Style.BackColor == Color.LightGreen))
					return;
				string msg = string.Empty;
				if (Langue.IsAnglais()) {
					msg = "This reception will be deleted. Do you want to continue?";
				} else {
					msg = "Cette réception sera supprimé. Désirez-vous continuer?";
				}
				// Answering No stops before any connection is opened, so nothing is written.
				if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
					return;
				// Transfer branch. It is tested first, so if both transfertEnCours and
				// commandeEnCours were set, only this path runs.
				if ((transfertEnCours != null)) {
					int idDetailTransfertDestination = 0;
					// Walks upward from the clicked reception row to the nearest parent row (same
					// color test as above). That row's first cell holds the id of the transfer
					// detail the reception belongs to. If no such row is found, the id stays 0.
					for (int ligneTransfert = (e.RowIndex - 1); ligneTransfert >= 0; ligneTransfert += -1) {
						if ((!(!(dgvItem.Rows[ligneTransfert].Cells[2].Style.BackColor == Util.GetCouleurTextbox) && !(dgvItem.Rows[ligneTransfert].Cells[2].Style.BackColor == Color.Yellow))
						                                                                                  || dgvItem.Rows[ligneTransfert].Cells[2].Style.BackColor == Color.LightGreen)) {
							idDetailTransfertDestination = (int)dgvItem.Rows[ligneTransfert].Cells[0].Value;
							break;
						}
					}
					using (
						var connexion = new Connexion(true)) {
						// The detail is read and the reactivation question is asked before the
						// MySQL transaction begins. ReactiverTransfert therefore runs outside the
						// transaction and is not undone by a later return.
						connexion.MySqlCommande.Connection.Open();
						RENSATIX.Entites.Transfert.Detail detail =
							RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTransfert.GetDetailParId(
								connexion.MySqlCommande, idDetailTransfertDestination);
						// A detail that is final but has received less than was transferred is
						// treated as cancelled. The user must agree to reactivate it before its
						// reception can be removed.
						if ((detail.Finale && (detail.QteRecue < detail.QteTransfere))) {
							if (Langue.IsAnglais()) {
								msg =
									"This transfer has been cancelled. Do you wish to reactivate it so that you can make changes ?";
							} else {
								msg =
									"Ce transfert a été annulé. Désirez-vous le réactiver pour pouvoir y apporter des modifications ?";
							}
							if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
								return;
							ReactiverTransfert(detail);
						}
						// From here on, every write goes through connexion.MySqlCommande with this
						// transaction attached, and only the commit at the end makes them durable
						// together.
						using (MySqlTransaction trans = connexion.MySqlCommande.Connection.BeginTransaction()) {
							connexion.MySqlCommande.Transaction = trans;
							// The reception location row is read from the first cell of the first
							// selected row, not from e.RowIndex.
							ReceptionLoc receptionLoc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetReception.
								GetReceptionLocParIdReceptionLoc(connexion.MySqlCommande,
								                                 (int)dgvItem.SelectedRows[0].Cells[0].Value);
							bool modifPartieLivre = false;
							decimal qteLivrerCommande = 0;
							decimal quantitePourPriorite = 0;
							// quantitePourPriorite is the part of this reception received beyond
							// the transferred quantity, capped at the reception's own quantity.
							// Example: transferred 10 and received 14 gives 4; a reception of 3
							// caps it to 3. This part later goes back to the departure location
							// instead of the in-transfer location.
							if ((detail.QteRecue > detail.QteTransfere)) {
								quantitePourPriorite = System.Convert.ToDecimal((detail.QteRecue - detail.QteTransfere));
								if ((receptionLoc.Quantite < quantitePourPriorite)) {
									quantitePourPriorite = System.Convert.ToDecimal(receptionLoc.Quantite);
								}
							}
							// Deliveries only matter when the detail is tied to a sales line that
							// still exists. Otherwise qteLivrerCommande stays 0 and no delivery
							// check is made.
							if (((detail.IdLigneTransaction > 0)
							     && RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.DetailExisteParId(connexion.MySqlCommande,
							                                                                                                        detail.IdLigneTransaction))) {
								qteLivrerCommande = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetReception.
									GetQuantiteLivreParIdDtlTransacEnTransfert(connexion.MySqlCommande, detail.IdLigneTransaction);
								// Conflict test: after this reception is removed, what remains
								// received would fall below what was already delivered. Example:
								// received 10, reception 4, delivered 8 gives 6 < 8, a conflict.
								// With delivered 5, 6 >= 5, so there is no conflict.
								if ((qteLivrerCommande > 0)
								    && (System.Convert.ToDecimal(detail.QteRecue) - receptionLoc.Quantite) < qteLivrerCommande) {
									// A partial delete is offered only when the reception holds
									// more than was delivered, so the delivered part can stay.
									if ((receptionLoc.Quantite > qteLivrerCommande)) {
										if (Langue.IsAnglais()) {
											msg = "A delivery has already taken place. Would you like to delete the difference?";
										} else {
											msg = "Une livraison a déjà eu lieu. Désirez-vous supprimer la différence?";
										}
										if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) {
											// Refusing the partial delete ends the operation
											// unless the user has the Ajustement permission. With
											// that permission, the full-delete question below is
											// asked instead.
											if (!Auth.Usager.Permissions.Ajustement)
												return;
										} else {
											// Partial delete: the stored row is rewritten to keep
											// exactly the delivered quantity, and the in-memory
											// quantity becomes the remainder that all later steps
											// remove. Example: reception 10, delivered 3 stores 3
											// and continues with 7. modifPartieLivre then keeps
											// the row from being deleted.
											decimal qteTemp = receptionLoc.Quantite;
											receptionLoc.Quantite = qteLivrerCommande;
											receptionLoc.Update(connexion.MySqlCommande);
											receptionLoc.Quantite = (qteTemp - qteLivrerCommande);
											modifPartieLivre = true;
										}
									}
									// Without a partial delete, only a user with Ajustement may
									// remove the whole reception, after one more confirmation.
									// Anyone else is told the deletion is not allowed.
									if (((!modifPartieLivre && Auth.Usager.Permissions.Ajustement))) {
										if (Langue.IsAnglais()) {
											msg =
												"A delivery has already taken place. Do you want to delete all of this reception?";
										} else {
											msg =
												"Une livraison a déjà eu lieu. Désirez-vous supprimer la totalité de cette réception?";
										}
										if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
											return;
									} else if (!modifPartieLivre) {
										if (Langue.IsAnglais()) {
											msg =
												"Delivery has already taken place. You can not delete this reception";
										} else {
											msg = "Une livraison a déjà eu lieu. Vous ne pouvez pas supprimer cette réception.";
										}
										MessageBox.Show(msg, "Attention");
										return;
									}
								}
							}
							// First() throws if the transfer detail has no reception of type
							// transfert.
							Reception reception = Reception.GetReceptionParIdLigne(connexion.MySqlCommande, detail.IdDetail,
							                                                       Reception.TypeReception.transfert).First();
							Produit produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.
								GetProduitParIdStck(connexion.MySqlCommande, detail.Idstock);
							// This is the product's stock row in the location where this reception
							// was put away. When it does not exist, all stock and delivery
							// adjustments in this block are skipped.
							LocalisationStock lclstk = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.
								GetLocalisationStockParLocalisationetStock(connexion.MySqlCommande, receptionLoc.IdLocalisation,
								                                           reception.IdStock);
							if ((lclstk != null)) {
								// quantiteARemettreDansLiv starts at the full reception quantity
								// and counts down as delivered quantities are moved off this stock
								// row.
								decimal quantiteARemettreDansLiv = System.Convert.ToDecimal(receptionLoc.Quantite);
								lclstk.quantite -= System.Convert.ToDecimal(receptionLoc.Quantite);
								decimal qteNegatif = 0;
								// The stock row is clamped at zero, and the shortfall is kept in
								// qteNegatif. Example: 2 on hand, reception 5 gives -3, so
								// qteNegatif is 3 and the quantity becomes 0.
								if ((lclstk.quantite < 0)) {
									qteNegatif = System.Math.Abs(lclstk.quantite);
									lclstk.quantite = 0;
								}
								// A shortfall is accepted only when deliveries on the sales line
								// cover it; otherwise the user must first put the goods back.
								// Example: a shortfall of 3 with 4 delivered continues, but with 2
								// delivered it stops.
								if (((qteNegatif > 0)
								     && ((qteLivrerCommande <= 0) || qteLivrerCommande < qteNegatif))) {
									if (Langue.IsAnglais()) {
										msg =
											"The quantity on hand in the receiving location is less than the quantity you want to delete. Please return the received quantity to the location before canceling.";
									} else {
										msg =
											"La quantité en main dans la localisation de réception est inférieure à la quantité que vous désirez supprimer. Veuillez remettre la quantité réceptionnée dans la localisation avant d'annuler la réception.";
									}
									MessageBox.Show(msg, "Attention");
									return;
								}
								// The clamped on-hand quantity is saved inside the transaction
								// before any deliveries are moved.
								LocalisationStock.Enregistrer2(connexion.MySqlCommande, lclstk, lclstk.idSuccursale);
								// When part of the removed quantity had already left through
								// deliveries, those deliveries are moved onto the destination
								// branch's in-transfer stock row. That row is created and saved
								// first if it is missing.
								if ((qteNegatif > 0)) {
									LocalisationStock lclStkDepart =
										RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.
											GetLocalisationStockParLocalisationetStock(connexion.MySqlCommande,
											                                           RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.
												                                           GetIdLocalisationEnTransfert(connexion.MySqlCommande,
												                                                                        detail.IdSuccursaleDestination),
											                                           reception.IdStock);
									if ((lclStkDepart == null)) {
										var idLoc =
											RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnTransfert(
												connexion.MySqlCommande, detail.IdSuccursaleDestination);
										lclStkDepart = new LocalisationStock(reception.IdStock, idLoc, 0);
										LocalisationStock.Enregistrer2(connexion.MySqlCommande, lclStkDepart,
										                               RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(
											                               connexion.MySqlCommande, idLoc).IdSuccursale);
									}
									// Delivery records of the sales line taken from the receiving
									// stock row are processed from the highest delivery id down,
									// until the reception quantity is used up.
									foreach (
										LivraisonsLocalisation LivLoc  in
											RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdDtlTransacEtIdLocStockTransfert
												(connexion.MySqlCommande, detail.IdLigneTransaction, lclstk.Id).OrderByDescending(

													ll => ll.IdLivraison)) {
										// Each record is merged into an existing record of the
										// same delivery and sales line on the in-transfer stock
										// row when there is one; otherwise a new record is
										// prepared.
										bool newLivLoc = false;
										LivraisonsLocalisation LivLocToUpdateDansMemeLivraison =
											RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(
												connexion.MySqlCommande, LivLoc.IdLivraison, LivLoc.IdDetailTransaction, lclStkDepart.Id);
										if ((LivLocToUpdateDansMemeLivraison == null)) {
											newLivLoc = true;
											LivLocToUpdateDansMemeLivraison = new LivraisonsLocalisation(LivLoc.IdLivraison,
											                                                             LivLoc.IdDetailTransaction,
											                                                             lclStkDepart.Id);
										}
										// If this record holds more than is left to move, only the
										// remainder moves and the record keeps the rest. Otherwise
										// the whole record moves: a record with no counterpart is
										// re-pointed to the in-transfer row, or the existing
										// counterpart absorbs it and this record is deleted.
										// Example: 5 to move over records of 3 then 4 moves all 3,
										// then 2 of the 4, ending at 0.
										if ((System.Convert.ToDecimal(LivLoc.QteLivree) > quantiteARemettreDansLiv)) {
											if (newLivLoc) {
												LivLocToUpdateDansMemeLivraison.QteLivree = quantiteARemettreDansLiv;
												LivLocToUpdateDansMemeLivraison.Insert2(connexion.MySqlCommande);
											} else
												LivLocToUpdateDansMemeLivraison.UpdateQuantite(connexion.MySqlCommande,
												                                               (LivLocToUpdateDansMemeLivraison.QteLivree +
												                                                quantiteARemettreDansLiv));
											LivLoc.UpdateQuantite(connexion.MySqlCommande, (LivLoc.QteLivree - quantiteARemettreDansLiv));
											quantiteARemettreDansLiv = 0;
										} else {
											if (newLivLoc)
												LivLoc.UpdateIdLocStock(connexion.MySqlCommande, lclStkDepart.Id);
											else {
												LivLocToUpdateDansMemeLivraison.UpdateQuantite(connexion.MySqlCommande,
												                                               (LivLocToUpdateDansMemeLivraison.QteLivree + LivLoc.QteLivree));
												LivLoc.Delete2(connexion.MySqlCommande);
											}
											quantiteARemettreDansLiv -= LivLoc.QteLivree;
										}
										if ((quantiteARemettreDansLiv <= 0)) {
											break;
										}
									}
								}
							}
							// After a partial delete, the row was already rewritten to the
							// delivered quantity and is kept; otherwise it is removed.
							if (!modifPartieLivre) {
								receptionLoc.Delete(connexion.MySqlCommande);
							}
							// The detail's destination is set back to the in-transfer location of
							// the branch that owns its current destination location.
							int idSuccursaleDestination =
								RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdSuccursaleParIdLoc(
									connexion.MySqlCommande, detail.IdLocalisationDestination);
							int idLocalisationDestination =
								RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnTransfert(
									connexion.MySqlCommande, idSuccursaleDestination);
							// The final flag is recomputed from scratch: it is true only if what
							// remains received still reaches the transferred quantity. Example:
							// transferred 10, received 12, removing 3 leaves 9, so the detail is
							// not final. After a partial delete, receptionLoc.Quantite here is
							// only the remainder.
							detail.Finale = false;
							detail.QteRecue -= (float)((float)receptionLoc.Quantite);
							detail.IdLocalisationDestination = idLocalisationDestination;
							if ((detail.QteRecue >= detail.QteTransfere))
								detail.Finale = true;
							detail.Update(connexion.MySqlCommande);
							LocalisationStock lclStkDestination =
								RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.
									GetLocalisationStockParLocalisationetStock(connexion.MySqlCommande, idLocalisationDestination,
									                                           detail.Idstock);
							// A missing in-transfer stock row is built in memory and saved by
							// Enregistrer2 below.
							if ((lclStkDestination == null)) {
								lclStkDestination = new LocalisationStock();
								lclStkDestination.idLocalisation = idLocalisationDestination;
								lclStkDestination.idStock = detail.Idstock;
								lclStkDestination.idSuccursale = idSuccursaleDestination;
							}
							// Only the part within the transferred quantity goes back into
							// in-transfer stock; the excess goes back to the departure location
							// further down. Example: reception 3 with quantitePourPriorite 2 adds
							// 1 here.
							lclStkDestination.quantite += System.Convert.ToDecimal((receptionLoc.Quantite - quantitePourPriorite));
							LocalisationStock.Enregistrer2(connexion.MySqlCommande, lclStkDestination, lclStkDestination.idSuccursale);
							// The movement is constructed with the negated quantity just added to
							// in-transfer stock. It is tagged with the reception number, the
							// action detruire, the destination branch and the receiving location.
							MouvementInv mouvementRetraitDestination = new MouvementInv(connexion.MySqlCommande,
							                                                            produit.id, detail.Idstock,
							                                                            reception.Numero,
							                                                            string.Empty,
							                                                            (double)
							                                                            ((float)
							                                                             ((float)
							                                                              ((receptionLoc.Quantite - quantitePourPriorite)*
							                                                               System.Convert.ToDecimal(-1)))),
							                                                            MouvementInv.Provenance.reception,
							                                                            MouvementInv.ActionPosee.detruire,
							                                                            lclStkDestination.idSuccursale,
							                                                            receptionLoc.IdLocalisation);
							// The excess part is added back to the departure location's stock row,
							// which is built in memory if absent and saved under the detail's
							// departure branch. A positive movement of the same amount is
							// constructed for that branch.
							if ((quantitePourPriorite > 0)) {
								LocalisationStock lclstkDepart =
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.
										GetLocalisationStockParLocalisationetStock(connexion.MySqlCommande,
										                                           detail.IdLocalisationDepart,
										                                           detail.Idstock);
								if ((lclstkDepart == null)) {
									lclstkDepart = new LocalisationStock();
									lclstkDepart.idLocalisation = detail.IdLocalisationDepart;
									lclstkDepart.idStock = detail.Idstock;
								}
								lclstkDepart.quantite += quantitePourPriorite;
								LocalisationStock.Enregistrer2(connexion.MySqlCommande, lclstkDepart, detail.IdSuccursaleDepart);
								MouvementInv mouvementRetraitDepart = new MouvementInv(connexion.MySqlCommande, produit.id, detail.Idstock,
								                                                       reception.Numero, string.Empty,
								                                                       (double)(float)((float)quantitePourPriorite),
								                                                       MouvementInv.Provenance.reception,
								                                                       MouvementInv.ActionPosee.detruire,
								                                                       detail.IdSuccursaleDepart,
								                                                       lclstkDepart.idLocalisation);
							}
							// A detail that is no longer final sets its whole transfer to the
							// status whose Numero is 3 in the cached status list.
							if (!detail.Finale)
								RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTransfert.Updatestatut(
									connexion.MySqlCommande, detail.IdTransfert,
									RENSATIX.Entites.Singleton.GetInstance.LstStatutTransfert.Find(
										s => s.Numero == 3).Id);
							// The category of the transferred product, or null when that product
							// was not found. The reservation checks below read it.
							Categories categorie = null;
							if ((produit != null)) {
								categorie =
									RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(

										c => c.IdCategorie == produit.categorie);
							}
							// With a sales line, that line's reservations are rebuilt. Without
							// one, the stock's direct-transfer inventory reservations are
							// converted instead.
							if ((detail.IdLigneTransaction > 0)) {
								RENSATIX.Entites.Transaction.Detail dtlTransac = RENSATIX.Entites.Singleton.GetInstance.
									GetDatabase2.GetFacturation.GetDetailParId(connexion.MySqlCommande, detail.IdLigneTransaction);
								if ((dtlTransac != null)) {
									Transaction transac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.
										GetTransactionParId(connexion.MySqlCommande, dtlTransac.IdTransaction);
									// Only sales lines of a bonDeVente transaction are logged and
									// re-reserved; other transaction types lead to no further
									// changes.
									if ((transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)) {
										SuiviTransaction.Detail suiviDestruction = new SuiviTransaction.Detail(DateTime.Now,
										                                                                       dtlTransac.IdLigneTransaction, Auth.Usager.Id,
										                                                                       SuiviTransaction.ActionPosee.receptionDetruite,
										                                                                       detail.IdSuccursaleDestination,
										                                                                       dtlTransac.IdTransaction,
										                                                                       connexion.MySqlCommande);
										// The log entry records the removed quantity as a negative
										// value.
										suiviDestruction.ValeurModifie = System.Convert.ToDecimal(receptionLoc.Quantite*-1);
										suiviDestruction.Insert2(connexion.MySqlCommande);
										// produit is reloaded from the sales line's product for
										// the reserve check, while categorie still comes from the
										// transferred product.
										produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(
											connexion.MySqlCommande, dtlTransac.IdProduit.Value);
										int idSuccursaleReception =
											RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdSuccursaleParIdLoc(
												connexion.MySqlCommande, receptionLoc.IdLocalisation);
										// Reservations are rebuilt only for products that keep
										// reserves and whose category affects inventory.
										if (((produit.IgnorerReserve == false) && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee)
										     && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))) {
											List<Entites.Transaction.Priorite> lstInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.
												GetPrioriteParIdLigneTransac(connexion.MySqlCommande, dtlTransac.IdLigneTransaction,
												                             Entites.Transaction.Priorite.ReserveSur.inventaire, detail.IdSuccursaleDestination);
											GetDatabase.StructPriorite sp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.
												GetPrioriteParIdLigneTransac(connexion.MySqlCommande, dtlTransac.IdLigneTransaction);
											// totalPrioriteAssigne sums every reservation bucket
											// of the sales line, minus its inventory reservations
											// in the destination branch, since those are about to
											// be replaced. qteAprioriser is what was sold but
											// neither shipped nor otherwise reserved. Example:
											// sold 10, shipped 2, buckets 7 of which 3 in
											// inventory gives 4 assigned and 4 to reserve.
											decimal totalPrioriteAssigne = (sp.enmain + (sp.encommande + (sp.entransfert + sp.aucune))) - lstInv.Sum(p => p.Quantite);
											decimal qteAprioriser = dtlTransac.QteVendue.Value - (dtlTransac.QteExpedie ?? 0) - totalPrioriteAssigne;
											// The reception quantity is split. Up to qteAprioriser
											// becomes a transfer reservation on the sales line,
											// and the rest goes to quantitePourInvDepart. Example:
											// reception 6 with qteAprioriser 4 gives 4 reserved
											// and 2 left over. Capping the in-memory quantity also
											// caps the log value and the inventory leftover
											// computed below.
											if ((qteAprioriser > 0) && (dtlTransac.IdStock != null)) {
												decimal quantitePourInvDepart = 0;
												if ((System.Convert.ToDecimal(receptionLoc.Quantite) > qteAprioriser)) {
													quantitePourInvDepart = (System.Convert.ToDecimal(receptionLoc.Quantite) - qteAprioriser);
												}
												if ((System.Convert.ToDecimal(receptionLoc.Quantite) > qteAprioriser)) {
													receptionLoc.Quantite = qteAprioriser;
												}
												// The lowest Ordre among the existing inventory
												// reservations. First throws
												// InvalidOperationException on an empty list; that
												// is caught, so the value stays 0.
												int ordreMini = 0;
												try {
													ordreMini =
														((from p in lstInv
														  orderby p.Ordre
														  select p.Ordre).First());
												} catch (InvalidOperationException) {
												}
												// All inventory reservations of the line in this
												// branch are deleted and replaced by one transfer
												// reservation tied to this detail, inserted without
												// an explicit order.
												decimal qteTotalInv = lstInv.Sum(p => p.Quantite);
												lstInv.ForEach(p => p.Delete2(connexion.MySqlCommande, false, transac.Reference));
												Entites.Transaction.Priorite priorite =
													new RENSATIX.Entites.Transaction.Priorite(0, dtlTransac.IdLigneTransaction, detail.IdSuccursaleDestination,
													                                           DateTime.Now, 0, System.Convert.ToDecimal(receptionLoc.Quantite),
													                                           Entites.Transaction.Priorite.ReserveSur.transfert) {IdLigneTransfert = detail.IdDetail};
												priorite.InsertSansOrdre2(connexion.MySqlCommande, (int)dtlTransac.IdStock, false,
												                          transac.Reference);
												SuiviTransaction.Detail suiviAssignation = new SuiviTransaction.Detail(DateTime.Now,
												                                                                       dtlTransac.IdLigneTransaction, Auth.Usager.Id,
												                                                                       SuiviTransaction.ActionPosee.receptionDetruite,
												                                                                       detail.IdSuccursaleDestination,
												                                                                       dtlTransac.IdTransaction,
												                                                                       connexion.MySqlCommande);
												suiviAssignation.ValeurModifie = System.Convert.ToDecimal(receptionLoc.Quantite*-1);
												suiviAssignation.Insert2(connexion.MySqlCommande);
												// Any inventory reservation not replaced by the new
												// transfer reservation is re-created, keeping the
												// old lowest order when there was one. Example: 5
												// reserved in inventory with 4 moved to transfer
												// leaves 1.
												decimal qteAConserverEnInv = qteTotalInv - System.Convert.ToDecimal(receptionLoc.Quantite);
												if ((qteAConserverEnInv > 0)) {
													var lstInvPost =
														new RENSATIX.Entites.Transaction.Priorite(0, dtlTransac.IdLigneTransaction, detail.IdSuccursaleDestination,
														                                           DateTime.Now, ordreMini,
														                                           System.Convert.ToDecimal(qteAConserverEnInv),
														                                           Entites.Transaction.Priorite.ReserveSur.inventaire);
													if (ordreMini <= 0)
														lstInvPost.InsertSansOrdre2(connexion.MySqlCommande, (int)dtlTransac.IdStock, false,
														                            transac.Reference);
													else
														lstInvPost.InsertAvecOrdre2(connexion.MySqlCommande, false);
												}
												// The excess beyond the sales line's need goes to
												// PrioriserQuantiteEnInventaireReception, together
												// with the inventory reservations of this transfer
												// detail.
												if ((quantitePourInvDepart > 0)) {
													PrioriserQuantiteEnInventaireReception(connexion.MySqlCommande, quantitePourInvDepart,
													                                       detail, idSuccursaleReception,
													                                       receptionLoc.IdLocalisation,
													                                       RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.
														                                       GetPrioriteParIdLigneTransfert(connexion.MySqlCommande,
														                                                                      detail.IdDetail,
														                                                                      Entites.Transaction.Priorite.
															                                                                      ReserveSur.inventaire),
													                                       Entites.Transaction.Priorite.ReserveSur.transfert);
												}
											}
										}
									}
								}
							} else if (((produit != null) && (produit.IgnorerReserve == false)
							            && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee)
							            && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))) {
								// No sales line: direct-transfer inventory reservations of this
								// stock in the destination branch are taken highest Ordre first
								// and turned back into transfer reservations, up to the reception
								// quantity.
								List<Entites.Transaction.Priorite> lstPriorite = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.
									GetPriorite.GetPrioriteEnTransfertDirecte(connexion.MySqlCommande, detail.Idstock, detail.IdSuccursaleDestination,
									                                          Entites.Transaction.Priorite.ReserveSur.inventaire).OrderByDescending(
									                                          	p => p.Ordre).ToList();
								decimal qteDester = System.Convert.ToDecimal(receptionLoc.Quantite);
								foreach (Entites.Transaction.Priorite invTransfert in lstPriorite) {
									Entites.Transaction.Priorite priorite;
									// A reservation larger than what remains is split: the new
									// transfer reservation takes the remainder and the old one
									// keeps the rest. A smaller or equal reservation moves whole
									// and is deleted. Example: 5 to convert over reservations of 2
									// then 4 converts 2, then 3 of the 4, leaving 1.
									if ((invTransfert.Quantite > qteDester)) {
										priorite = new RENSATIX.Entites.Transaction.Priorite(0, invTransfert.IdLigneTransaction,
										                                                      detail.IdSuccursaleDestination, DateTime.Now, 1,
										                                                      System.Convert.ToDecimal(qteDester),
										                                                      Entites.Transaction.Priorite.ReserveSur.transfert) {
										                                                      	IdLigneTransfert = detail.IdDetail};
										invTransfert.UpdateQte2(connexion.MySqlCommande, (invTransfert.Quantite - qteDester), false, 0);
										qteDester = 0;
									} else {
										priorite = new RENSATIX.Entites.Transaction.Priorite(0, invTransfert.IdLigneTransaction,
										                                                      detail.IdSuccursaleDestination, DateTime.Now, 1,
										                                                      invTransfert.Quantite,
										                                                      Entites.Transaction.Priorite.ReserveSur.transfert) {
										                                                      	IdLigneTransfert = detail.IdDetail};
										qteDester -= invTransfert.Quantite;
										invTransfert.Delete2(connexion.MySqlCommande, false, 0);
									}
									// Existing transfer reservations are shifted up by 1 before
									// each insert at Ordre 1, so each converted reservation is
									// placed first.
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.IncrementerOrdreExistant(
										connexion.MySqlCommande, detail.Idstock, detail.IdSuccursaleDestination,
										Entites.Transaction.Priorite.ReserveSur.transfert, 1);
									priorite.InsertAvecOrdre2(connexion.MySqlCommande, false);
									if ((qteDester <= 0)) {
										break;
									}
								}
								// Inventory orders are renumbered once reservations have been
								// removed or reduced.
								if ((lstPriorite.Count > 0)) {
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(
										connexion.MySqlCommande, detail.Idstock, detail.IdSuccursaleDestination,
										Entites.Transaction.Priorite.ReserveSur.inventaire);
								}
							}
							// Reached only when no early return happened; every write above
							// becomes durable here.
							trans.Commit();
						}
						// The grid is rebuilt from the database with a new command on the same
						// connection, after the transaction has finished.
						dgvItem.Rows.Clear();
						ChargerTblItemTransfert(connexion.MySqlCommande.Connection.CreateCommand());
						connexion.MySqlCommande.Connection.Close();
					}
				} else if ((commandeEnCours != null)) {
					RENSATIX.Entites.DetailCommande dtl = details_commande[e.RowIndex];
					if ((dtl.TypeDeLigne == RENSATIX.Entites.DetailCommande.TypeLigne.entete))
						return;
					using (
						var connexion = new Connexion(true)) {
						connexion.MySqlCommande.Connection.Open();
						// First() throws if the order line has no reception of type commande.
						Reception reception =
							Reception.GetReceptionParIdLigne(connexion.MySqlCommande, dtl.idLigneCommande,
							                                 Reception.TypeReception.commande).First();
						ReceptionLoc receptionLoc =
							RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetReception.GetReceptionLocParIdReceptionLoc(
								connexion.MySqlCommande, dtl.IdReceptionLoc);
						int idSuccursale =
							RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdSuccursaleParIdLoc(
								connexion.MySqlCommande, receptionLoc.IdLocalisation);
						// A reception that is already accounted for is refused before any write or
						// transaction.
						if (receptionLoc.EstComptabilise(connexion.MySqlCommande)) {
							if (Langue.IsAnglais()) {
								msg =
									"You can not delete this reception because it been paid to the supplier";
							} else {
								msg = "Vous ne pouvez pas supprimer cette réception puisqu'elle est payée au fournisseur";
							}
							MessageBox.Show(msg, "Attention");
							return;
						}
						// modifPartieLivre is never set in this branch, so the reception row is
						// always deleted below.
						bool modifPartieLivre = false;
						decimal qteLivrerCommande = 0;
						// The delivered quantity is read, outside the transaction, only when the
						// line is tied to an existing sales line.
						if ((dtl.SequenceBv > 0)
						    && RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.DetailExisteParId(
							    connexion.MySqlCommande, dtl.SequenceBv)) {
							qteLivrerCommande =
								RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetReception.
									GetQuantiteLivreDansLocalisationEnCommandeParIdLigneTransac(connexion.MySqlCommande, dtl.SequenceBv);
						}
						using (MySqlTransaction trans = connexion.MySqlCommande.Connection.BeginTransaction()) {
							connexion.MySqlCommande.Transaction = trans;
							Produit produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(
								connexion.MySqlCommande, dtl.idProduit);
							var categorie =
								RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(

									c => c.IdCategorie == produit.categorie);
							// Stock is adjusted only for a category that was found and is not
							// serviceCommandee.
							if (((categorie != null) && (categorie.AucuneIncidenceEnInv
							                             != RENSATIX.Entites.Categories.AucuneIncidenceInv.serviceCommandee))) {
								LocalisationStock lclstk =
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.
										GetLocalisationStockParLocalisationetStock(connexion.MySqlCommande, receptionLoc.IdLocalisation,
										                                           reception.IdStock);
								// As in the transfer branch, stock is clamped at zero, and a
								// shortfall is accepted only when deliveries on the sales line
								// cover it.
								if ((lclstk != null)) {
									decimal quantiteARemettreDansLiv = System.Convert.ToDecimal(receptionLoc.Quantite);
									lclstk.quantite -= System.Convert.ToDecimal(receptionLoc.Quantite);
									decimal qteNegatif = 0;
									if ((lclstk.quantite < 0)) {
										qteNegatif = System.Math.Abs(lclstk.quantite);
										lclstk.quantite = 0;
									}
									if (((qteNegatif > 0)
									     && ((qteLivrerCommande <= 0) || qteLivrerCommande < qteNegatif))) {
										if (Langue.IsAnglais()) {
											msg =
												"The quantity on hand in the receiving location is less than the quantity you want to delete. Please return the received quantity to the location before canceling.";
										} else {
											msg =
												"La quantité en main dans la localisation de réception est inférieure à la quantité que vous désirez supprimer. Veuillez remettre la quantité réceptionnée dans la localisation avant d'annuler la réception.";
										}
										MessageBox.Show(msg, "Attention");
										return;
									}
									LocalisationStock.Enregistrer2(connexion.MySqlCommande, lclstk, lclstk.idSuccursale);
									// The shortfall is subtracted from the in-order stock row of
									// the order's branch, which is built if missing. Deliveries
									// are then moved onto that row.
									if ((qteNegatif > 0)) {
										int idLocalisation =
											RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnCommande(
												connexion.MySqlCommande, commandeEnCours.IdSuccursale);
										LocalisationStock lclStkDepart =
											RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.
												GetLocalisationStockParLocalisationetStock(connexion.MySqlCommande, idLocalisation,
												                                           reception.IdStock);
										if ((lclStkDepart == null)) {
											lclStkDepart = new LocalisationStock(reception.IdStock, idLocalisation, 0);
											lclStkDepart.idSuccursale =
												RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(
													connexion.MySqlCommande, idLocalisation).IdSuccursale;
										}
										lclStkDepart.quantite -= qteNegatif;
										LocalisationStock.Enregistrer2(connexion.MySqlCommande, lclStkDepart, lclStkDepart.idSuccursale);
										// Same move as in the transfer branch: highest delivery id
										// first, each record split or moved whole, until the
										// reception quantity is used up.
										foreach (
											LivraisonsLocalisation LivLoc  in
												RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetReception.GetLstLivLocParIdDtlTransacEtIdLocStock(
													connexion.MySqlCommande, dtl.SequenceBv, lclstk.Id).OrderByDescending(

														ll => ll.IdLivraison)) {
											bool newLivLoc = false;
											LivraisonsLocalisation LivLocToUpdateDansMemeLivraison =
												RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(
													connexion.MySqlCommande, LivLoc.IdLivraison, LivLoc.IdDetailTransaction, lclStkDepart.Id);
											if ((LivLocToUpdateDansMemeLivraison == null)) {
												newLivLoc = true;
												LivLocToUpdateDansMemeLivraison = new LivraisonsLocalisation(LivLoc.IdLivraison,
												                                                             LivLoc.IdDetailTransaction,
												                                                             lclStkDepart.Id);
											}
											if ((System.Convert.ToDecimal(LivLoc.QteLivree) > quantiteARemettreDansLiv)) {
												if (newLivLoc) {
													LivLocToUpdateDansMemeLivraison.QteLivree = quantiteARemettreDansLiv;
													LivLocToUpdateDansMemeLivraison.Insert2(connexion.MySqlCommande);
												} else {
													LivLocToUpdateDansMemeLivraison.UpdateQuantite(connexion.MySqlCommande,
													                                               LivLocToUpdateDansMemeLivraison.QteLivree +
													                                               quantiteARemettreDansLiv);
												}
												LivLoc.UpdateQuantite(connexion.MySqlCommande, (LivLoc.QteLivree - quantiteARemettreDansLiv));
												quantiteARemettreDansLiv = 0;
											} else {
												if (newLivLoc) {
													LivLoc.UpdateIdLocStock(connexion.MySqlCommande, lclStkDepart.Id);
												} else {
													LivLocToUpdateDansMemeLivraison.UpdateQuantite(connexion.MySqlCommande,
													                                               LivLocToUpdateDansMemeLivraison.QteLivree +
													                                               LivLoc.QteLivree);
													LivLoc.Delete2(connexion.MySqlCommande);
												}
												quantiteARemettreDansLiv -= LivLoc.QteLivree;
											}
											if ((quantiteARemettreDansLiv <= 0)) {
												break;
											}
										}
									}
								}
							}
							if (!modifPartieLivre) {
								receptionLoc.Delete(connexion.MySqlCommande);
							}
							// The final flag is recomputed: it is true only when what remains
							// received still covers the ordered quantity. Example: ordered 10,
							// received 10, removing 4 leaves 6, so the line is not final.
							dtl.ReceptionFinale = false;
							dtl.qteRecu -= System.Convert.ToDecimal(receptionLoc.Quantite);
							if ((dtl.qteRecu >= dtl.qteCommande))
								dtl.ReceptionFinale = true;
							dtl.Enregistrer2(connexion.MySqlCommande, true);
							// The movement is constructed with the negated full reception
							// quantity, for the receiving branch and location.
							MouvementInv mouvementRetrait = new MouvementInv(connexion.MySqlCommande,
							                                                 dtl.idProduit, dtl.idStock,
							                                                 reception.Numero,
							                                                 string.Empty,
							                                                 (double)
							                                                 ((float)
							                                                  ((float)(receptionLoc.Quantite*System.Convert.ToDecimal(-1)))),
							                                                 MouvementInv.Provenance.reception,
							                                                 MouvementInv.ActionPosee.detruire, idSuccursale,
							                                                 receptionLoc.IdLocalisation);
							// Unlike the transfer branch, this path neither checks the transaction
							// type nor writes a separate destruction log before the rebuild.
							// produit and categorie come from the order line's product.
							if ((dtl.SequenceBv > 0)) {
								RENSATIX.Entites.Transaction.Detail dtlTrans =
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(
										connexion.MySqlCommande, dtl.SequenceBv);
								if ((dtlTrans != null)) {
									Transaction transac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.
										GetTransactionParId(connexion.MySqlCommande, dtlTrans.IdTransaction);
									if (((produit.IgnorerReserve == false)
									     && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee)
									     && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))) {
										List<Entites.Transaction.Priorite> lstInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.
											GetPriorite.GetPrioriteParIdLigneTransac(connexion.MySqlCommande, dtlTrans.IdLigneTransaction,
											                                         Entites.Transaction.Priorite.ReserveSur.inventaire, dtl.IdSuccursaleReception);
										GetDatabase.StructPriorite sp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.
											GetPrioriteParIdLigneTransac(connexion.MySqlCommande, dtlTrans.IdLigneTransaction);
										decimal totalPrioriteAssigne = (sp.enmain + (sp.encommande + (sp.entransfert + sp.aucune))) - lstInv.Sum(p => p.Quantite);
										// Same arithmetic as the transfer branch, using the order
										// line's reception branch; a missing sold quantity counts
										// as 0.
										decimal qteAprioriser = (dtlTrans.QteVendue ?? 0) - (dtlTrans.QteExpedie ?? 0) - totalPrioriteAssigne;
										if ((qteAprioriser > 0) && (dtlTrans.IdStock != null)) {
											decimal quantitePourInvDepart = 0;
											if ((System.Convert.ToDecimal(receptionLoc.Quantite) > qteAprioriser)) {
												quantitePourInvDepart = (System.Convert.ToDecimal(receptionLoc.Quantite) - qteAprioriser);
											}
											if ((System.Convert.ToDecimal(receptionLoc.Quantite) > qteAprioriser)) {
												receptionLoc.Quantite = qteAprioriser;
											}
											int ordreMini = 0;
											try {
												ordreMini =
													((from p in lstInv
													  orderby p.Ordre
													  select p.Ordre).First());
											} catch (InvalidOperationException) {
											}
											decimal qteTotalInv = lstInv.Sum(p => p.Quantite);
											lstInv.ForEach(p => p.Delete2(connexion.MySqlCommande, false, transac.Reference));
											// The replacement reservation is of type commande and
											// is tied to this order line.
											Entites.Transaction.Priorite priorite =
												new RENSATIX.Entites.Transaction.Priorite(0, dtlTrans.IdLigneTransaction, dtl.idSuccursale, DateTime.Now, 0,
												                                           System.Convert.ToDecimal(receptionLoc.Quantite),
												                                           Entites.Transaction.Priorite.ReserveSur.commande) {IdLigneCommande = dtl.idLigneCommande};
											priorite.InsertSansOrdre2(connexion.MySqlCommande, (int)dtlTrans.IdStock, false,
											                          transac.Reference);
											SuiviTransaction.Detail suiviAssignation = new SuiviTransaction.Detail(DateTime.Now,
											                                                                       dtlTrans.IdLigneTransaction, Auth.Usager.Id,
											                                                                       SuiviTransaction.ActionPosee.receptionDetruite,
											                                                                       dtl.idSuccursale, dtlTrans.IdTransaction,
											                                                                       connexion.MySqlCommande);
											suiviAssignation.ValeurModifie = System.Convert.ToDecimal(receptionLoc.Quantite*-1);
											suiviAssignation.Insert2(connexion.MySqlCommande);
											decimal qteAConserverEnInv = qteTotalInv - System.Convert.ToDecimal(receptionLoc.Quantite);
											if ((qteAConserverEnInv > 0)) {
												var lstInvPost =
													new RENSATIX.Entites.Transaction.Priorite(0, dtlTrans.IdLigneTransaction, dtl.IdSuccursaleReception,
													                                           DateTime.Now, ordreMini,
													                                           System.Convert.ToDecimal(qteAConserverEnInv),
													                                           Entites.Transaction.Priorite.ReserveSur.inventaire);
												if (ordreMini <= 0)
													lstInvPost.InsertSansOrdre2(connexion.MySqlCommande, (int)dtlTrans.IdStock, false,
													                            transac.Reference);
												else
													lstInvPost.InsertAvecOrdre2(connexion.MySqlCommande, false);
											}
											// The excess goes to PrioriserQuantiteEnInventaire,
											// together with the inventory reservations of this
											// order line.
											if ((quantitePourInvDepart > 0)) {
												PrioriserQuantiteEnInventaire(connexion.MySqlCommande, quantitePourInvDepart, dtl,
												                              idSuccursale, receptionLoc.IdLocalisation,
												                              RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.
													                              GetPrioriteParIdLigneCommande(connexion.MySqlCommande, dtl.idLigneCommande,
													                                                            Entites.Transaction.Priorite.ReserveSur.
														                                                            inventaire), Entites.Transaction.Priorite.
													                              ReserveSur.commande);
											}
										}
									}
								}
							} else if (((produit.IgnorerReserve == false)
							            && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee)
							            && (categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))) {
								// No sales line: direct-order inventory reservations are converted
								// into commande reservations, split or moved whole exactly as in
								// the transfer branch.
								List<Entites.Transaction.Priorite> lstPriorite = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.
									GetPriorite.GetPrioriteEnCommDirecte(connexion.MySqlCommande, dtl.idStock, dtl.idSuccursale,
									                                     Entites.Transaction.Priorite.ReserveSur.inventaire).OrderByDescending(
									                                     	p => p.Ordre).ToList();
								decimal qteDester = System.Convert.ToDecimal(receptionLoc.Quantite);
								foreach (Entites.Transaction.Priorite invTransfert in lstPriorite) {
									Entites.Transaction.Priorite priorite;
									if ((invTransfert.Quantite > qteDester)) {
										priorite = new RENSATIX.Entites.Transaction.Priorite(0, invTransfert.IdLigneTransaction, dtl.idSuccursale,
										                                                      DateTime.Now, 1,
										                                                      System.Convert.ToDecimal(qteDester),
										                                                      Entites.Transaction.Priorite.ReserveSur.commande) {
										                                                      	IdLigneCommande = dtl.idLigneCommande};
										invTransfert.UpdateQte2(connexion.MySqlCommande, (invTransfert.Quantite - qteDester), false, 0);
										qteDester = 0;
									} else {
										priorite = new RENSATIX.Entites.Transaction.Priorite(0, invTransfert.IdLigneTransaction, dtl.idSuccursale,
										                                                      DateTime.Now, 1, invTransfert.Quantite,
										                                                      Entites.Transaction.Priorite.ReserveSur.commande) {
										                                                      	IdLigneCommande = dtl.idLigneCommande};
										qteDester -= invTransfert.Quantite;
										invTransfert.Delete2(connexion.MySqlCommande, false, 0);
									}
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.IncrementerOrdreExistant(
										connexion.MySqlCommande, dtl.idStock, dtl.idSuccursale,
										Entites.Transaction.Priorite.ReserveSur.commande, 1);
									priorite.InsertAvecOrdre2(connexion.MySqlCommande, false);
									if ((qteDester <= 0)) {
										break;
									}
								}
								// After the inventory orders are renumbered, the stock's
								// direct-order reservations are also rebalanced.
								if ((lstPriorite.Count > 0)) {
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(
										connexion.MySqlCommande, dtl.idStock, dtl.idSuccursale,
										Entites.Transaction.Priorite.ReserveSur.inventaire);
									RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.RebalancerPrioriteCommandeDirecte(
										connexion.MySqlCommande, dtl.idStock, dtl.idSuccursale);
								}
							}
							// Commits the order-branch writes only when no early return happened.
							trans.Commit();
						}
						// The order table is reloaded with a new command on the same connection,
						// after the transaction has finished.
						dgvItem.Rows.Clear();
						RemplirTblCommande(connexion.MySqlCommande.Connection.CreateCommand());
						connexion.MySqlCommande.Connection.Close();
					}
				}
			}
		}
	}
}
