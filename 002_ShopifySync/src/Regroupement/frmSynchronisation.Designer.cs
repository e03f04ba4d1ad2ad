namespace ShopifySync.Regroupement
{
    partial class frmSynchronisation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSynchronisation));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] { "Catégories de produit" }, 0, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, ((System.Drawing.Font)(null)));
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] { "Produits" }, 0, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, ((System.Drawing.Font)(null)));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.pnlErreur = new System.Windows.Forms.Panel();
            this.lblEnCours = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.listView1 = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.lblNousVousReviendrons = new System.Windows.Forms.Label();
            this.lblCourrielEnvoye = new System.Windows.Forms.Label();
            this.lblErreur = new System.Windows.Forms.RichTextBox();
            this.lblEnvoyerErreur = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnSynchroProduits = new Qios.DevSuite.Components.QButton();
            this.label3 = new System.Windows.Forms.Label();
            this.chkBoxCategories = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblNbreCategorie = new System.Windows.Forms.Label();
            this.lblNbreProduit = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblEntiteEnCours = new System.Windows.Forms.Label();
            this.btnSynchroNouveauProduit = new Qios.DevSuite.Components.QButton();
            this.lblNbreNouveauProduits = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblReprendreSynchro = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1054, 28);
            this.qRibbonCaption1.TabIndex = 19;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Synchronisation des produits marchand dans la boutique en ligne";
            // 
            // pnlErreur
            // 
            this.pnlErreur.BackColor = System.Drawing.Color.Transparent;
            this.pnlErreur.Location = new System.Drawing.Point(0, 28);
            this.pnlErreur.Name = "pnlErreur";
            this.pnlErreur.Size = new System.Drawing.Size(10, 450);
            this.pnlErreur.TabIndex = 29;
            // 
            // lblEnCours
            // 
            this.lblEnCours.AutoSize = true;
            this.lblEnCours.BackColor = System.Drawing.Color.Transparent;
            this.lblEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnCours.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblEnCours.Location = new System.Drawing.Point(669, 127);
            this.lblEnCours.Name = "lblEnCours";
            this.lblEnCours.Size = new System.Drawing.Size(76, 18);
            this.lblEnCours.TabIndex = 22;
            this.lblEnCours.Text = "En cours";
            this.lblEnCours.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 17);
            this.label1.TabIndex = 21;
            this.label1.Text = "Options de synchronisation";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "bullet_white.ico");
            this.imageList1.Images.SetKeyName(1, "bullet_green.ico");
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.SystemColors.Window;
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(662, 174);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(176, 46);
            this.listView1.TabIndex = 30;
            this.listView1.TileSize = new System.Drawing.Size(160, 19);
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Tile;
            this.listView1.Visible = false;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(649, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1, 350);
            this.label2.TabIndex = 35;
            this.label2.Visible = false;
            // 
            // lblNousVousReviendrons
            // 
            this.lblNousVousReviendrons.AutoSize = true;
            this.lblNousVousReviendrons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNousVousReviendrons.Location = new System.Drawing.Point(691, 447);
            this.lblNousVousReviendrons.Name = "lblNousVousReviendrons";
            this.lblNousVousReviendrons.Size = new System.Drawing.Size(314, 16);
            this.lblNousVousReviendrons.TabIndex = 34;
            this.lblNousVousReviendrons.Text = "Nous vous reviendrons le plus rapidement possible";
            this.lblNousVousReviendrons.Visible = false;
            // 
            // lblCourrielEnvoye
            // 
            this.lblCourrielEnvoye.AutoSize = true;
            this.lblCourrielEnvoye.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCourrielEnvoye.Location = new System.Drawing.Point(691, 432);
            this.lblCourrielEnvoye.Name = "lblCourrielEnvoye";
            this.lblCourrielEnvoye.Size = new System.Drawing.Size(117, 16);
            this.lblCourrielEnvoye.TabIndex = 33;
            this.lblCourrielEnvoye.Text = "Courriel envoyé";
            this.lblCourrielEnvoye.Visible = false;
            // 
            // lblErreur
            // 
            this.lblErreur.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErreur.Location = new System.Drawing.Point(672, 269);
            this.lblErreur.Name = "lblErreur";
            this.lblErreur.Size = new System.Drawing.Size(279, 125);
            this.lblErreur.TabIndex = 31;
            this.lblErreur.Text = "Malheureusement une erreur s'est produite ...\n\nVeuillez communiquer avec le support technique de Rensatix afin de résoudre ce problème.\n\nSupport : support@rensatix.com";
            this.lblErreur.Visible = false;
            // 
            // lblEnvoyerErreur
            // 
            this.lblEnvoyerErreur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEnvoyerErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyerErreur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblEnvoyerErreur.Location = new System.Drawing.Point(669, 397);
            this.lblEnvoyerErreur.Name = "lblEnvoyerErreur";
            this.lblEnvoyerErreur.Size = new System.Drawing.Size(282, 35);
            this.lblEnvoyerErreur.TabIndex = 32;
            this.lblEnvoyerErreur.Text = "Envoyer un courriel au support avec l'erreur en pièce jointe";
            this.lblEnvoyerErreur.Visible = false;
            this.lblEnvoyerErreur.Click += new System.EventHandler(this.lblEnvoyerErreur_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(662, 146);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(378, 22);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 36;
            this.progressBar1.Visible = false;
            // 
            // btnSynchroProduits
            // 
            this.btnSynchroProduits.Image = null;
            this.btnSynchroProduits.Location = new System.Drawing.Point(34, 234);
            this.btnSynchroProduits.Name = "btnSynchroProduits";
            this.btnSynchroProduits.Size = new System.Drawing.Size(298, 22);
            this.btnSynchroProduits.TabIndex = 38;
            this.btnSynchroProduits.Text = "Synchroniser tous les produits";
            this.btnSynchroProduits.Click += new System.EventHandler(this.btnSynchroCategorieEtProduit_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(31, 266);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(366, 15);
            this.label3.TabIndex = 39;
            this.label3.Text = "Synchroniser seulement ces catégories et leurs produits";
            // 
            // chkBoxCategories
            // 
            this.chkBoxCategories.CheckOnClick = true;
            this.chkBoxCategories.ColumnWidth = 200;
            this.chkBoxCategories.FormattingEnabled = true;
            this.chkBoxCategories.Location = new System.Drawing.Point(34, 284);
            this.chkBoxCategories.MultiColumn = true;
            this.chkBoxCategories.Name = "chkBoxCategories";
            this.chkBoxCategories.Size = new System.Drawing.Size(602, 164);
            this.chkBoxCategories.TabIndex = 40;
            this.chkBoxCategories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkBoxCategories_ItemCheck);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 158);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(246, 15);
            this.label4.TabIndex = 41;
            this.label4.Text = "Nombre de catégorie inclus dans la synchro";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(233, 15);
            this.label5.TabIndex = 42;
            this.label5.Text = "Nombre de produit inclus dans la synchro";
            // 
            // lblNbreCategorie
            // 
            this.lblNbreCategorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreCategorie.Location = new System.Drawing.Point(280, 156);
            this.lblNbreCategorie.Name = "lblNbreCategorie";
            this.lblNbreCategorie.Size = new System.Drawing.Size(61, 19);
            this.lblNbreCategorie.TabIndex = 43;
            this.lblNbreCategorie.Text = "label6";
            this.lblNbreCategorie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNbreProduit
            // 
            this.lblNbreProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreProduit.Location = new System.Drawing.Point(280, 177);
            this.lblNbreProduit.Name = "lblNbreProduit";
            this.lblNbreProduit.Size = new System.Drawing.Size(61, 19);
            this.lblNbreProduit.TabIndex = 44;
            this.lblNbreProduit.Text = "label7";
            this.lblNbreProduit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(12, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(826, 68);
            this.label6.TabIndex = 45;
            this.label6.Text = resources.GetString("label6.Text");
            // 
            // lblEntiteEnCours
            // 
            this.lblEntiteEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEntiteEnCours.Location = new System.Drawing.Point(662, 223);
            this.lblEntiteEnCours.Name = "lblEntiteEnCours";
            this.lblEntiteEnCours.Size = new System.Drawing.Size(390, 15);
            this.lblEntiteEnCours.TabIndex = 47;
            this.lblEntiteEnCours.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnSynchroNouveauProduit
            // 
            this.btnSynchroNouveauProduit.Image = null;
            this.btnSynchroNouveauProduit.Location = new System.Drawing.Point(345, 234);
            this.btnSynchroNouveauProduit.Name = "btnSynchroNouveauProduit";
            this.btnSynchroNouveauProduit.Size = new System.Drawing.Size(298, 22);
            this.btnSynchroNouveauProduit.TabIndex = 51;
            this.btnSynchroNouveauProduit.Text = "Synchroniser les nouveaux produits seulement";
            this.btnSynchroNouveauProduit.Click += new System.EventHandler(this.btnSynchroNouveauProduit_Click);
            // 
            // lblNbreNouveauProduits
            // 
            this.lblNbreNouveauProduits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreNouveauProduits.Location = new System.Drawing.Point(280, 198);
            this.lblNbreNouveauProduits.Name = "lblNbreNouveauProduits";
            this.lblNbreNouveauProduits.Size = new System.Drawing.Size(61, 19);
            this.lblNbreNouveauProduits.TabIndex = 54;
            this.lblNbreNouveauProduits.Text = "label7";
            this.lblNbreNouveauProduits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(31, 200);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(250, 15);
            this.label8.TabIndex = 53;
            this.label8.Text = "Nombre de nouveau produit (à synchroniser)";
            // 
            // lblReprendreSynchro
            // 
            this.lblReprendreSynchro.AutoSize = true;
            this.lblReprendreSynchro.BackColor = System.Drawing.Color.Transparent;
            this.lblReprendreSynchro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReprendreSynchro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReprendreSynchro.ForeColor = System.Drawing.Color.DarkRed;
            this.lblReprendreSynchro.Location = new System.Drawing.Point(224, 127);
            this.lblReprendreSynchro.Name = "lblReprendreSynchro";
            this.lblReprendreSynchro.Size = new System.Drawing.Size(375, 17);
            this.lblReprendreSynchro.TabIndex = 55;
            this.lblReprendreSynchro.Text = "Reprendre la synchronisation là où elle a échouée";
            this.lblReprendreSynchro.Visible = false;
            this.lblReprendreSynchro.Click += new System.EventHandler(this.lblReprendreSynchro_Click);
            // 
            // frmSynchronisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 489);
            this.ColorScheme.RibbonFormBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ColorScheme.RibbonFormBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.Controls.Add(this.lblReprendreSynchro);
            this.Controls.Add(this.lblNbreNouveauProduits);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnSynchroNouveauProduit);
            this.Controls.Add(this.lblEntiteEnCours);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblNbreProduit);
            this.Controls.Add(this.lblNbreCategorie);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkBoxCategories);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSynchroProduits);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblNousVousReviendrons);
            this.Controls.Add(this.lblCourrielEnvoye);
            this.Controls.Add(this.lblErreur);
            this.Controls.Add(this.lblEnvoyerErreur);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.lblEnCours);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.pnlErreur);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSynchronisation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Synchronisation des produits marchand dans la boutique en ligne";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSynchronisation_FormClosing);
            this.Shown += new System.EventHandler(this.frmSynchronisation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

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
        private Qios.DevSuite.Components.QButton btnSynchroProduits;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckedListBox chkBoxCategories;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblNbreCategorie;
        private System.Windows.Forms.Label lblNbreProduit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblEntiteEnCours;
        private Qios.DevSuite.Components.QButton btnSynchroNouveauProduit;
        private System.Windows.Forms.Label lblNbreNouveauProduits;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblReprendreSynchro;
    }
}
