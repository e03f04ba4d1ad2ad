/*
 * Event handlers for a report form with two grids. The products-on-order grid is re-sorted by
 * clicking a column header: the handler reorders the shared list lstProduitEnCommande, then
 * rebuilds the grid's rows from the list's count. The unconfirmed-orders section resolves a
 * supplier number or an order number, typed by hand or picked in a search dialog, and shows the
 * picked order in a one-row grid. Clicking that row's order number opens the order form. The
 * search buttons reuse the Validating handlers by calling them directly with null arguments, so
 * those handlers must never read sender or e.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.BO;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRapportCommande2 : QRibbonForm
    {

        
        private void dgvProdEnComm_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            
           
            // Only a left click re-sorts; any other button leaves the list, the grid and the
            // header arrows unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // The direction is decided from the arrow now on the clicked header. Ascending
                // becomes descending, and None or Descending becomes ascending. So the first click
                // on a column sorts it ascending, and later clicks on that column alternate.
                bool croissant = false;
                if (dgvProdEnComm.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    dgvProdEnComm.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    croissant = true;
                    dgvProdEnComm.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                // Every other header's arrow is reset to None, so only one column shows an arrow.
                // A later click on a different column therefore starts ascending.
                foreach (DataGridViewColumn item in dgvProdEnComm.Columns)
                {
                    if (item.Index != e.ColumnIndex)
                    {
                        item.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
                // Each column index from 0 to 11 maps to one EnCommande property. Any other index
                // matches no case, so the list keeps its order but the rows are still rebuilt
                // below.
                switch (e.ColumnIndex)
                {
                    // Column 0 sorts by Numero alone, with no tie-breakers.
                    case 0:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.Numero).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.Numero).ToList();
                        }
                        break;
                    case 1:
                        // Columns 1 to 11 sort by their own key, then break ties by GetIntNumero
                        // and then by IdCommande, all in the same direction. For example, two rows
                        // with the same CodeProd keep a stable numeric order instead of an
                        // arbitrary one.
                        if (croissant)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.CodeProd).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.CodeProd).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        break;
                    case 2:
                        // The description column sorts on the English text when the interface is
                        // in English, and on the French text otherwise.
                        if (Langue.IsAnglais())
                        {
                            if (croissant)
                                lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.DescriptionAn).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList(); else
                                lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.DescriptionAn).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            if (croissant)
                                lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.Description).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList(); else
                                lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.Description).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                    case 3:
                        if (croissant)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.Fournisseur).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.Fournisseur).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        break;
                    case 4:
                        if (croissant)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.Statut).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.Statut).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        break;
                    case 5:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.ReferenceFourn).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.ReferenceFourn).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                    case 6:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.PrevuLe).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.PrevuLe).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                    case 7:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.Commande).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.Commande).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                    case 8:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.Recu).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.Recu).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                    case 9:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.ARecevoir).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.ARecevoir).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                    case 10:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.DateDeCommande).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.DateDeCommande).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                    case 11:
                        if (croissant)
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy((EnCommande r) => r.ModeLivraison).ThenBy((EnCommande r) => r.GetIntNumero).ThenBy((EnCommande r) => r.IdCommande).ToList();
                        }
                        else
                        {
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending((EnCommande r) => r.ModeLivraison).ThenByDescending((EnCommande r) => r.GetIntNumero).ThenByDescending((EnCommande r) => r.IdCommande).ToList();
                        }
                        break;
                }
                // No cell values are written here. The grid is emptied and then given as many rows
                // as the re-sorted list holds.
                dgvProdEnComm.Rows.Clear();
                // The count is checked first because DataGridViewRowCollection.Add(int) throws
                // when the count is less than 1. An empty list therefore leaves an empty grid.
                if (lstProduitEnCommande.Count > 0)
                {
                    dgvProdEnComm.Rows.Add(lstProduitEnCommande.Count);
                }
                // Clearing the selection after the rebuild keeps any row from showing as selected.
                dgvProdEnComm.ClearSelection();
            }
        }
        
        #region Non confirmés
        /// <summary>
        /// This handler resolves the supplier number typed in the box and shows the supplier's name
        /// in the label beside it. It never sets e.Cancel, so a bad number does not stop focus from
        /// leaving the box. It only colors the box and pulls focus back.
        /// </summary>
        private void txtNCFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A blank or whitespace-only box just clears the label; no lookup is made.
            if (string.IsNullOrWhiteSpace(this.txtNCFournisseur.Text))
            {
                this.lblNCFournisseur.ResetText();
                return;
            }
            else
            {
                // The number is trimmed before the lookup, so spaces around it do not cause a
                // miss.
                Comptabilite.Fournisseur fournisseur_1 = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtNCFournisseur.Text.Trim(), null, null, 0, null, null);
                if (fournisseur_1 != null)
                {
                    this.lblNCFournisseur.Text = fournisseur_1.Nom;
                }
                else
                {
                    // On an unknown number the box is colored with Util.GetCouleurTextbox,
                    // refocused and fully selected so the user can retype. The label is not
                    // touched in this branch.
                    this.txtNCFournisseur.BackColor = Util.GetCouleurTextbox;
                    this.txtNCFournisseur.Focus();
                    this.txtNCFournisseur.SelectAll();
                }
            }
        }

        private void txtNCFournisseur_TextChanged(object sender, EventArgs e)
        {
            // Any edit restores the normal window color, which removes the highlight set by a
            // failed lookup.
            this.txtNCFournisseur.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Opens the supplier search as a modal dialog. When it closes with a supplier chosen, the
        /// supplier's number is copied into the box and the validation logic runs at once.
        /// </summary>
        private void btnNCRechercherFournisseur_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheFournisseur frmRechercheFournisseur = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            frmRechercheFournisseur.ShowDialog();
            // A closed dialog with no selection leaves the box and the label unchanged.
            if (frmRechercheFournisseur.FournisseurSelectionne == null)
                return;
            this.txtNCFournisseur.Text = frmRechercheFournisseur.FournisseurSelectionne.Numero;
            // The handler is called directly with null arguments. This works because it reads
            // neither sender nor e.
            this.txtNCFournisseur_Validating(null, null);
        }

        /// <summary>
        /// This handler resolves the typed order number. A confirmed order is refused with a
        /// message. An unconfirmed order is shown as the only row of dgvCommandeNonConfirme, and an
        /// unknown number only refocuses the box.
        /// </summary>
        private void txtNCNoCommande_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A blank box returns at once and leaves the grid as it is.
            if (string.IsNullOrWhiteSpace(this.txtNCNoCommande.Text))
            {
                return;
            }
            else
            {
                CommandeFournisseur commandeFournisseur = CommandeFournisseur.GetCommandeParNumeroPourCommNC(this.txtNCNoCommande.Text.Trim());
                if (commandeFournisseur != null)
                {
                    // A confirmed order is rejected with a message in the interface language. The
                    // box is then cleared, and the grid keeps whatever it showed before.
                    if (commandeFournisseur.Confirme)
                    {
                        if (Langue.IsAnglais()) {
                            System.Windows.Forms.MessageBox.Show("This order is confirmed");
                        }
                        else{
                            System.Windows.Forms.MessageBox.Show("Cette commande est confirmée");
                        }

                        
                        this.txtNCNoCommande.ResetText();
                        return;
                    }
                    else
                    {
                        // The order stores only the supplier number, so the supplier is fetched
                        // here to get the name shown in column 4.
                        Comptabilite.Fournisseur fournisseur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commandeFournisseur.Fournisseur, null, null, 0, null, null);
                        // The supplier box and its label are cleared whenever an order is loaded
                        // by number.
                        this.txtNCFournisseur.ResetText();
                        this.lblNCFournisseur.ResetText();
                        // The grid is emptied and a single row is added, so row 0 is always the
                        // order just resolved.
                        this.dgvCommandeNonConfirme.Rows.Clear();
                        this.dgvCommandeNonConfirme.Rows.Add();
                        this.dgvCommandeNonConfirme.Rows[0].Cells[0].Value = commandeFournisseur.Id;
                        // Column 1 holds the order number as the order stores it.
                        // dgvCommandeNonConfirme_CellContentClick reads this cell back to reopen
                        // the order.
                        this.dgvCommandeNonConfirme.Rows[0].Cells[1].Value = commandeFournisseur.NoCommande;
                        // Both dates are written as short date strings, so these cells hold text
                        // rather than DateTime values.
                        this.dgvCommandeNonConfirme.Rows[0].Cells[2].Value = commandeFournisseur.Date.ToShortDateString();
                        this.dgvCommandeNonConfirme.Rows[0].Cells[3].Value = commandeFournisseur.DateReceptionPrevue.ToShortDateString();
                        this.dgvCommandeNonConfirme.Rows[0].Cells[4].Value = fournisseur.Nom;
                        // The user and branch columns hold names looked up from the ids stored on
                        // the order.
                        this.dgvCommandeNonConfirme.Rows[0].Cells[5].Value = Usager.GetNomUsagerParId(commandeFournisseur.Usager);
                        this.dgvCommandeNonConfirme.Rows[0].Cells[6].Value = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(commandeFournisseur.IdSuccursale, null, null);
                        this.dgvCommandeNonConfirme.Rows[0].Cells[7].Value = commandeFournisseur.Commentaire;
                        this.dgvCommandeNonConfirme.ClearSelection();
                    }
                }
                else
                {
                    // An unknown number shows no message. Focus returns to the box with its text
                    // selected, and the grid is left unchanged.
                    this.txtNCNoCommande.Focus();
                    this.txtNCNoCommande.SelectAll();
                }
            }
        }
        /// <summary>
        /// Opens the order search as a modal dialog. When an order is chosen, its number is copied
        /// into the box and the order-number validation runs.
        /// </summary>
        private void btnNCRechercherCommande_Click(object sender, EventArgs e)
        {
            RENSATIX.frmRechercheCommande2 frmRechercheCommande = new RENSATIX.frmRechercheCommande2();
            frmRechercheCommande.ShowDialog();
            if (frmRechercheCommande.CommandeSelectionnee == null)
                return;
            this.txtNCNoCommande.Text = frmRechercheCommande.CommandeSelectionnee.NoCommande;
            // The handler is called with null arguments, which works because it reads neither
            // sender nor e.
            this.txtNCNoCommande_Validating(null, null);
        }
        private void dgvCommandeNonConfirme_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (RowIndex -1) and on any column other than the order number
            // are ignored.
            if (e.RowIndex <= -1 || e.ColumnIndex != 1) return;

            // The order number is read back from column 1 with "as string", so a cell value that
            // is not a string is passed as null. The order is fetched with GetCommandeParNumero
            // and opened in frmBonDeCommande with the historique origin and false.
            frmBonDeCommande frmBonDeCommande = new frmBonDeCommande(CommandeFournisseur.GetCommandeParNumero(this.dgvCommandeNonConfirme.Rows[e.RowIndex].Cells[1].Value as string), frmBonDeCommande.Provenance.historique, false);
            // The order form is made a child of this form's MDI parent and shown without blocking,
            // so this report stays usable while it is open.
            frmBonDeCommande.MdiParent = base.MdiParent;
            frmBonDeCommande.Show();
        }
        #endregion
        
    }
}
