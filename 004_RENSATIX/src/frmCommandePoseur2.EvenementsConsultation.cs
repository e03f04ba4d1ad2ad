/*
 * Runs the consultation tab and the shared menu actions of the work-order form: printing,
 * emailing, deleting, switching tabs, and supplying grid cells from lstConsultations on demand.
 * Tab 0 edits one work order, held in commandePoseurEnCours with its lstInstallations. Tab 1 lists
 * consultation lines for a transaction picked through txtTransaction, whose validation sets the
 * idTransaction used by printing. Work-order actions keep a fixed order: check completeness with
 * CommandeCompleteEnEntier, save with Enregistrer, then act. Changes to the date pickers or the
 * display mode refill the grid with RemplirTblConsultation or redraw it with Refresh.
 */
#region

using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Impression.Client;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Consultation = RENSATIX.Entites.CommandePoseur.Consultation;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

#endregion

namespace RENSATIX
{
    public partial class frmCommandePoseur2 : QRibbonForm
    {
        /// <summary>
        /// Prints whatever the active tab shows. Tab 0 prints the current work order once it has
        /// been saved. Any other tab builds the consultation report from the grid's lines for the
        /// selected transaction.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender,
            QMenuEventArgs e)
        {
            if (customTabCtrl2.SelectedIndex == 0)
            {
                // The completeness check runs only when an order and its installation list both
                // exist. An incomplete order stops printing before anything is saved.
                if (commandePoseurEnCours != null
                    && lstInstallations != null
                    && !CommandeCompleteEnEntier()) return;
                // Saving comes before printing so the printout matches what is stored. A failed
                // save aborts the print.
                if (!Enregistrer()) return;
                // After a successful save, a null current order means there is nothing to print.
                if (commandePoseurEnCours == null) return;
                // The email handler makes the same call with true, so this flag separates printing
                // from emailing.
                Imprimer(false);
            }
            else
            {
                // Nothing prints when no transaction is found. A valid idTransaction is set by
                // txtTransaction_Validating, which only assigns it after finding an open,
                // non-quotation transaction.
                var trans = Singleton.GetInstance.GetDatabase.GetFacturation
                    .GetTransactionParId(idTransaction);
                if (trans == null) return;
                var client = Singleton.GetInstance.GetDatabase.GetClient
                    .GetClientParId(trans.IdClient);
                // GetRange makes a new list, so RemoveAll below filters the report's lines without
                // removing rows from lstConsultations, which backs the grid.
                var lstDetails = lstConsultations.GetRange(0, lstConsultations.Count);
                // Keeps only lines whose TypeDeLigne is the enum's zero value and drops every
                // other line type from the report.
                lstDetails.RemoveAll(dtl => dtl.TypeDeLigne != 0);
                // Grouping defaults to installation when neither the supplier nor the reference
                // radio button is checked.
                var grouper = Consultation.GrouperPar.installation;
                if (rdnFournisseur.Checked)
                    grouper = Consultation.GrouperPar.fournisseur;
                else if (rdnReference.Checked) grouper = Consultation.GrouperPar.reference;
                DateTime? debut = null;
                DateTime? fin = null;
                // A date bound is passed only when the picker's text is not blank and its date is
                // not the year-1 minimum date. Otherwise the bound stays null.
                if (!string.IsNullOrWhiteSpace(dtpDebutConsultation.txtDate.Text)
                    && dtpDebutConsultation.Date.Date != new DateTime(1, 1, 1).Date)
                    debut = dtpDebutConsultation.Date;
                if (!string.IsNullOrWhiteSpace(dtpFinConsultation.txtDate.Text)
                    && dtpFinConsultation.Date.Date != new DateTime(1, 1, 1).Date)
                    fin = dtpFinConsultation.Date;
                XtraGestionInstallation xtraCons;
                // The display-mode checkbox reaches the report only for installation grouping. The
                // other groupings always receive false.
                if (rdnInstallation.Checked)
                    xtraCons = new XtraGestionInstallation(client, lstDetails, grouper,
                        debut, fin, chkModeAffichage.Checked);
                else
                    xtraCons = new XtraGestionInstallation(client, lstDetails, grouper,
                        debut, fin, false);
                // CreateDocument builds the report before it is handed to the preview form, which
                // opens modeless.
                xtraCons.CreateDocument();
                var frmPrint = new frmPrint(xtraCons);
                frmPrint.Show();
            }
        }

        /// <summary>
        /// Emails the current work order with the same check-then-save sequence as printing. Unlike
        /// printing, it ignores which tab is selected.
        /// </summary>
        private void qitmCourriel_MenuItemActivated(object sender,
            QMenuEventArgs e)
        {
            if (commandePoseurEnCours != null
                && lstInstallations != null
                && !CommandeCompleteEnEntier()) return;
            if (!Enregistrer()) return;
            if (commandePoseurEnCours == null) return;
            Imprimer(true);
        }

        /// <summary>
        /// Guards every switch between the edit tab and the consultation tab. It blocks an
        /// incomplete order, offers to save pending changes, clears the screen, then sets up the
        /// toolbar for the destination tab.
        /// </summary>
        private void customTabCtrl2_SelectedIndexChanging(object sender,
            SelectedIndexChangingEventArgs args)
        {
            if (commandePoseurEnCours != null
                && lstInstallations != null
                && !CommandeCompleteEnEntier())
            {
                // Cancelling keeps the user on the current tab with the incomplete order still
                // loaded.
                args.Cancel = true;
            }
            else
            {
                // If the user answers No, the changes are discarded, because ViderEcran below
                // clears the screen. A failed save cancels the switch so nothing is lost.
                if (isModify)
                {
                    string txt;
                    if (Langue.IsAnglais())
                        txt =
                            $"Some changes have been made to the current work order (# {(commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim())}). Do you want to save?";
                    else
                        txt =
                            $"Certaines modifications ont été apporté à la commande en cours (# {(commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim())}). Désirez-vous enregistrer?";

                    if (MessageBox.Show(txt, "Attention", MessageBoxButtons.YesNo).Equals(
                            DialogResult.Yes))
                        if (!Enregistrer())
                        {
                            args.Cancel = true;
                            return;
                        }
                }

                // The screen is cleared in both directions, so the edit tab always starts empty
                // after a switch.
                ViderEcran(string.Empty);
                // Index 1 is the consultation tab. Editing tools are hidden, only printing stays
                // enabled, the table is filled and the window is maximized to fit the wide grid.
                if (args.NewSelectedIndex == 1)
                {
                    qToolBar3.Visible = false;
                    qitmImprimer.Enabled = true;
                    qitmSupprimer.Enabled = false;
                    qitmEnregistrer.Visible = false;
                    qitmViderEcran.Visible = false;
                    RemplirTblConsultation(true);
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    // Back on the edit tab, printing is disabled until an order is loaded, the
                    // switch panel is hidden and the window returns to normal size.
                    qToolBar3.Visible = true;
                    qitmImprimer.Enabled = false;
                    qitmSupprimer.Enabled = false;
                    qitmEnregistrer.Visible = true;
                    qitmViderEcran.Visible = true;
                    pnlSwitch.Visible = false;
                    WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Supplies each cell's value from lstConsultations by row index. Which fields appear
        /// depends on the grouping radio button and on whether the row is an entete or a detail
        /// line, so header rows and detail rows show complementary columns. A cell that matches no
        /// case gets no value and shows blank.
        /// </summary>
        private void dgvConsultation_CellValueNeeded(object sender,
            DataGridViewCellValueEventArgs e)
        {
            // Row indexes outside the list, such as a placeholder row or a list shorter than the
            // grid, are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstConsultations.Count)
            {
                var cons = lstConsultations[e.RowIndex];
                switch (dgvConsultation.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroCommandePoseur":
                        // The order reference shows on header rows when grouping by reference, and
                        // on detail rows when grouping by supplier or installation. The start and
                        // end date columns below follow the same rule.
                        if (rdnReference.Checked
                            && cons.TypeDeLigne
                            == Consultation.TypeLigne.entete)
                            e.Value = cons.Reference;
                        else if (rdnFournisseur.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.detail)
                            e.Value = cons.Reference;
                        else if (rdnInstallation.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.detail)
                            e.Value = cons.Reference;
                        break;

                    case "ColDebutTravauxConsultation":
                        if (rdnReference.Checked
                            && cons.TypeDeLigne
                            == Consultation.TypeLigne.entete)
                            e.Value = cons.DebutTravaux.ToShortDateString();
                        else if (rdnFournisseur.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.detail)
                            e.Value = cons.DebutTravaux.ToShortDateString();
                        else if (rdnInstallation.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.detail)
                            e.Value = cons.DebutTravaux.ToShortDateString();

                        break;

                    case "ColFinTravauxConsultation":
                        if (rdnReference.Checked
                            && cons.TypeDeLigne
                            == Consultation.TypeLigne.entete)
                            e.Value = cons.FinTravaux.ToShortDateString();
                        else if (rdnFournisseur.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.detail)
                            e.Value = cons.FinTravaux.ToShortDateString();
                        else if (rdnInstallation.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.detail)
                            e.Value = cons.FinTravaux.ToShortDateString();

                        break;

                    // The supplier shows on header rows for reference and supplier grouping, but
                    // on detail rows for installation grouping.
                    case "ColFournisseurConsultation":
                        if (rdnReference.Checked
                            && cons.TypeDeLigne
                            == Consultation.TypeLigne.entete)
                            e.Value = cons.Fournisseur;
                        else if (rdnFournisseur.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.entete)
                            e.Value = cons.Fournisseur;
                        else if (rdnInstallation.Checked
                                 && cons.TypeDeLigne
                                 == Consultation.TypeLigne.detail)
                            e.Value = cons.Fournisseur;
                        break;

                    case "ColLigneConsultation":
                        // Line, code and installation show only on header rows under installation
                        // grouping. Under the other groupings they show on every row.
                        if (rdnInstallation.Checked
                            && cons.TypeDeLigne == Consultation.TypeLigne.entete)
                            e.Value = cons.Ligne;
                        else if (!rdnInstallation.Checked)
                            e.Value = cons.Ligne;
                        break;

                    case "ColCodeConsultation":
                        if (rdnInstallation.Checked
                            && cons.TypeDeLigne == Consultation.TypeLigne.entete)
                            e.Value = cons.Code;
                        else if (!rdnInstallation.Checked)
                            e.Value = cons.Code;
                        break;

                    case "ColInstallationConsultation":
                        if (rdnInstallation.Checked
                            && cons.TypeDeLigne == Consultation.TypeLigne.entete)
                            e.Value = cons.Installation;
                        else if (!rdnInstallation.Checked)
                            e.Value = cons.Installation;
                        break;

                    case "ColQuantiteConsultation":
                        // Zero values stay blank. A non-zero quantity gets two decimals plus its
                        // unit, so 12.5 with UM "h" reads "12.50 h" (the separator follows the
                        // current culture).
                        if (cons.Quantite != 0)
                            e.Value =
                                $"{cons.Quantite.ToString("N2")} {cons.UM}";
                        break;

                    case "ColCoutConsultation":
                        if (cons.Cout != 0)
                            e.Value = cons.Cout.ToString("C");
                        break;

                    case "ColTotalConsultation":
                        // Detail rows show Total only when quantity or cost is non-zero. Header
                        // rows always show TotalEntete, even when it is zero, and other row types
                        // stay blank.
                        if (cons.TypeDeLigne == Consultation.TypeLigne.detail
                            && (cons.Quantite != 0 || cons.Cout != 0))
                            e.Value = cons.Total.ToString("C");
                        else if (cons.TypeDeLigne == Consultation.TypeLigne.entete)
                            e.Value = cons.TotalEntete.ToString("C");
                        break;

                    case "ColBudgetConsultation":
                        // chkModeAffichage switches the budget, granted and balance columns
                        // between quantities (unchecked) and currency amounts (checked). Each pair
                        // of ifs tests opposite states, so only one of them runs.
                        if (!chkModeAffichage.Checked)
                            if (cons.QteTotale != 0)
                                e.Value =
                                    $"{cons.QteTotale.ToString("N2")} {cons.UM}";
                        if (chkModeAffichage.Checked)
                            if (cons.Budget != 0)
                                e.Value = cons.Budget.ToString("C");
                        break;

                    case "ColOctroyeConsultation":
                        if (!chkModeAffichage.Checked)
                            if (cons.QteOctroyee != 0)
                                e.Value =
                                    $"{cons.QteOctroyee.ToString("N2")} {cons.UM}";
                        if (chkModeAffichage.Checked)
                            if (cons.Octroye != 0)
                                e.Value = cons.Octroye.ToString("C");
                        break;

                    case "ColBalanceConsulation":
                        // The balance shows whenever either side is non-zero. Equal non-zero
                        // totals, such as 10 and 10, therefore still display a balance of 0.00
                        // instead of a blank cell.
                        if (!chkModeAffichage.Checked)
                            if (cons.QteTotale != 0 || cons.QteOctroyee != 0)
                                e.Value =
                                    $"{cons.BalanceQuantite.ToString("N2")} {cons.UM}";
                        if (chkModeAffichage.Checked)
                            if (cons.Budget != 0 || cons.Octroye != 0)
                                e.Value = cons.Balance.ToString("C");
                        break;

                    // The three "2" columns always show currency amounts, whatever the display
                    // mode.
                    case "ColBudget2":
                        if (cons.Budget != 0)
                            e.Value = cons.Budget.ToString("C");
                        break;

                    case "ColOctroye2":
                        if (cons.Octroye != 0)
                            e.Value = cons.Octroye.ToString("C");
                        break;

                    case "ColBalanceBudget2":
                        if (cons.Budget != 0 || cons.Octroye != 0)
                            e.Value = cons.Balance.ToString("C");
                        break;

                    case "ColPayeConsultation":
                        if (cons.Paye != 0)
                            e.Value = cons.Paye.ToString("C");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Clicking a non-blank reference in the number column jumps to the edit tab and loads that
        /// work order.
        /// </summary>
        private void dgvConsultation_CellClick(object sender,
            DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1
                && e.RowIndex < lstConsultations.Count)
            {
                if (dgvConsultation.Columns[e.ColumnIndex].Name
                    == "ColNumeroCommandePoseur"
                    && !string.IsNullOrWhiteSpace(
                        lstConsultations[e.RowIndex].Reference))
                {
                    // Changing SelectedIndex first runs customTabCtrl2_SelectedIndexChanging,
                    // which clears the screen, so the number is written into txtNumero afterwards.
                    customTabCtrl2.SelectedIndex = 0;
                    txtNumero.Text = lstConsultations[e.RowIndex].Reference;
                    // The field is marked modified before its handler is called directly, the same
                    // way btnRechercherTransaction_Click does for txtTransaction, whose Validating
                    // handler does nothing unless Modified is set.
                    txtNumero.Modified = true;
                    txtNumero_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Clearing Modified before refilling means the Validating handler for the same edit does
        /// not refill the table a second time.
        /// </summary>
        private void dtpDebutConsultation_DateValide(object sender,
            EventArgs e)
        {
            dtpDebutConsultation.txtDate.Modified = false;
            RemplirTblConsultation(true);
        }

        private void dtpFinConsultation_DateValide(object sender,
            EventArgs e)
        {
            dtpFinConsultation.txtDate.Modified = false;
            RemplirTblConsultation(true);
        }

        /// <summary>
        /// Refills only when the date text was typed and DateValide has not already handled it.
        /// </summary>
        private void dtpDebutConsultation_Validating(object sender,
            CancelEventArgs e)
        {
            if (dtpDebutConsultation.txtDate.Modified)
                RemplirTblConsultation(true);
        }

        private void dtpFinConsultation_Validating(object sender,
            CancelEventArgs e)
        {
            if (dtpFinConsultation.txtDate.Modified)
                RemplirTblConsultation(true);
        }

        /// <summary>
        /// Relabels the mode label and the two switchable column headers. Refresh then makes the
        /// grid query CellValueNeeded again, so the values switch between quantities and amounts.
        /// "Budget" reads the same in both languages.
        /// </summary>
        private void chkModeAffichage_CheckedChanged(object sender,
            EventArgs e)
        {
            if (!chkModeAffichage.Checked)
            {
                lblAffichage.Text = Langue.IsAnglais()
                    ? "Quantity / Hour"
                    : "Quantité / Heure";
                ColBudgetConsultation.HeaderText = Langue.IsAnglais()
                    ? "Total Qty / Hr"
                    : "Qté / Hr total";
                ColOctroyeConsultation.HeaderText = Langue.IsAnglais()
                    ? "Granted Qty / Hr"
                    : "Qté / Hr octroyé";
            }
            else
            {
                lblAffichage.Text = "Budget";
                ColBudgetConsultation.HeaderText = "Budget";
                ColOctroyeConsultation.HeaderText = Langue.IsAnglais()
                    ? "Granted"
                    : "Octroyé";
            }

            dgvConsultation.Refresh();
        }

        /// <summary>
        /// Turns the typed transaction reference into idTransaction. External consultation fields
        /// are enabled only for an existing transaction that is neither a quotation nor cancelled.
        /// The KeyDown handler and the search button call this with null arguments, so it reads
        /// neither argument.
        /// </summary>
        private void txtTransaction_Validating(object sender,
            CancelEventArgs e)
        {
            if (txtTransaction.Modified)
            {
                // Modified is reset first, so a repeated call for the same text does nothing. This
                // happens when a Tab or Return KeyDown is followed by the focus-leave Validating
                // event.
                txtTransaction.Modified = false;
                // An emptied box resets idTransaction to 0, which leaves printing with no
                // transaction.
                if (string.IsNullOrWhiteSpace(txtTransaction.Text))
                {
                    idTransaction = 0;
                    ConsultationExterneFieldState(false);
                    lblTransaction.ResetText();
                }
                else
                {
                    int reference;
                    try
                    {
                        // Text that is not a whole number, such as "12a", throws FormatException.
                        // The handler then resets the state, highlights the box and selects its
                        // text for retyping.
                        reference = Convert.ToInt32(
                            txtTransaction.Text.Trim());
                    }
                    catch (FormatException)
                    {
                        idTransaction = 0;
                        ConsultationExterneFieldState(false);
                        lblTransaction.ResetText();
                        txtTransaction.BackColor = Util.GetCouleurTextbox;
                        txtTransaction.Focus();
                        txtTransaction.SelectAll();
                        return;
                    }

                    var trans = Singleton.GetInstance.GetDatabase.GetFacturation
                        .GetTransactionParRef(reference);
                    // The lookup uses the reference number the user sees, while idTransaction
                    // below stores the transaction's internal id.
                    if (trans != null)
                    {
                        // Quotations and cancelled transactions are refused with a message, and
                        // the box is emptied.
                        if (trans.TypeTransaction
                            == Transaction.TypeDeTransaction.soumission)
                        {
                            string msg;
                            if (Langue.IsAnglais())
                                msg =
                                    "You can not perform allocate hours / subcontracting for a quotation";
                            else
                                msg =
                                    "Vous ne pouvez pas effectuer de l'octroie d'heures/bon de commande sous-traitant pour une soumission";
                            ConsultationExterneFieldState(false);
                            lblTransaction.ResetText();
                            MessageBox.Show(msg, "Attention");
                            txtTransaction.ResetText();
                            txtTransaction.Focus();
                        }
                        else if (trans.TypeTransaction
                                 == Transaction.TypeDeTransaction.annule)
                        {
                            string msg;
                            if (Langue.IsAnglais())
                                msg =
                                    "You can not perform allocate hours / subcontracting for a canceled transaction";
                            else
                                msg =
                                    "Vous ne pouvez pas effectuer de l'octroie d'heures / sous-traitance pour une transaction annulée";
                            ConsultationExterneFieldState(false);
                            lblTransaction.ResetText();
                            MessageBox.Show(msg, "Attention");
                            txtTransaction.ResetText();
                            txtTransaction.Focus();
                        }
                        else
                        {
                            // This is the only place that assigns a found transaction's id. The
                            // label shows the company name for company clients, first and last
                            // name for other client types, then the four ship-to lines.
                            idTransaction = trans.IdTransaction;
                            var client = Singleton.GetInstance.GetDatabase
                                .GetClient.GetClientParId(trans.IdClient);
                            lblTransaction.Text =
                                $"{(client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : $"{client.Prenom} {client.Nom}")} - {trans.ExpedieA1} {trans.ExpedieA2} {trans.ExpedieA3} {trans.ExpedieA4}";
                            ConsultationExterneFieldState(true);
                        }
                    }
                    else
                    {
                        // For an unknown reference, the text stays in place, highlighted and
                        // selected, so the user can correct it.
                        ConsultationExterneFieldState(false);
                        lblTransaction.ResetText();
                        txtTransaction.BackColor = Util.GetCouleurTextbox;
                        txtTransaction.Focus();
                        txtTransaction.SelectAll();
                    }
                }
            }
        }

        private void txtTransaction_TextChanged(object sender,
            EventArgs e)
        {
            // Any edit restores the normal background colour set by a failed validation.
            txtTransaction.BackColor = SystemColors.Window;
        }

        private void txtTransaction_KeyDown(object sender,
            KeyEventArgs e)
        {
            // Tab or Return validates immediately. The Modified guard stops the later focus-leave
            // Validating from processing the same text again.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
                txtTransaction_Validating(null, null);
        }

        /// <summary>
        /// Opens the transaction search modally. A selected transaction's reference is loaded as if
        /// it had been typed.
        /// </summary>
        private void btnRechercherTransaction_Click(object sender,
            EventArgs e)
        {
            var frm = new frmRechercheTransaction(false);
            frm.ShowDialog();

            // An id of 0 or less means the search closed without a selection.
            if (frm.IdTransactionSelectionne > 0)
            {
                var trans = Singleton.GetInstance.GetDatabase.GetFacturation
                    .GetTransactionParId(
                        frm.IdTransactionSelectionne);
                txtTransaction.Text = trans.Reference.ToString();
                txtTransaction.Modified = true;
                txtTransaction_Validating(null, null);
            }
        }

        /// <summary>
        /// Header rows are drawn bold, with the reference column bold and underlined. The first
        /// balance column turns red when BalanceQuantite is negative, and ColBalanceBudget2 turns
        /// red when Balance is negative. Detail rows keep the default style.
        /// </summary>
        private void dgvConsultation_CellFormatting(object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstConsultations.Count
                && lstConsultations[e.RowIndex]
                    .TypeDeLigne
                == Consultation.TypeLigne.entete)
            {
                if (dgvConsultation.Columns[e.ColumnIndex].Name
                    == "ColNumeroCommandePoseur")
                    e.CellStyle.Font = bunderlineFont;
                else
                    e.CellStyle.Font = bFont;
                if (dgvConsultation.Columns[e.ColumnIndex].Name
                    == ColBalanceConsulation.Name)
                {
                    if (lstConsultations[e.RowIndex].BalanceQuantite < 0)
                        e.CellStyle.ForeColor = Color.Red;
                }
                else if (dgvConsultation.Columns[e.ColumnIndex].Name
                         == ColBalanceBudget2.Name)
                {
                    if (lstConsultations[e.RowIndex].Balance < 0)
                        e.CellStyle.ForeColor = Color.Red;
                }
            }
        }

        private void dgvInstallations_CellFormatting(object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                var install = lstInstallations[e.RowIndex];
            }
        }

        /// <summary>
        /// Opens the supplier or employee sheet for the entered number so its hourly rates can be
        /// edited. It then reloads the rate combo and restores the previous choice.
        /// </summary>
        private void btnModifierTauxHoraire_Click(object sender,
            EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblFournisseur.ResetText();
                txtFournisseur.Focus();
                MessageBox.Show(Langue.IsAnglais()
                        ? "Please select a subcontractor / employee"
                        : "Veuillez sélectionner un sous-traitant / employé",
                    "Attention");
            }
            else
            {
                var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur
                    .GetFournisseurParNumero(
                        txtFournisseur.Text.Trim());
                if (fournisseur != null)
                {
                    // Opening the sheet needs authorization. A refusal returns before anything
                    // opens.
                    if (!frmAutorisation.Autoriser("fiche_employe", "")) return;

                    // Service suppliers open in supplier mode. Every other supplier type opens in
                    // employee mode.
                    var frm = new frmFournisseur(fournisseur.IdFournisseur,
                        fournisseur.TypeFournisseur
                        == Fournisseur.Type.fournisseurService
                            ? frmFournisseur.FenetreAppeler.fournisseur
                            : frmFournisseur.FenetreAppeler.employe);
                    frm.ShowDialog();
                    // The selected rate is saved before the new DataSource replaces the list, then
                    // reapplied after the rebinding.
                    var tauxhorairesel = cmbTauxHoraire.SelectedValue;
                    var lstTaux = Singleton.GetInstance.GetDatabase.GetFournisseur
                        .GetLstTauxHoraireParFournisseur(
                            fournisseur.IdFournisseur);
                    // ValueMember and DisplayMember are set before DataSource, so the new list
                    // binds with the right id and text fields.
                    cmbTauxHoraire.ValueMember = "IdTauxHoraire";
                    cmbTauxHoraire.DisplayMember = "Description";
                    cmbTauxHoraire.DataSource = lstTaux;
                    if (tauxhorairesel != null)
                        cmbTauxHoraire.SelectedValue = tauxhorairesel;
                }
            }
        }

        /// <summary>
        /// Deletes the current work order only when none of its installation lines is stored,
        /// meaning IdCommandePoseurDetail is greater than 0. Lines still at id 0 do not block
        /// deletion.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender,
            QMenuEventArgs e)
        {
            if (commandePoseurEnCours == null) return;
            string txt;
            if (lstInstallations != null
                && lstInstallations.Count(i => i.IdCommandePoseurDetail > 0) > 0)
            {
                // The French message is the default and is replaced when the interface is in
                // English.
                txt =
                    "Vous ne pouvez pas supprimer ce bon de travail, veuillez d'abord supprimer les types de travaux";
                if (Langue.IsAnglais())
                    txt =
                        "You cannot delete this work order, please delete the type of works first";
                MessageBox.Show(txt, "Attention");
            }
            else
            {
                if (Langue.IsAnglais())
                    txt = "Do you really want to delete this work order?";
                else
                    txt = "Désirez-vous supprimer ce bon de travail?";
                if (MessageBox.Show(txt, "Attention", MessageBoxButtons.YesNo)
                        .Equals(DialogResult.No))
                    return;
                // The order is deleted first and the screen cleared afterwards, so nothing of the
                // deleted order stays displayed.
                commandePoseurEnCours.Delete();
                ViderEcran(string.Empty);
            }
        }

        /// <summary>
        /// When a valid start date is entered and the end date is blank, the end date is set to the
        /// same day with the time part stripped by .Date. A start equal to the year-1 minimum is
        /// ignored.
        /// </summary>
        private void dtpDebut_DateValide(object sender,
            EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(dtpDebut.txtDate.Text)
                && string.IsNullOrWhiteSpace(dtpFin.txtDate.Text))
                if (dtpDebut.Date.Date
                    != new DateTime(1, 1, 1).Date)
                    dtpFin.Date = dtpDebut.Date.Date;
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true, meaning the call came
            // from Dispose rather than a finalizer. The base cleanup always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
