namespace RENSATIX
{
    partial class menuNouvelleCompagnie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(menuNouvelleCompagnie));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Info de la société", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Succursale", 6);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Exercice financier", 2);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Grand livre", 1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Modes de paiement", 3);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Termes de paiement", 4);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("Taxes", 5);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("Recevable", 7);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("Payable", 8);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("Paramètres supp.", 9);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem("Catégories de produits", 10);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem("Démarrer nouvelle compagnie", 11);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.qGlobalColorSchemeManager1 = new Qios.DevSuite.Components.QGlobalColorSchemeManager(this.components);
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.lstViewEtapes = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.customPanel2 = new RENSATIX.Flickering.CustomPanel();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1394, 28);
            this.qRibbonCaption1.TabIndex = 37;
            this.qRibbonCaption1.Text = "Assistant - Nouvelle compagnie";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "building.png");
            this.imageList1.Images.SetKeyName(1, "book_open.png");
            this.imageList1.Images.SetKeyName(2, "calendar_view_month.png");
            this.imageList1.Images.SetKeyName(3, "card_bank.png");
            this.imageList1.Images.SetKeyName(4, "calendar.png");
            this.imageList1.Images.SetKeyName(5, "money_dollar.png");
            this.imageList1.Images.SetKeyName(6, "shop.png");
            this.imageList1.Images.SetKeyName(7, "client_account_template.png");
            this.imageList1.Images.SetKeyName(8, "reseller_account.png");
            this.imageList1.Images.SetKeyName(9, "cog.png");
            this.imageList1.Images.SetKeyName(10, "categories.png");
            this.imageList1.Images.SetKeyName(11, "control_play_blue.png");
            // 
            // qGlobalColorSchemeManager1
            // 
            this.qGlobalColorSchemeManager1.Global.CurrentTheme = "VistaBlack";
            this.qGlobalColorSchemeManager1.Global.InheritCurrentThemeFromWindows = false;
            this.qGlobalColorSchemeManager1.Global.RibbonFormBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(70, 70, 70), false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormInactiveBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormInactiveBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBackground1.ColorReference = "@TabPageBackground1";
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBackground2.ColorReference = "@TabPageBackground1";
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("Default", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(202, 202, 202), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(202, 202, 202), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("Default", System.Drawing.Color.FromArgb(235, 234, 226), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(235, 234, 226), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(235, 234, 226), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(235, 234, 226), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("HighContrast", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBackground2.SetColor("HighContrast", System.Drawing.SystemColors.ActiveCaption, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("Default", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabControlBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlBorder.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBackground1.ColorReference = "@TabStripBackground1";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBackground2.ColorReference = "@TabStripBackground2";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("Default", System.Drawing.Color.FromArgb(153, 157, 169), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(153, 157, 169), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(153, 157, 169), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(153, 157, 169), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("HighContrast", System.Drawing.SystemColors.ControlDark, false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(153, 157, 169), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaBlue", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaOlive", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaSilver", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(241, 241, 241), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("Default", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaBlue", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaOlive", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaSilver", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(241, 241, 241), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("Default", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("Default", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(145, 167, 180), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(145, 167, 180), false);
            // 
            // customPanel1
            // 
            this.customPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.customPanel1.Controls.Add(this.lstViewEtapes);
            this.customPanel1.Controls.Add(this.label1);
            this.customPanel1.Controls.Add(this.customPanel2);
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.customPanel1.Location = new System.Drawing.Point(0, 28);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(240, 766);
            this.customPanel1.TabIndex = 38;
            // 
            // lstViewEtapes
            // 
            this.lstViewEtapes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewEtapes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstViewEtapes.HideSelection = false;
            this.lstViewEtapes.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12});
            this.lstViewEtapes.LargeImageList = this.imageList1;
            this.lstViewEtapes.Location = new System.Drawing.Point(21, 57);
            this.lstViewEtapes.MultiSelect = false;
            this.lstViewEtapes.Name = "lstViewEtapes";
            this.lstViewEtapes.Size = new System.Drawing.Size(211, 624);
            this.lstViewEtapes.TabIndex = 1;
            this.lstViewEtapes.TabStop = false;
            this.lstViewEtapes.TileSize = new System.Drawing.Size(180, 42);
            this.lstViewEtapes.UseCompatibleStateImageBehavior = false;
            this.lstViewEtapes.View = System.Windows.Forms.View.Tile;
            this.lstViewEtapes.Click += new System.EventHandler(this.lstViewEtapes_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Étapes";
            // 
            // customPanel2
            // 
            this.customPanel2.BackColor = System.Drawing.SystemColors.HotTrack;
            this.customPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.customPanel2.Location = new System.Drawing.Point(0, 0);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(15, 766);
            this.customPanel2.TabIndex = 2;
            // 
            // menuNouvelleCompagnie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1394, 794);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "menuNouvelleCompagnie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assistant - Nouvelle compagnie";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.menuNouvelleCompagnie_FormClosing);
            this.SizeChanged += new System.EventHandler(this.menuNouvelleCompagnie_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lstViewEtapes;
        private System.Windows.Forms.ImageList imageList1;
        private Qios.DevSuite.Components.QGlobalColorSchemeManager qGlobalColorSchemeManager1;
        private RENSATIX.Flickering.CustomPanel customPanel2;
    }
}
