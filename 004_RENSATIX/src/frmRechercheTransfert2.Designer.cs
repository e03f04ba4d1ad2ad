namespace RENSATIX
{
    partial class frmRechercheTransfert2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheTransfert2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderChamps = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTransfert = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNoTransfert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDepart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDestination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteTransfere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinale = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkAfficherFinale = new System.Windows.Forms.CheckBox();
            this.chkAfficherProduits = new System.Windows.Forms.CheckBox();
            this.txtNoTransfert = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtDepart = new System.Windows.Forms.TextBox();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.txtProduit = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtUsager = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfert)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1248, 28);
            this.qRibbonCaption1.TabIndex = 5;
            this.qRibbonCaption1.Text = "Liste des transferts";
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
            this.qToolBar1.Size = new System.Drawing.Size(285, 30);
            this.qToolBar1.TabIndex = 6;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmSelectionner,
            this.qitmViderChamps});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.RechercheTransferts.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = RENSATIX.Strings.en_CA.RechercheTransferts.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // qitmViderChamps
            // 
            this.qitmViderChamps.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderChamps.Icon")));
            this.qitmViderChamps.Title = RENSATIX.Strings.en_CA.RechercheTransferts.ViderEcran;
            this.qitmViderChamps.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderChamps_MenuItemActivated);
            // 
            // dgvTransfert
            // 
            this.dgvTransfert.AllowUserToAddRows = false;
            this.dgvTransfert.AllowUserToDeleteRows = false;
            this.dgvTransfert.AllowUserToResizeRows = false;
            this.dgvTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTransfert.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTransfert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransfert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNoTransfert,
            this.ColDateRequise,
            this.ColDepart,
            this.ColDestination,
            this.ColProduit,
            this.ColDescription,
            this.ColQteTransfere,
            this.ColUsager,
            this.ColFinale});
            this.dgvTransfert.Location = new System.Drawing.Point(12, 97);
            this.dgvTransfert.MultiSelect = false;
            this.dgvTransfert.Name = "dgvTransfert";
            this.dgvTransfert.ReadOnly = true;
            this.dgvTransfert.RowHeadersVisible = false;
            this.dgvTransfert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransfert.Size = new System.Drawing.Size(1224, 658);
            this.dgvTransfert.TabIndex = 7;
            this.dgvTransfert.TabStop = false;
            this.dgvTransfert.VirtualMode = true;
            this.dgvTransfert.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransfert_CellMouseDoubleClick);
            this.dgvTransfert.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransfert_CellValueNeeded);
            this.dgvTransfert.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransfert_ColumnHeaderMouseClick);
            this.dgvTransfert.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTransfert_KeyDown);
            // 
            // ColNoTransfert
            // 
            this.ColNoTransfert.HeaderText = "Transfert";
            this.ColNoTransfert.Name = "ColNoTransfert";
            this.ColNoTransfert.ReadOnly = true;
            // 
            // ColDateRequise
            // 
            this.ColDateRequise.HeaderText = "Date requise";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            this.ColDateRequise.Width = 120;
            // 
            // ColDepart
            // 
            this.ColDepart.HeaderText = "Départ";
            this.ColDepart.Name = "ColDepart";
            this.ColDepart.ReadOnly = true;
            this.ColDepart.Width = 180;
            // 
            // ColDestination
            // 
            this.ColDestination.HeaderText = "Destination";
            this.ColDestination.Name = "ColDestination";
            this.ColDestination.ReadOnly = true;
            this.ColDestination.Width = 180;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit/Stock";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.Width = 160;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQteTransfere
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteTransfere.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColQteTransfere.HeaderText = "Qté trans.";
            this.ColQteTransfere.Name = "ColQteTransfere";
            this.ColQteTransfere.ReadOnly = true;
            this.ColQteTransfere.Width = 70;
            // 
            // ColUsager
            // 
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            this.ColUsager.Width = 120;
            // 
            // ColFinale
            // 
            this.ColFinale.HeaderText = "R. finale";
            this.ColFinale.Name = "ColFinale";
            this.ColFinale.ReadOnly = true;
            this.ColFinale.Width = 50;
            // 
            // chkAfficherFinale
            // 
            this.chkAfficherFinale.AutoSize = true;
            this.chkAfficherFinale.Location = new System.Drawing.Point(1052, 33);
            this.chkAfficherFinale.Name = "chkAfficherFinale";
            this.chkAfficherFinale.Size = new System.Drawing.Size(184, 19);
            this.chkAfficherFinale.TabIndex = 8;
            this.chkAfficherFinale.TabStop = false;
            this.chkAfficherFinale.Text = "Afficher les réceptions finales";
            this.chkAfficherFinale.UseVisualStyleBackColor = true;
            this.chkAfficherFinale.CheckedChanged += new System.EventHandler(this.chkAfficherFinale_CheckedChanged);
            // 
            // chkAfficherProduits
            // 
            this.chkAfficherProduits.AutoSize = true;
            this.chkAfficherProduits.Location = new System.Drawing.Point(1052, 50);
            this.chkAfficherProduits.Name = "chkAfficherProduits";
            this.chkAfficherProduits.Size = new System.Drawing.Size(132, 19);
            this.chkAfficherProduits.TabIndex = 9;
            this.chkAfficherProduits.TabStop = false;
            this.chkAfficherProduits.Text = "Afficher les produits";
            this.chkAfficherProduits.UseVisualStyleBackColor = true;
            this.chkAfficherProduits.CheckedChanged += new System.EventHandler(this.chkAfficherProduits_CheckedChanged);
            // 
            // txtNoTransfert
            // 
            this.txtNoTransfert.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoTransfert.Location = new System.Drawing.Point(12, 73);
            this.txtNoTransfert.Name = "txtNoTransfert";
            this.txtNoTransfert.Size = new System.Drawing.Size(100, 21);
            this.txtNoTransfert.TabIndex = 0;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(114, 73);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(117, 21);
            this.txtDate.TabIndex = 1;
            // 
            // txtDepart
            // 
            this.txtDepart.Location = new System.Drawing.Point(233, 73);
            this.txtDepart.Name = "txtDepart";
            this.txtDepart.Size = new System.Drawing.Size(178, 21);
            this.txtDepart.TabIndex = 2;
            // 
            // txtDestination
            // 
            this.txtDestination.Location = new System.Drawing.Point(413, 73);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(178, 21);
            this.txtDestination.TabIndex = 3;
            // 
            // txtProduit
            // 
            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Location = new System.Drawing.Point(593, 73);
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(158, 21);
            this.txtProduit.TabIndex = 4;
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(753, 73);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(241, 21);
            this.txtDescription.TabIndex = 5;
            // 
            // txtUsager
            // 
            this.txtUsager.Location = new System.Drawing.Point(1063, 73);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(120, 21);
            this.txtUsager.TabIndex = 6;
            // 
            // frmRechercheTransfert2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 767);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.txtDestination);
            this.Controls.Add(this.txtDepart);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtNoTransfert);
            this.Controls.Add(this.chkAfficherProduits);
            this.Controls.Add(this.chkAfficherFinale);
            this.Controls.Add(this.dgvTransfert);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheTransfert2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Liste des transferts";
            this.Shown += new System.EventHandler(this.frmRechercheTransfert2_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfert)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private Qios.DevSuite.Components.QToolItem qitmViderChamps;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTransfert;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoTransfert;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDepart;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDestination;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteTransfere;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFinale;
        private System.Windows.Forms.CheckBox chkAfficherFinale;
        private System.Windows.Forms.CheckBox chkAfficherProduits;
        private System.Windows.Forms.TextBox txtNoTransfert;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtDepart;
        private System.Windows.Forms.TextBox txtDestination;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtUsager;
    }
}
