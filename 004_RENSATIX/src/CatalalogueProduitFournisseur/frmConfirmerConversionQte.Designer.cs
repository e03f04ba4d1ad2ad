namespace RENSATIX.CatalalogueProduitFournisseur
{
    partial class frmConfirmerConversionQte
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfirmerConversionQte));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnulerSynchro = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmerEtSynchroniser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dgvProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCodeProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteMarchand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(856, 23);
            this.qRibbonCaption1.TabIndex = 137;
            this.qRibbonCaption1.Text = "Confirmer les quantités du fournisseur";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(2, 22);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(364, 30);
            this.qToolBar1.TabIndex = 298;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnulerSynchro,
            this.qitmConfirmerEtSynchroniser});
            // 
            // qitmAnnulerSynchro
            // 
            this.qitmAnnulerSynchro.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnulerSynchro.Icon")));
            this.qitmAnnulerSynchro.Title = "Annuler la synchronisation";
            this.qitmAnnulerSynchro.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnulerSynchro_MenuItemActivated);
            // 
            // qitmConfirmerEtSynchroniser
            // 
            this.qitmConfirmerEtSynchroniser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmerEtSynchroniser.Icon")));
            this.qitmConfirmerEtSynchroniser.Title = "Confirmer et synchroniser";
            this.qitmConfirmerEtSynchroniser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmerEtSynchroniser_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(830, 64);
            this.label1.TabIndex = 299;
            this.label1.Tag = "CommentaireAjustement";
            this.label1.Text = resources.GetString("label1.Text");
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
            this.ColCodeProduit,
            this.ColDescription,
            this.ColQteMarchand,
            this.ColQteFournisseur});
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
            this.dgvProduits.Location = new System.Drawing.Point(14, 137);
            this.dgvProduits.MultiSelect = false;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.ReadOnly = true;
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduits.Size = new System.Drawing.Size(829, 404);
            this.dgvProduits.TabIndex = 297;
            this.dgvProduits.TabStop = false;
            this.dgvProduits.VirtualMode = true;
            this.dgvProduits.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduits_CellFormatting);
            this.dgvProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValueNeeded);
            // 
            // ColCodeProduit
            // 
            this.ColCodeProduit.HeaderText = "Produit";
            this.ColCodeProduit.Name = "ColCodeProduit";
            this.ColCodeProduit.ReadOnly = true;
            this.ColCodeProduit.Width = 120;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 0.5F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.MinimumWidth = 200;
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQteMarchand
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteMarchand.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColQteMarchand.HeaderText = "Votre quantité";
            this.ColQteMarchand.Name = "ColQteMarchand";
            this.ColQteMarchand.ReadOnly = true;
            this.ColQteMarchand.Width = 130;
            // 
            // ColQteFournisseur
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteFournisseur.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteFournisseur.HeaderText = "Quantité du fournisseur";
            this.ColQteFournisseur.Name = "ColQteFournisseur";
            this.ColQteFournisseur.ReadOnly = true;
            this.ColQteFournisseur.Width = 130;
            // 
            // frmConfirmerConversionQte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 553);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvProduits);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfirmerConversionQte";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Confirmer les quantités du fournisseur";
            this.Shown += new System.EventHandler(this.frmConfirmerConversionQte_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            this.ResumeLayout(false);
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduits;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCodeProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteMarchand;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteFournisseur;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnulerSynchro;
        private Qios.DevSuite.Components.QToolItem qitmConfirmerEtSynchroniser;
        private System.Windows.Forms.Label label1;
    }
}
