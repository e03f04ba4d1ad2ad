/*
 * Finishes building the main window: it configures the CRM and Solvaria ribbon items, lays out a
 * transaction search panel docked at the top with its filters and legend labels, and makes the
 * form a maximized MDI container that previews key presses.
 */
namespace RENSATIX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.Eventing.Reader;
    using System.Runtime.Remoting.Channels;
    using System.Windows.Forms;
    using Dapper;
    using DevExpress.Drawing.Internal;
    using DevExpress.Pdf;
    using DevExpress.XtraCharts.Native;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.ViewInfo;
    using Google.Cloud.Storage.V1;
    using MailKit.Search;
    using MimeKit;
    using Newtonsoft.Json.Linq;
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;

    public partial class menu : QRibbonForm
    {   

    #region Code généré par le Concepteur Windows Form

    /// <summary>
    /// Handlers are wired by method name, so renaming a handler means updating it here too. The
    /// closing EndInit, ResumeLayout and PerformLayout calls apply the deferred layout for the
    /// ribbon pages, the panel and the group box.
    /// </summary>
    private void InitializeComponentPart4()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RENSATIX.menu));
            ((QGroupPartConfiguration)this.qitmRappelsCRM.Configuration).Direction = QPartDirection.Vertical;
            this.qitmRappelsCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRappelsCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRappelsCRM.Icon")));
            this.qitmRappelsCRM.Title = "Rappels";
            this.qitmRappelsCRM.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRappelsCRM_ItemActivated);
            ((QGroupPartConfiguration)this.qitmHoraire.Configuration).Direction = QPartDirection.Vertical;
            this.qitmHoraire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmHoraire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmHoraire.Icon")));
            this.qitmHoraire.Title = "Horaire";
            this.qitmHoraire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnHoraireWeb_ItemActivated);
            ((QGroupPartConfiguration)this.qitmTransactionEnCoursCRM.Configuration).Direction = QPartDirection.Vertical;
            this.qitmTransactionEnCoursCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTransactionEnCoursCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTransactionEnCoursCRM.Icon")));
            this.qitmTransactionEnCoursCRM.Title = "Transactions en cours";
            this.qitmTransactionEnCoursCRM.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTransactionEnCoursCRM_ItemActivated);
            ((QGroupPartConfiguration)this.qitmAppelsDeServiceCRM.Configuration).Direction = QPartDirection.Vertical;
            this.qitmAppelsDeServiceCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmAppelsDeServiceCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAppelsDeServiceCRM.Icon")));
            this.qitmAppelsDeServiceCRM.Title = "Liste des appels de service";
            this.qitmAppelsDeServiceCRM.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmAppelsDeService_ItemActivated);
            ((QGroupPartConfiguration)this.qitmMarketingCRM.Configuration).Direction = QPartDirection.Vertical;
            this.qitmMarketingCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmMarketingCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmMarketingCRM.Icon")));
            this.qitmMarketingCRM.Title = "Marketing";
            this.qRibbonSeparator34.Visible = false;
            ((QGroupPartConfiguration)this.qitmParamCrm.Configuration).Direction = QPartDirection.Vertical;
            this.qitmParamCrm.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmParamCrm.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParamCrm.Icon")));
            this.qitmParamCrm.Title = "Paramètres";
            this.qitmParamCrm.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonParamCrm_ItemActivated);
            ((QGroupPartConfiguration)this.qitmCtrlRensatixCRM.Configuration).Direction = QPartDirection.Vertical;
            this.qitmCtrlRensatixCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmCtrlRensatixCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCtrlRensatixCRM.Icon")));
            this.qitmCtrlRensatixCRM.Title = "Contrôle Rensatix";
            this.qitmCtrlRensatixCRM.Visible = false;
            this.qitmCtrlRensatixCRM.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmCtrlRensatixCRM_ItemActivated);
            this.qSolvaria.ButtonOrder = 3;
            this.qSolvaria.Items.Add(this.qUpdateInventaire);
            this.qSolvaria.Items.Add(this.qParamSolvaria);
            this.qSolvaria.Items.Add(this.qSynchronisationUpdates);
            this.qSolvaria.Items.Add(this.qRibbonSeparator7);
            this.qSolvaria.Items.Add(this.qitmParametrerNouveauProduit);
            this.qSolvaria.Items.Add(this.qitmPmtsShopifyRegroupement);
            this.qSolvaria.Items.Add(this.qitmProduitsMarchand);
            this.qSolvaria.Items.Add(this.qitmVisualiserImagesProduit);
            this.qSolvaria.Items.Add(this.qRibbonSeparator38);
            this.qSolvaria.Items.Add(this.qitmDashboardSolvaria);
            this.qSolvaria.Location = new System.Drawing.Point(2, 31);
            this.qSolvaria.Name = "qSolvaria";
            this.qSolvaria.PersistGuid = new System.Guid("2887c978-cfad-49b1-bfc5-07d6ad9365e8");
            this.qSolvaria.Size = new System.Drawing.Size(1272, 50);
            this.qSolvaria.Text = "Solvaria";
            ((QGroupPartConfiguration)this.qUpdateInventaire.Configuration).Direction = QPartDirection.Vertical;
            this.qUpdateInventaire.Configuration.DropDownSeparated = true;
            this.qUpdateInventaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qUpdateInventaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qUpdateInventaire.Icon")));
            this.qUpdateInventaire.Title = "Synchronisation des produits marchands";
            this.qUpdateInventaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qUpdateInventaire_ItemActivated);
            ((QGroupPartConfiguration)this.qParamSolvaria.Configuration).Direction = QPartDirection.Vertical;
            this.qParamSolvaria.Configuration.DropDownSeparated = true;
            this.qParamSolvaria.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qParamSolvaria.Title = "Paramètres";
            this.qParamSolvaria.Visible = false;
            this.qParamSolvaria.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qParamSolvaria_ItemActivated);
            ((QGroupPartConfiguration)this.qSynchronisationUpdates.Configuration).Direction = QPartDirection.Vertical;
            this.qSynchronisationUpdates.Configuration.DropDownSeparated = true;
            this.qSynchronisationUpdates.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qSynchronisationUpdates.Icon = ((System.Drawing.Icon)(resources.GetObject("qSynchronisationUpdates.Icon")));
            this.qSynchronisationUpdates.Title = "Synchronisation des mises à jours";
            this.qSynchronisationUpdates.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qSynchronisationUpdates_ItemActivated);
            ((QGroupPartConfiguration)this.qitmParametrerNouveauProduit.Configuration).Direction = QPartDirection.Vertical;
            this.qitmParametrerNouveauProduit.Configuration.DropDownSeparated = true;
            this.qitmParametrerNouveauProduit.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmParametrerNouveauProduit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParametrerNouveauProduit.Icon")));
            this.qitmParametrerNouveauProduit.Title = "Synchroniser la page \"Nouveautés\" de Shopify";
            this.qitmParametrerNouveauProduit.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmParametrerNouveauProduit_ItemActivated);
            ((QGroupPartConfiguration)this.qitmPmtsShopifyRegroupement.Configuration).Direction = QPartDirection.Vertical;
            this.qitmPmtsShopifyRegroupement.Configuration.DropDownSeparated = true;
            this.qitmPmtsShopifyRegroupement.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPmtsShopifyRegroupement.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPmtsShopifyRegroupement.Icon")));
            this.qitmPmtsShopifyRegroupement.Title = "Paiements Shopify";
            this.qitmPmtsShopifyRegroupement.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPmtsShopifyRegroupement_ItemActivated);
            ((QGroupPartConfiguration)this.qitmProduitsMarchand.Configuration).Direction = QPartDirection.Vertical;
            this.qitmProduitsMarchand.Configuration.DropDownSeparated = true;
            this.qitmProduitsMarchand.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmProduitsMarchand.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmProduitsMarchand.Icon")));
            this.qitmProduitsMarchand.Title = "Produits marchands en ligne";
            this.qitmProduitsMarchand.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmProduitsMarchand_ItemActivated);
            ((QGroupPartConfiguration)this.qitmVisualiserImagesProduit.Configuration).Direction = QPartDirection.Vertical;
            this.qitmVisualiserImagesProduit.Configuration.DropDownSeparated = true;
            this.qitmVisualiserImagesProduit.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmVisualiserImagesProduit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmVisualiserImagesProduit.Icon")));
            this.qitmVisualiserImagesProduit.Title = "Visualiser images produit";
            this.qitmVisualiserImagesProduit.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmVisualiserImagesProduit_ItemActivated);
            ((QGroupPartConfiguration)this.qitmDashboardSolvaria.Configuration).Direction = QPartDirection.Vertical;
            this.qitmDashboardSolvaria.Configuration.DropDownSeparated = true;
            this.qitmDashboardSolvaria.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmDashboardSolvaria.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDashboardSolvaria.Icon")));
            this.qitmDashboardSolvaria.Title = "Statistiques du regroupement";
            this.qitmDashboardSolvaria.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmDashboardSolvaria_ItemActivated);
            // 
            // pnlTransaction
            // 
            this.pnlTransaction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.pnlTransaction.Controls.Add(this.chkAfficherTous);
            this.pnlTransaction.Controls.Add(this.label1);
            this.pnlTransaction.Controls.Add(this.txtLivreA);
            this.pnlTransaction.Controls.Add(this.nudDernierMois);
            this.pnlTransaction.Controls.Add(this.lblDerniereRef);
            this.pnlTransaction.Controls.Add(this.lblAppelService);
            this.pnlTransaction.Controls.Add(this.lblEntierementPayee);
            this.pnlTransaction.Controls.Add(this.lblFactureTransfere);
            this.pnlTransaction.Controls.Add(this.qToolBar1);
            this.pnlTransaction.Controls.Add(this.btnQuitterTransacPanel);
            this.pnlTransaction.Controls.Add(this.lblDerniersMois);
            this.pnlTransaction.Controls.Add(this.qToolBar2);
            this.pnlTransaction.Controls.Add(this.lblNomClient);
            this.pnlTransaction.Controls.Add(this.txtNoRef);
            this.pnlTransaction.Controls.Add(this.lblReferenceTransactions);
            this.pnlTransaction.Controls.Add(this.btnRechercheClient);
            this.pnlTransaction.Controls.Add(this.lblAfficherLes);
            this.pnlTransaction.Controls.Add(this.txtNumeroClient);
            this.pnlTransaction.Controls.Add(this.lblNomVendeur);
            this.pnlTransaction.Controls.Add(this.txtVendeur);
            this.pnlTransaction.Controls.Add(this.btnRechercherVendeur);
            this.pnlTransaction.Controls.Add(this.lblVendeurTransactions);
            this.pnlTransaction.Controls.Add(this.lblCompteAchat);
            this.pnlTransaction.Controls.Add(this.groupBox1);
            this.pnlTransaction.Controls.Add(this.btnModifier);
            this.pnlTransaction.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTransaction.Location = new System.Drawing.Point(0, 113);
            this.pnlTransaction.Name = "pnlTransaction";
            this.pnlTransaction.Size = new System.Drawing.Size(1278, 108);
            this.pnlTransaction.TabIndex = 258;
            this.pnlTransaction.VisibleChanged += new System.EventHandler(this.pnlTransaction_VisibleChanged);
            // 
            // chkAfficherTous
            // 
            this.chkAfficherTous.AutoSize = true;
            this.chkAfficherTous.Location = new System.Drawing.Point(573, 63);
            this.chkAfficherTous.Name = "chkAfficherTous";
            this.chkAfficherTous.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAfficherTous.Size = new System.Drawing.Size(85, 17);
            this.chkAfficherTous.TabIndex = 270;
            this.chkAfficherTous.Text = "Afficher tous";
            this.chkAfficherTous.UseVisualStyleBackColor = true;
            this.chkAfficherTous.CheckedChanged += new System.EventHandler(this.chkAfficherTous_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(575, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 15);
            this.label1.TabIndex = 267;
            this.label1.Text = "Livré à / Comm. client";
            // 
            // txtLivreA
            // 
            this.txtLivreA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivreA.Location = new System.Drawing.Point(703, 84);
            this.txtLivreA.Name = "txtLivreA";
            this.txtLivreA.Size = new System.Drawing.Size(402, 20);
            this.txtLivreA.TabIndex = 4;
            this.txtLivreA.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // nudDernierMois
            // 
            this.nudDernierMois.Location = new System.Drawing.Point(646, 39);
            this.nudDernierMois.Name = "nudDernierMois";
            this.nudDernierMois.Size = new System.Drawing.Size(48, 20);
            this.nudDernierMois.TabIndex = 265;
            this.nudDernierMois.TabStop = false;
            this.nudDernierMois.ValueChanged += new System.EventHandler(this.nudDernierMois_ValueChanged);
            this.nudDernierMois.Validating += new System.ComponentModel.CancelEventHandler(this.nudDernierMois_Validating);
            // 
            // lblDerniereRef
            // 
            this.lblDerniereRef.AutoSize = true;
            this.lblDerniereRef.BackColor = System.Drawing.Color.Transparent;
            this.lblDerniereRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDerniereRef.Location = new System.Drawing.Point(1109, 15);
            this.lblDerniereRef.Name = "lblDerniereRef";
            this.lblDerniereRef.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDerniereRef.Size = new System.Drawing.Size(110, 15);
            this.lblDerniereRef.TabIndex = 264;
            this.lblDerniereRef.Text = "Dernière référence";
            // 
            // lblAppelService
            // 
            this.lblAppelService.AutoSize = true;
            this.lblAppelService.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblAppelService.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppelService.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblAppelService.Location = new System.Drawing.Point(1111, 85);
            this.lblAppelService.Name = "lblAppelService";
            this.lblAppelService.Size = new System.Drawing.Size(112, 15);
            this.lblAppelService.TabIndex = 262;
            this.lblAppelService.Text = "Appel de service";
            // 
            // lblEntierementPayee
            // 
            this.lblEntierementPayee.AutoSize = true;
            this.lblEntierementPayee.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblEntierementPayee.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEntierementPayee.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblEntierementPayee.Location = new System.Drawing.Point(1111, 63);
            this.lblEntierementPayee.Name = "lblEntierementPayee";
            this.lblEntierementPayee.Size = new System.Drawing.Size(127, 15);
            this.lblEntierementPayee.TabIndex = 261;
            this.lblEntierementPayee.Text = "Entièrement payée";
            // 
            // lblFactureTransfere
            // 
            this.lblFactureTransfere.AutoSize = true;
            this.lblFactureTransfere.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblFactureTransfere.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFactureTransfere.ForeColor = System.Drawing.Color.DarkRed;
            this.lblFactureTransfere.Location = new System.Drawing.Point(1111, 41);
            this.lblFactureTransfere.Name = "lblFactureTransfere";
            this.lblFactureTransfere.Size = new System.Drawing.Size(116, 15);
            this.lblFactureTransfere.TabIndex = 260;
            this.lblFactureTransfere.Text = "Facturé transféré";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(414, 7);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 336;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(317, 30);
            this.qToolBar1.TabIndex = 8;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.mnuNouvelleSoum,
            this.mnuNouveauBv,
            this.mnuNouevelleFacture});
            // 
            // mnuNouvelleSoum
            // 
            this.mnuNouvelleSoum.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuNouvelleSoum.Icon")));
            this.mnuNouvelleSoum.Title = RENSATIX.Strings.en_CA.Menu.Soumission;
            this.mnuNouvelleSoum.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuNouvelleSoum_MenuItemActivated);
            // 
            // mnuNouveauBv
            // 
            this.mnuNouveauBv.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuNouveauBv.Icon")));
            this.mnuNouveauBv.Title = RENSATIX.Strings.en_CA.Menu.BV;
            this.mnuNouveauBv.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuNouveauBv_MenuItemActivated);
            // 
            // mnuNouevelleFacture
            // 
            this.mnuNouevelleFacture.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuNouevelleFacture.Icon")));
            this.mnuNouevelleFacture.Title = RENSATIX.Strings.en_CA.Menu.Facture;
            this.mnuNouevelleFacture.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuNouevelleFacture_MenuItemActivated);
            // 
            // btnQuitterTransacPanel
            // 
            this.btnQuitterTransacPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuitterTransacPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuitterTransacPanel.FlatAppearance.BorderSize = 0;
            this.btnQuitterTransacPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuitterTransacPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuitterTransacPanel.Location = new System.Drawing.Point(1242, 7);
            this.btnQuitterTransacPanel.Name = "btnQuitterTransacPanel";
            this.btnQuitterTransacPanel.Size = new System.Drawing.Size(24, 24);
            this.btnQuitterTransacPanel.TabIndex = 259;
            this.btnQuitterTransacPanel.TabStop = false;
            this.btnQuitterTransacPanel.Text = "X";
            this.btnQuitterTransacPanel.UseVisualStyleBackColor = true;
            this.btnQuitterTransacPanel.Click += new System.EventHandler(this.btnQuitterTransacPanel_Click);
            // 
            // lblDerniersMois
            // 
            this.lblDerniersMois.AutoSize = true;
            this.lblDerniersMois.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDerniersMois.Location = new System.Drawing.Point(698, 40);
            this.lblDerniersMois.Name = "lblDerniersMois";
            this.lblDerniersMois.Size = new System.Drawing.Size(84, 15);
            this.lblDerniersMois.TabIndex = 258;
            this.lblDerniersMois.Text = "Derniers mois";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(733, 7);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(372, 30);
            this.qToolBar2.TabIndex = 9;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.mnuSelectionner,
            this.mnuReinitialiser,
            this.mnuAfficherTransactions});
            // 
            // mnuSelectionner
            // 
            this.mnuSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuSelectionner.Icon")));
            this.mnuSelectionner.Title = RENSATIX.Strings.en_CA.Menu.Selectionner;
            this.mnuSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuSelectionner_MenuItemActivated);
            // 
            // mnuReinitialiser
            // 
            this.mnuReinitialiser.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuReinitialiser.Icon")));
            this.mnuReinitialiser.Title = RENSATIX.Strings.en_CA.Menu.ViderEcran;
            this.mnuReinitialiser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuReinitialiser_MenuItemActivated);
            // 
            // mnuAfficherTransactions
            // 
            this.mnuAfficherTransactions.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuAfficherTransactions.Icon")));
            this.mnuAfficherTransactions.Title = RENSATIX.Strings.en_CA.Menu.AfficherTransac;
            this.mnuAfficherTransactions.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.mnuAfficherTransactions_MenuItemActivated);
            // 
            // lblNomClient
            this.lblNomClient.AutoEllipsis = true;
            this.lblNomClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomClient.Location = new System.Drawing.Point(155, 39);
            this.lblNomClient.MaximumSize = new System.Drawing.Size(429, 60);
            this.lblNomClient.Name = "lblNomClient";
            this.lblNomClient.Size = new System.Drawing.Size(415, 60);
            this.lblNomClient.TabIndex = 233;
            // 
            // txtNoRef
            // 
            this.txtNoRef.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoRef.Location = new System.Drawing.Point(11, 17);
            this.txtNoRef.MaxLength = 255;
            this.txtNoRef.Name = "txtNoRef";
            this.txtNoRef.Size = new System.Drawing.Size(105, 20);
            this.txtNoRef.TabIndex = 2;
            this.txtNoRef.Click += new System.EventHandler(this.txtNoRef_Click);
            this.txtNoRef.Validating += new System.ComponentModel.CancelEventHandler(this.txtNoRef_Validating);
            // 
            // lblReferenceTransactions
            // 
            this.lblReferenceTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReferenceTransactions.Location = new System.Drawing.Point(11, 3);
            this.lblReferenceTransactions.Name = "lblReferenceTransactions";
            this.lblReferenceTransactions.Size = new System.Drawing.Size(131, 17);
            this.lblReferenceTransactions.TabIndex = 256;
            this.lblReferenceTransactions.Text = "Référence/No. facture";
            // 
            // btnRechercheClient
            // 
            this.btnRechercheClient.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercheClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheClient.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheClient.Image")));
            this.btnRechercheClient.Location = new System.Drawing.Point(269, 17);
            this.btnRechercheClient.Name = "btnRechercheClient";
            this.btnRechercheClient.Size = new System.Drawing.Size(30, 20);
            this.btnRechercheClient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercheClient.TabIndex = 232;
            this.btnRechercheClient.TabStop = false;
            this.btnRechercheClient.Click += new System.EventHandler(this.btnRechercheClient_Click);
            // 
            // lblAfficherLes
            // 
            this.lblAfficherLes.AutoSize = true;
            this.lblAfficherLes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfficherLes.Location = new System.Drawing.Point(574, 40);
            this.lblAfficherLes.Name = "lblAfficherLes";
            this.lblAfficherLes.Size = new System.Drawing.Size(66, 15);
            this.lblAfficherLes.TabIndex = 254;
            this.lblAfficherLes.Text = "Afficher les";
            this.lblAfficherLes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtNumeroClient
            // 
            this.txtNumeroClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroClient.Location = new System.Drawing.Point(158, 17);
            this.txtNumeroClient.MaxLength = 255;
            this.txtNumeroClient.Name = "txtNumeroClient";
            this.txtNumeroClient.Size = new System.Drawing.Size(105, 20);
            this.txtNumeroClient.TabIndex = 1;
            this.txtNumeroClient.TextChanged += new System.EventHandler(this.txtNumeroClient_TextChanged);
            this.txtNumeroClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroClient_Validating);
            // 
            // lblNomVendeur
            // 
            this.lblNomVendeur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNomVendeur.AutoEllipsis = true;
            this.lblNomVendeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomVendeur.Location = new System.Drawing.Point(8, 80);
            this.lblNomVendeur.MaximumSize = new System.Drawing.Size(340, 12);
            this.lblNomVendeur.Name = "lblNomVendeur";
            this.lblNomVendeur.Size = new System.Drawing.Size(144, 12);
            this.lblNomVendeur.TabIndex = 249;
            this.lblNomVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(11, 58);
            this.txtVendeur.MaxLength = 255;
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(105, 20);
            this.txtVendeur.TabIndex = 3;
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherVendeur.Image")));
            this.btnRechercherVendeur.Location = new System.Drawing.Point(122, 58);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(30, 20);
            this.btnRechercherVendeur.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercherVendeur.TabIndex = 248;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // lblVendeurTransactions
            // 
            this.lblVendeurTransactions.AutoSize = true;
            this.lblVendeurTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendeurTransactions.Location = new System.Drawing.Point(12, 44);
            this.lblVendeurTransactions.Name = "lblVendeurTransactions";
            this.lblVendeurTransactions.Size = new System.Drawing.Size(53, 15);
            this.lblVendeurTransactions.TabIndex = 247;
            this.lblVendeurTransactions.Text = "Vendeur";
            // 
            // lblCompteAchat
            // 
            this.lblCompteAchat.AutoSize = true;
            this.lblCompteAchat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteAchat.Location = new System.Drawing.Point(158, 3);
            this.lblCompteAchat.Name = "lblCompteAchat";
            this.lblCompteAchat.Size = new System.Drawing.Size(38, 15);
            this.lblCompteAchat.TabIndex = 230;
            this.lblCompteAchat.Text = "Client";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radNonTransfere);
            this.groupBox1.Controls.Add(this.rbTous);
            this.groupBox1.Controls.Add(this.rbFacture);
            this.groupBox1.Controls.Add(this.rbBonVente);
            this.groupBox1.Controls.Add(this.rbSoumission);
            this.groupBox1.Location = new System.Drawing.Point(787, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 48);
            this.groupBox1.TabIndex = 236;
            // 
            // radNonTransfere
            // 
            this.radNonTransfere.AutoSize = true;
            this.radNonTransfere.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radNonTransfere.Location = new System.Drawing.Point(156, 26);
            this.radNonTransfere.Name = "radNonTransfere";
            this.radNonTransfere.Size = new System.Drawing.Size(160, 19);
            this.radNonTransfere.TabIndex = 9;
            this.radNonTransfere.Text = RENSATIX.Strings.en_CA.Menu.FactureNonTrans;
            this.radNonTransfere.UseVisualStyleBackColor = true;
            this.radNonTransfere.CheckedChanged += new System.EventHandler(this.radNonTransfere_CheckedChanged);
            // 
            // rbTous
            // 
            this.rbTous.AutoSize = true;
            this.rbTous.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTous.Location = new System.Drawing.Point(6, 25);
            this.rbTous.Name = "rbTous";
            this.rbTous.Size = new System.Drawing.Size(150, 19);
            this.rbTous.TabIndex = 8;
            this.rbTous.Text = RENSATIX.Strings.en_CA.Menu.TouteTransac;
            this.rbTous.UseVisualStyleBackColor = true;
            this.rbTous.CheckedChanged += new System.EventHandler(this.rbTous_CheckedChanged);
            // 
            // rbFacture
            // 
            this.rbFacture.AutoSize = true;
            this.rbFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFacture.Location = new System.Drawing.Point(208, 6);
            this.rbFacture.Name = "rbFacture";
            this.rbFacture.Size = new System.Drawing.Size(66, 19);
            this.rbFacture.TabIndex = 7;
            this.rbFacture.Text = RENSATIX.Strings.en_CA.Menu.Facture;
            this.rbFacture.UseVisualStyleBackColor = true;
            this.rbFacture.CheckedChanged += new System.EventHandler(this.rbFacture_CheckedChanged);
            // 
            // rbBonVente
            // 
            this.rbBonVente.AutoSize = true;
            this.rbBonVente.Checked = true;
            this.rbBonVente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBonVente.Location = new System.Drawing.Point(106, 5);
            this.rbBonVente.Name = "rbBonVente";
            this.rbBonVente.Size = new System.Drawing.Size(96, 19);
            this.rbBonVente.TabIndex = 6;
            this.rbBonVente.TabStop = true;
            this.rbBonVente.Text = "Bon de vente";
            this.rbBonVente.UseVisualStyleBackColor = true;
            this.rbBonVente.CheckedChanged += new System.EventHandler(this.rbBonVente_CheckedChanged);
            // 
            // rbSoumission
            // 
            this.rbSoumission.AutoSize = true;
            this.rbSoumission.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSoumission.Location = new System.Drawing.Point(6, 4);
            this.rbSoumission.Name = "rbSoumission";
            this.rbSoumission.Size = new System.Drawing.Size(90, 19);
            this.rbSoumission.TabIndex = 5;
            this.rbSoumission.Text = RENSATIX.Strings.en_CA.Menu.Soumission;
            this.rbSoumission.UseVisualStyleBackColor = true;
            this.rbSoumission.CheckedChanged += new System.EventHandler(this.rbSoumission_CheckedChanged);
            // 
            // btnModifier
            // 
            this.btnModifier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModifier.FlatAppearance.BorderSize = 0;
            this.btnModifier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModifier.Image = ((System.Drawing.Image)(resources.GetObject("btnModifier.Image")));
            this.btnModifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModifier.Location = new System.Drawing.Point(305, 7);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Size = new System.Drawing.Size(105, 30);
            this.btnModifier.TabIndex = 238;
            this.btnModifier.TabStop = false;
            this.btnModifier.Text = RENSATIX.Strings.en_CA.Menu.CreerModifier;
            this.btnModifier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // splashControl1
            // 
            this.splashControl1.AutoMode = false;
            this.splashControl1.HostForm = this;
            this.splashControl1.SplashImage = ((System.Drawing.Image)(resources.GetObject("splashControl1.SplashImage")));
            this.splashControl1.TimerInterval = 3000;
            this.splashControl1.SplashClosed += new System.EventHandler(this.splashControl1_SplashClosed);
            ((QGroupPartConfiguration)this.qRibbonItem6.Configuration).Direction = QPartDirection.Vertical;
            this.qRibbonItem6.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qRibbonItem6.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem6.Icon")));
            this.qRibbonItem6.Title = RENSATIX.Strings.en_CA.Menu.Transaction;
            // 
            // lblVendeurTrans
            // 
            this.lblVendeurTrans.AutoSize = true;
            this.lblVendeurTrans.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendeurTrans.Location = new System.Drawing.Point(12, 41);
            this.lblVendeurTrans.Name = "lblVendeurTrans";
            this.lblVendeurTrans.Size = new System.Drawing.Size(53, 15);
            this.lblVendeurTrans.TabIndex = 247;
            this.lblVendeurTrans.Text = "Vendeur";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 17);
            this.label3.TabIndex = 256;
            this.label3.Text = "Référence/No. facture";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Location = new System.Drawing.Point(1111, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 15);
            this.label6.TabIndex = 261;
            this.label6.Text = "Entièrement payée";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(582, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 254;
            this.label2.Text = "Afficher les";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // proBar
            // 
            this.proBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.proBar.Location = new System.Drawing.Point(879, 579);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(387, 18);
            this.proBar.TabIndex = 318;
            this.proBar.Visible = false;
            // 
            // lblImportationSolvaRia
            // 
            this.lblImportationSolvaRia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImportationSolvaRia.AutoSize = true;
            this.lblImportationSolvaRia.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.lblImportationSolvaRia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportationSolvaRia.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblImportationSolvaRia.Location = new System.Drawing.Point(722, 581);
            this.lblImportationSolvaRia.Name = "lblImportationSolvaRia";
            this.lblImportationSolvaRia.Size = new System.Drawing.Size(150, 16);
            this.lblImportationSolvaRia.TabIndex = 319;
            this.lblImportationSolvaRia.Text = "Importation Solvaria";
            this.lblImportationSolvaRia.Visible = false;
            // 
            // menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1278, 609);
            this.Controls.Add(this.lblImportationSolvaRia);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.pnlTransaction);
            this.Controls.Add(this.qMenu);
            this.Controls.Add(this.qcMenu);
            this.Controls.Add(this.qRibbonLaunchBarHostInv);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "menu";
            this.Text = "Rensatix 7.0";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.menu_Load);
            this.Shown += new System.EventHandler(this.menu_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.menu_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).EndInit();
            this.mnuApplication.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonLaunchBarHostInv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrComptabilite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrParametre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNotification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qMenu)).EndInit();
            this.qMenu.ResumeLayout(false);
            this.qMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnProduitATransferer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProduitACommander)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonFournisseur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonComptabilite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCRM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qSolvaria)).EndInit();
            this.pnlTransaction.ResumeLayout(false);
            this.pnlTransaction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherVendeur)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recherchefactureBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
}
}
