using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    partial class frmPayableFourn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayableFourn));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qOuvrir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtNoFourni = new System.Windows.Forms.TextBox();
            this.btnRechercheFourni = new System.Windows.Forms.Button();
            this.lblNomFourn = new System.Windows.Forms.Label();
            this.lblRep = new System.Windows.Forms.Label();
            this.dgvCommandes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colNoLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNoCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteRecue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colASuivre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCoutUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAjouter = new System.Windows.Forms.DataGridViewImageColumn();
            this.colIdRec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdDetCom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdRecepLoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSousTotal = new System.Windows.Forms.Label();
            this.txtMontant = new System.Windows.Forms.TextBox();
            this.txtPrcEscompte = new System.Windows.Forms.TextBox();
            this.lblEscompte = new System.Windows.Forms.Label();
            this.txtEscompte = new System.Windows.Forms.TextBox();
            this.chkTPS = new System.Windows.Forms.CheckBox();
            this.chkTVQ = new System.Windows.Forms.CheckBox();
            this.txtTVQ = new System.Windows.Forms.TextBox();
            this.txtTPS = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblCommentaire = new System.Windows.Forms.Label();
            this.dgvPaiement = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNoCommande2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduit2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCoutUnit2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCoutCorrige = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalCorrige = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDifference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExclure = new System.Windows.Forms.DataGridViewImageColumn();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.lblTax2 = new System.Windows.Forms.Label();
            this.lblTax1 = new System.Windows.Forms.Label();
            this.grpFournService = new System.Windows.Forms.GroupBox();
            this.lblStatutFacture = new System.Windows.Forms.Label();
            this.btnEnregistrerSelonFacture = new System.Windows.Forms.Button();
            this.chkNFact = new System.Windows.Forms.CheckBox();
            this.btnResetFacture = new System.Windows.Forms.Button();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.lblMsgCocher = new System.Windows.Forms.Label();
            this.grpFacture = new System.Windows.Forms.GroupBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.lblTransport = new System.Windows.Forms.Label();
            this.lblFacture = new System.Windows.Forms.Label();
            this.txtFacture = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.btnTransfererAcomba = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btRechercheCommande = new System.Windows.Forms.Button();
            this.txtNoCommande = new System.Windows.Forms.TextBox();
            this.lblFournisseur = new System.Windows.Forms.Label();
            this.lblNoCommande = new System.Windows.Forms.Label();
            this.lblModalite = new System.Windows.Forms.Label();
            this.chkExclure = new System.Windows.Forms.CheckBox();
            this.dateFacture = new ControlesRensatix.ChoixDate();
            this.btnAjouterTout = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiement)).BeginInit();
            this.grpFournService.SuspendLayout();
            this.grpFacture.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1229, 28);
            this.qRibbonCaption1.TabIndex = 228;
            this.qRibbonCaption1.Text = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.PayableFournisseur;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 30);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.ToolBarPosition.Left;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(309, 30);
            this.qToolBar1.TabIndex = 229;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qVider,
            this.qImprimer,
            this.qOuvrir});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qVider
            // 
            this.qVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qVider.Icon")));
            this.qVider.Title = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.ViderLecran;
            this.qVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qVider_MenuItemActivated);
            // 
            // qImprimer
            // 
            this.qImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qImprimer.Icon")));
            this.qImprimer.Title = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Imprimer;
            this.qImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qImprimer_MenuItemActivated);
            // 
            // qOuvrir
            // 
            this.qOuvrir.Icon = ((System.Drawing.Icon)(resources.GetObject("qOuvrir.Icon")));
            this.qOuvrir.Title = "Ouvrir";
            this.qOuvrir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qOuvrir_MenuItemActivated);
            // 
            // txtNoFourni
            // 
            this.txtNoFourni.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoFourni.Location = new System.Drawing.Point(98, 73);
            this.txtNoFourni.Name = "txtNoFourni";
            this.txtNoFourni.Size = new System.Drawing.Size(172, 20);
            this.txtNoFourni.TabIndex = 0;
            this.txtNoFourni.Validating += new System.ComponentModel.CancelEventHandler(this.txtNoFourni_Validating);
            // 
            // btnRechercheFourni
            // 
            this.btnRechercheFourni.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheFourni.FlatAppearance.BorderSize = 0;
            this.btnRechercheFourni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheFourni.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheFourni.Location = new System.Drawing.Point(268, 71);
            this.btnRechercheFourni.Name = "btnRechercheFourni";
            this.btnRechercheFourni.Size = new System.Drawing.Size(33, 23);
            this.btnRechercheFourni.TabIndex = 232;
            this.btnRechercheFourni.TabStop = false;
            this.btnRechercheFourni.UseVisualStyleBackColor = true;
            this.btnRechercheFourni.Click += new System.EventHandler(this.btnRechercheFourni_Click);
            // 
            // lblNomFourn
            // 
            this.lblNomFourn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblNomFourn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNomFourn.Location = new System.Drawing.Point(376, 61);
            this.lblNomFourn.MinimumSize = new System.Drawing.Size(200, 20);
            this.lblNomFourn.Name = "lblNomFourn";
            this.lblNomFourn.Size = new System.Drawing.Size(250, 20);
            this.lblNomFourn.TabIndex = 233;
            this.lblNomFourn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRep
            // 
            this.lblRep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblRep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRep.Location = new System.Drawing.Point(376, 81);
            this.lblRep.MinimumSize = new System.Drawing.Size(200, 20);
            this.lblRep.Name = "lblRep";
            this.lblRep.Size = new System.Drawing.Size(250, 20);
            this.lblRep.TabIndex = 234;
            this.lblRep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvCommandes
            //  
            this.dgvCommandes.AllowUserToAddRows = false;
            this.dgvCommandes.AllowUserToDeleteRows = false;
            this.dgvCommandes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNoLigne,
            this.colNoCommande,
            this.colProduit,
            this.colDescription,
            this.ColQteRecue,
            this.colASuivre,
            this.ColCoutUnit,
            this.colTotal,
            this.colAjouter,
            this.colIdRec,
            this.colIdDetCom,
            this.ColIdRecepLoc});
            this.dgvCommandes.Location = new System.Drawing.Point(27, 126);
            this.dgvCommandes.Name = "dgvCommandes";
            this.dgvCommandes.ReadOnly = true;
            this.dgvCommandes.RowHeadersVisible = false;
            this.dgvCommandes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCommandes.Size = new System.Drawing.Size(1192, 278);
            this.dgvCommandes.TabIndex = 242;
            this.dgvCommandes.TabStop = false;
            this.dgvCommandes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCommandes_CellClick);
            this.dgvCommandes.DoubleClick += new System.EventHandler(this.dgvCommandes_DoubleClick);
            // 
            // colNoLigne
            // 
            this.colNoLigne.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.L;
            this.colNoLigne.Name = "colNoLigne";
            this.colNoLigne.ReadOnly = true;
            this.colNoLigne.Width = 50;
            // 
            // colNoCommande
            // 
            this.colNoCommande.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Nocommande;
            this.colNoCommande.Name = "colNoCommande";
            this.colNoCommande.ReadOnly = true;
            // 
            // colProduit
            // 
            this.colProduit.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Produit;
            this.colProduit.Name = "colProduit";
            this.colProduit.ReadOnly = true;
            this.colProduit.Width = 200;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Description;
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colQteRecue
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteRecue.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQteRecue.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.QteRecue;
            this.ColQteRecue.Name = "ColQteRecue";
            this.ColQteRecue.ReadOnly = true;
            // 
            // colASuivre
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colASuivre.DefaultCellStyle = dataGridViewCellStyle1;
            this.colASuivre.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.ASuivre;
            this.colASuivre.Name = "colASuivre";
            this.colASuivre.ReadOnly = true;
            // 
            // colCoutUnit
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCoutUnit.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColCoutUnit.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.CoutUnit;
            this.ColCoutUnit.Name = "ColCoutUnit";
            this.ColCoutUnit.ReadOnly = true;
            // 
            // colTotal
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTotal.DefaultCellStyle = dataGridViewCellStyle3;
            this.colTotal.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Total;
            this.colTotal.Name = "colTotal";
            this.colTotal.ReadOnly = true;
            // 
            // colAjouter
            // 
            this.colAjouter.HeaderText = "";
            this.colAjouter.Image = global::RENSATIX.Properties.Resources.add;
            this.colAjouter.Name = "colAjouter";
            this.colAjouter.ReadOnly = true;
            this.colAjouter.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAjouter.ToolTipText = "Ajouter à la facture";
            this.colAjouter.Width = 30;
            // 
            // colIdRec
            // 
            this.colIdRec.HeaderText = "IdRec";
            this.colIdRec.Name = "colIdRec";
            this.colIdRec.ReadOnly = true;
            this.colIdRec.Visible = false;
            // 
            // colIdDetCom
            // 
            this.colIdDetCom.HeaderText = "IdDetCom";
            this.colIdDetCom.Name = "colIdDetCom";
            this.colIdDetCom.ReadOnly = true;
            this.colIdDetCom.Visible = false;
            // 
            // ColIdRecepLoc
            // 
            this.ColIdRecepLoc.HeaderText = "IdRecepLoc";
            this.ColIdRecepLoc.Name = "ColIdRecepLoc";
            this.ColIdRecepLoc.ReadOnly = true;
            this.ColIdRecepLoc.Visible = false;
            // 
            // lblSousTotal
            // 
            this.lblSousTotal.AutoSize = true;
            this.lblSousTotal.Location = new System.Drawing.Point(22, 27);
            this.lblSousTotal.Name = "lblSousTotal";
            this.lblSousTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSousTotal.Size = new System.Drawing.Size(54, 13);
            this.lblSousTotal.TabIndex = 243;
            this.lblSousTotal.Text = "Sous-total";
            // 
            // txtMontant
            // 
            this.txtMontant.Location = new System.Drawing.Point(129, 24);
            this.txtMontant.Name = "txtMontant";
            this.txtMontant.ReadOnly = true;
            this.txtMontant.Size = new System.Drawing.Size(60, 20);
            this.txtMontant.TabIndex = 244;
            this.txtMontant.TabStop = false;
            this.txtMontant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPrcEscompte
            // 
            this.txtPrcEscompte.Enabled = false;
            this.txtPrcEscompte.Location = new System.Drawing.Point(83, 100);
            this.txtPrcEscompte.Name = "txtPrcEscompte";
            this.txtPrcEscompte.Size = new System.Drawing.Size(41, 20);
            this.txtPrcEscompte.TabIndex = 6;
            this.txtPrcEscompte.TabStop = false;
            this.txtPrcEscompte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrcEscompte.Visible = false;
            this.txtPrcEscompte.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrcEscompte_Validating);
            // 
            // lblEscompte
            // 
            this.lblEscompte.AutoSize = true;
            this.lblEscompte.Location = new System.Drawing.Point(23, 103);
            this.lblEscompte.Name = "lblEscompte";
            this.lblEscompte.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblEscompte.Size = new System.Drawing.Size(54, 13);
            this.lblEscompte.TabIndex = 245;
            this.lblEscompte.Text = "Escompte";
            // 
            // txtEscompte
            // 
            this.txtEscompte.Enabled = false;
            this.txtEscompte.Location = new System.Drawing.Point(130, 100);
            this.txtEscompte.Name = "txtEscompte";
            this.txtEscompte.Size = new System.Drawing.Size(60, 20);
            this.txtEscompte.TabIndex = 5;
            this.txtEscompte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEscompte.Click += new System.EventHandler(this.txtEscompte_Click);
            this.txtEscompte.Validating += new System.ComponentModel.CancelEventHandler(this.txtEscompte_Validating);
            // 
            // chkTPS
            // 
            this.chkTPS.AutoSize = true;
            this.chkTPS.Enabled = false;
            this.chkTPS.Location = new System.Drawing.Point(94, 141);
            this.chkTPS.Name = "chkTPS";
            this.chkTPS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkTPS.Size = new System.Drawing.Size(30, 17);
            this.chkTPS.TabIndex = 250;
            this.chkTPS.TabStop = false;
            this.chkTPS.Text = "*";
            this.chkTPS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTPS.UseVisualStyleBackColor = true;
            this.chkTPS.CheckedChanged += new System.EventHandler(this.chkTPS_CheckedChanged);
            // 
            // chkTVQ
            // 
            this.chkTVQ.AutoSize = true;
            this.chkTVQ.Enabled = false;
            this.chkTVQ.Location = new System.Drawing.Point(94, 174);
            this.chkTVQ.Name = "chkTVQ";
            this.chkTVQ.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkTVQ.Size = new System.Drawing.Size(30, 17);
            this.chkTVQ.TabIndex = 251;
            this.chkTVQ.TabStop = false;
            this.chkTVQ.Text = "*";
            this.chkTVQ.UseVisualStyleBackColor = true;
            this.chkTVQ.CheckedChanged += new System.EventHandler(this.chkTVQ_CheckedChanged);
            // 
            // txtTVQ
            // 
            this.txtTVQ.Enabled = false;
            this.txtTVQ.Location = new System.Drawing.Point(130, 172);
            this.txtTVQ.Name = "txtTVQ";
            this.txtTVQ.Size = new System.Drawing.Size(60, 20);
            this.txtTVQ.TabIndex = 253;
            this.txtTVQ.TabStop = false;
            this.txtTVQ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTVQ.Validating += new System.ComponentModel.CancelEventHandler(this.txtTVQ_Validating);
            // 
            // txtTPS
            // 
            this.txtTPS.Enabled = false;
            this.txtTPS.Location = new System.Drawing.Point(130, 139);
            this.txtTPS.Name = "txtTPS";
            this.txtTPS.Size = new System.Drawing.Size(60, 20);
            this.txtTPS.TabIndex = 252;
            this.txtTPS.TabStop = false;
            this.txtTPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTPS.Validating += new System.ComponentModel.CancelEventHandler(this.txtTPS_Validating);
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(129, 208);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(60, 20);
            this.txtTotal.TabIndex = 255;
            this.txtTotal.TabStop = false;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(22, 211);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTotal.Size = new System.Drawing.Size(31, 13);
            this.lblTotal.TabIndex = 254;
            this.lblTotal.Text = "Total";
            // 
            // lblCommentaire
            // 
            this.lblCommentaire.AutoSize = true;
            this.lblCommentaire.Location = new System.Drawing.Point(12, 18);
            this.lblCommentaire.Name = "lblCommentaire";
            this.lblCommentaire.Size = new System.Drawing.Size(68, 13);
            this.lblCommentaire.TabIndex = 257;
            this.lblCommentaire.Text = "Commentaire";
            // 
            // dgvPaiement
            // 
            this.dgvPaiement.AllowUserToAddRows = false;
            this.dgvPaiement.AllowUserToDeleteRows = false;
            this.dgvPaiement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLigne,
            this.colNoCommande2,
            this.colProduit2,
            this.colQte,
            this.colCoutUnit2,
            this.colTotal2,
            this.colCoutCorrige,
            this.colTotalCorrige,
            this.colDifference,
            this.colExclure});
            this.dgvPaiement.Enabled = false;
            this.dgvPaiement.Location = new System.Drawing.Point(15, 85);
            this.dgvPaiement.MultiSelect = false;
            this.dgvPaiement.Name = "dgvPaiement";
            this.dgvPaiement.RowHeadersVisible = false;
            this.dgvPaiement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPaiement.Size = new System.Drawing.Size(970, 221);
            this.dgvPaiement.TabIndex = 259;
            this.dgvPaiement.TabStop = false;
            this.dgvPaiement.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiement_CellClick);
            this.dgvPaiement.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiement_CellEndEdit);
            // 
            // colLigne
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colLigne.DefaultCellStyle = dataGridViewCellStyle8;
            this.colLigne.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.L;
            this.colLigne.Name = "colLigne";
            this.colLigne.ReadOnly = true;
            this.colLigne.Width = 35;
            // 
            // colNoCommande2
            // 
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colNoCommande2.DefaultCellStyle = dataGridViewCellStyle9;
            this.colNoCommande2.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Nocommande;
            this.colNoCommande2.Name = "colNoCommande2";
            this.colNoCommande2.ReadOnly = true;
            // 
            // colProduit2
            // 
            this.colProduit2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colProduit2.DefaultCellStyle = dataGridViewCellStyle10;
            this.colProduit2.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Produit;
            this.colProduit2.Name = "colProduit2";
            this.colProduit2.ReadOnly = true;
            // 
            // colQte
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colQte.DefaultCellStyle = dataGridViewCellStyle11;
            this.colQte.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Qte;
            this.colQte.Name = "colQte";
            this.colQte.ReadOnly = true;
            this.colQte.Width = 80;
            // 
            // colCoutUnit2
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colCoutUnit2.DefaultCellStyle = dataGridViewCellStyle12;
            this.colCoutUnit2.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.CoutUnit;
            this.colCoutUnit2.Name = "colCoutUnit2";
            this.colCoutUnit2.ReadOnly = true;
            this.colCoutUnit2.Width = 80;
            // 
            // colTotal2
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colTotal2.DefaultCellStyle = dataGridViewCellStyle13;
            this.colTotal2.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Total;
            this.colTotal2.Name = "colTotal2";
            this.colTotal2.ReadOnly = true;
            this.colTotal2.Width = 80;
            // 
            // colCoutCorrige
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colCoutCorrige.DefaultCellStyle = dataGridViewCellStyle14;
            this.colCoutCorrige.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.CoutCorriger;
            this.colCoutCorrige.Name = "colCoutCorrige";
            this.colCoutCorrige.ReadOnly = true;
            this.colCoutCorrige.Width = 90;
            // 
            // colTotalCorrige
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTotalCorrige.DefaultCellStyle = dataGridViewCellStyle15;
            this.colTotalCorrige.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.TotalCorriger;
            this.colTotalCorrige.Name = "colTotalCorrige";
            this.colTotalCorrige.Width = 90;
            // 
            // colDifference
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colDifference.DefaultCellStyle = dataGridViewCellStyle16;
            this.colDifference.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Difference;
            this.colDifference.Name = "colDifference";
            this.colDifference.ReadOnly = true;
            this.colDifference.Width = 80;
            // 
            // colExclure
            // 
            this.colExclure.HeaderText = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.Exclure;
            this.colExclure.Image = global::RENSATIX.Properties.Resources.rangee_supprimer1;
            this.colExclure.Name = "colExclure";
            this.colExclure.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colExclure.Width = 40;
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Enabled = false;
            this.txtCommentaire.Location = new System.Drawing.Point(15, 34);
            this.txtCommentaire.MaxLength = 500;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(467, 45);
            this.txtCommentaire.TabIndex = 6;
            this.txtCommentaire.Text = "";
            // 
            // lblTax2
            // 
            this.lblTax2.AutoSize = true;
            this.lblTax2.Location = new System.Drawing.Point(23, 175);
            this.lblTax2.Name = "lblTax2";
            this.lblTax2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTax2.Size = new System.Drawing.Size(35, 13);
            this.lblTax2.TabIndex = 267;
            this.lblTax2.Text = "T.V.Q";
            // 
            // lblTax1
            // 
            this.lblTax1.AutoSize = true;
            this.lblTax1.Location = new System.Drawing.Point(23, 142);
            this.lblTax1.Name = "lblTax1";
            this.lblTax1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTax1.Size = new System.Drawing.Size(34, 13);
            this.lblTax1.TabIndex = 266;
            this.lblTax1.Text = "T.P.S";
            // 
            // grpFournService
            // 
            this.grpFournService.Controls.Add(this.lblStatutFacture);
            this.grpFournService.Controls.Add(this.btnEnregistrerSelonFacture);
            this.grpFournService.Controls.Add(this.chkNFact);
            this.grpFournService.Controls.Add(this.btnResetFacture);
            this.grpFournService.Controls.Add(this.btnEnregistrer);
            this.grpFournService.Controls.Add(this.lblMsgCocher);
            this.grpFournService.Controls.Add(this.grpFacture);
            this.grpFournService.Controls.Add(this.txtCommentaire);
            this.grpFournService.Controls.Add(this.dgvPaiement);
            this.grpFournService.Controls.Add(this.lblCommentaire);
            this.grpFournService.Location = new System.Drawing.Point(12, 410);
            this.grpFournService.Name = "grpFournService";
            this.grpFournService.Size = new System.Drawing.Size(1207, 312);
            this.grpFournService.TabIndex = 268;
            this.grpFournService.TabStop = false;
            this.grpFournService.Text = "Facture";
            // 
            // lblStatutFacture
            // 
            this.lblStatutFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatutFacture.Location = new System.Drawing.Point(494, 32);
            this.lblStatutFacture.Name = "lblStatutFacture";
            this.lblStatutFacture.Size = new System.Drawing.Size(190, 42);
            this.lblStatutFacture.TabIndex = 275;
            // 
            // btnEnregistrerSelonFacture
            // 
            this.btnEnregistrerSelonFacture.AutoSize = true;
            this.btnEnregistrerSelonFacture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerSelonFacture.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerSelonFacture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerSelonFacture.Image = global::RENSATIX.Properties.Resources.disk16x16;
            this.btnEnregistrerSelonFacture.Location = new System.Drawing.Point(715, 56);
            this.btnEnregistrerSelonFacture.Name = "btnEnregistrerSelonFacture";
            this.btnEnregistrerSelonFacture.Size = new System.Drawing.Size(253, 26);
            this.btnEnregistrerSelonFacture.TabIndex = 274;
            this.btnEnregistrerSelonFacture.TabStop = false;
            this.btnEnregistrerSelonFacture.Text = "Payer selon le total de la facture du fournisseur";
            this.btnEnregistrerSelonFacture.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnEnregistrerSelonFacture, "Enregistrer");
            this.btnEnregistrerSelonFacture.UseVisualStyleBackColor = true;
            this.btnEnregistrerSelonFacture.Click += new System.EventHandler(this.btnEnregistrerSelonFacture_Click);
            // 
            // chkNFact
            // 
            this.chkNFact.AutoSize = true;
            this.chkNFact.Location = new System.Drawing.Point(954, 13);
            this.chkNFact.Name = "chkNFact";
            this.chkNFact.Size = new System.Drawing.Size(214, 17);
            this.chkNFact.TabIndex = 273;
            this.chkNFact.TabStop = false;
            this.chkNFact.Text = "Afficher les commandes non facturables";
            this.chkNFact.UseVisualStyleBackColor = true;
            this.chkNFact.Visible = false;
            this.chkNFact.CheckedChanged += new System.EventHandler(this.chkNFact_CheckedChanged);
            // 
            // btnResetFacture
            // 
            this.btnResetFacture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResetFacture.FlatAppearance.BorderSize = 0;
            this.btnResetFacture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetFacture.Image = ((System.Drawing.Image)(resources.GetObject("btnResetFacture.Image")));
            this.btnResetFacture.Location = new System.Drawing.Point(718, 13);
            this.btnResetFacture.Name = "btnResetFacture";
            this.btnResetFacture.Size = new System.Drawing.Size(21, 21);
            this.btnResetFacture.TabIndex = 273;
            this.btnResetFacture.TabStop = false;
            this.btnResetFacture.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnResetFacture, "Nouvelle facture");
            this.btnResetFacture.UseVisualStyleBackColor = true;
            this.btnResetFacture.Click += new System.EventHandler(this.btnResetFacture_Click);
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.AutoSize = true;
            this.btnEnregistrer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrer.FlatAppearance.BorderSize = 0;
            this.btnEnregistrer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrer.Image = global::RENSATIX.Properties.Resources.disk16x16;
            this.btnEnregistrer.Location = new System.Drawing.Point(715, 34);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(228, 26);
            this.btnEnregistrer.TabIndex = 271;
            this.btnEnregistrer.TabStop = false;
            this.btnEnregistrer.Text = "Payer selon le total du bon de commande";
            this.btnEnregistrer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnEnregistrer, "Enregistrer");
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // lblMsgCocher
            // 
            this.lblMsgCocher.Location = new System.Drawing.Point(1006, 273);
            this.lblMsgCocher.Name = "lblMsgCocher";
            this.lblMsgCocher.Size = new System.Drawing.Size(178, 34);
            this.lblMsgCocher.TabIndex = 270;
            this.lblMsgCocher.Text = "* Cocher la case appropriée pour les exemptions de taxes ";
            // 
            // grpFacture
            // 
            this.grpFacture.Controls.Add(this.txtTransport);
            this.grpFacture.Controls.Add(this.lblTransport);
            this.grpFacture.Controls.Add(this.lblTotal);
            this.grpFacture.Controls.Add(this.lblTax2);
            this.grpFacture.Controls.Add(this.chkTPS);
            this.grpFacture.Controls.Add(this.lblTax1);
            this.grpFacture.Controls.Add(this.txtEscompte);
            this.grpFacture.Controls.Add(this.txtTotal);
            this.grpFacture.Controls.Add(this.txtMontant);
            this.grpFacture.Controls.Add(this.lblSousTotal);
            this.grpFacture.Controls.Add(this.txtPrcEscompte);
            this.grpFacture.Controls.Add(this.txtTVQ);
            this.grpFacture.Controls.Add(this.chkTVQ);
            this.grpFacture.Controls.Add(this.lblEscompte);
            this.grpFacture.Controls.Add(this.txtTPS);
            this.grpFacture.Location = new System.Drawing.Point(991, 36);
            this.grpFacture.Name = "grpFacture";
            this.grpFacture.Size = new System.Drawing.Size(210, 234);
            this.grpFacture.TabIndex = 269;
            this.grpFacture.TabStop = false;
            this.grpFacture.Text = "Totaux";
            // 
            // txtTransport
            // 
            this.txtTransport.Enabled = false;
            this.txtTransport.Location = new System.Drawing.Point(129, 62);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(60, 20);
            this.txtTransport.TabIndex = 4;
            this.txtTransport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTransport.Validating += new System.ComponentModel.CancelEventHandler(this.txtTransport_Validating);
            // 
            // lblTransport
            // 
            this.lblTransport.AutoSize = true;
            this.lblTransport.Location = new System.Drawing.Point(22, 65);
            this.lblTransport.Name = "lblTransport";
            this.lblTransport.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTransport.Size = new System.Drawing.Size(52, 13);
            this.lblTransport.TabIndex = 272;
            this.lblTransport.Text = "Transport";
            // 
            // lblFacture
            // 
            this.lblFacture.Location = new System.Drawing.Point(676, 77);
            this.lblFacture.Name = "lblFacture";
            this.lblFacture.Size = new System.Drawing.Size(48, 16);
            this.lblFacture.TabIndex = 270;
            this.lblFacture.Text = "Facture";
            // 
            // txtFacture
            // 
            this.txtFacture.Location = new System.Drawing.Point(730, 74);
            this.txtFacture.Name = "txtFacture";
            this.txtFacture.Size = new System.Drawing.Size(112, 20);
            this.txtFacture.TabIndex = 2;
            this.txtFacture.Validating += new System.ComponentModel.CancelEventHandler(this.txtFacture_Validating);
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(676, 104);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(34, 17);
            this.lblDate.TabIndex = 271;
            this.lblDate.Text = "Date";
            // 
            // btnTransfererAcomba
            // 
            this.btnTransfererAcomba.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransfererAcomba.FlatAppearance.BorderSize = 0;
            this.btnTransfererAcomba.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransfererAcomba.Image = ((System.Drawing.Image)(resources.GetObject("btnTransfererAcomba.Image")));
            this.btnTransfererAcomba.Location = new System.Drawing.Point(1030, 54);
            this.btnTransfererAcomba.Name = "btnTransfererAcomba";
            this.btnTransfererAcomba.Size = new System.Drawing.Size(44, 42);
            this.btnTransfererAcomba.TabIndex = 272;
            this.btnTransfererAcomba.TabStop = false;
            this.btnTransfererAcomba.UseVisualStyleBackColor = true;
            this.btnTransfererAcomba.Visible = false;
            this.btnTransfererAcomba.Click += new System.EventHandler(this.btnTransfererAcomba_Click);
            // 
            // btRechercheCommande
            // 
            this.btRechercheCommande.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btRechercheCommande.FlatAppearance.BorderSize = 0;
            this.btRechercheCommande.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRechercheCommande.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btRechercheCommande.Location = new System.Drawing.Point(268, 97);
            this.btRechercheCommande.Name = "btRechercheCommande";
            this.btRechercheCommande.Size = new System.Drawing.Size(33, 23);
            this.btRechercheCommande.TabIndex = 270;
            this.btRechercheCommande.TabStop = false;
            this.btRechercheCommande.UseVisualStyleBackColor = true;
            this.btRechercheCommande.Click += new System.EventHandler(this.btRechercheCommande_Click);
            // 
            // txtNoCommande
            // 
            this.txtNoCommande.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoCommande.Location = new System.Drawing.Point(98, 99);
            this.txtNoCommande.Name = "txtNoCommande";
            this.txtNoCommande.Size = new System.Drawing.Size(172, 20);
            this.txtNoCommande.TabIndex = 1;
            this.txtNoCommande.Validating += new System.ComponentModel.CancelEventHandler(this.txtNoCommande_Validating);
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.AutoSize = true;
            this.lblFournisseur.Location = new System.Drawing.Point(24, 77);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(61, 13);
            this.lblFournisseur.TabIndex = 271;
            this.lblFournisseur.Text = "Fournisseur";
            // 
            // lblNoCommande
            // 
            this.lblNoCommande.AutoSize = true;
            this.lblNoCommande.Location = new System.Drawing.Point(24, 102);
            this.lblNoCommande.Name = "lblNoCommande";
            this.lblNoCommande.Size = new System.Drawing.Size(76, 13);
            this.lblNoCommande.TabIndex = 272;
            this.lblNoCommande.Text = "No commande";
            // 
            // lblModalite
            // 
            this.lblModalite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblModalite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblModalite.Location = new System.Drawing.Point(376, 101);
            this.lblModalite.MinimumSize = new System.Drawing.Size(200, 20);
            this.lblModalite.Name = "lblModalite";
            this.lblModalite.Size = new System.Drawing.Size(250, 20);
            this.lblModalite.TabIndex = 273;
            this.lblModalite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkExclure
            // 
            this.chkExclure.AutoSize = true;
            this.chkExclure.Location = new System.Drawing.Point(968, 102);
            this.chkExclure.Name = "chkExclure";
            this.chkExclure.Size = new System.Drawing.Size(159, 17);
            this.chkExclure.TabIndex = 274;
            this.chkExclure.Text = global::RENSATIX.Strings.en_CA.ComptabiliteFournisseur.ExclureDuTransfert;
            this.chkExclure.UseVisualStyleBackColor = true;
            // 
            // dateFacture
            // 
            this.dateFacture.CalendrierOuvert = false;
            this.dateFacture.Date = new System.DateTime(((long)(0)));
            this.dateFacture.DateSaisie = "01010001";
            this.dateFacture.DateTexte = "1 January 0001";
            this.dateFacture.Enabled = false;
            this.dateFacture.FormatAfficheDate = null;
            this.dateFacture.Location = new System.Drawing.Point(730, 100);
            this.dateFacture.MinimumSize = new System.Drawing.Size(20, 20);
            this.dateFacture.Name = "dateFacture";
            this.dateFacture.Size = new System.Drawing.Size(134, 20);
            this.dateFacture.TabIndex = 3;
            this.dateFacture.DateValide += new System.EventHandler(this.dateFacture_DateValide);
            // 
            // btnAjouterTout
            // 
            this.btnAjouterTout.Image = global::RENSATIX.Properties.Resources.add;
            this.btnAjouterTout.Location = new System.Drawing.Point(1187, 97);
            this.btnAjouterTout.Name = "btnAjouterTout";
            this.btnAjouterTout.Size = new System.Drawing.Size(32, 23);
            this.btnAjouterTout.TabIndex = 299;
            this.btnAjouterTout.TabStop = false;
            this.btnAjouterTout.UseVisualStyleBackColor = true;
            this.btnAjouterTout.Click += new System.EventHandler(this.btnAjouterTout_Click);
            // 
            // frmPayableFourn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1229, 734);
            this.Controls.Add(this.btnAjouterTout);
            this.Controls.Add(this.chkExclure);
            this.Controls.Add(this.lblModalite);
            this.Controls.Add(this.btnTransfererAcomba);
            this.Controls.Add(this.dateFacture);
            this.Controls.Add(this.lblFacture);
            this.Controls.Add(this.lblFournisseur);
            this.Controls.Add(this.txtFacture);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtNoCommande);
            this.Controls.Add(this.dgvCommandes);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.grpFournService);
            this.Controls.Add(this.lblRep);
            this.Controls.Add(this.lblNomFourn);
            this.Controls.Add(this.txtNoFourni);
            this.Controls.Add(this.lblNoCommande);
            this.Controls.Add(this.btRechercheCommande);
            this.Controls.Add(this.btnRechercheFourni);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmPayableFourn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Payable | Fournisseur";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPayableFourn_FormClosing);
            this.Load += new System.EventHandler(this.frmPayableFourn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiement)).EndInit();
            this.grpFournService.ResumeLayout(false);
            this.grpFournService.PerformLayout();
            this.grpFacture.ResumeLayout(false);
            this.grpFacture.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private System.Windows.Forms.TextBox txtNoFourni;
        private System.Windows.Forms.Button btnRechercheFourni;
        private System.Windows.Forms.Label lblNomFourn;
        private System.Windows.Forms.Label lblRep;
        private CustomDataGridView dgvCommandes;
        private System.Windows.Forms.Label lblSousTotal;
        private System.Windows.Forms.TextBox txtMontant;
        private System.Windows.Forms.TextBox txtPrcEscompte;
        private System.Windows.Forms.Label lblEscompte;
        private System.Windows.Forms.TextBox txtEscompte;
        private System.Windows.Forms.CheckBox chkTPS;
        private System.Windows.Forms.CheckBox chkTVQ;
        private System.Windows.Forms.TextBox txtTVQ;
        private System.Windows.Forms.TextBox txtTPS;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label lblTotal;
        private Qios.DevSuite.Components.QToolItem qVider;
        private System.Windows.Forms.Label lblCommentaire;
        private CustomDataGridView dgvPaiement;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label lblTax2;
        private System.Windows.Forms.Label lblTax1;
        private System.Windows.Forms.GroupBox grpFournService;
        private System.Windows.Forms.GroupBox grpFacture;
        private System.Windows.Forms.Label lblMsgCocher;
        private System.Windows.Forms.Button btnEnregistrer;
        private System.Windows.Forms.Button btnTransfererAcomba;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnResetFacture;
        private ControlesRensatix.ChoixDate dateFacture;
        private System.Windows.Forms.Label lblFacture;
        private System.Windows.Forms.TextBox txtFacture;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Button btRechercheCommande;
        private System.Windows.Forms.TextBox txtNoCommande;
        private System.Windows.Forms.Label lblFournisseur;
        private System.Windows.Forms.Label lblNoCommande;
        private Qios.DevSuite.Components.QToolItem qImprimer;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label lblTransport;
        private System.Windows.Forms.CheckBox chkNFact;
        private System.Windows.Forms.Label lblModalite;
        private System.Windows.Forms.CheckBox chkExclure;
        private System.Windows.Forms.Button btnAjouterTout;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNoCommande2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduit2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCoutUnit2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCoutCorrige;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalCorrige;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDifference;
        private System.Windows.Forms.DataGridViewImageColumn colExclure;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNoLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNoCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteRecue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colASuivre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCoutUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
        private System.Windows.Forms.DataGridViewImageColumn colAjouter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdRec;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdDetCom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdRecepLoc;
        private System.Windows.Forms.Button btnEnregistrerSelonFacture;
        private System.Windows.Forms.Label lblStatutFacture;
        private Qios.DevSuite.Components.QToolItem qOuvrir;
    }
}
