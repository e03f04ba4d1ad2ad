/*
 * Lists order lines next to the quantities that will go to the supplier, so the user can confirm
 * or cancel the synchronization. The constructor filters the list it receives. The Shown event
 * fills the virtual-mode grid with one blank row per line, and CellValueNeeded and CellFormatting
 * then read each cell from that list by row index. After the form closes, the caller reads Cancel
 * to learn which toolbar item was chosen.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class frmConfirmerConversionQte : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Both grid handlers map row N to lstDetails[N], so the list must keep its order and count
        /// while the grid shows it.
        /// </summary>
        List<DetailCommande> lstDetails;
        /// <summary>
        /// Stays false unless the cancel item is activated.
        /// </summary>
        public bool Cancel = false;

        public frmConfirmerConversionQte(List<DetailCommande> details)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();

            // RemoveAll changes the caller's own list, so instruction and deleted lines are also
            // gone from it after construction.
            details.RemoveAll(d => d.TypeDeLigne == DetailCommande.TypeLigne.instruction || d.TypeDeLigne == DetailCommande.TypeLigne.supprime);
            lstDetails = details;
        }

        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Confirm supplier quantities";
                qitmAnnulerSynchro.Title = "Cancel synchronization";
                qitmConfirmerEtSynchroniser.Title = "Confirm and synchronize";
                label1.Text = "Some items must undergo a quantity conversion because the sales unit is different from that of the supplier. Please check that the quantities that will be sent to the supplier are correct. Otherwise, you must cancel the synchronization and update the product information.";
                ColCodeProduit.HeaderText = "Product";
                ColQteMarchand.HeaderText = "Your quantity";
                ColQteFournisseur.HeaderText = "Supplier quantity";
            }
        }

        public void Chargement()
        {
        }

        public void RemplirTbl()
        {
            // In virtual mode the rows hold no data; the grid asks CellValueNeeded for each
            // visible cell. The count check skips Add for an empty list, which leaves an empty
            // grid.
            dgvProduits.Rows.Clear();
            if (lstDetails.Count > 0)
            {
                dgvProduits.Rows.Add(lstDetails.Count);
            }
            dgvProduits.ClearSelection();
        }

        private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips indices outside the list, such as -1 for the header row.
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                DetailCommande dtl = lstDetails[e.RowIndex];

                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColCodeProduit":
                        // Lines with no product id leave the cell blank. A line whose category
                        // reserves manually and that has a stock id shows the stock number. Every
                        // other line, including one whose category is not found, shows the product
                        // code.
                        if (dtl.idProduit > 0)
                        {
                            Categories c = Entites.Singleton.GetInstance.LstCategories2.Find(cat => cat.IdCategorie == dtl.IdCategorie);
                            if (c != null)
                            {
                                if (c.ModeDeReservation == Entites.Categories.ModeReservation.manuel && dtl.idStock > 0)
                                    e.Value = dtl.NumeroStock;
                                else
                                    e.Value = dtl.Produit;
                            }
                            else
                                e.Value = dtl.Produit;
                        }
                        break;

                    case "ColDescription":
                        // A transaction description takes priority; otherwise the product
                        // description follows the interface language.
                        if (!string.IsNullOrWhiteSpace(dtl.DescriptionTransaction))
                        {
                            e.Value = dtl.DescriptionTransaction;
                        }
                        else
                            e.Value = Langue.IsAnglais() ? dtl.DescriptionProduitAn : dtl.DescriptionProduitFr;

                        break;
                    case "ColQteMarchand":
                        // A quantity of zero or less leaves the cell blank. The merchant unit
                        // follows the language, while the supplier unit is shown as stored.
                        if (dtl.qteReelleDuMarchand > 0)
                            e.Value = Methodes.DecimalToString(dtl.qteReelleDuMarchand) + " " + (Langue.IsAnglais() ? dtl.UniteMesureAn : dtl.UniteMesureFr);
                        break;
                    case "ColQteFournisseur":
                        if (dtl.qteCommande > 0)
                            e.Value = Methodes.DecimalToString(dtl.qteCommande) + " " + (dtl.UniteMesureDistributeur);
                        break;

                    default:
                        break;
                }
            }
        }

        private void frmConfirmerConversionQte_Shown(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void qitmAnnulerSynchro_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Cancel = true;
            Close();
        }

        private void qitmConfirmerEtSynchroniser_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Cancel = false;
            Close();
        }

        private void dgvProduits_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                DetailCommande dtl = lstDetails[e.RowIndex];

                if (dgvProduits.Columns[e.ColumnIndex].Name == ColQteFournisseur.Name)
                {
                    // Colours only the supplier column, and only when the two quantities differ: a
                    // line with 2 for the merchant and 24 for the supplier turns yellow, while 5
                    // and 5 stays unchanged.
                    if(dtl.qteReelleDuMarchand != dtl.qteCommande)
                        e.CellStyle.BackColor = Color.Yellow;
                }
            }
        }
    }
}
