/*
 * Collects a free-text comment in a small dialog that serves three callers, chosen by the
 * AppelePar value given to the constructor. The constructor applies the English texts first, then
 * Chargement adjusts the title, labels and length limit for the chosen mode, so mode texts
 * override the generic ones. On Save the trimmed text goes to commentaireEcrit, and in
 * profitability mode also to the transaction detail, while Quit sets it to null. Rejection mode
 * will not close on a blank reason.
 */
using System;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmCommentaireAjustement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Starts null, is set by Save to the trimmed text and is reset to null by Quit.
        /// </summary>
        public String commentaireEcrit;
        private AppelePar appelePar;
        /// <summary>
        /// Set only by the second constructor; while it is null, the profitability prefill and the
        /// save-back are both skipped.
        /// </summary>
        Detail dtlTransac;
        public enum AppelePar
        {
            ajustement,
            profitabilite,
            approbationProduitMarchand
        }

        public frmCommentaireAjustement(AppelePar appelePar)
        {
            this.InitializeComponent();
            // Runs before appelePar is set and before Chargement, so the mode-specific titles set
            // in Chargement replace these generic ones.
            this.ChargerTraduction();
            this.appelePar = appelePar;
            this.Chargement();
        }

        public frmCommentaireAjustement(AppelePar appelePar , Detail dtlTransac)
        {
            this.InitializeComponent();
            this.ChargerTraduction();
            this.appelePar = appelePar;
            this.dtlTransac = dtlTransac;
            this.Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Adjustment";
                this.qitmQuit.Title = "Close";
                this.qitmEnregistrer.Title = "Save";
                this.label1.Text = "Please write a comment";
            }
        }

        /// <summary>
        /// The ajustement mode has no branch here, so it keeps the designer's 255-character limit
        /// and the generic texts.
        /// </summary>
        private void Chargement()
        {
            if (appelePar == AppelePar.profitabilite)
            {
                if (Langue.IsAnglais())
                    this.Text = "Profitability";
                else
                    this.Text = "Profitabilité";

                this.txtCommentaire.MaxLength = 500;

                // A stored comment that is whitespace only is not copied, so the box stays empty.
                if (this.dtlTransac != null && !string.IsNullOrWhiteSpace(this.dtlTransac.CommentaireProfitabilite))
                    this.txtCommentaire.Text = dtlTransac.CommentaireProfitabilite;
            }
            else if (appelePar == AppelePar.approbationProduitMarchand)
            {
                if (Langue.IsAnglais())
                    this.Text = "Merchant product";
                else
                    this.Text = "Produit marchand";

                // Quit is shown as Cancel in this mode only.
                if (Langue.IsAnglais())
                    this.qitmQuit.Title = "Cancel";
                else
                    this.qitmQuit.Title = "Annuler";
                if (Langue.IsAnglais())
                    this.label1.Text = "Please provide a reason";
                else
                    this.label1.Text = "Veuillez fournir une raison";

                this.txtCommentaire.MaxLength = 500;
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Null, rather than the empty string that Save can leave, marks that the dialog was
            // left without saving.
            this.commentaireEcrit = null;

            this.Close();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The blank check below applies only to the other mode, so profitability always saves
            // and closes, even when the text is empty.
            if(appelePar == AppelePar.profitabilite && this.dtlTransac != null)
                this.dtlTransac.UpdateCommentaireProfitabilite(this.txtCommentaire.Text.Trim());

            // Assigned before validation, so a rejected blank reason still leaves an empty string
            // here while the form stays open.
            this.commentaireEcrit = this.txtCommentaire.Text.Trim();
            
            // For example, a reason of three spaces trims to an empty string, so the message is
            // shown and Close is skipped.
            if(appelePar == AppelePar.approbationProduitMarchand && string.IsNullOrWhiteSpace(commentaireEcrit))
            {
                string MessageInformation = "";
                if(Langue.IsAnglais())
                    MessageInformation = "You must provide a reason for rejecting this product";
                else
                    MessageInformation = "Vous devez fournir une raison pour le rejet de ce produit";

                MessageBox.Show(MessageInformation,"Attention");
            }
            else
                this.Close();
        }
    }
}
