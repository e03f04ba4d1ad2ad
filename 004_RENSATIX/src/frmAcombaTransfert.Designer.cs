namespace RENSATIX
{
    partial class frmAcombaTransfert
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAcombaTransfert));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvPaiement = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColFournId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNoFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDatePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInstallation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMtnPaye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateBv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCocher = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvPaiementF = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCocherFourn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkF = new System.Windows.Forms.CheckBox();
            this.chkFS = new System.Windows.Forms.CheckBox();
            this.btnTransfererAcomba = new Qios.DevSuite.Components.QButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiementF)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 229;
            this.qRibbonCaption1.Text = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.TransfertVersAcomba;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(93, 30);
            this.qToolBar1.TabIndex = 230;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // dgvPaiement
            // 
            this.dgvPaiement.AllowUserToAddRows = false;
            this.dgvPaiement.AllowUserToDeleteRows = false;
            this.dgvPaiement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPaiement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPaiement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPaiement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFournId,
            this.ColNoFournisseur,
            this.ColFacture,
            this.ColDatePaiement,
            this.ColLigne,
            this.ColInstallation,
            this.ColMtnPaye,
            this.ColRef,
            this.ColClient,
            this.ColDateBv,
            this.idPaiement,
            this.ColCocher});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiement.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPaiement.EnableHeadersVisualStyles = false;
            this.dgvPaiement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiement.Location = new System.Drawing.Point(14, 75);
            this.dgvPaiement.MultiSelect = false;
            this.dgvPaiement.Name = "dgvPaiement";
            this.dgvPaiement.RowHeadersVisible = false;
            this.dgvPaiement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaiement.Size = new System.Drawing.Size(1168, 246);
            this.dgvPaiement.TabIndex = 231;
            this.dgvPaiement.TabStop = false;
            // 
            // ColFournId
            // 
            this.ColFournId.HeaderText = "FournId";
            this.ColFournId.Name = "ColFournId";
            this.ColFournId.ReadOnly = true;
            this.ColFournId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFournId.Visible = false;
            // 
            // ColNoFournisseur
            // 
            this.ColNoFournisseur.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.NoFounisseur;
            this.ColNoFournisseur.Name = "ColNoFournisseur";
            this.ColNoFournisseur.ReadOnly = true;
            this.ColNoFournisseur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNoFournisseur.Width = 120;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.FacturePoseur;
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFacture.Width = 110;
            // 
            // ColDatePaiement
            // 
            this.ColDatePaiement.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.DateDeFacture;
            this.ColDatePaiement.Name = "ColDatePaiement";
            this.ColDatePaiement.ReadOnly = true;
            this.ColDatePaiement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDatePaiement.Width = 120;
            // 
            // ColLigne
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColLigne.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColLigne.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Ligne;
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLigne.Width = 40;
            // 
            // ColInstallation
            // 
            this.ColInstallation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInstallation.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Installation;
            this.ColInstallation.Name = "ColInstallation";
            this.ColInstallation.ReadOnly = true;
            this.ColInstallation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMtnPaye
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMtnPaye.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColMtnPaye.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.MontantPaye;
            this.ColMtnPaye.Name = "ColMtnPaye";
            this.ColMtnPaye.ReadOnly = true;
            this.ColMtnPaye.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColRef
            // 
            this.ColRef.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Reference;
            this.ColRef.Name = "ColRef";
            this.ColRef.ReadOnly = true;
            this.ColRef.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Client;
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            this.ColClient.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDateBv
            // 
            this.ColDateBv.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.DateBV;
            this.ColDateBv.Name = "ColDateBv";
            this.ColDateBv.ReadOnly = true;
            this.ColDateBv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDateBv.Width = 120;
            // 
            // idPaiement
            // 
            this.idPaiement.HeaderText = "IdPaiement";
            this.idPaiement.Name = "idPaiement";
            this.idPaiement.ReadOnly = true;
            this.idPaiement.Visible = false;
            // 
            // ColCocher
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            this.ColCocher.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCocher.HeaderText = "";
            this.ColCocher.Name = "ColCocher";
            this.ColCocher.Width = 30;
            // 
            // dgvPaiementF
            // 
            this.dgvPaiementF.AllowUserToAddRows = false;
            this.dgvPaiementF.AllowUserToDeleteRows = false;
            this.dgvPaiementF.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiementF.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvPaiementF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPaiementF.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiementF.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiementF.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiementF.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiementF.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvPaiementF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiementF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn10,
            this.colIdPaiement,
            this.ColCocherFourn});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiementF.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvPaiementF.EnableHeadersVisualStyles = false;
            this.dgvPaiementF.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiementF.Location = new System.Drawing.Point(14, 377);
            this.dgvPaiementF.MultiSelect = false;
            this.dgvPaiementF.Name = "dgvPaiementF";
            this.dgvPaiementF.RowHeadersVisible = false;
            this.dgvPaiementF.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaiementF.Size = new System.Drawing.Size(1168, 246);
            this.dgvPaiementF.TabIndex = 232;
            this.dgvPaiementF.TabStop = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.NoFounisseur;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.NoFacture;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 110;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.DateDeFacture;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 120;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn5.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Ligne;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 40;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Produit;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Qte;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn7.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.MontantPaye;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Taxe1;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Taxe2;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn10.Width = 120;
            // 
            // colIdPaiement
            // 
            this.colIdPaiement.HeaderText = "idPaiement";
            this.colIdPaiement.Name = "colIdPaiement";
            this.colIdPaiement.ReadOnly = true;
            this.colIdPaiement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIdPaiement.Visible = false;
            // 
            // ColCocherFourn
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.NullValue = null;
            this.ColCocherFourn.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColCocherFourn.HeaderText = "";
            this.ColCocherFourn.Name = "ColCocherFourn";
            this.ColCocherFourn.Width = 30;
            // 
            // chkF
            // 
            this.chkF.AutoSize = true;
            this.chkF.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkF.Location = new System.Drawing.Point(538, 343);
            this.chkF.Name = "chkF";
            this.chkF.Size = new System.Drawing.Size(101, 24);
            this.chkF.TabIndex = 233;
            this.chkF.Text = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Transferer;
            this.chkF.UseVisualStyleBackColor = true;
            this.chkF.CheckedChanged += new System.EventHandler(this.chkF_CheckedChanged);
            // 
            // chkFS
            // 
            this.chkFS.AutoSize = true;
            this.chkFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFS.Location = new System.Drawing.Point(538, 44);
            this.chkFS.Name = "chkFS";
            this.chkFS.Size = new System.Drawing.Size(101, 24);
            this.chkFS.TabIndex = 234;
            this.chkFS.Text = RENSATIX.Strings.en_CA.CompatabiliteMiseajourAcomba.Transferer;
            this.chkFS.UseVisualStyleBackColor = true;
            this.chkFS.CheckedChanged += new System.EventHandler(this.chkFS_CheckedChanged);
            // 
            // btnTransfererAcomba
            // 
            this.btnTransfererAcomba.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnTransfererAcomba.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransfererAcomba.Image = ((System.Drawing.Image)(resources.GetObject("btnTransfererAcomba.Image")));
            this.btnTransfererAcomba.Location = new System.Drawing.Point(461, 634);
            this.btnTransfererAcomba.Name = "btnTransfererAcomba";
            this.btnTransfererAcomba.Size = new System.Drawing.Size(259, 51);
            this.btnTransfererAcomba.TabIndex = 273;
            this.btnTransfererAcomba.TabStop = false;
            this.btnTransfererAcomba.Text = "Transfert AcombaX ";
            this.btnTransfererAcomba.Click += new System.EventHandler(this.btnTransfertAcbomba_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(112, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 25);
            this.label1.TabIndex = 274;
            this.label1.Text = "Payables fournisseur de service";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(112, 340);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(194, 25);
            this.label2.TabIndex = 275;
            this.label2.Text = "Payables fournisseur";
            // 
            // frmAcombaTransfert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 696);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTransfererAcomba);
            this.Controls.Add(this.chkFS);
            this.Controls.Add(this.chkF);
            this.Controls.Add(this.dgvPaiementF);
            this.Controls.Add(this.dgvPaiement);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAcombaTransfert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfert vers Acomba par lot";
            this.Shown += new System.EventHandler(this.frmAcombaTransfert_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiementF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiement;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiementF;
        private System.Windows.Forms.CheckBox chkF;
        private System.Windows.Forms.CheckBox chkFS;
        private Qios.DevSuite.Components.QButton btnTransfererAcomba;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInstallation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMtnPaye;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateBv;
        private System.Windows.Forms.DataGridViewTextBoxColumn idPaiement;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColCocher;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdPaiement;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColCocherFourn;
    }
}
