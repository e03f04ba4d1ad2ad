namespace RENSATIX
{
  partial class frmRechercheCommande2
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheCommande2));
      System.Windows.Forms.DataGridViewCellStyle styleLignesAlternees = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle styleEntetes = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle styleCellules = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle styleQteCommandee = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle styleQteRecue = new System.Windows.Forms.DataGridViewCellStyle();
      this.chkAffCommandeNonFinale = new System.Windows.Forms.CheckBox();
      this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
      this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
      this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
      this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
      this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
      this.txtCommande = new System.Windows.Forms.TextBox();
      this.txtDate = new System.Windows.Forms.TextBox();
      this.txtFournisseur = new System.Windows.Forms.TextBox();
      this.txtRefFourn = new System.Windows.Forms.TextBox();
      this.txtProduit = new System.Windows.Forms.TextBox();
      this.txtDescription = new System.Windows.Forms.TextBox();
      this.txtQteComm = new System.Windows.Forms.TextBox();
      this.txtQteRecue = new System.Windows.Forms.TextBox();
      this.txtDatePrevue = new System.Windows.Forms.TextBox();
      this.txtUsager = new System.Windows.Forms.TextBox();
      this.cmbSuccursale = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.dgvCommandes = new RENSATIX.CustomCtrl.CustomDataGridView();
      this.ColCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColRefFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColDescriptionProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColQteCommandee = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColQteRecue = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColDatePrevue = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColFinale = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvCommandes)).BeginInit();
      this.SuspendLayout();
      // 
      // qRibbonCaption1
      // 
      this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
      this.qRibbonCaption1.Name = "qRibbonCaption1";
      this.qRibbonCaption1.Size = new System.Drawing.Size(1084, 28);
      this.qRibbonCaption1.TabIndex = 40;
      this.qRibbonCaption1.Text = "Recherche des commandes";
      // 
      // qToolBar1
      // 
      this.qToolBar1.Configuration.CanClose = false;
      this.qToolBar1.Configuration.CanCustomize = false;
      this.qToolBar1.Configuration.CanMove = false;
      this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
      this.qToolBar1.Name = "qToolBar1";
      this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
      this.qToolBar1.RequestedPosition = 2;
      this.qToolBar1.RowIndex = 0;
      this.qToolBar1.Size = new System.Drawing.Size(264, 30);
      this.qToolBar1.TabIndex = 41;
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
      // txtCommande
      // 
      this.txtCommande.Location = new System.Drawing.Point(12, 69);
      this.txtCommande.Name = "txtCommande";
      this.txtCommande.Size = new System.Drawing.Size(87, 21);
      this.txtCommande.TabIndex = 1;
      // 
      // txtDate
      // 
      this.txtDate.Location = new System.Drawing.Point(101, 69);
      this.txtDate.Name = "txtDate";
      this.txtDate.Size = new System.Drawing.Size(83, 21);
      this.txtDate.TabIndex = 2;
      // 
      // txtFournisseur
      // 
      this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtFournisseur.Location = new System.Drawing.Point(186, 69);
      this.txtFournisseur.Name = "txtFournisseur";
      this.txtFournisseur.Size = new System.Drawing.Size(93, 21);
      this.txtFournisseur.TabIndex = 3;
      // 
      // txtRefFourn
      // 
      this.txtRefFourn.Location = new System.Drawing.Point(282, 69);
      this.txtRefFourn.Name = "txtRefFourn";
      this.txtRefFourn.Size = new System.Drawing.Size(87, 21);
      this.txtRefFourn.TabIndex = 4;
      // 
      // txtProduit
      // 
      this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtProduit.Location = new System.Drawing.Point(372, 69);
      this.txtProduit.Name = "txtProduit";
      this.txtProduit.Size = new System.Drawing.Size(98, 21);
      this.txtProduit.TabIndex = 5;
      // 
      // txtDescription
      // 
      this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtDescription.Location = new System.Drawing.Point(472, 69);
      this.txtDescription.Name = "txtDescription";
      this.txtDescription.Size = new System.Drawing.Size(141, 21);
      this.txtDescription.TabIndex = 6;
      // 
      // txtQteComm
      // 
      this.txtQteComm.Location = new System.Drawing.Point(616, 69);
      this.txtQteComm.Name = "txtQteComm";
      this.txtQteComm.Size = new System.Drawing.Size(67, 21);
      this.txtQteComm.TabIndex = 7;
      this.txtQteComm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtQteRecue
      // 
      this.txtQteRecue.Location = new System.Drawing.Point(685, 69);
      this.txtQteRecue.Name = "txtQteRecue";
      this.txtQteRecue.Size = new System.Drawing.Size(68, 21);
      this.txtQteRecue.TabIndex = 8;
      this.txtQteRecue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtDatePrevue
      // 
      this.txtDatePrevue.Location = new System.Drawing.Point(756, 69);
      this.txtDatePrevue.Name = "txtDatePrevue";
      this.txtDatePrevue.Size = new System.Drawing.Size(84, 21);
      this.txtDatePrevue.TabIndex = 9;
      // 
      // txtUsager
      // 
      this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtUsager.Location = new System.Drawing.Point(842, 69);
      this.txtUsager.Name = "txtUsager";
      this.txtUsager.Size = new System.Drawing.Size(96, 21);
      this.txtUsager.TabIndex = 10;
      // 
      // cmbSuccursale
      // 
      this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSuccursale.FormattingEnabled = true;
      this.cmbSuccursale.Location = new System.Drawing.Point(942, 69);
      this.cmbSuccursale.Name = "cmbSuccursale";
      this.cmbSuccursale.Size = new System.Drawing.Size(97, 23);
      this.cmbSuccursale.TabIndex = 11;
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(111, 56);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(69, 13);
      this.label1.TabIndex = 46;
      this.label1.Text = "(AAAAMMJJ)";
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(767, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(69, 13);
      this.label2.TabIndex = 47;
      this.label2.Text = "(AAAAMMJJ)";
      // 
      // chkAffCommandeNonFinale
      // 
      this.chkAffCommandeNonFinale.Checked = true;
      this.chkAffCommandeNonFinale.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAffCommandeNonFinale.Location = new System.Drawing.Point(879, 28);
      this.chkAffCommandeNonFinale.Name = "chkAffCommandeNonFinale";
      this.chkAffCommandeNonFinale.Size = new System.Drawing.Size(203, 35);
      this.chkAffCommandeNonFinale.TabIndex = 48;
      this.chkAffCommandeNonFinale.TabStop = false;
      this.chkAffCommandeNonFinale.Text = "Afficher seulement les commandes non réceptionnées";
      this.chkAffCommandeNonFinale.UseVisualStyleBackColor = true;
      // 
      // dgvCommandes
      // 
      this.dgvCommandes.AllowUserToAddRows = false;
      this.dgvCommandes.AllowUserToDeleteRows = false;
      this.dgvCommandes.AllowUserToResizeRows = false;
      styleLignesAlternees.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.dgvCommandes.AlternatingRowsDefaultCellStyle = styleLignesAlternees;
      this.dgvCommandes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvCommandes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dgvCommandes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
      this.dgvCommandes.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvCommandes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      styleEntetes.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      styleEntetes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
      styleEntetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      styleEntetes.ForeColor = System.Drawing.SystemColors.Window;
      styleEntetes.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      styleEntetes.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      styleEntetes.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvCommandes.ColumnHeadersDefaultCellStyle = styleEntetes;
      this.dgvCommandes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvCommandes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCommande,
            this.ColDate,
            this.ColFournisseur,
            this.ColRefFourn,
            this.ColProduit,
            this.ColDescriptionProduit,
            this.ColQteCommandee,
            this.ColQteRecue,
            this.ColDatePrevue,
            this.ColUsager,
            this.ColSuccursale,
            this.ColFinale});
      styleCellules.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      styleCellules.BackColor = System.Drawing.SystemColors.Window;
      styleCellules.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      styleCellules.ForeColor = System.Drawing.SystemColors.ControlText;
      styleCellules.SelectionBackColor = System.Drawing.SystemColors.Control;
      styleCellules.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      styleCellules.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvCommandes.DefaultCellStyle = styleCellules;
      this.dgvCommandes.EnableHeadersVisualStyles = false;
      this.dgvCommandes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
      this.dgvCommandes.Location = new System.Drawing.Point(12, 93);
      this.dgvCommandes.MultiSelect = false;
      this.dgvCommandes.Name = "dgvCommandes";
      this.dgvCommandes.ReadOnly = true;
      this.dgvCommandes.RowHeadersVisible = false;
      this.dgvCommandes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvCommandes.Size = new System.Drawing.Size(1060, 556);
      this.dgvCommandes.TabIndex = 0;
      this.dgvCommandes.TabStop = false;
      this.dgvCommandes.VirtualMode = true;
      this.dgvCommandes.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCommandes_CellMouseDoubleClick);
      this.dgvCommandes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCommandes_CellValueNeeded);
      this.dgvCommandes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCommandes_ColumnHeaderMouseClick);
      this.dgvCommandes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCommandes_KeyDown);
      // 
      // ColCommande
      // 
      this.ColCommande.HeaderText = "Commande";
      this.ColCommande.Name = "ColCommande";
      this.ColCommande.ReadOnly = true;
      this.ColCommande.Width = 90;
      // 
      // ColDate
      // 
      this.ColDate.HeaderText = "Date";
      this.ColDate.Name = "ColDate";
      this.ColDate.ReadOnly = true;
      this.ColDate.Width = 85;
      // 
      // ColFournisseur
      // 
      this.ColFournisseur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColFournisseur.FillWeight = 40F;
      this.ColFournisseur.HeaderText = "Fournisseur";
      this.ColFournisseur.Name = "ColFournisseur";
      this.ColFournisseur.ReadOnly = true;
      // 
      // ColRefFourn
      // 
      this.ColRefFourn.HeaderText = "Réf. Fourn";
      this.ColRefFourn.Name = "ColRefFourn";
      this.ColRefFourn.ReadOnly = true;
      this.ColRefFourn.Width = 90;
      // 
      // ColProduit
      // 
      this.ColProduit.HeaderText = "Produit";
      this.ColProduit.Name = "ColProduit";
      this.ColProduit.ReadOnly = true;
      // 
      // ColDescriptionProduit
      // 
      this.ColDescriptionProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColDescriptionProduit.FillWeight = 60F;
      this.ColDescriptionProduit.HeaderText = "Description";
      this.ColDescriptionProduit.Name = "ColDescriptionProduit";
      this.ColDescriptionProduit.ReadOnly = true;
      // 
      // ColQteCommandee
      // 
      styleQteCommandee.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      this.ColQteCommandee.DefaultCellStyle = styleQteCommandee;
      this.ColQteCommandee.HeaderText = "Qté comm.";
      this.ColQteCommandee.Name = "ColQteCommandee";
      this.ColQteCommandee.ReadOnly = true;
      this.ColQteCommandee.Width = 70;
      // 
      // ColQteRecue
      // 
      styleQteRecue.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      this.ColQteRecue.DefaultCellStyle = styleQteRecue;
      this.ColQteRecue.HeaderText = "Qté reçue";
      this.ColQteRecue.Name = "ColQteRecue";
      this.ColQteRecue.ReadOnly = true;
      this.ColQteRecue.Width = 70;
      // 
      // ColDatePrevue
      // 
      this.ColDatePrevue.HeaderText = "Date prévue";
      this.ColDatePrevue.Name = "ColDatePrevue";
      this.ColDatePrevue.ReadOnly = true;
      this.ColDatePrevue.Width = 85;
      // 
      // ColUsager
      // 
      this.ColUsager.HeaderText = "Usager";
      this.ColUsager.Name = "ColUsager";
      this.ColUsager.ReadOnly = true;
      // 
      // ColSuccursale
      // 
      this.ColSuccursale.HeaderText = "Succursale";
      this.ColSuccursale.Name = "ColSuccursale";
      this.ColSuccursale.ReadOnly = true;
      // 
      // ColFinale
      // 
      this.ColFinale.HeaderText = "Finale";
      this.ColFinale.Name = "ColFinale";
      this.ColFinale.ReadOnly = true;
      this.ColFinale.Width = 30;
      // 
      // frmRechercheCommande2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1084, 661);
      this.Controls.Add(this.chkAffCommandeNonFinale);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cmbSuccursale);
      this.Controls.Add(this.txtUsager);
      this.Controls.Add(this.txtDatePrevue);
      this.Controls.Add(this.txtQteRecue);
      this.Controls.Add(this.txtQteComm);
      this.Controls.Add(this.txtDescription);
      this.Controls.Add(this.txtProduit);
      this.Controls.Add(this.txtRefFourn);
      this.Controls.Add(this.txtFournisseur);
      this.Controls.Add(this.txtDate);
      this.Controls.Add(this.txtCommande);
      this.Controls.Add(this.dgvCommandes);
      this.Controls.Add(this.qRibbonCaption1);
      this.Controls.Add(this.qToolBar1);
      this.Controls.Add(this.label1);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmRechercheCommande2";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Recherche des commandes";
      this.Shown += new System.EventHandler(this.frmRechercheCommande2_Shown);
      this.SizeChanged += new System.EventHandler(this.frmRechercheCommande2_SizeChanged);
      ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvCommandes)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    private Qios.DevSuite.Components.QToolBar qToolBar1;
    private Qios.DevSuite.Components.QToolItem qitmQuitter;
    private Qios.DevSuite.Components.QToolItem qitmViderEcran;
    private Qios.DevSuite.Components.QToolItem qitmSelectionner;
    private RENSATIX.CustomCtrl.CustomDataGridView dgvCommandes;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColCommande;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColRefFourn;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionProduit;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColQteCommandee;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColQteRecue;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePrevue;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
    private System.Windows.Forms.DataGridViewCheckBoxColumn ColFinale;
    private System.Windows.Forms.TextBox txtCommande;
    private System.Windows.Forms.TextBox txtDate;
    private System.Windows.Forms.TextBox txtFournisseur;
    private System.Windows.Forms.TextBox txtRefFourn;
    private System.Windows.Forms.TextBox txtProduit;
    private System.Windows.Forms.TextBox txtDescription;
    private System.Windows.Forms.TextBox txtQteComm;
    private System.Windows.Forms.TextBox txtQteRecue;
    private System.Windows.Forms.TextBox txtDatePrevue;
    private System.Windows.Forms.TextBox txtUsager;
    private System.Windows.Forms.ComboBox cmbSuccursale;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox chkAffCommandeNonFinale;
  }
}
