using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    /// <summary>
    /// Interface des rapports d'inventaire, backorder.
    /// </summary>
    public partial class frmRapportInventaire : QRibbonForm
    {
        #region Evenements

        #region Backorder

        /// <summary>
        /// Fonction appelée lors du clic d'une entête de colonne
        /// Trie dans l'ordre croissant ou décroissant sur les colonnes triable desDataGridView.
        /// </summary>
        private void dgvProduitBO_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only sortable columns reach the sorting below, so a NotSortable column keeps its
                // current glyph and row order.
                if (dgvProduitBO.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    bool Ascending = false;

                    // Si le triage est déjà à ascendant
                    if (dgvProduitBO.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                    {
                        // A column with no glyph or a Descending glyph sorts ascending, and only
                        // an Ascending glyph flips to descending. The first click on any column is
                        // therefore always ascending.
                        Ascending = true;
                        dgvProduitBO.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                    }
                    else
                        dgvProduitBO.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;

                    // Retirer la direction des autres colonnes
                    foreach (DataGridViewColumn col in dgvProduitBO.Columns)
                        if (col.Index == e.ColumnIndex)
                            continue;
                        else
                            col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;

                    // Each case maps a column index to a property of VmBackorder. Reordering,
                    // inserting or removing grid columns requires updating these indexes, or a
                    // header click sorts by the wrong field. Any index above 7 changes only the
                    // glyph and leaves the order unchanged.
                    switch (e.ColumnIndex)
                    {
                        case 0:
                            // Trier sur le noproduit
                            if (Ascending)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Produit).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Produit).ToList();
                            break;
                        case 1:
                            // Trier sur le nom du produit
                            if (Langue.IsAnglais())
                                if (Ascending)
                                    lstProduitBO = lstProduitBO.OrderBy(r => r.DescriptionAn).ToList();
                                else
                                    lstProduitBO = lstProduitBO.OrderByDescending(r => r.DescriptionAn).ToList();
                            else
                            {
                                if (Ascending)
                                    lstProduitBO = lstProduitBO.OrderBy(r => r.DescriptionFr).ToList();
                                else
                                    lstProduitBO = lstProduitBO.OrderByDescending(r => r.DescriptionFr).ToList();
                            }
                            break;
                        case 2:
                            // Trier sur le disponible
                            if (Ascending)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Disponible).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Disponible).ToList();
                            break;
                        case 3:
                            // Trier sur le onhand
                            if (Ascending)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.EnMain).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.EnMain).ToList();
                            break;
                        case 4:
                            // Trier sur le reserve
                            if (Ascending)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Reserve).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Reserve).ToList();
                            break;
                        case 5:
                            // Trier sur le encommande
                            if (Ascending)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.EnCommande).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.EnCommande).ToList();
                            break;
                        case 6:
                            // Trier sur le nom du fournisseur
                            if (Ascending)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Fournisseur).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Fournisseur).ToList();
                            break;
                        case 7:
                            // Trier sur la date
                            if (Ascending)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.DateRequise).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.DateRequise).ToList();
                            break;
                    }
                    // Rows are rebuilt only as a count of empty rows after lstProduitBO has been
                    // reordered. The grid shows the new order only if it reads the list by row
                    // index.
                    dgvProduitBO.Rows.Clear();
                    // Rows.Add(int) throws when the count is zero, so an empty list leaves the
                    // grid with no rows instead of calling it.
                    if (lstProduitBO.Count > 0)
                        dgvProduitBO.Rows.Add(lstProduitBO.Count);
                    // Rebuilding the rows would otherwise leave a default selection on the first
                    // row, which no longer matches the same product.
                    dgvProduitBO.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Fonction appelée lors du double-clic d'une entête de colonne.
        /// Inverse la valeur de sélection de toutes les lignes
        /// </summary>
        private void dgvProduitBO_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstProduitBO != null && lstProduitBO.Count > 0)
            {
                // The new state is taken from the first row only. With rows 1 and 3 of three
                // selected, the first row is selected, so every row becomes unselected. With only
                // row 2 selected, every row becomes selected.
                bool AllUnselected = !lstProduitBO[0].Selectionner;
                lstProduitBO.ForEach(m => m.Selectionner = AllUnselected);
                // Selectionner changes in the list only, so the grid must repaint to show the new
                // checkbox values.
                dgvProduitBO.Refresh();
            }
        }

        /// <summary>
        /// Fonction appelée lors du clic sur le bouton Générer les backorders (BO).
        /// Remplit la liste des BO.
        /// </summary>
        private void btnGenererBO_Click(object sender, EventArgs e)
        {
            RemplirTblBO();
        }

        /// <summary>
        /// Fonction appelée lors du clic sur bouton Commander.
        /// Génère un ou des bon(s) de commande(s) à partir des BO.
        /// </summary>
        private void btnCommander_Click(object sender, EventArgs e)
        {
            // A checkbox still in edit has not committed its value, so the last box ticked would
            // be missed by the count below.
            if (dgvProduitBO.IsCurrentCellDirty)
                dgvProduitBO.EndEdit();
            // An empty or null list and a list with nothing ticked both end here with a message,
            // and no order form is opened.
            if (lstProduitBO == null || lstProduitBO.Count(b => b.Selectionner) <= 0)
            {
                string messageStr = Langue.IsAnglais() ? "You must select at least one product to order" : "Vous devez sélectionner au moins un produit à commander";
                MessageBox.Show(messageStr, "Attention");
            }
            else
            {
                if (lstProduitBO == null)
                    lstProduitBO = new List<VmBackorder>();

                // Liste des BOs à être importés dans la fenetre des formulaires de commande
                List<VmBackorder> lstBoSelectionner = lstProduitBO.FindAll(b => b.Selectionner);

                // Products are grouped by supplier number. Three products from two suppliers give
                // two groups and trigger the warning below.
                var groupFournisseur = lstBoSelectionner.GroupBy(p => p.NoFournisseur);
                if (groupFournisseur.Count() > 1)
                {
                    string messageStr = Langue.IsAnglais() ? "Not all selected products have the same supplier. Would you like to continue?" : "Les produits sélectionnés n'ont pas tous le même fournisseur. Désirez-vous continuer?";
                    // Answering No aborts before any order form is created or changed.
                    if (MessageBox.Show(messageStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                }
                // Pas de fenêtre ouverte ou fenêtre fermé
                if (FrmBonDeCommande == null || (FrmBonDeCommande != null && !FrmBonDeCommande.IsHandleCreated))
                {
                    // A new form is opened when none is referenced or its handle no longer exists,
                    // as after it was closed. Only backorders are passed, so the minimum-quantity
                    // list is empty.
                    frmBonDeCommande bonDeCommande = new frmBonDeCommande(frmBonDeCommande.Provenance.rapport, new List<Entites.QteMinimale>(), lstBoSelectionner, true);
                    bonDeCommande.MdiParent = MdiParent;
                    bonDeCommande.Show();
                }
                else //Fenêtre devenue visible
                {
                    // The existing form is hidden, filled and shown again. The reference is then
                    // cleared, so the next order opens a new form unless FrmBonDeCommande is
                    // assigned again.
                    FrmBonDeCommande.Visible = false;
                    FrmBonDeCommande.ImporterBo(lstBoSelectionner);
                    FrmBonDeCommande.Show();
                    FrmBonDeCommande = null;
                }
            }
        }

        private void chkAffSansDateReq_CheckedChanged(object sender, EventArgs e)
        {
            // Both date bounds are disabled together while products without a required date are
            // shown, so the range cannot be half active.
            dtpDateRequiseDuBO.Enabled = !chkAffSansDateReq.Checked;
            dtpDateRequiseAuBO.Enabled = !chkAffSansDateReq.Checked;
        }
        #endregion

        #region Produits sous seuil de commande
        /// <summary>
        /// Fonction appelée lorsque le texbox fournisseur a terminé la validation.
        /// </summary>
        private void txtFournisseurMin_Validating(object sender, CancelEventArgs e)
        {
            // The lookup runs only when the text was edited, so leaving the field unchanged does
            // not query the supplier again.
            if (!txtFournisseurMin.Modified)
                return;
            // The flag is reset before the lookup. Refocusing on a bad number therefore does not
            // repeat the query until the text changes again.
            txtFournisseurMin.Modified = false;
            if (string.IsNullOrWhiteSpace(txtFournisseurMin.Text))
            {
                // A blank supplier clears the name and turns off the show-all option, which
                // depends on a supplier.
                lblFournisseurMin.ResetText();
                chkAffTousLesProduits.Checked = false;
            }
            else
            {
                // Vérification numéro fourn
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurMin.Text.Trim());
                if (fournisseur != null)
                {
                    // The text is replaced with the stored number, so trimmed or differently typed
                    // input shows in its saved form.
                    txtFournisseurMin.Text = fournisseur.Numero;
                    lblFournisseurMin.Text = fournisseur.Nom;
                }
                else
                {
                    lblFournisseurMin.ResetText();
                    // An unknown number is marked in colour and focus returns to the field with
                    // the text selected, ready to be retyped.
                    txtFournisseurMin.BackColor = Util.GetCouleurTextbox;
                    txtFournisseurMin.Focus();
                    txtFournisseurMin.SelectAll();
                    chkAffTousLesProduits.Checked = false;
                }
            }
        }

        /// <summary>
        /// Fonction appelée lors d'un changement du texte du textbox fournisseur.
        /// </summary>
        private void txtFournisseurMin_TextChanged(object sender, EventArgs e)
        {
            // Any edit removes the error colour set by a failed lookup.
            txtFournisseurMin.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Fonction appelée pour aller chercher un numéro de fournisseur.
        /// </summary>
        private void btnRechercherFournMin_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur rechercheFourn = new frmRechercheFournisseur(false, false, false, false);
            rechercheFourn.ShowDialog();
            if (rechercheFourn.FournisseurSelectionne != null)
            {
                txtFournisseurMin.Text = rechercheFourn.FournisseurSelectionne.Numero;
                // Setting Text from code does not set Modified, so it is forced here. Without it,
                // the validation below would return at once and the name would not be shown.
                txtFournisseurMin.Modified = true;
                // The handler is called directly with null arguments. It never reads sender or e,
                // so this is allowed.
                txtFournisseurMin_Validating(null, null);
            }
        }

        /// <summary>
        /// Fonction appelée lors du dessin d'une cellule du dgvProduitMin en mode owner draw.
        /// Dessin de l'image header de la colonne.
        /// </summary>
        private void dgvProduitMin_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // if the column is the Selectionner column and it is the column header
            if (e.RowIndex == -1 && dgvProduitMin.Columns[e.ColumnIndex].Name == "ColSelectionnerMin")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;
                // This is the horizontal offset that centres the image. A 40-pixel cell with a
                // 16-pixel image gives (40 - 16) / 2 = 12.
                int moitier = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += moitier;
                // The vertical position is half the header height minus 7 pixels.
                pt.Y += (dgvProduitMin.Columns["ColSelectionnerMin"].HeaderCell.Size.Height / 2) - 7;
                //appel de la méthode permettant de dessiner l'image
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                // Marking the event handled stops the default header painting from drawing over
                // the image.
                e.Handled = true;
            }
        }
        #endregion
        #endregion
    }
}
