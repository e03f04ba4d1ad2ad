namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmTaxes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaxes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmReinitialiser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabTaxes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.txtNumeroDossier = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.dgvTaxes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModifier = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColNumeroTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviationTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPercue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPaye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTaux = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCompteTaxePaye = new System.Windows.Forms.Label();
            this.lblCompteTaxePercue = new System.Windows.Forms.Label();
            this.btnRechercherCompteTaxePaye = new System.Windows.Forms.Button();
            this.txtCompteTaxePaye = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRechercherCompteTaxePercue = new System.Windows.Forms.Button();
            this.txtCompteTaxePercue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTaux = new System.Windows.Forms.TextBox();
            this.txtNumeroTaxeEntreprise = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAbbreviation = new System.Windows.Forms.TextBox();
            this.txtDescriptionTaxe = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNumeroTaxe = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tabGroupeTaxe = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbTaxe2 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbTaxe1 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.cmbProvince = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.dgvGroupesTaxe = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtAbreviationGroupe = new System.Windows.Forms.TextBox();
            this.txtDescriptionGroupe = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txtNumeroGroupe = new System.Windows.Forms.TextBox();
            this.ColModifierGroupe = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColNumeroGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAbreviationGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionGroupe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerGroupe = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabTaxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxes)).BeginInit();
            this.tabGroupeTaxe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupesTaxe)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Taxes && Groupes de taxes";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(289, 12);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(192, 30);
            this.qToolBar2.TabIndex = 304;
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
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(1000, 510);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderVisible = true;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.Controls.Add(this.tabTaxes);
            this.customTabCtrl1.Controls.Add(this.tabGroupeTaxe);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(41, 54);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(1000, 510);
            this.customTabCtrl1.TabIndex = 38;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabTaxes
            // 
            this.tabTaxes.Controls.Add(this.txtNumeroDossier);
            this.tabTaxes.Controls.Add(this.label30);
            this.tabTaxes.Controls.Add(this.dgvTaxes);
            this.tabTaxes.Controls.Add(this.label11);
            this.tabTaxes.Controls.Add(this.label10);
            this.tabTaxes.Controls.Add(this.label9);
            this.tabTaxes.Controls.Add(this.label8);
            this.tabTaxes.Controls.Add(this.lblCompteTaxePaye);
            this.tabTaxes.Controls.Add(this.lblCompteTaxePercue);
            this.tabTaxes.Controls.Add(this.btnRechercherCompteTaxePaye);
            this.tabTaxes.Controls.Add(this.txtCompteTaxePaye);
            this.tabTaxes.Controls.Add(this.label7);
            this.tabTaxes.Controls.Add(this.btnRechercherCompteTaxePercue);
            this.tabTaxes.Controls.Add(this.txtCompteTaxePercue);
            this.tabTaxes.Controls.Add(this.label6);
            this.tabTaxes.Controls.Add(this.label5);
            this.tabTaxes.Controls.Add(this.txtTaux);
            this.tabTaxes.Controls.Add(this.txtNumeroTaxeEntreprise);
            this.tabTaxes.Controls.Add(this.label4);
            this.tabTaxes.Controls.Add(this.label3);
            this.tabTaxes.Controls.Add(this.txtAbbreviation);
            this.tabTaxes.Controls.Add(this.txtDescriptionTaxe);
            this.tabTaxes.Controls.Add(this.label2);
            this.tabTaxes.Controls.Add(this.label12);
            this.tabTaxes.Controls.Add(this.txtNumeroTaxe);
            this.tabTaxes.Controls.Add(this.label13);
            this.tabTaxes.Controls.Add(this.label14);
            this.tabTaxes.Image = null;
            this.tabTaxes.ImageSize = new System.Drawing.Size(16, 16);
            this.tabTaxes.Location = new System.Drawing.Point(3, 24);
            this.tabTaxes.Name = "tabTaxes";
            this.tabTaxes.ShowCloseButton = true;
            this.tabTaxes.Size = new System.Drawing.Size(994, 483);
            this.tabTaxes.TabIndex = 1;
            this.tabTaxes.Text = "Taxes";
            this.tabTaxes.ThemesEnabled = false;
            // 
            // txtNumeroDossier
            // 
            this.txtNumeroDossier.Location = new System.Drawing.Point(137, 97);
            this.txtNumeroDossier.MaxLength = 45;
            this.txtNumeroDossier.Name = "txtNumeroDossier";
            this.txtNumeroDossier.Size = new System.Drawing.Size(300, 21);
            this.txtNumeroDossier.TabIndex = 4;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(18, 100);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(112, 15);
            this.label30.TabIndex = 67;
            this.label30.Text = "Numéro de dossier";
            // 
            // dgvTaxes
            // 
            this.dgvTaxes.AllowUserToAddRows = false;
            this.dgvTaxes.AllowUserToDeleteRows = false;
            this.dgvTaxes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTaxes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTaxes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvTaxes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTaxes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTaxes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaxes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTaxes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTaxes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModifier,
            this.ColNumeroTaxe,
            this.ColAbreviationTaxe,
            this.ColDescriptionTaxe,
            this.ColPercue,
            this.ColPaye,
            this.ColTaux,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaxes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTaxes.EnableHeadersVisualStyles = false;
            this.dgvTaxes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaxes.Location = new System.Drawing.Point(21, 175);
            this.dgvTaxes.MultiSelect = false;
            this.dgvTaxes.Name = "dgvTaxes";
            this.dgvTaxes.ReadOnly = true;
            this.dgvTaxes.RowHeadersVisible = false;
            this.dgvTaxes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTaxes.Size = new System.Drawing.Size(742, 146);
            this.dgvTaxes.TabIndex = 0;
            this.dgvTaxes.TabStop = false;
            this.dgvTaxes.VirtualMode = true;
            this.dgvTaxes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTaxes_CellClick);
            this.dgvTaxes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTaxes_CellValueNeeded);
            // 
            // ColModifier
            // 
            this.ColModifier.HeaderText = "";
            this.ColModifier.Image = global::RENSATIX.Properties.Resources.pencil;
            this.ColModifier.Name = "ColModifier";
            this.ColModifier.ReadOnly = true;
            this.ColModifier.Width = 30;
            // 
            // ColNumeroTaxe
            // 
            this.ColNumeroTaxe.HeaderText = "Numéro";
            this.ColNumeroTaxe.Name = "ColNumeroTaxe";
            this.ColNumeroTaxe.ReadOnly = true;
            this.ColNumeroTaxe.Width = 60;
            // 
            // ColAbreviationTaxe
            // 
            this.ColAbreviationTaxe.HeaderText = "Abréviation";
            this.ColAbreviationTaxe.Name = "ColAbreviationTaxe";
            this.ColAbreviationTaxe.ReadOnly = true;
            this.ColAbreviationTaxe.Width = 60;
            // 
            // ColDescriptionTaxe
            // 
            this.ColDescriptionTaxe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionTaxe.FillWeight = 34F;
            this.ColDescriptionTaxe.HeaderText = "Description";
            this.ColDescriptionTaxe.Name = "ColDescriptionTaxe";
            this.ColDescriptionTaxe.ReadOnly = true;
            // 
            // ColPercue
            // 
            this.ColPercue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPercue.FillWeight = 33F;
            this.ColPercue.HeaderText = "Compte g.l. taxes sur vente";
            this.ColPercue.Name = "ColPercue";
            this.ColPercue.ReadOnly = true;
            // 
            // ColPaye
            // 
            this.ColPaye.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPaye.FillWeight = 33F;
            this.ColPaye.HeaderText = "Compte g.l. taxes sur achat";
            this.ColPaye.Name = "ColPaye";
            this.ColPaye.ReadOnly = true;
            // 
            // ColTaux
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTaux.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColTaux.HeaderText = "Taux";
            this.ColTaux.Name = "ColTaux";
            this.ColTaux.ReadOnly = true;
            this.ColTaux.Width = 80;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkRed;
            this.label11.Location = new System.Drawing.Point(274, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 20);
            this.label11.TabIndex = 58;
            this.label11.Text = "*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.DarkRed;
            this.label10.Location = new System.Drawing.Point(449, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 20);
            this.label10.TabIndex = 57;
            this.label10.Text = "*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(6, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 20);
            this.label9.TabIndex = 56;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(6, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 20);
            this.label8.TabIndex = 55;
            this.label8.Text = "*";
            // 
            // lblCompteTaxePaye
            // 
            this.lblCompteTaxePaye.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompteTaxePaye.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteTaxePaye.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteTaxePaye.Location = new System.Drawing.Point(464, 122);
            this.lblCompteTaxePaye.Name = "lblCompteTaxePaye";
            this.lblCompteTaxePaye.Size = new System.Drawing.Size(272, 19);
            this.lblCompteTaxePaye.TabIndex = 18;
            this.lblCompteTaxePaye.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompteTaxePercue
            // 
            this.lblCompteTaxePercue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompteTaxePercue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteTaxePercue.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteTaxePercue.Location = new System.Drawing.Point(464, 67);
            this.lblCompteTaxePercue.Name = "lblCompteTaxePercue";
            this.lblCompteTaxePercue.Size = new System.Drawing.Size(272, 19);
            this.lblCompteTaxePercue.TabIndex = 17;
            this.lblCompteTaxePercue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteTaxePaye
            // 
            this.btnRechercherCompteTaxePaye.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteTaxePaye.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteTaxePaye.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteTaxePaye.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteTaxePaye.Location = new System.Drawing.Point(742, 97);
            this.btnRechercherCompteTaxePaye.Name = "btnRechercherCompteTaxePaye";
            this.btnRechercherCompteTaxePaye.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteTaxePaye.TabIndex = 16;
            this.btnRechercherCompteTaxePaye.TabStop = false;
            this.btnRechercherCompteTaxePaye.UseVisualStyleBackColor = true;
            this.btnRechercherCompteTaxePaye.Click += new System.EventHandler(this.btnRechercherCompteTaxePaye_Click);
            // 
            // txtCompteTaxePaye
            // 
            this.txtCompteTaxePaye.Location = new System.Drawing.Point(636, 97);
            this.txtCompteTaxePaye.MaxLength = 45;
            this.txtCompteTaxePaye.Name = "txtCompteTaxePaye";
            this.txtCompteTaxePaye.Size = new System.Drawing.Size(100, 21);
            this.txtCompteTaxePaye.TabIndex = 7;
            this.txtCompteTaxePaye.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteTaxePaye_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(461, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 15);
            this.label7.TabIndex = 14;
            this.label7.Text = "Compte g.l. taxes sur achats";
            // 
            // btnRechercherCompteTaxePercue
            // 
            this.btnRechercherCompteTaxePercue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteTaxePercue.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteTaxePercue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteTaxePercue.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteTaxePercue.Location = new System.Drawing.Point(742, 43);
            this.btnRechercherCompteTaxePercue.Name = "btnRechercherCompteTaxePercue";
            this.btnRechercherCompteTaxePercue.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteTaxePercue.TabIndex = 13;
            this.btnRechercherCompteTaxePercue.TabStop = false;
            this.btnRechercherCompteTaxePercue.UseVisualStyleBackColor = true;
            this.btnRechercherCompteTaxePercue.Click += new System.EventHandler(this.btnRechercherCompteTaxePercue_Click);
            // 
            // txtCompteTaxePercue
            // 
            this.txtCompteTaxePercue.Location = new System.Drawing.Point(636, 43);
            this.txtCompteTaxePercue.MaxLength = 45;
            this.txtCompteTaxePercue.Name = "txtCompteTaxePercue";
            this.txtCompteTaxePercue.Size = new System.Drawing.Size(100, 21);
            this.txtCompteTaxePercue.TabIndex = 6;
            this.txtCompteTaxePercue.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteTaxePercue_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(461, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(153, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "Compte g.l. taxes sur vente";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(461, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "Taux (%)";
            // 
            // txtTaux
            // 
            this.txtTaux.Location = new System.Drawing.Point(636, 16);
            this.txtTaux.Name = "txtTaux";
            this.txtTaux.Size = new System.Drawing.Size(100, 21);
            this.txtTaux.TabIndex = 5;
            this.txtTaux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaux.Validating += new System.ComponentModel.CancelEventHandler(this.txtTaux_Validating);
            // 
            // txtNumeroTaxeEntreprise
            // 
            this.txtNumeroTaxeEntreprise.Location = new System.Drawing.Point(137, 70);
            this.txtNumeroTaxeEntreprise.MaxLength = 45;
            this.txtNumeroTaxeEntreprise.Name = "txtNumeroTaxeEntreprise";
            this.txtNumeroTaxeEntreprise.Size = new System.Drawing.Size(300, 21);
            this.txtNumeroTaxeEntreprise.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Numéro de compte";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(288, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Abréviation";
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.Location = new System.Drawing.Point(368, 16);
            this.txtAbbreviation.MaxLength = 45;
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Size = new System.Drawing.Size(69, 21);
            this.txtAbbreviation.TabIndex = 1;
            // 
            // txtDescriptionTaxe
            // 
            this.txtDescriptionTaxe.Location = new System.Drawing.Point(137, 43);
            this.txtDescriptionTaxe.MaxLength = 500;
            this.txtDescriptionTaxe.Name = "txtDescriptionTaxe";
            this.txtDescriptionTaxe.Size = new System.Drawing.Size(300, 21);
            this.txtDescriptionTaxe.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Description";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(52, 15);
            this.label12.TabIndex = 1;
            this.label12.Text = "Numéro";
            // 
            // txtNumeroTaxe
            // 
            this.txtNumeroTaxe.Location = new System.Drawing.Point(137, 16);
            this.txtNumeroTaxe.MaxLength = 45;
            this.txtNumeroTaxe.Name = "txtNumeroTaxe";
            this.txtNumeroTaxe.Size = new System.Drawing.Size(100, 21);
            this.txtNumeroTaxe.TabIndex = 0;
            this.txtNumeroTaxe.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroTaxe_Validating);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkRed;
            this.label13.Location = new System.Drawing.Point(449, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 20);
            this.label13.TabIndex = 59;
            this.label13.Text = "*";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.DarkRed;
            this.label14.Location = new System.Drawing.Point(449, 102);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 20);
            this.label14.TabIndex = 60;
            this.label14.Text = "*";
            // 
            // tabGroupeTaxe
            // 
            this.tabGroupeTaxe.Controls.Add(this.label22);
            this.tabGroupeTaxe.Controls.Add(this.cmbTaxe2);
            this.tabGroupeTaxe.Controls.Add(this.label21);
            this.tabGroupeTaxe.Controls.Add(this.cmbTaxe1);
            this.tabGroupeTaxe.Controls.Add(this.label20);
            this.tabGroupeTaxe.Controls.Add(this.label29);
            this.tabGroupeTaxe.Controls.Add(this.cmbProvince);
            this.tabGroupeTaxe.Controls.Add(this.label24);
            this.tabGroupeTaxe.Controls.Add(this.cmbPays);
            this.tabGroupeTaxe.Controls.Add(this.label27);
            this.tabGroupeTaxe.Controls.Add(this.dgvGroupesTaxe);
            this.tabGroupeTaxe.Controls.Add(this.label15);
            this.tabGroupeTaxe.Controls.Add(this.label16);
            this.tabGroupeTaxe.Controls.Add(this.label17);
            this.tabGroupeTaxe.Controls.Add(this.label18);
            this.tabGroupeTaxe.Controls.Add(this.txtAbreviationGroupe);
            this.tabGroupeTaxe.Controls.Add(this.txtDescriptionGroupe);
            this.tabGroupeTaxe.Controls.Add(this.label19);
            this.tabGroupeTaxe.Controls.Add(this.label31);
            this.tabGroupeTaxe.Controls.Add(this.txtNumeroGroupe);
            this.tabGroupeTaxe.Image = null;
            this.tabGroupeTaxe.ImageSize = new System.Drawing.Size(16, 16);
            this.tabGroupeTaxe.Location = new System.Drawing.Point(3, 24);
            this.tabGroupeTaxe.Name = "tabGroupeTaxe";
            this.tabGroupeTaxe.ShowCloseButton = true;
            this.tabGroupeTaxe.Size = new System.Drawing.Size(994, 483);
            this.tabGroupeTaxe.TabIndex = 2;
            this.tabGroupeTaxe.Text = "Groupes de taxe";
            this.tabGroupeTaxe.ThemesEnabled = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.DarkRed;
            this.label22.Location = new System.Drawing.Point(6, 134);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(15, 20);
            this.label22.TabIndex = 136;
            this.label22.Text = "*";
            // 
            // cmbTaxe2
            // 
            this.cmbTaxe2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaxe2.FormattingEnabled = true;
            this.cmbTaxe2.Location = new System.Drawing.Point(119, 158);
            this.cmbTaxe2.Name = "cmbTaxe2";
            this.cmbTaxe2.Size = new System.Drawing.Size(300, 23);
            this.cmbTaxe2.TabIndex = 134;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(18, 161);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(44, 15);
            this.label21.TabIndex = 135;
            this.label21.Text = "Taxe 2";
            // 
            // cmbTaxe1
            // 
            this.cmbTaxe1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaxe1.FormattingEnabled = true;
            this.cmbTaxe1.Location = new System.Drawing.Point(119, 129);
            this.cmbTaxe1.Name = "cmbTaxe1";
            this.cmbTaxe1.Size = new System.Drawing.Size(300, 23);
            this.cmbTaxe1.TabIndex = 132;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(18, 132);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 15);
            this.label20.TabIndex = 133;
            this.label20.Text = "Taxe1";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.DarkRed;
            this.label29.Location = new System.Drawing.Point(6, 75);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(15, 20);
            this.label29.TabIndex = 131;
            this.label29.Text = "*";
            // 
            // cmbProvince
            // 
            this.cmbProvince.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvince.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(119, 100);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(300, 23);
            this.cmbProvince.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(18, 103);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(84, 15);
            this.label24.TabIndex = 130;
            this.label24.Text = "Province / État";
            // 
            // cmbPays
            // 
            this.cmbPays.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPays.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(119, 70);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(300, 23);
            this.cmbPays.TabIndex = 3;
            this.cmbPays.SelectedIndexChanged += new System.EventHandler(this.cmbPays_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(18, 73);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(33, 15);
            this.label27.TabIndex = 129;
            this.label27.Text = "Pays";
            // 
            // dgvGroupesTaxe
            // 
            this.dgvGroupesTaxe.AllowUserToAddRows = false;
            this.dgvGroupesTaxe.AllowUserToDeleteRows = false;
            this.dgvGroupesTaxe.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvGroupesTaxe.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvGroupesTaxe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvGroupesTaxe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvGroupesTaxe.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGroupesTaxe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGroupesTaxe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGroupesTaxe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvGroupesTaxe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGroupesTaxe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModifierGroupe,
            this.ColNumeroGroupe,
            this.ColAbreviationGroupe,
            this.ColDescriptionGroupe,
            this.ColSupprimerGroupe});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGroupesTaxe.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvGroupesTaxe.EnableHeadersVisualStyles = false;
            this.dgvGroupesTaxe.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGroupesTaxe.Location = new System.Drawing.Point(21, 258);
            this.dgvGroupesTaxe.MultiSelect = false;
            this.dgvGroupesTaxe.Name = "dgvGroupesTaxe";
            this.dgvGroupesTaxe.ReadOnly = true;
            this.dgvGroupesTaxe.RowHeadersVisible = false;
            this.dgvGroupesTaxe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGroupesTaxe.Size = new System.Drawing.Size(500, 162);
            this.dgvGroupesTaxe.TabIndex = 0;
            this.dgvGroupesTaxe.TabStop = false;
            this.dgvGroupesTaxe.VirtualMode = true;
            this.dgvGroupesTaxe.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroupesTaxe_CellClick);
            this.dgvGroupesTaxe.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvGroupesTaxe_CellValueNeeded);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.DarkRed;
            this.label15.Location = new System.Drawing.Point(239, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 20);
            this.label15.TabIndex = 68;
            this.label15.Text = "*";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.DarkRed;
            this.label16.Location = new System.Drawing.Point(6, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 20);
            this.label16.TabIndex = 67;
            this.label16.Text = "*";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.DarkRed;
            this.label17.Location = new System.Drawing.Point(6, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 20);
            this.label17.TabIndex = 66;
            this.label17.Text = "*";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(252, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 15);
            this.label18.TabIndex = 65;
            this.label18.Text = "Abréviation";
            // 
            // txtAbreviationGroupe
            // 
            this.txtAbreviationGroupe.Location = new System.Drawing.Point(325, 16);
            this.txtAbreviationGroupe.MaxLength = 45;
            this.txtAbreviationGroupe.Name = "txtAbreviationGroupe";
            this.txtAbreviationGroupe.Size = new System.Drawing.Size(94, 21);
            this.txtAbreviationGroupe.TabIndex = 1;
            // 
            // txtDescriptionGroupe
            // 
            this.txtDescriptionGroupe.Location = new System.Drawing.Point(119, 43);
            this.txtDescriptionGroupe.MaxLength = 500;
            this.txtDescriptionGroupe.Name = "txtDescriptionGroupe";
            this.txtDescriptionGroupe.Size = new System.Drawing.Size(300, 21);
            this.txtDescriptionGroupe.TabIndex = 2;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 15);
            this.label19.TabIndex = 64;
            this.label19.Text = "Description";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(18, 19);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(52, 15);
            this.label31.TabIndex = 61;
            this.label31.Text = "Numéro";
            // 
            // txtNumeroGroupe
            // 
            this.txtNumeroGroupe.Location = new System.Drawing.Point(119, 16);
            this.txtNumeroGroupe.MaxLength = 45;
            this.txtNumeroGroupe.Name = "txtNumeroGroupe";
            this.txtNumeroGroupe.Size = new System.Drawing.Size(100, 21);
            this.txtNumeroGroupe.TabIndex = 0;
            this.txtNumeroGroupe.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroGroupe_Validating);
            // 
            // ColModifierGroupe
            // 
            this.ColModifierGroupe.HeaderText = "";
            this.ColModifierGroupe.Image = global::RENSATIX.Properties.Resources.pencil;
            this.ColModifierGroupe.Name = "ColModifierGroupe";
            this.ColModifierGroupe.ReadOnly = true;
            this.ColModifierGroupe.Width = 30;
            // 
            // ColNumeroGroupe
            // 
            this.ColNumeroGroupe.HeaderText = "Numéro";
            this.ColNumeroGroupe.Name = "ColNumeroGroupe";
            this.ColNumeroGroupe.ReadOnly = true;
            // 
            // ColAbreviationGroupe
            // 
            this.ColAbreviationGroupe.HeaderText = "Abréviation";
            this.ColAbreviationGroupe.Name = "ColAbreviationGroupe";
            this.ColAbreviationGroupe.ReadOnly = true;
            // 
            // ColDescriptionGroupe
            // 
            this.ColDescriptionGroupe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionGroupe.HeaderText = "Description";
            this.ColDescriptionGroupe.Name = "ColDescriptionGroupe";
            this.ColDescriptionGroupe.ReadOnly = true;
            // 
            // ColSupprimerGroupe
            // 
            this.ColSupprimerGroupe.HeaderText = "";
            this.ColSupprimerGroupe.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerGroupe.Name = "ColSupprimerGroupe";
            this.ColSupprimerGroupe.ReadOnly = true;
            this.ColSupprimerGroupe.Width = 30;
            // 
            // frmTaxes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1332, 626);
            this.ColorScheme.RibbonFormBorder.SetColor("Default", System.Drawing.SystemColors.Window, false);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ControlBox = false;
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmTaxes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Taxes";
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabTaxes.ResumeLayout(false);
            this.tabTaxes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxes)).EndInit();
            this.tabGroupeTaxe.ResumeLayout(false);
            this.tabGroupeTaxe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupesTaxe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabTaxes;
        private System.Windows.Forms.TextBox txtNumeroDossier;
        private System.Windows.Forms.Label label30;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTaxes;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblCompteTaxePaye;
        private System.Windows.Forms.Label lblCompteTaxePercue;
        private System.Windows.Forms.Button btnRechercherCompteTaxePaye;
        private System.Windows.Forms.TextBox txtCompteTaxePaye;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnRechercherCompteTaxePercue;
        private System.Windows.Forms.TextBox txtCompteTaxePercue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTaux;
        private System.Windows.Forms.TextBox txtNumeroTaxeEntreprise;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAbbreviation;
        private System.Windows.Forms.TextBox txtDescriptionTaxe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNumeroTaxe;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGroupeTaxe;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbProvince;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbPays;
        private System.Windows.Forms.Label label27;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvGroupesTaxe;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtAbreviationGroupe;
        private System.Windows.Forms.TextBox txtDescriptionGroupe;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtNumeroGroupe;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmReinitialiser;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.DataGridViewImageColumn ColModifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroTaxe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviationTaxe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionTaxe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPercue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPaye;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTaux;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.ComboBox cmbTaxe2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbTaxe1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.DataGridViewImageColumn ColModifierGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAbreviationGroupe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionGroupe;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerGroupe;
    }
}
