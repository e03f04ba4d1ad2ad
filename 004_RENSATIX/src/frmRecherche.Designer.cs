namespace RENSATIX
{
    partial class frmRecherche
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecherche));
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvRecherche = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.cboTypeRecherche = new System.Windows.Forms.ComboBox();
            this.txtRecherche = new System.Windows.Forms.TextBox();
            this.lblOccupe = new System.Windows.Forms.Label();
            this.lblIndisponible = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecherche)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBarHost1.Controls.Add(this.qToolBar1);
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qToolBarHost1.Size = new System.Drawing.Size(766, 34);
            this.qToolBarHost1.TabIndex = 15;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(2, 2);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(176, 30);
            this.qToolBar1.TabIndex = 8;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.Recherche.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = RENSATIX.Strings.en_CA.Recherche.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionne_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(766, 28);
            this.qRibbonCaption1.TabIndex = 14;
            // 
            // dgvRecherche
            // 
            this.dgvRecherche.AllowUserToAddRows = false;
            this.dgvRecherche.AllowUserToDeleteRows = false;
            this.dgvRecherche.AllowUserToOrderColumns = true;
            this.dgvRecherche.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRecherche.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRecherche.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecherche.Location = new System.Drawing.Point(12, 95);
            this.dgvRecherche.MultiSelect = false;
            this.dgvRecherche.Name = "dgvRecherche";
            this.dgvRecherche.ReadOnly = true;
            this.dgvRecherche.RowHeadersVisible = false;
            this.dgvRecherche.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecherche.Size = new System.Drawing.Size(742, 434);
            this.dgvRecherche.TabIndex = 16;
            this.dgvRecherche.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRecherche_CellContentDoubleClick);
            this.dgvRecherche.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRecherche_ColumnHeaderMouseClick);
            // 
            // cboTypeRecherche
            // 
            this.cboTypeRecherche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeRecherche.FormattingEnabled = true;
            this.cboTypeRecherche.Location = new System.Drawing.Point(12, 68);
            this.cboTypeRecherche.Name = "cboTypeRecherche";
            this.cboTypeRecherche.Size = new System.Drawing.Size(149, 21);
            this.cboTypeRecherche.TabIndex = 17;
            this.cboTypeRecherche.SelectedIndexChanged += new System.EventHandler(this.cboTypeRecherche_SelectedIndexChanged);
            // 
            // txtRecherche
            // 
            this.txtRecherche.Location = new System.Drawing.Point(167, 69);
            this.txtRecherche.Name = "txtRecherche";
            this.txtRecherche.Size = new System.Drawing.Size(209, 20);
            this.txtRecherche.TabIndex = 18;
            this.txtRecherche.TextChanged += new System.EventHandler(this.txtRecherche_TextChanged);
            // 
            // lblOccupe
            // 
            this.lblOccupe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOccupe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOccupe.Location = new System.Drawing.Point(671, 69);
            this.lblOccupe.Margin = new System.Windows.Forms.Padding(0);
            this.lblOccupe.Name = "lblOccupe";
            this.lblOccupe.Size = new System.Drawing.Size(80, 20);
            this.lblOccupe.TabIndex = 235;
            this.lblOccupe.Tag = "";
            this.lblOccupe.Text = "Occupé";
            this.lblOccupe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOccupe.Visible = false;
            // 
            // lblIndisponible
            // 
            this.lblIndisponible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIndisponible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndisponible.Location = new System.Drawing.Point(588, 69);
            this.lblIndisponible.Margin = new System.Windows.Forms.Padding(0);
            this.lblIndisponible.Name = "lblIndisponible";
            this.lblIndisponible.Size = new System.Drawing.Size(80, 20);
            this.lblIndisponible.TabIndex = 234;
            this.lblIndisponible.Tag = "";
            this.lblIndisponible.Text = "Indisponible";
            this.lblIndisponible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblIndisponible.Visible = false;
            // 
            // frmRecherche
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 541);
            this.Controls.Add(this.lblOccupe);
            this.Controls.Add(this.lblIndisponible);
            this.Controls.Add(this.txtRecherche);
            this.Controls.Add(this.cboTypeRecherche);
            this.Controls.Add(this.dgvRecherche);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmRecherche";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRecherche_FormClosing);
            this.Load += new System.EventHandler(this.frmRecherche_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecherche)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvRecherche;
        private System.Windows.Forms.ComboBox cboTypeRecherche;
        private System.Windows.Forms.TextBox txtRecherche;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.Label lblOccupe;
        private System.Windows.Forms.Label lblIndisponible;
    }
}
