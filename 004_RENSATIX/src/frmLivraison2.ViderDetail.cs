/*
 * Two handlers of the delivery form: a comment edit enables the save ribbon item, and the
 * clear-detail button empties the detail line fields. It then sets which controls are enabled
 * according to appelePar (delivery, store transfer, or new entry). Finally it restores the
 * quantity label's default look, refocuses the detail grid and calls DebloquerChampEntete.
 */
using RENSATIX.Entites;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using System;
using System.Drawing;

using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    /// <summary> Formulaire de gestion des livraisons </summary>
    public partial class frmLivraison2 : QRibbonForm
    {
        #region Événements / Déclencheur

        /// <summary>
        /// TextChanged also fires when the text is set from code, so any change, even one not typed
        /// by the user, enables saving.
        /// </summary>
        private void txtCommentaire_TextChanged(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
        }

        private void btnViderDetail_Click(object sender, EventArgs e)
        {
            lblLigne.ResetText();
            txtProduit.ResetText();
            lblDescription.ResetText();
            txtQuantite.ResetText();
            // An index of -1 leaves the combo with no selected item rather than the first one.
            cmbDe.SelectedIndex = -1;
            // Removing the data source empties the location list instead of keeping the previous
            // product's locations.
            cmbLocalisation.DataSource = null;

            if (appelePar == AppelePar.livraison)
            {
                qitmImporter.Enabled = true;
                cmbListeLivraison.Enabled = true;
                grpDetail.Enabled = false;
            }
            else if (appelePar == AppelePar.transfertBv)
            {
                qitmImporter.Enabled = true;
                cmbA.Enabled = false;
                cmbLocalisation.Enabled = false;
                txtQuantite.Enabled = false;
                btnViderDetail.Enabled = false;
                btnEnregistrerDetail.Enabled = false;
            }
            else // nouvelle saisie
            {
                cmbA.Enabled = false;
                cmbDe.Enabled = false;
                txtQuantite.Enabled = false;
                cmbLocalisation.Enabled = false;
                btnViderDetail.Enabled = false;
                btnEnregistrerDetail.Enabled = false;
                stockEnCours = null;
                produitEnCours = null;
                dgvInventaire.Rows.Clear();
                lblLargeur.ResetText();
                lblLibellePiedCarreTotal.ResetText();
                lblLongueur.ResetText();
                lblNbreUnite.ResetText();
                lblPiedCarreTotal.ResetText();
                txtProduit.Enabled = true;
                btnRechercherProduit.Enabled = true;
            }

            // Puts the quantity label back to system colour, default cursor and the font held in
            // fdefault.
            lblQte.ForeColor = SystemColors.ControlText;
            lblQte.Cursor = Cursors.Default;
            lblQte.Font = fdefault;
            cmbA.SelectedIndex = -1;
            dgvDetail.Enabled = true;
            dgvDetail.Focus();
            DebloquerChampEntete();
        }
        #endregion
    }
}
