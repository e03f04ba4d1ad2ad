/*
 * Handles part of the supplier transfer form: it balances foreign-currency ledger lines, reacts to
 * fiscal year and date choices, and drives the virtual-mode invoice grid. The Shown handler loads
 * the user's transfer settings and fills the grid for the current tab. Only after that does it
 * attach the date and branch handlers, so this setup does not trigger them. The grid reads each
 * cell from lstFactures on demand, so sorting simply reorders that list and then calls
 * RemplirTblFacture again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using DataTable = System.Data.DataTable;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Formulaire pour transferer les factures et paiement
    /// dans les grand livres de la comptabilité.
    /// </summary>
    public partial class frmTransfertFournisseur : QRibbonForm
    {
        /// <summary>
        /// Groups the ledger lines by IdPayable and works only on payables whose currency is not
        /// the default accounting currency. For each such group it sums the absolute amounts on the
        /// debit side and on the credit side, as classified by GetDebitCredit. When the two sums
        /// differ, it inserts one balancing line on the currency's gains and losses account.
        /// GroupBy builds its groups when the loop starts, so the lines inserted into gls here are
        /// not walked again.
        /// </summary>
        private void CorrigerDifferenceDeviseEtrangere(List<Fournisseur.Transfert.GrandLivre> gls)
        {
            foreach (var gl in gls.GroupBy(g => g.IdPayable))
            {
                // Expects every IdPayable in gls to have a matching entry in payables.
                Payable payable = payables.Find(p => p.IdPayable == gl.Key);
                if (payable.IdDevise != param_comptabilite.IdDeviseDefaut)
                {
                    decimal debit = gl.ToList().FindAll(g =>
                        MethodesComptabilite.GetDebitCredit(g.Montant, g.GetCompte) == EcritureComptable.Detail.DebitCredit.debit)
                        .Sum(g => Math.Abs(g.Montant));

                    decimal credit = gl.ToList().FindAll(g =>
                        MethodesComptabilite.GetDebitCredit(g.Montant, g.GetCompte) == EcritureComptable.Detail.DebitCredit.credit)
                        .Sum(g => Math.Abs(g.Montant));

                    if (debit != credit)
                    {
                        EcritureComptable.Detail.DebitCredit debitCredit = EcritureComptable.Detail.DebitCredit.debit;
                        // With debit 100.50 and credit 100.00, montant is 0.50, which is positive,
                        // so the correction goes to the credit side. When credits exceed debits,
                        // montant is negative and the default debit side is kept. Zero never
                        // reaches this point because of the inequality test above.
                        decimal montant = debit - credit;
                        if (montant > 0) debitCredit = EcritureComptable.Detail.DebitCredit.credit;

                        Devise devise = devises.Find(d => d.IdDevise == payable.IdDevise);
                        // IdCompteGainsPertes.Value throws if the currency has no gains and losses
                        // account set, so every foreign currency in use needs one.
                        var c = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(
                            devise.IdCompteGainsPertes.Value, null, null);

                        // SetMontant changes montant by reference, using the chosen side and the
                        // account's category, before the value is stored on the new line.
                        MethodesComptabilite.SetMontant(ref montant, debitCredit, c.CategorieDuCompte);

                        var g = new Fournisseur.Transfert.GrandLivre();
                        g.IdPayable = gl.Key;
                        g.IdDevise = payable.IdDevise;
                        g.Devise = devise.IsoCode;
                        g.IdCompte = devise.IdCompteGainsPertes.Value;
                        g.NumeroCompte = c.Numero;
                        g.Compte = c.Description;
                        g.Montant = montant;

                        // Puts the correction right after the last line of its payable's group, so
                        // it stays next to the lines it balances.
                        gls.Insert(gls.IndexOf(gl.ToList().Last()) + 1, g);
                    }
                }
            }
        }
        #region visuelle
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Clears DataSource before setting ValueMember and DisplayMember, then rebinds the combo
        /// to the open periods of the selected fiscal year.
        /// </summary>
        private void cmbExercice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbExercice.SelectedIndex > -1 && cmbExercice.SelectedValue != null)
            {
                cmbPeriode.DataSource = null;
                cmbPeriode.ValueMember = "IdPeriode";
                cmbPeriode.DisplayMember = "Ordre";
                cmbPeriode.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetExercice.
                    GetLstPeriodeOuvertParExercice(Convert.ToInt32(cmbExercice.SelectedValue));
            }
        }
        /// <summary>
        /// Maximizes the form and calls Refresh so it is painted before the slower loading below.
        /// The user's settings may switch the form to invoices-only or payments-only mode; this is
        /// done by calling the menu handlers directly with null arguments. The branch is restored
        /// from the same settings.
        /// </summary>
        private void frmTransfertFournisseur_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            Refresh();

            Entites.Parametre.Comptabilite.Usager usager = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            if (usager.TransfererSeulement_f == Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
                qitmTransfererSeulementFacture_MenuItemActivated(null, null);
            else if (usager.TransfererSeulement_f == Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
                qitmTransfererSeulementPaiement_MenuItemActivated(null, null);

            cmbSuccursale.SelectedValue = usager.IdSuccursaleTransfertFournisseur;

            if (customTabCtrl1.SelectedTab == tabListeFactures) RemplirTblFacture(true);
            else if (customTabCtrl1.SelectedTab == tabListePaiements) RemplirTblPaiement(true);

            // The date and branch handlers are attached only here, after the branch value and the
            // first fill, so setting those values above does not cause a second reload.
            dtpInscription.DateValide += new EventHandler(dtpInscription_DateValide);
            cmbSuccursale.SelectedIndexChanged += new EventHandler(cmbSuccursale_SelectedIndexChanged);
            // Calls the resize handler by hand to lay out the now-maximized form.
            frmTransfertFournisseur_SizeChanged(null, null);
        }

        /// <summary>
        /// Runs when the inscription date is accepted, and first clears any highlight on the date
        /// box. If no period contains the date, it warns the user in their language and resets the
        /// date to today. Otherwise it may offer to switch the chosen period, and then refills the
        /// grid of the active tab.
        /// </summary>
        private void dtpInscription_DateValide(object sender, EventArgs e)
        {
            dtpInscription.txtDate.BackColor = SystemColors.Window;
            Exercice.Periode period = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpInscription.Date, null, null);

            if (period == null)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                MessageBox.Show(msg, "Attention");
                dtpInscription.Date = DateTime.Now;
            }
            else
            {
                // Only asks when transfer by period is selected and the date falls in a period
                // other than the one chosen in cmbPeriode.
                if (period != null && rdnTransfererSelonPeriode.Checked && period.IdPeriode != Convert.ToInt32(cmbPeriode.SelectedValue))
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = string.Format("Would you like to change your desired period for this one # {0} {1} ?", period.Ordre, period.Description);
                    else msg = string.Format("Désirez-vous modifier votre periode désirée pour celle-ci # {0} {1} ?", period.Ordre, period.Description);

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        // The fiscal year is set first because its SelectedIndexChanged handler
                        // reloads cmbPeriode; the period can only be selected after that reload.
                        cmbExercice.SelectedValue = period.IdExercice;
                        cmbPeriode.SelectedValue = period.IdPeriode;
                    }
                }

                if (customTabCtrl1.SelectedTab == tabListeFactures) RemplirTblFacture(true);
                else if (customTabCtrl1.SelectedTab == tabListePaiements) RemplirTblPaiement(true);
                else if (customTabCtrl1.SelectedTab == tabInscriptions) RemplirTblInscription(true);
                else if (customTabCtrl1.SelectedTab == tabGrandLivre) RemplirTblGrandLivre(true);
            }
        }

        /// <summary>
        /// Supplies grid values in virtual mode. The row index is checked against lstFactures
        /// because the grid can ask for rows the list does not have.
        /// </summary>
        private void dgvFactures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstFactures.Count)
            {
                var f = lstFactures[e.RowIndex];

                switch (dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColPayableFacture": e.Value = f.Payable; break;
                    // Type and date are shown only on detail lines; header lines leave these cells
                    // empty.
                    case "ColTypeFacture": if (f.TypeDeLigne == Fournisseur.Transfert.Facture.TypeLigne.detail) e.Value = Fournisseur.FactureFournisseur.TypeFactureToString(f.TypeFacture, f.ModeInscription, false); break;
                    case "ColNumeroFacture": e.Value = f.Numero; break;
                    case "ColDateFacture": if (f.TypeDeLigne == Fournisseur.Transfert.Facture.TypeLigne.detail) e.Value = f.Date.ToShortDateString(); break;
                    case "ColReferenceFacture": e.Value = f.Reference; break;
                    case "ColFournisseurFacture": e.Value = f.Fournisseur; break;
                    // Amounts use the "C" currency format of the current culture. Transport,
                    // discount and the two taxes stay blank when they are zero, while the subtotal
                    // and total are always shown.
                    case "ColSousTotalFacture": e.Value = f.SousTotal.ToString("C"); break;
                    case "ColTransportFacture": if (f.Transport != 0) e.Value = f.Transport.ToString("C"); break;
                    case "ColEscompteFacture": if (f.Escompte != 0) e.Value = f.Escompte.ToString("C"); break;
                    case "ColTPSFacture": if (f.Taxe1 != 0) e.Value = f.Taxe1.ToString("C"); break;
                    case "ColTVPFacture": if (f.Taxe2 != 0) e.Value = f.Taxe2.ToString("C"); break;
                    case "ColTotalFacture": e.Value = f.Total.ToString("C"); break;
                    // The currency is shown only when it differs from the default accounting
                    // currency.
                    case "ColDeviseFacture": if (f.IdDevise != param_comptabilite.IdDeviseDefaut) e.Value = f.Devise; break;
                }
            }
        }
        /// <summary>
        /// Shows header lines (entete) in the bold font bFont, but only in the payable column and
        /// the amount columns.
        /// </summary>
        private void dgvFactures_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstFactures.Count)
                if (lstFactures[e.RowIndex].TypeDeLigne == Fournisseur.Transfert.Facture.TypeLigne.entete && (
                    dgvFactures.Columns[e.ColumnIndex].Name == "ColPayableFacture" ||
                    dgvFactures.Columns[e.ColumnIndex].Name == "ColSousTotalFacture" ||
                    dgvFactures.Columns[e.ColumnIndex].Name == "ColTransportFacture" ||
                    dgvFactures.Columns[e.ColumnIndex].Name == "ColEscompteFacture" ||
                    dgvFactures.Columns[e.ColumnIndex].Name == "ColTPSFacture" ||
                    dgvFactures.Columns[e.ColumnIndex].Name == "ColTVPFacture" ||
                    dgvFactures.Columns[e.ColumnIndex].Name == "ColTotalFacture"))
                {
                    e.CellStyle.Font = bFont;
                }
        }
        /// <summary>
        /// Sorts on a left click of a column header. A column that is not already ascending becomes
        /// ascending, and one that is ascending becomes descending. The sort glyph is cleared on
        /// every other column.
        /// </summary>
        private void dgvFactures_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool asc = false;
                if (dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvFactures.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                    { }
                    else col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each column except the payable column sorts by IdPayable first, then by the
                // clicked column. This keeps each payable's header and detail lines together. The
                // descending order applies only to the second key, so payables always stay in
                // ascending IdPayable order.
                switch (dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColPayableFacture":
                        // OrderBy is a stable sort, so when sorting by payable alone, the lines
                        // within one payable keep their current relative order.
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ToList();
                        else lstFactures = lstFactures.OrderByDescending(r => r.IdPayable).ToList();
                        break;

                    case "ColTypeFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => Fournisseur.FactureFournisseur.TypeFactureToString(r.TypeFacture, r.ModeInscription, false)).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => Fournisseur.FactureFournisseur.TypeFactureToString(r.TypeFacture, r.ModeInscription, false)).ToList();
                        break;

                    case "ColNumeroFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Numero).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Numero).ToList();
                        break;

                    case "ColDateFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Date).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Date).ToList();
                        break;

                    case "ColReferenceFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Reference).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Reference).ToList();
                        break;

                    case "ColFournisseurFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Fournisseur).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Fournisseur).ToList();
                        break;

                    case "ColSousTotalFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.SousTotal).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.SousTotal).ToList();
                        break;

                    case "ColTransportFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Transport).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Transport).ToList();
                        break;

                    case "ColEscompteFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Escompte).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Escompte).ToList();
                        break;

                    case "ColTPSFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Taxe1).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Taxe1).ToList();
                        break;

                    case "ColTVPFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Taxe2).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Taxe2).ToList();
                        break;

                    case "ColTotalFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Total).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Total).ToList();
                        break;

                    case "ColDeviseFacture":
                        if (asc) lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenBy(r => r.Devise).ToList();
                        else lstFactures = lstFactures.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Devise).ToList();
                        break;
                }

                // Refills the invoice grid from the reordered list, passing false, whereas the
                // Shown and date handlers pass true.
                RemplirTblFacture(false);
            }
        }
        #endregion
    }
}
