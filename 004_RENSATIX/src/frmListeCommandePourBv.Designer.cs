namespace RENSATIX
{
    partial class frmListeCommandePourBv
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListeCommandePourBv));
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmerCommande = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qTabControl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.qTabCommandes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvCommandes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNoCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColConfirme = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColLigneComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteRecue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateReception = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatutComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResponsable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qTabACommander = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvACommander = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateNotif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerAComm = new System.Windows.Forms.DataGridViewImageColumn();
            this.qTabAReserveChezFourn = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvAResChezFourn = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateNotifFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigneFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteACommFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateReqFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerFourn = new System.Windows.Forms.DataGridViewImageColumn();
            this.qTabReserveChezFourn = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvResChezFourn = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCommResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateReserveFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColConfirmeResFourn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColLigneResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteCommResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResponsableResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccResFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionerResFourn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSupprimerResFourn = new System.Windows.Forms.DataGridViewImageColumn();
            this.lblEnregistre = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).BeginInit();
            this.qTabControl1.SuspendLayout();
            this.qTabCommandes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandes)).BeginInit();
            this.qTabACommander.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvACommander)).BeginInit();
            this.qTabAReserveChezFourn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAResChezFourn)).BeginInit();
            this.qTabReserveChezFourn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResChezFourn)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 5;
            this.qRibbonCaption1.Text = "Liste des commandes";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(329, 30);
            this.qToolBar2.TabIndex = 11;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 1;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmConfirmerCommande});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = Strings.en_CA.ProduitsAComm.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmConfirmerCommande
            // 
            this.qitmConfirmerCommande.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmerCommande.Icon")));
            this.qitmConfirmerCommande.Title = "Confirmer les commandes sélectionnées";
            this.qitmConfirmerCommande.Visible = false;
            this.qitmConfirmerCommande.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmerCommande_MenuItemActivated);
            // 
            // qTabControl1
            // 
            this.qTabControl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.qTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qTabControl1.BeforeTouchSize = new System.Drawing.Size(1195, 631);
            this.qTabControl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.qTabControl1.BorderWidth = 3;
            this.qTabControl1.Controls.Add(this.qTabCommandes);
            this.qTabControl1.Controls.Add(this.qTabACommander);
            this.qTabControl1.Controls.Add(this.qTabAReserveChezFourn);
            this.qTabControl1.Controls.Add(this.qTabReserveChezFourn);
            this.qTabControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.qTabControl1.FocusOnTabClick = false;
            this.qTabControl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.qTabControl1.Location = new System.Drawing.Point(-1, 64);
            this.qTabControl1.Name = "qTabControl1";
            this.qTabControl1.Size = new System.Drawing.Size(1195, 631);
            this.qTabControl1.TabIndex = 13;
            this.qTabControl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.qTabControl1.TabStop = false;
            this.qTabControl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.qTabControl1.Text = "qTabControl1";
            this.qTabControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.qTabControl1.SelectedIndexChanged += new System.EventHandler(this.qTabControl1_SelectedIndexChanged);
            // 
            // qTabCommandes
            // 
            this.qTabCommandes.Controls.Add(this.dgvCommandes);
            this.qTabCommandes.Image = null;
            this.qTabCommandes.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabCommandes.Location = new System.Drawing.Point(0, 23);
            this.qTabCommandes.Name = "qTabCommandes";
            this.qTabCommandes.ShowCloseButton = true;
            this.qTabCommandes.Size = new System.Drawing.Size(1195, 608);
            this.qTabCommandes.TabIndex = 1;
            this.qTabCommandes.Text = "Commandes";
            this.qTabCommandes.ThemesEnabled = false;
            // 
            // dgvCommandes
            // 
            this.dgvCommandes.AllowUserToAddRows = false;
            this.dgvCommandes.AllowUserToDeleteRows = false;
            this.dgvCommandes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCommandes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCommandes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCommandes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCommandes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCommandes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCommandes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCommandes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCommandes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommandes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNoCommande,
            this.ColFournisseurComm,
            this.ColDateCommande,
            this.ColConfirme,
            this.ColLigneComm,
            this.ColProduitComm,
            this.ColDescriptionComm,
            this.ColQteComm,
            this.ColQteRecue,
            this.ColDateReception,
            this.ColStatutComm,
            this.ColResponsable,
            this.ColSuccursale});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCommandes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCommandes.EnableHeadersVisualStyles = false;
            this.dgvCommandes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCommandes.Location = new System.Drawing.Point(3, 3);
            this.dgvCommandes.MultiSelect = false;
            this.dgvCommandes.Name = "dgvCommandes";
            this.dgvCommandes.ReadOnly = true;
            this.dgvCommandes.RowHeadersVisible = false;
            this.dgvCommandes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCommandes.Size = new System.Drawing.Size(1189, 595);
            this.dgvCommandes.TabIndex = 0;
            this.dgvCommandes.TabStop = false;
            this.dgvCommandes.VirtualMode = true;
            this.dgvCommandes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCommandes_CellValueNeeded);
            this.dgvCommandes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCommandes_DataError);
            // 
            // ColNoCommande
            // 
            this.ColNoCommande.HeaderText = "Commande";
            this.ColNoCommande.Name = "ColNoCommande";
            this.ColNoCommande.ReadOnly = true;
            this.ColNoCommande.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNoCommande.Width = 80;
            // 
            // ColFournisseurComm
            // 
            this.ColFournisseurComm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurComm.FillWeight = 0.25F;
            this.ColFournisseurComm.HeaderText = "Fournisseur";
            this.ColFournisseurComm.Name = "ColFournisseurComm";
            this.ColFournisseurComm.ReadOnly = true;
            this.ColFournisseurComm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDateCommande
            // 
            this.ColDateCommande.HeaderText = "Date commande";
            this.ColDateCommande.Name = "ColDateCommande";
            this.ColDateCommande.ReadOnly = true;
            this.ColDateCommande.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDateCommande.Width = 80;
            // 
            // ColConfirme
            // 
            this.ColConfirme.HeaderText = "Confirmé";
            this.ColConfirme.Name = "ColConfirme";
            this.ColConfirme.ReadOnly = true;
            this.ColConfirme.Width = 50;
            // 
            // ColLigneComm
            // 
            this.ColLigneComm.HeaderText = "Ligne";
            this.ColLigneComm.Name = "ColLigneComm";
            this.ColLigneComm.ReadOnly = true;
            this.ColLigneComm.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColLigneComm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLigneComm.Width = 40;
            // 
            // ColProduitComm
            // 
            this.ColProduitComm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduitComm.FillWeight = 0.25F;
            this.ColProduitComm.HeaderText = "Produit";
            this.ColProduitComm.Name = "ColProduitComm";
            this.ColProduitComm.ReadOnly = true;
            this.ColProduitComm.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColProduitComm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDescriptionComm
            // 
            this.ColDescriptionComm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionComm.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescriptionComm.FillWeight = 0.5F;
            this.ColDescriptionComm.HeaderText = "Description";
            this.ColDescriptionComm.Name = "ColDescriptionComm";
            this.ColDescriptionComm.ReadOnly = true;
            this.ColDescriptionComm.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionComm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteComm
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteComm.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteComm.HeaderText = "Qté commandée";
            this.ColQteComm.Name = "ColQteComm";
            this.ColQteComm.ReadOnly = true;
            this.ColQteComm.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColQteComm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQteComm.Width = 80;
            // 
            // ColQteRecue
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteRecue.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteRecue.HeaderText = "Qté reçue";
            this.ColQteRecue.Name = "ColQteRecue";
            this.ColQteRecue.ReadOnly = true;
            this.ColQteRecue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColQteRecue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQteRecue.Width = 80;
            // 
            // ColDateReception
            // 
            this.ColDateReception.HeaderText = "Réception prévue";
            this.ColDateReception.Name = "ColDateReception";
            this.ColDateReception.ReadOnly = true;
            this.ColDateReception.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateReception.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColStatutComm
            // 
            this.ColStatutComm.HeaderText = "Statut";
            this.ColStatutComm.Name = "ColStatutComm";
            this.ColStatutComm.ReadOnly = true;
            this.ColStatutComm.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStatutComm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColResponsable
            // 
            this.ColResponsable.HeaderText = "Responsable";
            this.ColResponsable.Name = "ColResponsable";
            this.ColResponsable.ReadOnly = true;
            this.ColResponsable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.HeaderText = "Succursale";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            this.ColSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // qTabACommander
            // 
            this.qTabACommander.Controls.Add(this.dgvACommander);
            this.qTabACommander.Image = null;
            this.qTabACommander.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabACommander.Location = new System.Drawing.Point(0, 23);
            this.qTabACommander.Name = "qTabACommander";
            this.qTabACommander.ShowCloseButton = true;
            this.qTabACommander.Size = new System.Drawing.Size(1195, 608);
            this.qTabACommander.TabIndex = 2;
            this.qTabACommander.Text = "À commander";
            this.qTabACommander.ThemesEnabled = false;
            // 
            // dgvACommander
            // 
            this.dgvACommander.AllowUserToAddRows = false;
            this.dgvACommander.AllowUserToDeleteRows = false;
            this.dgvACommander.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvACommander.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvACommander.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvACommander.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvACommander.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvACommander.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvACommander.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvACommander.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvACommander.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvACommander.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateNotif,
            this.ColCommentaire,
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColQte,
            this.ColDateRequise,
            this.ColFournisseur,
            this.ColSupprimerAComm});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvACommander.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvACommander.EnableHeadersVisualStyles = false;
            this.dgvACommander.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvACommander.Location = new System.Drawing.Point(3, 3);
            this.dgvACommander.MultiSelect = false;
            this.dgvACommander.Name = "dgvACommander";
            this.dgvACommander.RowHeadersVisible = false;
            this.dgvACommander.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvACommander.Size = new System.Drawing.Size(1189, 595);
            this.dgvACommander.TabIndex = 13;
            this.dgvACommander.TabStop = false;
            this.dgvACommander.VirtualMode = true;
            this.dgvACommander.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvACommander_CellClick);
            this.dgvACommander.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDemande_CellValueNeeded);
            this.dgvACommander.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvACommander_CellValuePushed);
            // 
            // ColDateNotif
            // 
            this.ColDateNotif.HeaderText = "Date de notification";
            this.ColDateNotif.Name = "ColDateNotif";
            this.ColDateNotif.ReadOnly = true;
            this.ColDateNotif.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColCommentaire.FillWeight = 0.5F;
            this.ColCommentaire.HeaderText = "Commentaire / Instruction spéciale";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLigne.Width = 50;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduit.Width = 170;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColDescription.FillWeight = 0.5F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQte
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQte.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColQte.HeaderText = "Qté à commander";
            this.ColQte.Name = "ColQte";
            this.ColQte.ReadOnly = true;
            this.ColQte.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQte.Width = 90;
            // 
            // ColDateRequise
            // 
            this.ColDateRequise.HeaderText = "Date requise";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            this.ColDateRequise.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.HeaderText = "Fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            this.ColFournisseur.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColFournisseur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFournisseur.Width = 140;
            // 
            // ColSupprimerAComm
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.NullValue = null;
            this.ColSupprimerAComm.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColSupprimerAComm.HeaderText = "";
            this.ColSupprimerAComm.Name = "ColSupprimerAComm";
            this.ColSupprimerAComm.ReadOnly = true;
            this.ColSupprimerAComm.Width = 30;
            // 
            // qTabAReserveChezFourn
            // 
            this.qTabAReserveChezFourn.Controls.Add(this.dgvAResChezFourn);
            this.qTabAReserveChezFourn.Image = null;
            this.qTabAReserveChezFourn.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabAReserveChezFourn.Location = new System.Drawing.Point(0, 23);
            this.qTabAReserveChezFourn.Name = "qTabAReserveChezFourn";
            this.qTabAReserveChezFourn.ShowCloseButton = true;
            this.qTabAReserveChezFourn.Size = new System.Drawing.Size(1195, 608);
            this.qTabAReserveChezFourn.TabIndex = 3;
            this.qTabAReserveChezFourn.Text = "À réserver chez le fournisseur";
            this.qTabAReserveChezFourn.ThemesEnabled = false;
            // 
            // dgvAResChezFourn
            // 
            this.dgvAResChezFourn.AllowUserToAddRows = false;
            this.dgvAResChezFourn.AllowUserToDeleteRows = false;
            this.dgvAResChezFourn.AllowUserToResizeRows = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvAResChezFourn.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvAResChezFourn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAResChezFourn.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAResChezFourn.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAResChezFourn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAResChezFourn.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAResChezFourn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvAResChezFourn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAResChezFourn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateNotifFourn,
            this.ColCommentFourn,
            this.ColLigneFourn,
            this.ColProduitFourn,
            this.ColDescriptionFourn,
            this.ColQteACommFourn,
            this.ColDateReqFourn,
            this.ColFournisseurFourn,
            this.ColSupprimerFourn});
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAResChezFourn.DefaultCellStyle = dataGridViewCellStyle16;
            this.dgvAResChezFourn.EnableHeadersVisualStyles = false;
            this.dgvAResChezFourn.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAResChezFourn.Location = new System.Drawing.Point(3, 3);
            this.dgvAResChezFourn.MultiSelect = false;
            this.dgvAResChezFourn.Name = "dgvAResChezFourn";
            this.dgvAResChezFourn.RowHeadersVisible = false;
            this.dgvAResChezFourn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAResChezFourn.Size = new System.Drawing.Size(1189, 595);
            this.dgvAResChezFourn.TabIndex = 14;
            this.dgvAResChezFourn.TabStop = false;
            this.dgvAResChezFourn.VirtualMode = true;
            this.dgvAResChezFourn.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAResChezFourn_CellClick);
            this.dgvAResChezFourn.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvAResChezFourn_CellValueNeeded);
            this.dgvAResChezFourn.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvAResChezFourn_CellValuePushed);
            // 
            // ColDateNotifFourn
            // 
            this.ColDateNotifFourn.HeaderText = "Date de notification";
            this.ColDateNotifFourn.Name = "ColDateNotifFourn";
            this.ColDateNotifFourn.ReadOnly = true;
            this.ColDateNotifFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCommentFourn
            // 
            this.ColCommentFourn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentFourn.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColCommentFourn.FillWeight = 0.5F;
            this.ColCommentFourn.HeaderText = "Commentaire / Instruction spéciale";
            this.ColCommentFourn.Name = "ColCommentFourn";
            this.ColCommentFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColLigneFourn
            // 
            this.ColLigneFourn.HeaderText = "Ligne";
            this.ColLigneFourn.Name = "ColLigneFourn";
            this.ColLigneFourn.ReadOnly = true;
            this.ColLigneFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLigneFourn.Width = 50;
            // 
            // ColProduitFourn
            // 
            this.ColProduitFourn.HeaderText = "Produit";
            this.ColProduitFourn.Name = "ColProduitFourn";
            this.ColProduitFourn.ReadOnly = true;
            this.ColProduitFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduitFourn.Width = 170;
            // 
            // ColDescriptionFourn
            // 
            this.ColDescriptionFourn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionFourn.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColDescriptionFourn.FillWeight = 0.5F;
            this.ColDescriptionFourn.HeaderText = "Description";
            this.ColDescriptionFourn.Name = "ColDescriptionFourn";
            this.ColDescriptionFourn.ReadOnly = true;
            this.ColDescriptionFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteACommFourn
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteACommFourn.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColQteACommFourn.HeaderText = "Qté à commander";
            this.ColQteACommFourn.Name = "ColQteACommFourn";
            this.ColQteACommFourn.ReadOnly = true;
            this.ColQteACommFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQteACommFourn.Width = 90;
            // 
            // ColDateReqFourn
            // 
            this.ColDateReqFourn.HeaderText = "Date requise";
            this.ColDateReqFourn.Name = "ColDateReqFourn";
            this.ColDateReqFourn.ReadOnly = true;
            this.ColDateReqFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColFournisseurFourn
            // 
            this.ColFournisseurFourn.HeaderText = "Fournisseur";
            this.ColFournisseurFourn.Name = "ColFournisseurFourn";
            this.ColFournisseurFourn.ReadOnly = true;
            this.ColFournisseurFourn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColFournisseurFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFournisseurFourn.Width = 140;
            // 
            // ColSupprimerFourn
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.NullValue = null;
            this.ColSupprimerFourn.DefaultCellStyle = dataGridViewCellStyle20;
            this.ColSupprimerFourn.HeaderText = "";
            this.ColSupprimerFourn.Name = "ColSupprimerFourn";
            this.ColSupprimerFourn.ReadOnly = true;
            this.ColSupprimerFourn.Width = 30;
            // 
            // qTabReserveChezFourn
            // 
            this.qTabReserveChezFourn.Controls.Add(this.dgvResChezFourn);
            this.qTabReserveChezFourn.Image = null;
            this.qTabReserveChezFourn.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabReserveChezFourn.Location = new System.Drawing.Point(0, 23);
            this.qTabReserveChezFourn.Name = "qTabReserveChezFourn";
            this.qTabReserveChezFourn.ShowCloseButton = true;
            this.qTabReserveChezFourn.Size = new System.Drawing.Size(1195, 608);
            this.qTabReserveChezFourn.TabIndex = 4;
            this.qTabReserveChezFourn.Text = "Réservé chez le fournisseur";
            this.qTabReserveChezFourn.ThemesEnabled = false;
            // 
            // dgvResChezFourn
            // 
            this.dgvResChezFourn.AllowUserToAddRows = false;
            this.dgvResChezFourn.AllowUserToDeleteRows = false;
            this.dgvResChezFourn.AllowUserToResizeRows = false;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvResChezFourn.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvResChezFourn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResChezFourn.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvResChezFourn.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvResChezFourn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvResChezFourn.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResChezFourn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dgvResChezFourn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResChezFourn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCommResFourn,
            this.ColFournisseurResFourn,
            this.ColDateReserveFourn,
            this.ColConfirmeResFourn,
            this.ColLigneResFourn,
            this.ColProduitResFourn,
            this.ColDescriptionResFourn,
            this.ColQteCommResFourn,
            this.ColResponsableResFourn,
            this.ColSuccResFourn,
            this.ColSelectionerResFourn,
            this.ColSupprimerResFourn});
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResChezFourn.DefaultCellStyle = dataGridViewCellStyle23;
            this.dgvResChezFourn.EnableHeadersVisualStyles = false;
            this.dgvResChezFourn.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvResChezFourn.Location = new System.Drawing.Point(3, 3);
            this.dgvResChezFourn.MultiSelect = false;
            this.dgvResChezFourn.Name = "dgvResChezFourn";
            this.dgvResChezFourn.RowHeadersVisible = false;
            this.dgvResChezFourn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvResChezFourn.Size = new System.Drawing.Size(1189, 595);
            this.dgvResChezFourn.TabIndex = 1;
            this.dgvResChezFourn.TabStop = false;
            this.dgvResChezFourn.VirtualMode = true;
            this.dgvResChezFourn.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResChezFourn_CellClick);
            this.dgvResChezFourn.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvResChezFourn_CellPainting);
            this.dgvResChezFourn.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvResChezFourn_CellValueNeeded);
            this.dgvResChezFourn.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvResChezFourn_CellValuePushed);
            this.dgvResChezFourn.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvResChezFourn_ColumnHeaderMouseDoubleClick);
            this.dgvResChezFourn.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvResChezFourn_DataError);
            // 
            // ColCommResFourn
            // 
            this.ColCommResFourn.HeaderText = "Commande";
            this.ColCommResFourn.Name = "ColCommResFourn";
            this.ColCommResFourn.ReadOnly = true;
            this.ColCommResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCommResFourn.Width = 80;
            // 
            // ColFournisseurResFourn
            // 
            this.ColFournisseurResFourn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurResFourn.FillWeight = 0.25F;
            this.ColFournisseurResFourn.HeaderText = "Fournisseur";
            this.ColFournisseurResFourn.Name = "ColFournisseurResFourn";
            this.ColFournisseurResFourn.ReadOnly = true;
            this.ColFournisseurResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDateReserveFourn
            // 
            this.ColDateReserveFourn.HeaderText = "Date réservé";
            this.ColDateReserveFourn.Name = "ColDateReserveFourn";
            this.ColDateReserveFourn.ReadOnly = true;
            this.ColDateReserveFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDateReserveFourn.Width = 80;
            // 
            // ColConfirmeResFourn
            // 
            this.ColConfirmeResFourn.HeaderText = "Confirmée";
            this.ColConfirmeResFourn.Name = "ColConfirmeResFourn";
            this.ColConfirmeResFourn.ReadOnly = true;
            this.ColConfirmeResFourn.Width = 50;
            // 
            // ColLigneResFourn
            // 
            this.ColLigneResFourn.HeaderText = "Ligne";
            this.ColLigneResFourn.Name = "ColLigneResFourn";
            this.ColLigneResFourn.ReadOnly = true;
            this.ColLigneResFourn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColLigneResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLigneResFourn.Width = 40;
            // 
            // ColProduitResFourn
            // 
            this.ColProduitResFourn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduitResFourn.FillWeight = 0.25F;
            this.ColProduitResFourn.HeaderText = "Produit";
            this.ColProduitResFourn.Name = "ColProduitResFourn";
            this.ColProduitResFourn.ReadOnly = true;
            this.ColProduitResFourn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColProduitResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDescriptionResFourn
            // 
            this.ColDescriptionResFourn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionResFourn.DefaultCellStyle = dataGridViewCellStyle24;
            this.ColDescriptionResFourn.FillWeight = 0.5F;
            this.ColDescriptionResFourn.HeaderText = "Description";
            this.ColDescriptionResFourn.Name = "ColDescriptionResFourn";
            this.ColDescriptionResFourn.ReadOnly = true;
            this.ColDescriptionResFourn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteCommResFourn
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteCommResFourn.DefaultCellStyle = dataGridViewCellStyle25;
            this.ColQteCommResFourn.HeaderText = "Qté commandée";
            this.ColQteCommResFourn.Name = "ColQteCommResFourn";
            this.ColQteCommResFourn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColQteCommResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQteCommResFourn.Width = 80;
            // 
            // ColResponsableResFourn
            // 
            this.ColResponsableResFourn.HeaderText = "Responsable";
            this.ColResponsableResFourn.Name = "ColResponsableResFourn";
            this.ColResponsableResFourn.ReadOnly = true;
            this.ColResponsableResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSuccResFourn
            // 
            this.ColSuccResFourn.HeaderText = "Succursale";
            this.ColSuccResFourn.Name = "ColSuccResFourn";
            this.ColSuccResFourn.ReadOnly = true;
            this.ColSuccResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSelectionerResFourn
            // 
            this.ColSelectionerResFourn.HeaderText = "";
            this.ColSelectionerResFourn.Name = "ColSelectionerResFourn";
            this.ColSelectionerResFourn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelectionerResFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSelectionerResFourn.Width = 30;
            // 
            // ColSupprimerResFourn
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.NullValue = null;
            this.ColSupprimerResFourn.DefaultCellStyle = dataGridViewCellStyle26;
            this.ColSupprimerResFourn.HeaderText = "";
            this.ColSupprimerResFourn.Name = "ColSupprimerResFourn";
            this.ColSupprimerResFourn.ReadOnly = true;
            this.ColSupprimerResFourn.Width = 30;
            // 
            // lblEnregistre
            // 
            this.lblEnregistre.AutoSize = true;
            this.lblEnregistre.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblEnregistre.Location = new System.Drawing.Point(611, 12);
            this.lblEnregistre.Name = "lblEnregistre";
            this.lblEnregistre.Size = new System.Drawing.Size(144, 15);
            this.lblEnregistre.TabIndex = 3;
            this.lblEnregistre.Text = "Commentaire enregistré";
            this.lblEnregistre.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.LightGreen;
            this.label3.Location = new System.Drawing.Point(879, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(312, 15);
            this.label3.TabIndex = 17;
            this.label3.Text = "Réserve confirmée par le vendeur. Doit être commandé.";
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.LightGreen;
            this.label2.Location = new System.Drawing.Point(713, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "Commande en attente";
            this.label2.Visible = false;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // frmListeCommandePourBv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 694);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.qTabControl1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmListeCommandePourBv";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Liste des commandes";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).EndInit();
            this.qTabControl1.ResumeLayout(false);
            this.qTabCommandes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandes)).EndInit();
            this.qTabACommander.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvACommander)).EndInit();
            this.qTabAReserveChezFourn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAResChezFourn)).EndInit();
            this.qTabReserveChezFourn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResChezFourn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private RENSATIX.CustomCtrl.CustomTabCtrl qTabControl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabCommandes;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabACommander;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvACommander;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabAReserveChezFourn;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCommandes;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseurComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateCommande;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColConfirme;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigneComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteRecue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateReception;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatutComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResponsable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvAResChezFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateNotif;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerAComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateNotifFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigneFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteACommFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateReqFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseurFourn;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerFourn;
        private System.Windows.Forms.Label lblEnregistre;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabReserveChezFourn;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvResChezFourn;
        private Qios.DevSuite.Components.QToolItem qitmConfirmerCommande;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseurResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateReserveFourn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColConfirmeResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigneResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteCommResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResponsableResFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccResFourn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionerResFourn;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerResFourn;
        private System.Windows.Forms.ImageList imgColumnHeader;
    }
}
