namespace RENSATIX
{
    partial class frmImporter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImporter));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrReparation = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporterAvecQte = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.dgvLigneTransaction = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdLigneTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteExp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneTransaction)).BeginInit();
            this.SuspendLayout();
            // 
            // qrReparation
            // 
            this.qrReparation.Location = new System.Drawing.Point(0, 0);
            this.qrReparation.Name = "qrReparation";
            this.qrReparation.Size = new System.Drawing.Size(1174, 28);
            this.qrReparation.TabIndex = 20;
            this.qrReparation.Text = "Importer";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("2774f408-b57b-4083-8c33-76312deb0e92");
            this.qToolBar1.Size = new System.Drawing.Size(355, 30);
            this.qToolBar1.TabIndex = 21;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmImporter,
            this.qitmImporterAvecQte});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmImporter
            // 
            this.qitmImporter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporter.Icon")));
            this.qitmImporter.Title = "Importer";
            this.qitmImporter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporter_MenuItemActivated);
            // 
            // qitmImporterAvecQte
            // 
            this.qitmImporterAvecQte.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporterAvecQte.Icon")));
            this.qitmImporterAvecQte.Title = "Importer avec qté";
            this.qitmImporterAvecQte.Visible = false;
            this.qitmImporterAvecQte.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterAvecQte_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // dgvLigneTransaction
            // 
            this.dgvLigneTransaction.AllowUserToAddRows = false;
            this.dgvLigneTransaction.AllowUserToDeleteRows = false;
            this.dgvLigneTransaction.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLigneTransaction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLigneTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLigneTransaction.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLigneTransaction.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLigneTransaction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLigneTransaction.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLigneTransaction.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLigneTransaction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLigneTransaction.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdLigneTransaction,
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColQteComm,
            this.ColQteExp,
            this.ColQteReserve,
            this.ColUm,
            this.ColStatut,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLigneTransaction.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLigneTransaction.EnableHeadersVisualStyles = false;
            this.dgvLigneTransaction.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLigneTransaction.Location = new System.Drawing.Point(12, 77);
            this.dgvLigneTransaction.MultiSelect = false;
            this.dgvLigneTransaction.Name = "dgvLigneTransaction";
            this.dgvLigneTransaction.RowHeadersVisible = false;
            this.dgvLigneTransaction.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvLigneTransaction.Size = new System.Drawing.Size(1150, 687);
            this.dgvLigneTransaction.TabIndex = 22;
            this.dgvLigneTransaction.TabStop = false;
            this.dgvLigneTransaction.VirtualMode = true;
            this.dgvLigneTransaction.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvLigneTransaction_CellPainting);
            this.dgvLigneTransaction.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLigneTransaction_CellValueNeeded);
            this.dgvLigneTransaction.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLigneTransaction_CellValuePushed);
            this.dgvLigneTransaction.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLigneTransaction_ColumnHeaderMouseDoubleClick);
            // 
            // ColIdLigneTransaction
            // 
            this.ColIdLigneTransaction.HeaderText = "IdLigneTransaction";
            this.ColIdLigneTransaction.Name = "ColIdLigneTransaction";
            this.ColIdLigneTransaction.ReadOnly = true;
            this.ColIdLigneTransaction.Visible = false;
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 40;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit/Stock";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.Width = 140;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQteComm
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteComm.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteComm.HeaderText = "Qté vendue";
            this.ColQteComm.Name = "ColQteComm";
            this.ColQteComm.ReadOnly = true;
            // 
            // ColQteExp
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteExp.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteExp.HeaderText = "Qté expédiée";
            this.ColQteExp.Name = "ColQteExp";
            this.ColQteExp.ReadOnly = true;
            // 
            // ColQteReserve
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteReserve.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQteReserve.HeaderText = "Qté réservée";
            this.ColQteReserve.Name = "ColQteReserve";
            this.ColQteReserve.ReadOnly = true;
            // 
            // ColUm
            // 
            this.ColUm.HeaderText = "U.M.";
            this.ColUm.Name = "ColUm";
            this.ColUm.ReadOnly = true;
            this.ColUm.Width = 60;
            // 
            // ColStatut
            // 
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStatut.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.Width = 140;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmImporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1174, 776);
            this.Controls.Add(this.dgvLigneTransaction);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qrReparation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImporter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importer";
            this.Shown += new System.EventHandler(this.frmImporter_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneTransaction)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrReparation;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmImporter;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLigneTransaction;
        private Qios.DevSuite.Components.QToolItem qitmImporterAvecQte;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdLigneTransaction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteExp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
    }
}
