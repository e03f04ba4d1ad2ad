namespace RENSATIX.Comptabilite
{
    partial class frmRecherchePeriodes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecherchePeriodes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvPeriodes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.txtPeriode = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtDebut = new System.Windows.Forms.TextBox();
            this.txtFin = new System.Windows.Forms.TextBox();
            this.cmbExercice = new System.Windows.Forms.ComboBox();
            this.ColPeriode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExercice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFermer = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriodes)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(674, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Recherche des périodes";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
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
            // dgvPeriodes
            // 
            this.dgvPeriodes.AllowUserToAddRows = false;
            this.dgvPeriodes.AllowUserToDeleteRows = false;
            this.dgvPeriodes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPeriodes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPeriodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPeriodes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPeriodes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPeriodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPeriodes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPeriodes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPeriodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPeriodes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPeriode,
            this.ColDescription,
            this.ColDebut,
            this.ColFin,
            this.ColExercice,
            this.ColFermer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPeriodes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPeriodes.EnableHeadersVisualStyles = false;
            this.dgvPeriodes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPeriodes.Location = new System.Drawing.Point(12, 96);
            this.dgvPeriodes.MultiSelect = false;
            this.dgvPeriodes.Name = "dgvPeriodes";
            this.dgvPeriodes.ReadOnly = true;
            this.dgvPeriodes.RowHeadersVisible = false;
            this.dgvPeriodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPeriodes.Size = new System.Drawing.Size(650, 453);
            this.dgvPeriodes.TabIndex = 0;
            this.dgvPeriodes.TabStop = false;
            this.dgvPeriodes.VirtualMode = true;
            this.dgvPeriodes.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPeriodes_CellMouseDoubleClick);
            this.dgvPeriodes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPeriodes_CellValueNeeded);
            this.dgvPeriodes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPeriodes_ColumnHeaderMouseClick);
            this.dgvPeriodes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPeriodes_KeyDown);
            // 
            // txtPeriode
            // 
            this.txtPeriode.Location = new System.Drawing.Point(12, 71);
            this.txtPeriode.Name = "txtPeriode";
            this.txtPeriode.Size = new System.Drawing.Size(28, 21);
            this.txtPeriode.TabIndex = 0;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(42, 71);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(146, 21);
            this.txtDescription.TabIndex = 1;
            // 
            // txtDebut
            // 
            this.txtDebut.Location = new System.Drawing.Point(190, 71);
            this.txtDebut.Name = "txtDebut";
            this.txtDebut.Size = new System.Drawing.Size(145, 21);
            this.txtDebut.TabIndex = 2;
            // 
            // txtFin
            // 
            this.txtFin.Location = new System.Drawing.Point(337, 71);
            this.txtFin.Name = "txtFin";
            this.txtFin.Size = new System.Drawing.Size(145, 21);
            this.txtFin.TabIndex = 3;
            // 
            // cmbExercice
            // 
            this.cmbExercice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExercice.FormattingEnabled = true;
            this.cmbExercice.Location = new System.Drawing.Point(484, 71);
            this.cmbExercice.Name = "cmbExercice";
            this.cmbExercice.Size = new System.Drawing.Size(146, 23);
            this.cmbExercice.TabIndex = 4;
            // 
            // ColPeriode
            // 
            this.ColPeriode.HeaderText = "";
            this.ColPeriode.Name = "ColPeriode";
            this.ColPeriode.ReadOnly = true;
            this.ColPeriode.Width = 30;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Période";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColDebut
            // 
            this.ColDebut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDebut.HeaderText = "Date de début";
            this.ColDebut.Name = "ColDebut";
            this.ColDebut.ReadOnly = true;
            // 
            // ColFin
            // 
            this.ColFin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFin.HeaderText = "Date de fin";
            this.ColFin.Name = "ColFin";
            this.ColFin.ReadOnly = true;
            // 
            // ColExercice
            // 
            this.ColExercice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColExercice.HeaderText = "Exercice";
            this.ColExercice.Name = "ColExercice";
            this.ColExercice.ReadOnly = true;
            // 
            // ColFermer
            // 
            this.ColFermer.HeaderText = "Fermer";
            this.ColFermer.Name = "ColFermer";
            this.ColFermer.ReadOnly = true;
            this.ColFermer.Width = 30;
            // 
            // frmRecherchePeriodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 561);
            this.Controls.Add(this.cmbExercice);
            this.Controls.Add(this.txtFin);
            this.Controls.Add(this.txtDebut);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtPeriode);
            this.Controls.Add(this.dgvPeriodes);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRecherchePeriodes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des périodes";
            this.Shown += new System.EventHandler(this.frmRecherchePeriodes_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRecherchePeriodes_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriodes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPeriodes;
        private System.Windows.Forms.TextBox txtPeriode;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtDebut;
        private System.Windows.Forms.TextBox txtFin;
        private System.Windows.Forms.ComboBox cmbExercice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPeriode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColExercice;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFermer;
    }
}
