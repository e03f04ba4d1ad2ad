namespace RENSATIX.Etiquettes
{
    partial class frmModeleEtiquette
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModeleEtiquette));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmNouvelle = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmModifier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmApercu = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvEtiquette = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModele = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDimension = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEtiquette)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(872, 28);
            this.qRibbonCaption1.TabIndex = 114;
            this.qRibbonCaption1.Text = "Création d'étiquettes";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(344, 30);
            this.qToolBar1.TabIndex = 115;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmNouvelle,
            this.qitmModifier,
            this.qitmApercu,
            this.qitmImprimer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = global::RENSATIX.Strings.en_CA.ParametreEtiquette.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmNouvelle
            // 
            this.qitmNouvelle.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmNouvelle.Icon")));
            this.qitmNouvelle.Title = "Nouveau modèle";
            this.qitmNouvelle.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNouvelle_MenuItemActivated);
            // 
            // qitmModifier
            // 
            this.qitmModifier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmModifier.Icon")));
            this.qitmModifier.Title = "Modifier";
            this.qitmModifier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmModifier_MenuItemActivated);
            // 
            // qitmApercu
            // 
            this.qitmApercu.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmApercu.Icon")));
            this.qitmApercu.Title = global::RENSATIX.Strings.en_CA.ParametreEtiquette.Aprecu;
            this.qitmApercu.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmApercu_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = global::RENSATIX.Strings.en_CA.ParametreEtiquette.Imprimer;
            this.qitmImprimer.Visible = false;
            // 
            // dgvEtiquette
            // 
            this.dgvEtiquette.AllowUserToAddRows = false;
            this.dgvEtiquette.AllowUserToDeleteRows = false;
            this.dgvEtiquette.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEtiquette.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEtiquette.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEtiquette.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEtiquette.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEtiquette.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEtiquette.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEtiquette.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEtiquette.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModele,
            this.ColDimension,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEtiquette.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEtiquette.EnableHeadersVisualStyles = false;
            this.dgvEtiquette.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEtiquette.Location = new System.Drawing.Point(12, 64);
            this.dgvEtiquette.MultiSelect = false;
            this.dgvEtiquette.Name = "dgvEtiquette";
            this.dgvEtiquette.ReadOnly = true;
            this.dgvEtiquette.RowHeadersVisible = false;
            this.dgvEtiquette.RowHeadersWidth = 20;
            this.dgvEtiquette.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEtiquette.Size = new System.Drawing.Size(848, 456);
            this.dgvEtiquette.TabIndex = 262;
            this.dgvEtiquette.TabStop = false;
            this.dgvEtiquette.VirtualMode = true;
            this.dgvEtiquette.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEtiquette_CellClick);
            this.dgvEtiquette.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEtiquette_CellValueNeeded);
            this.dgvEtiquette.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEtiquette_ColumnHeaderMouseClick);
            // 
            // ColModele
            // 
            this.ColModele.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColModele.HeaderText = global::RENSATIX.Strings.en_CA.ParametreEtiquette.ListeModele;
            this.ColModele.Name = "ColModele";
            this.ColModele.ReadOnly = true;
            // 
            // ColDimension
            // 
            this.ColDimension.HeaderText = "Dimension";
            this.ColDimension.Name = "ColDimension";
            this.ColDimension.ReadOnly = true;
            this.ColDimension.Width = 150;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // frmModeleEtiquette
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 527);
            this.Controls.Add(this.dgvEtiquette);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmModeleEtiquette";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Création d'étiquettes";
            this.Shown += new System.EventHandler(this.frmModeleEtiquette_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEtiquette)).EndInit();
            this.ResumeLayout(false);
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmNouvelle;
        private Qios.DevSuite.Components.QToolItem qitmModifier;
        private Qios.DevSuite.Components.QToolItem qitmApercu;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEtiquette;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModele;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDimension;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
