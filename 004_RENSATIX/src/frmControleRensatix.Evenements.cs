/*
 * Handles the events of the client control form: loading a client into the screen, prompting to
 * save, and opening related dialogs. The main path is the client number being validated, which
 * resets the screen and then fills it from two sources on one pooled MySQL connection. The first
 * source is the archive record, read on the connection's default database, and the second is the
 * newer record, read after switching to the "pelvinia" database. The shared isModify flag and the
 * qitmEnregistrer item track unsaved changes. Every path that leaves or replaces the current
 * client asks to save first, and stops if Enregistrer returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using static RENSATIX.Entites.Transaction;
using Microsoft.VisualBasic;
using System.Diagnostics;
using RENSATIX.Entites;
using RENSATIX.CRM;
using RENSATIX.Comptabilite;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using System.ServiceProcess;
using Qios.DevSuite.Components;

using System.Xml.Serialization;
using System.Net.Http;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Drawing;
using Paiement = RENSATIX.Entites.Transaction.Paiement;

namespace RENSATIX
{
	public partial class frmControleRensatix : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		#region Méthode Evenement



		/// <summary>
		/// Shared click handler for several search buttons; the Name of the sender decides which
		/// textbox receives the NomAffichage of the first selected entry. A sender whose name
		/// matches no case changes nothing.
		/// </summary>
		private void RechercheFournisseurServiceClickEvent(object sender, EventArgs e)

		{
			RENSATIX.frmRechercheFournService2 frm = new RENSATIX.frmRechercheFournService2(false, DateTime.Now, false, RENSATIX.frmRechercheFournService2.AppelerPar.autre, true);
			frm.ShowDialog();

			// A null selection list means the dialog was closed without a choice, so no field is
			// touched.
			if (frm.LstFournSelectionne is null) return;
			switch (((Control)sender).Name)
			{
				case "btnRechercheResponsableFormation":
					txtResponsableFormation.Text = frm.LstFournSelectionne[0].NomAffichage;
					break;
				case "btnRechercheResponsableFormation02":
					txtResponsableFormation02.Text = frm.LstFournSelectionne[0].NomAffichage;
					break;
				case "btnRechercheRessource":
					txtRessourceAssistanceDepart.Text = frm.LstFournSelectionne[0].NomAffichage;
					break;
				case "btnRechercheRessource02":
					txtRessourceAssistanceDepart02.Text = frm.LstFournSelectionne[0].NomAffichage;
					break;
				case "btnRechercheRessource03":
					txtRessourceAssistanceDepart03.Text = frm.LstFournSelectionne[0].NomAffichage;
					break;

			}
		}

		/// <summary>
		/// Close raises FormClosing, so the unsaved-changes prompt in
		/// frmControleRensatix_FormClosing still runs.
		/// </summary>
		private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Loads the client whose number is in txtClient. It does nothing unless the text was
		/// edited, and it is also called directly by btnRechercherClient_Click. That caller passes
		/// null for sender and e, which works because neither is used here.
		/// </summary>
		private void txtClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtClient.Modified) return;
			// The flag is cleared at once, so validating again without a new edit does not reload
			// the client.
			txtClient.Modified = false;
			if (isModify)
			{
				string msg;
				if (Langue.IsAnglais())
				{
					msg = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", txtClient.Text.Trim());
				}
				else
				{
					msg = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", txtClient.Text.Trim());
				}
				if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					// If saving fails, the method returns and leaves the screen as it was. The
					// Modified flag has already been cleared.
					if (!Enregistrer()) return;
				}
			}

			// The screen is reset before the lookup, so stale values from the previous client are
			// never mixed with the new one, even when the number is blank or unknown.
			ViderEcran(txtClient.Text);
			if (string.IsNullOrWhiteSpace(txtClient.Text)) return;

			using (Connexion dtb = new Connexion(pooling: true))
			{
				// The connection is opened explicitly because every lookup below shares this one
				// command. The database it points to changes partway through.
				dtb.MySqlCommande.Connection.Open();
				var client = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(dtb.MySqlCommande, txtClient.Text.Trim());
				if (client != null)
				{
					lblClient.Text = client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom :
						client.Prenom + " " + client.Nom;
					lblClient2.Text = string.Format("{0} {1}, {2}, {3}", client.Adresse, client.Ville, Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(dtb.MySqlCommande, client.IdProvince), client.CodePostal);
					lblClient4.Text = client.Courriel;
					string tel = string.Empty;
					// Phone numbers are formatted and joined with ", "; for example, two numbers
					// give "first, second", and no numbers leave the label empty.
					foreach (Comptabilite.Client.Telephone pNum in Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(dtb.MySqlCommande, client.IdClient))
					{
						if (string.IsNullOrWhiteSpace(tel))
							tel = Methodes.formatTelephone(pNum.Numero);
						else
							tel = tel + ", " + Methodes.formatTelephone(pNum.Numero);
					}
					lblClient3.Text = tel;
					// The hand cursor appears only when an email exists, which matches
					// lblClient4_Click ignoring an empty label.
					if (!string.IsNullOrWhiteSpace(lblClient4.Text))
						lblClient4.Cursor = Cursors.Hand;
					else
						lblClient4.Cursor = Cursors.Default;

					// These controls are shown only once a client is found; the unknown-client
					// branch below leaves them as they are.
					pnlBoutonsClients.Visible = true;
					btnMsgHelpForcerFactAnn.Visible = true;
					chkForcerFacturationAnnuelle.Visible = true;
					chkPrelevementMensuel.Visible = true;
					qToolBar9.Visible = true;

					// The check compares upper-cased values, so it ignores case. It matches either
					// the user name or the email shown. This method only ever enables the tab
					// control.
					if (Auth.Usager.NomUsager.ToUpper().Equals("supervisor".ToUpper()) || Auth.Usager.Courriel.ToUpper().Equals("admin@compagnie.example".ToUpper()))
					{

						customTabCtrl1.Enabled = true;

					}

					// The archive record fills the older fields. When it is null, the attachments,
					// last payment and next follow-up are not loaded either.
					Comptabilite.Client.ControleRensatixArchive pCSA = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetArchive.GetControleRensatix(dtb.MySqlCommande, client.IdClient);
					if (pCSA != null)
					{
						txtAdresseIPRDP.Text = pCSA.AdresseIPRDP;
						txtUsernameRDP.Text = pCSA.UsernameRDP;
						txtPasswordRDP.Text = pCSA.PasswordRDP;
						txtNomVPN.Text = pCSA.NomVPN;
						txtAdresseIPVPN.Text = pCSA.AdresseIPVPN;
						txtUsernameVPN.Text = pCSA.UsernameVPN;
						txtPasswordVPN.Text = pCSA.PasswordVPN;
						txtNumeroAnyDesk.Text = pCSA.NumeroAnyDesk;
						txtPasswordAnyDesk.Text = pCSA.PasswordAnyDesk;
						txtInstructionsConnexion.Text = pCSA.InstructionsConnexion;
						// Nullable counts fall back to 0, because a numeric control needs a value.
						numLicenceRensatix.Value = pCSA.LicencesRensatix.HasValue ? pCSA.LicencesRensatix.Value : (decimal)0;
						numLicenceMobile.Value = pCSA.LicencesMobile.HasValue ? pCSA.LicencesMobile.Value : (decimal)0;
						chkNePaiePlusFraisService.Checked = pCSA.NePaiePlus;
						chkGestionRensatixActif.Checked = pCSA.GestionRensatix;
						chkCRMActif.Checked = pCSA.CRM;
						chkBoutiqueEnLigneActif.Checked = pCSA.BoutiqueEnLigne;
						chkComptabiliteActif.Checked = pCSA.Comptabilite;
						chkApplicationMobileActif.Checked = pCSA.ApplicationMobile;
						// The enum values are cast to int because the combo boxes are matched on
						// integer values.
						cmbRegroupement.SelectedValue = (int)pCSA.RegroupementClient;
						cmbEnvironnement.SelectedValue = (int)pCSA.EnvironnementClient;
						cmbPlatforme.SelectedValue = (int)pCSA.PlatformClient;
						chkCatalogueProduitDetaillant.Checked = pCSA.CatalogueFournisseurDetaillant;
						chkCatalogueProduitDistributeur.Checked = pCSA.CatalogueFournisseurDistributeur;
						numDBCloud.Value = pCSA.LicenceDatabaseCloud.HasValue ? pCSA.LicenceDatabaseCloud.Value : (decimal)0;
						numHebergementComplet.Value = pCSA.HebergementComplet.HasValue ? pCSA.HebergementComplet.Value : 0;
						numHebergementWeb.Value = pCSA.HebergementWeb.HasValue ? pCSA.HebergementWeb.Value : 0;
						numStorage.Value = pCSA.Storage.HasValue ? pCSA.Storage.Value : 0;
						chkCRMAbonnement.Checked = pCSA.CRMAbonnement;
						cmbTypeClient.SelectedValue = (int)pCSA.TypeClient;


						// The nomade licence count comes from a separate source and is only read
						// when Util.IdClientRensatix is positive.
						if (Util.IdClientRensatix > 0)
						{
							UserSql.Client pClient = UserSql.GetInformationClient(pCSA.IdClient);
							if (pClient != null)
							{
								numHebergementNomade.Value = pClient.NbreLicenceNomade;
							}
						}

						if (pCSA.DemoInstalle.HasValue) dtpDemoInstallee.Value = pCSA.DemoInstalle.Value;
						if (pCSA.CompagnieInstalle.HasValue) dtpCompagnieInstallee.Value = pCSA.CompagnieInstalle.Value;
						if (pCSA.LancementOfficiel.HasValue) dtpLancementOfficiel.Value = pCSA.LancementOfficiel.Value;
						if (client.DateCreation.HasValue) lblClientDepuis.Text = client.DateCreation.Value.ToShortDateString();
						// The last payment shown is the amount plus any discount. For example,
						// Montant 95 with Escompte 5 shows 100 in the current culture's currency
						// format, and a null discount adds 0.
						Paiement pPaiement = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetArchive.GetDernierPaiement(dtb.MySqlCommande, client.IdClient);
						if (pPaiement != null)
						{
							lblDernierPaiement.Text = (pPaiement.Montant + (pPaiement.Escompte.HasValue ? pPaiement.Escompte.Value : 0)).ToString("C");
							lblDateDernierPaiement.Text = pPaiement.Date.ToShortDateString();
						}

						List<Client.ControleRensatixArchive.PieceJointe> lstPieceJointes = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetArchive.GetLstPiecesJointe(dtb.MySqlCommande, client.IdClient);
						// The attachment list is turned into items in the attachments ribbon
						// group, using the extension image list.
						Methodes.AjouterPieceJointe(lstPieceJointes, ribbonPiecesJointeNotes, pgeGroupPiecesJointeNotes, imageListPJExtension);

						ProchainSuiviExiste(client.IdClient);

						if (client.DateCreation.HasValue) lblClientDepuis.Text = client.DateCreation.Value.ToShortDateString();
					}

					// nouveau modele
					dtb.MySqlCommande.Connection.ChangeDatabase("pelvinia");
					// Because of ChangeDatabase above, this read and all later reads on the same
					// command run against "pelvinia". This includes the history and company lists,
					// so they must stay after the switch.
					var xXontroleRensatix = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatix(dtb.MySqlCommande, client.IdClient);
					if (xXontroleRensatix != null)
					{
						// Hidden whenever a new-model record exists for the client.
						pnlInstance.Visible = false;
						// This overwrites the value loaded from the archive record, so the
						// new-model record wins when both exist.
						chkNePaiePlusFraisService.Checked = xXontroleRensatix.NePaiePlusFraisDeService;
						chkForcerFacturationAnnuelle.Checked = xXontroleRensatix.ForcerFacturationAnnuelle;
						chkPrelevementMensuel.Checked = xXontroleRensatix.PaiementMensuel;
						chkFactMensuelModuleRegroupement.Checked = xXontroleRensatix.FactureMensuelModuleRegroupement;
						cmbTypeClient2.SelectedValue = (int)xXontroleRensatix.TypeDeClient;
						cmbRegroupement2.SelectedValue = (int)xXontroleRensatix.RegroupementClient;
						cmbTypeCommerceAuDetail.SelectedValue = (int)xXontroleRensatix.TypeCommerceClient;
						// A missing terminal selects the first item in the list instead of leaving
						// the previous selection.
						if (xXontroleRensatix.TerminalPaiement.HasValue)
							cmbTerminalPaiement.SelectedValue = (int)xXontroleRensatix.TerminalPaiement.Value;
						else
							cmbTerminalPaiement.SelectedIndex = 0;
						// The date pickers are checked and set only when a date exists. A null
						// date leaves the picker in the state ViderEcran gave it.
						if (xXontroleRensatix.CieDemoInstaller.HasValue)
						{
							dtpCieDemoInstaller.Checked = true;
							dtpCieDemoInstaller.Value = xXontroleRensatix.CieDemoInstaller.Value;
						}
						if (xXontroleRensatix.CieOfficielleInstaller.HasValue)
						{
							dtpCieOfficielleInstaller.Checked = true;
							dtpCieOfficielleInstaller.Value = xXontroleRensatix.CieOfficielleInstaller.Value;
						}
						if (xXontroleRensatix.GoLive.HasValue)
						{
							dtpGoLive.Checked = true;
							dtpGoLive.Value = xXontroleRensatix.GoLive.Value;
						}
						if (xXontroleRensatix.CleDePartage != null)
							txtClePartage.Text = xXontroleRensatix.CleDePartage;
						lblInstance.Text = xXontroleRensatix.NomInstance;
						numCieMax.Value = xXontroleRensatix.NbreCieMax;
						chkClientBeta.Checked = xXontroleRensatix.Beta;
						numProprietaireDeLicence.Value = xXontroleRensatix.LicenceProprietaire;
						numLicenceComplete.Value = xXontroleRensatix.LicenceComplete;
						numLicenceLite.Value = xXontroleRensatix.LicenceLite;
						numLicenceNomade.Value = xXontroleRensatix.LicenceNomade;
						numLicenceSousTraitant.Value = xXontroleRensatix.LicenceSousTraitant;
						numLicenceNomadePonctuelle.Value = xXontroleRensatix.LicenceNomadePonctuelle;
						// The handler is detached while the value is set, so loading the record
						// does not run chkModuleCRM_CheckedChanged as if the user had clicked. It
						// is attached again right after.
						chkModuleCRM.CheckedChanged -= chkModuleCRM_CheckedChanged;
						chkModuleCRM.Checked = xXontroleRensatix.ModuleCRM;
						chkModuleCRM.CheckedChanged += chkModuleCRM_CheckedChanged;
						chkModuleInventaireCamion.Checked = xXontroleRensatix.ModuleInventaireCamion;
						chkAccesCatalogueFournisseur.Checked = xXontroleRensatix.AccesCatalogueFournisseur;
						chkAccesMobileAnnuel.Checked = xXontroleRensatix.AccesMobileAnnuel;
						// FourniCatalogueFournisseur goes to a different checkbox depending on the
						// type. Distributor types use chkFourniCatalogueFournisseur, while
						// regulier and litepos use chkPartageCatalogueInterCie plus the
						// consultation-only flag. Any other type sets neither.
						if (xXontroleRensatix.TypeDeClient == Comptabilite.Client.ControleRensatix.TypeClient.distributeur || xXontroleRensatix.TypeDeClient == Comptabilite.Client.ControleRensatix.TypeClient.distributeurOG)
						{
							chkFourniCatalogueFournisseur.Checked = xXontroleRensatix.FourniCatalogueFournisseur;
						}
						else if (xXontroleRensatix.TypeDeClient == Comptabilite.Client.ControleRensatix.TypeClient.regulier || xXontroleRensatix.TypeDeClient == Comptabilite.Client.ControleRensatix.TypeClient.litepos)
						{
							chkPartageCatalogueInterCie.Checked = xXontroleRensatix.FourniCatalogueFournisseur;
							chkCatalogueEnConsultation.Checked = xXontroleRensatix.CatalogueEnConsultationSeulement;
						}
						numPOS.Value = xXontroleRensatix.PostePOS;
						numEasypost.Value = xXontroleRensatix.PosteEasypost;
						numFabrication.Value = xXontroleRensatix.PosteFabrication;
						chkSynchroShopifyStandard.Checked = xXontroleRensatix.SynchroShopifyStandard;
						chkSynchroShopifyMultiCanaux.Checked = xXontroleRensatix.SynchroShopifyMultiChannel;
						numShopifyStandardSuccAddi.Value = xXontroleRensatix.ShopifySuccursaleAdditionelle;
						// The head-office handler is detached during the load. The visibility of
						// the two dependent controls is then set by hand from the loaded value
						// before the handler is attached again.
						chkShopifyCentraliserBureauChef.CheckedChanged -= chkShopifyCentraliserBureauChef_CheckedChanged;
						chkShopifyCentraliser.Checked = xXontroleRensatix.SynchroShopifyCentraliser;
						chkShopifyCentraliserBureauChef.Checked = xXontroleRensatix.SynchroShopifyCentraliserBureauChef;
						chkShopifyCentraliserSuccAdd.Checked = xXontroleRensatix.SynchroShopifyCentraliserSuccAdditionnelle;
						chkShopifyCentraliserFacturerAuBF.Checked = xXontroleRensatix.SynchroShopifyCentraliserFacturerAuBF;
						chkShopifyCentraliserFacturerAuBF.Visible = chkShopifyCentraliserBureauChef.Checked;
						cmbDBShopifyCentraliserBF.Visible = chkShopifyCentraliserBureauChef.Checked;
						chkShopifyCentraliserBureauChef.CheckedChanged += chkShopifyCentraliserBureauChef_CheckedChanged;
						// The company list is loaded only when head-office centralisation is on.
						// ValueMember and DisplayMember are set before DataSource, and
						// SelectedValue then picks the entry whose BaseDonnee equals the stored
						// database name.
						if (chkShopifyCentraliserBureauChef.Checked)
						{
							List<Client.ControleRensatix.Compagnie> lstCie = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetLstCompagnieParClient(dtb.MySqlCommande, client.IdClient);

							cmbDBShopifyCentraliserBF.ValueMember = "BaseDonnee";
							cmbDBShopifyCentraliserBF.DisplayMember = "NomCompagnie";
							cmbDBShopifyCentraliserBF.DataSource = lstCie;
							cmbDBShopifyCentraliserBF.SelectedValue = xXontroleRensatix.SynchroShopifyCentraliserDBDuBF;
						}

						chkEstLeSiegeSocial.Checked = xXontroleRensatix.EstBureauChefRegroupement;
						chkSynchronisationShopifyRegroupement.Checked = xXontroleRensatix.SynchroShopifyRegroupement;
						chkSynchroProduitsAuxMarchands.Checked = xXontroleRensatix.SynchroProduitsRegroupement;
						chkPasserelleAcomba.Checked = xXontroleRensatix.PasserelleAcomba;
						chkFacturerAuSiegeSocialSynchroProduitsMarchand.Checked = xXontroleRensatix.FacturerAuBFSynchroProduits;
						chkFacturerAuSiegeSocialPasserelleAcomba.Checked = xXontroleRensatix.FacturerAuBFPasserelleAcomba;
						chkFacturerAuSiegeSocialSynchroShopify.Checked = xXontroleRensatix.FacturerAuBFSynchroShopify;
						//‘Équipe de Formation
						//Ressource d’Assistance de Départ
						txtResponsableFormation.Text = xXontroleRensatix.ResponsableFormation;
						txtResponsableFormation02.Text = xXontroleRensatix.ResponsableFormation02;
						txtRessourceAssistanceDepart.Text = xXontroleRensatix.RessourceAssistanceDepart;
						txtRessourceAssistanceDepart02.Text = xXontroleRensatix.RessourceAssistanceDepart02;
						txtRessourceAssistanceDepart03.Text = xXontroleRensatix.RessourceAssistanceDepart03;
						numStorageCloud.Value = xXontroleRensatix.CloudStorageMaxSize;
						numLicenceProprietaireEnBanque.Value = xXontroleRensatix.LicenceProprietaireEnBanque;
						chkNeGerePasInventaire.Checked = xXontroleRensatix.NeGerePasInventaire;
						lblLicencesNomadeSimultanees.Text = xXontroleRensatix.NbreLicencesNomadeSimultanes.ToString();

					}

					// The history is kept in the historiques field. Only the row count is passed
					// to the grid here, so the same number of rows is added without values.
					historiques = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetHistoriqueParClient(dtb.MySqlCommande, client.IdClient);
					if (historiques.Count > 0)
					{
						dgvHistorique.Rows.Add(historiques.Count);
						dgvHistorique.ClearSelection();
					}


					// Filling the controls is not a user edit, so the unsaved flag and the save
					// item are reset after all values are loaded.
					isModify = false;
					qitmEnregistrer.Enabled = false;

				}
				else
				{
					// An unknown number is flagged with the highlight color and selected so it can
					// be retyped. txtClient_TextChanged puts the normal color back on the next
					// edit.
					txtClient.BackColor = Util.GetCouleurTextbox;
					txtClient.Focus();
					txtClient.SelectAll();
				}
				dtb.MySqlCommande.Connection.Close();
			}
		}

		private void lblClient4_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(lblClient4.Text)) return;
			Methodes.OuvrirClientDeMessagerie(new List<string>() { lblClient4.Text });
		}

		/// <summary>
		/// Suppresses the Return key in the instructions box.
		/// </summary>
		private void txtInstructionsConnexion_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) e.Handled = true;
		}

		/// <summary>
		/// Clears the screen after the same save prompt as client validation. If the save fails,
		/// the screen is kept.
		/// </summary>
		private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			if (isModify)
			{
				string msg;
				if (Langue.IsAnglais())
				{
					msg = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", txtClient.Text.Trim());
				}
				else
				{
					msg = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", txtClient.Text.Trim());
				}
				if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					if (!Enregistrer()) return;
				}
			}
			ViderEcran(string.Empty);
		}

		/// <summary>
		/// Answering No closes the form without saving. Answering Yes cancels the close only when
		/// Enregistrer returns false.
		/// </summary>
		private void frmControleRensatix_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (isModify)
			{
				string msg;
				if (Langue.IsAnglais())
				{
					msg = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", txtClient.Text.Trim());
				}
				else
				{
					msg = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", txtClient.Text.Trim());
				}
				if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					if (!Enregistrer())
						e.Cancel = true;
				}
			}
		}

		private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Enregistrer();
		}

		private void txtClient_TextChanged(object sender, EventArgs e)
		{
			txtClient.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// Modified is forced to true because txtClient_Validating returns early without it.
		/// Setting Text from code does not set that flag.
		/// </summary>
		private void btnRechercherClient_Click(object sender, EventArgs e)
		{
			Comptabilite.frmRechercheClient frm = new Comptabilite.frmRechercheClient(false, true);
			frm.ShowDialog();
			if (frm.ClientSelectionne is null) return;
			txtClient.Text = frm.ClientSelectionne.Numero;
			txtClient.Modified = true;
			txtClient_Validating(null, null);
		}

		/// <summary>
		/// An empty address is only highlighted. Otherwise the Windows remote desktop client is
		/// started with "/v:" followed by the trimmed address.
		/// </summary>
		private void lblStartRDPProcess_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtAdresseIPRDP.Text))
			{
				txtAdresseIPRDP.BackColor = Util.GetCouleurTextbox;
			}
			else
				Process.Start("mstsc", "/v:" + txtAdresseIPRDP.Text.Trim());
		}



		/// <summary>
		/// Needs a loaded client. The chosen files are added as attachment items, and the screen is
		/// marked as changed so the save item turns on.
		/// </summary>
		private void btnAjouterPieceJointe_Click(object sender, EventArgs e)
		{
			if (GetClient() is null) return;
			OpenFileDialog open = new OpenFileDialog();
			open.Multiselect = true;
			if (open.ShowDialog().Equals(DialogResult.Cancel)) return;
			Methodes.AjouterPieceJointe(open, ribbonPiecesJointeNotes, pgeGroupPiecesJointeNotes, imageListPJExtension);
			isModify = true;
			qitmEnregistrer.Enabled = true;



		}

		/// <summary>
		/// Fetches the last payment again at click time, through GetDatabase rather than the shared
		/// connection. It then opens that payment as a child of this form's MDI parent.
		/// lblDateDernierPaiement_Click does the same.
		/// </summary>
		private void lblDernierPaiement_Click(object sender, EventArgs e)
		{
			var client = GetClient();
			if (client is null) return;
			Paiement pPaiement = Entites.Singleton.GetInstance.GetDatabase.GetControleRensatix.GetArchive.GetDernierPaiement(client.IdClient);
			if (pPaiement is null) return;
			frmPaiementClient frm = new frmPaiementClient(pPaiement.IdPaiement, "");
			frm.MdiParent = MdiParent;
			frm.Show();
		}

		private void lblDateDernierPaiement_Click(object sender, EventArgs e)
		{
			var client = GetClient();
			if (client is null) return;
			Paiement pPaiement = Entites.Singleton.GetInstance.GetDatabase.GetControleRensatix.GetArchive.GetDernierPaiement(client.IdClient);
			if (pPaiement is null) return;
			frmPaiementClient frm = new frmPaiementClient(pPaiement.IdPaiement, "");
			frm.MdiParent = MdiParent;
			frm.Show();
		}

		private void qitmContacts_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			var client = GetClient();
			if (client is null) return;
			frmClient frmCli = new frmClient(frmClient.Module.client, client.Numero, frmClient.ActionApresEnregistrement.aucun);
			frmCli.MdiParent = MdiParent;
			frmCli.Show();
		}

		/// <summary>
		/// The note dialog is modal, so the next follow-up indicator is refreshed only after it
		/// closes.
		/// </summary>
		private void qToolNote_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			var client = GetClient();
			if (client is null) return;
			frmClient frmNote = new frmClient(frmClient.Module.notesEtSuivis, client.Numero, Client.Activite.Category.note, frmClient.ActionApresEnregistrement.aucun);
			frmNote.ShowDialog();
			ProchainSuiviExiste(client.IdClient);
		}

		private void qToolActiviteUp_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			var client = GetClient();
			if (client is null) return;
			frmClient frmSuivi = new frmClient(frmClient.Module.notesEtSuivis, client.Numero, Client.Activite.Category.suivi, frmClient.ActionApresEnregistrement.aucun);
			frmSuivi.ShowDialog();
			ProchainSuiviExiste(client.IdClient);
		}

		/// <summary>
		/// Opens the appointment editor for the client, then reschedules or completes the activity
		/// it returns. The follow-up indicator is refreshed at the end in every case.
		/// </summary>
		private void qToolRDV_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			var client = GetClient();
			if (client is null) return;

			frmModifierRendezvous frmModifierRendezvous = new frmModifierRendezvous(0, client.IdClient, 0, 0);
			// If the form is already disposed after construction, nothing is shown.
			if (frmModifierRendezvous.IsDisposed) return;
			frmModifierRendezvous.ShowDialog();
			if (frmModifierRendezvous.ActiviteEnCours != null)
			{
				var activite = frmModifierRendezvous.ActiviteEnCours;
				// on obtiens la prochaine date
				var xQuandNouveauRDV = Entites.Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(activite.IdActivite);
				// DateTime.MinValue means there is no further appointment date. The activity is
				// then marked complete, and its date and linked note are cleared.
				if (xQuandNouveauRDV == DateTime.MinValue)
				{
					activite.DateDu = null;
					activite.Details_note = "";
					activite.IdNote = 0;
					activite.Statut = Client.Activite.Status.complete;
					activite.Update();
				}
				else
				{
					activite.DateDu = xQuandNouveauRDV;
					activite.Statut = Client.Activite.Status.avenir;

					// nous allons essayer d'avoir la prochaine note en réprestation soit écrase les details de la notes 
					var xQuelleNote = Entites.Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(activite.IdActivite);
					// The next note's body, upper-cased, replaces the activity details and links
					// the activity to that note. Only general activities also take the note's user
					// as their owner.
					activite.Details_note = xQuelleNote.Corps.ToUpper();
					activite.IdNote = xQuelleNote.IdNote;
					if (activite.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
					{
						activite.IdUsager = xQuelleNote.IdUsager;
					}
					activite.Update();
				}
			}


			ProchainSuiviExiste(client.IdClient);
		}

		private void qToolProchainSuivi_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			var client = GetClient();
			if (client is null) return;
			var note = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdClient(client.IdClient);
			// Acts only when a next note exists and its Statut is false. After the completion
			// dialog, the activity is reloaded by id and saved through UpdateActivite.
			if (note != null && !note.Statut)
			{
				frmCompletionSuivi frmProchNote = new frmCompletionSuivi(note, true);
				frmProchNote.ShowDialog();
				Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite));
				ProchainSuiviExiste(client.IdClient);
			}
		}

		private void txtClientCloudID_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Keeps only digits and control characters such as Backspace in the typed input.
			e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
		}

		private void qToolCourrielEnMasse_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			frmEnvoieDeMasse frm = new frmEnvoieDeMasse();
			frm.ShowDialog();
		}

		#endregion

	}
}
