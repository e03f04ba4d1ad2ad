/*
 * Sets layout, captions and event handlers for the email-notification checkboxes and the shipping,
 * TPL and companies tabs; the companies grid is in virtual mode, so its CellValueNeeded handler
 * supplies every cell value.
 */
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        #region Initialisations
        /// <summary>
        /// Every control field must already be instantiated before this runs, because each one is
        /// dereferenced directly.
        /// </summary>
        private void InitializeComponentPart12()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysteme2));
            this.chkCueilletteCourrielPret.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkCueilletteCourrielPret.Location = new Point(613, 118);
            this.chkCueilletteCourrielPret.Name = "chkCueilletteCourrielPret";
            this.chkCueilletteCourrielPret.Size = new Size(378, 19);
            this.chkCueilletteCourrielPret.TabIndex = 363;
            this.chkCueilletteCourrielPret.TabStop = false;
            this.chkCueilletteCourrielPret.Text = "Envoyer un courriel lorsque la commande est prête à etre ramassée";
            this.chkCueilletteCourrielPret.UseVisualStyleBackColor = true;
            this.chkCueilletteCourrielPret.CheckedChanged += new System.EventHandler(this.chkCueilletteCourrielPret_CheckedChanged);
            // 
            // chkExterneCourrielLivre
            // 
            this.chkExterneCourrielLivre.AutoSize = true;
            this.chkExterneCourrielLivre.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkExterneCourrielLivre.Location = new Point(36, 403);
            this.chkExterneCourrielLivre.Name = "chkExterneCourrielLivre";
            this.chkExterneCourrielLivre.Size = new Size(295, 19);
            this.chkExterneCourrielLivre.TabIndex = 362;
            this.chkExterneCourrielLivre.TabStop = false;
            this.chkExterneCourrielLivre.Text = "Envoyer un courriel lorsque la commande est livrée";
            this.chkExterneCourrielLivre.UseVisualStyleBackColor = true;
            this.chkExterneCourrielLivre.CheckedChanged += new System.EventHandler(this.chkExterneCourrielLivre_CheckedChanged);
            // 
            // chkLocaleCourrielPlanifie
            // 
            this.chkLocaleCourrielPlanifie.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkLocaleCourrielPlanifie.Location = new Point(26, 110);
            this.chkLocaleCourrielPlanifie.Name = "chkLocaleCourrielPlanifie";
            this.chkLocaleCourrielPlanifie.Size = new Size(398, 35);
            this.chkLocaleCourrielPlanifie.TabIndex = 360;
            this.chkLocaleCourrielPlanifie.TabStop = false;
            this.chkLocaleCourrielPlanifie.Text = "Envoyer un courriel lorsque la livraison est planifiée (Par Rensatix seulement - bon de préparation émis)";
            this.chkLocaleCourrielPlanifie.UseVisualStyleBackColor = true;
            this.chkLocaleCourrielPlanifie.CheckedChanged += new System.EventHandler(this.chkLocaleCourrielPlanifie_CheckedChanged);
            // 
            // chkLocaleCourrielLivre
            // 
            this.chkLocaleCourrielLivre.AutoSize = true;
            this.chkLocaleCourrielLivre.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkLocaleCourrielLivre.Location = new Point(26, 212);
            this.chkLocaleCourrielLivre.Name = "chkLocaleCourrielLivre";
            this.chkLocaleCourrielLivre.Size = new Size(295, 19);
            this.chkLocaleCourrielLivre.TabIndex = 359;
            this.chkLocaleCourrielLivre.TabStop = false;
            this.chkLocaleCourrielLivre.Text = "Envoyer un courriel lorsque la commande est livrée";
            this.chkLocaleCourrielLivre.UseVisualStyleBackColor = true;
            this.chkLocaleCourrielLivre.CheckedChanged += new System.EventHandler(this.chkLocaleCourrielLivre_CheckedChanged);
            // 
            // lblCueillette
            // 
            this.lblCueillette.AutoSize = true;
            this.lblCueillette.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCueillette.Location = new Point(575, 87);
            this.lblCueillette.Name = "lblCueillette";
            this.lblCueillette.Size = new Size(366, 15);
            this.lblCueillette.TabIndex = 357;
            this.lblCueillette.Text = "Courriels - Cueillettes (Envoyé seulement par Rensatix)";
            // 
            // lblLivraisonExterne
            // 
            this.lblLivraisonExterne.AutoSize = true;
            this.lblLivraisonExterne.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblLivraisonExterne.Location = new Point(9, 272);
            this.lblLivraisonExterne.Name = "lblLivraisonExterne";
            this.lblLivraisonExterne.Size = new Size(434, 15);
            this.lblLivraisonExterne.TabIndex = 356;
            this.lblLivraisonExterne.Text = "Courriels - Livraison par un transporteur externe (Ex. Canada Post)";
            // 
            // chkGestionCourrielParBoutique
            // 
            this.chkGestionCourrielParBoutique.AutoSize = true;
            this.chkGestionCourrielParBoutique.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkGestionCourrielParBoutique.Location = new Point(26, 40);
            this.chkGestionCourrielParBoutique.Name = "chkGestionCourrielParBoutique";
            this.chkGestionCourrielParBoutique.Size = new Size(916, 19);
            this.chkGestionCourrielParBoutique.TabIndex = 354;
            this.chkGestionCourrielParBoutique.TabStop = false;
            this.chkGestionCourrielParBoutique.Text = "Utiliser les modèles de courriel prédéfini dans Shopify lorsque applicable. Veuillez vous assurez que vos modèles de courriels prédéfinis sont tous configurés dans Shopify.";
            this.chkGestionCourrielParBoutique.UseVisualStyleBackColor = true;
            this.chkGestionCourrielParBoutique.CheckedChanged += new System.EventHandler(this.chkGestionCourrielParBoutique_CheckedChanged);
            // 
            // tabEasyPost
            // 
            this.tabEasyPost.Controls.Add(this.btnInfoTagSizes);
            this.tabEasyPost.Controls.Add(this.lblFormatEtiquette);
            this.tabEasyPost.Controls.Add(this.txtFormatEtiquette);
            this.tabEasyPost.Controls.Add(this.txtEasyPostKey);
            this.tabEasyPost.Controls.Add(this.lblEasyPostKey);
            this.tabEasyPost.Controls.Add(this.labelAxterixEasyPost);
            this.tabEasyPost.Image = null;
            this.tabEasyPost.ImageSize = new Size(16, 16);
            this.tabEasyPost.Location = new Point(0, 23);
            this.tabEasyPost.Name = "tabEasyPost";
            this.tabEasyPost.ShowCloseButton = true;
            this.tabEasyPost.Size = new Size(1054, 446);
            this.tabEasyPost.TabIndex = 2;
            this.tabEasyPost.Text = "EasyPost";
            this.tabEasyPost.ThemesEnabled = false;
            // 
            // btnInfoTagSizes
            // 
            this.btnInfoTagSizes.Cursor = Cursors.Hand;
            this.btnInfoTagSizes.FlatAppearance.BorderSize = 0;
            this.btnInfoTagSizes.FlatStyle = FlatStyle.Flat;
            this.btnInfoTagSizes.Image = ((Image)(resources.GetObject("btnInfoTagSizes.Image")));
            this.btnInfoTagSizes.Location = new Point(981, 18);
            this.btnInfoTagSizes.Name = "btnInfoTagSizes";
            this.btnInfoTagSizes.Size = new Size(21, 21);
            this.btnInfoTagSizes.TabIndex = 323;
            this.btnInfoTagSizes.TabStop = false;
            this.btnInfoTagSizes.UseVisualStyleBackColor = true;
            this.btnInfoTagSizes.Click += new System.EventHandler(this.btnInfoTagSizes_Click);
            // 
            // lblFormatEtiquette
            // 
            this.lblFormatEtiquette.AutoSize = true;
            this.lblFormatEtiquette.Location = new Point(625, 22);
            this.lblFormatEtiquette.Name = "lblFormatEtiquette";
            this.lblFormatEtiquette.Size = new Size(167, 15);
            this.lblFormatEtiquette.TabIndex = 322;
            this.lblFormatEtiquette.Text = "Taille d\'étiquette d\'expédition";
            // 
            // txtFormatEtiquette
            // 
            this.txtFormatEtiquette.Location = new Point(802, 18);
            this.txtFormatEtiquette.MaxLength = 45;
            this.txtFormatEtiquette.Name = "txtFormatEtiquette";
            this.txtFormatEtiquette.Size = new Size(173, 21);
            this.txtFormatEtiquette.TabIndex = 321;
            // 
            // txtEasyPostKey
            // 
            this.txtEasyPostKey.Location = new Point(136, 18);
            this.txtEasyPostKey.MaxLength = 250;
            this.txtEasyPostKey.Name = "txtEasyPostKey";
            this.txtEasyPostKey.PasswordChar = '*';
            this.txtEasyPostKey.Size = new Size(400, 21);
            this.txtEasyPostKey.TabIndex = 319;
            // 
            // lblEasyPostKey
            // 
            this.lblEasyPostKey.AutoSize = true;
            this.lblEasyPostKey.Location = new Point(23, 21);
            this.lblEasyPostKey.Name = "lblEasyPostKey";
            this.lblEasyPostKey.Size = new Size(69, 15);
            this.lblEasyPostKey.TabIndex = 318;
            this.lblEasyPostKey.Text = "Clé de l\'API";
            // 
            // labelAxterixEasyPost
            // 
            this.labelAxterixEasyPost.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAxterixEasyPost.ForeColor = Color.FromArgb(192, 0, 0);
            this.labelAxterixEasyPost.Location = new Point(8, 22);
            this.labelAxterixEasyPost.Name = "labelAxterixEasyPost";
            this.labelAxterixEasyPost.Size = new Size(20, 17);
            this.labelAxterixEasyPost.TabIndex = 320;
            this.labelAxterixEasyPost.Text = "*";
            // 
            // tabConfigTPL
            // 
            this.tabConfigTPL.Controls.Add(this.customPanelCodeProduitConfigurationTPL);
            this.tabConfigTPL.Controls.Add(this.label246);
            this.tabConfigTPL.Controls.Add(this.label245);
            this.tabConfigTPL.Controls.Add(this.lblPasswordTPL);
            this.tabConfigTPL.Controls.Add(this.txtPasswordTPL);
            this.tabConfigTPL.Controls.Add(this.lblIdentifiantTPL);
            this.tabConfigTPL.Controls.Add(this.txtIdentifiantTPL);
            this.tabConfigTPL.Controls.Add(this.txtUrlTPL);
            this.tabConfigTPL.Controls.Add(this.lblUrlTPL);
            this.tabConfigTPL.Controls.Add(this.label178);
            this.tabConfigTPL.Image = null;
            this.tabConfigTPL.ImageSize = new Size(16, 16);
            this.tabConfigTPL.Location = new Point(0, 23);
            this.tabConfigTPL.Name = "tabConfigTPL";
            this.tabConfigTPL.ShowCloseButton = true;
            this.tabConfigTPL.Size = new Size(1054, 446);
            this.tabConfigTPL.TabIndex = 4;
            this.tabConfigTPL.Text = "TPL";
            this.tabConfigTPL.ThemesEnabled = false;
            // 
            // customPanelCodeProduitConfigurationTPL
            // 
            this.customPanelCodeProduitConfigurationTPL.Controls.Add(this.customPanel15);
            this.customPanelCodeProduitConfigurationTPL.Controls.Add(this.customPanel11);
            this.customPanelCodeProduitConfigurationTPL.Controls.Add(this.customPanel12);
            this.customPanelCodeProduitConfigurationTPL.Controls.Add(this.customPanel13);
            this.customPanelCodeProduitConfigurationTPL.Controls.Add(this.customPanel14);
            this.customPanelCodeProduitConfigurationTPL.Location = new Point(3, 104);
            this.customPanelCodeProduitConfigurationTPL.Name = "customPanelCodeProduitConfigurationTPL";
            this.customPanelCodeProduitConfigurationTPL.Size = new Size(486, 310);
            this.customPanelCodeProduitConfigurationTPL.TabIndex = 365;
            // 
            // customPanel15
            // 
            this.customPanel15.Controls.Add(this.label251);
            this.customPanel15.Controls.Add(this.lblCodeEnsembleRechercheTPL);
            this.customPanel15.Controls.Add(this.qitmImporterEnsembleProduitTPL);
            this.customPanel15.Controls.Add(this.txtCodeEnsembleTPL);
            this.customPanel15.Controls.Add(this.lblCodeEnsembleTPL);
            this.customPanel15.Location = new Point(8, 234);
            this.customPanel15.Name = "customPanel15";
            this.customPanel15.Size = new Size(478, 70);
            this.customPanel15.TabIndex = 362;
            // 
            // label251
            // 
            this.label251.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label251.ForeColor = Color.FromArgb(192, 0, 0);
            this.label251.Location = new Point(3, 10);
            this.label251.Name = "label251";
            this.label251.Size = new Size(20, 17);
            this.label251.TabIndex = 351;
            this.label251.Text = "*";
            // 
            // lblCodeEnsembleRechercheTPL
            // 
            this.lblCodeEnsembleRechercheTPL.AutoSize = true;
            this.lblCodeEnsembleRechercheTPL.Location = new Point(52, 40);
            this.lblCodeEnsembleRechercheTPL.Name = "lblCodeEnsembleRechercheTPL";
            this.lblCodeEnsembleRechercheTPL.Size = new Size(117, 15);
            this.lblCodeEnsembleRechercheTPL.TabIndex = 349;
            this.lblCodeEnsembleRechercheTPL.Text = "Code de l\'ensemble";
            // 
            // qitmImporterEnsembleProduitTPL
            // 
            this.qitmImporterEnsembleProduitTPL.Cursor = Cursors.Hand;
            this.qitmImporterEnsembleProduitTPL.FlatAppearance.BorderSize = 0;
            this.qitmImporterEnsembleProduitTPL.FlatStyle = FlatStyle.Flat;
            this.qitmImporterEnsembleProduitTPL.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.qitmImporterEnsembleProduitTPL.Location = new Point(346, 36);
            this.qitmImporterEnsembleProduitTPL.Name = "qitmImporterEnsembleProduitTPL";
            this.qitmImporterEnsembleProduitTPL.Size = new Size(27, 23);
            this.qitmImporterEnsembleProduitTPL.TabIndex = 350;
            this.qitmImporterEnsembleProduitTPL.TabStop = false;
            this.qitmImporterEnsembleProduitTPL.UseVisualStyleBackColor = true;
            this.qitmImporterEnsembleProduitTPL.Click += new System.EventHandler(this.qitmImporterEnsembleProduitTPL_Click);
            // 
            // txtCodeEnsembleTPL
            // 
            this.txtCodeEnsembleTPL.CharacterCasing = CharacterCasing.Upper;
            this.txtCodeEnsembleTPL.Location = new Point(175, 37);
            this.txtCodeEnsembleTPL.MaxLength = 250;
            this.txtCodeEnsembleTPL.Name = "txtCodeEnsembleTPL";
            this.txtCodeEnsembleTPL.Size = new Size(165, 21);
            this.txtCodeEnsembleTPL.TabIndex = 8;
            this.txtCodeEnsembleTPL.TabStop = false;
            this.txtCodeEnsembleTPL.TextChanged += new System.EventHandler(this.txtCodeEnsembleTPL_TextChanged);
            this.txtCodeEnsembleTPL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodeEnsembleTPL_KeyDown);
            this.txtCodeEnsembleTPL.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeEnsembleTPL_Validating);
            // 
            // lblCodeEnsembleTPL
            // 
            this.lblCodeEnsembleTPL.AutoSize = true;
            this.lblCodeEnsembleTPL.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeEnsembleTPL.Location = new Point(25, 10);
            this.lblCodeEnsembleTPL.Name = "lblCodeEnsembleTPL";
            this.lblCodeEnsembleTPL.Size = new Size(432, 15);
            this.lblCodeEnsembleTPL.TabIndex = 346;
            this.lblCodeEnsembleTPL.Text = "Code de l\'ensemble pour les articles utilisés dans les transactions";
            // 
            // customPanel11
            // 
            this.customPanel11.Controls.Add(this.label247);
            this.customPanel11.Controls.Add(this.lblCodeProduitAdministration);
            this.customPanel11.Controls.Add(this.qitmImporterCodeProduitAdmin);
            this.customPanel11.Controls.Add(this.txtCodeProduitFraisAdmin);
            this.customPanel11.Controls.Add(this.lblFraisAdministration);
            this.customPanel11.Location = new Point(8, 3);
            this.customPanel11.Name = "customPanel11";
            this.customPanel11.Size = new Size(478, 57);
            this.customPanel11.TabIndex = 360;
            // 
            // label247
            // 
            this.label247.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label247.ForeColor = Color.FromArgb(192, 0, 0);
            this.label247.Location = new Point(3, 10);
            this.label247.Name = "label247";
            this.label247.Size = new Size(20, 17);
            this.label247.TabIndex = 351;
            this.label247.Text = "*";
            // 
            // lblCodeProduitAdministration
            // 
            this.lblCodeProduitAdministration.AutoSize = true;
            this.lblCodeProduitAdministration.Location = new Point(52, 33);
            this.lblCodeProduitAdministration.Name = "lblCodeProduitAdministration";
            this.lblCodeProduitAdministration.Size = new Size(77, 15);
            this.lblCodeProduitAdministration.TabIndex = 349;
            this.lblCodeProduitAdministration.Text = "Code produit";
            // 
            // qitmImporterCodeProduitAdmin
            // 
            this.qitmImporterCodeProduitAdmin.Cursor = Cursors.Hand;
            this.qitmImporterCodeProduitAdmin.FlatAppearance.BorderSize = 0;
            this.qitmImporterCodeProduitAdmin.FlatStyle = FlatStyle.Flat;
            this.qitmImporterCodeProduitAdmin.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.qitmImporterCodeProduitAdmin.Location = new Point(344, 29);
            this.qitmImporterCodeProduitAdmin.Name = "qitmImporterCodeProduitAdmin";
            this.qitmImporterCodeProduitAdmin.Size = new Size(27, 23);
            this.qitmImporterCodeProduitAdmin.TabIndex = 350;
            this.qitmImporterCodeProduitAdmin.TabStop = false;
            this.qitmImporterCodeProduitAdmin.UseVisualStyleBackColor = true;
            this.qitmImporterCodeProduitAdmin.Click += new System.EventHandler(this.qitmImporterCodeProduitAdmin_Click);
            // 
            // txtCodeProduitFraisAdmin
            // 
            this.txtCodeProduitFraisAdmin.CharacterCasing = CharacterCasing.Upper;
            this.txtCodeProduitFraisAdmin.Location = new Point(175, 30);
            this.txtCodeProduitFraisAdmin.MaxLength = 250;
            this.txtCodeProduitFraisAdmin.Name = "txtCodeProduitFraisAdmin";
            this.txtCodeProduitFraisAdmin.Size = new Size(165, 21);
            this.txtCodeProduitFraisAdmin.TabIndex = 4;
            this.txtCodeProduitFraisAdmin.TabStop = false;
            this.txtCodeProduitFraisAdmin.TextChanged += new System.EventHandler(this.txtCodeProduitAdminTPL_TextChanged);
            this.txtCodeProduitFraisAdmin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodeProduitAdminTPL_KeyDown);
            this.txtCodeProduitFraisAdmin.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeProduitAdminTPL_Validating);
            // 
            // lblFraisAdministration
            // 
            this.lblFraisAdministration.AutoSize = true;
            this.lblFraisAdministration.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFraisAdministration.Location = new Point(25, 10);
            this.lblFraisAdministration.Name = "lblFraisAdministration";
            this.lblFraisAdministration.Size = new Size(286, 15);
            this.lblFraisAdministration.TabIndex = 346;
            this.lblFraisAdministration.Text = "Code utilisé pour les frais d\'administrations";
            // 
            // customPanel12
            // 
            this.customPanel12.Controls.Add(this.label248);
            this.customPanel12.Controls.Add(this.lblCodeProduitAssurance);
            this.customPanel12.Controls.Add(this.qitmImporterCodeProduitAssurance);
            this.customPanel12.Controls.Add(this.txtCodeProduitFraisAssurance);
            this.customPanel12.Controls.Add(this.lblFraisAssurance);
            this.customPanel12.Location = new Point(8, 61);
            this.customPanel12.Name = "customPanel12";
            this.customPanel12.Size = new Size(478, 55);
            this.customPanel12.TabIndex = 361;
            // 
            // label248
            // 
            this.label248.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label248.ForeColor = Color.FromArgb(192, 0, 0);
            this.label248.Location = new Point(3, 10);
            this.label248.Name = "label248";
            this.label248.Size = new Size(20, 17);
            this.label248.TabIndex = 352;
            this.label248.Text = "*";
            // 
            // lblCodeProduitAssurance
            // 
            this.lblCodeProduitAssurance.AutoSize = true;
            this.lblCodeProduitAssurance.Location = new Point(52, 32);
            this.lblCodeProduitAssurance.Name = "lblCodeProduitAssurance";
            this.lblCodeProduitAssurance.Size = new Size(77, 15);
            this.lblCodeProduitAssurance.TabIndex = 349;
            this.lblCodeProduitAssurance.Text = "Code produit";
            // 
            // qitmImporterCodeProduitAssurance
            // 
            this.qitmImporterCodeProduitAssurance.Cursor = Cursors.Hand;
            this.qitmImporterCodeProduitAssurance.FlatAppearance.BorderSize = 0;
            this.qitmImporterCodeProduitAssurance.FlatStyle = FlatStyle.Flat;
            this.qitmImporterCodeProduitAssurance.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.qitmImporterCodeProduitAssurance.Location = new Point(344, 28);
            this.qitmImporterCodeProduitAssurance.Name = "qitmImporterCodeProduitAssurance";
            this.qitmImporterCodeProduitAssurance.Size = new Size(27, 23);
            this.qitmImporterCodeProduitAssurance.TabIndex = 350;
            this.qitmImporterCodeProduitAssurance.TabStop = false;
            this.qitmImporterCodeProduitAssurance.UseVisualStyleBackColor = true;
            this.qitmImporterCodeProduitAssurance.Click += new System.EventHandler(this.qitmImporterCodeProduitAssurance_Click);
            // 
            // txtCodeProduitFraisAssurance
            // 
            this.txtCodeProduitFraisAssurance.CharacterCasing = CharacterCasing.Upper;
            this.txtCodeProduitFraisAssurance.Location = new Point(175, 29);
            this.txtCodeProduitFraisAssurance.MaxLength = 250;
            this.txtCodeProduitFraisAssurance.Name = "txtCodeProduitFraisAssurance";
            this.txtCodeProduitFraisAssurance.Size = new Size(165, 21);
            this.txtCodeProduitFraisAssurance.TabIndex = 5;
            this.txtCodeProduitFraisAssurance.TabStop = false;
            this.txtCodeProduitFraisAssurance.TextChanged += new System.EventHandler(this.txtCodeProduitAssuranceTPL_TextChanged);
            this.txtCodeProduitFraisAssurance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodeProduitAssuranceTPL_KeyDown);
            this.txtCodeProduitFraisAssurance.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeProduitAssuranceTPL_Validating);
            // 
            // lblFraisAssurance
            // 
            this.lblFraisAssurance.AutoSize = true;
            this.lblFraisAssurance.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFraisAssurance.Location = new Point(25, 10);
            this.lblFraisAssurance.Name = "lblFraisAssurance";
            this.lblFraisAssurance.Size = new Size(260, 15);
            this.lblFraisAssurance.TabIndex = 346;
            this.lblFraisAssurance.Text = "Code utilisé pour les frais d\'assurances";
            // 
            // customPanel13
            // 
            this.customPanel13.Controls.Add(this.label249);
            this.customPanel13.Controls.Add(this.lblCodeProduitCaution);
            this.customPanel13.Controls.Add(this.qitmImporterCodeProduitCaution);
            this.customPanel13.Controls.Add(this.txtCodeProduitFraisCaution);
            this.customPanel13.Controls.Add(this.lblFraisCaution);
            this.customPanel13.Location = new Point(8, 118);
            this.customPanel13.Name = "customPanel13";
            this.customPanel13.Size = new Size(478, 54);
            this.customPanel13.TabIndex = 361;
            // 
            // label249
            // 
            this.label249.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label249.ForeColor = Color.FromArgb(192, 0, 0);
            this.label249.Location = new Point(3, 10);
            this.label249.Name = "label249";
            this.label249.Size = new Size(20, 17);
            this.label249.TabIndex = 351;
            this.label249.Text = "*";
            // 
            // lblCodeProduitCaution
            // 
            this.lblCodeProduitCaution.AutoSize = true;
            this.lblCodeProduitCaution.Location = new Point(52, 30);
            this.lblCodeProduitCaution.Name = "lblCodeProduitCaution";
            this.lblCodeProduitCaution.Size = new Size(77, 15);
            this.lblCodeProduitCaution.TabIndex = 349;
            this.lblCodeProduitCaution.Text = "Code produit";
            // 
            // qitmImporterCodeProduitCaution
            // 
            this.qitmImporterCodeProduitCaution.Cursor = Cursors.Hand;
            this.qitmImporterCodeProduitCaution.FlatAppearance.BorderSize = 0;
            this.qitmImporterCodeProduitCaution.FlatStyle = FlatStyle.Flat;
            this.qitmImporterCodeProduitCaution.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.qitmImporterCodeProduitCaution.Location = new Point(344, 26);
            this.qitmImporterCodeProduitCaution.Name = "qitmImporterCodeProduitCaution";
            this.qitmImporterCodeProduitCaution.Size = new Size(27, 23);
            this.qitmImporterCodeProduitCaution.TabIndex = 350;
            this.qitmImporterCodeProduitCaution.TabStop = false;
            this.qitmImporterCodeProduitCaution.UseVisualStyleBackColor = true;
            this.qitmImporterCodeProduitCaution.Click += new System.EventHandler(this.qitmImporterCodeProduitCaution_Click);
            // 
            // txtCodeProduitFraisCaution
            // 
            this.txtCodeProduitFraisCaution.CharacterCasing = CharacterCasing.Upper;
            this.txtCodeProduitFraisCaution.Location = new Point(175, 28);
            this.txtCodeProduitFraisCaution.MaxLength = 250;
            this.txtCodeProduitFraisCaution.Name = "txtCodeProduitFraisCaution";
            this.txtCodeProduitFraisCaution.Size = new Size(165, 21);
            this.txtCodeProduitFraisCaution.TabIndex = 6;
            this.txtCodeProduitFraisCaution.TabStop = false;
            this.txtCodeProduitFraisCaution.TextChanged += new System.EventHandler(this.txtCodeProduitCautionTPL_TextChanged);
            this.txtCodeProduitFraisCaution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodeProduitCautionTPL_KeyDown);
            this.txtCodeProduitFraisCaution.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeProduitCautionTPL_Validating);
            // 
            // lblFraisCaution
            // 
            this.lblFraisCaution.AutoSize = true;
            this.lblFraisCaution.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFraisCaution.Location = new Point(25, 10);
            this.lblFraisCaution.Name = "lblFraisCaution";
            this.lblFraisCaution.Size = new Size(249, 15);
            this.lblFraisCaution.TabIndex = 346;
            this.lblFraisCaution.Text = "Code utilisé pour les frais de cautions";
            // 
            // customPanel14
            // 
            this.customPanel14.Controls.Add(this.label250);
            this.customPanel14.Controls.Add(this.lblCodeProduitContingence);
            this.customPanel14.Controls.Add(this.qitmImporterCodeProduitContingence);
            this.customPanel14.Controls.Add(this.txtCodeProduitFraisContingence);
            this.customPanel14.Controls.Add(this.lblFraisContingences);
            this.customPanel14.Location = new Point(8, 173);
            this.customPanel14.Name = "customPanel14";
            this.customPanel14.Size = new Size(478, 55);
            this.customPanel14.TabIndex = 361;
            // 
            // label250
            // 
            this.label250.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label250.ForeColor = Color.FromArgb(192, 0, 0);
            this.label250.Location = new Point(3, 10);
            this.label250.Name = "label250";
            this.label250.Size = new Size(20, 17);
            this.label250.TabIndex = 351;
            this.label250.Text = "*";
            // 
            // lblCodeProduitContingence
            // 
            this.lblCodeProduitContingence.AutoSize = true;
            this.lblCodeProduitContingence.Location = new Point(52, 31);
            this.lblCodeProduitContingence.Name = "lblCodeProduitContingence";
            this.lblCodeProduitContingence.Size = new Size(77, 15);
            this.lblCodeProduitContingence.TabIndex = 349;
            this.lblCodeProduitContingence.Text = "Code produit";
            // 
            // qitmImporterCodeProduitContingence
            // 
            this.qitmImporterCodeProduitContingence.Cursor = Cursors.Hand;
            this.qitmImporterCodeProduitContingence.FlatAppearance.BorderSize = 0;
            this.qitmImporterCodeProduitContingence.FlatStyle = FlatStyle.Flat;
            this.qitmImporterCodeProduitContingence.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.qitmImporterCodeProduitContingence.Location = new Point(344, 27);
            this.qitmImporterCodeProduitContingence.Name = "qitmImporterCodeProduitContingence";
            this.qitmImporterCodeProduitContingence.Size = new Size(27, 23);
            this.qitmImporterCodeProduitContingence.TabIndex = 350;
            this.qitmImporterCodeProduitContingence.TabStop = false;
            this.qitmImporterCodeProduitContingence.UseVisualStyleBackColor = true;
            this.qitmImporterCodeProduitContingence.Click += new System.EventHandler(this.qitmImporterCodeProduitContingence_Click);
            // 
            // txtCodeProduitFraisContingence
            // 
            this.txtCodeProduitFraisContingence.CharacterCasing = CharacterCasing.Upper;
            this.txtCodeProduitFraisContingence.Location = new Point(175, 29);
            this.txtCodeProduitFraisContingence.MaxLength = 250;
            this.txtCodeProduitFraisContingence.Name = "txtCodeProduitFraisContingence";
            this.txtCodeProduitFraisContingence.Size = new Size(165, 21);
            this.txtCodeProduitFraisContingence.TabIndex = 7;
            this.txtCodeProduitFraisContingence.TabStop = false;
            this.txtCodeProduitFraisContingence.TextChanged += new System.EventHandler(this.txtCodeProduitContingencesTPL_TextChanged);
            this.txtCodeProduitFraisContingence.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodeProduitContingencesTPL_KeyDown);
            this.txtCodeProduitFraisContingence.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeProduitContingencesTPL_Validating);
            // 
            // lblFraisContingences
            // 
            this.lblFraisContingences.AutoSize = true;
            this.lblFraisContingences.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFraisContingences.Location = new Point(25, 10);
            this.lblFraisContingences.Name = "lblFraisContingences";
            this.lblFraisContingences.Size = new Size(280, 15);
            this.lblFraisContingences.TabIndex = 346;
            this.lblFraisContingences.Text = "Code utilisé pour les frais de contingences";
            // 
            // label246
            // 
            this.label246.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label246.ForeColor = Color.FromArgb(192, 0, 0);
            this.label246.Location = new Point(14, 50);
            this.label246.Name = "label246";
            this.label246.Size = new Size(20, 17);
            this.label246.TabIndex = 364;
            this.label246.Text = "*";
            // 
            // label245
            // 
            this.label245.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label245.ForeColor = Color.FromArgb(192, 0, 0);
            this.label245.Location = new Point(14, 81);
            this.label245.Name = "label245";
            this.label245.Size = new Size(20, 17);
            this.label245.TabIndex = 363;
            this.label245.Text = "*";
            // 
            // lblPasswordTPL
            // 
            this.lblPasswordTPL.AutoSize = true;
            this.lblPasswordTPL.Location = new Point(31, 81);
            this.lblPasswordTPL.Name = "lblPasswordTPL";
            this.lblPasswordTPL.Size = new Size(81, 15);
            this.lblPasswordTPL.TabIndex = 329;
            this.lblPasswordTPL.Text = "Mot de passe";
            // 
            // txtPasswordTPL
            // 
            this.txtPasswordTPL.Location = new Point(150, 77);
            this.txtPasswordTPL.MaxLength = 45;
            this.txtPasswordTPL.Name = "txtPasswordTPL";
            this.txtPasswordTPL.PasswordChar = '*';
            this.txtPasswordTPL.Size = new Size(339, 21);
            this.txtPasswordTPL.TabIndex = 3;
            // 
            // lblIdentifiantTPL
            // 
            this.lblIdentifiantTPL.AutoSize = true;
            this.lblIdentifiantTPL.Location = new Point(31, 50);
            this.lblIdentifiantTPL.Name = "lblIdentifiantTPL";
            this.lblIdentifiantTPL.Size = new Size(113, 15);
            this.lblIdentifiantTPL.TabIndex = 327;
            this.lblIdentifiantTPL.Text = "Nom de l\'utilisateur";
            // 
            // txtIdentifiantTPL
            // 
            this.txtIdentifiantTPL.Location = new Point(150, 46);
            this.txtIdentifiantTPL.MaxLength = 45;
            this.txtIdentifiantTPL.Name = "txtIdentifiantTPL";
            this.txtIdentifiantTPL.Size = new Size(339, 21);
            this.txtIdentifiantTPL.TabIndex = 2;
            // 
            // txtUrlTPL
            // 
            this.txtUrlTPL.Location = new Point(150, 16);
            this.txtUrlTPL.MaxLength = 250;
            this.txtUrlTPL.Name = "txtUrlTPL";
            this.txtUrlTPL.Size = new Size(339, 21);
            this.txtUrlTPL.TabIndex = 1;
            // 
            // lblUrlTPL
            // 
            this.lblUrlTPL.AutoSize = true;
            this.lblUrlTPL.Location = new Point(29, 19);
            this.lblUrlTPL.Name = "lblUrlTPL";
            this.lblUrlTPL.Size = new Size(75, 15);
            this.lblUrlTPL.TabIndex = 323;
            this.lblUrlTPL.Text = "URL de l\'api";
            // 
            // label178
            // 
            this.label178.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label178.ForeColor = Color.FromArgb(192, 0, 0);
            this.label178.Location = new Point(14, 20);
            this.label178.Name = "label178";
            this.label178.Size = new Size(20, 17);
            this.label178.TabIndex = 325;
            this.label178.Text = "*";
            // 
            // tabCompagnies
            // 
            this.tabCompagnies.Controls.Add(this.lblStatutExportCie);
            this.tabCompagnies.Controls.Add(this.pgbExporterCie);
            this.tabCompagnies.Controls.Add(this.label229);
            this.tabCompagnies.Controls.Add(this.btnExporterHistoriqueCie);
            this.tabCompagnies.Controls.Add(this.lblStockageActuel);
            this.tabCompagnies.Controls.Add(this.lblStockageAutorise);
            this.tabCompagnies.Controls.Add(this.lblNbreCompagniesActives);
            this.tabCompagnies.Controls.Add(this.lblNbreCompagniesAutorisees);
            this.tabCompagnies.Controls.Add(this.lblNbreLicencesActives);
            this.tabCompagnies.Controls.Add(this.lblTailleStockageActuel);
            this.tabCompagnies.Controls.Add(this.lblTailleStockageAutorise);
            this.tabCompagnies.Controls.Add(this.label200);
            this.tabCompagnies.Controls.Add(this.label201);
            this.tabCompagnies.Controls.Add(this.label202);
            this.tabCompagnies.Controls.Add(this.label203);
            this.tabCompagnies.Controls.Add(this.btnAjouterCompagnie);
            this.tabCompagnies.Controls.Add(this.label197);
            this.tabCompagnies.Controls.Add(this.label198);
            this.tabCompagnies.Controls.Add(this.label199);
            this.tabCompagnies.Controls.Add(this.dgvCompagnies);
            this.tabCompagnies.Image = null;
            this.tabCompagnies.ImageSize = new Size(16, 16);
            this.tabCompagnies.Location = new Point(0, 23);
            this.tabCompagnies.Name = "tabCompagnies";
            this.tabCompagnies.ShowCloseButton = true;
            this.tabCompagnies.Size = new Size(1070, 497);
            this.tabCompagnies.TabIndex = 13;
            this.tabCompagnies.Text = "Compagnies";
            this.tabCompagnies.ThemesEnabled = false;
            // 
            // lblStatutExportCie
            // 
            this.lblStatutExportCie.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatutExportCie.Location = new Point(261, 432);
            this.lblStatutExportCie.Name = "lblStatutExportCie";
            this.lblStatutExportCie.Size = new Size(400, 17);
            this.lblStatutExportCie.TabIndex = 25;
            this.lblStatutExportCie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pgbExporterCie
            // 
            this.pgbExporterCie.BackColor = Color.FromArgb(70, 70, 70);
            this.pgbExporterCie.Location = new Point(3, 456);
            this.pgbExporterCie.Name = "pgbExporterCie";
            this.pgbExporterCie.Size = new Size(658, 23);
            this.pgbExporterCie.Step = 1;
            this.pgbExporterCie.TabIndex = 24;
            this.pgbExporterCie.Visible = false;
            // 
            // label229
            // 
            this.label229.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label229.Location = new Point(11, 390);
            this.label229.Name = "label229";
            this.label229.Size = new Size(323, 65);
            this.label229.TabIndex = 23;
            this.label229.Text = "* Exporter en PDF l\'historique des dix dernières années. Inclut bon de vente, facture et crédit client, facture et crédit fournisseur, écriture comptable et rapport financier.";
            this.label229.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label229.Visible = false;
            // 
            // btnExporterHistoriqueCie
            // 
            this.btnExporterHistoriqueCie.Configuration.TextConfiguration.ContentAlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Before;
            this.btnExporterHistoriqueCie.Image = null;
            this.btnExporterHistoriqueCie.Location = new Point(96, 347);
            this.btnExporterHistoriqueCie.Name = "btnExporterHistoriqueCie";
            this.btnExporterHistoriqueCie.Size = new Size(154, 40);
            this.btnExporterHistoriqueCie.TabIndex = 22;
            this.btnExporterHistoriqueCie.TabStop = false;
            this.btnExporterHistoriqueCie.Text = "Exporter l\'historique de la compagnie";
            this.btnExporterHistoriqueCie.Click += new System.EventHandler(this.btnExporterHistoriqueCie_Click);
            // 
            // lblStockageActuel
            // 
            this.lblStockageActuel.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStockageActuel.Location = new Point(280, 98);
            this.lblStockageActuel.Name = "lblStockageActuel";
            this.lblStockageActuel.Size = new Size(80, 15);
            this.lblStockageActuel.TabIndex = 21;
            this.lblStockageActuel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStockageAutorise
            // 
            this.lblStockageAutorise.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStockageAutorise.Location = new Point(280, 77);
            this.lblStockageAutorise.Name = "lblStockageAutorise";
            this.lblStockageAutorise.Size = new Size(80, 15);
            this.lblStockageAutorise.TabIndex = 20;
            this.lblStockageAutorise.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNbreCompagniesActives
            // 
            this.lblNbreCompagniesActives.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreCompagniesActives.Location = new Point(280, 57);
            this.lblNbreCompagniesActives.Name = "lblNbreCompagniesActives";
            this.lblNbreCompagniesActives.Size = new Size(80, 15);
            this.lblNbreCompagniesActives.TabIndex = 19;
            this.lblNbreCompagniesActives.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNbreCompagniesAutorisees
            // 
            this.lblNbreCompagniesAutorisees.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreCompagniesAutorisees.Location = new Point(280, 38);
            this.lblNbreCompagniesAutorisees.Name = "lblNbreCompagniesAutorisees";
            this.lblNbreCompagniesAutorisees.Size = new Size(80, 15);
            this.lblNbreCompagniesAutorisees.TabIndex = 18;
            this.lblNbreCompagniesAutorisees.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNbreLicencesActives
            // 
            this.lblNbreLicencesActives.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblNbreLicencesActives.Location = new Point(201, 17);
            this.lblNbreLicencesActives.Name = "lblNbreLicencesActives";
            this.lblNbreLicencesActives.Size = new Size(159, 19);
            this.lblNbreLicencesActives.TabIndex = 17;
            this.lblNbreLicencesActives.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTailleStockageActuel
            // 
            this.lblTailleStockageActuel.AutoSize = true;
            this.lblTailleStockageActuel.Location = new Point(13, 98);
            this.lblTailleStockageActuel.Name = "lblTailleStockageActuel";
            this.lblTailleStockageActuel.Size = new Size(142, 15);
            this.lblTailleStockageActuel.TabIndex = 16;
            this.lblTailleStockageActuel.Text = "Taille du stockage actuel";
            // 
            // lblTailleStockageAutorise
            // 
            this.lblTailleStockageAutorise.AutoSize = true;
            this.lblTailleStockageAutorise.Location = new Point(13, 77);
            this.lblTailleStockageAutorise.Name = "lblTailleStockageAutorise";
            this.lblTailleStockageAutorise.Size = new Size(160, 15);
            this.lblTailleStockageAutorise.TabIndex = 15;
            this.lblTailleStockageAutorise.Text = "Taille du stockage autorisée";
            // 
            // label200
            // 
            this.label200.AutoSize = true;
            this.label200.Location = new Point(133, 277);
            this.label200.Name = "label200";
            this.label200.Size = new Size(84, 15);
            this.label200.TabIndex = 11;
            this.label200.Text = "555 010-0100";
            // 
            // label201
            // 
            this.label201.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label201.Location = new Point(11, 202);
            this.label201.Name = "label201";
            this.label201.Size = new Size(323, 34);
            this.label201.TabIndex = 8;
            this.label201.Text = "Pour des licences ou compagnies supplémentaires, svp communiquer avec le département des ventes";
            this.label201.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label202
            // 
            this.label202.AutoSize = true;
            this.label202.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label202.Location = new Point(118, 247);
            this.label202.Name = "label202";
            this.label202.Size = new Size(109, 15);
            this.label202.TabIndex = 9;
            this.label202.Text = "Jean Tremblay";
            // 
            // label203
            // 
            this.label203.AutoSize = true;
            this.label203.Location = new Point(100, 262);
            this.label203.Name = "label203";
            this.label203.Size = new Size(147, 15);
            this.label203.TabIndex = 10;
            this.label203.Text = "j.tremblay@ventes.example";
            // 
            // btnAjouterCompagnie
            // 
            this.btnAjouterCompagnie.Enabled = false;
            this.btnAjouterCompagnie.Image = null;
            this.btnAjouterCompagnie.Location = new Point(96, 139);
            this.btnAjouterCompagnie.Name = "btnAjouterCompagnie";
            this.btnAjouterCompagnie.Size = new Size(154, 23);
            this.btnAjouterCompagnie.TabIndex = 7;
            this.btnAjouterCompagnie.TabStop = false;
            this.btnAjouterCompagnie.Text = "Ajouter une compagnie";
            this.btnAjouterCompagnie.Click += new System.EventHandler(this.btnAjouterCompagnie_Click);
            // 
            // label197
            // 
            this.label197.AutoSize = true;
            this.label197.Location = new Point(13, 57);
            this.label197.Name = "label197";
            this.label197.Size = new Size(180, 15);
            this.label197.TabIndex = 3;
            this.label197.Text = "Nombre de compagnies actives";
            // 
            // label198
            // 
            this.label198.AutoSize = true;
            this.label198.Location = new Point(13, 38);
            this.label198.Name = "label198";
            this.label198.Size = new Size(200, 15);
            this.label198.TabIndex = 2;
            this.label198.Text = "Nombre de compagnies autorisées";
            // 
            // label199
            // 
            this.label199.AutoSize = true;
            this.label199.Location = new Point(13, 19);
            this.label199.Name = "label199";
            this.label199.Size = new Size(157, 15);
            this.label199.TabIndex = 1;
            this.label199.Text = "Nombre de licences actives";
            // 
            // dgvCompagnies
            // 
            this.dgvCompagnies.AllowUserToAddRows = false;
            this.dgvCompagnies.AllowUserToDeleteRows = false;
            this.dgvCompagnies.AllowUserToResizeRows = false;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvCompagnies.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCompagnies.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCompagnies.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvCompagnies.BorderStyle = BorderStyle.None;
            this.dgvCompagnies.CellBorderStyle = DataGridViewCellBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvCompagnies.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCompagnies.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompagnies.Columns.AddRange(new DataGridViewColumn[] { this.ColCompagnies });
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvCompagnies.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCompagnies.EnableHeadersVisualStyles = false;
            this.dgvCompagnies.GridColor = SystemColors.ButtonHighlight;
            this.dgvCompagnies.Location = new Point(667, 19);
            this.dgvCompagnies.MultiSelect = false;
            this.dgvCompagnies.Name = "dgvCompagnies";
            this.dgvCompagnies.ReadOnly = true;
            this.dgvCompagnies.RowHeadersVisible = false;
            this.dgvCompagnies.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCompagnies.Size = new Size(400, 464);
            this.dgvCompagnies.TabIndex = 0;
            this.dgvCompagnies.TabStop = false;
            this.dgvCompagnies.VirtualMode = true;
            this.dgvCompagnies.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvCompagnies_CellValueNeeded);
            // 
            // ColCompagnies
            // 
            this.ColCompagnies.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompagnies.HeaderText = "Compagnies";
            this.ColCompagnies.Name = "ColCompagnies";
            this.ColCompagnies.ReadOnly = true;
            // 
            // lblCustomTemplateTransaction
            // 
            this.lblCustomTemplateTransaction.AutoSize = true;
            this.lblCustomTemplateTransaction.Cursor = Cursors.Hand;
            this.lblCustomTemplateTransaction.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomTemplateTransaction.ForeColor = SystemColors.HotTrack;
            this.lblCustomTemplateTransaction.Location = new Point(25, 10);
            this.lblCustomTemplateTransaction.Name = "lblCustomTemplateTransaction";
            this.lblCustomTemplateTransaction.Size = new Size(523, 15);
            this.lblCustomTemplateTransaction.TabIndex = 385;
            this.lblCustomTemplateTransaction.Text = @"Impression personnalisée des transactions (soumission, bon de vente et facture)";
        }
        #endregion
    }
}
