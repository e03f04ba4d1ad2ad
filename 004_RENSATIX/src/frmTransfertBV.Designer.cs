namespace RENSATIX
{
    partial class frmTransfertBV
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransfertBV));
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
            this.qitmEnvoyer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qTabTransfertEnCours = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.qTabDtl = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbSuccursaleCible = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpDateRequise = new ControlesRensatix.ChoixDate();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInstruction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteVendue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOrdre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQtePrioriser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReserveSur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteATransferer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.qTabTransfert = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvTransfert = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColTransfert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccDepart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigneTransfert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitTransfert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionTransfert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteTransfere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteRecue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateReception = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursaleDestination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResponsable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qTabATransferer = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvATransferer = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateNotif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigneATrans = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitExistant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionExistant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteATransfererExistant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSituationExistant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursaleExistant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommandeExistant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursaleCible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.lblEnregistre = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qTabTransfertEnCours)).BeginInit();
            this.qTabTransfertEnCours.SuspendLayout();
            this.qTabDtl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            this.qTabTransfert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfert)).BeginInit();
            this.qTabATransferer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvATransferer)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 3;
            this.qRibbonCaption1.Text = "Transfert";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(287, 30);
            this.qToolBar1.TabIndex = 10;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnvoyer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.ProduitsATransferer.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnvoyer
            // 
            this.qitmEnvoyer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnvoyer.Icon")));
            this.qitmEnvoyer.Title = "Envoyer au bureau des transferts";
            this.qitmEnvoyer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnvoyer_MenuItemActivated);
            // 
            // qTabTransfertEnCours
            // 
            this.qTabTransfertEnCours.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.qTabTransfertEnCours.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qTabTransfertEnCours.BeforeTouchSize = new System.Drawing.Size(1170, 608);
            this.qTabTransfertEnCours.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.qTabTransfertEnCours.BorderWidth = 3;
            this.qTabTransfertEnCours.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.qTabTransfertEnCours.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.qTabTransfertEnCours.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.qTabTransfertEnCours.Controls.Add(this.qTabDtl);
            this.qTabTransfertEnCours.Controls.Add(this.qTabTransfert);
            this.qTabTransfertEnCours.Controls.Add(this.qTabATransferer);
            this.qTabTransfertEnCours.FocusOnTabClick = false;
            this.qTabTransfertEnCours.InactiveTabColor = System.Drawing.Color.Transparent;
            this.qTabTransfertEnCours.Location = new System.Drawing.Point(12, 74);
            this.qTabTransfertEnCours.Name = "qTabTransfertEnCours";
            this.qTabTransfertEnCours.Size = new System.Drawing.Size(1170, 608);
            this.qTabTransfertEnCours.TabIndex = 11;
            this.qTabTransfertEnCours.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.qTabTransfertEnCours.TabStop = false;
            this.qTabTransfertEnCours.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.qTabTransfertEnCours.Text = "qTabControl1";
            this.qTabTransfertEnCours.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // qTabDtl
            // 
            this.qTabDtl.Controls.Add(this.txtCommentaire);
            this.qTabDtl.Controls.Add(this.label3);
            this.qTabDtl.Controls.Add(this.cmbSuccursaleCible);
            this.qTabDtl.Controls.Add(this.label2);
            this.qTabDtl.Controls.Add(this.dtpDateRequise);
            this.qTabDtl.Controls.Add(this.label1);
            this.qTabDtl.Controls.Add(this.dgvProduits);
            this.qTabDtl.Image = null;
            this.qTabDtl.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabDtl.Location = new System.Drawing.Point(0, 23);
            this.qTabDtl.Name = "qTabDtl";
            this.qTabDtl.ShowCloseButton = true;
            this.qTabDtl.Size = new System.Drawing.Size(1170, 585);
            this.qTabDtl.TabIndex = 1;
            this.qTabDtl.Text = "Bon de vente";
            this.qTabDtl.ThemesEnabled = false;
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(16, 58);
            this.txtCommentaire.MaxLength = 500;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(632, 35);
            this.txtCommentaire.TabIndex = 2;
            this.txtCommentaire.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Commentaire";
            // 
            // cmbSuccursaleCible
            // 
            this.cmbSuccursaleCible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursaleCible.FormattingEnabled = true;
            this.cmbSuccursaleCible.Location = new System.Drawing.Point(448, 13);
            this.cmbSuccursaleCible.Name = "cmbSuccursaleCible";
            this.cmbSuccursaleCible.Size = new System.Drawing.Size(200, 23);
            this.cmbSuccursaleCible.TabIndex = 1;
            this.cmbSuccursaleCible.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursaleCible_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(266, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Succursale du transfert désirée";
            // 
            // dtpDateRequise
            // 
            this.dtpDateRequise.CalendrierOuvert = false;
            this.dtpDateRequise.Date = new System.DateTime(2017, 9, 18, 0, 0, 0, 0);
            this.dtpDateRequise.DateSaisie = null;
            this.dtpDateRequise.DateTexte = null;
            this.dtpDateRequise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateRequise.FormatAfficheDate = null;
            this.dtpDateRequise.Location = new System.Drawing.Point(91, 14);
            this.dtpDateRequise.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateRequise.Name = "dtpDateRequise";
            this.dtpDateRequise.Size = new System.Drawing.Size(160, 23);
            this.dtpDateRequise.TabIndex = 0;
            this.dtpDateRequise.DateValide += new System.EventHandler(this.dtpDateRequise_DateValide);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Date requise";
            // 
            // dgvProduits
            // 
            this.dgvProduits.AllowUserToAddRows = false;
            this.dgvProduits.AllowUserToDeleteRows = false;
            this.dgvProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduits.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColInstruction,
            this.ColQteVendue,
            this.ColOrdre,
            this.ColQtePrioriser,
            this.ColReserveSur,
            this.ColSuccursale,
            this.ColCommande,
            this.ColQteATransferer,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduits.EnableHeadersVisualStyles = false;
            this.dgvProduits.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.Location = new System.Drawing.Point(3, 99);
            this.dgvProduits.MultiSelect = false;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduits.Size = new System.Drawing.Size(1164, 476);
            this.dgvProduits.TabIndex = 0;
            this.dgvProduits.TabStop = false;
            this.dgvProduits.VirtualMode = true;
            this.dgvProduits.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduits_CellContentClick);
            this.dgvProduits.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduits_CellFormatting);
            this.dgvProduits.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduits_CellPainting);
            this.dgvProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValueNeeded);
            this.dgvProduits.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValuePushed);
            this.dgvProduits.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduits_ColumnHeaderMouseDoubleClick);
            this.dgvProduits.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProduits_DataError);
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLigne.Width = 40;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit / Stock";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduit.Width = 160;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColInstruction
            // 
            this.ColInstruction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInstruction.HeaderText = "Instruction spéciale";
            this.ColInstruction.Name = "ColInstruction";
            // 
            // ColQteVendue
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteVendue.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteVendue.HeaderText = "Qté vendue";
            this.ColQteVendue.Name = "ColQteVendue";
            this.ColQteVendue.ReadOnly = true;
            this.ColQteVendue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColOrdre
            // 
            this.ColOrdre.HeaderText = "Ordre";
            this.ColOrdre.Name = "ColOrdre";
            this.ColOrdre.ReadOnly = true;
            this.ColOrdre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColOrdre.Visible = false;
            this.ColOrdre.Width = 40;
            // 
            // ColQtePrioriser
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQtePrioriser.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQtePrioriser.HeaderText = "Qté transférable";
            this.ColQtePrioriser.Name = "ColQtePrioriser";
            this.ColQtePrioriser.ReadOnly = true;
            this.ColQtePrioriser.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColReserveSur
            // 
            this.ColReserveSur.HeaderText = "Situation";
            this.ColReserveSur.Name = "ColReserveSur";
            this.ColReserveSur.ReadOnly = true;
            this.ColReserveSur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColReserveSur.Visible = false;
            this.ColReserveSur.Width = 140;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.HeaderText = "Succursale actuelle";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            this.ColSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColSuccursale.Visible = false;
            this.ColSuccursale.Width = 140;
            // 
            // ColCommande
            // 
            this.ColCommande.HeaderText = "Commande";
            this.ColCommande.Name = "ColCommande";
            this.ColCommande.ReadOnly = true;
            this.ColCommande.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCommande.Visible = false;
            // 
            // ColQteATransferer
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteATransferer.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQteATransferer.HeaderText = "Qté à transférer";
            this.ColQteATransferer.Name = "ColQteATransferer";
            this.ColQteATransferer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // qTabTransfert
            // 
            this.qTabTransfert.Controls.Add(this.dgvTransfert);
            this.qTabTransfert.Image = null;
            this.qTabTransfert.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabTransfert.Location = new System.Drawing.Point(0, 23);
            this.qTabTransfert.Name = "qTabTransfert";
            this.qTabTransfert.ShowCloseButton = true;
            this.qTabTransfert.Size = new System.Drawing.Size(1170, 585);
            this.qTabTransfert.TabIndex = 2;
            this.qTabTransfert.Text = "Transferts";
            this.qTabTransfert.ThemesEnabled = false;
            // 
            // dgvTransfert
            // 
            this.dgvTransfert.AllowUserToAddRows = false;
            this.dgvTransfert.AllowUserToDeleteRows = false;
            this.dgvTransfert.AllowUserToResizeRows = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTransfert.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTransfert.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTransfert.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransfert.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransfert.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransfert.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvTransfert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransfert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTransfert,
            this.ColStatut,
            this.ColSuccDepart,
            this.ColLigneTransfert,
            this.ColProduitTransfert,
            this.ColDescriptionTransfert,
            this.ColQteTransfere,
            this.ColQteRecue,
            this.ColDateReception,
            this.ColSuccursaleDestination,
            this.ColResponsable});
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransfert.DefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTransfert.EnableHeadersVisualStyles = false;
            this.dgvTransfert.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransfert.Location = new System.Drawing.Point(4, 3);
            this.dgvTransfert.MultiSelect = false;
            this.dgvTransfert.Name = "dgvTransfert";
            this.dgvTransfert.ReadOnly = true;
            this.dgvTransfert.RowHeadersVisible = false;
            this.dgvTransfert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransfert.Size = new System.Drawing.Size(1162, 572);
            this.dgvTransfert.TabIndex = 0;
            this.dgvTransfert.TabStop = false;
            this.dgvTransfert.VirtualMode = true;
            this.dgvTransfert.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransfert_CellValueNeeded);
            // 
            // ColTransfert
            // 
            this.ColTransfert.HeaderText = "Numero";
            this.ColTransfert.Name = "ColTransfert";
            this.ColTransfert.ReadOnly = true;
            this.ColTransfert.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTransfert.Width = 80;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // ColSuccDepart
            // 
            this.ColSuccDepart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccDepart.FillWeight = 0.3F;
            this.ColSuccDepart.HeaderText = "Succursale de départ";
            this.ColSuccDepart.Name = "ColSuccDepart";
            this.ColSuccDepart.ReadOnly = true;
            this.ColSuccDepart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColLigneTransfert
            // 
            this.ColLigneTransfert.HeaderText = "Ligne";
            this.ColLigneTransfert.Name = "ColLigneTransfert";
            this.ColLigneTransfert.ReadOnly = true;
            this.ColLigneTransfert.Width = 40;
            // 
            // ColProduitTransfert
            // 
            this.ColProduitTransfert.HeaderText = "Produit / Stock";
            this.ColProduitTransfert.Name = "ColProduitTransfert";
            this.ColProduitTransfert.ReadOnly = true;
            this.ColProduitTransfert.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduitTransfert.Width = 160;
            // 
            // ColDescriptionTransfert
            // 
            this.ColDescriptionTransfert.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionTransfert.FillWeight = 0.4F;
            this.ColDescriptionTransfert.HeaderText = "Description";
            this.ColDescriptionTransfert.Name = "ColDescriptionTransfert";
            this.ColDescriptionTransfert.ReadOnly = true;
            this.ColDescriptionTransfert.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteTransfere
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteTransfere.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColQteTransfere.HeaderText = "Qté transférée";
            this.ColQteTransfere.Name = "ColQteTransfere";
            this.ColQteTransfere.ReadOnly = true;
            this.ColQteTransfere.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteRecue
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteRecue.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColQteRecue.HeaderText = "Qté reçue";
            this.ColQteRecue.Name = "ColQteRecue";
            this.ColQteRecue.ReadOnly = true;
            this.ColQteRecue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDateReception
            // 
            this.ColDateReception.HeaderText = "Date de réception prévue";
            this.ColDateReception.Name = "ColDateReception";
            this.ColDateReception.ReadOnly = true;
            this.ColDateReception.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSuccursaleDestination
            // 
            this.ColSuccursaleDestination.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccursaleDestination.FillWeight = 0.3F;
            this.ColSuccursaleDestination.HeaderText = "Succursale de destination";
            this.ColSuccursaleDestination.Name = "ColSuccursaleDestination";
            this.ColSuccursaleDestination.ReadOnly = true;
            this.ColSuccursaleDestination.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColResponsable
            // 
            this.ColResponsable.HeaderText = "Responsable";
            this.ColResponsable.Name = "ColResponsable";
            this.ColResponsable.ReadOnly = true;
            this.ColResponsable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColResponsable.Width = 140;
            // 
            // qTabATransferer
            // 
            this.qTabATransferer.Controls.Add(this.dgvATransferer);
            this.qTabATransferer.Image = null;
            this.qTabATransferer.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabATransferer.Location = new System.Drawing.Point(0, 23);
            this.qTabATransferer.Name = "qTabATransferer";
            this.qTabATransferer.ShowCloseButton = true;
            this.qTabATransferer.Size = new System.Drawing.Size(1170, 585);
            this.qTabATransferer.TabIndex = 3;
            this.qTabATransferer.Text = "À transférer";
            this.qTabATransferer.ThemesEnabled = false;
            // 
            // dgvATransferer
            // 
            this.dgvATransferer.AllowUserToAddRows = false;
            this.dgvATransferer.AllowUserToDeleteRows = false;
            this.dgvATransferer.AllowUserToResizeRows = false;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvATransferer.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvATransferer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvATransferer.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvATransferer.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvATransferer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvATransferer.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvATransferer.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvATransferer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvATransferer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateNotif,
            this.ColCommentaire,
            this.ColLigneATrans,
            this.ColProduitExistant,
            this.ColDescriptionExistant,
            this.ColQteATransfererExistant,
            this.ColDateRequise,
            this.ColSituationExistant,
            this.ColSuccursaleExistant,
            this.ColCommandeExistant,
            this.ColSuccursaleCible,
            this.ColSupprimer});
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvATransferer.DefaultCellStyle = dataGridViewCellStyle15;
            this.dgvATransferer.EnableHeadersVisualStyles = false;
            this.dgvATransferer.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvATransferer.Location = new System.Drawing.Point(4, 3);
            this.dgvATransferer.MultiSelect = false;
            this.dgvATransferer.Name = "dgvATransferer";
            this.dgvATransferer.RowHeadersVisible = false;
            this.dgvATransferer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvATransferer.Size = new System.Drawing.Size(1162, 572);
            this.dgvATransferer.TabIndex = 12;
            this.dgvATransferer.TabStop = false;
            this.dgvATransferer.VirtualMode = true;
            this.dgvATransferer.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvATransferer_CellClick);
            this.dgvATransferer.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvATransferer_CellValueNeeded);
            this.dgvATransferer.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvATransferer_CellValuePushed);
            this.dgvATransferer.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvATransferer_DataError);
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
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColCommentaire.FillWeight = 0.5F;
            this.ColCommentaire.HeaderText = "Commentaire / Instruction spéciale";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColLigneATrans
            // 
            this.ColLigneATrans.HeaderText = "Ligne";
            this.ColLigneATrans.Name = "ColLigneATrans";
            this.ColLigneATrans.ReadOnly = true;
            this.ColLigneATrans.Width = 40;
            // 
            // ColProduitExistant
            // 
            this.ColProduitExistant.HeaderText = "Produit / Stock";
            this.ColProduitExistant.Name = "ColProduitExistant";
            this.ColProduitExistant.ReadOnly = true;
            this.ColProduitExistant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduitExistant.Width = 170;
            // 
            // ColDescriptionExistant
            // 
            this.ColDescriptionExistant.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionExistant.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColDescriptionExistant.FillWeight = 0.5F;
            this.ColDescriptionExistant.HeaderText = "Description";
            this.ColDescriptionExistant.Name = "ColDescriptionExistant";
            this.ColDescriptionExistant.ReadOnly = true;
            this.ColDescriptionExistant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteATransfererExistant
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteATransfererExistant.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColQteATransfererExistant.HeaderText = "Qté à transférer";
            this.ColQteATransfererExistant.Name = "ColQteATransfererExistant";
            this.ColQteATransfererExistant.ReadOnly = true;
            this.ColQteATransfererExistant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQteATransfererExistant.Width = 90;
            // 
            // ColDateRequise
            // 
            this.ColDateRequise.HeaderText = "Date requise";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            this.ColDateRequise.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSituationExistant
            // 
            this.ColSituationExistant.HeaderText = "Situation";
            this.ColSituationExistant.Name = "ColSituationExistant";
            this.ColSituationExistant.ReadOnly = true;
            this.ColSituationExistant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColSituationExistant.Visible = false;
            this.ColSituationExistant.Width = 140;
            // 
            // ColSuccursaleExistant
            // 
            this.ColSuccursaleExistant.HeaderText = "Succursale actuelle";
            this.ColSuccursaleExistant.Name = "ColSuccursaleExistant";
            this.ColSuccursaleExistant.ReadOnly = true;
            this.ColSuccursaleExistant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColSuccursaleExistant.Visible = false;
            this.ColSuccursaleExistant.Width = 140;
            // 
            // ColCommandeExistant
            // 
            this.ColCommandeExistant.HeaderText = "Commande";
            this.ColCommandeExistant.Name = "ColCommandeExistant";
            this.ColCommandeExistant.ReadOnly = true;
            this.ColCommandeExistant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCommandeExistant.Visible = false;
            // 
            // ColSuccursaleCible
            // 
            this.ColSuccursaleCible.HeaderText = "Succursale désirée";
            this.ColSuccursaleCible.Name = "ColSuccursaleCible";
            this.ColSuccursaleCible.ReadOnly = true;
            this.ColSuccursaleCible.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColSuccursaleCible.Width = 140;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // lblEnregistre
            // 
            this.lblEnregistre.AutoSize = true;
            this.lblEnregistre.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblEnregistre.Location = new System.Drawing.Point(347, 9);
            this.lblEnregistre.Name = "lblEnregistre";
            this.lblEnregistre.Size = new System.Drawing.Size(144, 15);
            this.lblEnregistre.TabIndex = 12;
            this.lblEnregistre.Text = "Commentaire enregistré";
            this.lblEnregistre.Visible = false;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.ico");
            // 
            // frmTransfertBV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 694);
            this.Controls.Add(this.qTabTransfertEnCours);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTransfertBV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfert";
            this.Shown += new System.EventHandler(this.frmTransfertBV_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qTabTransfertEnCours)).EndInit();
            this.qTabTransfertEnCours.ResumeLayout(false);
            this.qTabDtl.ResumeLayout(false);
            this.qTabDtl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            this.qTabTransfert.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfert)).EndInit();
            this.qTabATransferer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvATransferer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private RENSATIX.CustomCtrl.CustomTabCtrl qTabTransfertEnCours;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabDtl;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabTransfert;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabATransferer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduits;
        private ControlesRensatix.ChoixDate dtpDateRequise;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSuccursaleCible;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvATransferer;
        private System.Windows.Forms.Label lblEnregistre;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTransfert;
        private Qios.DevSuite.Components.QToolItem qitmEnvoyer;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransfert;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccDepart;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigneTransfert;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitTransfert;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionTransfert;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteTransfere;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteRecue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateReception;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursaleDestination;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResponsable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInstruction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteVendue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOrdre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQtePrioriser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReserveSur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteATransferer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateNotif;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigneATrans;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitExistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionExistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteATransfererExistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSituationExistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursaleExistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommandeExistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursaleCible;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
