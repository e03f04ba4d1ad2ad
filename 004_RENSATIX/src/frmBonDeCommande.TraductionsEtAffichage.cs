/*
 * Drives the labels and state of the purchase-order form. ChargerTraductions sets label texts from
 * the aliased BonCommande resource class, then replaces many more with fixed English text when the
 * UI language is English. ViderChamps resets every field and creates a new, empty commandeEnCours.
 * AfficherCommande loads an existing order into the header, totals, delivery address and detail
 * grid, and reads the user and seller from commandeEnCours, so that field must already hold the
 * order being shown. RemplirCarteFournisseur and its variant fill the supplier card, either
 * through the shared database object or through a caller-supplied MySqlCommand.
 */
using ControlesRensatix;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Strings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BonCommande = RENSATIX.Strings.en_CA.BonCommande;

namespace RENSATIX
{
	public partial class frmBonDeCommande : QRibbonForm
	{
		private void ChargerTraductions()
		{
			// Every label below takes its text from the BonCommande resource class, whatever the
			// active language.
			lblNoCommande.Text = BonCommande.NoComm;
			lblPersRess.Text = BonCommande.PersRess;
			lblTelephone.Text = BonCommande.Tel;
			lblCourriel.Text = BonCommande.Courriel;
			lblUsagerDetail.Text = BonCommande.Usager;
			lblVendeur.Text = BonCommande.Vendeur;
			lblCommentaire.Text = BonCommande.Commentaire;
			lblPrepose.Text = BonCommande.Prepose;
			lblReference.Text = BonCommande.Reference;
			lblDateCommande.Text = BonCommande.DateCommande;
			chkCommandeConfirme.Text = BonCommande.CommandeConfirme;
			groupBox2.Text = BonCommande.Details;
			lblCodeProduit.Text = BonCommande.CodeProd;
			lblNoFournisseur.Text = BonCommande.NoFourn;
			lblCategories.Text = BonCommande.Categories;
			lblUniteMesure.Text = BonCommande.UniteMesure;
			lblLongueur.Text = BonCommande.Longueur;
			lblDescription.Text = BonCommande.Description;
			lblEtiquette.Text = BonCommande.Etiquette;
			lblStyle.Text = BonCommande.Style;
			lblCouleur.Text = BonCommande.Couleur;
			lblLargeur.Text = BonCommande.Largeur;
			chkBoiteComplete.Text = BonCommande.VendBoite;
			lblCommande.Text = BonCommande.Commande;
			lblProvisionTransport.Text = BonCommande.ProvisionTransport;
			lblReceptionPrevueLe.Text = BonCommande.ReceptionPrevue;
			lblCoutProduit.Text = BonCommande.CoutProduit;
			chkBackOrder.Text = BonCommande.BackOrder;
			// lblProvisionTransportTotal is assigned again further down, and English mode
			// overwrites it with fixed text, so the last assignment that runs decides what is
			// shown.
			lblProvisionTransportTotal.Text = BonCommande.ProvisionTransport;
			grpRappel.Text = BonCommande.Rappel;
			lblSelonDateApprox.Text = BonCommande.SelonDateApprox;
			lblDateRappel.Text = BonCommande.DateRappel;
			lblCommentaireRappel.Text = BonCommande.Commentaire;
			lblSousTotal.Text = BonCommande.SousTotal;
			lblCoutTransport.Text = BonCommande.FraisTransport;
			lblProvisionTransportTotal.Text = BonCommande.ProvisionTransport;
			lblTotalTaxe1.Text = BonCommande.TPS;
			lblTotalTaxe2.Text = BonCommande.TVP;
			lblTotalTotal.Text = BonCommande.Total;
			Text = BonCommande.BonDeCommande;
			// Controls that BonCommande does not cover keep their designer text unless the UI is
			// English, in which case these fixed strings replace it.
			if (Langue.IsAnglais())
			{
				((QMenuItem)qImporterLigne).Title = "Import from PA";
				label1.Text = "Delivery mode";
				chkAvisera.Text = "Will advise";
				// The headers are set by column index, so this depends on dgvEntente keeping the
				// unit provision and agreement columns at positions 1 and 2.
				dgvEntente.Columns[1].HeaderText = "Unit provision";
				dgvEntente.Columns[2].HeaderText = "Agreement";
				mnuRepeterCommande.Text = "Repeat the order";
				mnuDiviserLaCommande.Text = "Split the ordered item";
				chkResChezFourn.Text = "Reserved at supplier's place";
				lblNom.Text = "Name";
				lblNoFourn.Text = "Number";
				lblAdresse.Text = "Address";
				lblNbrUnite.Text = "No. of units / Packaging";
				((QMenuItem)qitmRapport).Title = "Report";
				lblSuccursaleALivrer.Text = "Order receiving branch";
				label2.Text = "Delivery address";
				chkParCourriel.Text = "Sent by email";
				chkParTelephone.Text = "By phone / fax";
				chkParPortail.Text = "By portal";
				chkMultipleDe.Text = "Sells in multiples of";
				mnuModifierSurcharge.Text = "Edit the surcharge";
				lblPrixDetail.Text = "Regular retail price";
				lblProvisionTransportTotal.Text = "Transport provision";
				((QMenuItem)qToolActivite).Title = "Activity";
				label3.Text = "Number of box / pallet";
				lblMsgCommandeConvertie.Text = "This product is converted into square meters when printed";
				label24.Text = "Weight";
				tabDetail.Text = "Detail";
				tabDevise.Text = "Currency";
				label4.Text = "Currency";
				lblTauxChange.Text = "Exchange rates";
				btnTauxActuel.Text = "Actual rate";
				((QMenuItem)qitmSynchroniserFournisseur).Title = "Sync to the supplier";
				((QMenuItem)qitmSynchroniserFournisseur).ToolTip = "Synchronize the current order to the supplier";
				lblStatutCommande.Text = "Status";
				((QMenuItem)qitmFloatingWindow).Title = "Floating window";
				tabDetailSuite.Text = "Detail (next...)";
				label5.Text = "Shipping method";
				label6.Text = "Shipping comment";
				lblConfigurerAdresseExpedition.Text = "Configure delivery address";
				label7.Text = "The product cost has been updated with the cost from the supplier's product catalog";
				mnuProfitabilite.Text = "Profitability";
				ColLigne.HeaderText = "Line";
				btnEnregistrerDansStockExistant.Text = "Save to existing stock";
				// In WinForms control text, "&&" shows one literal ampersand instead of marking a
				// keyboard mnemonic.
				btnEnregistrerEtGenererNouveauStock.Text = "Save && Generate new stock";
				qitmCommanderTout.Title = "Save and order all";
				tabInventaire.Text = "Inventory";
				tabProvisionTransport.Text = "Transport provision";
				tabEntentePrix.Text = "Price agreement";
				ColCategorieEntentePrix.HeaderText = "Category";
				ColFabricant.HeaderText = "Manufacturer";
				ColEscompteSurPDSF.HeaderText = "Discount on MSRP";
				ColEscompteSupplementaire.HeaderText = "Additional discount";
				label8.Text = "Selected product";
				label9.Text = "Last price paid";
				label10.Text = "Last price paid date";
				label11.Text = "Custom price agreement";
				label13.Text = "Dis.";
				label14.Text = "Add. Dis.";
				label15.Text = "Net price";
				lblEpaisseur.Text = "Thickness";
				lblCouvrance.Text = "Coverage";
			}
		}

		/// <summary>
		/// Switches the order-header inputs on or off together. The invoice and comment boxes are
		/// set to disabled whatever the state is, and the delivery-address controls follow the same
		/// state through EnableAdresseLivraison.
		/// </summary>
		private void EnableChampEntete(bool state)
		{
			txtFournisseur.Enabled = state;
			btnFrmRecherche.Enabled = state;
			cmbAdresseLivraison.Enabled = state;
			chkCommandeConfirme.Enabled = state;
			cmboxSuccursaleActive.Enabled = state;
			txtVendeur.Enabled = state;
			btnAfficherUsager.Enabled = state;
			txtPrepose.Enabled = state;
			txtFacture.Enabled = false;
			txtCommentaire.Enabled = false;
			cmbDevise.Enabled = state;
			txtCommentaireExpedition.Enabled = state;
			cmbAdresseExpedition.Enabled = state;
			EnableAdresseLivraison(state);
		}

		/// <summary>
		/// Toggles the delivery-address selector and its three free-text lines as one group.
		/// </summary>
		private void EnableAdresseLivraison(bool state)
		{
			cmbAdresseLivraison.Enabled = state;
			txtAdresseLivraison.Enabled = state;
			txtAdresseLivraison2.Enabled = state;
			txtAdresseLivraison3.Enabled = state;
		}

		/// <summary>
		/// Fills the supplier card from a Fournisseur. An inactive supplier is rejected with a
		/// bilingual message, and the supplier entry and card are cleared. When SetDevise is false,
		/// the currency combo keeps its current value, for example when an existing order's
		/// currency has to be kept.
		/// </summary>
		private void RemplirCarteFournisseur(Comptabilite.Fournisseur fournisseur, bool SetDevise = true)
		{
			if (!fournisseur.Actif)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "This vendor is inactive";
				}
				else
				{
					message = "Ce fournisseur est inactif";
				}
				MessageBox.Show(message, "Attention");
				txtFournisseur.ResetText();
				ViderFournisseur();
			}
			else
			{
				lblNomFournisseur.Text = fournisseur.Nom;
				lblFournisseurRessource.Text = fournisseur.GetContactAuxVentes();
				lblFournisseurAdr.Text = $"{fournisseur.Adresse}, {fournisseur.Ville} ({Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseur.IdProvince)})\n{fournisseur.CodePostal}";
				lblFournisseurWeb.Text = fournisseur.Courriel;
				if (SetDevise)
				{
					cmbDevise.SelectedValue = fournisseur.IdDevise;
				}
				// Both phone labels are cleared first because the loop only writes into a blank
				// label; without this, the numbers of the previous supplier would stay on screen.
				lblFournisseurTelecopieur.ResetText();
				lblFournisseurTelephone.ResetText();
				// Only the first non-fax number and the first fax number are kept. For example,
				// the list [mobile, fax A, office, fax B] shows mobile as the phone and fax A as
				// the fax.
				foreach (Comptabilite.Fournisseur.Telephone lstTelephonesParFournisseur in Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(fournisseur.IdFournisseur))
				{
					TypeTelephone typeTelephone = lstTelephonesParFournisseur.TypeTelephone;
					if (typeTelephone != TypeTelephone.fax)
					{
						if (string.IsNullOrWhiteSpace(lblFournisseurTelephone.Text))
						{
							lblFournisseurTelephone.Text = Methodes.formatTelephone(lstTelephonesParFournisseur.Numero);
						}
					}
					else if (string.IsNullOrWhiteSpace(lblFournisseurTelecopieur.Text))
					{
						lblFournisseurTelecopieur.Text = Methodes.formatTelephone(lstTelephonesParFournisseur.Numero);
					}
				}
				// Once the card is filled, the agreement grid and the price-agreement grid are
				// loaded for the same supplier id.
				RemplirTblEntente(fournisseur.IdFournisseur);
				RemplirTblEntentePrixFournisseur(fournisseur.IdFournisseur);
			}
		}

		/// <summary>
		/// Does the same work as RemplirCarteFournisseur, but passes the caller's MySqlCommand to
		/// every lookup, using GetDatabase2 and the overloads that take a command, including both
		/// grid-loading calls.
		/// </summary>
		private void RemplirCarteFournisseur2(MySqlCommand commande, Comptabilite.Fournisseur fournisseur, bool SetDevise = true)
		{
			if (!fournisseur.Actif)
			{
				string message;
				if (Langue.IsAnglais())
				{
					message = "This vendor is inactive";
				}
				else
				{
					message = "Ce fournisseur est inactif";
				}
				MessageBox.Show(message, "Attention");
				txtFournisseur.ResetText();
				ViderFournisseur();
			}
			else
			{
				lblNomFournisseur.Text = fournisseur.Nom;
				lblFournisseurRessource.Text = fournisseur.GetContactAuxVentes2(commande);
				lblFournisseurAdr.Text = $"{fournisseur.Adresse}, {fournisseur.Ville} ({Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, fournisseur.IdProvince)})\n{fournisseur.CodePostal}";
				lblFournisseurWeb.Text = fournisseur.Courriel;
				if (SetDevise)
				{
					cmbDevise.SelectedValue = fournisseur.IdDevise;
				}
				lblFournisseurTelecopieur.ResetText();
				lblFournisseurTelephone.ResetText();
				foreach (Comptabilite.Fournisseur.Telephone lstTelephonesParFournisseur in Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstTelephonesParFournisseur(commande, fournisseur.IdFournisseur))
				{
					TypeTelephone typeTelephone = lstTelephonesParFournisseur.TypeTelephone;
					if (typeTelephone != TypeTelephone.fax)
					{
						if (string.IsNullOrWhiteSpace(lblFournisseurTelephone.Text))
						{
							lblFournisseurTelephone.Text = Methodes.formatTelephone(lstTelephonesParFournisseur.Numero);
						}
					}
					else if (string.IsNullOrWhiteSpace(lblFournisseurTelecopieur.Text))
					{
						lblFournisseurTelecopieur.Text = Methodes.formatTelephone(lstTelephonesParFournisseur.Numero);
					}
				}
				RemplirTblEntente2(commande, fournisseur.IdFournisseur);
				RemplirTblEntentePrixFournisseur(commande, fournisseur.IdFournisseur);
			}
		}

		/// <summary>
		/// Returns the form to a blank new order: it clears the inputs, grids and cached detail
		/// lists, resets the flags, and creates a fresh commandeEnCours for the selected branch.
		/// </summary>
		private void ViderChamps()
		{
			// A new Comptabilite parameter object is created only to read the default currency id
			// applied further down.
			Entites.Parametre.Comptabilite comptabilite = new Entites.Parametre.Comptabilite();
			customTabCtrl2.SelectedTab = tabInventaire;
			lblTransportNegocier.ResetText();
			txtNo.ResetText();
			lblIdCommande.ResetText();
			// Removes the underline and hand cursor that AfficherCommande gives the order number
			// when the order is linked to a transaction.
			Font font = (lblIdCommande.Font = new Font(lblIdCommande.Font, FontStyle.Regular));
			lblIdCommande.Cursor = Cursors.Default;
			txtFournisseur.ResetText();
			lblFournisseurAdr.ResetText();
			lblFournisseurRessource.ResetText();
			lblFournisseurTelecopieur.ResetText();
			lblFournisseurTelephone.ResetText();
			lblFournisseurWeb.ResetText();
			lblNomFournisseur.ResetText();
			lblDescriptionFraisFixe.ResetText();
			txtVendeur.ResetText();
			txtPrepose.ResetText();
			txtFacture.ResetText();
			txtCommentaire.ResetText();
			txtCommentaireExpedition.ResetText();
			txtProduit.ResetText();
			lblFournisseurProduit.ResetText();
			cmboxCategorie.SelectedIndex = -1;
			cmboxUVente.SelectedIndex = -1;
			txtStyle.ResetText();
			txtEtiquette.ResetText();
			txtCouleur.ResetText();
			txtQtePrBoite.ResetText();
			txtLongueur.ResetText();
			txtLargeur.ResetText();
			txtEpaisseur.ResetText();
			txtCouvrance.ResetText();
			txtCommande.ResetText();
			txtCout.ResetText();
			txtFraisTransport.ResetText();
			txtPrixVente.ResetText();
			txtDescription.ResetText();
			txtSousTotal.ResetText();
			txtFraisFixe.ResetText();
			txtTransport.ResetText();
			txtTotalTaxe1.ResetText();
			txtTotalTaxe2.ResetText();
			txtTotal.ResetText();
			txtTauxChange.ResetText();
			txtPiedCarreTotal.ResetText();
			txtMultipleDe.ResetText();
			chkBoiteComplete.Checked = false;
			chkMultipleDe.Checked = false;
			lblNomVendeur.ResetText();
			txtStatutCommande.ResetText();
			cmboxUMesure.SelectedIndex = -1;
			chdDateReception.txtDate.ResetText();
			chkBackOrder.Checked = false;
			chkAvisera.Checked = false;
			txtDateCommande.ResetText();
			// Setting index 0 requires cmbModeLivraison to contain at least one item; otherwise
			// WinForms throws ArgumentOutOfRangeException.
			cmbModeLivraison.SelectedIndex = 0;
			EnableAdresseLivraison(state: false);
			cmbAdresseExpedition.Enabled = true;
			btnEnregistrementSupplementaire.Visible = false;
			chkParCourriel.Checked = false;
			chkParTelephone.Checked = false;
			chkParPortail.Checked = false;
			lblMsgCommandeConvertie.Visible = false;
			txtNbreBoiteParPalette.ResetText();
			txtPoid.ResetText();
			cmbPoid.SelectedIndex = -1;
			txtTauxChange.Enabled = true;
			btnTauxActuel.Enabled = true;
			lblCommande.Cursor = Cursors.Default;
			lblCommande.Font = fdefault;
			lblCommande.ForeColor = SystemColors.ControlText;
			// The detail group and the item grid are disabled, so lines cannot be entered until
			// some other step turns them back on.
			groupBox2.Enabled = false;
			txtFournisseur.BackColor = SystemColors.Window;
			lblFournisseurProduit.BackColor = SystemColors.Window;
			txtFournisseur.TabStop = true;
			txtPrepose.TabStop = true;
			txtFacture.TabStop = true;
			txtCommentaire.TabStop = true;
			txtCommentaireExpedition.TabStop = true;
			txtVendeur.TabStop = true;
			txtFraisTransport.Enabled = true;
			qitmEnregistrer.Enabled = true;
			cmboxSuccursaleActive.Enabled = true;
			txtNo.Enabled = true;
			pictureBox6.Enabled = true;
			dgvItem.Enabled = false;
			txtFraisFixe.Enabled = true;
			chkCommandeConfirme.Checked = false;
			// These two form-level flags are cleared so that no setting from the previous order
			// carries over to the new one.
			ajusterSelonDispo = false;
			syncToSupplier = false;
			dgvInventaire.Rows.Clear();
			dgvItem.Rows.Clear();
			dgvEntente.Rows.Clear();
			dgvEntentePrix.Rows.Clear();
			// The cached detail, agreement and price-agreement lists are dropped together with
			// their grids, so neither keeps stale data.
			detailsCommande = null;
			detailsEntente = null;
			ententesPrixFournisseur = null;
			// The activity tool is disabled only when the CRM is active; otherwise its state is
			// left as it was.
			if (Singleton.GetInstance.GetCrmActif)
			{
				qToolActivite.Enabled = false;
			}
			commandeEnCours = new Entites.CommandeFournisseur();
			// The branch id of the new order is looked up by the display name currently selected
			// in the branch combo.
			commandeEnCours.IdSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursaleActive.SelectedItem);
			cmbDevise.SelectedValue = comptabilite.IdDeviseDefaut;
			cmbDevise.Enabled = true;
			lblMSRP.Visible = false;
			lblQteDisponibleFournisseur.Visible = false;
			txtStatutCommande.Visible = false;
			lblStatutCommande.Visible = false;
			InitialiserCmbAdresseLivraison();
		}

		/// <summary>
		/// Adds the subtotal, fixed fee and both taxes, read back from their displayed text, so the
		/// result matches whatever those boxes show. The transport provision box is not part of the
		/// sum. Example: 100.00 + 10.00 + 5.00 + 9.98 = 124.98.
		/// </summary>
		private decimal CalculerTotal()
		{
			decimal sousTotal = Methodes.champDecimal(txtSousTotal.Text.Trim());
			decimal fraisFixe = Methodes.champDecimal(txtFraisFixe.Text.Trim());
			decimal taxe1 = Methodes.champDecimal(txtTotalTaxe1.Text.Trim());
			decimal taxe2 = Methodes.champDecimal(txtTotalTaxe2.Text.Trim());
			return sousTotal + fraisFixe + taxe1 + taxe2;
		}

		/// <summary>
		/// Shows comm on the form. lstDetailTr supplies the detail lines when the order comes from
		/// outside or from inside the program; for history, the lines are loaded from the database
		/// instead.
		/// </summary>
		private void AfficherCommande(Entites.CommandeFournisseur comm, List<Entites.Transaction.Detail> lstDetailTr = null)
		{
			Entites.Parametre.Comptabilite comptabilite = new Entites.Parametre.Comptabilite();
			bool estDeviseEtrangere = false;
			// An order counts as foreign-currency when its currency id differs from the configured
			// default.
			if (comm.IdDevise != comptabilite.IdDeviseDefaut)
			{
				estDeviseEtrangere = true;
			}
			Entites.Transaction transac = null;
			// A positive ReferenceRensatix links the order to a transaction. Its id is copied into
			// comm, and the total paid against it is shown as a deposit. The transaction is kept
			// for the seller fallback further down.
			if (comm.ReferenceRensatix > 0)
			{
				transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(comm.ReferenceRensatix);
				comm.IdTransaction = transac.IdTransaction;
				decimal totalPayeParTransac = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalPayeParTransac(transac.IdTransaction);
				string texteDepot;
				if (Langue.IsAnglais())
				{
					texteDepot = "This transaction includes " + totalPayeParTransac.ToString("C") + " deposit";
				}
				else
				{
					texteDepot = "Un dépôt de " + totalPayeParTransac.ToString("C") + " est inclus dans ce dossier";
				}
				lblTransportNegocier.Text = texteDepot;
			}
			// The user and the seller are looked up from commandeEnCours, not from comm. If no
			// user is found, the name of the logged-in user is shown.
			Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(commandeEnCours.Usager, null, null);
			if (usager != null)
			{
				lblUsager.Text = usager.NomUsager;
			}
			else
			{
				lblUsager.Text = Auth.Usager.NomUsager;
			}
			// Seller fallback order: the order's own seller, then the seller on the linked
			// transaction. If neither is found, both seller fields stay empty.
			Usager usager2 = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(commandeEnCours.Vendeur, null, null);
			if (usager2 != null)
			{
				txtVendeur.Text = usager2.NoVendeur;
				lblNomVendeur.Text = usager2.Prenom + " " + usager2.Nom;
			}
			else
			{
				txtVendeur.ResetText();
				lblNomVendeur.ResetText();
				if (transac != null)
				{
					usager2 = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transac.IdUsagerVendeur, null, null);
				}
				if (usager2 != null)
				{
					txtVendeur.Text = usager2.NoVendeur;
					lblNomVendeur.Text = usager2.Prenom + " " + usager2.Nom;
				}
			}
			if (Langue.IsAnglais())
			{
				lblIdCommande.Text = "# of purchase order : " + comm.NoCommande;
			}
			else
			{
				lblIdCommande.Text = "No. de Commande : " + comm.NoCommande;
			}
			cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(comm.IdSuccursale);
			txtDateCommande.Text = comm.Date.ToLongDateString();
			// A linked order gets an underlined order number with a hand cursor, has its seller
			// and product entry locked, and can import lines but not run a plain import. An
			// unlinked order gets the reverse.
			if (comm.ReferenceRensatix > 0)
			{
				Font font = (lblIdCommande.Font = new Font(lblIdCommande.Font, FontStyle.Underline));
				lblIdCommande.Cursor = Cursors.Hand;
				txtVendeur.Enabled = false;
				btnAfficherUsager.Enabled = false;
				txtProduit.Enabled = false;
				btnRechercheProduit.Enabled = false;
				qImporterLigne.Enabled = true;
				qImporter.Enabled = false;
			}
			else
			{
				Font font = (lblIdCommande.Font = new Font(lblIdCommande.Font, FontStyle.Regular));
				lblIdCommande.Cursor = Cursors.Default;
				txtVendeur.Enabled = true;
				txtProduit.Enabled = true;
				btnRechercheProduit.Enabled = true;
				qImporterLigne.Enabled = false;
				qImporter.Enabled = true;
			}
			txtPrepose.Text = comm.NomPrepose;
			txtCommentaire.Text = comm.Commentaire;
			txtFacture.Text = comm.ReferenceFournisseur;
			cmbDevise.SelectedValue = comm.IdDevise;
			// The exchange rate is shown with ten decimals, or left empty when the order stores
			// none.
			txtTauxChange.Text = (comm.ExchangeRate.HasValue ? comm.ExchangeRate.Value.ToString("N10") : string.Empty);
			// The handler is detached while the stored value is loaded, so that displaying an
			// order does not run chkCommandeConfirme_CheckedChanged.
			chkCommandeConfirme.CheckedChanged -= chkCommandeConfirme_CheckedChanged;
			chkCommandeConfirme.Checked = comm.Confirme;
			chkCommandeConfirme.CheckedChanged += chkCommandeConfirme_CheckedChanged;
			// The branch that matches sets only its own checkbox and leaves the other two as they
			// were. All three are cleared only when the order has none of the three send methods.
			if (comm.CommandeEnvoyerPar == Entites.CommandeFournisseur.EnvoyerPar.courriel)
			{
				chkParCourriel.Checked = true;
			}
			else if (comm.CommandeEnvoyerPar == Entites.CommandeFournisseur.EnvoyerPar.telephone)
			{
				chkParTelephone.Checked = true;
			}
			else if (comm.CommandeEnvoyerPar == Entites.CommandeFournisseur.EnvoyerPar.portail)
			{
				chkParPortail.Checked = true;
			}
			else
			{
				chkParCourriel.Checked = false;
				chkParTelephone.Checked = false;
				chkParPortail.Checked = false;
			}
			// For a foreign-currency order, the selected-currency mode is switched before the
			// totals are filled, and SwitchDevise is called directly with a null sender and null
			// arguments.
			if (estDeviseEtrangere)
			{
				deviseSelectionner = DeviseSelectionner.deviseEtrangere;
				SwitchDevise(null, null);
			}
			// Totals are computed with the foreign-currency option and formatted as currency.
			// CalculerTotal then sums the displayed boxes, so these assignments must come before
			// it.
			Entites.CommandeFournisseur.stTotaux stTotaux = Methodes.CalculerTotauxCommande(comm, false, DeviseSelectionner.deviseEtrangere);
			txtSousTotal.Text = stTotaux.SousTotal.ToString("C");
			txtFraisFixe.Text = comm.FraisFixe.ToString("C");
			txtTransport.Text = stTotaux.Provision.ToString("C");
			txtTotalTaxe1.Text = stTotaux.Taxe1.ToString("C");
			txtTotalTaxe2.Text = stTotaux.Taxe2.ToString("C");
			txtTotal.Text = CalculerTotal().ToString("C");
			InitialiserCmbAdresseLivraison();
			Entites.CommandeFournisseur.AdresseLivraison adresseLivraison = Singleton.GetInstance.GetDatabase.GetCommande.GetAdresseLivraison(comm.Id);
			// Address choice: first the address saved with this order, then the list entry whose
			// Default is true, and otherwise the first entry of the combo.
			if (adresseLivraison != null)
			{
				cmbAdresseLivraison.SelectedValue = adresseLivraison.IdAdresseLivraison;
				txtAdresseLivraison.Text = adresseLivraison.AdresseLivraison1;
				txtAdresseLivraison2.Text = adresseLivraison.AdresseLivraison2;
				txtAdresseLivraison3.Text = adresseLivraison.AdresseLivraison3;
			}
			else
			{
				List<AdresseLivraison> lstAdrLivraison = Singleton.GetInstance.GetDatabase.GetAdresseLivraison.GetLstAdrLivraison();
				AdresseLivraison adresseLivraison2 = lstAdrLivraison.Find((AdresseLivraison a) => a.Default.HasValue && a.Default.Value);
				if (adresseLivraison2 != null)
				{
					cmbAdresseLivraison.SelectedValue = adresseLivraison2.IdAdresseLivraison;
				}
				else
				{
					cmbAdresseLivraison.SelectedIndex = 0;
				}
			}
			// A confirmed or already-accounted order has its address controls locked here.
			if (chkCommandeConfirme.Checked || Singleton.GetInstance.GetDatabase.GetCommande.EstComptabilise(comm.Id))
			{
				cmbAdresseLivraison.Enabled = false;
				cmbAdresseExpedition.Enabled = false;
				EnableAdresseLivraison(state: false);
			}
			else
			{
				cmbAdresseExpedition.Enabled = true;
				cmbAdresseLivraison.Enabled = true;
				EnableAdresseLivraison(state: true);
			}
			// The shipping-mode handler is detached while the stored mode is set, by its integer
			// value, so loading the order does not fire it.
			cmbAdresseExpedition.SelectedIndexChanged -= cmbAdresseExpedition_SelectedIndexChanged;
			cmbAdresseExpedition.SelectedValue = (int)comm.ModeExpedition;
			cmbAdresseExpedition.SelectedIndexChanged += cmbAdresseExpedition_SelectedIndexChanged;
			txtCommentaireExpedition.Text = comm.CommentaireExpedition;
			// Because this check runs after the lock above, the shipping mode decides the final
			// enabled state of the delivery-address controls. Only customer and branch delivery
			// enable them and show the address-configuration link.
			if (comm.ModeExpedition == Entites.CommandeFournisseur.ModeDExpedition.livraisonclient || comm.ModeExpedition == Entites.CommandeFournisseur.ModeDExpedition.livraisonsuccursale)
			{
				lblConfigurerAdresseExpedition.Visible = true;
				EnableAdresseLivraison(state: true);
			}
			else
			{
				lblConfigurerAdresseExpedition.Visible = false;
				EnableAdresseLivraison(state: false);
			}
			// Detail source: for external provenance, the passed list is used and line import is
			// disabled. For history, the lines are loaded for commandeEnCours with the UI language
			// and the current supplier. For internal provenance, the passed list is used only when
			// it is non-empty. In every other case, no detail is displayed.
			if (provenance == Provenance.externe)
			{
				qImporterLigne.Enabled = false;
				AfficherDetail(lstDetailTr);
			}
			else if (provenance == Provenance.historique)
			{
				AfficherDetail(Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur()));
			}
			else if (provenance == Provenance.interne && lstDetailTr != null && lstDetailTr.Count > 0)
			{
				AfficherDetail(lstDetailTr);
			}
			// The activity tool is re-enabled, which undoes the CRM-mode disable applied by
			// ViderChamps, and the order status is loaded last.
			qToolActivite.Enabled = true;
			LoadStatutCommande();
		}
	}
}
