namespace RENSATIX
{
    partial class frmLicences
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicences));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvLicences = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeLicence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompagnie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCourriel = new System.Windows.Forms.TextBox();
            this.txtCompagnie = new System.Windows.Forms.TextBox();
            this.cmbLicences = new System.Windows.Forms.ComboBox();
            this.lblLicenceComplete = new System.Windows.Forms.Label();
            this.lblLicenceLite = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicences)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(784, 28);
            this.qRibbonCaption1.TabIndex = 109;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Licences actives";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(268, 30);
            this.qToolBar1.TabIndex = 110;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmRafraichir});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.ItemName = "qQuitter";
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider l'écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = "Rafraîchir";
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // dgvLicences
            // 
            this.dgvLicences.AllowUserToAddRows = false;
            this.dgvLicences.AllowUserToDeleteRows = false;
            this.dgvLicences.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLicences.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLicences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLicences.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLicences.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLicences.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLicences.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLicences.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLicences.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLicences.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCourriel,
            this.ColTypeLicence,
            this.ColCompagnie});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLicences.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLicences.EnableHeadersVisualStyles = false;
            this.dgvLicences.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLicences.Location = new System.Drawing.Point(12, 144);
            this.dgvLicences.MultiSelect = false;
            this.dgvLicences.Name = "dgvLicences";
            this.dgvLicences.ReadOnly = true;
            this.dgvLicences.RowHeadersVisible = false;
            this.dgvLicences.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLicences.Size = new System.Drawing.Size(760, 459);
            this.dgvLicences.TabIndex = 111;
            this.dgvLicences.TabStop = false;
            this.dgvLicences.VirtualMode = true;
            this.dgvLicences.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLicences_CellValueNeeded);
            this.dgvLicences.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLicences_ColumnHeaderMouseClick);
            this.dgvLicences.SizeChanged += new System.EventHandler(this.dgvLicences_SizeChanged);
            // 
            // ColCourriel
            // 
            this.ColCourriel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCourriel.HeaderText = "Courriel";
            this.ColCourriel.Name = "ColCourriel";
            this.ColCourriel.ReadOnly = true;
            // 
            // ColTypeLicence
            // 
            this.ColTypeLicence.HeaderText = "Licence";
            this.ColTypeLicence.Name = "ColTypeLicence";
            this.ColTypeLicence.ReadOnly = true;
            this.ColTypeLicence.Width = 120;
            // 
            // ColCompagnie
            // 
            this.ColCompagnie.HeaderText = "Compagnie";
            this.ColCompagnie.Name = "ColCompagnie";
            this.ColCompagnie.ReadOnly = true;
            this.ColCompagnie.Width = 300;
            // 
            // txtCourriel
            // 
            this.txtCourriel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCourriel.Location = new System.Drawing.Point(12, 119);
            this.txtCourriel.Name = "txtCourriel";
            this.txtCourriel.Size = new System.Drawing.Size(339, 21);
            this.txtCourriel.TabIndex = 1;
            // 
            // txtCompagnie
            // 
            this.txtCompagnie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompagnie.Location = new System.Drawing.Point(476, 119);
            this.txtCompagnie.Name = "txtCompagnie";
            this.txtCompagnie.Size = new System.Drawing.Size(296, 21);
            this.txtCompagnie.TabIndex = 3;
            // 
            // cmbLicences
            // 
            this.cmbLicences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLicences.FormattingEnabled = true;
            this.cmbLicences.Location = new System.Drawing.Point(355, 119);
            this.cmbLicences.Name = "cmbLicences";
            this.cmbLicences.Size = new System.Drawing.Size(113, 23);
            this.cmbLicences.TabIndex = 2;
            // 
            // lblLicenceComplete
            // 
            this.lblLicenceComplete.AutoSize = true;
            this.lblLicenceComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenceComplete.Location = new System.Drawing.Point(12, 69);
            this.lblLicenceComplete.Name = "lblLicenceComplete";
            this.lblLicenceComplete.Size = new System.Drawing.Size(205, 15);
            this.lblLicenceComplete.TabIndex = 115;
            this.lblLicenceComplete.Text = "Nombre de licences complètes";
            // 
            // lblLicenceLite
            // 
            this.lblLicenceLite.AutoSize = true;
            this.lblLicenceLite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenceLite.Location = new System.Drawing.Point(12, 93);
            this.lblLicenceLite.Name = "lblLicenceLite";
            this.lblLicenceLite.Size = new System.Drawing.Size(163, 15);
            this.lblLicenceLite.TabIndex = 116;
            this.lblLicenceLite.Text = "Nombre de licences Lite";
            // 
            // frmLicences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 617);
            this.Controls.Add(this.lblLicenceLite);
            this.Controls.Add(this.lblLicenceComplete);
            this.Controls.Add(this.cmbLicences);
            this.Controls.Add(this.txtCompagnie);
            this.Controls.Add(this.txtCourriel);
            this.Controls.Add(this.dgvLicences);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLicences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licences actives";
            this.Shown += new System.EventHandler(this.frmLicences_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicences)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLicences;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCourriel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeLicence;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompagnie;
        private System.Windows.Forms.TextBox txtCourriel;
        private System.Windows.Forms.TextBox txtCompagnie;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private System.Windows.Forms.ComboBox cmbLicences;
        private System.Windows.Forms.Label lblLicenceComplete;
        private System.Windows.Forms.Label lblLicenceLite;
    }
}
