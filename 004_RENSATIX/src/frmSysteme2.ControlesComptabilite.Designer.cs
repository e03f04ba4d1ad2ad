using ControlesRensatix;

namespace RENSATIX
{
    public partial class frmSysteme2
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysteme2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();

            this.tabESuccursale.TabVisible = false;
            this.tabESuccursale.Text = "E-Commerce";
            this.tabESuccursale.ThemesEnabled = false;

            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.btnConfigurerMesLivraisons);
            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.btnHelpTrouverLatitudeLongitude);
            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.btnTrouverLatitudeLongitude);
            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.txtLongitudeSuccursale);
            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.label218);
            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.txtLatitudeSuccursale);
            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.label220);
            this.PnlParamMarchandPourEnLigneRegroupement.Controls.Add(this.chkELivraisonNA);
            this.PnlParamMarchandPourEnLigneRegroupement.Location = new System.Drawing.Point(16, 29);
            this.PnlParamMarchandPourEnLigneRegroupement.Name = "PnlParamMarchandPourEnLigneRegroupement";
            this.PnlParamMarchandPourEnLigneRegroupement.Size = new System.Drawing.Size(586, 235);
            this.PnlParamMarchandPourEnLigneRegroupement.TabIndex = 295;

            // 
            // btnConfigurerMesLivraisons
            // 
            this.btnConfigurerMesLivraisons.Image = null;
            this.btnConfigurerMesLivraisons.Location = new System.Drawing.Point(0, 150);
            this.btnConfigurerMesLivraisons.Name = "btnConfigurerMesLivraisons";
            this.btnConfigurerMesLivraisons.Size = new System.Drawing.Size(205, 23);
            this.btnConfigurerMesLivraisons.TabIndex = 363;
            this.btnConfigurerMesLivraisons.Text = "Configurer mes livraisons";
            this.btnConfigurerMesLivraisons.Click += new System.EventHandler(this.btnConfigurerMesLivraisons_Click);
            // 
            // btnHelpTrouverLatitudeLongitude
            // 
            this.btnHelpTrouverLatitudeLongitude.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpTrouverLatitudeLongitude.FlatAppearance.BorderSize = 0;
            this.btnHelpTrouverLatitudeLongitude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpTrouverLatitudeLongitude.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpTrouverLatitudeLongitude.Image")));
            this.btnHelpTrouverLatitudeLongitude.Location = new System.Drawing.Point(211, 103);
            this.btnHelpTrouverLatitudeLongitude.Name = "btnHelpTrouverLatitudeLongitude";
            this.btnHelpTrouverLatitudeLongitude.Size = new System.Drawing.Size(23, 23);
            this.btnHelpTrouverLatitudeLongitude.TabIndex = 362;
            this.btnHelpTrouverLatitudeLongitude.TabStop = false;
            this.btnHelpTrouverLatitudeLongitude.UseVisualStyleBackColor = true;
            this.btnHelpTrouverLatitudeLongitude.Click += new System.EventHandler(this.btnHelpTrouverLatitudeLongitude_Click);
            // 
            // btnTrouverLatitudeLongitude
            // 
            this.btnTrouverLatitudeLongitude.Image = null;
            this.btnTrouverLatitudeLongitude.Location = new System.Drawing.Point(0, 103);
            this.btnTrouverLatitudeLongitude.Name = "btnTrouverLatitudeLongitude";
            this.btnTrouverLatitudeLongitude.Size = new System.Drawing.Size(205, 23);
            this.btnTrouverLatitudeLongitude.TabIndex = 298;
            this.btnTrouverLatitudeLongitude.Text = "Trouver ma latitude && longitude";
            this.btnTrouverLatitudeLongitude.Click += new System.EventHandler(this.btnTrouverLatitudeLongitude_Click);
            // 
            // txtLongitudeSuccursale
            // 
            this.txtLongitudeSuccursale.Location = new System.Drawing.Point(65, 71);
            this.txtLongitudeSuccursale.Name = "txtLongitudeSuccursale";
            this.txtLongitudeSuccursale.Size = new System.Drawing.Size(140, 21);
            this.txtLongitudeSuccursale.TabIndex = 297;
            this.txtLongitudeSuccursale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLongitudeSuccursale_KeyPress);
            // 
            // label218
            // 
            this.label218.AutoSize = true;
            this.label218.Location = new System.Drawing.Point(-3, 74);
            this.label218.Name = "label218";
            this.label218.Size = new System.Drawing.Size(62, 15);
            this.label218.TabIndex = 296;
            this.label218.Text = "Longitude";
            // 
            // txtLatitudeSuccursale
            // 
            this.txtLatitudeSuccursale.Location = new System.Drawing.Point(65, 44);
            this.txtLatitudeSuccursale.Name = "txtLatitudeSuccursale";
            this.txtLatitudeSuccursale.Size = new System.Drawing.Size(140, 21);
            this.txtLatitudeSuccursale.TabIndex = 295;
            this.txtLatitudeSuccursale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLatitudeSuccursale_KeyPress);
            // 
            // label220
            // 
            this.label220.AutoSize = true;
            this.label220.Location = new System.Drawing.Point(-3, 47);
            this.label220.Name = "label220";
            this.label220.Size = new System.Drawing.Size(51, 15);
            this.label220.TabIndex = 294;
            this.label220.Text = "Latitude";
            // 
            // chkELivraisonNA
            // 
            this.chkELivraisonNA.AutoSize = true;
            this.chkELivraisonNA.Location = new System.Drawing.Point(0, 0);
            this.chkELivraisonNA.Name = "chkELivraisonNA";
            this.chkELivraisonNA.Size = new System.Drawing.Size(311, 19);
            this.chkELivraisonNA.TabIndex = 293;
            this.chkELivraisonNA.TabStop = false;
            this.chkELivraisonNA.Text = "Les livraisons ne s\'appliquent pas à cette succursale";
            this.chkELivraisonNA.UseVisualStyleBackColor = true;
            // 
            // chkECueilletteNA
            // 
            this.chkECueilletteNA.AutoSize = true;
            this.chkECueilletteNA.Location = new System.Drawing.Point(16, 7);
            this.chkECueilletteNA.Name = "chkECueilletteNA";
            this.chkECueilletteNA.Size = new System.Drawing.Size(315, 19);
            this.chkECueilletteNA.TabIndex = 292;
            this.chkECueilletteNA.TabStop = false;
            this.chkECueilletteNA.Text = "Les cueillettes ne s\'appliquent pas à cette succursale";
            this.chkECueilletteNA.UseVisualStyleBackColor = true;
            // 
            // tabInventaireSuccursale
            // 
            this.tabInventaireSuccursale.Controls.Add(this.label211);
            this.tabInventaireSuccursale.Controls.Add(this.lstBoxColonnes);
            this.tabInventaireSuccursale.Image = null;
            this.tabInventaireSuccursale.ImageSize = new System.Drawing.Size(16, 16);
            this.tabInventaireSuccursale.Location = new System.Drawing.Point(0, 23);
            this.tabInventaireSuccursale.Name = "tabInventaireSuccursale";
            this.tabInventaireSuccursale.ShowCloseButton = true;
            this.tabInventaireSuccursale.Size = new System.Drawing.Size(605, 265);
            this.tabInventaireSuccursale.TabIndex = 6;
            this.tabInventaireSuccursale.Text = "Inventaire";
            this.tabInventaireSuccursale.ThemesEnabled = false;
            // 
            // label211
            // 
            this.label211.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label211.Location = new System.Drawing.Point(7, 7);
            this.label211.Name = "label211";
            this.label211.Size = new System.Drawing.Size(576, 36);
            this.label211.TabIndex = 165;
            this.label211.Text = "Veuillez décocher les catégories que vous ne désirez pas afficher l\'inventaire dan" +
    "s la succursale en cours (Applicable dans le POS)";
            // 
            // lstBoxColonnes
            // 
            this.lstBoxColonnes.CheckOnClick = true;
            this.lstBoxColonnes.ColumnWidth = 260;
            this.lstBoxColonnes.FormattingEnabled = true;
            this.lstBoxColonnes.Location = new System.Drawing.Point(9, 46);
            this.lstBoxColonnes.MultiColumn = true;
            this.lstBoxColonnes.Name = "lstBoxColonnes";
            this.lstBoxColonnes.Size = new System.Drawing.Size(590, 196);
            this.lstBoxColonnes.TabIndex = 164;
            this.lstBoxColonnes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstBoxColonnes_ItemCheck);
            // 
            // tabComptabilite
            // 
            this.tabComptabilite.Controls.Add(this.customTabCtrl2);
            this.tabComptabilite.Image = null;
            this.tabComptabilite.ImageSize = new System.Drawing.Size(16, 16);
            this.tabComptabilite.Location = new System.Drawing.Point(0, 23);
            this.tabComptabilite.Name = "tabComptabilite";
            this.tabComptabilite.ShowCloseButton = true;
            this.tabComptabilite.Size = new System.Drawing.Size(1070, 497);
            this.tabComptabilite.TabIndex = 3;
            this.tabComptabilite.Text = "Comptabilité";
            this.tabComptabilite.ThemesEnabled = false;
            // 
            // customTabCtrl2
            // 
            this.customTabCtrl2.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl2.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.customTabCtrl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl2.BeforeTouchSize = new System.Drawing.Size(1064, 192);
            this.customTabCtrl2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl2.BorderWidth = 3;
            this.customTabCtrl2.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl2.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl2.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl2.Controls.Add(this.tabComptabiliteGeneral);
            this.customTabCtrl2.Controls.Add(this.tabComptabiliteModePaiement);
            this.customTabCtrl2.Controls.Add(this.tabComptabiliteDevise);
            this.customTabCtrl2.Controls.Add(this.tabComptabiliteRecevable);
            this.customTabCtrl2.Controls.Add(this.tabComptabilitePayable);
            this.customTabCtrl2.FocusOnTabClick = false;
            this.customTabCtrl2.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl2.Location = new System.Drawing.Point(3, 3);
            this.customTabCtrl2.Name = "customTabCtrl2";
            this.customTabCtrl2.RotateTextWhenVertical = true;
            this.customTabCtrl2.Size = new System.Drawing.Size(1064, 192);
            this.customTabCtrl2.TabIndex = 0;
            this.customTabCtrl2.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl2.TabStop = false;
            this.customTabCtrl2.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl2.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl2.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl2.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.customTabCtrl2_SelectedIndexChanging);
            // 
            // tabComptabiliteGeneral
            // 
            this.tabComptabiliteGeneral.Controls.Add(this.chkBloquerTransfertMauvaisePeriode);
            this.tabComptabiliteGeneral.Controls.Add(this.lblCompteBNR);
            this.tabComptabiliteGeneral.Controls.Add(this.btnRechercherCompteBNR);
            this.tabComptabiliteGeneral.Controls.Add(this.txtCompteBNR);
            this.tabComptabiliteGeneral.Controls.Add(this.label157);
            this.tabComptabiliteGeneral.Controls.Add(this.label158);
            this.tabComptabiliteGeneral.Controls.Add(this.lblCompteInstallationForfaitaire);
            this.tabComptabiliteGeneral.Controls.Add(this.lblCompteMateriauxForfaitaire);
            this.tabComptabiliteGeneral.Controls.Add(this.lblCompteDescription);
            this.tabComptabiliteGeneral.Controls.Add(this.btnRechercherCompteInstallationForfaitaire);
            this.tabComptabiliteGeneral.Controls.Add(this.btnRechercherComptePourMateriauxForfaitaire);
            this.tabComptabiliteGeneral.Controls.Add(this.btnRechercherComptePourDescrip);
            this.tabComptabiliteGeneral.Controls.Add(this.txtComptePourInstallationForfaitaire);
            this.tabComptabiliteGeneral.Controls.Add(this.txtComptePourMateriauxForfaitaire);
            this.tabComptabiliteGeneral.Controls.Add(this.txtComptePourDescrip);
            this.tabComptabiliteGeneral.Controls.Add(this.label151);
            this.tabComptabiliteGeneral.Controls.Add(this.label150);
            this.tabComptabiliteGeneral.Controls.Add(this.label149);
            this.tabComptabiliteGeneral.Controls.Add(this.lblSupprimerChequeEcriture);
            this.tabComptabiliteGeneral.Controls.Add(this.lblModifierChequeEcriture);
            this.tabComptabiliteGeneral.Controls.Add(this.lblNouveauChequeEcriture);
            this.tabComptabiliteGeneral.Controls.Add(this.cmbChequeEcriture);
            this.tabComptabiliteGeneral.Controls.Add(this.label145);
            this.tabComptabiliteGeneral.Controls.Add(this.chkBloquerCompteControle);
            this.tabComptabiliteGeneral.Controls.Add(this.label154);
            this.tabComptabiliteGeneral.Controls.Add(this.label153);
            this.tabComptabiliteGeneral.Controls.Add(this.label152);
            this.tabComptabiliteGeneral.Image = null;
            this.tabComptabiliteGeneral.ImageSize = new System.Drawing.Size(16, 16);
            this.tabComptabiliteGeneral.Location = new System.Drawing.Point(115, 0);
            this.tabComptabiliteGeneral.Name = "tabComptabiliteGeneral";
            this.tabComptabiliteGeneral.ShowCloseButton = true;
            this.tabComptabiliteGeneral.Size = new System.Drawing.Size(949, 192);
            this.tabComptabiliteGeneral.TabIndex = 1;
            this.tabComptabiliteGeneral.Text = "Général";
            this.tabComptabiliteGeneral.ThemesEnabled = false;
            // 
            // chkBloquerTransfertMauvaisePeriode
            // 
            this.chkBloquerTransfertMauvaisePeriode.AutoSize = true;
            this.chkBloquerTransfertMauvaisePeriode.Location = new System.Drawing.Point(21, 41);
            this.chkBloquerTransfertMauvaisePeriode.Name = "chkBloquerTransfertMauvaisePeriode";
            this.chkBloquerTransfertMauvaisePeriode.Size = new System.Drawing.Size(726, 19);
            this.chkBloquerTransfertMauvaisePeriode.TabIndex = 307;
            this.chkBloquerTransfertMauvaisePeriode.TabStop = false;
            this.chkBloquerTransfertMauvaisePeriode.Text = "Ne pas permettre le transfert au grand livre si les dates de transaction ne corres" +
    "pondent pas à la période comptable sélectionnée";
            this.chkBloquerTransfertMauvaisePeriode.UseVisualStyleBackColor = true;
            // 
            // lblCompteBNR
            // 
            this.lblCompteBNR.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteBNR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteBNR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteBNR.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteBNR.Location = new System.Drawing.Point(424, 264);
            this.lblCompteBNR.Name = "lblCompteBNR";
            this.lblCompteBNR.Size = new System.Drawing.Size(180, 21);
            this.lblCompteBNR.TabIndex = 305;
            this.lblCompteBNR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteBNR
            // 
            this.btnRechercherCompteBNR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteBNR.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteBNR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteBNR.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteBNR.Location = new System.Drawing.Point(389, 263);
            this.btnRechercherCompteBNR.Name = "btnRechercherCompteBNR";
            this.btnRechercherCompteBNR.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompteBNR.TabIndex = 304;
            this.btnRechercherCompteBNR.TabStop = false;
            this.btnRechercherCompteBNR.UseVisualStyleBackColor = true;
            this.btnRechercherCompteBNR.Click += new System.EventHandler(this.btnRechercherCompteBNR_Click);
            // 
            // txtCompteBNR
            // 
            this.txtCompteBNR.Location = new System.Drawing.Point(313, 264);
            this.txtCompteBNR.Name = "txtCompteBNR";
            this.txtCompteBNR.Size = new System.Drawing.Size(70, 21);
            this.txtCompteBNR.TabIndex = 303;
            this.txtCompteBNR.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteBNR_Validating);
            // 
            // label157
            // 
            this.label157.AutoSize = true;
            this.label157.Location = new System.Drawing.Point(18, 267);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(129, 15);
            this.label157.TabIndex = 302;
            this.label157.Text = "Bénéfices non répartis";
            // 
            // label158
            // 
            this.label158.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label158.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label158.Location = new System.Drawing.Point(1, 268);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(20, 17);
            this.label158.TabIndex = 306;
            this.label158.Text = "*";
            // 
            // lblCompteInstallationForfaitaire
            // 
            this.lblCompteInstallationForfaitaire.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteInstallationForfaitaire.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteInstallationForfaitaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteInstallationForfaitaire.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteInstallationForfaitaire.Location = new System.Drawing.Point(424, 192);
            this.lblCompteInstallationForfaitaire.Name = "lblCompteInstallationForfaitaire";
            this.lblCompteInstallationForfaitaire.Size = new System.Drawing.Size(180, 21);
            this.lblCompteInstallationForfaitaire.TabIndex = 298;
            this.lblCompteInstallationForfaitaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompteMateriauxForfaitaire
            // 
            this.lblCompteMateriauxForfaitaire.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteMateriauxForfaitaire.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteMateriauxForfaitaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteMateriauxForfaitaire.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteMateriauxForfaitaire.Location = new System.Drawing.Point(424, 154);
            this.lblCompteMateriauxForfaitaire.Name = "lblCompteMateriauxForfaitaire";
            this.lblCompteMateriauxForfaitaire.Size = new System.Drawing.Size(180, 21);
            this.lblCompteMateriauxForfaitaire.TabIndex = 297;
            this.lblCompteMateriauxForfaitaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompteDescription
            // 
            this.lblCompteDescription.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteDescription.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteDescription.Location = new System.Drawing.Point(424, 100);
            this.lblCompteDescription.Name = "lblCompteDescription";
            this.lblCompteDescription.Size = new System.Drawing.Size(180, 21);
            this.lblCompteDescription.TabIndex = 296;
            this.lblCompteDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteInstallationForfaitaire
            // 
            this.btnRechercherCompteInstallationForfaitaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteInstallationForfaitaire.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteInstallationForfaitaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteInstallationForfaitaire.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteInstallationForfaitaire.Location = new System.Drawing.Point(389, 191);
            this.btnRechercherCompteInstallationForfaitaire.Name = "btnRechercherCompteInstallationForfaitaire";
            this.btnRechercherCompteInstallationForfaitaire.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompteInstallationForfaitaire.TabIndex = 295;
            this.btnRechercherCompteInstallationForfaitaire.TabStop = false;
            this.btnRechercherCompteInstallationForfaitaire.UseVisualStyleBackColor = true;
            this.btnRechercherCompteInstallationForfaitaire.Click += new System.EventHandler(this.btnRechercherCompteInstallationForfaitaire_Click);
            // 
            // btnRechercherComptePourMateriauxForfaitaire
            // 
            this.btnRechercherComptePourMateriauxForfaitaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherComptePourMateriauxForfaitaire.FlatAppearance.BorderSize = 0;
            this.btnRechercherComptePourMateriauxForfaitaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherComptePourMateriauxForfaitaire.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherComptePourMateriauxForfaitaire.Location = new System.Drawing.Point(389, 153);
            this.btnRechercherComptePourMateriauxForfaitaire.Name = "btnRechercherComptePourMateriauxForfaitaire";
            this.btnRechercherComptePourMateriauxForfaitaire.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherComptePourMateriauxForfaitaire.TabIndex = 294;
            this.btnRechercherComptePourMateriauxForfaitaire.TabStop = false;
            this.btnRechercherComptePourMateriauxForfaitaire.UseVisualStyleBackColor = true;
            this.btnRechercherComptePourMateriauxForfaitaire.Click += new System.EventHandler(this.btnRechercherComptePourMateriauxForfaitaire_Click);
            // 
            // btnRechercherComptePourDescrip
            // 
            this.btnRechercherComptePourDescrip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherComptePourDescrip.FlatAppearance.BorderSize = 0;
            this.btnRechercherComptePourDescrip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherComptePourDescrip.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherComptePourDescrip.Location = new System.Drawing.Point(389, 99);
            this.btnRechercherComptePourDescrip.Name = "btnRechercherComptePourDescrip";
            this.btnRechercherComptePourDescrip.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherComptePourDescrip.TabIndex = 293;
            this.btnRechercherComptePourDescrip.TabStop = false;
            this.btnRechercherComptePourDescrip.UseVisualStyleBackColor = true;
            this.btnRechercherComptePourDescrip.Click += new System.EventHandler(this.btnRechercherComptePourDescrip_Click);
            // 
            // txtComptePourInstallationForfaitaire
            // 
            this.txtComptePourInstallationForfaitaire.Location = new System.Drawing.Point(313, 192);
            this.txtComptePourInstallationForfaitaire.Name = "txtComptePourInstallationForfaitaire";
            this.txtComptePourInstallationForfaitaire.Size = new System.Drawing.Size(70, 21);
            this.txtComptePourInstallationForfaitaire.TabIndex = 292;
            this.txtComptePourInstallationForfaitaire.Validating += new System.ComponentModel.CancelEventHandler(this.txtComptePourInstallationForfaitaire_Validating);
            // 
            // txtComptePourMateriauxForfaitaire
            // 
            this.txtComptePourMateriauxForfaitaire.Location = new System.Drawing.Point(313, 154);
            this.txtComptePourMateriauxForfaitaire.Name = "txtComptePourMateriauxForfaitaire";
            this.txtComptePourMateriauxForfaitaire.Size = new System.Drawing.Size(70, 21);
            this.txtComptePourMateriauxForfaitaire.TabIndex = 291;
            this.txtComptePourMateriauxForfaitaire.Validating += new System.ComponentModel.CancelEventHandler(this.txtComptePourMateriauxForfaitaire_Validating);
            // 
            // txtComptePourDescrip
            // 
            this.txtComptePourDescrip.Location = new System.Drawing.Point(313, 100);
            this.txtComptePourDescrip.Name = "txtComptePourDescrip";
            this.txtComptePourDescrip.Size = new System.Drawing.Size(70, 21);
            this.txtComptePourDescrip.TabIndex = 290;
            this.txtComptePourDescrip.Validating += new System.ComponentModel.CancelEventHandler(this.txtComptePourDescrip_Validating);
            // 
            // label151
            // 
            this.label151.Location = new System.Drawing.Point(18, 186);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(289, 31);
            this.label151.TabIndex = 289;
            this.label151.Text = "Compte de grand livre affecté aux installations facturées dans la facturation forf" +
    "aitaire";
            // 
            // label150
            // 
            this.label150.Location = new System.Drawing.Point(18, 147);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(289, 30);
            this.label150.TabIndex = 288;
            this.label150.Text = "Compte de grand livre affecté aux matériaux facturés dans la facturation forfaita" +
    "ire";
            // 
            // label149
            // 
            this.label149.Location = new System.Drawing.Point(18, 92);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(289, 30);
            this.label149.TabIndex = 287;
            this.label149.Text = "Compte de grand livre affecté aux descriptions facturées";
            // 
            // lblSupprimerChequeEcriture
            // 
            this.lblSupprimerChequeEcriture.AutoSize = true;
            this.lblSupprimerChequeEcriture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSupprimerChequeEcriture.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupprimerChequeEcriture.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSupprimerChequeEcriture.Location = new System.Drawing.Point(230, 384);
            this.lblSupprimerChequeEcriture.Name = "lblSupprimerChequeEcriture";
            this.lblSupprimerChequeEcriture.Size = new System.Drawing.Size(60, 13);
            this.lblSupprimerChequeEcriture.TabIndex = 286;
            this.lblSupprimerChequeEcriture.Text = "(Supprimer)";
            this.lblSupprimerChequeEcriture.Click += new System.EventHandler(this.lblSupprimerChequeEcriture_Click);
            // 
            // lblModifierChequeEcriture
            // 
            this.lblModifierChequeEcriture.AutoSize = true;
            this.lblModifierChequeEcriture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModifierChequeEcriture.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifierChequeEcriture.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModifierChequeEcriture.Location = new System.Drawing.Point(296, 384);
            this.lblModifierChequeEcriture.Name = "lblModifierChequeEcriture";
            this.lblModifierChequeEcriture.Size = new System.Drawing.Size(50, 13);
            this.lblModifierChequeEcriture.TabIndex = 285;
            this.lblModifierChequeEcriture.Text = "(Modifier)";
            this.lblModifierChequeEcriture.Click += new System.EventHandler(this.lblModifierChequeEcriture_Click);
            // 
            // lblNouveauChequeEcriture
            // 
            this.lblNouveauChequeEcriture.AutoSize = true;
            this.lblNouveauChequeEcriture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNouveauChequeEcriture.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouveauChequeEcriture.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNouveauChequeEcriture.Location = new System.Drawing.Point(352, 384);
            this.lblNouveauChequeEcriture.Name = "lblNouveauChequeEcriture";
            this.lblNouveauChequeEcriture.Size = new System.Drawing.Size(57, 13);
            this.lblNouveauChequeEcriture.TabIndex = 284;
            this.lblNouveauChequeEcriture.Text = "(Nouveau)";
            this.lblNouveauChequeEcriture.Click += new System.EventHandler(this.lblNouveauChequeEcriture_Click);
            // 
            // cmbChequeEcriture
            // 
            this.cmbChequeEcriture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChequeEcriture.FormattingEnabled = true;
            this.cmbChequeEcriture.Location = new System.Drawing.Point(113, 358);
            this.cmbChequeEcriture.Name = "cmbChequeEcriture";
            this.cmbChequeEcriture.Size = new System.Drawing.Size(299, 23);
            this.cmbChequeEcriture.TabIndex = 283;
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label145.Location = new System.Drawing.Point(17, 361);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(90, 15);
            this.label145.TabIndex = 282;
            this.label145.Text = "Format chèque";
            // 
            // chkBloquerCompteControle
            // 
            this.chkBloquerCompteControle.AutoSize = true;
            this.chkBloquerCompteControle.Location = new System.Drawing.Point(21, 19);
            this.chkBloquerCompteControle.Name = "chkBloquerCompteControle";
            this.chkBloquerCompteControle.Size = new System.Drawing.Size(583, 19);
            this.chkBloquerCompteControle.TabIndex = 0;
            this.chkBloquerCompteControle.TabStop = false;
            this.chkBloquerCompteControle.Text = "Empêcher une écriture comptable dans un compte de contrôle (ex : compte recevable" +
    ", payable, dépôt)";
            this.chkBloquerCompteControle.UseVisualStyleBackColor = true;
            // 
            // label154
            // 
            this.label154.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label154.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label154.Location = new System.Drawing.Point(1, 192);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(20, 17);
            this.label154.TabIndex = 301;
            this.label154.Text = "*";
            // 
            // label153
            // 
            this.label153.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label153.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label153.Location = new System.Drawing.Point(1, 154);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(20, 17);
            this.label153.TabIndex = 300;
            this.label153.Text = "*";
            // 
            // label152
            // 
            this.label152.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label152.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label152.Location = new System.Drawing.Point(1, 100);
            this.label152.Name = "label152";
            this.label152.Size = new System.Drawing.Size(20, 17);
            this.label152.TabIndex = 299;
            this.label152.Text = "*";
            // 
            // tabComptabiliteModePaiement
            // 
            this.tabComptabiliteModePaiement.Controls.Add(this.customTabCtrl7);
            this.tabComptabiliteModePaiement.Image = null;
            this.tabComptabiliteModePaiement.ImageSize = new System.Drawing.Size(16, 16);
            this.tabComptabiliteModePaiement.Location = new System.Drawing.Point(115, 0);
            this.tabComptabiliteModePaiement.Name = "tabComptabiliteModePaiement";
            this.tabComptabiliteModePaiement.ShowCloseButton = true;
            this.tabComptabiliteModePaiement.Size = new System.Drawing.Size(949, 192);
            this.tabComptabiliteModePaiement.TabIndex = 4;
            this.tabComptabiliteModePaiement.Text = "Mode de paiement";
            this.tabComptabiliteModePaiement.ThemesEnabled = false;
            // 
            // customTabCtrl7
            // 
            this.customTabCtrl7.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl7.BeforeTouchSize = new System.Drawing.Size(941, 470);
            this.customTabCtrl7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl7.BorderWidth = 3;
            this.customTabCtrl7.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl7.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl7.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl7.Controls.Add(this.tabPaiement);
            this.customTabCtrl7.Controls.Add(this.tabTerminal);
            this.customTabCtrl7.FocusOnTabClick = false;
            this.customTabCtrl7.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl7.Location = new System.Drawing.Point(5, 4);
            this.customTabCtrl7.Name = "customTabCtrl7";
            this.customTabCtrl7.Size = new System.Drawing.Size(941, 470);
            this.customTabCtrl7.TabIndex = 294;
            this.customTabCtrl7.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl7.TabStop = false;
            this.customTabCtrl7.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl7.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabPaiement
            // 
            this.tabPaiement.Controls.Add(this.pnlValeurCertificatCadeau);
            this.tabPaiement.Controls.Add(this.pnlCarteCredit);
            this.tabPaiement.Controls.Add(this.lblNouveauModePaiement);
            this.tabPaiement.Controls.Add(this.label45);
            this.tabPaiement.Controls.Add(this.label33);
            this.tabPaiement.Controls.Add(this.label44);
            this.tabPaiement.Controls.Add(this.dgvModePaiement);
            this.tabPaiement.Controls.Add(this.label40);
            this.tabPaiement.Controls.Add(this.txtModePaiement);
            this.tabPaiement.Controls.Add(this.chkActifModePaiement);
            this.tabPaiement.Controls.Add(this.cmbTypeModePaiement);
            this.tabPaiement.Image = null;
            this.tabPaiement.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPaiement.Location = new System.Drawing.Point(0, 23);
            this.tabPaiement.Name = "tabPaiement";
            this.tabPaiement.ShowCloseButton = true;
            this.tabPaiement.Size = new System.Drawing.Size(941, 447);
            this.tabPaiement.TabIndex = 1;
            this.tabPaiement.Text = "Paiement";
            this.tabPaiement.ThemesEnabled = false;
            //
            // pnlValeurCertificatCadeau
            // 
            this.pnlValeurCertificatCadeau.Controls.Add(this.btnInfoValeurDefautCertificat);
            this.pnlValeurCertificatCadeau.Controls.Add(this.txtValeurCertificatCadeau);
            this.pnlValeurCertificatCadeau.Controls.Add(this.lblValeurCertificat);
            this.pnlValeurCertificatCadeau.Location = new System.Drawing.Point(383, 26);
            this.pnlValeurCertificatCadeau.Name = "pnlValeurCertificatCadeau";
            this.pnlValeurCertificatCadeau.Size = new System.Drawing.Size(325, 30);
            this.pnlValeurCertificatCadeau.TabIndex = 296;
            this.pnlValeurCertificatCadeau.Visible = false;
            // 
            // btnInfoValeurDefautCertificat
            // 
            this.btnInfoValeurDefautCertificat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoValeurDefautCertificat.FlatAppearance.BorderSize = 0;
            this.btnInfoValeurDefautCertificat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoValeurDefautCertificat.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoValeurDefautCertificat.Image")));
            this.btnInfoValeurDefautCertificat.Location = new System.Drawing.Point(291, 7);
            this.btnInfoValeurDefautCertificat.Name = "btnInfoValeurDefautCertificat";
            this.btnInfoValeurDefautCertificat.Size = new System.Drawing.Size(23, 23);
            this.btnInfoValeurDefautCertificat.TabIndex = 364;
            this.btnInfoValeurDefautCertificat.TabStop = false;
            this.btnInfoValeurDefautCertificat.UseVisualStyleBackColor = true;
            this.btnInfoValeurDefautCertificat.Click += new System.EventHandler(this.btnInfoValeurDefautCertificat_Click);
            // 
            // txtValeurCertificatCadeau
            // 
            this.txtValeurCertificatCadeau.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValeurCertificatCadeau.Location = new System.Drawing.Point(193, 8);
            this.txtValeurCertificatCadeau.Name = "txtValeurCertificatCadeau";
            this.txtValeurCertificatCadeau.Size = new System.Drawing.Size(92, 20);
            this.txtValeurCertificatCadeau.TabIndex = 290;
            this.txtValeurCertificatCadeau.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValeurCertificatCadeau.Validating += new System.ComponentModel.CancelEventHandler(this.txtValeurCertificatCadeau_Validating);
            // 
            // lblValeurCertificat
            // 
            this.lblValeurCertificat.AutoSize = true;
            this.lblValeurCertificat.Location = new System.Drawing.Point(7, 10);
            this.lblValeurCertificat.Name = "lblValeurCertificat";
            this.lblValeurCertificat.Size = new System.Drawing.Size(165, 15);
            this.lblValeurCertificat.TabIndex = 294;
            this.lblValeurCertificat.Text = "Valeur par défaut du certificat";
            // 
            // pnlCarteCredit
            // 
            this.pnlCarteCredit.Controls.Add(this.lblCard);
            this.pnlCarteCredit.Controls.Add(this.cmbTypeCarte);
            this.pnlCarteCredit.Location = new System.Drawing.Point(383, 57);
            this.pnlCarteCredit.Name = "pnlCarteCredit";
            this.pnlCarteCredit.Size = new System.Drawing.Size(372, 32);
            this.pnlCarteCredit.TabIndex = 295;
            this.pnlCarteCredit.Visible = false;
            //
            // lblCard
            // 
            this.lblCard.AutoSize = true;
            this.lblCard.Location = new System.Drawing.Point(7, 7);
            this.lblCard.Name = "lblCard";
            this.lblCard.Size = new System.Drawing.Size(36, 15);
            this.lblCard.TabIndex = 295;
            this.lblCard.Text = "Carte";
            // 
            // cmbTypeCarte
            // 
            this.cmbTypeCarte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeCarte.FormattingEnabled = true;
            this.cmbTypeCarte.Location = new System.Drawing.Point(56, 4);
            this.cmbTypeCarte.Name = "cmbTypeCarte";
            this.cmbTypeCarte.Size = new System.Drawing.Size(300, 23);
            this.cmbTypeCarte.TabIndex = 291;
            // 
            // lblNouveauModePaiement
            // 
            this.lblNouveauModePaiement.AutoSize = true;
            this.lblNouveauModePaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouveauModePaiement.Location = new System.Drawing.Point(28, 12);
            this.lblNouveauModePaiement.Name = "lblNouveauModePaiement";
            this.lblNouveauModePaiement.Size = new System.Drawing.Size(187, 15);
            this.lblNouveauModePaiement.TabIndex = 285;
            this.lblNouveauModePaiement.Text = "Nouveau mode de paiement";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(28, 64);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(33, 15);
            this.label45.TabIndex = 293;
            this.label45.Text = "Type";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(28, 135);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(181, 15);
            this.label33.TabIndex = 286;
            this.label33.Text = "Mode de paiement existant";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(28, 37);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(34, 15);
            this.label44.TabIndex = 292;
            this.label44.Text = "Nom";
            // 
            // dgvModePaiement
            // 
            this.dgvModePaiement.AllowUserToAddRows = false;
            this.dgvModePaiement.AllowUserToDeleteRows = false;
            this.dgvModePaiement.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModePaiement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvModePaiement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvModePaiement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModePaiement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModePaiement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvModePaiement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModePaiement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNomModePaiement,
            this.ColTypeModePaiement,
            this.ColCartePaiement,
            this.ColUtiliseParTerminaux,
            this.ColSupprimerModePaiement});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiement.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvModePaiement.EnableHeadersVisualStyles = false;
            this.dgvModePaiement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiement.Location = new System.Drawing.Point(21, 151);
            this.dgvModePaiement.MultiSelect = false;
            this.dgvModePaiement.Name = "dgvModePaiement";
            this.dgvModePaiement.ReadOnly = true;
            this.dgvModePaiement.RowHeadersVisible = false;
            this.dgvModePaiement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModePaiement.Size = new System.Drawing.Size(888, 0);
            this.dgvModePaiement.TabIndex = 0;
            this.dgvModePaiement.TabStop = false;
            this.dgvModePaiement.VirtualMode = true;
            this.dgvModePaiement.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvModePaiement_CellClick);
            this.dgvModePaiement.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvModePaiement_CellDoubleClick);
            this.dgvModePaiement.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiement_CellValueNeeded);
            // 
            // ColNomModePaiement
            // 
            this.ColNomModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNomModePaiement.HeaderText = "Mode de paiement";
            this.ColNomModePaiement.Name = "ColNomModePaiement";
            this.ColNomModePaiement.ReadOnly = true;
            // 
            // ColTypeModePaiement
            // 
            this.ColTypeModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypeModePaiement.HeaderText = "Type";
            this.ColTypeModePaiement.Name = "ColTypeModePaiement";
            this.ColTypeModePaiement.ReadOnly = true;
            // 
            // ColCartePaiement
            // 
            this.ColCartePaiement.HeaderText = "Carte";
            this.ColCartePaiement.Name = "ColCartePaiement";
            this.ColCartePaiement.ReadOnly = true;
            this.ColCartePaiement.Width = 140;
            // 
            // ColUtiliseParTerminaux
            // 
            this.ColUtiliseParTerminaux.HeaderText = "";
            this.ColUtiliseParTerminaux.Name = "ColUtiliseParTerminaux";
            this.ColUtiliseParTerminaux.ReadOnly = true;
            this.ColUtiliseParTerminaux.Visible = false;
            this.ColUtiliseParTerminaux.Width = 265;
            // 
            // ColSupprimerModePaiement
            //
            this.ColSupprimerModePaiement.HeaderText = "";
            this.ColSupprimerModePaiement.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerModePaiement.Name = "ColSupprimerModePaiement";
            this.ColSupprimerModePaiement.ReadOnly = true;
            this.ColSupprimerModePaiement.Width = 30;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label40.Location = new System.Drawing.Point(10, 36);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(20, 17);
            this.label40.TabIndex = 291;
            this.label40.Text = "*";
            // 
            // txtModePaiement
            // 
            this.txtModePaiement.Location = new System.Drawing.Point(77, 34);
            this.txtModePaiement.Name = "txtModePaiement";
            this.txtModePaiement.Size = new System.Drawing.Size(300, 21);
            this.txtModePaiement.TabIndex = 287;
            // 
            // chkActifModePaiement
            // 
            this.chkActifModePaiement.AutoSize = true;
            this.chkActifModePaiement.Location = new System.Drawing.Point(28, 90);
            this.chkActifModePaiement.Name = "chkActifModePaiement";
            this.chkActifModePaiement.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkActifModePaiement.Size = new System.Drawing.Size(63, 19);
            this.chkActifModePaiement.TabIndex = 289;
            this.chkActifModePaiement.TabStop = false;
            this.chkActifModePaiement.Text = "     Actif";
            this.chkActifModePaiement.UseVisualStyleBackColor = true;
            // 
            // cmbTypeModePaiement
            // 
            this.cmbTypeModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeModePaiement.FormattingEnabled = true;
            this.cmbTypeModePaiement.Location = new System.Drawing.Point(77, 61);
            this.cmbTypeModePaiement.Name = "cmbTypeModePaiement";
            this.cmbTypeModePaiement.Size = new System.Drawing.Size(300, 23);
            this.cmbTypeModePaiement.TabIndex = 288;
            this.cmbTypeModePaiement.SelectedIndexChanged += new System.EventHandler(this.cmbTypeModePaiement_SelectedIndexChanged);
            // 
            // tabTerminal
            // 
            this.tabTerminal.Controls.Add(this.btnConfigurerTerminalDePaiement);
            this.tabTerminal.Controls.Add(this.label62);
            this.tabTerminal.Controls.Add(this.dgvTerminaux);
            this.tabTerminal.Image = null;
            this.tabTerminal.ImageSize = new System.Drawing.Size(16, 16);
            this.tabTerminal.Location = new System.Drawing.Point(0, 23);
            this.tabTerminal.Name = "tabTerminal";
            this.tabTerminal.ShowCloseButton = true;
            this.tabTerminal.Size = new System.Drawing.Size(941, 447);
            this.tabTerminal.TabIndex = 2;
            this.tabTerminal.Text = "Terminal";
            this.tabTerminal.ThemesEnabled = false;
            // 
            // btnConfigurerTerminalDePaiement
            // 
            this.btnConfigurerTerminalDePaiement.Image = null;
            this.btnConfigurerTerminalDePaiement.Location = new System.Drawing.Point(640, 15);
            this.btnConfigurerTerminalDePaiement.Name = "btnConfigurerTerminalDePaiement";
            this.btnConfigurerTerminalDePaiement.Size = new System.Drawing.Size(282, 23);
            this.btnConfigurerTerminalDePaiement.TabIndex = 318;
            this.btnConfigurerTerminalDePaiement.TabStop = false;
            this.btnConfigurerTerminalDePaiement.Text = "Configurer un nouveau terminal de paiement";
            this.btnConfigurerTerminalDePaiement.Click += new System.EventHandler(this.btnConfigurerTerminalDePaiement_Click);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.Location = new System.Drawing.Point(28, 15);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(129, 15);
            this.label62.TabIndex = 288;
            this.label62.Text = "Terminaux existant";
            // 
            // dgvTerminaux
            // 
            this.dgvTerminaux.AllowUserToAddRows = false;
            this.dgvTerminaux.AllowUserToDeleteRows = false;
            this.dgvTerminaux.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTerminaux.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTerminaux.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTerminaux.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTerminaux.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTerminaux.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTerminaux.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTerminaux.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvTerminaux.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTerminaux.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTerminalID,
            this.colNomTerminal,
            this.colTypeTerminal,
            this.colSuccursaleTerminal,
            this.colSupprimerTerminal});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTerminaux.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgvTerminaux.EnableHeadersVisualStyles = false;
            this.dgvTerminaux.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTerminaux.Location = new System.Drawing.Point(21, 44);
            this.dgvTerminaux.MultiSelect = false;
            this.dgvTerminaux.Name = "dgvTerminaux";
            this.dgvTerminaux.ReadOnly = true;
            this.dgvTerminaux.RowHeadersVisible = false;
            this.dgvTerminaux.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTerminaux.Size = new System.Drawing.Size(901, 99);
            this.dgvTerminaux.TabIndex = 287;
            this.dgvTerminaux.TabStop = false;
            this.dgvTerminaux.VirtualMode = true;
            this.dgvTerminaux.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTerminaux_CellClick);
            this.dgvTerminaux.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTerminaux_CellDoubleClick);
            this.dgvTerminaux.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTerminaux_CellValueNeeded);
            // 
            // colTerminalID
            // 
            this.colTerminalID.HeaderText = "ID terminal";
            this.colTerminalID.Name = "colTerminalID";
            this.colTerminalID.ReadOnly = true;
            this.colTerminalID.Width = 120;
            // 
            // colNomTerminal
            // 
            this.colNomTerminal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNomTerminal.HeaderText = "Nom";
            this.colNomTerminal.Name = "colNomTerminal";
            this.colNomTerminal.ReadOnly = true;
            // 
            // colTypeTerminal
            // 
            this.colTypeTerminal.HeaderText = "Type";
            this.colTypeTerminal.Name = "colTypeTerminal";
            this.colTypeTerminal.ReadOnly = true;
            this.colTypeTerminal.Width = 170;
            // 
            // colSuccursaleTerminal
            // 
            this.colSuccursaleTerminal.HeaderText = "Succursale";
            this.colSuccursaleTerminal.Name = "colSuccursaleTerminal";
            this.colSuccursaleTerminal.ReadOnly = true;
            this.colSuccursaleTerminal.Width = 200;
            // 
            // colSupprimerTerminal
            // 
            this.colSupprimerTerminal.HeaderText = "";
            this.colSupprimerTerminal.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.colSupprimerTerminal.Name = "colSupprimerTerminal";
            this.colSupprimerTerminal.ReadOnly = true;
            this.colSupprimerTerminal.Width = 30;
            // 
            // tabComptabiliteDevise
            // 
            this.tabComptabiliteDevise.Controls.Add(this.label39);
            this.tabComptabiliteDevise.Controls.Add(this.cmbDeviseComptabilite);
            this.tabComptabiliteDevise.Controls.Add(this.lblDescriptionDeviseGeneral);
            this.tabComptabiliteDevise.Controls.Add(this.label419);
            this.tabComptabiliteDevise.Controls.Add(this.label38);
            this.tabComptabiliteDevise.Controls.Add(this.label37);
            this.tabComptabiliteDevise.Controls.Add(this.lblCompteGainsPertes);
            this.tabComptabiliteDevise.Controls.Add(this.btnRechercherCompteGainsPertes);
            this.tabComptabiliteDevise.Controls.Add(this.txtCompteGainsPerte);
            this.tabComptabiliteDevise.Controls.Add(this.lblCompteVariation);
            this.tabComptabiliteDevise.Controls.Add(this.btnRechercherCompteVariation);
            this.tabComptabiliteDevise.Controls.Add(this.txtCompteVariation);
            this.tabComptabiliteDevise.Controls.Add(this.lblDescriptionDevise);
            this.tabComptabiliteDevise.Controls.Add(this.btnRechercherDevise);
            this.tabComptabiliteDevise.Controls.Add(this.txtDevise);
            this.tabComptabiliteDevise.Controls.Add(this.dgvDeviseActive);
            this.tabComptabiliteDevise.Controls.Add(this.label34);
            this.tabComptabiliteDevise.Controls.Add(this.label32);
            this.tabComptabiliteDevise.Controls.Add(this.label41);
            this.tabComptabiliteDevise.Controls.Add(this.label42);
            this.tabComptabiliteDevise.Controls.Add(this.label43);
            this.tabComptabiliteDevise.Image = null;
            this.tabComptabiliteDevise.ImageSize = new System.Drawing.Size(16, 16);
            this.tabComptabiliteDevise.Location = new System.Drawing.Point(115, 0);
            this.tabComptabiliteDevise.Name = "tabComptabiliteDevise";
            this.tabComptabiliteDevise.ShowCloseButton = true;
            this.tabComptabiliteDevise.Size = new System.Drawing.Size(949, 192);
            this.tabComptabiliteDevise.TabIndex = 5;
            this.tabComptabiliteDevise.Text = "Devise";
            this.tabComptabiliteDevise.ThemesEnabled = false;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(21, 102);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(44, 15);
            this.label39.TabIndex = 303;
            this.label39.Text = "Devise";
            // 
            // cmbDeviseComptabilite
            // 
            this.cmbDeviseComptabilite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviseComptabilite.FormattingEnabled = true;
            this.cmbDeviseComptabilite.Location = new System.Drawing.Point(143, 16);
            this.cmbDeviseComptabilite.Name = "cmbDeviseComptabilite";
            this.cmbDeviseComptabilite.Size = new System.Drawing.Size(127, 23);
            this.cmbDeviseComptabilite.TabIndex = 300;
            this.cmbDeviseComptabilite.SelectedIndexChanged += new System.EventHandler(this.cmbComptabiliteDevise_SelectedIndexChanged);
            // 
            // lblDescriptionDeviseGeneral
            // 
            this.lblDescriptionDeviseGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDescriptionDeviseGeneral.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionDeviseGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionDeviseGeneral.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionDeviseGeneral.Location = new System.Drawing.Point(276, 16);
            this.lblDescriptionDeviseGeneral.Name = "lblDescriptionDeviseGeneral";
            this.lblDescriptionDeviseGeneral.Size = new System.Drawing.Size(227, 23);
            this.lblDescriptionDeviseGeneral.TabIndex = 302;
            this.lblDescriptionDeviseGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label419
            // 
            this.label419.AutoSize = true;
            this.label419.Location = new System.Drawing.Point(21, 19);
            this.label419.Name = "label419";
            this.label419.Size = new System.Drawing.Size(102, 15);
            this.label419.TabIndex = 301;
            this.label419.Text = "Devise par défaut";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(21, 130);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(116, 33);
            this.label38.TabIndex = 299;
            this.label38.Text = "Compte des gains et pertes";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(21, 184);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(116, 15);
            this.label37.TabIndex = 298;
        }
    }
}
