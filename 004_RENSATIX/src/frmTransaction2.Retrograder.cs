using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Linq;
using System.Xml.Serialization;
using System.Net.Mime;
using MySqlConnector;
using DevExpress.DataAccess.Json;
using DevExpress.Office.History;
namespace RENSATIX
{
	public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
#if false // déjà déclaré dans frmTransaction2.cs
		private RENSATIX.Entites.Transaction transactionEnCours;
        private RENSATIX.Entites.Transaction.TypeDeTransaction typeEnCours;
        private List<RENSATIX.Entites.Transaction.Detail> lstDetail;
        private List<RENSATIX.Entites.Transaction.Detail> lstLignesEnsembleDetail;
		private Qios.DevSuite.Components.QToolBar qToolBarSoumBV;
		private Qios.DevSuite.Components.QToolItem qitmSoumBV;
        private ComboBox cmbFacture;
		private Qios.DevSuite.Components.QToolItem qitmCommander;
		private Qios.DevSuite.Components.QToolItem qitmLivrer;
		private Qios.DevSuite.Components.QToolItem qitmFacturer;
		private Qios.DevSuite.Components.QToolItem qitmCueilletteEntrepotAuto;
		private Qios.DevSuite.Components.QToolItem qitmFabrication;
		private Qios.DevSuite.Components.QMenuItem qitmImportationTPL;
		private Qios.DevSuite.Components.QMenuItem qitmImportationExcel;
#endif
		private void qitmRetrograder_MenuItemActivated(System.Object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// Downgrade from purchase agreement to quotation or from invoice to purchase agreement
			using (Connexion cnn = new Connexion(true))
			{
				cnn.MySqlCommande.Connection.Open();
				// All commands below run on this one transaction. Every early return leaves the
				// using block without Commit, so disposing the transaction rolls back anything
				// written so far.
				using (MySqlTransaction bd = cnn.MySqlCommande.Connection.BeginTransaction())
				{
					// Calls receive cnn.MySqlCommande, so they must see the open transaction;
					// without this they could not run inside it.
					cnn.MySqlCommande.Transaction = bd;
					// Stops before any change when VerifierTransactionAJour2 returns false.
					if (!VerifierTransactionAJour2(cnn.MySqlCommande, false))
						return;
					// The invoice branch runs only when a selected id exists, is above zero and is
					// confirmed as an invoice. Otherwise a purchase agreement is demoted to a
					// quotation.
					if (cmbFacture.SelectedValue != null && (int)cmbFacture.SelectedValue > 0 && RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.EstFacture(cnn.MySqlCommande, (int)cmbFacture.SelectedValue))
					{
						RENSATIX.Entites.Transaction.Facture facture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(cnn.MySqlCommande, (int)cmbFacture.SelectedValue);
						// If RetrograderFacture returns false, nothing is committed.
						if (!Methodes.RetrograderFacture(cnn.MySqlCommande, facture, transactionEnCours))
							return;
						if (Util.DatabaseLoggedOn == "rensatixinc")
							RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.DeleteFactureAnnuelle(cnn.MySqlCommande, facture.IdFacture);
						// Commit before the UI refresh, which uses a new command created after
						// this point.
						bd.Commit();
						MySqlCommand cmd = cnn.MySqlCommande.Connection.CreateCommand();
						RENSATIX.Entites.Parametre pRechercheAvance = new RENSATIX.Entites.Parametre(cmd);
						// on appel le formulaire pour modifier la transaction si c'est possible
						if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.facture || typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte)
						{
							// Only when the form was showing an invoice does it switch to the
							// purchase agreement view and reopen its fields.
							typeEnCours = RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente;
							AfficherBonDeVente();
							DebloquerChamps2(cmd, pRechercheAvance);
						}
						ChargerCmbFacture2(cmd);
                        // Called directly with null arguments to refresh what depends on the
                        // selected invoice.
                        cmbFacture_SelectedIndexChanged(null, null);
                    }
					else if (transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente)
				 {
						// Vérifier qu'il n'y ai pas de paiement de fait sur cette facture ou que de détails
						// sont livré,en commande, en attente,...
						// Si une demande est encore en cours ne pas rétrograder
						// Si on a déjà payé le fournisseur pour le service de ce dossier on ne peut rétrograder
						string strMessage;
						// Any recorded payment blocks the demotion, whatever its amount.
						List<RENSATIX.Entites.Transaction.Paiement> lstNoAutorisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParTransac(cnn.MySqlCommande, transactionEnCours.IdTransaction);
						if (lstNoAutorisation.Count > 0)
						{
							if (Langue.IsAnglais())
								strMessage = "You cannot demote this purchase agreement because one or many payments have been applied";
							else
								strMessage = "Vous ne pouvez pas rétrograder ce bon de vente puisqu'un ou plusieurs paiements y sont inscrits";
							MessageBox.Show(strMessage, "Attention");
							return;
						}
                        // A line counts as processed when any of its statuses is neither in the
                        // allowed list nor installationDetaille. Lines with a null status list are
                        // ignored, and an empty lstDetail never blocks.
                        if (lstDetail.Count(dtl => dtl.StatutEnCours != null && dtl.StatutEnCours.Count(s => !(s == RENSATIX.Entites.Transaction.Detail.Statut.aucuneIncidenceEnInventaire || s == RENSATIX.Entites.Transaction.Detail.Statut.enAttente || s == RENSATIX.Entites.Transaction.Detail.Statut.Preserve || s == RENSATIX.Entites.Transaction.Detail.Statut.reserveEnComm || s == RENSATIX.Entites.Transaction.Detail.Statut.reserveEnInv || s == RENSATIX.Entites.Transaction.Detail.Statut.reserveEnTrans || s == RENSATIX.Entites.Transaction.Detail.Statut.enCommande || s == RENSATIX.Entites.Transaction.Detail.Statut.enInventaire || s == RENSATIX.Entites.Transaction.Detail.Statut.enRupture || s == RENSATIX.Entites.Transaction.Detail.Statut.pEnCommande || s == RENSATIX.Entites.Transaction.Detail.Statut.pEnInventaire || s == RENSATIX.Entites.Transaction.Detail.Statut.insGereParControle) && s != RENSATIX.Entites.Transaction.Detail.Statut.installationDetaille) > 0) > 0)
						{
							if (Langue.IsAnglais())
								strMessage = "You cannot demote this purchase agreement because some retail lines have been processed";
							else
								strMessage = "Vous ne pouvez pas rétrograder ce bon de vente puisque certaines lignes de détail ont été traité";
							MessageBox.Show(strMessage, "Attention");
							return;
						}
						// Vérifie les items livrés dans les ensembles
						{
							// Same rule for lines inside assemblies. A null
							// lstLignesEnsembleDetail skips this check.
							if (lstLignesEnsembleDetail != null && lstLignesEnsembleDetail.Count(dtl => dtl.StatutEnCours != null && dtl.StatutEnCours.Count(s => !(s == RENSATIX.Entites.Transaction.Detail.Statut.aucuneIncidenceEnInventaire || s == RENSATIX.Entites.Transaction.Detail.Statut.enAttente || s == RENSATIX.Entites.Transaction.Detail.Statut.Preserve || s == RENSATIX.Entites.Transaction.Detail.Statut.reserveEnComm || s == RENSATIX.Entites.Transaction.Detail.Statut.reserveEnInv || s == RENSATIX.Entites.Transaction.Detail.Statut.reserveEnTrans || s == RENSATIX.Entites.Transaction.Detail.Statut.enCommande || s == RENSATIX.Entites.Transaction.Detail.Statut.enInventaire || s == RENSATIX.Entites.Transaction.Detail.Statut.enRupture || s == RENSATIX.Entites.Transaction.Detail.Statut.pEnCommande || s == RENSATIX.Entites.Transaction.Detail.Statut.pEnInventaire || s == RENSATIX.Entites.Transaction.Detail.Statut.insGereParControle) && s != RENSATIX.Entites.Transaction.Detail.Statut.installationDetaille) > 0) > 0)
							{
								if (Langue.IsAnglais())
									strMessage = "You cannot demote this purchase agreement because some retail lines have been processed";
								else
									strMessage = "Vous ne pouvez pas rétrograder ce bon de vente puisque certaines lignes de détail ont été traité";
								MessageBox.Show(strMessage, "Attention");
								return;
							}
						}
						{
							// Si on a déjà payé le fournisseur pour le service de ce dossier on ne peut rétrograder
							decimal montantFacturer = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.MontantFacturerAuxFournisseursDeService(cnn.MySqlCommande, transactionEnCours.IdTransaction);
							// Only a positive amount blocks. Zero or a negative amount lets the
							// demotion go on.
							if (montantFacturer > 0)
							{
								if (Langue.IsAnglais())
									strMessage = "You cannot downgrade this purchase agreement because service provider invoices have already been posted for the installations included in the purchase agreement";
								else
									strMessage = "Vous ne pouvez pas rétrograder ce bon de vente car des factures de fournisseur de service ont déjà été comptabilisées pour les installations du dossier";
								MessageBox.Show(strMessage, "Attention");
								return;
							}
						}
						{
							// Vérifie qu'on ne pas rétrograde une commande en ligne
							var withBlock1 = transactionEnCours;
							// IdCommandeEnLigne is nullable. Null or zero means the transaction is
							// not an online order.
							if (withBlock1.IdCommandeEnLigne != null && withBlock1.IdCommandeEnLigne > 0)
							{
								if (Langue.IsAnglais())
									strMessage = "You can not demote an online order into a quotation";
								else
									strMessage = "Vous ne pouvez pas rétrograder une commande en ligne en soumission";
								MessageBox.Show(strMessage, "Attention");
								return;
							}
						}
						// Refused service requests do not block. Any request with another status
						// does.
						if (RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDemandeInstallationParIdTransaction(cnn.MySqlCommande, transactionEnCours.IdTransaction, Langue.IsAnglais()).Count(d => d.StatutDemande != RENSATIX.Entites.Transaction.DemandeInstallation.Statut.refuse) > 0)
						{
							if (Langue.IsAnglais())
								strMessage = "You cannot demote into quotation because there are service requests in progress. Please delete them before demoting.";
							else
								strMessage = "Vous ne pouvez pas rétrograder en soumission car il existe des demandes de service en cours. Veuillez les supprimer avant de retrograder.";
							MessageBox.Show(strMessage, "Attention");
							return;
						}
						// Confirmation is asked only after every check has passed, so the user is
						// never asked about a demotion that would be refused. Answering No writes
						// nothing.
						if (Langue.IsAnglais())
							strMessage = "Would you like to demote this purchase agreement in quotation?";
						else
							strMessage = "Désirez-vous rétrograder ce bon de vente en soumission?";
						if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
							return;
						// Releases the branch reservation of every line, whether or not it has
						// stock.
						foreach (RENSATIX.Entites.Transaction.Detail d in lstDetail)
                        {
							// Retire les info de qte réservé en succursale
							RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.DeleteSuccursaleReserve(cnn.MySqlCommande, d.IdLigneTransaction);
							// Priorities and stock returns apply only to lines with a positive
							// IdStock.
							if (d.IdStock != null && d.IdStock > 0)
							{
								d.DeletePriorite2(cnn.MySqlCommande, (int)d.IdStock, transactionEnCours.IdSuccursale, RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(cnn.MySqlCommande, d.IdTransaction));
                                // Si la catégorie est configuré pour générer du stock vers l'inventaire on comptabilise le retour au stock
                                var prod = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cnn.MySqlCommande, (int)d.IdProduit);
                                RENSATIX.Entites.Categories cat = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                                // Stock goes back to inventory only when the product's category
                                // uses genereStock.
                                if (cat.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock)
                                    d.RemoveStock2(cnn.MySqlCommande);
                            }
						}
                        // Assembly lines that also appear in lstDetail were already released
                        // above. The filter keeps only detail lines missing from lstDetail, so no
                        // line is released twice.
                        if (lstLignesEnsembleDetail != null)
                            // Il faut trouver les ensemble que l'on supprime
                            foreach (RENSATIX.Entites.Transaction.Detail d in lstLignesEnsembleDetail.FindAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail && lstDetail.Find(dt => dt.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail && dt.IdLigneTransaction == d.IdLigneTransaction) == null))
                            {
                                // Retire les info de qte réservé en succursale
                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.DeleteSuccursaleReserve(cnn.MySqlCommande, d.IdLigneTransaction);
                                if (d.IdStock != null && d.IdStock > 0)
                                {
                                    d.DeletePriorite2(cnn.MySqlCommande, (int)d.IdStock, transactionEnCours.IdSuccursale, RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(cnn.MySqlCommande, d.IdTransaction));
                                    // Si la catégorie est configuré pour générer du stock vers l'inventaire, on comptabilise le retour au stock
                                    var prod = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cnn.MySqlCommande, (int)d.IdProduit);
                                    RENSATIX.Entites.Categories cat = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                                    if (cat.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.genereStock)
                                        d.RemoveStock2(cnn.MySqlCommande);
                                }
                            }
						// A non-blank invoice number is recorded as unused before Retrograder
						// runs.
						if (!string.IsNullOrWhiteSpace(transactionEnCours.StrFacture))
							RENSATIX.Entites.Facture.Inutilise.Insert(cnn.MySqlCommande, transactionEnCours.StrFacture);
						// Runs after every reservation is released, all inside the same database
						// transaction.
						transactionEnCours.Retrograder(cnn.MySqlCommande, RENSATIX.Entites.Transaction.TypeDeTransaction.soumission);
						// Log
						RENSATIX.Entites.SuiviTransaction.Entete log = new RENSATIX.Entites.SuiviTransaction.Entete(cnn.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.retrograderEnSoumission, transactionEnCours.IdSuccursale, transactionEnCours.StrFacture);
						// Sets the invoice number on the log entry before it is inserted.
						log.Facture = transactionEnCours.StrFacture;
						log.Insert2(cnn.MySqlCommande);
						// Va chercher le sous total de la transaction et comptabilise un réajustement negatif dans les statistiques
						var totaux = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(cnn.MySqlCommande, transactionEnCours.IdTransaction);
						// Posts a negative adjustment to the statistics. Example: subtotal 1200
						// and cost 800 give an entry of -800 cost and -1200 sales. A zero subtotal
						// posts nothing.
						if (totaux.soustotal != 0)
						{
							var coutTotal = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetCoutTotalParTransaction(cnn.MySqlCommande, transactionEnCours.IdTransaction);
							RENSATIX.Entites.Transaction.DuJour ventes = new RENSATIX.Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutTotal * -1, totaux.soustotal * -1, transactionEnCours.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.retrograderSoumission, transactionEnCours.IdSuccursale);
							ventes.Insert2(cnn.MySqlCommande);
						}
						// Everything from the release loops down to the statistics entry becomes
						// permanent together here.
						bd.Commit();
						// Created after the commit, so later reads do not run under the finished
						// transaction.
						MySqlCommand passReferenceCommande = cnn.MySqlCommande.Connection.CreateCommand();
						// Cleared in memory only after the commit, because the log entry above
						// still needed the number.
						transactionEnCours.StrFacture = null;
						typeEnCours = RENSATIX.Entites.Transaction.TypeDeTransaction.soumission;
						AfficherSoumission();
						// A quotation cannot be ordered, delivered, invoiced, picked or
						// manufactured, so those actions are turned off while the quotation and
						// purchase agreement toolbar is turned on.
						qitmCommander.Enabled = false;
						qitmLivrer.Enabled = false;
						qitmFacturer.Enabled = false;
                        qToolBarSoumBV.Enabled = true;
						qitmSoumBV.Enabled = true;
						qitmCueilletteEntrepotAuto.Enabled = false;
						qitmFabrication.Enabled = false;
						// The TPL import is shown only when TPL is active. The Excel import is
						// hidden either way.
						if (RENSATIX.Entites.Singleton.GetInstance.GetTplActif)
							qitmImportationTPL.Visible = true;
						qitmImportationExcel.Visible = false;
						this.Cursor = Cursors.AppStarting;
						// rafraichir les tblDetail pour afficher les bonnes valeurs dans les calculs
						RemplirTblDetail2(passReferenceCommande, new RENSATIX.Entites.Parametre(passReferenceCommande), true, 0);
						this.Cursor = Cursors.Default;
					}
				}

				cnn.MySqlCommande.Connection.Close();
			}
		}
    }
}
