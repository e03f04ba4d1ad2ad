namespace RENSATIX.CatalalogueProduitFournisseur
{
    partial class frmConfirmerSynchronisationCommande
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfirmerSynchronisationCommande));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.dtpDateReception = new ControlesRensatix.ChoixDate();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbMethodeLivraison = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkEnAvisera = new System.Windows.Forms.CheckBox();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.btnAjouterTransporteur = new System.Windows.Forms.Button();
            this.cmbTransporteur = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlInfoLivraison = new RENSATIX.Flickering.CustomPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtAdresse1 = new System.Windows.Forms.TextBox();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.labSeparator = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtAdresse2 = new System.Windows.Forms.TextBox();
            this.txtAdresse3 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAdresseLivraison = new System.Windows.Forms.TextBox();
            this.txtCodePostal = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtVille = new System.Windows.Forms.TextBox();
            this.cmbProvince = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.pnlCommentaire = new RENSATIX.Flickering.CustomPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.pnlCommentaireSynchro = new RENSATIX.Flickering.CustomPanel();
            this.lblCommentaire = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.pnlInfoLivraison.SuspendLayout();
            this.pnlCommentaire.SuspendLayout();
            this.pnlCommentaireSynchro.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(662, 28);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.Text = "Synchronisation de la commande";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(260, 30);
            this.qToolBar1.TabIndex = 310;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer et synchroniser";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 15);
            this.label3.TabIndex = 311;
            this.label3.Text = "Réception prévue le";
            // 
            // dtpDateReception
            // 
            this.dtpDateReception.CalendrierOuvert = false;
            this.dtpDateReception.Date = new System.DateTime(2017, 5, 15, 0, 0, 0, 0);
            this.dtpDateReception.DateSaisie = null;
            this.dtpDateReception.DateTexte = null;
            this.dtpDateReception.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateReception.FormatAfficheDate = null;
            this.dtpDateReception.Location = new System.Drawing.Point(170, 78);
            this.dtpDateReception.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateReception.Name = "dtpDateReception";
            this.dtpDateReception.Size = new System.Drawing.Size(160, 23);
            this.dtpDateReception.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(354, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 34);
            this.label1.TabIndex = 313;
            this.label1.Text = "Mode d\'expédition";
            // 
            // cmbMethodeLivraison
            // 
            this.cmbMethodeLivraison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMethodeLivraison.DropDownWidth = 230;
            this.cmbMethodeLivraison.FormattingEnabled = true;
            this.cmbMethodeLivraison.Location = new System.Drawing.Point(452, 75);
            this.cmbMethodeLivraison.Name = "cmbMethodeLivraison";
            this.cmbMethodeLivraison.Size = new System.Drawing.Size(179, 23);
            this.cmbMethodeLivraison.TabIndex = 2;
            this.cmbMethodeLivraison.SelectedIndexChanged += new System.EventHandler(this.cmbMethodeLivraison_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label23.Location = new System.Drawing.Point(2, 78);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(20, 17);
            this.label23.TabIndex = 318;
            this.label23.Text = "*";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(335, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 17);
            this.label4.TabIndex = 319;
            this.label4.Text = "*";
            // 
            // chkEnAvisera
            // 
            this.chkEnAvisera.AutoSize = true;
            this.chkEnAvisera.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnAvisera.Location = new System.Drawing.Point(8, 110);
            this.chkEnAvisera.Name = "chkEnAvisera";
            this.chkEnAvisera.Size = new System.Drawing.Size(150, 19);
            this.chkEnAvisera.TabIndex = 320;
            this.chkEnAvisera.TabStop = false;
            this.chkEnAvisera.Text = "Commande en avisera";
            this.chkEnAvisera.UseVisualStyleBackColor = true;
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.btnAjouterTransporteur);
            this.customPanel1.Controls.Add(this.cmbTransporteur);
            this.customPanel1.Controls.Add(this.label2);
            this.customPanel1.Controls.Add(this.label5);
            this.customPanel1.Location = new System.Drawing.Point(334, 105);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(328, 36);
            this.customPanel1.TabIndex = 3;
            this.customPanel1.Visible = false;
            // 
            // btnAjouterTransporteur
            // 
            this.btnAjouterTransporteur.BackColor = System.Drawing.Color.Transparent;
            this.btnAjouterTransporteur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterTransporteur.FlatAppearance.BorderSize = 0;
            this.btnAjouterTransporteur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterTransporteur.Image = global::RENSATIX.Properties.Resources.add;
            this.btnAjouterTransporteur.Location = new System.Drawing.Point(299, 4);
            this.btnAjouterTransporteur.Name = "btnAjouterTransporteur";
            this.btnAjouterTransporteur.Size = new System.Drawing.Size(28, 23);
            this.btnAjouterTransporteur.TabIndex = 321;
            this.btnAjouterTransporteur.TabStop = false;
            this.btnAjouterTransporteur.UseVisualStyleBackColor = false;
            this.btnAjouterTransporteur.Click += new System.EventHandler(this.btnAjouterTransporteur_Click);
            // 
            // cmbTransporteur
            // 
            this.cmbTransporteur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransporteur.DropDownWidth = 215;
            this.cmbTransporteur.FormattingEnabled = true;
            this.cmbTransporteur.Location = new System.Drawing.Point(118, 4);
            this.cmbTransporteur.Name = "cmbTransporteur";
            this.cmbTransporteur.Size = new System.Drawing.Size(179, 23);
            this.cmbTransporteur.TabIndex = 316;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 15);
            this.label2.TabIndex = 315;
            this.label2.Text = "Transporteur";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label5.Location = new System.Drawing.Point(1, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 17);
            this.label5.TabIndex = 320;
            this.label5.Text = "*";
            // 
            // pnlInfoLivraison
            // 
            this.pnlInfoLivraison.Controls.Add(this.label12);
            this.pnlInfoLivraison.Controls.Add(this.label16);
            this.pnlInfoLivraison.Controls.Add(this.txtAdresse1);
            this.pnlInfoLivraison.Controls.Add(this.txtTelephone);
            this.pnlInfoLivraison.Controls.Add(this.labSeparator);
            this.pnlInfoLivraison.Controls.Add(this.label18);
            this.pnlInfoLivraison.Controls.Add(this.label6);
            this.pnlInfoLivraison.Controls.Add(this.label17);
            this.pnlInfoLivraison.Controls.Add(this.txtAdresse2);
            this.pnlInfoLivraison.Controls.Add(this.txtAdresse3);
            this.pnlInfoLivraison.Controls.Add(this.label10);
            this.pnlInfoLivraison.Controls.Add(this.label8);
            this.pnlInfoLivraison.Controls.Add(this.label9);
            this.pnlInfoLivraison.Controls.Add(this.label7);
            this.pnlInfoLivraison.Controls.Add(this.label11);
            this.pnlInfoLivraison.Controls.Add(this.txtAdresseLivraison);
            this.pnlInfoLivraison.Controls.Add(this.txtCodePostal);
            this.pnlInfoLivraison.Controls.Add(this.label15);
            this.pnlInfoLivraison.Controls.Add(this.txtVille);
            this.pnlInfoLivraison.Controls.Add(this.cmbProvince);
            this.pnlInfoLivraison.Controls.Add(this.label14);
            this.pnlInfoLivraison.Controls.Add(this.label13);
            this.pnlInfoLivraison.Controls.Add(this.cmbPays);
            this.pnlInfoLivraison.Location = new System.Drawing.Point(3, 284);
            this.pnlInfoLivraison.Name = "pnlInfoLivraison";
            this.pnlInfoLivraison.Size = new System.Drawing.Size(643, 243);
            this.pnlInfoLivraison.TabIndex = 344;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(354, 159);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 15);
            this.label12.TabIndex = 337;
            this.label12.Text = "Code postal";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(354, 187);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 15);
            this.label16.TabIndex = 341;
            this.label16.Text = "Téléphone";
            // 
            // txtAdresse1
            // 
            this.txtAdresse1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtAdresse1.Location = new System.Drawing.Point(24, 41);
            this.txtAdresse1.Name = "txtAdresse1";
            this.txtAdresse1.ReadOnly = true;
            this.txtAdresse1.Size = new System.Drawing.Size(607, 21);
            this.txtAdresse1.TabIndex = 323;
            this.txtAdresse1.TabStop = false;
            // 
            // txtTelephone
            // 
            this.txtTelephone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTelephone.Location = new System.Drawing.Point(449, 183);
            this.txtTelephone.MaxLength = 45;
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(182, 21);
            this.txtTelephone.TabIndex = 9;
            // 
            // labSeparator
            // 
            this.labSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labSeparator.Location = new System.Drawing.Point(24, 6);
            this.labSeparator.Name = "labSeparator";
            this.labSeparator.Size = new System.Drawing.Size(604, 1);
            this.labSeparator.TabIndex = 321;
            this.labSeparator.Text = "label43";
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label18.Location = new System.Drawing.Point(335, 187);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(20, 17);
            this.label18.TabIndex = 343;
            this.label18.Text = "*";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(21, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 15);
            this.label6.TabIndex = 322;
            this.label6.Text = "Adresse de livraison";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label17.Location = new System.Drawing.Point(335, 159);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(20, 17);
            this.label17.TabIndex = 342;
            this.label17.Text = "*";
            // 
            // txtAdresse2
            // 
            this.txtAdresse2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtAdresse2.Location = new System.Drawing.Point(24, 67);
            this.txtAdresse2.Name = "txtAdresse2";
            this.txtAdresse2.ReadOnly = true;
            this.txtAdresse2.Size = new System.Drawing.Size(607, 21);
            this.txtAdresse2.TabIndex = 324;
            this.txtAdresse2.TabStop = false;
            // 
            // txtAdresse3
            // 
            this.txtAdresse3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtAdresse3.Location = new System.Drawing.Point(24, 94);
            this.txtAdresse3.Name = "txtAdresse3";
            this.txtAdresse3.ReadOnly = true;
            this.txtAdresse3.Size = new System.Drawing.Size(607, 21);
            this.txtAdresse3.TabIndex = 325;
            this.txtAdresse3.TabStop = false;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label10.Location = new System.Drawing.Point(-1, 216);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 17);
            this.label10.TabIndex = 340;
            this.label10.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 15);
            this.label8.TabIndex = 327;
            this.label8.Text = "Adresse";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label9.Location = new System.Drawing.Point(-1, 187);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 17);
            this.label9.TabIndex = 339;
            this.label9.Text = "*";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label7.Location = new System.Drawing.Point(-1, 133);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 17);
            this.label7.TabIndex = 328;
            this.label7.Text = "*";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label11.Location = new System.Drawing.Point(-1, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 17);
            this.label11.TabIndex = 338;
            this.label11.Text = "*";
            // 
            // txtAdresseLivraison
            // 
            this.txtAdresseLivraison.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAdresseLivraison.Location = new System.Drawing.Point(167, 129);
            this.txtAdresseLivraison.MaxLength = 245;
            this.txtAdresseLivraison.Name = "txtAdresseLivraison";
            this.txtAdresseLivraison.Size = new System.Drawing.Size(464, 21);
            this.txtAdresseLivraison.TabIndex = 4;
            this.txtAdresseLivraison.Validating += new System.ComponentModel.CancelEventHandler(this.txtAdresseLivraison_Validating);
            // 
            // txtCodePostal
            // 
            this.txtCodePostal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodePostal.Location = new System.Drawing.Point(449, 156);
            this.txtCodePostal.MaxLength = 45;
            this.txtCodePostal.Name = "txtCodePostal";
            this.txtCodePostal.Size = new System.Drawing.Size(182, 21);
            this.txtCodePostal.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(21, 159);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(30, 15);
            this.label15.TabIndex = 334;
            this.label15.Text = "Ville";
            // 
            // txtVille
            // 
            this.txtVille.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVille.Location = new System.Drawing.Point(167, 156);
            this.txtVille.MaxLength = 245;
            this.txtVille.Name = "txtVille";
            this.txtVille.Size = new System.Drawing.Size(160, 21);
            this.txtVille.TabIndex = 5;
            // 
            // cmbProvince
            // 
            this.cmbProvince.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvince.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(167, 212);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(160, 23);
            this.cmbProvince.TabIndex = 7;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(21, 186);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 15);
            this.label14.TabIndex = 335;
            this.label14.Text = "Pays";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(21, 215);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 15);
            this.label13.TabIndex = 336;
            this.label13.Text = "Province / État";
            // 
            // cmbPays
            // 
            this.cmbPays.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPays.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(167, 183);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(160, 23);
            this.cmbPays.TabIndex = 6;
            this.cmbPays.SelectedIndexChanged += new System.EventHandler(this.cmbPays_SelectedIndexChanged);
            // 
            // pnlCommentaire
            // 
            this.pnlCommentaire.Controls.Add(this.label19);
            this.pnlCommentaire.Controls.Add(this.txtCommentaire);
            this.pnlCommentaire.Location = new System.Drawing.Point(3, 144);
            this.pnlCommentaire.Name = "pnlCommentaire";
            this.pnlCommentaire.Size = new System.Drawing.Size(643, 243);
            this.pnlCommentaire.TabIndex = 345;
            this.pnlCommentaire.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(21, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(329, 15);
            this.label19.TabIndex = 8;
            this.label19.Tag = "CommentaireAjustement";
            this.label19.Text = "Ajouter une raison pour la modification de cette commande";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(24, 30);
            this.txtCommentaire.MaxLength = 255;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(604, 205);
            this.txtCommentaire.TabIndex = 7;
            this.txtCommentaire.Text = "";
            // 
            // pnlCommentaireSynchro
            // 
            this.pnlCommentaireSynchro.Controls.Add(this.lblCommentaire);
            this.pnlCommentaireSynchro.Controls.Add(this.txtComment);
            this.pnlCommentaireSynchro.Location = new System.Drawing.Point(3, 144);
            this.pnlCommentaireSynchro.Name = "pnlCommentaireSynchro";
            this.pnlCommentaireSynchro.Size = new System.Drawing.Size(639, 140);
            this.pnlCommentaireSynchro.TabIndex = 346;
            // 
            // lblCommentaire
            // 
            this.lblCommentaire.AutoSize = true;
            this.lblCommentaire.Location = new System.Drawing.Point(21, 0);
            this.lblCommentaire.Name = "lblCommentaire";
            this.lblCommentaire.Size = new System.Drawing.Size(82, 15);
            this.lblCommentaire.TabIndex = 205;
            this.lblCommentaire.Text = "Commentaire";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(24, 18);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(604, 113);
            this.txtComment.TabIndex = 204;
            this.txtComment.Text = "";
            // 
            // frmConfirmerSynchronisationCommande
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 540);
            this.Controls.Add(this.pnlCommentaireSynchro);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkEnAvisera);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.cmbMethodeLivraison);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpDateReception);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.pnlInfoLivraison);
            this.Controls.Add(this.pnlCommentaire);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmConfirmerSynchronisationCommande";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Synchronisation de la commande";
            this.Shown += new System.EventHandler(this.frmConfirmerSynchronisationCommande_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.pnlInfoLivraison.ResumeLayout(false);
            this.pnlInfoLivraison.PerformLayout();
            this.pnlCommentaire.ResumeLayout(false);
            this.pnlCommentaire.PerformLayout();
            this.pnlCommentaireSynchro.ResumeLayout(false);
            this.pnlCommentaireSynchro.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label label3;
        private ControlesRensatix.ChoixDate dtpDateReception;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbMethodeLivraison;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTransporteur;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAjouterTransporteur;
        private System.Windows.Forms.CheckBox chkEnAvisera;
        private System.Windows.Forms.Label labSeparator;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtAdresse1;
        private System.Windows.Forms.TextBox txtAdresse2;
        private System.Windows.Forms.TextBox txtAdresse3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAdresseLivraison;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtCodePostal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbProvince;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbPays;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtVille;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtTelephone;
        private RENSATIX.Flickering.CustomPanel pnlInfoLivraison;
        private RENSATIX.Flickering.CustomPanel pnlCommentaire;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label label19;
        private RENSATIX.Flickering.CustomPanel pnlCommentaireSynchro;
        private System.Windows.Forms.Label lblCommentaire;
        private System.Windows.Forms.RichTextBox txtComment;
    }
}
