namespace RENSATIX
{
    partial class frmEntenteCoutantFournisseur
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntenteCoutantFournisseur));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmNouveau = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.txtNumeroFournisseur = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRechercherEntente = new System.Windows.Forms.Button();
            this.btnRechercherFournisseur = new System.Windows.Forms.Button();
            this.lblFournisseur = new System.Windows.Forms.TextBox();
            this.lblCategorie = new System.Windows.Forms.TextBox();
            this.btnRechercherCategorie = new System.Windows.Forms.Button();
            this.txtNumeroCategorie = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rdnDeterminerCout = new System.Windows.Forms.RadioButton();
            this.rdnDeterminerPrixDetail = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEscomptePrix = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMajCoutant = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEscompteAdditionnel = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpFin = new ControlesRensatix.ChoixDate();
            this.dtpDebut = new ControlesRensatix.ChoixDate();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(994, 28);
            this.qRibbonCaption1.TabIndex = 18;
            this.qRibbonCaption1.Text = "Entente de coûtant fournisseur";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QMenuPosition.Left;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(259, 30);
            this.qToolBar1.TabIndex = 19;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmNouveau,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = Strings.en_CA.ParametreCategorie.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmNouveau
            // 
            this.qitmNouveau.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmNouveau.Icon")));
            this.qitmNouveau.Title = Strings.en_CA.ParametreCategorie.ViderEcran;
            this.qitmNouveau.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNouveau_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = Strings.en_CA.ParametreCategorie.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 15);
            this.label1.TabIndex = 20;
            this.label1.Text = "No. de l\'entente";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(111, 78);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 0;
            // 
            // txtNumeroFournisseur
            // 
            this.txtNumeroFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroFournisseur.Location = new System.Drawing.Point(111, 119);
            this.txtNumeroFournisseur.Name = "txtNumeroFournisseur";
            this.txtNumeroFournisseur.Size = new System.Drawing.Size(100, 21);
            this.txtNumeroFournisseur.TabIndex = 1;
            this.txtNumeroFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroFournisseur_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 15);
            this.label2.TabIndex = 22;
            this.label2.Text = "Fournisseur";
            // 
            // btnRechercherEntente
            // 
            this.btnRechercherEntente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherEntente.FlatAppearance.BorderSize = 0;
            this.btnRechercherEntente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherEntente.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherEntente.Location = new System.Drawing.Point(217, 76);
            this.btnRechercherEntente.Name = "btnRechercherEntente";
            this.btnRechercherEntente.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherEntente.TabIndex = 23;
            this.btnRechercherEntente.TabStop = false;
            this.btnRechercherEntente.UseVisualStyleBackColor = true;
            // 
            // btnRechercherFournisseur
            // 
            this.btnRechercherFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFournisseur.FlatAppearance.BorderSize = 0;
            this.btnRechercherFournisseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFournisseur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFournisseur.Location = new System.Drawing.Point(217, 118);
            this.btnRechercherFournisseur.Name = "btnRechercherFournisseur";
            this.btnRechercherFournisseur.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherFournisseur.TabIndex = 24;
            this.btnRechercherFournisseur.TabStop = false;
            this.btnRechercherFournisseur.UseVisualStyleBackColor = true;
            this.btnRechercherFournisseur.Click += new System.EventHandler(this.btnRechercherFournisseur_Click);
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseur.Location = new System.Drawing.Point(15, 146);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.ReadOnly = true;
            this.lblFournisseur.Size = new System.Drawing.Size(225, 21);
            this.lblFournisseur.TabIndex = 25;
            this.lblFournisseur.TabStop = false;
            // 
            // lblCategorie
            // 
            this.lblCategorie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCategorie.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCategorie.Location = new System.Drawing.Point(298, 146);
            this.lblCategorie.Name = "lblCategorie";
            this.lblCategorie.ReadOnly = true;
            this.lblCategorie.Size = new System.Drawing.Size(225, 21);
            this.lblCategorie.TabIndex = 29;
            this.lblCategorie.TabStop = false;
            // 
            // btnRechercherCategorie
            // 
            this.btnRechercherCategorie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCategorie.FlatAppearance.BorderSize = 0;
            this.btnRechercherCategorie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCategorie.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCategorie.Location = new System.Drawing.Point(500, 118);
            this.btnRechercherCategorie.Name = "btnRechercherCategorie";
            this.btnRechercherCategorie.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCategorie.TabIndex = 28;
            this.btnRechercherCategorie.TabStop = false;
            this.btnRechercherCategorie.UseVisualStyleBackColor = true;
            this.btnRechercherCategorie.Click += new System.EventHandler(this.btnRechercherCategorie_Click);
            // 
            // txtNumeroCategorie
            // 
            this.txtNumeroCategorie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroCategorie.Location = new System.Drawing.Point(394, 119);
            this.txtNumeroCategorie.Name = "txtNumeroCategorie";
            this.txtNumeroCategorie.Size = new System.Drawing.Size(100, 21);
            this.txtNumeroCategorie.TabIndex = 2;
            this.txtNumeroCategorie.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroCategorie_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(295, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 15);
            this.label3.TabIndex = 27;
            this.label3.Text = "Catégorie";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.DarkRed;
            this.label19.Location = new System.Drawing.Point(1, 122);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(15, 20);
            this.label19.TabIndex = 296;
            this.label19.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkRed;
            this.label4.Location = new System.Drawing.Point(284, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 20);
            this.label4.TabIndex = 297;
            this.label4.Text = "*";
            // 
            // rdnDeterminerCout
            // 
            this.rdnDeterminerCout.AutoSize = true;
            this.rdnDeterminerCout.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.rdnDeterminerCout.ForeColor = System.Drawing.Color.Black;
            this.rdnDeterminerCout.Location = new System.Drawing.Point(269, 198);
            this.rdnDeterminerCout.Name = "rdnDeterminerCout";
            this.rdnDeterminerCout.Size = new System.Drawing.Size(123, 19);
            this.rdnDeterminerCout.TabIndex = 317;
            this.rdnDeterminerCout.Text = "Déterminer le coût";
            this.rdnDeterminerCout.CheckedChanged += new System.EventHandler(this.rdnDeterminerCout_CheckedChanged);
            // 
            // rdnDeterminerPrixDetail
            // 
            this.rdnDeterminerPrixDetail.AutoSize = true;
            this.rdnDeterminerPrixDetail.Checked = true;
            this.rdnDeterminerPrixDetail.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.rdnDeterminerPrixDetail.ForeColor = System.Drawing.Color.Black;
            this.rdnDeterminerPrixDetail.Location = new System.Drawing.Point(55, 198);
            this.rdnDeterminerPrixDetail.Name = "rdnDeterminerPrixDetail";
            this.rdnDeterminerPrixDetail.Size = new System.Drawing.Size(166, 19);
            this.rdnDeterminerPrixDetail.TabIndex = 316;
            this.rdnDeterminerPrixDetail.TabStop = true;
            this.rdnDeterminerPrixDetail.Text = "Déterminer le prix de détail";
            this.rdnDeterminerPrixDetail.CheckedChanged += new System.EventHandler(this.rdnDeterminerPrixDetail_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(411, 247);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(18, 15);
            this.label12.TabIndex = 313;
            this.label12.Text = "%";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(203, 247);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 15);
            this.label7.TabIndex = 312;
            this.label7.Text = "%";
            // 
            // txtEscomptePrix
            // 
            this.txtEscomptePrix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEscomptePrix.Enabled = false;
            this.txtEscomptePrix.Location = new System.Drawing.Point(298, 244);
            this.txtEscomptePrix.MaxLength = 255;
            this.txtEscomptePrix.Name = "txtEscomptePrix";
            this.txtEscomptePrix.Size = new System.Drawing.Size(107, 21);
            this.txtEscomptePrix.TabIndex = 6;
            this.txtEscomptePrix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(295, 229);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(167, 15);
            this.label11.TabIndex = 310;
            this.label11.Text = "Escompte sur le prix de vente";
            // 
            // txtMajCoutant
            // 
            this.txtMajCoutant.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMajCoutant.Location = new System.Drawing.Point(90, 244);
            this.txtMajCoutant.MaxLength = 255;
            this.txtMajCoutant.Name = "txtMajCoutant";
            this.txtMajCoutant.Size = new System.Drawing.Size(107, 21);
            this.txtMajCoutant.TabIndex = 5;
            this.txtMajCoutant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(87, 229);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(142, 15);
            this.label10.TabIndex = 308;
            this.label10.Text = "Majoration sur le coûtant";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(605, 247);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 15);
            this.label13.TabIndex = 315;
            this.label13.Text = "%";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(489, 229);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(126, 15);
            this.label14.TabIndex = 314;
            this.label14.Text = "Escompte additionnel";
            // 
            // txtEscompteAdditionnel
            // 
            this.txtEscompteAdditionnel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEscompteAdditionnel.Enabled = false;
            this.txtEscompteAdditionnel.Location = new System.Drawing.Point(492, 244);
            this.txtEscompteAdditionnel.MaxLength = 255;
            this.txtEscompteAdditionnel.Name = "txtEscompteAdditionnel";
            this.txtEscompteAdditionnel.Size = new System.Drawing.Size(107, 21);
            this.txtEscompteAdditionnel.TabIndex = 7;
            this.txtEscompteAdditionnel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(563, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 15);
            this.label5.TabIndex = 318;
            this.label5.Text = "Date de l\'entente";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(685, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 15);
            this.label6.TabIndex = 319;
            this.label6.Text = "Début";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(685, 149);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 15);
            this.label8.TabIndex = 321;
            this.label8.Text = "Fin";
            // 
            // dtpFin
            // 
            this.dtpFin.CalendrierOuvert = false;
            this.dtpFin.Date = new System.DateTime(2020, 5, 20, 0, 0, 0, 0);
            this.dtpFin.DateSaisie = null;
            this.dtpFin.DateTexte = null;
            this.dtpFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpFin.FormatAfficheDate = null;
            this.dtpFin.Location = new System.Drawing.Point(731, 147);
            this.dtpFin.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpFin.Name = "dtpFin";
            this.dtpFin.Size = new System.Drawing.Size(120, 27);
            this.dtpFin.TabIndex = 4;
            // 
            // dtpDebut
            // 
            this.dtpDebut.CalendrierOuvert = false;
            this.dtpDebut.Date = new System.DateTime(2020, 5, 20, 0, 0, 0, 0);
            this.dtpDebut.DateSaisie = null;
            this.dtpDebut.DateTexte = null;
            this.dtpDebut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDebut.FormatAfficheDate = null;
            this.dtpDebut.Location = new System.Drawing.Point(731, 119);
            this.dtpDebut.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDebut.Name = "dtpDebut";
            this.dtpDebut.Size = new System.Drawing.Size(120, 23);
            this.dtpDebut.TabIndex = 3;
            // 
            // frmEntenteCoutantFournisseur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 734);
            this.Controls.Add(this.dtpFin);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dtpDebut);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rdnDeterminerCout);
            this.Controls.Add(this.rdnDeterminerPrixDetail);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtEscomptePrix);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtMajCoutant);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtEscompteAdditionnel);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lblCategorie);
            this.Controls.Add(this.btnRechercherCategorie);
            this.Controls.Add(this.txtNumeroCategorie);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblFournisseur);
            this.Controls.Add(this.btnRechercherFournisseur);
            this.Controls.Add(this.btnRechercherEntente);
            this.Controls.Add(this.txtNumeroFournisseur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEntenteCoutantFournisseur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Entente de coûtant fournisseur";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEntenteCoutantFournisseur_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmNouveau;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.TextBox txtNumeroFournisseur;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRechercherEntente;
        private System.Windows.Forms.Button btnRechercherFournisseur;
        private System.Windows.Forms.TextBox lblFournisseur;
        private System.Windows.Forms.TextBox lblCategorie;
        private System.Windows.Forms.Button btnRechercherCategorie;
        private System.Windows.Forms.TextBox txtNumeroCategorie;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdnDeterminerCout;
        private System.Windows.Forms.RadioButton rdnDeterminerPrixDetail;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtEscomptePrix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtMajCoutant;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtEscompteAdditionnel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private ControlesRensatix.ChoixDate dtpDebut;
        private ControlesRensatix.ChoixDate dtpFin;
        private System.Windows.Forms.Label label8;
    }
}
