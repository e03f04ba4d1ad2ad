namespace RENSATIX
{
    partial class frmRechercheUsagers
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheUsagers));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.chkSeulementVendeur = new System.Windows.Forms.CheckBox();
            this.chkAffUsagerInactif = new System.Windows.Forms.CheckBox();
            this.qitmViderChamps = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qtbBoutons = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.txtNomUsager = new System.Windows.Forms.TextBox();
            this.txtCourriel = new System.Windows.Forms.TextBox();
            this.cmbResponsable = new System.Windows.Forms.ComboBox();
            this.cmbTypeEmployer = new System.Windows.Forms.ComboBox();
            this.dgvUsager = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeEmployer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResponsable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionUsagers = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsager)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(911, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = null;
            // 
            // chkSeulementVendeur
            // 
            this.chkSeulementVendeur.AutoSize = true;
            this.chkSeulementVendeur.Checked = true;
            this.chkSeulementVendeur.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeulementVendeur.Location = new System.Drawing.Point(700, 34);
            this.chkSeulementVendeur.Name = "chkSeulementVendeur";
            this.chkSeulementVendeur.Size = new System.Drawing.Size(199, 19);
            this.chkSeulementVendeur.TabIndex = 228;
            this.chkSeulementVendeur.TabStop = false;
            this.chkSeulementVendeur.Text = RENSATIX.Strings.en_CA.RechercheUsagers.AffSeulementVendeur;
            this.chkSeulementVendeur.UseVisualStyleBackColor = false;
            this.chkSeulementVendeur.CheckedChanged += new System.EventHandler(this.chkSeulementVendeur_CheckedChanged);
            // 
            // chkAffUsagerInactif
            // 
            this.chkAffUsagerInactif.AutoSize = true;
            this.chkAffUsagerInactif.Location = new System.Drawing.Point(700, 55);
            this.chkAffUsagerInactif.Name = "chkAffUsagerInactif";
            this.chkAffUsagerInactif.Size = new System.Drawing.Size(173, 19);
            this.chkAffUsagerInactif.TabIndex = 229;
            this.chkAffUsagerInactif.TabStop = false;
            this.chkAffUsagerInactif.Text = "Afficher les usagers inactifs";
            this.chkAffUsagerInactif.CheckedChanged += new System.EventHandler(this.chkAffUsagerInactif_CheckedChanged);
            // 
            // qitmViderChamps
            // 
            this.qitmViderChamps.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderChamps.Icon")));
            this.qitmViderChamps.Title = RENSATIX.Strings.en_CA.RechercheUsagers.ViderEcran;
            this.qitmViderChamps.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderChamps_MenuItemActivated);
            // 
            // qtbBoutons
            // 
            this.qtbBoutons.Configuration.CanClose = false;
            this.qtbBoutons.Configuration.CanCustomize = false;
            this.qtbBoutons.Configuration.CanMove = false;
            this.qtbBoutons.Location = new System.Drawing.Point(-2, 27);
            this.qtbBoutons.Name = "qtbBoutons";
            this.qtbBoutons.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbBoutons.RequestedPosition = 2;
            this.qtbBoutons.RowIndex = 0;
            this.qtbBoutons.Size = new System.Drawing.Size(271, 30);
            this.qtbBoutons.TabIndex = 8;
            this.qtbBoutons.Text = "Outils";
            this.qtbBoutons.ToolBarIndex = 0;
            this.qtbBoutons.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderChamps,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.RechercheUsagers.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = RENSATIX.Strings.en_CA.RechercheUsagers.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(798, 93);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(93, 21);
            this.txtVendeur.TabIndex = 5;
            this.txtVendeur.TextChanged += new System.EventHandler(this.txtVendeur_TextChanged);
            this.txtVendeur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtVendeur_KeyUp);
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Location = new System.Drawing.Point(338, 93);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(154, 21);
            this.txtNom.TabIndex = 2;
            this.txtNom.TextChanged += new System.EventHandler(this.txtNom_TextChanged);
            this.txtNom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNom_KeyUp);
            // 
            // txtNomUsager
            // 
            this.txtNomUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomUsager.Location = new System.Drawing.Point(174, 93);
            this.txtNomUsager.Name = "txtNomUsager";
            this.txtNomUsager.Size = new System.Drawing.Size(158, 21);
            this.txtNomUsager.TabIndex = 1;
            this.txtNomUsager.TextChanged += new System.EventHandler(this.txtNomUsager_TextChanged);
            this.txtNomUsager.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNomUsager_KeyUp);
            // 
            // txtCourriel
            // 
            this.txtCourriel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCourriel.Location = new System.Drawing.Point(12, 93);
            this.txtCourriel.Name = "txtCourriel";
            this.txtCourriel.Size = new System.Drawing.Size(156, 21);
            this.txtCourriel.TabIndex = 0;
            this.txtCourriel.TextChanged += new System.EventHandler(this.txtCourriel_TextChanged);
            this.txtCourriel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCourriel_KeyUp);
            // 
            // cmbResponsable
            // 
            this.cmbResponsable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResponsable.DropDownWidth = 300;
            this.cmbResponsable.FormattingEnabled = true;
            this.cmbResponsable.Location = new System.Drawing.Point(648, 93);
            this.cmbResponsable.Name = "cmbResponsable";
            this.cmbResponsable.Size = new System.Drawing.Size(121, 23);
            this.cmbResponsable.TabIndex = 4;
            // 
            // cmbTypeEmployer
            // 
            this.cmbTypeEmployer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeEmployer.DropDownWidth = 200;
            this.cmbTypeEmployer.FormattingEnabled = true;
            this.cmbTypeEmployer.Location = new System.Drawing.Point(498, 93);
            this.cmbTypeEmployer.Name = "cmbTypeEmployer";
            this.cmbTypeEmployer.Size = new System.Drawing.Size(121, 23);
            this.cmbTypeEmployer.TabIndex = 3;
            // 
            // dgvUsager
            // 
            this.dgvUsager.AllowUserToAddRows = false;
            this.dgvUsager.AllowUserToDeleteRows = false;
            this.dgvUsager.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvUsager.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUsager.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvUsager.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvUsager.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvUsager.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvUsager.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUsager.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUsager.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsager.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCourriel,
            this.colUsager,
            this.colNom,
            this.ColTypeEmployer,
            this.ColResponsable,
            this.colVendeur,
            this.ColSelectionUsagers});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUsager.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvUsager.EnableHeadersVisualStyles = false;
            this.dgvUsager.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvUsager.Location = new System.Drawing.Point(12, 118);
            this.dgvUsager.MultiSelect = false;
            this.dgvUsager.Name = "dgvUsager";
            this.dgvUsager.RowHeadersVisible = false;
            this.dgvUsager.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUsager.Size = new System.Drawing.Size(887, 638);
            this.dgvUsager.TabIndex = 227;
            this.dgvUsager.TabStop = false;
            this.dgvUsager.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvUsager_CellMouseDoubleClick);
            this.dgvUsager.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvUsager_ColumnHeaderMouseClick);
            // 
            // ColCourriel
            // 
            this.ColCourriel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCourriel.HeaderText = "Courriel";
            this.ColCourriel.Name = "ColCourriel";
            this.ColCourriel.ReadOnly = true;
            this.ColCourriel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colUsager
            // 
            this.colUsager.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colUsager.HeaderText = "Nom d'affichage";
            this.colUsager.Name = "colUsager";
            this.colUsager.ReadOnly = true;
            this.colUsager.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colNom
            // 
            this.colNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNom.HeaderText = "Nom";
            this.colNom.Name = "colNom";
            this.colNom.ReadOnly = true;
            this.colNom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColTypeEmployer
            // 
            this.ColTypeEmployer.HeaderText = "Type d'employé";
            this.ColTypeEmployer.Name = "ColTypeEmployer";
            this.ColTypeEmployer.ReadOnly = true;
            this.ColTypeEmployer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColTypeEmployer.Width = 150;
            // 
            // ColResponsable
            // 
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColResponsable.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColResponsable.HeaderText = "Responsable";
            this.ColResponsable.Name = "ColResponsable";
            this.ColResponsable.ReadOnly = true;
            this.ColResponsable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColResponsable.Width = 150;
            // 
            // colVendeur
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colVendeur.DefaultCellStyle = dataGridViewCellStyle5;
            this.colVendeur.HeaderText = RENSATIX.Strings.en_CA.RechercheUsagers.NoVendeur;
            this.colVendeur.Name = "colVendeur";
            this.colVendeur.ReadOnly = true;
            this.colVendeur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colVendeur.Width = 70;
            // 
            // ColSelectionUsagers
            // 
            this.ColSelectionUsagers.HeaderText = "";
            this.ColSelectionUsagers.Name = "ColSelectionUsagers";
            this.ColSelectionUsagers.Width = 30;
            // 
            // frmRechercheUsagers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 768);
            this.Controls.Add(this.cmbTypeEmployer);
            this.Controls.Add(this.cmbResponsable);
            this.Controls.Add(this.txtCourriel);
            this.Controls.Add(this.dgvUsager);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.txtNomUsager);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.chkSeulementVendeur);
            this.Controls.Add(this.chkAffUsagerInactif);
            this.Controls.Add(this.qtbBoutons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheUsagers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.frmRechercheUsagers_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheUsagers_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qtbBoutons;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.TextBox txtNomUsager;
        private Qios.DevSuite.Components.QToolItem qitmViderChamps;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvUsager;
        private System.Windows.Forms.CheckBox chkSeulementVendeur;
        private System.Windows.Forms.CheckBox chkAffUsagerInactif;
        private System.Windows.Forms.TextBox txtCourriel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCourriel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeEmployer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResponsable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVendeur;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionUsagers;
        private System.Windows.Forms.ComboBox cmbResponsable;
        private System.Windows.Forms.ComboBox cmbTypeEmployer;
    }
}
