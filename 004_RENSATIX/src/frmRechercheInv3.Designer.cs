namespace RENSATIX
{
    partial class frmRechercheInv3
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
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRechercher = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblMotsCles = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.lblCatalogue = new System.Windows.Forms.Label();
            this.lblResultat = new System.Windows.Forms.Label();
            this.txtMotsCles = new System.Windows.Forms.TextBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.cmbCatalogue = new System.Windows.Forms.ComboBox();
            this.chkAvecQteEnMain = new System.Windows.Forms.CheckBox();
            this.dgvProduits = new System.Windows.Forms.DataGridView();
            this.dgvStocks = new System.Windows.Forms.DataGridView();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckDisponible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckPrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStckFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStocks)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(984, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Recherche d'inventaire";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(450, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmRechercher,
            this.qitmSelectionner,
            this.qitmImprimer});
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            this.qitmRechercher.Title = "Rechercher";
            this.qitmRechercher.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRechercher_MenuItemActivated);
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            this.lblMotsCles.AutoSize = true;
            this.lblMotsCles.Location = new System.Drawing.Point(12, 66);
            this.lblMotsCles.Name = "lblMotsCles";
            this.lblMotsCles.Text = "Mots clés";
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(250, 66);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "Code produit";
            this.lblSuccursale.AutoSize = true;
            this.lblSuccursale.Location = new System.Drawing.Point(420, 66);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Text = "Succursale";
            this.lblCatalogue.AutoSize = true;
            this.lblCatalogue.Location = new System.Drawing.Point(600, 66);
            this.lblCatalogue.Name = "lblCatalogue";
            this.lblCatalogue.Text = "Catalogue";
            this.lblResultat.AutoSize = true;
            this.lblResultat.Location = new System.Drawing.Point(12, 112);
            this.lblResultat.Name = "lblResultat";
            this.txtMotsCles.Location = new System.Drawing.Point(12, 84);
            this.txtMotsCles.Name = "txtMotsCles";
            this.txtMotsCles.Size = new System.Drawing.Size(230, 21);
            this.txtMotsCles.TabIndex = 0;
            this.txtMotsCles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRecherche_KeyDown);
            this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.Location = new System.Drawing.Point(250, 84);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(160, 21);
            this.txtCode.TabIndex = 1;
            this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRecherche_KeyDown);
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.Location = new System.Drawing.Point(420, 84);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(170, 21);
            this.cmbSuccursale.TabIndex = 2;
            this.cmbCatalogue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCatalogue.Location = new System.Drawing.Point(600, 84);
            this.cmbCatalogue.Name = "cmbCatalogue";
            this.cmbCatalogue.Size = new System.Drawing.Size(170, 21);
            this.cmbCatalogue.TabIndex = 3;
            this.chkAvecQteEnMain.AutoSize = true;
            this.chkAvecQteEnMain.Location = new System.Drawing.Point(780, 86);
            this.chkAvecQteEnMain.Name = "chkAvecQteEnMain";
            this.chkAvecQteEnMain.TabIndex = 4;
            this.chkAvecQteEnMain.Text = "Avec quantité en main";
            this.dgvProduits.AllowUserToAddRows = false;
            this.dgvProduits.AllowUserToDeleteRows = false;
            this.dgvProduits.AllowUserToResizeRows = false;
            this.dgvProduits.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvProduits.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCode,
            this.ColDescription,
            this.ColCategorie,
            this.ColEnMain,
            this.ColReserve,
            this.ColCommande,
            this.ColPrix});
            this.dgvProduits.Location = new System.Drawing.Point(12, 132);
            this.dgvProduits.MultiSelect = false;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.ReadOnly = true;
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduits.Size = new System.Drawing.Size(960, 330);
            this.dgvProduits.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduits_CellDoubleClick);
            this.dgvProduits.SelectionChanged += new System.EventHandler(this.dgvProduits_SelectionChanged);
            this.ColCode.FillWeight = 80F;
            this.ColCode.HeaderText = "Produit";
            this.ColCode.Name = "ColCode";
            this.ColDescription.FillWeight = 160F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColCategorie.FillWeight = 80F;
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColEnMain.FillWeight = 50F;
            this.ColEnMain.HeaderText = "En main";
            this.ColEnMain.Name = "ColEnMain";
            this.ColReserve.FillWeight = 50F;
            this.ColReserve.HeaderText = "Réservé";
            this.ColReserve.Name = "ColReserve";
            this.ColCommande.FillWeight = 50F;
            this.ColCommande.HeaderText = "Commandé";
            this.ColCommande.Name = "ColCommande";
            this.ColPrix.FillWeight = 50F;
            this.ColPrix.HeaderText = "Prix";
            this.ColPrix.Name = "ColPrix";
            this.dgvStocks.AllowUserToAddRows = false;
            this.dgvStocks.AllowUserToDeleteRows = false;
            this.dgvStocks.AllowUserToResizeRows = false;
            this.dgvStocks.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvStocks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvStocks.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvStocks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColStckNumero,
            this.ColStckLocalisation,
            this.ColStckEnMain,
            this.ColStckReserve,
            this.ColStckCommande,
            this.ColStckDisponible,
            this.ColStckPrix,
            this.ColStckFournisseur});
            this.dgvStocks.Location = new System.Drawing.Point(12, 470);
            this.dgvStocks.MultiSelect = false;
            this.dgvStocks.Name = "dgvStocks";
            this.dgvStocks.ReadOnly = true;
            this.dgvStocks.RowHeadersVisible = false;
            this.dgvStocks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStocks.Size = new System.Drawing.Size(960, 220);
            this.dgvStocks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStocks_CellDoubleClick);
            this.ColStckNumero.FillWeight = 40F;
            this.ColStckNumero.HeaderText = "Stock";
            this.ColStckNumero.Name = "ColStckNumero";
            this.ColStckLocalisation.FillWeight = 120F;
            this.ColStckLocalisation.HeaderText = "Localisation";
            this.ColStckLocalisation.Name = "ColStckLocalisation";
            this.ColStckEnMain.FillWeight = 50F;
            this.ColStckEnMain.HeaderText = "En main";
            this.ColStckEnMain.Name = "ColStckEnMain";
            this.ColStckReserve.FillWeight = 50F;
            this.ColStckReserve.HeaderText = "Réservé";
            this.ColStckReserve.Name = "ColStckReserve";
            this.ColStckCommande.FillWeight = 50F;
            this.ColStckCommande.HeaderText = "Commandé";
            this.ColStckCommande.Name = "ColStckCommande";
            this.ColStckDisponible.FillWeight = 50F;
            this.ColStckDisponible.HeaderText = "Disponible";
            this.ColStckDisponible.Name = "ColStckDisponible";
            this.ColStckPrix.FillWeight = 50F;
            this.ColStckPrix.HeaderText = "Prix";
            this.ColStckPrix.Name = "ColStckPrix";
            this.ColStckFournisseur.FillWeight = 100F;
            this.ColStckFournisseur.HeaderText = "Fournisseur";
            this.ColStckFournisseur.Name = "ColStckFournisseur";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 700);
            this.Controls.Add(this.dgvStocks);
            this.Controls.Add(this.dgvProduits);
            this.Controls.Add(this.chkAvecQteEnMain);
            this.Controls.Add(this.cmbCatalogue);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.txtMotsCles);
            this.Controls.Add(this.lblResultat);
            this.Controls.Add(this.lblMotsCles);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblSuccursale);
            this.Controls.Add(this.lblCatalogue);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmRechercheInv3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche d'inventaire";
            this.Shown += new System.EventHandler(this.frmRechercheInv3_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStocks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmRechercher;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label lblMotsCles;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblSuccursale;
        private System.Windows.Forms.Label lblCatalogue;
        private System.Windows.Forms.Label lblResultat;
        private System.Windows.Forms.TextBox txtMotsCles;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.ComboBox cmbCatalogue;
        private System.Windows.Forms.CheckBox chkAvecQteEnMain;
        private System.Windows.Forms.DataGridView dgvProduits;
        private System.Windows.Forms.DataGridView dgvStocks;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckDisponible;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckPrix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStckFournisseur;
    }
}
