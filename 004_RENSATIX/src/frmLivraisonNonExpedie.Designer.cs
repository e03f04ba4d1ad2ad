namespace RENSATIX
{
    partial class frmLivraisonNonExpedie
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLivraisonNonExpedie));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvLiv = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateInstallation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteLivre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEmplacementCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQtePrepare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteExpedie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLiv)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(994, 28);
            this.qRibbonCaption1.TabIndex = 289;
            this.qRibbonCaption1.Text = "Préparation non expédiée";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-3, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QToolBarPosition.Top;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(83, 30);
            this.qToolBar1.TabIndex = 290;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = global::RENSATIX.Strings.en_CA.EntreeDesDonnees.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // dgvLiv
            // 
            this.dgvLiv.AllowUserToAddRows = false;
            this.dgvLiv.AllowUserToDeleteRows = false;
            this.dgvLiv.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLiv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLiv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLiv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLiv.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLiv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLiv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLiv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLiv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLiv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLivraison,
            this.ColDateLivraison,
            this.ColDateInstallation,
            this.ColLocalisation,
            this.ColQteLivre,
            this.ColEmplacementCP,
            this.ColQtePrepare,
            this.ColQteExpedie,
            this.ColStatut});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLiv.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLiv.EnableHeadersVisualStyles = false;
            this.dgvLiv.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLiv.Location = new System.Drawing.Point(12, 89);
            this.dgvLiv.MultiSelect = false;
            this.dgvLiv.Name = "dgvLiv";
            this.dgvLiv.ReadOnly = true;
            this.dgvLiv.RowHeadersVisible = false;
            this.dgvLiv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLiv.Size = new System.Drawing.Size(970, 293);
            this.dgvLiv.TabIndex = 291;
            this.dgvLiv.TabStop = false;
            this.dgvLiv.VirtualMode = true;
            this.dgvLiv.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLiv_CellValueNeeded);
            this.dgvLiv.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLiv_ColumnHeaderMouseClick);
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(802, 60);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(180, 23);
            this.cmbSuccursale.TabIndex = 296;
            this.cmbSuccursale.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(728, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 295;
            this.label1.Text = "Succursale";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(87, 34);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 17);
            this.lblDescription.TabIndex = 297;
            // 
            // ColLivraison
            // 
            this.ColLivraison.HeaderText = "Préparation";
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.Width = 80;
            // 
            // ColDateLivraison
            // 
            this.ColDateLivraison.HeaderText = "Date livraison";
            this.ColDateLivraison.Name = "ColDateLivraison";
            this.ColDateLivraison.ReadOnly = true;
            // 
            // ColDateInstallation
            // 
            this.ColDateInstallation.HeaderText = "Date installation";
            this.ColDateInstallation.Name = "ColDateInstallation";
            this.ColDateInstallation.ReadOnly = true;
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.HeaderText = "Localisation";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.ReadOnly = true;
            // 
            // ColQteLivre
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteLivre.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColQteLivre.HeaderText = "Qté préparée par le vendeur";
            this.ColQteLivre.Name = "ColQteLivre";
            this.ColQteLivre.ReadOnly = true;
            // 
            // ColEmplacementCP
            // 
            this.ColEmplacementCP.HeaderText = "Empl. de la comm. préparée";
            this.ColEmplacementCP.Name = "ColEmplacementCP";
            this.ColEmplacementCP.ReadOnly = true;
            // 
            // ColQtePrepare
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQtePrepare.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQtePrepare.HeaderText = "Qté préparée";
            this.ColQtePrepare.Name = "ColQtePrepare";
            this.ColQtePrepare.ReadOnly = true;
            // 
            // ColQteExpedie
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteExpedie.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteExpedie.HeaderText = "Qté expédiée";
            this.ColQteExpedie.Name = "ColQteExpedie";
            this.ColQteExpedie.ReadOnly = true;
            // 
            // ColStatut
            // 
            this.ColStatut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // frmLivraisonNonExpedie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 394);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvLiv);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLivraisonNonExpedie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Préparation non expédiée";
            this.Shown += new System.EventHandler(this.frmLivraisonNonExpedie_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLiv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLiv;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateInstallation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteLivre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEmplacementCP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQtePrepare;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteExpedie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
    }
}
