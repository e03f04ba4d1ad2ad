namespace RENSATIX
{
    partial class frmNotifRetourMarchandise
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotifRetourMarchandise));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRequisition = new System.Windows.Forms.Button();
            this.btnRelocaliser = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblQteRetourne = new System.Windows.Forms.Label();
            this.btnTransferer = new System.Windows.Forms.Button();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.lblInfoRelocalisation = new System.Windows.Forms.Label();
            this.btnModifierBonCommande = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(675, 28);
            this.qRibbonCaption1.TabIndex = 21;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Retour de marchandise";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(651, 23);
            this.label1.TabIndex = 22;
            this.label1.Text = "Désirez-vous démarrer un bon de retour ou relocaliser le stock retourné?";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRequisition
            // 
            this.btnRequisition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRequisition.FlatAppearance.BorderSize = 0;
            this.btnRequisition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRequisition.Image = ((System.Drawing.Image)(resources.GetObject("btnRequisition.Image")));
            this.btnRequisition.Location = new System.Drawing.Point(190, 229);
            this.btnRequisition.Name = "btnRequisition";
            this.btnRequisition.Size = new System.Drawing.Size(147, 44);
            this.btnRequisition.TabIndex = 23;
            this.btnRequisition.Text = "Démarrer un bon de retour";
            this.btnRequisition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRequisition.UseVisualStyleBackColor = true;
            this.btnRequisition.Click += new System.EventHandler(this.btnRequisition_Click);
            // 
            // btnRelocaliser
            // 
            this.btnRelocaliser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRelocaliser.FlatAppearance.BorderSize = 0;
            this.btnRelocaliser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRelocaliser.Image = ((System.Drawing.Image)(resources.GetObject("btnRelocaliser.Image")));
            this.btnRelocaliser.Location = new System.Drawing.Point(343, 229);
            this.btnRelocaliser.Name = "btnRelocaliser";
            this.btnRelocaliser.Size = new System.Drawing.Size(147, 44);
            this.btnRelocaliser.TabIndex = 24;
            this.btnRelocaliser.Text = "Relocaliser le retour";
            this.btnRelocaliser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelocaliser.UseVisualStyleBackColor = true;
            this.btnRelocaliser.Click += new System.EventHandler(this.btnRelocaliser_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnnuler.FlatAppearance.BorderSize = 0;
            this.btnAnnuler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnnuler.Image = ((System.Drawing.Image)(resources.GetObject("btnAnnuler.Image")));
            this.btnAnnuler.Location = new System.Drawing.Point(69, 229);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(109, 44);
            this.btnAnnuler.TabIndex = 25;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(12, 72);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(651, 21);
            this.lblInfo.TabIndex = 26;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblInfo.Click += new System.EventHandler(this.lblInfo_Click);
            // 
            // lblQteRetourne
            // 
            this.lblQteRetourne.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteRetourne.Location = new System.Drawing.Point(13, 98);
            this.lblQteRetourne.Name = "lblQteRetourne";
            this.lblQteRetourne.Size = new System.Drawing.Size(651, 21);
            this.lblQteRetourne.TabIndex = 27;
            this.lblQteRetourne.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnTransferer
            // 
            this.btnTransferer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransferer.FlatAppearance.BorderSize = 0;
            this.btnTransferer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransferer.Image = ((System.Drawing.Image)(resources.GetObject("btnTransferer.Image")));
            this.btnTransferer.Location = new System.Drawing.Point(496, 229);
            this.btnTransferer.Name = "btnTransferer";
            this.btnTransferer.Size = new System.Drawing.Size(109, 44);
            this.btnTransferer.TabIndex = 28;
            this.btnTransferer.Text = "Transférer";
            this.btnTransferer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTransferer.UseVisualStyleBackColor = true;
            this.btnTransferer.Click += new System.EventHandler(this.btnTransferer_Click);
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommentaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCommentaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCommentaire.Location = new System.Drawing.Point(15, 122);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.ReadOnly = true;
            this.txtCommentaire.Size = new System.Drawing.Size(648, 75);
            this.txtCommentaire.TabIndex = 29;
            this.txtCommentaire.Text = "";
            // 
            // lblInfoRelocalisation
            // 
            this.lblInfoRelocalisation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoRelocalisation.Location = new System.Drawing.Point(13, 205);
            this.lblInfoRelocalisation.Name = "lblInfoRelocalisation";
            this.lblInfoRelocalisation.Size = new System.Drawing.Size(651, 21);
            this.lblInfoRelocalisation.TabIndex = 30;
            this.lblInfoRelocalisation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnModifierBonCommande
            // 
            this.btnModifierBonCommande.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModifierBonCommande.FlatAppearance.BorderSize = 0;
            this.btnModifierBonCommande.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifierBonCommande.Image = ((System.Drawing.Image)(resources.GetObject("btnModifierBonCommande.Image")));
            this.btnModifierBonCommande.Location = new System.Drawing.Point(190, 229);
            this.btnModifierBonCommande.Name = "btnModifierBonCommande";
            this.btnModifierBonCommande.Size = new System.Drawing.Size(147, 44);
            this.btnModifierBonCommande.TabIndex = 31;
            this.btnModifierBonCommande.Text = "Modifier le bon de commande";
            this.btnModifierBonCommande.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModifierBonCommande.UseVisualStyleBackColor = true;
            this.btnModifierBonCommande.Visible = false;
            this.btnModifierBonCommande.Click += new System.EventHandler(this.btnModifierBonCommande_Click);
            // 
            // frmNotifRetourMarchandise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 294);
            this.Controls.Add(this.btnModifierBonCommande);
            this.Controls.Add(this.lblInfoRelocalisation);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnRelocaliser);
            this.Controls.Add(this.btnRequisition);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.lblQteRetourne);
            this.Controls.Add(this.btnTransferer);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmNotifRetourMarchandise";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retour de marchandise";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRequisition;
        private System.Windows.Forms.Button btnRelocaliser;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblQteRetourne;
        private System.Windows.Forms.Button btnTransferer;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label lblInfoRelocalisation;
        private System.Windows.Forms.Button btnModifierBonCommande;
    }
}
