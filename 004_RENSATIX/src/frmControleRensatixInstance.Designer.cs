namespace RENSATIX
{
    partial class frmControleRensatixInstance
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControleRensatixInstance));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblInstance = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbNouvelleInstance = new System.Windows.Forms.ComboBox();
            this.dgvCompagnies = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.ColDatabase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompagnie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMigre = new System.Windows.Forms.DataGridViewImageColumn();
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompagnies)).BeginInit();
            this.SuspendLayout();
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
            this.qToolBar1.Size = new System.Drawing.Size(256, 30);
            this.qToolBar1.TabIndex = 313;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmRafraichir,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(638, 28);
            this.qRibbonCaption1.TabIndex = 314;
            this.qRibbonCaption1.Text = "Changement d'instance";
            // 
            // lblInstance
            // 
            this.lblInstance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblInstance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInstance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblInstance.Location = new System.Drawing.Point(137, 76);
            this.lblInstance.Name = "lblInstance";
            this.lblInstance.Size = new System.Drawing.Size(193, 21);
            this.lblInstance.TabIndex = 423;
            this.lblInstance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(12, 79);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(99, 15);
            this.label53.TabIndex = 422;
            this.label53.Text = "Instance actuelle";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 15);
            this.label1.TabIndex = 424;
            this.label1.Text = "Nouvelle instance";
            // 
            // cmbNouvelleInstance
            // 
            this.cmbNouvelleInstance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNouvelleInstance.FormattingEnabled = true;
            this.cmbNouvelleInstance.Location = new System.Drawing.Point(137, 108);
            this.cmbNouvelleInstance.Name = "cmbNouvelleInstance";
            this.cmbNouvelleInstance.Size = new System.Drawing.Size(193, 23);
            this.cmbNouvelleInstance.TabIndex = 425;
            this.cmbNouvelleInstance.SelectedIndexChanged += new System.EventHandler(this.cmbNouvelleInstance_SelectedIndexChanged);
            // 
            // dgvCompagnies
            // 
            this.dgvCompagnies.AllowUserToAddRows = false;
            this.dgvCompagnies.AllowUserToDeleteRows = false;
            this.dgvCompagnies.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCompagnies.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCompagnies.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCompagnies.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompagnies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCompagnies.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompagnies.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCompagnies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompagnies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDatabase,
            this.ColCompagnie,
            this.ColMigre});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompagnies.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCompagnies.EnableHeadersVisualStyles = false;
            this.dgvCompagnies.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompagnies.Location = new System.Drawing.Point(12, 169);
            this.dgvCompagnies.MultiSelect = false;
            this.dgvCompagnies.Name = "dgvCompagnies";
            this.dgvCompagnies.ReadOnly = true;
            this.dgvCompagnies.RowHeadersVisible = false;
            this.dgvCompagnies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCompagnies.Size = new System.Drawing.Size(614, 266);
            this.dgvCompagnies.TabIndex = 426;
            this.dgvCompagnies.TabStop = false;
            this.dgvCompagnies.VirtualMode = true;
            this.dgvCompagnies.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCompagnies_CellValueNeeded);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(517, 15);
            this.label2.TabIndex = 427;
            this.label2.Text = "Les compagnies ci-dessous doivent avoir été migrées dans la nouvelle instance";
            // 
            // ColDatabase
            // 
            this.ColDatabase.HeaderText = "Base de donnée";
            this.ColDatabase.Name = "ColDatabase";
            this.ColDatabase.ReadOnly = true;
            this.ColDatabase.Width = 130;
            // 
            // ColCompagnie
            // 
            this.ColCompagnie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompagnie.HeaderText = "Compagnie";
            this.ColCompagnie.Name = "ColCompagnie";
            this.ColCompagnie.ReadOnly = true;
            // 
            // ColMigre
            // 
            this.ColMigre.HeaderText = "";
            this.ColMigre.Name = "ColMigre";
            this.ColMigre.ReadOnly = true;
            this.ColMigre.Visible = false;
            this.ColMigre.Width = 40;
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = "Rafraîchir";
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // frmControleRensatixInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 449);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvCompagnies);
            this.Controls.Add(this.cmbNouvelleInstance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblInstance);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmControleRensatixInstance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Changement d'instance";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompagnies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblInstance;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbNouvelleInstance;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCompagnies;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatabase;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompagnie;
        private System.Windows.Forms.DataGridViewImageColumn ColMigre;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
    }
}
