/*
 * Event handlers for a ribbon form that edits one client's control record and opens related tools.
 * The type-of-client combo shows or hides the licence and module inputs. The grouping combo and
 * the head-office checkbox toggle the grouping options. Four Shopify checkboxes (standard,
 * multi-channel, grouping and centralised) enforce which combinations may be on together. Because
 * handlers assign Checked on other boxes, one click can run several CheckedChanged handlers in
 * turn. The menu handlers open dialogs, or they query the database, build a report from a
 * ReportHeader, call CreateDocument and show it in a non-modal frmPrint window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Parametre;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using DevExpress.XtraEditors;

namespace RENSATIX
{
    public partial class frmControleRensatix : QRibbonForm
    {
        /// <summary>
        /// Every dependent control is hidden first and then re-shown for the chosen type, so
        /// switching types never leaves controls from the previous type visible.
        /// </summary>
        private void cmbTypeClient2_SelectedIndexChanged(object sender, EventArgs e)
        {
            //onglet principal
            lblLicences.Visible = false;
            lblModules.Visible = false;
            lblLicenceComplete.Visible = false;
            lblLicenceLite.Visible = false;
            lblLicenceNomade.Visible = false;
            lblProprietaireDeLicence.Visible = false;
            lblLicenceSousTraitant.Visible = false;
            numLicenceComplete.Visible = false;
            numLicenceLite.Visible = false;
            numLicenceNomade.Visible = false;
            numLicenceNomadePonctuelle.Visible = false;
            numLicenceSousTraitant.Visible = false;
            numProprietaireDeLicence.Visible = false;
            chkModuleCRM.Visible = false;
            chkModuleInventaireCamion.Visible = false;
            chkAccesMobileAnnuel.Visible = false;
            chkAccesCatalogueFournisseur.Visible = false;
            chkFourniCatalogueFournisseur.Visible = false;
            lblPOS.Visible = false;
            lblEasypost.Visible = false;
            lblFabrication.Visible = false;
            numPOS.Visible = false;
            numEasypost.Visible = false;
            numFabrication.Visible = false;
            chkSynchroShopifyStandard.Visible = false;
            chkSynchroShopifyMultiCanaux.Visible = false;
            chkShopifyCentraliser.Visible = false;
            // Unchecking here runs the centralised handler, which also clears and hides the
            // head-office and additional-branch centralised options whenever the value actually
            // changes.
            chkShopifyCentraliser.Checked = false;
            btnMsgHelpShopifyCentraliser.Visible = false;
            lblLimiteStorageCloud.Visible = false;
            lblGig.Visible = false;
            lblFinePrintLimiteStorageCloud.Visible = false;
            numStorageCloud.Visible = false;
            lblLicenceProprietaireEnBanque.Visible = false;
            numLicenceProprietaireEnBanque.Visible = false;
            chkPartageCatalogueInterCie.Visible = false;
            label64.Visible = false;
            label65.Visible = false;
            label67.Visible = false;
            label68.Visible = false;

            // With no selection the method stops here, so every control above stays hidden.
            if (cmbTypeClient2.SelectedIndex == -1)
                return;

            // The first switch sets the base layout: the four listed types get the full licence,
            // module, POS, Shopify and storage set, and proprietaireNonCloud gets only the owner
            // licence count, the CRM module and two labels. Any other type value leaves everything
            // hidden.
            switch ((Comptabilite.Client.ControleRensatix.TypeClient)Convert.ToInt16(this.cmbTypeClient2.SelectedValue))
            {
                case Comptabilite.Client.ControleRensatix.TypeClient.regulier:
                case Comptabilite.Client.ControleRensatix.TypeClient.distributeurOG:
                case Comptabilite.Client.ControleRensatix.TypeClient.distributeur:
                case Comptabilite.Client.ControleRensatix.TypeClient.litepos:
                    {
                        lblLicences.Visible = true;
                        lblModules.Visible = true;
                        lblLicenceComplete.Visible = true;
                        lblLicenceSousTraitant.Visible = true;
                        lblLicenceLite.Visible = true;
                        lblLicenceNomade.Visible = true;
                        lblProprietaireDeLicence.Visible = true;
                        numLicenceComplete.Visible = true;
                        numLicenceLite.Visible = true;
                        numLicenceNomade.Visible = true;
                        numLicenceNomadePonctuelle.Visible = true;
                        numLicenceSousTraitant.Visible = true;
                        numProprietaireDeLicence.Visible = true;
                        chkModuleCRM.Visible = true;
                        chkModuleInventaireCamion.Visible = true;
                        chkAccesCatalogueFournisseur.Visible = true;
                        lblPOS.Visible = true;
                        lblEasypost.Visible = true;
                        lblFabrication.Visible = true;
                        numPOS.Visible = true;
                        numEasypost.Visible = true;
                        numFabrication.Visible = true;
                        chkSynchroShopifyStandard.Visible = true;
                        chkSynchroShopifyMultiCanaux.Visible = true;
                        chkShopifyCentraliser.Visible = true;
                        btnMsgHelpShopifyCentraliser.Visible = true;
                        lblLimiteStorageCloud.Visible = true;
                        lblGig.Visible = true;
                        lblFinePrintLimiteStorageCloud.Visible = true;
                        numStorageCloud.Visible = true;
                        lblLicenceProprietaireEnBanque.Visible = true;
                        numLicenceProprietaireEnBanque.Visible = true;
                        label64.Visible = true;
                        label65.Visible = true;
                        label67.Visible = true;
                        label68.Visible = true;
                    }
                    break;

                case Comptabilite.Client.ControleRensatix.TypeClient.proprietaireNonCloud:
                    {
                        lblLicences.Visible = true;
                        lblModules.Visible = true;
                        lblProprietaireDeLicence.Visible = true;
                        numProprietaireDeLicence.Visible = true;
                        chkModuleCRM.Visible = true;

                        label65.Visible = true;
                        label67.Visible = true;
                    }
                    break;
            }

            // The second switch adds per-type extras on top of the base layout. For example,
            // regulier ends with the full set plus the inter-company catalogue share, distributeur
            // gets the supplier-catalogue provider box instead, and proprietaireNonCloud gains
            // annual mobile access and standard Shopify sync.
            switch ((Comptabilite.Client.ControleRensatix.TypeClient)Convert.ToInt16(this.cmbTypeClient2.SelectedValue))
            {
                case Comptabilite.Client.ControleRensatix.TypeClient.proprietaireNonCloud:
                    chkAccesMobileAnnuel.Visible = true;
                    chkSynchroShopifyStandard.Visible = true;
                    break;

                case Comptabilite.Client.ControleRensatix.TypeClient.regulier:
                case Comptabilite.Client.ControleRensatix.TypeClient.litepos:
                    chkPartageCatalogueInterCie.Visible = true;
                    break;

                case Comptabilite.Client.ControleRensatix.TypeClient.distributeurOG:
                case Comptabilite.Client.ControleRensatix.TypeClient.distributeur:
                    chkFourniCatalogueFournisseur.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Index 0 is handled the same as no selection: every grouping option is unchecked before
        /// being hidden, so a hidden option can never stay checked.
        /// </summary>
        private void cmbRegroupement2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRegroupement2.SelectedIndex == -1 || cmbRegroupement2.SelectedIndex == 0)
            {
                // Unchecking the head-office box runs its handler, which re-shows the merchant
                // sync and Acomba boxes just before they are cleared here. Unchecking the Shopify
                // grouping box likewise hides and zeroes the additional-branch count.
                chkEstLeSiegeSocial.Checked = false;
                chkSynchroProduitsAuxMarchands.Checked = false;
                chkPasserelleAcomba.Checked = false;
                chkSynchronisationShopifyRegroupement.Checked = false;
                chkFacturerAuSiegeSocialPasserelleAcomba.Checked = false;
                chkFacturerAuSiegeSocialSynchroProduitsMarchand.Checked = false;
                chkFacturerAuSiegeSocialSynchroShopify.Checked = false;
                chkEstLeSiegeSocial.Visible = false;

                pnlModulesRegroupement.Visible = false;
            }
            else
            {
                chkEstLeSiegeSocial.Visible = true;
                pnlModulesRegroupement.Visible = true;
            }
        }

        /// <summary>
        /// Switching between member and head office clears the options that belong to the other
        /// role, so a head office never keeps member options checked and vice versa.
        /// </summary>
        private void chkEstLeSiegeSocial_CheckedChanged(object sender, EventArgs e)
        {
            // A member that is not the head office can choose merchant product sync and the Acomba
            // gateway itself. Billing to the head office and the monthly grouping module are
            // hidden and cleared.
            if (chkEstLeSiegeSocial.Checked == false)
            {
                chkFacturerAuSiegeSocialPasserelleAcomba.Checked = false;
                chkFacturerAuSiegeSocialSynchroProduitsMarchand.Checked = false;
                chkFacturerAuSiegeSocialSynchroShopify.Checked = false;

                chkSynchroProduitsAuxMarchands.Visible = true;
                chkPasserelleAcomba.Visible = true;

                pnlFacturerAuSiegeSocial.Visible = false;

                //Modules additionnels
                chkFactMensuelModuleRegroupement.Checked = false;
                chkFactMensuelModuleRegroupement.Visible = false;
                btnMsgHelpFactMensuelRegroupement.Visible = false;
            }
            else
            {
                // The head office loses the member-only options and instead gets the
                // bill-to-head-office panel and the monthly module choice.
                chkSynchroProduitsAuxMarchands.Checked = false;
                chkPasserelleAcomba.Checked = false;

                chkSynchroProduitsAuxMarchands.Visible = false;
                chkPasserelleAcomba.Visible = false;

                pnlFacturerAuSiegeSocial.Visible = true;

                //Modules additionnels
                chkFactMensuelModuleRegroupement.Visible = true;
                btnMsgHelpFactMensuelRegroupement.Visible = true;

            }
        }

        /// <summary>
        /// Standard and multi-channel sync are kept mutually exclusive here, and standard is
        /// refused while centralised sync is on. The additional-branch count is shown only while
        /// standard sync is checked.
        /// </summary>
        private void chkSynchroShopifyStandard_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSynchroShopifyStandard.Checked == false)
            {
                // The count is reset to 0 as well as hidden, so an unchecked standard sync never
                // keeps a leftover branch count.
                this.lblShopifyStandardSuccAddi.Visible = false;
                this.numShopifyStandardSuccAddi.Value = 0;
                this.numShopifyStandardSuccAddi.Visible = false;
            }
            else //True
            {
                // When grouping sync is on, the centralised test is skipped and the count is
                // shown. The centralised and grouping handlers already refuse to let those two be
                // on together.
                if (this.chkSynchronisationShopifyRegroupement.Checked)
                {
                    //Ok d'activer
                }
                else if (this.chkShopifyCentraliser.Checked)
                {
                    // Reverting Checked re-enters this handler through the unchecked branch, which
                    // hides and zeroes the count before the message appears.
                    this.chkSynchroShopifyStandard.Checked = false;
                    MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify standard si la synchronisation Shopify centralisée est activée. Veuillez d'abord désactiver la synchronisation Shopify centralisée.");
                    return;
                }

                //Visible seulement pour : Shopify standard
                this.lblShopifyStandardSuccAddi.Visible = true;
                this.numShopifyStandardSuccAddi.Visible = true;

                // Unchecking multi-channel runs its handler, which does nothing in the unchecked
                // state.
                this.chkSynchroShopifyMultiCanaux.Checked = false;
            }
        }

        /// <summary>
        /// Multi-channel is refused while grouping or centralised sync is on. When it is accepted,
        /// standard sync is unchecked, and that handler then hides and zeroes the branch count.
        /// Unchecking multi-channel has no side effects.
        /// </summary>
        private void chkSynchroShopifyMultiCanaux_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSynchroShopifyMultiCanaux.Checked)
            {
                if (this.chkSynchronisationShopifyRegroupement.Checked)
                {
                    // The revert re-enters this handler with Checked false, which skips every
                    // branch, so only the message follows.
                    this.chkSynchroShopifyMultiCanaux.Checked = false;
                    MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify multi canaux de ventes si la synchronisation Shopify regroupement est activée. " +
                        "Veuillez d'abord désactiver la synchronisation Shopify regroupement.");
                    return;
                }
                else if (this.chkShopifyCentraliser.Checked)
                {
                    this.chkSynchroShopifyMultiCanaux.Checked = false;
                    MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify multi canaux de ventes si la synchronisation Shopify centralisée est activée. " +
                        "Veuillez d'abord désactiver la synchronisation Shopify centralisée.");
                    return;
                }

                this.chkSynchroShopifyStandard.Checked = false;
            }
        }

        /// <summary>
        /// Cases, in order: grouping with standard on changes nothing, because the count is already
        /// visible from the standard handler. Grouping with multi-channel or centralised on is
        /// reverted. Grouping alone shows the count. Unchecking grouping hides and zeroes the count
        /// even if standard sync is still checked.
        /// </summary>
        private void chkSynchronisationShopifyRegroupement_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSynchronisationShopifyRegroupement.Checked && this.chkSynchroShopifyStandard.Checked)
            {
                //Ok activer
            }
            else if (this.chkSynchronisationShopifyRegroupement.Checked && this.chkSynchroShopifyMultiCanaux.Checked)
            {
                // Setting Checked false re-enters this handler, falls through to the final else
                // and hides and zeroes the count before the message.
                chkSynchronisationShopifyRegroupement.Checked = false;
                MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify regroupement si la synchronisation Shopify multi canaux de ventes est activée. " +
                    "Veuillez d'abord désactiver la synchronisation Shopify multi canaux de ventes.");
            }
            else if (this.chkSynchronisationShopifyRegroupement.Checked && this.chkShopifyCentraliser.Checked)
            {
                chkSynchronisationShopifyRegroupement.Checked = false;
                MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify regroupement si la synchronisation Shopify centralisée est activée. " +
                    "Veuillez d'abord désactiver la synchronisation Shopify centralisée.");
            }
            else
            {
                if (this.chkSynchronisationShopifyRegroupement.Checked == false)
                {
                    this.lblShopifyStandardSuccAddi.Visible = false;
                    this.numShopifyStandardSuccAddi.Value = 0;
                    this.numShopifyStandardSuccAddi.Visible = false;
                }
                else //True
                {
                    //Visible seulement pour : Shopify standard
                    this.lblShopifyStandardSuccAddi.Visible = true;
                    this.numShopifyStandardSuccAddi.Visible = true;

                    // Multi-channel is already unchecked at this point, because the second branch
                    // catches that case, so this assignment changes nothing.
                    this.chkSynchroShopifyMultiCanaux.Checked = false;
                }
            }
        }

        /// <summary>
        /// Opens the price-list window modally and ignores its outcome.
        /// </summary>
        private void qitmListeDePrix_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmControleRensatixListeDePrix frm = new frmControleRensatixListeDePrix();
            frm.ShowDialog();
        }

        /// <summary>
        /// Needs a client from GetClient. A null TypeTransaction after the chooser closes means no
        /// type was picked, so nothing is created. Otherwise the transaction form opens modally for
        /// that type and the client's IdClient.
        /// </summary>
        private void qitmNouvelleTransaction_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            RENSATIX.Comptabilite.Client client = this.GetClient();
            if (client == null) return;

            frmChoixTransaction fct = new frmChoixTransaction();
            fct.ShowDialog();

            //Create transaction
            if (fct.TypeTransaction == null) return;

            frmTransaction2 frmT = new frmTransaction2(fct.TypeTransaction.Value, client.IdClient, 0);
            frmT.ShowDialog();
        }

        /// <summary>
        /// Builds a statement of account for the current client only, as of now. The second address
        /// line is formatted as city, then the province's NomAn in parentheses, then the postal
        /// code.
        /// </summary>
        private void qitmConsulterEtatDeCompte_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            RENSATIX.Comptabilite.Client client = this.GetClient();
            if (client == null) return;

            Cursor = Cursors.AppStarting;

            InfoCompagnie param = new InfoCompagnie();

            RENSATIX.Rapports.ReportHeader header = new RENSATIX.Rapports.ReportHeader();
            header.Company = param.Nom;
            header.CompanyAddress1 = param.Adresse;
            header.CompanyAddress2 = string.Format("{0} ({1}) {2}", param.Ville, param.GetProvince().NomAn, param.CodePostal);
            header.CompanyPhone = param.GetTelephonePrincipal();
            header.FromDate = DateTime.Now;

            // Passing client.Numero as both bounds limits the statement to this one client, sorted
            // by number.
            List<Comptabilite.Client.RapportClient> res = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(DateTime.Now, client.Numero, client.Numero, Comptabilite.Client.RapportClient.TriePar.numero);

            header.Title = Comptabilite.Client.RapportClient.RapportsToString(Comptabilite.Client.RapportClient.Rapports.etatDeCompte).ToUpper();

            // The zero-result handling runs before the report is built from res.
            MethodesComptabilite.HandleZeroResult(res, client.Numero, client.Numero);

            RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte rpt = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte(header, res, 30);
            rpt.RemoveGroupProjet();

            // CreateDocument must run before the report goes to frmPrint. The viewer is non-modal,
            // so the cursor is reset while the report window is still open.
            rpt.CreateDocument();

            frmPrint frm = new frmPrint(rpt);
            frm.Show();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Searches only this client's transactions. A selected id above 0 opens that transaction
        /// non-modally as a child of this form's MDI parent, so this form stays usable.
        /// </summary>
        private void qitmConsulterTransaction_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            RENSATIX.Comptabilite.Client client = this.GetClient();
            if (client == null) return;

            frmRechercheTransaction frm = new frmRechercheTransaction(client.Numero, false, false, false);
            frm.ShowDialog();

            if (frm.IdTransactionSelectionne > 0)
            {
                frmTransaction2 frmT = new frmTransaction2(frm.IdTransactionSelectionne);
                frmT.MdiParent = this.MdiParent;
                frmT.Show();
            }
        }

        /// <summary>
        /// Cancel in the print-options dialog stops everything. Annual billing also needs a year,
        /// and the year dialog returning -1 stops as well. For other actions anneeSet stays -1 and
        /// is still passed to the report.
        /// </summary>
        private void qitmStatistiques_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmControleRensatixImp frm = new frmControleRensatixImp();
            frm.ShowDialog();

            if (frm.ActionUsager == frmControleRensatixImp.Action.annuler)
                return;

            int anneeSet = -1;

            if (frm.ActionUsager == frmControleRensatixImp.Action.facturationAnnuelle)
            {
                frmControleRensatixSelectionnerAnnee frm2 = new frmControleRensatixSelectionnerAnnee();
                frm2.ShowDialog();

                if (frm2.AnneeSelectionner == -1)
                {
                    return;
                }
                else
                {
                    anneeSet = frm2.AnneeSelectionner;
                }
            }

            Cursor = Cursors.AppStarting;

            RENSATIX.Rapports.ReportHeader header = new RENSATIX.Rapports.ReportHeader();

            // For year N the title becomes "STATISTIQUES AU " followed by January 1 of N as a long
            // date in the current culture, upper-cased. Any other action gets the plain title.
            if (frm.ActionUsager == frmControleRensatixImp.Action.facturationAnnuelle)
                header.Title = ("Statistiques au " + new DateTime(anneeSet, 1, 1).ToLongDateString()).ToUpper();
            else
                header.Title = ("Statistiques").ToUpper();

            // The conditional reduces to the comparison itself: true only for annual billing.
            RENSATIX.Rapports.ControleRensatix.XtraStatistique2 rpt = new RENSATIX.Rapports.ControleRensatix.XtraStatistique2(header, frm.ActionUsager == frmControleRensatixImp.Action.facturationAnnuelle ? true : false, anneeSet);
            rpt.CreateDocument();

            frmPrint frm3 = new frmPrint(rpt);
            frm3.Show();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The connection is opened for the client query, the report is built while it is still
        /// open, and it is closed explicitly before the using block disposes it.
        /// </summary>
        private void qitmListeDesClients_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Cursor = Cursors.AppStarting;

            using (Connexion cnx = new Connexion())
            {
                cnx.MySqlCommande.Connection.Open();

                List<Comptabilite.Client.ControleRensatix> res = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClients(cnx.MySqlCommande);

                RENSATIX.Rapports.ReportHeader header = new RENSATIX.Rapports.ReportHeader();
                header.Title = "Liste des clients".ToUpper();

                RENSATIX.Rapports.ControleRensatix.XtraListeClients2 rpt = new RENSATIX.Rapports.ControleRensatix.XtraListeClients2(header, res, false);
                rpt.CreateDocument();

                frmPrint frm = new frmPrint(rpt);
                frm.Show();

                cnx.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
        }

        private void qitmLancementOfficiel_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Cursor = Cursors.AppStarting;

            using (Connexion cnx = new Connexion())
            {
                cnx.MySqlCommande.Connection.Open();

                // The client whose IdClient is 239 is removed from the upcoming launches before
                // the report is built.
                List<Comptabilite.Client.ControleRensatix> res = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetLancementAVenir(cnx.MySqlCommande);
                res.RemoveAll(c => c.IdClient == 239);

                RENSATIX.Rapports.ReportHeader header = new RENSATIX.Rapports.ReportHeader();
                header.Title = "Lancements à venir".ToUpper();

                RENSATIX.Rapports.ControleRensatix.XtraEnAttenteLancement2 rpt = new RENSATIX.Rapports.ControleRensatix.XtraEnAttenteLancement2(header, res);
                rpt.CreateDocument();

                frmPrint frm = new frmPrint(rpt);
                frm.Show();

                cnx.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The annual billing window opens non-modally, so this form stays usable meanwhile.
        /// </summary>
        private void qitmGenererFacturationAnnuelle_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmControleRensatixFacturationAnnuelle frm4 = new frmControleRensatixFacturationAnnuelle();
            frm4.Show();
        }

        /// <summary>
        /// The reminder appears only when the box becomes checked, in English when
        /// Langue.IsAnglais() is true and in French otherwise. Unchecking shows nothing.
        /// </summary>
        private void chkModuleCRM_CheckedChanged(object sender, EventArgs e)
        {
            if (chkModuleCRM.Checked)
            {
                string msg = "Assurez-vous de rouler les scripts reliés à l'activation de cette fonctionnalité (pour client existant seulement).";

                if (Langue.IsAnglais())
                    msg = "Make sure to run the scripts related to enabling this feature (for existing customer only).";

                MessageBox.Show(msg, "Attention");
            }
        }

        /// <summary>
        /// Needs both a client number and a current instance label. The label is replaced only when
        /// the dialog returns a non-blank instance, so closing it without a choice keeps the old
        /// value.
        /// </summary>
        private void btnEditInstance_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtClient.Text) || string.IsNullOrWhiteSpace(this.lblInstance.Text))
                return;

            frmControleRensatixInstance frm = new frmControleRensatixInstance(this.txtClient.Text);
            frm.ShowDialog();

            if (string.IsNullOrWhiteSpace(frm.NouvelleInstance) == false)
                this.lblInstance.Text = frm.NouvelleInstance;
        }

        /// <summary>
        /// Does nothing until a client number has been entered.
        /// </summary>
        private void qitmGestionCompagnies_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtClient.Text))
                return;

            frmControleRensatixCompagnie frm = new frmControleRensatixCompagnie(this.txtClient.Text);
            frm.ShowDialog();
        }

        /// <summary>
        /// The client is looked up by the trimmed number on a short-lived connection that is closed
        /// and disposed before the dialog opens. An unknown number opens nothing.
        /// </summary>
        private void qitmLicences_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtClient.Text))
                return;

            Connexion cnx = new Connexion();
            cnx.MySqlCommande.Connection.Open();

            var client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(cnx.MySqlCommande, this.txtClient.Text.Trim());

            cnx.MySqlCommande.Connection.Close();
            cnx.Dispose();

            if (client == null) return;

            frmLicences frm = new frmLicences(client.IdClient);
            frm.ShowDialog();
        }

        /// <summary>
        /// Loads every instance as an id-to-name map, then the client list without non-cloud
        /// owners, on one connection. It then produces three measures per instance and merges them
        /// with per-instance client lists into one report.
        /// </summary>
        private void qitmComparatifInstances_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Cursor = Cursors.AppStarting;

            Dictionary<int, string> instances = new Dictionary<int, string>();
            List<Comptabilite.Client.ControleRensatix> clients;

            using (Connexion cnx = new Connexion())
            {
                var cmd = cnx.MySqlCommande;

                cmd.CommandText = "select id, nom from surfinc.surf_instance;";

                cmd.Connection.Open();

                var reader = cmd.ExecuteReader();
                while (reader.Read())
                    instances.Add(reader.GetInt32(0), reader.GetString(1));

                // The reader must be disposed before the same command and connection run the
                // client query, because a MySQL connection rejects a new command while a reader is
                // still open on it.
                reader.Dispose();

                clients = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClients(cmd);

                // proprietaireNonCloud clients are excluded, so they count toward no instance and
                // no total.
                clients.RemoveAll(c => c.TypeDeClient == Comptabilite.Client.ControleRensatix.TypeClient.proprietaireNonCloud);

                cmd.Connection.Close();
            }

            // Each measure pairs an instance's value with the total over all remaining clients.
            // For example, instances with 30 and 10 clients give customerCount pairs (30, 40) and
            // (10, 40). The licence measure sums complete, lite, nomade and owner licences only.
            List<Comptabilite.Client.ControleRensatix.ComparatifInstances> perfs = new List<Comptabilite.Client.ControleRensatix.ComparatifInstances>();

            foreach (var instance in instances)
            {
                perfs.Add(new Comptabilite.Client.ControleRensatix.ComparatifInstances(instance.Value, Comptabilite.Client.ControleRensatix.ComparatifInstances.MesureDePerformance.customerCount, clients.Count(c => c.IdInstance == instance.Key), clients.Count));

                perfs.Add(new Comptabilite.Client.ControleRensatix.ComparatifInstances(instance.Value, Comptabilite.Client.ControleRensatix.ComparatifInstances.MesureDePerformance.size, clients.FindAll(c => c.IdInstance == instance.Key).Sum(c => c.CloudStorageActualSize), clients.Sum(c => c.CloudStorageActualSize)));

                perfs.Add(new Comptabilite.Client.ControleRensatix.ComparatifInstances(instance.Value, Comptabilite.Client.ControleRensatix.ComparatifInstances.MesureDePerformance.licencesCount, clients.FindAll(c => c.IdInstance == instance.Key).Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceNomade + c.LicenceProprietaire), clients.Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceNomade + c.LicenceProprietaire)));
            }

            RENSATIX.Rapports.ReportHeader header = new RENSATIX.Rapports.ReportHeader();
            RENSATIX.Rapports.ReportHeader header1 = new RENSATIX.Rapports.ReportHeader();
            RENSATIX.Rapports.ReportHeader header2 = new RENSATIX.Rapports.ReportHeader();

            header.Title = "Comparatif des instances".ToUpper();
            // Requires instance ids 1 and 2 in the map, because the indexer throws
            // KeyNotFoundException for a missing key. Other instances appear only in the
            // comparison, not in the per-instance lists.
            header1.Title = ("Clients de l'instance " + instances[1]).ToUpper();
            header2.Title = ("Clients de l'instance " + instances[2]).ToUpper();

            RENSATIX.Rapports.ControleRensatix.XtraComparatifInstances rpt = new RENSATIX.Rapports.ControleRensatix.XtraComparatifInstances(header, perfs);
            RENSATIX.Rapports.ControleRensatix.XtraListeClients2 rpt1 = new RENSATIX.Rapports.ControleRensatix.XtraListeClients2(header1, clients.FindAll(c => c.IdInstance == 1), false);
            RENSATIX.Rapports.ControleRensatix.XtraListeClients2 rpt2 = new RENSATIX.Rapports.ControleRensatix.XtraListeClients2(header2, clients.FindAll(c => c.IdInstance == 2), false);

            // The comparison and the two client lists are combined so a single CreateDocument
            // produces one document for the viewer.
            RENSATIX.Rapports.ControleRensatix.XtraMergeComparatifInstance rpt3 = new RENSATIX.Rapports.ControleRensatix.XtraMergeComparatifInstance(rpt, rpt1, rpt2);
            rpt3.CreateDocument();

            frmPrint frm = new frmPrint(rpt3);
            frm.Show();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Centralised sync is refused while multi-channel, standard or grouping sync is on.
        /// Unchecking it clears and hides its head-office, bill-to-BF and additional-branch
        /// options.
        /// </summary>
        private void chkShopifyCentraliser_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShopifyCentraliser.Checked == false)
            {
                this.chkShopifyCentraliserBureauChef.Checked = false;
                this.chkShopifyCentraliserBureauChef.Visible = false;
                this.chkShopifyCentraliserFacturerAuBF.Checked = false;
                this.chkShopifyCentraliserFacturerAuBF.Visible = false;

                this.chkShopifyCentraliserSuccAdd.Checked = false;
                this.chkShopifyCentraliserSuccAdd.Visible = false;
            }
            else
            {
                if (this.chkSynchroShopifyMultiCanaux.Checked)
                {
                    // Reverting Checked re-enters this handler through the unchecked branch, which
                    // clears the sub-options before the message.
                    this.chkShopifyCentraliser.Checked = false;
                    MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify centralisée si la synchronisation Shopify multi canaux de ventes est activée. " +
                        "Veuillez d'abord désactiver la synchronisation Shopify multi canaux de ventes.");
                    return;
                }
                else if (this.chkSynchroShopifyStandard.Checked)
                {
                    this.chkShopifyCentraliser.Checked = false;
                    MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify centralisée si la synchronisation Shopify standard est activée. " +
                        "Veuillez d'abord désactiver la synchronisation Shopify standard.");
                    return;
                }
                else if (this.chkSynchronisationShopifyRegroupement.Checked)
                {
                    this.chkShopifyCentraliser.Checked = false;
                    MessageBox.Show("Vous ne pouvez pas activer la synchronisation Shopify centralisée si la synchronisation Shopify regroupement est activée. " +
                        "Veuillez d'abord désactiver la synchronisation Shopify regroupement.");
                    return;
                }

                
                // Only the head-office and additional-branch options are shown here, so the
                // bill-to-BF box stays hidden after checking.
                this.chkShopifyCentraliserBureauChef.Visible = true;
                this.chkShopifyCentraliserSuccAdd.Visible = true;
            }
        }

        /// <summary>
        /// Shows a fixed help text explaining centralised Shopify sync. It has no effect on the
        /// form.
        /// </summary>
        private void btnMsgHelpShopifyCentraliser_Click(object sender, EventArgs e)
        {
            string msg = "Fonctionne sensiblement de la même façon que la synchronisation Shopify pour regroupement. Un bureau chef qui synchronise les produits, prix et promotions et les succursales additionnelles qui synchronisent leur inventaire. Dans ce cas-ci les succursales additionnelles sont plutôt des compagnies additionnelles. Les compagnies additionnelles doivent être activées dans leur propre fiche de contrôle Rensatix. Au niveau du code le lien ce fait avec la clé de partage.";

            MessageBox.Show(msg, "Synchronisation Shopify centralisée");
        }
    }
}
