/*
 * Handles the menu, search and field events of the inventory update form: saving, clearing,
 * switching the update type, loading an update by its number and refreshing the product grid by
 * category or supplier. The number and supplier boxes share one pattern. TextChanged sets Modified
 * and restores the normal background, and Validating returns early unless Modified is set, looks
 * the value up, clears Modified, then either refreshes the form or shows a message and recolours
 * the box. Search dialogs use the same path: they write the chosen value, set Modified and call
 * the Validating handler directly. inventaireEnCours holds the loaded update, or null.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Windows.Forms;
using DevExpress.XtraReports;
using System.Drawing;
using DevExpress.Utils.Menu;
using Newtonsoft.Json;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using DevExpress.XtraCharts;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : QRibbonForm
    {
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer();
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            ViderEcran();
        }

        private void cmbTypeUpdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // l'inventaire n'a pas encore été enregistré, donc juste changer le type d'update et appeler la fonction
            if (inventaireEnCours == null)
            {
                TypeUpdateChange();
                return;
            }

            // A value of -1 is rejected as an invalid type. Setting SelectedValue back raises this
            // handler again; that second pass matches the stored type at the equality check and
            // only refreshes.
            if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == -1)
            {
                string message = Langue.IsAnglais() ? "You must select a valid update type to change the current one" : "Vous devez sélectionner un type de mise à jour valide pour modifier le type actuel";
                MessageBox.Show(message, "Attention");
                cmbTypeUpdate.SelectedValue = ((int)inventaireEnCours.Type).ToString();
                return;
            }

            InventaireUpdate.TypeUpdate nouveauType = (InventaireUpdate.TypeUpdate)Convert.ToInt16(cmbTypeUpdate.SelectedValue);
            // Reselecting the current type, including the reset from the branches above and below,
            // only refreshes the display and keeps all changes.
            if (inventaireEnCours.Type == nouveauType)
            {
                TypeUpdateChange();
                return;
            }

            string message2 = Langue.IsAnglais() ? "Would you like to apply the new update type and delete all the changes in the current update? " : "Désirez-vous appliquer le nouveau type de mise à jour et annuler tous les changements dans la mise à jour actuelle? ";
            // Answering No reverts the combo to the stored type, so no data is touched.
            if (MessageBox.Show(message2, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                cmbTypeUpdate.SelectedValue = ((int)inventaireEnCours.Type).ToString();
                return;
            }

            // Promotion end dates are cleared when leaving the promotion type and set to now when
            // entering it. Promotion to promotion never gets here, because equal types return
            // early.
            if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.promotion)
            {
                inventaireEnCours.DateFinCoutantPromotion = null;
                inventaireEnCours.DateFinPromotion = null;
            }

            if (nouveauType == InventaireUpdate.TypeUpdate.promotion)
            {
                inventaireEnCours.DateFinCoutantPromotion = DateTime.Now;
                inventaireEnCours.DateFinPromotion = DateTime.Now;
            }

            inventaireEnCours.Type = nouveauType;
            inventaireEnCours.UpdateType();
            Cursor = Cursors.AppStarting;
            // suppression des produits modifiés dans la BD
            Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.SupprimerProduitModifies(inventaireEnCours.IdInventaireUpdate);
            Cursor = Cursors.Default;

            // on réaffiche la liste des produits modifiés car il n'y en a plus
            TypeUpdateChange();

            // remplir de nouveau les champs car le type d'update a changé
            bool isEnregistrerEnabled = qitmEnregistrer.Enabled;
            RemplirChamp();
            if (isEnregistrerEnabled) qitmEnregistrer.Enabled = isModify = true;
        }

        private void btnRechercherUpdateInventaire_Click(object sender, EventArgs e)
        {
            frmRechercheInventaireUpdate recherche = new frmRechercheInventaireUpdate();
            recherche.ShowDialog();
            if (recherche.inventaireSelectionne == null)
                return;

            txtNumero.Text = recherche.inventaireSelectionne.IdInventaireUpdate.ToString();
            // Setting Modified forces the lookup even when the same number was already shown; the
            // handler never reads its arguments, so passing nulls works.
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);

        }
        private void btnCollapsePanel_Click(object sender, EventArgs e)
        {
            panelControl1.Visible = false;
            btnExpandPanel.Visible = true;
        }
        private void btnExpandPanel_Click(object sender, EventArgs e)
        {
            panelControl1.Visible = true;
            btnExpandPanel.Visible = false;
        }

        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            // Any text change, including the programmatic one from the search dialog, flags the
            // form as modified.
            isModify = true;
            txtNumero.BackColor = System.Drawing.SystemColors.Window;
            txtNumero.Modified = true;
        }

        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Leaving the box without editing skips the lookup, so the loaded update is not
            // reloaded.
            if (!txtNumero.Modified) return;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                inventaireEnCours = null;
                txtNumero.Modified = false;
                ViderEcran();
                return;
            }

            int numero;
            // Text that does not parse as an int, such as "99999999999", gives null without a
            // database call and falls into the invalid-number branch.
            inventaireEnCours = int.TryParse(txtNumero.Text, out numero)
                ? Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getInventaireParIdInventaireUpdate(numero)
                : null;
            txtNumero.Modified = false;
            if (inventaireEnCours == null)
            {
                string message = Langue.IsAnglais() ? "The number entered is invalid" : "Le numéro entré n'est pas valide";
                MessageBox.Show(message, "Attention");
                txtNumero.Focus();
                txtNumero.BackColor = Util.GetCouleurTextbox;
                // With no update loaded, the actions that need one are disabled.
                qitmGenererDetaillant.Enabled = false;
                qitmAnnuler.Enabled = false;
                qitmExporter.Enabled = false;
                qitmMAJCatalogueFournisseur.Enabled = false;
            }
            else
                RemplirChamp();
        }

        private void txtNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace reach the box; every other key is
            // swallowed.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void cmbCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the category rebuilds the product grid.
            remplirTblProduit(false);

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur recherche = new frmRechercheFournisseur(false, false, false, false);
            recherche.ShowDialog();
            if (recherche.FournisseurSelectionne == null)
                return;

            txtFournisseur.Text = recherche.FournisseurSelectionne.Numero;
            txtFournisseur.Modified = true;
            // Uses the same forced validation as the update search above.
            txtFournisseur_Validating(null, null);
        }

        private void txtFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFournisseur.Modified)
                return;

            // An empty supplier number skips the lookup and rebuilds the grid directly.
            if(string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                txtFournisseur.Modified = false;
                remplirTblProduit(false);
                return;
            }

            // The number is trimmed before the lookup; the other arguments are fixed.
            Fournisseur fournisseur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim(), null, null, 0, null, null);
            if (fournisseur == null)
            {
                string message = Langue.IsAnglais() ? "The supplier number is invalid" : "Le numero du fournisseur entré est invalide";
                // Modified is cleared before the message, so leaving the box again without editing
                // does not repeat the error, while the warning colour stays until the next text
                // change.
                txtFournisseur.Modified = false;
                MessageBox.Show(message, "Attention");
                txtFournisseur.Focus();
                txtFournisseur.BackColor = Util.GetCouleurTextbox;
            }
            else
                remplirTblProduit(false);
        }

        private void txtCUP_TextChanged(object sender, EventArgs e)
        {
            // Only the Modified flag is set here; no Validating handler for this box appears in
            // this part of the class.
            txtCUP.Modified = true;
        }

        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            txtFournisseur.Modified = true;
            txtFournisseur.BackColor = System.Drawing.SystemColors.Window;
        }
    }
}
