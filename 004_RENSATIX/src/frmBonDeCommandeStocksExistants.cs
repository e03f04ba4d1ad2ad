/*
 * Shows the existing stocks of one product so the user can pick one to receive a purchase-order
 * line, and returns the pick in StockSelectionner. The constructor stores the product, the current
 * order detail and its cost, translates the captions, then loads suppliers and stocks into the
 * list `stocks`. The grid runs in virtual mode: RemplirTbl only creates as many empty rows as
 * `stocks` has items, and dgvStocks_CellValueNeeded reads each cell from `stocks` at the same
 * index, so the list order is the display order. Sorting reorders the list and rebuilds the rows.
 * Saving, by button or double-click, checks the selection and the cost before closing.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmBonDeCommandeStocksExistants : QRibbonForm
    {
        private Produit produit;
        private DetailCommande detailEnCours;
        private decimal coutEnCours;
        /// <summary>
        /// Row i of the grid always shows stocks[i]; any change to this list must be followed by
        /// RemplirTbl so that the row count and the cost highlighting match it again.
        /// </summary>
        private List<Stock> stocks;
        private List<Fournisseur> fournisseurs;
        /// <summary>
        /// Stays null until a stock is confirmed in qitmEnregistrer_MenuItemActivated; Annuler
        /// closes without setting it, so the caller can tell a cancel from a choice.
        /// </summary>
        public Stock StockSelectionner;

        #region Initialisation

        /// <summary>
        /// The fields must be set before Chargement runs, because loading filters on detailEnCours
        /// and the cost highlighting compares against coutEnCours.
        /// </summary>
        public frmBonDeCommandeStocksExistants(Produit produit, DetailCommande detailEnCours, decimal coutEnCours)
        {
            InitializeComponent();

            this.produit = produit;
            this.detailEnCours = detailEnCours;
            this.coutEnCours = coutEnCours;

            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Save to existing stock";
                qitmAnnuler.Title = "Cancel";
                qitmEnregistrer.Title = "Select && Save";
                ColDateCommande.HeaderText = "Order date";
                ColBonCommande.HeaderText = "Purchase order";
                ColFournisseur.HeaderText = "Supplier";
                ColEtiquette.HeaderText = "Label";
                ColLotTeinture.HeaderText = "Dye lot";
                ColCout.HeaderText = "Cost";
            }
        }

        /// <summary>
        /// The supplier list is loaded once and kept for name lookups in both display and sorting.
        /// The stock already linked to the current detail is dropped so it cannot be chosen again,
        /// and so is every stock numbered 1 or less, e.g. numbers 1 and 2 leave only 2.
        /// </summary>
        private void Chargement()
        {
            fournisseurs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false, null, null, true);
            stocks = Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduitAvecDateCommande(produit.id);
            if (detailEnCours != null)
                stocks.RemoveAll(s => s.id == detailEnCours.idStock);
            stocks.RemoveAll(s => s.numero <= 1);
            RemplirTbl();
        }

        private void RemplirTbl()
        {
            // Clearing also drops the per-cell styles, which is why the highlighting below is
            // reapplied after each sort.
            dgvStocks.Rows.Clear();
            // With an empty list no rows are added, so the loop below does nothing and the grid
            // stays empty.
            if (stocks.Count > 0)
                dgvStocks.Rows.Add(stocks.Count);
            dgvStocks.ClearSelection();
            for (int i = 0; i < dgvStocks.RowCount; i++)
            {
                Stock s = stocks[i];
                // Marks the cost cell when the stock's cost differs from the order's cost: with
                // coutEnCours 12.50, a stock costing 12.5 compares equal as decimal and stays
                // plain, while 13.00 gets the textbox colour, kept even when the row is selected.
                if (Convert.ToDecimal(s.coutAchat) != coutEnCours)
                {
                    dgvStocks.Rows[i].Cells["ColCout"].Style.BackColor = Util.GetCouleurTextbox;
                    dgvStocks.Rows[i].Cells["ColCout"].Style.SelectionBackColor = Util.GetCouleurTextbox;
                }

            }

        }


        #endregion /Initialisation

        #region Evènements

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void dgvStocks_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Bounds guard: header requests use row -1, and the grid may ask for a row before the
            // list and row count agree.
            if (e.RowIndex > -1 && e.RowIndex < stocks.Count)
            {
                Stock s = stocks[e.RowIndex];
                switch (dgvStocks.Columns[e.ColumnIndex].Name)
                {
                    case "ColStock":
                        e.Value = s.numero;
                        break;
                    case "ColDateCommande":
                        e.Value = s.DateCommande.HasValue ? s.DateCommande.Value.ToShortDateString() : string.Empty;
                        break;
                    case "ColBonCommande":
                        e.Value = s.bonCommande;
                        break;
                    // The stock stores a supplier number; the name is looked up in the loaded
                    // list. A blank number or one with no match leaves the value unset, so the
                    // cell is empty.
                    case "ColFournisseur":
                        Fournisseur f = null;
                        if (!string.IsNullOrWhiteSpace(s.fournisseur))
                            f = fournisseurs.Find(r => r.Numero == s.fournisseur);
                        if (f != null)
                            e.Value = f.Nom;
                        break;
                    case "ColEtiquette":
                        e.Value = s.etiquette;
                        break;
                    case "ColLotTeinture":
                        e.Value = s.lotTeinture;
                        break;
                    case "ColCout":
                        // Formatted as currency in the current culture.
                        e.Value = s.coutAchat.ToString("C");
                        break;
                    default:
                        break;
                }
            }
        }

        private void dgvStocks_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvStocks.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool test = false;
                // Toggles per column: any state other than ascending, including none, becomes
                // ascending (test = true); ascending becomes descending. Clicking the same header
                // three times gives ascending, descending, ascending.
                if (dgvStocks.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    test = true;
                    dgvStocks.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvStocks.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Only the clicked column keeps a sort arrow.
                foreach (DataGridViewColumn col in dgvStocks.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvStocks.Columns[e.ColumnIndex].Name)
                {
                    case "ColStock":
                        if (test)
                            stocks = stocks.OrderBy(r => r.numero).ToList();
                        else
                            stocks = stocks.OrderByDescending(r => r.numero).ToList();
                        break;
                    // Stocks without an order date are null here and come first in ascending
                    // order.
                    case "ColDateCommande":
                        if (test)
                            stocks = stocks.OrderBy(r => r.DateCommande).ToList();
                        else
                            stocks = stocks.OrderByDescending(r => r.DateCommande).ToList();
                        break;
                    case "ColBonCommande":
                        if (test)
                            stocks = stocks.OrderBy(r => r.bonCommande).ToList();
                        else
                            stocks = stocks.OrderByDescending(r => r.bonCommande).ToList();
                        break;
                    // Sorts by the displayed supplier name, not the stored number; a missing
                    // supplier sorts as an empty string, so those rows come first in ascending
                    // order.
                    case "ColFournisseur":
                        if (test)
                            stocks = stocks.OrderBy(r =>
                            {
                                Fournisseur f = null;
                                if (!string.IsNullOrWhiteSpace(r.fournisseur))
                                    f = fournisseurs.Find(t => t.Numero == r.fournisseur);
                                return f != null ? f.Nom : string.Empty;
                            }).ToList();
                        else
                            stocks = stocks.OrderByDescending(r =>
                            {
                                Fournisseur f = null;
                                if (!string.IsNullOrWhiteSpace(r.fournisseur))
                                    f = fournisseurs.Find(t => t.Numero == r.fournisseur);
                                return f != null ? f.Nom : string.Empty;
                            }).ToList();
                        break;
                    case "ColEtiquette":
                        if (test)
                            stocks = stocks.OrderBy(r => r.etiquette).ToList();
                        else
                            stocks = stocks.OrderByDescending(r => r.etiquette).ToList();
                        break;
                    case "ColLotTeinture":
                        if (test)
                            stocks = stocks.OrderBy(r => r.lotTeinture).ToList();
                        else
                            stocks = stocks.OrderByDescending(r => r.lotTeinture).ToList();
                        break;
                    case "ColCout":
                        if (test)
                            stocks = stocks.OrderBy(r => r.coutAchat).ToList();
                        else
                            stocks = stocks.OrderByDescending(r => r.coutAchat).ToList();
                        break;

                    default:
                        break;
                }

                // Rebuilds the rows so the grid reads the reordered list and the cost highlighting
                // follows each stock to its new row.
                RemplirTbl();
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Single selection and full-row selection are set on the grid, so this only fails when
            // nothing is selected, as right after the form is shown.
            if (dgvStocks.SelectedRows.Count != 1)
            {
                string texte;
                if (Langue.IsAnglais())
                    texte = "You must select one stock";
                else
                    texte = "Vous devez sélectionner un stock";
                MessageBox.Show(texte, "Attention");
                return;
            }

            // The selected row index maps straight into the list because rows are rebuilt after
            // every sort.
            this.StockSelectionner = stocks[dgvStocks.SelectedRows[0].Index];
            // A different cost is allowed but must be confirmed; answering No clears the choice
            // and keeps the form open so another stock can be picked.
            if (Convert.ToDecimal(this.StockSelectionner.coutAchat) != coutEnCours)
            {
                string texte;
                if (Langue.IsAnglais())
                    texte = "Please note that the purchase cost entered in the purchase order is different from that of the selected stock. If you proceed with this stock, the cost of the latter will not be replaced by that of the purchase order. Do you wish to continue?";
                else
                    texte = "Attention, le coût d'achat saisi dans le bon de commande est différent de celui du stock sélectionné. Si vous procédez avec ce stock, le coût de celui-ci ne sera pas remplacé par celui du bon de commande. Désirez-vous continuer ?";
                DialogResult dr = MessageBox.Show(texte, "Attention", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                {
                    this.StockSelectionner = null;
                    return;
                }
            }
            this.Close();
        }
        private void frmBonDeCommandeStocksExistants_Shown(object sender, EventArgs e)
        {
            // Without this the grid selects its first row when shown, and saving would go through
            // without the user ever choosing a stock.
            dgvStocks.ClearSelection();
        }

        private void dgvStocks_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks on the header row arrive with index -1 and are ignored.
            if (e.RowIndex <= -1)
                return;

            // The save handler does not use its sender or event arguments, so passing null gives
            // the same checks and prompts as the toolbar button.
            qitmEnregistrer_MenuItemActivated(null, null);
        }

        #endregion /Évènements
    }
}
