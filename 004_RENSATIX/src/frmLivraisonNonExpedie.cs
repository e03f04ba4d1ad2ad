/*
 * Shows, in a read-only virtual-mode grid, the preparations of one stock item that are not yet
 * shipped, filtered by a branch chosen in a combo box. The constructor translates labels and sets
 * up the branch list and heading, but the first database load waits for the Shown event. A branch
 * change reloads from the database, while a header click only re-sorts the in-memory list. The
 * list lstLivs is shared state: RemplirTbl sets how many empty rows exist, and
 * dgvLiv_CellValueNeeded fills each cell on demand from the list item at the same index.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Strings.en_CA;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLivraisonNonExpedie : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        //Variables
        private int idStck;
        private int idProduit;
        /// <summary>
        /// Backs the virtual grid row for row; sorting replaces it with a new ordered list, and it
        /// stays null until the first load in the Shown handler.
        /// </summary>
        private List<VMLivraison> lstLivs;

        /// <summary>
        /// InitializeComponent must run first because ChargerTraduction and Chargement set
        /// properties on the controls it creates.
        /// </summary>
        public frmLivraisonNonExpedie(int idStck, int idProd)
        {
            InitializeComponent();
            this.idStck = idStck;
            this.idProduit = idProd;
            this.ChargerTraduction();
            this.Chargement();
        }

        #region Méthodes
        private void Chargement()
        {
            // Works on a copy so that inserting the "all branches" entry leaves the shared
            // singleton list unchanged.
            var lstSucc = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
            // Branch number 0 is the entry selected by default; RemplirTbl passes that 0 to the
            // query when it is chosen.
            lstSucc.Insert(0, new Succursale(0, Langue.IsAnglais() ? "All branches" : "Toutes les succursales"));
            this.cmbSuccursale.DisplayMember = "nom";
            this.cmbSuccursale.ValueMember = "numero";
            this.cmbSuccursale.DataSource = lstSucc;
            // The handler is attached after DataSource is set, so binding the list does not start
            // a database load before the form is shown.
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // Counts only branches whose statut is true in the singleton list; with exactly one,
            // the selector and its label are hidden.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
            {
                this.cmbSuccursale.Visible = false;
                this.label1.Visible = false;
            }
            var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
            var stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idStck);
            // Only stock numbers above 1 are shown as a prefix; for example, stock 3 gives "3 - "
            // followed by the product description, while stock 1 gives the description alone.
            if (stk.numero > 1) this.lblDescription.Text = $"{stk.numero} - ";
            if (Langue.IsAnglais())  this.lblDescription.Text += prod.descriptionAn;
            else this.lblDescription.Text += prod.descriptionFr;
            // With the distributor module active, the delivery date column is hidden and the
            // installation date column gets the generic header "Date".
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                this.ColDateLivraison.Visible = false;
                this.ColDateInstallation.HeaderText = "Date";
            }
        }
        /// <summary>
        /// With loadFromDB false it redraws the current, possibly re-sorted, list without a query.
        /// Rows are added empty because the grid is in virtual mode.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            this.dgvLiv.Rows.Clear();
            if (loadFromDB) this.lstLivs = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstLivraisonNonExpedieDetailleParStock(idStck, Convert.ToInt32(this.cmbSuccursale.SelectedValue));
            // Rows.Add with a count needs at least 1, so an empty result leaves the grid with no
            // rows.
            if (this.lstLivs.Count > 0) this.dgvLiv.Rows.Add(this.lstLivs.Count);
            this.dgvLiv.ClearSelection();
        }
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RemplirTbl(true);
        }
        private void ChargerTraduction()
        {
            // Only English is handled here; the French texts are the ones set in the designer.
            if (Langue.IsAnglais())
            {
                this.Text = "Preparation not shipped";
                this.qitmQuit.Title = "Close";
                this.label1.Text = "Branch";
                this.ColLivraison.HeaderText = "Preparation";
                this.ColDateLivraison.HeaderText = "Delivery date";
                this.ColDateInstallation.HeaderText = "Installation date";
                this.ColLocalisation.HeaderText = "Location";
                this.ColQteLivre.HeaderText = "Prepared qty by the seller";
                this.ColEmplacementCP.HeaderText = "Location of the prepared order";
                this.ColQtePrepare.HeaderText = "Prepared qty";
                this.ColQteExpedie.HeaderText = "Shipped qty";
                this.ColStatut.HeaderText = "Status";
            }
        }
        #endregion
        #region Événements
        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }
        private void dgvLiv_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against rows outside the list, such as a request made while the list is being
            // replaced.
            if (e.RowIndex > -1 && e.RowIndex < lstLivs.Count)
            {
                VMLivraison r = lstLivs[e.RowIndex];

                switch (this.dgvLiv.Columns[e.ColumnIndex].Name)
                {
                    case "ColLivraison":
                        e.Value = r.Numero;
                        break;
                    case "ColDateLivraison":
                        // A default DateTime of 1/1/0001 means no delivery date, and the cell is
                        // left blank.
                        if (r.DateLivraison.Date != new DateTime(1, 1, 1).Date) e.Value = r.DateLivraison.ToShortDateString();
                        break;
                    case "ColDateInstallation":
                        e.Value = r.Date.ToShortDateString();
                        break;
                    case "ColLocalisation":
                        e.Value = r.Localisation;
                        break;
                    case "ColQteLivre":
                        // Quantity text from Methodes.DecimalToString, a space, then the unit of
                        // measure.
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(r.QteLivreParVendeur), r.UM);
                        break;
                    case "ColEmplacementCP":
                        e.Value = r.EmplCommPrep;
                        break;
                    case "ColQtePrepare":
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(r.QtePrepare), r.UM);
                        break;
                    case "ColQteExpedie":
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(r.QteExpedie), r.UM);
                        break;
                    case "ColStatut":
                        // The status text follows the current language, matching the sort on this
                        // column.
                        e.Value = Langue.IsAnglais() ? r.StatutAn : r.StatutFr;
                        break;
                }
            }
        }
        private void frmLivraisonNonExpedie_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database load so the window is not left half-drawn while
            // the query runs.
            this.Refresh();
            this.RemplirTbl(true);
        }
        /// <summary>
        /// The first click on a column sorts ascending; a second click on the same column sorts
        /// descending, and a third goes back to ascending, since any glyph other than Ascending
        /// leads to ascending.
        /// </summary>
        private void dgvLiv_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var sortedAsc = false;

                if (this.dgvLiv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sortedAsc = true;
                    this.dgvLiv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    this.dgvLiv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph on every other column so that only the sorted column shows a
                // direction.
                foreach (DataGridViewColumn col in this.dgvLiv.Columns)
                {
                    if (col.Index == e.ColumnIndex) { continue; }

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }


                switch (this.dgvLiv.Columns[e.ColumnIndex].Name)
                {
                    case "ColLivraison":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.Numero).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDateLivraison":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.DateLivraison).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.DateLivraison).ToList();
                        break;
                    case "ColDateInstallation":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.Date).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColLocalisation":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.Localisation).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.Localisation).ToList();
                        break;
                    case "ColQteLivre":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.QteLivreParVendeur).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.QteLivreParVendeur).ToList();
                        break;
                    case "ColEmplacementCP":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.EmplCommPrep).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.EmplCommPrep).ToList();
                        break;
                    case "ColQtePrepare":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.QtePrepare).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.QtePrepare).ToList();
                        break;
                    case "ColQteExpedie":
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => r.QteExpedie).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => r.QteExpedie).ToList();
                        break;
                    case "ColStatut":
                        // Sorts on the status text in the displayed language, so the order matches
                        // what the user sees.
                        if (sortedAsc) this.lstLivs = this.lstLivs.OrderBy(r => Langue.IsAnglais() ? r.StatutAn : r.StatutFr).ToList();
                        else this.lstLivs = this.lstLivs.OrderByDescending(r => Langue.IsAnglais() ? r.StatutAn : r.StatutFr).ToList();
                        break;
                }
                // Redraws from the sorted list without a new query, which keeps the branch filter
                // that is in effect.
                this.RemplirTbl(false);

            }
        }
        #endregion
    }
}
