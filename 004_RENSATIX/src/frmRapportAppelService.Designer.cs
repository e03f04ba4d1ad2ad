namespace RENSATIX
{
    partial class frmRapportAppelService
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRapportAppelService));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dteDateAu = new ControlesRensatix.ChoixDate();
            this.label1 = new System.Windows.Forms.Label();
            this.dteDateDu = new ControlesRensatix.ChoixDate();
            this.label9 = new System.Windows.Forms.Label();
            this.btnRechercheFournisseurService = new System.Windows.Forms.PictureBox();
            this.txtFournisseurService = new System.Windows.Forms.TextBox();
            this.lblNomFournisseurService = new System.Windows.Forms.Label();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnOK = new Qios.DevSuite.Components.QButton();
            this.label2 = new System.Windows.Forms.Label();
            this.radTous = new System.Windows.Forms.RadioButton();
            this.radEnAttente = new System.Windows.Forms.RadioButton();
            this.radFerme = new System.Windows.Forms.RadioButton();
            this.radOuvert = new System.Windows.Forms.RadioButton();
            this.gbFormat = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRechercheClient = new System.Windows.Forms.PictureBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.lblClient = new System.Windows.Forms.Label();
            this.cbTypeAppel = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRechercherFourn = new System.Windows.Forms.PictureBox();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.lblFournisseur = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheFournisseurService)).BeginInit();
            this.gbFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherFourn)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Configuration.ButtonAreaConfiguration.Visible = ((Qios.DevSuite.Components.QTristateBool)(Qios.DevSuite.Components.QTristateBool.True));
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(621, 23);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = global::RENSATIX.Strings.en_CA.RapportAppelService.Rapport;
            // 
            // dteDateAu
            // 
            this.dteDateAu.CalendrierOuvert = false;
            this.dteDateAu.Date = new System.DateTime(((long)(0)));
            this.dteDateAu.DateSaisie = null;
            this.dteDateAu.DateTexte = null;
            this.dteDateAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dteDateAu.FormatAfficheDate = null;
            this.dteDateAu.Location = new System.Drawing.Point(336, 79);
            this.dteDateAu.MinimumSize = new System.Drawing.Size(31, 19);
            this.dteDateAu.Name = "dteDateAu";
            this.dteDateAu.Size = new System.Drawing.Size(142, 19);
            this.dteDateAu.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(194, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 15);
            this.label1.TabIndex = 236;
            this.label1.Text = "Du";
            // 
            // dteDateDu
            // 
            this.dteDateDu.CalendrierOuvert = false;
            this.dteDateDu.Date = new System.DateTime(((long)(0)));
            this.dteDateDu.DateSaisie = null;
            this.dteDateDu.DateTexte = null;
            this.dteDateDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dteDateDu.FormatAfficheDate = null;
            this.dteDateDu.Location = new System.Drawing.Point(336, 55);
            this.dteDateDu.MinimumSize = new System.Drawing.Size(31, 19);
            this.dteDateDu.Name = "dteDateDu";
            this.dteDateDu.Size = new System.Drawing.Size(142, 19);
            this.dteDateDu.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(194, 119);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(130, 15);
            this.label9.TabIndex = 234;
            this.label9.Text = "Fournisseur de service";
            // 
            // btnRechercheFournisseurService
            // 
            this.btnRechercheFournisseurService.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercheFournisseurService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheFournisseurService.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheFournisseurService.Image")));
            this.btnRechercheFournisseurService.Location = new System.Drawing.Point(570, 116);
            this.btnRechercheFournisseurService.Name = "btnRechercheFournisseurService";
            this.btnRechercheFournisseurService.Size = new System.Drawing.Size(35, 23);
            this.btnRechercheFournisseurService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercheFournisseurService.TabIndex = 233;
            this.btnRechercheFournisseurService.TabStop = false;
            this.btnRechercheFournisseurService.Click += new System.EventHandler(this.btnRechercheFournisseurService_Click);
            // 
            // txtFournisseurService
            // 
            this.txtFournisseurService.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseurService.Location = new System.Drawing.Point(336, 117);
            this.txtFournisseurService.Name = "txtFournisseurService";
            this.txtFournisseurService.Size = new System.Drawing.Size(234, 21);
            this.txtFournisseurService.TabIndex = 4;
            this.txtFournisseurService.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseurService_Validating);
            // 
            // lblNomFournisseurService
            // 
            this.lblNomFournisseurService.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblNomFournisseurService.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNomFournisseurService.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomFournisseurService.Location = new System.Drawing.Point(336, 144);
            this.lblNomFournisseurService.Name = "lblNomFournisseurService";
            this.lblNomFournisseurService.Size = new System.Drawing.Size(269, 18);
            this.lblNomFournisseurService.TabIndex = 232;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(518, 353);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(87, 36);
            this.btnAnnuler.TabIndex = 9;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnOK
            // 
            this.btnOK.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnOK.Image = null;
            this.btnOK.Location = new System.Drawing.Point(425, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 36);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(194, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 15);
            this.label2.TabIndex = 237;
            this.label2.Text = "Au";
            // 
            // radTous
            // 
            this.radTous.AutoSize = true;
            this.radTous.Location = new System.Drawing.Point(20, 92);
            this.radTous.Name = "radTous";
            this.radTous.Size = new System.Drawing.Size(52, 19);
            this.radTous.TabIndex = 3;
            this.radTous.Text = global::RENSATIX.Strings.en_CA.RapportAppelService.Tous;
            this.radTous.UseVisualStyleBackColor = true;
            // 
            // radEnAttente
            // 
            this.radEnAttente.AutoSize = true;
            this.radEnAttente.Location = new System.Drawing.Point(20, 72);
            this.radEnAttente.Name = "radEnAttente";
            this.radEnAttente.Size = new System.Drawing.Size(80, 19);
            this.radEnAttente.TabIndex = 2;
            this.radEnAttente.Text = global::RENSATIX.Strings.en_CA.RapportAppelService.EnAttente;
            this.radEnAttente.UseVisualStyleBackColor = true;
            // 
            // radFerme
            // 
            this.radFerme.AutoSize = true;
            this.radFerme.Location = new System.Drawing.Point(20, 51);
            this.radFerme.Name = "radFerme";
            this.radFerme.Size = new System.Drawing.Size(61, 19);
            this.radFerme.TabIndex = 1;
            this.radFerme.Text = global::RENSATIX.Strings.en_CA.RapportAppelService.Ferme;
            this.radFerme.UseVisualStyleBackColor = true;
            // 
            // radOuvert
            // 
            this.radOuvert.AutoSize = true;
            this.radOuvert.Checked = true;
            this.radOuvert.Location = new System.Drawing.Point(20, 30);
            this.radOuvert.Name = "radOuvert";
            this.radOuvert.Size = new System.Drawing.Size(60, 19);
            this.radOuvert.TabIndex = 0;
            this.radOuvert.TabStop = true;
            this.radOuvert.Text = global::RENSATIX.Strings.en_CA.RapportAppelService.Ouvert;
            this.radOuvert.UseVisualStyleBackColor = true;
            // 
            // gbFormat
            // 
            this.gbFormat.Controls.Add(this.radTous);
            this.gbFormat.Controls.Add(this.radEnAttente);
            this.gbFormat.Controls.Add(this.radFerme);
            this.gbFormat.Controls.Add(this.radOuvert);
            this.gbFormat.Location = new System.Drawing.Point(14, 46);
            this.gbFormat.Name = "gbFormat";
            this.gbFormat.Size = new System.Drawing.Size(138, 116);
            this.gbFormat.TabIndex = 1;
            this.gbFormat.TabStop = false;
            this.gbFormat.Text = "Statut";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(194, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 15);
            this.label3.TabIndex = 241;
            this.label3.Text = "Client";
            // 
            // btnRechercheClient
            // 
            this.btnRechercheClient.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercheClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheClient.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheClient.Image")));
            this.btnRechercheClient.Location = new System.Drawing.Point(570, 174);
            this.btnRechercheClient.Name = "btnRechercheClient";
            this.btnRechercheClient.Size = new System.Drawing.Size(35, 23);
            this.btnRechercheClient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercheClient.TabIndex = 240;
            this.btnRechercheClient.TabStop = false;
            this.btnRechercheClient.Click += new System.EventHandler(this.btnRechercheClient_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(336, 175);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(234, 21);
            this.txtClient.TabIndex = 5;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(336, 202);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(269, 18);
            this.lblClient.TabIndex = 239;
            // 
            // cbTypeAppel
            // 
            this.cbTypeAppel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeAppel.FormattingEnabled = true;
            this.cbTypeAppel.Location = new System.Drawing.Point(336, 292);
            this.cbTypeAppel.Name = "cbTypeAppel";
            this.cbTypeAppel.Size = new System.Drawing.Size(234, 23);
            this.cbTypeAppel.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(191, 295);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 15);
            this.label4.TabIndex = 243;
            this.label4.Text = "Type d\'appel";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(194, 236);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 15);
            this.label5.TabIndex = 247;
            this.label5.Text = "Fournisseur";
            // 
            // btnRechercherFourn
            // 
            this.btnRechercherFourn.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercherFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFourn.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherFourn.Image")));
            this.btnRechercherFourn.Location = new System.Drawing.Point(570, 232);
            this.btnRechercherFourn.Name = "btnRechercherFourn";
            this.btnRechercherFourn.Size = new System.Drawing.Size(35, 23);
            this.btnRechercherFourn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercherFourn.TabIndex = 246;
            this.btnRechercherFourn.TabStop = false;
            this.btnRechercherFourn.Click += new System.EventHandler(this.btnRechercherFourn_Click);
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(336, 233);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(234, 21);
            this.txtFournisseur.TabIndex = 6;
            this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseur.Location = new System.Drawing.Point(336, 260);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(269, 18);
            this.lblFournisseur.TabIndex = 245;
            // 
            // frmRapportAppelService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 406);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnRechercherFourn);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.lblFournisseur);
            this.Controls.Add(this.cbTypeAppel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercheClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.dteDateAu);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dteDateDu);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnRechercheFournisseurService);
            this.Controls.Add(this.txtFournisseurService);
            this.Controls.Add(this.lblNomFournisseurService);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gbFormat);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRapportAppelService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rapport des appels de service";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheFournisseurService)).EndInit();
            this.gbFormat.ResumeLayout(false);
            this.gbFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherFourn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private ControlesRensatix.ChoixDate dteDateAu;
        private System.Windows.Forms.Label label1;
        private ControlesRensatix.ChoixDate dteDateDu;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox btnRechercheFournisseurService;
        private System.Windows.Forms.TextBox txtFournisseurService;
        private System.Windows.Forms.Label lblNomFournisseurService;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radTous;
        private System.Windows.Forms.RadioButton radEnAttente;
        private System.Windows.Forms.RadioButton radFerme;
        private System.Windows.Forms.RadioButton radOuvert;
        private System.Windows.Forms.GroupBox gbFormat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox btnRechercheClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.ComboBox cbTypeAppel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox btnRechercherFourn;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.Label lblFournisseur;
    }
}
