/*
 * Lays out the raw-data form: two date pickers, uppercase client/supplier/product/user fields with
 * search buttons and grey result labels, filter combos, two checked lists, a progress bar and a
 * hidden stop button, with every event wired to its handler.
 */
using System;
using System.Data;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX;

public partial class frmDonneesBrutes : QRibbonForm
{
    /// <summary>
    /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
    /// le contenu de cette méthode avec l'éditeur de code.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDonneesBrutes));
        this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
        this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
        this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
        this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
        this.qitmProduire = new Qios.DevSuite.Components.QToolItem(this.components);
        this.label1 = new System.Windows.Forms.Label();
        this.dtpDu = new ControlesRensatix.ChoixDate();
        this.dtpAu = new ControlesRensatix.ChoixDate();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.txtClient = new System.Windows.Forms.TextBox();
        this.btnRechercherClient = new System.Windows.Forms.Button();
        this.lblClient = new System.Windows.Forms.Label();
        this.lblFournisseur = new System.Windows.Forms.Label();
        this.btnRechercherFournisseur = new System.Windows.Forms.Button();
        this.txtFournisseur = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.lblProduit = new System.Windows.Forms.Label();
        this.btnRechercherProduit = new System.Windows.Forms.Button();
        this.txtProduit = new System.Windows.Forms.TextBox();
        this.label6 = new System.Windows.Forms.Label();
        this.lblUsager = new System.Windows.Forms.Label();
        this.btnRechercherUsager = new System.Windows.Forms.Button();
        this.txtUsager = new System.Windows.Forms.TextBox();
        this.label7 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.cmbCategorie = new System.Windows.Forms.ComboBox();
        this.cmbTypeVente = new System.Windows.Forms.ComboBox();
        this.label8 = new System.Windows.Forms.Label();
        this.chkDonneesBrutes = new System.Windows.Forms.CheckedListBox();
        this.progressBar1 = new System.Windows.Forms.ProgressBar();
        this.lblModuleEnCours = new System.Windows.Forms.Label();
        this.cmbSuccursale = new System.Windows.Forms.ComboBox();
        this.label9 = new System.Windows.Forms.Label();
        this.chkJumeler = new System.Windows.Forms.CheckedListBox();
        this.btnArreter = new Qios.DevSuite.Components.QButton();
        this.label10 = new System.Windows.Forms.Label();
        this.btnAide = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
        this.SuspendLayout();
        // 
        // qRibbonCaption1
        // 
        this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
        this.qRibbonCaption1.Name = "qRibbonCaption1";
        this.qRibbonCaption1.Size = new System.Drawing.Size(1002, 28);
        this.qRibbonCaption1.TabIndex = 34;
        this.qRibbonCaption1.Text = "Données brutes";
        // 
        // qToolBar1
        // 
        this.qToolBar1.Configuration.CanClose = false;
        this.qToolBar1.Configuration.CanCustomize = false;
        this.qToolBar1.Configuration.CanMove = false;
        this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
        this.qToolBar1.Name = "qToolBar1";
        this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
        this.qToolBar1.RequestedPosition = 2;
        this.qToolBar1.RowIndex = 0;
        this.qToolBar1.Size = new System.Drawing.Size(247, 30);
        this.qToolBar1.TabIndex = 35;
        this.qToolBar1.TabStop = false;
        this.qToolBar1.Text = "Outils";
        this.qToolBar1.ToolBarIndex = 0;
        this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
        this.qitmQuitter,
        this.qitmViderEcran,
        this.qitmProduire});
        // 
        // qitmQuitter
        // 
        this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
        this.qitmQuitter.Title = "Fermer";
        this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
        // 
        // qitmViderEcran
        // 
        this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
        this.qitmViderEcran.Title = "Vider l'écran";
        this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
        // 
        // qitmProduire
        // 
        this.qitmProduire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmProduire.Icon")));
        this.qitmProduire.Title = "Produire";
        this.qitmProduire.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmProduire_MenuItemActivated);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(19, 72);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(23, 15);
        this.label1.TabIndex = 36;
        this.label1.Text = "Du";
        // 
        // dtpDu
        // 
        this.dtpDu.CalendrierOuvert = false;
        this.dtpDu.Date = new System.DateTime(2017, 5, 31, 0, 0, 0, 0);
        this.dtpDu.DateSaisie = null;
        this.dtpDu.DateTexte = null;
        this.dtpDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.dtpDu.FormatAfficheDate = null;
        this.dtpDu.Location = new System.Drawing.Point(58, 71);
        this.dtpDu.MinimumSize = new System.Drawing.Size(23, 23);
        this.dtpDu.Name = "dtpDu";
        this.dtpDu.Size = new System.Drawing.Size(146, 23);
        this.dtpDu.TabIndex = 0;
        // 
        // dtpAu
        // 
        this.dtpAu.CalendrierOuvert = false;
        this.dtpAu.Date = new System.DateTime(2017, 5, 31, 0, 0, 0, 0);
        this.dtpAu.DateSaisie = null;
        this.dtpAu.DateTexte = null;
        this.dtpAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.dtpAu.FormatAfficheDate = null;
        this.dtpAu.Location = new System.Drawing.Point(58, 100);
        this.dtpAu.MinimumSize = new System.Drawing.Size(27, 27);
        this.dtpAu.Name = "dtpAu";
        this.dtpAu.Size = new System.Drawing.Size(146, 27);
        this.dtpAu.TabIndex = 1;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(19, 100);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(21, 15);
        this.label2.TabIndex = 38;
        this.label2.Text = "Au";
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(221, 76);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(38, 15);
        this.label3.TabIndex = 40;
        this.label3.Text = "Client";
        // 
        // txtClient
        // 
        this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtClient.Location = new System.Drawing.Point(283, 73);
        this.txtClient.Name = "txtClient";
        this.txtClient.Size = new System.Drawing.Size(120, 21);
        this.txtClient.TabIndex = 2;
        this.txtClient.TextChanged += new System.EventHandler(this.txtClient_TextChanged);
        this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
        // 
        // btnRechercherClient
        // 
        this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnRechercherClient.FlatAppearance.BorderSize = 0;
        this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
        this.btnRechercherClient.Location = new System.Drawing.Point(409, 71);
        this.btnRechercherClient.Name = "btnRechercherClient";
        this.btnRechercherClient.Size = new System.Drawing.Size(32, 23);
        this.btnRechercherClient.TabIndex = 42;
        this.btnRechercherClient.TabStop = false;
        this.btnRechercherClient.UseVisualStyleBackColor = true;
        this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
        // 
        // lblClient
        // 
        this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.lblClient.Location = new System.Drawing.Point(224, 97);
        this.lblClient.Name = "lblClient";
        this.lblClient.Size = new System.Drawing.Size(212, 21);
        this.lblClient.TabIndex = 43;
        this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblFournisseur
        // 
        this.lblFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.lblFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.lblFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.lblFournisseur.Location = new System.Drawing.Point(478, 97);
        this.lblFournisseur.Name = "lblFournisseur";
        this.lblFournisseur.Size = new System.Drawing.Size(233, 21);
        this.lblFournisseur.TabIndex = 47;
        this.lblFournisseur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnRechercherFournisseur
        // 
        this.btnRechercherFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnRechercherFournisseur.FlatAppearance.BorderSize = 0;
        this.btnRechercherFournisseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRechercherFournisseur.Image = global::RENSATIX.Properties.Resources.magnifier;
        this.btnRechercherFournisseur.Location = new System.Drawing.Point(684, 71);
        this.btnRechercherFournisseur.Name = "btnRechercherFournisseur";
        this.btnRechercherFournisseur.Size = new System.Drawing.Size(32, 23);
        this.btnRechercherFournisseur.TabIndex = 46;
        this.btnRechercherFournisseur.TabStop = false;
        this.btnRechercherFournisseur.UseVisualStyleBackColor = true;
        this.btnRechercherFournisseur.Click += new System.EventHandler(this.btnRechercherFournisseur_Click);
        // 
        // txtFournisseur
        // 
        this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtFournisseur.Location = new System.Drawing.Point(563, 73);
        this.txtFournisseur.Name = "txtFournisseur";
        this.txtFournisseur.Size = new System.Drawing.Size(115, 21);
        this.txtFournisseur.TabIndex = 3;
        this.txtFournisseur.TextChanged += new System.EventHandler(this.txtFournisseur_TextChanged);
        this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(475, 76);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(72, 15);
        this.label5.TabIndex = 44;
        this.label5.Text = "Fournisseur";
        // 
        // lblProduit
        // 
        this.lblProduit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.lblProduit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.lblProduit.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.lblProduit.Location = new System.Drawing.Point(752, 97);
        this.lblProduit.Name = "lblProduit";
        this.lblProduit.Size = new System.Drawing.Size(233, 21);
        this.lblProduit.TabIndex = 51;
        this.lblProduit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnRechercherProduit
        // 
        this.btnRechercherProduit.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnRechercherProduit.FlatAppearance.BorderSize = 0;
        this.btnRechercherProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRechercherProduit.Image = global::RENSATIX.Properties.Resources.magnifier;
        this.btnRechercherProduit.Location = new System.Drawing.Point(953, 71);
        this.btnRechercherProduit.Name = "btnRechercherProduit";
        this.btnRechercherProduit.Size = new System.Drawing.Size(32, 23);
        this.btnRechercherProduit.TabIndex = 50;
        this.btnRechercherProduit.TabStop = false;
        this.btnRechercherProduit.UseVisualStyleBackColor = true;
        this.btnRechercherProduit.Click += new System.EventHandler(this.btnRechercherProduit_Click);
        // 
        // txtProduit
        // 
        this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtProduit.Location = new System.Drawing.Point(801, 73);
        this.txtProduit.Name = "txtProduit";
        this.txtProduit.Size = new System.Drawing.Size(146, 21);
        this.txtProduit.TabIndex = 4;
        this.txtProduit.TextChanged += new System.EventHandler(this.txtProduit_TextChanged);
        this.txtProduit.Validating += new System.ComponentModel.CancelEventHandler(this.txtProduit_Validating);
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(749, 76);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(46, 15);
        this.label6.TabIndex = 48;
        this.label6.Text = "Produit";
        // 
        // lblUsager
        // 
        this.lblUsager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.lblUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.lblUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.lblUsager.Location = new System.Drawing.Point(224, 163);
        this.lblUsager.Name = "lblUsager";
        this.lblUsager.Size = new System.Drawing.Size(212, 21);
        this.lblUsager.TabIndex = 55;
        this.lblUsager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnRechercherUsager
        // 
        this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
        this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
        this.btnRechercherUsager.Location = new System.Drawing.Point(409, 137);
        this.btnRechercherUsager.Name = "btnRechercherUsager";
        this.btnRechercherUsager.Size = new System.Drawing.Size(32, 23);
        this.btnRechercherUsager.TabIndex = 54;
        this.btnRechercherUsager.TabStop = false;
        this.btnRechercherUsager.UseVisualStyleBackColor = true;
        this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
        // 
        // txtUsager
        // 
        this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtUsager.Location = new System.Drawing.Point(283, 139);
        this.txtUsager.Name = "txtUsager";
        this.txtUsager.Size = new System.Drawing.Size(120, 21);
        this.txtUsager.TabIndex = 5;
        this.txtUsager.TextChanged += new System.EventHandler(this.txtUsager_TextChanged);
        this.txtUsager.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsager_Validating);
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(221, 142);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(47, 15);
        this.label7.TabIndex = 52;
        this.label7.Text = "Usager";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(475, 142);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(60, 15);
        this.label4.TabIndex = 56;
        this.label4.Text = "Catégorie";
        // 
        // cmbCategorie
        // 
        this.cmbCategorie.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cmbCategorie.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        this.cmbCategorie.FormattingEnabled = true;
        this.cmbCategorie.Location = new System.Drawing.Point(563, 139);
        this.cmbCategorie.Name = "cmbCategorie";
        this.cmbCategorie.Size = new System.Drawing.Size(148, 23);
        this.cmbCategorie.TabIndex = 6;
        // 
        // cmbTypeVente
        // 
        this.cmbTypeVente.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cmbTypeVente.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        this.cmbTypeVente.FormattingEnabled = true;
        this.cmbTypeVente.Location = new System.Drawing.Point(563, 168);
        this.cmbTypeVente.Name = "cmbTypeVente";
        this.cmbTypeVente.Size = new System.Drawing.Size(148, 23);
        this.cmbTypeVente.TabIndex = 7;
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(475, 171);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(82, 15);
        this.label8.TabIndex = 58;
        this.label8.Text = "Type de vente";
        // 
        // chkDonneesBrutes
        // 
        this.chkDonneesBrutes.CheckOnClick = true;
        this.chkDonneesBrutes.ColumnWidth = 229;
        this.chkDonneesBrutes.FormattingEnabled = true;
        this.chkDonneesBrutes.Location = new System.Drawing.Point(22, 207);
        this.chkDonneesBrutes.MultiColumn = true;
        this.chkDonneesBrutes.Name = "chkDonneesBrutes";
        this.chkDonneesBrutes.Size = new System.Drawing.Size(689, 244);
        this.chkDonneesBrutes.TabIndex = 60;
        this.chkDonneesBrutes.TabStop = false;
        this.chkDonneesBrutes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkDonneesBrutes_ItemCheck);
        // 
        // progressBar1
        // 
        this.progressBar1.Location = new System.Drawing.Point(283, 32);
        this.progressBar1.Name = "progressBar1";
        this.progressBar1.Size = new System.Drawing.Size(425, 23);
        this.progressBar1.TabIndex = 61;
        // 
        // lblModuleEnCours
        // 
        this.lblModuleEnCours.AutoSize = true;
        this.lblModuleEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblModuleEnCours.Location = new System.Drawing.Point(749, 35);
        this.lblModuleEnCours.Name = "lblModuleEnCours";
        this.lblModuleEnCours.Size = new System.Drawing.Size(0, 15);
        this.lblModuleEnCours.TabIndex = 62;
        // 
        // cmbSuccursale
        // 
        this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbSuccursale.FormattingEnabled = true;
        this.cmbSuccursale.Location = new System.Drawing.Point(801, 139);
        this.cmbSuccursale.Name = "cmbSuccursale";
        this.cmbSuccursale.Size = new System.Drawing.Size(184, 23);
        this.cmbSuccursale.TabIndex = 8;
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(749, 142);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(37, 15);
        this.label9.TabIndex = 63;
        this.label9.Text = "Succ.";
        // 
        // chkJumeler
        // 
        this.chkJumeler.CheckOnClick = true;
        this.chkJumeler.ColumnWidth = 200;
        this.chkJumeler.FormattingEnabled = true;
        this.chkJumeler.Location = new System.Drawing.Point(752, 255);
        this.chkJumeler.Name = "chkJumeler";
        this.chkJumeler.Size = new System.Drawing.Size(233, 196);
        this.chkJumeler.TabIndex = 64;
        this.chkJumeler.TabStop = false;
        // 
        // btnArreter
        // 
        this.btnArreter.Image = null;
        this.btnArreter.Location = new System.Drawing.Point(58, 163);
        this.btnArreter.Name = "btnArreter";
        this.btnArreter.Size = new System.Drawing.Size(146, 23);
        this.btnArreter.TabIndex = 65;
        this.btnArreter.TabStop = false;
        this.btnArreter.Text = "Arrêter";
        this.btnArreter.Visible = false;
        this.btnArreter.Click += new System.EventHandler(this.btnArreter_Click);
        // 
        // label10
        // 
        this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label10.Location = new System.Drawing.Point(752, 207);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(233, 32);
        this.label10.TabIndex = 66;
        this.label10.Text = "Jumeler l\'entête et le détail sur la même feuille Excel";
        this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // btnAide
        // 
        this.btnAide.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAide.FlatAppearance.BorderSize = 0;
        this.btnAide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAide.Image = ((System.Drawing.Image)(resources.GetObject("btnAide.Image")));
        this.btnAide.Location = new System.Drawing.Point(964, 31);
        this.btnAide.Name = "btnAide";
        this.btnAide.Size = new System.Drawing.Size(26, 23);
        this.btnAide.TabIndex = 67;
        this.btnAide.TabStop = false;
        this.btnAide.UseVisualStyleBackColor = true;
        this.btnAide.Click += new System.EventHandler(this.btnAide_Click);
        // 
        // frmDonneesBrutes
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1002, 462);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.btnArreter);
        this.Controls.Add(this.chkJumeler);
        this.Controls.Add(this.cmbSuccursale);
        this.Controls.Add(this.label9);
        this.Controls.Add(this.lblModuleEnCours);
        this.Controls.Add(this.progressBar1);
        this.Controls.Add(this.chkDonneesBrutes);
        this.Controls.Add(this.cmbTypeVente);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.cmbCategorie);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.lblUsager);
        this.Controls.Add(this.btnRechercherUsager);
        this.Controls.Add(this.txtUsager);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.lblProduit);
        this.Controls.Add(this.btnRechercherProduit);
        this.Controls.Add(this.txtProduit);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.lblFournisseur);
        this.Controls.Add(this.btnRechercherFournisseur);
        this.Controls.Add(this.txtFournisseur);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.lblClient);
        this.Controls.Add(this.btnRechercherClient);
        this.Controls.Add(this.txtClient);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.dtpAu);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.dtpDu);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.qRibbonCaption1);
        this.Controls.Add(this.qToolBar1);
        this.Controls.Add(this.btnAide);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "frmDonneesBrutes";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Données brutes";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDonneesBrutes_FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Pairs a DataTable with an array of column types; the constructor stores both references as
    /// given.
    /// </summary>
    private struct StructQuery
    {
        public DataTable datatTable;

        public Type[] columnType;

        public StructQuery(DataTable dataTable, Type[] columnType)
        {
            datatTable = dataTable;
            this.columnType = columnType;
        }
    }

    public partial class Donnees
    {
        public EnumDonnees DonneesEnCours { get; set; }

        /// <summary>
        /// Expression-bodied, so DonneesToString runs on every read and nothing is cached.
        /// </summary>
        public string Nom => DonneesToString();

        public Filtre[] FiltreUtilise { get; set; }
    }
}
