namespace RENSATIX
{
    partial class frmChangerDeDate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangerDeDate));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dtpDate = new ControlesRensatix.ChoixDate();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(217, 23);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.Tag = "";
            this.qRibbonCaption1.Text = "Changer de date";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBar1.Location = new System.Drawing.Point(0, 23);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(217, 30);
            this.qToolBar1.TabIndex = 103;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmConfirmer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.ItemName = "qQuitter";
            this.qitmQuitter.Title = "Annuler";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.ItemName = "Confirmer";
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = new System.DateTime(2015, 8, 12, 0, 0, 0, 0);
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(40, 73);
            this.dtpDate.MinimumSize = new System.Drawing.Size(20, 20);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(146, 20);
            this.dtpDate.TabIndex = 104;
            // 
            // frmChangerDeDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(217, 105);
            this.ControlBox = false;
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmChangerDeDate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Changer de date";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private ControlesRensatix.ChoixDate dtpDate;
    }
}
