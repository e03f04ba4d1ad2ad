namespace RENSATIX
{
    partial class frmRechercheProduitsRecu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheProduitsRecu));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtCommande = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.txtProduit = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtQuantite = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmComptabiliser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvReceptions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNoComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescripProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteRecu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceptions)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(834, 28);
            this.qRibbonCaption1.TabIndex = 229;
            this.qRibbonCaption1.Text = "Recherche des réceptions non comptabilisées";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(270, 30);
            this.qToolBar1.TabIndex = 230;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = Strings.en_CA.RechercheProduitsRecus.Fermer;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider l'écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = Strings.en_CA.RechercheProduitsRecus.Selectionner;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // txtCommande
            // 
            this.txtCommande.Location = new System.Drawing.Point(12, 71);
            this.txtCommande.Name = "txtCommande";
            this.txtCommande.Size = new System.Drawing.Size(78, 21);
            this.txtCommande.TabIndex = 0;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(92, 71);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(77, 21);
            this.txtDate.TabIndex = 1;
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(171, 71);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(138, 21);
            this.txtFournisseur.TabIndex = 2;
            // 
            // txtProduit
            // 
            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Location = new System.Drawing.Point(311, 71);
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(138, 21);
            this.txtProduit.TabIndex = 3;
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(451, 71);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(247, 21);
            this.txtDescription.TabIndex = 4;
            // 
            // txtQuantite
            // 
            this.txtQuantite.Location = new System.Drawing.Point(700, 71);
            this.txtQuantite.Name = "txtQuantite";
            this.txtQuantite.Size = new System.Drawing.Size(81, 21);
            this.txtQuantite.TabIndex = 5;
            this.txtQuantite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(98, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 232;
            this.label1.Text = "(AAAAMMJJ)";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(619, 28);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(202, 30);
            this.qToolBar2.TabIndex = 233;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmComptabiliser});
            // 
            // qitmComptabiliser
            // 
            this.qitmComptabiliser.Enabled = false;
            this.qitmComptabiliser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmComptabiliser.Icon")));
            this.qitmComptabiliser.Title = "Marquer comme comptabilisé";
            this.qitmComptabiliser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmComptabiliser_MenuItemActivated);
            // 
            // dgvReceptions
            // 
            this.dgvReceptions.AllowUserToAddRows = false;
            this.dgvReceptions.AllowUserToDeleteRows = false;
            this.dgvReceptions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvReceptions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReceptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvReceptions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvReceptions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvReceptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvReceptions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReceptions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReceptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReceptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNoComm,
            this.ColDate,
            this.ColFourn,
            this.ColNumProduit,
            this.ColDescripProduit,
            this.ColQteRecu,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReceptions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvReceptions.EnableHeadersVisualStyles = false;
            this.dgvReceptions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvReceptions.Location = new System.Drawing.Point(12, 94);
            this.dgvReceptions.MultiSelect = false;
            this.dgvReceptions.Name = "dgvReceptions";
            this.dgvReceptions.RowHeadersVisible = false;
            this.dgvReceptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReceptions.Size = new System.Drawing.Size(809, 588);
            this.dgvReceptions.TabIndex = 231;
            this.dgvReceptions.TabStop = false;
            this.dgvReceptions.VirtualMode = true;
            this.dgvReceptions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReceptions_CellContentClick);
            this.dgvReceptions.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReceptions_CellMouseDoubleClick);
            this.dgvReceptions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvReceptions_CellValueNeeded);
            this.dgvReceptions.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvReceptions_CellValuePushed);
            this.dgvReceptions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReceptions_ColumnHeaderMouseClick);
            this.dgvReceptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvReceptions_KeyDown);
            // 
            // ColNoComm
            // 
            this.ColNoComm.HeaderText = Strings.en_CA.RechercheProduitsRecus.Commande;
            this.ColNoComm.Name = "ColNoComm";
            this.ColNoComm.ReadOnly = true;
            this.ColNoComm.Width = 80;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date réception";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 80;
            // 
            // ColFourn
            // 
            this.ColFourn.HeaderText = Strings.en_CA.RechercheProduitsRecus.Fournisseur;
            this.ColFourn.Name = "ColFourn";
            this.ColFourn.ReadOnly = true;
            this.ColFourn.Width = 140;
            // 
            // ColNumProduit
            // 
            this.ColNumProduit.HeaderText = Strings.en_CA.RechercheProduitsRecus.Produit;
            this.ColNumProduit.Name = "ColNumProduit";
            this.ColNumProduit.ReadOnly = true;
            this.ColNumProduit.Width = 140;
            // 
            // ColDescripProduit
            // 
            this.ColDescripProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ColDescripProduit.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescripProduit.HeaderText = Strings.en_CA.RechercheProduitsRecus.Description;
            this.ColDescripProduit.Name = "ColDescripProduit";
            this.ColDescripProduit.ReadOnly = true;
            // 
            // ColQteRecu
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteRecu.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteRecu.HeaderText = Strings.en_CA.RechercheProduitsRecus.QteRecu;
            this.ColQteRecu.Name = "ColQteRecu";
            this.ColQteRecu.ReadOnly = true;
            this.ColQteRecu.Width = 80;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmRechercheProduitsRecu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 694);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.txtQuantite);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtCommande);
            this.Controls.Add(this.dgvReceptions);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheProduitsRecu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des réceptions non comptabilisées";
            this.Shown += new System.EventHandler(this.frmRechercheProduitsRecu_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheProduitsRecu_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceptions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvReceptions;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.TextBox txtCommande;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtQuantite;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmComptabiliser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescripProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteRecu;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
    }
}
