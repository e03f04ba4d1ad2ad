namespace RENSATIX
{
    partial class frmHistoriqueLigneLivraisonTraite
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistoriqueLigneLivraisonTraite));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvLigneHistorique = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblUsager = new System.Windows.Forms.Label();
            this.btnRechercherUsager = new System.Windows.Forms.Button();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlDate = new RENSATIX.Flickering.CustomPanel();
            this.chxDateDu = new ControlesRensatix.ChoixDate();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chxDateAu = new ControlesRensatix.ChoixDate();
            this.cmbActionPosee = new System.Windows.Forms.ComboBox();
            this.cmbProduit = new System.Windows.Forms.ComboBox();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColActionPosee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneHistorique)).BeginInit();
            this.pnlDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1035, 28);
            this.qRibbonCaption1.TabIndex = 106;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Historique des lignes traitées";
            // 
            // dgvLigneHistorique
            // 
            this.dgvLigneHistorique.AllowUserToAddRows = false;
            this.dgvLigneHistorique.AllowUserToDeleteRows = false;
            this.dgvLigneHistorique.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLigneHistorique.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLigneHistorique.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLigneHistorique.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLigneHistorique.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLigneHistorique.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLigneHistorique.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLigneHistorique.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLigneHistorique.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLigneHistorique.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColDate,
            this.ColUsager,
            this.ColActionPosee,
            this.ColValeur});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLigneHistorique.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLigneHistorique.EnableHeadersVisualStyles = false;
            this.dgvLigneHistorique.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLigneHistorique.Location = new System.Drawing.Point(10, 141);
            this.dgvLigneHistorique.MultiSelect = false;
            this.dgvLigneHistorique.Name = "dgvLigneHistorique";
            this.dgvLigneHistorique.RowHeadersVisible = false;
            this.dgvLigneHistorique.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvLigneHistorique.Size = new System.Drawing.Size(1015, 472);
            this.dgvLigneHistorique.TabIndex = 125;
            this.dgvLigneHistorique.TabStop = false;
            this.dgvLigneHistorique.VirtualMode = true;
            this.dgvLigneHistorique.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLigneHistorique_CellValueNeeded);
            this.dgvLigneHistorique.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLigneHistorique_ColumnHeaderMouseClick);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(9, 105);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1015, 2);
            this.label6.TabIndex = 129;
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
            this.qToolBar1.Size = new System.Drawing.Size(255, 30);
            this.qToolBar1.TabIndex = 130;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmRafraichir});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = RENSATIX.Strings.en_CA.ListeDesTransactions.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = RENSATIX.Strings.en_CA.ListeDesTransactions.ViderEcran;
            this.qitmViderEcran.ToolTip = "";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = "Rafraîchir";
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // lblUsager
            // 
            this.lblUsager.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUsager.Location = new System.Drawing.Point(196, 78);
            this.lblUsager.Name = "lblUsager";
            this.lblUsager.Size = new System.Drawing.Size(282, 21);
            this.lblUsager.TabIndex = 134;
            this.lblUsager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherUsager
            // 
            this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUsager.Location = new System.Drawing.Point(167, 77);
            this.btnRechercherUsager.Name = "btnRechercherUsager";
            this.btnRechercherUsager.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherUsager.TabIndex = 133;
            this.btnRechercherUsager.TabStop = false;
            this.btnRechercherUsager.UseVisualStyleBackColor = true;
            this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
            // 
            // txtUsager
            // 
            this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUsager.Location = new System.Drawing.Point(65, 78);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(96, 21);
            this.txtUsager.TabIndex = 131;
            this.txtUsager.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsager_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 15);
            this.label1.TabIndex = 132;
            this.label1.Text = "Usager";
            // 
            // pnlDate
            // 
            this.pnlDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDate.Controls.Add(this.chxDateDu);
            this.pnlDate.Controls.Add(this.label3);
            this.pnlDate.Controls.Add(this.label4);
            this.pnlDate.Controls.Add(this.chxDateAu);
            this.pnlDate.Location = new System.Drawing.Point(833, 37);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(190, 64);
            this.pnlDate.TabIndex = 135;
            // 
            // chxDateDu
            // 
            this.chxDateDu.CalendrierOuvert = false;
            this.chxDateDu.Date = new System.DateTime(2019, 6, 20, 0, 0, 0, 0);
            this.chxDateDu.DateSaisie = null;
            this.chxDateDu.DateTexte = null;
            this.chxDateDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateDu.FormatAfficheDate = null;
            this.chxDateDu.Location = new System.Drawing.Point(46, 7);
            this.chxDateDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateDu.Name = "chxDateDu";
            this.chxDateDu.Size = new System.Drawing.Size(140, 23);
            this.chxDateDu.TabIndex = 67;
            this.chxDateDu.DateValide += new System.EventHandler(this.chxDateDu_DateValide);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 15);
            this.label3.TabIndex = 62;
            this.label3.Text = "Du";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 15);
            this.label4.TabIndex = 63;
            this.label4.Text = "Au";
            // 
            // chxDateAu
            // 
            this.chxDateAu.CalendrierOuvert = false;
            this.chxDateAu.Date = new System.DateTime(2019, 6, 20, 0, 0, 0, 0);
            this.chxDateAu.DateSaisie = null;
            this.chxDateAu.DateTexte = null;
            this.chxDateAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateAu.FormatAfficheDate = null;
            this.chxDateAu.Location = new System.Drawing.Point(46, 36);
            this.chxDateAu.MinimumSize = new System.Drawing.Size(27, 27);
            this.chxDateAu.Name = "chxDateAu";
            this.chxDateAu.Size = new System.Drawing.Size(140, 27);
            this.chxDateAu.TabIndex = 68;
            this.chxDateAu.DateValide += new System.EventHandler(this.chxDateAu_DateValide);
            // 
            // cmbActionPosee
            // 
            this.cmbActionPosee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionPosee.DropDownWidth = 220;
            this.cmbActionPosee.FormattingEnabled = true;
            this.cmbActionPosee.Location = new System.Drawing.Point(774, 113);
            this.cmbActionPosee.Name = "cmbActionPosee";
            this.cmbActionPosee.Size = new System.Drawing.Size(148, 23);
            this.cmbActionPosee.TabIndex = 136;
            this.cmbActionPosee.SelectedIndexChanged += new System.EventHandler(this.cmbActionPosee_SelectedIndexChanged);
            // 
            // cmbProduit
            // 
            this.cmbProduit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduit.DropDownWidth = 220;
            this.cmbProduit.FormattingEnabled = true;
            this.cmbProduit.Location = new System.Drawing.Point(11, 113);
            this.cmbProduit.Name = "cmbProduit";
            this.cmbProduit.Size = new System.Drawing.Size(186, 23);
            this.cmbProduit.TabIndex = 137;
            this.cmbProduit.SelectedIndexChanged += new System.EventHandler(this.cmbProduit_SelectedIndexChanged);
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 40;
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduit.FillWeight = 0.3F;
            this.ColProduit.HeaderText = "Produit/Stock";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 0.7F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColDate
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 130;
            // 
            // ColUsager
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColUsager.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            this.ColUsager.Width = 120;
            // 
            // ColActionPosee
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColActionPosee.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColActionPosee.HeaderText = "Action posée";
            this.ColActionPosee.Name = "ColActionPosee";
            this.ColActionPosee.ReadOnly = true;
            this.ColActionPosee.Width = 150;
            // 
            // ColValeur
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColValeur.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColValeur.HeaderText = "Valeur modifiée";
            this.ColValeur.Name = "ColValeur";
            this.ColValeur.ReadOnly = true;
            // 
            // frmHistoriqueLigneLivraisonTraite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1035, 617);
            this.Controls.Add(this.cmbProduit);
            this.Controls.Add(this.cmbActionPosee);
            this.Controls.Add(this.pnlDate);
            this.Controls.Add(this.lblUsager);
            this.Controls.Add(this.btnRechercherUsager);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgvLigneHistorique);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmHistoriqueLigneLivraisonTraite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Historique des lignes traitées";
            this.Shown += new System.EventHandler(this.frmHistoriqueLigneLivraisonTraite_Shown);
            this.SizeChanged += new System.EventHandler(this.frmHistoriqueLigneLivraisonTraite_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneHistorique)).EndInit();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLigneHistorique;
        private System.Windows.Forms.Label label6;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
        private System.Windows.Forms.Label lblUsager;
        private System.Windows.Forms.Button btnRechercherUsager;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.Label label1;
        private RENSATIX.Flickering.CustomPanel pnlDate;
        private ControlesRensatix.ChoixDate chxDateDu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private ControlesRensatix.ChoixDate chxDateAu;
        private System.Windows.Forms.ComboBox cmbActionPosee;
        private System.Windows.Forms.ComboBox cmbProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColActionPosee;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValeur;
    }
}
