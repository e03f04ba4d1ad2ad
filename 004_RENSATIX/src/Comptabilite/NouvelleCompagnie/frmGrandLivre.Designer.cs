namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmGrandLivre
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGrandLivre));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbCategorie = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkCompteBancaire = new System.Windows.Forms.CheckBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmImporterModele = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmReinitialiser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.dgvComptes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModifier = new System.Windows.Forms.DataGridViewImageColumn();
            this.colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlCompteBancaire = new RENSATIX.Flickering.CustomPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtNumFichierDDFourn = new System.Windows.Forms.NumericUpDown();
            this.txtUsernameDD = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtUrlDD = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNoCompteDD = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtNoSuccursaleDD = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.chkDefautDepotDirect = new System.Windows.Forms.CheckBox();
            this.txtNoOrganismeEmetteur = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbCentreTraitementDD = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbInstitutionDD = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNoCheque = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComptes)).BeginInit();
            this.pnlCompteBancaire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumFichierDDFourn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCheque)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Grand livre";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DarkRed;
            this.label7.Location = new System.Drawing.Point(35, 94);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 20);
            this.label7.TabIndex = 65;
            this.label7.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(35, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 20);
            this.label5.TabIndex = 64;
            this.label5.Text = "*";
            // 
            // cmbCategorie
            // 
            this.cmbCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorie.FormattingEnabled = true;
            this.cmbCategorie.Location = new System.Drawing.Point(121, 116);
            this.cmbCategorie.Name = "cmbCategorie";
            this.cmbCategorie.Size = new System.Drawing.Size(127, 23);
            this.cmbCategorie.TabIndex = 59;
            this.cmbCategorie.SelectedIndexChanged += new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(46, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 15);
            this.label3.TabIndex = 63;
            this.label3.Text = "Catégorie";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(121, 89);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(300, 21);
            this.txtDescription.TabIndex = 58;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 61;
            this.label2.Text = "Description";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(121, 62);
            this.txtNumero.MaxLength = 45;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(127, 21);
            this.txtNumero.TabIndex = 57;
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(46, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 15);
            this.label4.TabIndex = 60;
            this.label4.Text = "Numéro";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(35, 121);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 20);
            this.label8.TabIndex = 66;
            this.label8.Text = "*";
            // 
            // chkCompteBancaire
            // 
            this.chkCompteBancaire.AutoSize = true;
            this.chkCompteBancaire.Location = new System.Drawing.Point(266, 119);
            this.chkCompteBancaire.Name = "chkCompteBancaire";
            this.chkCompteBancaire.Size = new System.Drawing.Size(155, 19);
            this.chkCompteBancaire.TabIndex = 67;
            this.chkCompteBancaire.TabStop = false;
            this.chkCompteBancaire.Text = "Est un compte bancaire";
            this.chkCompteBancaire.UseVisualStyleBackColor = true;
            this.chkCompteBancaire.Visible = false;
            this.chkCompteBancaire.CheckedChanged += new System.EventHandler(this.chkCompteBancaire_CheckedChanged);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(443, 12);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(176, 30);
            this.qToolBar1.TabIndex = 70;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImporterModele});
            // 
            // qitmImporterModele
            // 
            this.qitmImporterModele.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporterModele.Icon")));
            this.qitmImporterModele.Title = "Importer modèle de base";
            this.qitmImporterModele.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterModele_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(217, 12);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(204, 30);
            this.qToolBar2.TabIndex = 71;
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
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Location = new System.Drawing.Point(430, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(2, 494);
            this.label9.TabIndex = 72;
            this.label9.Visible = false;
            // 
            // dgvComptes
            // 
            this.dgvComptes.AllowUserToAddRows = false;
            this.dgvComptes.AllowUserToDeleteRows = false;
            this.dgvComptes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvComptes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvComptes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvComptes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvComptes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvComptes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvComptes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComptes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvComptes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvComptes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModifier,
            this.colNumero,
            this.ColDescription,
            this.ColCategorie,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComptes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvComptes.EnableHeadersVisualStyles = false;
            this.dgvComptes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvComptes.Location = new System.Drawing.Point(443, 62);
            this.dgvComptes.MultiSelect = false;
            this.dgvComptes.Name = "dgvComptes";
            this.dgvComptes.ReadOnly = true;
            this.dgvComptes.RowHeadersVisible = false;
            this.dgvComptes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvComptes.Size = new System.Drawing.Size(478, 440);
            this.dgvComptes.TabIndex = 69;
            this.dgvComptes.TabStop = false;
            this.dgvComptes.VirtualMode = true;
            this.dgvComptes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvComptes_CellClick);
            this.dgvComptes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvComptes_CellValueNeeded);
            this.dgvComptes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvComptes_ColumnHeaderMouseClick);
            // 
            // ColModifier
            // 
            this.ColModifier.HeaderText = "";
            this.ColModifier.Image = global::RENSATIX.Properties.Resources.pencil;
            this.ColModifier.Name = "ColModifier";
            this.ColModifier.ReadOnly = true;
            this.ColModifier.Width = 30;
            // 
            // colNumero
            // 
            this.colNumero.HeaderText = "Numéro";
            this.colNumero.Name = "colNumero";
            this.colNumero.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 60F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColCategorie
            // 
            this.ColCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCategorie.FillWeight = 40F;
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // pnlCompteBancaire
            // 
            this.pnlCompteBancaire.Controls.Add(this.label6);
            this.pnlCompteBancaire.Controls.Add(this.label21);
            this.pnlCompteBancaire.Controls.Add(this.txtNumFichierDDFourn);
            this.pnlCompteBancaire.Controls.Add(this.txtUsernameDD);
            this.pnlCompteBancaire.Controls.Add(this.label20);
            this.pnlCompteBancaire.Controls.Add(this.txtUrlDD);
            this.pnlCompteBancaire.Controls.Add(this.label19);
            this.pnlCompteBancaire.Controls.Add(this.txtNoCompteDD);
            this.pnlCompteBancaire.Controls.Add(this.label18);
            this.pnlCompteBancaire.Controls.Add(this.txtNoSuccursaleDD);
            this.pnlCompteBancaire.Controls.Add(this.label17);
            this.pnlCompteBancaire.Controls.Add(this.chkDefautDepotDirect);
            this.pnlCompteBancaire.Controls.Add(this.txtNoOrganismeEmetteur);
            this.pnlCompteBancaire.Controls.Add(this.label16);
            this.pnlCompteBancaire.Controls.Add(this.cmbCentreTraitementDD);
            this.pnlCompteBancaire.Controls.Add(this.label15);
            this.pnlCompteBancaire.Controls.Add(this.cmbInstitutionDD);
            this.pnlCompteBancaire.Controls.Add(this.label14);
            this.pnlCompteBancaire.Controls.Add(this.txtNoCheque);
            this.pnlCompteBancaire.Controls.Add(this.label10);
            this.pnlCompteBancaire.Controls.Add(this.label12);
            this.pnlCompteBancaire.Controls.Add(this.label22);
            this.pnlCompteBancaire.Location = new System.Drawing.Point(26, 160);
            this.pnlCompteBancaire.Name = "pnlCompteBancaire";
            this.pnlCompteBancaire.Size = new System.Drawing.Size(395, 343);
            this.pnlCompteBancaire.TabIndex = 68;
            this.pnlCompteBancaire.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(19, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(171, 15);
            this.label6.TabIndex = 92;
            this.label6.Text = "Dépôt direct (fournisseur)";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(20, 307);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(165, 35);
            this.label21.TabIndex = 90;
            this.label21.Text = "Numéro de fichier (dépôt direct - fournisseur)";
            // 
            // txtNumFichierDDFourn
            // 
            this.txtNumFichierDDFourn.Location = new System.Drawing.Point(301, 307);
            this.txtNumFichierDDFourn.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNumFichierDDFourn.Name = "txtNumFichierDDFourn";
            this.txtNumFichierDDFourn.Size = new System.Drawing.Size(94, 21);
            this.txtNumFichierDDFourn.TabIndex = 89;
            this.txtNumFichierDDFourn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUsernameDD
            // 
            this.txtUsernameDD.Location = new System.Drawing.Point(191, 280);
            this.txtUsernameDD.Name = "txtUsernameDD";
            this.txtUsernameDD.Size = new System.Drawing.Size(204, 21);
            this.txtUsernameDD.TabIndex = 88;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(20, 283);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 15);
            this.label20.TabIndex = 87;
            this.label20.Text = "Nom d'utilisateur";
            // 
            // txtUrlDD
            // 
            this.txtUrlDD.Location = new System.Drawing.Point(191, 253);
            this.txtUrlDD.Name = "txtUrlDD";
            this.txtUrlDD.Size = new System.Drawing.Size(204, 21);
            this.txtUrlDD.TabIndex = 86;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(20, 256);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(145, 15);
            this.label19.TabIndex = 85;
            this.label19.Text = "Url du traitement en ligne";
            // 
            // txtNoCompteDD
            // 
            this.txtNoCompteDD.Location = new System.Drawing.Point(191, 226);
            this.txtNoCompteDD.Name = "txtNoCompteDD";
            this.txtNoCompteDD.Size = new System.Drawing.Size(204, 21);
            this.txtNoCompteDD.TabIndex = 84;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(20, 229);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(113, 15);
            this.label18.TabIndex = 83;
            this.label18.Text = "Numéro de compte";
            // 
            // txtNoSuccursaleDD
            // 
            this.txtNoSuccursaleDD.Location = new System.Drawing.Point(191, 199);
            this.txtNoSuccursaleDD.Name = "txtNoSuccursaleDD";
            this.txtNoSuccursaleDD.Size = new System.Drawing.Size(204, 21);
            this.txtNoSuccursaleDD.TabIndex = 82;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(20, 202);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(131, 15);
            this.label17.TabIndex = 81;
            this.label17.Text = "Numéro de succursale";
            // 
            // chkDefautDepotDirect
            // 
            this.chkDefautDepotDirect.AutoSize = true;
            this.chkDefautDepotDirect.Location = new System.Drawing.Point(23, 79);
            this.chkDefautDepotDirect.Name = "chkDefautDepotDirect";
            this.chkDefautDepotDirect.Size = new System.Drawing.Size(368, 19);
            this.chkDefautDepotDirect.TabIndex = 80;
            this.chkDefautDepotDirect.TabStop = false;
            this.chkDefautDepotDirect.Text = "Compte bancaire par défaut pour les dépôts directs fournisseur";
            this.chkDefautDepotDirect.UseVisualStyleBackColor = true;
            // 
            // txtNoOrganismeEmetteur
            // 
            this.txtNoOrganismeEmetteur.Location = new System.Drawing.Point(191, 170);
            this.txtNoOrganismeEmetteur.Name = "txtNoOrganismeEmetteur";
            this.txtNoOrganismeEmetteur.Size = new System.Drawing.Size(204, 21);
            this.txtNoOrganismeEmetteur.TabIndex = 79;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(20, 165);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(165, 33);
            this.label16.TabIndex = 78;
            this.label16.Text = "Numéro de l'organisme émetteur (dépôt fournisseur)";
            // 
            // cmbCentreTraitementDD
            // 
            this.cmbCentreTraitementDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCentreTraitementDD.FormattingEnabled = true;
            this.cmbCentreTraitementDD.Location = new System.Drawing.Point(191, 136);
            this.cmbCentreTraitementDD.Name = "cmbCentreTraitementDD";
            this.cmbCentreTraitementDD.Size = new System.Drawing.Size(204, 23);
            this.cmbCentreTraitementDD.TabIndex = 77;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(20, 139);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(118, 15);
            this.label15.TabIndex = 76;
            this.label15.Text = "Centre de traitement";
            // 
            // cmbInstitutionDD
            // 
            this.cmbInstitutionDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitutionDD.FormattingEnabled = true;
            this.cmbInstitutionDD.Location = new System.Drawing.Point(191, 107);
            this.cmbInstitutionDD.Name = "cmbInstitutionDD";
            this.cmbInstitutionDD.Size = new System.Drawing.Size(204, 23);
            this.cmbInstitutionDD.TabIndex = 75;
            this.cmbInstitutionDD.SelectedIndexChanged += new System.EventHandler(this.cmbInstitutionDD_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(20, 110);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(116, 15);
            this.label14.TabIndex = 74;
            this.label14.Text = "Institution financière";
            // 
            // txtNoCheque
            // 
            this.txtNoCheque.Location = new System.Drawing.Point(95, 1);
            this.txtNoCheque.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNoCheque.Name = "txtNoCheque";
            this.txtNoCheque.Size = new System.Drawing.Size(127, 21);
            this.txtNoCheque.TabIndex = 71;
            this.txtNoCheque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 15);
            this.label10.TabIndex = 72;
            this.label10.Text = "No chèque";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.DarkRed;
            this.label12.Location = new System.Drawing.Point(9, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 20);
            this.label12.TabIndex = 73;
            this.label12.Text = "*";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(332, 327);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 15);
            this.label22.TabIndex = 91;
            this.label22.Text = "(prochain)";
            // 
            // frmGrandLivre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ControlBox = false;
            this.Controls.Add(this.label9);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.dgvComptes);
            this.Controls.Add(this.pnlCompteBancaire);
            this.Controls.Add(this.chkCompteBancaire);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbCategorie);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmGrandLivre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Grand livre";
            ((System.ComponentModel.ISupportInitialize)(this.dgvComptes)).EndInit();
            this.pnlCompteBancaire.ResumeLayout(false);
            this.pnlCompteBancaire.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumFichierDDFourn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCheque)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbCategorie;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkCompteBancaire;
        private RENSATIX.Flickering.CustomPanel pnlCompteBancaire;
        private System.Windows.Forms.NumericUpDown txtNoCheque;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkDefautDepotDirect;
        private System.Windows.Forms.TextBox txtNoOrganismeEmetteur;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbCentreTraitementDD;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbInstitutionDD;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown txtNumFichierDDFourn;
        private System.Windows.Forms.TextBox txtUsernameDD;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtUrlDD;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtNoCompteDD;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtNoSuccursaleDD;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label6;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvComptes;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmImporterModele;
        private System.Windows.Forms.DataGridViewImageColumn ColModifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorie;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmReinitialiser;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.Label label9;
    }
}
