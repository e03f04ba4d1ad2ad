namespace RENSATIX.CatalalogueProduitFournisseur
{
    partial class frmAbonnementCatalogueProduit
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
            this.qitmAbonner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblAbonnement = new System.Windows.Forms.Label();
            this.lblAutorisePar = new System.Windows.Forms.Label();
            this.txtAutorisePar = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(460, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Abonnement au catalogue de produits des fournisseurs";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(200, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmAbonner});
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            this.qitmAbonner.Title = "S'abonner";
            this.qitmAbonner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAbonner_MenuItemActivated);
            this.lblAbonnement.Location = new System.Drawing.Point(12, 66);
            this.lblAbonnement.Name = "lblAbonnement";
            this.lblAbonnement.Size = new System.Drawing.Size(436, 80);
            this.lblAutorisePar.AutoSize = true;
            this.lblAutorisePar.Location = new System.Drawing.Point(12, 156);
            this.lblAutorisePar.Name = "lblAutorisePar";
            this.lblAutorisePar.Text = "Autorisé par";
            this.txtAutorisePar.Location = new System.Drawing.Point(120, 153);
            this.txtAutorisePar.Name = "txtAutorisePar";
            this.txtAutorisePar.Size = new System.Drawing.Size(328, 21);
            this.txtAutorisePar.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 190);
            this.Controls.Add(this.txtAutorisePar);
            this.Controls.Add(this.lblAutorisePar);
            this.Controls.Add(this.lblAbonnement);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbonnementCatalogueProduit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Abonnement au catalogue de produits des fournisseurs";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmAbonner;
        private System.Windows.Forms.Label lblAbonnement;
        private System.Windows.Forms.Label lblAutorisePar;
        private System.Windows.Forms.TextBox txtAutorisePar;
    }
}
