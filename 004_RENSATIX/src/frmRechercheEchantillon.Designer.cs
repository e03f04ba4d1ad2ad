namespace RENSATIX
{
    partial class frmRechercheEchantillon
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheEchantillon));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrEchantillon = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbEchQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvEchantillons = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.CloNoEchan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSortie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitEchan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtNoEchantillon = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtTel = new System.Windows.Forms.TextBox();
            this.txtSortie = new System.Windows.Forms.TextBox();
            this.txtProduit = new System.Windows.Forms.TextBox();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.txtSucc = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qrEchantillon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEchantillons)).BeginInit();
            this.SuspendLayout();
            // 
            // qrEchantillon
            // 
            this.qrEchantillon.Location = new System.Drawing.Point(0, 0);
            this.qrEchantillon.Name = "qrEchantillon";
            this.qrEchantillon.Size = new System.Drawing.Size(1053, 28);
            this.qrEchantillon.TabIndex = 2;
            this.qrEchantillon.Text = "Recherche des échantillons";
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
            this.qtbEchQuitter.Size = new System.Drawing.Size(274, 30);
            this.qtbEchQuitter.TabIndex = 10;
            this.qtbEchQuitter.TabStop = false;
            this.qtbEchQuitter.ToolBarIndex = 0;
            this.qtbEchQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner,
            this.qitmViderEcran});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = global::RENSATIX.Strings.en_CA.Echantillon.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider l\'écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // dgvEchantillons
            // 
            this.dgvEchantillons.AllowUserToAddRows = false;
            this.dgvEchantillons.AllowUserToDeleteRows = false;
            this.dgvEchantillons.AllowUserToResizeRows = false;
            this.dgvEchantillons.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEchantillons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEchantillons.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CloNoEchan,
            this.ColClient,
            this.ColTel,
            this.ColSortie,
            this.ColProduitEchan,
            this.ColUsager,
            this.ColSuccursale});
            this.dgvEchantillons.Location = new System.Drawing.Point(12, 101);
            this.dgvEchantillons.MultiSelect = false;
            this.dgvEchantillons.Name = "dgvEchantillons";
            this.dgvEchantillons.ReadOnly = true;
            this.dgvEchantillons.RowHeadersVisible = false;
            this.dgvEchantillons.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEchantillons.Size = new System.Drawing.Size(1029, 611);
            this.dgvEchantillons.TabIndex = 28;
            this.dgvEchantillons.TabStop = false;
            this.dgvEchantillons.VirtualMode = true;
            this.dgvEchantillons.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEchantillons_CellValueNeeded);
            this.dgvEchantillons.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEchantillons_ColumnHeaderMouseClick);
            this.dgvEchantillons.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEchantillons_KeyDown);
            this.dgvEchantillons.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvEchantillons_MouseDoubleClick);
            // 
            // CloNoEchan
            // 
            this.CloNoEchan.HeaderText = "No échan.";
            this.CloNoEchan.Name = "CloNoEchan";
            this.CloNoEchan.ReadOnly = true;
            this.CloNoEchan.Width = 60;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.FillWeight = 0.25F;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColTel
            // 
            this.ColTel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTel.FillWeight = 0.25F;
            this.ColTel.HeaderText = "Téléphones";
            this.ColTel.Name = "ColTel";
            this.ColTel.ReadOnly = true;
            // 
            // ColSortie
            // 
            this.ColSortie.HeaderText = "Sortie";
            this.ColSortie.Name = "ColSortie";
            this.ColSortie.ReadOnly = true;
            // 
            // ColProduitEchan
            // 
            this.ColProduitEchan.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColProduitEchan.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColProduitEchan.FillWeight = 0.5F;
            this.ColProduitEchan.HeaderText = "Produit";
            this.ColProduitEchan.Name = "ColProduitEchan";
            this.ColProduitEchan.ReadOnly = true;
            // 
            // ColUsager
            // 
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.HeaderText = "Succursale";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            this.ColSuccursale.Width = 30;
            // 
            // txtNoEchantillon
            // 
            this.txtNoEchantillon.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoEchantillon.Location = new System.Drawing.Point(12, 78);
            this.txtNoEchantillon.Name = "txtNoEchantillon";
            this.txtNoEchantillon.Size = new System.Drawing.Size(59, 21);
            this.txtNoEchantillon.TabIndex = 0;
            this.txtNoEchantillon.TextChanged += new System.EventHandler(this.txtNoEchantillon_TextChanged);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(73, 78);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(183, 21);
            this.txtClient.TabIndex = 1;
            this.txtClient.TextChanged += new System.EventHandler(this.txtClient_TextChanged);
            // 
            // txtTel
            // 
            this.txtTel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTel.Location = new System.Drawing.Point(258, 78);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(182, 21);
            this.txtTel.TabIndex = 2;
            this.txtTel.TextChanged += new System.EventHandler(this.txtTel_TextChanged);
            // 
            // txtSortie
            // 
            this.txtSortie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSortie.Location = new System.Drawing.Point(442, 78);
            this.txtSortie.Name = "txtSortie";
            this.txtSortie.Size = new System.Drawing.Size(97, 21);
            this.txtSortie.TabIndex = 3;
            this.txtSortie.TextChanged += new System.EventHandler(this.txtSortie_TextChanged);
            // 
            // txtProduit
            // 
            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Location = new System.Drawing.Point(541, 78);
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(366, 21);
            this.txtProduit.TabIndex = 4;
            this.txtProduit.TextChanged += new System.EventHandler(this.txtProduit_TextChanged);
            // 
            // txtUsager
            // 
            this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUsager.Location = new System.Drawing.Point(909, 78);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(98, 21);
            this.txtUsager.TabIndex = 5;
            this.txtUsager.TextChanged += new System.EventHandler(this.txtUsager_TextChanged);
            // 
            // txtSucc
            // 
            this.txtSucc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSucc.Location = new System.Drawing.Point(1009, 78);
            this.txtSucc.Name = "txtSucc";
            this.txtSucc.Size = new System.Drawing.Size(32, 21);
            this.txtSucc.TabIndex = 6;
            this.txtSucc.TextChanged += new System.EventHandler(this.txtSucc_TextChanged);
            // 
            // frmRechercheEchantillon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1053, 724);
            this.Controls.Add(this.txtSucc);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.txtSortie);
            this.Controls.Add(this.txtTel);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtNoEchantillon);
            this.Controls.Add(this.dgvEchantillons);
            this.Controls.Add(this.qtbEchQuitter);
            this.Controls.Add(this.qrEchantillon);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmRechercheEchantillon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des échantillons";
            this.Shown += new System.EventHandler(this.frmRechercheEchantillon_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrEchantillon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEchantillons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrEchantillon;
        private Qios.DevSuite.Components.QToolBar qtbEchQuitter;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private CustomCtrl.CustomDataGridView dgvEchantillons;
        private System.Windows.Forms.TextBox txtNoEchantillon;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn CloNoEchan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSortie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitEchan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.TextBox txtTel;
        private System.Windows.Forms.TextBox txtSortie;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.TextBox txtUsager;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private System.Windows.Forms.TextBox txtSucc;
    }
}
