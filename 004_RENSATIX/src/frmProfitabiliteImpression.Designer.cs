namespace RENSATIX
{
    partial class frmProfitabiliteImpression
    {
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private System.Windows.Forms.RadioButton rdnPortrait;
        private System.Windows.Forms.RadioButton rdnPaysage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTrierPar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox lstBoxColonnes;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmExporterExcel;
        private Qios.DevSuite.Components.QToolItem qitmExporterPdf;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfitabiliteImpression));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.rdnPortrait = new System.Windows.Forms.RadioButton();
            this.rdnPaysage = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTrierPar = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstBoxColonnes = new System.Windows.Forms.CheckedListBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmExporterExcel = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmExporterPdf = new Qios.DevSuite.Components.QToolItem(this.components);
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(561, 28);
            this.qRibbonCaption1.TabIndex = 138;
            this.qRibbonCaption1.Text = "Paramètres impression / exportation";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Location = new System.Drawing.Point(-1, 27);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(91, 30);
            this.qtbASQuitter.TabIndex = 141;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // rdnPortrait
            // 
            this.rdnPortrait.AutoSize = true;
            this.rdnPortrait.Location = new System.Drawing.Point(102, 129);
            this.rdnPortrait.Name = "rdnPortrait";
            this.rdnPortrait.Size = new System.Drawing.Size(64, 19);
            this.rdnPortrait.TabIndex = 157;
            this.rdnPortrait.Text = "Portrait";
            this.rdnPortrait.UseVisualStyleBackColor = true;
            // 
            // rdnPaysage
            // 
            this.rdnPaysage.AutoSize = true;
            this.rdnPaysage.Checked = true;
            this.rdnPaysage.Location = new System.Drawing.Point(10, 129);
            this.rdnPaysage.Name = "rdnPaysage";
            this.rdnPaysage.Size = new System.Drawing.Size(72, 19);
            this.rdnPaysage.TabIndex = 156;
            this.rdnPaysage.TabStop = true;
            this.rdnPaysage.Text = "Paysage";
            this.rdnPaysage.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 15);
            this.label4.TabIndex = 155;
            this.label4.Text = "Orientation";
            // 
            // lblTrierPar
            // 
            this.lblTrierPar.AutoSize = true;
            this.lblTrierPar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTrierPar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrierPar.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTrierPar.Location = new System.Drawing.Point(7, 85);
            this.lblTrierPar.Name = "lblTrierPar";
            this.lblTrierPar.Size = new System.Drawing.Size(41, 15);
            this.lblTrierPar.TabIndex = 154;
            this.lblTrierPar.Text = "label3";
            this.lblTrierPar.Click += new System.EventHandler(this.lblTrierPar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 15);
            this.label2.TabIndex = 153;
            this.label2.Text = "Trier par";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 162);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 15);
            this.label1.TabIndex = 152;
            this.label1.Text = "Inclure / Exclure";
            // 
            // lstBoxColonnes
            // 
            this.lstBoxColonnes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lstBoxColonnes.CheckOnClick = true;
            this.lstBoxColonnes.ColumnWidth = 200;
            this.lstBoxColonnes.FormattingEnabled = true;
            this.lstBoxColonnes.Location = new System.Drawing.Point(7, 178);
            this.lstBoxColonnes.MultiColumn = true;
            this.lstBoxColonnes.Name = "lstBoxColonnes";
            this.lstBoxColonnes.Size = new System.Drawing.Size(547, 148);
            this.lstBoxColonnes.TabIndex = 151;
            this.lstBoxColonnes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstBoxColonnes_ItemCheck);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(96, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(197, 30);
            this.qToolBar1.TabIndex = 158;
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImprimer});
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Générer à l\'écran / Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(299, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(250, 30);
            this.qToolBar2.TabIndex = 159;
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmExporterExcel,
            this.qitmExporterPdf});
            // 
            // qitmExporterExcel
            // 
            this.qitmExporterExcel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExporterExcel.Icon")));
            this.qitmExporterExcel.Title = "Exporter en Excel";
            this.qitmExporterExcel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmExporterExcel_MenuItemActivated);
            // 
            // qitmExporterPdf
            // 
            this.qitmExporterPdf.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExporterPdf.Icon")));
            this.qitmExporterPdf.Title = "Exporter en Pdf";
            this.qitmExporterPdf.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmExporterPdf_MenuItemActivated);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(192, 78);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.Step = 1;
            this.progressBarControl1.Size = new System.Drawing.Size(362, 18);
            this.progressBarControl1.TabIndex = 160;
            this.progressBarControl1.Visible = false;
            // 
            // frmProfitabiliteImpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 333);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.rdnPortrait);
            this.Controls.Add(this.rdnPaysage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblTrierPar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBoxColonnes);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbASQuitter);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmProfitabiliteImpression";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramètres impression / exportation";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
