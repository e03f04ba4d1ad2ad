namespace RENSATIX
{
    partial class frmLivraisonNonSorti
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLivraisonNonSorti));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvLivraison = new System.Windows.Forms.DataGridView();
            this.btnVideo = new System.Windows.Forms.Button();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmOperationsSpeciales = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmFiltrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmParametres = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmFloatingWindow = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.dtpRange = new DevExpress.XtraScheduler.DateNavigator();
            this.lblDate = new System.Windows.Forms.Label();
            this.btnPlageDate = new DevExpress.XtraEditors.SimpleButton();
            this.btnSeulementCueillette = new DevExpress.XtraEditors.CheckButton();
            this.btnNonLivres = new DevExpress.XtraEditors.CheckButton();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMotsCles = new DevExpress.XtraEditors.MemoEdit();
            this.picPCompletees = new System.Windows.Forms.PictureBox();
            this.btnSeulementEMIS = new DevExpress.XtraEditors.CheckButton();
            this.btnSeulementPAP = new DevExpress.XtraEditors.CheckButton();
            this.pcAnnulerDate = new System.Windows.Forms.PictureBox();
            this.pcViderMotsCles = new System.Windows.Forms.PictureBox();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommandeClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSolde = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivreA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateLiv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateIns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModeLiv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteLivre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEmplacementExpedition = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColEtiquette = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColNotifEnvoyer = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRange.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotsCles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPCompletees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcAnnulerDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcViderMotsCles)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1248, 28);
            this.qRibbonCaption1.TabIndex = 101;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Bons de livraison en cours";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(240, 30);
            this.qToolBar3.TabIndex = 102;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmImprimer,
            this.qitmRafraichir});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = global::RENSATIX.Strings.en_CA.Livraison.Fermer;
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = "Rafraîchir";
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // dgvLivraison
            // 
            this.dgvLivraison.AllowUserToAddRows = false;
            this.dgvLivraison.AllowUserToDeleteRows = false;
            this.dgvLivraison.AllowUserToResizeRows = false;
            this.dgvLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLivraison.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraison.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLivraison.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraison.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLivraison.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLivraison.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLivraison,
            this.ColCommandeClient,
            this.ColSolde,
            this.ColLivreA,
            this.ColFs,
            this.ColDateLiv,
            this.ColDateIns,
            this.ColModeLiv,
            this.ColStatut,
            this.ColDescription,
            this.ColQteLivre,
            this.ColLocalisation,
            this.ColSuccursale,
            this.ColEmplacementExpedition,
            this.ColEtiquette,
            this.ColNotifEnvoyer});
            this.dgvLivraison.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvLivraison.EnableHeadersVisualStyles = false;
            this.dgvLivraison.Location = new System.Drawing.Point(12, 91);
            this.dgvLivraison.MultiSelect = false;
            this.dgvLivraison.Name = "dgvLivraison";
            this.dgvLivraison.RowHeadersVisible = false;
            this.dgvLivraison.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvLivraison.Size = new System.Drawing.Size(1224, 687);
            this.dgvLivraison.TabIndex = 103;
            this.dgvLivraison.TabStop = false;
            this.dgvLivraison.VirtualMode = true;
            this.dgvLivraison.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLivraison_CellClick);
            this.dgvLivraison.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraison_CellValueNeeded);
            this.dgvLivraison.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraison_CellValuePushed);
            this.dgvLivraison.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLivraison_ColumnHeaderMouseClick);
            this.dgvLivraison.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLivraison_DataError);
            this.dgvLivraison.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLivraison_EditingControlShowing);
            // 
            // btnVideo
            // 
            this.btnVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVideo.FlatAppearance.BorderSize = 0;
            this.btnVideo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVideo.Image = ((System.Drawing.Image)(resources.GetObject("btnVideo.Image")));
            this.btnVideo.Location = new System.Drawing.Point(243, 32);
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(16, 23);
            this.btnVideo.TabIndex = 126;
            this.btnVideo.TabStop = false;
            this.btnVideo.UseVisualStyleBackColor = true;
            this.btnVideo.Visible = false;
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Configuration.ExpandOnItemClick = true;
            this.qToolBar1.Location = new System.Drawing.Point(1066, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("80d3828a-9f7c-4b37-98f5-ba1bbc9a24a5");
            this.qToolBar1.RequestedPosition = 1038;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(165, 30);
            this.qToolBar1.TabIndex = 127;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmOperationsSpeciales});
            // 
            // qitmOperationsSpeciales
            // 
            this.qitmOperationsSpeciales.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmOperationsSpeciales.Icon")));
            this.qitmOperationsSpeciales.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFiltrer,
            this.qitmParametres,
            this.qitmFloatingWindow});
            this.qitmOperationsSpeciales.Title = "Opérations spéciales";
            // 
            // qitmFiltrer
            // 
            this.qitmFiltrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFiltrer.Icon")));
            this.qitmFiltrer.Title = "Filtrer";
            this.qitmFiltrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFiltrer_MenuItemActivated);
            // 
            // qitmParametres
            // 
            this.qitmParametres.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParametres.Icon")));
            this.qitmParametres.Title = "Paramètres";
            this.qitmParametres.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmParametres_MenuItemActivated);
            // 
            // qitmFloatingWindow
            // 
            this.qitmFloatingWindow.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFloatingWindow.Icon")));
            this.qitmFloatingWindow.Title = "Fenêtre flottante";
            this.qitmFloatingWindow.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFloatingWindow_MenuItemActivated);
            // 
            // dtpRange
            // 
            this.dtpRange.Appearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dtpRange.Appearance.Options.UseBorderColor = true;
            this.dtpRange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.dtpRange.CalendarAppearance.DayCellSpecial.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.dtpRange.CalendarAppearance.DayCellSpecial.Options.UseFont = true;
            this.dtpRange.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpRange.DateTime = new System.DateTime(2021, 6, 15, 0, 0, 0, 0);
            this.dtpRange.EditValue = new System.DateTime(2021, 6, 15, 0, 0, 0, 0);
            this.dtpRange.FirstDayOfWeek = System.DayOfWeek.Sunday;
            this.dtpRange.Location = new System.Drawing.Point(1087, 66);
            this.dtpRange.Name = "dtpRange";
            this.dtpRange.ShowClearButton = true;
            this.dtpRange.Size = new System.Drawing.Size(220, 243);
            this.dtpRange.TabIndex = 130;
            this.dtpRange.Visible = false;
            this.dtpRange.DateTimeCommit += new System.EventHandler(this.dtpRange_DateTimeCommit);
            this.dtpRange.Leave += new System.EventHandler(this.dtpRange_Leave);
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(719, 32);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(319, 24);
            this.lblDate.TabIndex = 131;
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPlageDate
            // 
            this.btnPlageDate.Location = new System.Drawing.Point(678, 62);
            this.btnPlageDate.LookAndFeel.SkinName = "DevExpress Style";
            this.btnPlageDate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnPlageDate.Name = "btnPlageDate";
            this.btnPlageDate.Size = new System.Drawing.Size(233, 23);
            this.btnPlageDate.TabIndex = 132;
            this.btnPlageDate.Text = "Afficher une journée ou une plage horaire";
            this.btnPlageDate.Click += new System.EventHandler(this.btnPlageDate_Click);
            // 
            // btnSeulementCueillette
            // 
            this.btnSeulementCueillette.Location = new System.Drawing.Point(12, 62);
            this.btnSeulementCueillette.LookAndFeel.SkinName = "DevExpress Style";
            this.btnSeulementCueillette.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeulementCueillette.Name = "btnSeulementCueillette";
            this.btnSeulementCueillette.Size = new System.Drawing.Size(173, 23);
            this.btnSeulementCueillette.TabIndex = 133;
            this.btnSeulementCueillette.Text = "Afficher seulement les cueillettes";
            this.btnSeulementCueillette.CheckedChanged += new System.EventHandler(this.btnSeulementCueillette_CheckedChanged);
            // 
            // btnNonLivres
            // 
            this.btnNonLivres.Location = new System.Drawing.Point(917, 62);
            this.btnNonLivres.LookAndFeel.SkinName = "DevExpress Style";
            this.btnNonLivres.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnNonLivres.Name = "btnNonLivres";
            this.btnNonLivres.Size = new System.Drawing.Size(291, 23);
            this.btnNonLivres.TabIndex = 134;
            this.btnNonLivres.Text = "Afficher les matériaux non livrés et livraisons P.complétées";
            this.btnNonLivres.CheckedChanged += new System.EventHandler(this.btnNonLivres_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(240, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 15);
            this.label6.TabIndex = 141;
            this.label6.Text = "Mots-clés";
            // 
            // txtMotsCles
            // 
            this.txtMotsCles.EditValue = "";
            this.txtMotsCles.Location = new System.Drawing.Point(306, 34);
            this.txtMotsCles.Name = "txtMotsCles";
            this.txtMotsCles.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMotsCles.Properties.Appearance.Options.UseFont = true;
            this.txtMotsCles.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMotsCles.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.txtMotsCles.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.txtMotsCles.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtMotsCles.Properties.NullText = "# de référence ou prép. / Client / Vendeur / Livré à / Commande client";
            this.txtMotsCles.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtMotsCles.Properties.WordWrap = false;
            this.txtMotsCles.Size = new System.Drawing.Size(381, 20);
            this.txtMotsCles.TabIndex = 0;
            this.txtMotsCles.TabStop = false;
            this.txtMotsCles.ToolTip = "# de référence ou prép. / Client / Vendeur / Livré à / Commande client";
            this.txtMotsCles.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.txtMotsCles_EditValueChanging);
            this.txtMotsCles.TextChanged += new System.EventHandler(this.txtMotsCles_TextChanged);
            // 
            // picPCompletees
            // 
            this.picPCompletees.ErrorImage = null;
            this.picPCompletees.Image = ((System.Drawing.Image)(resources.GetObject("picPCompletees.Image")));
            this.picPCompletees.InitialImage = ((System.Drawing.Image)(resources.GetObject("picPCompletees.InitialImage")));
            this.picPCompletees.Location = new System.Drawing.Point(1214, 66);
            this.picPCompletees.Name = "picPCompletees";
            this.picPCompletees.Size = new System.Drawing.Size(16, 16);
            this.picPCompletees.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picPCompletees.TabIndex = 279;
            this.picPCompletees.TabStop = false;
            this.picPCompletees.Visible = false;
            // 
            // btnSeulementEMIS
            // 
            this.btnSeulementEMIS.Location = new System.Drawing.Point(191, 62);
            this.btnSeulementEMIS.LookAndFeel.SkinName = "DevExpress Style";
            this.btnSeulementEMIS.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeulementEMIS.Name = "btnSeulementEMIS";
            this.btnSeulementEMIS.Size = new System.Drawing.Size(249, 23);
            this.btnSeulementEMIS.TabIndex = 280;
            this.btnSeulementEMIS.Text = "Afficher les bons de préparation à préparer";
            this.btnSeulementEMIS.CheckedChanged += new System.EventHandler(this.btnSeulementEMIS_CheckedChanged);
            // 
            // btnSeulementPAP
            // 
            this.btnSeulementPAP.Location = new System.Drawing.Point(446, 62);
            this.btnSeulementPAP.LookAndFeel.SkinName = "DevExpress Style";
            this.btnSeulementPAP.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeulementPAP.Name = "btnSeulementPAP";
            this.btnSeulementPAP.Size = new System.Drawing.Size(226, 23);
            this.btnSeulementPAP.TabIndex = 281;
            this.btnSeulementPAP.Text = "Afficher les bons de préparation prêt à partir";
            this.btnSeulementPAP.CheckedChanged += new System.EventHandler(this.btnSeulementPAP_CheckedChanged);
            // 
            // pcAnnulerDate
            // 
            this.pcAnnulerDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcAnnulerDate.ErrorImage = null;
            this.pcAnnulerDate.Image = ((System.Drawing.Image)(resources.GetObject("pcAnnulerDate.Image")));
            this.pcAnnulerDate.InitialImage = ((System.Drawing.Image)(resources.GetObject("pcAnnulerDate.InitialImage")));
            this.pcAnnulerDate.Location = new System.Drawing.Point(1044, 36);
            this.pcAnnulerDate.Name = "pcAnnulerDate";
            this.pcAnnulerDate.Size = new System.Drawing.Size(16, 16);
            this.pcAnnulerDate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcAnnulerDate.TabIndex = 282;
            this.pcAnnulerDate.TabStop = false;
            this.pcAnnulerDate.Visible = false;
            this.pcAnnulerDate.Click += new System.EventHandler(this.pcAnnulerDate_Click);
            // 
            // pcViderMotsCles
            // 
            this.pcViderMotsCles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcViderMotsCles.ErrorImage = null;
            this.pcViderMotsCles.Image = ((System.Drawing.Image)(resources.GetObject("pcViderMotsCles.Image")));
            this.pcViderMotsCles.InitialImage = ((System.Drawing.Image)(resources.GetObject("pcViderMotsCles.InitialImage")));
            this.pcViderMotsCles.Location = new System.Drawing.Point(693, 36);
            this.pcViderMotsCles.Name = "pcViderMotsCles";
            this.pcViderMotsCles.Size = new System.Drawing.Size(16, 16);
            this.pcViderMotsCles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcViderMotsCles.TabIndex = 283;
            this.pcViderMotsCles.TabStop = false;
            this.pcViderMotsCles.Click += new System.EventHandler(this.pcViderMotsCles_Click);
            // 
            // ColLivraison
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColLivraison.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColLivraison.HeaderText = "Préparation";
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.Width = 75;
            // 
            // ColCommandeClient
            // 
            this.ColCommandeClient.HeaderText = "Commande client";
            this.ColCommandeClient.Name = "ColCommandeClient";
            this.ColCommandeClient.ReadOnly = true;
            this.ColCommandeClient.Width = 75;
            // 
            // ColSolde
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ColSolde.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColSolde.HeaderText = "Solde";
            this.ColSolde.Name = "ColSolde";
            this.ColSolde.ReadOnly = true;
            this.ColSolde.Visible = false;
            this.ColSolde.Width = 105;
            // 
            // ColLivreA
            // 
            this.ColLivreA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColLivreA.FillWeight = 0.25F;
            this.ColLivreA.HeaderText = "Livré à";
            this.ColLivreA.Name = "ColLivreA";
            this.ColLivreA.ReadOnly = true;
            // 
            // ColFs
            // 
            this.ColFs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColFs.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColFs.FillWeight = 0.25F;
            this.ColFs.HeaderText = "F.S. / Employé";
            this.ColFs.Name = "ColFs";
            this.ColFs.ReadOnly = true;
            // 
            // ColDateLiv
            // 
            this.ColDateLiv.HeaderText = "Date de livraison";
            this.ColDateLiv.Name = "ColDateLiv";
            this.ColDateLiv.ReadOnly = true;
            this.ColDateLiv.Width = 80;
            // 
            // ColDateIns
            // 
            this.ColDateIns.HeaderText = "Date d\'installation";
            this.ColDateIns.Name = "ColDateIns";
            this.ColDateIns.ReadOnly = true;
            this.ColDateIns.Width = 80;
            // 
            // ColModeLiv
            // 
            this.ColModeLiv.HeaderText = "Type";
            this.ColModeLiv.Name = "ColModeLiv";
            this.ColModeLiv.ReadOnly = true;
            this.ColModeLiv.Width = 135;
            // 
            // ColStatut
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColStatut.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 0.5F;
            this.ColDescription.HeaderText = "Client / Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteLivre
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteLivre.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteLivre.HeaderText = "Qté préparée par le vendeur";
            this.ColQteLivre.Name = "ColQteLivre";
            this.ColQteLivre.ReadOnly = true;
            this.ColQteLivre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQteLivre.Width = 70;
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.HeaderText = "Localisation";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.ReadOnly = true;
            this.ColLocalisation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLocalisation.Width = 75;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.HeaderText = "Succ.";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            this.ColSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColSuccursale.Width = 30;
            // 
            // ColEmplacementExpedition
            // 
            this.ColEmplacementExpedition.DropDownWidth = 250;
            this.ColEmplacementExpedition.HeaderText = "Emplacement d\'expédition";
            this.ColEmplacementExpedition.Name = "ColEmplacementExpedition";
            this.ColEmplacementExpedition.Width = 200;
            // 
            // ColEtiquette
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = null;
            this.ColEtiquette.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColEtiquette.HeaderText = "";
            this.ColEtiquette.Name = "ColEtiquette";
            this.ColEtiquette.ReadOnly = true;
            this.ColEtiquette.Width = 30;
            // 
            // ColNotifEnvoyer
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = null;
            this.ColNotifEnvoyer.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColNotifEnvoyer.HeaderText = "";
            this.ColNotifEnvoyer.Name = "ColNotifEnvoyer";
            this.ColNotifEnvoyer.ReadOnly = true;
            this.ColNotifEnvoyer.Width = 30;
            // 
            // frmLivraisonNonSorti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 794);
            this.Controls.Add(this.dtpRange);
            this.Controls.Add(this.pcAnnulerDate);
            this.Controls.Add(this.btnSeulementPAP);
            this.Controls.Add(this.btnSeulementEMIS);
            this.Controls.Add(this.picPCompletees);
            this.Controls.Add(this.txtMotsCles);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnNonLivres);
            this.Controls.Add(this.btnSeulementCueillette);
            this.Controls.Add(this.btnPlageDate);
            this.Controls.Add(this.dgvLivraison);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.btnVideo);
            this.Controls.Add(this.pcViderMotsCles);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLivraisonNonSorti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bons de livraison en cours";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLivraisonNonSorti_FormClosing);
            this.Shown += new System.EventHandler(this.frmLivraisonNonSorti_Shown);
            this.Click += new System.EventHandler(this.frmLivraisonNonSorti_Click);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRange.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotsCles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPCompletees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcAnnulerDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcViderMotsCles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private System.Windows.Forms.DataGridView dgvLivraison;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
        private System.Windows.Forms.Button btnVideo;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFiltrer;
        private Qios.DevSuite.Components.QToolItem qitmParametres;
        private DevExpress.XtraScheduler.DateNavigator dtpRange;
        private System.Windows.Forms.Label lblDate;
        private DevExpress.XtraEditors.SimpleButton btnPlageDate;
        private DevExpress.XtraEditors.CheckButton btnSeulementCueillette;
        private DevExpress.XtraEditors.CheckButton btnNonLivres;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.MemoEdit txtMotsCles;
        private System.Windows.Forms.PictureBox picPCompletees;
        private DevExpress.XtraEditors.CheckButton btnSeulementEMIS;
        private DevExpress.XtraEditors.CheckButton btnSeulementPAP;
        private System.Windows.Forms.PictureBox pcAnnulerDate;
        private System.Windows.Forms.PictureBox pcViderMotsCles;
        private Qios.DevSuite.Components.QToolItem qitmOperationsSpeciales;
        private Qios.DevSuite.Components.QMenuItem qitmFloatingWindow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommandeClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSolde;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivreA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateLiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateIns;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeLiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteLivre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColEmplacementExpedition;
        private System.Windows.Forms.DataGridViewImageColumn ColEtiquette;
        private System.Windows.Forms.DataGridViewImageColumn ColNotifEnvoyer;
    }
}
