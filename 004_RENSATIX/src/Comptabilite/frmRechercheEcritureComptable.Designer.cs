namespace RENSATIX.Comptabilite
{
    partial class frmRechercheEcritureComptable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheEcritureComptable));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtNumeroCheque = new System.Windows.Forms.TextBox();
            this.txtDevise = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvEcritures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroCheque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.txtMontant = new System.Windows.Forms.TextBox();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmParametres = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcritures)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(794, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Recherche des écritures comptables";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(264, 30);
            this.qToolBar1.TabIndex = 41;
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
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(12, 68);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(77, 21);
            this.txtNumero.TabIndex = 0;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(91, 68);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(98, 21);
            this.txtDate.TabIndex = 1;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(191, 68);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(228, 21);
            this.txtDescription.TabIndex = 2;
            // 
            // txtNumeroCheque
            // 
            this.txtNumeroCheque.Location = new System.Drawing.Point(421, 68);
            this.txtNumeroCheque.Name = "txtNumeroCheque";
            this.txtNumeroCheque.Size = new System.Drawing.Size(78, 21);
            this.txtNumeroCheque.TabIndex = 3;
            // 
            // txtDevise
            // 
            this.txtDevise.Location = new System.Drawing.Point(581, 68);
            this.txtDevise.Name = "txtDevise";
            this.txtDevise.Size = new System.Drawing.Size(78, 21);
            this.txtDevise.TabIndex = 5;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(661, 68);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(121, 23);
            this.cmbType.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(109, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // dgvEcritures
            // 
            this.dgvEcritures.AllowUserToAddRows = false;
            this.dgvEcritures.AllowUserToDeleteRows = false;
            this.dgvEcritures.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEcritures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEcritures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEcritures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEcritures.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcritures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEcritures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcritures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEcritures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEcritures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumero,
            this.ColDate,
            this.ColDescription,
            this.ColNumeroCheque,
            this.ColMontant,
            this.ColDevise,
            this.ColCategorie,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcritures.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEcritures.EnableHeadersVisualStyles = false;
            this.dgvEcritures.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcritures.Location = new System.Drawing.Point(12, 92);
            this.dgvEcritures.MultiSelect = false;
            this.dgvEcritures.Name = "dgvEcritures";
            this.dgvEcritures.ReadOnly = true;
            this.dgvEcritures.RowHeadersVisible = false;
            this.dgvEcritures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEcritures.Size = new System.Drawing.Size(770, 560);
            this.dgvEcritures.TabIndex = 42;
            this.dgvEcritures.TabStop = false;
            this.dgvEcritures.VirtualMode = true;
            this.dgvEcritures.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEcritures_CellClick);
            this.dgvEcritures.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEcritures_CellMouseDoubleClick);
            this.dgvEcritures.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEcritures_CellValueNeeded);
            this.dgvEcritures.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEcritures_ColumnHeaderMouseClick);
            this.dgvEcritures.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEcritures_KeyDown);
            // 
            // colNumero
            // 
            this.colNumero.HeaderText = "Numéro";
            this.colNumero.Name = "colNumero";
            this.colNumero.ReadOnly = true;
            this.colNumero.Width = 80;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 90;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 60F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColNumeroCheque
            // 
            this.ColNumeroCheque.HeaderText = "No chèque";
            this.ColNumeroCheque.Name = "ColNumeroCheque";
            this.ColNumeroCheque.ReadOnly = true;
            this.ColNumeroCheque.Width = 80;
            // 
            // ColMontant
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMontant.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColMontant.HeaderText = "Montant";
            this.ColMontant.Name = "ColMontant";
            this.ColMontant.ReadOnly = true;
            this.ColMontant.Width = 80;
            // 
            // ColDevise
            // 
            this.ColDevise.HeaderText = "Devise";
            this.ColDevise.Name = "ColDevise";
            this.ColDevise.ReadOnly = true;
            this.ColDevise.Width = 80;
            // 
            // ColCategorie
            // 
            this.ColCategorie.FillWeight = 40F;
            this.ColCategorie.HeaderText = "Type";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            this.ColCategorie.Width = 120;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Visible = false;
            this.ColSupprimer.Width = 30;
            // 
            // txtMontant
            // 
            this.txtMontant.Location = new System.Drawing.Point(501, 68);
            this.txtMontant.Name = "txtMontant";
            this.txtMontant.Size = new System.Drawing.Size(78, 21);
            this.txtMontant.TabIndex = 4;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(692, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(102, 30);
            this.qToolBar2.TabIndex = 46;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmParametres});
            // 
            // qitmParametres
            // 
            this.qitmParametres.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParametres.Icon")));
            this.qitmParametres.Title = "Paramètres";
            this.qitmParametres.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmParametres_MenuItemActivated);
            // 
            // frmRechercheEcritureComptable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 664);
            this.Controls.Add(this.txtMontant);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.txtDevise);
            this.Controls.Add(this.txtNumeroCheque);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.dgvEcritures);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheEcritureComptable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des écritures comptables";
            this.Shown += new System.EventHandler(this.frmRechercheEcritureComptable_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheEcritureComptable_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcritures)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEcritures;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtNumeroCheque;
        private System.Windows.Forms.TextBox txtDevise;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroCheque;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDevise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorie;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.TextBox txtMontant;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmParametres;
    }
}
