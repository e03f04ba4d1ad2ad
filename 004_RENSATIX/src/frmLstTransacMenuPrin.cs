/*
 * Shows a list of transactions in a virtual-mode grid: the caller passes a list to
 * ConstruireTableau, which creates that many empty rows, and CellValueNeeded fills each cell on
 * demand from the same list. The list is shared with a background task that checks payments and
 * sets PayeEnEntier, so every read or swap of lstTransactions happens under the token lock, and
 * readers work on a copy. FormaterTbl colours whole rows by type and ledger status, while
 * CellFormatting colours the total of paid transactions. Sorting replaces the list and rebuilds
 * the grid. Paging asks the MDI parent to redisplay.
 */
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLstTransacMenuPrin : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Row i of the grid shows item i of this list, so its order is the display order and it is
        /// replaced, not edited, when sorted.
        /// </summary>
        private List<Transaction> lstTransactions;      // Liste en cours d'affichage
        /// <summary>
        /// Customer tax exemptions used by TotalTaxesIncluses; they are kept across a rebuild after
        /// sorting because only the two-argument ConstruireTableau replaces them.
        /// </summary>
        private List<Exemption> lstExemptions;
        /// <summary>
        /// Panel that is hidden whenever a transaction or service call is opened from this list.
        /// </summary>
        private Panel pnl;
        /// <summary>
        /// Guards lstTransactions between the UI thread and the ThreadPayeEnEntier worker.
        /// </summary>
        private object token;                           // Verrou pour accéder à la liste (traitement avec thread)
        /// <summary>
        /// Incremented or decremented by the arrow buttons before the MDI parent redisplays; reset
        /// to 0 by ClearRows and used by EnableFleche to enable the previous button.
        /// </summary>
        public int page;                                // Page en cours
        /// <summary>
        /// The designer's French headers stay unless ChargerTraduction replaces them with English
        /// ones.
        /// </summary>
        public frmLstTransacMenuPrin(Panel pnl)
        {
            this.InitializeComponent();
            token = new object();
            page = 0;

            ChargerTraduction();

            // The required-date column is hidden in the designer and only appears when the
            // distributor module is active.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
                ColDateRequise.Visible = true;  // Afficher la colonne date requise

            this.pnl = pnl;
        }

        // Traduction automatique des élements de la fenêtre
        private void ChargerTraduction()
        {
            // Only an English branch exists; with any other language the designer's French text is
            // kept.
            if (Langue.IsAnglais())
            {
                Text = "Transactions found";
                dgvTransactions.Columns["ColReference"].HeaderText = "Reference";
                dgvTransactions.Columns["ColCommandeClient"].HeaderText = "Customer Order";
                dgvTransactions.Columns["ColDateTransac"].HeaderText = "Transaction date";
                dgvTransactions.Columns["ColFacture"].HeaderText = "Invoice";
                dgvTransactions.Columns["ColDateFacture"].HeaderText = "Invoice date";
                dgvTransactions.Columns["ColClient"].HeaderText = "Customer";
                dgvTransactions.Columns["ColVendeur"].HeaderText = "Salesperson";
                dgvTransactions.Columns["ColLivreA"].HeaderText = "Delivered to / Comment";
                dgvTransactions.Columns["ColType"].HeaderText = "Transaction type";
                // This column is addressed through its field rather than by name in the Columns
                // collection.
                ColDateRequise.HeaderText = "Required date";
            }
        }

        // Formatter le tableau selon le type de transaction
        private void FormaterTbl()
        {
            // Relies on the grid having exactly one row per list item, as ConstruireTableau sets
            // up, since lstTransac[i] is read for each grid row.
            List<Transaction> lstTransac;

            lock (token)
            {
                // Obtenir toute la liste pour ne pas verrouiller longtemps
                lstTransac = lstTransactions.GetRange(0, lstTransactions.Count);
            }

            // Its accounting mode decides which flag marks a transaction as posted: the Acomba
            // number or InscritGL.
            Parametre parametre = new Parametre(null, null, true);

            // Affichage partie du tableau (Page en cours)
            for (int i = 0; i < dgvTransactions.RowCount; i++)
            {
                // Couleur de la ligne selon le type de transaction

                if (lstTransac[i].TypeDeRecherche == Transaction.TypeRecherche.appelservice)
                {
                    // Appel de service / vert
                    foreach (var cell in dgvTransactions.Rows[i].Cells)
                        ((DataGridViewCell)cell).Style.ForeColor = Color.Green;
                }
                else
                {
                    // Afficher la ligne en rouge si transaction a été inscrite dans le GL (selon la configuration)

                    // Selon gestion comptabilité
                    if (parametre.GestionDeLaComptabilite == Parametre.GestionComptabilite.acomba && !string.IsNullOrWhiteSpace(lstTransac[i].NumeroAcomba))
                    {
                        // In Acomba mode, a row turns dark red as soon as NumeroAcomba holds any
                        // non-blank text.
                        foreach (var cell in dgvTransactions.Rows[i].Cells)
                            ((DataGridViewCell)cell).Style.ForeColor = Color.DarkRed;
                    }
                    else if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba && lstTransac[i].InscritGL)
                    {
                        // In any other accounting mode, the InscritGL flag alone decides the dark
                        // red colour.
                        foreach (var cell in dgvTransactions.Rows[i].Cells)
                            ((DataGridViewCell)cell).Style.ForeColor = Color.DarkRed;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread on a copy of the list. It sets PayeEnEntier on the shared list
        /// under the lock, so an item is only marked if it is still present after a sort or reload.
        /// Customer exemptions are applied here as in the displayed total.
        /// </summary>
        private void ThreadPayeEnEntier(List<Transaction> lst)
        {
            // Each item makes one database call, so a list of 300 transactions means 300 payment
            // queries, all off the UI thread.
            foreach (var transac in lst)
            {
                // With no subtotal the total stays 0, so any payment total of 0 or more marks the
                // transaction as paid in full.
                decimal totalTransac = 0m;
                if (transac.SousTotal != null)
                    totalTransac = TotalTaxesIncluses(transac);

                // Sum of customer payments recorded against this transaction id.
                decimal totalPaye = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalPayeParTransac(transac.IdTransaction, null, null);

                // Mettre à jour si tout est payé
                if (totalPaye >= totalTransac)
                {
                    // The flag is set on the item in the current shared list, found by id, not on
                    // the copy being looped over.
                    lock (token)
                    {
                        // If a sort or reload has replaced the list with objects that share this
                        // id, the item with that id in the new list is marked.
                        Transaction trans = lstTransactions.Find(t => t.IdTransaction == transac.IdTransaction);
                        if(trans != null)
                            trans.PayeEnEntier = true;
                    }
                }
            }                
        }

        /// <summary>
        /// Total of a transaction that has a subtotal, taxes included. The displayed total and the
        /// amount used to decide "paid in full" both use it: the tax group comes from
        /// LstGroupesTaxes2 and every tax the customer is exempt from is skipped.
        /// </summary>
        private decimal TotalTaxesIncluses(Transaction transac)
        {
            // Precondition: SousTotal is not null; both callers check this before calling.
            decimal totalTransac = (decimal)transac.SousTotal;
            Comptabilite.Taxe.Groupe grpTaxes = Singleton.GetInstance.LstGroupesTaxes2.Find(g => g.IdGroupe == transac.IdTaxeGroupe);
            // An unknown tax group leaves the subtotal without any tax added.
            if (grpTaxes == null)
                return totalTransac;

            // Only exemptions for this transaction's customer are kept, then matched per tax by
            // IdTaxe.
            List<Exemption> lstExemptionsTransac = lstExemptions.FindAll(ex => ex.IdClient == transac.IdClient);
            // Taxes are computed on the taxable subtotal; if it is null the plain subtotal is
            // returned.
            if (transac.SousTotalTaxable != null)
            {
                foreach (var taxe in grpTaxes.LstTaxes)
                {
                    // An exempt tax is skipped entirely. Example: taxable 80.00 with rates 0.05
                    // and 0.09975 and an exemption on the second gives 80.00 × 0.05 = 4.00, so a
                    // 100.00 subtotal becomes 104.00.
                    if (lstExemptionsTransac.Find(ex => ex.IdTaxe == taxe.IdTaxe) != null)
                        continue;

                    // The rate is rounded to 5 decimals and each tax amount to 2 decimals before
                    // adding, so the taxes round one by one. Without the exemption above, 80.00 ×
                    // 0.09975 = 7.98, for 111.98.
                    decimal taxeRate = Math.Round(taxe.Taux, 5, MidpointRounding.AwayFromZero);
                    totalTransac += Math.Round((decimal)transac.SousTotalTaxable * taxeRate, 2, MidpointRounding.AwayFromZero);
                }
            }
            return totalTransac;
        }

        // Construire le tableau avec une liste de transactions
        public void ConstruireTableau(List<Transaction> lstTransac, List<Exemption> lstExemptions)
        {
            // Stored before rows are added so that CellValueNeeded can compute totals as soon as
            // the grid asks for values.
            this.lstExemptions = lstExemptions;

            // Cleared before the list is replaced so the grid never asks for values of rows beyond
            // the new list.
            dgvTransactions.Rows.Clear();

            lock (token)
            {
                // Keeps the caller's list itself as the shared list.
                lstTransactions = lstTransac;

                if (lstTransactions.Count > 0)
                {
                    // In virtual mode these rows are empty placeholders; their text comes from
                    // CellValueNeeded.
                    dgvTransactions.Rows.Add(lstTransactions.Count);

                    // Déterminer si transaction payée en entier 
                    _ = Task.Run(() => ThreadPayeEnEntier(lstTransactions.GetRange(0, lstTransactions.Count)));
                }
            }

            // Arrows, colours and selection are updated after the rows exist, because EnableFleche
            // reads RowCount and FormaterTbl styles each row.
            EnableFleche();
            FormaterTbl();
            dgvTransactions.ClearSelection();
        }

        /// <summary>
        /// Rebuilds the grid from the current shared list and exemptions; the sort handler calls it
        /// after reordering, and the payment check runs again.
        /// </summary>
        public void ConstruireTableau()
        {
            dgvTransactions.Rows.Clear();
            lock (token)
            {             
                // An empty list leaves the grid empty and starts no payment check.
                if (lstTransactions.Count > 0)
                {
                    dgvTransactions.Rows.Add(lstTransactions.Count);

                    // Déterminer si transaction payée en entier 
                    _ = Task.Run(() => ThreadPayeEnEntier(lstTransactions.GetRange(0, lstTransactions.Count)));
                }    
            }

            EnableFleche();
            FormaterTbl();
            dgvTransactions.ClearSelection();
        }

        // Effacer les lignes du tableau
        public void ClearRows()
        {
            // The shared list becomes empty rather than null, so later copies and Count checks
            // still work.
            lock (token)
            {
                lstTransactions = new List<Transaction>();
            }

            dgvTransactions.Rows.Clear();
            // Resetting the page before EnableFleche disables both arrows, since the grid is now
            // empty.
            page = 0;
            EnableFleche();
        }        

        // Sélectionner une ligne
        public void Selectionner()
        {
            // Acts only when exactly one row is selected, which MultiSelect = false and full-row
            // selection allow.
            if (dgvTransactions.SelectedRows.Count != 1)
                return;

            List<Transaction> lstTransac;

            // The selected row index is used as an index into this copy, matching the display
            // order of the list.
            lock (token)
            {
                // Obtenir toute la liste pour ne pas verrouiller longtemps
                lstTransac = lstTransactions.GetRange(0, lstTransactions.Count);
            }

            // Tableau en mode virtuel --> l'index de la ligne ne correspond pas avec le Reference de la transac sélectionnée
            int indexSel = dgvTransactions.SelectedRows[0].Index;

            // Appel de service (pop-up window)
            if (lstTransac[indexSel].TypeTransaction == Transaction.TypeDeTransaction.appelservice)
            {
                // Service calls open as a non-modal MDI child next to this list.
                pnl.Visible = false;
                // The false argument is passed through unchanged to frmAppelService.
                frmAppelService frm = new frmAppelService(lstTransac[indexSel].IdTransaction, false)
                {
                    MdiParent = this.MdiParent
                };
                frm.Show();
            }
            else
            {
                // Vérifier si le menu modal comptoir est actif

                if (Auth.UsagerComptoir != null)
                {
                    // In counter mode a PIN prompt chooses the user who will open the transaction.
                    frmSaisirNip frmNip = new frmSaisirNip("");
                    frmNip.ShowDialog();

                    // Cancelling or failing the PIN prompt leaves no selected user and nothing
                    // opens.
                    if (frmNip.UsagerSelectionne == null)
                        return;

                    // Without the Facturation permission the transaction is not opened and a
                    // localized message is shown.
                    if (!frmNip.UsagerSelectionne.Permissions.Facturation)
                    {
                        string accesrefus = "Accès refusé";
                        if (Langue.IsAnglais())
                            accesrefus = "Access denied";

                        MessageBox.Show(accesrefus, "Attention");
                        return;
                    }

                    // The PIN user is made the current user only while the modal transaction
                    // window is open.
                    Auth.Usager = frmNip.UsagerSelectionne;

                    pnl.Visible = false;
                    frmTransaction2 frm = new frmTransaction2(lstTransac[indexSel].IdTransaction);
                    frm.ShowDialog();

                    // Runs after ShowDialog returns, clearing the current user again for the
                    // counter mode.
                    Auth.Usager = null;
                }
                else
                {
                    // Outside counter mode the transaction opens as a non-modal MDI child with the
                    // current user unchanged.
                    pnl.Visible = false;

                    frmTransaction2 frm = new frmTransaction2(lstTransac[indexSel].IdTransaction)
                    {
                        MdiParent = this.MdiParent
                    };
                    frm.Show();
                }
            }
        }

        // Activer les touches suivant et précédent
        public void EnableFleche()
        {
            // Both arrows start disabled and each is enabled only by its own test.
            btnPrecedent.Enabled = false;
            btnSuivant.Enabled = false;

            if (page > 0)
                btnPrecedent.Enabled = true;

            // Next is enabled when at least 250 rows are shown, for example with 250 rows it is on
            // and with 249 it stays off.
            if (dgvTransactions.RowCount >= 250)
                btnSuivant.Enabled = true;
        }

        /// <summary>
        /// Called by the grid for every visible cell, so each call copies the whole list before
        /// reading one row.
        /// </summary>
        private void dgvTransactions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            List<Transaction> lstTransac;

            // The copy keeps the lock short, since the worker may need it to set PayeEnEntier.
            lock (token)
            {
                // Obtenir toute la liste pour ne pas verrouiller longtemps
                lstTransac = lstTransactions.GetRange(0, lstTransactions.Count);
            }

            // Row indexes outside the copy leave the cell empty instead of throwing.
            if (e.RowIndex > -1 && e.RowIndex < lstTransac.Count)
            {
                Transaction transac = lstTransac[e.RowIndex];

                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference": e.Value = transac.Reference; break;
                    case "ColCommandeClient": e.Value = transac.CommandeClient; break;
                    case "ColDateTransac": e.Value = transac.DateTransaction.ToShortDateString(); break;
                    case "ColDateRequise":
                        // "Avisera" takes precedence over a date; with neither set the cell stays
                        // blank.
                        if (transac.Avisera)
                        {
                            if (Langue.IsAnglais())
                                e.Value = "Will Advise".ToUpper();
                            else
                                e.Value = "Avisera".ToUpper();
                        }
                        else if (transac.DateRequise != null)
                            e.Value = ((DateTime)transac.DateRequise).ToShortDateString();
                        break;
                    case "ColFacture": e.Value = transac.StrFacture; break;
                    case "ColDateFacture":
                        if (transac.DateFacture != null)
                            e.Value = ((DateTime)transac.DateFacture).ToShortDateString();
                        break;
                    case "ColClient": e.Value = transac.Client; break;
                    case "ColVendeur": e.Value = transac.Vendeur; break;
                    case "ColTotal":
                        // The displayed total is taxes included; a null subtotal leaves the cell
                        // blank.
                        if (transac.SousTotal != null)
                            e.Value = TotalTaxesIncluses(transac).ToString("C");
                        break;
                    case "ColType": e.Value = transac.TypeTransactionToString(); break;
                    case "ColLivreA": e.Value = transac.ExpedieA1; break;
                }
            }
        }

        // On ne ferme pas la fenêtre, seulement cacher
        private void frmLstTransacMenuPrin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its list alive, so it can be shown again
            // without rebuilding it.
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// A header double-click has RowIndex -1 and is ignored by the range test below.
        /// </summary>
        private void dgvTransactions_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            List<Transaction> lstTransac;

            lock (token)
            {
                // Obtenir toute la liste pour ne pas verrouiller longtemps
                lstTransac = lstTransactions.GetRange(0, lstTransactions.Count);
            }

            // Ouvrir la transaction
            if (e.RowIndex > -1 && e.RowIndex < lstTransac.Count)
                Selectionner();
        }

        /// <summary>
        /// Header clicks sort the list itself rather than the grid, because in virtual mode the
        /// grid holds no values.
        /// </summary>
        private void dgvTransactions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click sorts; other buttons leave the order unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // Ordre de tri
                if (dgvTransactions.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    bool asc = false;

                    // The first click on a column, or any click after descending, sorts ascending;
                    // a second click on an ascending column sorts descending.
                    if (dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        asc = true;
                        dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                    }
                    else
                        dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;

                    // Retirer les flèches de tri des autres colonnes
                    foreach (DataGridViewColumn col in dgvTransactions.Columns)
                    {
                        // Only the clicked column keeps an arrow, so one sort direction is shown
                        // at a time.
                        if (col.Index != e.ColumnIndex)
                            col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                    }

                    // Trier le tableau
                    List<Transaction> lstTransac;

                    lock (token)
                    {
                        // Obtenir toute la liste pour ne pas verrouiller longtemps
                        lstTransac = lstTransactions.GetRange(0, lstTransactions.Count);
                    }

                    // Each case orders by the column's source property. Nullable dates are ordered
                    // with nulls first when ascending.
                    switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                    {
                        case "ColReference":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.Reference).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.Reference).ToList();
                            break;
                        case "ColCommandeClient":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.CommandeClient).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.CommandeClient).ToList();
                            break;
                        case "ColDateTransac":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.DateTransaction).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.DateTransaction).ToList();
                            break;
                        case "ColDateRequise":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.DateRequise).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.DateRequise).ToList();
                            break;
                        case "ColFacture":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.StrFacture).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.StrFacture).ToList();
                            break;
                        case "ColDateFacture":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.DateFacture).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.DateFacture).ToList();
                            break;
                        case "ColClient":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.Client).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.Client).ToList();
                            break;
                        case "ColVendeur":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.Vendeur).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.Vendeur).ToList();
                            break;
                        // The total column is ordered by the pre-tax SousTotal, not by the
                        // taxes-included amount it displays.
                        case "ColTotal":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.SousTotal).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.SousTotal).ToList();
                            break;
                        case "ColType":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.TypeTransaction).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.TypeTransaction).ToList();
                            break;
                        case "ColLivreA":
                            if (asc)
                                lstTransac = lstTransac.OrderBy(r => r.ExpedieA1).ToList();
                            else
                                lstTransac = lstTransac.OrderByDescending(r => r.ExpedieA1).ToList();
                            break;
                    }

                    // The sorted copy replaces the shared list, so the worker's lookups by id find
                    // the new items.
                    lock (token)
                    {
                        lstTransactions = lstTransac;
                    }

                    // Rebuilding clears and re-adds rows, so the colours from FormaterTbl follow
                    // the new order.
                    ConstruireTableau();
                }
            }
        }

        /// <summary>
        /// A total shows in dark blue once the worker has set PayeEnEntier. Cells already drawn
        /// keep their colour until the grid formats them again.
        /// </summary>
        private void dgvTransactions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            List<Transaction> lstTransac;

            lock (token)
            {
                // Obtenir toute la liste pour ne pas verrouiller longtemps
                lstTransac = lstTransactions.GetRange(0, lstTransactions.Count);
            }

            if (e.RowIndex > -1 && e.RowIndex < lstTransac.Count)
            {
                if (dgvTransactions.Columns[e.ColumnIndex].Name == "ColTotal")
                {
                    Transaction transac = lstTransac[e.RowIndex];

                    // Only the total column is recoloured; row-wide colours come from FormaterTbl.
                    if (transac.PayeEnEntier)
                        e.CellStyle.ForeColor = Color.DarkBlue;
                }
            }
        }

        /// <summary>
        /// Enter opens the selected transaction, the same as a double-click on a row.
        /// </summary>
        private void dgvTransactions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Selectionner();
        }

        // Clique droit sur la ligne -->menu contextuel

        private void dgvTransactions_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The menu opens only for a single right-click while exactly one row is selected, and
            // it acts on that selected row.
            if (e.Button == MouseButtons.Right && e.Clicks == 1 && dgvTransactions.SelectedRows.Count == 1)
            {
                contextMenuStrip1.Show(Cursor.Position);
            }
        }


        // Imprimer la transaction sélectionnée

        private void mnuImprimer_Click(object sender, EventArgs e)
        {
            // Printing uses the selected row, not the row under the cursor.
            if (dgvTransactions.SelectedRows.Count == 1)
            {
                List<Transaction> lstTransac;

                lock (token)
                {
                    // Obtenir toute la liste pour ne pas verrouiller longtemps
                    lstTransac = lstTransactions.GetRange(0, lstTransactions.Count);
                }

                // Stays 0 when no invoice matches the row's invoice text.
                int idFacture = 0;

                // The full transaction is loaded again from the database by id rather than using
                // the list item.
                Transaction t = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lstTransac[dgvTransactions.SelectedRows[0].Index].IdTransaction, null, null, true);
                // The invoice is found by its number text as shown in the Facture column.
                Transaction.Facture facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(lstTransac[dgvTransactions.SelectedRows[0].Index].StrFacture, null, null);

                if (facture != null)
                    idFacture = facture.IdFacture;

                // The print window is modal, so the list waits until printing is done.
                frmImpTransaction frm = new frmImpTransaction(t, idFacture, false, false, null);
                frm.ShowDialog();
            }
        }

        // Afficher page suivante
        private void btnSuivant_Click(object sender, EventArgs e)
        {
            page++;

            // The exact type of the parent is compared, so only menu and menucomptoir redisplay;
            // with any other parent the page changes but nothing is refreshed.
            if (MdiParent.GetType() == typeof(menu))
                ((menu)MdiParent).Afficher();
            else if (MdiParent.GetType() == typeof(menucomptoir))
                ((menucomptoir)MdiParent).Afficher();
        }

        // Afficher page précédente
        private void btnPrecedent_Click(object sender, EventArgs e)
        {
            // EnableFleche only enables this button when page is above 0, so a decrement keeps
            // page at 0 or more.
            page--;

            if (MdiParent.GetType() == typeof(menu))
                ((menu)MdiParent).Afficher();
            else if (MdiParent.GetType() == typeof(menucomptoir))
                ((menucomptoir)MdiParent).Afficher();
        }
    }
}
