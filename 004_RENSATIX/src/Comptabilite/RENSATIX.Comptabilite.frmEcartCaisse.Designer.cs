namespace RENSATIX.Comptabilite
{
    partial class frmEcartCaisse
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEcartCaisse));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnRechercherEcart = new System.Windows.Forms.Button();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.qToolBar4 = new Qios.DevSuite.Components.QToolBar();
            this.qitmParametres = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblPeriode = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblRecevable = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.dgvFactures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPaye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEcart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(757, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Écart de caisse";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(254, 30);
            this.qToolBar1.TabIndex = 45;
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
            this.qToolBar3.Location = new System.Drawing.Point(366, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(101, 30);
            this.qToolBar3.TabIndex = 48;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.Title = "";
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.Title = "";
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(259, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(101, 30);
            this.qToolBar2.TabIndex = 47;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // btnRechercherEcart
            // 
            this.btnRechercherEcart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherEcart.FlatAppearance.BorderSize = 0;
            this.btnRechercherEcart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherEcart.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherEcart.Location = new System.Drawing.Point(227, 74);
            this.btnRechercherEcart.Name = "btnRechercherEcart";
            this.btnRechercherEcart.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherEcart.TabIndex = 52;
            this.btnRechercherEcart.TabStop = false;
            this.btnRechercherEcart.UseVisualStyleBackColor = true;
            this.btnRechercherEcart.Click += new System.EventHandler(this.btnRechercherEcart_Click);
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(121, 75);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 50;
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 15);
            this.label1.TabIndex = 51;
            this.label1.Text = "Écart de caisse";
            // 
            // qToolBar4
            // 
            this.qToolBar4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar4.Configuration.CanClose = false;
            this.qToolBar4.Configuration.CanCustomize = false;
            this.qToolBar4.Configuration.CanMove = false;
            this.qToolBar4.Configuration.MinimumItemHeight = 28;
            this.qToolBar4.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar4.Location = new System.Drawing.Point(639, 27);
            this.qToolBar4.Name = "qToolBar4";
            this.qToolBar4.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar4.RequestedPosition = 2;
            this.qToolBar4.RowIndex = 0;
            this.qToolBar4.Size = new System.Drawing.Size(101, 30);
            this.qToolBar4.TabIndex = 146;
            this.qToolBar4.TabStop = false;
            this.qToolBar4.Text = "Outils";
            this.qToolBar4.ToolBarIndex = 0;
            this.qToolBar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmParametres});
            // 
            // qitmParametres
            // 
            this.qitmParametres.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParametres.Icon")));
            this.qitmParametres.Title = "Paramètres";
            this.qitmParametres.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmParametres_MenuItemActivated);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(280, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 15);
            this.label3.TabIndex = 147;
            this.label3.Text = "Date";
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(280, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 15);
            this.label2.TabIndex = 148;
            this.label2.Text = "Période";
            this.label2.Visible = false;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(360, 93);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(0, 15);
            this.lblDate.TabIndex = 149;
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.Location = new System.Drawing.Point(360, 75);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new System.Drawing.Size(0, 15);
            this.lblPeriode.TabIndex = 150;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(280, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 15);
            this.label4.TabIndex = 151;
            this.label4.Text = "Recevable";
            this.label4.Visible = false;
            // 
            // lblRecevable
            // 
            this.lblRecevable.AutoSize = true;
            this.lblRecevable.Location = new System.Drawing.Point(360, 112);
            this.lblRecevable.Name = "lblRecevable";
            this.lblRecevable.Size = new System.Drawing.Size(0, 15);
            this.lblRecevable.TabIndex = 152;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 15);
            this.label5.TabIndex = 153;
            this.label5.Text = "Succursale";
            this.label5.Visible = false;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(121, 103);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(131, 23);
            this.cmbSuccursale.TabIndex = 154;
            this.cmbSuccursale.Visible = false;
            // 
            // dgvFactures
            // 
            this.dgvFactures.AllowUserToAddRows = false;
            this.dgvFactures.AllowUserToDeleteRows = false;
            this.dgvFactures.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFactures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFactures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFactures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFactures.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFactures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFactures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFactures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFactures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFacture,
            this.ColDate,
            this.ColClient,
            this.ColTotal,
            this.ColPaye,
            this.ColEcart,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFactures.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFactures.EnableHeadersVisualStyles = false;
            this.dgvFactures.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFactures.Location = new System.Drawing.Point(12, 131);
            this.dgvFactures.MultiSelect = false;
            this.dgvFactures.Name = "dgvFactures";
            this.dgvFactures.RowHeadersVisible = false;
            this.dgvFactures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFactures.Size = new System.Drawing.Size(728, 591);
            this.dgvFactures.TabIndex = 0;
            this.dgvFactures.TabStop = false;
            this.dgvFactures.VirtualMode = true;
            this.dgvFactures.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactures_CellClick);
            this.dgvFactures.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactures_CellContentClick);
            this.dgvFactures.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFactures_CellValueNeeded);
            this.dgvFactures.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFactures_CellValuePushed);
            this.dgvFactures.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFactures_ColumnHeaderMouseClick);
            // 
            // ColFacture
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColFacture.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.Width = 80;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 80;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            // 
            // ColPaye
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPaye.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColPaye.HeaderText = "Payé";
            this.ColPaye.Name = "ColPaye";
            this.ColPaye.ReadOnly = true;
            // 
            // ColEcart
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEcart.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColEcart.HeaderText = "Écart";
            this.ColEcart.Name = "ColEcart";
            this.ColEcart.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmEcartCaisse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 734);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblRecevable);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblPeriode);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherEcart);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvFactures);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEcartCaisse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Écart de caisse";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEcartCaisse_FormClosing);
            this.Shown += new System.EventHandler(this.frmEcartDeCaisse_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFactures;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPaye;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEcart;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private System.Windows.Forms.Button btnRechercherEcart;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolBar qToolBar4;
        private Qios.DevSuite.Components.QToolItem qitmParametres;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblPeriode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblRecevable;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbSuccursale;
    }
}
