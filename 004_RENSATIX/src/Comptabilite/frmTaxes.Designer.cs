namespace RENSATIX.Comptabilite
{
    partial class frmTaxes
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaxes));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmChangerCode = new Qios.DevSuite.Components.QToolItem(this.components);
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabTaxes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblDescriptionDevise = new System.Windows.Forms.Label();
            this.cmbDevise = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.dgvTaxes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviationTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPercue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPaye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTaux = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCompteTaxePaye = new System.Windows.Forms.Label();
            this.lblCompteTaxePercue = new System.Windows.Forms.Label();
            this.btnRechercherCompteTaxePaye = new System.Windows.Forms.Button();
            this.txtCompteTaxePaye = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRechercherCompteTaxePercue = new System.Windows.Forms.Button();
            this.txtCompteTaxePercue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTaux = new System.Windows.Forms.TextBox();
            this.txtNumeroTaxeEntreprise = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAbbreviation = new System.Windows.Forms.TextBox();
            this.txtDescriptionTaxe = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRechercherTaxe = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumeroTaxe = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tabGroupeTaxe = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label29 = new System.Windows.Forms.Label();
            this.cmbProvince = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.chkActif = new System.Windows.Forms.CheckBox();
            this.dgvGroupeExistant = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviationGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label21 = new System.Windows.Forms.Label();
            this.lblOrdreEnregistre = new System.Windows.Forms.Label();
            this.dgvTaxeGroupeDetail = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColOrdre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviationDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPercueDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPayeDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTauxDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblTauxTaxe1 = new System.Windows.Forms.Label();
            this.lblDescriptionTaxe1 = new System.Windows.Forms.Label();
            this.btnRechercherTaxe1 = new System.Windows.Forms.Button();
            this.txtTaxe1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtAbreviationGroupe = new System.Windows.Forms.TextBox();
            this.txtDescriptionGroupe = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnRechercherGroupe = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNumeroGroupe = new System.Windows.Forms.TextBox();
            this.txtNumeroDossier = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabTaxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxes)).BeginInit();
            this.tabGroupeTaxe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupeExistant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxeGroupeDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 35;
            this.qRibbonCaption1.Text = "Taxes";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(266, 30);
            this.qToolBar1.TabIndex = 36;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider l'écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(514, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(101, 30);
            this.qToolBar3.TabIndex = 41;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.Title = "";
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.Title = "";
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(270, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(238, 30);
            this.qToolBar2.TabIndex = 40;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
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
            this.qitmChangerCode.Title = "Changer de numéro";
            this.qitmChangerCode.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmChangerCode_MenuItemActivated);
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(1070, 510);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderVisible = true;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.Controls.Add(this.tabTaxes);
            this.customTabCtrl1.Controls.Add(this.tabGroupeTaxe);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(12, 72);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(1070, 510);
            this.customTabCtrl1.TabIndex = 37;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl1.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.customTabCtrl1_SelectedIndexChanging);
            // 
            // tabTaxes
            // 
            this.tabTaxes.Controls.Add(this.txtNumeroDossier);
            this.tabTaxes.Controls.Add(this.label30);
            this.tabTaxes.Controls.Add(this.lblDescriptionDevise);
            this.tabTaxes.Controls.Add(this.cmbDevise);
            this.tabTaxes.Controls.Add(this.label22);
            this.tabTaxes.Controls.Add(this.label23);
            this.tabTaxes.Controls.Add(this.dgvTaxes);
            this.tabTaxes.Controls.Add(this.label11);
            this.tabTaxes.Controls.Add(this.label10);
            this.tabTaxes.Controls.Add(this.label9);
            this.tabTaxes.Controls.Add(this.label8);
            this.tabTaxes.Controls.Add(this.lblCompteTaxePaye);
            this.tabTaxes.Controls.Add(this.lblCompteTaxePercue);
            this.tabTaxes.Controls.Add(this.btnRechercherCompteTaxePaye);
            this.tabTaxes.Controls.Add(this.txtCompteTaxePaye);
            this.tabTaxes.Controls.Add(this.label7);
            this.tabTaxes.Controls.Add(this.btnRechercherCompteTaxePercue);
            this.tabTaxes.Controls.Add(this.txtCompteTaxePercue);
            this.tabTaxes.Controls.Add(this.label6);
            this.tabTaxes.Controls.Add(this.label5);
            this.tabTaxes.Controls.Add(this.txtTaux);
            this.tabTaxes.Controls.Add(this.txtNumeroTaxeEntreprise);
            this.tabTaxes.Controls.Add(this.label4);
            this.tabTaxes.Controls.Add(this.label3);
            this.tabTaxes.Controls.Add(this.txtAbbreviation);
            this.tabTaxes.Controls.Add(this.txtDescriptionTaxe);
            this.tabTaxes.Controls.Add(this.label2);
            this.tabTaxes.Controls.Add(this.btnRechercherTaxe);
            this.tabTaxes.Controls.Add(this.label1);
            this.tabTaxes.Controls.Add(this.txtNumeroTaxe);
            this.tabTaxes.Controls.Add(this.label12);
            this.tabTaxes.Controls.Add(this.label13);
            this.tabTaxes.Controls.Add(this.label28);
            this.tabTaxes.Image = null;
            this.tabTaxes.ImageSize = new System.Drawing.Size(16, 16);
            this.tabTaxes.Location = new System.Drawing.Point(3, 24);
            this.tabTaxes.Name = "tabTaxes";
            this.tabTaxes.ShowCloseButton = true;
            this.tabTaxes.Size = new System.Drawing.Size(1064, 483);
            this.tabTaxes.TabIndex = 1;
            this.tabTaxes.Text = "Taxes";
            this.tabTaxes.ThemesEnabled = false;
            // 
            // lblDescriptionDevise
            // 
            this.lblDescriptionDevise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDescriptionDevise.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionDevise.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionDevise.Location = new System.Drawing.Point(769, 97);
            this.lblDescriptionDevise.Name = "lblDescriptionDevise";
            this.lblDescriptionDevise.Size = new System.Drawing.Size(287, 21);
            this.lblDescriptionDevise.TabIndex = 65;
            this.lblDescriptionDevise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbDevise
            // 
            this.cmbDevise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevise.FormattingEnabled = true;
            this.cmbDevise.Location = new System.Drawing.Point(636, 97);
            this.cmbDevise.Name = "cmbDevise";
            this.cmbDevise.Size = new System.Drawing.Size(127, 23);
            this.cmbDevise.TabIndex = 8;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(459, 100);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(44, 15);
            this.label22.TabIndex = 62;
            this.label22.Text = "Devise";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.DarkRed;
            this.label23.Location = new System.Drawing.Point(449, 102);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(15, 20);
            this.label23.TabIndex = 63;
            this.label23.Text = "*";
            // 
            // dgvTaxes
            // 
            this.dgvTaxes.AllowUserToAddRows = false;
            this.dgvTaxes.AllowUserToDeleteRows = false;
            this.dgvTaxes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTaxes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTaxes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTaxes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTaxes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTaxes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaxes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTaxes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTaxes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumeroTaxe,
            this.ColAbreviationTaxe,
            this.ColDescriptionTaxe,
            this.ColPercue,
            this.ColPaye,
            this.ColTaux,
            this.ColDevise});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaxes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTaxes.EnableHeadersVisualStyles = false;
            this.dgvTaxes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxes.Location = new System.Drawing.Point(21, 175);
            this.dgvTaxes.MultiSelect = false;
            this.dgvTaxes.Name = "dgvTaxes";
            this.dgvTaxes.ReadOnly = true;
            this.dgvTaxes.RowHeadersVisible = false;
            this.dgvTaxes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTaxes.Size = new System.Drawing.Size(1035, 115);
            this.dgvTaxes.TabIndex = 0;
            this.dgvTaxes.TabStop = false;
            this.dgvTaxes.VirtualMode = true;
            this.dgvTaxes.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTaxes_CellMouseDoubleClick);
            this.dgvTaxes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTaxes_CellValueNeeded);
            this.dgvTaxes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTaxes_ColumnHeaderMouseClick);
            // 
            // ColNumeroTaxe
            // 
            this.ColNumeroTaxe.HeaderText = "Numéro";
            this.ColNumeroTaxe.Name = "ColNumeroTaxe";
            this.ColNumeroTaxe.ReadOnly = true;
            // 
            // ColAbreviationTaxe
            // 
            this.ColAbreviationTaxe.HeaderText = "Abréviation";
            this.ColAbreviationTaxe.Name = "ColAbreviationTaxe";
            this.ColAbreviationTaxe.ReadOnly = true;
            // 
            // ColDescriptionTaxe
            // 
            this.ColDescriptionTaxe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionTaxe.FillWeight = 40F;
            this.ColDescriptionTaxe.HeaderText = "Description";
            this.ColDescriptionTaxe.Name = "ColDescriptionTaxe";
            this.ColDescriptionTaxe.ReadOnly = true;
            // 
            // ColPercue
            // 
            this.ColPercue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPercue.FillWeight = 30F;
            this.ColPercue.HeaderText = "Compte g.l. taxes sur vente";
            this.ColPercue.Name = "ColPercue";
            this.ColPercue.ReadOnly = true;
            // 
            // ColPaye
            // 
            this.ColPaye.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPaye.FillWeight = 30F;
            this.ColPaye.HeaderText = "Compte g.l. taxes sur achat";
            this.ColPaye.Name = "ColPaye";
            this.ColPaye.ReadOnly = true;
            // 
            // ColTaux
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTaux.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColTaux.HeaderText = "Taux";
            this.ColTaux.Name = "ColTaux";
            this.ColTaux.ReadOnly = true;
            // 
            // ColDevise
            // 
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ColDevise.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDevise.HeaderText = "Devise";
            this.ColDevise.Name = "ColDevise";
            this.ColDevise.ReadOnly = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkRed;
            this.label11.Location = new System.Drawing.Point(274, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 20);
            this.label11.TabIndex = 58;
            this.label11.Text = "*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.DarkRed;
            this.label10.Location = new System.Drawing.Point(449, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 20);
            this.label10.TabIndex = 57;
            this.label10.Text = "*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(6, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 20);
            this.label9.TabIndex = 56;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(6, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 20);
            this.label8.TabIndex = 55;
            this.label8.Text = "*";
            // 
            // lblCompteTaxePaye
            // 
            this.lblCompteTaxePaye.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompteTaxePaye.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteTaxePaye.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteTaxePaye.Location = new System.Drawing.Point(769, 70);
            this.lblCompteTaxePaye.Name = "lblCompteTaxePaye";
            this.lblCompteTaxePaye.Size = new System.Drawing.Size(287, 21);
            this.lblCompteTaxePaye.TabIndex = 18;
            this.lblCompteTaxePaye.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompteTaxePercue
            // 
            this.lblCompteTaxePercue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompteTaxePercue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteTaxePercue.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteTaxePercue.Location = new System.Drawing.Point(769, 43);
            this.lblCompteTaxePercue.Name = "lblCompteTaxePercue";
            this.lblCompteTaxePercue.Size = new System.Drawing.Size(287, 21);
            this.lblCompteTaxePercue.TabIndex = 17;
            this.lblCompteTaxePercue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteTaxePaye
            // 
            this.btnRechercherCompteTaxePaye.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteTaxePaye.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteTaxePaye.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteTaxePaye.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteTaxePaye.Location = new System.Drawing.Point(742, 70);
            this.btnRechercherCompteTaxePaye.Name = "btnRechercherCompteTaxePaye";
            this.btnRechercherCompteTaxePaye.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteTaxePaye.TabIndex = 16;
            this.btnRechercherCompteTaxePaye.TabStop = false;
            this.btnRechercherCompteTaxePaye.UseVisualStyleBackColor = true;
            this.btnRechercherCompteTaxePaye.Click += new System.EventHandler(this.btnRechercherCompteTaxePaye_Click);
            // 
            // txtCompteTaxePaye
            // 
            this.txtCompteTaxePaye.Location = new System.Drawing.Point(636, 70);
            this.txtCompteTaxePaye.MaxLength = 45;
            this.txtCompteTaxePaye.Name = "txtCompteTaxePaye";
            this.txtCompteTaxePaye.Size = new System.Drawing.Size(100, 21);
            this.txtCompteTaxePaye.TabIndex = 7;
            this.txtCompteTaxePaye.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteTaxePaye_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(459, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 15);
            this.label7.TabIndex = 14;
            this.label7.Text = "Compte g.l. taxes sur achats";
            // 
            // btnRechercherCompteTaxePercue
            // 
            this.btnRechercherCompteTaxePercue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteTaxePercue.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteTaxePercue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteTaxePercue.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteTaxePercue.Location = new System.Drawing.Point(742, 43);
            this.btnRechercherCompteTaxePercue.Name = "btnRechercherCompteTaxePercue";
            this.btnRechercherCompteTaxePercue.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteTaxePercue.TabIndex = 13;
            this.btnRechercherCompteTaxePercue.TabStop = false;
            this.btnRechercherCompteTaxePercue.UseVisualStyleBackColor = true;
            this.btnRechercherCompteTaxePercue.Click += new System.EventHandler(this.btnRechercherCompteTaxePercue_Click);
            // 
            // txtCompteTaxePercue
            // 
            this.txtCompteTaxePercue.Location = new System.Drawing.Point(636, 43);
            this.txtCompteTaxePercue.MaxLength = 45;
            this.txtCompteTaxePercue.Name = "txtCompteTaxePercue";
            this.txtCompteTaxePercue.Size = new System.Drawing.Size(100, 21);
            this.txtCompteTaxePercue.TabIndex = 6;
            this.txtCompteTaxePercue.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteTaxePercue_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(459, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(153, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "Compte g.l. taxes sur vente";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(461, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "Taux (%)";
            // 
            // txtTaux
            // 
            this.txtTaux.Location = new System.Drawing.Point(636, 16);
            this.txtTaux.Name = "txtTaux";
            this.txtTaux.Size = new System.Drawing.Size(100, 21);
            this.txtTaux.TabIndex = 5;
            this.txtTaux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaux.Validating += new System.ComponentModel.CancelEventHandler(this.txtTaux_Validating);
            // 
            // txtNumeroTaxeEntreprise
            // 
            this.txtNumeroTaxeEntreprise.Location = new System.Drawing.Point(137, 70);
            this.txtNumeroTaxeEntreprise.MaxLength = 45;
            this.txtNumeroTaxeEntreprise.Name = "txtNumeroTaxeEntreprise";
            this.txtNumeroTaxeEntreprise.Size = new System.Drawing.Size(300, 21);
            this.txtNumeroTaxeEntreprise.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Numéro de compte";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(288, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Abréviation";
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.Location = new System.Drawing.Point(368, 16);
            this.txtAbbreviation.MaxLength = 45;
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Size = new System.Drawing.Size(69, 21);
            this.txtAbbreviation.TabIndex = 1;
            // 
            // txtDescriptionTaxe
            // 
            this.txtDescriptionTaxe.Location = new System.Drawing.Point(137, 43);
            this.txtDescriptionTaxe.MaxLength = 500;
            this.txtDescriptionTaxe.Name = "txtDescriptionTaxe";
            this.txtDescriptionTaxe.Size = new System.Drawing.Size(300, 21);
            this.txtDescriptionTaxe.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Description";
            // 
            // btnRechercherTaxe
            // 
            this.btnRechercherTaxe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherTaxe.FlatAppearance.BorderSize = 0;
            this.btnRechercherTaxe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherTaxe.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherTaxe.Location = new System.Drawing.Point(243, 16);
            this.btnRechercherTaxe.Name = "btnRechercherTaxe";
            this.btnRechercherTaxe.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherTaxe.TabIndex = 2;
            this.btnRechercherTaxe.TabStop = false;
            this.btnRechercherTaxe.UseVisualStyleBackColor = true;
            this.btnRechercherTaxe.Click += new System.EventHandler(this.btnRechercherTaxe_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Numéro";
            // 
            // txtNumeroTaxe
            // 
            this.txtNumeroTaxe.Location = new System.Drawing.Point(137, 16);
            this.txtNumeroTaxe.MaxLength = 45;
            this.txtNumeroTaxe.Name = "txtNumeroTaxe";
            this.txtNumeroTaxe.Size = new System.Drawing.Size(100, 21);
            this.txtNumeroTaxe.TabIndex = 0;
            this.txtNumeroTaxe.TextChanged += new System.EventHandler(this.txtNumeroTaxe_TextChanged);
            this.txtNumeroTaxe.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroTaxe_Validating);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.DarkRed;
            this.label12.Location = new System.Drawing.Point(449, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 20);
            this.label12.TabIndex = 59;
            this.label12.Text = "*";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkRed;
            this.label13.Location = new System.Drawing.Point(449, 75);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 20);
            this.label13.TabIndex = 60;
            this.label13.Text = "*";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(18, 158);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(134, 18);
            this.label28.TabIndex = 61;
            this.label28.Text = "Taxes existantes";
            // 
            // tabGroupeTaxe
            // 
            this.tabGroupeTaxe.Controls.Add(this.label29);
            this.tabGroupeTaxe.Controls.Add(this.cmbProvince);
            this.tabGroupeTaxe.Controls.Add(this.label24);
            this.tabGroupeTaxe.Controls.Add(this.cmbPays);
            this.tabGroupeTaxe.Controls.Add(this.label27);
            this.tabGroupeTaxe.Controls.Add(this.chkActif);
            this.tabGroupeTaxe.Controls.Add(this.dgvGroupeExistant);
            this.tabGroupeTaxe.Controls.Add(this.label21);
            this.tabGroupeTaxe.Controls.Add(this.lblOrdreEnregistre);
            this.tabGroupeTaxe.Controls.Add(this.dgvTaxeGroupeDetail);
            this.tabGroupeTaxe.Controls.Add(this.label26);
            this.tabGroupeTaxe.Controls.Add(this.label25);
            this.tabGroupeTaxe.Controls.Add(this.lblTauxTaxe1);
            this.tabGroupeTaxe.Controls.Add(this.lblDescriptionTaxe1);
            this.tabGroupeTaxe.Controls.Add(this.btnRechercherTaxe1);
            this.tabGroupeTaxe.Controls.Add(this.txtTaxe1);
            this.tabGroupeTaxe.Controls.Add(this.label20);
            this.tabGroupeTaxe.Controls.Add(this.label14);
            this.tabGroupeTaxe.Controls.Add(this.label15);
            this.tabGroupeTaxe.Controls.Add(this.label16);
            this.tabGroupeTaxe.Controls.Add(this.label17);
            this.tabGroupeTaxe.Controls.Add(this.txtAbreviationGroupe);
            this.tabGroupeTaxe.Controls.Add(this.txtDescriptionGroupe);
            this.tabGroupeTaxe.Controls.Add(this.label18);
            this.tabGroupeTaxe.Controls.Add(this.btnRechercherGroupe);
            this.tabGroupeTaxe.Controls.Add(this.label19);
            this.tabGroupeTaxe.Controls.Add(this.txtNumeroGroupe);
            this.tabGroupeTaxe.Image = null;
            this.tabGroupeTaxe.ImageSize = new System.Drawing.Size(16, 16);
            this.tabGroupeTaxe.Location = new System.Drawing.Point(3, 24);
            this.tabGroupeTaxe.Name = "tabGroupeTaxe";
            this.tabGroupeTaxe.ShowCloseButton = true;
            this.tabGroupeTaxe.Size = new System.Drawing.Size(1064, 483);
            this.tabGroupeTaxe.TabIndex = 2;
            this.tabGroupeTaxe.Text = "Groupes de taxe";
            this.tabGroupeTaxe.ThemesEnabled = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.DarkRed;
            this.label29.Location = new System.Drawing.Point(570, 21);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(15, 20);
            this.label29.TabIndex = 131;
            this.label29.Text = "*";
            // 
            // cmbProvince
            // 
            this.cmbProvince.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvince.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(674, 43);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(300, 23);
            this.cmbProvince.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(581, 46);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(84, 15);
            this.label24.TabIndex = 130;
            this.label24.Text = "Province / État";
            // 
            // cmbPays
            // 
            this.cmbPays.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPays.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(674, 16);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(300, 23);
            this.cmbPays.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(581, 19);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(33, 15);
            this.label27.TabIndex = 129;
            this.label27.Text = "Pays";
            // 
            // chkActif
            // 
            this.chkActif.AutoSize = true;
            this.chkActif.Checked = true;
            this.chkActif.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActif.Location = new System.Drawing.Point(445, 18);
            this.chkActif.Name = "chkActif";
            this.chkActif.Size = new System.Drawing.Size(48, 19);
            this.chkActif.TabIndex = 83;
            this.chkActif.TabStop = false;
            this.chkActif.Text = "Actif";
            this.chkActif.UseVisualStyleBackColor = true;
            // 
            // dgvGroupeExistant
            // 
            this.dgvGroupeExistant.AllowUserToAddRows = false;
            this.dgvGroupeExistant.AllowUserToDeleteRows = false;
            this.dgvGroupeExistant.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvGroupeExistant.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvGroupeExistant.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGroupeExistant.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvGroupeExistant.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGroupeExistant.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGroupeExistant.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGroupeExistant.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvGroupeExistant.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGroupeExistant.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumeroGroupe,
            this.ColAbreviationGroupe,
            this.ColDescriptionGroupe});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGroupeExistant.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvGroupeExistant.EnableHeadersVisualStyles = false;
            this.dgvGroupeExistant.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGroupeExistant.Location = new System.Drawing.Point(21, 258);
            this.dgvGroupeExistant.MultiSelect = false;
            this.dgvGroupeExistant.Name = "dgvGroupeExistant";
            this.dgvGroupeExistant.ReadOnly = true;
            this.dgvGroupeExistant.RowHeadersVisible = false;
            this.dgvGroupeExistant.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGroupeExistant.Size = new System.Drawing.Size(1035, 29);
            this.dgvGroupeExistant.TabIndex = 0;
            this.dgvGroupeExistant.TabStop = false;
            this.dgvGroupeExistant.VirtualMode = true;
            this.dgvGroupeExistant.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGroupeExistant_CellMouseDoubleClick);
            this.dgvGroupeExistant.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvGroupeExistant_CellValueNeeded);
            this.dgvGroupeExistant.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGroupeExistant_ColumnHeaderMouseClick);
            // 
            // ColNumeroGroupe
            // 
            this.ColNumeroGroupe.HeaderText = "Numéro";
            this.ColNumeroGroupe.Name = "ColNumeroGroupe";
            this.ColNumeroGroupe.ReadOnly = true;
            // 
            // ColAbreviationGroupe
            // 
            this.ColAbreviationGroupe.HeaderText = "Abréviation";
            this.ColAbreviationGroupe.Name = "ColAbreviationGroupe";
            this.ColAbreviationGroupe.ReadOnly = true;
            // 
            // ColDescriptionGroupe
            // 
            this.ColDescriptionGroupe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionGroupe.HeaderText = "Description";
            this.ColDescriptionGroupe.Name = "ColDescriptionGroupe";
            this.ColDescriptionGroupe.ReadOnly = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(19, 240);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(204, 18);
            this.label21.TabIndex = 82;
            this.label21.Text = "Groupes de taxe existants";
            // 
            // lblOrdreEnregistre
            // 
            this.lblOrdreEnregistre.AutoSize = true;
            this.lblOrdreEnregistre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdreEnregistre.Location = new System.Drawing.Point(925, 80);
            this.lblOrdreEnregistre.Name = "lblOrdreEnregistre";
            this.lblOrdreEnregistre.Size = new System.Drawing.Size(131, 18);
            this.lblOrdreEnregistre.TabIndex = 81;
            this.lblOrdreEnregistre.Text = "Ordre enregistré";
            this.lblOrdreEnregistre.Visible = false;
            // 
            // dgvTaxeGroupeDetail
            // 
            this.dgvTaxeGroupeDetail.AllowUserToAddRows = false;
            this.dgvTaxeGroupeDetail.AllowUserToDeleteRows = false;
            this.dgvTaxeGroupeDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTaxeGroupeDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvTaxeGroupeDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTaxeGroupeDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTaxeGroupeDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxeGroupeDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTaxeGroupeDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaxeGroupeDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTaxeGroupeDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTaxeGroupeDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOrdre,
            this.ColNumeroDtl,
            this.ColAbreviationDtl,
            this.ColDescriptionDtl,
            this.ColPercueDtl,
            this.ColPayeDtl,
            this.ColTauxDtl,
            this.ColDeviseDtl,
            this.ColSupprimer});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaxeGroupeDetail.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvTaxeGroupeDetail.EnableHeadersVisualStyles = false;
            this.dgvTaxeGroupeDetail.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxeGroupeDetail.Location = new System.Drawing.Point(21, 107);
            this.dgvTaxeGroupeDetail.MultiSelect = false;
            this.dgvTaxeGroupeDetail.Name = "dgvTaxeGroupeDetail";
            this.dgvTaxeGroupeDetail.RowHeadersVisible = false;
            this.dgvTaxeGroupeDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTaxeGroupeDetail.Size = new System.Drawing.Size(1035, 70);
            this.dgvTaxeGroupeDetail.TabIndex = 80;
            this.dgvTaxeGroupeDetail.TabStop = false;
            this.dgvTaxeGroupeDetail.VirtualMode = true;
            this.dgvTaxeGroupeDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTaxeGroupeDetail_CellClick);
            this.dgvTaxeGroupeDetail.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTaxeGroupeDetail_CellValueNeeded);
            this.dgvTaxeGroupeDetail.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTaxeGroupeDetail_CellValuePushed);
            // 
            // ColOrdre
            // 
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ColOrdre.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColOrdre.HeaderText = "Ordre";
            this.ColOrdre.Name = "ColOrdre";
            this.ColOrdre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColOrdre.Width = 50;
            // 
            // ColNumeroDtl
            // 
            this.ColNumeroDtl.HeaderText = "Numéro";
            this.ColNumeroDtl.Name = "ColNumeroDtl";
            this.ColNumeroDtl.ReadOnly = true;
            this.ColNumeroDtl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColAbreviationDtl
            // 
            this.ColAbreviationDtl.HeaderText = "Abréviation";
            this.ColAbreviationDtl.Name = "ColAbreviationDtl";
            this.ColAbreviationDtl.ReadOnly = true;
            this.ColAbreviationDtl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDescriptionDtl
            // 
            this.ColDescriptionDtl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionDtl.FillWeight = 40F;
            this.ColDescriptionDtl.HeaderText = "Description";
            this.ColDescriptionDtl.Name = "ColDescriptionDtl";
            this.ColDescriptionDtl.ReadOnly = true;
            this.ColDescriptionDtl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColPercueDtl
            // 
            this.ColPercueDtl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPercueDtl.FillWeight = 30F;
            this.ColPercueDtl.HeaderText = "Compte g.l. taxes sur vente";
            this.ColPercueDtl.Name = "ColPercueDtl";
            this.ColPercueDtl.ReadOnly = true;
            this.ColPercueDtl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColPayeDtl
            // 
            this.ColPayeDtl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPayeDtl.FillWeight = 30F;
            this.ColPayeDtl.HeaderText = "Compte g.l. taxes sur achat";
            this.ColPayeDtl.Name = "ColPayeDtl";
            this.ColPayeDtl.ReadOnly = true;
            this.ColPayeDtl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColTauxDtl
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTauxDtl.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColTauxDtl.HeaderText = "Taux";
            this.ColTauxDtl.Name = "ColTauxDtl";
            this.ColTauxDtl.ReadOnly = true;
            this.ColTauxDtl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDeviseDtl
            // 
            dataGridViewCellStyle14.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ColDeviseDtl.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColDeviseDtl.HeaderText = "Devise";
            this.ColDeviseDtl.Name = "ColDeviseDtl";
            this.ColDeviseDtl.ReadOnly = true;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.DarkRed;
            this.label26.Location = new System.Drawing.Point(103, 84);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(15, 20);
            this.label26.TabIndex = 78;
            this.label26.Text = "*";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(581, 83);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(34, 15);
            this.label25.TabIndex = 77;
            this.label25.Text = "Taux";
            // 
            // lblTauxTaxe1
            // 
            this.lblTauxTaxe1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTauxTaxe1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTauxTaxe1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTauxTaxe1.Location = new System.Drawing.Point(674, 80);
            this.lblTauxTaxe1.Name = "lblTauxTaxe1";
            this.lblTauxTaxe1.Size = new System.Drawing.Size(100, 21);
            this.lblTauxTaxe1.TabIndex = 76;
            this.lblTauxTaxe1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDescriptionTaxe1
            // 
            this.lblDescriptionTaxe1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDescriptionTaxe1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionTaxe1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionTaxe1.Location = new System.Drawing.Point(275, 80);
            this.lblDescriptionTaxe1.Name = "lblDescriptionTaxe1";
            this.lblDescriptionTaxe1.Size = new System.Drawing.Size(300, 21);
            this.lblDescriptionTaxe1.TabIndex = 74;
            this.lblDescriptionTaxe1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherTaxe1
            // 
            this.btnRechercherTaxe1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherTaxe1.FlatAppearance.BorderSize = 0;
            this.btnRechercherTaxe1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherTaxe1.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherTaxe1.Location = new System.Drawing.Point(225, 80);
            this.btnRechercherTaxe1.Name = "btnRechercherTaxe1";
            this.btnRechercherTaxe1.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherTaxe1.TabIndex = 72;
            this.btnRechercherTaxe1.TabStop = false;
            this.btnRechercherTaxe1.UseVisualStyleBackColor = true;
            this.btnRechercherTaxe1.Click += new System.EventHandler(this.btnRechercherTaxe1_Click);
            // 
            // txtTaxe1
            // 
            this.txtTaxe1.Location = new System.Drawing.Point(119, 80);
            this.txtTaxe1.MaxLength = 45;
            this.txtTaxe1.Name = "txtTaxe1";
            this.txtTaxe1.Size = new System.Drawing.Size(100, 21);
            this.txtTaxe1.TabIndex = 5;
            this.txtTaxe1.Validating += new System.ComponentModel.CancelEventHandler(this.txtTaxe1_Validating);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(19, 81);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 18);
            this.label20.TabIndex = 69;
            this.label20.Text = "Taxes";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.DarkRed;
            this.label14.Location = new System.Drawing.Point(259, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 20);
            this.label14.TabIndex = 68;
            this.label14.Text = "*";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.DarkRed;
            this.label15.Location = new System.Drawing.Point(6, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 20);
            this.label15.TabIndex = 67;
            this.label15.Text = "*";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.DarkRed;
            this.label16.Location = new System.Drawing.Point(6, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 20);
            this.label16.TabIndex = 66;
            this.label16.Text = "*";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(272, 19);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(67, 15);
            this.label17.TabIndex = 65;
            this.label17.Text = "Abréviation";
            // 
            // txtAbreviationGroupe
            // 
            this.txtAbreviationGroupe.Location = new System.Drawing.Point(350, 16);
            this.txtAbreviationGroupe.MaxLength = 45;
            this.txtAbreviationGroupe.Name = "txtAbreviationGroupe";
            this.txtAbreviationGroupe.Size = new System.Drawing.Size(69, 21);
            this.txtAbreviationGroupe.TabIndex = 1;
            // 
            // txtDescriptionGroupe
            // 
            this.txtDescriptionGroupe.Location = new System.Drawing.Point(119, 43);
            this.txtDescriptionGroupe.MaxLength = 500;
            this.txtDescriptionGroupe.Name = "txtDescriptionGroupe";
            this.txtDescriptionGroupe.Size = new System.Drawing.Size(300, 21);
            this.txtDescriptionGroupe.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 46);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(69, 15);
            this.label18.TabIndex = 64;
            this.label18.Text = "Description";
            // 
            // btnRechercherGroupe
            // 
            this.btnRechercherGroupe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherGroupe.FlatAppearance.BorderSize = 0;
            this.btnRechercherGroupe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherGroupe.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherGroupe.Location = new System.Drawing.Point(225, 16);
            this.btnRechercherGroupe.Name = "btnRechercherGroupe";
            this.btnRechercherGroupe.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherGroupe.TabIndex = 63;
            this.btnRechercherGroupe.TabStop = false;
            this.btnRechercherGroupe.UseVisualStyleBackColor = true;
            this.btnRechercherGroupe.Click += new System.EventHandler(this.btnRechercherGroupe_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(52, 15);
            this.label19.TabIndex = 61;
            this.label19.Text = "Numéro";
            // 
            // txtNumeroGroupe
            // 
            this.txtNumeroGroupe.Location = new System.Drawing.Point(119, 16);
            this.txtNumeroGroupe.MaxLength = 45;
            this.txtNumeroGroupe.Name = "txtNumeroGroupe";
            this.txtNumeroGroupe.Size = new System.Drawing.Size(100, 21);
            this.txtNumeroGroupe.TabIndex = 0;
            this.txtNumeroGroupe.TextChanged += new System.EventHandler(this.txtNumeroGroupe_TextChanged);
            this.txtNumeroGroupe.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroGroupe_Validating);
            // 
            // txtNumeroDossier
            // 
            this.txtNumeroDossier.Location = new System.Drawing.Point(137, 97);
            this.txtNumeroDossier.MaxLength = 45;
            this.txtNumeroDossier.Name = "txtNumeroDossier";
            this.txtNumeroDossier.Size = new System.Drawing.Size(300, 21);
            this.txtNumeroDossier.TabIndex = 4;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(18, 100);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(112, 15);
            this.label30.TabIndex = 67;
            this.label30.Text = "Numéro de dossier";
            // 
            // frmTaxes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar3);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTaxes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Taxes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTaxes_FormClosing);
            this.Shown += new System.EventHandler(this.frmTaxes_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabTaxes.ResumeLayout(false);
            this.tabTaxes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxes)).EndInit();
            this.tabGroupeTaxe.ResumeLayout(false);
            this.tabGroupeTaxe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupeExistant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxeGroupeDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabTaxes;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGroupeTaxe;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.TextBox txtDescriptionTaxe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRechercherTaxe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumeroTaxe;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAbbreviation;
        private System.Windows.Forms.TextBox txtNumeroTaxeEntreprise;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCompteTaxePaye;
        private System.Windows.Forms.Label lblCompteTaxePercue;
        private System.Windows.Forms.Button btnRechercherCompteTaxePaye;
        private System.Windows.Forms.TextBox txtCompteTaxePaye;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnRechercherCompteTaxePercue;
        private System.Windows.Forms.TextBox txtCompteTaxePercue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTaux;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private Qios.DevSuite.Components.QToolItem qitmChangerCode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtAbreviationGroupe;
        private System.Windows.Forms.TextBox txtDescriptionGroupe;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnRechercherGroupe;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtNumeroGroupe;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnRechercherTaxe1;
        private System.Windows.Forms.TextBox txtTaxe1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblTauxTaxe1;
        private System.Windows.Forms.Label lblDescriptionTaxe1;
        private System.Windows.Forms.Label label28;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTaxes;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTaxeGroupeDetail;
        private System.Windows.Forms.Label lblOrdreEnregistre;
        private System.Windows.Forms.Label label21;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvGroupeExistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviationGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionGroupe;
        private System.Windows.Forms.Label lblDescriptionDevise;
        private System.Windows.Forms.ComboBox cmbDevise;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox chkActif;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbProvince;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbPays;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroTaxe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviationTaxe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionTaxe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPercue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPaye;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTaux;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDevise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOrdre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviationDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPercueDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPayeDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTauxDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseDtl;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.TextBox txtNumeroDossier;
        private System.Windows.Forms.Label label30;
    }
}
