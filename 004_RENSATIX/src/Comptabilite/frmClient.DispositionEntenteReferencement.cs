/*
 * Builds the client form's referral and rebate agreement tab, its product and category grids, the
 * phone grid and form settings, then ends initialization and resumes layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using MySqlConnector;

#pragma warning disable CS0612
#pragma warning disable CS0618
namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {

        /// <summary>
        /// The grids use VirtualMode, so cell values come from the CellValueNeeded handlers and
        /// user edits go to the CellValuePushed handlers wired here.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClient));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabEntenteReferencement.Controls.Add(this.txtReferencementPrct);
            this.tabEntenteReferencement.Controls.Add(this.customTabCtrl2);
            this.tabEntenteReferencement.Controls.Add(this.label81);
            this.tabEntenteReferencement.Controls.Add(this.dtpDateEntente);
            this.tabEntenteReferencement.Controls.Add(this.label82);
            this.tabEntenteReferencement.Controls.Add(this.label83);
            this.tabEntenteReferencement.Controls.Add(this.dtpValideJusquau);
            this.tabEntenteReferencement.Controls.Add(this.customPanel5);
            this.tabEntenteReferencement.Controls.Add(this.chkRistourneFacture);
            this.tabEntenteReferencement.Image = ((System.Drawing.Image)(resources.GetObject("tabEntenteReferencement.Image")));
            this.tabEntenteReferencement.ImageSize = new System.Drawing.Size(16, 16);
            this.tabEntenteReferencement.Location = new System.Drawing.Point(0, 99);
            this.tabEntenteReferencement.Name = "tabEntenteReferencement";
            this.tabEntenteReferencement.ShowCloseButton = true;
            this.tabEntenteReferencement.Size = new System.Drawing.Size(787, 508);
            this.tabEntenteReferencement.TabIndex = 19;
            this.tabEntenteReferencement.Text = "Entente de référencement et ristourne";
            this.tabEntenteReferencement.ThemesEnabled = false;
            // 
            // btnInfoRistourneReferent
            // 
            this.btnInfoRistourneReferent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoRistourneReferent.FlatAppearance.BorderSize = 0;
            this.btnInfoRistourneReferent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoRistourneReferent.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoRistourneReferent.Image")));
            this.btnInfoRistourneReferent.Location = new System.Drawing.Point(596, 44);
            this.btnInfoRistourneReferent.Name = "btnInfoRistourneReferent";
            this.btnInfoRistourneReferent.Size = new System.Drawing.Size(21, 21);
            this.btnInfoRistourneReferent.TabIndex = 280;
            this.btnInfoRistourneReferent.TabStop = false;
            this.btnInfoRistourneReferent.UseVisualStyleBackColor = true;
            this.btnInfoRistourneReferent.Click += new System.EventHandler(this.btnInfoRistourneReferent_Click);
            // 
            // lblPC
            // 
            this.lblPC.AutoSize = true;
            this.lblPC.Location = new System.Drawing.Point(573, 47);
            this.lblPC.Name = "lblPC";
            this.lblPC.Size = new System.Drawing.Size(18, 15);
            this.lblPC.TabIndex = 161;
            this.lblPC.Text = "%";
            // 
            // label87
            // 
            this.label87.Location = new System.Drawing.Point(321, 41);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(184, 33);
            this.label87.TabIndex = 160;
            this.label87.Text = "Pourcentage de ristourne au référent sur le total de la facture";
            // 
            // txtReferencementPrct
            // 
            this.txtReferencementPrct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtReferencementPrct.Location = new System.Drawing.Point(510, 46);
            this.txtReferencementPrct.MaxLength = 255;
            this.txtReferencementPrct.Name = "txtReferencementPrct";
            this.txtReferencementPrct.Size = new System.Drawing.Size(56, 20);
            this.txtReferencementPrct.TabIndex = 3;
            this.txtReferencementPrct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReferencementPrct.Validating += new System.ComponentModel.CancelEventHandler(this.txtReferencementPrct_Validating);
            // 
            // customTabCtrl2
            // 
            this.customTabCtrl2.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl2.BeforeTouchSize = new System.Drawing.Size(759, 387);
            this.customTabCtrl2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl2.BorderWidth = 3;
            this.customTabCtrl2.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl2.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl2.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl2.Controls.Add(this.tabEntenteParProduit);
            this.customTabCtrl2.Controls.Add(this.tabEntenteParCategorie);
            this.customTabCtrl2.FocusOnTabClick = false;
            this.customTabCtrl2.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl2.Location = new System.Drawing.Point(17, 119);
            this.customTabCtrl2.Name = "customTabCtrl2";
            this.customTabCtrl2.Size = new System.Drawing.Size(759, 387);
            this.customTabCtrl2.TabIndex = 158;
            this.customTabCtrl2.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl2.TabStop = false;
            this.customTabCtrl2.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabEntenteParProduit
            // 
            this.tabEntenteParProduit.Controls.Add(this.label84);
            this.tabEntenteParProduit.Controls.Add(this.qToolBar6);
            this.tabEntenteParProduit.Controls.Add(this.dgvEntenteProduits);
            this.tabEntenteParProduit.Controls.Add(this.txtProduitFiltre);
            this.tabEntenteParProduit.Controls.Add(this.lblEnregistrementProduit);
            this.tabEntenteParProduit.Image = null;
            this.tabEntenteParProduit.ImageSize = new System.Drawing.Size(16, 16);
            this.tabEntenteParProduit.Location = new System.Drawing.Point(0, 23);
            this.tabEntenteParProduit.Name = "tabEntenteParProduit";
            this.tabEntenteParProduit.ShowCloseButton = true;
            this.tabEntenteParProduit.Size = new System.Drawing.Size(759, 364);
            this.tabEntenteParProduit.TabIndex = 1;
            this.tabEntenteParProduit.Text = "Exception par produit";
            this.tabEntenteParProduit.ThemesEnabled = false;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label84.Location = new System.Drawing.Point(0, 10);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(144, 15);
            this.label84.TabIndex = 147;
            this.label84.Text = "Exception par produit";
            // 
            // qToolBar6
            // 
            this.qToolBar6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar6.Configuration.CanClose = false;
            this.qToolBar6.Configuration.CanCustomize = false;
            this.qToolBar6.Configuration.CanMove = false;
            this.qToolBar6.Configuration.ExpandOnItemClick = true;
            this.qToolBar6.Location = new System.Drawing.Point(449, 26);
            this.qToolBar6.Name = "qToolBar6";
            this.qToolBar6.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar6.RequestedPosition = 2;
            this.qToolBar6.RowIndex = 0;
            this.qToolBar6.Size = new System.Drawing.Size(310, 30);
            this.qToolBar6.TabIndex = 148;
            this.qToolBar6.ToolBarIndex = 0;
            this.qToolBar6.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjouterProduit,
            this.qToolItem1});
            // 
            // qitmAjouterProduit
            // 
            this.qitmAjouterProduit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterProduit.Icon")));
            this.qitmAjouterProduit.Title = "Ajouter produit(s)";
            this.qitmAjouterProduit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterProduit_MenuItemActivated);
            // 
            // qToolItem1
            // 
            this.qToolItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("qToolItem1.Icon")));
            this.qToolItem1.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnregistrerReferencementProduit,
            this.qitmEnregistrerRistourneProduit,
            this.qitmRetirerProduitsEntente});
            this.qToolItem1.Title = "Produit(s) sélectionné(s)";
            // 
            // qitmEnregistrerReferencementProduit
            // 
            this.qitmEnregistrerReferencementProduit.Title = "Enregistrer une ristourne (%) pour le référent";
            this.qitmEnregistrerReferencementProduit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerReferencementProduit_MenuItemActivated);
            // 
            // qitmEnregistrerRistourneProduit
            // 
            this.qitmEnregistrerRistourneProduit.Title = "Enregistrer une ristourne (%) pour le client";
            this.qitmEnregistrerRistourneProduit.Visible = false;
            this.qitmEnregistrerRistourneProduit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerRistourneProduit_MenuItemActivated);
            // 
            // qitmRetirerProduitsEntente
            // 
            this.qitmRetirerProduitsEntente.Title = "Retirer de l\'entente";
            this.qitmRetirerProduitsEntente.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRetirerProduitsEntente_MenuItemActivated);
            // 
            // dgvEntenteProduits
            // 
            this.dgvEntenteProduits.AllowUserToAddRows = false;
            this.dgvEntenteProduits.AllowUserToDeleteRows = false;
            this.dgvEntenteProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEntenteProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEntenteProduits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEntenteProduits.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntenteProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteProduits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntenteProduits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEntenteProduits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntenteProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProduit,
            this.ColDescriptionProduit,
            this.ColCategorieProduit,
            this.ColCout,
            this.ColPrixRegulier,
            this.ColReferencement,
            this.ColRistourne,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteProduits.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEntenteProduits.EnableHeadersVisualStyles = false;
            this.dgvEntenteProduits.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteProduits.Location = new System.Drawing.Point(-2, 62);
            this.dgvEntenteProduits.MultiSelect = false;
            this.dgvEntenteProduits.Name = "dgvEntenteProduits";
            this.dgvEntenteProduits.RowHeadersVisible = false;
            this.dgvEntenteProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEntenteProduits.Size = new System.Drawing.Size(761, 299);
            this.dgvEntenteProduits.TabIndex = 146;
            this.dgvEntenteProduits.TabStop = false;
            this.dgvEntenteProduits.VirtualMode = true;
            this.dgvEntenteProduits.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntenteProduits_CellContentClick);
            this.dgvEntenteProduits.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvEntenteProduits_CellPainting);
            this.dgvEntenteProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntenteProduits_CellValueNeeded);
            this.dgvEntenteProduits.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntenteProduits_CellValuePushed);
            this.dgvEntenteProduits.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntenteProduits_ColumnHeaderMouseClick);
            this.dgvEntenteProduits.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntenteProduits_ColumnHeaderMouseDoubleClick);
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduit.FillWeight = 40F;
            this.ColProduit.HeaderText = "Produit";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            // 
            // ColDescriptionProduit
            // 
            this.ColDescriptionProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionProduit.FillWeight = 60F;
            this.ColDescriptionProduit.HeaderText = "Description";
            this.ColDescriptionProduit.Name = "ColDescriptionProduit";
            this.ColDescriptionProduit.ReadOnly = true;
            // 
            // ColCategorieProduit
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColCategorieProduit.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCategorieProduit.HeaderText = "Cat.";
            this.ColCategorieProduit.Name = "ColCategorieProduit";
            this.ColCategorieProduit.ReadOnly = true;
            this.ColCategorieProduit.Width = 35;
            // 
            // ColCout
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCout.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCout.HeaderText = "Coût";
            this.ColCout.Name = "ColCout";
            this.ColCout.ReadOnly = true;
            this.ColCout.Width = 65;
            // 
            // ColPrixRegulier
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrixRegulier.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColPrixRegulier.HeaderText = "Prix régulier";
            this.ColPrixRegulier.Name = "ColPrixRegulier";
            this.ColPrixRegulier.ReadOnly = true;
            this.ColPrixRegulier.Width = 65;
            // 
            // ColReferencement
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColReferencement.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColReferencement.HeaderText = "Référent (% ristourne)";
            this.ColReferencement.Name = "ColReferencement";
            this.ColReferencement.ToolTipText = "Pourcentage de ristourne au référent sur le total de la facture";
            // 
            // ColRistourne
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColRistourne.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColRistourne.HeaderText = "Client (% ristourne)";
            this.ColRistourne.Name = "ColRistourne";
            this.ColRistourne.ToolTipText = "Pourcentage de ristourne au client sur le total de sa facture";
            this.ColRistourne.Visible = false;
            this.ColRistourne.Width = 90;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // txtProduitFiltre
            // 
            this.txtProduitFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProduitFiltre.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduitFiltre.CueText = "Filtrer produit(s)";
            this.txtProduitFiltre.Location = new System.Drawing.Point(3, 31);
            this.txtProduitFiltre.Name = "txtProduitFiltre";
            this.txtProduitFiltre.Size = new System.Drawing.Size(369, 21);
            this.txtProduitFiltre.TabIndex = 149;
            // 
            // lblEnregistrementProduit
            // 
            this.lblEnregistrementProduit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnregistrementProduit.AutoSize = true;
            this.lblEnregistrementProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrementProduit.ForeColor = System.Drawing.Color.DarkRed;
            this.lblEnregistrementProduit.Location = new System.Drawing.Point(446, 10);
            this.lblEnregistrementProduit.Name = "lblEnregistrementProduit";
            this.lblEnregistrementProduit.Size = new System.Drawing.Size(180, 15);
            this.lblEnregistrementProduit.TabIndex = 150;
            this.lblEnregistrementProduit.Text = "Enregistrement en cours ...";
            this.lblEnregistrementProduit.Visible = false;
            // 
            // tabEntenteParCategorie
            // 
            this.tabEntenteParCategorie.Controls.Add(this.label94);
            this.tabEntenteParCategorie.Controls.Add(this.label85);
            this.tabEntenteParCategorie.Controls.Add(this.qToolBar7);
            this.tabEntenteParCategorie.Controls.Add(this.dgvEntenteCategorie);
            this.tabEntenteParCategorie.Controls.Add(this.lblEnregistrementCategorie);
            this.tabEntenteParCategorie.Image = null;
            this.tabEntenteParCategorie.ImageSize = new System.Drawing.Size(16, 16);
            this.tabEntenteParCategorie.Location = new System.Drawing.Point(0, 23);
            this.tabEntenteParCategorie.Name = "tabEntenteParCategorie";
            this.tabEntenteParCategorie.ShowCloseButton = true;
            this.tabEntenteParCategorie.Size = new System.Drawing.Size(759, 364);
            this.tabEntenteParCategorie.TabIndex = 2;
            this.tabEntenteParCategorie.Text = "Exception par catégorie";
            this.tabEntenteParCategorie.ThemesEnabled = false;
            // 
            // label94
            // 
            this.label94.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label94.AutoSize = true;
            this.label94.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label94.ForeColor = System.Drawing.Color.Red;
            this.label94.Location = new System.Drawing.Point(3, 329);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(361, 15);
            this.label94.TabIndex = 161;
            this.label94.Text = "* Les catégories en rouge contiennent des exceptions par produit";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label85.Location = new System.Drawing.Point(0, 10);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(159, 15);
            this.label85.TabIndex = 152;
            this.label85.Text = "Exception par catégorie";
            // 
            // qToolBar7
            // 
            this.qToolBar7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar7.Configuration.CanClose = false;
            this.qToolBar7.Configuration.CanCustomize = false;
            this.qToolBar7.Configuration.CanMove = false;
            this.qToolBar7.Configuration.ExpandOnItemClick = true;
            this.qToolBar7.Location = new System.Drawing.Point(426, 26);
            this.qToolBar7.Name = "qToolBar7";
            this.qToolBar7.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar7.RequestedPosition = 2;
            this.qToolBar7.RowIndex = 0;
            this.qToolBar7.Size = new System.Drawing.Size(333, 30);
            this.qToolBar7.TabIndex = 153;
            this.qToolBar7.ToolBarIndex = 0;
            this.qToolBar7.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjouterCategorie,
            this.qToolItem4});
            // 
            // qitmAjouterCategorie
            // 
            this.qitmAjouterCategorie.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterCategorie.Icon")));
            this.qitmAjouterCategorie.Title = "Ajouter catégorie(s)";
            this.qitmAjouterCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterCategorie_MenuItemActivated);
            // 
            // qToolItem4
            // 
            this.qToolItem4.Icon = ((System.Drawing.Icon)(resources.GetObject("qToolItem4.Icon")));
            this.qToolItem4.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnregistrerReferencementCategorie,
            this.qitmEnregistrerRistourneCategorie,
            this.qitmRetirerEntenteCategorie});
            this.qToolItem4.Title = "Catégorie(s) sélectionné(s)";
            // 
            // qitmEnregistrerReferencementCategorie
            // 
            this.qitmEnregistrerReferencementCategorie.Title = "Enregistrer une ristourne (%) pour le référent";
            this.qitmEnregistrerReferencementCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerReferencementCategorie_MenuItemActivated);
            // 
            // qitmEnregistrerRistourneCategorie
            // 
            this.qitmEnregistrerRistourneCategorie.Title = "Enregistrer une ristourne (%) pour le client";
            this.qitmEnregistrerRistourneCategorie.Visible = false;
            this.qitmEnregistrerRistourneCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerRistourneCategorie_MenuItemActivated);
            // 
            // qitmRetirerEntenteCategorie
            // 
            this.qitmRetirerEntenteCategorie.Title = "Retirer de l\'entente";
            this.qitmRetirerEntenteCategorie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRetirerEntenteCategorie_MenuItemActivated);
            // 
            // dgvEntenteCategorie
            // 
            this.dgvEntenteCategorie.AllowUserToAddRows = false;
            this.dgvEntenteCategorie.AllowUserToDeleteRows = false;
            this.dgvEntenteCategorie.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEntenteCategorie.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvEntenteCategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEntenteCategorie.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntenteCategorie.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteCategorie.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntenteCategorie.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteCategorie.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvEntenteCategorie.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntenteCategorie.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCodeCategorie,
            this.ColDescriptionCategorie,
            this.ColReferencementCategorie,
            this.ColRistourneCategorie,
            this.ColSelectionnerCategorie});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteCategorie.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvEntenteCategorie.EnableHeadersVisualStyles = false;
            this.dgvEntenteCategorie.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteCategorie.Location = new System.Drawing.Point(-2, 62);
            this.dgvEntenteCategorie.MultiSelect = false;
            this.dgvEntenteCategorie.Name = "dgvEntenteCategorie";
            this.dgvEntenteCategorie.RowHeadersVisible = false;
            this.dgvEntenteCategorie.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEntenteCategorie.Size = new System.Drawing.Size(761, 240);
            this.dgvEntenteCategorie.TabIndex = 151;
            this.dgvEntenteCategorie.TabStop = false;
            this.dgvEntenteCategorie.VirtualMode = true;
            this.dgvEntenteCategorie.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntenteCategorie_CellContentClick);
            this.dgvEntenteCategorie.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvEntenteCategorie_CellFormatting);
            this.dgvEntenteCategorie.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvEntenteCategorie_CellPainting);
            this.dgvEntenteCategorie.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntenteCategorie_CellValueNeeded);
            this.dgvEntenteCategorie.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntenteCategorie_CellValuePushed);
            this.dgvEntenteCategorie.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntenteCategorie_ColumnHeaderMouseClick);
            this.dgvEntenteCategorie.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntenteCategorie_ColumnHeaderMouseDoubleClick);
            // 
            // ColCodeCategorie
            // 
            this.ColCodeCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCodeCategorie.FillWeight = 30F;
            this.ColCodeCategorie.HeaderText = "Catégorie";
            this.ColCodeCategorie.Name = "ColCodeCategorie";
            this.ColCodeCategorie.ReadOnly = true;
            // 
            // ColDescriptionCategorie
            // 
            this.ColDescriptionCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionCategorie.FillWeight = 70F;
            this.ColDescriptionCategorie.HeaderText = "Description";
            this.ColDescriptionCategorie.Name = "ColDescriptionCategorie";
            this.ColDescriptionCategorie.ReadOnly = true;
            // 
            // ColReferencementCategorie
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColReferencementCategorie.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColReferencementCategorie.HeaderText = "Référent (% ristourne)";
            this.ColReferencementCategorie.Name = "ColReferencementCategorie";
            this.ColReferencementCategorie.ToolTipText = "Pourcentage de ristourne au référent sur le total de la facture";
            // 
            // ColRistourneCategorie
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColRistourneCategorie.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColRistourneCategorie.HeaderText = "Client (% ristourne)";
            this.ColRistourneCategorie.Name = "ColRistourneCategorie";
            this.ColRistourneCategorie.ToolTipText = "Pourcentage de ristourne au client sur le total de sa facture";
            this.ColRistourneCategorie.Visible = false;
            this.ColRistourneCategorie.Width = 90;
            // 
            // ColSelectionnerCategorie
            // 
            this.ColSelectionnerCategorie.HeaderText = "";
            this.ColSelectionnerCategorie.Name = "ColSelectionnerCategorie";
            this.ColSelectionnerCategorie.Width = 30;
            // 
            // lblEnregistrementCategorie
            // 
            this.lblEnregistrementCategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnregistrementCategorie.AutoSize = true;
            this.lblEnregistrementCategorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrementCategorie.ForeColor = System.Drawing.Color.DarkRed;
            this.lblEnregistrementCategorie.Location = new System.Drawing.Point(423, 10);
            this.lblEnregistrementCategorie.Name = "lblEnregistrementCategorie";
            this.lblEnregistrementCategorie.Size = new System.Drawing.Size(180, 15);
            this.lblEnregistrementCategorie.TabIndex = 155;
            this.lblEnregistrementCategorie.Text = "Enregistrement en cours ...";
            this.lblEnregistrementCategorie.Visible = false;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(320, 17);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(91, 15);
            this.label81.TabIndex = 24;
            this.label81.Text = "Valide jusqu\'au";
            // 
            // dtpDateEntente
            // 
            this.dtpDateEntente.CalendrierOuvert = false;
            this.dtpDateEntente.Date = new System.DateTime(2022, 1, 31, 0, 0, 0, 0);
            this.dtpDateEntente.DateSaisie = null;
            this.dtpDateEntente.DateTexte = null;
            this.dtpDateEntente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateEntente.FormatAfficheDate = null;
            this.dtpDateEntente.Location = new System.Drawing.Point(174, 14);
            this.dtpDateEntente.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDateEntente.Name = "dtpDateEntente";
            this.dtpDateEntente.Size = new System.Drawing.Size(128, 27);
            this.dtpDateEntente.TabIndex = 1;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(27, 16);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(141, 15);
            this.label82.TabIndex = 22;
            this.label82.Text = "Date d\'entrée en vigueur";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label83.ForeColor = System.Drawing.Color.DarkRed;
            this.label83.Location = new System.Drawing.Point(13, 17);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(18, 24);
            this.label83.TabIndex = 26;
            this.label83.Text = "*";
            // 
            // dtpValideJusquau
            // 
            this.dtpValideJusquau.CalendrierOuvert = false;
            this.dtpValideJusquau.Date = new System.DateTime(2022, 1, 31, 0, 0, 0, 0);
            this.dtpValideJusquau.DateSaisie = null;
            this.dtpValideJusquau.DateTexte = null;
            this.dtpValideJusquau.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpValideJusquau.FormatAfficheDate = null;
            this.dtpValideJusquau.Location = new System.Drawing.Point(510, 16);
            this.dtpValideJusquau.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpValideJusquau.Name = "dtpValideJusquau";
            this.dtpValideJusquau.Size = new System.Drawing.Size(128, 27);
            this.dtpValideJusquau.TabIndex = 2;
            // 
            // customPanel5
            // 
            this.customPanel5.Controls.Add(this.btnInfoRistourneClient);
            this.customPanel5.Controls.Add(this.label93);
            this.customPanel5.Controls.Add(this.label92);
            this.customPanel5.Controls.Add(this.txtRistournePrct);
            this.customPanel5.Location = new System.Drawing.Point(313, 72);
            this.customPanel5.Name = "customPanel5";
            this.customPanel5.Size = new System.Drawing.Size(341, 41);
            this.customPanel5.TabIndex = 4;
            this.customPanel5.Visible = false;
            // 
            // btnInfoRistourneClient
            // 
            this.btnInfoRistourneClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoRistourneClient.FlatAppearance.BorderSize = 0;
            this.btnInfoRistourneClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoRistourneClient.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoRistourneClient.Image")));
            this.btnInfoRistourneClient.Location = new System.Drawing.Point(283, 12);
            this.btnInfoRistourneClient.Name = "btnInfoRistourneClient";
            this.btnInfoRistourneClient.Size = new System.Drawing.Size(21, 21);
            this.btnInfoRistourneClient.TabIndex = 280;
            this.btnInfoRistourneClient.TabStop = false;
            this.btnInfoRistourneClient.UseVisualStyleBackColor = true;
            this.btnInfoRistourneClient.Click += new System.EventHandler(this.btnInfoRistourneClient_Click);
            // 
            // label93
            // 
            this.label93.Location = new System.Drawing.Point(8, 5);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(184, 33);
            this.label93.TabIndex = 163;
            this.label93.Text = "Pourcentage de ristourne au client sur le total de sa facture";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(260, 15);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(18, 15);
            this.label92.TabIndex = 164;
            this.label92.Text = "%";
            // 
            // txtRistournePrct
            // 
            this.txtRistournePrct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtRistournePrct.Location = new System.Drawing.Point(198, 12);
            this.txtRistournePrct.MaxLength = 255;
            this.txtRistournePrct.Name = "txtRistournePrct";
            this.txtRistournePrct.Size = new System.Drawing.Size(56, 20);
            this.txtRistournePrct.TabIndex = 5;
            this.txtRistournePrct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRistournePrct.Validating += new System.ComponentModel.CancelEventHandler(this.txtRistournePrct_Validating);
            // 
            // chkRistourneFacture
            // 
            this.chkRistourneFacture.Location = new System.Drawing.Point(30, 35);
            this.chkRistourneFacture.Name = "chkRistourneFacture";
            this.chkRistourneFacture.Size = new System.Drawing.Size(238, 43);
            this.chkRistourneFacture.TabIndex = 157;
            this.chkRistourneFacture.Text = "Ce client perçoit des ristournes sur ses propres factures";
            this.chkRistourneFacture.UseVisualStyleBackColor = true;
            this.chkRistourneFacture.CheckedChanged += new System.EventHandler(this.chkRistourneFacture_CheckedChanged);
            // 
            // dgvTelephones
            // 
            this.dgvTelephones.AllowUserToDeleteRows = false;
            this.dgvTelephones.AllowUserToResizeRows = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTelephones.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvTelephones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvTelephones.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTelephones.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTelephones.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTelephones.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTelephones.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvTelephones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTelephones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTypePhone,
            this.ColNumeroPhone,
            this.ColPostePhone,
            this.ColSupprimerPhone});
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTelephones.DefaultCellStyle = dataGridViewCellStyle16;
            this.dgvTelephones.EnableHeadersVisualStyles = false;
            this.dgvTelephones.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTelephones.Location = new System.Drawing.Point(110, 469);
            this.dgvTelephones.MultiSelect = false;
            this.dgvTelephones.Name = "dgvTelephones";
            this.dgvTelephones.RowHeadersVisible = false;
            this.dgvTelephones.RowHeadersWidth = 51;
            this.dgvTelephones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTelephones.Size = new System.Drawing.Size(300, 195);
            this.dgvTelephones.TabIndex = 14;
            this.dgvTelephones.TabStop = false;
            this.dgvTelephones.VirtualMode = true;
            this.dgvTelephones.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTelephones_CellClick);
            this.dgvTelephones.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTelephones_CellValueNeeded);
            this.dgvTelephones.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTelephones_CellValuePushed);
            this.dgvTelephones.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTelephones_DataError);
            this.dgvTelephones.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvTelephones_UserAddedRow);
            // 
            // ColTypePhone
            // 
            this.ColTypePhone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypePhone.HeaderText = "Type";
            this.ColTypePhone.MinimumWidth = 6;
            this.ColTypePhone.Name = "ColTypePhone";
            this.ColTypePhone.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColNumeroPhone
            // 
            this.ColNumeroPhone.HeaderText = "Numéro";
            this.ColNumeroPhone.MinimumWidth = 6;
            this.ColNumeroPhone.Name = "ColNumeroPhone";
            this.ColNumeroPhone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNumeroPhone.Width = 110;
            // 
            // ColPostePhone
            // 
            this.ColPostePhone.HeaderText = "Poste";
            this.ColPostePhone.MinimumWidth = 6;
            this.ColPostePhone.Name = "ColPostePhone";
            this.ColPostePhone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPostePhone.Width = 60;
            // 
            // ColSupprimerPhone
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.NullValue = null;
            this.ColSupprimerPhone.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColSupprimerPhone.HeaderText = "";
            this.ColSupprimerPhone.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerPhone.MinimumWidth = 6;
            this.ColSupprimerPhone.Name = "ColSupprimerPhone";
            this.ColSupprimerPhone.ReadOnly = true;
            this.ColSupprimerPhone.Width = 30;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // frmClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 676);
            this.Controls.Add(this.btnEnvoyerCourrielClient);
            this.Controls.Add(this.btnOpenWebSite);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.dgvTelephones);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtSiteWeb);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtCourriel);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.chkActif);
            this.Controls.Add(this.cmbTypeVente);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cmbLangue);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cmbTypeClient);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtCleTri);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtCodePostal);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbProvince);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbPays);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtVille);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAdresse);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPrenom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.qToolBar4);
            this.Controls.Add(this.labTextType);
            this.Controls.Add(this.labTypeTransaction);
            this.Controls.Add(this.qToolBar5);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmClient_FormClosing);
            this.Shown += new System.EventHandler(this.frmClient_Shown);
            this.SizeChanged += new System.EventHandler(this.frmClient_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabFacturation.ResumeLayout(false);
            this.tabFacturation.PerformLayout();
            this.customPanel3.ResumeLayout(false);
            this.customPanel3.PerformLayout();
            this.pnlBenjMoore.ResumeLayout(false);
            this.pnlBenjMoore.PerformLayout();
            this.customPanel4.ResumeLayout(false);
            this.customPanel4.PerformLayout();
            this.pnlFacturationEDI.ResumeLayout(false);
            this.pnlFacturationEDI.PerformLayout();
            this.tabContact.ResumeLayout(false);
            this.tabContact.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).EndInit();
            this.tabNote.ResumeLayout(false);
            this.panelLead.ResumeLayout(false);
            this.panelLead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).EndInit();
            this.splitMessContainer.Panel2.ResumeLayout(false);
            this.splitMessContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMessContainer)).EndInit();
            this.splitMessContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesShow)).EndInit();
            this.tabExemption.ResumeLayout(false);
            this.tabExemption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExemptionTaxes)).EndInit();
            this.tabLstNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesUpdate)).EndInit();
            this.tabRappels.ResumeLayout(false);
            this.tabRappels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRappels)).EndInit();
            this.tabAppelsService.ResumeLayout(false);
            this.tabAppelsService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppelService)).EndInit();
            this.tabTransactionsAct.ResumeLayout(false);
            this.tabTransactionsAct.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLstTransactions)).EndInit();
            this.tabHistoriqueCourriels.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBArrow)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel2.ResumeLayout(false);
            this.customPanel2.PerformLayout();
            this.tabTransactionEnCours.ResumeLayout(false);
            this.tabTransactionEnCours.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).EndInit();
            this.tabNotes.ResumeLayout(false);
            this.tabNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesPasCRM)).EndInit();
            this.tabMarchands.ResumeLayout(false);
            this.pnlVenteEnLigneMarchand.ResumeLayout(false);
            this.pnlVenteEnLigneMarchand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlConfigMarchand.ResumeLayout(false);
            this.pnlConfigMarchand.PerformLayout();
            this.pnlClientAcomba.ResumeLayout(false);
            this.pnlClientAcomba.PerformLayout();
            this.pnlClientRensatix.ResumeLayout(false);
            this.pnlClientRensatix.PerformLayout();
            this.tabTransport.ResumeLayout(false);
            this.tabTransport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteTransport)).EndInit();
            this.pnlFraisTransport.ResumeLayout(false);
            this.tabAdresseExpedition.ResumeLayout(false);
            this.tabAdresseExpedition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdresseExpedition)).EndInit();
            this.tabEntenteDePrix.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteDePrix)).EndInit();
            this.tabCatalogueProduit.ResumeLayout(false);
            this.pnlCategoriesOptions.ResumeLayout(false);
            this.pnlRepresentantVentes.ResumeLayout(false);
            this.pnlRepresentantVentes.PerformLayout();
            this.pnlCatalogueProduit.ResumeLayout(false);
            this.pnlCatalogueProduit.PerformLayout();
            this.tabEntenteReferencement.ResumeLayout(false);
            this.tabEntenteReferencement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl2)).EndInit();
            this.customTabCtrl2.ResumeLayout(false);
            this.tabEntenteParProduit.ResumeLayout(false);
            this.tabEntenteParProduit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteProduits)).EndInit();
            this.tabEntenteParCategorie.ResumeLayout(false);
            this.tabEntenteParCategorie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteCategorie)).EndInit();
            this.customPanel5.ResumeLayout(false);
            this.customPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTelephones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
#pragma warning restore CS0612
#pragma warning restore CS0618
