/*
 * Validation and selection handlers for the reception form: the received quantity, the quantity to
 * place now, the destination branch and the unit cost. Both quantity handlers first find the
 * product, stock and category of the selected grid row, from the transfer detail when a transfer
 * is in progress or else from the order detail list. They then pass the typed value through
 * Methodes.AjusterQuantite. The received-quantity handler enables the placement fields that the
 * placement handler then limits, and changing the branch refills the location list that the
 * placement handler gives focus to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Winforms = System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmReception : QRibbonForm
    {
        private void txtQteRecu_Validating(object sender, CancelEventArgs e)
        {
            decimal quantite = Methodes.champDecimal(txtQteRecu.Text);
            decimal qteCommande = Methodes.champDecimal(lblQteCommande.Text);
            decimal qteRecu = Methodes.champDecimal(lblTotalRecu.Text);
            decimal qtePlace = Methodes.champDecimal(lblQtePlace.Text);

            // These stay null when no row is selected or neither a transfer nor an order is in
            // progress, and AjusterQuantite is then called with nulls.
            RENSATIX.Entites.Produit produit = null;
            RENSATIX.Entites.Stock stock = null;
            RENSATIX.Entites.Categories categorie = null;

            // on ajuste la quantité
            if (transfertEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                // Transfer branch: the first grid cell must hold a boxed int detail id, and
                // product and stock are both looked up through the detail's stock id.
                RENSATIX.Entites.Transfert.Detail detail = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.Idstock);
                produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(detail.Idstock);
                if (produit != null)
                    categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            }
            else if (commandeEnCours != null)
            {
                if (dgvItem.SelectedRows.Count > 0)
                {
                    // Order branch: details_commande is indexed by the grid's current row
                    // position, so the list must stay in the same order as the grid rows.
                    RENSATIX.Entites.DetailCommande detail = details_commande[dgvItem.CurrentRow.Index];
                    if (detail != null)
                    {
                        produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.idProduit);
                        stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.idStock);
                    }
                    if (produit != null)
                        categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                }
            }

            // The adjustment runs on a copy so the typed value survives and can be compared with
            // the adjusted one.
            decimal tempQuantite = quantite;
            Methodes.AjusterQuantite(produit, stock, categorie, ref tempQuantite, false);

            // The user is asked only when the adjustment changed the quantity; an unchanged value
            // goes straight on.
            if(tempQuantite != quantite)
            {
                string message = string.Empty;

                // The message is chosen first by the product's per-box or multiple-of control,
                // then by the category's per-piece rule; when none matches the message stays empty
                // and no dialog is shown.
                if (produit.ControleQuantite == RENSATIX.Entites.Produit.ControleDeLaQuantite.seVendALaBoite)
                {
                    if (Langue.IsAnglais())
                        message = "The quantity entered does not correspond to the calculation per box of the system. Do you want to continue the reception with the quantity entered?";
                    else
                        message = "La quantité saisie ne correspond pas au calcul par boîte du système. Désirez-vous continuer la réception avec la quantité saisie?";
                }
                else if (produit.ControleQuantite == RENSATIX.Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                {
                    if (Langue.IsAnglais())
                        message = "The quantity entered does not correspond to the calculation by multiples of the system. Do you want to continue the reception with the quantity entered?";
                    else
                        message = "La quantité saisie ne correspond pas au calcul par multiple du système. Désirez-vous continuer la réception avec la quantité saisie?";

                }
                else if (categorie.CalculQuantite == RENSATIX.Entites.Categories.CalculDeLaQuantite.ajusterAuMorceau)
                {
                    if (Langue.IsAnglais())
                        message = "The quantity entered does not correspond to the calculation per piece of the system. Do you want to continue the reception with the quantity entered?";
                    else
                        message = "La quantité saisie ne correspond pas au calcul par morceau du système. Désirez-vous continuer la réception avec la quantité saisie?";
                }

                // Answering No sets refreshDataSource, clears the detail fields and leaves before
                // any field is rewritten; Yes or no dialog keeps the typed quantity, not the
                // adjusted one.
                if (!string.IsNullOrWhiteSpace(message) && Winforms.MessageBox.Show(message, "Attention", Winforms.MessageBoxButtons.YesNo).Equals(Winforms.DialogResult.No))
                {
                    refreshDataSource = true;
                    cmdViderChampsDetails_Click(null, null);
                    return;
                }
            }

            // The received field is rewritten with the typed quantity, only reformatted, so the
            // adjusted value is never stored here.
            txtQteRecu.Text = Methodes.DecimalToString(quantite);

            // On calcule la quantite restante entre ce qui est saisie
            // et ce qui a deja ete placé
            txtQuantite.Text = Methodes.DecimalToString(quantite - qtePlace);
            // Example: received 10 and already placed 4 gives 6 to place, and the branch, location
            // and quantity fields are enabled; at 0 or below they are left in whatever state they
            // were.
            if (Methodes.champDouble(txtQuantite.Text) > 0)
            {
                cmboxLocalisation.Enabled = true;
                cmbSuccursale.Enabled = true;
                txtQuantite.Enabled = true;
            }
        }

        private void txtQuantite_Validating(object sender, CancelEventArgs e)
        {
            // Unlike the received quantity, the quantity to place is adjusted without asking the
            // user.
            decimal quantite = Methodes.champDecimal(txtQuantite.Text);

            RENSATIX.Entites.Produit produit = null;
            RENSATIX.Entites.Stock stock = null;
            RENSATIX.Entites.Categories categorie = null;
            RENSATIX.Entites.Transfert.Detail detailTransfert = null;

            if (transfertEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                detailTransfert = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detailTransfert.Idstock);
                produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(detailTransfert.Idstock);
                if (produit != null)
                    categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            }
            else if (commandeEnCours != null)
            {
                if (dgvItem.SelectedRows.Count > 0)
                {
                    RENSATIX.Entites.DetailCommande detail = details_commande[dgvItem.CurrentRow.Index];
                    if (detail != null)
                    {
                        produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.idProduit);
                        stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.idStock);
                    }
                    if (produit != null)
                        categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                }
            }

            Methodes.AjusterQuantite(produit, stock, categorie, ref quantite, false);

            txtQuantite.Text = Methodes.DecimalToString(quantite);

            // On reportionne quand même la quantité (au cas où ajusterQuantite a changé la quantité)
            if (Methodes.champDecimal(txtQuantite.Text) > Methodes.champDecimal(txtQteRecu.Text) - Methodes.champDecimal(lblQtePlace.Text))
                txtQuantite.Text = Methodes.DecimalToString(Methodes.champDecimal(txtQteRecu.Text) - Methodes.champDecimal(lblQtePlace.Text));

            // Example: received 10, placed 4: typing 8 is cut to 6 above, and typing 0 or a
            // negative value is reset to the same remaining 6.
            if (Methodes.champDouble(txtQuantite.Text) <= 0)
            {
                txtQuantite.Text = Methodes.DecimalToString(Methodes.champDecimal(txtQteRecu.Text) - Methodes.champDecimal(lblQtePlace.Text));
            }

            // Example: ordered 20, already received 12, placing 8 gives 20 ≥ 20, so the final
            // reception box is checked; placing 5 unchecks it.
            if (Methodes.champDecimal(txtQuantite.Text) + Methodes.champDecimal(lblTotalRecu.Text) >= Methodes.champDecimal(lblQteCommande.Text))
                chkboxReceptionFinale.Checked = true;
            else
                chkboxReceptionFinale.Checked = false;

            // S'il s'agit d'une commande ou d'un transfert, on verifie si la
            // succursale a deja ete sélectionnée et s'il reste des quantités à
            // livrés pour cette succursale pour ce produit.
            // Si non pas besoin de bloquer la succursale
            if (commandeEnCours != null && dgvItem.SelectedRows.Count > 0)
            {
                // Like the lookups above, this reads the detail at the current row position.
                RENSATIX.Entites.DetailCommande detail = details_commande[dgvItem.CurrentRow.Index];
                // A positive SequenceBv ties the order line to an earlier transaction whose
                // delivered quantity can be queried.
                if (detail.SequenceBv > 0)
                {
                    // When more was delivered for this line than has been received so far, the
                    // destination is forced to the branch recorded on the detail.
                    decimal quantiteLivre = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetQuantiteLivreParIdDtlTransacEnCommande(detail.SequenceBv);
                    if (quantiteLivre > Methodes.champDecimal(lblTotalRecu.Text))
                    {
                        // On bloque le choix de la destination 
                        cmbSuccursale.SelectedItem = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(detail.idSuccursale);
                        // Setting SelectedItem to a different branch raises SelectedIndexChanged,
                        // which reloads the locations before focus moves there; in this order
                        // branch the branch combo is not disabled.
                        cmboxLocalisation.Focus();
                    }
                }
            }
            else if (transfertEnCours != null && detailTransfert != null && detailTransfert.IdLigneTransaction > 0)
            {
                // Transfer counterpart of the check above, keyed by the line's transaction id
                // rather than SequenceBv.
                decimal quantiteLivre = Entites.Singleton.GetInstance.GetDatabase.GetReception.GetQuantiteLivreParIdDtlTransacEnTransfert(detailTransfert.IdLigneTransaction);
                if (quantiteLivre > Methodes.champDecimal(lblTotalRecu.Text))
                {
                    // On bloque le choix de la destination 
                    cmbSuccursale.Enabled = false;
                    // Here the branch combo is disabled before the destination branch is selected,
                    // so the user cannot change it afterwards.
                    cmbSuccursale.SelectedItem = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(detailTransfert.IdSuccursaleDestination);
                    cmboxLocalisation.Focus();
                }
            }
        }

        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No branch selected: only the items are cleared, and the autocomplete source keeps
            // its last entries.
            if (cmbSuccursale.SelectedIndex == -1)
            {
                cmboxLocalisation.Items.Clear();
            }
            else
            {
                // The branch name shown in the combo is turned back into an id before the
                // locations of that branch are loaded.
                List<RENSATIX.Entites.Localisation> lstLocalisation = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsParSuccursale(Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursale.SelectedItem), true);
                // Both the items and the autocomplete source are cleared so that names from the
                // previously selected branch do not remain.
                cmboxLocalisation.Items.Clear();
                cmboxLocalisation.AutoCompleteCustomSource.Clear();
                foreach (RENSATIX.Entites.Localisation l in lstLocalisation)
                {
                    cmboxLocalisation.Items.Add(l.Nom);
                    cmboxLocalisation.AutoCompleteCustomSource.Add(l.Nom);
                }
            }
        }

        /// <summary>
        /// The cost is always rewritten as currency text in the current culture, whatever was
        /// typed.
        /// </summary>
        private void txtCout_Validating(object sender, CancelEventArgs e)
        {
            // Empty text, or any value Methodes.champDouble reads as zero or below, becomes a zero
            // currency amount.
            if (string.IsNullOrWhiteSpace(txtCout.Text) || Methodes.champDouble(txtCout.Text) <= 0)
                txtCout.Text = 0.ToString("C");
            else
                txtCout.Text = Methodes.champDouble(txtCout.Text).ToString("C");
        }
    }
}
