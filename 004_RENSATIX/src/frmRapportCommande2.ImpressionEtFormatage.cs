/*
 * Fills the unconfirmed-orders grid, builds a printable report for whichever tab is active, turns
 * the rows ticked in the min/max and backorder grids into a purchase order, and handles editing
 * and painting for those two grids. dgvProduitMin and dgvProduitBO read and write lstMin and
 * lstProduitBO by row index, so these lists are the state the grid handlers, the print handler and
 * the order handler share. Each report gets a ReportHeader filled from the form's current filters,
 * then CreateDocument runs and the result opens in a frmPrint window. The order handler commits
 * any pending cell edit first, so the Selectionner flags it reads are current.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.BO;
using static RENSATIX.Entites.Parametre;
using Dapper;
using RENSATIX.Rapports;
using RENSATIX.VirtualMode;
using MySqlConnector;
using RENSATIX.Rapports.Gestion;
using RENSATIX.Rapports.Commande;
using System.Xml.Serialization;

namespace RENSATIX
{
    public partial class frmRapportCommande2 : QRibbonForm
    {
        /// <summary>
        /// Clears the grid before each run, so repeated clicks replace the rows instead of
        /// appending to them; the supplier filter text is trimmed before the query.
        /// </summary>
        private void btnGenererCommandeNonConfirme_Click(object sender, EventArgs e)
        {
            this.txtNCNoCommande.ResetText();
            this.dgvCommandeNonConfirme.Rows.Clear();
            foreach (var item in Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstCommandesNonConfirmees(this.txtNCFournisseur.Text.Trim()))
            {
                int index = this.dgvCommandeNonConfirme.Rows.Add();
                this.dgvCommandeNonConfirme.Rows[index].Cells[0].Value = item.Id;
                this.dgvCommandeNonConfirme.Rows[index].Cells[1].Value = item.NoCommande;
                this.dgvCommandeNonConfirme.Rows[index].Cells[2].Value = item.Date.ToShortDateString();
                // A reception date equal to the default year-1 value means no date, so cell 3
                // stays null; when printing, Convert.ToDateTime turns that null string back into
                // DateTime.MinValue.
                if (item.DateReceptionPrevue.Date != new DateTime(1, 1, 1).Date)
                    this.dgvCommandeNonConfirme.Rows[index].Cells[3].Value = item.DateReceptionPrevue.ToShortDateString();
                this.dgvCommandeNonConfirme.Rows[index].Cells[4].Value = item.Fournisseur;
                this.dgvCommandeNonConfirme.Rows[index].Cells[5].Value = item.StrUsager;
                this.dgvCommandeNonConfirme.Rows[index].Cells[6].Value = item.StrSuccursale;
                this.dgvCommandeNonConfirme.Rows[index].Cells[7].Value = item.Commentaire;
            }
            // Leaves no row highlighted after the grid is refilled.
            this.dgvCommandeNonConfirme.ClearSelection();
        }

        /// <summary>
        /// Picks the report from qTabControl1.SelectedTab. The min/max, backorder and on-order
        /// branches return early when their list is null or empty. The unconfirmed branch reads the
        /// grid instead, so it can print a report with no rows.
        /// </summary>
        private void qImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.qTabControl1.SelectedTab == this.qtabMinMax)
            {
                if (this.lstMin == null || !(this.lstMin.Count > 0))
                    return;
                // Every report header takes the company name from InfoCompagnie.
                InfoCompagnie infoCompagnie = new InfoCompagnie((string)null, (string)null, true);
                ReportHeader reportHeader = new ReportHeader();
                reportHeader.Company = infoCompagnie.Nom;
                // Index 0 of cmbSuccursale counts as no branch filter, so Branch is set only for a
                // real selection.
                if (this.cmbSuccursale.SelectedIndex > 0)
                    reportHeader.Branch = this.cmbSuccursale.Text;
                // The header shows the label text, not the typed code, and only when the supplier
                // box is not blank.
                if (!string.IsNullOrWhiteSpace(this.txtFournisseurMin.Text))
                    reportHeader.Supplier = this.lblFournisseurMin.Text;
                // Records which quantity basis the min/max figures use; if neither radio button is
                // checked, Installation stays unset.
                if (this.rdQteEnMain.Checked)
                    reportHeader.Installation = Langue.IsAnglais() ? "According to the on hand quantity" : "Selon la quantité en main";
                else if (this.rdQteDispo.Checked)
                    reportHeader.Installation = Langue.IsAnglais() ? "According to the available quantity" : "Selon la quantité disponible";
                if (Langue.IsAnglais())
                    reportHeader.Title = "MINIMUM / MAXIMUM REPORT";
                else
                    reportHeader.Title = "RAPPORT DES MINIMUM / MAXIMUM";
                // The report uses lstMin as it stands, including quantities and selections edited
                // in the grid.
                XtraMinMax rep = new XtraMinMax(reportHeader, this.lstMin);
                rep.CreateDocument();
                this.Cursor = Cursors.Default;
                new frmPrint(rep).Show();
            }
            else if (this.qTabControl1.SelectedTab == this.qtabBackOrder)
            {
                if (this.lstProduitBO == null || !(this.lstProduitBO.Count > 0))
                    return;
                InfoCompagnie infoCompagnie = new InfoCompagnie((string)null, (string)null, true);
                ReportHeader reportHeader = new ReportHeader();
                reportHeader.Company = infoCompagnie.Nom;
                if (this.cmbSuccursale.SelectedIndex > 0)
                    reportHeader.Branch = this.cmbSuccursale.Text;
                if (!string.IsNullOrWhiteSpace(this.txtFournisseurBO.Text))
                    reportHeader.Supplier = this.lblFournisseurBO.Text;
                if (Langue.IsAnglais())
                    reportHeader.Title = "BACKORDER REPORT";
                else
                    reportHeader.Title = "RAPPORT DES BACKORDER";
                XtraBO rep = new XtraBO(reportHeader, this.lstProduitBO);
                rep.CreateDocument();
                this.Cursor = Cursors.Default;
                new frmPrint(rep).Show();
            }
            else if (this.qTabControl1.SelectedTab == this.qtabEnCommande)
            {
                if (this.lstProduitEnCommande == null || !(this.lstProduitEnCommande.Count > 0))
                    return;
                InfoCompagnie infoCompagnie = new InfoCompagnie((string)null, (string)null, true);
                ReportHeader reportHeader = new ReportHeader();
                reportHeader.Company = infoCompagnie.Nom;
                if (this.cmbSuccursale.SelectedIndex > 0)
                    reportHeader.Branch = this.cmbSuccursale.Text;
                if (!string.IsNullOrWhiteSpace(this.txtFournEnCommande.Text))
                    reportHeader.Supplier = this.lblFournEnCommande.Text;
                if (!string.IsNullOrWhiteSpace(this.txtProduitEnCommande.Text))
                    reportHeader.ProduitDe = this.lblDescriptionEnCommande.Text;
                // A date filter reaches the header only when its text box is non-blank and its
                // date differs from the default year-1 value; a cleared picker adds no bound.
                if (!string.IsNullOrWhiteSpace(this.dtpReceptionDu.txtDate.Text) && this.dtpReceptionDu.Date.Date != new DateTime(1, 1, 1).Date)
                    reportHeader.FromDate = new DateTime?(this.dtpReceptionDu.Date);
                if (!string.IsNullOrWhiteSpace(this.dtpReceptionAu.txtDate.Text) && this.dtpReceptionAu.Date.Date != new DateTime(1, 1, 1).Date)
                    reportHeader.ToDate = new DateTime?(this.dtpReceptionAu.Date);
                if (this.cmbStatut.SelectedIndex > 0)
                    reportHeader.Statut = this.cmbStatut.Text;
                if (this.cmbModeLivraison.SelectedIndex > 0)
                    reportHeader.ModeLivraison = this.cmbModeLivraison.Text;
                if (Langue.IsAnglais())
                    reportHeader.Title = "PRODUCTS ON ORDER";
                else
                    reportHeader.Title = "PRODUITS EN COMMANDE";
                // The order total is computed from the same list and passed to the report as a
                // separate argument.
                decimal TotalCommande = CalculerTotalCommande(lstProduitEnCommande);
                XtraEnCommande rep = new XtraEnCommande(reportHeader, this.lstProduitEnCommande, TotalCommande);
                rep.CreateDocument();
                this.Cursor = Cursors.Default;
                new frmPrint(rep).Show();
            }
            else
            {
                // Any other tab prints nothing.
                if (this.qTabControl1.SelectedTab != this.qtabCommandesNonConfirmees)
                    return;
                // Rows are read back from the grid cells, so the report matches what was last
                // generated, including its column order (1 = number, 2 = date, 3 = expected date,
                // 4 to 7 = supplier, user, branch, comment).
                List<CommandeFournisseur> lstCommandeFournisseur = new List<CommandeFournisseur>();
                for (int index = 0; index < this.dgvCommandeNonConfirme.RowCount; ++index)
                {
                    CommandeFournisseur commandeFournisseur = new CommandeFournisseur();
                    commandeFournisseur.NoCommande = (string)this.dgvCommandeNonConfirme.Rows[index].Cells[1].Value;
                    // The dates were stored with ToShortDateString, so parsing them depends on the
                    // same current culture.
                    commandeFournisseur.Date = Convert.ToDateTime((string)this.dgvCommandeNonConfirme.Rows[index].Cells[2].Value);
                    commandeFournisseur.DateReceptionPrevue = Convert.ToDateTime((string)this.dgvCommandeNonConfirme.Rows[index].Cells[3].Value);
                    commandeFournisseur.Fournisseur = (string)this.dgvCommandeNonConfirme.Rows[index].Cells[4].Value;
                    commandeFournisseur.StrUsager = (string)this.dgvCommandeNonConfirme.Rows[index].Cells[5].Value;
                    commandeFournisseur.StrSuccursale = (string)this.dgvCommandeNonConfirme.Rows[index].Cells[6].Value;
                    commandeFournisseur.Commentaire = (string)this.dgvCommandeNonConfirme.Rows[index].Cells[7].Value;
                    lstCommandeFournisseur.Add(commandeFournisseur);
                }
                InfoCompagnie infoCompagnie = new InfoCompagnie((string)null, (string)null, true);
                ReportHeader reportHeader = new ReportHeader();
                reportHeader.Company = infoCompagnie.Nom;
                if (this.cmbSuccursale.SelectedIndex > 0)
                    reportHeader.Branch = this.cmbSuccursale.Text;
                if (!string.IsNullOrWhiteSpace(this.txtNCFournisseur.Text))
                    reportHeader.Supplier = this.lblNCFournisseur.Text;
                if (Langue.IsAnglais())
                    reportHeader.Title = "UNCONFIRMED PURCHASE ORDERS REPORT";
                else
                    reportHeader.Title = "RAPPORT DES COMMANDES NON CONFIRMÉES";
                XtraNonConfirme rep = new XtraNonConfirme(reportHeader, lstCommandeFournisseur);
                rep.CreateDocument();

                this.Cursor = Cursors.Default;
                new frmPrint(rep).Show();
            }
        }

        /// <summary>
        /// Builds a purchase order from the ticked min/max and backorder rows, opening a new order
        /// form or loading the rows into the existing one.
        /// </summary>
        private void qitmCommander_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A checkbox click stays uncommitted until EndEdit; without it, CellValuePushed would
            // not yet have set Selectionner on the last clicked row.
            if (this.dgvProduitMin.IsCurrentCellDirty)
                this.dgvProduitMin.EndEdit();
            if (this.dgvProduitBO.IsCurrentCellDirty)
                this.dgvProduitBO.EndEdit();

            // A null list counts as having no selection; the warning appears only when neither
            // list has a ticked row.
            if ((this.lstMin == null || this.lstMin.Count(m => m.Selectionner) <= 0) && (this.lstProduitBO == null || this.lstProduitBO.Count(b => b.Selectionner) <= 0))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must select at least one product to order";
                else
                    message = "Vous devez sélectionner au moins un produit à commander";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                // Null lists become empty lists, so the FindAll calls below work when only one
                // grid has data.
                if (this.lstMin == null)
                    this.lstMin = new List<QteMinimale>();
                if (this.lstProduitBO == null)
                    this.lstProduitBO = new List<VmBackorder>();
                List<QteMinimale> lstMinNew = this.lstMin.FindAll(new Predicate<QteMinimale>(m => m.Selectionner));
                List<VmBackorder> lstBoNew = this.lstProduitBO.FindAll(new Predicate<VmBackorder>(b => b.Selectionner));
                // Groups the selections by supplier number. Example: min rows from supplier A and
                // A plus backorder rows from B give one group on each side, the first rows differ,
                // and the user is asked to confirm. When only one list has selections, the other
                // group count is 0 and no comparison is made.
                var groupMin = from p in lstMinNew group p by p.NoFournisseur;
                var groupBo = from p in lstBoNew group p by p.NoFournisseur;
                if (groupMin.Count() > 1 || groupBo.Count() > 1 || (groupMin.Count() == 1 && groupBo.Count() == 1 && lstMinNew[0].NoFournisseur != lstBoNew[0].NoFournisseur))
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "Not all selected products have the same supplier. Would you like to continue?";
                    else
                        message = "Les produits sélectionnés n'ont pas tous le même fournisseur. Désirez-vous continuer?";
                    // Answering No cancels the whole order; Yes continues with mixed suppliers.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                }
                // A missing reference, or a form whose window handle does not exist, leads to a
                // new MDI child form that receives both selections and the on-hand flag.
                if (this.FrmBonDeCommande == null || this.FrmBonDeCommande != null && !this.FrmBonDeCommande.IsHandleCreated)
                {
                    frmBonDeCommande frmCommande = new frmBonDeCommande(frmBonDeCommande.Provenance.rapport, lstMinNew, lstBoNew, this.rdQteEnMain.Checked);
                    frmCommande.MdiParent = this.MdiParent;
                    frmCommande.Show();
                }
                else
                {
                    // The existing form is hidden while it imports, then shown again; the
                    // reference is then cleared, so a later order opens a new form unless the
                    // field is assigned again.
                    this.FrmBonDeCommande.Visible = false;
                    this.FrmBonDeCommande.ImporterMinimale(lstMinNew, this.rdQteEnMain.Checked);
                    this.FrmBonDeCommande.ImporterBo(lstBoNew);
                    this.FrmBonDeCommande.Show();
                    this.FrmBonDeCommande = null;
                }
            }
        }

        /// <summary>
        /// Writes grid edits back into lstMin. Row indexes map directly to list indexes, and
        /// indexes outside the list are ignored.
        /// </summary>
        private void dgvProduitMin_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstMin.Count)
                return;
            switch (this.dgvProduitMin.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionnerMin":
                    this.lstMin[e.RowIndex].Selectionner = (bool)e.Value;
                    break;
                case "ColACommMin":
                    // A negative quantity is ignored: the value is not stored and the row is not
                    // ticked.
                    decimal d = Methodes.champDecimal(e.Value);
                    if (d < new decimal(0))
                        break;
                    // Zero means fill up to the maximum. Example: Maximum 50 and EnMain 12 give
                    // ACommander 38 on the on-hand basis; on the available basis Disponible is
                    // subtracted instead. If neither radio button is checked, ACommander stays as
                    // it was.
                    if (d == new decimal(0))
                    {
                        if (this.rdQteEnMain.Checked)
                            this.lstMin[e.RowIndex].ACommander = this.lstMin[e.RowIndex].Maximum - this.lstMin[e.RowIndex].EnMain;
                        else if (this.rdQteDispo.Checked)
                            this.lstMin[e.RowIndex].ACommander = this.lstMin[e.RowIndex].Maximum - this.lstMin[e.RowIndex].Disponible;
                    }
                    else
                        this.lstMin[e.RowIndex].ACommander = d;
                    // Any accepted quantity ticks the row; Refresh redraws the grid so the
                    // checkbox shows the change.
                    this.lstMin[e.RowIndex].Selectionner = true;
                    this.dgvProduitMin.Refresh();
                    break;
            }
        }

        private void frmRapportCommande2_Enter(object sender, EventArgs e)
        {
        }

        private void frmRapportCommande2_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes grid edits back into lstProduitBO, using the same index mapping and bounds check
        /// as the min/max grid.
        /// </summary>
        private void dgvProduitBO_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstProduitBO.Count)
                return;
            switch (this.dgvProduitBO.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionner":
                    this.lstProduitBO[e.RowIndex].Selectionner = (bool)e.Value;
                    break;
                case "ColACommandeBO":
                    decimal d = Methodes.champDecimal(e.Value);
                    if (d < new decimal(0))
                        break;
                    // Zero orders the shortfall: Disponible of -7 gives ACommander 7. A positive
                    // entry is stored as typed.
                    this.lstProduitBO[e.RowIndex].ACommander = !(d == new decimal(0)) ? d : Math.Abs(this.lstProduitBO[e.RowIndex].Disponible);
                    this.lstProduitBO[e.RowIndex].Selectionner = true;
                    this.dgvProduitBO.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Shows the reserve cell in dark red when that product is set to ignore its reserve.
        /// </summary>
        private void dgvProduitMin_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstMin.Count)
                return;
            if (this.dgvProduitMin.Columns[e.ColumnIndex].Name == "ColResMin" && this.lstMin[e.RowIndex].IgnorerReserve)
                e.CellStyle.ForeColor = Color.DarkRed;
        }

        /// <summary>
        /// Backorder version of the same reserve highlighting, on column ColReserveBO.
        /// </summary>
        private void dgvProduitBO_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstProduitBO.Count)
                return;
            if (this.dgvProduitBO.Columns[e.ColumnIndex].Name == "ColReserveBO" && this.lstProduitBO[e.RowIndex].IgnorerReserve)
                e.CellStyle.ForeColor = Color.DarkRed;
        }

        /// <summary>
        /// Unlike the other reports, this one queries the database directly, for delivery slips
        /// that are not fully shipped.
        /// </summary>
        private void qitmBlEmis_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            InfoCompagnie infoCompagnie = new InfoCompagnie((string)null, (string)null, true);
            ReportHeader reportHeader = new ReportHeader();
            reportHeader.Company = infoCompagnie.Nom;
            if (this.cmbSuccursale.SelectedIndex > 0)
                reportHeader.Branch = this.cmbSuccursale.Text;
            if (Langue.IsAnglais())
                reportHeader.Title = "Delivery slips issued, prepared and partially shipped".ToUpper();
            else
                reportHeader.Title = "Rapport des bons de livraison émis, préparés et partiellement expédiés".ToUpper();
            List<LivraisonNonExpedie> lstLivraisonNonExpedie;
            using (IDbConnection connection = new MySqlConnection(Util.GetConnectionString((string)null, true, (string)null)))
            {
                DynamicParameters parameters = new DynamicParameters();
                // Status ids are found by their Numero in the cached status list. Each Numero must
                // be present, otherwise Find returns null and reading Id throws.
                parameters.Add("@cmpl", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id, new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                parameters.Add("@exp", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id, new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                parameters.Add("@ann", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id, new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                parameters.Add("@pexp", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id, new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                parameters.Add("@ppp", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id, new DbType?(DbType.Int32), new ParameterDirection?());
                // The branch parameter is added only for a real branch selection; the query text
                // itself is also built from the selected branch value.
                if (this.cmbSuccursale.SelectedIndex > 0)
                    parameters.Add("@succ", Convert.ToInt32(this.cmbSuccursale.SelectedValue), new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                // The connection is opened only if still closed, and the using block disposes it
                // once the rows are read.
                if (connection.State == ConnectionState.Closed)
                    connection.Open();
                IDbConnection connection1 = connection;
                string queryBonLivraison = MethodesRapport.GetQueryBonLivraison(Convert.ToInt32(this.cmbSuccursale.SelectedValue));
                DynamicParameters param = parameters;
                int? commandTimeout = new int?();
                CommandType? commandType = new CommandType?(CommandType.Text);
                // The cast to List works because a buffered Dapper query (the true argument)
                // returns its rows as a List.
                lstLivraisonNonExpedie = (List<LivraisonNonExpedie>)connection1.Query<LivraisonNonExpedie>(queryBonLivraison, param, (IDbTransaction)null, true, commandTimeout, commandType);
            }
            XtraLivraisonsNonExpediees rep = new XtraLivraisonsNonExpediees(reportHeader, lstLivraisonNonExpedie, 0);
            rep.CreateDocument();
            this.Cursor = Cursors.Default;
            new frmPrint(rep).Show();
        }

        /// <summary>
        /// In consultation mode, any tab other than the on-order tab is refused. Tab indexes are
        /// compared as TabIndex - 1 against the new selected index.
        /// </summary>
        private void qTabControl1_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs args)
        {
            if (this.consultation && args.NewSelectedIndex != this.qtabEnCommande.TabIndex - 1)
            {
                args.Cancel = true;
            }
            else
            {
                // groupBox1 is hidden on the unconfirmed-orders and on-order tabs and shown on the
                // others.
                if (args.NewSelectedIndex == this.qtabCommandesNonConfirmees.TabIndex - 1 || args.NewSelectedIndex == this.qtabEnCommande.TabIndex - 1)
                    this.groupBox1.Visible = false;
                else
                    this.groupBox1.Visible = true;
            }
        }

        /// <summary>
        /// Replaces the checkbox column's header with an image; cells other than that header keep
        /// default painting.
        /// </summary>
        private void dgvProduitBO_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || this.dgvProduitBO.Columns[e.ColumnIndex].Name != "ColSelectionner")
                return;
            e.PaintBackground(e.ClipBounds, false);
            Point location = e.CellBounds.Location;
            // Centers the image horizontally; vertically it sits 7 pixels above the middle of the
            // header, so a 30-pixel header gives an offset of 8.
            location.X += (e.CellBounds.Width - this.imgColumnHeader.ImageSize.Width) / 2;
            location.Y += this.dgvProduitBO.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 7;
            this.imgColumnHeader.Draw(e.Graphics, location, 0);
            // Handled stops the grid from painting the default header text over the image.
            e.Handled = true;
        }

        /// <summary>
        /// Same header image drawing for the min/max checkbox column.
        /// </summary>
        private void dgvProduitMin_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || this.dgvProduitMin.Columns[e.ColumnIndex].Name != "ColSelectionnerMin")
                return;
            e.PaintBackground(e.ClipBounds, false);
            Point location = e.CellBounds.Location;
            location.X += (e.CellBounds.Width - this.imgColumnHeader.ImageSize.Width) / 2;
            location.Y += this.dgvProduitMin.Columns["ColSelectionnerMin"].HeaderCell.Size.Height / 2 - 7;
            this.imgColumnHeader.Draw(e.Graphics, location, 0);
            e.Handled = true;
        }

        /// <summary>
        /// Double-clicking any column header of this grid flips all rows to the opposite of the
        /// first row's state: if row 0 is ticked, every row is unticked.
        /// </summary>
        private void dgvProduitBO_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2 || (this.lstProduitBO == null || this.lstProduitBO.Count <= 0))
                return;
            bool state = !this.lstProduitBO[0].Selectionner;
            this.lstProduitBO.ForEach(m => m.Selectionner = state);
            this.dgvProduitBO.Refresh();
        }

        /// <summary>
        /// Same toggle-all behavior for lstMin; Refresh is needed because the grid reads from the
        /// list.
        /// </summary>
        private void dgvProduitMin_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2 || (this.lstMin == null || this.lstMin.Count <= 0))
                return;
            bool state = !this.lstMin[0].Selectionner;
            this.lstMin.ForEach(m => m.Selectionner = state);
            this.dgvProduitMin.Refresh();
        }

        /// <summary>
        /// Disposes the designer-created components before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
