namespace RENSATIX
{
    partial class frmRechercheVendeur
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheVendeur));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtPrenom = new System.Windows.Forms.TextBox();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.dgvVendeur = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendeur)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(514, 28);
            this.qRibbonCaption1.TabIndex = 64;
            this.qRibbonCaption1.Text = RENSATIX.Strings.en_CA.RechercheVendeurs.RechercheVendeur;
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Controls.Add(this.qToolBar2);
            this.qToolBarHost1.Controls.Add(this.qToolBar1);
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qToolBarHost1.Size = new System.Drawing.Size(514, 34);
            this.qToolBarHost1.TabIndex = 66;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(210, 2);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 210;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(212, 30);
            this.qToolBar2.TabIndex = 10;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 1;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmVider});
            // 
            // qitmVider
            // 
            this.qitmVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmVider.Icon")));
            this.qitmVider.Title = RENSATIX.Strings.en_CA.RechercheVendeurs.ViderEcran;
            this.qitmVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmVider_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(2, 2);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(176, 30);
            this.qToolBar1.TabIndex = 8;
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
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.RechercheVendeurs.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = RENSATIX.Strings.en_CA.RechercheVendeurs.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // txtPrenom
            // 
            this.txtPrenom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrenom.Location = new System.Drawing.Point(299, 76);
            this.txtPrenom.Name = "txtPrenom";
            this.txtPrenom.Size = new System.Drawing.Size(212, 21);
            this.txtPrenom.TabIndex = 69;
            this.txtPrenom.TextChanged += new System.EventHandler(this.txtPrenom_TextChanged);
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Location = new System.Drawing.Point(122, 76);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(174, 21);
            this.txtNom.TabIndex = 68;
            this.txtNom.TextChanged += new System.EventHandler(this.txtNom_TextChanged);
            // 
            // txtNumero
            // 
            this.txtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Location = new System.Drawing.Point(5, 76);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(116, 21);
            this.txtNumero.TabIndex = 67;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            // 
            // dgvVendeur
            // 
            this.dgvVendeur.AllowUserToAddRows = false;
            this.dgvVendeur.AllowUserToDeleteRows = false;
            this.dgvVendeur.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVendeur.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumero,
            this.colNom,
            this.colPrenom});
            this.dgvVendeur.Location = new System.Drawing.Point(5, 106);
            this.dgvVendeur.MultiSelect = false;
            this.dgvVendeur.Name = "dgvVendeur";
            this.dgvVendeur.RowHeadersVisible = false;
            this.dgvVendeur.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVendeur.Size = new System.Drawing.Size(506, 644);
            this.dgvVendeur.TabIndex = 72;
            this.dgvVendeur.DoubleClick += new System.EventHandler(this.dgvVendeur_DoubleClick);
            this.dgvVendeur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvVendeur_KeyUp);
            // 
            // colNumero
            // 
            this.colNumero.HeaderText = RENSATIX.Strings.en_CA.RechercheVendeurs.Numero;
            this.colNumero.Name = "colNumero";
            // 
            // colNom
            // 
            this.colNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNom.HeaderText = RENSATIX.Strings.en_CA.RechercheVendeurs.Nom;
            this.colNom.Name = "colNom";
            // 
            // colPrenom
            // 
            this.colPrenom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPrenom.HeaderText = RENSATIX.Strings.en_CA.RechercheVendeurs.Prenom;
            this.colPrenom.Name = "colPrenom";
            // 
            // frmRechercheVendeur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 759);
            this.Controls.Add(this.dgvVendeur);
            this.Controls.Add(this.txtPrenom);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheVendeur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = RENSATIX.Strings.en_CA.RechercheVendeurs.RechercheVendeur;
            this.Load += new System.EventHandler(this.frmRechercheVendeur_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendeur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmVider;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.TextBox txtPrenom;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.TextBox txtNumero;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrenom;
    }
}
