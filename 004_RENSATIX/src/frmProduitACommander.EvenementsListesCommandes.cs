/*
 * Handles the events of two grids on the supplier order form: the list of supplier orders in
 * progress and the list of online Shopify orders. Header clicks on the first grid re-sort
 * lstCommandeEnCours in memory, strip detail lines and redraw it in header mode, while the
 * supplier box, status combo and reception date pickers reload it through
 * ChargerTblCommandeEnCours(true). The online grid runs in virtual mode: pushed checkbox values
 * set Selectionner on items of lstCommandesEnLigne. The complete and cancel menu items send each
 * selected order to the Shopify API, then reload through qitmRafrachir_MenuItemActivated.
 */
namespace RENSATIX
{
    using Entites;using System;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Linq;
    using System.Windows.Forms;
    public partial class frmProduitACommander : Qios.DevSuite.Components.Ribbon.QRibbonForm {
        #region evenements liste commande en cours
        /// <summary>
        /// Sorts only on a left click over a column whose SortMode allows sorting; the sort is done
        /// on the list, not by the grid.
        /// </summary>
        private void dgvCommande_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            //Trier en Ascending ou Descending la colonne sélectionné par l'utilisateur
            if (e.Button == MouseButtons.Left) {
                if (dgvCommande.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;
                // asc becomes true whenever the glyph is not already Ascending (None or
                // Descending), so clicks on one column go ascending, descending, ascending again.
                bool asc = false;
                if (dgvCommande.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending) {
                    asc = true;
                    dgvCommande.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                } else
                    dgvCommande.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                //Enlever le glyph des colonnes inutiles
                foreach (DataGridViewColumn cols in dgvCommande.Columns) {
                    // Clearing the other glyphs leaves one column marked, and a later click on
                    // another column starts from None and therefore sorts ascending.
                    if (cols.Index != e.ColumnIndex)
                        cols.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Each case sorts by the column's value, then by TypeDeLigne cast to int as a
                // second key, so rows with equal values are grouped by line type; a name with no
                // case keeps the current order but still strips details and reloads.
                switch (dgvCommande.Columns[e.ColumnIndex].Name) {
                    case "ColNumeroComm":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => r.NoCommande).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => r.NoCommande).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                    case "ColReferenceComm":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => r.ReferenceFournisseur).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => r.ReferenceFournisseur).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                    case "ColDateComm":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => r.Date).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => r.Date).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                    case "ColFournComm":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => r.Fournisseur).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => r.Fournisseur).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                    case "ColDateReceptionComm":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => r.DateReceptionPrevue).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => r.DateReceptionPrevue).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                    case "ColCommentaireComm":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => r.Commentaire).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => r.Commentaire).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                    // Sorts on the text returned by TypeEnvoyerParToString for the current
                    // language rather than on the raw CommandeEnvoyerPar value, so the order
                    // changes with the language.
                    case "ColEnvoyerPar":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => CommandeFournisseur.TypeEnvoyerParToString(r.CommandeEnvoyerPar, Convert.ToInt32(r.OrderId_Distributeur), Langue.IsAnglais())).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => CommandeFournisseur.TypeEnvoyerParToString(r.CommandeEnvoyerPar, Convert.ToInt32(r.OrderId_Distributeur), Langue.IsAnglais())).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                    case "ColStatutComm":if (asc) lstCommandeEnCours = lstCommandeEnCours.OrderBy(r => r.Statut).ThenBy(r => (int)r.TypeDeLigne).ToList();else lstCommandeEnCours = lstCommandeEnCours.OrderByDescending(r => r.Statut).ThenBy(r => (int)r.TypeDeLigne).ToList();break;
                }
                // After sorting, detail lines are removed so the list keeps header rows only; with
                // modeencours set to entete the grid is redrawn from these, and false is passed
                // here while the filter handlers pass true.
                lstCommandeEnCours.RemoveAll(d => d.TypeDeLigne == CommandeFournisseur.TypeLigne.detail);
                modeencours = ModeTransaction.entete;ChargerTblCommandeEnCours(false);
            }
        }
        private void txtFournisseurComm_TextChanged(object sender, EventArgs e) {
            // Any edit drops the warning colour that Validating sets when the supplier number is
            // not found.
            txtFournisseurComm.BackColor = SystemColors.Window;
        }
        private void txtFournisseurComm_Validating(object sender, CancelEventArgs e) {
            // Runs only after a user edit or after the search button sets Modified; clearing the
            // flag keeps a second validation of the same text from querying again.
            if (!txtFournisseurComm.Modified)
                return;
            txtFournisseurComm.Modified = false;
            // Blank text clears the displayed supplier name and reloads the list.
            if (string.IsNullOrWhiteSpace(txtFournisseurComm.Text))
            {
                lblNomFournisseur.ResetText(); ChargerTblCommandeEnCours(true);
            }
            else
            {
                // Looks up the supplier by the trimmed number.
                Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurComm.Text.Trim());
                if (fournisseur != null)
                {
                    // Puts the stored number back in the box, shows the name and reloads the list
                    // for this supplier.
                    txtFournisseurComm.Text = fournisseur.Numero;lblNomFournisseur.Text = fournisseur.Nom;ChargerTblCommandeEnCours(true);
                }
                else
                {
                    // Unknown number: the name is cleared, the box takes the warning colour and
                    // keeps focus with its text selected, and the list is not reloaded.
                    lblNomFournisseur.ResetText();txtFournisseurComm.BackColor = Util.GetCouleurTextbox;txtFournisseurComm.Focus();txtFournisseurComm.SelectAll();
                }
            }
        }
        /// <summary>
        /// Opens the supplier search as a modal dialog and reads its selection once it closes; a
        /// null selection changes nothing.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e) {
            Comptabilite.frmRechercheFournisseur frmRech = new Comptabilite.frmRechercheFournisseur();
            frmRech.ShowDialog();
            if (frmRech.FournisseurSelectionne != null) {
                // Setting Text from code does not mark the box as modified, so Modified is set by
                // hand for the Validating guard to let the value through.
                txtFournisseurComm.Text = frmRech.FournisseurSelectionne.Numero;txtFournisseurComm.Modified = true;
                // Called directly with null arguments, which the handler accepts because it reads
                // neither sender nor e.
                txtFournisseurComm_Validating(null, null);
            }
        }
        /// <summary>
        /// Reloads only once initializedDone is true, so index changes made before that load
        /// nothing.
        /// </summary>
        private void cmbStatutComm_SelectedIndexChanged(object sender, EventArgs e) {if (initializedDone) ChargerTblCommandeEnCours(true);}
        /// <summary>
        /// Each valid date in either picker reloads the list at once.
        /// </summary>
        private void dtpReceptionDu_DateValide(object sender, EventArgs e) {ChargerTblCommandeEnCours(true);}
        private void dtpReceptionAu_DateValide(object sender, EventArgs e) {ChargerTblCommandeEnCours(true);}
        #endregion
        #region evenements liste commandes en ligne
        /// <summary>
        /// In virtual mode the grid holds no data, so the value typed in a cell is written back
        /// here; the bounds check skips indexes outside lstCommandesEnLigne and only the selection
        /// column is stored.
        /// </summary>
        private void dgvEnLigne_CellValuePushed(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex > -1 && e.RowIndex < lstCommandesEnLigne.Count) {
                CommandeEnLigne comm = lstCommandesEnLigne[e.RowIndex];
                switch (dgvEnLigne.Columns[e.ColumnIndex].Name) {
                    case "ColSelectionnerEnLigne":comm.Selectionner = Convert.ToBoolean(e.Value);break;
                }
            }
        }
        /// <summary>
        /// Ending the edit on the checkbox click commits the value at once, firing CellValuePushed,
        /// instead of waiting for the cell to lose focus.
        /// </summary>
        private void dgvEnLigne_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex > -1 && e.RowIndex < lstCommandesEnLigne.Count && dgvEnLigne.Columns[e.ColumnIndex].Name == "ColSelectionnerEnLigne")
                dgvEnLigne.EndEdit();
        }
        private void qitmCompleterCommande_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e) {
            string message;
            // The selection is read from the list, where CellValuePushed stored it, not from the
            // grid cells.
            List<CommandeEnLigne> toComplete = lstCommandesEnLigne.FindAll(c => c.Selectionner);
            if (toComplete.Count == 0) {
                if (Langue.IsAnglais()) message = "You must select at least one order to complete. Please select the desired orders from the table.";else message = "Vous devez sélectionner au minimum une commande à compléter. Veuillez sélectionner les commandes désirées à partir du tableau.";
                MessageBox.Show(message, "Attention");
            }
            else {
                if (Langue.IsAnglais()) message = "Please note, this action is irreversible. Do you wish to complete the selected orders?";else message = "Attention, cette action est irréversible. Désirez-vous compléter les commandes sélectionnées ?";
                // Answering No returns before the cursor changes or any order is sent.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                Cursor = Cursors.AppStarting;
                foreach (CommandeEnLigne c in toComplete) {
                    // Each order is sent with its own shop, BoutiqueDeLaCommandeEnLigne, one call
                    // after another; the second argument is passed as null.
                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderFulfilled(c.ShopifyOrder, null, c.BoutiqueDeLaCommandeEnLigne);
                }
                // Reloads the online orders so the grid reflects their new state before the cursor
                // is restored.
                qitmRafrachir_MenuItemActivated(null, null);
                Cursor = Cursors.Default;
            }
        }
        private void qitmAnnulerCommande_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e) {
            string message;
            List<CommandeEnLigne> toCancel = lstCommandesEnLigne.FindAll(c => c.Selectionner);
            if (toCancel.Count == 0) {
                if (Langue.IsAnglais()) message = "You must select at least one order to cancel. Please select the desired orders from the table.";else message = "Vous devez sélectionner au minimum une commande à annuler. Veuillez sélectionner les commandes désirées à partir du tableau.";
                MessageBox.Show(message, "Attention");
            }
            else {
                // The prompt warns that cancelling issues no refund and cannot be undone.
                if (Langue.IsAnglais()) message = "Please note, cancellation does not produce any refund." +Environment.NewLine + Environment.NewLine + "Warning, this action is irreversible. Do you wish to cancel the selected orders?";
                else message = "À noter, l'annulation ne produit aucun remboursement." + Environment.NewLine + Environment.NewLine + "Attention, cette action est irréversible. Désirez-vous annuler les commandes sélectionnées ?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                Cursor = Cursors.AppStarting;
                foreach (CommandeEnLigne c in toCancel) {
                    // Cancels each selected order in turn, in the shop it belongs to.
                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.CancelOrder(c.ShopifyOrder, c.BoutiqueDeLaCommandeEnLigne);
                }
                qitmRafrachir_MenuItemActivated(null, null);
                Cursor = Cursors.Default;
            }
        }
        #endregion
        /// <summary>
        /// Disposes the designer's components container only when called with disposing true, then
        /// lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
