namespace RENSATIX.Comptabilite
{
    public partial class frmRapportClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

            #region Code généré par le Concepteur Windows Form

            private void InitializeComponent()
        {
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRapportClient));
                this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
                this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
                this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
                this.qitmGenerer = new Qios.DevSuite.Components.QToolItem(this.components);
                this.qitmEnvoyerCourriel = new Qios.DevSuite.Components.QToolItem(this.components);
                this.lblRapport = new System.Windows.Forms.Label();
                this.lstBoxRapport = new DevExpress.XtraEditors.ListBoxControl();
                this.label5 = new System.Windows.Forms.Label();
                this.label6 = new System.Windows.Forms.Label();
                this.label7 = new System.Windows.Forms.Label();
                this.pnlAppelsService = new RENSATIX.Flickering.CustomPanel();
                this.label33 = new System.Windows.Forms.Label();
                this.btnRechercherProjetAS = new System.Windows.Forms.Button();
                this.txtProjetAS = new System.Windows.Forms.TextBox();
                this.cbTypeAppel = new System.Windows.Forms.ComboBox();
                this.label28 = new System.Windows.Forms.Label();
                this.label25 = new System.Windows.Forms.Label();
                this.btnRechercherFourn = new System.Windows.Forms.Button();
                this.txtFournisseur = new System.Windows.Forms.TextBox();
                this.lblFournisseur = new System.Windows.Forms.Label();
                this.label26 = new System.Windows.Forms.Label();
                this.btnRechercheClient = new System.Windows.Forms.Button();
                this.txtClient = new System.Windows.Forms.TextBox();
                this.lblClient = new System.Windows.Forms.Label();
                this.btnRechercheFournisseurService = new System.Windows.Forms.Button();
                this.txtFournisseurService = new System.Windows.Forms.TextBox();
                this.lblNomFournisseurService = new System.Windows.Forms.Label();
                this.radTous = new System.Windows.Forms.RadioButton();
                this.label24 = new System.Windows.Forms.Label();
                this.radFerme = new System.Windows.Forms.RadioButton();
                this.radEnAttente = new System.Windows.Forms.RadioButton();
                this.dteDateAu = new ControlesRensatix.ChoixDate();
                this.radOuvert = new System.Windows.Forms.RadioButton();
                this.label22 = new System.Windows.Forms.Label();
                this.dteDateDu = new ControlesRensatix.ChoixDate();
                this.label23 = new System.Windows.Forms.Label();
                this.label27 = new System.Windows.Forms.Label();
                this.pnlListeClient = new RENSATIX.Flickering.CustomPanel();
                this.label36 = new System.Windows.Forms.Label();
                this.cmbBanniere = new System.Windows.Forms.ComboBox();
                this.chkInclureContactCourriel = new System.Windows.Forms.CheckBox();
                this.cmbTypeVente = new System.Windows.Forms.ComboBox();
                this.label31 = new System.Windows.Forms.Label();
                this.label20 = new System.Windows.Forms.Label();
                this.cmbTypeDeClient = new System.Windows.Forms.ComboBox();
                this.lblVendeur = new System.Windows.Forms.Label();
                this.btnRechercherUsager = new System.Windows.Forms.Button();
                this.txtVendeurListe = new System.Windows.Forms.TextBox();
                this.label16 = new System.Windows.Forms.Label();
                this.chkInactifListe = new System.Windows.Forms.CheckBox();
                this.chkActifListe = new System.Windows.Forms.CheckBox();
                this.customPanel3 = new RENSATIX.Flickering.CustomPanel();
                this.rdnTrierParBanniere = new System.Windows.Forms.RadioButton();
                this.rdnTrierNomClientListe = new System.Windows.Forms.RadioButton();
                this.rdnTrierNumeroClientListe = new System.Windows.Forms.RadioButton();
                this.btnRechercherClientAListe = new System.Windows.Forms.Button();
                this.txtClientAListe = new System.Windows.Forms.TextBox();
                this.label14 = new System.Windows.Forms.Label();
                this.btnRechercherClientDeListe = new System.Windows.Forms.Button();
                this.txtClientDeListe = new System.Windows.Forms.TextBox();
                this.label15 = new System.Windows.Forms.Label();
                this.label35 = new System.Windows.Forms.Label();
                this.pnlReleve = new RENSATIX.Flickering.CustomPanel();
                this.btnRechercherProjetFactPmtRelever = new System.Windows.Forms.Button();
                this.txtProjetFactPmtRelever = new System.Windows.Forms.TextBox();
                this.label34 = new System.Windows.Forms.Label();
                this.pnlSuccursale = new RENSATIX.Flickering.CustomPanel();
                this.cmbSuccursale = new System.Windows.Forms.ComboBox();
                this.label30 = new System.Windows.Forms.Label();
                this.pnlFiltrePaiement = new RENSATIX.Flickering.CustomPanel();
                this.chkPmtAnnule = new System.Windows.Forms.CheckBox();
                this.chkEchantillon = new System.Windows.Forms.CheckBox();
                this.chkRemboursement = new System.Windows.Forms.CheckBox();
                this.chkPaiement = new System.Windows.Forms.CheckBox();
                this.chkDepot = new System.Windows.Forms.CheckBox();
                this.cmbModePaiement = new System.Windows.Forms.ComboBox();
                this.label17 = new System.Windows.Forms.Label();
                this.pnlInclureExclure = new RENSATIX.Flickering.CustomPanel();
                this.chkInclureExclure = new System.Windows.Forms.CheckedListBox();
                this.label29 = new System.Windows.Forms.Label();
                this.rdnGenererEnDateDu = new System.Windows.Forms.RadioButton();
                this.rdnGenererPourUnePeriode = new System.Windows.Forms.RadioButton();
                this.label21 = new System.Windows.Forms.Label();
                this.pnlFiltreFacture = new RENSATIX.Flickering.CustomPanel();
                this.chkGrouperParProvince = new System.Windows.Forms.CheckBox();
                this.chkSeulementInscriptions = new System.Windows.Forms.CheckBox();
                this.chkExclureInscriptions = new System.Windows.Forms.CheckBox();
                this.chkExclureFacturesTaxees = new System.Windows.Forms.CheckBox();
                this.chkExclureFacturesPayees = new System.Windows.Forms.CheckBox();
                this.lblVendeurReleve = new System.Windows.Forms.Label();
                this.btnRechercherVendeurReleve = new System.Windows.Forms.Button();
                this.txtVendeurReleve = new System.Windows.Forms.TextBox();
                this.label18 = new System.Windows.Forms.Label();
                this.chkCredits = new System.Windows.Forms.CheckBox();
                this.chkFactures = new System.Windows.Forms.CheckBox();
                this.chkGrouperParMois = new System.Windows.Forms.CheckBox();
                this.chkGrouperParAnnee = new System.Windows.Forms.CheckBox();
                this.chkGroupeParTransaction = new System.Windows.Forms.CheckBox();
                this.label13 = new System.Windows.Forms.Label();
                this.btnRechercherClientAReleve = new System.Windows.Forms.Button();
                this.txtClientAReleve = new System.Windows.Forms.TextBox();
                this.label10 = new System.Windows.Forms.Label();
                this.btnRechercherClientDeReleve = new System.Windows.Forms.Button();
                this.txtClientDeReleve = new System.Windows.Forms.TextBox();
                this.label11 = new System.Windows.Forms.Label();
                this.dtpAu = new ControlesRensatix.ChoixDate();
                this.label9 = new System.Windows.Forms.Label();
                this.dtpDu = new ControlesRensatix.ChoixDate();
                this.label8 = new System.Windows.Forms.Label();
                this.label12 = new System.Windows.Forms.Label();
                this.pnlPrincipal = new RENSATIX.Flickering.CustomPanel();
                this.btnRechercherProjet = new System.Windows.Forms.Button();
                this.txtProjet = new System.Windows.Forms.TextBox();
                this.label32 = new System.Windows.Forms.Label();
                this.chkGrouperParProjet = new System.Windows.Forms.CheckBox();
                this.pnlAgeDesComptes = new RENSATIX.Flickering.CustomPanel();
                this.rdnTousAgeDesComptes = new System.Windows.Forms.RadioButton();
                this.rdnSeulementDepotAgeDesComptes = new System.Windows.Forms.RadioButton();
                this.rdnSeulementFacturesAgesDesComptes = new System.Windows.Forms.RadioButton();
                this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
                this.chkSautPageVendeur = new System.Windows.Forms.CheckBox();
                this.rdnTrierNumVendeur = new System.Windows.Forms.RadioButton();
                this.rdnTrierCleTri = new System.Windows.Forms.RadioButton();
                this.rdnTrierNomClient = new System.Windows.Forms.RadioButton();
                this.rdnTrierNumClient = new System.Windows.Forms.RadioButton();
                this.chkNePasImpCompteCrediteur = new System.Windows.Forms.CheckBox();
                this.btnRechercherClientA = new System.Windows.Forms.Button();
                this.txtClientA = new System.Windows.Forms.TextBox();
                this.label4 = new System.Windows.Forms.Label();
                this.btnRechercherClientDe = new System.Windows.Forms.Button();
                this.txtClientDe = new System.Windows.Forms.TextBox();
                this.label3 = new System.Windows.Forms.Label();
                this.label2 = new System.Windows.Forms.Label();
                this.numCycle = new System.Windows.Forms.NumericUpDown();
                this.label1 = new System.Windows.Forms.Label();
                this.dtpDate = new ControlesRensatix.ChoixDate();
                this.lblToutesFacturesSaisies = new System.Windows.Forms.Label();
                this.lblEtLesFactures = new System.Windows.Forms.Label();
                this.label19 = new System.Windows.Forms.Label();
                ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.lstBoxRapport)).BeginInit();
                this.pnlAppelsService.SuspendLayout();
                this.pnlListeClient.SuspendLayout();
                this.customPanel3.SuspendLayout();
                this.pnlReleve.SuspendLayout();
                this.pnlSuccursale.SuspendLayout();
                this.pnlFiltrePaiement.SuspendLayout();
                this.pnlInclureExclure.SuspendLayout();
                this.pnlFiltreFacture.SuspendLayout();
                this.pnlPrincipal.SuspendLayout();
                this.pnlAgeDesComptes.SuspendLayout();
                this.customPanel1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numCycle)).BeginInit();
                this.SuspendLayout();
                // 
                // qRibbonCaption1
                this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
                this.qRibbonCaption1.Name = "qRibbonCaption1";
                this.qRibbonCaption1.Size = new System.Drawing.Size(1800, 28);
                this.qRibbonCaption1.TabIndex = 37;
                this.qRibbonCaption1.Text = "Rapport client";
                // 
                // qToolBar1
                // 
                this.qToolBar1.Configuration.CanClose = false;
                this.qToolBar1.Configuration.CanCustomize = false;
                this.qToolBar1.Configuration.CanMove = false;
                this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
                this.qToolBar1.Name = "qToolBar1";
                this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
                this.qToolBar1.RequestedPosition = 2;
                this.qToolBar1.RowIndex = 0;
                this.qToolBar1.Size = new System.Drawing.Size(367, 30);
                this.qToolBar1.TabIndex = 38;
                this.qToolBar1.TabStop = false;
                this.qToolBar1.Text = "Outils";
                this.qToolBar1.ToolBarIndex = 0;
                this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmGenerer,
            this.qitmEnvoyerCourriel});
                //
                // qitmQuitter
                //
                this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
                this.qitmQuitter.Title = "Fermer";
                this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
                // 
                // qitmGenerer
                //
                this.qitmGenerer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGenerer.Icon")));
                this.qitmGenerer.Title = "Générer à l\'écran / imprimer";
                this.qitmGenerer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGenerer_MenuItemActivated);
                //
                // qitmEnvoyerCourriel
                //
                this.qitmEnvoyerCourriel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnvoyerCourriel.Icon")));
                this.qitmEnvoyerCourriel.Title = "Courriel en lot";
                this.qitmEnvoyerCourriel.Visible = false;
                this.qitmEnvoyerCourriel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnvoyerCourriel_MenuItemActivated);
                // 
                // lblRapport
                // 
                this.lblRapport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lblRapport.Location = new System.Drawing.Point(473, 35);
                this.lblRapport.Name = "lblRapport";
                this.lblRapport.Size = new System.Drawing.Size(601, 26);
                this.lblRapport.TabIndex = 40;
                this.lblRapport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lstBoxRapport
                // 
                this.lstBoxRapport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
                this.lstBoxRapport.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lstBoxRapport.Appearance.Options.UseFont = true;
                this.lstBoxRapport.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.lstBoxRapport.Cursor = System.Windows.Forms.Cursors.Default;
                this.lstBoxRapport.ItemHeight = 30;
                this.lstBoxRapport.Location = new System.Drawing.Point(12, 100);
                this.lstBoxRapport.Name = "lstBoxRapport";
                this.lstBoxRapport.Size = new System.Drawing.Size(241, 718);
                this.lstBoxRapport.TabIndex = 42;
                this.lstBoxRapport.TabStop = false;
                this.lstBoxRapport.SelectedIndexChanged += new System.EventHandler(this.lstBoxRapport_SelectedIndexChanged);
                // 
                // label5
                // 
                this.label5.AutoSize = true;
                this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label5.Location = new System.Drawing.Point(12, 75);
                this.label5.Name = "label5";
                this.label5.Size = new System.Drawing.Size(65, 15);
                this.label5.TabIndex = 44;
                this.label5.Text = "Rapports";
                // 
                // label6
                // 
                this.label6.AutoSize = true;
                this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label6.Location = new System.Drawing.Point(256, 75);
                this.label6.Name = "label6";
                this.label6.Size = new System.Drawing.Size(47, 15);
                this.label6.TabIndex = 45;
                this.label6.Text = "Filtres";
                // 
                // label7
                // 
                this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
                this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.label7.Location = new System.Drawing.Point(256, 100);
                this.label7.Name = "label7";
                this.label7.Size = new System.Drawing.Size(2, 718);
                this.label7.TabIndex = 46;
                // 
                // pnlAppelsService
                // 
                this.pnlAppelsService.Controls.Add(this.label33);
                this.pnlAppelsService.Controls.Add(this.btnRechercherProjetAS);
                this.pnlAppelsService.Controls.Add(this.txtProjetAS);
                this.pnlAppelsService.Controls.Add(this.cbTypeAppel);
                this.pnlAppelsService.Controls.Add(this.label28);
                this.pnlAppelsService.Controls.Add(this.label25);
                this.pnlAppelsService.Controls.Add(this.btnRechercherFourn);
                this.pnlAppelsService.Controls.Add(this.txtFournisseur);
                this.pnlAppelsService.Controls.Add(this.lblFournisseur);
                this.pnlAppelsService.Controls.Add(this.label26);
                this.pnlAppelsService.Controls.Add(this.btnRechercheClient);
                this.pnlAppelsService.Controls.Add(this.txtClient);
                this.pnlAppelsService.Controls.Add(this.lblClient);
                this.pnlAppelsService.Controls.Add(this.btnRechercheFournisseurService);
                this.pnlAppelsService.Controls.Add(this.txtFournisseurService);
                this.pnlAppelsService.Controls.Add(this.lblNomFournisseurService);
                this.pnlAppelsService.Controls.Add(this.radTous);
                this.pnlAppelsService.Controls.Add(this.label24);
                this.pnlAppelsService.Controls.Add(this.radFerme);
                this.pnlAppelsService.Controls.Add(this.radEnAttente);
                this.pnlAppelsService.Controls.Add(this.dteDateAu);
                this.pnlAppelsService.Controls.Add(this.radOuvert);
                this.pnlAppelsService.Controls.Add(this.label22);
                this.pnlAppelsService.Controls.Add(this.dteDateDu);
                this.pnlAppelsService.Controls.Add(this.label23);
                this.pnlAppelsService.Controls.Add(this.label27);
                this.pnlAppelsService.Location = new System.Drawing.Point(1088, 100);
                this.pnlAppelsService.Name = "pnlAppelsService";
                this.pnlAppelsService.Size = new System.Drawing.Size(571, 349);
                this.pnlAppelsService.TabIndex = 49;
                // 
                // label33
                //
                this.label33.AutoSize = true;
                this.label33.Location = new System.Drawing.Point(24, 320);
                this.label33.Name = "label33";
                this.label33.Size = new System.Drawing.Size(39, 15);
                this.label33.TabIndex = 331;
                this.label33.Text = "Projet";
                // 
                // btnRechercherProjetAS
                // 
                this.btnRechercherProjetAS.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherProjetAS.FlatAppearance.BorderSize = 0;
                this.btnRechercherProjetAS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherProjetAS.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherProjetAS.Location = new System.Drawing.Point(241, 316);
                this.btnRechercherProjetAS.Name = "btnRechercherProjetAS";
                this.btnRechercherProjetAS.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherProjetAS.TabIndex = 333;
                this.btnRechercherProjetAS.TabStop = false;
                this.btnRechercherProjetAS.UseVisualStyleBackColor = true;
                this.btnRechercherProjetAS.Click += new System.EventHandler(this.btnRechercherProjetAS_Click);
                // 
                // txtProjetAS
                // 
                this.txtProjetAS.Location = new System.Drawing.Point(115, 317);
                this.txtProjetAS.Name = "txtProjetAS";
                this.txtProjetAS.Size = new System.Drawing.Size(120, 21);
                this.txtProjetAS.TabIndex = 332;
                this.txtProjetAS.Validating += new System.ComponentModel.CancelEventHandler(this.txtProjetAS_Validating);
                // 
                // cbTypeAppel
                // 
                this.cbTypeAppel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbTypeAppel.FormattingEnabled = true;
                this.cbTypeAppel.Location = new System.Drawing.Point(115, 278);
                this.cbTypeAppel.Name = "cbTypeAppel";
                this.cbTypeAppel.Size = new System.Drawing.Size(149, 23);
                this.cbTypeAppel.TabIndex = 260;
                // 
                // label28
                // 
                this.label28.AutoSize = true;
                this.label28.Location = new System.Drawing.Point(25, 281);
                this.label28.Name = "label28";
                this.label28.Size = new System.Drawing.Size(77, 15);
                this.label28.TabIndex = 261;
                this.label28.Text = "Type d\'appel";
                // 
                // label25
                // 
                this.label25.AutoSize = true;
                this.label25.Location = new System.Drawing.Point(25, 223);
                this.label25.Name = "label25";
                this.label25.Size = new System.Drawing.Size(72, 15);
                this.label25.TabIndex = 259;
                this.label25.Text = "Fournisseur";
                // 
                // btnRechercherFourn
                // 
                this.btnRechercherFourn.BackColor = System.Drawing.Color.Transparent;
                this.btnRechercherFourn.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherFourn.FlatAppearance.BorderSize = 0;
                this.btnRechercherFourn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherFourn.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherFourn.Image")));
                this.btnRechercherFourn.Location = new System.Drawing.Point(241, 219);
                this.btnRechercherFourn.Name = "btnRechercherFourn";
                this.btnRechercherFourn.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherFourn.TabIndex = 258;
                this.btnRechercherFourn.TabStop = false;
                this.btnRechercherFourn.UseVisualStyleBackColor = false;
                this.btnRechercherFourn.Click += new System.EventHandler(this.btnRechercherFourn_Click);
                // 
                // txtFournisseur
                // 
                this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                this.txtFournisseur.Location = new System.Drawing.Point(115, 220);
                this.txtFournisseur.Name = "txtFournisseur";
                this.txtFournisseur.Size = new System.Drawing.Size(120, 21);
                this.txtFournisseur.TabIndex = 250;
                this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
                // 
                // lblFournisseur
                // 
                this.lblFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
                this.lblFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
                this.lblFournisseur.Location = new System.Drawing.Point(27, 245);
                this.lblFournisseur.Name = "lblFournisseur";
                this.lblFournisseur.Size = new System.Drawing.Size(237, 18);
                this.lblFournisseur.TabIndex = 257;
                // 
                // label26
                // 
                this.label26.AutoSize = true;
                this.label26.Location = new System.Drawing.Point(25, 164);
                this.label26.Name = "label26";
                this.label26.Size = new System.Drawing.Size(38, 15);
                this.label26.TabIndex = 256;
                this.label26.Text = "Client";
                // 
                // btnRechercheClient
                //
                this.btnRechercheClient.BackColor = System.Drawing.Color.Transparent;
                this.btnRechercheClient.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercheClient.FlatAppearance.BorderSize = 0;
                this.btnRechercheClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercheClient.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheClient.Image")));
                this.btnRechercheClient.Location = new System.Drawing.Point(241, 160);
                this.btnRechercheClient.Name = "btnRechercheClient";
                this.btnRechercheClient.Size = new System.Drawing.Size(23, 23);
                this.btnRechercheClient.TabIndex = 255;
                this.btnRechercheClient.TabStop = false;
                this.btnRechercheClient.UseVisualStyleBackColor = false;
                this.btnRechercheClient.Click += new System.EventHandler(this.btnRechercheClient_Click);
                //
                // txtClient
                //
                this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                this.txtClient.Location = new System.Drawing.Point(115, 161);
                this.txtClient.Name = "txtClient";
                this.txtClient.Size = new System.Drawing.Size(120, 21);
                this.txtClient.TabIndex = 249;
                this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
                // 
                // lblClient
                //
                this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
                this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
                this.lblClient.Location = new System.Drawing.Point(28, 186);
                this.lblClient.Name = "lblClient";
                this.lblClient.Size = new System.Drawing.Size(236, 18);
                this.lblClient.TabIndex = 254;
                // 
                // btnRechercheFournisseurService
                // 
                this.btnRechercheFournisseurService.BackColor = System.Drawing.Color.Transparent;
                this.btnRechercheFournisseurService.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercheFournisseurService.FlatAppearance.BorderSize = 0;
                this.btnRechercheFournisseurService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercheFournisseurService.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheFournisseurService.Image")));
                this.btnRechercheFournisseurService.Location = new System.Drawing.Point(241, 102);
                this.btnRechercheFournisseurService.Name = "btnRechercheFournisseurService";
                this.btnRechercheFournisseurService.Size = new System.Drawing.Size(23, 23);
                this.btnRechercheFournisseurService.TabIndex = 252;
                this.btnRechercheFournisseurService.TabStop = false;
                this.btnRechercheFournisseurService.UseVisualStyleBackColor = false;
                this.btnRechercheFournisseurService.Click += new System.EventHandler(this.btnRechercheFournisseurService_Click);
                // 
                // txtFournisseurService
                // 
                this.txtFournisseurService.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                this.txtFournisseurService.Location = new System.Drawing.Point(115, 103);
                this.txtFournisseurService.Name = "txtFournisseurService";
                this.txtFournisseurService.Size = new System.Drawing.Size(120, 21);
                this.txtFournisseurService.TabIndex = 248;
                this.txtFournisseurService.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseurService_Validating);
                // 
                // lblNomFournisseurService
                // 
                this.lblNomFournisseurService.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
                this.lblNomFournisseurService.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblNomFournisseurService.ForeColor = System.Drawing.SystemColors.HotTrack;
                this.lblNomFournisseurService.Location = new System.Drawing.Point(27, 127);
                this.lblNomFournisseurService.Name = "lblNomFournisseurService";
                this.lblNomFournisseurService.Size = new System.Drawing.Size(237, 18);
                this.lblNomFournisseurService.TabIndex = 251;
                // 
                // radTous
                // 
                this.radTous.AutoSize = true;
                this.radTous.Location = new System.Drawing.Point(398, 42);
                this.radTous.Name = "radTous";
                this.radTous.Size = new System.Drawing.Size(52, 19);
                this.radTous.TabIndex = 3;
                this.radTous.Text = RENSATIX.Strings.en_CA.RapportAppelService.Tous;
                this.radTous.UseVisualStyleBackColor = true;
                // 
                // label24
                // 
                this.label24.AutoSize = true;
                this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label24.Location = new System.Drawing.Point(292, 1);
                this.label24.Name = "label24";
                this.label24.Size = new System.Drawing.Size(44, 15);
                this.label24.TabIndex = 243;
                this.label24.Text = "Statut";
                // 
                // radFerme
                // 
                this.radFerme.AutoSize = true;
                this.radFerme.Location = new System.Drawing.Point(398, 18);
                this.radFerme.Name = "radFerme";
                this.radFerme.Size = new System.Drawing.Size(61, 19);
                this.radFerme.TabIndex = 1;
                this.radFerme.Text = RENSATIX.Strings.en_CA.RapportAppelService.Ferme;
                this.radFerme.UseVisualStyleBackColor = true;
                // 
                // radEnAttente
                // 
                this.radEnAttente.AutoSize = true;
                this.radEnAttente.Location = new System.Drawing.Point(306, 40);
                this.radEnAttente.Name = "radEnAttente";
                this.radEnAttente.Size = new System.Drawing.Size(80, 19);
                this.radEnAttente.TabIndex = 2;
                this.radEnAttente.Text = RENSATIX.Strings.en_CA.RapportAppelService.EnAttente;
                this.radEnAttente.UseVisualStyleBackColor = true;
                // 
                // dteDateAu
                // 
                this.dteDateAu.CalendrierOuvert = false;
                this.dteDateAu.Date = new System.DateTime(((long)(0)));
                this.dteDateAu.DateSaisie = null;
                this.dteDateAu.DateTexte = null;
                this.dteDateAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
                this.dteDateAu.FormatAfficheDate = null;
                this.dteDateAu.Location = new System.Drawing.Point(115, 42);
                this.dteDateAu.MinimumSize = new System.Drawing.Size(31, 19);
                this.dteDateAu.Name = "dteDateAu";
                this.dteDateAu.Size = new System.Drawing.Size(142, 21);
                this.dteDateAu.TabIndex = 239;
                // 
                // radOuvert
                // 
                this.radOuvert.AutoSize = true;
                this.radOuvert.Checked = true;
                this.radOuvert.Location = new System.Drawing.Point(306, 18);
                this.radOuvert.Name = "radOuvert";
                this.radOuvert.Size = new System.Drawing.Size(60, 19);
                this.radOuvert.TabIndex = 0;
                this.radOuvert.TabStop = true;
                this.radOuvert.Text = RENSATIX.Strings.en_CA.RapportAppelService.Ouvert;
                this.radOuvert.UseVisualStyleBackColor = true;
                // 
                // label22
                // 
                this.label22.AutoSize = true;
                this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label22.Location = new System.Drawing.Point(25, 17);
                this.label22.Name = "label22";
                this.label22.Size = new System.Drawing.Size(23, 15);
                this.label22.TabIndex = 240;
                this.label22.Text = "Du";
                // 
                // dteDateDu
                // 
                this.dteDateDu.CalendrierOuvert = false;
                this.dteDateDu.Date = new System.DateTime(((long)(0)));
                this.dteDateDu.DateSaisie = null;
                this.dteDateDu.DateTexte = null;
                this.dteDateDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
                this.dteDateDu.FormatAfficheDate = null;
                this.dteDateDu.Location = new System.Drawing.Point(115, 15);
                this.dteDateDu.MinimumSize = new System.Drawing.Size(31, 19);
                this.dteDateDu.Name = "dteDateDu";
                this.dteDateDu.Size = new System.Drawing.Size(142, 21);
                this.dteDateDu.TabIndex = 238;
                // 
                // label23
                // 
                this.label23.AutoSize = true;
                this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label23.Location = new System.Drawing.Point(25, 44);
                this.label23.Name = "label23";
                this.label23.Size = new System.Drawing.Size(21, 15);
                this.label23.TabIndex = 241;
                this.label23.Text = "Au";
                // 
                // label27
                // 
                this.label27.Location = new System.Drawing.Point(25, 96);
                this.label27.Name = "label27";
                this.label27.Size = new System.Drawing.Size(82, 36);
                this.label27.TabIndex = 253;
                this.label27.Text = "Fournisseur de service";
                // 
                // pnlListeClient
                //
                this.pnlListeClient.Controls.Add(this.label36);
                this.pnlListeClient.Controls.Add(this.cmbBanniere);
                this.pnlListeClient.Controls.Add(this.chkInclureContactCourriel);
                this.pnlListeClient.Controls.Add(this.cmbTypeVente);
                this.pnlListeClient.Controls.Add(this.label31);
                this.pnlListeClient.Controls.Add(this.label20);
                this.pnlListeClient.Controls.Add(this.cmbTypeDeClient);
                this.pnlListeClient.Controls.Add(this.lblVendeur);
                this.pnlListeClient.Controls.Add(this.btnRechercherUsager);
                this.pnlListeClient.Controls.Add(this.txtVendeurListe);
                this.pnlListeClient.Controls.Add(this.label16);
                this.pnlListeClient.Controls.Add(this.chkInactifListe);
                this.pnlListeClient.Controls.Add(this.chkActifListe);
                this.pnlListeClient.Controls.Add(this.customPanel3);
                this.pnlListeClient.Controls.Add(this.btnRechercherClientAListe);
                this.pnlListeClient.Controls.Add(this.txtClientAListe);
                this.pnlListeClient.Controls.Add(this.label14);
                this.pnlListeClient.Controls.Add(this.btnRechercherClientDeListe);
                this.pnlListeClient.Controls.Add(this.txtClientDeListe);
                this.pnlListeClient.Controls.Add(this.label15);
                this.pnlListeClient.Controls.Add(this.label35);
                this.pnlListeClient.Location = new System.Drawing.Point(1088, 455);
                this.pnlListeClient.Name = "pnlListeClient";
                this.pnlListeClient.Size = new System.Drawing.Size(641, 363);
                this.pnlListeClient.TabIndex = 48;
                //
                // label36
                //
                this.label36.AutoSize = true;
                this.label36.Location = new System.Drawing.Point(296, 139);
                this.label36.Name = "label36";
                this.label36.Size = new System.Drawing.Size(76, 15);
                this.label36.TabIndex = 352;
                this.label36.Text = "Inclure client";
                //
                // cmbBanniere
                //
                this.cmbBanniere.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbBanniere.DropDownWidth = 300;
                this.cmbBanniere.FormattingEnabled = true;
                this.cmbBanniere.Location = new System.Drawing.Point(132, 165);
                this.cmbBanniere.Name = "cmbBanniere";
                this.cmbBanniere.Size = new System.Drawing.Size(117, 23);
                this.cmbBanniere.TabIndex = 350;
                //
                // chkInclureContactCourriel
                //
                this.chkInclureContactCourriel.AutoSize = true;
                this.chkInclureContactCourriel.Location = new System.Drawing.Point(299, 167);
                this.chkInclureContactCourriel.Name = "chkInclureContactCourriel";
                this.chkInclureContactCourriel.Size = new System.Drawing.Size(212, 19);
                this.chkInclureContactCourriel.TabIndex = 348;
                this.chkInclureContactCourriel.TabStop = false;
                this.chkInclureContactCourriel.Text = "Inclure les contacts et les courriels";
                this.chkInclureContactCourriel.UseVisualStyleBackColor = true;
                //
                // cmbTypeVente
                //
                this.cmbTypeVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbTypeVente.DropDownWidth = 300;
                this.cmbTypeVente.FormattingEnabled = true;
                this.cmbTypeVente.Location = new System.Drawing.Point(132, 136);
                this.cmbTypeVente.Name = "cmbTypeVente";
                this.cmbTypeVente.Size = new System.Drawing.Size(117, 23);
                this.cmbTypeVente.TabIndex = 347;
                //
                // label31
                //
                this.label31.AutoSize = true;
                this.label31.Location = new System.Drawing.Point(25, 139);
                this.label31.Name = "label31";
                this.label31.Size = new System.Drawing.Size(82, 15);
                this.label31.TabIndex = 346;
                this.label31.Text = "Type de vente";
                //
                // label20
                //
                this.label20.AutoSize = true;
                this.label20.Location = new System.Drawing.Point(25, 110);
                this.label20.Name = "label20";
                this.label20.Size = new System.Drawing.Size(82, 15);
                this.label20.TabIndex = 345;
                this.label20.Text = "Type de client";
                //
                // cmbTypeDeClient
                //
                this.cmbTypeDeClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbTypeDeClient.FormattingEnabled = true;
                this.cmbTypeDeClient.Location = new System.Drawing.Point(132, 107);
                this.cmbTypeDeClient.Name = "cmbTypeDeClient";
                this.cmbTypeDeClient.Size = new System.Drawing.Size(117, 23);
                this.cmbTypeDeClient.TabIndex = 344;
                //
                // lblVendeur
                //
                this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
                this.lblVendeur.Location = new System.Drawing.Point(299, 80);
                this.lblVendeur.Name = "lblVendeur";
                this.lblVendeur.Size = new System.Drawing.Size(233, 21);
                this.lblVendeur.TabIndex = 343;
                this.lblVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //
                // btnRechercherUsager
                //
                this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
                this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherUsager.Location = new System.Drawing.Point(255, 79);
                this.btnRechercherUsager.Name = "btnRechercherUsager";
                this.btnRechercherUsager.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherUsager.TabIndex = 342;
                this.btnRechercherUsager.TabStop = false;
                this.btnRechercherUsager.UseVisualStyleBackColor = true;
                this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
                //
                // txtVendeurListe
                //
                this.txtVendeurListe.Location = new System.Drawing.Point(132, 80);
                this.txtVendeurListe.Name = "txtVendeurListe";
                this.txtVendeurListe.Size = new System.Drawing.Size(117, 21);
                this.txtVendeurListe.TabIndex = 341;
                this.txtVendeurListe.TextChanged += new System.EventHandler(this.txtVendeurListe_TextChanged);
                this.txtVendeurListe.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
                //
                // label16
                //
                this.label16.AutoSize = true;
                this.label16.Location = new System.Drawing.Point(25, 83);
                this.label16.Name = "label16";
                this.label16.Size = new System.Drawing.Size(53, 15);
                this.label16.TabIndex = 340;
                this.label16.Text = "Vendeur";
                //
                // chkInactifListe
                //
                this.chkInactifListe.AutoSize = true;
                this.chkInactifListe.Checked = true;
                this.chkInactifListe.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkInactifListe.Location = new System.Drawing.Point(461, 138);
                this.chkInactifListe.Name = "chkInactifListe";
                this.chkInactifListe.Size = new System.Drawing.Size(58, 19);
                this.chkInactifListe.TabIndex = 339;
                this.chkInactifListe.TabStop = false;
                this.chkInactifListe.Text = "Inactif";
                this.chkInactifListe.UseVisualStyleBackColor = true;
                //
                // chkActifListe
                //
                this.chkActifListe.AutoSize = true;
                this.chkActifListe.Checked = true;
                this.chkActifListe.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkActifListe.Location = new System.Drawing.Point(402, 138);
                this.chkActifListe.Name = "chkActifListe";
                this.chkActifListe.Size = new System.Drawing.Size(48, 19);
                this.chkActifListe.TabIndex = 338;
                this.chkActifListe.TabStop = false;
                this.chkActifListe.Text = "Actif";
                this.chkActifListe.UseVisualStyleBackColor = true;
                //
                // customPanel3
                //
                this.customPanel3.Controls.Add(this.rdnTrierParBanniere);
                this.customPanel3.Controls.Add(this.rdnTrierNomClientListe);
                this.customPanel3.Controls.Add(this.rdnTrierNumeroClientListe);
                this.customPanel3.Location = new System.Drawing.Point(299, 1);
                this.customPanel3.Name = "customPanel3";
                this.customPanel3.Size = new System.Drawing.Size(238, 70);
                this.customPanel3.TabIndex = 337;
                //
                // rdnTrierParBanniere
                //
                this.rdnTrierParBanniere.AutoSize = true;
                this.rdnTrierParBanniere.Location = new System.Drawing.Point(0, 45);
                this.rdnTrierParBanniere.Name = "rdnTrierParBanniere";
                this.rdnTrierParBanniere.Size = new System.Drawing.Size(167, 19);
                this.rdnTrierParBanniere.TabIndex = 2;
                this.rdnTrierParBanniere.Text = "Trier par bannière / région";
                this.rdnTrierParBanniere.UseVisualStyleBackColor = true;
                //
                // rdnTrierNomClientListe
                //
                this.rdnTrierNomClientListe.AutoSize = true;
                this.rdnTrierNomClientListe.Location = new System.Drawing.Point(0, 24);
                this.rdnTrierNomClientListe.Name = "rdnTrierNomClientListe";
                this.rdnTrierNomClientListe.Size = new System.Drawing.Size(148, 19);
                this.rdnTrierNomClientListe.TabIndex = 1;
                this.rdnTrierNomClientListe.Text = "Trier par nom de client";
                this.rdnTrierNomClientListe.UseVisualStyleBackColor = true;
                //
                // rdnTrierNumeroClientListe
                //
                this.rdnTrierNumeroClientListe.AutoSize = true;
                this.rdnTrierNumeroClientListe.Checked = true;
                this.rdnTrierNumeroClientListe.Location = new System.Drawing.Point(0, 3);
                this.rdnTrierNumeroClientListe.Name = "rdnTrierNumeroClientListe";
                this.rdnTrierNumeroClientListe.Size = new System.Drawing.Size(166, 19);
                this.rdnTrierNumeroClientListe.TabIndex = 0;
                this.rdnTrierNumeroClientListe.TabStop = true;
                this.rdnTrierNumeroClientListe.Text = "Trier par numéro de client";
                this.rdnTrierNumeroClientListe.UseVisualStyleBackColor = true;
                //
                // btnRechercherClientAListe
                //
                this.btnRechercherClientAListe.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherClientAListe.FlatAppearance.BorderSize = 0;
                this.btnRechercherClientAListe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherClientAListe.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherClientAListe.Location = new System.Drawing.Point(255, 36);
                this.btnRechercherClientAListe.Name = "btnRechercherClientAListe";
                this.btnRechercherClientAListe.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherClientAListe.TabIndex = 336;
                this.btnRechercherClientAListe.TabStop = false;
                this.btnRechercherClientAListe.UseVisualStyleBackColor = true;
                this.btnRechercherClientAListe.Click += new System.EventHandler(this.btnRechercherClientAListe_Click);
                //
                // txtClientAListe
                //
                this.txtClientAListe.Location = new System.Drawing.Point(132, 37);
                this.txtClientAListe.Name = "txtClientAListe";
                this.txtClientAListe.Size = new System.Drawing.Size(117, 21);
                this.txtClientAListe.TabIndex = 335;
                //
                // label14
                //
                this.label14.AutoSize = true;
                this.label14.Location = new System.Drawing.Point(24, 40);
                this.label14.Name = "label14";
                this.label14.Size = new System.Drawing.Size(14, 15);
                this.label14.TabIndex = 334;
                this.label14.Text = "à";
                //
                // btnRechercherClientDeListe
                //
                this.btnRechercherClientDeListe.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherClientDeListe.FlatAppearance.BorderSize = 0;
                this.btnRechercherClientDeListe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherClientDeListe.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherClientDeListe.Location = new System.Drawing.Point(255, 9);
                this.btnRechercherClientDeListe.Name = "btnRechercherClientDeListe";
                this.btnRechercherClientDeListe.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherClientDeListe.TabIndex = 333;
                this.btnRechercherClientDeListe.TabStop = false;
                this.btnRechercherClientDeListe.UseVisualStyleBackColor = true;
                this.btnRechercherClientDeListe.Click += new System.EventHandler(this.btnRechercherClientDeListe_Click);
                //
                // txtClientDeListe
                //
                this.txtClientDeListe.Location = new System.Drawing.Point(132, 10);
                this.txtClientDeListe.Name = "txtClientDeListe";
                this.txtClientDeListe.Size = new System.Drawing.Size(117, 21);
                this.txtClientDeListe.TabIndex = 332;
                this.txtClientDeListe.Validating += new System.ComponentModel.CancelEventHandler(this.txtClientDeListe_Validating);
                //
                // label15
                //
                this.label15.AutoSize = true;
                this.label15.Location = new System.Drawing.Point(24, 13);
                this.label15.Name = "label15";
                this.label15.Size = new System.Drawing.Size(55, 15);
                this.label15.TabIndex = 331;
                this.label15.Text = "Client de";
                //
                // label35
                //
                this.label35.Location = new System.Drawing.Point(25, 168);
                this.label35.Name = "label35";
                this.label35.Size = new System.Drawing.Size(106, 30);
                this.label35.TabIndex = 351;
                this.label35.Text = "Bannière / Région";
                // 
                // pnlReleve
                //
                this.pnlReleve.Controls.Add(this.btnRechercherProjetFactPmtRelever);
                this.pnlReleve.Controls.Add(this.txtProjetFactPmtRelever);
                this.pnlReleve.Controls.Add(this.label34);
                this.pnlReleve.Controls.Add(this.pnlSuccursale);
                this.pnlReleve.Controls.Add(this.pnlFiltrePaiement);
                this.pnlReleve.Controls.Add(this.pnlInclureExclure);
                this.pnlReleve.Controls.Add(this.rdnGenererEnDateDu);
                this.pnlReleve.Controls.Add(this.rdnGenererPourUnePeriode);
                this.pnlReleve.Controls.Add(this.label21);
                this.pnlReleve.Controls.Add(this.pnlFiltreFacture);
                this.pnlReleve.Controls.Add(this.chkGrouperParMois);
                this.pnlReleve.Controls.Add(this.chkGrouperParAnnee);
                this.pnlReleve.Controls.Add(this.chkGroupeParTransaction);
                this.pnlReleve.Controls.Add(this.label13);
                this.pnlReleve.Controls.Add(this.btnRechercherClientAReleve);
                this.pnlReleve.Controls.Add(this.txtClientAReleve);
                this.pnlReleve.Controls.Add(this.label10);
                this.pnlReleve.Controls.Add(this.btnRechercherClientDeReleve);
                this.pnlReleve.Controls.Add(this.txtClientDeReleve);
                this.pnlReleve.Controls.Add(this.label11);
                this.pnlReleve.Controls.Add(this.dtpAu);
                this.pnlReleve.Controls.Add(this.label9);
                this.pnlReleve.Controls.Add(this.dtpDu);
                this.pnlReleve.Controls.Add(this.label8);
                this.pnlReleve.Controls.Add(this.label12);
                this.pnlReleve.Location = new System.Drawing.Point(259, 436);
                this.pnlReleve.Name = "pnlReleve";
                this.pnlReleve.Size = new System.Drawing.Size(823, 382);
                this.pnlReleve.TabIndex = 47;
                //
                // btnRechercherProjetFactPmtRelever
                //
                this.btnRechercherProjetFactPmtRelever.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherProjetFactPmtRelever.FlatAppearance.BorderSize = 0;
                this.btnRechercherProjetFactPmtRelever.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherProjetFactPmtRelever.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherProjetFactPmtRelever.Location = new System.Drawing.Point(238, 173);
                this.btnRechercherProjetFactPmtRelever.Name = "btnRechercherProjetFactPmtRelever";
                this.btnRechercherProjetFactPmtRelever.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherProjetFactPmtRelever.TabIndex = 360;
                this.btnRechercherProjetFactPmtRelever.TabStop = false;
                this.btnRechercherProjetFactPmtRelever.UseVisualStyleBackColor = true;
                this.btnRechercherProjetFactPmtRelever.Click += new System.EventHandler(this.btnRechercherProjetFactPmtRelever_Click);
                //
                // txtProjetFactPmtRelever
                //
                this.txtProjetFactPmtRelever.Location = new System.Drawing.Point(115, 174);
                this.txtProjetFactPmtRelever.Name = "txtProjetFactPmtRelever";
                this.txtProjetFactPmtRelever.Size = new System.Drawing.Size(117, 21);
                this.txtProjetFactPmtRelever.TabIndex = 359;
                this.txtProjetFactPmtRelever.Validating += new System.ComponentModel.CancelEventHandler(this.txtProjetFactPmtRelever_Validating);
                //
                // label34
                //
                this.label34.AutoSize = true;
                this.label34.Location = new System.Drawing.Point(25, 177);
                this.label34.Name = "label34";
                this.label34.Size = new System.Drawing.Size(39, 15);
                this.label34.TabIndex = 358;
                this.label34.Text = "Projet";
                // 
                // pnlSuccursale
                // 
                this.pnlSuccursale.Controls.Add(this.cmbSuccursale);
                this.pnlSuccursale.Controls.Add(this.label30);
                this.pnlSuccursale.Location = new System.Drawing.Point(28, 224);
                this.pnlSuccursale.Name = "pnlSuccursale";
                this.pnlSuccursale.Size = new System.Drawing.Size(237, 36);
                this.pnlSuccursale.TabIndex = 357;
                //
                // cmbSuccursale
                //
                this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbSuccursale.FormattingEnabled = true;
                this.cmbSuccursale.Location = new System.Drawing.Point(87, 3);
                this.cmbSuccursale.Name = "cmbSuccursale";
                this.cmbSuccursale.Size = new System.Drawing.Size(146, 23);
                this.cmbSuccursale.TabIndex = 355;
                //
                // label30
                //
                this.label30.AutoSize = true;
                this.label30.Location = new System.Drawing.Point(-2, 6);
                this.label30.Name = "label30";
                this.label30.Size = new System.Drawing.Size(68, 15);
                this.label30.TabIndex = 354;
                this.label30.Text = "Succursale";
                // 
                // pnlFiltrePaiement
                //
                this.pnlFiltrePaiement.Controls.Add(this.chkPmtAnnule);
                this.pnlFiltrePaiement.Controls.Add(this.chkEchantillon);
                this.pnlFiltrePaiement.Controls.Add(this.chkRemboursement);
                this.pnlFiltrePaiement.Controls.Add(this.chkPaiement);
                this.pnlFiltrePaiement.Controls.Add(this.chkDepot);
                this.pnlFiltrePaiement.Controls.Add(this.cmbModePaiement);
                this.pnlFiltrePaiement.Controls.Add(this.label17);
                this.pnlFiltrePaiement.Location = new System.Drawing.Point(287, 381);
                this.pnlFiltrePaiement.Name = "pnlFiltrePaiement";
                this.pnlFiltrePaiement.Size = new System.Drawing.Size(528, 67);
                this.pnlFiltrePaiement.TabIndex = 335;
                // 
                // chkPmtAnnule
                // 
                this.chkPmtAnnule.AutoSize = true;
                this.chkPmtAnnule.Location = new System.Drawing.Point(99, 51);
                this.chkPmtAnnule.Name = "chkPmtAnnule";
                this.chkPmtAnnule.Size = new System.Drawing.Size(64, 19);
                this.chkPmtAnnule.TabIndex = 351;
                this.chkPmtAnnule.TabStop = false;
                this.chkPmtAnnule.Text = "Annulé";
                this.chkPmtAnnule.UseVisualStyleBackColor = true;
                // 
                // chkEchantillon
                // 
                this.chkEchantillon.AutoSize = true;
                this.chkEchantillon.Checked = true;
                this.chkEchantillon.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkEchantillon.Location = new System.Drawing.Point(11, 51);
                this.chkEchantillon.Name = "chkEchantillon";
                this.chkEchantillon.Size = new System.Drawing.Size(87, 19);
                this.chkEchantillon.TabIndex = 350;
                this.chkEchantillon.TabStop = false;
                this.chkEchantillon.Text = "Échantillon";
                this.chkEchantillon.UseVisualStyleBackColor = true;
                // 
                // chkRemboursement
                // 
                this.chkRemboursement.AutoSize = true;
                this.chkRemboursement.Checked = true;
                this.chkRemboursement.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkRemboursement.Location = new System.Drawing.Point(184, 32);
                this.chkRemboursement.Name = "chkRemboursement";
                this.chkRemboursement.Size = new System.Drawing.Size(119, 19);
                this.chkRemboursement.TabIndex = 349;
                this.chkRemboursement.TabStop = false;
                this.chkRemboursement.Text = "Remboursement";
                this.chkRemboursement.UseVisualStyleBackColor = true;
                // 
                // chkPaiement
                // 
                this.chkPaiement.AutoSize = true;
                this.chkPaiement.Checked = true;
                this.chkPaiement.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkPaiement.Location = new System.Drawing.Point(99, 32);
                this.chkPaiement.Name = "chkPaiement";
                this.chkPaiement.Size = new System.Drawing.Size(79, 19);
                this.chkPaiement.TabIndex = 348;
                this.chkPaiement.TabStop = false;
                this.chkPaiement.Text = "Paiement";
                this.chkPaiement.UseVisualStyleBackColor = true;
                // 
                // chkDepot
                // 
                this.chkDepot.AutoSize = true;
                this.chkDepot.Checked = true;
                this.chkDepot.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkDepot.Location = new System.Drawing.Point(11, 32);
                this.chkDepot.Name = "chkDepot";
                this.chkDepot.Size = new System.Drawing.Size(59, 19);
                this.chkDepot.TabIndex = 347;
                this.chkDepot.TabStop = false;
                this.chkDepot.Text = "Dépôt";
                this.chkDepot.UseVisualStyleBackColor = true;
                // 
                // cmbModePaiement
                // 
                this.cmbModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbModePaiement.FormattingEnabled = true;
                this.cmbModePaiement.Location = new System.Drawing.Point(125, 3);
                this.cmbModePaiement.Name = "cmbModePaiement";
                this.cmbModePaiement.Size = new System.Drawing.Size(200, 23);
                this.cmbModePaiement.TabIndex = 346;
                // 
                // label17
                // 
                this.label17.AutoSize = true;
                this.label17.Location = new System.Drawing.Point(8, 6);
                this.label17.Name = "label17";
                this.label17.Size = new System.Drawing.Size(111, 15);
                this.label17.TabIndex = 345;
                this.label17.Text = "Mode de paiement";
                // 
                // pnlInclureExclure
                // 
                this.pnlInclureExclure.Controls.Add(this.chkInclureExclure);
                this.pnlInclureExclure.Controls.Add(this.label29);
                this.pnlInclureExclure.Location = new System.Drawing.Point(287, 213);
                this.pnlInclureExclure.Name = "pnlInclureExclure";
                this.pnlInclureExclure.Size = new System.Drawing.Size(528, 151);
                this.pnlInclureExclure.TabIndex = 356;
                // 
                // chkInclureExclure
                // 
                this.chkInclureExclure.CheckOnClick = true;
                this.chkInclureExclure.FormattingEnabled = true;
                this.chkInclureExclure.Location = new System.Drawing.Point(11, 19);
                this.chkInclureExclure.Name = "chkInclureExclure";
                this.chkInclureExclure.Size = new System.Drawing.Size(314, 116);
                this.chkInclureExclure.TabIndex = 347;
                // 
                // label29
                // 
                this.label29.AutoSize = true;
                this.label29.Location = new System.Drawing.Point(9, 3);
                this.label29.Name = "label29";
                this.label29.Size = new System.Drawing.Size(94, 15);
                this.label29.TabIndex = 346;
                this.label29.Text = "Inclure / Exclure";
                // 
                // rdnGenererEnDateDu
                // 
                this.rdnGenererEnDateDu.AutoSize = true;
                this.rdnGenererEnDateDu.Location = new System.Drawing.Point(297, 41);
                this.rdnGenererEnDateDu.Name = "rdnGenererEnDateDu";
                this.rdnGenererEnDateDu.Size = new System.Drawing.Size(365, 19);
                this.rdnGenererEnDateDu.TabIndex = 353;
                this.rdnGenererEnDateDu.Text = "Générer en date du (affiche seulement les factures avec solde)";
                this.rdnGenererEnDateDu.UseVisualStyleBackColor = true;
                this.rdnGenererEnDateDu.CheckedChanged += new System.EventHandler(this.rdnGenererEnDateDu_CheckedChanged);
                // 
                // rdnGenererPourUnePeriode
                // 
                this.rdnGenererPourUnePeriode.AutoSize = true;
                this.rdnGenererPourUnePeriode.Checked = true;
                this.rdnGenererPourUnePeriode.Location = new System.Drawing.Point(297, 16);
                this.rdnGenererPourUnePeriode.Name = "rdnGenererPourUnePeriode";
                this.rdnGenererPourUnePeriode.Size = new System.Drawing.Size(167, 19);
                this.rdnGenererPourUnePeriode.TabIndex = 352;
                this.rdnGenererPourUnePeriode.TabStop = true;
                this.rdnGenererPourUnePeriode.Text = "Générer pour une période";
                this.rdnGenererPourUnePeriode.UseVisualStyleBackColor = true;
                // 
                // label21
                //
                this.label21.AutoSize = true;
                this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label21.Location = new System.Drawing.Point(280, -2);
                this.label21.Name = "label21";
                this.label21.Size = new System.Drawing.Size(378, 15);
                this.label21.TabIndex = 351;
                this.label21.Text = "Générer le rapport pour une période ou selon une date du";
                // 
                // pnlFiltreFacture
                // 
                this.pnlFiltreFacture.Controls.Add(this.chkGrouperParProvince);
                this.pnlFiltreFacture.Controls.Add(this.chkSeulementInscriptions);
                this.pnlFiltreFacture.Controls.Add(this.chkExclureInscriptions);
                this.pnlFiltreFacture.Controls.Add(this.chkExclureFacturesTaxees);
                this.pnlFiltreFacture.Controls.Add(this.chkExclureFacturesPayees);
                this.pnlFiltreFacture.Controls.Add(this.lblVendeurReleve);
                this.pnlFiltreFacture.Controls.Add(this.btnRechercherVendeurReleve);
                this.pnlFiltreFacture.Controls.Add(this.txtVendeurReleve);
                this.pnlFiltreFacture.Controls.Add(this.label18);
                this.pnlFiltreFacture.Controls.Add(this.chkCredits);
                this.pnlFiltreFacture.Controls.Add(this.chkFactures);
                this.pnlFiltreFacture.Location = new System.Drawing.Point(287, 101);
                this.pnlFiltreFacture.Name = "pnlFiltreFacture";
                this.pnlFiltreFacture.Size = new System.Drawing.Size(528, 106);
                this.pnlFiltreFacture.TabIndex = 334;
                // 
                // chkGrouperParProvince
                // 
                this.chkGrouperParProvince.AutoSize = true;
                this.chkGrouperParProvince.Location = new System.Drawing.Point(242, 36);
                this.chkGrouperParProvince.Name = "chkGrouperParProvince";
                this.chkGrouperParProvince.Size = new System.Drawing.Size(141, 19);
                this.chkGrouperParProvince.TabIndex = 352;
                this.chkGrouperParProvince.TabStop = false;
                this.chkGrouperParProvince.Text = "Grouper par province";
                this.chkGrouperParProvince.UseVisualStyleBackColor = true;
                // 
                // chkSeulementInscriptions
                // 
                this.chkSeulementInscriptions.AutoSize = true;
                this.chkSeulementInscriptions.Location = new System.Drawing.Point(11, 66);
                this.chkSeulementInscriptions.Name = "chkSeulementInscriptions";
                this.chkSeulementInscriptions.Size = new System.Drawing.Size(170, 19);
                this.chkSeulementInscriptions.TabIndex = 351;
                this.chkSeulementInscriptions.TabStop = false;
                this.chkSeulementInscriptions.Text = "Seulement les inscriptions";
                this.chkSeulementInscriptions.UseVisualStyleBackColor = true;
                this.chkSeulementInscriptions.CheckedChanged += new System.EventHandler(this.chkSeulementInscriptions_CheckedChanged);
                // 
                // chkExclureInscriptions
                // 
                this.chkExclureInscriptions.AutoSize = true;
                this.chkExclureInscriptions.Location = new System.Drawing.Point(11, 84);
                this.chkExclureInscriptions.Name = "chkExclureInscriptions";
                this.chkExclureInscriptions.Size = new System.Drawing.Size(151, 19);
                this.chkExclureInscriptions.TabIndex = 350;
                this.chkExclureInscriptions.TabStop = false;
                this.chkExclureInscriptions.Text = "Exclure les inscriptions";
                this.chkExclureInscriptions.UseVisualStyleBackColor = true;
                this.chkExclureInscriptions.CheckedChanged += new System.EventHandler(this.chkExclureInscriptions_CheckedChanged);
                // 
                // chkExclureFacturesTaxees
                // 
                this.chkExclureFacturesTaxees.AutoSize = true;
                this.chkExclureFacturesTaxees.Location = new System.Drawing.Point(242, 84);
                this.chkExclureFacturesTaxees.Name = "chkExclureFacturesTaxees";
                this.chkExclureFacturesTaxees.Size = new System.Drawing.Size(171, 19);
                this.chkExclureFacturesTaxees.TabIndex = 349;
                this.chkExclureFacturesTaxees.TabStop = false;
                this.chkExclureFacturesTaxees.Text = "Exclure les factures taxées";
                this.chkExclureFacturesTaxees.UseVisualStyleBackColor = true;
                // 
                // chkExclureFacturesPayees
                // 
                this.chkExclureFacturesPayees.AutoSize = true;
                this.chkExclureFacturesPayees.Location = new System.Drawing.Point(242, 66);
                this.chkExclureFacturesPayees.Name = "chkExclureFacturesPayees";
                this.chkExclureFacturesPayees.Size = new System.Drawing.Size(174, 19);
                this.chkExclureFacturesPayees.TabIndex = 348;
                this.chkExclureFacturesPayees.TabStop = false;
                this.chkExclureFacturesPayees.Text = "Exclure les factures payées";
                this.chkExclureFacturesPayees.UseVisualStyleBackColor = true;
                // 
                // lblVendeurReleve
                // 
                this.lblVendeurReleve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                this.lblVendeurReleve.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblVendeurReleve.ForeColor = System.Drawing.SystemColors.HotTrack;
                this.lblVendeurReleve.Location = new System.Drawing.Point(242, 7);
                this.lblVendeurReleve.Name = "lblVendeurReleve";
                this.lblVendeurReleve.Size = new System.Drawing.Size(238, 21);
                this.lblVendeurReleve.TabIndex = 347;
                this.lblVendeurReleve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // btnRechercherVendeurReleve
                // 
                this.btnRechercherVendeurReleve.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherVendeurReleve.FlatAppearance.BorderSize = 0;
                this.btnRechercherVendeurReleve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherVendeurReleve.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherVendeurReleve.Location = new System.Drawing.Point(213, 6);
                this.btnRechercherVendeurReleve.Name = "btnRechercherVendeurReleve";
                this.btnRechercherVendeurReleve.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherVendeurReleve.TabIndex = 346;
                this.btnRechercherVendeurReleve.TabStop = false;
                this.btnRechercherVendeurReleve.UseVisualStyleBackColor = true;
                this.btnRechercherVendeurReleve.Click += new System.EventHandler(this.btnRechercherVendeurReleve_Click);
                // 
                // txtVendeurReleve
                // 
                this.txtVendeurReleve.Location = new System.Drawing.Point(90, 7);
                this.txtVendeurReleve.Name = "txtVendeurReleve";
                this.txtVendeurReleve.Size = new System.Drawing.Size(117, 21);
                this.txtVendeurReleve.TabIndex = 345;
                this.txtVendeurReleve.TextChanged += new System.EventHandler(this.txtVendeurReleve_TextChanged);
                this.txtVendeurReleve.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeurReleve_Validating);
                // 
                // label18
                // 
                this.label18.AutoSize = true;
                this.label18.Location = new System.Drawing.Point(8, 10);
                this.label18.Name = "label18";
                this.label18.Size = new System.Drawing.Size(53, 15);
                this.label18.TabIndex = 344;
                this.label18.Text = "Vendeur";
                // 
                // chkCredits
                // 
                this.chkCredits.AutoSize = true;
                this.chkCredits.Checked = true;
                this.chkCredits.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkCredits.Location = new System.Drawing.Point(84, 36);
                this.chkCredits.Name = "chkCredits";
                this.chkCredits.Size = new System.Drawing.Size(58, 19);
                this.chkCredits.TabIndex = 341;
                this.chkCredits.TabStop = false;
                this.chkCredits.Text = "Crédit";
                this.chkCredits.UseVisualStyleBackColor = true;
                // 
                // chkFactures
                // 
                this.chkFactures.AutoSize = true;
                this.chkFactures.Checked = true;
                this.chkFactures.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkFactures.Location = new System.Drawing.Point(11, 36);
                this.chkFactures.Name = "chkFactures";
                this.chkFactures.Size = new System.Drawing.Size(67, 19);
                this.chkFactures.TabIndex = 340;
                this.chkFactures.TabStop = false;
                this.chkFactures.Text = "Facture";
                this.chkFactures.UseVisualStyleBackColor = true;
                // 
                // chkGrouperParMois
                // 
                this.chkGrouperParMois.AutoSize = true;
                this.chkGrouperParMois.Location = new System.Drawing.Point(435, 109);
                this.chkGrouperParMois.Name = "chkGrouperParMois";
                this.chkGrouperParMois.Size = new System.Drawing.Size(122, 19);
                this.chkGrouperParMois.TabIndex = 350;
                this.chkGrouperParMois.TabStop = false;
                this.chkGrouperParMois.Text = "Grouper par mois";
                this.chkGrouperParMois.UseVisualStyleBackColor = true;
                this.chkGrouperParMois.CheckedChanged += new System.EventHandler(this.chkGrouperParMois_CheckedChanged);
                // 
                // chkGrouperParAnnee
                // 
                this.chkGrouperParAnnee.AutoSize = true;
                this.chkGrouperParAnnee.Location = new System.Drawing.Point(299, 109);
                this.chkGrouperParAnnee.Name = "chkGrouperParAnnee";
                this.chkGrouperParAnnee.Size = new System.Drawing.Size(130, 19);
                this.chkGrouperParAnnee.TabIndex = 349;
                this.chkGrouperParAnnee.TabStop = false;
                this.chkGrouperParAnnee.Text = "Grouper par année";
                this.chkGrouperParAnnee.UseVisualStyleBackColor = true;
                this.chkGrouperParAnnee.CheckedChanged += new System.EventHandler(this.chkGrouperParAnnee_CheckedChanged);
                // 
                // chkGroupeParTransaction
                // 
                this.chkGroupeParTransaction.AutoSize = true;
                this.chkGroupeParTransaction.Location = new System.Drawing.Point(299, 136);
                this.chkGroupeParTransaction.Name = "chkGroupeParTransaction";
                this.chkGroupeParTransaction.Size = new System.Drawing.Size(155, 19);
                this.chkGroupeParTransaction.TabIndex = 333;
                this.chkGroupeParTransaction.TabStop = false;
                this.chkGroupeParTransaction.Text = "Grouper par transaction";
                this.chkGroupeParTransaction.UseVisualStyleBackColor = true;
                // 
                // label13
                // 
                this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.label13.Location = new System.Drawing.Point(7, 44);
                this.label13.Name = "label13";
                this.label13.Size = new System.Drawing.Size(20, 17);
                this.label13.TabIndex = 332;
                this.label13.Text = "*";
                // 
                // btnRechercherClientAReleve
                // 
                this.btnRechercherClientAReleve.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherClientAReleve.FlatAppearance.BorderSize = 0;
                this.btnRechercherClientAReleve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherClientAReleve.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherClientAReleve.Location = new System.Drawing.Point(239, 133);
                this.btnRechercherClientAReleve.Name = "btnRechercherClientAReleve";
                this.btnRechercherClientAReleve.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherClientAReleve.TabIndex = 330;
                this.btnRechercherClientAReleve.TabStop = false;
                this.btnRechercherClientAReleve.UseVisualStyleBackColor = true;
                this.btnRechercherClientAReleve.Click += new System.EventHandler(this.btnRechercherClientAReleve_Click);
                // 
                // txtClientAReleve
                // 
                this.txtClientAReleve.Location = new System.Drawing.Point(115, 134);
                this.txtClientAReleve.Name = "txtClientAReleve";
                this.txtClientAReleve.Size = new System.Drawing.Size(117, 21);
                this.txtClientAReleve.TabIndex = 329;
                // 
                // label10
                // 
                this.label10.AutoSize = true;
                this.label10.Location = new System.Drawing.Point(25, 137);
                this.label10.Name = "label10";
                this.label10.Size = new System.Drawing.Size(14, 15);
                this.label10.TabIndex = 328;
                this.label10.Text = "à";
                // 
                // btnRechercherClientDeReleve
                // 
                this.btnRechercherClientDeReleve.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherClientDeReleve.FlatAppearance.BorderSize = 0;
                this.btnRechercherClientDeReleve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherClientDeReleve.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherClientDeReleve.Location = new System.Drawing.Point(239, 106);
                this.btnRechercherClientDeReleve.Name = "btnRechercherClientDeReleve";
                this.btnRechercherClientDeReleve.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherClientDeReleve.TabIndex = 327;
                this.btnRechercherClientDeReleve.TabStop = false;
                this.btnRechercherClientDeReleve.UseVisualStyleBackColor = true;
                this.btnRechercherClientDeReleve.Click += new System.EventHandler(this.btnRechercherClientDeReleve_Click);
                // 
                // txtClientDeReleve
                // 
                this.txtClientDeReleve.Location = new System.Drawing.Point(115, 107);
                this.txtClientDeReleve.Name = "txtClientDeReleve";
                this.txtClientDeReleve.Size = new System.Drawing.Size(117, 21);
                this.txtClientDeReleve.TabIndex = 326;
                this.txtClientDeReleve.Validating += new System.ComponentModel.CancelEventHandler(this.txtClientDeReleve_Validating);
                // 
                // label11
                // 
                this.label11.AutoSize = true;
                this.label11.Location = new System.Drawing.Point(25, 110);
                this.label11.Name = "label11";
                this.label11.Size = new System.Drawing.Size(55, 15);
                this.label11.TabIndex = 325;
                this.label11.Text = "Client de";
                // 
                // dtpAu
                // 
                this.dtpAu.CalendrierOuvert = false;
                this.dtpAu.Date = new System.DateTime(2016, 3, 29, 0, 0, 0, 0);
                this.dtpAu.DateSaisie = null;
                this.dtpAu.DateTexte = null;
                this.dtpAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
                this.dtpAu.FormatAfficheDate = null;
                this.dtpAu.Location = new System.Drawing.Point(115, 43);
                this.dtpAu.MinimumSize = new System.Drawing.Size(23, 23);
                this.dtpAu.Name = "dtpAu";
                this.dtpAu.Size = new System.Drawing.Size(147, 23);
                this.dtpAu.TabIndex = 323;
                // 
                // label9
                // 
                this.label9.AutoSize = true;
                this.label9.Location = new System.Drawing.Point(25, 44);
                this.label9.Name = "label9";
                this.label9.Size = new System.Drawing.Size(60, 15);
                this.label9.TabIndex = 322;
                this.label9.Text = "Période à";
                // 
                // dtpDu
                // 
                this.dtpDu.CalendrierOuvert = false;
                this.dtpDu.Date = new System.DateTime(2016, 3, 29, 0, 0, 0, 0);
                this.dtpDu.DateSaisie = null;
                this.dtpDu.DateTexte = null;
                this.dtpDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
                this.dtpDu.FormatAfficheDate = null;
                this.dtpDu.Location = new System.Drawing.Point(115, 14);
                this.dtpDu.MinimumSize = new System.Drawing.Size(23, 23);
                this.dtpDu.Name = "dtpDu";
                this.dtpDu.Size = new System.Drawing.Size(147, 23);
                this.dtpDu.TabIndex = 321;
                // 
                // label8
                // 
                this.label8.AutoSize = true;
                this.label8.Location = new System.Drawing.Point(25, 15);
                this.label8.Name = "label8";
                this.label8.Size = new System.Drawing.Size(67, 15);
                this.label8.TabIndex = 320;
                this.label8.Text = "Période de";
                // 
                // label12
                // 
                this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.label12.Location = new System.Drawing.Point(7, 15);
                this.label12.Name = "label12";
                this.label12.Size = new System.Drawing.Size(20, 17);
                this.label12.TabIndex = 331;
                this.label12.Text = "*";
                // 
                // pnlPrincipal
                // 
                this.pnlPrincipal.Controls.Add(this.btnRechercherProjet);
                this.pnlPrincipal.Controls.Add(this.txtProjet);
                this.pnlPrincipal.Controls.Add(this.label32);
                this.pnlPrincipal.Controls.Add(this.chkGrouperParProjet);
                this.pnlPrincipal.Controls.Add(this.pnlAgeDesComptes);
                this.pnlPrincipal.Controls.Add(this.customPanel1);
                this.pnlPrincipal.Controls.Add(this.chkNePasImpCompteCrediteur);
                this.pnlPrincipal.Controls.Add(this.btnRechercherClientA);
                this.pnlPrincipal.Controls.Add(this.txtClientA);
                this.pnlPrincipal.Controls.Add(this.label4);
                this.pnlPrincipal.Controls.Add(this.btnRechercherClientDe);
                this.pnlPrincipal.Controls.Add(this.txtClientDe);
                this.pnlPrincipal.Controls.Add(this.label3);
                this.pnlPrincipal.Controls.Add(this.label2);
                this.pnlPrincipal.Controls.Add(this.numCycle);
                this.pnlPrincipal.Controls.Add(this.label1);
                this.pnlPrincipal.Controls.Add(this.dtpDate);
                this.pnlPrincipal.Controls.Add(this.lblToutesFacturesSaisies);
                this.pnlPrincipal.Controls.Add(this.lblEtLesFactures);
                this.pnlPrincipal.Controls.Add(this.label19);
                this.pnlPrincipal.Location = new System.Drawing.Point(259, 100);
                this.pnlPrincipal.Name = "pnlPrincipal";
                this.pnlPrincipal.Size = new System.Drawing.Size(823, 330);
                this.pnlPrincipal.TabIndex = 43;
                // 
                // btnRechercherProjet
                // 
                this.btnRechercherProjet.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherProjet.FlatAppearance.BorderSize = 0;
                this.btnRechercherProjet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherProjet.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherProjet.Location = new System.Drawing.Point(238, 196);
                this.btnRechercherProjet.Name = "btnRechercherProjet";
                this.btnRechercherProjet.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherProjet.TabIndex = 330;
                this.btnRechercherProjet.TabStop = false;
                this.btnRechercherProjet.UseVisualStyleBackColor = true;
                this.btnRechercherProjet.Click += new System.EventHandler(this.btnRechercherProjet_Click);
                // 
                // txtProjet
                // 
                this.txtProjet.Location = new System.Drawing.Point(115, 197);
                this.txtProjet.Name = "txtProjet";
                this.txtProjet.Size = new System.Drawing.Size(117, 21);
                this.txtProjet.TabIndex = 329;
                this.txtProjet.Validating += new System.ComponentModel.CancelEventHandler(this.txtProjet_Validating);
                // 
                // label32
                // 
                this.label32.AutoSize = true;
                this.label32.Location = new System.Drawing.Point(25, 200);
                this.label32.Name = "label32";
                this.label32.Size = new System.Drawing.Size(39, 15);
                this.label32.TabIndex = 328;
                this.label32.Text = "Projet";
                // 
                // chkGrouperParProjet
                // 
                this.chkGrouperParProjet.AutoSize = true;
                this.chkGrouperParProjet.Location = new System.Drawing.Point(29, 305);
                this.chkGrouperParProjet.Name = "chkGrouperParProjet";
                this.chkGrouperParProjet.Size = new System.Drawing.Size(126, 19);
                this.chkGrouperParProjet.TabIndex = 327;
                this.chkGrouperParProjet.TabStop = false;
                this.chkGrouperParProjet.Text = "Grouper par projet";
                this.chkGrouperParProjet.UseVisualStyleBackColor = true;
                //
                // pnlAgeDesComptes
                //
                this.pnlAgeDesComptes.Controls.Add(this.rdnTousAgeDesComptes);
                this.pnlAgeDesComptes.Controls.Add(this.rdnSeulementDepotAgeDesComptes);
                this.pnlAgeDesComptes.Controls.Add(this.rdnSeulementFacturesAgesDesComptes);
                this.pnlAgeDesComptes.Location = new System.Drawing.Point(287, 120);
                this.pnlAgeDesComptes.Name = "pnlAgeDesComptes";
                this.pnlAgeDesComptes.Size = new System.Drawing.Size(238, 73);
                this.pnlAgeDesComptes.TabIndex = 47;
                this.pnlAgeDesComptes.Visible = false;
                // 
                // rdnTousAgeDesComptes
                // 
                this.rdnTousAgeDesComptes.AutoSize = true;
                this.rdnTousAgeDesComptes.Checked = true;
                this.rdnTousAgeDesComptes.Location = new System.Drawing.Point(12, 45);
                this.rdnTousAgeDesComptes.Name = "rdnTousAgeDesComptes";
                this.rdnTousAgeDesComptes.Size = new System.Drawing.Size(52, 19);
                this.rdnTousAgeDesComptes.TabIndex = 2;
                this.rdnTousAgeDesComptes.TabStop = true;
                this.rdnTousAgeDesComptes.Text = "Tous";
                this.rdnTousAgeDesComptes.UseVisualStyleBackColor = true;
                // 
                // rdnSeulementDepotAgeDesComptes
                // 
                this.rdnSeulementDepotAgeDesComptes.AutoSize = true;
                this.rdnSeulementDepotAgeDesComptes.Location = new System.Drawing.Point(12, 24);
                this.rdnSeulementDepotAgeDesComptes.Name = "rdnSeulementDepotAgeDesComptes";
                this.rdnSeulementDepotAgeDesComptes.Size = new System.Drawing.Size(144, 19);
                this.rdnSeulementDepotAgeDesComptes.TabIndex = 1;
                this.rdnSeulementDepotAgeDesComptes.Text = "Seulement les dépôts";
                this.rdnSeulementDepotAgeDesComptes.UseVisualStyleBackColor = true;
                // 
                // rdnSeulementFacturesAgesDesComptes
                // 
                this.rdnSeulementFacturesAgesDesComptes.AutoSize = true;
                this.rdnSeulementFacturesAgesDesComptes.Location = new System.Drawing.Point(12, 3);
                this.rdnSeulementFacturesAgesDesComptes.Name = "rdnSeulementFacturesAgesDesComptes";
                this.rdnSeulementFacturesAgesDesComptes.Size = new System.Drawing.Size(150, 19);
                this.rdnSeulementFacturesAgesDesComptes.TabIndex = 0;
                this.rdnSeulementFacturesAgesDesComptes.Text = "Seulement les factures";
                this.rdnSeulementFacturesAgesDesComptes.UseVisualStyleBackColor = true;
                // 
                // customPanel1
                // 
                this.customPanel1.Controls.Add(this.chkSautPageVendeur);
                this.customPanel1.Controls.Add(this.rdnTrierNumVendeur);
                this.customPanel1.Controls.Add(this.rdnTrierCleTri);
                this.customPanel1.Controls.Add(this.rdnTrierNomClient);
                this.customPanel1.Controls.Add(this.rdnTrierNumClient);
                this.customPanel1.Location = new System.Drawing.Point(287, 6);
                this.customPanel1.Name = "customPanel1";
                this.customPanel1.Size = new System.Drawing.Size(238, 111);
                this.customPanel1.TabIndex = 48;
                // 
                // chkSautPageVendeur
                // 
                this.chkSautPageVendeur.AutoSize = true;
                this.chkSautPageVendeur.Checked = true;
                this.chkSautPageVendeur.CheckState = System.Windows.Forms.CheckState.Checked;
                this.chkSautPageVendeur.Enabled = false;
                this.chkSautPageVendeur.Location = new System.Drawing.Point(38, 87);
                this.chkSautPageVendeur.Name = "chkSautPageVendeur";
                this.chkSautPageVendeur.Size = new System.Drawing.Size(99, 19);
                this.chkSautPageVendeur.TabIndex = 4;
                this.chkSautPageVendeur.Text = "Saut de page";
                this.chkSautPageVendeur.UseVisualStyleBackColor = true;
                // 
                // rdnTrierNumVendeur
                // 
                this.rdnTrierNumVendeur.AutoSize = true;
                this.rdnTrierNumVendeur.Location = new System.Drawing.Point(12, 65);
                this.rdnTrierNumVendeur.Name = "rdnTrierNumVendeur";
                this.rdnTrierNumVendeur.Size = new System.Drawing.Size(181, 19);
                this.rdnTrierNumVendeur.TabIndex = 2;
                this.rdnTrierNumVendeur.Text = "Trier par numéro de vendeur";
                this.rdnTrierNumVendeur.UseVisualStyleBackColor = true;
                this.rdnTrierNumVendeur.CheckedChanged += new System.EventHandler(this.rdnTrierNumVendeur_CheckedChanged);
                // 
                // rdnTrierCleTri
                // 
                this.rdnTrierCleTri.AutoSize = true;
                this.rdnTrierCleTri.Location = new System.Drawing.Point(12, 45);
                this.rdnTrierCleTri.Name = "rdnTrierCleTri";
                this.rdnTrierCleTri.Size = new System.Drawing.Size(120, 19);
                this.rdnTrierCleTri.TabIndex = 3;
                this.rdnTrierCleTri.Text = "Trier par clé de tri";
                this.rdnTrierCleTri.UseVisualStyleBackColor = true;
                // 
                // rdnTrierNomClient
                // 
                this.rdnTrierNomClient.AutoSize = true;
                this.rdnTrierNomClient.Location = new System.Drawing.Point(12, 24);
                this.rdnTrierNomClient.Name = "rdnTrierNomClient";
                this.rdnTrierNomClient.Size = new System.Drawing.Size(148, 19);
                this.rdnTrierNomClient.TabIndex = 1;
                this.rdnTrierNomClient.Text = "Trier par nom de client";
                this.rdnTrierNomClient.UseVisualStyleBackColor = true;
                // 
                // rdnTrierNumClient
                // 
                this.rdnTrierNumClient.AutoSize = true;
                this.rdnTrierNumClient.Checked = true;
                this.rdnTrierNumClient.Location = new System.Drawing.Point(12, 3);
                this.rdnTrierNumClient.Name = "rdnTrierNumClient";
                this.rdnTrierNumClient.Size = new System.Drawing.Size(166, 19);
                this.rdnTrierNumClient.TabIndex = 0;
                this.rdnTrierNumClient.TabStop = true;
                this.rdnTrierNumClient.Text = "Trier par numéro de client";
                this.rdnTrierNumClient.UseVisualStyleBackColor = true;

                //
                // chkNePasImpCompteCrediteur
                //
                this.chkNePasImpCompteCrediteur.AutoSize = true;
                this.chkNePasImpCompteCrediteur.Location = new System.Drawing.Point(29, 283);
                this.chkNePasImpCompteCrediteur.Name = "chkNePasImpCompteCrediteur";
                this.chkNePasImpCompteCrediteur.Size = new System.Drawing.Size(244, 19);
                this.chkNePasImpCompteCrediteur.TabIndex = 325;
                this.chkNePasImpCompteCrediteur.TabStop = false;
                this.chkNePasImpCompteCrediteur.Text = "Ne pas imprimer les comptes créditeurs";
                this.chkNePasImpCompteCrediteur.UseVisualStyleBackColor = true;
                // 
                // btnRechercherClientA
                // 
                this.btnRechercherClientA.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherClientA.FlatAppearance.BorderSize = 0;
                this.btnRechercherClientA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherClientA.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherClientA.Location = new System.Drawing.Point(238, 154);
                this.btnRechercherClientA.Name = "btnRechercherClientA";
                this.btnRechercherClientA.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherClientA.TabIndex = 324;
                this.btnRechercherClientA.TabStop = false;
                this.btnRechercherClientA.UseVisualStyleBackColor = true;
                this.btnRechercherClientA.Click += new System.EventHandler(this.btnRechercherClientA_Click);
                // 
                // txtClientA
                // 
                this.txtClientA.Location = new System.Drawing.Point(115, 155);
                this.txtClientA.Name = "txtClientA";
                this.txtClientA.Size = new System.Drawing.Size(117, 21);
                this.txtClientA.TabIndex = 323;
                // 
                // label4
                // 
                this.label4.AutoSize = true;
                this.label4.Location = new System.Drawing.Point(25, 158);
                this.label4.Name = "label4";
                this.label4.Size = new System.Drawing.Size(14, 15);
                this.label4.TabIndex = 322;
                this.label4.Text = "à";
                // 
                // btnRechercherClientDe
                // 
                this.btnRechercherClientDe.Cursor = System.Windows.Forms.Cursors.Hand;
                this.btnRechercherClientDe.FlatAppearance.BorderSize = 0;
                this.btnRechercherClientDe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnRechercherClientDe.Image = global::RENSATIX.Properties.Resources.magnifier;
                this.btnRechercherClientDe.Location = new System.Drawing.Point(238, 127);
                this.btnRechercherClientDe.Name = "btnRechercherClientDe";
                this.btnRechercherClientDe.Size = new System.Drawing.Size(23, 23);
                this.btnRechercherClientDe.TabIndex = 321;
                this.btnRechercherClientDe.TabStop = false;
                this.btnRechercherClientDe.UseVisualStyleBackColor = true;
                this.btnRechercherClientDe.Click += new System.EventHandler(this.btnRechercherClientDe_Click);
                // 
                // txtClientDe
                // 
                this.txtClientDe.Location = new System.Drawing.Point(115, 128);
                this.txtClientDe.Name = "txtClientDe";
                this.txtClientDe.Size = new System.Drawing.Size(117, 21);
                this.txtClientDe.TabIndex = 320;
                this.txtClientDe.Validating += new System.ComponentModel.CancelEventHandler(this.txtClientDe_Validating);
                // 
                // label3
                // 
                this.label3.AutoSize = true;
                this.label3.Location = new System.Drawing.Point(25, 131);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(55, 15);
                this.label3.TabIndex = 319;
                this.label3.Text = "Client de";
                // 
                // label2
                // 
                this.label2.AutoSize = true;
                this.label2.Location = new System.Drawing.Point(781, 11);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(34, 15);
                this.label2.TabIndex = 318;
                this.label2.Text = "jours";
                // 
                // numCycle
                // 
                this.numCycle.Location = new System.Drawing.Point(735, 9);
                this.numCycle.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
                this.numCycle.Name = "numCycle";
                this.numCycle.Size = new System.Drawing.Size(40, 21);
                this.numCycle.TabIndex = 317;
                this.numCycle.TabStop = false;
                this.numCycle.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.Location = new System.Drawing.Point(676, 11);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(53, 15);
                this.label1.TabIndex = 316;
                this.label1.Text = "Cycle de";
                // 
                // dtpDate
                // 
                this.dtpDate.CalendrierOuvert = false;
                this.dtpDate.Date = new System.DateTime(2016, 3, 29, 0, 0, 0, 0);
                this.dtpDate.DateSaisie = null;
                this.dtpDate.DateTexte = null;
                this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
                this.dtpDate.FormatAfficheDate = null;
                this.dtpDate.Location = new System.Drawing.Point(115, 26);
                this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
                this.dtpDate.Name = "dtpDate";
                this.dtpDate.Size = new System.Drawing.Size(147, 23);
                this.dtpDate.TabIndex = 0;
                // 
                // lblToutesFacturesSaisies
                // 
                this.lblToutesFacturesSaisies.AutoSize = true;
                this.lblToutesFacturesSaisies.Location = new System.Drawing.Point(25, 9);
                this.lblToutesFacturesSaisies.Name = "lblToutesFacturesSaisies";
                this.lblToutesFacturesSaisies.Size = new System.Drawing.Size(230, 15);
                this.lblToutesFacturesSaisies.TabIndex = 314;
                this.lblToutesFacturesSaisies.Text = "Toutes les inscriptions saisies en date du";
                // 
                // lblEtLesFactures
                // 
                this.lblEtLesFactures.Location = new System.Drawing.Point(25, 49);
                this.lblEtLesFactures.Name = "lblEtLesFactures";
                this.lblEtLesFactures.Size = new System.Drawing.Size(249, 32);
                this.lblEtLesFactures.TabIndex = 315;
                this.lblEtLesFactures.Text = "et les inscriptions inférieures à cette date seront contenues dans le rapport";
                // 
                // label19
                // 
                this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.label19.Location = new System.Drawing.Point(7, 9);
                this.label19.Name = "label19";
                this.label19.Size = new System.Drawing.Size(20, 17);
                this.label19.TabIndex = 326;
                this.label19.Text = "*";
                // 
                // frmRapportClient
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(1800, 830);
                this.Controls.Add(this.pnlAppelsService);
                this.Controls.Add(this.pnlListeClient);
                this.Controls.Add(this.pnlReleve);
                this.Controls.Add(this.label7);
                this.Controls.Add(this.label6);
                this.Controls.Add(this.label5);
                this.Controls.Add(this.pnlPrincipal);
                this.Controls.Add(this.lstBoxRapport);
                this.Controls.Add(this.qRibbonCaption1);
                this.Controls.Add(this.qToolBar1);
                this.Controls.Add(this.lblRapport);
                this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "frmRapportClient";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Rapport client";
                ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.lstBoxRapport)).EndInit();
                this.pnlAppelsService.ResumeLayout(false);
                this.pnlAppelsService.PerformLayout();
                this.pnlListeClient.ResumeLayout(false);
                this.pnlListeClient.PerformLayout();
                this.customPanel3.ResumeLayout(false);
                this.customPanel3.PerformLayout();
                this.pnlReleve.ResumeLayout(false);
                this.pnlReleve.PerformLayout();
                this.pnlSuccursale.ResumeLayout(false);
                this.pnlSuccursale.PerformLayout();
                this.pnlFiltrePaiement.ResumeLayout(false);
                this.pnlFiltrePaiement.PerformLayout();
                this.pnlInclureExclure.ResumeLayout(false);
                this.pnlInclureExclure.PerformLayout();
                this.pnlFiltreFacture.ResumeLayout(false);
                this.pnlFiltreFacture.PerformLayout();
                this.pnlPrincipal.ResumeLayout(false);
                this.pnlPrincipal.PerformLayout();
                this.pnlAgeDesComptes.ResumeLayout(false);
                this.pnlAgeDesComptes.PerformLayout();
                this.customPanel1.ResumeLayout(false);
                this.customPanel1.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numCycle)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

                    }

        #endregion
    }
}
