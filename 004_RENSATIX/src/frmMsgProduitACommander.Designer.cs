namespace RENSATIX
{
    partial class frmMsgProduitACommander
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnCommandeStock = new Qios.DevSuite.Components.QButton();
            this.btnCommandeBv = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(618, 23);
            this.qRibbonCaption1.TabIndex = 5;
            this.qRibbonCaption1.Text = "Attention";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(442, 36);
            this.label1.TabIndex = 6;
            this.label1.Text = "Les produits sélectionnés ne font pas tous partis du même bon de vente. Que voulez-vous faire?";
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(12, 91);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 7;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnCommandeStock
            // 
            this.btnCommandeStock.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnCommandeStock.Image = null;
            this.btnCommandeStock.Location = new System.Drawing.Point(93, 91);
            this.btnCommandeStock.Name = "btnCommandeStock";
            this.btnCommandeStock.Size = new System.Drawing.Size(203, 23);
            this.btnCommandeStock.TabIndex = 8;
            this.btnCommandeStock.Text = "Démarrer une commande magasin";
            this.btnCommandeStock.Click += new System.EventHandler(this.btnCommandeStock_Click);
            // 
            // btnCommandeBv
            // 
            this.btnCommandeBv.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnCommandeBv.Image = null;
            this.btnCommandeBv.Location = new System.Drawing.Point(302, 91);
            this.btnCommandeBv.Name = "btnCommandeBv";
            this.btnCommandeBv.Size = new System.Drawing.Size(303, 23);
            this.btnCommandeBv.TabIndex = 9;
            this.btnCommandeBv.Text = "Démarrer une commande pour chaque bon de vente";
            this.btnCommandeBv.Click += new System.EventHandler(this.btnCommandeBv_Click);
            // 
            // frmMsgProduitACommander
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 128);
            this.ControlBox = false;
            this.Controls.Add(this.btnCommandeBv);
            this.Controls.Add(this.btnCommandeStock);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmMsgProduitACommander";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attention";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnCommandeStock;
        private Qios.DevSuite.Components.QButton btnCommandeBv;
    }
}
