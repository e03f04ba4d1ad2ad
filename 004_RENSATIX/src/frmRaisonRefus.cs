/*
 * Collects a written reason for cancelling supply or transfer requests. The constructor used
 * decides whether a list of order products or a list of transfer details is stored. On confirm,
 * each item's request is deleted and a notification with the reason is inserted for the seller of
 * the item's transaction. The form then closes. A blank reason blocks confirmation until the text
 * changes.
 */
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Notification;

namespace RENSATIX
{
    public partial class frmRaisonRefus : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variables privées

        /// <summary>
        /// Only one of these two lists is set, depending on the constructor called. The confirm
        /// handler tests lstACommander first.
        /// </summary>
        List<ProduitACommander> lstACommander;
        List<ProduitATransferer.Detail> lstATransferer;

        #endregion

        #region Constructeur

        /// <summary>
        /// Commande
        /// </summary>
        /// <param name="lst"></param>
        public frmRaisonRefus(List<ProduitACommander> lst)
        {
            // Translation runs after InitializeComponent so the designer's French titles exist to
            // be overwritten.
            InitializeComponent();
            ChargerTraduction();

            //--
            lstACommander = lst;
        }

        /// <summary>
        /// Transfert
        /// </summary>
        /// <param name="lst"></param>
        public frmRaisonRefus(List<ProduitATransferer.Detail> lst)
        {
            InitializeComponent();
            ChargerTraduction();

            //--
            lstATransferer = lst;
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Cancel request";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Send notification to salesperson";
            }
        }

        #endregion

        #region Evénement

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Whitespace-only text counts as blank. The box is highlighted and the form stays
            // open. txtCommentaire_TextChanged restores the colour on the next edit.
            if (string.IsNullOrWhiteSpace(txtCommentaire.Text))
            {
                txtCommentaire.BackColor = Util.GetCouleurTextbox;
                return;
            }

            //--
            if (lstACommander != null)
            {
                foreach (ProduitACommander item in lstACommander)
                {
                    // The request is deleted before the notification is built. The line and
                    // transaction are still read by id afterward.
                    item.DeleteDemande();

                    // The line is loaded to get its IdTransaction and Description. The transaction
                    // supplies the seller, reference and branch.
                    Entites.Transaction.Detail ligne = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(item.IdLigneTransaction);
                    Entites.Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(ligne.IdTransaction);

                    Notification notif = new Notification();
                    notif.AGroupeUsager = GroupNotification.aucun;
                    // The recipient is the transaction's seller as an individual, with no user
                    // group.
                    notif.AUsager = transaction.IdUsagerVendeur;

                    // Message language follows the current interface language, for example
                    // "Cancellation of a supply request : <description> | <trimmed reason>".
                    if (Langue.IsAnglais())
                        notif.Commentaire = string.Format("Cancellation of a supply request : {0} | {1}", ligne.Description, txtCommentaire.Text.Trim());
                    else
                        notif.Commentaire = string.Format("Annulation d'une demande à l'approvisionnement : {0} | {1}", ligne.Description, txtCommentaire.Text.Trim());

                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    // new DateTime(1, 1, 1) equals DateTime.MinValue. Together with the zero Lu,
                    // LuPar and TraitePar and Traite false, the new notification has no read or
                    // processed values set.
                    notif.DateLu = new DateTime(1, 1, 1);
                    notif.datePrevue = new DateTime(1, 1, 1);
                    notif.DateTraite = new DateTime(1, 1, 1);
                    notif.DeUsager = Auth.Usager.Id;
                    notif.idLigneTransaction = ligne.IdLigneTransaction;
                    notif.Lu = 0;
                    notif.LuPar = 0;
                    notif.numReference = transaction.Reference.ToString();
                    notif.Traite = false;
                    notif.TraitePar = 0;
                    notif.typeNotification = TypeNotification.commandeAnnulee;
                    notif.IdSuccursale = transaction.IdSuccursale;

                    // One notification is inserted per item, so three cancelled items produce
                    // three notifications.
                    notif.Insert(true);
                }
            }
            else if (lstATransferer != null)
            {
                foreach (var item in lstATransferer)
                {
                    item.DeleteDemande();

                    // Transfer details carry IdTransaction directly, so no line lookup is needed
                    // here.
                    Entites.Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(item.IdTransaction);

                    Notification notif = new Notification();
                    notif.AGroupeUsager = GroupNotification.aucun;
                    notif.AUsager = transaction.IdUsagerVendeur;

                    if (Langue.IsAnglais())
                        notif.Commentaire = string.Format("Cancellation of a transfer request : {0} | {1}", item.Description, txtCommentaire.Text.Trim());
                    else
                        notif.Commentaire = string.Format("Annulation d'une demande de transfert : {0} | {1}", item.Description, txtCommentaire.Text.Trim());

                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DateLu = new DateTime(1, 1, 1);
                    notif.datePrevue = new DateTime(1, 1, 1);
                    notif.DateTraite = new DateTime(1, 1, 1);
                    notif.DeUsager = Auth.Usager.Id;
                    notif.idLigneTransaction = item.IdLigneTransaction;
                    notif.Lu = 0;
                    notif.LuPar = 0;
                    notif.numReference = transaction.Reference.ToString();
                    notif.Traite = false;
                    notif.TraitePar = 0;
                    // It mirrors the order branch except for this type and the transfer message
                    // text.
                    notif.typeNotification = TypeNotification.transfertAnnule;
                    notif.IdSuccursale = transaction.IdSuccursale;

                    notif.Insert(true);
                }
            }

            //--
            Close();
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Closing here deletes no request and sends no notification.
            Close();
        }

        private void txtCommentaire_TextChanged(object sender, EventArgs e)
        {
            // Resets the highlight set by the blank-reason check to the standard window colour.
            txtCommentaire.BackColor = System.Drawing.SystemColors.Window;
        }

        #endregion
    }
}
