namespace RENSATIX
{
    partial class frmImpressionHoraire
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpressionHoraire));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dtpDu = new ControlesRensatix.ChoixDate();
            this.cmbImprimantes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numCopies = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpAu = new ControlesRensatix.ChoixDate();
            this.label4 = new System.Windows.Forms.Label();
            this.chkInstallation = new System.Windows.Forms.CheckBox();
            this.chkLivraison = new System.Windows.Forms.CheckBox();
            this.chkRendezVous = new System.Windows.Forms.CheckBox();
            this.chkCueillette = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFS = new System.Windows.Forms.TextBox();
            this.btnRechercherFS = new System.Windows.Forms.Button();
            this.lblFS = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdnEcran = new System.Windows.Forms.RadioButton();
            this.rdnImprimante = new System.Windows.Forms.RadioButton();
            this.lblClient = new System.Windows.Forms.Label();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.btnRechercherVendeur = new System.Windows.Forms.Button();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnRetirerFs = new System.Windows.Forms.Button();
            this.btnRetirerClient = new System.Windows.Forms.Button();
            this.btnRetirerVendeur = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdnTrierVendeur = new System.Windows.Forms.RadioButton();
            this.RdnTrierClient = new System.Windows.Forms.RadioButton();
            this.rdnTrierFs = new System.Windows.Forms.RadioButton();
            this.rdnTrierReference = new System.Windows.Forms.RadioButton();
            this.rdnTrierDate = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCopies)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(452, 28);
            this.qRibbonCaption1.TabIndex = 101;
            this.qRibbonCaption1.Text = "Imprimer l\'horaire";
            // 
            // qToolBar1
            // 
            // 
            // 
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(162, 30);
            this.qToolBar1.TabIndex = 102;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmImprimer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 15);
            this.label1.TabIndex = 103;
            this.label1.Text = "Du";
            // 
            // dtpDu
            // 
            this.dtpDu.CalendrierOuvert = false;
            this.dtpDu.Date = new System.DateTime(2016, 5, 25, 0, 0, 0, 0);
            this.dtpDu.DateSaisie = null;
            this.dtpDu.DateTexte = null;
            this.dtpDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDu.FormatAfficheDate = null;
            this.dtpDu.Location = new System.Drawing.Point(56, 76);
            this.dtpDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDu.Name = "dtpDu";
            this.dtpDu.Size = new System.Drawing.Size(161, 23);
            this.dtpDu.TabIndex = 2;
            // 
            // cmbImprimantes
            // 
            this.cmbImprimantes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImprimantes.FormattingEnabled = true;
            this.cmbImprimantes.Location = new System.Drawing.Point(528, 148);
            this.cmbImprimantes.Name = "cmbImprimantes";
            this.cmbImprimantes.Size = new System.Drawing.Size(423, 23);
            this.cmbImprimantes.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(525, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 15);
            this.label2.TabIndex = 106;
            this.label2.Text = "Imprimantes";
            // 
            // numCopies
            // 
            this.numCopies.Location = new System.Drawing.Point(576, 180);
            this.numCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCopies.Name = "numCopies";
            this.numCopies.Size = new System.Drawing.Size(40, 21);
            this.numCopies.TabIndex = 1;
            this.numCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(525, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 15);
            this.label3.TabIndex = 108;
            this.label3.Text = "Copies";
            // 
            // dtpAu
            // 
            this.dtpAu.CalendrierOuvert = false;
            this.dtpAu.Date = new System.DateTime(2016, 5, 25, 0, 0, 0, 0);
            this.dtpAu.DateSaisie = null;
            this.dtpAu.DateTexte = null;
            this.dtpAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpAu.FormatAfficheDate = null;
            this.dtpAu.Location = new System.Drawing.Point(56, 105);
            this.dtpAu.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpAu.Name = "dtpAu";
            this.dtpAu.Size = new System.Drawing.Size(161, 27);
            this.dtpAu.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 15);
            this.label4.TabIndex = 110;
            this.label4.Text = "Au";
            // 
            // chkInstallation
            // 
            this.chkInstallation.AutoSize = true;
            this.chkInstallation.Location = new System.Drawing.Point(242, 79);
            this.chkInstallation.Name = "chkInstallation";
            this.chkInstallation.Size = new System.Drawing.Size(85, 19);
            this.chkInstallation.TabIndex = 111;
            this.chkInstallation.TabStop = false;
            this.chkInstallation.Text = "Installation";
            this.chkInstallation.UseVisualStyleBackColor = true;
            // 
            // chkLivraison
            // 
            this.chkLivraison.AutoSize = true;
            this.chkLivraison.Location = new System.Drawing.Point(242, 104);
            this.chkLivraison.Name = "chkLivraison";
            this.chkLivraison.Size = new System.Drawing.Size(75, 19);
            this.chkLivraison.TabIndex = 112;
            this.chkLivraison.TabStop = false;
            this.chkLivraison.Text = "Livraison";
            this.chkLivraison.UseVisualStyleBackColor = true;
            // 
            // chkRendezVous
            // 
            this.chkRendezVous.AutoSize = true;
            this.chkRendezVous.Location = new System.Drawing.Point(337, 104);
            this.chkRendezVous.Name = "chkRendezVous";
            this.chkRendezVous.Size = new System.Drawing.Size(98, 19);
            this.chkRendezVous.TabIndex = 114;
            this.chkRendezVous.TabStop = false;
            this.chkRendezVous.Text = "Rendez-vous";
            this.chkRendezVous.UseVisualStyleBackColor = true;
            // 
            // chkCueillette
            // 
            this.chkCueillette.AutoSize = true;
            this.chkCueillette.Location = new System.Drawing.Point(337, 79);
            this.chkCueillette.Name = "chkCueillette";
            this.chkCueillette.Size = new System.Drawing.Size(77, 19);
            this.chkCueillette.TabIndex = 113;
            this.chkCueillette.TabStop = false;
            this.chkCueillette.Text = "Cueillette";
            this.chkCueillette.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(168, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 15);
            this.label5.TabIndex = 115;
            this.label5.Text = "Fourn. de service";
            // 
            // txtFS
            // 
            this.txtFS.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFS.Location = new System.Drawing.Point(274, 177);
            this.txtFS.Name = "txtFS";
            this.txtFS.Size = new System.Drawing.Size(106, 21);
            this.txtFS.TabIndex = 4;
            this.txtFS.TextChanged += new System.EventHandler(this.txtFS_TextChanged);
            this.txtFS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFS_KeyDown);
            this.txtFS.Validating += new System.ComponentModel.CancelEventHandler(this.txtFS_Validating);
            // 
            // btnRechercherFS
            // 
            this.btnRechercherFS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFS.FlatAppearance.BorderSize = 0;
            this.btnRechercherFS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFS.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFS.Location = new System.Drawing.Point(386, 176);
            this.btnRechercherFS.Name = "btnRechercherFS";
            this.btnRechercherFS.Size = new System.Drawing.Size(24, 23);
            this.btnRechercherFS.TabIndex = 116;
            this.btnRechercherFS.TabStop = false;
            this.btnRechercherFS.UseVisualStyleBackColor = true;
            this.btnRechercherFS.Click += new System.EventHandler(this.btnRechercherFS_Click);
            // 
            // lblFS
            // 
            this.lblFS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFS.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFS.Location = new System.Drawing.Point(171, 205);
            this.lblFS.Name = "lblFS";
            this.lblFS.Size = new System.Drawing.Size(264, 21);
            this.lblFS.TabIndex = 117;
            this.lblFS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdnEcran);
            this.groupBox1.Controls.Add(this.rdnImprimante);
            this.groupBox1.Location = new System.Drawing.Point(532, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(161, 60);
            this.groupBox1.TabIndex = 118;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sorti";
            // 
            // rdnEcran
            // 
            this.rdnEcran.AutoSize = true;
            this.rdnEcran.Location = new System.Drawing.Point(12, 38);
            this.rdnEcran.Name = "rdnEcran";
            this.rdnEcran.Size = new System.Drawing.Size(57, 19);
            this.rdnEcran.TabIndex = 1;
            this.rdnEcran.Text = "Écran";
            this.rdnEcran.UseVisualStyleBackColor = true;
            this.rdnEcran.CheckedChanged += new System.EventHandler(this.rdnEcran_CheckedChanged);
            // 
            // rdnImprimante
            // 
            this.rdnImprimante.AutoSize = true;
            this.rdnImprimante.Checked = true;
            this.rdnImprimante.Location = new System.Drawing.Point(12, 20);
            this.rdnImprimante.Name = "rdnImprimante";
            this.rdnImprimante.Size = new System.Drawing.Size(88, 19);
            this.rdnImprimante.TabIndex = 0;
            this.rdnImprimante.TabStop = true;
            this.rdnImprimante.Text = "Imprimante";
            this.rdnImprimante.UseVisualStyleBackColor = true;
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(171, 270);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(264, 21);
            this.lblClient.TabIndex = 122;
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(386, 241);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(24, 23);
            this.btnRechercherClient.TabIndex = 121;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(274, 242);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(106, 21);
            this.txtClient.TabIndex = 5;
            this.txtClient.TextChanged += new System.EventHandler(this.txtClient_TextChanged);
            this.txtClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtClient_KeyDown);
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(168, 244);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 15);
            this.label7.TabIndex = 120;
            this.label7.Text = "Client";
            // 
            // lblVendeur
            // 
            this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendeur.Location = new System.Drawing.Point(171, 334);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(264, 21);
            this.lblVendeur.TabIndex = 126;
            this.lblVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.FlatAppearance.BorderSize = 0;
            this.btnRechercherVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherVendeur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherVendeur.Location = new System.Drawing.Point(386, 305);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(24, 23);
            this.btnRechercherVendeur.TabIndex = 125;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.UseVisualStyleBackColor = true;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(274, 306);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(106, 21);
            this.txtVendeur.TabIndex = 6;
            this.txtVendeur.TextChanged += new System.EventHandler(this.txtVendeur_TextChanged);
            this.txtVendeur.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVendeur_KeyDown);
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(168, 308);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 15);
            this.label9.TabIndex = 124;
            this.label9.Text = "Vendeur";
            // 
            // btnRetirerFs
            // 
            this.btnRetirerFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetirerFs.FlatAppearance.BorderSize = 0;
            this.btnRetirerFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetirerFs.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnRetirerFs.Location = new System.Drawing.Point(411, 176);
            this.btnRetirerFs.Name = "btnRetirerFs";
            this.btnRetirerFs.Size = new System.Drawing.Size(24, 23);
            this.btnRetirerFs.TabIndex = 127;
            this.btnRetirerFs.TabStop = false;
            this.btnRetirerFs.UseVisualStyleBackColor = true;
            this.btnRetirerFs.Click += new System.EventHandler(this.btnRetirerFs_Click);
            // 
            // btnRetirerClient
            // 
            this.btnRetirerClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetirerClient.FlatAppearance.BorderSize = 0;
            this.btnRetirerClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetirerClient.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnRetirerClient.Location = new System.Drawing.Point(411, 241);
            this.btnRetirerClient.Name = "btnRetirerClient";
            this.btnRetirerClient.Size = new System.Drawing.Size(24, 23);
            this.btnRetirerClient.TabIndex = 128;
            this.btnRetirerClient.TabStop = false;
            this.btnRetirerClient.UseVisualStyleBackColor = true;
            this.btnRetirerClient.Click += new System.EventHandler(this.btnRetirerClient_Click);
            // 
            // btnRetirerVendeur
            // 
            this.btnRetirerVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetirerVendeur.FlatAppearance.BorderSize = 0;
            this.btnRetirerVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetirerVendeur.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnRetirerVendeur.Location = new System.Drawing.Point(411, 305);
            this.btnRetirerVendeur.Name = "btnRetirerVendeur";
            this.btnRetirerVendeur.Size = new System.Drawing.Size(24, 23);
            this.btnRetirerVendeur.TabIndex = 129;
            this.btnRetirerVendeur.TabStop = false;
            this.btnRetirerVendeur.UseVisualStyleBackColor = true;
            this.btnRetirerVendeur.Click += new System.EventHandler(this.btnRetirerVendeur_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdnTrierVendeur);
            this.groupBox2.Controls.Add(this.RdnTrierClient);
            this.groupBox2.Controls.Add(this.rdnTrierFs);
            this.groupBox2.Controls.Add(this.rdnTrierReference);
            this.groupBox2.Controls.Add(this.rdnTrierDate);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(3, 159);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 198);
            this.groupBox2.TabIndex = 130;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Trier par";
            // 
            // rdnTrierVendeur
            // 
            this.rdnTrierVendeur.AutoSize = true;
            this.rdnTrierVendeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnTrierVendeur.Location = new System.Drawing.Point(16, 115);
            this.rdnTrierVendeur.Name = "rdnTrierVendeur";
            this.rdnTrierVendeur.Size = new System.Drawing.Size(71, 19);
            this.rdnTrierVendeur.TabIndex = 6;
            this.rdnTrierVendeur.Text = "Vendeur";
            this.rdnTrierVendeur.UseVisualStyleBackColor = true;
            // 
            // RdnTrierClient
            // 
            this.RdnTrierClient.AutoSize = true;
            this.RdnTrierClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RdnTrierClient.Location = new System.Drawing.Point(16, 92);
            this.RdnTrierClient.Name = "RdnTrierClient";
            this.RdnTrierClient.Size = new System.Drawing.Size(56, 19);
            this.RdnTrierClient.TabIndex = 5;
            this.RdnTrierClient.Text = "Client";
            this.RdnTrierClient.UseVisualStyleBackColor = true;
            // 
            // rdnTrierFs
            // 
            this.rdnTrierFs.AutoSize = true;
            this.rdnTrierFs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnTrierFs.Location = new System.Drawing.Point(16, 68);
            this.rdnTrierFs.Name = "rdnTrierFs";
            this.rdnTrierFs.Size = new System.Drawing.Size(118, 19);
            this.rdnTrierFs.TabIndex = 4;
            this.rdnTrierFs.Text = "Fourn. de service";
            this.rdnTrierFs.UseVisualStyleBackColor = true;
            // 
            // rdnTrierReference
            // 
            this.rdnTrierReference.AutoSize = true;
            this.rdnTrierReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnTrierReference.Location = new System.Drawing.Point(16, 44);
            this.rdnTrierReference.Name = "rdnTrierReference";
            this.rdnTrierReference.Size = new System.Drawing.Size(82, 19);
            this.rdnTrierReference.TabIndex = 3;
            this.rdnTrierReference.Text = "Référence";
            this.rdnTrierReference.UseVisualStyleBackColor = true;
            // 
            // rdnTrierDate
            // 
            this.rdnTrierDate.AutoSize = true;
            this.rdnTrierDate.Checked = true;
            this.rdnTrierDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnTrierDate.Location = new System.Drawing.Point(16, 20);
            this.rdnTrierDate.Name = "rdnTrierDate";
            this.rdnTrierDate.Size = new System.Drawing.Size(51, 19);
            this.rdnTrierDate.TabIndex = 2;
            this.rdnTrierDate.TabStop = true;
            this.rdnTrierDate.Text = "Date";
            this.rdnTrierDate.UseVisualStyleBackColor = true;
            // 
            // frmImpressionHoraire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 369);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnRetirerVendeur);
            this.Controls.Add(this.btnRetirerClient);
            this.Controls.Add(this.btnRetirerFs);
            this.Controls.Add(this.lblVendeur);
            this.Controls.Add(this.btnRechercherVendeur);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblFS);
            this.Controls.Add(this.btnRechercherFS);
            this.Controls.Add(this.txtFS);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chkRendezVous);
            this.Controls.Add(this.chkCueillette);
            this.Controls.Add(this.chkLivraison);
            this.Controls.Add(this.chkInstallation);
            this.Controls.Add(this.dtpAu);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numCopies);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbImprimantes);
            this.Controls.Add(this.dtpDu);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmImpressionHoraire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Imprimer l\'horaire";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCopies)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label label1;
        private ControlesRensatix.ChoixDate dtpDu;
        private System.Windows.Forms.ComboBox cmbImprimantes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numCopies;
        private System.Windows.Forms.Label label3;
        private ControlesRensatix.ChoixDate dtpAu;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkInstallation;
        private System.Windows.Forms.CheckBox chkLivraison;
        private System.Windows.Forms.CheckBox chkRendezVous;
        private System.Windows.Forms.CheckBox chkCueillette;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFS;
        private System.Windows.Forms.Button btnRechercherFS;
        private System.Windows.Forms.Label lblFS;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdnEcran;
        private System.Windows.Forms.RadioButton rdnImprimante;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblVendeur;
        private System.Windows.Forms.Button btnRechercherVendeur;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnRetirerFs;
        private System.Windows.Forms.Button btnRetirerClient;
        private System.Windows.Forms.Button btnRetirerVendeur;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdnTrierVendeur;
        private System.Windows.Forms.RadioButton RdnTrierClient;
        private System.Windows.Forms.RadioButton rdnTrierFs;
        private System.Windows.Forms.RadioButton rdnTrierReference;
        private System.Windows.Forms.RadioButton rdnTrierDate;
    }
}
