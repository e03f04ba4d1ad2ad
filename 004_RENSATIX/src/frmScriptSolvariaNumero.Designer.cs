namespace RENSATIX
{
    partial class frmScriptSolvariaNumero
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblQuantite = new System.Windows.Forms.Label();
            this.pbQuantite = new System.Windows.Forms.ProgressBar();
            this.btnMiseAJourNumero = new System.Windows.Forms.Button();
            this.btnVerification = new System.Windows.Forms.Button();
            this.lblFichierEnCours = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.btnSelectionneFichier = new System.Windows.Forms.Button();
            this.btnRetireDiscontinue = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLogProduitsManquants = new System.Windows.Forms.Button();
            this.btnLogProduitsAvecInventaire = new System.Windows.Forms.Button();
            this.btnDesactiverProduits = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnUpdateMarquePriveeProsol = new System.Windows.Forms.Button();
            this.btnChangerCodeProduitProsol = new System.Windows.Forms.Button();
            this.btnDiscontinueProduit = new System.Windows.Forms.Button();
            this.btnUpdateBoitePalettes = new System.Windows.Forms.Button();
            this.btnChangementDeCode = new System.Windows.Forms.Button();
            this.btnMiseAJour248 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnSupprimerStockEnDouble = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(932, 28);
            this.qRibbonCaption1.TabIndex = 39;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Script Solvaria";
            // 
            // lblQuantite
            // 
            this.lblQuantite.AutoSize = true;
            this.lblQuantite.Location = new System.Drawing.Point(20, 403);
            this.lblQuantite.Name = "lblQuantite";
            this.lblQuantite.Size = new System.Drawing.Size(0, 15);
            this.lblQuantite.TabIndex = 48;
            // 
            // pbQuantite
            // 
            this.pbQuantite.Location = new System.Drawing.Point(14, 434);
            this.pbQuantite.Name = "pbQuantite";
            this.pbQuantite.Size = new System.Drawing.Size(888, 31);
            this.pbQuantite.TabIndex = 47;
            // 
            // btnMiseAJourNumero
            // 
            this.btnMiseAJourNumero.Location = new System.Drawing.Point(26, 70);
            this.btnMiseAJourNumero.Name = "btnMiseAJourNumero";
            this.btnMiseAJourNumero.Size = new System.Drawing.Size(302, 31);
            this.btnMiseAJourNumero.TabIndex = 50;
            this.btnMiseAJourNumero.Text = "Mise à jour des numéros de produits";
            this.btnMiseAJourNumero.UseVisualStyleBackColor = true;
            this.btnMiseAJourNumero.Click += new System.EventHandler(this.btnMiseAJourNumero_Click);
            // 
            // btnVerification
            // 
            this.btnVerification.Location = new System.Drawing.Point(26, 22);
            this.btnVerification.Name = "btnVerification";
            this.btnVerification.Size = new System.Drawing.Size(302, 31);
            this.btnVerification.TabIndex = 49;
            this.btnVerification.Text = "Vérification produits doublons et produits absents";
            this.btnVerification.UseVisualStyleBackColor = true;
            this.btnVerification.Click += new System.EventHandler(this.btnVerification_Click);
            // 
            // lblFichierEnCours
            // 
            this.lblFichierEnCours.AutoSize = true;
            this.lblFichierEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFichierEnCours.Location = new System.Drawing.Point(19, 59);
            this.lblFichierEnCours.Name = "lblFichierEnCours";
            this.lblFichierEnCours.Size = new System.Drawing.Size(152, 20);
            this.lblFichierEnCours.TabIndex = 51;
            this.lblFichierEnCours.Text = "Fichier en cours : ";
            // 
            // lblFileName
            // 
            this.lblFileName.BackColor = System.Drawing.Color.FromArgb(215, 219, 224);
            this.lblFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFileName.Location = new System.Drawing.Point(203, 61);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(579, 24);
            this.lblFileName.TabIndex = 52;
            this.lblFileName.Tag = "";
            // 
            // btnSelectionneFichier
            // 
            this.btnSelectionneFichier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectionneFichier.FlatAppearance.BorderSize = 0;
            this.btnSelectionneFichier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectionneFichier.Image = RENSATIX.Properties.Resources.folder_search;
            this.btnSelectionneFichier.Location = new System.Drawing.Point(789, 61);
            this.btnSelectionneFichier.Name = "btnSelectionneFichier";
            this.btnSelectionneFichier.Size = new System.Drawing.Size(31, 22);
            this.btnSelectionneFichier.TabIndex = 53;
            this.btnSelectionneFichier.TabStop = false;
            this.btnSelectionneFichier.UseVisualStyleBackColor = true;
            this.btnSelectionneFichier.Click += new System.EventHandler(this.btnSelectionneFichier_Click);
            // 
            // btnRetireDiscontinue
            // 
            this.btnRetireDiscontinue.Location = new System.Drawing.Point(26, 114);
            this.btnRetireDiscontinue.Name = "btnRetireDiscontinue";
            this.btnRetireDiscontinue.Size = new System.Drawing.Size(302, 31);
            this.btnRetireDiscontinue.TabIndex = 54;
            this.btnRetireDiscontinue.Text = "Retiré / Discontinué (Exécuter une fois)";
            this.btnRetireDiscontinue.UseVisualStyleBackColor = true;
            this.btnRetireDiscontinue.Click += new System.EventHandler(this.btnRetireDiscontinue_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnVerification);
            this.groupBox1.Controls.Add(this.btnRetireDiscontinue);
            this.groupBox1.Controls.Add(this.btnMiseAJourNumero);
            this.groupBox1.Location = new System.Drawing.Point(14, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(337, 152);
            this.groupBox1.TabIndex = 55;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Changement code produit";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(457, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 15);
            this.label1.TabIndex = 56;
            this.label1.Text = "Produits Preverco";
            // 
            // btnLogProduitsManquants
            // 
            this.btnLogProduitsManquants.Location = new System.Drawing.Point(485, 154);
            this.btnLogProduitsManquants.Name = "btnLogProduitsManquants";
            this.btnLogProduitsManquants.Size = new System.Drawing.Size(150, 23);
            this.btnLogProduitsManquants.TabIndex = 57;
            this.btnLogProduitsManquants.Text = "Log Produits manquants";
            this.btnLogProduitsManquants.UseVisualStyleBackColor = true;
            this.btnLogProduitsManquants.Click += new System.EventHandler(this.btnLogProduitsManquants_Click);
            // 
            // btnLogProduitsAvecInventaire
            // 
            this.btnLogProduitsAvecInventaire.Location = new System.Drawing.Point(641, 154);
            this.btnLogProduitsAvecInventaire.Name = "btnLogProduitsAvecInventaire";
            this.btnLogProduitsAvecInventaire.Size = new System.Drawing.Size(179, 23);
            this.btnLogProduitsAvecInventaire.TabIndex = 58;
            this.btnLogProduitsAvecInventaire.Text = "Log Produits avec inventaire";
            this.btnLogProduitsAvecInventaire.UseVisualStyleBackColor = true;
            this.btnLogProduitsAvecInventaire.Click += new System.EventHandler(this.btnLogProduitsAvecInventaire_Click);
            // 
            // btnDesactiverProduits
            // 
            this.btnDesactiverProduits.Location = new System.Drawing.Point(485, 183);
            this.btnDesactiverProduits.Name = "btnDesactiverProduits";
            this.btnDesactiverProduits.Size = new System.Drawing.Size(150, 23);
            this.btnDesactiverProduits.TabIndex = 59;
            this.btnDesactiverProduits.Text = "Désactiver les produits";
            this.btnDesactiverProduits.UseVisualStyleBackColor = true;
            this.btnDesactiverProduits.Click += new System.EventHandler(this.btnDesactiverProduits_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnUpdateMarquePriveeProsol);
            this.groupBox2.Controls.Add(this.btnChangerCodeProduitProsol);
            this.groupBox2.Controls.Add(this.btnDiscontinueProduit);
            this.groupBox2.Controls.Add(this.btnUpdateBoitePalettes);
            this.groupBox2.Controls.Add(this.btnChangementDeCode);
            this.groupBox2.Controls.Add(this.btnMiseAJour248);
            this.groupBox2.Location = new System.Drawing.Point(14, 286);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(674, 142);
            this.groupBox2.TabIndex = 60;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Desactivation produit Solvaria update #248";
            // 
            // btnUpdateMarquePriveeProsol
            // 
            this.btnUpdateMarquePriveeProsol.Location = new System.Drawing.Point(541, 56);
            this.btnUpdateMarquePriveeProsol.Name = "btnUpdateMarquePriveeProsol";
            this.btnUpdateMarquePriveeProsol.Size = new System.Drawing.Size(127, 68);
            this.btnUpdateMarquePriveeProsol.TabIndex = 54;
            this.btnUpdateMarquePriveeProsol.Text = "Changement marque privees pour Prosol";
            this.btnUpdateMarquePriveeProsol.UseVisualStyleBackColor = true;
            this.btnUpdateMarquePriveeProsol.Click += new System.EventHandler(this.btnUpdateMarquePriveeProsol_Click);
            // 
            // btnChangerCodeProduitProsol
            // 
            this.btnChangerCodeProduitProsol.Location = new System.Drawing.Point(335, 56);
            this.btnChangerCodeProduitProsol.Name = "btnChangerCodeProduitProsol";
            this.btnChangerCodeProduitProsol.Size = new System.Drawing.Size(200, 68);
            this.btnChangerCodeProduitProsol.TabIndex = 53;
            this.btnChangerCodeProduitProsol.Text = "Changement code produit PROSOL pour catalogue fournisseur";
            this.btnChangerCodeProduitProsol.UseVisualStyleBackColor = true;
            this.btnChangerCodeProduitProsol.Click += new System.EventHandler(this.btnChangerCodeProduitProsol_Click);
            // 
            // btnDiscontinueProduit
            // 
            this.btnDiscontinueProduit.Location = new System.Drawing.Point(26, 93);
            this.btnDiscontinueProduit.Name = "btnDiscontinueProduit";
            this.btnDiscontinueProduit.Size = new System.Drawing.Size(302, 31);
            this.btnDiscontinueProduit.TabIndex = 52;
            this.btnDiscontinueProduit.Text = "Discontinuer les produits sélectionnés";
            this.btnDiscontinueProduit.UseVisualStyleBackColor = true;
            this.btnDiscontinueProduit.Click += new System.EventHandler(this.btnDiscontinueProduit_Click);
            // 
            // btnUpdateBoitePalettes
            // 
            this.btnUpdateBoitePalettes.Location = new System.Drawing.Point(335, 22);
            this.btnUpdateBoitePalettes.Name = "btnUpdateBoitePalettes";
            this.btnUpdateBoitePalettes.Size = new System.Drawing.Size(200, 31);
            this.btnUpdateBoitePalettes.TabIndex = 51;
            this.btnUpdateBoitePalettes.Text = "Mise à jour boîtes par palette";
            this.btnUpdateBoitePalettes.UseVisualStyleBackColor = true;
            this.btnUpdateBoitePalettes.Click += new System.EventHandler(this.btnUpdateBoitePalettes_Click);
            // 
            // btnChangementDeCode
            // 
            this.btnChangementDeCode.Location = new System.Drawing.Point(27, 56);
            this.btnChangementDeCode.Name = "btnChangementDeCode";
            this.btnChangementDeCode.Size = new System.Drawing.Size(302, 31);
            this.btnChangementDeCode.TabIndex = 50;
            this.btnChangementDeCode.Text = "Changement code produit Preverco avec nouveaux";
            this.btnChangementDeCode.UseVisualStyleBackColor = true;
            this.btnChangementDeCode.Click += new System.EventHandler(this.btnChangementDeCode_Click);
            // 
            // btnMiseAJour248
            // 
            this.btnMiseAJour248.Location = new System.Drawing.Point(26, 22);
            this.btnMiseAJour248.Name = "btnMiseAJour248";
            this.btnMiseAJour248.Size = new System.Drawing.Size(302, 31);
            this.btnMiseAJour248.TabIndex = 49;
            this.btnMiseAJour248.Text = "Désactiver mise à jour #248";
            this.btnMiseAJour248.UseVisualStyleBackColor = true;
            this.btnMiseAJour248.Click += new System.EventHandler(this.btnMiseAJour248_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnSupprimerStockEnDouble);
            this.groupBox3.Location = new System.Drawing.Point(694, 286);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(208, 142);
            this.groupBox3.TabIndex = 55;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Stock en double pour mode reservation reserve en inventaire";
            // 
            // btnSupprimerStockEnDouble
            // 
            this.btnSupprimerStockEnDouble.Location = new System.Drawing.Point(6, 42);
            this.btnSupprimerStockEnDouble.Name = "btnSupprimerStockEnDouble";
            this.btnSupprimerStockEnDouble.Size = new System.Drawing.Size(199, 31);
            this.btnSupprimerStockEnDouble.TabIndex = 52;
            this.btnSupprimerStockEnDouble.Text = "Supprimer les stocks en double";
            this.btnSupprimerStockEnDouble.UseVisualStyleBackColor = true;
            this.btnSupprimerStockEnDouble.Click += new System.EventHandler(this.btnSupprimerStockEnDouble_Click);
            // 
            // frmScriptSolvariaNumero
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 514);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnDesactiverProduits);
            this.Controls.Add(this.btnLogProduitsAvecInventaire);
            this.Controls.Add(this.btnLogProduitsManquants);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSelectionneFichier);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblFichierEnCours);
            this.Controls.Add(this.lblQuantite);
            this.Controls.Add(this.pbQuantite);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmScriptSolvariaNumero";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Script Solvaria";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        public System.Windows.Forms.Label lblQuantite;
        public System.Windows.Forms.ProgressBar pbQuantite;
        private System.Windows.Forms.Button btnMiseAJourNumero;
        private System.Windows.Forms.Button btnVerification;
        private System.Windows.Forms.Label lblFichierEnCours;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Button btnSelectionneFichier;
        private System.Windows.Forms.Button btnRetireDiscontinue;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLogProduitsManquants;
        private System.Windows.Forms.Button btnLogProduitsAvecInventaire;
        private System.Windows.Forms.Button btnDesactiverProduits;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnMiseAJour248;
        private System.Windows.Forms.Button btnChangementDeCode;
        private System.Windows.Forms.Button btnUpdateBoitePalettes;
        private System.Windows.Forms.Button btnDiscontinueProduit;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSupprimerStockEnDouble;
        private System.Windows.Forms.Button btnChangerCodeProduitProsol;
        private System.Windows.Forms.Button btnUpdateMarquePriveeProsol;
    }
}
