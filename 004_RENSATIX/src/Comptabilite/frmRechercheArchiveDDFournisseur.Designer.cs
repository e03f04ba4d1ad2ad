namespace RENSATIX.Comptabilite
{
    partial class frmRechercheArchiveDDFournisseur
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheArchiveDDFournisseur));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvArchives = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroFichier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInstitution = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAvisPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetransmettreDD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtNumeroFichier = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtInstitution = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchives)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(734, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Archive - Dépôt direct";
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
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArchives.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvArchives.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArchives.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumeroFichier,
            this.ColDate,
            this.ColInstitution,
            this.ColAvisPaiement,
            this.ColRetransmettreDD});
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
            this.dgvArchives.Location = new System.Drawing.Point(12, 92);
            this.dgvArchives.MultiSelect = false;
            this.dgvArchives.Name = "dgvArchives";
            this.dgvArchives.RowHeadersVisible = false;
            this.dgvArchives.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvArchives.Size = new System.Drawing.Size(710, 560);
            this.dgvArchives.TabIndex = 0;
            this.dgvArchives.TabStop = false;
            this.dgvArchives.VirtualMode = true;
            this.dgvArchives.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArchives_CellContentClick);
            this.dgvArchives.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchives_CellMouseDoubleClick);
            this.dgvArchives.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvArchives_CellValueNeeded);
            this.dgvArchives.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchives_ColumnHeaderMouseClick);
            this.dgvArchives.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvArchives_KeyDown);
            // 
            // ColNumeroFichier
            // 
            this.ColNumeroFichier.HeaderText = "# Fichier";
            this.ColNumeroFichier.Name = "ColNumeroFichier";
            this.ColNumeroFichier.ReadOnly = true;
            this.ColNumeroFichier.Width = 80;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 90;
            // 
            // ColInstitution
            // 
            this.ColInstitution.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInstitution.HeaderText = "Institution";
            this.ColInstitution.Name = "ColInstitution";
            this.ColInstitution.ReadOnly = true;
            // 
            // ColAvisPaiement
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColAvisPaiement.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColAvisPaiement.HeaderText = "";
            this.ColAvisPaiement.Name = "ColAvisPaiement";
            this.ColAvisPaiement.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColAvisPaiement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColAvisPaiement.Width = 150;
            // 
            // ColRetransmettreDD
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColRetransmettreDD.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColRetransmettreDD.HeaderText = "";
            this.ColRetransmettreDD.Name = "ColRetransmettreDD";
            this.ColRetransmettreDD.ReadOnly = true;
            this.ColRetransmettreDD.Width = 150;
            // 
            // txtNumeroFichier
            // 
            this.txtNumeroFichier.Location = new System.Drawing.Point(12, 69);
            this.txtNumeroFichier.Name = "txtNumeroFichier";
            this.txtNumeroFichier.Size = new System.Drawing.Size(97, 21);
            this.txtNumeroFichier.TabIndex = 0;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(111, 69);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(98, 21);
            this.txtDate.TabIndex = 1;
            // 
            // txtInstitution
            // 
            this.txtInstitution.Location = new System.Drawing.Point(211, 69);
            this.txtInstitution.Name = "txtInstitution";
            this.txtInstitution.Size = new System.Drawing.Size(299, 21);
            this.txtInstitution.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(125, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 47;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // frmRechercheArchiveDDFournisseur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 664);
            this.Controls.Add(this.txtInstitution);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtNumeroFichier);
            this.Controls.Add(this.dgvArchives);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheArchiveDDFournisseur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Archive - Dépôt direct";
            this.Shown += new System.EventHandler(this.frmRechercheArchiveDDFournisseur_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheArchiveDDFournisseur_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchives)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvArchives;
        private System.Windows.Forms.TextBox txtNumeroFichier;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtInstitution;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroFichier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInstitution;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAvisPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRetransmettreDD;
    }
}
