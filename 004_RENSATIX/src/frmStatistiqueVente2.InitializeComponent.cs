namespace RENSATIX
{
    #region "using"
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Qios.DevSuite.Components;
    using DevExpress.XtraGrid.Columns;
    using Flickering;
    using System.Configuration;
    #endregion

    #region "Class: frmStatistiqueVente2"
    public partial class frmStatistiqueVente2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Code généré par le Concepteur Windows Form

        //------------------------------------------------------------------
        //
        // InitializeComponent
        //
        //------------------------------------------------------------------
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStatistiqueVente2));
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            qQuitter = new Qios.DevSuite.Components.QToolItem(components);
            qProduire = new Qios.DevSuite.Components.QToolItem(components);
            qCibleur = new Qios.DevSuite.Components.QToolItem(components);
            dtpDu = new DevExpress.XtraEditors.DateEdit();
            label1 = new Label();
            label2 = new Label();
            dtpAu = new DevExpress.XtraEditors.DateEdit();
            label3 = new Label();
            label4 = new Label();
            groupBox2 = new GroupBox();
            label40 = new Label();
            label39 = new Label();
            cmbImportateur = new ComboBox();
            label406 = new Label();
            cmbPaysOrigine = new ComboBox();
            label37 = new Label();
            cmbFabricant = new ComboBox();
            label36 = new Label();
            cmbTypeVenteProduit = new ComboBox();
            label35 = new Label();
            cmbEmplacementPlancher = new ComboBox();
            label34 = new Label();
            cmbTypeClient = new ComboBox();
            label33 = new Label();
            cmbFormat = new ComboBox();
            label19 = new Label();
            label30 = new Label();
            chkChargerVendeurInactif = new CheckBox();
            label29 = new Label();
            cmbProvince = new ComboBox();
            label28 = new Label();
            cmbBanniere = new ComboBox();
            btnMap = new Button();
            btnRechercherProjet = new Button();
            txtProjet = new TextBox();
            label18 = new Label();
            txtCodePostal = new TextBox();
            label17 = new Label();
            cmbSuccursale = new ComboBox();
            label16 = new Label();
            cmbTypeVente = new ComboBox();
            label15 = new Label();
            btnRechercherFournisseur = new Button();
            txtFournisseur = new TextBox();
            label14 = new Label();
            btnRechercherClient = new Button();
            txtClient = new TextBox();
            label13 = new Label();
            btnRechercherProduitA = new Button();
            btnRechercherProduitDe = new Button();
            txtProduitA = new TextBox();
            txtProduitDe = new TextBox();
            label11 = new Label();
            label12 = new Label();
            label10 = new Label();
            cmbCategorieA = new ComboBox();
            label9 = new Label();
            cmbCategorieDe = new ComboBox();
            label8 = new Label();
            label7 = new Label();
            cmbVendeur = new ComboBox();
            label6 = new Label();
            label5 = new Label();
            cmbPageBreak = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            groupBox1 = new GroupBox();
            label32 = new Label();
            customPanel3 = new Flickering.CustomPanel();
            rdnTriProfitBrut = new RadioButton();
            customPanel4 = new Flickering.CustomPanel();
            rdnTriDecroissant = new RadioButton();
            rdnTriCroissant = new RadioButton();
            rdnTriQteVendue = new RadioButton();
            rdnTriProfit = new RadioButton();
            rdnTriVentes = new RadioButton();
            rdnTriDefault = new RadioButton();
            label31 = new Label();
            chkAffColProfit = new CheckBox();
            chkAffColCout = new CheckBox();
            chkComparatif = new CheckBox();
            chkInclureVenteEquipe = new CheckBox();
            chkAffColVendue = new CheckBox();
            label27 = new Label();
            label26 = new Label();
            chkAffColProportion = new CheckBox();
            label25 = new Label();
            chkAffColBrut = new CheckBox();
            chkAffColMaj = new CheckBox();
            customPanel2 = new Flickering.CustomPanel();
            rdnSansInstallation = new RadioButton();
            rdnTous = new RadioButton();
            rdnInstallationSeulement = new RadioButton();
            customPanel1 = new Flickering.CustomPanel();
            rdnGraph = new RadioButton();
            rdnDetaille = new RadioButton();
            rdnSommaire = new RadioButton();
            chkAffColDispo = new CheckBox();
            groupBox3 = new GroupBox();
            btnInclureExclure = new Qios.DevSuite.Components.QButton();
            btnHelp = new Button();
            label23 = new Label();
            label22 = new Label();
            pictureBox1 = new PictureBox();
            label21 = new Label();
            label20 = new Label();
            lstViewGroupSelectionne = new ListView();
            imageList1 = new ImageList(components);
            lstViewGroupePossible = new ListView();
            label24 = new Label();
            qtbDrataRa = new Qios.DevSuite.Components.QToolBar();
            qitmDrataRa = new Qios.DevSuite.Components.QToolItem(components);
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtpDu.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtpDu.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtpAu.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtpAu.Properties.CalendarTimeProperties).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmbPageBreak.Properties).BeginInit();
            groupBox1.SuspendLayout();
            customPanel3.SuspendLayout();
            customPanel4.SuspendLayout();
            customPanel2.SuspendLayout();
            customPanel1.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(1238, 28);
            qRibbonCaption1.TabIndex = 1;
            qRibbonCaption1.TabStop = false;
            qRibbonCaption1.Text = "Rapport des ventes";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Location = new Point(-2, 27);
            ((QMenuItemContainer)qToolBar1).Name = "qToolBar1";
            ((QMenuItemContainer)qToolBar1).PersistGuid = new Guid("554d676d-fed1-48fc-b95e-479a7065c1a8");
            qToolBar1.Size = new Size(294, 30);
            qToolBar1.TabIndex = 2;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "qToolBar1";
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qQuitter, qProduire, qCibleur });
            // 
            // qQuitter
            // 
            qQuitter.Icon = (Icon)resources.GetObject("qQuitter.Icon");
            qQuitter.Title = Strings.en_CA.RapportStatistique.Fermer;
            qQuitter.MenuItemActivated += qQuitter_MenuItemActivated;
            // 
            // qProduire
            // 
            qProduire.Icon = (Icon)resources.GetObject("qProduire.Icon");
            qProduire.Title = Strings.en_CA.RapportStatistique.Produire;
            qProduire.MenuItemActivated += qProduire_MenuItemActivated;
            // 
            // qCibleur
            // 
            qCibleur.Icon = (Icon)resources.GetObject("qCibleur.Icon");
            qCibleur.Title = Strings.en_CA.RapportStatistique.CibleurPrecis;
            qCibleur.MenuItemActivated += qCibleur_MenuItemActivated;
            // 
            // dtpDu
            // 
            dtpDu.EditValue = null;
            dtpDu.Location = new Point(78, 78);
            dtpDu.Name = "dtpDu";
            dtpDu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtpDu.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtpDu.Size = new Size(186, 20);
            dtpDu.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(23, 79);
            label1.Name = "label1";
            label1.Size = new Size(25, 15);
            label1.TabIndex = 3;
            label1.Text = "Du";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.Location = new Point(23, 105);
            label2.Name = "label2";
            label2.Size = new Size(23, 15);
            label2.TabIndex = 5;
            label2.Text = "Au";
            // 
            // dtpAu
            // 
            dtpAu.EditValue = null;
            dtpAu.Location = new Point(78, 104);
            dtpAu.Name = "dtpAu";
            dtpAu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtpAu.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtpAu.Size = new Size(186, 20);
            dtpAu.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.DarkRed;
            label3.Location = new Point(12, 80);
            label3.Name = "label3";
            label3.Size = new Size(17, 24);
            label3.TabIndex = 6;
            label3.Text = "*";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.ForeColor = Color.DarkRed;
            label4.Location = new Point(12, 106);
            label4.Name = "label4";
            label4.Size = new Size(17, 24);
            label4.TabIndex = 7;
            label4.Text = "*";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label40);
            groupBox2.Controls.Add(label39);
            groupBox2.Controls.Add(cmbImportateur);
            groupBox2.Controls.Add(label406);
            groupBox2.Controls.Add(cmbPaysOrigine);
            groupBox2.Controls.Add(label37);
            groupBox2.Controls.Add(cmbFabricant);
            groupBox2.Controls.Add(label36);
            groupBox2.Controls.Add(cmbTypeVenteProduit);
            groupBox2.Controls.Add(label35);
            groupBox2.Controls.Add(cmbEmplacementPlancher);
            groupBox2.Controls.Add(label34);
            groupBox2.Controls.Add(cmbTypeClient);
            groupBox2.Controls.Add(label33);
            groupBox2.Controls.Add(cmbFormat);
            groupBox2.Controls.Add(label19);
            groupBox2.Controls.Add(label30);
            groupBox2.Controls.Add(chkChargerVendeurInactif);
            groupBox2.Controls.Add(label29);
            groupBox2.Controls.Add(cmbProvince);
            groupBox2.Controls.Add(label28);
            groupBox2.Controls.Add(cmbBanniere);
            groupBox2.Controls.Add(btnMap);
            groupBox2.Controls.Add(btnRechercherProjet);
            groupBox2.Controls.Add(txtProjet);
            groupBox2.Controls.Add(label18);
            groupBox2.Controls.Add(txtCodePostal);
            groupBox2.Controls.Add(label17);
            groupBox2.Controls.Add(cmbSuccursale);
            groupBox2.Controls.Add(label16);
            groupBox2.Controls.Add(cmbTypeVente);
            groupBox2.Controls.Add(label15);
            groupBox2.Controls.Add(btnRechercherFournisseur);
            groupBox2.Controls.Add(txtFournisseur);
            groupBox2.Controls.Add(label14);
            groupBox2.Controls.Add(btnRechercherClient);
            groupBox2.Controls.Add(txtClient);
            groupBox2.Controls.Add(label13);
            groupBox2.Controls.Add(btnRechercherProduitA);
            groupBox2.Controls.Add(btnRechercherProduitDe);
            groupBox2.Controls.Add(txtProduitA);
            groupBox2.Controls.Add(txtProduitDe);
            groupBox2.Controls.Add(label11);
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(cmbCategorieA);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(cmbCategorieDe);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(cmbVendeur);
            groupBox2.Controls.Add(label6);
            groupBox2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(601, 233);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(625, 489);
            groupBox2.TabIndex = 10;
            groupBox2.TabStop = false;
            groupBox2.Text = "Filtre";
            // 
            // label40
            // 
            label40.BorderStyle = BorderStyle.Fixed3D;
            label40.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label40.Location = new Point(14, 319);
            label40.Name = "label40";
            label40.Size = new Size(605, 2);
            label40.TabIndex = 51;
            label40.Text = "label40";
            // 
            // label39
            // 
            label39.BorderStyle = BorderStyle.Fixed3D;
            label39.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label39.Location = new Point(99, 160);
            label39.Name = "label39";
            label39.Size = new Size(520, 2);
            label39.TabIndex = 50;
            label39.Text = "label39";
            // 
            // cmbImportateur
            // 
            cmbImportateur.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbImportateur.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbImportateur.FormattingEnabled = true;
            cmbImportateur.Location = new Point(476, 260);
            cmbImportateur.Name = "cmbImportateur";
            cmbImportateur.Size = new Size(143, 23);
            cmbImportateur.TabIndex = 48;
            // 
            // label406
            // 
            label406.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label406.Location = new Point(376, 256);
            label406.Name = "label406";
            label406.Size = new Size(94, 52);
            label406.TabIndex = 49;
            label406.Text = "Agent ou importateur";
            // 
            // cmbPaysOrigine
            // 
            cmbPaysOrigine.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaysOrigine.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbPaysOrigine.FormattingEnabled = true;
            cmbPaysOrigine.Location = new Point(476, 230);
            cmbPaysOrigine.Name = "cmbPaysOrigine";
            cmbPaysOrigine.Size = new Size(143, 23);
            cmbPaysOrigine.TabIndex = 46;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label37.Location = new Point(376, 233);
            label37.Name = "label37";
            label37.Size = new Size(84, 15);
            label37.TabIndex = 47;
            label37.Text = "Pays d'origine";
            // 
            // cmbFabricant
            // 
            cmbFabricant.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFabricant.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbFabricant.FormattingEnabled = true;
            cmbFabricant.Location = new Point(99, 290);
            cmbFabricant.Name = "cmbFabricant";
            cmbFabricant.Size = new Size(260, 23);
            cmbFabricant.TabIndex = 44;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label36.Location = new Point(11, 293);
            label36.Name = "label36";
            label36.Size = new Size(58, 15);
            label36.TabIndex = 45;
            label36.Text = "Fabricant";
            // 
            // cmbTypeVenteProduit
            // 
            cmbTypeVenteProduit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTypeVenteProduit.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbTypeVenteProduit.FormattingEnabled = true;
            cmbTypeVenteProduit.Location = new Point(99, 260);
            cmbTypeVenteProduit.Name = "cmbTypeVenteProduit";
            cmbTypeVenteProduit.Size = new Size(260, 23);
            cmbTypeVenteProduit.TabIndex = 42;
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label35.Location = new Point(11, 263);
            label35.Name = "label35";
            label35.Size = new Size(82, 15);
            label35.TabIndex = 43;
            label35.Text = "Type de vente";
            // 
            // cmbEmplacementPlancher
            // 
            cmbEmplacementPlancher.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEmplacementPlancher.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbEmplacementPlancher.FormattingEnabled = true;
            cmbEmplacementPlancher.Location = new Point(99, 230);
            cmbEmplacementPlancher.Name = "cmbEmplacementPlancher";
            cmbEmplacementPlancher.Size = new Size(260, 23);
            cmbEmplacementPlancher.TabIndex = 40;
            // 
            // label34
            // 
            label34.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label34.Location = new Point(11, 229);
            label34.Name = "label34";
            label34.Size = new Size(82, 31);
            label34.TabIndex = 41;
            label34.Text = "Emplacement sur le plancher";
            // 
            // cmbTypeClient
            // 
            cmbTypeClient.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTypeClient.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbTypeClient.FormattingEnabled = true;
            cmbTypeClient.Location = new Point(476, 331);
            cmbTypeClient.Name = "cmbTypeClient";
            cmbTypeClient.Size = new Size(143, 23);
            cmbTypeClient.TabIndex = 39;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label33.Location = new Point(376, 334);
            label33.Name = "label33";
            label33.Size = new Size(82, 15);
            label33.TabIndex = 38;
            label33.Text = "Type de client";
            // 
            // cmbFormat
            // 
            cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFormat.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbFormat.FormattingEnabled = true;
            cmbFormat.Location = new Point(476, 176);
            cmbFormat.Name = "cmbFormat";
            cmbFormat.Size = new Size(143, 21);
            cmbFormat.TabIndex = 37;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label19.Location = new Point(376, 177);
            label19.Name = "label19";
            label19.Size = new Size(46, 15);
            label19.TabIndex = 36;
            label19.Text = "Format";
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic, GraphicsUnit.Point, 0);
            label30.Location = new Point(376, 403);
            label30.Name = "label30";
            label30.Size = new Size(47, 13);
            label30.TabIndex = 35;
            label30.Text = "ex : X0X";
            // 
            // chkChargerVendeurInactif
            // 
            chkChargerVendeurInactif.AutoSize = true;
            chkChargerVendeurInactif.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkChargerVendeurInactif.Location = new Point(99, 53);
            chkChargerVendeurInactif.Name = "chkChargerVendeurInactif";
            chkChargerVendeurInactif.Size = new Size(251, 19);
            chkChargerVendeurInactif.TabIndex = 34;
            chkChargerVendeurInactif.Text = "Charger dans la liste les vendeurs inactifs";
            chkChargerVendeurInactif.UseVisualStyleBackColor = true;
            chkChargerVendeurInactif.CheckedChanged += chkChargerVendeurInactif_CheckedChanged;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label29.Location = new Point(376, 365);
            label29.Name = "label29";
            label29.Size = new Size(54, 15);
            label29.TabIndex = 33;
            label29.Text = "Province";
            // 
            // cmbProvince
            // 
            cmbProvince.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProvince.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbProvince.FormattingEnabled = true;
            cmbProvince.Location = new Point(476, 361);
            cmbProvince.Name = "cmbProvince";
            cmbProvince.Size = new Size(143, 23);
            cmbProvince.TabIndex = 32;
            // 
            // label28
            // 
            label28.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label28.Location = new Point(376, 421);
            label28.Name = "label28";
            label28.Size = new Size(80, 32);
            label28.TabIndex = 31;
            label28.Text = "Bannière / Région";
            // 
            // cmbBanniere
            // 
            cmbBanniere.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBanniere.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbBanniere.FormattingEnabled = true;
            cmbBanniere.Location = new Point(476, 421);
            cmbBanniere.Name = "cmbBanniere";
            cmbBanniere.Size = new Size(143, 23);
            cmbBanniere.TabIndex = 30;
            // 
            // btnMap
            // 
            btnMap.Cursor = Cursors.Hand;
            btnMap.FlatAppearance.BorderSize = 0;
            btnMap.FlatStyle = FlatStyle.Flat;
            btnMap.Image = Properties.Resources.map;
            btnMap.Location = new Point(542, 392);
            btnMap.Name = "btnMap";
            btnMap.Size = new Size(22, 23);
            btnMap.TabIndex = 29;
            btnMap.TabStop = false;
            btnMap.UseVisualStyleBackColor = true;
            btnMap.Click += btnMap_Click;
            // 
            // btnRechercherProjet
            // 
            btnRechercherProjet.Cursor = Cursors.Hand;
            btnRechercherProjet.FlatAppearance.BorderSize = 0;
            btnRechercherProjet.FlatStyle = FlatStyle.Flat;
            btnRechercherProjet.Image = Properties.Resources.magnifier;
            btnRechercherProjet.Location = new Point(330, 390);
            btnRechercherProjet.Name = "btnRechercherProjet";
            btnRechercherProjet.Size = new Size(29, 23);
            btnRechercherProjet.TabIndex = 27;
            btnRechercherProjet.TabStop = false;
            btnRechercherProjet.UseVisualStyleBackColor = true;
            btnRechercherProjet.Click += btnRechercherProjet_Click;
            // 
            // txtProjet
            // 
            txtProjet.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtProjet.Location = new Point(99, 392);
            txtProjet.Name = "txtProjet";
            txtProjet.Size = new Size(225, 21);
            txtProjet.TabIndex = 9;
            txtProjet.Validating += txtProjet_Validating;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label18.Location = new Point(11, 395);
            label18.Name = "label18";
            label18.Size = new Size(39, 15);
            label18.TabIndex = 26;
            label18.Text = "Projet";
            // 
            // txtCodePostal
            // 
            txtCodePostal.CharacterCasing = CharacterCasing.Upper;
            txtCodePostal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCodePostal.Location = new Point(476, 392);
            txtCodePostal.MaxLength = 3;
            txtCodePostal.Name = "txtCodePostal";
            txtCodePostal.Size = new Size(60, 21);
            txtCodePostal.TabIndex = 12;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label17.Location = new Point(376, 390);
            label17.Name = "label17";
            label17.Size = new Size(72, 15);
            label17.TabIndex = 24;
            label17.Text = "Code postal";
            // 
            // cmbSuccursale
            // 
            cmbSuccursale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSuccursale.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbSuccursale.FormattingEnabled = true;
            cmbSuccursale.Location = new Point(99, 453);
            cmbSuccursale.Name = "cmbSuccursale";
            cmbSuccursale.Size = new Size(260, 23);
            cmbSuccursale.TabIndex = 11;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label16.Location = new Point(11, 456);
            label16.Name = "label16";
            label16.Size = new Size(68, 15);
            label16.TabIndex = 22;
            label16.Text = "Succursale";
            // 
            // cmbTypeVente
            // 
            cmbTypeVente.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTypeVente.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbTypeVente.FormattingEnabled = true;
            cmbTypeVente.Location = new Point(99, 421);
            cmbTypeVente.Name = "cmbTypeVente";
            cmbTypeVente.Size = new Size(260, 23);
            cmbTypeVente.TabIndex = 10;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label15.Location = new Point(11, 424);
            label15.Name = "label15";
            label15.Size = new Size(82, 15);
            label15.TabIndex = 20;
            label15.Text = "Type de vente";
            // 
            // btnRechercherFournisseur
            // 
            btnRechercherFournisseur.Cursor = Cursors.Hand;
            btnRechercherFournisseur.FlatAppearance.BorderSize = 0;
            btnRechercherFournisseur.FlatStyle = FlatStyle.Flat;
            btnRechercherFournisseur.Image = Properties.Resources.magnifier;
            btnRechercherFournisseur.Location = new Point(330, 361);
            btnRechercherFournisseur.Name = "btnRechercherFournisseur";
            btnRechercherFournisseur.Size = new Size(29, 23);
            btnRechercherFournisseur.TabIndex = 19;
            btnRechercherFournisseur.TabStop = false;
            btnRechercherFournisseur.UseVisualStyleBackColor = true;
            btnRechercherFournisseur.Click += btnRechercherFournisseur_Click;
            // 
            // txtFournisseur
            // 
            txtFournisseur.CharacterCasing = CharacterCasing.Upper;
            txtFournisseur.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFournisseur.Location = new Point(99, 363);
            txtFournisseur.Name = "txtFournisseur";
            txtFournisseur.Size = new Size(225, 21);
            txtFournisseur.TabIndex = 8;
            txtFournisseur.Validating += txtFournisseur_Validating;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label14.Location = new Point(11, 366);
            label14.Name = "label14";
            label14.Size = new Size(72, 15);
            label14.TabIndex = 17;
            label14.Text = "Fournisseur";
            // 
            // btnRechercherClient
            // 
            btnRechercherClient.Cursor = Cursors.Hand;
            btnRechercherClient.FlatAppearance.BorderSize = 0;
            btnRechercherClient.FlatStyle = FlatStyle.Flat;
            btnRechercherClient.Image = Properties.Resources.magnifier;
            btnRechercherClient.Location = new Point(330, 330);
            btnRechercherClient.Name = "btnRechercherClient";
            btnRechercherClient.Size = new Size(29, 23);
            btnRechercherClient.TabIndex = 16;
            btnRechercherClient.TabStop = false;
            btnRechercherClient.UseVisualStyleBackColor = true;
            btnRechercherClient.Click += btnRechercherClient_Click;
            // 
            // txtClient
            // 
            txtClient.CharacterCasing = CharacterCasing.Upper;
            txtClient.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtClient.Location = new Point(99, 332);
            txtClient.Name = "txtClient";
            txtClient.Size = new Size(225, 21);
            txtClient.TabIndex = 7;
            txtClient.Validating += txtClient_Validating;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label13.Location = new Point(11, 335);
            label13.Name = "label13";
            label13.Size = new Size(38, 15);
            label13.TabIndex = 14;
            label13.Text = "Client";
            // 
            // btnRechercherProduitA
            // 
            btnRechercherProduitA.Cursor = Cursors.Hand;
            btnRechercherProduitA.FlatAppearance.BorderSize = 0;
            btnRechercherProduitA.FlatStyle = FlatStyle.Flat;
            btnRechercherProduitA.Image = Properties.Resources.magnifier;
            btnRechercherProduitA.Location = new Point(330, 201);
            btnRechercherProduitA.Name = "btnRechercherProduitA";
            btnRechercherProduitA.Size = new Size(29, 23);
            btnRechercherProduitA.TabIndex = 13;
            btnRechercherProduitA.TabStop = false;
            btnRechercherProduitA.UseVisualStyleBackColor = true;
            btnRechercherProduitA.Click += btnRechercherProduitA_Click;
            // 
            // btnRechercherProduitDe
            // 
            btnRechercherProduitDe.Cursor = Cursors.Hand;
            btnRechercherProduitDe.FlatAppearance.BorderSize = 0;
            btnRechercherProduitDe.FlatStyle = FlatStyle.Flat;
            btnRechercherProduitDe.Image = Properties.Resources.magnifier;
            btnRechercherProduitDe.Location = new Point(330, 172);
            btnRechercherProduitDe.Name = "btnRechercherProduitDe";
            btnRechercherProduitDe.Size = new Size(29, 23);
            btnRechercherProduitDe.TabIndex = 12;
            btnRechercherProduitDe.TabStop = false;
            btnRechercherProduitDe.UseVisualStyleBackColor = true;
            btnRechercherProduitDe.Click += btnRechercherProduitDe_Click;
            // 
            // txtProduitA
            // 
            txtProduitA.CharacterCasing = CharacterCasing.Upper;
            txtProduitA.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtProduitA.Location = new Point(99, 201);
            txtProduitA.Name = "txtProduitA";
            txtProduitA.Size = new Size(225, 21);
            txtProduitA.TabIndex = 6;
            txtProduitA.Validating += txtProduitA_Validating;
            // 
            // txtProduitDe
            // 
            txtProduitDe.CharacterCasing = CharacterCasing.Upper;
            txtProduitDe.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtProduitDe.Location = new Point(99, 174);
            txtProduitDe.Name = "txtProduitDe";
            txtProduitDe.Size = new Size(225, 21);
            txtProduitDe.TabIndex = 5;
            txtProduitDe.Validating += txtProduitDe_Validating;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label11.Location = new Point(27, 204);
            label11.Name = "label11";
            label11.Size = new Size(14, 15);
            label11.TabIndex = 9;
            label11.Text = "À";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label12.Location = new Point(27, 177);
            label12.Name = "label12";
            label12.Size = new Size(23, 15);
            label12.TabIndex = 8;
            label12.Text = "De";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label10.Location = new Point(11, 153);
            label10.Name = "label10";
            label10.Size = new Size(46, 15);
            label10.TabIndex = 7;
            label10.Text = "Produit";
            // 
            // cmbCategorieA
            // 
            cmbCategorieA.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategorieA.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbCategorieA.FormattingEnabled = true;
            cmbCategorieA.Location = new Point(99, 118);
            cmbCategorieA.Name = "cmbCategorieA";
            cmbCategorieA.Size = new Size(260, 23);
            cmbCategorieA.TabIndex = 4;
            cmbCategorieA.SelectedIndexChanged += cmbCategorieA_SelectedIndexChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label9.Location = new Point(27, 121);
            label9.Name = "label9";
            label9.Size = new Size(14, 15);
            label9.TabIndex = 5;
            label9.Text = "À";
            // 
            // cmbCategorieDe
            // 
            cmbCategorieDe.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategorieDe.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbCategorieDe.FormattingEnabled = true;
            cmbCategorieDe.Location = new Point(99, 89);
            cmbCategorieDe.Name = "cmbCategorieDe";
            cmbCategorieDe.Size = new Size(260, 23);
            cmbCategorieDe.TabIndex = 3;
            cmbCategorieDe.SelectedIndexChanged += cmbCategorieDe_SelectedIndexChanged;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label8.Location = new Point(27, 92);
            label8.Name = "label8";
            label8.Size = new Size(23, 15);
            label8.TabIndex = 3;
            label8.Text = "De";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(11, 66);
            label7.Name = "label7";
            label7.Size = new Size(60, 15);
            label7.TabIndex = 2;
            label7.Text = "Catégorie";
            // 
            // cmbVendeur
            // 
            cmbVendeur.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbVendeur.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbVendeur.FormattingEnabled = true;
            cmbVendeur.Location = new Point(99, 29);
            cmbVendeur.Name = "cmbVendeur";
            cmbVendeur.Size = new Size(260, 23);
            cmbVendeur.TabIndex = 2;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(11, 32);
            label6.Name = "label6";
            label6.Size = new Size(53, 15);
            label6.TabIndex = 0;
            label6.Text = "Vendeur";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.Location = new Point(749, 0);
            label5.Name = "label5";
            label5.Size = new Size(92, 15);
            label5.TabIndex = 11;
            label5.Text = "Saut de page";
            // 
            // cmbPageBreak
            // 
            cmbPageBreak.EditValue = "";
            cmbPageBreak.Location = new Point(753, 23);
            cmbPageBreak.Name = "cmbPageBreak";
            cmbPageBreak.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbPageBreak.Size = new Size(162, 20);
            cmbPageBreak.TabIndex = 12;
            cmbPageBreak.TabStop = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label32);
            groupBox1.Controls.Add(customPanel3);
            groupBox1.Controls.Add(label31);
            groupBox1.Controls.Add(chkAffColProfit);
            groupBox1.Controls.Add(chkAffColCout);
            groupBox1.Controls.Add(chkComparatif);
            groupBox1.Controls.Add(chkInclureVenteEquipe);
            groupBox1.Controls.Add(chkAffColVendue);
            groupBox1.Controls.Add(label27);
            groupBox1.Controls.Add(label26);
            groupBox1.Controls.Add(chkAffColProportion);
            groupBox1.Controls.Add(label25);
            groupBox1.Controls.Add(chkAffColBrut);
            groupBox1.Controls.Add(chkAffColMaj);
            groupBox1.Controls.Add(customPanel2);
            groupBox1.Controls.Add(customPanel1);
            groupBox1.Controls.Add(cmbPageBreak);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(chkAffColDispo);
            groupBox1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(305, 58);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(921, 169);
            groupBox1.TabIndex = 13;
            groupBox1.TabStop = false;
            groupBox1.Text = "Paramètres";
            // 
            // label32
            // 
            label32.BorderStyle = BorderStyle.Fixed3D;
            label32.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label32.Location = new Point(734, 13);
            label32.Name = "label32";
            label32.Size = new Size(2, 150);
            label32.TabIndex = 27;
            // 
            // customPanel3
            // 
            customPanel3.Controls.Add(rdnTriProfitBrut);
            customPanel3.Controls.Add(customPanel4);
            customPanel3.Controls.Add(rdnTriQteVendue);
            customPanel3.Controls.Add(rdnTriProfit);
            customPanel3.Controls.Add(rdnTriVentes);
            customPanel3.Controls.Add(rdnTriDefault);
            customPanel3.Location = new Point(527, 18);
            customPanel3.Name = "customPanel3";
            customPanel3.Size = new Size(205, 143);
            customPanel3.TabIndex = 26;
            // 
            // rdnTriProfitBrut
            // 
            rdnTriProfitBrut.AutoSize = true;
            rdnTriProfitBrut.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTriProfitBrut.Location = new Point(99, 58);
            rdnTriProfitBrut.Name = "rdnTriProfitBrut";
            rdnTriProfitBrut.Size = new Size(99, 19);
            rdnTriProfitBrut.TabIndex = 6;
            rdnTriProfitBrut.Text = "Profit brut (%)";
            rdnTriProfitBrut.UseVisualStyleBackColor = true;
            // 
            // customPanel4
            // 
            customPanel4.Controls.Add(rdnTriDecroissant);
            customPanel4.Controls.Add(rdnTriCroissant);
            customPanel4.Location = new Point(3, 111);
            customPanel4.Name = "customPanel4";
            customPanel4.Size = new Size(183, 31);
            customPanel4.TabIndex = 5;
            // 
            // rdnTriDecroissant
            // 
            rdnTriDecroissant.AutoSize = true;
            rdnTriDecroissant.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTriDecroissant.Location = new Point(96, 5);
            rdnTriDecroissant.Name = "rdnTriDecroissant";
            rdnTriDecroissant.Size = new Size(90, 19);
            rdnTriDecroissant.TabIndex = 4;
            rdnTriDecroissant.Text = "Décroissant";
            rdnTriDecroissant.UseVisualStyleBackColor = true;
            // 
            // rdnTriCroissant
            // 
            rdnTriCroissant.AutoSize = true;
            rdnTriCroissant.Checked = true;
            rdnTriCroissant.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTriCroissant.Location = new Point(10, 5);
            rdnTriCroissant.Name = "rdnTriCroissant";
            rdnTriCroissant.Size = new Size(76, 19);
            rdnTriCroissant.TabIndex = 1;
            rdnTriCroissant.TabStop = true;
            rdnTriCroissant.Text = "Croissant";
            rdnTriCroissant.UseVisualStyleBackColor = true;
            // 
            // rdnTriQteVendue
            // 
            rdnTriQteVendue.AutoSize = true;
            rdnTriQteVendue.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTriQteVendue.Location = new Point(99, 33);
            rdnTriQteVendue.Name = "rdnTriQteVendue";
            rdnTriQteVendue.Size = new Size(87, 19);
            rdnTriQteVendue.TabIndex = 3;
            rdnTriQteVendue.Text = "Qté vendue";
            rdnTriQteVendue.UseVisualStyleBackColor = true;
            // 
            // rdnTriProfit
            // 
            rdnTriProfit.AutoSize = true;
            rdnTriProfit.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTriProfit.Location = new Point(13, 58);
            rdnTriProfit.Name = "rdnTriProfit";
            rdnTriProfit.Size = new Size(71, 19);
            rdnTriProfit.TabIndex = 2;
            rdnTriProfit.Text = "Profit ($)";
            rdnTriProfit.UseVisualStyleBackColor = true;
            // 
            // rdnTriVentes
            // 
            rdnTriVentes.AutoSize = true;
            rdnTriVentes.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTriVentes.Location = new Point(13, 33);
            rdnTriVentes.Name = "rdnTriVentes";
            rdnTriVentes.Size = new Size(80, 19);
            rdnTriVentes.TabIndex = 1;
            rdnTriVentes.Text = "Ventes ($)";
            rdnTriVentes.UseVisualStyleBackColor = true;
            // 
            // rdnTriDefault
            // 
            rdnTriDefault.AutoSize = true;
            rdnTriDefault.Checked = true;
            rdnTriDefault.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTriDefault.Location = new Point(13, 9);
            rdnTriDefault.Name = "rdnTriDefault";
            rdnTriDefault.Size = new Size(61, 19);
            rdnTriDefault.TabIndex = 0;
            rdnTriDefault.TabStop = true;
            rdnTriDefault.Text = "Défaut";
            rdnTriDefault.UseVisualStyleBackColor = true;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label31.Location = new Point(530, 0);
            label31.Name = "label31";
            label31.Size = new Size(24, 15);
            label31.TabIndex = 25;
            label31.Text = "Tri";
            // 
            // chkAffColProfit
            // 
            chkAffColProfit.AutoSize = true;
            chkAffColProfit.Checked = true;
            chkAffColProfit.CheckState = CheckState.Checked;
            chkAffColProfit.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAffColProfit.Location = new Point(424, 27);
            chkAffColProfit.Name = "chkAffColProfit";
            chkAffColProfit.Size = new Size(54, 19);
            chkAffColProfit.TabIndex = 24;
            chkAffColProfit.TabStop = false;
            chkAffColProfit.Text = "Profit";
            chkAffColProfit.UseVisualStyleBackColor = true;
            // 
            // chkAffColCout
            // 
            chkAffColCout.AutoSize = true;
            chkAffColCout.Checked = true;
            chkAffColCout.CheckState = CheckState.Checked;
            chkAffColCout.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAffColCout.Location = new Point(310, 27);
            chkAffColCout.Name = "chkAffColCout";
            chkAffColCout.Size = new Size(51, 19);
            chkAffColCout.TabIndex = 23;
            chkAffColCout.TabStop = false;
            chkAffColCout.Text = "Coût";
            chkAffColCout.UseVisualStyleBackColor = true;
            // 
            // chkComparatif
            // 
            chkComparatif.AutoSize = true;
            chkComparatif.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkComparatif.Location = new Point(21, 144);
            chkComparatif.Name = "chkComparatif";
            chkComparatif.Size = new Size(86, 19);
            chkComparatif.TabIndex = 22;
            chkComparatif.TabStop = false;
            chkComparatif.Text = "Comparatif";
            chkComparatif.UseVisualStyleBackColor = true;
            chkComparatif.CheckedChanged += chkComparatif_CheckedChanged;
            // 
            // chkInclureVenteEquipe
            // 
            chkInclureVenteEquipe.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkInclureVenteEquipe.Location = new Point(21, 106);
            chkInclureVenteEquipe.Name = "chkInclureVenteEquipe";
            chkInclureVenteEquipe.Size = new Size(259, 34);
            chkInclureVenteEquipe.TabIndex = 20;
            chkInclureVenteEquipe.TabStop = false;
            chkInclureVenteEquipe.Text = "Inclure les ventes des équipes dans les ventes des vendeurs";
            chkInclureVenteEquipe.UseVisualStyleBackColor = true;
            // 
            // chkAffColVendue
            // 
            chkAffColVendue.AutoSize = true;
            chkAffColVendue.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAffColVendue.Location = new Point(310, 77);
            chkAffColVendue.Name = "chkAffColVendue";
            chkAffColVendue.Size = new Size(88, 19);
            chkAffColVendue.TabIndex = 19;
            chkAffColVendue.TabStop = false;
            chkAffColVendue.Text = "Qté vendue";
            chkAffColVendue.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            label27.BorderStyle = BorderStyle.Fixed3D;
            label27.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label27.Location = new Point(296, 13);
            label27.Name = "label27";
            label27.Size = new Size(2, 150);
            label27.TabIndex = 18;
            // 
            // label26
            // 
            label26.BorderStyle = BorderStyle.Fixed3D;
            label26.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label26.Location = new Point(517, 13);
            label26.Name = "label26";
            label26.Size = new Size(2, 150);
            label26.TabIndex = 17;
            // 
            // chkAffColProportion
            // 
            chkAffColProportion.AutoSize = true;
            chkAffColProportion.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAffColProportion.Location = new Point(310, 102);
            chkAffColProportion.Name = "chkAffColProportion";
            chkAffColProportion.Size = new Size(83, 19);
            chkAffColProportion.TabIndex = 16;
            chkAffColProportion.TabStop = false;
            chkAffColProportion.Text = "Proportion";
            chkAffColProportion.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label25.Location = new Point(297, 0);
            label25.Name = "label25";
            label25.Size = new Size(212, 15);
            label25.TabIndex = 15;
            label25.Text = "Afficher / Masquer des colonnes";
            // 
            // chkAffColBrut
            // 
            chkAffColBrut.AutoSize = true;
            chkAffColBrut.Checked = true;
            chkAffColBrut.CheckState = CheckState.Checked;
            chkAffColBrut.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAffColBrut.Location = new Point(424, 52);
            chkAffColBrut.Name = "chkAffColBrut";
            chkAffColBrut.Size = new Size(78, 19);
            chkAffColBrut.TabIndex = 14;
            chkAffColBrut.TabStop = false;
            chkAffColBrut.Text = "Profit brut";
            chkAffColBrut.UseVisualStyleBackColor = true;
            // 
            // chkAffColMaj
            // 
            chkAffColMaj.AutoSize = true;
            chkAffColMaj.Checked = true;
            chkAffColMaj.CheckState = CheckState.Checked;
            chkAffColMaj.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAffColMaj.Location = new Point(310, 52);
            chkAffColMaj.Name = "chkAffColMaj";
            chkAffColMaj.Size = new Size(85, 19);
            chkAffColMaj.TabIndex = 13;
            chkAffColMaj.TabStop = false;
            chkAffColMaj.Text = "Majoration";
            chkAffColMaj.UseVisualStyleBackColor = true;
            // 
            // customPanel2
            // 
            customPanel2.Controls.Add(rdnSansInstallation);
            customPanel2.Controls.Add(rdnTous);
            customPanel2.Controls.Add(rdnInstallationSeulement);
            customPanel2.Location = new Point(133, 26);
            customPanel2.Name = "customPanel2";
            customPanel2.Size = new Size(151, 69);
            customPanel2.TabIndex = 3;
            // 
            // rdnSansInstallation
            // 
            rdnSansInstallation.AutoSize = true;
            rdnSansInstallation.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnSansInstallation.Location = new Point(6, 24);
            rdnSansInstallation.Name = "rdnSansInstallation";
            rdnSansInstallation.Size = new Size(115, 19);
            rdnSansInstallation.TabIndex = 1;
            rdnSansInstallation.Text = "Sans installation";
            rdnSansInstallation.UseVisualStyleBackColor = true;
            // 
            // rdnTous
            // 
            rdnTous.AutoSize = true;
            rdnTous.Checked = true;
            rdnTous.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnTous.Location = new Point(6, 47);
            rdnTous.Name = "rdnTous";
            rdnTous.Size = new Size(52, 19);
            rdnTous.TabIndex = 2;
            rdnTous.TabStop = true;
            rdnTous.Text = "Tous";
            rdnTous.UseVisualStyleBackColor = true;
            // 
            // rdnInstallationSeulement
            // 
            rdnInstallationSeulement.AutoSize = true;
            rdnInstallationSeulement.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnInstallationSeulement.Location = new Point(6, 0);
            rdnInstallationSeulement.Name = "rdnInstallationSeulement";
            rdnInstallationSeulement.Size = new Size(145, 19);
            rdnInstallationSeulement.TabIndex = 0;
            rdnInstallationSeulement.Text = "Installation seulement";
            rdnInstallationSeulement.UseVisualStyleBackColor = true;
            // 
            // customPanel1
            // 
            customPanel1.Controls.Add(rdnGraph);
            customPanel1.Controls.Add(rdnDetaille);
            customPanel1.Controls.Add(rdnSommaire);
            customPanel1.Location = new Point(18, 26);
            customPanel1.Name = "customPanel1";
            customPanel1.Size = new Size(103, 69);
            customPanel1.TabIndex = 8;
            // 
            // rdnGraph
            // 
            rdnGraph.AutoSize = true;
            rdnGraph.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnGraph.Location = new Point(3, 47);
            rdnGraph.Name = "rdnGraph";
            rdnGraph.Size = new Size(83, 19);
            rdnGraph.TabIndex = 2;
            rdnGraph.Text = "Graphique";
            rdnGraph.UseVisualStyleBackColor = true;
            rdnGraph.Visible = false;
            // 
            // rdnDetaille
            // 
            rdnDetaille.AutoSize = true;
            rdnDetaille.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnDetaille.Location = new Point(3, 24);
            rdnDetaille.Name = "rdnDetaille";
            rdnDetaille.Size = new Size(67, 19);
            rdnDetaille.TabIndex = 1;
            rdnDetaille.Text = "Détaillé";
            rdnDetaille.UseVisualStyleBackColor = true;
            // 
            // rdnSommaire
            // 
            rdnSommaire.AutoSize = true;
            rdnSommaire.Checked = true;
            rdnSommaire.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdnSommaire.Location = new Point(3, 0);
            rdnSommaire.Name = "rdnSommaire";
            rdnSommaire.Size = new Size(83, 19);
            rdnSommaire.TabIndex = 0;
            rdnSommaire.TabStop = true;
            rdnSommaire.Text = "Sommaire";
            rdnSommaire.UseVisualStyleBackColor = true;
            // 
            // chkAffColDispo
            // 
            chkAffColDispo.AutoSize = true;
            chkAffColDispo.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAffColDispo.Location = new Point(424, 77);
            chkAffColDispo.Name = "chkAffColDispo";
            chkAffColDispo.Size = new Size(78, 19);
            chkAffColDispo.TabIndex = 21;
            chkAffColDispo.TabStop = false;
            chkAffColDispo.Text = "Qté dispo";
            chkAffColDispo.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(btnInclureExclure);
            groupBox3.Controls.Add(btnHelp);
            groupBox3.Controls.Add(label23);
            groupBox3.Controls.Add(label22);
            groupBox3.Controls.Add(pictureBox1);
            groupBox3.Controls.Add(label21);
            groupBox3.Controls.Add(label20);
            groupBox3.Controls.Add(lstViewGroupSelectionne);
            groupBox3.Controls.Add(lstViewGroupePossible);
            groupBox3.Controls.Add(label24);
            groupBox3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox3.Location = new Point(16, 233);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(579, 489);
            groupBox3.TabIndex = 14;
            groupBox3.TabStop = false;
            groupBox3.Text = "Grouper par";
            // 
            // btnInclureExclure
            // 
            btnInclureExclure.ColorScheme.ButtonBorder.SetColor("Default", SystemColors.ControlDarkDark, false);
            btnInclureExclure.Enabled = false;
            btnInclureExclure.Image = null;
            btnInclureExclure.Location = new Point(378, 18);
            btnInclureExclure.Name = "btnInclureExclure";
            btnInclureExclure.Size = new Size(169, 23);
            btnInclureExclure.TabIndex = 13;
            btnInclureExclure.TabStop = false;
            btnInclureExclure.Text = "Inclure / Exclure";
            btnInclureExclure.Click += btnInclureExclure_Click;
            // 
            // btnHelp
            // 
            btnHelp.Cursor = Cursors.Hand;
            btnHelp.FlatAppearance.BorderSize = 0;
            btnHelp.FlatStyle = FlatStyle.Flat;
            btnHelp.Image = (Image)resources.GetObject("btnHelp.Image");
            btnHelp.Location = new Point(553, 48);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(20, 23);
            btnHelp.TabIndex = 12;
            btnHelp.TabStop = false;
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label23.Location = new Point(336, 255);
            label23.Name = "label23";
            label23.Size = new Size(15, 15);
            label23.TabIndex = 10;
            label23.Text = "&&";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label22.Location = new Point(320, 240);
            label22.Name = "label22";
            label22.Size = new Size(45, 15);
            label22.TabIndex = 9;
            label22.Text = "Glisser";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(326, 205);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(34, 31);
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label21.Location = new Point(375, 50);
            label21.Name = "label21";
            label21.Size = new Size(174, 15);
            label21.TabIndex = 3;
            label21.Text = "Groupes inclus dans le rapport";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label20.Location = new Point(7, 50);
            label20.Name = "label20";
            label20.Size = new Size(109, 15);
            label20.TabIndex = 2;
            label20.Text = "Groupes possibles";
            // 
            // lstViewGroupSelectionne
            // 
            lstViewGroupSelectionne.AllowDrop = true;
            lstViewGroupSelectionne.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstViewGroupSelectionne.FullRowSelect = true;
            lstViewGroupSelectionne.HideSelection = false;
            lstViewGroupSelectionne.Location = new Point(378, 68);
            lstViewGroupSelectionne.MultiSelect = false;
            lstViewGroupSelectionne.Name = "lstViewGroupSelectionne";
            lstViewGroupSelectionne.Size = new Size(170, 406);
            lstViewGroupSelectionne.SmallImageList = imageList1;
            lstViewGroupSelectionne.TabIndex = 1;
            lstViewGroupSelectionne.TabStop = false;
            lstViewGroupSelectionne.UseCompatibleStateImageBehavior = false;
            lstViewGroupSelectionne.View = View.SmallIcon;
            lstViewGroupSelectionne.ItemDrag += lstViewGroupSelectionne_ItemDrag;
            lstViewGroupSelectionne.DragDrop += lstViewGroupSelectionne_DragDrop;
            lstViewGroupSelectionne.DragEnter += lstViewGroupSelectionne_DragEnter;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "plus_circle_frame.png");
            imageList1.Images.SetKeyName(1, "radio_button.png");
            // 
            // lstViewGroupePossible
            // 
            lstViewGroupePossible.AllowDrop = true;
            lstViewGroupePossible.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstViewGroupePossible.ForeColor = SystemColors.WindowText;
            lstViewGroupePossible.FullRowSelect = true;
            lstViewGroupePossible.HideSelection = false;
            lstViewGroupePossible.Location = new Point(10, 67);
            lstViewGroupePossible.Name = "lstViewGroupePossible";
            lstViewGroupePossible.Size = new Size(300, 406);
            lstViewGroupePossible.SmallImageList = imageList1;
            lstViewGroupePossible.Sorting = SortOrder.Ascending;
            lstViewGroupePossible.TabIndex = 0;
            lstViewGroupePossible.TabStop = false;
            lstViewGroupePossible.TileSize = new Size(200, 60);
            lstViewGroupePossible.UseCompatibleStateImageBehavior = false;
            lstViewGroupePossible.View = View.SmallIcon;
            lstViewGroupePossible.ItemDrag += lstViewGroupePossible_ItemDrag;
            lstViewGroupePossible.DragDrop += lstViewGroupePossible_DragDrop;
            lstViewGroupePossible.DragEnter += lstViewGroupePossible_DragEnter;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label24.Location = new Point(316, 267);
            label24.Name = "label24";
            label24.Size = new Size(54, 15);
            label24.TabIndex = 11;
            label24.Text = "Déposer";
            // 
            // qtbDrataRa
            // 
            qtbDrataRa.Configuration.CanClose = false;
            qtbDrataRa.Configuration.CanCustomize = false;
            qtbDrataRa.Configuration.CanFloat = false;
            qtbDrataRa.Configuration.CanMove = false;
            qtbDrataRa.Location = new Point(298, 27);
            ((QMenuItemContainer)qtbDrataRa).Name = "qtbDrataRa";
            ((QMenuItemContainer)qtbDrataRa).PersistGuid = new Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            qtbDrataRa.RequestedPosition = 263;
            qtbDrataRa.RowIndex = 0;
            qtbDrataRa.Size = new Size(180, 30);
            qtbDrataRa.TabIndex = 15;
            qtbDrataRa.Tag = "";
            qtbDrataRa.ToolBarIndex = 1;
            qtbDrataRa.ToolItems.AddRange(new QMenuItem[] { qitmDrataRa });
            qtbDrataRa.Visible = false;
            // 
            // qitmDrataRa
            // 
            qitmDrataRa.Icon = (Icon)resources.GetObject("qitmDrataRa.Icon");
            qitmDrataRa.Title = "Rapport DrataRa";
            qitmDrataRa.MenuItemActivated += qitmDrataRa_MenuItemActivated;
            // 
            // frmStatistiqueVente2
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1238, 734);
            Controls.Add(groupBox3);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            Controls.Add(label2);
            Controls.Add(dtpAu);
            Controls.Add(label1);
            Controls.Add(dtpDu);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qToolBar1);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(qtbDrataRa);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmStatistiqueVente2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Rapport des ventes";
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtpDu.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtpDu.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtpAu.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtpAu.Properties).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cmbPageBreak.Properties).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            customPanel3.ResumeLayout(false);
            customPanel3.PerformLayout();
            customPanel4.ResumeLayout(false);
            customPanel4.PerformLayout();
            customPanel2.ResumeLayout(false);
            customPanel2.PerformLayout();
            customPanel1.ResumeLayout(false);
            customPanel1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }        
        #endregion
    }
    #endregion
}
