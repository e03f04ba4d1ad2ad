namespace RENSATIX.Comptabilite
{
    partial class frmClientHistoriqueBanniere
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClientHistoriqueBanniere));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmNouvelleBanniere = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvBannieres = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateFin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBanniere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBannieres)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(538, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Historique";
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
            this.qToolBar1.Size = new System.Drawing.Size(309, 30);
            this.qToolBar1.TabIndex = 43;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmNouvelleBanniere});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmNouvelleBanniere
            // 
            this.qitmNouvelleBanniere.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmNouvelleBanniere.Icon")));
            this.qitmNouvelleBanniere.Title = "Changement de bannière / territoire";
            this.qitmNouvelleBanniere.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNouvelleBanniere_MenuItemActivated);
            // 
            // dgvBannieres
            // 
            this.dgvBannieres.AllowUserToAddRows = false;
            this.dgvBannieres.AllowUserToDeleteRows = false;
            this.dgvBannieres.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvBannieres.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBannieres.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBannieres.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvBannieres.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvBannieres.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvBannieres.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBannieres.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBannieres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBannieres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateFin,
            this.ColBanniere,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBannieres.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBannieres.EnableHeadersVisualStyles = false;
            this.dgvBannieres.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvBannieres.Location = new System.Drawing.Point(12, 74);
            this.dgvBannieres.MultiSelect = false;
            this.dgvBannieres.Name = "dgvBannieres";
            this.dgvBannieres.ReadOnly = true;
            this.dgvBannieres.RowHeadersVisible = false;
            this.dgvBannieres.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBannieres.Size = new System.Drawing.Size(513, 433);
            this.dgvBannieres.TabIndex = 0;
            this.dgvBannieres.TabStop = false;
            this.dgvBannieres.VirtualMode = true;
            this.dgvBannieres.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBannieres_CellClick);
            this.dgvBannieres.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvBannieres_CellValueNeeded);
            // 
            // ColDateFin
            // 
            this.ColDateFin.HeaderText = "Date de fin";
            this.ColDateFin.Name = "ColDateFin";
            this.ColDateFin.ReadOnly = true;
            this.ColDateFin.Width = 110;
            // 
            // ColBanniere
            // 
            this.ColBanniere.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColBanniere.HeaderText = "Bannière / territoire";
            this.ColBanniere.Name = "ColBanniere";
            this.ColBanniere.ReadOnly = true;
            // 
            // ColSupprimer
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.ColSupprimer.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // frmClientHistoriqueBanniere
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 519);
            this.Controls.Add(this.dgvBannieres);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmClientHistoriqueBanniere";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Historique";
            this.Shown += new System.EventHandler(this.frmClientHistoriqueBanniere_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBannieres)).EndInit();
            this.ResumeLayout(false);

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmNouvelleBanniere;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvBannieres;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateFin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBanniere;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
