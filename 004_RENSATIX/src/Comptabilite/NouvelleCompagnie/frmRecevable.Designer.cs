namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmRecevable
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecevable));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCompteInstallationForfaitaire = new System.Windows.Forms.Label();
            this.lblCompteMateriauxForfaitaire = new System.Windows.Forms.Label();
            this.lblCompteDescription = new System.Windows.Forms.Label();
            this.btnRechercherCompteInstallationForfaitaire = new System.Windows.Forms.Button();
            this.btnRechercherComptePourMateriauxForfaitaire = new System.Windows.Forms.Button();
            this.btnRechercherComptePourDescrip = new System.Windows.Forms.Button();
            this.txtComptePourInstallationForfaitaire = new System.Windows.Forms.TextBox();
            this.txtComptePourMateriauxForfaitaire = new System.Windows.Forms.TextBox();
            this.txtComptePourDescrip = new System.Windows.Forms.TextBox();
            this.label151 = new System.Windows.Forms.Label();
            this.label150 = new System.Windows.Forms.Label();
            this.label149 = new System.Windows.Forms.Label();
            this.label154 = new System.Windows.Forms.Label();
            this.label153 = new System.Windows.Forms.Label();
            this.label152 = new System.Windows.Forms.Label();
            this.lblDescriptionDepotEchan = new System.Windows.Forms.Label();
            this.btnRechercherDepotEchantillon = new System.Windows.Forms.Button();
            this.txtDepotEchantillon = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.lblArrondissement = new System.Windows.Forms.Label();
            this.btnRechercherCompteArrondissement = new System.Windows.Forms.Button();
            this.txtArrondissement = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.lblDepot = new System.Windows.Forms.Label();
            this.btnRechercherCompteDepot = new System.Windows.Forms.Button();
            this.txtDepot = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.lblInteret = new System.Windows.Forms.Label();
            this.btnRechercherCompteInteret = new System.Windows.Forms.Button();
            this.txtInterets = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lblEscPourPaiement = new System.Windows.Forms.Label();
            this.btnRechercherCompteEscPaiement = new System.Windows.Forms.Button();
            this.txtEscPourPaiement = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.lblARecevoir = new System.Windows.Forms.Label();
            this.btnRechercherCompteARecevoir = new System.Windows.Forms.Button();
            this.txtARecevoir = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cmbModePaiementRecevable = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtCompteMDRecevable = new System.Windows.Forms.TextBox();
            this.btnRechercherCompteMDRecevable = new System.Windows.Forms.Button();
            this.lblCompteMDRecevable = new System.Windows.Forms.Label();
            this.btnAjouterModePaiementRecevable = new System.Windows.Forms.Button();
            this.cmbGroupeTaxe = new System.Windows.Forms.ComboBox();
            this.cmbTermePmt = new System.Windows.Forms.ComboBox();
            this.dgvModePaiementRecevable = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModePaiementRecevable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteModePaiementRecevable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionModePaiementRecevable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerMPRecevable = new System.Windows.Forms.DataGridViewImageColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiementRecevable)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Recevable";
            // 
            // lblCompteInstallationForfaitaire
            // 
            this.lblCompteInstallationForfaitaire.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteInstallationForfaitaire.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteInstallationForfaitaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteInstallationForfaitaire.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteInstallationForfaitaire.Location = new System.Drawing.Point(915, 204);
            this.lblCompteInstallationForfaitaire.Name = "lblCompteInstallationForfaitaire";
            this.lblCompteInstallationForfaitaire.Size = new System.Drawing.Size(180, 21);
            this.lblCompteInstallationForfaitaire.TabIndex = 313;
            this.lblCompteInstallationForfaitaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompteMateriauxForfaitaire
            // 
            this.lblCompteMateriauxForfaitaire.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteMateriauxForfaitaire.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteMateriauxForfaitaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteMateriauxForfaitaire.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteMateriauxForfaitaire.Location = new System.Drawing.Point(915, 150);
            this.lblCompteMateriauxForfaitaire.Name = "lblCompteMateriauxForfaitaire";
            this.lblCompteMateriauxForfaitaire.Size = new System.Drawing.Size(180, 21);
            this.lblCompteMateriauxForfaitaire.TabIndex = 312;
            this.lblCompteMateriauxForfaitaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompteDescription
            // 
            this.lblCompteDescription.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteDescription.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteDescription.Location = new System.Drawing.Point(915, 96);
            this.lblCompteDescription.Name = "lblCompteDescription";
            this.lblCompteDescription.Size = new System.Drawing.Size(180, 21);
            this.lblCompteDescription.TabIndex = 311;
            this.lblCompteDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteInstallationForfaitaire
            // 
            this.btnRechercherCompteInstallationForfaitaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteInstallationForfaitaire.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteInstallationForfaitaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteInstallationForfaitaire.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteInstallationForfaitaire.Location = new System.Drawing.Point(886, 203);
            this.btnRechercherCompteInstallationForfaitaire.Name = "btnRechercherCompteInstallationForfaitaire";
            this.btnRechercherCompteInstallationForfaitaire.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompteInstallationForfaitaire.TabIndex = 310;
            this.btnRechercherCompteInstallationForfaitaire.TabStop = false;
            this.btnRechercherCompteInstallationForfaitaire.UseVisualStyleBackColor = true;
            this.btnRechercherCompteInstallationForfaitaire.Click += new System.EventHandler(this.btnRechercherCompteInstallationForfaitaire_Click);
            // 
            // btnRechercherComptePourMateriauxForfaitaire
            // 
            this.btnRechercherComptePourMateriauxForfaitaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherComptePourMateriauxForfaitaire.FlatAppearance.BorderSize = 0;
            this.btnRechercherComptePourMateriauxForfaitaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherComptePourMateriauxForfaitaire.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherComptePourMateriauxForfaitaire.Location = new System.Drawing.Point(886, 149);
            this.btnRechercherComptePourMateriauxForfaitaire.Name = "btnRechercherComptePourMateriauxForfaitaire";
            this.btnRechercherComptePourMateriauxForfaitaire.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherComptePourMateriauxForfaitaire.TabIndex = 309;
            this.btnRechercherComptePourMateriauxForfaitaire.TabStop = false;
            this.btnRechercherComptePourMateriauxForfaitaire.UseVisualStyleBackColor = true;
            this.btnRechercherComptePourMateriauxForfaitaire.Click += new System.EventHandler(this.btnRechercherComptePourMateriauxForfaitaire_Click);
            // 
            // btnRechercherComptePourDescrip
            // 
            this.btnRechercherComptePourDescrip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherComptePourDescrip.FlatAppearance.BorderSize = 0;
            this.btnRechercherComptePourDescrip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherComptePourDescrip.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherComptePourDescrip.Location = new System.Drawing.Point(886, 95);
            this.btnRechercherComptePourDescrip.Name = "btnRechercherComptePourDescrip";
            this.btnRechercherComptePourDescrip.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherComptePourDescrip.TabIndex = 308;
            this.btnRechercherComptePourDescrip.TabStop = false;
            this.btnRechercherComptePourDescrip.UseVisualStyleBackColor = true;
            this.btnRechercherComptePourDescrip.Click += new System.EventHandler(this.btnRechercherComptePourDescrip_Click);
            // 
            // txtComptePourInstallationForfaitaire
            // 
            this.txtComptePourInstallationForfaitaire.Location = new System.Drawing.Point(810, 204);
            this.txtComptePourInstallationForfaitaire.Name = "txtComptePourInstallationForfaitaire";
            this.txtComptePourInstallationForfaitaire.Size = new System.Drawing.Size(70, 21);
            this.txtComptePourInstallationForfaitaire.TabIndex = 11;
            this.txtComptePourInstallationForfaitaire.Validating += new System.ComponentModel.CancelEventHandler(this.txtComptePourInstallationForfaitaire_Validating);
            // 
            // txtComptePourMateriauxForfaitaire
            // 
            this.txtComptePourMateriauxForfaitaire.Location = new System.Drawing.Point(810, 150);
            this.txtComptePourMateriauxForfaitaire.Name = "txtComptePourMateriauxForfaitaire";
            this.txtComptePourMateriauxForfaitaire.Size = new System.Drawing.Size(70, 21);
            this.txtComptePourMateriauxForfaitaire.TabIndex = 10;
            this.txtComptePourMateriauxForfaitaire.Validating += new System.ComponentModel.CancelEventHandler(this.txtComptePourMateriauxForfaitaire_Validating);
            // 
            // txtComptePourDescrip
            // 
            this.txtComptePourDescrip.Location = new System.Drawing.Point(810, 96);
            this.txtComptePourDescrip.Name = "txtComptePourDescrip";
            this.txtComptePourDescrip.Size = new System.Drawing.Size(70, 21);
            this.txtComptePourDescrip.TabIndex = 9;
            this.txtComptePourDescrip.Validating += new System.ComponentModel.CancelEventHandler(this.txtComptePourDescrip_Validating);
            // 
            // label151
            // 
            this.label151.Location = new System.Drawing.Point(535, 199);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(289, 31);
            this.label151.TabIndex = 304;
            this.label151.Text = "Compte de grand livre affecté aux installations facturées dans la facturation forfaitaire";
            // 
            // label150
            // 
            this.label150.Location = new System.Drawing.Point(535, 145);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(289, 30);
            this.label150.TabIndex = 303;
            this.label150.Text = "Compte de grand livre affecté aux matériaux facturés dans la facturation forfaitaire";
            // 
            // label149
            // 
            this.label149.Location = new System.Drawing.Point(535, 92);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(289, 30);
            this.label149.TabIndex = 302;
            this.label149.Text = "Compte de grand livre affecté aux descriptions facturées";
            // 
            // label154
            // 
            this.label154.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label154.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label154.Location = new System.Drawing.Point(518, 205);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(20, 17);
            this.label154.TabIndex = 316;
            this.label154.Text = "*";
            // 
            // label153
            // 
            this.label153.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label153.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label153.Location = new System.Drawing.Point(518, 152);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(20, 17);
            this.label153.TabIndex = 315;
            this.label153.Text = "*";
            // 
            // label152
            // 
            this.label152.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label152.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label152.Location = new System.Drawing.Point(518, 100);
            this.label152.Name = "label152";
            this.label152.Size = new System.Drawing.Size(20, 17);
            this.label152.TabIndex = 314;
            this.label152.Text = "*";
            // 
            // lblDescriptionDepotEchan
            // 
            this.lblDescriptionDepotEchan.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescriptionDepotEchan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionDepotEchan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionDepotEchan.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionDepotEchan.Location = new System.Drawing.Point(330, 231);
            this.lblDescriptionDepotEchan.Name = "lblDescriptionDepotEchan";
            this.lblDescriptionDepotEchan.Size = new System.Drawing.Size(180, 21);
            this.lblDescriptionDepotEchan.TabIndex = 347;
            this.lblDescriptionDepotEchan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherDepotEchantillon
            // 
            this.btnRechercherDepotEchantillon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherDepotEchantillon.FlatAppearance.BorderSize = 0;
            this.btnRechercherDepotEchantillon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherDepotEchantillon.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherDepotEchantillon.Location = new System.Drawing.Point(303, 231);
            this.btnRechercherDepotEchantillon.Name = "btnRechercherDepotEchantillon";
            this.btnRechercherDepotEchantillon.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherDepotEchantillon.TabIndex = 346;
            this.btnRechercherDepotEchantillon.TabStop = false;
            this.btnRechercherDepotEchantillon.UseVisualStyleBackColor = true;
            this.btnRechercherDepotEchantillon.Click += new System.EventHandler(this.btnRechercherDepotEchantillon_Click);
            // 
            // txtDepotEchantillon
            // 
            this.txtDepotEchantillon.Location = new System.Drawing.Point(197, 231);
            this.txtDepotEchantillon.MaxLength = 45;
            this.txtDepotEchantillon.Name = "txtDepotEchantillon";
            this.txtDepotEchantillon.Size = new System.Drawing.Size(100, 21);
            this.txtDepotEchantillon.TabIndex = 6;
            this.txtDepotEchantillon.Validating += new System.ComponentModel.CancelEventHandler(this.txtDepotEchantillon_Validating);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(46, 234);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(104, 15);
            this.label72.TabIndex = 344;
            this.label72.Text = "Dépôt Échantillon";
            // 
            // lblArrondissement
            // 
            this.lblArrondissement.BackColor = System.Drawing.SystemColors.Control;
            this.lblArrondissement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblArrondissement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArrondissement.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblArrondissement.Location = new System.Drawing.Point(330, 204);
            this.lblArrondissement.Name = "lblArrondissement";
            this.lblArrondissement.Size = new System.Drawing.Size(180, 21);
            this.lblArrondissement.TabIndex = 336;
            this.lblArrondissement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteArrondissement
            // 
            this.btnRechercherCompteArrondissement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteArrondissement.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteArrondissement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteArrondissement.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteArrondissement.Location = new System.Drawing.Point(303, 204);
            this.btnRechercherCompteArrondissement.Name = "btnRechercherCompteArrondissement";
            this.btnRechercherCompteArrondissement.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteArrondissement.TabIndex = 335;
            this.btnRechercherCompteArrondissement.TabStop = false;
            this.btnRechercherCompteArrondissement.UseVisualStyleBackColor = true;
            this.btnRechercherCompteArrondissement.Click += new System.EventHandler(this.btnRechercherCompteArrondissement_Click);
            // 
            // txtArrondissement
            // 
            this.txtArrondissement.Location = new System.Drawing.Point(197, 204);
            this.txtArrondissement.MaxLength = 45;
            this.txtArrondissement.Name = "txtArrondissement";
            this.txtArrondissement.Size = new System.Drawing.Size(100, 21);
            this.txtArrondissement.TabIndex = 5;
            this.txtArrondissement.Validating += new System.ComponentModel.CancelEventHandler(this.txtArrondissement_Validating);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(46, 207);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(90, 15);
            this.label22.TabIndex = 333;
            this.label22.Text = "Écart de caisse";
            // 
            // lblDepot
            // 
            this.lblDepot.BackColor = System.Drawing.SystemColors.Control;
            this.lblDepot.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepot.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDepot.Location = new System.Drawing.Point(330, 177);
            this.lblDepot.Name = "lblDepot";
            this.lblDepot.Size = new System.Drawing.Size(180, 21);
            this.lblDepot.TabIndex = 332;
            this.lblDepot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteDepot
            // 
            this.btnRechercherCompteDepot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteDepot.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteDepot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteDepot.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteDepot.Location = new System.Drawing.Point(303, 177);
            this.btnRechercherCompteDepot.Name = "btnRechercherCompteDepot";
            this.btnRechercherCompteDepot.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteDepot.TabIndex = 331;
            this.btnRechercherCompteDepot.TabStop = false;
            this.btnRechercherCompteDepot.UseVisualStyleBackColor = true;
            this.btnRechercherCompteDepot.Click += new System.EventHandler(this.btnRechercherCompteDepot_Click);
            // 
            // txtDepot
            // 
            this.txtDepot.Location = new System.Drawing.Point(197, 177);
            this.txtDepot.MaxLength = 45;
            this.txtDepot.Name = "txtDepot";
            this.txtDepot.Size = new System.Drawing.Size(100, 21);
            this.txtDepot.TabIndex = 4;
            this.txtDepot.Validating += new System.ComponentModel.CancelEventHandler(this.txtDepot_Validating);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(46, 180);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(78, 15);
            this.label20.TabIndex = 329;
            this.label20.Text = "Dépôts client";
            // 
            // lblInteret
            // 
            this.lblInteret.BackColor = System.Drawing.SystemColors.Control;
            this.lblInteret.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInteret.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInteret.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblInteret.Location = new System.Drawing.Point(330, 150);
            this.lblInteret.Name = "lblInteret";
            this.lblInteret.Size = new System.Drawing.Size(180, 21);
            this.lblInteret.TabIndex = 328;
            this.lblInteret.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteInteret
            // 
            this.btnRechercherCompteInteret.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteInteret.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteInteret.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteInteret.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteInteret.Location = new System.Drawing.Point(303, 150);
            this.btnRechercherCompteInteret.Name = "btnRechercherCompteInteret";
            this.btnRechercherCompteInteret.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteInteret.TabIndex = 327;
            this.btnRechercherCompteInteret.TabStop = false;
            this.btnRechercherCompteInteret.UseVisualStyleBackColor = true;
            this.btnRechercherCompteInteret.Click += new System.EventHandler(this.btnRechercherCompteInteret_Click);
            // 
            // txtInterets
            // 
            this.txtInterets.Location = new System.Drawing.Point(197, 150);
            this.txtInterets.MaxLength = 45;
            this.txtInterets.Name = "txtInterets";
            this.txtInterets.Size = new System.Drawing.Size(100, 21);
            this.txtInterets.TabIndex = 3;
            this.txtInterets.Validating += new System.ComponentModel.CancelEventHandler(this.txtInterets_Validating);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(46, 153);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(106, 15);
            this.label18.TabIndex = 325;
            this.label18.Text = "Charges d'intérêts";
            // 
            // lblEscPourPaiement
            // 
            this.lblEscPourPaiement.BackColor = System.Drawing.SystemColors.Control;
            this.lblEscPourPaiement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEscPourPaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEscPourPaiement.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblEscPourPaiement.Location = new System.Drawing.Point(330, 123);
            this.lblEscPourPaiement.Name = "lblEscPourPaiement";
            this.lblEscPourPaiement.Size = new System.Drawing.Size(180, 21);
            this.lblEscPourPaiement.TabIndex = 324;
            this.lblEscPourPaiement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteEscPaiement
            // 
            this.btnRechercherCompteEscPaiement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteEscPaiement.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteEscPaiement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteEscPaiement.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteEscPaiement.Location = new System.Drawing.Point(303, 123);
            this.btnRechercherCompteEscPaiement.Name = "btnRechercherCompteEscPaiement";
            this.btnRechercherCompteEscPaiement.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteEscPaiement.TabIndex = 323;
            this.btnRechercherCompteEscPaiement.TabStop = false;
            this.btnRechercherCompteEscPaiement.UseVisualStyleBackColor = true;
            this.btnRechercherCompteEscPaiement.Click += new System.EventHandler(this.btnRechercherCompteEscPaiement_Click);
            // 
            // txtEscPourPaiement
            // 
            this.txtEscPourPaiement.Location = new System.Drawing.Point(197, 123);
            this.txtEscPourPaiement.MaxLength = 45;
            this.txtEscPourPaiement.Name = "txtEscPourPaiement";
            this.txtEscPourPaiement.Size = new System.Drawing.Size(100, 21);
            this.txtEscPourPaiement.TabIndex = 2;
            this.txtEscPourPaiement.Validating += new System.ComponentModel.CancelEventHandler(this.txtEscPourPaiement_Validating);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(46, 126);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(145, 15);
            this.label19.TabIndex = 321;
            this.label19.Text = "Escompte pour paiement";
            // 
            // lblARecevoir
            // 
            this.lblARecevoir.BackColor = System.Drawing.SystemColors.Control;
            this.lblARecevoir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblARecevoir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblARecevoir.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblARecevoir.Location = new System.Drawing.Point(330, 96);
            this.lblARecevoir.Name = "lblARecevoir";
            this.lblARecevoir.Size = new System.Drawing.Size(180, 21);
            this.lblARecevoir.TabIndex = 320;
            this.lblARecevoir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteARecevoir
            // 
            this.btnRechercherCompteARecevoir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteARecevoir.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteARecevoir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteARecevoir.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteARecevoir.Location = new System.Drawing.Point(303, 96);
            this.btnRechercherCompteARecevoir.Name = "btnRechercherCompteARecevoir";
            this.btnRechercherCompteARecevoir.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteARecevoir.TabIndex = 319;
            this.btnRechercherCompteARecevoir.TabStop = false;
            this.btnRechercherCompteARecevoir.UseVisualStyleBackColor = true;
            this.btnRechercherCompteARecevoir.Click += new System.EventHandler(this.btnRechercherCompteARecevoir_Click);
            // 
            // txtARecevoir
            // 
            this.txtARecevoir.Location = new System.Drawing.Point(197, 96);
            this.txtARecevoir.MaxLength = 45;
            this.txtARecevoir.Name = "txtARecevoir";
            this.txtARecevoir.Size = new System.Drawing.Size(100, 21);
            this.txtARecevoir.TabIndex = 1;
            this.txtARecevoir.Validating += new System.ComponentModel.CancelEventHandler(this.txtARecevoir_Validating);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(46, 99);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(106, 15);
            this.label21.TabIndex = 317;
            this.label21.Text = "Compte à recevoir";
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label25.Location = new System.Drawing.Point(27, 100);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(20, 17);
            this.label25.TabIndex = 338;
            this.label25.Text = "*";
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label26.Location = new System.Drawing.Point(27, 127);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(20, 17);
            this.label26.TabIndex = 339;
            this.label26.Text = "*";
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label27.Location = new System.Drawing.Point(27, 154);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(20, 17);
            this.label27.TabIndex = 340;
            this.label27.Text = "*";
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label28.Location = new System.Drawing.Point(27, 181);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(20, 17);
            this.label28.TabIndex = 341;
            this.label28.Text = "*";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(197, 61);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(313, 21);
            this.txtDescription.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 349;
            this.label2.Text = "Description";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(27, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 17);
            this.label3.TabIndex = 350;
            this.label3.Text = "*";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(46, 296);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(115, 15);
            this.label75.TabIndex = 356;
            this.label75.Text = "Terme de paiement";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(46, 269);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(91, 15);
            this.label73.TabIndex = 352;
            this.label73.Text = "Groupe de taxe";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label5.Location = new System.Drawing.Point(27, 297);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 17);
            this.label5.TabIndex = 361;
            this.label5.Text = "*";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label6.Location = new System.Drawing.Point(27, 270);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 17);
            this.label6.TabIndex = 360;
            this.label6.Text = "*";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(46, 359);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(111, 15);
            this.label31.TabIndex = 369;
            this.label31.Text = "Mode de paiement";
            // 
            // cmbModePaiementRecevable
            // 
            this.cmbModePaiementRecevable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiementRecevable.FormattingEnabled = true;
            this.cmbModePaiementRecevable.Location = new System.Drawing.Point(197, 356);
            this.cmbModePaiementRecevable.Name = "cmbModePaiementRecevable";
            this.cmbModePaiementRecevable.Size = new System.Drawing.Size(313, 23);
            this.cmbModePaiementRecevable.TabIndex = 12;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(46, 388);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(95, 15);
            this.label30.TabIndex = 364;
            this.label30.Text = "Compte associé";
            // 
            // txtCompteMDRecevable
            // 
            this.txtCompteMDRecevable.Location = new System.Drawing.Point(197, 385);
            this.txtCompteMDRecevable.MaxLength = 45;
            this.txtCompteMDRecevable.Name = "txtCompteMDRecevable";
            this.txtCompteMDRecevable.Size = new System.Drawing.Size(100, 21);
            this.txtCompteMDRecevable.TabIndex = 13;
            this.txtCompteMDRecevable.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteMDRecevable_Validating);
            // 
            // btnRechercherCompteMDRecevable
            // 
            this.btnRechercherCompteMDRecevable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteMDRecevable.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteMDRecevable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteMDRecevable.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteMDRecevable.Location = new System.Drawing.Point(303, 385);
            this.btnRechercherCompteMDRecevable.Name = "btnRechercherCompteMDRecevable";
            this.btnRechercherCompteMDRecevable.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteMDRecevable.TabIndex = 366;
            this.btnRechercherCompteMDRecevable.TabStop = false;
            this.btnRechercherCompteMDRecevable.UseVisualStyleBackColor = true;
            this.btnRechercherCompteMDRecevable.Click += new System.EventHandler(this.btnRechercherCompteMDRecevable_Click);
            // 
            // lblCompteMDRecevable
            // 
            this.lblCompteMDRecevable.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteMDRecevable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteMDRecevable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteMDRecevable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteMDRecevable.Location = new System.Drawing.Point(330, 385);
            this.lblCompteMDRecevable.Name = "lblCompteMDRecevable";
            this.lblCompteMDRecevable.Size = new System.Drawing.Size(180, 21);
            this.lblCompteMDRecevable.TabIndex = 367;
            this.lblCompteMDRecevable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAjouterModePaiementRecevable
            // 
            this.btnAjouterModePaiementRecevable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterModePaiementRecevable.FlatAppearance.BorderSize = 0;
            this.btnAjouterModePaiementRecevable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterModePaiementRecevable.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterModePaiementRecevable.Image")));
            this.btnAjouterModePaiementRecevable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjouterModePaiementRecevable.Location = new System.Drawing.Point(197, 412);
            this.btnAjouterModePaiementRecevable.Name = "btnAjouterModePaiementRecevable";
            this.btnAjouterModePaiementRecevable.Size = new System.Drawing.Size(329, 23);
            this.btnAjouterModePaiementRecevable.TabIndex = 368;
            this.btnAjouterModePaiementRecevable.Text = "Associer ce compte au mode de paiement sélectionné";
            this.btnAjouterModePaiementRecevable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjouterModePaiementRecevable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterModePaiementRecevable.UseVisualStyleBackColor = true;
            this.btnAjouterModePaiementRecevable.Click += new System.EventHandler(this.btnAjouterModePaiementRecevable_Click);
            // 
            // cmbGroupeTaxe
            // 
            this.cmbGroupeTaxe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupeTaxe.FormattingEnabled = true;
            this.cmbGroupeTaxe.Location = new System.Drawing.Point(197, 266);
            this.cmbGroupeTaxe.Name = "cmbGroupeTaxe";
            this.cmbGroupeTaxe.Size = new System.Drawing.Size(313, 23);
            this.cmbGroupeTaxe.TabIndex = 7;
            // 
            // cmbTermePmt
            // 
            this.cmbTermePmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTermePmt.FormattingEnabled = true;
            this.cmbTermePmt.Location = new System.Drawing.Point(197, 293);
            this.cmbTermePmt.Name = "cmbTermePmt";
            this.cmbTermePmt.Size = new System.Drawing.Size(313, 23);
            this.cmbTermePmt.TabIndex = 8;
            // 
            // dgvModePaiementRecevable
            // 
            this.dgvModePaiementRecevable.AllowUserToAddRows = false;
            this.dgvModePaiementRecevable.AllowUserToDeleteRows = false;
            this.dgvModePaiementRecevable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModePaiementRecevable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvModePaiementRecevable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvModePaiementRecevable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModePaiementRecevable.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiementRecevable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModePaiementRecevable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiementRecevable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvModePaiementRecevable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModePaiementRecevable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModePaiementRecevable,
            this.ColCompteModePaiementRecevable,
            this.ColDescriptionModePaiementRecevable,
            this.ColSupprimerMPRecevable});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiementRecevable.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvModePaiementRecevable.EnableHeadersVisualStyles = false;
            this.dgvModePaiementRecevable.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiementRecevable.Location = new System.Drawing.Point(538, 356);
            this.dgvModePaiementRecevable.MultiSelect = false;
            this.dgvModePaiementRecevable.Name = "dgvModePaiementRecevable";
            this.dgvModePaiementRecevable.ReadOnly = true;
            this.dgvModePaiementRecevable.RowHeadersVisible = false;
            this.dgvModePaiementRecevable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvModePaiementRecevable.Size = new System.Drawing.Size(557, 151);
            this.dgvModePaiementRecevable.TabIndex = 362;
            this.dgvModePaiementRecevable.TabStop = false;
            this.dgvModePaiementRecevable.VirtualMode = true;
            this.dgvModePaiementRecevable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvModePaiementRecevable_CellClick);
            this.dgvModePaiementRecevable.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiementRecevable_CellValueNeeded);
            // 
            // ColModePaiementRecevable
            // 
            this.ColModePaiementRecevable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColModePaiementRecevable.FillWeight = 40F;
            this.ColModePaiementRecevable.HeaderText = "Mode de paiement";
            this.ColModePaiementRecevable.Name = "ColModePaiementRecevable";
            this.ColModePaiementRecevable.ReadOnly = true;
            this.ColModePaiementRecevable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCompteModePaiementRecevable
            // 
            this.ColCompteModePaiementRecevable.HeaderText = "Compte associé";
            this.ColCompteModePaiementRecevable.Name = "ColCompteModePaiementRecevable";
            this.ColCompteModePaiementRecevable.ReadOnly = true;
            this.ColCompteModePaiementRecevable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDescriptionModePaiementRecevable
            // 
            this.ColDescriptionModePaiementRecevable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionModePaiementRecevable.FillWeight = 60F;
            this.ColDescriptionModePaiementRecevable.HeaderText = "Description";
            this.ColDescriptionModePaiementRecevable.Name = "ColDescriptionModePaiementRecevable";
            this.ColDescriptionModePaiementRecevable.ReadOnly = true;
            this.ColDescriptionModePaiementRecevable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSupprimerMPRecevable
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.ColSupprimerMPRecevable.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColSupprimerMPRecevable.HeaderText = "";
            this.ColSupprimerMPRecevable.Name = "ColSupprimerMPRecevable";
            this.ColSupprimerMPRecevable.ReadOnly = true;
            this.ColSupprimerMPRecevable.Width = 30;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(27, 208);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 17);
            this.label4.TabIndex = 370;
            this.label4.Text = "*";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label7.Location = new System.Drawing.Point(27, 235);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 17);
            this.label7.TabIndex = 371;
            this.label7.Text = "*";
            // 
            // frmRecevable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1114, 519);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbTermePmt);
            this.Controls.Add(this.cmbGroupeTaxe);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.cmbModePaiementRecevable);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.txtCompteMDRecevable);
            this.Controls.Add(this.btnRechercherCompteMDRecevable);
            this.Controls.Add(this.lblCompteMDRecevable);
            this.Controls.Add(this.btnAjouterModePaiementRecevable);
            this.Controls.Add(this.dgvModePaiementRecevable);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label75);
            this.Controls.Add(this.label73);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescriptionDepotEchan);
            this.Controls.Add(this.btnRechercherDepotEchantillon);
            this.Controls.Add(this.txtDepotEchantillon);
            this.Controls.Add(this.label72);
            this.Controls.Add(this.lblArrondissement);
            this.Controls.Add(this.btnRechercherCompteArrondissement);
            this.Controls.Add(this.txtArrondissement);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.lblDepot);
            this.Controls.Add(this.btnRechercherCompteDepot);
            this.Controls.Add(this.txtDepot);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.lblInteret);
            this.Controls.Add(this.btnRechercherCompteInteret);
            this.Controls.Add(this.txtInterets);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblEscPourPaiement);
            this.Controls.Add(this.btnRechercherCompteEscPaiement);
            this.Controls.Add(this.txtEscPourPaiement);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lblARecevoir);
            this.Controls.Add(this.btnRechercherCompteARecevoir);
            this.Controls.Add(this.txtARecevoir);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.lblCompteInstallationForfaitaire);
            this.Controls.Add(this.lblCompteMateriauxForfaitaire);
            this.Controls.Add(this.lblCompteDescription);
            this.Controls.Add(this.btnRechercherCompteInstallationForfaitaire);
            this.Controls.Add(this.btnRechercherComptePourMateriauxForfaitaire);
            this.Controls.Add(this.btnRechercherComptePourDescrip);
            this.Controls.Add(this.txtComptePourInstallationForfaitaire);
            this.Controls.Add(this.txtComptePourMateriauxForfaitaire);
            this.Controls.Add(this.txtComptePourDescrip);
            this.Controls.Add(this.label151);
            this.Controls.Add(this.label150);
            this.Controls.Add(this.label149);
            this.Controls.Add(this.label154);
            this.Controls.Add(this.label153);
            this.Controls.Add(this.label152);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmRecevable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Recevable";
            ((System.ComponentModel.ISupportInitialize)(this.dgvModePaiementRecevable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCompteInstallationForfaitaire;
        private System.Windows.Forms.Label lblCompteMateriauxForfaitaire;
        private System.Windows.Forms.Label lblCompteDescription;
        private System.Windows.Forms.Button btnRechercherCompteInstallationForfaitaire;
        private System.Windows.Forms.Button btnRechercherComptePourMateriauxForfaitaire;
        private System.Windows.Forms.Button btnRechercherComptePourDescrip;
        private System.Windows.Forms.TextBox txtComptePourInstallationForfaitaire;
        private System.Windows.Forms.TextBox txtComptePourMateriauxForfaitaire;
        private System.Windows.Forms.TextBox txtComptePourDescrip;
        private System.Windows.Forms.Label label151;
        private System.Windows.Forms.Label label150;
        private System.Windows.Forms.Label label149;
        private System.Windows.Forms.Label label154;
        private System.Windows.Forms.Label label153;
        private System.Windows.Forms.Label label152;
        private System.Windows.Forms.Label lblDescriptionDepotEchan;
        private System.Windows.Forms.Button btnRechercherDepotEchantillon;
        private System.Windows.Forms.TextBox txtDepotEchantillon;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label lblArrondissement;
        private System.Windows.Forms.Button btnRechercherCompteArrondissement;
        private System.Windows.Forms.TextBox txtArrondissement;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDepot;
        private System.Windows.Forms.Button btnRechercherCompteDepot;
        private System.Windows.Forms.TextBox txtDepot;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblInteret;
        private System.Windows.Forms.Button btnRechercherCompteInteret;
        private System.Windows.Forms.TextBox txtInterets;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblEscPourPaiement;
        private System.Windows.Forms.Button btnRechercherCompteEscPaiement;
        private System.Windows.Forms.TextBox txtEscPourPaiement;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblARecevoir;
        private System.Windows.Forms.Button btnRechercherCompteARecevoir;
        private System.Windows.Forms.TextBox txtARecevoir;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cmbModePaiementRecevable;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtCompteMDRecevable;
        private System.Windows.Forms.Button btnRechercherCompteMDRecevable;
        private System.Windows.Forms.Label lblCompteMDRecevable;
        private System.Windows.Forms.Button btnAjouterModePaiementRecevable;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvModePaiementRecevable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiementRecevable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteModePaiementRecevable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionModePaiementRecevable;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerMPRecevable;
        private System.Windows.Forms.ComboBox cmbGroupeTaxe;
        private System.Windows.Forms.ComboBox cmbTermePmt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
    }
}
