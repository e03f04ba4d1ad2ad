namespace RENSATIX
{
    partial class frmCommentaireEtPiece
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommentaireEtPiece));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAjouterPiece = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.txtPiece = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSupprimerPiece = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(440, 28);
            this.qRibbonCaption1.TabIndex = 101;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Note et pièces";
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Controls.Add(this.qToolBar3);
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qToolBarHost1.Size = new System.Drawing.Size(440, 34);
            this.qToolBarHost1.TabIndex = 102;
            this.qToolBarHost1.TabStop = false;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(2, 2);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(288, 30);
            this.qToolBar3.TabIndex = 99;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer,
            this.qitmAjouterPiece});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = RENSATIX.Strings.en_CA.ModifDetailCoupe.Annuler;
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = RENSATIX.Strings.en_CA.ModifDetailCoupe.Confirmer;
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // qitmAjouterPiece
            // 
            this.qitmAjouterPiece.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterPiece.Icon")));
            this.qitmAjouterPiece.Title = RENSATIX.Strings.en_CA.ModifDetailCoupe.AjouterPiece;
            this.qitmAjouterPiece.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterPiece_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 15);
            this.label1.TabIndex = 103;
            this.label1.Text = "Note / Détails";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommentaire.Location = new System.Drawing.Point(12, 86);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(380, 73);
            this.txtCommentaire.TabIndex = 0;
            this.txtCommentaire.Text = "";
            // 
            // txtPiece
            // 
            this.txtPiece.BackColor = System.Drawing.SystemColors.Window;
            this.txtPiece.Location = new System.Drawing.Point(12, 184);
            this.txtPiece.Name = "txtPiece";
            this.txtPiece.ReadOnly = true;
            this.txtPiece.Size = new System.Drawing.Size(380, 61);
            this.txtPiece.TabIndex = 1;
            this.txtPiece.TabStop = false;
            this.txtPiece.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 169);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 15);
            this.label2.TabIndex = 105;
            this.label2.Text = "Pièces";
            // 
            // btnSupprimerPiece
            // 
            this.btnSupprimerPiece.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupprimerPiece.FlatAppearance.BorderSize = 0;
            this.btnSupprimerPiece.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupprimerPiece.Image = ((System.Drawing.Image)(resources.GetObject("btnSupprimerPiece.Image")));
            this.btnSupprimerPiece.Location = new System.Drawing.Point(398, 195);
            this.btnSupprimerPiece.Name = "btnSupprimerPiece";
            this.btnSupprimerPiece.Size = new System.Drawing.Size(35, 40);
            this.btnSupprimerPiece.TabIndex = 106;
            this.btnSupprimerPiece.TabStop = false;
            this.btnSupprimerPiece.UseVisualStyleBackColor = true;
            this.btnSupprimerPiece.Click += new System.EventHandler(this.btnSupprimerPiece_Click);
            // 
            // frmCommentaireEtPiece
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 249);
            this.Controls.Add(this.btnSupprimerPiece);
            this.Controls.Add(this.txtPiece);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmCommentaireEtPiece";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Note et pièces";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.RichTextBox txtPiece;
        private System.Windows.Forms.Label label2;
        private Qios.DevSuite.Components.QToolItem qitmAjouterPiece;
        private System.Windows.Forms.Button btnSupprimerPiece;
    }
}
