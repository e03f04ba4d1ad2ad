/*
 * Handles sorting and cell coloring for the appointment grid, plus the date-range and reference
 * inputs of the schedule form. A header click re-sorts the in-memory list lstRendezVous, recreates
 * one grid row per list item, and calls FormaterTblRendezVous; cell formatting reads that same
 * list by row index. The date buttons store the start date in du, move the calendar, and re-run
 * monthCalendar1_DateSelected. Validating the reference looks up a transaction, fills the client,
 * comment and seller boxes, and chains into their own validating handlers. An unknown or
 * unparsable reference tints its box, and any later edit resets the tint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using Qios.DevSuite.Components.Ribbon;
using System.Linq;

namespace RENSATIX
{
    public partial class frmHoraire : QRibbonForm
    {
        /// <summary>
        /// Sorts lstRendezVous by the clicked column, alternating direction on repeated clicks,
        /// then rebuilds the grid rows from the sorted list.
        /// </summary>
        private void dgvRendezVous_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click on a non-empty list sorts anything, so the row rebuild below never
            // runs with zero items.
            if (e.Button == MouseButtons.Left && lstRendezVous != null && lstRendezVous.Count > 0)
            {
                if (dgvRendezVous.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;

                // The direction comes from the column's current glyph. None or Descending gives
                // ascending, and Ascending gives descending: first click ascending, second
                // descending, third ascending again.
                bool asc = false;
                if (dgvRendezVous.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvRendezVous.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvRendezVous.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Clears the glyph on every other column, so only the sorted column shows an arrow
                // and its next click starts ascending.
                foreach (DataGridViewColumn col in dgvRendezVous.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                    { }
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Every case orders first by the numeric value of TypeDeLigne, so rows stay
                // grouped by line type in enum order. Only the secondary key follows asc. Indexes
                // with no case (0, 9, above 12) leave the list order unchanged, but the glyph
                // still toggles and the rows are still rebuilt.
                switch (e.ColumnIndex)
                {
                    case 1:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Reference).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Reference).ToList();
                        break;
                    case 2:
                        // Status text exists in two languages; the key matches the language
                        // currently displayed, so the order agrees with what the user sees.
                        if (Langue.IsAnglais())
                        {
                            if (asc)
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.StatutAn).ToList();
                            else
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.StatutAn).ToList();
                        }
                        else
                        {
                            if (asc)
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.StatutFr).ToList();
                            else
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.StatutFr).ToList();
                        }
                        break;
                    case 3:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Client).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Client).ToList();
                        break;
                    case 4:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Vendeur).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Vendeur).ToList();
                        break;
                    case 5:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.CodeFS).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.CodeFS).ToList();
                        break;
                    case 6:
                        // Delivery mode is sorted on the English or French label, following the
                        // same language rule as the status column.
                        if (Langue.IsAnglais())
                        {
                            if (asc)
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.ModeLivraisonAn).ToList();
                            else
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.ModeLivraisonAn).ToList();
                        }
                        else
                        {
                            if (asc)
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.ModeLivraisonFr).ToList();
                            else
                                lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.ModeLivraisonFr).ToList();
                        }
                        break;
                    case 7:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.TempsReserve).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.TempsReserve).ToList();
                        break;
                    case 8:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Livraison).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Livraison).ToList();
                        break;
                    case 10:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Lieu).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Lieu).ToList();
                        break;
                    case 11:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Commentaire).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Commentaire).ToList();
                        break;
                    case 12:
                        if (asc)
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Succursale).ToList();
                        else
                            lstRendezVous = lstRendezVous.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Succursale).ToList();
                        break;
                }
                // Rows.Add(int) appends that many empty rows and throws for a count below 1, hence
                // the check. Row i is then formatted from lstRendezVous[i], so the list order
                // becomes the display order.
                dgvRendezVous.Rows.Clear();
                if (lstRendezVous.Count > 0)
                    dgvRendezVous.Rows.Add(lstRendezVous.Count);
                FormaterTblRendezVous();
                // Clearing the selection after the rebuild keeps no row highlighted that now
                // points at a different list item.
                dgvRendezVous.ClearSelection();
            }
        }
        /// <summary>
        /// With no statements, grid data errors raised to this handler are ignored instead of being
        /// shown by the grid's default error dialog.
        /// </summary>
        private void dgvRendezVous_DataError(object sender, DataGridViewDataErrorEventArgs e)
        { }    
        private void dgvRendezVous_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A RowIndex of -1 is the header row. The upper bound guards against the grid holding
            // more rows than the list, so the list index stays valid.
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count && dgvRendezVous.Columns[e.ColumnIndex].Name == ColModifierRV.Name)
            {
                VmHoraireDuJour vm = lstRendezVous[e.RowIndex];
                // Only rows of type horaire with a non-blank category color are tinted. FromHtml
                // takes values like "#FF0000" (red) or a named color; other rows keep the default
                // style.
                if (vm.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && !string.IsNullOrWhiteSpace(vm.CouleurCategorie))
                {
                    e.CellStyle.BackColor = ColorTranslator.FromHtml(vm.CouleurCategorie);
                }
            }
        }
        /// <summary>
        /// Switching to a single date clears and hides the multiple-date combo. Unchecking does
        /// nothing here.
        /// </summary>
        private void rdnDateSimple_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnDateSimple.Checked)
            {
                cmbDateMultiple.SelectedIndex = -1;
                cmbDateMultiple.Visible = false;
            }
        }  
        /// <summary>
        /// Confirms the start date and switches the form to picking the end date. Selecting the
        /// 10th sets du to the 10th, highlights the end label, and moves the calendar to the 11th.
        /// </summary>
        private void btnAccepterDateDu_Click(object sender, EventArgs e)
        {
            du = monthCalendar1.SelectionStart; 
            lblLibelleDu.Font = defaut;
            lblLibelleAu.Font = actif;
            lblAu.Visible = true;
            btnAnnulerDateDu.Visible = true;
            btnAccepterDateDu.Enabled = false;
            monthCalendar1.SelectionStart = du.AddDays(1);
            // Re-runs the date-selection logic with null arguments, so that handler must not
            // depend on its sender or event arguments.
            monthCalendar1_DateSelected(null, null);
        }
        /// <summary>
        /// Undoes the start-date confirmation. It resets au to 1/1/0001 (the DateTime minimum),
        /// highlights the start label again, and puts the calendar back on du.
        /// </summary>
        private void btnAnnulerDateDu_Click(object sender, EventArgs e)
        {
            au = new DateTime(1, 1, 1);
            lblLibelleDu.Font = actif;
            lblLibelleAu.Font = defaut;
            lblAu.Visible = false;
            btnAnnulerDateDu.Visible = false;
            btnAccepterDateDu.Enabled = true;
            monthCalendar1.SelectionStart = du;
            monthCalendar1_DateSelected(null, null);
        }
        /// <summary>
        /// Resolves the typed reference to a transaction and pre-fills the dependent fields. A
        /// blank box is left untouched.
        /// </summary>
        private void txtRef_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtRef.Text))
                return;

            Transaction transac = null;

            // Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
            // beyond the int range, e.g. "9999999999". Other exceptions are not caught here.
            try
            {
                transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(txtRef.Text.Trim()));
            }
            catch(Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // Marks the box and selects its text for retyping. e.Cancel is not set, so focus
                // is moved back explicitly instead.
                txtRef.BackColor = Util.GetCouleurTextbox;
                txtRef.Focus();
                txtRef.SelectAll();
                return;
            }

            if (transac != null)
            {
                // Rewrites the box with the stored reference, so " 0042 " becomes "42".
                txtRef.Text = transac.Reference.ToString();
                txtClient.Text = Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transac.IdClient);
                // Chains into the client's own validation with null arguments, as if the user had
                // typed the client number.
                txtClient_Validating(null, null);
                // In service-call mode, a preset comment wins. Otherwise the comment is a
                // language-specific prefix followed by both ship-to lines; in other modes it is
                // just the two ship-to lines.
                if (modeOuverture == ModeOuverture.avecAppelService)
                {
                    if (!string.IsNullOrWhiteSpace(commentaireAppelDeService))
                        txtCommentaire.Text = commentaireAppelDeService;
                    else
                    {
                        if (Langue.IsAnglais())
                            txtCommentaire.Text = "*** SERVICE CALL *** ";
                        else
                            txtCommentaire.Text = "*** APPEL DE SERVICE *** ";
                        txtCommentaire.Text += string.Format("{0} {1}", transac.ExpedieA1, transac.ExpedieA2);
                    }
                }
                else
                    txtCommentaire.Text = string.Format("{0} {1}", transac.ExpedieA1, transac.ExpedieA2);

                // If no seller is found, the seller box keeps its current value.
                Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transac.IdUsagerVendeur);

                if (vendeur != null)
                {
                    txtVendeur.Text = vendeur.NoVendeur;
                    txtVendeur_Validating(null, null);
                }
                // Focus moves to the supplier only when that box is empty and the reference box
                // still has focus. When reached from the search button, the reference box may not
                // be focused.
                if (string.IsNullOrWhiteSpace(txtFourn.Text) && txtRef.Focused)
                    txtFourn.Focus();
            }
            else
            {
                txtRef.BackColor = Util.GetCouleurTextbox;
                txtRef.Focus();
                txtRef.SelectAll();
            }
        }
        /// <summary>
        /// Opens the transaction search modally. A selected id above 0 is converted to its
        /// reference and validated as if typed.
        /// </summary>
        private void btnRechercherRef_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction frm = new frmRechercheTransaction(false, false); 
            frm.ShowDialog();

            if (frm.IdTransactionSelectionne > 0)
            {
                txtRef.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frm.IdTransactionSelectionne).ToString();
                txtRef_Validating(null, null);
            }
        }
        /// <summary>
        /// Any edit clears the error tint set during validation.
        /// </summary>
        private void txtRef_TextChanged(object sender, EventArgs e)
        {
            txtRef.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Any edit clears the client box's tint, as for the reference box.
        /// </summary>
        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            txtClient.BackColor = System.Drawing.SystemColors.Window;
        }
    }
}
