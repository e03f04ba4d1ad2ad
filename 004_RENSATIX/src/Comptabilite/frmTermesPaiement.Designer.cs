namespace RENSATIX.Comptabilite
{
    partial class frmTermesPaiement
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTermesPaiement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmChangerCode = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAbbreviation = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRechercherTaxe = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.rdnSurLivraison = new System.Windows.Forms.RadioButton();
            this.rdnSelonFacture = new System.Windows.Forms.RadioButton();
            this.rdnSelonDateFixe = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPaiementDuSelonFacture = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.grpSelonFacture = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtEscomptePermisSelonFacture = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.txtEscompteSelonFacture = new System.Windows.Forms.TextBox();
            this.rdnFinMois = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.grpSelonDateFixe = new System.Windows.Forms.GroupBox();
            this.txtNbreMoisSuivantEscDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.txtNbreMoisSuivantDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtEscomptePermisDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.txtEscompteDateFixe = new System.Windows.Forms.TextBox();
            this.grpFinDeMois = new System.Windows.Forms.GroupBox();
            this.txtNbreMoisSuivantEscFinMois = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtNbreMoisSuivantFinMois = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtEscomptePermisFinMois = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.txtEscompteFinMois = new System.Windows.Forms.TextBox();
            this.rdnPaiementPeriodique = new System.Windows.Forms.RadioButton();
            this.grpPaiementPeriodique = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtIntervallePaiementPeriodictie = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtNbrePaiementPeriodicite = new System.Windows.Forms.NumericUpDown();
            this.cmbPeriodicite = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.pnlPmtEnRetard = new RENSATIX.Flickering.CustomPanel();
            this.btnHelpVerificationPmtEnRetard = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.txtPmtEnRetard = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.dgvTerme = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaiementDuSelonFacture)).BeginInit();
            this.grpSelonFacture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisSelonFacture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateFixe)).BeginInit();
            this.grpSelonDateFixe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscDateFixe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantDateFixe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisDateFixe)).BeginInit();
            this.grpFinDeMois.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscFinMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantFinMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisFinMois)).BeginInit();
            this.grpPaiementPeriodique.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervallePaiementPeriodictie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbrePaiementPeriodicite)).BeginInit();
            this.pnlPmtEnRetard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPmtEnRetard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerme)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 36;
            this.qRibbonCaption1.Text = "Termes de paiement";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(266, 30);
            this.qToolBar1.TabIndex = 42;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmEnregistrer});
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
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(270, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(238, 30);
            this.qToolBar2.TabIndex = 43;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer,
            this.qitmChangerCode});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // qitmChangerCode
            // 
            this.qitmChangerCode.Enabled = false;
            this.qitmChangerCode.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmChangerCode.Icon")));
            this.qitmChangerCode.Title = "Changer de numéro";
            this.qitmChangerCode.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmChangerCode_MenuItemActivated);
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(514, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(101, 30);
            this.qToolBar3.TabIndex = 44;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.Title = "";
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.Title = "";
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkRed;
            this.label11.Location = new System.Drawing.Point(264, 81);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 20);
            this.label11.TabIndex = 68;
            this.label11.Text = "*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(11, 107);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 20);
            this.label9.TabIndex = 67;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(11, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 20);
            this.label8.TabIndex = 66;
            this.label8.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(277, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 65;
            this.label3.Text = "Abréviation";
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.Location = new System.Drawing.Point(355, 75);
            this.txtAbbreviation.MaxLength = 45;
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Size = new System.Drawing.Size(69, 21);
            this.txtAbbreviation.TabIndex = 1;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(124, 102);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(300, 21);
            this.txtDescription.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 64;
            this.label2.Text = "Description";
            // 
            // btnRechercherTaxe
            // 
            this.btnRechercherTaxe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherTaxe.FlatAppearance.BorderSize = 0;
            this.btnRechercherTaxe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherTaxe.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherTaxe.Location = new System.Drawing.Point(230, 75);
            this.btnRechercherTaxe.Name = "btnRechercherTaxe";
            this.btnRechercherTaxe.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherTaxe.TabIndex = 63;
            this.btnRechercherTaxe.TabStop = false;
            this.btnRechercherTaxe.UseVisualStyleBackColor = true;
            this.btnRechercherTaxe.Click += new System.EventHandler(this.btnRechercherTaxe_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 15);
            this.label1.TabIndex = 61;
            this.label1.Text = "Numéro";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(124, 75);
            this.txtNumero.MaxLength = 45;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // rdnSurLivraison
            // 
            this.rdnSurLivraison.AutoSize = true;
            this.rdnSurLivraison.Checked = true;
            this.rdnSurLivraison.Location = new System.Drawing.Point(514, 76);
            this.rdnSurLivraison.Name = "rdnSurLivraison";
            this.rdnSurLivraison.Size = new System.Drawing.Size(137, 19);
            this.rdnSurLivraison.TabIndex = 69;
            this.rdnSurLivraison.TabStop = true;
            this.rdnSurLivraison.Text = "Payable sur livraison";
            this.rdnSurLivraison.UseVisualStyleBackColor = true;
            // 
            // rdnSelonFacture
            // 
            this.rdnSelonFacture.AutoSize = true;
            this.rdnSelonFacture.Location = new System.Drawing.Point(514, 101);
            this.rdnSelonFacture.Name = "rdnSelonFacture";
            this.rdnSelonFacture.Size = new System.Drawing.Size(212, 19);
            this.rdnSelonFacture.TabIndex = 70;
            this.rdnSelonFacture.Text = "Payable selon la date de la facture";
            this.rdnSelonFacture.UseVisualStyleBackColor = true;
            // 
            // rdnSelonDateFixe
            // 
            this.rdnSelonDateFixe.AutoSize = true;
            this.rdnSelonDateFixe.Location = new System.Drawing.Point(741, 76);
            this.rdnSelonDateFixe.Name = "rdnSelonDateFixe";
            this.rdnSelonDateFixe.Size = new System.Drawing.Size(175, 19);
            this.rdnSelonDateFixe.TabIndex = 71;
            this.rdnSelonDateFixe.Text = "Payable selon une date fixe";
            this.rdnSelonDateFixe.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 15);
            this.label4.TabIndex = 72;
            this.label4.Text = "Paiement dû dans les";
            // 
            // txtPaiementDuSelonFacture
            // 
            this.txtPaiementDuSelonFacture.Location = new System.Drawing.Point(171, 20);
            this.txtPaiementDuSelonFacture.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.txtPaiementDuSelonFacture.Name = "txtPaiementDuSelonFacture";
            this.txtPaiementDuSelonFacture.Size = new System.Drawing.Size(50, 21);
            this.txtPaiementDuSelonFacture.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(227, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(185, 15);
            this.label5.TabIndex = 74;
            this.label5.Text = "jours suivant la date de la facture";
            // 
            // grpSelonFacture
            // 
            this.grpSelonFacture.Controls.Add(this.label14);
            this.grpSelonFacture.Controls.Add(this.label13);
            this.grpSelonFacture.Controls.Add(this.txtEscomptePermisSelonFacture);
            this.grpSelonFacture.Controls.Add(this.label12);
            this.grpSelonFacture.Controls.Add(this.txtEscompteSelonFacture);
            this.grpSelonFacture.Controls.Add(this.txtPaiementDuSelonFacture);
            this.grpSelonFacture.Controls.Add(this.label5);
            this.grpSelonFacture.Controls.Add(this.label4);
            this.grpSelonFacture.Location = new System.Drawing.Point(514, 126);
            this.grpSelonFacture.Name = "grpSelonFacture";
            this.grpSelonFacture.Size = new System.Drawing.Size(568, 115);
            this.grpSelonFacture.TabIndex = 3;
            this.grpSelonFacture.TabStop = false;
            this.grpSelonFacture.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(227, 88);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(185, 15);
            this.label14.TabIndex = 79;
            this.label14.Text = "jours suivant la date de la facture";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(150, 15);
            this.label13.TabIndex = 78;
            this.label13.Text = "Escompte permis pour les";
            // 
            // txtEscomptePermisSelonFacture
            // 
            this.txtEscomptePermisSelonFacture.Location = new System.Drawing.Point(171, 86);
            this.txtEscomptePermisSelonFacture.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.txtEscomptePermisSelonFacture.Name = "txtEscomptePermisSelonFacture";
            this.txtEscomptePermisSelonFacture.Size = new System.Drawing.Size(50, 21);
            this.txtEscomptePermisSelonFacture.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 62);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(84, 15);
            this.label12.TabIndex = 76;
            this.label12.Text = "Escompte (%)";
            // 
            // txtEscompteSelonFacture
            // 
            this.txtEscompteSelonFacture.Location = new System.Drawing.Point(171, 59);
            this.txtEscompteSelonFacture.Name = "txtEscompteSelonFacture";
            this.txtEscompteSelonFacture.Size = new System.Drawing.Size(50, 21);
            this.txtEscompteSelonFacture.TabIndex = 5;
            this.txtEscompteSelonFacture.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rdnFinMois
            // 
            this.rdnFinMois.AutoSize = true;
            this.rdnFinMois.Location = new System.Drawing.Point(741, 101);
            this.rdnFinMois.Name = "rdnFinMois";
            this.rdnFinMois.Size = new System.Drawing.Size(155, 19);
            this.rdnFinMois.TabIndex = 76;
            this.rdnFinMois.Text = "Payable à la fin du mois";
            this.rdnFinMois.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 15);
            this.label7.TabIndex = 77;
            this.label7.Text = "Le ";
            // 
            // txtDateFixe
            // 
            this.txtDateFixe.Location = new System.Drawing.Point(171, 20);
            this.txtDateFixe.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtDateFixe.Name = "txtDateFixe";
            this.txtDateFixe.Size = new System.Drawing.Size(50, 21);
            this.txtDateFixe.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(227, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 15);
            this.label10.TabIndex = 79;
            this.label10.Text = "du";
            // 
            // grpSelonDateFixe
            // 
            this.grpSelonDateFixe.Controls.Add(this.txtNbreMoisSuivantEscDateFixe);
            this.grpSelonDateFixe.Controls.Add(this.label26);
            this.grpSelonDateFixe.Controls.Add(this.txtNbreMoisSuivantDateFixe);
            this.grpSelonDateFixe.Controls.Add(this.label25);
            this.grpSelonDateFixe.Controls.Add(this.label15);
            this.grpSelonDateFixe.Controls.Add(this.label16);
            this.grpSelonDateFixe.Controls.Add(this.txtEscomptePermisDateFixe);
            this.grpSelonDateFixe.Controls.Add(this.label17);
            this.grpSelonDateFixe.Controls.Add(this.txtEscompteDateFixe);
            this.grpSelonDateFixe.Controls.Add(this.label10);
            this.grpSelonDateFixe.Controls.Add(this.txtDateFixe);
            this.grpSelonDateFixe.Controls.Add(this.label7);
            this.grpSelonDateFixe.Location = new System.Drawing.Point(514, 244);
            this.grpSelonDateFixe.Name = "grpSelonDateFixe";
            this.grpSelonDateFixe.Size = new System.Drawing.Size(568, 122);
            this.grpSelonDateFixe.TabIndex = 7;
            this.grpSelonDateFixe.TabStop = false;
            this.grpSelonDateFixe.Visible = false;
            // 
            // txtNbreMoisSuivantEscDateFixe
            // 
            this.txtNbreMoisSuivantEscDateFixe.Location = new System.Drawing.Point(270, 86);
            this.txtNbreMoisSuivantEscDateFixe.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtNbreMoisSuivantEscDateFixe.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNbreMoisSuivantEscDateFixe.Name = "txtNbreMoisSuivantEscDateFixe";
            this.txtNbreMoisSuivantEscDateFixe.Size = new System.Drawing.Size(50, 21);
            this.txtNbreMoisSuivantEscDateFixe.TabIndex = 12;
            this.txtNbreMoisSuivantEscDateFixe.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(326, 88);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(185, 15);
            this.label26.TabIndex = 86;
            this.label26.Text = "mois suivant la date de la facture";
            // 
            // txtNbreMoisSuivantDateFixe
            // 
            this.txtNbreMoisSuivantDateFixe.Location = new System.Drawing.Point(270, 20);
            this.txtNbreMoisSuivantDateFixe.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtNbreMoisSuivantDateFixe.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNbreMoisSuivantDateFixe.Name = "txtNbreMoisSuivantDateFixe";
            this.txtNbreMoisSuivantDateFixe.Size = new System.Drawing.Size(50, 21);
            this.txtNbreMoisSuivantDateFixe.TabIndex = 9;
            this.txtNbreMoisSuivantDateFixe.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(326, 22);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(185, 15);
            this.label25.TabIndex = 85;
            this.label25.Text = "mois suivant la date de la facture";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(227, 88);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(21, 15);
            this.label15.TabIndex = 84;
            this.label15.Text = "du";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 88);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(153, 15);
            this.label16.TabIndex = 83;
            this.label16.Text = "Escompte permis jusqu'au";
            // 
            // txtEscomptePermisDateFixe
            // 
            this.txtEscomptePermisDateFixe.Location = new System.Drawing.Point(171, 86);
            this.txtEscomptePermisDateFixe.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtEscomptePermisDateFixe.Name = "txtEscomptePermisDateFixe";
            this.txtEscomptePermisDateFixe.Size = new System.Drawing.Size(50, 21);
            this.txtEscomptePermisDateFixe.TabIndex = 11;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 62);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(84, 15);
            this.label17.TabIndex = 81;
            this.label17.Text = "Escompte (%)";
            // 
            // txtEscompteDateFixe
            // 
            this.txtEscompteDateFixe.Location = new System.Drawing.Point(171, 59);
            this.txtEscompteDateFixe.Name = "txtEscompteDateFixe";
            this.txtEscompteDateFixe.Size = new System.Drawing.Size(50, 21);
            this.txtEscompteDateFixe.TabIndex = 10;
            this.txtEscompteDateFixe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpFinDeMois
            // 
            this.grpFinDeMois.Controls.Add(this.txtNbreMoisSuivantEscFinMois);
            this.grpFinDeMois.Controls.Add(this.label29);
            this.grpFinDeMois.Controls.Add(this.label28);
            this.grpFinDeMois.Controls.Add(this.txtNbreMoisSuivantFinMois);
            this.grpFinDeMois.Controls.Add(this.label27);
            this.grpFinDeMois.Controls.Add(this.label18);
            this.grpFinDeMois.Controls.Add(this.label19);
            this.grpFinDeMois.Controls.Add(this.txtEscomptePermisFinMois);
            this.grpFinDeMois.Controls.Add(this.label20);
            this.grpFinDeMois.Controls.Add(this.txtEscompteFinMois);
            this.grpFinDeMois.Location = new System.Drawing.Point(514, 357);
            this.grpFinDeMois.Name = "grpFinDeMois";
            this.grpFinDeMois.Size = new System.Drawing.Size(568, 115);
            this.grpFinDeMois.TabIndex = 13;
            this.grpFinDeMois.TabStop = false;
            this.grpFinDeMois.Visible = false;
            // 
            // txtNbreMoisSuivantEscFinMois
            // 
            this.txtNbreMoisSuivantEscFinMois.Location = new System.Drawing.Point(270, 88);
            this.txtNbreMoisSuivantEscFinMois.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtNbreMoisSuivantEscFinMois.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNbreMoisSuivantEscFinMois.Name = "txtNbreMoisSuivantEscFinMois";
            this.txtNbreMoisSuivantEscFinMois.Size = new System.Drawing.Size(50, 21);
            this.txtNbreMoisSuivantEscFinMois.TabIndex = 17;
            this.txtNbreMoisSuivantEscFinMois.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(326, 90);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(185, 15);
            this.label29.TabIndex = 95;
            this.label29.Text = "mois suivant la date de la facture";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(227, 23);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(185, 15);
            this.label28.TabIndex = 94;
            this.label28.Text = "mois suivant la date de la facture";
            // 
            // txtNbreMoisSuivantFinMois
            // 
            this.txtNbreMoisSuivantFinMois.Location = new System.Drawing.Point(171, 21);
            this.txtNbreMoisSuivantFinMois.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtNbreMoisSuivantFinMois.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNbreMoisSuivantFinMois.Name = "txtNbreMoisSuivantFinMois";
            this.txtNbreMoisSuivantFinMois.Size = new System.Drawing.Size(50, 21);
            this.txtNbreMoisSuivantFinMois.TabIndex = 14;
            this.txtNbreMoisSuivantFinMois.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(15, 23);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(107, 15);
            this.label27.TabIndex = 92;
            this.label27.Text = "Payable à la fin du";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(227, 90);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(21, 15);
            this.label18.TabIndex = 91;
            this.label18.Text = "du";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 90);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(153, 15);
            this.label19.TabIndex = 90;
            this.label19.Text = "Escompte permis jusqu'au";
            // 
            // txtEscomptePermisFinMois
            // 
            this.txtEscomptePermisFinMois.Location = new System.Drawing.Point(171, 88);
            this.txtEscomptePermisFinMois.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtEscomptePermisFinMois.Name = "txtEscomptePermisFinMois";
            this.txtEscomptePermisFinMois.Size = new System.Drawing.Size(50, 21);
            this.txtEscomptePermisFinMois.TabIndex = 16;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 64);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(84, 15);
            this.label20.TabIndex = 88;
            this.label20.Text = "Escompte (%)";
            // 
            // txtEscompteFinMois
            // 
            this.txtEscompteFinMois.Location = new System.Drawing.Point(171, 61);
            this.txtEscompteFinMois.Name = "txtEscompteFinMois";
            this.txtEscompteFinMois.Size = new System.Drawing.Size(50, 21);
            this.txtEscompteFinMois.TabIndex = 15;
            this.txtEscompteFinMois.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rdnPaiementPeriodique
            // 
            this.rdnPaiementPeriodique.AutoSize = true;
            this.rdnPaiementPeriodique.Location = new System.Drawing.Point(927, 101);
            this.rdnPaiementPeriodique.Name = "rdnPaiementPeriodique";
            this.rdnPaiementPeriodique.Size = new System.Drawing.Size(140, 19);
            this.rdnPaiementPeriodique.TabIndex = 77;
            this.rdnPaiementPeriodique.Text = "Paiement périodique";
            this.rdnPaiementPeriodique.UseVisualStyleBackColor = true;
            // 
            // grpPaiementPeriodique
            // 
            this.grpPaiementPeriodique.Controls.Add(this.label23);
            this.grpPaiementPeriodique.Controls.Add(this.txtIntervallePaiementPeriodictie);
            this.grpPaiementPeriodique.Controls.Add(this.label22);
            this.grpPaiementPeriodique.Controls.Add(this.label21);
            this.grpPaiementPeriodique.Controls.Add(this.txtNbrePaiementPeriodicite);
            this.grpPaiementPeriodique.Controls.Add(this.cmbPeriodicite);
            this.grpPaiementPeriodique.Controls.Add(this.label6);
            this.grpPaiementPeriodique.Location = new System.Drawing.Point(514, 470);
            this.grpPaiementPeriodique.Name = "grpPaiementPeriodique";
            this.grpPaiementPeriodique.Size = new System.Drawing.Size(568, 121);
            this.grpPaiementPeriodique.TabIndex = 18;
            this.grpPaiementPeriodique.TabStop = false;
            this.grpPaiementPeriodique.Visible = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(217, 92);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(34, 15);
            this.label23.TabIndex = 95;
            this.label23.Text = "jours";
            this.label23.Visible = false;
            // 
            // txtIntervallePaiementPeriodictie
            // 
            this.txtIntervallePaiementPeriodictie.Location = new System.Drawing.Point(161, 90);
            this.txtIntervallePaiementPeriodictie.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.txtIntervallePaiementPeriodictie.Name = "txtIntervallePaiementPeriodictie";
            this.txtIntervallePaiementPeriodictie.Size = new System.Drawing.Size(50, 21);
            this.txtIntervallePaiementPeriodictie.TabIndex = 21;
            this.txtIntervallePaiementPeriodictie.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 92);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(140, 15);
            this.label22.TabIndex = 93;
            this.label22.Text = "Intervalle des paiements";
            this.label22.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 63);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(130, 15);
            this.label21.TabIndex = 92;
            this.label21.Text = "Nombre de paiements";
            // 
            // txtNbrePaiementPeriodicite
            // 
            this.txtNbrePaiementPeriodicite.Location = new System.Drawing.Point(161, 61);
            this.txtNbrePaiementPeriodicite.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtNbrePaiementPeriodicite.Name = "txtNbrePaiementPeriodicite";
            this.txtNbrePaiementPeriodicite.Size = new System.Drawing.Size(50, 21);
            this.txtNbrePaiementPeriodicite.TabIndex = 20;
            // 
            // cmbPeriodicite
            // 
            this.cmbPeriodicite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriodicite.FormattingEnabled = true;
            this.cmbPeriodicite.Location = new System.Drawing.Point(161, 20);
            this.cmbPeriodicite.Name = "cmbPeriodicite";
            this.cmbPeriodicite.Size = new System.Drawing.Size(160, 23);
            this.cmbPeriodicite.TabIndex = 19;
            this.cmbPeriodicite.SelectedIndexChanged += new System.EventHandler(this.cmbPeriodicite_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 15);
            this.label6.TabIndex = 89;
            this.label6.Text = "Périodicité";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(12, 234);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(233, 18);
            this.label24.TabIndex = 83;
            this.label24.Text = "Termes de paiement existants";
            // 
            // pnlPmtEnRetard
            // 
            this.pnlPmtEnRetard.Controls.Add(this.btnHelpVerificationPmtEnRetard);
            this.pnlPmtEnRetard.Controls.Add(this.label31);
            this.pnlPmtEnRetard.Controls.Add(this.txtPmtEnRetard);
            this.pnlPmtEnRetard.Controls.Add(this.label30);
            this.pnlPmtEnRetard.Location = new System.Drawing.Point(15, 131);
            this.pnlPmtEnRetard.Name = "pnlPmtEnRetard";
            this.pnlPmtEnRetard.Size = new System.Drawing.Size(409, 72);
            this.pnlPmtEnRetard.TabIndex = 84;
            this.pnlPmtEnRetard.Visible = false;
            // 
            // btnHelpVerificationPmtEnRetard
            // 
            this.btnHelpVerificationPmtEnRetard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpVerificationPmtEnRetard.FlatAppearance.BorderSize = 0;
            this.btnHelpVerificationPmtEnRetard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpVerificationPmtEnRetard.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnHelpVerificationPmtEnRetard.Location = new System.Drawing.Point(253, 13);
            this.btnHelpVerificationPmtEnRetard.Name = "btnHelpVerificationPmtEnRetard";
            this.btnHelpVerificationPmtEnRetard.Size = new System.Drawing.Size(21, 21);
            this.btnHelpVerificationPmtEnRetard.TabIndex = 83;
            this.btnHelpVerificationPmtEnRetard.TabStop = false;
            this.btnHelpVerificationPmtEnRetard.UseVisualStyleBackColor = true;
            this.btnHelpVerificationPmtEnRetard.Click += new System.EventHandler(this.btnHelpVerificationPmtEnRetard_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(18, 41);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(312, 15);
            this.label31.TabIndex = 81;
            this.label31.Text = "Configurer un délai supplémentaire (en nombre de jour)";
            // 
            // txtPmtEnRetard
            // 
            this.txtPmtEnRetard.Location = new System.Drawing.Point(340, 39);
            this.txtPmtEnRetard.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.txtPmtEnRetard.Name = "txtPmtEnRetard";
            this.txtPmtEnRetard.Size = new System.Drawing.Size(50, 21);
            this.txtPmtEnRetard.TabIndex = 82;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(8, 15);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(239, 15);
            this.label30.TabIndex = 80;
            this.label30.Text = "Vérification des paiements en retard";
            // 
            // dgvTerme
            // 
            this.dgvTerme.AllowUserToAddRows = false;
            this.dgvTerme.AllowUserToDeleteRows = false;
            this.dgvTerme.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTerme.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTerme.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTerme.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTerme.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTerme.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTerme.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTerme.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTerme.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTerme.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColAbreviation,
            this.ColDescription,
            this.ColType});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTerme.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTerme.EnableHeadersVisualStyles = false;
            this.dgvTerme.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTerme.Location = new System.Drawing.Point(15, 252);
            this.dgvTerme.MultiSelect = false;
            this.dgvTerme.Name = "dgvTerme";
            this.dgvTerme.ReadOnly = true;
            this.dgvTerme.RowHeadersVisible = false;
            this.dgvTerme.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTerme.Size = new System.Drawing.Size(1067, 327);
            this.dgvTerme.TabIndex = 0;
            this.dgvTerme.TabStop = false;
            this.dgvTerme.VirtualMode = true;
            this.dgvTerme.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTerme_CellMouseDoubleClick);
            this.dgvTerme.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTerme_CellValueNeeded);
            this.dgvTerme.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTerme_ColumnHeaderMouseClick);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColAbreviation
            // 
            this.ColAbreviation.HeaderText = "Abreviation";
            this.ColAbreviation.Name = "ColAbreviation";
            this.ColAbreviation.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 60F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColType.FillWeight = 40F;
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            // 
            // frmTermesPaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.pnlPmtEnRetard);
            this.Controls.Add(this.grpSelonFacture);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.grpPaiementPeriodique);
            this.Controls.Add(this.rdnPaiementPeriodique);
            this.Controls.Add(this.grpFinDeMois);
            this.Controls.Add(this.grpSelonDateFixe);
            this.Controls.Add(this.rdnFinMois);
            this.Controls.Add(this.rdnSelonDateFixe);
            this.Controls.Add(this.rdnSelonFacture);
            this.Controls.Add(this.rdnSurLivraison);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAbbreviation);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRechercherTaxe);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.dgvTerme);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTermesPaiement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Termes de paiement";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTermesPaiement_FormClosing);
            this.Shown += new System.EventHandler(this.frmTermesPaiement_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaiementDuSelonFacture)).EndInit();
            this.grpSelonFacture.ResumeLayout(false);
            this.grpSelonFacture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisSelonFacture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateFixe)).EndInit();
            this.grpSelonDateFixe.ResumeLayout(false);
            this.grpSelonDateFixe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscDateFixe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantDateFixe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisDateFixe)).EndInit();
            this.grpFinDeMois.ResumeLayout(false);
            this.grpFinDeMois.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscFinMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantFinMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisFinMois)).EndInit();
            this.grpPaiementPeriodique.ResumeLayout(false);
            this.grpPaiementPeriodique.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervallePaiementPeriodictie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbrePaiementPeriodicite)).EndInit();
            this.pnlPmtEnRetard.ResumeLayout(false);
            this.pnlPmtEnRetard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPmtEnRetard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerme)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private Qios.DevSuite.Components.QToolItem qitmChangerCode;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAbbreviation;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRechercherTaxe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.RadioButton rdnSurLivraison;
        private System.Windows.Forms.RadioButton rdnSelonFacture;
        private System.Windows.Forms.RadioButton rdnSelonDateFixe;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown txtPaiementDuSelonFacture;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox grpSelonFacture;
        private System.Windows.Forms.RadioButton rdnFinMois;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown txtEscomptePermisSelonFacture;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEscompteSelonFacture;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown txtDateFixe;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox grpSelonDateFixe;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown txtEscomptePermisDateFixe;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtEscompteDateFixe;
        private System.Windows.Forms.GroupBox grpFinDeMois;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown txtEscomptePermisFinMois;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtEscompteFinMois;
        private System.Windows.Forms.RadioButton rdnPaiementPeriodique;
        private System.Windows.Forms.GroupBox grpPaiementPeriodique;
        private System.Windows.Forms.ComboBox cmbPeriodicite;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown txtIntervallePaiementPeriodictie;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown txtNbrePaiementPeriodicite;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTerme;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantEscDateFixe;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantDateFixe;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantEscFinMois;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantFinMois;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown txtPmtEnRetard;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btnHelpVerificationPmtEnRetard;
        private RENSATIX.Flickering.CustomPanel pnlPmtEnRetard;
    }
}
