/*
 * Sets the layout, grid styles and event handlers for the client form's transport,
 * shipping-address, price-agreement and catalogue tabs.
 */
namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region code régions
        /// <summary>
        /// Every control used here must already exist before this method runs.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClient));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlClientRensatix.Controls.Add(this.btnDemarrerUneNouvelleMAJ);
            this.pnlClientRensatix.Controls.Add(this.btnExclureFournisseur);
            this.pnlClientRensatix.Controls.Add(this.btnSendKeyEmailByAppRegroupement);
            this.pnlClientRensatix.Controls.Add(this.txtCleActivationRegroupement);
            this.pnlClientRensatix.Controls.Add(this.label59);
            this.pnlClientRensatix.Controls.Add(this.btnInfoClientRensatix);
            this.pnlClientRensatix.Location = new System.Drawing.Point(21, 55);
            this.pnlClientRensatix.Name = "pnlClientRensatix";
            this.pnlClientRensatix.Size = new System.Drawing.Size(719, 56);
            this.pnlClientRensatix.TabIndex = 310;
            this.pnlClientRensatix.Visible = false;
            // 
            // btnDemarrerUneNouvelleMAJ
            // 
            this.btnDemarrerUneNouvelleMAJ.Image = null;
            this.btnDemarrerUneNouvelleMAJ.Location = new System.Drawing.Point(425, 27);
            this.btnDemarrerUneNouvelleMAJ.Name = "btnDemarrerUneNouvelleMAJ";
            this.btnDemarrerUneNouvelleMAJ.Size = new System.Drawing.Size(192, 23);
            this.btnDemarrerUneNouvelleMAJ.TabIndex = 314;
            this.btnDemarrerUneNouvelleMAJ.TabStop = false;
            this.btnDemarrerUneNouvelleMAJ.Text = "Nouvelle mise à jour de produits";

            this.btnDemarrerUneNouvelleMAJ.Click += new System.EventHandler(this.btnDemarrerUneNouvelleMAJ_Click);
            // 
            // btnExclureFournisseur
            // 
            this.btnExclureFournisseur.Image = null;
            this.btnExclureFournisseur.Location = new System.Drawing.Point(106, 28);
            this.btnExclureFournisseur.Name = "btnExclureFournisseur";
            this.btnExclureFournisseur.Size = new System.Drawing.Size(278, 23);
            this.btnExclureFournisseur.TabIndex = 313;
            this.btnExclureFournisseur.TabStop = false;
            this.btnExclureFournisseur.Text = "Exclure des fournisseurs de la synchronisation";
            this.btnExclureFournisseur.Visible = false;
            this.btnExclureFournisseur.Click += new System.EventHandler(this.btnExclureFournisseur_Click);
            // 
            // btnSendKeyEmailByAppRegroupement
            // 
            this.btnSendKeyEmailByAppRegroupement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSendKeyEmailByAppRegroupement.FlatAppearance.BorderSize = 0;
            this.btnSendKeyEmailByAppRegroupement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendKeyEmailByAppRegroupement.Image = global::RENSATIX.Properties.Resources.pop_mail;
            this.btnSendKeyEmailByAppRegroupement.Location = new System.Drawing.Point(416, 0);
            this.btnSendKeyEmailByAppRegroupement.Name = "btnSendKeyEmailByAppRegroupement";
            this.btnSendKeyEmailByAppRegroupement.Size = new System.Drawing.Size(217, 24);
            this.btnSendKeyEmailByAppRegroupement.TabIndex = 312;
            this.btnSendKeyEmailByAppRegroupement.Text = "Envoyer la clé par messagerie";
            this.btnSendKeyEmailByAppRegroupement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSendKeyEmailByAppRegroupement.UseVisualStyleBackColor = true;

            this.btnSendKeyEmailByAppRegroupement.Click += new System.EventHandler(this.btnSendKeyEmailByAppRegroupement_Click);
            // 
            // txtCleActivationRegroupement
            // 
            this.txtCleActivationRegroupement.Location = new System.Drawing.Point(106, 2);
            this.txtCleActivationRegroupement.MaxLength = 255;
            this.txtCleActivationRegroupement.Name = "txtCleActivationRegroupement";
            this.txtCleActivationRegroupement.ReadOnly = true;
            this.txtCleActivationRegroupement.Size = new System.Drawing.Size(278, 21);
            this.txtCleActivationRegroupement.TabIndex = 311;
            this.txtCleActivationRegroupement.Text = "ACTIVATION_KEY_PLACEHOLDER";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(11, 5);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(89, 15);
            this.label59.TabIndex = 282;
            this.label59.Text = "Clé d\'activation";
            // 
            // btnInfoClientRensatix
            // 
            this.btnInfoClientRensatix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfoClientRensatix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoClientRensatix.FlatAppearance.BorderSize = 0;
            this.btnInfoClientRensatix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoClientRensatix.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoClientRensatix.Image")));
            this.btnInfoClientRensatix.Location = new System.Drawing.Point(390, 2);
            this.btnInfoClientRensatix.Name = "btnInfoClientRensatix";
            this.btnInfoClientRensatix.Size = new System.Drawing.Size(21, 21);
            this.btnInfoClientRensatix.TabIndex = 279;
            this.btnInfoClientRensatix.TabStop = false;
            this.btnInfoClientRensatix.UseVisualStyleBackColor = true;
            this.btnInfoClientRensatix.Click += new System.EventHandler(this.btnInfoClientRensatix_Click);
            // 
            // clientAcomba
            // 
            this.clientAcomba.AutoSize = true;
            this.clientAcomba.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.clientAcomba.Location = new System.Drawing.Point(650, 3);
            this.clientAcomba.Name = "clientAcomba";
            this.clientAcomba.Size = new System.Drawing.Size(105, 19);
            this.clientAcomba.TabIndex = 0;
            this.clientAcomba.TabStop = false;
            this.clientAcomba.Text = "Client Acomba";
            this.clientAcomba.UseVisualStyleBackColor = true;
            this.clientAcomba.Visible = false;
            this.clientAcomba.CheckedChanged += new System.EventHandler(this.clientAcomba_CheckedChanged);
            // 
            // ===============================================================
            // tabTransport : Entente de transport
            // ===============================================================
            this.tabTransport.Controls.Add(this.lblNouvelleEntenteTransport);
            this.tabTransport.Controls.Add(this.btnReinitialiserEntente);
            this.tabTransport.Controls.Add(this.btnEnregistrerEntenteTransport);
            this.tabTransport.Controls.Add(this.dgvEntenteTransport);
            this.tabTransport.Controls.Add(this.pnlFraisTransport);
            this.tabTransport.Controls.Add(this.rdnCueillette);
            this.tabTransport.Controls.Add(this.rdnLivraison);
            this.tabTransport.Controls.Add(this.lblTransporteur);
            this.tabTransport.Controls.Add(this.txtChargeTransport);
            this.tabTransport.Controls.Add(this.label66);
            this.tabTransport.Controls.Add(this.label65);
            this.tabTransport.Controls.Add(this.cmbModePaiementTransport);
            this.tabTransport.Controls.Add(this.label64);
            this.tabTransport.Controls.Add(this.cmbFrequenceTransport);
            this.tabTransport.Controls.Add(this.btnRechercherTransporteur);
            this.tabTransport.Controls.Add(this.txtTransporteur);
            this.tabTransport.Controls.Add(this.label63);
            this.tabTransport.Image = ((System.Drawing.Image)(resources.GetObject("tabTransport.Image")));
            this.tabTransport.ImageSize = new System.Drawing.Size(16, 16);
            this.tabTransport.Location = new System.Drawing.Point(0, 99);
            this.tabTransport.Name = "tabTransport";
            this.tabTransport.ShowCloseButton = true;
            this.tabTransport.Size = new System.Drawing.Size(787, 508);
            this.tabTransport.TabIndex = 16;
            this.tabTransport.Text = "Entente de transport";
            this.tabTransport.ThemesEnabled = false;

            // ============================================================
            // lblNouvelleEntenteTransport
            // ============================================================
            this.lblNouvelleEntenteTransport.AutoSize = true;
            this.lblNouvelleEntenteTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblNouvelleEntenteTransport.Location = new System.Drawing.Point(14, 16);
            this.lblNouvelleEntenteTransport.Name = "lblNouvelleEntenteTransport";
            this.lblNouvelleEntenteTransport.Size = new System.Drawing.Size(115, 15);
            this.lblNouvelleEntenteTransport.TabIndex = 289;
            this.lblNouvelleEntenteTransport.Text = "Nouvelle entente";

            // ============================================================
            // btnReinitialiserEntente
            // ============================================================
            this.btnReinitialiserEntente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiserEntente.FlatAppearance.BorderSize = 0;
            this.btnReinitialiserEntente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReinitialiserEntente.Image = global::RENSATIX.Properties.Resources.Undo___petit1;
            this.btnReinitialiserEntente.Location = new System.Drawing.Point(524, 102);
            this.btnReinitialiserEntente.Name = "btnReinitialiserEntente";
            this.btnReinitialiserEntente.Size = new System.Drawing.Size(27, 23);
            this.btnReinitialiserEntente.TabIndex = 288;
            this.btnReinitialiserEntente.TabStop = false;
            this.btnReinitialiserEntente.UseVisualStyleBackColor = true;
            this.btnReinitialiserEntente.Click += new System.EventHandler(this.btnReinitialiserEntente_Click);

            // ============================================================
            // btnEnregistrerEntenteTransport
            // ============================================================
            this.btnEnregistrerEntenteTransport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerEntenteTransport.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerEntenteTransport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerEntenteTransport.Image = global::RENSATIX.Properties.Resources.disk16x16;
            this.btnEnregistrerEntenteTransport.Location = new System.Drawing.Point(557, 101);
            this.btnEnregistrerEntenteTransport.Name = "btnEnregistrerEntenteTransport";
            this.btnEnregistrerEntenteTransport.Size = new System.Drawing.Size(166, 23);
            this.btnEnregistrerEntenteTransport.TabIndex = 287;
            this.btnEnregistrerEntenteTransport.Text = "Enregistrer cette entente";
            this.btnEnregistrerEntenteTransport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnregistrerEntenteTransport.UseVisualStyleBackColor = true;
            this.btnEnregistrerEntenteTransport.Click += new System.EventHandler(this.btnEnregistrerEntenteTransport_Click);

            // ============================================================
            // dgvEntenteTransport
            // ============================================================
            this.dgvEntenteTransport.AllowUserToAddRows = false;
            this.dgvEntenteTransport.AllowUserToDeleteRows = false;
            this.dgvEntenteTransport.AllowUserToResizeRows = false;
            dataGridViewCellStyle45.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEntenteTransport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle45;
            this.dgvEntenteTransport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEntenteTransport.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntenteTransport.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteTransport.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntenteTransport.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle46.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            dataGridViewCellStyle46.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle46.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle46.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle46.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteTransport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle46;
            this.dgvEntenteTransport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntenteTransport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTypeEntenteTransport,
            this.ColTransporteur,
            this.ColEntenteTransport,
            this.ColModePmt,
            this.ColFraisTransport,
            this.ColEntenteTransportDefaut,
            this.ColSupprimerEntenteTransport});
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle47.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            dataGridViewCellStyle47.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle47.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle47.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle47.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteTransport.DefaultCellStyle = dataGridViewCellStyle47;
            this.dgvEntenteTransport.EnableHeadersVisualStyles = false;
            this.dgvEntenteTransport.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteTransport.Location = new System.Drawing.Point(17, 134);
            this.dgvEntenteTransport.MultiSelect = false;
            this.dgvEntenteTransport.Name = "dgvEntenteTransport";
            this.dgvEntenteTransport.RowHeadersVisible = false;
            this.dgvEntenteTransport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEntenteTransport.Size = new System.Drawing.Size(767, 217);
            this.dgvEntenteTransport.TabIndex = 0;
            this.dgvEntenteTransport.TabStop = false;
            this.dgvEntenteTransport.VirtualMode = true;
            this.dgvEntenteTransport.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntenteTransport_CellClick);
            this.dgvEntenteTransport.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntenteTransport_CellContentClick);
            this.dgvEntenteTransport.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntenteTransport_CellDoubleClick);
            this.dgvEntenteTransport.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntenteTransport_CellValueNeeded);
            this.dgvEntenteTransport.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEntenteTransport_CellValuePushed);

            this.ColTypeEntenteTransport.HeaderText = "Type";
            this.ColTypeEntenteTransport.Name = "ColTypeEntenteTransport";
            this.ColTypeEntenteTransport.ReadOnly = true;
            this.ColTypeEntenteTransport.Width = 80;
            this.ColTransporteur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTransporteur.HeaderText = "Transporteur";
            this.ColTransporteur.Name = "ColTransporteur";
            this.ColTransporteur.ReadOnly = true;
            this.ColEntenteTransport.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColEntenteTransport.HeaderText = "Entente";
            this.ColEntenteTransport.Name = "ColEntenteTransport";
            this.ColEntenteTransport.ReadOnly = true;
            this.ColModePmt.HeaderText = "Mode de paiement";
            this.ColModePmt.Name = "ColModePmt";
            this.ColModePmt.ReadOnly = true;
            this.ColModePmt.Width = 140;
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColFraisTransport.DefaultCellStyle = dataGridViewCellStyle48;
            this.ColFraisTransport.HeaderText = "Frais";
            this.ColFraisTransport.Name = "ColFraisTransport";
            this.ColFraisTransport.ReadOnly = true;
            this.ColFraisTransport.Width = 70;
            this.ColEntenteTransportDefaut.HeaderText = "Défaut";
            this.ColEntenteTransportDefaut.Name = "ColEntenteTransportDefaut";
            this.ColEntenteTransportDefaut.Width = 30;
            this.ColSupprimerEntenteTransport.HeaderText = "";
            this.ColSupprimerEntenteTransport.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerEntenteTransport.Name = "ColSupprimerEntenteTransport";
            this.ColSupprimerEntenteTransport.ReadOnly = true;
            this.ColSupprimerEntenteTransport.Width = 30;

            // ============================================================
            // pnlFraisTransport
            // ============================================================
            this.pnlFraisTransport.Controls.Add(this.label70);
            this.pnlFraisTransport.Controls.Add(this.lblConfigurerFraisTransport);
            this.pnlFraisTransport.Controls.Add(this.label68);
            this.pnlFraisTransport.Controls.Add(this.label67);
            this.pnlFraisTransport.Location = new System.Drawing.Point(136, 357);
            this.pnlFraisTransport.Name = "pnlFraisTransport";
            this.pnlFraisTransport.Size = new System.Drawing.Size(562, 148);
            this.pnlFraisTransport.TabIndex = 146;

            this.label70.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label70.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label70.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label70.Location = new System.Drawing.Point(-3, 129);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(565, 17);
            this.label70.TabIndex = 4;
            this.label70.Text = "(paramètres système -> onglet Facturation (suite ...))";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblConfigurerFraisTransport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblConfigurerFraisTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblConfigurerFraisTransport.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblConfigurerFraisTransport.Location = new System.Drawing.Point(-3, 112);
            this.lblConfigurerFraisTransport.Name = "lblConfigurerFraisTransport";
            this.lblConfigurerFraisTransport.Size = new System.Drawing.Size(565, 17);
            this.lblConfigurerFraisTransport.TabIndex = 3;
            this.lblConfigurerFraisTransport.Text = "Configurer le frais de transport";
            this.lblConfigurerFraisTransport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblConfigurerFraisTransport.Click += new System.EventHandler(this.lblConfigurerFraisTransport_Click);
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label68.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label68.Location = new System.Drawing.Point(0, 49);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(562, 54);
            this.label68.TabIndex = 2;
            this.label68.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label67.ForeColor = System.Drawing.Color.DarkRed;
            this.label67.Location = new System.Drawing.Point(-3, 20);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(565, 16);
            this.label67.TabIndex = 1;
            this.label67.Text = "* Attention, aucun code de frais de transport configuré";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // ============================================================
            // rdnCueillette
            // ============================================================
            this.rdnCueillette.AutoSize = true;
            this.rdnCueillette.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.rdnCueillette.Location = new System.Drawing.Point(297, 14);
            this.rdnCueillette.Name = "rdnCueillette";
            this.rdnCueillette.Size = new System.Drawing.Size(86, 19);
            this.rdnCueillette.TabIndex = 145;
            this.rdnCueillette.Text = "Cueillette";
            this.rdnCueillette.UseVisualStyleBackColor = true;
            this.rdnCueillette.CheckedChanged += new System.EventHandler(this.rdnCueillette_CheckedChanged);
            // 
            // rdnLivraison
            // 
            this.rdnLivraison.AutoSize = true;
            this.rdnLivraison.Checked = true;
            this.rdnLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.rdnLivraison.Location = new System.Drawing.Point(192, 14);
            this.rdnLivraison.Name = "rdnLivraison";
            this.rdnLivraison.Size = new System.Drawing.Size(83, 19);
            this.rdnLivraison.TabIndex = 144;
            this.rdnLivraison.TabStop = true;
            this.rdnLivraison.Text = "Livraison";
            this.rdnLivraison.UseVisualStyleBackColor = true;
            this.rdnLivraison.CheckedChanged += new System.EventHandler(this.rdnLivraison_CheckedChanged);
            // 
            // lblTransporteur
            // 
            this.lblTransporteur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTransporteur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTransporteur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTransporteur.Location = new System.Drawing.Point(334, 44);
            this.lblTransporteur.Name = "lblTransporteur";
            this.lblTransporteur.Size = new System.Drawing.Size(285, 21);
            this.lblTransporteur.TabIndex = 143;
            this.lblTransporteur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtChargeTransport
            // 
            this.txtChargeTransport.Location = new System.Drawing.Point(389, 103);
            this.txtChargeTransport.Name = "txtChargeTransport";
            this.txtChargeTransport.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtChargeTransport.Size = new System.Drawing.Size(120, 21);
            this.txtChargeTransport.TabIndex = 53;
            this.txtChargeTransport.Validating += new System.ComponentModel.CancelEventHandler(this.txtChargeTransport_Validating);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(331, 104);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(52, 15);
            this.label66.TabIndex = 52;
            this.label66.Text = "Frais ($)";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(34, 104);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(111, 15);
            this.label65.TabIndex = 51;
            this.label65.Text = "Mode de paiement";
            // 
            // cmbModePaiementTransport
            // 
            this.cmbModePaiementTransport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiementTransport.FormattingEnabled = true;
            this.cmbModePaiementTransport.Location = new System.Drawing.Point(178, 101);
            this.cmbModePaiementTransport.Name = "cmbModePaiementTransport";
            this.cmbModePaiementTransport.Size = new System.Drawing.Size(120, 23);
            this.cmbModePaiementTransport.TabIndex = 50;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(34, 74);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(49, 15);
            this.label64.TabIndex = 49;
            this.label64.Text = "Entente";
            // 
            // cmbFrequenceTransport
            // 
            this.cmbFrequenceTransport.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbFrequenceTransport.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbFrequenceTransport.FormattingEnabled = true;
            this.cmbFrequenceTransport.Location = new System.Drawing.Point(178, 71);
            this.cmbFrequenceTransport.Name = "cmbFrequenceTransport";
            this.cmbFrequenceTransport.Size = new System.Drawing.Size(441, 23);
            this.cmbFrequenceTransport.TabIndex = 48;
            // 
            // btnRechercherTransporteur
            // 
            this.btnRechercherTransporteur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherTransporteur.FlatAppearance.BorderSize = 0;
            this.btnRechercherTransporteur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherTransporteur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherTransporteur.Location = new System.Drawing.Point(305, 42);
            this.btnRechercherTransporteur.Name = "btnRechercherTransporteur";
            this.btnRechercherTransporteur.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherTransporteur.TabIndex = 47;
            this.btnRechercherTransporteur.TabStop = false;
            this.btnRechercherTransporteur.UseVisualStyleBackColor = true;
            this.btnRechercherTransporteur.Click += new System.EventHandler(this.btnRechercherTransporteur_Click);
            // 
            // txtTransporteur
            // 
            this.txtTransporteur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTransporteur.Location = new System.Drawing.Point(178, 43);
            this.txtTransporteur.Name = "txtTransporteur";
            this.txtTransporteur.Size = new System.Drawing.Size(120, 21);
            this.txtTransporteur.TabIndex = 1;
            this.txtTransporteur.Validating += new System.ComponentModel.CancelEventHandler(this.txtTransporteur_Validating);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(34, 46);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(77, 15);
            this.label63.TabIndex = 0;
            this.label63.Text = "Transporteur";

            // ============================================================
            // tabAdresseExpedition
            // ============================================================
            this.tabAdresseExpedition.Controls.Add(this.btnMsgHelpDefautAdrExpedition);
            this.tabAdresseExpedition.Controls.Add(this.chkAdresseExpeditionDefaut);
            this.tabAdresseExpedition.Controls.Add(this.cmbProvinceExpedition);
            this.tabAdresseExpedition.Controls.Add(this.lblProvinceExpedition);
            this.tabAdresseExpedition.Controls.Add(this.cmbPaysExpedition);
            this.tabAdresseExpedition.Controls.Add(this.lblPaysExpedition);
            this.tabAdresseExpedition.Controls.Add(this.txtCodePostalExpedition);
            this.tabAdresseExpedition.Controls.Add(this.btnReinitialiserChampExpedition);
            this.tabAdresseExpedition.Controls.Add(this.btnEnregistrerAdresseExpedition);
            this.tabAdresseExpedition.Controls.Add(this.dgvAdresseExpedition);
            this.tabAdresseExpedition.Controls.Add(this.lblAdrExistanteExpedition);
            this.tabAdresseExpedition.Controls.Add(this.lblCodePostalExpedition);
            this.tabAdresseExpedition.Controls.Add(this.txtVilleExpedition);
            this.tabAdresseExpedition.Controls.Add(this.lblVilleExpedition);
            this.tabAdresseExpedition.Controls.Add(this.txtAdresseExpedition);
            this.tabAdresseExpedition.Controls.Add(this.lblAdresseExpedtion);
            this.tabAdresseExpedition.Controls.Add(this.label86);
            this.tabAdresseExpedition.Controls.Add(this.lblNouvelleAdrExpedition);
            this.tabAdresseExpedition.Controls.Add(this.label88);
            this.tabAdresseExpedition.Controls.Add(this.label89);
            this.tabAdresseExpedition.Controls.Add(this.label90);
            this.tabAdresseExpedition.Controls.Add(this.label91);
            this.tabAdresseExpedition.Image = ((System.Drawing.Image)(resources.GetObject("tabAdresseExpedition.Image")));
            this.tabAdresseExpedition.ImageSize = new System.Drawing.Size(16, 16);
            this.tabAdresseExpedition.Location = new System.Drawing.Point(0, 99);
            this.tabAdresseExpedition.Name = "tabAdresseExpedition";
            this.tabAdresseExpedition.ShowCloseButton = true;
            this.tabAdresseExpedition.Size = new System.Drawing.Size(787, 508);
            this.tabAdresseExpedition.TabIndex = 17;
            this.tabAdresseExpedition.Text = "Adresse d\'expédition";
            this.tabAdresseExpedition.ThemesEnabled = false;

            // ============================================================
            // btnMsgHelpDefautAdrExpedition
            // ============================================================
            this.btnMsgHelpDefautAdrExpedition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsgHelpDefautAdrExpedition.FlatAppearance.BorderSize = 0;
            this.btnMsgHelpDefautAdrExpedition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMsgHelpDefautAdrExpedition.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnMsgHelpDefautAdrExpedition.Location = new System.Drawing.Point(299, 140);
            this.btnMsgHelpDefautAdrExpedition.Name = "btnMsgHelpDefautAdrExpedition";
            this.btnMsgHelpDefautAdrExpedition.Size = new System.Drawing.Size(27, 23);
            this.btnMsgHelpDefautAdrExpedition.TabIndex = 313;
            this.btnMsgHelpDefautAdrExpedition.TabStop = false;
            this.btnMsgHelpDefautAdrExpedition.UseVisualStyleBackColor = true;
            this.btnMsgHelpDefautAdrExpedition.Click += new System.EventHandler(this.btnMsgHelpDefautAdrExpedition_Click);
            // 
            // chkAdresseExpeditionDefaut
            // 
            this.chkAdresseExpeditionDefaut.AutoSize = true;
            this.chkAdresseExpeditionDefaut.Location = new System.Drawing.Point(104, 143);
            this.chkAdresseExpeditionDefaut.Name = "chkAdresseExpeditionDefaut";
            this.chkAdresseExpeditionDefaut.Size = new System.Drawing.Size(189, 19);
            this.chkAdresseExpeditionDefaut.TabIndex = 312;
            this.chkAdresseExpeditionDefaut.Text = "Toujours utiliser cette adresse";
            this.chkAdresseExpeditionDefaut.UseVisualStyleBackColor = true;
            // 
            // cmbProvinceExpedition
            // 
            this.cmbProvinceExpedition.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvinceExpedition.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvinceExpedition.FormattingEnabled = true;
            this.cmbProvinceExpedition.Location = new System.Drawing.Point(444, 109);
            this.cmbProvinceExpedition.Name = "cmbProvinceExpedition";
            this.cmbProvinceExpedition.Size = new System.Drawing.Size(183, 23);
            this.cmbProvinceExpedition.TabIndex = 5;
            // 
            // lblProvinceExpedition
            // 
            this.lblProvinceExpedition.AutoSize = true;
            this.lblProvinceExpedition.Location = new System.Drawing.Point(347, 112);
            this.lblProvinceExpedition.Name = "lblProvinceExpedition";
            this.lblProvinceExpedition.Size = new System.Drawing.Size(84, 15);
            this.lblProvinceExpedition.TabIndex = 307;
            this.lblProvinceExpedition.Text = "Province / État";
            // 
            // cmbPaysExpedition
            // 
            this.cmbPaysExpedition.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPaysExpedition.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPaysExpedition.FormattingEnabled = true;
            this.cmbPaysExpedition.Location = new System.Drawing.Point(104, 109);
            this.cmbPaysExpedition.Name = "cmbPaysExpedition";
            this.cmbPaysExpedition.Size = new System.Drawing.Size(183, 23);
            this.cmbPaysExpedition.TabIndex = 4;
            // 
            // lblPaysExpedition
            // 
            this.lblPaysExpedition.AutoSize = true;
            this.lblPaysExpedition.Location = new System.Drawing.Point(19, 112);
            this.lblPaysExpedition.Name = "lblPaysExpedition";
            this.lblPaysExpedition.Size = new System.Drawing.Size(33, 15);
            this.lblPaysExpedition.TabIndex = 305;
            this.lblPaysExpedition.Text = "Pays";
            // 
            // txtCodePostalExpedition
            // 
            this.txtCodePostalExpedition.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodePostalExpedition.Location = new System.Drawing.Point(444, 83);
            this.txtCodePostalExpedition.MaxLength = 45;
            this.txtCodePostalExpedition.Name = "txtCodePostalExpedition";
            this.txtCodePostalExpedition.Size = new System.Drawing.Size(183, 21);
            this.txtCodePostalExpedition.TabIndex = 3;
            // 
            // btnReinitialiserChampExpedition
            // 
            this.btnReinitialiserChampExpedition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiserChampExpedition.FlatAppearance.BorderSize = 0;
            this.btnReinitialiserChampExpedition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReinitialiserChampExpedition.Image = global::RENSATIX.Properties.Resources.Undo___petit1;
            this.btnReinitialiserChampExpedition.Location = new System.Drawing.Point(404, 144);
            this.btnReinitialiserChampExpedition.Name = "btnReinitialiserChampExpedition";
            this.btnReinitialiserChampExpedition.Size = new System.Drawing.Size(27, 23);
            this.btnReinitialiserChampExpedition.TabIndex = 302;
            this.btnReinitialiserChampExpedition.TabStop = false;
            this.btnReinitialiserChampExpedition.UseVisualStyleBackColor = true;
            this.btnReinitialiserChampExpedition.Click += new System.EventHandler(this.btnReinitialiserChampExpedition_Click);
            // 
            // btnEnregistrerAdresseExpedition
            // 
            this.btnEnregistrerAdresseExpedition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerAdresseExpedition.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerAdresseExpedition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerAdresseExpedition.Image = global::RENSATIX.Properties.Resources.disk16x16;
            this.btnEnregistrerAdresseExpedition.Location = new System.Drawing.Point(444, 143);
            this.btnEnregistrerAdresseExpedition.Name = "btnEnregistrerAdresseExpedition";
            this.btnEnregistrerAdresseExpedition.Size = new System.Drawing.Size(183, 23);
            this.btnEnregistrerAdresseExpedition.TabIndex = 6;
            this.btnEnregistrerAdresseExpedition.Text = "Enregistrer cette adresse";
            this.btnEnregistrerAdresseExpedition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnregistrerAdresseExpedition.UseVisualStyleBackColor = true;
            this.btnEnregistrerAdresseExpedition.Click += new System.EventHandler(this.btnEnregistrerAdresseExpedition_Click);
            // 
            // dgvAdresseExpedition
            // 
            this.dgvAdresseExpedition.AllowUserToAddRows = false;
            this.dgvAdresseExpedition.AllowUserToDeleteRows = false;
            this.dgvAdresseExpedition.AllowUserToResizeRows = false;
            dataGridViewCellStyle49.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvAdresseExpedition.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle49;
            this.dgvAdresseExpedition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAdresseExpedition.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAdresseExpedition.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAdresseExpedition.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAdresseExpedition.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle50.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            dataGridViewCellStyle50.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle50.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle50.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle50.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAdresseExpedition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle50;
            this.dgvAdresseExpedition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAdresseExpedition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColAdresseExpedition,
            this.ColDefautExpedition,
            this.ColSupprimerAdresseExpedition});
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle51.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            dataGridViewCellStyle51.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle51.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle51.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle51.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAdresseExpedition.DefaultCellStyle = dataGridViewCellStyle51;
            this.dgvAdresseExpedition.EnableHeadersVisualStyles = false;
            this.dgvAdresseExpedition.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAdresseExpedition.Location = new System.Drawing.Point(22, 196);
            this.dgvAdresseExpedition.MultiSelect = false;
            this.dgvAdresseExpedition.Name = "dgvAdresseExpedition";
            this.dgvAdresseExpedition.ReadOnly = true;
            this.dgvAdresseExpedition.RowHeadersVisible = false;
            this.dgvAdresseExpedition.RowHeadersWidth = 51;
            this.dgvAdresseExpedition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAdresseExpedition.Size = new System.Drawing.Size(749, 296);
            this.dgvAdresseExpedition.TabIndex = 287;
            this.dgvAdresseExpedition.TabStop = false;
            this.dgvAdresseExpedition.VirtualMode = true;
            this.dgvAdresseExpedition.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdresseExpedition_CellClick);
            this.dgvAdresseExpedition.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdresseExpedition_CellDoubleClick);
            this.dgvAdresseExpedition.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvAdresseExpedition_CellValueNeeded);
            this.dgvAdresseExpedition.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAdresseExpedition_ColumnHeaderMouseClick);
            // 
            // ColAdresseExpedition
            // 
            this.ColAdresseExpedition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColAdresseExpedition.HeaderText = "Adresse";
            this.ColAdresseExpedition.MinimumWidth = 6;
            this.ColAdresseExpedition.Name = "ColAdresseExpedition";
            this.ColAdresseExpedition.ReadOnly = true;
            // 
            // ColDefautExpedition
            // 
            this.ColDefautExpedition.HeaderText = "Toujours utiliser cette adresse";
            this.ColDefautExpedition.Name = "ColDefautExpedition";
            this.ColDefautExpedition.ReadOnly = true;
            this.ColDefautExpedition.Width = 50;
            // 
            // ColSupprimerAdresseExpedition
            // 
            this.ColSupprimerAdresseExpedition.HeaderText = "";
            this.ColSupprimerAdresseExpedition.MinimumWidth = 6;
            this.ColSupprimerAdresseExpedition.Name = "ColSupprimerAdresseExpedition";
            this.ColSupprimerAdresseExpedition.ReadOnly = true;
            this.ColSupprimerAdresseExpedition.Width = 30;
            // 
            // lblAdrExistanteExpedition
            // 
            this.lblAdrExistanteExpedition.AutoSize = true;
            this.lblAdrExistanteExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblAdrExistanteExpedition.Location = new System.Drawing.Point(19, 175);
            this.lblAdrExistanteExpedition.Name = "lblAdrExistanteExpedition";
            this.lblAdrExistanteExpedition.Size = new System.Drawing.Size(217, 15);
            this.lblAdrExistanteExpedition.TabIndex = 300;
            this.lblAdrExistanteExpedition.Text = "Adresses d\'expédition existantes";
            // 
            // lblCodePostalExpedition
            // 
            this.lblCodePostalExpedition.AutoSize = true;
            this.lblCodePostalExpedition.Location = new System.Drawing.Point(347, 85);
            this.lblCodePostalExpedition.Name = "lblCodePostalExpedition";
            this.lblCodePostalExpedition.Size = new System.Drawing.Size(73, 15);
            this.lblCodePostalExpedition.TabIndex = 298;
            this.lblCodePostalExpedition.Text = "Code Postal";
            // 
            // txtVilleExpedition
            // 
            this.txtVilleExpedition.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVilleExpedition.Location = new System.Drawing.Point(104, 82);
            this.txtVilleExpedition.MaxLength = 45;
            this.txtVilleExpedition.Name = "txtVilleExpedition";
            this.txtVilleExpedition.Size = new System.Drawing.Size(183, 21);
            this.txtVilleExpedition.TabIndex = 2;
            // 
            // lblVilleExpedition
            // 
            this.lblVilleExpedition.AutoSize = true;
            this.lblVilleExpedition.Location = new System.Drawing.Point(19, 85);
            this.lblVilleExpedition.Name = "lblVilleExpedition";
            this.lblVilleExpedition.Size = new System.Drawing.Size(30, 15);
            this.lblVilleExpedition.TabIndex = 294;
            this.lblVilleExpedition.Text = "Ville";
            // 
            // txtAdresseExpedition
            // 
            this.txtAdresseExpedition.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAdresseExpedition.Location = new System.Drawing.Point(104, 55);
            this.txtAdresseExpedition.MaxLength = 245;
            this.txtAdresseExpedition.Name = "txtAdresseExpedition";
            this.txtAdresseExpedition.Size = new System.Drawing.Size(523, 21);
            this.txtAdresseExpedition.TabIndex = 1;
            // 
            // lblAdresseExpedtion
            // 
            this.lblAdresseExpedtion.AutoSize = true;
            this.lblAdresseExpedtion.Location = new System.Drawing.Point(19, 58);
            this.lblAdresseExpedtion.Name = "lblAdresseExpedtion";
            this.lblAdresseExpedtion.Size = new System.Drawing.Size(51, 15);
            this.lblAdresseExpedtion.TabIndex = 291;
            this.lblAdresseExpedtion.Text = "Adresse";
            // 
            // label86
            // 
            this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label86.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label86.Location = new System.Drawing.Point(4, 59);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(20, 17);
            this.label86.TabIndex = 292;
            this.label86.Text = "*";
            // 
            // lblNouvelleAdrExpedition
            // 
            this.lblNouvelleAdrExpedition.AutoSize = true;
            this.lblNouvelleAdrExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblNouvelleAdrExpedition.Location = new System.Drawing.Point(19, 34);
            this.lblNouvelleAdrExpedition.Name = "lblNouvelleAdrExpedition";
            this.lblNouvelleAdrExpedition.Size = new System.Drawing.Size(201, 15);
            this.lblNouvelleAdrExpedition.TabIndex = 288;
            this.lblNouvelleAdrExpedition.Text = "Nouvelle adresse d\'expédition";
            // 
            // label88
            // 
            this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label88.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label88.Location = new System.Drawing.Point(4, 86);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(20, 17);
            this.label88.TabIndex = 308;
            this.label88.Text = "*";
            // 
            // label89
            // 
            this.label89.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label89.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label89.Location = new System.Drawing.Point(4, 113);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(20, 17);
            this.label89.TabIndex = 309;
            this.label89.Text = "*";
            // 
            // label90
            // 
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label90.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label90.Location = new System.Drawing.Point(331, 86);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(20, 17);
            this.label90.TabIndex = 310;
            this.label90.Text = "*";
            // 
            // label91
            // 
            this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label91.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label91.Location = new System.Drawing.Point(331, 113);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(20, 17);
            this.label91.TabIndex = 311;
            this.label91.Text = "*";
            // 
            // tabEntenteDePrix
            // 
            this.tabEntenteDePrix.Controls.Add(this.btnNouvelleEntente);
            this.tabEntenteDePrix.Controls.Add(this.dgvEntenteDePrix);
            this.tabEntenteDePrix.Image = null;
            this.tabEntenteDePrix.ImageSize = new System.Drawing.Size(16, 16);
            this.tabEntenteDePrix.Location = new System.Drawing.Point(0, 99);
            this.tabEntenteDePrix.Name = "tabEntenteDePrix";
            this.tabEntenteDePrix.ShowCloseButton = true;
            this.tabEntenteDePrix.Size = new System.Drawing.Size(787, 508);
            this.tabEntenteDePrix.TabIndex = 18;
            this.tabEntenteDePrix.Text = "Entente de prix";
            this.tabEntenteDePrix.ThemesEnabled = false;
            // 
            // btnNouvelleEntente
            // 
            this.btnNouvelleEntente.Image = null;
            this.btnNouvelleEntente.Location = new System.Drawing.Point(14, 13);
            this.btnNouvelleEntente.Name = "btnNouvelleEntente";
            this.btnNouvelleEntente.Size = new System.Drawing.Size(122, 23);
            this.btnNouvelleEntente.TabIndex = 1;
            this.btnNouvelleEntente.Text = "Nouvelle entente";
            // 
            // dgvEntenteDePrix
            // 
            this.dgvEntenteDePrix.AllowUserToAddRows = false;
            this.dgvEntenteDePrix.AllowUserToDeleteRows = false;
            this.dgvEntenteDePrix.AllowUserToResizeRows = false;
            dataGridViewCellStyle52.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEntenteDePrix.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle52;
            this.dgvEntenteDePrix.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntenteDePrix.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteDePrix.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEntenteDePrix.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle53.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            dataGridViewCellStyle53.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle53.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle53.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle53.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteDePrix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle53;
            this.dgvEntenteDePrix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntenteDePrix.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColEntenteDePrix,
            this.ColDateEntenteDePrix,
            this.ColValideJusquauEntenteDePrix});
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle54.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle54.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            dataGridViewCellStyle54.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle54.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle54.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle54.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEntenteDePrix.DefaultCellStyle = dataGridViewCellStyle54;
            this.dgvEntenteDePrix.EnableHeadersVisualStyles = false;
            this.dgvEntenteDePrix.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEntenteDePrix.Location = new System.Drawing.Point(14, 45);
            this.dgvEntenteDePrix.MultiSelect = false;
            this.dgvEntenteDePrix.Name = "dgvEntenteDePrix";
            this.dgvEntenteDePrix.ReadOnly = true;
            this.dgvEntenteDePrix.RowHeadersVisible = false;
            this.dgvEntenteDePrix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEntenteDePrix.Size = new System.Drawing.Size(759, 477);
            this.dgvEntenteDePrix.TabIndex = 0;
            this.dgvEntenteDePrix.TabStop = false;
            this.ColEntenteDePrix.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColEntenteDePrix.HeaderText = "Entente";
            this.ColEntenteDePrix.Name = "ColEntenteDePrix";
            this.ColEntenteDePrix.ReadOnly = true;
            this.ColDateEntenteDePrix.HeaderText = "Date de l\'entente";
            this.ColDateEntenteDePrix.Name = "ColDateEntenteDePrix";
            this.ColDateEntenteDePrix.ReadOnly = true;
            this.ColValideJusquauEntenteDePrix.HeaderText = "Valide jusqu\'au";
            this.ColValideJusquauEntenteDePrix.Name = "ColValideJusquauEntenteDePrix";
            this.ColValideJusquauEntenteDePrix.ReadOnly = true;
            // 
            // tabCatalogueProduit
            // 
            this.tabCatalogueProduit.Controls.Add(this.pnlCategoriesOptions);
            this.tabCatalogueProduit.Controls.Add(this.pnlRepresentantVentes);
            this.tabCatalogueProduit.Controls.Add(this.pnlCatalogueProduit);
            this.tabCatalogueProduit.Image = ((System.Drawing.Image)(resources.GetObject("tabCatalogueProduit.Image")));
            this.tabCatalogueProduit.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCatalogueProduit.Location = new System.Drawing.Point(0, 99);
            this.tabCatalogueProduit.Name = "tabCatalogueProduit";
            this.tabCatalogueProduit.ShowCloseButton = true;
            this.tabCatalogueProduit.Size = new System.Drawing.Size(787, 508);
            this.tabCatalogueProduit.TabIndex = 18;
            this.tabCatalogueProduit.Text = "Catalogue de produit";
            this.tabCatalogueProduit.ThemesEnabled = false;
            // 
            // pnlCategoriesOptions
            // 
            this.pnlCategoriesOptions.Controls.Add(this.lblCatalogueCategories);
            this.pnlCategoriesOptions.Controls.Add(this.lstBoxCategories);
            this.pnlCategoriesOptions.Location = new System.Drawing.Point(3, 120);
            this.pnlCategoriesOptions.Name = "pnlCategoriesOptions";
            this.pnlCategoriesOptions.Size = new System.Drawing.Size(630, 366);
            this.pnlCategoriesOptions.TabIndex = 294;
            // 
            // lblCatalogueCategories
            // 
            this.lblCatalogueCategories.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblCatalogueCategories.Location = new System.Drawing.Point(12, 5);
            this.lblCatalogueCategories.Name = "lblCatalogueCategories";
            this.lblCatalogueCategories.Size = new System.Drawing.Size(609, 36);
            this.lblCatalogueCategories.TabIndex = 167;
            this.lblCatalogueCategories.Text = "Veuillez cocher les catégories de produit qui ne seront pas visibles par ce client dans votre catalogue de produits";
            // 
            // lstBoxCategories
            // 
            this.lstBoxCategories.CheckOnClick = true;
            this.lstBoxCategories.ColumnWidth = 260;
            this.lstBoxCategories.FormattingEnabled = true;
            this.lstBoxCategories.Location = new System.Drawing.Point(5, 45);
            this.lstBoxCategories.MultiColumn = true;
            this.lstBoxCategories.Name = "lstBoxCategories";
            this.lstBoxCategories.Size = new System.Drawing.Size(616, 308);
            this.lstBoxCategories.TabIndex = 166;
            // 
            // pnlRepresentantVentes
            // 
            this.pnlRepresentantVentes.Controls.Add(this.lblInfoRepresentant);
            this.pnlRepresentantVentes.Controls.Add(this.lblRepresentantTelephone);
            this.pnlRepresentantVentes.Controls.Add(this.lblCourrielRepresentant);
            this.pnlRepresentantVentes.Controls.Add(this.lblRepresentantNom);
            this.pnlRepresentantVentes.Location = new System.Drawing.Point(29, 121);
            this.pnlRepresentantVentes.Name = "pnlRepresentantVentes";
            this.pnlRepresentantVentes.Size = new System.Drawing.Size(520, 114);
            this.pnlRepresentantVentes.TabIndex = 291;
            this.pnlRepresentantVentes.Visible = false;
            // 
            // lblInfoRepresentant
            // 
            this.lblInfoRepresentant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblInfoRepresentant.Location = new System.Drawing.Point(16, 6);
            this.lblInfoRepresentant.Name = "lblInfoRepresentant";
            this.lblInfoRepresentant.Size = new System.Drawing.Size(500, 34);
            this.lblInfoRepresentant.TabIndex = 287;
            this.lblInfoRepresentant.Text = "Pour bénéficier de cette fonctionnalité ou obtenir plus d\'informations, veuillez communiquer avec le" +
                " département des ventes";
            this.lblInfoRepresentant.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblRepresentantTelephone
            // 
            this.lblRepresentantTelephone.AutoSize = true;
            this.lblRepresentantTelephone.Location = new System.Drawing.Point(229, 80);
            this.lblRepresentantTelephone.Name = "lblRepresentantTelephone";
            this.lblRepresentantTelephone.Size = new System.Drawing.Size(84, 15);
            this.lblRepresentantTelephone.TabIndex = 290;
            this.lblRepresentantTelephone.Text = "555 010-0000";
            // 
            // lblCourrielRepresentant
            // 
            this.lblCourrielRepresentant.AutoSize = true;
            this.lblCourrielRepresentant.Location = new System.Drawing.Point(196, 65);
            this.lblCourrielRepresentant.Name = "lblCourrielRepresentant";
            this.lblCourrielRepresentant.Size = new System.Drawing.Size(147, 15);
            this.lblCourrielRepresentant.TabIndex = 289;
            this.lblCourrielRepresentant.Text = "ventes@fournisseur.example";
            // 
            // lblRepresentantNom
            // 
            this.lblRepresentantNom.AutoSize = true;
            this.lblRepresentantNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblRepresentantNom.Location = new System.Drawing.Point(214, 50);
            this.lblRepresentantNom.Name = "lblRepresentantNom";
            this.lblRepresentantNom.Size = new System.Drawing.Size(109, 15);
            this.lblRepresentantNom.TabIndex = 288;
            this.lblRepresentantNom.Text = "Alex Martin";
            // 
            // pnlCatalogueProduit
            // 
            this.pnlCatalogueProduit.Controls.Add(this.lblInfoCleActivation);
            this.pnlCatalogueProduit.Controls.Add(this.lblCleActive);
            this.pnlCatalogueProduit.Controls.Add(this.lblCleActivation);
            this.pnlCatalogueProduit.Controls.Add(this.txtCleActivation);
            this.pnlCatalogueProduit.Controls.Add(this.lblCleNonActive);
            this.pnlCatalogueProduit.Controls.Add(this.btnSendKeyEmailByApp);
            this.pnlCatalogueProduit.Controls.Add(this.btnSendKeyEmail);
            this.pnlCatalogueProduit.Location = new System.Drawing.Point(3, 3);
            this.pnlCatalogueProduit.Name = "pnlCatalogueProduit";
            this.pnlCatalogueProduit.Size = new System.Drawing.Size(781, 111);
            this.pnlCatalogueProduit.TabIndex = 293;
            // 
            // lblInfoCleActivation
            // 
            this.lblInfoCleActivation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblInfoCleActivation.Location = new System.Drawing.Point(12, 16);
            this.lblInfoCleActivation.Name = "lblInfoCleActivation";
            this.lblInfoCleActivation.Size = new System.Drawing.Size(609, 36);
            this.lblInfoCleActivation.TabIndex = 285;
            this.lblInfoCleActivation.Text = "Veuillez fournir la clé ci-dessous au client en cours afin de lui donner accès à " +
                "votre catalogue de produit et à la synchronisation des commandes dans votre systè" +
                "me";
            // 
            // lblCleActive
            // 
            this.lblCleActive.AutoSize = true;
            this.lblCleActive.Location = new System.Drawing.Point(116, 80);
            this.lblCleActive.Name = "lblCleActive";
            this.lblCleActive.Size = new System.Drawing.Size(199, 15);
            this.lblCleActive.TabIndex = 286;
            this.lblCleActive.Text = "Cette clé a été activée chez le client";
            this.lblCleActive.Visible = false;
            // 
            // lblCleActivation
            // 
            this.lblCleActivation.AutoSize = true;
            this.lblCleActivation.Location = new System.Drawing.Point(16, 57);
            this.lblCleActivation.Name = "lblCleActivation";
            this.lblCleActivation.Size = new System.Drawing.Size(89, 15);
            this.lblCleActivation.TabIndex = 283;
            this.lblCleActivation.Text = "Clé d\'activation";
            // 
            // txtCleActivation
            // 
            this.txtCleActivation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCleActivation.Location = new System.Drawing.Point(119, 55);
            this.txtCleActivation.MaxLength = 255;
            this.txtCleActivation.Name = "txtCleActivation";
            this.txtCleActivation.ReadOnly = true;
            this.txtCleActivation.Size = new System.Drawing.Size(278, 21);
            this.txtCleActivation.TabIndex = 282;
            this.txtCleActivation.Text = "ACTIVATION_KEY_PLACEHOLDER";
            // 
            // lblCleNonActive
            // 
            this.lblCleNonActive.AutoSize = true;
            this.lblCleNonActive.Location = new System.Drawing.Point(116, 80);
            this.lblCleNonActive.Name = "lblCleNonActive";
            this.lblCleNonActive.Size = new System.Drawing.Size(221, 15);
            this.lblCleNonActive.TabIndex = 284;
            this.lblCleNonActive.Text = "Cette clé n\'est pas activée chez le client";
            this.lblCleNonActive.Visible = false;
            // 
            // btnSendKeyEmailByApp
            // 
            this.btnSendKeyEmailByApp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSendKeyEmailByApp.FlatAppearance.BorderSize = 0;
            this.btnSendKeyEmailByApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendKeyEmailByApp.Image = global::RENSATIX.Properties.Resources.pop_mail;
            this.btnSendKeyEmailByApp.Location = new System.Drawing.Point(403, 77);
            this.btnSendKeyEmailByApp.Name = "btnSendKeyEmailByApp";
            this.btnSendKeyEmailByApp.Size = new System.Drawing.Size(220, 23);
            this.btnSendKeyEmailByApp.TabIndex = 293;
            this.btnSendKeyEmailByApp.Text = "Envoyer la clé par messagerie";
            this.btnSendKeyEmailByApp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSendKeyEmailByApp.UseVisualStyleBackColor = true;
            this.btnSendKeyEmailByApp.Click += new System.EventHandler(this.btnSendKeyEmailByApp_Click);
            // 
            // btnSendKeyEmail
            // 
            this.btnSendKeyEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSendKeyEmail.FlatAppearance.BorderSize = 0;
            this.btnSendKeyEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendKeyEmail.Image = global::RENSATIX.Properties.Resources.email;
            this.btnSendKeyEmail.Location = new System.Drawing.Point(406, 53);
            this.btnSendKeyEmail.Name = "btnSendKeyEmail";
            this.btnSendKeyEmail.Size = new System.Drawing.Size(220, 23);
            this.btnSendKeyEmail.TabIndex = 292;
            this.btnSendKeyEmail.TabStop = false;
            this.btnSendKeyEmail.Text = "Envoyer la clé automatiquement";
            this.btnSendKeyEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSendKeyEmail.UseVisualStyleBackColor = true;
            this.btnSendKeyEmail.Click += new System.EventHandler(this.btnSendKeyEmail_Click);
            // 
            // tabEntenteReferencement
            // 
            this.tabEntenteReferencement.Controls.Add(this.btnInfoRistourneReferent);
            this.tabEntenteReferencement.Controls.Add(this.lblPC);
            this.tabEntenteReferencement.Controls.Add(this.label87);
        }
        #endregion
    }
}
