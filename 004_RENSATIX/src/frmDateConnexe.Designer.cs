namespace RENSATIX
{
    partial class frmDateConnexe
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
            this.dgvOccurences = new System.Windows.Forms.DataGridView();
            this.ColCompteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOccurences)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(820, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Dates connexes";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(120, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter});
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            this.dgvOccurences.AllowUserToAddRows = false;
            this.dgvOccurences.AllowUserToDeleteRows = false;
            this.dgvOccurences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOccurences.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOccurences.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvOccurences.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompteur,
            this.ColDate,
            this.ColFourn,
            this.ColStatut,
            this.ColLivraison,
            this.ColCommentaire});
            this.dgvOccurences.Location = new System.Drawing.Point(12, 64);
            this.dgvOccurences.Name = "dgvOccurences";
            this.dgvOccurences.ReadOnly = true;
            this.dgvOccurences.RowHeadersVisible = false;
            this.dgvOccurences.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOccurences.Size = new System.Drawing.Size(796, 364);
            this.dgvOccurences.TabIndex = 0;
            this.ColCompteur.FillWeight = 20F;
            this.ColCompteur.HeaderText = "#";
            this.ColCompteur.Name = "ColCompteur";
            this.ColDate.FillWeight = 60F;
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColFourn.FillWeight = 60F;
            this.ColFourn.HeaderText = "Fournisseur";
            this.ColFourn.Name = "ColFourn";
            this.ColStatut.FillWeight = 40F;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColLivraison.FillWeight = 30F;
            this.ColLivraison.HeaderText = "Livraison";
            this.ColLivraison.Name = "ColLivraison";
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 440);
            this.Controls.Add(this.dgvOccurences);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmDateConnexe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dates connexes";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOccurences)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private System.Windows.Forms.DataGridView dgvOccurences;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
    }
}
