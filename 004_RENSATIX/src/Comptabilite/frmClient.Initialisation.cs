/*
 * Event handlers for the client form: banner history and change, the Rensatix and Acomba sync
 * options, delivery versus pickup fields, charge-account credit settings, help boxes, and dialogs
 * for supplier exclusion, inventory updates and activation-key emails, followed by Dispose. Most
 * handlers work on clientEnCours, the client currently loaded in the form, and return early or ask
 * for a save when it is null. Database reads go through Singleton.GetInstance.GetDatabase, and
 * user-facing text is chosen in French or English with Langue.IsAnglais, except the activation
 * email, which follows the client's own language.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
		#region Initialisation

		/// <summary>
		/// Opens the banner history dialog when the client already has history entries, otherwise
		/// the banner change dialog. After the modal dialog closes, it re-reads the client's banner
		/// from the database, adds it to the combo's list if missing, and selects it.
		/// </summary>
		private void lblChangementBanniere_Click(object sender, EventArgs e) {
			if (clientEnCours == null) return;
			List<Client.HistoriqueBanniere.VirtualMode> lstHistorique = Singleton.GetInstance.GetDatabase.GetClient.GetHistoriqueBannierePourAffichage(clientEnCours.IdClient);
			if (lstHistorique.Count > 0) {
				frmClientHistoriqueBanniere frm = new frmClientHistoriqueBanniere(clientEnCours);
				frm.ShowDialog();
			} else {
				frmClientChangementBanniere frm = new frmClientChangementBanniere(clientEnCours);
				frm.ShowDialog();
			}

			// The banner is read again because the dialog may have changed or removed it; null
			// means the client now has none.
			TypeEntite banniere = Singleton.GetInstance.GetDatabase.GetClient.GetBanniereParClient(clientEnCours.IdClient);

			if (banniere != null) {
				// The cast expects the combo to be bound to a List<TypeEntite>. The new banner is
				// appended to that same list, so DataSource is set to null and back to force the
				// ComboBox to rebind; assigning the same reference alone does not refresh the
				// items. ValueMember and DisplayMember are set again after the rebind.
				List<TypeEntite> tmp = (List<TypeEntite>) cmbBanniere.DataSource;
				if (!tmp.Exists(b => b.Id == banniere.Id)) {
					tmp.Add(banniere);
					cmbBanniere.DataSource = null;
					cmbBanniere.DataSource = tmp;
					cmbBanniere.ValueMember = "Id";
					cmbBanniere.DisplayMember = (Langue.IsAnglais()) ? "DescriptionAn" : "DescriptionFr";
				}
			}

			// isModify is saved before the selection changes and written back afterwards, so this
			// refresh leaves the modified flag and the save button's Enabled state as they were
			// before.
			bool _isModify = isModify;
			int? idBanniere = null;
			if (banniere != null) idBanniere = banniere.Id;
			// With no banner, idBanniere stays null, the combo is set to value 0 and the client's
			// IdBanniere becomes null. With banner Id 7, both become 7.
			cmbBanniere.SelectedValue = idBanniere ?? 0;
			clientEnCours.IdBanniere = idBanniere;
			isModify = _isModify;
			qitmEnregistrer.Enabled = _isModify;
		}
		
        /// <summary>
        /// The creation hint appears only when the combo's list is empty. With one or more banners,
        /// opening the drop-down shows nothing.
        /// </summary>
        private void cmbBanniere_DropDown(object sender, EventArgs e) {
			if (((List<TypeEntite>) cmbBanniere.DataSource).Count > 0) return;
			string mess = (Langue.IsAnglais()) ? "To create a buying group, simply write the name of the buying group in the field and then click on the \"Save\" button. The buying group will be created and automatically linked to the previously selected customer." : "Pour créer une bannière, simplement écrire le nom de la bannière dans le champ et puis cliquer sur le bouton \"Enregistrer\". La bannière sera créée et automatiquement reliée au client sélectionné au préalable.";
			MessageBox.Show(mess, (Langue.IsAnglais()) ? "Help" : "Aide");
		}

        /// <summary>
        /// The two sync checkboxes exclude each other. Checking this one unchecks Acomba, which
        /// raises that box's handler and hides its panel.
        /// </summary>
        private void clientRensatix_CheckedChanged(object sender, EventArgs e) {
			if (clientRensatix.Checked) {
				clientAcomba.Checked = false;
				pnlClientRensatix.Visible = true;
			} else {
				pnlClientRensatix.Visible = false;
			}
        }

        /// <summary>
        /// Mirror of the Rensatix handler. Checking Acomba unchecks Rensatix and so hides the
        /// Rensatix panel.
        /// </summary>
        private void clientAcomba_CheckedChanged(object sender, EventArgs e) {
			if (clientAcomba.Checked) {
				clientRensatix.Checked = false;
				pnlClientAcomba.Visible = true;
			} else {
				pnlClientAcomba.Visible = false;
			}
        }

        private void btnInfoClientRensatix_Click(object sender, EventArgs e) {
			string mess = "Clé à fournir à votre marchand utilisant Rensatix. Le marchand devra entrer cette clé dans ses paramètres système pour recevoir les synchronisations de produits.";
			if (Langue.IsAnglais()) mess = "Key to provide to your merchant using Rensatix. The customer must enter this key in his system settings to receive product updates.";
			MessageBox.Show(mess, "Info");
		
        }

        private void btnInfoClientAcomba_Click(object sender, EventArgs e) {
			string mess = "Le numéro de licence Acomba de votre marchand utilisant Acomba. Utilisé à des fins de synchronisation des produits.";
			if (Langue.IsAnglais()) mess = "The Acomba license number of your merchant using Acomba. Used for product synchronization purposes.";
			MessageBox.Show(mess, "Info");
		}

		/// <summary>
		/// The carrier, frequency, payment mode and charge fields are editable only while delivery
		/// is selected.
		/// </summary>
		private void rdnLivraison_CheckedChanged(object sender, EventArgs e) {
			txtTransporteur.Enabled = rdnLivraison.Checked;
			btnRechercherTransporteur.Enabled = rdnLivraison.Checked;
			cmbFrequenceTransport.Enabled = rdnLivraison.Checked;
			cmbModePaiementTransport.Enabled = rdnLivraison.Checked;
			txtChargeTransport.Enabled = rdnLivraison.Checked;
		}

		/// <summary>
		/// The shipping-fee settings open only after the "Systeme" authorization passes. When the
		/// dialog closes, the parameters are reloaded and the setup panel is hidden once a
		/// shipping-fee product id greater than 0 is configured.
		/// </summary>
		private void lblConfigurerFraisTransport_Click(object sender, EventArgs e) {
			if (!frmAutorisation.Autoriser("Systeme", "")) return;

			frmSysteme2 frm = new frmSysteme2(frmSysteme2.OngletOuverture.facturation2);
			frm.ShowDialog();

			Parametre param = new Parametre(null, null, true);
			if (param.IdProduitFraisTransport > 0) pnlFraisTransport.Visible = false;
		}

		private void btnHelpCompteMarchand_Click(object sender, EventArgs e) {
			string message = "";
			if (Langue.IsAnglais()) message = "Merchant account number used for EDI billing. Please ignore this field if you do not use EDI billing for this buying group.";
			else message = "Numéro de compte marchand utilisé lors de la facturation EDI. Veuillez ignorer ce champ si vous n'utilisez pas la facturation EDI pour cette bannière.";
			MessageBox.Show(message, Langue.IsAnglais() ? "Help" : "Aide", MessageBoxButtons.OK, MessageBoxIcon.Question);
		}

		private void btnHelpCompteTransporteur_Click(object sender, EventArgs e) {
			string message = "";
			if (Langue.IsAnglais()) message = "Merchant account number with the carrier. For reference only.";
			else message = "Numéro de compte marchand chez le transporteur. À titre de référence seulement.";
			MessageBox.Show(message, Langue.IsAnglais() ? "Help" : "Aide", MessageBoxButtons.OK, MessageBoxIcon.Question);
		}

		private void btnHelpFacturationCentralise_Click(object sender, EventArgs e) {
			string message = "";
			string titre = "";
			if (Langue.IsAnglais()) {
				message = "Central billing means that the invoice is sent to the head office who will pay the supplier. Direct billing means that the invoice is sent directly to the member. Direct invoices included in the file will not be paid by the head office. They will only be used to accumulate purchase volumes for rebate calculations. The supplier must continue to send direct billing invoices to the member for payment." + Environment.NewLine + Environment.NewLine + "* Ignore if there is no central billing with this buying group or if the head office does not handle this information for central billing.";
				titre = "Central billing";
			} else {
				message = "La facturation centrale signifie que la facture est envoyée au siège social qui paiera le fournisseur. La facturation directe signifie que la facture est envoyée directement au membre. Les factures directes incluses dans le fichier ne seront pas payées par le siège social. Elles ne serviront qu’à cumuler les volumes d’achat pour le calcul des ristournes. Le fournisseur doit continuer à envoyer les factures de facturation directe au membre pour le paiement." + Environment.NewLine + Environment.NewLine + "* Ignorer si il n'y a pas de facturation centrale avec cette bannière ou si le siège social ne tient pas compte de cette information à la facturaction centrale.";
				titre = "Facturation centrale";
			}
			MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Question);
		}

        /// <summary>
        /// Slash and backslash keystrokes are dropped. KeyPress does not fire for pasted text, so
        /// pasted values are not filtered here.
        /// </summary>
        private void txtUrlPerso_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == '/' || e.KeyChar == '\\') e.Handled = true;
        }

        /// <summary>
        /// A client that has not been saved yet is saved first. If that save fails, the dialog is
        /// not opened, because it needs clientEnCours.IdClient.
        /// </summary>
        private void btnExclureFournisseur_Click(object sender, EventArgs e) {
			if (clientEnCours == null) {
				if (!EnregistrerClient(false)) return;
			}
			Solvaria_Regroupement.frmFournisseurNonSynchronise frm = new Solvaria_Regroupement.frmFournisseurNonSynchronise(true, clientEnCours.IdClient);
			frm.ShowDialog();
        }

        /// <summary>
        /// Two checks run before the update window opens: a client must be loaded, and the
        /// activation key box must not be blank, which the messages treat as the sign that the
        /// client has been saved.
        /// </summary>
        private void btnDemarrerUneNouvelleMAJ_Click(object sender, EventArgs e) {
			if (clientEnCours == null) {
				string message = "Veuillez sélectionner un client";
				if (Langue.IsAnglais()) message = "Please select a customer";
				MessageBox.Show(message, "Attention");
				return;
			}

			if (string.IsNullOrWhiteSpace(txtCleActivationRegroupement.Text)) {
				string message = "Veuillez enregistrer le client en cours avant de lui envoyer une mise à jour";
				if (Langue.IsAnglais()) message = "Please save the current customer before sending them an update";
				MessageBox.Show(message, "Attention");
				return;
			}

			Solvaria_Regroupement.frmInventaireUpdate frm = new Solvaria_Regroupement.frmInventaireUpdate(clientEnCours.IdClient);
			// The update window opens modeless, as a child of this form's MDI parent, so the
			// client form stays usable.
			frm.MdiParent = MdiParent;
			frm.Show();
		}

        /// <summary>
        /// Choosing pickup clears the carrier, frequency, payment mode and transport charge values;
        /// it does not disable those fields.
        /// </summary>
        private void rdnCueillette_CheckedChanged(object sender, EventArgs e) {
			if (rdnCueillette.Checked) {
				txtTransporteur.ResetText();
				lblTransporteur.ResetText();
				cmbFrequenceTransport.SelectedIndex = -1;
				cmbModePaiementTransport.SelectedIndex = -1;
				txtChargeTransport.ResetText();
			}
		}

        private void chkCompteACharge_CheckedChanged(object sender, EventArgs e) {
			// Checking "compte à charge" forces the authorization credit type when no credit type
			// is selected or another type is. When the list holds no authorization entry (a new
			// company has none), the selection is left as it is and no message is shown.
			if (chkCompteACharge.Checked && (cmbCredit.SelectedIndex == -1 || ((Credit)cmbCredit.SelectedItem).TypeDeCredit != Credit.Type.autorisation)) {
				// Find returns the first credit type of the authorization kind from the full list;
				// if the list has none, the result is null.
				List<Credit> lstCredits = Singleton.GetInstance.GetDatabase.GetCredit.GetLstCredit(null, null);
				Credit autorisation = lstCredits.Find(c => c.TypeDeCredit == Credit.Type.autorisation);
				if (autorisation != null) {
					cmbCredit.SelectedValue = autorisation.IdCredit;
					string mess = "Le système a activé le contrôle de la marge de crédit sur autorisation. Assurez-vous d'enregistrer une limite de crédit dans le champ approprié.";
					if (Langue.IsAnglais()) mess = "The system has activated credit line control on authorization. Be sure to record a credit limit in the appropriate field.";
					MessageBox.Show(mess, "Attention");
				}
			}

			// The credit limit and credit type can be edited only while the account is a charge
			// account; unchecking disables them but keeps their values.
			if (chkCompteACharge.Checked) {
				txtLimiteCredit.Enabled = true;
				cmbCredit.Enabled = true;
			}
			else {
				txtLimiteCredit.Enabled = false;
				cmbCredit.Enabled = false;
			}
		}

        /// <summary>
        /// Nothing is sent unless the user picks at least one address; a null list or an empty list
        /// both end the handler.
        /// </summary>
        private void btnSendKeyEmailByAppRegroupement_Click(object sender, EventArgs e) {
			if (clientEnCours == null) return;
			frmCourrielClient frm = new frmCourrielClient(clientEnCours);
			frm.ShowDialog();
			if (frm.CourrielSelectionne == null || !(frm.CourrielSelectionne.Count > 0)) return;

			string subject = "Synchronisation de produits - clé d'activation Rensatix";
			// Subject and body follow the client's language setting, not the interface language,
			// and embed the activation key currently shown in the text box.
			if (clientEnCours.LangueDuClient == Parametre.Langue.anglais) subject = "Product synchronization -  Rensatix activation key";

			string message = string.Empty;
			if (clientEnCours.LangueDuClient == Parametre.Langue.anglais) {
				message += "Good day," + Environment.NewLine + Environment.NewLine + "To benefit from product updates pushed by the banner, please configure the following key in your Rensatix system: " + Environment.NewLine + Environment.NewLine + txtCleActivationRegroupement.Text;
			}
			else {
				message += "Bonjour," + Environment.NewLine + Environment.NewLine + "Afin de bénéficier des mises à jours de produits poussées par le regroupement, veuillez configurer la clé suivante dans votre système Rensatix: " + Environment.NewLine + Environment.NewLine + txtCleActivationRegroupement.Text;
			}
			// The recipients, subject and body are handed to the mail client helper; nothing is
			// sent directly from this form.
			Methodes.OuvrirClientDeMessageriePourSuiviCRM(frm.CourrielSelectionne, subject, message, string.Empty, null);
		}
        #endregion

		/// <summary>
		/// Releases the designer's component container only when disposing is true, then lets the
		/// base form dispose.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
