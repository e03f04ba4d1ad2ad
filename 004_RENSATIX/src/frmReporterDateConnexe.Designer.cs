namespace RENSATIX
{
    partial class frmReporterDateConnexe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReporterDateConnexe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qbtnQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.pnlJours = new System.Windows.Forms.Panel();
            this.lblJours = new System.Windows.Forms.Label();
            this.lblReport = new System.Windows.Forms.Label();
            this.nudNbrJours = new System.Windows.Forms.NumericUpDown();
            this.chkInclureFinSemaine = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnInfoMode = new System.Windows.Forms.Button();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.dgvOccurences = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCompteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNouvelleDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlJours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNbrJours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOccurences)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.CaptionFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qRibbonCaption1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(931, 28);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Reporter des dates connexes";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(290, 30);
            this.qToolBar1.TabIndex = 103;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qbtnQuitter,
            this.qitmSelectionner});
            // 
            // qbtnQuitter
            // 
            this.qbtnQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qbtnQuitter.Icon")));
            this.qbtnQuitter.Title = RENSATIX.Strings.en_CA.ListeAssignations.Fermer;
            this.qbtnQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qbtnQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Reporter les dates sélectionnées";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // pnlJours
            // 
            this.pnlJours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlJours.BackColor = System.Drawing.Color.Transparent;
            this.pnlJours.Controls.Add(this.lblJours);
            this.pnlJours.Controls.Add(this.lblReport);
            this.pnlJours.Controls.Add(this.nudNbrJours);
            this.pnlJours.Controls.Add(this.chkInclureFinSemaine);
            this.pnlJours.Location = new System.Drawing.Point(581, 68);
            this.pnlJours.Name = "pnlJours";
            this.pnlJours.Size = new System.Drawing.Size(338, 60);
            this.pnlJours.TabIndex = 311;
            // 
            // lblJours
            // 
            this.lblJours.AutoSize = true;
            this.lblJours.Location = new System.Drawing.Point(286, 8);
            this.lblJours.Name = "lblJours";
            this.lblJours.Size = new System.Drawing.Size(42, 15);
            this.lblJours.TabIndex = 232;
            this.lblJours.Text = "jour(s)";
            // 
            // lblReport
            // 
            this.lblReport.AutoSize = true;
            this.lblReport.Location = new System.Drawing.Point(11, 11);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(203, 15);
            this.lblReport.TabIndex = 230;
            this.lblReport.Text = "Reporter les dates sélectionnées de";
            // 
            // nudNbrJours
            // 
            this.nudNbrJours.Location = new System.Drawing.Point(220, 9);
            this.nudNbrJours.Maximum = new decimal(new int[] {
            268435455,
            1042612833,
            542101086,
            0});
            this.nudNbrJours.Minimum = new decimal(new int[] {
            268435455,
            1042612833,
            542101086,
            -2147483648});
            this.nudNbrJours.Name = "nudNbrJours";
            this.nudNbrJours.Size = new System.Drawing.Size(58, 21);
            this.nudNbrJours.TabIndex = 9;
            this.nudNbrJours.TabStop = false;
            this.nudNbrJours.ValueChanged += new System.EventHandler(this.nudNbrJours_ValueChanged);
            // 
            // chkInclureFinSemaine
            // 
            this.chkInclureFinSemaine.Location = new System.Drawing.Point(174, 31);
            this.chkInclureFinSemaine.Name = "chkInclureFinSemaine";
            this.chkInclureFinSemaine.Size = new System.Drawing.Size(156, 27);
            this.chkInclureFinSemaine.TabIndex = 234;
            this.chkInclureFinSemaine.TabStop = false;
            this.chkInclureFinSemaine.Text = RENSATIX.Strings.en_CA.AjouterModifierAssignation.InclureFinSemaine;
            this.chkInclureFinSemaine.UseVisualStyleBackColor = true;
            this.chkInclureFinSemaine.CheckedChanged += new System.EventHandler(this.chkInclureFinSemaine_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(296, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(519, 15);
            this.label1.TabIndex = 312;
            this.label1.Text = "* Les dates ayant des bons de livraisons expédiés ou complétés ne peuvent pas être reportées";
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Location = new System.Drawing.Point(74, 102);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(182, 23);
            this.cmbMode.TabIndex = 313;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 314;
            this.label2.Text = "Reporter";
            // 
            // btnInfoMode
            // 
            this.btnInfoMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoMode.FlatAppearance.BorderSize = 0;
            this.btnInfoMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoMode.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoMode.Image")));
            this.btnInfoMode.Location = new System.Drawing.Point(262, 102);
            this.btnInfoMode.Name = "btnInfoMode";
            this.btnInfoMode.Size = new System.Drawing.Size(21, 21);
            this.btnInfoMode.TabIndex = 315;
            this.btnInfoMode.TabStop = false;
            this.btnInfoMode.UseVisualStyleBackColor = true;
            this.btnInfoMode.Visible = false;
            this.btnInfoMode.Click += new System.EventHandler(this.btnInfoMode_Click);
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(387, 68);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 316;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.MouseLeave += new System.EventHandler(this.monthCalendar1_MouseLeave);
            // 
            // dgvOccurences
            // 
            this.dgvOccurences.AllowUserToAddRows = false;
            this.dgvOccurences.AllowUserToDeleteRows = false;
            this.dgvOccurences.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgvOccurences.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOccurences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOccurences.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvOccurences.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvOccurences.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOccurences.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOccurences.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOccurences.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOccurences.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompteur,
            this.ColFourn,
            this.ColStatut,
            this.ColDate,
            this.ColNouvelleDate,
            this.ColLivraison,
            this.ColCommentaire,
            this.ColSelectionne});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOccurences.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOccurences.EnableHeadersVisualStyles = false;
            this.dgvOccurences.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvOccurences.Location = new System.Drawing.Point(12, 131);
            this.dgvOccurences.MultiSelect = false;
            this.dgvOccurences.Name = "dgvOccurences";
            this.dgvOccurences.ReadOnly = true;
            this.dgvOccurences.RowHeadersVisible = false;
            this.dgvOccurences.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvOccurences.Size = new System.Drawing.Size(907, 457);
            this.dgvOccurences.TabIndex = 104;
            this.dgvOccurences.TabStop = false;
            this.dgvOccurences.VirtualMode = true;
            this.dgvOccurences.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOccurences_CellClick);
            this.dgvOccurences.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOccurences_CellContentClick);
            this.dgvOccurences.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvOccurences_CellPainting);
            this.dgvOccurences.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvOccurences_CellValueNeeded);
            this.dgvOccurences.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOccurences_ColumnHeaderMouseDoubleClick);
            this.dgvOccurences.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvOccurences_DataError);
            // 
            // ColCompteur
            // 
            this.ColCompteur.HeaderText = "";
            this.ColCompteur.Name = "ColCompteur";
            this.ColCompteur.ReadOnly = true;
            this.ColCompteur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCompteur.Width = 30;
            // 
            // ColFourn
            // 
            this.ColFourn.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.FS;
            this.ColFourn.Name = "ColFourn";
            this.ColFourn.ReadOnly = true;
            this.ColFourn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFourn.Width = 160;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.Statut;
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStatut.Width = 120;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.DateAssignation;
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDate.Width = 120;
            // 
            // ColNouvelleDate
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColNouvelleDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColNouvelleDate.HeaderText = "Nouvelle date";
            this.ColNouvelleDate.Name = "ColNouvelleDate";
            this.ColNouvelleDate.ReadOnly = true;
            this.ColNouvelleDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNouvelleDate.Width = 120;
            // 
            // ColLivraison
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColLivraison.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColLivraison.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.Livraison;
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCommentaire.HeaderText = RENSATIX.Strings.en_CA.ListeAssignations.Commentaire;
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            this.ColCommentaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSelectionne
            // 
            this.ColSelectionne.HeaderText = "";
            this.ColSelectionne.Name = "ColSelectionne";
            this.ColSelectionne.ReadOnly = true;
            this.ColSelectionne.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelectionne.Width = 30;
            // 
            // frmReporterDateConnexe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 600);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.dgvOccurences);
            this.Controls.Add(this.btnInfoMode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbMode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlJours);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReporterDateConnexe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reporter des dates connexes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReporterDateConnexe_FormClosing);
            this.Shown += new System.EventHandler(this.frmReporterDateConnexe_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlJours.ResumeLayout(false);
            this.pnlJours.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNbrJours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOccurences)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qbtnQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvOccurences;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.Panel pnlJours;
        private System.Windows.Forms.Label lblJours;
        private System.Windows.Forms.Label lblReport;
        private System.Windows.Forms.NumericUpDown nudNbrJours;
        private System.Windows.Forms.CheckBox chkInclureFinSemaine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNouvelleDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionne;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnInfoMode;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
    }
}
