/*
 * Displays and drills into the payments and general-ledger grids of the customer transfer form,
 * and builds the printable transfer reports. Both grids get cell values on demand from the form's
 * lstPaiements and lstGrandLivre lists by row index, so a grid row shows whatever element sits at
 * that index in the list. Clicking a type or reference cell opens a detail form for the payment,
 * sample or transaction, then reloads the grid through RemplirTblPaiement(true). Clicking a column
 * header re-sorts lstPaiements in memory and redraws with RemplirTblPaiement(false). The consult
 * menu item reads the chosen date, branch and transfer scope, queries each report's data, and
 * opens one combined preview.
 */
using Qios.DevSuite.Components;
using ControlesRensatix;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Xml.Serialization;
using static RENSATIX.Entites.Parametre.Comptabilite.Usager;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.TransfertClient;
using static RENSATIX.Comptabilite.Client.InscriptionClient;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertClient : QRibbonForm
    {
        /// <summary>
        /// Fills each payments grid cell from lstPaiements at the same row index, switching on the
        /// column name. Rows are either header lines (entete) or detail lines. Some columns are
        /// filled only for one of these kinds, so the other kind leaves the cell blank. Money
        /// columns use the "C" currency format of the current culture.
        /// </summary>
        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips the column header row (-1) and any row index past the end of the list, so a
            // grid with more rows than the list does not throw.
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count)
            {
                TransfertClient.Paiement curPaiement = lstPaiements[e.RowIndex];
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePaiement":
                        // The payment type shows only on detail lines and uses the same text that
                        // the type sort uses.
                        if (curPaiement.TypeDeLigne == TransfertClient.Paiement.TypeLigne.detail)
                            e.Value = Entites.Transaction.Paiement.TypeToString(curPaiement.TypePaiement);
                        break;
                    case "ColRecevablePaiement":
                        // The receivable shows only on its header line, so it appears once above
                        // its detail lines rather than on each of them.
                        if (curPaiement.TypeDeLigne == TransfertClient.Paiement.TypeLigne.entete)
                            e.Value = curPaiement.Recevable;
                        break;
                    case "ColFacturePaiement":
                        e.Value = curPaiement.Facture;
                        break;
                    case "ColReferencePaiement":
                        e.Value = curPaiement.Reference;
                        break;
                    case "ColDateRefPaiement":
                        if (curPaiement.TypeDeLigne == TransfertClient.Paiement.TypeLigne.detail)
                            e.Value = curPaiement.DateRef.ToShortDateString();
                        break;
                    case "ColNumeroClientPaiement":
                        e.Value = curPaiement.Client;
                        break;
                    case "ColClientPaiement":
                        e.Value = curPaiement.NomClient;
                        break;
                    case "ColUsagerPaiement":
                        e.Value = curPaiement.Usager;
                        break;
                    case "ColDatePayePaiement":
                        if (curPaiement.TypeDeLigne == TransfertClient.Paiement.TypeLigne.detail)
                            e.Value = curPaiement.DatePaye.ToShortDateString();
                        break;
                    case "ColMontantPaiement":
                        e.Value = curPaiement.Montant.ToString("C");
                        break;
                    case "ColEscomptePaiement":
                        // A null or zero discount leaves the cell empty instead of showing a zero
                        // amount.
                        if (curPaiement.Escompte.HasValue && curPaiement.Escompte.Value != 0)
                            e.Value = curPaiement.Escompte.Value.ToString("C");
                        break;
                    case "ColPaiementPaiement":
                        e.Value = curPaiement.TotalPaiement.ToString("C");
                        break;
                    case "ColModePaiement":
                        e.Value = curPaiement.ModePaiement;
                        break;
                    case "ColDevisePaiement":
                        e.Value = curPaiement.Devise;
                        break;
                }
            }
        }

        /// <summary>
        /// Acts only on the type and reference columns and picks the form to open from which ids
        /// the clicked line holds. Each form is opened modally, so the grid is reloaded only after
        /// the user closes it.
        /// </summary>
        private void dgvPaiements_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count && (dgvPaiements.Columns[e.ColumnIndex].Name == "ColTypePaiement" || dgvPaiements.Columns[e.ColumnIndex].Name == "ColReferencePaiement"))
            {
                if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColTypePaiement")
                {
                    // A line with no payment id opens the samples form by its reference. A line
                    // with a payment id opens that payment.
                    if (!lstPaiements[e.RowIndex].IdPaiement.HasValue)
                    {
                        frmEchantillons frm = new frmEchantillons(lstPaiements[e.RowIndex].Reference);
                        frm.ShowDialog();
                    }
                    else
                    {
                        frmPaiementClient frm = new frmPaiementClient(lstPaiements[e.RowIndex].IdPaiement.Value, "");
                        frm.ShowDialog();
                    }

                    // Reloads the payments after the dialog closes, since the dialog may have
                    // changed the data. The sort handler instead passes false after only
                    // reordering the list in memory.
                    RemplirTblPaiement(true);
                }
                else if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColReferencePaiement")
                {
                    // No transaction id and no payment id opens samples by reference. A payment id
                    // without a transaction id opens the payment. Any line with a transaction id
                    // opens the transaction, whether or not it also has a payment id.
                    if (!lstPaiements[e.RowIndex].IdTransaction.HasValue && !lstPaiements[e.RowIndex].IdPaiement.HasValue)
                    {
                        frmEchantillons frm = new frmEchantillons(lstPaiements[e.RowIndex].Reference);
                        frm.ShowDialog();
                    }
                    else if (!lstPaiements[e.RowIndex].IdTransaction.HasValue && lstPaiements[e.RowIndex].IdPaiement.HasValue)
                    {
                        frmPaiementClient frm = new frmPaiementClient(lstPaiements[e.RowIndex].IdPaiement.Value, "");
                        frm.ShowDialog();
                    }
                    else
                    {
                        frmTransaction2 frm = new frmTransaction2(lstPaiements[e.RowIndex].IdTransaction.Value);
                        frm.ShowDialog();
                    }

                    RemplirTblPaiement(true);
                }
            }
        }

        /// <summary>
        /// Sorts lstPaiements by the clicked column when it is sortable and the left button was
        /// used, and keeps the header sort glyphs in step with the order.
        /// </summary>
        private void dgvPaiements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvPaiements.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // Any glyph other than Ascending (None or Descending) turns into Ascending. So the
                // first click on a column sorts ascending, the second sorts descending, and the
                // third sorts ascending again.
                bool asc = false;

                if (dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Clears the glyph on every other column so that only one column shows a sort
                // direction.
                foreach (DataGridViewColumn c in dgvPaiements.Columns)
                {
                    if (c.Index != e.ColumnIndex)
                        c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Most cases sort first by IdRecevable and only then by the clicked column. Detail
                // lines therefore stay grouped with their receivable and are ordered only inside
                // each group. The escompte and paiement columns have no case: clicking them
                // changes the glyph, but the list is redrawn in its current order.
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => Entites.Transaction.Paiement.TypeToString(r.TypePaiement)).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => Entites.Transaction.Paiement.TypeToString(r.TypePaiement)).ToList();
                        break;
                    case "ColRecevablePaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.Recevable).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Recevable).ToList();
                        break;
                    case "ColFacturePaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.Facture).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Facture).ToList();
                        break;
                    case "ColReferencePaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.Reference).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Reference).ToList();
                        break;
                    case "ColDateRefPaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.DateRef).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.DateRef).ToList();
                        break;
                    case "ColClientPaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.NomClient).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.NomClient).ToList();
                        break;
                    case "ColNumeroClientPaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.Client).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Client).ToList();
                        break;
                    case "ColDatePayePaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.DatePaye).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.DatePaye).ToList();
                        break;
                    case "ColMontantPaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.Montant).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Montant).ToList();
                        break;
                    case "ColDevisePaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.Devise).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Devise).ToList();
                        break;
                    case "ColModePaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.ModePaiement).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.ModePaiement).ToList();
                        break;
                    case "ColUsagerPaiement":
                        if (asc)
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenBy(r => r.Usager).ToList();
                        else
                            lstPaiements = lstPaiements.OrderBy(r => r.IdRecevable).ThenByDescending(r => r.Usager).ToList();
                        break;
                }
                // Redraws the grid from the reordered list without reloading it from the database.
                RemplirTblPaiement(false);
            }
        }

        /// <summary>
        /// Fills each general-ledger cell from lstGrandLivre at the same row index. Detail lines
        /// show their own amount in the debit or credit column. Header lines show the account
        /// description and their debit and credit totals.
        /// </summary>
        private void dgvGrandLivre_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstGrandLivre.Count)
            {
                TransfertClient.GrandLivre curGrandLivre = lstGrandLivre[e.RowIndex];

                switch (dgvGrandLivre.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompteGL":
                        e.Value = curGrandLivre.NoCompte;
                        break;
                    case "ColDescriptionGL":
                        e.Value = curGrandLivre.Compte;
                        break;
                    case "ColDeviseEtrangere":
                        // The foreign-currency amount is shown without its sign and left blank
                        // when it is zero.
                        if (curGrandLivre.DeviseEtrangere != 0)
                            e.Value = Math.Abs(curGrandLivre.DeviseEtrangere).ToString("N2");
                        break;
                    case "ColDebitGL":
                        // For a detail line, GetDebitCredit decides the side from the amount and
                        // its account, and the cell shows the absolute value. For example, a line
                        // that comes back as debit shows Abs(Montant) here and leaves the credit
                        // cell blank. A header line shows TotalDebit instead.
                        if (curGrandLivre.TypeDeLigne == TransfertClient.GrandLivre.TypeLigne.detail && MethodesComptabilite.GetDebitCredit(curGrandLivre.Montant, curGrandLivre.GetCompte) == EcritureComptable.Detail.DebitCredit.debit)
                            e.Value = Math.Abs(curGrandLivre.Montant).ToString("N2");
                        else if (curGrandLivre.TypeDeLigne == TransfertClient.GrandLivre.TypeLigne.entete)
                            e.Value = curGrandLivre.TotalDebit.ToString("N2");
                        break;
                    case "ColCreditGL":
                        // Mirror of the debit column: a detail line judged credit shows its
                        // absolute amount, and a header line shows TotalCredit.
                        if (curGrandLivre.TypeDeLigne == TransfertClient.GrandLivre.TypeLigne.detail && MethodesComptabilite.GetDebitCredit(curGrandLivre.Montant, curGrandLivre.GetCompte) == EcritureComptable.Detail.DebitCredit.credit)
                            e.Value = Math.Abs(curGrandLivre.Montant).ToString("N2");
                        else if (curGrandLivre.TypeDeLigne == TransfertClient.GrandLivre.TypeLigne.entete)
                            e.Value = curGrandLivre.TotalCredit.ToString("N2");
                        break;
                    case "ColDeviseGL":
                        e.Value = curGrandLivre.Devise;
                        break;
                }
            }
        }

        /// <summary>
        /// Makes the description, debit and credit cells of header lines bold with bFont, so the
        /// account totals stand out from the detail lines.
        /// </summary>
        private void dgvGrandLivre_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstGrandLivre.Count)
            {
                if (lstGrandLivre[e.RowIndex].TypeDeLigne == TransfertClient.GrandLivre.TypeLigne.entete && (dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColDescriptionGL" || dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColDebitGL" || dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColCreditGL"))
                    e.CellStyle.Font = bFont;
            }
        }

        /// <summary>
        /// Builds up to five transfer reports for the chosen date and branch, then shows them
        /// together in one print preview window.
        /// </summary>
        private void qitmConsulter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The cursor is put back to Default only at the end of this method, after the preview
            // opens.
            Cursor = Cursors.AppStarting;


            // The scope starts as na (everything). If the invoices-only item is checked it wins,
            // even if the payments-only item is also checked.
            RENSATIX.Entites.Parametre.Comptabilite.Usager.TransfererSeulement transfererSeulement = Entites.Parametre.Comptabilite.Usager.TransfererSeulement.na;
            if (this.qitmTransfererSeulementFacture.Checked)
                transfererSeulement = Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures;
            else if (this.qitmTransfererSeulementPaiement.Checked)
                transfererSeulement = Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements;

            InfoCompagnie infoCompagnie = new InfoCompagnie(null, null, true);
            ReportHeader rptHeader = new ReportHeader();
            if (infoCompagnie != null)
                rptHeader.Company = infoCompagnie.Nom;
            // Every report header uses the transfer date from dtpInscription as its start date.
            rptHeader.FromDate = dtpInscription.Date;

            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListeFacture rptListeFactures = null;
            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraJournalVente rptJournalVente = null;
            RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraListePaiement rptListePaiement = null;

            // The invoice list and the sales journal are built unless the scope is payments only.
            // In that case their report variables stay null.
            if (transfererSeulement != Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
            {
                // All reports share the same rptHeader object. Each title is set just before its
                // report is built, and CreateDocument runs before the next title is written.
                if (Langue.IsAnglais())
                    rptHeader.Title = "LIST OF INVOICES - CUSTOMER";
                else
                    rptHeader.Title = "LISTE DES FACTURES - CLIENT";
                // The filter arguments are passed as zero, empty or null, and the branch is read
                // from cmbSuccursale.SelectedValue with Convert.ToInt32.
                List<TransfertClient.Inscription> lstInscription = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscription(dtpInscription.Date, 0, null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, 0, 0, null, 0, Convert.ToInt32(cmbSuccursale.SelectedValue));
                rptListeFactures = new XtraRapportClient.Transfert.xtraListeFacture(rptHeader, lstInscription, true);
                rptListeFactures.CreateDocument();

                if (Langue.IsAnglais())
                    rptHeader.Title = "SALES JOURNAL - CUSTOMER";
                else
                    rptHeader.Title = "JOURNAL DES VENTES - CLIENT";
                List<TransfertClient.JournalVente> lstJournalVente = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetJournalDesVentesPourIMP(dtpInscription.Date, Convert.ToInt32(cmbSuccursale.SelectedValue));
                rptJournalVente = new XtraRapportClient.Transfert.xtraJournalVente(rptHeader, lstJournalVente);
                rptJournalVente.CreateDocument();
            }
            // The payments list is built unless the scope is invoices only. With na, both this
            // block and the invoice block run.
            if (transfererSeulement != Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
            {
                if (Langue.IsAnglais())
                    rptHeader.Title = "LIST OF PAYMENTS - CUSTOMER";
                else
                    rptHeader.Title = "LISTE DES PAIEMENTS - CLIENT";
                // This local list hides the form's lstPaiements field. The grid's list and its
                // sort order are not touched here.
                List<TransfertClient.Paiement> lstPaiements = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstPaiements(dtpInscription.Date, 0, null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, 0, string.Empty, Convert.ToInt32(cmbSuccursale.SelectedValue));
                rptListePaiement = new XtraRapportClient.Transfert.xtraListePaiement(rptHeader, lstPaiements);
                // When the daily total box is unchecked, the report's grouping by date is removed
                // before the document is created.
                if (!chkTotalPaiementParJour.Checked)
                    rptListePaiement.RemoveGroupByDate();
                rptListePaiement.CreateDocument();
            }

            if (Langue.IsAnglais())
                rptHeader.Title = "ENTRIES - CUSTOMER";
            else
                rptHeader.Title = "INSCRIPTIONS - CLIENT";
            // The entries and general-ledger reports are always built, and the scope is passed to
            // the database so their rows match the chosen transfer scope.
            List<TransfertClient.InscriptionGL> lstInscriptionGL = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionGLPourImp(dtpInscription.Date, transfererSeulement, Convert.ToInt32(cmbSuccursale.SelectedValue));
            XtraRapportClient.Transfert.xtraInscriptionsGL rptInscriptionsGL = new XtraRapportClient.Transfert.xtraInscriptionsGL(rptHeader, lstInscriptionGL);
            rptInscriptionsGL.CreateDocument();

            if (Langue.IsAnglais())
                rptHeader.Title = "GENERAL LEDGER - CUSTOMER";
            else
                rptHeader.Title = "GRAND LIVRE - CLIENT";
            List<TransfertClient.GrandLivre> lstGrandLivre = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetGrandLivre(dtpInscription.Date, transfererSeulement, Convert.ToInt32(cmbSuccursale.SelectedValue));
            XtraRapportClient.Transfert.xtraGrandLivre rptGrandLivre = new XtraRapportClient.Transfert.xtraGrandLivre(rptHeader, lstGrandLivre);
            rptGrandLivre.CreateDocument();


            // The combined report receives all five sub-reports, and the ones skipped by the scope
            // are passed in as null.
            XtraRapportClient.Transfert.xtraTransfertClient rptTransfertClient = new XtraRapportClient.Transfert.xtraTransfertClient(rptListeFactures, rptJournalVente, rptListePaiement, rptInscriptionsGL, rptGrandLivre);
            frmPrint frm = new frmPrint(rptTransfertClient);
            // The preview opens without blocking, so the cursor is reset as soon as the window
            // appears.
            frm.Show();
            this.Cursor = Cursors.Default;
        }
    }
}
