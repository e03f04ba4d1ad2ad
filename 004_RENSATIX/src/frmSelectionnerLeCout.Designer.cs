namespace RENSATIX
{
    partial class frmSelectionnerLeCout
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
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblProduit = new System.Windows.Forms.Label();
            this.rbCoutAchat = new System.Windows.Forms.RadioButton();
            this.rbCoutMoyen = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(420, 28);
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Sélectionner le coût";
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.Size = new System.Drawing.Size(120, 30);
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmConfirmer});
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            this.lblProduit.Location = new System.Drawing.Point(12, 66);
            this.lblProduit.Name = "lblProduit";
            this.lblProduit.Size = new System.Drawing.Size(396, 20);
            this.rbCoutAchat.AutoSize = true;
            this.rbCoutAchat.Checked = true;
            this.rbCoutAchat.Location = new System.Drawing.Point(15, 92);
            this.rbCoutAchat.Name = "rbCoutAchat";
            this.rbCoutAchat.Text = "Coût d'achat";
            this.rbCoutMoyen.AutoSize = true;
            this.rbCoutMoyen.Location = new System.Drawing.Point(15, 118);
            this.rbCoutMoyen.Name = "rbCoutMoyen";
            this.rbCoutMoyen.Text = "Coût moyen";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.ControlBox = false;
            this.Controls.Add(this.rbCoutMoyen);
            this.Controls.Add(this.rbCoutAchat);
            this.Controls.Add(this.lblProduit);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSelectionnerLeCout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélectionner le coût";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label lblProduit;
        private System.Windows.Forms.RadioButton rbCoutAchat;
        private System.Windows.Forms.RadioButton rbCoutMoyen;
    }
}
