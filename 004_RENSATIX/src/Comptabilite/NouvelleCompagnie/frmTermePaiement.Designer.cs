namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmTermePaiement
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTermePaiement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAbbreviation = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.rdnPaiementPeriodique = new System.Windows.Forms.RadioButton();
            this.rdnFinMois = new System.Windows.Forms.RadioButton();
            this.rdnSelonDateFixe = new System.Windows.Forms.RadioButton();
            this.rdnSelonFacture = new System.Windows.Forms.RadioButton();
            this.rdnSurLivraison = new System.Windows.Forms.RadioButton();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmReinitialiser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTerme = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModifier = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.grpPaiementPeriodique = new RENSATIX.Flickering.CustomPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.txtIntervallePaiementPeriodictie = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtNbrePaiementPeriodicite = new System.Windows.Forms.NumericUpDown();
            this.cmbPeriodicite = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.grpFinDeMois = new RENSATIX.Flickering.CustomPanel();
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
            this.grpSelonDateFixe = new RENSATIX.Flickering.CustomPanel();
            this.txtNbreMoisSuivantEscDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.txtNbreMoisSuivantDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtEscomptePermisDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.txtEscompteDateFixe = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDateFixe = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.grpSelonFacture = new RENSATIX.Flickering.CustomPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtEscomptePermisSelonFacture = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.txtEscompteSelonFacture = new System.Windows.Forms.TextBox();
            this.txtPaiementDuSelonFacture = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerme)).BeginInit();
            this.grpPaiementPeriodique.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervallePaiementPeriodictie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbrePaiementPeriodicite)).BeginInit();
            this.grpFinDeMois.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscFinMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantFinMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisFinMois)).BeginInit();
            this.grpSelonDateFixe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscDateFixe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantDateFixe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisDateFixe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateFixe)).BeginInit();
            this.grpSelonFacture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisSelonFacture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaiementDuSelonFacture)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Termes de paiement";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkRed;
            this.label11.Location = new System.Drawing.Point(238, 66);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 20);
            this.label11.TabIndex = 78;
            this.label11.Text = "*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(26, 92);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 20);
            this.label9.TabIndex = 77;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(26, 66);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 20);
            this.label8.TabIndex = 76;
            this.label8.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(251, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 75;
            this.label3.Text = "Abréviation";
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.Location = new System.Drawing.Point(329, 60);
            this.txtAbbreviation.MaxLength = 45;
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Size = new System.Drawing.Size(92, 21);
            this.txtAbbreviation.TabIndex = 70;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(121, 87);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(300, 21);
            this.txtDescription.TabIndex = 71;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 74;
            this.label2.Text = "Description";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(46, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 15);
            this.label4.TabIndex = 72;
            this.label4.Text = "Numéro";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(121, 60);
            this.txtNumero.MaxLength = 45;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 69;
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // rdnPaiementPeriodique
            // 
            this.rdnPaiementPeriodique.AutoSize = true;
            this.rdnPaiementPeriodique.Location = new System.Drawing.Point(49, 174);
            this.rdnPaiementPeriodique.Name = "rdnPaiementPeriodique";
            this.rdnPaiementPeriodique.Size = new System.Drawing.Size(140, 19);
            this.rdnPaiementPeriodique.TabIndex = 83;
            this.rdnPaiementPeriodique.Text = "Paiement périodique";
            this.rdnPaiementPeriodique.UseVisualStyleBackColor = true;
            // 
            // rdnFinMois
            // 
            this.rdnFinMois.AutoSize = true;
            this.rdnFinMois.Location = new System.Drawing.Point(276, 149);
            this.rdnFinMois.Name = "rdnFinMois";
            this.rdnFinMois.Size = new System.Drawing.Size(155, 19);
            this.rdnFinMois.TabIndex = 82;
            this.rdnFinMois.Text = "Payable à la fin du mois";
            this.rdnFinMois.UseVisualStyleBackColor = true;
            // 
            // rdnSelonDateFixe
            // 
            this.rdnSelonDateFixe.AutoSize = true;
            this.rdnSelonDateFixe.Location = new System.Drawing.Point(276, 124);
            this.rdnSelonDateFixe.Name = "rdnSelonDateFixe";
            this.rdnSelonDateFixe.Size = new System.Drawing.Size(175, 19);
            this.rdnSelonDateFixe.TabIndex = 81;
            this.rdnSelonDateFixe.Text = "Payable selon une date fixe";
            this.rdnSelonDateFixe.UseVisualStyleBackColor = true;
            // 
            // rdnSelonFacture
            // 
            this.rdnSelonFacture.AutoSize = true;
            this.rdnSelonFacture.Location = new System.Drawing.Point(49, 149);
            this.rdnSelonFacture.Name = "rdnSelonFacture";
            this.rdnSelonFacture.Size = new System.Drawing.Size(212, 19);
            this.rdnSelonFacture.TabIndex = 80;
            this.rdnSelonFacture.Text = "Payable selon la date de la facture";
            this.rdnSelonFacture.UseVisualStyleBackColor = true;
            // 
            // rdnSurLivraison
            // 
            this.rdnSurLivraison.AutoSize = true;
            this.rdnSurLivraison.Checked = true;
            this.rdnSurLivraison.Location = new System.Drawing.Point(49, 124);
            this.rdnSurLivraison.Name = "rdnSurLivraison";
            this.rdnSurLivraison.Size = new System.Drawing.Size(137, 19);
            this.rdnSurLivraison.TabIndex = 79;
            this.rdnSurLivraison.TabStop = true;
            this.rdnSurLivraison.Text = "Payable sur livraison";
            this.rdnSurLivraison.UseVisualStyleBackColor = true;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(229, 12);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(192, 30);
            this.qToolBar2.TabIndex = 303;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmReinitialiser,
            this.qitmEnregistrer});
            // 
            // qitmReinitialiser
            // 
            this.qitmReinitialiser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmReinitialiser.Icon")));
            this.qitmReinitialiser.Title = "Réinitialiser";
            this.qitmReinitialiser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmReinitialiser_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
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
            this.ColModifier,
            this.ColNumero,
            this.ColAbreviation,
            this.ColDescription,
            this.ColType,
            this.ColSupprimer});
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
            this.dgvTerme.Location = new System.Drawing.Point(566, 60);
            this.dgvTerme.MultiSelect = false;
            this.dgvTerme.Name = "dgvTerme";
            this.dgvTerme.ReadOnly = true;
            this.dgvTerme.RowHeadersVisible = false;
            this.dgvTerme.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTerme.Size = new System.Drawing.Size(516, 614);
            this.dgvTerme.TabIndex = 304;
            this.dgvTerme.TabStop = false;
            this.dgvTerme.VirtualMode = true;
            this.dgvTerme.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTerme_CellClick);
            this.dgvTerme.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTerme_CellValueNeeded);
            // 
            // ColModifier
            // 
            this.ColModifier.HeaderText = "";
            this.ColModifier.Image = global::RENSATIX.Properties.Resources.pencil;
            this.ColModifier.Name = "ColModifier";
            this.ColModifier.ReadOnly = true;
            this.ColModifier.Width = 30;
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColAbreviation
            // 
            this.ColAbreviation.HeaderText = "Abréviation";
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
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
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
            this.grpPaiementPeriodique.Location = new System.Drawing.Point(49, 553);
            this.grpPaiementPeriodique.Name = "grpPaiementPeriodique";
            this.grpPaiementPeriodique.Size = new System.Drawing.Size(511, 121);
            this.grpPaiementPeriodique.TabIndex = 87;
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
            this.grpFinDeMois.Location = new System.Drawing.Point(49, 440);
            this.grpFinDeMois.Name = "grpFinDeMois";
            this.grpFinDeMois.Size = new System.Drawing.Size(511, 115);
            this.grpFinDeMois.TabIndex = 86;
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
            this.label19.Text = "Escompte permis jusqu\'au";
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
            this.grpSelonDateFixe.Location = new System.Drawing.Point(49, 327);
            this.grpSelonDateFixe.Name = "grpSelonDateFixe";
            this.grpSelonDateFixe.Size = new System.Drawing.Size(511, 122);
            this.grpSelonDateFixe.TabIndex = 85;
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
            this.label16.Text = "Escompte permis jusqu\'au";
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
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(227, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 15);
            this.label10.TabIndex = 79;
            this.label10.Text = "du";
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
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 15);
            this.label7.TabIndex = 77;
            this.label7.Text = "Le ";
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
            this.grpSelonFacture.Controls.Add(this.label24);
            this.grpSelonFacture.Location = new System.Drawing.Point(49, 209);
            this.grpSelonFacture.Name = "grpSelonFacture";
            this.grpSelonFacture.Size = new System.Drawing.Size(511, 120);
            this.grpSelonFacture.TabIndex = 84;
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
            300,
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
            // txtPaiementDuSelonFacture
            // 
            this.txtPaiementDuSelonFacture.Location = new System.Drawing.Point(171, 20);
            this.txtPaiementDuSelonFacture.Maximum = new decimal(new int[] {
            300,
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
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(15, 22);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(126, 15);
            this.label24.TabIndex = 72;
            this.label24.Text = "Paiement dû dans les";
            // 
            // frmTermePaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 686);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.Controls.Add(this.dgvTerme);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.grpPaiementPeriodique);
            this.Controls.Add(this.grpFinDeMois);
            this.Controls.Add(this.grpSelonDateFixe);
            this.Controls.Add(this.grpSelonFacture);
            this.Controls.Add(this.rdnPaiementPeriodique);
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
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmTermePaiement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Termes de paiement";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerme)).EndInit();
            this.grpPaiementPeriodique.ResumeLayout(false);
            this.grpPaiementPeriodique.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervallePaiementPeriodictie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbrePaiementPeriodicite)).EndInit();
            this.grpFinDeMois.ResumeLayout(false);
            this.grpFinDeMois.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscFinMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantFinMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisFinMois)).EndInit();
            this.grpSelonDateFixe.ResumeLayout(false);
            this.grpSelonDateFixe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantEscDateFixe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNbreMoisSuivantDateFixe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisDateFixe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateFixe)).EndInit();
            this.grpSelonFacture.ResumeLayout(false);
            this.grpSelonFacture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEscomptePermisSelonFacture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaiementDuSelonFacture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAbbreviation;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.RadioButton rdnPaiementPeriodique;
        private System.Windows.Forms.RadioButton rdnFinMois;
        private System.Windows.Forms.RadioButton rdnSelonDateFixe;
        private System.Windows.Forms.RadioButton rdnSelonFacture;
        private System.Windows.Forms.RadioButton rdnSurLivraison;
        private RENSATIX.Flickering.CustomPanel grpPaiementPeriodique;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown txtIntervallePaiementPeriodictie;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown txtNbrePaiementPeriodicite;
        private System.Windows.Forms.ComboBox cmbPeriodicite;
        private System.Windows.Forms.Label label6;
        private RENSATIX.Flickering.CustomPanel grpFinDeMois;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantEscFinMois;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantFinMois;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown txtEscomptePermisFinMois;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtEscompteFinMois;
        private RENSATIX.Flickering.CustomPanel grpSelonDateFixe;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantEscDateFixe;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown txtNbreMoisSuivantDateFixe;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown txtEscomptePermisDateFixe;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtEscompteDateFixe;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown txtDateFixe;
        private System.Windows.Forms.Label label7;
        private RENSATIX.Flickering.CustomPanel grpSelonFacture;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown txtEscomptePermisSelonFacture;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEscompteSelonFacture;
        private System.Windows.Forms.NumericUpDown txtPaiementDuSelonFacture;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label24;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmReinitialiser;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTerme;
        private System.Windows.Forms.DataGridViewImageColumn ColModifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
