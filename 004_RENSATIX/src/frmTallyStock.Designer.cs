namespace RENSATIX
{
    partial class frmTallyStock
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTallyStock));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTally = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.lblEnregistrePJ = new System.Windows.Forms.Label();
            this.ColTally = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerTally = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTally)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(469, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = "Tally";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(4, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(86, 30);
            this.qToolBar1.TabIndex = 2;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = "Fermer";
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // dgvTally
            // 
            this.dgvTally.AllowUserToAddRows = false;
            this.dgvTally.AllowUserToDeleteRows = false;
            this.dgvTally.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTally.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTally.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTally.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTally.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTally.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTally.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTally.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTally.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTally.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTally,
            this.ColSupprimerTally});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTally.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTally.EnableHeadersVisualStyles = false;
            this.dgvTally.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTally.Location = new System.Drawing.Point(12, 74);
            this.dgvTally.MultiSelect = false;
            this.dgvTally.Name = "dgvTally";
            this.dgvTally.RowHeadersVisible = false;
            this.dgvTally.RowHeadersWidth = 51;
            this.dgvTally.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTally.Size = new System.Drawing.Size(445, 206);
            this.dgvTally.TabIndex = 22;
            this.dgvTally.TabStop = false;
            this.dgvTally.VirtualMode = true;
            this.dgvTally.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTally_CellClick);
            this.dgvTally.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTally_CellValueNeeded);
            this.dgvTally.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTally_CellValuePushed);
            // 
            // lblEnregistrePJ
            // 
            this.lblEnregistrePJ.AutoSize = true;
            this.lblEnregistrePJ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrePJ.Location = new System.Drawing.Point(380, 56);
            this.lblEnregistrePJ.Name = "lblEnregistrePJ";
            this.lblEnregistrePJ.Size = new System.Drawing.Size(77, 15);
            this.lblEnregistrePJ.TabIndex = 24;
            this.lblEnregistrePJ.Text = "Enregistré!";
            this.lblEnregistrePJ.Visible = false;
            // 
            // ColTally
            // 
            this.ColTally.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColTally.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColTally.FillWeight = 0.8F;
            this.ColTally.HeaderText = "Tally";
            this.ColTally.MinimumWidth = 6;
            this.ColTally.Name = "ColTally";
            // 
            // ColSupprimerTally
            // 
            this.ColSupprimerTally.HeaderText = "";
            this.ColSupprimerTally.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerTally.MinimumWidth = 6;
            this.ColSupprimerTally.Name = "ColSupprimerTally";
            this.ColSupprimerTally.ReadOnly = true;
            this.ColSupprimerTally.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSupprimerTally.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSupprimerTally.Width = 30;
            // 
            // frmTallyStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 291);
            this.Controls.Add(this.lblEnregistrePJ);
            this.Controls.Add(this.dgvTally);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmTallyStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tally";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTally)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTally;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerTally;
        private CustomCtrl.CustomDataGridView dgvTally;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNote;
        private System.Windows.Forms.Label lblEnregistrePJ;
    }
}
