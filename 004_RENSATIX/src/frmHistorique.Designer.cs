namespace RENSATIX
{
    public partial class frmHistorique
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistorique));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            qVider = new Qios.DevSuite.Components.QToolItem(this.components);
            qImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            qtabInventaire = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            cmbAction = new System.Windows.Forms.ComboBox();
            lblActionPosee = new System.Windows.Forms.Label();
            lblLegende = new System.Windows.Forms.Label();
            btnGenererHistorique = new Qios.DevSuite.Components.QButton();
            btnRechercherUsager = new System.Windows.Forms.Button();
            cmbProvenance = new System.Windows.Forms.ComboBox();
            lblProvenance = new System.Windows.Forms.Label();
            txtReference = new System.Windows.Forms.TextBox();
            lblRefInventaire = new System.Windows.Forms.Label();
            cmbSucc = new System.Windows.Forms.ComboBox();
            lblSuccInventaire = new System.Windows.Forms.Label();
            lblUsager = new System.Windows.Forms.Label();
            txtUsager = new System.Windows.Forms.TextBox();
            lblUsagerInventaire = new System.Windows.Forms.Label();
            lblAu = new System.Windows.Forms.Label();
            btnRechercheProduit = new System.Windows.Forms.Button();
            txtProduit = new System.Windows.Forms.TextBox();
            lblProduitStock = new System.Windows.Forms.Label();
            dtpAu = new ControlesRensatix.ChoixDate();
            dtpDu = new ControlesRensatix.ChoixDate();
            lblDu = new System.Windows.Forms.Label();
            qtacHistorique = new CustomCtrl.CustomTabCtrl();
            qTabSuivi = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            label4 = new System.Windows.Forms.Label();
            cmbSuccSuivi = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            cmbActionSuivi = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            txtLigne = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            btnGenererSuivi = new Qios.DevSuite.Components.QButton();
            btnRechercherUsagerSuivi = new System.Windows.Forms.Button();
            txtRefSuivi = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            txtUsagerSuivi = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            btnRechercheInvSuivi = new System.Windows.Forms.Button();
            txtProduitStckSuivi = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            tabControl1 = new CustomCtrl.CustomTabCtrl();
            tabEntete = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            dgvEntete = new CustomCtrl.CustomDataGridView();
            ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColSousTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColTotalPaye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColTypeTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabDetail = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            dgvDetail = new CustomCtrl.CustomDataGridView();
            dtpAuSuivi = new ControlesRensatix.ChoixDate();
            dtpDuSuivi = new ControlesRensatix.ChoixDate();
            label8 = new System.Windows.Forms.Label();
            qTabSuiviHoraire = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            dtpDuSuiviHoraire = new ControlesRensatix.ChoixDate();
            label17 = new System.Windows.Forms.Label();
            dtpAuSuiviHoraire = new ControlesRensatix.ChoixDate();
            btnRechercherFs = new System.Windows.Forms.Button();
            label15 = new System.Windows.Forms.Label();
            txtFournService = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            dgvHoraire = new CustomCtrl.CustomDataGridView();
            ColDateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColReferenceHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColClientHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColVendeurHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDateOccurence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColFournService = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColActionHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColStatutHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColTypeHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColProvenanceHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColUsagerHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColSuccHoraire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cmbSuccSuiviHoraire = new System.Windows.Forms.ComboBox();
            label10 = new System.Windows.Forms.Label();
            cmbActionSuiviHoraire = new System.Windows.Forms.ComboBox();
            label11 = new System.Windows.Forms.Label();
            btnGenererHistoHoraire = new Qios.DevSuite.Components.QButton();
            btnRechercherUsagerSuiviHoraire = new System.Windows.Forms.Button();
            txtRefSuiviHoraire = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            txtUsagerSuiviHoraire = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            dgvMouvement = new CustomCtrl.CustomDataGridView();
            ColIdMouvement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDescrip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColSucc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDateMouvement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColTransation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColModifie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColProvenance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColReferenceDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDateDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColProduitStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColValeurModif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColQteComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColQteExp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColQteRes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColPrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColEsc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColActionDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColUsagerDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            qtabInventaire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)qtacHistorique).BeginInit();
            qtacHistorique.SuspendLayout();
            qTabSuivi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            tabEntete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvEntete).BeginInit();
            tabDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDetail).BeginInit();
            qTabSuiviHoraire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvHoraire).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvMouvement).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(1278, 28);
            qRibbonCaption1.TabIndex = 1;
            qRibbonCaption1.Text = Strings.en_CA.RapportHistorique.Historiqe;
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(0, 28);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(251, 30);
            qToolBar1.TabIndex = 6;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmQuit, qVider, qImprimer });
            // 
            // qitmQuit
            // 
            qitmQuit.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuit.Icon");
            qitmQuit.Title = Strings.en_CA.RapportHistorique.Femer;
            qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmQuit_MenuItemActivated);
            // 
            // qVider
            // 
            qVider.Icon = (System.Drawing.Icon)resources.GetObject("qVider.Icon");
            qVider.Title = Strings.en_CA.RapportHistorique.ViderEcran;
            qVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qVider_MenuItemActivated);
            // 
            // qImprimer
            // 
            qImprimer.Icon = (System.Drawing.Icon)resources.GetObject("qImprimer.Icon");
            qImprimer.Title = Strings.en_CA.RapportHistorique.Imprimer;
            qImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qImprimer_MenuItemActivated);
            // 
            // qtabInventaire
            // 
            qtabInventaire.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            qtabInventaire.Controls.Add(cmbAction);
            qtabInventaire.Controls.Add(lblActionPosee);
            qtabInventaire.Controls.Add(lblLegende);
            qtabInventaire.Controls.Add(dgvMouvement);
            qtabInventaire.Controls.Add(btnGenererHistorique);
            qtabInventaire.Controls.Add(btnRechercherUsager);
            qtabInventaire.Controls.Add(cmbProvenance);
            qtabInventaire.Controls.Add(lblProvenance);
            qtabInventaire.Controls.Add(txtReference);
            qtabInventaire.Controls.Add(lblRefInventaire);
            qtabInventaire.Controls.Add(cmbSucc);
            qtabInventaire.Controls.Add(lblSuccInventaire);
            qtabInventaire.Controls.Add(lblUsager);
            qtabInventaire.Controls.Add(txtUsager);
            qtabInventaire.Controls.Add(lblUsagerInventaire);
            qtabInventaire.Controls.Add(lblAu);
            qtabInventaire.Controls.Add(btnRechercheProduit);
            qtabInventaire.Controls.Add(txtProduit);
            qtabInventaire.Controls.Add(lblProduitStock);
            qtabInventaire.Controls.Add(dtpAu);
            qtabInventaire.Controls.Add(dtpDu);
            qtabInventaire.Controls.Add(lblDu);
            qtabInventaire.Image = null;
            qtabInventaire.ImageSize = new System.Drawing.Size(16, 16);
            qtabInventaire.Location = new System.Drawing.Point(0, 23);
            qtabInventaire.Name = "qtabInventaire";
            qtabInventaire.ShowCloseButton = true;
            qtabInventaire.Size = new System.Drawing.Size(1254, 696);
            qtabInventaire.TabFont = null;
            qtabInventaire.TabIndex = 1;
            qtabInventaire.Text = "Inventaire";
            qtabInventaire.ThemesEnabled = false;
            // 
            // cmbAction
            // 
            cmbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAction.FormattingEnabled = true;
            cmbAction.Location = new System.Drawing.Point(484, 75);
            cmbAction.Name = "cmbAction";
            cmbAction.Size = new System.Drawing.Size(93, 21);
            cmbAction.TabIndex = 7;
            // 
            // lblActionPosee
            // 
            lblActionPosee.AutoSize = true;
            lblActionPosee.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblActionPosee.Location = new System.Drawing.Point(481, 59);
            lblActionPosee.Name = "lblActionPosee";
            lblActionPosee.Size = new System.Drawing.Size(88, 19);
            lblActionPosee.TabIndex = 19;
            lblActionPosee.Text = "Action posée";
            // 
            // lblLegende
            // 
            lblLegende.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblLegende.AutoSize = true;
            lblLegende.Location = new System.Drawing.Point(969, 105);
            lblLegende.Name = "lblLegende";
            lblLegende.Size = new System.Drawing.Size(241, 13);
            lblLegende.TabIndex = 17;
            lblLegende.Text = "Action posée : C = Créé | M = Modifié | D = Détruit";
            // 
            // btnGenererHistorique
            // 
            btnGenererHistorique.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            btnGenererHistorique.Image = null;
            btnGenererHistorique.Location = new System.Drawing.Point(604, 27);
            btnGenererHistorique.Name = "btnGenererHistorique";
            btnGenererHistorique.Size = new System.Drawing.Size(175, 23);
            btnGenererHistorique.TabIndex = 8;
            btnGenererHistorique.Text = "Générer historique";
            btnGenererHistorique.Click += new System.EventHandler(btnGenererHistorique_Click);
            // 
            // btnRechercherUsager
            // 
            btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercherUsager.FlatAppearance.BorderSize = 0;
            btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercherUsager.Image = Properties.Resources.magnifier;
            btnRechercherUsager.Location = new System.Drawing.Point(138, 75);
            btnRechercherUsager.Name = "btnRechercherUsager";
            btnRechercherUsager.Size = new System.Drawing.Size(27, 23);
            btnRechercherUsager.TabIndex = 15;
            btnRechercherUsager.TabStop = false;
            btnRechercherUsager.UseVisualStyleBackColor = true;
            btnRechercherUsager.Click += new System.EventHandler(btnRechercherUsager_Click);
            // 
            // cmbProvenance
            // 
            cmbProvenance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbProvenance.FormattingEnabled = true;
            cmbProvenance.Location = new System.Drawing.Point(604, 75);
            cmbProvenance.Name = "cmbProvenance";
            cmbProvenance.Size = new System.Drawing.Size(175, 21);
            cmbProvenance.TabIndex = 3;
            // 
            // lblProvenance
            // 
            lblProvenance.AutoSize = true;
            lblProvenance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblProvenance.Location = new System.Drawing.Point(600, 59);
            lblProvenance.Name = "lblProvenance";
            lblProvenance.Size = new System.Drawing.Size(80, 19);
            lblProvenance.TabIndex = 14;
            lblProvenance.Text = "Provenance";
            // 
            // txtReference
            // 
            txtReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtReference.Location = new System.Drawing.Point(378, 75);
            txtReference.Name = "txtReference";
            txtReference.Size = new System.Drawing.Size(100, 20);
            txtReference.TabIndex = 6;
            // 
            // lblRefInventaire
            // 
            lblRefInventaire.AutoSize = true;
            lblRefInventaire.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblRefInventaire.Location = new System.Drawing.Point(375, 59);
            lblRefInventaire.Name = "lblRefInventaire";
            lblRefInventaire.Size = new System.Drawing.Size(68, 19);
            lblRefInventaire.TabIndex = 12;
            lblRefInventaire.Text = "Référence";
            // 
            // cmbSucc
            // 
            cmbSucc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSucc.FormattingEnabled = true;
            cmbSucc.Location = new System.Drawing.Point(179, 75);
            cmbSucc.Name = "cmbSucc";
            cmbSucc.Size = new System.Drawing.Size(175, 21);
            cmbSucc.TabIndex = 5;
            // 
            // lblSuccInventaire
            // 
            lblSuccInventaire.AutoSize = true;
            lblSuccInventaire.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblSuccInventaire.Location = new System.Drawing.Point(175, 59);
            lblSuccInventaire.Name = "lblSuccInventaire";
            lblSuccInventaire.Size = new System.Drawing.Size(72, 19);
            lblSuccInventaire.TabIndex = 10;
            lblSuccInventaire.Text = "Succursale";
            // 
            // lblUsager
            // 
            lblUsager.AutoSize = true;
            lblUsager.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblUsager.Location = new System.Drawing.Point(28, 101);
            lblUsager.Name = "lblUsager";
            lblUsager.Size = new System.Drawing.Size(0, 19);
            lblUsager.TabIndex = 8;
            // 
            // txtUsager
            // 
            txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtUsager.Location = new System.Drawing.Point(12, 75);
            txtUsager.Name = "txtUsager";
            txtUsager.Size = new System.Drawing.Size(120, 20);
            txtUsager.TabIndex = 4;
            txtUsager.KeyDown += txtUsager_KeyDown;
            txtUsager.Validating += txtUsager_Validating;
            // 
            // lblUsagerInventaire
            // 
            lblUsagerInventaire.AutoSize = true;
            lblUsagerInventaire.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblUsagerInventaire.Location = new System.Drawing.Point(9, 59);
            lblUsagerInventaire.Name = "lblUsagerInventaire";
            lblUsagerInventaire.Size = new System.Drawing.Size(52, 19);
            lblUsagerInventaire.TabIndex = 7;
            lblUsagerInventaire.Text = "Usager";
            // 
            // lblAu
            // 
            lblAu.AutoSize = true;
            lblAu.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblAu.Location = new System.Drawing.Point(374, 27);
            lblAu.Name = "lblAu";
            lblAu.Size = new System.Drawing.Size(26, 19);
            lblAu.TabIndex = 5;
            lblAu.Text = "Au";
            // 
            // btnRechercheProduit
            // 
            btnRechercheProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercheProduit.FlatAppearance.BorderSize = 0;
            btnRechercheProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercheProduit.Image = Properties.Resources.magnifier;
            btnRechercheProduit.Location = new System.Drawing.Point(136, 28);
            btnRechercheProduit.Name = "btnRechercheProduit";
            btnRechercheProduit.Size = new System.Drawing.Size(27, 23);
            btnRechercheProduit.TabIndex = 2;
            btnRechercheProduit.TabStop = false;
            btnRechercheProduit.UseVisualStyleBackColor = true;
            btnRechercheProduit.Click += btnRechercheProduit_Click;
            // 
            // txtProduit
            // 
            txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtProduit.Location = new System.Drawing.Point(12, 28);
            txtProduit.Name = "txtProduit";
            txtProduit.Size = new System.Drawing.Size(120, 20);
            txtProduit.TabIndex = 0;
            txtProduit.KeyDown += txtProduit_KeyDown;
            txtProduit.Validating += txtProduit_Validating;
            // 
            // lblProduitStock
            // 
            lblProduitStock.AutoSize = true;
            lblProduitStock.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblProduitStock.Location = new System.Drawing.Point(9, 12);
            lblProduitStock.Name = "lblProduitStock";
            lblProduitStock.Size = new System.Drawing.Size(92, 19);
            lblProduitStock.TabIndex = 0;
            lblProduitStock.Text = "Produit/Stock";
            // 
            // dtpAu
            // 
            dtpAu.CalendrierOuvert = false;
            dtpAu.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            dtpAu.DateSaisie = null;
            dtpAu.DateTexte = null;
            dtpAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpAu.FormatAfficheDate = null;
            dtpAu.Location = new System.Drawing.Point(407, 28);
            dtpAu.MinimumSize = new System.Drawing.Size(27, 27);
            dtpAu.Name = "dtpAu";
            dtpAu.Size = new System.Drawing.Size(170, 27);
            dtpAu.TabIndex = 2;
            // 
            // dtpDu
            // 
            dtpDu.CalendrierOuvert = false;
            dtpDu.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            dtpDu.DateSaisie = null;
            dtpDu.DateTexte = null;
            dtpDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpDu.FormatAfficheDate = null;
            dtpDu.Location = new System.Drawing.Point(219, 28);
            dtpDu.MinimumSize = new System.Drawing.Size(23, 23);
            dtpDu.Name = "dtpDu";
            dtpDu.Size = new System.Drawing.Size(146, 23);
            dtpDu.TabIndex = 1;
            // 
            // lblDu
            // 
            lblDu.AutoSize = true;
            lblDu.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            lblDu.Location = new System.Drawing.Point(174, 27);
            lblDu.Name = "lblDu";
            lblDu.Size = new System.Drawing.Size(27, 19);
            lblDu.TabIndex = 3;
            lblDu.Text = "Du";
            // 
            // qtacHistorique
            // 
            qtacHistorique.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            qtacHistorique.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            qtacHistorique.BeforeTouchSize = new System.Drawing.Size(1254, 719);
            qtacHistorique.BorderStyle = System.Windows.Forms.BorderStyle.None;
            qtacHistorique.BorderWidth = 3;
            qtacHistorique.CloseButtonForeColor = System.Drawing.Color.Empty;
            qtacHistorique.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            qtacHistorique.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            qtacHistorique.Controls.Add(qtabInventaire);
            qtacHistorique.Controls.Add(qTabSuivi);
            qtacHistorique.Controls.Add(qTabSuiviHoraire);
            qtacHistorique.Cursor = System.Windows.Forms.Cursors.Default;
            qtacHistorique.FocusOnTabClick = false;
            qtacHistorique.InactiveTabColor = System.Drawing.Color.Transparent;
            qtacHistorique.Location = new System.Drawing.Point(12, 64);
            qtacHistorique.Name = "qtacHistorique";
            qtacHistorique.Size = new System.Drawing.Size(1254, 719);
            qtacHistorique.TabIndex = 22;
            qtacHistorique.TabPanelBackColor = System.Drawing.Color.Transparent;
            qtacHistorique.TabStop = false;
            qtacHistorique.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            qtacHistorique.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // qTabSuivi
            // 
            qTabSuivi.Controls.Add(label4);
            qTabSuivi.Controls.Add(cmbSuccSuivi);
            qTabSuivi.Controls.Add(label1);
            qTabSuivi.Controls.Add(cmbActionSuivi);
            qTabSuivi.Controls.Add(label2);
            qTabSuivi.Controls.Add(txtLigne);
            qTabSuivi.Controls.Add(label3);
            qTabSuivi.Controls.Add(btnGenererSuivi);
            qTabSuivi.Controls.Add(btnRechercherUsagerSuivi);
            qTabSuivi.Controls.Add(txtRefSuivi);
            qTabSuivi.Controls.Add(label5);
            qTabSuivi.Controls.Add(txtUsagerSuivi);
            qTabSuivi.Controls.Add(label6);
            qTabSuivi.Controls.Add(label7);
            qTabSuivi.Controls.Add(btnRechercheInvSuivi);
            qTabSuivi.Controls.Add(txtProduitStckSuivi);
            qTabSuivi.Controls.Add(label9);
            qTabSuivi.Controls.Add(tabControl1);
            qTabSuivi.Controls.Add(dtpAuSuivi);
            qTabSuivi.Controls.Add(dtpDuSuivi);
            qTabSuivi.Controls.Add(label8);
            qTabSuivi.Image = null;
            qTabSuivi.ImageSize = new System.Drawing.Size(16, 16);
            qTabSuivi.Location = new System.Drawing.Point(0, 23);
            qTabSuivi.Name = "qTabSuivi";
            qTabSuivi.ShowCloseButton = true;
            qTabSuivi.Size = new System.Drawing.Size(1254, 696);
            qTabSuivi.TabIndex = 2;
            qTabSuivi.Text = "Historique des transactions";
            qTabSuivi.ThemesEnabled = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Cursor = System.Windows.Forms.Cursors.Hand;
            label4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.World);
            label4.ForeColor = System.Drawing.SystemColors.HotTrack;
            label4.Location = new System.Drawing.Point(941, 77);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(217, 15);
            label4.TabIndex = 61;
            label4.Text = "Consulter l'ancien suivi des transactions";
            label4.Visible = false;
            label4.Click += label4_Click;
            // 
            // cmbSuccSuivi
            // 
            cmbSuccSuivi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSuccSuivi.FormattingEnabled = true;
            cmbSuccSuivi.Location = new System.Drawing.Point(599, 72);
            cmbSuccSuivi.Name = "cmbSuccSuivi";
            cmbSuccSuivi.Size = new System.Drawing.Size(175, 23);
            cmbSuccSuivi.TabIndex = 48;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label1.Location = new System.Drawing.Point(596, 55);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(72, 19);
            label1.TabIndex = 60;
            label1.Text = "Succursale";
            // 
            // cmbActionSuivi
            // 
            cmbActionSuivi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbActionSuivi.FormattingEnabled = true;
            cmbActionSuivi.Location = new System.Drawing.Point(382, 72);
            cmbActionSuivi.Name = "cmbActionSuivi";
            cmbActionSuivi.Size = new System.Drawing.Size(206, 23);
            cmbActionSuivi.TabIndex = 47;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label2.Location = new System.Drawing.Point(379, 55);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(88, 19);
            label2.TabIndex = 59;
            label2.Text = "Action posée";
            // 
            // txtLigne
            // 
            txtLigne.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtLigne.Location = new System.Drawing.Point(141, 24);
            txtLigne.Name = "txtLigne";
            txtLigne.Size = new System.Drawing.Size(39, 21);
            txtLigne.TabIndex = 41;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label3.Location = new System.Drawing.Point(138, 7);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(42, 19);
            label3.TabIndex = 58;
            label3.Text = "Ligne";
            // 
            // btnGenererSuivi
            // 
            btnGenererSuivi.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            btnGenererSuivi.Cursor = System.Windows.Forms.Cursors.Hand;
            btnGenererSuivi.Image = null;
            btnGenererSuivi.Location = new System.Drawing.Point(599, 23);
            btnGenererSuivi.Name = "btnGenererSuivi";
            btnGenererSuivi.Size = new System.Drawing.Size(176, 23);
            btnGenererSuivi.TabIndex = 49;
            btnGenererSuivi.Text = "Générer historique";
            btnGenererSuivi.Click += btnGenererSuivi_Click;
            // 
            // btnRechercherUsagerSuivi
            // 
            btnRechercherUsagerSuivi.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercherUsagerSuivi.FlatAppearance.BorderSize = 0;
            btnRechercherUsagerSuivi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercherUsagerSuivi.Image = Properties.Resources.magnifier;
            btnRechercherUsagerSuivi.Location = new System.Drawing.Point(141, 72);
            btnRechercherUsagerSuivi.Name = "btnRechercherUsagerSuivi";
            btnRechercherUsagerSuivi.Size = new System.Drawing.Size(27, 23);
            btnRechercherUsagerSuivi.TabIndex = 57;
            btnRechercherUsagerSuivi.TabStop = false;
            btnRechercherUsagerSuivi.UseVisualStyleBackColor = true;
            btnRechercherUsagerSuivi.Click += btnRechercherUsagerSuivi_Click;
            // 
            // txtRefSuivi
            // 
            txtRefSuivi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtRefSuivi.Location = new System.Drawing.Point(15, 24);
            txtRefSuivi.Name = "txtRefSuivi";
            txtRefSuivi.Size = new System.Drawing.Size(120, 21);
            txtRefSuivi.TabIndex = 40;
            txtRefSuivi.TextChanged += txtRefSuivi_TextChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label5.Location = new System.Drawing.Point(12, 7);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(68, 19);
            label5.TabIndex = 55;
            label5.Text = "Référence";
            // 
            // txtUsagerSuivi
            // 
            txtUsagerSuivi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtUsagerSuivi.Location = new System.Drawing.Point(15, 72);
            txtUsagerSuivi.Name = "txtUsagerSuivi";
            txtUsagerSuivi.Size = new System.Drawing.Size(120, 21);
            txtUsagerSuivi.TabIndex = 45;
            txtUsagerSuivi.TextChanged += txtUsagerSuivi_TextChanged;
            txtUsagerSuivi.KeyDown += txtUsagerSuivi_KeyDown;
            txtUsagerSuivi.Validating += txtUsagerSuivi_Validating;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label6.Location = new System.Drawing.Point(12, 55);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(52, 19);
            label6.TabIndex = 54;
            label6.Text = "Usager";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label7.Location = new System.Drawing.Point(385, 24);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(26, 19);
            label7.TabIndex = 53;
            label7.Text = "Au";
            // 
            // btnRechercheInvSuivi
            // 
            btnRechercheInvSuivi.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercheInvSuivi.FlatAppearance.BorderSize = 0;
            btnRechercheInvSuivi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercheInvSuivi.Image = Properties.Resources.magnifier;
            btnRechercheInvSuivi.Location = new System.Drawing.Point(349, 73);
            btnRechercheInvSuivi.Name = "btnRechercheInvSuivi";
            btnRechercheInvSuivi.Size = new System.Drawing.Size(27, 23);
            btnRechercheInvSuivi.TabIndex = 51;
            btnRechercheInvSuivi.TabStop = false;
            btnRechercheInvSuivi.UseVisualStyleBackColor = true;
            btnRechercheInvSuivi.Click += btnRechercheInvSuivi_Click;
            // 
            // txtProduitStckSuivi
            // 
            txtProduitStckSuivi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtProduitStckSuivi.Location = new System.Drawing.Point(193, 73);
            txtProduitStckSuivi.Name = "txtProduitStckSuivi";
            txtProduitStckSuivi.Size = new System.Drawing.Size(150, 21);
            txtProduitStckSuivi.TabIndex = 46;
            txtProduitStckSuivi.TextChanged += txtProduitStckSuivi_TextChanged;
            txtProduitStckSuivi.KeyDown += txtProduitStckSuivi_KeyDown;
            txtProduitStckSuivi.Validating += txtProduitStckSuivi_Validating;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label9.Location = new System.Drawing.Point(190, 56);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(92, 19);
            label9.TabIndex = 50;
            label9.Text = "Produit/Stock";
            // 
            // tabControl1
            // 
            tabControl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            tabControl1.BeforeTouchSize = new System.Drawing.Size(1237, 591);
            tabControl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tabControl1.BorderWidth = 3;
            tabControl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            tabControl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            tabControl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            tabControl1.Controls.Add(tabEntete);
            tabControl1.Controls.Add(tabDetail);
            tabControl1.FocusOnTabClick = false;
            tabControl1.InactiveTabColor = System.Drawing.Color.Transparent;
            tabControl1.Location = new System.Drawing.Point(14, 102);
            tabControl1.Name = "tabControl1";
            tabControl1.Size = new System.Drawing.Size(1237, 591);
            tabControl1.TabIndex = 1;
            tabControl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            tabControl1.TabStop = false;
            tabControl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            tabControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabEntete
            // 
            tabEntete.Controls.Add(dgvEntete);
            tabEntete.Image = null;
            tabEntete.ImageSize = new System.Drawing.Size(16, 16);
            tabEntete.Location = new System.Drawing.Point(0, 23);
            tabEntete.Name = "tabEntete";
            tabEntete.Padding = new System.Windows.Forms.Padding(3);
            tabEntete.ShowCloseButton = true;
            tabEntete.Size = new System.Drawing.Size(1237, 568);
            tabEntete.TabIndex = 1;
            tabEntete.Text = "Transaction";
            tabEntete.ThemesEnabled = false;
            // 
            // dgvEntete
            // 
            dgvEntete.AllowUserToAddRows = false;
            dgvEntete.AllowUserToDeleteRows = false;
            dgvEntete.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvEntete.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvEntete.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvEntete.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvEntete.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvEntete.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvEntete.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvEntete.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvEntete.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColReference, ColDate, ColClient, ColVendeur, ColFacture, ColPaiement, dataGridViewTextBoxColumn13, ColSousTotal, ColTotalPaye, ColTypeTransac, dataGridViewTextBoxColumn14, ColSuccursale });
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvEntete.DefaultCellStyle = dataGridViewCellStyle3;
            dgvEntete.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvEntete.EnableHeadersVisualStyles = false;
            dgvEntete.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvEntete.Location = new System.Drawing.Point(3, 3);
            dgvEntete.MultiSelect = false;
            dgvEntete.Name = "dgvEntete";
            dgvEntete.ReadOnly = true;
            dgvEntete.RowHeadersVisible = false;
            dgvEntete.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvEntete.Size = new System.Drawing.Size(1231, 562);
            dgvEntete.TabIndex = 0;
            dgvEntete.TabStop = false;
            dgvEntete.VirtualMode = true;
            dgvEntete.CellValueNeeded += dgvEntete_CellValueNeeded;
            dgvEntete.ColumnHeaderMouseClick += dgvEntete_ColumnHeaderMouseClick;
            // 
            // ColReference
            // 
            ColReference.HeaderText = "Ref";
            ColReference.Name = "ColReference";
            ColReference.ReadOnly = true;
            ColReference.Width = 70;
            // 
            // ColDate
            // 
            ColDate.HeaderText = "Date/Heure";
            ColDate.Name = "ColDate";
            ColDate.ReadOnly = true;
            ColDate.Width = 140;
            // 
            // ColClient
            // 
            ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColClient.FillWeight = 0.5F;
            ColClient.HeaderText = "Client";
            ColClient.Name = "ColClient";
            ColClient.ReadOnly = true;
            // 
            // ColVendeur
            // 
            ColVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColVendeur.FillWeight = 0.25F;
            ColVendeur.HeaderText = "Vendeur";
            ColVendeur.Name = "ColVendeur";
            ColVendeur.ReadOnly = true;
            // 
            // ColFacture
            // 
            ColFacture.HeaderText = "Facture";
            ColFacture.Name = "ColFacture";
            ColFacture.ReadOnly = true;
            // 
            // ColPaiement
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColPaiement.DefaultCellStyle = dataGridViewCellStyle4;
            ColPaiement.HeaderText = "Paiement";
            ColPaiement.Name = "ColPaiement";
            ColPaiement.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewTextBoxColumn13.HeaderText = "Action posée";
            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            dataGridViewTextBoxColumn13.ReadOnly = true;
            dataGridViewTextBoxColumn13.Width = 200;
            // 
            // ColSousTotal
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColSousTotal.DefaultCellStyle = dataGridViewCellStyle6;
            ColSousTotal.HeaderText = "Sous total";
            ColSousTotal.Name = "ColSousTotal";
            ColSousTotal.ReadOnly = true;
            // 
            // ColTotalPaye
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColTotalPaye.DefaultCellStyle = dataGridViewCellStyle7;
            ColTotalPaye.HeaderText = "Total payé";
            ColTotalPaye.Name = "ColTotalPaye";
            ColTotalPaye.ReadOnly = true;
            // 
            // ColTypeTransac
            // 
            ColTypeTransac.HeaderText = "Statut";
            ColTypeTransac.Name = "ColTypeTransac";
            ColTypeTransac.ReadOnly = true;
            ColTypeTransac.Width = 105;
            // 
            // dataGridViewTextBoxColumn14
            // 
            dataGridViewTextBoxColumn14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn14.FillWeight = 0.25F;
            dataGridViewTextBoxColumn14.HeaderText = "Usager";
            dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // ColSuccursale
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            ColSuccursale.DefaultCellStyle = dataGridViewCellStyle8;
            ColSuccursale.HeaderText = "Succursale";
            ColSuccursale.Name = "ColSuccursale";
            ColSuccursale.ReadOnly = true;
            ColSuccursale.Width = 35;
            // 
            // tabDetail
            // 
            tabDetail.Controls.Add(dgvDetail);
            tabDetail.Image = null;
            tabDetail.ImageSize = new System.Drawing.Size(16, 16);
            tabDetail.Location = new System.Drawing.Point(0, 23);
            tabDetail.Name = "tabDetail";
            tabDetail.Padding = new System.Windows.Forms.Padding(3);
            tabDetail.ShowCloseButton = true;
            tabDetail.Size = new System.Drawing.Size(1237, 568);
            tabDetail.TabIndex = 1;
            tabDetail.Text = "Ligne de détail";
            tabDetail.ThemesEnabled = false;
            // 
            // dgvDetail
            // 
            dgvDetail.AllowUserToAddRows = false;
            dgvDetail.AllowUserToDeleteRows = false;
            dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            dgvDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColReferenceDetail, ColDateDtl, ColLigne, ColProduitStock, dataGridViewTextBoxColumn15, ColValeurModif, ColQteComm, ColQteExp, ColQteRes, ColUm, dataGridViewTextBoxColumn16, ColPrix, ColEsc, ColTotal, ColStatut, ColActionDtl, ColUsagerDtl, dataGridViewTextBoxColumn17 });
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvDetail.DefaultCellStyle = dataGridViewCellStyle11;
            dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvDetail.EnableHeadersVisualStyles = false;
            dgvDetail.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvDetail.Location = new System.Drawing.Point(3, 3);
            dgvDetail.MultiSelect = false;
            dgvDetail.Name = "dgvDetail";
            dgvDetail.ReadOnly = true;
            dgvDetail.RowHeadersVisible = false;
            dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvDetail.Size = new System.Drawing.Size(1231, 562);
            dgvDetail.TabIndex = 0;
            dgvDetail.TabStop = false;
            dgvDetail.VirtualMode = true;
            dgvDetail.CellValueNeeded += dgvDetail_CellValueNeeded;
            dgvDetail.ColumnHeaderMouseClick += dgvDetail_ColumnHeaderMouseClick;
            // 
            // dtpAuSuivi
            // 
            dtpAuSuivi.CalendrierOuvert = false;
            dtpAuSuivi.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            dtpAuSuivi.DateSaisie = null;
            dtpAuSuivi.DateTexte = null;
            dtpAuSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpAuSuivi.FormatAfficheDate = null;
            dtpAuSuivi.Location = new System.Drawing.Point(418, 25);
            dtpAuSuivi.MinimumSize = new System.Drawing.Size(27, 27);
            dtpAuSuivi.Name = "dtpAuSuivi";
            dtpAuSuivi.Size = new System.Drawing.Size(170, 27);
            dtpAuSuivi.TabIndex = 43;
            // 
            // dtpDuSuivi
            // 
            dtpDuSuivi.CalendrierOuvert = false;
            dtpDuSuivi.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            dtpDuSuivi.DateSaisie = null;
            dtpDuSuivi.DateTexte = null;
            dtpDuSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpDuSuivi.FormatAfficheDate = null;
            dtpDuSuivi.Location = new System.Drawing.Point(230, 25);
            dtpDuSuivi.MinimumSize = new System.Drawing.Size(23, 23);
            dtpDuSuivi.Name = "dtpDuSuivi";
            dtpDuSuivi.Size = new System.Drawing.Size(146, 23);
            dtpDuSuivi.TabIndex = 42;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label8.Location = new System.Drawing.Point(189, 24);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(27, 19);
            label8.TabIndex = 52;
            label8.Text = "Du";
            // 
            // qTabSuiviHoraire
            // 
            qTabSuiviHoraire.Controls.Add(dtpDuSuiviHoraire);
            qTabSuiviHoraire.Controls.Add(label17);
            qTabSuiviHoraire.Controls.Add(dtpAuSuiviHoraire);
            qTabSuiviHoraire.Controls.Add(btnRechercherFs);
            qTabSuiviHoraire.Controls.Add(label15);
            qTabSuiviHoraire.Controls.Add(txtFournService);
            qTabSuiviHoraire.Controls.Add(label12);
            qTabSuiviHoraire.Controls.Add(dgvHoraire);
            qTabSuiviHoraire.Controls.Add(cmbSuccSuiviHoraire);
            qTabSuiviHoraire.Controls.Add(label10);
            qTabSuiviHoraire.Controls.Add(cmbActionSuiviHoraire);
            qTabSuiviHoraire.Controls.Add(label11);
            qTabSuiviHoraire.Controls.Add(btnGenererHistoHoraire);
            qTabSuiviHoraire.Controls.Add(btnRechercherUsagerSuiviHoraire);
            qTabSuiviHoraire.Controls.Add(txtRefSuiviHoraire);
            qTabSuiviHoraire.Controls.Add(label13);
            qTabSuiviHoraire.Controls.Add(txtUsagerSuiviHoraire);
            qTabSuiviHoraire.Controls.Add(label14);
            qTabSuiviHoraire.Image = null;
            qTabSuiviHoraire.ImageSize = new System.Drawing.Size(16, 16);
            qTabSuiviHoraire.Location = new System.Drawing.Point(0, 23);
            qTabSuiviHoraire.Name = "qTabSuiviHoraire";
            qTabSuiviHoraire.ShowCloseButton = true;
            qTabSuiviHoraire.Size = new System.Drawing.Size(1254, 696);
            qTabSuiviHoraire.TabIndex = 3;
            qTabSuiviHoraire.Text = "Historique de l'horaire";
            qTabSuiviHoraire.ThemesEnabled = false;
            // 
            // dtpDuSuiviHoraire
            // 
            dtpDuSuiviHoraire.CalendrierOuvert = false;
            dtpDuSuiviHoraire.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            dtpDuSuiviHoraire.DateSaisie = null;
            dtpDuSuiviHoraire.DateTexte = null;
            dtpDuSuiviHoraire.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpDuSuiviHoraire.FormatAfficheDate = null;
            dtpDuSuiviHoraire.Location = new System.Drawing.Point(206, 27);
            dtpDuSuiviHoraire.MinimumSize = new System.Drawing.Size(23, 23);
            dtpDuSuiviHoraire.Name = "dtpDuSuiviHoraire";
            dtpDuSuiviHoraire.Size = new System.Drawing.Size(146, 23);
            dtpDuSuiviHoraire.TabIndex = 2;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label17.Location = new System.Drawing.Point(164, 26);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(27, 19);
            label17.TabIndex = 72;
            label17.Text = "Du";
            // 
            // dtpAuSuiviHoraire
            // 
            dtpAuSuiviHoraire.CalendrierOuvert = false;
            dtpAuSuiviHoraire.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            dtpAuSuiviHoraire.DateSaisie = null;
            dtpAuSuiviHoraire.DateTexte = null;
            dtpAuSuiviHoraire.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpAuSuiviHoraire.FormatAfficheDate = null;
            dtpAuSuiviHoraire.Location = new System.Drawing.Point(399, 27);
            dtpAuSuiviHoraire.MinimumSize = new System.Drawing.Size(27, 27);
            dtpAuSuiviHoraire.Name = "dtpAuSuiviHoraire";
            dtpAuSuiviHoraire.Size = new System.Drawing.Size(180, 27);
            dtpAuSuiviHoraire.TabIndex = 3;
            // 
            // btnRechercherFs
            // 
            btnRechercherFs.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercherFs.FlatAppearance.BorderSize = 0;
            btnRechercherFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercherFs.Image = Properties.Resources.magnifier;
            btnRechercherFs.Location = new System.Drawing.Point(325, 76);
            btnRechercherFs.Name = "btnRechercherFs";
            btnRechercherFs.Size = new System.Drawing.Size(27, 23);
            btnRechercherFs.TabIndex = 83;
            btnRechercherFs.TabStop = false;
            btnRechercherFs.UseVisualStyleBackColor = true;
            btnRechercherFs.Click += btnRechercherFs_Click;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label15.Location = new System.Drawing.Point(362, 26);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(26, 19);
            label15.TabIndex = 73;
            label15.Text = "Au";
            // 
            // txtFournService
            // 
            txtFournService.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtFournService.Location = new System.Drawing.Point(179, 76);
            txtFournService.Name = "txtFournService";
            txtFournService.Size = new System.Drawing.Size(140, 21);
            txtFournService.TabIndex = 5;
            txtFournService.TextChanged += txtFournService_TextChanged;
            txtFournService.Validating += txtFournService_Validating;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label12.Location = new System.Drawing.Point(175, 59);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(144, 19);
            label12.TabIndex = 82;
            label12.Text = "Fournisseur de service";
            // 
            // dgvHoraire
            // 
            dgvHoraire.AllowUserToAddRows = false;
            dgvHoraire.AllowUserToDeleteRows = false;
            dgvHoraire.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvHoraire.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            dgvHoraire.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            dgvHoraire.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvHoraire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvHoraire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvHoraire.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvHoraire.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            dgvHoraire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHoraire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColDateHeure, ColReferenceHoraire, ColClientHoraire, ColVendeurHoraire, ColDateOccurence, ColFournService, ColActionHoraire, ColStatutHoraire, ColTypeHoraire, ColProvenanceHoraire, ColUsagerHoraire, ColSuccHoraire });
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvHoraire.DefaultCellStyle = dataGridViewCellStyle14;
            dgvHoraire.EnableHeadersVisualStyles = false;
            dgvHoraire.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvHoraire.Location = new System.Drawing.Point(14, 104);
            dgvHoraire.MultiSelect = false;
            dgvHoraire.Name = "dgvHoraire";
            dgvHoraire.ReadOnly = true;
            dgvHoraire.RowHeadersVisible = false;
            dgvHoraire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvHoraire.Size = new System.Drawing.Size(1237, 445);
            dgvHoraire.TabIndex = 80;
            dgvHoraire.TabStop = false;
            dgvHoraire.VirtualMode = true;
            dgvHoraire.CellClick += dgvHoraire_CellClick;
            dgvHoraire.CellValueNeeded += dgvHoraire_CellValueNeeded;
            dgvHoraire.ColumnHeaderMouseClick += dgvHoraire_ColumnHeaderMouseClick;
            // 
            // ColDateHeure
            // 
            ColDateHeure.HeaderText = "Date/Heure";
            ColDateHeure.Name = "ColDateHeure";
            ColDateHeure.ReadOnly = true;
            ColDateHeure.Width = 120;
            // 
            // ColReferenceHoraire
            // 
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.HotTrack;
            ColReferenceHoraire.DefaultCellStyle = dataGridViewCellStyle15;
            ColReferenceHoraire.HeaderText = "Référence";
            ColReferenceHoraire.Name = "ColReferenceHoraire";
            ColReferenceHoraire.ReadOnly = true;
            ColReferenceHoraire.Width = 80;
            // 
            // ColClientHoraire
            // 
            ColClientHoraire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColClientHoraire.FillWeight = 0.2F;
            ColClientHoraire.HeaderText = "Client";
            ColClientHoraire.Name = "ColClientHoraire";
            ColClientHoraire.ReadOnly = true;
            // 
            // ColVendeurHoraire
            // 
            ColVendeurHoraire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColVendeurHoraire.FillWeight = 0.15F;
            ColVendeurHoraire.HeaderText = "Vendeur";
            ColVendeurHoraire.Name = "ColVendeurHoraire";
            ColVendeurHoraire.ReadOnly = true;
            // 
            // ColDateOccurence
            // 
            ColDateOccurence.HeaderText = "Date à l'horaire";
            ColDateOccurence.Name = "ColDateOccurence";
            ColDateOccurence.ReadOnly = true;
            // 
            // ColFournService
            // 
            ColFournService.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColFournService.FillWeight = 0.2F;
            ColFournService.HeaderText = "Fournisseur de service";
            ColFournService.Name = "ColFournService";
            ColFournService.ReadOnly = true;
            // 
            // ColActionHoraire
            // 
            ColActionHoraire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ColActionHoraire.DefaultCellStyle = dataGridViewCellStyle16;
            ColActionHoraire.FillWeight = 0.2F;
            ColActionHoraire.HeaderText = "Action posée";
            ColActionHoraire.Name = "ColActionHoraire";
            ColActionHoraire.ReadOnly = true;
            // 
            // ColStatutHoraire
            // 
            ColStatutHoraire.HeaderText = "Statut";
            ColStatutHoraire.Name = "ColStatutHoraire";
            ColStatutHoraire.ReadOnly = true;
            // 
            // ColTypeHoraire
            // 
            ColTypeHoraire.HeaderText = "Type de l'horaire";
            ColTypeHoraire.Name = "ColTypeHoraire";
            ColTypeHoraire.ReadOnly = true;
            // 
            // ColProvenanceHoraire
            // 
            ColProvenanceHoraire.HeaderText = "Provenance";
            ColProvenanceHoraire.Name = "ColProvenanceHoraire";
            ColProvenanceHoraire.ReadOnly = true;
            ColProvenanceHoraire.Width = 140;
            // 
            // ColUsagerHoraire
            // 
            ColUsagerHoraire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColUsagerHoraire.FillWeight = 0.15F;
            ColUsagerHoraire.HeaderText = "Usager";
            ColUsagerHoraire.Name = "ColUsagerHoraire";
            ColUsagerHoraire.ReadOnly = true;
            // 
            // ColSuccHoraire
            // 
            ColSuccHoraire.HeaderText = "Succursale";
            ColSuccHoraire.Name = "ColSuccHoraire";
            ColSuccHoraire.ReadOnly = true;
            ColSuccHoraire.Width = 60;
            // 
            // cmbSuccSuiviHoraire
            // 
            cmbSuccSuiviHoraire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSuccSuiviHoraire.FormattingEnabled = true;
            cmbSuccSuiviHoraire.Location = new System.Drawing.Point(593, 75);
            cmbSuccSuiviHoraire.Name = "cmbSuccSuiviHoraire";
            cmbSuccSuiviHoraire.Size = new System.Drawing.Size(175, 23);
            cmbSuccSuiviHoraire.TabIndex = 7;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label10.Location = new System.Drawing.Point(590, 58);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(72, 19);
            label10.TabIndex = 79;
            label10.Text = "Succursale";
            // 
            // cmbActionSuiviHoraire
            // 
            cmbActionSuiviHoraire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbActionSuiviHoraire.FormattingEnabled = true;
            cmbActionSuiviHoraire.Location = new System.Drawing.Point(373, 75);
            cmbActionSuiviHoraire.Name = "cmbActionSuiviHoraire";
            cmbActionSuiviHoraire.Size = new System.Drawing.Size(206, 23);
            cmbActionSuiviHoraire.TabIndex = 6;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label11.Location = new System.Drawing.Point(370, 58);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(88, 19);
            label11.TabIndex = 78;
            label11.Text = "Action posée";
            // 
            // btnGenererHistoHoraire
            // 
            btnGenererHistoHoraire.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            btnGenererHistoHoraire.Cursor = System.Windows.Forms.Cursors.Hand;
            btnGenererHistoHoraire.Image = null;
            btnGenererHistoHoraire.Location = new System.Drawing.Point(593, 25);
            btnGenererHistoHoraire.Name = "btnGenererHistoHoraire";
            btnGenererHistoHoraire.Size = new System.Drawing.Size(175, 23);
            btnGenererHistoHoraire.TabIndex = 7;
            btnGenererHistoHoraire.Text = "Générer historique";
            btnGenererHistoHoraire.Click += btnGenererHistoHoraire_Click;
            // 
            // btnRechercherUsagerSuiviHoraire
            // 
            btnRechercherUsagerSuiviHoraire.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercherUsagerSuiviHoraire.FlatAppearance.BorderSize = 0;
            btnRechercherUsagerSuiviHoraire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercherUsagerSuiviHoraire.Image = Properties.Resources.magnifier;
            btnRechercherUsagerSuiviHoraire.Location = new System.Drawing.Point(140, 75);
            btnRechercherUsagerSuiviHoraire.Name = "btnRechercherUsagerSuiviHoraire";
            btnRechercherUsagerSuiviHoraire.Size = new System.Drawing.Size(27, 23);
            btnRechercherUsagerSuiviHoraire.TabIndex = 76;
            btnRechercherUsagerSuiviHoraire.TabStop = false;
            btnRechercherUsagerSuiviHoraire.UseVisualStyleBackColor = true;
            btnRechercherUsagerSuiviHoraire.Click += btnRechercherUsagerSuiviHoraire_Click;
            // 
            // txtRefSuiviHoraire
            // 
            txtRefSuiviHoraire.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtRefSuiviHoraire.Location = new System.Drawing.Point(14, 27);
            txtRefSuiviHoraire.Name = "txtRefSuiviHoraire";
            txtRefSuiviHoraire.Size = new System.Drawing.Size(120, 21);
            txtRefSuiviHoraire.TabIndex = 0;
            txtRefSuiviHoraire.TextChanged += txtRefSuiviHoraire_TextChanged;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label13.Location = new System.Drawing.Point(11, 10);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(68, 19);
            label13.TabIndex = 75;
            label13.Text = "Référence";
            // 
            // txtUsagerSuiviHoraire
            // 
            txtUsagerSuiviHoraire.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtUsagerSuiviHoraire.Location = new System.Drawing.Point(14, 75);
            txtUsagerSuiviHoraire.Name = "txtUsagerSuiviHoraire";
            txtUsagerSuiviHoraire.Size = new System.Drawing.Size(120, 21);
            txtUsagerSuiviHoraire.TabIndex = 4;
            txtUsagerSuiviHoraire.TextChanged += txtUsagerSuiviHoraire_TextChanged;
            txtUsagerSuiviHoraire.Validating += txtUsagerSuiviHoraire_Validating;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            label14.Location = new System.Drawing.Point(11, 58);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(52, 19);
            label14.TabIndex = 74;
            label14.Text = "Usager";
            // 
            // dgvMouvement
            // 
            dgvMouvement.AllowUserToAddRows = false;
            dgvMouvement.AllowUserToDeleteRows = false;
            dgvMouvement.AllowUserToResizeRows = false;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvMouvement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle17;
            dgvMouvement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            dgvMouvement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvMouvement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvMouvement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvMouvement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvMouvement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            dgvMouvement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMouvement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColIdMouvement, ColProduit, ColStock, ColDescrip, ColUsager, ColSucc, ColDateMouvement, ColTransation, ColCommentaire, ColModifie, ColProvenance, ColAction, ColEnMain, ColReserve, ColCommande, ColCout });
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvMouvement.DefaultCellStyle = dataGridViewCellStyle19;
            dgvMouvement.EnableHeadersVisualStyles = false;
            dgvMouvement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvMouvement.Location = new System.Drawing.Point(12, 123);
            dgvMouvement.MultiSelect = false;
            dgvMouvement.Name = "dgvMouvement";
            dgvMouvement.ReadOnly = true;
            dgvMouvement.RowHeadersVisible = false;
            dgvMouvement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvMouvement.Size = new System.Drawing.Size(1231, 546);
            dgvMouvement.TabIndex = 16;
            dgvMouvement.TabStop = false;
            dgvMouvement.VirtualMode = true;
            dgvMouvement.CellValueNeeded += dgvMouvement_CellValueNeeded;
            dgvMouvement.ColumnHeaderMouseClick += dgvMouvement_ColumnHeaderMouseClick;
            // 
            // ColIdMouvement
            // 
            ColIdMouvement.HeaderText = "IdMouvement";
            ColIdMouvement.Name = "ColIdMouvement";
            ColIdMouvement.ReadOnly = true;
            ColIdMouvement.Visible = false;
            // 
            // ColProduit
            // 
            ColProduit.HeaderText = Strings.en_CA.RapportHistorique.Produit;
            ColProduit.Name = "ColProduit";
            ColProduit.ReadOnly = true;
            // 
            // ColStock
            // 
            ColStock.HeaderText = Strings.en_CA.RapportHistorique.Stock;
            ColStock.Name = "ColStock";
            ColStock.ReadOnly = true;
            ColStock.Width = 80;
            // 
            // ColDescrip
            // 
            ColDescrip.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ColDescrip.DefaultCellStyle = dataGridViewCellStyle20;
            ColDescrip.HeaderText = Strings.en_CA.RapportHistorique.Description;
            ColDescrip.Name = "ColDescrip";
            ColDescrip.ReadOnly = true;
            // 
            // ColUsager
            // 
            ColUsager.HeaderText = Strings.en_CA.RapportHistorique.Usager;
            ColUsager.Name = "ColUsager";
            ColUsager.ReadOnly = true;
            // 
            // ColSucc
            // 
            ColSucc.HeaderText = Strings.en_CA.RapportHistorique.Succ;
            ColSucc.Name = "ColSucc";
            ColSucc.ReadOnly = true;
            ColSucc.Width = 40;
            // 
            // ColDateMouvement
            // 
            ColDateMouvement.HeaderText = Strings.en_CA.RapportHistorique.DateMouv;
            ColDateMouvement.Name = "ColDateMouvement";
            ColDateMouvement.ReadOnly = true;
            ColDateMouvement.Width = 120;
            // 
            // ColTransation
            // 
            ColTransation.HeaderText = Strings.en_CA.RapportHistorique.Ref;
            ColTransation.Name = "ColTransation";
            ColTransation.ReadOnly = true;
            ColTransation.Width = 80;
            // 
            // ColCommentaire
            // 
            ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ColCommentaire.DefaultCellStyle = dataGridViewCellStyle21;
            ColCommentaire.HeaderText = Strings.en_CA.RapportHistorique.Commentaire;
            ColCommentaire.Name = "ColCommentaire";
            ColCommentaire.ReadOnly = true;
            // 
            // ColModifie
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColModifie.DefaultCellStyle = dataGridViewCellStyle22;
            ColModifie.HeaderText = Strings.en_CA.RapportHistorique.ValeurModifie;
            ColModifie.Name = "ColModifie";
            ColModifie.ReadOnly = true;
            ColModifie.Width = 60;
            // 
            // ColProvenance
            // 
            ColProvenance.HeaderText = Strings.en_CA.RapportHistorique.Provenance;
            ColProvenance.Name = "ColProvenance";
            ColProvenance.ReadOnly = true;
            // 
            // ColAction
            // 
            ColAction.HeaderText = Strings.en_CA.RapportHistorique.ActionPosee;
            ColAction.Name = "ColAction";
            ColAction.ReadOnly = true;
            ColAction.Width = 40;
            // 
            // ColEnMain
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColEnMain.DefaultCellStyle = dataGridViewCellStyle23;
            ColEnMain.HeaderText = Strings.en_CA.RapportHistorique.EnMain;
            ColEnMain.Name = "ColEnMain";
            ColEnMain.ReadOnly = true;
            ColEnMain.Width = 60;
            // 
            // ColReserve
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColReserve.DefaultCellStyle = dataGridViewCellStyle24;
            ColReserve.HeaderText = Strings.en_CA.RapportHistorique.Reserve;
            ColReserve.Name = "ColReserve";
            ColReserve.ReadOnly = true;
            ColReserve.Width = 60;
            // 
            // ColCommande
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColCommande.DefaultCellStyle = dataGridViewCellStyle25;
            ColCommande.HeaderText = Strings.en_CA.RapportHistorique.EnComm;
            ColCommande.Name = "ColCommande";
            ColCommande.ReadOnly = true;
            ColCommande.Width = 60;
            // 
            // ColCout
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColCout.DefaultCellStyle = dataGridViewCellStyle26;
            ColCout.HeaderText = Strings.en_CA.RapportHistorique.Cout;
            ColCout.Name = "ColCout";
            ColCout.ReadOnly = true;
            ColCout.Width = 60;
            // 
            // ColReferenceDetail
            // 
            ColReferenceDetail.HeaderText = "Ref";
            ColReferenceDetail.Name = "ColReferenceDetail";
            ColReferenceDetail.ReadOnly = true;
            ColReferenceDetail.Width = 70;
            // 
            // ColDateDtl
            // 
            ColDateDtl.HeaderText = "Date/Heure";
            ColDateDtl.Name = "ColDateDtl";
            ColDateDtl.ReadOnly = true;
            ColDateDtl.Width = 140;
            // 
            // ColLigne
            // 
            ColLigne.HeaderText = "Ligne";
            ColLigne.Name = "ColLigne";
            ColLigne.ReadOnly = true;
            ColLigne.Width = 40;
            // 
            // ColProduitStock
            // 
            ColProduitStock.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColProduitStock.FillWeight = 0.3F;
            ColProduitStock.HeaderText = "Produit/Stock";
            ColProduitStock.Name = "ColProduitStock";
            ColProduitStock.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn15
            // 
            dataGridViewTextBoxColumn15.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn15.FillWeight = 0.4F;
            dataGridViewTextBoxColumn15.HeaderText = "Description";
            dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // ColValeurModif
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColValeurModif.DefaultCellStyle = dataGridViewCellStyle27;
            ColValeurModif.HeaderText = "Modifié";
            ColValeurModif.Name = "ColValeurModif";
            ColValeurModif.ReadOnly = true;
            ColValeurModif.Width = 70;
            // 
            // ColQteComm
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColQteComm.DefaultCellStyle = dataGridViewCellStyle28;
            ColQteComm.HeaderText = "Qté comm.";
            ColQteComm.Name = "ColQteComm";
            ColQteComm.ReadOnly = true;
            ColQteComm.Width = 70;
            // 
            // ColQteExp
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColQteExp.DefaultCellStyle = dataGridViewCellStyle29;
            ColQteExp.HeaderText = "Qté exp.";
            ColQteExp.Name = "ColQteExp";
            ColQteExp.ReadOnly = true;
            ColQteExp.Width = 70;
            // 
            // ColQteRes
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColQteRes.DefaultCellStyle = dataGridViewCellStyle30;
            ColQteRes.HeaderText = "Qté res.";
            ColQteRes.Name = "ColQteRes";
            ColQteRes.ReadOnly = true;
            ColQteRes.Width = 70;
            // 
            // ColUm
            // 
            ColUm.HeaderText = "U.M.";
            ColUm.Name = "ColUm";
            ColUm.ReadOnly = true;
            ColUm.Width = 40;
            // 
            // dataGridViewTextBoxColumn16
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle31;
            dataGridViewTextBoxColumn16.HeaderText = "Coût";
            dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            dataGridViewTextBoxColumn16.ReadOnly = true;
            dataGridViewTextBoxColumn16.Width = 70;
            // 
            // ColPrix
            // 
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColPrix.DefaultCellStyle = dataGridViewCellStyle32;
            ColPrix.HeaderText = "Prix (U)";
            ColPrix.Name = "ColPrix";
            ColPrix.ReadOnly = true;
            ColPrix.Width = 70;
            // 
            // ColEsc
            // 
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColEsc.DefaultCellStyle = dataGridViewCellStyle33;
            ColEsc.HeaderText = "Esc.";
            ColEsc.Name = "ColEsc";
            ColEsc.ReadOnly = true;
            ColEsc.Width = 40;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColTotal.DefaultCellStyle = dataGridViewCellStyle34;
            ColTotal.HeaderText = "Total";
            ColTotal.Name = "ColTotal";
            ColTotal.ReadOnly = true;
            ColTotal.Width = 70;
            // 
            // ColStatut
            // 
            ColStatut.HeaderText = "Statut";
            ColStatut.Name = "ColStatut";
            ColStatut.ReadOnly = true;
            // 
            // ColActionDtl
            // 
            ColActionDtl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ColActionDtl.DefaultCellStyle = dataGridViewCellStyle35;
            ColActionDtl.FillWeight = 0.3F;
            ColActionDtl.HeaderText = "Action posée";
            ColActionDtl.Name = "ColActionDtl";
            ColActionDtl.ReadOnly = true;
            // 
            // ColUsagerDtl
            // 
            ColUsagerDtl.HeaderText = "Usager";
            ColUsagerDtl.Name = "ColUsagerDtl";
            ColUsagerDtl.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn17
            // 
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle36;
            dataGridViewTextBoxColumn17.HeaderText = "Succursale";
            dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            dataGridViewTextBoxColumn17.ReadOnly = true;
            dataGridViewTextBoxColumn17.Width = 35;
            // 
            // frmHistorique
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1278, 795);
            Controls.Add(qtacHistorique);
            Controls.Add(qToolBar1);
            Controls.Add(qRibbonCaption1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmHistorique";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Historique";
            Load += frmHistorique_Load;
            Shown += frmHistorique_Shown;
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            qtabInventaire.ResumeLayout(false);
            qtabInventaire.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)qtacHistorique).EndInit();
            qtacHistorique.ResumeLayout(false);
            qTabSuivi.ResumeLayout(false);
            qTabSuivi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.tabControl1).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabEntete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvEntete).EndInit();
            this.tabDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvDetail).EndInit();
            qTabSuiviHoraire.ResumeLayout(false);
            qTabSuiviHoraire.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvHoraire).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvMouvement).EndInit();
            ResumeLayout(false);
        }
    }
}
