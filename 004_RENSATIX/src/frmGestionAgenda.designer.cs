namespace RENSATIX
{
    partial class frmGestionAgenda
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGestionAgenda));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrRabais = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbRabQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qRabQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.lblCommentaire = new System.Windows.Forms.Label();
            this.dtpAu = new ControlesRensatix.ChoixDate();
            this.lblAu = new System.Windows.Forms.Label();
            this.dtpDu = new ControlesRensatix.ChoixDate();
            this.lblDu = new System.Windows.Forms.Label();
            this.chkModeLivraison = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkRendezVous = new System.Windows.Forms.CheckBox();
            this.chkCueillette = new System.Windows.Forms.CheckBox();
            this.chkLivraison = new System.Windows.Forms.CheckBox();
            this.chkInstallation = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkSuspendreInstallation = new System.Windows.Forms.CheckBox();
            this.chkSuspendreLivraison = new System.Windows.Forms.CheckBox();
            this.chkSuspendreCueillette = new System.Windows.Forms.CheckBox();
            this.chkSuspendreRendezVous = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblSuspendreCocherTout = new System.Windows.Forms.Label();
            this.lblCommentaireCocherTout = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblModification = new System.Windows.Forms.Label();
            this.dgvAgenda = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModeLiv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOnglet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInstallation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCueillette = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRendezVous = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgenda)).BeginInit();
            this.SuspendLayout();
            // 
            // qrRabais
            // 
            this.qrRabais.Location = new System.Drawing.Point(0, 0);
            this.qrRabais.Name = "qrRabais";
            this.qrRabais.Size = new System.Drawing.Size(1094, 28);
            this.qrRabais.TabIndex = 3;
            this.qrRabais.Text = "Gestion de l\'agenda";
            // 
            // qtbRabQuitter
            // 
            this.qtbRabQuitter.Configuration.CanClose = false;
            this.qtbRabQuitter.Configuration.CanCustomize = false;
            this.qtbRabQuitter.Configuration.CanMove = false;
            this.qtbRabQuitter.Location = new System.Drawing.Point(-2, 27);
            this.qtbRabQuitter.Name = "qtbRabQuitter";
            this.qtbRabQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbRabQuitter.RequestedPosition = 2;
            this.qtbRabQuitter.RowIndex = 0;
            this.qtbRabQuitter.Size = new System.Drawing.Size(256, 30);
            this.qtbRabQuitter.TabIndex = 9;
            this.qtbRabQuitter.TabStop = false;
            this.qtbRabQuitter.ToolBarIndex = 0;
            this.qtbRabQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qRabQuitter,
            this.qitmViderEcran,
            this.qitmEnregistrer});
            // 
            // qRabQuitter
            // 
            this.qRabQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qRabQuitter.Icon")));
            this.qRabQuitter.Title = global::RENSATIX.Strings.en_CA.ParametreRabaisAuxClients.Fermer;
            this.qRabQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qRabQuitter_MenuItemActivated);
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
            // txtCommentaire
            // 
            this.txtCommentaire.Enabled = false;
            this.txtCommentaire.Location = new System.Drawing.Point(53, 259);
            this.txtCommentaire.MaxLength = 500;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(1020, 40);
            this.txtCommentaire.TabIndex = 3;
            this.txtCommentaire.Text = "";
            this.txtCommentaire.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommentaire_KeyDown);
            // 
            // lblCommentaire
            // 
            this.lblCommentaire.AutoSize = true;
            this.lblCommentaire.Location = new System.Drawing.Point(50, 244);
            this.lblCommentaire.Name = "lblCommentaire";
            this.lblCommentaire.Size = new System.Drawing.Size(82, 15);
            this.lblCommentaire.TabIndex = 7;
            this.lblCommentaire.Text = "Commentaire";
            // 
            // dtpAu
            // 
            this.dtpAu.CalendrierOuvert = false;
            this.dtpAu.Date = new System.DateTime(2016, 3, 30, 0, 0, 0, 0);
            this.dtpAu.DateSaisie = null;
            this.dtpAu.DateTexte = null;
            this.dtpAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpAu.FormatAfficheDate = null;
            this.dtpAu.Location = new System.Drawing.Point(266, 83);
            this.dtpAu.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpAu.Name = "dtpAu";
            this.dtpAu.Size = new System.Drawing.Size(140, 27);
            this.dtpAu.TabIndex = 1;
            this.dtpAu.DateValide += new System.EventHandler(this.dtpAu_DateValide);
            // 
            // lblAu
            // 
            this.lblAu.AutoSize = true;
            this.lblAu.Location = new System.Drawing.Point(233, 84);
            this.lblAu.Name = "lblAu";
            this.lblAu.Size = new System.Drawing.Size(21, 15);
            this.lblAu.TabIndex = 4;
            this.lblAu.Text = "Au";
            // 
            // dtpDu
            // 
            this.dtpDu.CalendrierOuvert = false;
            this.dtpDu.Date = new System.DateTime(2016, 3, 30, 0, 0, 0, 0);
            this.dtpDu.DateSaisie = null;
            this.dtpDu.DateTexte = null;
            this.dtpDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDu.FormatAfficheDate = null;
            this.dtpDu.Location = new System.Drawing.Point(53, 83);
            this.dtpDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDu.Name = "dtpDu";
            this.dtpDu.Size = new System.Drawing.Size(140, 23);
            this.dtpDu.TabIndex = 0;
            this.dtpDu.DateValide += new System.EventHandler(this.dtpDu_DateValide);
            // 
            // lblDu
            // 
            this.lblDu.AutoSize = true;
            this.lblDu.Location = new System.Drawing.Point(20, 84);
            this.lblDu.Name = "lblDu";
            this.lblDu.Size = new System.Drawing.Size(23, 15);
            this.lblDu.TabIndex = 0;
            this.lblDu.Text = "Du";
            // 
            // chkModeLivraison
            // 
            this.chkModeLivraison.CheckOnClick = true;
            this.chkModeLivraison.Enabled = false;
            this.chkModeLivraison.FormattingEnabled = true;
            this.chkModeLivraison.Location = new System.Drawing.Point(940, 79);
            this.chkModeLivraison.Name = "chkModeLivraison";
            this.chkModeLivraison.Size = new System.Drawing.Size(142, 20);
            this.chkModeLivraison.TabIndex = 12;
            this.chkModeLivraison.TabStop = false;
            this.chkModeLivraison.ThreeDCheckBoxes = true;
            this.chkModeLivraison.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(20, 182);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(498, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Pour la période sélectionnée, afficher un commentaire dans l\'horaire du jour";
            // 
            // chkRendezVous
            // 
            this.chkRendezVous.AutoSize = true;
            this.chkRendezVous.Location = new System.Drawing.Point(790, 209);
            this.chkRendezVous.Name = "chkRendezVous";
            this.chkRendezVous.Size = new System.Drawing.Size(98, 19);
            this.chkRendezVous.TabIndex = 3;
            this.chkRendezVous.TabStop = false;
            this.chkRendezVous.Text = "Rendez-vous";
            this.chkRendezVous.UseVisualStyleBackColor = true;
            // 
            // chkCueillette
            // 
            this.chkCueillette.AutoSize = true;
            this.chkCueillette.Location = new System.Drawing.Point(707, 209);
            this.chkCueillette.Name = "chkCueillette";
            this.chkCueillette.Size = new System.Drawing.Size(77, 19);
            this.chkCueillette.TabIndex = 2;
            this.chkCueillette.TabStop = false;
            this.chkCueillette.Text = "Cueillette";
            this.chkCueillette.UseVisualStyleBackColor = true;
            // 
            // chkLivraison
            // 
            this.chkLivraison.AutoSize = true;
            this.chkLivraison.Location = new System.Drawing.Point(626, 209);
            this.chkLivraison.Name = "chkLivraison";
            this.chkLivraison.Size = new System.Drawing.Size(75, 19);
            this.chkLivraison.TabIndex = 1;
            this.chkLivraison.TabStop = false;
            this.chkLivraison.Text = "Livraison";
            this.chkLivraison.UseVisualStyleBackColor = true;
            // 
            // chkInstallation
            // 
            this.chkInstallation.AutoSize = true;
            this.chkInstallation.Location = new System.Drawing.Point(535, 209);
            this.chkInstallation.Name = "chkInstallation";
            this.chkInstallation.Size = new System.Drawing.Size(85, 19);
            this.chkInstallation.TabIndex = 0;
            this.chkInstallation.TabStop = false;
            this.chkInstallation.Text = "Installation";
            this.chkInstallation.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(937, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 15);
            this.label2.TabIndex = 15;
            this.label2.Text = "Mode de livraison";
            this.label2.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(9, 86);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 20);
            this.label6.TabIndex = 73;
            this.label6.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkRed;
            this.label3.Location = new System.Drawing.Point(222, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 20);
            this.label3.TabIndex = 74;
            this.label3.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(20, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(477, 15);
            this.label4.TabIndex = 75;
            this.label4.Text = "Pour la période sélectionnée, suspendre un ou plusieurs types à l\'horaire";
            // 
            // chkSuspendreInstallation
            // 
            this.chkSuspendreInstallation.AutoSize = true;
            this.chkSuspendreInstallation.Location = new System.Drawing.Point(535, 132);
            this.chkSuspendreInstallation.Name = "chkSuspendreInstallation";
            this.chkSuspendreInstallation.Size = new System.Drawing.Size(85, 19);
            this.chkSuspendreInstallation.TabIndex = 76;
            this.chkSuspendreInstallation.TabStop = false;
            this.chkSuspendreInstallation.Text = "Installation";
            this.chkSuspendreInstallation.UseVisualStyleBackColor = true;
            // 
            // chkSuspendreLivraison
            // 
            this.chkSuspendreLivraison.AutoSize = true;
            this.chkSuspendreLivraison.Location = new System.Drawing.Point(626, 132);
            this.chkSuspendreLivraison.Name = "chkSuspendreLivraison";
            this.chkSuspendreLivraison.Size = new System.Drawing.Size(75, 19);
            this.chkSuspendreLivraison.TabIndex = 77;
            this.chkSuspendreLivraison.TabStop = false;
            this.chkSuspendreLivraison.Text = "Livraison";
            this.chkSuspendreLivraison.UseVisualStyleBackColor = true;
            // 
            // chkSuspendreCueillette
            // 
            this.chkSuspendreCueillette.AutoSize = true;
            this.chkSuspendreCueillette.Location = new System.Drawing.Point(707, 132);
            this.chkSuspendreCueillette.Name = "chkSuspendreCueillette";
            this.chkSuspendreCueillette.Size = new System.Drawing.Size(77, 19);
            this.chkSuspendreCueillette.TabIndex = 78;
            this.chkSuspendreCueillette.TabStop = false;
            this.chkSuspendreCueillette.Text = "Cueillette";
            this.chkSuspendreCueillette.UseVisualStyleBackColor = true;
            // 
            // chkSuspendreRendezVous
            // 
            this.chkSuspendreRendezVous.AutoSize = true;
            this.chkSuspendreRendezVous.Location = new System.Drawing.Point(790, 132);
            this.chkSuspendreRendezVous.Name = "chkSuspendreRendezVous";
            this.chkSuspendreRendezVous.Size = new System.Drawing.Size(98, 19);
            this.chkSuspendreRendezVous.TabIndex = 79;
            this.chkSuspendreRendezVous.TabStop = false;
            this.chkSuspendreRendezVous.Text = "Rendez-vous";
            this.chkSuspendreRendezVous.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(23, 165);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(1050, 2);
            this.label5.TabIndex = 80;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(50, 210);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(467, 15);
            this.label7.TabIndex = 81;
            this.label7.Text = "Pour lesquelles des types à l\'horaire désirez-vous faire apparaître votre commenta" +
    "ire";
            // 
            // label8
            // 
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Location = new System.Drawing.Point(22, 315);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(1050, 2);
            this.label8.TabIndex = 82;
            // 
            // lblSuspendreCocherTout
            // 
            this.lblSuspendreCocherTout.AutoSize = true;
            this.lblSuspendreCocherTout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSuspendreCocherTout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuspendreCocherTout.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSuspendreCocherTout.Location = new System.Drawing.Point(1003, 133);
            this.lblSuspendreCocherTout.Name = "lblSuspendreCocherTout";
            this.lblSuspendreCocherTout.Size = new System.Drawing.Size(69, 15);
            this.lblSuspendreCocherTout.TabIndex = 83;
            this.lblSuspendreCocherTout.Text = "Cocher tout";
            this.lblSuspendreCocherTout.Click += new System.EventHandler(this.lblSuspendreCocherTout_Click);
            // 
            // lblCommentaireCocherTout
            // 
            this.lblCommentaireCocherTout.AutoSize = true;
            this.lblCommentaireCocherTout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCommentaireCocherTout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommentaireCocherTout.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCommentaireCocherTout.Location = new System.Drawing.Point(1003, 210);
            this.lblCommentaireCocherTout.Name = "lblCommentaireCocherTout";
            this.lblCommentaireCocherTout.Size = new System.Drawing.Size(69, 15);
            this.lblCommentaireCocherTout.TabIndex = 84;
            this.lblCommentaireCocherTout.Text = "Cocher tout";
            this.lblCommentaireCocherTout.Click += new System.EventHandler(this.lblCommentaireCocherTout_Click);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(260, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(102, 30);
            this.qToolBar2.TabIndex = 85;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // lblModification
            // 
            this.lblModification.AutoSize = true;
            this.lblModification.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModification.ForeColor = System.Drawing.Color.DarkRed;
            this.lblModification.Location = new System.Drawing.Point(863, 31);
            this.lblModification.Name = "lblModification";
            this.lblModification.Size = new System.Drawing.Size(210, 24);
            this.lblModification.TabIndex = 86;
            this.lblModification.Text = "Modification en cours";
            this.lblModification.Visible = false;
            // 
            // dgvAgenda
            // 
            this.dgvAgenda.AllowUserToAddRows = false;
            this.dgvAgenda.AllowUserToDeleteRows = false;
            this.dgvAgenda.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvAgenda.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAgenda.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAgenda.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAgenda.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAgenda.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAgenda.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAgenda.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAgenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAgenda.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDu,
            this.ColAu,
            this.ColModeLiv,
            this.ColCommentaire,
            this.ColOnglet,
            this.ColInstallation,
            this.ColLivraison,
            this.ColCueillette,
            this.ColRendezVous,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAgenda.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAgenda.EnableHeadersVisualStyles = false;
            this.dgvAgenda.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAgenda.Location = new System.Drawing.Point(23, 332);
            this.dgvAgenda.MultiSelect = false;
            this.dgvAgenda.Name = "dgvAgenda";
            this.dgvAgenda.ReadOnly = true;
            this.dgvAgenda.RowHeadersVisible = false;
            this.dgvAgenda.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAgenda.Size = new System.Drawing.Size(1050, 250);
            this.dgvAgenda.TabIndex = 11;
            this.dgvAgenda.TabStop = false;
            this.dgvAgenda.VirtualMode = true;
            this.dgvAgenda.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAgenda_CellClick);
            this.dgvAgenda.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAgenda_CellDoubleClick);
            this.dgvAgenda.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvAgenda_CellValueNeeded);
            // 
            // ColDu
            // 
            this.ColDu.HeaderText = "Du";
            this.ColDu.Name = "ColDu";
            this.ColDu.ReadOnly = true;
            this.ColDu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColAu
            // 
            this.ColAu.HeaderText = "Au";
            this.ColAu.Name = "ColAu";
            this.ColAu.ReadOnly = true;
            this.ColAu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColModeLiv
            // 
            this.ColModeLiv.HeaderText = "Mode de livraison";
            this.ColModeLiv.Name = "ColModeLiv";
            this.ColModeLiv.ReadOnly = true;
            this.ColModeLiv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColModeLiv.Visible = false;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            this.ColCommentaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColOnglet
            // 
            this.ColOnglet.HeaderText = "Onglet";
            this.ColOnglet.Name = "ColOnglet";
            this.ColOnglet.ReadOnly = true;
            this.ColOnglet.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColOnglet.Visible = false;
            // 
            // ColInstallation
            // 
            this.ColInstallation.HeaderText = "Installation";
            this.ColInstallation.Name = "ColInstallation";
            this.ColInstallation.ReadOnly = true;
            // 
            // ColLivraison
            // 
            this.ColLivraison.HeaderText = "Livraison";
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            // 
            // ColCueillette
            // 
            this.ColCueillette.HeaderText = "Cueillette";
            this.ColCueillette.Name = "ColCueillette";
            this.ColCueillette.ReadOnly = true;
            // 
            // ColRendezVous
            // 
            this.ColRendezVous.HeaderText = "Rendez-vous";
            this.ColRendezVous.Name = "ColRendezVous";
            this.ColRendezVous.ReadOnly = true;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // frmGestionAgenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.lblModification);
            this.Controls.Add(this.lblCommentaireCocherTout);
            this.Controls.Add(this.lblSuspendreCocherTout);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.chkRendezVous);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkCueillette);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chkLivraison);
            this.Controls.Add(this.chkSuspendreRendezVous);
            this.Controls.Add(this.chkInstallation);
            this.Controls.Add(this.chkSuspendreCueillette);
            this.Controls.Add(this.chkSuspendreLivraison);
            this.Controls.Add(this.chkSuspendreInstallation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCommentaire);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpAu);
            this.Controls.Add(this.lblAu);
            this.Controls.Add(this.chkModeLivraison);
            this.Controls.Add(this.dtpDu);
            this.Controls.Add(this.dgvAgenda);
            this.Controls.Add(this.lblDu);
            this.Controls.Add(this.qrRabais);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.qtbRabQuitter);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGestionAgenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestion de l\'agenda";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGestionAgenda_FormClosing);
            this.Shown += new System.EventHandler(this.frmGestionAgenda_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgenda)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrRabais;
        private Qios.DevSuite.Components.QToolBar qtbRabQuitter;
        private Qios.DevSuite.Components.QToolItem qRabQuitter;
        private System.Windows.Forms.Label lblDu;
        private ControlesRensatix.ChoixDate dtpAu;
        private System.Windows.Forms.Label lblAu;
        private ControlesRensatix.ChoixDate dtpDu;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvAgenda;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label lblCommentaire;
        private System.Windows.Forms.CheckedListBox chkModeLivraison;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkRendezVous;
        private System.Windows.Forms.CheckBox chkCueillette;
        private System.Windows.Forms.CheckBox chkLivraison;
        private System.Windows.Forms.CheckBox chkInstallation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkSuspendreInstallation;
        private System.Windows.Forms.CheckBox chkSuspendreLivraison;
        private System.Windows.Forms.CheckBox chkSuspendreCueillette;
        private System.Windows.Forms.CheckBox chkSuspendreRendezVous;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblSuspendreCocherTout;
        private System.Windows.Forms.Label lblCommentaireCocherTout;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private System.Windows.Forms.Label lblModification;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeLiv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOnglet;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInstallation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCueillette;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRendezVous;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
