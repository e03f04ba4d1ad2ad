namespace RENSATIX
{
    partial class frmRechercheFournService2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheFournService2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmHoraire = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.txtTypeInstallation = new System.Windows.Forms.TextBox();
            this.txtCommentaire = new System.Windows.Forms.TextBox();
            this.chkAffSeulementLivreur = new System.Windows.Forms.CheckBox();
            this.lblOccupe = new System.Windows.Forms.Label();
            this.lblIndisponible = new System.Windows.Forms.Label();
            this.btnDatePrecedente = new System.Windows.Forms.Button();
            this.btnDateSuivante = new System.Windows.Forms.Button();
            this.lblDate = new System.Windows.Forms.Label();
            this.dateNavigator1 = new DevExpress.XtraScheduler.DateNavigator();
            this.chkAfficherSeulementTransporteurs = new System.Windows.Forms.CheckBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.dgvFournisseurs = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeInstallation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOccupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseurs)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(984, 28);
            this.qRibbonCaption1.TabIndex = 230;
            this.qRibbonCaption1.Text = "Recherche fournisseur de service";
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
            this.qToolBar1.Size = new System.Drawing.Size(333, 30);
            this.qToolBar1.TabIndex = 231;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmSelectionner,
            this.qitmHoraire});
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
            // qitmHoraire
            // 
            this.qitmHoraire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmHoraire.Icon")));
            this.qitmHoraire.Title = "Horaire";
            this.qitmHoraire.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmHoraire_MenuItemActivated);
            // 
            // txtCode
            // 
            this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.Location = new System.Drawing.Point(12, 128);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(156, 21);
            this.txtCode.TabIndex = 232;
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(171, 128);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(205, 21);
            this.txtFournisseur.TabIndex = 233;
            // 
            // txtTypeInstallation
            // 
            this.txtTypeInstallation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTypeInstallation.Location = new System.Drawing.Point(379, 128);
            this.txtTypeInstallation.Name = "txtTypeInstallation";
            this.txtTypeInstallation.Size = new System.Drawing.Size(197, 21);
            this.txtTypeInstallation.TabIndex = 234;
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCommentaire.Location = new System.Drawing.Point(579, 128);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(313, 21);
            this.txtCommentaire.TabIndex = 235;
            // 
            // chkAffSeulementLivreur
            // 
            this.chkAffSeulementLivreur.AutoSize = true;
            this.chkAffSeulementLivreur.Location = new System.Drawing.Point(12, 93);
            this.chkAffSeulementLivreur.Name = "chkAffSeulementLivreur";
            this.chkAffSeulementLivreur.Size = new System.Drawing.Size(188, 19);
            this.chkAffSeulementLivreur.TabIndex = 236;
            this.chkAffSeulementLivreur.Text = "Afficher seulement les livreurs";
            this.chkAffSeulementLivreur.UseVisualStyleBackColor = true;
            // 
            // lblOccupe
            // 
            this.lblOccupe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOccupe.BackColor = System.Drawing.Color.Orange;
            this.lblOccupe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOccupe.Location = new System.Drawing.Point(886, 58);
            this.lblOccupe.Margin = new System.Windows.Forms.Padding(0);
            this.lblOccupe.Name = "lblOccupe";
            this.lblOccupe.Size = new System.Drawing.Size(86, 23);
            this.lblOccupe.TabIndex = 239;
            this.lblOccupe.Text = "Occupé";
            this.lblOccupe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIndisponible
            // 
            this.lblIndisponible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIndisponible.BackColor = System.Drawing.Color.IndianRed;
            this.lblIndisponible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndisponible.Location = new System.Drawing.Point(886, 35);
            this.lblIndisponible.Margin = new System.Windows.Forms.Padding(0);
            this.lblIndisponible.Name = "lblIndisponible";
            this.lblIndisponible.Size = new System.Drawing.Size(86, 23);
            this.lblIndisponible.TabIndex = 238;
            this.lblIndisponible.Text = "Indisponible";
            this.lblIndisponible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDatePrecedente
            // 
            this.btnDatePrecedente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDatePrecedente.FlatAppearance.BorderSize = 0;
            this.btnDatePrecedente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDatePrecedente.Image = ((System.Drawing.Image)(resources.GetObject("btnDatePrecedente.Image")));
            this.btnDatePrecedente.Location = new System.Drawing.Point(358, 39);
            this.btnDatePrecedente.Name = "btnDatePrecedente";
            this.btnDatePrecedente.Size = new System.Drawing.Size(21, 29);
            this.btnDatePrecedente.TabIndex = 248;
            this.btnDatePrecedente.TabStop = false;
            this.btnDatePrecedente.UseVisualStyleBackColor = true;
            this.btnDatePrecedente.Click += new System.EventHandler(this.btnDatePrecedente_Click);
            // 
            // btnDateSuivante
            // 
            this.btnDateSuivante.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDateSuivante.FlatAppearance.BorderSize = 0;
            this.btnDateSuivante.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDateSuivante.Image = ((System.Drawing.Image)(resources.GetObject("btnDateSuivante.Image")));
            this.btnDateSuivante.Location = new System.Drawing.Point(835, 39);
            this.btnDateSuivante.Name = "btnDateSuivante";
            this.btnDateSuivante.Size = new System.Drawing.Size(21, 29);
            this.btnDateSuivante.TabIndex = 247;
            this.btnDateSuivante.TabStop = false;
            this.btnDateSuivante.UseVisualStyleBackColor = true;
            this.btnDateSuivante.Click += new System.EventHandler(this.btnDateSuivante_Click);
            // 
            // lblDate
            // 
            this.lblDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblDate.Location = new System.Drawing.Point(385, 35);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(444, 35);
            this.lblDate.TabIndex = 249;
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDate.Click += new System.EventHandler(this.lblDate_Click);
            // 
            // dateNavigator1
            // 
            this.dateNavigator1.CalendarAppearance.DayCellSpecial.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.dateNavigator1.CalendarAppearance.DayCellSpecial.Options.UseFont = true;
            this.dateNavigator1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.dateNavigator1.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.ModernCompact;
            this.dateNavigator1.FirstDayOfWeek = System.DayOfWeek.Sunday;
            this.dateNavigator1.Location = new System.Drawing.Point(0, 501);
            this.dateNavigator1.Name = "dateNavigator1";
            this.dateNavigator1.SelectionMode = DevExpress.XtraEditors.Repository.CalendarSelectionMode.Single;
            this.dateNavigator1.ShowWeekNumbers = false;
            this.dateNavigator1.Size = new System.Drawing.Size(724, 235);
            this.dateNavigator1.TabIndex = 0;
            this.dateNavigator1.Visible = false;
            this.dateNavigator1.DateTimeCommit += new System.EventHandler(this.dateNavigator1_DateTimeCommit);
            this.dateNavigator1.MouseLeave += new System.EventHandler(this.dateNavigator1_MouseLeave);
            // 
            // chkAfficherSeulementTransporteurs
            // 
            this.chkAfficherSeulementTransporteurs.AutoSize = true;
            this.chkAfficherSeulementTransporteurs.Location = new System.Drawing.Point(12, 73);
            this.chkAfficherSeulementTransporteurs.Name = "chkAfficherSeulementTransporteurs";
            this.chkAfficherSeulementTransporteurs.Size = new System.Drawing.Size(221, 19);
            this.chkAfficherSeulementTransporteurs.TabIndex = 251;
            this.chkAfficherSeulementTransporteurs.Text = "Afficher seulement les transporteurs";
            this.chkAfficherSeulementTransporteurs.UseVisualStyleBackColor = true;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(464, 91);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(300, 23);
            this.cmbSuccursale.TabIndex = 253;
            // 
            // lblSuccursale
            // 
            this.lblSuccursale.AutoSize = true;
            this.lblSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccursale.Location = new System.Drawing.Point(460, 73);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Size = new System.Drawing.Size(304, 15);
            this.lblSuccursale.TabIndex = 252;
            this.lblSuccursale.Text = "À quel emplacement le stock sera-t-il ramassé";
            // 
            // dgvFournisseurs
            // 
            this.dgvFournisseurs.AllowUserToAddRows = false;
            this.dgvFournisseurs.AllowUserToDeleteRows = false;
            this.dgvFournisseurs.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFournisseurs.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFournisseurs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFournisseurs.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFournisseurs.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseurs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFournisseurs.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseurs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFournisseurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFournisseurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCode,
            this.ColFournisseur,
            this.ColTypeInstallation,
            this.ColCommentaire,
            this.ColOccupe,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseurs.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFournisseurs.EnableHeadersVisualStyles = false;
            this.dgvFournisseurs.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseurs.Location = new System.Drawing.Point(12, 151);
            this.dgvFournisseurs.MultiSelect = false;
            this.dgvFournisseurs.Name = "dgvFournisseurs";
            this.dgvFournisseurs.RowHeadersVisible = false;
            this.dgvFournisseurs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFournisseurs.Size = new System.Drawing.Size(960, 567);
            this.dgvFournisseurs.TabIndex = 0;
            this.dgvFournisseurs.TabStop = false;
            this.dgvFournisseurs.VirtualMode = true;
            this.dgvFournisseurs.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFournisseurs_CellDoubleClick);
            this.dgvFournisseurs.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFournisseurs_CellFormatting);
            this.dgvFournisseurs.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFournisseurs_CellValueNeeded);
            this.dgvFournisseurs.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFournisseurs_CellValuePushed);
            this.dgvFournisseurs.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFournisseurs_ColumnHeaderMouseClick);
            this.dgvFournisseurs.SizeChanged += new System.EventHandler(this.dgvFournisseurs_SizeChanged);
            this.dgvFournisseurs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFournisseurs_KeyDown);
            // 
            // ColCode
            // 
            this.ColCode.HeaderText = "Code";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 160;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseur.FillWeight = 40F;
            this.ColFournisseur.HeaderText = "Fournisseur de service / Employé";
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            // 
            // ColTypeInstallation
            // 
            this.ColTypeInstallation.HeaderText = "Type de service / employé";
            this.ColTypeInstallation.Name = "ColTypeInstallation";
            this.ColTypeInstallation.ReadOnly = true;
            this.ColTypeInstallation.Width = 200;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCommentaire.FillWeight = 60F;
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            // 
            // ColOccupe
            // 
            this.ColOccupe.HeaderText = "Occupé";
            this.ColOccupe.Name = "ColOccupe";
            this.ColOccupe.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmRechercheFournService2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 734);
            this.Controls.Add(this.dateNavigator1);
            this.Controls.Add(this.btnDatePrecedente);
            this.Controls.Add(this.btnDateSuivante);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblOccupe);
            this.Controls.Add(this.lblIndisponible);
            this.Controls.Add(this.chkAffSeulementLivreur);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.txtTypeInstallation);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.dgvFournisseurs);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.chkAfficherSeulementTransporteurs);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.lblSuccursale);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheFournService2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche fournisseur de service";
            this.Shown += new System.EventHandler(this.frmRechercheFournService2_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseurs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFournisseurs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeInstallation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOccupe;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.TextBox txtTypeInstallation;
        private System.Windows.Forms.TextBox txtCommentaire;
        private System.Windows.Forms.CheckBox chkAffSeulementLivreur;
        private System.Windows.Forms.Label lblOccupe;
        private System.Windows.Forms.Label lblIndisponible;
        private System.Windows.Forms.Button btnDatePrecedente;
        private System.Windows.Forms.Button btnDateSuivante;
        private System.Windows.Forms.Label lblDate;
        private DevExpress.XtraScheduler.DateNavigator dateNavigator1;
        private Qios.DevSuite.Components.QToolItem qitmHoraire;
        private System.Windows.Forms.CheckBox chkAfficherSeulementTransporteurs;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label lblSuccursale;
    }
}
