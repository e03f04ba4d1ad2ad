namespace RENSATIX
{
    partial class frmSolvariaErreur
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSolvariaErreur));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmCorrigerErreurs = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblNbreErreur = new System.Windows.Forms.Label();
            this.lblNbreCorrection = new System.Windows.Forms.Label();
            this.dgvErreurs = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColErreur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreurs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 34;
            this.qRibbonCaption1.Text = "Solvaria - Référencement / Erreurs détectées";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.MinimumSize = new System.Drawing.Size(100, 25);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(373, 30);
            this.qToolBar1.TabIndex = 43;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmCorrigerErreurs});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmCorrigerErreurs
            // 
            this.qitmCorrigerErreurs.Enabled = false;
            this.qitmCorrigerErreurs.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCorrigerErreurs.Icon")));
            this.qitmCorrigerErreurs.Title = "Générer le référencement / Corriger les erreurs";
            this.qitmCorrigerErreurs.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCorrigerErreurs_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(9, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(486, 15);
            this.label1.TabIndex = 44;
            this.label1.Text = "*** Cliquez sur les carrés rouges pour corriger le référencement ou les erreurs détectées";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 15);
            this.label2.TabIndex = 45;
            this.label2.Text = "Nombre de produits rejetés";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(163, 15);
            this.label3.TabIndex = 46;
            this.label3.Text = "Nombre de produits corrigés";
            // 
            // lblNbreErreur
            // 
            this.lblNbreErreur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNbreErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreErreur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNbreErreur.Location = new System.Drawing.Point(198, 71);
            this.lblNbreErreur.Name = "lblNbreErreur";
            this.lblNbreErreur.Size = new System.Drawing.Size(100, 17);
            this.lblNbreErreur.TabIndex = 47;
            this.lblNbreErreur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblNbreErreur.Click += new System.EventHandler(this.lblNbreErreur_Click);
            // 
            // lblNbreCorrection
            // 
            this.lblNbreCorrection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreCorrection.Location = new System.Drawing.Point(198, 95);
            this.lblNbreCorrection.Name = "lblNbreCorrection";
            this.lblNbreCorrection.Size = new System.Drawing.Size(100, 17);
            this.lblNbreCorrection.TabIndex = 48;
            this.lblNbreCorrection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvErreurs
            // 
            this.dgvErreurs.AllowUserToAddRows = false;
            this.dgvErreurs.AllowUserToDeleteRows = false;
            this.dgvErreurs.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvErreurs.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvErreurs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvErreurs.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvErreurs.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreurs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvErreurs.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreurs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvErreurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErreurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProduit,
            this.ColDescription,
            this.colCategorie,
            this.ColUM,
            this.ColFournisseur,
            this.ColErreur});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvErreurs.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvErreurs.EnableHeadersVisualStyles = false;
            this.dgvErreurs.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvErreurs.Location = new System.Drawing.Point(12, 153);
            this.dgvErreurs.MultiSelect = false;
            this.dgvErreurs.Name = "dgvErreurs";
            this.dgvErreurs.ReadOnly = true;
            this.dgvErreurs.RowHeadersVisible = false;
            this.dgvErreurs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvErreurs.Size = new System.Drawing.Size(1070, 536);
            this.dgvErreurs.TabIndex = 0;
            this.dgvErreurs.TabStop = false;
            this.dgvErreurs.VirtualMode = true;
            this.dgvErreurs.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvErreurs_CellClick);
            this.dgvErreurs.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvErreurs_CellValueNeeded);
            this.dgvErreurs.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvErreurs_ColumnHeaderMouseClick);
            // 
            // proBar
            // 
            this.proBar.Location = new System.Drawing.Point(377, 34);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(387, 18);
            this.proBar.TabIndex = 317;
            this.proBar.Visible = false;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.Width = 140;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // colCategorie
            // 
            this.colCategorie.HeaderText = "Catégorie";
            this.colCategorie.Name = "colCategorie";
            this.colCategorie.ReadOnly = true;
            this.colCategorie.Width = 170;
            // 
            // ColUM
            // 
            this.ColUM.HeaderText = "U.M.";
            this.ColUM.Name = "ColUM";
            this.ColUM.ReadOnly = true;
            this.ColUM.Width = 80;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.HeaderText = "Fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            this.ColFournisseur.Width = 170;
            // 
            // ColErreur
            // 
            this.ColErreur.HeaderText = "Erreur";
            this.ColErreur.Name = "ColErreur";
            this.ColErreur.ReadOnly = true;
            this.ColErreur.Width = 200;
            // 
            // frmSolvariaErreur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 701);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.lblNbreCorrection);
            this.Controls.Add(this.lblNbreErreur);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvErreurs);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSolvariaErreur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Solvaria - Référencement / Erreurs détectées";
            this.Shown += new System.EventHandler(this.frmSolvariaErreur_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErreurs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmCorrigerErreurs;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvErreurs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblNbreErreur;
        private System.Windows.Forms.Label lblNbreCorrection;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColErreur;
    }
}
