/*
 * Sets up the client-control form once and clears it between clients. Chargement hands the
 * editable inputs to an EvenementControle helper and fills each lookup combo as an ID/Description
 * table, most from an enum and one from an instance list read over a MySQL connection. It then
 * subscribes most editable controls to the shared TextChangedEvent handler and enables
 * licence-related controls only for the supervisor account. ViderEcran puts every field back to a
 * default for the given client number, hides client-specific panels and buttons, and clears the
 * history grid. Its SelectedIndex and SelectedValue resets depend on the data sources bound in
 * Chargement, so Chargement must run first.
 */
using WELMEVEX;
using ControlesRensatix;
using DevExpress.Data.Browsing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrintingLinks;
using Google.Cloud.Storage.V1;
using MimeKit;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RENSATIX
{
    public partial class frmControleRensatix : QRibbonForm
    {
        /// <summary>
        /// One-time setup: the handler subscriptions use +=, so a second call would attach every
        /// handler again and each change would raise TextChangedEvent twice.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);

            // Registers these inputs with the helper built just above; what it attaches is defined
            // in EvenementControle. This list is separate from the TextChangedEvent wiring below:
            // txtClient, for example, is passed here but is never subscribed to TextChangedEvent.
            ec.ActiverEntree(txtClient, txtAdresseIPRDP, txtAdresseIPVPN, txtInstructionsConnexion, txtNumeroAnyDesk, txtPasswordAnyDesk, txtPasswordRDP, txtPasswordVPN, txtUsernameRDP, txtUsernameVPN,
                                numLicenceMobile, numLicenceRensatix, cmbRegroupement, cmbEnvironnement, txtNomVPN, cmbPlatforme, dtpCompagnieInstallee, dtpDemoInstallee, dtpLancementOfficiel, numHebergementComplet,
                                numHebergementWeb, numHebergementNomade, cmbTypeClient2, cmbRegroupement2, cmbTypeCommerceAuDetail, cmbDBShopifyCentraliserBF, txtClePartage,cmbTerminalPaiement,
                                txtResponsableFormation, txtResponsableFormation02, txtRessourceAssistanceDepart, txtRessourceAssistanceDepart02, txtRessourceAssistanceDepart03, cmbNouvelleInstance);

            // The label acts as the trigger for a remote desktop session, so the tooltip is its
            // only visible hint.
            toolTip1.SetToolTip(lblStartRDPProcess, "Démarrer une connexion à distance");

            // Remplis cmbRegroupement
            List<ControleRensatixArchive.Regroupement> lstEnums = Enum.GetValues(typeof(ControleRensatixArchive.Regroupement)).Cast<ControleRensatixArchive.Regroupement>().OrderBy(r => ControleRensatixArchive.RegroupementToString(r)).ToList();

            // After the alphabetical sort, nonApplicable sits wherever its description falls, for
            // example in the middle. Find, Remove and Insert move it to index 0, so it is the
            // first row. ViderEcran relies on this when it resets cmbRegroupement with
            // SelectedIndex = 0.
            ControleRensatixArchive.Regroupement toSwap = lstEnums.Find(r => r == ControleRensatixArchive.Regroupement.nonApplicable);
            lstEnums.Remove(toSwap);
            lstEnums.Insert(0, toSwap);

            // Each list is built as a DataTable with ID and Description columns so ValueMember and
            // DisplayMember can bind by name.
            DataTable source = new DataTable();
            // ID is typed int, so SelectedValue comes back as a boxed int and integer values such
            // as the 2 assigned to cmbEnvironnement match rows by value.
            source.Columns.Add("ID", typeof(int));
            source.Columns.Add("Description");
            foreach (ControleRensatixArchive.Regroupement r in lstEnums)
            {
                source.Rows.Add((int)r, ControleRensatixArchive.RegroupementToString((ControleRensatixArchive.Regroupement)r));
            }

            cmbRegroupement.ValueMember = "ID";
            cmbRegroupement.DisplayMember = "Description";
            cmbRegroupement.DataSource = source;
            // The second regroupement combo binds to a copy of the DataTable, so each combo
            // keeps its own selection through the form's BindingContext.
            cmbRegroupement2.ValueMember = "ID";
            cmbRegroupement2.DisplayMember = "Description";
            cmbRegroupement2.DataSource = source.Copy();

            // Binding a DataSource selects the first row. Setting -1 afterwards leaves both combos
            // empty until a client is loaded.
            cmbRegroupement.SelectedIndex = -1;
            cmbRegroupement2.SelectedIndex = -1;
            // Remplis cmbRegroupement


            // Remplis cmbEnvironnement
            source = new DataTable();
            source.Columns.Add("ID", typeof(int));
            source.Columns.Add("Description");
            // Unlike Regroupement, environments keep the enum's declaration order because no
            // OrderBy is applied.
            foreach (ControleRensatixArchive.Environnement r in Enum.GetValues(typeof(ControleRensatixArchive.Environnement)).Cast<ControleRensatixArchive.Environnement>())
            {
                source.Rows.Add((int)r, ControleRensatixArchive.EnvironnementToString((ControleRensatixArchive.Environnement)r));
            }

            cmbEnvironnement.ValueMember = "ID";
            cmbEnvironnement.DisplayMember = "Description";
            cmbEnvironnement.DataSource = source;
            // Matches the row whose int ID equals 2. ViderEcran assigns the same value, so a
            // cleared screen and a fresh form agree.
            cmbEnvironnement.SelectedValue = 2; // Affichage de la beta par défaut
            // Remplis cmbEnvironnement


            // Remplis cmbPlatforme
            source = new DataTable();
            source.Columns.Add("ID", typeof(int));
            source.Columns.Add("Description");
            // Platforms keep enum order, and no selection is forced, so binding leaves the first
            // row selected.
            foreach (ControleRensatixArchive.Platform r in Enum.GetValues(typeof(ControleRensatixArchive.Platform)).Cast<ControleRensatixArchive.Platform>())
            {
                source.Rows.Add((int)r, ControleRensatixArchive.PlatformToString((ControleRensatixArchive.Platform)r));
            }

            cmbPlatforme.ValueMember = "ID";
            cmbPlatforme.DisplayMember = "Description";
            cmbPlatforme.DataSource = source;
            // Remplis cmbPlatforme


            // Remplis cmbTypeClient
            source = new DataTable();
            source.Columns.Add("ID", typeof(int));
            source.Columns.Add("Description");
            // Sorted by display text. No -1 reset follows, so the first description stays
            // selected, which matches the SelectedIndex = 0 used in ViderEcran.
            foreach (ControleRensatixArchive.TypeDeClient r in Enum.GetValues(typeof(ControleRensatixArchive.TypeDeClient)).Cast<ControleRensatixArchive.TypeDeClient>().OrderBy(t => ControleRensatixArchive.TypeClientToString(t)))
            {
                source.Rows.Add((int)r, ControleRensatixArchive.TypeClientToString((ControleRensatixArchive.TypeDeClient)r));
            }

            cmbTypeClient.ValueMember = "ID";
            cmbTypeClient.DisplayMember = "Description";
            cmbTypeClient.DataSource = source;
            // Remplis cmbTypeClient

            // Remplis cmbTypeCommerceAuDetail
            source = new DataTable();
            source.Columns.Add("ID", typeof(int));
            source.Columns.Add("Description");
            // This list and cmbTypeClient2's list come from the ControleRensatix type, not
            // ControleRensatixArchive like the lists above, so the two client-type combos can hold
            // different value sets.
            foreach (ControleRensatix.TypeCommerce r in Enum.GetValues(typeof(ControleRensatix.TypeCommerce)).Cast<ControleRensatix.TypeCommerce>().OrderBy(t => ControleRensatix.TypeCommerceToString(t)))
            {
                source.Rows.Add((int)r, ControleRensatix.TypeCommerceToString((ControleRensatix.TypeCommerce)r));
            }

            cmbTypeCommerceAuDetail.ValueMember = "ID";
            cmbTypeCommerceAuDetail.DisplayMember = "Description";
            cmbTypeCommerceAuDetail.DataSource = source;
            // Starts empty, and ViderEcran returns it to -1 the same way.
            cmbTypeCommerceAuDetail.SelectedIndex = -1;
            // Remplis cmbTypeCommerceAuDetail

            // Remplis cmbTypeClient2
            source = new DataTable();
            source.Columns.Add("ID", typeof(int));
            source.Columns.Add("Description");
            foreach (ControleRensatix.TypeClient r in Enum.GetValues(typeof(ControleRensatix.TypeClient)).Cast<ControleRensatix.TypeClient>().OrderBy(t => ControleRensatix.TypeClientToString(t)))
            {
                source.Rows.Add((int)r, ControleRensatix.TypeClientToString((ControleRensatix.TypeClient)r));
            }

            cmbTypeClient2.ValueMember = "ID";
            cmbTypeClient2.DisplayMember = "Description";
            cmbTypeClient2.DataSource = source;
            cmbTypeClient2.SelectedIndex = -1;
            // Remplis cmbTypeClient2

            // Remplis cmbTerminalPaiement
            source = new DataTable();
            source.Columns.Add("ID", typeof(int));
            source.Columns.Add("Description");
            foreach (Entites.TerminalPaiement.Type r in Enum.GetValues(typeof(Entites.TerminalPaiement.Type)).Cast<Entites.TerminalPaiement.Type>().OrderBy(t => Entites.TerminalPaiement.GetTypeTerminalToString(t)))
            {
                source.Rows.Add((int)r, Entites.TerminalPaiement.GetTypeTerminalToString((Entites.TerminalPaiement.Type)r));
            }

            // The blank row is inserted after the sorted rows are built, so InsertAt keeps "Non
            // applicable" first whatever the sort gives. Its ID is -1, and ViderEcran's
            // SelectedIndex = 0 selects it.
            DataRow blankRow = source.NewRow();
            blankRow.ItemArray = new object[] { -1, "Non applicable" };
            source.Rows.InsertAt(blankRow, 0);

            cmbTerminalPaiement.ValueMember = "ID";
            cmbTerminalPaiement.DisplayMember = "Description";
            cmbTerminalPaiement.DataSource = source;
            // Remplis cmbTerminalPaiement

            // Remplis cmbNouvelleInstance
            source = new DataTable();
            // This ID column has no type, so it defaults to string. The instance IDs are stored as
            // text and SelectedValue returns a string here, unlike the other combos.
            source.Columns.Add("ID");
            source.Columns.Add("Description");

            // The connection is opened explicitly before the query because GetLstInstances only
            // receives the command object and runs it on that connection.
            Connexion oConnexion = new Connexion("surfinc", null);
            oConnexion.MySqlCommande.Connection.Open();

            // One row is added per instance returned, so an empty result leaves the combo with no
            // items.
            foreach (var Instance in Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetLstInstances(oConnexion.MySqlCommande))
            {
                source.Rows.Add(Instance.Id, Instance.Nom);
            }

            cmbNouvelleInstance.ValueMember = "ID";
            cmbNouvelleInstance.DisplayMember = "Description";
            cmbNouvelleInstance.DataSource = source;
            cmbNouvelleInstance.SelectedIndex = -1;

            // Closed and disposed only after the rows are copied into the DataTable, so the
            // combo's data no longer depends on the connection.
            oConnexion.MySqlCommande.Connection.Close();
            oConnexion.Dispose();
            // Remplis cmbNouvelleInstance

            //Evenement sur contrôle

            txtAdresseIPRDP.TextChanged += TextChangedEvent;
            txtNomVPN.TextChanged += TextChangedEvent;
            txtAdresseIPVPN.TextChanged += TextChangedEvent;
            txtInstructionsConnexion.TextChanged += TextChangedEvent; ;
            txtNumeroAnyDesk.TextChanged += TextChangedEvent; ;
            txtPasswordAnyDesk.TextChanged += TextChangedEvent;
            txtPasswordRDP.TextChanged += TextChangedEvent;
            txtPasswordVPN.TextChanged += TextChangedEvent;
            txtUsernameRDP.TextChanged += TextChangedEvent;
            txtUsernameVPN.TextChanged += TextChangedEvent;
            chkNePaiePlusFraisService.CheckedChanged += TextChangedEvent;
            numLicenceRensatix.ValueChanged += TextChangedEvent;
            numLicenceMobile.ValueChanged += TextChangedEvent;
            chkApplicationMobileActif.CheckedChanged += TextChangedEvent;
            chkBoutiqueEnLigneActif.CheckedChanged += TextChangedEvent;
            chkComptabiliteActif.CheckedChanged += TextChangedEvent;
            chkCRMActif.CheckedChanged += TextChangedEvent;
            chkGestionRensatixActif.CheckedChanged += TextChangedEvent;
            cmbEnvironnement.SelectedIndexChanged += TextChangedEvent; ;
            cmbRegroupement.SelectedIndexChanged += TextChangedEvent;
            cmbPlatforme.SelectedIndexChanged += TextChangedEvent;
            dtpCompagnieInstallee.ValueChanged += TextChangedEvent;
            dtpDemoInstallee.ValueChanged += TextChangedEvent;
            dtpLancementOfficiel.ValueChanged += TextChangedEvent;
            chkCatalogueProduitDetaillant.CheckedChanged += TextChangedEvent;
            chkCatalogueProduitDistributeur.CheckedChanged += TextChangedEvent;
            numDBCloud.ValueChanged += TextChangedEvent;
            numHebergementComplet.ValueChanged += TextChangedEvent;
            numHebergementWeb.ValueChanged += TextChangedEvent;
            numStorage.ValueChanged += TextChangedEvent;
            numHebergementNomade.ValueChanged += TextChangedEvent;
            chkCRMAbonnement.CheckedChanged += TextChangedEvent;
            cmbTypeClient.SelectedIndexChanged += TextChangedEvent;
            cmbTypeClient2.SelectedIndexChanged += TextChangedEvent;
            cmbRegroupement2.SelectedIndexChanged += TextChangedEvent;
            cmbTypeCommerceAuDetail.SelectedIndexChanged += TextChangedEvent;
            dtpCieDemoInstaller.ValueChanged += TextChangedEvent;
            dtpCieOfficielleInstaller.ValueChanged += TextChangedEvent;
            dtpGoLive.ValueChanged += TextChangedEvent;
            txtClePartage.TextChanged += TextChangedEvent;
            numCieMax.ValueChanged += TextChangedEvent;
            numProprietaireDeLicence.ValueChanged += TextChangedEvent;
            numLicenceComplete.ValueChanged += TextChangedEvent;
            numLicenceSousTraitant.ValueChanged += TextChangedEvent;
            numLicenceLite.ValueChanged += TextChangedEvent;
            numLicenceNomade.ValueChanged += TextChangedEvent;
            numLicenceNomadePonctuelle.ValueChanged += TextChangedEvent;
            numFabrication.ValueChanged += TextChangedEvent;
            chkModuleCRM.CheckedChanged += TextChangedEvent;
            chkModuleInventaireCamion.CheckedChanged += TextChangedEvent;
            chkAccesCatalogueFournisseur.CheckedChanged += TextChangedEvent;
            chkFourniCatalogueFournisseur.CheckedChanged += TextChangedEvent;
            chkAccesMobileAnnuel.CheckedChanged += TextChangedEvent;
            numPOS.ValueChanged += TextChangedEvent;
            numEasypost.ValueChanged += TextChangedEvent;
            numFabrication.ValueChanged += TextChangedEvent;
            chkSynchroShopifyStandard.CheckedChanged += TextChangedEvent;
            chkSynchroShopifyMultiCanaux.CheckedChanged += TextChangedEvent;
            numShopifyStandardSuccAddi.ValueChanged += TextChangedEvent;
            chkShopifyCentraliserBureauChef.CheckedChanged += TextChangedEvent;
            chkShopifyCentraliserSuccAdd.CheckedChanged += TextChangedEvent;
            chkShopifyCentraliserFacturerAuBF.CheckedChanged += TextChangedEvent;
            cmbDBShopifyCentraliserBF.SelectedIndexChanged += TextChangedEvent;
            numStorageCloud.ValueChanged += TextChangedEvent;
            chkEstLeSiegeSocial.CheckedChanged += TextChangedEvent;
            chkSynchronisationShopifyRegroupement.CheckedChanged += TextChangedEvent;
            chkSynchroProduitsAuxMarchands.CheckedChanged += TextChangedEvent;
            chkPasserelleAcomba.CheckedChanged += TextChangedEvent;
            chkFacturerAuSiegeSocialSynchroProduitsMarchand.CheckedChanged += TextChangedEvent;
            chkFacturerAuSiegeSocialPasserelleAcomba.CheckedChanged += TextChangedEvent;
            chkFacturerAuSiegeSocialSynchroShopify.CheckedChanged += TextChangedEvent;
            numLicenceProprietaireEnBanque.ValueChanged += TextChangedEvent;
            // These two combos use SelectedValueChanged rather than SelectedIndexChanged, so they
            // raise the handler when the bound value changes rather than when the row position
            // changes.
            cmbNouvelleInstance.SelectedValueChanged += TextChangedEvent;
            cmbTerminalPaiement.SelectedValueChanged += TextChangedEvent;
            txtResponsableFormation.TextChanged += TextChangedEvent;
            txtResponsableFormation02.TextChanged += TextChangedEvent;
            txtRessourceAssistanceDepart.TextChanged += TextChangedEvent;
            txtRessourceAssistanceDepart02.TextChanged += TextChangedEvent;
            txtRessourceAssistanceDepart03.TextChanged += TextChangedEvent;
            chkForcerFacturationAnnuelle.CheckedChanged += TextChangedEvent;
            chkPartageCatalogueInterCie.CheckedChanged += TextChangedEvent;
            chkCatalogueEnConsultation.CheckedChanged += TextChangedEvent;
            chkPrelevementMensuel.CheckedChanged += TextChangedEvent;
            chkFactMensuelModuleRegroupement.CheckedChanged += TextChangedEvent;
            chkClientBeta.CheckedChanged += TextChangedEvent;
            chkNeGerePasInventaire.CheckedChanged += TextChangedEvent;

            // The five search buttons share one handler, so any difference in behaviour has to
            // come from the sender argument.
            btnRechercheResponsableFormation.Click += RechercheFournisseurServiceClickEvent;
            btnRechercheResponsableFormation02.Click += RechercheFournisseurServiceClickEvent;
            btnRechercheRessource.Click += RechercheFournisseurServiceClickEvent;
            btnRechercheRessource02.Click += RechercheFournisseurServiceClickEvent;
            btnRechercheRessource03.Click += RechercheFournisseurServiceClickEvent;
            //Evenement sur contrôle

            //Droit de modifier les licences si vous êtes 'SUPERVISOR'
            if (Auth.Usager.NomUsager.ToUpper().Equals("supervisor".ToUpper()))
            {
                //Droit de modifier les licences
                chkNePaiePlusFraisService.Enabled = true;
                numLicenceMobile.Enabled = true;
                numLicenceRensatix.Enabled = true;
                chkApplicationMobileActif.Enabled = true;
                chkBoutiqueEnLigneActif.Enabled = true;
                chkComptabiliteActif.Enabled = true;
                chkCRMActif.Enabled = true;
                chkGestionRensatixActif.Enabled = true;
                cmbRegroupement.Enabled = true;
                cmbEnvironnement.Enabled = true;
                cmbPlatforme.Enabled = true;
                dtpCompagnieInstallee.Enabled = true;
                dtpDemoInstallee.Enabled = true;
                dtpLancementOfficiel.Enabled = true;
                chkCatalogueProduitDetaillant.Enabled = true;
                chkCatalogueProduitDistributeur.Enabled = true;
                numDBCloud.Enabled = true;
                numHebergementComplet.Enabled = true;
                numHebergementWeb.Enabled = true;
                numStorage.Enabled = true;
                numHebergementNomade.Enabled = true;
                chkCRMAbonnement.Enabled = true;
                cmbTypeClient.Enabled = true;

                // Editing or reassigning the instance and the company-management and licence
                // ribbon items are also limited to the supervisor branch.
                btnEditInstance.Enabled = true;
                cmbNouvelleInstance.Enabled = true;

                qitmGestionCompagnies.Enabled = true;
                qitmLicences.Enabled = true;
            }
            //Droit de modifier les licences si vous êtes 'SUPERVISOR'
        }

        /// <summary>
        /// Writes num into txtClient and returns every other field to its default. Most of the
        /// value and check resets below raise the handlers subscribed in Chargement.
        /// </summary>
        private void ViderEcran(String num)
        {
            txtClient.Text = num;
            lblClient.ResetText();
            lblClient2.ResetText();
            lblClient3.ResetText();
            lblClient4.ResetText();
            txtAdresseIPRDP.ResetText();
            txtNomVPN.ResetText();
            txtAdresseIPVPN.ResetText();
            txtInstructionsConnexion.ResetText();
            txtNumeroAnyDesk.ResetText();
            txtPasswordAnyDesk.ResetText();
            txtPasswordRDP.ResetText();
            txtPasswordVPN.ResetText();
            txtUsernameRDP.ResetText();
            txtUsernameVPN.ResetText();
            // Removes the attachment and note links left by the previous client, then hides the
            // ribbon that holds that group.
            pgeGroupPiecesJointeNotes.ItemLinks.Clear();
            pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            numLicenceMobile.Value = 0;
            numLicenceRensatix.Value = 0;
            numDBCloud.Value = 0;
            numStorage.Value = 0;
            numHebergementComplet.Value = 0;
            numHebergementWeb.Value = 0;
            numHebergementNomade.Value = 0;
            chkNePaiePlusFraisService.Checked = false;
            chkGestionRensatixActif.Checked = false;
            chkCRMActif.Checked = false;
            chkBoutiqueEnLigneActif.Checked = false;
            chkComptabiliteActif.Checked = false;
            chkApplicationMobileActif.Checked = false;
            chkCatalogueProduitDetaillant.Checked = false;
            chkCatalogueProduitDistributeur.Checked = false;
            // Index 0 is nonApplicable because Chargement moved that entry to the top.
            // cmbRegroupement2 is instead cleared to -1 further down.
            cmbRegroupement.SelectedIndex = 0;
            cmbEnvironnement.SelectedValue = 2;
            // Each picker is set to the current time and then unchecked, so it shows today's date
            // but in the unchecked state. Both steps are repeated for the other five pickers.
            dtpCompagnieInstallee.Value = DateTime.Now;
            dtpCompagnieInstallee.Checked = false;
            dtpDemoInstallee.Value = DateTime.Now;
            dtpDemoInstallee.Checked = false;
            dtpLancementOfficiel.Value = DateTime.Now;
            dtpLancementOfficiel.Checked = false;
            chkCRMAbonnement.Checked = false;
            // Selects the first type in alphabetical order, the same row Chargement left selected.
            cmbTypeClient.SelectedIndex = 0;
            // Index 0 is the "Non applicable" row inserted in Chargement.
            cmbTerminalPaiement.SelectedIndex = 0;
            txtResponsableFormation.ResetText();
            txtResponsableFormation02.ResetText();
            txtRessourceAssistanceDepart.ResetText();
            txtRessourceAssistanceDepart02.ResetText();
            txtRessourceAssistanceDepart03.ResetText();

            lblClientDepuis.ResetText();
            lblDernierPaiement.ResetText();
            lblDateDernierPaiement.ResetText();
            qToolProchainSuivi.Visible = false;

            // These three return to no selection, as they were right after Chargement, unlike
            // cmbTypeClient and cmbRegroupement, which get a real row.
            cmbTypeClient2.SelectedIndex = -1;
            cmbRegroupement2.SelectedIndex = -1;
            cmbTypeCommerceAuDetail.SelectedIndex = -1;
            dtpCieDemoInstaller.Value = DateTime.Now;
            dtpCieDemoInstaller.Checked = false;
            dtpCieOfficielleInstaller.Value = DateTime.Now;
            dtpCieOfficielleInstaller.Checked = false;
            dtpGoLive.Value = DateTime.Now;
            dtpGoLive.Checked = false;

            lblInstance.ResetText();
            txtClePartage.ResetText();
            // Reset to 3, not 0, like numStorageCloud's 30 below, so a cleared screen does not
            // show zero in these two fields.
            numCieMax.Value = 3;
            chkClientBeta.Checked = false;

            // The instance panel is made visible again here, and its selector is emptied right
            // after.
            pnlInstance.Visible = true;
            cmbNouvelleInstance.SelectedIndex = -1;

            numProprietaireDeLicence.Value = 0;
            numLicenceComplete.Value = 0;
            numLicenceLite.Value = 0;
            numLicenceNomade.Value = 0;
            numLicenceSousTraitant.Value = 0;
            numLicenceNomadePonctuelle.Value = 0;
            chkModuleCRM.Checked = false;
            chkModuleInventaireCamion.Checked = false;
            chkAccesCatalogueFournisseur.Checked = false;
            chkFourniCatalogueFournisseur.Checked = false;
            chkAccesMobileAnnuel.Checked = false;
            chkCatalogueEnConsultation.Checked = false;
            chkPartageCatalogueInterCie.Checked = false;
            numPOS.Value = 0;
            numEasypost.Value = 0;
            numFabrication.Value = 0;
            chkSynchroShopifyStandard.Checked = false;
            chkSynchroShopifyMultiCanaux.Checked = false;
            // chkShopifyCentraliser is reset here but is not among the controls wired to
            // TextChangedEvent; the subscribed one is chkShopifyCentraliserBureauChef, reset too.
            chkShopifyCentraliser.Checked = false;
            chkShopifyCentraliserBureauChef.Checked = false;
            chkShopifyCentraliserSuccAdd.Checked = false;
            chkShopifyCentraliserFacturerAuBF.Checked = false;
            numShopifyStandardSuccAddi.Value = 0;
            chkEstLeSiegeSocial.Checked = false;
            chkSynchronisationShopifyRegroupement.Checked = false;
            chkSynchroProduitsAuxMarchands.Checked = false;
            chkPasserelleAcomba.Checked = false;
            chkFacturerAuSiegeSocialSynchroProduitsMarchand.Checked = false;
            chkFacturerAuSiegeSocialPasserelleAcomba.Checked = false;
            chkFacturerAuSiegeSocialSynchroShopify.Checked = false;
            numStorageCloud.Value = 30;
            numLicenceProprietaireEnBanque.Value = 0;

            // The client buttons, the annual-billing help button and both billing check boxes are
            // unchecked and hidden. Nothing in this method shows them again.
            pnlBoutonsClients.Visible = false;

            btnMsgHelpForcerFactAnn.Visible = false;
            chkForcerFacturationAnnuelle.Checked = false;
            chkForcerFacturationAnnuelle.Visible = false;
            chkPrelevementMensuel.Checked = false;
            chkPrelevementMensuel.Visible = false;

            // The tab control is disabled and the toolbar hidden, so no tab content can be edited
            // while no client is loaded.
            customTabCtrl1.Enabled = false;
            qToolBar9.Visible = false;

            // Clears both the visible grid rows and the historiques field behind them, so the
            // previous client's history cannot reappear from either source.
            dgvHistorique.Rows.Clear();
            this.historiques = null;

            // These two lines run after every reset above, so they set the final state whatever
            // the change handlers did while values were being cleared: the screen counts as
            // unmodified and saving is off.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            // Focus returns to the client number field, ready for the next entry.
            txtClient.Focus();
        }
    }
}
