namespace RENSATIX
{
    partial class frmGenererSoumissionImpression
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenererSoumissionImpression));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lstBoxColonnes = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(449, 28);
            this.qRibbonCaption1.TabIndex = 139;
            this.qRibbonCaption1.Text = "Paramètres impression / exportation";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Location = new System.Drawing.Point(0, 27);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(84, 30);
            this.qtbASQuitter.TabIndex = 142;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Annuler";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(104, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(197, 30);
            this.qToolBar1.TabIndex = 159;
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImprimer});
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Générer à l'écran / Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 15);
            this.label1.TabIndex = 161;
            this.label1.Text = "Inclure / Exclure";
            // 
            // lstBoxColonnes
            // 
            this.lstBoxColonnes.CheckOnClick = true;
            this.lstBoxColonnes.ColumnWidth = 200;
            this.lstBoxColonnes.FormattingEnabled = true;
            this.lstBoxColonnes.Location = new System.Drawing.Point(12, 90);
            this.lstBoxColonnes.MultiColumn = true;
            this.lstBoxColonnes.Name = "lstBoxColonnes";
            this.lstBoxColonnes.Size = new System.Drawing.Size(427, 132);
            this.lstBoxColonnes.TabIndex = 160;
            // 
            // frmGenererSoumissionImpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 255);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBoxColonnes);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbASQuitter);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmGenererSoumissionImpression";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramètres impression / exportation";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox lstBoxColonnes;
    }
}
