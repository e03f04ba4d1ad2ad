using RENSATIX.Strings.en_CA;

namespace RENSATIX
{
    partial class frmSelectionnerImage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionnerImage));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgLstPhotoEnLigne = new System.Windows.Forms.ImageList(this.components);
            this.lstViewImgEnLigne = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmTeleverserImage = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTeleverserViaURL = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(694, 28);
            this.qRibbonCaption1.TabIndex = 3;
            this.qRibbonCaption1.Text = "Sélectionner une image";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(178, 30);
            this.qToolBar1.TabIndex = 4;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmSelectionner});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = ConsultationEtAjustement.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Enabled = false;
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // imgLstPhotoEnLigne
            // 
            this.imgLstPhotoEnLigne.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstPhotoEnLigne.ImageSize = new System.Drawing.Size(96, 96);
            this.imgLstPhotoEnLigne.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lstViewImgEnLigne
            // 
            this.lstViewImgEnLigne.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lstViewImgEnLigne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstViewImgEnLigne.HideSelection = false;
            this.lstViewImgEnLigne.LargeImageList = this.imgLstPhotoEnLigne;
            this.lstViewImgEnLigne.Location = new System.Drawing.Point(12, 102);
            this.lstViewImgEnLigne.MultiSelect = false;
            this.lstViewImgEnLigne.Name = "lstViewImgEnLigne";
            this.lstViewImgEnLigne.Size = new System.Drawing.Size(670, 250);
            this.lstViewImgEnLigne.TabIndex = 121;
            this.lstViewImgEnLigne.TabStop = false;
            this.lstViewImgEnLigne.UseCompatibleStateImageBehavior = false;
            this.lstViewImgEnLigne.SelectedIndexChanged += new System.EventHandler(this.lstViewImgEnLigne_SelectedIndexChanged);
            this.lstViewImgEnLigne.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstViewImgEnLigne_MouseDoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 15);
            this.label1.TabIndex = 122;
            this.label1.Text = "Images du produit";
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(183, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(372, 30);
            this.qToolBar2.TabIndex = 123;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmTeleverserImage,
            this.qitmTeleverserViaURL});
            // 
            // qitmTeleverserImage
            // 
            this.qitmTeleverserImage.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTeleverserImage.Icon")));
            this.qitmTeleverserImage.Title = "Téléverser nouvelle image";
            this.qitmTeleverserImage.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTeleverserImage_MenuItemActivated);
            // 
            // qitmTeleverserViaURL
            // 
            this.qitmTeleverserViaURL.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTeleverserViaURL.Icon")));
            this.qitmTeleverserViaURL.Title = "Enregistrer l'URL d'une image";
            this.qitmTeleverserViaURL.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTeleverserViaURL_MenuItemActivated);
            // 
            // frmSelectionnerImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 364);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstViewImgEnLigne);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSelectionnerImage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélectionner une image";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.ImageList imgLstPhotoEnLigne;
        private System.Windows.Forms.ListView lstViewImgEnLigne;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmTeleverserImage;
        private Qios.DevSuite.Components.QToolItem qitmTeleverserViaURL;
    }
}
