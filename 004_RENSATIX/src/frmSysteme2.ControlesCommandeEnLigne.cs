/*
 * Sets the layout, fonts and click handlers of the form's controls: links for new, modify and
 * delete actions, and an APIs tab with online store, SKU sync and follow-up email settings.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using System.Data.OleDb;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.IO.Pipes;
using System.Security.Principal;
using System.Net.Mail;
using System.ServiceProcess;

#pragma warning disable CA1416
#pragma warning disable CS3021
#pragma warning disable CS8509
namespace RENSATIX
{
    public partial class frmSysteme2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Each control field used here must already exist before this runs, since every line reads
        /// or sets a member of it.
        /// </summary>
        private void InitializeComponentPart11()
        {
            this.lblNouveauDemandeService.Click += new System.EventHandler(this.lblNouveauDemandeService_Click);
            // 
            // lblModifierDemandeService
            // 
            this.lblModifierDemandeService.AutoSize = true;
            this.lblModifierDemandeService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModifierDemandeService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifierDemandeService.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModifierDemandeService.Location = new System.Drawing.Point(264, 39);
            this.lblModifierDemandeService.Name = "lblModifierDemandeService";
            this.lblModifierDemandeService.Size = new System.Drawing.Size(50, 13);
            this.lblModifierDemandeService.TabIndex = 349;
            this.lblModifierDemandeService.Text = "(Modifier)";
            this.lblModifierDemandeService.Click += new System.EventHandler(this.lblModifierDemandeService_Click);
            //
            // lblSupprimerEntenteDePrixClient
            // 
            this.lblSupprimerEntenteDePrixClient.AutoSize = true;
            this.lblSupprimerEntenteDePrixClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSupprimerEntenteDePrixClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupprimerEntenteDePrixClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSupprimerEntenteDePrixClient.Location = new System.Drawing.Point(201, 87);
            this.lblSupprimerEntenteDePrixClient.Name = "lblSupprimerEntenteDePrixClient";
            this.lblSupprimerEntenteDePrixClient.Size = new System.Drawing.Size(60, 13);
            this.lblSupprimerEntenteDePrixClient.TabIndex = 346;
            this.lblSupprimerEntenteDePrixClient.Text = "(Supprimer)";
            this.lblSupprimerEntenteDePrixClient.Click += new System.EventHandler(this.lblSupprimerEntenteDePrixClient_Click);
            //
            // lblModifierEntenteDePrixClient
            // 
            this.lblModifierEntenteDePrixClient.AutoSize = true;
            this.lblModifierEntenteDePrixClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModifierEntenteDePrixClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifierEntenteDePrixClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModifierEntenteDePrixClient.Location = new System.Drawing.Point(267, 87);
            this.lblModifierEntenteDePrixClient.Name = "lblModifierEntenteDePrixClient";
            this.lblModifierEntenteDePrixClient.Size = new System.Drawing.Size(50, 13);
            this.lblModifierEntenteDePrixClient.TabIndex = 345;
            this.lblModifierEntenteDePrixClient.Text = "(Modifier)";
            this.lblModifierEntenteDePrixClient.Click += new System.EventHandler(this.lblModifierEntenteDePrixClient_Click);
            // 
            // lblNouveauEntentePrixClient
            // 
            this.lblNouveauEntentePrixClient.AutoSize = true;
            this.lblNouveauEntentePrixClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNouveauEntentePrixClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouveauEntentePrixClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNouveauEntentePrixClient.Location = new System.Drawing.Point(323, 87);
            this.lblNouveauEntentePrixClient.Name = "lblNouveauEntentePrixClient";
            this.lblNouveauEntentePrixClient.Size = new System.Drawing.Size(57, 13);
            this.lblNouveauEntentePrixClient.TabIndex = 344;
            this.lblNouveauEntentePrixClient.Text = "(Nouveau)";
            this.lblNouveauEntentePrixClient.Click += new System.EventHandler(this.lblNouveauEntentePrixClient_Click);
            //
            // lblEntentePrixCourrielPerso
            // 
            this.lblEntentePrixCourrielPerso.AutoSize = true;
            this.lblEntentePrixCourrielPerso.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEntentePrixCourrielPerso.Location = new System.Drawing.Point(31, 85);
            this.lblEntentePrixCourrielPerso.Name = "lblEntentePrixCourrielPerso";
            this.lblEntentePrixCourrielPerso.Size = new System.Drawing.Size(121, 15);
            this.lblEntentePrixCourrielPerso.TabIndex = 343;
            this.lblEntentePrixCourrielPerso.Text = "Entente de prix client";
            // 
            // lblCourrielPersoConfiguration
            // 
            this.lblCourrielPersoConfiguration.AutoSize = true;
            this.lblCourrielPersoConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCourrielPersoConfiguration.ForeColor = System.Drawing.Color.Red;
            this.lblCourrielPersoConfiguration.Location = new System.Drawing.Point(7, 13);
            this.lblCourrielPersoConfiguration.Name = "lblCourrielPersoConfiguration";
            this.lblCourrielPersoConfiguration.Size = new System.Drawing.Size(480, 15);
            this.lblCourrielPersoConfiguration.TabIndex = 338;
            this.lblCourrielPersoConfiguration.Text = "Les courriels personnalisés ci-dessous doivent être configurés par usager";
            // 
            // lblSupprimerAvisPaiementFourn
            // 
            this.lblSupprimerAvisPaiementFourn.AutoSize = true;
            this.lblSupprimerAvisPaiementFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSupprimerAvisPaiementFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupprimerAvisPaiementFourn.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSupprimerAvisPaiementFourn.Location = new System.Drawing.Point(201, 65);
            this.lblSupprimerAvisPaiementFourn.Name = "lblSupprimerAvisPaiementFourn";
            this.lblSupprimerAvisPaiementFourn.Size = new System.Drawing.Size(60, 13);
            this.lblSupprimerAvisPaiementFourn.TabIndex = 337;
            this.lblSupprimerAvisPaiementFourn.Text = "(Supprimer)";
            this.lblSupprimerAvisPaiementFourn.Click += new System.EventHandler(this.lblSupprimerAvisPaiementFourn_Click);
            // 
            // lblModifierAvisPaiementFourn
            // 
            this.lblModifierAvisPaiementFourn.AutoSize = true;
            this.lblModifierAvisPaiementFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModifierAvisPaiementFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifierAvisPaiementFourn.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModifierAvisPaiementFourn.Location = new System.Drawing.Point(267, 65);
            this.lblModifierAvisPaiementFourn.Name = "lblModifierAvisPaiementFourn";
            this.lblModifierAvisPaiementFourn.Size = new System.Drawing.Size(50, 13);
            this.lblModifierAvisPaiementFourn.TabIndex = 336;
            this.lblModifierAvisPaiementFourn.Text = "(Modifier)";
            this.lblModifierAvisPaiementFourn.Click += new System.EventHandler(this.lblModifierAvisPaiementFourn_Click);
            // 
            // lblNouvelAvisPaiementFourn
            // 
            this.lblNouvelAvisPaiementFourn.AutoSize = true;
            this.lblNouvelAvisPaiementFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNouvelAvisPaiementFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouvelAvisPaiementFourn.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNouvelAvisPaiementFourn.Location = new System.Drawing.Point(323, 65);
            this.lblNouvelAvisPaiementFourn.Name = "lblNouvelAvisPaiementFourn";
            this.lblNouvelAvisPaiementFourn.Size = new System.Drawing.Size(57, 13);
            this.lblNouvelAvisPaiementFourn.TabIndex = 335;
            this.lblNouvelAvisPaiementFourn.Text = "(Nouveau)";
            this.lblNouvelAvisPaiementFourn.Click += new System.EventHandler(this.lblNouvelAvisPaiementFourn_Click);
            // 
            // label156
            // 
            this.label156.AutoSize = true;
            this.label156.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label156.Location = new System.Drawing.Point(31, 63);
            this.label156.Name = "label156";
            this.label156.Size = new System.Drawing.Size(164, 15);
            this.label156.TabIndex = 334;
            this.label156.Text = "Avis de paiement fournisseur";
            // 
            // lblSupprimerEtatDeCompte
            // 
            this.lblSupprimerEtatDeCompte.AutoSize = true;
            this.lblSupprimerEtatDeCompte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSupprimerEtatDeCompte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupprimerEtatDeCompte.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSupprimerEtatDeCompte.Location = new System.Drawing.Point(201, 43);
            this.lblSupprimerEtatDeCompte.Name = "lblSupprimerEtatDeCompte";
            this.lblSupprimerEtatDeCompte.Size = new System.Drawing.Size(60, 13);
            this.lblSupprimerEtatDeCompte.TabIndex = 333;
            this.lblSupprimerEtatDeCompte.Text = "(Supprimer)";
            this.lblSupprimerEtatDeCompte.Click += new System.EventHandler(this.lblSupprimerEtatDeCompte_Click);
            // 
            // lblModifierEtatDeCompte
            // 
            this.lblModifierEtatDeCompte.AutoSize = true;
            this.lblModifierEtatDeCompte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModifierEtatDeCompte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifierEtatDeCompte.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModifierEtatDeCompte.Location = new System.Drawing.Point(267, 43);
            this.lblModifierEtatDeCompte.Name = "lblModifierEtatDeCompte";
            this.lblModifierEtatDeCompte.Size = new System.Drawing.Size(50, 13);
            this.lblModifierEtatDeCompte.TabIndex = 332;
            this.lblModifierEtatDeCompte.Text = "(Modifier)";
            this.lblModifierEtatDeCompte.Click += new System.EventHandler(this.lblModifierEtatDeCompte_Click);
            // 
            // lblNouvelleEtatDeCompteClient
            // 
            this.lblNouvelleEtatDeCompteClient.AutoSize = true;
            this.lblNouvelleEtatDeCompteClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNouvelleEtatDeCompteClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouvelleEtatDeCompteClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNouvelleEtatDeCompteClient.Location = new System.Drawing.Point(323, 43);
            this.lblNouvelleEtatDeCompteClient.Name = "lblNouvelleEtatDeCompteClient";
            this.lblNouvelleEtatDeCompteClient.Size = new System.Drawing.Size(57, 13);
            this.lblNouvelleEtatDeCompteClient.TabIndex = 331;
            this.lblNouvelleEtatDeCompteClient.Text = "(Nouveau)";
            this.lblNouvelleEtatDeCompteClient.Click += new System.EventHandler(this.lblNouvelleEtatDeCompteClient_Click);
            // 
            // label155
            // 
            this.label155.AutoSize = true;
            this.label155.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label155.Location = new System.Drawing.Point(31, 41);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(121, 15);
            this.label155.TabIndex = 330;
            this.label155.Text = "État de compte client";
            // 
            // tabAPIS
            // 
            this.tabAPIS.Controls.Add(this.customTabApis);
            this.tabAPIS.Image = null;
            this.tabAPIS.ImageSize = new System.Drawing.Size(16, 16);
            this.tabAPIS.Location = new System.Drawing.Point(0, 23);
            this.tabAPIS.Name = "tabAPIS";
            this.tabAPIS.ShowCloseButton = true;
            this.tabAPIS.Size = new System.Drawing.Size(1070, 497);
            this.tabAPIS.TabIndex = 10;
            this.tabAPIS.Text = "APIs";
            this.tabAPIS.ThemesEnabled = false;
            //
            // customTabApis
            // 
            this.customTabApis.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabApis.BeforeTouchSize = new System.Drawing.Size(1054, 469);
            this.customTabApis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabApis.BorderWidth = 3;
            this.customTabApis.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabApis.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabApis.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabApis.Controls.Add(this.tabCommandeEnLigne);
            this.customTabApis.Controls.Add(this.tabCommandeEnLigne2);
            this.customTabApis.Controls.Add(this.tabEasyPost);
            this.customTabApis.Controls.Add(this.tabConfigTPL);
            this.customTabApis.FocusOnTabClick = false;
            this.customTabApis.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabApis.Location = new System.Drawing.Point(8, 9);
            this.customTabApis.Name = "customTabApis";
            this.customTabApis.Size = new System.Drawing.Size(1054, 469);
            this.customTabApis.TabIndex = 318;
            this.customTabApis.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabApis.TabStop = false;
            this.customTabApis.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabApis.TextAlignment = System.Drawing.StringAlignment.Near;
            //
            // tabCommandeEnLigne
            // 
            this.tabCommandeEnLigne.Controls.Add(this.pnlSyncShopifySku);
            this.tabCommandeEnLigne.Controls.Add(this.chkExclureUniteVenteEtCharacteristique);
            this.tabCommandeEnLigne.Controls.Add(this.pnlBoutiqueEnLigne2);
            this.tabCommandeEnLigne.Controls.Add(this.pnlBoutiqueEnLigne1);
            this.tabCommandeEnLigne.Controls.Add(this.pnlCompteARecevoirEComm);
            this.tabCommandeEnLigne.Controls.Add(this.pnlCourrielECommRegroupement);
            this.tabCommandeEnLigne.Controls.Add(this.cmbEscompteEnLigne);
            this.tabCommandeEnLigne.Controls.Add(this.labelEscEnLigne);
            this.tabCommandeEnLigne.Controls.Add(this.lblVendeurDefautInfo);
            this.tabCommandeEnLigne.Controls.Add(this.label137);
            this.tabCommandeEnLigne.Controls.Add(this.cmbVendeurEnLigne);
            this.tabCommandeEnLigne.Controls.Add(this.label136);
            this.tabCommandeEnLigne.Controls.Add(this.cmbFraisLivraisonEnLigne);
            this.tabCommandeEnLigne.Controls.Add(this.label135);
            this.tabCommandeEnLigne.Controls.Add(this.cmbTypeVenteEnLigne);
            this.tabCommandeEnLigne.Controls.Add(this.label134);
            this.tabCommandeEnLigne.Controls.Add(this.cmbModePaiementEnLigne);
            this.tabCommandeEnLigne.Controls.Add(this.btnConfigurerZoneLivraisonRegroupement);
            this.tabCommandeEnLigne.Image = null;
            this.tabCommandeEnLigne.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCommandeEnLigne.Location = new System.Drawing.Point(0, 23);
            this.tabCommandeEnLigne.Name = "tabCommandeEnLigne";
            this.tabCommandeEnLigne.ShowCloseButton = true;
            this.tabCommandeEnLigne.Size = new System.Drawing.Size(1054, 446);
            this.tabCommandeEnLigne.TabIndex = 1;
            this.tabCommandeEnLigne.Text = "E-Commerce";
            this.tabCommandeEnLigne.ThemesEnabled = false;
            // 
            // pnlSyncShopifySku
            // 
            this.pnlSyncShopifySku.Controls.Add(this.btnHelpMsgCodeEtStock);
            this.pnlSyncShopifySku.Controls.Add(this.btnHelpMsgSyncSeulementStock);
            this.pnlSyncShopifySku.Controls.Add(this.label236);
            this.pnlSyncShopifySku.Controls.Add(this.chkSyncCodeEtStock);
            this.pnlSyncShopifySku.Controls.Add(this.chkSyncCodeProduitSeulement);
            this.pnlSyncShopifySku.Controls.Add(this.chkSyncNumeroStockSeulement);
            this.pnlSyncShopifySku.Location = new System.Drawing.Point(19, 247);
            this.pnlSyncShopifySku.Name = "pnlSyncShopifySku";
            this.pnlSyncShopifySku.Size = new System.Drawing.Size(495, 82);
            this.pnlSyncShopifySku.TabIndex = 373;
            // 
            // btnHelpMsgCodeEtStock
            // 
            this.btnHelpMsgCodeEtStock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpMsgCodeEtStock.FlatAppearance.BorderSize = 0;
            this.btnHelpMsgCodeEtStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpMsgCodeEtStock.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnHelpMsgCodeEtStock.Location = new System.Drawing.Point(3, 60);
            this.btnHelpMsgCodeEtStock.Name = "btnHelpMsgCodeEtStock";
            this.btnHelpMsgCodeEtStock.Size = new System.Drawing.Size(23, 23);
            this.btnHelpMsgCodeEtStock.TabIndex = 374;
            this.btnHelpMsgCodeEtStock.TabStop = false;
            this.btnHelpMsgCodeEtStock.Click += new System.EventHandler(this.btnHelpMsgCodeEtStock_Click);
            // 
            // btnHelpMsgSyncSeulementStock
            // 
            this.btnHelpMsgSyncSeulementStock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpMsgSyncSeulementStock.FlatAppearance.BorderSize = 0;
            this.btnHelpMsgSyncSeulementStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpMsgSyncSeulementStock.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnHelpMsgSyncSeulementStock.Location = new System.Drawing.Point(3, 40);
            this.btnHelpMsgSyncSeulementStock.Name = "btnHelpMsgSyncSeulementStock";
            this.btnHelpMsgSyncSeulementStock.Size = new System.Drawing.Size(23, 23);
            this.btnHelpMsgSyncSeulementStock.TabIndex = 373;
            this.btnHelpMsgSyncSeulementStock.TabStop = false;
            this.btnHelpMsgSyncSeulementStock.Click += new System.EventHandler(this.btnHelpMsgSyncSeulementStock_Click);
            // 
            // label236
            // 
            this.label236.AutoSize = true;
            this.label236.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label236.Location = new System.Drawing.Point(3, 5);
            this.label236.Name = "label236";
            this.label236.Size = new System.Drawing.Size(222, 15);
            this.label236.TabIndex = 369;
            this.label236.Text = "Synchronisation du \"SKU\" Shopify";
            // 
            // chkSyncCodeEtStock
            // 
            this.chkSyncCodeEtStock.AutoSize = true;
            this.chkSyncCodeEtStock.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSyncCodeEtStock.Location = new System.Drawing.Point(29, 63);
            this.chkSyncCodeEtStock.Name = "chkSyncCodeEtStock";
            this.chkSyncCodeEtStock.Size = new System.Drawing.Size(309, 19);
            this.chkSyncCodeEtStock.TabIndex = 372;
            this.chkSyncCodeEtStock.Text = "Synchroniser le code de produit et le numéro de stock";
            this.chkSyncCodeEtStock.UseVisualStyleBackColor = true;
            // 
            // chkSyncCodeProduitSeulement
            // 
            this.chkSyncCodeProduitSeulement.AutoSize = true;
            this.chkSyncCodeProduitSeulement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSyncCodeProduitSeulement.Location = new System.Drawing.Point(29, 23);
            this.chkSyncCodeProduitSeulement.Name = "chkSyncCodeProduitSeulement";
            this.chkSyncCodeProduitSeulement.Size = new System.Drawing.Size(250, 19);
            this.chkSyncCodeProduitSeulement.TabIndex = 370;
            this.chkSyncCodeProduitSeulement.Text = "Synchroniser seulement le code de produit";
            this.chkSyncCodeProduitSeulement.UseVisualStyleBackColor = true;
            // 
            // chkSyncNumeroStockSeulement
            // 
            this.chkSyncNumeroStockSeulement.AutoSize = true;
            this.chkSyncNumeroStockSeulement.Checked = true;
            this.chkSyncNumeroStockSeulement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSyncNumeroStockSeulement.Location = new System.Drawing.Point(29, 43);
            this.chkSyncNumeroStockSeulement.Name = "chkSyncNumeroStockSeulement";
            this.chkSyncNumeroStockSeulement.Size = new System.Drawing.Size(255, 19);
            this.chkSyncNumeroStockSeulement.TabIndex = 371;
            this.chkSyncNumeroStockSeulement.TabStop = true;
            this.chkSyncNumeroStockSeulement.Text = "Synchroniser seulement le numéro de stock";
            this.chkSyncNumeroStockSeulement.UseVisualStyleBackColor = true;
            // 
            // chkExclureUniteVenteEtCharacteristique
            // 
            this.chkExclureUniteVenteEtCharacteristique.AutoSize = true;
            this.chkExclureUniteVenteEtCharacteristique.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExclureUniteVenteEtCharacteristique.Location = new System.Drawing.Point(26, 216);
            this.chkExclureUniteVenteEtCharacteristique.Name = "chkExclureUniteVenteEtCharacteristique";
            this.chkExclureUniteVenteEtCharacteristique.Size = new System.Drawing.Size(504, 19);
            this.chkExclureUniteVenteEtCharacteristique.TabIndex = 368;
            this.chkExclureUniteVenteEtCharacteristique.TabStop = false;
            this.chkExclureUniteVenteEtCharacteristique.Text = "Exclure l\'unité de vente lors de la synchronisation de la description du produit " +
    "dans Shopify";
            this.chkExclureUniteVenteEtCharacteristique.UseVisualStyleBackColor = true;
            //
            // pnlBoutiqueEnLigne2
            // 
            this.pnlBoutiqueEnLigne2.Controls.Add(this.label221);
            this.pnlBoutiqueEnLigne2.Controls.Add(this.txtUrlBoutiqueEnLigne2);
            this.pnlBoutiqueEnLigne2.Controls.Add(this.txtAPIPassword2);
            this.pnlBoutiqueEnLigne2.Controls.Add(this.label223);
            this.pnlBoutiqueEnLigne2.Controls.Add(this.label222);
            this.pnlBoutiqueEnLigne2.Controls.Add(this.label219);
            this.pnlBoutiqueEnLigne2.Controls.Add(this.customPanel7);
            this.pnlBoutiqueEnLigne2.Location = new System.Drawing.Point(529, 138);
            this.pnlBoutiqueEnLigne2.Name = "pnlBoutiqueEnLigne2";
            this.pnlBoutiqueEnLigne2.Size = new System.Drawing.Size(522, 126);
            this.pnlBoutiqueEnLigne2.TabIndex = 367;
            this.pnlBoutiqueEnLigne2.Visible = false;
            // 
            // label221
            // 
            this.label221.AutoSize = true;
            this.label221.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label221.Location = new System.Drawing.Point(7, 11);
            this.label221.Name = "label221";
            this.label221.Size = new System.Drawing.Size(188, 15);
            this.label221.TabIndex = 328;
            this.label221.Text = "Deuxième boutique en ligne";
            // 
            // txtUrlBoutiqueEnLigne2
            // 
            this.txtUrlBoutiqueEnLigne2.Location = new System.Drawing.Point(199, 37);
            this.txtUrlBoutiqueEnLigne2.MaxLength = 500;
            this.txtUrlBoutiqueEnLigne2.Name = "txtUrlBoutiqueEnLigne2";
            this.txtUrlBoutiqueEnLigne2.Size = new System.Drawing.Size(320, 21);
            this.txtUrlBoutiqueEnLigne2.TabIndex = 323;
            this.txtUrlBoutiqueEnLigne2.TabStop = false;
            // 
            // txtAPIPassword2
            // 
            this.txtAPIPassword2.Location = new System.Drawing.Point(199, 66);
            this.txtAPIPassword2.MaxLength = 500;
            this.txtAPIPassword2.Name = "txtAPIPassword2";
            this.txtAPIPassword2.PasswordChar = '*';
            this.txtAPIPassword2.Size = new System.Drawing.Size(320, 21);
            this.txtAPIPassword2.TabIndex = 326;
            this.txtAPIPassword2.TabStop = false;
            // 
            // label223
            // 
            this.label223.AutoSize = true;
            this.label223.Location = new System.Drawing.Point(21, 40);
            this.label223.Name = "label223";
            this.label223.Size = new System.Drawing.Size(151, 15);
            this.label223.TabIndex = 322;
            this.label223.Text = "Url de la boutique en ligne";
            // 
            // label222
            // 
            this.label222.AutoSize = true;
            this.label222.Location = new System.Drawing.Point(21, 69);
            this.label222.Name = "label222";
            this.label222.Size = new System.Drawing.Size(125, 15);
            this.label222.TabIndex = 325;
            this.label222.Text = "Mot de passe de l\'API";
            // 
            // label219
            // 
            this.label219.AutoSize = true;
            this.label219.Location = new System.Drawing.Point(21, 98);
            this.label219.Name = "label219";
            this.label219.Size = new System.Drawing.Size(49, 15);
            this.label219.TabIndex = 329;
            this.label219.Text = "Langue";
            //
            // customPanel7
            // 
            this.customPanel7.Controls.Add(this.rdnBoutiqueLangueAnglais2);
            this.customPanel7.Controls.Add(this.rdnBoutiqueLaangueFrancais2);
            this.customPanel7.Controls.Add(this.rdnBoutiqueLangueBilingue2);
            this.customPanel7.Location = new System.Drawing.Point(199, 92);
            this.customPanel7.Name = "customPanel7";
            this.customPanel7.Size = new System.Drawing.Size(356, 26);
            this.customPanel7.TabIndex = 331;
            // 
            // rdnBoutiqueLangueAnglais2
            // 
            this.rdnBoutiqueLangueAnglais2.AutoSize = true;
            this.rdnBoutiqueLangueAnglais2.Location = new System.Drawing.Point(180, 4);
            this.rdnBoutiqueLangueAnglais2.Name = "rdnBoutiqueLangueAnglais2";
            this.rdnBoutiqueLangueAnglais2.Size = new System.Drawing.Size(65, 19);
            this.rdnBoutiqueLangueAnglais2.TabIndex = 2;
            this.rdnBoutiqueLangueAnglais2.Text = "Anglais";
            this.rdnBoutiqueLangueAnglais2.UseVisualStyleBackColor = true;
            // 
            // rdnBoutiqueLaangueFrancais2
            // 
            this.rdnBoutiqueLaangueFrancais2.AutoSize = true;
            this.rdnBoutiqueLaangueFrancais2.Location = new System.Drawing.Point(91, 4);
            this.rdnBoutiqueLaangueFrancais2.Name = "rdnBoutiqueLaangueFrancais2";
            this.rdnBoutiqueLaangueFrancais2.Size = new System.Drawing.Size(72, 19);
            this.rdnBoutiqueLaangueFrancais2.TabIndex = 1;
            this.rdnBoutiqueLaangueFrancais2.Text = "Français";
            this.rdnBoutiqueLaangueFrancais2.UseVisualStyleBackColor = true;
            // 
            // rdnBoutiqueLangueBilingue2
            // 
            this.rdnBoutiqueLangueBilingue2.AutoSize = true;
            this.rdnBoutiqueLangueBilingue2.Checked = true;
            this.rdnBoutiqueLangueBilingue2.Location = new System.Drawing.Point(3, 4);
            this.rdnBoutiqueLangueBilingue2.Name = "rdnBoutiqueLangueBilingue2";
            this.rdnBoutiqueLangueBilingue2.Size = new System.Drawing.Size(70, 19);
            this.rdnBoutiqueLangueBilingue2.TabIndex = 0;
            this.rdnBoutiqueLangueBilingue2.TabStop = true;
            this.rdnBoutiqueLangueBilingue2.Text = "Bilingue";
            this.rdnBoutiqueLangueBilingue2.UseVisualStyleBackColor = true;
            // 
            // pnlBoutiqueEnLigne1
            // 
            this.pnlBoutiqueEnLigne1.Controls.Add(this.label214);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.label183);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.txtUrlBoutiqueEnLigne);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.label205);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.txtAPIPassword);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.label179);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.label204);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.label215);
            this.pnlBoutiqueEnLigne1.Controls.Add(this.customPanel6);
            this.pnlBoutiqueEnLigne1.Location = new System.Drawing.Point(529, 6);
            this.pnlBoutiqueEnLigne1.Name = "pnlBoutiqueEnLigne1";
            this.pnlBoutiqueEnLigne1.Size = new System.Drawing.Size(522, 126);
            this.pnlBoutiqueEnLigne1.TabIndex = 366;
            // 
            // label214
            // 
            this.label214.AutoSize = true;
            this.label214.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label214.Location = new System.Drawing.Point(7, 9);
            this.label214.Name = "label214";
            this.label214.Size = new System.Drawing.Size(182, 15);
            this.label214.TabIndex = 318;
            this.label214.Text = "Première boutique en ligne";
            // 
            // label183
            // 
            this.label183.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label183.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label183.Location = new System.Drawing.Point(5, 39);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(20, 17);
            this.label183.TabIndex = 311;
            this.label183.Text = "*";
            // 
            // txtUrlBoutiqueEnLigne
            // 
            this.txtUrlBoutiqueEnLigne.Location = new System.Drawing.Point(199, 35);
            this.txtUrlBoutiqueEnLigne.MaxLength = 500;
            this.txtUrlBoutiqueEnLigne.Name = "txtUrlBoutiqueEnLigne";
            this.txtUrlBoutiqueEnLigne.Size = new System.Drawing.Size(320, 21);
            this.txtUrlBoutiqueEnLigne.TabIndex = 19;
            this.txtUrlBoutiqueEnLigne.TabStop = false;
            // 
            // label205
            // 
            this.label205.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label205.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label205.Location = new System.Drawing.Point(5, 68);
            this.label205.Name = "label205";
            this.label205.Size = new System.Drawing.Size(20, 17);
            this.label205.TabIndex = 317;
            this.label205.Text = "*";
            // 
            // txtAPIPassword
            // 
            this.txtAPIPassword.Location = new System.Drawing.Point(199, 64);
            this.txtAPIPassword.MaxLength = 500;
            this.txtAPIPassword.Name = "txtAPIPassword";
            this.txtAPIPassword.PasswordChar = '*';
            this.txtAPIPassword.Size = new System.Drawing.Size(320, 21);
            this.txtAPIPassword.TabIndex = 316;
            this.txtAPIPassword.TabStop = false;
            // 
            // label179
            // 
            this.label179.AutoSize = true;
            this.label179.Location = new System.Drawing.Point(21, 38);
            this.label179.Name = "label179";
            this.label179.Size = new System.Drawing.Size(151, 15);
            this.label179.TabIndex = 18;
            this.label179.Text = "Url de la boutique en ligne";
            // 
            // label204
            // 
            this.label204.AutoSize = true;
            this.label204.Location = new System.Drawing.Point(21, 67);
            this.label204.Name = "label204";
            this.label204.Size = new System.Drawing.Size(125, 15);
            this.label204.TabIndex = 315;
            this.label204.Text = "Mot de passe de l\'API";
            // 
            // label215
            // 
            this.label215.AutoSize = true;
            this.label215.Location = new System.Drawing.Point(21, 96);
            this.label215.Name = "label215";
            this.label215.Size = new System.Drawing.Size(49, 15);
            this.label215.TabIndex = 319;
            this.label215.Text = "Langue";
            // 
            // customPanel6
            // 
            this.customPanel6.Controls.Add(this.rdnBoutiqueLangueAnglais);
            this.customPanel6.Controls.Add(this.rdnBoutiqueLangueFrancais);
            this.customPanel6.Controls.Add(this.rdnBoutiqueLangueBilingue);
            this.customPanel6.Location = new System.Drawing.Point(199, 90);
            this.customPanel6.Name = "customPanel6";
            this.customPanel6.Size = new System.Drawing.Size(356, 26);
            this.customPanel6.TabIndex = 321;
            // 
            // rdnBoutiqueLangueAnglais
            // 
            this.rdnBoutiqueLangueAnglais.AutoSize = true;
            this.rdnBoutiqueLangueAnglais.Location = new System.Drawing.Point(180, 4);
            this.rdnBoutiqueLangueAnglais.Name = "rdnBoutiqueLangueAnglais";
            this.rdnBoutiqueLangueAnglais.Size = new System.Drawing.Size(65, 19);
            this.rdnBoutiqueLangueAnglais.TabIndex = 2;
            this.rdnBoutiqueLangueAnglais.Text = "Anglais";
            this.rdnBoutiqueLangueAnglais.UseVisualStyleBackColor = true;
            // 
            // rdnBoutiqueLangueFrancais
            // 
            this.rdnBoutiqueLangueFrancais.AutoSize = true;
            this.rdnBoutiqueLangueFrancais.Location = new System.Drawing.Point(91, 4);
            this.rdnBoutiqueLangueFrancais.Name = "rdnBoutiqueLangueFrancais";
            this.rdnBoutiqueLangueFrancais.Size = new System.Drawing.Size(72, 19);
            this.rdnBoutiqueLangueFrancais.TabIndex = 1;
            this.rdnBoutiqueLangueFrancais.Text = "Français";
            this.rdnBoutiqueLangueFrancais.UseVisualStyleBackColor = true;
            // 
            // rdnBoutiqueLangueBilingue
            // 
            this.rdnBoutiqueLangueBilingue.AutoSize = true;
            this.rdnBoutiqueLangueBilingue.Checked = true;
            this.rdnBoutiqueLangueBilingue.Location = new System.Drawing.Point(3, 4);
            this.rdnBoutiqueLangueBilingue.Name = "rdnBoutiqueLangueBilingue";
            this.rdnBoutiqueLangueBilingue.Size = new System.Drawing.Size(70, 19);
            this.rdnBoutiqueLangueBilingue.TabIndex = 0;
            this.rdnBoutiqueLangueBilingue.TabStop = true;
            this.rdnBoutiqueLangueBilingue.Text = "Bilingue";
            this.rdnBoutiqueLangueBilingue.UseVisualStyleBackColor = true;
            //
            // pnlCompteARecevoirEComm
            // 
            this.pnlCompteARecevoirEComm.Controls.Add(this.label224);
            this.pnlCompteARecevoirEComm.Controls.Add(this.label176);
            this.pnlCompteARecevoirEComm.Controls.Add(this.lblCompteARecevoirEComm);
            this.pnlCompteARecevoirEComm.Controls.Add(this.txtCompteARecevoirEComm);
            this.pnlCompteARecevoirEComm.Controls.Add(this.btnHelpCompteARecevoirEComm);
            this.pnlCompteARecevoirEComm.Controls.Add(this.btnRechercheCompteARecevoirEComm);
            this.pnlCompteARecevoirEComm.Location = new System.Drawing.Point(3, 322);
            this.pnlCompteARecevoirEComm.Name = "pnlCompteARecevoirEComm";
            this.pnlCompteARecevoirEComm.Size = new System.Drawing.Size(409, 61);
            this.pnlCompteARecevoirEComm.TabIndex = 365;
            this.pnlCompteARecevoirEComm.TabStop = true;
            this.pnlCompteARecevoirEComm.Visible = false;
            // 
            // label224
            // 
            this.label224.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label224.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label224.Location = new System.Drawing.Point(0, 12);
            this.label224.Name = "label224";
            this.label224.Size = new System.Drawing.Size(20, 17);
            this.label224.TabIndex = 324;
            this.label224.Text = "*";
            this.label224.Visible = false;
            // 
            // label176
            // 
            this.label176.AutoSize = true;
            this.label176.Location = new System.Drawing.Point(20, 11);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(142, 15);
            this.label176.TabIndex = 318;
            this.label176.Text = "Compte de GL à recevoir";
            // 
            // lblCompteARecevoirEComm
            // 
            this.lblCompteARecevoirEComm.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteARecevoirEComm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteARecevoirEComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteARecevoirEComm.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteARecevoirEComm.Location = new System.Drawing.Point(198, 33);
            this.lblCompteARecevoirEComm.Name = "lblCompteARecevoirEComm";
            this.lblCompteARecevoirEComm.Size = new System.Drawing.Size(200, 21);
            this.lblCompteARecevoirEComm.TabIndex = 323;
            this.lblCompteARecevoirEComm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCompteARecevoirEComm
            // 
            this.txtCompteARecevoirEComm.Location = new System.Drawing.Point(198, 8);
            this.txtCompteARecevoirEComm.Name = "txtCompteARecevoirEComm";
            this.txtCompteARecevoirEComm.Size = new System.Drawing.Size(142, 21);
            this.txtCompteARecevoirEComm.TabIndex = 15;
            this.txtCompteARecevoirEComm.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteARecevoirEComm_Validating);
            // 
            // btnHelpCompteARecevoirEComm
            // 
            this.btnHelpCompteARecevoirEComm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpCompteARecevoirEComm.FlatAppearance.BorderSize = 0;
            this.btnHelpCompteARecevoirEComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpCompteARecevoirEComm.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnHelpCompteARecevoirEComm.Location = new System.Drawing.Point(375, 7);
            this.btnHelpCompteARecevoirEComm.Name = "btnHelpCompteARecevoirEComm";
            this.btnHelpCompteARecevoirEComm.Size = new System.Drawing.Size(23, 23);
            this.btnHelpCompteARecevoirEComm.TabIndex = 322;
            this.btnHelpCompteARecevoirEComm.TabStop = false;
            this.btnHelpCompteARecevoirEComm.Click += new System.EventHandler(this.btnHelpCompteARecevoirEComm_Click);
            // 
            // btnRechercheCompteARecevoirEComm
            // 
            this.btnRechercheCompteARecevoirEComm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheCompteARecevoirEComm.FlatAppearance.BorderSize = 0;
            this.btnRechercheCompteARecevoirEComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheCompteARecevoirEComm.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheCompteARecevoirEComm.Location = new System.Drawing.Point(346, 7);
            this.btnRechercheCompteARecevoirEComm.Name = "btnRechercheCompteARecevoirEComm";
            this.btnRechercheCompteARecevoirEComm.Size = new System.Drawing.Size(23, 23);
            this.btnRechercheCompteARecevoirEComm.TabIndex = 321;
            this.btnRechercheCompteARecevoirEComm.TabStop = false;
            this.btnRechercheCompteARecevoirEComm.Click += new System.EventHandler(this.btnRechercheCompteARecevoirEComm_Click);
            //
            // pnlCourrielECommRegroupement
            // 
            this.pnlCourrielECommRegroupement.Controls.Add(this.lblMsgCourrielRegroupement);
            this.pnlCourrielECommRegroupement.Controls.Add(this.txtCourrielTest02);
            this.pnlCourrielECommRegroupement.Controls.Add(this.btnEnvoyerCourrielTest02);
            this.pnlCourrielECommRegroupement.Controls.Add(this.lblEnvoyerARegroupementTest);
            this.pnlCourrielECommRegroupement.Controls.Add(this.lblEnvoyerCourrielTestRegroupement);
            this.pnlCourrielECommRegroupement.Controls.Add(this.txtPasswordCourrielECommRegroupement);
            this.pnlCourrielECommRegroupement.Controls.Add(this.lblPasswordCourrielRegroupement);
            this.pnlCourrielECommRegroupement.Controls.Add(this.txtCourrielECommRegroupement);
            this.pnlCourrielECommRegroupement.Controls.Add(this.lblCourrielRegroupement);
            this.pnlCourrielECommRegroupement.Controls.Add(this.lblCourrielEnvoye02);
            this.pnlCourrielECommRegroupement.Location = new System.Drawing.Point(529, 281);
            this.pnlCourrielECommRegroupement.Name = "pnlCourrielECommRegroupement";
            this.pnlCourrielECommRegroupement.Size = new System.Drawing.Size(478, 145);
            this.pnlCourrielECommRegroupement.TabIndex = 353;
            this.pnlCourrielECommRegroupement.TabStop = true;
            this.pnlCourrielECommRegroupement.Visible = false;
            // 
            // lblMsgCourrielRegroupement
            // 
            this.lblMsgCourrielRegroupement.AutoSize = true;
            this.lblMsgCourrielRegroupement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgCourrielRegroupement.Location = new System.Drawing.Point(7, 0);
            this.lblMsgCourrielRegroupement.Name = "lblMsgCourrielRegroupement";
            this.lblMsgCourrielRegroupement.Size = new System.Drawing.Size(461, 15);
            this.lblMsgCourrielRegroupement.TabIndex = 0;
            this.lblMsgCourrielRegroupement.Text = "Courriel utilisé pour l\'envoi de notification automatique aux marchands";
            // 
            // txtCourrielTest02
            // 
            this.txtCourrielTest02.Location = new System.Drawing.Point(193, 106);
            this.txtCourrielTest02.Name = "txtCourrielTest02";
            this.txtCourrielTest02.Size = new System.Drawing.Size(201, 21);
            this.txtCourrielTest02.TabIndex = 18;
            this.txtCourrielTest02.TabStop = false;
            // 
            // btnEnvoyerCourrielTest02
            // 
            this.btnEnvoyerCourrielTest02.Image = null;
            this.btnEnvoyerCourrielTest02.Location = new System.Drawing.Point(399, 105);
            this.btnEnvoyerCourrielTest02.Name = "btnEnvoyerCourrielTest02";
            this.btnEnvoyerCourrielTest02.Size = new System.Drawing.Size(75, 23);
            this.btnEnvoyerCourrielTest02.TabIndex = 285;
            this.btnEnvoyerCourrielTest02.TabStop = false;
            this.btnEnvoyerCourrielTest02.Text = "Envoyer";
            this.btnEnvoyerCourrielTest02.Click += new System.EventHandler(this.btnEnvoyerCourrielTest02_Click);
            // 
            // lblEnvoyerARegroupementTest
            // 
            this.lblEnvoyerARegroupementTest.AutoSize = true;
            this.lblEnvoyerARegroupementTest.Location = new System.Drawing.Point(15, 109);
            this.lblEnvoyerARegroupementTest.Name = "lblEnvoyerARegroupementTest";
            this.lblEnvoyerARegroupementTest.Size = new System.Drawing.Size(60, 15);
            this.lblEnvoyerARegroupementTest.TabIndex = 283;
            this.lblEnvoyerARegroupementTest.Text = "Envoyer à";
            // 
            // lblEnvoyerCourrielTestRegroupement
            // 
            this.lblEnvoyerCourrielTestRegroupement.AutoSize = true;
            this.lblEnvoyerCourrielTestRegroupement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerCourrielTestRegroupement.Location = new System.Drawing.Point(7, 88);
            this.lblEnvoyerCourrielTestRegroupement.Name = "lblEnvoyerCourrielTestRegroupement";
            this.lblEnvoyerCourrielTestRegroupement.Size = new System.Drawing.Size(185, 15);
            this.lblEnvoyerCourrielTestRegroupement.TabIndex = 282;
            this.lblEnvoyerCourrielTestRegroupement.Text = "Envoyer un courriel « Test »";
            //
            // txtPasswordCourrielECommRegroupement
            // 
            this.txtPasswordCourrielECommRegroupement.Location = new System.Drawing.Point(193, 53);
            this.txtPasswordCourrielECommRegroupement.Name = "txtPasswordCourrielECommRegroupement";
            this.txtPasswordCourrielECommRegroupement.PasswordChar = '*';
            this.txtPasswordCourrielECommRegroupement.Size = new System.Drawing.Size(201, 21);
            this.txtPasswordCourrielECommRegroupement.TabIndex = 17;
            // 
            // lblPasswordCourrielRegroupement
            //
            this.lblPasswordCourrielRegroupement.AutoSize = true;
            this.lblPasswordCourrielRegroupement.Location = new System.Drawing.Point(15, 56);
            this.lblPasswordCourrielRegroupement.Name = "lblPasswordCourrielRegroupement";
            this.lblPasswordCourrielRegroupement.Size = new System.Drawing.Size(81, 15);
            this.lblPasswordCourrielRegroupement.TabIndex = 3;
            this.lblPasswordCourrielRegroupement.Text = "Mot de passe";
            //
            // txtCourrielECommRegroupement
            // 
            this.txtCourrielECommRegroupement.Location = new System.Drawing.Point(193, 27);
            this.txtCourrielECommRegroupement.Name = "txtCourrielECommRegroupement";
            this.txtCourrielECommRegroupement.Size = new System.Drawing.Size(201, 21);
            this.txtCourrielECommRegroupement.TabIndex = 16;
            // 
            // lblCourrielRegroupement
            // 
            this.lblCourrielRegroupement.AutoSize = true;
            this.lblCourrielRegroupement.Location = new System.Drawing.Point(15, 30);
            this.lblCourrielRegroupement.Name = "lblCourrielRegroupement";
            this.lblCourrielRegroupement.Size = new System.Drawing.Size(50, 15);
            this.lblCourrielRegroupement.TabIndex = 1;
            this.lblCourrielRegroupement.Text = "Courriel";
            //
            // lblCourrielEnvoye02
            // 
            this.lblCourrielEnvoye02.AutoSize = true;
            this.lblCourrielEnvoye02.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCourrielEnvoye02.ForeColor = System.Drawing.Color.Green;
            this.lblCourrielEnvoye02.Location = new System.Drawing.Point(193, 126);
            this.lblCourrielEnvoye02.Name = "lblCourrielEnvoye02";
            this.lblCourrielEnvoye02.Size = new System.Drawing.Size(195, 15);
            this.lblCourrielEnvoye02.TabIndex = 286;
            this.lblCourrielEnvoye02.Text = "Courriel envoyé avec succès !";
            this.lblCourrielEnvoye02.Visible = false;
            //
            // cmbEscompteEnLigne
            // 
            this.cmbEscompteEnLigne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEscompteEnLigne.FormattingEnabled = true;
            this.cmbEscompteEnLigne.Location = new System.Drawing.Point(201, 107);
            this.cmbEscompteEnLigne.Name = "cmbEscompteEnLigne";
            this.cmbEscompteEnLigne.Size = new System.Drawing.Size(200, 23);
            this.cmbEscompteEnLigne.TabIndex = 11;
            //
            // labelEscEnLigne
            // 
            this.labelEscEnLigne.AutoSize = true;
            this.labelEscEnLigne.Location = new System.Drawing.Point(23, 109);
            this.labelEscEnLigne.Name = "labelEscEnLigne";
            this.labelEscEnLigne.Size = new System.Drawing.Size(173, 15);
            this.labelEscEnLigne.TabIndex = 325;
            this.labelEscEnLigne.Text = "Code pour escompte sur vente";
            //
            // lblVendeurDefautInfo
            // 
            this.lblVendeurDefautInfo.AutoSize = true;
            this.lblVendeurDefautInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendeurDefautInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVendeurDefautInfo.Location = new System.Drawing.Point(23, 44);
            this.lblVendeurDefautInfo.Name = "lblVendeurDefautInfo";
            this.lblVendeurDefautInfo.Size = new System.Drawing.Size(452, 13);
            this.lblVendeurDefautInfo.TabIndex = 351;
            this.lblVendeurDefautInfo.Text = "* S\'il n\'y a aucun vendeur par défaut, le système prendra l\'usager traitant la co" +
    "mmande en ligne";
            //
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(23, 21);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(111, 15);
            this.label137.TabIndex = 8;
            this.label137.Text = "Vendeur par défaut";
            //
            // cmbVendeurEnLigne
            // 
            this.cmbVendeurEnLigne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVendeurEnLigne.FormattingEnabled = true;
            this.cmbVendeurEnLigne.Location = new System.Drawing.Point(201, 20);
            this.cmbVendeurEnLigne.Name = "cmbVendeurEnLigne";
            this.cmbVendeurEnLigne.Size = new System.Drawing.Size(200, 23);
            this.cmbVendeurEnLigne.TabIndex = 9;
            //
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(23, 79);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(155, 15);
            this.label136.TabIndex = 10;
            this.label136.Text = "Code pour frais de livraison";
            //
            // cmbFraisLivraisonEnLigne
            // 
            this.cmbFraisLivraisonEnLigne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFraisLivraisonEnLigne.FormattingEnabled = true;
            this.cmbFraisLivraisonEnLigne.Location = new System.Drawing.Point(201, 76);
            this.cmbFraisLivraisonEnLigne.Name = "cmbFraisLivraisonEnLigne";
            this.cmbFraisLivraisonEnLigne.Size = new System.Drawing.Size(200, 23);
            this.cmbFraisLivraisonEnLigne.TabIndex = 10;
            //
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(23, 141);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(140, 15);
            this.label135.TabIndex = 12;
            this.label135.Text = "Type de vente par défaut";
            //
            // cmbTypeVenteEnLigne
            // 
            this.cmbTypeVenteEnLigne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeVenteEnLigne.FormattingEnabled = true;
            this.cmbTypeVenteEnLigne.Location = new System.Drawing.Point(201, 138);
            this.cmbTypeVenteEnLigne.Name = "cmbTypeVenteEnLigne";
            this.cmbTypeVenteEnLigne.Size = new System.Drawing.Size(200, 23);
            this.cmbTypeVenteEnLigne.TabIndex = 12;
            //
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(23, 172);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(169, 15);
            this.label134.TabIndex = 14;
            this.label134.Text = "Mode de paiement par défaut";
            //
            // cmbModePaiementEnLigne
            // 
            this.cmbModePaiementEnLigne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiementEnLigne.FormattingEnabled = true;
            this.cmbModePaiementEnLigne.Location = new System.Drawing.Point(201, 169);
            this.cmbModePaiementEnLigne.Name = "cmbModePaiementEnLigne";
            this.cmbModePaiementEnLigne.Size = new System.Drawing.Size(200, 23);
            this.cmbModePaiementEnLigne.TabIndex = 13;
            //
            // btnConfigurerZoneLivraisonRegroupement
            // 
            this.btnConfigurerZoneLivraisonRegroupement.Image = null;
            this.btnConfigurerZoneLivraisonRegroupement.Location = new System.Drawing.Point(261, 384);
            this.btnConfigurerZoneLivraisonRegroupement.Name = "btnConfigurerZoneLivraisonRegroupement";
            this.btnConfigurerZoneLivraisonRegroupement.Size = new System.Drawing.Size(140, 38);
            this.btnConfigurerZoneLivraisonRegroupement.TabIndex = 364;
            this.btnConfigurerZoneLivraisonRegroupement.Text = "Configurer les zones de livraison";
            this.btnConfigurerZoneLivraisonRegroupement.Visible = false;
            this.btnConfigurerZoneLivraisonRegroupement.Click += new System.EventHandler(this.btnConfigurerZoneLivraisonRegroupement_Click);
            //
            // tabCommandeEnLigne2
            // 
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar8);
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar7);
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar6);
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar5);
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar4);
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar3);
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar2);
            this.tabCommandeEnLigne2.Controls.Add(this.lblEnvoyerPar1);
            this.tabCommandeEnLigne2.Controls.Add(this.label235);
            this.tabCommandeEnLigne2.Controls.Add(this.chkLocaleCourrielExpedie);
            this.tabCommandeEnLigne2.Controls.Add(this.chkExterneCourrielExpedie);
            this.tabCommandeEnLigne2.Controls.Add(this.lblLivraisonLocale);
            this.tabCommandeEnLigne2.Controls.Add(this.chkExterneCourrielRamasse);
            this.tabCommandeEnLigne2.Controls.Add(this.chkCueilletteCourrielCueillie);
            this.tabCommandeEnLigne2.Controls.Add(this.chkCueilletteCourrielPret);
            this.tabCommandeEnLigne2.Controls.Add(this.chkExterneCourrielLivre);
            this.tabCommandeEnLigne2.Controls.Add(this.chkLocaleCourrielPlanifie);
            this.tabCommandeEnLigne2.Controls.Add(this.chkLocaleCourrielLivre);
            this.tabCommandeEnLigne2.Controls.Add(this.lblCueillette);
            this.tabCommandeEnLigne2.Controls.Add(this.lblLivraisonExterne);
            this.tabCommandeEnLigne2.Controls.Add(this.chkGestionCourrielParBoutique);
            this.tabCommandeEnLigne2.Image = null;
            this.tabCommandeEnLigne2.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCommandeEnLigne2.Location = new System.Drawing.Point(0, 23);
            this.tabCommandeEnLigne2.Name = "tabCommandeEnLigne2";
            this.tabCommandeEnLigne2.ShowCloseButton = true;
            this.tabCommandeEnLigne2.Size = new System.Drawing.Size(1054, 446);
            this.tabCommandeEnLigne2.TabIndex = 3;
            this.tabCommandeEnLigne2.Text = "E-Commerce (suite ..)";
            this.tabCommandeEnLigne2.ThemesEnabled = false;
            // 
            // lblEnvoyerPar8
            // 
            this.lblEnvoyerPar8.AutoSize = true;
            this.lblEnvoyerPar8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar8.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar8.Location = new System.Drawing.Point(646, 194);
            this.lblEnvoyerPar8.Name = "lblEnvoyerPar8";
            this.lblEnvoyerPar8.Size = new System.Drawing.Size(109, 13);
            this.lblEnvoyerPar8.TabIndex = 377;
            this.lblEnvoyerPar8.Text = "Envoyé par Rensatix";
            //
            // lblEnvoyerPar7
            // 
            this.lblEnvoyerPar7.AutoSize = true;
            this.lblEnvoyerPar7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar7.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar7.Location = new System.Drawing.Point(646, 148);
            this.lblEnvoyerPar7.Name = "lblEnvoyerPar7";
            this.lblEnvoyerPar7.Size = new System.Drawing.Size(109, 13);
            this.lblEnvoyerPar7.TabIndex = 376;
            this.lblEnvoyerPar7.Text = "Envoyé par Rensatix";
            //
            // lblEnvoyerPar6
            // 
            this.lblEnvoyerPar6.AutoSize = true;
            this.lblEnvoyerPar6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar6.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar6.Location = new System.Drawing.Point(60, 423);
            this.lblEnvoyerPar6.Name = "lblEnvoyerPar6";
            this.lblEnvoyerPar6.Size = new System.Drawing.Size(109, 13);
            this.lblEnvoyerPar6.TabIndex = 375;
            this.lblEnvoyerPar6.Text = "Envoyé par Rensatix";
            //
            // lblEnvoyerPar5
            // 
            this.lblEnvoyerPar5.AutoSize = true;
            this.lblEnvoyerPar5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar5.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar5.Location = new System.Drawing.Point(60, 380);
            this.lblEnvoyerPar5.Name = "lblEnvoyerPar5";
            this.lblEnvoyerPar5.Size = new System.Drawing.Size(109, 13);
            this.lblEnvoyerPar5.TabIndex = 374;
            this.lblEnvoyerPar5.Text = "Envoyé par Rensatix";
            //
            // lblEnvoyerPar4
            // 
            this.lblEnvoyerPar4.AutoSize = true;
            this.lblEnvoyerPar4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar4.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar4.Location = new System.Drawing.Point(60, 332);
            this.lblEnvoyerPar4.Name = "lblEnvoyerPar4";
            this.lblEnvoyerPar4.Size = new System.Drawing.Size(99, 13);
            this.lblEnvoyerPar4.TabIndex = 373;
            this.lblEnvoyerPar4.Text = "Envoyé par Shopify";
            //
            // lblEnvoyerPar3
            // 
            this.lblEnvoyerPar3.AutoSize = true;
            this.lblEnvoyerPar3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar3.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar3.Location = new System.Drawing.Point(60, 232);
            this.lblEnvoyerPar3.Name = "lblEnvoyerPar3";
            this.lblEnvoyerPar3.Size = new System.Drawing.Size(109, 13);
            this.lblEnvoyerPar3.TabIndex = 372;
            this.lblEnvoyerPar3.Text = "Envoyé par Rensatix";
            //
            // lblEnvoyerPar2
            // 
            this.lblEnvoyerPar2.AutoSize = true;
            this.lblEnvoyerPar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar2.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar2.Location = new System.Drawing.Point(60, 194);
            this.lblEnvoyerPar2.Name = "lblEnvoyerPar2";
            this.lblEnvoyerPar2.Size = new System.Drawing.Size(109, 13);
            this.lblEnvoyerPar2.TabIndex = 371;
            this.lblEnvoyerPar2.Text = "Envoyé par Rensatix";
            //
            // lblEnvoyerPar1
            // 
            this.lblEnvoyerPar1.AutoSize = true;
            this.lblEnvoyerPar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerPar1.ForeColor = System.Drawing.Color.Red;
            this.lblEnvoyerPar1.Location = new System.Drawing.Point(60, 148);
            this.lblEnvoyerPar1.Name = "lblEnvoyerPar1";
            this.lblEnvoyerPar1.Size = new System.Drawing.Size(109, 13);
            this.lblEnvoyerPar1.TabIndex = 370;
            this.lblEnvoyerPar1.Text = "Envoyé par Rensatix";
            //
            // label235
            // 
            this.label235.AutoSize = true;
            this.label235.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label235.Location = new System.Drawing.Point(9, 11);
            this.label235.Name = "label235";
            this.label235.Size = new System.Drawing.Size(347, 15);
            this.label235.TabIndex = 369;
            this.label235.Text = "Envoie automatique des courriels de suivi aux clients";
            // 
            // chkLocaleCourrielExpedie
            // 
            this.chkLocaleCourrielExpedie.AutoSize = true;
            this.chkLocaleCourrielExpedie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLocaleCourrielExpedie.Location = new System.Drawing.Point(26, 172);
            this.chkLocaleCourrielExpedie.Name = "chkLocaleCourrielExpedie";
            this.chkLocaleCourrielExpedie.Size = new System.Drawing.Size(313, 19);
            this.chkLocaleCourrielExpedie.TabIndex = 358;
            this.chkLocaleCourrielExpedie.TabStop = false;
            this.chkLocaleCourrielExpedie.Text = "Envoyer un courriel lorsque la commande est expédiée";
            this.chkLocaleCourrielExpedie.UseVisualStyleBackColor = true;
            this.chkLocaleCourrielExpedie.CheckStateChanged += new System.EventHandler(this.chkLocaleCourrielExpedie_CheckStateChanged);
            // 
            // chkExterneCourrielExpedie
            // 
            this.chkExterneCourrielExpedie.AutoSize = true;
            this.chkExterneCourrielExpedie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExterneCourrielExpedie.Location = new System.Drawing.Point(36, 360);
            this.chkExterneCourrielExpedie.Name = "chkExterneCourrielExpedie";
            this.chkExterneCourrielExpedie.Size = new System.Drawing.Size(313, 19);
            this.chkExterneCourrielExpedie.TabIndex = 361;
            this.chkExterneCourrielExpedie.TabStop = false;
            this.chkExterneCourrielExpedie.Text = "Envoyer un courriel lorsque la commande est expédiée";
            this.chkExterneCourrielExpedie.UseVisualStyleBackColor = true;
            this.chkExterneCourrielExpedie.CheckedChanged += new System.EventHandler(this.chkExterneCourrielExpedie_CheckedChanged);
            // 
            // lblLivraisonLocale
            // 
            this.lblLivraisonLocale.AutoSize = true;
            this.lblLivraisonLocale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLivraisonLocale.Location = new System.Drawing.Point(9, 87);
            this.lblLivraisonLocale.Name = "lblLivraisonLocale";
            this.lblLivraisonLocale.Size = new System.Drawing.Size(179, 15);
            this.lblLivraisonLocale.TabIndex = 355;
            this.lblLivraisonLocale.Text = "Courriels - Livraison locale";
            // 
            // chkExterneCourrielRamasse
            // 
            this.chkExterneCourrielRamasse.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExterneCourrielRamasse.Location = new System.Drawing.Point(36, 293);
            this.chkExterneCourrielRamasse.Name = "chkExterneCourrielRamasse";
            this.chkExterneCourrielRamasse.Size = new System.Drawing.Size(358, 38);
            this.chkExterneCourrielRamasse.TabIndex = 365;
            this.chkExterneCourrielRamasse.TabStop = false;
            this.chkExterneCourrielRamasse.Text = "Envoyer un courriel lorsque la commande est ramassée par le transporteur (Par Sho" +
    "pify seulement - Shipping confirmation)";
            this.chkExterneCourrielRamasse.UseVisualStyleBackColor = true;
            this.chkExterneCourrielRamasse.CheckedChanged += new System.EventHandler(this.chkExterneCourrielRamasse_CheckedChanged);
            // 
            // chkCueilletteCourrielCueillie
            // 
            this.chkCueilletteCourrielCueillie.AutoSize = true;
            this.chkCueilletteCourrielCueillie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCueilletteCourrielCueillie.Location = new System.Drawing.Point(613, 172);
            this.chkCueilletteCourrielCueillie.Name = "chkCueilletteCourrielCueillie";
            this.chkCueilletteCourrielCueillie.Size = new System.Drawing.Size(316, 19);
            this.chkCueilletteCourrielCueillie.TabIndex = 364;
            this.chkCueilletteCourrielCueillie.TabStop = false;
            this.chkCueilletteCourrielCueillie.Text = "Envoyer un courriel lorsque la commande est ramassée";
            this.chkCueilletteCourrielCueillie.UseVisualStyleBackColor = true;
            this.chkCueilletteCourrielCueillie.CheckedChanged += new System.EventHandler(this.chkCueilletteCourrielCueillie_CheckedChanged);
            // 
            // chkCueilletteCourrielPret
            // 
            this.chkCueilletteCourrielPret.AutoSize = true;
        }
    }
}
