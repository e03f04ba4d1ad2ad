namespace RENSATIX
{
    partial class frmRetourStock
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRetourStock));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.btnRechercherVendeur = new System.Windows.Forms.Button();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAdresseLivraison = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDetail = new System.Windows.Forms.RichTextBox();
            this.btnRechercherReference = new System.Windows.Forms.Button();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLivraison = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRechercherFs = new System.Windows.Forms.Button();
            this.txtFs = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblRechercherLivraison = new Qios.DevSuite.Components.QButton();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.btnRechercheLivraison = new System.Windows.Forms.Button();
            this.btnRelocaliserTout = new Qios.DevSuite.Components.QButton();
            this.pnlRetour = new RENSATIX.Flickering.CustomPanel();
            this.btnRechercherBonRetourFournisseur = new System.Windows.Forms.Button();
            this.lblRetour = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.dgvProduit = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteExpedie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColEtiquette = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlRetour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(783, 28);
            this.qRibbonCaption1.TabIndex = 107;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Retour de marchandise à l\'entrepôt";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(639, 30);
            this.qToolBar1.TabIndex = 108;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmConfirmer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.ItemName = "qQuitter";
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer et envoyer une notification au vendeur et/ou au responsable des retours" +
    "";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 15);
            this.label1.TabIndex = 109;
            this.label1.Text = "Client";
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(92, 79);
            this.txtClient.MaxLength = 255;
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(273, 21);
            this.txtClient.TabIndex = 0;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(371, 77);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(24, 24);
            this.btnRechercherClient.TabIndex = 110;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.FlatAppearance.BorderSize = 0;
            this.btnRechercherVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherVendeur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherVendeur.Location = new System.Drawing.Point(371, 107);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(24, 24);
            this.btnRechercherVendeur.TabIndex = 113;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.UseVisualStyleBackColor = true;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(92, 109);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(273, 21);
            this.txtVendeur.TabIndex = 1;
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 15);
            this.label2.TabIndex = 112;
            this.label2.Text = "Vendeur";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 170);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 33);
            this.label3.TabIndex = 114;
            this.label3.Text = "Adresse de livraison";
            // 
            // txtAdresseLivraison
            // 
            this.txtAdresseLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdresseLivraison.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAdresseLivraison.Location = new System.Drawing.Point(92, 177);
            this.txtAdresseLivraison.MaxLength = 255;
            this.txtAdresseLivraison.Name = "txtAdresseLivraison";
            this.txtAdresseLivraison.Size = new System.Drawing.Size(676, 21);
            this.txtAdresseLivraison.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 214);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 15);
            this.label4.TabIndex = 116;
            this.label4.Text = "Détail";
            // 
            // txtDetail
            // 
            this.txtDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetail.Location = new System.Drawing.Point(92, 214);
            this.txtDetail.MaxLength = 500;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Size = new System.Drawing.Size(676, 60);
            this.txtDetail.TabIndex = 8;
            this.txtDetail.Text = "";
            // 
            // btnRechercherReference
            // 
            this.btnRechercherReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRechercherReference.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherReference.FlatAppearance.BorderSize = 0;
            this.btnRechercherReference.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherReference.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherReference.Location = new System.Drawing.Point(742, 77);
            this.btnRechercherReference.Name = "btnRechercherReference";
            this.btnRechercherReference.Size = new System.Drawing.Size(24, 24);
            this.btnRechercherReference.TabIndex = 120;
            this.btnRechercherReference.TabStop = false;
            this.btnRechercherReference.UseVisualStyleBackColor = true;
            this.btnRechercherReference.Click += new System.EventHandler(this.btnRechercherReference_Click);
            // 
            // txtReference
            // 
            this.txtReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReference.Location = new System.Drawing.Point(573, 79);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(160, 21);
            this.txtReference.TabIndex = 3;
            this.txtReference.Validating += new System.ComponentModel.CancelEventHandler(this.txtReference_Validating);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(503, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 15);
            this.label5.TabIndex = 119;
            this.label5.Text = "Référence";
            // 
            // txtLivraison
            // 
            this.txtLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLivraison.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivraison.Location = new System.Drawing.Point(573, 109);
            this.txtLivraison.MaxLength = 255;
            this.txtLivraison.Name = "txtLivraison";
            this.txtLivraison.Size = new System.Drawing.Size(160, 21);
            this.txtLivraison.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(503, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 15);
            this.label6.TabIndex = 122;
            this.label6.Text = "Livraison";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 291);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 15);
            this.label7.TabIndex = 123;
            this.label7.Text = "Produit / Stock";
            // 
            // btnRechercherFs
            // 
            this.btnRechercherFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFs.FlatAppearance.BorderSize = 0;
            this.btnRechercherFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFs.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFs.Location = new System.Drawing.Point(371, 140);
            this.btnRechercherFs.Name = "btnRechercherFs";
            this.btnRechercherFs.Size = new System.Drawing.Size(24, 24);
            this.btnRechercherFs.TabIndex = 126;
            this.btnRechercherFs.TabStop = false;
            this.btnRechercherFs.UseVisualStyleBackColor = true;
            this.btnRechercherFs.Click += new System.EventHandler(this.btnRechercherFs_Click);
            // 
            // txtFs
            // 
            this.txtFs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFs.Location = new System.Drawing.Point(92, 142);
            this.txtFs.MaxLength = 255;
            this.txtFs.Name = "txtFs";
            this.txtFs.Size = new System.Drawing.Size(273, 21);
            this.txtFs.TabIndex = 2;
            this.txtFs.Validating += new System.ComponentModel.CancelEventHandler(this.txtFs_Validating);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(15, 134);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 32);
            this.label8.TabIndex = 125;
            this.label8.Text = "Fournisseur de service";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(4, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 20);
            this.label9.TabIndex = 127;
            this.label9.Text = "*";
            // 
            // lblRechercherLivraison
            // 
            this.lblRechercherLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRechercherLivraison.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRechercherLivraison.Image = null;
            this.lblRechercherLivraison.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRechercherLivraison.Location = new System.Drawing.Point(153, 280);
            this.lblRechercherLivraison.Name = "lblRechercherLivraison";
            this.lblRechercherLivraison.Size = new System.Drawing.Size(227, 23);
            this.lblRechercherLivraison.TabIndex = 128;
            this.lblRechercherLivraison.Text = "Rechercher les livraisons";
            this.lblRechercherLivraison.Click += new System.EventHandler(this.lblRechercherLivraison_Click);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "tag_blue.ico");
            // 
            // btnRechercheLivraison
            // 
            this.btnRechercheLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRechercheLivraison.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheLivraison.FlatAppearance.BorderSize = 0;
            this.btnRechercheLivraison.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheLivraison.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheLivraison.Location = new System.Drawing.Point(742, 107);
            this.btnRechercheLivraison.Name = "btnRechercheLivraison";
            this.btnRechercheLivraison.Size = new System.Drawing.Size(24, 24);
            this.btnRechercheLivraison.TabIndex = 129;
            this.btnRechercheLivraison.TabStop = false;
            this.btnRechercheLivraison.UseVisualStyleBackColor = true;
            this.btnRechercheLivraison.Visible = false;
            this.btnRechercheLivraison.Click += new System.EventHandler(this.lblRechercherLivraison_Click);
            // 
            // btnRelocaliserTout
            // 
            this.btnRelocaliserTout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelocaliserTout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRelocaliserTout.Image = null;
            this.btnRelocaliserTout.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRelocaliserTout.Location = new System.Drawing.Point(439, 280);
            this.btnRelocaliserTout.Name = "btnRelocaliserTout";
            this.btnRelocaliserTout.Size = new System.Drawing.Size(329, 23);
            this.btnRelocaliserTout.TabIndex = 130;
            this.btnRelocaliserTout.Text = "Relocaliser toutes les quantités actuellement non localisées";
            this.btnRelocaliserTout.Click += new System.EventHandler(this.btnRelocaliserTout_Click);
            // 
            // pnlRetour
            // 
            this.pnlRetour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRetour.Controls.Add(this.btnRechercherBonRetourFournisseur);
            this.pnlRetour.Controls.Add(this.lblRetour);
            this.pnlRetour.Controls.Add(this.txtNumero);
            this.pnlRetour.Location = new System.Drawing.Point(500, 134);
            this.pnlRetour.Name = "pnlRetour";
            this.pnlRetour.Size = new System.Drawing.Size(278, 37);
            this.pnlRetour.TabIndex = 5;
            this.pnlRetour.TabStop = true;
            this.pnlRetour.Visible = false;
            // 
            // btnRechercherBonRetourFournisseur
            // 
            this.btnRechercherBonRetourFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherBonRetourFournisseur.FlatAppearance.BorderSize = 0;
            this.btnRechercherBonRetourFournisseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherBonRetourFournisseur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherBonRetourFournisseur.Location = new System.Drawing.Point(239, 5);
            this.btnRechercherBonRetourFournisseur.Name = "btnRechercherBonRetourFournisseur";
            this.btnRechercherBonRetourFournisseur.Size = new System.Drawing.Size(34, 23);
            this.btnRechercherBonRetourFournisseur.TabIndex = 234;
            this.btnRechercherBonRetourFournisseur.TabStop = false;
            this.btnRechercherBonRetourFournisseur.UseVisualStyleBackColor = true;
            this.btnRechercherBonRetourFournisseur.Click += new System.EventHandler(this.btnRechercherBonRetourFournisseur_Click);
            // 
            // lblRetour
            // 
            this.lblRetour.AutoSize = true;
            this.lblRetour.Location = new System.Drawing.Point(3, 8);
            this.lblRetour.Name = "lblRetour";
            this.lblRetour.Size = new System.Drawing.Size(40, 15);
            this.lblRetour.TabIndex = 233;
            this.lblRetour.Text = "R.M.A";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(73, 6);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(160, 21);
            this.txtNumero.TabIndex = 6;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // dgvProduit
            // 
            this.dgvProduit.AllowUserToDeleteRows = false;
            this.dgvProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.ColDescription,
            this.ColQteExpedie,
            this.ColQte,
            this.ColUm,
            this.ColLocalisation,
            this.ColSupprimer,
            this.ColEtiquette});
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
            this.dgvProduit.Location = new System.Drawing.Point(18, 306);
            this.dgvProduit.MultiSelect = false;
            this.dgvProduit.Name = "dgvProduit";
            this.dgvProduit.RowHeadersVisible = false;
            this.dgvProduit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduit.Size = new System.Drawing.Size(750, 184);
            this.dgvProduit.TabIndex = 7;
            this.dgvProduit.TabStop = false;
            this.dgvProduit.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellClick);
            this.dgvProduit.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellEndEdit);
            this.dgvProduit.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellEnter);
            this.dgvProduit.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduit_CellPainting);
            this.dgvProduit.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProduit_RowsAdded);
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQteExpedie
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteExpedie.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColQteExpedie.HeaderText = "Qté expédiée";
            this.ColQteExpedie.Name = "ColQteExpedie";
            this.ColQteExpedie.ReadOnly = true;
            this.ColQteExpedie.Width = 90;
            // 
            // ColQte
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQte.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQte.HeaderText = "Qté retournée";
            this.ColQte.Name = "ColQte";
            this.ColQte.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQte.Width = 90;
            // 
            // ColUm
            // 
            this.ColUm.HeaderText = "UM";
            this.ColUm.Name = "ColUm";
            this.ColUm.ReadOnly = true;
            this.ColUm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColUm.Width = 80;
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.HeaderText = "Localisation du retour";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.ReadOnly = true;
            this.ColLocalisation.Width = 140;
            // 
            // ColSupprimer
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColSupprimer.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // ColEtiquette
            // 
            this.ColEtiquette.HeaderText = "";
            this.ColEtiquette.Name = "ColEtiquette";
            this.ColEtiquette.ToolTipText = "Imprimer une étiquette pour les produits sélectionnés";
            this.ColEtiquette.Width = 30;
            // 
            // frmRetourStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 502);
            this.Controls.Add(this.btnRelocaliserTout);
            this.Controls.Add(this.pnlRetour);
            this.Controls.Add(this.btnRechercheLivraison);
            this.Controls.Add(this.lblRechercherLivraison);
            this.Controls.Add(this.btnRechercherFs);
            this.Controls.Add(this.txtFs);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dgvProduit);
            this.Controls.Add(this.txtLivraison);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnRechercherReference);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAdresseLivraison);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherVendeur);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.label9);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRetourStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retour de marchandise à l\'entrepôt";
            this.Shown += new System.EventHandler(this.frmRetourStock_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlRetour.ResumeLayout(false);
            this.pnlRetour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.Button btnRechercherVendeur;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAdresseLivraison;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox txtDetail;
        private System.Windows.Forms.Button btnRechercherReference;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtLivraison;
        private System.Windows.Forms.Label label6;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnRechercherFs;
        private System.Windows.Forms.TextBox txtFs;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private Qios.DevSuite.Components.QButton lblRechercherLivraison;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.Button btnRechercheLivraison;
        private System.Threading.Timer timer = null;
        private static int VALIDATION_DELAY = 500;
        private RENSATIX.Flickering.CustomPanel pnlRetour;
        private System.Windows.Forms.Button btnRechercherBonRetourFournisseur;
        private System.Windows.Forms.Label lblRetour;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private Qios.DevSuite.Components.QButton btnRelocaliserTout;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteExpedie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColEtiquette;
    }
}
