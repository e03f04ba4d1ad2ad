namespace RENSATIX
{
    partial class menu
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(menu));
            this.qrComptabilite.Name = "qrComptabilite";
            this.qrComptabilite.PersistGuid = new System.Guid("8af5c1a2-127d-4579-be55-7cc778f08aad");
            this.qrComptabilite.Size = new System.Drawing.Size(1272, 50);
            this.qrComptabilite.Text = "Comptabilité AcombaX";

            this.qbtnPayableFS.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnPayableFS.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnPayableFS.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnPayableFS.Icon")));
            this.qbtnPayableFS.Title = "Payable | Fournisseur de service";
            this.qbtnPayableFS.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnPayableFS_ItemActivated);

            this.qbtnPayableFournisseur.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnPayableFournisseur.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnPayableFournisseur.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnPayableFournisseur.Icon")));
            this.qbtnPayableFournisseur.Title = "Payable | Fournisseur";
            this.qbtnPayableFournisseur.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnPayableFournisseur_ItemActivated);

            this.qbtnPayableTransfert.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnPayableTransfert.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnPayableTransfert.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnPayableTransfert.Icon")));
            this.qbtnPayableTransfert.Title = Strings.en_CA.Menu.MiseAJourAcomba;
            this.qbtnPayableTransfert.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnPayableTransfert_ItemActivated);

            this.qpPaiement.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qpPaiement.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qpPaiement.Icon = ((System.Drawing.Icon)(resources.GetObject("qpPaiement.Icon")));
            this.qpPaiement.Title = Strings.en_CA.Menu.Paiement;
            this.qpPaiement.Visible = false;
            this.qpPaiement.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qpPaiement_ItemActivated);


            this.qbtnBalanceCaisse.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnBalanceCaisse.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnBalanceCaisse.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnBalanceCaisse.Icon")));
            this.qbtnBalanceCaisse.Title = Strings.en_CA.Menu.BalanceCaisse;
            this.qbtnBalanceCaisse.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnBalanceCaisse_ItemActivated);

            this.qbtnFinDeMois.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnFinDeMois.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnFinDeMois.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnFinDeMois.Icon")));
            this.qbtnFinDeMois.Title = Strings.en_CA.Menu.MisesJour;
            this.qbtnFinDeMois.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnFinDeMois_ItemActivated);

            this.qbtnHistorique.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnHistorique.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnHistorique.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnHistorique.Icon")));
            this.qbtnHistorique.Title = "Historique des ventes";
            this.qbtnHistorique.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonItem1_ItemActivated);

            this.qitmRapportGestion.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmRapportGestion.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRapportGestion.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRapportGestion.Icon")));
            this.qitmRapportGestion.Title = "Rapport de gestion";
            this.qitmRapportGestion.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRapportGestion_ItemActivated);

            this.qitmDonneesBrutes.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmDonneesBrutes.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmDonneesBrutes.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDonneesBrutes.Icon")));
            this.qitmDonneesBrutes.Title = "Données brutes";
            this.qitmDonneesBrutes.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmDonneesBrutes_ItemActivated);

            this.qitmRapportVente.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmRapportVente.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmRapportVente.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRapportVente.Icon")));
            this.qitmRapportVente.Title = "Rapport des ventes";
            this.qitmRapportVente.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmRapportVente_ItemActivated);

            this.qbtnRapportInv.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnRapportInv.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnRapportInv.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnRapportInv.Icon")));
            this.qbtnRapportInv.Title = "Rapports";
            this.qbtnRapportInv.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnRapportInv_ItemActivated);

            this.qrInventaire.ButtonOrder = 2;
            this.qrInventaire.Items.Add(this.qbtnConsultationInventaire);
            this.qrInventaire.Items.Add(this.qRibbonSeparator8);
            this.qrInventaire.Items.Add(this.qbtnCreationRapide);
            this.qrInventaire.Items.Add(this.qbtnCreationProcedeFabrication);
            this.qrInventaire.Items.Add(this.qbtnCreationEnsemble);
            this.qrInventaire.Items.Add(this.qbtnCreationInventaire);
            this.qrInventaire.Items.Add(this.qitmPriseInv);
            this.qrInventaire.Items.Add(this.qRibbonSeparator9);
            this.qrInventaire.Items.Add(this.qitmTableauFabrication);
            this.qrInventaire.Items.Add(this.qBtnRequisition);
            this.qrInventaire.Items.Add(this.qBtnRequisitionClient);
            this.qrInventaire.Items.Add(this.qbtnCommande);
            this.qrInventaire.Items.Add(this.qitmTransfert);
            this.qrInventaire.Items.Add(this.qbtnReception);
            this.qrInventaire.Items.Add(this.qitmGestionLocalisation);
            this.qrInventaire.Items.Add(this.qRibbonSeparator35);
            this.qrInventaire.Items.Add(this.qbtnRapportInv);
            this.qrInventaire.Location = new System.Drawing.Point(2, 31);
            this.qrInventaire.Name = "qrInventaire";
            this.qrInventaire.PersistGuid = new System.Guid("78906cb2-ff90-4da7-b08c-5e35659d165d");
            this.qrInventaire.Size = new System.Drawing.Size(1272, 50);
            this.qrInventaire.Text = "Inventaire";



            this.qbtnConsultationInventaire.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnConsultationInventaire.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnConsultationInventaire.Configuration.DropDownSeparated = true;
            this.qbtnConsultationInventaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnConsultationInventaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnConsultationInventaire.Icon")));
            this.qbtnConsultationInventaire.Title = "Fiche produit";
            this.qbtnConsultationInventaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnConsultationInventaire_ItemActivated);

            this.qbtnCreationRapide.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnCreationRapide.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnCreationRapide.Configuration.DropDownSeparated = true;
            this.qbtnCreationRapide.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnCreationRapide.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnCreationRapide.Icon")));
            this.qbtnCreationRapide.Title = Strings.en_CA.Menu.CreationCode;
            this.qbtnCreationRapide.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnCreationRapide_ItemActivated);

            this.qbtnCreationProcedeFabrication.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnCreationProcedeFabrication.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnCreationProcedeFabrication.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnCreationProcedeFabrication.Icon")));
            this.qbtnCreationProcedeFabrication.Title = "Création procédés de fabrication";
            this.qbtnCreationProcedeFabrication.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnCreationProcedeFabrication_ItemActivated);

            this.qbtnCreationEnsemble.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnCreationEnsemble.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnCreationEnsemble.Configuration.DropDownSeparated = true;
            this.qbtnCreationEnsemble.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnCreationEnsemble.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnCreationEnsemble.Icon")));
            this.qbtnCreationEnsemble.Title = "Création d'ensemble de produits";
            this.qbtnCreationEnsemble.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnCreationEnsemble_ItemActivated);

            this.qbtnCreationInventaire.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnCreationInventaire.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnCreationInventaire.Configuration.DropDownSeparated = true;
            this.qbtnCreationInventaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnCreationInventaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnCreationInventaire.Icon")));
            this.qbtnCreationInventaire.Title = Strings.en_CA.Menu.EntreeDonnees;
            this.qbtnCreationInventaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnCreationInventaire_ItemActivated);

            this.qitmPriseInv.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmPriseInv.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPriseInv.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPriseInv.Icon")));
            this.qitmPriseInv.Title = "Prise d'inventaire";
            this.qitmPriseInv.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPriseInv_ItemActivated);


            this.qitmTableauFabrication.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmTableauFabrication.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTableauFabrication.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTableauFabrication.Icon")));
            this.qitmTableauFabrication.Title = "Tableau de fabrication";
            this.qitmTableauFabrication.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTableauFabrication_ItemActivated);

            this.qBtnRequisition.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qBtnRequisition.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qBtnRequisition.Icon = ((System.Drawing.Icon)(resources.GetObject("qBtnRequisition.Icon")));
            this.qBtnRequisition.Title = "Bon de retour fournisseur";
            this.qBtnRequisition.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qBtnRequisition_ItemActivated);

            this.qBtnRequisitionClient.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qBtnRequisitionClient.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qBtnRequisitionClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qBtnRequisitionClient.Icon")));
            this.qBtnRequisitionClient.Title = "Bon de retour client";
            this.qBtnRequisitionClient.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qBtnRequisitionClient_ItemActivated);

            this.qbtnCommande.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnCommande.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnCommande.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnCommande.Icon")));
            this.qbtnCommande.Title = Strings.en_CA.Menu.BonComm;
            this.qbtnCommande.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qCommande_ItemActivated);

            this.qitmTransfert.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmTransfert.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTransfert.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTransfert.Icon")));
            this.qitmTransfert.Title = "Transfert";
            this.qitmTransfert.Visible = false;
            this.qitmTransfert.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTransfert_ItemActivated);

            this.qbtnReception.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnReception.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnReception.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnReception.Icon")));
            this.qbtnReception.Title = Strings.en_CA.Menu.Reception;
            this.qbtnReception.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qReception_ItemActivated);

            this.qitmGestionLocalisation.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmGestionLocalisation.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmGestionLocalisation.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGestionLocalisation.Icon")));
            this.qitmGestionLocalisation.Title = "Gestion des localisations";
            this.qitmGestionLocalisation.Visible = false;
            this.qitmGestionLocalisation.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmGestionLocalisation_ItemActivated);

            this.qrParametre.ButtonOrder = 8;
            this.qrParametre.ChildCompositeConfiguration.Layout = Qios.DevSuite.Components.QCompositeItemLayout.Vertical;
            this.qrParametre.Items.Add(this.qbtnSysteme);
            this.qrParametre.Items.Add(this.qbtnUsager);
            this.qrParametre.Items.Add(this.qbtnEmploye);
            this.qrParametre.Items.Add(this.qRibbonSeparator12);
            this.qrParametre.Items.Add(this.qbtnCategorie);
            this.qrParametre.Items.Add(this.qRibbonSeparator13);
            this.qrParametre.Items.Add(this.qbtnTransport);
            this.qrParametre.Items.Add(this.qbtnRabaisClient);
            this.qrParametre.Items.Add(this.qRibbonSeparator14);
            this.qrParametre.Items.Add(this.qbtnTable);
            this.qrParametre.Items.Add(this.qbtnImpressionInventaire);
            this.qrParametre.Items.Add(this.qBtnCreationLoc);
            this.qrParametre.Items.Add(this.qbtnPosteFabrication);
            this.qrParametre.Items.Add(this.qRibbonSeparator15);
            this.qrParametre.Items.Add(this.qAcombaX);
            this.qrParametre.Items.Add(this.qImporterProduit);
            this.qrParametre.Items.Add(this.qitmImportationAvancer);
            this.qrParametre.Items.Add(this.qRibbonSeparator37);
            this.qrParametre.Items.Add(this.qbtnSynchroniserEnLigne);
            this.qrParametre.Location = new System.Drawing.Point(2, 31);
            this.qrParametre.Name = "qrParametre";
            this.qrParametre.PersistGuid = new System.Guid("ebba5aff-8398-42d1-a9d6-3a92791e45df");
            this.qrParametre.Size = new System.Drawing.Size(1272, 50);
            this.qrParametre.Text = "Paramètres";

            this.qbtnSysteme.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnSysteme.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnSysteme.Configuration.DropDownSeparated = true;
            this.qbtnSysteme.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnSysteme.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnSysteme.Icon")));
            this.qbtnSysteme.Title = Strings.en_CA.Menu.Systeme;
            this.qbtnSysteme.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnSysteme_ItemActivated);

            this.qbtnUsager.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnUsager.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnUsager.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnUsager.Icon")));
            this.qbtnUsager.Title = Strings.en_CA.Menu.Usagers;
            this.qbtnUsager.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnUsager_ItemActivated);

            this.qbtnEmploye.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnEmploye.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnEmploye.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnEmploye.Icon")));
            this.qbtnEmploye.Title = "Employés";
            this.qbtnEmploye.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnEmploye_ItemActivated);

            this.qbtnCategorie.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnCategorie.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnCategorie.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnCategorie.Icon")));
            this.qbtnCategorie.Title = Strings.en_CA.Menu.CatProd;
            this.qbtnCategorie.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnCategorie_ItemActivated);

            this.qbtnTransport.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnTransport.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnTransport.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnTransport.Icon")));
            this.qbtnTransport.Title = Strings.en_CA.Menu.ProvisionTransport;
            this.qbtnTransport.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnTransport_ItemActivated);

            this.qbtnRabaisClient.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnRabaisClient.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnRabaisClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnRabaisClient.Icon")));
            this.qbtnRabaisClient.Title = "Entente de prix client";
            this.qbtnRabaisClient.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnRabaisClient_ItemActivated);

            this.qbtnTable.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnTable.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnTable.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnTable.Icon")));
            this.qbtnTable.Title = Strings.en_CA.Menu.TableDonnees;
            this.qbtnTable.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnTable_ItemActivated);


            this.qbtnImpressionInventaire.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnImpressionInventaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnImpressionInventaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnImpressionInventaire.Icon")));
            this.qbtnImpressionInventaire.Title = Strings.en_CA.Menu.CreationEti;
            this.qbtnImpressionInventaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnImpressionInventaire_ItemActivated_1);

            this.qBtnCreationLoc.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qBtnCreationLoc.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qBtnCreationLoc.Icon = ((System.Drawing.Icon)(resources.GetObject("qBtnCreationLoc.Icon")));
            this.qBtnCreationLoc.Title = "Création des localisations";
            this.qBtnCreationLoc.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qBtnCreationLoc_ItemActivated);

            this.qbtnPosteFabrication.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnPosteFabrication.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnPosteFabrication.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnPosteFabrication.Icon")));
            this.qbtnPosteFabrication.Title = "Poste de fabrication";
            this.qbtnPosteFabrication.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnPosteFabrication_ItemActivated);

            this.qAcombaX.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qAcombaX.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qAcombaX.Icon = ((System.Drawing.Icon)(resources.GetObject("qAcombaX.Icon")));
            this.qAcombaX.Title = Strings.en_CA.Menu.ImpAcomba;
            this.qAcombaX.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qAcombaX_ItemActivated);

            this.qImporterProduit.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qImporterProduit.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qImporterProduit.Icon = ((System.Drawing.Icon)(resources.GetObject("qImporterProduit.Icon")));
            this.qImporterProduit.Title = "Importation de produit";
            this.qImporterProduit.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qImporterProduit_ItemActivated);

            this.qitmImportationAvancer.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmImportationAvancer.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmImportationAvancer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImportationAvancer.Icon")));
            this.qitmImportationAvancer.Title = "Importation avancée";
            this.qitmImportationAvancer.Visible = false;
            this.qitmImportationAvancer.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmImportationAvancer_ItemActivated);

            this.qbtnSynchroniserEnLigne.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnSynchroniserEnLigne.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnSynchroniserEnLigne.Configuration.DropDownSeparated = true;
            this.qbtnSynchroniserEnLigne.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnSynchroniserEnLigne.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnSynchroniserEnLigne.Icon")));
            this.qbtnSynchroniserEnLigne.Title = "Synchroniser votre boutique en ligne";
            this.qbtnSynchroniserEnLigne.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnSynchroniserEnLigne_ItemActivated);

            this.qbtnFournisseurService.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnFournisseurService.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnFournisseurService.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnFournisseurService.Icon")));
            this.qbtnFournisseurService.Title = "Fournisseurs de service";
            this.qbtnFournisseurService.Visible = false;
            this.qbtnFournisseurService.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnFournisseurService_ItemActivated);

            this.qbtnFournisseur.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnFournisseur.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnFournisseur.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnFournisseur.Icon")));
            this.qbtnFournisseur.Title = "Fournisseurs";
            this.qbtnFournisseur.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnFournisseur_ItemActivated);

            this.qrClient.ButtonOrder = 0;
            this.qrClient.ChildCompositeConfiguration.Layout = Qios.DevSuite.Components.QCompositeItemLayout.Vertical;
            this.qrClient.Items.Add(this.qbtnFacturation);
            this.qrClient.Items.Add(this.qbtnFactureDirecte);
            this.qrClient.Items.Add(this.qRibbonSeparator16);
            this.qrClient.Items.Add(this.qbtnEchantillons);
            this.qrClient.Items.Add(this.qRibbonSeparator18);
            this.qrClient.Items.Add(this.qbtnHoraireWeb);
            this.qrClient.Items.Add(this.qRibbonItem1);
            this.qrClient.Items.Add(this.qRibbonItem7);
            this.qrClient.Items.Add(this.qbtnHoraireDuJour);
            this.qrClient.Items.Add(this.qbtnHoraireHebdomadaire);
            this.qrClient.Items.Add(this.qRibbonItemGroup1);
            this.qrClient.Items.Add(this.qitmFeuilleDeTemps);
            this.qrClient.Items.Add(this.qRibbonSeparator19);
            this.qrClient.Items.Add(this.qbtnListeTransaction);
            this.qrClient.Items.Add(this.qitmTableauBordTransactions);
            this.qrClient.Items.Add(this.qitmPreparationCommandeClients);
            this.qrClient.Items.Add(this.qbtnListeDePrix);
            this.qrClient.Items.Add(this.qbtnEntentesDeTransport);
            this.qrClient.Items.Add(this.qbtnCommandes);
            this.qrClient.Items.Add(this.qitmListeRetour);
            this.qrClient.Items.Add(this.qRibbonSeparator20);
            this.qrClient.Items.Add(this.qbtnGestionDeProjets);
            this.qrClient.Items.Add(this.qitmSoumissionMultiple);
            this.qrClient.Items.Add(this.qRibbonSeparator22);
            this.qrClient.Items.Add(this.qbtnRecherche);
            this.qrClient.Items.Add(this.qitmInstallation);
            this.qrClient.Items.Add(this.qRibbonSeparator25);
            this.qrClient.Items.Add(this.qbtnHistorique);
            this.qrClient.Location = new System.Drawing.Point(2, 31);
            this.qrClient.Name = "qrClient";
            this.qrClient.PersistGuid = new System.Guid("dc66e338-f63a-49bd-9cc5-2319dfe80ab1");
            this.qrClient.Size = new System.Drawing.Size(1272, 50);
            this.qrClient.TabStop = false;
            this.qrClient.Text = "Ventes";
            this.qbtnFacturation.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnFacturation.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnFacturation.Configuration.DropDownSeparated = true;
            this.qbtnFacturation.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnFacturation.Configuration.MinimumSize = new System.Drawing.Size(64, 22);
            this.qbtnFacturation.ControlSize = new System.Drawing.Size(2000, 0);
            this.qbtnFacturation.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnFacturation.Icon")));
            this.qbtnFacturation.Title = Strings.en_CA.Menu.Transaction;
            this.qbtnFacturation.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnFacturation_ItemActivated);

            this.qbtnFactureDirecte.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
            this.qbtnFactureDirecte.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnFactureDirecte.Configuration.DropDownSeparated = true;
            this.qbtnFactureDirecte.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(21, 24);
            this.qbtnFactureDirecte.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnFactureDirecte.Icon")));
            this.qbtnFactureDirecte.Title = Strings.en_CA.Menu.FactureDirect;
            this.qbtnFactureDirecte.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnFactureDirecte_ItemActivated);

            this.qbtnEchantillons.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnEchantillons.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnEchantillons.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnEchantillons.Icon")));
            this.qbtnEchantillons.Title = Strings.en_CA.Menu.Echantillon;
            this.qbtnEchantillons.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnEchantillon_ItemActivated);

            this.qbtnHoraireWeb.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnHoraireWeb.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnHoraireWeb.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnHoraireWeb.Icon")));
            this.qbtnHoraireWeb.Title = "Horaire";
            this.qbtnHoraireWeb.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnHoraireWeb_ItemActivated);

            this.qRibbonItem1.ChildItems.Add(this.qCompositeMenuItem5);
            this.qRibbonItem1.ChildItems.Add(this.qCompositeMenuItem6);
            this.qRibbonItem1.Configuration.DropDownSeparated = true;
            this.qRibbonItem1.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qRibbonItem1.Configuration.IconConfiguration.MinimumSize = new System.Drawing.Size(30, 40);
            this.qRibbonItem1.Configuration.IconConfiguration.Padding = new Qios.DevSuite.Components.QPadding(2, 8, 0, 2);
            this.qRibbonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem1.Icon")));
            this.qRibbonItem1.Title = "Horaire";
            this.qRibbonItem1.Visible = false;
            this.qCompositeMenuItem5.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem5.Icon")));
            this.qCompositeMenuItem5.Title = "Du jour";
            this.qCompositeMenuItem6.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem6.Icon")));
            this.qCompositeMenuItem6.Title = "Hebdomadaire";
            this.qRibbonItem7.ChildItems.Add(this.qCompositeMenuItem3);
            this.qRibbonItem7.ChildItems.Add(this.qCompositeMenuItem4);
            this.qRibbonItem7.Configuration.AlignmentVertical = Qios.DevSuite.Components.QPartAlignment.Top;
            this.qRibbonItem7.Configuration.ContentLayoutOrder = "DropDownButton, DropDownSplit, Icon, Content, Shortcut";
            this.qRibbonItem7.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qRibbonItem7.Configuration.DropDownButtonConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qRibbonItem7.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qRibbonItem7.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem7.Icon")));
            this.qRibbonItem7.Title = "Horaire";
            this.qRibbonItem7.Visible = false;
            this.qCompositeMenuItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem3.Icon")));
            this.qCompositeMenuItem3.Title = "Du jour";
            this.qCompositeMenuItem4.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem4.Icon")));
            this.qCompositeMenuItem4.Title = "Hebdomadaire";
            this.qbtnHoraireDuJour.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnHoraireDuJour.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnHoraireDuJour.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnHoraireDuJour.Icon")));
            this.qbtnHoraireDuJour.Title = Strings.en_CA.Menu.DuJour;
            this.qbtnHoraireDuJour.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnHoraireJour_ItemActivated);

            this.qbtnHoraireHebdomadaire.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnHoraireHebdomadaire.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnHoraireHebdomadaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnHoraireHebdomadaire.Icon")));
            this.qbtnHoraireHebdomadaire.Title = Strings.en_CA.Menu.Hebdomadaire;
            this.qbtnHoraireHebdomadaire.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnHoraireHebdo_ItemActivated_1);

            this.qitmFeuilleDeTemps.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmFeuilleDeTemps.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmFeuilleDeTemps.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFeuilleDeTemps.Icon")));
            this.qitmFeuilleDeTemps.Title = "Feuille de temps";
            this.qitmFeuilleDeTemps.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmFeuilleDeTemps_ItemActivated);

            this.qbtnListeTransaction.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnListeTransaction.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnListeTransaction.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnListeTransaction.Icon")));
            this.qbtnListeTransaction.Title = "Liste des transactions";
            this.qbtnListeTransaction.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonItem1_ItemActivated_1);

            this.qitmTableauBordTransactions.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmTableauBordTransactions.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmTableauBordTransactions.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTableauBordTransactions.Icon")));
            this.qitmTableauBordTransactions.Title = "Tableau de bord des transactions";
            this.qitmTableauBordTransactions.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmTableauBordTransactions_ItemActivated);

            this.qitmPreparationCommandeClients.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmPreparationCommandeClients.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmPreparationCommandeClients.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPreparationCommandeClients.Icon")));
            this.qitmPreparationCommandeClients.Title = "Préparation des commandes clients";
            this.qitmPreparationCommandeClients.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmPreparationCommandeClients_ItemActivated);

            this.qbtnListeDePrix.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnListeDePrix.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnListeDePrix.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnListeDePrix.Icon")));
            this.qbtnListeDePrix.Title = Strings.en_CA.Menu.ListePrix;
            this.qbtnListeDePrix.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.btnListePrix_ItemActivated);

            this.qbtnEntentesDeTransport.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnEntentesDeTransport.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnEntentesDeTransport.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnEntentesDeTransport.Icon")));
            this.qbtnEntentesDeTransport.Title = "Coût des transports";
            this.qbtnEntentesDeTransport.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.btnListeEntente_ItemActivated);

            this.qbtnCommandes.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnCommandes.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qbtnCommandes.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnCommandes.Icon")));
            this.qbtnCommandes.Title = "Commandes";
            this.qbtnCommandes.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qbtnCommandes_ItemActivated);

            this.qitmListeRetour.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qitmListeRetour.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
            this.qitmListeRetour.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmListeRetour.Icon")));
            this.qitmListeRetour.Title = "Retour de marchandise à l'entrepôt";
            this.qitmListeRetour.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qitmListeRetour_ItemActivated);

            this.qbtnGestionDeProjets.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Horizontal;
            this.qbtnGestionDeProjets.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(24, 24);
        }
    }
}
