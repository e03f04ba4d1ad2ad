/*
 * Loads a client record into the form by its number, switches which tabs the form shows for each
 * working module, and generates unique activation keys for client catalogues. txtNumero_Validating
 * is the central path: it may offer to save pending edits, clears or refills the screen, reads the
 * client from the database, copies its fields into the editors and then fills the dependent grids.
 * State is shared across handlers through clientEnCours, isModify, enableActivite and
 * moduleEnCours, together with the enabled state of the save item qitmEnregistrer. The divisions
 * combo is built at runtime by InitializedDivisions, so every use of cmbDivisions checks it for
 * null first.
 */
using Dapper;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Google.Cloud.Storage.V1;
using Interfaces;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Produit = RENSATIX.Entites.Produit;
using Usager = RENSATIX.Entites.Usager;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        #region ZONE MÉTHODES GLOBALES

        /// <summary>
        /// Builds the division picker in code rather than in the designer. The field stays null
        /// until this method runs, which is why the other methods test cmbDivisions before they use
        /// it.
        /// </summary>
        private void InitializedDivisions()
        {
            // The AppStarting cursor is shown while the control is created and is set back to
            // Default at the end of the method.
            Cursor = Cursors.AppStarting;
            cmbDivisions = new CheckedComboBoxEdit();
            // BeginInit and EndInit group the property assignments so the editor applies them
            // together once EndInit is called.
            cmbDivisions.Properties.BeginInit();
            cmbDivisions.EditValue = "";
            cmbDivisions.Location = new System.Drawing.Point(110, 430);
            cmbDivisions.Name = "cmbDivisions";
            cmbDivisions.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbDivisions.Properties.Appearance.Options.UseFont = true;
            cmbDivisions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            cmbDivisions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbDivisions.Size = new System.Drawing.Size(300, 22);
            cmbDivisions.TabIndex = 14;
            Controls.Add(cmbDivisions);
            cmbDivisions.Properties.EndInit();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows or hides the follow-up filter box above the notes grid and resizes the grid so the
        /// two controls do not overlap.
        /// </summary>
        private void ActiverFiltreSuivi(bool valeur)
        {
            if (valeur)
            {
                // Docking is turned off first because a docked control ignores assigned Location
                // and Size values.
                dgvNotesShow.Dock = DockStyle.None;

                txtFiltrerSuivis.Visible = true;
                dgvNotesShow.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                dgvNotesShow.Location = new System.Drawing.Point(0, 21);
                // The grid starts 21 pixels down and its height is the panel height minus the
                // filter box height, so the box and the grid together fill the panel.
                dgvNotesShow.Size = new Size(dgvNotesShow.Width, splitMessContainer.Panel2.Height - txtFiltrerSuivis.Height);
            }
            else
            {
                txtFiltrerSuivis.Visible = false;
                dgvNotesShow.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                dgvNotesShow.Location = new System.Drawing.Point(0, 0);
                dgvNotesShow.Size = new Size(dgvNotesShow.Width, splitMessContainer.Panel2.Height);
            }
        }

        /// <summary>
        /// Puts the language-specific placeholder text back into the follow-up filter box.
        /// </summary>
        private void ResetFiltreSuivi()
        {
            // The search handler is detached while the placeholder text is written so that writing
            // it does not start a search. It is attached again at the end of the method.
            txtFiltrerSuivis.TextChanged -= TextChangedEventSearch;
            if (Langue.IsAnglais()) txtFiltrerSuivis.Text = "Search by keywords";
            else txtFiltrerSuivis.Text = "Recherche par mots clés";
            // The grey colour marks the text as a placeholder rather than a real search term.
            txtFiltrerSuivis.ForeColor = SystemColors.ControlDarkDark;
            txtFiltrerSuivis.TextChanged += TextChangedEventSearch;
        }

        /// <summary>
        /// Enables or disables the client identity and contact editors together, for example while
        /// no client is loaded.
        /// </summary>
        private void EnableStateOfFields(bool state)
        {
            chkActif.Enabled = state;
            cmbTypeClient.Enabled = state;
            cmbLangue.Enabled = state;
            txtNom.Enabled = state;
            txtPrenom.Enabled = state;
            txtAdresse.Enabled = state;
            txtVille.Enabled = state;
            cmbPays.Enabled = state;
            cmbProvince.Enabled = state;
            txtCodePostal.Enabled = state;
            txtCleTri.Enabled = state;
            txtCourriel.Enabled = state;
            btnEnvoyerCourrielClient.Enabled = state;
            txtSiteWeb.Enabled = state;
            btnOpenWebSite.Enabled = state;
            cmbTypeVente.Enabled = state;
            if (cmbDivisions != null) cmbDivisions.Enabled = state;
            dgvTelephones.Enabled = state;
            customTabCtrl1.Enabled = state;
        }

        /// <summary>
        /// Creates an activation key for the client's catalogue configuration, but only when the
        /// client id is positive and the key box is empty. It updates the existing configuration,
        /// or inserts a new one if none exists.
        /// </summary>
        private void GenererCleActivation(int idclient)
        {
            if (idclient > 0 && string.IsNullOrWhiteSpace(txtCleActivation.Text))
            {
                // The keys already used by other clients are loaded so the new key can be checked
                // against them.
                List<string> lstCleActivationExistante = Singleton.GetInstance.GetDatabase.GetClient.GetLstCleActivationCatalogueFournisseur();
                int cleNombreCaracteres = 27;
                // The key is the fixed prefix followed by 27 characters, each drawn from a
                // 36-character alphabet using the unbiased index from IndexAleatoire.
                string cleActivation = "SURF_" + new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", cleNombreCaracteres)
                                                              .Select(s => s[IndexAleatoire(s.Length)]).ToArray());

                // A new key is drawn until it does not match any existing key. The check is made
                // against the list loaded once above, not against the database on each attempt.
                while (lstCleActivationExistante.Contains(cleActivation))
                {
                    cleActivation = "SURF_" + new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", cleNombreCaracteres)
                                                              .Select(s => s[IndexAleatoire(s.Length)]).ToArray());
                }

                // A null result means the client has no catalogue configuration yet, so the insert
                // branch below is taken.
                Client.CatalogueFournisseur configCatalogue = Singleton.GetInstance.GetDatabase.GetClient.GetConfigurationCatalogueFournisseur(idclient);
                if (configCatalogue != null)
                {
                    configCatalogue.CleActivation = cleActivation.ToUpper();
                    configCatalogue.Update();
                }
                else
                {
                    configCatalogue = new Client.CatalogueFournisseur(idclient, cleActivation.ToUpper(), false);
                    configCatalogue.Insert();
                }

                txtCleActivation.Text = cleActivation.ToUpper();

                // A newly generated key is shown with the not-active label.
                lblCleNonActive.Visible = true;
            }
        }

        /// <summary>
        /// Returns a uniform random index from 0 to max minus 1 using a cryptographic generator.
        /// max must be greater than zero, because zero makes the modulo throw
        /// DivideByZeroException.
        /// </summary>
        private static int IndexAleatoire(int max)
        {
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                byte[] octets = new byte[4];
                // limite is the largest multiple of max that fits in a uint. For max = 36,
                // uint.MaxValue % 36 is 3, so limite is 4294967292, which equals 36 × 119304647.
                uint limite = uint.MaxValue - (uint.MaxValue % (uint)max);
                uint valeur;
                do
                {
                    rng.GetBytes(octets);
                    valeur = BitConverter.ToUInt32(octets, 0);
                } while (valeur >= limite);
                return (int)(valeur % (uint)max);
            }
        }

        /// <summary>
        /// Returns the pixel width of the widest Description entry in lstBoxCategories, measured in
        /// the same 9-point font used by the form's runtime controls.
        /// </summary>
        private int getMaxTextWidth(CheckedListBox clb)
        {
            int maxWidth = 0, temp;
            using (Font font = new Font("Microsoft Sans Serif", 9F))
            {
                for (int i = 0; i < lstBoxCategories.Items.Count; i++)
                {
                    // Each item is a DataRowView, and its Description column is measured with
                    // TextRenderer.
                    temp = TextRenderer.MeasureText(Convert.ToString(((DataRowView)lstBoxCategories.Items[i])["Description"]), font).Width;
                    if (temp > maxWidth)
                    {
                        maxWidth = temp;
                    }
                }
            }
            return maxWidth;
        }

        /// <summary>
        /// Adapts the tab set to the module the form was opened from. Every tab is hidden first,
        /// and then only the tabs listed for that module are shown again.
        /// </summary>
        public void BasculerDeModule(Module module)
        {
            tabAppelsService.TabVisible = false;
            tabContact.TabVisible = false;
            tabExemption.TabVisible = false;
            tabFacturation.TabVisible = false;
            tabEntenteReferencement.TabVisible = false;
            tabTransport.TabVisible = false;
            tabAdresseExpedition.TabVisible = false;
            tabHistoriqueCourriels.TabVisible = false;
            tabNote.TabVisible = false;
            tabRappels.TabVisible = false;
            tabTransactionsAct.TabVisible = false;
            tabTransactionEnCours.TabVisible = false;
            tabNotes.TabVisible = false;
            tabMarchands.TabVisible = false;
            tabEntenteDePrix.TabVisible = false;
            tabCatalogueProduit.TabVisible = false;

            // Only the client, clientCRM and notesEtSuivis cases change moduleEnCours. The other
            // modules keep whatever value it already had.
            switch (module)
            {
                case Module.client:
                    tabFacturation.TabVisible = true;
                    tabEntenteReferencement.TabVisible = true;
                    tabContact.TabVisible = true;
                    tabExemption.TabVisible = true;
                    if (Singleton.GetInstance.GetModuleDistributeurActif) tabTransport.TabVisible = true;
                    tabAdresseExpedition.TabVisible = true;
                    // && binds tighter than ||, so the merchants tab appears for a grouping head
                    // office that also synchronises products, or whenever the Solvaria head office
                    // flag is set.
                    if (Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement || Singleton.GetInstance.GetSiegeSolvariaActif) tabMarchands.TabVisible = true;
                    // The notes tab and the CRM note tab are exclusive: tabNotes is shown only
                    // without CRM, and tabNote only with it.
                    if (!Singleton.GetInstance.GetCrmActif) tabNotes.TabVisible = true;
                    customTabCtrl1.SelectedTab = tabContact;
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        tabNote.TabVisible = true;
                        tabTransactionEnCours.TabVisible = true;
                        tabAppelsService.TabVisible = true;
                    }
                    if (Singleton.GetInstance.GetModuleDistributeurActif || Singleton.GetInstance.GetModuleCatalogueDistribueActif) tabCatalogueProduit.TabVisible = true;
                    moduleEnCours = Module.client;
                    break;

                case Module.clientCRM:
                    tabContact.TabVisible = true;
                    tabNote.TabVisible = true;
                    customTabCtrl1.SelectedTab = tabNote;
                    moduleEnCours = Module.clientCRM;
                    break;

                case Module.tableauDeBord:
                    tabContact.TabVisible = true;
                    break;

                case Module.notesEtSuivis:
                    tabContact.TabVisible = true;
                    tabNote.TabVisible = true;
                    tabTransactionsAct.TabVisible = true;
                    tabRappels.TabVisible = true;
                    tabTransactionEnCours.TabVisible = true;
                    tabAppelsService.TabVisible = true;
                    moduleEnCours = Module.notesEtSuivis;
                    // The three follow-up modules enlarge the form to 1244 × 682 so their grids
                    // have room.
                    Size = new Size(1244, 682);
                    customTabCtrl1.SelectedTab = tabNote;
                    break;

                case Module.transactionsEnCours:
                    tabContact.TabVisible = true;
                    tabTransactionEnCours.TabVisible = true;
                    Size = new Size(1244, 682);
                    customTabCtrl1.SelectedTab = tabTransactionEnCours;
                    break;

                case Module.listeAppelsDeService:
                    tabContact.TabVisible = true;
                    tabAppelsService.TabVisible = true;
                    Size = new Size(1244, 682);
                    customTabCtrl1.SelectedTab = tabAppelsService;
                    break;

                case Module.historiqueDesCourriels:
                    tabContact.TabVisible = true;
                    tabHistoriqueCourriels.TabVisible = true;
                    customTabCtrl1.SelectedTab = tabHistoriqueCourriels;
                    break;
            }
            // Focus goes back to the number box, and the resize handler is run directly with null
            // arguments to lay the controls out for the new tab set.
            txtNumero.Focus();
            frmClient_SizeChanged(null, null);
        }

        /// <summary>
        /// Only enables the billing tab. Whether that tab is visible is still decided by
        /// BasculerDeModule.
        /// </summary>
        public void AutoriserOngletFacturation()
        {
            tabFacturation.Enabled = true;
        }

        #endregion ZONE MÉTHODES GLOBALES

        #region ZONE EVENTS

        /// <summary>
        /// Loads the client whose number was typed, after offering to save edits made to the
        /// previous client.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            // Nothing is done unless the user edited the number or an activity asked for a reload
            // through enableActivite. Modified is cleared at the end of this handler, so leaving
            // the box again without edits does not reload the client.
            if (!txtNumero.Modified && !enableActivite) return;

            if (isModify && !enableActivite)
            {
                string msgAEnvoyer;
                if (Langue.IsAnglais())
                    msgAEnvoyer = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?",
                                                clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                else
                    msgAEnvoyer = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?",
                                                clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(msgAEnvoyer, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // If the save fails, the handler stops and the current client and its edits
                    // stay on screen.
                    if (!EnregistrerClient(true)) return;
                }
            }

            // The reload request is used up here, so the next validation again needs a real edit
            // to the number.
            enableActivite = false;

            
            // The screen is cleared only when no online order, activity, transaction reference or
            // order reference is being carried into the form, or when the number was changed by
            // typing and there is no online order. The typed number is kept during the clear.
            if ((commandeEnLigne == null && ActiviteEnCours == null && referenceTransaction == 0 && string.IsNullOrWhiteSpace(referenceCommande)) ||
               (commandeEnLigne == null && textChangedNumero))
            {
                ViderEcran(txtNumero.Text);
            }

            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;

            // The lookup uses the trimmed text, and a null result means no client has that number.
            clientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim());
            if (clientEnCours != null)
            {
                // The box is overwritten with the stored number, so the display matches the
                // database even when the typed text differed.
                txtNumero.Text = clientEnCours.Numero;
                textChangedNumero = false;
                txtNom.Text = clientEnCours.Nom;
                txtPrenom.Text = clientEnCours.Prenom;
                txtAdresse.Text = clientEnCours.Adresse;
                txtVille.Text = clientEnCours.Ville;
                cmbPays.SelectedValue = clientEnCours.IdPays;
                cmbProvince.SelectedValue = clientEnCours.IdProvince;
                txtCodePostal.Text = clientEnCours.CodePostal;
                txtCleTri.Text = clientEnCours.CleTri;
                txtCourriel.Text = clientEnCours.Courriel;
                txtSiteWeb.Text = clientEnCours.SiteWeb;
                cmbTypeClient.SelectedValue = (int)clientEnCours.TypeDeClient;
                cmbLangue.SelectedValue = (int)clientEnCours.LangueDuClient;
                // Optional ids that are null are mapped to 0 before being assigned to the combo
                // boxes.
                cmbTypeVente.SelectedValue = clientEnCours.IdTypeVente.HasValue ? clientEnCours.IdTypeVente.Value : 0;
                cmbGroupeTaxe.SelectedValue = clientEnCours.IdTaxeGroupe.HasValue ? clientEnCours.IdTaxeGroupe.Value : 0;
                cmbTermePaiement.SelectedValue = clientEnCours.IdTermePaiement.HasValue ? clientEnCours.IdTermePaiement.Value : 0;
                // The handler is detached while the value is set from the database, so loading the
                // client does not count as a user change. The same pattern is used for
                // chkCompteACharge and chkDesactiverSuivis.
                cmbRecevable.SelectedIndexChanged -= cmbRecevable_SelectedIndexChanged;
                cmbRecevable.SelectedValue = clientEnCours.IdRecevable;
                cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
                chkAppliquerRabaisClient.Checked = clientEnCours.AppliquerRabaisFacturation;
                cmbCredit.SelectedValue = clientEnCours.IdCredit;
                // The format "C" shows the credit limit as currency in the current culture, and a
                // null limit is shown as zero.
                txtLimiteCredit.Text = (clientEnCours.LimiteCredit.HasValue ? clientEnCours.LimiteCredit.Value : 0M).ToString("C");
                txtRetenue.Text = Methodes.PourcentageToString(clientEnCours.RetenueContractuelle.HasValue ? clientEnCours.RetenueContractuelle.Value : 0M);
                chkActif.Checked = clientEnCours.Actif;
                chkDesactiverCourriel.Checked = clientEnCours.DesactiverCourriel;
                txtNEQ.Text = clientEnCours.NumeroNEQ;
                txtCompteMarchand.Text = clientEnCours.NumeroMarchand;
                txtCompteTransporteur.Text = clientEnCours.NumeroCompteChezTransporteur;
                if (clientEnCours.DateCreation.HasValue) lblClientDepuis.Text = clientEnCours.DateCreation.Value.ToShortDateString();
                // A null IdBanniere makes the lifted comparison false, so a client without a
                // banner leaves the banner combo enabled.
                if (clientEnCours.IdBanniere > 0 && clientEnCours.IdBanniere.HasValue)
                {
                    cmbBanniere.SelectedValue = clientEnCours.IdBanniere.Value;

                    // The banner is locked once the client has at least one transaction.
                    if (Singleton.GetInstance.GetDatabase.GetFacturation.TransactionExistPourClient(clientEnCours.IdClient))
                        cmbBanniere.Enabled = false;
                    else
                        cmbBanniere.Enabled = true;
                }
                else
                    cmbBanniere.Enabled = true;

                chkCompteACharge.CheckedChanged -= chkCompteACharge_CheckedChanged;
                chkCompteACharge.Checked = clientEnCours.CompteCharge;
                chkCompteACharge.CheckedChanged += chkCompteACharge_CheckedChanged;
                // The credit limit and credit fields can be edited only for charge accounts.
                if (chkCompteACharge.Checked)
                {
                    txtLimiteCredit.Enabled = true;
                    cmbCredit.Enabled = true;
                }
                else
                {
                    txtLimiteCredit.Enabled = false;
                    cmbCredit.Enabled = false;
                }
                if (clientEnCours.ImprimerCodeProduit) rdnImprimerCodeProduit.Checked = true;
                else rdnNePasImprimerCodeProduit.Checked = true;
                // If EnvoieEtatCompte matches none of the three values, none of the three radio
                // buttons is set by this code.
                if (clientEnCours.EnvoieEtatCompte == Client.EnvoieEtatDeCompte.courriel) rdnEnvoieCourriel.Checked = true;
                else if (clientEnCours.EnvoieEtatCompte == Client.EnvoieEtatDeCompte.fax) rdnEnvoieFax.Checked = true;
                else if (clientEnCours.EnvoieEtatCompte == Client.EnvoieEtatDeCompte.papier) rdnEnvoiePoste.Checked = true;
                if (clientEnCours.TypeFacturation == Client.TypeDeFacturation.centraliser) rdnCentraliser.Checked = true;
                else if (clientEnCours.TypeFacturation == Client.TypeDeFacturation.directe) rdnDirecte.Checked = true;
                // With the distributed catalogue module on, the key stored in the database is
                // shown. A client without a configuration gets a new key generated on the spot.
                if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                {
                    Client.CatalogueFournisseur configCatalogue = Singleton.GetInstance.GetDatabase.GetClient.GetConfigurationCatalogueFournisseur(clientEnCours.IdClient);
                    if (configCatalogue != null)
                    {
                        txtCleActivation.Text = configCatalogue.CleActivation;
                        if (configCatalogue.CleActive)
                        {
                            lblCleActive.Visible = true;
                            lblCleNonActive.Visible = false;
                        }
                        else
                        {
                            lblCleActive.Visible = false;
                            lblCleNonActive.Visible = true;
                        }
                    }
                    else
                    {
                        GenererCleActivation(clientEnCours.IdClient);
                    }
                }
                if (Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement || Singleton.GetInstance.GetSiegeSolvariaActif)
                {
                    Client.Regroupement regroupement = Singleton.GetInstance.GetDatabase.GetClient.GetMarchandRegroupementParIdClient(clientEnCours.IdClient);
                    if (regroupement != null)
                    {
                        clientRensatix.Checked = false;
                        clientAcomba.Checked = false;
                        // Each retailer type fills a different field: an activation key built from
                        // the client id for one type, and the stored account number for the other.
                        if (regroupement.TypeDeDetaillant == Client.Regroupement.TypeDetaillant.rensatix)
                        {
                            clientRensatix.Checked = true;
                            txtCleActivationRegroupement.Text = Methodes.GenerateRensatixActivationKeyBanner(clientEnCours.IdClient);
                        }
                        else if (regroupement.TypeDeDetaillant == Client.Regroupement.TypeDetaillant.acomba)
                        {
                            clientAcomba.Checked = true;
                            txtNumeroAcomba.Text = regroupement.NumeroAcomba;
                        }
                        if (!string.IsNullOrWhiteSpace(regroupement.UrlHandle)) txtUrlPerso.Text = regroupement.UrlHandle;
                        if (!string.IsNullOrWhiteSpace(regroupement.NomSurShopify)) txtNomMarchandEnLigne.Text = regroupement.NomSurShopify;
                    }
                }
                chkDesactiverSuivis.CheckedChanged -= chkDesactiverSuivis_CheckedChanged;
                chkDesactiverSuivis.Checked = clientEnCours.DesactiverSuivis;
                chkDesactiverSuivis.CheckedChanged += chkDesactiverSuivis_CheckedChanged;
                txtNumeroDos.Text = clientEnCours.NumeroDOS;
                // The ribbon group is touched only when the DevExpress components have been
                // created.
                if (devExpressComponentsInitialized) ribbonPageGroup1.Enabled = true;
                txtSearchRefTransac.Enabled = true;
                txtEmailFiltres.Enabled = true;
                txtDateModifSearch.Enabled = true;
                txtDateRappelSearch.Enabled = true;
                cmbTypeAct.Enabled = true;
                cmbStatutSearch.Enabled = true;
                dtpDateAffichage.Enabled = true;
                cmbCategorieSearch.Enabled = true;
                txtDateFactureTransac.Enabled = true;
                txtDateTransac.Enabled = true;
                txtFactureTransac.Enabled = true;
                txtLivreATransac.Enabled = true;
                txtReferenceTransac.Enabled = true;
                txtVendeurTransac.Enabled = true;
                nudDernierMois.Enabled = true;
                groupBox1.Enabled = true;
                txtTypeASE.Enabled = true;
                cmbStatutASE.Enabled = true;
                txtRepresentantASE.Enabled = true;
                txtRefASE.Enabled = true;
                txtNumeroASE.Enabled = true;
                txtFournisseurASE.Enabled = true;
                txtDescriptionASE.Enabled = true;
                txtDateSuiviASE.Enabled = true;
                txtDateOuvertureASE.Enabled = true;

                Cursor = Cursors.AppStarting;

                if (clientEnCours.IdVendeur.HasValue)
                {
                    Usager vendeurAssocie = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId((int)clientEnCours.IdVendeur, null, null);
                    if (vendeurAssocie != null)
                    {
                        txtVendeur.Text = vendeurAssocie.NoVendeur;
                        // Modified is set to true and the validating handler is called directly,
                        // so the vendor name is resolved the same way as if the user had typed the
                        // vendor number. The linked billing client below is loaded the same way.
                        txtVendeur.Modified = true;
                        txtVendeur_Validating(null, null);
                    }
                }

                if (clientEnCours.IdFacturerA.HasValue)
                {
                    Client facturerAssocie = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId((int)clientEnCours.IdFacturerA);
                    if (facturerAssocie != null)
                    {
                        txtFacturerA.Text = facturerAssocie.Numero;
                        txtFacturerA.Modified = true;
                        txtFacturerA_Validating(null, null);
                    }
                }

                if (Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    RemplirTblEntenteTransport();
                }

                if (Singleton.GetInstance.GetCrmActif)
                {
                    // The transactions tab is selected automatically only when the client has an
                    // activity tied to a transaction on the displayed date, afficherTabTransac is
                    // set, and the form is in the notes and follow-ups module.
                    if (Singleton.GetInstance.GetDatabase.GetCrm.GetActiviteExistAvecTransaction(clientEnCours.IdClient, dtpDateAffichage.Date) &&
                        afficherTabTransac && moduleEnCours == Module.notesEtSuivis)
                    {
                        customTabCtrl1.SelectedTab = tabTransactionsAct;
                    }
                    // Only the grid of the selected tab is filled, which avoids querying the other
                    // tabs for data that is not shown.
                    if (clientEnCours != null && customTabCtrl1.SelectedTab == tabRappels) RemplirTblRappels(true);
                    else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabAppelsService) RemplirTblAppelsService(true);
                    else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabTransactionsAct) RemplirTblTransac(true);
                    else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabTransactionEnCours) RemplirTblTransactionEnCours(true);
                    else if (clientEnCours != null && customTabCtrl1.SelectedTab == tabHistoriqueCourriels) RemplirTblCourriels(true);
                }
                RemplirTblTelephones();
                RemplirTblExemptions();
                if (!Singleton.GetInstance.GetCrmActif && clientEnCours != null && customTabCtrl1.SelectedTab == tabNotes) RemplirTblNotes();
                RemplirTblCategorieIndisponible();
                RemplirTblContacts(true);
                RemplirTblAdresseExpedition(true);
                // One connection is opened and shared by the two agreement grids and the referral
                // agreement read, and it is closed after the last of them.
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Connection.Open();
                    RemplirTblEntenteCategorie(con.MySqlCommande, true);
                    RemplirTblEntenteProduit(con.MySqlCommande, true);
                    Client.EntenteReferencement ententeRef = Singleton.GetInstance.GetDatabase2.GetClient.GetEntenteReferencement(con.MySqlCommande, clientEnCours.IdClient);
                    if (ententeRef != null)
                    {
                        dtpDateEntente.Date = ententeRef.DateDebut;
                        // DateTime.MinValue stands in for an agreement with no end date, and
                        // ResetText then shows the date box as empty.
                        dtpValideJusquau.Date = ententeRef.DateFin.HasValue ? ententeRef.DateFin.Value : DateTime.MinValue;
                        if (!ententeRef.DateFin.HasValue) dtpValideJusquau.txtDate.ResetText();
                        chkRistourneFacture.Checked = ententeRef.RistourneSurFacture;
                        // Percentages are stored as fractions and multiplied by 100 for display.
                        // For example, 0.025 becomes 2.5, and a value of zero or less leaves the
                        // box empty.
                        txtRistournePrct.Text = ententeRef.Ristourne > 0M ? Methodes.DecimalToString(ententeRef.Ristourne * 100) : string.Empty;
                        txtReferencementPrct.Text = ententeRef.Referencement > 0M ? Methodes.DecimalToString(ententeRef.Referencement * 100) : string.Empty;
                    }
                    con.MySqlCommande.Connection.Close();
                }
                Cursor = Cursors.Default;

                Parametre param = new Parametre();
                // Division billing joins the client's division ids with ", ", so divisions 3 and 7
                // give the edit value "3, 7".
                if (param.FacturationParDivision && cmbDivisions != null)
                {
                    List<Client.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(clientEnCours.IdClient);
                    string str_div = string.Empty;
                    lstDivisions.ForEach(d => {
                        if (string.IsNullOrWhiteSpace(str_div)) str_div = d.IdDivision.ToString();
                        else str_div = str_div + ", " + d.IdDivision.ToString();
                    });
                    cmbDivisions.SetEditValue(str_div);
                    // The user can edit divisions when they share at least one division with the
                    // client, or when the client has no divisions at all.
                    bool usagerAutoriseDiv = false;
                    List<Usager.Division> lstDivUsager = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                    foreach (Client.Division div_client in lstDivisions)
                    {
                        if (lstDivUsager.Exists(d => d.IdDivision == div_client.IdDivision)) { usagerAutoriseDiv = true; break; }
                    }
                    if (lstDivisions.Count == 0) usagerAutoriseDiv = true;
                    if (!usagerAutoriseDiv) cmbDivisions.Enabled = false;
                    else cmbDivisions.Enabled = true;
                }

                // After a complete load, nothing is pending, so saving is disabled until the next
                // edit.
                qitmEnregistrer.Enabled = false;
                isModify = false;
                Parametre.Configuration parametreConfig = new Parametre.Configuration();
                // These actions are enabled only when client file support is turned off in the
                // configuration.
                if (!parametreConfig.SupportFicheClient)
                {
                    qitmSupprimer.Enabled = true;
                    qitmChangerCode.Enabled = true;
                    qitmConsulterEtatDeCompte.Enabled = true;
                    qitmNouvelleTransaction.Enabled = true;
                }
            }
            else
            {
                // When the number is unknown and no online order is pending, the screen is cleared
                // but keeps the typed number so a new client can be created with it. With an
                // online order, the form is marked modified so its client can be saved.
                if (commandeEnLigne == null) ViderEcran(txtNumero.Text.Trim());
                else
                {
                    if (commandeEnLigne != null)
                    {
                        qitmEnregistrer.Enabled = true;
                        isModify = true;
                    }
                }
            }
            // The editors are enabled whether or not a client was found.
            EnableStateOfFields(true);
            txtNumero.Modified = false;
        }

        /// <summary>
        /// Clears the form after offering to save pending edits. A failed save leaves the form
        /// unchanged.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string msgAEnvoyer;
                if (Langue.IsAnglais())
                    msgAEnvoyer = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?",
                                                clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                else
                    msgAEnvoyer = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?",
                                                clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(msgAEnvoyer, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerClient(true)) return;
                }
            }
            ViderEcran(string.Empty);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Marking Return as handled stops the Enter key from being processed further by the
        /// address box.
        /// </summary>
        private void txtAdresse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) e.Handled = true;
        }

        /// <summary>
        /// Marks the record as modified and rebinds the province list to the selected country.
        /// </summary>
        private void cmbPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbPays.BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
            // The province source is cleared first, so no provinces remain when no country is
            // selected.
            cmbProvince.DataSource = null;
            if (cmbPays.SelectedIndex > -1)
            {
                List<Province> lstProvinces = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPays.SelectedValue));
                // The display names and the autocomplete names use the same language, so a
                // province typed in either form matches the list.
                cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
                cmbProvince.ValueMember = "IdProvince";
                cmbProvince.DataSource = lstProvinces;

                AutoCompleteStringCollection auto = new AutoCompleteStringCollection();
                auto.AddRange(Langue.IsAnglais() ? lstProvinces.Select(p => p.NomAn).ToArray() : lstProvinces.Select(p => p.NomFr).ToArray());
                cmbProvince.AutoCompleteCustomSource = auto;
            }
        }

        /// <summary>
        /// Supplies cell values for the phone grid on demand, taking them from lstTelephonesEnCours
        /// by row index. Rows outside that list get no value.
        /// </summary>
        private void dgvTelephones_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephonesEnCours != null && e.RowIndex < lstTelephonesEnCours.Count)
            {
                Client.Telephone telephone = lstTelephonesEnCours[e.RowIndex];

                switch (dgvTelephones.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvTelephones.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        foreach (var dbi in cell.Items)
                        {
                            // Each combo item is a DataRowView whose first column holds the type
                            // id. The value is set only when that id equals the phone's type, so
                            // an unmatched type leaves the cell empty.
                            if (Convert.ToInt32(((DataRowView)dbi).Row.ItemArray[0]) == (int)telephone.TypeTelephone)
                            {
                                e.Value = ((DataRowView)dbi).Row.ItemArray[0];
                                break;
                            }
                        }
                        break;

                    case "ColNumeroPhone":
                        e.Value = telephone.Numero;
                        break;

                    case "ColPostePhone":
                        e.Value = telephone.Poste;
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion ZONE EVENTS
    }
}
