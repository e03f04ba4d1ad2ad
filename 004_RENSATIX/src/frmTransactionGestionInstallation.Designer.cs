namespace RENSATIX
{
    partial class frmTransactionGestionInstallation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransactionGestionInstallation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrReparation = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmNeRienFaire = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.dgvInstallations = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInstallation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteVendue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCoutUnitaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteOctroye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOctroye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDifference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPayeAuFS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstallations)).BeginInit();
            this.SuspendLayout();
            // 
            // qrReparation
            // 
            this.qrReparation.Location = new System.Drawing.Point(0, 0);
            this.qrReparation.Name = "qrReparation";
            this.qrReparation.Size = new System.Drawing.Size(1094, 28);
            this.qrReparation.TabIndex = 21;
            this.qrReparation.Text = "Gestion des installations";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("2774f408-b57b-4083-8c33-76312deb0e92");
            this.qToolBar1.Size = new System.Drawing.Size(450, 30);
            this.qToolBar1.TabIndex = 22;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmNeRienFaire,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler la facture";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmNeRienFaire
            // 
            this.qitmNeRienFaire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmNeRienFaire.Icon")));
            this.qitmNeRienFaire.Title = "Ne rien modifier";
            this.qitmNeRienFaire.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNeRienFaire_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Modifier les coûts sélectionnés";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1070, 30);
            this.label1.TabIndex = 23;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // dgvInstallations
            // 
            this.dgvInstallations.AllowUserToAddRows = false;
            this.dgvInstallations.AllowUserToDeleteRows = false;
            this.dgvInstallations.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvInstallations.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInstallations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInstallations.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInstallations.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInstallations.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInstallations.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInstallations.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInstallations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInstallations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigne,
            this.ColCode,
            this.ColInstallation,
            this.ColQteVendue,
            this.ColCoutUnitaire,
            this.ColTotal,
            this.ColQteOctroye,
            this.ColOctroye,
            this.ColDifference,
            this.ColPayeAuFS,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInstallations.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInstallations.EnableHeadersVisualStyles = false;
            this.dgvInstallations.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInstallations.Location = new System.Drawing.Point(12, 126);
            this.dgvInstallations.MultiSelect = false;
            this.dgvInstallations.Name = "dgvInstallations";
            this.dgvInstallations.RowHeadersVisible = false;
            this.dgvInstallations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInstallations.Size = new System.Drawing.Size(1070, 556);
            this.dgvInstallations.TabIndex = 0;
            this.dgvInstallations.TabStop = false;
            this.dgvInstallations.VirtualMode = true;
            this.dgvInstallations.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInstallations_CellContentClick);
            this.dgvInstallations.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvInstallations_CellPainting);
            this.dgvInstallations.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvInstallations_CellValueNeeded);
            this.dgvInstallations.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvInstallations_CellValuePushed);
            this.dgvInstallations.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInstallations_ColumnHeaderMouseClick);
            this.dgvInstallations.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInstallations_ColumnHeaderMouseDoubleClick);
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 50;
            // 
            // ColCode
            // 
            this.ColCode.HeaderText = "Code";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            // 
            // ColInstallation
            // 
            this.ColInstallation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInstallation.HeaderText = "Installation";
            this.ColInstallation.Name = "ColInstallation";
            this.ColInstallation.ReadOnly = true;
            // 
            // ColQteVendue
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteVendue.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColQteVendue.HeaderText = "Qté vendue";
            this.ColQteVendue.Name = "ColQteVendue";
            this.ColQteVendue.ReadOnly = true;
            // 
            // ColCoutUnitaire
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCoutUnitaire.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCoutUnitaire.HeaderText = "Coût unitaire";
            this.ColCoutUnitaire.Name = "ColCoutUnitaire";
            this.ColCoutUnitaire.ReadOnly = true;
            this.ColCoutUnitaire.Width = 90;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            // 
            // ColQteOctroye
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteOctroye.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQteOctroye.HeaderText = "Qté octroyée";
            this.ColQteOctroye.Name = "ColQteOctroye";
            this.ColQteOctroye.ReadOnly = true;
            // 
            // ColOctroye
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColOctroye.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColOctroye.HeaderText = "Octroyé";
            this.ColOctroye.Name = "ColOctroye";
            this.ColOctroye.ReadOnly = true;
            // 
            // ColDifference
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDifference.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColDifference.HeaderText = "Différence";
            this.ColDifference.Name = "ColDifference";
            this.ColDifference.ReadOnly = true;
            // 
            // ColPayeAuFS
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPayeAuFS.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColPayeAuFS.HeaderText = "Payé au F.S.";
            this.ColPayeAuFS.Name = "ColPayeAuFS";
            this.ColPayeAuFS.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmTransactionGestionInstallation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 694);
            this.Controls.Add(this.dgvInstallations);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qrReparation);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTransactionGestionInstallation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestion des installations";
            this.Shown += new System.EventHandler(this.frmTransactionGestionInstallation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstallations)).EndInit();
            this.ResumeLayout(false);

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrReparation;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private Qios.DevSuite.Components.QToolItem qitmNeRienFaire;
        private System.Windows.Forms.Label label1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvInstallations;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInstallation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteVendue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCoutUnitaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteOctroye;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOctroye;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDifference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPayeAuFS;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.ImageList imgColumnHeader;
    }
}
