/*
 * Shows the taxes from the database in a grid in virtual mode, where rows hold no data and each
 * cell is filled on demand from the in-memory list. The list is loaded once the form is shown, and
 * header clicks re-sort it and rebuild the rows. The form closes with the chosen tax left in a
 * public field for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using System;
using System.Windows.Forms;


namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheTaxeC : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Stays null until the Shown handler loads it; grid row indexes map one-to-one onto this
        /// list's order.
        /// </summary>
        private List<Taxe> lstTaxes;

        /// <summary>
        /// Stays null if the form closes without a selection, so the caller must check it after the
        /// dialog returns.
        /// </summary>
        public Taxe TaxeSelectionne;

        public frmRechercheTaxeC()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the French titles set by
            // the designer.
            ChargerTraduction();
        }

        /// <summary>
        /// Only the row count is set here; the grid then asks for each visible cell's value through
        /// CellValueNeeded. Passing false reuses the current, possibly re-sorted, list.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            // Clearing first keeps the row count equal to the list count, so stale rows never
            // index past the list.
            dgvTaxe.Rows.Clear();

            if (loadFromDB)
                lstTaxes = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();

            // Rows.Add with a count below one throws, so an empty list leaves the grid empty
            // instead.
            if (lstTaxes.Count > 0)
                dgvTaxe.Rows.Add(lstTaxes.Count);

            // Leaves no row preselected, so selecting requires the user to pick a row.
            dgvTaxe.ClearSelection();
        }

        private void ChargerTraduction()
        {
            // The Description header is the same in both languages, so it is not changed.
            if (Langue.IsAnglais())
            {
                this.Text = "Tax search";
                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";
                ColNumero.HeaderText = "Number";
                ColAbreviation.HeaderText = "Abbreviation";
                ColTaux.HeaderText = "Rate";
                ColDevise.HeaderText = "Currency";
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvTaxe_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against a request arriving for a row beyond the list.
            if (e.RowIndex > -1 && e.RowIndex < lstTaxes.Count)
            {
                //  Remplissage du grid contenant les champs
                Taxe r = lstTaxes[e.RowIndex];

                switch (dgvTaxe.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = r.Numero;
                        break;

                    case "ColAbreviation":
                        e.Value = r.Abreviation;
                        break;

                    case "ColDescription":
                        e.Value = r.Description;
                        break;
                    case "ColTaux":
                        // P5 shows the rate as a percentage with five decimals: a Taux of 0.05
                        // shows as 5.00000 with the culture's percent sign.
                        e.Value = r.Taux.ToString("P5");
                        break;
                    case "ColDevise":
                        // The currency is looked up each time the cell is asked for its value;
                        // when none is found the cell stays empty.
                        Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(r.IdDevise, null, null);
                        if (devise != null)
                            e.Value = $"{devise.IsoCode} ({devise.Symbol})";
                        break;
                    default:
                        break;
                }
            }
        }

        private void frmRechercheTaxeC_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database load, so the window does not appear blank while
            // it waits.
            Refresh();
            RemplirTbl(true);
        }

        private void dgvTaxe_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //  Permet d'effectuer le tri lors du clic sur la colonne
            if (e.Button == MouseButtons.Left)
            {
                bool ascendant = false;

                // Any state other than Ascending becomes Ascending, so the first click on a column
                // sorts up and the next sorts down.
                if (dgvTaxe.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascendant = true;
                    dgvTaxe.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvTaxe.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the arrows on the other columns so only the sorted one shows a direction.
                foreach (DataGridViewColumn ligne in dgvTaxe.Columns)
                {
                    if (ligne.Index != e.ColumnIndex)
                        ligne.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvTaxe.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (ascendant)
                            lstTaxes = lstTaxes.OrderBy(r => r.Numero).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Numero).ToList();
                        break;

                    case "ColAbreviation":
                        if (ascendant)
                            lstTaxes = lstTaxes.OrderBy(r => r.Abreviation).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Abreviation).ToList();
                        break;

                    case "ColDescription":
                        if (ascendant)
                            lstTaxes = lstTaxes.OrderBy(r => r.Description).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColTaux":
                        if (ascendant)
                            lstTaxes = lstTaxes.OrderBy(r => r.Taux).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Taux).ToList();
                        break;
                    default:
                        break;
                }

                // Rebuilding the rows makes the grid ask for the values again in the new list
                // order.
                RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // With MultiSelect off, this only fails when nothing is selected.
            if (dgvTaxe.SelectedRows.Count != 1)
                return;
            TaxeSelectionne = lstTaxes[dgvTaxe.SelectedRows[0].Index];
            Close();
        }

        private void dgvTaxe_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvTaxe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }
    }
}
