/*
 * Drives the user-editing form's ribbon and form events. The navigation buttons (new, first, last,
 * next, previous) and form closing share one guard: if isModify is set, the user is asked whether
 * to save, and the save handler is called directly. Next and previous find neighbours by the
 * current user's name and wrap to the other end of the list when none is found. Applying a
 * template copies its permissions into the controls, saves the user and reselects the template.
 * Loading builds the notification-group list, the printer lists and the division list according to
 * the active modules and accounting settings. The remaining handlers cover the commission rate,
 * the salesperson number, the temporary password and team members.
 */
using Interfaces;
using MySqlConnector;
using Newtonsoft.Json;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net.Http;
using System.Security.Principal;
using System.Windows.Forms;

namespace RENSATIX
{
	public partial class frmUsager : QRibbonForm
	{


		#region [Boutons ribbons]

		/// <summary>
		/// Clears the form for a new user; any unsaved changes are handled first by the shared save
		/// prompt.
		/// </summary>
		private void qitmNouveau_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// Answering No only clears the flag without saving, so the discarded changes do not
			// prompt again later, for example when the form closes.
			if (isModify)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "Some changes were made to the current user. Do you want to save?";
				}
				else
				{
					message = "Certaines modifications ont été apportées à l'usager en cours. Voulez-vous enregistrer?";
				}

				if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					// The save handler is called directly with null arguments, so it must not
					// depend on sender or event args.
					qitmEnregistrer_MenuItemActivated(null, null);
				}
				else
				{
					isModify = false;
				}
			}

			viderUsager("");
			txtNomUtilisateur.Focus();
		}

		/// <summary>
		/// Loads the first user from the database; when none exists the form is left as it is.
		/// </summary>
		private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			if (isModify)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "Some changes were made to the current user. Do you want to save?";
				}
				else
				{
					message = "Certaines modifications ont été apportées à l'usager en cours. Voulez-vous enregistrer?";
				}

				if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					qitmEnregistrer_MenuItemActivated(null, null);
				}
				else
				{
					isModify = false;
				}
			}

			Usager usager = null;
			usager = Singleton.GetInstance.GetDatabase.GetUsager.GetPremierUsager();
			if (usager == null)
				return;

			afficher(usager);
		}

		/// <summary>
		/// Mirror of the first-user handler, loading the last user instead.
		/// </summary>
		private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			if (isModify)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "Some changes were made to the current user. Do you want to save?";
				}
				else
				{
					message = "Certaines modifications ont été apportées à l'usager en cours. Voulez-vous enregistrer?";
				}

				if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					qitmEnregistrer_MenuItemActivated(null, null);
				}
				else
				{
					isModify = false;
				}
			}

			Usager usager = null;
			usager = Singleton.GetInstance.GetDatabase.GetUsager.GetDernierUsager();
			if (usager == null)
				return;

			afficher(usager);
		}

		/// <summary>
		/// Moves to the user after the current one, keyed on NomUsager, and wraps around to the
		/// first user when there is no next one.
		/// </summary>
		private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			if (isModify)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "Some changes were made to the current user. Do you want to save?";
				}
				else
				{
					message = "Certaines modifications ont été apportées à l'usager en cours. Voulez-vous enregistrer?";
				}

				if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					qitmEnregistrer_MenuItemActivated(null, null);
				}
				else
				{
					isModify = false;
				}
			}

			// With no user loaded there is nothing to step from, so navigation starts at the first
			// user. If No was answered, isModify is already false and the nested call does not
			// prompt again.
			if (usagerEnCours == null)
			{
				qitmPremier_MenuItemActivated(null, null);
			}
			else
			{
				Usager usager = null;
				// Example: at the last user, GetProchainUsager returns null and the first user is
				// shown, so repeated clicks cycle through the list.
				usager = Singleton.GetInstance.GetDatabase.GetUsager.GetProchainUsager(usagerEnCours.NomUsager);
				if (usager == null)
				{
					qitmPremier_MenuItemActivated(null, null);
				}
				else
				{
					if (usager == null)
						return;
					afficher(usager);
				}
			}
		}

		/// <summary>
		/// Moves to the user before the current one and wraps to the last user when there is none
		/// before. With no user loaded it starts from the first user, not the last.
		/// </summary>
		private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			if (isModify)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "Some changes were made to the current user. Do you want to save?";
				}
				else
				{
					message = "Certaines modifications ont été apportées à l'usager en cours. Voulez-vous enregistrer?";
				}

				if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					qitmEnregistrer_MenuItemActivated(null, null);
				}
				else
				{
					isModify = false;
				}
			}

			if (usagerEnCours == null)
			{
				qitmPremier_MenuItemActivated(null, null);
			}
			else
			{
				Usager usager = null;
				usager = Singleton.GetInstance.GetDatabase.GetUsager.GetPrecedentUsager(usagerEnCours.NomUsager);

				if (usager == null)
				{
					qitmDernier_MenuItemActivated(null, null);
				}
				else
				{
					if (usager == null)
						return;
					afficher(usager);
				}
			}
		}

		/// <summary>
		/// After confirmation, copies every permission of the template chosen in cboGeneralModele
		/// into the form's controls, replaces the notification groups and order categories with the
		/// template's, then saves the current user.
		/// </summary>
		private void btnAppliquerModele_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(Langue.GetChaine("ConfirmationAppliquerModele"), Langue.GetChaine("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Matches on the name shown in the combo box, so the displayed item must equal a
				// template's NomUsager.
				Usager modele = listeModeles.Find(delegate (Usager usager)
				{
					return usager.NomUsager == cboGeneralModele.SelectedItem.ToString();
				});
				chkInstallationChangementStatut.Checked = modele.Permissions.HoraireChangementStatut;
				chkGeneralClient.Checked = modele.Permissions.Client;
				chkGeneralInstallation.Checked = modele.Permissions.Installation;
				chkGeneralParametres.Checked = modele.Permissions.Parametres;
				chkGeneralInventaire.Checked = modele.Permissions.Inventaire;
				chkGeneralChangementSuccursale.Checked = modele.Permissions.ChangementSuccursale;
				chkTransactions.Checked = modele.Permissions.Facturation;
				chkFactureDirecte.Checked = modele.Permissions.FactureDirecte;
				chkClientBonDeCommande.Checked = modele.Permissions.FactureBonDeCommande;
				chkClientBonDeLivraison.Checked = modele.Permissions.FactureBonDeLivraison;
				chkClientProfitabilite.Checked = modele.Permissions.Profitabilite;
				chkClientPaiement.Checked = modele.Permissions.Paiement;
				chkClientEchantillons.Checked = modele.Permissions.Echantillons;
				chkClientAppelDeService.Checked = modele.Permissions.AppelDeService;
				chkClientListeDesTransactions.Checked = modele.Permissions.ListeDesTransactions;
				chkClientAnnnulerFacture.Checked = modele.Permissions.AnnulerFacture;
				chkClientAnnulerPaiement.Checked = modele.Permissions.AnnulerPaiement;
				chkFacturationBloquerBV.Checked = modele.Permissions.NePeutPasFacturer;
				chkRemboursement.Checked = modele.Permissions.Remboursement;
				chkClientModifierFactureApresBonCommande.Checked = modele.Permissions.ModifierQteFactureApresCommande;
				chkGeneralEntrepot.Checked = modele.Permissions.GestionEntrepot;

				// Only the three listed margin modes change a radio button; any other value leaves
				// the current selection as it is.
				if (modele.Permissions.VendreProduitSousLaMarge == Permission.VendreProduitSousMarge.limite)
					rdnVendeurLimite.Checked = true;
				else if (modele.Permissions.VendreProduitSousLaMarge == Permission.VendreProduitSousMarge.standard)
				{
					rdnVendeurStandard.Checked = true;
					// The maximum discount is set only in standard mode. Example: 12.5 is
					// formatted with "F", usually two decimals, giving "12.50%".
					txtEscMaximal.Text = modele.Permissions.EscMaximal.ToString("F") + "%";
				}
				else if (modele.Permissions.VendreProduitSousLaMarge == Permission.VendreProduitSousMarge.illimite)
					rdnClientVendreSousMarge.Checked = true;

				radInstallationModificationsPermises.Checked = modele.Permissions.HoraireModifier;
				radInstallationTousUsagers.Checked = modele.Permissions.HoraireTousUsagers;
				chkParametresSysteme.Checked = modele.Permissions.Systeme;
				chkParametresUsagers.Checked = modele.Permissions.Usagers;
				chkParametresCategoriesProduits.Checked = modele.Permissions.CategoriesProduits;
				chkParametreRabaisClients.Checked = modele.Permissions.RabaisClients;
				chkParametresTablesDeDonnees.Checked = modele.Permissions.TablesDeDonnees;
				chkInventaireRoulement.Checked = modele.Permissions.RoulementInventaire;
				chkInventaireReception.Checked = modele.Permissions.Reception;
				chkInventaireProduitsCommande.Checked = modele.Permissions.ProduitsEnCommande;
				chkInventaireTransfert.Checked = modele.Permissions.TransfertsIntersuccursales;
				chkInventaireImportation.Checked = modele.Permissions.ImportationInventaire;
				chkInventaireListeAnnuelle.Checked = modele.Permissions.ListeAnnuelle;
				chkInventaireAjustementAnnuel.Checked = modele.Permissions.AjustementAnnuel;
				chkInventaireBonDeCommande.Checked = modele.Permissions.CommandeDirecte;
				chkInventaireVoirCoutProduits.Checked = modele.Permissions.VoirCoutProduits;
				chkInventaireBonRequisition.Checked = modele.Permissions.BonRequisition;
				chkInventaireBonRetourClient.Checked = modele.Permissions.BonRetourClient;
				chkFournS.Checked = modele.Permissions.FournDeService;
				chkFournisseur.Checked = modele.Permissions.Fournisseur;
				chkInventaireDeduireQteRequisition.Checked = modele.Permissions.DeduireQteRequisition;
				chkParametreCoutDeTransport.Checked = modele.Permissions.ProvisionTransport;
				chkClientFactureBonDeVente.Checked = modele.Permissions.RetrograderTransaction;
				chkGeneralCompta.Checked = modele.Permissions.ComptabiliteGeneral;
				chkFicheClient.Checked = modele.Permissions.FicheClient;
				chkGestionEtiquette.Checked = modele.Permissions.GestionEtiquettes;
				chkLocalisation.Checked = modele.Permissions.Localisations;
				chkImporterDeAcombaX.Checked = modele.Permissions.ImportationAcombaX;
				chkConsultation.Checked = modele.Permissions.Consultation;
				chkUpdateSolvaria.Checked = modele.Permissions.NotifUpdateRegroupement;
				chkAjustement.Checked = modele.Permissions.Ajustement;
				chkCreationCodes.Checked = modele.Permissions.CreationCodes;
				chkEntreeDonnees.Checked = modele.Permissions.EntreeDesDonnees;
				chkInventaire.Checked = modele.Permissions.RInventaire;
				chkAchats.Checked = modele.Permissions.RAchats;
				chkHistorique.Checked = modele.Permissions.RHistorique;
				chkStatistique.Checked = modele.Permissions.RStatistique;
				chkGestion.Checked = modele.Permissions.RGestion;
				chkAjouter.Checked = modele.Permissions.Ajouter;
				chkEnlever.Checked = modele.Permissions.Enlever;
				chkChangerVendeurFact.Checked = modele.Permissions.ChangerVendeurApresFacture;
				chkModifierCoutTransportBV.Checked = modele.Permissions.ModifierCoutTransportBV;
				chkSoldeClient.Checked = modele.Permissions.SoldeClient;
				chkModLivImp.Checked = modele.Permissions.ModLivraisonImprimee;
				chkEnleverNotes.Checked = modele.Permissions.EnleverNotes;
				chkListePrix.Checked = modele.Permissions.ListePrix;
				chkCreationModifListePrix.Checked = modele.Permissions.ModifUpdateListePrix;
				chkClientProvTrans.Checked = modele.Permissions.ClientProvisionTransport;
				// The default menu is bound by its integer value, so the enum's numbers must match
				// the combo box's ValueMember values.
				cboMenu.SelectedValue = (int)modele.MenuParDefaut;
				chkSeulementSesTransactions.Checked = modele.Permissions.SeulementSesTransactions;
				chkModifAssignations.Checked = modele.Permissions.ModifAssignations;
				chkGestionProjet.Checked = modele.Permissions.GestionProjet;
				chkMAJ.Checked = modele.Permissions.Maj;
				chkDetruireLigneDetail.Checked = modele.Permissions.DetruireLigneDetail;
				chkModCout.Checked = modele.Permissions.ModifierCoutFactureTransfere;
				chkModQteFactureDirecte.Checked = modele.Permissions.ModifierQteFactureDirecte;
				chkIgnorerReserve.Checked = modele.Permissions.IgnorerReserve;
				chkPriseInv.Checked = modele.Permissions.PriseInventaire;
				chkAuthoriserMargeCredit.Checked = modele.Permissions.AuthoriserMargeCredit;
				chkAuthoriserCrediterInsPaye.Checked = modele.Permissions.AuthoriserCrediterInstallationPaye;
				chkForcerAssBloque.Checked = modele.Permissions.ForcerAssignationBloque;
				chkFeuilleRoute.Checked = modele.Permissions.FeuilleRoute;
				chkPermissionSpecialeProfitabilite.Checked = modele.Permissions.FeuilleRoute;
				chkRetourMarchandise.Checked = modele.Permissions.RetourMarchandise;
				chkCrediterFactDirecte.Checked = modele.Permissions.CrediterFactureDirecte;
				chkModifierCoutSoum.Checked = modele.Permissions.ModifierCoutantSoumission;
				chkAdmin.Checked = modele.Permissions.Administrator;
				chkCRM.Checked = modele.Permissions.CrmTableauBord;
				chkTableauBord.Checked = modele.Permissions.CrmTableauBord;
				chkPeutModifierSuivisClient.Checked = modele.Permissions.PeutModifierSuivis;
				chkConfirmerBudget.Checked = modele.Permissions.ConfirmerBudget;
				chkParametresEmployes.Checked = modele.Permissions.FicheEmploye;
				chkProjetObservationSiAssigne.Checked = modele.Permissions.ProjetSeulementSesObservations;
				chkObservationCreerModifier.Checked = modele.Permissions.ProjetCreerObservation;
				chkProjetCreerModifier.Checked = modele.Permissions.ProjetCreationModification;
				chkProjetObservation.Checked = modele.Permissions.ProjetObservation;
				chkProjetSousTraitant.Checked = modele.Permissions.ProjetSousTraitant;
				chkProjetAvancementTravaux.Checked = modele.Permissions.ProjetAvancementTravaux;
				chkProjetNotePJ.Checked = modele.Permissions.ProjetNotesPieceJointe;
				chkProjetTransactions.Checked = modele.Permissions.ProjetTransaction;
				chkDocumentContractuels.Checked = modele.Permissions.ProjetDocumentContractuel;
				chkProjetAccessSiParticipants.Checked = modele.Permissions.ProjetSeulementSiParticipant;
				chkInfoProjet.Checked = modele.Permissions.ProjetInfoProjet;
				chkFeuilleDeTemps.Checked = modele.Permissions.FeuilleDeTemps;
				chkPeutVoirSesShifts.Checked = modele.Permissions.FeuilleDeTempsSeulementSesShifts;
				chkPeutGererShifts.Checked = modele.Permissions.FeuilleDeTempsGererShifts;
				chkPeutApprouverShifts.Checked = modele.Permissions.FeuilleDeTempsApprouverShifts;
				chkPeutOctroyerShiftsTransactions.Checked = modele.Permissions.FeuilleDeTempsOctroyerShiftsTransactions;
				chkPoincon.Checked = modele.Permissions.Punch;
				chkPoinconHoraire.Checked = modele.Permissions.PunchSeulementHoraire;
				chkProjetAnalyse.Checked = modele.Permissions.ProjetAnalyse;
				chkProjetTache.Checked = modele.Permissions.ProjetTache;
				chkProjetSeulementSesTaches.Checked = modele.Permissions.ProjetSeulementSesTaches;
				chkPunchObligatoireRefProjet.Checked = modele.Permissions.PunchObligatoireRefProjet;
				chkPosteFabrication.Checked = modele.Permissions.PosteFabrication;
				chkCreationProcedeFabrication.Checked = modele.Permissions.CreationProcedesFabrication;
				chkTableauFabrication.Checked = modele.Permissions.TableauFabrication;
				chkModifierBonventeImporteLogicielEstimation.Checked = modele.Permissions.ModifierBonVenteImporteLogicielEstimation;

				// A responsible-user id of zero or below means none: both the name box and its
				// label are cleared.
				if (modele.Permissions.IdUsagerResponsableSuivis > 0)
				{
					Usager usagerSelectionne = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(modele.Permissions.IdUsagerResponsableSuivis);
					if (usagerSelectionne != null)
					{
						txtUsagerResponsable.Text = usagerSelectionne.NomUsager;
						// The validating handler is called directly with null arguments so its
						// handling of the new name runs as though the user had typed it.
						this.txtUsagerResponsable_Validating(null, null);
					}
				}
				else
				{
					txtUsagerResponsable.ResetText();
					labNomUsagerActivite.ResetText();
				}
				// Accounting permissions come from a separate lookup by template id; when it
				// returns null, the accounting boxes keep their current values.
				Permission.Comptabilite compteComptable = Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(modele.Id);

				if (compteComptable != null)
				{
					chkInscriptionsClient.Checked = compteComptable.InscriptionsClient;
					ChkEcartsCaisse.Checked = compteComptable.EcartsCaisse;
					chkPaiementsClient.Checked = compteComptable.PaiementsClient;
					chkComptabiliteGeneral.Checked = compteComptable.ComptabiliteGeneral;
					chkRapportsFinanciers.Checked = compteComptable.RapportsFinanciers;
					chkRapportsFournisseur.Checked = compteComptable.RapportsFournisseur;
					chkTransfertGLFournisseur.Checked = compteComptable.TransfertGLFournisseur;
					chkDepotsDirectCheques.Checked = compteComptable.DepotsDirectChequesLot;
					chkGestionInstallations.Checked = compteComptable.GestionInstallation;
					chkAutoriserPaiementsFournisseur.Checked = compteComptable.AutoriserPmtAttente;
					chkPaiementsFournisseur.Checked = compteComptable.PaiementsFournisseur;
					chkInscriptionsFournisseur.Checked = compteComptable.InscriptionsFournisseur;
					chkFicheFournisseur.Checked = compteComptable.FicheFournisseur;
					chkBalanceDeCaisse.Checked = compteComptable.BalanceCaisse;
					chkTransfertGLClient.Checked = compteComptable.TransfertGLClient;
					chkRapportsClient.Checked = compteComptable.RapportsClient;
				}

				// Every group and category is unchecked first, so the template's lists replace the
				// previous selection instead of being added to it.
				for (int i = 0; i < chlGroupe.Items.Count; i++)
					chlGroupe.SetItemChecked(i, false);

				for (int i = 0; i < lstCategories.Items.Count; i++)
					lstCategories.SetItemChecked(i, false);

				foreach (Notification.GroupNotification group in Singleton.GetInstance.GetDatabase.GetNotification.GetLstGroupeNotifParUsager(modele.Id))
				{
					// The group id is read from the first column of the bound DataTable, and the
					// row's index is used as the checked-list index, which relies on the list
					// showing rows in table order.
					foreach (DataRow rw in ((DataTable)chlGroupe.DataSource).Rows)
					{
						if (Convert.ToInt32(rw.ItemArray[0]) == (int)group)
						{
							int index = ((DataTable)chlGroupe.DataSource).Rows.IndexOf(rw);
							chlGroupe.SetItemChecked(index, true);
							break;
						}
					}
				}
				List<Usager.CategoriesDeCommande> LstCategorieDeCommande = Singleton.GetInstance.GetDatabase.GetUsager.GetCategoriesDeCommandeParUsager(modele.Id);
				foreach (Usager.CategoriesDeCommande categorie in LstCategorieDeCommande)
				{
					// There is no break after a match, so every list item with that category id is
					// checked.
					for (int i = 0; i < lstCategories.Items.Count; i++)
					{
						DataRowView ligne = (DataRowView)lstCategories.Items[i];
						if (Convert.ToInt32(ligne.Row[0]) == categorie.IdCategorie)
							lstCategories.SetItemChecked(i, true);
					}
				}

				// The user is saved before the template link is recorded. A null result, or a user
				// that is itself a template, gets no link, and the combo shows the custom label
				// instead.
				Usager usagerEncours = enregistrerUsager();
				if (usagerEncours != null && !usagerEncours.Modele)
				{
					usagerEncours.IdModele = modele.Id;
					// The template id is stored on the user and then the permissions are saved.
					usagerEncours.EnregistrerModele();
					enregistrerPermissions();
					cboGeneralModele.SelectedItem = modele.NomUsager;
				}
				else
				{
					if (Langue.IsAnglais())
						cboGeneralModele.SelectedItem = "CUSTOM";
					else
						cboGeneralModele.SelectedItem = "PERSONNALISÉ";
				}

				// Run after every box has been set, as it is at the end of form load.
				GestionPermissionPourClientLitePos();
			}
		}

		/// <summary>
		/// After confirmation, discards pending edits by showing usagerEnCours again.
		/// </summary>
		private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			string message;
			if (Langue.IsAnglais())
			{
				message = "The current changes will be canceled. Do you want to continue?";
			}
			else
			{
				message = "Les changements en cours seront annulées. Désirez-vous continuer?";
			}
			if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
			{
				afficher(usagerEnCours);
			}
		}

		/// <summary>
		/// Closing is never cancelled: answering No lets the form close without saving, and
		/// answering Yes saves through the same handler used by the ribbon button.
		/// </summary>
		private void frmUsager_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (isModify)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "Some changes were made to the current user. Do you want to save?";
				}
				else
				{
					message = "Certaines modifications ont été apportées à l'usager en cours. Voulez-vous enregistrer?";
				}

				if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					qitmEnregistrer_MenuItemActivated(null, null);
				}
			}
		}

		/// <summary>
		/// Closing goes through FormClosing, so unsaved changes still get the save prompt.
		/// </summary>
		private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			Close();
		}

		#endregion

		#region[Modification du numéro de user normal]

		/// <summary>
		/// A value that is not a positive decimal is reverted with Undo, which restores the text
		/// box's previous contents. e.Cancel is left unset, so focus can still leave the field.
		/// </summary>
		private void txtTauxCommissions_Validating(object sender, CancelEventArgs e)
		{
			if (!Methodes.IsDecimalPositif(txtTauxCommissions))
			{
				txtTauxCommissions.Undo();
			}
		}

		/// <summary>
		/// Opens the salesperson search as a modal dialog; the number is copied only if something
		/// was selected, so cancelling leaves txtNumero unchanged.
		/// </summary>
		private void btnRechercherNumero_Click(object sender, EventArgs e)
		{
			frmRechercheVendeur ferchVendeur = new frmRechercheVendeur();
			ferchVendeur.ShowDialog();
			if (ferchVendeur.VendeurSelectionne != null)
			{
				txtNumero.Text = ferchVendeur.VendeurSelectionne.Number;
			}
		}

		#endregion

		#region[Chargement de usager]

		/// <summary>
		/// Translations are loaded first, before captions below are overridden for some settings.
		/// </summary>
		private void frmUsager_Load(object sender, EventArgs e)
		{
			ChargerTraductions();

			MethodePourdealerAvecLaBullshitDeWindows();

			if (!Singleton.GetInstance.GetCrmActif)
			{
				chkCRM.Visible = false;
				tabCrm.TabVisible = false;
			}

			if (Singleton.GetInstance.EstSiegeSocialRegroupement)
				tabVisibilite.TabVisible = true;

			List<Categories> LstCategories = Singleton.GetInstance.LstCategories2;
			// The category exception column holds description strings in the current language, not
			// ids, so its cells store text.
			DataGridViewComboBoxColumn comboBoxCategorie = (DataGridViewComboBoxColumn)dgvExceptionCat.Columns[0];
			foreach (Categories item in LstCategories)
			{
				if (Langue.IsAnglais())
					comboBoxCategorie.Items.Add(item.DescriptionAn);
				else
					comboBoxCategorie.Items.Add(item.DescriptionFr);
			}

			DataTable dt = new DataTable();
			dt.Columns.Add("ID");
			dt.Columns.Add("Description");
			// Builds the notification-group table (ID, Description) from every enum value. Three
			// groups are skipped here and added later only when their module is active.
			foreach (Notification.GroupNotification item in Enum.GetValues(typeof(Notification.GroupNotification)))
			{
				switch (item)
				{
					case Notification.GroupNotification.commandeClient:
					case Notification.GroupNotification.cleActivation:
					case Notification.GroupNotification.responsableFabrication:
						break;
					default:
						// In the mode reported by GetClientLitePOS, five more groups are hidden;
						// the continue inside the switch moves on to the next enum value, so no
						// row is added for them.
						if (Singleton.GetInstance.GetClientLitePOS)
						{
							switch (item)
							{
								case Notification.GroupNotification.appelService:
								case Notification.GroupNotification.commandeEnLigne:
								case Notification.GroupNotification.comptePayPal:
								case Notification.GroupNotification.responsableEntrepot:
								case Notification.GroupNotification.responsableSuiviLivraison:
									continue;
							}
						}

						// Each row stores the group's integer value, which is later compared
						// against stored groups when a template is applied.
						dt.Rows.Add(new object[] { (int)item, Notification.GroupeNotificationToString(item) });
						break;
				}
			}

			//gestion distri
			if (Singleton.GetInstance.GetModuleDistributeurActif)
			{
				DataRow dr = dt.NewRow();
				// The client-order group is inserted at position 1 with a fixed id of 11, rather
				// than appended.
				dr.ItemArray = new object[] { 11, Notification.GroupeNotificationToString(Notification.GroupNotification.commandeClient) };
				dt.Rows.InsertAt(dr, 1);
			}
			else
			{
				chkInventaireBonRetourClient.Visible = false;
			}

			if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
			{
				//si vb ne le gère pas déjà on ajoute le paramètre pour ce module
				if (!Singleton.GetInstance.GetModuleDistributeurActif)
				{
					DataRow dr = dt.NewRow();
					dr.ItemArray = new object[] { 11, Notification.GroupeNotificationToString(Notification.GroupNotification.commandeClient) };
					dt.Rows.InsertAt(dr, 1);
				}
			}

			//gestion notif de catalogue publié
			if (Singleton.GetInstance.GetModuleCatalogueDistribueActif || (Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement))
			{
				DataRow dr = dt.NewRow();
				dr.ItemArray = new object[] { 12, Notification.GroupeNotificationToString(Notification.GroupNotification.cleActivation) };
				dt.Rows.Add(dr);
			}

			if (Singleton.GetInstance.GetModuleFabricationActif)
			{
				DataRow dr = dt.NewRow();
				dr.ItemArray = new object[] { 13, Notification.GroupeNotificationToString(Notification.GroupNotification.responsableFabrication) };
				dt.Rows.Add(dr);
			}

			// DataSource is set before ValueMember and DisplayMember so the checked list binds the
			// ID and Description columns just built.
			chlGroupe.DataSource = dt;
			chlGroupe.ValueMember = "ID";
			chlGroupe.DisplayMember = "Description";

			// A leading empty entry lets each printer choice be left blank.
			cmbImpCouponCaisse.Items.Add(string.Empty);
			cmbImpRecu.Items.Add(string.Empty);

			// Both printer lists are filled from the printers installed on this machine, in the
			// same order.
			for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
			{
				cmbImpCouponCaisse.Items.Add(System.Drawing.Printing.PrinterSettings.InstalledPrinters[i]);
				cmbImpRecu.Items.Add(System.Drawing.Printing.PrinterSettings.InstalledPrinters[i]);
			}

			Parametre param = new Parametre();

			// In this accounting mode the external salesperson search, the import option and the
			// team message are hidden, and the number label is renamed.
			if(param.GestionDeLaComptabilite== Parametre.GestionComptabilite.rensatix)
			{
				btnRechercherNumero.Visible = false;
				chkImporterDeAcombaX.Visible = false;
				lblMsgEquipe.Visible = false;
				
				if (Langue.IsAnglais())
					lblNumVendeurAcomba.Text = "Sales person number";
				else
					lblNumVendeurAcomba.Text = "Numéro de vendeur";
			}

			//gestion des divisions
			if(param.FacturationParDivision)
			{
				// Divisions are bound by name for display and IdDivision as the value; without
				// division billing the selector is disabled.
				cmbDivisions.Properties.DisplayMember = "Nom";
				cmbDivisions.Properties.ValueMember = "IdDivision";
				cmbDivisions.Properties.DataSource = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(true);
			}
			else
			{
				cmbDivisions.Enabled = false;
			}

			// Called last, after all lists and visibility settings are in place.
			GestionPermissionPourClientLitePos();
		}

		#endregion

		#region [Gestion du mot de passe temporaire]

		/// <summary>
		/// Unlocks the password box only after the e-mail passes validation and the remote lookup
		/// by e-mail does not report a client id above 1.
		/// </summary>
		private void btnModifierMotDePasse_Click(object sender, EventArgs e)
		{
			if (!ValiderCourriel())
				return;

			var response = UserSql.GetResponseNomUsagerParCourriel(txtCourriel.Text.Trim());

			// A null or failed response does not block anything; the password box is still
			// enabled.
			if(response!=null && response.IsSuccessStatusCode)
			{
				// The response body is read synchronously by waiting on Result.
				var usroot = response.Content.ReadAsAsync<UserSql.RootUsager>().Result;

				if (usroot != null && usroot.IdClientRensatix > 1)
				{
					string msg = "Vous ne pouvez pas mettre à jour le mot de passe d'un usager qui a un compte Rensatix. Veuillez demander à cet utilisateur de communiquer avec le support de rensatix pour le faire: support@rensatix.example";
					if (Langue.IsAnglais())
						msg = "You cannot update the password of a user who has a Rensatix account. Please ask this user to contact Rensatix support to do so: support@rensatix.example";

					MessageBox.Show(msg, "Attention");
					// Returns before the password box is enabled, so the password stays locked for
					// such accounts.
					return;
				} 
			}

			txtMotDePasse.Enabled = true;
			txtMotDePasse.Focus();
		}

		#endregion

		#region[Gestion equipe]

		/// <summary>
		/// Adds the user picked in the search dialog to the team grid, looked up again by
		/// salesperson number so its stored commission rate and id are used.
		/// </summary>
		private void btnAjouterEquipe_Click(object sender, EventArgs e)
		{
			frmRechercheUsagers frmSearch = new frmRechercheUsagers(true);
			frmSearch.ShowDialog();
			if (frmSearch.usagerSelectionne != null)
			{
				Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParNumeroVendeur(frmSearch.usagerSelectionne.NoVendeur);
				if (vendeur != null)
				{
					// Each click appends a new row; all six cells are then filled through the last
					// row's index.
					dgvEquipe.Rows.Add();
					dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[0].Value = vendeur.NoVendeur;
					dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[1].Value = vendeur.NomUsager;
					dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[2].Value = vendeur.TauxCommission.ToString("F");
					// The team-specific rate starts at 0, shown as "0.00" with the "F" format.
					dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[3].Value = (0).ToString("F");
					// Column 4 holds the owning user's id, or 0 while the user being edited is not
					// loaded.
					if (usagerEnCours != null)
						dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[4].Value = usagerEnCours.Id;
					else
						dgvEquipe.Rows[dgvEquipe.RowCount - 1].Cells[4].Value = 0;

					// Column 5 keeps the added member's own id, separate from the number shown in
					// column 0.
					dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[5].Value = vendeur.Id;

					//permet d'enlever la selection de la première ligne
					dgvEquipe.ClearSelection();
				}
			}
		}

		#endregion
	}
}
