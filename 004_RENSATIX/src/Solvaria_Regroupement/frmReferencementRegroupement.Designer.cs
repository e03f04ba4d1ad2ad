namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmReferencementRegroupement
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReferencementRegroupement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.customTabCtrl7 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabFournisseur = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvFournisseurs = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.tabCategorie = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvCategories = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCategorieRegroupement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabUniteVente = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvUniteMesure = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColUMRegroupement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblEnregistre = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmExclureDesFournisseurs = new Qios.DevSuite.Components.QToolItem(this.components);
            this.ColFournisseurRegroupement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEntenteDePrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl7)).BeginInit();
            this.customTabCtrl7.SuspendLayout();
            this.tabFournisseur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseurs)).BeginInit();
            this.tabCategorie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).BeginInit();
            this.tabUniteVente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUniteMesure)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(864, 28);
            this.qRibbonCaption1.TabIndex = 35;
            this.qRibbonCaption1.Text = "Référencement";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(1, 26);
            this.qToolBar1.MinimumSize = new System.Drawing.Size(100, 25);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(173, 30);
            this.qToolBar1.TabIndex = 44;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmConfirmer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // customTabCtrl7
            // 
            this.customTabCtrl7.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl7.BeforeTouchSize = new System.Drawing.Size(849, 581);
            this.customTabCtrl7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl7.BorderWidth = 3;
            this.customTabCtrl7.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl7.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl7.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl7.Controls.Add(this.tabFournisseur);
            this.customTabCtrl7.Controls.Add(this.tabCategorie);
            this.customTabCtrl7.Controls.Add(this.tabUniteVente);
            this.customTabCtrl7.FocusOnTabClick = false;
            this.customTabCtrl7.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl7.Location = new System.Drawing.Point(8, 73);
            this.customTabCtrl7.Name = "customTabCtrl7";
            this.customTabCtrl7.Size = new System.Drawing.Size(849, 581);
            this.customTabCtrl7.TabIndex = 295;
            this.customTabCtrl7.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl7.TabStop = false;
            this.customTabCtrl7.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl7.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabFournisseur
            // 
            this.tabFournisseur.Controls.Add(this.dgvFournisseurs);
            this.tabFournisseur.Image = null;
            this.tabFournisseur.ImageSize = new System.Drawing.Size(16, 16);
            this.tabFournisseur.Location = new System.Drawing.Point(0, 23);
            this.tabFournisseur.Name = "tabFournisseur";
            this.tabFournisseur.ShowCloseButton = true;
            this.tabFournisseur.Size = new System.Drawing.Size(849, 558);
            this.tabFournisseur.TabIndex = 1;
            this.tabFournisseur.Text = "Fournisseur";
            this.tabFournisseur.ThemesEnabled = false;
            // 
            // dgvFournisseurs
            // 
            this.dgvFournisseurs.AllowUserToAddRows = false;
            this.dgvFournisseurs.AllowUserToDeleteRows = false;
            this.dgvFournisseurs.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFournisseurs.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFournisseurs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFournisseurs.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFournisseurs.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseurs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFournisseurs.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseurs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFournisseurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFournisseurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFournisseurRegroupement,
            this.ColFournisseur,
            this.ColEntenteDePrix});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseurs.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFournisseurs.EnableHeadersVisualStyles = false;
            this.dgvFournisseurs.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseurs.Location = new System.Drawing.Point(13, 17);
            this.dgvFournisseurs.MultiSelect = false;
            this.dgvFournisseurs.Name = "dgvFournisseurs";
            this.dgvFournisseurs.ReadOnly = true;
            this.dgvFournisseurs.RowHeadersVisible = false;
            this.dgvFournisseurs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFournisseurs.Size = new System.Drawing.Size(823, 524);
            this.dgvFournisseurs.TabIndex = 1;
            this.dgvFournisseurs.TabStop = false;
            this.dgvFournisseurs.VirtualMode = true;
            this.dgvFournisseurs.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFournisseurs_CellContentClick);
            this.dgvFournisseurs.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFournisseurs_CellFormatting);
            this.dgvFournisseurs.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFournisseurs_CellValueNeeded);
            // 
            // tabCategorie
            // 
            this.tabCategorie.Controls.Add(this.dgvCategories);
            this.tabCategorie.Image = null;
            this.tabCategorie.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCategorie.Location = new System.Drawing.Point(0, 23);
            this.tabCategorie.Name = "tabCategorie";
            this.tabCategorie.ShowCloseButton = true;
            this.tabCategorie.Size = new System.Drawing.Size(849, 558);
            this.tabCategorie.TabIndex = 2;
            this.tabCategorie.Text = "Catégorie";
            this.tabCategorie.ThemesEnabled = false;
            // 
            // dgvCategories
            // 
            this.dgvCategories.AllowUserToAddRows = false;
            this.dgvCategories.AllowUserToDeleteRows = false;
            this.dgvCategories.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCategories.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCategories.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCategories.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCategories.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvCategories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCategorieRegroupement,
            this.ColCategorie});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvCategories.EnableHeadersVisualStyles = false;
            this.dgvCategories.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.Location = new System.Drawing.Point(13, 17);
            this.dgvCategories.MultiSelect = false;
            this.dgvCategories.Name = "dgvCategories";
            this.dgvCategories.ReadOnly = true;
            this.dgvCategories.RowHeadersVisible = false;
            this.dgvCategories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategories.Size = new System.Drawing.Size(823, 524);
            this.dgvCategories.TabIndex = 2;
            this.dgvCategories.TabStop = false;
            this.dgvCategories.VirtualMode = true;
            this.dgvCategories.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategories_CellContentClick);
            this.dgvCategories.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCategories_CellFormatting);
            this.dgvCategories.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCategories_CellValueNeeded);
            // 
            // ColCategorieRegroupement
            // 
            this.ColCategorieRegroupement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCategorieRegroupement.FillWeight = 50F;
            this.ColCategorieRegroupement.HeaderText = "Catégorie du regroupement";
            this.ColCategorieRegroupement.Name = "ColCategorieRegroupement";
            this.ColCategorieRegroupement.ReadOnly = true;
            // 
            // ColCategorie
            // 
            this.ColCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCategorie.FillWeight = 50F;
            this.ColCategorie.HeaderText = "Votre catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            // 
            // tabUniteVente
            // 
            this.tabUniteVente.Controls.Add(this.dgvUniteMesure);
            this.tabUniteVente.Image = null;
            this.tabUniteVente.ImageSize = new System.Drawing.Size(16, 16);
            this.tabUniteVente.Location = new System.Drawing.Point(0, 23);
            this.tabUniteVente.Name = "tabUniteVente";
            this.tabUniteVente.ShowCloseButton = true;
            this.tabUniteVente.Size = new System.Drawing.Size(849, 558);
            this.tabUniteVente.TabIndex = 3;
            this.tabUniteVente.Text = "Unité de mesure";
            this.tabUniteVente.ThemesEnabled = false;
            // 
            // dgvUniteMesure
            // 
            this.dgvUniteMesure.AllowUserToAddRows = false;
            this.dgvUniteMesure.AllowUserToDeleteRows = false;
            this.dgvUniteMesure.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvUniteMesure.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvUniteMesure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvUniteMesure.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvUniteMesure.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvUniteMesure.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvUniteMesure.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUniteMesure.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvUniteMesure.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUniteMesure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColUMRegroupement,
            this.ColUM});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUniteMesure.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvUniteMesure.EnableHeadersVisualStyles = false;
            this.dgvUniteMesure.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvUniteMesure.Location = new System.Drawing.Point(13, 17);
            this.dgvUniteMesure.MultiSelect = false;
            this.dgvUniteMesure.Name = "dgvUniteMesure";
            this.dgvUniteMesure.ReadOnly = true;
            this.dgvUniteMesure.RowHeadersVisible = false;
            this.dgvUniteMesure.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvUniteMesure.Size = new System.Drawing.Size(823, 524);
            this.dgvUniteMesure.TabIndex = 3;
            this.dgvUniteMesure.TabStop = false;
            this.dgvUniteMesure.VirtualMode = true;
            this.dgvUniteMesure.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUniteMesure_CellContentClick);
            this.dgvUniteMesure.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvUniteMesure_CellFormatting);
            this.dgvUniteMesure.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvUniteMesure_CellValueNeeded);
            // 
            // ColUMRegroupement
            // 
            this.ColUMRegroupement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColUMRegroupement.FillWeight = 50F;
            this.ColUMRegroupement.HeaderText = "Unité de mesure du regroupement";
            this.ColUMRegroupement.Name = "ColUMRegroupement";
            this.ColUMRegroupement.ReadOnly = true;
            // 
            // ColUM
            // 
            this.ColUM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColUM.FillWeight = 50F;
            this.ColUM.HeaderText = "Votre unité de mesure";
            this.ColUM.Name = "ColUM";
            this.ColUM.ReadOnly = true;
            // 
            // lblEnregistre
            // 
            this.lblEnregistre.AutoSize = true;
            this.lblEnregistre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistre.ForeColor = System.Drawing.Color.LightCoral;
            this.lblEnregistre.Location = new System.Drawing.Point(767, 55);
            this.lblEnregistre.Name = "lblEnregistre";
            this.lblEnregistre.Size = new System.Drawing.Size(77, 15);
            this.lblEnregistre.TabIndex = 296;
            this.lblEnregistre.Text = "Enregistré!";
            this.lblEnregistre.Visible = false;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanFloat = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(200, 26);
            this.qToolBar2.MinimumSize = new System.Drawing.Size(100, 25);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(285, 30);
            this.qToolBar2.TabIndex = 297;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "qToolBar2";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmExclureDesFournisseurs});
            // 
            // qitmExclureDesFournisseurs
            // 
            this.qitmExclureDesFournisseurs.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExclureDesFournisseurs.Icon")));
            this.qitmExclureDesFournisseurs.Title = "Exclure des fournisseurs de la synchronisation";
            this.qitmExclureDesFournisseurs.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmExclureDesFournisseurs_MenuItemActivated);
            // 
            // ColFournisseurRegroupement
            // 
            this.ColFournisseurRegroupement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurRegroupement.FillWeight = 33F;
            this.ColFournisseurRegroupement.HeaderText = "Fournisseur du regroupement";
            this.ColFournisseurRegroupement.Name = "ColFournisseurRegroupement";
            this.ColFournisseurRegroupement.ReadOnly = true;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseur.FillWeight = 33F;
            this.ColFournisseur.HeaderText = "Votre fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            // 
            // ColEntenteDePrix
            // 
            this.ColEntenteDePrix.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColEntenteDePrix.FillWeight = 33F;
            this.ColEntenteDePrix.HeaderText = "Entente de prix";
            this.ColEntenteDePrix.Name = "ColEntenteDePrix";
            this.ColEntenteDePrix.ReadOnly = true;
            // 
            // frmReferencementRegroupement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 666);
            this.Controls.Add(this.lblEnregistre);
            this.Controls.Add(this.customTabCtrl7);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmReferencementRegroupement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Référencement";
            this.Shown += new System.EventHandler(this.frmReferencementRegroupement_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl7)).EndInit();
            this.customTabCtrl7.ResumeLayout(false);
            this.tabFournisseur.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseurs)).EndInit();
            this.tabCategorie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).EndInit();
            this.tabUniteVente.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUniteMesure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl7;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabFournisseur;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabCategorie;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabUniteVente;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFournisseurs;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCategories;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorieRegroupement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorie;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvUniteMesure;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUMRegroupement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUM;
        private System.Windows.Forms.Label lblEnregistre;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmExclureDesFournisseurs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseurRegroupement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEntenteDePrix;
    }
}
