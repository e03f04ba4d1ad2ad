/*
 * Handles the option controls of a sales statistics form. Checking the comparative box locks the
 * column and view choices into one fixed set. A menu item checks that both dates are set, then
 * opens a report dialog for that date range and the selected branch. Toggling the inactive-sellers
 * box reloads and opens the seller list.
 */
using System;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmStatistiqueVente2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Comparative mode forces summary view and keeps only the gross and sold columns checked.
        /// Unchecking re-enables every box but restores no checked states, so the user must
        /// re-check cleared columns.
        /// </summary>
        private void chkComparatif_CheckedChanged(object sender, EventArgs e)
        {
            if (chkComparatif.Checked)
            {
                chkAffColCout.Checked = false;
                chkAffColCout.Enabled = false;
                chkAffColBrut.Checked = true;
                chkAffColDispo.Checked = false;
                chkAffColDispo.Enabled = false;
                chkAffColMaj.Checked = false;
                chkAffColMaj.Enabled = false;
                chkAffColProfit.Checked = false;
                chkAffColProfit.Enabled = false;
                chkAffColProportion.Checked = false;
                chkAffColProportion.Enabled = false;
                chkAffColVendue.Checked = true;

                // Detailed and graph views are disabled, so summary is the only choice left.
                rdnSommaire.Checked = true;
                rdnDetaille.Enabled = false;
                rdnGraph.Enabled = false;
                btnInclureExclure.Enabled = true;
            }
            else
            {
                chkAffColCout.Enabled = true;
                chkAffColBrut.Enabled = true;
                chkAffColDispo.Enabled = true;
                chkAffColMaj.Enabled = true;
                chkAffColProfit.Enabled = true;
                chkAffColProportion.Enabled = true;
                chkAffColVendue.Enabled = true;

                rdnDetaille.Enabled = true;
                rdnGraph.Enabled = true;
            }
        }

        private void qitmDrataRa_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // new DateTime() is DateTime.MinValue, so a picker still at that default date counts
            // as unset; only the date part is compared.
            if (dtpDu.DateTime.Date == new DateTime().Date || dtpAu.DateTime.Date == new DateTime().Date)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "You must select a start date and an end date";
                else
                    strMessage = "Vous devez sélectionner une date de début et une date de fin";

                MessageBox.Show(strMessage, "Attention");
            }
            else
            {
                // Convert.ToInt32 turns a null SelectedValue into 0.
                frmRapportDrataRa oFrmrapportDrataRa = new frmRapportDrataRa(dtpDu.DateTime, dtpAu.DateTime, Convert.ToInt32(cmbSuccursale.SelectedValue));
                oFrmrapportDrataRa.ShowDialog();
            }
        }

        private void chkChargerVendeurInactif_CheckedChanged(object sender, EventArgs e)
        {
            // ChargerVendeur runs first, so the dropdown opened below shows the list after the
            // reload.
            ChargerVendeur();
            cmbVendeur.Focus();
            cmbVendeur.DroppedDown = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
