namespace RENSATIX.Comptabilite
{
    partial class frmRechercheArchiveTransfertClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheArchiveTransfertClient));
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
            this.txtRecevable = new System.Windows.Forms.TextBox();
            this.txtPeriode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.dgvArchive = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRecevable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPeriode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEcriture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchive)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(794, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Archive - Transfert au grand livre";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(264, 30);
            this.qToolBar1.TabIndex = 42;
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
            this.txtNumero.Location = new System.Drawing.Point(12, 71);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(57, 21);
            this.txtNumero.TabIndex = 0;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(71, 71);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(79, 21);
            this.txtDate.TabIndex = 1;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(152, 71);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(222, 21);
            this.txtDescription.TabIndex = 2;
            // 
            // txtRecevable
            // 
            this.txtRecevable.Location = new System.Drawing.Point(376, 71);
            this.txtRecevable.Name = "txtRecevable";
            this.txtRecevable.Size = new System.Drawing.Size(112, 21);
            this.txtRecevable.TabIndex = 3;
            // 
            // txtPeriode
            // 
            this.txtPeriode.Location = new System.Drawing.Point(490, 71);
            this.txtPeriode.Name = "txtPeriode";
            this.txtPeriode.Size = new System.Drawing.Size(110, 21);
            this.txtPeriode.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(76, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(602, 71);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(100, 23);
            this.cmbSuccursale.TabIndex = 5;
            // 
            // dgvArchive
            // 
            this.dgvArchive.AllowUserToAddRows = false;
            this.dgvArchive.AllowUserToDeleteRows = false;
            this.dgvArchive.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvArchive.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvArchive.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvArchive.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvArchive.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvArchive.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArchive.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvArchive.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArchive.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColDate,
            this.ColDescription,
            this.ColRecevable,
            this.ColPeriode,
            this.ColSuccursale,
            this.ColEcriture});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArchive.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvArchive.EnableHeadersVisualStyles = false;
            this.dgvArchive.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvArchive.Location = new System.Drawing.Point(12, 96);
            this.dgvArchive.MultiSelect = false;
            this.dgvArchive.Name = "dgvArchive";
            this.dgvArchive.ReadOnly = true;
            this.dgvArchive.RowHeadersVisible = false;
            this.dgvArchive.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArchive.Size = new System.Drawing.Size(770, 556);
            this.dgvArchive.TabIndex = 0;
            this.dgvArchive.TabStop = false;
            this.dgvArchive.VirtualMode = true;
            this.dgvArchive.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArchive_CellClick);
            this.dgvArchive.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchive_CellMouseDoubleClick);
            this.dgvArchive.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvArchive_CellValueNeeded);
            this.dgvArchive.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArchive_ColumnHeaderMouseClick);
            this.dgvArchive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvArchive_KeyDown);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            this.ColNumero.Width = 60;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 80;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 50F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColRecevable
            // 
            this.ColRecevable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRecevable.FillWeight = 25F;
            this.ColRecevable.HeaderText = "Recevable";
            this.ColRecevable.Name = "ColRecevable";
            this.ColRecevable.ReadOnly = true;
            // 
            // ColPeriode
            // 
            this.ColPeriode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPeriode.FillWeight = 25F;
            this.ColPeriode.HeaderText = "Periode";
            this.ColPeriode.Name = "ColPeriode";
            this.ColPeriode.ReadOnly = true;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.HeaderText = "Succursale";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            // 
            // ColEcriture
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColEcriture.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColEcriture.HeaderText = "Écriture comptable";
            this.ColEcriture.Name = "ColEcriture";
            this.ColEcriture.ReadOnly = true;
            this.ColEcriture.Width = 80;
            // 
            // frmRechercheArchiveTransfertClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 664);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.txtPeriode);
            this.Controls.Add(this.txtRecevable);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.dgvArchive);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheArchiveTransfertClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Archive - Transfert au grand livre";
            this.Shown += new System.EventHandler(this.frmRechercheArchiveTransfertClient_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheArchiveTransfertClient_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArchive)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvArchive;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtRecevable;
        private System.Windows.Forms.TextBox txtPeriode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPeriode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEcriture;
    }
}
