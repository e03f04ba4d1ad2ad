namespace RENSATIX
{
    partial class frmTransaction2AjouterDepense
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransaction2AjouterDepense));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblMode = new System.Windows.Forms.Label();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmConsulter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkMode = new RENSATIX.CustomCtrl.CustomSwitch();
            this.pnlDepenseExistante = new RENSATIX.Flickering.CustomPanel();
            this.lblLegende = new System.Windows.Forms.Label();
            this.chkAffDepenseComptabiliser = new System.Windows.Forms.CheckBox();
            this.dgvDepenses = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColConsulter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnRechercherTransaction2 = new System.Windows.Forms.Button();
            this.txtTransaction2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlAjouterDepense = new RENSATIX.Flickering.CustomPanel();
            this.txtDescription = new System.Windows.Forms.RichTextBox();
            this.lblTitre = new System.Windows.Forms.Label();
            this.btnRechercherTransaction = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTransaction = new System.Windows.Forms.TextBox();
            this.txtMontant = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAjouterPieceJointe = new Qios.DevSuite.Components.QButton();
            this.dgvPieceJointe = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHistorique = new RENSATIX.Flickering.CustomPanel();
            this.lblUsager = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlDepenseExistante.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepenses)).BeginInit();
            this.pnlAjouterDepense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointe)).BeginInit();
            this.pnlHistorique.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1480, 28);
            this.qRibbonCaption1.TabIndex = 37;
            this.qRibbonCaption1.Text = "Ajouter une dépense";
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
            this.qToolBar1.Size = new System.Drawing.Size(172, 30);
            this.qToolBar1.TabIndex = 38;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmEnregistrer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "file_extension_doc.png");
            this.imageList1.Images.SetKeyName(1, "file_extension_pdf.png");
            this.imageList1.Images.SetKeyName(2, "file_extension_xls.png");
            this.imageList1.Images.SetKeyName(3, "file_extension_lnk.png");
            this.imageList1.Images.SetKeyName(4, "file_extension_bmp.png");
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(177, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(104, 30);
            this.qToolBar2.TabIndex = 46;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer});
            this.qToolBar2.Visible = false;
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMode.Location = new System.Drawing.Point(720, 34);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(129, 25);
            this.lblMode.TabIndex = 74;
            this.lblMode.Text = "Comptabiliser";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(287, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(150, 30);
            this.qToolBar3.TabIndex = 75;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmConsulter});
            this.qToolBar3.Visible = false;
            // 
            // qitmConsulter
            // 
            this.qitmConsulter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConsulter.Icon")));
            this.qitmConsulter.Title = "Consulter la facture";
            this.qitmConsulter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConsulter_MenuItemActivated);
            // 
            // chkMode
            // 
            this.chkMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkMode.AutoSize = true;
            this.chkMode.BackColor = System.Drawing.Color.Transparent;
            this.chkMode.FlatAppearance.BorderColor = System.Drawing.Color.RoyalBlue;
            this.chkMode.FlatAppearance.BorderSize = 2;
            this.chkMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkMode.Location = new System.Drawing.Point(655, 34);
            this.chkMode.Name = "chkMode";
            this.chkMode.Padding = new System.Windows.Forms.Padding(6);
            this.chkMode.Size = new System.Drawing.Size(100, 25);
            this.chkMode.TabIndex = 73;
            this.chkMode.TabStop = false;
            this.chkMode.Text = "customSwitch1";
            this.chkMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMode.UseVisualStyleBackColor = false;
            this.chkMode.CheckedChanged += new System.EventHandler(this.chkMode_CheckedChanged);
            // 
            // pnlDepenseExistante
            // 
            this.pnlDepenseExistante.Controls.Add(this.lblLegende);
            this.pnlDepenseExistante.Controls.Add(this.chkAffDepenseComptabiliser);
            this.pnlDepenseExistante.Controls.Add(this.dgvDepenses);
            this.pnlDepenseExistante.Controls.Add(this.btnRechercherTransaction2);
            this.pnlDepenseExistante.Controls.Add(this.txtTransaction2);
            this.pnlDepenseExistante.Controls.Add(this.label6);
            this.pnlDepenseExistante.Controls.Add(this.label5);
            this.pnlDepenseExistante.Location = new System.Drawing.Point(18, 396);
            this.pnlDepenseExistante.Name = "pnlDepenseExistante";
            this.pnlDepenseExistante.Size = new System.Drawing.Size(859, 331);
            this.pnlDepenseExistante.TabIndex = 51;
            // 
            // lblLegende
            // 
            this.lblLegende.AutoSize = true;
            this.lblLegende.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLegende.ForeColor = System.Drawing.Color.Red;
            this.lblLegende.Location = new System.Drawing.Point(25, 305);
            this.lblLegende.Name = "lblLegende";
            this.lblLegende.Size = new System.Drawing.Size(124, 13);
            this.lblLegende.TabIndex = 54;
            this.lblLegende.Text = "* Dépense comptabilisée";
            this.lblLegende.Visible = false;
            // 
            // chkAffDepenseComptabiliser
            // 
            this.chkAffDepenseComptabiliser.AutoSize = true;
            this.chkAffDepenseComptabiliser.Location = new System.Drawing.Point(591, 33);
            this.chkAffDepenseComptabiliser.Name = "chkAffDepenseComptabiliser";
            this.chkAffDepenseComptabiliser.Size = new System.Drawing.Size(255, 19);
            this.chkAffDepenseComptabiliser.TabIndex = 53;
            this.chkAffDepenseComptabiliser.Text = "Afficher les dépenses déjà comptabilisées";
            this.chkAffDepenseComptabiliser.UseVisualStyleBackColor = true;
            this.chkAffDepenseComptabiliser.CheckedChanged += new System.EventHandler(this.chkAffDepenseComptabiliser_CheckedChanged);
            // 
            // dgvDepenses
            // 
            this.dgvDepenses.AllowUserToAddRows = false;
            this.dgvDepenses.AllowUserToDeleteRows = false;
            this.dgvDepenses.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvDepenses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDepenses.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDepenses.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDepenses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDepenses.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDepenses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDepenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDepenses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDate,
            this.ColDescription,
            this.ColMontant,
            this.ColUsager,
            this.ColConsulter,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDepenses.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDepenses.EnableHeadersVisualStyles = false;
            this.dgvDepenses.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDepenses.Location = new System.Drawing.Point(28, 58);
            this.dgvDepenses.MultiSelect = false;
            this.dgvDepenses.Name = "dgvDepenses";
            this.dgvDepenses.RowHeadersVisible = false;
            this.dgvDepenses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDepenses.Size = new System.Drawing.Size(818, 244);
            this.dgvDepenses.TabIndex = 0;
            this.dgvDepenses.TabStop = false;
            this.dgvDepenses.VirtualMode = true;
            this.dgvDepenses.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDepenses_CellClick);
            this.dgvDepenses.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDepenses_CellContentClick);
            this.dgvDepenses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDepenses_CellDoubleClick);
            this.dgvDepenses.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDepenses_CellValueNeeded);
            this.dgvDepenses.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDepenses_CellValuePushed);
            this.dgvDepenses.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDepenses_DataError);
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 120;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 60F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColMontant
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMontant.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColMontant.HeaderText = "Montant";
            this.ColMontant.Name = "ColMontant";
            this.ColMontant.ReadOnly = true;
            this.ColMontant.Width = 90;
            // 
            // ColUsager
            // 
            this.ColUsager.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColUsager.FillWeight = 40F;
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            // 
            // ColConsulter
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColConsulter.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColConsulter.HeaderText = "";
            this.ColConsulter.Name = "ColConsulter";
            this.ColConsulter.ReadOnly = true;
            this.ColConsulter.Width = 120;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // btnRechercherTransaction2
            // 
            this.btnRechercherTransaction2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherTransaction2.FlatAppearance.BorderSize = 0;
            this.btnRechercherTransaction2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherTransaction2.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherTransaction2.Location = new System.Drawing.Point(206, 31);
            this.btnRechercherTransaction2.Name = "btnRechercherTransaction2";
            this.btnRechercherTransaction2.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherTransaction2.TabIndex = 52;
            this.btnRechercherTransaction2.UseVisualStyleBackColor = true;
            // 
            // txtTransaction2
            // 
            this.txtTransaction2.Location = new System.Drawing.Point(100, 31);
            this.txtTransaction2.Name = "txtTransaction2";
            this.txtTransaction2.Size = new System.Drawing.Size(100, 21);
            this.txtTransaction2.TabIndex = 50;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 15);
            this.label6.TabIndex = 51;
            this.label6.Text = "Transaction";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(-3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(463, 15);
            this.label5.TabIndex = 40;
            this.label5.Text = "Rechercher la transaction et sélectionner les dépenses à comptabiliser";
            // 
            // pnlAjouterDepense
            // 
            this.pnlAjouterDepense.Controls.Add(this.txtDescription);
            this.pnlAjouterDepense.Controls.Add(this.lblTitre);
            this.pnlAjouterDepense.Controls.Add(this.btnRechercherTransaction);
            this.pnlAjouterDepense.Controls.Add(this.label2);
            this.pnlAjouterDepense.Controls.Add(this.txtTransaction);
            this.pnlAjouterDepense.Controls.Add(this.txtMontant);
            this.pnlAjouterDepense.Controls.Add(this.label4);
            this.pnlAjouterDepense.Controls.Add(this.label3);
            this.pnlAjouterDepense.Controls.Add(this.btnAjouterPieceJointe);
            this.pnlAjouterDepense.Controls.Add(this.dgvPieceJointe);
            this.pnlAjouterDepense.Controls.Add(this.label1);
            this.pnlAjouterDepense.Location = new System.Drawing.Point(18, 75);
            this.pnlAjouterDepense.Name = "pnlAjouterDepense";
            this.pnlAjouterDepense.Size = new System.Drawing.Size(859, 315);
            this.pnlAjouterDepense.TabIndex = 50;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(100, 58);
            this.txtDescription.MaxLength = 1000;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(500, 248);
            this.txtDescription.TabIndex = 2;
            this.txtDescription.Text = "";
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.Location = new System.Drawing.Point(-3, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(254, 15);
            this.lblTitre.TabIndex = 39;
            this.lblTitre.Text = "Ajouter une dépense à la transaction #";
            // 
            // btnRechercherTransaction
            // 
            this.btnRechercherTransaction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherTransaction.FlatAppearance.BorderSize = 0;
            this.btnRechercherTransaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherTransaction.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherTransaction.Location = new System.Drawing.Point(206, 31);
            this.btnRechercherTransaction.Name = "btnRechercherTransaction";
            this.btnRechercherTransaction.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherTransaction.TabIndex = 49;
            this.btnRechercherTransaction.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(261, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 15);
            this.label2.TabIndex = 40;
            this.label2.Text = "Montant";
            // 
            // txtTransaction
            // 
            this.txtTransaction.Location = new System.Drawing.Point(100, 31);
            this.txtTransaction.Name = "txtTransaction";
            this.txtTransaction.Size = new System.Drawing.Size(100, 21);
            this.txtTransaction.TabIndex = 0;
            // 
            // txtMontant
            // 
            this.txtMontant.Location = new System.Drawing.Point(319, 31);
            this.txtMontant.Name = "txtMontant";
            this.txtMontant.Size = new System.Drawing.Size(100, 21);
            this.txtMontant.TabIndex = 1;
            this.txtMontant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMontant.Validating += new System.ComponentModel.CancelEventHandler(this.txtMontant_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 15);
            this.label4.TabIndex = 47;
            this.label4.Text = "Transaction";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 15);
            this.label3.TabIndex = 43;
            this.label3.Text = "Description";
            // 
            // btnAjouterPieceJointe
            // 
            this.btnAjouterPieceJointe.Image = null;
            this.btnAjouterPieceJointe.Location = new System.Drawing.Point(727, 29);
            this.btnAjouterPieceJointe.Name = "btnAjouterPieceJointe";
            this.btnAjouterPieceJointe.Size = new System.Drawing.Size(119, 23);
            this.btnAjouterPieceJointe.TabIndex = 45;
            this.btnAjouterPieceJointe.TabStop = false;
            this.btnAjouterPieceJointe.Text = "Ajouter pièce jointe";
            this.btnAjouterPieceJointe.Click += new System.EventHandler(this.btnAjouterPieceJointe_Click);
            // 
            // dgvPieceJointe
            // 
            this.dgvPieceJointe.AllowUserToAddRows = false;
            this.dgvPieceJointe.AllowUserToDeleteRows = false;
            this.dgvPieceJointe.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPieceJointe.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPieceJointe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPieceJointe.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPieceJointe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPieceJointe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPieceJointe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvPieceJointe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPieceJointe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColImage,
            this.ColFileName,
            this.ColSupprimer});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPieceJointe.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvPieceJointe.EnableHeadersVisualStyles = false;
            this.dgvPieceJointe.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPieceJointe.Location = new System.Drawing.Point(606, 58);
            this.dgvPieceJointe.MultiSelect = false;
            this.dgvPieceJointe.Name = "dgvPieceJointe";
            this.dgvPieceJointe.ReadOnly = true;
            this.dgvPieceJointe.RowHeadersVisible = false;
            this.dgvPieceJointe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPieceJointe.Size = new System.Drawing.Size(240, 248);
            this.dgvPieceJointe.TabIndex = 0;
            this.dgvPieceJointe.TabStop = false;
            this.dgvPieceJointe.VirtualMode = true;
            this.dgvPieceJointe.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPieceJointe_CellClick);
            this.dgvPieceJointe.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPieceJointe_CellDoubleClick);
            this.dgvPieceJointe.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPieceJointe_CellValueNeeded);
            // 
            // ColImage
            // 
            this.ColImage.HeaderText = "";
            this.ColImage.Name = "ColImage";
            this.ColImage.ReadOnly = true;
            this.ColImage.Width = 30;
            // 
            // ColFileName
            // 
            this.ColFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFileName.HeaderText = "";
            this.ColFileName.Name = "ColFileName";
            this.ColFileName.ReadOnly = true;
            this.ColFileName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColFileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(603, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 15);
            this.label1.TabIndex = 44;
            this.label1.Text = "Pièce jointe";
            // 
            // pnlHistorique
            // 
            this.pnlHistorique.Controls.Add(this.lblUsager);
            this.pnlHistorique.Controls.Add(this.label8);
            this.pnlHistorique.Controls.Add(this.lblDate);
            this.pnlHistorique.Controls.Add(this.label7);
            this.pnlHistorique.Location = new System.Drawing.Point(624, 36);
            this.pnlHistorique.Name = "pnlHistorique";
            this.pnlHistorique.Size = new System.Drawing.Size(240, 32);
            this.pnlHistorique.TabIndex = 50;
            this.pnlHistorique.Visible = false;
            // 
            // lblUsager
            // 
            this.lblUsager.Location = new System.Drawing.Point(21, 13);
            this.lblUsager.Name = "lblUsager";
            this.lblUsager.Size = new System.Drawing.Size(210, 15);
            this.lblUsager.TabIndex = 48;
            this.lblUsager.Text = "Luc Martin";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(-3, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(25, 15);
            this.label8.TabIndex = 47;
            this.label8.Text = "par";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(128, -2);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(71, 15);
            this.lblDate.TabIndex = 46;
            this.lblDate.Text = "2025-04-23";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(-3, -2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(135, 15);
            this.label7.TabIndex = 45;
            this.label7.Text = "Dépense enregistrée le";
            // 
            // frmTransaction2AjouterDepense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1480, 739);
            this.Controls.Add(this.pnlHistorique);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.chkMode);
            this.Controls.Add(this.pnlDepenseExistante);
            this.Controls.Add(this.pnlAjouterDepense);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar3);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTransaction2AjouterDepense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ajouter une dépense";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTransaction2AjouterDepense_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlDepenseExistante.ResumeLayout(false);
            this.pnlDepenseExistante.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepenses)).EndInit();
            this.pnlAjouterDepense.ResumeLayout(false);
            this.pnlAjouterDepense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointe)).EndInit();
            this.pnlHistorique.ResumeLayout(false);
            this.pnlHistorique.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMontant;
        private System.Windows.Forms.RichTextBox txtDescription;
        private System.Windows.Forms.Label label3;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPieceJointe;
        private System.Windows.Forms.DataGridViewImageColumn ColImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFileName;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QButton btnAjouterPieceJointe;
        private System.Windows.Forms.ImageList imageList1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private System.Windows.Forms.TextBox txtTransaction;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRechercherTransaction;
        private RENSATIX.Flickering.CustomPanel pnlAjouterDepense;
        private RENSATIX.Flickering.CustomPanel pnlDepenseExistante;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvDepenses;
        private System.Windows.Forms.Button btnRechercherTransaction2;
        private System.Windows.Forms.TextBox txtTransaction2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblMode;
        private RENSATIX.CustomCtrl.CustomSwitch chkMode;
        private System.Windows.Forms.CheckBox chkAffDepenseComptabiliser;
        private System.Windows.Forms.Label lblLegende;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColConsulter;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmConsulter;
        private RENSATIX.Flickering.CustomPanel pnlHistorique;
        private System.Windows.Forms.Label lblUsager;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label label7;
    }
}
