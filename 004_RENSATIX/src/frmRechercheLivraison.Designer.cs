namespace RENSATIX
{
    partial class frmRechercheLivraison
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyer les ressources utilisées.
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
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheLivraison));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvLivraison = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.txtLivraison = new System.Windows.Forms.TextBox();
            this.txtFs = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.txtLivreA = new System.Windows.Forms.TextBox();
            this.txtProduit = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numDernierMois = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.ColLivraison = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateInstallation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivreA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 108;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Recherche des livraisons";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QToolBarPosition.Top;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(178, 30);
            this.qToolBar1.TabIndex = 109;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmSelectionner});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.ItemName = "qQuitter";
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // dgvLivraison
            // 
            this.dgvLivraison.AllowUserToAddRows = false;
            this.dgvLivraison.AllowUserToDeleteRows = false;
            this.dgvLivraison.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLivraison.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLivraison.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLivraison.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraison.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLivraison.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraison.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLivraison.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLivraison.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLivraison,
            this.ColFs,
            this.ColDateInstallation,
            this.ColClient,
            this.ColVendeur,
            this.ColLivreA,
            this.ColProduit,
            this.ColDescription,
            this.ColQuantite,
            this.ColSuccursale,
            this.ColSelectionne});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraison.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLivraison.EnableHeadersVisualStyles = false;
            this.dgvLivraison.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraison.Location = new System.Drawing.Point(12, 95);
            this.dgvLivraison.MultiSelect = false;
            this.dgvLivraison.Name = "dgvLivraison";
            this.dgvLivraison.ReadOnly = true;
            this.dgvLivraison.RowHeadersVisible = false;
            this.dgvLivraison.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLivraison.Size = new System.Drawing.Size(1170, 587);
            this.dgvLivraison.TabIndex = 110;
            this.dgvLivraison.TabStop = false;
            this.dgvLivraison.VirtualMode = true;
            this.dgvLivraison.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLivraison_CellContentClick);
            this.dgvLivraison.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLivraison_CellDoubleClick);
            this.dgvLivraison.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvLivraison_CellFormatting);
            this.dgvLivraison.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvLivraison_CellPainting);
            this.dgvLivraison.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraison_CellValueNeeded);
            this.dgvLivraison.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLivraison_ColumnHeaderMouseDoubleClick);
            this.dgvLivraison.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLivraison_DataError);
            this.dgvLivraison.SizeChanged += new System.EventHandler(this.dgvLivraison_SizeChanged);
            this.dgvLivraison.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvLivraison_KeyDown);
            this.txtLivraison.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivraison.Location = new System.Drawing.Point(12, 72);
            this.txtLivraison.Name = "txtLivraison";
            this.txtLivraison.Size = new System.Drawing.Size(79, 21);
            this.txtLivraison.TabIndex = 0;
            // 
            // txtFs
            // 
            this.txtFs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFs.Location = new System.Drawing.Point(93, 72);
            this.txtFs.Name = "txtFs";
            this.txtFs.Size = new System.Drawing.Size(125, 21);
            this.txtFs.TabIndex = 1;
            // 
            // txtDate
            // 
            this.txtDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDate.Location = new System.Drawing.Point(220, 72);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(98, 21);
            this.txtDate.TabIndex = 2;
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(320, 72);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(124, 21);
            this.txtClient.TabIndex = 3;
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(446, 72);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(124, 21);
            this.txtVendeur.TabIndex = 4;
            // 
            // txtLivreA
            // 
            this.txtLivreA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLivreA.Location = new System.Drawing.Point(572, 72);
            this.txtLivreA.Name = "txtLivreA";
            this.txtLivreA.Size = new System.Drawing.Size(125, 21);
            this.txtLivreA.TabIndex = 5;
            // 
            // txtProduit
            // 
            this.txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduit.Location = new System.Drawing.Point(699, 72);
            this.txtProduit.Name = "txtProduit";
            this.txtProduit.Size = new System.Drawing.Size(125, 21);
            this.txtProduit.TabIndex = 6;
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(826, 72);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(126, 21);
            this.txtDescription.TabIndex = 7;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(1052, 70);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(130, 23);
            this.cmbSuccursale.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(309, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 15);
            this.label3.TabIndex = 120;
            this.label3.Text = "Dernier(s) mois";
            // 
            // numDernierMois
            // 
            this.numDernierMois.Location = new System.Drawing.Point(261, 34);
            this.numDernierMois.Name = "numDernierMois";
            this.numDernierMois.Size = new System.Drawing.Size(42, 21);
            this.numDernierMois.TabIndex = 119;
            this.numDernierMois.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(189, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 118;
            this.label2.Text = "Afficher les";
            // 
            // ColLivraison
            // 
            this.ColLivraison.HeaderText = "Livraison";
            this.ColLivraison.Name = "ColLivraison";
            this.ColLivraison.ReadOnly = true;
            this.ColLivraison.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLivraison.Width = 80;
            // 
            // ColFs
            // 
            this.ColFs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFs.FillWeight = 0.15F;
            this.ColFs.HeaderText = "F. de service";
            this.ColFs.Name = "ColFs";
            this.ColFs.ReadOnly = true;
            this.ColFs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDateInstallation
            // 
            this.ColDateInstallation.HeaderText = "Date installation";
            this.ColDateInstallation.Name = "ColDateInstallation";
            this.ColDateInstallation.ReadOnly = true;
            this.ColDateInstallation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.FillWeight = 0.15F;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            this.ColClient.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColVendeur
            // 
            this.ColVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeur.FillWeight = 0.15F;
            this.ColVendeur.HeaderText = "Vendeur";
            this.ColVendeur.Name = "ColVendeur";
            this.ColVendeur.ReadOnly = true;
            this.ColVendeur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColLivreA
            // 
            this.ColLivreA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColLivreA.FillWeight = 0.15F;
            this.ColLivreA.HeaderText = "Livré à";
            this.ColLivreA.Name = "ColLivreA";
            this.ColLivreA.ReadOnly = true;
            this.ColLivreA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColProduit
            // 
            this.ColProduit.HeaderText = "Produit / Stock / CUP";
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            this.ColProduit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProduit.Width = 90;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescription.FillWeight = 0.4F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQuantite
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQuantite.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQuantite.HeaderText = "Quantité";
            this.ColQuantite.Name = "ColQuantite";
            this.ColQuantite.ReadOnly = true;
            this.ColQuantite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQuantite.Width = 80;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.HeaderText = "Succursale";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            this.ColSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSelectionne
            // 
            this.ColSelectionne.HeaderText = "";
            this.ColSelectionne.Name = "ColSelectionne";
            this.ColSelectionne.ReadOnly = true;
            this.ColSelectionne.Width = 30;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // frmRechercheLivraison
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 694);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numDernierMois);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtProduit);
            this.Controls.Add(this.txtLivreA);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtFs);
            this.Controls.Add(this.txtLivraison);
            this.Controls.Add(this.dgvLivraison);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheLivraison";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des livraisons";
            this.Shown += new System.EventHandler(this.frmRechercheLivraison_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraison)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private CustomCtrl.CustomDataGridView dgvLivraison;
        private System.Windows.Forms.TextBox txtLivraison;
        private System.Windows.Forms.TextBox txtFs;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.TextBox txtLivreA;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numDernierMois;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateInstallation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivreA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQuantite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionne;
        private System.Windows.Forms.ImageList imgColumnHeader;
    }
}
