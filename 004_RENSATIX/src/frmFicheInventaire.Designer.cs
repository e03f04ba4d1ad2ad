namespace RENSATIX
{
    partial class frmFicheInventaire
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
            this.lblDescription = new System.Windows.Forms.Label();
            this.dgvInventaire = new System.Windows.Forms.DataGridView();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDisponible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(760, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Inventaire";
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
            this.txtProduit.Size = new System.Drawing.Size(180, 21);
            this.txtProduit.TabIndex = 0;
            this.txtProduit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProduit_KeyDown);
            this.lblStock.AutoSize = true;
            this.lblStock.Location = new System.Drawing.Point(280, 70);
            this.lblStock.Name = "lblStock";
            this.lblStock.Text = "Stock";
            this.cmbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStock.Location = new System.Drawing.Point(330, 67);
            this.cmbStock.Name = "cmbStock";
            this.cmbStock.Size = new System.Drawing.Size(120, 23);
            this.cmbStock.TabIndex = 1;
            this.cmbStock.SelectedIndexChanged += new System.EventHandler(this.cmbStock_SelectedIndexChanged);
            this.lblDescription.Location = new System.Drawing.Point(12, 98);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(736, 20);
            this.dgvInventaire.AllowUserToAddRows = false;
            this.dgvInventaire.AllowUserToDeleteRows = false;
            this.dgvInventaire.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInventaire.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvInventaire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInventaire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSuccursale,
            this.ColEnMain,
            this.ColReserve,
            this.ColCommande,
            this.ColDisponible,
            this.ColMin,
            this.ColMax});
            this.dgvInventaire.Location = new System.Drawing.Point(12, 124);
            this.dgvInventaire.Name = "dgvInventaire";
            this.dgvInventaire.ReadOnly = true;
            this.dgvInventaire.RowHeadersVisible = false;
            this.dgvInventaire.Size = new System.Drawing.Size(736, 324);
            this.dgvInventaire.TabIndex = 2;
            this.ColSuccursale.FillWeight = 90F;
            this.ColSuccursale.HeaderText = "Succursale / stock";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColEnMain.FillWeight = 40F;
            this.ColEnMain.HeaderText = "En main";
            this.ColEnMain.Name = "ColEnMain";
            this.ColReserve.FillWeight = 40F;
            this.ColReserve.HeaderText = "Réservé";
            this.ColReserve.Name = "ColReserve";
            this.ColCommande.FillWeight = 40F;
            this.ColCommande.HeaderText = "Commandé";
            this.ColCommande.Name = "ColCommande";
            this.ColDisponible.FillWeight = 40F;
            this.ColDisponible.HeaderText = "Disponible";
            this.ColDisponible.Name = "ColDisponible";
            this.ColMin.FillWeight = 30F;
            this.ColMin.HeaderText = "Min";
            this.ColMin.Name = "ColMin";
            this.ColMax.FillWeight = 30F;
            this.ColMax.HeaderText = "Max";
            this.ColMax.Name = "ColMax";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Controls.Add(this.dgvInventaire);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.cmbStock);
            this.Controls.Add(this.lblStock);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.lblProduit);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmFicheInventaire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inventaire";
            this.Shown += new System.EventHandler(this.frmFicheInventaire_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).EndInit();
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
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.DataGridView dgvInventaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDisponible;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMax;
    }
}
