namespace RENSATIX
{
    partial class frmNotificationRetour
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotificationRetour));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTraite = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAfficherTransaction = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDetail = new System.Windows.Forms.Label();
            this.lblEffectuePar = new System.Windows.Forms.Label();
            this.lblReference = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblLivraison = new System.Windows.Forms.Label();
            this.lblAdresseLivraison = new System.Windows.Forms.Label();
            this.lblDateRetour = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblFournisseurService = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblSuccursaleDuRetour = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblTraitePar = new System.Windows.Forms.Label();
            this.libelleRMA = new System.Windows.Forms.Label();
            this.lblRMA = new System.Windows.Forms.Label();
            this.btnRetourEtCrediterLeDossier = new Qios.DevSuite.Components.QButton();
            this.btnRetourSansCrediter = new Qios.DevSuite.Components.QButton();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.lblTraitement = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.dgvProduit = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRelocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(836, 28);
            this.qRibbonCaption1.TabIndex = 34;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = " ";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.MinimumSize = new System.Drawing.Size(100, 25);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(503, 30);
            this.qToolBar1.TabIndex = 43;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmTraite,
            this.qitmAfficherTransaction,
            this.qitmImprimer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmTraite
            // 
            this.qitmTraite.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTraite.Icon")));
            this.qitmTraite.Title = "Notification traitée";
            this.qitmTraite.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTraite_MenuItemActivated);
            // 
            // qitmAfficherTransaction
            // 
            this.qitmAfficherTransaction.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAfficherTransaction.Icon")));
            this.qitmAfficherTransaction.Title = "Traiter le retour dans la transaction";
            this.qitmAfficherTransaction.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAfficherTransaction_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 17);
            this.label1.TabIndex = 44;
            this.label1.Text = "Référence ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(22, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 17);
            this.label3.TabIndex = 46;
            this.label3.Text = "Retour effectué par";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(22, 158);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 17);
            this.label4.TabIndex = 47;
            this.label4.Text = "Client";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(22, 223);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 17);
            this.label5.TabIndex = 48;
            this.label5.Text = "Livraison";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(22, 290);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 17);
            this.label6.TabIndex = 49;
            this.label6.Text = "Adresse de livraison";
            // 
            // lblDetail
            // 
            this.lblDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetail.Location = new System.Drawing.Point(822, 432);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(13, 64);
            this.lblDetail.TabIndex = 50;
            this.lblDetail.Visible = false;
            // 
            // lblEffectuePar
            // 
            this.lblEffectuePar.AutoSize = true;
            this.lblEffectuePar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffectuePar.Location = new System.Drawing.Point(219, 96);
            this.lblEffectuePar.Name = "lblEffectuePar";
            this.lblEffectuePar.Size = new System.Drawing.Size(0, 17);
            this.lblEffectuePar.TabIndex = 51;
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReference.Location = new System.Drawing.Point(219, 127);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(0, 17);
            this.lblReference.TabIndex = 52;
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClient.Location = new System.Drawing.Point(219, 160);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(0, 17);
            this.lblClient.TabIndex = 53;
            // 
            // lblLivraison
            // 
            this.lblLivraison.AutoSize = true;
            this.lblLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLivraison.Location = new System.Drawing.Point(219, 223);
            this.lblLivraison.Name = "lblLivraison";
            this.lblLivraison.Size = new System.Drawing.Size(0, 17);
            this.lblLivraison.TabIndex = 54;
            // 
            // lblAdresseLivraison
            // 
            this.lblAdresseLivraison.AutoSize = true;
            this.lblAdresseLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresseLivraison.Location = new System.Drawing.Point(219, 290);
            this.lblAdresseLivraison.Name = "lblAdresseLivraison";
            this.lblAdresseLivraison.Size = new System.Drawing.Size(0, 17);
            this.lblAdresseLivraison.TabIndex = 55;
            // 
            // lblDateRetour
            // 
            this.lblDateRetour.AutoSize = true;
            this.lblDateRetour.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateRetour.Location = new System.Drawing.Point(219, 65);
            this.lblDateRetour.Name = "lblDateRetour";
            this.lblDateRetour.Size = new System.Drawing.Size(0, 17);
            this.lblDateRetour.TabIndex = 57;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(22, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 17);
            this.label8.TabIndex = 56;
            this.label8.Text = "Date du retour";
            // 
            // lblVendeur
            // 
            this.lblVendeur.AutoSize = true;
            this.lblVendeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendeur.Location = new System.Drawing.Point(219, 192);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(0, 17);
            this.lblVendeur.TabIndex = 59;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(22, 190);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 17);
            this.label7.TabIndex = 58;
            this.label7.Text = "Vendeur";
            // 
            // lblFournisseurService
            // 
            this.lblFournisseurService.AutoSize = true;
            this.lblFournisseurService.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFournisseurService.Location = new System.Drawing.Point(219, 257);
            this.lblFournisseurService.Name = "lblFournisseurService";
            this.lblFournisseurService.Size = new System.Drawing.Size(0, 17);
            this.lblFournisseurService.TabIndex = 62;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(22, 257);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(152, 17);
            this.label9.TabIndex = 61;
            this.label9.Text = "Fournisseur de service";
            // 
            // lblSuccursaleDuRetour
            // 
            this.lblSuccursaleDuRetour.AutoSize = true;
            this.lblSuccursaleDuRetour.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccursaleDuRetour.Location = new System.Drawing.Point(594, 96);
            this.lblSuccursaleDuRetour.Name = "lblSuccursaleDuRetour";
            this.lblSuccursaleDuRetour.Size = new System.Drawing.Size(0, 17);
            this.lblSuccursaleDuRetour.TabIndex = 64;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(397, 96);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 17);
            this.label10.TabIndex = 63;
            this.label10.Text = "Succursale du retour";
            // 
            // lblTraitePar
            // 
            this.lblTraitePar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTraitePar.Location = new System.Drawing.Point(517, 31);
            this.lblTraitePar.Name = "lblTraitePar";
            this.lblTraitePar.Size = new System.Drawing.Size(299, 35);
            this.lblTraitePar.TabIndex = 65;
            this.lblTraitePar.Text = "label2";
            this.lblTraitePar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTraitePar.Visible = false;
            // 
            // libelleRMA
            // 
            this.libelleRMA.AutoSize = true;
            this.libelleRMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.libelleRMA.Location = new System.Drawing.Point(397, 127);
            this.libelleRMA.Name = "libelleRMA";
            this.libelleRMA.Size = new System.Drawing.Size(50, 17);
            this.libelleRMA.TabIndex = 66;
            this.libelleRMA.Text = "R.M.A.";
            // 
            // lblRMA
            // 
            this.lblRMA.AutoSize = true;
            this.lblRMA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRMA.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblRMA.Location = new System.Drawing.Point(594, 127);
            this.lblRMA.Name = "lblRMA";
            this.lblRMA.Size = new System.Drawing.Size(0, 16);
            this.lblRMA.TabIndex = 67;
            this.lblRMA.Click += new System.EventHandler(this.lblRMA_Click);
            // 
            // btnRetourEtCrediterLeDossier
            // 
            this.btnRetourEtCrediterLeDossier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetourEtCrediterLeDossier.Image = null;
            this.btnRetourEtCrediterLeDossier.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRetourEtCrediterLeDossier.Location = new System.Drawing.Point(315, 385);
            this.btnRetourEtCrediterLeDossier.Name = "btnRetourEtCrediterLeDossier";
            this.btnRetourEtCrediterLeDossier.Size = new System.Drawing.Size(241, 23);
            this.btnRetourEtCrediterLeDossier.TabIndex = 131;
            this.btnRetourEtCrediterLeDossier.TabStop = false;
            this.btnRetourEtCrediterLeDossier.Text = "Retour de marchandise et créditer le dossier";
            this.btnRetourEtCrediterLeDossier.Click += new System.EventHandler(this.btnRetourEtCrediterLeDossier_Click);
            // 
            // btnRetourSansCrediter
            // 
            this.btnRetourSansCrediter.ColorScheme.ButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.Red, false);
            this.btnRetourSansCrediter.ColorScheme.ButtonBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(255, 128, 128), false);
            this.btnRetourSansCrediter.ColorScheme.ButtonHotBackground1.SetColor("VistaBlack", System.Drawing.Color.Red, false);
            this.btnRetourSansCrediter.ColorScheme.ButtonHotBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(255, 128, 128), false);
            this.btnRetourSansCrediter.ColorScheme.ButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.Red, false);
            this.btnRetourSansCrediter.ColorScheme.ButtonHotText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRetourSansCrediter.ColorScheme.ButtonPressedBackground1.SetColor("VistaBlack", System.Drawing.Color.Red, false);
            this.btnRetourSansCrediter.ColorScheme.ButtonPressedBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(255, 128, 128), false);
            this.btnRetourSansCrediter.ColorScheme.ButtonText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRetourSansCrediter.ColorScheme.TextColor.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRetourSansCrediter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetourSansCrediter.Image = null;
            this.btnRetourSansCrediter.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRetourSansCrediter.Location = new System.Drawing.Point(562, 385);
            this.btnRetourSansCrediter.Name = "btnRetourSansCrediter";
            this.btnRetourSansCrediter.Size = new System.Drawing.Size(254, 23);
            this.btnRetourSansCrediter.TabIndex = 132;
            this.btnRetourSansCrediter.TabStop = false;
            this.btnRetourSansCrediter.Text = "Retour de marchandise sans créditer le dossier";
            this.btnRetourSansCrediter.Click += new System.EventHandler(this.btnRetourSansCrediter_Click);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // lblTraitement
            // 
            this.lblTraitement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTraitement.AutoSize = true;
            this.lblTraitement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTraitement.ForeColor = System.Drawing.Color.IndianRed;
            this.lblTraitement.Location = new System.Drawing.Point(21, 393);
            this.lblTraitement.Name = "lblTraitement";
            this.lblTraitement.Size = new System.Drawing.Size(265, 15);
            this.lblTraitement.TabIndex = 133;
            this.lblTraitement.Text = "Ligne 1: Traitement du retour en cours...";
            this.lblTraitement.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblTraitement.Visible = false;
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCommentaire.Location = new System.Drawing.Point(25, 316);
            this.txtCommentaire.MaxLength = 500;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(791, 63);
            this.txtCommentaire.TabIndex = 134;
            this.txtCommentaire.Text = "";
            // 
            // dgvProduit
            // 
            this.dgvProduit.AllowUserToAddRows = false;
            this.dgvProduit.AllowUserToDeleteRows = false;
            this.dgvProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLivraison,
            this.ColLigne,
            this.ColProduit,
            this.ColRelocalisation,
            this.ColQuantite,
            this.ColSelection});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduit.EnableHeadersVisualStyles = false;
            this.dgvProduit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.Location = new System.Drawing.Point(22, 414);
            this.dgvProduit.MultiSelect = false;
            this.dgvProduit.Name = "dgvProduit";
            this.dgvProduit.ReadOnly = true;
            this.dgvProduit.RowHeadersVisible = false;
            this.dgvProduit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduit.Size = new System.Drawing.Size(794, 217);
            this.dgvProduit.TabIndex = 60;
            this.dgvProduit.TabStop = false;
            this.dgvProduit.VirtualMode = true;
            this.dgvProduit.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellContentClick);
            this.dgvProduit.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduit_CellPainting);
            this.dgvProduit.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduit_CellValueNeeded);
            this.dgvProduit.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduit_ColumnHeaderMouseDoubleClick);
            this.dgvProduit.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProduit_DataError);
            // 
            // ColLivraison
            // 
            this.ColLivraison.HeaderText = "Livraison";
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColRelocalisation
            // 
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Red;
            this.ColRelocalisation.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColRelocalisation.HeaderText = "Localisation";
            this.ColRelocalisation.Name = "ColRelocalisation";
            this.ColRelocalisation.ReadOnly = true;
            this.ColRelocalisation.Width = 200;
            // 
            // ColQuantite
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQuantite.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQuantite.HeaderText = "Quantité";
            this.ColQuantite.Name = "ColQuantite";
            this.ColQuantite.ReadOnly = true;
            this.ColQuantite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSelection
            // 
            this.ColSelection.HeaderText = "";
            this.ColSelection.Name = "ColSelection";
            this.ColSelection.ReadOnly = true;
            this.ColSelection.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSelection.Width = 30;
            // 
            // frmNotificationRetour
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 643);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.lblTraitement);
            this.Controls.Add(this.btnRetourSansCrediter);
            this.Controls.Add(this.btnRetourEtCrediterLeDossier);
            this.Controls.Add(this.lblRMA);
            this.Controls.Add(this.libelleRMA);
            this.Controls.Add(this.lblTraitePar);
            this.Controls.Add(this.lblSuccursaleDuRetour);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblFournisseurService);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dgvProduit);
            this.Controls.Add(this.lblVendeur);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblDateRetour);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblAdresseLivraison);
            this.Controls.Add(this.lblLivraison);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblReference);
            this.Controls.Add(this.lblEffectuePar);
            this.Controls.Add(this.lblDetail);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmNotificationRetour";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Shown += new System.EventHandler(this.frmNotificationRetour_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDetail;
        private System.Windows.Forms.Label lblEffectuePar;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblLivraison;
        private System.Windows.Forms.Label lblAdresseLivraison;
        private System.Windows.Forms.Label lblDateRetour;
        private System.Windows.Forms.Label label8;
        private Qios.DevSuite.Components.QToolItem qitmTraite;
        private System.Windows.Forms.Label lblVendeur;
        private System.Windows.Forms.Label label7;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private Qios.DevSuite.Components.QToolItem qitmAfficherTransaction;
        private System.Windows.Forms.Label lblFournisseurService;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblSuccursaleDuRetour;
        private System.Windows.Forms.Label label10;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label lblTraitePar;
        private System.Windows.Forms.Label libelleRMA;
        private System.Windows.Forms.Label lblRMA;
        private Qios.DevSuite.Components.QButton btnRetourEtCrediterLeDossier;
        private Qios.DevSuite.Components.QButton btnRetourSansCrediter;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.Label lblTraitement;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRelocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQuantite;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelection;
    }
}
