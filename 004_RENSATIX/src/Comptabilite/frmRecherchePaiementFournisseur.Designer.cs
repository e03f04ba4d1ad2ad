namespace RENSATIX.Comptabilite
{
  partial class frmRecherchePaiementFournisseur
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region QDevSuite generated code
    /// <summary>
    /// Required method for designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecherchePaiementFournisseur));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
      this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
      this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
      this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
      this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
      this.txtFournisseur = new System.Windows.Forms.TextBox();
      this.txtNumero = new System.Windows.Forms.TextBox();
      this.txtDate = new System.Windows.Forms.TextBox();
      this.txtDescription = new System.Windows.Forms.TextBox();
      this.txtFacture = new System.Windows.Forms.TextBox();
      this.txtMontant = new System.Windows.Forms.TextBox();
      this.cmbType = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
      this.txtCheque = new System.Windows.Forms.TextBox();
      this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColCheque = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColRefRensatix = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColMontant = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.txtRefRensatix = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
      this.SuspendLayout();
      // 
      // qRibbonCaption1
      // 
      this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
      this.qRibbonCaption1.Name = "qRibbonCaption1";
      this.qRibbonCaption1.Size = new System.Drawing.Size(894, 28);
      this.qRibbonCaption1.TabIndex = 43;
      this.qRibbonCaption1.Text = "Recherche des paiements fournisseur";
      // 
      // qToolBar1
      // 
      this.qToolBar1.Configuration.CanClose = false;
      this.qToolBar1.Configuration.CanCustomize = false;
      this.qToolBar1.Configuration.CanMove = false;
      this.qToolBar1.Location = new System.Drawing.Point(-3, 27);
      this.qToolBar1.Name = "qToolBar1";
      this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
      this.qToolBar1.RequestedPosition = 2;
      this.qToolBar1.RowIndex = 0;
      this.qToolBar1.Size = new System.Drawing.Size(264, 30);
      this.qToolBar1.TabIndex = 44;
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
      this.txtFournisseur.Location = new System.Drawing.Point(12, 68);
      this.txtFournisseur.Name = "txtFournisseur";
      this.txtFournisseur.Size = new System.Drawing.Size(139, 21);
      this.txtFournisseur.TabIndex = 0;
      // 
      // txtNumero
      // 
      this.txtNumero.Location = new System.Drawing.Point(155, 68);
      this.txtNumero.Name = "txtNumero";
      this.txtNumero.Size = new System.Drawing.Size(68, 21);
      this.txtNumero.TabIndex = 1;
      // 
      // txtDate
      // 
      this.txtDate.Location = new System.Drawing.Point(296, 68);
      this.txtDate.Name = "txtDate";
      this.txtDate.Size = new System.Drawing.Size(75, 21);
      this.txtDate.TabIndex = 3;
      // 
      // txtDescription
      // 
      this.txtDescription.Location = new System.Drawing.Point(375, 68);
      this.txtDescription.Name = "txtDescription";
      this.txtDescription.Size = new System.Drawing.Size(174, 21);
      this.txtDescription.TabIndex = 4;
      // 
      // txtFacture
      // 
      this.txtFacture.Location = new System.Drawing.Point(552, 68);
      this.txtFacture.Name = "txtFacture";
      this.txtFacture.Size = new System.Drawing.Size(78, 21);
      this.txtFacture.TabIndex = 5;
      // 
      // txtMontant
      // 
      this.txtMontant.Location = new System.Drawing.Point(711, 68);
      this.txtMontant.Name = "txtMontant";
      this.txtMontant.Size = new System.Drawing.Size(98, 21);
      this.txtMontant.TabIndex = 7;
      this.txtMontant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // cmbType
      // 
      this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbType.FormattingEnabled = true;
      this.cmbType.Location = new System.Drawing.Point(811, 68);
      this.cmbType.Name = "cmbType";
      this.cmbType.Size = new System.Drawing.Size(71, 23);
      this.cmbType.TabIndex = 8;
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(300, 55);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(69, 13);
      this.label1.TabIndex = 46;
      this.label1.Text = "(AAAAMMJJ)";
      // 
      // dgvPaiements
      // 
      this.dgvPaiements.AllowUserToAddRows = false;
      this.dgvPaiements.AllowUserToDeleteRows = false;
      this.dgvPaiements.AllowUserToResizeRows = false;
      dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
      this.dgvPaiements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvPaiements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
      this.dgvPaiements.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvPaiements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFournisseur,
            this.ColNumero,
            this.ColCheque,
            this.ColDate,
            this.ColDescription,
            this.ColFacture,
            this.ColRefRensatix,
            this.ColMontant,
            this.ColType});
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle3;
      this.dgvPaiements.EnableHeadersVisualStyles = false;
      this.dgvPaiements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
      this.dgvPaiements.Location = new System.Drawing.Point(12, 92);
      this.dgvPaiements.MultiSelect = false;
      this.dgvPaiements.Name = "dgvPaiements";
      this.dgvPaiements.ReadOnly = true;
      this.dgvPaiements.RowHeadersVisible = false;
      this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvPaiements.Size = new System.Drawing.Size(870, 590);
      this.dgvPaiements.TabIndex = 0;
      this.dgvPaiements.TabStop = false;
      this.dgvPaiements.VirtualMode = true;
      this.dgvPaiements.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_CellMouseDoubleClick);
      this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
      this.dgvPaiements.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseClick);
      this.dgvPaiements.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPaiements_KeyDown);
      // 
      // txtCheque
      // 
      this.txtCheque.Location = new System.Drawing.Point(225, 68);
      this.txtCheque.Name = "txtCheque";
      this.txtCheque.Size = new System.Drawing.Size(69, 21);
      this.txtCheque.TabIndex = 2;
      // 
      // ColFournisseur
      // 
      this.ColFournisseur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColFournisseur.FillWeight = 45F;
      this.ColFournisseur.HeaderText = "Fournisseur";
      this.ColFournisseur.Name = "ColFournisseur";
      this.ColFournisseur.ReadOnly = true;
      // 
      // ColNumero
      // 
      this.ColNumero.HeaderText = "Numéro";
      this.ColNumero.Name = "ColNumero";
      this.ColNumero.ReadOnly = true;
      this.ColNumero.Width = 70;
      // 
      // ColCheque
      // 
      this.ColCheque.HeaderText = "Chèque";
      this.ColCheque.Name = "ColCheque";
      this.ColCheque.ReadOnly = true;
      this.ColCheque.Width = 70;
      // 
      // ColDate
      // 
      this.ColDate.HeaderText = "Date";
      this.ColDate.Name = "ColDate";
      this.ColDate.ReadOnly = true;
      this.ColDate.Width = 80;
      // 
      // ColDescription
      // 
      this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColDescription.FillWeight = 55F;
      this.ColDescription.HeaderText = "Description";
      this.ColDescription.Name = "ColDescription";
      this.ColDescription.ReadOnly = true;
      // 
      // ColFacture
      // 
      this.ColFacture.HeaderText = "Facture";
      this.ColFacture.Name = "ColFacture";
      this.ColFacture.ReadOnly = true;
      this.ColFacture.Width = 80;
      // 
      // ColRefRensatix
      // 
      this.ColRefRensatix.HeaderText = "Réf. Rensatix";
      this.ColRefRensatix.Name = "ColRefRensatix";
      this.ColRefRensatix.ReadOnly = true;
      this.ColRefRensatix.Width = 80;
      // 
      // ColMontant
      // 
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      this.ColMontant.DefaultCellStyle = dataGridViewCellStyle4;
      this.ColMontant.HeaderText = "Montant";
      this.ColMontant.Name = "ColMontant";
      this.ColMontant.ReadOnly = true;
      // 
      // ColType
      // 
      this.ColType.HeaderText = "Type";
      this.ColType.Name = "ColType";
      this.ColType.ReadOnly = true;
      this.ColType.Width = 70;
      // 
      // txtRefRensatix
      // 
      this.txtRefRensatix.Location = new System.Drawing.Point(631, 68);
      this.txtRefRensatix.Name = "txtRefRensatix";
      this.txtRefRensatix.Size = new System.Drawing.Size(78, 21);
      this.txtRefRensatix.TabIndex = 6;
      // 
      // frmRecherchePaiementFournisseur
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(894, 694);
      this.Controls.Add(this.txtRefRensatix);
      this.Controls.Add(this.txtCheque);
      this.Controls.Add(this.cmbType);
      this.Controls.Add(this.txtMontant);
      this.Controls.Add(this.txtFacture);
      this.Controls.Add(this.txtDescription);
      this.Controls.Add(this.txtDate);
      this.Controls.Add(this.txtNumero);
      this.Controls.Add(this.txtFournisseur);
      this.Controls.Add(this.dgvPaiements);
      this.Controls.Add(this.qRibbonCaption1);
      this.Controls.Add(this.qToolBar1);
      this.Controls.Add(this.label1);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmRecherchePaiementFournisseur";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Recherche des paiements fournisseur";
      this.Shown += new System.EventHandler(this.frmRecherchePaiementFournisseur_Shown);
      this.SizeChanged += new System.EventHandler(this.frmRecherchePaiementFournisseur_SizeChanged);
      ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private CustomCtrl.CustomDataGridView dgvPaiements;
    private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    private Qios.DevSuite.Components.QToolBar qToolBar1;
    private Qios.DevSuite.Components.QToolItem qitmQuitter;
    private System.Windows.Forms.TextBox txtFournisseur;
    private System.Windows.Forms.TextBox txtNumero;
    private System.Windows.Forms.TextBox txtDate;
    private System.Windows.Forms.TextBox txtDescription;
    private System.Windows.Forms.TextBox txtFacture;
    private System.Windows.Forms.TextBox txtMontant;
    private System.Windows.Forms.ComboBox cmbType;
    private Qios.DevSuite.Components.QToolItem qitmViderEcran;
    private Qios.DevSuite.Components.QToolItem qitmSelectionner;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtCheque;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColCheque;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColRefRensatix;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColMontant;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
    private System.Windows.Forms.TextBox txtRefRensatix;
  }
}
