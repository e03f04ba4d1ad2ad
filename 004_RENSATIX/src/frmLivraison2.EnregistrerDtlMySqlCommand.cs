/*
 * Records or changes the quantity delivered for one transaction line from one stock location
 * within the delivery idLivraison, running its database work through the caller's MySqlCommand. It
 * adjusts location stock, the line's shipped total, reservation priorities, Traite processing
 * records and inventory movements by the difference between the new quantity and the one stored
 * before. It then mirrors the result into the lstDetails grid rows and the line's header row. When
 * the delivery was already printed it raises change notices and sets doitEtreReimprime. It can
 * also send a ready-to-bill notification and move linked schedule occurrences to a new status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Qios.DevSuite.Components.Ribbon;

using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using DevExpress.XtraReports.UI;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// qte replaces the quantity stored for this line and location rather than adding to it, so
        /// later steps work from qte and the previous quantity qteAvant. locStck may be null, and
        /// then a zero-quantity stock location for the line's stock and the combo box location is
        /// created. The selected grid row, if any, supplies notes, pieces and the stock location it
        /// was delivered from.
        /// </summary>
        private void EnregistrerDtl(MySqlConnector.MySqlCommand commande, decimal qte, RENSATIX.Entites.Transaction.Detail dtlTransac, RENSATIX.Entites.LocalisationStock locStck)
        {
            // Stays 0 when the combo box location is not found; it keys the Traite rows, inventory
            // movements and tracking entries below.
            int idSuccursale = 0;

            // The location picked in cmbLocalisation; its IdSuccursale is the branch used whenever
            // stock rows are saved.
            var obj = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, (int)this.cmbLocalisation.SelectedValue);

            bool isNew = true;

            // With no stock row for this location yet, one is created with quantity 0 and saved at
            // once, before its Id is read below.
            if (locStck == null)
            {
                locStck = new RENSATIX.Entites.LocalisationStock(dtlTransac.IdStock.Value, (int)this.cmbLocalisation.SelectedValue, 0);
                Entites.LocalisationStock.Enregistrer2(commande, locStck, obj.IdSuccursale);
            }

            if (obj != null)
                idSuccursale = obj.IdSuccursale;

            // Defaults to the chosen location's stock row. A detail row that already shows a
            // delivered quantity overrides it with the stock location that quantity came from, and
            // that difference is how a change of location is detected below.
            int idLocStck = locStck.Id;

            VmLivraison vmDetail = null;

            if (dgvDetail.SelectedRows.Count > 0)
            {
                vmDetail = lstDetails[dgvDetail.SelectedRows[0].Index];

                // Header rows and detail rows with nothing delivered keep the chosen location.
                if (vmDetail.TypeDeLigne == VmLivraison.TypeLigne.detail && vmDetail.QteExp != 0)
                    idLocStck = vmDetail.IdLocStock;
            }

            var produit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);

            Entites.Livraisons livAct = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);

            // The existing delivery record for this line at idLocStck; null means this delivery
            // has not yet taken anything for the line from that location.
            Entites.LivraisonsLocalisation livLoc = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, idLocStck);

            // The line's header row in the grid, which receives the new shipped and remaining
            // totals near the end.
            VmLivraison entete = this.lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VmLivraison.TypeLigne.entete);

            // qteAvant holds the quantity stored before this call and stays 0 for a new record; it
            // drives every difference computed below.
            decimal qteAvant = 0;
            // Chooses between a creation movement and a modification movement when inventory is
            // logged.
            bool created = false;
            // Set when grid rows were already merged during a location change, so the grid update
            // near the end is skipped.
            bool reupdated = false;

            if (livLoc != null)
            {
                qteAvant = System.Convert.ToDecimal(livLoc.QteLivree);

                //si le localisation stock choisit a changé, on fait l'update dans la bonne localisation stock
                if (idLocStck != locStck.Id)
                {
                    // The stock row the quantity first came from gets the old quantity back, so
                    // the goods are not counted out twice.
                    var locStckOriginal = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(commande, idLocStck);

                    if (locStckOriginal != null)
                    {
                        var locOriginal = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStckOriginal.idLocalisation);
                        locStckOriginal.quantite += qteAvant;
                        Entites.LocalisationStock.Enregistrer2(commande, locStckOriginal, locOriginal.IdSuccursale);
                    }

                    // Together with the step above this moves the goods. For example, 5 taken from
                    // A and now 8 from B: A gains 5 and B loses 8.
                    locStck.quantite -= qte;
                    // The old record is deleted before looking for a record at the new location.
                    livLoc.Delete2(commande);

                    // This line may already have a record at the new location in this delivery; if
                    // so the quantity is merged into it.
                    livLoc = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, locStck.Id) ;

                    if (livLoc != null)
                    {
                        if (livAct.Imprime && qteAvant != qte)
                        {
                            // Avant keeps the quantity from before the change, for the reprint
                            // notice.
                            livLoc.Avant = livLoc.QteLivree;

                            NotifLivraisonModifie(commande, livAct, livLoc, dtlTransac, qte, entete);
                            doitEtreReimprime = true;
                        }

                        if (vmDetail != null)
                        {
                            livLoc.DetailCoupe = vmDetail.Notes;
                            livLoc.Pieces = vmDetail.Pieces;
                        }

                        // Adds to what that record already held, instead of replacing it.
                        livLoc.QteLivree += qte;
                        livLoc.Update2(commande);

                        // The grid row for the new location absorbs qte and the rows for the old
                        // location are removed, so the grid already matches the database.
                        VmLivraison current = this.lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == locStck.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail);

                        if (current != null)
                        {
                            current.QteExp += qte;
                        }

                        this.lstDetails.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == idLocStck && d.TypeDeLigne == VmLivraison.TypeLigne.detail);

                        reupdated = true;
                    }
                    else
                    {
                        // No record at the new location: a new one is inserted with qte, and Avant
                        // keeps the quantity that was at the old location.
                        livLoc = new Entites.LivraisonsLocalisation(
                            idLivraison,
                            dtlTransac.IdLigneTransaction,
                            locStck.Id);
                        livLoc.QteLivree = qte;

                        if (vmDetail != null)
                        {
                            livLoc.DetailCoupe = vmDetail.Notes;
                            livLoc.Pieces = vmDetail.Pieces;
                        }

                        if (livAct.Imprime && qteAvant != qte)
                        {
                            livLoc.Avant = qteAvant;

                            NotifLivraisonModifie(commande, livAct, livLoc, dtlTransac, qte, entete);
                            doitEtreReimprime = true;
                        }

                        livLoc.Insert2(commande);
                    }

                    // A second notice carries the new location name and the row's previous
                    // location name; in this path the reprint flag is set whether or not the
                    // delivery was printed.
                    NotifLivraisonModifie(commande, livAct, livLoc, dtlTransac,
                        Entites.Localisation.GetLocalisationNomParId2(commande, locStck.idLocalisation), vmDetail.Localisation, entete);
                    doitEtreReimprime = true;
                }
                else
                {
                    // Same location: the stock row only takes the net difference. For example,
                    // qteAvant 5 and qte 8 give +5 then -8, a net change of -3.
                    locStck.quantite += qteAvant;
                    locStck.quantite -= qte;

                    if (livAct.Imprime && qteAvant != qte)
                    {
                        livLoc.Avant = livLoc.QteLivree;

                        NotifLivraisonModifie(commande, livAct, livLoc, dtlTransac, qte, entete);
                        doitEtreReimprime = true;
                    }

                    if (vmDetail != null)
                    {
                        livLoc.DetailCoupe = vmDetail.Notes;
                        livLoc.Pieces = vmDetail.Pieces;
                    }

                    // The stored quantity is replaced by qte, matching the stock change above.
                    livLoc.QteLivree = qte;
                    livLoc.Update2(commande);
                }
            }
            else
            {
                // First delivery for this line at this location in this delivery.
                livLoc = new Entites.LivraisonsLocalisation(
                    idLivraison,
                    dtlTransac.IdLigneTransaction,
                    locStck.Id);
                livLoc.QteLivree = qte;
                if (vmDetail != null)
                {
                    livLoc.Pieces = vmDetail.Pieces;
                    livLoc.DetailCoupe = vmDetail.Notes;
                }
                else
                {
                    // Without a selected grid row, pieces and notes come from the transaction line
                    // itself.
                    livLoc.Pieces = dtlTransac.Piece;
                    livLoc.DetailCoupe = dtlTransac.Note;
                }

                if (livAct.Imprime)
                {
                    // With no earlier record here, Avant is the quantity returned for the whole
                    // transaction line.
                    livLoc.Avant = Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(commande, dtlTransac.IdLigneTransaction);

                    NotifLivraisonModifie(commande, livAct, livLoc, dtlTransac, qte, entete);
                    doitEtreReimprime = true;
                }

                livLoc.Insert2(commande);
                created = true;
                // Stock is reduced by the full quantity because nothing was deducted for this
                // record before.
                locStck.quantite -= qte;
            }

            // A single save covers the stock changes of all three branches above.
            Entites.LocalisationStock.Enregistrer2(commande, locStck, obj.IdSuccursale);

            // A null shipped total counts as 0. Example: 10 shipped with 5 on this record, new qte
            // 8, gives 10 - 5 + 8 = 13.
            if (dtlTransac.QteExpedie == null)
                dtlTransac.QteExpedie = 0;

            dtlTransac.QteExpedie -= System.Convert.ToDecimal(qteAvant);

            dtlTransac.QteExpedie += qte;

            dtlTransac.UpdateExpedie2(commande);

            // Reservation priorities are not touched for products that ignore reservations.
            if (!produit.IgnorerReserve)
            {
                decimal qtePriorite = qte;

                // For example, qteAvant 5 and qte 8 give 3, so 3 priorities are removed; qte 3
                // gives -2, so 2 are given back. With qteAvant 0 the result is 0 and the whole qte
                // is removed; an unchanged quantity does nothing.
                decimal tmpQte = qte - (qteAvant == 0 ? qte : qteAvant);

                if (tmpQte < 0)
                {
                    RemettrePriorite(commande, dtlTransac, obj, Math.Abs(tmpQte));
                }
                else if (tmpQte > 0 || qteAvant == 0)
                {
                    if (tmpQte > 0)
                        qtePriorite = tmpQte;

                    SupprimerPriorite(commande, dtlTransac, obj, locStck.Id, qtePriorite);
                }
            }

            // Traite processing records are kept only for the delivery types remisParVous and
            // rammasseChezFournisseur.
            if (livAct.TypeDeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParVous
                || livAct.TypeDeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.rammasseChezFournisseur)
            {
                // Looks up the not-yet-shipped Traite record for this delivery, line and branch.
                var tmpTraite = Entites.LivraisonsLocalisation.Traite.GetNonExp(livAct.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale);

                if (tmpTraite == null)
                {
                    // A new Traite starts with prepared, shipped and completed quantities all
                    // equal to qte, and each is logged as its own tracking entry.
                    tmpTraite = new Entites.LivraisonsLocalisation.Traite(
                        livAct.IdLivraison,
                        dtlTransac.IdLigneTransaction,
                        idSuccursale,
                        0);

                    tmpTraite.QteReelleExpedie = qte;
                    tmpTraite.QteReellePrepare = qte;
                    tmpTraite.QteReelleComplete = qte;
                    tmpTraite.DateExpedie = DateTime.Now;
                    tmpTraite.Insert2(commande);

                    var suiviTraite = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(
                        0,
                        livAct.IdLivraison,
                        dtlTransac.IdLigneTransaction,
                        idSuccursale,
                        Auth.Usager.Id,
                        DateTime.Now,
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie,
                        Methodes.DecimalToString(qte));
                    suiviTraite.Insert2(commande);


                    suiviTraite = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(
                        0,
                        livAct.IdLivraison,
                        dtlTransac.IdLigneTransaction,
                        idSuccursale,
                        Auth.Usager.Id,
                        DateTime.Now,
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie,
                        Methodes.DecimalToString(qte));
                    suiviTraite.Insert2(commande);

                    suiviTraite = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(
                         0,
                         livAct.IdLivraison,
                         dtlTransac.IdLigneTransaction,
                         idSuccursale,
                         Auth.Usager.Id,
                         DateTime.Now,
                         Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie,
                         Methodes.DecimalToString(qte));
                    suiviTraite.Insert2(commande);
                }
                else
                {
                    // These differences are taken against the stored values before the update and
                    // serve only to decide which changes are logged and with what amount.
                    var qteTmpDiff = qte - Convert.ToDecimal(tmpTraite.QteReelleExpedie);
                    var qteTmpDiff2 = qte - Convert.ToDecimal(tmpTraite.QteReelleComplete);
                    var qteTmpDiff3 = qte - Convert.ToDecimal(tmpTraite.QteReellePrepare);

                    // Same delta as for priorities. Example: stored 5, qteAvant 5, qte 8 give +3,
                    // so each quantity becomes 8. With qteAvant 0 the delta is 0 and the stored
                    // quantities stay as they are.
                    var qteTmp = qte - (qteAvant == 0 ? qte : qteAvant);

                    tmpTraite.QteReelleExpedie += qteTmp;
                    tmpTraite.QteReellePrepare += qteTmp;
                    tmpTraite.QteReelleComplete += qteTmp;
                    tmpTraite.DateExpedie = DateTime.Now;
                    tmpTraite.Update2(commande);

                    // Only quantities that actually differ from qte get a tracking entry.
                    if (qteTmpDiff3 != 0)
                    {
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(
                            0,
                            livAct.IdLivraison,
                            dtlTransac.IdLigneTransaction,
                            idSuccursale,
                            Auth.Usager.Id,
                            DateTime.Now,
                            Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie,
                            Methodes.DecimalToString(qteTmpDiff3));
                        suiviTraite.Insert2(commande);
                    }

                    if (qteTmpDiff != 0)
                    {
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(
                            0,
                            livAct.IdLivraison,
                            dtlTransac.IdLigneTransaction,
                            idSuccursale,
                            Auth.Usager.Id,
                            DateTime.Now,
                            Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie,
                            Methodes.DecimalToString(qteTmpDiff));
                        suiviTraite.Insert2(commande);
                    }

                    if (qteTmpDiff2 != 0)
                    {
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(
                            0,
                            livAct.IdLivraison,
                            dtlTransac.IdLigneTransaction,
                            idSuccursale,
                            Auth.Usager.Id,
                            DateTime.Now,
                            Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie,
                            Methodes.DecimalToString(qteTmpDiff2));
                        suiviTraite.Insert2(commande);
                    }
                }

                // With the distributor module on, a status or shipping date already set on the
                // line is cleared.
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    if (dtlTransac.StatutDeLaCommande.HasValue || dtlTransac.DateExpedition.HasValue)
                        RENSATIX.Entites.Transaction.Detail.ResetStatutEtDateExpedition(commande, dtlTransac.IdLigneTransaction);
                }

                // The seller is told the sale can be billed only if it is a bonDeVente, is fully
                // shipped for the active branch, and has no untreated notification of that kind
                // for the same reference and seller, which prevents duplicates.
                var tmpTransaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);
                if (Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyShipped(commande, tmpTransaction.IdTransaction, Singleton.GetInstance.SuccursaleActive)
                    && tmpTransaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente
                    && !Singleton.GetInstance.GetDatabase2.GetNotification.ExistNonTraiteParNumReferenceEtTypeNotif(commande, tmpTransaction.Reference.ToString(),
                    Entites.Notification.TypeNotification.dossierPretAFacturer, tmpTransaction.IdUsagerVendeur))
                {
                    Entites.Notification n = new Entites.Notification();
                    n.AUsager = tmpTransaction.IdUsagerVendeur;

                    // The message language follows Langue.IsAnglais.
                    if (Langue.IsAnglais())
                        n.Commentaire = "According to our information, everything has been shipped and the purchase agreement is ready to be billed unless change from your part";
                    else
                        n.Commentaire = "Selon nos informations, tout a été expédié et le dossier est prêt à être facturé à moins de changement de votre part";

                    n.commentaireGlobal = string.Empty;
                    n.Date = System.DateTime.Now;
                    n.DeUsager = Auth.Usager.Id;
                    n.numReference = tmpTransaction.Reference.ToString();
                    n.typeNotification = Entites.Notification.TypeNotification.dossierPretAFacturer;
                    n.IdSuccursale = Auth.IdSuccursale;
                    n.Insert2(commande);
                }
            }

            // A new record logs the whole quantity as an outgoing movement, -qte.
            if (created)
            {
                new Entites.MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, livAct.Numero, string.Empty, System.Convert.ToDouble(qte) * -1, Entites.MouvementInv.Provenance.livraison, Entites.MouvementInv.ActionPosee.creer, idSuccursale, locStck.idLocalisation);
            }
            else
            {
                // A change logs the difference. For example, 5 delivered before and 8 now give -3,
                // meaning 3 more went out.
                new Entites.MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, livAct.Numero, string.Empty, System.Convert.ToDouble(qteAvant - qte), Entites.MouvementInv.Provenance.livraison, Entites.MouvementInv.ActionPosee.modifier, idSuccursale, locStck.idLocalisation);
            }

            // The transaction tracking entry stores the new quantity, not the difference.
            Entites.SuiviTransaction.Detail suivT = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraison, idSuccursale, dtlTransac.IdTransaction, commande);
            suivT.ValeurModifie = qte;
            suivT.Insert2(commande);

            // The quantity the grid showed for this line and location before the change, used to
            // correct the header's remaining quantity.
            decimal qteActuelleDetail = 0;

            if (vmDetail != null && vmDetail.TypeDeLigne == VmLivraison.TypeLigne.detail)
                qteActuelleDetail = vmDetail.QteExp ?? 0;

            // Skipped when a location change already merged the grid rows.
            if (!reupdated)
            {
                // The selected detail row is updated in place with the new location, quantity and
                // notes.
                if (vmDetail != null && vmDetail.TypeDeLigne == VmLivraison.TypeLigne.detail)
                {
                    vmDetail.IdLocStock = locStck.Id;
                    vmDetail.QteExp = Convert.ToDecimal(qte);
                    vmDetail.QteALiv = 0;
                    vmDetail.Localisation = Entites.Localisation.GetLocalisationNomParId2(commande, locStck.idLocalisation);
                    vmDetail.Notes = livLoc.DetailCoupe;
                    vmDetail.Pieces = livLoc.Pieces;
                }
                else
                {
                    // The unit code comes from the cached list of measures and stays blank when no
                    // match is found.
                    string tmpUnite = string.Empty;
                    var uniteMesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.GetValueOrDefault());

                    if (uniteMesure != null)
                        tmpUnite = uniteMesure.Code;

                    var v = new VmLivraison(dtlTransac.IdLigneTransaction,
                        locStck.Id,
                        dtlTransac.Ligne.ToString(),
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        0,
                        Convert.ToDecimal(qte),
                        0,
                        Entites.Localisation.GetLocalisationNomParId(locStck.idLocalisation),
                        string.Empty,
                        livLoc.DetailCoupe,
                        new DateTime(1, 1, 1),
                        idSuccursale,
                        VmLivraison.TypeLigne.detail,
                        livLoc.Pieces,
                        dtlTransac.IdFournisseur.HasValue ? dtlTransac.IdFournisseur.Value : 0, tmpUnite, VmLivraison.Detaille.aucuneVentilation
                        );
                    // Rows for this line and location are summed before they are removed, so the
                    // header correction accounts for all of them, and one new row replaces them.
                    qteActuelleDetail = lstDetails.FindAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction
                    && vm.IdLocStock == locStck.Id
                    && vm.TypeDeLigne == VmLivraison.TypeLigne.detail).Sum(q => q.QteExp ?? 0);

                    this.lstDetails.RemoveAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.IdLocStock == locStck.Id && vm.TypeDeLigne == VmLivraison.TypeLigne.detail);

                    this.lstDetails.Add(v);
                }
            }

            // The header shows the line's updated shipped total.
            entete.QteExp = dtlTransac.QteExpedie;

            // In OutilConception mode the remaining quantity is adjusted by difference. For
            // example, remaining 4, previous detail 5 and qte 8 give 4 + 5 - 8 = 1.
            if (entete.OutilConception)
                entete.QteALiv = entete.QteALiv.Value + qteActuelleDetail - System.Convert.ToDecimal(qte);
            else
                entete.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

            // A linked occurrence whose status equals the id found for installation number 1 moves
            // to the id for number 2. Related entries and the schedule detail follow, and a
            // SuiviHoraire entry is logged.
            if (livAct.IdOccurence > 0)
            {
                var tmpOcc = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, livAct.IdOccurence);

                if (tmpOcc != null && tmpOcc.Statut == Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                {
                    tmpOcc.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                    tmpOcc.UpdateStatut2(commande);
                    tmpOcc.UpdateStatutConnexe2(commande, livAct);

                    if (isNew)
                    {
                        var tmpHorDtl = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, tmpOcc.Id);
                        if (tmpHorDtl != null)
                        {
                            tmpHorDtl.IdStatut = tmpOcc.Statut;
                            tmpHorDtl.Update2(commande);
                        }
                    }

                    var tmpAss = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, tmpOcc.IdAssignation);
                    var tmpTran = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);
                    new Entites.SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, tmpTran.Reference.ToString(), Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(tmpAss.NoClient), tmpAss.IdUsagerVendeur, 
                        tmpOcc.IdFournService, tmpOcc.Statut, tmpOcc.Date, tmpAss.TypeDAssignation, tmpAss.IdSuccursale, 
                        Entites.SuiviHoraire.Action.changementStatut, Entites.SuiviHoraire.Provenance.livraison);
                }
            }
            // Same status change for the occurrence linked to the delivery itself.
            if (livAct.IdOccurenceLivraison > 0)
            {
                var tmpOcc = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, livAct.IdOccurenceLivraison);

                if (tmpOcc != null && tmpOcc.Statut == Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                {
                    tmpOcc.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                    tmpOcc.UpdateStatut2(commande);
                    tmpOcc.UpdateStatutConnexe2(commande, livAct);

                    if (isNew)
                    {
                        var tmpHorDtl = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, tmpOcc.Id);
                        if (tmpHorDtl != null)
                        {
                            tmpHorDtl.IdStatut = tmpOcc.Statut;
                            tmpHorDtl.Update2(commande);
                        }
                    }

                    var tmpAss = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, tmpOcc.IdAssignation);
                    var tmpTran = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);
                    new Entites.SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, tmpTran.Reference.ToString(), Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(tmpAss.NoClient), tmpAss.IdUsagerVendeur, 
                        tmpOcc.IdFournService, tmpOcc.Statut, tmpOcc.Date, tmpAss.TypeDAssignation, tmpAss.IdSuccursale, 
                        Entites.SuiviHoraire.Action.changementStatut, Entites.SuiviHoraire.Provenance.livraison);
                }
            }
        }
    }
}
