/*
 * Lays out the user form's controls, nests the permission tabs and groups inside each other, and
 * wires their event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;

namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
		/// <summary>
		/// Every control field must already exist when this runs, because it only sets their
		/// properties and never creates them.
		/// </summary>
		private void InitializeComponentPart2()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsager));
			//
			// label38
			//
			this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.label38.Location = new System.Drawing.Point(931, 79);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(20, 17);
			this.label38.TabIndex = 277;
			this.label38.Text = "*";
			//
			// cmbTypeEmploye
			//
			this.cmbTypeEmploye.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTypeEmploye.DropDownWidth = 250;
			this.cmbTypeEmploye.FormattingEnabled = true;
			this.cmbTypeEmploye.ItemHeight = 15;
			this.cmbTypeEmploye.Location = new System.Drawing.Point(1050, 76);
			this.cmbTypeEmploye.Name = "cmbTypeEmploye";
			this.cmbTypeEmploye.Size = new System.Drawing.Size(167, 23);
			this.cmbTypeEmploye.TabIndex = 18;
			this.cmbTypeEmploye.SelectedIndexChanged += new System.EventHandler(this.cmbTypeEmploye_SelectedIndexChanged);
			//
			// btnModifierFicheEmploye
			//
			this.btnModifierFicheEmploye.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnModifierFicheEmploye.FlatAppearance.BorderSize = 0;
			this.btnModifierFicheEmploye.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModifierFicheEmploye.Image = ((System.Drawing.Image)(resources.GetObject("btnModifierFicheEmploye.Image")));
			this.btnModifierFicheEmploye.Location = new System.Drawing.Point(1218, 76);
			this.btnModifierFicheEmploye.Name = "btnModifierFicheEmploye";
			this.btnModifierFicheEmploye.Size = new System.Drawing.Size(25, 23);
			this.btnModifierFicheEmploye.TabIndex = 278;
			this.btnModifierFicheEmploye.TabStop = false;
			this.btnModifierFicheEmploye.UseVisualStyleBackColor = true;
			this.btnModifierFicheEmploye.Click += new System.EventHandler(this.btnModifierFicheEmploye_Click);
			//
			// chkGeneralChangementSuccursale
			//
			this.chkGeneralChangementSuccursale.AutoSize = true;
			this.chkGeneralChangementSuccursale.Location = new System.Drawing.Point(951, 151);
			this.chkGeneralChangementSuccursale.Name = "chkGeneralChangementSuccursale";
			this.chkGeneralChangementSuccursale.Size = new System.Drawing.Size(178, 19);
			this.chkGeneralChangementSuccursale.TabIndex = 17;
			this.chkGeneralChangementSuccursale.TabStop = false;
			this.chkGeneralChangementSuccursale.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.PeutChangerSucc;
			this.chkGeneralChangementSuccursale.UseVisualStyleBackColor = true;
			//
			// qtacPermissionsVendeur
			//
			this.qtacPermissionsVendeur.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.qtacPermissionsVendeur.BeforeTouchSize = new System.Drawing.Size(1226, 482);
			this.qtacPermissionsVendeur.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.qtacPermissionsVendeur.BorderWidth = 3;
			this.qtacPermissionsVendeur.CloseButtonForeColor = System.Drawing.Color.Empty;
			this.qtacPermissionsVendeur.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
			this.qtacPermissionsVendeur.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
			this.qtacPermissionsVendeur.Controls.Add(this.qtabPermissions);
			this.qtacPermissionsVendeur.Controls.Add(this.qtabVendeur);
			this.qtacPermissionsVendeur.Controls.Add(this.qtabEquipe);
			this.qtacPermissionsVendeur.Cursor = System.Windows.Forms.Cursors.Default;
			this.qtacPermissionsVendeur.FocusOnTabClick = false;
			this.qtacPermissionsVendeur.InactiveTabColor = System.Drawing.Color.Transparent;
			this.qtacPermissionsVendeur.Location = new System.Drawing.Point(12, 252);
			this.qtacPermissionsVendeur.Name = "qtacPermissionsVendeur";
			this.qtacPermissionsVendeur.Size = new System.Drawing.Size(1226, 482);
			this.qtacPermissionsVendeur.TabIndex = 204;
			this.qtacPermissionsVendeur.TabPanelBackColor = System.Drawing.Color.Transparent;
			this.qtacPermissionsVendeur.TabStop = false;
			this.qtacPermissionsVendeur.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
			this.qtacPermissionsVendeur.Text = "Vendeur";
			this.qtacPermissionsVendeur.TextAlignment = System.Drawing.StringAlignment.Near;
			//
			// qtabPermissions
			//
			this.qtabPermissions.Controls.Add(this.qtacPermissions);
			this.qtabPermissions.Image = null;
			this.qtabPermissions.ImageSize = new System.Drawing.Size(16, 16);
			this.qtabPermissions.Location = new System.Drawing.Point(0, 23);
			this.qtabPermissions.Name = "qtabPermissions";
			this.qtabPermissions.ShowCloseButton = true;
			this.qtabPermissions.Size = new System.Drawing.Size(1226, 459);
			this.qtabPermissions.TabIndex = 1;
			this.qtabPermissions.Text = "Autorisations";
			this.qtabPermissions.ThemesEnabled = false;
			//
			// qtacPermissions
			//
			this.qtacPermissions.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.qtacPermissions.Alignment = System.Windows.Forms.TabAlignment.Left;
			this.qtacPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.qtacPermissions.BeforeTouchSize = new System.Drawing.Size(1220, 407);
			this.qtacPermissions.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.qtacPermissions.BorderWidth = 3;
			this.qtacPermissions.CloseButtonForeColor = System.Drawing.Color.Empty;
			this.qtacPermissions.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
			this.qtacPermissions.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
			this.qtacPermissions.Controls.Add(this.qtabGeneral);
			this.qtacPermissions.Controls.Add(this.qtabClient);
			this.qtacPermissions.Controls.Add(this.qTabPage1);
			this.qtacPermissions.Controls.Add(this.qtabGestionProjets);
			this.qtacPermissions.Controls.Add(this.qtabInstallation);
			this.qtacPermissions.Controls.Add(this.qtabInventaire);
			this.qtacPermissions.Controls.Add(this.qTabComptabilité);
			this.qtacPermissions.Controls.Add(this.qtabParametres);
			this.qtacPermissions.Controls.Add(this.qtabOutils);
			this.qtacPermissions.Controls.Add(this.tabCrm);
			this.qtacPermissions.Controls.Add(this.tabVisibilite);
			this.qtacPermissions.Controls.Add(this.tabCommande);
			this.qtacPermissions.Controls.Add(this.qtabRapports);
			this.qtacPermissions.Cursor = System.Windows.Forms.Cursors.Default;
			this.qtacPermissions.FocusOnTabClick = false;
			this.qtacPermissions.InactiveTabColor = System.Drawing.Color.Transparent;
			this.qtacPermissions.Location = new System.Drawing.Point(3, 4);
			this.qtacPermissions.Name = "qtacPermissions";
			this.qtacPermissions.RotateTextWhenVertical = true;
			this.qtacPermissions.Size = new System.Drawing.Size(1220, 407);
			this.qtacPermissions.TabIndex = 10;
			this.qtacPermissions.TabPanelBackColor = System.Drawing.Color.Transparent;
			this.qtacPermissions.TabStop = false;
			this.qtacPermissions.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
			this.qtacPermissions.TextAlignment = System.Drawing.StringAlignment.Near;
			//
			// qtabGeneral
			//
			this.qtabGeneral.Controls.Add(this.pnlApplicationMessagerie);
			this.qtabGeneral.Controls.Add(this.cmbDivisions);
			this.qtabGeneral.Controls.Add(this.label5);
			this.qtabGeneral.Controls.Add(this.cmbImpRecu);
			this.qtabGeneral.Controls.Add(this.label2);
			this.qtabGeneral.Controls.Add(this.chkMAJ);
			this.qtabGeneral.Controls.Add(this.cmbImpCouponCaisse);
			this.qtabGeneral.Controls.Add(this.lblImprimanteDefautCoupon);
			this.qtabGeneral.Controls.Add(this.chkCouponCaisse);
			this.qtabGeneral.Controls.Add(this.grpRedirectionNotif);
			this.qtabGeneral.Controls.Add(this.lblModeleApplique);
			this.qtabGeneral.Controls.Add(this.grpGroupesNotif);
			this.qtabGeneral.Controls.Add(this.lblMenuDefaut);
			this.qtabGeneral.Controls.Add(this.cboMenu);
			this.qtabGeneral.Controls.Add(this.btnAppliquerModele);
			this.qtabGeneral.Controls.Add(this.grpAccesGeneraux);
			this.qtabGeneral.Controls.Add(this.cboGeneralModele);
			this.qtabGeneral.Controls.Add(this.label39);
			this.qtabGeneral.Image = null;
			this.qtabGeneral.ImageSize = new System.Drawing.Size(16, 16);
			this.qtabGeneral.Location = new System.Drawing.Point(89, 0);
			this.qtabGeneral.Name = "qtabGeneral";
			this.qtabGeneral.ShowCloseButton = true;
			this.qtabGeneral.Size = new System.Drawing.Size(1131, 407);
			this.qtabGeneral.TabIndex = 8;
			this.qtabGeneral.Text = "Général";
			this.qtabGeneral.ThemesEnabled = false;
			//
			// pnlApplicationMessagerie
			//
			this.pnlApplicationMessagerie.Controls.Add(this.rdnEMClient);
			this.pnlApplicationMessagerie.Controls.Add(this.rdnThunderbird);
			this.pnlApplicationMessagerie.Controls.Add(this.rdnOutlook);
			this.pnlApplicationMessagerie.Controls.Add(this.label11);
			this.pnlApplicationMessagerie.Location = new System.Drawing.Point(856, 395);
			this.pnlApplicationMessagerie.Name = "pnlApplicationMessagerie";
			this.pnlApplicationMessagerie.Size = new System.Drawing.Size(259, 49);
			this.pnlApplicationMessagerie.TabIndex = 236;
			this.pnlApplicationMessagerie.Visible = false;
			//
			// rdnEMClient
			//
			this.rdnEMClient.AutoSize = true;
			this.rdnEMClient.Location = new System.Drawing.Point(187, 27);
			this.rdnEMClient.Name = "rdnEMClient";
			this.rdnEMClient.Size = new System.Drawing.Size(77, 19);
			this.rdnEMClient.TabIndex = 3;
			this.rdnEMClient.Text = "eM Client";
			this.rdnEMClient.UseVisualStyleBackColor = true;
			//
			// rdnThunderbird
			//
			this.rdnThunderbird.AutoSize = true;
			this.rdnThunderbird.Location = new System.Drawing.Point(89, 27);
			this.rdnThunderbird.Name = "rdnThunderbird";
			this.rdnThunderbird.Size = new System.Drawing.Size(92, 19);
			this.rdnThunderbird.TabIndex = 2;
			this.rdnThunderbird.Text = "Thunderbird";
			this.rdnThunderbird.UseVisualStyleBackColor = true;
			//
			// rdnOutlook
			//
			this.rdnOutlook.AutoSize = true;
			this.rdnOutlook.Location = new System.Drawing.Point(16, 27);
			this.rdnOutlook.Name = "rdnOutlook";
			this.rdnOutlook.Size = new System.Drawing.Size(67, 19);
			this.rdnOutlook.TabIndex = 1;
			this.rdnOutlook.Text = "Outlook";
			this.rdnOutlook.UseVisualStyleBackColor = true;
			//
			// label11
			//
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.Location = new System.Drawing.Point(14, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(177, 15);
			this.label11.TabIndex = 0;
			this.label11.Text = "Application de messagerie";
			//
			// cmbDivisions
			//
			this.cmbDivisions.EditValue = "";
			this.cmbDivisions.Location = new System.Drawing.Point(762, 24);
			this.cmbDivisions.Name = "cmbDivisions";
			this.cmbDivisions.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbDivisions.Properties.Appearance.Options.UseFont = true;
			this.cmbDivisions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.cmbDivisions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbDivisions.Size = new System.Drawing.Size(257, 22);
			this.cmbDivisions.TabIndex = 235;
			this.cmbDivisions.EditValueChanged += new System.EventHandler(this.cmbDivisions_EditValueChanged);
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(759, 6);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(50, 15);
			this.label5.TabIndex = 234;
			this.label5.Text = "Division";
			//
			// cmbImpRecu
			//
			this.cmbImpRecu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbImpRecu.FormattingEnabled = true;
			this.cmbImpRecu.Location = new System.Drawing.Point(370, 356);
			this.cmbImpRecu.Name = "cmbImpRecu";
			this.cmbImpRecu.Size = new System.Drawing.Size(257, 23);
			this.cmbImpRecu.TabIndex = 233;
			this.cmbImpRecu.TabStop = false;
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(367, 339);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(251, 15);
			this.label2.TabIndex = 232;
			this.label2.Text = "Imprimante par défaut pour le reçu de caisse";
			//
			// chkMAJ
			//
			this.chkMAJ.AutoSize = true;
			this.chkMAJ.Location = new System.Drawing.Point(21, 337);
			this.chkMAJ.Name = "chkMAJ";
			this.chkMAJ.Size = new System.Drawing.Size(308, 19);
			this.chkMAJ.TabIndex = 229;
			this.chkMAJ.TabStop = false;
			this.chkMAJ.Text = "Peut faire les mises à jour de l\'application Rensatix";
			this.chkMAJ.UseVisualStyleBackColor = true;
			//
			// cmbImpCouponCaisse
			//
			this.cmbImpCouponCaisse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbImpCouponCaisse.FormattingEnabled = true;
			this.cmbImpCouponCaisse.Location = new System.Drawing.Point(370, 310);
			this.cmbImpCouponCaisse.Name = "cmbImpCouponCaisse";
			this.cmbImpCouponCaisse.Size = new System.Drawing.Size(257, 23);
			this.cmbImpCouponCaisse.TabIndex = 228;
			this.cmbImpCouponCaisse.TabStop = false;
			//
			// lblImprimanteDefautCoupon
			//
			this.lblImprimanteDefautCoupon.AutoSize = true;
			this.lblImprimanteDefautCoupon.Location = new System.Drawing.Point(367, 293);
			this.lblImprimanteDefautCoupon.Name = "lblImprimanteDefautCoupon";
			this.lblImprimanteDefautCoupon.Size = new System.Drawing.Size(268, 15);
			this.lblImprimanteDefautCoupon.TabIndex = 227;
			this.lblImprimanteDefautCoupon.Text = "Imprimante par défaut pour le coupon de caisse";
			//
			// chkCouponCaisse
			//
			this.chkCouponCaisse.AutoSize = true;
			this.chkCouponCaisse.Location = new System.Drawing.Point(21, 361);
			this.chkCouponCaisse.Name = "chkCouponCaisse";
			this.chkCouponCaisse.Size = new System.Drawing.Size(182, 19);
			this.chkCouponCaisse.TabIndex = 226;
			this.chkCouponCaisse.TabStop = false;
			this.chkCouponCaisse.Text = "Coupon de caisse par défaut";
			this.chkCouponCaisse.UseVisualStyleBackColor = true;
			//
			// grpRedirectionNotif
			//
			this.grpRedirectionNotif.Controls.Add(this.btnRechercherUsagerRedirection);
			this.grpRedirectionNotif.Controls.Add(this.txtUsagerRedirection);
			this.grpRedirectionNotif.Controls.Add(this.lblRedirectionUsager);
			this.grpRedirectionNotif.Controls.Add(this.rdnRedirectionToujours);
			this.grpRedirectionNotif.Controls.Add(this.lblAu);
			this.grpRedirectionNotif.Controls.Add(this.lblDu);
			this.grpRedirectionNotif.Controls.Add(this.dtpRedirectionAu);
			this.grpRedirectionNotif.Controls.Add(this.dtpRedirectionDu);
			this.grpRedirectionNotif.Controls.Add(this.rdnRedirectionPeriode);
			this.grpRedirectionNotif.Controls.Add(this.rdnRedirectionAucune);
			this.grpRedirectionNotif.Location = new System.Drawing.Point(751, 83);
			this.grpRedirectionNotif.Name = "grpRedirectionNotif";
			this.grpRedirectionNotif.Size = new System.Drawing.Size(373, 193);
			this.grpRedirectionNotif.TabIndex = 225;
			this.grpRedirectionNotif.TabStop = false;
			this.grpRedirectionNotif.Text = "Redirection des notifications";
			//
			// btnRechercherUsagerRedirection
			//
			this.btnRechercherUsagerRedirection.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRechercherUsagerRedirection.FlatAppearance.BorderSize = 0;
			this.btnRechercherUsagerRedirection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRechercherUsagerRedirection.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherUsagerRedirection.Image")));
			this.btnRechercherUsagerRedirection.Location = new System.Drawing.Point(344, 36);
			this.btnRechercherUsagerRedirection.Name = "btnRechercherUsagerRedirection";
			this.btnRechercherUsagerRedirection.Size = new System.Drawing.Size(20, 23);
			this.btnRechercherUsagerRedirection.TabIndex = 9;
			this.btnRechercherUsagerRedirection.TabStop = false;
			this.btnRechercherUsagerRedirection.UseVisualStyleBackColor = true;
			this.btnRechercherUsagerRedirection.Click += new System.EventHandler(this.btnRechercherUsagerRedirection_Click);
			//
			// txtUsagerRedirection
			//
			this.txtUsagerRedirection.Location = new System.Drawing.Point(238, 36);
			this.txtUsagerRedirection.Name = "txtUsagerRedirection";
			this.txtUsagerRedirection.Size = new System.Drawing.Size(100, 21);
			this.txtUsagerRedirection.TabIndex = 8;
			this.txtUsagerRedirection.TabStop = false;
			this.txtUsagerRedirection.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsagerRedirection_Validating);
			//
			// lblRedirectionUsager
			//
			this.lblRedirectionUsager.AutoSize = true;
			this.lblRedirectionUsager.Location = new System.Drawing.Point(235, 21);
			this.lblRedirectionUsager.Name = "lblRedirectionUsager";
			this.lblRedirectionUsager.Size = new System.Drawing.Size(137, 15);
			this.lblRedirectionUsager.TabIndex = 7;
			this.lblRedirectionUsager.Text = "Usager des redirections";
			//
			// rdnRedirectionToujours
			//
			this.rdnRedirectionToujours.AutoSize = true;
			this.rdnRedirectionToujours.Location = new System.Drawing.Point(11, 145);
			this.rdnRedirectionToujours.Name = "rdnRedirectionToujours";
			this.rdnRedirectionToujours.Size = new System.Drawing.Size(73, 19);
			this.rdnRedirectionToujours.TabIndex = 6;
			this.rdnRedirectionToujours.Text = "Toujours";
			this.rdnRedirectionToujours.UseVisualStyleBackColor = true;
			//
			// lblAu
			//
			this.lblAu.AutoSize = true;
			this.lblAu.Location = new System.Drawing.Point(33, 110);
			this.lblAu.Name = "lblAu";
			this.lblAu.Size = new System.Drawing.Size(21, 15);
			this.lblAu.TabIndex = 5;
			this.lblAu.Text = "Au";
			//
			// lblDu
			//
			this.lblDu.AutoSize = true;
			this.lblDu.Location = new System.Drawing.Point(33, 81);
			this.lblDu.Name = "lblDu";
			this.lblDu.Size = new System.Drawing.Size(23, 15);
			this.lblDu.TabIndex = 4;
			this.lblDu.Text = "Du";
			//
			// dtpRedirectionAu
			//
			this.dtpRedirectionAu.CalendrierOuvert = false;
			this.dtpRedirectionAu.Date = new System.DateTime(((long)(0)));
			this.dtpRedirectionAu.DateSaisie = "01010001";	
			this.dtpRedirectionAu.DateTexte = "1 January 0001";
			this.dtpRedirectionAu.Enabled = false;
			this.dtpRedirectionAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dtpRedirectionAu.FormatAfficheDate = null;
			this.dtpRedirectionAu.Location = new System.Drawing.Point(72, 107);
			this.dtpRedirectionAu.MinimumSize = new System.Drawing.Size(27, 27);
			this.dtpRedirectionAu.Name = "dtpRedirectionAu";
			this.dtpRedirectionAu.Size = new System.Drawing.Size(146, 27);
			this.dtpRedirectionAu.TabIndex = 3;
			this.dtpRedirectionAu.TabStop = false;
			//
			// dtpRedirectionDu
			//
			this.dtpRedirectionDu.CalendrierOuvert = false;
			this.dtpRedirectionDu.Date = new System.DateTime(((long)(0)));
			this.dtpRedirectionDu.DateSaisie = "01010001";
			this.dtpRedirectionDu.DateTexte = "1 January 0001";
			this.dtpRedirectionDu.Enabled = false;
			this.dtpRedirectionDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dtpRedirectionDu.FormatAfficheDate = null;
			this.dtpRedirectionDu.Location = new System.Drawing.Point(72, 78);
			this.dtpRedirectionDu.MinimumSize = new System.Drawing.Size(23, 23);
			this.dtpRedirectionDu.Name = "dtpRedirectionDu";
			this.dtpRedirectionDu.Size = new System.Drawing.Size(146, 23);
			this.dtpRedirectionDu.TabIndex = 2;
			this.dtpRedirectionDu.TabStop = false;
			//
			// rdnRedirectionPeriode
			//
			this.rdnRedirectionPeriode.AutoSize = true;
			this.rdnRedirectionPeriode.Location = new System.Drawing.Point(11, 51);
			this.rdnRedirectionPeriode.Name = "rdnRedirectionPeriode";
			this.rdnRedirectionPeriode.Size = new System.Drawing.Size(120, 19);
			this.rdnRedirectionPeriode.TabIndex = 1;
			this.rdnRedirectionPeriode.Text = "Pour une période";
			this.rdnRedirectionPeriode.UseVisualStyleBackColor = true;
			this.rdnRedirectionPeriode.CheckedChanged += new System.EventHandler(this.rdnRedirectionPeriode_CheckedChanged);
			//
			// rdnRedirectionAucune
			//
			this.rdnRedirectionAucune.AutoSize = true;
			this.rdnRedirectionAucune.Location = new System.Drawing.Point(11, 21);
			this.rdnRedirectionAucune.Name = "rdnRedirectionAucune";
			this.rdnRedirectionAucune.Size = new System.Drawing.Size(66, 19);
			this.rdnRedirectionAucune.TabIndex = 0;
			this.rdnRedirectionAucune.Text = "Aucune";
			this.rdnRedirectionAucune.UseVisualStyleBackColor = true;
			this.rdnRedirectionAucune.CheckedChanged += new System.EventHandler(this.rdnRedirectionAucune_CheckedChanged);
			//
			// lblModeleApplique
			//
			this.lblModeleApplique.AutoSize = true;
			this.lblModeleApplique.Location = new System.Drawing.Point(18, 16);
			this.lblModeleApplique.Name = "lblModeleApplique";
			this.lblModeleApplique.Size = new System.Drawing.Size(100, 15);
			this.lblModeleApplique.TabIndex = 25;
			this.lblModeleApplique.Text = "Modèle appliqué";
			//
			// grpGroupesNotif
			//
			this.grpGroupesNotif.Controls.Add(this.chlGroupe);
			this.grpGroupesNotif.Controls.Add(this.lblMsgVendeurs);
			this.grpGroupesNotif.Location = new System.Drawing.Point(357, 83);
			this.grpGroupesNotif.Name = "grpGroupesNotif";
			this.grpGroupesNotif.Size = new System.Drawing.Size(387, 193);
			this.grpGroupesNotif.TabIndex = 24;
			this.grpGroupesNotif.TabStop = false;
			this.grpGroupesNotif.Text = "Groupes de notifications par département";
			//
			// chlGroupe
			//
			this.chlGroupe.CheckOnClick = true;
			this.chlGroupe.FormattingEnabled = true;
			this.chlGroupe.Location = new System.Drawing.Point(11, 26);
			this.chlGroupe.Name = "chlGroupe";
			this.chlGroupe.Size = new System.Drawing.Size(370, 116);
			this.chlGroupe.TabIndex = 23;
			this.chlGroupe.TabStop = false;
			this.chlGroupe.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlGroupe_ItemCheck);
			//
			// lblMsgVendeurs
			//
			this.lblMsgVendeurs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMsgVendeurs.ForeColor = System.Drawing.Color.DarkRed;
			this.lblMsgVendeurs.Location = new System.Drawing.Point(8, 152);
			this.lblMsgVendeurs.Name = "lblMsgVendeurs";
			this.lblMsgVendeurs.Size = new System.Drawing.Size(272, 32);
			this.lblMsgVendeurs.TabIndex = 224;
			this.lblMsgVendeurs.Text = "Les vendeurs reçoivent automatiquement les réponses des actions prises à leurs tr" +
    "ansactions";
			//
			// lblMenuDefaut
			//
			this.lblMenuDefaut.AutoSize = true;
			this.lblMenuDefaut.Location = new System.Drawing.Point(18, 42);
			this.lblMenuDefaut.Name = "lblMenuDefaut";
			this.lblMenuDefaut.Size = new System.Drawing.Size(97, 15);
			this.lblMenuDefaut.TabIndex = 22;
			this.lblMenuDefaut.Text = "Menu par défaut";
			//
			// cboMenu
			//
			this.cboMenu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMenu.FormattingEnabled = true;
			this.cboMenu.Location = new System.Drawing.Point(152, 38);
			this.cboMenu.Name = "cboMenu";
			this.cboMenu.Size = new System.Drawing.Size(199, 23);
			this.cboMenu.TabIndex = 21;
			this.cboMenu.TabStop = false;
			//
			// btnAppliquerModele
			//
			this.btnAppliquerModele.Enabled = false;
			this.btnAppliquerModele.Location = new System.Drawing.Point(357, 12);
			this.btnAppliquerModele.Name = "btnAppliquerModele";
			this.btnAppliquerModele.Size = new System.Drawing.Size(87, 23);
			this.btnAppliquerModele.TabIndex = 14;
			this.btnAppliquerModele.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.Appliquer;
			this.btnAppliquerModele.UseVisualStyleBackColor = true;
			this.btnAppliquerModele.Click += new System.EventHandler(this.btnAppliquerModele_Click);
			//
			// grpAccesGeneraux
			//
			this.grpAccesGeneraux.Controls.Add(this.btnPermissionAdministratorHelp);
			this.grpAccesGeneraux.Controls.Add(this.chkCRM);
			this.grpAccesGeneraux.Controls.Add(this.chkAdmin);
			this.grpAccesGeneraux.Controls.Add(this.chkGeneralEntrepot);
			this.grpAccesGeneraux.Controls.Add(this.chkGeneralCompta);
			this.grpAccesGeneraux.Controls.Add(this.chkGeneralClient);
			this.grpAccesGeneraux.Controls.Add(this.chkGeneralInventaire);
			this.grpAccesGeneraux.Controls.Add(this.chkGeneralInstallation);
			this.grpAccesGeneraux.Controls.Add(this.chkGeneralParametres);
			this.grpAccesGeneraux.Location = new System.Drawing.Point(12, 83);
			this.grpAccesGeneraux.Name = "grpAccesGeneraux";
			this.grpAccesGeneraux.Size = new System.Drawing.Size(339, 193);
			this.grpAccesGeneraux.TabIndex = 16;
			this.grpAccesGeneraux.TabStop = false;
			this.grpAccesGeneraux.Text = "Accès généraux";
			//
			// btnPermissionAdministratorHelp
			//
			this.btnPermissionAdministratorHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPermissionAdministratorHelp.FlatAppearance.BorderSize = 0;
			this.btnPermissionAdministratorHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPermissionAdministratorHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnPermissionAdministratorHelp.Image")));
			this.btnPermissionAdministratorHelp.Location = new System.Drawing.Point(303, 27);
			this.btnPermissionAdministratorHelp.Name = "btnPermissionAdministratorHelp";
			this.btnPermissionAdministratorHelp.Size = new System.Drawing.Size(25, 23);
			this.btnPermissionAdministratorHelp.TabIndex = 15;
			this.btnPermissionAdministratorHelp.TabStop = false;
			this.btnPermissionAdministratorHelp.UseVisualStyleBackColor = true;
			this.btnPermissionAdministratorHelp.Click += new System.EventHandler(this.btnPermissionAdministratorHelp_Click);
			//
			// chkCRM
			//
			this.chkCRM.AutoSize = true;
			this.chkCRM.Location = new System.Drawing.Point(197, 116);
			this.chkCRM.Name = "chkCRM";
			this.chkCRM.Size = new System.Drawing.Size(54, 19);
			this.chkCRM.TabIndex = 12;
			this.chkCRM.TabStop = false;
			this.chkCRM.Text = "CRM";
			this.chkCRM.UseVisualStyleBackColor = true;
			this.chkCRM.CheckedChanged += new System.EventHandler(this.chkCRM_CheckedChanged);
			//
			// chkAdmin
			//
			this.chkAdmin.AutoSize = true;
			this.chkAdmin.Location = new System.Drawing.Point(197, 29);
			this.chkAdmin.Name = "chkAdmin";
			this.chkAdmin.Size = new System.Drawing.Size(105, 19);
			this.chkAdmin.TabIndex = 11;
			this.chkAdmin.TabStop = false;
			this.chkAdmin.Text = "Administrateur";
			this.chkAdmin.UseVisualStyleBackColor = true;
			//
			// chkGeneralEntrepot
			//
			this.chkGeneralEntrepot.AutoSize = true;
			this.chkGeneralEntrepot.Location = new System.Drawing.Point(21, 116);
			this.chkGeneralEntrepot.Name = "chkGeneralEntrepot";
			this.chkGeneralEntrepot.Size = new System.Drawing.Size(139, 19);
			this.chkGeneralEntrepot.TabIndex = 10;
			this.chkGeneralEntrepot.TabStop = false;
			this.chkGeneralEntrepot.Text = "Gestion de l\'entrepôt";
			this.chkGeneralEntrepot.UseVisualStyleBackColor = true;
			//
			// chkGeneralCompta
			//
			this.chkGeneralCompta.AutoSize = true;
			this.chkGeneralCompta.Location = new System.Drawing.Point(197, 58);
			this.chkGeneralCompta.Name = "chkGeneralCompta";
			this.chkGeneralCompta.Size = new System.Drawing.Size(95, 19);
			this.chkGeneralCompta.TabIndex = 9;
			this.chkGeneralCompta.TabStop = false;
			this.chkGeneralCompta.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.Comptabilite;
			this.chkGeneralCompta.UseVisualStyleBackColor = true;
			this.chkGeneralCompta.CheckedChanged += new System.EventHandler(this.chkGeneralCompta_CheckedChanged);
			//
			// chkGeneralClient
			//
			this.chkGeneralClient.AutoSize = true;
			this.chkGeneralClient.Location = new System.Drawing.Point(21, 29);
			this.chkGeneralClient.Name = "chkGeneralClient";
			this.chkGeneralClient.Size = new System.Drawing.Size(63, 19);
			this.chkGeneralClient.TabIndex = 3;
			this.chkGeneralClient.TabStop = false;
			this.chkGeneralClient.Text = "Ventes";
			this.chkGeneralClient.UseVisualStyleBackColor = true;
			this.chkGeneralClient.CheckedChanged += new System.EventHandler(this.chkGeneralClient_CheckedChanged);
			//
			// chkGeneralInventaire
			//
			this.chkGeneralInventaire.AutoSize = true;
			this.chkGeneralInventaire.Location = new System.Drawing.Point(21, 87);
			this.chkGeneralInventaire.Name = "chkGeneralInventaire";
			this.chkGeneralInventaire.Size = new System.Drawing.Size(79, 19);
			this.chkGeneralInventaire.TabIndex = 6;
			this.chkGeneralInventaire.TabStop = false;
			this.chkGeneralInventaire.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.Inventaire;
			this.chkGeneralInventaire.UseVisualStyleBackColor = true;
			this.chkGeneralInventaire.CheckedChanged += new System.EventHandler(this.chkGeneralInventaire_CheckedChanged);
			//
			// chkGeneralInstallation
			//
			this.chkGeneralInstallation.AutoSize = true;
			this.chkGeneralInstallation.Location = new System.Drawing.Point(21, 58);
			this.chkGeneralInstallation.Name = "chkGeneralInstallation";
			this.chkGeneralInstallation.Size = new System.Drawing.Size(67, 19);
			this.chkGeneralInstallation.TabIndex = 4;
			this.chkGeneralInstallation.TabStop = false;
			this.chkGeneralInstallation.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.Installation;
			this.chkGeneralInstallation.UseVisualStyleBackColor = true;
			this.chkGeneralInstallation.CheckedChanged += new System.EventHandler(this.chkGeneralInstallation_CheckedChanged);
			//
			// chkGeneralParametres
			//
			this.chkGeneralParametres.AutoSize = true;
			this.chkGeneralParametres.Location = new System.Drawing.Point(197, 87);
			this.chkGeneralParametres.Name = "chkGeneralParametres";
			this.chkGeneralParametres.Size = new System.Drawing.Size(90, 19);
			this.chkGeneralParametres.TabIndex = 5;
			this.chkGeneralParametres.TabStop = false;
			this.chkGeneralParametres.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.Parametres;
			this.chkGeneralParametres.UseVisualStyleBackColor = true;
			this.chkGeneralParametres.CheckedChanged += new System.EventHandler(this.chkGeneralParametres_CheckedChanged);
			//
			// cboGeneralModele
			//
			this.cboGeneralModele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGeneralModele.FormattingEnabled = true;
			this.cboGeneralModele.Location = new System.Drawing.Point(152, 12);
			this.cboGeneralModele.Name = "cboGeneralModele";
			this.cboGeneralModele.Size = new System.Drawing.Size(199, 23);
			this.cboGeneralModele.TabIndex = 13;
			this.cboGeneralModele.TabStop = false;
			this.cboGeneralModele.SelectedIndexChanged += new System.EventHandler(this.cboGeneralModele_SelectedIndexChanged);
			//
			// label39
			//
			this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label39.ForeColor = System.Drawing.Color.DarkRed;
			this.label39.Location = new System.Drawing.Point(759, 49);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(362, 27);
			this.label39.TabIndex = 237;
			this.label39.Text = "Le contrôle par division doit être activé à partir des paramètres système, ongle" +
    "t \"Division\"";
			//
			// qtabClient
			//
			this.qtabClient.Controls.Add(this.label18);
			this.qtabClient.Controls.Add(this.label17);
			this.qtabClient.Controls.Add(this.groupBox2);
			this.qtabClient.Controls.Add(this.grpControlePrixVente);
			this.qtabClient.Controls.Add(this.groupBox1);
			this.qtabClient.Enabled = false;
			this.qtabClient.Image = null;
			this.qtabClient.ImageSize = new System.Drawing.Size(16, 16);
			this.qtabClient.Location = new System.Drawing.Point(89, 0);
			this.qtabClient.Name = "qtabClient";
			this.qtabClient.ShowCloseButton = true;
			this.qtabClient.Size = new System.Drawing.Size(1131, 407);
			this.qtabClient.TabIndex = 1;
			this.qtabClient.Text = "Ventes";
			this.qtabClient.ThemesEnabled = false;
			//
			// label18
			//
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label18.Location = new System.Drawing.Point(6, 4);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(90, 15);
			this.label18.TabIndex = 230;
			this.label18.Text = "Autorisations";
			//
			// label17
			//
			this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label17.Location = new System.Drawing.Point(9, 19);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(1120, 2);
			this.label17.TabIndex = 229;
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.chkAuthoriserCrediterInsPaye);
			this.groupBox2.Controls.Add(this.chkIgnorerReserve);
			this.groupBox2.Controls.Add(this.chkModCout);
			this.groupBox2.Controls.Add(this.chkAuthoriserMargeCredit);
			this.groupBox2.Controls.Add(this.chkDetruireLigneDetail);
			this.groupBox2.Controls.Add(this.chkClientAnnulerPaiement);
			this.groupBox2.Controls.Add(this.chkChangerVendeurFact);
			this.groupBox2.Controls.Add(this.chkModifierCoutTransportBV);
			this.groupBox2.Controls.Add(this.btnHelpIgnorerReserve);
			this.groupBox2.Controls.Add(this.btnHelpCorrectionLigneDeDetail);
			this.groupBox2.ForeColor = System.Drawing.Color.Maroon;
			this.groupBox2.Location = new System.Drawing.Point(9, 204);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(676, 218);
			this.groupBox2.TabIndex = 36;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Autorisations restreintes (Administrateur)";
			//
			// chkAuthoriserCrediterInsPaye
			//
			this.chkAuthoriserCrediterInsPaye.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAuthoriserCrediterInsPaye.Location = new System.Drawing.Point(22, 147);
			this.chkAuthoriserCrediterInsPaye.Name = "chkAuthoriserCrediterInsPaye";
			this.chkAuthoriserCrediterInsPaye.Size = new System.Drawing.Size(648, 34);
			this.chkAuthoriserCrediterInsPaye.TabIndex = 36;
			this.chkAuthoriserCrediterInsPaye.TabStop = false;
			this.chkAuthoriserCrediterInsPaye.Text = "Autoriser à créditer de l\'installation payée au fournisseur de service et pouvoi" +
    "r enregistrer un prix d\'installation inférieur au prix payé au fournisseur de s" +
    "ervice";
			this.chkAuthoriserCrediterInsPaye.UseVisualStyleBackColor = true;
			//
			// chkIgnorerReserve
			//
			this.chkIgnorerReserve.AutoSize = true;
			this.chkIgnorerReserve.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkIgnorerReserve.Location = new System.Drawing.Point(22, 105);
			this.chkIgnorerReserve.Name = "chkIgnorerReserve";
			this.chkIgnorerReserve.Size = new System.Drawing.Size(223, 19);
			this.chkIgnorerReserve.TabIndex = 24;
			this.chkIgnorerReserve.TabStop = false;
			this.chkIgnorerReserve.Text = "Contrôle des réserves de l\'inventaire";
			this.chkIgnorerReserve.UseVisualStyleBackColor = true;
			//
			// chkModCout
			//
			this.chkModCout.AutoSize = true;
			this.chkModCout.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkModCout.Location = new System.Drawing.Point(22, 22);
			this.chkModCout.Name = "chkModCout";
			this.chkModCout.Size = new System.Drawing.Size(405, 19);
			this.chkModCout.TabIndex = 33;
			this.chkModCout.TabStop = false;
			this.chkModCout.Text = "Modifier le coût d\'une ligne de détail facturée, transférée ou retournée";
			this.chkModCout.UseVisualStyleBackColor = true;
			//
			// chkAuthoriserMargeCredit
			//
			this.chkAuthoriserMargeCredit.AutoSize = true;
			this.chkAuthoriserMargeCredit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAuthoriserMargeCredit.Location = new System.Drawing.Point(22, 84);
			this.chkAuthoriserMargeCredit.Name = "chkAuthoriserMargeCredit";
			this.chkAuthoriserMargeCredit.Size = new System.Drawing.Size(296, 19);
			this.chkAuthoriserMargeCredit.TabIndex = 35;
			this.chkAuthoriserMargeCredit.TabStop = false;
			this.chkAuthoriserMargeCredit.Text = "Autoriser la marge de crédit et renverser la facture";
			this.chkAuthoriserMargeCredit.UseVisualStyleBackColor = true;
			//
			// chkDetruireLigneDetail
			//
			this.chkDetruireLigneDetail.AutoSize = true;
			this.chkDetruireLigneDetail.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkDetruireLigneDetail.Location = new System.Drawing.Point(22, 63);
			this.chkDetruireLigneDetail.Name = "chkDetruireLigneDetail";
			this.chkDetruireLigneDetail.Size = new System.Drawing.Size(354, 19);
			this.chkDetruireLigneDetail.TabIndex = 32;
			this.chkDetruireLigneDetail.TabStop = false;
			this.chkDetruireLigneDetail.Text = "Suppression d\'une ligne de détail sans toucher à l\'inventaire";
			this.chkDetruireLigneDetail.UseVisualStyleBackColor = true;
			//
			// chkClientAnnulerPaiement
			//
			this.chkClientAnnulerPaiement.AutoSize = true;
			this.chkClientAnnulerPaiement.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkClientAnnulerPaiement.Location = new System.Drawing.Point(22, 187);
			this.chkClientAnnulerPaiement.Name = "chkClientAnnulerPaiement";
			this.chkClientAnnulerPaiement.Size = new System.Drawing.Size(191, 19);
			this.chkClientAnnulerPaiement.TabIndex = 10;
			this.chkClientAnnulerPaiement.TabStop = false;
			this.chkClientAnnulerPaiement.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.AnnulerPaiementTrans;
			this.chkClientAnnulerPaiement.UseVisualStyleBackColor = true;
			this.chkClientAnnulerPaiement.Visible = false;
			//
			// chkChangerVendeurFact
			//
			this.chkChangerVendeurFact.AutoSize = true;
			this.chkChangerVendeurFact.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkChangerVendeurFact.Location = new System.Drawing.Point(22, 126);
			this.chkChangerVendeurFact.Name = "chkChangerVendeurFact";
			this.chkChangerVendeurFact.Size = new System.Drawing.Size(230, 19);
			this.chkChangerVendeurFact.TabIndex = 17;
			this.chkChangerVendeurFact.TabStop = false;
			this.chkChangerVendeurFact.Text = "Changer le vendeur d\'une transaction";
			this.chkChangerVendeurFact.UseVisualStyleBackColor = true;
			//
			// chkModifierCoutTransportBV
			//
			this.chkModifierCoutTransportBV.AutoSize = true;
			this.chkModifierCoutTransportBV.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkModifierCoutTransportBV.Location = new System.Drawing.Point(22, 43);
			this.chkModifierCoutTransportBV.Name = "chkModifierCoutTransportBV";
			this.chkModifierCoutTransportBV.Size = new System.Drawing.Size(441, 19);
			this.chkModifierCoutTransportBV.TabIndex = 18;
			this.chkModifierCoutTransportBV.TabStop = false;
			this.chkModifierCoutTransportBV.Text = "Modifier le coût et la provision de transport d\'une ligne de détail non facturée";
			this.chkModifierCoutTransportBV.UseVisualStyleBackColor = true;
			//
			// btnHelpIgnorerReserve
			//
			this.btnHelpIgnorerReserve.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelpIgnorerReserve.FlatAppearance.BorderSize = 0;
			this.btnHelpIgnorerReserve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHelpIgnorerReserve.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpIgnorerReserve.Image")));
			this.btnHelpIgnorerReserve.Location = new System.Drawing.Point(-1, 102);
			this.btnHelpIgnorerReserve.Name = "btnHelpIgnorerReserve";
			this.btnHelpIgnorerReserve.Size = new System.Drawing.Size(25, 23);
			this.btnHelpIgnorerReserve.TabIndex = 229;
			this.btnHelpIgnorerReserve.TabStop = false;
			this.btnHelpIgnorerReserve.UseVisualStyleBackColor = true;
			this.btnHelpIgnorerReserve.Click += new System.EventHandler(this.btnHelpIgnorerReserve_Click);
			//
			// btnHelpCorrectionLigneDeDetail
			//
			this.btnHelpCorrectionLigneDeDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelpCorrectionLigneDeDetail.FlatAppearance.BorderSize = 0;
			this.btnHelpCorrectionLigneDeDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHelpCorrectionLigneDeDetail.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpCorrectionLigneDeDetail.Image")));
			this.btnHelpCorrectionLigneDeDetail.Location = new System.Drawing.Point(-1, 60);
			this.btnHelpCorrectionLigneDeDetail.Name = "btnHelpCorrectionLigneDeDetail";
			this.btnHelpCorrectionLigneDeDetail.Size = new System.Drawing.Size(25, 23);
			this.btnHelpCorrectionLigneDeDetail.TabIndex = 230;
			this.btnHelpCorrectionLigneDeDetail.TabStop = false;
			this.btnHelpCorrectionLigneDeDetail.UseVisualStyleBackColor = true;
			this.btnHelpCorrectionLigneDeDetail.Click += new System.EventHandler(this.btnHelpCorrectionLigneDeDetail_Click);
			//
			// grpControlePrixVente
			//
			this.grpControlePrixVente.Controls.Add(this.rdnVendeurLimite);
			this.grpControlePrixVente.Controls.Add(this.txtEscMaximal);
			this.grpControlePrixVente.Controls.Add(this.lblEscompteMaximal);
			this.grpControlePrixVente.Controls.Add(this.rdnVendeurStandard);
			this.grpControlePrixVente.Controls.Add(this.rdnClientVendreSousMarge);
			this.grpControlePrixVente.Location = new System.Drawing.Point(701, 204);
			this.grpControlePrixVente.Name = "grpControlePrixVente";
			this.grpControlePrixVente.Size = new System.Drawing.Size(416, 218);
			this.grpControlePrixVente.TabIndex = 30;
			this.grpControlePrixVente.TabStop = false;
			this.grpControlePrixVente.Text = "Contrôle des prix de vente";
			//
			// rdnVendeurLimite
			//
			this.rdnVendeurLimite.AutoSize = true;
			this.rdnVendeurLimite.Checked = true;
			this.rdnVendeurLimite.Location = new System.Drawing.Point(14, 31);
			this.rdnVendeurLimite.Name = "rdnVendeurLimite";
			this.rdnVendeurLimite.Size = new System.Drawing.Size(247, 19);
			this.rdnVendeurLimite.TabIndex = 17;
			this.rdnVendeurLimite.TabStop = true;
			this.rdnVendeurLimite.Text = "Vendeur limité (Prix de détail seulement)";
			this.rdnVendeurLimite.UseVisualStyleBackColor = true;
			//
			// txtEscMaximal
			//
			this.txtEscMaximal.Enabled = false;
			this.txtEscMaximal.Location = new System.Drawing.Point(147, 78);
			this.txtEscMaximal.Name = "txtEscMaximal";
			this.txtEscMaximal.Size = new System.Drawing.Size(60, 21);
			this.txtEscMaximal.TabIndex = 15;
			this.txtEscMaximal.TabStop = false;
			this.txtEscMaximal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtEscMaximal.Click += new System.EventHandler(this.txtEscMaximal_Click);
			this.txtEscMaximal.Validating += new System.ComponentModel.CancelEventHandler(this.txtEscMaximal_Validating);
			//
			// lblEscompteMaximal
			//
			this.lblEscompteMaximal.AutoSize = true;
			this.lblEscompteMaximal.Location = new System.Drawing.Point(36, 81);
			this.lblEscompteMaximal.Name = "lblEscompteMaximal";
			this.lblEscompteMaximal.Size = new System.Drawing.Size(113, 15);
			this.lblEscompteMaximal.TabIndex = 14;
			this.lblEscompteMaximal.Text = "Escompte maximal";
			//
			// rdnVendeurStandard
			//
			this.rdnVendeurStandard.AutoSize = true;
			this.rdnVendeurStandard.Location = new System.Drawing.Point(14, 59);
			this.rdnVendeurStandard.Name = "rdnVendeurStandard";
			this.rdnVendeurStandard.Size = new System.Drawing.Size(122, 19);
			this.rdnVendeurStandard.TabIndex = 13;
			this.rdnVendeurStandard.Text = "Vendeur standard";
			this.rdnVendeurStandard.UseVisualStyleBackColor = true;
			this.rdnVendeurStandard.CheckedChanged += new System.EventHandler(this.rdnVendeurStandard_CheckedChanged);
			//
			// rdnClientVendreSousMarge
			//
			this.rdnClientVendreSousMarge.Location = new System.Drawing.Point(14, 106);
			this.rdnClientVendreSousMarge.Name = "rdnClientVendreSousMarge";
			this.rdnClientVendreSousMarge.Size = new System.Drawing.Size(233, 35);
			this.rdnClientVendreSousMarge.TabIndex = 12;
			this.rdnClientVendreSousMarge.Text = "Autoriser à vendre un produit sous le taux minimum de sa catégorie";
			this.rdnClientVendreSousMarge.UseVisualStyleBackColor = true;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.chkFacturationBloquerBV);
			this.groupBox1.Controls.Add(this.chkModQteFactureDirecte);
			this.groupBox1.Controls.Add(this.chkFactureDirecte);
			this.groupBox1.Controls.Add(this.btnHelpConfirmerBudget);
			this.groupBox1.Controls.Add(this.chkTransactions);
			this.groupBox1.Controls.Add(this.chkRemboursement);
			this.groupBox1.Controls.Add(this.chkConfirmerBudget);
			this.groupBox1.Controls.Add(this.chkModLivImp);
			this.groupBox1.Controls.Add(this.btnHelpProfitabilite);
			this.groupBox1.Controls.Add(this.chkEnleverNotes);
			this.groupBox1.Controls.Add(this.chkClientBonDeCommande);
			this.groupBox1.Controls.Add(this.chkClientBonDeLivraison);
			this.groupBox1.Controls.Add(this.chkClientFactureBonDeVente);
			this.groupBox1.Controls.Add(this.chkClientPaiement);
			this.groupBox1.Controls.Add(this.chkClientModifierFactureApresBonCommande);
			this.groupBox1.Controls.Add(this.chkClientProfitabilite);
			this.groupBox1.Controls.Add(this.chkClientAnnnulerFacture);
			this.groupBox1.Controls.Add(this.chkPermissionSpecialeProfitabilite);
			this.groupBox1.Controls.Add(this.btnHelpVentesBonDeCommande);
			this.groupBox1.Location = new System.Drawing.Point(9, 25);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1108, 175);
			this.groupBox1.TabIndex = 25;
			//
			// chkFacturationBloquerBV
			//
			this.chkFacturationBloquerBV.AutoSize = true;
			this.chkFacturationBloquerBV.Location = new System.Drawing.Point(22, 150);
			this.chkFacturationBloquerBV.Name = "chkFacturationBloquerBV";
			this.chkFacturationBloquerBV.Size = new System.Drawing.Size(256, 19);
			this.chkFacturationBloquerBV.TabIndex = 232;
			this.chkFacturationBloquerBV.TabStop = false;
			this.chkFacturationBloquerBV.Text = "Ne peut pas facturer dans un bon de vente";
			this.chkFacturationBloquerBV.UseVisualStyleBackColor = true;
			//
			// chkModQteFactureDirecte
			//
			this.chkModQteFactureDirecte.Location = new System.Drawing.Point(370, 123);
			this.chkModQteFactureDirecte.Name = "chkModQteFactureDirecte";
			this.chkModQteFactureDirecte.Size = new System.Drawing.Size(282, 34);
			this.chkModQteFactureDirecte.TabIndex = 34;
			this.chkModQteFactureDirecte.TabStop = false;
			this.chkModQteFactureDirecte.Text = "Modifier la quantité d\'un produit vendu dans une facture directe";
			this.chkModQteFactureDirecte.UseVisualStyleBackColor = true;
			//
			// chkFactureDirecte
			//
			this.chkFactureDirecte.AutoSize = true;
			this.chkFactureDirecte.Location = new System.Drawing.Point(277, 2);
			this.chkFactureDirecte.Name = "chkFactureDirecte";
			this.chkFactureDirecte.Size = new System.Drawing.Size(168, 19);
			this.chkFactureDirecte.TabIndex = 23;
			this.chkFactureDirecte.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.FactureDirecte;
			this.chkFactureDirecte.UseVisualStyleBackColor = true;
			this.chkFactureDirecte.CheckedChanged += new System.EventHandler(this.chkFactureDirecte_CheckedChanged);
			//
			// btnHelpConfirmerBudget
			//
			this.btnHelpConfirmerBudget.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelpConfirmerBudget.FlatAppearance.BorderSize = 0;
			this.btnHelpConfirmerBudget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHelpConfirmerBudget.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpConfirmerBudget.Image")));
			this.btnHelpConfirmerBudget.Location = new System.Drawing.Point(704, 76);
			this.btnHelpConfirmerBudget.Name = "btnHelpConfirmerBudget";
			this.btnHelpConfirmerBudget.Size = new System.Drawing.Size(25, 23);
			this.btnHelpConfirmerBudget.TabIndex = 228;
			this.btnHelpConfirmerBudget.TabStop = false;
			this.btnHelpConfirmerBudget.UseVisualStyleBackColor = true;
			this.btnHelpConfirmerBudget.Click += new System.EventHandler(this.btnHelpConfirmerBudget_Click);
			//
			// chkTransactions
			//
			this.chkTransactions.AutoSize = true;
			this.chkTransactions.Location = new System.Drawing.Point(8, 2);
			this.chkTransactions.Name = "chkTransactions";
			this.chkTransactions.Size = new System.Drawing.Size(215, 19);
			this.chkTransactions.TabIndex = 22;
			this.chkTransactions.Text = "Soumission, Bon de vente, Facture";
			this.chkTransactions.UseVisualStyleBackColor = true;
			this.chkTransactions.CheckedChanged += new System.EventHandler(this.chkTransactions_CheckedChanged);
			//
			// chkRemboursement
			//
			this.chkRemboursement.AutoSize = true;
			this.chkRemboursement.Location = new System.Drawing.Point(370, 79);
			this.chkRemboursement.Name = "chkRemboursement";
			this.chkRemboursement.Size = new System.Drawing.Size(288, 19);
			this.chkRemboursement.TabIndex = 26;
			this.chkRemboursement.TabStop = false;
			this.chkRemboursement.Text = "Effectuer un remboursement dans la transaction";
			this.chkRemboursement.UseVisualStyleBackColor = true;
			//
			// chkConfirmerBudget
			//
			this.chkConfirmerBudget.AutoSize = true;
			this.chkConfirmerBudget.Enabled = false;
			this.chkConfirmerBudget.Location = new System.Drawing.Point(731, 79);
			this.chkConfirmerBudget.Name = "chkConfirmerBudget";
			this.chkConfirmerBudget.Size = new System.Drawing.Size(134, 19);
			this.chkConfirmerBudget.TabIndex = 227;
			this.chkConfirmerBudget.TabStop = false;
			this.chkConfirmerBudget.Text = "Confirmer le budget";
			this.chkConfirmerBudget.UseVisualStyleBackColor = true;
			//
			// chkModLivImp
			//
			this.chkModLivImp.Location = new System.Drawing.Point(22, 69);
			this.chkModLivImp.Name = "chkModLivImp";
			this.chkModLivImp.Size = new System.Drawing.Size(287, 34);
			this.chkModLivImp.TabIndex = 21;
			this.chkModLivImp.TabStop = false;
			this.chkModLivImp.Text = "Peut modifier un bon d\'installation / livraison après que celui-ci est été impri" +
    "mé";
			this.chkModLivImp.UseVisualStyleBackColor = true;
			//
			// btnHelpProfitabilite
			//
			this.btnHelpProfitabilite.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelpProfitabilite.FlatAppearance.BorderSize = 0;
			this.btnHelpProfitabilite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHelpProfitabilite.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpProfitabilite.Image")));
			this.btnHelpProfitabilite.Location = new System.Drawing.Point(704, 45);
			this.btnHelpProfitabilite.Name = "btnHelpProfitabilite";
			this.btnHelpProfitabilite.Size = new System.Drawing.Size(25, 23);
			this.btnHelpProfitabilite.TabIndex = 226;
			this.btnHelpProfitabilite.TabStop = false;
			this.btnHelpProfitabilite.UseVisualStyleBackColor = true;
			this.btnHelpProfitabilite.Click += new System.EventHandler(this.btnHelpProfitabilite_Click);
			//
			// chkEnleverNotes
			//
			this.chkEnleverNotes.AutoSize = true;
			this.chkEnleverNotes.Location = new System.Drawing.Point(370, 103);
			this.chkEnleverNotes.Name = "chkEnleverNotes";
			this.chkEnleverNotes.Size = new System.Drawing.Size(248, 19);
			this.chkEnleverNotes.TabIndex = 20;
			this.chkEnleverNotes.TabStop = false;
			this.chkEnleverNotes.Text = "Modifier / détruire les notes d\'une facture";
			this.chkEnleverNotes.UseVisualStyleBackColor = true;
			//
			// chkClientBonDeCommande
			//
			this.chkClientBonDeCommande.AutoSize = true;
			this.chkClientBonDeCommande.Location = new System.Drawing.Point(22, 29);
			this.chkClientBonDeCommande.Name = "chkClientBonDeCommande";
			this.chkClientBonDeCommande.Size = new System.Drawing.Size(296, 19);
			this.chkClientBonDeCommande.TabIndex = 1;
			this.chkClientBonDeCommande.TabStop = false;
			this.chkClientBonDeCommande.Text = "Peut commander ses produits chez le fournisseur";
			this.chkClientBonDeCommande.UseVisualStyleBackColor = true;
			//
			// chkClientBonDeLivraison
			//
			this.chkClientBonDeLivraison.AutoSize = true;
			this.chkClientBonDeLivraison.Location = new System.Drawing.Point(22, 49);
			this.chkClientBonDeLivraison.Name = "chkClientBonDeLivraison";
			this.chkClientBonDeLivraison.Size = new System.Drawing.Size(322, 19);
			this.chkClientBonDeLivraison.TabIndex = 2;
			this.chkClientBonDeLivraison.TabStop = false;
			this.chkClientBonDeLivraison.Text = "Peut créer et modifier des bons d\'installation / livraison";
			this.chkClientBonDeLivraison.UseVisualStyleBackColor = true;
			//
			// chkClientFactureBonDeVente
			//
			this.chkClientFactureBonDeVente.AutoSize = true;
			this.chkClientFactureBonDeVente.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkClientFactureBonDeVente.Location = new System.Drawing.Point(22, 106);
			this.chkClientFactureBonDeVente.Name = "chkClientFactureBonDeVente";
			this.chkClientFactureBonDeVente.Size = new System.Drawing.Size(269, 19);
			this.chkClientFactureBonDeVente.TabIndex = 8;
			this.chkClientFactureBonDeVente.TabStop = false;
			this.chkClientFactureBonDeVente.Text = "Peut rétrograder une facture en bon de vente";
			this.chkClientFactureBonDeVente.UseVisualStyleBackColor = true;
			//
			// chkClientPaiement
			//
			this.chkClientPaiement.AutoSize = true;
			this.chkClientPaiement.Location = new System.Drawing.Point(370, 57);
			this.chkClientPaiement.Name = "chkClientPaiement";
			this.chkClientPaiement.Size = new System.Drawing.Size(252, 19);
			this.chkClientPaiement.TabIndex = 4;
			this.chkClientPaiement.TabStop = false;
			this.chkClientPaiement.Text = "Effectuer un paiement dans la transaction";
			this.chkClientPaiement.UseVisualStyleBackColor = true;
			//
			// chkClientModifierFactureApresBonCommande
			//
			this.chkClientModifierFactureApresBonCommande.Location = new System.Drawing.Point(370, 21);
			this.chkClientModifierFactureApresBonCommande.Name = "chkClientModifierFactureApresBonCommande";
			this.chkClientModifierFactureApresBonCommande.Size = new System.Drawing.Size(304, 37);
			this.chkClientModifierFactureApresBonCommande.TabIndex = 11;
			this.chkClientModifierFactureApresBonCommande.TabStop = false;
			this.chkClientModifierFactureApresBonCommande.Text = "Modifier la quantité vendue d\'un produit après qu\'il ait été commandé chez le fo" +
    "urnisseur ou expédié";
			this.chkClientModifierFactureApresBonCommande.UseVisualStyleBackColor = true;
			//
			// chkClientProfitabilite
			//
			this.chkClientProfitabilite.AutoSize = true;
			this.chkClientProfitabilite.Location = new System.Drawing.Point(700, 21);
			this.chkClientProfitabilite.Name = "chkClientProfitabilite";
			this.chkClientProfitabilite.Size = new System.Drawing.Size(87, 19);
			this.chkClientProfitabilite.TabIndex = 3;
			this.chkClientProfitabilite.TabStop = false;
			this.chkClientProfitabilite.Text = global::RENSATIX.Strings.en_CA.ParametreUsagers.Profitabilite;
			this.chkClientProfitabilite.UseVisualStyleBackColor = true;
			this.chkClientProfitabilite.CheckedChanged += new System.EventHandler(this.chkClientProfitabilite_CheckedChanged);
			//
			// chkClientAnnnulerFacture
			//
			this.chkClientAnnnulerFacture.AutoSize = true;
			this.chkClientAnnnulerFacture.Location = new System.Drawing.Point(22, 128);
			this.chkClientAnnnulerFacture.Name = "chkClientAnnnulerFacture";
			this.chkClientAnnnulerFacture.Size = new System.Drawing.Size(293, 19);
			this.chkClientAnnnulerFacture.TabIndex = 9;
			this.chkClientAnnnulerFacture.TabStop = false;
			this.chkClientAnnnulerFacture.Text = "Peut annuler une soumission ou un bon de vente";
			this.chkClientAnnnulerFacture.UseVisualStyleBackColor = true;
			//
			// chkPermissionSpecialeProfitabilite
			//
			this.chkPermissionSpecialeProfitabilite.Enabled = false;
			this.chkPermissionSpecialeProfitabilite.Location = new System.Drawing.Point(731, 40);
			this.chkPermissionSpecialeProfitabilite.Name = "chkPermissionSpecialeProfitabilite";
			this.chkPermissionSpecialeProfitabilite.Size = new System.Drawing.Size(374, 35);
			this.chkPermissionSpecialeProfitabilite.TabIndex = 37;
			this.chkPermissionSpecialeProfitabilite.Text = "Autoriser à gérer les provisions de transport à partir de la profitabilité et aut" +
    "oriser à ne pas prendre le profit sur le transport";
			this.chkPermissionSpecialeProfitabilite.UseVisualStyleBackColor = true;
			//
			// btnHelpVentesBonDeCommande
			//
			this.btnHelpVentesBonDeCommande.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelpVentesBonDeCommande.FlatAppearance.BorderSize = 0;
			this.btnHelpVentesBonDeCommande.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHelpVentesBonDeCommande.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpVentesBonDeCommande.Image")));
			this.btnHelpVentesBonDeCommande.Location = new System.Drawing.Point(-1, 26);
			this.btnHelpVentesBonDeCommande.Name = "btnHelpVentesBonDeCommande";
			this.btnHelpVentesBonDeCommande.Size = new System.Drawing.Size(25, 23);
			this.btnHelpVentesBonDeCommande.TabIndex = 231;
			this.btnHelpVentesBonDeCommande.TabStop = false;
			this.btnHelpVentesBonDeCommande.UseVisualStyleBackColor = true;
			this.btnHelpVentesBonDeCommande.Click += new System.EventHandler(this.btnHelpVentesBonDeCommande_Click);
			//
			// qTabPage1
			//
			this.qTabPage1.Controls.Add(this.chkModifierBonventeImporteLogicielEstimation);
			this.qTabPage1.Controls.Add(this.label35);
			this.qTabPage1.Controls.Add(this.chkPaiementComptoir);
			this.qTabPage1.Controls.Add(this.chkCreationModifListePrix);
			this.qTabPage1.Controls.Add(this.label19);
			this.qTabPage1.Controls.Add(this.label20);
			this.qTabPage1.Controls.Add(this.chkModifierCoutSoum);
			this.qTabPage1.Controls.Add(this.chkCrediterFactDirecte);
			this.qTabPage1.Controls.Add(this.chkRetourMarchandise);
		}
    }
}
