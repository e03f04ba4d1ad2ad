/*
 * Sorts, validates and reacts to clicks for the history form's detail grid and its tracking filter
 * boxes. A left click on a column header flips that column's sort glyph, clears the glyphs on
 * every other column, reorders lstAffDtl by the matching property, and then calls ChargerDetail.
 * The user and product/stock text boxes are checked when focus leaves them, and a failed check
 * colours the box. F1 or the search buttons open a modal picker, fill the box and run the same
 * check. The Action cell of rows marked aCommander is drawn as a blue, bold, underlined link, and
 * clicking it shows the comments and instructions gathered for that line.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Entites = RENSATIX.Entites;
namespace RENSATIX
{
    public partial class frmHistorique : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        // traitement pour faire le tri sur les colonnes du datagridview tbl avec format tel que présenté
        private void dgvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Without a loaded list there is nothing to reorder, so the header glyphs are also
            // left untouched.
            if (lstAffDtl == null)
                return;

            // Mise à jour de l'Affichage du tri
            if (e.Button == MouseButtons.Left)
            {
                // The glyph shown on the clicked column decides the direction. Example: None goes
                // to Ascending (triAsc true), Ascending goes to Descending (triAsc false), and
                // Descending goes back to Ascending, because any glyph other than Ascending starts
                // an ascending sort.
                bool triAsc = false;
                if (dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    triAsc = true;
                    dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }

                else
                {

                    dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Only the clicked column keeps an arrow. Without this loop, earlier sorted
                // columns would still show a stale glyph.
                foreach (DataGridViewColumn r in dgvDetail.Columns)
                {
                    if (r.Index != e.ColumnIndex)
                        r.HeaderCell.SortGlyphDirection = SortOrder.None;

                }

                // Tri sur le Datasource
                switch (e.ColumnIndex)
                {
                    // The column index is compared with eColDetail values, so the grid's column
                    // order must match that enum, or a click sorts by the wrong property.
                    case (int)Constantes.eColDetail.NoTransaction:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Reference).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Reference).ToList();
                        break;

                    // Each case rebuilds lstAffDtl as a new sorted List, so the indexes used by
                    // CellFormatting and CellClick follow the new order once the grid is reloaded.
                    case (int)Constantes.eColDetail.Date:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Date).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Date).ToList();
                        break;

                    case (int)Constantes.eColDetail.Ligne:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Ligne).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Ligne).ToList();
                        break;

                    case (int)Constantes.eColDetail.ProduitStock:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.ProduitStock).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.ProduitStock).ToList();
                        break;

                    case (int)Constantes.eColDetail.Description:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Description).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Description).ToList();
                        break;

                    case (int)Constantes.eColDetail.ValeurModifiée:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.ValeurModifie).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.ValeurModifie).ToList();
                        break;

                    case (int)Constantes.eColDetail.QteDemandée:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.QteComm).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.QteComm).ToList();
                        break;

                    case (int)Constantes.eColDetail.QteExpédiée:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.QteExp).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.QteExp).ToList();
                        break;

                    case (int)Constantes.eColDetail.QteRestante:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.QteRes).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.QteRes).ToList();
                        break;


                    case (int)Constantes.eColDetail.UM:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.UM).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.UM).ToList();
                        break;

                    case (int)Constantes.eColDetail.Coût:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Cout).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Cout).ToList();
                        break;

                    case (int)Constantes.eColDetail.PrixUnitaire:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.PrixUnitaire).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.PrixUnitaire).ToList();
                        break;

                    case (int)Constantes.eColDetail.Escompte:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Escompte).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Escompte).ToList();
                        break;

                    // This column has no sort key, so the list order stays as it was, while its
                    // glyph still toggles above.
                    case (int)Constantes.eColDetail.TaxeFédérale:
                        break;

                    case (int)Constantes.eColDetail.Statut:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Statut).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Statut).ToList();
                        break;

                    case (int)Constantes.eColDetail.Action:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Action).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Action).ToList();
                        break;

                    case (int)Constantes.eColDetail.Usager:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.Usager).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.Usager).ToList();
                        break;
                    // The Succursale column is sorted by IdSuccursale, not by any displayed name.
                    case (int)Constantes.eColDetail.Succursale:
                        if (triAsc)
                            lstAffDtl = lstAffDtl.OrderBy(r => r.IdSuccursale).ToList();
                        else
                            lstAffDtl = lstAffDtl.OrderByDescending(r => r.IdSuccursale).ToList();
                        break;
                }
                // Runs after every left click on a header, including clicks on unsorted or
                // unlisted columns.
                ChargerDetail();
            }
        }

        #region Validation
        /// <summary>
        /// A blank box is accepted without a lookup. The CancelEventArgs is never read, which is
        /// why the search button can call this with null arguments.
        /// </summary>
        private void txtUsagerSuivi_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtUsagerSuivi.Text))
                return;

            // On a match the trimmed entry is replaced by the user's NomUsager. Setting Text fires
            // TextChanged, which resets the background colour.
            var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerSuivi.Text.Trim());
            if (usager != null)
                txtUsagerSuivi.Text = usager.NomUsager;
            else
            {
                // The box is not cancelled. It is coloured, focused and fully selected, so the
                // next keystroke replaces the rejected entry.
                txtUsagerSuivi.BackColor = Util.GetCouleurTextbox;
                txtUsagerSuivi.Focus();
                txtUsagerSuivi.SelectAll();
            }
        }

        private void txtUsagerSuivi_TextChanged(object sender, EventArgs e)
        {
            // Any edit, typed or set in code, clears the error colour shown by the validation.
            txtUsagerSuivi.BackColor = SystemColors.Window;
        }

        private void btnRechercherUsagerSuivi_Click(object sender, EventArgs e)
        {
            // The picker is modal, so usagerSelectionne is read only after it closes, and it stays
            // null when nothing was chosen.
            frmRechercheUsagers frmrechercheusager = new frmRechercheUsagers();
            frmrechercheusager.ShowDialog();
            if (frmrechercheusager.usagerSelectionne != null)
            {
                // The seller number is placed in the box and then passed through the same lookup
                // that the Validating event uses.
                txtUsagerSuivi.Text = frmrechercheusager.usagerSelectionne.NoVendeur;
                txtUsagerSuivi_Validating(null, null);
            }

        }

        private void txtUsagerSuivi_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherUsagerSuivi_Click(null, null);
        }

        /// <summary>
        /// The same text is tried both as a product code and as a stock number. It is rejected only
        /// when neither lookup returns a positive id.
        /// </summary>
        private void txtProduitStckSuivi_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtProduitStckSuivi.Text))
                return;

            // The product lookup runs on any non-blank text, numeric or not.
            int idProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(txtProduitStckSuivi.Text.Trim());
            int nbr = 0;
            try
            {
                // Text that is not an integer, or is out of Int32 range, leaves nbr at 0. Example:
                // "ABC" gives nbr 0, so only the product id is checked.
                nbr = Convert.ToInt32(txtProduitStckSuivi.Text.Trim());
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            int idStock = 0;
            // Stock numbers of 1 or less are never looked up. Example: "1" depends only on the
            // product lookup, which matches the picker writing the product code for such stocks.
            if (nbr > 1)
                idStock = Entites.Stock.GetStockIdParNumero(nbr);

            // Example: "5" is accepted if either product code "5" or stock number 5 exists, and is
            // coloured only when both ids are 0 or negative.
            if (idProduit <= 0 && idStock <= 0)
            {
                txtProduitStckSuivi.BackColor = Util.GetCouleurTextbox;
                txtProduitStckSuivi.Focus();
                txtProduitStckSuivi.SelectAll();
            }
        }

        private void txtProduitStckSuivi_TextChanged(object sender, EventArgs e)
        {
            txtProduitStckSuivi.BackColor = SystemColors.Window;
        }

        private void btnRechercheInvSuivi_Click(object sender, EventArgs e)
        {
            // The picker's selection is read after the modal dialog closes. A null
            // ProduitSelectionne means the box is left unchanged.
            frmRechercheInv3 frminventaire = new frmRechercheInv3();
            frminventaire.ShowDialog();
            if (frminventaire.ProduitSelectionne != null)
            {
                if (frminventaire.StockSelectionne != null)
                {
                    int numstock = frminventaire.StockSelectionne.NumeroStock;
                    if (numstock > 1) // sinon, on prends le cd du produit directement
                        txtProduitStckSuivi.Text = numstock.ToString();
                    else
                        txtProduitStckSuivi.Text = frminventaire.ProduitSelectionne.CodeProduit; // stock principal d'abord - puis filtrer si dispo dans un autre stock
                }
                else
                    txtProduitStckSuivi.Text = frminventaire.ProduitSelectionne.CodeProduit; // pas de stock actif était chargé
                // Validates the value just written, whichever branch filled it.
                txtProduitStckSuivi_Validating(null, null);
            }
        }

        private void txtProduitStckSuivi_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same search as the button, and the key event itself is not marked
            // handled.
            if (e.KeyCode == Keys.F1)
                btnRechercheInvSuivi_Click(null, null);
        }
        #endregion



        #region Boutons
        
        /// <summary>
        /// Éditer une facture
        /// </summary>
        private void label4_Click(object sender, EventArgs e)
        {
            // Opens the window without blocking, as a sibling child of this form's MDI parent.
            frmHistoriqueFacture frm = new frmHistoriqueFacture();
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        #endregion

        #region Événements de datagridview
        private void dgvDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The range check skips the header row (-1) and any grid row with no matching entry in
            // lstAffDtl.
            if (e.RowIndex > -1 && e.RowIndex < lstAffDtl.Count)
            {
                Entites.SuiviTransaction.Detail affDetail = lstAffDtl[e.RowIndex];

                // Si c'est la colonne "Action" et que la ligne est "à commander", on souligne le texte
                if (dgvDetail.Columns[e.ColumnIndex].Name == "ColActionDtl" && affDetail.Action == Entites.SuiviTransaction.ActionPosee.aCommander)
                {
                    // Reuses the shared underlineAndBoldFont rather than creating a Font for each
                    // formatted cell.
                    e.CellStyle.Font = underlineAndBoldFont;    // Souligne et bold
                    e.CellStyle.ForeColor = SystemColors.HotTrack;  // Écrire en bleu
                }
            }
        }

        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the same row-to-list mapping as CellFormatting, so only cells drawn as links
            // respond.
            if (e.RowIndex > -1 && e.RowIndex < lstAffDtl.Count)
            {
                Entites.SuiviTransaction.Detail affDetail = lstAffDtl[e.RowIndex];

                // Si c'est la ligne d'action à commander - afficher le message correspondant à la ligne de produit à commander
                if (dgvDetail.Columns[e.ColumnIndex].Name == "ColActionDtl" && affDetail.Action == Entites.SuiviTransaction.ActionPosee.aCommander)
                {
                    string commentaire = string.Empty, instruction = string.Empty;
                    // Gets the order requests tied to this line's IdLigneTransaction.
                    var lstProduitACommander = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDemandeParIdLigneTransactionIgnorerTraite(affDetail.IdLigneTransaction);
                    foreach (Entites.Transaction.ProduitACommander produitAcommander in lstProduitACommander)
                    {
                        // Non-blank comments are joined with newlines, and blank ones are skipped.
                        // Example: "A", "", "B" gives "A\nB". Instructions are joined the same
                        // way.
                        if (!String.IsNullOrWhiteSpace(produitAcommander.Commentaire) && !String.IsNullOrWhiteSpace(commentaire))
                            commentaire += String.Format("\n{0}", produitAcommander.Commentaire);
                        else if (!String.IsNullOrWhiteSpace(produitAcommander.Commentaire))
                            commentaire = produitAcommander.Commentaire;

                        if (!String.IsNullOrWhiteSpace(produitAcommander.Instruction) && !String.IsNullOrWhiteSpace(instruction))
                            instruction += String.Format("\n{0}", produitAcommander.Instruction);
                        else if (!String.IsNullOrWhiteSpace(produitAcommander.Instruction))
                            instruction = produitAcommander.Instruction;
                    }

                    // The title and labels follow the interface language, while the comment and
                    // instruction text is shown as stored.
                    string title = Langue.IsAnglais() ? "Comment & Special Instruction" : "Commentaire & Instruction spéciale";
                    string message = String.Format("{0} : {1}\n\n{2} : {3}",
                                                   Langue.IsAnglais() ? "Comment" : "Commentaire",
                                                   commentaire,
                                                   Langue.IsAnglais() ? "Special instruction" : "Instruction spéciale",
                                                   instruction);

                    // If no request has text, the message still shows both labels, followed by
                    // empty values.
                    System.Windows.Forms.MessageBox.Show(message, title);
                }
            }
        }

        #endregion
    }
}
