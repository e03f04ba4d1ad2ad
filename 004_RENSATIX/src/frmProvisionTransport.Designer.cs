namespace RENSATIX
{
    partial class frmProvisionTransport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProvisionTransport));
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
            this.qrEntente = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbEntQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmEntQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmActiverSurcharge = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmModifierSurcharge = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDesactiverSurcharge = new Qios.DevSuite.Components.QToolItem(this.components);
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qToolItem1 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAugmenterDiminuerProvision = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmAppliquerSurchargeAchat = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmAppliquerDateSurchargeAchat = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.btnAugmenter = new Syncfusion.Windows.Forms.ButtonAdv();
            this.txtPourcent = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAfficherEntente = new System.Windows.Forms.CheckBox();
            this.txtJourLivraison = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDtlEntente = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAdresse4 = new System.Windows.Forms.Label();
            this.lblAdresse3 = new System.Windows.Forms.Label();
            this.lblAdresse1 = new System.Windows.Forms.Label();
            this.lblNom = new System.Windows.Forms.Label();
            this.lblDerniereModif = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstViewFournisseur = new System.Windows.Forms.ListView();
            this.ColFournisseur = new System.Windows.Forms.ColumnHeader();
            this.ColNom = new System.Windows.Forms.ColumnHeader();
            this.lblFournisseur = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtRechercheFournisseur = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.dgvCategorie = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProvisionUnitaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProvisionFixe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFrequence = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSurcharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateSurcharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCalendrierSurcharge = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColHistorique = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColSelection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlSurcharge = new RENSATIX.Flickering.CustomPanel();
            this.txtSurchargeAchat = new System.Windows.Forms.TextBox();
            this.chxDateSurcharge = new ControlesRensatix.ChoixDate();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qrEntente)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategorie)).BeginInit();
            this.pnlSurcharge.SuspendLayout();
            this.SuspendLayout();
            // 
            // qrEntente
            // 
            this.qrEntente.Location = new System.Drawing.Point(0, 0);
            this.qrEntente.Name = "qrEntente";
            this.qrEntente.Size = new System.Drawing.Size(1248, 28);
            this.qrEntente.TabIndex = 4;
            this.qrEntente.Text = RENSATIX.Strings.en_CA.ParametreProvision.ProvTransport;
            // 
            // qtbEntQuitter
            // 
            this.qtbEntQuitter.Configuration.CanClose = false;
            this.qtbEntQuitter.Configuration.CanCustomize = false;
            this.qtbEntQuitter.Configuration.CanMove = false;
            this.qtbEntQuitter.Location = new System.Drawing.Point(0, 26);
            this.qtbEntQuitter.Name = "qtbEntQuitter";
            this.qtbEntQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbEntQuitter.RequestedPosition = 2;
            this.qtbEntQuitter.RowIndex = 0;
            this.qtbEntQuitter.Size = new System.Drawing.Size(717, 30);
            this.qtbEntQuitter.TabIndex = 10;
            this.qtbEntQuitter.Text = "Outils";
            this.qtbEntQuitter.ToolBarIndex = 0;
            this.qtbEntQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEntQuitter,
            this.qitmImprimer,
            this.qitmActiverSurcharge,
            this.qitmModifierSurcharge,
            this.qitmDesactiverSurcharge});
            // 
            // qitmEntQuitter
            // 
            this.qitmEntQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEntQuitter.Icon")));
            this.qitmEntQuitter.Title = RENSATIX.Strings.en_CA.ParametreProvision.Fermer;
            this.qitmEntQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEntQuitter_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = RENSATIX.Strings.en_CA.ParametreProvision.Imprimer;
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmActiverSurcharge
            // 
            this.qitmActiverSurcharge.Icon = RENSATIX.Properties.Resources.check_box;
            this.qitmActiverSurcharge.Title = "Activer la surcharge d'achat";
            this.qitmActiverSurcharge.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmActiverSurcharge_MenuItemActivated);
            // 
            // qitmModifierSurcharge
            // 
            this.qitmModifierSurcharge.Icon = RENSATIX.Properties.Resources.pencil1;
            this.qitmModifierSurcharge.Title = "Modifier le code de surcharge";
            this.qitmModifierSurcharge.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmModifierSurcharge_MenuItemActivated);
            // 
            // qitmDesactiverSurcharge
            // 
            this.qitmDesactiverSurcharge.Icon = RENSATIX.Properties.Resources.cancel1;
            this.qitmDesactiverSurcharge.Title = "Désactiver la surcharge d'achat";
            this.qitmDesactiverSurcharge.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDesactiverSurcharge_MenuItemActivated);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.pnlSurcharge);
            this.groupBox1.Controls.Add(this.qToolBar2);
            this.groupBox1.Controls.Add(this.btnAugmenter);
            this.groupBox1.Controls.Add(this.txtPourcent);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.chkAfficherEntente);
            this.groupBox1.Controls.Add(this.txtJourLivraison);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtDtlEntente);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblAdresse4);
            this.groupBox1.Controls.Add(this.lblAdresse3);
            this.groupBox1.Controls.Add(this.lblAdresse1);
            this.groupBox1.Controls.Add(this.lblNom);
            this.groupBox1.Controls.Add(this.lblDerniereModif);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnEnregistrer);
            this.groupBox1.Location = new System.Drawing.Point(12, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1224, 162);
            this.groupBox1.TabIndex = 11;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Configuration.ExpandOnItemClick = true;
            this.qToolBar2.Location = new System.Drawing.Point(1035, 131);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(188, 30);
            this.qToolBar2.TabIndex = 149;
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qToolItem1});
            // 
            // qToolItem1
            // 
            this.qToolItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("qToolItem1.Icon")));
            this.qToolItem1.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAugmenterDiminuerProvision,
            this.qitmAppliquerSurchargeAchat,
            this.qitmAppliquerDateSurchargeAchat});
            this.qToolItem1.Title = "Produit(s) sélectionné(s)";
            // 
            // qitmAugmenterDiminuerProvision
            // 
            this.qitmAugmenterDiminuerProvision.Title = "Augmenter/Diminuer les provisions en pourcentage";
            this.qitmAugmenterDiminuerProvision.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAugmenterDiminuerProvision_MenuItemActivated);
            // 
            // qitmAppliquerSurchargeAchat
            // 
            this.qitmAppliquerSurchargeAchat.Title = "Appliquer une surcharge d'achat (%)";
            this.qitmAppliquerSurchargeAchat.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAppliquerSurchargeAchat_MenuItemActivated);
            // 
            // qitmAppliquerDateSurchargeAchat
            // 
            this.qitmAppliquerDateSurchargeAchat.Title = "Appliquer la date d'entrée en vigueur de la surcharge d'achat";
            this.qitmAppliquerDateSurchargeAchat.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAppliquerDateSurchargeAchat_MenuItemActivated);
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrer.FlatAppearance.BorderSize = 0;
            this.btnEnregistrer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrer.Image = RENSATIX.Properties.Resources.disk;
            this.btnEnregistrer.Location = new System.Drawing.Point(856, 95);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(123, 66);
            this.btnEnregistrer.TabIndex = 120;
            this.btnEnregistrer.Text = "Enregistrer le détail de l'entente";
            this.btnEnregistrer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // btnAugmenter
            // 
            this.btnAugmenter.BeforeTouchSize = new System.Drawing.Size(23, 23);
            this.btnAugmenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAugmenter.FlatAppearance.BorderSize = 0;
            this.btnAugmenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAugmenter.Image = RENSATIX.Properties.Resources.accept16x16;
            this.btnAugmenter.IsBackStageButton = false;
            this.btnAugmenter.Location = new System.Drawing.Point(1178, -11);
            this.btnAugmenter.Name = "btnAugmenter";
            this.btnAugmenter.Size = new System.Drawing.Size(23, 23);
            this.btnAugmenter.TabIndex = 118;
            this.btnAugmenter.Visible = false;
            this.btnAugmenter.Click += new System.EventHandler(this.btnAugmenter_Click);
            // 
            // txtPourcent
            // 
            this.txtPourcent.Location = new System.Drawing.Point(1107, -10);
            this.txtPourcent.Name = "txtPourcent";
            this.txtPourcent.Size = new System.Drawing.Size(49, 21);
            this.txtPourcent.TabIndex = 117;
            this.txtPourcent.TabStop = false;
            this.txtPourcent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPourcent.Visible = false;
            this.txtPourcent.Validating += new System.ComponentModel.CancelEventHandler(this.txtPourcent_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1157, -7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 15);
            this.label4.TabIndex = 118;
            this.label4.Text = "%";
            this.label4.Visible = false;
            // 
            // chkAfficherEntente
            // 
            this.chkAfficherEntente.AutoSize = true;
            this.chkAfficherEntente.Checked = true;
            this.chkAfficherEntente.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAfficherEntente.Location = new System.Drawing.Point(264, 116);
            this.chkAfficherEntente.Name = "chkAfficherEntente";
            this.chkAfficherEntente.Size = new System.Drawing.Size(143, 19);
            this.chkAfficherEntente.TabIndex = 64;
            this.chkAfficherEntente.TabStop = false;
            this.chkAfficherEntente.Text = RENSATIX.Strings.en_CA.ParametreProvision.AfficherProvision;
            this.chkAfficherEntente.UseVisualStyleBackColor = true;
            this.chkAfficherEntente.CheckedChanged += new System.EventHandler(this.chkAfficherEntente_CheckedChanged);
            // 
            // txtJourLivraison
            // 
            this.txtJourLivraison.Location = new System.Drawing.Point(432, 114);
            this.txtJourLivraison.MaxLength = 500;
            this.txtJourLivraison.Name = "txtJourLivraison";
            this.txtJourLivraison.Size = new System.Drawing.Size(402, 40);
            this.txtJourLivraison.TabIndex = 2;
            this.txtJourLivraison.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(429, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 15);
            this.label3.TabIndex = 62;
            this.label3.Text = "Jour de livraison";
            // 
            // txtDtlEntente
            // 
            this.txtDtlEntente.Location = new System.Drawing.Point(432, 25);
            this.txtDtlEntente.MaxLength = 500;
            this.txtDtlEntente.Name = "txtDtlEntente";
            this.txtDtlEntente.Size = new System.Drawing.Size(402, 70);
            this.txtDtlEntente.TabIndex = 1;
            this.txtDtlEntente.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(429, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 15);
            this.label2.TabIndex = 60;
            this.label2.Text = "Détail de l'entente";
            // 
            // lblAdresse4
            // 
            this.lblAdresse4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAdresse4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresse4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse4.Location = new System.Drawing.Point(6, 77);
            this.lblAdresse4.Name = "lblAdresse4";
            this.lblAdresse4.Size = new System.Drawing.Size(414, 18);
            this.lblAdresse4.TabIndex = 57;
            this.lblAdresse4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAdresse3
            // 
            this.lblAdresse3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAdresse3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresse3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse3.Location = new System.Drawing.Point(6, 57);
            this.lblAdresse3.Name = "lblAdresse3";
            this.lblAdresse3.Size = new System.Drawing.Size(414, 18);
            this.lblAdresse3.TabIndex = 56;
            this.lblAdresse3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAdresse1
            // 
            this.lblAdresse1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAdresse1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresse1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse1.Location = new System.Drawing.Point(6, 36);
            this.lblAdresse1.Name = "lblAdresse1";
            this.lblAdresse1.Size = new System.Drawing.Size(414, 18);
            this.lblAdresse1.TabIndex = 55;
            this.lblAdresse1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNom
            // 
            this.lblNom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNom.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNom.Location = new System.Drawing.Point(6, 15);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(414, 18);
            this.lblNom.TabIndex = 54;
            this.lblNom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDerniereModif
            // 
            this.lblDerniereModif.AutoSize = true;
            this.lblDerniereModif.Location = new System.Drawing.Point(553, 11);
            this.lblDerniereModif.Name = "lblDerniereModif";
            this.lblDerniereModif.Size = new System.Drawing.Size(134, 15);
            this.lblDerniereModif.TabIndex = 58;
            this.lblDerniereModif.Text = "Dernière modification : ";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(853, -19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(249, 30);
            this.label1.TabIndex = 119;
            this.label1.Text = "Augmenter/Diminuer les provisions pour le fournisseur sélectionné";
            this.label1.Visible = false;
            // 
            // lstViewFournisseur
            // 
            this.lstViewFournisseur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstViewFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewFournisseur.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColFournisseur,
            this.ColNom});
            this.lstViewFournisseur.FullRowSelect = true;
            this.lstViewFournisseur.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstViewFournisseur.HideSelection = false;
            this.lstViewFournisseur.Location = new System.Drawing.Point(12, 260);
            this.lstViewFournisseur.MultiSelect = false;
            this.lstViewFournisseur.Name = "lstViewFournisseur";
            this.lstViewFournisseur.OwnerDraw = true;
            this.lstViewFournisseur.ShowItemToolTips = true;
            this.lstViewFournisseur.Size = new System.Drawing.Size(426, 495);
            this.lstViewFournisseur.TabIndex = 12;
            this.lstViewFournisseur.TabStop = false;
            this.lstViewFournisseur.UseCompatibleStateImageBehavior = false;
            this.lstViewFournisseur.View = System.Windows.Forms.View.Details;
            this.lstViewFournisseur.SelectedIndexChanged += new System.EventHandler(this.lstViewFournisseur_SelectedIndexChanged);
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.Text = RENSATIX.Strings.en_CA.ParametreProvision.NoFourni;
            this.ColFournisseur.Width = 164;
            // 
            // ColNom
            // 
            this.ColNom.Text = RENSATIX.Strings.en_CA.ParametreProvision.Nom;
            this.ColNom.Width = 240;
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.AutoSize = true;
            this.lblFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFournisseur.Location = new System.Drawing.Point(726, 35);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(0, 26);
            this.lblFournisseur.TabIndex = 14;
            // 
            // txtRechercheFournisseur
            // 
            this.txtRechercheFournisseur.Location = new System.Drawing.Point(101, 233);
            this.txtRechercheFournisseur.Name = "txtRechercheFournisseur";
            this.txtRechercheFournisseur.Size = new System.Drawing.Size(318, 21);
            this.txtRechercheFournisseur.TabIndex = 121;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 236);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 15);
            this.label5.TabIndex = 122;
            this.label5.Text = "Mots-clés";
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(444, 233);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 200;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.MouseLeave += new System.EventHandler(this.monthCalendar1_MouseLeave);
            // 
            // dgvCategorie
            // 
            this.dgvCategorie.AllowUserToAddRows = false;
            this.dgvCategorie.AllowUserToDeleteRows = false;
            this.dgvCategorie.AllowUserToResizeColumns = false;
            this.dgvCategorie.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCategorie.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCategorie.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCategorie.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategorie.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCategorie.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategorie.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCategorie.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategorie.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdCategorie,
            this.ColCode,
            this.ColDescription,
            this.ColProvisionUnitaire,
            this.ColProvisionFixe,
            this.ColFrequence,
            this.ColDate,
            this.ColSurcharge,
            this.ColDateSurcharge,
            this.ColCalendrierSurcharge,
            this.ColHistorique,
            this.ColSelection});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategorie.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCategorie.EnableHeadersVisualStyles = false;
            this.dgvCategorie.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategorie.Location = new System.Drawing.Point(444, 233);
            this.dgvCategorie.MultiSelect = false;
            this.dgvCategorie.Name = "dgvCategorie";
            this.dgvCategorie.RowHeadersVisible = false;
            this.dgvCategorie.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategorie.Size = new System.Drawing.Size(792, 522);
            this.dgvCategorie.TabIndex = 13;
            this.dgvCategorie.TabStop = false;
            this.dgvCategorie.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategorie_CellClick);
            this.dgvCategorie.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategorie_CellContentClick);
            this.dgvCategorie.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategorie_CellEndEdit);
            this.dgvCategorie.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCategorie_ColumnHeaderMouseClick);
            // 
            // ColIdCategorie
            // 
            this.ColIdCategorie.HeaderText = "IdCat";
            this.ColIdCategorie.Name = "ColIdCategorie";
            this.ColIdCategorie.ReadOnly = true;
            this.ColIdCategorie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColIdCategorie.Visible = false;
            // 
            // ColCode
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColCode.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCode.HeaderText = RENSATIX.Strings.en_CA.ParametreProvision.Cat;
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCode.Width = 60;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDescription.HeaderText = RENSATIX.Strings.en_CA.ParametreProvision.Description;
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColProvisionUnitaire
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColProvisionUnitaire.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColProvisionUnitaire.HeaderText = RENSATIX.Strings.en_CA.ParametreProvision.ProvUnitaire;
            this.ColProvisionUnitaire.Name = "ColProvisionUnitaire";
            this.ColProvisionUnitaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProvisionUnitaire.Width = 80;
            // 
            // ColProvisionFixe
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColProvisionFixe.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColProvisionFixe.HeaderText = "Entente des transports";
            this.ColProvisionFixe.Name = "ColProvisionFixe";
            this.ColProvisionFixe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProvisionFixe.Width = 80;
            // 
            // ColFrequence
            // 
            this.ColFrequence.HeaderText = "Fréquence";
            this.ColFrequence.Name = "ColFrequence";
            this.ColFrequence.Width = 120;
            // 
            // ColDate
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColDate.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColDate.HeaderText = "Date de l'entente";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDate.Width = 80;
            // 
            // ColSurcharge
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSurcharge.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColSurcharge.HeaderText = "Surcharge d'achat";
            this.ColSurcharge.Name = "ColSurcharge";
            this.ColSurcharge.Width = 80;
            // 
            // ColDateSurcharge
            // 
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColDateSurcharge.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColDateSurcharge.HeaderText = "Date effective de la surcharge";
            this.ColDateSurcharge.Name = "ColDateSurcharge";
            this.ColDateSurcharge.ReadOnly = true;
            this.ColDateSurcharge.Width = 80;
            // 
            // ColCalendrierSurcharge
            // 
            this.ColCalendrierSurcharge.HeaderText = "";
            this.ColCalendrierSurcharge.Image = RENSATIX.Properties.Resources.calendar_edit1;
            this.ColCalendrierSurcharge.Name = "ColCalendrierSurcharge";
            this.ColCalendrierSurcharge.ReadOnly = true;
            this.ColCalendrierSurcharge.ToolTipText = "Modifier la date de surcharge";
            this.ColCalendrierSurcharge.Width = 28;
            // 
            // ColHistorique
            // 
            this.ColHistorique.HeaderText = "";
            this.ColHistorique.Image = ((System.Drawing.Image)(resources.GetObject("ColHistorique.Image")));
            this.ColHistorique.Name = "ColHistorique";
            this.ColHistorique.ReadOnly = true;
            this.ColHistorique.ToolTipText = "Voir l'historique de surcharge";
            this.ColHistorique.Visible = false;
            this.ColHistorique.Width = 28;
            // 
            // ColSelection
            // 
            this.ColSelection.HeaderText = "";
            this.ColSelection.Name = "ColSelection";
            this.ColSelection.ToolTipText = "Sélectionner";
            this.ColSelection.Width = 30;
            // 
            // pnlSurcharge
            // 
            this.pnlSurcharge.Controls.Add(this.txtSurchargeAchat);
            this.pnlSurcharge.Controls.Add(this.chxDateSurcharge);
            this.pnlSurcharge.Controls.Add(this.label6);
            this.pnlSurcharge.Controls.Add(this.label8);
            this.pnlSurcharge.Controls.Add(this.label7);
            this.pnlSurcharge.Location = new System.Drawing.Point(847, 25);
            this.pnlSurcharge.Name = "pnlSurcharge";
            this.pnlSurcharge.Size = new System.Drawing.Size(286, 68);
            this.pnlSurcharge.TabIndex = 155;
            // 
            // txtSurchargeAchat
            // 
            this.txtSurchargeAchat.Location = new System.Drawing.Point(132, 5);
            this.txtSurchargeAchat.Name = "txtSurchargeAchat";
            this.txtSurchargeAchat.Size = new System.Drawing.Size(116, 21);
            this.txtSurchargeAchat.TabIndex = 3;
            this.txtSurchargeAchat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSurchargeAchat.Validating += new System.ComponentModel.CancelEventHandler(this.txtSurchargeAchat_Validating);
            // 
            // chxDateSurcharge
            // 
            this.chxDateSurcharge.CalendrierOuvert = false;
            this.chxDateSurcharge.Date = new System.DateTime(2019, 6, 20, 0, 0, 0, 0);
            this.chxDateSurcharge.DateSaisie = null;
            this.chxDateSurcharge.DateTexte = null;
            this.chxDateSurcharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateSurcharge.FormatAfficheDate = null;
            this.chxDateSurcharge.Location = new System.Drawing.Point(132, 37);
            this.chxDateSurcharge.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateSurcharge.Name = "chxDateSurcharge";
            this.chxDateSurcharge.Size = new System.Drawing.Size(140, 23);
            this.chxDateSurcharge.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 15);
            this.label6.TabIndex = 151;
            this.label6.Text = "Surcharge d'achat";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(13, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(97, 38);
            this.label8.TabIndex = 153;
            this.label8.Text = "Date effective de la surcharge";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(254, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 15);
            this.label7.TabIndex = 152;
            this.label7.Text = "%";
            // 
            // frmProvisionTransport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 767);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtRechercheFournisseur);
            this.Controls.Add(this.lblFournisseur);
            this.Controls.Add(this.dgvCategorie);
            this.Controls.Add(this.lstViewFournisseur);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.qrEntente);
            this.Controls.Add(this.qtbEntQuitter);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmProvisionTransport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Provision de transport";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProvisionTransport_FormClosing);
            this.Shown += new System.EventHandler(this.frmProvisionTransport_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrEntente)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategorie)).EndInit();
            this.pnlSurcharge.ResumeLayout(false);
            this.pnlSurcharge.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrEntente;
        private Qios.DevSuite.Components.QToolBar qtbEntQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEntQuitter;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.Label lblAdresse4;
        private System.Windows.Forms.Label lblAdresse3;
        private System.Windows.Forms.Label lblAdresse1;
        private System.Windows.Forms.Label lblNom;
        private System.Windows.Forms.CheckBox chkAfficherEntente;
        private System.Windows.Forms.RichTextBox txtJourLivraison;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RichTextBox txtDtlEntente;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDerniereModif;
        private System.Windows.Forms.ListView lstViewFournisseur;
        private System.Windows.Forms.ColumnHeader ColFournisseur;
        private System.Windows.Forms.ColumnHeader ColNom;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCategorie;
        private System.Windows.Forms.Label lblFournisseur;
        private Syncfusion.Windows.Forms.ButtonAdv btnAugmenter;
        private System.Windows.Forms.TextBox txtPourcent;
        private System.Windows.Forms.Label label4;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolItem qitmActiverSurcharge;
        private Qios.DevSuite.Components.QToolItem qitmModifierSurcharge;
        private Qios.DevSuite.Components.QToolItem qitmDesactiverSurcharge;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnEnregistrer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRechercheFournisseur;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qToolItem1;
        private Qios.DevSuite.Components.QMenuItem qitmAugmenterDiminuerProvision;
        private Qios.DevSuite.Components.QMenuItem qitmAppliquerSurchargeAchat;
        private Qios.DevSuite.Components.QMenuItem qitmAppliquerDateSurchargeAchat;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSurchargeAchat;
        private ControlesRensatix.ChoixDate chxDateSurcharge;
        private RENSATIX.Flickering.CustomPanel pnlSurcharge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdCategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProvisionUnitaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProvisionFixe;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColFrequence;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSurcharge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateSurcharge;
        private System.Windows.Forms.DataGridViewImageColumn ColCalendrierSurcharge;
        private System.Windows.Forms.DataGridViewImageColumn ColHistorique;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelection;
    }
}
