namespace RENSATIX.Ensemble_produits
{
    partial class frmCreationEnsemble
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreationEnsemble));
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
            this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmChangerCode = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.btnRechercherCodeEnsemble = new System.Windows.Forms.Button();
            this.lblCodeEnsemble = new System.Windows.Forms.Label();
            this.chkActif = new System.Windows.Forms.CheckBox();
            this.txtDescriptionAn = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblDescriptionAnglaise = new System.Windows.Forms.Label();
            this.txtDescriptionFr = new System.Windows.Forms.TextBox();
            this.qToolBar = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkImpressionDetaille = new System.Windows.Forms.CheckBox();
            this.txtCodeEnsemble = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.TextBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmImporterEnsemble = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkGelerPrix = new System.Windows.Forms.CheckBox();
            this.btnInfoGelerPrix = new System.Windows.Forms.Button();
            this.pnlAjustement = new RENSATIX.Flickering.CustomPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMajCoutantTotal = new System.Windows.Forms.TextBox();
            this.txtPrixDetailTotal = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCoutTotal = new System.Windows.Forms.TextBox();
            this.pnlProduits = new RENSATIX.Flickering.CustomPanel();
            this.txtProvision = new System.Windows.Forms.TextBox();
            this.txtPrixDetail = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMajoration = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCoutUnitaire = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReinitialiser = new System.Windows.Forms.Button();
            this.btnEnregistrerProduit = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.dgvEnsembleProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCodeProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProvision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCoutTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMajoration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnRechercherProduit = new System.Windows.Forms.Button();
            this.txtQte = new System.Windows.Forms.TextBox();
            this.txtCodeProduit = new System.Windows.Forms.TextBox();
            this.lblQte = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblValidatationPrixWarning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
            this.pnlAjustement.SuspendLayout();
            this.pnlProduits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEnsembleProduits)).BeginInit();
            this.SuspendLayout();
            // 
            // qrAppelService
            // 
            this.qrAppelService.Location = new System.Drawing.Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new System.Drawing.Size(1238, 28);
            this.qrAppelService.TabIndex = 15;
            this.qrAppelService.Text = "Création d'ensemble de produits";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Location = new System.Drawing.Point(0, 27);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(326, 30);
            this.qtbASQuitter.TabIndex = 16;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmAnnuler,
            this.qitmEnregistrer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = global::RENSATIX.Strings.en_CA.AppelDeService.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = global::RENSATIX.Strings.en_CA.AppelDeService.ViderEcran;
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Enabled = false;
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = global::RENSATIX.Strings.en_CA.AppelDeService.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanFloat = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(338, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            this.qToolBar3.RequestedPosition = 365;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(231, 30);
            this.qToolBar3.TabIndex = 17;
            this.qToolBar3.Text = "qToolBar3";
            this.qToolBar3.ToolBarIndex = 2;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer,
            this.qitmChangerCode});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // qitmChangerCode
            // 
            this.qitmChangerCode.Enabled = false;
            this.qitmChangerCode.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmChangerCode.Icon")));
            this.qitmChangerCode.Title = "Changer de code";
            this.qitmChangerCode.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmChangerCode_MenuItemActivated);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(9, 245);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1219, 2);
            this.label6.TabIndex = 83;
            // 
            // btnRechercherCodeEnsemble
            // 
            this.btnRechercherCodeEnsemble.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCodeEnsemble.FlatAppearance.BorderSize = 0;
            this.btnRechercherCodeEnsemble.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCodeEnsemble.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCodeEnsemble.Location = new System.Drawing.Point(332, 75);
            this.btnRechercherCodeEnsemble.Name = "btnRechercherCodeEnsemble";
            this.btnRechercherCodeEnsemble.Size = new System.Drawing.Size(27, 27);
            this.btnRechercherCodeEnsemble.TabIndex = 284;
            this.btnRechercherCodeEnsemble.TabStop = false;
            this.btnRechercherCodeEnsemble.UseVisualStyleBackColor = true;
            this.btnRechercherCodeEnsemble.Click += new System.EventHandler(this.btnRechercherCodeEnsemble_Click);
            // 
            // lblCodeEnsemble
            // 
            this.lblCodeEnsemble.AutoSize = true;
            this.lblCodeEnsemble.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeEnsemble.Location = new System.Drawing.Point(14, 79);
            this.lblCodeEnsemble.Name = "lblCodeEnsemble";
            this.lblCodeEnsemble.Size = new System.Drawing.Size(117, 15);
            this.lblCodeEnsemble.TabIndex = 287;
            this.lblCodeEnsemble.Text = "Code de l'ensemble";
            // 
            // chkActif
            // 
            this.chkActif.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkActif.Location = new System.Drawing.Point(419, 79);
            this.chkActif.Name = "chkActif";
            this.chkActif.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkActif.Size = new System.Drawing.Size(67, 19);
            this.chkActif.TabIndex = 2;
            this.chkActif.TabStop = false;
            this.chkActif.Text = global::RENSATIX.Strings.en_CA.ConsultationEtAjustement.Actif;
            this.chkActif.UseVisualStyleBackColor = true;
            // 
            // txtDescriptionAn
            // 
            this.txtDescriptionAn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescriptionAn.Location = new System.Drawing.Point(161, 163);
            this.txtDescriptionAn.MaxLength = 300;
            this.txtDescriptionAn.Multiline = true;
            this.txtDescriptionAn.Name = "txtDescriptionAn";
            this.txtDescriptionAn.Size = new System.Drawing.Size(325, 43);
            this.txtDescriptionAn.TabIndex = 4;
            this.txtDescriptionAn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescriptionAn_KeyDown);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(14, 111);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 15);
            this.lblDescription.TabIndex = 292;
            this.lblDescription.Text = "Description";
            // 
            // lblDescriptionAnglaise
            // 
            this.lblDescriptionAnglaise.AutoSize = true;
            this.lblDescriptionAnglaise.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionAnglaise.Location = new System.Drawing.Point(14, 165);
            this.lblDescriptionAnglaise.Name = "lblDescriptionAnglaise";
            this.lblDescriptionAnglaise.Size = new System.Drawing.Size(119, 15);
            this.lblDescriptionAnglaise.TabIndex = 291;
            this.lblDescriptionAnglaise.Text = "Description anglaise";
            // 
            // txtDescriptionFr
            // 
            this.txtDescriptionFr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescriptionFr.Location = new System.Drawing.Point(161, 109);
            this.txtDescriptionFr.MaxLength = 300;
            this.txtDescriptionFr.Multiline = true;
            this.txtDescriptionFr.Name = "txtDescriptionFr";
            this.txtDescriptionFr.Size = new System.Drawing.Size(325, 43);
            this.txtDescriptionFr.TabIndex = 3;
            this.txtDescriptionFr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescriptionFr_KeyDown);
            // 
            // qToolBar
            // 
            this.qToolBar.Configuration.CanClose = false;
            this.qToolBar.Configuration.CanCustomize = false;
            this.qToolBar.Configuration.CanFloat = false;
            this.qToolBar.Configuration.CanMove = false;
            this.qToolBar.Location = new System.Drawing.Point(581, 27);
            this.qToolBar.MinimumSize = new System.Drawing.Size(0, 30);
            this.qToolBar.Name = "qToolBar";
            this.qToolBar.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar.RequestedPosition = 830;
            this.qToolBar.RowIndex = 0;
            this.qToolBar.Size = new System.Drawing.Size(101, 30);
            this.qToolBar.TabIndex = 326;
            this.qToolBar.Text = "Outils";
            this.qToolBar.ToolBarIndex = 3;
            this.qToolBar.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkRed;
            this.label2.Location = new System.Drawing.Point(4, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 20);
            this.label2.TabIndex = 327;
            this.label2.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkRed;
            this.label3.Location = new System.Drawing.Point(4, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 20);
            this.label3.TabIndex = 328;
            this.label3.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkRed;
            this.label4.Location = new System.Drawing.Point(4, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 20);
            this.label4.TabIndex = 329;
            this.label4.Text = "*";
            // 
            // chkImpressionDetaille
            // 
            this.chkImpressionDetaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkImpressionDetaille.Location = new System.Drawing.Point(8, 219);
            this.chkImpressionDetaille.Name = "chkImpressionDetaille";
            this.chkImpressionDetaille.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkImpressionDetaille.Size = new System.Drawing.Size(478, 19);
            this.chkImpressionDetaille.TabIndex = 5;
            this.chkImpressionDetaille.TabStop = false;
            this.chkImpressionDetaille.Text = "Afficher les produits détaillés de cet ensemble lors de l'impression des transactions";
            this.chkImpressionDetaille.UseVisualStyleBackColor = true;
            // 
            // txtCodeEnsemble
            // 
            this.txtCodeEnsemble.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodeEnsemble.Location = new System.Drawing.Point(161, 78);
            this.txtCodeEnsemble.MaxLength = 20;
            this.txtCodeEnsemble.Name = "txtCodeEnsemble";
            this.txtCodeEnsemble.Size = new System.Drawing.Size(165, 21);
            this.txtCodeEnsemble.TabIndex = 1;
            this.txtCodeEnsemble.TextChanged += new System.EventHandler(this.txtCodeEnsemble_TextChanged);
            this.txtCodeEnsemble.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeEnsemble_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(522, 79);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(82, 15);
            this.label9.TabIndex = 336;
            this.label9.Text = "Commentaire";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCommentaire.Location = new System.Drawing.Point(525, 108);
            this.txtCommentaire.MaxLength = 300;
            this.txtCommentaire.Multiline = true;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(384, 98);
            this.txtCommentaire.TabIndex = 6;
            this.txtCommentaire.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommentaire_KeyDown);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(693, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            this.qToolBar1.RequestedPosition = 365;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(234, 30);
            this.qToolBar1.TabIndex = 337;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 2;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImporterEnsemble});
            // 
            // qitmImporterEnsemble
            // 
            this.qitmImporterEnsemble.Enabled = false;
            this.qitmImporterEnsemble.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporterEnsemble.Icon")));
            this.qitmImporterEnsemble.Title = "Importer les produits d'un ensemble";
            this.qitmImporterEnsemble.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterEnsemble_MenuItemActivated);
            // 
            // chkGelerPrix
            // 
            this.chkGelerPrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGelerPrix.Location = new System.Drawing.Point(522, 219);
            this.chkGelerPrix.Name = "chkGelerPrix";
            this.chkGelerPrix.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkGelerPrix.Size = new System.Drawing.Size(246, 19);
            this.chkGelerPrix.TabIndex = 338;
            this.chkGelerPrix.TabStop = false;
            this.chkGelerPrix.Text = "Geler le prix de vente de cet ensemble";
            this.chkGelerPrix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkGelerPrix.UseVisualStyleBackColor = true;
            this.chkGelerPrix.CheckedChanged += new System.EventHandler(this.chkGelerPrix_CheckedChanged);
            // 
            // btnInfoGelerPrix
            // 
            this.btnInfoGelerPrix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoGelerPrix.FlatAppearance.BorderSize = 0;
            this.btnInfoGelerPrix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoGelerPrix.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoGelerPrix.Image")));
            this.btnInfoGelerPrix.Location = new System.Drawing.Point(774, 216);
            this.btnInfoGelerPrix.Name = "btnInfoGelerPrix";
            this.btnInfoGelerPrix.Size = new System.Drawing.Size(23, 23);
            this.btnInfoGelerPrix.TabIndex = 339;
            this.btnInfoGelerPrix.TabStop = false;
            this.btnInfoGelerPrix.UseVisualStyleBackColor = true;
            this.btnInfoGelerPrix.Click += new System.EventHandler(this.btnInfoGelerPrix_Click);
            // 
            // pnlAjustement
            // 
            this.pnlAjustement.Controls.Add(this.label13);
            this.pnlAjustement.Controls.Add(this.label10);
            this.pnlAjustement.Controls.Add(this.txtMajCoutantTotal);
            this.pnlAjustement.Controls.Add(this.txtPrixDetailTotal);
            this.pnlAjustement.Controls.Add(this.label7);
            this.pnlAjustement.Controls.Add(this.label12);
            this.pnlAjustement.Controls.Add(this.txtCoutTotal);
            this.pnlAjustement.Enabled = false;
            this.pnlAjustement.Location = new System.Drawing.Point(940, 95);
            this.pnlAjustement.Name = "pnlAjustement";
            this.pnlAjustement.Size = new System.Drawing.Size(295, 117);
            this.pnlAjustement.TabIndex = 335;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 15);
            this.label13.TabIndex = 284;
            this.label13.Text = "Coût total";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(9, 77);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(142, 15);
            this.label10.TabIndex = 305;
            this.label10.Text = "Majoration sur le coûtant";
            // 
            // txtMajCoutantTotal
            // 
            this.txtMajCoutantTotal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMajCoutantTotal.Location = new System.Drawing.Point(156, 77);
            this.txtMajCoutantTotal.MaxLength = 255;
            this.txtMajCoutantTotal.Name = "txtMajCoutantTotal";
            this.txtMajCoutantTotal.Size = new System.Drawing.Size(104, 21);
            this.txtMajCoutantTotal.TabIndex = 9;
            this.txtMajCoutantTotal.TabStop = false;
            this.txtMajCoutantTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMajCoutantTotal.Validating += new System.ComponentModel.CancelEventHandler(this.txtMajCoutant_Validating);
            // 
            // txtPrixDetailTotal
            // 
            this.txtPrixDetailTotal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrixDetailTotal.Location = new System.Drawing.Point(156, 45);
            this.txtPrixDetailTotal.MaxLength = 45;
            this.txtPrixDetailTotal.Name = "txtPrixDetailTotal";
            this.txtPrixDetailTotal.Size = new System.Drawing.Size(104, 21);
            this.txtPrixDetailTotal.TabIndex = 8;
            this.txtPrixDetailTotal.TabStop = false;
            this.txtPrixDetailTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrixDetailTotal.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrix_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(268, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 15);
            this.label7.TabIndex = 306;
            this.label7.Text = "%";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(104, 15);
            this.label12.TabIndex = 285;
            this.label12.Text = "Prix de détail total";
            // 
            // txtCoutTotal
            // 
            this.txtCoutTotal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCoutTotal.Enabled = false;
            this.txtCoutTotal.Location = new System.Drawing.Point(156, 13);
            this.txtCoutTotal.MaxLength = 45;
            this.txtCoutTotal.Name = "txtCoutTotal";
            this.txtCoutTotal.Size = new System.Drawing.Size(104, 21);
            this.txtCoutTotal.TabIndex = 7;
            this.txtCoutTotal.TabStop = false;
            this.txtCoutTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlProduits
            // 
            this.pnlProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProduits.Controls.Add(this.txtProvision);
            this.pnlProduits.Controls.Add(this.txtPrixDetail);
            this.pnlProduits.Controls.Add(this.label8);
            this.pnlProduits.Controls.Add(this.txtMajoration);
            this.pnlProduits.Controls.Add(this.label5);
            this.pnlProduits.Controls.Add(this.txtCoutUnitaire);
            this.pnlProduits.Controls.Add(this.label1);
            this.pnlProduits.Controls.Add(this.btnReinitialiser);
            this.pnlProduits.Controls.Add(this.btnEnregistrerProduit);
            this.pnlProduits.Controls.Add(this.label17);
            this.pnlProduits.Controls.Add(this.dgvEnsembleProduits);
            this.pnlProduits.Controls.Add(this.btnRechercherProduit);
            this.pnlProduits.Controls.Add(this.txtQte);
            this.pnlProduits.Controls.Add(this.txtCodeProduit);
            this.pnlProduits.Controls.Add(this.lblQte);
            this.pnlProduits.Controls.Add(this.label14);
            this.pnlProduits.Controls.Add(this.label11);
            this.pnlProduits.Location = new System.Drawing.Point(0, 250);
            this.pnlProduits.Name = "pnlProduits";
            this.pnlProduits.Size = new System.Drawing.Size(1238, 482);
            this.pnlProduits.TabIndex = 325;
            // 
            // txtProvision
            // 
            this.txtProvision.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProvision.Enabled = false;
            this.txtProvision.Location = new System.Drawing.Point(723, 14);
            this.txtProvision.MaxLength = 45;
            this.txtProvision.Name = "txtProvision";
            this.txtProvision.Size = new System.Drawing.Size(74, 21);
            this.txtProvision.TabIndex = 13;
            this.txtProvision.TabStop = false;
            this.txtProvision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPrixDetail
            // 
            this.txtPrixDetail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrixDetail.Location = new System.Drawing.Point(1056, 14);
            this.txtPrixDetail.MaxLength = 45;
            this.txtPrixDetail.Name = "txtPrixDetail";
            this.txtPrixDetail.Size = new System.Drawing.Size(74, 21);
            this.txtPrixDetail.TabIndex = 15;
            this.txtPrixDetail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrixDetail.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrixDetail_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(988, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 15);
            this.label8.TabIndex = 340;
            this.label8.Text = "Prix détail";
            // 
            // txtMajoration
            // 
            this.txtMajoration.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMajoration.Location = new System.Drawing.Point(889, 15);
            this.txtMajoration.MaxLength = 45;
            this.txtMajoration.Name = "txtMajoration";
            this.txtMajoration.Size = new System.Drawing.Size(74, 21);
            this.txtMajoration.TabIndex = 14;
            this.txtMajoration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMajoration.Validating += new System.ComponentModel.CancelEventHandler(this.txtMajoration_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(820, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 15);
            this.label5.TabIndex = 338;
            this.label5.Text = "Majoration";
            // 
            // txtCoutUnitaire
            // 
            this.txtCoutUnitaire.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCoutUnitaire.Enabled = false;
            this.txtCoutUnitaire.Location = new System.Drawing.Point(542, 14);
            this.txtCoutUnitaire.MaxLength = 45;
            this.txtCoutUnitaire.Name = "txtCoutUnitaire";
            this.txtCoutUnitaire.Size = new System.Drawing.Size(74, 21);
            this.txtCoutUnitaire.TabIndex = 12;
            this.txtCoutUnitaire.TabStop = false;
            this.txtCoutUnitaire.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(470, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 336;
            this.label1.Text = "Coût actuel";
            // 
            // btnReinitialiser
            // 
            this.btnReinitialiser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiser.FlatAppearance.BorderSize = 0;
            this.btnReinitialiser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReinitialiser.Image = global::RENSATIX.Properties.Resources.Undo___petit1;
            this.btnReinitialiser.Location = new System.Drawing.Point(1153, 13);
            this.btnReinitialiser.Name = "btnReinitialiser";
            this.btnReinitialiser.Size = new System.Drawing.Size(27, 23);
            this.btnReinitialiser.TabIndex = 17;
            this.btnReinitialiser.TabStop = false;
            this.btnReinitialiser.UseVisualStyleBackColor = true;
            this.btnReinitialiser.Click += new System.EventHandler(this.btnReinitialiser_Click);
            // 
            // btnEnregistrerProduit
            // 
            this.btnEnregistrerProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerProduit.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerProduit.Image = ((System.Drawing.Image)(resources.GetObject("btnEnregistrerProduit.Image")));
            this.btnEnregistrerProduit.Location = new System.Drawing.Point(1186, 13);
            this.btnEnregistrerProduit.Name = "btnEnregistrerProduit";
            this.btnEnregistrerProduit.Size = new System.Drawing.Size(27, 23);
            this.btnEnregistrerProduit.TabIndex = 16;
            this.btnEnregistrerProduit.UseVisualStyleBackColor = true;
            this.btnEnregistrerProduit.Click += new System.EventHandler(this.btnEnregistrerProduit_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(17, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 15);
            this.label17.TabIndex = 318;
            this.label17.Text = "Code produit";
            // 
            // dgvEnsembleProduits
            // 
            this.dgvEnsembleProduits.AllowUserToAddRows = false;
            this.dgvEnsembleProduits.AllowUserToDeleteRows = false;
            this.dgvEnsembleProduits.AllowUserToOrderColumns = true;
            this.dgvEnsembleProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEnsembleProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEnsembleProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEnsembleProduits.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEnsembleProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEnsembleProduits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEnsembleProduits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEnsembleProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEnsembleProduits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEnsembleProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigne,
            this.ColCodeProduit,
            this.ColDescription,
            this.ColQuantite,
            this.ColCout,
            this.ColProvision,
            this.ColCoutTotal,
            this.ColMajoration,
            this.ColPrix,
            this.ColDelete});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEnsembleProduits.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEnsembleProduits.EnableHeadersVisualStyles = false;
            this.dgvEnsembleProduits.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEnsembleProduits.Location = new System.Drawing.Point(8, 48);
            this.dgvEnsembleProduits.MultiSelect = false;
            this.dgvEnsembleProduits.Name = "dgvEnsembleProduits";
            this.dgvEnsembleProduits.RowHeadersVisible = false;
            this.dgvEnsembleProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEnsembleProduits.Size = new System.Drawing.Size(1220, 424);
            this.dgvEnsembleProduits.TabIndex = 316;
            this.dgvEnsembleProduits.TabStop = false;
            this.dgvEnsembleProduits.VirtualMode = true;
            this.dgvEnsembleProduits.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEnsembleProduits_CellClick);
            this.dgvEnsembleProduits.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEnsembleProduits_CellDoubleClick);
            this.dgvEnsembleProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEnsembleProduits_CellValueNeeded);
            this.dgvEnsembleProduits.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEnsembleProduits_CellValuePushed);
            this.dgvEnsembleProduits.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEnsembleProduits_ColumnHeaderMouseClick);
            // 
            // ColLigne
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColLigne.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColLigne.HeaderText = "";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.Width = 30;
            // 
            // ColCodeProduit
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCodeProduit.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCodeProduit.HeaderText = "Code produit";
            this.ColCodeProduit.Name = "ColCodeProduit";
            this.ColCodeProduit.ReadOnly = true;
            this.ColCodeProduit.Width = 130;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQuantite
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColQuantite.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQuantite.HeaderText = "Quantité";
            this.ColQuantite.Name = "ColQuantite";
            this.ColQuantite.ReadOnly = true;
            this.ColQuantite.Width = 120;
            // 
            // ColCout
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColCout.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColCout.HeaderText = "Coût actuel";
            this.ColCout.Name = "ColCout";
            this.ColCout.ReadOnly = true;
            // 
            // ColProvision
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColProvision.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColProvision.HeaderText = "Provision de transport";
            this.ColProvision.Name = "ColProvision";
            this.ColProvision.ReadOnly = true;
            // 
            // ColCoutTotal
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColCoutTotal.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColCoutTotal.HeaderText = "Coût total";
            this.ColCoutTotal.Name = "ColCoutTotal";
            this.ColCoutTotal.ReadOnly = true;
            // 
            // ColMajoration
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColMajoration.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColMajoration.HeaderText = "Majoration";
            this.ColMajoration.Name = "ColMajoration";
            this.ColMajoration.ReadOnly = true;
            // 
            // ColPrix
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColPrix.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColPrix.HeaderText = "Prix détail";
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.ReadOnly = true;
            // 
            // ColDelete
            // 
            this.ColDelete.HeaderText = "";
            this.ColDelete.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColDelete.Name = "ColDelete";
            this.ColDelete.ReadOnly = true;
            this.ColDelete.Width = 30;
            // 
            // btnRechercherProduit
            // 
            this.btnRechercherProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherProduit.FlatAppearance.BorderSize = 0;
            this.btnRechercherProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherProduit.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherProduit.Location = new System.Drawing.Point(274, 13);
            this.btnRechercherProduit.Name = "btnRechercherProduit";
            this.btnRechercherProduit.Size = new System.Drawing.Size(27, 23);
            this.btnRechercherProduit.TabIndex = 319;
            this.btnRechercherProduit.TabStop = false;
            this.btnRechercherProduit.UseVisualStyleBackColor = true;
            this.btnRechercherProduit.Click += new System.EventHandler(this.btnRechercherProduit_Click);
            // 
            // txtQte
            // 
            this.txtQte.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtQte.Location = new System.Drawing.Point(371, 14);
            this.txtQte.MaxLength = 250;
            this.txtQte.Name = "txtQte";
            this.txtQte.Size = new System.Drawing.Size(74, 21);
            this.txtQte.TabIndex = 11;
            this.txtQte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQte.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQte_KeyPress);
            this.txtQte.Validating += new System.ComponentModel.CancelEventHandler(this.txtQte_Validating);
            // 
            // txtCodeProduit
            // 
            this.txtCodeProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodeProduit.Location = new System.Drawing.Point(105, 14);
            this.txtCodeProduit.MaxLength = 250;
            this.txtCodeProduit.Name = "txtCodeProduit";
            this.txtCodeProduit.Size = new System.Drawing.Size(165, 21);
            this.txtCodeProduit.TabIndex = 10;
            this.txtCodeProduit.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeProduit_Validating);
            // 
            // lblQte
            // 
            this.lblQte.AutoSize = true;
            this.lblQte.Location = new System.Drawing.Point(310, 17);
            this.lblQte.Name = "lblQte";
            this.lblQte.Size = new System.Drawing.Size(53, 15);
            this.lblQte.TabIndex = 322;
            this.lblQte.Text = "Quantité";
            this.lblQte.Click += new System.EventHandler(this.lblQte_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.DarkRed;
            this.label14.Location = new System.Drawing.Point(7, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 20);
            this.label14.TabIndex = 328;
            this.label14.Text = "*";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(639, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 37);
            this.label11.TabIndex = 342;
            this.label11.Text = "Provision de transport";
            // 
            // lblValidatationPrixWarning
            // 
            this.lblValidatationPrixWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValidatationPrixWarning.ForeColor = System.Drawing.Color.Red;
            this.lblValidatationPrixWarning.Location = new System.Drawing.Point(940, 31);
            this.lblValidatationPrixWarning.Name = "lblValidatationPrixWarning";
            this.lblValidatationPrixWarning.Size = new System.Drawing.Size(295, 61);
            this.lblValidatationPrixWarning.TabIndex = 340;
            this.lblValidatationPrixWarning.Text = "Veuillez valider le prix de vente de cet ensemble après tous vos ajouts / modification de produits";
            this.lblValidatationPrixWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblValidatationPrixWarning.Visible = false;
            // 
            // frmCreationEnsemble
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 734);
            this.Controls.Add(this.lblValidatationPrixWarning);
            this.Controls.Add(this.btnInfoGelerPrix);
            this.Controls.Add(this.chkGelerPrix);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.pnlAjustement);
            this.Controls.Add(this.txtCodeEnsemble);
            this.Controls.Add(this.chkImpressionDetaille);
            this.Controls.Add(this.txtDescriptionAn);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblDescriptionAnglaise);
            this.Controls.Add(this.txtDescriptionFr);
            this.Controls.Add(this.chkActif);
            this.Controls.Add(this.lblCodeEnsemble);
            this.Controls.Add(this.btnRechercherCodeEnsemble);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.qrAppelService);
            this.Controls.Add(this.qtbASQuitter);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.pnlProduits);
            this.Controls.Add(this.qToolBar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCreationEnsemble";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Création d'ensemble de produits";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCreationEnsemble_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
            this.pnlAjustement.ResumeLayout(false);
            this.pnlAjustement.PerformLayout();
            this.pnlProduits.ResumeLayout(false);
            this.pnlProduits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEnsembleProduits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmChangerCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnRechercherCodeEnsemble;
        private System.Windows.Forms.Label lblCodeEnsemble;
        private System.Windows.Forms.CheckBox chkActif;
        private System.Windows.Forms.TextBox txtDescriptionAn;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblDescriptionAnglaise;
        private System.Windows.Forms.TextBox txtDescriptionFr;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMajCoutantTotal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPrixDetailTotal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCoutTotal;
        private System.Windows.Forms.Label label13;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEnsembleProduits;
        private System.Windows.Forms.Button btnRechercherProduit;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCodeProduit;
        private System.Windows.Forms.Label lblQte;
        private System.Windows.Forms.TextBox txtQte;
        private RENSATIX.Flickering.CustomPanel pnlProduits;
        private Qios.DevSuite.Components.QToolBar qToolBar;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkImpressionDetaille;
        private System.Windows.Forms.TextBox txtCodeEnsemble;
        private System.Windows.Forms.Button btnReinitialiser;
        private System.Windows.Forms.Button btnEnregistrerProduit;
        private System.Windows.Forms.TextBox txtCoutUnitaire;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMajoration;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPrixDetail;
        private System.Windows.Forms.Label label8;
        private RENSATIX.Flickering.CustomPanel pnlAjustement;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCommentaire;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private System.Windows.Forms.TextBox txtProvision;
        private System.Windows.Forms.Label label11;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmImporterEnsemble;
        private System.Windows.Forms.CheckBox chkGelerPrix;
        private System.Windows.Forms.Button btnInfoGelerPrix;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private System.Windows.Forms.Label lblValidatationPrixWarning;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCodeProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQuantite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCout;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProvision;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCoutTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMajoration;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;
        private System.Windows.Forms.DataGridViewImageColumn ColDelete;
    }
}
