namespace RENSATIX.CRM
{
    partial class frmArchive
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArchive));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label23 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtActiviteId = new System.Windows.Forms.TextBox();
            this.btnActiviteSearch = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtActiviteDetail = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTransactionReference = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.btnUsagerSearch = new System.Windows.Forms.Button();
            this.btnTransactionSearch = new System.Windows.Forms.Button();
            this.labStatusActivite = new System.Windows.Forms.Label();
            this.labNomUsager = new System.Windows.Forms.Label();
            this.labDetailsTransaction = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjoutSuivi = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.panelDateCreation = new RENSATIX.Flickering.CustomPanel();
            this.labDateCreation = new System.Windows.Forms.Label();
            this.chxDateRappel = new ControlesRensatix.ChoixDate();
            this.labDateCreationTitre = new System.Windows.Forms.Label();
            this.chxDateDu = new ControlesRensatix.ChoixDate();
            this.label18 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.labDateRappel = new System.Windows.Forms.Label();
            this.labDateDu = new System.Windows.Forms.Label();
            this.labStatusSuivi = new System.Windows.Forms.Label();
            this.dgvSuivis = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColSuivi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelCommunication = new RENSATIX.Flickering.CustomPanel();
            this.txtLieuRencontre = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboMoyenCom = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chxProchaineCom = new ControlesRensatix.ChoixDate();
            this.label11 = new System.Windows.Forms.Label();
            this.chxDateRencontre = new ControlesRensatix.ChoixDate();
            this.label14 = new System.Windows.Forms.Label();
            this.labNomClient = new System.Windows.Forms.Label();
            this.btnClient = new Qios.DevSuite.Components.QToolBar();
            this.qitmCreerClient = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.panelDateCreation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuivis)).BeginInit();
            this.panelCommunication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QCommandPosition.RibbonLeft;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(255, 30);
            this.qToolBar1.TabIndex = 42;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmEnregistrer});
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
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(1136, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = Qios.DevSuite.Components.QCommandPosition.RibbonLeft;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(102, 30);
            this.qToolBar3.TabIndex = 44;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            this.qToolBar3.Visible = false;
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.Title = "";
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.Title = "";
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label23.Location = new System.Drawing.Point(-4, 71);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(23, 20);
            this.label23.TabIndex = 270;
            this.label23.Text = "*";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Client";
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(89, 68);
            this.txtClient.MaxLength = 45;
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(100, 21);
            this.txtClient.TabIndex = 0;
            this.txtClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtClient_KeyDown);
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(195, 65);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(27, 27);
            this.btnRechercherClient.TabIndex = 273;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 15);
            this.label3.TabIndex = 275;
            this.label3.Text = "Activité";
            // 
            // txtActiviteId
            // 
            this.txtActiviteId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtActiviteId.Location = new System.Drawing.Point(89, 110);
            this.txtActiviteId.MaxLength = 45;
            this.txtActiviteId.Name = "txtActiviteId";
            this.txtActiviteId.Size = new System.Drawing.Size(100, 21);
            this.txtActiviteId.TabIndex = 1;
            // 
            // btnActiviteSearch
            // 
            this.btnActiviteSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActiviteSearch.FlatAppearance.BorderSize = 0;
            this.btnActiviteSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActiviteSearch.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnActiviteSearch.Location = new System.Drawing.Point(196, 109);
            this.btnActiviteSearch.Name = "btnActiviteSearch";
            this.btnActiviteSearch.Size = new System.Drawing.Size(23, 23);
            this.btnActiviteSearch.TabIndex = 277;
            this.btnActiviteSearch.TabStop = false;
            this.btnActiviteSearch.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(-4, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 20);
            this.label4.TabIndex = 278;
            this.label4.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 15);
            this.label5.TabIndex = 279;
            this.label5.Text = "Détails";
            // 
            // txtActiviteDetail
            // 
            this.txtActiviteDetail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtActiviteDetail.Location = new System.Drawing.Point(89, 138);
            this.txtActiviteDetail.MaxLength = 245;
            this.txtActiviteDetail.Name = "txtActiviteDetail";
            this.txtActiviteDetail.Size = new System.Drawing.Size(471, 21);
            this.txtActiviteDetail.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 195);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 15);
            this.label6.TabIndex = 281;
            this.label6.Text = "Transaction";
            // 
            // txtTransactionReference
            // 
            this.txtTransactionReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTransactionReference.Location = new System.Drawing.Point(89, 192);
            this.txtTransactionReference.MaxLength = 45;
            this.txtTransactionReference.Name = "txtTransactionReference";
            this.txtTransactionReference.Size = new System.Drawing.Size(100, 21);
            this.txtTransactionReference.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 15);
            this.label7.TabIndex = 283;
            this.label7.Text = "Usager";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label8.Location = new System.Drawing.Point(-4, 168);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 20);
            this.label8.TabIndex = 284;
            this.label8.Text = "*";
            // 
            // txtUsager
            // 
            this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUsager.Location = new System.Drawing.Point(89, 165);
            this.txtUsager.MaxLength = 45;
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(100, 21);
            this.txtUsager.TabIndex = 3;
            // 
            // btnUsagerSearch
            // 
            this.btnUsagerSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUsagerSearch.FlatAppearance.BorderSize = 0;
            this.btnUsagerSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsagerSearch.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnUsagerSearch.Location = new System.Drawing.Point(196, 164);
            this.btnUsagerSearch.Name = "btnUsagerSearch";
            this.btnUsagerSearch.Size = new System.Drawing.Size(23, 23);
            this.btnUsagerSearch.TabIndex = 288;
            this.btnUsagerSearch.TabStop = false;
            this.btnUsagerSearch.UseVisualStyleBackColor = true;
            this.btnUsagerSearch.Click += new System.EventHandler(this.btnUsagerSearch_Click);
            // 
            // btnTransactionSearch
            // 
            this.btnTransactionSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransactionSearch.FlatAppearance.BorderSize = 0;
            this.btnTransactionSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransactionSearch.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnTransactionSearch.Location = new System.Drawing.Point(195, 190);
            this.btnTransactionSearch.Name = "btnTransactionSearch";
            this.btnTransactionSearch.Size = new System.Drawing.Size(23, 23);
            this.btnTransactionSearch.TabIndex = 289;
            this.btnTransactionSearch.TabStop = false;
            this.btnTransactionSearch.UseVisualStyleBackColor = true;
            this.btnTransactionSearch.Click += new System.EventHandler(this.btnTransactionSearch_Click);
            // 
            // labStatusActivite
            // 
            this.labStatusActivite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labStatusActivite.Location = new System.Drawing.Point(884, 31);
            this.labStatusActivite.Name = "labStatusActivite";
            this.labStatusActivite.Size = new System.Drawing.Size(246, 23);
            this.labStatusActivite.TabIndex = 291;
            this.labStatusActivite.Text = "NEW LEAD";
            this.labStatusActivite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labNomUsager
            // 
            this.labNomUsager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labNomUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labNomUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labNomUsager.Location = new System.Drawing.Point(224, 165);
            this.labNomUsager.Name = "labNomUsager";
            this.labNomUsager.Size = new System.Drawing.Size(335, 21);
            this.labNomUsager.TabIndex = 5;
            this.labNomUsager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labDetailsTransaction
            // 
            this.labDetailsTransaction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labDetailsTransaction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labDetailsTransaction.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labDetailsTransaction.Location = new System.Drawing.Point(224, 192);
            this.labDetailsTransaction.Name = "labDetailsTransaction";
            this.labDetailsTransaction.Size = new System.Drawing.Size(335, 21);
            this.labDetailsTransaction.TabIndex = 6;
            this.labDetailsTransaction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(260, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = Qios.DevSuite.Components.QCommandPosition.RibbonLeft;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(126, 30);
            this.qToolBar2.TabIndex = 294;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjoutSuivi});
            // 
            // qitmAjoutSuivi
            // 
            this.qitmAjoutSuivi.Enabled = false;
            this.qitmAjoutSuivi.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjoutSuivi.Icon")));
            this.qitmAjoutSuivi.Title = "Ajouter un suivi";
            // 
            // label13
            // 
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Location = new System.Drawing.Point(566, 63);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(2, 670);
            this.label13.TabIndex = 295;
            // 
            // panelDateCreation
            // 
            this.panelDateCreation.Controls.Add(this.labDateCreation);
            this.panelDateCreation.Controls.Add(this.chxDateRappel);
            this.panelDateCreation.Controls.Add(this.labDateCreationTitre);
            this.panelDateCreation.Controls.Add(this.chxDateDu);
            this.panelDateCreation.Controls.Add(this.label18);
            this.panelDateCreation.Controls.Add(this.txtCommentaire);
            this.panelDateCreation.Controls.Add(this.labDateRappel);
            this.panelDateCreation.Controls.Add(this.labDateDu);
            this.panelDateCreation.Controls.Add(this.labStatusSuivi);
            this.panelDateCreation.Location = new System.Drawing.Point(574, 63);
            this.panelDateCreation.Name = "panelDateCreation";
            this.panelDateCreation.Size = new System.Drawing.Size(664, 669);
            this.panelDateCreation.TabIndex = 290;
            // 
            // labDateCreation
            // 
            this.labDateCreation.AutoSize = true;
            this.labDateCreation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labDateCreation.Location = new System.Drawing.Point(163, 15);
            this.labDateCreation.Name = "labDateCreation";
            this.labDateCreation.Size = new System.Drawing.Size(73, 17);
            this.labDateCreation.TabIndex = 289;
            this.labDateCreation.Text = "0000-00-00";
            // 
            // chxDateRappel
            // 
            this.chxDateRappel.CalendrierOuvert = false;
            this.chxDateRappel.Date = new System.DateTime(2019, 6, 17, 0, 0, 0, 0);
            this.chxDateRappel.DateSaisie = null;
            this.chxDateRappel.DateTexte = null;
            this.chxDateRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateRappel.FormatAfficheDate = null;
            this.chxDateRappel.Location = new System.Drawing.Point(163, 69);
            this.chxDateRappel.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateRappel.Name = "chxDateRappel";
            this.chxDateRappel.Size = new System.Drawing.Size(120, 23);
            this.chxDateRappel.TabIndex = 297;
            // 
            // labDateCreationTitre
            // 
            this.labDateCreationTitre.AutoSize = true;
            this.labDateCreationTitre.Location = new System.Drawing.Point(6, 15);
            this.labDateCreationTitre.Name = "labDateCreationTitre";
            this.labDateCreationTitre.Size = new System.Drawing.Size(97, 15);
            this.labDateCreationTitre.TabIndex = 288;
            this.labDateCreationTitre.Text = "Date de création";
            // 
            // chxDateDu
            // 
            this.chxDateDu.CalendrierOuvert = false;
            this.chxDateDu.Date = new System.DateTime(2019, 6, 17, 0, 0, 0, 0);
            this.chxDateDu.DateSaisie = null;
            this.chxDateDu.DateTexte = null;
            this.chxDateDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateDu.FormatAfficheDate = null;
            this.chxDateDu.Location = new System.Drawing.Point(163, 42);
            this.chxDateDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateDu.Name = "chxDateDu";
            this.chxDateDu.Size = new System.Drawing.Size(120, 23);
            this.chxDateDu.TabIndex = 296;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 259);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(82, 15);
            this.label18.TabIndex = 291;
            this.label18.Text = "Commentaire";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(9, 277);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(643, 108);
            this.txtCommentaire.TabIndex = 290;
            this.txtCommentaire.Text = "";
            // 
            // labDateRappel
            // 
            this.labDateRappel.AutoSize = true;
            this.labDateRappel.Location = new System.Drawing.Point(6, 69);
            this.labDateRappel.Name = "labDateRappel";
            this.labDateRappel.Size = new System.Drawing.Size(88, 15);
            this.labDateRappel.TabIndex = 284;
            this.labDateRappel.Text = "Date de rappel";
            // 
            // labDateDu
            // 
            this.labDateDu.AutoSize = true;
            this.labDateDu.Location = new System.Drawing.Point(6, 42);
            this.labDateDu.Name = "labDateDu";
            this.labDateDu.Size = new System.Drawing.Size(50, 15);
            this.labDateDu.TabIndex = 279;
            this.labDateDu.Text = "Date dû";
            // 
            // labStatusSuivi
            // 
            this.labStatusSuivi.AutoSize = true;
            this.labStatusSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labStatusSuivi.Location = new System.Drawing.Point(-3, -3);
            this.labStatusSuivi.Name = "labStatusSuivi";
            this.labStatusSuivi.Size = new System.Drawing.Size(136, 15);
            this.labStatusSuivi.TabIndex = 272;
            this.labStatusSuivi.Text = "Soumission Gagnée";
            // 
            // dgvSuivis
            // 
            this.dgvSuivis.AllowUserToAddRows = false;
            this.dgvSuivis.AllowUserToDeleteRows = false;
            this.dgvSuivis.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvSuivis.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSuivis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSuivis.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSuivis.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSuivis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSuivis.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSuivis.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSuivis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSuivis.ColumnHeadersVisible = false;
            this.dgvSuivis.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSuivi});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSuivis.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSuivis.EnableHeadersVisualStyles = false;
            this.dgvSuivis.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSuivis.Location = new System.Drawing.Point(18, 240);
            this.dgvSuivis.MultiSelect = false;
            this.dgvSuivis.Name = "dgvSuivis";
            this.dgvSuivis.ReadOnly = true;
            this.dgvSuivis.RowHeadersVisible = false;
            this.dgvSuivis.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSuivis.Size = new System.Drawing.Size(541, 482);
            this.dgvSuivis.TabIndex = 0;
            this.dgvSuivis.TabStop = false;
            // 
            // ColSuivi
            // 
            this.ColSuivi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColSuivi.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColSuivi.HeaderText = "Suivi";
            this.ColSuivi.Name = "ColSuivi";
            this.ColSuivi.ReadOnly = true;
            // 
            // panelCommunication
            // 
            this.panelCommunication.Controls.Add(this.txtLieuRencontre);
            this.panelCommunication.Controls.Add(this.label9);
            this.panelCommunication.Controls.Add(this.comboMoyenCom);
            this.panelCommunication.Controls.Add(this.label10);
            this.panelCommunication.Controls.Add(this.chxProchaineCom);
            this.panelCommunication.Controls.Add(this.label11);
            this.panelCommunication.Controls.Add(this.chxDateRencontre);
            this.panelCommunication.Controls.Add(this.label14);
            this.panelCommunication.Location = new System.Drawing.Point(574, 178);
            this.panelCommunication.Name = "panelCommunication";
            this.panelCommunication.Size = new System.Drawing.Size(288, 121);
            this.panelCommunication.TabIndex = 302;
            // 
            // txtLieuRencontre
            // 
            this.txtLieuRencontre.Location = new System.Drawing.Point(163, 92);
            this.txtLieuRencontre.Name = "txtLieuRencontre";
            this.txtLieuRencontre.Size = new System.Drawing.Size(120, 21);
            this.txtLieuRencontre.TabIndex = 309;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 92);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 15);
            this.label9.TabIndex = 308;
            this.label9.Text = "Lieu de rencontre";
            // 
            // comboMoyenCom
            // 
            this.comboMoyenCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMoyenCom.FormattingEnabled = true;
            this.comboMoyenCom.Location = new System.Drawing.Point(163, 62);
            this.comboMoyenCom.Name = "comboMoyenCom";
            this.comboMoyenCom.Size = new System.Drawing.Size(118, 23);
            this.comboMoyenCom.TabIndex = 305;
            // 
            // label10
            // 
            this.label10.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(149, 15);
            this.label10.TabIndex = 302;
            this.label10.Text = "Moyen de communication";
            // 
            // chxProchaineCom
            // 
            this.chxProchaineCom.CalendrierOuvert = false;
            this.chxProchaineCom.Date = new System.DateTime(2019, 6, 17, 0, 0, 0, 0);
            this.chxProchaineCom.DateSaisie = null;
            this.chxProchaineCom.DateTexte = null;
            this.chxProchaineCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxProchaineCom.FormatAfficheDate = null;
            this.chxProchaineCom.Location = new System.Drawing.Point(163, 33);
            this.chxProchaineCom.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxProchaineCom.Name = "chxProchaineCom";
            this.chxProchaineCom.Size = new System.Drawing.Size(120, 23);
            this.chxProchaineCom.TabIndex = 307;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 36);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(151, 15);
            this.label11.TabIndex = 303;
            this.label11.Text = "Prochaine communication";
            // 
            // chxDateRencontre
            // 
            this.chxDateRencontre.CalendrierOuvert = false;
            this.chxDateRencontre.Date = new System.DateTime(2019, 6, 17, 0, 0, 0, 0);
            this.chxDateRencontre.DateSaisie = null;
            this.chxDateRencontre.DateTexte = null;
            this.chxDateRencontre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateRencontre.FormatAfficheDate = null;
            this.chxDateRencontre.Location = new System.Drawing.Point(163, 7);
            this.chxDateRencontre.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateRencontre.Name = "chxDateRencontre";
            this.chxDateRencontre.Size = new System.Drawing.Size(120, 23);
            this.chxDateRencontre.TabIndex = 306;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 7);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(105, 15);
            this.label14.TabIndex = 304;
            this.label14.Text = "Date de rencontre";
            // 
            // labNomClient
            // 
            this.labNomClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labNomClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labNomClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labNomClient.Location = new System.Drawing.Point(224, 68);
            this.labNomClient.Name = "labNomClient";
            this.labNomClient.Size = new System.Drawing.Size(335, 21);
            this.labNomClient.TabIndex = 305;
            this.labNomClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClient
            // 
            this.btnClient.Configuration.CanClose = false;
            this.btnClient.Configuration.CanCustomize = false;
            this.btnClient.Configuration.CanMove = false;
            this.btnClient.Location = new System.Drawing.Point(391, 27);
            this.btnClient.Name = "btnClient";
            this.btnClient.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.btnClient.RequestedPosition = Qios.DevSuite.Components.QCommandPosition.RibbonLeft;
            this.btnClient.RowIndex = 0;
            this.btnClient.Size = new System.Drawing.Size(168, 30);
            this.btnClient.TabIndex = 306;
            this.btnClient.TabStop = false;
            this.btnClient.Text = "Outils";
            this.btnClient.ToolBarIndex = 0;
            this.btnClient.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmCreerClient});
            this.btnClient.Click += new System.EventHandler(this.btnClient_Click);
            // 
            // qitmCreerClient
            // 
            this.qitmCreerClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCreerClient.Icon")));
            this.qitmCreerClient.Title = "Créer/Modifier un client";
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1238, 28);
            this.qRibbonCaption1.TabIndex = 307;
            this.qRibbonCaption1.Text = "Suivis";
            // 
            // frmArchive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 734);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.btnClient);
            this.Controls.Add(this.labNomClient);
            this.Controls.Add(this.panelCommunication);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.labDetailsTransaction);
            this.Controls.Add(this.labNomUsager);
            this.Controls.Add(this.labStatusActivite);
            this.Controls.Add(this.panelDateCreation);
            this.Controls.Add(this.btnTransactionSearch);
            this.Controls.Add(this.btnUsagerSearch);
            this.Controls.Add(this.dgvSuivis);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTransactionReference);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtActiviteDetail);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnActiviteSearch);
            this.Controls.Add(this.txtActiviteId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmArchive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suivis";
            this.Shown += new System.EventHandler(this.frmActivite_Shown);
            this.panelDateCreation.ResumeLayout(false);
            this.panelDateCreation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuivis)).EndInit();
            this.panelCommunication.ResumeLayout(false);
            this.panelCommunication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtActiviteId;
        private System.Windows.Forms.Button btnActiviteSearch;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtActiviteDetail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTransactionReference;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtUsager;
        private CustomCtrl.CustomDataGridView dgvSuivis;
        private System.Windows.Forms.Button btnUsagerSearch;
        private System.Windows.Forms.Button btnTransactionSearch;
        private Flickering.CustomPanel panelDateCreation;
        private System.Windows.Forms.Label labStatusSuivi;
        private System.Windows.Forms.Label labDateRappel;
        private System.Windows.Forms.Label labDateDu;
        private System.Windows.Forms.Label labDateCreationTitre;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label labStatusActivite;
        private ControlesRensatix.ChoixDate chxDateDu;
        private ControlesRensatix.ChoixDate chxDateRappel;
        private System.Windows.Forms.Label labDateCreation;
        private System.Windows.Forms.Label labNomUsager;
        private System.Windows.Forms.Label labDetailsTransaction;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmAjoutSuivi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuivi;
        private System.Windows.Forms.Label label13;
        private Flickering.CustomPanel panelCommunication;
        private System.Windows.Forms.TextBox txtLieuRencontre;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboMoyenCom;
        private System.Windows.Forms.Label label10;
        private ControlesRensatix.ChoixDate chxProchaineCom;
        private System.Windows.Forms.Label label11;
        private ControlesRensatix.ChoixDate chxDateRencontre;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labNomClient;
        private Qios.DevSuite.Components.QToolBar btnClient;
        private Qios.DevSuite.Components.QToolItem qitmCreerClient;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    }
}
