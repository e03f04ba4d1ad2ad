namespace RENSATIX
{
    partial class frmEvaluationInventaire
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvaluationInventaire));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.csavy = new Qios.DevSuite.Components.QToolBarHost();
            this.prbProgres = new System.Windows.Forms.ProgressBar();
            this.qBtnImprimer = new Qios.DevSuite.Components.QToolBar();
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qBtnProduire = new Qios.DevSuite.Components.QToolBar();
            this.qitmProduire = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qBtnQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qcMenu = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.chdDate = new ControlesRensatix.ChoixDate();
            this.dgvRapport = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQteEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCoutMoyen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.lblValeur = new System.Windows.Forms.Label();
            this.cbxSuccursale = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.csavy)).BeginInit();
            this.csavy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRapport)).BeginInit();
            this.SuspendLayout();
            // 
            // csavy
            // 
            this.csavy.Controls.Add(this.prbProgres);
            this.csavy.Controls.Add(this.qBtnImprimer);
            this.csavy.Controls.Add(this.qBtnProduire);
            this.csavy.Controls.Add(this.qBtnQuitter);
            this.csavy.Dock = System.Windows.Forms.DockStyle.Top;
            this.csavy.Location = new System.Drawing.Point(0, 28);
            this.csavy.Name = "csavy";
            this.csavy.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.csavy.Size = new System.Drawing.Size(834, 34);
            this.csavy.TabIndex = 18;
            this.csavy.Text = "qToolBarHost1";
            // 
            // prbProgres
            // 
            this.prbProgres.Location = new System.Drawing.Point(493, 3);
            this.prbProgres.Name = "prbProgres";
            this.prbProgres.Size = new System.Drawing.Size(329, 27);
            this.prbProgres.TabIndex = 11;
            this.prbProgres.Visible = false;
            // 
            // qBtnImprimer
            // 
            this.qBtnImprimer.Configuration.CanClose = false;
            this.qBtnImprimer.Configuration.CanCustomize = false;
            this.qBtnImprimer.Configuration.CanMove = false;
            this.qBtnImprimer.Location = new System.Drawing.Point(329, 2);
            this.qBtnImprimer.Name = "qBtnImprimer";
            this.qBtnImprimer.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qBtnImprimer.RequestedPosition = 329;
            this.qBtnImprimer.RowIndex = 0;
            this.qBtnImprimer.Size = new System.Drawing.Size(95, 30);
            this.qBtnImprimer.TabIndex = 10;
            this.qBtnImprimer.Text = "Outils";
            this.qBtnImprimer.ToolBarIndex = 2;
            this.qBtnImprimer.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImprimer});
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.ItemName = "";
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qBtnProduire
            // 
            this.qBtnProduire.Configuration.CanClose = false;
            this.qBtnProduire.Configuration.CanCustomize = false;
            this.qBtnProduire.Configuration.CanMove = false;
            this.qBtnProduire.Location = new System.Drawing.Point(103, 2);
            this.qBtnProduire.Name = "qBtnProduire";
            this.qBtnProduire.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qBtnProduire.RequestedPosition = 103;
            this.qBtnProduire.RowIndex = 0;
            this.qBtnProduire.Size = new System.Drawing.Size(192, 30);
            this.qBtnProduire.TabIndex = 9;
            this.qBtnProduire.Text = "Outils";
            this.qBtnProduire.ToolBarIndex = 1;
            this.qBtnProduire.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmProduire});
            // 
            // qitmProduire
            // 
            this.qitmProduire.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmProduire.Icon")));
            this.qitmProduire.ItemName = "";
            this.qitmProduire.Title = "Produire le rapport du jour";
            this.qitmProduire.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmProduire_MenuItemActivated);
            // 
            // qBtnQuitter
            // 
            this.qBtnQuitter.Configuration.CanClose = false;
            this.qBtnQuitter.Configuration.CanCustomize = false;
            this.qBtnQuitter.Configuration.CanMove = false;
            this.qBtnQuitter.Location = new System.Drawing.Point(2, 2);
            this.qBtnQuitter.Name = "qBtnQuitter";
            this.qBtnQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qBtnQuitter.RequestedPosition = 2;
            this.qBtnQuitter.RowIndex = 0;
            this.qBtnQuitter.Size = new System.Drawing.Size(84, 30);
            this.qBtnQuitter.TabIndex = 8;
            this.qBtnQuitter.Text = "Outils";
            this.qBtnQuitter.ToolBarIndex = 0;
            this.qBtnQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.ItemName = "qQuitter";
            this.qitmQuitter.Title = "Quitter";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qcMenu
            // 
            this.qcMenu.Configuration.IconConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.False;
            this.qcMenu.Location = new System.Drawing.Point(0, 0);
            this.qcMenu.Name = "qcMenu";
            this.qcMenu.Size = new System.Drawing.Size(834, 28);
            this.qcMenu.TabIndex = 17;
            this.qcMenu.Text = "Rapport d'évaluation de l'inventaire";
            // 
            // chdDate
            // 
            this.chdDate.CalendrierOuvert = false;
            this.chdDate.Date = new System.DateTime(2015, 5, 1, 0, 0, 0, 0);
            this.chdDate.DateSaisie = "01052015";
            this.chdDate.DateTexte = "1 May 2015";
            this.chdDate.FormatAfficheDate = null;
            this.chdDate.Location = new System.Drawing.Point(14, 80);
            this.chdDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.chdDate.Name = "chdDate";
            this.chdDate.Size = new System.Drawing.Size(170, 23);
            this.chdDate.TabIndex = 10;
            this.chdDate.TabStop = false;
            this.chdDate.DateValide += new System.EventHandler(this.chdDate_DateValide);
            // 
            // dgvRapport
            // 
            this.dgvRapport.AllowUserToAddRows = false;
            this.dgvRapport.AllowUserToDeleteRows = false;
            this.dgvRapport.AllowUserToResizeColumns = false;
            this.dgvRapport.AllowUserToResizeRows = false;
            this.dgvRapport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRapport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRapport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProduit,
            this.colStock,
            this.colCategorie,
            this.colDescription,
            this.colQteEnMain,
            this.colCoutMoyen,
            this.colTotal});
            this.dgvRapport.Location = new System.Drawing.Point(14, 110);
            this.dgvRapport.MultiSelect = false;
            this.dgvRapport.Name = "dgvRapport";
            this.dgvRapport.ReadOnly = true;
            this.dgvRapport.RowHeadersVisible = false;
            this.dgvRapport.Size = new System.Drawing.Size(808, 608);
            this.dgvRapport.TabIndex = 19;
            // 
            // colProduit
            // 
            this.colProduit.HeaderText = "Produit";
            this.colProduit.Name = "colProduit";
            this.colProduit.ReadOnly = true;
            this.colProduit.Width = 150;
            // 
            // colStock
            // 
            this.colStock.HeaderText = "Stock";
            this.colStock.Name = "colStock";
            this.colStock.ReadOnly = true;
            this.colStock.Width = 75;
            // 
            // colCategorie
            // 
            this.colCategorie.HeaderText = "Cat.";
            this.colCategorie.Name = "colCategorie";
            this.colCategorie.ReadOnly = true;
            this.colCategorie.Width = 50;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colQteEnMain
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colQteEnMain.DefaultCellStyle = dataGridViewCellStyle1;
            this.colQteEnMain.HeaderText = "Qte en main";
            this.colQteEnMain.Name = "colQteEnMain";
            this.colQteEnMain.ReadOnly = true;
            this.colQteEnMain.Width = 75;
            // 
            // colCoutMoyen
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCoutMoyen.DefaultCellStyle = dataGridViewCellStyle2;
            this.colCoutMoyen.HeaderText = "Coût moyen";
            this.colCoutMoyen.Name = "colCoutMoyen";
            this.colCoutMoyen.ReadOnly = true;
            this.colCoutMoyen.Width = 75;
            // 
            // colTotal
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTotal.DefaultCellStyle = dataGridViewCellStyle3;
            this.colTotal.HeaderText = "Valeur totale";
            this.colTotal.Name = "colTotal";
            this.colTotal.ReadOnly = true;
            this.colTotal.Width = 75;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(577, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 15);
            this.label1.TabIndex = 101;
            this.label1.Text = "Valeur totale de l'inventaire : ";
            // 
            // lblValeur
            // 
            this.lblValeur.AutoSize = true;
            this.lblValeur.Location = new System.Drawing.Point(751, 80);
            this.lblValeur.Name = "lblValeur";
            this.lblValeur.Size = new System.Drawing.Size(38, 15);
            this.lblValeur.TabIndex = 102;
            this.lblValeur.Text = "0.00$";
            // 
            // cbxSuccursale
            // 
            this.cbxSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSuccursale.Location = new System.Drawing.Point(192, 80);
            this.cbxSuccursale.Name = "cbxSuccursale";
            this.cbxSuccursale.Size = new System.Drawing.Size(327, 23);
            this.cbxSuccursale.TabIndex = 0;
            this.cbxSuccursale.TabStop = false;
            this.cbxSuccursale.SelectedIndexChanged += new System.EventHandler(this.cbxSuccursale_SelectedIndexChanged);
            // 
            // frmEvaluationInventaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 727);
            this.Controls.Add(this.cbxSuccursale);
            this.Controls.Add(this.lblValeur);
            this.Controls.Add(this.chdDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvRapport);
            this.Controls.Add(this.csavy);
            this.Controls.Add(this.qcMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEvaluationInventaire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rapport d'évaluation de l'inventaire";
            this.Load += new System.EventHandler(this.frmEvaluationInventaire_Load);
            ((System.ComponentModel.ISupportInitialize)(this.csavy)).EndInit();
            this.csavy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRapport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.QToolBarHost csavy;
        private Qios.DevSuite.Components.QToolBar qBtnQuitter;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qcMenu;
        private ControlesRensatix.ChoixDate chdDate;
        private Qios.DevSuite.Components.QToolBar qBtnProduire;
        private Qios.DevSuite.Components.QToolItem qitmProduire;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvRapport;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolBar qBtnImprimer;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label lblValeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQteEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCoutMoyen;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
        private System.Windows.Forms.ComboBox cbxSuccursale;
        private System.Windows.Forms.ProgressBar prbProgres;
    }
}
