namespace RENSATIX
{
    partial class frmChangerCodeProduit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangerCodeProduit));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblCodeActuelle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNouveauCode = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(331, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = "Changer de code de produit";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QToolBarPosition.Top;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(167, 30);
            this.qToolBar1.TabIndex = 2;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmConfirmer});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = "Annuler";
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "Code actuel";
            // 
            // lblCodeActuelle
            // 
            this.lblCodeActuelle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCodeActuelle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCodeActuelle.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCodeActuelle.Location = new System.Drawing.Point(115, 78);
            this.lblCodeActuelle.Name = "lblCodeActuelle";
            this.lblCodeActuelle.Size = new System.Drawing.Size(204, 20);
            this.lblCodeActuelle.TabIndex = 4;
            this.lblCodeActuelle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Nouveau code";
            // 
            // txtNouveauCode
            // 
            this.txtNouveauCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNouveauCode.Location = new System.Drawing.Point(115, 101);
            this.txtNouveauCode.MaxLength = 40;
            this.txtNouveauCode.Name = "txtNouveauCode";
            this.txtNouveauCode.Size = new System.Drawing.Size(204, 21);
            this.txtNouveauCode.TabIndex = 0;
            this.txtNouveauCode.TextChanged += new System.EventHandler(this.txtNouveauCode_TextChanged);
            // 
            // frmChangerCodeProduit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 132);
            this.Controls.Add(this.txtNouveauCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCodeActuelle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmChangerCodeProduit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Changer de code de produit";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCodeActuelle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNouveauCode;
    }
}
