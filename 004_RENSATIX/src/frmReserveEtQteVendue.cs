/*
 * Shows, for one stock of a product, the sales lines that still need quantity, along with on-hand,
 * on-order, reserved, total required and missing figures. The constructor builds the controls,
 * swaps in English texts when needed, and runs Chargement, which fills the branch list and sets
 * the mode flags. The table itself is first loaded by the Shown event. RemplirTbl is the single
 * reload path: it runs again on each branch change, on a toggle of the all-stocks box and after
 * the on-order window closes. The grid is in virtual mode and pulls every cell from lstDetails, so
 * sorting and printing both work on that shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System.Drawing.Printing;

namespace RENSATIX
{
    public class frmReserveEtQteVendue : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Product id, used instead of the stock id when all stocks are shown, and passed to the
        /// on-order window and the report.
        /// </summary>
        private int idProduit;
        /// <summary>
        /// Stock id used for the single-stock queries, the on-order window and the report.
        /// </summary>
        private int idStck;
        /// <summary>
        /// Backing list of the virtual grid, whose order is the display order; it stays null until
        /// RemplirTbl first runs, and RemplirTbl and each header sort replace it.
        /// </summary>
        private List<Detail> lstDetails;
        /// <summary>
        /// Unit code appended to the summary figures; it stays empty when no measure matches the
        /// product's unit.
        /// </summary>
        private string um;
        /// <summary>
        /// Set by Chargement when reservations don't apply to this product; RemplirTbl then uses a
        /// separate query and the reserved figures stay hidden.
        /// </summary>
        private bool ignorerReserve;

        private Font uFont;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private CustomCtrl.CustomDataGridView dgvDetails;
        private Label lblDescription;
        private Label label1;
        private Label label2;
        private Label lblQteEnMain;
        private Label lblEnComm;
        private Label lblQteManquante;
        private Label lblQteTotalRequis;
        private Label label5;
        private Label label6;
        private ComboBox cmbSuccursale;
        private Label label3;
        private Label lblQteReserve;
        private Label label7;
        private CheckBox chkAfficherTousLesStocks;
        private DataGridViewTextBoxColumn ColStock;
        private DataGridViewTextBoxColumn colReference;
        private DataGridViewTextBoxColumn colDateRequise;
        private DataGridViewTextBoxColumn ColClient;
        private DataGridViewTextBoxColumn colVendeur;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn colQteRequise;
        private DataGridViewTextBoxColumn colQteReserve;
        private DataGridViewTextBoxColumn colStatut;
        private DataGridViewTextBoxColumn colSuccursaleTransac;
        private Flickering.CustomPanel pnlSuccursale;
        private Label label8;
        private Label label4;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, since ChargerTraduction and Chargement both touch
        /// its controls; the grid is not filled here but on Shown.
        /// </summary>
        public frmReserveEtQteVendue(int idProd, int idStck)
        {
            InitializeComponent();
            uFont = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            idProduit = idProd;
            this.idStck = idStck;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Overwrites the French designer texts only when the language is English; otherwise the
        /// designer texts stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Reserve and sold qty";
                qitmQuit.Title = "Close";
                qitmImprimer.Title = "Print";
                label1.Text = "Qty on hand";
                label2.Text = "Qty on order";
                label6.Text = "Total required qty";
                label5.Text = "Missing Qty";
                label3.Text = "Branch";
                label7.Text = "Reserved qty";
                dgvDetails.Columns["colReference"].HeaderText = "Reference";
                dgvDetails.Columns["colDateRequise"].HeaderText = "Required date";
                dgvDetails.Columns["colVendeur"].HeaderText = "Salesperson";
                dgvDetails.Columns["ColLigne"].HeaderText = "Line";
                dgvDetails.Columns["colQteRequise"].HeaderText = "Required qty";
                dgvDetails.Columns["colQteReserve"].HeaderText = "Reserved qty";
                dgvDetails.Columns["colStatut"].HeaderText = "Status";
                dgvDetails.Columns["colSuccursaleTransac"].HeaderText = "Transaction branch";
                chkAfficherTousLesStocks.Text = "Show for all stocks";
                ColClient.HeaderText = "Customer";
                label8.Text = "Reserved for a different branch";
                label4.Text = "Legend";
            }
        }

        /// <summary>
        /// Prepares the branch selector and product heading and decides which columns and modes
        /// apply; it loads no rows.
        /// </summary>
        private void Chargement()
        {
            // GetRange copies the shared branch list, so inserting the "all" entry below leaves
            // the singleton list untouched.
            List<Succursale> lstSuccWithAll = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
            // Number 0 stands for all branches; the rest of the form treats a selected value above
            // 0 as one specific branch.
            lstSuccWithAll.Insert(0, new Succursale(0, Langue.IsAnglais() ? "All branches" : "Toutes les succursale"));
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = lstSuccWithAll;
            // Subscribed after DataSource is set, so binding the list does not trigger a load
            // before the form is shown.
            cmbSuccursale.SelectedIndexChanged += SelectedIndexChanged;
            // With exactly one branch whose statut is true, every branch control is hidden and the
            // selector stays on the "all" entry.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1) { colSuccursaleTransac.Visible = false; cmbSuccursale.Visible = false; label3.Visible = false; pnlSuccursale.Visible = false; }
            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
            Stock stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idStck);
            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            // The stock number prefixes the description only above 1, e.g. "3 - description";
            // stock 1 shows the description alone, matching the blank ColStock cell for stock 1.
            if (stck.numero > 1) lblDescription.Text = string.Format("{0} - ", stck.numero);
            if (Langue.IsAnglais()) lblDescription.Text += prod.descriptionAn;
            else lblDescription.Text += prod.descriptionFr;
            // Reservations are ignored either by product flag or because the category has no
            // inventory management; reserved figures are hidden and the branch column is
            // relabelled as the desired branch.
            if (prod.IgnorerReserve || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                colQteReserve.Visible = false;
                label7.Visible = false;
                lblQteReserve.Visible = false;
                if (Langue.IsAnglais()) colSuccursaleTransac.HeaderText = "Desired branch";
                else colSuccursaleTransac.HeaderText = "Succursale désirée";
                ignorerReserve = true;
            }
            um = string.Empty;
            Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure);
            if (mesure != null) um = mesure.Code;

            // The all-stocks option is offered only for categories whose reservation mode is
            // genereStock.
            if (cat.ModeDeReservation != Categories.ModeReservation.genereStock) chkAfficherTousLesStocks.Visible = false;

            // The legend swatch uses the same colour CellFormatting applies to reserved cells of
            // another branch.
            label8.BackColor = Util.GetCouleurTextbox;
        }

        /// <summary>
        /// Picks one of five detail queries: the ignore-reserve query, or, by checkbox and branch,
        /// per stock or per product, for one branch or all. It then rebuilds the grid rows and
        /// recomputes the summary labels.
        /// </summary>
        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            dgvDetails.Rows.Clear();
            if (!ignorerReserve)
            {
                if (!chkAfficherTousLesStocks.Checked)
                {
                    if (Convert.ToInt32(cmbSuccursale.SelectedValue) > 0) lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstReserveEtQteVendueParSucc(idStck, Convert.ToInt32(cmbSuccursale.SelectedValue));
                    else lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstReserveEtQteVendue(idStck);
                }
                else
                {
                    if (Convert.ToInt32(cmbSuccursale.SelectedValue) > 0) lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstReserveEtQteVenduePourProduitParSucc(idProduit, Convert.ToInt32(cmbSuccursale.SelectedValue));
                    else lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstReserveEtQteVenduePourProduit(idProduit);
                }
            }
            else lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstReserveEtQteVenduePourIgnorerReserve(idStck, Convert.ToInt32(cmbSuccursale.SelectedValue));
            // Virtual mode: this only creates empty rows, whose values come from CellValueNeeded.
            // Rows.Add with a count below 1 throws, hence the guard.
            if (lstDetails.Count > 0) dgvDetails.Rows.Add(lstDetails.Count);

            // Tooltips are set only when one branch is chosen; a row reserved for a different
            // branch gets "Reserved for branch" plus that branch's name.
            if (Convert.ToInt32(cmbSuccursale.SelectedValue) > 0)
            {
                for (int i = 0; i < dgvDetails.RowCount; i++)
                {
                    Detail dtl = lstDetails[i];
                    if (dtl.IdSuccursalePriorite > 0 && dtl.IdSuccursalePriorite != Convert.ToInt32(cmbSuccursale.SelectedValue))
                    {
                        Succursale succursalePriorite = Singleton.GetInstance.LstSuccursales.Find(s2 => s2.numero == dtl.IdSuccursalePriorite);
                        dgvDetails.Rows[i].Cells["colQteReserve"].ToolTipText = (Langue.IsAnglais() ? "Reserved for branch " : "Réservé à la succursale ") + succursalePriorite.nom;
                    }
                }
            }
            dgvDetails.ClearSelection();

            // Inventory follows the same stock/product and branch split as the details;
            // SelectedIndex 0 is the "all" entry with value 0.
            GetDatabase.StructInventaire inv;
            if (!chkAfficherTousLesStocks.Checked)
            {
                if (cmbSuccursale.SelectedIndex <= 0) inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStck(idStck, false);
                else inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(idStck, Convert.ToInt32(cmbSuccursale.SelectedValue), false);
            }
            else
            {
                if (cmbSuccursale.SelectedIndex <= 0) inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(idProduit, false);
                else inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduitEtSucc(idProduit, Convert.ToInt32(cmbSuccursale.SelectedValue), false);
            }
            lblQteEnMain.Text = string.Format("{0} {1}", Methodes.DecimalToString(inv.enmain), um);
            lblEnComm.Text = string.Format("{0} {1}", Methodes.DecimalToString(inv.encommande), um);
            lblQteReserve.Text = string.Format("{0} {1}", Methodes.DecimalToString(inv.reserve), um);

            // Total required adds sold minus shipped minus reserved over all rows, with null as 0;
            // e.g. sold 10, shipped 3, reserved 2 gives 5 for that row.
            decimal qteTotalRequise = lstDetails.Sum(d => (d.QteVendue.HasValue ? d.QteVendue.Value : 0) - (d.QteExpedie.HasValue ? d.QteExpedie.Value : 0) - (d.QteReserve.HasValue ? d.QteReserve.Value : 0));
            lblQteTotalRequis.Text = string.Format("{0} {1}", Methodes.DecimalToString(qteTotalRequise), um);

            // Missing is total required minus available, floored at zero: required 5 with 8
            // available shows 0, with 2 available shows 3. The zero case uses N2 formatting, not
            // DecimalToString.
            if (qteTotalRequise - inv.disponible < 0) lblQteManquante.Text = string.Format("{0:N2} {1}", 0, um);
            else lblQteManquante.Text = string.Format("{0} {1}", Methodes.DecimalToString(qteTotalRequise - inv.disponible), um);
            Cursor = Cursors.Default;
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// Refresh paints the form before the possibly slow load in RemplirTbl.
        /// </summary>
        private void frmReserveEtQteVendue_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl();
        }

        /// <summary>
        /// Supplies each virtual-grid cell from lstDetails by column name; the index check skips
        /// rows that have no entry in lstDetails.
        /// </summary>
        private void dgvDetails_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                Detail dtl = lstDetails[e.RowIndex];
                switch (dgvDetails.Columns[e.ColumnIndex].Name)
                {
                    case "ColStock":
                        // Left blank for stock 1, matching the heading rule in Chargement.
                        if (dtl.NumeroStock > 1) e.Value = dtl.NumeroStock;
                        break;
                    case "colReference":
                        e.Value = dtl.Reference;
                        break;
                    case "colDateRequise":
                        if (dtl.DateRequise.HasValue) e.Value = dtl.DateRequise.Value.ToShortDateString();
                        break;
                    case "ColClient":
                        e.Value = dtl.Client;
                        break;
                    case "colVendeur":
                        e.Value = dtl.Vendeur;
                        break;
                    case "ColLigne":
                        e.Value = dtl.Ligne;
                        break;
                    case "colQteRequise":
                        // Same per-row formula as the total in RemplirTbl; a result of zero leaves
                        // the cell blank.
                        decimal qteRequise = (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0) - (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0);
                        if (qteRequise != 0) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(qteRequise), dtl.UM);
                        break;
                    case "colQteReserve":
                        if (dtl.QteReserve.HasValue && dtl.QteReserve.Value != 0) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(dtl.QteReserve.Value), dtl.UM);
                        break;
                    case "colStatut":
                        // The status text is cached in StrStatut, so DeterminerStatut runs once
                        // per row; several statuses are joined with line breaks, which the
                        // wrapping status column shows on separate lines.
                        string texteStatut = dtl.StrStatut;
                        if (string.IsNullOrWhiteSpace(texteStatut))
                        {
                            List<Detail.Statut> lstStatuts = dtl.DeterminerStatut();
                            foreach (Detail.Statut stat in lstStatuts)
                            {
                                if (string.IsNullOrWhiteSpace(texteStatut)) texteStatut = Detail.StatutToString(stat);
                                else texteStatut += string.Format("\n{0}", Detail.StatutToString(stat));
                            }
                            dtl.StrStatut = texteStatut;
                        }
                        e.Value = texteStatut;
                        break;
                    case "colSuccursaleTransac":
                        e.Value = dtl.Succursale;
                        break;
                }
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Left clicks only. A column not already ascending sorts ascending, an ascending one flips
        /// to descending, and every other header loses its glyph.
        /// </summary>
        private void dgvDetails_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool asc = false;
                if (dgvDetails.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvDetails.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvDetails.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                foreach (DataGridViewColumn colonne in dgvDetails.Columns)
                {
                    if (colonne.Index != e.ColumnIndex) colonne.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvDetails.Columns[e.ColumnIndex].Name)
                {
                    case "ColStock":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.NumeroStock).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.NumeroStock).ToList();
                        break;
                    case "colReference":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.Reference).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.Reference).ToList();
                        break;
                    case "colDateRequise":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.DateRequise).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.DateRequise).ToList();
                        break;
                    case "ColClient":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.Client).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.Client).ToList();
                        break;
                    case "colVendeur":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.Vendeur).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.Vendeur).ToList();
                        break;
                    case "ColLigne":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.Ligne).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.Ligne).ToList();
                        break;
                    case "colQteRequise":
                        // Recomputes the required quantity exactly as it is displayed, so the
                        // order matches the visible values.
                        if (asc) lstDetails = lstDetails.OrderBy(r => { decimal qte = (r.QteVendue.HasValue ? r.QteVendue.Value : 0) - (r.QteExpedie.HasValue ? r.QteExpedie.Value : 0) - (r.QteReserve.HasValue ? r.QteReserve.Value : 0); return qte; }).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => { decimal qte = (r.QteVendue.HasValue ? r.QteVendue.Value : 0) - (r.QteExpedie.HasValue ? r.QteExpedie.Value : 0) - (r.QteReserve.HasValue ? r.QteReserve.Value : 0); return qte; }).ToList();
                        break;
                    case "colQteReserve":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.QteReserve).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.QteReserve).ToList();
                        break;
                    case "colStatut":
                        // Sorts on the cached StrStatut, which is set only once CellValueNeeded
                        // has requested that row's status cell.
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.StrStatut).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.StrStatut).ToList();
                        break;
                    case "colSuccursaleTransac":
                        if (asc) lstDetails = lstDetails.OrderBy(r => r.Succursale).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.Succursale).ToList();
                        break;
                }

                // Clearing and re-adding the rows makes the virtual grid request every value again
                // in the new list order.
                dgvDetails.Rows.Clear();
                if (lstDetails.Count > 0) dgvDetails.Rows.Add(lstDetails.Count);
                dgvDetails.ClearSelection();
            }
        }

        /// <summary>
        /// Only the reference column reacts: it opens the row's transaction modally, and the grid
        /// is not reloaded afterwards.
        /// </summary>
        private void dgvDetails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                Detail dtl = lstDetails[e.RowIndex];
                switch (dgvDetails.Columns[e.ColumnIndex].Name)
                {
                    case "colReference":
                        frmTransaction2 frm = new frmTransaction2(lstDetails[e.RowIndex].IdTransaction);
                        frm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the on-order window with the current branch and all-stocks choice, then reloads so
        /// the figures are re-read after it closes.
        /// </summary>
        private void lblEnComm_Click(object sender, EventArgs e)
        {
            frmCommandePourStock frm = new frmCommandePourStock(idStck, idProduit, Convert.ToInt32(cmbSuccursale.SelectedValue), chkAfficherTousLesStocks.Checked);
            frm.ShowDialog();
            RemplirTbl();
        }

        /// <summary>
        /// The stock column is shown only in all-stocks mode, the only mode where rows can come
        /// from several stocks.
        /// </summary>
        private void chkAfficherTousLesStocks_CheckedChanged(object sender, EventArgs e)
        {
            ColStock.Visible = chkAfficherTousLesStocks.Checked;
            RemplirTbl();
        }

        /// <summary>
        /// The condition SelectedValue &gt; -1 holds for every entry, including 0 ("all"). With
        /// "all" selected, any row with a priority branch above 0 differs from 0 and is
        /// highlighted, even though no tooltip is set in that case.
        /// </summary>
        private void dgvDetails_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count && Convert.ToInt32(cmbSuccursale.SelectedValue) > -1)
            {
                Detail dtl = lstDetails[e.RowIndex];
                switch (dgvDetails.Columns[e.ColumnIndex].Name)
                {
                    case "colQteReserve":
                        if (dtl.IdSuccursalePriorite > 0 && dtl.IdSuccursalePriorite != Convert.ToInt32(cmbSuccursale.SelectedValue))
                        {
                            e.CellStyle.BackColor = Util.GetCouleurTextbox;
                            e.CellStyle.SelectionBackColor = Util.GetCouleurTextbox;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing without rows. The dialog returns cancel, printer or screen; printer
        /// settings are built only for the printer choice, and the report takes lstDetails in its
        /// current sorted order.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (lstDetails != null && lstDetails.Count > 0)
            {
                frmImpressionDialog frm;
                if (Langue.IsAnglais()) frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.mouvementInv, "Reserve and quantity sold", false);
                else frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.mouvementInv, "Réserve et quantité vendue", false);
                frm.ShowDialog();
                if (frm.SortieSelectionnee != frmImpressionDialog.Sortie.annule)
                {
                    PrinterSettings prtSettings = null;
                    if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                    {
                        prtSettings = new PrinterSettings();
                        prtSettings.PrinterName = frm.ImprimanteChoisie;
                        prtSettings.Copies = frm.NbrCopies;
                    }

                    ImpRapport imp = new ImpRapport(prtSettings, ImpRapport.Rapport.reserve, idProduit, lstDetails, idStck);

                    if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante) imp.Imprimer();
                    else if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
                    {
                        var PreviewMDIChild = new PrintPreviewDialog();
                        // Disables the first button of the preview's toolbar, whether it is a
                        // ToolStrip or the older ToolBar, so the preview cannot print.
                        foreach (Control c in PreviewMDIChild.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                        // Shown as a non-modal, maximised child of this form's MDI parent at 100%
                        // zoom, with the report as its print document.
                        PreviewMDIChild.MdiParent = MdiParent;
                        PreviewMDIChild.PrintPreviewControl.AutoZoom = false;
                        PreviewMDIChild.PrintPreviewControl.Zoom = 1;
                        PreviewMDIChild.WindowState = FormWindowState.Maximized;
                        PreviewMDIChild.Document = imp;
                        PreviewMDIChild.Show();
                    }
                }

            }
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The grid is read-only, full-row-select and in virtual
        /// mode, and its four handlers plus Shown, the toolbar items, the on-order label and the
        /// checkbox are all hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReserveEtQteVendue));
            DataGridViewCellStyle styleAlternance = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            DataGridViewCellStyle styleDefaut = new DataGridViewCellStyle();
            DataGridViewCellStyle styleReference = new DataGridViewCellStyle();
            DataGridViewCellStyle styleQteRequise = new DataGridViewCellStyle();
            DataGridViewCellStyle styleQteReserve = new DataGridViewCellStyle();
            DataGridViewCellStyle styleStatut = new DataGridViewCellStyle();
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            qitmQuit = new Qios.DevSuite.Components.QToolItem(components);
            qitmImprimer = new Qios.DevSuite.Components.QToolItem(components);
            lblDescription = new Label();
            label1 = new Label();
            label2 = new Label();
            lblQteEnMain = new Label();
            lblEnComm = new Label();
            lblQteManquante = new Label();
            lblQteTotalRequis = new Label();
            label5 = new Label();
            label6 = new Label();
            cmbSuccursale = new ComboBox();
            label3 = new Label();
            lblQteReserve = new Label();
            label7 = new Label();
            chkAfficherTousLesStocks = new CheckBox();
            pnlSuccursale = new Flickering.CustomPanel();
            label8 = new Label();
            label4 = new Label();
            dgvDetails = new CustomCtrl.CustomDataGridView();
            ColStock = new DataGridViewTextBoxColumn();
            colReference = new DataGridViewTextBoxColumn();
            colDateRequise = new DataGridViewTextBoxColumn();
            ColClient = new DataGridViewTextBoxColumn();
            colVendeur = new DataGridViewTextBoxColumn();
            ColLigne = new DataGridViewTextBoxColumn();
            colQteRequise = new DataGridViewTextBoxColumn();
            colQteReserve = new DataGridViewTextBoxColumn();
            colStatut = new DataGridViewTextBoxColumn();
            colSuccursaleTransac = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            pnlSuccursale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDetails).BeginInit();
            SuspendLayout();
            // qRibbonCaption1
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(973, 28);
            qRibbonCaption1.TabIndex = 287;
            qRibbonCaption1.Text = "Réserve et quantité vendue";
            // qToolBar1
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new Point(-1, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new Size(159, 30);
            qToolBar1.TabIndex = 288;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmQuit, qitmImprimer });
            // qitmQuit
            qitmQuit.Icon = (Icon)resources.GetObject("qitmQuit.Icon");
            qitmQuit.Title = Strings.en_CA.EntreeDesDonnees.Fermer;
            qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmQuit_MenuItemActivated);
            // qitmImprimer
            qitmImprimer.Icon = (Icon)resources.GetObject("qitmImprimer.Icon");
            qitmImprimer.Title = "Imprimer";
            qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmImprimer_MenuItemActivated);
            // lblDescription
            lblDescription.AutoSize = true;
            lblDescription.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDescription.Location = new Point(164, 33);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(0, 17);
            lblDescription.TabIndex = 290;
            // label1
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(10, 69);
            label1.Name = "label1";
            label1.Size = new Size(96, 17);
            label1.TabIndex = 291;
            label1.Text = "Qté en main";
            // label2
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.Location = new Point(10, 88);
            label2.Name = "label2";
            label2.Size = new Size(139, 17);
            label2.TabIndex = 292;
            label2.Text = "Qté en commande";
            // lblQteEnMain
            lblQteEnMain.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblQteEnMain.Location = new Point(164, 69);
            lblQteEnMain.Name = "lblQteEnMain";
            lblQteEnMain.Size = new Size(120, 17);
            lblQteEnMain.TabIndex = 293;
            lblQteEnMain.TextAlign = ContentAlignment.MiddleRight;
            // lblEnComm
            lblEnComm.Cursor = Cursors.Hand;
            lblEnComm.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
            lblEnComm.ForeColor = SystemColors.HotTrack;
            lblEnComm.Location = new Point(164, 88);
            lblEnComm.Name = "lblEnComm";
            lblEnComm.Size = new Size(120, 17);
            lblEnComm.TabIndex = 294;
            lblEnComm.TextAlign = ContentAlignment.MiddleRight;
            lblEnComm.Click += new EventHandler(lblEnComm_Click);
            // lblQteManquante
            lblQteManquante.Cursor = Cursors.Arrow;
            lblQteManquante.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblQteManquante.ForeColor = Color.Black;
            lblQteManquante.Location = new Point(501, 88);
            lblQteManquante.Name = "lblQteManquante";
            lblQteManquante.Size = new Size(120, 17);
            lblQteManquante.TabIndex = 298;
            lblQteManquante.TextAlign = ContentAlignment.MiddleRight;
            // lblQteTotalRequis
            lblQteTotalRequis.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblQteTotalRequis.Location = new Point(501, 69);
            lblQteTotalRequis.Name = "lblQteTotalRequis";
            lblQteTotalRequis.Size = new Size(120, 17);
            lblQteTotalRequis.TabIndex = 297;
            lblQteTotalRequis.TextAlign = ContentAlignment.MiddleRight;
            // label5
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.Location = new Point(347, 88);
            label5.Name = "label5";
            label5.Size = new Size(119, 17);
            label5.TabIndex = 296;
            label5.Text = "Qté manquante";
            // label6
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.Location = new Point(347, 69);
            label6.Name = "label6";
            label6.Size = new Size(139, 17);
            label6.TabIndex = 295;
            label6.Text = "Qté totale requise";
            // cmbSuccursale
            cmbSuccursale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSuccursale.FormattingEnabled = true;
            cmbSuccursale.Location = new Point(781, 85);
            cmbSuccursale.Name = "cmbSuccursale";
            cmbSuccursale.Size = new Size(180, 23);
            cmbSuccursale.TabIndex = 300;
            // label3
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.Location = new Point(778, 69);
            label3.Name = "label3";
            label3.Size = new Size(88, 17);
            label3.TabIndex = 301;
            label3.Text = "Succursale";
            // lblQteReserve
            lblQteReserve.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblQteReserve.Location = new Point(164, 108);
            lblQteReserve.Name = "lblQteReserve";
            lblQteReserve.Size = new Size(120, 17);
            lblQteReserve.TabIndex = 303;
            lblQteReserve.TextAlign = ContentAlignment.MiddleRight;
            // label7
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.Location = new Point(10, 108);
            label7.Name = "label7";
            label7.Size = new Size(103, 17);
            label7.TabIndex = 302;
            label7.Text = "Qté réservée";
            // chkAfficherTousLesStocks
            chkAfficherTousLesStocks.AutoSize = true;
            chkAfficherTousLesStocks.Location = new Point(13, 147);
            chkAfficherTousLesStocks.Name = "chkAfficherTousLesStocks";
            chkAfficherTousLesStocks.Size = new Size(176, 19);
            chkAfficherTousLesStocks.TabIndex = 304;
            chkAfficherTousLesStocks.Text = "Afficher pour tous les stocks";
            chkAfficherTousLesStocks.UseVisualStyleBackColor = true;
            chkAfficherTousLesStocks.CheckedChanged += new EventHandler(chkAfficherTousLesStocks_CheckedChanged);
            // pnlSuccursale
            pnlSuccursale.Controls.Add(label8);
            pnlSuccursale.Controls.Add(label4);
            pnlSuccursale.Location = new Point(684, 147);
            pnlSuccursale.Name = "pnlSuccursale";
            pnlSuccursale.Size = new Size(277, 19);
            pnlSuccursale.TabIndex = 305;
            // label8
            label8.AutoSize = true;
            label8.BackColor = Color.Firebrick;
            label8.ForeColor = SystemColors.ControlText;
            label8.Location = new Point(73, 0);
            label8.Name = "label8";
            label8.Size = new Size(202, 15);
            label8.TabIndex = 1;
            label8.Text = "Réservé à une différente succursale";
            // label4
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label4.Location = new Point(4, 0);
            label4.Name = "label4";
            label4.Size = new Size(63, 15);
            label4.TabIndex = 0;
            label4.Text = "Légende";
            // dgvDetails
            dgvDetails.AllowUserToAddRows = false;
            dgvDetails.AllowUserToDeleteRows = false;
            dgvDetails.AllowUserToResizeRows = false;
            styleAlternance.BackColor = SystemColors.GradientInactiveCaption;
            dgvDetails.AlternatingRowsDefaultCellStyle = styleAlternance;
            dgvDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvDetails.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvDetails.BackgroundColor = SystemColors.ButtonHighlight;
            dgvDetails.BorderStyle = BorderStyle.None;
            dgvDetails.CellBorderStyle = DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleEntetes.ForeColor = SystemColors.Window;
            styleEntetes.SelectionBackColor = SystemColors.Highlight;
            styleEntetes.SelectionForeColor = SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.False;
            dgvDetails.ColumnHeadersDefaultCellStyle = styleEntetes;
            dgvDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDetails.Columns.AddRange(new DataGridViewColumn[] { ColStock, colReference, colDateRequise, ColClient, colVendeur, ColLigne, colQteRequise, colQteReserve, colStatut, colSuccursaleTransac });
            styleDefaut.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleDefaut.BackColor = SystemColors.Window;
            styleDefaut.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleDefaut.ForeColor = SystemColors.ControlText;
            styleDefaut.SelectionBackColor = SystemColors.Control;
            styleDefaut.SelectionForeColor = SystemColors.ControlText;
            styleDefaut.WrapMode = DataGridViewTriState.False;
            dgvDetails.DefaultCellStyle = styleDefaut;
            dgvDetails.EnableHeadersVisualStyles = false;
            dgvDetails.GridColor = SystemColors.ButtonHighlight;
            dgvDetails.Location = new Point(13, 172);
            dgvDetails.MultiSelect = false;
            dgvDetails.Name = "dgvDetails";
            dgvDetails.ReadOnly = true;
            dgvDetails.RowHeadersVisible = false;
            dgvDetails.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDetails.Size = new Size(948, 491);
            dgvDetails.TabIndex = 289;
            dgvDetails.TabStop = false;
            dgvDetails.VirtualMode = true;
            dgvDetails.CellClick += new DataGridViewCellEventHandler(dgvDetails_CellClick);
            dgvDetails.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvDetails_CellFormatting);
            dgvDetails.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvDetails_CellValueNeeded);
            dgvDetails.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvDetails_ColumnHeaderMouseClick);
            // ColStock
            ColStock.HeaderText = "Stock";
            ColStock.Name = "ColStock";
            ColStock.ReadOnly = true;
            ColStock.Visible = false;
            ColStock.Width = 80;
            // colReference
            styleReference.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, 0);
            styleReference.ForeColor = SystemColors.HotTrack;
            colReference.DefaultCellStyle = styleReference;
            colReference.HeaderText = "Référence";
            colReference.Name = "colReference";
            colReference.ReadOnly = true;
            colReference.Width = 80;
            // colDateRequise
            colDateRequise.HeaderText = "Date requise";
            colDateRequise.Name = "colDateRequise";
            colDateRequise.ReadOnly = true;
            // ColClient
            ColClient.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColClient.HeaderText = "Client";
            ColClient.Name = "ColClient";
            ColClient.ReadOnly = true;
            // colVendeur
            colVendeur.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colVendeur.HeaderText = "Vendeur";
            colVendeur.Name = "colVendeur";
            colVendeur.ReadOnly = true;
            // ColLigne
            ColLigne.HeaderText = "Ligne";
            ColLigne.Name = "ColLigne";
            ColLigne.ReadOnly = true;
            ColLigne.Width = 40;
            // colQteRequise
            styleQteRequise.Alignment = DataGridViewContentAlignment.MiddleRight;
            colQteRequise.DefaultCellStyle = styleQteRequise;
            colQteRequise.HeaderText = "Qté requise";
            colQteRequise.Name = "colQteRequise";
            colQteRequise.ReadOnly = true;
            // colQteReserve
            styleQteReserve.Alignment = DataGridViewContentAlignment.MiddleRight;
            colQteReserve.DefaultCellStyle = styleQteReserve;
            colQteReserve.HeaderText = "Qté réservée";
            colQteReserve.Name = "colQteReserve";
            colQteReserve.ReadOnly = true;
            // colStatut
            colStatut.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            styleStatut.WrapMode = DataGridViewTriState.True;
            colStatut.DefaultCellStyle = styleStatut;
            colStatut.HeaderText = "Statut";
            colStatut.Name = "colStatut";
            colStatut.ReadOnly = true;
            // colSuccursaleTransac
            colSuccursaleTransac.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colSuccursaleTransac.HeaderText = "Succursale transaction";
            colSuccursaleTransac.Name = "colSuccursaleTransac";
            colSuccursaleTransac.ReadOnly = true;
            // frmReserveEtQteVendue
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(973, 675);
            Controls.Add(pnlSuccursale);
            Controls.Add(chkAfficherTousLesStocks);
            Controls.Add(lblQteReserve);
            Controls.Add(label7);
            Controls.Add(cmbSuccursale);
            Controls.Add(lblQteManquante);
            Controls.Add(lblQteTotalRequis);
            Controls.Add(label5);
            Controls.Add(label6);
            Controls.Add(lblEnComm);
            Controls.Add(lblQteEnMain);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(lblDescription);
            Controls.Add(dgvDetails);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qToolBar1);
            Controls.Add(label3);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmReserveEtQteVendue";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Réserve et quantité vendue";
            Shown += new EventHandler(frmReserveEtQteVendue_Shown);
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            pnlSuccursale.ResumeLayout(false);
            pnlSuccursale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDetails).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
