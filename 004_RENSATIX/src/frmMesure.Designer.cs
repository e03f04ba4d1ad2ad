namespace RENSATIX
{
    partial class frmMesure
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMesure));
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
            this.qrReparation = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimerCourriel = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporterBV = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporterNotePiece = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvDetail = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdLigneTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteVendu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMesure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMtnInsPrevue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColConditions = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFS = new System.Windows.Forms.TextBox();
            this.btnRechercherFS = new System.Windows.Forms.Button();
            this.cmbLstMesures = new System.Windows.Forms.ComboBox();
            this.lblFS = new System.Windows.Forms.Label();
            this.btnAjouterAHoraire = new System.Windows.Forms.Button();
            this.chkMesuresRecues = new System.Windows.Forms.CheckBox();
            this.lblNumero = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDateMesure = new System.Windows.Forms.Label();
            this.lbltempsReserve = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSupprimerOccurence = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // qrReparation
            // 
            this.qrReparation.Location = new System.Drawing.Point(0, 0);
            this.qrReparation.Name = "qrReparation";
            this.qrReparation.Size = new System.Drawing.Size(1294, 28);
            this.qrReparation.TabIndex = 18;
            this.qrReparation.Text = "Mesure";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("2774f408-b57b-4083-8c33-76312deb0e92");
            this.qToolBar1.Size = new System.Drawing.Size(667, 30);
            this.qToolBar1.TabIndex = 19;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnregistrer,
            this.qitmImprimer,
            this.qitmImprimerCourriel,
            this.qitmImporterBV,
            this.qitmImporterNotePiece});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.BonDeRequisition.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = RENSATIX.Strings.en_CA.BonDeRequisition.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = RENSATIX.Strings.en_CA.BonDeRequisition.Imprimer;
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmImprimerCourriel
            // 
            this.qitmImprimerCourriel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimerCourriel.Icon")));
            this.qitmImprimerCourriel.Title = "Courriel";
            this.qitmImprimerCourriel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimerCourriel_MenuItemActivated);
            // 
            // qitmImporterBV
            // 
            this.qitmImporterBV.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporterBV.Icon")));
            this.qitmImporterBV.Title = "Importer de la transaction";
            this.qitmImporterBV.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterBV_MenuItemActivated);
            // 
            // qitmImporterNotePiece
            // 
            this.qitmImporterNotePiece.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporterNotePiece.Icon")));
            this.qitmImporterNotePiece.Title = "Importer les notes et les pièces";
            this.qitmImporterNotePiece.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterNotePiece_MenuItemActivated);
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdLigneTransaction,
            this.ColLigne,
            this.ColDescription,
            this.ColQteVendu,
            this.ColUm,
            this.ColMesure,
            this.ColDetail,
            this.ColMtnInsPrevue,
            this.ColConditions,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.Location = new System.Drawing.Point(12, 179);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDetail.Size = new System.Drawing.Size(1270, 543);
            this.dgvDetail.TabIndex = 20;
            this.dgvDetail.TabStop = false;
            this.dgvDetail.VirtualMode = true;
            this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
            this.dgvDetail.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetail_CellValueNeeded);
            this.dgvDetail.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetail_CellValuePushed);
            // 
            // ColIdLigneTransaction
            // 
            this.ColIdLigneTransaction.HeaderText = "IdLigneTransaction";
            this.ColIdLigneTransaction.Name = "ColIdLigneTransaction";
            this.ColIdLigneTransaction.ReadOnly = true;
            this.ColIdLigneTransaction.Visible = false;
            // 
            // ColLigne
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColLigne.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 40;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQteVendu
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColQteVendu.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteVendu.HeaderText = "Qté commandée";
            this.ColQteVendu.Name = "ColQteVendu";
            this.ColQteVendu.ReadOnly = true;
            // 
            // ColUm
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColUm.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColUm.HeaderText = "U.M.";
            this.ColUm.Name = "ColUm";
            this.ColUm.ReadOnly = true;
            this.ColUm.Width = 60;
            // 
            // ColMesure
            // 
            this.ColMesure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColMesure.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColMesure.HeaderText = "Mesure";
            this.ColMesure.Name = "ColMesure";
            // 
            // ColDetail
            // 
            this.ColDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDetail.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColDetail.HeaderText = "Détail";
            this.ColDetail.Name = "ColDetail";
            // 
            // ColMtnInsPrevue
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMtnInsPrevue.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColMtnInsPrevue.HeaderText = "Coût main d'oeuvre";
            this.ColMtnInsPrevue.Name = "ColMtnInsPrevue";
            this.ColMtnInsPrevue.Width = 120;
            // 
            // ColConditions
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle11.NullValue = null;
            this.ColConditions.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColConditions.HeaderText = "Conditions d'installation";
            this.ColConditions.Name = "ColConditions";
            this.ColConditions.ReadOnly = true;
            this.ColConditions.Width = 70;
            // 
            // ColSupprimer
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle12.NullValue = null;
            this.ColSupprimer.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 15);
            this.label1.TabIndex = 21;
            this.label1.Text = "Sous-traitant / Employé";
            // 
            // txtFS
            // 
            this.txtFS.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFS.Location = new System.Drawing.Point(145, 81);
            this.txtFS.Name = "txtFS";
            this.txtFS.Size = new System.Drawing.Size(100, 21);
            this.txtFS.TabIndex = 22;
            this.txtFS.TextChanged += new System.EventHandler(this.txtFS_TextChanged);
            this.txtFS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFS_KeyDown);
            this.txtFS.Validating += new System.ComponentModel.CancelEventHandler(this.txtFS_Validating);
            // 
            // btnRechercherFS
            // 
            this.btnRechercherFS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFS.FlatAppearance.BorderSize = 0;
            this.btnRechercherFS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFS.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFS.Location = new System.Drawing.Point(249, 80);
            this.btnRechercherFS.Name = "btnRechercherFS";
            this.btnRechercherFS.Size = new System.Drawing.Size(32, 23);
            this.btnRechercherFS.TabIndex = 23;
            this.btnRechercherFS.TabStop = false;
            this.btnRechercherFS.UseVisualStyleBackColor = true;
            this.btnRechercherFS.Click += new System.EventHandler(this.btnRechercherFS_Click);
            // 
            // cmbLstMesures
            // 
            this.cmbLstMesures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLstMesures.FormattingEnabled = true;
            this.cmbLstMesures.Location = new System.Drawing.Point(564, 66);
            this.cmbLstMesures.Name = "cmbLstMesures";
            this.cmbLstMesures.Size = new System.Drawing.Size(121, 23);
            this.cmbLstMesures.TabIndex = 25;
            this.cmbLstMesures.TabStop = false;
            this.cmbLstMesures.Visible = false;
            this.cmbLstMesures.SelectedIndexChanged += new System.EventHandler(this.cmbLstMesures_SelectedIndexChanged);
            // 
            // lblFS
            // 
            this.lblFS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFS.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFS.Location = new System.Drawing.Point(12, 108);
            this.lblFS.Name = "lblFS";
            this.lblFS.Size = new System.Drawing.Size(269, 21);
            this.lblFS.TabIndex = 26;
            this.lblFS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAjouterAHoraire
            // 
            this.btnAjouterAHoraire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterAHoraire.FlatAppearance.BorderSize = 0;
            this.btnAjouterAHoraire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterAHoraire.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAjouterAHoraire.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterAHoraire.Image")));
            this.btnAjouterAHoraire.Location = new System.Drawing.Point(936, 37);
            this.btnAjouterAHoraire.Name = "btnAjouterAHoraire";
            this.btnAjouterAHoraire.Size = new System.Drawing.Size(223, 52);
            this.btnAjouterAHoraire.TabIndex = 27;
            this.btnAjouterAHoraire.TabStop = false;
            this.btnAjouterAHoraire.Text = "Sélectionner/Inscrire un rendez-vous à l'horaire";
            this.btnAjouterAHoraire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjouterAHoraire.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterAHoraire.UseVisualStyleBackColor = true;
            this.btnAjouterAHoraire.Click += new System.EventHandler(this.btnAjouterAHoraire_Click);
            // 
            // chkMesuresRecues
            // 
            this.chkMesuresRecues.AutoSize = true;
            this.chkMesuresRecues.Location = new System.Drawing.Point(12, 141);
            this.chkMesuresRecues.Name = "chkMesuresRecues";
            this.chkMesuresRecues.Size = new System.Drawing.Size(163, 19);
            this.chkMesuresRecues.TabIndex = 239;
            this.chkMesuresRecues.TabStop = false;
            this.chkMesuresRecues.Text = "Les mesures sont reçues";
            this.chkMesuresRecues.UseVisualStyleBackColor = true;
            // 
            // lblNumero
            // 
            this.lblNumero.AutoSize = true;
            this.lblNumero.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumero.Location = new System.Drawing.Point(738, 43);
            this.lblNumero.Name = "lblNumero";
            this.lblNumero.Size = new System.Drawing.Size(0, 25);
            this.lblNumero.TabIndex = 240;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(340, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 241;
            this.label2.Text = "Commentaire";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(343, 102);
            this.txtCommentaire.MaxLength = 2000;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(577, 58);
            this.txtCommentaire.TabIndex = 242;
            this.txtCommentaire.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(933, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 15);
            this.label3.TabIndex = 243;
            this.label3.Text = "Date de mesure";
            // 
            // lblDateMesure
            // 
            this.lblDateMesure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDateMesure.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDateMesure.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDateMesure.Location = new System.Drawing.Point(1047, 107);
            this.lblDateMesure.Name = "lblDateMesure";
            this.lblDateMesure.Size = new System.Drawing.Size(129, 20);
            this.lblDateMesure.TabIndex = 244;
            this.lblDateMesure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbltempsReserve
            // 
            this.lbltempsReserve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lbltempsReserve.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbltempsReserve.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbltempsReserve.Location = new System.Drawing.Point(1047, 137);
            this.lbltempsReserve.Name = "lbltempsReserve";
            this.lbltempsReserve.Size = new System.Drawing.Size(129, 20);
            this.lbltempsReserve.TabIndex = 246;
            this.lbltempsReserve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(933, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 15);
            this.label5.TabIndex = 245;
            this.label5.Text = "Temps réservé";
            // 
            // btnSupprimerOccurence
            // 
            this.btnSupprimerOccurence.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupprimerOccurence.FlatAppearance.BorderSize = 0;
            this.btnSupprimerOccurence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupprimerOccurence.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnSupprimerOccurence.Location = new System.Drawing.Point(1182, 104);
            this.btnSupprimerOccurence.Name = "btnSupprimerOccurence";
            this.btnSupprimerOccurence.Size = new System.Drawing.Size(31, 23);
            this.btnSupprimerOccurence.TabIndex = 247;
            this.btnSupprimerOccurence.TabStop = false;
            this.btnSupprimerOccurence.UseVisualStyleBackColor = true;
            this.btnSupprimerOccurence.Click += new System.EventHandler(this.btnSupprimerOccurence_Click);
            // 
            // frmMesure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1294, 734);
            this.Controls.Add(this.btnSupprimerOccurence);
            this.Controls.Add(this.lbltempsReserve);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblDateMesure);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblNumero);
            this.Controls.Add(this.chkMesuresRecues);
            this.Controls.Add(this.btnAjouterAHoraire);
            this.Controls.Add(this.lblFS);
            this.Controls.Add(this.cmbLstMesures);
            this.Controls.Add(this.btnRechercherFS);
            this.Controls.Add(this.txtFS);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvDetail);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qrReparation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMesure";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mesure";
            this.Shown += new System.EventHandler(this.frmMesure_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
