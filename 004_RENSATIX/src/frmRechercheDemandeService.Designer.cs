namespace RENSATIX
{
    partial class frmRechercheDemandeService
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheDemandeService));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkNePasAfficherRefuse = new System.Windows.Forms.CheckBox();
            this.dgvDemandes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateDebut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDemandes)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1035, 28);
            this.qRibbonCaption1.TabIndex = 110;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Recherche de demandes de service";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(5, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(195, 30);
            this.qToolBar1.TabIndex = 111;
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
            // chkNePasAfficherRefuse
            // 
            this.chkNePasAfficherRefuse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkNePasAfficherRefuse.AutoSize = true;
            this.chkNePasAfficherRefuse.Checked = true;
            this.chkNePasAfficherRefuse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNePasAfficherRefuse.Location = new System.Drawing.Point(782, 67);
            this.chkNePasAfficherRefuse.Name = "chkNePasAfficherRefuse";
            this.chkNePasAfficherRefuse.Size = new System.Drawing.Size(239, 19);
            this.chkNePasAfficherRefuse.TabIndex = 300;
            this.chkNePasAfficherRefuse.TabStop = false;
            this.chkNePasAfficherRefuse.Text = "Ne pas afficher les demandes refusées";
            this.chkNePasAfficherRefuse.UseVisualStyleBackColor = true;
            this.chkNePasAfficherRefuse.CheckedChanged += new System.EventHandler(this.chkNePasAfficherRefuse_CheckedChanged);
            // 
            // dgvDemandes
            // 
            this.dgvDemandes.AllowUserToAddRows = false;
            this.dgvDemandes.AllowUserToDeleteRows = false;
            this.dgvDemandes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDemandes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDemandes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDemandes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDemandes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDemandes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDemandes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDemandes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDemandes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDemandes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNo,
            this.ColFs,
            this.ColDateDebut,
            this.ColDateFin,
            this.ColCommentaire,
            this.ColStatut});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDemandes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDemandes.EnableHeadersVisualStyles = false;
            this.dgvDemandes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDemandes.Location = new System.Drawing.Point(17, 93);
            this.dgvDemandes.MultiSelect = false;
            this.dgvDemandes.Name = "dgvDemandes";
            this.dgvDemandes.ReadOnly = true;
            this.dgvDemandes.RowHeadersVisible = false;
            this.dgvDemandes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDemandes.Size = new System.Drawing.Size(1005, 499);
            this.dgvDemandes.TabIndex = 299;
            this.dgvDemandes.TabStop = false;
            this.dgvDemandes.VirtualMode = true;
            this.dgvDemandes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDemandes_CellFormatting);
            this.dgvDemandes.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDemandes_CellMouseDoubleClick);
            this.dgvDemandes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDemandes_CellValueNeeded);
            this.dgvDemandes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDemandes_ColumnHeaderMouseClick);
            this.dgvDemandes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDemandes_KeyDown);
            // 
            // ColNo
            // 
            this.ColNo.HeaderText = "Numéro";
            this.ColNo.Name = "ColNo";
            this.ColNo.ReadOnly = true;
            this.ColNo.Width = 80;
            // 
            // ColFs
            // 
            this.ColFs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFs.FillWeight = 0.15F;
            this.ColFs.HeaderText = "F. de service";
            this.ColFs.Name = "ColFs";
            this.ColFs.ReadOnly = true;
            // 
            // ColDateDebut
            // 
            this.ColDateDebut.HeaderText = "Date de début";
            this.ColDateDebut.Name = "ColDateDebut";
            this.ColDateDebut.ReadOnly = true;
            // 
            // ColDateFin
            // 
            this.ColDateFin.HeaderText = "Date de fin";
            this.ColDateFin.Name = "ColDateFin";
            this.ColDateFin.ReadOnly = true;
            this.ColDateFin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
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
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStatut.Width = 130;
            // 
            // frmRechercheDemandeService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1035, 604);
            this.Controls.Add(this.chkNePasAfficherRefuse);
            this.Controls.Add(this.dgvDemandes);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheDemandeService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche de demandes de service";
            this.Shown += new System.EventHandler(this.frmRechercheDemandeService_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDemandes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.CheckBox chkNePasAfficherRefuse;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvDemandes;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateDebut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateFin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
    }
}
