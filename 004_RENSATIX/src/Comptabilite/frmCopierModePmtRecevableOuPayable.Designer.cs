namespace RENSATIX.Comptabilite
{
    partial class frmCopierModePmtRecevableOuPayable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopierModePmtRecevableOuPayable));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.cmbRecevableOuPayable = new System.Windows.Forms.ComboBox();
            this.dgvModePaiement = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiement)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(674, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Copier les modes de paiement selon un recevable existant";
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
            this.qToolBar1.Size = new System.Drawing.Size(236, 30);
            this.qToolBar1.TabIndex = 42;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmEnregistrer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer la sélection";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // cmbRecevableOuPayable
            // 
            this.cmbRecevableOuPayable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevableOuPayable.FormattingEnabled = true;
            this.cmbRecevableOuPayable.Location = new System.Drawing.Point(12, 72);
            this.cmbRecevableOuPayable.Name = "cmbRecevableOuPayable";
            this.cmbRecevableOuPayable.Size = new System.Drawing.Size(400, 23);
            this.cmbRecevableOuPayable.TabIndex = 0;
            // 
            // dgvModePaiement
            // 
            this.dgvModePaiement.AllowUserToAddRows = false;
            this.dgvModePaiement.AllowUserToDeleteRows = false;
            this.dgvModePaiement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModePaiement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvModePaiement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvModePaiement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModePaiement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModePaiement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvModePaiement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModePaiement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModePaiement,
            this.ColCompte,
            this.ColDescription,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiement.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvModePaiement.EnableHeadersVisualStyles = false;
            this.dgvModePaiement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.Location = new System.Drawing.Point(12, 101);
            this.dgvModePaiement.MultiSelect = false;
            this.dgvModePaiement.Name = "dgvModePaiement";
            this.dgvModePaiement.RowHeadersVisible = false;
            this.dgvModePaiement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModePaiement.Size = new System.Drawing.Size(650, 415);
            this.dgvModePaiement.TabIndex = 104;
            this.dgvModePaiement.TabStop = false;
            this.dgvModePaiement.VirtualMode = true;
            this.dgvModePaiement.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvModePaiementRecevable_CellPainting);
            this.dgvModePaiement.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiementRecevable_CellValueNeeded);
            this.dgvModePaiement.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiementRecevable_CellValuePushed);
            this.dgvModePaiement.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvModePaiementRecevable_ColumnHeaderMouseDoubleClick);
            // 
            // ColModePaiement
            // 
            this.ColModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColModePaiement.FillWeight = 40F;
            this.ColModePaiement.HeaderText = "Mode de paiement";
            this.ColModePaiement.Name = "ColModePaiement";
            this.ColModePaiement.ReadOnly = true;
            this.ColModePaiement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCompte
            // 
            this.ColCompte.HeaderText = "Compte associé";
            this.ColCompte.Name = "ColCompte";
            this.ColCompte.ReadOnly = true;
            this.ColCompte.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 60F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelectionner.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSelectionner.Width = 30;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // frmCopierModePmtRecevableOuPayable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 528);
            this.Controls.Add(this.dgvModePaiement);
            this.Controls.Add(this.cmbRecevableOuPayable);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCopierModePmtRecevableOuPayable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copier les modes de paiement selon un recevable existant";
            this.Shown += new System.EventHandler(this.frmCopierModePaiementRecevable_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiement)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.ComboBox cmbRecevableOuPayable;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.ImageList imgColumnHeader;
    }
}
