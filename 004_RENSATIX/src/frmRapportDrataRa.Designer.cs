namespace RENSATIX
{
    partial class frmRapportDrataRa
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRapportDrataRa));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmExporterExcel = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lstBoxColonnes = new System.Windows.Forms.CheckedListBox();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblNomFournisseur = new System.Windows.Forms.Label();
            this.btnRechercherFournisseur = new System.Windows.Forms.Button();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.lblFournisseur = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(701, 28);
            this.qRibbonCaption1.TabIndex = 138;
            this.qRibbonCaption1.Text = "Rapport DrataRa";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Location = new System.Drawing.Point(0, 27);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(89, 30);
            this.qtbASQuitter.TabIndex = 143;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Annuler";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(120, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(348, 30);
            this.qToolBar2.TabIndex = 144;
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmExporterExcel});
            // 
            // qitmExporterExcel
            // 
            this.qitmExporterExcel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExporterExcel.Icon")));
            this.qitmExporterExcel.Title = "Générer et exporter en excel le rapport DrataRa";
            this.qitmExporterExcel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmExporterExcel_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(434, 15);
            this.label1.TabIndex = 163;
            this.label1.Text = "Inclure / Exclure les catégories de produit présents dans le rapport";
            // 
            // lstBoxColonnes
            // 
            this.lstBoxColonnes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBoxColonnes.CheckOnClick = true;
            this.lstBoxColonnes.ColumnWidth = 200;
            this.lstBoxColonnes.FormattingEnabled = true;
            this.lstBoxColonnes.Location = new System.Drawing.Point(14, 148);
            this.lstBoxColonnes.MultiColumn = true;
            this.lstBoxColonnes.Name = "lstBoxColonnes";
            this.lstBoxColonnes.Size = new System.Drawing.Size(674, 212);
            this.lstBoxColonnes.TabIndex = 162;
            this.lstBoxColonnes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstBoxColonnes_ItemCheck);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(309, 102);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.Step = 1;
            this.progressBarControl1.Size = new System.Drawing.Size(380, 21);
            this.progressBarControl1.TabIndex = 164;
            this.progressBarControl1.Visible = false;
            // 
            // lblNomFournisseur
            // 
            this.lblNomFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblNomFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNomFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomFournisseur.Location = new System.Drawing.Point(15, 102);
            this.lblNomFournisseur.Name = "lblNomFournisseur";
            this.lblNomFournisseur.Size = new System.Drawing.Size(277, 21);
            this.lblNomFournisseur.TabIndex = 240;
            // 
            // btnRechercherFournisseur
            // 
            this.btnRechercherFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFournisseur.FlatAppearance.BorderSize = 0;
            this.btnRechercherFournisseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFournisseur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFournisseur.Location = new System.Drawing.Point(262, 75);
            this.btnRechercherFournisseur.Name = "btnRechercherFournisseur";
            this.btnRechercherFournisseur.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherFournisseur.TabIndex = 239;
            this.btnRechercherFournisseur.TabStop = false;
            this.btnRechercherFournisseur.UseVisualStyleBackColor = true;
            this.btnRechercherFournisseur.Click += new System.EventHandler(this.btnRechercherFournisseur_Click);
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(156, 76);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(100, 21);
            this.txtFournisseur.TabIndex = 237;
            this.txtFournisseur.TextChanged += new System.EventHandler(this.txtFournisseur_TextChanged);
            this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.AutoSize = true;
            this.lblFournisseur.Location = new System.Drawing.Point(12, 78);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(104, 15);
            this.lblFournisseur.TabIndex = 238;
            this.lblFournisseur.Text = "No du fournisseur";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(306, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 15);
            this.label2.TabIndex = 241;
            this.label2.Text = "Succursale";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(380, 74);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(200, 23);
            this.cmbSuccursale.TabIndex = 242;
            // 
            // frmRapportDrataRa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 372);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblNomFournisseur);
            this.Controls.Add(this.btnRechercherFournisseur);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.lblFournisseur);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBoxColonnes);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbASQuitter);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRapportDrataRa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rapport DrataRa";
            this.Shown += new System.EventHandler(this.frmRapportDrataRa_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmExporterExcel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox lstBoxColonnes;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private System.Windows.Forms.Label lblNomFournisseur;
        private System.Windows.Forms.Button btnRechercherFournisseur;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.Label lblFournisseur;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSuccursale;
    }
}
