namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmForcerUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmForcerUpdate));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrInventaireSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASRecherche = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAppliquerSelectionne = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.dgvUpdate = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.pbQuantite = new System.Windows.Forms.ProgressBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateDebut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinPromo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFinCoutant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNbrProduits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // qrInventaireSolvaria
            // 
            this.qrInventaireSolvaria.Location = new System.Drawing.Point(0, 0);
            this.qrInventaireSolvaria.Name = "qrInventaireSolvaria";
            this.qrInventaireSolvaria.Size = new System.Drawing.Size(1056, 28);
            this.qrInventaireSolvaria.TabIndex = 20;
            this.qrInventaireSolvaria.TabStop = false;
            this.qrInventaireSolvaria.Text = "Synchroniser les mises à jour Solvaria";
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new System.Drawing.Point(0, 28);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new System.Drawing.Size(363, 30);
            this.qtbASRecherche.TabIndex = 21;
            this.qtbASRecherche.TabStop = false;
            this.qtbASRecherche.ToolBarIndex = 0;
            this.qtbASRecherche.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmAppliquerSelectionne});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = Strings.en_CA.RechercheAppelsService.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmAppliquerSelectionne
            // 
            this.qitmAppliquerSelectionne.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAppliquerSelectionne.Icon")));
            this.qitmAppliquerSelectionne.Title = "Synchroniser les mises à jour sélectionnées";
            this.qitmAppliquerSelectionne.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAppliquerSelectionne_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // dgvUpdate
            // 
            this.dgvUpdate.AllowUserToAddRows = false;
            this.dgvUpdate.AllowUserToDeleteRows = false;
            this.dgvUpdate.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvUpdate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvUpdate.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvUpdate.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvUpdate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvUpdate.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUpdate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUpdate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUpdate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColDescription,
            this.ColType,
            this.ColDateDebut,
            this.ColFinPromo,
            this.ColFinCoutant,
            this.ColNbrProduits,
            this.ColSelectionne});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUpdate.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvUpdate.EnableHeadersVisualStyles = false;
            this.dgvUpdate.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvUpdate.Location = new System.Drawing.Point(14, 114);
            this.dgvUpdate.MultiSelect = false;
            this.dgvUpdate.Name = "dgvUpdate";
            this.dgvUpdate.ReadOnly = true;
            this.dgvUpdate.RowHeadersVisible = false;
            this.dgvUpdate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUpdate.Size = new System.Drawing.Size(1030, 477);
            this.dgvUpdate.TabIndex = 22;
            this.dgvUpdate.TabStop = false;
            this.dgvUpdate.VirtualMode = true;
            this.dgvUpdate.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUpdate_CellContentClick);
            this.dgvUpdate.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvUpdate_CellPainting);
            this.dgvUpdate.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvUpdate_CellValueNeeded);
            this.dgvUpdate.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvUpdate_ColumnHeaderMouseClick);
            this.dgvUpdate.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvUpdate_ColumnHeaderMouseDoubleClick);
            // 
            // pbQuantite
            // 
            this.pbQuantite.Location = new System.Drawing.Point(14, 70);
            this.pbQuantite.Name = "pbQuantite";
            this.pbQuantite.Size = new System.Drawing.Size(1030, 38);
            this.pbQuantite.TabIndex = 282;
            this.pbQuantite.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(394, 32);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(648, 31);
            this.lblInfo.TabIndex = 283;
            this.lblInfo.Visible = false;
            // 
            // ColNumero
            // 
            this.ColNumero.DataPropertyName = "Num";
            this.ColNumero.FillWeight = 152.2843F;
            this.ColNumero.HeaderText = "Numero";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            this.ColNumero.Width = 80;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.DataPropertyName = "Nom";
            this.ColDescription.FillWeight = 50F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.DataPropertyName = "NumClient";
            this.ColType.FillWeight = 73.85786F;
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 120;
            // 
            // ColDateDebut
            // 
            this.ColDateDebut.HeaderText = "Date d\'entrée en vigueur";
            this.ColDateDebut.Name = "ColDateDebut";
            this.ColDateDebut.ReadOnly = true;
            // 
            // ColFinPromo
            // 
            this.ColFinPromo.HeaderText = "Fin promotion";
            this.ColFinPromo.Name = "ColFinPromo";
            this.ColFinPromo.ReadOnly = true;
            // 
            // ColFinCoutant
            // 
            this.ColFinCoutant.HeaderText = "Fin promo coûtant";
            this.ColFinCoutant.Name = "ColFinCoutant";
            this.ColFinCoutant.ReadOnly = true;
            // 
            // ColNbrProduits
            // 
            this.ColNbrProduits.HeaderText = "Nombre de produits";
            this.ColNbrProduits.Name = "ColNbrProduits";
            this.ColNbrProduits.ReadOnly = true;
            this.ColNbrProduits.Width = 80;
            // 
            // ColSelectionne
            // 
            this.ColSelectionne.HeaderText = "";
            this.ColSelectionne.Name = "ColSelectionne";
            this.ColSelectionne.ReadOnly = true;
            this.ColSelectionne.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelectionne.Width = 30;
            // 
            // frmForcerUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1056, 600);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pbQuantite);
            this.Controls.Add(this.dgvUpdate);
            this.Controls.Add(this.qrInventaireSolvaria);
            this.Controls.Add(this.qtbASRecherche);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmForcerUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Synchroniser les mises à jour Solvaria";
            this.Shown += new System.EventHandler(this.frmForcerUpdate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUpdate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrInventaireSolvaria;
        private Qios.DevSuite.Components.QToolBar qtbASRecherche;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmAppliquerSelectionne;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvUpdate;
        private System.Windows.Forms.ImageList imgColumnHeader;
        public System.Windows.Forms.ProgressBar pbQuantite;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateDebut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinPromo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFinCoutant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNbrProduits;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionne;
    }
}
