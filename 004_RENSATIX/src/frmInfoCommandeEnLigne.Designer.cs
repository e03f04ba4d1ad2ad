namespace RENSATIX
{
    partial class frmInfoCommandeEnLigne
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfoCommandeEnLigne));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmBonDeVente = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmCourrielMarchand = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmMarchandNotifie = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmFicheMarchand = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblNoCommande = new System.Windows.Forms.Label();
            this.lblDateCommande = new System.Windows.Forms.Label();
            this.lblMethodeExpedition02 = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblAdresseClient = new System.Windows.Forms.Label();
            this.lblCourriel = new System.Windows.Forms.Label();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.lblMethodeExpedition = new System.Windows.Forms.Label();
            this.lblInscriptionFournisseur = new System.Windows.Forms.Label();
            this.btnGenererInscription = new Qios.DevSuite.Components.QButton();
            this.lblRiskFraud = new System.Windows.Forms.Label();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabTotaux = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEscompte = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSousTotal = new System.Windows.Forms.Label();
            this.lblFraisLivraison = new System.Windows.Forms.Label();
            this.lblTaxes = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.tabPaiements = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDatePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontantPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPaiementNet = new System.Windows.Forms.Label();
            this.dgvProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteAchete = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabTotaux.SuspendLayout();
            this.tabPaiements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(932, 28);
            this.qRibbonCaption1.TabIndex = 5;
            this.qRibbonCaption1.Text = "Commande en ligne";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(-1, 26);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(579, 30);
            this.qToolBar2.TabIndex = 11;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 1;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmBonDeVente,
            this.qitmCourrielMarchand,
            this.qitmMarchandNotifie,
            this.qitmFicheMarchand});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.ProduitsAComm.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmBonDeVente
            // 
            this.qitmBonDeVente.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmBonDeVente.Icon")));
            this.qitmBonDeVente.Title = "Démarrer le bon de vente";
            this.qitmBonDeVente.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmBonDeVente_MenuItemActivated);
            // 
            // qitmCourrielMarchand
            // 
            this.qitmCourrielMarchand.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCourrielMarchand.Icon")));
            this.qitmCourrielMarchand.Title = "Envoyer un courriel au marchand";
            this.qitmCourrielMarchand.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCourrielMarchand_MenuItemActivated);
            // 
            // qitmMarchandNotifie
            // 
            this.qitmMarchandNotifie.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmMarchandNotifie.Icon")));
            this.qitmMarchandNotifie.Title = "Marchand notifié";
            this.qitmMarchandNotifie.ToolTip = "Cliquez sur ce bouton si le marchand a été notifié de cette commande";
            this.qitmMarchandNotifie.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmMarchandNotifie_MenuItemActivated);
            // 
            // qitmFicheMarchand
            // 
            this.qitmFicheMarchand.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFicheMarchand.Icon")));
            this.qitmFicheMarchand.Title = "Fiche du marchand";
            this.qitmFicheMarchand.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFicheMarchand_MenuItemActivated);
            // 
            // lblNoCommande
            // 
            this.lblNoCommande.AutoSize = true;
            this.lblNoCommande.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoCommande.Location = new System.Drawing.Point(697, 33);
            this.lblNoCommande.Name = "lblNoCommande";
            this.lblNoCommande.Size = new System.Drawing.Size(0, 18);
            this.lblNoCommande.TabIndex = 12;
            // 
            // lblDateCommande
            // 
            this.lblDateCommande.AutoSize = true;
            this.lblDateCommande.Location = new System.Drawing.Point(12, 76);
            this.lblDateCommande.Name = "lblDateCommande";
            this.lblDateCommande.Size = new System.Drawing.Size(0, 15);
            this.lblDateCommande.TabIndex = 13;
            // 
            // lblMethodeExpedition02
            // 
            this.lblMethodeExpedition02.Location = new System.Drawing.Point(12, 116);
            this.lblMethodeExpedition02.Name = "lblMethodeExpedition02";
            this.lblMethodeExpedition02.Size = new System.Drawing.Size(250, 53);
            this.lblMethodeExpedition02.TabIndex = 14;
            // 
            // lblClient
            // 
            this.lblClient.Location = new System.Drawing.Point(318, 76);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(300, 15);
            this.lblClient.TabIndex = 23;
            // 
            // lblAdresseClient
            // 
            this.lblAdresseClient.Location = new System.Drawing.Point(318, 96);
            this.lblAdresseClient.Name = "lblAdresseClient";
            this.lblAdresseClient.Size = new System.Drawing.Size(300, 15);
            this.lblAdresseClient.TabIndex = 24;
            // 
            // lblCourriel
            // 
            this.lblCourriel.Location = new System.Drawing.Point(318, 116);
            this.lblCourriel.Name = "lblCourriel";
            this.lblCourriel.Size = new System.Drawing.Size(300, 15);
            this.lblCourriel.TabIndex = 25;
            // 
            // lblTelephone
            // 
            this.lblTelephone.Location = new System.Drawing.Point(318, 135);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(300, 15);
            this.lblTelephone.TabIndex = 26;
            // 
            // lblMethodeExpedition
            // 
            this.lblMethodeExpedition.AutoSize = true;
            this.lblMethodeExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMethodeExpedition.Location = new System.Drawing.Point(12, 98);
            this.lblMethodeExpedition.Name = "lblMethodeExpedition";
            this.lblMethodeExpedition.Size = new System.Drawing.Size(0, 15);
            this.lblMethodeExpedition.TabIndex = 27;
            // 
            // lblInscriptionFournisseur
            // 
            this.lblInscriptionFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInscriptionFournisseur.Location = new System.Drawing.Point(12, 177);
            this.lblInscriptionFournisseur.Name = "lblInscriptionFournisseur";
            this.lblInscriptionFournisseur.Size = new System.Drawing.Size(195, 36);
            this.lblInscriptionFournisseur.TabIndex = 31;
            this.lblInscriptionFournisseur.Text = "Aucune inscription fournisseur générée pour cette commande";
            this.lblInscriptionFournisseur.Visible = false;
            this.lblInscriptionFournisseur.Click += new System.EventHandler(this.lblInscriptionFournisseur_Click);
            // 
            // btnGenererInscription
            // 
            this.btnGenererInscription.Image = null;
            this.btnGenererInscription.Location = new System.Drawing.Point(213, 185);
            this.btnGenererInscription.Name = "btnGenererInscription";
            this.btnGenererInscription.Size = new System.Drawing.Size(111, 23);
            this.btnGenererInscription.TabIndex = 32;
            this.btnGenererInscription.Text = "Générer inscription";
            this.btnGenererInscription.Visible = false;
            this.btnGenererInscription.Click += new System.EventHandler(this.btnGenererInscription_Click);
            // 
            // lblRiskFraud
            // 
            this.lblRiskFraud.BackColor = System.Drawing.Color.Red;
            this.lblRiskFraud.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRiskFraud.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRiskFraud.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblRiskFraud.Location = new System.Drawing.Point(438, 177);
            this.lblRiskFraud.Name = "lblRiskFraud";
            this.lblRiskFraud.Size = new System.Drawing.Size(200, 36);
            this.lblRiskFraud.TabIndex = 33;
            this.lblRiskFraud.Text = "Cette commande présente un risque élevé de fraude";
            this.lblRiskFraud.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRiskFraud.Visible = false;
            this.lblRiskFraud.Click += new System.EventHandler(this.lblRiskFraud_Click);
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(220, 146);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.Controls.Add(this.tabTotaux);
            this.customTabCtrl1.Controls.Add(this.tabPaiements);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(700, 67);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(220, 146);
            this.customTabCtrl1.TabIndex = 30;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabTotaux
            // 
            this.tabTotaux.Controls.Add(this.label1);
            this.tabTotaux.Controls.Add(this.lblEscompte);
            this.tabTotaux.Controls.Add(this.label2);
            this.tabTotaux.Controls.Add(this.label6);
            this.tabTotaux.Controls.Add(this.label3);
            this.tabTotaux.Controls.Add(this.lblSousTotal);
            this.tabTotaux.Controls.Add(this.lblFraisLivraison);
            this.tabTotaux.Controls.Add(this.lblTaxes);
            this.tabTotaux.Controls.Add(this.label5);
            this.tabTotaux.Controls.Add(this.lblTotal);
            this.tabTotaux.Image = null;
            this.tabTotaux.ImageSize = new System.Drawing.Size(16, 16);
            this.tabTotaux.Location = new System.Drawing.Point(0, 23);
            this.tabTotaux.Name = "tabTotaux";
            this.tabTotaux.ShowCloseButton = true;
            this.tabTotaux.Size = new System.Drawing.Size(220, 123);
            this.tabTotaux.TabIndex = 1;
            this.tabTotaux.Text = "Totaux";
            this.tabTotaux.ThemesEnabled = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 15);
            this.label1.TabIndex = 15;
            this.label1.Text = "Sous-total";
            // 
            // lblEscompte
            // 
            this.lblEscompte.Location = new System.Drawing.Point(115, 36);
            this.lblEscompte.Name = "lblEscompte";
            this.lblEscompte.Size = new System.Drawing.Size(100, 15);
            this.lblEscompte.TabIndex = 29;
            this.lblEscompte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "Taxes";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 15);
            this.label6.TabIndex = 28;
            this.label6.Text = "Escompte";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 15);
            this.label3.TabIndex = 17;
            this.label3.Text = "Total";
            // 
            // lblSousTotal
            // 
            this.lblSousTotal.Location = new System.Drawing.Point(115, 14);
            this.lblSousTotal.Name = "lblSousTotal";
            this.lblSousTotal.Size = new System.Drawing.Size(100, 15);
            this.lblSousTotal.TabIndex = 18;
            this.lblSousTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFraisLivraison
            // 
            this.lblFraisLivraison.Location = new System.Drawing.Point(115, 57);
            this.lblFraisLivraison.Name = "lblFraisLivraison";
            this.lblFraisLivraison.Size = new System.Drawing.Size(100, 15);
            this.lblFraisLivraison.TabIndex = 22;
            this.lblFraisLivraison.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxes
            // 
            this.lblTaxes.Location = new System.Drawing.Point(115, 77);
            this.lblTaxes.Name = "lblTaxes";
            this.lblTaxes.Size = new System.Drawing.Size(100, 15);
            this.lblTaxes.TabIndex = 19;
            this.lblTaxes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 15);
            this.label5.TabIndex = 21;
            this.label5.Text = "Frais livraison";
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(115, 98);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(100, 15);
            this.lblTotal.TabIndex = 20;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPaiements
            // 
            this.tabPaiements.Controls.Add(this.dgvPaiements);
            this.tabPaiements.Controls.Add(this.label4);
            this.tabPaiements.Controls.Add(this.lblPaiementNet);
            this.tabPaiements.Image = null;
            this.tabPaiements.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPaiements.Location = new System.Drawing.Point(0, -1);
            this.tabPaiements.Name = "tabPaiements";
            this.tabPaiements.ShowCloseButton = true;
            this.tabPaiements.Size = new System.Drawing.Size(220, 147);
            this.tabPaiements.TabIndex = 2;
            this.tabPaiements.Text = "Paiements";
            this.tabPaiements.ThemesEnabled = false;
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPaiements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDatePaiement,
            this.ColMontantPaiement});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPaiements.EnableHeadersVisualStyles = false;
            this.dgvPaiements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.Location = new System.Drawing.Point(6, 32);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.ReadOnly = true;
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaiements.Size = new System.Drawing.Size(209, 88);
            this.dgvPaiements.TabIndex = 0;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            // 
            // ColDatePaiement
            // 
            this.ColDatePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDatePaiement.HeaderText = "Date";
            this.ColDatePaiement.Name = "ColDatePaiement";
            this.ColDatePaiement.ReadOnly = true;
            // 
            // ColMontantPaiement
            // 
            this.ColMontantPaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMontantPaiement.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColMontantPaiement.HeaderText = "Montant";
            this.ColMontantPaiement.Name = "ColMontantPaiement";
            this.ColMontantPaiement.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 15);
            this.label4.TabIndex = 19;
            this.label4.Text = "Paiement net";
            // 
            // lblPaiementNet
            // 
            this.lblPaiementNet.Location = new System.Drawing.Point(115, 14);
            this.lblPaiementNet.Name = "lblPaiementNet";
            this.lblPaiementNet.Size = new System.Drawing.Size(100, 15);
            this.lblPaiementNet.TabIndex = 20;
            this.lblPaiementNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvProduits
            // 
            this.dgvProduits.AllowUserToAddRows = false;
            this.dgvProduits.AllowUserToDeleteRows = false;
            this.dgvProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvProduits.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduits.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvProduits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProduit,
            this.ColDescription,
            this.ColQteAchete,
            this.ColPrix});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduits.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvProduits.EnableHeadersVisualStyles = false;
            this.dgvProduits.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduits.Location = new System.Drawing.Point(15, 219);
            this.dgvProduits.MultiSelect = false;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.ReadOnly = true;
            this.dgvProduits.RowHeadersVisible = false;
            this.dgvProduits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduits.Size = new System.Drawing.Size(905, 283);
            this.dgvProduits.TabIndex = 0;
            this.dgvProduits.TabStop = false;
            this.dgvProduits.VirtualMode = true;
            this.dgvProduits.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduits_CellFormatting);
            this.dgvProduits.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduits_CellValueNeeded);
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit / Stock";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.Width = 200;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQteAchete
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteAchete.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColQteAchete.HeaderText = "Qté achetée";
            this.ColQteAchete.Name = "ColQteAchete";
            this.ColQteAchete.ReadOnly = true;
            this.ColQteAchete.Width = 150;
            // 
            // ColPrix
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPrix.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColPrix.HeaderText = "Prix";
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.ReadOnly = true;
            this.ColPrix.Width = 150;
            // 
            // frmInfoCommandeEnLigne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 514);
            this.Controls.Add(this.lblRiskFraud);
            this.Controls.Add(this.btnGenererInscription);
            this.Controls.Add(this.lblInscriptionFournisseur);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.lblMethodeExpedition);
            this.Controls.Add(this.dgvProduits);
            this.Controls.Add(this.lblMethodeExpedition02);
            this.Controls.Add(this.lblDateCommande);
            this.Controls.Add(this.lblNoCommande);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.lblCourriel);
            this.Controls.Add(this.lblAdresseClient);
            this.Controls.Add(this.lblClient);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmInfoCommandeEnLigne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Commande en ligne";
            this.Shown += new System.EventHandler(this.frmInfoCommandeEnLigne_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabTotaux.ResumeLayout(false);
            this.tabTotaux.PerformLayout();
            this.tabPaiements.ResumeLayout(false);
            this.tabPaiements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private System.Windows.Forms.Label lblNoCommande;
        private System.Windows.Forms.Label lblDateCommande;
        private System.Windows.Forms.Label lblMethodeExpedition02;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSousTotal;
        private System.Windows.Forms.Label lblTaxes;
        private System.Windows.Forms.Label lblTotal;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduits;
        private System.Windows.Forms.Label lblFraisLivraison;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblAdresseClient;
        private System.Windows.Forms.Label lblCourriel;
        private System.Windows.Forms.Label lblTelephone;
        private Qios.DevSuite.Components.QToolItem qitmBonDeVente;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteAchete;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;
        private System.Windows.Forms.Label lblMethodeExpedition;
        private System.Windows.Forms.Label lblEscompte;
        private System.Windows.Forms.Label label6;
        private Qios.DevSuite.Components.QToolItem qitmCourrielMarchand;
        private Qios.DevSuite.Components.QToolItem qitmMarchandNotifie;
        private Qios.DevSuite.Components.QToolItem qitmFicheMarchand;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabTotaux;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPaiements;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblPaiementNet;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontantPaiement;
        private System.Windows.Forms.Label lblInscriptionFournisseur;
        private Qios.DevSuite.Components.QButton btnGenererInscription;
        private System.Windows.Forms.Label lblRiskFraud;
    }
}
