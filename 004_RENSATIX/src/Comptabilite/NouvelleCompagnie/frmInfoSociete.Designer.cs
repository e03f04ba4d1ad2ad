namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmInfoSociete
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfoSociete));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDeviseCompagnie = new ControlesRensatix.DelayTextBox();
            this.btnRechercherDeviseCompagnie = new System.Windows.Forms.Button();
            this.lblDescriptionDeviseCompagnie = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.txtNomAbrege = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSiteWebCompagnie = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCourrielCompagnie = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbLangueCompagnie = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCodePostalCompagnie = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbProvinceCompagnie = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbPaysCompagnie = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtVilleCompagnie = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAdresseCompagnie = new System.Windows.Forms.RichTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtNomCompagnie = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.dgvTelephonesCompagnies = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColTypePhone = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColNumeroPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPostePhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerPhone = new System.Windows.Forms.DataGridViewImageColumn();
            this.label19 = new System.Windows.Forms.Label();
            this.lblFactureRensatixSociete = new System.Windows.Forms.Label();
            this.nupSocieteFacture = new System.Windows.Forms.NumericUpDown();
            this.nupTransaction = new System.Windows.Forms.NumericUpDown();
            this.lblReferenceSociete = new System.Windows.Forms.Label();
            this.nupSocieteBonDeRequisition = new System.Windows.Forms.NumericUpDown();
            this.lblBonDeRequisitionSociete = new System.Windows.Forms.Label();
            this.nupSocieteStock = new System.Windows.Forms.NumericUpDown();
            this.lblStockSociete = new System.Windows.Forms.Label();
            this.nupSocieteBonDeCommande = new System.Windows.Forms.NumericUpDown();
            this.nupSocieteAppelDeService = new System.Windows.Forms.NumericUpDown();
            this.lblBonDeCommandeSociete = new System.Windows.Forms.Label();
            this.lblAppelServiceSociete = new System.Windows.Forms.Label();
            this.customSolvaria = new RENSATIX.Flickering.CustomPanel();
            this.btnRepertoireSolvaRia = new System.Windows.Forms.Button();
            this.lblRepertoireSolvaRia = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTelephonesCompagnies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteFacture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupTransaction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteBonDeRequisition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteBonDeCommande)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteAppelDeService)).BeginInit();
            this.customSolvaria.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Info de la société";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Devise de la compagnie";
            // 
            // txtDeviseCompagnie
            // 
            this.txtDeviseCompagnie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDeviseCompagnie.Location = new System.Drawing.Point(191, 62);
            this.txtDeviseCompagnie.Name = "txtDeviseCompagnie";
            this.txtDeviseCompagnie.Size = new System.Drawing.Size(100, 21);
            this.txtDeviseCompagnie.TabIndex = 3;
            this.txtDeviseCompagnie.TextChanged += new System.EventHandler(this.txtDeviseCompagnie_TextChanged);
            this.txtDeviseCompagnie.Validating += new System.ComponentModel.CancelEventHandler(this.txtDeviseCompagnie_Validating);
            // 
            // btnRechercherDeviseCompagnie
            // 
            this.btnRechercherDeviseCompagnie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherDeviseCompagnie.FlatAppearance.BorderSize = 0;
            this.btnRechercherDeviseCompagnie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherDeviseCompagnie.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherDeviseCompagnie.Location = new System.Drawing.Point(297, 61);
            this.btnRechercherDeviseCompagnie.Name = "btnRechercherDeviseCompagnie";
            this.btnRechercherDeviseCompagnie.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherDeviseCompagnie.TabIndex = 4;
            this.btnRechercherDeviseCompagnie.TabStop = false;
            this.btnRechercherDeviseCompagnie.UseVisualStyleBackColor = true;
            this.btnRechercherDeviseCompagnie.Click += new System.EventHandler(this.btnRechercherDeviseCompagnie_Click);
            // 
            // lblDescriptionDeviseCompagnie
            // 
            this.lblDescriptionDeviseCompagnie.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblDescriptionDeviseCompagnie.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionDeviseCompagnie.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionDeviseCompagnie.Location = new System.Drawing.Point(326, 62);
            this.lblDescriptionDeviseCompagnie.Name = "lblDescriptionDeviseCompagnie";
            this.lblDescriptionDeviseCompagnie.Size = new System.Drawing.Size(200, 22);
            this.lblDescriptionDeviseCompagnie.TabIndex = 5;
            this.lblDescriptionDeviseCompagnie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label90
            // 
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label90.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label90.Location = new System.Drawing.Point(27, 149);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(20, 17);
            this.label90.TabIndex = 307;
            this.label90.Text = "*";
            // 
            // txtNomAbrege
            // 
            this.txtNomAbrege.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomAbrege.Location = new System.Drawing.Point(191, 145);
            this.txtNomAbrege.MaxLength = 15;
            this.txtNomAbrege.Name = "txtNomAbrege";
            this.txtNomAbrege.Size = new System.Drawing.Size(335, 21);
            this.txtNomAbrege.TabIndex = 280;
            this.txtNomAbrege.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNomAbrege_KeyPress);
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(46, 148);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(76, 15);
            this.label94.TabIndex = 306;
            this.label94.Text = "Nom abrégé";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label12.Location = new System.Drawing.Point(334, 302);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 17);
            this.label12.TabIndex = 305;
            this.label12.Text = "*";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label10.Location = new System.Drawing.Point(27, 273);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 17);
            this.label10.TabIndex = 304;
            this.label10.Text = "*";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label9.Location = new System.Drawing.Point(27, 244);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 17);
            this.label9.TabIndex = 303;
            this.label9.Text = "*";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label3.Location = new System.Drawing.Point(27, 217);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 17);
            this.label3.TabIndex = 302;
            this.label3.Text = "*";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label4.Location = new System.Drawing.Point(27, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 17);
            this.label4.TabIndex = 301;
            this.label4.Text = "*";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label23.Location = new System.Drawing.Point(27, 122);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(20, 17);
            this.label23.TabIndex = 300;
            this.label23.Text = "*";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(46, 400);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 15);
            this.label15.TabIndex = 299;
            this.label15.Text = "Téléphones";
            // 
            // txtSiteWebCompagnie
            // 
            this.txtSiteWebCompagnie.Location = new System.Drawing.Point(191, 354);
            this.txtSiteWebCompagnie.MaxLength = 245;
            this.txtSiteWebCompagnie.Name = "txtSiteWebCompagnie";
            this.txtSiteWebCompagnie.Size = new System.Drawing.Size(335, 21);
            this.txtSiteWebCompagnie.TabIndex = 288;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(46, 357);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 15);
            this.label14.TabIndex = 298;
            this.label14.Text = "Site web";
            // 
            // txtCourrielCompagnie
            // 
            this.txtCourrielCompagnie.Location = new System.Drawing.Point(191, 327);
            this.txtCourrielCompagnie.MaxLength = 245;
            this.txtCourrielCompagnie.Name = "txtCourrielCompagnie";
            this.txtCourrielCompagnie.Size = new System.Drawing.Size(335, 21);
            this.txtCourrielCompagnie.TabIndex = 287;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(46, 330);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 15);
            this.label13.TabIndex = 297;
            this.label13.Text = "Courriel";
            // 
            // cmbLangueCompagnie
            // 
            this.cmbLangueCompagnie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLangueCompagnie.FormattingEnabled = true;
            this.cmbLangueCompagnie.Location = new System.Drawing.Point(409, 298);
            this.cmbLangueCompagnie.Name = "cmbLangueCompagnie";
            this.cmbLangueCompagnie.Size = new System.Drawing.Size(117, 23);
            this.cmbLangueCompagnie.TabIndex = 286;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(350, 301);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 15);
            this.label11.TabIndex = 296;
            this.label11.Text = "Langue";
            // 
            // txtCodePostalCompagnie
            // 
            this.txtCodePostalCompagnie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodePostalCompagnie.Location = new System.Drawing.Point(191, 298);
            this.txtCodePostalCompagnie.MaxLength = 45;
            this.txtCodePostalCompagnie.Name = "txtCodePostalCompagnie";
            this.txtCodePostalCompagnie.Size = new System.Drawing.Size(100, 21);
            this.txtCodePostalCompagnie.TabIndex = 285;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(46, 301);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 15);
            this.label8.TabIndex = 295;
            this.label8.Text = "Code postal";
            // 
            // cmbProvinceCompagnie
            // 
            this.cmbProvinceCompagnie.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvinceCompagnie.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvinceCompagnie.FormattingEnabled = true;
            this.cmbProvinceCompagnie.Location = new System.Drawing.Point(191, 269);
            this.cmbProvinceCompagnie.Name = "cmbProvinceCompagnie";
            this.cmbProvinceCompagnie.Size = new System.Drawing.Size(335, 23);
            this.cmbProvinceCompagnie.TabIndex = 284;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(46, 272);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 15);
            this.label7.TabIndex = 294;
            this.label7.Text = "Province / État";
            // 
            // cmbPaysCompagnie
            // 
            this.cmbPaysCompagnie.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPaysCompagnie.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPaysCompagnie.FormattingEnabled = true;
            this.cmbPaysCompagnie.Location = new System.Drawing.Point(191, 240);
            this.cmbPaysCompagnie.Name = "cmbPaysCompagnie";
            this.cmbPaysCompagnie.Size = new System.Drawing.Size(335, 23);
            this.cmbPaysCompagnie.TabIndex = 283;
            this.cmbPaysCompagnie.SelectedIndexChanged += new System.EventHandler(this.cmbPaysCompagnie_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(46, 243);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 15);
            this.label6.TabIndex = 293;
            this.label6.Text = "Pays";
            // 
            // txtVilleCompagnie
            // 
            this.txtVilleCompagnie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVilleCompagnie.Location = new System.Drawing.Point(191, 213);
            this.txtVilleCompagnie.MaxLength = 245;
            this.txtVilleCompagnie.Name = "txtVilleCompagnie";
            this.txtVilleCompagnie.Size = new System.Drawing.Size(335, 21);
            this.txtVilleCompagnie.TabIndex = 282;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(46, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 15);
            this.label5.TabIndex = 292;
            this.label5.Text = "Ville";
            // 
            // txtAdresseCompagnie
            // 
            this.txtAdresseCompagnie.Location = new System.Drawing.Point(191, 172);
            this.txtAdresseCompagnie.MaxLength = 500;
            this.txtAdresseCompagnie.Name = "txtAdresseCompagnie";
            this.txtAdresseCompagnie.Size = new System.Drawing.Size(335, 35);
            this.txtAdresseCompagnie.TabIndex = 281;
            this.txtAdresseCompagnie.Text = "";
            this.txtAdresseCompagnie.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdresseCompagnie_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(46, 175);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 15);
            this.label16.TabIndex = 291;
            this.label16.Text = "Adresse";
            // 
            // txtNomCompagnie
            // 
            this.txtNomCompagnie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomCompagnie.Location = new System.Drawing.Point(191, 118);
            this.txtNomCompagnie.MaxLength = 500;
            this.txtNomCompagnie.Name = "txtNomCompagnie";
            this.txtNomCompagnie.Size = new System.Drawing.Size(335, 21);
            this.txtNomCompagnie.TabIndex = 279;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(46, 121);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(34, 15);
            this.label17.TabIndex = 290;
            this.label17.Text = "Nom";
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label18.Location = new System.Drawing.Point(27, 64);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(20, 17);
            this.label18.TabIndex = 308;
            this.label18.Text = "*";
            // 
            // dgvTelephonesCompagnies
            // 
            this.dgvTelephonesCompagnies.AllowUserToDeleteRows = false;
            this.dgvTelephonesCompagnies.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTelephonesCompagnies.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTelephonesCompagnies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvTelephonesCompagnies.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTelephonesCompagnies.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTelephonesCompagnies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTelephonesCompagnies.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTelephonesCompagnies.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTelephonesCompagnies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTelephonesCompagnies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTypePhone,
            this.ColNumeroPhone,
            this.ColPostePhone,
            this.ColSupprimerPhone});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTelephonesCompagnies.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTelephonesCompagnies.EnableHeadersVisualStyles = false;
            this.dgvTelephonesCompagnies.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTelephonesCompagnies.Location = new System.Drawing.Point(191, 400);
            this.dgvTelephonesCompagnies.MultiSelect = false;
            this.dgvTelephonesCompagnies.Name = "dgvTelephonesCompagnies";
            this.dgvTelephonesCompagnies.RowHeadersVisible = false;
            this.dgvTelephonesCompagnies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTelephonesCompagnies.Size = new System.Drawing.Size(335, 100);
            this.dgvTelephonesCompagnies.TabIndex = 289;
            this.dgvTelephonesCompagnies.TabStop = false;
            this.dgvTelephonesCompagnies.VirtualMode = true;
            this.dgvTelephonesCompagnies.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTelephonesCompagnies_CellClick);
            this.dgvTelephonesCompagnies.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTelephonesCompagnies_CellValueNeeded);
            this.dgvTelephonesCompagnies.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTelephonesCompagnies_CellValuePushed);
            this.dgvTelephonesCompagnies.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvTelephonesCompagnies_UserAddedRow);
            // 
            // ColTypePhone
            // 
            this.ColTypePhone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypePhone.HeaderText = "Type";
            this.ColTypePhone.Name = "ColTypePhone";
            this.ColTypePhone.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColNumeroPhone
            // 
            this.ColNumeroPhone.HeaderText = "Numéro";
            this.ColNumeroPhone.Name = "ColNumeroPhone";
            this.ColNumeroPhone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNumeroPhone.Width = 110;
            // 
            // ColPostePhone
            // 
            this.ColPostePhone.HeaderText = "Poste";
            this.ColPostePhone.Name = "ColPostePhone";
            this.ColPostePhone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPostePhone.Width = 60;
            // 
            // ColSupprimerPhone
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.ColSupprimerPhone.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColSupprimerPhone.HeaderText = "";
            this.ColSupprimerPhone.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerPhone.Name = "ColSupprimerPhone";
            this.ColSupprimerPhone.ReadOnly = true;
            this.ColSupprimerPhone.Width = 30;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(556, 118);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(90, 20);
            this.label19.TabIndex = 309;
            this.label19.Text = "Séquence";
            // 
            // lblFactureRensatixSociete
            // 
            this.lblFactureRensatixSociete.AutoSize = true;
            this.lblFactureRensatixSociete.Location = new System.Drawing.Point(572, 174);
            this.lblFactureRensatixSociete.Name = "lblFactureRensatixSociete";
            this.lblFactureRensatixSociete.Size = new System.Drawing.Size(48, 15);
            this.lblFactureRensatixSociete.TabIndex = 321;
            this.lblFactureRensatixSociete.Text = "Facture";
            // 
            // nupSocieteFacture
            // 
            this.nupSocieteFacture.Location = new System.Drawing.Point(705, 172);
            this.nupSocieteFacture.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nupSocieteFacture.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupSocieteFacture.Name = "nupSocieteFacture";
            this.nupSocieteFacture.Size = new System.Drawing.Size(82, 21);
            this.nupSocieteFacture.TabIndex = 312;
            this.nupSocieteFacture.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // nupTransaction
            // 
            this.nupTransaction.Location = new System.Drawing.Point(705, 145);
            this.nupTransaction.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nupTransaction.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupTransaction.Name = "nupTransaction";
            this.nupTransaction.Size = new System.Drawing.Size(82, 21);
            this.nupTransaction.TabIndex = 311;
            this.nupTransaction.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblReferenceSociete
            // 
            this.lblReferenceSociete.AutoSize = true;
            this.lblReferenceSociete.Location = new System.Drawing.Point(572, 148);
            this.lblReferenceSociete.Name = "lblReferenceSociete";
            this.lblReferenceSociete.Size = new System.Drawing.Size(64, 15);
            this.lblReferenceSociete.TabIndex = 320;
            this.lblReferenceSociete.Text = "Référence";
            // 
            // nupSocieteBonDeRequisition
            // 
            this.nupSocieteBonDeRequisition.Location = new System.Drawing.Point(705, 253);
            this.nupSocieteBonDeRequisition.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nupSocieteBonDeRequisition.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupSocieteBonDeRequisition.Name = "nupSocieteBonDeRequisition";
            this.nupSocieteBonDeRequisition.Size = new System.Drawing.Size(82, 21);
            this.nupSocieteBonDeRequisition.TabIndex = 316;
            this.nupSocieteBonDeRequisition.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblBonDeRequisitionSociete
            // 
            this.lblBonDeRequisitionSociete.AutoSize = true;
            this.lblBonDeRequisitionSociete.Location = new System.Drawing.Point(572, 255);
            this.lblBonDeRequisitionSociete.Name = "lblBonDeRequisitionSociete";
            this.lblBonDeRequisitionSociete.Size = new System.Drawing.Size(106, 15);
            this.lblBonDeRequisitionSociete.TabIndex = 319;
            this.lblBonDeRequisitionSociete.Text = "Bon de réquisition";
            // 
            // nupSocieteStock
            // 
            this.nupSocieteStock.Location = new System.Drawing.Point(705, 280);
            this.nupSocieteStock.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nupSocieteStock.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupSocieteStock.Name = "nupSocieteStock";
            this.nupSocieteStock.Size = new System.Drawing.Size(82, 21);
            this.nupSocieteStock.TabIndex = 317;
            this.nupSocieteStock.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblStockSociete
            // 
            this.lblStockSociete.AutoSize = true;
            this.lblStockSociete.Location = new System.Drawing.Point(572, 282);
            this.lblStockSociete.Name = "lblStockSociete";
            this.lblStockSociete.Size = new System.Drawing.Size(37, 15);
            this.lblStockSociete.TabIndex = 318;
            this.lblStockSociete.Text = "Stock";
            // 
            // nupSocieteBonDeCommande
            // 
            this.nupSocieteBonDeCommande.Location = new System.Drawing.Point(705, 226);
            this.nupSocieteBonDeCommande.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nupSocieteBonDeCommande.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupSocieteBonDeCommande.Name = "nupSocieteBonDeCommande";
            this.nupSocieteBonDeCommande.Size = new System.Drawing.Size(82, 21);
            this.nupSocieteBonDeCommande.TabIndex = 315;
            this.nupSocieteBonDeCommande.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // nupSocieteAppelDeService
            // 
            this.nupSocieteAppelDeService.Location = new System.Drawing.Point(705, 199);
            this.nupSocieteAppelDeService.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nupSocieteAppelDeService.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupSocieteAppelDeService.Name = "nupSocieteAppelDeService";
            this.nupSocieteAppelDeService.Size = new System.Drawing.Size(82, 21);
            this.nupSocieteAppelDeService.TabIndex = 314;
            this.nupSocieteAppelDeService.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblBonDeCommandeSociete
            // 
            this.lblBonDeCommandeSociete.AutoSize = true;
            this.lblBonDeCommandeSociete.Location = new System.Drawing.Point(572, 228);
            this.lblBonDeCommandeSociete.Name = "lblBonDeCommandeSociete";
            this.lblBonDeCommandeSociete.Size = new System.Drawing.Size(112, 15);
            this.lblBonDeCommandeSociete.TabIndex = 313;
            this.lblBonDeCommandeSociete.Text = "Bon de commande";
            // 
            // lblAppelServiceSociete
            // 
            this.lblAppelServiceSociete.AutoSize = true;
            this.lblAppelServiceSociete.Location = new System.Drawing.Point(572, 201);
            this.lblAppelServiceSociete.Name = "lblAppelServiceSociete";
            this.lblAppelServiceSociete.Size = new System.Drawing.Size(96, 15);
            this.lblAppelServiceSociete.TabIndex = 310;
            this.lblAppelServiceSociete.Text = "Appel de service";
            // 
            // customSolvaria
            // 
            this.customSolvaria.Controls.Add(this.btnRepertoireSolvaRia);
            this.customSolvaria.Controls.Add(this.lblRepertoireSolvaRia);
            this.customSolvaria.Controls.Add(this.label86);
            this.customSolvaria.Controls.Add(this.label20);
            this.customSolvaria.Location = new System.Drawing.Point(532, 315);
            this.customSolvaria.Name = "customSolvaria";
            this.customSolvaria.Size = new System.Drawing.Size(389, 100);
            this.customSolvaria.TabIndex = 322;
            this.customSolvaria.Visible = false;
            // 
            // btnRepertoireSolvaRia
            // 
            this.btnRepertoireSolvaRia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRepertoireSolvaRia.FlatAppearance.BorderSize = 0;
            this.btnRepertoireSolvaRia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRepertoireSolvaRia.Image = ((System.Drawing.Image)(resources.GetObject("btnRepertoireSolvaRia.Image")));
            this.btnRepertoireSolvaRia.Location = new System.Drawing.Point(296, 38);
            this.btnRepertoireSolvaRia.Name = "btnRepertoireSolvaRia";
            this.btnRepertoireSolvaRia.Size = new System.Drawing.Size(23, 23);
            this.btnRepertoireSolvaRia.TabIndex = 313;
            this.btnRepertoireSolvaRia.UseVisualStyleBackColor = true;
            this.btnRepertoireSolvaRia.Click += new System.EventHandler(this.btnRepertoireSolvaRia_Click);
            // 
            // lblRepertoireSolvaRia
            // 
            this.lblRepertoireSolvaRia.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblRepertoireSolvaRia.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRepertoireSolvaRia.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblRepertoireSolvaRia.Location = new System.Drawing.Point(43, 61);
            this.lblRepertoireSolvaRia.Name = "lblRepertoireSolvaRia";
            this.lblRepertoireSolvaRia.Size = new System.Drawing.Size(343, 19);
            this.lblRepertoireSolvaRia.TabIndex = 312;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(40, 42);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(248, 15);
            this.label86.TabIndex = 311;
            this.label86.Text = "Répertoire des fichiers Solvaria téléchargés";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(24, 12);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(79, 20);
            this.label20.TabIndex = 310;
            this.label20.Text = "Solvaria";
            // 
            // frmInfoSociete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ControlBox = false;
            this.Controls.Add(this.customSolvaria);
            this.Controls.Add(this.lblFactureRensatixSociete);
            this.Controls.Add(this.nupSocieteFacture);
            this.Controls.Add(this.nupTransaction);
            this.Controls.Add(this.lblReferenceSociete);
            this.Controls.Add(this.nupSocieteBonDeRequisition);
            this.Controls.Add(this.lblBonDeRequisitionSociete);
            this.Controls.Add(this.nupSocieteStock);
            this.Controls.Add(this.lblStockSociete);
            this.Controls.Add(this.nupSocieteBonDeCommande);
            this.Controls.Add(this.nupSocieteAppelDeService);
            this.Controls.Add(this.lblBonDeCommandeSociete);
            this.Controls.Add(this.lblAppelServiceSociete);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label90);
            this.Controls.Add(this.txtNomAbrege);
            this.Controls.Add(this.label94);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.dgvTelephonesCompagnies);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtSiteWebCompagnie);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtCourrielCompagnie);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmbLangueCompagnie);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtCodePostalCompagnie);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbProvinceCompagnie);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbPaysCompagnie);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtVilleCompagnie);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAdresseCompagnie);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtNomCompagnie);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.lblDescriptionDeviseCompagnie);
            this.Controls.Add(this.btnRechercherDeviseCompagnie);
            this.Controls.Add(this.txtDeviseCompagnie);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmInfoSociete";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Devise";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTelephonesCompagnies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteFacture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupTransaction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteBonDeRequisition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteBonDeCommande)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupSocieteAppelDeService)).EndInit();
            this.customSolvaria.ResumeLayout(false);
            this.customSolvaria.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ControlesRensatix.DelayTextBox txtDeviseCompagnie;
        private System.Windows.Forms.Button btnRechercherDeviseCompagnie;
        private System.Windows.Forms.Label lblDescriptionDeviseCompagnie;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TextBox txtNomAbrege;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label23;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTelephonesCompagnies;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColTypePhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPostePhone;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerPhone;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSiteWebCompagnie;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCourrielCompagnie;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbLangueCompagnie;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtCodePostalCompagnie;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbProvinceCompagnie;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbPaysCompagnie;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtVilleCompagnie;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox txtAdresseCompagnie;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtNomCompagnie;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblFactureRensatixSociete;
        private System.Windows.Forms.NumericUpDown nupSocieteFacture;
        private System.Windows.Forms.NumericUpDown nupTransaction;
        private System.Windows.Forms.Label lblReferenceSociete;
        private System.Windows.Forms.NumericUpDown nupSocieteBonDeRequisition;
        private System.Windows.Forms.Label lblBonDeRequisitionSociete;
        private System.Windows.Forms.NumericUpDown nupSocieteStock;
        private System.Windows.Forms.Label lblStockSociete;
        private System.Windows.Forms.NumericUpDown nupSocieteBonDeCommande;
        private System.Windows.Forms.NumericUpDown nupSocieteAppelDeService;
        private System.Windows.Forms.Label lblBonDeCommandeSociete;
        private System.Windows.Forms.Label lblAppelServiceSociete;
        private RENSATIX.Flickering.CustomPanel customSolvaria;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnRepertoireSolvaRia;
        private System.Windows.Forms.Label lblRepertoireSolvaRia;
        private System.Windows.Forms.Label label86;
    }
}
