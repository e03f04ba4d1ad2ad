namespace RENSATIX
{
    partial class frmLstBVConnexeBO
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLstBVConnexeBO));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.chkAffSansDateReq = new System.Windows.Forms.CheckBox();
            this.lblDescriptionProduit = new System.Windows.Forms.Label();
            this.pnlDateRequise = new RENSATIX.Flickering.CustomPanel();
            this.chkIgnorerDateRequise = new System.Windows.Forms.CheckBox();
            this.lblDateRequiseAu = new System.Windows.Forms.Label();
            this.lblDateRequiseDu = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvDtlTransac = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteVendue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColHoraire = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlDateRequise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDtlTransac)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(925, 28);
            this.qRibbonCaption1.TabIndex = 288;
            this.qRibbonCaption1.Text = "Bon de vente";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("a44e8968-85bd-492e-a4bd-fa1dfcddadc9");
            this.qToolBar1.Size = new System.Drawing.Size(88, 30);
            this.qToolBar1.TabIndex = 289;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qFermer});
            // 
            // qFermer
            // 
            this.qFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qFermer.Icon")));
            this.qFermer.Title = RENSATIX.Strings.en_CA.RapportCommande.Fermer;
            this.qFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qFermer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(679, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 293;
            this.label1.Text = "Succursale";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(753, 35);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(160, 23);
            this.cmbSuccursale.TabIndex = 292;
            this.cmbSuccursale.TabStop = false;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
            // 
            // chkAffSansDateReq
            // 
            this.chkAffSansDateReq.AutoSize = true;
            this.chkAffSansDateReq.Location = new System.Drawing.Point(670, 64);
            this.chkAffSansDateReq.Name = "chkAffSansDateReq";
            this.chkAffSansDateReq.Size = new System.Drawing.Size(243, 19);
            this.chkAffSansDateReq.TabIndex = 294;
            this.chkAffSansDateReq.TabStop = false;
            this.chkAffSansDateReq.Text = "Afficher les backorder sans date requise";
            this.chkAffSansDateReq.UseVisualStyleBackColor = true;
            this.chkAffSansDateReq.CheckedChanged += new System.EventHandler(this.chkAffSansDateReq_CheckedChanged);
            // 
            // lblDescriptionProduit
            // 
            this.lblDescriptionProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionProduit.Location = new System.Drawing.Point(12, 123);
            this.lblDescriptionProduit.Name = "lblDescriptionProduit";
            this.lblDescriptionProduit.Size = new System.Drawing.Size(901, 19);
            this.lblDescriptionProduit.TabIndex = 295;
            this.lblDescriptionProduit.Text = "label2";
            // 
            // pnlDateRequise
            // 
            this.pnlDateRequise.Controls.Add(this.chkIgnorerDateRequise);
            this.pnlDateRequise.Controls.Add(this.lblDateRequiseAu);
            this.pnlDateRequise.Controls.Add(this.lblDateRequiseDu);
            this.pnlDateRequise.Controls.Add(this.label4);
            this.pnlDateRequise.Controls.Add(this.label3);
            this.pnlDateRequise.Controls.Add(this.label2);
            this.pnlDateRequise.Location = new System.Drawing.Point(93, 34);
            this.pnlDateRequise.Name = "pnlDateRequise";
            this.pnlDateRequise.Size = new System.Drawing.Size(344, 70);
            this.pnlDateRequise.TabIndex = 296;
            this.pnlDateRequise.Visible = false;
            // 
            // chkIgnorerDateRequise
            // 
            this.chkIgnorerDateRequise.AutoSize = true;
            this.chkIgnorerDateRequise.Location = new System.Drawing.Point(104, 4);
            this.chkIgnorerDateRequise.Name = "chkIgnorerDateRequise";
            this.chkIgnorerDateRequise.Size = new System.Drawing.Size(241, 19);
            this.chkIgnorerDateRequise.TabIndex = 5;
            this.chkIgnorerDateRequise.Text = "Ignorer les dates requises (tout afficher)";
            this.chkIgnorerDateRequise.UseVisualStyleBackColor = true;
            this.chkIgnorerDateRequise.CheckedChanged += new System.EventHandler(this.chkIgnorerDateRequise_CheckedChanged);
            // 
            // lblDateRequiseAu
            // 
            this.lblDateRequiseAu.Location = new System.Drawing.Point(54, 51);
            this.lblDateRequiseAu.Name = "lblDateRequiseAu";
            this.lblDateRequiseAu.Size = new System.Drawing.Size(120, 15);
            this.lblDateRequiseAu.TabIndex = 4;
            this.lblDateRequiseAu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateRequiseDu
            // 
            this.lblDateRequiseDu.Location = new System.Drawing.Point(54, 32);
            this.lblDateRequiseDu.Name = "lblDateRequiseDu";
            this.lblDateRequiseDu.Size = new System.Drawing.Size(120, 15);
            this.lblDateRequiseDu.TabIndex = 3;
            this.lblDateRequiseDu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Au";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 15);
            this.label3.TabIndex = 1;
            this.label3.Text = "Du";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Date requise";
            // 
            // dgvDtlTransac
            // 
            this.dgvDtlTransac.AllowUserToAddRows = false;
            this.dgvDtlTransac.AllowUserToDeleteRows = false;
            this.dgvDtlTransac.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDtlTransac.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDtlTransac.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDtlTransac.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDtlTransac.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDtlTransac.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDtlTransac.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDtlTransac.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDtlTransac.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDtlTransac.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColReference,
            this.ColClient,
            this.ColVendeur,
            this.ColDateRequise,
            this.ColLigne,
            this.ColQteVendue,
            this.ColQteRequise,
            this.ColStatut,
            this.ColSuccursale,
            this.ColHoraire});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDtlTransac.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDtlTransac.EnableHeadersVisualStyles = false;
            this.dgvDtlTransac.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDtlTransac.Location = new System.Drawing.Point(12, 145);
            this.dgvDtlTransac.MultiSelect = false;
            this.dgvDtlTransac.Name = "dgvDtlTransac";
            this.dgvDtlTransac.ReadOnly = true;
            this.dgvDtlTransac.RowHeadersVisible = false;
            this.dgvDtlTransac.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDtlTransac.Size = new System.Drawing.Size(901, 437);
            this.dgvDtlTransac.TabIndex = 290;
            this.dgvDtlTransac.TabStop = false;
            this.dgvDtlTransac.VirtualMode = true;
            this.dgvDtlTransac.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDtlTransac_CellClick);
            this.dgvDtlTransac.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDtlTransac_CellValueNeeded);
            this.dgvDtlTransac.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDtlTransac_ColumnHeaderMouseClick);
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
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.FillWeight = 0.25F;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColVendeur
            // 
            this.ColVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeur.FillWeight = 0.25F;
            this.ColVendeur.HeaderText = "Vendeur";
            this.ColVendeur.Name = "ColVendeur";
            this.ColVendeur.ReadOnly = true;
            // 
            // ColDateRequise
            // 
            this.ColDateRequise.HeaderText = "Date requise";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 50;
            // 
            // ColQteVendue
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteVendue.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteVendue.HeaderText = "Qté vendue";
            this.ColQteVendue.Name = "ColQteVendue";
            this.ColQteVendue.ReadOnly = true;
            // 
            // ColQteRequise
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteRequise.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteRequise.HeaderText = "Qté requise";
            this.ColQteRequise.Name = "ColQteRequise";
            this.ColQteRequise.ReadOnly = true;
            // 
            // ColStatut
            // 
            this.ColStatut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColStatut.FillWeight = 0.25F;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccursale.FillWeight = 0.25F;
            this.ColSuccursale.HeaderText = "Succursale";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            // 
            // ColHoraire
            // 
            this.ColHoraire.HeaderText = "Horaire";
            this.ColHoraire.Image = ((System.Drawing.Image)(resources.GetObject("ColHoraire.Image")));
            this.ColHoraire.Name = "ColHoraire";
            this.ColHoraire.ReadOnly = true;
            this.ColHoraire.Width = 40;
            // 
            // frmLstBVConnexeBO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 594);
            this.Controls.Add(this.pnlDateRequise);
            this.Controls.Add(this.lblDescriptionProduit);
            this.Controls.Add(this.chkAffSansDateReq);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.dgvDtlTransac);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLstBVConnexeBO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bon de vente";
            this.Shown += new System.EventHandler(this.frmLstBVConnexeBO_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlDateRequise.ResumeLayout(false);
            this.pnlDateRequise.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDtlTransac)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qFermer;
        private CustomCtrl.CustomDataGridView dgvDtlTransac;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.CheckBox chkAffSansDateReq;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteVendue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewImageColumn ColHoraire;
        private System.Windows.Forms.Label lblDescriptionProduit;
        private Flickering.CustomPanel pnlDateRequise;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDateRequiseAu;
        private System.Windows.Forms.Label lblDateRequiseDu;
        private System.Windows.Forms.CheckBox chkIgnorerDateRequise;
    }
}
