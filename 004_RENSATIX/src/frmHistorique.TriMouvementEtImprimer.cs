/*
 * Sorts the movement history grid when a column header is clicked, and builds a printable report
 * for whichever history tab is open. A header click flips the clicked column's sort glyph, clears
 * the glyphs on every other column and reorders the shared field lstAffMouvement by the property
 * tied to that column. It then rebuilds the grid as that many blank rows, because no cell values
 * are set here. The print menu item reads the filter controls of the active tab into a
 * ReportHeader and pairs it with that tab's list (lstAffMouvement, lstAffSuivis, lstAffDtl or
 * lstSuiviHoraire). It then renders the report and opens it in a frmPrint window. Because the
 * movement report is built from lstAffMouvement, it uses whatever order the last header click left
 * in that list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmHistorique : QRibbonForm
    {
        #region EVENEMENTS

        #region DGVMOUVEMENT

        /// <summary>
        /// Only a left click changes anything. The glyph on the clicked header holds the sort state
        /// between clicks, so there is no separate sort field. For example, a first click on column
        /// 6 (glyph None) sorts ascending by DateMouvement, a second click sorts descending, and a
        /// third sorts ascending again.
        /// </summary>
        private void dgvMouvement_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Starts as descending. It becomes ascending whenever the current glyph is
                // anything other than Ascending, so both None and Descending lead to an ascending
                // sort.
                bool bAscending = false;

                if (dgvMouvement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    bAscending = true;
                    dgvMouvement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvMouvement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears every other header so that only the column just sorted shows a glyph.
                // Otherwise an old arrow would still show on a column the list is no longer sorted
                // by.
                foreach (DataGridViewColumn dgvCol in dgvMouvement.Columns)
                {
                    if (dgvCol.Index == e.ColumnIndex)
                        continue;

                    dgvCol.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Each grid column index maps to one property of the list items. Index 0 and any
                // index above 15 match no case: the glyph still toggles and the grid is still
                // rebuilt, but the list order stays the same.
                switch (e.ColumnIndex)
                {
                    case 1:
                        // OrderBy and OrderByDescending are stable sorts, so rows with equal keys
                        // keep their previous relative order. ToList builds a new list, and that
                        // new list replaces the field's reference.
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.Produit).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Produit).ToList();
                        break;
                    case 2:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.NumStck).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.NumStck).ToList();
                        break;
                    case 3:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.Description).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Description).ToList();
                        break;
                    case 4:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.Usager).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Usager).ToList();
                        break;
                    case 5:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.NumSuccursale).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.NumSuccursale).ToList();
                        break;
                    case 6:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.DateMouvement).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.DateMouvement).ToList();
                        break;
                    case 7:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.NoTransaction).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.NoTransaction).ToList();
                        break;
                    case 8:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.Commentaire).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Commentaire).ToList();
                        break;
                    case 9:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.ValeurModifie).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.ValeurModifie).ToList();
                        break;
                    case 10:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.ProvientDe).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.ProvientDe).ToList();
                        break;
                    case 11:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.Changement).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Changement).ToList();
                        break;
                    case 12:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.QteEnMain).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.QteEnMain).ToList();
                        break;
                    case 13:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.QteRes).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.QteRes).ToList();
                        break;
                    case 14:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.QteComm).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.QteComm).ToList();
                        break;
                    case 15:
                        if (bAscending)
                            lstAffMouvement = lstAffMouvement.OrderBy(r => r.Cout).ToList();
                        else
                            lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Cout).ToList();
                        break;
                }
                // Rows.Clear followed by Rows.Add(count) creates count empty rows with no values.
                // The Count check matters because DataGridViewRowCollection.Add(int) throws
                // ArgumentOutOfRangeException when given zero.
                dgvMouvement.Rows.Clear();
                if (lstAffMouvement.Count > 0)
                    dgvMouvement.Rows.Add(lstAffMouvement.Count);

                // After the rebuild, no row is left highlighted.
                dgvMouvement.ClearSelection();
            }
        }

        #endregion

        /// <summary>
        /// Branches on the selected top-level tab. A tab other than the three tested here does
        /// nothing. Each branch returns early when its data is empty, so no blank report is ever
        /// opened.
        /// </summary>
        private void qImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (qtacHistorique.SelectedTab == qtabInventaire)
            {
                // An empty movement grid means nothing is printed and the cursor is never changed.
                if (dgvMouvement.RowCount <= 0)
                    return;

                // The busy cursor covers report generation. It is set back to Default before the
                // preview window opens, because none of this work is wrapped in a try/finally.
                Cursor = Cursors.AppStarting;

                // Only Nom is read from this object, to fill the company line of the header.
                var infoCompagnie = new InfoCompagnie(null, null, true);

                var entete = new RENSATIX.Rapports.ReportHeader();
                entete.Company = infoCompagnie.Nom;
                // A date goes into the header only when the picker's text is non-blank and its
                // date is not 1/1/0001, the DateTime.MinValue date. If either test fails, FromDate
                // or ToDate is left at whatever ReportHeader defaults to.
                if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && dtpDu.Date.Date != new DateTime(1, 1, 1).Date)
                    entete.FromDate = dtpDu.Date;
                if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) && dtpAu.Date.Date != new DateTime(1, 1, 1).Date)
                    entete.ToDate = dtpAu.Date;

                // The typed product number is looked up so the header shows a description in the
                // current UI language. If the lookup returns null, ProduitDe stays unset and no
                // error is shown.
                if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                {
                    var result = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null, true);
                    if (result != null)
                        entete.ProduitDe = Langue.IsAnglais() ? result.descriptionAn : result.descriptionFr;
                }
                if (!string.IsNullOrWhiteSpace(txtUsager.Text))
                    entete.Salesperson = txtUsager.Text.Trim();
                // SelectedIndex > 0 excludes both -1 (nothing selected) and the first entry, so in
                // neither case is a branch written into the header. Any other entry is cast to
                // string, so the combo's items must be strings.
                if (cmbSucc.SelectedIndex > 0)
                    entete.Branch = (string)cmbSucc.SelectedItem;
                if (!string.IsNullOrWhiteSpace(txtReference.Text))
                    entete.Reference = txtReference.Text.Trim();

                // The title is fixed text chosen by the UI language. It does not come from the
                // translation resources.
                if (Langue.IsAnglais())
                    entete.Title = "INVENTORY TURNOVER";
                else
                    entete.Title = "ROULEMENT INVENTAIRE";

                // The report receives lstAffMouvement itself, in its current sort order, along
                // with a false flag.
                var xtraIndicateur = new Rapports.Historique.XtraRoulementInv(entete, lstAffMouvement, false);
                xtraIndicateur.CreateDocument();

                Cursor = Cursors.Default;
                var screenPrint = new frmPrint(xtraIndicateur);
                screenPrint.Show();
            }
            else if (qtacHistorique.SelectedTab == qTabSuivi)
            {
                // The emptiness check depends on which inner tab is open: index 0 uses
                // lstAffSuivis and index 1 uses lstAffDtl, and a null list counts as empty. Any
                // other index passes this check but matches neither branch below, so nothing
                // happens.
                if ((tabControl1.SelectedIndex == 0 && (lstAffSuivis == null || lstAffSuivis.Count <= 0)) || (tabControl1.SelectedIndex == 1 && (lstAffDtl == null || lstAffDtl.Count <= 0)))
                    return;

                // Inner tab 0 prints the transaction summary list.
                if (tabControl1.SelectedIndex == 0)
                {
                    Cursor = Cursors.AppStarting;

                    var infoCompagnie = new InfoCompagnie(null, null, true);

                    var entete = new RENSATIX.Rapports.ReportHeader();
                    entete.Company = infoCompagnie.Nom;
                    // This tracking tab has its own date, product, user, branch, line and
                    // reference controls, and they are read the same way as on the inventory tab.
                    if (!string.IsNullOrWhiteSpace(dtpDuSuivi.txtDate.Text) && dtpDuSuivi.Date.Date != new DateTime(1, 1, 1).Date)
                        entete.FromDate = dtpDuSuivi.Date;
                    if (!string.IsNullOrWhiteSpace(dtpAuSuivi.txtDate.Text) && dtpAuSuivi.Date.Date != new DateTime(1, 1, 1).Date)
                        entete.ToDate = dtpAuSuivi.Date;

                    if (!string.IsNullOrWhiteSpace(txtProduitStckSuivi.Text))
                    {
                        var result = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduitStckSuivi.Text.Trim(), null, null, true);
                        if (result != null)
                            entete.ProduitDe = Langue.IsAnglais() ? result.descriptionAn : result.descriptionFr;
                    }
                    if (!string.IsNullOrWhiteSpace(txtUsagerSuivi.Text))
                        entete.Salesperson = txtUsagerSuivi.Text.Trim();
                    if (cmbSuccSuivi.SelectedIndex > 0)
                        entete.Branch = (string)cmbSuccSuivi.SelectedItem;
                    // Ligne is set only on the two tracking reports; the other tabs never set it.
                    if (!string.IsNullOrWhiteSpace(txtLigne.Text))
                        entete.Ligne = txtLigne.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(txtRefSuivi.Text))
                        entete.Reference = txtRefSuivi.Text.Trim();

                    if (Langue.IsAnglais())
                        entete.Title = "TRANSACTIONS TRACKING";
                    else
                        entete.Title = "SUIVI DES TRANSACTIONS";

                    // The summary report type is paired with lstAffSuivis.
                    var rapEnt = new RENSATIX.Rapports.Historique.XtraSuiviTransactionEntete(entete, lstAffSuivis);
                    rapEnt.CreateDocument();

                    Cursor = Cursors.Default;
                    var screenPrint = new frmPrint(rapEnt);
                    screenPrint.Show();
                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    // The detail branch builds a header identical to the summary branch; only the
                    // report type and the list passed to it differ. A change to the tracking
                    // header has to be made in both branches.
                    Cursor = Cursors.AppStarting;

                    var infoCompagnie = new InfoCompagnie(null, null, true);

                    var entete = new RENSATIX.Rapports.ReportHeader();
                    entete.Company = infoCompagnie.Nom;
                    if (!string.IsNullOrWhiteSpace(dtpDuSuivi.txtDate.Text) && dtpDuSuivi.Date.Date != new DateTime(1, 1, 1).Date)
                        entete.FromDate = dtpDuSuivi.Date;
                    if (!string.IsNullOrWhiteSpace(dtpAuSuivi.txtDate.Text) && dtpAuSuivi.Date.Date != new DateTime(1, 1, 1).Date)
                        entete.ToDate = dtpAuSuivi.Date;

                    if (!string.IsNullOrWhiteSpace(txtProduitStckSuivi.Text))
                    {
                        var result = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduitStckSuivi.Text.Trim(), null, null, true);
                        if (result != null)
                            entete.ProduitDe = Langue.IsAnglais() ? result.descriptionAn : result.descriptionFr;
                    }
                    if (!string.IsNullOrWhiteSpace(txtUsagerSuivi.Text))
                        entete.Salesperson = txtUsagerSuivi.Text.Trim();
                    if (cmbSuccSuivi.SelectedIndex > 0)
                        entete.Branch = (string)cmbSuccSuivi.SelectedItem;
                    if (!string.IsNullOrWhiteSpace(txtLigne.Text))
                        entete.Ligne = txtLigne.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(txtRefSuivi.Text))
                        entete.Reference = txtRefSuivi.Text.Trim();

                    if (Langue.IsAnglais())
                        entete.Title = "TRANSACTIONS TRACKING";
                    else
                        entete.Title = "SUIVI DES TRANSACTIONS";

                    // The detail report type is paired with lstAffDtl.
                    var rap = new RENSATIX.Rapports.Historique.XtraSuiviTransactionDetail(entete, lstAffDtl);
                    rap.CreateDocument();

                    Cursor = Cursors.Default;
                    var screenPrint = new frmPrint(rap);
                    screenPrint.Show();
                }
            }
            else if (qtacHistorique.SelectedTab == qTabSuiviHoraire)
            {
                // The schedule tab checks its own list for null or empty. Its header has no
                // product or line filter.
                if (lstSuiviHoraire == null || lstSuiviHoraire.Count <= 0)
                    return;

                Cursor = Cursors.AppStarting;

                var infoCompagnie = new InfoCompagnie(null, null, true);

                var entete = new RENSATIX.Rapports.ReportHeader();
                entete.Company = infoCompagnie.Nom;
                if (!string.IsNullOrWhiteSpace(dtpDuSuiviHoraire.txtDate.Text) && dtpDuSuiviHoraire.Date.Date != new DateTime(1, 1, 1).Date)
                    entete.FromDate = dtpDuSuiviHoraire.Date;
                if (!string.IsNullOrWhiteSpace(dtpAuSuiviHoraire.txtDate.Text) && dtpAuSuiviHoraire.Date.Date != new DateTime(1, 1, 1).Date)
                    entete.ToDate = dtpAuSuiviHoraire.Date;

                if (!string.IsNullOrWhiteSpace(txtUsagerSuiviHoraire.Text))
                    entete.Salesperson = txtUsagerSuiviHoraire.Text.Trim();
                if (cmbSuccSuiviHoraire.SelectedIndex > 0)
                    entete.Branch = (string)cmbSuccSuiviHoraire.SelectedItem;
                if (!string.IsNullOrWhiteSpace(txtRefSuiviHoraire.Text))
                    entete.Reference = txtRefSuiviHoraire.Text.Trim();

                // ServiceProvider is filled only for the schedule report, from the
                // service-provider text box.
                if (!string.IsNullOrWhiteSpace(txtFournService.Text))
                    entete.ServiceProvider = txtFournService.Text.Trim();

                if (Langue.IsAnglais())
                    entete.Title = "SCHEDULE TRACKING";
                else
                    entete.Title = "SUIVI DE L'HORAIRE";

                // The report is built from lstSuiviHoraire as it currently stands.
                var xtraIndicateur = new Rapports.Historique.XtraSuiviHoraire(entete, lstSuiviHoraire);
                xtraIndicateur.CreateDocument();

                Cursor = Cursors.Default;
                var screenPrint = new frmPrint(xtraIndicateur);
                screenPrint.Show();
            }
        }


        /// <summary>
        /// Loads the translated texts for the form's controls when the form first loads.
        /// </summary>
        private void frmHistorique_Load(object sender, EventArgs e)
        {
            ChargerTraductions();
        }

        #endregion

    }
}
