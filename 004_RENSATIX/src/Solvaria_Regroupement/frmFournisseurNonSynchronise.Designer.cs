namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmFournisseurNonSynchronise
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFournisseurNonSynchronise));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvFournisseur = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.qtbBoutons = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderChamps = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label74 = new System.Windows.Forms.Label();
            this.txtFiltre = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseur)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(520, 28);
            this.qRibbonCaption1.TabIndex = 3;
            this.qRibbonCaption1.Text = "Exclure les fournisseurs de la synchonisation de produits";
            // 
            // dgvFournisseur
            // 
            this.dgvFournisseur.AllowUserToAddRows = false;
            this.dgvFournisseur.AllowUserToDeleteRows = false;
            this.dgvFournisseur.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFournisseur.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFournisseur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFournisseur.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFournisseur.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFournisseur.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseur.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFournisseur.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFournisseur.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNom,
            this.ColSelection});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseur.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFournisseur.EnableHeadersVisualStyles = false;
            this.dgvFournisseur.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseur.Location = new System.Drawing.Point(11, 146);
            this.dgvFournisseur.MultiSelect = false;
            this.dgvFournisseur.Name = "dgvFournisseur";
            this.dgvFournisseur.ReadOnly = true;
            this.dgvFournisseur.RowHeadersVisible = false;
            this.dgvFournisseur.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFournisseur.Size = new System.Drawing.Size(498, 471);
            this.dgvFournisseur.TabIndex = 11;
            this.dgvFournisseur.TabStop = false;
            this.dgvFournisseur.VirtualMode = true;
            this.dgvFournisseur.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFournisseur_CellContentClick);
            this.dgvFournisseur.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFournisseur_CellValueNeeded);
            this.dgvFournisseur.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFournisseur_ColumnHeaderMouseClick);
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.FillWeight = 27.5F;
            this.ColNom.HeaderText = "Nom";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColSelection
            // 
            this.ColSelection.HeaderText = "";
            this.ColSelection.Name = "ColSelection";
            this.ColSelection.ReadOnly = true;
            this.ColSelection.Width = 30;
            // 
            // qtbBoutons
            // 
            this.qtbBoutons.Configuration.CanClose = false;
            this.qtbBoutons.Configuration.CanCustomize = false;
            this.qtbBoutons.Configuration.CanMove = false;
            this.qtbBoutons.Location = new System.Drawing.Point(-1, 27);
            this.qtbBoutons.Name = "qtbBoutons";
            this.qtbBoutons.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbBoutons.RequestedPosition = 2;
            this.qtbBoutons.RowIndex = 0;
            this.qtbBoutons.Size = new System.Drawing.Size(264, 30);
            this.qtbBoutons.TabIndex = 12;
            this.qtbBoutons.Text = "Outils";
            this.qtbBoutons.ToolBarIndex = 0;
            this.qtbBoutons.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderChamps,
            this.qitmEnregistrer});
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
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label74
            // 
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.Location = new System.Drawing.Point(12, 69);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(477, 41);
            this.label74.TabIndex = 314;
            this.label74.Text = "Veuillez sélectionner les fournisseurs que vous ne désirez pas synchroniser les produits provenant des mises à jour du regroupement";
            // 
            // txtFiltre
            // 
            this.txtFiltre.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFiltre.Location = new System.Drawing.Point(11, 119);
            this.txtFiltre.Name = "txtFiltre";
            this.txtFiltre.Size = new System.Drawing.Size(498, 21);
            this.txtFiltre.TabIndex = 315;
            // 
            // frmFournisseurNonSynchronise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 627);
            this.Controls.Add(this.txtFiltre);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.dgvFournisseur);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbBoutons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmFournisseurNonSynchronise";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exclure les fournisseurs de la synchonisation de produits";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFournisseurNonSynchronise_FormClosing);
            this.Shown += new System.EventHandler(this.frmFournisseurNonSynchronise_Shown);
            this.SizeChanged += new System.EventHandler(this.frmFournisseurNonSynchronise_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFournisseur;
        private Qios.DevSuite.Components.QToolBar qtbBoutons;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderChamps;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelection;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox txtFiltre;
    }
}
