/*
 * Shows a read-only, two-row picker for a product and a stock that both matched, and returns
 * whichever one the user picks. The constructor builds the designer grid, switches labels to
 * English when needed, then writes the product in row 0 and the stock in row 1. Selecting by
 * toolbar, double-click or Enter reloads the chosen entity from the database by the hidden id in
 * column 0, stores it in ItemSelectionne and closes. Cancelling closes with it left null.
 */
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmProduitEtStckTrouve : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Declaration

        /// <summary>
        /// Holds a Produit when row 0 was chosen and a Stock when row 1 was; it stays null if the
        /// form closes any other way.
        /// </summary>
        public Object ItemSelectionne;

        #endregion

        #region Constructeur

        public frmProduitEtStckTrouve(Produit prod, Stock stck)
        {
            InitializeComponent();

            ChargerTraduction();

            Chargement(prod, stck);
        }

        #endregion

        #region Fonction

        /// <summary>
        /// Only English changes anything here; the French texts come from the designer.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Product and stock found";
                this.qitmAnnuler.Title = "Cancel";
                this.qitmSelectionner.Title = "Select";
                dgvItem.Columns["ColProduit"].HeaderText = "Product";
                dgvItem.Columns["Categorie"].HeaderText = "Category";
            }
        }

        private void Chargement(Produit prod, Stock stck)
        {
            // Row 0 is the product: hidden column 0 holds the product id, and the stock column is
            // left empty.
            int i = dgvItem.Rows.Add();
            dgvItem.Rows[i].Cells[0].Value = prod.id;
            dgvItem.Rows[i].Cells[1].Value = prod.numero;
            dgvItem.Rows[i].Cells[2].Value = string.Empty;
            // The category cell stays blank when no category in the cached list matches.
            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            if (Langue.IsAnglais())
            {
                dgvItem.Rows[i].Cells[3].Value = prod.descriptionAn;
                if (cat != null)
                    dgvItem.Rows[i].Cells[4].Value = cat.DescriptionAn;
                dgvItem.Rows[i].Cells[5].Value = "Product found";
            }
            else
            {
                dgvItem.Rows[i].Cells[3].Value = prod.descriptionFr;
                if (cat != null)
                    dgvItem.Rows[i].Cells[4].Value = cat.DescriptionFr;
                dgvItem.Rows[i].Cells[5].Value = "Produit trouvé";
            }



            //Stock
            Produit prodStck = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stck.id);
            // Row 1 describes the stock through its owning product, fetched by stock id. Column 0
            // holds the stock id and column 2 the stock number, so column 0 holds a different kind
            // of id in each row.
            i = dgvItem.Rows.Add();
            dgvItem.Rows[i].Cells[0].Value = stck.id;
            dgvItem.Rows[i].Cells[1].Value = prodStck.numero;
            dgvItem.Rows[i].Cells[2].Value = stck.numero;
            cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prodStck.categorie);
            if (Langue.IsAnglais())
            {
                dgvItem.Rows[i].Cells[3].Value = prodStck.descriptionAn;
                if (cat != null)
                    dgvItem.Rows[i].Cells[4].Value = cat.DescriptionAn;
                dgvItem.Rows[i].Cells[5].Value = "Stock found";
            }
            else
            {
                dgvItem.Rows[i].Cells[3].Value = prodStck.descriptionFr;
                if (cat != null)
                    dgvItem.Rows[i].Cells[4].Value = cat.DescriptionFr;
                dgvItem.Rows[i].Cells[5].Value = "Stock trouvé";
            }
        }

        #endregion

        #region Evenement

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With no selected row nothing happens and the form stays open. Otherwise the row
            // index picks the lookup: index 0 loads a Produit, any other index a Stock.
            if (dgvItem.SelectedRows.Count> 0)
            {
                //On clique sur la ligne produit.
                if (dgvItem.SelectedRows[0].Index == 0)
                    ItemSelectionne = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                else //Sinon c'est le stock.
                    ItemSelectionne = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)dgvItem.SelectedRows[0].Cells[0].Value);

                Close();
            }
        }

        private void dgvItem_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 on the column header, so double-clicking a header selects nothing.
            if (e.RowIndex > -1)
            {
                qitmSelectionner_MenuItemActivated(null, null);
            }
        }

        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter behaves like the Select button; the handler ignores its null arguments.
            if (e.KeyCode == Keys.Enter)
                qitmSelectionner_MenuItemActivated(null, null);
        }


        #endregion
    }
}
