/*
 * Configures the transaction form's toolbars, detail-entry fields, context menu, virtual-mode
 * detail grid and bottom tabs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Properties;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Each string key passed to resources01.GetObject must match an entry in this form's
        /// resource file.
        /// </summary>
        private void InitializeComponentPart2()
        {
            var resources01 = new System.ComponentModel.ComponentResourceManager(typeof(frmTransaction2));

            qitmFacturer.Title = "Facturation";
            qitmFacturer.MenuItemActivated += qitmFacturer_MenuItemActivated;

            qitmAvisera.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmAvisera.Icon")));
            qitmAvisera.Title = "Avisera";
            qitmAvisera.Visible = false;
            qitmAvisera.MenuItemActivated += qitmAvisera_MenuItemActivated;
           
            qToolBar4.Configuration.CanClose = false;
            qToolBar4.Configuration.CanCustomize = false;
            qToolBar4.Configuration.CanFloat = false;
            qToolBar4.Configuration.CanMove = false;
            qToolBar4.Configuration.ExpandOnItemClick = true;
            qToolBar4.Enabled = false;
            qToolBar4.Location = new System.Drawing.Point(125, 129);
            qToolBar4.Name = "qToolBar4";
            qToolBar4.PersistGuid = new System.Guid("c360f36b-eb8b-4e8c-8f06-a8a1a5061d5a");
            qToolBar4.RequestedPosition = 121;
            qToolBar4.RowIndex = 0;
            qToolBar4.Size = new System.Drawing.Size(373, 30);
            qToolBar4.TabIndex = 1;
            qToolBar4.TabStop = false;
            qToolBar4.Text = "qToolBar4";
            qToolBar4.ToolBarIndex = 0;
            qToolBar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmHoraireTransaction,
            this.qitmProfitabilite,
            this.qitmCommandePoseur});

            qitmHoraireTransaction.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmHoraireTransaction.Icon")));
            qitmHoraireTransaction.Title = "Horaire";
            qitmHoraireTransaction.MenuItemActivated += qitmHoraireTransaction_MenuItemActivated;

            qitmProfitabilite.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmProfitabilite.Icon")));
            qitmProfitabilite.Title = "Profitabilité";
            qitmProfitabilite.MenuItemActivated += qitmProfitabilite_MenuItemActivated;

            qitmCommandePoseur.CloseMenuOnActivate = false;
            qitmCommandePoseur.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmCommandePoseur.Icon")));
            qitmCommandePoseur.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmCommandePoseur2,
            this.qitmDemandeService,
            this.qitmStatistique});
            qitmCommandePoseur.Title = "Gestion de la main d'oeuvre";

            qitmCommandePoseur2.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmCommandePoseur2.Icon")));
            qitmCommandePoseur2.Title = "Octroie des heures / Sous-traitance";
            qitmCommandePoseur2.MenuItemActivated += qitmCommandePoseur_MenuItemActivated;

            qitmDemandeService.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmDemandeService.Icon")));
            qitmDemandeService.Title = "Demande de service";
            qitmDemandeService.MenuItemActivated += qitmDemandeService_MenuItemActivated;

            qitmStatistique.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmStatistique.Icon")));
            qitmStatistique.Title = "Statistiques";
            qitmStatistique.MenuItemActivated += qitmStatistique_MenuItemActivated;

            qToolBar3.Configuration.CanClose = false;
            qToolBar3.Configuration.CanCustomize = false;
            qToolBar3.Configuration.CanFloat = false;
            qToolBar3.Configuration.CanMove = false;
            qToolBar3.Configuration.IconSpacing = new Qios.DevSuite.Components.QSpacing(1, 5);
            qToolBar3.Enabled = false;
            qToolBar3.Location = new System.Drawing.Point(2, 129);
            qToolBar3.Name = "qToolBar3";
            qToolBar3.PersistGuid = new System.Guid("80ec905c-f552-46a1-8695-eaf2ca636876");
            qToolBar3.RequestedPosition = 2;
            qToolBar3.RowIndex = 0;
            qToolBar3.Size = new System.Drawing.Size(117, 28);
            qToolBar3.TabIndex = 0;
            qToolBar3.TabStop = false;
            qToolBar3.Text = "qToolBar3";
            qToolBar3.ToolBarIndex = 0;
            qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmLigneVide,
            this.qitmAjouterAuGroupe,
            this.qitmRetirerDuGroupe,
            this.qitmRafraichir});
            
            qitmLigneVide.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmLigneVide.Icon")));
            qitmLigneVide.Title = "";
            qitmLigneVide.ToolTip = "Insérer une ligne vide";
            qitmLigneVide.MenuItemActivated += qitmLigneVide_MenuItemActivated;

            qitmAjouterAuGroupe.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmAjouterAuGroupe.Icon")));
            qitmAjouterAuGroupe.ToolTip = "Ajouter au groupe";
            qitmAjouterAuGroupe.MenuItemActivated += qitmAjouterAuGroupe_MenuItemActivated;

            qitmRetirerDuGroupe.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmRetirerDuGroupe.Icon")));
            qitmRetirerDuGroupe.ToolTip = "Retirer du groupe";
            qitmRetirerDuGroupe.MenuItemActivated += qitmRetirerDuGroupe_MenuItemActivated;

            qitmRafraichir.Icon = ((System.Drawing.Icon)(resources01.GetObject("qitmRafraichir.Icon")));
            qitmRafraichir.Title = "";
            qitmRafraichir.ToolTip = "Rafraîchir le tableau";
            qitmRafraichir.MenuItemActivated += qitmRafraichir_MenuItemActivated;

            imgListTabControl.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources01.GetObject("imgListTabControl.ImageStream"));
            imgListTabControl.TransparentColor = System.Drawing.Color.Transparent;
            imgListTabControl.Images.SetKeyName(0, "money.ico");
            imgListTabControl.Images.SetKeyName(1, "client_account_template.ico");
            imgListTabControl.Images.SetKeyName(2, "Tapis.ico");
            imgListTabControl.Images.SetKeyName(3, "page_link.ico");
            imgListTabControl.Images.SetKeyName(4, "cash_register_left.ico");
            imgListTabControl.Images.SetKeyName(5, "folders_explorer.ico");
            imgListTabControl.Images.SetKeyName(6, "headphone_mic.ico");
            imgListTabControl.Images.SetKeyName(7, "document_mark_as_final.png");
            imgListTabControl.Images.SetKeyName(8, "to_do_list_checked_1.ico");
            imgListTabControl.Images.SetKeyName(9, "Notif0.png");
            imgListTabControl.Images.SetKeyName(10, "inventory 16 x 16.ico");

            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 168);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(36, 15);
            this.label17.TabIndex = 39;
            this.label17.Text = "Code";

            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Enabled = false;
            this.txtProduit.Location = new System.Drawing.Point(76, 166);
            this.txtProduit.MaxLength = 40;
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(200, 21);
            this.txtProduit.TabIndex = 4;
            this.txtProduit.TextChanged += new System.EventHandler(this.txtProduit_TextChanged);
            this.txtProduit.Validating += new System.ComponentModel.CancelEventHandler(this.txtProduit_Validating);

            this.btnRechercherProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherProduit.Enabled = false;
            this.btnRechercherProduit.FlatAppearance.BorderSize = 0;
            this.btnRechercherProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherProduit.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherProduit.Location = new System.Drawing.Point(282, 165);
            this.btnRechercherProduit.Name = "btnRechercherProduit";
            this.btnRechercherProduit.Size = new System.Drawing.Size(27, 23);
            this.btnRechercherProduit.TabIndex = 40;
            this.btnRechercherProduit.TabStop = false;
            this.btnRechercherProduit.UseVisualStyleBackColor = true;
            this.btnRechercherProduit.Click += new System.EventHandler(this.btnRechercherProduit_Click);

            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.CueText = "Fournisseur";
            this.txtFournisseur.Enabled = false;
            this.txtFournisseur.Location = new System.Drawing.Point(926, 166);
            this.txtFournisseur.MaxLength = 255;
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(217, 21);
            this.txtFournisseur.TabIndex = 11;
            this.txtFournisseur.TextChanged += new System.EventHandler(this.txtFournisseur_TextChanged);
            this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);

            this.btnEnregistrerLigneDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerLigneDetail.Enabled = false;
            this.btnEnregistrerLigneDetail.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerLigneDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerLigneDetail.Image = ((System.Drawing.Image)(resources01.GetObject("btnEnregistrerLigneDetail.Image")));
            this.btnEnregistrerLigneDetail.Location = new System.Drawing.Point(1180, 165);
            this.btnEnregistrerLigneDetail.Name = "btnEnregistrerLigneDetail";
            this.btnEnregistrerLigneDetail.Size = new System.Drawing.Size(27, 23);
            this.btnEnregistrerLigneDetail.TabIndex = 15;
            this.btnEnregistrerLigneDetail.UseVisualStyleBackColor = true;
            this.btnEnregistrerLigneDetail.Click += new System.EventHandler(this.btnEnregistrerLigneDetail_Click);

            this.btnReinitialiserLigneDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiserLigneDetail.Enabled = false;
            this.btnReinitialiserLigneDetail.FlatAppearance.BorderSize = 0;
            this.btnReinitialiserLigneDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
             this.btnReinitialiserLigneDetail.Image = global::RENSATIX.Properties.Resources.Undo___petit1;
            this.btnReinitialiserLigneDetail.Location = new System.Drawing.Point(1180, 190);
            this.btnReinitialiserLigneDetail.Name = "btnReinitialiserLigneDetail";
            this.btnReinitialiserLigneDetail.Size = new System.Drawing.Size(27, 23);
            this.btnReinitialiserLigneDetail.TabIndex = 10;
            this.btnReinitialiserLigneDetail.TabStop = false;
            this.btnReinitialiserLigneDetail.UseVisualStyleBackColor = true;
            this.btnReinitialiserLigneDetail.Click += new System.EventHandler(this.btnReinitialiserLigneDetail_Click);

            this.btnSupprimerLigneDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupprimerLigneDetail.Enabled = false;
            this.btnSupprimerLigneDetail.FlatAppearance.BorderSize = 0;
            this.btnSupprimerLigneDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupprimerLigneDetail.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnSupprimerLigneDetail.Location = new System.Drawing.Point(1209, 190);
            this.btnSupprimerLigneDetail.Name = "btnSupprimerLigneDetail";
            this.btnSupprimerLigneDetail.Size = new System.Drawing.Size(27, 23);
            this.btnSupprimerLigneDetail.TabIndex = 11;
            this.btnSupprimerLigneDetail.TabStop = false;
            this.btnSupprimerLigneDetail.UseVisualStyleBackColor = true;
            this.btnSupprimerLigneDetail.Click += new System.EventHandler(this.btnSupprimerLigneDetail_Click);

            this.btnRechercherFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFourn.Enabled = false;
            this.btnRechercherFourn.FlatAppearance.BorderSize = 0;
            this.btnRechercherFourn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFourn.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFourn.Location = new System.Drawing.Point(1147, 165);
            this.btnRechercherFourn.Name = "btnRechercherFourn";
            this.btnRechercherFourn.Size = new System.Drawing.Size(27, 23);
            this.btnRechercherFourn.TabIndex = 46;
            this.btnRechercherFourn.TabStop = false;
            this.btnRechercherFourn.UseVisualStyleBackColor = true;
            this.btnRechercherFourn.Click += new System.EventHandler(this.btnRechercherFourn_Click);

            this.txtPrix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrix.Enabled = false;
            this.txtPrix.Location = new System.Drawing.Point(706, 166);
            this.txtPrix.MaxLength = 20;
            this.txtPrix.Name = "txtPrix";
            this.txtPrix.Size = new System.Drawing.Size(70, 21);
            this.txtPrix.TabIndex = 9;
            this.txtPrix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrix.TextChanged += new System.EventHandler(this.txtPrix_TextChanged);
            this.txtPrix.Enter += new System.EventHandler(this.txtPrix_Enter);
            this.txtPrix.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrix_Validating);

            this.lblPrix.Location = new System.Drawing.Point(670, 168);
            this.lblPrix.Name = "lblPrix";
            this.lblPrix.Size = new System.Drawing.Size(37, 31);
            this.lblPrix.TabIndex = 48;
            this.lblPrix.Text = "Prix";
            this.lblPrix.Click += new System.EventHandler(this.lblPrix_Click);

            this.txtCout.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCout.Enabled = false;
            this.txtCout.Location = new System.Drawing.Point(597, 166);
            this.txtCout.MaxLength = 20;
            this.txtCout.Name = "txtCout";
            this.txtCout.Size = new System.Drawing.Size(70, 21);
            this.txtCout.TabIndex = 8;
            this.txtCout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCout.Visible = false;
            this.txtCout.Validating += new System.ComponentModel.CancelEventHandler(this.txtCout_Validating);

            this.lblCout.AutoSize = true;
            this.lblCout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCout.Location = new System.Drawing.Point(559, 168);
            this.lblCout.Name = "lblCout";
            this.lblCout.Size = new System.Drawing.Size(32, 15);
            this.lblCout.TabIndex = 50;
            this.lblCout.Text = "Coût";
            this.lblCout.Click += new System.EventHandler(this.lblCout_Click);

            this.txtQte.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtQte.Enabled = false;
            this.txtQte.Location = new System.Drawing.Point(368, 166);
            this.txtQte.MaxLength = 20;
            this.txtQte.Name = "txtQte";
            this.txtQte.Size = new System.Drawing.Size(70, 21);
            this.txtQte.TabIndex = 6;
            this.txtQte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQte.TextChanged += new System.EventHandler(this.txtQte_TextChanged);
            this.txtQte.Validating += new System.ComponentModel.CancelEventHandler(this.txtQte_Validating);

            this.lblChangerQteApresComm.AutoSize = true;
            this.lblChangerQteApresComm.Location = new System.Drawing.Point(339, 168);
            this.lblChangerQteApresComm.Name = "lblChangerQteApresComm";
            this.lblChangerQteApresComm.Size = new System.Drawing.Size(26, 15);
            this.lblChangerQteApresComm.TabIndex = 52;
            this.lblChangerQteApresComm.Text = "Qté";
            this.lblChangerQteApresComm.Click += new System.EventHandler(this.lblChangerQteApresComm_Click);

            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Enabled = false;
            this.txtDescription.Location = new System.Drawing.Point(76, 190);
            this.txtDescription.MaximumSize = new System.Drawing.Size(562, 21);
            this.txtDescription.MaxLength = 1000;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(362, 21);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.EnabledChanged += new System.EventHandler(this.txtDescription_EnabledChanged);
            this.txtDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription_KeyDown);
            this.txtDescription.Validating += new System.ComponentModel.CancelEventHandler(this.txtDescription_Validating);

            this.lblDescription.AutoSize = true;
            this.lblDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescription.Location = new System.Drawing.Point(6, 192);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 15);
            this.lblDescription.TabIndex = 55;
            this.lblDescription.Text = "Description";
            this.lblDescription.Click += new System.EventHandler(this.lblDescription_Click);

            this.txtEscompte.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEscompte.Enabled = false;
            this.txtEscompte.Location = new System.Drawing.Point(843, 166);
            this.txtEscompte.MaxLength = 20;
            this.txtEscompte.Name = "txtEscompte";
            this.txtEscompte.Size = new System.Drawing.Size(70, 21);
            this.txtEscompte.TabIndex = 10;
            this.txtEscompte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEscompte.Validating += new System.ComponentModel.CancelEventHandler(this.txtEscompte_Validating);

            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(785, 168);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(52, 15);
            this.label24.TabIndex = 60;
            this.label24.Text = "Esc. (%)";

            this.txtNote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNote.Enabled = false;
            this.txtNote.Location = new System.Drawing.Point(483, 190);
            this.txtNote.MaxLength = 255;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(354, 21);
            this.txtNote.TabIndex = 12;

            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(448, 192);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(33, 15);
            this.label25.TabIndex = 62;
            this.label25.Text = "Note";

            this.btnPieces.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPieces.Enabled = false;
            this.btnPieces.FlatAppearance.BorderSize = 0;
            this.btnPieces.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPieces.Image = ((System.Drawing.Image)(resources01.GetObject("btnPieces.Image")));
            this.btnPieces.Location = new System.Drawing.Point(1149, 190);
            this.btnPieces.Name = "btnPieces";
            this.btnPieces.Size = new System.Drawing.Size(25, 20);
            this.btnPieces.TabIndex = 8;
            this.btnPieces.TabStop = false;
            this.btnPieces.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPieces.UseVisualStyleBackColor = true;
            this.btnPieces.Click += new System.EventHandler(this.btnPieces_Click);
            
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources01.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "form_design.ico");
            this.imgColumnHeader.Images.SetKeyName(1, "wishlist_add.ico");
            this.imgColumnHeader.Images.SetKeyName(2, "Role+Flatbelt16X16.ico");
            this.imgColumnHeader.Images.SetKeyName(3, "cash_stack.ico");
            this.imgColumnHeader.Images.SetKeyName(4, "shop.ico");
            this.imgColumnHeader.Images.SetKeyName(5, "role.ico");
            this.imgColumnHeader.Images.SetKeyName(6, "fabrication.ico");

            this.lblCompteOuvert.AutoSize = true;
            this.lblCompteOuvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteOuvert.Location = new System.Drawing.Point(567, 99);
            this.lblCompteOuvert.Name = "lblCompteOuvert";
            this.lblCompteOuvert.Size = new System.Drawing.Size(143, 15);
            this.lblCompteOuvert.TabIndex = 64;
            this.lblCompteOuvert.Text = "*** Compte ouvert ***";
            this.lblCompteOuvert.Visible = false;

            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(448, 168);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(27, 15);
            this.label20.TabIndex = 65;
            this.label20.Text = "UM";

            this.cmbUM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUM.Enabled = false;
            this.cmbUM.FormattingEnabled = true;
            this.cmbUM.Location = new System.Drawing.Point(483, 166);
            this.cmbUM.Name = "cmbUM";
            this.cmbUM.Size = new System.Drawing.Size(70, 23);
            this.cmbUM.TabIndex = 7;

            this.mnuCtxTblDetail.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuCtxTblDetail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDiviserLigne,
            this.mnuModifierApresAvoirCommander,
            this.toolStripSeparator4,
            this.mnuAjouterAuGroupe,
            this.mnuRetirerDuGroupe,
            this.toolStripSeparator3,
            this.mnuModifierPriorite,
            this.mnuReserveUlterieure,
            this.toolStripSeparator1,
            this.mnuRetourMarchandise,
            this.mnuCrediterInstallation,
            this.mnuDemarreBonRetour,
            this.toolStripSeparator2,
            this.mnuAjouterDansEnsemble,
            this.mnuDiminuerDansEnsemble,
            toolStripSeparator5,
            this.mnuSupprimerDtl});
            this.mnuCtxTblDetail.Name = "mnuCtxTblDetail";
            this.mnuCtxTblDetail.Size = new System.Drawing.Size(248, 346);
            this.mnuDiviserLigne.Image = ((System.Drawing.Image)(resources01.GetObject("mnuDiviserLigne.Image")));
            this.mnuDiviserLigne.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuDiviserLigne.Name = "mnuDiviserLigne";
            this.mnuDiviserLigne.Size = new System.Drawing.Size(247, 26);
            this.mnuDiviserLigne.Text = "Diviser la ligne";
            this.mnuDiviserLigne.Click += new System.EventHandler(this.mnuDiviserLigne_Click);
            
            // mnuModifierApresAvoirCommander
            this.mnuModifierApresAvoirCommander.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuModifierApresAvoirCommander.Name = "mnuModifierApresAvoirCommander";
            this.mnuModifierApresAvoirCommander.Size = new System.Drawing.Size(247, 26);
            this.mnuModifierApresAvoirCommander.Text = "Modifier après avoir commandé";
            this.mnuModifierApresAvoirCommander.Click += new System.EventHandler(this.mnuModifierApresAvoirCommander_Click);

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(244, 6);

            this.mnuAjouterAuGroupe.Image = ((System.Drawing.Image)(resources01.GetObject("mnuAjouterAuGroupe.Image")));
            this.mnuAjouterAuGroupe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAjouterAuGroupe.Name = "mnuAjouterAuGroupe";
            this.mnuAjouterAuGroupe.Size = new System.Drawing.Size(247, 26);
            this.mnuAjouterAuGroupe.Text = "Ajouter au groupe";
            this.mnuAjouterAuGroupe.Click += new System.EventHandler(this.mnuAjouterAuGroupe_Click);

            this.mnuRetirerDuGroupe.Image = ((System.Drawing.Image)(resources01.GetObject("mnuRetirerDuGroupe.Image")));
            this.mnuRetirerDuGroupe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuRetirerDuGroupe.Name = "mnuRetirerDuGroupe";
            this.mnuRetirerDuGroupe.Size = new System.Drawing.Size(247, 26);
            this.mnuRetirerDuGroupe.Text = "Retirer du groupe";
            this.mnuRetirerDuGroupe.Click += new System.EventHandler(this.mnuRetirerDuGroupe_Click);

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(244, 6);

            this.mnuModifierPriorite.Image = ((System.Drawing.Image)(resources01.GetObject("mnuModifierPriorite.Image")));
            this.mnuModifierPriorite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuModifierPriorite.Name = "mnuModifierPriorite";
            this.mnuModifierPriorite.Size = new System.Drawing.Size(247, 26);
            this.mnuModifierPriorite.Text = "Modifier votre priorité";
            this.mnuModifierPriorite.Click += new System.EventHandler(this.mnuModifierPriorite_Click);
            
            this.mnuReserveUlterieure.Image = ((System.Drawing.Image)(resources01.GetObject("mnuReserveUlterieure.Image")));
            this.mnuReserveUlterieure.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuReserveUlterieure.Name = "mnuReserveUlterieure";
            this.mnuReserveUlterieure.Size = new System.Drawing.Size(247, 26);
            this.mnuReserveUlterieure.Text = "Réserver le stock ultérieurement";
            this.mnuReserveUlterieure.Click += new System.EventHandler(this.mnuReserveUlterieure_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(244, 6);

            this.mnuRetourMarchandise.Image = ((System.Drawing.Image)(resources01.GetObject("mnuRetourMarchandise.Image")));
            this.mnuRetourMarchandise.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuRetourMarchandise.Name = "mnuRetourMarchandise";
            this.mnuRetourMarchandise.Size = new System.Drawing.Size(247, 26);
            this.mnuRetourMarchandise.Text = "Retour de marchandise";
            this.mnuRetourMarchandise.Click += new System.EventHandler(this.mnuRetourMarchandise_Click);

            this.mnuCrediterInstallation.Image = ((System.Drawing.Image)(resources01.GetObject("mnuCrediterInstallation.Image")));
            this.mnuCrediterInstallation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuCrediterInstallation.Name = "mnuCrediterInstallation";
            this.mnuCrediterInstallation.Size = new System.Drawing.Size(247, 26);
            this.mnuCrediterInstallation.Text = "Créditer cette installation";
            this.mnuCrediterInstallation.Click += new System.EventHandler(this.mnuCrediterInstallation_Click);

            this.mnuDemarreBonRetour.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuDemarreBonRetour.Name = "mnuDemarreBonRetour";
            this.mnuDemarreBonRetour.Size = new System.Drawing.Size(247, 26);
            this.mnuDemarreBonRetour.Text = "Démarrer un bon de retour";
            this.mnuDemarreBonRetour.Visible = false;
            this.mnuDemarreBonRetour.Click += new System.EventHandler(this.mnuDemarreBonRetour_Click);

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(244, 6);

            this.mnuAjouterDansEnsemble.Image = ((System.Drawing.Image)(resources01.GetObject("mnuAjouterDansEnsemble.Image")));
            this.mnuAjouterDansEnsemble.Name = "mnuAjouterDansEnsemble";
            this.mnuAjouterDansEnsemble.Size = new System.Drawing.Size(247, 26);
            this.mnuAjouterDansEnsemble.Text = "Ajouter une quantité";
            this.mnuAjouterDansEnsemble.Click += new System.EventHandler(this.mnuAjouterDansEnsemble_Click);

            this.mnuDiminuerDansEnsemble.Image = ((System.Drawing.Image)(resources01.GetObject("mnuDiminuerDansEnsemble.Image")));
            this.mnuDiminuerDansEnsemble.Name = "mnuDiminuerDansEnsemble";
            this.mnuDiminuerDansEnsemble.Size = new System.Drawing.Size(247, 26);
            this.mnuDiminuerDansEnsemble.Text = "Diminuer la quantité";
            this.mnuDiminuerDansEnsemble.Click += new System.EventHandler(this.mnuDiminuerDansEnsemble_Click);

            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(244, 6);
            
            this.mnuSupprimerDtl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuSupprimerDtl.Name = "mnuSupprimerDtl";
            this.mnuSupprimerDtl.Size = new System.Drawing.Size(247, 26);
            this.mnuSupprimerDtl.Text = "Supprimer cette ligne de détail";
            this.mnuSupprimerDtl.Visible = false;
            this.mnuSupprimerDtl.Click += new System.EventHandler(this.mnuSupprimerDtl_Click);


            this.btnViderEcran.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViderEcran.FlatAppearance.BorderSize = 0;
            this.btnViderEcran.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViderEcran.Image = ((System.Drawing.Image)(resources01.GetObject("btnViderEcran.Image")));
            this.btnViderEcran.Location = new System.Drawing.Point(216, 67);
            this.btnViderEcran.Name = "btnViderEcran";
            this.btnViderEcran.Size = new System.Drawing.Size(27, 23);
            this.btnViderEcran.TabIndex = 66;
            this.btnViderEcran.TabStop = false;
            this.btnViderEcran.UseVisualStyleBackColor = true;
            this.btnViderEcran.Click += new System.EventHandler(this.btnViderEcran_Click);

            this.txtPieces.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPieces.CueText = "Pièces";
            this.txtPieces.Enabled = false;
            this.txtPieces.Location = new System.Drawing.Point(843, 190);
            this.txtPieces.Name = "txtPieces";
            this.txtPieces.Size = new System.Drawing.Size(300, 21);
            this.txtPieces.TabIndex = 13;
          
            this.btnInstallationDetaille.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstallationDetaille.Enabled = false;
            this.btnInstallationDetaille.FlatAppearance.BorderSize = 0;
            this.btnInstallationDetaille.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstallationDetaille.Image = ((System.Drawing.Image)(resources01.GetObject("btnInstallationDetaille.Image")));
            this.btnInstallationDetaille.Location = new System.Drawing.Point(306, 165);
            this.btnInstallationDetaille.Name = "btnInstallationDetaille";
            this.btnInstallationDetaille.Size = new System.Drawing.Size(27, 23);
            this.btnInstallationDetaille.TabIndex = 67;
            this.btnInstallationDetaille.TabStop = false;
            this.btnInstallationDetaille.UseVisualStyleBackColor = true;
            this.btnInstallationDetaille.Visible = false;
            this.btnInstallationDetaille.Click += new System.EventHandler(this.btnInstallationDetaille_Click);

            this.qitmOuvrirGeoLocTransaction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.qitmOuvrirGeoLocTransaction.FlatAppearance.BorderSize = 0;
            this.qitmOuvrirGeoLocTransaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.qitmOuvrirGeoLocTransaction.Image = RENSATIX.Properties.Resources.map_add;
            this.qitmOuvrirGeoLocTransaction.Location = new System.Drawing.Point(388, 93);
            this.qitmOuvrirGeoLocTransaction.Name = "qitmOuvrirGeoLocTransaction";
            this.qitmOuvrirGeoLocTransaction.Size = new System.Drawing.Size(27, 23);
            this.qitmOuvrirGeoLocTransaction.TabIndex = 281;
            this.qitmOuvrirGeoLocTransaction.TabStop = false;
            this.toolTip1.SetToolTip(this.qitmOuvrirGeoLocTransaction, "Définir une zone GPS pour la transaction");
            this.qitmOuvrirGeoLocTransaction.UseVisualStyleBackColor = true;
            this.qitmOuvrirGeoLocTransaction.Click += new System.EventHandler(this.qitmOuvrirGeoLocTransaction_Click);

            this.dtpDateRequise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDateRequise.CalendrierOuvert = false;
            this.dtpDateRequise.Date = new System.DateTime(2017, 3, 20, 0, 0, 0, 0);
            this.dtpDateRequise.DateSaisie = null;
            this.dtpDateRequise.DateTexte = null;
            this.dtpDateRequise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateRequise.FormatAfficheDate = null;
            this.dtpDateRequise.Location = new System.Drawing.Point(1086, 96);
            this.dtpDateRequise.Margin = new System.Windows.Forms.Padding(4);
            this.dtpDateRequise.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpDateRequise.Name = "dtpDateRequise";
            this.dtpDateRequise.Size = new System.Drawing.Size(140, 27);
            this.dtpDateRequise.TabIndex = 3;

            this.dtpDateTransac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDateTransac.CalendrierOuvert = false;
            this.dtpDateTransac.Date = new System.DateTime(2017, 3, 20, 0, 0, 0, 0);
            this.dtpDateTransac.DateSaisie = null;
            this.dtpDateTransac.DateTexte = null;
            this.dtpDateTransac.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateTransac.FormatAfficheDate = null;
            this.dtpDateTransac.Location = new System.Drawing.Point(1086, 68);
            this.dtpDateTransac.Margin = new System.Windows.Forms.Padding(4);
            this.dtpDateTransac.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateTransac.Name = "dtpDateTransac";
            this.dtpDateTransac.Size = new System.Drawing.Size(140, 23);
            this.dtpDateTransac.TabIndex = 2;

            this.btnStoreToile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStoreToile.FlatAppearance.BorderSize = 0;
            this.btnStoreToile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStoreToile.Image = ((System.Drawing.Image)(resources01.GetObject("btnStoreToile.Image")));
            this.btnStoreToile.Location = new System.Drawing.Point(306, 165);
            this.btnStoreToile.Name = "btnStoreToile";
            this.btnStoreToile.Size = new System.Drawing.Size(27, 23);
            this.btnStoreToile.TabIndex = 69;
            this.btnStoreToile.TabStop = false;
            this.btnStoreToile.UseVisualStyleBackColor = true;
            this.btnStoreToile.Visible = false;
            this.btnStoreToile.Click += new System.EventHandler(this.btnStoreToile_Click);

            this.pnlStatutCommande.Controls.Add(this.lblDateExpedition);
            this.pnlStatutCommande.Controls.Add(this.cmbStatutCommande);
            this.pnlStatutCommande.Controls.Add(this.dtpDateExpedition);
            this.pnlStatutCommande.Location = new System.Drawing.Point(840, 189);
            this.pnlStatutCommande.Name = "pnlStatutCommande";
            this.pnlStatutCommande.Size = new System.Drawing.Size(340, 25);
            this.pnlStatutCommande.TabIndex = 14;
            this.pnlStatutCommande.TabStop = true;
            this.pnlStatutCommande.Visible = false;

            this.lblDateExpedition.AutoSize = true;
            this.lblDateExpedition.Location = new System.Drawing.Point(127, 3);
            this.lblDateExpedition.Name = "lblDateExpedition";
            this.lblDateExpedition.Size = new System.Drawing.Size(59, 15);
            this.lblDateExpedition.TabIndex = 49;
            this.lblDateExpedition.Text = "Date exp.";

            this.cmbStatutCommande.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatutCommande.FormattingEnabled = true;
            this.cmbStatutCommande.Location = new System.Drawing.Point(3, 0);
            this.cmbStatutCommande.Name = "cmbStatutCommande";
            this.cmbStatutCommande.Size = new System.Drawing.Size(118, 23);
            this.cmbStatutCommande.TabIndex = 1;

            this.dtpDateExpedition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDateExpedition.CalendrierOuvert = false;
            this.dtpDateExpedition.Date = new System.DateTime(2017, 3, 20, 0, 0, 0, 0);
            this.dtpDateExpedition.DateSaisie = null;
            this.dtpDateExpedition.DateTexte = null;
            this.dtpDateExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateExpedition.FormatAfficheDate = null;
            this.dtpDateExpedition.Location = new System.Drawing.Point(189, 1);
            this.dtpDateExpedition.Margin = new System.Windows.Forms.Padding(4);
            this.dtpDateExpedition.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateExpedition.Name = "dtpDateExpedition";
            this.dtpDateExpedition.Size = new System.Drawing.Size(136, 23);
            this.dtpDateExpedition.TabIndex = 2;
                
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.AlternatingRowsDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDetail.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCommandeFS,
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColQteVendue,
            this.ColQteExpedie,
            this.ColQteReserve,
            this.ColUM,
            this.ColPrixUnitaire,
            this.ColEscompte,
            this.ColPrix,
            this.ColTotal,
            this.ColMesurer,
            this.ColTransfert,
            this.ColCommander,
            this.ColFabrication,
            this.ColLivrer,
            this.ColFacturer,
            this.ColStatut});
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.Location = new System.Drawing.Point(0, 217);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowHeadersWidth = 51;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDetail.Size = new System.Drawing.Size(1236, 314);
            this.dgvDetail.TabIndex = 53;
            this.dgvDetail.TabStop = false;
            this.dgvDetail.VirtualMode = true;
            this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
            this.dgvDetail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellContentClick);
            this.dgvDetail.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellDoubleClick);
            this.dgvDetail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDetail_CellFormatting);
            this.dgvDetail.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_CellMouseClick);
            this.dgvDetail.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvDetail_CellPainting);
            this.dgvDetail.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetail_CellValueNeeded);
            this.dgvDetail.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetail_CellValuePushed);
            this.dgvDetail.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_ColumnHeaderMouseClick);
            this.dgvDetail.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_ColumnHeaderMouseDoubleClick);
            this.dgvDetail.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDetail_DataError);
            this.dgvDetail.SelectionChanged += new System.EventHandler(this.dgvDetail_SelectionChanged);

            this.ColCommandeFS.HeaderText = "";
            this.ColCommandeFS.MinimumWidth = 6;
            this.ColCommandeFS.Name = "ColCommandeFS";
            this.ColCommandeFS.Width = 20;

            var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColLigne.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColLigne.HeaderText = "";
            this.ColLigne.MinimumWidth = 6;
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColLigne.Width = 30;

            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            var dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColProduit.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColProduit.FillWeight = 0.25F;
            this.ColProduit.HeaderText = "Produit/Stock";
            this.ColProduit.MinimumWidth = 6;
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            var dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDescription.FillWeight = 0.55F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.MinimumWidth = 6;
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

            var dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColQteVendue.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteVendue.HeaderText = "Qté vendue";
            this.ColQteVendue.MinimumWidth = 6;
            this.ColQteVendue.Name = "ColQteVendue";
            this.ColQteVendue.ReadOnly = true;
            this.ColQteVendue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColQteVendue.Width = 80;

            var dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColQteExpedie.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQteExpedie.HeaderText = "Qté préparée / octroyée";
            this.ColQteExpedie.MinimumWidth = 6;
            this.ColQteExpedie.Name = "ColQteExpedie";
            this.ColQteExpedie.ReadOnly = true;
            this.ColQteExpedie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColQteExpedie.Width = 80;

            var dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColQteReserve.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColQteReserve.HeaderText = "Qté réservée";
            this.ColQteReserve.MinimumWidth = 6;
            this.ColQteReserve.Name = "ColQteReserve";
            this.ColQteReserve.ReadOnly = true;
            this.ColQteReserve.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColQteReserve.Width = 80;

            var dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColUM.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColUM.HeaderText = "UM";
            this.ColUM.MinimumWidth = 6;
            this.ColUM.Name = "ColUM";
            this.ColUM.ReadOnly = true;
            this.ColUM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColUM.Width = 40;

            var dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColPrixUnitaire.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColPrixUnitaire.HeaderText = "Prix unitaire";
            this.ColPrixUnitaire.MinimumWidth = 6;
            this.ColPrixUnitaire.Name = "ColPrixUnitaire";
            this.ColPrixUnitaire.ReadOnly = true;
            this.ColPrixUnitaire.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColPrixUnitaire.Width = 80;

            var dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColEscompte.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColEscompte.HeaderText = "Esc.";
            this.ColEscompte.MinimumWidth = 6;
            this.ColEscompte.Name = "ColEscompte";
            this.ColEscompte.ReadOnly = true;
            this.ColEscompte.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColEscompte.Width = 50;

            var dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColPrix.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColPrix.HeaderText = "Prix de vente";
            this.ColPrix.MinimumWidth = 6;
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.ReadOnly = true;
            this.ColPrix.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColPrix.Width = 80;

            var dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.MinimumWidth = 6;
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColTotal.Width = 80;

            this.ColMesurer.HeaderText = "";
            this.ColMesurer.MinimumWidth = 6;
            this.ColMesurer.Name = "ColMesurer";
            this.ColMesurer.ReadOnly = true;
            this.ColMesurer.ToolTipText = "Mesurer";
            this.ColMesurer.Width = 20;

            this.ColTransfert.HeaderText = "";
            this.ColTransfert.MinimumWidth = 6;
            this.ColTransfert.Name = "ColTransfert";
            this.ColTransfert.Visible = false;
            this.ColTransfert.Width = 20;

            this.ColCommander.HeaderText = "";
            this.ColCommander.MinimumWidth = 6;
            this.ColCommander.Name = "ColCommander";
            this.ColCommander.ReadOnly = true;
            this.ColCommander.ToolTipText = "Commander";
            this.ColCommander.Width = 20;
            
            this.ColFabrication.HeaderText = "";
            this.ColFabrication.MinimumWidth = 6;
            this.ColFabrication.Name = "ColFabrication";
            this.ColFabrication.ToolTipText = "Envoyer en fabrication";
            this.ColFabrication.Width = 20;

            this.ColLivrer.HeaderText = "";
            this.ColLivrer.MinimumWidth = 6;
            this.ColLivrer.Name = "ColLivrer";
            this.ColLivrer.ReadOnly = true;
            this.ColLivrer.ToolTipText = "Bon de préparation";
            this.ColLivrer.Width = 20;

            this.ColFacturer.HeaderText = "";
            this.ColFacturer.MinimumWidth = 6;
            this.ColFacturer.Name = "ColFacturer";
            this.ColFacturer.ReadOnly = true;
            this.ColFacturer.ToolTipText = "Facturer";
            this.ColFacturer.Width = 20;

            this.ColStatut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            var dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStatut.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColStatut.FillWeight = 0.2F;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.MinimumWidth = 6;
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

            this.tabControlAdv1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControlAdv1.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControlAdv1.BeforeTouchSize = new System.Drawing.Size(1238, 200);
            this.tabControlAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv1.BorderWidth = 3;
            this.tabControlAdv1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.tabControlAdv1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.tabControlAdv1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.tabControlAdv1.Controls.Add(this.tabEntete);
            this.tabControlAdv1.Controls.Add(this.tabFacture);
            this.tabControlAdv1.Controls.Add(this.tabClient);
            this.tabControlAdv1.Controls.Add(this.tabInventaire);
            this.tabControlAdv1.Controls.Add(this.tabActivite);
            this.tabControlAdv1.Controls.Add(this.tabNote);
            this.tabControlAdv1.Controls.Add(this.tabPaiement);
            this.tabControlAdv1.Controls.Add(this.tabNotifications);
            this.tabControlAdv1.Controls.Add(this.tabAppelService);
            this.tabControlAdv1.Controls.Add(this.tabTransacAssociee);
            this.tabControlAdv1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlAdv1.FocusOnTabClick = false;
            this.tabControlAdv1.ImageList = this.imgListTabControl;
            this.tabControlAdv1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.tabControlAdv1.ItemSize = new System.Drawing.Size(25, 100);
            this.tabControlAdv1.Location = new System.Drawing.Point(0, 534);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.RotateTextWhenVertical = true;
            this.tabControlAdv1.Size = new System.Drawing.Size(1238, 200);
            this.tabControlAdv1.SizeMode = Syncfusion.Windows.Forms.Tools.TabSizeMode.Fixed;
            this.tabControlAdv1.TabIndex = 38;
            this.tabControlAdv1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.tabControlAdv1.TabStop = false;
            this.tabControlAdv1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.tabControlAdv1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.tabControlAdv1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.tabControlAdv1.SelectedIndexChanged += new System.EventHandler(this.tabControlAdv1_SelectedIndexChanged);

            this.tabEntete.Controls.Add(this.lblZoneTravailStatut);
            this.tabEntete.Controls.Add(this.qitmOuvrirGeoLocTransaction);
            this.tabEntete.Controls.Add(this.btnInfoReferent);
            this.tabEntete.Controls.Add(this.btnRechercheReferencement);
            this.tabEntete.Controls.Add(this.txtReferencement);
            this.tabEntete.Controls.Add(this.label66);
            this.tabEntete.Controls.Add(this.label22);
            this.tabEntete.Controls.Add(this.txtAutorisationTelnoTor);
            this.tabEntete.Controls.Add(this.btnEntenteDeTransport);
            this.tabEntete.Controls.Add(this.txtExpedieA4);
            this.tabEntete.Controls.Add(this.label62);
            this.tabEntete.Controls.Add(this.cmbDivisions);
            this.tabEntete.Controls.Add(this.customPanelTotal);
            this.tabEntete.Controls.Add(this.lblExpediaA);
            this.tabEntete.Controls.Add(this.txtExpedieA3);
            this.tabEntete.Controls.Add(this.txtExpedieA2);
            this.tabEntete.Controls.Add(this.txtExpedieA1);
            this.tabEntete.Controls.Add(this.txtNbrePorte);
            this.tabEntete.Controls.Add(this.label9);
            this.tabEntete.Controls.Add(this.cmbSuccursale);

        }
    }
}
