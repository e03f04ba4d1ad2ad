/*
 * Event handlers for a report form configure its filter panel and keep related filter fields
 * consistent. Each report-type radio button's CheckedChanged handler runs when its button becomes
 * checked and sets the Enabled state of one shared set of filter controls, so only the filters
 * that apply to that report stay usable. It then calls ResetFilters, passing true for the status,
 * daily-transaction and delivery-slip reports and false for the rest. A few handlers also undo
 * settings when their button is unchecked. The other handlers fill supplier and product fields
 * from search dialogs, mirror one end of a category or product range into the empty other end, and
 * move grouping items back out of the selected list by drag and drop, pruning the shared
 * lstSelection list to match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using System.ServiceProcess;
using System.Xml.Linq;

using System.Text.RegularExpressions;
using Ionic.Zip;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;



namespace RENSATIX
{
    public partial class frmRapportGestion2 : QRibbonForm
    {
        #region Evenements UserControls
        /// <summary>
        /// Configures the commission report: dates, installation choice, summary/detail, transport
        /// and group-by-invoice options, salesperson and branch stay usable; category, product,
        /// supplier, delivery-status, client and transaction filters are turned off. The else
        /// branch runs when the button is unchecked because another report type was chosen.
        /// </summary>
        private void rdnCommission_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnCommission.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = true;
                rdnAvecInstallations.Enabled = true;
               

                rdnSommaire.Enabled = true;
                rdnDetaille.Enabled = true;

                chkInclureTransport.Enabled = true;
                chkGroupeParFacture.Enabled = true;

                // grpGroup (the grouping lists) is enabled only by the purchase,
                // purchases-versus-sales and transport-provision handlers; every other report type
                // turns it off.
                grpGroup.Enabled = false;
                cmbVendeur.Enabled = true;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;
                txtFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                // The fully-paid-invoices box is only enabled here and left as it is; the referral
                // and rebate handlers enable it and also check it.
                chkFacturesEntierementPayees.Enabled = true;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                // No other handler in this file enables chkInclureRetenue, so it is usable only
                // while the commission report is selected.
                chkInclureRetenue.Enabled = true;

                // ResetFilters runs after all the Enabled changes, so it sees this report's final
                // control layout.
                ResetFilters(false);
            }
            else
            {
                // Leaving the commission report both unchecks and disables the holdback option, so
                // a checked value cannot carry over into a report that has no use for it.
                chkInclureRetenue.Checked = false;
                chkInclureRetenue.Enabled = false;
            }
        }

        /// <summary>
        /// Configures the referral report. It matches the commission layout except that the client,
        /// client-transaction and exclude-late-payment filters are enabled, and it relabels the
        /// client field.
        /// </summary>
        private void rdnReferencement_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnReferencement.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = true;
                rdnAvecInstallations.Enabled = true;


                rdnSommaire.Enabled = true;
                rdnDetaille.Enabled = true;

                chkInclureTransport.Enabled = true;
                chkGroupeParFacture.Enabled = true;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = true;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = true;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                // Client and transaction searches are enabled for this report but disabled for
                // commission, which otherwise uses the same layout.
                txtTransactionClient.Enabled = true;
                btnRechercherTransactionClient.Enabled = true;

                txtClient.Enabled = true;
                btnRechercheClient.Enabled = true;

                chkExclureFactPaiementEnRetard.Enabled = true;

                ResetFilters(false);
                // Checked after ResetFilters so that this default is what remains once the reset
                // has run.
                chkFacturesEntierementPayees.Checked = true;

                // label26 heads the client field; under this report it names the referrer instead,
                // in English or French depending on Langue.IsAnglais.
                if (Langue.IsAnglais()) label26.Text = "Referrer";
                else label26.Text = "Référent";
            }
            else {
                // Unchecking restores the default state of the fully-paid box and the client
                // caption. On a direct switch to rdnRistourne, that handler also sets the box.
                // Which value sticks depends on the order in which WinForms raises the two
                // CheckedChanged events.
                chkFacturesEntierementPayees.Checked = false;

                if (Langue.IsAnglais()) label26.Text = "Customer";
                else label26.Text = "Client";
            }
        }

        /// <summary>
        /// Configures the rebate report with the same control layout as the referral report, but
        /// label26 keeps its client caption.
        /// </summary>
        private void rdnRistourne_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnRistourne.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = true;
                rdnAvecInstallations.Enabled = true;


                rdnSommaire.Enabled = true;
                rdnDetaille.Enabled = true;

                chkInclureTransport.Enabled = true;
                chkGroupeParFacture.Enabled = true;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = true;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = true;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = true;
                btnRechercherTransactionClient.Enabled = true;

                txtClient.Enabled = true;
                btnRechercheClient.Enabled = true;

                chkExclureFactPaiementEnRetard.Enabled = true;

                ResetFilters(false);

                // Fully-paid invoices are checked by default for this report, set after
                // ResetFilters so the reset cannot clear it.
                chkFacturesEntierementPayees.Checked = true;
            }
            else
            {
                // Clears the fully-paid default on the way out; the next report's handler decides
                // whether to enable or check it again.
                chkFacturesEntierementPayees.Checked = false;
            }
        }

        /// <summary>
        /// Configures the sales-order status report. The date range is disabled, only salesperson,
        /// branch and client filters stay usable, and the delivery-status choices become active.
        /// </summary>
        private void rdnStatutBonDeVente_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnStatutBonDeVente.Checked)
            {
                dtpAu.Enabled = false;
                dtpDu.Enabled = false;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = true;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                btnRechercherProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                btnRechercherProduitDe.Enabled = false;

                txtFournisseur.Enabled = false;
                btnRechercherFournisseur.Enabled = false;

                // The delivery-status radio buttons are enabled only here; every other report-type
                // handler disables them.
                rdnStatutsEntierementLivre.Enabled = true;
                rdnStatutsNonLivre.Enabled = true;
                rdnStatutsPartiellementLivre.Enabled = true;
                rdnStatutsTous.Enabled = true;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                // chkQteReelleExp is enabled only for this report.
                chkQteReelleExp.Enabled = true;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = true;
                btnRechercheClient.Enabled = true;

                chkExclureFactPaiementEnRetard.Enabled = false;

                // One of three handlers that pass true to ResetFilters, together with the
                // daily-transaction and delivery-slip handlers.
                ResetFilters(true);
            }
        }

        /// <summary>
        /// Configures the daily-transaction report. Only the date range and branch stay usable, and
        /// both dates are forced to the current moment.
        /// </summary>
        private void rdnTransactionDuJour_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnTransactionDuJour.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(true);

                // Set after ResetFilters(true), so whatever that call does to the pickers, the
                // range ends up starting and ending now.
                dtpDu.DateTime = System.DateTime.Now;
                dtpAu.DateTime = System.DateTime.Now;
            }
        }

        /// <summary>
        /// Configures the delivery-slip report: every filter except the branch is disabled,
        /// including the date range.
        /// </summary>
        private void rdnBonLivraison_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnBonLivraison.Checked)
            {
                dtpAu.Enabled = false;
                dtpDu.Enabled = false;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(true);
            }
        }

        /// <summary>
        /// Configures the purchase report. The grouping lists, category and product ranges,
        /// supplier, chart option and page-break combo become usable; sales-side filters such as
        /// salesperson, client and summary/detail are turned off.
        /// </summary>
        private void rdnAchat_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnAchat.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                // Enabling grpGroup lets the user drag grouping items between
                // lstViewGroupePossible and lstViewGroupSelectionne; see the DragDrop handler
                // below.
                grpGroup.Enabled = true;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = true;
                cmbCategorieDe.Enabled = true;

                txtProduitA.Enabled = true;
                txtProduitDe.Enabled = true;
                txtFournisseur.Enabled = true;

                btnRechercherProduitDe.Enabled = true;
                btnRechercherProduitA.Enabled = true;

                btnRechercherFournisseur.Enabled = true;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                // The chart option and page-break combo are enabled only by this handler and the
                // purchases-versus-sales and transport-provision handlers.
                chkGraphique.Enabled = true;

                cmbPageBreak.Enabled = true;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(false);
            }
        }

        /// <summary>
        /// Configures the purchases-versus-sales report with a layout identical to the purchase
        /// report.
        /// </summary>
        private void rdnAchatsVsVentes_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnAchatsVsVentes.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = true;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = true;
                cmbCategorieDe.Enabled = true;

                txtProduitA.Enabled = true;
                txtProduitDe.Enabled = true;
                txtFournisseur.Enabled = true;

                btnRechercherProduitDe.Enabled = true;
                btnRechercherProduitA.Enabled = true;

                btnRechercherFournisseur.Enabled = true;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = true;

                cmbPageBreak.Enabled = true;

                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(false);
            }
        }

        /// <summary>
        /// Configures the transport-provision report, also with the purchase report's layout:
        /// grouping, category, product, supplier, chart and page break usable.
        /// </summary>
        private void rdnProvisionTransport_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnProvisionTransport.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = true;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = true;

                cmbCategorieA.Enabled = true;
                cmbCategorieDe.Enabled = true;

                txtProduitA.Enabled = true;
                txtProduitDe.Enabled = true;
                txtFournisseur.Enabled = true;

                btnRechercherProduitDe.Enabled = true;
                btnRechercherProduitA.Enabled = true;

                btnRechercherFournisseur.Enabled = true;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = true;

                cmbPageBreak.Enabled = true;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(false);
            }
        }

        /// <summary>
        /// Configures the contractual-payments report: only the date range and the summary/detail
        /// choice remain enabled.
        /// </summary>
        private void rdnPaiementsContractuels_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnPaiementsContractuels.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = true;
                rdnDetaille.Enabled = true;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = false;
                // Unlike most report types, the branch combo is disabled here, as it is for both
                // T5018 reports and the two supplier-based reports below.
                cmbSuccursale.Enabled = false;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(false);
            }
        }

        /// <summary>
        /// Configures the government T5018 report: only the date range is usable, and the
        /// XML-production button is shown while this report is selected.
        /// </summary>
        private void rdnT5018Gouvernement_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnT5018Gouvernement.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = false;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                // qProduireXml is shown only here and hidden in the else branch, so it is visible
                // exactly while this radio button is checked.
                qProduireXml.Visible = true;

                ResetFilters(false);
            }
            else
                qProduireXml.Visible = false;
        }

        /// <summary>
        /// Configures the personal T5018 report with the same dates-only layout as the government
        /// version, but without showing the XML button.
        /// </summary>
        private void rdnT5018Perso_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnT5018Perso.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;

                rdnSommaire.Enabled = false;
                rdnDetaille.Enabled = false;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = false;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = false;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = false;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = false;
                btnRechercherTransactionClient.Enabled = false;

                txtClient.Enabled = false;
                btnRechercheClient.Enabled = false;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(false);
            }
        }




        /// <summary>
        /// Configures the installer-order report. Dates, summary/detail, supplier, client and
        /// client-transaction filters are usable, and summary mode is selected by default.
        /// </summary>
        private void rdnCommandePoseur_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnCommandePoseur.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = true;
                // Forces summary mode each time this report is chosen, whatever detail choice was
                // left by the previous report.
                rdnSommaire.Checked = true;
                rdnDetaille.Enabled = true;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = false;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                // The supplier field and its search button are enabled only here, in the
                // hours-attribution handler and in the three purchase-style handlers.
                txtFournisseur.Enabled = true;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = true;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = true;
                btnRechercherTransactionClient.Enabled = true;

                txtClient.Enabled = true;
                btnRechercheClient.Enabled = true;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(false);
            }
        }

        /// <summary>
        /// Configures the hours-attribution report with exactly the same layout as the
        /// installer-order report, summary mode included.
        /// </summary>
        private void rdnAttributionHeures_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnAttributionHeures.Checked)
            {
                dtpAu.Enabled = true;
                dtpDu.Enabled = true;

                rdnSansInstallations.Enabled = false;
                rdnAvecInstallations.Enabled = false;


                rdnSommaire.Enabled = true;
                rdnSommaire.Checked = true;
                rdnDetaille.Enabled = true;

                chkInclureTransport.Enabled = false;
                chkGroupeParFacture.Enabled = false;

                grpGroup.Enabled = false;
                cmbVendeur.Enabled = false;
                cmbSuccursale.Enabled = false;

                cmbCategorieA.Enabled = false;
                cmbCategorieDe.Enabled = false;

                txtProduitA.Enabled = false;
                txtProduitDe.Enabled = false;
                txtFournisseur.Enabled = true;

                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;

                btnRechercherFournisseur.Enabled = true;

                rdnStatutsEntierementLivre.Enabled = false;
                rdnStatutsNonLivre.Enabled = false;
                rdnStatutsPartiellementLivre.Enabled = false;
                rdnStatutsTous.Enabled = false;

                chkFacturesEntierementPayees.Enabled = false;
                chkGraphique.Enabled = false;

                cmbPageBreak.Enabled = false;
                chkQteReelleExp.Enabled = false;

                txtTransactionClient.Enabled = true;
                btnRechercherTransactionClient.Enabled = true;

                txtClient.Enabled = true;
                btnRechercheClient.Enabled = true;

                chkExclureFactPaiementEnRetard.Enabled = false;

                ResetFilters(false);
            }
        }

        /// <summary>
        /// Opens the supplier search modally; ShowDialog blocks until the dialog closes, so the
        /// selection can be read right after.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur f = new frmRechercheFournisseur(false, false, false, false);
            f.ShowDialog();

            // A null selection means the dialog closed without choosing a supplier, and the field
            // keeps its previous text.
            if (f.FournisseurSelectionne == null) return;

            // Only the supplier number is written; txtFournisseur_Validating will look it up again
            // when the field loses focus.
            txtFournisseur.Text = f.FournisseurSelectionne.Numero;
        }

        /// <summary>
        /// Checks a typed supplier number against the database when the field is validated.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            // An empty or blank field is allowed and means no supplier filter, so no lookup is
            // done.
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text)) return;

            // The number is trimmed before the lookup, so surrounding spaces do not cause a miss;
            // a null result means no supplier has that number.
            Fournisseur f =  Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

            if (f == null)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "This supplier doesn't exist";
                else msg = "Ce fournisseur n'existe pas";

                // The warning text follows the interface language; the caption is the same in both
                // languages.
                MessageBox.Show(msg, "Attention");

                // Focus returns to the field with its text selected, so the user can type over the
                // unknown number directly.
                txtFournisseur.Focus();
                txtFournisseur.SelectAll();
            }
        }

        /// <summary>
        /// Index 0 is treated as no category, since both conditions test for an index above 0.
        /// </summary>
        private void cmbCategorieDe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the From category is chosen and the To end is still empty, To gets the same
            // value, making a one-category range; for example, picking index 3 in De with A at 0
            // sets A to the value at De's index 3. Setting A then raises A's handler, but De is
            // already above 0, so the copy does not bounce back.
            if (cmbCategorieDe.SelectedIndex > 0 && !(cmbCategorieA.SelectedIndex > 0))
                cmbCategorieA.SelectedValue = cmbCategorieDe.SelectedValue;
        }

        /// <summary>
        /// Mirror of the From handler: choosing a To category while From is empty copies it into
        /// From, and the same index test stops the two handlers from feeding each other.
        /// </summary>
        private void cmbCategorieA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategorieA.SelectedIndex > 0 && !(cmbCategorieDe.SelectedIndex > 0))
                cmbCategorieDe.SelectedValue = cmbCategorieA.SelectedValue;
        }

        /// <summary>
        /// Fills the From product code from the modal inventory search; a null selection leaves
        /// both product fields untouched.
        /// </summary>
        private void btnRechercherProduitDe_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 f = new frmRechercheInv3();
            f.ShowDialog();

            if (f.ProduitSelectionne == null) return;

            txtProduitDe.Text = f.ProduitSelectionne.CodeProduit;

            // If the To code is blank, it takes the trimmed From code, so choosing one product
            // gives a range of exactly that product.
            if (string.IsNullOrWhiteSpace(txtProduitA.Text))
                txtProduitA.Text = txtProduitDe.Text.Trim();
        }

        /// <summary>
        /// Same as the From search but fills the To code and, when From is blank, copies the
        /// trimmed To code into it.
        /// </summary>
        private void btnRechercherProduitA_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 f = new frmRechercheInv3();
            f.ShowDialog();

            if (f.ProduitSelectionne == null) return;

            txtProduitA.Text = f.ProduitSelectionne.CodeProduit;

            if (string.IsNullOrWhiteSpace(txtProduitDe.Text))
                txtProduitDe.Text = txtProduitA.Text.Trim();
        }

        /// <summary>
        /// Applies the same single-product range rule to typed codes: a non-blank From with a blank
        /// To fills To with the trimmed From value.
        /// </summary>
        private void txtProduitDe_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProduitDe.Text)) return;

            if (string.IsNullOrWhiteSpace(txtProduitA.Text))
                txtProduitA.Text = txtProduitDe.Text.Trim();
        }

        /// <summary>
        /// Typed To code with a blank From fills From, so either end alone yields a one-product
        /// range.
        /// </summary>
        private void txtProduitA_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProduitA.Text)) return;

            if (string.IsNullOrWhiteSpace(txtProduitDe.Text))
                txtProduitDe.Text = txtProduitA.Text.Trim();
        }

        /// <summary>
        /// Handles a grouping item dropped back onto the available list: it leaves the selected
        /// list, and any lstSelection entries for that grouping type are discarded.
        /// </summary>
        private void lstViewGroupePossible_DragDrop(object sender, DragEventArgs e)
        {
            // GetData returns null when the drag carries no ListViewItem, and nothing is changed
            // in that case.
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

            if (item != null)
            {
                // A ListViewItem can belong to only one ListView at a time, so it must be removed
                // from the selected list before being added to the available one.
                lstViewGroupSelectionne.Items.Remove(item);

                // Image index 1 is the icon this code gives items shown in the available list.
                item.ImageIndex = 1;

                lstViewGroupePossible.Items.Add(item);
                lstViewGroupePossible.SelectedItems.Clear();

                // Called after both lists have changed, so it works from the updated grouping
                // choice.
                RafraichirCmbSautDePage();

                // With no grouping left in the selected list, the include/exclude button is
                // disabled.
                if (!(lstViewGroupSelectionne.Items.Count>0))
                    btnInclureExclure.Enabled = false;

                // lstSelection may be null, which the code uses for having no entries at all.
                if (lstSelection != null)
                {
                    // The item's Tag must hold a frmStatistiqueVente2.EnumGroup value; the cast
                    // throws if it holds anything else.
                    frmStatistiqueVente2.EnumGroup type = (frmStatistiqueVente2.EnumGroup)item.Tag;

                    // Each case removes every entry whose Group equals the dropped type; for
                    // example, dropping the month item removes all month entries and leaves year
                    // or product entries alone. A type not listed leaves the list unchanged.
                    switch (type)
                    {
                        case frmStatistiqueVente2.EnumGroup.annee:
                            lstSelection.RemoveAll(i => i.Group == frmStatistiqueVente2.EnumGroup.annee);
                            break;

                        case frmStatistiqueVente2.EnumGroup.categorie:
                            lstSelection.RemoveAll(i => i.Group == frmStatistiqueVente2.EnumGroup.categorie);
                            break;

                        case frmStatistiqueVente2.EnumGroup.fournisseur:
                            lstSelection.RemoveAll(i => i.Group == frmStatistiqueVente2.EnumGroup.fournisseur);
                            break;

                        case frmStatistiqueVente2.EnumGroup.mois:
                            lstSelection.RemoveAll(i => i.Group == frmStatistiqueVente2.EnumGroup.mois);
                            break;

                        case frmStatistiqueVente2.EnumGroup.produit:
                            lstSelection.RemoveAll(i => i.Group == frmStatistiqueVente2.EnumGroup.produit);
                            break;

                        case frmStatistiqueVente2.EnumGroup.semaine:
                            lstSelection.RemoveAll(i => i.Group == frmStatistiqueVente2.EnumGroup.semaine);
                            break;
                    }

                    // An emptied list is replaced by null, so null rather than an empty list is
                    // what marks the absence of entries.
                    if (lstSelection.Count <= 0) lstSelection = null;
                }
            }
        }

        /// <summary>
        /// Accepts a drag over the available list only when it carries a ListViewItem.
        /// </summary>
        private void lstViewGroupePossible_DragEnter(object sender, DragEventArgs e)
        {
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

            // Effect stays at its default of None for other data, which makes Windows refuse the
            // drop, so DragDrop only runs for list items.
            if (item != null)
                e.Effect = e.AllowedEffect;
        }

        #endregion
    }
}
