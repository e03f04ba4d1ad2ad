namespace RENSATIX.Comptabilite
{
    partial class frmFacturerRetenueContractuelleArchive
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

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacturerRetenueContractuelleArchive));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtArchive = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtFacture = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtProjet = new System.Windows.Forms.TextBox();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvArchives = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColArchive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProjet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchives)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(800, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Retenue contractuelle - Archive";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(215, 30);
            this.qToolBar1.TabIndex = 41;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran});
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
            this.qitmViderEcran.Title = "Vider l\'écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // txtArchive
            // 
            this.txtArchive.Location = new System.Drawing.Point(14, 73);
            this.txtArchive.Name = "txtArchive";
            this.txtArchive.Size = new System.Drawing.Size(58, 21);
            this.txtArchive.TabIndex = 42;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(74, 73);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(71, 21);
            this.txtDate.TabIndex = 43;
            // 
            // txtFacture
            // 
            this.txtFacture.Location = new System.Drawing.Point(149, 73);
            this.txtFacture.Name = "txtFacture";
            this.txtFacture.Size = new System.Drawing.Size(73, 21);
            this.txtFacture.TabIndex = 44;
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(225, 73);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(181, 21);
            this.txtClient.TabIndex = 45;
            // 
            // txtProjet
            // 
            this.txtProjet.Location = new System.Drawing.Point(412, 73);
            this.txtProjet.Name = "txtProjet";
            this.txtProjet.Size = new System.Drawing.Size(183, 21);
            this.txtProjet.TabIndex = 46;
            // 
            // txtReference
            // 
            this.txtReference.Location = new System.Drawing.Point(599, 73);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(188, 21);
            this.txtReference.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(78, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 48;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // dgvArchives
            // 
            this.dgvArchives.AllowUserToAddRows = false;
            this.dgvArchives.AllowUserToDeleteRows = false;
            this.dgvArchives.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvArchives.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvArchives.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvArchives.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvArchives.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvArchives.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvArchives.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArchives.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvArchives.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArchives.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColArchive,
            this.ColDate,
            this.ColFacture,
            this.ColClient,
            this.ColProjet,
            this.ColReference});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArchives.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvArchives.EnableHeadersVisualStyles = false;
            this.dgvArchives.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvArchives.Location = new System.Drawing.Point(14, 96);
            this.dgvArchives.MultiSelect = false;
            this.dgvArchives.Name = "dgvArchives";
            this.dgvArchives.ReadOnly = true;
            this.dgvArchives.RowHeadersVisible = false;
            this.dgvArchives.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArchives.Size = new System.Drawing.Size(773, 486);
            this.dgvArchives.TabIndex = 0;
            this.dgvArchives.TabStop = false;
            this.dgvArchives.VirtualMode = true;
            this.dgvArchives.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchives_CellMouseDoubleClick);
            this.dgvArchives.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvArchives_CellValueNeeded);
            this.dgvArchives.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchives_ColumnHeaderMouseClick);
            // 
            // ColArchive
            // 
            this.ColArchive.HeaderText = "Archive";
            this.ColArchive.Name = "ColArchive";
            this.ColArchive.ReadOnly = true;
            this.ColArchive.Width = 60;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 75;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.Width = 75;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColProjet
            // 
            this.ColProjet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProjet.HeaderText = "Projet";
            this.ColProjet.Name = "ColProjet";
            this.ColProjet.ReadOnly = true;
            // 
            // ColReference
            // 
            this.ColReference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColReference.HeaderText = "Référence";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            // 
            // frmFacturerRetenueContractuelleArchive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 594);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.txtProjet);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtFacture);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtArchive);
            this.Controls.Add(this.dgvArchives);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFacturerRetenueContractuelleArchive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retenue contractuelle - Archive";
            this.Shown += new System.EventHandler(this.frmFacturerRetenueContractuelleArchive_Shown);
            this.SizeChanged += new System.EventHandler(this.frmFacturerRetenueContractuelleArchive_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchives)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private CustomCtrl.CustomDataGridView dgvArchives;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColArchive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProjet;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.TextBox txtArchive;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtFacture;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtProjet;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.Label label1;
    }
}
