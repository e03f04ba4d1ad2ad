namespace RENSATIX
{
    partial class frmListeTransaction2
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListeTransaction2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimerListe = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimerSelection = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRechercher = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.btnRechercherVendeur = new System.Windows.Forms.Button();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpDu = new ControlesRensatix.ChoixDate();
            this.dtpAu = new ControlesRensatix.ChoixDate();
            this.label4 = new System.Windows.Forms.Label();
            this.rdnSoumission = new System.Windows.Forms.RadioButton();
            this.rdnBonVente = new System.Windows.Forms.RadioButton();
            this.chkInclureProgressiveForfaitaire = new System.Windows.Forms.CheckBox();
            this.rdnFacture = new System.Windows.Forms.RadioButton();
            this.rdnFactureNonTrans = new System.Windows.Forms.RadioButton();
            this.rdnTous = new System.Windows.Forms.RadioButton();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.chkAvecIns = new System.Windows.Forms.CheckBox();
            this.chkInclureVenteEquipe = new System.Windows.Forms.CheckBox();
            this.chkAffecterParticipation = new System.Windows.Forms.CheckBox();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPmtNonTransfere = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTypeClient = new System.Windows.Forms.ComboBox();
            this.dgvTransactions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalPayer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 34;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = RENSATIX.Strings.en_CA.ListeDesTransactions.ListeTransaction;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QToolBarPosition.Right;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(651, 30);
            this.qToolBar1.TabIndex = 35;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmImprimerListe,
            this.qitmImprimerSelection,
            this.qitmRechercher});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = RENSATIX.Strings.en_CA.ListeDesTransactions.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = RENSATIX.Strings.en_CA.ListeDesTransactions.ViderEcran;
            this.qitmViderEcran.ToolTip = "";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmImprimerListe
            // 
            this.qitmImprimerListe.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimerListe.Icon")));
            this.qitmImprimerListe.Title = RENSATIX.Strings.en_CA.ListeDesTransactions.ImprimerListe;
            this.qitmImprimerListe.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimerListe_MenuItemActivated);
            // 
            // qitmImprimerSelection
            // 
            this.qitmImprimerSelection.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimerSelection.Icon")));
            this.qitmImprimerSelection.Title = "Imprimer les transactions sélectionnées";
            this.qitmImprimerSelection.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimerSelection_MenuItemActivated);
            // 
            // qitmRechercher
            // 
            this.qitmRechercher.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRechercher.Icon")));
            this.qitmRechercher.Title = "Rechercher";
            this.qitmRechercher.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRechercher_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 15);
            this.label1.TabIndex = 37;
            this.label1.Text = "Vendeur";
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(92, 104);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(83, 21);
            this.txtVendeur.TabIndex = 0;
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.FlatAppearance.BorderSize = 0;
            this.btnRechercherVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherVendeur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherVendeur.Location = new System.Drawing.Point(181, 103);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherVendeur.TabIndex = 38;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.UseVisualStyleBackColor = true;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(181, 76);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherClient.TabIndex = 41;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(92, 77);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(83, 21);
            this.txtClient.TabIndex = 1;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 15);
            this.label2.TabIndex = 40;
            this.label2.Text = "Client";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(472, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 15);
            this.label3.TabIndex = 42;
            this.label3.Text = "Du";
            // 
            // dtpDu
            // 
            this.dtpDu.CalendrierOuvert = false;
            this.dtpDu.Date = new System.DateTime(2016, 8, 16, 0, 0, 0, 0);
            this.dtpDu.DateSaisie = null;
            this.dtpDu.DateTexte = null;
            this.dtpDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDu.FormatAfficheDate = null;
            this.dtpDu.Location = new System.Drawing.Point(510, 79);
            this.dtpDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDu.Name = "dtpDu";
            this.dtpDu.Size = new System.Drawing.Size(140, 23);
            this.dtpDu.TabIndex = 2;
            // 
            // dtpAu
            // 
            this.dtpAu.CalendrierOuvert = false;
            this.dtpAu.Date = new System.DateTime(2016, 8, 16, 0, 0, 0, 0);
            this.dtpAu.DateSaisie = null;
            this.dtpAu.DateTexte = null;
            this.dtpAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAu.FormatAfficheDate = null;
            this.dtpAu.Location = new System.Drawing.Point(510, 103);
            this.dtpAu.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpAu.Name = "dtpAu";
            this.dtpAu.Size = new System.Drawing.Size(140, 27);
            this.dtpAu.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(472, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 15);
            this.label4.TabIndex = 44;
            this.label4.Text = "Au";
            // 
            // rdnSoumission
            // 
            this.rdnSoumission.AutoSize = true;
            this.rdnSoumission.Location = new System.Drawing.Point(681, 68);
            this.rdnSoumission.Name = "rdnSoumission";
            this.rdnSoumission.Size = new System.Drawing.Size(90, 19);
            this.rdnSoumission.TabIndex = 45;
            this.rdnSoumission.Text = "Soumission";
            this.rdnSoumission.UseVisualStyleBackColor = true;
            // 
            // rdnBonVente
            // 
            this.rdnBonVente.AutoSize = true;
            this.rdnBonVente.Checked = true;
            this.rdnBonVente.Location = new System.Drawing.Point(681, 88);
            this.rdnBonVente.Name = "rdnBonVente";
            this.rdnBonVente.Size = new System.Drawing.Size(96, 19);
            this.rdnBonVente.TabIndex = 46;
            this.rdnBonVente.TabStop = true;
            this.rdnBonVente.Text = "Bon de vente";
            this.rdnBonVente.UseVisualStyleBackColor = true;
            this.rdnBonVente.CheckedChanged += new System.EventHandler(this.rdnBonVente_CheckedChanged);
            // 
            // chkInclureProgressiveForfaitaire
            // 
            this.chkInclureProgressiveForfaitaire.AutoSize = true;
            this.chkInclureProgressiveForfaitaire.Location = new System.Drawing.Point(681, 123);
            this.chkInclureProgressiveForfaitaire.Name = "chkInclureProgressiveForfaitaire";
            this.chkInclureProgressiveForfaitaire.Size = new System.Drawing.Size(262, 19);
            this.chkInclureProgressiveForfaitaire.TabIndex = 47;
            this.chkInclureProgressiveForfaitaire.TabStop = false;
            this.chkInclureProgressiveForfaitaire.Text = "Inclure la facturation progressive / forfaitaire";
            this.chkInclureProgressiveForfaitaire.UseVisualStyleBackColor = true;
            // 
            // rdnFacture
            // 
            this.rdnFacture.AutoSize = true;
            this.rdnFacture.Location = new System.Drawing.Point(828, 68);
            this.rdnFacture.Name = "rdnFacture";
            this.rdnFacture.Size = new System.Drawing.Size(66, 19);
            this.rdnFacture.TabIndex = 48;
            this.rdnFacture.Text = "Facture";
            this.rdnFacture.UseVisualStyleBackColor = true;
            // 
            // rdnFactureNonTrans
            // 
            this.rdnFactureNonTrans.AutoSize = true;
            this.rdnFactureNonTrans.Location = new System.Drawing.Point(828, 88);
            this.rdnFactureNonTrans.Name = "rdnFactureNonTrans";
            this.rdnFactureNonTrans.Size = new System.Drawing.Size(148, 19);
            this.rdnFactureNonTrans.TabIndex = 49;
            this.rdnFactureNonTrans.Text = "Facture non transférée";
            this.rdnFactureNonTrans.UseVisualStyleBackColor = true;
            // 
            // rdnTous
            // 
            this.rdnTous.AutoSize = true;
            this.rdnTous.Location = new System.Drawing.Point(967, 68);
            this.rdnTous.Name = "rdnTous";
            this.rdnTous.Size = new System.Drawing.Size(150, 19);
            this.rdnTous.TabIndex = 50;
            this.rdnTous.Text = "Toutes les transactions";
            this.rdnTous.UseVisualStyleBackColor = true;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(656, 32);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(0, 26);
            this.lblTotal.TabIndex = 51;
            // 
            // lblVendeur
            // 
            this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendeur.Location = new System.Drawing.Point(215, 104);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(242, 21);
            this.lblVendeur.TabIndex = 52;
            this.lblVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(215, 78);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(242, 21);
            this.lblClient.TabIndex = 53;
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkAvecIns
            // 
            this.chkAvecIns.AutoSize = true;
            this.chkAvecIns.Checked = true;
            this.chkAvecIns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAvecIns.Location = new System.Drawing.Point(681, 150);
            this.chkAvecIns.Name = "chkAvecIns";
            this.chkAvecIns.Size = new System.Drawing.Size(138, 19);
            this.chkAvecIns.TabIndex = 54;
            this.chkAvecIns.TabStop = false;
            this.chkAvecIns.Text = "Avec les installations";
            this.chkAvecIns.UseVisualStyleBackColor = true;
            // 
            // chkInclureVenteEquipe
            // 
            this.chkInclureVenteEquipe.AutoSize = true;
            this.chkInclureVenteEquipe.Location = new System.Drawing.Point(967, 123);
            this.chkInclureVenteEquipe.Name = "chkInclureVenteEquipe";
            this.chkInclureVenteEquipe.Size = new System.Drawing.Size(206, 19);
            this.chkInclureVenteEquipe.TabIndex = 55;
            this.chkInclureVenteEquipe.TabStop = false;
            this.chkInclureVenteEquipe.Text = "Inclure les ventes de ses équipes";
            this.chkInclureVenteEquipe.UseVisualStyleBackColor = true;
            this.chkInclureVenteEquipe.Visible = false;
            // 
            // chkAffecterParticipation
            // 
            this.chkAffecterParticipation.Location = new System.Drawing.Point(967, 142);
            this.chkAffecterParticipation.Name = "chkAffecterParticipation";
            this.chkAffecterParticipation.Size = new System.Drawing.Size(225, 35);
            this.chkAffecterParticipation.TabIndex = 56;
            this.chkAffecterParticipation.TabStop = false;
            this.chkAffecterParticipation.Text = "Appliquer la participation dans ses équipes au total des ventes";
            this.chkAffecterParticipation.UseVisualStyleBackColor = true;
            this.chkAffecterParticipation.Visible = false;
            this.chkAffecterParticipation.CheckedChanged += new System.EventHandler(this.chkAffecterParticipation_CheckedChanged);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(997, 28);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = Qios.DevSuite.Components.QToolBarPosition.Right;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(185, 30);
            this.qToolBar2.TabIndex = 57;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPmtNonTransfere});
            // 
            // qitmPmtNonTransfere
            // 
            this.qitmPmtNonTransfere.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPmtNonTransfere.Icon")));
            this.qitmPmtNonTransfere.Title = "Paiements non transférés";
            this.qitmPmtNonTransfere.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPmtNonTransfere_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(212, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 15);
            this.label5.TabIndex = 167;
            this.label5.Text = "Succursale";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.DropDownWidth = 300;
            this.cmbSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(286, 132);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(171, 23);
            this.cmbSuccursale.TabIndex = 166;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 15);
            this.label6.TabIndex = 169;
            this.label6.Text = "Type de client";
            // 
            // cmbTypeClient
            // 
            this.cmbTypeClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeClient.DropDownWidth = 100;
            this.cmbTypeClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTypeClient.FormattingEnabled = true;
            this.cmbTypeClient.Location = new System.Drawing.Point(92, 132);
            this.cmbTypeClient.Name = "cmbTypeClient";
            this.cmbTypeClient.Size = new System.Drawing.Size(83, 23);
            this.cmbTypeClient.TabIndex = 168;
            // 
            // dgvTransactions
            // 
            this.dgvTransactions.AllowUserToAddRows = false;
            this.dgvTransactions.AllowUserToDeleteRows = false;
            this.dgvTransactions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTransactions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTransactions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransactions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColReference,
            this.ColDateRequise,
            this.ColFacture,
            this.ColDate,
            this.ColClient,
            this.ColVendeur,
            this.ColTotal,
            this.ColTotalPayer,
            this.ColTypeTransac,
            this.ColLivraison,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTransactions.EnableHeadersVisualStyles = false;
            this.dgvTransactions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.Location = new System.Drawing.Point(12, 178);
            this.dgvTransactions.MultiSelect = false;
            this.dgvTransactions.Name = "dgvTransactions";
            this.dgvTransactions.RowHeadersVisible = false;
            this.dgvTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTransactions.Size = new System.Drawing.Size(1170, 559);
            this.dgvTransactions.TabIndex = 36;
            this.dgvTransactions.TabStop = false;
            this.dgvTransactions.VirtualMode = true;
            this.dgvTransactions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransactions_CellClick);
            this.dgvTransactions.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvTransactions_CellPainting);
            this.dgvTransactions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransactions_CellValueNeeded);
            this.dgvTransactions.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransactions_CellValuePushed);
            this.dgvTransactions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_ColumnHeaderMouseClick);
            this.dgvTransactions.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_ColumnHeaderMouseDoubleClick);
            // 
            // ColReference
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColReference.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColReference.HeaderText = "Réf.";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            this.ColReference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColReference.Width = 80;
            // 
            // ColDateRequise
            // 
            this.ColDateRequise.HeaderText = "Date requise";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColFacture.Width = 80;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date de transaction/facture";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColDate.Width = 160;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.FillWeight = 0.25F;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            this.ColClient.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColVendeur
            // 
            this.ColVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeur.FillWeight = 0.25F;
            this.ColVendeur.HeaderText = "Vendeur";
            this.ColVendeur.Name = "ColVendeur";
            this.ColVendeur.ReadOnly = true;
            this.ColVendeur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColTotal.HeaderText = "Sous-total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColTotalPayer
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalPayer.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColTotalPayer.HeaderText = "Total payé";
            this.ColTotalPayer.Name = "ColTotalPayer";
            this.ColTotalPayer.ReadOnly = true;
            // 
            // ColTypeTransac
            // 
            this.ColTypeTransac.HeaderText = "Transaction";
            this.ColTypeTransac.Name = "ColTypeTransac";
            this.ColTypeTransac.ReadOnly = true;
            this.ColTypeTransac.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColTypeTransac.Width = 80;
            // 
            // ColLivraison
            // 
            this.ColLivraison.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColLivraison.FillWeight = 0.5F;
            this.ColLivraison.HeaderText = "Expédié à / Commentaire";
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelectionner.Width = 30;
            // 
            // frmListeTransaction2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 749);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbTypeClient);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.chkInclureVenteEquipe);
            this.Controls.Add(this.chkAvecIns);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblVendeur);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.rdnTous);
            this.Controls.Add(this.rdnFactureNonTrans);
            this.Controls.Add(this.rdnFacture);
            this.Controls.Add(this.chkInclureProgressiveForfaitaire);
            this.Controls.Add(this.rdnBonVente);
            this.Controls.Add(this.rdnSoumission);
            this.Controls.Add(this.dtpAu);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpDu);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRechercherVendeur);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvTransactions);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.chkAffecterParticipation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmListeTransaction2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Liste des transactions";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
