namespace RENSATIX
{
    partial class frmRetourEchantillons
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRetourEchantillons));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNoEchantillon = new System.Windows.Forms.TextBox();
            this.qtbEchQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblInfo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDepot = new System.Windows.Forms.TextBox();
            this.txtMtnRemis = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbTerminalPaiement = new System.Windows.Forms.ComboBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpDate = new ControlesRensatix.ChoixDate();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbModePaiement = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dgvRemboursement = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdRemboursement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReboursement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColIdReglement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvProduit = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdEchanDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetourne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSucc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkPaiementMoto = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRemboursement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(894, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = "Retour des échantillons";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "No de l'échantillon";
            // 
            // txtNoEchantillon
            // 
            this.txtNoEchantillon.Location = new System.Drawing.Point(136, 78);
            this.txtNoEchantillon.Name = "txtNoEchantillon";
            this.txtNoEchantillon.ReadOnly = true;
            this.txtNoEchantillon.Size = new System.Drawing.Size(80, 21);
            this.txtNoEchantillon.TabIndex = 3;
            this.txtNoEchantillon.TabStop = false;
            // 
            // qtbEchQuitter
            // 
            this.qtbEchQuitter.Configuration.CanClose = false;
            this.qtbEchQuitter.Configuration.CanCustomize = false;
            this.qtbEchQuitter.Configuration.CanMove = false;
            this.qtbEchQuitter.Location = new System.Drawing.Point(0, 28);
            this.qtbEchQuitter.Name = "qtbEchQuitter";
            this.qtbEchQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbEchQuitter.RequestedPosition = 2;
            this.qtbEchQuitter.RowIndex = 0;
            this.qtbEchQuitter.Size = new System.Drawing.Size(167, 30);
            this.qtbEchQuitter.TabIndex = 10;
            this.qtbEchQuitter.TabStop = false;
            this.qtbEchQuitter.ToolBarIndex = 0;
            this.qtbEchQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmConfirmer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Annuler";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblInfo.Location = new System.Drawing.Point(24, 105);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(336, 140);
            this.lblInfo.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(225, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Dépôt";
            // 
            // txtDepot
            // 
            this.txtDepot.Location = new System.Drawing.Point(280, 76);
            this.txtDepot.Name = "txtDepot";
            this.txtDepot.ReadOnly = true;
            this.txtDepot.Size = new System.Drawing.Size(80, 21);
            this.txtDepot.TabIndex = 13;
            this.txtDepot.TabStop = false;
            this.txtDepot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMtnRemis
            // 
            this.txtMtnRemis.Location = new System.Drawing.Point(88, 44);
            this.txtMtnRemis.Name = "txtMtnRemis";
            this.txtMtnRemis.Size = new System.Drawing.Size(100, 21);
            this.txtMtnRemis.TabIndex = 0;
            this.txtMtnRemis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMtnRemis.Click += new System.EventHandler(this.txtMtnRemis_Click);
            this.txtMtnRemis.Validating += new System.ComponentModel.CancelEventHandler(this.txtMtnRemis_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 15);
            this.label3.TabIndex = 14;
            this.label3.Text = "Mtn. remis";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel1.Controls.Add(this.chkPaiementMoto);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.cmbTerminalPaiement);
            this.panel1.Controls.Add(this.cmbSuccursale);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.dtpDate);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cmbModePaiement);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtMtnRemis);
            this.panel1.Location = new System.Drawing.Point(366, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(516, 103);
            this.panel1.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(224, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 32);
            this.label7.TabIndex = 44;
            this.label7.Text = "Terminal de paiement";
            // 
            // cmbTerminalPaiement
            // 
            this.cmbTerminalPaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTerminalPaiement.FormattingEnabled = true;
            this.cmbTerminalPaiement.Location = new System.Drawing.Point(341, 45);
            this.cmbTerminalPaiement.Name = "cmbTerminalPaiement";
            this.cmbTerminalPaiement.Size = new System.Drawing.Size(172, 23);
            this.cmbTerminalPaiement.TabIndex = 43;
            this.cmbTerminalPaiement.SelectedIndexChanged += new System.EventHandler(this.cmbTerminalPaiement_SelectedIndexChanged);
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(341, 14);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(172, 23);
            this.cmbSuccursale.TabIndex = 17;
            this.cmbSuccursale.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(224, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 15);
            this.label6.TabIndex = 18;
            this.label6.Text = "Succursale";
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = new System.DateTime(2023, 5, 10, 0, 0, 0, 0);
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(88, 15);
            this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(122, 23);
            this.dtpDate.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 15);
            this.label5.TabIndex = 16;
            this.label5.Text = "Date";
            // 
            // cmbModePaiement
            // 
            this.cmbModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiement.FormattingEnabled = true;
            this.cmbModePaiement.Location = new System.Drawing.Point(341, 76);
            this.cmbModePaiement.Name = "cmbModePaiement";
            this.cmbModePaiement.Size = new System.Drawing.Size(172, 23);
            this.cmbModePaiement.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(224, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 15);
            this.label4.TabIndex = 15;
            this.label4.Text = "Mode de paiement";
            // 
            // dgvRemboursement
            // 
            this.dgvRemboursement.AllowUserToAddRows = false;
            this.dgvRemboursement.AllowUserToDeleteRows = false;
            this.dgvRemboursement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvRemboursement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRemboursement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRemboursement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRemboursement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRemboursement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRemboursement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRemboursement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRemboursement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdRemboursement,
            this.ColDate,
            this.ColReboursement,
            this.ColMode,
            this.ColSupprimer,
            this.ColIdReglement});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRemboursement.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRemboursement.EnableHeadersVisualStyles = false;
            this.dgvRemboursement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRemboursement.Location = new System.Drawing.Point(366, 143);
            this.dgvRemboursement.MultiSelect = false;
            this.dgvRemboursement.Name = "dgvRemboursement";
            this.dgvRemboursement.ReadOnly = true;
            this.dgvRemboursement.RowHeadersVisible = false;
            this.dgvRemboursement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRemboursement.Size = new System.Drawing.Size(516, 270);
            this.dgvRemboursement.TabIndex = 17;
            this.dgvRemboursement.TabStop = false;
            this.dgvRemboursement.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRemboursement_CellClick);
            // 
            // ColIdRemboursement
            // 
            this.ColIdRemboursement.HeaderText = "IdRemboursement";
            this.ColIdRemboursement.Name = "ColIdRemboursement";
            this.ColIdRemboursement.ReadOnly = true;
            this.ColIdRemboursement.Visible = false;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date remboursement";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 135;
            // 
            // ColReboursement
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColReboursement.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColReboursement.HeaderText = "Remboursement";
            this.ColReboursement.Name = "ColReboursement";
            this.ColReboursement.ReadOnly = true;
            this.ColReboursement.Width = 110;
            // 
            // ColMode
            // 
            this.ColMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColMode.HeaderText = "Mode de paiement";
            this.ColMode.Name = "ColMode";
            this.ColMode.ReadOnly = true;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // ColIdReglement
            // 
            this.ColIdReglement.HeaderText = "IdReglement";
            this.ColIdReglement.Name = "ColIdReglement";
            this.ColIdReglement.ReadOnly = true;
            this.ColIdReglement.Visible = false;
            // 
            // dgvProduit
            // 
            this.dgvProduit.AllowUserToAddRows = false;
            this.dgvProduit.AllowUserToDeleteRows = false;
            this.dgvProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvProduit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvProduit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdEchanDtl,
            this.ColProduit,
            this.ColRetourne,
            this.ColSucc});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvProduit.EnableHeadersVisualStyles = false;
            this.dgvProduit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.Location = new System.Drawing.Point(24, 248);
            this.dgvProduit.MultiSelect = false;
            this.dgvProduit.Name = "dgvProduit";
            this.dgvProduit.RowHeadersVisible = false;
            this.dgvProduit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduit.Size = new System.Drawing.Size(336, 165);
            this.dgvProduit.TabIndex = 15;
            this.dgvProduit.TabStop = false;
            // 
            // ColIdEchanDtl
            // 
            this.ColIdEchanDtl.HeaderText = "IdEchanDtl";
            this.ColIdEchanDtl.Name = "ColIdEchanDtl";
            this.ColIdEchanDtl.ReadOnly = true;
            this.ColIdEchanDtl.Visible = false;
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColProduit.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            // 
            // ColRetourne
            // 
            this.ColRetourne.HeaderText = "Retourné";
            this.ColRetourne.Name = "ColRetourne";
            this.ColRetourne.Width = 30;
            // 
            // ColSucc
            // 
            this.ColSucc.HeaderText = "Succ.";
            this.ColSucc.Name = "ColSucc";
            this.ColSucc.ReadOnly = true;
            this.ColSucc.Width = 40;
            // 
            // chkPaiementMoto
            // 
            this.chkPaiementMoto.Location = new System.Drawing.Point(9, 69);
            this.chkPaiementMoto.Name = "chkPaiementMoto";
            this.chkPaiementMoto.Size = new System.Drawing.Size(201, 37);
            this.chkPaiementMoto.TabIndex = 160;
            this.chkPaiementMoto.Text = "Est un paiement à distance (MOTO)";
            this.chkPaiementMoto.UseVisualStyleBackColor = true;
            this.chkPaiementMoto.Visible = false;
            // 
            // frmRetourEchantillons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 425);
            this.Controls.Add(this.dgvRemboursement);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvProduit);
            this.Controls.Add(this.txtDepot);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.qtbEchQuitter);
            this.Controls.Add(this.txtNoEchantillon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmRetourEchantillons";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retour des échantillons";
            this.Shown += new System.EventHandler(this.frmRetourEchantillons_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRemboursement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNoEchantillon;
        private Qios.DevSuite.Components.QToolBar qtbEchQuitter;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDepot;
        private System.Windows.Forms.TextBox txtMtnRemis;
        private System.Windows.Forms.Label label3;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdEchanDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColRetourne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSucc;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbModePaiement;
        private System.Windows.Forms.Label label4;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvRemboursement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdRemboursement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReboursement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMode;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdReglement;
        private ControlesRensatix.ChoixDate dtpDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbTerminalPaiement;
        private System.Windows.Forms.CheckBox chkPaiementMoto;
    }
}
