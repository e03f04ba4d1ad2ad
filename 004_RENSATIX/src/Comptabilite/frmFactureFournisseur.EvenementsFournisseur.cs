/*
 * Event handlers for a supplier-invoice form. They check what the user typed for the supplier, the
 * pay-to supplier, the purchase account, the purchase order and the invoice number against the
 * database, then copy that record's defaults into the other fields. Each search button sets the
 * text box, sets its Modified flag to true and calls the matching Validating handler directly with
 * null arguments, so typing and searching follow the same path. The handlers share several pieces
 * of state: Modified flags that gate each lookup, isModify with qitmEnregistrer for unsaved
 * changes, factureEnCours (null means a new invoice, so defaults may be applied), typeFacture, and
 * lstDetails for the reception lines of an order. Supplier validation can fill the pay-to box and
 * the purchase account, and validating those in turn sets the currency, tax group, return-fee
 * state and account.
 */
using Dapper;
using Microsoft.Identity.Client;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
		/// <summary>
		/// Runs both as a real Validating event and as a direct call with null sender and e. The
		/// body never reads e, so the null calls are harmless.
		/// </summary>
		private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            // Callers set Modified to true before calling, so a lookup happens only after an edit.
            // Leaving the box without typing does nothing.
            if (!txtFournisseur.Modified) return;
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                this.DiscountLabelState(false);
                lblFournisseur.ResetText();
            }
            else
            {
                // The trimmed text is looked up as a supplier number. A null result means no such
                // supplier, which is handled in the final else branch.
                Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                if (f != null)
                {
                    // An inactive supplier is refused: the name is cleared, the box is highlighted
                    // and reselected, and Modified is reset so that leaving again without typing
                    // does not repeat the message.
                    if (!f.Actif)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "This supplier is inactive" : "Ce fournisseur est inactif", "Attention");
                        lblFournisseur.ResetText();
                        txtFournisseur.BackColor = Util.GetCouleurTextbox;
                        txtFournisseur.Focus();
                        txtFournisseur.SelectAll();
                        this.DiscountLabelState(false);
                        txtFournisseur.Modified = false;
                        return;
                    }
                    else if (f.TypeFournisseur == Fournisseur.Type.employe)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "You cannot select a supplier of type \"Employee\" because this window is only for merchandise purchasing suppliers and service providers. If you wish to save the hours of your employees, go to the \"Allocate hours\" window of the supplier menu." : "Vous ne pouvez pas sélectionner un fournisseur de type « Employé » car cette facturation s'adresse seulement aux fournisseurs d'achat de marchandise et fournisseurs de service. Si vous désirez comptabiliser les heures de vos employés, dirigez-vous vers la fenêtre « Octroie des heures » du menu fournisseur.", "Attention");
                        lblFournisseur.ResetText();
                        txtFournisseur.BackColor = Util.GetCouleurTextbox;
                        txtFournisseur.Focus();
                        txtFournisseur.SelectAll();
                        this.DiscountLabelState(false);
                        txtFournisseur.Modified = false;
                        return;
                    }
                    // The box is rewritten with the stored number, which drops the spaces the
                    // lookup trimmed away.
                    txtFournisseur.Text = f.Numero;
                    lblFournisseur.Text = f.Nom;
                    //Afficher la note inscrite dans le payable du fournisseur
                    string noteFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetNoteALaFacturation(f.IdFournisseur);
                    // The supplier's billing note is shown only when it is not blank.
                    if (!string.IsNullOrWhiteSpace(noteFournisseur))
                    {
                        string caption = "Note fournisseur";
                        if (Langue.IsAnglais()) caption = "Supplier note";
                        MessageBox.Show(noteFournisseur, caption);
                    }
                    // Defaults are copied from the supplier only when AfficherFacture returns
                    // false. When it returns true, the fields are left as that call set them.
                    if (!this.AfficherFacture())
                    {
                        // A null factureEnCours means no existing invoice is open. Only then are
                        // the supplier's tax group, discount, payment terms and purchase account
                        // applied, so they never overwrite a loaded invoice.
                        if (factureEnCours == null)
                        {
                            if (f.IdTaxeGroupe.HasValue) cmbGroupeTaxe.SelectedValue = f.IdTaxeGroupe.Value;
                            // The discount label is switched on only for a positive rate. A rate
                            // of zero or null leaves it in whatever state it was in before.
                            if (f.Escompte.HasValue && f.Escompte.Value > 0) this.DiscountLabelState(true, f.Escompte);
                            // Non-credit invoice types always take the supplier's payment terms.
                            // Credit notes take them only when the accounting parameter
                            // PrendreTermePmtPourCreditFournisseur is set.
                            if (f.IdTermePaiement.HasValue && typeFacture != Fournisseur.FactureFournisseur.Type.credit)
                            {
                                cmbTermePaiement.SelectedValue = f.IdTermePaiement;
                            }
                            else if (f.IdTermePaiement.HasValue && typeFacture == Fournisseur.FactureFournisseur.Type.credit)
                            {
                                RENSATIX.Entites.Parametre.Comptabilite parametreCompta = new RENSATIX.Entites.Parametre.Comptabilite();
                                if (parametreCompta.PrendreTermePmtPourCreditFournisseur) cmbTermePaiement.SelectedValue = f.IdTermePaiement;
                            }
                            if (f.IdCompteAchat.HasValue)
                            {
                                CompteGL c = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(f.IdCompteAchat.Value);
                                if (c != null)
                                {
                                    // The account number is placed in the box and validated as if
                                    // the user had typed it. That validation turns the number into
                                    // the description and stores the account id in Tag.
                                    txtCompteAchat.Text = c.Numero;
                                    txtCompteAchat.Modified = true;
                                    txtCompteAchat_Validating(null, null);
                                }
                            }
                        }
                        // The pay-to box is filled only when it is empty, so a pay-to supplier
                        // already entered is kept.
                        if (string.IsNullOrWhiteSpace(txtPayeA.Text))
                        {
                            // A positive IdPayeA points to another supplier to be paid instead.
                            // Without one, the invoice supplier pays itself and its own number is
                            // used.
                            if (f.IdPayeA.HasValue && f.IdPayeA.Value > 0)
                            {
                                Fournisseur payeA = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(f.IdPayeA.Value, false);
                                if (payeA != null)
                                {
                                    txtPayeA.Text = payeA.Numero;
                                    txtPayeA.Modified = true;
                                    this.txtPayeA_Validating(null, null);
                                }
                            }
                            else
                            {
                                txtPayeA.Text = f.Numero;
                                txtPayeA.Modified = true;
                                this.txtPayeA_Validating(null, null);
                            }
                        }
                    }
                    // For registration-type invoices the column layout is reapplied after each
                    // supplier lookup, whether or not the supplier was accepted.
                    if (this.typeFacture == Fournisseur.FactureFournisseur.Type.inscription) this.ColumnVisibleState(null, false, Fournisseur.FactureFournisseur.Type.inscription);
                }
                else
                {
                    // Unknown supplier number: the name is cleared and the box is highlighted. The
                    // highlight is reset by txtFournisseur_TextChanged once the user types.
                    lblFournisseur.ResetText();
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                    this.DiscountLabelState(false);
                }
                // Reached after a successful lookup or an unknown number. The two refusal branches
                // reset Modified themselves before returning.
                txtFournisseur.Modified = false;
            }
        }
        /// <summary>
        /// Opens the supplier search. Closing it without a choice leaves the form unchanged. A
        /// choice goes through the same validation as typed input.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne == null) return;
            txtFournisseur.Text = frm.FournisseurSelectionne.Numero;
            txtFournisseur.Modified = true;
            this.txtFournisseur_Validating(null, null);
        }

        /// <summary>
        /// Validates the pay-to supplier. Unlike the supplier handler, its refusal branches do not
        /// return early, so every non-empty path ends by resetting Modified.
        /// </summary>
        private void txtPayeA_Validating(object sender, CancelEventArgs e)
        {
            if (!txtPayeA.Modified) return;
            if (string.IsNullOrWhiteSpace(txtPayeA.Text))
            {
                lblPayeA.ResetText();
            }
            else
            {
                Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtPayeA.Text.Trim());
                if (f != null)
                {
                    if (!f.Actif)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "This supplier is inactive" : "Ce fournisseur est inactif", "Attention");
                        lblPayeA.ResetText();
                        txtPayeA.BackColor = Util.GetCouleurTextbox;
                        txtPayeA.Focus();
                        txtPayeA.SelectAll();
                    }
                    else if (f.TypeFournisseur == Fournisseur.Type.employe)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "You cannot select a supplier of type \"Employee\" because this window is only for merchandise purchasing suppliers and service providers. If you wish to save the hours of your employees, go to the \"Installations management\" window of the supplier menu." : "Vous ne pouvez pas sélectionner un fournisseur de type « Employé » car cette facturation s'adresse seulement aux fournisseurs d'achat de marchandise et fournisseurs de service. Si vous désirez comptabiliser les heures de vos employés, dirigez-vous vers la fenêtre « Gestion des installations » du menu fournisseur.", "Attention");
                        lblPayeA.ResetText();
                        txtPayeA.BackColor = Util.GetCouleurTextbox;
                        txtPayeA.Focus();
                        txtPayeA.SelectAll();
                    }
                    else
                    {
                        // An accepted pay-to supplier sets the currency, the tax group and the
                        // return-fee state, but only on a new invoice (factureEnCours null). This
                        // can override the tax group chosen from the invoice supplier.
                        txtPayeA.Text = f.Numero;
                        lblPayeA.Text = f.Nom;
                        if (factureEnCours == null)
                        {
                            cmbDevise.SelectedValue = f.IdDevise;
                            if (f.IdTaxeGroupe.HasValue) cmbGroupeTaxe.SelectedValue = f.IdTaxeGroupe;
                            // The pay-to supplier's payable decides whether a return fee can be
                            // entered. A return-fee account id above zero enables the field and
                            // hides the warning label; otherwise the field is disabled and the
                            // label is shown.
                            Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(f.IdPayable);
                            if (payable.IdCompteFraisRetour > 0)
                            {
                                // Registration-type invoices never get the field enabled here,
                                // even when the account exists.
                                if (typeFacture != Fournisseur.FactureFournisseur.Type.inscription) txtFraisRetour.Enabled = true;
                                lblMsgFraisRetour.Visible = false;
                            }
                            else
                            {
                                txtFraisRetour.Enabled = false;
                                lblMsgFraisRetour.Visible = true;
                            }
                            // Registration-type invoices also get the pay-to supplier's payable
                            // account through AjouterComptePayable.
                            if (typeFacture == Fournisseur.FactureFournisseur.Type.inscription) AjouterComptePayable(payable);
                        }
                    }
                }
                else
                {
                    lblPayeA.ResetText();
                    txtPayeA.BackColor = Util.GetCouleurTextbox;
                    txtPayeA.Focus();
                    txtPayeA.SelectAll();
                }
                txtPayeA.Modified = false;
            }
        }

        private void btnRechercherPayeA_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne == null) return;
            txtPayeA.Text = frm.FournisseurSelectionne.Numero;
            txtPayeA.Modified = true;
            this.txtPayeA_Validating(null, null);
        }
        /// <summary>
        /// A SelectedIndex of -1 means nothing is selected, so the description is cleared and
        /// nothing is marked as changed.
        /// </summary>
        private void cmbTermePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbTermePaiement.SelectedIndex > -1)) { lblTermePaiement.ResetText(); return; }
            lblTermePaiement.Text = ((TermePaiement)cmbTermePaiement.SelectedItem).Description;
            // Any selection marks the invoice as modified and enables saving. Setting
            // SelectedValue in code raises this event when the index changes, which is why loading
            // an order resets isModify afterwards.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Resolves a purchase account number. After success, Text holds the account description
        /// and Tag holds IdCompteGL. A null Tag means no usable account.
        /// </summary>
        private void txtCompteAchat_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCompteAchat.Modified) return;
            if (string.IsNullOrWhiteSpace(txtCompteAchat.Text))
            {
                txtCompteAchat.Tag = null;
            }
            else
            {
                CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteAchat.Text.Trim());
                // An inactive account is refused and the box is cleared along with its Tag.
                if (compte != null && !compte.Actif)
                {
                    MessageBox.Show(Langue.IsAnglais() ? "This general ledger account is inactive. You cannot use it." : "Ce compte de grand livre est inactif. Vous ne pouvez pas l'utiliser.", "Attention");
                    txtCompteAchat.ResetText();
                    txtCompteAchat.Tag = null;
                    txtCompteAchat.Focus();
                }
                else if (compte != null)
                {
                    //Vérifier que le compte n'est pas qui est en réalité lié dans les payables
                    Fournisseur fourn = null;
                    // The control account comes from the payable of the current supplier. When
                    // there is no supplier, it comes from the default payable in the accounting
                    // parameters.
                    if (!string.IsNullOrWhiteSpace(txtFournisseur.Text)) fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                    Payable pay = null;
                    if (fourn != null) pay = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fourn.IdPayable);
                    else
                    {
                        RENSATIX.Entites.Parametre.Comptabilite pc = new RENSATIX.Entites.Parametre.Comptabilite();
                        pay = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(pc.IdPayableDefaut);
                    }
                    // The expense may not be posted to that payable's accounts-payable account.
                    // For example, if IdCompteAPayer is 57 and the chosen account's IdCompteGL is
                    // 57, the account is refused and cleared.
                    if (pay != null && pay.IdCompteAPayer == compte.IdCompteGL)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "You cannot post the expense to your control account" : "Vous ne pouvez pas comptabiliser la dépense dans votre compte de contrôle", "Attention");
                        txtCompteAchat.ResetText();
                        txtCompteAchat.Tag = null;
                        txtCompteAchat.Focus();
                        return;
                    }
                    // The text changes from the number to the description. Code that needs the
                    // account must therefore read Tag, not Text.
                    txtCompteAchat.Text = compte.Description;
                    txtCompteAchat.Tag = compte.IdCompteGL;
                    // An account outside the expense category is still accepted, but the user is
                    // warned that it will be debited (invoice) or credited (credit note). Other
                    // invoice types get no warning.
                    if (compte.CategorieDuCompte != CompteGL.Categorie.depenses && typeFacture == Fournisseur.FactureFournisseur.Type.facture)
                    {
                        MessageBox.Show(string.Format(Langue.IsAnglais() ? "*** Warning, your purchase account ({0}) will be debited" : "*** Attention, votre compte d'achat ({0}) sera débité", CompteGL.CategorieToString(compte.CategorieDuCompte)), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (compte.CategorieDuCompte != CompteGL.Categorie.depenses && typeFacture == Fournisseur.FactureFournisseur.Type.credit)
                    {
                        MessageBox.Show(string.Format(Langue.IsAnglais() ? "*** Warning, your purchase account ({0}) will be credited" : "*** Attention, votre compte d'achat ({0}) sera crédité", CompteGL.CategorieToString(compte.CategorieDuCompte)), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Unknown account number: the box is highlighted and selected, and Tag is
                    // cleared so a stale id cannot remain.
                    txtCompteAchat.BackColor = Util.GetCouleurTextbox;
                    txtCompteAchat.Focus();
                    txtCompteAchat.SelectAll();
                    txtCompteAchat.Tag = null;
                }
                txtCompteAchat.Modified = false;
            }
        }

        /// <summary>
        /// Account search. The selected number goes through txtCompteAchat_Validating, so the
        /// inactive and control-account checks still apply.
        /// </summary>
        private void btnRechercherCompteAchat_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL frm = new frmRechercheCompteGL(null, true);
            frm.ShowDialog();
            if (frm.CompteSelectionne == null) return;
            txtCompteAchat.Text = frm.CompteSelectionne.Numero;
            txtCompteAchat.Modified = true;
            this.txtCompteAchat_Validating(null, null);
        }

        /// <summary>
        /// If there are unsaved changes, the user is asked to save first. If they answer yes and
        /// the save fails, the screen is kept. If they answer no, the changes are dropped when the
        /// screen is cleared.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            //Cette procédure sert à effacer l'écran pour une nouvelle entrée
            if (isModify)
            {
                if (MessageBox.Show(string.Format(Langue.IsAnglais() ? "Some changes have been made to the current invoice (# {0}). Do you want to save?" : "Certaines modifications ont été apporté à la facture en cours (# {0}). Désirez-vous enregistrer?", factureEnCours != null ? factureEnCours.Numero : txtFacture.Text.Trim()), "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }

            ViderEcran(string.Empty, string.Empty, string.Empty, false, true);
            txtCommande.Focus();
        }

        /// <summary>
        /// Resets the tax labels, then fills them from the selected group. Index 0 is not looked
        /// up, so both labels stay blank for it.
        /// </summary>
        private void cmbGroupeTaxe_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbGroupeTaxe.BackColor = SystemColors.Window;
            lblTaxe1.ResetText();
            lblTaxe2.ResetText();
            if (cmbGroupeTaxe.SelectedIndex > 0)
            {
                Taxe.Groupe g = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Convert.ToInt32(cmbGroupeTaxe.SelectedValue));
                // Only taxes with Ordre 1 or 2 have a label. Taxes with any other order are
                // ignored here.
                foreach (Taxe t in g.LstTaxes)
                {
                    if (t.Ordre == 1) lblTaxe1.Text = t.Abreviation;
                    else if (t.Ordre == 2) lblTaxe2.Text = t.Abreviation;
                }
            }
            // Totals are recalculated, and the invoice is marked as modified after every group
            // change, including changes made in code.
            CalculerTotaux(true, true);
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Applies the supplier's discount rate to the subtotal. Nothing happens when there is no
        /// supplier, the supplier is not found, or the rate is missing or not positive.
        /// </summary>
        private void lblEscompte_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text)) return;
            Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (f == null) return;
            if (!f.Escompte.HasValue || f.Escompte.Value <= 0) return;
            // The rate is used as a fraction. For example, a subtotal of 200.00 with an Escompte
            // of 0.02 gives 4.00, which is then formatted as currency in the current culture.
            decimal escompte = Methodes.champDecimal(txtSousTotal.Text.Trim()) * f.Escompte.Value;
            txtEscompte.Text = escompte.ToString("C");
            CalculerTotaux(true, true);
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Activations that only expand the menu item are ignored, so the save runs only on a
            // real click.
            if (e.Expanded) return;
            if (this.Enregistrer()) txtCommande.Focus();
        }

        /// <summary>
        /// Runs before another invoice is loaded from the number typed. Unsaved changes are either
        /// saved or dropped by setting isModify to false.
        /// </summary>
        private void txtFacture_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFacture.Modified) return;
            if (isModify)
            {
                //Vider l'écran - Afficher la facture sélectionné
                if (MessageBox.Show(string.Format(Langue.IsAnglais() ? "Some changes have been made to the current invoice (# {0}). Do you want to save?" : "Certaines modifications ont été apporté à la facture en cours (# {0}). Désirez-vous enregistrer?", factureEnCours != null ? factureEnCours.Numero : txtFacture.Text.Trim()), "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // A failed save cancels validation, so focus stays in the box and the current
                    // invoice remains on screen.
                    if (!Enregistrer())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else isModify = false;
            }

            // The invoice is loaded whether or not it was saved. Modified is then reset so that
            // leaving the box again does not reload it.
            this.AfficherFacture();
            txtFacture.Modified = false;
        }

        /// <summary>
        /// Clears the highlight set by a failed lookup as soon as the text changes. The two
        /// handlers below do the same for their boxes.
        /// </summary>
        private void txtFacture_TextChanged(object sender, EventArgs e)
        {
            txtFacture.BackColor = SystemColors.Window;
        }

        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            txtFournisseur.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Loads the unpaid receptions of a purchase order into the detail list. An empty box is
        /// ignored and leaves Modified unchanged.
        /// </summary>
        private void txtCommande_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCommande.Modified) return;
            if (string.IsNullOrWhiteSpace(txtCommande.Text)) return;
            //Vérifier si on affiche les commandes d'achat ou de service dans la colonne unité de réception pour les coûts
            int unitesService = (this.lstDetails != null ? this.lstDetails.Count(d => d.Selectionner && d.TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service) : 0);
            ColumnVisibleState(Fournisseur.FactureFournisseur.Detail.TypeCommande.achat, unitesService > 0 ? true : false);
            int idFournisseurCommande = 0;
            // Unknown order: the box is highlighted and Modified stays true, so the next time the
            // user leaves the box the lookup runs again.
            CommandeFournisseur com = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(txtCommande.Text.Trim());
            if (com == null)
            {
                txtCommande.BackColor = Util.GetCouleurTextbox;
                txtCommande.Focus();
                txtCommande.SelectAll();
                return;
            }
            else
            {
                // The order's supplier id is passed to GetLstReceptionNonPaye. If the supplier is
                // not found, the id is 0.
                Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(com.Fournisseur);
                if (f != null) idFournisseurCommande = f.IdFournisseur;
                Fournisseur fournisseurCourant = null;
                if (!string.IsNullOrWhiteSpace(txtFournisseur.Text.Trim())) fournisseurCourant = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                // An order from a different supplier than the one already on the invoice is
                // refused and the box is cleared.
                if (fournisseurCourant != null && fournisseurCourant.Numero != com.Fournisseur)
                {
                    MessageBox.Show(Langue.IsAnglais() ? "The supplier of the selected purchase order does not match the invoice supplier" : "Le fournisseur de la commande sélectionnée ne correspond pas au fournisseur de la facture", "Attention");
                    txtCommande.ResetText();
                    return;
                }
                List<Fournisseur.FactureFournisseur.Detail> lstSelectionnes = null;
                // Lines the user has already selected are kept before lstDetails is replaced with
                // the new order's receptions.
                if (lstDetails != null && lstDetails.Count(dtl => dtl.Selectionner) > 0) lstSelectionnes = lstDetails.FindAll(dtl=>dtl.Selectionner);
                lstDetails = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstReceptionNonPaye(txtCommande.Text.Trim(), idFournisseurCommande);

                if (lstSelectionnes != null && lstSelectionnes.Count > 0)
                {
                    // Each kept line removes its twin from the new list, matched by reception id
                    // or order line id when that id is positive. Then all kept lines are appended.
                    // For example, a kept line with IdReceptionLoc 15 replaces the new line with
                    // 15, so the selections survive without duplicate lines.
                    lstSelectionnes.ForEach(dtl => lstDetails.RemoveAll(d => dtl.IdReceptionLoc > 0 && d.IdReceptionLoc == dtl.IdReceptionLoc || dtl.IdLigneCommande > 0 && d.IdLigneCommande == dtl.IdLigneCommande));
                    lstDetails.AddRange(lstSelectionnes);
                }

                // An empty list after the merge means there is nothing left to account for on this
                // order, so the box is cleared.
                if (lstDetails.Count <= 0)
                {
                    MessageBox.Show(Langue.IsAnglais() ? "There are no not accounted receptions for this order" : "Il n'y a aucunes réceptions non comptabilisées pour cette commande", "Attention");
                    txtCommande.ResetText();
                    txtCommande.Focus();
                }
                else
                {
                    // The grid is rebuilt with one empty row per detail. Rows.Add(count) only
                    // creates the rows and does not set their cells.
                    dgvDetail.Rows.Clear();
                    dgvDetail.Rows.Add(lstDetails.Count);
                    dgvDetail.ClearSelection();
                    // With no supplier yet, the order's supplier is entered and validated, which
                    // can apply that supplier's defaults.
                    if (fournisseurCourant == null)
                    {
                        txtFournisseur.Text = com.Fournisseur;
                        txtFournisseur.Modified = true;
                        this.txtFournisseur_Validating(null, null);
                    }
                    this.BasculerModeDetail(true);
                    //Remplir les autres informations
                    cmbDevise.SelectedValue = com.IdDevise;
                    // The comment is cut to at most 1000 characters. Math.Min keeps Substring in
                    // range for shorter comments.
                    txtCommentaire.Text = com.Commentaire.Substring(0, Math.Min(1000, com.Commentaire.Length));
                    lblNumero.Text = string.Format("{0} : {1}", Langue.IsAnglais() ? "Purchase order" : "Commande", com.NoCommande);
                    // Tag records that the loaded lines come from a purchase order.
                    lblNumero.Tag = Fournisseur.FactureFournisseur.Detail.TypeCommande.achat;
                    cmbSuccursale.SelectedValue = com.IdSuccursale;
                    // If the order's branch does not match any entry, SelectedValue can be null or
                    // 0, and Convert.ToInt32 gives 0 for both. The first branch is then selected.
                    if (Convert.ToInt32(cmbSuccursale.SelectedValue) == 0) cmbSuccursale.SelectedIndex = 0;
                    txtCommande.ResetText();
                    txtFacture.Focus();
                    txtCommande.Modified = false;
                    // Loading an order is not counted as an unsaved edit. This resets the isModify
                    // flag that the event handlers fired above may have set.
                    isModify = false;
                    qitmEnregistrer.Enabled = false;
                }
            }
        }

        private void txtCommande_TextChanged(object sender, EventArgs e)
        {
            txtCommande.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Closing with unsaved changes asks to save first. If the user answers yes and the save
        /// fails, the close is cancelled. If the user answers no, the form closes without saving.
        /// </summary>
        private void frmFactureFournisseur_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                if (MessageBox.Show(string.Format(Langue.IsAnglais() ? "Some changes have been made to the current invoice (# {0}). Do you want to save?" : "Certaines modifications ont été apporté à la facture en cours (# {0}). Désirez-vous enregistrer?", factureEnCours != null ? factureEnCours.Numero : txtFacture.Text.Trim()), "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) e.Cancel = true;
                }
            }
        }
    }
}
