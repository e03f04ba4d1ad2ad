namespace RENSATIX
{
    public partial class frmRabais2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRabais2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrRabais = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbRabQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmRechercherEntente = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dtpValideJusquau = new ControlesRensatix.ChoixDate();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpDateEntente = new ControlesRensatix.ChoixDate();
            this.label8 = new System.Windows.Forms.Label();
            this.lblNouvelleEntente = new System.Windows.Forms.Label();
            this.txtNomEntente = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblEnregistrementClient = new System.Windows.Forms.Label();
            this.txtFiltreClient = new Qios.DevSuite.Components.QInputBox();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjouterClients = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolItem3 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrerEscompte = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmEnregistrerTypePrix = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmRetirerClientsEntente = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.chkEntenteExpire = new System.Windows.Forms.CheckBox();
            this.qToolBar5 = new Qios.DevSuite.Components.QToolBar();
            this.qitmEnvoieListeDePrix = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar6 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnRechercherEntente = new System.Windows.Forms.PictureBox();
            this.chkDefaut = new System.Windows.Forms.CheckBox();
            this.btnMsgHelpDefaut = new System.Windows.Forms.PictureBox();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabEntenteParProduit = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label11 = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjouterProduit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolItem1 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrerPrixProduit = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmAugmenterDiminuerPrix = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmImporterProduit = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmRetirerProduitsEntente = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.dgvProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorieProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrixRegulier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrixSpecial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrixProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtProduitFiltre = new Qios.DevSuite.Components.QInputBox();
            this.lblEnregistrementProduit = new System.Windows.Forms.Label();
            this.tabEntenteParCategorie = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.cmbFabricant = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.qToolBar4 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjouterCategorie = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAjouterCategorie2 = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmAjouterFabricant = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qToolItem4 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrerEscompteCategorie = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmEnregistrerTypePrixCategorie = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmImporterCategorie = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmRetirerEntenteCategorie = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.dgvCategories = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCodeCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompteCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte2Categorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte3Categorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix1Categorie = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColPrix2Categorie = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColPrix3Categorie = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSelectionnerCategorie = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblEnregistrementCategorie = new System.Windows.Forms.Label();
            this.dgvClientsEntenteProduit = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColClientEntenteProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompte03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix1Client = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColPrix2Client = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColPrix3Client = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSelectionnerClient = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherEntente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMsgHelpDefaut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabEntenteParProduit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            this.tabEntenteParCategorie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientsEntenteProduit)).BeginInit();
            this.SuspendLayout();
            // 
            // qrRabais
            // 
            this.qrRabais.Location = new System.Drawing.Point(0, 0);
            this.qrRabais.Name = "qrRabais";
            this.qrRabais.Size = new System.Drawing.Size(1238, 28);
            this.qrRabais.TabIndex = 3;
            this.qrRabais.Text = "Entente de prix client";
            // 
            // qtbRabQuitter
            // 
            this.qtbRabQuitter.Configuration.CanClose = false;
            this.qtbRabQuitter.Configuration.CanCustomize = false;
            this.qtbRabQuitter.Configuration.CanMove = false;
            this.qtbRabQuitter.Location = new System.Drawing.Point(-1, 27);
            this.qtbRabQuitter.Name = "qtbRabQuitter";
            this.qtbRabQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbRabQuitter.RequestedPosition = 2;
            this.qtbRabQuitter.RowIndex = 0;
            this.qtbRabQuitter.Size = new System.Drawing.Size(259, 30);
            this.qtbRabQuitter.TabIndex = 9;
            this.qtbRabQuitter.ToolBarIndex = 0;
            this.qtbRabQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = global::RENSATIX.Strings.en_CA.ParametreRabaisAuxClients.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = global::RENSATIX.Strings.en_CA.ParametreRabaisAuxClients.ViderLecran;
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = global::RENSATIX.Strings.en_CA.ParametreRabaisAuxClients.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(1007, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(219, 30);
            this.qToolBar1.TabIndex = 10;
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmRechercherEntente});
            this.qToolBar1.Visible = false;
            // 
            // qitmRechercherEntente
            // 
            this.qitmRechercherEntente.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRechercherEntente.Icon")));
            this.qitmRechercherEntente.Title = "Rechercher une entente existante";
            // 
            // dtpValideJusquau
            // 
            this.dtpValideJusquau.CalendrierOuvert = false;
            this.dtpValideJusquau.Date = new System.DateTime(2022, 1, 31, 0, 0, 0, 0);
            this.dtpValideJusquau.DateSaisie = null;
            this.dtpValideJusquau.DateTexte = null;
            this.dtpValideJusquau.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpValideJusquau.FormatAfficheDate = null;
            this.dtpValideJusquau.Location = new System.Drawing.Point(462, 114);
            this.dtpValideJusquau.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpValideJusquau.Name = "dtpValideJusquau";
            this.dtpValideJusquau.Size = new System.Drawing.Size(140, 27);
            this.dtpValideJusquau.TabIndex = 20;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(315, 115);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 15);
            this.label9.TabIndex = 19;
            this.label9.Text = "Valide jusqu\'au";
            // 
            // dtpDateEntente
            // 
            this.dtpDateEntente.CalendrierOuvert = false;
            this.dtpDateEntente.Date = new System.DateTime(2022, 1, 31, 0, 0, 0, 0);
            this.dtpDateEntente.DateSaisie = null;
            this.dtpDateEntente.DateTexte = null;
            this.dtpDateEntente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateEntente.FormatAfficheDate = null;
            this.dtpDateEntente.Location = new System.Drawing.Point(462, 87);
            this.dtpDateEntente.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateEntente.Name = "dtpDateEntente";
            this.dtpDateEntente.Size = new System.Drawing.Size(140, 23);
            this.dtpDateEntente.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(315, 89);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(141, 15);
            this.label8.TabIndex = 17;
            this.label8.Text = "Date d\'entrée en vigueur";
            // 
            // lblNouvelleEntente
            // 
            this.lblNouvelleEntente.AutoSize = true;
            this.lblNouvelleEntente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouvelleEntente.Location = new System.Drawing.Point(4, 64);
            this.lblNouvelleEntente.Name = "lblNouvelleEntente";
            this.lblNouvelleEntente.Size = new System.Drawing.Size(56, 15);
            this.lblNouvelleEntente.TabIndex = 16;
            this.lblNouvelleEntente.Text = "Entente";
            // 
            // txtNomEntente
            // 
            this.txtNomEntente.Location = new System.Drawing.Point(59, 86);
            this.txtNomEntente.MaxLength = 255;
            this.txtNomEntente.Name = "txtNomEntente";
            this.txtNomEntente.Size = new System.Drawing.Size(200, 21);
            this.txtNomEntente.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 15);
            this.label6.TabIndex = 14;
            this.label6.Text = "Nom";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkRed;
            this.label13.Location = new System.Drawing.Point(301, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 24);
            this.label13.TabIndex = 21;
            this.label13.Text = "*";
            // 
            // lblEnregistrementClient
            // 
            this.lblEnregistrementClient.AutoSize = true;
            this.lblEnregistrementClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrementClient.ForeColor = System.Drawing.Color.DarkRed;
            this.lblEnregistrementClient.Location = new System.Drawing.Point(318, 157);
            this.lblEnregistrementClient.Name = "lblEnregistrementClient";
            this.lblEnregistrementClient.Size = new System.Drawing.Size(180, 15);
            this.lblEnregistrementClient.TabIndex = 151;
            this.lblEnregistrementClient.Text = "Enregistrement en cours ...";
            this.lblEnregistrementClient.Visible = false;
            // 
            // txtFiltreClient
            // 
            this.txtFiltreClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFiltreClient.CueText = "Filtrer client(s)";
            this.txtFiltreClient.Location = new System.Drawing.Point(7, 180);
            this.txtFiltreClient.Name = "txtFiltreClient";
            this.txtFiltreClient.Size = new System.Drawing.Size(308, 21);
            this.txtFiltreClient.TabIndex = 153;
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.ExpandOnItemClick = true;
            this.qToolBar3.Location = new System.Drawing.Point(321, 175);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(301, 30);
            this.qToolBar3.TabIndex = 152;
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjouterClients,
            this.qToolItem3});
            // 
            // qitmAjouterClients
            // 
            this.qitmAjouterClients.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterClients.Icon")));
            this.qitmAjouterClients.Title = "Ajouter client(s)";
            this.qitmAjouterClients.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterClients_MenuItemActivated);
            // 
            // qToolItem3
            // 
            this.qToolItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("qToolItem3.Icon")));
            this.qToolItem3.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnregistrerEscompte,
            this.qitmEnregistrerTypePrix,
            this.qitmRetirerClientsEntente});
            this.qToolItem3.Title = "Client(s) sélectionné(s)";
            // 
            // qitmEnregistrerEscompte
            // 
            this.qitmEnregistrerEscompte.Title = "Enregistrer un escompte";
            this.qitmEnregistrerEscompte.Visible = false;
            this.qitmEnregistrerEscompte.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerEscompte_MenuItemActivated);
            // 
            // qitmEnregistrerTypePrix
            // 
            this.qitmEnregistrerTypePrix.Title = "Enregistrer un prix (prix 1, prix 2, prix 3)";
            this.qitmEnregistrerTypePrix.Visible = false;
            this.qitmEnregistrerTypePrix.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerTypePrix_MenuItemActivated);
            // 
            // qitmRetirerClientsEntente
            // 
            this.qitmRetirerClientsEntente.Title = "Retirer de l\'entente";
            this.qitmRetirerClientsEntente.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRetirerClientsEntente_MenuItemActivated);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(4, 159);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(146, 15);
            this.label10.TabIndex = 150;
            this.label10.Text = "Clients dans l\'entente";
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(3, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 24);
            this.label1.TabIndex = 155;
            this.label1.Text = "*";
            // 
            // chkEntenteExpire
            // 
            this.chkEntenteExpire.AutoSize = true;
            this.chkEntenteExpire.Location = new System.Drawing.Point(318, 139);
            this.chkEntenteExpire.Name = "chkEntenteExpire";
            this.chkEntenteExpire.Size = new System.Drawing.Size(161, 19);
            this.chkEntenteExpire.TabIndex = 156;
            this.chkEntenteExpire.Text = "L\'entente expire après le";
            this.chkEntenteExpire.UseVisualStyleBackColor = true;
            this.chkEntenteExpire.Visible = false;
            // 
            // qToolBar5
            // 
            this.qToolBar5.Configuration.CanClose = false;
            this.qToolBar5.Configuration.CanCustomize = false;
            this.qToolBar5.Configuration.CanMove = false;
            this.qToolBar5.Location = new System.Drawing.Point(375, 27);
            this.qToolBar5.Name = "qToolBar5";
            this.qToolBar5.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar5.RequestedPosition = 2;
            this.qToolBar5.RowIndex = 0;
            this.qToolBar5.Size = new System.Drawing.Size(252, 30);
            this.qToolBar5.TabIndex = 157;
            this.qToolBar5.ToolBarIndex = 0;
            this.qToolBar5.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnvoieListeDePrix});
            // 
            // qitmEnvoieListeDePrix
            // 
            this.qitmEnvoieListeDePrix.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnvoieListeDePrix.Icon")));
            this.qitmEnvoieListeDePrix.Title = "Envoyer les ententes de prix aux clients";
            this.qitmEnvoieListeDePrix.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnvoieListeDePrix_MenuItemActivated);
            // 
            // qToolBar6
            // 
            this.qToolBar6.Configuration.CanClose = false;
            this.qToolBar6.Configuration.CanCustomize = false;
            this.qToolBar6.Configuration.CanMove = false;
            this.qToolBar6.Location = new System.Drawing.Point(264, 27);
            this.qToolBar6.Name = "qToolBar6";
            this.qToolBar6.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar6.RequestedPosition = 2;
            this.qToolBar6.RowIndex = 0;
            this.qToolBar6.Size = new System.Drawing.Size(105, 30);
            this.qToolBar6.TabIndex = 158;
            this.qToolBar6.ToolBarIndex = 0;
            this.qToolBar6.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // btnRechercherEntente
            // 
            this.btnRechercherEntente.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercherEntente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherEntente.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherEntente.Image")));
            this.btnRechercherEntente.Location = new System.Drawing.Point(265, 87);
            this.btnRechercherEntente.Name = "btnRechercherEntente";
            this.btnRechercherEntente.Size = new System.Drawing.Size(22, 20);
            this.btnRechercherEntente.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercherEntente.TabIndex = 159;
            this.btnRechercherEntente.TabStop = false;
            this.btnRechercherEntente.Click += new System.EventHandler(this.btnRechercherEntente_Click);
            // 
            // chkDefaut
            // 
            this.chkDefaut.AutoSize = true;
            this.chkDefaut.Location = new System.Drawing.Point(59, 114);
            this.chkDefaut.Name = "chkDefaut";
            this.chkDefaut.Size = new System.Drawing.Size(126, 19);
            this.chkDefaut.TabIndex = 160;
            this.chkDefaut.Text = "Entente par défaut";
            this.chkDefaut.UseVisualStyleBackColor = true;
            // 
            // btnMsgHelpDefaut
            // 
            this.btnMsgHelpDefaut.BackColor = System.Drawing.Color.Transparent;
            this.btnMsgHelpDefaut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsgHelpDefaut.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnMsgHelpDefaut.Location = new System.Drawing.Point(31, 113);
            this.btnMsgHelpDefaut.Name = "btnMsgHelpDefaut";
            this.btnMsgHelpDefaut.Size = new System.Drawing.Size(22, 20);
            this.btnMsgHelpDefaut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnMsgHelpDefaut.TabIndex = 161;
            this.btnMsgHelpDefaut.TabStop = false;
            this.btnMsgHelpDefaut.Click += new System.EventHandler(this.btnMsgHelpDefaut_Click);
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(610, 604);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.Controls.Add(this.tabEntenteParProduit);
            this.customTabCtrl1.Controls.Add(this.tabEntenteParCategorie);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(628, 126);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(610, 604);
            this.customTabCtrl1.TabIndex = 154;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl1.SelectedIndexChanged += new System.EventHandler(this.customTabCtrl1_SelectedIndexChanged);
            // 
            // tabEntenteParProduit
            // 
            this.tabEntenteParProduit.Controls.Add(this.label11);
            this.tabEntenteParProduit.Controls.Add(this.qToolBar2);
            this.tabEntenteParProduit.Controls.Add(this.dgvProduits);
            this.tabEntenteParProduit.Controls.Add(this.txtProduitFiltre);
            this.tabEntenteParProduit.Controls.Add(this.lblEnregistrementProduit);
            this.tabEntenteParProduit.Image = null;
            this.tabEntenteParProduit.ImageSize = new System.Drawing.Size(16, 16);
            this.tabEntenteParProduit.Location = new System.Drawing.Point(0, 23);
            this.tabEntenteParProduit.Name = "tabEntenteParProduit";
            this.tabEntenteParProduit.ShowCloseButton = true;
            this.tabEntenteParProduit.Size = new System.Drawing.Size(610, 581);
            this.tabEntenteParProduit.TabIndex = 1;
            this.tabEntenteParProduit.Text = "Entente par produit";
            this.tabEntenteParProduit.ThemesEnabled = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(0, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(155, 15);
            this.label11.TabIndex = 147;
            this.label11.Text = "Produits dans l\'entente";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Configuration.ExpandOnItemClick = true;
            this.qToolBar2.Location = new System.Drawing.Point(300, 26);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(310, 30);
            this.qToolBar2.TabIndex = 148;
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjouterProduit,
            this.qToolItem1});
            // 
            // qitmAjouterProduit
            // 
            this.qitmAjouterProduit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterProduit.Icon")));
            this.qitmAjouterProduit.Title = "Ajouter produit(s)";
            this.qitmAjouterProduit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterProduit_MenuItemActivated);
            // 
            // qToolItem1
            // 
            this.qToolItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("qToolItem1.Icon")));
            this.qToolItem1.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnregistrerPrixProduit,
            this.qitmAugmenterDiminuerPrix,
            this.qitmImporterProduit,
            this.qitmRetirerProduitsEntente});
            this.qToolItem1.Title = "Produit(s) sélectionné(s)";
            // 
            // qitmEnregistrerPrixProduit
            // 
            this.qitmEnregistrerPrixProduit.Title = "Enregistrer un prix";
            this.qitmEnregistrerPrixProduit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerPrixProduit_MenuItemActivated);
            // 
            // qitmAugmenterDiminuerPrix
            // 
            this.qitmAugmenterDiminuerPrix.Title = "Augmenter / Diminuer un prix";
            this.qitmAugmenterDiminuerPrix.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAugmenterDiminuerPrix_MenuItemActivated);
            // 
            // qitmImporterProduit
            // 
            this.qitmImporterProduit.Title = "Importer les produits d\'une autre entente";
            this.qitmImporterProduit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterProduit_MenuItemActivated);
            // 
            // qitmRetirerProduitsEntente
            // 
            this.qitmRetirerProduitsEntente.Title = "Retirer de l\'entente";
            this.qitmRetirerProduitsEntente.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRetirerProduitsEntente_MenuItemActivated);
            // 
            // dgvProduits
            // 
            this.dgvProduits.AllowUserToAddRows = false;
            this.dgvProduits.AllowUserToDeleteRows = false;
            this.dgvProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduits.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProduit,
            this.ColDescriptionProduit,
            this.ColCategorieProduit,
            this.ColCout,
            this.ColPrixRegulier,
            this.ColPrixSpecial,
            this.ColPrixProduit,
            this.ColPrix2,
            this.ColPrix3,
            this.ColSelectionner});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvProduits.EnableHeadersVisualStyles = false;
            this.dgvProduits.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.Location = new System.Drawing.Point(-2, 62);
            this.dgvProduits.MultiSelect = false;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduits.Size = new System.Drawing.Size(612, 423);
            this.dgvProduits.TabIndex = 146;
            this.dgvProduits.TabStop = false;
            this.dgvProduits.VirtualMode = true;
            this.dgvProduits.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduits_CellContentClick);
            this.dgvProduits.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduits_CellPainting);
            this.dgvProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValueNeeded);
            this.dgvProduits.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValuePushed);
            this.dgvProduits.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduits_ColumnHeaderMouseClick);
            this.dgvProduits.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduits_ColumnHeaderMouseDoubleClick);
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduit.FillWeight = 40F;
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            // 
            // ColDescriptionProduit
            // 
            this.ColDescriptionProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionProduit.FillWeight = 60F;
            this.ColDescriptionProduit.HeaderText = "Description";
            this.ColDescriptionProduit.Name = "ColDescriptionProduit";
            this.ColDescriptionProduit.ReadOnly = true;
            // 
            // ColCategorieProduit
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColCategorieProduit.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCategorieProduit.HeaderText = "Cat.";
            this.ColCategorieProduit.Name = "ColCategorieProduit";
            this.ColCategorieProduit.ReadOnly = true;
            this.ColCategorieProduit.Width = 35;
            // 
            // ColCout
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCout.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCout.HeaderText = "Coût";
            this.ColCout.Name = "ColCout";
            this.ColCout.ReadOnly = true;
            this.ColCout.Width = 65;
            // 
            // ColPrixRegulier
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrixRegulier.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColPrixRegulier.HeaderText = "Prix régulier";
            this.ColPrixRegulier.Name = "ColPrixRegulier";
            this.ColPrixRegulier.ReadOnly = true;
            this.ColPrixRegulier.Width = 65;
            // 
            // ColPrixSpecial
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Red;
            this.ColPrixSpecial.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColPrixSpecial.HeaderText = "Prix spécial";
            this.ColPrixSpecial.Name = "ColPrixSpecial";
            this.ColPrixSpecial.Width = 65;
            // 
            // ColPrixProduit
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrixProduit.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColPrixProduit.HeaderText = "Prix net 1";
            this.ColPrixProduit.Name = "ColPrixProduit";
            this.ColPrixProduit.Width = 65;
            // 
            // ColPrix2
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrix2.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColPrix2.HeaderText = "Prix net 2";
            this.ColPrix2.Name = "ColPrix2";
            this.ColPrix2.Width = 65;
            // 
            // ColPrix3
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrix3.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColPrix3.HeaderText = "Prix net 3";
            this.ColPrix3.Name = "ColPrix3";
            this.ColPrix3.Width = 65;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // txtProduitFiltre
            // 
            this.txtProduitFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduitFiltre.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduitFiltre.CueText = "Filtrer produit(s)";
            this.txtProduitFiltre.Location = new System.Drawing.Point(3, 31);
            this.txtProduitFiltre.Name = "txtProduitFiltre";
            this.txtProduitFiltre.Size = new System.Drawing.Size(220, 21);
            this.txtProduitFiltre.TabIndex = 149;
            // 
            // lblEnregistrementProduit
            // 
            this.lblEnregistrementProduit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnregistrementProduit.AutoSize = true;
            this.lblEnregistrementProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrementProduit.ForeColor = System.Drawing.Color.DarkRed;
            this.lblEnregistrementProduit.Location = new System.Drawing.Point(297, 10);
            this.lblEnregistrementProduit.Name = "lblEnregistrementProduit";
            this.lblEnregistrementProduit.Size = new System.Drawing.Size(180, 15);
            this.lblEnregistrementProduit.TabIndex = 150;
            this.lblEnregistrementProduit.Text = "Enregistrement en cours ...";
            this.lblEnregistrementProduit.Visible = false;
            // 
            // tabEntenteParCategorie
            // 
            this.tabEntenteParCategorie.Controls.Add(this.cmbFabricant);
            this.tabEntenteParCategorie.Controls.Add(this.label3);
            this.tabEntenteParCategorie.Controls.Add(this.label2);
            this.tabEntenteParCategorie.Controls.Add(this.qToolBar4);
            this.tabEntenteParCategorie.Controls.Add(this.dgvCategories);
            this.tabEntenteParCategorie.Controls.Add(this.lblEnregistrementCategorie);
            this.tabEntenteParCategorie.Image = null;
            this.tabEntenteParCategorie.ImageSize = new System.Drawing.Size(16, 16);
            this.tabEntenteParCategorie.Location = new System.Drawing.Point(0, 23);
            this.tabEntenteParCategorie.Name = "tabEntenteParCategorie";
            this.tabEntenteParCategorie.ShowCloseButton = true;
            this.tabEntenteParCategorie.Size = new System.Drawing.Size(610, 581);
            this.tabEntenteParCategorie.TabIndex = 2;
            this.tabEntenteParCategorie.Text = "Entente par catégorie";
            this.tabEntenteParCategorie.ThemesEnabled = false;
            // 
            // cmbFabricant
            // 
            this.cmbFabricant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFabricant.FormattingEnabled = true;
            this.cmbFabricant.Location = new System.Drawing.Point(89, 30);
            this.cmbFabricant.Name = "cmbFabricant";
            this.cmbFabricant.Size = new System.Drawing.Size(224, 23);
            this.cmbFabricant.TabIndex = 157;
            this.cmbFabricant.SelectedIndexChanged += new System.EventHandler(this.cmbFabricant_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 15);
            this.label3.TabIndex = 156;
            this.label3.Text = "Fabricant";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 15);
            this.label2.TabIndex = 152;
            this.label2.Text = "Catégories dans l\'entente";
            // 
            // qToolBar4
            // 
            this.qToolBar4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar4.Configuration.CanClose = false;
            this.qToolBar4.Configuration.CanCustomize = false;
            this.qToolBar4.Configuration.CanMove = false;
            this.qToolBar4.Configuration.ExpandOnItemClick = true;
            this.qToolBar4.Location = new System.Drawing.Point(319, 26);
            this.qToolBar4.Name = "qToolBar4";
            this.qToolBar4.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar4.RequestedPosition = 2;
            this.qToolBar4.RowIndex = 0;
            this.qToolBar4.Size = new System.Drawing.Size(291, 30);
            this.qToolBar4.TabIndex = 153;
            this.qToolBar4.ToolBarIndex = 0;
            this.qToolBar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjouterCategorie,
            this.qToolItem4});
            // 
            // qitmAjouterCategorie
            // 
            this.qitmAjouterCategorie.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterCategorie.Icon")));
            this.qitmAjouterCategorie.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjouterCategorie2,
            this.qitmAjouterFabricant});
            this.qitmAjouterCategorie.Title = "Ajouter";
            // 
            // qitmAjouterCategorie2
            // 
            this.qitmAjouterCategorie2.Title = "Catégorie(s)";
            this.qitmAjouterCategorie2.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterCategorie2_MenuItemActivated);
            // 
            // qitmAjouterFabricant
            // 
            this.qitmAjouterFabricant.Title = "Fabricant(s)";
            this.qitmAjouterFabricant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterFabricant_MenuItemActivated);
            // 
            // qToolItem4
            // 
            this.qToolItem4.Icon = ((System.Drawing.Icon)(resources.GetObject("qToolItem4.Icon")));
            this.qToolItem4.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnregistrerEscompteCategorie,
            this.qitmEnregistrerTypePrixCategorie,
            this.qitmImporterCategorie,
            this.qitmRetirerEntenteCategorie});
            this.qToolItem4.Title = "Catégorie(s) sélectionné(s)";
            // 
            // qitmEnregistrerEscompteCategorie
            // 
            this.qitmEnregistrerEscompteCategorie.Title = "Enregistrer un escompte";
            this.qitmEnregistrerEscompteCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerEscompteCategorie_MenuItemActivated);
            // 
            // qitmEnregistrerTypePrixCategorie
            // 
            this.qitmEnregistrerTypePrixCategorie.Title = "Enregistrer un prix (prix 1, prix 2, prix 3)";
            this.qitmEnregistrerTypePrixCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerTypePrixCategorie_MenuItemActivated);
            // 
            // qitmImporterCategorie
            // 
            this.qitmImporterCategorie.Title = "Importer les catégories d\'une autre entente";
            this.qitmImporterCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterCategorie_MenuItemActivated);
            // 
            // qitmRetirerEntenteCategorie
            // 
            this.qitmRetirerEntenteCategorie.Title = "Retirer de l\'entente";
            this.qitmRetirerEntenteCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRetirerEntenteCategorie_MenuItemActivated);
            // 
            // dgvCategories
            // 
            this.dgvCategories.AllowUserToAddRows = false;
            this.dgvCategories.AllowUserToDeleteRows = false;
            this.dgvCategories.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCategories.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCategories.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCategories.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCategories.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvCategories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCodeCategorie,
            this.ColDescriptionCategorie,
            this.ColEscompteCategorie,
            this.ColEscompte2Categorie,
            this.ColEscompte3Categorie,
            this.ColPrix1Categorie,
            this.ColPrix2Categorie,
            this.ColPrix3Categorie,
            this.ColSelectionnerCategorie});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvCategories.EnableHeadersVisualStyles = false;
            this.dgvCategories.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.Location = new System.Drawing.Point(-2, 62);
            this.dgvCategories.MultiSelect = false;
            this.dgvCategories.Name = "dgvCategories";
            this.dgvCategories.RowHeadersVisible = false;
            this.dgvCategories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategories.Size = new System.Drawing.Size(612, 447);
            this.dgvCategories.TabIndex = 151;
            this.dgvCategories.TabStop = false;
            this.dgvCategories.VirtualMode = true;
            this.dgvCategories.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategories_CellContentClick);
            this.dgvCategories.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvCategories_CellPainting);
            this.dgvCategories.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCategories_CellValueNeeded);
            this.dgvCategories.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCategories_CellValuePushed);
            this.dgvCategories.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCategories_ColumnHeaderMouseClick);
            this.dgvCategories.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCategories_ColumnHeaderMouseDoubleClick);
            // 
            // ColCodeCategorie
            // 
            this.ColCodeCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCodeCategorie.FillWeight = 30F;
            this.ColCodeCategorie.HeaderText = "Catégorie";
            this.ColCodeCategorie.Name = "ColCodeCategorie";
            this.ColCodeCategorie.ReadOnly = true;
            // 
            // ColDescriptionCategorie
            // 
            this.ColDescriptionCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionCategorie.FillWeight = 70F;
            this.ColDescriptionCategorie.HeaderText = "Description";
            this.ColDescriptionCategorie.Name = "ColDescriptionCategorie";
            this.ColDescriptionCategorie.ReadOnly = true;
            // 
            // ColEscompteCategorie
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompteCategorie.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColEscompteCategorie.HeaderText = "Esc.";
            this.ColEscompteCategorie.Name = "ColEscompteCategorie";
            this.ColEscompteCategorie.Width = 60;
            // 
            // ColEscompte2Categorie
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte2Categorie.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColEscompte2Categorie.HeaderText = "Esc. add.";
            this.ColEscompte2Categorie.Name = "ColEscompte2Categorie";
            this.ColEscompte2Categorie.Width = 63;
            // 
            // ColEscompte3Categorie
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte3Categorie.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColEscompte3Categorie.HeaderText = "Esc. add.";
            this.ColEscompte3Categorie.Name = "ColEscompte3Categorie";
            this.ColEscompte3Categorie.Width = 63;
            // 
            // ColPrix1Categorie
            // 
            this.ColPrix1Categorie.HeaderText = "Prix net 1";
            this.ColPrix1Categorie.Name = "ColPrix1Categorie";
            this.ColPrix1Categorie.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColPrix1Categorie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColPrix1Categorie.Width = 65;
            // 
            // ColPrix2Categorie
            // 
            this.ColPrix2Categorie.HeaderText = "Prix net 2";
            this.ColPrix2Categorie.Name = "ColPrix2Categorie";
            this.ColPrix2Categorie.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColPrix2Categorie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColPrix2Categorie.Width = 65;
            // 
            // ColPrix3Categorie
            // 
            this.ColPrix3Categorie.HeaderText = "Prix net 3";
            this.ColPrix3Categorie.Name = "ColPrix3Categorie";
            this.ColPrix3Categorie.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColPrix3Categorie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColPrix3Categorie.Width = 65;
            // 
            // ColSelectionnerCategorie
            // 
            this.ColSelectionnerCategorie.HeaderText = "";
            this.ColSelectionnerCategorie.Name = "ColSelectionnerCategorie";
            this.ColSelectionnerCategorie.Width = 30;
            // 
            // lblEnregistrementCategorie
            // 
            this.lblEnregistrementCategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnregistrementCategorie.AutoSize = true;
            this.lblEnregistrementCategorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrementCategorie.ForeColor = System.Drawing.Color.DarkRed;
            this.lblEnregistrementCategorie.Location = new System.Drawing.Point(316, 10);
            this.lblEnregistrementCategorie.Name = "lblEnregistrementCategorie";
            this.lblEnregistrementCategorie.Size = new System.Drawing.Size(180, 15);
            this.lblEnregistrementCategorie.TabIndex = 155;
            this.lblEnregistrementCategorie.Text = "Enregistrement en cours ...";
            this.lblEnregistrementCategorie.Visible = false;
            // 
            // dgvClientsEntenteProduit
            // 
            this.dgvClientsEntenteProduit.AllowUserToAddRows = false;
            this.dgvClientsEntenteProduit.AllowUserToDeleteRows = false;
            this.dgvClientsEntenteProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvClientsEntenteProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvClientsEntenteProduit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvClientsEntenteProduit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvClientsEntenteProduit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClientsEntenteProduit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvClientsEntenteProduit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClientsEntenteProduit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dgvClientsEntenteProduit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClientsEntenteProduit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColClientEntenteProduit,
            this.ColEscompte,
            this.ColEscompte02,
            this.ColEscompte03,
            this.ColPrix1Client,
            this.ColPrix2Client,
            this.ColPrix3Client,
            this.ColSelectionnerClient});
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClientsEntenteProduit.DefaultCellStyle = dataGridViewCellStyle20;
            this.dgvClientsEntenteProduit.EnableHeadersVisualStyles = false;
            this.dgvClientsEntenteProduit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClientsEntenteProduit.Location = new System.Drawing.Point(7, 211);
            this.dgvClientsEntenteProduit.MultiSelect = false;
            this.dgvClientsEntenteProduit.Name = "dgvClientsEntenteProduit";
            this.dgvClientsEntenteProduit.RowHeadersVisible = false;
            this.dgvClientsEntenteProduit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvClientsEntenteProduit.Size = new System.Drawing.Size(615, 519);
            this.dgvClientsEntenteProduit.TabIndex = 149;
            this.dgvClientsEntenteProduit.TabStop = false;
            this.dgvClientsEntenteProduit.VirtualMode = true;
            this.dgvClientsEntenteProduit.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClientsEntenteProduit_CellContentClick);
            this.dgvClientsEntenteProduit.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvClientsEntenteProduit_CellPainting);
            this.dgvClientsEntenteProduit.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvClientsEntenteProduit_CellValueNeeded);
            this.dgvClientsEntenteProduit.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvClientsEntenteProduit_CellValuePushed);
            this.dgvClientsEntenteProduit.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvClientsEntenteProduit_ColumnHeaderMouseClick);
            this.dgvClientsEntenteProduit.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvClientsEntenteProduit_ColumnHeaderMouseDoubleClick);
            // 
            // ColClientEntenteProduit
            // 
            this.ColClientEntenteProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClientEntenteProduit.HeaderText = "Client";
            this.ColClientEntenteProduit.Name = "ColClientEntenteProduit";
            this.ColClientEntenteProduit.ReadOnly = true;
            // 
            // ColEscompte
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte.DefaultCellStyle = dataGridViewCellStyle21;
            this.ColEscompte.HeaderText = "Esc.";
            this.ColEscompte.Name = "ColEscompte";
            this.ColEscompte.Width = 60;
            // 
            // ColEscompte02
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte02.DefaultCellStyle = dataGridViewCellStyle22;
            this.ColEscompte02.HeaderText = "Esc. add.";
            this.ColEscompte02.Name = "ColEscompte02";
            this.ColEscompte02.Width = 63;
            // 
            // ColEscompte03
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompte03.DefaultCellStyle = dataGridViewCellStyle23;
            this.ColEscompte03.HeaderText = "Esc. add.";
            this.ColEscompte03.Name = "ColEscompte03";
            this.ColEscompte03.Width = 63;
            // 
            // ColPrix1Client
            // 
            this.ColPrix1Client.HeaderText = "Prix net 1";
            this.ColPrix1Client.Name = "ColPrix1Client";
            this.ColPrix1Client.Width = 65;
            // 
            // ColPrix2Client
            // 
            this.ColPrix2Client.HeaderText = "Prix net 2";
            this.ColPrix2Client.Name = "ColPrix2Client";
            this.ColPrix2Client.Width = 65;
            // 
            // ColPrix3Client
            // 
            this.ColPrix3Client.HeaderText = "Prix net 3";
            this.ColPrix3Client.Name = "ColPrix3Client";
            this.ColPrix3Client.Width = 65;
            // 
            // ColSelectionnerClient
            // 
            this.ColSelectionnerClient.HeaderText = "";
            this.ColSelectionnerClient.Name = "ColSelectionnerClient";
            this.ColSelectionnerClient.Width = 30;
            // 
            // frmRabais2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 734);
            this.Controls.Add(this.btnMsgHelpDefaut);
            this.Controls.Add(this.chkDefaut);
            this.Controls.Add(this.btnRechercherEntente);
            this.Controls.Add(this.chkEntenteExpire);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.lblEnregistrementClient);
            this.Controls.Add(this.dgvClientsEntenteProduit);
            this.Controls.Add(this.txtFiltreClient);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dtpValideJusquau);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dtpDateEntente);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblNouvelleEntente);
            this.Controls.Add(this.txtNomEntente);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.qrRabais);
            this.Controls.Add(this.qtbRabQuitter);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar5);
            this.Controls.Add(this.qToolBar6);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRabais2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Entente de prix client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRabais2_FormClosing);
            this.Shown += new System.EventHandler(this.frmRabais2_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherEntente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMsgHelpDefaut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabEntenteParProduit.ResumeLayout(false);
            this.tabEntenteParProduit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            this.tabEntenteParCategorie.ResumeLayout(false);
            this.tabEntenteParCategorie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientsEntenteProduit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
