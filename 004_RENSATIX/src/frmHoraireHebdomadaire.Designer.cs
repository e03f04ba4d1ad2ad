namespace RENSATIX
{
    partial class frmHoraireHebdomadaire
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHoraireHebdomadaire));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.tableLayoutPanel1 = new RENSATIX.Flickering.CustomTblLayoutPnl();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qbtnImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfigurationImp = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qbtnQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnSemaineSuivante = new System.Windows.Forms.Button();
            this.lblSemaine = new System.Windows.Forms.Label();
            this.btnSemainePrecedente = new System.Windows.Forms.Button();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFiltrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmFloatingWindow = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel2 = new RENSATIX.Flickering.CustomTblLayoutPnl();
            this.qTabControl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.qTabInstallation = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tblInstallation = new RENSATIX.Flickering.CustomTblLayoutPnl();
            this.pnlSamedi = new RENSATIX.Flickering.CustomPanel();
            this.pnlJeudi = new RENSATIX.Flickering.CustomPanel();
            this.pnlMercredi = new RENSATIX.Flickering.CustomPanel();
            this.pnlMardi = new RENSATIX.Flickering.CustomPanel();
            this.pnlLundi = new RENSATIX.Flickering.CustomPanel();
            this.lblSamedi = new System.Windows.Forms.Label();
            this.lblVendredi = new System.Windows.Forms.Label();
            this.lblJeudi = new System.Windows.Forms.Label();
            this.lblMercredi = new System.Windows.Forms.Label();
            this.lblMardi = new System.Windows.Forms.Label();
            this.lblLundi = new System.Windows.Forms.Label();
            this.lblDimanche = new System.Windows.Forms.Label();
            this.pnlVendredi = new RENSATIX.Flickering.CustomPanel();
            this.pnlDimanche = new RENSATIX.Flickering.CustomPanel();
            this.tblDisponibilite = new RENSATIX.CustomCtrl.CustomTblLayoutPnl();
            this.qTabCueillette = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.qTabRendezVous = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.qTabLivraison = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).BeginInit();
            this.qTabControl1.SuspendLayout();
            this.qTabInstallation.SuspendLayout();
            this.tblInstallation.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1261, 28);
            this.qRibbonCaption1.TabIndex = 101;
            this.qRibbonCaption1.Text = "Horaire hebdomadaire";
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(651, 744);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 4;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.MouseLeave += new System.EventHandler(this.monthCalendar1_MouseLeave);
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Controls.Add(this.tableLayoutPanel1);
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost1.MinimumSize = new System.Drawing.Size(1261, 35);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("f4149e52-211e-4b23-add3-d081b768a398");
            this.qToolBarHost1.Size = new System.Drawing.Size(1261, 35);
            this.qToolBarHost1.TabIndex = 104;
            this.qToolBarHost1.TabStop = false;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel1.Controls.Add(this.qToolBar2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.qToolBar1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSemaineSuivante, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSemaine, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSemainePrecedente, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.qToolBar3, 5, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1261, 35);
            this.tableLayoutPanel1.TabIndex = 103;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(93, 3);
            this.qToolBar2.MinimumSize = new System.Drawing.Size(200, 0);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 92;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(200, 29);
            this.qToolBar2.TabIndex = 104;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 1;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qbtnImprimer,
            this.qitmRafraichir});
            // 
            // qbtnImprimer
            // 
            this.qbtnImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnImprimer.Icon")));
            this.qbtnImprimer.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmConfigurationImp});
            this.qbtnImprimer.Title = RENSATIX.Strings.en_CA.HoraireDuJour.Imprimer;
            this.qbtnImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qbtnImprimer_MenuItemActivated);
            // 
            // qitmConfigurationImp
            // 
            this.qitmConfigurationImp.Title = "Configuration imprimante";
            this.qitmConfigurationImp.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfigurationImp_MenuItemActivated);
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = RENSATIX.Strings.en_CA.HoraireDuJour.Rafraichir;
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(3, 3);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(84, 29);
            this.qToolBar1.TabIndex = 102;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qbtnQuitter});
            // 
            // qbtnQuitter
            // 
            this.qbtnQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnQuitter.Icon")));
            this.qbtnQuitter.Title = RENSATIX.Strings.en_CA.HoraireDuJour.Fermer;
            this.qbtnQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qbtnQuitter_MenuItemActivated);
            // 
            // btnSemaineSuivante
            // 
            this.btnSemaineSuivante.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSemaineSuivante.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSemaineSuivante.FlatAppearance.BorderSize = 0;
            this.btnSemaineSuivante.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSemaineSuivante.Image = ((System.Drawing.Image)(resources.GetObject("btnSemaineSuivante.Image")));
            this.btnSemaineSuivante.Location = new System.Drawing.Point(930, 3);
            this.btnSemaineSuivante.Name = "btnSemaineSuivante";
            this.btnSemaineSuivante.Size = new System.Drawing.Size(21, 29);
            this.btnSemaineSuivante.TabIndex = 105;
            this.btnSemaineSuivante.TabStop = false;
            this.btnSemaineSuivante.UseVisualStyleBackColor = true;
            this.btnSemaineSuivante.Click += new System.EventHandler(this.btnSemaineSuivante_Click);
            // 
            // lblSemaine
            // 
            this.lblSemaine.AutoSize = true;
            this.lblSemaine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSemaine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSemaine.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSemaine.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.lblSemaine.Location = new System.Drawing.Point(444, 0);
            this.lblSemaine.Name = "lblSemaine";
            this.lblSemaine.Size = new System.Drawing.Size(480, 35);
            this.lblSemaine.TabIndex = 103;
            this.lblSemaine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSemaine.Click += new System.EventHandler(this.lblSemaine_Click);
            // 
            // btnSemainePrecedente
            // 
            this.btnSemainePrecedente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSemainePrecedente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSemainePrecedente.FlatAppearance.BorderSize = 0;
            this.btnSemainePrecedente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSemainePrecedente.Image = ((System.Drawing.Image)(resources.GetObject("btnSemainePrecedente.Image")));
            this.btnSemainePrecedente.Location = new System.Drawing.Point(417, 3);
            this.btnSemainePrecedente.Name = "btnSemainePrecedente";
            this.btnSemainePrecedente.Size = new System.Drawing.Size(21, 29);
            this.btnSemainePrecedente.TabIndex = 104;
            this.btnSemainePrecedente.TabStop = false;
            this.btnSemainePrecedente.UseVisualStyleBackColor = true;
            this.btnSemainePrecedente.Click += new System.EventHandler(this.btnSemainePrecedente_Click);
            // 
            // qToolBar3
            // 
            this.qToolBar3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.qToolBar3, 2);
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(1063, 3);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(195, 29);
            this.qToolBar3.TabIndex = 106;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFiltrer,
            this.qitmFloatingWindow});
            // 
            // qitmFiltrer
            // 
            this.qitmFiltrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFiltrer.Icon")));
            this.qitmFiltrer.Title = "Filtrer";
            this.qitmFiltrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFiltrer_MenuItemActivated);
            // 
            // qitmFloatingWindow
            // 
            this.qitmFloatingWindow.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFloatingWindow.Icon")));
            this.qitmFloatingWindow.Title = "Fenêtre flottante";
            this.qitmFloatingWindow.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFloatingWindow_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 807);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 15);
            this.label1.TabIndex = 119;
            this.label1.Text = "Statut";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(57, 808);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(570, 16);
            this.tableLayoutPanel2.TabIndex = 120;
            // 
            // qTabControl1
            // 
            this.qTabControl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.qTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qTabControl1.BeforeTouchSize = new System.Drawing.Size(1259, 736);
            this.qTabControl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.qTabControl1.BorderWidth = 3;
            this.qTabControl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.qTabControl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.qTabControl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.qTabControl1.Controls.Add(this.qTabInstallation);
            this.qTabControl1.Controls.Add(this.qTabLivraison);
            this.qTabControl1.Controls.Add(this.qTabCueillette);
            this.qTabControl1.Controls.Add(this.qTabRendezVous);
            this.qTabControl1.FocusOnTabClick = false;
            this.qTabControl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.qTabControl1.Location = new System.Drawing.Point(2, 66);
            this.qTabControl1.Name = "qTabControl1";
            this.qTabControl1.Size = new System.Drawing.Size(1259, 736);
            this.qTabControl1.TabIndex = 103;
            this.qTabControl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.qTabControl1.TabStop = false;
            this.qTabControl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.qTabControl1.Text = "qTabControl1";
            this.qTabControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.qTabControl1.SelectedIndexChanged += new System.EventHandler(this.qTabControl1_SelectedIndexChanged);
            // 
            // qTabInstallation
            // 
            this.qTabInstallation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qTabInstallation.AutoScroll = true;
            this.qTabInstallation.Controls.Add(this.tblInstallation);
            this.qTabInstallation.Image = null;
            this.qTabInstallation.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabInstallation.Location = new System.Drawing.Point(0, 23);
            this.qTabInstallation.Name = "qTabInstallation";
            this.qTabInstallation.ShowCloseButton = true;
            this.qTabInstallation.Size = new System.Drawing.Size(1259, 713);
            this.qTabInstallation.TabIndex = 1;
            this.qTabInstallation.Text = "Installation";
            this.qTabInstallation.ThemesEnabled = false;
            this.qTabInstallation.Scroll += new System.Windows.Forms.ScrollEventHandler(this.qTabInstallation_Scroll);
            // 
            // tblInstallation
            // 
            this.tblInstallation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblInstallation.AutoSize = true;
            this.tblInstallation.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tblInstallation.ColumnCount = 7;
            this.tblInstallation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblInstallation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblInstallation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblInstallation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblInstallation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblInstallation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblInstallation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblInstallation.Controls.Add(this.pnlSamedi, 6, 2);
            this.tblInstallation.Controls.Add(this.pnlJeudi, 4, 2);
            this.tblInstallation.Controls.Add(this.pnlMercredi, 3, 2);
            this.tblInstallation.Controls.Add(this.pnlMardi, 2, 2);
            this.tblInstallation.Controls.Add(this.pnlLundi, 1, 2);
            this.tblInstallation.Controls.Add(this.lblSamedi, 6, 0);
            this.tblInstallation.Controls.Add(this.lblVendredi, 5, 0);
            this.tblInstallation.Controls.Add(this.lblJeudi, 4, 0);
            this.tblInstallation.Controls.Add(this.lblMercredi, 3, 0);
            this.tblInstallation.Controls.Add(this.lblMardi, 2, 0);
            this.tblInstallation.Controls.Add(this.lblLundi, 1, 0);
            this.tblInstallation.Controls.Add(this.lblDimanche, 0, 0);
            this.tblInstallation.Controls.Add(this.pnlVendredi, 5, 2);
            this.tblInstallation.Controls.Add(this.pnlDimanche, 0, 2);
            this.tblInstallation.Controls.Add(this.tblDisponibilite, 0, 1);
            this.tblInstallation.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.tblInstallation.Location = new System.Drawing.Point(0, 0);
            this.tblInstallation.Name = "tblInstallation";
            this.tblInstallation.RowCount = 3;
            this.tblInstallation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblInstallation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblInstallation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblInstallation.Size = new System.Drawing.Size(1188, 645);
            this.tblInstallation.TabIndex = 0;
            this.tblInstallation.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tblInstallation_CellPaint);
            // 
            // pnlSamedi
            // 
            this.pnlSamedi.AutoSize = true;
            this.pnlSamedi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSamedi.Location = new System.Drawing.Point(1015, 40);
            this.pnlSamedi.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pnlSamedi.Name = "pnlSamedi";
            this.pnlSamedi.Size = new System.Drawing.Size(172, 605);
            this.pnlSamedi.TabIndex = 13;
            // 
            // pnlJeudi
            // 
            this.pnlJeudi.AutoSize = true;
            this.pnlJeudi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlJeudi.Location = new System.Drawing.Point(677, 40);
            this.pnlJeudi.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pnlJeudi.Name = "pnlJeudi";
            this.pnlJeudi.Size = new System.Drawing.Size(167, 605);
            this.pnlJeudi.TabIndex = 12;
            // 
            // pnlMercredi
            // 
            this.pnlMercredi.AutoSize = true;
            this.pnlMercredi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMercredi.Location = new System.Drawing.Point(508, 40);
            this.pnlMercredi.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pnlMercredi.Name = "pnlMercredi";
            this.pnlMercredi.Size = new System.Drawing.Size(167, 605);
            this.pnlMercredi.TabIndex = 11;
            // 
            // pnlMardi
            // 
            this.pnlMardi.AutoSize = true;
            this.pnlMardi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMardi.Location = new System.Drawing.Point(339, 40);
            this.pnlMardi.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pnlMardi.Name = "pnlMardi";
            this.pnlMardi.Size = new System.Drawing.Size(167, 605);
            this.pnlMardi.TabIndex = 10;
            // 
            // pnlLundi
            // 
            this.pnlLundi.AutoSize = true;
            this.pnlLundi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLundi.Location = new System.Drawing.Point(170, 40);
            this.pnlLundi.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pnlLundi.Name = "pnlLundi";
            this.pnlLundi.Size = new System.Drawing.Size(167, 605);
            this.pnlLundi.TabIndex = 9;
            // 
            // lblSamedi
            // 
            this.lblSamedi.AutoSize = true;
            this.lblSamedi.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblSamedi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSamedi.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblSamedi.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblSamedi.Location = new System.Drawing.Point(1014, 0);
            this.lblSamedi.Margin = new System.Windows.Forms.Padding(0);
            this.lblSamedi.Name = "lblSamedi";
            this.lblSamedi.Size = new System.Drawing.Size(174, 20);
            this.lblSamedi.TabIndex = 6;
            this.lblSamedi.Text = "Samedi";
            this.lblSamedi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVendredi
            // 
            this.lblVendredi.AutoSize = true;
            this.lblVendredi.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblVendredi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVendredi.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblVendredi.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVendredi.Location = new System.Drawing.Point(845, 0);
            this.lblVendredi.Margin = new System.Windows.Forms.Padding(0);
            this.lblVendredi.Name = "lblVendredi";
            this.lblVendredi.Size = new System.Drawing.Size(169, 20);
            this.lblVendredi.TabIndex = 5;
            this.lblVendredi.Text = "Vendredi";
            this.lblVendredi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblJeudi
            // 
            this.lblJeudi.AutoSize = true;
            this.lblJeudi.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblJeudi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblJeudi.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblJeudi.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblJeudi.Location = new System.Drawing.Point(676, 0);
            this.lblJeudi.Margin = new System.Windows.Forms.Padding(0);
            this.lblJeudi.Name = "lblJeudi";
            this.lblJeudi.Size = new System.Drawing.Size(169, 20);
            this.lblJeudi.TabIndex = 4;
            this.lblJeudi.Text = "Jeudi";
            this.lblJeudi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMercredi
            // 
            this.lblMercredi.AutoSize = true;
            this.lblMercredi.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblMercredi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMercredi.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblMercredi.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblMercredi.Location = new System.Drawing.Point(507, 0);
            this.lblMercredi.Margin = new System.Windows.Forms.Padding(0);
            this.lblMercredi.Name = "lblMercredi";
            this.lblMercredi.Size = new System.Drawing.Size(169, 20);
            this.lblMercredi.TabIndex = 3;
            this.lblMercredi.Text = "Mercredi";
            this.lblMercredi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMardi
            // 
            this.lblMardi.AutoSize = true;
            this.lblMardi.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblMardi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMardi.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblMardi.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblMardi.Location = new System.Drawing.Point(338, 0);
            this.lblMardi.Margin = new System.Windows.Forms.Padding(0);
            this.lblMardi.Name = "lblMardi";
            this.lblMardi.Size = new System.Drawing.Size(169, 20);
            this.lblMardi.TabIndex = 2;
            this.lblMardi.Text = "Mardi";
            this.lblMardi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLundi
            // 
            this.lblLundi.AutoSize = true;
            this.lblLundi.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblLundi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLundi.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblLundi.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblLundi.Location = new System.Drawing.Point(169, 0);
            this.lblLundi.Margin = new System.Windows.Forms.Padding(0);
            this.lblLundi.Name = "lblLundi";
            this.lblLundi.Size = new System.Drawing.Size(169, 20);
            this.lblLundi.TabIndex = 1;
            this.lblLundi.Text = "Lundi";
            this.lblLundi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDimanche
            // 
            this.lblDimanche.AutoSize = true;
            this.lblDimanche.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblDimanche.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimanche.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblDimanche.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDimanche.Location = new System.Drawing.Point(0, 0);
            this.lblDimanche.Margin = new System.Windows.Forms.Padding(0);
            this.lblDimanche.Name = "lblDimanche";
            this.lblDimanche.Size = new System.Drawing.Size(169, 20);
            this.lblDimanche.TabIndex = 0;
            this.lblDimanche.Text = "Dimanche";
            this.lblDimanche.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlVendredi
            // 
            this.pnlVendredi.AutoSize = true;
            this.pnlVendredi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVendredi.Location = new System.Drawing.Point(846, 40);
            this.pnlVendredi.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pnlVendredi.Name = "pnlVendredi";
            this.pnlVendredi.Size = new System.Drawing.Size(167, 605);
            this.pnlVendredi.TabIndex = 7;
            // 
            // pnlDimanche
            // 
            this.pnlDimanche.AutoSize = true;
            this.pnlDimanche.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDimanche.Location = new System.Drawing.Point(1, 40);
            this.pnlDimanche.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pnlDimanche.Name = "pnlDimanche";
            this.pnlDimanche.Size = new System.Drawing.Size(167, 605);
            this.pnlDimanche.TabIndex = 8;
            // 
            // tblDisponibilite
            // 
            this.tblDisponibilite.ColumnCount = 7;
            this.tblInstallation.SetColumnSpan(this.tblDisponibilite, 7);
            this.tblDisponibilite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblDisponibilite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblDisponibilite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblDisponibilite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblDisponibilite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblDisponibilite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblDisponibilite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tblDisponibilite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDisponibilite.Location = new System.Drawing.Point(3, 23);
            this.tblDisponibilite.Name = "tblDisponibilite";
            this.tblDisponibilite.RowCount = 1;
            this.tblDisponibilite.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDisponibilite.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tblDisponibilite.Size = new System.Drawing.Size(1182, 14);
            this.tblDisponibilite.TabIndex = 14;
            // 
            // qTabCueillette
            // 
            this.qTabCueillette.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qTabCueillette.AutoScroll = true;
            this.qTabCueillette.Image = null;
            this.qTabCueillette.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabCueillette.Location = new System.Drawing.Point(0, 23);
            this.qTabCueillette.Name = "qTabCueillette";
            this.qTabCueillette.ShowCloseButton = true;
            this.qTabCueillette.Size = new System.Drawing.Size(1259, 713);
            this.qTabCueillette.TabIndex = 3;
            this.qTabCueillette.Text = "Cueillette";
            this.qTabCueillette.ThemesEnabled = false;
            // 
            // qTabRendezVous
            // 
            this.qTabRendezVous.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qTabRendezVous.AutoScroll = true;
            this.qTabRendezVous.Image = null;
            this.qTabRendezVous.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabRendezVous.Location = new System.Drawing.Point(0, 23);
            this.qTabRendezVous.Name = "qTabRendezVous";
            this.qTabRendezVous.ShowCloseButton = true;
            this.qTabRendezVous.Size = new System.Drawing.Size(1259, 713);
            this.qTabRendezVous.TabIndex = 4;
            this.qTabRendezVous.Text = "Rendez-vous";
            this.qTabRendezVous.ThemesEnabled = false;
            // 
            // qTabLivraison
            // 
            this.qTabLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qTabLivraison.AutoScroll = true;
            this.qTabLivraison.Image = null;
            this.qTabLivraison.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabLivraison.Location = new System.Drawing.Point(0, 23);
            this.qTabLivraison.Name = "qTabLivraison";
            this.qTabLivraison.ShowCloseButton = true;
            this.qTabLivraison.Size = new System.Drawing.Size(1259, 713);
            this.qTabLivraison.TabIndex = 2;
            this.qTabLivraison.Text = "Livraison";
            this.qTabLivraison.ThemesEnabled = false;
            // 
            // frmHoraireHebdomadaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1261, 824);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qTabControl1);
            this.Controls.Add(this.qRibbonCaption1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmHoraireHebdomadaire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Horaire hebdomadaire";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHoraireHebdomadaire_FormClosing);
            this.Shown += new System.EventHandler(this.frmHoraireHebdomadaire_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).EndInit();
            this.qTabControl1.ResumeLayout(false);
            this.qTabInstallation.ResumeLayout(false);
            this.qTabInstallation.PerformLayout();
            this.tblInstallation.ResumeLayout(false);
            this.tblInstallation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qbtnQuitter;
        private RENSATIX.CustomCtrl.CustomTabCtrl qTabControl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabInstallation;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabLivraison;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabCueillette;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabRendezVous;
        private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
        private RENSATIX.Flickering.CustomTblLayoutPnl tblInstallation;
        private System.Windows.Forms.Label lblDimanche;
        private System.Windows.Forms.Label lblSamedi;
        private System.Windows.Forms.Label lblVendredi;
        private System.Windows.Forms.Label lblJeudi;
        private System.Windows.Forms.Label lblMercredi;
        private System.Windows.Forms.Label lblMardi;
        private System.Windows.Forms.Label lblLundi;
        private RENSATIX.Flickering.CustomPanel pnlVendredi;
        private RENSATIX.Flickering.CustomPanel pnlSamedi;
        private RENSATIX.Flickering.CustomPanel pnlJeudi;
        private RENSATIX.Flickering.CustomPanel pnlMercredi;
        private RENSATIX.Flickering.CustomPanel pnlMardi;
        private RENSATIX.Flickering.CustomPanel pnlLundi;
        private RENSATIX.Flickering.CustomPanel pnlDimanche;
        private System.Windows.Forms.Label lblSemaine;
        private RENSATIX.Flickering.CustomTblLayoutPnl tableLayoutPanel1;
        private System.Windows.Forms.Button btnSemaineSuivante;
        private System.Windows.Forms.Button btnSemainePrecedente;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private RENSATIX.Flickering.CustomTblLayoutPnl tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qbtnImprimer;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmFiltrer;
        private System.Windows.Forms.ToolTip toolTip1;
        private Qios.DevSuite.Components.QMenuItem qitmConfigurationImp;
        private Qios.DevSuite.Components.QToolItem qitmFloatingWindow;
        private RENSATIX.CustomCtrl.CustomTblLayoutPnl tblDisponibilite;
    }
}
