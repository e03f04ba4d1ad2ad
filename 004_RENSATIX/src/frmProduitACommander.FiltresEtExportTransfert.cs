/*
 * Narrows an in-memory list of transfer lines with three combo-box filters, exports transfer lines
 * to an Excel workbook, and loads the transfer and received-order grids. The transfer list mixes
 * "detail" lines, which carry a request's reference, seller, comment and required date, with
 * "priorite" lines that share the same IdDemande. ChargerTblTransfert fills
 * lstProduitATransfererSansFiltre from the database, RemplirFiltresTransfert rebuilds the combos
 * from it, and AppliquerFiltresTransfert writes the kept subset to lstProduitATransferer. The grid
 * and both export lists read lstProduitATransferer, so filters must be applied before either is
 * used. ChargerTblCommandeRecus reloads transactions, reorders them by request type and restores
 * the grid's position.
 */
using WELMEVEX;
using ControlesRensatix;
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Identity.Client;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction.ProduitATransferer;
using RENSATIX.Impression;
using RENSATIX.Properties;
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmProduitACommander : QRibbonForm
    {
        // Remplit les filtres à partir des données déjà chargées en mémoire
        private void RemplirFiltresTransfert()
        {
            // Only priorite lines supply combo values, the same lines that
            // DetailTransfertRespecteFiltres later tests, so every offered value can match at
            // least one line.
            if (!EstModeProduitATransferer()) return;

            // Selections are read before the rebuild because RemplirFiltreTransfert clears the
            // items, which would otherwise lose them.
            string situationSelectionnee = GetValeurFiltreTransfert(cmbSituation);
            string succursaleDepartSelectionnee = GetValeurFiltreTransfert(cmbSuccursaleDepart);
            string succursaleDestinationSelectionnee = GetValeurFiltreTransfert(cmbSuccursaleDestination);

            // The flag stays raised for exactly the span in which the combo contents and
            // selections are being replaced.
            chargementFiltresTransfert = true;

            // A null source is treated as empty, which leaves each combo holding only FILTRE_TOUS.
            List<Detail> lignesSource = lstProduitATransfererSansFiltre ?? new List<Detail>();

            RemplirFiltreTransfert(cmbSituation,
                lignesSource
                .Where(d => d.TypeDeLigne == Detail.TypeLigne.priorite)
                .Select(d => d.ReserveSurToString()),
                situationSelectionnee);

            RemplirFiltreTransfert(cmbSuccursaleDepart,
                lignesSource
                .Where(d => d.TypeDeLigne == Detail.TypeLigne.priorite)
                .Select(d => d.SuccursalePriorite),
                succursaleDepartSelectionnee);

            RemplirFiltreTransfert(cmbSuccursaleDestination,
                lignesSource
                .Where(d => d.TypeDeLigne == Detail.TypeLigne.priorite)
                .Select(d => d.SuccursaleCible),
                succursaleDestinationSelectionnee);

            chargementFiltresTransfert = false;
        }

        /// <summary>
        /// Builds FILTRE_TOUS followed by the non-blank values, deduplicated case-insensitively and
        /// sorted. For "Laval", "laval", " " and "Montreal" this gives FILTRE_TOUS, "Laval",
        /// "Montreal", because Distinct keeps the first spelling it meets.
        /// </summary>
        private void RemplirFiltreTransfert(ComboBox combo, IEnumerable<string> valeurs, string valeurSelectionnee)
        {
            List<string> items = new List<string>();
            items.Add(FILTRE_TOUS);

            items.AddRange(valeurs
                .Where(v => !string.IsNullOrWhiteSpace(v))
                .Distinct(StringComparer.CurrentCultureIgnoreCase)
                .OrderBy(v => v));

            // A WinForms ComboBox does not allow its Items to be changed while DataSource is set,
            // so the binding is detached first.
            combo.DataSource = null;
            combo.Items.Clear();
            combo.Items.AddRange(items.ToArray());

            // The previous choice is restored using the list's own spelling of the value. If that
            // value no longer exists in the new data, the combo falls back to FILTRE_TOUS.
            if (!string.IsNullOrWhiteSpace(valeurSelectionnee) &&
                items.Any(i => string.Equals(i, valeurSelectionnee, StringComparison.CurrentCultureIgnoreCase)))
            {
                combo.SelectedItem = items.First(i => string.Equals(i, valeurSelectionnee, StringComparison.CurrentCultureIgnoreCase));
            }
            else
            {
                combo.SelectedItem = FILTRE_TOUS;
            }
        }

        /// <summary>
        /// A missing or blank selection is reported as FILTRE_TOUS, so callers treat it as no
        /// filter.
        /// </summary>
        private string GetValeurFiltreTransfert(ComboBox combo)
        {
            if (combo.SelectedItem == null) return FILTRE_TOUS;

            string valeur = combo.SelectedItem.ToString();

            if (string.IsNullOrWhiteSpace(valeur)) return FILTRE_TOUS;

            return valeur;
        }

        /// <summary>
        /// A filter is inactive when its value is blank or equals FILTRE_TOUS, compared without
        /// regard to case.
        /// </summary>
        private bool FiltreTransfertEstTous(string valeur)
        {
            return string.IsNullOrWhiteSpace(valeur) ||
                   string.Equals(valeur, FILTRE_TOUS, StringComparison.CurrentCultureIgnoreCase);
        }

        // Applique les filtres sur la liste déjà chargée en mémoire, sans recharger SQL
        private void AppliquerFiltresTransfert()
        {
            if (!EstModeProduitATransferer()) return;

            List<Detail> lignesSource = lstProduitATransfererSansFiltre ?? new List<Detail>();

            string situation = GetValeurFiltreTransfert(cmbSituation);
            string succursaleDepart = GetValeurFiltreTransfert(cmbSuccursaleDepart);
            string succursaleDestination = GetValeurFiltreTransfert(cmbSuccursaleDestination);

            // When no filter is active, the displayed list becomes a new copy of the full list,
            // and the matching pass is skipped.
            if (FiltreTransfertEstTous(situation) && FiltreTransfertEstTous(succursaleDepart) && FiltreTransfertEstTous(succursaleDestination))
            {
                lstProduitATransferer = lignesSource.ToList();
                return;
            }

            // Matching is first done on priorite lines only, to learn which requests still have at
            // least one visible priority.
            var prioritesTrouvees = lignesSource
                .Where(d => d.TypeDeLigne == Detail.TypeLigne.priorite)
                .Where(d => DetailTransfertRespecteFiltres(d, situation, succursaleDepart, succursaleDestination))
                .ToList();

            // Collecting the IdDemande values of the matches lets each request's detail line
            // follow its priorities.
            HashSet<int> idDemandes = new HashSet<int>(prioritesTrouvees.Select(d => d.IdDemande));

            // On prend les priorités correspondantes + les détails de ces demandes
            lstProduitATransferer = lignesSource
                .Where(d => (d.TypeDeLigne == Detail.TypeLigne.detail && idDemandes.Contains(d.IdDemande)) ||
                            (d.TypeDeLigne == Detail.TypeLigne.priorite && DetailTransfertRespecteFiltres(d, situation, succursaleDepart, succursaleDestination)))
                .ToList();
        }

        /// <summary>
        /// Each active filter must match exactly, ignoring case, and inactive filters are skipped.
        /// The method returns false at the first filter that fails.
        /// </summary>
        private bool DetailTransfertRespecteFiltres(Detail detail, string situation, string succursaleDepart, string succursaleDestination)
        {
            if (!FiltreTransfertEstTous(situation))
            {
                if (!string.Equals(detail.ReserveSurToString(), situation, StringComparison.CurrentCultureIgnoreCase))
                    return false;
            }

            if (!FiltreTransfertEstTous(succursaleDepart))
            {
                if (!string.Equals(detail.SuccursalePriorite, succursaleDepart, StringComparison.CurrentCultureIgnoreCase))
                    return false;
            }

            if (!FiltreTransfertEstTous(succursaleDestination))
            {
                if (!string.Equals(detail.SuccursaleCible, succursaleDestination, StringComparison.CurrentCultureIgnoreCase))
                    return false;
            }

            return true;
        }

        // Exporte uniquement les lignes de transfert actuellement affichées / filtrées
        private List<Detail> GetLignesTransfertFiltreesPourExport()
        {
            // Detail lines are left out here because their fields are pulled into each exported
            // row by GetEnteteTransfertPourExport.
            if (!EstModeProduitATransferer() || lstProduitATransferer == null) return new List<Detail>();

            return lstProduitATransferer
                .Where(d => d.TypeDeLigne == Detail.TypeLigne.priorite)
                .ToList();
        }

        // Exporte uniquement les lignes de transfert actuellement affichées / filtrées / cochées
        private List<Detail> GetLignesTransfertSelectionneesPourExport()
        {
            List<Detail> liste = new List<Detail>();

            // Same source as the filtered export, but a priority is kept only when its
            // Selectionner flag is set.
            if (!EstModeProduitATransferer() || lstProduitATransferer == null) return liste;

            foreach (var d in lstProduitATransferer)
            {
                if (d.TypeDeLigne != Detail.TypeLigne.priorite) continue;
                if (!d.Selectionner) continue;

                liste.Add(d);
            }

            return liste;
        }

        /// <summary>
        /// Looks for the detail line of the same request, first in the displayed list and then in
        /// the full list. It returns null when neither list has one, and the header columns of that
        /// row then stay empty.
        /// </summary>
        private Detail GetEnteteTransfertPourExport(Detail detail)
        {
            Detail entete = null;

            if (lstProduitATransferer != null)
                entete = lstProduitATransferer.Find(d => d.IdDemande == detail.IdDemande && d.TypeDeLigne == Detail.TypeLigne.detail);

            if (entete == null && lstProduitATransfererSansFiltre != null)
                entete = lstProduitATransfererSansFiltre.Find(d => d.IdDemande == detail.IdDemande && d.TypeDeLigne == Detail.TypeLigne.detail);

            return entete;
        }

        //Permet d'exporter seuelement les éléments de transfert actuellement affichés dans excel
        private void ExporterTransferts(List<Detail> lst, string nomFichier)
        {
            if (!EstModeProduitATransferer()) return;

            SaveFileDialog sfdExcel = new SaveFileDialog();
            sfdExcel.Filter = "Excel Files | *.xlsx";
            sfdExcel.FileName = nomFichier;

            // A cancelled dialog leaves without touching the cursor or creating a workbook.
            if (sfdExcel.ShowDialog().Equals(DialogResult.Cancel))
                return;

            Cursor = Cursors.AppStarting;

            Workbook workbook = new Workbook();
            Worksheet worksheet = workbook.Worksheets[0];
            worksheet.Name = "Transferts";

            // Row 0 holds the headings, so data starts at row 1 and each element of lst produces
            // one row.
            InsertColonnesExportTransfert(worksheet);

            int row = 1;

            foreach (Detail detail in lst)
            {
                Detail entete = GetEnteteTransfertPourExport(detail);

                InsertLigneExportTransfert(worksheet, entete, detail, row);

                row++;
            }

            // Auto-fits columns 0 through 10, the eleven columns that
            // InsertColonnesExportTransfert and InsertLigneExportTransfert write.
            worksheet.Columns.AutoFit(0, 10);

            // If saving fails, the cursor is restored and the error message is shown. The method
            // then returns without trying to open a file.
            try
            {
                workbook.SaveDocument(sfdExcel.FileName);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;

                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            // Opening the saved file is only a convenience, so any error from it is ignored. The
            // finally block restores the cursor either way.
            try
            {
                System.Diagnostics.Process.Start(sfdExcel.FileName);
            }
            catch (Exception) { }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Headings are copied from the grid's column header texts, so the sheet carries the same
        /// captions as the screen.
        /// </summary>
        private void InsertColonnesExportTransfert(Worksheet worksheet)
        {
            worksheet.Cells[0, 0].Value = dgvProduit.Columns["ColReference"].HeaderText;
            worksheet.Cells[0, 1].Value = dgvProduit.Columns["ColVendeur"].HeaderText;
            worksheet.Cells[0, 2].Value = dgvProduit.Columns["ColCommentaire"].HeaderText;
            worksheet.Cells[0, 3].Value = dgvProduit.Columns["ColProduit"].HeaderText;
            worksheet.Cells[0, 4].Value = dgvProduit.Columns["ColDescription"].HeaderText;
            worksheet.Cells[0, 5].Value = dgvProduit.Columns["ColQte"].HeaderText;
            worksheet.Cells[0, 6].Value = dgvProduit.Columns["ColDateRequise"].HeaderText;
            worksheet.Cells[0, 7].Value = dgvProduit.Columns["ColReserveSur"].HeaderText;
            worksheet.Cells[0, 8].Value = dgvProduit.Columns["ColSuccursale"].HeaderText;
            worksheet.Cells[0, 9].Value = dgvProduit.Columns["ColCommande"].HeaderText;
            worksheet.Cells[0, 10].Value = dgvProduit.Columns["ColSuccursaleCible"].HeaderText;

            for (int col = 0; col <= 10; col++)
                worksheet.Cells[0, col].Font.Bold = true;
        }

        /// <summary>
        /// Columns 0 to 2 and 6 come from the request's detail line, and the other columns come
        /// from the exported priority line.
        /// </summary>
        private void InsertLigneExportTransfert(Worksheet worksheet, Detail entete, Detail detail, int row)
        {
            if (entete != null)
            {
                worksheet.Cells[row, 0].Value = entete.Reference;
                worksheet.Cells[row, 1].Value = entete.Vendeur;
                worksheet.Cells[row, 2].Value = entete.CommentaireInstruction;
                // A date whose day is 1 January of year 1, the DateTime default, is written as an
                // empty cell instead of a date.
                worksheet.Cells[row, 6].Value = entete.DateRequise.Date == new DateTime(1, 1, 1).Date
                    ? string.Empty
                    : entete.DateRequise.ToShortDateString();
            }

            worksheet.Cells[row, 3].Value = detail.Produit;
            worksheet.Cells[row, 4].Value = detail.Description;

            // A quantity of zero or below leaves the cell empty. Otherwise the cell gets the
            // formatted quantity, a space, then the unit of measure.
            if (detail.Quantite > decimal.Zero)
                worksheet.Cells[row, 5].Value = string.Format("{0} {1}", Methodes.DecimalToString(detail.Quantite), detail.UM);

            worksheet.Cells[row, 7].Value = detail.ReserveSurToString();
            worksheet.Cells[row, 8].Value = detail.SuccursalePriorite;
            worksheet.Cells[row, 9].Value = detail.NoCommande;
            worksheet.Cells[row, 10].Value = detail.SuccursaleCible;
        }

        /// <summary>
        /// With GetFromDB false, the grid is redrawn from the current lstProduitATransferer without
        /// querying again or re-filtering.
        /// </summary>
        private void ChargerTblTransfert(bool GetFromDB)
        {
            Cursor = Cursors.AppStarting;
            dgvProduit.Rows.Clear();

            // The query uses the trimmed text of the five search boxes, then the combos are
            // rebuilt and filters applied in that order, so the restored selections are the ones
            // applied.
            if (GetFromDB)
            {
                lstProduitATransfererSansFiltre =
                    Singleton.GetInstance.GetDatabase.GetTransfert.GetLstATransferer(
                        txtReference.Text.Trim(),
                        txtVendeur.Text.Trim(),
                        txtProduit.Text.Trim(),
                        txtDescription.Text.Trim(),
                        txtDateRequise.Text.Trim());

                RemplirFiltresTransfert();
                AppliquerFiltresTransfert();
            }

            // Rows are added by count only, and list index i is paired with grid row i, so list
            // and grid must stay the same length.
            if (lstProduitATransferer == null)
                lstProduitATransferer = new List<Detail>();

            if (lstProduitATransferer.Count > 0)
            {
                dgvProduit.Rows.Add(lstProduitATransferer.Count);

                for (int i = 0; i < dgvProduit.RowCount; i++)
                {
                    // Detail lines get a shaded background, and a thicker divider goes under the
                    // preceding row, so each request's block starts with a visible break.
                    if (lstProduitATransferer[i].TypeDeLigne == Detail.TypeLigne.detail)
                    {
                        foreach (DataGridViewCell cell in dgvProduit.Rows[i].Cells)
                            cell.Style.BackColor = SystemColors.GradientInactiveCaption;

                        if (i > 0) dgvProduit.Rows[i - 1].DividerHeight = 3;
                    }
                    else if (lstProduitATransferer[i].TypeDeLigne == Detail.TypeLigne.priorite &&
                             lstProduitATransferer[i].ReserveSur == Entites.Transaction.Priorite.ReserveSur.commande)
                    {
                        // Priorities reserved on an order get a read-only text cell in
                        // ColSelectionner in place of the column's usual cell, so they cannot be
                        // ticked for selection.
                        dgvProduit.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvProduit.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                    }
                }
                dgvProduit.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        private void ChargerTblCommandeRecus(bool GetFromDB)
        {
            Cursor = Cursors.AppStarting;

            // The current row and the top visible row are remembered before the rows are cleared,
            // so the view can be put back afterwards.
            int selectionRowIndex = -1;
            int firstDisplayedRowIndex = -1;

            //Sauvegarde la position
            if (dgvTransactions.CurrentCell != null)
                selectionRowIndex = dgvTransactions.CurrentCell.RowIndex;

            if (dgvTransactions.FirstDisplayedScrollingRowIndex >= 0)
                firstDisplayedRowIndex = dgvTransactions.FirstDisplayedScrollingRowIndex;

            dgvTransactions.Rows.Clear();

            if (GetFromDB)
            {
                lstTransaction = new List<Entites.Transaction>();

                lstTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactionPourCommandeRecus(default(DateTime?), txtMotsClesCC.Text, Auth.Usager.Id, null, null, true);

                lstTransaction.ForEach(transac => transac.SetStatut(Langue.IsAnglais()));

                // A negative status value in cmbStatut means no status filter. Any other value
                // removes the transactions whose status differs.
                if (Convert.ToInt32(cmbStatut.SelectedValue) >= 0)
                {
                    lstTransaction.RemoveAll(t => t.StatutDeLaCommande != (Entites.Transaction.StatutCommande)Convert.ToInt32(cmbStatut.SelectedValue));
                }

                // Each move uses FindAll, which keeps relative order, and InsertRange at index 0,
                // so the last group moved ends up first. The final order is cancellation requests,
                // then modification requests, then new orders (only when no keywords are entered),
                // then the rest.
                if (string.IsNullOrWhiteSpace(txtMotsClesCC.Text)) //Afin de mettre les commandes recus en premier
                {
                    //Sort les nouvelles commandes et les mets en premier
                    List<Entites.Transaction> TransactionTempNew = lstTransaction.FindAll(t => t.StatutDeLaCommande == Entites.Transaction.StatutCommande.nouvellecommande);
                    lstTransaction.RemoveAll(t => t.StatutDeLaCommande == Entites.Transaction.StatutCommande.nouvellecommande);
                    lstTransaction.InsertRange(0, TransactionTempNew);
                }

                List<Entites.Transaction> TransactionTemp = lstTransaction.FindAll(t => t.DemandeModification); // DesSorts Les Transaction Avec une Demande de modification
                lstTransaction.RemoveAll(t => t.DemandeModification);
                lstTransaction.InsertRange(0, TransactionTemp);

                // A transaction flagged for both modification and cancellation is moved again
                // here, so it ends up in the cancellation group at the top.
                List<Entites.Transaction> TransactionTemp2 = lstTransaction.FindAll(t => t.DemandeAnnulation); // DesSorts Les Transaction Avec une Demande d'annulation
                lstTransaction.RemoveAll(t => t.DemandeAnnulation);
                lstTransaction.InsertRange(0, TransactionTemp2);

                modeencours = ModeTransaction.entete;
                RefreshVisuel();
            }

            if (lstTransaction.Count > 0)
            {
                // The tab shows a warning icon whenever at least one transaction is listed, and
                // the icon is removed when the list is empty.
                tabCommandeRecu.Image = Resources.exclamationico.ToBitmap();

                dgvTransactions.Rows.Add(lstTransaction.Count);

                dgvTransactions.ClearSelection();
            }
            else
            {
                tabCommandeRecu.Image = null;
            }

            //Remet la position
            if (selectionRowIndex >= 0 && selectionRowIndex < dgvTransactions.RowCount)
            {
                // The saved row is reselected only if it still exists. The old top row is scrolled
                // back into place, or, if none was recorded, the selected row is brought to the
                // top. Errors from the scroll assignment are ignored.
                try
                {
                    dgvTransactions.Rows[selectionRowIndex].Cells[0].Selected = true;

                    //si la ligne précédente visible au top, on remet la vue
                    if (firstDisplayedRowIndex >= 0)
                        dgvTransactions.FirstDisplayedScrollingRowIndex = firstDisplayedRowIndex;
                    else
                        dgvTransactions.FirstDisplayedScrollingRowIndex = selectionRowIndex;
                }
                catch (Exception) { }
            }
            else
            {
                dgvTransactions.ClearSelection();
            }


            // Calls the form's resize handler directly with null arguments so that it runs again
            // after the grid contents change.
            frmProduitACommander_SizeChanged(null, null);
            Cursor = Cursors.Default;
        }
    }
}
