namespace RENSATIX.CRM
{
    partial class frmScript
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnTransactions = new System.Windows.Forms.Button();
            this.btnAppelService = new System.Windows.Forms.Button();
            this.btnEchantillon = new System.Windows.Forms.Button();
            this.btnRequisitions = new System.Windows.Forms.Button();
            this.btnNotesPJ = new System.Windows.Forms.Button();
            this.btnRappelTransaction = new System.Windows.Forms.Button();
            this.pbQuantite = new System.Windows.Forms.ProgressBar();
            this.lblQuantite = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnChangeStatutBV = new System.Windows.Forms.Button();
            this.btnNoteSystemLead = new System.Windows.Forms.Button();
            this.btnSystemNote = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnImportCanada2 = new System.Windows.Forms.Button();
            this.btnZipCodeUSA = new System.Windows.Forms.Button();
            this.btnZipCodeCanada = new System.Windows.Forms.Button();
            this.btnImportCommande = new System.Windows.Forms.Button();
            this.btnGeolocalisations = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnImporterHoraire = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnMiseAJourPrix = new System.Windows.Forms.Button();
            this.btnFixerOrdreLigne = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnFournisseurHoraire = new System.Windows.Forms.Button();
            this.btnOccurenceHoraire = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnImporterNotesPjsInventaire = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnOrdonnerLivraisonDansHoraire = new System.Windows.Forms.Button();
            this.btnOuvrirAncienEtiquette = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(932, 29);
            this.qRibbonCaption1.TabIndex = 38;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Scripts";
            // 
            // btnTransactions
            // 
            this.btnTransactions.Location = new System.Drawing.Point(23, 20);
            this.btnTransactions.Name = "btnTransactions";
            this.btnTransactions.Size = new System.Drawing.Size(184, 27);
            this.btnTransactions.TabIndex = 39;
            this.btnTransactions.Text = "Import transactions";
            this.btnTransactions.UseVisualStyleBackColor = true;
            this.btnTransactions.Click += new System.EventHandler(this.btnTransactions_Click);
            // 
            // btnAppelService
            // 
            this.btnAppelService.Location = new System.Drawing.Point(226, 20);
            this.btnAppelService.Name = "btnAppelService";
            this.btnAppelService.Size = new System.Drawing.Size(184, 27);
            this.btnAppelService.TabIndex = 40;
            this.btnAppelService.Text = "Import appel de service";
            this.btnAppelService.UseVisualStyleBackColor = true;
            this.btnAppelService.Click += new System.EventHandler(this.btnAppelService_Click);
            // 
            // btnEchantillon
            // 
            this.btnEchantillon.Location = new System.Drawing.Point(431, 20);
            this.btnEchantillon.Name = "btnEchantillon";
            this.btnEchantillon.Size = new System.Drawing.Size(184, 27);
            this.btnEchantillon.TabIndex = 41;
            this.btnEchantillon.Text = "import échantillon";
            this.btnEchantillon.UseVisualStyleBackColor = true;
            this.btnEchantillon.Click += new System.EventHandler(this.btnEchantillon_Click);
            // 
            // btnRequisitions
            // 
            this.btnRequisitions.Location = new System.Drawing.Point(637, 20);
            this.btnRequisitions.Name = "btnRequisitions";
            this.btnRequisitions.Size = new System.Drawing.Size(184, 27);
            this.btnRequisitions.TabIndex = 42;
            this.btnRequisitions.Text = "import requisitions";
            this.btnRequisitions.UseVisualStyleBackColor = true;
            this.btnRequisitions.Click += new System.EventHandler(this.btnRequisitions_Click);
            // 
            // btnNotesPJ
            // 
            this.btnNotesPJ.Location = new System.Drawing.Point(23, 78);
            this.btnNotesPJ.Name = "btnNotesPJ";
            this.btnNotesPJ.Size = new System.Drawing.Size(184, 27);
            this.btnNotesPJ.TabIndex = 43;
            this.btnNotesPJ.Text = "Import note_pj";
            this.btnNotesPJ.UseVisualStyleBackColor = true;
            this.btnNotesPJ.Click += new System.EventHandler(this.btnNotesPJ_Click);
            // 
            // btnRappelTransaction
            // 
            this.btnRappelTransaction.Location = new System.Drawing.Point(226, 78);
            this.btnRappelTransaction.Name = "btnRappelTransaction";
            this.btnRappelTransaction.Size = new System.Drawing.Size(184, 27);
            this.btnRappelTransaction.TabIndex = 44;
            this.btnRappelTransaction.Text = "Import rappel transactions";
            this.btnRappelTransaction.UseVisualStyleBackColor = true;
            this.btnRappelTransaction.Click += new System.EventHandler(this.btnRappelTransaction_Click);
            // 
            // pbQuantite
            // 
            this.pbQuantite.Location = new System.Drawing.Point(42, 441);
            this.pbQuantite.Name = "pbQuantite";
            this.pbQuantite.Size = new System.Drawing.Size(798, 27);
            this.pbQuantite.TabIndex = 45;
            // 
            // lblQuantite
            // 
            this.lblQuantite.AutoSize = true;
            this.lblQuantite.Location = new System.Drawing.Point(38, 410);
            this.lblQuantite.Name = "lblQuantite";
            this.lblQuantite.Size = new System.Drawing.Size(0, 18);
            this.lblQuantite.TabIndex = 46;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnChangeStatutBV);
            this.groupBox1.Controls.Add(this.btnNoteSystemLead);
            this.groupBox1.Controls.Add(this.btnSystemNote);
            this.groupBox1.Location = new System.Drawing.Point(502, 302);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(233, 126);
            this.groupBox1.TabIndex = 47;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Erreurs Script au Quadécor";
            // 
            // btnChangeStatutBV
            // 
            this.btnChangeStatutBV.Location = new System.Drawing.Point(20, 88);
            this.btnChangeStatutBV.Name = "btnChangeStatutBV";
            this.btnChangeStatutBV.Size = new System.Drawing.Size(184, 27);
            this.btnChangeStatutBV.TabIndex = 42;
            this.btnChangeStatutBV.Text = "Import Change Statut BV";
            this.btnChangeStatutBV.UseVisualStyleBackColor = true;
            this.btnChangeStatutBV.Click += new System.EventHandler(this.btnChangeStatutBV_Click);
            // 
            // btnNoteSystemLead
            // 
            this.btnNoteSystemLead.Location = new System.Drawing.Point(20, 55);
            this.btnNoteSystemLead.Name = "btnNoteSystemLead";
            this.btnNoteSystemLead.Size = new System.Drawing.Size(184, 27);
            this.btnNoteSystemLead.TabIndex = 41;
            this.btnNoteSystemLead.Text = "Import noteSystem LEAD";
            this.btnNoteSystemLead.UseVisualStyleBackColor = true;
            this.btnNoteSystemLead.Click += new System.EventHandler(this.btnNoteSystemLead_Click);
            // 
            // btnSystemNote
            // 
            this.btnSystemNote.Location = new System.Drawing.Point(20, 22);
            this.btnSystemNote.Name = "btnSystemNote";
            this.btnSystemNote.Size = new System.Drawing.Size(184, 27);
            this.btnSystemNote.TabIndex = 40;
            this.btnSystemNote.Text = "Import noteSystem BV";
            this.btnSystemNote.UseVisualStyleBackColor = true;
            this.btnSystemNote.Click += new System.EventHandler(this.btnSystemNote_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnImportCanada2);
            this.groupBox2.Controls.Add(this.btnZipCodeUSA);
            this.groupBox2.Controls.Add(this.btnZipCodeCanada);
            this.groupBox2.Location = new System.Drawing.Point(502, 170);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(233, 126);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tableau de bord";
            // 
            // btnImportCanada2
            // 
            this.btnImportCanada2.Location = new System.Drawing.Point(20, 88);
            this.btnImportCanada2.Name = "btnImportCanada2";
            this.btnImportCanada2.Size = new System.Drawing.Size(184, 27);
            this.btnImportCanada2.TabIndex = 42;
            this.btnImportCanada2.Text = "Import zip code Canada 2";
            this.btnImportCanada2.UseVisualStyleBackColor = true;
            this.btnImportCanada2.Click += new System.EventHandler(this.btnImportCanada2_Click);
            // 
            // btnZipCodeUSA
            // 
            this.btnZipCodeUSA.Location = new System.Drawing.Point(20, 55);
            this.btnZipCodeUSA.Name = "btnZipCodeUSA";
            this.btnZipCodeUSA.Size = new System.Drawing.Size(184, 27);
            this.btnZipCodeUSA.TabIndex = 41;
            this.btnZipCodeUSA.Text = "Import zip code USA";
            this.btnZipCodeUSA.UseVisualStyleBackColor = true;
            this.btnZipCodeUSA.Click += new System.EventHandler(this.btnZipCodeUSA_Click);
            // 
            // btnZipCodeCanada
            // 
            this.btnZipCodeCanada.Location = new System.Drawing.Point(20, 22);
            this.btnZipCodeCanada.Name = "btnZipCodeCanada";
            this.btnZipCodeCanada.Size = new System.Drawing.Size(184, 27);
            this.btnZipCodeCanada.TabIndex = 40;
            this.btnZipCodeCanada.Text = "Import zip code Canada";
            this.btnZipCodeCanada.UseVisualStyleBackColor = true;
            this.btnZipCodeCanada.Click += new System.EventHandler(this.btnZipCodeCanada_Click);
            // 
            // btnImportCommande
            // 
            this.btnImportCommande.Location = new System.Drawing.Point(431, 78);
            this.btnImportCommande.Name = "btnImportCommande";
            this.btnImportCommande.Size = new System.Drawing.Size(184, 27);
            this.btnImportCommande.TabIndex = 50;
            this.btnImportCommande.Text = "Import commandes";
            this.btnImportCommande.UseVisualStyleBackColor = true;
            this.btnImportCommande.Click += new System.EventHandler(this.btnImportCommande_Click);
            // 
            // btnGeolocalisations
            // 
            this.btnGeolocalisations.Location = new System.Drawing.Point(637, 78);
            this.btnGeolocalisations.Name = "btnGeolocalisations";
            this.btnGeolocalisations.Size = new System.Drawing.Size(184, 41);
            this.btnGeolocalisations.TabIndex = 51;
            this.btnGeolocalisations.Text = "Import GeoLocalisation (peut prendre  du temps)";
            this.btnGeolocalisations.UseVisualStyleBackColor = true;
            this.btnGeolocalisations.Click += new System.EventHandler(this.btnGeolocalisations_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnTransactions);
            this.groupBox3.Controls.Add(this.btnGeolocalisations);
            this.groupBox3.Controls.Add(this.btnAppelService);
            this.groupBox3.Controls.Add(this.btnImportCommande);
            this.groupBox3.Controls.Add(this.btnEchantillon);
            this.groupBox3.Controls.Add(this.btnRequisitions);
            this.groupBox3.Controls.Add(this.btnNotesPJ);
            this.groupBox3.Controls.Add(this.btnRappelTransaction);
            this.groupBox3.Location = new System.Drawing.Point(24, 34);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(834, 130);
            this.groupBox3.TabIndex = 52;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Scripts crm";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnImporterHoraire);
            this.groupBox4.Location = new System.Drawing.Point(24, 170);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(233, 60);
            this.groupBox4.TabIndex = 53;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Application mobile";
            // 
            // btnImporterHoraire
            // 
            this.btnImporterHoraire.Location = new System.Drawing.Point(20, 22);
            this.btnImporterHoraire.Name = "btnImporterHoraire";
            this.btnImporterHoraire.Size = new System.Drawing.Size(184, 27);
            this.btnImporterHoraire.TabIndex = 40;
            this.btnImporterHoraire.Text = "Import horaire";
            this.btnImporterHoraire.UseVisualStyleBackColor = true;
            this.btnImporterHoraire.Click += new System.EventHandler(this.btnImporterHoraire_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnMiseAJourPrix);
            this.groupBox5.Controls.Add(this.btnFixerOrdreLigne);
            this.groupBox5.Location = new System.Drawing.Point(263, 170);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(233, 126);
            this.groupBox5.TabIndex = 54;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Outil de conception";
            // 
            // btnMiseAJourPrix
            // 
            this.btnMiseAJourPrix.Location = new System.Drawing.Point(24, 50);
            this.btnMiseAJourPrix.Name = "btnMiseAJourPrix";
            this.btnMiseAJourPrix.Size = new System.Drawing.Size(184, 50);
            this.btnMiseAJourPrix.TabIndex = 41;
            this.btnMiseAJourPrix.Text = "Mise à jour prix et coutant materiaux";
            this.btnMiseAJourPrix.UseVisualStyleBackColor = true;
            this.btnMiseAJourPrix.Click += new System.EventHandler(this.btnMiseAJourPrix_Click);
            // 
            // btnFixerOrdreLigne
            // 
            this.btnFixerOrdreLigne.Location = new System.Drawing.Point(20, 22);
            this.btnFixerOrdreLigne.Name = "btnFixerOrdreLigne";
            this.btnFixerOrdreLigne.Size = new System.Drawing.Size(184, 27);
            this.btnFixerOrdreLigne.TabIndex = 40;
            this.btnFixerOrdreLigne.Text = "Fixer ordre ligne";
            this.btnFixerOrdreLigne.UseVisualStyleBackColor = true;
            this.btnFixerOrdreLigne.Click += new System.EventHandler(this.btnFixerOrdreLigne_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnFournisseurHoraire);
            this.groupBox7.Controls.Add(this.btnOccurenceHoraire);
            this.groupBox7.Location = new System.Drawing.Point(263, 305);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(233, 123);
            this.groupBox7.TabIndex = 57;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Correction erreur livraisons";
            // 
            // btnFournisseurHoraire
            // 
            this.btnFournisseurHoraire.Location = new System.Drawing.Point(20, 69);
            this.btnFournisseurHoraire.Name = "btnFournisseurHoraire";
            this.btnFournisseurHoraire.Size = new System.Drawing.Size(184, 27);
            this.btnFournisseurHoraire.TabIndex = 41;
            this.btnFournisseurHoraire.Text = "Fixer fournisseurs horaire";
            this.btnFournisseurHoraire.UseVisualStyleBackColor = true;
            this.btnFournisseurHoraire.Click += new System.EventHandler(this.btnFournisseurHoraire_Click);
            // 
            // btnOccurenceHoraire
            // 
            this.btnOccurenceHoraire.Location = new System.Drawing.Point(20, 22);
            this.btnOccurenceHoraire.Name = "btnOccurenceHoraire";
            this.btnOccurenceHoraire.Size = new System.Drawing.Size(184, 27);
            this.btnOccurenceHoraire.TabIndex = 40;
            this.btnOccurenceHoraire.Text = "Fixer occurence horaire";
            this.btnOccurenceHoraire.UseVisualStyleBackColor = true;
            this.btnOccurenceHoraire.Click += new System.EventHandler(this.btnOccurenceHoraire_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnImporterNotesPjsInventaire);
            this.groupBox6.Location = new System.Drawing.Point(24, 236);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(233, 60);
            this.groupBox6.TabIndex = 55;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Inventaire";
            // 
            // btnImporterNotesPjsInventaire
            // 
            this.btnImporterNotesPjsInventaire.Location = new System.Drawing.Point(20, 22);
            this.btnImporterNotesPjsInventaire.Name = "btnImporterNotesPjsInventaire";
            this.btnImporterNotesPjsInventaire.Size = new System.Drawing.Size(184, 27);
            this.btnImporterNotesPjsInventaire.TabIndex = 40;
            this.btnImporterNotesPjsInventaire.Text = "Import notes et pjs inventaire";
            this.btnImporterNotesPjsInventaire.UseVisualStyleBackColor = true;
            this.btnImporterNotesPjsInventaire.Click += new System.EventHandler(this.btnImporterNotesPjsInventaire_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btnOrdonnerLivraisonDansHoraire);
            this.groupBox8.Location = new System.Drawing.Point(24, 305);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(233, 60);
            this.groupBox8.TabIndex = 58;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Horaire ordre";
            // 
            // btnOrdonnerLivraisonDansHoraire
            // 
            this.btnOrdonnerLivraisonDansHoraire.Location = new System.Drawing.Point(15, 22);
            this.btnOrdonnerLivraisonDansHoraire.Name = "btnOrdonnerLivraisonDansHoraire";
            this.btnOrdonnerLivraisonDansHoraire.Size = new System.Drawing.Size(207, 27);
            this.btnOrdonnerLivraisonDansHoraire.TabIndex = 40;
            this.btnOrdonnerLivraisonDansHoraire.Text = "Ordonner livraisons dans horaire";
            this.btnOrdonnerLivraisonDansHoraire.UseVisualStyleBackColor = true;
            this.btnOrdonnerLivraisonDansHoraire.Click += new System.EventHandler(this.btnOrdonnerLivraisonDansHoraire_Click);
            // 
            // btnOuvrirAncienEtiquette
            // 
            this.btnOuvrirAncienEtiquette.Location = new System.Drawing.Point(755, 181);
            this.btnOuvrirAncienEtiquette.Name = "btnOuvrirAncienEtiquette";
            this.btnOuvrirAncienEtiquette.Size = new System.Drawing.Size(165, 27);
            this.btnOuvrirAncienEtiquette.TabIndex = 59;
            this.btnOuvrirAncienEtiquette.Text = "Ouvrir etiquettes";
            this.btnOuvrirAncienEtiquette.UseVisualStyleBackColor = true;
            this.btnOuvrirAncienEtiquette.Click += new System.EventHandler(this.btnOuvrirAncienEtiquette_Click);
            // 
            // frmScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 514);
            this.Controls.Add(this.btnOuvrirAncienEtiquette);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblQuantite);
            this.Controls.Add(this.pbQuantite);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmScript";
            this.Text = "Scripts";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Button btnTransactions;
        private System.Windows.Forms.Button btnAppelService;
        private System.Windows.Forms.Button btnEchantillon;
        private System.Windows.Forms.Button btnRequisitions;
        private System.Windows.Forms.Button btnNotesPJ;
        private System.Windows.Forms.Button btnRappelTransaction;
        public System.Windows.Forms.ProgressBar pbQuantite;
        public System.Windows.Forms.Label lblQuantite;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSystemNote;
        private System.Windows.Forms.Button btnNoteSystemLead;
        private System.Windows.Forms.Button btnChangeStatutBV;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnZipCodeUSA;
        private System.Windows.Forms.Button btnZipCodeCanada;
        private System.Windows.Forms.Button btnImportCanada2;
        private System.Windows.Forms.Button btnImportCommande;
        private System.Windows.Forms.Button btnGeolocalisations;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnImporterHoraire;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnFixerOrdreLigne;
        private System.Windows.Forms.Button btnMiseAJourPrix;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnOccurenceHoraire;
        private System.Windows.Forms.Button btnFournisseurHoraire;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnImporterNotesPjsInventaire;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button btnOrdonnerLivraisonDansHoraire;
        private System.Windows.Forms.Button btnOuvrirAncienEtiquette;
    }
}
