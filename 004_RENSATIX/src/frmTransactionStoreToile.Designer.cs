namespace RENSATIX
{
    partial class frmTransactionStoreToile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransactionStoreToile));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmParametre = new Qios.DevSuite.Components.QToolItem(this.components);
            this.pnlAltex = new RENSATIX.Flickering.CustomPanel();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabFrancais = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnAltexRailMotorise = new System.Windows.Forms.Button();
            this.btnAltexCSCCMOCTPCMDN = new System.Windows.Forms.Button();
            this.btnAltexChainetteABABA = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAltexTFM = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAltexDISM = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAltexDISB = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAltexALALO = new System.Windows.Forms.Button();
            this.btnAltexMotoALALO = new System.Windows.Forms.Button();
            this.btnAltexABABA = new System.Windows.Forms.Button();
            this.btnAltexElement = new System.Windows.Forms.Button();
            this.btnAltexTRTRCTAS = new System.Windows.Forms.Button();
            this.btnAltexPCTFMSRIPAP = new System.Windows.Forms.Button();
            this.tabAnglais = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnAltexRailMotoriseEn = new System.Windows.Forms.Button();
            this.btnAltexTFMEn = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAltexDISMEn = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAltexDISBEn = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btnHelpAltexEn = new System.Windows.Forms.Button();
            this.btnAltexABMEn = new System.Windows.Forms.Button();
            this.btnAltexImaginX = new System.Windows.Forms.Button();
            this.btnAltexABREn = new System.Windows.Forms.Button();
            this.btnAlextElementsEn = new System.Windows.Forms.Button();
            this.btnAltexABTEn = new System.Windows.Forms.Button();
            this.btnAltexATXMEn = new System.Windows.Forms.Button();
            this.pnlHunterDouglas = new RENSATIX.Flickering.CustomPanel();
            this.btnFormulaireGeneralHunterDouglas = new System.Windows.Forms.Button();
            this.btnPortailWebHunterDouglas = new System.Windows.Forms.Button();
            this.dgvFournisseur = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.Col01 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Col02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col03 = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlComplete = new RENSATIX.Flickering.CustomPanel();
            this.lblComplete = new System.Windows.Forms.Label();
            this.btnRecommencer = new System.Windows.Forms.Button();
            this.btnModifier = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlAltex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabFrancais.SuspendLayout();
            this.tabAnglais.SuspendLayout();
            this.pnlHunterDouglas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseur)).BeginInit();
            this.pnlComplete.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(746, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "Formulaires de commande pour Store / Toile";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("b2d9791c-1fa4-426f-9554-9485b2511618");
            this.qToolBar1.Size = new System.Drawing.Size(170, 30);
            this.qToolBar1.TabIndex = 3;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Enabled = false;
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(12, 85);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(175, 21);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "Toile Ambio Standard";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 557);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(364, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "* Veuillez sélectionner votre fournisseur et compléter le formulaire";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar2.Location = new System.Drawing.Point(174, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("b2d9791c-1fa4-426f-9554-9485b2511618");
            this.qToolBar2.Size = new System.Drawing.Size(95, 30);
            this.qToolBar2.TabIndex = 13;
            this.qToolBar2.Text = "qToolBar2";
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmParametre});
            // 
            // qitmParametre
            // 
            this.qitmParametre.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParametre.Icon")));
            this.qitmParametre.Title = "Paramètre";
            this.qitmParametre.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmParametre_MenuItemActivated);
            // 
            // pnlAltex
            // 
            this.pnlAltex.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pnlAltex.Controls.Add(this.customTabCtrl1);
            this.pnlAltex.Location = new System.Drawing.Point(384, 118);
            this.pnlAltex.Name = "pnlAltex";
            this.pnlAltex.Size = new System.Drawing.Size(349, 396);
            this.pnlAltex.TabIndex = 6;
            this.pnlAltex.Visible = false;
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(334, 386);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.Controls.Add(this.tabFrancais);
            this.customTabCtrl1.Controls.Add(this.tabAnglais);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(6, 3);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(334, 386);
            this.customTabCtrl1.TabIndex = 25;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabFrancais
            // 
            this.tabFrancais.Controls.Add(this.btnAltexRailMotorise);
            this.tabFrancais.Controls.Add(this.btnAltexCSCCMOCTPCMDN);
            this.tabFrancais.Controls.Add(this.btnAltexChainetteABABA);
            this.tabFrancais.Controls.Add(this.label8);
            this.tabFrancais.Controls.Add(this.btnAltexTFM);
            this.tabFrancais.Controls.Add(this.label2);
            this.tabFrancais.Controls.Add(this.btnAltexDISM);
            this.tabFrancais.Controls.Add(this.label3);
            this.tabFrancais.Controls.Add(this.btnAltexDISB);
            this.tabFrancais.Controls.Add(this.label4);
            this.tabFrancais.Controls.Add(this.btnHelp);
            this.tabFrancais.Controls.Add(this.btnAltexALALO);
            this.tabFrancais.Controls.Add(this.btnAltexMotoALALO);
            this.tabFrancais.Controls.Add(this.btnAltexABABA);
            this.tabFrancais.Controls.Add(this.btnAltexElement);
            this.tabFrancais.Controls.Add(this.btnAltexTRTRCTAS);
            this.tabFrancais.Controls.Add(this.btnAltexPCTFMSRIPAP);
            this.tabFrancais.Image = null;
            this.tabFrancais.ImageSize = new System.Drawing.Size(16, 16);
            this.tabFrancais.Location = new System.Drawing.Point(0, 23);
            this.tabFrancais.Name = "tabFrancais";
            this.tabFrancais.ShowCloseButton = true;
            this.tabFrancais.Size = new System.Drawing.Size(334, 363);
            this.tabFrancais.TabIndex = 1;
            this.tabFrancais.Text = "Français";
            this.tabFrancais.ThemesEnabled = false;
            // 
            // btnAltexRailMotorise
            // 
            this.btnAltexRailMotorise.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexRailMotorise.FlatAppearance.BorderSize = 0;
            this.btnAltexRailMotorise.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexRailMotorise.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexRailMotorise.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexRailMotorise.Image")));
            this.btnAltexRailMotorise.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexRailMotorise.Location = new System.Drawing.Point(182, 126);
            this.btnAltexRailMotorise.Name = "btnAltexRailMotorise";
            this.btnAltexRailMotorise.Size = new System.Drawing.Size(145, 47);
            this.btnAltexRailMotorise.TabIndex = 44;
            this.btnAltexRailMotorise.Text = "Altex Rail à draperies motorisé";
            this.btnAltexRailMotorise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexRailMotorise.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexRailMotorise.UseVisualStyleBackColor = true;
            this.btnAltexRailMotorise.Click += new System.EventHandler(this.btnAltexRailMotorise_Click);
            // 
            // btnAltexCSCCMOCTPCMDN
            // 
            this.btnAltexCSCCMOCTPCMDN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexCSCCMOCTPCMDN.FlatAppearance.BorderSize = 0;
            this.btnAltexCSCCMOCTPCMDN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexCSCCMOCTPCMDN.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexCSCCMOCTPCMDN.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexCSCCMOCTPCMDN.Image")));
            this.btnAltexCSCCMOCTPCMDN.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexCSCCMOCTPCMDN.Location = new System.Drawing.Point(17, 157);
            this.btnAltexCSCCMOCTPCMDN.Name = "btnAltexCSCCMOCTPCMDN";
            this.btnAltexCSCCMOCTPCMDN.Size = new System.Drawing.Size(168, 53);
            this.btnAltexCSCCMOCTPCMDN.TabIndex = 43;
            this.btnAltexCSCCMOCTPCMDN.Text = "Altex CSC-CMO CTP-CMDN";
            this.btnAltexCSCCMOCTPCMDN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexCSCCMOCTPCMDN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexCSCCMOCTPCMDN.UseVisualStyleBackColor = true;
            this.btnAltexCSCCMOCTPCMDN.Click += new System.EventHandler(this.btnCSCCMOCTPCMDN_Click);
            // 
            // btnAltexChainetteABABA
            // 
            this.btnAltexChainetteABABA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexChainetteABABA.FlatAppearance.BorderSize = 0;
            this.btnAltexChainetteABABA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexChainetteABABA.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexChainetteABABA.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexChainetteABABA.Image")));
            this.btnAltexChainetteABABA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexChainetteABABA.Location = new System.Drawing.Point(17, 299);
            this.btnAltexChainetteABABA.Name = "btnAltexChainetteABABA";
            this.btnAltexChainetteABABA.Size = new System.Drawing.Size(132, 25);
            this.btnAltexChainetteABABA.TabIndex = 40;
            this.btnAltexChainetteABABA.Text = "Altex AB-ABA";
            this.btnAltexChainetteABABA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexChainetteABABA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexChainetteABABA.UseVisualStyleBackColor = true;
            this.btnAltexChainetteABABA.Click += new System.EventHandler(this.btnAltexChainetteABABA_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(13, 275);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 20);
            this.label8.TabIndex = 25;
            this.label8.Text = "Avec chainette";
            // 
            // btnAltexTFM
            // 
            this.btnAltexTFM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexTFM.FlatAppearance.BorderSize = 0;
            this.btnAltexTFM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexTFM.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexTFM.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexTFM.Image")));
            this.btnAltexTFM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexTFM.Location = new System.Drawing.Point(17, 131);
            this.btnAltexTFM.Name = "btnAltexTFM";
            this.btnAltexTFM.Size = new System.Drawing.Size(112, 25);
            this.btnAltexTFM.TabIndex = 24;
            this.btnAltexTFM.Text = "Altex TFM";
            this.btnAltexTFM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexTFM.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexTFM.UseVisualStyleBackColor = true;
            this.btnAltexTFM.Click += new System.EventHandler(this.btnAltexTFM_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Résidentiel";
            // 
            // btnAltexDISM
            // 
            this.btnAltexDISM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexDISM.FlatAppearance.BorderSize = 0;
            this.btnAltexDISM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexDISM.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexDISM.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexDISM.Image")));
            this.btnAltexDISM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISM.Location = new System.Drawing.Point(182, 100);
            this.btnAltexDISM.Name = "btnAltexDISM";
            this.btnAltexDISM.Size = new System.Drawing.Size(139, 25);
            this.btnAltexDISM.TabIndex = 23;
            this.btnAltexDISM.Text = "Altex DISM-DAM";
            this.btnAltexDISM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISM.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexDISM.UseVisualStyleBackColor = true;
            this.btnAltexDISM.Click += new System.EventHandler(this.btnAltexDISM_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(191, 212);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(138, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "Impression sur toile";
            // 
            // btnAltexDISB
            // 
            this.btnAltexDISB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexDISB.FlatAppearance.BorderSize = 0;
            this.btnAltexDISB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexDISB.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexDISB.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexDISB.Image")));
            this.btnAltexDISB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISB.Location = new System.Drawing.Point(183, 69);
            this.btnAltexDISB.Name = "btnAltexDISB";
            this.btnAltexDISB.Size = new System.Drawing.Size(138, 25);
            this.btnAltexDISB.TabIndex = 22;
            this.btnAltexDISB.Text = "Altex DISB-DAM";
            this.btnAltexDISB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexDISB.UseVisualStyleBackColor = true;
            this.btnAltexDISB.Click += new System.EventHandler(this.btnAltexDISB_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(13, 212);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 20);
            this.label4.TabIndex = 2;
            this.label4.Text = "Elements";
            // 
            // btnHelp
            // 
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(296, 10);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(25, 25);
            this.btnHelp.TabIndex = 21;
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAltexALALO
            // 
            this.btnAltexALALO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexALALO.FlatAppearance.BorderSize = 0;
            this.btnAltexALALO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexALALO.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexALALO.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexALALO.Image")));
            this.btnAltexALALO.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexALALO.Location = new System.Drawing.Point(17, 38);
            this.btnAltexALALO.Name = "btnAltexALALO";
            this.btnAltexALALO.Size = new System.Drawing.Size(132, 25);
            this.btnAltexALALO.TabIndex = 14;
            this.btnAltexALALO.Text = "Altex ABM-ABAM";
            this.btnAltexALALO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexALALO.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexALALO.UseVisualStyleBackColor = true;
            this.btnAltexALALO.Click += new System.EventHandler(this.btnAltexALALO_Click);
            // 
            // btnAltexMotoALALO
            // 
            this.btnAltexMotoALALO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexMotoALALO.FlatAppearance.BorderSize = 0;
            this.btnAltexMotoALALO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexMotoALALO.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexMotoALALO.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexMotoALALO.Image")));
            this.btnAltexMotoALALO.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexMotoALALO.Location = new System.Drawing.Point(195, 235);
            this.btnAltexMotoALALO.Name = "btnAltexMotoALALO";
            this.btnAltexMotoALALO.Size = new System.Drawing.Size(132, 25);
            this.btnAltexMotoALALO.TabIndex = 18;
            this.btnAltexMotoALALO.Text = "Altex ImaginX";
            this.btnAltexMotoALALO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexMotoALALO.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexMotoALALO.UseVisualStyleBackColor = true;
            this.btnAltexMotoALALO.Click += new System.EventHandler(this.btnAltexMotoALALO_Click);
            // 
            // btnAltexABABA
            // 
            this.btnAltexABABA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexABABA.FlatAppearance.BorderSize = 0;
            this.btnAltexABABA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexABABA.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexABABA.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexABABA.Image")));
            this.btnAltexABABA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABABA.Location = new System.Drawing.Point(17, 69);
            this.btnAltexABABA.Name = "btnAltexABABA";
            this.btnAltexABABA.Size = new System.Drawing.Size(132, 25);
            this.btnAltexABABA.TabIndex = 15;
            this.btnAltexABABA.Text = "Altex ABR";
            this.btnAltexABABA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABABA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexABABA.UseVisualStyleBackColor = true;
            this.btnAltexABABA.Click += new System.EventHandler(this.btnAltexABABA_Click);
            // 
            // btnAltexElement
            // 
            this.btnAltexElement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexElement.FlatAppearance.BorderSize = 0;
            this.btnAltexElement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexElement.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexElement.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexElement.Image")));
            this.btnAltexElement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexElement.Location = new System.Drawing.Point(17, 235);
            this.btnAltexElement.Name = "btnAltexElement";
            this.btnAltexElement.Size = new System.Drawing.Size(129, 25);
            this.btnAltexElement.TabIndex = 2;
            this.btnAltexElement.Text = "Altex Elements";
            this.btnAltexElement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexElement.UseVisualStyleBackColor = true;
            this.btnAltexElement.Click += new System.EventHandler(this.btnAltexElement_Click);
            // 
            // btnAltexTRTRCTAS
            // 
            this.btnAltexTRTRCTAS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexTRTRCTAS.FlatAppearance.BorderSize = 0;
            this.btnAltexTRTRCTAS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexTRTRCTAS.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexTRTRCTAS.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexTRTRCTAS.Image")));
            this.btnAltexTRTRCTAS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexTRTRCTAS.Location = new System.Drawing.Point(17, 100);
            this.btnAltexTRTRCTAS.Name = "btnAltexTRTRCTAS";
            this.btnAltexTRTRCTAS.Size = new System.Drawing.Size(132, 25);
            this.btnAltexTRTRCTAS.TabIndex = 16;
            this.btnAltexTRTRCTAS.Text = "Altex ABT-ABTA";
            this.btnAltexTRTRCTAS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexTRTRCTAS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexTRTRCTAS.UseVisualStyleBackColor = true;
            this.btnAltexTRTRCTAS.Click += new System.EventHandler(this.btnAltexTRTRCTAS_Click);
            // 
            // btnAltexPCTFMSRIPAP
            // 
            this.btnAltexPCTFMSRIPAP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexPCTFMSRIPAP.FlatAppearance.BorderSize = 0;
            this.btnAltexPCTFMSRIPAP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexPCTFMSRIPAP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexPCTFMSRIPAP.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexPCTFMSRIPAP.Image")));
            this.btnAltexPCTFMSRIPAP.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexPCTFMSRIPAP.Location = new System.Drawing.Point(182, 38);
            this.btnAltexPCTFMSRIPAP.Name = "btnAltexPCTFMSRIPAP";
            this.btnAltexPCTFMSRIPAP.Size = new System.Drawing.Size(112, 25);
            this.btnAltexPCTFMSRIPAP.TabIndex = 17;
            this.btnAltexPCTFMSRIPAP.Text = "Altex ATXM";
            this.btnAltexPCTFMSRIPAP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexPCTFMSRIPAP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexPCTFMSRIPAP.UseVisualStyleBackColor = true;
            this.btnAltexPCTFMSRIPAP.Click += new System.EventHandler(this.btnAltexPCTFMSRIPAP_Click);
            // 
            // tabAnglais
            // 
            this.tabAnglais.Controls.Add(this.btnAltexRailMotoriseEn);
            this.tabAnglais.Controls.Add(this.btnAltexTFMEn);
            this.tabAnglais.Controls.Add(this.label5);
            this.tabAnglais.Controls.Add(this.btnAltexDISMEn);
            this.tabAnglais.Controls.Add(this.label6);
            this.tabAnglais.Controls.Add(this.btnAltexDISBEn);
            this.tabAnglais.Controls.Add(this.label7);
            this.tabAnglais.Controls.Add(this.btnHelpAltexEn);
            this.tabAnglais.Controls.Add(this.btnAltexABMEn);
            this.tabAnglais.Controls.Add(this.btnAltexImaginX);
            this.tabAnglais.Controls.Add(this.btnAltexABREn);
            this.tabAnglais.Controls.Add(this.btnAlextElementsEn);
            this.tabAnglais.Controls.Add(this.btnAltexABTEn);
            this.tabAnglais.Controls.Add(this.btnAltexATXMEn);
            this.tabAnglais.Image = null;
            this.tabAnglais.ImageSize = new System.Drawing.Size(16, 16);
            this.tabAnglais.Location = new System.Drawing.Point(0, 23);
            this.tabAnglais.Name = "tabAnglais";
            this.tabAnglais.ShowCloseButton = true;
            this.tabAnglais.Size = new System.Drawing.Size(334, 363);
            this.tabAnglais.TabIndex = 2;
            this.tabAnglais.Text = "Anglais";
            this.tabAnglais.ThemesEnabled = false;
            // 
            // btnAltexRailMotoriseEn
            // 
            this.btnAltexRailMotoriseEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexRailMotoriseEn.FlatAppearance.BorderSize = 0;
            this.btnAltexRailMotoriseEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexRailMotoriseEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexRailMotoriseEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexRailMotoriseEn.Image")));
            this.btnAltexRailMotoriseEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexRailMotoriseEn.Location = new System.Drawing.Point(182, 126);
            this.btnAltexRailMotoriseEn.Name = "btnAltexRailMotoriseEn";
            this.btnAltexRailMotoriseEn.Size = new System.Drawing.Size(145, 47);
            this.btnAltexRailMotoriseEn.TabIndex = 45;
            this.btnAltexRailMotoriseEn.Text = "Altex Rail à draperies motorisé";
            this.btnAltexRailMotoriseEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexRailMotoriseEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexRailMotoriseEn.UseVisualStyleBackColor = true;
            this.btnAltexRailMotoriseEn.Click += new System.EventHandler(this.btnAltexRailMotoriseEn_Click);
            // 
            // btnAltexTFMEn
            // 
            this.btnAltexTFMEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexTFMEn.FlatAppearance.BorderSize = 0;
            this.btnAltexTFMEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexTFMEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexTFMEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexTFMEn.Image")));
            this.btnAltexTFMEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexTFMEn.Location = new System.Drawing.Point(17, 131);
            this.btnAltexTFMEn.Name = "btnAltexTFMEn";
            this.btnAltexTFMEn.Size = new System.Drawing.Size(112, 25);
            this.btnAltexTFMEn.TabIndex = 37;
            this.btnAltexTFMEn.Text = "Altex TFM";
            this.btnAltexTFMEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexTFMEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexTFMEn.UseVisualStyleBackColor = true;
            this.btnAltexTFMEn.Click += new System.EventHandler(this.btnAltexTFMEn_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(13, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 20);
            this.label5.TabIndex = 25;
            this.label5.Text = "Résidentiel";
            // 
            // btnAltexDISMEn
            // 
            this.btnAltexDISMEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexDISMEn.FlatAppearance.BorderSize = 0;
            this.btnAltexDISMEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexDISMEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexDISMEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexDISMEn.Image")));
            this.btnAltexDISMEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISMEn.Location = new System.Drawing.Point(182, 100);
            this.btnAltexDISMEn.Name = "btnAltexDISMEn";
            this.btnAltexDISMEn.Size = new System.Drawing.Size(139, 25);
            this.btnAltexDISMEn.TabIndex = 36;
            this.btnAltexDISMEn.Text = "Altex DISM-DAM";
            this.btnAltexDISMEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISMEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexDISMEn.UseVisualStyleBackColor = true;
            this.btnAltexDISMEn.Click += new System.EventHandler(this.btnAltexDISMEn_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(191, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(138, 20);
            this.label6.TabIndex = 26;
            this.label6.Text = "Impression sur toile";
            // 
            // btnAltexDISBEn
            // 
            this.btnAltexDISBEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexDISBEn.FlatAppearance.BorderSize = 0;
            this.btnAltexDISBEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexDISBEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexDISBEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexDISBEn.Image")));
            this.btnAltexDISBEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISBEn.Location = new System.Drawing.Point(183, 69);
            this.btnAltexDISBEn.Name = "btnAltexDISBEn";
            this.btnAltexDISBEn.Size = new System.Drawing.Size(138, 25);
            this.btnAltexDISBEn.TabIndex = 35;
            this.btnAltexDISBEn.Text = "Altex DISB-DAM";
            this.btnAltexDISBEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexDISBEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexDISBEn.UseVisualStyleBackColor = true;
            this.btnAltexDISBEn.Click += new System.EventHandler(this.btnAltexDISBEn_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(13, 180);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 20);
            this.label7.TabIndex = 27;
            this.label7.Text = "Elements";
            // 
            // btnHelpAltexEn
            // 
            this.btnHelpAltexEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpAltexEn.FlatAppearance.BorderSize = 0;
            this.btnHelpAltexEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpAltexEn.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelpAltexEn.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpAltexEn.Image")));
            this.btnHelpAltexEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelpAltexEn.Location = new System.Drawing.Point(296, 10);
            this.btnHelpAltexEn.Name = "btnHelpAltexEn";
            this.btnHelpAltexEn.Size = new System.Drawing.Size(25, 25);
            this.btnHelpAltexEn.TabIndex = 34;
            this.btnHelpAltexEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelpAltexEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHelpAltexEn.UseVisualStyleBackColor = true;
            this.btnHelpAltexEn.Click += new System.EventHandler(this.btnHelpAltexEn_Click);
            // 
            // btnAltexABMEn
            // 
            this.btnAltexABMEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexABMEn.FlatAppearance.BorderSize = 0;
            this.btnAltexABMEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexABMEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexABMEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexABMEn.Image")));
            this.btnAltexABMEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABMEn.Location = new System.Drawing.Point(17, 38);
            this.btnAltexABMEn.Name = "btnAltexABMEn";
            this.btnAltexABMEn.Size = new System.Drawing.Size(132, 25);
            this.btnAltexABMEn.TabIndex = 29;
            this.btnAltexABMEn.Text = "Altex ABM-ABAM";
            this.btnAltexABMEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABMEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexABMEn.UseVisualStyleBackColor = true;
            this.btnAltexABMEn.Click += new System.EventHandler(this.btnAltexABMEn_Click);
            // 
            // btnAltexImaginX
            // 
            this.btnAltexImaginX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexImaginX.FlatAppearance.BorderSize = 0;
            this.btnAltexImaginX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexImaginX.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexImaginX.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexImaginX.Image")));
            this.btnAltexImaginX.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexImaginX.Location = new System.Drawing.Point(195, 203);
            this.btnAltexImaginX.Name = "btnAltexImaginX";
            this.btnAltexImaginX.Size = new System.Drawing.Size(132, 25);
            this.btnAltexImaginX.TabIndex = 33;
            this.btnAltexImaginX.Text = "Altex ImaginX";
            this.btnAltexImaginX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexImaginX.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexImaginX.UseVisualStyleBackColor = true;
            this.btnAltexImaginX.Click += new System.EventHandler(this.btnAltexImaginX_Click);
            // 
            // btnAltexABREn
            // 
            this.btnAltexABREn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexABREn.FlatAppearance.BorderSize = 0;
            this.btnAltexABREn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexABREn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexABREn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexABREn.Image")));
            this.btnAltexABREn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABREn.Location = new System.Drawing.Point(17, 69);
            this.btnAltexABREn.Name = "btnAltexABREn";
            this.btnAltexABREn.Size = new System.Drawing.Size(132, 25);
            this.btnAltexABREn.TabIndex = 30;
            this.btnAltexABREn.Text = "Altex ABR";
            this.btnAltexABREn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABREn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexABREn.UseVisualStyleBackColor = true;
            this.btnAltexABREn.Click += new System.EventHandler(this.btnAltexABREn_Click);
            // 
            // btnAlextElementsEn
            // 
            this.btnAlextElementsEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlextElementsEn.FlatAppearance.BorderSize = 0;
            this.btnAlextElementsEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlextElementsEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlextElementsEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAlextElementsEn.Image")));
            this.btnAlextElementsEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAlextElementsEn.Location = new System.Drawing.Point(17, 203);
            this.btnAlextElementsEn.Name = "btnAlextElementsEn";
            this.btnAlextElementsEn.Size = new System.Drawing.Size(129, 25);
            this.btnAlextElementsEn.TabIndex = 28;
            this.btnAlextElementsEn.Text = "Altex Elements";
            this.btnAlextElementsEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAlextElementsEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAlextElementsEn.UseVisualStyleBackColor = true;
            this.btnAlextElementsEn.Click += new System.EventHandler(this.btnAlextElementsEn_Click);
            // 
            // btnAltexABTEn
            // 
            this.btnAltexABTEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexABTEn.FlatAppearance.BorderSize = 0;
            this.btnAltexABTEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexABTEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexABTEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexABTEn.Image")));
            this.btnAltexABTEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABTEn.Location = new System.Drawing.Point(17, 100);
            this.btnAltexABTEn.Name = "btnAltexABTEn";
            this.btnAltexABTEn.Size = new System.Drawing.Size(132, 25);
            this.btnAltexABTEn.TabIndex = 31;
            this.btnAltexABTEn.Text = "Altex ABT-ABTA";
            this.btnAltexABTEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexABTEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexABTEn.UseVisualStyleBackColor = true;
            this.btnAltexABTEn.Click += new System.EventHandler(this.btnAltexABTEn_Click);
            // 
            // btnAltexATXMEn
            // 
            this.btnAltexATXMEn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltexATXMEn.FlatAppearance.BorderSize = 0;
            this.btnAltexATXMEn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltexATXMEn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltexATXMEn.Image = ((System.Drawing.Image)(resources.GetObject("btnAltexATXMEn.Image")));
            this.btnAltexATXMEn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexATXMEn.Location = new System.Drawing.Point(182, 38);
            this.btnAltexATXMEn.Name = "btnAltexATXMEn";
            this.btnAltexATXMEn.Size = new System.Drawing.Size(112, 25);
            this.btnAltexATXMEn.TabIndex = 32;
            this.btnAltexATXMEn.Text = "Altex ATXM";
            this.btnAltexATXMEn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAltexATXMEn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAltexATXMEn.UseVisualStyleBackColor = true;
            this.btnAltexATXMEn.Click += new System.EventHandler(this.btnAltexATXMEn_Click);
            // 
            // pnlHunterDouglas
            // 
            this.pnlHunterDouglas.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pnlHunterDouglas.Controls.Add(this.btnFormulaireGeneralHunterDouglas);
            this.pnlHunterDouglas.Controls.Add(this.btnPortailWebHunterDouglas);
            this.pnlHunterDouglas.Location = new System.Drawing.Point(384, 479);
            this.pnlHunterDouglas.Name = "pnlHunterDouglas";
            this.pnlHunterDouglas.Size = new System.Drawing.Size(349, 75);
            this.pnlHunterDouglas.TabIndex = 7;
            this.pnlHunterDouglas.Visible = false;
            // 
            // btnFormulaireGeneralHunterDouglas
            // 
            this.btnFormulaireGeneralHunterDouglas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFormulaireGeneralHunterDouglas.FlatAppearance.BorderSize = 0;
            this.btnFormulaireGeneralHunterDouglas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFormulaireGeneralHunterDouglas.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFormulaireGeneralHunterDouglas.Image = ((System.Drawing.Image)(resources.GetObject("btnFormulaireGeneralHunterDouglas.Image")));
            this.btnFormulaireGeneralHunterDouglas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFormulaireGeneralHunterDouglas.Location = new System.Drawing.Point(0, 34);
            this.btnFormulaireGeneralHunterDouglas.Name = "btnFormulaireGeneralHunterDouglas";
            this.btnFormulaireGeneralHunterDouglas.Size = new System.Drawing.Size(169, 27);
            this.btnFormulaireGeneralHunterDouglas.TabIndex = 4;
            this.btnFormulaireGeneralHunterDouglas.Text = "Formulaire Général";
            this.btnFormulaireGeneralHunterDouglas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFormulaireGeneralHunterDouglas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFormulaireGeneralHunterDouglas.UseVisualStyleBackColor = true;
            this.btnFormulaireGeneralHunterDouglas.Click += new System.EventHandler(this.btnFormulaireGeneralHunterDouglas_Click);
            // 
            // btnPortailWebHunterDouglas
            // 
            this.btnPortailWebHunterDouglas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPortailWebHunterDouglas.FlatAppearance.BorderSize = 0;
            this.btnPortailWebHunterDouglas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPortailWebHunterDouglas.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPortailWebHunterDouglas.Image = ((System.Drawing.Image)(resources.GetObject("btnPortailWebHunterDouglas.Image")));
            this.btnPortailWebHunterDouglas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPortailWebHunterDouglas.Location = new System.Drawing.Point(0, 8);
            this.btnPortailWebHunterDouglas.Name = "btnPortailWebHunterDouglas";
            this.btnPortailWebHunterDouglas.Size = new System.Drawing.Size(132, 27);
            this.btnPortailWebHunterDouglas.TabIndex = 3;
            this.btnPortailWebHunterDouglas.Text = "Portail Web";
            this.btnPortailWebHunterDouglas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPortailWebHunterDouglas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPortailWebHunterDouglas.UseVisualStyleBackColor = true;
            this.btnPortailWebHunterDouglas.Click += new System.EventHandler(this.btnPortailWebHunterDouglas_Click);
            // 
            // dgvFournisseur
            // 
            this.dgvFournisseur.AllowUserToAddRows = false;
            this.dgvFournisseur.AllowUserToDeleteRows = false;
            this.dgvFournisseur.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFournisseur.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFournisseur.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFournisseur.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFournisseur.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseur.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFournisseur.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFournisseur.ColumnHeadersVisible = false;
            this.dgvFournisseur.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col01,
            this.Col02,
            this.Col03});
            this.dgvFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFournisseur.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFournisseur.EnableHeadersVisualStyles = false;
            this.dgvFournisseur.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFournisseur.Location = new System.Drawing.Point(12, 118);
            this.dgvFournisseur.MultiSelect = false;
            this.dgvFournisseur.Name = "dgvFournisseur";
            this.dgvFournisseur.ReadOnly = true;
            this.dgvFournisseur.RowHeadersVisible = false;
            this.dgvFournisseur.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFournisseur.Size = new System.Drawing.Size(372, 436);
            this.dgvFournisseur.TabIndex = 0;
            this.dgvFournisseur.TabStop = false;
            this.dgvFournisseur.VirtualMode = true;
            this.dgvFournisseur.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFournisseur_CellFormatting);
            this.dgvFournisseur.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFournisseur_CellValueNeeded);
            // 
            // Col01
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.Col01.DefaultCellStyle = dataGridViewCellStyle4;
            this.Col01.HeaderText = "Logo";
            this.Col01.Name = "Col01";
            this.Col01.ReadOnly = true;
            this.Col01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col01.Width = 80;
            // 
            // Col02
            // 
            this.Col02.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Col02.DefaultCellStyle = dataGridViewCellStyle5;
            this.Col02.HeaderText = "Fournisseur";
            this.Col02.Name = "Col02";
            this.Col02.ReadOnly = true;
            this.Col02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Col03
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.Col03.DefaultCellStyle = dataGridViewCellStyle6;
            this.Col03.HeaderText = "Fleche";
            this.Col03.Name = "Col03";
            this.Col03.ReadOnly = true;
            this.Col03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Col03.Width = 45;
            // 
            // pnlComplete
            // 
            this.pnlComplete.BackColor = System.Drawing.Color.LightGreen;
            this.pnlComplete.Controls.Add(this.lblComplete);
            this.pnlComplete.Controls.Add(this.btnRecommencer);
            this.pnlComplete.Controls.Add(this.btnModifier);
            this.pnlComplete.Controls.Add(this.btnAnnuler);
            this.pnlComplete.Location = new System.Drawing.Point(-2, 27);
            this.pnlComplete.Name = "pnlComplete";
            this.pnlComplete.Size = new System.Drawing.Size(748, 56);
            this.pnlComplete.TabIndex = 12;
            this.pnlComplete.Visible = false;
            // 
            // lblComplete
            // 
            this.lblComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComplete.Location = new System.Drawing.Point(326, 8);
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Size = new System.Drawing.Size(400, 15);
            this.lblComplete.TabIndex = 8;
            this.lblComplete.Text = "label2";
            this.lblComplete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRecommencer
            // 
            this.btnRecommencer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecommencer.FlatAppearance.BorderSize = 0;
            this.btnRecommencer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecommencer.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecommencer.Image = ((System.Drawing.Image)(resources.GetObject("btnRecommencer.Image")));
            this.btnRecommencer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecommencer.Location = new System.Drawing.Point(639, 28);
            this.btnRecommencer.Name = "btnRecommencer";
            this.btnRecommencer.Size = new System.Drawing.Size(25, 25);
            this.btnRecommencer.TabIndex = 9;
            this.btnRecommencer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecommencer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecommencer.UseVisualStyleBackColor = true;
            this.btnRecommencer.Click += new System.EventHandler(this.btnRecommencer_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModifier.FlatAppearance.BorderSize = 0;
            this.btnModifier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifier.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModifier.Image = ((System.Drawing.Image)(resources.GetObject("btnModifier.Image")));
            this.btnModifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModifier.Location = new System.Drawing.Point(670, 28);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Size = new System.Drawing.Size(25, 25);
            this.btnModifier.TabIndex = 10;
            this.btnModifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModifier.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnnuler.FlatAppearance.BorderSize = 0;
            this.btnAnnuler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnnuler.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnnuler.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnnuler.Location = new System.Drawing.Point(701, 28);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(25, 25);
            this.btnAnnuler.TabIndex = 11;
            this.btnAnnuler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnnuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // frmTransactionStoreToile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 581);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.pnlAltex);
            this.Controls.Add(this.pnlHunterDouglas);
            this.Controls.Add(this.dgvFournisseur);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.pnlComplete);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmTransactionStoreToile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Formulaires de commande pour Store / Toile";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTransactionStoreToile_FormClosing);
            this.Shown += new System.EventHandler(this.frmTransactionStoreToile_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlAltex.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabFrancais.ResumeLayout(false);
            this.tabFrancais.PerformLayout();
            this.tabAnglais.ResumeLayout(false);
            this.tabAnglais.PerformLayout();
            this.pnlHunterDouglas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFournisseur)).EndInit();
            this.pnlComplete.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFournisseur;
        private RENSATIX.Flickering.CustomPanel pnlAltex;
        private RENSATIX.Flickering.CustomPanel pnlHunterDouglas;
        private System.Windows.Forms.Button btnAltexElement;
        private System.Windows.Forms.Button btnFormulaireGeneralHunterDouglas;
        private System.Windows.Forms.Button btnPortailWebHunterDouglas;
        private System.Windows.Forms.Label lblComplete;
        private System.Windows.Forms.Button btnRecommencer;
        private System.Windows.Forms.Button btnModifier;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewImageColumn Col01;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col02;
        private System.Windows.Forms.DataGridViewImageColumn Col03;
        private RENSATIX.Flickering.CustomPanel pnlComplete;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmParametre;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAltexMotoALALO;
        private System.Windows.Forms.Button btnAltexPCTFMSRIPAP;
        private System.Windows.Forms.Button btnAltexTRTRCTAS;
        private System.Windows.Forms.Button btnAltexABABA;
        private System.Windows.Forms.Button btnAltexALALO;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAltexDISB;
        private System.Windows.Forms.Button btnAltexDISM;
        private System.Windows.Forms.Button btnAltexTFM;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabFrancais;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAnglais;
        private System.Windows.Forms.Button btnAltexTFMEn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAltexDISMEn;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAltexDISBEn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnHelpAltexEn;
        private System.Windows.Forms.Button btnAltexABMEn;
        private System.Windows.Forms.Button btnAltexImaginX;
        private System.Windows.Forms.Button btnAltexABREn;
        private System.Windows.Forms.Button btnAlextElementsEn;
        private System.Windows.Forms.Button btnAltexABTEn;
        private System.Windows.Forms.Button btnAltexATXMEn;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAltexChainetteABABA;
        private System.Windows.Forms.Button btnAltexRailMotorise;
        private System.Windows.Forms.Button btnAltexCSCCMOCTPCMDN;
        private System.Windows.Forms.Button btnAltexRailMotoriseEn;
    }
}
