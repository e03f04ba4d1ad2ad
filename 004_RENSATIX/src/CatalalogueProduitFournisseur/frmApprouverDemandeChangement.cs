/*
 * Shows one pending cancellation or change request on a customer order line and lets the user
 * reject it or go and handle it elsewhere. The constructor stores the request, loads the matching
 * transaction line into detailEnCours, and then fills the read-only fields from both. Rejecting
 * with a required reason saves the request and sends a notification. The contacts and transaction
 * tools open another form modally, reload the request, and close this one once neither pending
 * flag is still set. Two public fields tell the code that opened the form what happened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class frmApprouverDemandeChangement : QRibbonForm
    {
        #region Enums

        /// <summary>
        /// Selects the window title, and whether the desired-quantity panel is shown, which is
        /// hidden for cancellations.
        /// </summary>
        public enum TypeDemande
        {
            annulation,
            changement
        }

        #endregion

        #region Champs

        private TypeDemande typeDeDemande;
        /// <summary>
        /// Replaced by a fresh database read after each modal form closes; detailEnCours is loaded
        /// once and never reloaded.
        /// </summary>
        private Entites.Transaction.Detail.CommandeClient commandeClient;
        private Entites.Transaction.Detail detailEnCours;
        /// <summary>
        /// Public so they can be read after the form closes; they are set to true only when the
        /// request was rejected or its pending flags were cleared through the transaction form.
        /// </summary>
        public bool NotificationTraite;
        public string CommentaireRejet;

        #endregion

        #region Constructeurs

        public frmApprouverDemandeChangement(TypeDemande typeapprobation, Entites.Transaction.Detail.CommandeClient commandeclient)
        {
            InitializeComponent();
            typeDeDemande = typeapprobation;
            commandeClient = commandeclient;
            // Must run before Chargement, which reads detailEnCours for the product, stock,
            // description and quantities.
            detailEnCours = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(commandeclient.IdLigneTransaction);
            ChargerTraduction();
            Chargement();

        }

        #endregion

        #region Méthodes
        /// <summary>
        /// French is the designer default, so only the cancellation title needs setting in French;
        /// a change request keeps the designer title.
        /// </summary>
        private void ChargerTraduction()
        {
            //En français par défaut
            if (typeDeDemande == TypeDemande.annulation)
            {
                this.Text =  "Demande d'annulation";
            }

            if (Langue.IsAnglais())
            {
                #region Form

                if (typeDeDemande == TypeDemande.annulation)
                {
                    this.Text = "Cancellation request";
                }
                else if (typeDeDemande == TypeDemande.changement)
                {
                    this.Text = "Change request";
                }

                #endregion

                #region Toolbar

                qitmApprouver.Title = "Process the request in the transaction";
                qitmRejetter.Title = "Reject the request";
                qitmFermer.Title = "Close";

                label8.Text = "User name";
                label1.Text = "Email";
                label2.Text = "Product code";
                label7.Text = "Stock number";
                label5.Text = "Quantity sold";
                label6.Text = "New quantity";
                label4.Text = "Comment";

                qitmOuvrirTransaction.Title = "Open the transaction";

                label10.Text = "Reason for rejection";

                #endregion

            }
        }

        /// <summary>
        /// The product is read only when IdProduit is above zero, which is false when it is null,
        /// so code and stock stay empty without a product.
        /// </summary>
        private void Chargement()
        {
            if (typeDeDemande == TypeDemande.annulation)
                pnlQteDesire.Visible = false;

            txtUsager.Text = commandeClient.NomUsagerClient;
            txtCourriel.Text = commandeClient.Courriel;

            //Charger le produit
            Entites.Produit produit = null;
            if (detailEnCours.IdProduit > 0)
            {
                produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detailEnCours.IdProduit.Value);
                txtCodeProduit.Text = produit.numero;
            }

            //Charger le stock si present
            Entites.Stock stock = null;
            if (detailEnCours.IdStock > 0 && produit != null)
            {
                var categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                // A stock number is looked up only for categories whose reservation mode generates
                // stock; other lines keep the stock fields hidden.
                if (categorie != null && categorie.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                {
                    stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detailEnCours.IdStock.Value);
                    // A stock numbered 1 or lower leaves the box blank but still visible, because
                    // stock is no longer null.
                    if (stock.numero > 1)
                        txtNoStock.Text = Convert.ToString(stock.numero);
                }
            }

            if (stock == null)
            {
                label7.Visible = false;
                txtNoStock.Visible = false;
            }

            txtDescription.Text = detailEnCours.Description;

            Entites.Mesure mesure = null;
            if (detailEnCours.IdUniteMesure.HasValue)
                mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == detailEnCours.IdUniteMesure.Value);
            // The unit code follows a space, in English when that language is active; without a
            // unit the text ends with the space alone.
            if (txtQteVendue != null)
                txtQteVendue.Text = Methodes.DecimalToString(detailEnCours.QteVendue.Value) + " " + (mesure == null ? string.Empty : (Langue.IsAnglais() ? mesure.CodeAn : mesure.Code));
            // Sold quantity comes from the transaction line, desired quantity and unit from the
            // request, so the two may use different units.
            txtQteVoulue.Text = Methodes.DecimalToString(commandeClient.QteACommander) + " " + commandeClient.UniteMesure;
            txtCommentaire.Text = commandeClient.CommentaireDetaillant;

            if (commandeClient.DateDemandeAjustement.HasValue)
                txtDateDemande.Text = commandeClient.DateDemandeAjustement.Value.ToShortDateString();
        }

        #endregion

        #region Menus

        /// <summary>
        /// The request is reread after the client form closes, so changes made there decide whether
        /// this form stays open. Unlike the transaction handler, this path leaves
        /// NotificationTraite unchanged.
        /// </summary>
        private void qitmContacts_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            //Ouvrir la fiche client
            Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(detailEnCours.IdTransaction, null, null, true);
            Comptabilite.frmClient fiche = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient, null, null, true).Numero, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
            fiche.ShowDialog();

            //Reload de la demande
            commandeClient = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailCommandeClientParIdLigneTransaction(detailEnCours.IdLigneTransaction);

            if (!commandeClient.DemandeAjustement && !commandeClient.DemandeAnnulation)
                Close();
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmApprouver_MenuItemActivated(object sender, QMenuEventArgs e)
        {
        }

        /// <summary>
        /// A blank or whitespace-only reason stops here, with the box tinted and focused;
        /// txtCommentaireRejet_TextChanged restores the normal color once the user types.
        /// </summary>
        private void qitmRejetter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCommentaireRejet.Text))
            {
                txtCommentaireRejet.BackColor = Util.GetCouleurTextbox;
                txtCommentaireRejet.Focus();
                return;
            }

            string message = "Désirez-vous vraiment rejetter la demande en cours? Cette action est irréversible";

            if (Langue.IsAnglais())
            {
                message = "Do you really want to reject the current request? Please note this action is irreversible.";
            }

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Both pending flags are cleared, so the request no longer counts as pending, and the
            // approved flag for the request type is set before Update saves the record.
            commandeClient.IdUsagerApprouve = Auth.Usager.Id;
            commandeClient.DateApprouve = DateTime.Now;
            commandeClient.DemandeAjustement = false;
            commandeClient.DemandeAnnulation = false;

            if (typeDeDemande == TypeDemande.annulation)
                commandeClient.AnnulationApprouve = true;
            else if (typeDeDemande == TypeDemande.changement)
                commandeClient.AjustementApprouve = true;

            commandeClient.Update();

            NotificationTraite = true;
            // Uppercased here and again for the notification call, so both carry the same text.
            CommentaireRejet = txtCommentaireRejet.Text.ToUpper();

            #region Avertir l'utilisateur par notif

            // The false argument and the cancellation test go with the request's ids; a missing
            // client user id is sent as 0.
            CatalogueProduit.UpdateStatutDemandeApprobationClient(commandeClient.IdTransaction, false,
                typeDeDemande == TypeDemande.annulation, txtCommentaireRejet.Text.ToUpper(),
                commandeClient.IdDetailCommandeClient, commandeClient.IdUsagerClient ?? 0);

            #endregion

            Close();
        }

        /// <summary>
        /// The designer wires both the visible process-request tool and the hidden open-transaction
        /// tool to this handler. The transaction form gets the line to change, and this form closes
        /// only if the reloaded request has no pending flag left.
        /// </summary>
        private void qitmOuvrirTransaction_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmTransaction2 caisse = new frmTransaction2(detailEnCours.IdTransaction);
            caisse.IdLigneTransactionAChanger = detailEnCours.IdLigneTransaction;
            caisse.ShowDialog();

            //Reload de la demande
            commandeClient = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailCommandeClientParIdLigneTransaction(detailEnCours.IdLigneTransaction);

            if (!commandeClient.DemandeAjustement && !commandeClient.DemandeAnnulation)
            {
                NotificationTraite = true;
                Close();
            }
        }

        /// <summary>
        /// Undoes the highlight set when a rejection was attempted without a reason.
        /// </summary>
        private void txtCommentaireRejet_TextChanged(object sender, EventArgs e)
        {
            txtCommentaireRejet.BackColor = SystemColors.Window;
        }

        #endregion
    }
}
