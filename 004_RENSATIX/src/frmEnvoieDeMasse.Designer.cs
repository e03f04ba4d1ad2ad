namespace RENSATIX
{
    partial class frmEnvoieDeMasse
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnvoieDeMasse));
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
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnOuvrirApplicationMessagerie = new Qios.DevSuite.Components.QButton();
            this.chkGenererSuivi = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEnvoieCompleter = new Qios.DevSuite.Components.QButton();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.chkClientFrancais = new System.Windows.Forms.CheckBox();
            this.chkClientAnglais = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblClientsInclus = new System.Windows.Forms.Label();
            this.lblNbrClientsInclus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnExclureClient = new Qios.DevSuite.Components.QButton();
            this.dgvClientsExclus = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColClientsExclus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerClientsExclus = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvClientsInclus = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColClientsInclus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvDepartements = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDepartement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.chkExclureBeta = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientsExclus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientsInclus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepartements)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1171, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Envoie de masse";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(80, 30);
            this.qToolBar1.TabIndex = 42;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.Visible = false;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(127, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(521, 34);
            this.label1.TabIndex = 43;
            this.label1.Text = "Sélectionnez les contacts désirés pour l'envoie de masse et puis cliquez sur \"Ouvrir application de messagerie\"";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOuvrirApplicationMessagerie
            // 
            this.btnOuvrirApplicationMessagerie.Image = null;
            this.btnOuvrirApplicationMessagerie.Location = new System.Drawing.Point(807, 151);
            this.btnOuvrirApplicationMessagerie.Name = "btnOuvrirApplicationMessagerie";
            this.btnOuvrirApplicationMessagerie.Size = new System.Drawing.Size(196, 23);
            this.btnOuvrirApplicationMessagerie.TabIndex = 44;
            this.btnOuvrirApplicationMessagerie.Text = "Ouvrir application de messagerie";
            this.btnOuvrirApplicationMessagerie.Click += new System.EventHandler(this.btnOuvrirApplicationMessagerie_Click);
            // 
            // chkGenererSuivi
            // 
            this.chkGenererSuivi.Checked = true;
            this.chkGenererSuivi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenererSuivi.Location = new System.Drawing.Point(807, 273);
            this.chkGenererSuivi.Name = "chkGenererSuivi";
            this.chkGenererSuivi.Size = new System.Drawing.Size(294, 36);
            this.chkGenererSuivi.TabIndex = 45;
            this.chkGenererSuivi.Text = "Générer un suivi dans la fiche de chacun des clients concernés par l'envoie de masse";
            this.chkGenererSuivi.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(804, 308);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(349, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "* Le suivi est généré seulement après avoir cliqué sur \"Envoie complété\"";
            // 
            // btnEnvoieCompleter
            // 
            this.btnEnvoieCompleter.Image = null;
            this.btnEnvoieCompleter.Location = new System.Drawing.Point(807, 352);
            this.btnEnvoieCompleter.Name = "btnEnvoieCompleter";
            this.btnEnvoieCompleter.Size = new System.Drawing.Size(108, 23);
            this.btnEnvoieCompleter.TabIndex = 47;
            this.btnEnvoieCompleter.Text = "Envoie complété";
            this.btnEnvoieCompleter.Click += new System.EventHandler(this.btnEnvoieCompleter_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.WindowFrame, false);
            this.btnAnnuler.ColorScheme.ButtonBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.ColorScheme.ButtonText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(921, 352);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(108, 23);
            this.btnAnnuler.TabIndex = 48;
            this.btnAnnuler.Text = "Envoie annulé";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // chkClientFrancais
            // 
            this.chkClientFrancais.AutoSize = true;
            this.chkClientFrancais.Checked = true;
            this.chkClientFrancais.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClientFrancais.Location = new System.Drawing.Point(12, 155);
            this.chkClientFrancais.Name = "chkClientFrancais";
            this.chkClientFrancais.Size = new System.Drawing.Size(103, 19);
            this.chkClientFrancais.TabIndex = 49;
            this.chkClientFrancais.Text = "Client français";
            this.chkClientFrancais.UseVisualStyleBackColor = true;
            // 
            // chkClientAnglais
            // 
            this.chkClientAnglais.AutoSize = true;
            this.chkClientAnglais.Checked = true;
            this.chkClientAnglais.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClientAnglais.Location = new System.Drawing.Point(131, 155);
            this.chkClientAnglais.Name = "chkClientAnglais";
            this.chkClientAnglais.Size = new System.Drawing.Size(100, 19);
            this.chkClientAnglais.TabIndex = 50;
            this.chkClientAnglais.Text = "Client anglais";
            this.chkClientAnglais.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 16);
            this.label3.TabIndex = 51;
            this.label3.Text = "ÉTAPE 01";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(388, 15);
            this.label4.TabIndex = 52;
            this.label4.Text = "Sélectionner les langues de communication et les contacts des clients";
            // 
            // lblClientsInclus
            // 
            this.lblClientsInclus.AutoSize = true;
            this.lblClientsInclus.Location = new System.Drawing.Point(264, 156);
            this.lblClientsInclus.Name = "lblClientsInclus";
            this.lblClientsInclus.Size = new System.Drawing.Size(154, 15);
            this.lblClientsInclus.TabIndex = 53;
            this.lblClientsInclus.Text = "Clients inclus dans l'envoie";
            // 
            // lblNbrClientsInclus
            // 
            this.lblNbrClientsInclus.Location = new System.Drawing.Point(467, 156);
            this.lblNbrClientsInclus.Name = "lblNbrClientsInclus";
            this.lblNbrClientsInclus.Size = new System.Drawing.Size(40, 15);
            this.lblNbrClientsInclus.TabIndex = 54;
            this.lblNbrClientsInclus.Text = "0";
            this.lblNbrClientsInclus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(527, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(148, 15);
            this.label5.TabIndex = 56;
            this.label5.Text = "Exclure les clients désirés";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(527, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 16);
            this.label6.TabIndex = 55;
            this.label6.Text = "ÉTAPE 02";
            // 
            // btnExclureClient
            // 
            this.btnExclureClient.Image = null;
            this.btnExclureClient.Location = new System.Drawing.Point(530, 151);
            this.btnExclureClient.Name = "btnExclureClient";
            this.btnExclureClient.Size = new System.Drawing.Size(196, 23);
            this.btnExclureClient.TabIndex = 58;
            this.btnExclureClient.Text = "Exclure les clients désirés";
            this.btnExclureClient.Click += new System.EventHandler(this.btnExclureClient_Click);
            // 
            // dgvClientsExclus
            // 
            this.dgvClientsExclus.AllowUserToAddRows = false;
            this.dgvClientsExclus.AllowUserToDeleteRows = false;
            this.dgvClientsExclus.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvClientsExclus.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvClientsExclus.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvClientsExclus.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClientsExclus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvClientsExclus.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClientsExclus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvClientsExclus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClientsExclus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColClientsExclus,
            this.ColSupprimerClientsExclus});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClientsExclus.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvClientsExclus.EnableHeadersVisualStyles = false;
            this.dgvClientsExclus.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClientsExclus.Location = new System.Drawing.Point(530, 180);
            this.dgvClientsExclus.MultiSelect = false;
            this.dgvClientsExclus.Name = "dgvClientsExclus";
            this.dgvClientsExclus.RowHeadersVisible = false;
            this.dgvClientsExclus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClientsExclus.Size = new System.Drawing.Size(240, 450);
            this.dgvClientsExclus.TabIndex = 57;
            this.dgvClientsExclus.TabStop = false;
            this.dgvClientsExclus.VirtualMode = true;
            this.dgvClientsExclus.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClientsExclus_CellClick);
            this.dgvClientsExclus.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvClientsExclus_CellValueNeeded);
            // 
            // ColClientsExclus
            // 
            this.ColClientsExclus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClientsExclus.HeaderText = "Client";
            this.ColClientsExclus.Name = "ColClientsExclus";
            this.ColClientsExclus.ReadOnly = true;
            // 
            // ColSupprimerClientsExclus
            // 
            this.ColSupprimerClientsExclus.HeaderText = "";
            this.ColSupprimerClientsExclus.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerClientsExclus.Name = "ColSupprimerClientsExclus";
            this.ColSupprimerClientsExclus.ReadOnly = true;
            this.ColSupprimerClientsExclus.Width = 30;
            // 
            // dgvClientsInclus
            // 
            this.dgvClientsInclus.AllowUserToAddRows = false;
            this.dgvClientsInclus.AllowUserToDeleteRows = false;
            this.dgvClientsInclus.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvClientsInclus.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvClientsInclus.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvClientsInclus.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClientsInclus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvClientsInclus.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClientsInclus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvClientsInclus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClientsInclus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColClientsInclus});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClientsInclus.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvClientsInclus.EnableHeadersVisualStyles = false;
            this.dgvClientsInclus.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClientsInclus.Location = new System.Drawing.Point(267, 180);
            this.dgvClientsInclus.MultiSelect = false;
            this.dgvClientsInclus.Name = "dgvClientsInclus";
            this.dgvClientsInclus.ReadOnly = true;
            this.dgvClientsInclus.RowHeadersVisible = false;
            this.dgvClientsInclus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClientsInclus.Size = new System.Drawing.Size(240, 450);
            this.dgvClientsInclus.TabIndex = 0;
            this.dgvClientsInclus.TabStop = false;
            this.dgvClientsInclus.VirtualMode = true;
            this.dgvClientsInclus.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvClientsInclus_CellFormatting);
            this.dgvClientsInclus.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvClientsInclus_CellValueNeeded);
            // 
            // ColClientsInclus
            // 
            this.ColClientsInclus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClientsInclus.HeaderText = "Client";
            this.ColClientsInclus.Name = "ColClientsInclus";
            this.ColClientsInclus.ReadOnly = true;
            // 
            // dgvDepartements
            // 
            this.dgvDepartements.AllowUserToAddRows = false;
            this.dgvDepartements.AllowUserToDeleteRows = false;
            this.dgvDepartements.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDepartements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvDepartements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDepartements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDepartements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDepartements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDepartements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvDepartements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDepartements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDepartement,
            this.ColSelectionner});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDepartements.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvDepartements.EnableHeadersVisualStyles = false;
            this.dgvDepartements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDepartements.Location = new System.Drawing.Point(12, 180);
            this.dgvDepartements.MultiSelect = false;
            this.dgvDepartements.Name = "dgvDepartements";
            this.dgvDepartements.RowHeadersVisible = false;
            this.dgvDepartements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDepartements.Size = new System.Drawing.Size(240, 450);
            this.dgvDepartements.TabIndex = 0;
            this.dgvDepartements.TabStop = false;
            this.dgvDepartements.VirtualMode = true;
            this.dgvDepartements.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDepartements_CellContentClick);
            this.dgvDepartements.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvDepartements_CellPainting);
            this.dgvDepartements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDepartements_CellValueNeeded);
            this.dgvDepartements.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDepartements_CellValuePushed);
            this.dgvDepartements.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDepartements_ColumnHeaderMouseClick);
            this.dgvDepartements.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDepartements_ColumnHeaderMouseDoubleClick);
            // 
            // ColDepartement
            // 
            this.ColDepartement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDepartement.HeaderText = "Contacts";
            this.ColDepartement.Name = "ColDepartement";
            this.ColDepartement.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(804, 108);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(193, 15);
            this.label7.TabIndex = 60;
            this.label7.Text = "Ouvrir l'application de messagerie";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(804, 92);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 16);
            this.label8.TabIndex = 59;
            this.label8.Text = "ÉTAPE 03";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(804, 237);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(127, 15);
            this.label9.TabIndex = 62;
            this.label9.Text = "Générer un suivi CRM";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(804, 221);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 16);
            this.label10.TabIndex = 61;
            this.label10.Text = "ÉTAPE 04";
            // 
            // chkExclureBeta
            // 
            this.chkExclureBeta.AutoSize = true;
            this.chkExclureBeta.Checked = true;
            this.chkExclureBeta.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExclureBeta.Location = new System.Drawing.Point(12, 139);
            this.chkExclureBeta.Name = "chkExclureBeta";
            this.chkExclureBeta.Size = new System.Drawing.Size(113, 19);
            this.chkExclureBeta.TabIndex = 63;
            this.chkExclureBeta.Text = "Exclure les beta";
            this.chkExclureBeta.UseVisualStyleBackColor = true;
            // 
            // frmEnvoieDeMasse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1171, 644);
            this.Controls.Add(this.chkExclureBeta);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnExclureClient);
            this.Controls.Add(this.dgvClientsExclus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblNbrClientsInclus);
            this.Controls.Add(this.lblClientsInclus);
            this.Controls.Add(this.dgvClientsInclus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkClientAnglais);
            this.Controls.Add(this.chkClientFrancais);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnEnvoieCompleter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkGenererSuivi);
            this.Controls.Add(this.btnOuvrirApplicationMessagerie);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvDepartements);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmEnvoieDeMasse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Envoie de masse";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientsExclus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClientsInclus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepartements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvDepartements;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDepartement;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QButton btnOuvrirApplicationMessagerie;
        private System.Windows.Forms.CheckBox chkGenererSuivi;
        private System.Windows.Forms.Label label2;
        private Qios.DevSuite.Components.QButton btnEnvoieCompleter;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private System.Windows.Forms.CheckBox chkClientFrancais;
        private System.Windows.Forms.CheckBox chkClientAnglais;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvClientsInclus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientsInclus;
        private System.Windows.Forms.Label lblClientsInclus;
        private System.Windows.Forms.Label lblNbrClientsInclus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvClientsExclus;
        private Qios.DevSuite.Components.QButton btnExclureClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientsExclus;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerClientsExclus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkExclureBeta;
    }
}
