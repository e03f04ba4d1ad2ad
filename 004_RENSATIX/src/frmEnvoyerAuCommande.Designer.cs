namespace RENSATIX
{
    partial class frmEnvoyerAuCommande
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnvoyerAuCommande));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmBureauCommande = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmCommandeDirecte = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.TextBox();
            this.dgvProduit = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInstruction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReserveChezFourn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColImporterNote = new System.Windows.Forms.DataGridViewImageColumn();
            this.dtpDateRequise = new ControlesRensatix.ChoixDate();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "À commander";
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
            this.qToolBar1.Size = new System.Drawing.Size(434, 30);
            this.qToolBar1.TabIndex = 9;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmBureauCommande,
            this.qitmCommandeDirecte});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.EnvoyerAuBureauDesCommandes.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmBureauCommande
            // 
            this.qitmBureauCommande.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmBureauCommande.Icon")));
            this.qitmBureauCommande.Title = RENSATIX.Strings.en_CA.EnvoyerAuBureauDesCommandes.EnvoyerBureau;
            this.qitmBureauCommande.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmBureauCommande_MenuItemActivated);
            // 
            // qitmCommandeDirecte
            // 
            this.qitmCommandeDirecte.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCommandeDirecte.Icon")));
            this.qitmCommandeDirecte.Title = RENSATIX.Strings.en_CA.EnvoyerAuBureauDesCommandes.CommandeDirecte;
            this.qitmCommandeDirecte.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCommandeDirecte_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 15);
            this.label1.TabIndex = 10;
            this.label1.Text = "Date requise";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(261, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Commentaire";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCommentaire.Location = new System.Drawing.Point(349, 76);
            this.txtCommentaire.MaxLength = 500;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(733, 21);
            this.txtCommentaire.TabIndex = 1;
            // 
            // dgvProduit
            // 
            this.dgvProduit.AllowUserToAddRows = false;
            this.dgvProduit.AllowUserToDeleteRows = false;
            this.dgvProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColQte,
            this.ColInstruction,
            this.ColReserveChezFourn,
            this.ColFournisseur,
            this.ColImporterNote});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduit.EnableHeadersVisualStyles = false;
            this.dgvProduit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.Location = new System.Drawing.Point(14, 104);
            this.dgvProduit.MultiSelect = false;
            this.dgvProduit.Name = "dgvProduit";
            this.dgvProduit.RowHeadersVisible = false;
            this.dgvProduit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduit.Size = new System.Drawing.Size(1068, 378);
            this.dgvProduit.TabIndex = 13;
            this.dgvProduit.TabStop = false;
            this.dgvProduit.VirtualMode = true;
            this.dgvProduit.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellClick);
            this.dgvProduit.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduit_CellPainting);
            this.dgvProduit.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduit_CellValueNeeded);
            this.dgvProduit.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduit_CellValuePushed);
            this.dgvProduit.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduit_ColumnHeaderMouseDoubleClick);
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLigne.Width = 40;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduit.Width = 170;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescription.FillWeight = 0.5F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQte
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQte.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQte.HeaderText = "Qté à commander";
            this.ColQte.Name = "ColQte";
            this.ColQte.ReadOnly = true;
            this.ColQte.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColInstruction
            // 
            this.ColInstruction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColInstruction.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColInstruction.FillWeight = 0.5F;
            this.ColInstruction.HeaderText = "Instruction spéciale";
            this.ColInstruction.Name = "ColInstruction";
            this.ColInstruction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColReserveChezFourn
            // 
            this.ColReserveChezFourn.HeaderText = "Réservé chez le fournisseur";
            this.ColReserveChezFourn.Name = "ColReserveChezFourn";
            this.ColReserveChezFourn.Width = 150;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.HeaderText = "Fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            this.ColFournisseur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFournisseur.Width = 150;
            // 
            // ColImporterNote
            // 
            this.ColImporterNote.HeaderText = "";
            this.ColImporterNote.Image = ((System.Drawing.Image)(resources.GetObject("ColImporterNote.Image")));
            this.ColImporterNote.Name = "ColImporterNote";
            this.ColImporterNote.ReadOnly = true;
            this.ColImporterNote.ToolTipText = "Importer les notes du bon de vente";
            this.ColImporterNote.Width = 30;
            // 
            // dtpDateRequise
            // 
            this.dtpDateRequise.CalendrierOuvert = false;
            this.dtpDateRequise.Date = new System.DateTime(2017, 6, 12, 0, 0, 0, 0);
            this.dtpDateRequise.DateSaisie = null;
            this.dtpDateRequise.DateTexte = null;
            this.dtpDateRequise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateRequise.FormatAfficheDate = null;
            this.dtpDateRequise.Location = new System.Drawing.Point(94, 75);
            this.dtpDateRequise.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateRequise.Name = "dtpDateRequise";
            this.dtpDateRequise.Size = new System.Drawing.Size(146, 23);
            this.dtpDateRequise.TabIndex = 0;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "note_go.png");
            // 
            // frmEnvoyerAuCommande
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 494);
            this.Controls.Add(this.dgvProduit);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpDateRequise);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEnvoyerAuCommande";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "À commander";
            this.Shown += new System.EventHandler(this.frmEnvoyerAuCommande_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmBureauCommande;
        private Qios.DevSuite.Components.QToolItem qitmCommandeDirecte;
        private System.Windows.Forms.Label label1;
        private ControlesRensatix.ChoixDate dtpDateRequise;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCommentaire;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInstruction;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColReserveChezFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewImageColumn ColImporterNote;
        private System.Windows.Forms.ImageList imgColumnHeader;
    }
}
