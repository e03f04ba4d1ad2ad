/*
 * Removes header lines and their detail rows from the preparation slip shown in the form, using
 * one MySQL transaction, and cancels the slip when it ends up empty. After a permission check and
 * a yes/no prompt, it loads the slip, its status and its transaction, then works through the
 * header rows taken from the form's lstDetails list. Installation lines lose their work orders.
 * Products whose category takes the direct route have their shipped quantity reversed and their
 * location rows deleted. Other products are deleted row by row, but only after the returned,
 * shipped, prepared and price checks pass. After the commit, any requested header still in
 * lstDetails is listed to the user, and the grid is rebuilt from that list.
 */
using ControlesRensatix;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        /// <summary>
        /// Removes the selected header lines from the preparation slip, or every line when none is
        /// selected. All database writes share one transaction. Any selected product still listed
        /// afterwards is reported to the user as not removable.
        /// </summary>
        private void qitmAnnulerTout_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // When the "FactureBonDeLivraison" permission is refused, the method leaves at once:
            // no prompt, no database access and no change to the grid selection.
            if (!frmAutorisation.Autoriser("FactureBonDeLivraison", "")) return;

            // The grid selection is cleared first. The rows to process are taken from the
            // Selectionne flag in lstDetails, not from the grid.
            dgvDetail.ClearSelection();

            // msg holds only the confirmation text. Its wording depends on whether a header is
            // selected and on the interface language.
            string msg = string.Empty;

            // Only header rows with Selectionne set count here. A selected detail row on its own
            // does not change the wording, and the same test at the list-building step gives the
            // same answer because lstDetails is not touched in between.
            if (lstDetails.Count(t => t.TypeDeLigne == VmLivraison.TypeLigne.entete && t.Selectionne) > 0)
            {
                // Every user-facing text in this method is picked the same way: English when
                // Langue.IsAnglais() is true, French otherwise.
                if (Langue.IsAnglais())
                    msg = "Do you want to delete all selected items?";
                else
                    msg = "Désirez-vous supprimer toutes les lignes sélectionnées?";
            }
            else
            {
                if (Langue.IsAnglais())
                    msg = "Do you want to delete all retail lines delivered?";
                else
                    msg = "Désirez-vous supprimer toutes les lignes de détail livrées?";
            }

            // Answering No returns before the connection is opened. The only visible effect left
            // is the cleared grid selection.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Declared outside the using block because the report after the connection closes
            // compares the remaining rows against this list of requested rows.
            List<VmLivraison> lstLigneASupprimer = new List<VmLivraison>();

            // All reads and writes below go through this one Connexion and its single command
            // object, and it is disposed when the block ends.
            using (Connexion c = new Connexion(true))
            {
                // The connection is opened explicitly. Reads made before BeginTransaction run on
                // it without a transaction.
                c.MySqlCommande.Connection.Open();
                // cmd is the same object as c.MySqlCommande. Every helper that receives either one
                // therefore joins the transaction once it is attached to the command.
                MySqlCommand cmd = c.MySqlCommande;

                // idLivraison is a field of the form and identifies the slip on screen. The loaded
                // liv supplies its status, number, print flag and occurrence ids for the rest of
                // the method.
                Entites.Livraisons liv = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(cmd, idLivraison);

                if (liv != null)
                {
                    // A printed slip needs the extra "modLivraisonImprimee" permission. An
                    // unprinted slip skips this second check.
                    if (liv.Imprime)
                    {
                        // The connection is closed and the method returns before any transaction
                        // starts, so nothing is written.
                        if (!frmAutorisation.Autoriser("modLivraisonImprimee", "")) { c.MySqlCommande.Connection.Close(); c.Dispose(); return; }
                    }
                }

                // The status is matched by id in the cached status list. Find returns null when
                // nothing matches, which is why the refusal checks test statut for null before
                // reading Numero.
                Entites.TypeEntite statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(st => st.Id == liv.Statut);

                // Only trans.IdSuccursale is read later, when the tracking entry for a removed
                // product line is built.
                Entites.Transaction trans = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cmd, idTransac);

                bool regenerer5704 = true;
                // The slip type is captured before the loop because every cancellation block
                // overwrites typeLivraisonEnCours with annule. The remisParVous tests must see the
                // type the slip had at the start.
                var typeLivraisonInitiale = typeLivraisonEnCours;

                // When at least one header is selected, only the selected headers are processed.
                // Otherwise every row is added, and the loop below keeps only the headers.
                if (lstDetails.Count(t => t.TypeDeLigne == VmLivraison.TypeLigne.entete && t.Selectionne) > 0)
                    lstLigneASupprimer.AddRange(lstDetails.FindAll(t => t.TypeDeLigne == VmLivraison.TypeLigne.entete && t.Selectionne));
                else
                    lstLigneASupprimer.AddRange(lstDetails);

                // The busy cursor stays until the closing line of the method resets it to the
                // default.
                this.Cursor = Cursors.AppStarting;

                // If an exception occurs before Commit, disposing the MySqlTransaction rolls back
                // the uncommitted work.
                using (MySqlTransaction transaction = cmd.Connection.BeginTransaction())
                {
                    // Attaching the transaction to the shared command puts every later query in
                    // it, including the price validation that is passed c.MySqlCommande.
                    cmd.Transaction = transaction;

                    // FindAll returns a new list. RemoveAll on lstDetails, or replacing lstDetails
                    // with a reloaded list, inside the loop therefore does not disturb the
                    // iteration.
                    foreach (VmLivraison ligne in lstLigneASupprimer.FindAll(t => t.TypeDeLigne == VmLivraison.TypeLigne.entete))
                    {
                        // These lookup values are declared inside the loop, so each header starts
                        // from null and zero and nothing carries over from the previous line.
                        Entites.Transaction.Detail dtlTransac = null;
                        Entites.Categories cat = null;
                        Entites.Produit prod = null;
                        Entites.LivraisonsLocalisation.Traite t = null;
                        decimal retourne = 0;
                        decimal[] forfaitaire = { 0, 0 };
                        decimal expedie = 0;

                        // A detail row of a broken-down line holds a work-order id in
                        // IdLigneTransaction. The transaction detail is then reached through the
                        // installation or control detail that the work order points to.
                        if (ligne.TypeDeLigne == VmLivraison.TypeLigne.detail && ligne.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                        {
                            Entites.Transaction.BonDeTravail bt = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cmd, ligne.IdLigneTransaction);

                            // An installation detail takes precedence. The control detail is used
                            // only when IdDetailInstallation is not positive and IdDetailControle
                            // is.
                            if (bt.IdDetailInstallation > 0)
                            {
                                Entites.Transaction.InstallationDetaille insD = Entites.Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetInstallationDetaille(cmd, bt.IdDetailInstallation);
                                dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, insD.IdLigneTransaction);
                            }
                            else if (bt.IdDetailControle > 0)
                            {
                                Entites.Transaction.ControleIns.Detail controlD = Entites.Singleton.GetInstance.GetDatabase2.GetControleInstallation.GetDetail(cmd, bt.IdDetailControle);
                                dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, controlD.IdLigneTransaction);
                            }
                        }
                        else
                            dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, ligne.IdLigneTransaction);

                        // A billed line that still has a shipped quantity on its detail rows is
                        // left untouched. It stays in lstDetails, so the summary at the end
                        // reports it.
                        if (dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0 && lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail && dtl.QteExp.HasValue && dtl.QteExp.Value > 0).Sum(d => d.QteExp.Value) > 0)
                        {
                            string msgFac;

                            if (Langue.IsAnglais())
                                msgFac = "You can not delete this delivery since the line has been billed";
                            else
                                msgFac = "Vous ne pouvez pas supprimer cette livraison puisque la ligne a été facturée";
                        }
                        else
                        {
                            // Only lines without a breakdown gather the stock location, processing
                            // record, product, category, returned and delivered quantities, and
                            // only they run the two refusal checks. All of this happens before any
                            // write for the line.
                            if (ligne.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                            {
                                // This is the branch id that is passed to the processing-record
                                // lookup below. It starts at 0 and changes only when both lookups
                                // succeed.
                                int idSuccursale = 0;

                                // The stock location comes from the header row's IdLocStock. A
                                // null result leaves locSucc null as well.
                                Entites.LocalisationStock locStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, ligne.IdLocStock);

                                Entites.Localisation locSucc = null;

                                if (locStock != null)
                                    locSucc = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cmd, locStock.idLocalisation);

                                if (locSucc != null)
                                    idSuccursale = locSucc.IdSuccursale;

                                // idSuccursale stays 0 when the stock location or its location
                                // cannot be found.
                                t = Entites.LivraisonsLocalisation.Traite.GetNonExp(cmd, idLivraison, dtlTransac.IdLigneTransaction, idSuccursale);
                                // The product is needed only for its categorie value, which
                                // selects the cached category on the next line.
                                prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, dtlTransac.IdProduit.Value);
                                // cat is only looked up for lines without a breakdown. For other
                                // lines it stays null.
                                cat = Entites.Singleton.GetInstance.LstCategories2.Find(x => x.IdCategorie == prod.categorie);

                                // retourne is the total returned for this transaction line. The
                                // header branch compares it with the quantity still available.
                                retourne = Entites.Singleton.GetInstance.GetDatabase2.GetRetour.GetTotalRetourne(cmd, dtlTransac.IdLigneTransaction);

                                // With status number 3, a category that sends returns to stock,
                                // and stock already delivered by this slip, the line is skipped
                                // and stays reported.
                                if (statut != null && statut.Numero == 3 && cat != null && cat.RetourEnInv == Entites.Categories.Retour.genereStock && Entites.DetailTransaction.StockLivreParLivraison(cmd, idLivraison, dtlTransac.IdLigneTransaction) > 0)
                                {
                                    string msg2;

                                    if (Langue.IsAnglais())
                                        msg2 = "You can not cancel this delivery since this product has been prepared and due to this category : " + cat.DescriptionAn + ". You must contact an inventory manager regarding the procedure to follow.";
                                    else
                                        msg2 = "Vous ne pouvez pas annuler cette livraison puisque ce produit a été préparé et dû à ça catégorie : " + cat.DescriptionFr + ". Vous devez communiquer avec un responsable de l'inventaire concernant la procédure à suivre.";

                                    // continue moves to the next header before anything is written
                                    // for this one. The header stays in lstDetails and shows up in
                                    // the final report.
                                    continue;
                                }

                                // With status number 4 or 9, during a modification, when real
                                // shipped stock exists and the category is not an installation,
                                // the line is skipped.
                                if (statut != null && (statut.Numero == 4 || statut.Numero == 9) && (cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.installation && action == frmBonPreparation.Action.modification && t != null && t.QteReelleExpedie > 0))
                                {
                                    string msg3;

                                    if (Langue.IsAnglais())
                                        msg3 = "You can not delete this delivery since it is already out of inventory";
                                    else
                                        msg3 = "Vous ne pouvez pas supprimer cette livraison puisqu'elle est déjà sorti de l'inventaire";

                                    // Like the previous refusal, this leaves the line unchanged
                                    // and still listed.
                                    continue;
                                }

                                // These values are only computed for lines without a breakdown.
                                // Otherwise they keep their zero defaults.
                                forfaitaire = Entites.TaxeFacture.DetailForfaitaire.GetTotauxParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
                                // expedie is the delivered total for the transaction line, not
                                // limited to this slip. The header branch subtracts this slip's
                                // detail quantities from it.
                                expedie = Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(cmd, dtlTransac.IdLigneTransaction);
                            }

                            // Broken-down installation lines come here. The lookups above did not
                            // run for them, so cat stays null and the quantities stay at 0.
                            if (ligne.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                            {
                                if (ligne.TypeDeLigne == VmLivraison.TypeLigne.entete)
                                {
                                    string msg2;

                                    if (!Langue.IsAnglais())
                                        msg2 = "Cette installation sera supprimée de la livraison en cours. Désirez-vous continuer?";
                                    else
                                        msg2 = "This installation will be removed from this delivery. Do you want to continue?";

                                    // For an installation header, every work-order detail tied to
                                    // this transaction line on this slip is deleted.
                                    foreach (Entites.Transaction.BonDeTravail tr in Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstDetailParIdLigneTransacEtIdLivraison(cmd, ligne.IdLigneTransaction, idLivraison))
                                    {
                                        // Each work order is deleted through cmd, so a later
                                        // exception rolls these deletions back together with the
                                        // rest.
                                        tr.Delete(cmd);
                                    }
                                }
                                else if (ligne.TypeDeLigne == VmLivraison.TypeLigne.detail)
                                {
                                    string msg2;

                                    if (!Langue.IsAnglais())
                                        msg2 = "Ce détail d'installation sera supprimé. Désirez-vous continuer?";
                                    else
                                        msg2 = "This installation detail will be deleted. Do you want to continue?";

                                    // A detail row's IdLigneTransaction is looked up as a work
                                    // order here, the same way it was when dtlTransac was
                                    // resolved.
                                    Entites.Transaction.BonDeTravail bonDeTravail = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cmd, ligne.IdLigneTransaction);
                                    bonDeTravail.Delete(cmd);
                                }

                                // Reloads the rows from the database inside the open transaction,
                                // so the work orders just deleted are no longer listed. The later
                                // empty-slip check and the final report then reflect the database
                                // rather than the earlier in-memory list.
                                lstDetails = VmLivraison.GetLstLivraison(cmd, idLivraison);

                                // The slip is cancelled only when it is empty and no detail row
                                // with a quantity of zero or less remains. A row whose QteExp is
                                // null does not count here, because the lifted comparison null <=
                                // 0 is false.
                                if (Entites.Livraisons.BonLivraisonVide(cmd, idLivraison) && !(lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && l.QteExp <= 0) > 0))
                                {
                                    // Only status numbers 3 and 8 send the cancellation notice. It
                                    // is sent before AnnuleBL, while the slip has not yet been
                                    // marked cancelled.
                                    if (statut.Numero == 3 || statut.Numero == 8)
                                        NotifLivraisonAnnule(cmd, liv);

                                    // AnnuleBL performs the cancellation in the database using
                                    // both the id and the slip number. The calls after it bring
                                    // the form in line with that state.
                                    Entites.Livraisons.AnnuleBL(cmd, idLivraison, liv.Numero);
                                    ReinitialiserInformationLivraison(cmd);
                                    BloquerChampEntete();
                                    // The status labels switch to the cancelled wording.
                                    // lblStatutLivraison is then styled bold, underlined and with
                                    // a hand cursor, as a clickable prompt.
                                    if (Langue.IsAnglais())
                                    {
                                        lblStatut.Text = "Status : CANCELED";
                                        lblStatutLivraison.Text = "Reactivate this preparation slip";
                                        this.Text = "Preparation Slip";
                                    }
                                    else
                                    {
                                        lblStatut.Text = "Statut : ANNULÉ";
                                        lblStatutLivraison.Text = "Réactiver ce bon de préparation";
                                        this.Text = "Bon de préparation";
                                    }
                                    // RefreshInformationUsager is given cmd, so whatever it reads
                                    // comes from inside the open transaction, after the
                                    // cancellation.
                                    RefreshInformationUsager(cmd);
                                    lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline);
                                    lblStatutLivraison.Cursor = Cursors.Hand;
                                    // From here typeLivraisonEnCours is annule.
                                    // typeLivraisonInitiale still holds the earlier value for the
                                    // remisParVous test below.
                                    typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.annule;
                                    qitmImporter.Enabled = false; //code importer un BT ou une OS

                                    // The linked installation occurrence goes back to installation
                                    // status number 1, but only when no slip references it any
                                    // more.
                                    if (liv.IdOccurence > 0)
                                    {
                                        // Count <= 0 means no slip is returned for this
                                        // occurrence. Only then is the occurrence reset.
                                        List<Entites.Livraisons> lstLvsInstall = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurence);

                                        if (lstLvsInstall.Count <= 0)
                                        {
                                            Entites.InstallationOccurence insOccur = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurence);

                                            if (insOccur != null)
                                            {
                                                // The status id is resolved from installation status
                                                // number 1. It is then written to the occurrence and
                                                // passed on to its related records together with
                                                // liv.
                                                insOccur.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                                insOccur.UpdateStatut2(cmd);
                                                insOccur.UpdateStatutConnexe2(cmd, liv);

                                                // regenerer5704 is set to true above and never
                                                // changed in this method.
                                                if (regenerer5704)
                                                {
                                                    //modifier que le statut pour ne pas faire perdre le temps calculé 
                                                    Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, insOccur.Id);
                                                    // Only an existing schedule detail is touched, and
                                                    // only its status id is copied. A null result skips
                                                    // the update.
                                                    if (hd != null)
                                                    {
                                                        hd.IdStatut = insOccur.Statut;
                                                        hd.Update2(cmd);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The delivery occurrence follows the same rule as the
                                    // installation occurrence.
                                    if (liv.IdOccurenceLivraison > 0)
                                    {
                                        // This repeats the installation-occurrence steps for
                                        // IdOccurenceLivraison, including the empty-list test and
                                        // the schedule status copy.
                                        List<Entites.Livraisons> lstLvsInstall = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurenceLivraison);

                                        if (lstLvsInstall.Count <= 0)
                                        {
                                            Entites.InstallationOccurence insOccurLiv = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurenceLivraison);

                                            if (insOccurLiv != null)
                                            {
                                                insOccurLiv.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                                insOccurLiv.UpdateStatut2(cmd);
                                                insOccurLiv.UpdateStatutConnexe2(cmd, liv);

                                                if (regenerer5704)
                                                {
                                                    //modifier que le statut pour ne pas faire perdre le temps calculé 
                                                    Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, insOccurLiv.Id);
                                                    if (hd != null)
                                                    {
                                                        hd.IdStatut = insOccurLiv.Statut;
                                                        hd.Update2(cmd);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // This applies only when the slip was remisParVous before the
                                    // loop. The preparation and shipping user ids drop to 0 and
                                    // both dates are cleared.
                                    if (typeLivraisonInitiale == Entites.Livraisons.TypeLivraison.remisParVous)
                                    {
                                        Entites.Livraisons.Information info = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cmd, liv.IdLivraison);

                                        if (info != null)
                                        {
                                            // The chained assignment sets both user ids to 0 in
                                            // one statement. The next line clears both dates the
                                            // same way.
                                            info.IdUsagerPreparation = info.IdUsagerExpedie = 0;
                                            info.DatePreparation = info.DateExpedie = null;

                                            info.Update2(cmd);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Vérifiez si la catégorie a un mode de réservation non applicable et une incidence d'inventaire autre qu'un service commandé ou qu'un produit non géré en inventaire, sinon annulez la ligne dans le bon de livraison puisqu'il n'y a pas de localisation pour les produits n'ayant pas ses caractéristiques 
                                if (cat == null || (cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)))
                                {
                                    String msgLigne;

                                    if (!Langue.IsAnglais())
                                        msgLigne = "Ce produit sera supprimé du bon de prépration en cours. Désirez-vous continuer?";
                                    else
                                        msgLigne = "This product will be removed from this preparation slip. Do you want to continue?";

                                    // Find returns the first detail row of the line. If a line has
                                    // several detail rows, only that first quantity is subtracted
                                    // from the shipped total and recorded in the tracking entry.
                                    VmLivraison detail = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.TypeDeLigne == VmLivraison.TypeLigne.detail);

                                    // Nullable arithmetic is used here. If the shipped total is null
                                    // the result is null; otherwise, for example, 10 - 4 leaves 6
                                    // shipped.
                                    if (detail != null)
                                        dtlTransac.QteExpedie = dtlTransac.QteExpedie - detail.QteExp.GetValueOrDefault();

                                    // Turns a null result from the subtraction into 0 before it is
                                    // saved.
                                    dtlTransac.QteExpedie = dtlTransac.QteExpedie ?? 0;
                                    // The corrected shipped total is saved before the location
                                    // rows are deleted. Both writes sit in the same transaction.
                                    dtlTransac.UpdateExpedie2(cmd);

                                    // Unlike the per-row deletion in the header branch, this call
                                    // passes -1 in place of a row's IdLocStock.
                                    Entites.LivraisonsLocalisation.DeleteLivLoc(cmd, idLivraison, dtlTransac.IdLigneTransaction, -1);

                                    // The tracking entry is built while dtlTransac still describes
                                    // the removed line, and before that line leaves lstDetails.
                                    Entites.SuiviTransaction.Detail suivi = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraisonDetruite, trans.IdSuccursale, dtlTransac.IdTransaction, cmd);

                                    // Convert.ToDecimal on a null boxed value returns 0, so a null
                                    // QteExp records 0 as the modified value. When no detail row
                                    // was found, the property is left as built.
                                    if (detail != null)
                                        suivi.ValeurModifie = Convert.ToDecimal(detail.QteExp);

                                    // The tracking row is inserted through cmd and becomes
                                    // permanent only when the final Commit runs.
                                    suivi.Insert2(cmd);

                                    // Removing every row of the transaction line means it will not
                                    // be reported as failed.
                                    lstDetails.RemoveAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction);

                                    // On this path the slip is cancelled as soon as it is empty.
                                    // There is no check on the remaining detail quantities.
                                    if (Entites.Livraisons.BonLivraisonVide(cmd, idLivraison))
                                    {
                                        // From here the cancellation steps match the installation
                                        // path: notice for status numbers 3 and 8, AnnuleBL, form
                                        // reset, occurrence resets and clearing of the
                                        // remisParVous information.
                                        if (statut.Numero == 3 || statut.Numero == 8)
                                            NotifLivraisonAnnule(cmd, liv);

                                        Entites.Livraisons.AnnuleBL(cmd, idLivraison, liv.Numero);
                                        ReinitialiserInformationLivraison(cmd);
                                        BloquerChampEntete();
                                        // This block changes the two status labels but, unlike the
                                        // other two cancellation blocks, leaves the window title
                                        // as it is.
                                        if (Langue.IsAnglais())
                                        {
                                            lblStatut.Text = "Status : CANCELED";
                                            lblStatutLivraison.Text = "Reactivate this preparation slip";
                                        }
                                        else
                                        {
                                            lblStatut.Text = "Statut : ANNULÉ";
                                            lblStatutLivraison.Text = "Réactiver ce bon de préparation";
                                        }
                                        RefreshInformationUsager(cmd);
                                        lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline);
                                        lblStatutLivraison.Cursor = Cursors.Hand;
                                        typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.annule;
                                        qitmImporter.Enabled = false; //code importer un BT ou une OS

                                        // The linked occurrences are reset only when no slip is
                                        // returned for them, as on the installation path.
                                        if (liv.IdOccurence > 0)
                                        {
                                            List<Entites.Livraisons> lstLvsInstall = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurence);

                                            if (lstLvsInstall.Count <= 0)
                                            {
                                                Entites.InstallationOccurence insOccur = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurence);

                                                if (insOccur != null)
                                                {
                                                    insOccur.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                                    insOccur.UpdateStatut2(cmd);
                                                    insOccur.UpdateStatutConnexe2(cmd, liv);

                                                    if (regenerer5704)
                                                    {
                                                        //modifier que le statut pour ne pas faire perdre le temps calculé 
                                                        Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, insOccur.Id);
                                                        if (hd != null)
                                                        {
                                                            hd.IdStatut = insOccur.Statut;
                                                            hd.Update2(cmd);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (liv.IdOccurenceLivraison > 0)
                                        {
                                            List<Entites.Livraisons> lstLvsInstall = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurenceLivraison);

                                            if (lstLvsInstall.Count <= 0)
                                            {
                                                Entites.InstallationOccurence insOccurLiv = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurenceLivraison);

                                                if (insOccurLiv != null)
                                                {
                                                    insOccurLiv.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                                    insOccurLiv.UpdateStatut2(cmd);
                                                    insOccurLiv.UpdateStatutConnexe2(cmd, liv);

                                                    if (regenerer5704)
                                                    {
                                                        //modifier que le statut pour ne pas faire perdre le temps calculé 
                                                        Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, insOccurLiv.Id);
                                                        if (hd != null)
                                                        {
                                                            hd.IdStatut = insOccurLiv.Statut;
                                                            hd.Update2(cmd);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Again, this tests the type captured before the loop,
                                        // because typeLivraisonEnCours has just been set to
                                        // annule.
                                        if (typeLivraisonInitiale == Entites.Livraisons.TypeLivraison.remisParVous)
                                        {
                                            Entites.Livraisons.Information info = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cmd, liv.IdLivraison);

                                            if (info != null)
                                            {
                                                info.IdUsagerPreparation = info.IdUsagerExpedie = 0;
                                                info.DatePreparation = info.DateExpedie = null;

                                                info.Update2(cmd);
                                            }
                                        }
                                    }
                                }
                                else if (ligne.TypeDeLigne == VmLivraison.TypeLigne.entete)
                                {
                                    string msgProduit;

                                    // The quantity still available is the delivered total minus
                                    // what this slip's detail rows hold. For example, 10 delivered
                                    // with rows of 4 and 3 leaves 3. If 5 had been returned, the
                                    // removal is refused because 3 < 5.
                                    decimal qteDispo = Convert.ToDecimal(expedie) - lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail && dtl.QteExp != null).Sum(d => d.QteExp.Value);
                                    // A null price or discount is passed as 0 to the price
                                    // validation below.
                                    decimal montant = dtlTransac.Prix ?? 0;
                                    decimal escompte = dtlTransac.Escompte ?? 0;

                                    // Equality passes. For example, 5 available with 5 returned
                                    // goes on to the shipped check; only 4 against 5 is refused.
                                    if (qteDispo < retourne) //si la quantite dispo est plus petite que la quantite de retourne il va falloir veriier les loc
                                    {
                                        if (Langue.IsAnglais())
                                            msgProduit = "You can not deliver less than the total returned. Total returned for this product : " + Methodes.DecimalToString(retourne) + ".";
                                        else
                                            msgProduit = "Vous ne pouvez pas livrer moins que le total retourné. Total retourné pour ce produit : " + Methodes.DecimalToString(retourne) + ".";
                                    }
                                    else
                                    {
                                        // Unlike expedie, this total is limited to this slip by
                                        // idLivraison and the header's IdLigneTransaction.
                                        decimal qteExpedie = Entites.LivraisonsLocalisation.GetTotalExpedieParIdLigneTransacEtIdLivraison(cmd, ligne.IdLigneTransaction, idLivraison);

                                        // Anything already shipped for this line on this slip
                                        // blocks the removal. The line is kept and reported.
                                        if (qteExpedie > 0)
                                        {
                                            Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);

                                            if (Langue.IsAnglais())
                                                msgProduit = String.Format("You can change your quantity up to what was shipped. Actual Quantity Shipped : {0} {1}.", Methodes.DecimalToString(qteExpedie), mesure.Code);
                                            else
                                                msgProduit = String.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été expédié. Quantité réelle expédiée : {0} {1}.", Methodes.DecimalToString(qteExpedie), mesure.Code);
                                        }
                                        else
                                        {
                                            // Only reached when nothing is shipped on this slip.
                                            // Any positive prepared quantity also leaves the line
                                            // in place.
                                            decimal qteReservee = Entites.LivraisonsLocalisation.GetTotalPrepareParIdLigneTransacEtIdLivraison(cmd, ligne.IdLigneTransaction, idLivraison);

                                            // The same rule applies to a quantity already
                                            // prepared, when nothing has been shipped.
                                            if (qteReservee > 0)
                                            {
                                                Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);

                                                if (Langue.IsAnglais())
                                                    msgProduit = String.Format("You can change your quantity up to what was prepared. Actual Quantity prepared : {0} {1}.", Methodes.DecimalToString(qteReservee), mesure.Code);
                                                else
                                                    msgProduit = String.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été préparé. Quantité réelle préparée : {0} {1}.", Methodes.DecimalToString(qteReservee), mesure.Code);
                                            }
                                            else
                                            {
                                                // When the price check fails, nothing is written for
                                                // this line. It stays listed and is reported at the
                                                // end.
                                                if (!Methodes.ValiderPrixInferieurFacturationMultiTransaction(c.MySqlCommande, dtlTransac, qteDispo, montant, escompte))
                                                    continue;

                                                // The detail rows come from lstDetails as it was
                                                // before this line's RemoveAll. FindAll copies them,
                                                // so the deletions below cannot change the
                                                // iteration.
                                                foreach (VmLivraison vmL in lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail))
                                                {
                                                    // Detail rows with a positive quantity go through
                                                    // the delete routine that matches their category. A
                                                    // service category has its own routine.
                                                    if (vmL.QteExp > 0)
                                                    {
                                                        // A null category uses the general delete routine.
                                                        // Only a category whose incidence is
                                                        // serviceCommandee goes to the service routine.
                                                        if (cat == null || cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                                                            SupprimerDtlLivre(cmd, dtlTransac, vmL);
                                                        else if (cat != null && cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                                                            SupprimerDtlLivreServiceCommande(cmd, dtlTransac, vmL);
                                                    }
                                                    else
                                                    {
                                                        // A null quantity counts as 0 here, so its location
                                                        // row is deleted directly. A negative quantity
                                                        // matches neither branch.
                                                        if (vmL.QteExp.GetValueOrDefault() == 0)
                                                        {
                                                            // The location row is deleted for this detail row's
                                                            // own IdLocStock only.
                                                            Entites.LivraisonsLocalisation.DeleteLivLoc(cmd, idLivraison, dtlTransac.IdLigneTransaction, vmL.IdLocStock);
                                                        }
                                                    }
                                                }

                                                // Processing records are deleted only after all
                                                // per-location rows of the line have been handled.
                                                Entites.LivraisonsLocalisation.Traite.DeleteTraite(cmd, idLivraison, dtlTransac.IdLigneTransaction);

                                                // Both the header and its detail rows leave
                                                // lstDetails. The header therefore no longer appears
                                                // in the final report, and the empty-slip test below
                                                // ignores them.
                                                lstDetails.RemoveAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction);

                                                // Same cancellation rule as for installation lines.
                                                // A null QteExp does not keep the slip open, but a 0
                                                // does.
                                                if (Entites.Livraisons.BonLivraisonVide(cmd, idLivraison) && !(lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && l.QteExp <= 0) > 0))
                                                {
                                                    // When the slip has become empty, the same
                                                    // cancellation steps run as on the other two paths.
                                                    if (statut.Numero == 3 || statut.Numero == 8)
                                                        NotifLivraisonAnnule(cmd, liv);

                                                    Entites.Livraisons.AnnuleBL(cmd, idLivraison, liv.Numero);
                                                    ReinitialiserInformationLivraison(cmd);
                                                    BloquerChampEntete();
                                                    if (Langue.IsAnglais())
                                                    {
                                                        lblStatut.Text = "Status : CANCELED";
                                                        lblStatutLivraison.Text = "Reactivate this preparation slip";
                                                        // The window title is reset along with the labels,
                                                        // as on the installation path.
                                                        this.Text = "Preparation Slip";
                                                    }
                                                    else
                                                    {
                                                        lblStatut.Text = "Statut : ANNULÉ";
                                                        lblStatutLivraison.Text = "Réactiver ce bon de préparation";
                                                        this.Text = "Bon de préparation";
                                                    }
                                                    RefreshInformationUsager(cmd);
                                                    lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline);
                                                    lblStatutLivraison.Cursor = Cursors.Hand;
                                                    typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.annule;
                                                    qitmImporter.Enabled = false; //code importer un BT ou une OS

                                                    // The installation occurrence, then the delivery
                                                    // occurrence, are set back to installation status
                                                    // number 1, and only when no slip is returned for
                                                    // them.
                                                    if (liv.IdOccurence > 0)
                                                    {
                                                        List<Entites.Livraisons> lstLvsInstall = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurence);

                                                        if (lstLvsInstall.Count <= 0)
                                                        {
                                                            Entites.InstallationOccurence insOccur = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurence);

                                                            if (insOccur != null)
                                                            {
                                                                insOccur.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                                                insOccur.UpdateStatut2(cmd);
                                                                insOccur.UpdateStatutConnexe2(cmd, liv);

                                                                if (regenerer5704)
                                                                {
                                                                    //modifier que le statut pour ne pas faire perdre le temps calculé 
                                                                    Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, insOccur.Id);
                                                                    if (hd != null)
                                                                    {
                                                                        hd.IdStatut = insOccur.Statut;
                                                                        hd.Update2(cmd);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (liv.IdOccurenceLivraison > 0)
                                                    {
                                                        List<Entites.Livraisons> lstLvsInstall = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurenceLivraison);

                                                        if (lstLvsInstall.Count <= 0)
                                                        {
                                                            Entites.InstallationOccurence insOccurLiv = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurenceLivraison);

                                                            if (insOccurLiv != null)
                                                            {
                                                                insOccurLiv.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                                                insOccurLiv.UpdateStatut2(cmd);
                                                                insOccurLiv.UpdateStatutConnexe2(cmd, liv);

                                                                if (regenerer5704)
                                                                {
                                                                    //modifier que le statut pour ne pas faire perdre le temps calculé 
                                                                    Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, insOccurLiv.Id);
                                                                    if (hd != null)
                                                                    {
                                                                        hd.IdStatut = insOccurLiv.Statut;
                                                                        hd.Update2(cmd);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The remisParVous reset uses the type from before
                                                    // the loop, the same as in the other cancellation
                                                    // blocks.
                                                    if (typeLivraisonInitiale == Entites.Livraisons.TypeLivraison.remisParVous)
                                                    {
                                                        Entites.Livraisons.Information info = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cmd, liv.IdLivraison);

                                                        if (info != null)
                                                        {
                                                            info.IdUsagerPreparation = info.IdUsagerExpedie = 0;
                                                            info.DatePreparation = info.DateExpedie = null;

                                                            info.Update2(cmd);
                                                        }
                                                    }
                                                }
                                                else if (liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)
                                                {
                                                    // expedie is reused here. From this point it holds
                                                    // the total delivered for the whole slip, no longer
                                                    // for one transaction line.
                                                    expedie = Entites.Livraisons.GetTotalLivreParLivraison(cmd, idLivraison); //le total a prendre en compte
                                                    // totalExp comes back as a float. The decimal
                                                    // comparison that follows needs it rounded first.
                                                    float totalExp = Entites.Livraisons.GetTotalExpParLivraison(cmd, idLivraison);

                                                    // The float total is rounded to two decimals before
                                                    // the exact decimal comparison. For example, 7.125
                                                    // becomes 7.13. The status only moves when both
                                                    // totals agree to the cent.
                                                    if (Convert.ToDecimal(Math.Round(totalExp, 2, MidpointRounding.AwayFromZero)) == expedie)
                                                    {
                                                        // Status number 4 is taken from the cached list. Its
                                                        // id is written with the update, and its description
                                                        // becomes the label text.
                                                        Entites.TypeEntite statutLiv = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);
                                                        // new DateTime(1, 1, 1) is the same value as
                                                        // DateTime.MinValue.
                                                        Entites.Livraisons.UpdateStatutEtDate(cmd, idLivraison, statutLiv.Id, liv.IdOccurence, new DateTime(1, 1, 1), liv.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraison, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Entites.Singleton.GetInstance.LstStatutInstallation, false, 0);

                                                        if (Langue.IsAnglais())
                                                            lblStatutLivraison.Text = statutLiv.DescriptionAn;
                                                        else
                                                            lblStatutLivraison.Text = statutLiv.DescriptionFr;

                                                        // The user information is refreshed through cmd
                                                        // after the status update, within the same
                                                        // transaction.
                                                        RefreshInformationUsager(cmd);
                                                    }
                                                }
                                                else if (liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id)
                                                {
                                                    expedie = Entites.Livraisons.GetTotalLivreParLivraison(cmd, idLivraison); //le total a prendre en compte     
                                                    float totalComp = Entites.Livraisons.GetTotalCompParLivraison(cmd, idLivraison);

                                                    // This is the same cent-level rounding as for status
                                                    // 7, with MidpointRounding.AwayFromZero, so 3.005
                                                    // rounds to 3.01 before the comparison.
                                                    if (Convert.ToDecimal(Math.Round(totalComp, 2, MidpointRounding.AwayFromZero)) == expedie)
                                                    {
                                                        // Status number 9 is written the same way status
                                                        // number 4 is above, with the same arguments apart
                                                        // from its id.
                                                        Entites.TypeEntite statutLiv = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9);
                                                        Entites.Livraisons.UpdateStatutEtDate(cmd, idLivraison, statutLiv.Id, liv.IdOccurence, new DateTime(1, 1, 1), liv.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraison, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Entites.Singleton.GetInstance.LstStatutInstallation, false, 0);

                                                        if (Langue.IsAnglais())
                                                            lblStatutLivraison.Text = statutLiv.DescriptionAn;
                                                        else
                                                            lblStatutLivraison.Text = statutLiv.DescriptionFr;

                                                        RefreshInformationUsager(cmd);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Commit happens once, after every line has been processed. Lines that were
                    // skipped wrote nothing.
                    transaction.Commit();
                }

                // The connection is closed after the commit, and the using block then disposes the
                // Connexion.
                c.MySqlCommande.Connection.Close();
            }

            // msgRetour collects one "Produit : Description" line for each requested header that
            // is still present.
            string msgRetour = string.Empty;

            // Reporting rule: a header removed during the loop is gone from lstDetails, either
            // through RemoveAll or through the reload from the database. Any requested header
            // still present was skipped by one of the checks, so it is listed here.
            foreach (VmLivraison vmLiv in lstDetails.FindAll(t => t.TypeDeLigne == VmLivraison.TypeLigne.entete))
            {
                // A header that is still present but was never requested is not reported. For
                // example, with headers A and B and only A selected and refused, only A is listed.
                if (lstLigneASupprimer.Find(v => v.IdLigneTransaction == vmLiv.IdLigneTransaction && v.TypeDeLigne == VmLivraison.TypeLigne.entete) != null)
                {
                    msgRetour = msgRetour + vmLiv.Produit + " : " + vmLiv.Description + Environment.NewLine;
                }
            }

            // The summary appears only when at least one product line was collected. When every
            // requested line was removed, no message is shown.
            if (!String.IsNullOrWhiteSpace(msgRetour))
            {
                string msgLigne;

                if (!Langue.IsAnglais())
                    msgLigne = "Les produits suivants ne peuvent pas être supprimer de ce bon de préparation" + Environment.NewLine + Environment.NewLine + msgRetour;
                else
                    msgLigne = "The following items cannot be removed from the preparation slip " + Environment.NewLine + Environment.NewLine + msgRetour;

                // All refused lines are reported together in this single message box, after the
                // database work is finished.
                MessageBox.Show(msgLigne, "Attention");
            }

            // The grid is refilled from lstDetails after the connection is closed. By then the
            // list reflects the removals or the reload.
            RemplirTbl(false);
            // This runs after RemplirTbl, so it works on the grid rows just rebuilt from
            // lstDetails.
            ChangerLignesSelectionnes();

            // The busy cursor set before the transaction is reset here, once the report and the
            // grid refresh are done.
            this.Cursor = Cursors.Default;
        }
    }
}
