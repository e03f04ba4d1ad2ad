namespace RENSATIX.CRM
{
    partial class frmRappel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRappel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReporter = new Qios.DevSuite.Components.QButton();
            this.btnSupprimer = new Qios.DevSuite.Components.QButton();
            this.btnSupprimerTout = new Qios.DevSuite.Components.QButton();
            this.chxRappelFutur = new System.Windows.Forms.CheckBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAjouterRappel = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvRappels = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDetailsClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDetailsRappel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRappel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRappels)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(955, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "Rappels";
            // 
            // dtpDate
            // 
            this.dtpDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpDate.CustomFormat = "dd MMM yyyy - HH:mm";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(6, 561);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(221, 21);
            this.dtpDate.TabIndex = 12;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 543);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 15);
            this.label1.TabIndex = 11;
            this.label1.Text = "Reporter à la date et l'heure désirées";
            // 
            // btnReporter
            // 
            this.btnReporter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReporter.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnReporter.Image = null;
            this.btnReporter.Location = new System.Drawing.Point(243, 544);
            this.btnReporter.Name = "btnReporter";
            this.btnReporter.Size = new System.Drawing.Size(87, 39);
            this.btnReporter.TabIndex = 10;
            this.btnReporter.TabStop = false;
            this.btnReporter.Text = "Reporter";
            this.btnReporter.Click += new System.EventHandler(this.btnReporter_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSupprimer.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnSupprimer.Image = null;
            this.btnSupprimer.Location = new System.Drawing.Point(856, 555);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(87, 27);
            this.btnSupprimer.TabIndex = 9;
            this.btnSupprimer.TabStop = false;
            this.btnSupprimer.Text = "Supprimer";
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnSupprimerTout
            // 
            this.btnSupprimerTout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSupprimerTout.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnSupprimerTout.Image = null;
            this.btnSupprimerTout.Location = new System.Drawing.Point(739, 555);
            this.btnSupprimerTout.Name = "btnSupprimerTout";
            this.btnSupprimerTout.Size = new System.Drawing.Size(111, 27);
            this.btnSupprimerTout.TabIndex = 14;
            this.btnSupprimerTout.TabStop = false;
            this.btnSupprimerTout.Text = "Supprimer tout";
            this.btnSupprimerTout.Click += new System.EventHandler(this.btnSupprimerTout_Click);
            // 
            // chxRappelFutur
            // 
            this.chxRappelFutur.AutoSize = true;
            this.chxRappelFutur.Location = new System.Drawing.Point(775, 63);
            this.chxRappelFutur.Name = "chxRappelFutur";
            this.chxRappelFutur.Size = new System.Drawing.Size(168, 19);
            this.chxRappelFutur.TabIndex = 17;
            this.chxRappelFutur.Text = "Afficher les rappels à venir";
            this.chxRappelFutur.UseVisualStyleBackColor = true;
            this.chxRappelFutur.CheckedChanged += new System.EventHandler(this.chxRappelFutur_CheckedChanged);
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
            this.qToolBar1.Size = new System.Drawing.Size(203, 30);
            this.qToolBar1.TabIndex = 45;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmAjouterRappel});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmAjouterRappel
            // 
            this.qitmAjouterRappel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterRappel.Icon")));
            this.qitmAjouterRappel.Title = "Nouveau rappel";
            this.qitmAjouterRappel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterRappel_MenuItemActivated);
            // 
            // dgvRappels
            // 
            this.dgvRappels.AllowUserToAddRows = false;
            this.dgvRappels.AllowUserToDeleteRows = false;
            this.dgvRappels.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvRappels.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRappels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRappels.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRappels.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRappels.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRappels.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRappels.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRappels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRappels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColReference,
            this.ColDetailsClient,
            this.ColDetailsRappel,
            this.ColDateRappel,
            this.ColType,
            this.ColRetard});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRappels.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRappels.EnableHeadersVisualStyles = false;
            this.dgvRappels.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRappels.Location = new System.Drawing.Point(6, 88);
            this.dgvRappels.MultiSelect = false;
            this.dgvRappels.Name = "dgvRappels";
            this.dgvRappels.ReadOnly = true;
            this.dgvRappels.RowHeadersVisible = false;
            this.dgvRappels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRappels.Size = new System.Drawing.Size(937, 431);
            this.dgvRappels.TabIndex = 0;
            this.dgvRappels.TabStop = false;
            this.dgvRappels.VirtualMode = true;
            this.dgvRappels.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRappels_CellClick);
            this.dgvRappels.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRappels_CellDoubleClick);
            this.dgvRappels.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvRappels_CellFormatting);
            this.dgvRappels.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvRappels_CellValueNeeded);
            this.dgvRappels.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRappels_ColumnHeaderMouseClick);
            // 
            // ColReference
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColReference.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColReference.HeaderText = "Référence";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            this.ColReference.Width = 70;
            // 
            // ColDetailsClient
            // 
            this.ColDetailsClient.HeaderText = "Client / Fournisseur";
            this.ColDetailsClient.Name = "ColDetailsClient";
            this.ColDetailsClient.ReadOnly = true;
            this.ColDetailsClient.Width = 120;
            // 
            // ColDetailsRappel
            // 
            this.ColDetailsRappel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDetailsRappel.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDetailsRappel.HeaderText = "Détails";
            this.ColDetailsRappel.Name = "ColDetailsRappel";
            this.ColDetailsRappel.ReadOnly = true;
            // 
            // ColDateRappel
            // 
            this.ColDateRappel.HeaderText = "Date Rappel";
            this.ColDateRappel.Name = "ColDateRappel";
            this.ColDateRappel.ReadOnly = true;
            this.ColDateRappel.Width = 120;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 120;
            // 
            // ColRetard
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColRetard.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColRetard.HeaderText = "Retard (jours)";
            this.ColRetard.Name = "ColRetard";
            this.ColRetard.ReadOnly = true;
            this.ColRetard.Width = 40;
            // 
            // frmRappel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(955, 594);
            this.Controls.Add(this.chxRappelFutur);
            this.Controls.Add(this.btnSupprimerTout);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnReporter);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.dgvRappels);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRappel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rappels";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRappels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvRappels;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QButton btnReporter;
        private Qios.DevSuite.Components.QButton btnSupprimer;
        private Qios.DevSuite.Components.QButton btnSupprimerTout;
        private System.Windows.Forms.CheckBox chxRappelFutur;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmAjouterRappel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDetailsClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDetailsRappel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRappel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRetard;
    }
}
