namespace RENSATIX
{
    partial class frmControleRensatixFacturationAnnuelle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControleRensatixFacturationAnnuelle));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmGenererApercu = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabSummary = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvRegroupement = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColRegroupement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalRegroupement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvProprietaireNonCloud = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColProprietaireNonCloud = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalProprietaireNonCloud = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvVentesEnLigne = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColShopify = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalShopify = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCloudRensatix = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCloudRensatix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalCloudRensatix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvModule = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalModule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabDetail = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmEnvoyerFacture = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmGenererFacture = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvDetails = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.lblApercu = new System.Windows.Forms.Label();
            this.ColIdFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFactureRensatix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRegroupement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProprietaireNonCloud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVentesEnLigne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCloudRensatix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModule)).BeginInit();
            this.tabDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 43;
            this.qRibbonCaption1.Text = "Facturation annuelle";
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
            this.qToolBar1.Size = new System.Drawing.Size(192, 30);
            this.qToolBar1.TabIndex = 313;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmGenererApercu});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmGenererApercu
            // 
            this.qitmGenererApercu.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGenererApercu.Icon")));
            this.qitmGenererApercu.Title = "Générer aperçu";
            this.qitmGenererApercu.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGenererApercu_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // proBar
            // 
            this.proBar.Location = new System.Drawing.Point(327, 34);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(380, 18);
            this.proBar.TabIndex = 318;
            this.proBar.Visible = false;
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(1070, 610);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.Controls.Add(this.tabSummary);
            this.customTabCtrl1.Controls.Add(this.tabDetail);
            this.customTabCtrl1.Enabled = false;
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(12, 72);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(1070, 610);
            this.customTabCtrl1.TabIndex = 317;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.lblTotal);
            this.tabSummary.Controls.Add(this.label1);
            this.tabSummary.Controls.Add(this.dgvRegroupement);
            this.tabSummary.Controls.Add(this.dgvProprietaireNonCloud);
            this.tabSummary.Controls.Add(this.dgvVentesEnLigne);
            this.tabSummary.Controls.Add(this.dgvCloudRensatix);
            this.tabSummary.Controls.Add(this.dgvModule);
            this.tabSummary.Image = null;
            this.tabSummary.ImageSize = new System.Drawing.Size(16, 16);
            this.tabSummary.Location = new System.Drawing.Point(0, 23);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.ShowCloseButton = true;
            this.tabSummary.Size = new System.Drawing.Size(1070, 587);
            this.tabSummary.TabIndex = 1;
            this.tabSummary.Text = "Résumé";
            this.tabSummary.ThemesEnabled = false;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(495, 11);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(120, 16);
            this.lblTotal.TabIndex = 6;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(445, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Total";
            // 
            // dgvRegroupement
            // 
            this.dgvRegroupement.AllowUserToAddRows = false;
            this.dgvRegroupement.AllowUserToDeleteRows = false;
            this.dgvRegroupement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvRegroupement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRegroupement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRegroupement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRegroupement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRegroupement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRegroupement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRegroupement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRegroupement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRegroupement,
            this.ColTotalRegroupement});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRegroupement.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRegroupement.EnableHeadersVisualStyles = false;
            this.dgvRegroupement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRegroupement.Location = new System.Drawing.Point(325, 419);
            this.dgvRegroupement.MultiSelect = false;
            this.dgvRegroupement.Name = "dgvRegroupement";
            this.dgvRegroupement.ReadOnly = true;
            this.dgvRegroupement.RowHeadersVisible = false;
            this.dgvRegroupement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRegroupement.Size = new System.Drawing.Size(290, 137);
            this.dgvRegroupement.TabIndex = 4;
            this.dgvRegroupement.TabStop = false;
            // 
            // ColRegroupement
            // 
            this.ColRegroupement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRegroupement.HeaderText = "Regroupement";
            this.ColRegroupement.Name = "ColRegroupement";
            this.ColRegroupement.ReadOnly = true;
            // 
            // ColTotalRegroupement
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalRegroupement.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColTotalRegroupement.HeaderText = "Total";
            this.ColTotalRegroupement.Name = "ColTotalRegroupement";
            this.ColTotalRegroupement.ReadOnly = true;
            // 
            // dgvProprietaireNonCloud
            // 
            this.dgvProprietaireNonCloud.AllowUserToAddRows = false;
            this.dgvProprietaireNonCloud.AllowUserToDeleteRows = false;
            this.dgvProprietaireNonCloud.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProprietaireNonCloud.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvProprietaireNonCloud.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProprietaireNonCloud.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProprietaireNonCloud.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProprietaireNonCloud.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProprietaireNonCloud.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvProprietaireNonCloud.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProprietaireNonCloud.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProprietaireNonCloud,
            this.ColTotalProprietaireNonCloud});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProprietaireNonCloud.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvProprietaireNonCloud.EnableHeadersVisualStyles = false;
            this.dgvProprietaireNonCloud.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProprietaireNonCloud.Location = new System.Drawing.Point(17, 39);
            this.dgvProprietaireNonCloud.MultiSelect = false;
            this.dgvProprietaireNonCloud.Name = "dgvProprietaireNonCloud";
            this.dgvProprietaireNonCloud.ReadOnly = true;
            this.dgvProprietaireNonCloud.RowHeadersVisible = false;
            this.dgvProprietaireNonCloud.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProprietaireNonCloud.Size = new System.Drawing.Size(290, 137);
            this.dgvProprietaireNonCloud.TabIndex = 0;
            this.dgvProprietaireNonCloud.TabStop = false;
            // 
            // ColProprietaireNonCloud
            // 
            this.ColProprietaireNonCloud.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProprietaireNonCloud.HeaderText = "Propriétaire non cloud";
            this.ColProprietaireNonCloud.Name = "ColProprietaireNonCloud";
            this.ColProprietaireNonCloud.ReadOnly = true;
            // 
            // ColTotalProprietaireNonCloud
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalProprietaireNonCloud.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColTotalProprietaireNonCloud.HeaderText = "Total";
            this.ColTotalProprietaireNonCloud.Name = "ColTotalProprietaireNonCloud";
            this.ColTotalProprietaireNonCloud.ReadOnly = true;
            // 
            // dgvVentesEnLigne
            // 
            this.dgvVentesEnLigne.AllowUserToAddRows = false;
            this.dgvVentesEnLigne.AllowUserToDeleteRows = false;
            this.dgvVentesEnLigne.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvVentesEnLigne.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvVentesEnLigne.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvVentesEnLigne.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvVentesEnLigne.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvVentesEnLigne.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVentesEnLigne.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvVentesEnLigne.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVentesEnLigne.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColShopify,
            this.ColTotalShopify});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVentesEnLigne.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvVentesEnLigne.EnableHeadersVisualStyles = false;
            this.dgvVentesEnLigne.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvVentesEnLigne.Location = new System.Drawing.Point(17, 419);
            this.dgvVentesEnLigne.MultiSelect = false;
            this.dgvVentesEnLigne.Name = "dgvVentesEnLigne";
            this.dgvVentesEnLigne.ReadOnly = true;
            this.dgvVentesEnLigne.RowHeadersVisible = false;
            this.dgvVentesEnLigne.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVentesEnLigne.Size = new System.Drawing.Size(290, 137);
            this.dgvVentesEnLigne.TabIndex = 3;
            this.dgvVentesEnLigne.TabStop = false;
            // 
            // ColShopify
            // 
            this.ColShopify.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColShopify.HeaderText = "Ventes en ligne";
            this.ColShopify.Name = "ColShopify";
            this.ColShopify.ReadOnly = true;
            // 
            // ColTotalShopify
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalShopify.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColTotalShopify.HeaderText = "Total";
            this.ColTotalShopify.Name = "ColTotalShopify";
            this.ColTotalShopify.ReadOnly = true;
            // 
            // dgvCloudRensatix
            // 
            this.dgvCloudRensatix.AllowUserToAddRows = false;
            this.dgvCloudRensatix.AllowUserToDeleteRows = false;
            this.dgvCloudRensatix.AllowUserToResizeRows = false;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCloudRensatix.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvCloudRensatix.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCloudRensatix.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCloudRensatix.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCloudRensatix.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCloudRensatix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvCloudRensatix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCloudRensatix.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCloudRensatix,
            this.ColTotalCloudRensatix});
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCloudRensatix.DefaultCellStyle = dataGridViewCellStyle15;
            this.dgvCloudRensatix.EnableHeadersVisualStyles = false;
            this.dgvCloudRensatix.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCloudRensatix.Location = new System.Drawing.Point(325, 39);
            this.dgvCloudRensatix.MultiSelect = false;
            this.dgvCloudRensatix.Name = "dgvCloudRensatix";
            this.dgvCloudRensatix.ReadOnly = true;
            this.dgvCloudRensatix.RowHeadersVisible = false;
            this.dgvCloudRensatix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCloudRensatix.Size = new System.Drawing.Size(290, 137);
            this.dgvCloudRensatix.TabIndex = 1;
            this.dgvCloudRensatix.TabStop = false;
            // 
            // ColCloudRensatix
            // 
            this.ColCloudRensatix.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCloudRensatix.HeaderText = "Cloud Rensatix";
            this.ColCloudRensatix.Name = "ColCloudRensatix";
            this.ColCloudRensatix.ReadOnly = true;
            // 
            // ColTotalCloudRensatix
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalCloudRensatix.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColTotalCloudRensatix.HeaderText = "Total";
            this.ColTotalCloudRensatix.Name = "ColTotalCloudRensatix";
            this.ColTotalCloudRensatix.ReadOnly = true;
            // 
            // dgvModule
            // 
            this.dgvModule.AllowUserToAddRows = false;
            this.dgvModule.AllowUserToDeleteRows = false;
            this.dgvModule.AllowUserToResizeRows = false;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModule.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle17;
            this.dgvModule.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModule.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModule.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModule.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModule.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvModule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModule.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModule,
            this.ColTotalModule});
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModule.DefaultCellStyle = dataGridViewCellStyle19;
            this.dgvModule.EnableHeadersVisualStyles = false;
            this.dgvModule.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModule.Location = new System.Drawing.Point(17, 202);
            this.dgvModule.MultiSelect = false;
            this.dgvModule.Name = "dgvModule";
            this.dgvModule.ReadOnly = true;
            this.dgvModule.RowHeadersVisible = false;
            this.dgvModule.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModule.Size = new System.Drawing.Size(598, 190);
            this.dgvModule.TabIndex = 2;
            this.dgvModule.TabStop = false;
            // 
            // ColModule
            // 
            this.ColModule.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColModule.HeaderText = "Modules & Autres";
            this.ColModule.Name = "ColModule";
            this.ColModule.ReadOnly = true;
            // 
            // ColTotalModule
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalModule.DefaultCellStyle = dataGridViewCellStyle20;
            this.ColTotalModule.HeaderText = "Total";
            this.ColTotalModule.Name = "ColTotalModule";
            this.ColTotalModule.ReadOnly = true;
            // 
            // tabDetail
            // 
            this.tabDetail.Controls.Add(this.qToolBar2);
            this.tabDetail.Controls.Add(this.dgvDetails);
            this.tabDetail.Controls.Add(this.lblApercu);
            this.tabDetail.Image = null;
            this.tabDetail.ImageSize = new System.Drawing.Size(16, 16);
            this.tabDetail.Location = new System.Drawing.Point(0, 23);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.ShowCloseButton = true;
            this.tabDetail.Size = new System.Drawing.Size(1070, 587);
            this.tabDetail.TabIndex = 2;
            this.tabDetail.Text = "Détail";
            this.tabDetail.ThemesEnabled = false;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(821, 3);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(246, 30);
            this.qToolBar2.TabIndex = 316;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnvoyerFacture,
            this.qitmGenererFacture});
            // 
            // qitmEnvoyerFacture
            // 
            this.qitmEnvoyerFacture.Enabled = false;
            this.qitmEnvoyerFacture.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnvoyerFacture.Icon")));
            this.qitmEnvoyerFacture.Title = "Envoyer facture";
            this.qitmEnvoyerFacture.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnvoyerFacture_MenuItemActivated);
            // 
            // qitmGenererFacture
            // 
            this.qitmGenererFacture.Enabled = false;
            this.qitmGenererFacture.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGenererFacture.Icon")));
            this.qitmGenererFacture.Title = "Générer facture";
            this.qitmGenererFacture.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGenererFacture_MenuItemActivated);
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AllowUserToResizeRows = false;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDetails.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dgvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdFacture,
            this.ColDetail,
            this.ColDate,
            this.ColFactureRensatix,
            this.ColQuantite,
            this.ColX,
            this.ColPrix,
            this.ColTotal,
            this.ColSelectionner});
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetails.DefaultCellStyle = dataGridViewCellStyle23;
            this.dgvDetails.EnableHeadersVisualStyles = false;
            this.dgvDetails.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetails.Location = new System.Drawing.Point(12, 35);
            this.dgvDetails.MultiSelect = false;
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetails.Size = new System.Drawing.Size(1055, 165);
            this.dgvDetails.TabIndex = 0;
            this.dgvDetails.TabStop = false;
            this.dgvDetails.VirtualMode = true;
            this.dgvDetails.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetails_CellClick);
            this.dgvDetails.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetails_CellContentClick);
            this.dgvDetails.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDetails_CellFormatting);
            this.dgvDetails.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvDetails_CellPainting);
            this.dgvDetails.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetails_CellValueNeeded);
            this.dgvDetails.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetails_CellValuePushed);
            this.dgvDetails.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetails_ColumnHeaderMouseDoubleClick);
            this.dgvDetails.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDetails_DataError);
            // 
            // lblApercu
            // 
            this.lblApercu.AutoSize = true;
            this.lblApercu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApercu.Location = new System.Drawing.Point(9, 13);
            this.lblApercu.Name = "lblApercu";
            this.lblApercu.Size = new System.Drawing.Size(213, 16);
            this.lblApercu.TabIndex = 315;
            this.lblApercu.Text = "Aperçu de la facturation client";
            this.lblApercu.Visible = false;
            // 
            // ColIdFacture
            // 
            this.ColIdFacture.HeaderText = "";
            this.ColIdFacture.Name = "ColIdFacture";
            this.ColIdFacture.ReadOnly = true;
            this.ColIdFacture.Width = 50;
            // 
            // ColDetail
            // 
            this.ColDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDetail.DefaultCellStyle = dataGridViewCellStyle24;
            this.ColDetail.HeaderText = "";
            this.ColDetail.Name = "ColDetail";
            this.ColDetail.ReadOnly = true;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 80;
            // 
            // ColFactureRensatix
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColFactureRensatix.DefaultCellStyle = dataGridViewCellStyle25;
            this.ColFactureRensatix.HeaderText = "Facture Rensatix";
            this.ColFactureRensatix.Name = "ColFactureRensatix";
            this.ColFactureRensatix.ReadOnly = true;
            this.ColFactureRensatix.Width = 110;
            // 
            // ColQuantite
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.ColQuantite.DefaultCellStyle = dataGridViewCellStyle26;
            this.ColQuantite.HeaderText = "";
            this.ColQuantite.Name = "ColQuantite";
            this.ColQuantite.ReadOnly = true;
            // 
            // ColX
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColX.DefaultCellStyle = dataGridViewCellStyle27;
            this.ColX.HeaderText = "";
            this.ColX.Name = "ColX";
            this.ColX.ReadOnly = true;
            this.ColX.Width = 30;
            // 
            // ColPrix
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Padding = new System.Windows.Forms.Padding(0, 0, 25, 0);
            this.ColPrix.DefaultCellStyle = dataGridViewCellStyle28;
            this.ColPrix.HeaderText = "";
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.ReadOnly = true;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle29;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmControleRensatixFacturationAnnuelle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 694);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmControleRensatixFacturationAnnuelle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Facturation annuelle";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRegroupement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProprietaireNonCloud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVentesEnLigne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCloudRensatix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModule)).EndInit();
            this.tabDetail.ResumeLayout(false);
            this.tabDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmGenererApercu;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvDetails;
        private System.Windows.Forms.Label lblApercu;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvRegroupement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRegroupement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalRegroupement;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvVentesEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColShopify;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalShopify;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvModule;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCloudRensatix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCloudRensatix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalCloudRensatix;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProprietaireNonCloud;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProprietaireNonCloud;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalProprietaireNonCloud;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabSummary;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModule;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalModule;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmGenererFacture;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private Qios.DevSuite.Components.QToolItem qitmEnvoyerFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFactureRensatix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQuantite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
    }
}
