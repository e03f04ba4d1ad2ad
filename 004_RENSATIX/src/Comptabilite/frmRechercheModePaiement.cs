/*
 * Lists payment methods in a read-only grid so the user can pick one, then closes with the choice
 * in ModePaiementSelectionne for the caller to read; it stays unset when the form is closed
 * without a choice. The list is loaded when the form is first shown, either all methods or only
 * those for the payable ID given to the constructor. The grid runs in virtual mode: it holds only
 * a row count, and CellValueNeeded pulls each value from lstModePaiement by row index. Sorting
 * reorders that list and rebuilds the row count.
 */
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheModePaiement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Backing list for the virtual grid: row i shows element i, so this list's order is the
        /// display order and selection reads it by row index.
        /// </summary>
        private List<ModePaiement> lstModePaiement;
        private int idPayable;
        public ModePaiement ModePaiementSelectionne;

        /// <summary>
        /// The default of 0 means no filter: every payment method is listed.
        /// </summary>
        public frmRechercheModePaiement(int idPayable = 0)
        {
            InitializeComponent();
            this.idPayable = idPayable;
            this.ChargerTraduction();
        }

        /// <summary>
        /// With loadFromDB false, the rows are rebuilt from the current list order, as after a
        /// sort; this needs the list to have been loaded once already.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            this.dgvModePaiement.Rows.Clear();

            if (loadFromDB)
            {
                if(this.idPayable > 0)
                    this.lstModePaiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiementParIdPayable(this.idPayable, true);
                else
                    this.lstModePaiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(true);
            }

            // Rows.Add(int) throws for counts below one, so an empty list leaves the grid with no
            // rows.
            if (this.lstModePaiement.Count > 0)
                this.dgvModePaiement.Rows.Add(this.lstModePaiement.Count);

            // Clears any selection so no row is picked until the user chooses one.
            this.dgvModePaiement.ClearSelection();
        }

        /// <summary>
        /// Runs after InitializeComponent because it overwrites the French designer texts, and only
        /// when the language is English.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Payment method search";

                this.qitmQuitter.Title = "Close";
                this.qitmSelectionner.Title = "Select";

                this.ColModePaiement.HeaderText = "Payment method";
                this.ColType.HeaderText = "Payment type";
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void dgvModePaiement_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores header requests and rows beyond the list, such as those asked for while rows
            // are being rebuilt.
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstModePaiement.Count)
                return;

            ModePaiement modePaiementACharge = this.lstModePaiement[e.RowIndex];
            switch (this.dgvModePaiement.Columns[e.ColumnIndex].Name)
            {
                case "ColModePaiement":
                    e.Value = modePaiementACharge.Nom;
                    break;
                case "ColType":
                    e.Value = ModePaiement.TypePaiementToString(modePaiementACharge.TypeDePaiement);
                    break;
            }
        }

        private void frmRechercheModePaiement_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database query runs.
            this.Refresh();
            this.RemplirTbl(true);
        }

        private void dgvModePaiement_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.dgvModePaiement.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ordreCroissant = false;

                // Clicking toggles the sort. From None or Descending the column sorts ascending,
                // and from Ascending it sorts descending.
                if (this.dgvModePaiement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ordreCroissant = true;
                    this.dgvModePaiement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    this.dgvModePaiement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                // Only one column shows a sort arrow at a time.
                foreach (DataGridViewColumn C in this.dgvModePaiement.Columns)
                {
                    if (C.Index == e.ColumnIndex)
                        continue;
                    C.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (this.dgvModePaiement.Columns[e.ColumnIndex].Name)
                {
                    case "ColModePaiement":
                        if (ordreCroissant)
                            this.lstModePaiement = this.lstModePaiement.OrderBy(r => r.Nom).ToList();
                        else
                            this.lstModePaiement = this.lstModePaiement.OrderByDescending(r => r.Nom).ToList();
                        break;
                    case "ColType":
                        if (ordreCroissant)
                            this.lstModePaiement = this.lstModePaiement.OrderBy(r => ModePaiement.TypePaiementToString(r.TypeDePaiement)).ToList();
                        else
                            this.lstModePaiement = this.lstModePaiement.OrderByDescending(r => ModePaiement.TypePaiementToString(r.TypeDePaiement)).ToList();
                        break;
                }

                // Rebuilds the rows so the grid asks again for values in the new list order.
                this.RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With no row selected, the form stays open and the previous choice is kept.
            if (this.dgvModePaiement.SelectedRows.Count != 1)
                return;

            this.ModePaiementSelectionne = this.lstModePaiement[this.dgvModePaiement.SelectedRows[0].Index];
            this.Close();
        }

        private void dgvModePaiement_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on the header row gives -1 and selects nothing.
            if (e.RowIndex <= -1)
                return;

            this.qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvModePaiement_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the Select button on the current row.
            if (e.KeyCode == Keys.Enter)
                this.qitmSelectionner_MenuItemActivated(null, null);
        }
    }
}
