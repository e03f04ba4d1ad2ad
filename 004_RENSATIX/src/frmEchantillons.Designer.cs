namespace RENSATIX
{
    partial class frmEchantillons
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
            this.qitmNouveau = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRechercher = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRetour = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblNumero = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.lblNomClient = new System.Windows.Forms.Label();
            this.lblPieces = new System.Windows.Forms.Label();
            this.txtPieces = new System.Windows.Forms.TextBox();
            this.lblDepot = new System.Windows.Forms.Label();
            this.txtDepot = new System.Windows.Forms.TextBox();
            this.chkAppele = new System.Windows.Forms.CheckBox();
            this.lblModePaiement = new System.Windows.Forms.Label();
            this.cmbModePaiement = new System.Windows.Forms.ComboBox();
            this.dgvProduits = new System.Windows.Forms.DataGridView();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(600, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Échantillons";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(400, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmNouveau,
            this.qitmRechercher,
            this.qitmEnregistrer,
            this.qitmRetour});
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            this.qitmNouveau.Title = "Nouveau";
            this.qitmNouveau.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNouveau_MenuItemActivated);
            this.qitmRechercher.Title = "Rechercher";
            this.qitmRechercher.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRechercher_MenuItemActivated);
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            this.qitmRetour.Title = "Retour";
            this.qitmRetour.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRetour_MenuItemActivated);
            this.lblNumero.AutoSize = true;
            this.lblNumero.Location = new System.Drawing.Point(420, 40);
            this.lblNumero.Name = "lblNumero";
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(12, 70);
            this.lblClient.Name = "lblClient";
            this.lblClient.Text = "Client";
            this.txtClient.Location = new System.Drawing.Point(100, 67);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(120, 21);
            this.txtClient.TabIndex = 0;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            this.lblNomClient.AutoSize = true;
            this.lblNomClient.Location = new System.Drawing.Point(230, 70);
            this.lblNomClient.Name = "lblNomClient";
            this.lblPieces.AutoSize = true;
            this.lblPieces.Location = new System.Drawing.Point(12, 98);
            this.lblPieces.Name = "lblPieces";
            this.lblPieces.Text = "Pièces";
            this.txtPieces.Location = new System.Drawing.Point(100, 95);
            this.txtPieces.Name = "txtPieces";
            this.txtPieces.Size = new System.Drawing.Size(480, 21);
            this.txtPieces.TabIndex = 1;
            this.lblDepot.AutoSize = true;
            this.lblDepot.Location = new System.Drawing.Point(12, 126);
            this.lblDepot.Name = "lblDepot";
            this.lblDepot.Text = "Dépôt";
            this.txtDepot.Location = new System.Drawing.Point(100, 123);
            this.txtDepot.Name = "txtDepot";
            this.txtDepot.Size = new System.Drawing.Size(120, 21);
            this.txtDepot.TabIndex = 2;
            this.chkAppele.AutoSize = true;
            this.chkAppele.Location = new System.Drawing.Point(240, 125);
            this.chkAppele.Name = "chkAppele";
            this.chkAppele.TabIndex = 3;
            this.chkAppele.Text = "Appelé";
            this.lblModePaiement.AutoSize = true;
            this.lblModePaiement.Location = new System.Drawing.Point(320, 126);
            this.lblModePaiement.Name = "lblModePaiement";
            this.lblModePaiement.Text = "Mode de paiement";
            this.cmbModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiement.Location = new System.Drawing.Point(430, 123);
            this.cmbModePaiement.Name = "cmbModePaiement";
            this.cmbModePaiement.Size = new System.Drawing.Size(158, 21);
            this.cmbModePaiement.TabIndex = 5;
            this.dgvProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduits.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProduit,
            this.ColRetour});
            this.dgvProduits.Location = new System.Drawing.Point(12, 156);
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.Size = new System.Drawing.Size(576, 292);
            this.dgvProduits.TabIndex = 4;
            this.ColProduit.FillWeight = 150F;
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColRetour.FillWeight = 50F;
            this.ColRetour.HeaderText = "Retourné";
            this.ColRetour.Name = "ColRetour";
            this.ColRetour.ReadOnly = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.dgvProduits);
            this.Controls.Add(this.chkAppele);
            this.Controls.Add(this.cmbModePaiement);
            this.Controls.Add(this.lblModePaiement);
            this.Controls.Add(this.txtDepot);
            this.Controls.Add(this.lblDepot);
            this.Controls.Add(this.txtPieces);
            this.Controls.Add(this.lblPieces);
            this.Controls.Add(this.lblNomClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblNumero);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEchantillons";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Échantillons";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmNouveau;
        private Qios.DevSuite.Components.QToolItem qitmRechercher;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmRetour;
        private System.Windows.Forms.Label lblNumero;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label lblNomClient;
        private System.Windows.Forms.Label lblPieces;
        private System.Windows.Forms.TextBox txtPieces;
        private System.Windows.Forms.Label lblDepot;
        private System.Windows.Forms.TextBox txtDepot;
        private System.Windows.Forms.CheckBox chkAppele;
        private System.Windows.Forms.Label lblModePaiement;
        private System.Windows.Forms.ComboBox cmbModePaiement;
        private System.Windows.Forms.DataGridView dgvProduits;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRetour;
    }
}
