namespace RENSATIX
{
    partial class frmListeMouvementInventaire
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListeMouvementInventaire));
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
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderDetail = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblLibelle = new System.Windows.Forms.Label();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.cmbSuccursales = new System.Windows.Forms.ComboBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtTransaction = new System.Windows.Forms.TextBox();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.cmbActionPosee = new System.Windows.Forms.ComboBox();
            this.cmbProvenance = new System.Windows.Forms.ComboBox();
            this.lblLegende = new System.Windows.Forms.Label();
            this.nudMois = new System.Windows.Forms.NumericUpDown();
            this.lblAfficherLes = new System.Windows.Forms.Label();
            this.lblDerniersMois = new System.Windows.Forms.Label();
            this.chkExclureActivitesSansIncidenceEnMain = new System.Windows.Forms.CheckBox();
            this.dgvMouvement = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Transaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValeurModifiee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Commande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Usager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Succursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Provenance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMouvement)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(255, 30);
            this.qToolBar1.TabIndex = 286;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmImprimer,
            this.qitmViderDetail});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.EntreeDesDonnees.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmViderDetail
            // 
            this.qitmViderDetail.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderDetail.Icon")));
            this.qitmViderDetail.Title = RENSATIX.Strings.en_CA.EntreeDesDonnees.ViderEcran;
            this.qitmViderDetail.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderDetail_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1351, 28);
            this.qRibbonCaption1.TabIndex = 287;
            this.qRibbonCaption1.Text = "ListeMouvementInventaire";
            // 
            // lblLibelle
            // 
            this.lblLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLibelle.Location = new System.Drawing.Point(181, 99);
            this.lblLibelle.Name = "lblLibelle";
            this.lblLibelle.Size = new System.Drawing.Size(940, 30);
            this.lblLibelle.TabIndex = 288;
            this.lblLibelle.Text = "label1";
            this.lblLibelle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSuccursale
            // 
            this.lblSuccursale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSuccursale.AutoSize = true;
            this.lblSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccursale.Location = new System.Drawing.Point(1093, 45);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Size = new System.Drawing.Size(74, 15);
            this.lblSuccursale.TabIndex = 293;
            this.lblSuccursale.Text = "Succursales";
            // 
            // cmbSuccursales
            // 
            this.cmbSuccursales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSuccursales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursales.FormattingEnabled = true;
            this.cmbSuccursales.Location = new System.Drawing.Point(1173, 44);
            this.cmbSuccursales.Name = "cmbSuccursales";
            this.cmbSuccursales.Size = new System.Drawing.Size(166, 23);
            this.cmbSuccursales.TabIndex = 292;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(14, 167);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(109, 21);
            this.txtDate.TabIndex = 295;
            this.txtDate.TextChanged += new System.EventHandler(this.txtDate_TextChanged);
            // 
            // txtTransaction
            // 
            this.txtTransaction.Location = new System.Drawing.Point(128, 167);
            this.txtTransaction.Name = "txtTransaction";
            this.txtTransaction.Size = new System.Drawing.Size(83, 21);
            this.txtTransaction.TabIndex = 296;
            this.txtTransaction.TextChanged += new System.EventHandler(this.txtTransaction_TextChanged);
            // 
            // txtUsager
            // 
            this.txtUsager.Location = new System.Drawing.Point(979, 167);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(100, 21);
            this.txtUsager.TabIndex = 297;
            this.txtUsager.TextChanged += new System.EventHandler(this.txtUsager_TextChanged);
            // 
            // cmbActionPosee
            // 
            this.cmbActionPosee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionPosee.FormattingEnabled = true;
            this.cmbActionPosee.Location = new System.Drawing.Point(1183, 165);
            this.cmbActionPosee.Name = "cmbActionPosee";
            this.cmbActionPosee.Size = new System.Drawing.Size(53, 23);
            this.cmbActionPosee.TabIndex = 300;
            // 
            // cmbProvenance
            // 
            this.cmbProvenance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvenance.FormattingEnabled = true;
            this.cmbProvenance.Location = new System.Drawing.Point(1239, 165);
            this.cmbProvenance.Name = "cmbProvenance";
            this.cmbProvenance.Size = new System.Drawing.Size(100, 23);
            this.cmbProvenance.TabIndex = 301;
            // 
            // lblLegende
            // 
            this.lblLegende.AutoSize = true;
            this.lblLegende.Location = new System.Drawing.Point(16, 77);
            this.lblLegende.Name = "lblLegende";
            this.lblLegende.Size = new System.Drawing.Size(41, 15);
            this.lblLegende.TabIndex = 302;
            this.lblLegende.Text = "label1";
            // 
            // nudMois
            // 
            this.nudMois.Location = new System.Drawing.Point(88, 132);
            this.nudMois.Name = "nudMois";
            this.nudMois.Size = new System.Drawing.Size(35, 21);
            this.nudMois.TabIndex = 303;
            this.nudMois.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudMois.ValueChanged += new System.EventHandler(this.nudMois_ValueChanged);
            // 
            // lblAfficherLes
            // 
            this.lblAfficherLes.AutoSize = true;
            this.lblAfficherLes.Location = new System.Drawing.Point(16, 134);
            this.lblAfficherLes.Name = "lblAfficherLes";
            this.lblAfficherLes.Size = new System.Drawing.Size(66, 15);
            this.lblAfficherLes.TabIndex = 304;
            this.lblAfficherLes.Text = "Afficher les";
            // 
            // lblDerniersMois
            // 
            this.lblDerniersMois.AutoSize = true;
            this.lblDerniersMois.Location = new System.Drawing.Point(129, 134);
            this.lblDerniersMois.Name = "lblDerniersMois";
            this.lblDerniersMois.Size = new System.Drawing.Size(82, 15);
            this.lblDerniersMois.TabIndex = 305;
            this.lblDerniersMois.Text = "derniers mois";
            // 
            // chkExclureActivitesSansIncidenceEnMain
            // 
            this.chkExclureActivitesSansIncidenceEnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkExclureActivitesSansIncidenceEnMain.Location = new System.Drawing.Point(1085, 79);
            this.chkExclureActivitesSansIncidenceEnMain.Name = "chkExclureActivitesSansIncidenceEnMain";
            this.chkExclureActivitesSansIncidenceEnMain.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkExclureActivitesSansIncidenceEnMain.Size = new System.Drawing.Size(212, 34);
            this.chkExclureActivitesSansIncidenceEnMain.TabIndex = 306;
            this.chkExclureActivitesSansIncidenceEnMain.Text = "Exclure les activités qui n\'ont pas d\'impact sur la quantité en main";
            this.chkExclureActivitesSansIncidenceEnMain.UseVisualStyleBackColor = true;
            this.chkExclureActivitesSansIncidenceEnMain.CheckedChanged += new System.EventHandler(this.chkExclureActivitesSansIncidenceEnMain_CheckedChanged);
            // 
            // dgvMouvement
            // 
            this.dgvMouvement.AllowUserToAddRows = false;
            this.dgvMouvement.AllowUserToDeleteRows = false;
            this.dgvMouvement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvMouvement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMouvement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMouvement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvMouvement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvMouvement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMouvement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMouvement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMouvement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMouvement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Date,
            this.Transaction,
            this.ColTypeTransaction,
            this.ColLoc,
            this.ValeurModifiee,
            this.EnMain,
            this.Reserve,
            this.Commande,
            this.Cout,
            this.ColCommentaire,
            this.Usager,
            this.Succursale,
            this.Type,
            this.Provenance});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMouvement.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMouvement.EnableHeadersVisualStyles = false;
            this.dgvMouvement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvMouvement.Location = new System.Drawing.Point(14, 190);
            this.dgvMouvement.MultiSelect = false;
            this.dgvMouvement.Name = "dgvMouvement";
            this.dgvMouvement.ReadOnly = true;
            this.dgvMouvement.RowHeadersVisible = false;
            this.dgvMouvement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMouvement.Size = new System.Drawing.Size(1325, 626);
            this.dgvMouvement.TabIndex = 294;
            this.dgvMouvement.TabStop = false;
            this.dgvMouvement.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMouvement_CellClick);
            this.dgvMouvement.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMouvement_CellFormatting);
            // 
            // Date
            // 
            this.Date.DataPropertyName = "dateMouvement";
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Width = 115;
            // 
            // Transaction
            // 
            this.Transaction.DataPropertyName = "noTransaction";
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Blue;
            this.Transaction.DefaultCellStyle = dataGridViewCellStyle4;
            this.Transaction.HeaderText = "Trans.";
            this.Transaction.Name = "Transaction";
            this.Transaction.ReadOnly = true;
            this.Transaction.Width = 85;
            // 
            // ColTypeTransaction
            // 
            this.ColTypeTransaction.DataPropertyName = "GetTypeTransactionToString";
            this.ColTypeTransaction.HeaderText = "Type transaction";
            this.ColTypeTransaction.Name = "ColTypeTransaction";
            this.ColTypeTransaction.ReadOnly = true;
            // 
            // ColLoc
            // 
            this.ColLoc.DataPropertyName = "Localisation";
            this.ColLoc.HeaderText = "Localisation";
            this.ColLoc.Name = "ColLoc";
            this.ColLoc.ReadOnly = true;
            this.ColLoc.Width = 90;
            // 
            // ValeurModifiee
            // 
            this.ValeurModifiee.DataPropertyName = "valeurModifie";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.ValeurModifiee.DefaultCellStyle = dataGridViewCellStyle5;
            this.ValeurModifiee.HeaderText = "Valeur modifiée";
            this.ValeurModifiee.Name = "ValeurModifiee";
            this.ValeurModifiee.ReadOnly = true;
            // 
            // EnMain
            // 
            this.EnMain.DataPropertyName = "qteEnMain";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = null;
            this.EnMain.DefaultCellStyle = dataGridViewCellStyle6;
            this.EnMain.HeaderText = "En main";
            this.EnMain.Name = "EnMain";
            this.EnMain.ReadOnly = true;
            // 
            // Reserve
            // 
            this.Reserve.DataPropertyName = "qteRes";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = null;
            this.Reserve.DefaultCellStyle = dataGridViewCellStyle7;
            this.Reserve.HeaderText = "Réservé";
            this.Reserve.Name = "Reserve";
            this.Reserve.ReadOnly = true;
            // 
            // Commande
            // 
            this.Commande.DataPropertyName = "qteComm";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Commande.DefaultCellStyle = dataGridViewCellStyle8;
            this.Commande.HeaderText = "Commandé";
            this.Commande.Name = "Commande";
            this.Commande.ReadOnly = true;
            // 
            // Cout
            // 
            this.Cout.DataPropertyName = "cout";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "C2";
            dataGridViewCellStyle9.NullValue = null;
            this.Cout.DefaultCellStyle = dataGridViewCellStyle9;
            this.Cout.HeaderText = "Coût";
            this.Cout.Name = "Cout";
            this.Cout.ReadOnly = true;
            this.Cout.Width = 70;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCommentaire.DataPropertyName = "commentaire";
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            // 
            // Usager
            // 
            this.Usager.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Usager.DataPropertyName = "usernameUsager";
            this.Usager.HeaderText = "Usager";
            this.Usager.Name = "Usager";
            this.Usager.ReadOnly = true;
            // 
            // Succursale
            // 
            this.Succursale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Succursale.DataPropertyName = "nomSuccursale";
            this.Succursale.HeaderText = "Succ.";
            this.Succursale.Name = "Succursale";
            this.Succursale.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "actionPoseeString";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Type.DefaultCellStyle = dataGridViewCellStyle10;
            this.Type.HeaderText = "Action posée";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Width = 55;
            // 
            // Provenance
            // 
            this.Provenance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Provenance.DataPropertyName = "provenanceString";
            this.Provenance.HeaderText = "Provenance";
            this.Provenance.Name = "Provenance";
            this.Provenance.ReadOnly = true;
            // 
            // frmListeMouvementInventaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1351, 825);
            this.Controls.Add(this.chkExclureActivitesSansIncidenceEnMain);
            this.Controls.Add(this.lblDerniersMois);
            this.Controls.Add(this.lblAfficherLes);
            this.Controls.Add(this.nudMois);
            this.Controls.Add(this.lblLegende);
            this.Controls.Add(this.cmbProvenance);
            this.Controls.Add(this.cmbActionPosee);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.txtTransaction);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.dgvMouvement);
            this.Controls.Add(this.lblSuccursale);
            this.Controls.Add(this.cmbSuccursales);
            this.Controls.Add(this.lblLibelle);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmListeMouvementInventaire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ListeMouvementInventaire";
            this.Shown += new System.EventHandler(this.frmListeMouvementInventaire_Shown);
            this.SizeChanged += new System.EventHandler(this.frmListeMouvementInventaire_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMouvement)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolItem qitmViderDetail;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblLibelle;
        private System.Windows.Forms.Label lblSuccursale;
        private System.Windows.Forms.ComboBox cmbSuccursales;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvMouvement;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtTransaction;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.ComboBox cmbActionPosee;
        private System.Windows.Forms.ComboBox cmbProvenance;
        private System.Windows.Forms.Label lblLegende;
        private System.Windows.Forms.NumericUpDown nudMois;
        private System.Windows.Forms.Label lblAfficherLes;
        private System.Windows.Forms.Label lblDerniersMois;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Transaction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeTransaction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValeurModifiee;
        private System.Windows.Forms.DataGridViewTextBoxColumn EnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn Commande;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cout;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn Usager;
        private System.Windows.Forms.DataGridViewTextBoxColumn Succursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Provenance;
        private System.Windows.Forms.CheckBox chkExclureActivitesSansIncidenceEnMain;
    }
}
