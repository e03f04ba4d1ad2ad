/*
 * Handles clicks on the supplier purchase order's item grid, and acts according to the clicked
 * column. A description cell enters edit mode, a product cell opens the inventory card, and a
 * required-date cell clears or withdraws supplier change or cancellation notifications. A delete
 * cell removes the order line after a series of blocking checks and confirmations, and when a
 * catalogue module is active the supplier is asked first, which may turn the deletion into a
 * cancellation request. A deleted line then triggers cleanup of the linked sale line, stock,
 * reminders and CRM note. Every query runs through one Connexion opened at the start, and paths
 * that carry on end by saving the order and refreshing the form on that same connection.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CatalalogueProduitFournisseur;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Bon de commande pour les fournisseurs avec les détails des commandes.
    /// </summary>
    public partial class frmBonDeCommande : QRibbonForm
    {
        #region Événements

        /// <summary>
        /// Évènement sur cellule cliquée
        /// </summary>
        /// <param name="sender">Objet source</param>
        /// <param name="e">Argument</param>
        private void dgvItem_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only data rows that exist in detailsCommande are handled; header clicks (RowIndex
            // -1) and grid rows beyond the list's count do nothing.
            if (e.RowIndex > -1 && e.RowIndex < detailsCommande.Count)
            {
                // detailsCommande and dgvItem rows share the same indexes; the unsaved-line branch
                // below removes at this index from both so they stay aligned.
                var detail = detailsCommande[e.RowIndex];

                //Si c'est un item qui dit que la commande est entièrement recu, alors ne pas faire les actions suivantes
                if (detail.TypeDeLigne == DetailCommande.TypeLigne.instruction || detail.TypeDeLigne == DetailCommande.TypeLigne.supprime)
                    return;


                // Only four columns react: supprimer, produit, description and ColDateReq; any
                // other column returns before a connection is created.
                if (e.ColumnIndex != supprimer.Index && e.ColumnIndex != produit.Index && e.ColumnIndex != description.Index && e.ColumnIndex != ColDateReq.Index || e.RowIndex == -1)
                {
                    return;
                }
                else
                {
                    // One connection serves every query and update for this click. Returns inside
                    // the using block still dispose it, and the explicit Close/Dispose calls below
                    // run before the block's own disposal.
                    using (Connexion con = new Connexion(true))
                    {
                        // Every data call below is handed con.MySqlCommande, so the connection is
                        // opened once here, before any of them runs.
                        con.MySqlCommande.Connection.Open();

                        if (e.ColumnIndex == description.Index)
                        {
                            // The description cell is editable only while its back colour is
                            // GradientInactiveCaption; any other colour means the click is
                            // ignored.
                            if (dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor != SystemColors.GradientInactiveCaption)
                                return;

                            // BeginEdit(false) starts editing without selecting the whole cell
                            // text. The return skips the order save and refresh at the end of the
                            // handler.
                            dgvItem.BeginEdit(false);
                            return;
                        }
                        else if (e.ColumnIndex == produit.Index)
                        {
                            frmFicheInventaire fiche;

                            // Users with the Ajustement permission get the inventory card in
                            // adjustment mode, others in consultation mode.
                            if (Auth.Usager.Permissions.Ajustement)
                                fiche = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                            else
                                fiche = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);

                            // A line without a stock record (idStock 0 or less) opens the card on
                            // the product only; otherwise the stock number is looked up and passed
                            // as text.
                            if (detail.idStock > 0)
                                fiche.StockSelectionne = Stock.GetNumeroParId(detail.idStock) + "";

                            fiche.ProduitSelectionne = Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(detail.idProduit);
                            // Shown non-modally under the same MDI parent, so the handler carries
                            // on to the order save and refresh while the card stays open.
                            fiche.MdiParent = MdiParent;
                            fiche.Show();
                        }
                        else if (e.ColumnIndex == ColDateReq.Index)
                        {
                            // Notifications on the required-date cell are handled only when a
                            // catalogue module is active. Otherwise the else below closes the
                            // connection and returns without saving.
                            if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif
                                || Singleton.GetInstance.GetModuleCatalogueInterneActif)
                            {
                                // For a rejected modification or cancellation, the stored
                                // request's rejection comment is shown. The user may then clear
                                // the notification, which resets both the grid line and the stored
                                // request to na.
                                if (detail.StatutDemande == DetailCommande.DemandeModification.StatutDemande.annulationrejette ||
                                    detail.StatutDemande == DetailCommande.DemandeModification.StatutDemande.modificationrejette)
                                {
                                    DetailCommande.DemandeModification demande = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetDetailCommandeDemandeParId(
                                        con.MySqlCommande, detail.idLigneCommande);

                                    // Without a stored request, or with a blank rejection comment,
                                    // nothing is shown and the status stays as it is.
                                    if (demande != null && !string.IsNullOrWhiteSpace(demande.CommentaireRejet))
                                    {
                                        string msg = demande.CommentaireRejet;
                                        msg += Environment.NewLine + Environment.NewLine;

                                        if (Langue.IsAnglais())
                                            msg += "Do you want to delete this notification??";
                                        else
                                            msg += "Désirez-vous supprimer cette notification?";

                                        if (MessageBox.Show(msg, Langue.IsAnglais() ? "Comment" : "Commentaire", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Information).Equals(DialogResult.Yes))
                                        {
                                            // The in-memory line is reset along with the stored
                                            // request so the grid shows the cleared status after
                                            // the refresh at the end.
                                            detail.StatutDemande = DetailCommande.DemandeModification.StatutDemande.na;
                                            demande.StatutDeLaDemande = DetailCommande.DemandeModification.StatutDemande.na;
                                            demande.Update(con.MySqlCommande);
                                        }
                                    }
                                }
                                else if (detail.StatutDemande == DetailCommande.DemandeModification.StatutDemande.modificationapprouve ||
                                    detail.StatutDemande == DetailCommande.DemandeModification.StatutDemande.annulationapprouve)
                                {
                                    // An approved modification or cancellation only needs
                                    // acknowledging. Clearing it uses the same reset to na as the
                                    // rejected case, with no comment to display.
                                    DetailCommande.DemandeModification demande = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetDetailCommandeDemandeParId(
                                        con.MySqlCommande, detail.idLigneCommande);

                                    if (demande != null)
                                    {
                                        string msg = string.Empty;

                                        if (Langue.IsAnglais())
                                            msg += "Do you want to delete this notification?";
                                        else
                                            msg += "Désirez-vous supprimer cette notification?";

                                        if (MessageBox.Show(msg, Langue.IsAnglais() ? "Attention" : "Attention", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question).Equals(DialogResult.Yes))
                                        {
                                            detail.StatutDemande = DetailCommande.DemandeModification.StatutDemande.na;
                                            demande.StatutDeLaDemande = DetailCommande.DemandeModification.StatutDemande.na;
                                            demande.Update(con.MySqlCommande);
                                        }
                                    }
                                }
                                else if (detail.StatutDemande == DetailCommande.DemandeModification.StatutDemande.demandeannulation)
                                {
                                    // A pending cancellation request can be withdrawn. The
                                    // withdrawal is sent to the supplier first, and the local
                                    // status is cleared only if that call succeeds.
                                    string msg;

                                    if (Langue.IsAnglais())
                                        msg = "Do you wish to cancel this cancellation request? ";
                                    else
                                        msg = "Désirez-vous annuler cette demande d'annulation?";

                                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        // commandeEnCours is the order open in the form. Without
                                        // it, or without its distributor record, nothing is sent
                                        // and the status stays pending.
                                        if (commandeEnCours != null)
                                        {
                                            CommandeFournisseur.CommandeDistributeur cmdFrn = Singleton.GetInstance.GetDatabase2.GetCommande.GetCommandeDistributeurParId(
                                                con.MySqlCommande, commandeEnCours.Id);


                                            if (cmdFrn != null)
                                            {
                                                // The catalogue key is matched on the current
                                                // supplier's id. Only a configured key whose
                                                // supplier type passes FournisseurRensatix can
                                                // receive the withdrawal.
                                                CatalogueFournisseur keyCatalogue = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur ==
                                                fournisseurEnCours.IdFournisseur);

                                                if (Methodes.EstCatalogueConfigured(keyCatalogue) &&
                                                    CatalogueFournisseur.FournisseurRensatix(keyCatalogue.TypeFournisseur))
                                                {
                                                    // GetCommandeDistributeurIdAsInt turns the
                                                    // distributor order into the integer id that the
                                                    // supplier calls expect; every supplier call in this
                                                    // handler uses this helper.
                                                    int idbc = GetCommandeDistributeurIdAsInt(cmdFrn, keyCatalogue);

                                                    // Here the call gets an empty comment and true as
                                                    // its last argument. The cancellation request
                                                    // further down passes the user's comment and false
                                                    // instead.
                                                    if (CatalogueProduit.DemandeAnnulationLigneDetailFournisseur(keyCatalogue.TypeFournisseur,
                                                        keyCatalogue, idbc, detail.idLigneCommande, string.Empty, true))
                                                    {
                                                        // The grid line is cleared first, then the stored
                                                        // request is reloaded on the same connection and set
                                                        // to na.
                                                        detail.StatutDemande = DetailCommande.DemandeModification.StatutDemande.na;

                                                        DetailCommande.DemandeModification demande = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur
                                                        .GetDetailCommandeDemandeParId(con.MySqlCommande, detail.idLigneCommande);

                                                        demande.StatutDeLaDemande = DetailCommande.DemandeModification.StatutDemande.na;
                                                        demande.Update(con.MySqlCommande);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                else
                                {
                                    // Any other status means there is no notification to act on,
                                    // so the handler leaves without saving the order.
                                    con.MySqlCommande.Connection.Close();
                                    con.Dispose();

                                    return;
                                }
                            }
                            else
                            {
                                con.MySqlCommande.Connection.Close();
                                con.Dispose();

                                return;
                            }
                        }
                        else if (e.ColumnIndex == supprimer.Index)
                        {
                            // The line is reloaded from the database rather than taken from the
                            // grid, so the checks below use the stored received quantity and
                            // links.
                            DetailCommande dc = Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(con.MySqlCommande, detail.idLigneCommande);

                            // A line that was never saved has no database record. It is removed
                            // from the list and the grid at the same index, and nothing else is
                            // touched.
                            if (dc == null)
                            {
                                detailsCommande.RemoveAt(e.RowIndex);
                                dgvItem.Rows.RemoveAt(e.RowIndex);
                                con.MySqlCommande.Connection.Close();
                                con.Dispose();
                                return;
                            }

                            // Any received quantity blocks deletion outright.
                            if (dc.qteRecu > 0)
                            {
                                MessageBox.Show(Langue.GetChaine("AucuneModificationPossible"), "Attention");

                                con.MySqlCommande.Connection.Close();
                                con.Dispose();
                                return;
                            }

                            // Only lines linked to a sale line (SequenceBv) with a positive
                            // ordered quantity are checked against what has already been shipped.
                            if (dc.SequenceBv > 0 && dc.qteCommande > 0)
                            {
                                Transaction.Detail detailFac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(con.MySqlCommande, dc.SequenceBv);

                                if (detailFac != null)
                                {
                                    // Missing quantities count as zero. For example, 10 sold and 4
                                    // shipped leaves 6 to request. Ordering 8 exceeds 6 with 4
                                    // already shipped, so deletion is refused; ordering 5 passes.
                                    // Nothing shipped never blocks.
                                    decimal qteAdemander = (detailFac.QteVendue.HasValue ? detailFac.QteVendue.Value : 0) - (detailFac.QteExpedie.HasValue ? detailFac.QteExpedie.Value : 0);
                                    decimal qteExpedie = detailFac.QteExpedie.HasValue ? detailFac.QteExpedie.Value : 0;

                                    if (qteExpedie > 0 && Convert.ToDecimal(dc.qteCommande) > qteAdemander)
                                    {
                                        string errorMsg;

                                        if (Langue.IsAnglais())
                                            errorMsg = "Delivery has already taken place. You can not delete this purchase order";
                                        else
                                            errorMsg = "Une livraison a déjà eu lieu. Vous ne pouvez pas supprimer cette commande";

                                        con.MySqlCommande.Connection.Close();
                                        con.Dispose();
                                        MessageBox.Show(errorMsg, "Attention");

                                        return;
                                    }
                                }
                            }

                            //on vérifie les demandes de transfert liées et si elles sont pas traites on ne peut pas détruire la commande
                            if (Singleton.GetInstance.GetDatabase2.GetTransfert.DemandeExisteParIdLigneCommande(con.MySqlCommande, dc.idLigneCommande))
                            {
                                // A linked transfer request blocks deletion before the user is
                                // even asked to confirm.
                                string msgPassedde;

                                if (Langue.IsAnglais())
                                    msgPassedde = "One or more transfer requests are linked to this order. You can not destroy this order while transfer requests are active.";
                                else
                                    msgPassedde = "Une ou plusieurs demandes de transfert sont liées à cette commande. Vous ne pouvez pas détruire cette commande tant que les demandes de transfert sont actives.";

                                con.MySqlCommande.Connection.Close();
                                con.Dispose();
                                MessageBox.Show(msgPassedde, "Attention");
                                return;
                            }
                        
                            // The confirmation comes only after every blocking check has passed;
                            // No closes the connection and leaves with no change.
                            DialogResult dr = MessageBox.Show(Langue.GetChaine("SuppressionItem"), Langue.GetChaine("Attention"), MessageBoxButtons.YesNo);

                            if (dr == DialogResult.No)
                            {
                                con.MySqlCommande.Connection.Close();
                                con.Dispose();
                                return;
                            }

                            // continuerDestroy decides whether the line is really deleted locally.
                            // It turns false when the user declines a forced deletion or when the
                            // line becomes a cancellation request. The later cleanup and the grid
                            // reload depend on it.
                            bool continuerDestroy = true;

                            //check si peut annuler
                            if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif
                                || Singleton.GetInstance.GetModuleCatalogueInterneActif)
                            {
                                // The supplier is consulted only when a catalogue module is active
                                // and a key exists for the current supplier; otherwise deletion
                                // goes ahead locally.
                                CatalogueFournisseur keyCatalogue = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur ==
                                    fournisseurEnCours.IdFournisseur);

                                if (keyCatalogue != null)
                                {
                                    // && binds tighter than ||, so this passes when an activation
                                    // key is set, or when both a username and a password are set.
                                    if (!string.IsNullOrEmpty(keyCatalogue.CleActivation) || !string.IsNullOrEmpty(keyCatalogue.UsernameFournisseur)
                                        && !string.IsNullOrEmpty(keyCatalogue.PasswordFournisseur))
                                    {
                                        // This lookup goes through GetDatabase without the open
                                        // connection. Without a distributor record, no supplier
                                        // check is made and the line is deleted locally.
                                        CommandeFournisseur.CommandeDistributeur bc = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeDistributeurParId(commandeEnCours.Id);

                                        if (bc != null)
                                        {
                                            // peutModifier starts false, so a supplier that
                                            // answers no leads to the cannot-synchronise notice
                                            // below. The fenvevio branch can suppress that notice
                                            // through sendNotification.
                                            bool peutModifier = false;
                                            bool sendNotification = true;

                                            // Each supplier type is asked differently whether the
                                            // order can still be changed. The Fenvevio path lets
                                            // the user force a local deletion when the supplier
                                            // refuses it.
                                            if (keyCatalogue.TypeFournisseur == CatalogueFournisseur.FournisseurType.grandeurflooring)
                                            {
                                                // The grandeurflooring check passes 0 and no order
                                                // reference, so its answer does not depend on this
                                                // particular order.
                                                peutModifier = CatalogueProduit.PeutModifierCommandeFournisseur(keyCatalogue.TypeFournisseur, 0, keyCatalogue, Langue.IsAnglais(), null);
                                            }
                                            else if (keyCatalogue.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio)
                                            {
                                                int idbc = GetCommandeDistributeurIdAsInt(bc, keyCatalogue);
                                                // The fenvevio check passes the order id as text
                                                // together with the line's external supplier id.
                                                peutModifier = CatalogueProduit.PeutModifierCommandeFournisseur(keyCatalogue.TypeFournisseur,
                                                    0, keyCatalogue, Langue.IsAnglais(), idbc.ToString(), dc.IdExterneFournisseur);

                                                //Si on peut pas annuler, on laisse l'utilisateur décider s'il veut quand même supprimer le produit.
                                                if (!peutModifier)
                                                {
                                                    string msgNoCancel = Langue.IsAnglais() ?
                                                        "This item cannot be deleted in Fenvevio. Do you still want to delete it from Rensatix?" :
                                                        "Cet item ne peut pas être supprimé dans Fenvevio. Voulez-vous tout de même le supprimer de Rensatix?";

                                                    string titre = Langue.IsAnglais() ? "Warning" : "Attention";

                                                    if (MessageBox.Show(msgNoCancel, titre, MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning).Equals(DialogResult.No))
                                                    {
                                                        continuerDestroy = false;
                                                    }

                                                    // The user has already been told that Fenvevio
                                                    // refused the change, so the generic "cannot
                                                    // synchronize" notice further down is suppressed.
                                                    sendNotification = false; //permet d'éviter un message disant qu'on ne pourra pas synchroniser l'annulation.
                                                }
                                            }
                                            else
                                            {
                                                // Other supplier types must allow changes to the
                                                // order. For types that pass FournisseurRensatix,
                                                // the line must also exist on the supplier side; for
                                                // other types the || skips that second test.
                                                int idbc = GetCommandeDistributeurIdAsInt(bc, keyCatalogue);

                                                peutModifier = CatalogueProduit.PeutModifierCommandeFournisseur(keyCatalogue.TypeFournisseur,
                                                     idbc, keyCatalogue, Langue.IsAnglais()) && (!CatalogueFournisseur.FournisseurRensatix(keyCatalogue.TypeFournisseur) ||
                                                     CatalogueProduit.LigneDetailExisteChezFournisseur(keyCatalogue.TypeFournisseur, idbc, keyCatalogue, dc.idLigneCommande));
                                            }

                                            if (peutModifier)
                                            {
                                                // For these supplier types the line is not deleted
                                                // directly. A cancellation request is sent and
                                                // recorded, and the local line stays until the
                                                // supplier answers.
                                                if (CatalogueFournisseur.FournisseurRensatix(keyCatalogue.TypeFournisseur))
                                                {
                                                    DetailCommande.DemandeModification demande =
                                                        Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeDemandeParId(dc.idLigneCommande);

                                                    // If a cancellation request is already pending, the
                                                    // user may still delete the line locally; Yes keeps
                                                    // continuerDestroy true, and the supplier's copy is
                                                    // left as it is.
                                                    if (demande != null && demande.StatutDeLaDemande == DetailCommande.DemandeModification.StatutDemande.demandeannulation)
                                                    {
                                                        string msgAlreadyExist = "Une demande d'annulation de ce produit a déjà été faîtes au fournisseur.";
                                                        msgAlreadyExist += " Supprimer ce produit ne supprimera pas le produit chez le fournisseur.";
                                                        msgAlreadyExist += " Désirez-vous continuer? ";

                                                        if (Langue.IsAnglais())
                                                        {
                                                            msgAlreadyExist = "A cancellation request for this product has already been made to the supplier.";
                                                            msgAlreadyExist += " Deleting this product will not delete it from the supplier.";
                                                            msgAlreadyExist += " Do you want to continue?";
                                                        }

                                                        if (MessageBox.Show(msgAlreadyExist, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                                        {
                                                            // Leaving here skips the save and the refresh; the
                                                            // using block still disposes the connection.
                                                            return;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The dialog collects whether to proceed and the
                                                        // comment that goes with the cancellation request.
                                                        frmAnnulerDetailCommande frmAnnuler = new frmAnnulerDetailCommande();
                                                        frmAnnuler.ShowDialog();

                                                        if (!frmAnnuler.ContinuerAnnulation)
                                                            return;

                                                        int idbc = GetCommandeDistributeurIdAsInt(bc, keyCatalogue);

                                                        // If the supplier request fails, the handler leaves
                                                        // without recording anything locally.
                                                        if (!CatalogueProduit.DemandeAnnulationLigneDetailFournisseur(keyCatalogue.TypeFournisseur,
                                                            keyCatalogue, idbc, dc.idLigneCommande, frmAnnuler.CommentaireEcrit, false))
                                                        {
                                                            return;
                                                        }

                                                        // The local request record is created if it is
                                                        // missing. Otherwise it is reused with its old
                                                        // rejection comment cleared. Either way its status
                                                        // becomes demandeannulation, and these calls take no
                                                        // connection argument.
                                                        if (demande == null)
                                                        {
                                                            demande = new DetailCommande.DemandeModification(dc.idLigneCommande,
                                                            DetailCommande.DemandeModification.StatutDemande.demandeannulation, null);
                                                            demande.Insert();
                                                        }
                                                        else
                                                        {
                                                            demande.StatutDeLaDemande = DetailCommande.DemandeModification.StatutDemande.demandeannulation;
                                                            demande.CommentaireRejet = null;
                                                            demande.Update();
                                                        }

                                                        // The line stays in the order awaiting the
                                                        // supplier's answer. The grid is reloaded below
                                                        // instead of the line being deleted.
                                                        continuerDestroy = false;
                                                    }
                                                }
                                                else if (keyCatalogue.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio)
                                                {
                                                    // Fenvevio deletes the line remotely. If that fails,
                                                    // the user chooses whether to delete it locally
                                                    // anyway.
                                                    bool result = CatalogueProduit.DeleteFenvevioItem(keyCatalogue, dc.idCommande, dc.IdExterneFournisseur, Langue.IsAnglais());

                                                    // When the remote delete fails, the user decides: No
                                                    // keeps the line, Yes deletes it locally anyway.
                                                    if (!result)
                                                    {
                                                        string msgError = Langue.IsAnglais() ?
                                                        "There was an unexpected error while processing the cancellation request with the supplier. Please contact the supplier directly. Do you still want to delete it from Rensatix?" :
                                                        "Une erreur inattendue est survenue lors du traitement de la demande d'annulation auprès du fournisseur. Veuillez communiquer directement avec le fournisseur. Voulez-vous tout de même le supprimer de Rensatix?";

                                                        string titreError = Langue.IsAnglais() ? "Warning" : "Attention";

                                                        if (MessageBox.Show(msgError, titreError, MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning).Equals(DialogResult.No))
                                                        {
                                                            continuerDestroy = false;
                                                        }
                                                    }
                                                }

                                            }
                                            else //si le fournisseur reçoit pas de notification
                                            {
                                                // Shown when the supplier refused or could not be
                                                // asked, except on the fenvevio branch, where the
                                                // user has already been warned.
                                                if (sendNotification)
                                                {
                                                    string msg = "Veuillez noter que vous ne pourrez pas synchroniser cette annulation chez le fournisseur. Veuillez communiquer directement avec le fournisseur.";

                                                    if (Langue.IsAnglais())
                                                        msg = "Please note that you cannot make a cancellation request to the supplier. Please contact the supplier directly.";

                                                    MessageBox.Show(msg, "Attention");
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (continuerDestroy)
                            {
                                // Local deletion passes the line, stock and branch ids. When the
                                // CRM is active, the note tied to this line is then marked
                                // cancelled by the current user.
                                DetailCommande.SupprimerUnDetailCommande2(con.MySqlCommande, dc.idLigneCommande, dc.idStock, dc.idSuccursale);

                                if (Singleton.GetInstance.GetCrmActif)
                                {
                                    Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase2.GetClient.GetNoteParIdLigneCommande(con.MySqlCommande, dc.idLigneCommande);

                                    if (note != null)
                                    {
                                        note.StatutNote = Comptabilite.Client.Activite.Status.annule;
                                        note.DateDeModification = DateTime.Now;
                                        note.Statut = true;
                                        note.IdUsagerModif = Auth.Usager.Id;
                                        note.Update2(con.MySqlCommande, null, null, true);

                                        Comptabilite.Client.Activite activite = Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParId(con.MySqlCommande, note.IdActivite);

                                        // The note's activity is reloaded and handed to
                                        // UpdateActivite so the CRM activity follows the cancelled
                                        // note.
                                        Singleton.GetInstance.GetDatabase2.GetCrm.UpdateActivite(con.MySqlCommande, activite);
                                    }
                                }
                            }

                            // When the deleted line's fraisTransport equals -1, a provision
                            // question is asked. No sets the fixed-fee box to zero in currency
                            // format and runs its validation handler as if the user had typed it.
                            if (dc.fraisTransport == -1)
                            {
                                DialogResult result = MessageBox.Show(Langue.GetChaine("SuppressionProvision"), "Attention", MessageBoxButtons.YesNo);

                                if (result == DialogResult.No)
                                {
                                    txtFraisFixe.Text = (0).ToString("C");
                                    txtFraisFixe_Validating(null, null);
                                }
                            }

                            // The order is saved through the same handler as the ribbon Save item,
                            // with null arguments, before the rest of the cleanup.
                            qitmEnregistrer_MenuItemActivated(null, null);
                            // When the line was kept, the grid is reloaded for this order and
                            // supplier and the handler returns. That skips the sale, stock and
                            // order-level steps below.
                            if (!continuerDestroy)
                            {
                                AfficherDetail(Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetLstDetailPourAffichage(con.MySqlCommande, commandeEnCours.Id, GetIdFournisseur()));
                                con.MySqlCommande.Connection.Close();
                                con.Dispose();
                                return;
                            }

                            // For a line tied to a sale line, the sale line's reservation, cost,
                            // priorities, notification and pending request are brought in line
                            // with the removed order.
                            if (dc.SequenceBv > 0) //On ne reserve plus le stock par la facturation
                            {
                                Transaction.Detail itemFac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(con.MySqlCommande, dc.SequenceBv);

                                if (itemFac != null)
                                {
                                    Categories categorieParent = null;
                                    Produit produit = null;

                                    if (itemFac.IdProduit.HasValue)
                                        produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(con.MySqlCommande, itemFac.IdProduit.Value);

                                    if (produit != null)
                                        categorieParent = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                                    // When the product's category uses genereStock reservation,
                                    // the sale line loses its stock link.
                                    if (categorieParent != null && categorieParent.ModeDeReservation == Categories.ModeReservation.genereStock)
                                        itemFac.IdStock = null;

                                    if (dc.qteCommande > 0)
                                    {
                                        // The stock's last cost replaces the sale line's cost only
                                        // when it is non-zero; a zero keeps the existing cost.
                                        decimal dernierCout = Convert.ToDecimal(Stock.GetDernierCout(dc.idStock));

                                        if (dernierCout != 0)
                                            itemFac.Cout = Convert.ToDecimal(Stock.GetDernierCout(dc.idStock));

                                        // This bc is the sale transaction, not the distributor
                                        // order of the same name above; its seller is the
                                        // recipient of the notification.
                                        Transaction bc = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(con.MySqlCommande, itemFac.IdTransaction);

                                        Notification notification = new Notification();
                                        notification.AGroupeUsager = default(Notification.GroupNotification);
                                        notification.AUsager = bc.IdUsagerVendeur;

                                        if (Langue.IsAnglais())
                                            notification.Commentaire = string.Format("Product removed from purchase order {0} : {1}", commandeEnCours.NoCommande, itemFac.Description);
                                        else
                                            notification.Commentaire = string.Format("Produit retiré du bon de commande {0} : {1}", commandeEnCours.NoCommande, itemFac.Description);

                                        notification.commentaireGlobal = string.Empty;
                                        notification.Date = DateTime.Now;
                                        // Dates that are not yet set use DateTime(1, 1, 1), the
                                        // same value as DateTime.MinValue. Together with the zero
                                        // Lu, LuPar and TraitePar fields, the notification starts
                                        // unread and untreated.
                                        notification.DateLu = new DateTime(1, 1, 1);
                                        notification.datePrevue = new DateTime(1, 1, 1);
                                        notification.DateTraite = new DateTime(1, 1, 1);
                                        notification.DeUsager = Auth.Usager.Id;
                                        notification.idLigneTransaction = itemFac.IdLigneTransaction;
                                        notification.Lu = 0;
                                        notification.LuPar = 0;
                                        notification.numReference = bc.Reference.ToString();
                                        notification.Traite = false;
                                        notification.TraitePar = 0;

                                        // Lines reserved at the supplier get their own
                                        // notification type and are passed to TraiterACommander2
                                        // with true. Other ordered lines get only the generic
                                        // cancelled type, and lines with no ordered quantity go to
                                        // TraiterACommander2 with false.
                                        if (dc.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
                                            notification.typeNotification = Notification.TypeNotification.commandeReserveChezFournAnnule;
                                        else
                                            notification.typeNotification = Notification.TypeNotification.commandeAnnulee;

                                        notification.IdSuccursale = bc.IdSuccursale;

                                        notification.Insert2(con.MySqlCommande);

                                        if (dc.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
                                            itemFac.TraiterACommander2(con.MySqlCommande, true);
                                    }
                                    else
                                        itemFac.TraiterACommander2(con.MySqlCommande, false);

                                    // The sale line is saved after the changes above. Then the
                                    // priorities that tie it to this order line and branch are
                                    // deleted.
                                    itemFac.Update2(con.MySqlCommande, null, null);

                                    itemFac.DeletePrioriteParIdLigneComm2(con.MySqlCommande, dc.idLigneCommande, dc.idSuccursale);

                                    SuiviTransaction.Detail log = new SuiviTransaction.Detail(DateTime.Now, itemFac.IdLigneTransaction,
                                    Auth.Usager.Id, SuiviTransaction.ActionPosee.commandeDetruite, dc.idSuccursale, itemFac.IdTransaction, con.MySqlCommande);
                                    // The log records the removed quantity as a negative value; 5
                                    // ordered is logged as -5.
                                    log.ValeurModifie = Convert.ToDecimal(dc.qteCommande * -1);
                                    log.Insert2(con.MySqlCommande);
                                }

                                // Any pending, untreated order request for the same sale line is
                                // deleted as well.
                                Transaction.DemandeCommande.Detail lignePourCommander = Singleton.GetInstance.GetDatabase2.GetProduitACommander
                                    .GetDemandeModifNonTraite(con.MySqlCommande, dc.SequenceBv);

                                if (lignePourCommander != null)
                                {
                                    lignePourCommander.Delete(con.MySqlCommande);
                                }
                            }
                            else
                            {//On utilise pas la variable dc_IdLigneTransaction parce qu'on détruit une commande d'une ligne pas du bv
                                //qui peut etre la même qu'est utilisé par la facturation.
                                Singleton.GetInstance.GetDatabase2.GetPriorite.DeletePrioriteParIdLigneCommande(con.MySqlCommande, dc.idLigneCommande, Transaction.Priorite.ReserveSur.commande);
                            }

                            // The stock-side cleanup runs only when a positive quantity was
                            // ordered.
                            if (dc.qteCommande > 0)
                            {
                                Stock stkDetruire = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(con.MySqlCommande, dc.idStock);

                                // Offered only when the stock's purchase cost differs from a
                                // positive last cost. Yes restores the last cost, and for
                                // reserveQteDisponible categories the previous average cost is
                                // recomputed from this line's cost and quantity.
                                if (stkDetruire.coutAchat != stkDetruire.DernierCout && stkDetruire.DernierCout > 0)
                                {
                                    string msg = string.Format("Désirez-vous mettre à jour le coût de ce produit avec le dernier coût payé: {0}?", stkDetruire.DernierCout.ToString("C"));

                                    if (Langue.IsAnglais())
                                        msg = string.Format("Would you like to update the cost of this product with the last cost paid: {0}?", stkDetruire.DernierCout.ToString("C"));

                                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        Stock.RemettreLeDernierCout(con.MySqlCommande, dc.idStock);

                                        if (Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParIdProduit(con.MySqlCommande,
                                            stkDetruire.idProduit).ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                                        {
                                            Methodes.RevenirAuCoutMoyenPrecedent(con.MySqlCommande, stkDetruire.idProduit,
                                                Convert.ToDecimal(dc.cout), dc.qteCommande);
                                        }
                                    }
                                }

                                // The stock label records the cancellation with the order number.
                                // The inventory movement carries the negated quantity as a float,
                                // so 3 ordered gives -3, with source commande and action detruire.
                                Stock.SupprimerBonCommandeParIdStock2(con.MySqlCommande, dc.idStock);
                                Stock.UpdateEtiquette(con.MySqlCommande, dc.idStock, "Commande annulée - " + commandeEnCours.NoCommande);
                                MouvementInv mvtInv = new MouvementInv(con.MySqlCommande, dc.idProduit, dc.idStock, commandeEnCours.NoCommande
        , string.Empty, (float)(dc.qteCommande * -1), MouvementInv.Provenance.commande, MouvementInv.ActionPosee.detruire,
        commandeEnCours.IdSuccursale, 0);

                                // Any reminder attached to this order line is deleted.
                                Rappel rappel = Rappel.GetRappelParDtlComm2(con.MySqlCommande, dc.idLigneCommande);

                                if (rappel != null)
                                    rappel.Delete2(con.MySqlCommande);
                            }
                        }

                        // Reached after the product card, after a handled notification and after a
                        // deletion. An order number without a dash re-enables the branch selector.
                        if (!commandeEnCours.NoCommande.Contains("-"))
                            cmboxSuccursaleActive.Enabled = true;

                        // The order is saved, then the form is refreshed on the same connection.
                        // The refresh is told whether the selected currency differs from the
                        // accounting default.
                        commandeEnCours.UpdateCommande2(con.MySqlCommande);

                        Parametre.Comptabilite param = new Parametre.Comptabilite(con.MySqlCommande);

                        RafraichirApresEnregistrementDetail(con.MySqlCommande, Convert.ToInt32(cmbDevise.SelectedValue) != param.IdDeviseDefaut);

                        con.MySqlCommande.Connection.Close();
                        con.Dispose();
                    }
                }
            }
        }

        #endregion Événements

    }
}
