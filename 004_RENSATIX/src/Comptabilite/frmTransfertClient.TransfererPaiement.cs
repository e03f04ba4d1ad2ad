/*
 * Handles the menu item and controls of the client transfer form that change how data is shown,
 * and saves each choice as a user preference. Each handler builds a Usager for the logged-in user
 * and saves the new value through it. The branch and daily-grouping handlers then call
 * customTabCtrl1_SelectedIndexChanged so the current tab reloads with the new setting.
 */
using System;
using System.Windows.Forms;
using static RENSATIX.Entites.Parametre.Comptabilite;
using System.Drawing;
using System.Data.OleDb;
using System.ServiceProcess;
using Qios.DevSuite.Components;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void qitmTransfererSeulementPaiement_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Usager Param = new Usager(1, Auth.Usager.Id);
            // All four include boxes are cleared on every toggle, whether the mode is being turned
            // on or off.
            chkInclureGainsPertes.Checked = false;
            chkInclureInscriptionPaiement.Checked = false;
            chkInclureInscriptionTransaction.Checked = false;
            chkInclureReglementEscompte.Checked = false;
            // Flips the item's checked state, so each click toggles payment-only mode.
            qitmTransfererSeulementPaiement.Checked = !qitmTransfererSeulementPaiement.Checked;
            if (qitmTransfererSeulementPaiement.Checked)
            {
                // Payment-only and invoice-only modes exclude each other, so turning this one on
                // clears the other.
                qitmTransfererSeulementFacture.Checked = false;
                tabInscriptions.TabVisible = false;
                tabJournalVentes.TabVisible = false;
                tabPaiements.TabVisible = true;
                label4.Visible = true;
                chkInclureGainsPertes.Visible = true;
                chkInclureInscriptionPaiement.Visible = true;
                chkInclureInscriptionTransaction.Visible = false;
                chkInclureReglementEscompte.Visible = true;
                Param.UpdateTransfererSeulement_c(Usager.TransfererSeulement.seulementPaiements);
            }
            // Restores every tab and checkbox and saves na only when neither mode is left checked;
            // if invoice-only is checked, this block is skipped.
            if (!qitmTransfererSeulementFacture.Checked && !qitmTransfererSeulementPaiement.Checked)
            {
                tabInscriptions.TabVisible = true;
                tabJournalVentes.TabVisible = true;
                tabPaiements.TabVisible = true;
                label4.Visible = true;
                chkInclureGainsPertes.Visible = true;
                chkInclureInscriptionPaiement.Visible = true;
                chkInclureInscriptionTransaction.Visible = true;
                chkInclureReglementEscompte.Visible = true;
                Param.UpdateTransfererSeulement_c(Usager.TransfererSeulement.na);
            }
            // Only the general ledger tab is rebuilt here, and only when it is the selected tab.
            if (customTabCtrl1.SelectedTab == tabGrandLivre)
                RemplirTblGrandLivre(true);
        }

        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            Usager Param = new Usager(1, Auth.Usager.Id);
            Param.UpdateIdSuccursaleTransfertClient(Convert.ToInt32(cmbSuccursale.SelectedValue));
            customTabCtrl1_SelectedIndexChanged(null, new EventArgs());
        }

        private void chkTotalPaiementParJour_CheckedChanged(object sender, EventArgs e)
        {
            Usager Param = new Usager(1, Auth.Usager.Id);
            Param.UpdatePaiementGrouperParJourTransfertClient(chkTotalPaiementParJour.Checked);
            // When payments are grouped by day, a default style removes row banding; otherwise
            // alternate rows get a pale background.
            if (chkTotalPaiementParJour.Checked)
                dgvPaiements.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            else
            {
                DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                cellStyle.BackColor = SystemColors.GradientInactiveCaption;
                dgvPaiements.AlternatingRowsDefaultCellStyle = cellStyle;
            }
            customTabCtrl1_SelectedIndexChanged(null, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            // components can be null, so it is checked before it is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
