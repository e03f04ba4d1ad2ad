namespace RENSATIX.CatalalogueProduitFournisseur
{
    partial class frmConversionPrixCout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConversionPrixCout));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConvertir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtPiedCarreTotal = new System.Windows.Forms.TextBox();
            this.lblPiedCarreTotal = new System.Windows.Forms.Label();
            this.txtLargeur = new System.Windows.Forms.TextBox();
            this.lblLargeur = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblMesureClient = new System.Windows.Forms.Label();
            this.lblMesureFournisseur = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(453, 23);
            this.qRibbonCaption1.TabIndex = 3;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Tag = "Ajustement";
            this.qRibbonCaption1.Text = "Convertion";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 22);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(256, 30);
            this.qToolBar1.TabIndex = 4;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmConvertir});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.ItemName = "qQuitter";
            this.qitmQuit.Title = "Quitter";
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmConvertir
            // 
            this.qitmConvertir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConvertir.Icon")));
            this.qitmConvertir.ItemName = "qitmConvertir";
            this.qitmConvertir.Title = "Convertir le coût et le prix";
            this.qitmConvertir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConvertir_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(430, 64);
            this.label1.TabIndex = 6;
            this.label1.Tag = "CommentaireAjustement";
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // txtPiedCarreTotal
            // 
            this.txtPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPiedCarreTotal.Location = new System.Drawing.Point(214, 208);
            this.txtPiedCarreTotal.Name = "txtPiedCarreTotal";
            this.txtPiedCarreTotal.Size = new System.Drawing.Size(98, 21);
            this.txtPiedCarreTotal.TabIndex = 1;
            this.txtPiedCarreTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPiedCarreTotal.TextChanged += new System.EventHandler(this.txtPiedCarreTotal_TextChanged);
            // 
            // lblPiedCarreTotal
            // 
            this.lblPiedCarreTotal.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblPiedCarreTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPiedCarreTotal.Location = new System.Drawing.Point(22, 208);
            this.lblPiedCarreTotal.Name = "lblPiedCarreTotal";
            this.lblPiedCarreTotal.Size = new System.Drawing.Size(84, 21);
            this.lblPiedCarreTotal.TabIndex = 64;
            this.lblPiedCarreTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLargeur
            // 
            this.txtLargeur.Location = new System.Drawing.Point(214, 237);
            this.txtLargeur.Name = "txtLargeur";
            this.txtLargeur.Size = new System.Drawing.Size(98, 21);
            this.txtLargeur.TabIndex = 2;
            this.txtLargeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLargeur.TextChanged += new System.EventHandler(this.txtLargeur_TextChanged);
            // 
            // lblLargeur
            // 
            this.lblLargeur.AutoSize = true;
            this.lblLargeur.Location = new System.Drawing.Point(19, 240);
            this.lblLargeur.Name = "lblLargeur";
            this.lblLargeur.Size = new System.Drawing.Size(101, 15);
            this.lblLargeur.TabIndex = 66;
            this.lblLargeur.Text = "Largeur (pouces)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 145);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 15);
            this.label2.TabIndex = 67;
            this.label2.Text = "Votre unité de vente";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(166, 15);
            this.label3.TabIndex = 68;
            this.label3.Text = "Unité de vente du fournisseur";
            // 
            // lblMesureClient
            // 
            this.lblMesureClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblMesureClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMesureClient.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblMesureClient.Location = new System.Drawing.Point(214, 144);
            this.lblMesureClient.MinimumSize = new System.Drawing.Size(98, 23);
            this.lblMesureClient.Name = "lblMesureClient";
            this.lblMesureClient.Padding = new System.Windows.Forms.Padding(3);
            this.lblMesureClient.Size = new System.Drawing.Size(98, 24);
            this.lblMesureClient.TabIndex = 215;
            // 
            // lblMesureFournisseur
            // 
            this.lblMesureFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblMesureFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMesureFournisseur.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblMesureFournisseur.Location = new System.Drawing.Point(214, 176);
            this.lblMesureFournisseur.MinimumSize = new System.Drawing.Size(98, 23);
            this.lblMesureFournisseur.Name = "lblMesureFournisseur";
            this.lblMesureFournisseur.Padding = new System.Windows.Forms.Padding(3);
            this.lblMesureFournisseur.Size = new System.Drawing.Size(98, 24);
            this.lblMesureFournisseur.TabIndex = 216;
            // 
            // frmConversionPrixCout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 272);
            this.ControlBox = false;
            this.Controls.Add(this.lblMesureFournisseur);
            this.Controls.Add(this.lblMesureClient);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLargeur);
            this.Controls.Add(this.lblLargeur);
            this.Controls.Add(this.txtPiedCarreTotal);
            this.Controls.Add(this.lblPiedCarreTotal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "frmConversionPrixCout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conversion";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmConvertir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPiedCarreTotal;
        private System.Windows.Forms.Label lblPiedCarreTotal;
        private System.Windows.Forms.TextBox txtLargeur;
        private System.Windows.Forms.Label lblLargeur;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblMesureClient;
        private System.Windows.Forms.Label lblMesureFournisseur;
    }
}
