namespace RENSATIX
{
    partial class frmRechercheLivraisonBP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheLivraisonBP));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvLivraison = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.chkNePasAfficherAnnuler = new System.Windows.Forms.CheckBox();
            this.ColNoPreparation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(994, 28);
            this.qRibbonCaption1.TabIndex = 109;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Recherche de bon de préparation";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QToolBarPosition.Top;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(195, 30);
            this.qToolBar1.TabIndex = 110;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmSelectionner});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.ItemName = "qQuitter";
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // dgvLivraison
            // 
            this.dgvLivraison.AllowUserToAddRows = false;
            this.dgvLivraison.AllowUserToDeleteRows = false;
            this.dgvLivraison.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLivraison.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLivraison.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLivraison.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraison.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLivraison.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraison.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLivraison.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLivraison.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNoPreparation,
            this.ColFs,
            this.ColDate,
            this.ColCommentaire,
            this.ColType,
            this.ColStatut});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraison.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLivraison.EnableHeadersVisualStyles = false;
            this.dgvLivraison.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraison.Location = new System.Drawing.Point(12, 87);
            this.dgvLivraison.MultiSelect = false;
            this.dgvLivraison.Name = "dgvLivraison";
            this.dgvLivraison.ReadOnly = true;
            this.dgvLivraison.RowHeadersVisible = false;
            this.dgvLivraison.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLivraison.Size = new System.Drawing.Size(970, 530);
            this.dgvLivraison.TabIndex = 111;
            this.dgvLivraison.TabStop = false;
            this.dgvLivraison.VirtualMode = true;
            this.dgvLivraison.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvLivraison_CellFormatting);
            this.dgvLivraison.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLivraison_CellMouseDoubleClick);
            this.dgvLivraison.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraison_CellValueNeeded);
            this.dgvLivraison.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLivraison_ColumnHeaderMouseClick);
            this.dgvLivraison.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvLivraison_KeyDown);
            // 
            // chkNePasAfficherAnnuler
            // 
            this.chkNePasAfficherAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkNePasAfficherAnnuler.AutoSize = true;
            this.chkNePasAfficherAnnuler.Checked = true;
            this.chkNePasAfficherAnnuler.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNePasAfficherAnnuler.Location = new System.Drawing.Point(689, 61);
            this.chkNePasAfficherAnnuler.Name = "chkNePasAfficherAnnuler";
            this.chkNePasAfficherAnnuler.Size = new System.Drawing.Size(293, 19);
            this.chkNePasAfficherAnnuler.TabIndex = 298;
            this.chkNePasAfficherAnnuler.TabStop = false;
            this.chkNePasAfficherAnnuler.Text = "Ne pas afficher les bons de préparations annulés";
            this.chkNePasAfficherAnnuler.UseVisualStyleBackColor = true;
            this.chkNePasAfficherAnnuler.CheckedChanged += new System.EventHandler(this.chkNePasAfficherAnnuler_CheckedChanged);
            // 
            // ColNoPreparation
            // 
            this.ColNoPreparation.HeaderText = "Bon de préparation";
            this.ColNoPreparation.Name = "ColNoPreparation";
            this.ColNoPreparation.ReadOnly = true;
            this.ColNoPreparation.Width = 80;
            // 
            // ColFs
            // 
            this.ColFs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFs.FillWeight = 0.15F;
            this.ColFs.HeaderText = "F. de service / employé";
            this.ColFs.Name = "ColFs";
            this.ColFs.ReadOnly = true;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCommentaire.FillWeight = 0.4F;
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColType.Width = 140;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStatut.Width = 130;
            // 
            // frmRechercheLivraisonBP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 625);
            this.Controls.Add(this.chkNePasAfficherAnnuler);
            this.Controls.Add(this.dgvLivraison);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheLivraisonBP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche de bon de préparation";
            this.Shown += new System.EventHandler(this.frmRechercheLivraisonBP_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLivraison;
        private System.Windows.Forms.CheckBox chkNePasAfficherAnnuler;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoPreparation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
    }
}
