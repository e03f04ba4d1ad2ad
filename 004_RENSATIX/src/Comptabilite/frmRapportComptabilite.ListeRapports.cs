/*
 * Drives the report-choice side of the accounting report form. Picking a report in the list box
 * hides the option panels and checkboxes, shows the comparison panel, then reveals only what that
 * report uses and sets the caption. For the balance sheet and the income statement it also refills
 * the template combo through RemplirCmbModele. That method calls GetTypeRapport to turn the
 * selected report into a template type, puts a default entry with id 0 first, and preselects the
 * user's stored template. Moving the mouse over the list box shows each row's second column as a
 * tooltip, and the two tax checkboxes show or hide their panels.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using static RENSATIX.Comptabilite.Comptabilite;

namespace RENSATIX.Comptabilite
{
    using static RENSATIX.Comptabilite.Comptabilite;
    public partial class frmRapportComptabilite : QRibbonForm
    {
        private void RemplirCmbModele()
        {
            // The handler is detached so that clearing the DataSource and setting SelectedValue
            // from code do not run cmbModele_SelectedIndexChanged. It is attached again at the end
            // of the method.
            cmbModele.SelectedIndexChanged -= cmbModele_SelectedIndexChanged;
            this.cmbModele.DataSource = null;


            var lstModeles = (Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetLstModelesParTypeRapport(GetTypeRapport()));

            // The default entry has id 0 and goes in at index 0, so it always heads the list
            // whatever the database returns.
            Modele modeleDefaut = new Modele(0, GetTypeRapport(), EcritureComptable.Module.comptabilite);
            modeleDefaut.Nom = Langue.IsAnglais() ? "Default" : "Défaut";
            lstModeles.Insert(0, modeleDefaut);

            this.cmbModele.ValueMember = "IdModele";
            this.cmbModele.DisplayMember = "Nom";

            this.cmbModele.DataSource = lstModeles;



            // The preselected template comes from this object: IdModeleBilan for a balance sheet,
            // and IdModeleEtatDesResultats for everything else.
            var unUsager = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);
            if (GetTypeRapport() == Modele.Type.bilan)
                cmbModele.SelectedValue = unUsager.IdModeleBilan;
            else
                cmbModele.SelectedValue = unUsager.IdModeleEtatDesResultats;

            cmbModele.SelectedIndexChanged += cmbModele_SelectedIndexChanged;
        }

        private Modele.Type GetTypeRapport()
        {
            // Only etatDesResultats maps to its own template type, and every other report falls
            // back to bilan. For example, selecting declarationDesTaxes would return bilan. In
            // this code it is only reached from the bilan and etatDesResultats branches.
            Rapports rapport = (Rapports)Convert.ToInt32(lstBoxRapport.SelectedValue);

            Modele.Type bilan = Modele.Type.bilan;
            if (rapport == Rapports.etatDesResultats)
                bilan = Modele.Type.etatDesResultats;

            return bilan;
        }


        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void lstBoxRapport_MouseMove(object sender, MouseEventArgs e)
        {
            // With no data source there are no rows to index, so the tooltip is left alone.
            if (lstBoxRapport.DataSource == null)
                return;

            var lstBox = (ListBoxControl)sender;
            var itemIndex = lstBox.IndexFromPoint(e.Location);
            if (itemIndex >= 0)
            {
                DataTable dt = (DataTable)lstBox.DataSource;
                // The DataSource must be a DataTable, and column 1 of each row holds the tooltip
                // text. Returning when the text is already set stops the tooltip from being
                // reassigned on every pixel of movement over the same item.
                if (dt.Rows[itemIndex].ItemArray[1].ToString() == toolTip1.GetToolTip((Control)sender))
                    return;

                toolTip1.SetToolTip(lstBox, dt.Rows[itemIndex].ItemArray[1].ToString());
            }
            else
                toolTip1.SetToolTip(lstBox, string.Empty);
        }

        private void lstBoxRapport_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Everything is reset first so that switching reports never leaves the previous
            // report's controls showing.
            this.lblRapport.ResetText();
            this.pnlDeclarationTaxes.Visible = false;
            this.pnlGeneral.Visible = false;
            this.qToolBar2.Visible = false;
            this.chkAfficherCompteZero.Visible = false;
            this.pnlCompte.Visible = false;
            this.pnlComparatif.Visible = true;
            this.pnlModele.Visible = false;
            chkAffDescriptionCompteGL.Visible = false;
            chkSautDePage.Visible = false;
            chkAffDetailTransfert.Visible = false;
            chkAfficherDevises.Visible = false;

            // With no selection (-1), every option stays hidden and the caption stays empty.
            if (this.lstBoxRapport.SelectedIndex > -1)
            {
                Rapports value = (Rapports)Convert.ToInt32(this.lstBoxRapport.SelectedValue);
                switch (value)
                {
                    case Rapports.declarationDesTaxes:
                        this.pnlDeclarationTaxes.Visible = true;
                        this.qToolBar2.Visible = true;
                        break;
                    // The balance sheet covers a single period, so the "to" period controls are
                    // hidden and both labels read "Period".
                    case Rapports.bilan:
                        this.pnlGeneral.Visible = true;
                        pnlModele.Visible = true;
                        this.label17.Visible = false;
                        this.lblPeriodeA.Visible = false;
                        this.btnRechercherPeriodeA.Visible = false;
                        this.label30.Visible = false;
                        this.lblPeriodeAComparatif.Visible = false;
                        this.btnRechercherPeriodeAComparatif.Visible = false;
                        this.label16.Text = Langue.IsAnglais() ? "Period" : "Période";
                        this.label31.Text = Langue.IsAnglais() ? "Period" : "Période";

                        RemplirCmbModele();
                        break;
                    // These two reports share the period-range controls. The trial balance also
                    // shows the zero-account checkbox, and the income statement also shows and
                    // fills the template panel.
                    case Rapports.etatDesResultats:
                    case Rapports.balanceDeVerification:
                        this.pnlGeneral.Visible = true;
                        this.label17.Visible = true;
                        this.lblPeriodeA.Visible = true;
                        this.btnRechercherPeriodeA.Visible = true;
                        this.label30.Visible = true;
                        this.lblPeriodeAComparatif.Visible = true;
                        this.btnRechercherPeriodeAComparatif.Visible = true;
                        this.label16.Text = Langue.IsAnglais() ? "Period of" : "Période de";
                        this.label31.Text = Langue.IsAnglais() ? "Period of" : "Période de";
                        if (value == Rapports.balanceDeVerification)
                        {
                            this.chkAfficherCompteZero.Visible = true;
                        }else if (value == Rapports.etatDesResultats)
                        {
                            pnlModele.Visible = true;
                            RemplirCmbModele();
                        }
                        break;
                    // The general ledger hides the comparison panel, so only label16 is
                    // relabelled. It shows the account panel and its own display checkboxes.
                    case Rapports.grandLivre:
                        this.pnlComparatif.Visible = false;
                        this.pnlGeneral.Visible = true;
                        this.pnlCompte.Visible = true;
                        this.label17.Visible = true;
                        this.lblPeriodeA.Visible = true;
                        this.btnRechercherPeriodeA.Visible = true;
                        this.chkAffDescriptionCompteGL.Visible = true;
                        this.chkSautDePage.Visible = true;
                        this.chkAffDetailTransfert.Visible = true;
                        this.label16.Text = Langue.IsAnglais() ? "Period of" : "Période de";
                        chkAfficherDevises.Visible = true;
                        break;
                }
                // The caption is set for any selected value, including one with no matching case
                // above.
                this.lblRapport.Text = Comptabilite.RapportsToString(value);
            }
        }

        private void chkDeclarationTPS_CheckedChanged(object sender, EventArgs e)
        {
            // The TPS panel is shown exactly while its checkbox is checked.
            this.pnlDeclarationTPS.Visible = this.chkDeclarationTPS.Checked;
        }

        private void chkDeclarationTVQ_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlDeclarationTVQ.Visible = this.chkDeclarationTVQ.Checked;
        }
    }
}
