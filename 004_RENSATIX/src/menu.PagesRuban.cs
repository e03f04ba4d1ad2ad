/*
 * Sets up the ribbon menu's pages, buttons and items, with their icons, titles, visibility and
 * click handlers.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Form MDI principale de l'application. Elle contient la barre de menu
    /// </summary>
    public partial class menu : QRibbonForm
    {
        /// <summary>
        /// Icons load from resources keyed by control name, so renaming a control also requires
        /// renaming its resource key.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(menu));
            this.qbtnGestionDeProjets.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnGestionDeProjets.Icon")));
            this.qbtnGestionDeProjets.Title = "Gestion de projets";
            this.qbtnGestionDeProjets.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnProjet_ItemActivated);
            // 
            // qitmSoumissionMultiple
            // 
            this.qitmSoumissionMultiple.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmSoumissionMultiple.Configuration.IconConfiguration.IconSize = new global::System.Drawing.Size(24, 24);
            this.qitmSoumissionMultiple.Icon = ((global::System.Drawing.Icon)(resources.GetObject("qitmSoumissionMultiple.Icon")));
            this.qitmSoumissionMultiple.Title = "Soumission multiple";
            this.qitmSoumissionMultiple.ItemActivated += new global::Qios.DevSuite.Components.QCompositeEventHandler(this.qitmSoumissionMultiple_ItemActivated);
            // 
            // qbtnRecherche
            // 
            this.qbtnRecherche.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnRecherche.Configuration.IconConfiguration.IconSize = new global::System.Drawing.Size(24, 24);
            this.qbtnRecherche.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnRecherche.Icon")));
            this.qbtnRecherche.Title = RENSATIX.Strings.en_CA.Menu.ConsultationInv;
            this.qbtnRecherche.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnRecherche_ItemActivated);
            // 
            // qitmInstallation
            // 
            this.qitmInstallation.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmInstallation.Configuration.IconConfiguration.IconSize = new global::System.Drawing.Size(24, 24);
            this.qitmInstallation.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmInstallation.Icon")));
            this.qitmInstallation.Title = "Prix des installations";
            this.qitmInstallation.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmInstallation_ItemActivated);
            // 
            // qbtnSolde
            // 
            this.qbtnSolde.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnSolde.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnSolde.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnSolde.Icon")));
            this.qbtnSolde.Title = "Solde";
            this.qbtnSolde.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnSolde_ItemActivated);
            // 
            // qbtnFicheDeClient
            // 
            this.qbtnFicheDeClient.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnFicheDeClient.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnFicheDeClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnFicheDeClient.Icon")));
            this.qbtnFicheDeClient.Title = "Clients";
            this.qbtnFicheDeClient.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnFicheClient_ItemActivated);
            // 
            // btnNotification
            // 
            this.btnNotification.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNotification.Image = global::RENSATIX.Properties.Resources.Notif0;
            this.btnNotification.Location = new System.Drawing.Point(817, 0);
            this.btnNotification.Name = "btnNotification";
            this.btnNotification.Size = new System.Drawing.Size(33, 28);
            this.btnNotification.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnNotification.TabIndex = 24;
            this.btnNotification.TabStop = false;
            this.btnNotification.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // qMenu
            // 
            this.qMenu.ActiveTabPage = this.qrClient;
            this.qMenu.Controls.Add(this.btnSupport);
            this.qMenu.Controls.Add(this.btnProduitATransferer);
            this.qMenu.Controls.Add(this.btnProduitACommander);
            this.qMenu.Controls.Add(this.lblVersionDemo);
            this.qMenu.Controls.Add(this.btnNotification);
            this.qMenu.Controls.Add(this.qrClient);
            this.qMenu.Controls.Add(this.qrParametre);
            this.qMenu.Controls.Add(this.qrInventaire);
            this.qMenu.Controls.Add(this.qrComptabilite);
            this.qMenu.Controls.Add(this.qRibbonPage1);
            this.qMenu.Controls.Add(this.qRibbonClient);
            this.qMenu.Controls.Add(this.qRibbonFournisseur);
            this.qMenu.Controls.Add(this.qRibbonComptabilite);
            this.qMenu.Controls.Add(this.qRibbonCRM);
            this.qMenu.Controls.Add(this.qSolvaria);
            this.qMenu.Cursor = System.Windows.Forms.Cursors.Default;
            this.qMenu.DefaultPageConfiguration.ScrollConfiguration.ScrollHorizontal = Qios.DevSuite.Components.QCompositeScrollVisibility.Never;
            this.qMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.qMenu.Form = this;
            this.qMenu.Location = new System.Drawing.Point(0, 28);
            this.qMenu.Name = "qMenu";
            this.qMenu.PersistGuid = new System.Guid("8597e2de-168a-41ee-a762-e50ea467c9e3");
            this.qMenu.Size = new System.Drawing.Size(1278, 85);
            this.qMenu.TabIndex = 13;
            this.qMenu.TabStop = false;
            this.qMenu.TabStripConfiguration.HelpButtonVisible = false;
            this.qMenu.Text = "Menu";
            this.qMenu.ActivePageChanged += new Qios.DevSuite.Components.QTabPageChangeEventHandler(this.qMenu_ActivePageChanged);
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupport.FlatAppearance.BorderSize = 0;
            this.btnSupport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupport.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.btnSupport.ForeColor = System.Drawing.SystemColors.Info;
            this.btnSupport.Image = ((System.Drawing.Image)(resources.GetObject("btnSupport.Image")));
            this.btnSupport.Location = new System.Drawing.Point(1110, 2);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(95, 26);
            this.btnSupport.TabIndex = 69;
            this.btnSupport.Text = "Support";
            this.btnSupport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSupport.UseVisualStyleBackColor = true;
            this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // btnProduitATransferer
            // 
            this.btnProduitATransferer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProduitATransferer.Image = ((System.Drawing.Image)(resources.GetObject("btnProduitATransferer.Image")));
            this.btnProduitATransferer.Location = new System.Drawing.Point(921, 2);
            this.btnProduitATransferer.Name = "btnProduitATransferer";
            this.btnProduitATransferer.Size = new System.Drawing.Size(33, 28);
            this.btnProduitATransferer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnProduitATransferer.TabIndex = 58;
            this.btnProduitATransferer.TabStop = false;
            this.btnProduitATransferer.Visible = false;
            this.btnProduitATransferer.Click += new System.EventHandler(this.btnProduitATransferer_Click);
            // 
            // btnProduitACommander
            // 
            this.btnProduitACommander.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProduitACommander.Image = ((System.Drawing.Image)(resources.GetObject("btnProduitACommander.Image")));
            this.btnProduitACommander.Location = new System.Drawing.Point(870, 2);
            this.btnProduitACommander.Name = "btnProduitACommander";
            this.btnProduitACommander.Size = new System.Drawing.Size(33, 28);
            this.btnProduitACommander.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnProduitACommander.TabIndex = 50;
            this.btnProduitACommander.TabStop = false;
            this.btnProduitACommander.Visible = false;
            this.btnProduitACommander.Click += new System.EventHandler(this.btnProduitACommander_Click);
            // 
            // lblVersionDemo
            // 
            this.lblVersionDemo.AutoSize = true;
            this.lblVersionDemo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionDemo.ForeColor = System.Drawing.Color.Red;
            this.lblVersionDemo.Location = new System.Drawing.Point(973, 7);
            this.lblVersionDemo.Name = "lblVersionDemo";
            this.lblVersionDemo.Size = new System.Drawing.Size(200, 17);
            this.lblVersionDemo.TabIndex = 42;
            this.lblVersionDemo.Tag = "VersionDemonstration";
            this.lblVersionDemo.Text = "VERSION DE DÉMONSTRATION";
            // 
            // qRibbonPage1
            // 
            this.qRibbonPage1.ButtonOrder = 4;
            this.qRibbonPage1.Items.Add(this.qitmLivraisonNonSorti);
            this.qRibbonPage1.Items.Add(this.qitmRetourMarchandise);
            this.qRibbonPage1.Items.Add(this.qitmListeTransferts);
            this.qRibbonPage1.Items.Add(this.qitmBlRegroupe);
            this.qRibbonPage1.Items.Add(this.qbtnReception2);
            this.qRibbonPage1.Items.Add(this.qRibbonSeparator23);
            this.qRibbonPage1.Items.Add(this.qitmConsultationEntrepot);
            this.qRibbonPage1.Items.Add(this.qitmInventaire);
            this.qRibbonPage1.Items.Add(this.qRibbonSeparator24);
            this.qRibbonPage1.Items.Add(this.qitmGestionAgenda);
            this.qRibbonPage1.Items.Add(this.qitmHoraireJourEntrepot);
            this.qRibbonPage1.Items.Add(this.qRibbonSeparator36);
            this.qRibbonPage1.Location = new System.Drawing.Point(2, 31);
            this.qRibbonPage1.Name = "qRibbonPage1";
            this.qRibbonPage1.PersistGuid = new System.Guid("3b631fa0-0469-4005-af59-1d6c017b853e");
            this.qRibbonPage1.Size = new System.Drawing.Size(1272, 50);
            this.qRibbonPage1.Text = "Gestion de l\'entrepôt";
            // 
            // qitmLivraisonNonSorti
            // 
            this.qitmLivraisonNonSorti.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmLivraisonNonSorti.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmLivraisonNonSorti.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmLivraisonNonSorti.Icon")));
            this.qitmLivraisonNonSorti.Title = "Tableau de bord des livraisons";
            this.qitmLivraisonNonSorti.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmLivraisonNonSorti_ItemActivated);
            // 
            // qitmRetourMarchandise
            // 
            this.qitmRetourMarchandise.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmRetourMarchandise.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRetourMarchandise.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRetourMarchandise.Icon")));
            this.qitmRetourMarchandise.Title = "Retour de marchandise à l'entrepôt";
            this.qitmRetourMarchandise.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRetourMarchandise_ItemActivated);
            // 
            // qitmListeTransferts
            // 
            this.qitmListeTransferts.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmListeTransferts.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmListeTransferts.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmListeTransferts.Icon")));
            this.qitmListeTransferts.Title = "Tableau de bord des transferts";  // Tableau de bord des transferts
            this.qitmListeTransferts.Visible = false;
            this.qitmListeTransferts.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmListeTransferts_ItemActivated);
            // 
            // qitmBlRegroupe
            // 
            this.qitmBlRegroupe.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmBlRegroupe.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmBlRegroupe.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmBlRegroupe.Icon")));
            this.qitmBlRegroupe.Title = "B.L. sommaire";
            this.qitmBlRegroupe.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmBlRegroupe_ItemActivated);
            // 
            // qbtnReception2
            // 
            this.qbtnReception2.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnReception2.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnReception2.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnReception2.Icon")));
            this.qbtnReception2.Title = RENSATIX.Strings.en_CA.Menu.Reception; ;
            this.qbtnReception2.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnReception2_ItemActivated);
            // 
            // qitmConsultationEntrepot
            // 
            this.qitmConsultationEntrepot.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qitmConsultationEntrepot.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmConsultationEntrepot.Configuration.DropDownSeparated = true;
            this.qitmConsultationEntrepot.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmConsultationEntrepot.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConsultationEntrepot.Icon")));
            this.qitmConsultationEntrepot.Title = RENSATIX.Strings.en_CA.Menu.Consultation;
            this.qitmConsultationEntrepot.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmConsultationEntrepot_ItemActivated);
            // 
            // qitmInventaire
            // 
            this.qitmInventaire.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmInventaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmInventaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmInventaire.Icon")));
            this.qitmInventaire.Title = "Changement des localisations";
            this.qitmInventaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmInventaire_ItemActivated);
            // 
            // qitmGestionAgenda
            // 
            this.qitmGestionAgenda.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmGestionAgenda.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmGestionAgenda.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGestionAgenda.Icon")));
            this.qitmGestionAgenda.Title = "Gestion de l\'agenda";
            this.qitmGestionAgenda.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmGestionAgenda_ItemActivated);
            // 
            // qitmHoraireJourEntrepot
            // 
            this.qitmHoraireJourEntrepot.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmHoraireJourEntrepot.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmHoraireJourEntrepot.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmHoraireJourEntrepot.Icon")));
            this.qitmHoraireJourEntrepot.Title = "Horaire";
            this.qitmHoraireJourEntrepot.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnHoraireWeb_ItemActivated);
            // 
            // qRibbonClient
            // 
            this.qRibbonClient.ButtonOrder = 5;
            this.qRibbonClient.Items.Add(this.qbtnFicheDeClient);
            this.qRibbonClient.Items.Add(this.qitmCtrlClient);
            this.qRibbonClient.Items.Add(this.qbtnSolde);
            this.qRibbonClient.Items.Add(this.qbtnAppelDeService);
            this.qRibbonClient.Items.Add(this.qRibbonSeparator2);
            this.qRibbonClient.Items.Add(this.qitmFacturationMultiTransaction);
            this.qRibbonClient.Items.Add(this.qitmInscriptionsClients);
            this.qRibbonClient.Items.Add(this.qitmPaiementsClients);
            this.qRibbonClient.Items.Add(this.qitmEcartDeCaisse);
            this.qRibbonClient.Items.Add(this.qitmFacturerRetenue);
            this.qRibbonClient.Items.Add(this.qitmBalanceCaisse);
            this.qRibbonClient.Items.Add(this.qRibbonSeparator1);
            this.qRibbonClient.Items.Add(this.qitmRapportsClients);
            this.qRibbonClient.Items.Add(this.qitmRapportVente);
            this.qRibbonClient.Items.Add(this.qRibbonSeparator28);
            this.qRibbonClient.Items.Add(this.qitmTransfertClientAuGL);
            this.qRibbonClient.Items.Add(this.qRibbonSeparator6);
            this.qRibbonClient.Items.Add(this.qitmFacturationEDI);
            this.qRibbonClient.Location = new System.Drawing.Point(2, 31);
            this.qRibbonClient.Name = "qRibbonClient";
            this.qRibbonClient.PersistGuid = new System.Guid("2ee53fc4-983c-4175-a27f-be431f630161");
            this.qRibbonClient.Size = new System.Drawing.Size(1272, 50);
            this.qRibbonClient.Text = "Clients";
            // 
            // qitmCtrlClient
            // 
            this.qitmCtrlClient.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmCtrlClient.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmCtrlClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCtrlClient.Icon")));
            this.qitmCtrlClient.Title = "Contrôle Rensatix";
            this.qitmCtrlClient.Visible = false;
            this.qitmCtrlClient.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmCtrlClient_ItemActivated);
            // 
            // qbtnAppelDeService
            // 
            this.qbtnAppelDeService.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qbtnAppelDeService.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnAppelDeService.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnAppelDeService.Icon")));
            this.qbtnAppelDeService.Title = RENSATIX.Strings.en_CA.Menu.AppelService;
            this.qbtnAppelDeService.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnAppelService_ItemActivated);
            // 
            // qitmFacturationMultiTransaction
            // 
            this.qitmFacturationMultiTransaction.Visible = false;
            this.qitmFacturationMultiTransaction.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmFacturationMultiTransaction.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmFacturationMultiTransaction.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFacturationMultiTransaction.Icon")));
            this.qitmFacturationMultiTransaction.Title = "Facturation multi-transaction";
            this.qitmFacturationMultiTransaction.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFacturationMultiTransaction_ItemActivated);
            // 
            // qitmInscriptionsClients
            // 
            this.qitmInscriptionsClients.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmInscriptionsClients.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmInscriptionsClients.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmInscriptionsClients.Icon")));
            this.qitmInscriptionsClients.Title = "Inscriptions";
            this.qitmInscriptionsClients.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmInscriptionsClients_ItemActivated);
            // 
            // qitmPaiementsClients
            // 
            this.qitmPaiementsClients.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmPaiementsClients.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPaiementsClients.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPaiementsClients.Icon")));
            this.qitmPaiementsClients.Title = "Paiements";
            this.qitmPaiementsClients.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPaiementsClients_ItemActivated);
            // 
            // qitmEcartDeCaisse
            // 
            this.qitmEcartDeCaisse.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmEcartDeCaisse.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmEcartDeCaisse.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEcartDeCaisse.Icon")));
            this.qitmEcartDeCaisse.Title = "Écarts de caisse";
            this.qitmEcartDeCaisse.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmEcartDeCaisse_ItemActivated);
            // 
            // qitmFacturerRetenue
            // 
            this.qitmFacturerRetenue.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmFacturerRetenue.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmFacturerRetenue.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFacturerRetenue.Icon")));
            this.qitmFacturerRetenue.Title = "Retenue contractuelle";
            this.qitmFacturerRetenue.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFacturerRetenue_ItemActivated);
            // 
            // qitmBalanceCaisse
            // 
            this.qitmBalanceCaisse.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmBalanceCaisse.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmBalanceCaisse.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmBalanceCaisse.Icon")));
            this.qitmBalanceCaisse.Title = Strings.en_CA.Menu.BalanceCaisse;
            this.qitmBalanceCaisse.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmBalanceCaisse_ItemActivated);
            // 
            // qitmRapportsClients
            // 
            this.qitmRapportsClients.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmRapportsClients.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRapportsClients.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRapportsClients.Icon")));
            this.qitmRapportsClients.Title = "Rapports";
            this.qitmRapportsClients.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRapportsClients_ItemActivated);
            // 
            // qitmTransfertClientAuGL
            // 
            this.qitmTransfertClientAuGL.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmTransfertClientAuGL.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTransfertClientAuGL.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTransfertClientAuGL.Icon")));
            this.qitmTransfertClientAuGL.Title = "Transfert au grand livre";
            this.qitmTransfertClientAuGL.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTransfertClientAuGL_ItemActivated);
            // 
            // qitmFacturationEDI
            // 
            this.qitmFacturationEDI.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmFacturationEDI.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmFacturationEDI.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFacturationEDI.Icon")));
            this.qitmFacturationEDI.Title = "Facturation EDI";
            this.qitmFacturationEDI.Visible = false;
            this.qitmFacturationEDI.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFacturationEDI_ItemActivated);
            // 
            // qRibbonFournisseur
            // 
            this.qRibbonFournisseur.ButtonOrder = 6;
            this.qRibbonFournisseur.Items.Add(this.qbtnFournisseur);
            this.qRibbonFournisseur.Items.Add(this.qbtnFournisseurService);
            this.qRibbonFournisseur.Items.Add(this.qRibbonSeparator4);
            this.qRibbonFournisseur.Items.Add(this.qitmFacturesFournisseurs);
            this.qRibbonFournisseur.Items.Add(this.qitmCreditFournisseur);
            this.qRibbonFournisseur.Items.Add(this.qitmInscriptionsFournisseur);
            this.qRibbonFournisseur.Items.Add(this.qRibbonSeparator29);
            this.qRibbonFournisseur.Items.Add(this.qitmPaiementsFournisseurs);
            this.qRibbonFournisseur.Items.Add(this.qitmPmtFournisseurNonAutorise);
            this.qRibbonFournisseur.Items.Add(this.qitmDepotDirectEtChequeFournisseur);
            this.qRibbonFournisseur.Items.Add(this.qRibbonSeparator17);
            this.qRibbonFournisseur.Items.Add(this.qitmGestionInstallations);
            this.qRibbonFournisseur.Items.Add(this.qitmRapportsFournisseurs);
            this.qRibbonFournisseur.Items.Add(this.qRibbonSeparator11);
            this.qRibbonFournisseur.Items.Add(this.qitmTransfertGrandLivreFournisseur);
            this.qRibbonFournisseur.Items.Add(this.qRibbonSeparator21);
            this.qRibbonFournisseur.Items.Add(this.qitmConfigurationCatalogueProduit);
            this.qRibbonFournisseur.Location = new System.Drawing.Point(2, 31);
            this.qRibbonFournisseur.Name = "qRibbonFournisseur";
            this.qRibbonFournisseur.PersistGuid = new System.Guid("9febefbd-5f88-4636-bdbc-db57b443e048");
            this.qRibbonFournisseur.Size = new System.Drawing.Size(1272, 50);
            this.qRibbonFournisseur.Text = "Fournisseurs";
            // 
            // qitmFacturesFournisseurs
            // 
            this.qitmFacturesFournisseurs.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmFacturesFournisseurs.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmFacturesFournisseurs.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFacturesFournisseurs.Icon")));
            this.qitmFacturesFournisseurs.Title = "Factures";
            this.qitmFacturesFournisseurs.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFacturesFournisseurs_ItemActivated);
            // 
            // qitmCreditFournisseur
            // 
            this.qitmCreditFournisseur.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmCreditFournisseur.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmCreditFournisseur.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCreditFournisseur.Icon")));
            this.qitmCreditFournisseur.Title = "Crédits";
            this.qitmCreditFournisseur.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmCreditFournisseur_ItemActivated);
            // 
            // qitmInscriptionsFournisseur
            // 
            this.qitmInscriptionsFournisseur.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmInscriptionsFournisseur.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmInscriptionsFournisseur.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmInscriptionsFournisseur.Icon")));
            this.qitmInscriptionsFournisseur.Title = "Inscriptions";
            this.qitmInscriptionsFournisseur.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmInscriptionsFournisseur_ItemActivated);
            // 
            // qitmPaiementsFournisseurs
            // 
            this.qitmPaiementsFournisseurs.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmPaiementsFournisseurs.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPaiementsFournisseurs.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPaiementsFournisseurs.Icon")));
            this.qitmPaiementsFournisseurs.Title = "Paiements";
            this.qitmPaiementsFournisseurs.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPaiementsFournisseurs_ItemActivated);
            // 
            // qitmPmtFournisseurNonAutorise
            // 
            this.qitmPmtFournisseurNonAutorise.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmPmtFournisseurNonAutorise.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPmtFournisseurNonAutorise.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPmtFournisseurNonAutorise.Icon")));
            this.qitmPmtFournisseurNonAutorise.Title = "Paiements en attente d\'autorisation";
            this.qitmPmtFournisseurNonAutorise.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPmtFournisseurNonAutorise_ItemActivated);
            // 
            // qitmDepotDirectEtChequeFournisseur
            // 
            this.qitmDepotDirectEtChequeFournisseur.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmDepotDirectEtChequeFournisseur.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmDepotDirectEtChequeFournisseur.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDepotDirectEtChequeFournisseur.Icon")));
            this.qitmDepotDirectEtChequeFournisseur.Title = "Dépôts directs && Chèques";
            this.qitmDepotDirectEtChequeFournisseur.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmDepotDirectEtChequeFournisseur_ItemActivated);
            // 
            // qitmGestionInstallations
            // 
            this.qitmGestionInstallations.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmGestionInstallations.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmGestionInstallations.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGestionInstallations.Icon")));
            this.qitmGestionInstallations.Title = "Octroie des heures / Bon de commande S.T.";
            this.qitmGestionInstallations.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmGestionInstallations_ItemActivated);
            // 
            // qitmRapportsFournisseurs
            // 
            this.qitmRapportsFournisseurs.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmRapportsFournisseurs.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRapportsFournisseurs.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRapportsFournisseurs.Icon")));
            this.qitmRapportsFournisseurs.Title = "Rapports";   // Rapports
            this.qitmRapportsFournisseurs.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRapportsFournisseurs_ItemActivated);
            // 
            // qitmTransfertGrandLivreFournisseur
            // 
            this.qitmTransfertGrandLivreFournisseur.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmTransfertGrandLivreFournisseur.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTransfertGrandLivreFournisseur.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTransfertGrandLivreFournisseur.Icon")));
            this.qitmTransfertGrandLivreFournisseur.Title = "Transfert au grand livre";
            this.qitmTransfertGrandLivreFournisseur.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTransfertGrandLivreFournisseur_ItemActivated);
            // 
            // qitmConfigurationCatalogueProduit
            // 
            this.qitmConfigurationCatalogueProduit.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmConfigurationCatalogueProduit.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmConfigurationCatalogueProduit.Enabled = false;
            this.qitmConfigurationCatalogueProduit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfigurationCatalogueProduit.Icon")));
            this.qitmConfigurationCatalogueProduit.Title = "Configuration catalogue de produits";
            this.qitmConfigurationCatalogueProduit.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmConfigurationCatalogueProduit_ItemActivated);
            // 
            // qRibbonComptabilite
            // 
            this.qRibbonComptabilite.ButtonOrder = 7;
            this.qRibbonComptabilite.Items.Add(this.qitmComptesGL);
            this.qRibbonComptabilite.Items.Add(this.qRibbonSeparator26);
            this.qRibbonComptabilite.Items.Add(this.qitmEcrituresComptables);
            this.qRibbonComptabilite.Items.Add(this.qRibbonSeparator27);
            this.qRibbonComptabilite.Items.Add(this.qitmTaxes);
            this.qRibbonComptabilite.Items.Add(this.qitmTermesPaiement);
            this.qRibbonComptabilite.Items.Add(this.qRibbonSeparator3);
            this.qRibbonComptabilite.Items.Add(this.qitmBalanceVerification);
            this.qRibbonComptabilite.Items.Add(this.qitmConciliationBancaire);
            this.qRibbonComptabilite.Items.Add(this.qitmFermerPeriode);
            this.qRibbonComptabilite.Items.Add(this.qRibbonSeparator30);
            this.qRibbonComptabilite.Items.Add(this.qitmRapportComptabilite);
            this.qRibbonComptabilite.Items.Add(this.qRibbonItem3);
            this.qRibbonComptabilite.Items.Add(this.qitmDeclarationTaxes);
            this.qRibbonComptabilite.Items.Add(this.qRibbonSeparator10);
            this.qRibbonComptabilite.Items.Add(this.qitmRapportGestion);
            this.qRibbonComptabilite.Items.Add(this.qitmDonneesBrutes);
            this.qRibbonComptabilite.Location = new System.Drawing.Point(2, 31);
            this.qRibbonComptabilite.Name = "qRibbonComptabilite";
            this.qRibbonComptabilite.PersistGuid = new System.Guid("fefd2c74-ef11-4555-812a-dedd1889d721");
            this.qRibbonComptabilite.Size = new System.Drawing.Size(1272, 50);
            this.qRibbonComptabilite.Text = "Comptabilité";
            // 
            // qitmComptesGL
            // 
            this.qitmComptesGL.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmComptesGL.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmComptesGL.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmComptesGL.Icon")));
            this.qitmComptesGL.Title = "Grand livre";
            this.qitmComptesGL.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmComptesGL_ItemActivated);
            // 
            // qitmEcrituresComptables
            // 
            this.qitmEcrituresComptables.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmEcrituresComptables.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmEcrituresComptables.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEcrituresComptables.Icon")));
            this.qitmEcrituresComptables.Title = "Écritures comptables";
            this.qitmEcrituresComptables.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmEcrituresComptables_ItemActivated);
            // 
            // qitmTaxes
            // 
            this.qitmTaxes.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmTaxes.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTaxes.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTaxes.Icon")));
            this.qitmTaxes.Title = "Taxes";
            this.qitmTaxes.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTaxes_ItemActivated);
            // 
            // qitmTermesPaiement
            // 
            this.qitmTermesPaiement.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmTermesPaiement.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTermesPaiement.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTermesPaiement.Icon")));
            this.qitmTermesPaiement.Title = "Termes de paiement";
            this.qitmTermesPaiement.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTermesPaiement_ItemActivated);
            // 
            // qitmBalanceVerification
            // 
            this.qitmBalanceVerification.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmBalanceVerification.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmBalanceVerification.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmBalanceVerification.Icon")));
            this.qitmBalanceVerification.Title = "Balance de vérification";
            this.qitmBalanceVerification.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmBalanceVerification_ItemActivated);
            // 
            // qitmConciliationBancaire
            // 
            this.qitmConciliationBancaire.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmConciliationBancaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmConciliationBancaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConciliationBancaire.Icon")));
            this.qitmConciliationBancaire.Title = "Conciliation bancaire";
            this.qitmConciliationBancaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmConciliationBancaire_ItemActivated);
            // 
            // qitmFermerPeriode
            // 
            this.qitmFermerPeriode.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmFermerPeriode.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmFermerPeriode.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermerPeriode.Icon")));
            this.qitmFermerPeriode.Title = "Exercice financier && Période";
            this.qitmFermerPeriode.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFermerPeriode_ItemActivated);
            // 
            // qitmRapportComptabilite
            // 
            this.qitmRapportComptabilite.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmRapportComptabilite.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRapportComptabilite.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRapportComptabilite.Icon")));
            this.qitmRapportComptabilite.Title = "Rapports financiers";
            this.qitmRapportComptabilite.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonItem1_ItemActivated_2);
            // 
            // qRibbonItem3
            // 
            this.qRibbonItem3.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qRibbonItem3.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qRibbonItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem3.Icon")));
            this.qRibbonItem3.Title = "Rapports financier";
            this.qRibbonItem3.Visible = false;
            // 
            // qitmDeclarationTaxes
            // 
            this.qitmDeclarationTaxes.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmDeclarationTaxes.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmDeclarationTaxes.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDeclarationTaxes.Icon")));
            this.qitmDeclarationTaxes.Title = "Déclaration des taxes";
            this.qitmDeclarationTaxes.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmDeclarationTaxes_ItemActivated);
            // 
            // qRibbonCRM
            // 
            this.qRibbonCRM.ButtonOrder = 1;
            this.qRibbonCRM.Items.Add(this.qitmNotesEtSuivisCRM);
            this.qRibbonCRM.Items.Add(this.qitmSuivisCRM);
            this.qRibbonCRM.Items.Add(this.qRibbonSeparator31);
            this.qRibbonCRM.Items.Add(this.qitmTableauDeBordCRM);
            this.qRibbonCRM.Items.Add(this.qitmRappelsCRM);
            this.qRibbonCRM.Items.Add(this.qitmHoraire);
            this.qRibbonCRM.Items.Add(this.qRibbonSeparator32);
            this.qRibbonCRM.Items.Add(this.qitmTransactionEnCoursCRM);
            this.qRibbonCRM.Items.Add(this.qitmAppelsDeServiceCRM);
            this.qRibbonCRM.Items.Add(this.qRibbonSeparator33);
            this.qRibbonCRM.Items.Add(this.qitmMarketingCRM);
            this.qRibbonCRM.Items.Add(this.qRibbonSeparator34);
            this.qRibbonCRM.Items.Add(this.qitmParamCrm);
            this.qRibbonCRM.Items.Add(this.qitmCtrlRensatixCRM);
            this.qRibbonCRM.Location = new System.Drawing.Point(2, 31);
            this.qRibbonCRM.Name = "qRibbonCRM";
            this.qRibbonCRM.PersistGuid = new System.Guid("6a666072-d48d-4ebd-9507-3b37bea7caee");
            this.qRibbonCRM.Size = new System.Drawing.Size(1272, 50);
            this.qRibbonCRM.TabStop = false;
            this.qRibbonCRM.Text = "CRM";
            // 
            // qitmNotesEtSuivisCRM
            // 
            this.qitmNotesEtSuivisCRM.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmNotesEtSuivisCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmNotesEtSuivisCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmNotesEtSuivisCRM.Icon")));
            this.qitmNotesEtSuivisCRM.Title = "Activités client";
            this.qitmNotesEtSuivisCRM.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmNotesEtSuivisCRM_ItemActivated);
            // 
            // qitmSuivisCRM
            // 
            this.qitmSuivisCRM.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmSuivisCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmSuivisCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivisCRM.Icon")));
            this.qitmSuivisCRM.Title = "Tableau de bord des activités";
            this.qitmSuivisCRM.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmSuivisCRM_ItemActivated);
            // 
            // qitmTableauDeBordCRM
            // 
            this.qitmTableauDeBordCRM.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
            this.qitmTableauDeBordCRM.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTableauDeBordCRM.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTableauDeBordCRM.Icon")));
            this.qitmTableauDeBordCRM.Title = "Tableau de bord";
            this.qitmTableauDeBordCRM.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTableauDeBordCRM_ItemActivated);
        }
    }
}
