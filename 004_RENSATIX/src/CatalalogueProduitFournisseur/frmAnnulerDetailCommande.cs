/*
 * Collects a reason for cancelling an order item. The constructor builds the French controls, then
 * swaps in English texts when Langue reports English. The send button sets ContinuerAnnulation and
 * stores the upper-cased comment before closing; the quit button closes without setting either, so
 * callers read both fields once the form closes.
 */
namespace RENSATIX.CatalalogueProduitFournisseur
{
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class frmAnnulerDetailCommande : QRibbonForm
    {
        /// <summary>
        /// Stays null unless the send button is used.
        /// </summary>
        public string CommentaireEcrit;
        /// <summary>
        /// Remains false when the form is closed by the quit button or the window's own close box.
        /// </summary>
        public bool ContinuerAnnulation = false;
        private IContainer components = null;
        private Label label1;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmContinuer;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private RichTextBox txtCommentaire;

        public frmAnnulerDetailCommande()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, which assigns the French texts this method
            // overwrites.
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Cancel order item";
                label1.Text = "Provide a reason for cancelling this item to the supplier";
                qitmQuit.Title = "Quit";
                qitmContinuer.Title = "Send a cancellation request";
            }
        }

        private void Chargement()
        {
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void qitmContinuer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.ContinuerAnnulation = true;
            // An empty box still counts as a send and yields an empty string.
            CommentaireEcrit = txtCommentaire.Text.ToUpper();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAnnulerDetailCommande));
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmQuit = new QToolItem(this.components);
            this.qitmContinuer = new QToolItem(this.components);
            this.txtCommentaire = new RichTextBox();
            this.label1 = new Label();
            ((ISupportInitialize)this.qRibbonCaption1).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(487, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Tag = "Ajustement";
            this.qRibbonCaption1.Text = "Annuler l'item de la commande";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(306, 30);
            this.qToolBar1.TabIndex = 3;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] {
            this.qitmQuit,
            this.qitmContinuer});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuit.Icon");
            this.qitmQuit.ItemName = "qQuitter";
            this.qitmQuit.Title = "Quitter";
            this.qitmQuit.MenuItemActivated += new QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmContinuer
            // 
            this.qitmContinuer.Icon = (System.Drawing.Icon)resources.GetObject("qitmContinuer.Icon");
            this.qitmContinuer.ItemName = "qEnregistrer";
            this.qitmContinuer.Title = "Envoyer la demande d'annulation";
            this.qitmContinuer.MenuItemActivated += new QMenuEventHandler(this.qitmContinuer_MenuItemActivated);
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(14, 102);
            this.txtCommentaire.MaxLength = 255;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(460, 210);
            this.txtCommentaire.TabIndex = 6;
            this.txtCommentaire.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(404, 17);
            this.label1.TabIndex = 5;
            this.label1.Tag = "CommentaireAjustement";
            this.label1.Text = "Veuillez fournir une raison d'annulation au fournisseur";
            // 
            // frmAnnulerDetailCommande
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 320);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frmAnnulerDetailCommande";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Annuler l'item de la commande";
            ((ISupportInitialize)this.qRibbonCaption1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
