namespace RENSATIX.Comptabilite
{
    partial class frmRechercheFactureFournisseur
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheFactureFournisseur));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.txtFacture = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.txtCommentaire = new System.Windows.Forms.TextBox();
            this.dgvFactures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtTotal = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(894, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Recherche des factures fournisseur";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QMenuPositionType.Right;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(264, 30);
            this.qToolBar1.TabIndex = 43;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(12, 69);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(173, 21);
            this.txtFournisseur.TabIndex = 0;
            // 
            // txtFacture
            // 
            this.txtFacture.Location = new System.Drawing.Point(187, 69);
            this.txtFacture.Name = "txtFacture";
            this.txtFacture.Size = new System.Drawing.Size(118, 21);
            this.txtFacture.TabIndex = 1;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(307, 69);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(98, 21);
            this.txtDate.TabIndex = 2;
            // 
            // txtReference
            // 
            this.txtReference.Location = new System.Drawing.Point(407, 69);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(118, 21);
            this.txtReference.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(325, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(791, 69);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(91, 23);
            this.cmbType.TabIndex = 6;
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(527, 69);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(174, 21);
            this.txtCommentaire.TabIndex = 4;
            // 
            // dgvFactures
            // 
            this.dgvFactures.AllowUserToAddRows = false;
            this.dgvFactures.AllowUserToDeleteRows = false;
            this.dgvFactures.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFactures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFactures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFactures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFactures.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFactures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFactures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFactures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFactures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFournisseur,
            this.ColFacture,
            this.ColDate,
            this.ColReference,
            this.ColCommentaire,
            this.ColTotal,
            this.ColType});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFactures.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFactures.EnableHeadersVisualStyles = false;
            this.dgvFactures.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFactures.Location = new System.Drawing.Point(12, 94);
            this.dgvFactures.MultiSelect = false;
            this.dgvFactures.Name = "dgvFactures";
            this.dgvFactures.ReadOnly = true;
            this.dgvFactures.RowHeadersVisible = false;
            this.dgvFactures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFactures.Size = new System.Drawing.Size(870, 588);
            this.dgvFactures.TabIndex = 0;
            this.dgvFactures.TabStop = false;
            this.dgvFactures.VirtualMode = true;
            this.dgvFactures.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFactures_CellMouseDoubleClick);
            this.dgvFactures.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFactures_CellValueNeeded);
            this.dgvFactures.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFactures_ColumnHeaderMouseClick);
            this.dgvFactures.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFactures_KeyDown);
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseur.FillWeight = 40F;
            this.ColFournisseur.HeaderText = "Fournisseur";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.Width = 120;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 80;
            // 
            // ColReference
            // 
            this.ColReference.HeaderText = "Référence";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            this.ColReference.Width = 120;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCommentaire.FillWeight = 60F;
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.Width = 80;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 90;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(707, 69);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(78, 21);
            this.txtTotal.TabIndex = 5;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmRechercheFactureFournisseur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 694);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtFacture);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.dgvFactures);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheFactureFournisseur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des factures fournisseur";
            this.Shown += new System.EventHandler(this.frmRechercheFactureFournisseur_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheFactureFournisseur_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFactures;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.TextBox txtFacture;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.TextBox txtCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.TextBox txtTotal;
    }
}
