namespace RENSATIX
{
    partial class frmRechercheProjet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheProjet));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qtbASRecherche = new Qios.DevSuite.Components.QToolBar();
            this.qASQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qASVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qASSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.txtNumProjet = new System.Windows.Forms.TextBox();
            this.txtNomProjet = new System.Windows.Forms.TextBox();
            this.txtNumClient = new System.Windows.Forms.TextBox();
            this.txtNomClient = new System.Windows.Forms.TextBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmNouveauProjet = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvProjets = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ProjetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumRep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjets)).BeginInit();
            this.SuspendLayout();
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new System.Drawing.Point(-2, 27);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new System.Drawing.Size(321, 30);
            this.qtbASRecherche.TabIndex = 19;
            this.qtbASRecherche.TabStop = false;
            this.qtbASRecherche.ToolBarIndex = 0;
            this.qtbASRecherche.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qASQuitter,
            this.qASVider,
            this.qASSelectionner});
            // 
            // qASQuitter
            // 
            this.qASQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qASQuitter.Icon")));
            this.qASQuitter.Title = RENSATIX.Strings.en_CA.RechercheAppelsService.Fermer;
            this.qASQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASQuitter_MenuItemActivated);
            // 
            // qASVider
            // 
            this.qASVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qASVider.Icon")));
            this.qASVider.Title = RENSATIX.Strings.en_CA.RechercheAppelsService.ViderEcran;
            this.qASVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASVider_MenuItemActivated);
            // 
            // qASSelectionner
            // 
            this.qASSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qASSelectionner.Icon")));
            this.qASSelectionner.Title = RENSATIX.Strings.en_CA.RechercheAppelsService.Selectionner;
            this.qASSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASSelectionner_MenuItemActivated);
            // 
            // qrAppelService
            // 
            this.qrAppelService.Location = new System.Drawing.Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new System.Drawing.Size(811, 28);
            this.qrAppelService.TabIndex = 18;
            this.qrAppelService.TabStop = false;
            this.qrAppelService.Text = "frmRechercheProjet";
            // 
            // txtNumProjet
            // 
            this.txtNumProjet.Location = new System.Drawing.Point(12, 70);
            this.txtNumProjet.Name = "txtNumProjet";
            this.txtNumProjet.Size = new System.Drawing.Size(84, 21);
            this.txtNumProjet.TabIndex = 21;
            this.txtNumProjet.TextChanged += new System.EventHandler(this.txtNumProjet_TextChanged);
            // 
            // txtNomProjet
            // 
            this.txtNomProjet.Location = new System.Drawing.Point(98, 70);
            this.txtNomProjet.Name = "txtNomProjet";
            this.txtNomProjet.Size = new System.Drawing.Size(307, 21);
            this.txtNomProjet.TabIndex = 22;
            this.txtNomProjet.TextChanged += new System.EventHandler(this.txtNomProjet_TextChanged);
            // 
            // txtNumClient
            // 
            this.txtNumClient.Location = new System.Drawing.Point(407, 70);
            this.txtNumClient.Name = "txtNumClient";
            this.txtNumClient.Size = new System.Drawing.Size(78, 21);
            this.txtNumClient.TabIndex = 23;
            this.txtNumClient.TextChanged += new System.EventHandler(this.txtNumClient_TextChanged);
            // 
            // txtNomClient
            // 
            this.txtNomClient.Location = new System.Drawing.Point(487, 70);
            this.txtNomClient.Name = "txtNomClient";
            this.txtNomClient.Size = new System.Drawing.Size(312, 21);
            this.txtNomClient.TabIndex = 24;
            this.txtNomClient.TextChanged += new System.EventHandler(this.txtNomClient_TextChanged);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(325, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(160, 30);
            this.qToolBar1.TabIndex = 25;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmNouveauProjet});
            this.qToolBar1.Visible = false;
            // 
            // qitmNouveauProjet
            // 
            this.qitmNouveauProjet.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmNouveauProjet.Icon")));
            this.qitmNouveauProjet.Title = "Créer nouveau projet";
            this.qitmNouveauProjet.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNouveauProjet_MenuItemActivated);
            // 
            // dgvProjets
            // 
            this.dgvProjets.AllowUserToAddRows = false;
            this.dgvProjets.AllowUserToDeleteRows = false;
            this.dgvProjets.AllowUserToResizeColumns = false;
            this.dgvProjets.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProjets.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProjets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProjets.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProjets.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProjets.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProjets.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProjets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProjets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProjets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProjetId,
            this.NumRep,
            this.Nom,
            this.NumClient,
            this.NomClient});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProjets.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProjets.EnableHeadersVisualStyles = false;
            this.dgvProjets.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProjets.Location = new System.Drawing.Point(12, 93);
            this.dgvProjets.MultiSelect = false;
            this.dgvProjets.Name = "dgvProjets";
            this.dgvProjets.ReadOnly = true;
            this.dgvProjets.RowHeadersVisible = false;
            this.dgvProjets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProjets.Size = new System.Drawing.Size(787, 515);
            this.dgvProjets.TabIndex = 20;
            this.dgvProjets.TabStop = false;
            this.dgvProjets.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProjets_CellDoubleClick);
            // 
            // ProjetId
            // 
            this.ProjetId.DataPropertyName = "Id";
            this.ProjetId.HeaderText = "IdProjet";
            this.ProjetId.Name = "ProjetId";
            this.ProjetId.ReadOnly = true;
            this.ProjetId.Visible = false;
            // 
            // NumRep
            // 
            this.NumRep.DataPropertyName = "Num";
            this.NumRep.FillWeight = 152.2843F;
            this.NumRep.HeaderText = "Num projet";
            this.NumRep.Name = "NumRep";
            this.NumRep.ReadOnly = true;
            this.NumRep.Width = 85;
            // 
            // Nom
            // 
            this.Nom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nom.DataPropertyName = "Nom";
            this.Nom.FillWeight = 50F;
            this.Nom.HeaderText = "Nom";
            this.Nom.Name = "Nom";
            this.Nom.ReadOnly = true;
            // 
            // NumClient
            // 
            this.NumClient.DataPropertyName = "NumClient";
            this.NumClient.FillWeight = 73.85786F;
            this.NumClient.HeaderText = "Num client";
            this.NumClient.Name = "NumClient";
            this.NumClient.ReadOnly = true;
            this.NumClient.Width = 80;
            // 
            // NomClient
            // 
            this.NomClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomClient.DataPropertyName = "NomClient";
            this.NomClient.FillWeight = 50F;
            this.NomClient.HeaderText = "Nom client";
            this.NomClient.Name = "NomClient";
            this.NomClient.ReadOnly = true;
            // 
            // frmRechercheProjet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 620);
            this.Controls.Add(this.txtNomClient);
            this.Controls.Add(this.txtNumClient);
            this.Controls.Add(this.txtNomProjet);
            this.Controls.Add(this.txtNumProjet);
            this.Controls.Add(this.dgvProjets);
            this.Controls.Add(this.qrAppelService);
            this.Controls.Add(this.qtbASRecherche);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheProjet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmRechercheProjet";
            this.Load += new System.EventHandler(this.frmRechercheProjet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjets)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.QToolBar qtbASRecherche;
        private Qios.DevSuite.Components.QToolItem qASQuitter;
        private Qios.DevSuite.Components.QToolItem qASSelectionner;
        private Qios.DevSuite.Components.QToolItem qASVider;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProjets;
        private System.Windows.Forms.TextBox txtNumProjet;
        private System.Windows.Forms.TextBox txtNomProjet;
        private System.Windows.Forms.TextBox txtNumClient;
        private System.Windows.Forms.TextBox txtNomClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProjetId;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumRep;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nom;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomClient;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmNouveauProjet;
    }
}
