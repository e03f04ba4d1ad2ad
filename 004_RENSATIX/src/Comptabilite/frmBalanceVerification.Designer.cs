namespace RENSATIX.Comptabilite
{
    partial class frmBalanceVerification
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBalanceVerification));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConsulter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPeriode = new System.Windows.Forms.ComboBox();
            this.cmbExercice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDescriptionCompte = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmBalanceAcombaX = new Qios.DevSuite.Components.QToolItem(this.components);
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbExerciceComparatif = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPeriodeComparatif = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpDate = new ControlesRensatix.ChoixDate();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAfficherCompteZero = new System.Windows.Forms.CheckBox();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabSommaire = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvGrandLivre = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroCompteSommaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteSommaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebitSommaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCréditSommaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDifferencePrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDifference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebitComparatif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCreditComparatif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseSommaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabDetail = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvDetail = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeTransactionDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroTransactionDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebitDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCreditDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabSommaire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrandLivre)).BeginInit();
            this.tabDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 38;
            this.qRibbonCaption1.Text = "Balance de vérification";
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
            this.qToolBar1.Size = new System.Drawing.Size(278, 30);
            this.qToolBar1.TabIndex = 39;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmConsulter});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmConsulter
            // 
            this.qitmConsulter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConsulter.Icon")));
            this.qitmConsulter.Title = "Générer à l'écran / imprimer";
            this.qitmConsulter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConsulter_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 15);
            this.label1.TabIndex = 40;
            this.label1.Text = "Période";
            // 
            // cmbPeriode
            // 
            this.cmbPeriode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriode.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPeriode.FormattingEnabled = true;
            this.cmbPeriode.Location = new System.Drawing.Point(76, 77);
            this.cmbPeriode.Name = "cmbPeriode";
            this.cmbPeriode.Size = new System.Drawing.Size(200, 21);
            this.cmbPeriode.TabIndex = 0;
            // 
            // cmbExercice
            // 
            this.cmbExercice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExercice.FormattingEnabled = true;
            this.cmbExercice.Location = new System.Drawing.Point(76, 104);
            this.cmbExercice.Name = "cmbExercice";
            this.cmbExercice.Size = new System.Drawing.Size(200, 23);
            this.cmbExercice.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 42;
            this.label2.Text = "Exercice";
            // 
            // lblDescriptionCompte
            // 
            this.lblDescriptionCompte.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionCompte.Location = new System.Drawing.Point(815, 55);
            this.lblDescriptionCompte.Name = "lblDescriptionCompte";
            this.lblDescriptionCompte.Size = new System.Drawing.Size(267, 87);
            this.lblDescriptionCompte.TabIndex = 44;
            this.lblDescriptionCompte.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(882, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(200, 30);
            this.qToolBar2.TabIndex = 45;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmBalanceAcombaX});
            this.qToolBar2.Visible = false;
            // 
            // qitmBalanceAcombaX
            // 
            this.qitmBalanceAcombaX.Title = "Balance de vérification AcombaX";
            this.qitmBalanceAcombaX.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmBalanceAcombaX_MenuItemActivated);
            // 
            // proBar
            // 
            this.proBar.Location = new System.Drawing.Point(333, 34);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(387, 18);
            this.proBar.TabIndex = 319;
            this.proBar.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(534, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 15);
            this.label3.TabIndex = 320;
            this.label3.Text = "Comparatif";
            // 
            // cmbExerciceComparatif
            // 
            this.cmbExerciceComparatif.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExerciceComparatif.FormattingEnabled = true;
            this.cmbExerciceComparatif.Location = new System.Drawing.Point(609, 104);
            this.cmbExerciceComparatif.Name = "cmbExerciceComparatif";
            this.cmbExerciceComparatif.Size = new System.Drawing.Size(200, 23);
            this.cmbExerciceComparatif.TabIndex = 4;
            this.cmbExerciceComparatif.SelectedIndexChanged += new System.EventHandler(this.cmbExerciceComparatif_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(549, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 15);
            this.label4.TabIndex = 324;
            this.label4.Text = "Exercice";
            // 
            // cmbPeriodeComparatif
            // 
            this.cmbPeriodeComparatif.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriodeComparatif.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPeriodeComparatif.FormattingEnabled = true;
            this.cmbPeriodeComparatif.Location = new System.Drawing.Point(609, 76);
            this.cmbPeriodeComparatif.Name = "cmbPeriodeComparatif";
            this.cmbPeriodeComparatif.Size = new System.Drawing.Size(200, 21);
            this.cmbPeriodeComparatif.TabIndex = 3;
            this.cmbPeriodeComparatif.SelectedIndexChanged += new System.EventHandler(this.cmbPeriodeComparatif_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(549, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 15);
            this.label5.TabIndex = 323;
            this.label5.Text = "Période";
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = new System.DateTime(2018, 9, 18, 0, 0, 0, 0);
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(375, 108);
            this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(146, 23);
            this.dtpDate.TabIndex = 2;
            this.dtpDate.Visible = false;
            this.dtpDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtpDate_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(291, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 15);
            this.label6.TabIndex = 326;
            this.label6.Text = "Aller jusqu'au";
            this.label6.Visible = false;
            // 
            // chkAfficherCompteZero
            // 
            this.chkAfficherCompteZero.AutoSize = true;
            this.chkAfficherCompteZero.Location = new System.Drawing.Point(292, 77);
            this.chkAfficherCompteZero.Name = "chkAfficherCompteZero";
            this.chkAfficherCompteZero.Size = new System.Drawing.Size(214, 19);
            this.chkAfficherCompteZero.TabIndex = 327;
            this.chkAfficherCompteZero.TabStop = false;
            this.chkAfficherCompteZero.Text = "Afficher les comptes sans écritures";
            this.chkAfficherCompteZero.UseVisualStyleBackColor = true;
            this.chkAfficherCompteZero.CheckedChanged += new System.EventHandler(this.chkAfficherCompteZero_CheckedChanged);
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(1063, 437);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.Controls.Add(this.tabSommaire);
            this.customTabCtrl1.Controls.Add(this.tabDetail);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(19, 145);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(1063, 437);
            this.customTabCtrl1.TabIndex = 43;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl1.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.customTabCtrl1_SelectedIndexChanging);
            // 
            // tabSommaire
            // 
            this.tabSommaire.Controls.Add(this.dgvGrandLivre);
            this.tabSommaire.Image = null;
            this.tabSommaire.ImageSize = new System.Drawing.Size(16, 16);
            this.tabSommaire.Location = new System.Drawing.Point(0, 23);
            this.tabSommaire.Name = "tabSommaire";
            this.tabSommaire.ShowCloseButton = true;
            this.tabSommaire.Size = new System.Drawing.Size(1063, 414);
            this.tabSommaire.TabIndex = 1;
            this.tabSommaire.Text = "Balance de vérification";
            this.tabSommaire.ThemesEnabled = false;
            // 
            // dgvGrandLivre
            // 
            this.dgvGrandLivre.AllowUserToAddRows = false;
            this.dgvGrandLivre.AllowUserToDeleteRows = false;
            this.dgvGrandLivre.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvGrandLivre.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGrandLivre.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvGrandLivre.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGrandLivre.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGrandLivre.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrandLivre.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGrandLivre.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGrandLivre.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumeroCompteSommaire,
            this.ColCompteSommaire,
            this.ColDebitSommaire,
            this.ColCréditSommaire,
            this.ColDifferencePrc,
            this.ColDifference,
            this.ColDebitComparatif,
            this.ColCreditComparatif,
            this.ColDeviseSommaire});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrandLivre.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGrandLivre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGrandLivre.EnableHeadersVisualStyles = false;
            this.dgvGrandLivre.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGrandLivre.Location = new System.Drawing.Point(0, 0);
            this.dgvGrandLivre.MultiSelect = false;
            this.dgvGrandLivre.Name = "dgvGrandLivre";
            this.dgvGrandLivre.ReadOnly = true;
            this.dgvGrandLivre.RowHeadersVisible = false;
            this.dgvGrandLivre.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGrandLivre.Size = new System.Drawing.Size(1063, 414);
            this.dgvGrandLivre.TabIndex = 0;
            this.dgvGrandLivre.TabStop = false;
            this.dgvGrandLivre.VirtualMode = true;
            this.dgvGrandLivre.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGrandLivre_CellClick);
            this.dgvGrandLivre.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvGrandLivre_CellFormatting);
            this.dgvGrandLivre.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvGrandLivre_CellValueNeeded);
            this.dgvGrandLivre.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGrandLivre_ColumnHeaderMouseClick);
            // 
            // ColNumeroCompteSommaire
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroCompteSommaire.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColNumeroCompteSommaire.HeaderText = "No compte";
            this.ColNumeroCompteSommaire.Name = "ColNumeroCompteSommaire";
            this.ColNumeroCompteSommaire.ReadOnly = true;
            this.ColNumeroCompteSommaire.Width = 120;
            // 
            // ColCompteSommaire
            // 
            this.ColCompteSommaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompteSommaire.HeaderText = "Compte";
            this.ColCompteSommaire.Name = "ColCompteSommaire";
            this.ColCompteSommaire.ReadOnly = true;
            // 
            // ColDebitSommaire
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColDebitSommaire.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDebitSommaire.HeaderText = "Débit";
            this.ColDebitSommaire.Name = "ColDebitSommaire";
            this.ColDebitSommaire.ReadOnly = true;
            this.ColDebitSommaire.Width = 120;
            // 
            // ColCréditSommaire
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCréditSommaire.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCréditSommaire.HeaderText = "Crédit";
            this.ColCréditSommaire.Name = "ColCréditSommaire";
            this.ColCréditSommaire.ReadOnly = true;
            this.ColCréditSommaire.Width = 120;
            // 
            // ColDifferencePrc
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDifferencePrc.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColDifferencePrc.HeaderText = "";
            this.ColDifferencePrc.Name = "ColDifferencePrc";
            this.ColDifferencePrc.ReadOnly = true;
            this.ColDifferencePrc.Visible = false;
            this.ColDifferencePrc.Width = 70;
            // 
            // ColDifference
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDifference.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColDifference.HeaderText = "Différence";
            this.ColDifference.Name = "ColDifference";
            this.ColDifference.ReadOnly = true;
            this.ColDifference.Visible = false;
            // 
            // ColDebitComparatif
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColDebitComparatif.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColDebitComparatif.HeaderText = "Débit";
            this.ColDebitComparatif.Name = "ColDebitComparatif";
            this.ColDebitComparatif.ReadOnly = true;
            this.ColDebitComparatif.Visible = false;
            this.ColDebitComparatif.Width = 120;
            // 
            // ColCreditComparatif
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCreditComparatif.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColCreditComparatif.HeaderText = "Crédit";
            this.ColCreditComparatif.Name = "ColCreditComparatif";
            this.ColCreditComparatif.ReadOnly = true;
            this.ColCreditComparatif.Visible = false;
            this.ColCreditComparatif.Width = 120;
            // 
            // ColDeviseSommaire
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseSommaire.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColDeviseSommaire.HeaderText = "Devise";
            this.ColDeviseSommaire.Name = "ColDeviseSommaire";
            this.ColDeviseSommaire.ReadOnly = true;
            this.ColDeviseSommaire.Visible = false;
            this.ColDeviseSommaire.Width = 70;
            // 
            // tabDetail
            // 
            this.tabDetail.Controls.Add(this.dgvDetail);
            this.tabDetail.Image = null;
            this.tabDetail.ImageSize = new System.Drawing.Size(16, 16);
            this.tabDetail.Location = new System.Drawing.Point(0, 23);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.ShowCloseButton = true;
            this.tabDetail.Size = new System.Drawing.Size(1063, 414);
            this.tabDetail.TabIndex = 2;
            this.tabDetail.Text = "Détaillée";
            this.tabDetail.ThemesEnabled = false;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateDetail,
            this.ColTypeTransactionDetail,
            this.ColNumeroTransactionDetail,
            this.ColDescriptionDetail,
            this.ColDebitDetail,
            this.ColCreditDetail,
            this.ColDevise});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(1063, 414);
            this.dgvDetail.TabIndex = 0;
            this.dgvDetail.TabStop = false;
            this.dgvDetail.VirtualMode = true;
            this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
            this.dgvDetail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDetail_CellFormatting);
            this.dgvDetail.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetail_CellValueNeeded);
            this.dgvDetail.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_ColumnHeaderMouseClick);
            // 
            // ColDateDetail
            // 
            this.ColDateDetail.HeaderText = "Date";
            this.ColDateDetail.Name = "ColDateDetail";
            this.ColDateDetail.ReadOnly = true;
            // 
            // ColTypeTransactionDetail
            // 
            this.ColTypeTransactionDetail.HeaderText = "Type transaction";
            this.ColTypeTransactionDetail.Name = "ColTypeTransactionDetail";
            this.ColTypeTransactionDetail.ReadOnly = true;
            this.ColTypeTransactionDetail.Width = 160;
            // 
            // ColNumeroTransactionDetail
            // 
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroTransactionDetail.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColNumeroTransactionDetail.HeaderText = "Numéro";
            this.ColNumeroTransactionDetail.Name = "ColNumeroTransactionDetail";
            this.ColNumeroTransactionDetail.ReadOnly = true;
            // 
            // ColDescriptionDetail
            // 
            this.ColDescriptionDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionDetail.HeaderText = "Description";
            this.ColDescriptionDetail.Name = "ColDescriptionDetail";
            this.ColDescriptionDetail.ReadOnly = true;
            // 
            // ColDebitDetail
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDebitDetail.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColDebitDetail.HeaderText = "Débit";
            this.ColDebitDetail.Name = "ColDebitDetail";
            this.ColDebitDetail.ReadOnly = true;
            this.ColDebitDetail.Width = 160;
            // 
            // ColCreditDetail
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCreditDetail.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColCreditDetail.HeaderText = "Crédit";
            this.ColCreditDetail.Name = "ColCreditDetail";
            this.ColCreditDetail.ReadOnly = true;
            this.ColCreditDetail.Width = 160;
            // 
            // ColDevise
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDevise.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColDevise.HeaderText = "Devise";
            this.ColDevise.Name = "ColDevise";
            this.ColDevise.ReadOnly = true;
            this.ColDevise.Visible = false;
            this.ColDevise.Width = 60;
            // 
            // frmBalanceVerification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.chkAfficherCompteZero);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.cmbExerciceComparatif);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbPeriodeComparatif);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.lblDescriptionCompte);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.cmbExercice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbPeriode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.label6);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBalanceVerification";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balance de vérification";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBalanceVerification_FormClosing);
            this.Shown += new System.EventHandler(this.frmBalanceVerification_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabSommaire.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrandLivre)).EndInit();
            this.tabDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmConsulter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbPeriode;
        private System.Windows.Forms.ComboBox cmbExercice;
        private System.Windows.Forms.Label label2;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabSommaire;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvGrandLivre;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDetail;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvDetail;
        private System.Windows.Forms.Label lblDescriptionCompte;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmBalanceAcombaX;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbExerciceComparatif;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbPeriodeComparatif;
        private System.Windows.Forms.Label label5;
        private ControlesRensatix.ChoixDate dtpDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroCompteSommaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteSommaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebitSommaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCréditSommaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDifferencePrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDifference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebitComparatif;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCreditComparatif;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseSommaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeTransactionDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroTransactionDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebitDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCreditDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDevise;
        private System.Windows.Forms.CheckBox chkAfficherCompteZero;
    }
}
