namespace RENSATIX.Comptabilite
{
    partial class frmExtraireTaxe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExtraireTaxe));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbGroupeTaxe = new System.Windows.Forms.ComboBox();
            this.rdnTaxePaye = new System.Windows.Forms.RadioButton();
            this.rdnTaxePercue = new System.Windows.Forms.RadioButton();
            this.btnAjouterTaxe = new Qios.DevSuite.Components.QButton();
            this.btnExtraireTaxe = new Qios.DevSuite.Components.QButton();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(400, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Ajouter / Extraire les taxes";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 15);
            this.label1.TabIndex = 43;
            this.label1.Text = "Groupe de taxes";
            // 
            // cmbGroupeTaxe
            // 
            this.cmbGroupeTaxe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupeTaxe.FormattingEnabled = true;
            this.cmbGroupeTaxe.Location = new System.Drawing.Point(115, 44);
            this.cmbGroupeTaxe.Name = "cmbGroupeTaxe";
            this.cmbGroupeTaxe.Size = new System.Drawing.Size(260, 23);
            this.cmbGroupeTaxe.TabIndex = 0;
            // 
            // rdnTaxePaye
            // 
            this.rdnTaxePaye.AutoSize = true;
            this.rdnTaxePaye.Checked = true;
            this.rdnTaxePaye.Location = new System.Drawing.Point(123, 88);
            this.rdnTaxePaye.Name = "rdnTaxePaye";
            this.rdnTaxePaye.Size = new System.Drawing.Size(111, 19);
            this.rdnTaxePaye.TabIndex = 44;
            this.rdnTaxePaye.TabStop = true;
            this.rdnTaxePaye.Text = "Taxes sur achat";
            this.rdnTaxePaye.UseVisualStyleBackColor = true;
            // 
            // rdnTaxePercue
            // 
            this.rdnTaxePercue.AutoSize = true;
            this.rdnTaxePercue.Location = new System.Drawing.Point(265, 88);
            this.rdnTaxePercue.Name = "rdnTaxePercue";
            this.rdnTaxePercue.Size = new System.Drawing.Size(110, 19);
            this.rdnTaxePercue.TabIndex = 45;
            this.rdnTaxePercue.Text = "Taxes sur vente";
            this.rdnTaxePercue.UseVisualStyleBackColor = true;
            // 
            // btnAjouterTaxe
            // 
            this.btnAjouterTaxe.Image = null;
            this.btnAjouterTaxe.Location = new System.Drawing.Point(15, 135);
            this.btnAjouterTaxe.Name = "btnAjouterTaxe";
            this.btnAjouterTaxe.Size = new System.Drawing.Size(107, 23);
            this.btnAjouterTaxe.TabIndex = 1;
            this.btnAjouterTaxe.Text = "Ajouter les taxes";
            this.btnAjouterTaxe.Click += new System.EventHandler(this.btnAjouterTaxe_Click);
            // 
            // btnExtraireTaxe
            // 
            this.btnExtraireTaxe.Image = null;
            this.btnExtraireTaxe.Location = new System.Drawing.Point(128, 135);
            this.btnExtraireTaxe.Name = "btnExtraireTaxe";
            this.btnExtraireTaxe.Size = new System.Drawing.Size(107, 23);
            this.btnExtraireTaxe.TabIndex = 2;
            this.btnExtraireTaxe.Text = "Extraire les taxes";
            this.btnExtraireTaxe.Click += new System.EventHandler(this.btnExtraireTaxe_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(268, 135);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(107, 23);
            this.btnAnnuler.TabIndex = 46;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // frmExtraireTaxe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 175);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnExtraireTaxe);
            this.Controls.Add(this.btnAjouterTaxe);
            this.Controls.Add(this.rdnTaxePercue);
            this.Controls.Add(this.rdnTaxePaye);
            this.Controls.Add(this.cmbGroupeTaxe);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmExtraireTaxe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ajouter / Extraire les taxes";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbGroupeTaxe;
        private System.Windows.Forms.RadioButton rdnTaxePaye;
        private System.Windows.Forms.RadioButton rdnTaxePercue;
        private Qios.DevSuite.Components.QButton btnAjouterTaxe;
        private Qios.DevSuite.Components.QButton btnExtraireTaxe;
        private Qios.DevSuite.Components.QButton btnAnnuler;
    }
}
