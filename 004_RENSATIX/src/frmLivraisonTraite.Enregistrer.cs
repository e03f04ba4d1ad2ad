/*
 * Saves the preparation and shipping quantities entered on the delivery-processing grid. It merges
 * the pending and completed lines, asks for a location and an acting user when needed, then writes
 * each header line's stored quantities, tracking rows and notifications through one shared
 * MySqlCommand. After that pass it works out a delivery status from how many header lines are
 * fully or partly prepared and shipped, remaps it for carrier suppliers and writes it with
 * UpdateStatutEtDate. Later steps add ready-to-bill notifications and CRM notes, may promote the
 * status again from completed quantities, save delivery information, may open the routing dialog
 * and push the online order status. The form's modification flags are cleared only when the whole
 * path reaches its end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using System.Net.Http.Headers;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.Printing.Preview;
using DevExpress.XtraReports.UI;
using ShopifySync;
using RENSATIX.Entites;
using TimerDef = System.Windows.Forms.Timer;
using System.Collections.Concurrent;
using System.Threading;
using Client = RENSATIX.Comptabilite.Client;

namespace RENSATIX
{
    public partial class frmLivraisonTraite : QRibbonForm
    {


        #region Methodes

        /// <summary>
        /// Returns false only when the location dialog or the PIN dialog gives no selection; both
        /// checks happen before the connection is opened, so nothing is written in that case.
        /// Otherwise it returns true after all writes. It reads the form fields livraison,
        /// lstLigneTransaction, lstLigneTransactionCompletees and qteExpedieModifie, and it can
        /// change QteReelleComplete on the grid's line objects.
        /// </summary>
        private bool Enregistrer()
        {
            // Commits a cell that is still being edited, so the last value typed in the grid
            // reaches the bound line before the quantities below are read.
            if (dgvLigneLivraison.IsCurrentCellDirty)
                dgvLigneLivraison.EndEdit();

            // Working list that holds both sources of lines; it is the only list the rest of the
            // method reads.
            List<RENSATIX.Entites.LivraisonsLocalisation.Traite> lstTmpSave = new List<RENSATIX.Entites.LivraisonsLocalisation.Traite>();
            // InsertRange throws on a null collection, so lstLigneTransaction must be set before
            // saving. On an empty list, inserting at 0 is the same as adding.
            lstTmpSave.InsertRange(0, lstLigneTransaction);

            // Completed lines are optional, and both null and empty are skipped. They are inserted
            // in front of the pending lines, but the sort below sets the final order.
            if (lstLigneTransactionCompletees != null && lstLigneTransactionCompletees.Count > 0)
            {
                lstTmpSave.InsertRange(0, lstLigneTransactionCompletees);
            }

            // Sorts by line number, then by the numeric value of TypeLine, so entries that share a
            // Ligne number sit together. OrderBy is stable, so ties keep their insertion order,
            // with completed lines ahead of pending ones.
            lstTmpSave = lstTmpSave.OrderBy(e => e.Ligne).ThenBy(l => (int)l.TypeLine).ToList();

            // Stays 0 unless the dialog below runs. It is the value given to IdLocalisation when a
            // prepared row still has no location.
            int idLocLivraison = 0;
            // The dialog opens only if at least one header line has a positive prepared quantity
            // and no location. Example: with header A prepared 2 and IdLocalisation 0, and header
            // B already located, the dialog is shown. If every prepared header already has a
            // location, no dialog appears.
            if (lstTmpSave.Count(l => l.QteReellePrepare > 0 && l.IdLocalisation <= 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete) > 0)
            {
                // new choix location!
                frmLstEmplCommandePrep frm = new frmLstEmplCommandePrep();
                frm.ShowDialog();
                // A cancelled or empty choice leaves IdLocSelectionne at zero or below, and the
                // save stops before any database work.
                if (frm.IdLocSelectionne <= 0)
                    return false;
                idLocLivraison = frm.IdLocSelectionne;
            }
            // Demander IdUsager
            int idusagerselectionne = 0;
            // When a counter user is set, the acting user is either the separately logged-in user
            // or the person identified by PIN. Without a counter user, the id falls back to
            // Auth.Usager below.
            if (Auth.UsagerComptoir != null)
            {
                // A logged-in user who differs from the counter user is taken directly, and no PIN
                // is asked.
                if (Auth.Usager != null && Auth.Usager.Id != Auth.UsagerComptoir.Id)
                {
                    idusagerselectionne = Auth.Usager.Id;
                }
                else
                {
                    // demande du nip de l'ustilisateur
                    frmSaisirNip frm = new frmSaisirNip("");
                    // The PIN dialog returns 0 when nobody was identified, and the save is then
                    // abandoned.
                    frm.ShowDialog();
                    idusagerselectionne = frm.IdUsagerSelectionne;
                    if (idusagerselectionne == 0)
                        return false;
                }
            }
            // This id is written on every SuiviTraite tracking row. Notifications, status updates
            // and CRM notes use Auth.Usager.Id instead.
            if (idusagerselectionne == 0)
                idusagerselectionne = Auth.Usager.Id;

            // Set before the database work and restored to Default only at the normal end of the
            // method.
            Cursor = Cursors.AppStarting;
            // A single connection and command is shared by every read and write that follows. It
            // is opened here and closed and disposed just before the flags are reset.
            Connexion cn = new Connexion(true);
            cn.MySqlCommande.Connection.Open();
            MySqlCommand cmd = cn.MySqlCommande;

            // True only for the livraison and livraisonAvantInstallation types that have a service
            // supplier. When true, shipped quantities are also recorded as completed, statuses
            // Numero 7 and 4 become 10 and 9, and the routing step is skipped.
            bool isFournTransp = false;
            if ((livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation) && livraison.IdFournService > 0)
            {
                // The delivery-specific supplier settings are checked first. If they are missing
                // or CompleterLivraisonSurExpedie is off, the general supplier record decides
                // through its transporteur type.
                Comptabilite.Fournisseur.FournisseurLivraison fournisseur = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurLivraisonParIdFournisseur(cmd, livraison.IdFournService);
                if (fournisseur != null && fournisseur.CompleterLivraisonSurExpedie)
                    isFournTransp = true;
                else
                {
                    Comptabilite.Fournisseur f = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(cmd, livraison.IdFournService, false);
                    if (f != null && f.TypeFournisseur == Comptabilite.Fournisseur.Type.transporteur)
                        isFournTransp = true;
                }

            }

            // Supplies the seller id, the reference, the client, the transaction type and the
            // online order id used by the notifications and status pushes below.
            Entites.Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cmd, livraison.IdTransaction);

            // Counts header lines only. If every header has QteReellePrepare >=
            // QteLivreParVendeur, the status with Numero 3 is used; if only some have a positive
            // prepared quantity, Numero 8; otherwise 0. Example: headers (ordered 2, prepared 2)
            // and (ordered 1, prepared 0) give a first count of 1 against 2 headers, and the
            // partial count is 1, so Numero 8. With no header lines at all, both counts are 0 and
            // Numero 3 is chosen.
            int idPrepare = 0;
            if (lstTmpSave.Count(l => l.QteReellePrepare >= l.QteLivreParVendeur && l.TypeLine == RENSATIX.Entites.LivraisonsLocalisation.Traite.TypeLigne.entete) == lstTmpSave.FindAll(l => l.TypeLine == RENSATIX.Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count)
                idPrepare = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id;
            else if (lstTmpSave.Count(l => l.QteReellePrepare > 0 && l.TypeLine == RENSATIX.Entites.LivraisonsLocalisation.Traite.TypeLigne.entete) > 0)
                idPrepare = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id;

            // Same rule applied to shipped quantities: every header fully shipped gives Numero 4,
            // some shipped gives Numero 7, and none gives 0. With no header lines, Numero 4 is
            // chosen.
            int idExpedie = 0;
            if (lstTmpSave.Count(l => l.QteReelleExpedie >= l.QteLivreParVendeur && l.TypeLine == RENSATIX.Entites.LivraisonsLocalisation.Traite.TypeLigne.entete) == lstTmpSave.FindAll(l => l.TypeLine == RENSATIX.Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count)
                idExpedie = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id;
            else if (lstTmpSave.Count(l => l.QteReelleExpedie > 0 && l.TypeLine == RENSATIX.Entites.LivraisonsLocalisation.Traite.TypeLigne.entete) > 0)
                idExpedie = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id;

            // Only header lines are stored. For each one, the saved row is compared with the grid,
            // and the differences become tracking rows at the end of the iteration.
            foreach (var ligne in lstTmpSave.FindAll(l => l.TypeLine == RENSATIX.Entites.LivraisonsLocalisation.Traite.TypeLigne.entete))
            {
                // Null when nothing has been stored yet for this delivery, transaction line and
                // branch. That decides between the insert path and the update path below.
                Entites.LivraisonsLocalisation.Traite nonExp = Entites.LivraisonsLocalisation.Traite.GetNonExp(cmd, livraison.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale);

                // These hold the changes to the stored prepared, shipped and completed quantities.
                // A positive value is an increase, a negative value a decrease, and zero writes no
                // tracking row.
                decimal diffExp = 0;
                decimal diffPrep = 0;
                decimal diffCompl = 0;
                // For delivery types other than livraison and livraisonAvantInstallation, a stored
                // positive returned quantity is reset to 0 and written at once, before the
                // branches below run.
                if (nonExp != null && nonExp.QteRetourne > 0 && livraison.TypeDeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.livraisonAvantInstallation && livraison.TypeDeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.livraison)
                {
                    nonExp.QteRetourne = 0;
                    nonExp.UpdateRetourne(cmd);
                }

                // The line was cleared in the grid but a row is stored, so the stored quantities
                // are reversed into the differences. Example: stored prepared 3, shipped 2,
                // completed 0 gives diffPrep -3, diffExp -2 and diffCompl 0.
                if (nonExp != null && ligne.QteReellePrepare <= 0 && ligne.QteReelleExpedie <= 0)
                {
                    diffExp -= nonExp.QteReelleExpedie;
                    diffPrep -= nonExp.QteReellePrepare;
                    diffCompl -= nonExp.QteReelleComplete;

                    // When the whole ordered quantity is marked returned, the row is kept with
                    // zero quantities, no location and DateTime.MinValue as the ship date. In
                    // every other case the row is deleted.
                    if (ligne.QteRetourne > 0 && ligne.QteRetourne == ligne.QteLivreParVendeur)
                    {
                        nonExp.QteReelleExpedie = 0;
                        nonExp.QteReellePrepare = 0;
                        nonExp.QteReelleComplete = 0;
                        nonExp.IdLocalisation = 0;
                        nonExp.DateExpedie = DateTime.MinValue;
                        nonExp.Update2(cmd);
                    }
                    else
                    {
                        nonExp.Delete(cmd);
                    }

                    // Tested after the zeroing above, so this is false on the kept-row path. The
                    // seller is told of the cancelled shipment only on the delete path, and only
                    // when the stored row had a positive shipped quantity.
                    if (nonExp.QteReelleExpedie > 0)
                    {
                        Entites.Notification notification = new Entites.Notification();
                        notification.AUsager = transac.IdUsagerVendeur;
                        if (Langue.IsAnglais())
                            notification.Commentaire = String.Format("The shipping of this product: {0} has been canceled", ligne.DescriptionAn);
                        else
                            notification.Commentaire = String.Format("L'expédition de ce produit : {0} a été annulée", ligne.DescriptionFr);
                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.idLigneTransaction = ligne.IdLigneTransaction;
                        notification.numReference = livraison.Numero;
                        notification.typeNotification = Entites.Notification.TypeNotification.nonExpedie;
                        notification.IdSuccursale = Auth.IdSuccursale;
                        notification.Insert2(cmd);
                    }
                }
                else if (ligne.QteReellePrepare != 0 || ligne.QteReelleExpedie != 0)
                {
                    if (nonExp == null)
                    {
                        // A new stored row, keyed by delivery, transaction line and branch, that
                        // copies the grid's prepared, shipped and ordered quantities.
                        nonExp = new Entites.LivraisonsLocalisation.Traite(livraison.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale, 0);
                        nonExp.QteReellePrepare = ligne.QteReellePrepare;
                        nonExp.QteReelleExpedie = ligne.QteReelleExpedie;
                        nonExp.QteLivreParVendeur = ligne.QteLivreParVendeur;

                        // For a carrier supplier, the completed quantity equals the shipped
                        // quantity. It is also written back to the grid line, and its full value
                        // counts as a completed increase.
                        if (isFournTransp)
                        {
                            nonExp.QteReelleComplete = nonExp.QteReelleExpedie;
                            diffCompl += nonExp.QteReelleComplete;
                            ligne.QteReelleComplete = nonExp.QteReelleComplete;
                        }

                        // On a new row, the whole quantities count as increases. Example: prepared
                        // 4 and shipped 1 give diffPrep 4 and diffExp 1.
                        diffExp += nonExp.QteReelleExpedie;
                        diffPrep += nonExp.QteReellePrepare;

                        // A prepared row without a location receives the location chosen in the
                        // dialog. A ChoixLocalisation tracking row records the location id as
                        // text.
                        if (nonExp.QteReellePrepare > 0 && nonExp.IdLocalisation <= 0)
                        {
                            nonExp.IdLocalisation = idLocLivraison;
                            var suivi = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale, idusagerselectionne, DateTime.Now, RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.ChoixLocalisation, idLocLivraison.ToString());
                            suivi.Insert2(cmd);
                        }

                        if (nonExp.QteReelleExpedie > 0)
                            nonExp.DateExpedie = DateTime.Now;

                        // For the delivery types, returned = ordered - shipped. Example: ordered 5
                        // and shipped 3 give 2. For other types it stays 0.
                        nonExp.QteRetourne = 0;
                        if ((livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison) && nonExp.QteReelleExpedie > 0)
                        {
                            nonExp.QteRetourne = nonExp.QteLivreParVendeur - nonExp.QteReelleExpedie;
                        }

                        nonExp.Insert2(cmd);
                    }
                    else
                    {
                        // The ship date is refreshed only when the shipped quantity grows, so
                        // edits that lower or keep it leave the date alone.
                        if (ligne.QteReelleExpedie > nonExp.QteReelleExpedie)
                            nonExp.DateExpedie = DateTime.Now;

                        // Differences are computed as grid minus stored, before the stored values
                        // are overwritten. Example: stored shipped 2 and grid shipped 5 give
                        // diffExp 3.
                        diffExp = ligne.QteReelleExpedie - nonExp.QteReelleExpedie;
                        diffPrep = ligne.QteReellePrepare - nonExp.QteReellePrepare;
                        nonExp.QteReellePrepare = ligne.QteReellePrepare;
                        nonExp.QteReelleExpedie = ligne.QteReelleExpedie;
                        nonExp.QteLivreParVendeur = ligne.QteLivreParVendeur;

                        // For a carrier, completed is set to the new shipped value. Its difference
                        // is measured against the grid line's previous completed value, not the
                        // stored one. Example: grid completed 1 and shipped now 4 give diffCompl
                        // 3.
                        if (isFournTransp)
                        {
                            nonExp.QteReelleComplete = nonExp.QteReelleExpedie;

                            diffCompl = nonExp.QteReelleComplete - ligne.QteReelleComplete;
                            ligne.QteReelleComplete = nonExp.QteReelleComplete;
                        }

                        if (nonExp.QteReellePrepare > 0 && nonExp.IdLocalisation <= 0)
                        {
                            nonExp.IdLocalisation = idLocLivraison;
                            var suivi = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale, idusagerselectionne, DateTime.Now, RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.ChoixLocalisation, idLocLivraison.ToString());
                            suivi.Insert2(cmd);
                        }

                        // Completed is capped at shipped. Example: stored completed 5 and shipped
                        // lowered to 3 leave completed at 3.
                        if (nonExp.QteReelleComplete > nonExp.QteReelleExpedie)
                            nonExp.QteReelleComplete = nonExp.QteReelleExpedie;

                        // With nothing shipped, the ship date goes back to year 1, which is the
                        // same value as DateTime.MinValue.
                        if (nonExp.QteReelleExpedie <= 0)
                            nonExp.DateExpedie = new DateTime(1, 1, 1);

                        // For the delivery types, returned is ordered minus shipped while
                        // something is shipped. When nothing is shipped it is reset to 0, unless
                        // it already equals the ordered quantity, so a full return is kept. Other
                        // types keep their value.
                        if ((livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison) && nonExp.QteReelleExpedie > 0)
                        {
                            nonExp.QteRetourne = nonExp.QteLivreParVendeur - nonExp.QteReelleExpedie;
                        }
                        else if ((livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison) && nonExp.QteReelleExpedie <= 0 && nonExp.QteRetourne != ligne.QteLivreParVendeur)
                        {
                            nonExp.QteRetourne = 0;
                        }

                        //Update with return good for Shopify customer that buy other stuffs in the middle of the rensatix command
                        nonExp.UpdatePlusRetourne(cmd);
                    }

                    // Runs only when some shipping status was computed (idExpedie > 0) and this
                    // line is short. The seller then gets a "not or partially shipped" notice on
                    // every save while the shortfall remains.
                    if (idExpedie > 0 && ligne.QteReelleExpedie < ligne.QteLivreParVendeur)
                    {
                        Entites.Notification notification = new Entites.Notification();
                        notification.AUsager = transac.IdUsagerVendeur;
                        if (Langue.IsAnglais())
                            notification.Commentaire = String.Format("This product : {0} is not or is partially shipped", ligne.DescriptionAn);
                        else
                            notification.Commentaire = String.Format("Ce produit : {0} n'est pas ou est partiellement expédié", ligne.DescriptionFr);
                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.idLigneTransaction = ligne.IdLigneTransaction;
                        notification.numReference = livraison.Numero;
                        notification.typeNotification = Entites.Notification.TypeNotification.nonExpedie;
                        notification.IdSuccursale = Auth.IdSuccursale;
                        notification.Insert2(cmd);
                    }
                    else if (ligne.QteReelleExpedie >= ligne.QteLivreParVendeur)
                    {
                        // A fully shipped line produces a "now shipped" notice only when a
                        // nonExpedie notification already exists for that transaction line.
                        if (Singleton.GetInstance.GetDatabase2.GetNotification.ExistParIdLigneTransacEtTypeNotif(cmd, ligne.IdLigneTransaction, Entites.Notification.TypeNotification.nonExpedie))
                        {
                            Entites.Notification notification = new Entites.Notification();
                            notification.AUsager = transac.IdUsagerVendeur;
                            if (Langue.IsAnglais())
                                notification.Commentaire = String.Format("This product : {0} waiting to be processed is now shipped", ligne.DescriptionAn);
                            else
                                notification.Commentaire = String.Format("Ce produit : {0} en attente d'être traité est maintenant expédié", ligne.DescriptionFr);
                            notification.commentaireGlobal = string.Empty;
                            notification.Date = DateTime.Now;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.idLigneTransaction = ligne.IdLigneTransaction;
                            notification.numReference = livraison.Numero;
                            notification.typeNotification = Entites.Notification.TypeNotification.expedie;
                            notification.IdSuccursale = Auth.IdSuccursale;
                            notification.Insert2(cmd);
                        }
                    }

                    // With the distributor module active, a fully shipped line has its
                    // transaction-line status and shipping date reset through
                    // Detail.ResetStatutEtDateExpedition.
                    if (Singleton.GetInstance.GetModuleDistributeurActif && ligne.QteReelleExpedie >= ligne.QteLivreParVendeur)
                    {
                        Entites.Transaction.Detail.ResetStatutEtDateExpedition(cmd, ligne.IdLigneTransaction);
                    }
                }

                // Tracking rows are written on both the removal path and the save path. The signed
                // difference is stored as text through Methodes.DecimalToString, so a reversal of
                // 3 is recorded as a negative value.
                if (diffPrep != 0)
                {
                    var suivi = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale, idusagerselectionne, DateTime.Now, RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(diffPrep));
                    suivi.Insert2(cmd);
                }

                if (diffExp != 0)
                {
                    var suivi = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale, idusagerselectionne, DateTime.Now, RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(diffExp));
                    suivi.Insert2(cmd);
                }

                if (diffCompl != 0)
                {
                    var suivi = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale, idusagerselectionne, DateTime.Now, RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(diffCompl));
                    suivi.Insert2(cmd);
                }
            }

            // Defaults to Numero 2 when nothing is prepared or shipped. A shipping status takes
            // priority over a preparation status. Example: idPrepare Numero 3 and idExpedie Numero
            // 7 give Numero 7.
            int idStatut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id;
            if (idExpedie > 0)
                idStatut = idExpedie;
            else if (idPrepare > 0)
                idStatut = idPrepare;

            // Only carrier deliveries are remapped: Numero 7 becomes 10 and Numero 4 becomes 9.
            // Any other value passes through unchanged.
            if (isFournTransp)
            {
                if (idStatut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)
                    idStatut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id;
                else if (idStatut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id)
                    idStatut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id;
            }

            // Writes the chosen status, with year-1 values for both date arguments and
            // livraisonEnCours as the source. Some branches below write the status again for this
            // delivery after this call.
            Entites.Livraisons.UpdateStatutEtDate(cmd, livraison.IdLivraison, idStatut, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Singleton.GetInstance.LstStatutInstallation, false);


            // When the status is Numero 4 or 9, four notification types tied to this delivery
            // number are deleted.
            if (idStatut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id || idStatut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id)
            {
                Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(cmd, livraison.Numero, Entites.Notification.TypeNotification.nonExpedie);
                Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(cmd, livraison.Numero, Entites.Notification.TypeNotification.livraisonModifier);
                Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(cmd, livraison.Numero, Entites.Notification.TypeNotification.livraisonReporte);
                Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(cmd, livraison.Numero, Entites.Notification.TypeNotification.suiviLivraison);
            }

            // Activer la notification, et l'activite suivant le cas.
            // Permet à le vendeur de saisir une facture...
            if (Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyShipped(cmd, transac.IdTransaction, Singleton.GetInstance.SuccursaleActive) && transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && !Singleton.GetInstance.GetDatabase2.GetNotification.ExistNonTraiteParNumReferenceEtTypeNotif(cmd, transac.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer, transac.IdUsagerVendeur))
            {
                // Sent when the whole transaction is shipped for the active branch, the
                // transaction is a bonDeVente, and the seller has no untreated ready-to-bill
                // notice for this reference. That last check prevents duplicates on repeated
                // saves.
                Entites.Notification notification = new Entites.Notification();
                notification.AUsager = transac.IdUsagerVendeur;
                if (Langue.IsAnglais())
                    notification.Commentaire = "According to our information, everything has been shipped and the purchase agreement is ready to be billed unless change from your part";
                else
                    notification.Commentaire = "Selon nos informations, tout a été expédié et le dossier est prêt à être facturé à moins de changement de votre part";
                notification.commentaireGlobal = string.Empty;
                notification.Date = DateTime.Now;
                notification.DeUsager = Auth.Usager.Id;
                notification.numReference = transac.Reference.ToString();
                notification.typeNotification = Entites.Notification.TypeNotification.dossierPretAFacturer;
                notification.IdSuccursale = Auth.IdSuccursale;
                notification.Insert2(cmd);

                // CRM follow-up runs only when the CRM module is active and follow-ups are not
                // disabled for the client. The note reuses the notification text in upper case.
                Client cli = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(cmd, transac.IdClient);
                if (Entites.Singleton.GetInstance.GetCrmActif && !cli.DesactiverSuivis)
                {
                    // Activite envoyée
                    Client.Activite act = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(cmd, transac.IdClient, transac.IdTransaction, 2, 1);
                    // An existing activity found by GetActiviteParCtc only gets a new system note
                    // marked pretafacturer, with Statut false.
                    if (act != null)
                    {
                        Client.Note note = new Client.Note(0, Auth.Usager.Id, "", notification.Commentaire.ToUpper(), DateTime.Now, Client.Note.Type.note, false, act.IdActivite, DateTime.Now, Client.Activite.Status.actionRequise, act.Categorie);
                        note.NoteDuSysteme = Client.Note.NoteSysteme.pretafacturer;
                        note.Statut = false;
                        note.Insert2(cmd);
                    }
                    else
                    {
                        // Otherwise a follow-up activity is created for the seller. The note is
                        // built from act.IdActivite after the insert, and the activity is then
                        // updated with note.IdNote, so each row refers to the other. This order
                        // has to be kept.
                        act = new Client.Activite(0, transac.IdTransaction, transac.IdClient, Client.Activite.Category.suivi, Client.Activite.Status.actionRequise, Client.Activite.TypeActivite.transaction, DateTime.Now, transac.IdUsagerVendeur);
                        act.Details_note = notification.Commentaire;
                        act.Insert2(cmd);

                        Client.Note note = new Client.Note(0, Auth.Usager.Id, "", notification.Commentaire.ToUpper(), DateTime.Now, Client.Note.Type.note, false, act.IdActivite, DateTime.Now, Client.Activite.Status.actionRequise, act.Categorie);
                        note.NoteDuSysteme = Client.Note.NoteSysteme.pretafacturer;
                        note.Statut = false;
                        note.Insert2(cmd);

                        act.IdNote = note.IdNote;
                        act.Update2(cmd);
                    }
                }
            }
            else if (Singleton.GetInstance.GetModuleDistributeurActif && idExpedie > 0 && transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && !Singleton.GetInstance.GetDatabase2.GetNotification.ExistNonTraiteParNumReferenceEtTypeNotif(cmd, transac.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer, transac.IdUsagerVendeur))
            {
                // Reached only when the transaction is not entirely shipped but the distributor
                // module is active and this save computed a shipping status. It uses the same
                // duplicate check with a partial-shipment text.
                Entites.Notification notification = new Entites.Notification();
                notification.AUsager = transac.IdUsagerVendeur;
                if (Langue.IsAnglais())
                    notification.Commentaire = "According to our information, at least one product has been shipped or partially shipped and is ready to be invoiced";
                else
                    notification.Commentaire = "Selon nos informations, au moins un produit a été expédié ou partiellement expédié et est prêt à être facturé";
                notification.commentaireGlobal = string.Empty;
                notification.Date = DateTime.Now;
                notification.DeUsager = Auth.Usager.Id;
                notification.numReference = transac.Reference.ToString();
                notification.typeNotification = Entites.Notification.TypeNotification.dossierPretAFacturer;
                notification.IdSuccursale = Auth.IdSuccursale;
                notification.Insert2(cmd);

                // Same CRM steps as the entirely-shipped branch: a note is added to an existing
                // activity, or an activity is created, a note is added and the activity is linked
                // back to it.
                Client cli = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(cmd, transac.IdClient);
                if (Entites.Singleton.GetInstance.GetCrmActif && !cli.DesactiverSuivis)
                {
                    // Activite envoyée
                    Client.Activite act = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(cmd, transac.IdClient, transac.IdTransaction, 2, 1);
                    if (act != null)
                    {
                        Client.Note note = new Client.Note(0, Auth.Usager.Id, "", notification.Commentaire.ToUpper(), DateTime.Now, Client.Note.Type.note, false, act.IdActivite, DateTime.Now, Client.Activite.Status.actionRequise, act.Categorie);
                        note.NoteDuSysteme = Client.Note.NoteSysteme.pretafacturer;
                        note.Statut = false;
                        note.Insert2(cmd);
                    }
                    else
                    {
                        // As above, the activity is inserted before the note that needs its id,
                        // and it is updated afterwards with the note id.
                        act = new Client.Activite(0, transac.IdTransaction, transac.IdClient, Client.Activite.Category.suivi, Client.Activite.Status.actionRequise, Client.Activite.TypeActivite.transaction, DateTime.Now, transac.IdUsagerVendeur);
                        act.Details_note = notification.Commentaire;
                        act.Insert2(cmd);

                        Client.Note note = new Client.Note(0, Auth.Usager.Id, "", notification.Commentaire.ToUpper(), DateTime.Now, Client.Note.Type.note, false, act.IdActivite, DateTime.Now, Client.Activite.Status.actionRequise, act.Categorie);
                        note.NoteDuSysteme = Client.Note.NoteSysteme.pretafacturer;
                        note.Statut = false;
                        note.Insert2(cmd);

                        act.IdNote = note.IdNote;
                        act.Update2(cmd);
                    }
                }
            }

            // Liste des matelas en entrepot automatique!
            if (idStatut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id
                && livraison.TypeDeLivraison != Entites.Livraisons.TypeLivraison.livraison && livraison.TypeDeLivraison != Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // Non-delivery types whose status is Numero 4: every stored row with a shipped
                // quantity gets completed = shipped, with a tracking row for each positive gap.
                // The status is then overwritten with Numero 9. Example: shipped 3 and completed 1
                // record 2.
                List<Entites.LivraisonsLocalisation.Traite> lstTraitesExpedition = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonsTraites(cmd, livraison.IdLivraison);
                lstTraitesExpedition.FindAll(t => t.QteReelleExpedie > 0).ForEach(t =>
                {
                    decimal tmpDiff = t.QteReelleExpedie - t.QteReelleComplete;
                    t.QteReelleComplete = t.QteReelleExpedie;

                    if (tmpDiff > 0)
                    {
                        var suivi = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, t.IdLigneTransaction, t.IdSuccursale, idusagerselectionne, DateTime.Now, RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(tmpDiff));
                        suivi.Insert2(cmd);
                    }

                    // UpdateComplete runs for every shipped row, even when the gap is zero or
                    // negative, so a completed value above shipped is lowered to the shipped
                    // quantity.
                    t.UpdateComplete(cmd);
                });

                Entites.Livraisons.UpdateStatutEtDate(cmd, livraison.IdLivraison, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Singleton.GetInstance.LstStatutInstallation, false);
            }
            else if (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // Faire la liste des produits compléter et si qtelivree == qtecomplete alros déclarer en partiel sinon complet
                List<Entites.LivraisonsLocalisation.Traite> lstTraites = Entites.LivraisonsLocalisation.Traite.GetLstTraiteParLivraison(cmd, livraison.IdLivraison, 0, Singleton.GetInstance.SuccursaleActive);
                // Delivery types are rechecked from the stored rows for the active branch. If
                // every header is completed up to its ordered quantity, the status becomes Numero
                // 9; if some are completed, Numero 10; otherwise the earlier status stays. With no
                // header rows, Numero 9 is chosen.
                if (lstTraites.FindAll(l => l.QteReelleComplete >= l.QteLivreParVendeur && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count == lstTraites.FindAll(l => l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count)
                {
                    Entites.Livraisons.UpdateStatutEtDate(cmd, livraison.IdLivraison, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Singleton.GetInstance.LstStatutInstallation, false);
                }
                else if (lstTraites.FindAll(l => l.QteReelleComplete > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
                {
                    Entites.Livraisons.UpdateStatutEtDate(cmd, livraison.IdLivraison, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Singleton.GetInstance.LstStatutInstallation, false);
                }
            }

            // The delivery is reloaded so that liv.Statut reflects the last status written above.
            // The checks below and EnregistrerInformationLivraison rely on it.
            Entites.Livraisons liv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(cmd, livraison.IdLivraison);
            EnregistrerInformationLivraison(cmd, liv, idusagerselectionne);


            // Routing is handled only for deliveries without a carrier supplier.
            if (!isFournTransp)
            {
                // True for delivery types at status Numero 4, 7 or 10 that are already in a
                // routing, and only when shipped quantities were edited on the form.
                bool isModifOfNbrPepareExped = (liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                                                && (liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id || liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id || liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id)
                                                && (Singleton.GetInstance.GetDatabase2.GetLivraison.LivraisonEstDansRoutage(cmd, liv.IdLivraison))
                                                && qteExpedieModifie;

                if (isModifOfNbrPepareExped)
                {
                    // Vérifier si les listes déroulantes sont bien remplies
                    List<Comptabilite.Fournisseur> lstFournisseurs = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstFournisseurServciceEtEmployeLimit1(cmd, true);
                    // Both the vehicle list and the supplier list must be non-empty. Otherwise
                    // only a bilingual configuration message is shown, and no routing dialog
                    // opens.
                    if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstVehiculesPourCmb(cmd, Singleton.GetInstance.LstSuccursales).Count == 0 ||
                        lstFournisseurs.Count == 0)
                    {
                        string message = "Afin de créer automatiquement les feuilles de route, veuillez vous assurer de configurer dans la table de données (à partir du menu « Paramètres ») les véhicules utilisés pour les livraisons ainsi que les fournisseurs de service (livreurs).";
                        if (Langue.IsAnglais())
                            message = "In order to automatically create routing sheets, please make sure to configure in the data table (from the  \" Parameters \" menu) the vehicles used for deliveries as well as the service providers (delivery persons).";
                        MessageBox.Show(message, "Attention");
                    }
                    else
                    {
                        // Ajouter individuellement la livraison au routage existant
                        Routage.Detail detailRTG = Singleton.GetInstance.GetDatabase2.GetRoutage.GetRoutageDetailParIdLivraison(cmd, liv.IdLivraison, Singleton.GetInstance.LstStatutInstallation);
                        // When no routing detail is found, nothing is opened.
                        if (detailRTG != null)
                        {
                            frmConfirmerLivreurRoutage f = new frmConfirmerLivreurRoutage(detailRTG);
                            f.ShowDialog();
                        }
                    }
                }
                else if ((liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation) && qteExpedieModifie && !Singleton.GetInstance.GetDatabase2.GetLivraison.LivraisonEstDansRoutage(cmd, liv.IdLivraison))
                {
                    // Vérifier si les listes déroulantes sont bien remplies
                    List<Comptabilite.Fournisseur> lstFournisseurs = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstFournisseurServciceEtEmployeLimit1(cmd, true);
                    // This branch covers deliveries not yet in any routing. It runs the same
                    // configuration check, then opens the dialog with the delivery itself rather
                    // than with a routing detail.
                    if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstVehiculesPourCmb(cmd, Singleton.GetInstance.LstSuccursales).Count == 0 ||
                        lstFournisseurs.Count == 0)
                    {
                        string message = "Afin de créer automatiquement les feuilles de route, veuillez vous assurer de configurer dans la table de données (à partir du menu « Paramètres ») les véhicules utilisés pour les livraisons ainsi que les fournisseurs de service (livreurs).";
                        if (Langue.IsAnglais())
                            message = "In order to automatically create routing sheets, please make sure to configure in the data table (from the  \" Settings \" menu) the vehicles used for deliveries as well as the service providers (delivery persons).";
                        MessageBox.Show(message, "Attention");
                    }
                    else
                    {
                        // Ajouter individuellement la nouvelle livraison au routage existant
                        frmConfirmerLivreurRoutage f = new frmConfirmerLivreurRoutage(liv);
                        f.ShowDialog();
                    }
                }
            }

            // Shopify Push
            if (transac.IdCommandeEnLigne.HasValue && transac.IdCommandeEnLigne > 0)
            {
                // The status push runs only for transactions with a positive online order id. The
                // first match wins: cueilletteUlterieur at Numero 3 gets the scheduled status,
                // pickup and handover types at Numero 9 get fulfilled, and delivery types at
                // Numero 4 get on-its-way.
                if ((liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.cueilletteUlterieur)
                    && liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id)
                {
                    Entites.Singleton.GetInstance.GetDatabase2.GetShopifyAPI.UpdateScheduledShopifyStatus(cmd, liv, transac);
                }
                else if ((liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.cueilletteUlterieur || liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParEntrepot || liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous || liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.factureDirecte)
                    && liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id)
                {
                    Entites.Singleton.GetInstance.GetDatabase2.GetShopifyAPI.UpdateFulfilledStatus(cmd, livraison, transac);
                }
                else if ((liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    && liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id)
                {
                    // This push goes through GetDatabase rather than GetDatabase2 and does not
                    // receive the shared command.
                    Entites.Singleton.GetInstance.GetDatabase.GetShopifyAPI.UpdateOnItsWayShopifyStatus(liv, transac);
                }
            }

            // The shared connection is closed and disposed only here.
            cn.MySqlCommande.Connection.Close();
            cn.Dispose();
            Cursor = Cursors.Default;

            // The flags are reset only after a complete save. qteExpedieModifie has to be read by
            // the routing checks above before it is cleared here.
            isModify = false;
            qtePrepareeModifie = false;
            qteExpedieModifie = false;
            return true;
        }


        #endregion // Methodes

    }
}
