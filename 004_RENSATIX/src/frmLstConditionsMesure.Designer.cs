namespace RENSATIX
{
    partial class frmLstConditionsMesure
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLstConditionsMesure));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrReparation = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAttribuer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvConditions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdConditions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCocher = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConditions)).BeginInit();
            this.SuspendLayout();
            // 
            // qrReparation
            // 
            this.qrReparation.Location = new System.Drawing.Point(0, 0);
            this.qrReparation.Name = "qrReparation";
            this.qrReparation.Size = new System.Drawing.Size(557, 28);
            this.qrReparation.TabIndex = 19;
            this.qrReparation.Text = "Conditions d'installation";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 29);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("2774f408-b57b-4083-8c33-76312deb0e92");
            this.qToolBar1.Size = new System.Drawing.Size(163, 30);
            this.qToolBar1.TabIndex = 20;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmAttribuer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmAttribuer
            // 
            this.qitmAttribuer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAttribuer.Icon")));
            this.qitmAttribuer.Title = "Attribuer";
            this.qitmAttribuer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAttribuer_MenuItemActivated);
            // 
            // dgvConditions
            // 
            this.dgvConditions.AllowUserToAddRows = false;
            this.dgvConditions.AllowUserToDeleteRows = false;
            this.dgvConditions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvConditions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvConditions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvConditions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConditions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConditions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConditions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvConditions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConditions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdConditions,
            this.ColNom,
            this.ColCocher});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConditions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvConditions.EnableHeadersVisualStyles = false;
            this.dgvConditions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConditions.Location = new System.Drawing.Point(12, 76);
            this.dgvConditions.MultiSelect = false;
            this.dgvConditions.Name = "dgvConditions";
            this.dgvConditions.RowHeadersVisible = false;
            this.dgvConditions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvConditions.Size = new System.Drawing.Size(533, 342);
            this.dgvConditions.TabIndex = 21;
            this.dgvConditions.TabStop = false;
            // 
            // ColIdConditions
            // 
            this.ColIdConditions.HeaderText = "IdConditions";
            this.ColIdConditions.Name = "ColIdConditions";
            this.ColIdConditions.Visible = false;
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.HeaderText = "Condition";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColCocher
            // 
            this.ColCocher.HeaderText = "";
            this.ColCocher.Name = "ColCocher";
            this.ColCocher.Width = 30;
            // 
            // frmLstConditionsMesure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 430);
            this.Controls.Add(this.dgvConditions);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qrReparation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLstConditionsMesure";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conditions d'installation";
            this.Shown += new System.EventHandler(this.frmLstConditionsMesure_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConditions)).EndInit();
            this.ResumeLayout(false);
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrReparation;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmAttribuer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvConditions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdConditions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColCocher;
    }
}
