namespace RENSATIX
{
    partial class frmRechercheTransaction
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
        /// Méthode requise pour la prise en charge du concepteur -ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheTransaction));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTransactions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivreA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCouleur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.txtDateTransaction = new System.Windows.Forms.TextBox();
            this.txtFacture = new System.Windows.Forms.TextBox();
            this.txtDateFacture = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.txtLivreA = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdnSoumission = new System.Windows.Forms.RadioButton();
            this.rdnBonVente = new System.Windows.Forms.RadioButton();
            this.rdnFacture = new System.Windows.Forms.RadioButton();
            this.rdnToutesTransactions = new System.Windows.Forms.RadioButton();
            this.rdnCommandeFS = new System.Windows.Forms.RadioButton();
            this.nudDernierMois = new System.Windows.Forms.NumericUpDown();
            this.lblDerniersMois = new System.Windows.Forms.Label();
            this.lblAfficherLes = new System.Windows.Forms.Label();
            this.chkAfficherTous = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 5;
            this.qRibbonCaption1.Text = "Recherche des transactions";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(458, 30);
            this.qToolBar1.TabIndex = 9;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmVider,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = Strings.en_CA.RechercheTransactions.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmVider
            // 
            this.qitmVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmVider.Icon")));
            this.qitmVider.Title = Strings.en_CA.RechercheTransactions.ViderEcran;
            this.qitmVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmVider_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = Strings.en_CA.RechercheTransactions.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // dgvTransactions
            // 
            this.dgvTransactions.AllowUserToAddRows = false;
            this.dgvTransactions.AllowUserToDeleteRows = false;
            this.dgvTransactions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTransactions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTransactions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransactions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColReference,
            this.ColDateTransac,
            this.ColFacture,
            this.ColDateFacture,
            this.ColClient,
            this.ColVendeur,
            this.ColTotal,
            this.ColType,
            this.ColLivreA,
            this.ColCouleur});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTransactions.EnableHeadersVisualStyles = false;
            this.dgvTransactions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.Location = new System.Drawing.Point(12, 112);
            this.dgvTransactions.MultiSelect = false;
            this.dgvTransactions.Name = "dgvTransactions";
            this.dgvTransactions.ReadOnly = true;
            this.dgvTransactions.RowHeadersVisible = false;
            this.dgvTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransactions.Size = new System.Drawing.Size(1170, 670);
            this.dgvTransactions.TabIndex = 240;
            this.dgvTransactions.TabStop = false;
            this.dgvTransactions.VirtualMode = true;
            this.dgvTransactions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransactions_CellClick);
            this.dgvTransactions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTransactions_CellFormatting);
            this.dgvTransactions.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_CellMouseDoubleClick);
            this.dgvTransactions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransactions_CellValueNeeded);
            this.dgvTransactions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_ColumnHeaderMouseClick);
            this.dgvTransactions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTransactions_KeyDown);
            // 
            // ColReference
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColReference.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColReference.HeaderText = "Référence";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            // 
            // ColDateTransac
            // 
            this.ColDateTransac.HeaderText = "Date transaction";
            this.ColDateTransac.Name = "ColDateTransac";
            this.ColDateTransac.ReadOnly = true;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            // 
            // ColDateFacture
            // 
            this.ColDateFacture.HeaderText = "Date facture";
            this.ColDateFacture.Name = "ColDateFacture";
            this.ColDateFacture.ReadOnly = true;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.FillWeight = 0.25F;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColVendeur
            // 
            this.ColVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeur.FillWeight = 0.25F;
            this.ColVendeur.HeaderText = "Vendeur";
            this.ColVendeur.Name = "ColVendeur";
            this.ColVendeur.ReadOnly = true;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type transaction";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 140;
            // 
            // ColLivreA
            // 
            this.ColLivreA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColLivreA.FillWeight = 0.5F;
            this.ColLivreA.HeaderText = "Livré à / Commentaire";
            this.ColLivreA.Name = "ColLivreA";
            this.ColLivreA.ReadOnly = true;
            // 
            // ColCouleur
            // 
            this.ColCouleur.HeaderText = "";
            this.ColCouleur.Name = "ColCouleur";
            this.ColCouleur.ReadOnly = true;
            this.ColCouleur.Width = 20;
            // 
            // txtReference
            // 
            this.txtReference.Location = new System.Drawing.Point(12, 89);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(98, 21);
            this.txtReference.TabIndex = 0;
            // 
            // txtDateTransaction
            // 
            this.txtDateTransaction.Location = new System.Drawing.Point(113, 89);
            this.txtDateTransaction.Name = "txtDateTransaction";
            this.txtDateTransaction.Size = new System.Drawing.Size(97, 21);
            this.txtDateTransaction.TabIndex = 1;
            // 
            // txtFacture
            // 
            this.txtFacture.Location = new System.Drawing.Point(213, 89);
            this.txtFacture.Name = "txtFacture";
            this.txtFacture.Size = new System.Drawing.Size(97, 21);
            this.txtFacture.TabIndex = 2;
            // 
            // txtDateFacture
            // 
            this.txtDateFacture.Location = new System.Drawing.Point(313, 89);
            this.txtDateFacture.Name = "txtDateFacture";
            this.txtDateFacture.Size = new System.Drawing.Size(97, 21);
            this.txtDateFacture.TabIndex = 3;
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(413, 89);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(128, 21);
            this.txtClient.TabIndex = 4;
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(544, 89);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(122, 21);
            this.txtVendeur.TabIndex = 5;
            // 
            // txtLivreA
            // 
            this.txtLivreA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivreA.Location = new System.Drawing.Point(907, 89);
            this.txtLivreA.Name = "txtLivreA";
            this.txtLivreA.Size = new System.Drawing.Size(254, 21);
            this.txtLivreA.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(128, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 241;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(329, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 242;
            this.label2.Text = "(AAAAMMJJ)";
            // 
            // rdnSoumission
            // 
            this.rdnSoumission.AutoSize = true;
            this.rdnSoumission.Location = new System.Drawing.Point(715, 34);
            this.rdnSoumission.Name = "rdnSoumission";
            this.rdnSoumission.Size = new System.Drawing.Size(90, 19);
            this.rdnSoumission.TabIndex = 243;
            this.rdnSoumission.Text = "Soumission";
            this.rdnSoumission.UseVisualStyleBackColor = true;
            // 
            // rdnBonVente
            // 
            this.rdnBonVente.AutoSize = true;
            this.rdnBonVente.Checked = true;
            this.rdnBonVente.Location = new System.Drawing.Point(814, 34);
            this.rdnBonVente.Name = "rdnBonVente";
            this.rdnBonVente.Size = new System.Drawing.Size(96, 19);
            this.rdnBonVente.TabIndex = 244;
            this.rdnBonVente.TabStop = true;
            this.rdnBonVente.Text = "Bon de vente";
            this.rdnBonVente.UseVisualStyleBackColor = true;
            // 
            // rdnFacture
            // 
            this.rdnFacture.AutoSize = true;
            this.rdnFacture.Location = new System.Drawing.Point(960, 34);
            this.rdnFacture.Name = "rdnFacture";
            this.rdnFacture.Size = new System.Drawing.Size(66, 19);
            this.rdnFacture.TabIndex = 245;
            this.rdnFacture.Text = "Facture";
            this.rdnFacture.UseVisualStyleBackColor = true;
            // 
            // rdnToutesTransactions
            // 
            this.rdnToutesTransactions.AutoSize = true;
            this.rdnToutesTransactions.Location = new System.Drawing.Point(1032, 34);
            this.rdnToutesTransactions.Name = "rdnToutesTransactions";
            this.rdnToutesTransactions.Size = new System.Drawing.Size(150, 19);
            this.rdnToutesTransactions.TabIndex = 246;
            this.rdnToutesTransactions.Text = "Toutes les transactions";
            this.rdnToutesTransactions.UseVisualStyleBackColor = true;
            // 
            // rdnCommandeFS
            // 
            this.rdnCommandeFS.AutoSize = true;
            this.rdnCommandeFS.Location = new System.Drawing.Point(715, 59);
            this.rdnCommandeFS.Name = "rdnCommandeFS";
            this.rdnCommandeFS.Size = new System.Drawing.Size(212, 19);
            this.rdnCommandeFS.TabIndex = 247;
            this.rdnCommandeFS.Text = "Commande fournisseur de service";
            this.rdnCommandeFS.UseVisualStyleBackColor = true;
            // 
            // nudDernierMois
            // 
            this.nudDernierMois.Location = new System.Drawing.Point(535, 35);
            this.nudDernierMois.Name = "nudDernierMois";
            this.nudDernierMois.Size = new System.Drawing.Size(48, 21);
            this.nudDernierMois.TabIndex = 268;
            this.nudDernierMois.TabStop = false;
            this.nudDernierMois.ValueChanged += new System.EventHandler(this.nudDernierMois_ValueChanged);
            this.nudDernierMois.Validating += new System.ComponentModel.CancelEventHandler(this.nudDernierMois_Validating);
            // 
            // lblDerniersMois
            // 
            this.lblDerniersMois.AutoSize = true;
            this.lblDerniersMois.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDerniersMois.Location = new System.Drawing.Point(587, 36);
            this.lblDerniersMois.Name = "lblDerniersMois";
            this.lblDerniersMois.Size = new System.Drawing.Size(84, 15);
            this.lblDerniersMois.TabIndex = 267;
            this.lblDerniersMois.Text = "Derniers mois";
            // 
            // lblAfficherLes
            // 
            this.lblAfficherLes.AutoSize = true;
            this.lblAfficherLes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfficherLes.Location = new System.Drawing.Point(463, 36);
            this.lblAfficherLes.Name = "lblAfficherLes";
            this.lblAfficherLes.Size = new System.Drawing.Size(66, 15);
            this.lblAfficherLes.TabIndex = 266;
            this.lblAfficherLes.Text = "Afficher les";
            this.lblAfficherLes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkAfficherTous
            // 
            this.chkAfficherTous.AutoSize = true;
            this.chkAfficherTous.Location = new System.Drawing.Point(462, 61);
            this.chkAfficherTous.Name = "chkAfficherTous";
            this.chkAfficherTous.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAfficherTous.Size = new System.Drawing.Size(92, 19);
            this.chkAfficherTous.TabIndex = 269;
            this.chkAfficherTous.Text = "Afficher tous";
            this.chkAfficherTous.UseVisualStyleBackColor = true;
            this.chkAfficherTous.CheckedChanged += new System.EventHandler(this.chkAfficherTous_CheckedChanged);
            // 
            // frmRechercheTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 794);
            this.Controls.Add(this.chkAfficherTous);
            this.Controls.Add(this.nudDernierMois);
            this.Controls.Add(this.lblDerniersMois);
            this.Controls.Add(this.lblAfficherLes);
            this.Controls.Add(this.rdnCommandeFS);
            this.Controls.Add(this.rdnToutesTransactions);
            this.Controls.Add(this.rdnFacture);
            this.Controls.Add(this.rdnBonVente);
            this.Controls.Add(this.rdnSoumission);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLivreA);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtDateFacture);
            this.Controls.Add(this.txtFacture);
            this.Controls.Add(this.txtDateTransaction);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.dgvTransactions);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheTransaction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recherche des transactions";
            this.Shown += new System.EventHandler(this.frmRechercheTransaction_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheTransaction_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmVider;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private CustomCtrl.CustomDataGridView dgvTransactions;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.TextBox txtDateTransaction;
        private System.Windows.Forms.TextBox txtFacture;
        private System.Windows.Forms.TextBox txtDateFacture;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.TextBox txtLivreA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdnSoumission;
        private System.Windows.Forms.RadioButton rdnBonVente;
        private System.Windows.Forms.RadioButton rdnFacture;
        private System.Windows.Forms.RadioButton rdnToutesTransactions;
        private System.Windows.Forms.RadioButton rdnCommandeFS;
        private System.Windows.Forms.NumericUpDown nudDernierMois;
        private System.Windows.Forms.Label lblDerniersMois;
        private System.Windows.Forms.Label lblAfficherLes;
        private System.Windows.Forms.CheckBox chkAfficherTous;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateTransac;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivreA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCouleur;
    }
}
