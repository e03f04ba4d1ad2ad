/*
 * Drives two grids on the form: a transactions grid backed by lstTransaction, and a supplier-order
 * grid backed by lstCommandeEnCours. lstTransaction holds header rows, and while one header is
 * expanded its detail rows sit directly after it. Sorting, expanding or collapsing, and
 * double-clicking all rework that list and then call ChargerTblCommandeRecus to redraw the grid,
 * while modeencours records whether details are showing. The supplier-order grid asks for each
 * cell's value through CellValueNeeded, which picks the field from the row's kind (header or
 * detail) and the column name.
 */
using ControlesRensatix;
using Google.Apis.Storage.v1;
using Google.Cloud.Storage.V1;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Rappel;
using RENSATIX.Properties;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class frmProduitACommander : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Kept in modeencours: entete is set when only header rows remain in lstTransaction,
        /// detaille when one header's detail rows have been inserted.
        /// </summary>
        private enum ModeTransaction
        {
            entete,
            detaille,
            expedie
        }

        /// <summary>
        /// Sorts lstTransaction by the clicked column, toggling direction on repeated clicks, then
        /// drops all detail rows and redraws headers only.
        /// </summary>
        private void dgvTransactions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Non-sortable columns return before any glyph is touched, so the current sort
                // indicator stays as it is.
                if (dgvTransactions.Columns[e.ColumnIndex].SortMode == System.Windows.Forms.DataGridViewColumnSortMode.NotSortable) return;

                // A column showing None or Descending becomes Ascending; only a column already
                // Ascending flips to Descending. Clicking a fresh column therefore always sorts
                // ascending first.
                bool ascending = false;
                if (dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                {
                    ascending = true;
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
                // Clears the glyph on every other column so only the clicked column shows a sort
                // direction.
                foreach (System.Windows.Forms.DataGridViewColumn col in dgvTransactions.Columns)
                {
                    if (col.Index != e.ColumnIndex) col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }

                // Each case breaks ties with TypeDeLigne in ascending order, even when the main
                // key is descending. A column name not listed here gets its glyph toggled but
                // leaves the row order unchanged.
                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColReferenceCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.Reference).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.Reference).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(colCommandeClientCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.CommandeClient).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.CommandeClient).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(colDateRequiseCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.DateRequise).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.DateRequise).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(colDateCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.DateTransaction).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.DateTransaction).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(colClientCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.Client).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.Client).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(colTotalCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.SousTotal).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.SousTotal).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(colCourrielCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.CourrielClient).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.CourrielClient).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(ColCommentaireCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.Commentaire).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.Commentaire).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case nameof(colStatutCC):
                        if (ascending) lstTransaction = lstTransaction.OrderBy(r => r.Statut).ThenBy(r => r.TypeDeLigne).ToList();
                        else lstTransaction = lstTransaction.OrderByDescending(r => r.Statut).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                }
                // Sorting scatters detail rows away from their header, so all of them are removed
                // and the grid falls back to headers only.
                lstTransaction.RemoveAll(d => d.TypeDeLigne == TypeLigne.detail);
                modeencours = ModeTransaction.entete;
                // Passes false, as the expand/collapse path does after editing lstTransaction in
                // place; the double-click and status handlers pass true instead.
                ChargerTblCommandeRecus(false);
            }
        }

        /// <summary>
        /// Opens the transaction editor for a header row and reloads the grid once the dialog
        /// closes.
        /// </summary>
        private void dgvTransactions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Detail rows and out-of-range indexes, such as the header row at -1, are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstTransaction.Count && lstTransaction[e.RowIndex].TypeDeLigne == TypeLigne.entete)
            {
                Transaction transaction = lstTransaction[e.RowIndex];
                frmTransaction2 frm = new frmTransaction2(transaction.IdTransaction);
                frm.ShowDialog();
                // Called after ShowDialog returns, so changes made in the editor appear in the
                // grid.
                ChargerTblCommandeRecus(true);
            }
        }

        /// <summary>
        /// Expands or collapses a header when its ColPlus cell is clicked, keeping at most one
        /// header expanded.
        /// </summary>
        private void dgvTransactions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTransaction.Count && dgvTransactions.Columns[e.ColumnIndex].Name == ColPlus.Name)
            {
                Transaction transaction = lstTransaction[e.RowIndex];
                if (transaction.TypeDeLigne == TypeLigne.entete)
                {
                    // Saves the scroll position so the view can be restored after the rows are
                    // rebuilt.
                    int i = dgvTransactions.FirstDisplayedScrollingRowIndex;
                    if (transaction.Expanded)
                    {
                        modeencours = ModeTransaction.entete;
                        // Removes all detail rows and clears every Expanded flag before collapsing
                        // this header.
                        lstTransaction.RemoveAll(d => d.TypeDeLigne == TypeLigne.detail);
                        lstTransaction.ForEach(es =>
                        {
                            if (es.Expanded) es.Expanded = false;
                        });
                        transaction.Expanded = false;
                    }
                    else
                    {
                        modeencours = ModeTransaction.detaille;
                        // The same reset runs before expanding, so any other expanded header is
                        // collapsed first.
                        lstTransaction.RemoveAll(d => d.TypeDeLigne == TypeLigne.detail);
                        lstTransaction.ForEach(es =>
                        {
                            if (es.Expanded) es.Expanded = false;
                        });
                        // The index is found again because the removal shifted rows. Example:
                        // header at row 2 expanded with 3 details puts the clicked header at row
                        // 6; after removal it is at 3, so details go in at 4.
                        var index = lstTransaction.IndexOf(transaction);
                        // Fetches the detail rows for this transaction in the current language and
                        // inserts them immediately after the header.
                        lstTransaction.InsertRange(index + 1, Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailTransactionPourCommandeRecus(transaction.IdTransaction, Langue.IsAnglais(), null, null));
                        transaction.Expanded = true;
                    }
                    ChargerTblCommandeRecus(false);
                    // Restores the saved scroll row only if it still exists after the rebuild; 0
                    // is skipped because the grid is already at the top.
                    if (i > 0 && i < lstTransaction.Count) dgvTransactions.FirstDisplayedScrollingRowIndex = i;
                    Refresh();
                    RefreshVisuel();
                    // Calls the resize handler directly with null arguments once the row count has
                    // changed.
                    frmProduitACommander_SizeChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Changement de statut
        /// </summary>
        private void cmbStatut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloading happens only when the distributor module or the distributed-catalogue
            // module is active; otherwise the grid stays unchanged.
            if (Singleton.GetInstance.GetModuleDistributeurActif || Singleton.GetInstance.GetModuleCatalogueDistribueActif)
            {
                ChargerTblCommandeRecus(true);
            }
        }

        /// <summary>
        /// Supplies each cell's display value from lstCommandeEnCours. Cells left unset stay blank,
        /// which is how header-only or detail-only columns are hidden on the other row kind.
        /// </summary>
        private void dgvCommande_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Row indexes outside the list get no value, so the cell stays empty.
            if (e.RowIndex > -1 && e.RowIndex < lstCommandeEnCours.Count)
            {
                CommandeFournisseur commande = lstCommandeEnCours[e.RowIndex];
                switch (dgvCommande.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColPlusComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                        {
                            // The arrow points down for an expanded header and right for a
                            // collapsed one; detail rows get no icon.
                            if (commande.Expanded) e.Value = RENSATIX.Properties.Resources.bullet_arrow_down;
                            else e.Value = RENSATIX.Properties.Resources.bullet_arrow_right;
                        }
                        break;
                    case nameof(ColNumeroComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                            e.Value = commande.NoCommande;
                        break;
                    case nameof(ColReferenceComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                            e.Value = commande.ReferenceFournisseur;
                        break;
                    case nameof(ColDateComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                            e.Value = commande.Date.ToShortDateString();
                        break;
                    case nameof(ColFournComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                        {
                            e.Value = commande.Fournisseur;
                        }
                        else
                        {
                            // Detail rows reuse the supplier column to show their Details text.
                            e.Value = commande.Details;
                        }
                        break;
                    case nameof(ColQteComm):
                        // Quantity appears only on detail rows and only when it is non-zero.
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.detail && commande.QteCommande != 0)
                        {
                            Mesure mesure = null;
                            if (commande.IdUniteMesure > 0) mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == commande.IdUniteMesure);
                            // Free-text UM takes precedence over the unit looked up by
                            // IdUniteMesure. Example: with quantity 3, UM empty and a unit found,
                            // the value is the quantity text, a space and the unit code in the
                            // current language; if no unit is found, only a trailing space follows
                            // the number.
                            if (!string.IsNullOrWhiteSpace(commande.UM)) e.Value = Methodes.DecimalToString(commande.QteCommande) + " " + commande.UM;
                            else e.Value = Methodes.DecimalToString(commande.QteCommande) + " " + (mesure != null ? (Langue.IsAnglais() ? mesure.CodeAn : mesure.Code) : string.Empty);
                        }
                        break;
                    case nameof(ColModeLivraisonComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.detail && commande.IdModeLivraison > 0)
                        {
                            // The delivery mode name appears in the current language; an id
                            // missing from LstModeLivraison leaves the cell empty.
                            ModeLivraison ml = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == commande.IdModeLivraison);
                            if (ml != null)
                            {
                                e.Value = Langue.IsAnglais() ? ml.Anglais : ml.Francais;
                            }
                        }
                        break;
                    case nameof(ColQtePrixFournComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.detail && !string.IsNullOrWhiteSpace(commande.InformationChezLeFournisseur))
                        {
                            e.Value = commande.InformationChezLeFournisseur;
                        }
                        break;
                    case nameof(ColDateReceptionComm):
                        // new DateTime(1, 1, 1) is DateTime.MinValue and is treated as no expected
                        // date. Headers show the date. Detail rows show their Statut instead of
                        // the date whenever Statut is set, even when there is no date.
                        if (commande.DateReceptionPrevue != new DateTime(1, 1, 1).Date)
                        {
                            if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete) e.Value = commande.DateReceptionPrevue.ToShortDateString();
                            else
                            {
                                if (string.IsNullOrWhiteSpace(commande.Statut)) e.Value = commande.DateReceptionPrevue.ToShortDateString();
                                else e.Value = commande.Statut;
                            }
                        }
                        else if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.detail && !string.IsNullOrWhiteSpace(commande.Statut))
                            e.Value = commande.Statut;
                        break;
                    case nameof(ColDateExpeditionComm):
                        // On detail rows the supplier status wins, with the ship date appended in
                        // parentheses when present; without a status the ship date is shown alone.
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.detail)
                        {
                            if (!string.IsNullOrWhiteSpace(commande.StatutFournisseur))
                            {
                                e.Value = commande.StatutFournisseur;
                                if (commande.DateExpedition.HasValue) e.Value += " (" + commande.DateExpedition.Value.ToShortDateString() + ") ";
                            }
                            else if (commande.DateExpedition.HasValue)
                                e.Value = commande.DateExpedition.Value.ToShortDateString();
                        }
                        break;
                    case nameof(ColCommentaireComm):
                        // Shown on both header and detail rows.
                        e.Value = commande.Commentaire;
                        break;
                    case nameof(ColEnvoyerPar):
                        // The second argument is 1 when the order has a distributor order id and 0
                        // otherwise, and it feeds into the text for how the order was sent.
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete) e.Value = CommandeFournisseur.TypeEnvoyerParToString(commande.CommandeEnvoyerPar, string.IsNullOrWhiteSpace(commande.OrderId_Distributeur) ? 0 : 1, Langue.IsAnglais());
                        break;
                    case nameof(ColStatutComm):
                        if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.entete)
                        {
                            // A header's supplier status text overrides the status computed from
                            // StatutDeLaCommande.
                            if (!string.IsNullOrWhiteSpace(commande.StatutFournisseur)) e.Value = commande.StatutFournisseur;
                            else e.Value = CommandeFournisseur.TypeStatutCommandeToString(commande.StatutDeLaCommande, Langue.IsAnglais());
                        }
                        else if (commande.TypeDeLigne == CommandeFournisseur.TypeLigne.detail)
                        {
                            // Detail rows show the status of their modification request, or
                            // nothing when it is na.
                            if (commande.StatutDeLaDemande != DetailCommande.DemandeModification.StatutDemande.na)
                            {
                                e.Value = DetailCommande.DemandeModification.StatutDemandeToString(commande.StatutDeLaDemande, Langue.IsAnglais());
                            }
                        }
                        break;
                }


            }
        }
    }
}
