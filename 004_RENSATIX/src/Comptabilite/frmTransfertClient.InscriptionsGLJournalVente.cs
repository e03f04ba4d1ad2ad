/*
 * Feeds, opens and sorts the rows of two grids on the customer transfer form, and reloads the
 * right grid when the user changes tabs. The GL entries grid reads from lstInscriptionsGL and the
 * sales journal grid from lstJournalVente, always by row index through CellValueNeeded. Each list
 * mixes header rows and detail rows, and only the columns that belong to a row's TypeDeLigne are
 * filled. Clicking a number or invoice cell opens the matching document in a modal form and then
 * refills the grid with true. Clicking a column header reorders the list itself and redraws with
 * false.
 */
using Dapper;
using DevExpress.XtraExport.Helpers;
using RENSATIX.Entites;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.TransfertClient;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region "EVENTS"

        /// <summary>
        /// Each cell is read on demand from lstInscriptionsGL at the same index, so the list order
        /// is the display order. Header (entete) rows fill only the type, receivable, number,
        /// invoice, date and client columns. Detail rows fill only the account number, account,
        /// amount and currency columns. Any other pairing leaves the cell blank.
        /// </summary>
        private void dgvInscriptionsGL_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The range check skips requests for rows the list does not hold, such as an index
            // equal to Count. Those rows show blank instead of throwing.
            if (e.RowIndex > -1 && e.RowIndex < lstInscriptionsGL.Count)
            {
                RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL isc = lstInscriptionsGL[e.RowIndex];
                switch (dgvInscriptionsGL.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypeInscriptionGL":
                        // The type goes through EcritureComptable.TypeInscriptionToString, which
                        // is also the sort key the header click handler uses for this column.
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.entete) e.Value = EcritureComptable.TypeInscriptionToString(isc.TypeInscriptionAff);
                        break;
                    case "ColRecevableInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.entete) e.Value = isc.Recevable;
                        break;
                    case "ColNumeroInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.entete) e.Value = isc.Numero;
                        break;
                    case "ColNumeroFactureInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.entete) e.Value = isc.Facture;
                        break;
                    case "ColDateInscriptionGL":
                        // The date is handed over as text in the current culture's short date
                        // format. The Date column is sorted on the underlying DateTime in the
                        // list, not on this string.
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.entete) e.Value = isc.Date.ToShortDateString();
                        break;
                    case "ColClientInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.entete) e.Value = isc.NomClient;
                        break;
                    case "ColNumeroCompteInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.detail) e.Value = isc.NumeroCompte;
                        break;
                    case "ColCompteInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.detail) e.Value = isc.Compte;
                        break;
                    case "ColMontantInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.detail) e.Value = isc.Montant;
                        break;
                    case "ColDeviseInscriptionGL":
                        if (isc.TypeDeLigne == InscriptionGL.TypeLigne.detail) e.Value = isc.Devise;
                        break;
                }
            }
        }

        /// <summary>
        /// Every real tab switch refills the grid of the newly selected tab, passing true. The
        /// daily payment totals checkbox is hidden first and shown again only on the payments tab.
        /// Only the grand ledger tab enables qitmTransferer; the other four listed tabs disable it.
        /// </summary>
        private void customTabCtrl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkTotalPaiementParJour.Visible = false;
            // This compares the exact runtime type of the event arguments. When they are a
            // KeyEventArgs, only the checkbox hiding above takes effect: no grid is refilled and
            // no resize runs.
            if (e.GetType() != typeof(KeyEventArgs))
            {
                if (customTabCtrl1.SelectedTab == tabInscriptions)
                {
                    RemplirTblInscription(true);
                    qitmTransferer.Enabled = false;
                }
                else if (customTabCtrl1.SelectedTab == tabInscriptionsGL)
                {
                    RemplirTblInscriptionGL(true);
                    qitmTransferer.Enabled = false;
                }
                else if (customTabCtrl1.SelectedTab == tabJournalVentes)
                {
                    RemplirTblJournalVente(true);
                    qitmTransferer.Enabled = false;
                }
                else if (customTabCtrl1.SelectedTab == tabPaiements)
                {
                    RemplirTblPaiement(true);
                    qitmTransferer.Enabled = false;
                    chkTotalPaiementParJour.Visible = true;
                }
                else if (customTabCtrl1.SelectedTab == tabGrandLivre)
                {
                    RemplirTblGrandLivre(true);
                    qitmTransferer.Enabled = true;
                }
                // The resize handler is called directly with a null sender and null arguments, so
                // it has to work without them. It runs after the refill of whichever tab is now
                // selected.
                frmTransfertClient_SizeChanged(null, null);
            }
        }

        /// <summary>
        /// Only header rows react to clicks. In the number column, the source document is opened by
        /// ModuleClient. In the invoice column, the invoice is looked up by its number. After a
        /// form closes, the grid is reloaded. A blank invoice, an invoice without a transaction, or
        /// a refused permission returns without reloading.
        /// </summary>
        private void dgvInscriptionsGL_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInscriptionsGL.Count)
            {
                if (lstInscriptionsGL[e.RowIndex].TypeDeLigne == RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL.TypeLigne.entete)
                {
                    if (dgvInscriptionsGL.Columns[e.ColumnIndex].Name == "ColNumeroInscriptionGL")
                    {
                        // The branches are tried in order. TypeInscriptionAff is tested for
                        // ecartCaisse only when ModuleClient matched none of the earlier modules.
                        // If nothing matches, no form opens but execution still falls through to
                        // the reload below.
                        if (lstInscriptionsGL[e.RowIndex].ModuleClient == RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL.Module.transaction)
                        {
                            frmInscriptionClient form = new frmInscriptionClient(lstInscriptionsGL[e.RowIndex].IdInscription);
                            form.ShowDialog();
                        }
                        else if (lstInscriptionsGL[e.RowIndex].ModuleClient == RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL.Module.paiementEtEscomptePaiement ||
                                 lstInscriptionsGL[e.RowIndex].ModuleClient == RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL.Module.reglementDepot)
                        {
                            // The payment form receives the entry id and an empty string as its
                            // second argument.
                            frmPaiementClient form = new frmPaiementClient(lstInscriptionsGL[e.RowIndex].IdInscription, "");
                            form.ShowDialog();
                        }
                        else if (lstInscriptionsGL[e.RowIndex].ModuleClient == RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL.Module.echantillon ||
                                 lstInscriptionsGL[e.RowIndex].ModuleClient == RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL.Module.reglementEchantillon)
                        {
                            // The samples form takes the entry id as text, so the numeric id is
                            // converted with Convert.ToString.
                            frmEchantillons form = new frmEchantillons(Convert.ToString(lstInscriptionsGL[e.RowIndex].IdInscription));
                            form.ShowDialog();

                        }
                        else if (lstInscriptionsGL[e.RowIndex].TypeInscriptionAff == EcritureComptable.TypeInscription.ecartCaisse)
                        {
                            frmEcartCaisse form = new frmEcartCaisse(lstInscriptionsGL[e.RowIndex].IdInscription);
                            form.ShowDialog();
                        }
                    }
                    else if (dgvInscriptionsGL.Columns[e.ColumnIndex].Name == "ColNumeroFactureInscriptionGL")
                    {
                        // A null, empty or whitespace-only invoice number ends the click here
                        // without a lookup or a reload.
                        if (!string.IsNullOrWhiteSpace(lstInscriptionsGL[e.RowIndex].Facture))
                        {
                            RENSATIX.Entites.Transaction.Facture fac = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(lstInscriptionsGL[e.RowIndex].Facture);
                            // When an invoice has both ids, a positive IdTransaction wins and the
                            // single transaction form opens. The multi-transaction path is tried
                            // only when IdTransaction is zero or less.
                            if (fac != null && fac.IdTransaction > 0)
                            {
                                frmTransaction2 form = new frmTransaction2(fac.IdTransaction);
                                form.ShowDialog();
                            }
                            else if (fac != null && fac.IdMultiTransaction > 0)
                            {
                                // When the facturation_multitransaction permission is refused, the
                                // handler returns before the form opens and skips the reload.
                                if (!frmAutorisation.AutoriserPermissionComptabilite("facturation_multitransaction")) return;
                                frmMultiTransaction form = new frmMultiTransaction(fac.IdMultiTransaction);
                                form.ShowDialog();
                            }
                            else return;
                        }
                        else return;
                    } else return;

                    // This reload is reached after any dialog closes in either column. It is also
                    // reached when the number column matched no module.
                    RemplirTblInscriptionGL(true);
                }
            }
        }

        /// <summary>
        /// Virtual-mode cells are fetched by index, so sorting is done by reordering
        /// lstInscriptionsGL and then redrawing with false. A left click on a sortable header
        /// toggles its direction.
        /// </summary>
        private void dgvInscriptionsGL_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.dgvInscriptionsGL.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    // Any glyph other than Ascending counts as not yet ascending, whether it is
                    // None or Descending. A fresh column therefore always starts ascending, and a
                    // second click turns it to descending.
                    bool ascending = false;

                    //Si ascending = false
                    if (this.dgvInscriptionsGL.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        ascending = true;
                        //Change la direction du sort
                        this.dgvInscriptionsGL.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        this.dgvInscriptionsGL.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    // Clearing the glyph on every other column means that clicking a different
                    // header later starts it ascending.
                    foreach (DataGridViewColumn col in dgvInscriptionsGL.Columns)
                    {
                        if (col.Index == e.ColumnIndex)
                        {
                            continue;
                        }
                        else
                        {
                            col.HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                    }

                    // Only the five header columns listed below reorder the list. Clicking another
                    // sortable column flips its glyph and redraws the grid in its current order.
                    switch (dgvInscriptionsGL.Columns[e.ColumnIndex].Name)
                    {
                        case "ColTypeInscriptionGL":
                            // Only the primary key reverses when sorting descending. The
                            // tie-breakers ModuleClient, IdInscription and TypeDeLigne stay
                            // ascending. For example, sorting descending on a type shared by
                            // entries 7 and 4 of the same module puts entry 4's rows before entry
                            // 7's.
                            if (ascending) lstInscriptionsGL = lstInscriptionsGL.OrderBy(r => EcritureComptable.TypeInscriptionToString(r.TypeInscriptionAff)).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            else lstInscriptionsGL = lstInscriptionsGL.OrderByDescending(r => EcritureComptable.TypeInscriptionToString(r.TypeInscriptionAff)).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColRecevableInscriptionGL":
                            if (ascending) lstInscriptionsGL = lstInscriptionsGL.OrderBy(r => r.Recevable).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            else lstInscriptionsGL = lstInscriptionsGL.OrderByDescending(r => r.Recevable).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColNumeroInscriptionGL":
                            if (ascending) lstInscriptionsGL = lstInscriptionsGL.OrderBy(r => r.Numero).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            else lstInscriptionsGL = lstInscriptionsGL.OrderByDescending(r => r.Numero).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColDateInscriptionGL":
                            // The Date sort uses the DateTime value, not the short date text shown
                            // in the cell.
                            if (ascending) lstInscriptionsGL = lstInscriptionsGL.OrderBy(r => r.Date).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            else lstInscriptionsGL = lstInscriptionsGL.OrderByDescending(r => r.Date).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColClientInscriptionGL":
                            if (ascending) lstInscriptionsGL = lstInscriptionsGL.OrderBy(r => r.NomClient).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            else lstInscriptionsGL = lstInscriptionsGL.OrderByDescending(r => r.NomClient).ThenBy(r => r.ModuleClient).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                    }

                    // The header click passes false to the fill method, while clicks on cells and
                    // tab changes pass true.
                    RemplirTblInscriptionGL(false);
                }
            }
        }

        /// <summary>
        /// Cells come from lstJournalVente by index. The category shows on header rows, the
        /// receivable on recevable rows, and the invoice, product, accounts and currency on detail
        /// rows. The sale and cost amounts, markup and gross profit are not restricted by row type,
        /// so they appear on any row that carries a value.
        /// </summary>
        private void dgvJournalVente_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstJournalVente.Count)
            {
                Client.TransfertClient.JournalVente jvente = lstJournalVente[e.RowIndex];
                switch (dgvJournalVente.Columns[e.ColumnIndex].Name)
                {
                    case "ColCategorieJournal":
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.entete) e.Value = jvente.CategorieToString;
                        break;
                    case "ColRecevableJournal":
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.recevable) e.Value = jvente.Recevable;
                        break;
                    case "ColFactureJournal":
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.detail) e.Value = jvente.NoFacture;
                        break;
                    case "ColProduitJournal":
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.detail) e.Value = jvente.Produit;
                        break;
                    case "ColStockJournal":
                        // A stock of zero or less leaves the cell blank, even on a detail row.
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.detail && jvente.Stock > 0) e.Value = jvente.Stock;
                        break;
                    case "ColCompteVenteJournal":
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.detail) e.Value = jvente.GLVente;
                        break;
                    case "ColMtnVenteJournal":
                        // A null Vendant counts as zero. A null or zero sale stays blank, while a
                        // negative sale is shown in the current culture's currency format.
                        if ((jvente.Vendant ?? 0) != 0) e.Value = jvente.Vendant.Value.ToString("C");
                        break;
                    case "ColCompteAchatJournal":
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.detail) e.Value = jvente.GLAchat;
                        break;
                    case "ColMtnAchatJournal":
                        if ((jvente.Coutant ?? 0) != 0) e.Value = jvente.Coutant.Value.ToString("C");
                        break;
                    case "ColMajorationJournal":
                        // Markup and gross profit are shown only when the sale is strictly
                        // positive, so rows with a zero, negative or null sale leave both
                        // percentages blank. The P2 format shows, for example, 0.25 as 25.00 % in
                        // the current culture.
                        if ((jvente.Vendant ?? 0) > 0) e.Value = jvente.Markup.ToString("P2");
                        break;
                    case "ColProfitBruteJournal":
                        if ((jvente.Vendant ?? 0) > 0) e.Value = jvente.GrossProfit.ToString("P2");
                        break;
                    case "ColDeviseJournal":
                        if (jvente.TypeDeLigne == Client.TransfertClient.JournalVente.TypeLigne.detail) e.Value = jvente.Devise;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the invoice column reacts, on any row that is not a header, recevable rows
        /// included. The number is looked up as it stands, with no blank check. The journal is
        /// reloaded whether or not a form opened, except when the multi-transaction permission is
        /// refused.
        /// </summary>
        private void dgvJournalVente_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstJournalVente.Count && dgvJournalVente.Columns[e.ColumnIndex].Name == "ColFactureJournal" && lstJournalVente[e.RowIndex].TypeDeLigne != Client.TransfertClient.JournalVente.TypeLigne.entete)
            {
                RENSATIX.Entites.Transaction.Facture fac = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(lstJournalVente[e.RowIndex].NoFacture);
                // A positive IdTransaction takes precedence over IdMultiTransaction, the same rule
                // as in the GL grid.
                if (fac != null && fac.IdTransaction > 0)
                {
                    frmTransaction2 form = new frmTransaction2(fac.IdTransaction);
                    form.ShowDialog();
                }
                else if (fac != null && fac.IdMultiTransaction > 0)
                {
                    if (!frmAutorisation.AutoriserPermissionComptabilite("facturation_multitransaction")) return;
                    frmMultiTransaction form = new frmMultiTransaction(fac.IdMultiTransaction);
                    form.ShowDialog();
                }
                RemplirTblJournalVente(true);
            }
        }

        /// <summary>
        /// Header clicks toggle the glyph the same way as for the GL grid. Only the category column
        /// actually reorders lstJournalVente.
        /// </summary>
        private void dgvJournalVente_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.dgvJournalVente.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    bool ascending = false;

                    //Si ascending = false
                    if (this.dgvJournalVente.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        ascending = true;
                        //Change la direction du sort
                        this.dgvJournalVente.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        this.dgvJournalVente.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    foreach (DataGridViewColumn col in dgvJournalVente.Columns)
                    {
                        if (col.Index == e.ColumnIndex)
                        {
                            continue;
                        }
                        else
                        {
                            col.HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                    }

                    switch (dgvJournalVente.Columns[e.ColumnIndex].Name)
                    {
                        case "ColCategorieJournal":
                            // IdRecevable is always the first key in ascending order, so rows stay
                            // grouped by receivable and only the category order inside each group
                            // flips. For example, with receivable 2 holding categories B and A,
                            // ascending shows A then B and descending shows B then A. Both stay
                            // after every row of receivable 1.
                            if (ascending) lstJournalVente = lstJournalVente.OrderBy(r => r.IdRecevable).ThenBy(r => r.CategorieToString).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            else lstJournalVente = lstJournalVente.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.CategorieToString).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                    }

                    // The redraw runs even when the clicked column matched no case and the list
                    // order is unchanged.
                    RemplirTblJournalVente(false);
                }
            }
        }
        #endregion
    }
}
