namespace RENSATIX
{
    partial class frmRapportInclureExclure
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRapportInclureExclure));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvSelection = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtSelection = new System.Windows.Forms.TextBox();
            this.ColSelection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(594, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Inclure / Exclure";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("554d676d-fed1-48fc-b95e-479a7065c1a8");
            this.qToolBar1.Size = new System.Drawing.Size(169, 30);
            this.qToolBar1.TabIndex = 3;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // dgvSelection
            // 
            this.dgvSelection.AllowUserToAddRows = false;
            this.dgvSelection.AllowUserToDeleteRows = false;
            this.dgvSelection.AllowUserToResizeRows = false;
            this.dgvSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSelection.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSelection,
            this.ColSelectionner});
            this.dgvSelection.Location = new System.Drawing.Point(12, 90);
            this.dgvSelection.MultiSelect = false;
            this.dgvSelection.Name = "dgvSelection";
            this.dgvSelection.RowHeadersVisible = false;
            this.dgvSelection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSelection.Size = new System.Drawing.Size(570, 591);
            this.dgvSelection.TabIndex = 4;
            this.dgvSelection.TabStop = false;
            this.dgvSelection.VirtualMode = true;
            this.dgvSelection.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvSelection_CellFormatting);
            this.dgvSelection.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvSelection_CellPainting);
            this.dgvSelection.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvSelection_CellValueNeeded);
            this.dgvSelection.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvSelection_CellValuePushed);
            this.dgvSelection.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSelection_ColumnHeaderMouseDoubleClick);
            this.dgvSelection.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSelection_DataError);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "check_boxes.ico");
            // 
            // txtSelection
            // 
            this.txtSelection.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSelection.Location = new System.Drawing.Point(12, 66);
            this.txtSelection.Name = "txtSelection";
            this.txtSelection.Size = new System.Drawing.Size(515, 21);
            this.txtSelection.TabIndex = 5;
            this.txtSelection.TextChanged += new System.EventHandler(this.txtSelection_TextChanged);
            // 
            // ColSelection
            // 
            this.ColSelection.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSelection.HeaderText = "Sélection";
            this.ColSelection.Name = "ColSelection";
            this.ColSelection.ReadOnly = true;
            this.ColSelection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 40;
            // 
            // frmRapportInclureExclure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 693);
            this.Controls.Add(this.txtSelection);
            this.Controls.Add(this.dgvSelection);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmRapportInclureExclure";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inclure / Exclure";
            this.Shown += new System.EventHandler(this.frmRapportInclureExclure_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvSelection;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox txtSelection;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSelection;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
    }
}
