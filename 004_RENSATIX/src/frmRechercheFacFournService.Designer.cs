namespace RENSATIX
{
    partial class frmRechercheFacFournService
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
 components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheFacFournService));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colPoseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtFournService = new System.Windows.Forms.TextBox();
            this.txtNoFacture = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtCommentaire = new System.Windows.Forms.TextBox();
            this.btnRechercherFacturePoseur = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(810, 28);
            this.qRibbonCaption1.TabIndex = 229;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 32);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QMenuItemPosition.Right;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(282, 35);
            this.qToolBar1.TabIndex = 230;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qVider});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = global::RENSATIX.Strings.en_CA.RechercheFactures.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qVider
            // 
            this.qVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qVider.Icon")));
            this.qVider.Title = global::RENSATIX.Strings.en_CA.RechercheFactures.ViderEcran;
            this.qVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qVider_MenuItemActivated);
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPoseur,
            this.colFacture,
            this.colDate,
            this.colCommentaire});
            this.dgvPaiements.Location = new System.Drawing.Point(14, 112);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.ReadOnly = true;
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaiements.Size = new System.Drawing.Size(784, 569);
            this.dgvPaiements.TabIndex = 4;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            this.dgvPaiements.DoubleClick += new System.EventHandler(this.dgvPaiements_DoubleClick);
            this.dgvPaiements.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPaiements_KeyDown);
            this.dgvPaiements.Leave += new System.EventHandler(this.dgvPaiements_Leave);
            // 
            // colPoseur
            // 
            this.colPoseur.HeaderText = global::RENSATIX.Strings.en_CA.RechercheFactures.FS;
            this.colPoseur.Name = "colPoseur";
            this.colPoseur.ReadOnly = true;
            this.colPoseur.Width = 140;
            // 
            // colFacture
            // 
            this.colFacture.HeaderText = global::RENSATIX.Strings.en_CA.RechercheFactures.NoFact;
            this.colFacture.Name = "colFacture";
            this.colFacture.ReadOnly = true;
            // 
            // colDate
            // 
            this.colDate.HeaderText = global::RENSATIX.Strings.en_CA.RechercheFactures.Date;
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 120;
            // 
            // colCommentaire
            // 
            this.colCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCommentaire.HeaderText = global::RENSATIX.Strings.en_CA.RechercheFactures.Commentaire;
            this.colCommentaire.Name = "colCommentaire";
            this.colCommentaire.ReadOnly = true;
            // 
            // txtFournService
            // 
            this.txtFournService.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournService.Location = new System.Drawing.Point(14, 89);
            this.txtFournService.Name = "txtFournService";
            this.txtFournService.Size = new System.Drawing.Size(113, 21);
            this.txtFournService.TabIndex = 0;
            this.txtFournService.TextChanged += new System.EventHandler(this.txtFournService_TextChanged);
            this.txtFournService.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFournService_KeyDown);
            // 
            // txtNoFacture
            // 
            this.txtNoFacture.Location = new System.Drawing.Point(155, 89);
            this.txtNoFacture.Name = "txtNoFacture";
            this.txtNoFacture.Size = new System.Drawing.Size(98, 21);
            this.txtNoFacture.TabIndex = 1;
            this.txtNoFacture.TextChanged += new System.EventHandler(this.txtNoFacture_TextChanged);
            this.txtNoFacture.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoFacture_KeyDown);
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(255, 89);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(116, 21);
            this.txtDate.TabIndex = 2;
            this.txtDate.TextChanged += new System.EventHandler(this.txtDate_TextChanged);
            this.txtDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDate_KeyDown);
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(374, 89);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(424, 21);
            this.txtCommentaire.TabIndex = 3;
            this.txtCommentaire.TextChanged += new System.EventHandler(this.txtCommentaire_TextChanged);
            this.txtCommentaire.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommentaire_KeyDown);
            // 
            // btnRechercherFacturePoseur
            // 
            this.btnRechercherFacturePoseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFacturePoseur.FlatAppearance.BorderSize = 0;
            this.btnRechercherFacturePoseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFacturePoseur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFacturePoseur.Location = new System.Drawing.Point(130, 89);
            this.btnRechercherFacturePoseur.Name = "btnRechercherFacturePoseur";
            this.btnRechercherFacturePoseur.Size = new System.Drawing.Size(22, 24);
            this.btnRechercherFacturePoseur.TabIndex = 275;
            this.btnRechercherFacturePoseur.TabStop = false;
            this.btnRechercherFacturePoseur.UseVisualStyleBackColor = true;
            this.btnRechercherFacturePoseur.Click += new System.EventHandler(this.btnRechercherFacturePoseur_Click);
            // 
            // frmRechercheFacFournService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 687);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtNoFacture);
            this.Controls.Add(this.txtFournService);
            this.Controls.Add(this.dgvPaiements);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.btnRechercherFacturePoseur);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmRechercheFacFournService";
            this.Load += new System.EventHandler(this.frmRechercheFacFournService_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private CustomCtrl.CustomDataGridView dgvPaiements;
        private System.Windows.Forms.TextBox txtFournService;
        private System.Windows.Forms.TextBox txtNoFacture;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtCommentaire;
        private Qios.DevSuite.Components.QToolItem qVider;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPoseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCommentaire;
        private System.Windows.Forms.Button btnRechercherFacturePoseur;
    }
}
