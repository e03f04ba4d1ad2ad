namespace RENSATIX
{
    partial class frmRequisitionFournisseur
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRequisitionFournisseur));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.qrReparation = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderChamp = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmCourriel = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEtiquette = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qtbRepNavigation = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnRechercherBonRetourFournisseur = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRechercheTransaction = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFacture = new System.Windows.Forms.TextBox();
            this.lblAdresse3 = new System.Windows.Forms.Label();
            this.lblAdresse2 = new System.Windows.Forms.Label();
            this.lblAdresse1 = new System.Windows.Forms.Label();
            this.lblNom = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtLivraisonAdresse3 = new System.Windows.Forms.TextBox();
            this.txtLivraisonAdresse2 = new System.Windows.Forms.TextBox();
            this.txtLivraisonAdresse1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLivraisonNom = new System.Windows.Forms.TextBox();
            this.chkMemeInfo = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.lblClient = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTransporteur = new System.Windows.Forms.TextBox();
            this.radNotreCamion = new System.Windows.Forms.RadioButton();
            this.radRepresentant = new System.Windows.Forms.RadioButton();
            this.radTransport = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chxDateSuivi = new ControlesRensatix.ChoixDate();
            this.txtDateEnTransit = new System.Windows.Forms.Label();
            this.radEnCours = new System.Windows.Forms.RadioButton();
            this.radFerme = new System.Windows.Forms.RadioButton();
            this.radEnTransit = new System.Windows.Forms.RadioButton();
            this.radOuvert = new System.Windows.Forms.RadioButton();
            this.txtDateOuverture = new System.Windows.Forms.Label();
            this.txtDateFermeture = new System.Windows.Forms.Label();
            this.labSuivi = new System.Windows.Forms.Label();
            this.chxProchainSuivi = new ControlesRensatix.ChoixDate();
            this.lblRepresentant = new System.Windows.Forms.Label();
            this.btnRechercheUsager = new System.Windows.Forms.PictureBox();
            this.lblUsager = new System.Windows.Forms.Label();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.qTabControl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.qTabDescrip = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.txtDescription = new System.Windows.Forms.RichTextBox();
            this.qTabProduit = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblEnregistreMaj = new System.Windows.Forms.Label();
            this.qitmImporterDeLaTransaction = new Qios.DevSuite.Components.QButton();
            this.dgvProduit = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteVendue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteExpedie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.qTabNotes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblChemin = new System.Windows.Forms.Label();
            this.btnTrouverFichier = new Qios.DevSuite.Components.QButton();
            this.btnAjouterNote = new System.Windows.Forms.PictureBox();
            this.btnRegulier = new System.Windows.Forms.PictureBox();
            this.btnSouligne = new System.Windows.Forms.PictureBox();
            this.btnItalique = new System.Windows.Forms.PictureBox();
            this.btnGras = new System.Windows.Forms.PictureBox();
            this.dgNotes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colTitre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDetruire = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnEnregistrerNote = new System.Windows.Forms.PictureBox();
            this.lblNomFichier = new System.Windows.Forms.Label();
            this.txtTitre = new System.Windows.Forms.TextBox();
            this.rtbNotes = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheUsager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).BeginInit();
            this.qTabControl1.SuspendLayout();
            this.qTabDescrip.SuspendLayout();
            this.qTabProduit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).BeginInit();
            this.qTabNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAjouterNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegulier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSouligne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItalique)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGras)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnregistrerNote)).BeginInit();
            this.SuspendLayout();
            // 
            // qrReparation
            // 
            this.qrReparation.Location = new System.Drawing.Point(0, 0);
            this.qrReparation.Name = "qrReparation";
            this.qrReparation.Size = new System.Drawing.Size(1140, 28);
            this.qrReparation.TabIndex = 18;
            this.qrReparation.Text = "Bon de retour client";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Location = new System.Drawing.Point(3, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("2774f408-b57b-4083-8c33-76312deb0e92");
            this.qToolBar1.Size = new System.Drawing.Size(475, 30);
            this.qToolBar1.TabIndex = 19;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnregistrer,
            this.qitmViderChamp,
            this.qitmImprimer,
            this.qitmCourriel,
            this.qitmEtiquette});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = global::RENSATIX.Strings.en_CA.BonDeRequisition.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = global::RENSATIX.Strings.en_CA.BonDeRequisition.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmViderChamp
            // 
            this.qitmViderChamp.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderChamp.Icon")));
            this.qitmViderChamp.Title = global::RENSATIX.Strings.en_CA.BonDeRequisition.ViderEcran;
            this.qitmViderChamp.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderChamp_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Enabled = false;
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = global::RENSATIX.Strings.en_CA.BonDeRequisition.Imprimer;
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmCourriel
            // 
            this.qitmCourriel.Enabled = false;
            this.qitmCourriel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCourriel.Icon")));
            this.qitmCourriel.Title = "Courriel";
            this.qitmCourriel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCourriel_MenuItemActivated);
            // 
            // qitmEtiquette
            // 
            this.qitmEtiquette.Enabled = false;
            this.qitmEtiquette.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEtiquette.Icon")));
            this.qitmEtiquette.Title = "Étiquette";
            this.qitmEtiquette.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEtiquette_MenuItemActivated);
            // 
            // qtbRepNavigation
            // 
            this.qtbRepNavigation.Configuration.CanClose = false;
            this.qtbRepNavigation.Configuration.CanCustomize = false;
            this.qtbRepNavigation.Configuration.CanFloat = false;
            this.qtbRepNavigation.Configuration.CanMove = false;
            this.qtbRepNavigation.Location = new System.Drawing.Point(492, 28);
            this.qtbRepNavigation.Name = "qtbRepNavigation";
            this.qtbRepNavigation.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbRepNavigation.RequestedPosition = 488;
            this.qtbRepNavigation.RowIndex = 0;
            this.qtbRepNavigation.Size = new System.Drawing.Size(101, 28);
            this.qtbRepNavigation.TabIndex = 228;
            this.qtbRepNavigation.ToolBarIndex = 4;
            this.qtbRepNavigation.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.ItemType = ((Qios.DevSuite.Components.QToolItemType)(2));
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // btnRechercherBonRetourFournisseur
            // 
            this.btnRechercherBonRetourFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherBonRetourFournisseur.FlatAppearance.BorderSize = 0;
            this.btnRechercherBonRetourFournisseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherBonRetourFournisseur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherBonRetourFournisseur.Location = new System.Drawing.Point(250, 75);
            this.btnRechercherBonRetourFournisseur.Name = "btnRechercherBonRetourFournisseur";
            this.btnRechercherBonRetourFournisseur.Size = new System.Drawing.Size(34, 23);
            this.btnRechercherBonRetourFournisseur.TabIndex = 231;
            this.btnRechercherBonRetourFournisseur.TabStop = false;
            this.btnRechercherBonRetourFournisseur.UseVisualStyleBackColor = true;
            this.btnRechercherBonRetourFournisseur.Click += new System.EventHandler(this.btnRechercherBonRetourFournisseur_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 15);
            this.label1.TabIndex = 230;
            this.label1.Text = "No de retour (RMA)";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(149, 75);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(97, 21);
            this.txtNumero.TabIndex = 229;
            this.txtNumero.TabStop = false;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRechercheTransaction);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtFacture);
            this.groupBox1.Controls.Add(this.lblAdresse3);
            this.groupBox1.Controls.Add(this.lblAdresse2);
            this.groupBox1.Controls.Add(this.lblAdresse1);
            this.groupBox1.Controls.Add(this.lblNom);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Location = new System.Drawing.Point(7, 98);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(442, 156);
            this.groupBox1.TabIndex = 232;
            this.groupBox1.TabStop = false;
            // 
            // btnRechercheTransaction
            // 
            this.btnRechercheTransaction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheTransaction.FlatAppearance.BorderSize = 0;
            this.btnRechercheTransaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheTransaction.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheTransaction.Location = new System.Drawing.Point(243, 15);
            this.btnRechercheTransaction.Name = "btnRechercheTransaction";
            this.btnRechercheTransaction.Size = new System.Drawing.Size(34, 23);
            this.btnRechercheTransaction.TabIndex = 273;
            this.btnRechercheTransaction.TabStop = false;
            this.btnRechercheTransaction.UseVisualStyleBackColor = true;
            this.btnRechercheTransaction.Click += new System.EventHandler(this.btnRechercheTransaction_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 15);
            this.label6.TabIndex = 272;
            this.label6.Text = "Référence";
            // 
            // txtFacture
            // 
            this.txtFacture.Location = new System.Drawing.Point(142, 16);
            this.txtFacture.Name = "txtFacture";
            this.txtFacture.Size = new System.Drawing.Size(97, 21);
            this.txtFacture.TabIndex = 271;
            this.txtFacture.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFacture_KeyDown);
            this.txtFacture.Validating += new System.ComponentModel.CancelEventHandler(this.txtFacture_Validating);
            // 
            // lblAdresse3
            // 
            this.lblAdresse3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblAdresse3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdresse3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresse3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse3.Location = new System.Drawing.Point(19, 127);
            this.lblAdresse3.Name = "lblAdresse3";
            this.lblAdresse3.Size = new System.Drawing.Size(406, 20);
            this.lblAdresse3.TabIndex = 52;
            // 
            // lblAdresse2
            // 
            this.lblAdresse2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblAdresse2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdresse2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresse2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse2.Location = new System.Drawing.Point(19, 100);
            this.lblAdresse2.Name = "lblAdresse2";
            this.lblAdresse2.Size = new System.Drawing.Size(406, 20);
            this.lblAdresse2.TabIndex = 51;
            // 
            // lblAdresse1
            // 
            this.lblAdresse1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblAdresse1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdresse1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresse1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse1.Location = new System.Drawing.Point(19, 73);
            this.lblAdresse1.Name = "lblAdresse1";
            this.lblAdresse1.Size = new System.Drawing.Size(406, 20);
            this.lblAdresse1.TabIndex = 50;
            // 
            // lblNom
            // 
            this.lblNom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblNom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNom.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNom.Location = new System.Drawing.Point(19, 46);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(406, 20);
            this.lblNom.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label23.Location = new System.Drawing.Point(2, 19);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(20, 17);
            this.label23.TabIndex = 270;
            this.label23.Text = "*";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtLivraisonAdresse3);
            this.groupBox2.Controls.Add(this.txtLivraisonAdresse2);
            this.groupBox2.Controls.Add(this.txtLivraisonAdresse1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtLivraisonNom);
            this.groupBox2.Controls.Add(this.chkMemeInfo);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Location = new System.Drawing.Point(457, 98);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(392, 156);
            this.groupBox2.TabIndex = 233;
            this.groupBox2.TabStop = false;
            // 
            // txtLivraisonAdresse3
            // 
            this.txtLivraisonAdresse3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivraisonAdresse3.Location = new System.Drawing.Point(18, 126);
            this.txtLivraisonAdresse3.Name = "txtLivraisonAdresse3";
            this.txtLivraisonAdresse3.Size = new System.Drawing.Size(359, 21);
            this.txtLivraisonAdresse3.TabIndex = 8;
            // 
            // txtLivraisonAdresse2
            // 
            this.txtLivraisonAdresse2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivraisonAdresse2.Location = new System.Drawing.Point(18, 99);
            this.txtLivraisonAdresse2.Name = "txtLivraisonAdresse2";
            this.txtLivraisonAdresse2.Size = new System.Drawing.Size(359, 21);
            this.txtLivraisonAdresse2.TabIndex = 7;
            // 
            // txtLivraisonAdresse1
            // 
            this.txtLivraisonAdresse1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivraisonAdresse1.Location = new System.Drawing.Point(18, 72);
            this.txtLivraisonAdresse1.Name = "txtLivraisonAdresse1";
            this.txtLivraisonAdresse1.Size = new System.Drawing.Size(359, 21);
            this.txtLivraisonAdresse1.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 15);
            this.label2.TabIndex = 49;
            this.label2.Text = "Nom et adresse de ramassage";
            // 
            // txtLivraisonNom
            // 
            this.txtLivraisonNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivraisonNom.Location = new System.Drawing.Point(18, 45);
            this.txtLivraisonNom.Name = "txtLivraisonNom";
            this.txtLivraisonNom.Size = new System.Drawing.Size(359, 21);
            this.txtLivraisonNom.TabIndex = 5;
            // 
            // chkMemeInfo
            // 
            this.chkMemeInfo.AutoSize = true;
            this.chkMemeInfo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMemeInfo.Location = new System.Drawing.Point(244, 19);
            this.chkMemeInfo.Name = "chkMemeInfo";
            this.chkMemeInfo.Size = new System.Drawing.Size(127, 19);
            this.chkMemeInfo.TabIndex = 50;
            this.chkMemeInfo.TabStop = false;
            this.chkMemeInfo.Text = global::RENSATIX.Strings.en_CA.BonDeRequisition.MemeInfo;
            this.chkMemeInfo.UseVisualStyleBackColor = true;
            this.chkMemeInfo.CheckedChanged += new System.EventHandler(this.chkMemeInfo_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label20.Location = new System.Drawing.Point(1, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(20, 17);
            this.label20.TabIndex = 270;
            this.label20.Text = "*";
            // 
            // lblVendeur
            // 
            this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVendeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendeur.Location = new System.Drawing.Point(865, 233);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(252, 20);
            this.lblVendeur.TabIndex = 239;
            this.lblVendeur.Tag = "";
            this.lblVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(862, 211);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 15);
            this.label8.TabIndex = 238;
            this.label8.Text = "Vendeur";
            // 
            // txtVendeur
            // 
            this.txtVendeur.BackColor = System.Drawing.SystemColors.Control;
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Enabled = false;
            this.txtVendeur.Location = new System.Drawing.Point(980, 208);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(97, 21);
            this.txtVendeur.TabIndex = 234;
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(865, 183);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(252, 20);
            this.lblClient.TabIndex = 237;
            this.lblClient.Tag = "";
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(862, 161);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 15);
            this.label9.TabIndex = 236;
            this.label9.Text = "Client";
            // 
            // txtClient
            // 
            this.txtClient.BackColor = System.Drawing.SystemColors.Control;
            this.txtClient.Enabled = false;
            this.txtClient.Location = new System.Drawing.Point(980, 158);
            this.txtClient.Name = "txtClient";
            this.txtClient.ReadOnly = true;
            this.txtClient.Size = new System.Drawing.Size(97, 21);
            this.txtClient.TabIndex = 235;
            this.txtClient.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.txtTransporteur);
            this.groupBox4.Controls.Add(this.radNotreCamion);
            this.groupBox4.Controls.Add(this.radRepresentant);
            this.groupBox4.Controls.Add(this.radTransport);
            this.groupBox4.Location = new System.Drawing.Point(857, 413);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(268, 104);
            this.groupBox4.TabIndex = 241;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Mode de retour";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(137, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 15);
            this.label16.TabIndex = 202;
            this.label16.Text = "Transporteur";
            this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtTransporteur
            // 
            this.txtTransporteur.Location = new System.Drawing.Point(141, 32);
            this.txtTransporteur.Name = "txtTransporteur";
            this.txtTransporteur.Size = new System.Drawing.Size(119, 21);
            this.txtTransporteur.TabIndex = 13;
            // 
            // radNotreCamion
            // 
            this.radNotreCamion.AutoSize = true;
            this.radNotreCamion.Location = new System.Drawing.Point(9, 75);
            this.radNotreCamion.Name = "radNotreCamion";
            this.radNotreCamion.Size = new System.Drawing.Size(99, 19);
            this.radNotreCamion.TabIndex = 5;
            this.radNotreCamion.Text = global::RENSATIX.Strings.en_CA.BonDeRequisition.NotreCamion;
            this.radNotreCamion.UseVisualStyleBackColor = true;
            // 
            // radRepresentant
            // 
            this.radRepresentant.AutoSize = true;
            this.radRepresentant.Location = new System.Drawing.Point(9, 54);
            this.radRepresentant.Name = "radRepresentant";
            this.radRepresentant.Size = new System.Drawing.Size(127, 19);
            this.radRepresentant.TabIndex = 4;
            this.radRepresentant.Text = global::RENSATIX.Strings.en_CA.BonDeRequisition.NotreRep;
            this.radRepresentant.UseVisualStyleBackColor = true;
            // 
            // radTransport
            // 
            this.radTransport.AutoSize = true;
            this.radTransport.Checked = true;
            this.radTransport.Location = new System.Drawing.Point(9, 31);
            this.radTransport.Name = "radTransport";
            this.radTransport.Size = new System.Drawing.Size(77, 19);
            this.radTransport.TabIndex = 200;
            this.radTransport.TabStop = true;
            this.radTransport.Text = global::RENSATIX.Strings.en_CA.BonDeRequisition.Transport;
            this.radTransport.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chxDateSuivi);
            this.groupBox3.Controls.Add(this.txtDateEnTransit);
            this.groupBox3.Controls.Add(this.radEnCours);
            this.groupBox3.Controls.Add(this.radFerme);
            this.groupBox3.Controls.Add(this.radEnTransit);
            this.groupBox3.Controls.Add(this.radOuvert);
            this.groupBox3.Controls.Add(this.txtDateOuverture);
            this.groupBox3.Controls.Add(this.txtDateFermeture);
            this.groupBox3.Location = new System.Drawing.Point(857, 274);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(266, 133);
            this.groupBox3.TabIndex = 240;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Statut";
            // 
            // chxDateSuivi
            // 
            this.chxDateSuivi.CalendrierOuvert = false;
            this.chxDateSuivi.Date = new System.DateTime(0L);
            this.chxDateSuivi.DateSaisie = "01010001";
            this.chxDateSuivi.DateTexte = "1 January 0001";
            this.chxDateSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateSuivi.FormatAfficheDate = null;
            this.chxDateSuivi.Location = new System.Drawing.Point(124, 48);
            this.chxDateSuivi.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateSuivi.Name = "chxDateSuivi";
            this.chxDateSuivi.Size = new System.Drawing.Size(136, 23);
            this.chxDateSuivi.TabIndex = 226;
            this.chxDateSuivi.TabStop = false;
            // 
            // txtDateEnTransit
            // 
            this.txtDateEnTransit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.txtDateEnTransit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDateEnTransit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDateEnTransit.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtDateEnTransit.Location = new System.Drawing.Point(123, 77);
            this.txtDateEnTransit.Name = "txtDateEnTransit";
            this.txtDateEnTransit.Size = new System.Drawing.Size(137, 20);
            this.txtDateEnTransit.TabIndex = 225;
            this.txtDateEnTransit.Tag = "";
            this.txtDateEnTransit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radEnCours
            // 
            this.radEnCours.Location = new System.Drawing.Point(9, 40);
            this.radEnCours.Name = "radEnCours";
            this.radEnCours.Size = new System.Drawing.Size(109, 37);
            this.radEnCours.TabIndex = 201;
            this.radEnCours.Text = "R.M.A Envoyé\r\n(En cours)";
            this.radEnCours.UseVisualStyleBackColor = true;
            this.radEnCours.CheckedChanged += new System.EventHandler(this.radEnCours_CheckedChanged);
            // 
            // radFerme
            // 
            this.radFerme.AutoSize = true;
            this.radFerme.Location = new System.Drawing.Point(9, 107);
            this.radFerme.Name = "radFerme";
            this.radFerme.Size = new System.Drawing.Size(61, 19);
            this.radFerme.TabIndex = 5;
            this.radFerme.Text = global::RENSATIX.Strings.en_CA.BonDeRequisition.Ferme;
            this.radFerme.UseVisualStyleBackColor = true;
            // 
            // radEnTransit
            // 
            this.radEnTransit.AutoSize = true;
            this.radEnTransit.Location = new System.Drawing.Point(9, 78);
            this.radEnTransit.Name = "radEnTransit";
            this.radEnTransit.Size = new System.Drawing.Size(76, 19);
            this.radEnTransit.TabIndex = 4;
            this.radEnTransit.Text = global::RENSATIX.Strings.en_CA.BonDeRequisition.EnTransit;
            this.radEnTransit.UseVisualStyleBackColor = true;
            // 
            // radOuvert
            // 
            this.radOuvert.AutoSize = true;
            this.radOuvert.Checked = true;
            this.radOuvert.Location = new System.Drawing.Point(9, 20);
            this.radOuvert.Name = "radOuvert";
            this.radOuvert.Size = new System.Drawing.Size(60, 19);
            this.radOuvert.TabIndex = 200;
            this.radOuvert.TabStop = true;
            this.radOuvert.Text = global::RENSATIX.Strings.en_CA.BonDeRequisition.Ouvert;
            this.radOuvert.UseVisualStyleBackColor = true;
            // 
            // txtDateOuverture
            // 
            this.txtDateOuverture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.txtDateOuverture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDateOuverture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDateOuverture.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtDateOuverture.Location = new System.Drawing.Point(124, 19);
            this.txtDateOuverture.Name = "txtDateOuverture";
            this.txtDateOuverture.Size = new System.Drawing.Size(136, 20);
            this.txtDateOuverture.TabIndex = 104;
            // 
            // txtDateFermeture
            // 
            this.txtDateFermeture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.txtDateFermeture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDateFermeture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDateFermeture.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtDateFermeture.Location = new System.Drawing.Point(123, 106);
            this.txtDateFermeture.Name = "txtDateFermeture";
            this.txtDateFermeture.Size = new System.Drawing.Size(137, 20);
            this.txtDateFermeture.TabIndex = 105;
            // 
            // labSuivi
            // 
            this.labSuivi.AutoSize = true;
            this.labSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSuivi.Location = new System.Drawing.Point(604, 34);
            this.labSuivi.Name = "labSuivi";
            this.labSuivi.Size = new System.Drawing.Size(97, 15);
            this.labSuivi.TabIndex = 244;
            this.labSuivi.Text = "Prochain suivi";
            // 
            // chxProchainSuivi
            // 
            this.chxProchainSuivi.CalendrierOuvert = false;
            this.chxProchainSuivi.Date = new System.DateTime(0L);
            this.chxProchainSuivi.DateSaisie = "01010001";
            this.chxProchainSuivi.DateTexte = "1 January 0001";
            this.chxProchainSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxProchainSuivi.FormatAfficheDate = null;
            this.chxProchainSuivi.Location = new System.Drawing.Point(705, 32);
            this.chxProchainSuivi.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxProchainSuivi.Name = "chxProchainSuivi";
            this.chxProchainSuivi.Size = new System.Drawing.Size(136, 23);
            this.chxProchainSuivi.TabIndex = 243;
            this.chxProchainSuivi.TabStop = false;
            // 
            // lblRepresentant
            // 
            this.lblRepresentant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblRepresentant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRepresentant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRepresentant.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblRepresentant.Location = new System.Drawing.Point(865, 134);
            this.lblRepresentant.Name = "lblRepresentant";
            this.lblRepresentant.Size = new System.Drawing.Size(252, 19);
            this.lblRepresentant.TabIndex = 248;
            // 
            // btnRechercheUsager
            // 
            this.btnRechercheUsager.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercheUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheUsager.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheUsager.Image")));
            this.btnRechercheUsager.Location = new System.Drawing.Point(1086, 107);
            this.btnRechercheUsager.Name = "btnRechercheUsager";
            this.btnRechercheUsager.Size = new System.Drawing.Size(23, 23);
            this.btnRechercheUsager.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercheUsager.TabIndex = 247;
            this.btnRechercheUsager.TabStop = false;
            this.btnRechercheUsager.Click += new System.EventHandler(this.btnRechercheUsager_Click);
            // 
            // lblUsager
            // 
            this.lblUsager.AutoSize = true;
            this.lblUsager.Location = new System.Drawing.Point(862, 113);
            this.lblUsager.Name = "lblUsager";
            this.lblUsager.Size = new System.Drawing.Size(47, 15);
            this.lblUsager.TabIndex = 246;
            this.lblUsager.Text = "Usager";
            // 
            // txtUsager
            // 
            this.txtUsager.Location = new System.Drawing.Point(980, 109);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(97, 21);
            this.txtUsager.TabIndex = 245;
            this.txtUsager.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUsager_KeyDown);
            this.txtUsager.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsager_Validating);
            // 
            // qTabControl1
            // 
            this.qTabControl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.qTabControl1.BeforeTouchSize = new System.Drawing.Size(842, 408);
            this.qTabControl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.qTabControl1.BorderWidth = 3;
            this.qTabControl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.qTabControl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.qTabControl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.qTabControl1.Controls.Add(this.qTabDescrip);
            this.qTabControl1.Controls.Add(this.qTabProduit);
            this.qTabControl1.Controls.Add(this.qTabNotes);
            this.qTabControl1.FocusOnTabClick = false;
            this.qTabControl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.qTabControl1.Location = new System.Drawing.Point(7, 260);
            this.qTabControl1.Name = "qTabControl1";
            this.qTabControl1.Size = new System.Drawing.Size(842, 408);
            this.qTabControl1.TabIndex = 242;
            this.qTabControl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.qTabControl1.TabStop = false;
            this.qTabControl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.qTabControl1.Text = "qTabControl1";
            this.qTabControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.qTabControl1.SelectedIndexChanged += new System.EventHandler(this.qTabControl1_SelectedIndexChanged);
            // 
            // qTabDescrip
            // 
            this.qTabDescrip.Controls.Add(this.txtDescription);
            this.qTabDescrip.Image = null;
            this.qTabDescrip.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabDescrip.Location = new System.Drawing.Point(0, 23);
            this.qTabDescrip.Name = "qTabDescrip";
            this.qTabDescrip.ShowCloseButton = true;
            this.qTabDescrip.Size = new System.Drawing.Size(842, 385);
            this.qTabDescrip.TabIndex = 1;
            this.qTabDescrip.Text = "Description";
            this.qTabDescrip.ThemesEnabled = false;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(19, 8);
            this.txtDescription.MaxLength = 2000;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(808, 352);
            this.txtDescription.TabIndex = 0;
            this.txtDescription.TabStop = false;
            this.txtDescription.Text = "";
            // 
            // qTabProduit
            // 
            this.qTabProduit.Controls.Add(this.lblEnregistreMaj);
            this.qTabProduit.Controls.Add(this.qitmImporterDeLaTransaction);
            this.qTabProduit.Controls.Add(this.dgvProduit);
            this.qTabProduit.Image = null;
            this.qTabProduit.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabProduit.Location = new System.Drawing.Point(0, 23);
            this.qTabProduit.Name = "qTabProduit";
            this.qTabProduit.ShowCloseButton = true;
            this.qTabProduit.Size = new System.Drawing.Size(842, 385);
            this.qTabProduit.TabIndex = 2;
            this.qTabProduit.Text = "Produit";
            this.qTabProduit.ThemesEnabled = false;
            // 
            // lblEnregistreMaj
            // 
            this.lblEnregistreMaj.AutoSize = true;
            this.lblEnregistreMaj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistreMaj.ForeColor = System.Drawing.Color.IndianRed;
            this.lblEnregistreMaj.Location = new System.Drawing.Point(748, 34);
            this.lblEnregistreMaj.Name = "lblEnregistreMaj";
            this.lblEnregistreMaj.Size = new System.Drawing.Size(77, 15);
            this.lblEnregistreMaj.TabIndex = 282;
            this.lblEnregistreMaj.Text = "Enregistré!";
            this.lblEnregistreMaj.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblEnregistreMaj.Visible = false;
            // 
            // qitmImporterDeLaTransaction
            // 
            this.qitmImporterDeLaTransaction.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.qitmImporterDeLaTransaction.Image = ((System.Drawing.Image)(resources.GetObject("qitmImporterDeLaTransaction.Image")));
            this.qitmImporterDeLaTransaction.Location = new System.Drawing.Point(18, 14);
            this.qitmImporterDeLaTransaction.Name = "qitmImporterDeLaTransaction";
            this.qitmImporterDeLaTransaction.Size = new System.Drawing.Size(180, 32);
            this.qitmImporterDeLaTransaction.TabIndex = 281;
            this.qitmImporterDeLaTransaction.Tag = "NoteDossier";
            this.qitmImporterDeLaTransaction.Text = "Importer de la transaction";
            this.qitmImporterDeLaTransaction.Click += new System.EventHandler(this.qitmImporterDeLaTransaction_Click);
            // 
            // dgvProduit
            // 
            this.dgvProduit.AllowUserToAddRows = false;
            this.dgvProduit.AllowUserToDeleteRows = false;
            this.dgvProduit.AllowUserToOrderColumns = true;
            this.dgvProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigne,
            this.ColProduit,
            this.ColStock,
            this.ColDescription,
            this.ColUm,
            this.ColQteVendue,
            this.ColQteExpedie,
            this.ColQte,
            this.ColCout,
            this.ColTotal,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduit.EnableHeadersVisualStyles = false;
            this.dgvProduit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.Location = new System.Drawing.Point(18, 52);
            this.dgvProduit.MultiSelect = false;
            this.dgvProduit.Name = "dgvProduit";
            this.dgvProduit.RowHeadersVisible = false;
            this.dgvProduit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduit.Size = new System.Drawing.Size(807, 308);
            this.dgvProduit.TabIndex = 0;
            this.dgvProduit.TabStop = false;
            this.dgvProduit.VirtualMode = true;
            this.dgvProduit.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellClick);
            this.dgvProduit.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduit_CellValueNeeded);
            this.dgvProduit.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduit_CellValuePushed);
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 30;
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduit.FillWeight = 0.3F;
            this.ColProduit.HeaderText = global::RENSATIX.Strings.en_CA.BonDeRequisition.Produit;
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            // 
            // ColStock
            // 
            this.ColStock.HeaderText = global::RENSATIX.Strings.en_CA.BonDeRequisition.Stock;
            this.ColStock.Name = "ColStock";
            this.ColStock.ReadOnly = true;
            this.ColStock.Width = 70;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescription.FillWeight = 0.7F;
            this.ColDescription.HeaderText = global::RENSATIX.Strings.en_CA.BonDeRequisition.Description;
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColUm
            // 
            this.ColUm.HeaderText = global::RENSATIX.Strings.en_CA.BonDeRequisition.UM;
            this.ColUm.Name = "ColUm";
            this.ColUm.ReadOnly = true;
            this.ColUm.Width = 60;
            // 
            // ColQteVendue
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteVendue.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteVendue.HeaderText = "Qté vendue";
            this.ColQteVendue.Name = "ColQteVendue";
            this.ColQteVendue.ReadOnly = true;
            this.ColQteVendue.Width = 70;
            // 
            // ColQteExpedie
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteExpedie.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteExpedie.HeaderText = "Qté expédié";
            this.ColQteExpedie.Name = "ColQteExpedie";
            this.ColQteExpedie.ReadOnly = true;
            this.ColQteExpedie.Width = 70;
            // 
            // ColQte
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ColQte.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQte.HeaderText = "Qté à retourner";
            this.ColQte.Name = "ColQte";
            this.ColQte.Width = 70;
            // 
            // ColCout
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCout.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColCout.HeaderText = global::RENSATIX.Strings.en_CA.BonDeRequisition.Cout;
            this.ColCout.Name = "ColCout";
            this.ColCout.ReadOnly = true;
            this.ColCout.Width = 70;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColTotal.HeaderText = global::RENSATIX.Strings.en_CA.BonDeRequisition.Total;
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.Width = 80;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // qTabNotes
            // 
            this.qTabNotes.Controls.Add(this.lblChemin);
            this.qTabNotes.Controls.Add(this.btnTrouverFichier);
            this.qTabNotes.Controls.Add(this.btnAjouterNote);
            this.qTabNotes.Controls.Add(this.btnRegulier);
            this.qTabNotes.Controls.Add(this.btnSouligne);
            this.qTabNotes.Controls.Add(this.btnItalique);
            this.qTabNotes.Controls.Add(this.btnGras);
            this.qTabNotes.Controls.Add(this.dgNotes);
            this.qTabNotes.Controls.Add(this.btnEnregistrerNote);
            this.qTabNotes.Controls.Add(this.lblNomFichier);
            this.qTabNotes.Controls.Add(this.txtTitre);
            this.qTabNotes.Controls.Add(this.rtbNotes);
            this.qTabNotes.Image = null;
            this.qTabNotes.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabNotes.Location = new System.Drawing.Point(0, 23);
            this.qTabNotes.Name = "qTabNotes";
            this.qTabNotes.ShowCloseButton = true;
            this.qTabNotes.Size = new System.Drawing.Size(842, 385);
            this.qTabNotes.TabIndex = 3;
            this.qTabNotes.Text = "Notes et pièces jointes";
            this.qTabNotes.ThemesEnabled = false;
            // 
            // lblChemin
            // 
            this.lblChemin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblChemin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChemin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChemin.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblChemin.Location = new System.Drawing.Point(261, 259);
            this.lblChemin.Name = "lblChemin";
            this.lblChemin.Size = new System.Drawing.Size(164, 23);
            this.lblChemin.TabIndex = 290;
            this.lblChemin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChemin.Visible = false;
            // 
            // btnTrouverFichier
            // 
            this.btnTrouverFichier.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnTrouverFichier.Image = ((System.Drawing.Image)(resources.GetObject("btnTrouverFichier.Image")));
            this.btnTrouverFichier.Location = new System.Drawing.Point(463, 9);
            this.btnTrouverFichier.Name = "btnTrouverFichier";
            this.btnTrouverFichier.Size = new System.Drawing.Size(160, 32);
            this.btnTrouverFichier.TabIndex = 280;
            this.btnTrouverFichier.Tag = "NoteDossier";
            this.btnTrouverFichier.Text = "Notes et pièces jointes";
            this.btnTrouverFichier.Click += new System.EventHandler(this.btnTrouverFichier_Click);
            // 
            // btnAjouterNote
            // 
            this.btnAjouterNote.BackColor = System.Drawing.Color.Transparent;
            this.btnAjouterNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterNote.Image = global::RENSATIX.Properties.Resources.page;
            this.btnAjouterNote.Location = new System.Drawing.Point(424, 9);
            this.btnAjouterNote.Name = "btnAjouterNote";
            this.btnAjouterNote.Size = new System.Drawing.Size(33, 32);
            this.btnAjouterNote.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnAjouterNote.TabIndex = 279;
            this.btnAjouterNote.TabStop = false;
            this.btnAjouterNote.Click += new System.EventHandler(this.btnAjouterNote_Click);
            // 
            // btnRegulier
            // 
            this.btnRegulier.BackColor = System.Drawing.Color.Transparent;
            this.btnRegulier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegulier.Image = ((System.Drawing.Image)(resources.GetObject("btnRegulier.Image")));
            this.btnRegulier.Location = new System.Drawing.Point(19, 21);
            this.btnRegulier.Name = "btnRegulier";
            this.btnRegulier.Size = new System.Drawing.Size(25, 23);
            this.btnRegulier.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRegulier.TabIndex = 289;
            this.btnRegulier.TabStop = false;
            this.btnRegulier.Click += new System.EventHandler(this.btnRegulier_Click);
            // 
            // btnSouligne
            // 
            this.btnSouligne.BackColor = System.Drawing.Color.Transparent;
            this.btnSouligne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSouligne.Image = ((System.Drawing.Image)(resources.GetObject("btnSouligne.Image")));
            this.btnSouligne.Location = new System.Drawing.Point(112, 21);
            this.btnSouligne.Name = "btnSouligne";
            this.btnSouligne.Size = new System.Drawing.Size(25, 23);
            this.btnSouligne.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnSouligne.TabIndex = 288;
            this.btnSouligne.TabStop = false;
            this.btnSouligne.Click += new System.EventHandler(this.btnSouligne_Click);
            // 
            // btnItalique
            // 
            this.btnItalique.BackColor = System.Drawing.Color.Transparent;
            this.btnItalique.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnItalique.Image = ((System.Drawing.Image)(resources.GetObject("btnItalique.Image")));
            this.btnItalique.Location = new System.Drawing.Point(81, 21);
            this.btnItalique.Name = "btnItalique";
            this.btnItalique.Size = new System.Drawing.Size(25, 23);
            this.btnItalique.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnItalique.TabIndex = 287;
            this.btnItalique.TabStop = false;
            this.btnItalique.Click += new System.EventHandler(this.btnItalique_Click);
            // 
            // btnGras
            // 
            this.btnGras.BackColor = System.Drawing.Color.Transparent;
            this.btnGras.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGras.Image = ((System.Drawing.Image)(resources.GetObject("btnGras.Image")));
            this.btnGras.Location = new System.Drawing.Point(50, 21);
            this.btnGras.Name = "btnGras";
            this.btnGras.Size = new System.Drawing.Size(25, 23);
            this.btnGras.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnGras.TabIndex = 286;
            this.btnGras.TabStop = false;
            this.btnGras.Click += new System.EventHandler(this.btnGras_Click);
            // 
            // dgNotes
            // 
            this.dgNotes.AllowUserToAddRows = false;
            this.dgNotes.AllowUserToDeleteRows = false;
            this.dgNotes.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgNotes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgNotes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgNotes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgNotes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgNotes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgNotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgNotes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTitre,
            this.colId,
            this.colImage,
            this.colDetruire});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgNotes.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgNotes.EnableHeadersVisualStyles = false;
            this.dgNotes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgNotes.Location = new System.Drawing.Point(463, 47);
            this.dgNotes.MultiSelect = false;
            this.dgNotes.Name = "dgNotes";
            this.dgNotes.ReadOnly = true;
            this.dgNotes.RowHeadersVisible = false;
            this.dgNotes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgNotes.Size = new System.Drawing.Size(363, 169);
            this.dgNotes.TabIndex = 285;
            this.dgNotes.TabStop = false;
            this.dgNotes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgNotes_CellClick);
            this.dgNotes.SelectionChanged += new System.EventHandler(this.dgNotes_SelectionChanged);
            // 
            // colTitre
            // 
            this.colTitre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTitre.HeaderText = global::RENSATIX.Strings.en_CA.BonDeRequisition.Titre;
            this.colTitre.Name = "colTitre";
            this.colTitre.ReadOnly = true;
            // 
            // colId
            // 
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // colImage
            // 
            this.colImage.HeaderText = "-";
            this.colImage.Name = "colImage";
            this.colImage.ReadOnly = true;
            this.colImage.Width = 30;
            // 
            // colDetruire
            // 
            this.colDetruire.HeaderText = "X";
            this.colDetruire.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.colDetruire.Name = "colDetruire";
            this.colDetruire.ReadOnly = true;
            this.colDetruire.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDetruire.Width = 30;
            // 
            // btnEnregistrerNote
            // 
            this.btnEnregistrerNote.BackColor = System.Drawing.Color.Transparent;
            this.btnEnregistrerNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerNote.Image = global::RENSATIX.Properties.Resources.disk;
            this.btnEnregistrerNote.Location = new System.Drawing.Point(387, 9);
            this.btnEnregistrerNote.Name = "btnEnregistrerNote";
            this.btnEnregistrerNote.Size = new System.Drawing.Size(31, 32);
            this.btnEnregistrerNote.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnEnregistrerNote.TabIndex = 284;
            this.btnEnregistrerNote.TabStop = false;
            this.btnEnregistrerNote.Click += new System.EventHandler(this.btnEnregistrerNote_Click);
            // 
            // lblNomFichier
            // 
            this.lblNomFichier.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNomFichier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNomFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomFichier.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomFichier.Location = new System.Drawing.Point(18, 47);
            this.lblNomFichier.Name = "lblNomFichier";
            this.lblNomFichier.Size = new System.Drawing.Size(439, 23);
            this.lblNomFichier.TabIndex = 283;
            this.lblNomFichier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNomFichier.Visible = false;
            this.lblNomFichier.Click += new System.EventHandler(this.lblNomFichier_Click);
            // 
            // txtTitre
            // 
            this.txtTitre.Location = new System.Drawing.Point(18, 47);
            this.txtTitre.Name = "txtTitre";
            this.txtTitre.Size = new System.Drawing.Size(439, 21);
            this.txtTitre.TabIndex = 282;
            // 
            // rtbNotes
            // 
            this.rtbNotes.Location = new System.Drawing.Point(18, 73);
            this.rtbNotes.Name = "rtbNotes";
            this.rtbNotes.Size = new System.Drawing.Size(439, 143);
            this.rtbNotes.TabIndex = 284;
            this.rtbNotes.TabStop = false;
            this.rtbNotes.Text = "";
            // 
            // frmRequisitionFournisseur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1140, 682);
            this.Controls.Add(this.lblRepresentant);
            this.Controls.Add(this.btnRechercheUsager);
            this.Controls.Add(this.lblUsager);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.labSuivi);
            this.Controls.Add(this.chxProchainSuivi);
            this.Controls.Add(this.qTabControl1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblVendeur);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnRechercherBonRetourFournisseur);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.qrReparation);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qtbRepNavigation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRequisitionFournisseur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bon de retour client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRequisitionFournisseur_FormClosing);
            this.Shown += new System.EventHandler(this.frmRequisitionFournisseur_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheUsager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).EndInit();
            this.qTabControl1.ResumeLayout(false);
            this.qTabDescrip.ResumeLayout(false);
            this.qTabProduit.ResumeLayout(false);
            this.qTabProduit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).EndInit();
            this.qTabNotes.ResumeLayout(false);
            this.qTabNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAjouterNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegulier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSouligne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItalique)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGras)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnregistrerNote)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrReparation;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmViderChamp;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolItem qitmCourriel;
        private Qios.DevSuite.Components.QToolBar qtbRepNavigation;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private System.Windows.Forms.Button btnRechercherBonRetourFournisseur;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblAdresse3;
        private System.Windows.Forms.Label lblAdresse2;
        private System.Windows.Forms.Label lblAdresse1;
        private System.Windows.Forms.Label lblNom;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtLivraisonAdresse3;
        private System.Windows.Forms.TextBox txtLivraisonAdresse2;
        private System.Windows.Forms.TextBox txtLivraisonAdresse1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLivraisonNom;
        private System.Windows.Forms.CheckBox chkMemeInfo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnRechercheTransaction;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFacture;
        private System.Windows.Forms.Label lblVendeur;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtTransporteur;
        private System.Windows.Forms.RadioButton radNotreCamion;
        private System.Windows.Forms.RadioButton radRepresentant;
        private System.Windows.Forms.RadioButton radTransport;
        private System.Windows.Forms.GroupBox groupBox3;
        private ControlesRensatix.ChoixDate chxDateSuivi;
        private System.Windows.Forms.Label txtDateEnTransit;
        private System.Windows.Forms.RadioButton radEnCours;
        private System.Windows.Forms.RadioButton radFerme;
        private System.Windows.Forms.RadioButton radEnTransit;
        private System.Windows.Forms.RadioButton radOuvert;
        private System.Windows.Forms.Label txtDateOuverture;
        private System.Windows.Forms.Label txtDateFermeture;
        private RENSATIX.CustomCtrl.CustomTabCtrl qTabControl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabDescrip;
        private System.Windows.Forms.RichTextBox txtDescription;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabProduit;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabNotes;
        private System.Windows.Forms.Label lblChemin;
        private Qios.DevSuite.Components.QButton btnTrouverFichier;
        private System.Windows.Forms.PictureBox btnAjouterNote;
        private System.Windows.Forms.PictureBox btnRegulier;
        private System.Windows.Forms.PictureBox btnSouligne;
        private System.Windows.Forms.PictureBox btnItalique;
        private System.Windows.Forms.PictureBox btnGras;
        private RENSATIX.CustomCtrl.CustomDataGridView dgNotes;
        private System.Windows.Forms.PictureBox btnEnregistrerNote;
        private System.Windows.Forms.Label lblNomFichier;
        private System.Windows.Forms.TextBox txtTitre;
        private System.Windows.Forms.RichTextBox rtbNotes;
        private System.Windows.Forms.Label labSuivi;
        private ControlesRensatix.ChoixDate chxProchainSuivi;
        private System.Windows.Forms.Label lblRepresentant;
        private System.Windows.Forms.PictureBox btnRechercheUsager;
        private System.Windows.Forms.Label lblUsager;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitre;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private System.Windows.Forms.DataGridViewImageColumn colDetruire;
        private Qios.DevSuite.Components.QButton qitmImporterDeLaTransaction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteVendue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteExpedie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCout;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.Label lblEnregistreMaj;
        private Qios.DevSuite.Components.QToolItem qitmEtiquette;
    }
}
