/*
 * Manages the category form's per-supplier profit margin exceptions, the bulk online-sale
 * settings, the GL account fields, category code change and deletion, sub-category images and the
 * sub-category save and clear commands. For a margin exception, the user fills in a supplier, an
 * optional manufacturer and percentage fields, and btnEnregistrerExceptionFourn_Click validates
 * them. It then inserts or updates the matching Categories.MargeProfit and calls RemplirTblMarge.
 * The grid reads rows from lstMarges on demand, and a double click copies a row back into the
 * inputs. The handlers share categorieEnCours, lstMarges, isModify and isModifySousCat, and
 * several of them run a validating handler directly after setting Modified so that picked values
 * are checked the same way as typed ones.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;

namespace RENSATIX
{
	public partial class frmCategorie : QRibbonForm
	{
		/// <summary>
		/// Every failed check highlights or focuses the field at fault and returns before anything
		/// is written. When all checks pass, a margin row keyed on category, supplier and
		/// manufacturer is inserted or overwritten, the inputs are cleared and RemplirTblMarge runs
		/// after the write.
		/// </summary>
		private void btnEnregistrerExceptionFourn_Click(object sender, EventArgs e)
		{
			// A margin row needs categorieEnCours.IdCategorie, so a category still in creation
			// mode must be saved once before it can receive exceptions.
			if (categorieEnCours == null)
			{
                string mess = Langue.IsAnglais() ? "If you are in creation mode, you must save your category once. Otherwise, select an existing category." : "Si vous êtes en mode création, vous devez enregistrer votre catégorie une première fois. Autrement, sélectionnez une catégorie existante.";
				MessageBox.Show(mess, "Attention");
				return;
			}
			// The distinct manufacturer list is loaded before the other checks, so the typed
			// manufacturer can be matched against it further down. The connection is opened and
			// closed explicitly around this one query.
			List<string> _lFabricants;
			using (Connexion c = new Connexion(true))
			{
				c.MySqlCommande.Connection.Open();
				_lFabricants = Singleton.GetInstance.GetDatabase2.GetProduit.GetFabricantDistinct(c.MySqlCommande).ToList();
				c.MySqlCommande.Connection.Close();
			}

			// The fields hold percentage numbers, so dividing by 100 stores a fraction. For
			// example, a typed 15 becomes 0.15, which the grid's P2 format shows again as 15.00 %.
			decimal s_MajPrix = Methodes.champDecimal(txtMajCoutant.Text.Trim()) / 100;
			decimal s_EscPrix = Methodes.champDecimal(txtEscomptePrix.Text.Trim()) / 100;
			decimal s_EscAdditionnel = Methodes.champDecimal(txtEscompteAdditionnel.Text.Trim()) / 100;
			// Stays null when no manufacturer is typed. That null is passed unchanged to
			// GetMargeProfit and to the new MargeProfit, so a supplier-only row is keyed with no
			// manufacturer.
			string s_Fabricant = null;

			// The supplier is required. An empty field only gets the highlight colour and focus,
			// without a message.
			if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
			{
				txtFournisseur.BackColor = Util.GetCouleurTextbox;
				txtFournisseur.Focus();
				return;
			}

			// The supplier is looked up by its number. An unknown number is flagged the same way,
			// and its text is selected so it can be retyped at once.
			var _fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(num: txtFournisseur.Text.Trim());
			if (_fourn == null)
			{
				txtFournisseur.BackColor = Util.GetCouleurTextbox;
				txtFournisseur.Focus();
				txtFournisseur.SelectAll();
				return;
			}

			// Find compares upper-cased strings, so a typed "abc" matches a stored "ABC", and
			// s_Fabricant takes the stored spelling rather than the typed one.
			if (!string.IsNullOrWhiteSpace(txtFabricant.Text))
				s_Fabricant = _lFabricants.Find(f => f.ToUpper() == txtFabricant.Text.Trim().ToUpper());

			// Text was typed but nothing in the list matched, so the manufacturer is unknown. An
			// empty field skips this check and leaves s_Fabricant null.
			if (!string.IsNullOrWhiteSpace(txtFabricant.Text) && s_Fabricant == null)
			{
                string mess = Langue.IsAnglais() ? "This manufacturer doesn't exist" : "Ce fabricant n'existe pas";
				MessageBox.Show(mess, "Attention");

				txtFabricant.BackColor = Util.GetCouleurTextbox;
				txtFabricant.Focus();
				txtFabricant.SelectAll();
				return;
			}

			// At least one of markup or selling-price discount must be positive, and negative
			// entries count as not entered. For example, markup 0 with discount 0 is rejected,
			// while markup 0 with discount 10 passes.
			if (s_MajPrix <= 0 && s_EscPrix <= 0)
			{
                string mess = Langue.IsAnglais() ? "You must enter a cost markup or a discount on the selling price" : "Vous devez saisir une majoration du coût ou un escompte sur le prix de vente";
				MessageBox.Show(mess, "Attention");
				txtEscomptePrix.Focus();
				return;
			}

			// The additional discount only applies on top of a selling-price discount. For
			// example, discount 0 with additional 5 is rejected here, even when a markup is
			// present.
			if (s_EscPrix <= 0 && s_EscAdditionnel > 0)
			{
                string mess = Langue.IsAnglais() ? "You must enter a discount on the selling price if you wish to use the additional discount" : "Vous devez saisir un escompte sur le prix de vente si vous désirez utiliser l'escompte additionnel";
				MessageBox.Show(mess, "Attention");
				txtEscomptePrix.Focus();
				return;
			}

			// An existing row for the same category, supplier and manufacturer (the manufacturer
			// possibly null) is overwritten instead of being duplicated.
			Categories.MargeProfit _margeProfitTrouvee = Singleton.GetInstance.GetDatabase.GetCategorie.GetMargeProfit(categorieEnCours.IdCategorie, _fourn.IdFournisseur, s_Fabricant);

			if (_margeProfitTrouvee == null)
			{
				// The new row stores the three fractions and the current time.
				_margeProfitTrouvee = new Categories.MargeProfit(categorieEnCours.IdCategorie, _fourn.IdFournisseur, s_Fabricant, s_MajPrix, s_EscPrix, s_EscAdditionnel, DateTime.Now);
				_margeProfitTrouvee.Insert();
			}
			else
			{
				// UpdateEtUpdateDerniereModif is used only when either discount differs; a
				// markup-only change goes through plain Update. GetValueOrDefault reads a stored
				// null as 0, so a null against an entered 0 counts as unchanged, while null
				// against 0.10 sets the flag.
				bool s_UpdateEtUpdateDerniereModif = false;
				if (_margeProfitTrouvee.EscPrix.GetValueOrDefault() != s_EscPrix || _margeProfitTrouvee.EscAdditionnel.GetValueOrDefault() != s_EscAdditionnel)
					s_UpdateEtUpdateDerniereModif = true;

				// The new values are assigned only after the comparison above. Assigning them
				// first would make the stored and entered discounts always equal and hide every
				// discount change.
				_margeProfitTrouvee.MajCout = s_MajPrix;
				_margeProfitTrouvee.EscPrix = s_EscPrix;
				_margeProfitTrouvee.EscAdditionnel = s_EscAdditionnel;

				if (s_UpdateEtUpdateDerniereModif == true)
					_margeProfitTrouvee.UpdateEtUpdateDerniereModif();
				else
					_margeProfitTrouvee.Update();
			}

			// The inputs are cleared so the next exception starts blank, and focus returns to the
			// supplier field for the next entry.
			txtFournisseur.ResetText();
			lblFournisseur.ResetText();
			txtMajCoutant.ResetText();
			txtEscomptePrix.ResetText();
			txtFournisseur.Focus();
			txtEscompteAdditionnel.ResetText();
			txtFabricant.ResetText();

			RemplirTblMarge();
		}

		/// <summary>
		/// DataGridView raises CellValueNeeded in virtual mode, so each cell is read from lstMarges
		/// by row index at display time instead of from bound data.
		/// </summary>
		private void dgvMargeProfit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// Skips the header row (-1), a list that is not loaded yet and any row index past the
			// end of lstMarges, so the indexer below never goes out of range.
			if (e.RowIndex == -1 || lstMarges == null || e.RowIndex >= lstMarges.Count)
				return;

			Categories.MargeProfit _marge = lstMarges[e.RowIndex];

			// The column is chosen by its Name. A column not listed here, such as the delete
			// column, gets no value from this handler.
			switch (dgvMargeProfit.Columns[e.ColumnIndex].Name)
			{
				case "ColFournisseur":
					e.Value = _marge.Fournisseur;
					break;
				case "ColFabricant":
					e.Value = _marge.Fabricant;
					break;
				// A null percentage leaves the cell empty instead of showing 0.00 %, while a
				// stored 0.15 is shown as 15.00 %.
				case "ColTauxMinimum":
					if (_marge.MajCout != null)
						e.Value = ((decimal)_marge.MajCout).ToString("P2");
					break;
				case "ColEscompte":
					if (_marge.EscPrix != null)
						e.Value = ((decimal)_marge.EscPrix).ToString("P2");
					break;
				case "ColEscompteAdditionnel":
					if (_marge.EscAdditionnel != null)
						e.Value = ((decimal)_marge.EscAdditionnel).ToString("P2");
					break;
			}
		}

		/// <summary>
		/// Only clicks in the delete column act. After a Yes, the clicked row is deleted and the
		/// table is refilled; any other column does nothing.
		/// </summary>
		private void dgvMargeProfit_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex == -1 || lstMarges == null || e.RowIndex >= lstMarges.Count)
				return;

			if (dgvMargeProfit.Columns[e.ColumnIndex].Name == "ColSupprimerExceptionFourn")
			{
                string mess = Langue.IsAnglais() ? $"Do you want to delete the profit margin from {lstMarges[e.RowIndex].Fournisseur}?" : $"Désirez-vous supprimer la marge de profit de {lstMarges[e.RowIndex].Fournisseur}?";
				if (MessageBox.Show(mess, "Attention",
										 MessageBoxButtons.YesNo).Equals(DialogResult.No))
					return;

				lstMarges[e.RowIndex].Delete();
				RemplirTblMarge();
			}
		}

		private void dgvMargeProfit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Reacts only when the current row is selected and the clicked index maps to an entry
			// of lstMarges.
			if (dgvMargeProfit.CurrentRow == null || !dgvMargeProfit.CurrentRow.Selected || e.RowIndex <= -1 || lstMarges == null || e.RowIndex >= lstMarges.Count)
				return;

			var _marge = lstMarges[e.RowIndex];

			// The supplier number is written back, and Modified is set before the direct call so
			// the supplier goes through the same validation as a typed entry. The validating
			// handlers shown here return early when Modified is false.
			var _fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(_marge.IdFournisseur);
			txtFournisseur.Text = _fournisseur.Numero;
			txtFournisseur.Modified = true;
			txtFournisseur_Validating(null, null);

			// The mode radio follows the stored values, and markup wins when both exist. Checking
			// a radio fires its CheckedChanged handler, which clears the other mode's fields.
			// Because the texts are assigned after this step, they survive that reset.
			if (_marge.MajCout != null)
				rdnDeterminerPrixDetail.Checked = true;
			else if (_marge.EscPrix != null)
				rdnDeterminerCout.Checked = true;

			txtFabricant.Text = _marge.Fabricant;
			// A null value is shown as 0.00 %. Every field is filled in P2 form, so a stored 0.15
			// appears as 15.00 %.
			txtMajCoutant.Text = (_marge.MajCout != null ? (decimal)_marge.MajCout : 0).ToString("P2");
			txtEscomptePrix.Text = (_marge.EscPrix != null ? (decimal)_marge.EscPrix : 0).ToString("P2");
			txtEscompteAdditionnel.Text = (_marge.EscAdditionnel != null ? (decimal)_marge.EscAdditionnel : 0).ToString("P2");
		}

		/// <summary>
		/// Runs only after an edit. Negative entries become 0, and the typed number is divided by
		/// 100 and redisplayed in P2, so a typed 5 becomes 0.05, shown as 5.00 %.
		/// </summary>
		private void txtEscompteAdditionnel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtEscompteAdditionnel.Modified == false)
				return;

			decimal s_EscAdditionnelValue = Methodes.champDecimal(txtEscompteAdditionnel.Text);
			if (s_EscAdditionnelValue < 0)
				s_EscAdditionnelValue = 0;

			s_EscAdditionnelValue = s_EscAdditionnelValue / 100;
			txtEscompteAdditionnel.Text = s_EscAdditionnelValue.ToString("P2");
			// Modified is cleared so the formatted text is not divided by 100 again on a later
			// leave; only a new edit triggers this handler's work again.
			txtEscompteAdditionnel.Modified = false;
		}

		/// <summary>
		/// Acts only for a saved category that has online products. After a Yes, the backorder flag
		/// is written for all of that category's online products and Enregistrer saves the form.
		/// After a No, the box keeps its new state, and the form is marked modified with save
		/// enabled.
		/// </summary>
		private void chkAutoriserBackorderEnLigne_CheckedChanged(object sender, System.EventArgs e)
		{
			if (categorieEnCours == null)
				return;

			if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParCategorie(categorieEnCours.IdCategorie))
				return;

            string mess;

            if (chkAutoriserBackorderEnLigne.Checked)
            {
                mess = Langue.IsAnglais() ? "Do you want to allow backorder orders for all products sold online in this category?" : "Désirez-vous autoriser les commandes backorder pour tous les produits vendus en ligne de cette catégorie?";
            }
            else
            {
                mess = Langue.IsAnglais() ? "Do you want to disable backorder orders for all products sold online in this category?" : "Désirez-vous désactiver les commandes backorder pour tous les produits vendus en ligne de cette catégorie?";
            }

            if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
			{
				qitmEnregistrer.Enabled = true;
				isModify = true;
				return;
			}

			Singleton.GetInstance.GetDatabase.GetProduit.SetAutoriserBackorderParCategorie(categorieEnCours.IdCategorie, chkAutoriserBackorderEnLigne.Checked);
			Enregistrer();
		}

		/// <summary>
		/// Same confirm-then-apply pattern as the backorder box, applied to the quantity display of
		/// the category's online products.
		/// </summary>
		private void chkAffQteDispoEnLigne_CheckedChanged(object sender, EventArgs e)
		{
			if (categorieEnCours == null)
				return;

			if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParCategorie(categorieEnCours.IdCategorie))
				return;

            string mess;

            if(chkAffQteDispoEnLigne.Checked)
            {
                mess = Langue.IsAnglais() ? "Do you want to display the quantity available for all products sold online in this category?" : "Désirez-vous afficher la quantité disponible pour tous les produits vendus en ligne de cette catégorie?";
            }
            else
            {
                mess = Langue.IsAnglais() ? "Do you want to hide the quantity available for all products sold online in this category?" : "Désirez-vous masquer la quantité disponible pour tous les produits vendus en ligne de cette catégorie?";
            }				

			if (MessageBox.Show(mess, "Attention",
									 MessageBoxButtons.YesNo).Equals(DialogResult.No))
			{
				qitmEnregistrer.Enabled = true;
				isModify = true;
				return;
			}

			Singleton.GetInstance.GetDatabase.GetProduit.SetAfficherQuantiteParCategorie(categorieEnCours.IdCategorie, chkAffQteDispoEnLigne.Checked);
			Enregistrer();
		}

		/// <summary>
		/// Same pattern for the delivery detail. The selected value is converted to an int before
		/// it is written to every online product of the category.
		/// </summary>
		private void cmbDetailLivraison_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (categorieEnCours == null)
				return;

			if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParCategorie(categorieEnCours.IdCategorie))
				return;

            string mess = Langue.IsAnglais() ? "Would you like to change the shipping details with the one selected for all products sold online in this category?" : "Désirez-vous modifier le détail de livraison avec celui sélectionné pour tous les produits vendus en ligne de cette catégorie?";

			if (MessageBox.Show(mess, "Attention",
									 MessageBoxButtons.YesNo).Equals(DialogResult.No))
			{
				qitmEnregistrer.Enabled = true;
				isModify = true;
				return;
			}

			Singleton.GetInstance.GetDatabase.GetProduit.SetDelaiLivraisonAvecQteParCategorie(categorieEnCours.IdCategorie, Convert.ToInt32(cmbDetailLivraison.SelectedValue));
			Enregistrer();
		}

		/// <summary>
		/// Return is marked handled in KeyDown. The same handling is repeated for the four SEO
		/// description boxes: French and English, category and product.
		/// </summary>
		private void txtSEOCategorieDescriptionFrancais_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				e.Handled = true;
		}

		private void txtSEOProduitDescriptionFrancais_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				e.Handled = true;
		}

		private void txtSEODescriptionCategorieAnglais_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				e.Handled = true;
		}

		private void txtSEODescirptionProduitAnglais_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				e.Handled = true;
		}

		/// <summary>
		/// This button and its English counterpart open the same modal help dialog.
		/// </summary>
		private void btnSeoHelp_Click(object sender, EventArgs e)
		{
			frmCategorieSEOHelp _frm = new frmCategorieSEOHelp();
			_frm.ShowDialog();
		}

		private void btnSEOHelpAn_Click(object sender, EventArgs e)
		{
			frmCategorieSEOHelp _frm = new frmCategorieSEOHelp();
			_frm.ShowDialog();
		}

		/// <summary>
		/// A service category clears and locks the installation, discount, transport and
		/// shipped-order options. Unchecking re-enables them but does not restore their earlier
		/// checks, and isModify is set either way.
		/// </summary>
		private void chkEstService_CheckedChanged(object sender, EventArgs e)
		{
			if (chkEstService.Checked)
			{
				chkInstallation.Checked = false;
				chkInstallation.Enabled = false;

				chkEscompte.Checked = false;
				chkEscompte.Enabled = false;

				chkTransport.Checked = false;
				chkTransport.Enabled = false;

				chkProduitCommandeExpedie.Checked = false;
				chkProduitCommandeExpedie.Enabled =false;
			}
			else
			{
				chkInstallation.Enabled = true;
				chkEscompte.Enabled = true;
				chkTransport.Enabled = true;
				chkProduitCommandeExpedie.Enabled = true;
			}
			isModify = true;
		}

		/// <summary>
		/// The sales account must be on the credit side, so actif and depenses accounts are
		/// rejected with a message and the field is cleared. A found account rewrites the field to
		/// its stored number and shows its description. An unknown number is highlighted and
		/// selected.
		/// </summary>
		private void txtGLVente_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtGLVente.Modified == false)
				return;

			// Empty text clears the description and returns before Modified is reset, unlike the
			// other paths, which all end at the reset below.
			if (string.IsNullOrWhiteSpace(txtGLVente.Text))
			{
				lblDescripGLVente.ResetText();
				return;
			}

			CompteGL s_CompteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtGLVente.Text.Trim());
			if (s_CompteGL != null)
			{
				if (s_CompteGL.CategorieDuCompte == CompteGL.Categorie.actif || s_CompteGL.CategorieDuCompte == CompteGL.Categorie.depenses)
				{
                    string mess;

                    if (Langue.IsAnglais())
                    {
                        mess = $"Your account must be associated with a credit category. Only categories {CompteGL.CategorieToString(CompteGL.Categorie.passif, false)}, {CompteGL.CategorieToString(CompteGL.Categorie.capitaux, false)} and {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)} are accepted. We strongly suggest a {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)} type account.";
                    }
                    else
                    {
                        mess = $"Votre compte doit être associée à une catégorie créditrice. Seulement les catégories {CompteGL.CategorieToString(CompteGL.Categorie.passif, false)}, {CompteGL.CategorieToString(CompteGL.Categorie.capitaux, false)} et {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)} sont acceptés. Nous vous suggérons fortement un compte de type {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)}.";
                    }

					MessageBox.Show(mess, "Attention");
					txtGLVente.ResetText();
					lblDescripGLVente.ResetText();
					txtGLVente.Focus();
				}
				else
				{
					txtGLVente.Text = s_CompteGL.Numero;
					lblDescripGLVente.Text = s_CompteGL.Description;
				}
			}
			else
			{
				txtGLVente.BackColor = Util.GetCouleurTextbox;
				txtGLVente.Focus();
				txtGLVente.SelectAll();
				lblDescripGLVente.ResetText();
			}

			txtGLVente.Modified = false;
		}

		/// <summary>
		/// The account picked in the search dialog is fed through the sales validation by setting
		/// Modified and calling the handler directly. Closing the dialog without a selection leaves
		/// the field unchanged.
		/// </summary>
		private void btnRechercherGLVente_Click(object sender, EventArgs e)
		{
			frmRechercheCompteGL frm = new frmRechercheCompteGL();
			frm.ShowDialog();
			if (frm.CompteSelectionne == null)
				return;

			txtGLVente.Text = frm.CompteSelectionne.Numero;
			txtGLVente.Modified = true;
			txtGLVente_Validating(null, null);
		}

		/// <summary>
		/// Mirrors the sales account check with the opposite rule: only actif and depenses accounts
		/// are accepted for purchases.
		/// </summary>
		private void txtGLAchat_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtGLAchat.Modified == false)
				return;

			if (string.IsNullOrWhiteSpace(txtGLAchat.Text))
			{
				lblDescripGLAchat.ResetText();
				return;
			}

			CompteGL s_CompteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtGLAchat.Text.Trim());
			if (s_CompteGL != null)
			{
				if (s_CompteGL.CategorieDuCompte != CompteGL.Categorie.actif && s_CompteGL.CategorieDuCompte != CompteGL.Categorie.depenses)
				{
                    string mess;
                    
                    if(Langue.IsAnglais())
                    {
                        mess = $"Your account must be associated with a debit category. Only categories {CompteGL.CategorieToString(CompteGL.Categorie.actif, false)} and {CompteGL.CategorieToString(CompteGL.Categorie.depenses, false)} are accepted. We suggest a {CompteGL.CategorieToString(CompteGL.Categorie.depenses, false)} type account.";
                    }
                    else
                    {
                        mess = $"Votre compte doit être associée à une catégorie débitrice. Seulement les catégories {CompteGL.CategorieToString(CompteGL.Categorie.actif, false)} et {CompteGL.CategorieToString(CompteGL.Categorie.depenses, false)} sont acceptés. Nous vous suggérons un compte de type {CompteGL.CategorieToString(CompteGL.Categorie.depenses, false)}.";
                    }

					MessageBox.Show(mess, "Attention");
					txtGLAchat.ResetText();
					lblDescripGLAchat.ResetText();
					txtGLAchat.Focus();
				}
				else
				{
					txtGLAchat.Text = s_CompteGL.Numero;
					lblDescripGLAchat.Text = s_CompteGL.Description;
				}
			}
			else
			{
				txtGLAchat.BackColor = Util.GetCouleurTextbox;
				txtGLAchat.Focus();
				txtGLAchat.SelectAll();
				lblDescripGLAchat.ResetText();
			}
			txtGLAchat.Modified = false;
		}

		private void btnRechercherGLAchat_Click(object sender, EventArgs e)
		{
			frmRechercheCompteGL frm = new frmRechercheCompteGL();
			frm.ShowDialog();
			if (frm.CompteSelectionne == null)
				return;

			txtGLAchat.Text = frm.CompteSelectionne.Numero;
			txtGLAchat.Modified = true;
			txtGLAchat_Validating(null, null);
		}

		/// <summary>
		/// Any edit removes the highlight colour set by the change-code or delete command.
		/// </summary>
		private void txtCode_TextChanged(object sender, EventArgs e)
		{
			txtCode.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// An empty code is highlighted. Otherwise the category is looked up, and a message is
		/// shown when it is not found. The change dialog then opens with the looked-up category,
		/// and the screen is cleared when the dialog's Code differs from the code in the field.
		/// </summary>
		private void qitmChangerCode_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Categories categorie = null;
			if (string.IsNullOrWhiteSpace(txtCode.Text))
			{
				txtCode.BackColor = Util.GetCouleurTextbox;
				txtCode.Focus();
			}
			else
			{
				categorie = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(txtCode.Text.Trim());
                if (categorie == null)
                {
                    string m = Langue.IsAnglais() ? "This category does not exist" : "Cette catégorie n'existe pas";
                    MessageBox.Show(m, "Attention");
				}

				frmChangerCodeProduit frm = new frmChangerCodeProduit(categorie);
				frm.ShowDialog();

				if (frm.Code != txtCode.Text.Trim())
				{
					ViderEcran(string.Empty);
				}
			}
		}

		/// <summary>
		/// Deletion requires an existing category that EstUtilise reports as unused, plus a Yes to
		/// the confirmation. Any refusal returns before Delete, and a deletion clears the screen.
		/// </summary>
		private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Categories categorie = null;
			if (string.IsNullOrWhiteSpace(txtCode.Text))
			{
				txtCode.BackColor = Util.GetCouleurTextbox;
				txtCode.Focus();
			}
			else
			{
				categorie = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(txtCode.Text.Trim());
				if (categorie == null)
				{
                    string mess = Langue.IsAnglais() ? "This category does not exist" : "Cette catégorie n'existe pas";
					MessageBox.Show(mess, "Attention");
					return;
				}

				if (categorie.EstUtilise())
				{
                    string mess = Langue.IsAnglais() ? "You can not delete this category because it is used" : "Vous ne pouvez pas supprimer cette catégorie puisqu'elle est utilisée";
                    MessageBox.Show(mess, "Attention");
					return;
				}
                else
                {
                    string mess = Langue.IsAnglais() ? "Do you want to delete this category?" : "Désirez-vous supprimer cette catégorie?";
                    if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                }

				categorie.Delete();
				ViderEcran(string.Empty);
			}
		}

		/// <summary>
		/// The chosen category's code goes through txtCode_Validating with Modified set, so it is
		/// loaded exactly as a typed code would be.
		/// </summary>
		private void btnRechercherCategorie_Click(object sender, EventArgs e)
		{
			frmRechercheCategories frm = new frmRechercheCategories(false, false);
			frm.ShowDialog();
			if (frm.CategorieSelectionnee == null)
				return;

			txtCode.Text = frm.CategorieSelectionnee.Code;
			txtCode.Modified = true;
			txtCode_Validating(null, null);
		}

		/// <summary>
		/// This button and btnSEOProduitHelpAn_Click show the same bilingual explanation of the
		/// product SEO template.
		/// </summary>
		private void btnSEOProduitHelp_Click(object sender, EventArgs e)
		{
            string mess;
            if (Langue.IsAnglais())
            {
                mess = @"SEO - Product allows you to write a template that will be applied to all your products sold online. This allows you not to be forced to always rewrite SEO for each product. You can add variables inside your SEO and when you configure your products, you just need to change the variable to the value that applies to that product.";
            }
            else
            {
                mess = @"Le SEO - Produit vous permet d'écrire un modèle qui sera appliqué à tous vos produits vendus en ligne. Cela vous permet de ne pas être obligé de toujours réécrire le SEO pour chaque produit. Vous pouvez ajouter des variables à l'intérieur de votre SEO et lorsque vous configurez vos produits, il vous suffit de changer la variable pour la valeur qui s'applique à ce produit.";
            }
			
			MessageBox.Show(mess, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnSEOProduitHelpAn_Click(object sender, EventArgs e)
		{
            string mess;
            if (Langue.IsAnglais())
            {
                mess = @"SEO - Product allows you to write a template that will be applied to all your products sold online. This allows you not to be forced to always rewrite SEO for each product. You can add variables inside your SEO and when you configure your products, you just need to change the variable to the value that applies to that product.";
            }
            else
            {
                mess = @"Le SEO - Produit vous permet d'écrire un modèle qui sera appliqué à tous vos produits vendus en ligne. Cela vous permet de ne pas être obligé de toujours réécrire le SEO pour chaque produit. Vous pouvez ajouter des variables à l'intérieur de votre SEO et lorsque vous configurez vos produits, il vous suffit de changer la variable pour la valeur qui s'applique à ce produit.";
            }

            MessageBox.Show(mess, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The two radios make markup and discounts exclusive in the inputs. Price-detail mode
		/// enables only the markup and clears both discounts, while cost mode clears the markup and
		/// enables the discounts.
		/// </summary>
		private void rdnDeterminerPrixDetail_CheckedChanged(object sender, EventArgs e)
		{
			if (rdnDeterminerPrixDetail.Checked)
			{
				txtMajCoutant.Enabled = true;
				txtEscomptePrix.Enabled = false;
				txtEscompteAdditionnel.Enabled = false;
				txtEscomptePrix.ResetText();
				txtEscompteAdditionnel.ResetText();
			}
		}

		private void rdnDeterminerCout_CheckedChanged(object sender, EventArgs e)
		{
			if (rdnDeterminerCout.Checked)
			{
				txtMajCoutant.Enabled = false;
				txtMajCoutant.ResetText();
				txtEscomptePrix.Enabled = true;
				txtEscompteAdditionnel.Enabled = true;
			}
		}

		/// <summary>
		/// Only digits and control keys such as Backspace get through. KeyPress does not filter
		/// pasted text.
		/// </summary>
		private void txtGroupeAcomba_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!Char.IsControl(e.KeyChar) && (!Char.IsDigit(e.KeyChar)))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// The French text is the default and is replaced when the interface is in English.
		/// </summary>
		private void btnInfoRegroupement_Click(object sender, EventArgs e)
		{
            string mess = "La catégorie sera utilisée par tous les marchands faisant partie du regroupement";
			if (Langue.IsAnglais()) mess = "The category will be used by all merchants belonging to the banner";
			MessageBox.Show(mess, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnInfoSiegeSocial_Click(object sender, EventArgs e)
		{
            string mess = "La catégorie sera utilisée uniquement par les employés du siège social";
			if (Langue.IsAnglais()) mess = "The category will be used only by headquarters employees";
			MessageBox.Show(mess, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Opens on a single right click with exactly one image selected. contextMenuStrip2 is
		/// shared, so the main-image delete item is hidden and the sub-category one is shown.
		/// </summary>
		private void lstViewImgEnLigneSousCat_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Clicks != 1 || e.Button != MouseButtons.Right)
				return;

			if (lstViewImgEnLigneSousCat.SelectedItems.Count != 1)
				return;

			mnuSupprimerPhoto.Visible = false;
			mnuSupprimerPhotoSousCat.Visible = true;
			contextMenuStrip2.Show(Cursor.Position);
		}

		/// <summary>
		/// After confirmation, the database image is deleted when the item's Tag holds its id. An
		/// item without a Tag is only removed from the list.
		/// </summary>
		private void mnuSupprimerPhotoSousCat_Click(object sender, EventArgs e)
		{
            string mess = Langue.IsAnglais() ? "Do you want to delete this photo?" : "Désirez-vous supprimer cette photo?";
            if (MessageBox.Show(mess, "Attention",
									 MessageBoxButtons.YesNo).Equals(DialogResult.No))
				return;

			var _itemImage = lstViewImgEnLigneSousCat.SelectedItems[0];
			if (_itemImage.Tag != null)
				Singleton.GetInstance.GetDatabase.GetImage.SupprimerImage(Convert.ToInt32(_itemImage.Tag));

			lstViewImgEnLigneSousCat.Items.Remove(_itemImage);
		}

		private void btnSEOHelpSousCat_Click(object sender, EventArgs e)
		{
			frmCategorieSEOHelp _frm = new frmCategorieSEOHelp();
			_frm.ShowDialog();
		}

		private void btnSEOHelp2SousCat_Click(object sender, EventArgs e)
		{
            string mess;
            if (Langue.IsAnglais())
            {
                mess = @"SEO - Product allows you to write a template that will be applied to all your products sold online. This allows you not to be forced to always rewrite SEO for each product. You can add variables inside your SEO and when you configure your products, you just need to change the variable to the value that applies to that product.";
            }
            else
            {
                mess = @"Le SEO - Produit vous permet d'écrire un modèle qui sera appliqué à tous vos produits vendus en ligne. Cela vous permet de ne pas être obligé de toujours réécrire le SEO pour chaque produit. Vous pouvez ajouter des variables à l'intérieur de votre SEO et lorsque vous configurez vos produits, il vous suffit de changer la variable pour la valeur qui s'applique à ce produit.";
            }

            MessageBox.Show(mess, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void qitmEnregistrerSousCat_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			// The sub-category screen is only cleared when saving succeeds, like the clear command
			// below.
			if (EnregistrerSousCategorie() == false)
				return;
			ViderEcranSousCategorie();
		}

		/// <summary>
		/// With pending sub-category changes, a Yes saves first, and a failed save stops the clear.
		/// A No clears the screen and discards the changes.
		/// </summary>
		private void qitmViderEcranSousCat_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			if(isModifySousCat)
			{
                string mess;
                if (Langue.IsAnglais())
                {
                    mess = $"Some changes have been made to the current sub-category (# {(Langue.IsAnglais() ? txtDescriptionAnglaisSousCat.Text : txtDescriptionSousCat.Text)}). Do you want to save?";
                }
                else
                {
                    mess = $"Certaines modifications ont été apporté à la sous-catégorie en cours (# {(Langue.IsAnglais() ? txtDescriptionAnglaisSousCat.Text : txtDescriptionSousCat.Text)}). Désirez-vous enregistrer?";
                }

                if (MessageBox.Show(mess, "Attention",
										 MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					if (EnregistrerSousCategorie() == false)
						return;
				}
			}
			ViderEcranSousCategorie();
		}
	}
}
