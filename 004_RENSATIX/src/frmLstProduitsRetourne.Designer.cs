namespace RENSATIX
{
    partial class frmLstProduitsRetourne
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLstProduitsRetourne));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colDateRetour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdresseLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSuccursaleRetour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDateRetour = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtAdresse = new System.Windows.Forms.TextBox();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.txtProduit = new System.Windows.Forms.TextBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.chkAffProduitsTraites = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1238, 28);
            this.qRibbonCaption1.TabIndex = 35;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Retour de marchandise à l'entrepôt";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.MinimumSize = new System.Drawing.Size(100, 25);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(160, 30);
            this.qToolBar1.TabIndex = 44;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmImprimer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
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
            this.colDateRetour,
            this.colClient,
            this.colAdresseLivraison,
            this.colReference,
            this.colLigne,
            this.colProduit,
            this.colQuantite,
            this.colSuccursaleRetour});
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
            this.dgvProduits.Location = new System.Drawing.Point(12, 90);
            this.dgvProduits.MultiSelect = false;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.ReadOnly = true;
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduits.Size = new System.Drawing.Size(1214, 632);
            this.dgvProduits.TabIndex = 45;
            this.dgvProduits.TabStop = false;
            this.dgvProduits.VirtualMode = true;
            this.dgvProduits.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduits_CellClick);
            this.dgvProduits.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduits_CellFormatting);
            this.dgvProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValueNeeded);
            this.dgvProduits.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduits_ColumnHeaderMouseClick);
            // 
            // colDateRetour
            // 
            this.colDateRetour.HeaderText = "Date retour";
            this.colDateRetour.Name = "colDateRetour";
            this.colDateRetour.ReadOnly = true;
            // 
            // colClient
            // 
            this.colClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colClient.HeaderText = "Client";
            this.colClient.Name = "colClient";
            this.colClient.ReadOnly = true;
            // 
            // colAdresseLivraison
            // 
            this.colAdresseLivraison.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdresseLivraison.DefaultCellStyle = dataGridViewCellStyle4;
            this.colAdresseLivraison.HeaderText = "Adresse de livraison / Détail";
            this.colAdresseLivraison.Name = "colAdresseLivraison";
            this.colAdresseLivraison.ReadOnly = true;
            // 
            // colReference
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.colReference.DefaultCellStyle = dataGridViewCellStyle5;
            this.colReference.HeaderText = "Référence";
            this.colReference.Name = "colReference";
            this.colReference.ReadOnly = true;
            this.colReference.Width = 80;
            // 
            // colLigne
            // 
            this.colLigne.HeaderText = "Ligne";
            this.colLigne.Name = "colLigne";
            this.colLigne.ReadOnly = true;
            this.colLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLigne.Width = 40;
            // 
            // colProduit
            // 
            this.colProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProduit.HeaderText = "Produit";
            this.colProduit.Name = "colProduit";
            this.colProduit.ReadOnly = true;
            this.colProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colQuantite
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colQuantite.DefaultCellStyle = dataGridViewCellStyle6;
            this.colQuantite.HeaderText = "Quantité";
            this.colQuantite.Name = "colQuantite";
            this.colQuantite.ReadOnly = true;
            this.colQuantite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQuantite.Width = 80;
            // 
            // colSuccursaleRetour
            // 
            this.colSuccursaleRetour.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSuccursaleRetour.HeaderText = "Succursale retour";
            this.colSuccursaleRetour.Name = "colSuccursaleRetour";
            this.colSuccursaleRetour.ReadOnly = true;
            // 
            // txtDateRetour
            // 
            this.txtDateRetour.Location = new System.Drawing.Point(12, 66);
            this.txtDateRetour.Name = "txtDateRetour";
            this.txtDateRetour.Size = new System.Drawing.Size(99, 21);
            this.txtDateRetour.TabIndex = 0;
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(113, 66);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(226, 21);
            this.txtClient.TabIndex = 1;
            // 
            // txtAdresse
            // 
            this.txtAdresse.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAdresse.Location = new System.Drawing.Point(341, 66);
            this.txtAdresse.Name = "txtAdresse";
            this.txtAdresse.Size = new System.Drawing.Size(225, 21);
            this.txtAdresse.TabIndex = 2;
            // 
            // txtReference
            // 
            this.txtReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReference.Location = new System.Drawing.Point(568, 66);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(81, 21);
            this.txtReference.TabIndex = 3;
            // 
            // txtProduit
            // 
            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Location = new System.Drawing.Point(689, 66);
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(226, 21);
            this.txtProduit.TabIndex = 4;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(995, 66);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(231, 23);
            this.cmbSuccursale.TabIndex = 5;
            // 
            // chkAffProduitsTraites
            // 
            this.chkAffProduitsTraites.AutoSize = true;
            this.chkAffProduitsTraites.Location = new System.Drawing.Point(995, 34);
            this.chkAffProduitsTraites.Name = "chkAffProduitsTraites";
            this.chkAffProduitsTraites.Size = new System.Drawing.Size(168, 19);
            this.chkAffProduitsTraites.TabIndex = 46;
            this.chkAffProduitsTraites.Text = "Afficher les produits traités";
            this.chkAffProduitsTraites.UseVisualStyleBackColor = true;
            this.chkAffProduitsTraites.CheckedChanged += new System.EventHandler(this.chkAffProduitsTraites_CheckedChanged);
            // 
            // frmLstProduitsRetourne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 734);
            this.Controls.Add(this.chkAffProduitsTraites);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.txtAdresse);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtDateRetour);
            this.Controls.Add(this.dgvProduits);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLstProduitsRetourne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retour de marchandise à l'entrepôt";
            this.Shown += new System.EventHandler(this.frmLstProduitsRetourne_Shown);
            this.SizeChanged += new System.EventHandler(this.frmLstProduitsRetourne_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduits;
        private System.Windows.Forms.TextBox txtDateRetour;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtAdresse;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.CheckBox chkAffProduitsTraites;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateRetour;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdresseLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQuantite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSuccursaleRetour;
    }
}
