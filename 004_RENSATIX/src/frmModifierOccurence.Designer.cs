namespace RENSATIX
{
    partial class frmModifierOccurence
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModifierOccurence));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblFs = new System.Windows.Forms.Label();
            this.btnRechercherFs = new System.Windows.Forms.Button();
            this.txtFs = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAnnulerDate = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmReportConnexes = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTempsReserve = new System.Windows.Forms.ComboBox();
            this.cmbModeLivraison = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTypeHoraire = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.dtpDateDeReport = new ControlesRensatix.ChoixDate();
            this.btnHoraireFs = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.rdnNonApplicable = new System.Windows.Forms.RadioButton();
            this.rdnMaterielSurPlace = new System.Windows.Forms.RadioButton();
            this.rdnRamasserParFS = new System.Windows.Forms.RadioButton();
            this.cmbCategorieHoraire = new System.Windows.Forms.ComboBox();
            this.lblCategorieHoraire = new System.Windows.Forms.Label();
            this.lblLivraison = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.heureDebut = new DevExpress.XtraEditors.TimeEdit();
            this.heureFin = new DevExpress.XtraEditors.TimeEdit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heureDebut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heureFin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(557, 28);
            this.qRibbonCaption1.TabIndex = 101;
            this.qRibbonCaption1.Text = "Modifier cette date à l'horaire";
            // 
            // lblFs
            // 
            this.lblFs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFs.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFs.Location = new System.Drawing.Point(12, 113);
            this.lblFs.Name = "lblFs";
            this.lblFs.Size = new System.Drawing.Size(351, 21);
            this.lblFs.TabIndex = 308;
            // 
            // btnRechercherFs
            // 
            this.btnRechercherFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFs.FlatAppearance.BorderSize = 0;
            this.btnRechercherFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFs.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFs.Location = new System.Drawing.Point(301, 87);
            this.btnRechercherFs.Name = "btnRechercherFs";
            this.btnRechercherFs.Size = new System.Drawing.Size(28, 23);
            this.btnRechercherFs.TabIndex = 307;
            this.btnRechercherFs.TabStop = false;
            this.btnRechercherFs.UseVisualStyleBackColor = true;
            this.btnRechercherFs.Click += new System.EventHandler(this.btnRechercherFs_Click);
            // 
            // txtFs
            // 
            this.txtFs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFs.Location = new System.Drawing.Point(120, 88);
            this.txtFs.Name = "txtFs";
            this.txtFs.Size = new System.Drawing.Size(175, 21);
            this.txtFs.TabIndex = 0;
            this.txtFs.Validating += new System.ComponentModel.CancelEventHandler(this.txtFs_Validating);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(9, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 31);
            this.label5.TabIndex = 306;
            this.label5.Text = "Fourn. de service / Employé";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-3, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(545, 30);
            this.qToolBar1.TabIndex = 309;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmEnregistrer,
            this.qitmAnnulerDate,
            this.qitmReportConnexes});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = global::RENSATIX.Strings.en_CA.EntreeDesDonnees.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = global::RENSATIX.Strings.en_CA.EntreeDesDonnees.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmAnnulerDate
            // 
            this.qitmAnnulerDate.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnulerDate.Icon")));
            this.qitmAnnulerDate.Title = "Annuler cette date à l'horaire";
            this.qitmAnnulerDate.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnulerDate_MenuItemActivated);
            // 
            // qitmReportConnexes
            // 
            this.qitmReportConnexes.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmReportConnexes.Icon")));
            this.qitmReportConnexes.Title = "Reporter les dates connexes";
            this.qitmReportConnexes.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmReportConnexes_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 154);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 15);
            this.label1.TabIndex = 310;
            this.label1.Text = "Temps réservé";
            // 
            // cmbTempsReserve
            // 
            this.cmbTempsReserve.FormattingEnabled = true;
            this.cmbTempsReserve.Location = new System.Drawing.Point(12, 170);
            this.cmbTempsReserve.Name = "cmbTempsReserve";
            this.cmbTempsReserve.Size = new System.Drawing.Size(173, 23);
            this.cmbTempsReserve.TabIndex = 1;
            this.cmbTempsReserve.SelectedIndexChanged += new System.EventHandler(this.cmbTempsReserve_SelectedIndexChanged);
            // 
            // cmbModeLivraison
            // 
            this.cmbModeLivraison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModeLivraison.FormattingEnabled = true;
            this.cmbModeLivraison.Location = new System.Drawing.Point(383, 290);
            this.cmbModeLivraison.Name = "cmbModeLivraison";
            this.cmbModeLivraison.Size = new System.Drawing.Size(160, 23);
            this.cmbModeLivraison.TabIndex = 2;
            this.cmbModeLivraison.Visible = false;
            this.cmbModeLivraison.SelectedIndexChanged += new System.EventHandler(this.cmbModeLivraison_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(380, 274);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 15);
            this.label2.TabIndex = 312;
            this.label2.Text = "Mode de livraison";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(379, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(165, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Reporter à une nouvelle date";
            // 
            // cmbTypeHoraire
            // 
            this.cmbTypeHoraire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeHoraire.FormattingEnabled = true;
            this.cmbTypeHoraire.Location = new System.Drawing.Point(382, 170);
            this.cmbTypeHoraire.Name = "cmbTypeHoraire";
            this.cmbTypeHoraire.Size = new System.Drawing.Size(160, 23);
            this.cmbTypeHoraire.TabIndex = 3;
            this.cmbTypeHoraire.SelectedIndexChanged += new System.EventHandler(this.cmbTypeHoraire_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(379, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 15);
            this.label4.TabIndex = 315;
            this.label4.Text = "Type de l'horaire";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 304);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 15);
            this.label6.TabIndex = 317;
            this.label6.Text = "Commentaire";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(12, 319);
            this.txtCommentaire.MaxLength = 500;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(530, 59);
            this.txtCommentaire.TabIndex = 4;
            this.txtCommentaire.Text = "";
            // 
            // dtpDateDeReport
            // 
            this.dtpDateDeReport.CalendrierOuvert = false;
            this.dtpDateDeReport.Date = new System.DateTime(2017, 5, 15, 0, 0, 0, 0);
            this.dtpDateDeReport.DateSaisie = null;
            this.dtpDateDeReport.DateTexte = null;
            this.dtpDateDeReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateDeReport.FormatAfficheDate = null;
            this.dtpDateDeReport.Location = new System.Drawing.Point(382, 113);
            this.dtpDateDeReport.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateDeReport.Name = "dtpDateDeReport";
            this.dtpDateDeReport.Size = new System.Drawing.Size(160, 23);
            this.dtpDateDeReport.TabIndex = 5;
            this.dtpDateDeReport.DateValide += new System.EventHandler(this.dtpDateDeReport_DateValide);
            // 
            // btnHoraireFs
            // 
            this.btnHoraireFs.BackColor = System.Drawing.Color.Transparent;
            this.btnHoraireFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHoraireFs.Enabled = false;
            this.btnHoraireFs.FlatAppearance.BorderSize = 0;
            this.btnHoraireFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHoraireFs.Image = ((System.Drawing.Image)(resources.GetObject("btnHoraireFs.Image")));
            this.btnHoraireFs.Location = new System.Drawing.Point(335, 87);
            this.btnHoraireFs.Name = "btnHoraireFs";
            this.btnHoraireFs.Size = new System.Drawing.Size(28, 23);
            this.btnHoraireFs.TabIndex = 318;
            this.btnHoraireFs.TabStop = false;
            this.btnHoraireFs.UseVisualStyleBackColor = false;
            this.btnHoraireFs.Click += new System.EventHandler(this.btnHoraireFs_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(8, 206);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(156, 15);
            this.label7.TabIndex = 320;
            this.label7.Text = "Disposition du matériel";
            // 
            // rdnNonApplicable
            // 
            this.rdnNonApplicable.AutoSize = true;
            this.rdnNonApplicable.Checked = true;
            this.rdnNonApplicable.Location = new System.Drawing.Point(28, 224);
            this.rdnNonApplicable.Name = "rdnNonApplicable";
            this.rdnNonApplicable.Size = new System.Drawing.Size(108, 19);
            this.rdnNonApplicable.TabIndex = 321;
            this.rdnNonApplicable.TabStop = true;
            this.rdnNonApplicable.Text = "Non applicable";
            this.rdnNonApplicable.UseVisualStyleBackColor = true;
            // 
            // rdnMaterielSurPlace
            // 
            this.rdnMaterielSurPlace.AutoSize = true;
            this.rdnMaterielSurPlace.Location = new System.Drawing.Point(28, 244);
            this.rdnMaterielSurPlace.Name = "rdnMaterielSurPlace";
            this.rdnMaterielSurPlace.Size = new System.Drawing.Size(123, 19);
            this.rdnMaterielSurPlace.TabIndex = 322;
            this.rdnMaterielSurPlace.Text = "Matériel sur place";
            this.rdnMaterielSurPlace.UseVisualStyleBackColor = true;
            // 
            // rdnRamasserParFS
            // 
            this.rdnRamasserParFS.AutoSize = true;
            this.rdnRamasserParFS.Location = new System.Drawing.Point(28, 264);
            this.rdnRamasserParFS.Name = "rdnRamasserParFS";
            this.rdnRamasserParFS.Size = new System.Drawing.Size(139, 19);
            this.rdnRamasserParFS.TabIndex = 323;
            this.rdnRamasserParFS.Text = "À ramasser par le f.s.";
            this.rdnRamasserParFS.UseVisualStyleBackColor = true;
            // 
            // cmbCategorieHoraire
            // 
            this.cmbCategorieHoraire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorieHoraire.FormattingEnabled = true;
            this.cmbCategorieHoraire.Location = new System.Drawing.Point(213, 170);
            this.cmbCategorieHoraire.Name = "cmbCategorieHoraire";
            this.cmbCategorieHoraire.Size = new System.Drawing.Size(150, 23);
            this.cmbCategorieHoraire.TabIndex = 332;
            this.cmbCategorieHoraire.TabStop = false;
            // 
            // lblCategorieHoraire
            // 
            this.lblCategorieHoraire.AutoSize = true;
            this.lblCategorieHoraire.BackColor = System.Drawing.Color.Transparent;
            this.lblCategorieHoraire.Location = new System.Drawing.Point(210, 154);
            this.lblCategorieHoraire.Name = "lblCategorieHoraire";
            this.lblCategorieHoraire.Size = new System.Drawing.Size(102, 15);
            this.lblCategorieHoraire.TabIndex = 331;
            this.lblCategorieHoraire.Text = "Catégorie horaire";
            // 
            // lblLivraison
            // 
            this.lblLivraison.AutoSize = true;
            this.lblLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLivraison.Location = new System.Drawing.Point(9, 61);
            this.lblLivraison.Name = "lblLivraison";
            this.lblLivraison.Size = new System.Drawing.Size(0, 15);
            this.lblLivraison.TabIndex = 333;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(365, 211);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 15);
            this.label8.TabIndex = 334;
            this.label8.Text = "Heure de début";
            this.label8.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(365, 237);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 15);
            this.label9.TabIndex = 335;
            this.label9.Text = "Heure de fin";
            this.label9.Visible = false;
            // 
            // heureDebut
            // 
            this.heureDebut.EditValue = new System.DateTime(2019, 7, 19, 0, 0, 0, 0);
            this.heureDebut.Location = new System.Drawing.Point(466, 210);
            this.heureDebut.Name = "heureDebut";
            this.heureDebut.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.heureDebut.Properties.MaskSettings.Set("mask", "HH:mm");
            this.heureDebut.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.heureDebut.Size = new System.Drawing.Size(75, 20);
            this.heureDebut.TabIndex = 336;
            this.heureDebut.Visible = false;
            this.heureDebut.EditValueChanged += new System.EventHandler(this.heureDebut_EditValueChanged);
            // 
            // heureFin
            // 
            this.heureFin.EditValue = new System.DateTime(2019, 7, 19, 0, 0, 0, 0);
            this.heureFin.Location = new System.Drawing.Point(466, 236);
            this.heureFin.Name = "heureFin";
            this.heureFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.heureFin.Properties.MaskSettings.Set("mask", "HH:mm");
            this.heureFin.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.heureFin.Size = new System.Drawing.Size(75, 20);
            this.heureFin.TabIndex = 337;
            this.heureFin.Visible = false;
            this.heureFin.EditValueChanged += new System.EventHandler(this.heureFin_EditValueChanged);
            // 
            // frmModifierOccurence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 388);
            this.Controls.Add(this.heureDebut);
            this.Controls.Add(this.heureFin);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblLivraison);
            this.Controls.Add(this.cmbCategorieHoraire);
            this.Controls.Add(this.lblCategorieHoraire);
            this.Controls.Add(this.rdnRamasserParFS);
            this.Controls.Add(this.rdnMaterielSurPlace);
            this.Controls.Add(this.rdnNonApplicable);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnHoraireFs);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpDateDeReport);
            this.Controls.Add(this.cmbTypeHoraire);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbModeLivraison);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbTempsReserve);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblFs);
            this.Controls.Add(this.btnRechercherFs);
            this.Controls.Add(this.txtFs);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmModifierOccurence";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modifier cette date à l'horaire";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModifierOccurence_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heureDebut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heureFin.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblFs;
        private System.Windows.Forms.Button btnRechercherFs;
        private System.Windows.Forms.TextBox txtFs;
        private System.Windows.Forms.Label label5;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTempsReserve;
        private System.Windows.Forms.ComboBox cmbModeLivraison;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private ControlesRensatix.ChoixDate dtpDateDeReport;
        private System.Windows.Forms.ComboBox cmbTypeHoraire;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private Qios.DevSuite.Components.QToolItem qitmAnnulerDate;
        private System.Windows.Forms.Button btnHoraireFs;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton rdnNonApplicable;
        private System.Windows.Forms.RadioButton rdnMaterielSurPlace;
        private System.Windows.Forms.RadioButton rdnRamasserParFS;
        private Qios.DevSuite.Components.QToolItem qitmReportConnexes;
        private System.Windows.Forms.ComboBox cmbCategorieHoraire;
        private System.Windows.Forms.Label lblCategorieHoraire;
        private System.Windows.Forms.Label lblLivraison;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TimeEdit heureDebut;
        private DevExpress.XtraEditors.TimeEdit heureFin;
    }
}
