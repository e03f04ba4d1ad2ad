/*
 * Handles grid and tab events on the supplier transfer form. Clicks on a number cell open the
 * matching invoice or payment dialog. Tab changes refill the grid behind the new tab. The payment
 * and entry grids get each cell on demand from lstPaiements and lstInscriptions, indexed by row,
 * so each list's order must match the order of its grid's rows. Sorting a payment column replaces
 * lstPaiements with a sorted copy and then calls RemplirTblPaiement(false), while tab changes and
 * closed dialogs call the Remplir methods with true.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Fournisseur.Transfert;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : QRibbonForm
    {
        /// <summary>
        /// Only the invoice number column does anything here. It opens that row's invoice by its id
        /// in a modal dialog.
        /// </summary>
        private void dgvFactures_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and must not index the list; row header clicks
            // arrive with ColumnIndex -1 and must not index the columns.
            if (e.RowIndex > -1 && e.RowIndex < lstFactures.Count && e.ColumnIndex > -1)
            {
                if (dgvFactures.Columns[e.ColumnIndex].Name == "ColNumeroFacture")
                {
                    Facture f = lstFactures[e.RowIndex];
                    frmFactureFournisseur frm = new frmFactureFournisseur(f.IdFacture);
                    frm.ShowDialog();
                    // Runs only after ShowDialog returns, so the invoice list is refilled once the
                    // dialog has closed.
                    RemplirTblFacture(true);
                }
            }
        }

        /// <summary>
        /// Refills the grid of the tab that is now selected and sets the transfer ribbon item for
        /// it.
        /// </summary>
        private void customTabCtrl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only an exact KeyEventArgs type is caught here. Such a change refills nothing and
            // leaves the transfer item as it was.
            if (e.GetType() == typeof(KeyEventArgs)) return;
            if (customTabCtrl1.SelectedTab == tabListeFactures)
            {
                RemplirTblFacture(true);
                qitmTransferer.Enabled = false;
            }
            else if (customTabCtrl1.SelectedTab == tabListePaiements)
            {
                RemplirTblPaiement(true);
                qitmTransferer.Enabled = false;
            }
            else if (customTabCtrl1.SelectedTab == tabInscriptions)
            {
                RemplirTblInscription(true);
                qitmTransferer.Enabled = false;
            }
            else if (customTabCtrl1.SelectedTab == tabGrandLivre)
            {
                RemplirTblGrandLivre(true);
                // The general ledger tab is the only one that enables the transfer item; the other
                // three disable it.
                qitmTransferer.Enabled = true;
            }
            // Calls the resize handler with null sender and args to redo the layout for the new
            // tab, so that handler must not use either argument.
            frmTransfertFournisseur_SizeChanged(null, null);
        }
        #region dgvPaiements
        /// <summary>
        /// Virtual-mode provider: e.RowIndex maps straight into lstPaiements, and any cell not
        /// given a value stays blank. Header rows (entete) show the payable; detail rows show type,
        /// number and paid date; supplier, invoice, amount, mode and user are filled for every row
        /// type.
        /// </summary>
        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count)
            {
                Paiement p = lstPaiements[e.RowIndex];
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColPayablePaiement":
                        if (p.TypeDeLigne == Paiement.TypeLigne.entete) e.Value = p.Payable;
                        break;
                    case "ColTypePaiement":
                        if (p.TypeDeLigne == Paiement.TypeLigne.detail) e.Value = Fournisseur.Paiement.TypeToString(p.TypePaiement);
                        break;
                    case "ColNumeroPaiement":
                        if (p.TypeDeLigne == Paiement.TypeLigne.detail) e.Value = p.Numero;
                        break;
                    case "ColFournisseurPaiement":
                        e.Value = p.Fournisseur;
                        break;
                    case "ColFacturePaiement":
                        e.Value = p.Facture;
                        break;
                    case "ColDatePayePaiement":
                        if (p.TypeDeLigne == Paiement.TypeLigne.detail) e.Value = p.Date.ToShortDateString();
                        break;
                    case "ColMontantPaiement":
                        // "C" formats the amount as currency in the current culture.
                        e.Value = p.Montant.ToString("C");
                        break;
                    case "ColEscomptePaiement":
                        // A zero discount is left blank rather than shown as a zero currency
                        // amount.
                        if (p.Escompte != 0) e.Value = p.Escompte.ToString("C");
                        break;
                    case "ColDevisePaiement":
                        // The currency name appears only when the row's currency differs from the
                        // default accounting currency, so default-currency rows leave this column
                        // empty.
                        if (p.IdDevise != param_comptabilite.IdDeviseDefaut) e.Value = p.Devise;
                        break;

                    case "ColModePaiement":
                        e.Value = p.ModePaiement;
                        break;
                    case "ColUsagerPaiement":
                        e.Value = p.Usager;
                        break;
                }
            }
        }
        /// <summary>
        /// Uses the shared bFont for the supplier cell of rows typed autre; every other cell keeps
        /// the grid's default style.
        /// </summary>
        private void dgvPaiements_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Mettre le texte en gras
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count)
            {
                if (lstPaiements[e.RowIndex].TypeDeLigne == Paiement.TypeLigne.autre)
                {
                    if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColFournisseurPaiement") e.CellStyle.Font = bFont;
                }
            }
        }
        /// <summary>
        /// Clicking a sortable header with the left button toggles the order. A column not already
        /// ascending, including one never sorted, becomes ascending; an ascending column becomes
        /// descending.
        /// </summary>
        private void dgvPaiements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvPaiements.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ordreAsc = false;
                if (dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ordreAsc = true;
                    dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph on every other column so only the sorted column shows an arrow.
                foreach (DataGridViewColumn col in dgvPaiements.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                    {
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                // Every column except the payable one sorts first by IdPayable ascending, whatever
                // the chosen direction, and then by the clicked column. This keeps each payable's
                // rows together. Example: with payables 3 and 7, sorting by amount descending
                // lists all rows of payable 3 before those of 7, and each group runs from largest
                // to smallest amount.
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColPayablePaiement":
                        // The payable column sorts on the payable text alone. Rows with equal
                        // Payable keep their previous relative order because OrderBy is a stable
                        // sort.
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.Payable).ToList();
                        else lstPaiements = lstPaiements.OrderByDescending(r => r.Payable).ToList();
                        break;

                    case "ColTypePaiement":
                        // Sorts by the displayed type text, not by the underlying TypePaiement
                        // value, so the order follows what the user sees.
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
                        break;

                    case "ColNumeroPaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Numero).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Numero).ToList();
                        break;

                    case "ColFournisseurPaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Fournisseur).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Fournisseur).ToList();
                        break;

                    case "ColFacturePaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Facture).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Facture).ToList();
                        break;

                    case "ColDatePayePaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Date).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Date).ToList();
                        break;

                    case "ColMontantPaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Montant).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Montant).ToList();
                        break;

                    case "ColEscomptePaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Escompte).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Escompte).ToList();
                        break;

                    case "ColDevisePaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Devise).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Devise).ToList();
                        break;

                    case "ColModePaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.ModePaiement).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.ModePaiement).ToList();
                        break;

                    case "ColUsagerPaiement":
                        if (ordreAsc) lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenBy(r => r.Usager).ToList();
                        else lstPaiements = lstPaiements.OrderBy(r => r.IdPayable).ThenByDescending(r => r.Usager).ToList();
                        break;
                }
                // Refills with false after sorting, whereas tab changes and closed dialogs pass
                // true. The grid then reads cells from the newly sorted lstPaiements.
                RemplirTblPaiement(false);
            }
        }
        /// <summary>
        /// Only the payment number column opens a dialog. It passes the row's payment id and an
        /// empty string, then refills the grid with true after the dialog closes.
        /// </summary>
        private void dgvPaiements_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count && e.ColumnIndex > -1)
            {
                if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColNumeroPaiement")
                {
                    frmPaiementFournisseur frm = new frmPaiementFournisseur(lstPaiements[e.RowIndex].IdPaiement, "");
                    frm.ShowDialog();
                    RemplirTblPaiement(true);
                }
            }
        }
        #endregion

        #region dgv Inscriptions
        /// <summary>
        /// Same on-demand pattern as the payment grid, but the split is stricter. Header rows fill
        /// only payable, type, number, date and supplier; detail rows fill only account number,
        /// account, amount and currency.
        /// </summary>
        private void dgvInscriptions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInscriptions.Count)
            {
                Inscription i = lstInscriptions[e.RowIndex];
                switch (dgvInscriptions.Columns[e.ColumnIndex].Name)
                {
                    case "ColPayableInscription":
                        if (i.TypeDeLigne == Inscription.TypeLigne.entete) e.Value = i.Payable;
                        break;
                    case "ColTypeInscription":
                        // The type text is built from both TypeInscriptionAff and modeIns, so two
                        // entries of the same type can read differently.
                        if (i.TypeDeLigne == Inscription.TypeLigne.entete) e.Value = Inscription.TypeInscriptionToString(i.TypeInscriptionAff, i.modeIns);
                        break;
                    case "ColNumeroInscription":
                        if (i.TypeDeLigne == Inscription.TypeLigne.entete) e.Value = i.Numero;
                        break;
                    case "ColDateInscription":
                        if (i.TypeDeLigne == Inscription.TypeLigne.entete) e.Value = i.Date.ToShortDateString();
                        break;
                    case "ColFournisseurInscription":
                        if (i.TypeDeLigne == Inscription.TypeLigne.entete) e.Value = i.Fournisseur;
                        break;
                    case "ColNumeroCompteInscription":
                        if (i.TypeDeLigne == Inscription.TypeLigne.detail) e.Value = i.NumeroCompte;
                        break;
                    case "ColCompteInscription":
                        if (i.TypeDeLigne == Inscription.TypeLigne.detail) e.Value = i.Compte;
                        break;
                    case "ColMontantInscription":
                        // "N2" gives two decimals with no currency symbol, unlike the payment
                        // grid's "C" format.
                        if (i.TypeDeLigne == Inscription.TypeLigne.detail) e.Value = i.MontantAff.ToString("N2");
                        break;
                    case "ColDeviseInscription":
                        // As with payments, the currency appears only for detail rows whose
                        // currency differs from the default.
                        if (i.TypeDeLigne == Inscription.TypeLigne.detail && i.IdDevise != param_comptabilite.IdDeviseDefaut) e.Value = i.Devise;
                        break;
                }
            }
        }
        #endregion
    }
}
