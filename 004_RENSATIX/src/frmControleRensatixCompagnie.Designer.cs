namespace RENSATIX
{
    partial class frmControleRensatixCompagnie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControleRensatixCompagnie));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtBaseDonnee = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtNomCompagnie = new System.Windows.Forms.TextBox();
            this.lblCodeEnsemble = new System.Windows.Forms.Label();
            this.btnModifierCredit = new Qios.DevSuite.Components.QButton();
            this.lblEnregistre = new System.Windows.Forms.Label();
            this.dgvCompagnies = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDatabase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompagnie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFourniCatalogue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColFourniCatalogueEtSynchro = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSupprime = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompagnies)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(732, 28);
            this.qRibbonCaption1.TabIndex = 315;
            this.qRibbonCaption1.Text = "Compagnies";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = ((byte)(2));
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(178, 30);
            this.qToolBar1.TabIndex = 316;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran});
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
            // txtBaseDonnee
            // 
            this.txtBaseDonnee.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtBaseDonnee.Location = new System.Drawing.Point(163, 87);
            this.txtBaseDonnee.MaxLength = 255;
            this.txtBaseDonnee.Name = "txtBaseDonnee";
            this.txtBaseDonnee.Size = new System.Drawing.Size(243, 21);
            this.txtBaseDonnee.TabIndex = 1;
            this.txtBaseDonnee.TextChanged += new System.EventHandler(this.txtBaseDonnee_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(16, 120);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(99, 15);
            this.lblDescription.TabIndex = 431;
            this.lblDescription.Text = "Nom compagnie";
            // 
            // txtNomCompagnie
            // 
            this.txtNomCompagnie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomCompagnie.Location = new System.Drawing.Point(163, 118);
            this.txtNomCompagnie.MaxLength = 500;
            this.txtNomCompagnie.Name = "txtNomCompagnie";
            this.txtNomCompagnie.Size = new System.Drawing.Size(243, 21);
            this.txtNomCompagnie.TabIndex = 2;
            this.txtNomCompagnie.TextChanged += new System.EventHandler(this.txtNomCompagnie_TextChanged);
            // 
            // lblCodeEnsemble
            // 
            this.lblCodeEnsemble.AutoSize = true;
            this.lblCodeEnsemble.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeEnsemble.Location = new System.Drawing.Point(16, 88);
            this.lblCodeEnsemble.Name = "lblCodeEnsemble";
            this.lblCodeEnsemble.Size = new System.Drawing.Size(97, 15);
            this.lblCodeEnsemble.TabIndex = 430;
            this.lblCodeEnsemble.Text = "Base de donnée";
            // 
            // btnModifierCredit
            // 
            this.btnModifierCredit.Image = null;
            this.btnModifierCredit.Location = new System.Drawing.Point(412, 116);
            this.btnModifierCredit.Name = "btnModifierCredit";
            this.btnModifierCredit.Size = new System.Drawing.Size(82, 23);
            this.btnModifierCredit.TabIndex = 3;
            this.btnModifierCredit.Text = "Ajouter";
            this.btnModifierCredit.Click += new System.EventHandler(this.btnModifierCredit_Click);
            // 
            // lblEnregistre
            // 
            this.lblEnregistre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnregistre.AutoSize = true;
            this.lblEnregistre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistre.ForeColor = System.Drawing.Color.IndianRed;
            this.lblEnregistre.Location = new System.Drawing.Point(643, 126);
            this.lblEnregistre.Name = "lblEnregistre";
            this.lblEnregistre.Size = new System.Drawing.Size(77, 15);
            this.lblEnregistre.TabIndex = 432;
            this.lblEnregistre.Text = "Enregistré!";
            this.lblEnregistre.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblEnregistre.Visible = false;
            // 
            // dgvCompagnies
            // 
            this.dgvCompagnies.AllowUserToAddRows = false;
            this.dgvCompagnies.AllowUserToDeleteRows = false;
            this.dgvCompagnies.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCompagnies.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCompagnies.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCompagnies.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompagnies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCompagnies.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompagnies.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCompagnies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCompagnies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDatabase,
            this.ColCompagnie,
            this.ColFourniCatalogue,
            this.ColFourniCatalogueEtSynchro,
            this.ColSupprime});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompagnies.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCompagnies.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCompagnies.EnableHeadersVisualStyles = false;
            this.dgvCompagnies.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCompagnies.Location = new System.Drawing.Point(12, 147);
            this.dgvCompagnies.MultiSelect = false;
            this.dgvCompagnies.Name = "dgvCompagnies";
            this.dgvCompagnies.RowHeadersVisible = false;
            this.dgvCompagnies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCompagnies.Size = new System.Drawing.Size(708, 307);
            this.dgvCompagnies.TabIndex = 427;
            this.dgvCompagnies.TabStop = false;
            this.dgvCompagnies.VirtualMode = true;
            this.dgvCompagnies.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCompagnies_CellClick);
            this.dgvCompagnies.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCompagnies_CellContentClick);
            this.dgvCompagnies.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCompagnies_CellValueNeeded);
            this.dgvCompagnies.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCompagnies_CellValuePushed);
            // 
            // ColDatabase
            // 
            this.ColDatabase.HeaderText = "Base de donnée";
            this.ColDatabase.Name = "ColDatabase";
            this.ColDatabase.Width = 130;
            // 
            // ColCompagnie
            // 
            this.ColCompagnie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompagnie.HeaderText = "Compagnie";
            this.ColCompagnie.Name = "ColCompagnie";
            // 
            // ColFourniCatalogue
            // 
            this.ColFourniCatalogue.HeaderText = "Catalogue produit";
            this.ColFourniCatalogue.Name = "ColFourniCatalogue";
            // 
            // ColFourniCatalogueEtSynchro
            // 
            this.ColFourniCatalogueEtSynchro.HeaderText = "Synchro + catalogue produit";
            this.ColFourniCatalogueEtSynchro.Name = "ColFourniCatalogueEtSynchro";
            // 
            // ColSupprime
            // 
            this.ColSupprime.HeaderText = "";
            this.ColSupprime.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprime.Name = "ColSupprime";
            this.ColSupprime.Width = 40;
            // 
            // frmControleRensatixCompagnie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 466);
            this.Controls.Add(this.lblEnregistre);
            this.Controls.Add(this.btnModifierCredit);
            this.Controls.Add(this.txtBaseDonnee);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtNomCompagnie);
            this.Controls.Add(this.lblCodeEnsemble);
            this.Controls.Add(this.dgvCompagnies);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmControleRensatixCompagnie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compagnies";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompagnies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCompagnies;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private System.Windows.Forms.TextBox txtBaseDonnee;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtNomCompagnie;
        private System.Windows.Forms.Label lblCodeEnsemble;
        private Qios.DevSuite.Components.QButton btnModifierCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatabase;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompagnie;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFourniCatalogue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFourniCatalogueEtSynchro;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprime;
        private System.Windows.Forms.Label lblEnregistre;
    }
}
