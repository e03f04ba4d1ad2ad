/*
 * Saves the client-control form for whichever tab is open. Typing in a bound field flags the form
 * as modified and enables the save item, and Enregistrer clears both after a successful save. On
 * the control tab, Enregistrer looks the client up on an explicitly opened connection, switches
 * that connection to "pelvinia", inserts or updates the client's control record, and writes one
 * history entry per tracked setting whose value changed. On the archive tab it goes through
 * GetDatabase calls that take no command, saves the archive record, then stores any attachments
 * that are still file paths. GetClient and ProchainSuiviExiste are small lookups tied to the
 * client number field and the next-follow-up tooltip.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Syncfusion.Pdf.Graphics;
using Dapper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using static RENSATIX.Entites.Singleton;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmControleRensatix : QRibbonForm
    {
        #region Méthodes
        /// <summary>
        /// Returns false only when a required choice is missing, and leaves the offending control
        /// focused or dropped down. Every other path returns true, including the ones where the
        /// client number matches no client.
        /// </summary>
        private bool Enregistrer()
        {
            // A blank or whitespace-only client number stops the save before any database work.
            // The highlight colour set here stays until TextChangedEvent puts the control back to
            // SystemColors.Window.
            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                txtClient.BackColor = Util.GetCouleurTextbox;
                txtClient.Focus();
                return false;
            }

            // This runs before the tab branch, so it blocks saving from either tab. The rule is
            // that when the head-office centralised Shopify box is ticked, a database must be
            // selected in cmbDBShopifyCentraliserBF.
            if (chkShopifyCentraliserBureauChef.Checked && cmbDBShopifyCentraliserBF.SelectedValue == null)
            {
                String message = "Vous devez sélectionner la base de données utilisée pour la synchronisation vers Shopify (synchronisation Shopify centralisée)";
                MessageBox.Show(message, "Attention");
                cmbDBShopifyCentraliserBF.Focus();
                cmbDBShopifyCentraliserBF.DroppedDown = true;
                return false;
            }


            // Each tab saves a different record through a different access path. If neither tab is
            // selected, nothing is written and the method still returns true.
            if (tabControle == customTabCtrl1.SelectedTab)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    // The connection is opened by hand here and closed by hand before each return
                    // inside the using block.
                    connexion.MySqlCommande.Connection.Open();

                    // The number is trimmed before the lookup, so " 123 " and "123" find the same
                    // client.
                    Client client = GetInstance.GetDatabase2.GetClient.GetClientParNumero(connexion.MySqlCommande, txtClient.Text.Trim());
                    if (client == null)
                    {
                        txtClient.BackColor = Util.GetCouleurTextbox;
                        txtClient.Focus();
                        txtClient.SelectAll();
                        // The connection is closed before this early return, the same as on the
                        // other exits from this block.
                        connexion.MySqlCommande.Connection.Close();
                        return true;
                    }

                    // The client is looked up on the connection's starting database, and
                    // everything after this switch reads and writes in "pelvinia". The client
                    // lookup has to happen before this line.
                    connexion.MySqlCommande.Connection.ChangeDatabase("pelvinia");

                    // A null result means the client has no control record yet, and that is what
                    // sends the save down the insert path.
                    Client.ControleRensatix controleRensatix = GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatix(connexion.MySqlCommande, client.IdClient);



                    bool isInserer = false;
                    if (controleRensatix == null)
                    {
                        // A new record needs an instance only when pnlInstance is shown. Without
                        // one, the combo is dropped open and the save is refused before anything
                        // is written.
                        if (pnlInstance.Visible && (cmbNouvelleInstance.SelectedValue == null || cmbNouvelleInstance.SelectedIndex == -1))
                        {
                            cmbNouvelleInstance.DroppedDown = true;
                            connexion.MySqlCommande.Connection.Close();
                            return false;
                        }
                        isInserer = true;
                        // The new record starts with defaults, so on insert the snapshot below
                        // holds those defaults and not saved values.
                        controleRensatix = new Client.ControleRensatix(client.IdClient, 0);
                    }


                    // GoLive is reduced to date-only ticks, with 0 when there is none. A go-live
                    // moved from 9:00 to 15:00 on the same day therefore compares equal and gets
                    // no history entry.
                    long goLive = 0;
                    if (controleRensatix.GoLive != null)
                        goLive = controleRensatix.GoLive.Value.Date.Ticks;

                    // These locals keep the stored values from before the form overwrites them.
                    // They must be read before the assignments below, or each change check in the
                    // update branch would compare a value with itself.
                    var licenceProprietaire = controleRensatix.LicenceProprietaire;
                    var licenceProprietaireBanque = controleRensatix.LicenceProprietaireEnBanque;
                    var licenceComplete = controleRensatix.LicenceComplete;
                    var licenceLite = controleRensatix.LicenceLite;
                    var licenceNomade = controleRensatix.LicenceNomade;
                    var licenceSousTraitant = controleRensatix.LicenceSousTraitant;
                    var licenceNomadePonctuelle = controleRensatix.LicenceNomadePonctuelle;
                    var crm = controleRensatix.ModuleCRM;
                    var invCamion = controleRensatix.ModuleInventaireCamion;
                    var fourniCatalogue = controleRensatix.FourniCatalogueFournisseur;
                    var postePos = controleRensatix.PostePOS;
                    var posteEasypost = controleRensatix.PosteEasypost;
                    var posteFabrication = controleRensatix.PosteFabrication;
                    var shopifyStandard = controleRensatix.SynchroShopifyStandard;
                    var shopifyMultiChannel = controleRensatix.SynchroShopifyMultiChannel;
                    var shopifyCentraliser = controleRensatix.SynchroShopifyCentraliser;
                    var succAdditionelle = controleRensatix.ShopifySuccursaleAdditionelle;
                    // A null terminal is read as pandapay. Going from no terminal to pandapay, or
                    // back, therefore counts as no change.
                    var terminalPmt = (int)(controleRensatix.TerminalPaiement ?? TerminalPaiement.Type.pandapay);
                    var storage = controleRensatix.CloudStorageMaxSize;
                    var neGerePasInventaire = controleRensatix.NeGerePasInventaire;


                    controleRensatix.NePaiePlusFraisDeService = chkNePaiePlusFraisService.Checked;
                    controleRensatix.ForcerFacturationAnnuelle = chkForcerFacturationAnnuelle.Checked;
                    controleRensatix.PaiementMensuel = chkPrelevementMensuel.Checked;
                    controleRensatix.FactureMensuelModuleRegroupement = chkFactMensuelModuleRegroupement.Checked;
                    // Convert.ToInt32 turns a null SelectedValue into 0, so an unselected combo
                    // saves the enum member whose value is 0.
                    controleRensatix.TypeDeClient = (Client.ControleRensatix.TypeClient)Convert.ToInt32(cmbTypeClient2.SelectedValue);
                    controleRensatix.RegroupementClient = (Client.ControleRensatix.Regroupement)Convert.ToInt32(cmbRegroupement2.SelectedValue);
                    controleRensatix.TypeCommerceClient = (Client.ControleRensatix.TypeCommerce)Convert.ToInt32(cmbTypeCommerceAuDetail.SelectedValue);
                    controleRensatix.LicenceProprietaire = Convert.ToInt32(numProprietaireDeLicence.Value);
                    controleRensatix.LicenceComplete = Convert.ToInt32(numLicenceComplete.Value);
                    controleRensatix.LicenceLite = Convert.ToInt32(numLicenceLite.Value);
                    controleRensatix.LicenceNomade = Convert.ToInt32(numLicenceNomade.Value);
                    controleRensatix.LicenceSousTraitant = Convert.ToInt32(numLicenceSousTraitant.Value);
                    controleRensatix.LicenceNomadePonctuelle = Convert.ToInt32(numLicenceNomadePonctuelle.Value);
                    controleRensatix.ModuleCRM = chkModuleCRM.Checked;
                    controleRensatix.ModuleInventaireCamion = chkModuleInventaireCamion.Checked;
                    controleRensatix.AccesCatalogueFournisseur = chkAccesCatalogueFournisseur.Checked;
                    // The flag is set when either checkbox is ticked. Ticking only
                    // chkPartageCatalogueInterCie still sets FourniCatalogueFournisseur to true.
                    controleRensatix.FourniCatalogueFournisseur = chkFourniCatalogueFournisseur.Checked || chkPartageCatalogueInterCie.Checked;
                    
                    
                    controleRensatix.CatalogueEnConsultationSeulement = this.chkCatalogueEnConsultation.Checked;
                    controleRensatix.AccesMobileAnnuel = this.chkAccesMobileAnnuel.Checked;
                    controleRensatix.PostePOS = Convert.ToInt32(numPOS.Value);
                    controleRensatix.PosteEasypost = Convert.ToInt32(numEasypost.Value);
                    controleRensatix.PosteFabrication = Convert.ToInt32(numFabrication.Value);
                    controleRensatix.SynchroShopifyStandard = this.chkSynchroShopifyStandard.Checked;
                    controleRensatix.SynchroShopifyMultiChannel = this.chkSynchroShopifyMultiCanaux.Checked;
                    controleRensatix.ShopifySuccursaleAdditionelle = Convert.ToInt32(this.numShopifyStandardSuccAddi.Value);
                    controleRensatix.CloudStorageMaxSize = Convert.ToInt32(numStorageCloud.Value);
                    controleRensatix.EstBureauChefRegroupement = chkEstLeSiegeSocial.Checked;
                    controleRensatix.SynchroShopifyRegroupement = this.chkSynchronisationShopifyRegroupement.Checked;
                    controleRensatix.SynchroProduitsRegroupement = this.chkSynchroProduitsAuxMarchands.Checked;
                    controleRensatix.PasserelleAcomba = this.chkPasserelleAcomba.Checked;
                    controleRensatix.FacturerAuBFSynchroProduits = this.chkFacturerAuSiegeSocialSynchroProduitsMarchand.Checked;
                    controleRensatix.FacturerAuBFPasserelleAcomba = this.chkFacturerAuSiegeSocialPasserelleAcomba.Checked;
                    controleRensatix.FacturerAuBFSynchroShopify = this.chkFacturerAuSiegeSocialSynchroShopify.Checked;
                    controleRensatix.NePaiePlusFraisDeService = chkNePaiePlusFraisService.Checked;
                    controleRensatix.Beta = chkClientBeta.Checked;
                    controleRensatix.CleDePartage = txtClePartage.Text.Trim();
                    controleRensatix.NbreCieMax = Convert.ToInt32(numCieMax.Value);
                    controleRensatix.LicenceProprietaireEnBanque = Convert.ToInt32(numLicenceProprietaireEnBanque.Value);

                    controleRensatix.SynchroShopifyCentraliser = chkShopifyCentraliser.Checked;
                    controleRensatix.SynchroShopifyCentraliserBureauChef = chkShopifyCentraliserBureauChef.Checked;
                    controleRensatix.SynchroShopifyCentraliserSuccAdditionnelle = chkShopifyCentraliserSuccAdd.Checked;
                    controleRensatix.SynchroShopifyCentraliserFacturerAuBF = chkShopifyCentraliserFacturerAuBF.Checked;
                    // With no database selected, an empty string is stored instead of null.
                    controleRensatix.SynchroShopifyCentraliserDBDuBF = cmbDBShopifyCentraliserBF.SelectedValue != null ? cmbDBShopifyCentraliserBF.SelectedValue.ToString() : "";


                    controleRensatix.ResponsableFormation = txtResponsableFormation.Text.Trim();
                    controleRensatix.ResponsableFormation02 = txtResponsableFormation02.Text.Trim();
                    controleRensatix.RessourceAssistanceDepart = txtRessourceAssistanceDepart.Text.Trim();
                    controleRensatix.RessourceAssistanceDepart02 = txtRessourceAssistanceDepart02.Text.Trim();
                    controleRensatix.RessourceAssistanceDepart03 = txtRessourceAssistanceDepart03.Text.Trim();

                    controleRensatix.NeGerePasInventaire = chkNeGerePasInventaire.Checked;

                    // A date picker that is not checked stores null. When it is checked, the full
                    // picker value, time included, is stored.
                    controleRensatix.CieDemoInstaller = dtpCieDemoInstaller.Checked ? dtpCieDemoInstaller.Value : (DateTime?)null;
                    controleRensatix.CieOfficielleInstaller = dtpCieOfficielleInstaller.Checked ? dtpCieOfficielleInstaller.Value : (DateTime?)null;
                    controleRensatix.GoLive = dtpGoLive.Checked ? dtpGoLive.Value : (DateTime?)null;


                    // A terminal value of -1 is stored as null. A null SelectedValue converts to
                    // 0, not -1, so it is stored as the enum member with value 0.
                    controleRensatix.TerminalPaiement = Convert.ToInt32(cmbTerminalPaiement.SelectedValue) == -1 ? null : (TerminalPaiement.Type?)Convert.ToInt32(cmbTerminalPaiement.SelectedValue);



                    if (isInserer)
                    {
                        // The instance is assigned only when the record is created. Updates keep
                        // whatever instance the record already has, even if cmbNouvelleInstance
                        // has a selection.
                        controleRensatix.IdInstance = Convert.ToInt32(cmbNouvelleInstance.SelectedValue);
                        controleRensatix.Insert(connexion.MySqlCommande);

                        // Creating a record logs a single nouveau_client entry with both values at
                        // 0. No per-setting entries are written, because no earlier values exist
                        // to compare against.
                        var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, 0, 0, Client.ControleRensatix.Historique.Action.nouveau_client);
                        histo.Insert(connexion.MySqlCommande);
                    }
                    else
                    {
                        // The record is updated first, then one history entry is inserted per
                        // changed setting, all on the same command. Settings without a check
                        // below, such as the billing flags and the contact names, change without
                        // any history.
                        controleRensatix.Update(connexion.MySqlCommande);

                        // This recomputes the date-only ticks from the value just saved, for
                        // comparison with the snapshot taken before the form was read.
                        long newGoLive = 0;
                        if (controleRensatix.GoLive != null)
                            newGoLive = controleRensatix.GoLive.Value.Date.Ticks;


                        if (goLive != newGoLive)
                        {
                            // The value being saved is passed before the snapshot value, the same
                            // order as the licence entries below. Both are date ticks, and 0
                            // stands for no go-live.
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, newGoLive, goLive, Client.ControleRensatix.Historique.Action.golive);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        // For example, going from 2 owner licences to 3 writes a
                        // licence_proprietaire entry with the values 3 and 2.
                        if (licenceProprietaire != controleRensatix.LicenceProprietaire)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.LicenceProprietaire, licenceProprietaire, Client.ControleRensatix.Historique.Action.licence_proprietaire);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (licenceProprietaireBanque != controleRensatix.LicenceProprietaireEnBanque)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.LicenceProprietaireEnBanque, licenceProprietaireBanque, Client.ControleRensatix.Historique.Action.licence_proprietaire_banquer);
                            histo.Insert(connexion.MySqlCommande);
                        }


                        if (licenceComplete != controleRensatix.LicenceComplete)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.LicenceComplete, licenceComplete, Client.ControleRensatix.Historique.Action.licence_complete);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (licenceLite != controleRensatix.LicenceLite)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.LicenceLite, licenceLite, Client.ControleRensatix.Historique.Action.licence_lite);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (licenceNomade != controleRensatix.LicenceNomade)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.LicenceNomade, licenceNomade, Client.ControleRensatix.Historique.Action.licence_nomade);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (licenceSousTraitant != controleRensatix.LicenceSousTraitant)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.LicenceSousTraitant, licenceSousTraitant, Client.ControleRensatix.Historique.Action.licence_sous_traitant);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (licenceNomadePonctuelle != controleRensatix.LicenceNomadePonctuelle)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.LicenceNomadePonctuelle, licenceNomadePonctuelle, Client.ControleRensatix.Historique.Action.licence_nomade_ponctuelle);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        // For checkbox settings, Convert.ToDecimal maps true to 1 and false to 0.
                        // Turning CRM on logs 1 as the saved value and 0 as the previous one.
                        if (crm != controleRensatix.ModuleCRM)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, Convert.ToDecimal(controleRensatix.ModuleCRM), Convert.ToDecimal(crm), Client.ControleRensatix.Historique.Action.crm);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (invCamion != controleRensatix.ModuleInventaireCamion)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, Convert.ToDecimal(controleRensatix.ModuleInventaireCamion), Convert.ToDecimal(invCamion), Client.ControleRensatix.Historique.Action.inv_camion);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        // FourniCatalogueFournisseur can change just because
                        // chkPartageCatalogueInterCie changed, since the two checkboxes are
                        // combined into it. The change is logged as partage_catalogue.
                        if (fourniCatalogue != controleRensatix.FourniCatalogueFournisseur)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, Convert.ToDecimal(controleRensatix.FourniCatalogueFournisseur), Convert.ToDecimal(fourniCatalogue), Client.ControleRensatix.Historique.Action.partage_catalogue);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (postePos != controleRensatix.PostePOS)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.PostePOS, postePos, Client.ControleRensatix.Historique.Action.poste_pos);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (posteEasypost != controleRensatix.PosteEasypost)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.PosteEasypost, posteEasypost, Client.ControleRensatix.Historique.Action.poste_easypost);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (posteFabrication != controleRensatix.PosteFabrication)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.PosteFabrication, posteFabrication, Client.ControleRensatix.Historique.Action.poste_fabrication);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (shopifyStandard != controleRensatix.SynchroShopifyStandard)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, Convert.ToDecimal(controleRensatix.SynchroShopifyStandard), Convert.ToDecimal(shopifyStandard), Client.ControleRensatix.Historique.Action.synchro_shopify_standard);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (shopifyMultiChannel != controleRensatix.SynchroShopifyMultiChannel)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, Convert.ToDecimal(controleRensatix.SynchroShopifyMultiChannel), Convert.ToDecimal(shopifyMultiChannel), Client.ControleRensatix.Historique.Action.synchro_shopify_multi_canaux);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (shopifyCentraliser != controleRensatix.SynchroShopifyCentraliser)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, Convert.ToDecimal(controleRensatix.SynchroShopifyCentraliser), Convert.ToDecimal(shopifyCentraliser), Client.ControleRensatix.Historique.Action.synchro_shopify_centraliser);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (succAdditionelle != controleRensatix.ShopifySuccursaleAdditionelle)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now,controleRensatix.ShopifySuccursaleAdditionelle, succAdditionelle, Client.ControleRensatix.Historique.Action.synchro_shopify_succ_additionnelle);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        // This is read after the combo value was assigned, so it holds the
                        // terminal being saved, and it goes in the same slot as the saved value in
                        // the other entries. The snapshot taken before the edits goes in the
                        // second slot.
                        var oldTerminalPmt = (int)(controleRensatix.TerminalPaiement ?? TerminalPaiement.Type.pandapay);
                        if (terminalPmt != oldTerminalPmt)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, oldTerminalPmt, terminalPmt, Client.ControleRensatix.Historique.Action.terminal_pmt);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        // The cloud storage maximum is compared as the whole number taken from
                        // numStorageCloud.
                        if (storage != controleRensatix.CloudStorageMaxSize)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, controleRensatix.CloudStorageMaxSize, storage, Client.ControleRensatix.Historique.Action.storage);
                            histo.Insert(connexion.MySqlCommande);
                        }

                        if (neGerePasInventaire != controleRensatix.NeGerePasInventaire)
                        {
                            var histo = new Client.ControleRensatix.Historique(0, controleRensatix.IdClient, Auth.Usager.Id, DateTime.Now, Convert.ToDecimal(controleRensatix.NeGerePasInventaire), Convert.ToDecimal(neGerePasInventaire), Client.ControleRensatix.Historique.Action.ne_gere_pas_inventaire);
                            histo.Insert(connexion.MySqlCommande);
                        }
                    }

                    // The modified flag and the save item are reset only after the record and all
                    // history rows are written. Any exception above leaves them set.
                    isModify = false;
                    qitmEnregistrer.Enabled = false;
                    connexion.MySqlCommande.Connection.Close();
                }
            }
            else if (tabArchive == customTabCtrl1.SelectedTab)
            {
                // The archive tab opens no connection of its own. These GetDatabase calls take no
                // command, unlike the GetDatabase2 calls on the control tab.
                Client client = GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if (client == null)
                {
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    txtClient.SelectAll();
                    return true;
                }

                // As on the control tab, a null result means the archive record is created below
                // instead of updated.
                Client.ControleRensatixArchive controleRensatix = GetInstance.GetDatabase.GetControleRensatix.GetArchive.GetControleRensatix(client.IdClient);
                bool isInserer = false;
                if (controleRensatix == null)
                {
                    isInserer = true;
                    controleRensatix = new Client.ControleRensatixArchive(client.IdClient);
                }

                controleRensatix.AdresseIPRDP = txtAdresseIPRDP.Text.Trim();
                controleRensatix.UsernameRDP = txtUsernameRDP.Text.Trim();
                controleRensatix.PasswordRDP = txtPasswordRDP.Text.Trim();
                controleRensatix.NomVPN = txtNomVPN.Text.Trim();
                controleRensatix.AdresseIPVPN = txtAdresseIPVPN.Text.Trim();
                controleRensatix.UsernameVPN = txtUsernameVPN.Text.Trim();
                controleRensatix.PasswordVPN = txtPasswordVPN.Text.Trim();
                controleRensatix.NumeroAnyDesk = txtNumeroAnyDesk.Text.Trim();
                controleRensatix.PasswordAnyDesk = txtPasswordAnyDesk.Text.Trim();
                controleRensatix.InstructionsConnexion = txtInstructionsConnexion.Text.Trim();
                controleRensatix.LicencesRensatix = Convert.ToInt32(numLicenceRensatix.Value);
                controleRensatix.LicencesMobile = Convert.ToInt32(numLicenceMobile.Value);
                controleRensatix.NePaiePlus = chkNePaiePlusFraisService.Checked;
                controleRensatix.GestionRensatix = chkGestionRensatixActif.Checked;
                controleRensatix.CRM = chkCRMActif.Checked;
                controleRensatix.BoutiqueEnLigne = chkBoutiqueEnLigneActif.Checked;
                controleRensatix.Comptabilite = chkComptabiliteActif.Checked;
                controleRensatix.ApplicationMobile = chkApplicationMobileActif.Checked;
                // Each archive combo is converted with Convert.ToInt16 before the cast to its
                // enum. A null selection becomes 0.
                controleRensatix.RegroupementClient = (Client.ControleRensatixArchive.Regroupement)Convert.ToInt16(cmbRegroupement.SelectedValue);
                controleRensatix.EnvironnementClient = (Client.ControleRensatixArchive.Environnement)Convert.ToInt16(cmbEnvironnement.SelectedValue);
                controleRensatix.PlatformClient = (Client.ControleRensatixArchive.Platform)Convert.ToInt16(cmbPlatforme.SelectedValue);
                controleRensatix.CatalogueFournisseurDetaillant = chkCatalogueProduitDetaillant.Checked;
                controleRensatix.CatalogueFournisseurDistributeur = chkCatalogueProduitDistributeur.Checked;
                // As on the control tab, an unchecked picker stores null and a checked one stores
                // its full value.
                controleRensatix.DemoInstalle = dtpDemoInstallee.Checked ? dtpDemoInstallee.Value : (DateTime?)null;
                controleRensatix.CompagnieInstalle = dtpCompagnieInstallee.Checked ? dtpCompagnieInstallee.Value : (DateTime?)null;
                controleRensatix.LicenceDatabaseCloud = Convert.ToInt32(numDBCloud.Value);
                controleRensatix.HebergementComplet = Convert.ToInt32(numHebergementComplet.Value);
                controleRensatix.HebergementWeb = Convert.ToInt32(numHebergementWeb.Value);
                controleRensatix.Storage = Convert.ToInt32(numStorage.Value);
                controleRensatix.CRMAbonnement = chkCRMAbonnement.Checked;
                controleRensatix.LancementOfficiel = dtpLancementOfficiel.Checked ? dtpLancementOfficiel.Value : (DateTime?)null;
                controleRensatix.TypeClient = (Client.ControleRensatixArchive.TypeDeClient)Convert.ToInt16(cmbTypeClient.SelectedValue);

                // The archive record is saved before any attachment. A failure in the attachment
                // loop therefore leaves the record already written.
                if (isInserer)
                    controleRensatix.Insert();
                else
                    controleRensatix.Update();


                // Géré les pièces jointes 
                foreach (BarSubItemLink barSubItemLink in pgeGroupPiecesJointeNotes.ItemLinks)
                {
                    // Each attachment has its own try block. A file that cannot be read, or an
                    // insert that fails, shows its message, and the loop moves on to the next
                    // link.
                    try
                    {

                        //verifie si la piece join existe deja
                        if (barSubItemLink.Item.Tag.GetType() == typeof(Client.ControleRensatixArchive.PieceJointe))
                            continue;

                        // A string Tag is a local file path. The whole file is read into memory,
                        // and FileInfo.Extension supplies the extension with its dot, for example
                        // ".pdf".
                        FileInfo fileInfo = new FileInfo((string)barSubItemLink.Item.Tag);
                        byte[] fileData = File.ReadAllBytes((string)barSubItemLink.Item.Tag);
                        Client.ControleRensatixArchive.PieceJointe pieceJointe = new Client.ControleRensatixArchive.PieceJointe(0, client.IdClient, barSubItemLink.Item.Caption, fileData, fileInfo.Extension);
                        // Inserted attachments take the stored PieceJointe as their Tag, so saving
                        // again before the list is reloaded skips them.
                        pieceJointe.Insert();
                        barSubItemLink.Item.Tag = pieceJointe;
                    }
                    catch (Exception ex)
                    {
                        // The error box title follows the interface language.
                        MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                    }
                }

                // These are reset even when some attachments failed, because the catch above does
                // not rethrow.
                isModify = false;
                qitmEnregistrer.Enabled = false;
            }

            return true;
        }

        /// <summary>
        /// Shared change handler. Its sender must be a Control, because the cast throws otherwise.
        /// It clears the validation highlight on that control and makes saving possible again.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
        /// <summary>
        /// Returns null for a blank number without querying. Otherwise it looks the client up by
        /// the trimmed number through the same GetDatabase path the archive tab uses.
        /// </summary>
        private Client GetClient()
        {
            if (string.IsNullOrWhiteSpace(txtClient.Text))
                return null;

            return GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
        }

        /// <summary>
        /// The tooltip is shown only when a next note exists, has a date, and has a Statut of
        /// false. In any other case it is hidden, so a value from an earlier client never stays on
        /// screen.
        /// </summary>
        private void ProchainSuiviExiste(int idClient)
        {
            Client.Note note = GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdClient(idClient);
            if (note != null && note.Statut == false && note.DateNote != null)
            {
                // ToLongDateString formats the date with the current culture, and only the prefix
                // follows the interface language.
                qToolProchainSuivi.Title = (Langue.IsAnglais() ? "Next follow-up on " : "Prochain suivi le ") + note.DateNote.Value.ToLongDateString();
                qToolProchainSuivi.Visible = true;
            }
            else
                qToolProchainSuivi.Visible = false;
        }


        #endregion
    }
}
