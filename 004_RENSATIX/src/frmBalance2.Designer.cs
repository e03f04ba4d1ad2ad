namespace RENSATIX
{
    partial class frmBalance2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBalance2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmBordereau = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lbl100Dollard = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txt100Dollard = new System.Windows.Forms.TextBox();
            this.lbl50Dollard = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txt50Dollard = new System.Windows.Forms.TextBox();
            this.lbl20Dollard = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txt20Dollard = new System.Windows.Forms.TextBox();
            this.lbl10Dollard = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txt10Dollard = new System.Windows.Forms.TextBox();
            this.lbl5Dollard = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txt5Dollard = new System.Windows.Forms.TextBox();
            this.lbl2Dollard = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txt2Dollard = new System.Windows.Forms.TextBox();
            this.lbl1Dollard = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txt1Dollard = new System.Windows.Forms.TextBox();
            this.lbl50Sous = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txt50Sous = new System.Windows.Forms.TextBox();
            this.lbl25Sous = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt25Sous = new System.Windows.Forms.TextBox();
            this.lbl10Sous = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt10Sous = new System.Windows.Forms.TextBox();
            this.lbl5Sous = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt5Sous = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtMontantTotal = new System.Windows.Forms.TextBox();
            this.lblFondCaisse = new System.Windows.Forms.Label();
            this.lblMontantTotal = new System.Windows.Forms.Label();
            this.txtFondCaisse = new System.Windows.Forms.TextBox();
            this.dgvAutres = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colMontant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNoClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.dateDate = new ControlesRensatix.ChoixDate();
            this.lblFolio = new System.Windows.Forms.Label();
            this.lblNoIdCaisse = new System.Windows.Forms.Label();
            this.lblNomMembre = new System.Windows.Forms.Label();
            this.lblNomCaisseMembre = new System.Windows.Forms.Label();
            this.txtFolio = new System.Windows.Forms.TextBox();
            this.txtNumIdCaisse = new System.Windows.Forms.TextBox();
            this.txtNomMembre = new System.Windows.Forms.TextBox();
            this.txtNomCaisseMembre = new System.Windows.Forms.TextBox();
            this.cmbSuccursales = new System.Windows.Forms.ComboBox();
            this.lblSuccursales = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.lblTotalComptant = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAchatPetiteCaisse = new System.Windows.Forms.Label();
            this.txtAchatPetiteCaisse = new System.Windows.Forms.TextBox();
            this.txtMontantDepart = new System.Windows.Forms.TextBox();
            this.lblMontantDepart = new System.Windows.Forms.Label();
            this.btnVideo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAutres)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1158, 28);
            this.qRibbonCaption1.TabIndex = 17;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Balance de caisse";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("c1ae7f62-809a-4288-b7e4-7cae6d191c3f");
            this.qToolBar1.Size = new System.Drawing.Size(537, 30);
            this.qToolBar1.TabIndex = 18;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnregistrer,
            this.qitmImprimer,
            this.qitmImporter,
            this.qitmBordereau});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.ItemName = "qQuitter";
            this.qitmQuitter.Title = "Quitter";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.ItemName = "qEnregistrer";
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.ItemName = "qImprimer";
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmImporter
            // 
            this.qitmImporter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporter.Icon")));
            this.qitmImporter.Title = "Importer du journal des paiements";
            this.qitmImporter.MenuItemActivating += new Qios.DevSuite.Components.QMenuCancelEventHandler(this.qitmImporter_MenuItemActivating);
            // 
            // qitmBordereau
            // 
            this.qitmBordereau.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmBordereau.Icon")));
            this.qitmBordereau.Title = "Bordereau";
            this.qitmBordereau.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qtimBordereau_MenuItemActivated);
            // 
            // lbl100Dollard
            // 
            this.lbl100Dollard.AutoSize = true;
            this.lbl100Dollard.Location = new System.Drawing.Point(462, 151);
            this.lbl100Dollard.Name = "lbl100Dollard";
            this.lbl100Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl100Dollard.TabIndex = 83;
            this.lbl100Dollard.Text = "label21";
            this.lbl100Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(298, 151);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(35, 15);
            this.label22.TabIndex = 82;
            this.label22.Text = "100$";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt100Dollard
            // 
            this.txt100Dollard.Location = new System.Drawing.Point(339, 148);
            this.txt100Dollard.Name = "txt100Dollard";
            this.txt100Dollard.Size = new System.Drawing.Size(116, 21);
            this.txt100Dollard.TabIndex = 10;
            this.txt100Dollard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt100Dollard.Validating += new System.ComponentModel.CancelEventHandler(this.txt100Dollard_Validating);
            // 
            // lbl50Dollard
            // 
            this.lbl50Dollard.AutoSize = true;
            this.lbl50Dollard.Location = new System.Drawing.Point(462, 121);
            this.lbl50Dollard.Name = "lbl50Dollard";
            this.lbl50Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl50Dollard.TabIndex = 80;
            this.lbl50Dollard.Text = "label19";
            this.lbl50Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(305, 121);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 15);
            this.label20.TabIndex = 79;
            this.label20.Text = "50$";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt50Dollard
            // 
            this.txt50Dollard.Location = new System.Drawing.Point(339, 118);
            this.txt50Dollard.Name = "txt50Dollard";
            this.txt50Dollard.Size = new System.Drawing.Size(116, 21);
            this.txt50Dollard.TabIndex = 9;
            this.txt50Dollard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt50Dollard.Validating += new System.ComponentModel.CancelEventHandler(this.txt50Dollard_Validating);
            // 
            // lbl20Dollard
            // 
            this.lbl20Dollard.AutoSize = true;
            this.lbl20Dollard.Location = new System.Drawing.Point(462, 90);
            this.lbl20Dollard.Name = "lbl20Dollard";
            this.lbl20Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl20Dollard.TabIndex = 77;
            this.lbl20Dollard.Text = "label17";
            this.lbl20Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(305, 91);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(28, 15);
            this.label18.TabIndex = 76;
            this.label18.Text = "20$";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt20Dollard
            // 
            this.txt20Dollard.Location = new System.Drawing.Point(339, 88);
            this.txt20Dollard.Name = "txt20Dollard";
            this.txt20Dollard.Size = new System.Drawing.Size(116, 21);
            this.txt20Dollard.TabIndex = 8;
            this.txt20Dollard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt20Dollard.Validating += new System.ComponentModel.CancelEventHandler(this.txt20Dollard_Validating);
            // 
            // lbl10Dollard
            // 
            this.lbl10Dollard.AutoSize = true;
            this.lbl10Dollard.Location = new System.Drawing.Point(462, 60);
            this.lbl10Dollard.Name = "lbl10Dollard";
            this.lbl10Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl10Dollard.TabIndex = 74;
            this.lbl10Dollard.Text = "label15";
            this.lbl10Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(305, 61);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(28, 15);
            this.label16.TabIndex = 73;
            this.label16.Text = "10$";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt10Dollard
            // 
            this.txt10Dollard.Location = new System.Drawing.Point(339, 58);
            this.txt10Dollard.Name = "txt10Dollard";
            this.txt10Dollard.Size = new System.Drawing.Size(116, 21);
            this.txt10Dollard.TabIndex = 7;
            this.txt10Dollard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt10Dollard.Validating += new System.ComponentModel.CancelEventHandler(this.txt10Dollard_Validating);
            // 
            // lbl5Dollard
            // 
            this.lbl5Dollard.AutoSize = true;
            this.lbl5Dollard.Location = new System.Drawing.Point(462, 29);
            this.lbl5Dollard.Name = "lbl5Dollard";
            this.lbl5Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl5Dollard.TabIndex = 71;
            this.lbl5Dollard.Text = "label13";
            this.lbl5Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(312, 30);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 15);
            this.label14.TabIndex = 70;
            this.label14.Text = "5$";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt5Dollard
            // 
            this.txt5Dollard.Location = new System.Drawing.Point(339, 28);
            this.txt5Dollard.Name = "txt5Dollard";
            this.txt5Dollard.Size = new System.Drawing.Size(116, 21);
            this.txt5Dollard.TabIndex = 6;
            this.txt5Dollard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt5Dollard.Validating += new System.ComponentModel.CancelEventHandler(this.txt5Dollard_Validating);
            // 
            // lbl2Dollard
            // 
            this.lbl2Dollard.AutoSize = true;
            this.lbl2Dollard.Location = new System.Drawing.Point(192, 151);
            this.lbl2Dollard.Name = "lbl2Dollard";
            this.lbl2Dollard.Size = new System.Drawing.Size(48, 15);
            this.lbl2Dollard.TabIndex = 68;
            this.lbl2Dollard.Text = "label11";
            this.lbl2Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 151);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(21, 15);
            this.label12.TabIndex = 67;
            this.label12.Text = "2$";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt2Dollard
            // 
            this.txt2Dollard.Location = new System.Drawing.Point(68, 148);
            this.txt2Dollard.Name = "txt2Dollard";
            this.txt2Dollard.Size = new System.Drawing.Size(116, 21);
            this.txt2Dollard.TabIndex = 5;
            this.txt2Dollard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt2Dollard.Validating += new System.ComponentModel.CancelEventHandler(this.txt2Dollard_Validating);
            // 
            // lbl1Dollard
            // 
            this.lbl1Dollard.AutoSize = true;
            this.lbl1Dollard.Location = new System.Drawing.Point(192, 121);
            this.lbl1Dollard.Name = "lbl1Dollard";
            this.lbl1Dollard.Size = new System.Drawing.Size(41, 15);
            this.lbl1Dollard.TabIndex = 65;
            this.lbl1Dollard.Text = "label9";
            this.lbl1Dollard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 121);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 15);
            this.label10.TabIndex = 64;
            this.label10.Text = "1$";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt1Dollard
            // 
            this.txt1Dollard.Location = new System.Drawing.Point(68, 118);
            this.txt1Dollard.Name = "txt1Dollard";
            this.txt1Dollard.Size = new System.Drawing.Size(116, 21);
            this.txt1Dollard.TabIndex = 4;
            this.txt1Dollard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt1Dollard.Validating += new System.ComponentModel.CancelEventHandler(this.txt1Dollard_Validating);
            // 
            // lbl50Sous
            // 
            this.lbl50Sous.AutoSize = true;
            this.lbl50Sous.Location = new System.Drawing.Point(192, 201);
            this.lbl50Sous.Name = "lbl50Sous";
            this.lbl50Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl50Sous.TabIndex = 62;
            this.lbl50Sous.Text = "label7";
            this.lbl50Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl50Sous.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 201);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 15);
            this.label8.TabIndex = 61;
            this.label8.Text = "50¢";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Visible = false;
            // 
            // txt50Sous
            // 
            this.txt50Sous.Location = new System.Drawing.Point(68, 199);
            this.txt50Sous.Name = "txt50Sous";
            this.txt50Sous.Size = new System.Drawing.Size(116, 21);
            this.txt50Sous.TabIndex = 3;
            this.txt50Sous.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt50Sous.Visible = false;
            this.txt50Sous.Validating += new System.ComponentModel.CancelEventHandler(this.txt50Sous_Validating);
            // 
            // lbl25Sous
            // 
            this.lbl25Sous.AutoSize = true;
            this.lbl25Sous.Location = new System.Drawing.Point(192, 89);
            this.lbl25Sous.Name = "lbl25Sous";
            this.lbl25Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl25Sous.TabIndex = 59;
            this.lbl25Sous.Text = "label5";
            this.lbl25Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 15);
            this.label6.TabIndex = 58;
            this.label6.Text = "25¢";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt25Sous
            // 
            this.txt25Sous.Location = new System.Drawing.Point(68, 87);
            this.txt25Sous.Name = "txt25Sous";
            this.txt25Sous.Size = new System.Drawing.Size(116, 21);
            this.txt25Sous.TabIndex = 2;
            this.txt25Sous.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt25Sous.Validating += new System.ComponentModel.CancelEventHandler(this.txt25Sous_Validating);
            // 
            // lbl10Sous
            // 
            this.lbl10Sous.AutoSize = true;
            this.lbl10Sous.Location = new System.Drawing.Point(192, 59);
            this.lbl10Sous.Name = "lbl10Sous";
            this.lbl10Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl10Sous.TabIndex = 56;
            this.lbl10Sous.Text = "label3";
            this.lbl10Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 15);
            this.label4.TabIndex = 55;
            this.label4.Text = "10¢";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt10Sous
            // 
            this.txt10Sous.Location = new System.Drawing.Point(68, 57);
            this.txt10Sous.Name = "txt10Sous";
            this.txt10Sous.Size = new System.Drawing.Size(116, 21);
            this.txt10Sous.TabIndex = 1;
            this.txt10Sous.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt10Sous.Validating += new System.ComponentModel.CancelEventHandler(this.txt10Sous_Validating);
            // 
            // lbl5Sous
            // 
            this.lbl5Sous.AutoSize = true;
            this.lbl5Sous.Location = new System.Drawing.Point(192, 28);
            this.lbl5Sous.Name = "lbl5Sous";
            this.lbl5Sous.Size = new System.Drawing.Size(41, 15);
            this.lbl5Sous.TabIndex = 53;
            this.lbl5Sous.Text = "label2";
            this.lbl5Sous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 15);
            this.label1.TabIndex = 52;
            this.label1.Text = "5¢";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt5Sous
            // 
            this.txt5Sous.Location = new System.Drawing.Point(68, 27);
            this.txt5Sous.Name = "txt5Sous";
            this.txt5Sous.Size = new System.Drawing.Size(116, 21);
            this.txt5Sous.TabIndex = 0;
            this.txt5Sous.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt5Sous.Validating += new System.ComponentModel.CancelEventHandler(this.txt5Sous_Validating);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(565, 196);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(34, 15);
            this.lblTotal.TabIndex = 90;
            this.lblTotal.Text = "Total";
            // 
            // txtTotal
            // 
            this.txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.Location = new System.Drawing.Point(674, 191);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(116, 24);
            this.txtTotal.TabIndex = 89;
            this.txtTotal.TabStop = false;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMontantTotal
            // 
            this.txtMontantTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMontantTotal.Location = new System.Drawing.Point(674, 131);
            this.txtMontantTotal.Name = "txtMontantTotal";
            this.txtMontantTotal.ReadOnly = true;
            this.txtMontantTotal.Size = new System.Drawing.Size(116, 24);
            this.txtMontantTotal.TabIndex = 85;
            this.txtMontantTotal.TabStop = false;
            this.txtMontantTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFondCaisse
            // 
            this.lblFondCaisse.AutoSize = true;
            this.lblFondCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFondCaisse.Location = new System.Drawing.Point(77, 68);
            this.lblFondCaisse.Name = "lblFondCaisse";
            this.lblFondCaisse.Size = new System.Drawing.Size(90, 15);
            this.lblFondCaisse.TabIndex = 88;
            this.lblFondCaisse.Text = "Fond de caisse";
            // 
            // lblMontantTotal
            // 
            this.lblMontantTotal.AutoSize = true;
            this.lblMontantTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMontantTotal.Location = new System.Drawing.Point(565, 136);
            this.lblMontantTotal.Name = "lblMontantTotal";
            this.lblMontantTotal.Size = new System.Drawing.Size(78, 15);
            this.lblMontantTotal.TabIndex = 86;
            this.lblMontantTotal.Text = "Montant total";
            // 
            // txtFondCaisse
            // 
            this.txtFondCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFondCaisse.Location = new System.Drawing.Point(80, 83);
            this.txtFondCaisse.Name = "txtFondCaisse";
            this.txtFondCaisse.Size = new System.Drawing.Size(116, 24);
            this.txtFondCaisse.TabIndex = 11;
            this.txtFondCaisse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFondCaisse.Validating += new System.ComponentModel.CancelEventHandler(this.txtFondCaisse_Validating);
            // 
            // dgvAutres
            // 
            this.dgvAutres.AllowUserToDeleteRows = false;
            this.dgvAutres.AllowUserToResizeColumns = false;
            this.dgvAutres.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvAutres.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAutres.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAutres.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAutres.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAutres.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAutres.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAutres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAutres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colid,
            this.colType,
            this.colMontant,
            this.colNoClient,
            this.colCommentaire,
            this.btnSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAutres.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAutres.EnableHeadersVisualStyles = false;
            this.dgvAutres.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAutres.Location = new System.Drawing.Point(80, 331);
            this.dgvAutres.MultiSelect = false;
            this.dgvAutres.Name = "dgvAutres";
            this.dgvAutres.RowHeadersVisible = false;
            this.dgvAutres.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAutres.Size = new System.Drawing.Size(710, 285);
            this.dgvAutres.TabIndex = 16;
            this.dgvAutres.TabStop = false;
            this.dgvAutres.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvAutres_CellBeginEdit);
            this.dgvAutres.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAutres_CellClick);
            this.dgvAutres.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAutres_CellEndEdit);
            this.dgvAutres.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAutres_DataError);
            // 
            // colid
            // 
            this.colid.HeaderText = "IdDetailBalance";
            this.colid.Name = "colid";
            this.colid.ReadOnly = true;
            this.colid.Visible = false;
            this.colid.Width = 35;
            // 
            // colType
            // 
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.Width = 175;
            // 
            // colMontant
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMontant.DefaultCellStyle = dataGridViewCellStyle4;
            this.colMontant.HeaderText = "Montant";
            this.colMontant.Name = "colMontant";
            this.colMontant.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMontant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colNoClient
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colNoClient.DefaultCellStyle = dataGridViewCellStyle5;
            this.colNoClient.HeaderText = "Numéro du client";
            this.colNoClient.Name = "colNoClient";
            this.colNoClient.Width = 150;
            // 
            // colCommentaire
            // 
            this.colCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCommentaire.HeaderText = "Commentaire";
            this.colCommentaire.Name = "colCommentaire";
            this.colCommentaire.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCommentaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.HeaderText = "";
            this.btnSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.btnSupprimer.Width = 30;
            // 
            // dateDate
            // 
            this.dateDate.AutoSize = true;
            this.dateDate.CalendrierOuvert = false;
            this.dateDate.Date = new System.DateTime(2016, 3, 9, 0, 0, 0, 0);
            this.dateDate.DateSaisie = "09032016";
            this.dateDate.DateTexte = "9 March 2016";
            this.dateDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dateDate.FormatAfficheDate = null;
            this.dateDate.Location = new System.Drawing.Point(674, 68);
            this.dateDate.MinimumSize = new System.Drawing.Size(27, 27);
            this.dateDate.Name = "dateDate";
            this.dateDate.Size = new System.Drawing.Size(165, 27);
            this.dateDate.TabIndex = 92;
            this.dateDate.TabStop = false;
            this.dateDate.DateValide += new System.EventHandler(this.dateDate_DateValide);
            // 
            // lblFolio
            // 
            this.lblFolio.AutoSize = true;
            this.lblFolio.Location = new System.Drawing.Point(820, 135);
            this.lblFolio.Name = "lblFolio";
            this.lblFolio.Size = new System.Drawing.Size(113, 15);
            this.lblFolio.TabIndex = 95;
            this.lblFolio.Text = "Numéro de compte";
            this.lblFolio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNoIdCaisse
            // 
            this.lblNoIdCaisse.Location = new System.Drawing.Point(820, 157);
            this.lblNoIdCaisse.Name = "lblNoIdCaisse";
            this.lblNoIdCaisse.Size = new System.Drawing.Size(141, 34);
            this.lblNoIdCaisse.TabIndex = 96;
            this.lblNoIdCaisse.Text = "N° d'identification de l'institution financière";
            this.lblNoIdCaisse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNomMembre
            // 
            this.lblNomMembre.AutoSize = true;
            this.lblNomMembre.Location = new System.Drawing.Point(820, 195);
            this.lblNomMembre.Name = "lblNomMembre";
            this.lblNomMembre.Size = new System.Drawing.Size(155, 15);
            this.lblNomMembre.TabIndex = 97;
            this.lblNomMembre.Text = "Nom du titulaire du compte";
            this.lblNomMembre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNomCaisseMembre
            // 
            this.lblNomCaisseMembre.Location = new System.Drawing.Point(820, 218);
            this.lblNomCaisseMembre.Name = "lblNomCaisseMembre";
            this.lblNomCaisseMembre.Size = new System.Drawing.Size(141, 33);
            this.lblNomCaisseMembre.TabIndex = 98;
            this.lblNomCaisseMembre.Text = "Nom de l'institution financière";
            this.lblNomCaisseMembre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFolio
            // 
            this.txtFolio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFolio.Location = new System.Drawing.Point(981, 131);
            this.txtFolio.Name = "txtFolio";
            this.txtFolio.Size = new System.Drawing.Size(163, 24);
            this.txtFolio.TabIndex = 12;
            this.txtFolio.TabStop = false;
            // 
            // txtNumIdCaisse
            // 
            this.txtNumIdCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumIdCaisse.Location = new System.Drawing.Point(981, 161);
            this.txtNumIdCaisse.Name = "txtNumIdCaisse";
            this.txtNumIdCaisse.Size = new System.Drawing.Size(163, 24);
            this.txtNumIdCaisse.TabIndex = 13;
            this.txtNumIdCaisse.TabStop = false;
            // 
            // txtNomMembre
            // 
            this.txtNomMembre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomMembre.Location = new System.Drawing.Point(981, 191);
            this.txtNomMembre.Name = "txtNomMembre";
            this.txtNomMembre.Size = new System.Drawing.Size(163, 24);
            this.txtNomMembre.TabIndex = 14;
            this.txtNomMembre.TabStop = false;
            // 
            // txtNomCaisseMembre
            // 
            this.txtNomCaisseMembre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomCaisseMembre.Location = new System.Drawing.Point(981, 221);
            this.txtNomCaisseMembre.Name = "txtNomCaisseMembre";
            this.txtNomCaisseMembre.Size = new System.Drawing.Size(163, 24);
            this.txtNomCaisseMembre.TabIndex = 15;
            this.txtNomCaisseMembre.TabStop = false;
            // 
            // cmbSuccursales
            // 
            this.cmbSuccursales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursales.FormattingEnabled = true;
            this.cmbSuccursales.Location = new System.Drawing.Point(674, 39);
            this.cmbSuccursales.Name = "cmbSuccursales";
            this.cmbSuccursales.Size = new System.Drawing.Size(165, 23);
            this.cmbSuccursales.TabIndex = 103;
            this.cmbSuccursales.TabStop = false;
            this.cmbSuccursales.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursales_SelectedIndexChanged);
            // 
            // lblSuccursales
            // 
            this.lblSuccursales.AutoSize = true;
            this.lblSuccursales.Location = new System.Drawing.Point(574, 42);
            this.lblSuccursales.Name = "lblSuccursales";
            this.lblSuccursales.Size = new System.Drawing.Size(74, 15);
            this.lblSuccursales.TabIndex = 104;
            this.lblSuccursales.Text = "Succursales";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(574, 72);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(33, 15);
            this.lblDate.TabIndex = 105;
            this.lblDate.Text = "Date";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblTotalComptant);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txt2Dollard);
            this.groupBox1.Controls.Add(this.txt5Sous);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lbl5Sous);
            this.groupBox1.Controls.Add(this.txt10Sous);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lbl10Sous);
            this.groupBox1.Controls.Add(this.txt25Sous);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lbl25Sous);
            this.groupBox1.Controls.Add(this.txt50Sous);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.lbl50Sous);
            this.groupBox1.Controls.Add(this.txt1Dollard);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.lbl1Dollard);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.lbl2Dollard);
            this.groupBox1.Controls.Add(this.txt5Dollard);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.lbl100Dollard);
            this.groupBox1.Controls.Add(this.lbl5Dollard);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.txt10Dollard);
            this.groupBox1.Controls.Add(this.txt100Dollard);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.lbl50Dollard);
            this.groupBox1.Controls.Add(this.lbl10Dollard);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.txt20Dollard);
            this.groupBox1.Controls.Add(this.txt50Dollard);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.lbl20Dollard);
            this.groupBox1.Location = new System.Drawing.Point(12, 109);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(525, 216);
            this.groupBox1.TabIndex = 106;
            // 
            // lblTotalComptant
            // 
            this.lblTotalComptant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalComptant.Location = new System.Drawing.Point(339, 180);
            this.lblTotalComptant.Name = "lblTotalComptant";
            this.lblTotalComptant.Size = new System.Drawing.Size(116, 18);
            this.lblTotalComptant.TabIndex = 85;
            this.lblTotalComptant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(294, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 15);
            this.label2.TabIndex = 84;
            this.label2.Text = "Total";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAchatPetiteCaisse
            // 
            this.lblAchatPetiteCaisse.AutoSize = true;
            this.lblAchatPetiteCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAchatPetiteCaisse.Location = new System.Drawing.Point(348, 68);
            this.lblAchatPetiteCaisse.Name = "lblAchatPetiteCaisse";
            this.lblAchatPetiteCaisse.Size = new System.Drawing.Size(108, 15);
            this.lblAchatPetiteCaisse.TabIndex = 108;
            this.lblAchatPetiteCaisse.Text = "Achat petite caisse";
            // 
            // txtAchatPetiteCaisse
            // 
            this.txtAchatPetiteCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAchatPetiteCaisse.Location = new System.Drawing.Point(351, 83);
            this.txtAchatPetiteCaisse.Name = "txtAchatPetiteCaisse";
            this.txtAchatPetiteCaisse.Size = new System.Drawing.Size(116, 24);
            this.txtAchatPetiteCaisse.TabIndex = 12;
            this.txtAchatPetiteCaisse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAchatPetiteCaisse.Validating += new System.ComponentModel.CancelEventHandler(this.txtAchatPetiteCaisse_Validating);
            // 
            // txtMontantDepart
            // 
            this.txtMontantDepart.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMontantDepart.Location = new System.Drawing.Point(674, 161);
            this.txtMontantDepart.Name = "txtMontantDepart";
            this.txtMontantDepart.ReadOnly = true;
            this.txtMontantDepart.Size = new System.Drawing.Size(116, 24);
            this.txtMontantDepart.TabIndex = 109;
            this.txtMontantDepart.TabStop = false;
            this.txtMontantDepart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMontantDepart
            // 
            this.lblMontantDepart.AutoSize = true;
            this.lblMontantDepart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMontantDepart.Location = new System.Drawing.Point(565, 166);
            this.lblMontantDepart.Name = "lblMontantDepart";
            this.lblMontantDepart.Size = new System.Drawing.Size(107, 15);
            this.lblMontantDepart.TabIndex = 110;
            this.lblMontantDepart.Text = "Montant de départ";
            // 
            // btnVideo
            // 
            this.btnVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVideo.FlatAppearance.BorderSize = 0;
            this.btnVideo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVideo.Image = ((System.Drawing.Image)(resources.GetObject("btnVideo.Image")));
            this.btnVideo.Location = new System.Drawing.Point(1101, 31);
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(43, 37);
            this.btnVideo.TabIndex = 111;
            this.btnVideo.TabStop = false;
            this.btnVideo.UseVisualStyleBackColor = true;
            this.btnVideo.Visible = false;
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // frmBalance2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1158, 635);
            this.Controls.Add(this.btnVideo);
            this.Controls.Add(this.txtMontantDepart);
            this.Controls.Add(this.lblMontantDepart);
            this.Controls.Add(this.lblAchatPetiteCaisse);
            this.Controls.Add(this.txtAchatPetiteCaisse);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblSuccursales);
            this.Controls.Add(this.cmbSuccursales);
            this.Controls.Add(this.txtNomCaisseMembre);
            this.Controls.Add(this.txtNomMembre);
            this.Controls.Add(this.txtNumIdCaisse);
            this.Controls.Add(this.txtFolio);
            this.Controls.Add(this.lblNomCaisseMembre);
            this.Controls.Add(this.lblNomMembre);
            this.Controls.Add(this.lblNoIdCaisse);
            this.Controls.Add(this.lblFolio);
            this.Controls.Add(this.dateDate);
            this.Controls.Add(this.dgvAutres);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtMontantTotal);
            this.Controls.Add(this.lblFondCaisse);
            this.Controls.Add(this.lblMontantTotal);
            this.Controls.Add(this.txtFondCaisse);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmBalance2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balance de caisse";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBalance2_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAutres)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label lbl100Dollard;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txt100Dollard;
        private System.Windows.Forms.Label lbl50Dollard;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txt50Dollard;
        private System.Windows.Forms.Label lbl20Dollard;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txt20Dollard;
        private System.Windows.Forms.Label lbl10Dollard;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txt10Dollard;
        private System.Windows.Forms.Label lbl5Dollard;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txt5Dollard;
        private System.Windows.Forms.Label lbl2Dollard;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txt2Dollard;
        private System.Windows.Forms.Label lbl1Dollard;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txt1Dollard;
        private System.Windows.Forms.Label lbl50Sous;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txt50Sous;
        private System.Windows.Forms.Label lbl25Sous;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt25Sous;
        private System.Windows.Forms.Label lbl10Sous;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt10Sous;
        private System.Windows.Forms.Label lbl5Sous;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt5Sous;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtMontantTotal;
        private System.Windows.Forms.Label lblFondCaisse;
        private System.Windows.Forms.Label lblMontantTotal;
        private System.Windows.Forms.TextBox txtFondCaisse;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvAutres;
        private ControlesRensatix.ChoixDate dateDate;
        private System.Windows.Forms.Label lblFolio;
        private System.Windows.Forms.Label lblNoIdCaisse;
        private System.Windows.Forms.Label lblNomMembre;
        private System.Windows.Forms.Label lblNomCaisseMembre;
        private System.Windows.Forms.TextBox txtFolio;
        private System.Windows.Forms.TextBox txtNumIdCaisse;
        private System.Windows.Forms.TextBox txtNomMembre;
        private System.Windows.Forms.TextBox txtNomCaisseMembre;
        private System.Windows.Forms.ComboBox cmbSuccursales;
        private System.Windows.Forms.Label lblSuccursales;
        private Qios.DevSuite.Components.QToolItem qitmImporter;
        private Qios.DevSuite.Components.QToolItem qitmBordereau;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colid;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMontant;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNoClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCommentaire;
        private System.Windows.Forms.DataGridViewImageColumn btnSupprimer;
        private System.Windows.Forms.Label lblAchatPetiteCaisse;
        private System.Windows.Forms.TextBox txtAchatPetiteCaisse;
        private System.Windows.Forms.TextBox txtMontantDepart;
        private System.Windows.Forms.Label lblMontantDepart;
        private System.Windows.Forms.Label lblTotalComptant;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnVideo;
    }
}
