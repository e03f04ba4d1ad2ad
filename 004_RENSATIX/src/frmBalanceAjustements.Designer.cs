namespace RENSATIX
{
    partial class frmBalanceAjustements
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBalanceAjustements));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl5Sous = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl10Sous = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl25Sous = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbl50Sous = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbl1Dollard = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbl2Dollard = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lbl100Dollard = new System.Windows.Forms.Label();
            this.lbl5Dollard = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lbl50Dollard = new System.Windows.Forms.Label();
            this.lbl10Dollard = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl20Dollard = new System.Windows.Forms.Label();
            this.num5Sous = new System.Windows.Forms.NumericUpDown();
            this.num10Sous = new System.Windows.Forms.NumericUpDown();
            this.num25Sous = new System.Windows.Forms.NumericUpDown();
            this.num50Sous = new System.Windows.Forms.NumericUpDown();
            this.num1Dollar = new System.Windows.Forms.NumericUpDown();
            this.num2Dollars = new System.Windows.Forms.NumericUpDown();
            this.num5Dollars = new System.Windows.Forms.NumericUpDown();
            this.num10Dollars = new System.Windows.Forms.NumericUpDown();
            this.num20Dollars = new System.Windows.Forms.NumericUpDown();
            this.num50Dollars = new System.Windows.Forms.NumericUpDown();
            this.num100Dollars = new System.Windows.Forms.NumericUpDown();
            this.btnImprimer = new System.Windows.Forms.Button();
            this.txtFondCaisse = new System.Windows.Forms.TextBox();
            this.txtMontantDepart = new System.Windows.Forms.TextBox();
            this.txtAchatPetiteCaisse = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMontantDeduit = new System.Windows.Forms.TextBox();
            this.qBarreFermer = new Qios.DevSuite.Components.QToolBar();
            this.qBtnQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtMontantTotal = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5Sous)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num10Sous)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num25Sous)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num50Sous)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1Dollar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2Dollars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5Dollars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num10Dollars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num20Dollars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num50Dollars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num100Dollars)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(722, 28);
            this.qRibbonCaption1.TabIndex = 18;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Balance - Ajustements";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 15);
            this.label1.TabIndex = 75;
            this.label1.Text = "5¢";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl5Sous
            // 
            this.lbl5Sous.AutoSize = true;
            this.lbl5Sous.Location = new System.Drawing.Point(133, 90);
            this.lbl5Sous.Name = "lbl5Sous";
            this.lbl5Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl5Sous.TabIndex = 76;
            this.lbl5Sous.Text = "label2";
            this.lbl5Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 15);
            this.label4.TabIndex = 77;
            this.label4.Text = "10¢";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl10Sous
            // 
            this.lbl10Sous.AutoSize = true;
            this.lbl10Sous.Location = new System.Drawing.Point(133, 126);
            this.lbl10Sous.Name = "lbl10Sous";
            this.lbl10Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl10Sous.TabIndex = 78;
            this.lbl10Sous.Text = "label3";
            this.lbl10Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 160);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 15);
            this.label6.TabIndex = 79;
            this.label6.Text = "25¢";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl25Sous
            // 
            this.lbl25Sous.AutoSize = true;
            this.lbl25Sous.Location = new System.Drawing.Point(133, 160);
            this.lbl25Sous.Name = "lbl25Sous";
            this.lbl25Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl25Sous.TabIndex = 80;
            this.lbl25Sous.Text = "label5";
            this.lbl25Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(32, 318);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 15);
            this.label8.TabIndex = 81;
            this.label8.Text = "50¢";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Visible = false;
            // 
            // lbl50Sous
            // 
            this.lbl50Sous.AutoSize = true;
            this.lbl50Sous.Location = new System.Drawing.Point(133, 318);
            this.lbl50Sous.Name = "lbl50Sous";
            this.lbl50Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl50Sous.TabIndex = 82;
            this.lbl50Sous.Text = "label7";
            this.lbl50Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl50Sous.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(40, 197);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 15);
            this.label10.TabIndex = 83;
            this.label10.Text = "1$";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl1Dollard
            // 
            this.lbl1Dollard.AutoSize = true;
            this.lbl1Dollard.Location = new System.Drawing.Point(133, 197);
            this.lbl1Dollard.Name = "lbl1Dollard";
            this.lbl1Dollard.Size = new System.Drawing.Size(41, 15);
            this.lbl1Dollard.TabIndex = 84;
            this.lbl1Dollard.Text = "label9";
            this.lbl1Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 231);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(21, 15);
            this.label12.TabIndex = 85;
            this.label12.Text = "2$";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2Dollard
            // 
            this.lbl2Dollard.AutoSize = true;
            this.lbl2Dollard.Location = new System.Drawing.Point(133, 231);
            this.lbl2Dollard.Name = "lbl2Dollard";
            this.lbl2Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl2Dollard.TabIndex = 86;
            this.lbl2Dollard.Text = "label11";
            this.lbl2Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(233, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 15);
            this.label14.TabIndex = 92;
            this.label14.Text = "5$";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl100Dollard
            // 
            this.lbl100Dollard.AutoSize = true;
            this.lbl100Dollard.Location = new System.Drawing.Point(324, 231);
            this.lbl100Dollard.Name = "lbl100Dollard";
            this.lbl100Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl100Dollard.TabIndex = 101;
            this.lbl100Dollard.Text = "label21";
            this.lbl100Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl5Dollard
            // 
            this.lbl5Dollard.AutoSize = true;
            this.lbl5Dollard.Location = new System.Drawing.Point(324, 92);
            this.lbl5Dollard.Name = "lbl5Dollard";
            this.lbl5Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl5Dollard.TabIndex = 93;
            this.lbl5Dollard.Text = "label13";
            this.lbl5Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(217, 231);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(35, 15);
            this.label22.TabIndex = 100;
            this.label22.Text = "100$";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(225, 128);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(28, 15);
            this.label16.TabIndex = 94;
            this.label16.Text = "10$";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl50Dollard
            // 
            this.lbl50Dollard.AutoSize = true;
            this.lbl50Dollard.Location = new System.Drawing.Point(324, 197);
            this.lbl50Dollard.Name = "lbl50Dollard";
            this.lbl50Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl50Dollard.TabIndex = 99;
            this.lbl50Dollard.Text = "label19";
            this.lbl50Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl10Dollard
            // 
            this.lbl10Dollard.AutoSize = true;
            this.lbl10Dollard.Location = new System.Drawing.Point(324, 126);
            this.lbl10Dollard.Name = "lbl10Dollard";
            this.lbl10Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl10Dollard.TabIndex = 95;
            this.lbl10Dollard.Text = "label15";
            this.lbl10Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(225, 197);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 15);
            this.label20.TabIndex = 98;
            this.label20.Text = "50$";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(225, 162);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(28, 15);
            this.label18.TabIndex = 96;
            this.label18.Text = "20$";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl20Dollard
            // 
            this.lbl20Dollard.AutoSize = true;
            this.lbl20Dollard.Location = new System.Drawing.Point(324, 162);
            this.lbl20Dollard.Name = "lbl20Dollard";
            this.lbl20Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl20Dollard.TabIndex = 97;
            this.lbl20Dollard.Text = "label17";
            this.lbl20Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // num5Sous
            // 
            this.num5Sous.Location = new System.Drawing.Point(68, 88);
            this.num5Sous.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num5Sous.Name = "num5Sous";
            this.num5Sous.Size = new System.Drawing.Size(58, 21);
            this.num5Sous.TabIndex = 102;
            this.num5Sous.ValueChanged += new System.EventHandler(this.num5Sous_ValueChanged);
            // 
            // num10Sous
            // 
            this.num10Sous.Location = new System.Drawing.Point(68, 123);
            this.num10Sous.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num10Sous.Name = "num10Sous";
            this.num10Sous.Size = new System.Drawing.Size(58, 21);
            this.num10Sous.TabIndex = 103;
            this.num10Sous.ValueChanged += new System.EventHandler(this.num10Sous_ValueChanged);
            // 
            // num25Sous
            // 
            this.num25Sous.Location = new System.Drawing.Point(68, 158);
            this.num25Sous.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num25Sous.Name = "num25Sous";
            this.num25Sous.Size = new System.Drawing.Size(58, 21);
            this.num25Sous.TabIndex = 104;
            this.num25Sous.ValueChanged += new System.EventHandler(this.num25Sous_ValueChanged);
            // 
            // num50Sous
            // 
            this.num50Sous.Location = new System.Drawing.Point(68, 316);
            this.num50Sous.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num50Sous.Name = "num50Sous";
            this.num50Sous.Size = new System.Drawing.Size(58, 21);
            this.num50Sous.TabIndex = 105;
            this.num50Sous.Visible = false;
            this.num50Sous.ValueChanged += new System.EventHandler(this.num50Sous_ValueChanged);
            // 
            // num1Dollar
            // 
            this.num1Dollar.Location = new System.Drawing.Point(68, 195);
            this.num1Dollar.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num1Dollar.Name = "num1Dollar";
            this.num1Dollar.Size = new System.Drawing.Size(58, 21);
            this.num1Dollar.TabIndex = 106;
            this.num1Dollar.ValueChanged += new System.EventHandler(this.num1Dollar_ValueChanged);
            // 
            // num2Dollars
            // 
            this.num2Dollars.Location = new System.Drawing.Point(68, 229);
            this.num2Dollars.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num2Dollars.Name = "num2Dollars";
            this.num2Dollars.Size = new System.Drawing.Size(58, 21);
            this.num2Dollars.TabIndex = 107;
            this.num2Dollars.ValueChanged += new System.EventHandler(this.num2Dollars_ValueChanged);
            // 
            // num5Dollars
            // 
            this.num5Dollars.Location = new System.Drawing.Point(259, 90);
            this.num5Dollars.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num5Dollars.Name = "num5Dollars";
            this.num5Dollars.Size = new System.Drawing.Size(58, 21);
            this.num5Dollars.TabIndex = 108;
            this.num5Dollars.ValueChanged += new System.EventHandler(this.num5Dollars_ValueChanged);
            // 
            // num10Dollars
            // 
            this.num10Dollars.Location = new System.Drawing.Point(259, 124);
            this.num10Dollars.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num10Dollars.Name = "num10Dollars";
            this.num10Dollars.Size = new System.Drawing.Size(58, 21);
            this.num10Dollars.TabIndex = 109;
            this.num10Dollars.ValueChanged += new System.EventHandler(this.num10Dollars_ValueChanged);
            // 
            // num20Dollars
            // 
            this.num20Dollars.Location = new System.Drawing.Point(259, 160);
            this.num20Dollars.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num20Dollars.Name = "num20Dollars";
            this.num20Dollars.Size = new System.Drawing.Size(58, 21);
            this.num20Dollars.TabIndex = 110;
            this.num20Dollars.ValueChanged += new System.EventHandler(this.num20Dollars_ValueChanged);
            // 
            // num50Dollars
            // 
            this.num50Dollars.Location = new System.Drawing.Point(259, 195);
            this.num50Dollars.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num50Dollars.Name = "num50Dollars";
            this.num50Dollars.Size = new System.Drawing.Size(58, 21);
            this.num50Dollars.TabIndex = 111;
            this.num50Dollars.ValueChanged += new System.EventHandler(this.num50Dollars_ValueChanged);
            // 
            // num100Dollars
            // 
            this.num100Dollars.Location = new System.Drawing.Point(259, 229);
            this.num100Dollars.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.num100Dollars.Name = "num100Dollars";
            this.num100Dollars.Size = new System.Drawing.Size(58, 21);
            this.num100Dollars.TabIndex = 112;
            this.num100Dollars.ValueChanged += new System.EventHandler(this.num100Dollars_ValueChanged);
            // 
            // btnImprimer
            // 
            this.btnImprimer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimer.FlatAppearance.BorderSize = 0;
            this.btnImprimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimer.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimer.Image")));
            this.btnImprimer.Location = new System.Drawing.Point(318, 304);
            this.btnImprimer.Name = "btnImprimer";
            this.btnImprimer.Size = new System.Drawing.Size(109, 43);
            this.btnImprimer.TabIndex = 113;
            this.btnImprimer.Text = "Imprimer";
            this.btnImprimer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImprimer.UseVisualStyleBackColor = true;
            this.btnImprimer.Click += new System.EventHandler(this.btnImprimer_Click);
            // 
            // txtFondCaisse
            // 
            this.txtFondCaisse.Location = new System.Drawing.Point(580, 91);
            this.txtFondCaisse.Name = "txtFondCaisse";
            this.txtFondCaisse.ReadOnly = true;
            this.txtFondCaisse.Size = new System.Drawing.Size(100, 21);
            this.txtFondCaisse.TabIndex = 114;
            // 
            // txtMontantDepart
            // 
            this.txtMontantDepart.Location = new System.Drawing.Point(580, 145);
            this.txtMontantDepart.Name = "txtMontantDepart";
            this.txtMontantDepart.ReadOnly = true;
            this.txtMontantDepart.Size = new System.Drawing.Size(100, 21);
            this.txtMontantDepart.TabIndex = 115;
            // 
            // txtAchatPetiteCaisse
            // 
            this.txtAchatPetiteCaisse.Location = new System.Drawing.Point(580, 118);
            this.txtAchatPetiteCaisse.Name = "txtAchatPetiteCaisse";
            this.txtAchatPetiteCaisse.ReadOnly = true;
            this.txtAchatPetiteCaisse.Size = new System.Drawing.Size(100, 21);
            this.txtAchatPetiteCaisse.TabIndex = 116;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(457, 121);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(108, 15);
            this.label13.TabIndex = 118;
            this.label13.Text = "Achat petite caisse";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(457, 95);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(90, 15);
            this.label27.TabIndex = 117;
            this.label27.Text = "Fond de caisse";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(457, 148);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 15);
            this.label15.TabIndex = 119;
            this.label15.Text = "Montant de départ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(457, 230);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 15);
            this.label2.TabIndex = 121;
            this.label2.Text = "Montant déduit";
            // 
            // txtMontantDeduit
            // 
            this.txtMontantDeduit.Location = new System.Drawing.Point(580, 227);
            this.txtMontantDeduit.Name = "txtMontantDeduit";
            this.txtMontantDeduit.ReadOnly = true;
            this.txtMontantDeduit.Size = new System.Drawing.Size(100, 21);
            this.txtMontantDeduit.TabIndex = 120;
            // 
            // qBarreFermer
            // 
            this.qBarreFermer.Configuration.CanClose = false;
            this.qBarreFermer.Configuration.CanCustomize = false;
            this.qBarreFermer.Configuration.CanMove = false;
            this.qBarreFermer.Location = new System.Drawing.Point(0, 28);
            this.qBarreFermer.Name = "qBarreFermer";
            this.qBarreFermer.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qBarreFermer.RequestedPosition = 2;
            this.qBarreFermer.RowIndex = 0;
            this.qBarreFermer.Size = new System.Drawing.Size(84, 30);
            this.qBarreFermer.TabIndex = 122;
            this.qBarreFermer.Text = "Outils";
            this.qBarreFermer.ToolBarIndex = 0;
            this.qBarreFermer.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qBtnQuitter});
            this.qBarreFermer.Click += new System.EventHandler(this.qBarreFermer_Click);
            // 
            // qBtnQuitter
            // 
            this.qBtnQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qBtnQuitter.Icon")));
            this.qBtnQuitter.Title = RENSATIX.Strings.en_CA.ComptabilitePaiement.Fermer;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(457, 257);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 15);
            this.label3.TabIndex = 124;
            this.label3.Text = "Montant total";
            // 
            // txtMontantTotal
            // 
            this.txtMontantTotal.Location = new System.Drawing.Point(580, 254);
            this.txtMontantTotal.Name = "txtMontantTotal";
            this.txtMontantTotal.ReadOnly = true;
            this.txtMontantTotal.Size = new System.Drawing.Size(100, 21);
            this.txtMontantTotal.TabIndex = 123;
            // 
            // frmBalanceAjustements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 381);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMontantTotal);
            this.Controls.Add(this.qBarreFermer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMontantDeduit);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.txtAchatPetiteCaisse);
            this.Controls.Add(this.txtMontantDepart);
            this.Controls.Add(this.txtFondCaisse);
            this.Controls.Add(this.btnImprimer);
            this.Controls.Add(this.num100Dollars);
            this.Controls.Add(this.num50Dollars);
            this.Controls.Add(this.num20Dollars);
            this.Controls.Add(this.num10Dollars);
            this.Controls.Add(this.num5Dollars);
            this.Controls.Add(this.num2Dollars);
            this.Controls.Add(this.num1Dollar);
            this.Controls.Add(this.num50Sous);
            this.Controls.Add(this.num25Sous);
            this.Controls.Add(this.num10Sous);
            this.Controls.Add(this.num5Sous);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.lbl100Dollard);
            this.Controls.Add(this.lbl5Dollard);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lbl50Dollard);
            this.Controls.Add(this.lbl10Dollard);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lbl20Dollard);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl5Sous);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbl10Sous);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbl25Sous);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbl50Sous);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lbl1Dollard);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lbl2Dollard);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmBalanceAjustements";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balance - Ajustements";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5Sous)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num10Sous)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num25Sous)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num50Sous)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1Dollar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2Dollars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5Dollars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num10Dollars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num20Dollars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num50Dollars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num100Dollars)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl5Sous;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl10Sous;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl25Sous;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbl50Sous;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbl1Dollard;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbl2Dollard;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lbl100Dollard;
        private System.Windows.Forms.Label lbl5Dollard;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbl50Dollard;
        private System.Windows.Forms.Label lbl10Dollard;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbl20Dollard;
        private System.Windows.Forms.NumericUpDown num5Sous;
        private System.Windows.Forms.NumericUpDown num10Sous;
        private System.Windows.Forms.NumericUpDown num25Sous;
        private System.Windows.Forms.NumericUpDown num50Sous;
        private System.Windows.Forms.NumericUpDown num1Dollar;
        private System.Windows.Forms.NumericUpDown num2Dollars;
        private System.Windows.Forms.NumericUpDown num5Dollars;
        private System.Windows.Forms.NumericUpDown num10Dollars;
        private System.Windows.Forms.NumericUpDown num20Dollars;
        private System.Windows.Forms.NumericUpDown num50Dollars;
        private System.Windows.Forms.NumericUpDown num100Dollars;
        private System.Windows.Forms.Button btnImprimer;
        private System.Windows.Forms.TextBox txtFondCaisse;
        private System.Windows.Forms.TextBox txtMontantDepart;
        private System.Windows.Forms.TextBox txtAchatPetiteCaisse;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMontantDeduit;
        private Qios.DevSuite.Components.QToolBar qBarreFermer;
        private Qios.DevSuite.Components.QToolItem qBtnQuitter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMontantTotal;
    }
}
