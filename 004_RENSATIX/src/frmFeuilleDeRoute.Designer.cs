namespace RENSATIX
{
    partial class frmFeuilleDeRoute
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFeuilleDeRoute));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbVehicule = new System.Windows.Forms.ComboBox();
            this.lblVehiculeUtilise = new System.Windows.Forms.Label();
            this.txtFs = new System.Windows.Forms.TextBox();
            this.btnRechercherFs = new System.Windows.Forms.Button();
            this.lblDateEnCours = new System.Windows.Forms.Label();
            this.lblFs = new System.Windows.Forms.Label();
            this.btnDatePrecedente = new System.Windows.Forms.Button();
            this.btnDateSuivante = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbFeuilleDeRoute = new System.Windows.Forms.ComboBox();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmGoogleMap = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTempsReserve = new Qios.DevSuite.Components.QToolItem(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMapAdresseLivraison = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLivraisonComplete = new System.Windows.Forms.Label();
            this.chkMasquerReporte = new System.Windows.Forms.CheckBox();
            this.dgvLivraison = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColOrdre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAdresse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTempsReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColComplete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColReporte = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 29);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(381, 30);
            this.qToolBar1.TabIndex = 275;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmEnregistrer,
            this.qitmImprimer,
            this.qitmImporter});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.EntreeDesDonnees.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = RENSATIX.Strings.en_CA.EntreeDesDonnees.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmImporter
            // 
            this.qitmImporter.Enabled = false;
            this.qitmImporter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporter.Icon")));
            this.qitmImporter.Title = "Importer de l\'horaire";
            this.qitmImporter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporter_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1248, 28);
            this.qRibbonCaption1.TabIndex = 282;
            this.qRibbonCaption1.Text = "Feuille de route";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 31);
            this.label5.TabIndex = 287;
            this.label5.Text = "Fourn de service / Employé";
            // 
            // cmbVehicule
            // 
            this.cmbVehicule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVehicule.FormattingEnabled = true;
            this.cmbVehicule.Location = new System.Drawing.Point(123, 123);
            this.cmbVehicule.Name = "cmbVehicule";
            this.cmbVehicule.Size = new System.Drawing.Size(243, 23);
            this.cmbVehicule.TabIndex = 1;
            // 
            // lblVehiculeUtilise
            // 
            this.lblVehiculeUtilise.AutoSize = true;
            this.lblVehiculeUtilise.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVehiculeUtilise.Location = new System.Drawing.Point(12, 126);
            this.lblVehiculeUtilise.Name = "lblVehiculeUtilise";
            this.lblVehiculeUtilise.Size = new System.Drawing.Size(89, 15);
            this.lblVehiculeUtilise.TabIndex = 301;
            this.lblVehiculeUtilise.Text = "Véhicule utilisé";
            // 
            // txtFs
            // 
            this.txtFs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFs.Location = new System.Drawing.Point(123, 71);
            this.txtFs.Name = "txtFs";
            this.txtFs.Size = new System.Drawing.Size(209, 21);
            this.txtFs.TabIndex = 0;
            this.txtFs.TextChanged += new System.EventHandler(this.txtFs_TextChanged);
            this.txtFs.Validating += new System.ComponentModel.CancelEventHandler(this.txtFs_Validating);
            // 
            // btnRechercherFs
            // 
            this.btnRechercherFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFs.FlatAppearance.BorderSize = 0;
            this.btnRechercherFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFs.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFs.Location = new System.Drawing.Point(338, 70);
            this.btnRechercherFs.Name = "btnRechercherFs";
            this.btnRechercherFs.Size = new System.Drawing.Size(28, 23);
            this.btnRechercherFs.TabIndex = 302;
            this.btnRechercherFs.TabStop = false;
            this.btnRechercherFs.UseVisualStyleBackColor = true;
            this.btnRechercherFs.Click += new System.EventHandler(this.btnRechercherFs_Click);
            // 
            // lblDateEnCours
            // 
            this.lblDateEnCours.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDateEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateEnCours.Location = new System.Drawing.Point(464, 35);
            this.lblDateEnCours.Name = "lblDateEnCours";
            this.lblDateEnCours.Size = new System.Drawing.Size(262, 20);
            this.lblDateEnCours.TabIndex = 303;
            this.lblDateEnCours.Text = "Feuille de route du 10 mai 2017";
            this.lblDateEnCours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDateEnCours.Click += new System.EventHandler(this.lblDateEnCours_Click);
            // 
            // lblFs
            // 
            this.lblFs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFs.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFs.Location = new System.Drawing.Point(15, 96);
            this.lblFs.Name = "lblFs";
            this.lblFs.Size = new System.Drawing.Size(351, 21);
            this.lblFs.TabIndex = 304;
            // 
            // btnDatePrecedente
            // 
            this.btnDatePrecedente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDatePrecedente.FlatAppearance.BorderSize = 0;
            this.btnDatePrecedente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDatePrecedente.Image = ((System.Drawing.Image)(resources.GetObject("btnDatePrecedente.Image")));
            this.btnDatePrecedente.Location = new System.Drawing.Point(410, 34);
            this.btnDatePrecedente.Name = "btnDatePrecedente";
            this.btnDatePrecedente.Size = new System.Drawing.Size(48, 23);
            this.btnDatePrecedente.TabIndex = 305;
            this.btnDatePrecedente.TabStop = false;
            this.btnDatePrecedente.UseVisualStyleBackColor = true;
            this.btnDatePrecedente.Click += new System.EventHandler(this.btnDatePrecedente_Click);
            // 
            // btnDateSuivante
            // 
            this.btnDateSuivante.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDateSuivante.FlatAppearance.BorderSize = 0;
            this.btnDateSuivante.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDateSuivante.Image = ((System.Drawing.Image)(resources.GetObject("btnDateSuivante.Image")));
            this.btnDateSuivante.Location = new System.Drawing.Point(732, 34);
            this.btnDateSuivante.Name = "btnDateSuivante";
            this.btnDateSuivante.Size = new System.Drawing.Size(48, 23);
            this.btnDateSuivante.TabIndex = 306;
            this.btnDateSuivante.TabStop = false;
            this.btnDateSuivante.UseVisualStyleBackColor = true;
            this.btnDateSuivante.Click += new System.EventHandler(this.btnDateSuivante_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(465, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 15);
            this.label1.TabIndex = 308;
            this.label1.Text = "Feuille de route existante";
            // 
            // cmbFeuilleDeRoute
            // 
            this.cmbFeuilleDeRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeuilleDeRoute.FormattingEnabled = true;
            this.cmbFeuilleDeRoute.Location = new System.Drawing.Point(626, 70);
            this.cmbFeuilleDeRoute.Name = "cmbFeuilleDeRoute";
            this.cmbFeuilleDeRoute.Size = new System.Drawing.Size(100, 23);
            this.cmbFeuilleDeRoute.TabIndex = 309;
            this.cmbFeuilleDeRoute.TabStop = false;
            this.cmbFeuilleDeRoute.SelectedIndexChanged += new System.EventHandler(this.cmbFeuilleDeRoute_SelectedIndexChanged);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanFloat = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(1009, 29);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("3b6883d3-8a57-4d4c-8ba8-76ae28431953");
            this.qToolBar2.Size = new System.Drawing.Size(227, 30);
            this.qToolBar2.TabIndex = 310;
            this.qToolBar2.Text = "qToolBar2";
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmGoogleMap,
            this.qitmTempsReserve});
            // 
            // qitmGoogleMap
            // 
            this.qitmGoogleMap.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGoogleMap.Icon")));
            this.qitmGoogleMap.Title = "Google map";
            this.qitmGoogleMap.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGoogleMap_MenuItemActivated);
            // 
            // qitmTempsReserve
            // 
            this.qitmTempsReserve.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTempsReserve.Icon")));
            this.qitmTempsReserve.Title = "Temps réservé";
            this.qitmTempsReserve.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTempsReserve_MenuItemActivated);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMapAdresseLivraison});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(140, 26);
            // 
            // mnuMapAdresseLivraison
            // 
            this.mnuMapAdresseLivraison.Image = ((System.Drawing.Image)(resources.GetObject("mnuMapAdresseLivraison.Image")));
            this.mnuMapAdresseLivraison.Name = "mnuMapAdresseLivraison";
            this.mnuMapAdresseLivraison.Size = new System.Drawing.Size(139, 22);
            this.mnuMapAdresseLivraison.Text = "Google map";
            this.mnuMapAdresseLivraison.Click += new System.EventHandler(this.mnuMapAdresseLivraison_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(947, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(289, 15);
            this.label2.TabIndex = 311;
            this.label2.Text = "Cochez pour indiquer que la livraison est complétée";
            // 
            // lblLivraisonComplete
            // 
            this.lblLivraisonComplete.AutoSize = true;
            this.lblLivraisonComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLivraisonComplete.Location = new System.Drawing.Point(431, 137);
            this.lblLivraisonComplete.Name = "lblLivraisonComplete";
            this.lblLivraisonComplete.Size = new System.Drawing.Size(136, 15);
            this.lblLivraisonComplete.TabIndex = 312;
            this.lblLivraisonComplete.Text = "Livraison complétée";
            this.lblLivraisonComplete.Visible = false;
            // 
            // chkMasquerReporte
            // 
            this.chkMasquerReporte.Location = new System.Drawing.Point(797, 26);
            this.chkMasquerReporte.Name = "chkMasquerReporte";
            this.chkMasquerReporte.Size = new System.Drawing.Size(187, 42);
            this.chkMasquerReporte.TabIndex = 313;
            this.chkMasquerReporte.Text = "Ne pas afficher les livraisons reportées ou annulées";
            this.chkMasquerReporte.UseVisualStyleBackColor = true;
            this.chkMasquerReporte.CheckedChanged += new System.EventHandler(this.chkMasquerReporte_CheckedChanged);
            // 
            // dgvLivraison
            // 
            this.dgvLivraison.AllowUserToAddRows = false;
            this.dgvLivraison.AllowUserToDeleteRows = false;
            this.dgvLivraison.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLivraison.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLivraison.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLivraison.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraison.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLivraison.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraison.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLivraison.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLivraison.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOrdre,
            this.ColLivraison,
            this.ColClient,
            this.ColAdresse,
            this.ColTempsReserve,
            this.ColHeure,
            this.ColCommentaire,
            this.ColComplete,
            this.ColReporte,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraison.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLivraison.EnableHeadersVisualStyles = false;
            this.dgvLivraison.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraison.Location = new System.Drawing.Point(15, 152);
            this.dgvLivraison.MultiSelect = false;
            this.dgvLivraison.Name = "dgvLivraison";
            this.dgvLivraison.RowHeadersVisible = false;
            this.dgvLivraison.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvLivraison.Size = new System.Drawing.Size(1221, 603);
            this.dgvLivraison.TabIndex = 286;
            this.dgvLivraison.TabStop = false;
            this.dgvLivraison.VirtualMode = true;
            this.dgvLivraison.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLivraison_CellClick);
            this.dgvLivraison.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLivraison_CellContentClick);
            this.dgvLivraison.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLivraison_CellMouseClick);
            this.dgvLivraison.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraison_CellValueNeeded);
            this.dgvLivraison.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraison_CellValuePushed);
            // 
            // ColOrdre
            // 
            this.ColOrdre.HeaderText = "Ordre";
            this.ColOrdre.Name = "ColOrdre";
            this.ColOrdre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColOrdre.Width = 50;
            // 
            // ColLivraison
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColLivraison.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColLivraison.HeaderText = "Livraison";
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLivraison.Width = 80;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.FillWeight = 0.2F;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            this.ColClient.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColAdresse
            // 
            this.ColAdresse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColAdresse.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColAdresse.FillWeight = 0.4F;
            this.ColAdresse.HeaderText = "Adresse de livraison (Clic-droit = Google map)";
            this.ColAdresse.Name = "ColAdresse";
            this.ColAdresse.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColTempsReserve
            // 
            this.ColTempsReserve.HeaderText = "Temps réservé";
            this.ColTempsReserve.Name = "ColTempsReserve";
            this.ColTempsReserve.ReadOnly = true;
            this.ColTempsReserve.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColHeure
            // 
            this.ColHeure.HeaderText = "Heure (Facultatif)";
            this.ColHeure.Name = "ColHeure";
            this.ColHeure.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColHeure.Width = 70;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCommentaire.FillWeight = 0.4F;
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColComplete
            // 
            this.ColComplete.HeaderText = "";
            this.ColComplete.Name = "ColComplete";
            this.ColComplete.Width = 30;
            // 
            // ColReporte
            // 
            this.ColReporte.HeaderText = "Reporté / Annulé";
            this.ColReporte.Name = "ColReporte";
            this.ColReporte.ReadOnly = true;
            this.ColReporte.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColReporte.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColReporte.Width = 60;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(1018, 58);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 307;
            this.monthCalendar1.TabStop = false;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.MouseLeave += new System.EventHandler(this.monthCalendar1_MouseLeave);
            // 
            // frmFeuilleDeRoute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 767);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.lblLivraisonComplete);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.cmbFeuilleDeRoute);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDateSuivante);
            this.Controls.Add(this.btnDatePrecedente);
            this.Controls.Add(this.lblFs);
            this.Controls.Add(this.lblDateEnCours);
            this.Controls.Add(this.btnRechercherFs);
            this.Controls.Add(this.txtFs);
            this.Controls.Add(this.cmbVehicule);
            this.Controls.Add(this.lblVehiculeUtilise);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dgvLivraison);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.chkMasquerReporte);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFeuilleDeRoute";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Feuille de route";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBLRegroupe_FormClosing);
            this.Shown += new System.EventHandler(this.frmBLRegroupe_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLivraison;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbVehicule;
        private System.Windows.Forms.Label lblVehiculeUtilise;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.TextBox txtFs;
        private System.Windows.Forms.Button btnRechercherFs;
        private System.Windows.Forms.Label lblDateEnCours;
        private System.Windows.Forms.Label lblFs;
        private System.Windows.Forms.Button btnDatePrecedente;
        private System.Windows.Forms.Button btnDateSuivante;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbFeuilleDeRoute;
        private Qios.DevSuite.Components.QToolItem qitmImporter;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmGoogleMap;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuMapAdresseLivraison;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblLivraisonComplete;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOrdre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAdresse;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTempsReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColHeure;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColComplete;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColReporte;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.CheckBox chkMasquerReporte;
        private Qios.DevSuite.Components.QToolItem qitmTempsReserve;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
    }
}
