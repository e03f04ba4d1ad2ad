namespace RENSATIX
{
    partial class frmTemplate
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplate));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdnFacture = new System.Windows.Forms.RadioButton();
            this.rdnBonDeVente = new System.Windows.Forms.RadioButton();
            this.rdnSoumission = new System.Windows.Forms.RadioButton();
            this.rdnAutre = new System.Windows.Forms.RadioButton();
            this.txtNomFichier = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEnregistrer = new Qios.DevSuite.Components.QButton();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.dgvFichier = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlAction = new RENSATIX.Flickering.CustomPanel();
            this.cmbTypeFichier = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFichier)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(698, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Modèle";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdnFacture);
            this.panel1.Controls.Add(this.rdnBonDeVente);
            this.panel1.Controls.Add(this.rdnSoumission);
            this.panel1.Controls.Add(this.rdnAutre);
            this.panel1.Location = new System.Drawing.Point(8, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(485, 29);
            this.panel1.TabIndex = 57;
            this.panel1.Visible = false;
            // 
            // rdnFacture
            // 
            this.rdnFacture.AutoSize = true;
            this.rdnFacture.Location = new System.Drawing.Point(369, 4);
            this.rdnFacture.Name = "rdnFacture";
            this.rdnFacture.Size = new System.Drawing.Size(66, 19);
            this.rdnFacture.TabIndex = 3;
            this.rdnFacture.Text = "Facture";
            this.rdnFacture.UseVisualStyleBackColor = true;
            // 
            // rdnBonDeVente
            // 
            this.rdnBonDeVente.AutoSize = true;
            this.rdnBonDeVente.Location = new System.Drawing.Point(215, 4);
            this.rdnBonDeVente.Name = "rdnBonDeVente";
            this.rdnBonDeVente.Size = new System.Drawing.Size(96, 19);
            this.rdnBonDeVente.TabIndex = 2;
            this.rdnBonDeVente.Text = "Bon de vente";
            this.rdnBonDeVente.UseVisualStyleBackColor = true;
            // 
            // rdnSoumission
            // 
            this.rdnSoumission.AutoSize = true;
            this.rdnSoumission.Location = new System.Drawing.Point(90, 4);
            this.rdnSoumission.Name = "rdnSoumission";
            this.rdnSoumission.Size = new System.Drawing.Size(90, 19);
            this.rdnSoumission.TabIndex = 1;
            this.rdnSoumission.Text = "Soumission";
            this.rdnSoumission.UseVisualStyleBackColor = true;
            // 
            // rdnAutre
            // 
            this.rdnAutre.AutoSize = true;
            this.rdnAutre.Checked = true;
            this.rdnAutre.Location = new System.Drawing.Point(3, 4);
            this.rdnAutre.Name = "rdnAutre";
            this.rdnAutre.Size = new System.Drawing.Size(53, 19);
            this.rdnAutre.TabIndex = 0;
            this.rdnAutre.TabStop = true;
            this.rdnAutre.Text = "Autre";
            this.rdnAutre.UseVisualStyleBackColor = true;
            // 
            // txtNomFichier
            // 
            this.txtNomFichier.Location = new System.Drawing.Point(98, 7);
            this.txtNomFichier.MaxLength = 255;
            this.txtNomFichier.Name = "txtNomFichier";
            this.txtNomFichier.Size = new System.Drawing.Size(567, 21);
            this.txtNomFichier.TabIndex = 51;
            this.txtNomFichier.TextChanged += new System.EventHandler(this.txtNomFichier_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 15);
            this.label1.TabIndex = 55;
            this.label1.Text = "Nom du fichier";
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.ColorScheme.ButtonBackground1.SetColor("Default", System.Drawing.SystemColors.GradientInactiveCaption, false);
            this.btnEnregistrer.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnEnregistrer.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnEnregistrer.Image = null;
            this.btnEnregistrer.Location = new System.Drawing.Point(499, 66);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(80, 27);
            this.btnEnregistrer.TabIndex = 53;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(585, 66);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(80, 27);
            this.btnAnnuler.TabIndex = 54;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // dgvFichier
            // 
            this.dgvFichier.AllowUserToAddRows = false;
            this.dgvFichier.AllowUserToDeleteRows = false;
            this.dgvFichier.AllowUserToResizeColumns = false;
            this.dgvFichier.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFichier.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFichier.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFichier.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFichier.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFichier.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFichier.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFichier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFichier.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNom});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFichier.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFichier.EnableHeadersVisualStyles = false;
            this.dgvFichier.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFichier.Location = new System.Drawing.Point(12, 63);
            this.dgvFichier.MultiSelect = false;
            this.dgvFichier.Name = "dgvFichier";
            this.dgvFichier.ReadOnly = true;
            this.dgvFichier.RowHeadersVisible = false;
            this.dgvFichier.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFichier.Size = new System.Drawing.Size(674, 347);
            this.dgvFichier.TabIndex = 58;
            this.dgvFichier.TabStop = false;
            this.dgvFichier.VirtualMode = true;
            this.dgvFichier.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFichier_CellDoubleClick);
            this.dgvFichier.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFichier_CellValueNeeded);
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColNom.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColNom.FillWeight = 0.8F;
            this.ColNom.HeaderText = "Nom du fichier";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.cmbTypeFichier);
            this.pnlAction.Controls.Add(this.label2);
            this.pnlAction.Controls.Add(this.txtNomFichier);
            this.pnlAction.Controls.Add(this.btnAnnuler);
            this.pnlAction.Controls.Add(this.panel1);
            this.pnlAction.Controls.Add(this.btnEnregistrer);
            this.pnlAction.Controls.Add(this.label1);
            this.pnlAction.Location = new System.Drawing.Point(12, 419);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(674, 98);
            this.pnlAction.TabIndex = 59;
            // 
            // cmbTypeFichier
            // 
            this.cmbTypeFichier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeFichier.FormattingEnabled = true;
            this.cmbTypeFichier.Location = new System.Drawing.Point(99, 34);
            this.cmbTypeFichier.Name = "cmbTypeFichier";
            this.cmbTypeFichier.Size = new System.Drawing.Size(567, 23);
            this.cmbTypeFichier.TabIndex = 58;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 15);
            this.label2.TabIndex = 59;
            this.label2.Text = "Type de fichier";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(180, 30);
            this.qToolBar1.TabIndex = 60;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Annuler";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // frmTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 524);
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.dgvFichier);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modèle";
            this.Shown += new System.EventHandler(this.frmTemplate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFichier)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdnFacture;
        private System.Windows.Forms.RadioButton rdnBonDeVente;
        private System.Windows.Forms.RadioButton rdnSoumission;
        private System.Windows.Forms.RadioButton rdnAutre;
        private System.Windows.Forms.TextBox txtNomFichier;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QButton btnEnregistrer;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFichier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private RENSATIX.Flickering.CustomPanel pnlAction;
        private System.Windows.Forms.ComboBox cmbTypeFichier;
        private System.Windows.Forms.Label label2;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
    }
}
