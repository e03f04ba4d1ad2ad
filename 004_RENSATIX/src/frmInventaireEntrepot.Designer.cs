namespace RENSATIX
{
    partial class frmInventaireEntrepot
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRechercher = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAjouterQte = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblProduit = new System.Windows.Forms.Label();
            this.txtProduit = new System.Windows.Forms.TextBox();
            this.lblStock = new System.Windows.Forms.Label();
            this.cmbStock = new System.Windows.Forms.ComboBox();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.dgvLocalisations = new System.Windows.Forms.DataGridView();
            this.ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLocalisations)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(640, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Inventaire d'entrepôt";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(320, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmRechercher,
            this.qitmAjouterQte});
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            this.qitmRechercher.Title = "Rechercher";
            this.qitmRechercher.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRechercher_MenuItemActivated);
            this.qitmAjouterQte.Title = "Ajouter une quantité";
            this.qitmAjouterQte.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterQte_MenuItemActivated);
            this.lblProduit.AutoSize = true;
            this.lblProduit.Location = new System.Drawing.Point(12, 70);
            this.lblProduit.Name = "lblProduit";
            this.lblProduit.Text = "Produit";
            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Location = new System.Drawing.Point(80, 67);
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(120, 21);
            this.txtProduit.TabIndex = 0;
            this.txtProduit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProduit_KeyDown);
            this.lblStock.AutoSize = true;
            this.lblStock.Location = new System.Drawing.Point(208, 70);
            this.lblStock.Name = "lblStock";
            this.lblStock.Text = "Stock";
            this.cmbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStock.Location = new System.Drawing.Point(250, 67);
            this.cmbStock.Name = "cmbStock";
            this.cmbStock.Size = new System.Drawing.Size(100, 23);
            this.cmbStock.TabIndex = 1;
            this.cmbStock.SelectedIndexChanged += new System.EventHandler(this.cmbStockOuSuccursale_SelectedIndexChanged);
            this.lblSuccursale.AutoSize = true;
            this.lblSuccursale.Location = new System.Drawing.Point(370, 70);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Text = "Succursale";
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.Location = new System.Drawing.Point(450, 67);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(178, 23);
            this.cmbSuccursale.TabIndex = 2;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbStockOuSuccursale_SelectedIndexChanged);
            this.lblDescription.Location = new System.Drawing.Point(12, 98);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(616, 20);
            this.dgvLocalisations.AllowUserToAddRows = false;
            this.dgvLocalisations.AllowUserToDeleteRows = false;
            this.dgvLocalisations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLocalisations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLocalisations.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLocalisations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLocalisation,
            this.ColQuantite});
            this.dgvLocalisations.Location = new System.Drawing.Point(12, 124);
            this.dgvLocalisations.Name = "dgvLocalisations";
            this.dgvLocalisations.ReadOnly = true;
            this.dgvLocalisations.RowHeadersVisible = false;
            this.dgvLocalisations.Size = new System.Drawing.Size(616, 324);
            this.dgvLocalisations.TabIndex = 3;
            this.ColLocalisation.FillWeight = 150F;
            this.ColLocalisation.HeaderText = "Localisation";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColQuantite.FillWeight = 50F;
            this.ColQuantite.HeaderText = "Quantité";
            this.ColQuantite.Name = "ColQuantite";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 460);
            this.Controls.Add(this.dgvLocalisations);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.lblSuccursale);
            this.Controls.Add(this.cmbStock);
            this.Controls.Add(this.lblStock);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.lblProduit);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmInventaireEntrepot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inventaire d'entrepôt";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLocalisations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmRechercher;
        private Qios.DevSuite.Components.QToolItem qitmAjouterQte;
        private System.Windows.Forms.Label lblProduit;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.Label lblStock;
        private System.Windows.Forms.ComboBox cmbStock;
        private System.Windows.Forms.Label lblSuccursale;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.DataGridView dgvLocalisations;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQuantite;
    }
}
