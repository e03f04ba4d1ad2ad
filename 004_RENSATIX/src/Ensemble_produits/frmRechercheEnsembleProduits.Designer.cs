namespace RENSATIX.Ensemble_produits;

partial class frmRechercheEnsembleProduits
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
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheEnsembleProduits));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
        qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
        qtbBoutons = new Qios.DevSuite.Components.QToolBar();
        qitmQuitter = new Qios.DevSuite.Components.QToolItem(components);
        qitmViderChamps = new Qios.DevSuite.Components.QToolItem(components);
        qitmSelectionner = new Qios.DevSuite.Components.QToolItem(components);
        txtCodeEnsemble = new System.Windows.Forms.TextBox();
        txtDescription = new System.Windows.Forms.TextBox();
        txtCommentaire = new System.Windows.Forms.TextBox();
        dgvEnsemble = new RENSATIX.CustomCtrl.CustomDataGridView();
        ColPlus = new System.Windows.Forms.DataGridViewImageColumn();
        ColCodeEnsemble = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ColPrixDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
        chkActifSeulement = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvEnsemble).BeginInit();
        SuspendLayout();
        // 
        // qRibbonCaption1
        // 
        qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
        qRibbonCaption1.Name = "qRibbonCaption1";
        qRibbonCaption1.Size = new System.Drawing.Size(1238, 28);
        qRibbonCaption1.TabIndex = 3;
        qRibbonCaption1.Text = "Recherche d'ensemble de produits";
        // 
        // qtbBoutons
        // 
        qtbBoutons.Configuration.CanClose = false;
        qtbBoutons.Configuration.CanCustomize = false;
        qtbBoutons.Configuration.CanMove = false;
        qtbBoutons.Location = new System.Drawing.Point(0, 27);
        qtbBoutons.Name = "qtbBoutons";
        qtbBoutons.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
        qtbBoutons.RequestedPosition = 2;
        qtbBoutons.RowIndex = 0;
        qtbBoutons.Size = new System.Drawing.Size(271, 30);
        qtbBoutons.TabIndex = 10;
        qtbBoutons.Text = "Outils";
        qtbBoutons.ToolBarIndex = 0;
        qtbBoutons.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmQuitter, qitmViderChamps, qitmSelectionner });
        // 
        // qitmQuitter
        // 
        qitmQuitter.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuitter.Icon");
        qitmQuitter.Title = RENSATIX.Strings.en_CA.RechercheUsagers.Fermer;
        qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmQuitter_MenuItemActivated);
        // 
        // qitmViderChamps
        // 
        qitmViderChamps.Icon = (System.Drawing.Icon)resources.GetObject("qitmViderChamps.Icon");
        qitmViderChamps.Title = RENSATIX.Strings.en_CA.RechercheUsagers.ViderEcran;
        qitmViderChamps.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmViderChamps_MenuItemActivated);
        // 
        // qitmSelectionner
        // 
        qitmSelectionner.Icon = (System.Drawing.Icon)resources.GetObject("qitmSelectionner.Icon");
        qitmSelectionner.Title = RENSATIX.Strings.en_CA.RechercheUsagers.Selectionner;
        qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmSelectionner_MenuItemActivated);
        // 
        // txtCodeEnsemble
        // 
        txtCodeEnsemble.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        txtCodeEnsemble.Location = new System.Drawing.Point(43, 81);
        txtCodeEnsemble.Name = "txtCodeEnsemble";
        txtCodeEnsemble.Size = new System.Drawing.Size(146, 21);
        txtCodeEnsemble.TabIndex = 1;
        // 
        // txtDescription
        // 
        txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        txtDescription.Location = new System.Drawing.Point(194, 81);
        txtDescription.Name = "txtDescription";
        txtDescription.Size = new System.Drawing.Size(402, 21);
        txtDescription.TabIndex = 2;
        // 
        // txtCommentaire
        // 
        txtCommentaire.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        txtCommentaire.Location = new System.Drawing.Point(602, 81);
        txtCommentaire.Name = "txtCommentaire";
        txtCommentaire.Size = new System.Drawing.Size(403, 21);
        txtCommentaire.TabIndex = 12;
        // 
        // dgvEnsemble
        // 
        dgvEnsemble.AllowUserToAddRows = false;
        dgvEnsemble.AllowUserToDeleteRows = false;
        dgvEnsemble.AllowUserToResizeRows = false;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        dgvEnsemble.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
        dgvEnsemble.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        dgvEnsemble.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        dgvEnsemble.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
        dgvEnsemble.BorderStyle = System.Windows.Forms.BorderStyle.None;
        dgvEnsemble.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvEnsemble.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
        dgvEnsemble.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvEnsemble.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColPlus, ColCodeEnsemble, ColDescription, ColCommentaire, ColQte, ColCout, ColPrixDetail });
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        dgvEnsemble.DefaultCellStyle = dataGridViewCellStyle3;
        dgvEnsemble.EnableHeadersVisualStyles = false;
        dgvEnsemble.GridColor = System.Drawing.SystemColors.ButtonHighlight;
        dgvEnsemble.Location = new System.Drawing.Point(12, 106);
        dgvEnsemble.MultiSelect = false;
        dgvEnsemble.Name = "dgvEnsemble";
        dgvEnsemble.ReadOnly = true;
        dgvEnsemble.RowHeadersVisible = false;
        dgvEnsemble.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        dgvEnsemble.Size = new System.Drawing.Size(1214, 554);
        dgvEnsemble.TabIndex = 11;
        dgvEnsemble.TabStop = false;
        dgvEnsemble.VirtualMode = true;
        dgvEnsemble.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvEnsemble_CellClick);
        dgvEnsemble.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvEnsemble_CellFormatting);
        dgvEnsemble.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvEnsemble_CellMouseDoubleClick);
        dgvEnsemble.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(dgvEnsemble_CellValueNeeded);
        dgvEnsemble.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvEnsemble_ColumnHeaderMouseClick);
        dgvEnsemble.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(dgvEnsemble_ColumnWidthChanged);
        // 
        // ColPlus
        // 
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle4.NullValue = null;
        ColPlus.DefaultCellStyle = dataGridViewCellStyle4;
        ColPlus.HeaderText = "";
        ColPlus.Name = "ColPlus";
        ColPlus.ReadOnly = true;
        ColPlus.Width = 30;
        // 
        // ColCodeEnsemble
        // 
        ColCodeEnsemble.HeaderText = "Code ensemble / produit";
        ColCodeEnsemble.Name = "ColCodeEnsemble";
        ColCodeEnsemble.ReadOnly = true;
        ColCodeEnsemble.Width = 150;
        // 
        // ColDescription
        // 
        ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        ColDescription.HeaderText = "Description";
        ColDescription.Name = "ColDescription";
        ColDescription.ReadOnly = true;
        // 
        // ColCommentaire
        // 
        ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        ColCommentaire.HeaderText = "Commentaire";
        ColCommentaire.Name = "ColCommentaire";
        ColCommentaire.ReadOnly = true;
        // 
        // ColQte
        // 
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        ColQte.DefaultCellStyle = dataGridViewCellStyle5;
        ColQte.HeaderText = "Quantité";
        ColQte.Name = "ColQte";
        ColQte.ReadOnly = true;
        ColQte.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // ColCout
        // 
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        ColCout.DefaultCellStyle = dataGridViewCellStyle6;
        ColCout.HeaderText = "Coût actuel";
        ColCout.Name = "ColCout";
        ColCout.ReadOnly = true;
        ColCout.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        ColCout.Visible = false;
        // 
        // ColPrixDetail
        // 
        dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        ColPrixDetail.DefaultCellStyle = dataGridViewCellStyle7;
        ColPrixDetail.FillWeight = 27.5F;
        ColPrixDetail.HeaderText = "Prix de détail";
        ColPrixDetail.Name = "ColPrixDetail";
        ColPrixDetail.ReadOnly = true;
        ColPrixDetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        ColPrixDetail.Width = 120;
        // 
        // chkActifSeulement
        // 
        chkActifSeulement.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        chkActifSeulement.AutoSize = true;
        chkActifSeulement.Location = new System.Drawing.Point(927, 34);
        chkActifSeulement.Name = "chkActifSeulement";
        chkActifSeulement.Size = new System.Drawing.Size(299, 19);
        chkActifSeulement.TabIndex = 139;
        chkActifSeulement.TabStop = false;
        chkActifSeulement.Text = "Afficher les ensembles de produit actifs seulement";
        chkActifSeulement.UseVisualStyleBackColor = true;
        // 
        // frmRechercheEnsembleProduits
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1238, 672);
        Controls.Add(chkActifSeulement);
        Controls.Add(txtCommentaire);
        Controls.Add(txtDescription);
        Controls.Add(txtCodeEnsemble);
        Controls.Add(dgvEnsemble);
        Controls.Add(qRibbonCaption1);
        Controls.Add(qtbBoutons);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "frmRechercheEnsembleProduits";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Recherche d'ensemble de produits";
        Shown += new System.EventHandler(frmRechercheEnsembleProduits_Shown);
        SizeChanged += new System.EventHandler(frmRechercheEnsembleProduits_SizeChanged);
        ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvEnsemble).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion

    private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    private Qios.DevSuite.Components.QToolBar qtbBoutons;
    private Qios.DevSuite.Components.QToolItem qitmQuitter;
    private Qios.DevSuite.Components.QToolItem qitmViderChamps;
    private Qios.DevSuite.Components.QToolItem qitmSelectionner;
    private RENSATIX.CustomCtrl.CustomDataGridView dgvEnsemble;
    private System.Windows.Forms.TextBox txtCodeEnsemble;
    private System.Windows.Forms.TextBox txtDescription;
    private System.Windows.Forms.TextBox txtCommentaire;
    private System.Windows.Forms.DataGridViewImageColumn ColPlus;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColCodeEnsemble;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColCout;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColPrixDetail;
    private System.Windows.Forms.CheckBox chkActifSeulement;
}
