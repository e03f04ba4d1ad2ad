namespace RENSATIX
{
    partial class frmImpressionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpressionDialog));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnImprimer = new Qios.DevSuite.Components.QButton();
            this.gbSortie = new System.Windows.Forms.Panel();
            this.rdnCourriel = new System.Windows.Forms.RadioButton();
            this.radGraphique = new System.Windows.Forms.RadioButton();
            this.radTableur = new System.Windows.Forms.RadioButton();
            this.radPDF = new System.Windows.Forms.RadioButton();
            this.radImprimante = new System.Windows.Forms.RadioButton();
            this.radEcran = new System.Windows.Forms.RadioButton();
            this.gbFormat = new System.Windows.Forms.Panel();
            this.chkAfficherHoraire = new System.Windows.Forms.CheckBox();
            this.chkAfficherReserve = new System.Windows.Forms.CheckBox();
            this.grptrierPar = new System.Windows.Forms.GroupBox();
            this.rdnTrierParProduit = new System.Windows.Forms.RadioButton();
            this.rdnTrierParFourn = new System.Windows.Forms.RadioButton();
            this.radDetaille = new System.Windows.Forms.RadioButton();
            this.radSommaire = new System.Windows.Forms.RadioButton();
            this.cboImprimantes = new System.Windows.Forms.ComboBox();
            this.folderBrowser1 = new Syncfusion.Windows.Forms.FolderBrowser(this.components);
            this.autoLabel1 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtCopie = new System.Windows.Forms.NumericUpDown();
            this.autoLabel2 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkInclureNote = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkEnvoyerBonTravail = new System.Windows.Forms.CheckBox();
            this.lblMsgErreur = new System.Windows.Forms.Label();
            this.chkImprimerPrix = new System.Windows.Forms.CheckBox();
            this.chkGrouperProduitFabrication = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.gbSortie.SuspendLayout();
            this.gbFormat.SuspendLayout();
            this.grptrierPar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCopie)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Configuration.ButtonAreaConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(407, 23);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Tag = "ListeFactures";
            this.qRibbonCaption1.Text = "Impression";
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(303, 376);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(87, 27);
            this.btnAnnuler.TabIndex = 5;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnImprimer
            // 
            this.btnImprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimer.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnImprimer.Image = null;
            this.btnImprimer.Location = new System.Drawing.Point(210, 376);
            this.btnImprimer.Name = "btnImprimer";
            this.btnImprimer.Size = new System.Drawing.Size(87, 27);
            this.btnImprimer.TabIndex = 4;
            this.btnImprimer.Text = "OK";
            this.btnImprimer.Click += new System.EventHandler(this.btnImprimer_Click);
            // 
            // gbSortie
            // 
            this.gbSortie.Controls.Add(this.rdnCourriel);
            this.gbSortie.Controls.Add(this.radGraphique);
            this.gbSortie.Controls.Add(this.radTableur);
            this.gbSortie.Controls.Add(this.radPDF);
            this.gbSortie.Controls.Add(this.radImprimante);
            this.gbSortie.Controls.Add(this.radEcran);
            this.gbSortie.Location = new System.Drawing.Point(14, 192);
            this.gbSortie.Name = "gbSortie";
            this.gbSortie.Size = new System.Drawing.Size(190, 163);
            this.gbSortie.TabIndex = 6;
            this.gbSortie.Tag = "Sortie";
            this.gbSortie.Text = " Sortie ";
            // 
            // rdnCourriel
            // 
            this.rdnCourriel.AutoSize = true;
            this.rdnCourriel.Enabled = false;
            this.rdnCourriel.Location = new System.Drawing.Point(23, 82);
            this.rdnCourriel.Name = "rdnCourriel";
            this.rdnCourriel.Size = new System.Drawing.Size(68, 19);
            this.rdnCourriel.TabIndex = 12;
            this.rdnCourriel.Text = "Courriel";
            this.rdnCourriel.UseVisualStyleBackColor = true;
            // 
            // radGraphique
            // 
            this.radGraphique.AutoSize = true;
            this.radGraphique.Enabled = false;
            this.radGraphique.Location = new System.Drawing.Point(23, 129);
            this.radGraphique.Name = "radGraphique";
            this.radGraphique.Size = new System.Drawing.Size(83, 19);
            this.radGraphique.TabIndex = 8;
            this.radGraphique.TabStop = true;
            this.radGraphique.Text = "Graphique";
            this.radGraphique.UseVisualStyleBackColor = true;
            this.radGraphique.CheckedChanged += new System.EventHandler(this.activerImprimante);
            // 
            // radTableur
            // 
            this.radTableur.AutoSize = true;
            this.radTableur.Enabled = false;
            this.radTableur.Location = new System.Drawing.Point(23, 106);
            this.radTableur.Name = "radTableur";
            this.radTableur.Size = new System.Drawing.Size(67, 19);
            this.radTableur.TabIndex = 3;
            this.radTableur.Tag = "sortieTableur";
            this.radTableur.Text = "Tableur";
            this.radTableur.UseVisualStyleBackColor = true;
            this.radTableur.CheckedChanged += new System.EventHandler(this.activerImprimante);
            // 
            // radPDF
            // 
            this.radPDF.AutoSize = true;
            this.radPDF.Enabled = false;
            this.radPDF.Location = new System.Drawing.Point(23, 58);
            this.radPDF.Name = "radPDF";
            this.radPDF.Size = new System.Drawing.Size(82, 19);
            this.radPDF.TabIndex = 2;
            this.radPDF.Tag = "sortiePDF";
            this.radPDF.Text = "Fichier pdf";
            this.radPDF.UseVisualStyleBackColor = true;
            this.radPDF.CheckedChanged += new System.EventHandler(this.activerImprimante);
            // 
            // radImprimante
            // 
            this.radImprimante.AutoSize = true;
            this.radImprimante.Location = new System.Drawing.Point(23, 34);
            this.radImprimante.Name = "radImprimante";
            this.radImprimante.Size = new System.Drawing.Size(88, 19);
            this.radImprimante.TabIndex = 1;
            this.radImprimante.Tag = "sortieImprimante";
            this.radImprimante.Text = "Imprimante";
            this.radImprimante.UseVisualStyleBackColor = true;
            this.radImprimante.CheckedChanged += new System.EventHandler(this.activerImprimante);
            // 
            // radEcran
            // 
            this.radEcran.AutoSize = true;
            this.radEcran.Checked = true;
            this.radEcran.Location = new System.Drawing.Point(23, 10);
            this.radEcran.Name = "radEcran";
            this.radEcran.Size = new System.Drawing.Size(57, 19);
            this.radEcran.TabIndex = 0;
            this.radEcran.TabStop = true;
            this.radEcran.Tag = "sortieEcran";
            this.radEcran.Text = "Écran";
            this.radEcran.UseVisualStyleBackColor = true;
            this.radEcran.CheckedChanged += new System.EventHandler(this.activerImprimante);
            // 
            // gbFormat
            // 
            this.gbFormat.Controls.Add(this.chkAfficherHoraire);
            this.gbFormat.Controls.Add(this.chkAfficherReserve);
            this.gbFormat.Controls.Add(this.grptrierPar);
            this.gbFormat.Controls.Add(this.radDetaille);
            this.gbFormat.Controls.Add(this.radSommaire);
            this.gbFormat.Location = new System.Drawing.Point(219, 192);
            this.gbFormat.Name = "gbFormat";
            this.gbFormat.Size = new System.Drawing.Size(171, 163);
            this.gbFormat.TabIndex = 7;
            this.gbFormat.Tag = "FormatRapport";
            this.gbFormat.Text = " Format du rapport ";
            // 
            // chkAfficherHoraire
            // 
            this.chkAfficherHoraire.AutoSize = true;
            this.chkAfficherHoraire.Location = new System.Drawing.Point(22, 134);
            this.chkAfficherHoraire.Name = "chkAfficherHoraire";
            this.chkAfficherHoraire.Size = new System.Drawing.Size(114, 19);
            this.chkAfficherHoraire.TabIndex = 4;
            this.chkAfficherHoraire.TabStop = false;
            this.chkAfficherHoraire.Text = "Afficher l'horaire";
            this.chkAfficherHoraire.UseVisualStyleBackColor = true;
            this.chkAfficherHoraire.Visible = false;
            // 
            // chkAfficherReserve
            // 
            this.chkAfficherReserve.AutoSize = true;
            this.chkAfficherReserve.Location = new System.Drawing.Point(22, 115);
            this.chkAfficherReserve.Name = "chkAfficherReserve";
            this.chkAfficherReserve.Size = new System.Drawing.Size(134, 19);
            this.chkAfficherReserve.TabIndex = 3;
            this.chkAfficherReserve.TabStop = false;
            this.chkAfficherReserve.Text = "Afficher les réserves";
            this.chkAfficherReserve.UseVisualStyleBackColor = true;
            this.chkAfficherReserve.Visible = false;
            this.chkAfficherReserve.CheckedChanged += new System.EventHandler(this.chkAfficherReserve_CheckedChanged);
            // 
            // grptrierPar
            // 
            this.grptrierPar.Controls.Add(this.rdnTrierParProduit);
            this.grptrierPar.Controls.Add(this.rdnTrierParFourn);
            this.grptrierPar.Location = new System.Drawing.Point(15, 47);
            this.grptrierPar.Name = "grptrierPar";
            this.grptrierPar.Size = new System.Drawing.Size(108, 58);
            this.grptrierPar.TabIndex = 2;
            this.grptrierPar.TabStop = false;
            this.grptrierPar.Text = "Trier par";
            this.grptrierPar.Visible = false;
            // 
            // rdnTrierParProduit
            // 
            this.rdnTrierParProduit.AutoSize = true;
            this.rdnTrierParProduit.Location = new System.Drawing.Point(7, 36);
            this.rdnTrierParProduit.Name = "rdnTrierParProduit";
            this.rdnTrierParProduit.Size = new System.Drawing.Size(64, 19);
            this.rdnTrierParProduit.TabIndex = 1;
            this.rdnTrierParProduit.Text = "Produit";
            this.rdnTrierParProduit.UseVisualStyleBackColor = true;
            // 
            // rdnTrierParFourn
            // 
            this.rdnTrierParFourn.AutoSize = true;
            this.rdnTrierParFourn.Checked = true;
            this.rdnTrierParFourn.Location = new System.Drawing.Point(7, 20);
            this.rdnTrierParFourn.Name = "rdnTrierParFourn";
            this.rdnTrierParFourn.Size = new System.Drawing.Size(90, 19);
            this.rdnTrierParFourn.TabIndex = 0;
            this.rdnTrierParFourn.TabStop = true;
            this.rdnTrierParFourn.Text = "Fournisseur";
            this.rdnTrierParFourn.UseVisualStyleBackColor = true;
            // 
            // radDetaille
            // 
            this.radDetaille.AutoSize = true;
            this.radDetaille.Location = new System.Drawing.Point(22, 29);
            this.radDetaille.Name = "radDetaille";
            this.radDetaille.Size = new System.Drawing.Size(67, 19);
            this.radDetaille.TabIndex = 1;
            this.radDetaille.Tag = "Detaille";
            this.radDetaille.Text = "Détaillé";
            this.radDetaille.UseVisualStyleBackColor = true;
            this.radDetaille.CheckedChanged += new System.EventHandler(this.focusSurImprimer);
            // 
            // radSommaire
            // 
            this.radSommaire.AutoSize = true;
            this.radSommaire.Checked = true;
            this.radSommaire.Location = new System.Drawing.Point(22, 10);
            this.radSommaire.Name = "radSommaire";
            this.radSommaire.Size = new System.Drawing.Size(83, 19);
            this.radSommaire.TabIndex = 0;
            this.radSommaire.TabStop = true;
            this.radSommaire.Tag = "Sommaire";
            this.radSommaire.Text = "Sommaire";
            this.radSommaire.UseVisualStyleBackColor = true;
            this.radSommaire.CheckedChanged += new System.EventHandler(this.focusSurImprimer);
            // 
            // cboImprimantes
            // 
            this.cboImprimantes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImprimantes.Enabled = false;
            this.cboImprimantes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboImprimantes.Location = new System.Drawing.Point(14, 57);
            this.cboImprimantes.Name = "cboImprimantes";
            this.cboImprimantes.Size = new System.Drawing.Size(376, 24);
            this.cboImprimantes.TabIndex = 8;
            // 
            // folderBrowser1
            // 
            this.folderBrowser1.Style = Syncfusion.Windows.Forms.FolderBrowserStyles.BrowseForPrinter;
            // 
            // autoLabel1
            // 
            this.autoLabel1.Location = new System.Drawing.Point(12, 41);
            this.autoLabel1.Name = "autoLabel1";
            this.autoLabel1.Size = new System.Drawing.Size(128, 15);
            this.autoLabel1.TabIndex = 9;
            this.autoLabel1.Text = "Liste des imprimantes";
            // 
            // txtCopie
            // 
            this.txtCopie.Enabled = false;
            this.txtCopie.Location = new System.Drawing.Point(335, 91);
            this.txtCopie.Name = "txtCopie";
            this.txtCopie.Size = new System.Drawing.Size(55, 21);
            this.txtCopie.TabIndex = 10;
            this.txtCopie.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // autoLabel2
            // 
            this.autoLabel2.Location = new System.Drawing.Point(284, 94);
            this.autoLabel2.Name = "autoLabel2";
            this.autoLabel2.Size = new System.Drawing.Size(45, 15);
            this.autoLabel2.TabIndex = 11;
            this.autoLabel2.Text = "Copies";
            this.autoLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkInclureNote
            // 
            this.chkInclureNote.AutoSize = true;
            this.chkInclureNote.Location = new System.Drawing.Point(14, 94);
            this.chkInclureNote.Name = "chkInclureNote";
            this.chkInclureNote.Size = new System.Drawing.Size(115, 19);
            this.chkInclureNote.TabIndex = 12;
            this.chkInclureNote.TabStop = false;
            this.chkInclureNote.Text = "Inclure les notes";
            this.chkInclureNote.UseVisualStyleBackColor = true;
            this.chkInclureNote.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Sortie";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(219, 178);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "Format du rapport";
            // 
            // chkEnvoyerBonTravail
            // 
            this.chkEnvoyerBonTravail.Location = new System.Drawing.Point(14, 93);
            this.chkEnvoyerBonTravail.Name = "chkEnvoyerBonTravail";
            this.chkEnvoyerBonTravail.Size = new System.Drawing.Size(203, 35);
            this.chkEnvoyerBonTravail.TabIndex = 15;
            this.chkEnvoyerBonTravail.TabStop = false;
            this.chkEnvoyerBonTravail.Text = "Envoyer par courriel le bon de travail au fournisseur de service";
            this.chkEnvoyerBonTravail.UseVisualStyleBackColor = true;
            this.chkEnvoyerBonTravail.Visible = false;
            // 
            // lblMsgErreur
            // 
            this.lblMsgErreur.AutoSize = true;
            this.lblMsgErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgErreur.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMsgErreur.Location = new System.Drawing.Point(12, 126);
            this.lblMsgErreur.Name = "lblMsgErreur";
            this.lblMsgErreur.Size = new System.Drawing.Size(270, 13);
            this.lblMsgErreur.TabIndex = 16;
            this.lblMsgErreur.Text = "*** Le fournisseur de service ne possède pas de courriel";
            this.lblMsgErreur.Visible = false;
            // 
            // chkImprimerPrix
            // 
            this.chkImprimerPrix.AutoSize = true;
            this.chkImprimerPrix.Checked = true;
            this.chkImprimerPrix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImprimerPrix.Location = new System.Drawing.Point(208, 202);
            this.chkImprimerPrix.Name = "chkImprimerPrix";
            this.chkImprimerPrix.Size = new System.Drawing.Size(118, 19);
            this.chkImprimerPrix.TabIndex = 17;
            this.chkImprimerPrix.TabStop = false;
            this.chkImprimerPrix.Text = "Imprimer les prix";
            this.chkImprimerPrix.UseVisualStyleBackColor = true;
            this.chkImprimerPrix.Visible = false;
            // 
            // chkGrouperProduitFabrication
            // 
            this.chkGrouperProduitFabrication.AutoSize = true;
            this.chkGrouperProduitFabrication.Location = new System.Drawing.Point(15, 146);
            this.chkGrouperProduitFabrication.Name = "chkGrouperProduitFabrication";
            this.chkGrouperProduitFabrication.Size = new System.Drawing.Size(360, 19);
            this.chkGrouperProduitFabrication.TabIndex = 18;
            this.chkGrouperProduitFabrication.TabStop = false;
            this.chkGrouperProduitFabrication.Text = "Grouper les stocks provenant de la même ligne de fabrication";
            this.chkGrouperProduitFabrication.UseVisualStyleBackColor = true;
            this.chkGrouperProduitFabrication.Visible = false;
            // 
            // frmImpressionDialog
            // 
            this.AcceptButton = this.btnImprimer;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 415);
            this.Controls.Add(this.lblMsgErreur);
            this.Controls.Add(this.chkEnvoyerBonTravail);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkInclureNote);
            this.Controls.Add(this.autoLabel2);
            this.Controls.Add(this.txtCopie);
            this.Controls.Add(this.autoLabel1);
            this.Controls.Add(this.cboImprimantes);
            this.Controls.Add(this.gbFormat);
            this.Controls.Add(this.gbSortie);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnImprimer);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.chkImprimerPrix);
            this.Controls.Add(this.chkGrouperProduitFabrication);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImpressionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.Text = "Impression";
            this.Load += new System.EventHandler(this.frmImpListeFacture_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.gbSortie.ResumeLayout(false);
            this.gbSortie.PerformLayout();
            this.gbFormat.ResumeLayout(false);
            this.gbFormat.PerformLayout();
            this.grptrierPar.ResumeLayout(false);
            this.grptrierPar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCopie)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnImprimer;
        private System.Windows.Forms.Panel gbSortie;
        private System.Windows.Forms.RadioButton radTableur;
        private System.Windows.Forms.RadioButton radPDF;
        private System.Windows.Forms.RadioButton radImprimante;
        private System.Windows.Forms.RadioButton radEcran;
        private System.Windows.Forms.Panel gbFormat;
        private System.Windows.Forms.RadioButton radDetaille;
        private System.Windows.Forms.RadioButton radSommaire;
        private System.Windows.Forms.RadioButton radGraphique;
        private System.Windows.Forms.CheckBox chkAfficherHoraire;
        private System.Windows.Forms.CheckBox chkAfficherReserve;
        private System.Windows.Forms.GroupBox grptrierPar;
        private System.Windows.Forms.RadioButton rdnTrierParProduit;
        private System.Windows.Forms.RadioButton rdnTrierParFourn;
        private System.Windows.Forms.ComboBox cboImprimantes;
        private Syncfusion.Windows.Forms.FolderBrowser folderBrowser1;
        private System.Windows.Forms.NumericUpDown txtCopie;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel2;
        private System.Windows.Forms.RadioButton rdnCourriel;
        private System.Windows.Forms.CheckBox chkInclureNote;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkEnvoyerBonTravail;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
        private System.Windows.Forms.Label lblMsgErreur;
        private System.Windows.Forms.CheckBox chkImprimerPrix;
        private System.Windows.Forms.CheckBox chkGrouperProduitFabrication;
    }
}
