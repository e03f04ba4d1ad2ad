#pragma warning disable format

namespace ShopifySync
{
	partial class frmSynchronisation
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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSynchronisation));
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new[] { "Catégories de produit" }, 0, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, null);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new[] { "Produits" }, 0, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, null);
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			pnlErreur = new System.Windows.Forms.Panel();
			lblEnCours = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			imageList1 = new System.Windows.Forms.ImageList(components);
			listView1 = new System.Windows.Forms.ListView();
			label2 = new System.Windows.Forms.Label();
			lblNousVousReviendrons = new System.Windows.Forms.Label();
			lblCourrielEnvoye = new System.Windows.Forms.Label();
			lblErreur = new System.Windows.Forms.RichTextBox();
			lblEnvoyerErreur = new System.Windows.Forms.Label();
			progressBar1 = new System.Windows.Forms.ProgressBar();
			btnSynchroCategorie = new Qios.DevSuite.Components.QButton();
			btnSynchroCategorieEtProduit = new Qios.DevSuite.Components.QButton();
			label3 = new System.Windows.Forms.Label();
			chkBoxCategories = new System.Windows.Forms.CheckedListBox();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			lblNbreCategorie = new System.Windows.Forms.Label();
			lblNbreProduit = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			btnTags = new Qios.DevSuite.Components.QButton();
			lblEntiteEnCours = new System.Windows.Forms.Label();
			btnUnpublishedOutOfStock = new Qios.DevSuite.Components.QButton();
			btnSynchroNouveauProduit = new Qios.DevSuite.Components.QButton();
			btnSynchroPrixPromotion = new Qios.DevSuite.Components.QButton();
			lblNbreNouveauProduits = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			lblReprendreSynchro = new System.Windows.Forms.Label();
			btnSynchroSuccursalesMarchand = new Qios.DevSuite.Components.QButton();
			txtFourn = new System.Windows.Forms.TextBox();
			lblFourn = new System.Windows.Forms.Label();
			lblPourFournisseur = new System.Windows.Forms.Label();
			btnRechercherFourn = new System.Windows.Forms.Button();
			btnSynchroInventaire = new Qios.DevSuite.Components.QButton();
			pnlSynchroStandard = new System.Windows.Forms.Panel();
			pnlSynchroSeulementInventaire = new System.Windows.Forms.Panel();
			lblProduitsShopifyIgnores = new System.Windows.Forms.Label();
			btnSynchroInventaireParSku = new Qios.DevSuite.Components.QButton();
			label7 = new System.Windows.Forms.Label();
			btnExportCSV = new System.Windows.Forms.Button();
			toolTip1 = new System.Windows.Forms.ToolTip(components);
			btnMsgHelpProduitIgnore = new System.Windows.Forms.Button();
			dgvProduitsShopifyIgnores = new CustomDataGridView();
			ColCodeProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ColVariant = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(qRibbonCaption1)).BeginInit();
			pnlSynchroStandard.SuspendLayout();
			pnlSynchroSeulementInventaire.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(dgvProduitsShopifyIgnores)).BeginInit();
			SuspendLayout();
			// 
			// qRibbonCaption1
			// 
			qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			qRibbonCaption1.Name = "qRibbonCaption1";
			qRibbonCaption1.Size = new System.Drawing.Size(1054, 28);
			qRibbonCaption1.TabIndex = 19;
			qRibbonCaption1.TabStop = false;
			qRibbonCaption1.Text = "Synchronisation de votre boutique en ligne";
			// 
			// pnlErreur
			// 
			pnlErreur.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			pnlErreur.BackColor = System.Drawing.Color.Transparent;
			pnlErreur.Location = new System.Drawing.Point(0, 28);
			pnlErreur.Name = "pnlErreur";
			pnlErreur.Size = new System.Drawing.Size(10, 730);
			pnlErreur.TabIndex = 29;
			// 
			// lblEnCours
			// 
			lblEnCours.AutoSize = true;
			lblEnCours.BackColor = System.Drawing.Color.Transparent;
			lblEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblEnCours.ForeColor = System.Drawing.Color.SteelBlue;
			lblEnCours.Location = new System.Drawing.Point(669, 127);
			lblEnCours.Name = "lblEnCours";
			lblEnCours.Size = new System.Drawing.Size(76, 18);
			lblEnCours.TabIndex = 22;
			lblEnCours.Text = "En cours";
			lblEnCours.Visible = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new System.Drawing.Point(4, 16);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(206, 17);
			label1.TabIndex = 21;
			label1.Text = "Options de synchronisation";
			// 
			// imageList1
			// 
			imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, "bullet_white.ico");
			imageList1.Images.SetKeyName(1, "bullet_green.ico");
			// 
			// listView1
			// 
			listView1.BackColor = System.Drawing.SystemColors.Window;
			listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			listView1.HideSelection = false;
			listView1.Items.AddRange(new[] { listViewItem1, listViewItem2 });
			listView1.LargeImageList = imageList1;
			listView1.Location = new System.Drawing.Point(662, 174);
			listView1.Name = "listView1";
			listView1.Size = new System.Drawing.Size(176, 46);
			listView1.TabIndex = 30;
			listView1.TileSize = new System.Drawing.Size(160, 19);
			listView1.UseCompatibleStateImageBehavior = false;
			listView1.View = System.Windows.Forms.View.Tile;
			listView1.Visible = false;
			listView1.ItemSelectionChanged += listView1_ItemSelectionChanged;
			// 
			// label2
			// 
			label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			label2.Location = new System.Drawing.Point(649, 126);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(1, 630);
			label2.TabIndex = 35;
			label2.Visible = false;
			// 
			// lblNousVousReviendrons
			// 
			lblNousVousReviendrons.AutoSize = true;
			lblNousVousReviendrons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblNousVousReviendrons.Location = new System.Drawing.Point(691, 447);
			lblNousVousReviendrons.Name = "lblNousVousReviendrons";
			lblNousVousReviendrons.Size = new System.Drawing.Size(314, 16);
			lblNousVousReviendrons.TabIndex = 34;
			lblNousVousReviendrons.Text = "Nous vous reviendrons le plus rapidement possible";
			lblNousVousReviendrons.Visible = false;
			// 
			// lblCourrielEnvoye
			// 
			lblCourrielEnvoye.AutoSize = true;
			lblCourrielEnvoye.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCourrielEnvoye.Location = new System.Drawing.Point(691, 432);
			lblCourrielEnvoye.Name = "lblCourrielEnvoye";
			lblCourrielEnvoye.Size = new System.Drawing.Size(117, 16);
			lblCourrielEnvoye.TabIndex = 33;
			lblCourrielEnvoye.Text = "Courriel envoyé";
			lblCourrielEnvoye.Visible = false;
			// 
			// lblErreur
			// 
			lblErreur.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lblErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblErreur.Location = new System.Drawing.Point(672, 269);
			lblErreur.Name = "lblErreur";
			lblErreur.Size = new System.Drawing.Size(279, 125);
			lblErreur.TabIndex = 31;
			lblErreur.Text = "Malheureusement une erreur s'est produite ...\n\nVeuillez communiquer avec le support technique de Rensatix afin de résoudre ce problème.\n\nSupport : support@rensatix.com";
			lblErreur.Visible = false;
			// 
			// lblEnvoyerErreur
			// 
			lblEnvoyerErreur.Cursor = System.Windows.Forms.Cursors.Hand;
			lblEnvoyerErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblEnvoyerErreur.ForeColor = System.Drawing.SystemColors.HotTrack;
			lblEnvoyerErreur.Location = new System.Drawing.Point(669, 397);
			lblEnvoyerErreur.Name = "lblEnvoyerErreur";
			lblEnvoyerErreur.Size = new System.Drawing.Size(282, 35);
			lblEnvoyerErreur.TabIndex = 32;
			lblEnvoyerErreur.Text = "Envoyer un courriel au support avec l'erreur en pièce jointe";
			lblEnvoyerErreur.Visible = false;
			lblEnvoyerErreur.Click += lblEnvoyerErreur_Click;
			// 
			// progressBar1
			// 
			progressBar1.Location = new System.Drawing.Point(662, 146);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new System.Drawing.Size(378, 22);
			progressBar1.Step = 1;
			progressBar1.TabIndex = 36;
			progressBar1.Visible = false;
			// 
			// btnSynchroCategorie
			// 
			btnSynchroCategorie.Image = null;
			btnSynchroCategorie.Location = new System.Drawing.Point(26, 121);
			btnSynchroCategorie.Name = "btnSynchroCategorie";
			btnSynchroCategorie.Size = new System.Drawing.Size(298, 22);
			btnSynchroCategorie.TabIndex = 37;
			btnSynchroCategorie.Text = "Synchroniser seulement les catégories de produit";
			btnSynchroCategorie.Click += btnSynchroCategorie_Click;
			// 
			// btnSynchroCategorieEtProduit
			// 
			btnSynchroCategorieEtProduit.Image = null;
			btnSynchroCategorieEtProduit.Location = new System.Drawing.Point(330, 121);
			btnSynchroCategorieEtProduit.Name = "btnSynchroCategorieEtProduit";
			btnSynchroCategorieEtProduit.Size = new System.Drawing.Size(298, 22);
			btnSynchroCategorieEtProduit.TabIndex = 38;
			btnSynchroCategorieEtProduit.Text = "Synchroniser les catégories de produit && les produits";
			btnSynchroCategorieEtProduit.Click += btnSynchroCategorieEtProduit_Click;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label3.Location = new System.Drawing.Point(23, 250);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(366, 15);
			label3.TabIndex = 39;
			label3.Text = "Synchroniser seulement ces catégories et leurs produits";
			// 
			// chkBoxCategories
			// 
			chkBoxCategories.CheckOnClick = true;
			chkBoxCategories.ColumnWidth = 200;
			chkBoxCategories.FormattingEnabled = true;
			chkBoxCategories.Location = new System.Drawing.Point(26, 268);
			chkBoxCategories.MultiColumn = true;
			chkBoxCategories.Name = "chkBoxCategories";
			chkBoxCategories.Size = new System.Drawing.Size(602, 164);
			chkBoxCategories.TabIndex = 40;
			chkBoxCategories.ItemCheck += chkBoxCategories_ItemCheck;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(23, 47);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(246, 15);
			label4.TabIndex = 41;
			label4.Text = "Nombre de catégorie inclus dans la synchro";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(23, 68);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(233, 15);
			label5.TabIndex = 42;
			label5.Text = "Nombre de produit inclus dans la synchro";
			// 
			// lblNbreCategorie
			// 
			lblNbreCategorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblNbreCategorie.Location = new System.Drawing.Point(272, 45);
			lblNbreCategorie.Name = "lblNbreCategorie";
			lblNbreCategorie.Size = new System.Drawing.Size(61, 19);
			lblNbreCategorie.TabIndex = 43;
			lblNbreCategorie.Text = "label6";
			lblNbreCategorie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNbreProduit
			// 
			lblNbreProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblNbreProduit.Location = new System.Drawing.Point(272, 66);
			lblNbreProduit.Name = "lblNbreProduit";
			lblNbreProduit.Size = new System.Drawing.Size(61, 19);
			lblNbreProduit.TabIndex = 44;
			lblNbreProduit.Text = "label7";
			lblNbreProduit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			label6.BackColor = System.Drawing.Color.Transparent;
			label6.Location = new System.Drawing.Point(12, 42);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(826, 68);
			label6.TabIndex = 45;
			label6.Text = resources.GetString("label6.Text");
			// 
			// btnTags
			// 
			btnTags.Image = null;
			btnTags.Location = new System.Drawing.Point(965, 42);
			btnTags.Name = "btnTags";
			btnTags.Size = new System.Drawing.Size(75, 41);
			btnTags.TabIndex = 46;
			btnTags.Text = "Tags";
			btnTags.Click += btnTags_Click;
			// 
			// lblEntiteEnCours
			// 
			lblEntiteEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblEntiteEnCours.Location = new System.Drawing.Point(662, 223);
			lblEntiteEnCours.Name = "lblEntiteEnCours";
			lblEntiteEnCours.Size = new System.Drawing.Size(390, 15);
			lblEntiteEnCours.TabIndex = 47;
			lblEntiteEnCours.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnUnpublishedOutOfStock
			// 
			btnUnpublishedOutOfStock.Image = null;
			btnUnpublishedOutOfStock.Location = new System.Drawing.Point(844, 42);
			btnUnpublishedOutOfStock.Name = "btnUnpublishedOutOfStock";
			btnUnpublishedOutOfStock.Size = new System.Drawing.Size(115, 41);
			btnUnpublishedOutOfStock.TabIndex = 48;
			btnUnpublishedOutOfStock.Text = "Retirer les produits out of stock";
			btnUnpublishedOutOfStock.Click += btnUnpublishedOutOfStock_Click;
			// 
			// btnSynchroNouveauProduit
			// 
			btnSynchroNouveauProduit.Image = null;
			btnSynchroNouveauProduit.Location = new System.Drawing.Point(26, 149);
			btnSynchroNouveauProduit.Name = "btnSynchroNouveauProduit";
			btnSynchroNouveauProduit.Size = new System.Drawing.Size(298, 22);
			btnSynchroNouveauProduit.TabIndex = 51;
			btnSynchroNouveauProduit.Text = "Synchroniser les nouveaux produits seulement";
			btnSynchroNouveauProduit.Click += btnSynchroNouveauProduit_Click;
			// 
			// btnSynchroPrixPromotion
			// 
			btnSynchroPrixPromotion.Image = null;
			btnSynchroPrixPromotion.Location = new System.Drawing.Point(330, 149);
			btnSynchroPrixPromotion.Name = "btnSynchroPrixPromotion";
			btnSynchroPrixPromotion.Size = new System.Drawing.Size(298, 22);
			btnSynchroPrixPromotion.TabIndex = 52;
			btnSynchroPrixPromotion.Text = "Synchroniser les prix et promotions seulement";
			btnSynchroPrixPromotion.Click += btnSynchroPrixPromotion_Click;
			// 
			// lblNbreNouveauProduits
			// 
			lblNbreNouveauProduits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblNbreNouveauProduits.Location = new System.Drawing.Point(272, 87);
			lblNbreNouveauProduits.Name = "lblNbreNouveauProduits";
			lblNbreNouveauProduits.Size = new System.Drawing.Size(61, 19);
			lblNbreNouveauProduits.TabIndex = 54;
			lblNbreNouveauProduits.Text = "label7";
			lblNbreNouveauProduits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(23, 89);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(250, 15);
			label8.TabIndex = 53;
			label8.Text = "Nombre de nouveau produit (à synchroniser)";
			// 
			// lblReprendreSynchro
			// 
			lblReprendreSynchro.AutoSize = true;
			lblReprendreSynchro.BackColor = System.Drawing.Color.Transparent;
			lblReprendreSynchro.Cursor = System.Windows.Forms.Cursors.Hand;
			lblReprendreSynchro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblReprendreSynchro.ForeColor = System.Drawing.Color.DarkRed;
			lblReprendreSynchro.Location = new System.Drawing.Point(216, 16);
			lblReprendreSynchro.Name = "lblReprendreSynchro";
			lblReprendreSynchro.Size = new System.Drawing.Size(375, 17);
			lblReprendreSynchro.TabIndex = 55;
			lblReprendreSynchro.Text = "Reprendre la synchronisation là où elle a échouée";
			lblReprendreSynchro.Visible = false;
			lblReprendreSynchro.Click += lblReprendreSynchro_Click;
			// 
			// btnSynchroSuccursalesMarchand
			// 
			btnSynchroSuccursalesMarchand.Image = null;
			btnSynchroSuccursalesMarchand.Location = new System.Drawing.Point(330, 177);
			btnSynchroSuccursalesMarchand.Name = "btnSynchroSuccursalesMarchand";
			btnSynchroSuccursalesMarchand.Size = new System.Drawing.Size(298, 22);
			btnSynchroSuccursalesMarchand.TabIndex = 56;
			btnSynchroSuccursalesMarchand.Text = "Synchroniser les succursales marchand";
			btnSynchroSuccursalesMarchand.Visible = false;
			btnSynchroSuccursalesMarchand.Click += btnSynchroSuccursalesMarchand_Click;
			// 
			// txtFourn
			// 
			txtFourn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtFourn.Location = new System.Drawing.Point(115, 215);
			txtFourn.Name = "txtFourn";
			txtFourn.Size = new System.Drawing.Size(140, 21);
			txtFourn.TabIndex = 57;
			txtFourn.TextChanged += txtFourn_TextChanged;
			txtFourn.KeyDown += txtFourn_KeyDown;
			txtFourn.Validating += txtFourn_Validating;
			// 
			// lblFourn
			// 
			lblFourn.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			lblFourn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			lblFourn.ForeColor = System.Drawing.SystemColors.HotTrack;
			lblFourn.Location = new System.Drawing.Point(303, 215);
			lblFourn.Name = "lblFourn";
			lblFourn.Size = new System.Drawing.Size(325, 21);
			lblFourn.TabIndex = 65;
			lblFourn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPourFournisseur
			// 
			lblPourFournisseur.AutoSize = true;
			lblPourFournisseur.Location = new System.Drawing.Point(23, 218);
			lblPourFournisseur.Name = "lblPourFournisseur";
			lblPourFournisseur.Size = new System.Drawing.Size(72, 15);
			lblPourFournisseur.TabIndex = 66;
			lblPourFournisseur.Text = "Fournisseur";
			// 
			// btnRechercherFourn
			// 
			btnRechercherFourn.Cursor = System.Windows.Forms.Cursors.Hand;
			btnRechercherFourn.FlatAppearance.BorderSize = 0;
			btnRechercherFourn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnRechercherFourn.Image = (System.Drawing.Image)(resources.GetObject("btnRechercherFourn.Image"));
			btnRechercherFourn.Location = new System.Drawing.Point(261, 215);
			btnRechercherFourn.Name = "btnRechercherFourn";
			btnRechercherFourn.Size = new System.Drawing.Size(26, 21);
			btnRechercherFourn.TabIndex = 58;
			btnRechercherFourn.TabStop = false;
			btnRechercherFourn.UseVisualStyleBackColor = true;
			btnRechercherFourn.Click += btnRechercherFourn_Click;
			// 
			// btnSynchroInventaire
			// 
			btnSynchroInventaire.Image = null;
			btnSynchroInventaire.Location = new System.Drawing.Point(26, 177);
			btnSynchroInventaire.Name = "btnSynchroInventaire";
			btnSynchroInventaire.Size = new System.Drawing.Size(298, 22);
			btnSynchroInventaire.TabIndex = 67;
			btnSynchroInventaire.Text = "Synchroniser l'inventaire des produits seulement";
			btnSynchroInventaire.Click += btnSynchroInventaire_Click;
			// 
			// pnlSynchroStandard
			// 
			pnlSynchroStandard.Controls.Add(btnSynchroInventaire);
			pnlSynchroStandard.Controls.Add(label1);
			pnlSynchroStandard.Controls.Add(lblPourFournisseur);
			pnlSynchroStandard.Controls.Add(btnSynchroCategorie);
			pnlSynchroStandard.Controls.Add(lblFourn);
			pnlSynchroStandard.Controls.Add(btnSynchroCategorieEtProduit);
			pnlSynchroStandard.Controls.Add(btnRechercherFourn);
			pnlSynchroStandard.Controls.Add(label3);
			pnlSynchroStandard.Controls.Add(txtFourn);
			pnlSynchroStandard.Controls.Add(chkBoxCategories);
			pnlSynchroStandard.Controls.Add(btnSynchroSuccursalesMarchand);
			pnlSynchroStandard.Controls.Add(label4);
			pnlSynchroStandard.Controls.Add(lblReprendreSynchro);
			pnlSynchroStandard.Controls.Add(label5);
			pnlSynchroStandard.Controls.Add(lblNbreNouveauProduits);
			pnlSynchroStandard.Controls.Add(lblNbreCategorie);
			pnlSynchroStandard.Controls.Add(label8);
			pnlSynchroStandard.Controls.Add(lblNbreProduit);
			pnlSynchroStandard.Controls.Add(btnSynchroPrixPromotion);
			pnlSynchroStandard.Controls.Add(btnSynchroNouveauProduit);
			pnlSynchroStandard.Location = new System.Drawing.Point(12, 113);
			pnlSynchroStandard.Name = "pnlSynchroStandard";
			pnlSynchroStandard.Size = new System.Drawing.Size(634, 440);
			pnlSynchroStandard.TabIndex = 68;
			// 
			// pnlSynchroSeulementInventaire
			// 
			pnlSynchroSeulementInventaire.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			pnlSynchroSeulementInventaire.Controls.Add(btnMsgHelpProduitIgnore);
			pnlSynchroSeulementInventaire.Controls.Add(btnExportCSV);
			pnlSynchroSeulementInventaire.Controls.Add(lblProduitsShopifyIgnores);
			pnlSynchroSeulementInventaire.Controls.Add(dgvProduitsShopifyIgnores);
			pnlSynchroSeulementInventaire.Controls.Add(btnSynchroInventaireParSku);
			pnlSynchroSeulementInventaire.Controls.Add(label7);
			pnlSynchroSeulementInventaire.Location = new System.Drawing.Point(12, 559);
			pnlSynchroSeulementInventaire.Name = "pnlSynchroSeulementInventaire";
			pnlSynchroSeulementInventaire.Size = new System.Drawing.Size(634, 191);
			pnlSynchroSeulementInventaire.TabIndex = 69;
			pnlSynchroSeulementInventaire.Visible = false;
			// 
			// lblProduitsShopifyIgnores
			// 
			lblProduitsShopifyIgnores.AutoSize = true;
			lblProduitsShopifyIgnores.BackColor = System.Drawing.Color.Transparent;
			lblProduitsShopifyIgnores.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblProduitsShopifyIgnores.Location = new System.Drawing.Point(4, 96);
			lblProduitsShopifyIgnores.Name = "lblProduitsShopifyIgnores";
			lblProduitsShopifyIgnores.Size = new System.Drawing.Size(186, 17);
			lblProduitsShopifyIgnores.TabIndex = 39;
			lblProduitsShopifyIgnores.Text = "Produits Shopify Ignorés";
			lblProduitsShopifyIgnores.Visible = false;
			// 
			// btnSynchroInventaireParSku
			// 
			btnSynchroInventaireParSku.Image = null;
			btnSynchroInventaireParSku.Location = new System.Drawing.Point(26, 45);
			btnSynchroInventaireParSku.Name = "btnSynchroInventaireParSku";
			btnSynchroInventaireParSku.Size = new System.Drawing.Size(298, 22);
			btnSynchroInventaireParSku.TabIndex = 38;
			btnSynchroInventaireParSku.Text = "Synchroniser seulement l'inventaire";
			btnSynchroInventaireParSku.Click += btnSynchroInventaireParSku_Click;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.BackColor = System.Drawing.Color.Transparent;
			label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label7.Location = new System.Drawing.Point(4, 16);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(206, 17);
			label7.TabIndex = 22;
			label7.Text = "Options de synchronisation";
			// 
			// btnExportCSV
			// 
			btnExportCSV.Cursor = System.Windows.Forms.Cursors.Hand;
			btnExportCSV.FlatAppearance.BorderSize = 0;
			btnExportCSV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnExportCSV.Image = (System.Drawing.Image)(resources.GetObject("btnExportCSV.Image"));
			btnExportCSV.Location = new System.Drawing.Point(605, 89);
			btnExportCSV.Name = "btnExportCSV";
			btnExportCSV.Size = new System.Drawing.Size(23, 23);
			btnExportCSV.TabIndex = 40;
			btnExportCSV.TabStop = false;
			btnExportCSV.UseVisualStyleBackColor = true;
			btnExportCSV.Visible = false;
			btnExportCSV.Click += btnExportCSV_Click;
			// 
			// btnMsgHelpProduitIgnore
			// 
			btnMsgHelpProduitIgnore.Cursor = System.Windows.Forms.Cursors.Hand;
			btnMsgHelpProduitIgnore.FlatAppearance.BorderSize = 0;
			btnMsgHelpProduitIgnore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnMsgHelpProduitIgnore.Image = (System.Drawing.Image)(resources.GetObject("btnMsgHelpProduitIgnore.Image"));
			btnMsgHelpProduitIgnore.Location = new System.Drawing.Point(196, 92);
			btnMsgHelpProduitIgnore.Name = "btnMsgHelpProduitIgnore";
			btnMsgHelpProduitIgnore.Size = new System.Drawing.Size(23, 23);
			btnMsgHelpProduitIgnore.TabIndex = 41;
			btnMsgHelpProduitIgnore.TabStop = false;
			btnMsgHelpProduitIgnore.UseVisualStyleBackColor = true;
			btnMsgHelpProduitIgnore.Visible = false;
			btnMsgHelpProduitIgnore.Click += btnMsgHelpProduitIgnore_Click;
			// 
			// dgvProduitsShopifyIgnores
			// 
			dgvProduitsShopifyIgnores.AllowUserToAddRows = false;
			dgvProduitsShopifyIgnores.AllowUserToDeleteRows = false;
			dgvProduitsShopifyIgnores.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dgvProduitsShopifyIgnores.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dgvProduitsShopifyIgnores.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			dgvProduitsShopifyIgnores.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			dgvProduitsShopifyIgnores.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
			dgvProduitsShopifyIgnores.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dgvProduitsShopifyIgnores.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgvProduitsShopifyIgnores.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			dgvProduitsShopifyIgnores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvProduitsShopifyIgnores.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColCodeProduit, ColProduit, ColVariant });
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgvProduitsShopifyIgnores.DefaultCellStyle = dataGridViewCellStyle3;
			dgvProduitsShopifyIgnores.EnableHeadersVisualStyles = false;
			dgvProduitsShopifyIgnores.GridColor = System.Drawing.SystemColors.ButtonHighlight;
			dgvProduitsShopifyIgnores.Location = new System.Drawing.Point(7, 116);
			dgvProduitsShopifyIgnores.MultiSelect = false;
			dgvProduitsShopifyIgnores.Name = "dgvProduitsShopifyIgnores";
			dgvProduitsShopifyIgnores.ReadOnly = true;
			dgvProduitsShopifyIgnores.RowHeadersVisible = false;
			dgvProduitsShopifyIgnores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			dgvProduitsShopifyIgnores.Size = new System.Drawing.Size(621, 72);
			dgvProduitsShopifyIgnores.TabIndex = 0;
			dgvProduitsShopifyIgnores.TabStop = false;
			dgvProduitsShopifyIgnores.VirtualMode = true;
			dgvProduitsShopifyIgnores.Visible = false;
			dgvProduitsShopifyIgnores.CellValueNeeded += dgvProduitsShopifyIgnores_CellValueNeeded;
			// 
			// ColCodeProduit
			// 
			ColCodeProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			ColCodeProduit.FillWeight = 30F;
			ColCodeProduit.HeaderText = "Sku Shopify";
			ColCodeProduit.Name = "ColCodeProduit";
			ColCodeProduit.ReadOnly = true;
			// 
			// ColProduit
			// 
			ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			ColProduit.FillWeight = 35F;
			ColProduit.HeaderText = "Produit";
			ColProduit.Name = "ColProduit";
			ColProduit.ReadOnly = true;
			// 
			// ColVariant
			// 
			ColVariant.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			ColVariant.FillWeight = 35F;
			ColVariant.HeaderText = "Variant";
			ColVariant.Name = "ColVariant";
			ColVariant.ReadOnly = true;
			// 
			// frmSynchronisation
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(1054, 762);
			ColorScheme.RibbonFormBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
			ColorScheme.RibbonFormBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
			Controls.Add(pnlSynchroSeulementInventaire);
			Controls.Add(btnUnpublishedOutOfStock);
			Controls.Add(lblEntiteEnCours);
			Controls.Add(btnTags);
			Controls.Add(label6);
			Controls.Add(progressBar1);
			Controls.Add(label2);
			Controls.Add(lblNousVousReviendrons);
			Controls.Add(lblCourrielEnvoye);
			Controls.Add(lblErreur);
			Controls.Add(lblEnvoyerErreur);
			Controls.Add(listView1);
			Controls.Add(lblEnCours);
			Controls.Add(qRibbonCaption1);
			Controls.Add(pnlErreur);
			Controls.Add(pnlSynchroStandard);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			Name = "frmSynchronisation";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Synchronisation de votre boutique en ligne";
			FormClosing += frmSynchronisation_FormClosing;
			Shown += frmSynchronisation_Shown;
			((System.ComponentModel.ISupportInitialize)(qRibbonCaption1)).EndInit();
			pnlSynchroStandard.ResumeLayout(false);
			pnlSynchroStandard.PerformLayout();
			pnlSynchroSeulementInventaire.ResumeLayout(false);
			pnlSynchroSeulementInventaire.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(dgvProduitsShopifyIgnores)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
		private System.Windows.Forms.Panel pnlErreur;
		private System.Windows.Forms.Label lblEnCours;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblNousVousReviendrons;
		private System.Windows.Forms.Label lblCourrielEnvoye;
		private System.Windows.Forms.RichTextBox lblErreur;
		private System.Windows.Forms.Label lblEnvoyerErreur;
		private System.Windows.Forms.ProgressBar progressBar1;
		private Qios.DevSuite.Components.QButton btnSynchroCategorie;
		private Qios.DevSuite.Components.QButton btnSynchroCategorieEtProduit;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckedListBox chkBoxCategories;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblNbreCategorie;
		private System.Windows.Forms.Label lblNbreProduit;
		private System.Windows.Forms.Label label6;
		private Qios.DevSuite.Components.QButton btnTags;
		private System.Windows.Forms.Label lblEntiteEnCours;
		private Qios.DevSuite.Components.QButton btnUnpublishedOutOfStock;
		private Qios.DevSuite.Components.QButton btnSynchroNouveauProduit;
		private Qios.DevSuite.Components.QButton btnSynchroPrixPromotion;
		private System.Windows.Forms.Label lblNbreNouveauProduits;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblReprendreSynchro;
		private Qios.DevSuite.Components.QButton btnSynchroSuccursalesMarchand;
		private System.Windows.Forms.Button btnRechercherFourn;
		private System.Windows.Forms.TextBox txtFourn;
		private System.Windows.Forms.Label lblFourn;
		private System.Windows.Forms.Label lblPourFournisseur;
		private Qios.DevSuite.Components.QButton btnSynchroInventaire;
		private System.Windows.Forms.Panel pnlSynchroStandard;
		private System.Windows.Forms.Panel pnlSynchroSeulementInventaire;
		private Qios.DevSuite.Components.QButton btnSynchroInventaireParSku;
		private System.Windows.Forms.Label label7;
		private CustomDataGridView dgvProduitsShopifyIgnores;
		private System.Windows.Forms.Label lblProduitsShopifyIgnores;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCodeProduit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColVariant;
		private System.Windows.Forms.Button btnExportCSV;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnMsgHelpProduitIgnore;
	}
}
