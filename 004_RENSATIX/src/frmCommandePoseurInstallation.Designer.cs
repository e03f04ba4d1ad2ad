namespace RENSATIX
{
    partial class frmCommandePoseurInstallation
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkAvecQte = new System.Windows.Forms.CheckBox();
            this.dgvInstallations = new System.Windows.Forms.DataGridView();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstallations)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(700, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Installations";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(200, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmImporter});
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            this.qitmImporter.Title = "Importer";
            this.qitmImporter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporter_MenuItemActivated);
            this.chkAvecQte.AutoSize = true;
            this.chkAvecQte.Location = new System.Drawing.Point(220, 34);
            this.chkAvecQte.Name = "chkAvecQte";
            this.chkAvecQte.Text = "Importer avec les quantités";
            this.dgvInstallations.AllowUserToAddRows = false;
            this.dgvInstallations.AllowUserToDeleteRows = false;
            this.dgvInstallations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInstallations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvInstallations.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInstallations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSelectionner,
            this.ColLigne,
            this.ColCode,
            this.ColDescription});
            this.dgvInstallations.Location = new System.Drawing.Point(12, 64);
            this.dgvInstallations.Name = "dgvInstallations";
            this.dgvInstallations.RowHeadersVisible = false;
            this.dgvInstallations.Size = new System.Drawing.Size(676, 384);
            this.dgvInstallations.TabIndex = 0;
            this.ColSelectionner.FillWeight = 15F;
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColLigne.FillWeight = 20F;
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColCode.FillWeight = 60F;
            this.ColCode.HeaderText = "Produit";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColDescription.FillWeight = 150F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 460);
            this.Controls.Add(this.dgvInstallations);
            this.Controls.Add(this.chkAvecQte);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmCommandePoseurInstallation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Installations";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstallations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmImporter;
        private System.Windows.Forms.CheckBox chkAvecQte;
        private System.Windows.Forms.DataGridView dgvInstallations;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
    }
}
