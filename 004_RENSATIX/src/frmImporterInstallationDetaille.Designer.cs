namespace RENSATIX
{
    partial class frmImporterInstallationDetaille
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
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvBonDeTravail = new System.Windows.Forms.DataGridView();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteLivre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteALivrer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBonDeTravail)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(760, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Importer les bons de travail";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(200, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmSelectionner});
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            this.dgvBonDeTravail.AllowUserToAddRows = false;
            this.dgvBonDeTravail.AllowUserToDeleteRows = false;
            this.dgvBonDeTravail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBonDeTravail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBonDeTravail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvBonDeTravail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSelectionner,
            this.ColProduit,
            this.ColDescription,
            this.ColQuantite,
            this.ColQteLivre,
            this.ColQteALivrer});
            this.dgvBonDeTravail.Location = new System.Drawing.Point(12, 64);
            this.dgvBonDeTravail.Name = "dgvBonDeTravail";
            this.dgvBonDeTravail.RowHeadersVisible = false;
            this.dgvBonDeTravail.Size = new System.Drawing.Size(736, 324);
            this.dgvBonDeTravail.TabIndex = 0;
            this.dgvBonDeTravail.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvBonDeTravail_DataError);
            this.ColSelectionner.FillWeight = 20F;
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColProduit.FillWeight = 60F;
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColDescription.FillWeight = 120F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColQuantite.FillWeight = 50F;
            this.ColQuantite.HeaderText = "Quantité";
            this.ColQuantite.Name = "ColQuantite";
            this.ColQuantite.ReadOnly = true;
            this.ColQteLivre.FillWeight = 40F;
            this.ColQteLivre.HeaderText = "Livré";
            this.ColQteLivre.Name = "ColQteLivre";
            this.ColQteLivre.ReadOnly = true;
            this.ColQteALivrer.FillWeight = 40F;
            this.ColQteALivrer.HeaderText = "À importer";
            this.ColQteALivrer.Name = "ColQteALivrer";
            this.ColQteALivrer.ValueType = typeof(decimal);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 400);
            this.Controls.Add(this.dgvBonDeTravail);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmImporterInstallationDetaille";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importer les bons de travail";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBonDeTravail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.DataGridView dgvBonDeTravail;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQuantite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteLivre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteALivrer;
    }
}
