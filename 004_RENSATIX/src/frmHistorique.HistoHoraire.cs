/*
 * Runs the hourly follow-up search on the history form and shows its results in a grid that holds
 * only empty rows and pulls each cell's value on demand. btnGenererHistoHoraire_Click turns each
 * filter box into an ID, stores the query result in lstSuiviHoraire and sizes the grid to match.
 * dgvHoraire_CellValueNeeded, the header-click sort and dgvHoraire_CellClick all index that same
 * list by grid row, so the list and the row count must be rebuilt together. The user and supplier
 * boxes are checked on Validating or filled from search dialogs, and a bad value is shown with a
 * highlight colour that each TextChanged handler clears.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmHistorique : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void btnGenererHistoHoraire_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank date box leaves that bound at the default DateTime value, and that value
                // is passed as-is to GetLstSuivi.
                DateTime dateDu = new DateTime();
                DateTime dateAu = new DateTime();
                // The text box is tested instead of Date so that a cleared picker is not read as a
                // date.
                if (!string.IsNullOrWhiteSpace(dtpDuSuiviHoraire.txtDate.Text))
                    dateDu = dtpDuSuiviHoraire.Date;
                if (!string.IsNullOrWhiteSpace(dtpAuSuiviHoraire.txtDate.Text))
                    dateAu = dtpAuSuiviHoraire.Date;
                // reference is the number the user typed, while refTrans is the transaction ID it
                // resolves to and is what the search uses; both stay 0 when the box is blank.
                int reference = 0;
                int refTrans = 0;
                if (!string.IsNullOrWhiteSpace(txtRefSuiviHoraire.Text))
                {
                    // Non-numeric or out-of-range text throws a FormatException or
                    // OverflowException here. Both are caught below.
                    reference = Convert.ToInt32(txtRefSuiviHoraire.Text);
                    Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(reference, null, null);
                    // An unknown reference stops the search here: the grid is emptied and the box
                    // highlighted, and lstSuiviHoraire is not replaced.
                    if (transaction == null)
                    {
                        dgvHoraire.Rows.Clear();
                        txtRefSuiviHoraire.BackColor = Util.GetCouleurTextbox;
                        txtRefSuiviHoraire.Focus();
                        txtRefSuiviHoraire.SelectAll();
                        return;
                    }
                    refTrans = transaction.IdTransaction;
                }
                int idUsager = 0;
                // Unlike the reference, an unmatched user name does not stop the search; idUsager
                // stays 0, the same value an empty box gives.
                if (!string.IsNullOrWhiteSpace(txtUsagerSuiviHoraire.Text))
                {
                    Usager usg = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerSuiviHoraire.Text.Trim(), null, null);
                    if (usg != null) idUsager = usg.Id;
                }
                // Index 0 of each combo box counts as no choice. The action filter uses -1 for no
                // choice, while the branch filter uses 0.
                int idAction = -1;
                if(cmbActionSuiviHoraire.SelectedIndex > 0) idAction = (int)SuiviHoraire.GetAction((string)cmbActionSuiviHoraire.SelectedItem);
                int idSucc = 0;
                if (cmbSuccSuiviHoraire.SelectedIndex > 0) idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccSuiviHoraire.SelectedItem);
                int idFourn = 0;
                // As with the user, an unmatched supplier number leaves idFourn at 0 and the
                // search still runs.
                if (!string.IsNullOrWhiteSpace(txtFournService.Text))
                {
                    Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim(), null, null, 0, null, null);
                    if (fournisseur != null) idFourn = fournisseur.IdFournisseur;
                }

                // This list is shared state: cell values, sorting and cell clicks all read it by
                // row index.
                lstSuiviHoraire = SuiviHoraire.GetLstSuivi(refTrans, idUsager, idAction, idSucc, idFourn, dateDu, dateAu);

                // Rows.Add(int) throws when the count is below 1, hence the guard. Clearing first
                // keeps the row count equal to the list size; for example, 25 results give exactly
                // 25 empty rows whose cells CellValueNeeded then fills.
                dgvHoraire.Rows.Clear();
                if (lstSuiviHoraire.Count > 0) dgvHoraire.Rows.Add(lstSuiviHoraire.Count);
                dgvHoraire.ClearSelection();
                InteractionHoraire();
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // Only conversion errors from the reference box land here. They get the same reset
                // as an unknown reference, and any other exception propagates.
                dgvHoraire.Rows.Clear();
                txtRefSuiviHoraire.BackColor = Util.GetCouleurTextbox;
                txtRefSuiviHoraire.Focus();
                txtRefSuiviHoraire.SelectAll();
            }
        }

        /// <summary>
        /// Typing clears the error highlight, so the colour lasts only until the next edit.
        /// </summary>
        private void txtRefSuiviHoraire_TextChanged(object sender, EventArgs e)
        {
            txtRefSuiviHoraire.BackColor = System.Drawing.SystemColors.Window;
        }

        private void dgvHoraire_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check keeps the grid from reading past the list when it asks for rows
            // that the list no longer covers. Column indexes outside 0 to 11 leave the cell empty.
            if (e.RowIndex > -1 && e.RowIndex < lstSuiviHoraire.Count)
            {
                switch (e.ColumnIndex)
                {
                    case 0: e.Value = lstSuiviHoraire[e.RowIndex].Date.ToString(); break;
                    // A reference of 0 or less leaves the cell blank, and that is also the case
                    // where CellClick opens nothing.
                    case 1: if (lstSuiviHoraire[e.RowIndex].Reference > 0) e.Value = lstSuiviHoraire[e.RowIndex].Reference; break;
                    case 2: e.Value = lstSuiviHoraire[e.RowIndex].Client; break;
                    case 3: e.Value = lstSuiviHoraire[e.RowIndex].Vendeur; break;
                    // An occurrence date equal to the default DateTime (year 1, January 1) means
                    // no date and shows an empty cell; any other date shows in short form.
                    case 4: if (lstSuiviHoraire[e.RowIndex].DateOccurence.Date != new DateTime().Date) e.Value = lstSuiviHoraire[e.RowIndex].DateOccurence.ToShortDateString(); break;
                    case 5: e.Value = lstSuiviHoraire[e.RowIndex].FournisseurService; break;
                    case 6: e.Value = lstSuiviHoraire[e.RowIndex].ActionPoseeToString(); break;
                    case 7: 
                        // The status text follows the interface language, and the sort on column 7
                        // uses the same choice.
                        if(Langue.IsAnglais()) e.Value = lstSuiviHoraire[e.RowIndex].StatutAn;
                        else e.Value = lstSuiviHoraire[e.RowIndex].StatutFr; break;
                    case 8: e.Value = lstSuiviHoraire[e.RowIndex].TypeToString(); break;
                    case 9: e.Value = lstSuiviHoraire[e.RowIndex].ProvenaceToString(); break;
                    case 10: e.Value = lstSuiviHoraire[e.RowIndex].Usager; break;
                    case 11: e.Value = lstSuiviHoraire[e.RowIndex].Succursale; break;
                }
            }
        }
        /// <summary>
        /// Toggles the sort on the clicked column: a column showing no glyph or a descending one
        /// sorts ascending, and an ascending one sorts descending. So three clicks give ascending,
        /// descending, then ascending again.
        /// </summary>
        private void dgvHoraire_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The list is null until the first search, so header clicks do nothing before then.
            if (lstSuiviHoraire == null) return;
            if (e.Button == MouseButtons.Left)
            {
                bool triCroissant = false;
                CustomCtrl.CustomDataGridView dgv = dgvHoraire;

                if (dgv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    triCroissant = true;
                    dgv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection
                    = SortOrder.Ascending;
                }
                else
                {
                    dgv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection
                    = SortOrder.Descending;
                }
                // Only the clicked column keeps a glyph, so the header shows which single column
                // the list is sorted by.
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (column.Index == e.ColumnIndex) { continue; }
                    else column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Each case sorts on the record's property, not on the displayed text. Columns 6,
                // 8 and 9 therefore order by ActionPosee, TypeAssignation and ProvientDe, which
                // can differ from the alphabetical order of the text shown. OrderBy is stable, so
                // ties keep their previous order.
                switch (e.ColumnIndex)
                {
                    case 0: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.Date).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.Date).ToList(); break;
                    case 1: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.Reference).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.Reference).ToList(); break;
                    case 2: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.Client).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.Client).ToList(); break;
                    case 3: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.Vendeur).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.Vendeur).ToList(); break;
                    case 4: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.DateOccurence).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.DateOccurence).ToList(); break;
                    case 5: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.FournisseurService).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.FournisseurService).ToList(); break;
                    case 6: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.ActionPosee).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.ActionPosee).ToList(); break;
                    case 7:
                        if (triCroissant)
                        {
                            if (Langue.IsAnglais()) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.StatutAn).ToList();
                            else lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.StatutFr).ToList();
                        }
                        else
                        {
                            if (Langue.IsAnglais()) lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.StatutAn).ToList();
                            else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.StatutFr).ToList();
                        }
                        break;
                    case 8: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.TypeAssignation).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.TypeAssignation).ToList(); break;
                    case 9: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.ProvientDe).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.ProvientDe).ToList(); break;
                    case 10: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.Usager).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.Usager).ToList(); break;
                    case 11: if (triCroissant) lstSuiviHoraire = lstSuiviHoraire.OrderBy(r => r.Succursale).ToList();
                        else lstSuiviHoraire = lstSuiviHoraire.OrderByDescending(r => r.Succursale).ToList(); break;
                }
                // Rows are rebuilt the same way as after a search, so the repainted cells read the
                // newly ordered list.
                dgvHoraire.Rows.Clear();
                if (lstSuiviHoraire.Count > 0) dgvHoraire.Rows.Add(lstSuiviHoraire.Count);
                dgvHoraire.ClearSelection();
                InteractionHoraire();
            }
        }

        private void txtUsagerSuiviHoraire_Validating(object sender, CancelEventArgs e)
        {
            // The handler never sets e.Cancel, which lets the search button call it with a null
            // argument.
            if (string.IsNullOrWhiteSpace(txtUsagerSuiviHoraire.Text)) return;
            Usager usg = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerSuiviHoraire.Text.Trim(), null, null);
            // On a match, the typed value is replaced by the user's name, which is the text the
            // search later looks up again.
            if (usg != null) txtUsagerSuiviHoraire.Text = usg.NomUsager;
            else
            {
                // A user that is not found is highlighted and focus returns to the box, but
                // leaving the box is not blocked.
                txtUsagerSuiviHoraire.BackColor = Util.GetCouleurTextbox;
                txtUsagerSuiviHoraire.Focus();
                txtUsagerSuiviHoraire.SelectAll();
            }
        }

        private void txtUsagerSuiviHoraire_TextChanged(object sender, EventArgs e)
        {
            txtUsagerSuiviHoraire.BackColor = System.Drawing.SystemColors.Window;
        }

        private void btnRechercherUsagerSuiviHoraire_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers usgRech = new frmRechercheUsagers();
            usgRech.ShowDialog();
            if (usgRech.usagerSelectionne != null)
            {
                // The chosen user's vendor number is written to the box, then validation runs the
                // same lookup on it to swap in the name or highlight a miss.
                txtUsagerSuiviHoraire.Text = usgRech.usagerSelectionne.NoVendeur;
                txtUsagerSuiviHoraire_Validating(null, null);
            }
        }

        private void txtFournService_Validating(object sender, CancelEventArgs e)
        {
            // Unlike the user box, a found supplier leaves the typed text unchanged; only a miss
            // is flagged.
            if (string.IsNullOrWhiteSpace(txtFournService.Text)) return;
            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim(), null, null, 0, null, null);
            if (fournisseur == null)
            {
                txtFournService.BackColor = Util.GetCouleurTextbox;
                txtFournService.Focus();
                txtFournService.SelectAll();
            }
        }

        private void txtFournService_TextChanged(object sender, EventArgs e)
        {
            txtFournService.BackColor = System.Drawing.SystemColors.Window;
        }

        private void btnRechercherFs_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 fenFournisseur = new frmRechercheFournService2(false, new DateTime(), false, frmRechercheFournService2.AppelerPar.autre, true, false);
            fenFournisseur.ShowDialog();
            // Only the first selected supplier is used, even when the dialog returns several.
            if (fenFournisseur.LstFournSelectionne != null && fenFournisseur.LstFournSelectionne.Count > 0)
            {
                Comptabilite.Fournisseur fournisseur = fenFournisseur.LstFournSelectionne[0];
                if (fournisseur != null)
                {
                    // The supplier number goes into the box and is checked right away by the
                    // Validating handler.
                    txtFournService.Text = fournisseur.Numero;
                    txtFournService_Validating(null, null);
                }
            }
        }

        private void dgvHoraire_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the reference column of a data row act; the header row has index -1
            // and is excluded. A reference of 0 or less has no transaction to open.
            if (e.RowIndex > -1 && e.ColumnIndex == 1 && lstSuiviHoraire[e.RowIndex].Reference > 0)
            {
                // The transaction is looked up again by reference, because the window opens by
                // transaction ID. If nothing is found, the click does nothing.
                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(lstSuiviHoraire[e.RowIndex].Reference, null, null);
                if (transaction == null) return;
                frmTransaction2 fenTrans = new frmTransaction2(transaction.IdTransaction);
                // The transaction window becomes a child of this form's MDI parent, so it opens
                // beside this form rather than inside it.
                fenTrans.MdiParent = this.MdiParent;
                fenTrans.Show();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed first, and then the base form releases its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
