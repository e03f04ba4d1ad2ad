using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    partial class frmModeleRapportFinancier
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModeleRapportFinancier));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtNomModele = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.btnRechercherModele = new System.Windows.Forms.Button();
            this.txtNumeroModele = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkCacherCompteGl = new System.Windows.Forms.CheckBox();
            this.lblDeposezIci = new System.Windows.Forms.Label();
            this.pnlCategorieCompteBilan = new RENSATIX.Flickering.CustomPanel();
            this.rdnCapital = new System.Windows.Forms.RadioButton();
            this.rdnPassif = new System.Windows.Forms.RadioButton();
            this.rdnActif = new System.Windows.Forms.RadioButton();
            this.dgvPreviewTemplate = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.dgvCompteDisponible = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroDispo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionDispo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorieDispo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseDispo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlCategorieCompteEtatResultat = new RENSATIX.Flickering.CustomPanel();
            this.rdnDepense = new System.Windows.Forms.RadioButton();
            this.rdnRevenu = new System.Windows.Forms.RadioButton();
            this.ColOrdreRegroupement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionRegroupement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlCategorieCompteBilan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreviewTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompteDisponible)).BeginInit();
            this.pnlCategorieCompteEtatResultat.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 39;
            this.qRibbonCaption1.Text = "Modèle";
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
            this.qToolBar1.Size = new System.Drawing.Size(83, 30);
            this.qToolBar1.TabIndex = 40;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(509, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(281, 30);
            this.qToolBar2.TabIndex = 41;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmViderEcran,
            this.qitmEnregistrer,
            this.qitmSupprimer});
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // txtNomModele
            // 
            this.txtNomModele.Location = new System.Drawing.Point(563, 111);
            this.txtNomModele.MaxLength = 255;
            this.txtNomModele.Name = "txtNomModele";
            this.txtNomModele.Size = new System.Drawing.Size(619, 21);
            this.txtNomModele.TabIndex = 1;
            this.txtNomModele.TextChanged += new System.EventHandler(this.txtNomModele_TextChanged);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(506, 113);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(34, 15);
            this.label36.TabIndex = 340;
            this.label36.Text = "Nom";
            // 
            // btnRechercherModele
            // 
            this.btnRechercherModele.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherModele.FlatAppearance.BorderSize = 0;
            this.btnRechercherModele.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherModele.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherModele.Location = new System.Drawing.Point(629, 86);
            this.btnRechercherModele.Name = "btnRechercherModele";
            this.btnRechercherModele.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherModele.TabIndex = 339;
            this.btnRechercherModele.TabStop = false;
            this.btnRechercherModele.UseVisualStyleBackColor = true;
            this.btnRechercherModele.Click += new System.EventHandler(this.btnRechercherModele_Click);
            // 
            // txtNumeroModele
            // 
            this.txtNumeroModele.Location = new System.Drawing.Point(563, 88);
            this.txtNumeroModele.Name = "txtNumeroModele";
            this.txtNumeroModele.Size = new System.Drawing.Size(60, 21);
            this.txtNumeroModele.TabIndex = 0;
            this.txtNumeroModele.TextChanged += new System.EventHandler(this.txtNumeroModele_TextChanged);
            this.txtNumeroModele.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumeroModele_KeyPress);
            this.txtNumeroModele.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroModele_Validating);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(506, 90);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(49, 15);
            this.label33.TabIndex = 337;
            this.label33.Text = "Modèle";
            // 
            // label45
            // 
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label45.Location = new System.Drawing.Point(98, 75);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(318, 2);
            this.label45.TabIndex = 363;
            this.label45.Text = "Nom";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label38.Location = new System.Drawing.Point(455, 353);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(15, 15);
            this.label38.TabIndex = 356;
            this.label38.Text = "&&";
            // 
            // label39
            // 
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label39.Location = new System.Drawing.Point(439, 338);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(45, 15);
            this.label39.TabIndex = 355;
            this.label39.Text = "Glisser";
            this.label39.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(445, 303);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 31);
            this.pictureBox1.TabIndex = 354;
            this.pictureBox1.TabStop = false;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label40.Location = new System.Drawing.Point(435, 365);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(54, 15);
            this.label40.TabIndex = 357;
            this.label40.Text = "Déposer";
            this.label40.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label37.Location = new System.Drawing.Point(15, 65);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(77, 15);
            this.label37.TabIndex = 351;
            this.label37.Text = "Grand livre";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(506, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 15);
            this.label1.TabIndex = 365;
            this.label1.Text = "Aperçu";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(563, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(615, 2);
            this.label2.TabIndex = 366;
            this.label2.Text = "Nom";
            // 
            // chkCacherCompteGl
            // 
            this.chkCacherCompteGl.AutoSize = true;
            this.chkCacherCompteGl.Location = new System.Drawing.Point(851, 89);
            this.chkCacherCompteGl.Name = "chkCacherCompteGl";
            this.chkCacherCompteGl.Size = new System.Drawing.Size(331, 19);
            this.chkCacherCompteGl.TabIndex = 369;
            this.chkCacherCompteGl.Text = "Ne pas afficher les comptes du grand livre dans l\'aperçu";
            this.chkCacherCompteGl.UseVisualStyleBackColor = true;
            this.chkCacherCompteGl.CheckedChanged += new System.EventHandler(this.chkCacherCompteGl_CheckedChanged);
            // 
            // lblDeposezIci
            // 
            this.lblDeposezIci.AllowDrop = true;
            this.lblDeposezIci.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeposezIci.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblDeposezIci.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblDeposezIci.ForeColor = System.Drawing.Color.White;
            this.lblDeposezIci.Location = new System.Drawing.Point(509, 134);
            this.lblDeposezIci.Name = "lblDeposezIci";
            this.lblDeposezIci.Size = new System.Drawing.Size(673, 40);
            this.lblDeposezIci.TabIndex = 370;
            this.lblDeposezIci.Text = "Déposez ici pour créer un nouveau regroupement";
            this.lblDeposezIci.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDeposezIci.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblDeposezIci_DragDrop);
            this.lblDeposezIci.DragOver += new System.Windows.Forms.DragEventHandler(this.lblDeposezIci_DragOver);
            // 
            // pnlCategorieCompteBilan
            // 
            this.pnlCategorieCompteBilan.Controls.Add(this.rdnCapital);
            this.pnlCategorieCompteBilan.Controls.Add(this.rdnPassif);
            this.pnlCategorieCompteBilan.Controls.Add(this.rdnActif);
            this.pnlCategorieCompteBilan.Location = new System.Drawing.Point(182, 108);
            this.pnlCategorieCompteBilan.Name = "pnlCategorieCompteBilan";
            this.pnlCategorieCompteBilan.Size = new System.Drawing.Size(215, 26);
            this.pnlCategorieCompteBilan.TabIndex = 368;
            this.pnlCategorieCompteBilan.Visible = false;
            // 
            // rdnCapital
            // 
            this.rdnCapital.AutoSize = true;
            this.rdnCapital.Location = new System.Drawing.Point(152, 3);
            this.rdnCapital.Name = "rdnCapital";
            this.rdnCapital.Size = new System.Drawing.Size(63, 19);
            this.rdnCapital.TabIndex = 2;
            this.rdnCapital.Text = "Capital";
            this.rdnCapital.UseVisualStyleBackColor = true;
            this.rdnCapital.CheckedChanged += new System.EventHandler(this.rdnCapital_CheckedChanged);
            // 
            // rdnPassif
            // 
            this.rdnPassif.AutoSize = true;
            this.rdnPassif.Location = new System.Drawing.Point(75, 3);
            this.rdnPassif.Name = "rdnPassif";
            this.rdnPassif.Size = new System.Drawing.Size(58, 19);
            this.rdnPassif.TabIndex = 1;
            this.rdnPassif.Text = "Passif";
            this.rdnPassif.UseVisualStyleBackColor = true;
            this.rdnPassif.CheckedChanged += new System.EventHandler(this.rdnPassif_CheckedChanged);
            // 
            // rdnActif
            // 
            this.rdnActif.AutoSize = true;
            this.rdnActif.Checked = true;
            this.rdnActif.Location = new System.Drawing.Point(3, 3);
            this.rdnActif.Name = "rdnActif";
            this.rdnActif.Size = new System.Drawing.Size(47, 19);
            this.rdnActif.TabIndex = 0;
            this.rdnActif.TabStop = true;
            this.rdnActif.Text = "Actif";
            this.rdnActif.UseVisualStyleBackColor = true;
            this.rdnActif.CheckedChanged += new System.EventHandler(this.rdnActif_CheckedChanged);
            // 
            // dgvPreviewTemplate
            // 
            this.dgvPreviewTemplate.AllowUserToAddRows = false;
            this.dgvPreviewTemplate.AllowUserToDeleteRows = false;
            this.dgvPreviewTemplate.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPreviewTemplate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPreviewTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPreviewTemplate.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPreviewTemplate.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPreviewTemplate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPreviewTemplate.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPreviewTemplate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPreviewTemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreviewTemplate.ColumnHeadersVisible = false;
            this.dgvPreviewTemplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOrdreRegroupement,
            this.ColDescriptionRegroupement,
            this.ColTotal});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPreviewTemplate.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPreviewTemplate.EnableHeadersVisualStyles = false;
            this.dgvPreviewTemplate.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPreviewTemplate.Location = new System.Drawing.Point(509, 174);
            this.dgvPreviewTemplate.MultiSelect = false;
            this.dgvPreviewTemplate.Name = "dgvPreviewTemplate";
            this.dgvPreviewTemplate.RowHeadersVisible = false;
            this.dgvPreviewTemplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPreviewTemplate.Size = new System.Drawing.Size(673, 408);
            this.dgvPreviewTemplate.TabIndex = 364;
            this.dgvPreviewTemplate.TabStop = false;
            this.dgvPreviewTemplate.VirtualMode = true;
            this.dgvPreviewTemplate.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPreviewTemplate_CellFormatting);
            this.dgvPreviewTemplate.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPreviewTemplate_CellValueNeeded);
            this.dgvPreviewTemplate.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPreviewTemplate_CellValuePushed);
            this.dgvPreviewTemplate.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvPreviewTemplate_DragDrop);
            this.dgvPreviewTemplate.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvPreviewTemplate_DragOver);
            this.dgvPreviewTemplate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvPreviewTemplate_MouseDown);
            this.dgvPreviewTemplate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgvPreviewTemplate_MouseMove);
            // 
            // dgvCompteDisponible
            // 
            this.dgvCompteDisponible.AllowUserToAddRows = false;
            this.dgvCompteDisponible.AllowUserToDeleteRows = false;
            this.dgvCompteDisponible.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCompteDisponible.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvCompteDisponible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvCompteDisponible.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCompteDisponible.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompteDisponible.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCompteDisponible.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompteDisponible.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvCompteDisponible.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompteDisponible.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumeroDispo,
            this.ColDescriptionDispo,
            this.ColCategorieDispo,
            this.ColDeviseDispo});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompteDisponible.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvCompteDisponible.EnableHeadersVisualStyles = false;
            this.dgvCompteDisponible.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompteDisponible.Location = new System.Drawing.Point(15, 134);
            this.dgvCompteDisponible.MultiSelect = false;
            this.dgvCompteDisponible.Name = "dgvCompteDisponible";
            this.dgvCompteDisponible.ReadOnly = true;
            this.dgvCompteDisponible.RowHeadersVisible = false;
            this.dgvCompteDisponible.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCompteDisponible.Size = new System.Drawing.Size(400, 448);
            this.dgvCompteDisponible.TabIndex = 350;
            this.dgvCompteDisponible.TabStop = false;
            this.dgvCompteDisponible.VirtualMode = true;
            this.dgvCompteDisponible.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCompteDisponible_CellValueNeeded);
            this.dgvCompteDisponible.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCompteDisponible_ColumnHeaderMouseClick);
            this.dgvCompteDisponible.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvCompteDisponible_DragDrop);
            this.dgvCompteDisponible.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvCompteDisponible_DragEnter);
            this.dgvCompteDisponible.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvCompteDisponible_MouseDown);
            // 
            // ColNumeroDispo
            // 
            this.ColNumeroDispo.HeaderText = "Numéro";
            this.ColNumeroDispo.Name = "ColNumeroDispo";
            this.ColNumeroDispo.ReadOnly = true;
            this.ColNumeroDispo.Width = 60;
            // 
            // ColDescriptionDispo
            // 
            this.ColDescriptionDispo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionDispo.HeaderText = "Description";
            this.ColDescriptionDispo.Name = "ColDescriptionDispo";
            this.ColDescriptionDispo.ReadOnly = true;
            // 
            // ColCategorieDispo
            // 
            this.ColCategorieDispo.HeaderText = "Catégorie";
            this.ColCategorieDispo.Name = "ColCategorieDispo";
            this.ColCategorieDispo.ReadOnly = true;
            this.ColCategorieDispo.Width = 80;
            // 
            // ColDeviseDispo
            // 
            this.ColDeviseDispo.HeaderText = "Devise";
            this.ColDeviseDispo.Name = "ColDeviseDispo";
            this.ColDeviseDispo.ReadOnly = true;
            this.ColDeviseDispo.Width = 60;
            // 
            // pnlCategorieCompteEtatResultat
            // 
            this.pnlCategorieCompteEtatResultat.Controls.Add(this.rdnDepense);
            this.pnlCategorieCompteEtatResultat.Controls.Add(this.rdnRevenu);
            this.pnlCategorieCompteEtatResultat.Location = new System.Drawing.Point(26, 108);
            this.pnlCategorieCompteEtatResultat.Name = "pnlCategorieCompteEtatResultat";
            this.pnlCategorieCompteEtatResultat.Size = new System.Drawing.Size(150, 26);
            this.pnlCategorieCompteEtatResultat.TabIndex = 352;
            this.pnlCategorieCompteEtatResultat.Visible = false;
            // 
            // rdnDepense
            // 
            this.rdnDepense.AutoSize = true;
            this.rdnDepense.Location = new System.Drawing.Point(75, 3);
            this.rdnDepense.Name = "rdnDepense";
            this.rdnDepense.Size = new System.Drawing.Size(75, 19);
            this.rdnDepense.TabIndex = 1;
            this.rdnDepense.Text = "Dépense";
            this.rdnDepense.UseVisualStyleBackColor = true;
            // 
            // rdnRevenu
            // 
            this.rdnRevenu.AutoSize = true;
            this.rdnRevenu.Checked = true;
            this.rdnRevenu.Location = new System.Drawing.Point(3, 3);
            this.rdnRevenu.Name = "rdnRevenu";
            this.rdnRevenu.Size = new System.Drawing.Size(67, 19);
            this.rdnRevenu.TabIndex = 0;
            this.rdnRevenu.TabStop = true;
            this.rdnRevenu.Text = "Revenu";
            this.rdnRevenu.UseVisualStyleBackColor = true;
            this.rdnRevenu.CheckedChanged += new System.EventHandler(this.rdnRevenu_CheckedChanged);
            // 
            // ColOrdreRegroupement
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColOrdreRegroupement.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColOrdreRegroupement.HeaderText = "Ordre";
            this.ColOrdreRegroupement.Name = "ColOrdreRegroupement";
            this.ColOrdreRegroupement.ReadOnly = true;
            this.ColOrdreRegroupement.Width = 40;
            // 
            // ColDescriptionRegroupement
            // 
            this.ColDescriptionRegroupement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionRegroupement.HeaderText = "";
            this.ColDescriptionRegroupement.Name = "ColDescriptionRegroupement";
            // 
            // ColTotal
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.Width = 90;
            // 
            // frmModeleRapportFinancier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 594);
            this.Controls.Add(this.lblDeposezIci);
            this.Controls.Add(this.chkCacherCompteGl);
            this.Controls.Add(this.pnlCategorieCompteBilan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvPreviewTemplate);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.dgvCompteDisponible);
            this.Controls.Add(this.pnlCategorieCompteEtatResultat);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.txtNomModele);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.btnRechercherModele);
            this.Controls.Add(this.txtNumeroModele);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmModeleRapportFinancier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modèle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModeleRapportFinancier_FormClosing);
            this.Shown += new System.EventHandler(this.frmModeleRapportFinancier_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlCategorieCompteBilan.ResumeLayout(false);
            this.pnlCategorieCompteBilan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreviewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompteDisponible)).EndInit();
            this.pnlCategorieCompteEtatResultat.ResumeLayout(false);
            this.pnlCategorieCompteEtatResultat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private TextBox txtNomModele;
        private Label label36;
        private Button btnRechercherModele;
        private TextBox txtNumeroModele;
        private Label label33;
        private Label label45;
        private Label label38;
        private Label label39;
        private PictureBox pictureBox1;
        private Label label40;
        private CustomCtrl.CustomDataGridView dgvCompteDisponible;
        private DataGridViewTextBoxColumn ColNumeroDispo;
        private DataGridViewTextBoxColumn ColDescriptionDispo;
        private DataGridViewTextBoxColumn ColCategorieDispo;
        private DataGridViewTextBoxColumn ColDeviseDispo;
        private Flickering.CustomPanel pnlCategorieCompteEtatResultat;
        private RadioButton rdnDepense;
        private RadioButton rdnRevenu;
        private Label label37;
        private CustomCtrl.CustomDataGridView dgvPreviewTemplate;
        private Label label1;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Label label2;
        private Flickering.CustomPanel pnlCategorieCompteBilan;
        private RadioButton rdnCapital;
        private RadioButton rdnPassif;
        private RadioButton rdnActif;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private DataGridViewTextBoxColumn ColOrdreRegroupement;
        private DataGridViewTextBoxColumn ColDescriptionRegroupement;
        private DataGridViewTextBoxColumn ColTotal;
        private CheckBox chkCacherCompteGl;
        private Label lblDeposezIci;
    }
}
