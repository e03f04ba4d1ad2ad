namespace RENSATIX.Comptabilite
{
    partial class frmFacturerRetenueContractuelle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacturerRetenueContractuelle));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmFacturer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.btnRechercherVendeur = new System.Windows.Forms.Button();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblProjet = new System.Windows.Forms.Label();
            this.btnRechercherProjet = new System.Windows.Forms.Button();
            this.txtProjet = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpDate = new ControlesRensatix.ChoixDateNullable();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmArchive = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvRetenues = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProjet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetenue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetenues)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(933, 28);
            this.qRibbonCaption1.TabIndex = 39;
            this.qRibbonCaption1.Text = "Facturer des retenues contractuelles";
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
            this.qToolBar1.Size = new System.Drawing.Size(247, 30);
            this.qToolBar1.TabIndex = 40;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmFacturer});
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
            this.qitmViderEcran.Title = "Vider l'écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmFacturer
            // 
            this.qitmFacturer.Enabled = false;
            this.qitmFacturer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFacturer.Icon")));
            this.qitmFacturer.Title = "Facturer";
            this.qitmFacturer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFacturer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 15);
            this.label1.TabIndex = 41;
            this.label1.Text = "Filtrer par";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(498, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 15);
            this.label2.TabIndex = 42;
            this.label2.Text = "Client";
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(578, 107);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(107, 21);
            this.txtClient.TabIndex = 37;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(691, 105);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(24, 24);
            this.btnRechercherClient.TabIndex = 44;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(721, 107);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(200, 21);
            this.lblClient.TabIndex = 45;
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVendeur
            // 
            this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendeur.Location = new System.Drawing.Point(721, 135);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(200, 21);
            this.lblVendeur.TabIndex = 49;
            this.lblVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.FlatAppearance.BorderSize = 0;
            this.btnRechercherVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherVendeur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherVendeur.Location = new System.Drawing.Point(691, 133);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(24, 24);
            this.btnRechercherVendeur.TabIndex = 48;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.UseVisualStyleBackColor = true;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // txtVendeur
            // 
            this.txtVendeur.Location = new System.Drawing.Point(578, 135);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(107, 21);
            this.txtVendeur.TabIndex = 38;
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(498, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 15);
            this.label5.TabIndex = 46;
            this.label5.Text = "Vendeur";
            // 
            // lblProjet
            // 
            this.lblProjet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblProjet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProjet.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblProjet.Location = new System.Drawing.Point(289, 135);
            this.lblProjet.Name = "lblProjet";
            this.lblProjet.Size = new System.Drawing.Size(200, 21);
            this.lblProjet.TabIndex = 53;
            this.lblProjet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherProjet
            // 
            this.btnRechercherProjet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherProjet.FlatAppearance.BorderSize = 0;
            this.btnRechercherProjet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherProjet.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherProjet.Location = new System.Drawing.Point(259, 133);
            this.btnRechercherProjet.Name = "btnRechercherProjet";
            this.btnRechercherProjet.Size = new System.Drawing.Size(24, 24);
            this.btnRechercherProjet.TabIndex = 52;
            this.btnRechercherProjet.TabStop = false;
            this.btnRechercherProjet.UseVisualStyleBackColor = true;
            this.btnRechercherProjet.Click += new System.EventHandler(this.btnRechercherProjet_Click);
            // 
            // txtProjet
            // 
            this.txtProjet.Location = new System.Drawing.Point(133, 135);
            this.txtProjet.Name = "txtProjet";
            this.txtProjet.Size = new System.Drawing.Size(120, 21);
            this.txtProjet.TabIndex = 36;
            this.txtProjet.Validating += new System.ComponentModel.CancelEventHandler(this.txtProjet_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 15);
            this.label7.TabIndex = 50;
            this.label7.Text = "Projet";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 31);
            this.label3.TabIndex = 54;
            this.label3.Text = "Égale ou Inférieure à cette date";
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = null;
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(134, 107);
            this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(110, 23);
            this.dtpDate.TabIndex = 35;
            this.dtpDate.DateValide += new System.EventHandler(this.dtpDate_DateValide);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(836, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(85, 30);
            this.qToolBar2.TabIndex = 319;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmArchive});
            // 
            // qitmArchive
            // 
            this.qitmArchive.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmArchive.Icon")));
            this.qitmArchive.Title = "Archive";
            this.qitmArchive.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmArchive_MenuItemActivated);
            // 
            // dgvRetenues
            // 
            this.dgvRetenues.AllowUserToAddRows = false;
            this.dgvRetenues.AllowUserToDeleteRows = false;
            this.dgvRetenues.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvRetenues.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRetenues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRetenues.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRetenues.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRetenues.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRetenues.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRetenues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRetenues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRetenues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFacture,
            this.ColDate,
            this.ColClient,
            this.ColProjet,
            this.ColVendeur,
            this.ColRetenue,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRetenues.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRetenues.EnableHeadersVisualStyles = false;
            this.dgvRetenues.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRetenues.Location = new System.Drawing.Point(15, 178);
            this.dgvRetenues.MultiSelect = false;
            this.dgvRetenues.Name = "dgvRetenues";
            this.dgvRetenues.RowHeadersVisible = false;
            this.dgvRetenues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvRetenues.Size = new System.Drawing.Size(906, 457);
            this.dgvRetenues.TabIndex = 0;
            this.dgvRetenues.TabStop = false;
            this.dgvRetenues.VirtualMode = true;
            this.dgvRetenues.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRetenues_CellClick);
            this.dgvRetenues.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRetenues_CellContentClick);
            this.dgvRetenues.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvRetenues_CellPainting);
            this.dgvRetenues.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvRetenues_CellValueNeeded);
            this.dgvRetenues.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvRetenues_CellValuePushed);
            this.dgvRetenues.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRetenues_ColumnHeaderMouseClick);
            this.dgvRetenues.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRetenues_ColumnHeaderMouseDoubleClick);
            // 
            // ColFacture
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColFacture.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date facture";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColProjet
            // 
            this.ColProjet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProjet.HeaderText = "Projet";
            this.ColProjet.Name = "ColProjet";
            this.ColProjet.ReadOnly = true;
            // 
            // ColVendeur
            // 
            this.ColVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeur.HeaderText = "Vendeur";
            this.ColVendeur.Name = "ColVendeur";
            this.ColVendeur.ReadOnly = true;
            // 
            // ColRetenue
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColRetenue.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColRetenue.HeaderText = "Retenue";
            this.ColRetenue.Name = "ColRetenue";
            this.ColRetenue.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmFacturerRetenueContractuelle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 647);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dgvRetenues);
            this.Controls.Add(this.lblProjet);
            this.Controls.Add(this.btnRechercherProjet);
            this.Controls.Add(this.txtProjet);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblVendeur);
            this.Controls.Add(this.btnRechercherVendeur);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFacturerRetenueContractuelle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Facturer des retenues contractuelles";
            this.Shown += new System.EventHandler(this.frmFacturerRetenueContractuelle_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetenues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmFacturer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblVendeur;
        private System.Windows.Forms.Button btnRechercherVendeur;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblProjet;
        private System.Windows.Forms.Button btnRechercherProjet;
        private System.Windows.Forms.TextBox txtProjet;
        private System.Windows.Forms.Label label7;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvRetenues;
        private System.Windows.Forms.Label label3;
        private ControlesRensatix.ChoixDateNullable dtpDate;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmArchive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProjet;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRetenue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
    }
}
