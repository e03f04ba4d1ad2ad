namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmCategoriesProduit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoriesProduit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblDescripGLVente = new System.Windows.Forms.Label();
            this.lblDescripGLAchat = new System.Windows.Forms.Label();
            this.btnRechercherGLAchat = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.txtGLAchat = new System.Windows.Forms.TextBox();
            this.btnRechercherGLVente = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.txtGLVente = new System.Windows.Forms.TextBox();
            this.lblTauxMinimum = new System.Windows.Forms.Label();
            this.txtTauxMinimum = new System.Windows.Forms.TextBox();
            this.lblDescriptionAnglaise = new System.Windows.Forms.Label();
            this.txtDescriptionAn = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpIncidence = new System.Windows.Forms.Panel();
            this.chkAjusterMorceau = new System.Windows.Forms.CheckBox();
            this.chkNonRetournable = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.chkReserveDispo = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkNumStockAutomatique = new System.Windows.Forms.CheckBox();
            this.chkCalculDeQuantiteParBoite = new System.Windows.Forms.CheckBox();
            this.chkRecreerStock = new System.Windows.Forms.CheckBox();
            this.radIncidence = new System.Windows.Forms.RadioButton();
            this.grpAucuneIncidence = new System.Windows.Forms.Panel();
            this.chkEstService = new System.Windows.Forms.CheckBox();
            this.chkTransport = new System.Windows.Forms.CheckBox();
            this.chkEscompte = new System.Windows.Forms.CheckBox();
            this.chkInclureDansRapportSansPose = new System.Windows.Forms.CheckBox();
            this.chkInstallation = new System.Windows.Forms.CheckBox();
            this.chkIncidenceSurLesQuantitesEnInventaire = new System.Windows.Forms.RadioButton();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmReinitialiser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmImporterModele = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label21 = new System.Windows.Forms.Label();
            this.txtCalculDeProfit = new System.Windows.Forms.TextBox();
            this.lblProfit = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlSolvaria = new RENSATIX.Flickering.CustomPanel();
            this.chkInclurePeintureBenjMoore = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dgvCategories = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColModifier = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteVente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteAchat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.grpIncidence.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpAucuneIncidence.SuspendLayout();
            this.pnlSolvaria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Catégories de produits";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.DarkRed;
            this.label19.Location = new System.Drawing.Point(31, 92);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(15, 20);
            this.label19.TabIndex = 322;
            this.label19.Text = "*";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.DarkRed;
            this.label16.Location = new System.Drawing.Point(31, 201);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 20);
            this.label16.TabIndex = 323;
            this.label16.Text = "*";
            // 
            // lblDescripGLVente
            // 
            this.lblDescripGLVente.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDescripGLVente.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescripGLVente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescripGLVente.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescripGLVente.Location = new System.Drawing.Point(334, 195);
            this.lblDescripGLVente.Name = "lblDescripGLVente";
            this.lblDescripGLVente.Size = new System.Drawing.Size(250, 21);
            this.lblDescripGLVente.TabIndex = 320;
            // 
            // lblDescripGLAchat
            // 
            this.lblDescripGLAchat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDescripGLAchat.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescripGLAchat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescripGLAchat.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescripGLAchat.Location = new System.Drawing.Point(334, 222);
            this.lblDescripGLAchat.Name = "lblDescripGLAchat";
            this.lblDescripGLAchat.Size = new System.Drawing.Size(250, 21);
            this.lblDescripGLAchat.TabIndex = 319;
            // 
            // btnRechercherGLAchat
            // 
            this.btnRechercherGLAchat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherGLAchat.FlatAppearance.BorderSize = 0;
            this.btnRechercherGLAchat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherGLAchat.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherGLAchat.Location = new System.Drawing.Point(298, 221);
            this.btnRechercherGLAchat.Name = "btnRechercherGLAchat";
            this.btnRechercherGLAchat.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherGLAchat.TabIndex = 318;
            this.btnRechercherGLAchat.TabStop = false;
            this.btnRechercherGLAchat.UseVisualStyleBackColor = true;
            this.btnRechercherGLAchat.Click += new System.EventHandler(this.btnRechercherGLAchat_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(42, 225);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(137, 15);
            this.label25.TabIndex = 327;
            this.label25.Text = "Compte G.L. des achats";
            // 
            // txtGLAchat
            // 
            this.txtGLAchat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtGLAchat.Location = new System.Drawing.Point(185, 222);
            this.txtGLAchat.Name = "txtGLAchat";
            this.txtGLAchat.Size = new System.Drawing.Size(107, 21);
            this.txtGLAchat.TabIndex = 6;
            this.txtGLAchat.Validating += new System.ComponentModel.CancelEventHandler(this.txtGLAchat_Validating);
            // 
            // btnRechercherGLVente
            // 
            this.btnRechercherGLVente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherGLVente.FlatAppearance.BorderSize = 0;
            this.btnRechercherGLVente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherGLVente.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherGLVente.Location = new System.Drawing.Point(298, 194);
            this.btnRechercherGLVente.Name = "btnRechercherGLVente";
            this.btnRechercherGLVente.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherGLVente.TabIndex = 317;
            this.btnRechercherGLVente.TabStop = false;
            this.btnRechercherGLVente.UseVisualStyleBackColor = true;
            this.btnRechercherGLVente.Click += new System.EventHandler(this.btnRechercherGLVente_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(42, 198);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(136, 15);
            this.label15.TabIndex = 326;
            this.label15.Text = "Compte G.L. des ventes";
            // 
            // txtGLVente
            // 
            this.txtGLVente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtGLVente.Location = new System.Drawing.Point(185, 195);
            this.txtGLVente.Name = "txtGLVente";
            this.txtGLVente.Size = new System.Drawing.Size(107, 21);
            this.txtGLVente.TabIndex = 5;
            this.txtGLVente.Validating += new System.ComponentModel.CancelEventHandler(this.txtGLVente_Validating);
            // 
            // lblTauxMinimum
            // 
            this.lblTauxMinimum.Location = new System.Drawing.Point(42, 142);
            this.lblTauxMinimum.Name = "lblTauxMinimum";
            this.lblTauxMinimum.Size = new System.Drawing.Size(119, 33);
            this.lblTauxMinimum.TabIndex = 310;
            this.lblTauxMinimum.Text = "Marge de profit minimum à la vente";
            // 
            // txtTauxMinimum
            // 
            this.txtTauxMinimum.Location = new System.Drawing.Point(185, 142);
            this.txtTauxMinimum.Name = "txtTauxMinimum";
            this.txtTauxMinimum.Size = new System.Drawing.Size(107, 21);
            this.txtTauxMinimum.TabIndex = 3;
            this.txtTauxMinimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTauxMinimum.Validating += new System.ComponentModel.CancelEventHandler(this.txtTauxMinimum_Validating);
            // 
            // lblDescriptionAnglaise
            // 
            this.lblDescriptionAnglaise.AutoSize = true;
            this.lblDescriptionAnglaise.Location = new System.Drawing.Point(42, 117);
            this.lblDescriptionAnglaise.Name = "lblDescriptionAnglaise";
            this.lblDescriptionAnglaise.Size = new System.Drawing.Size(119, 15);
            this.lblDescriptionAnglaise.TabIndex = 311;
            this.lblDescriptionAnglaise.Text = "Description anglaise";
            // 
            // txtDescriptionAn
            // 
            this.txtDescriptionAn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescriptionAn.Location = new System.Drawing.Point(185, 115);
            this.txtDescriptionAn.MaxLength = 255;
            this.txtDescriptionAn.Name = "txtDescriptionAn";
            this.txtDescriptionAn.Size = new System.Drawing.Size(399, 21);
            this.txtDescriptionAn.TabIndex = 2;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(42, 90);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 15);
            this.lblDescription.TabIndex = 309;
            this.lblDescription.Text = "Description";
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(42, 63);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(52, 15);
            this.lblCode.TabIndex = 308;
            this.lblCode.Text = "Numéro";
            // 
            // txtCode
            // 
            this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.Location = new System.Drawing.Point(185, 61);
            this.txtCode.MaxLength = 5;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(107, 21);
            this.txtCode.TabIndex = 0;
            this.txtCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtCode_Validating);
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(185, 88);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(399, 21);
            this.txtDescription.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.DarkRed;
            this.label26.Location = new System.Drawing.Point(31, 227);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(15, 20);
            this.label26.TabIndex = 324;
            this.label26.Text = "*";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.DarkRed;
            this.label18.Location = new System.Drawing.Point(31, 65);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(15, 20);
            this.label18.TabIndex = 321;
            this.label18.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkRed;
            this.label2.Location = new System.Drawing.Point(31, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 20);
            this.label2.TabIndex = 328;
            this.label2.Text = "*";
            // 
            // grpIncidence
            // 
            this.grpIncidence.Controls.Add(this.chkAjusterMorceau);
            this.grpIncidence.Controls.Add(this.chkNonRetournable);
            this.grpIncidence.Controls.Add(this.groupBox1);
            this.grpIncidence.Controls.Add(this.chkCalculDeQuantiteParBoite);
            this.grpIncidence.Controls.Add(this.chkRecreerStock);
            this.grpIncidence.Enabled = false;
            this.grpIncidence.Location = new System.Drawing.Point(-6, 268);
            this.grpIncidence.Name = "grpIncidence";
            this.grpIncidence.Size = new System.Drawing.Size(334, 346);
            this.grpIncidence.TabIndex = 329;
            // 
            // chkAjusterMorceau
            // 
            this.chkAjusterMorceau.AutoSize = true;
            this.chkAjusterMorceau.Location = new System.Drawing.Point(33, 222);
            this.chkAjusterMorceau.Name = "chkAjusterMorceau";
            this.chkAjusterMorceau.Size = new System.Drawing.Size(132, 19);
            this.chkAjusterMorceau.TabIndex = 33;
            this.chkAjusterMorceau.TabStop = false;
            this.chkAjusterMorceau.Text = "Ajuster au morceau";
            this.chkAjusterMorceau.UseVisualStyleBackColor = true;
            // 
            // chkNonRetournable
            // 
            this.chkNonRetournable.AutoSize = true;
            this.chkNonRetournable.Location = new System.Drawing.Point(33, 297);
            this.chkNonRetournable.Name = "chkNonRetournable";
            this.chkNonRetournable.Size = new System.Drawing.Size(191, 19);
            this.chkNonRetournable.TabIndex = 22;
            this.chkNonRetournable.TabStop = false;
            this.chkNonRetournable.Text = global::RENSATIX.Strings.en_CA.ParametreCategorie.NonRetournable;
            this.chkNonRetournable.UseVisualStyleBackColor = true;
            this.chkNonRetournable.CheckedChanged += new System.EventHandler(this.chkNonRetournable_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkReserveDispo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.chkNumStockAutomatique);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(22, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(307, 117);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.Text = "Mode de réservation dans l'inventaire";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(-4, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 15);
            this.label3.TabIndex = 37;
            this.label3.Text = "2";
            // 
            // chkReserveDispo
            // 
            this.chkReserveDispo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReserveDispo.Location = new System.Drawing.Point(11, 58);
            this.chkReserveDispo.Name = "chkReserveDispo";
            this.chkReserveDispo.Size = new System.Drawing.Size(284, 51);
            this.chkReserveDispo.TabIndex = 34;
            this.chkReserveDispo.TabStop = false;
            this.chkReserveDispo.Text = "Réserve la quantité disponible dans l'inventaire  (Doit être commandé à partir du bon de vente)";
            this.chkReserveDispo.UseVisualStyleBackColor = true;
            this.chkReserveDispo.CheckedChanged += new System.EventHandler(this.chkReserveDispo_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(-4, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 15);
            this.label4.TabIndex = 35;
            this.label4.Text = "1";
            // 
            // chkNumStockAutomatique
            // 
            this.chkNumStockAutomatique.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNumStockAutomatique.Location = new System.Drawing.Point(11, 8);
            this.chkNumStockAutomatique.Name = "chkNumStockAutomatique";
            this.chkNumStockAutomatique.Size = new System.Drawing.Size(294, 50);
            this.chkNumStockAutomatique.TabIndex = 8;
            this.chkNumStockAutomatique.Text = "Génère un no de stock automatique à la commande (S'applique aux produits ayant un lot de teinture)";
            this.chkNumStockAutomatique.UseVisualStyleBackColor = true;
            this.chkNumStockAutomatique.CheckedChanged += new System.EventHandler(this.chkNumStockAutomatique_CheckedChanged);
            // 
            // chkCalculDeQuantiteParBoite
            // 
            this.chkCalculDeQuantiteParBoite.Location = new System.Drawing.Point(33, 154);
            this.chkCalculDeQuantiteParBoite.Name = "chkCalculDeQuantiteParBoite";
            this.chkCalculDeQuantiteParBoite.Size = new System.Drawing.Size(284, 51);
            this.chkCalculDeQuantiteParBoite.TabIndex = 11;
            this.chkCalculDeQuantiteParBoite.TabStop = false;
            this.chkCalculDeQuantiteParBoite.Text = "Affiche le nombre de boîtes et d'unités sur le bon de livraison si configuré dans la fiche d'inventaire (Nombre d'unité && PC total)";
            this.chkCalculDeQuantiteParBoite.UseVisualStyleBackColor = true;
            // 
            // chkRecreerStock
            // 
            this.chkRecreerStock.Location = new System.Drawing.Point(33, 247);
            this.chkRecreerStock.Name = "chkRecreerStock";
            this.chkRecreerStock.Size = new System.Drawing.Size(234, 44);
            this.chkRecreerStock.TabIndex = 21;
            this.chkRecreerStock.TabStop = false;
            this.chkRecreerStock.Text = "Doit recréer un stock en cas de retour ou de transfert";
            this.chkRecreerStock.UseVisualStyleBackColor = true;
            // 
            // radIncidence
            // 
            this.radIncidence.AutoSize = true;
            this.radIncidence.Location = new System.Drawing.Point(3, 263);
            this.radIncidence.Name = "radIncidence";
            this.radIncidence.Size = new System.Drawing.Size(243, 19);
            this.radIncidence.TabIndex = 330;
            this.radIncidence.Text = "Incidence sur les quantités en inventaire";
            this.radIncidence.UseVisualStyleBackColor = true;
            this.radIncidence.CheckedChanged += new System.EventHandler(this.radIncidence_CheckedChanged);
            // 
            // grpAucuneIncidence
            // 
            this.grpAucuneIncidence.Controls.Add(this.chkEstService);
            this.grpAucuneIncidence.Controls.Add(this.chkTransport);
            this.grpAucuneIncidence.Controls.Add(this.chkEscompte);
            this.grpAucuneIncidence.Controls.Add(this.chkInclureDansRapportSansPose);
            this.grpAucuneIncidence.Controls.Add(this.chkInstallation);
            this.grpAucuneIncidence.Enabled = false;
            this.grpAucuneIncidence.Location = new System.Drawing.Point(334, 268);
            this.grpAucuneIncidence.Name = "grpAucuneIncidence";
            this.grpAucuneIncidence.Size = new System.Drawing.Size(296, 198);
            this.grpAucuneIncidence.TabIndex = 331;
            // 
            // chkEstService
            // 
            this.chkEstService.Location = new System.Drawing.Point(21, 148);
            this.chkEstService.Name = "chkEstService";
            this.chkEstService.Size = new System.Drawing.Size(272, 43);
            this.chkEstService.TabIndex = 14;
            this.chkEstService.Text = "Est un service qui doit être commandé (La réception n'est pas obligatoire)";
            this.chkEstService.UseVisualStyleBackColor = true;
            this.chkEstService.CheckedChanged += new System.EventHandler(this.chkEstService_CheckedChanged);
            // 
            // chkTransport
            // 
            this.chkTransport.AutoSize = true;
            this.chkTransport.Location = new System.Drawing.Point(22, 74);
            this.chkTransport.Name = "chkTransport";
            this.chkTransport.Size = new System.Drawing.Size(188, 19);
            this.chkTransport.TabIndex = 20;
            this.chkTransport.TabStop = false;
            this.chkTransport.Text = "Est un frais de transport perçu";
            this.chkTransport.UseVisualStyleBackColor = true;
            this.chkTransport.CheckedChanged += new System.EventHandler(this.chkTransport_CheckedChanged);
            // 
            // chkEscompte
            // 
            this.chkEscompte.AutoSize = true;
            this.chkEscompte.Location = new System.Drawing.Point(22, 24);
            this.chkEscompte.Name = "chkEscompte";
            this.chkEscompte.Size = new System.Drawing.Size(117, 19);
            this.chkEscompte.TabIndex = 9;
            this.chkEscompte.TabStop = false;
            this.chkEscompte.Text = "Est un escompte";
            this.chkEscompte.UseVisualStyleBackColor = true;
            this.chkEscompte.CheckedChanged += new System.EventHandler(this.chkEscompte_CheckedChanged);
            // 
            // chkInclureDansRapportSansPose
            // 
            this.chkInclureDansRapportSansPose.Location = new System.Drawing.Point(22, 92);
            this.chkInclureDansRapportSansPose.Name = "chkInclureDansRapportSansPose";
            this.chkInclureDansRapportSansPose.Size = new System.Drawing.Size(256, 63);
            this.chkInclureDansRapportSansPose.TabIndex = 12;
            this.chkInclureDansRapportSansPose.TabStop = false;
            this.chkInclureDansRapportSansPose.Text = "Inclure dans le rapport de vente sans installation et le rapport de commission sans installation";
            this.chkInclureDansRapportSansPose.UseVisualStyleBackColor = true;
            // 
            // chkInstallation
            // 
            this.chkInstallation.AutoSize = true;
            this.chkInstallation.Location = new System.Drawing.Point(22, 49);
            this.chkInstallation.Name = "chkInstallation";
            this.chkInstallation.Size = new System.Drawing.Size(197, 19);
            this.chkInstallation.TabIndex = 14;
            this.chkInstallation.TabStop = false;
            this.chkInstallation.Text = "Est un installation ou un service";
            this.chkInstallation.UseVisualStyleBackColor = true;
            this.chkInstallation.CheckedChanged += new System.EventHandler(this.chkInstallation_CheckedChanged);
            // 
            // chkIncidenceSurLesQuantitesEnInventaire
            // 
            this.chkIncidenceSurLesQuantitesEnInventaire.AutoSize = true;
            this.chkIncidenceSurLesQuantitesEnInventaire.Location = new System.Drawing.Point(340, 263);
            this.chkIncidenceSurLesQuantitesEnInventaire.Name = "chkIncidenceSurLesQuantitesEnInventaire";
            this.chkIncidenceSurLesQuantitesEnInventaire.Size = new System.Drawing.Size(287, 19);
            this.chkIncidenceSurLesQuantitesEnInventaire.TabIndex = 332;
            this.chkIncidenceSurLesQuantitesEnInventaire.Text = "Aucune incidence sur les quantités en inventaire";
            this.chkIncidenceSurLesQuantitesEnInventaire.UseVisualStyleBackColor = true;
            this.chkIncidenceSurLesQuantitesEnInventaire.CheckedChanged += new System.EventHandler(this.chkIncidenceSurLesQuantitesEnInventaire_CheckedChanged);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(237, 12);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(192, 30);
            this.qToolBar2.TabIndex = 334;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmReinitialiser,
            this.qitmEnregistrer});
            // 
            // qitmReinitialiser
            // 
            this.qitmReinitialiser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmReinitialiser.Icon")));
            this.qitmReinitialiser.Title = "Réinitialiser";
            this.qitmReinitialiser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmReinitialiser_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(636, 12);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(176, 30);
            this.qToolBar1.TabIndex = 335;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImporterModele});
            // 
            // qitmImporterModele
            // 
            this.qitmImporterModele.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporterModele.Icon")));
            this.qitmImporterModele.Title = "Importer modèle de base";
            this.qitmImporterModele.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterModele_MenuItemActivated);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(566, 145);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(18, 15);
            this.label21.TabIndex = 338;
            this.label21.Text = "%";
            // 
            // txtCalculDeProfit
            // 
            this.txtCalculDeProfit.Location = new System.Drawing.Point(456, 142);
            this.txtCalculDeProfit.Name = "txtCalculDeProfit";
            this.txtCalculDeProfit.Size = new System.Drawing.Size(107, 21);
            this.txtCalculDeProfit.TabIndex = 4;
            this.txtCalculDeProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCalculDeProfit.Validating += new System.ComponentModel.CancelEventHandler(this.txtCalculDeProfit_Validating);
            // 
            // lblProfit
            // 
            this.lblProfit.Location = new System.Drawing.Point(331, 142);
            this.lblProfit.Name = "lblProfit";
            this.lblProfit.Size = new System.Drawing.Size(120, 33);
            this.lblProfit.TabIndex = 337;
            this.lblProfit.Text = "Taux de majoration sur le coûtant net (défaut)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(295, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 15);
            this.label5.TabIndex = 339;
            this.label5.Text = "%";
            // 
            // pnlSolvaria
            // 
            this.pnlSolvaria.Controls.Add(this.chkInclurePeintureBenjMoore);
            this.pnlSolvaria.Controls.Add(this.label6);
            this.pnlSolvaria.Location = new System.Drawing.Point(818, 5);
            this.pnlSolvaria.Name = "pnlSolvaria";
            this.pnlSolvaria.Size = new System.Drawing.Size(288, 50);
            this.pnlSolvaria.TabIndex = 340;
            this.pnlSolvaria.Visible = false;
            // 
            // chkInclurePeintureBenjMoore
            // 
            this.chkInclurePeintureBenjMoore.AutoSize = true;
            this.chkInclurePeintureBenjMoore.Location = new System.Drawing.Point(26, 26);
            this.chkInclurePeintureBenjMoore.Name = "chkInclurePeintureBenjMoore";
            this.chkInclurePeintureBenjMoore.Size = new System.Drawing.Size(219, 19);
            this.chkInclurePeintureBenjMoore.TabIndex = 1;
            this.chkInclurePeintureBenjMoore.Text = "Inclure la peinture DrataRa";
            this.chkInclurePeintureBenjMoore.UseVisualStyleBackColor = true;
            this.chkInclurePeintureBenjMoore.CheckedChanged += new System.EventHandler(this.chkInclurePeintureBenjMoore_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(276, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Catégories de produits Solvaria inclus";
            // 
            // dgvCategories
            // 
            this.dgvCategories.AllowUserToAddRows = false;
            this.dgvCategories.AllowUserToDeleteRows = false;
            this.dgvCategories.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCategories.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvCategories.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCategories.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCategories.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCategories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModifier,
            this.ColCode,
            this.ColDescription,
            this.ColCompteVente,
            this.ColCompteAchat,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCategories.EnableHeadersVisualStyles = false;
            this.dgvCategories.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.Location = new System.Drawing.Point(636, 61);
            this.dgvCategories.MultiSelect = false;
            this.dgvCategories.Name = "dgvCategories";
            this.dgvCategories.ReadOnly = true;
            this.dgvCategories.RowHeadersVisible = false;
            this.dgvCategories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCategories.Size = new System.Drawing.Size(470, 553);
            this.dgvCategories.TabIndex = 333;
            this.dgvCategories.TabStop = false;
            this.dgvCategories.VirtualMode = true;
            this.dgvCategories.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategories_CellClick);
            this.dgvCategories.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCategories_CellValueNeeded);
            // 
            // ColModifier
            // 
            this.ColModifier.HeaderText = "";
            this.ColModifier.Image = global::RENSATIX.Properties.Resources.pencil;
            this.ColModifier.Name = "ColModifier";
            this.ColModifier.ReadOnly = true;
            this.ColModifier.Width = 30;
            // 
            // ColCode
            // 
            this.ColCode.HeaderText = "Numéro";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 60;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 40F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColCompteVente
            // 
            this.ColCompteVente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompteVente.FillWeight = 20F;
            this.ColCompteVente.HeaderText = "G.L. vente";
            this.ColCompteVente.Name = "ColCompteVente";
            this.ColCompteVente.ReadOnly = true;
            // 
            // ColCompteAchat
            // 
            this.ColCompteAchat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompteAchat.FillWeight = 20F;
            this.ColCompteAchat.HeaderText = "G.L. achat";
            this.ColCompteAchat.Name = "ColCompteAchat";
            this.ColCompteAchat.ReadOnly = true;
            // 
            // ColSupprimer
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.ColSupprimer.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // frmCategoriesProduit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1332, 626);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.Controls.Add(this.pnlSolvaria);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.txtCalculDeProfit);
            this.Controls.Add(this.lblProfit);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.dgvCategories);
            this.Controls.Add(this.chkIncidenceSurLesQuantitesEnInventaire);
            this.Controls.Add(this.grpAucuneIncidence);
            this.Controls.Add(this.radIncidence);
            this.Controls.Add(this.grpIncidence);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lblDescripGLVente);
            this.Controls.Add(this.lblDescripGLAchat);
            this.Controls.Add(this.btnRechercherGLAchat);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.txtGLAchat);
            this.Controls.Add(this.btnRechercherGLVente);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtGLVente);
            this.Controls.Add(this.lblTauxMinimum);
            this.Controls.Add(this.txtTauxMinimum);
            this.Controls.Add(this.lblDescriptionAnglaise);
            this.Controls.Add(this.txtDescriptionAn);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmCategoriesProduit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Catégories de produit";
            this.grpIncidence.ResumeLayout(false);
            this.grpIncidence.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpAucuneIncidence.ResumeLayout(false);
            this.grpAucuneIncidence.PerformLayout();
            this.pnlSolvaria.ResumeLayout(false);
            this.pnlSolvaria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblDescripGLVente;
        private System.Windows.Forms.Label lblDescripGLAchat;
        private System.Windows.Forms.Button btnRechercherGLAchat;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtGLAchat;
        private System.Windows.Forms.Button btnRechercherGLVente;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtGLVente;
        private System.Windows.Forms.Label lblTauxMinimum;
        private System.Windows.Forms.TextBox txtTauxMinimum;
        private System.Windows.Forms.Label lblDescriptionAnglaise;
        private System.Windows.Forms.TextBox txtDescriptionAn;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel grpIncidence;
        private System.Windows.Forms.CheckBox chkAjusterMorceau;
        private System.Windows.Forms.CheckBox chkNonRetournable;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkReserveDispo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkNumStockAutomatique;
        private System.Windows.Forms.CheckBox chkCalculDeQuantiteParBoite;
        private System.Windows.Forms.CheckBox chkRecreerStock;
        private System.Windows.Forms.RadioButton radIncidence;
        private System.Windows.Forms.Panel grpAucuneIncidence;
        private System.Windows.Forms.CheckBox chkEstService;
        private System.Windows.Forms.CheckBox chkTransport;
        private System.Windows.Forms.CheckBox chkEscompte;
        private System.Windows.Forms.CheckBox chkInclureDansRapportSansPose;
        private System.Windows.Forms.CheckBox chkInstallation;
        private System.Windows.Forms.RadioButton chkIncidenceSurLesQuantitesEnInventaire;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCategories;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmReinitialiser;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmImporterModele;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtCalculDeProfit;
        private System.Windows.Forms.Label lblProfit;
        private System.Windows.Forms.Label label5;
        private RENSATIX.Flickering.CustomPanel pnlSolvaria;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkInclurePeintureBenjMoore;
        private System.Windows.Forms.DataGridViewImageColumn ColModifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteVente;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteAchat;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
