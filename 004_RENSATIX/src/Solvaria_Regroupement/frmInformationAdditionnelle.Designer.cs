namespace RENSATIX.Solvaria_Regroupement;

partial class frmInformationAdditionnelle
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInformationAdditionnelle));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
        this.qtbBoutons = new Qios.DevSuite.Components.QToolBar();
        this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
        this.qitmViderChamps = new Qios.DevSuite.Components.QToolItem(this.components);
        this.txtRensatixId = new System.Windows.Forms.TextBox();
        this.txtAdresse = new System.Windows.Forms.TextBox();
        this.txtNom = new System.Windows.Forms.TextBox();
        this.txtTri = new System.Windows.Forms.TextBox();
        this.txtNumero = new System.Windows.Forms.TextBox();
        this.dgvMarchand = new RENSATIX.CustomCtrl.CustomDataGridView();
        this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColAdresse = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColRensatixID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvMarchand)).BeginInit();
        this.SuspendLayout();
        // 
        // qRibbonCaption1
        // 
        this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
        this.qRibbonCaption1.Name = "qRibbonCaption1";
        this.qRibbonCaption1.Size = new System.Drawing.Size(918, 28);
        this.qRibbonCaption1.TabIndex = 3;
        this.qRibbonCaption1.Text = "Marchands sélectionnés";
        // 
        // qtbBoutons
        // 
        this.qtbBoutons.Configuration.CanClose = false;
        this.qtbBoutons.Configuration.CanCustomize = false;
        this.qtbBoutons.Configuration.CanMove = false;
        this.qtbBoutons.Location = new System.Drawing.Point(0, 29);
        this.qtbBoutons.Name = "qtbBoutons";
        this.qtbBoutons.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
        this.qtbBoutons.RequestedPosition = 2;
        this.qtbBoutons.RowIndex = 0;
        this.qtbBoutons.Size = new System.Drawing.Size(181, 30);
        this.qtbBoutons.TabIndex = 10;
        this.qtbBoutons.Text = "Outils";
        this.qtbBoutons.ToolBarIndex = 0;
        this.qtbBoutons.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
        this.qitmQuitter,
        this.qitmViderChamps});
        // 
        // qitmQuitter
        // 
        this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
        this.qitmQuitter.Title = RENSATIX.Strings.en_CA.RechercheUsagers.Fermer;
        this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
        // 
        // qitmViderChamps
        // 
        this.qitmViderChamps.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderChamps.Icon")));
        this.qitmViderChamps.Title = RENSATIX.Strings.en_CA.RechercheUsagers.ViderEcran;
        this.qitmViderChamps.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderChamps_MenuItemActivated);
        // 
        // txtRensatixId
        // 
        this.txtRensatixId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtRensatixId.Location = new System.Drawing.Point(187, 31);
        this.txtRensatixId.Name = "txtRensatixId";
        this.txtRensatixId.Size = new System.Drawing.Size(97, 21);
        this.txtRensatixId.TabIndex = 23;
        this.txtRensatixId.Visible = false;
        // 
        // txtAdresse
        // 
        this.txtAdresse.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtAdresse.Location = new System.Drawing.Point(597, 81);
        this.txtAdresse.Name = "txtAdresse";
        this.txtAdresse.Size = new System.Drawing.Size(306, 21);
        this.txtAdresse.TabIndex = 21;
        // 
        // txtNom
        // 
        this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtNom.Location = new System.Drawing.Point(286, 81);
        this.txtNom.Name = "txtNom";
        this.txtNom.Size = new System.Drawing.Size(306, 21);
        this.txtNom.TabIndex = 20;
        // 
        // txtTri
        // 
        this.txtTri.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtTri.Location = new System.Drawing.Point(114, 81);
        this.txtTri.Name = "txtTri";
        this.txtTri.Size = new System.Drawing.Size(167, 21);
        this.txtTri.TabIndex = 19;
        // 
        // txtNumero
        // 
        this.txtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtNumero.Location = new System.Drawing.Point(15, 81);
        this.txtNumero.Name = "txtNumero";
        this.txtNumero.Size = new System.Drawing.Size(94, 21);
        this.txtNumero.TabIndex = 18;
        // 
        // dgvMarchand
        // 
        this.dgvMarchand.AllowUserToAddRows = false;
        this.dgvMarchand.AllowUserToDeleteRows = false;
        this.dgvMarchand.AllowUserToResizeRows = false;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        this.dgvMarchand.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
        this.dgvMarchand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.dgvMarchand.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        this.dgvMarchand.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
        this.dgvMarchand.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dgvMarchand.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvMarchand.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
        this.dgvMarchand.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvMarchand.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.ColNumero,
        this.ColTri,
        this.ColNom,
        this.ColAdresse,
        this.ColRensatixID});
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvMarchand.DefaultCellStyle = dataGridViewCellStyle3;
        this.dgvMarchand.EnableHeadersVisualStyles = false;
        this.dgvMarchand.GridColor = System.Drawing.SystemColors.ButtonHighlight;
        this.dgvMarchand.Location = new System.Drawing.Point(12, 106);
        this.dgvMarchand.MultiSelect = false;
        this.dgvMarchand.Name = "dgvMarchand";
        this.dgvMarchand.ReadOnly = true;
        this.dgvMarchand.RowHeadersVisible = false;
        this.dgvMarchand.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgvMarchand.Size = new System.Drawing.Size(892, 557);
        this.dgvMarchand.TabIndex = 17;
        this.dgvMarchand.TabStop = false;
        this.dgvMarchand.VirtualMode = true;
        this.dgvMarchand.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvMarchand_CellValueNeeded);
        this.dgvMarchand.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMarchand_ColumnHeaderMouseClick);
        this.dgvMarchand.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvMarchand_ColumnWidthChanged);
        // 
        // ColNumero
        // 
        this.ColNumero.HeaderText = "Numéro";
        this.ColNumero.Name = "ColNumero";
        this.ColNumero.ReadOnly = true;
        // 
        // ColTri
        // 
        this.ColTri.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.ColTri.FillWeight = 15F;
        this.ColTri.HeaderText = "Clé de tri";
        this.ColTri.Name = "ColTri";
        this.ColTri.ReadOnly = true;
        // 
        // ColNom
        // 
        this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.ColNom.FillWeight = 27.5F;
        this.ColNom.HeaderText = "Nom";
        this.ColNom.Name = "ColNom";
        this.ColNom.ReadOnly = true;
        // 
        // ColAdresse
        // 
        this.ColAdresse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.ColAdresse.FillWeight = 27.5F;
        this.ColAdresse.HeaderText = "Adresse";
        this.ColAdresse.Name = "ColAdresse";
        this.ColAdresse.ReadOnly = true;
        // 
        // ColRensatixID
        // 
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        this.ColRensatixID.DefaultCellStyle = dataGridViewCellStyle4;
        this.ColRensatixID.HeaderText = "Identifiant Rensatix";
        this.ColRensatixID.Name = "ColRensatixID";
        this.ColRensatixID.ReadOnly = true;
        this.ColRensatixID.Visible = false;
        // 
        // frmInformationAdditionnelle
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(918, 680);
        this.Controls.Add(this.txtRensatixId);
        this.Controls.Add(this.txtAdresse);
        this.Controls.Add(this.txtNom);
        this.Controls.Add(this.txtTri);
        this.Controls.Add(this.txtNumero);
        this.Controls.Add(this.dgvMarchand);
        this.Controls.Add(this.qtbBoutons);
        this.Controls.Add(this.qRibbonCaption1);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmInformationAdditionnelle";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Marchands sélectionnés";
        this.Shown += new System.EventHandler(this.frmInformationAdditionnelle_Shown);
        this.SizeChanged += new System.EventHandler(this.frmInformationAdditionnelle_SizeChanged);
        ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvMarchand)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    private Qios.DevSuite.Components.QToolBar qtbBoutons;
    private Qios.DevSuite.Components.QToolItem qitmQuitter;
    private Qios.DevSuite.Components.QToolItem qitmViderChamps;
    private System.Windows.Forms.TextBox txtRensatixId;
    private System.Windows.Forms.TextBox txtAdresse;
    private System.Windows.Forms.TextBox txtNom;
    private System.Windows.Forms.TextBox txtTri;
    private System.Windows.Forms.TextBox txtNumero;
    private RENSATIX.CustomCtrl.CustomDataGridView dgvMarchand;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColTri;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColAdresse;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColRensatixID;
}
