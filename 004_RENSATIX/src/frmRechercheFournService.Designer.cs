namespace RENSATIX
{
    partial class frmRechercheFournService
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheFournService));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmHoraire = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.txtType = new System.Windows.Forms.TextBox();
            this.txtNoFourn = new System.Windows.Forms.TextBox();
            this.lblOccupe = new System.Windows.Forms.Label();
            this.lblIndisponible = new System.Windows.Forms.Label();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.btnDatePrecedente = new System.Windows.Forms.Button();
            this.btnDateSuivante = new System.Windows.Forms.Button();
            this.lblDate = new System.Windows.Forms.Label();
            this.dgvFournisseur = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCodeFS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNoFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOccupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseur)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1065, 28);
            this.qRibbonCaption1.TabIndex = 229;
            this.qRibbonCaption1.Text = "Recherche fournisseur de service";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(340, 30);
            this.qToolBar1.TabIndex = 231;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qVider,
            this.qSelectionner,
            this.qitmHoraire});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.RechercheFS.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qVider
            // 
            this.qVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qVider.Icon")));
            this.qVider.Title = RENSATIX.Strings.en_CA.RechercheFS.ViderEcran;
            this.qVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qVider_MenuItemActivated);
            // 
            // qSelectionner
            // 
            this.qSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qSelectionner.Icon")));
            this.qSelectionner.Title = RENSATIX.Strings.en_CA.RechercheFS.Selectionner;
            this.qSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qSelectionner_MenuItemActivated);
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
            this.txtCode.Location = new System.Drawing.Point(14, 75);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(79, 21);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Location = new System.Drawing.Point(95, 75);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(178, 21);
            this.txtNom.TabIndex = 1;
            this.txtNom.TextChanged += new System.EventHandler(this.txtNom_TextChanged);
            // 
            // txtType
            // 
            this.txtType.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtType.Location = new System.Drawing.Point(275, 75);
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(197, 21);
            this.txtType.TabIndex = 2;
            this.txtType.TextChanged += new System.EventHandler(this.txtType_TextChanged);
            // 
            // txtNoFourn
            // 
            this.txtNoFourn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoFourn.Location = new System.Drawing.Point(474, 75);
            this.txtNoFourn.Name = "txtNoFourn";
            this.txtNoFourn.Size = new System.Drawing.Size(181, 21);
            this.txtNoFourn.TabIndex = 3;
            this.txtNoFourn.TextChanged += new System.EventHandler(this.txtNoFourn_TextChanged);
            // 
            // lblOccupe
            // 
            this.lblOccupe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOccupe.BackColor = System.Drawing.Color.Orange;
            this.lblOccupe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOccupe.Location = new System.Drawing.Point(993, 33);
            this.lblOccupe.Margin = new System.Windows.Forms.Padding(0);
            this.lblOccupe.Name = "lblOccupe";
            this.lblOccupe.Size = new System.Drawing.Size(61, 23);
            this.lblOccupe.TabIndex = 237;
            this.lblOccupe.Text = "Occupé";
            this.lblOccupe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIndisponible
            // 
            this.lblIndisponible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIndisponible.BackColor = System.Drawing.Color.IndianRed;
            this.lblIndisponible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndisponible.Location = new System.Drawing.Point(907, 33);
            this.lblIndisponible.Margin = new System.Windows.Forms.Padding(0);
            this.lblIndisponible.Name = "lblIndisponible";
            this.lblIndisponible.Size = new System.Drawing.Size(86, 23);
            this.lblIndisponible.TabIndex = 236;
            this.lblIndisponible.Text = "Indisponible";
            this.lblIndisponible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(820, 566);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 245;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.MouseLeave += new System.EventHandler(this.monthCalendar1_MouseLeave);
            // 
            // btnDatePrecedente
            // 
            this.btnDatePrecedente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDatePrecedente.FlatAppearance.BorderSize = 0;
            this.btnDatePrecedente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDatePrecedente.Image = ((System.Drawing.Image)(resources.GetObject("btnDatePrecedente.Image")));
            this.btnDatePrecedente.Location = new System.Drawing.Point(355, 32);
            this.btnDatePrecedente.Name = "btnDatePrecedente";
            this.btnDatePrecedente.Size = new System.Drawing.Size(21, 29);
            this.btnDatePrecedente.TabIndex = 244;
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
            this.btnDateSuivante.Location = new System.Drawing.Point(832, 32);
            this.btnDateSuivante.Name = "btnDateSuivante";
            this.btnDateSuivante.Size = new System.Drawing.Size(21, 29);
            this.btnDateSuivante.TabIndex = 243;
            this.btnDateSuivante.TabStop = false;
            this.btnDateSuivante.UseVisualStyleBackColor = true;
            this.btnDateSuivante.Click += new System.EventHandler(this.btnDateSuivante_Click);
            // 
            // lblDate
            // 
            this.lblDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblDate.Location = new System.Drawing.Point(382, 28);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(444, 35);
            this.lblDate.TabIndex = 246;
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDate.Click += new System.EventHandler(this.lblDate_Click);
            // 
            // dgvFournisseur
            // 
            this.dgvFournisseur.AllowUserToAddRows = false;
            this.dgvFournisseur.AllowUserToDeleteRows = false;
            this.dgvFournisseur.AllowUserToResizeColumns = false;
            this.dgvFournisseur.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFournisseur.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFournisseur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFournisseur.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFournisseur.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFournisseur.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseur.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFournisseur.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFournisseur.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCodeFS,
            this.ColNom,
            this.ColType,
            this.ColNoFourn,
            this.ColId,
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
            this.dgvFournisseur.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFournisseur.EnableHeadersVisualStyles = false;
            this.dgvFournisseur.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseur.Location = new System.Drawing.Point(14, 98);
            this.dgvFournisseur.MultiSelect = false;
            this.dgvFournisseur.Name = "dgvFournisseur";
            this.dgvFournisseur.RowHeadersVisible = false;
            this.dgvFournisseur.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFournisseur.Size = new System.Drawing.Size(1040, 636);
            this.dgvFournisseur.TabIndex = 240;
            this.dgvFournisseur.TabStop = false;
            this.dgvFournisseur.DoubleClick += new System.EventHandler(this.dgvFournisseur_DoubleClick);
            this.dgvFournisseur.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFournisseur_KeyDown);
            // 
            // ColCodeFS
            // 
            this.ColCodeFS.HeaderText = RENSATIX.Strings.en_CA.RechercheFS.Code;
            this.ColCodeFS.Name = "ColCodeFS";
            this.ColCodeFS.ReadOnly = true;
            this.ColCodeFS.Width = 80;
            // 
            // ColNom
            // 
            this.ColNom.HeaderText = RENSATIX.Strings.en_CA.RechercheFS.Nom;
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            this.ColNom.Width = 180;
            // 
            // ColType
            // 
            this.ColType.HeaderText = RENSATIX.Strings.en_CA.RechercheFS.Type;
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 200;
            // 
            // ColNoFourn
            // 
            this.ColNoFourn.HeaderText = RENSATIX.Strings.en_CA.RechercheFS.NoFourn;
            this.ColNoFourn.Name = "ColNoFourn";
            this.ColNoFourn.ReadOnly = true;
            this.ColNoFourn.Width = 180;
            // 
            // ColId
            // 
            this.ColId.HeaderText = "Id";
            this.ColId.Name = "ColId";
            this.ColId.ReadOnly = true;
            this.ColId.Visible = false;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCommentaire.HeaderText = RENSATIX.Strings.en_CA.RechercheFS.Commentaire;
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
            // frmRechercheFournService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1065, 746);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.btnDatePrecedente);
            this.Controls.Add(this.btnDateSuivante);
            this.Controls.Add(this.lblOccupe);
            this.Controls.Add(this.lblIndisponible);
            this.Controls.Add(this.txtNoFourn);
            this.Controls.Add(this.txtType);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.dgvFournisseur);
            this.Controls.Add(this.lblDate);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheFournService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche fournisseur de service";
            this.Shown += new System.EventHandler(this.frmRechercheFournService_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qSelectionner;
        private Qios.DevSuite.Components.QToolItem qVider;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.TextBox txtNoFourn;
        private System.Windows.Forms.Label lblOccupe;
        private System.Windows.Forms.Label lblIndisponible;
        private CustomCtrl.CustomDataGridView dgvFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCodeFS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOccupe;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private Qios.DevSuite.Components.QToolItem qitmHoraire;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.Windows.Forms.Button btnDatePrecedente;
        private System.Windows.Forms.Button btnDateSuivante;
        private System.Windows.Forms.Label lblDate;
    }
}
