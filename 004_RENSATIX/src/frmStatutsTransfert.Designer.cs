namespace RENSATIX
{
    partial class frmStatutsTransfert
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStatutsTransfert));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTransfert = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.txtNumeroTransfert = new System.Windows.Forms.TextBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkExclureComplete = new System.Windows.Forms.CheckBox();
            this.btnParametres = new System.Windows.Forms.Label();
            this.chkJourSuivantActif = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numJourSuivant = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numDernierMois = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.chkExclureEnTransit = new System.Windows.Forms.CheckBox();
            this.chkExclurePrepare = new System.Windows.Forms.CheckBox();
            this.chkExclureEmis = new System.Windows.Forms.CheckBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFloatingWindow = new Qios.DevSuite.Components.QToolItem(this.components);
            this.ColTransfert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccDepart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournService = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModeLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteTransfere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursaleDestination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResponsable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJourSuivant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1248, 28);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Tableau de bord des transferts";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(161, 30);
            this.qToolBar3.TabIndex = 103;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmRafraichir});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = global::RENSATIX.Strings.en_CA.Livraison.Fermer;
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = "Rafraîchir";
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // dgvTransfert
            // 
            this.dgvTransfert.AllowUserToAddRows = false;
            this.dgvTransfert.AllowUserToDeleteRows = false;
            this.dgvTransfert.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTransfert.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTransfert.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTransfert.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransfert.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransfert.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransfert.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTransfert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransfert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTransfert,
            this.ColDateRequise,
            this.ColSuccDepart,
            this.ColFournService,
            this.ColModeLivraison,
            this.ColStatut,
            this.ColProduit,
            this.ColDescription,
            this.ColQteTransfere,
            this.ColLocalisation,
            this.ColSuccursaleDestination,
            this.ColResponsable});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransfert.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTransfert.EnableHeadersVisualStyles = false;
            this.dgvTransfert.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransfert.Location = new System.Drawing.Point(12, 89);
            this.dgvTransfert.MultiSelect = false;
            this.dgvTransfert.Name = "dgvTransfert";
            this.dgvTransfert.ReadOnly = true;
            this.dgvTransfert.RowHeadersVisible = false;
            this.dgvTransfert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTransfert.Size = new System.Drawing.Size(1224, 693);
            this.dgvTransfert.TabIndex = 104;
            this.dgvTransfert.TabStop = false;
            this.dgvTransfert.VirtualMode = true;
            this.dgvTransfert.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransfert_CellClick);
            this.dgvTransfert.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransfert_CellContentClick);
            this.dgvTransfert.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTransfert_CellFormatting);
            this.dgvTransfert.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransfert_CellValueNeeded);
            // 
            // txtNumeroTransfert
            // 
            this.txtNumeroTransfert.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroTransfert.Location = new System.Drawing.Point(12, 66);
            this.txtNumeroTransfert.Name = "txtNumeroTransfert";
            this.txtNumeroTransfert.Size = new System.Drawing.Size(81, 21);
            this.txtNumeroTransfert.TabIndex = 105;
            this.txtNumeroTransfert.TextChanged += new System.EventHandler(this.txtNumeroTransfert_TextChanged);
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(1090, 64);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(146, 23);
            this.cmbSuccursale.TabIndex = 106;
            this.cmbSuccursale.TabStop = false;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1016, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 107;
            this.label1.Text = "Succursale";
            // 
            // chkExclureComplete
            // 
            this.chkExclureComplete.AutoSize = true;
            this.chkExclureComplete.Checked = true;
            this.chkExclureComplete.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExclureComplete.Location = new System.Drawing.Point(496, 38);
            this.chkExclureComplete.Name = "chkExclureComplete";
            this.chkExclureComplete.Size = new System.Drawing.Size(215, 19);
            this.chkExclureComplete.TabIndex = 108;
            this.chkExclureComplete.TabStop = false;
            this.chkExclureComplete.Text = "Exclure les transferts « Complété »";
            this.chkExclureComplete.UseVisualStyleBackColor = true;
            // 
            // btnParametres
            // 
            this.btnParametres.AutoSize = true;
            this.btnParametres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnParametres.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnParametres.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnParametres.Location = new System.Drawing.Point(404, 40);
            this.btnParametres.Name = "btnParametres";
            this.btnParametres.Size = new System.Drawing.Size(66, 13);
            this.btnParametres.TabIndex = 132;
            this.btnParametres.Text = "(Paramètres)";
            this.btnParametres.Click += new System.EventHandler(this.btnParametres_Click);
            // 
            // chkJourSuivantActif
            // 
            this.chkJourSuivantActif.AutoSize = true;
            this.chkJourSuivantActif.Location = new System.Drawing.Point(168, 68);
            this.chkJourSuivantActif.Name = "chkJourSuivantActif";
            this.chkJourSuivantActif.Size = new System.Drawing.Size(15, 14);
            this.chkJourSuivantActif.TabIndex = 131;
            this.chkJourSuivantActif.TabStop = false;
            this.chkJourSuivantActif.UseVisualStyleBackColor = true;
            this.chkJourSuivantActif.CheckedChanged += new System.EventHandler(this.chkJourSuivantActif_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(303, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(167, 15);
            this.label4.TabIndex = 130;
            this.label4.Text = "Jour(s) suivant la date du jour";
            // 
            // numJourSuivant
            // 
            this.numJourSuivant.Location = new System.Drawing.Point(255, 64);
            this.numJourSuivant.Name = "numJourSuivant";
            this.numJourSuivant.Size = new System.Drawing.Size(42, 21);
            this.numJourSuivant.TabIndex = 129;
            this.numJourSuivant.TabStop = false;
            this.numJourSuivant.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numJourSuivant.ValueChanged += new System.EventHandler(this.numJourSuivant_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(183, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 15);
            this.label5.TabIndex = 128;
            this.label5.Text = "Afficher les";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(303, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 15);
            this.label3.TabIndex = 127;
            this.label3.Text = "Dernier(s) mois";
            // 
            // numDernierMois
            // 
            this.numDernierMois.Location = new System.Drawing.Point(255, 36);
            this.numDernierMois.Name = "numDernierMois";
            this.numDernierMois.Size = new System.Drawing.Size(42, 21);
            this.numDernierMois.TabIndex = 126;
            this.numDernierMois.TabStop = false;
            this.numDernierMois.ValueChanged += new System.EventHandler(this.numDernierMois_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(183, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 125;
            this.label2.Text = "Afficher les";
            // 
            // chkExclureEnTransit
            // 
            this.chkExclureEnTransit.AutoSize = true;
            this.chkExclureEnTransit.Location = new System.Drawing.Point(496, 66);
            this.chkExclureEnTransit.Name = "chkExclureEnTransit";
            this.chkExclureEnTransit.Size = new System.Drawing.Size(213, 19);
            this.chkExclureEnTransit.TabIndex = 133;
            this.chkExclureEnTransit.TabStop = false;
            this.chkExclureEnTransit.Text = "Exclure les transferts « En transit »";
            this.chkExclureEnTransit.UseVisualStyleBackColor = true;
            // 
            // chkExclurePrepare
            // 
            this.chkExclurePrepare.AutoSize = true;
            this.chkExclurePrepare.Location = new System.Drawing.Point(742, 38);
            this.chkExclurePrepare.Name = "chkExclurePrepare";
            this.chkExclurePrepare.Size = new System.Drawing.Size(206, 19);
            this.chkExclurePrepare.TabIndex = 134;
            this.chkExclurePrepare.TabStop = false;
            this.chkExclurePrepare.Text = "Exclure les transferts « Préparé »";
            this.chkExclurePrepare.UseVisualStyleBackColor = true;
            // 
            // chkExclureEmis
            // 
            this.chkExclureEmis.AutoSize = true;
            this.chkExclureEmis.Location = new System.Drawing.Point(742, 66);
            this.chkExclureEmis.Name = "chkExclureEmis";
            this.chkExclureEmis.Size = new System.Drawing.Size(190, 19);
            this.chkExclureEmis.TabIndex = 135;
            this.chkExclureEmis.TabStop = false;
            this.chkExclureEmis.Text = "Exclure les transferts « Émis »";
            this.chkExclureEmis.UseVisualStyleBackColor = true;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(1090, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(146, 30);
            this.qToolBar1.TabIndex = 136;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFloatingWindow});
            // 
            // qitmFloatingWindow
            // 
            this.qitmFloatingWindow.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFloatingWindow.Icon")));
            this.qitmFloatingWindow.Title = "Fenêtre flottante";
            this.qitmFloatingWindow.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFloatingWindow_MenuItemActivated);
            // 
            // ColTransfert
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColTransfert.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColTransfert.HeaderText = "Numero";
            this.ColTransfert.Name = "ColTransfert";
            this.ColTransfert.ReadOnly = true;
            this.ColTransfert.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTransfert.Width = 80;
            // 
            // ColDateRequise
            // 
            this.ColDateRequise.HeaderText = "Date requise";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            this.ColDateRequise.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDateRequise.Width = 90;
            // 
            // ColSuccDepart
            // 
            this.ColSuccDepart.HeaderText = "Départ";
            this.ColSuccDepart.Name = "ColSuccDepart";
            this.ColSuccDepart.ReadOnly = true;
            this.ColSuccDepart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColFournService
            // 
            this.ColFournService.HeaderText = "F.S. / Employé";
            this.ColFournService.Name = "ColFournService";
            this.ColFournService.ReadOnly = true;
            this.ColFournService.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColModeLivraison
            // 
            this.ColModeLivraison.HeaderText = "Mode de livraison";
            this.ColModeLivraison.Name = "ColModeLivraison";
            this.ColModeLivraison.ReadOnly = true;
            this.ColModeLivraison.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit / Stock";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduit.Width = 160;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteTransfere
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteTransfere.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteTransfere.HeaderText = "Qté transférée";
            this.ColQteTransfere.Name = "ColQteTransfere";
            this.ColQteTransfere.ReadOnly = true;
            this.ColQteTransfere.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQteTransfere.Width = 90;
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.HeaderText = "Localisation";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.ReadOnly = true;
            this.ColLocalisation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLocalisation.Width = 70;
            // 
            // ColSuccursaleDestination
            // 
            this.ColSuccursaleDestination.FillWeight = 0.3F;
            this.ColSuccursaleDestination.HeaderText = "Destination";
            this.ColSuccursaleDestination.Name = "ColSuccursaleDestination";
            this.ColSuccursaleDestination.ReadOnly = true;
            this.ColSuccursaleDestination.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColResponsable
            // 
            this.ColResponsable.HeaderText = "Responsable";
            this.ColResponsable.Name = "ColResponsable";
            this.ColResponsable.ReadOnly = true;
            this.ColResponsable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColResponsable.Width = 90;
            // 
            // frmStatutsTransfert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 794);
            this.Controls.Add(this.chkExclureEmis);
            this.Controls.Add(this.chkExclurePrepare);
            this.Controls.Add(this.chkExclureEnTransit);
            this.Controls.Add(this.btnParametres);
            this.Controls.Add(this.chkJourSuivantActif);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numJourSuivant);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numDernierMois);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkExclureComplete);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.txtNumeroTransfert);
            this.Controls.Add(this.dgvTransfert);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStatutsTransfert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tableau de bord des transferts";
            this.Shown += new System.EventHandler(this.frmStatutsTransfert_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJourSuivant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTransfert;
        private System.Windows.Forms.TextBox txtNumeroTransfert;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkExclureComplete;
        private System.Windows.Forms.Label btnParametres;
        private System.Windows.Forms.CheckBox chkJourSuivantActif;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numJourSuivant;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numDernierMois;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkExclureEnTransit;
        private System.Windows.Forms.CheckBox chkExclurePrepare;
        private System.Windows.Forms.CheckBox chkExclureEmis;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFloatingWindow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransfert;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccDepart;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournService;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteTransfere;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursaleDestination;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResponsable;
    }
}
