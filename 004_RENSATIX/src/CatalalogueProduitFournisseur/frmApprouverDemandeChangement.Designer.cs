namespace RENSATIX.CatalalogueProduitFournisseur
{
    partial class frmApprouverDemandeChangement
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmApprouverDemandeChangement));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRejetter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmApprouver = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmOuvrirTransaction = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmContacts = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.txtCourriel = new System.Windows.Forms.TextBox();
            this.txtCodeProduit = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtQteVendue = new System.Windows.Forms.TextBox();
            this.pnlQteDesire = new RENSATIX.Flickering.CustomPanel();
            this.txtQteVoulue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNoStock = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDateDemande = new System.Windows.Forms.TextBox();
            this.txtCommentaireRejet = new System.Windows.Forms.RichTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlQteDesire.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(683, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Tag = "Ajustement";
            this.qRibbonCaption1.Text = "Demande de modification";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(457, 30);
            this.qToolBar1.TabIndex = 311;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmRejetter,
            this.qitmApprouver});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmRejetter
            // 
            this.qitmRejetter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRejetter.Icon")));
            this.qitmRejetter.Title = "Rejeter la demande";
            this.qitmRejetter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRejetter_MenuItemActivated);
            // 
            // qitmApprouver
            // 
            this.qitmApprouver.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmApprouver.Icon")));
            this.qitmApprouver.Title = "Traiter la demande dans la transaction";
            this.qitmApprouver.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmOuvrirTransaction_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(582, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(101, 30);
            this.qToolBar2.TabIndex = 401;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmOuvrirTransaction,
            this.qitmContacts});
            // 
            // qitmOuvrirTransaction
            // 
            this.qitmOuvrirTransaction.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmOuvrirTransaction.Icon")));
            this.qitmOuvrirTransaction.Title = "Ouvrir la transaction";
            this.qitmOuvrirTransaction.Visible = false;
            this.qitmOuvrirTransaction.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmOuvrirTransaction_MenuItemActivated);
            // 
            // qitmContacts
            // 
            this.qitmContacts.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmContacts.Icon")));
            this.qitmContacts.Title = "Contacts";
            this.qitmContacts.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmContacts_MenuItemActivated);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 74);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 15);
            this.label8.TabIndex = 402;
            this.label8.Text = "Nom de l'usager";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 15);
            this.label1.TabIndex = 403;
            this.label1.Text = "Courriel";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 169);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 15);
            this.label2.TabIndex = 404;
            this.label2.Text = "Code de produit";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 15);
            this.label3.TabIndex = 405;
            this.label3.Text = "Description";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 234);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 15);
            this.label4.TabIndex = 406;
            this.label4.Text = "Commentaire";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(15, 256);
            this.txtCommentaire.MaxLength = 255;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.ReadOnly = true;
            this.txtCommentaire.Size = new System.Drawing.Size(322, 115);
            this.txtCommentaire.TabIndex = 407;
            this.txtCommentaire.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 201);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 15);
            this.label5.TabIndex = 408;
            this.label5.Text = "Quantité vendue";
            // 
            // txtUsager
            // 
            this.txtUsager.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtUsager.Location = new System.Drawing.Point(127, 72);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.ReadOnly = true;
            this.txtUsager.Size = new System.Drawing.Size(210, 21);
            this.txtUsager.TabIndex = 409;
            this.txtUsager.TabStop = false;
            // 
            // txtCourriel
            // 
            this.txtCourriel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtCourriel.Location = new System.Drawing.Point(127, 103);
            this.txtCourriel.Name = "txtCourriel";
            this.txtCourriel.ReadOnly = true;
            this.txtCourriel.Size = new System.Drawing.Size(544, 21);
            this.txtCourriel.TabIndex = 410;
            this.txtCourriel.TabStop = false;
            // 
            // txtCodeProduit
            // 
            this.txtCodeProduit.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtCodeProduit.Location = new System.Drawing.Point(127, 166);
            this.txtCodeProduit.Name = "txtCodeProduit";
            this.txtCodeProduit.ReadOnly = true;
            this.txtCodeProduit.Size = new System.Drawing.Size(210, 21);
            this.txtCodeProduit.TabIndex = 411;
            this.txtCodeProduit.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtDescription.Location = new System.Drawing.Point(127, 135);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(544, 21);
            this.txtDescription.TabIndex = 412;
            this.txtDescription.TabStop = false;
            // 
            // txtQteVendue
            // 
            this.txtQteVendue.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtQteVendue.Location = new System.Drawing.Point(127, 198);
            this.txtQteVendue.Name = "txtQteVendue";
            this.txtQteVendue.ReadOnly = true;
            this.txtQteVendue.Size = new System.Drawing.Size(210, 21);
            this.txtQteVendue.TabIndex = 413;
            this.txtQteVendue.TabStop = false;
            this.txtQteVendue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlQteDesire
            // 
            this.pnlQteDesire.Controls.Add(this.txtQteVoulue);
            this.pnlQteDesire.Controls.Add(this.label6);
            this.pnlQteDesire.Location = new System.Drawing.Point(340, 193);
            this.pnlQteDesire.Name = "pnlQteDesire";
            this.pnlQteDesire.Size = new System.Drawing.Size(343, 36);
            this.pnlQteDesire.TabIndex = 414;
            // 
            // txtQteVoulue
            // 
            this.txtQteVoulue.BackColor = System.Drawing.Color.LightGreen;
            this.txtQteVoulue.Location = new System.Drawing.Point(121, 5);
            this.txtQteVoulue.Name = "txtQteVoulue";
            this.txtQteVoulue.ReadOnly = true;
            this.txtQteVoulue.Size = new System.Drawing.Size(210, 21);
            this.txtQteVoulue.TabIndex = 415;
            this.txtQteVoulue.TabStop = false;
            this.txtQteVoulue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 15);
            this.label6.TabIndex = 414;
            this.label6.Text = "Quantité désirée";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(349, 169);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 15);
            this.label7.TabIndex = 415;
            this.label7.Text = "No de stock";
            // 
            // txtNoStock
            // 
            this.txtNoStock.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtNoStock.Location = new System.Drawing.Point(461, 166);
            this.txtNoStock.Name = "txtNoStock";
            this.txtNoStock.ReadOnly = true;
            this.txtNoStock.Size = new System.Drawing.Size(210, 21);
            this.txtNoStock.TabIndex = 416;
            this.txtNoStock.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(349, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 15);
            this.label9.TabIndex = 417;
            this.label9.Text = "Date";
            // 
            // txtDateDemande
            // 
            this.txtDateDemande.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtDateDemande.Location = new System.Drawing.Point(461, 72);
            this.txtDateDemande.Name = "txtDateDemande";
            this.txtDateDemande.ReadOnly = true;
            this.txtDateDemande.Size = new System.Drawing.Size(210, 21);
            this.txtDateDemande.TabIndex = 418;
            this.txtDateDemande.TabStop = false;
            // 
            // txtCommentaireRejet
            // 
            this.txtCommentaireRejet.Location = new System.Drawing.Point(349, 256);
            this.txtCommentaireRejet.MaxLength = 255;
            this.txtCommentaireRejet.Name = "txtCommentaireRejet";
            this.txtCommentaireRejet.Size = new System.Drawing.Size(322, 117);
            this.txtCommentaireRejet.TabIndex = 419;
            this.txtCommentaireRejet.Text = "";
            this.txtCommentaireRejet.TextChanged += new System.EventHandler(this.txtCommentaireRejet_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(349, 234);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 15);
            this.label10.TabIndex = 420;
            this.label10.Text = "Raison du rejet";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label23.Location = new System.Drawing.Point(335, 234);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(20, 17);
            this.label23.TabIndex = 421;
            this.label23.Text = "*";
            // 
            // frmApprouverDemandeChangement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 383);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtCommentaireRejet);
            this.Controls.Add(this.txtDateDemande);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtNoStock);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.pnlQteDesire);
            this.Controls.Add(this.txtQteVendue);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtCodeProduit);
            this.Controls.Add(this.txtCourriel);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.label23);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmApprouverDemandeChangement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Demande de modification";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlQteDesire.ResumeLayout(false);
            this.pnlQteDesire.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmRejetter;
        private Qios.DevSuite.Components.QToolItem qitmApprouver;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmContacts;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label label5;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.TextBox txtCourriel;
        private System.Windows.Forms.TextBox txtCodeProduit;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtQteVendue;
        private RENSATIX.Flickering.CustomPanel pnlQteDesire;
        private System.Windows.Forms.TextBox txtQteVoulue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtNoStock;
        private Qios.DevSuite.Components.QToolItem qitmOuvrirTransaction;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDateDemande;
        private System.Windows.Forms.RichTextBox txtCommentaireRejet;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label23;
    }
}
