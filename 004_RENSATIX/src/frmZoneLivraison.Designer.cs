namespace RENSATIX
{
    partial class frmZoneLivraison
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZoneLivraison));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtNom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numRayon = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblTitre = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.chkFraisLivraison02 = new System.Windows.Forms.CheckBox();
            this.chkFraisLivraison03 = new System.Windows.Forms.CheckBox();
            this.pnlFraisLivraison03 = new RENSATIX.Flickering.CustomPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPrixMin03 = new System.Windows.Forms.TextBox();
            this.txtFrais03 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pnlFraisLivraison02 = new RENSATIX.Flickering.CustomPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPrixMin02 = new System.Windows.Forms.TextBox();
            this.txtFrais02 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlFraisLivraison = new RENSATIX.Flickering.CustomPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPrixMin = new System.Windows.Forms.TextBox();
            this.txtFrais = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DgvLivraisons = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRayon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrixMinimum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFrais = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrixMin02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFrais02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrixMin03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFrais03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRayon)).BeginInit();
            this.pnlFraisLivraison03.SuspendLayout();
            this.pnlFraisLivraison02.SuspendLayout();
            this.pnlFraisLivraison.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvLivraisons)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(894, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Configurer les zones de livraison - Frais && Délimitation des livraisons";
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
            this.qToolBar1.Size = new System.Drawing.Size(259, 30);
            this.qToolBar1.TabIndex = 43;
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
            // txtNom
            // 
            this.txtNom.Location = new System.Drawing.Point(189, 112);
            this.txtNom.MaxLength = 255;
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(339, 21);
            this.txtNom.TabIndex = 44;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 15);
            this.label1.TabIndex = 45;
            this.label1.Text = "Nom de la zone de livraison";
            // 
            // numRayon
            // 
            this.numRayon.Location = new System.Drawing.Point(730, 112);
            this.numRayon.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numRayon.Name = "numRayon";
            this.numRayon.Size = new System.Drawing.Size(80, 21);
            this.numRayon.TabIndex = 46;
            this.numRayon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(574, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 15);
            this.label2.TabIndex = 47;
            this.label2.Text = "Rayon de livraison jusqu'à";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 281);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(158, 15);
            this.label5.TabIndex = 52;
            this.label5.Text = "Information supplémentaire";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(27, 299);
            this.txtInfo.MaxLength = 500;
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(508, 55);
            this.txtInfo.TabIndex = 53;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(24, 357);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(483, 13);
            this.label6.TabIndex = 54;
            this.label6.Text = "* Ce message apparaîtra lors de l'achat en ligne et dans la notification de confirmation de commande.";
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.Location = new System.Drawing.Point(10, 74);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(190, 15);
            this.lblTitre.TabIndex = 55;
            this.lblTitre.Text = "Nouveau frais && Délimitation";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(10, 416);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(195, 15);
            this.label8.TabIndex = 56;
            this.label8.Text = "Frais && Délimitation existants";
            // 
            // label90
            // 
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label90.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label90.Location = new System.Drawing.Point(8, 116);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(20, 17);
            this.label90.TabIndex = 279;
            this.label90.Text = "*";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label9.Location = new System.Drawing.Point(558, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 17);
            this.label9.TabIndex = 280;
            this.label9.Text = "*";
            // 
            // lblSuccursale
            // 
            this.lblSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccursale.Location = new System.Drawing.Point(264, 36);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Size = new System.Drawing.Size(546, 21);
            this.lblSuccursale.TabIndex = 281;
            this.lblSuccursale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(816, 115);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 15);
            this.label10.TabIndex = 282;
            this.label10.Text = "km";
            // 
            // chkFraisLivraison02
            // 
            this.chkFraisLivraison02.AutoSize = true;
            this.chkFraisLivraison02.Location = new System.Drawing.Point(302, 164);
            this.chkFraisLivraison02.Name = "chkFraisLivraison02";
            this.chkFraisLivraison02.Size = new System.Drawing.Size(230, 19);
            this.chkFraisLivraison02.TabIndex = 285;
            this.chkFraisLivraison02.Text = "Ajouter un deuxième frais de livraison";
            this.chkFraisLivraison02.UseVisualStyleBackColor = true;
            this.chkFraisLivraison02.CheckedChanged += new System.EventHandler(this.chkFraisLivraison02_CheckedChanged);
            // 
            // chkFraisLivraison03
            // 
            this.chkFraisLivraison03.AutoSize = true;
            this.chkFraisLivraison03.Location = new System.Drawing.Point(577, 164);
            this.chkFraisLivraison03.Name = "chkFraisLivraison03";
            this.chkFraisLivraison03.Size = new System.Drawing.Size(226, 19);
            this.chkFraisLivraison03.TabIndex = 287;
            this.chkFraisLivraison03.Text = "Ajouter un troisième frais de livraison";
            this.chkFraisLivraison03.UseVisualStyleBackColor = true;
            this.chkFraisLivraison03.CheckedChanged += new System.EventHandler(this.chkFraisLivraison03_CheckedChanged);
            // 
            // pnlFraisLivraison03
            // 
            this.pnlFraisLivraison03.Controls.Add(this.label12);
            this.pnlFraisLivraison03.Controls.Add(this.txtPrixMin03);
            this.pnlFraisLivraison03.Controls.Add(this.txtFrais03);
            this.pnlFraisLivraison03.Controls.Add(this.label13);
            this.pnlFraisLivraison03.Enabled = false;
            this.pnlFraisLivraison03.Location = new System.Drawing.Point(563, 176);
            this.pnlFraisLivraison03.Name = "pnlFraisLivraison03";
            this.pnlFraisLivraison03.Size = new System.Drawing.Size(225, 80);
            this.pnlFraisLivraison03.TabIndex = 286;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(11, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(127, 33);
            this.label12.TabIndex = 49;
            this.label12.Text = "Prix minimum de la commande ($)";
            // 
            // txtPrixMin03
            // 
            this.txtPrixMin03.Location = new System.Drawing.Point(142, 16);
            this.txtPrixMin03.MaxLength = 255;
            this.txtPrixMin03.Name = "txtPrixMin03";
            this.txtPrixMin03.Size = new System.Drawing.Size(80, 21);
            this.txtPrixMin03.TabIndex = 48;
            this.txtPrixMin03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrixMin03.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrixMin03_Validating);
            // 
            // txtFrais03
            // 
            this.txtFrais03.Location = new System.Drawing.Point(142, 47);
            this.txtFrais03.MaxLength = 255;
            this.txtFrais03.Name = "txtFrais03";
            this.txtFrais03.Size = new System.Drawing.Size(80, 21);
            this.txtFrais03.TabIndex = 50;
            this.txtFrais03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFrais03.Validating += new System.ComponentModel.CancelEventHandler(this.txtFrais03_Validating);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(11, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(117, 15);
            this.label13.TabIndex = 51;
            this.label13.Text = "Frais de livraison ($)";
            // 
            // pnlFraisLivraison02
            // 
            this.pnlFraisLivraison02.Controls.Add(this.label7);
            this.pnlFraisLivraison02.Controls.Add(this.txtPrixMin02);
            this.pnlFraisLivraison02.Controls.Add(this.txtFrais02);
            this.pnlFraisLivraison02.Controls.Add(this.label11);
            this.pnlFraisLivraison02.Enabled = false;
            this.pnlFraisLivraison02.Location = new System.Drawing.Point(288, 176);
            this.pnlFraisLivraison02.Name = "pnlFraisLivraison02";
            this.pnlFraisLivraison02.Size = new System.Drawing.Size(225, 80);
            this.pnlFraisLivraison02.TabIndex = 284;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(127, 33);
            this.label7.TabIndex = 49;
            this.label7.Text = "Prix minimum de la commande ($)";
            // 
            // txtPrixMin02
            // 
            this.txtPrixMin02.Location = new System.Drawing.Point(142, 16);
            this.txtPrixMin02.MaxLength = 255;
            this.txtPrixMin02.Name = "txtPrixMin02";
            this.txtPrixMin02.Size = new System.Drawing.Size(80, 21);
            this.txtPrixMin02.TabIndex = 48;
            this.txtPrixMin02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrixMin02.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrixMin02_Validating);
            // 
            // txtFrais02
            // 
            this.txtFrais02.Location = new System.Drawing.Point(142, 47);
            this.txtFrais02.MaxLength = 255;
            this.txtFrais02.Name = "txtFrais02";
            this.txtFrais02.Size = new System.Drawing.Size(80, 21);
            this.txtFrais02.TabIndex = 50;
            this.txtFrais02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFrais02.Validating += new System.ComponentModel.CancelEventHandler(this.txtFrais02_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(117, 15);
            this.label11.TabIndex = 51;
            this.label11.Text = "Frais de livraison ($)";
            // 
            // pnlFraisLivraison
            // 
            this.pnlFraisLivraison.Controls.Add(this.label3);
            this.pnlFraisLivraison.Controls.Add(this.txtPrixMin);
            this.pnlFraisLivraison.Controls.Add(this.txtFrais);
            this.pnlFraisLivraison.Controls.Add(this.label4);
            this.pnlFraisLivraison.Location = new System.Drawing.Point(13, 176);
            this.pnlFraisLivraison.Name = "pnlFraisLivraison";
            this.pnlFraisLivraison.Size = new System.Drawing.Size(225, 80);
            this.pnlFraisLivraison.TabIndex = 283;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(127, 33);
            this.label3.TabIndex = 49;
            this.label3.Text = "Prix minimum de la commande ($)";
            // 
            // txtPrixMin
            // 
            this.txtPrixMin.Location = new System.Drawing.Point(142, 16);
            this.txtPrixMin.MaxLength = 255;
            this.txtPrixMin.Name = "txtPrixMin";
            this.txtPrixMin.Size = new System.Drawing.Size(80, 21);
            this.txtPrixMin.TabIndex = 48;
            this.txtPrixMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFrais
            // 
            this.txtFrais.Location = new System.Drawing.Point(142, 47);
            this.txtFrais.MaxLength = 255;
            this.txtFrais.Name = "txtFrais";
            this.txtFrais.Size = new System.Drawing.Size(80, 21);
            this.txtFrais.TabIndex = 50;
            this.txtFrais.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFrais.Validating += new System.ComponentModel.CancelEventHandler(this.txtFrais_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 15);
            this.label4.TabIndex = 51;
            this.label4.Text = "Frais de livraison ($)";
            // 
            // DgvLivraisons
            // 
            this.DgvLivraisons.AllowUserToAddRows = false;
            this.DgvLivraisons.AllowUserToDeleteRows = false;
            this.DgvLivraisons.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.DgvLivraisons.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvLivraisons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DgvLivraisons.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DgvLivraisons.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvLivraisons.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DgvLivraisons.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvLivraisons.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DgvLivraisons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvLivraisons.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNom,
            this.ColRayon,
            this.ColPrixMinimum,
            this.ColFrais,
            this.ColPrixMin02,
            this.ColFrais02,
            this.ColPrixMin03,
            this.ColFrais03,
            this.ColInfo,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvLivraisons.DefaultCellStyle = dataGridViewCellStyle3;
            this.DgvLivraisons.EnableHeadersVisualStyles = false;
            this.DgvLivraisons.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DgvLivraisons.Location = new System.Drawing.Point(27, 434);
            this.DgvLivraisons.MultiSelect = false;
            this.DgvLivraisons.Name = "DgvLivraisons";
            this.DgvLivraisons.ReadOnly = true;
            this.DgvLivraisons.RowHeadersVisible = false;
            this.DgvLivraisons.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvLivraisons.Size = new System.Drawing.Size(856, 198);
            this.DgvLivraisons.TabIndex = 0;
            this.DgvLivraisons.TabStop = false;
            this.DgvLivraisons.VirtualMode = true;
            this.DgvLivraisons.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvLivraisons_CellClick);
            this.DgvLivraisons.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvLivraisons_CellDoubleClick);
            this.DgvLivraisons.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.DgvLivraisons_CellValueNeeded);
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.HeaderText = "Nom de la zone de livraison";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColRayon
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColRayon.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColRayon.HeaderText = "Rayon";
            this.ColRayon.Name = "ColRayon";
            this.ColRayon.ReadOnly = true;
            this.ColRayon.Width = 90;
            // 
            // ColPrixMinimum
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrixMinimum.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColPrixMinimum.HeaderText = "Prix minimum";
            this.ColPrixMinimum.Name = "ColPrixMinimum";
            this.ColPrixMinimum.ReadOnly = true;
            this.ColPrixMinimum.Width = 90;
            // 
            // ColFrais
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColFrais.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColFrais.HeaderText = "Frais de livraison";
            this.ColFrais.Name = "ColFrais";
            this.ColFrais.ReadOnly = true;
            this.ColFrais.Width = 90;
            // 
            // ColPrixMin02
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrixMin02.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColPrixMin02.HeaderText = "Prix minimum 02";
            this.ColPrixMin02.Name = "ColPrixMin02";
            this.ColPrixMin02.ReadOnly = true;
            this.ColPrixMin02.Width = 90;
            // 
            // ColFrais02
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColFrais02.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColFrais02.HeaderText = "Frais de livraison 02";
            this.ColFrais02.Name = "ColFrais02";
            this.ColFrais02.ReadOnly = true;
            this.ColFrais02.Width = 90;
            // 
            // ColPrixMin03
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrixMin03.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColPrixMin03.HeaderText = "Prix minimum 03";
            this.ColPrixMin03.Name = "ColPrixMin03";
            this.ColPrixMin03.ReadOnly = true;
            this.ColPrixMin03.Width = 90;
            // 
            // ColFrais03
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColFrais03.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColFrais03.HeaderText = "Frais de livraison 03";
            this.ColFrais03.Name = "ColFrais03";
            this.ColFrais03.ReadOnly = true;
            this.ColFrais03.Width = 90;
            // 
            // ColInfo
            // 
            this.ColInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInfo.HeaderText = "Information supplémentaire";
            this.ColInfo.Name = "ColInfo";
            this.ColInfo.ReadOnly = true;
            this.ColInfo.Visible = false;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // frmZoneLivraison
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 644);
            this.Controls.Add(this.chkFraisLivraison03);
            this.Controls.Add(this.pnlFraisLivraison03);
            this.Controls.Add(this.chkFraisLivraison02);
            this.Controls.Add(this.pnlFraisLivraison02);
            this.Controls.Add(this.pnlFraisLivraison);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblSuccursale);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.DgvLivraisons);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numRayon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label90);
            this.Controls.Add(this.label9);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmZoneLivraison";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurer les zones de livraison - Frais && Délimitation des livraisons";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmZoneLivraison_FormClosing);
            this.Shown += new System.EventHandler(this.frmZoneLivraison_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRayon)).EndInit();
            this.pnlFraisLivraison03.ResumeLayout(false);
            this.pnlFraisLivraison03.PerformLayout();
            this.pnlFraisLivraison02.ResumeLayout(false);
            this.pnlFraisLivraison02.PerformLayout();
            this.pnlFraisLivraison.ResumeLayout(false);
            this.pnlFraisLivraison.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvLivraisons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numRayon;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPrixMin;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFrais;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label label6;
        private RENSATIX.CustomCtrl.CustomDataGridView DgvLivraisons;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblSuccursale;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private System.Windows.Forms.Label label10;
        private RENSATIX.Flickering.CustomPanel pnlFraisLivraison;
        private RENSATIX.Flickering.CustomPanel pnlFraisLivraison02;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPrixMin02;
        private System.Windows.Forms.TextBox txtFrais02;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkFraisLivraison02;
        private System.Windows.Forms.CheckBox chkFraisLivraison03;
        private RENSATIX.Flickering.CustomPanel pnlFraisLivraison03;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPrixMin03;
        private System.Windows.Forms.TextBox txtFrais03;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRayon;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrixMinimum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFrais;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrixMin02;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFrais02;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrixMin03;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFrais03;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInfo;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
