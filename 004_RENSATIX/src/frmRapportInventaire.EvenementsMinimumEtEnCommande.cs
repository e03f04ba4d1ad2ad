/*
 * Event handlers for two tabs of the inventory report. On the minimum-quantity tab, the selected
 * rows of lstMinTotal become a purchase order; the tab also handles the filter controls and the
 * "show all" options. On the on-order tab, the supplier and product boxes are checked against the
 * database, and the virtual-mode grid reads its cells from lstProduitEnCommande. The
 * FrmBonDeCommande field holds a purchase order form that can be reused. It is emptied after each
 * reuse, so the next order opens a new form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using RENSATIX.Rapports;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using frmRechercheFournisseur = RENSATIX.Comptabilite.frmRechercheFournisseur;
using RENSATIX.BO;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmRapportInventaire
    {
#region "Minimales"

        #region "Méthodes privées"

        private void btnCommanderMinMax_Click(object sender, EventArgs e)
        {
            // Ends any edit still open in the current cell before the selection in lstMinTotal is
            // counted, so a checkbox the user just clicked is not missed.
            if (this.dgvProduitMin.IsCurrentCellDirty)
                this.dgvProduitMin.EndEdit();

            // Stops with a warning when the list is null or no row has Selectionner set.
            if (this.lstMinTotal == null || this.lstMinTotal.Count(m => m.Selectionner) <= 0)
            {
                string strMessage;
                if (Langue.IsAnglais()) strMessage = "You must select at least one product to order";
                else strMessage = "Vous devez sélectionner au moins un produit à commander";
                MessageBox.Show(strMessage, "Attention");
                return;
            }

            List<QteMinimale> lstSelectionTotal;
            if (this.lstMinTotal == null) this.lstMinTotal = new List<QteMinimale>();
            lstSelectionTotal = this.lstMinTotal.FindAll(m => m.Selectionner);

            // One group per supplier number. For example, three selected products from two
            // suppliers give two groups, so the user is asked whether to go on. Answering No
            // cancels the order.
            var lstFourn = lstSelectionTotal.GroupBy(p => p.NoFournisseur);
            if (lstFourn.Count() > 1)
            {
                string strMessage;
                if (Langue.IsAnglais()) strMessage = "Not all selected products have the same supplier. Would you like to continue?";
                else strMessage = "Les produits sélectionnés n'ont pas tous le même fournisseur. Désirez-vous continuer?";

                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }

            // Opens a new order form when none is held or the held one has no window handle. The
            // form gets the selection, an empty backorder list, and whether the quantity-on-hand
            // option is checked.
            if (this.FrmBonDeCommande == null || (this.FrmBonDeCommande != null && !this.FrmBonDeCommande.IsHandleCreated))
            {
                var frm = new frmBonDeCommande(frmBonDeCommande.Provenance.rapport,
                    lstSelectionTotal, new List<VmBackorder>(), this.rdQteEnMain.Checked);

                frm.MdiParent = this.MdiParent;
                frm.Show();
                // When the order form closes, NouvelleCommande runs only if that form reports that
                // an order was created. The wait cursor is shown while it runs.
                frm.FormClosed += (s, args) =>
                {
                    // The report itself may already be closed when the order form closes. In that
                    // case nothing is touched.
                    if (!this.IsHandleCreated) return;
                    this.Cursor = Cursors.AppStarting;

                    if (frm.CommandeCreer) NouvelleCommande();

                    this.Cursor = Cursors.Default;
                };
            }
            else
            {
                // Reuses the held form by hiding it while the minimum selection is imported, then
                // showing it again. The field is then set to null, so the next click takes the
                // new-form branch.
                this.FrmBonDeCommande.Visible = false;
                this.FrmBonDeCommande.ImporterMinimale(lstSelectionTotal, this.rdQteEnMain.Checked);
                this.FrmBonDeCommande.Show();
                this.FrmBonDeCommande = null;
            }
        }

        /// <summary>
        /// The two "show all" options exclude each other. Checking this one clears the other one.
        /// </summary>
        private void chkAffListeCompleteMin_CheckedChanged(object sender, EventArgs e)
        {
            if ((this.chkAffListeCompleteMin.Checked))
            {
                this.chkAffTousLesProduits.Checked = false;
            }
        }

        /// <summary>
        /// Showing every product needs a supplier in txtFournisseurMin. Without one, the box is
        /// unchecked again and focus goes to the supplier field. Unchecking runs this handler
        /// again, but with Checked false it does nothing.
        /// </summary>
        private void chkAffTousLesProduits_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAffTousLesProduits.Checked)
            {
                if (String.IsNullOrWhiteSpace(this.txtFournisseurMin.Text))
                {
                    string strMessage = "Vous devez sélectionner un fournisseur";
                    if (Langue.IsAnglais()) strMessage = "You must select a supplier";

                    MessageBox.Show(strMessage, "Attention");
                    this.chkAffTousLesProduits.Checked = false;
                    this.txtFournisseurMin.Focus();
                }
                else
                    this.chkAffListeCompleteMin.Checked = false;
            }
        }

        /// <summary>
        /// Lines the filter controls up above their grid columns at a fixed height of 102. Each
        /// control takes its column's width less a small gap.
        /// </summary>
        private void frmRapportInventaire_SizeChanged(object sender, EventArgs e)
        {
            this.txtProduitFiltre.Width = ColProduitMin.Width - 3;
            this.txtDescriptionFiltre.Width = ColDescriptionMin.Width - 2;
            this.txtDescriptionFiltre.Location = new Point(this.txtProduitFiltre.Location.X + this.txtProduitFiltre.Width + 2, 102);

            this.txtFournisseurFiltre.Width = ColFournisseurMin.Width - 2;
            // The supplier filter is placed after the description filter plus the widths of the
            // six quantity columns between them, because those columns have no filter box.
            this.txtFournisseurFiltre.Location = new Point(this.txtDescriptionFiltre.Location.X + this.txtDescriptionFiltre.Width +
                ColMin.Width + ColMax.Width + ColEnMainMin.Width + ColResMin.Width + ColEnCommMin.Width + ColDispoMin.Width + 2, 102);

            this.cmbCategorieMin.Width = ColCategorieMin.Width - 2;
            this.cmbCategorieMin.Location = new Point(this.txtFournisseurFiltre.Location.X + this.txtFournisseurFiltre.Width + 2, 102);
        }

        /// <summary>
        /// Clears the list, the supplier and both "show all" options, then resets every filter.
        /// </summary>
        private void btnViderEcran_Click(object sender, EventArgs e)
        {
            this.lstMinTotal = new List<QteMinimale>();
            txtFournisseurMin.ResetText();
            lblFournisseurMin.ResetText();

            this.chkAffListeCompleteMin.Checked = false;
            this.chkAffTousLesProduits.Checked = false;

            // The filter handlers are detached first so that each reset does not trigger its own
            // refill. RemplirTblMin then runs once, and the handlers are attached again
            // afterwards.
            this.txtDescriptionFiltre.TextChanged -= this.TextChangedEvent;
            this.txtFournisseurFiltre.TextChanged -= this.TextChangedEvent;
            this.txtProduitFiltre.TextChanged -= this.TextChangedEvent;
            this.cmbCategorieMin.SelectedIndexChanged -= this.cmbCategorieMin_SelectedIndexChanged;

            this.cmbCategorieMin.SelectedIndex = 0;
            this.txtDescriptionFiltre.ResetText();
            this.txtFournisseurFiltre.ResetText();
            this.txtProduitFiltre.ResetText();
            RemplirTblMin(false);

            this.cmbCategorieMin.SelectedIndexChanged += this.cmbCategorieMin_SelectedIndexChanged;
            this.txtDescriptionFiltre.TextChanged += this.TextChangedEvent;
            this.txtFournisseurFiltre.TextChanged += this.TextChangedEvent;
            this.txtProduitFiltre.TextChanged += this.TextChangedEvent;
        }

        /// <summary>
        /// Each category change refills the minimum table with the new filter.
        /// </summary>
        private void cmbCategorieMin_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblMin(false);
        }

        /// <summary>
        /// Help button explaining that the two "show all" options list products even when their
        /// minimum is not reached.
        /// </summary>
        private void btnMsgMinMaxParametre_Click(object sender, EventArgs e)
        {
            string strTitre, strMessage;
            if (Langue.IsAnglais())
            {
                strTitre = "Show all products";
                strMessage = "These two parameters display all products regardless of whether their minimum value is reached";
            }
            else
            {
                strTitre = "Afficher tous les produits";
                strMessage = "Ces deux paramètres affichent tous les produits indépendamment de si leur minimum est atteint";
            }
            MessageBox.Show(strMessage, strTitre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

#endregion
#endregion

#region "EN COMMANDE"

        #region "Méthodes privées"
        /// <summary>
        /// Runs only when the user changed the text. Modified is cleared at once, so a later
        /// validation does not query again. An empty box clears the name label. A found supplier
        /// replaces the text with its stored number and shows its name. An unknown number colours
        /// the box, refocuses it and selects the text.
        /// </summary>
        private void txtFournEnCommande_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.txtFournEnCommande.Modified == false)
                return;

            this.txtFournEnCommande.Modified = false;

            if (string.IsNullOrWhiteSpace(this.txtFournEnCommande.Text))
            {
                this.lblFournEnCommande.ResetText();
            }
            else
            {
                var fourn = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFournEnCommande.Text.Trim());
                if (fourn != null)
                {
                    this.txtFournEnCommande.Text = fourn.Numero;
                    this.lblFournEnCommande.Text = fourn.Nom;
                }
                else
                {
                    this.lblFournEnCommande.ResetText();
                    // The warning colour stays until the text changes again, when the TextChanged
                    // handler restores the normal background.
                    this.txtFournEnCommande.BackColor = Util.GetCouleurTextbox;
                    this.txtFournEnCommande.Focus();
                    this.txtFournEnCommande.SelectAll();
                }
            }
        }

        private void txtFournEnCommande_TextChanged(object sender, EventArgs e)
        {
            this.txtFournEnCommande.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Opens the supplier search dialog. If a supplier was chosen, its number is put in the
        /// box.
        /// </summary>
        private void cmdRechercherFournEnCommande_Click(object sender, EventArgs e)
        {
            var frm = new frmRechercheFournisseur();
            frm.ShowDialog();

            if (frm.FournisseurSelectionne == null) return;

            this.txtFournEnCommande.Text = frm.FournisseurSelectionne.Numero;
            // Modified is set by hand so that the validation called right after does not return
            // early. Passing null arguments works because the handler reads neither sender nor e.
            this.txtFournEnCommande.Modified = true;
            txtFournEnCommande_Validating(null, null);
        }

        /// <summary>
        /// Looks up the product by code and shows its description in the current language. An empty
        /// box or a failed lookup clears the label.
        /// </summary>
        private void txtProduitEnCommande_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.txtProduitEnCommande.Modified == false)
                return;

            this.txtProduitEnCommande.Modified = false;

            if (string.IsNullOrWhiteSpace(this.txtProduitEnCommande.Text))
            {
                this.lblDescriptionEnCommande.ResetText();
            }
            else
            {
                var prod = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(this.txtProduitEnCommande.Text.Trim());

                if (prod == null)
                {
                    // If no product has that code, the text is tried as a stock number. For
                    // example, "1234" leads to stock 1234 and then to the product with that stock
                    // id. Text that is not a number, is too large, or is 0 or 1 leaves no stock
                    // lookup.
                    int intProdNoStock = 0;
                    try { intProdNoStock = Convert.ToInt32(this.txtProduitEnCommande.Text.Trim()); }
                    catch (FormatException) { }
                    catch (OverflowException) { }

                    if (intProdNoStock > 1)
                    {
                        var stck = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParNumero(intProdNoStock);
                        if (stck != null)
                            prod = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stck.id);
                    }
                }

                if (prod != null)
                {
                    if (Langue.IsAnglais()) this.lblDescriptionEnCommande.Text = prod.descriptionAn;
                    else this.lblDescriptionEnCommande.Text = prod.descriptionFr;
                }
                else
                    this.lblDescriptionEnCommande.ResetText();
            }
        }

        /// <summary>
        /// Same pattern as the supplier search. The chosen product code is marked as modified and
        /// validated at once.
        /// </summary>
        private void btnRechercherProduitEnComm_Click(object sender, EventArgs e)
        {
            var frm = new frmRechercheInv3();
            frm.ShowDialog();
            if (frm.ProduitSelectionne == null) return;

            this.txtProduitEnCommande.Text = frm.ProduitSelectionne.CodeProduit;
            this.txtProduitEnCommande.Modified = true;
            txtProduitEnCommande_Validating(null, null);
        }

        /// <summary>
        /// Handles clicks only on data rows within the list, which leaves out the header row at -1.
        /// The order-number column opens that order in history mode. The code column opens the
        /// inventory card.
        /// </summary>
        private void dgvProdEnComm_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstProduitEnCommande.Count)
            {
                if (this.dgvProdEnComm.Columns[e.ColumnIndex].Name == "ColNoCommande2")
                {
                    var frmBonAchat = new frmBonDeCommande(CommandeFournisseur.GetCommandeParNumero(this.lstProduitEnCommande[e.RowIndex].Numero), 
                        frmBonDeCommande.Provenance.historique, false);
                    frmBonAchat.MdiParent = this.MdiParent;
                    frmBonAchat.Show();
                }
                else if (this.dgvProdEnComm.Columns[e.ColumnIndex].Name == "ColCode")
                {
                    frmFicheInventaire frm = null;
                    // Users with the Ajustement permission get the card in adjustment mode, others
                    // in consultation mode. The card opens on the product code with a stock value
                    // of "0".
                    if (Auth.Usager.Permissions.Ajustement)
                        frm = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                    else
                        frm = frm = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);

                    frm.StockSelectionne = "0";
                    frm.ProduitSelectionne = this.lstProduitEnCommande[e.RowIndex].CodeProd;
                    frm.MdiParent = MdiParent;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Virtual-mode source: the grid asks for each cell's value, and the value comes from the
        /// matching entry in lstProduitEnCommande. Rows past the end of the list get no value.
        /// </summary>
        private void dgvProdEnComm_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstProduitEnCommande.Count)
            {
                EnCommande comm = this.lstProduitEnCommande[e.RowIndex];
                switch (this.dgvProdEnComm.Columns[e.ColumnIndex].Name)
                {
                    case "ColNoCommande2":
                        e.Value = comm.Numero;
                        break;
                    case "ColCode":
                        // A stock number greater than 1 is shown instead of the product code. This
                        // matches the stock-number fallback in the product validation.
                        if (comm.Stock > 1) e.Value = comm.Stock;
                        else e.Value = comm.CodeProd;
                        break;
                    case "ColDescription":
                        if (Langue.IsAnglais()) e.Value = comm.DescriptionAn;
                        else e.Value = comm.Description;
                        break;
                    case "ColFournisseur2":
                        e.Value = comm.Fournisseur;
                        break;
                    case "ColStatut":
                        e.Value = comm.StatutToString();
                        break;
                    case "ColRefFourn":
                        e.Value = comm.ReferenceFourn;
                        break;
                    case "ColPrevueLe":
                        e.Value = comm.PrevuLe;
                        break;
                    case "ColCommande":
                        // Quantities are formatted as decimals and followed by the unit of
                        // measure.
                        e.Value = string.Format("{0} {1}", 
                            Methodes.DecimalToString(Convert.ToDecimal(comm.Commande)), comm.UM);
                        break;
                    case "ColRecue":
                        e.Value = string.Format("{0} {1}", 
                            Methodes.DecimalToString(Convert.ToDecimal(comm.Recu)), comm.UM);
                        break;
                    case "ColArecevoir":
                        e.Value = string.Format("{0} {1}", 
                            Methodes.DecimalToString(Convert.ToDecimal(comm.ARecevoir)), comm.UM);
                        break;
                    case "ColDateCommande":
                        e.Value = comm.DateDeCommande;
                        break;
                    case "ColCoutProduitEnComm":
                        // Line cost is quantity ordered times unit cost, rounded to two places
                        // with midpoints away from zero, then formatted as currency. For example,
                        // 3 × 1.239 = 3.717 gives 3.72.
                        e.Value = System.Math.Round((comm.Commande * comm.Cout), 
                            2, MidpointRounding.AwayFromZero).ToString("C");
                        break;
                    case "ColModeLiv":
                        // The delivery mode is looked up by id in the shared list. When no mode
                        // matches, no value is set and the cell stays empty.
                        var mdLivraison = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == comm.ModeLivraison);
                        if (mdLivraison != null)
                        {
                            if (Langue.IsAnglais()) e.Value = mdLivraison.Anglais;
                            else e.Value = mdLivraison.Francais;
                        }
                        break;
                    case "ColSelectionnerProdEnComm":
                        e.Value = comm.Selectionner;
                        break;
                }
            }
        }

#endregion

#endregion
    }
}
