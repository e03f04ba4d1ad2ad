/*
 * Records a quantity shipped for one transaction line at one stock location within the current
 * delivery, then carries the change into dependent records and the on-screen grid. It first reads
 * the selected grid row and the delivery-location record, then updates, inserts, merges or moves
 * that record, keeping the quantity it replaces so later steps can work on the difference. The
 * line's shipped total, the distributor follow-up records, the inventory movement, the transaction
 * log, the rows in lstDetails and the linked installation occurrences are then updated in that
 * order. Every read and write goes through the single MySqlCommand passed in. The form fields
 * idLivraison, idTransac and lstDetails are shared state that the method reads and changes.
 */
using System;
using System.Linq;
using MySqlConnector;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmBonPreparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// qte replaces the quantity at the location rather than adding to it, except when it is
        /// merged into a record that already exists at the target location; avant holds the
        /// replaced quantity and feeds the shipped total, follow-up and movement deltas.
        /// </summary>
        private void EnregistrerDtlServiceCommande(MySqlCommand commande, decimal qte, Entites.Transaction.Detail dtlTransac, LocalisationStock locStck)
        {
            // Set to true here and never changed in this method, so both occurrence blocks below
            // update the schedule detail whenever one is found.
            bool boolEnregistreHoraire = true;
            int idLocStck = locStck.Id;
            VirtualMode.VmLivraison selected = null;
            // When the selected row is a detail line that already has a shipped quantity, its
            // location is taken as where the quantity currently sits; if it differs from locStck,
            // the quantity is being moved. With no selection or a zero quantity, locStck itself is
            // used.
            if (this.dgvDetail.SelectedRows.Count > 0)
            {
                // The grid row index is used directly as the index into lstDetails, so the grid
                // and the list must stay in the same order.
                selected = lstDetails[this.dgvDetail.SelectedRows[0].Index];
                if (selected.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail && selected.QteExp != 0)
                {
                    idLocStck = selected.IdLocStock;
                }
            }

            // Looks up the record for this delivery, transaction line and current location; null
            // means nothing has been recorded there yet.
            Entites.LivraisonsLocalisation dtlLivLoc = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, idLocStck);
            decimal avant = 0;
            bool boolNouvelleLocalisation = false;
            bool boolLigneFusionnee = false;
            if (dtlLivLoc != null)
            {
                avant = dtlLivLoc.QteLivree;
                // The quantity is moving to locStck. The old location's record is deleted and the
                // target is looked up, so the quantity is either merged into a record there or
                // inserted as a new one. selected is non-null on this path, because the location
                // can only differ when it came from the selected row.
                if (idLocStck != locStck.Id)
                {
                    dtlLivLoc.Delete2(commande);
                    dtlLivLoc = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                    if (dtlLivLoc != null)
                    {
                        //pour la log
                        dtlLivLoc.Avant = dtlLivLoc.QteLivree + avant;
                        // Here qte is added, not assigned. Example: 3 already at the target plus
                        // qte 2 gives 5, and Avant holds 3 plus the old location's quantity, so the
                        // movement delta below returns that quantity and takes qte.
                        dtlLivLoc.QteLivree += qte;
                        dtlLivLoc.Update2(commande);

                        // Adds qte to the grid row already shown for the target location, then
                        // removes the old location's row so the line is not listed twice.
                        // boolLigneFusionnee keeps the grid code at the end from touching selected
                        // or adding a row.
                        VirtualMode.VmLivraison lineLiv = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == locStck.Id && d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
                        if (lineLiv != null)
                        {
                            lineLiv.QteExp += qte;
                        }

                        lstDetails.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == idLocStck && d.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
                        boolLigneFusionnee = true;
                    }
                    else
                    {
                        // With no record at the target, a new one takes qte while Avant keeps the
                        // old location's quantity. The movement below is then old minus new: 4
                        // moved and set to 6 gives -2. Pieces and cut details come from the
                        // selected row.
                        dtlLivLoc = new Entites.LivraisonsLocalisation(this.idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                        dtlLivLoc.QteLivree = qte;
                        dtlLivLoc.Avant = avant;
                        dtlLivLoc.Pieces = selected.Pieces;
                        dtlLivLoc.DetailCoupe = selected.Notes;
                        dtlLivLoc.Insert2(commande);
                    }
                }
                else
                {
                    // At the same location, the new quantity replaces the old one, which is kept
                    // in Avant; for example, 4 changed to 6 gives Avant 4 and QteLivree 6.
                    dtlLivLoc.Avant = dtlLivLoc.QteLivree;
                    dtlLivLoc.QteLivree = qte;
                    dtlLivLoc.Update2(commande);
                }
            }
            else
            {
                // For the first record of this line at this location, avant stays 0. Pieces and
                // notes come from the selected row when there is one, otherwise from the
                // transaction line. boolNouvelleLocalisation makes the movement below a creation
                // of -qte.
                dtlLivLoc = new Entites.LivraisonsLocalisation(this.idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                dtlLivLoc.QteLivree = qte;
                if (selected != null)
                {
                    dtlLivLoc.Pieces = selected.Pieces;
                    dtlLivLoc.DetailCoupe = selected.Notes;
                }
                else
                {
                    dtlLivLoc.Pieces = dtlTransac.Piece;
                    dtlLivLoc.DetailCoupe = dtlTransac.Note;
                }
                dtlLivLoc.Insert2(commande);
                boolNouvelleLocalisation = true;
            }

            // The shipped total swaps the old quantity for the new one, and a null total counts as
            // 0: 10 already shipped, with avant 4 and qte 6, gives 10 - 4 + 6 = 12.
            dtlTransac.QteExpedie = (dtlTransac.QteExpedie ?? 0m) - avant;
            dtlTransac.QteExpedie = (dtlTransac.QteExpedie ?? 0m) + qte;
            dtlTransac.QteExpedie = (dtlTransac.QteExpedie ?? decimal.Zero);
            dtlTransac.UpdateExpedie2(commande);

            #region MODULE DISTRIBUTEUR

            //si c'est des commandes a effectuer
            Entites.Livraisons dtlLiv = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, this.idLivraison);
            // Only deliveries of these two types keep per-branch follow-up records. The branch
            // comes from the location of locStck and stays 0 when that location is not found.
            if (dtlLiv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous
                || dtlLiv.TypeDeLivraison == Entites.Livraisons.TypeLivraison.rammasseChezFournisseur)
            {
                int idSuccursale = 0;
                Localisation loc = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStck.idLocalisation);
                if (loc != null)
                    idSuccursale = loc.IdSuccursale;
                Entites.LivraisonsLocalisation.Traite traite = Entites.LivraisonsLocalisation.Traite.GetNonExp(commande, dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale);
                if (traite == null)
                {
                    // When no follow-up record is returned for this delivery, line and branch, one
                    // is created with qte as its prepared, shipped and completed quantities. Each
                    // of the three is logged as a tracking row under the current user.
                    traite = new Entites.LivraisonsLocalisation.Traite(dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale, 0);
                    traite.QteReelleExpedie = qte;
                    traite.QteReellePrepare = qte;
                    traite.QteReelleComplete = qte;
                    traite.DateExpedie = DateTime.Now;
                    traite.Insert2(commande);
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite =
                        new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale, Auth.Usager.Id, DateTime.Now, Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(qte));
                    suiviTraite.Insert2(commande);
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite2 =
                        new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale, Auth.Usager.Id, DateTime.Now, Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(qte));
                    suiviTraite2.Insert2(commande);
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite3 =
                        new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale, Auth.Usager.Id, DateTime.Now, Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(qte));
                    suiviTraite3.Insert2(commande);
                }
                else
                {
                    // The three quantities move by the change since the previous quantity, so the
                    // tracking rows are skipped when it is 0.
                    decimal ecart = qte - avant;
                    traite.QteReelleExpedie += ecart;
                    traite.QteReellePrepare += ecart;
                    traite.QteReelleComplete += ecart;
                    traite.DateExpedie = DateTime.Now;
                    traite.Update2(commande);
                    if (ecart != 0)
                    {
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite =
                            new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale, Auth.Usager.Id, DateTime.Now, Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(ecart));
                        suiviTraite.Insert2(commande);
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite2 =
                            new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale, Auth.Usager.Id, DateTime.Now, Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(ecart));
                        suiviTraite2.Insert2(commande);
                        Entites.LivraisonsLocalisation.Traite.SuiviTraite suiviTraite3 =
                            new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, dtlLiv.IdLivraison, dtlTransac.IdLigneTransaction, idSuccursale, Auth.Usager.Id, DateTime.Now, Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(ecart));
                        suiviTraite3.Insert2(commande);
                    }
                }

                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    // With the distributor module active, ResetStatutEtDateExpedition is called on
                    // the line only when a status or a shipping date is set; it is skipped when
                    // both are null.
                    if (dtlTransac.StatutDeLaCommande != null || dtlTransac.DateExpedition != null)
                        Entites.Transaction.Detail.ResetStatutEtDateExpedition(commande, dtlTransac.IdLigneTransaction);
                }

                Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, this.idTransac);
                // The seller is notified only for a sales transaction (bonDeVente) that
                // IsEntirelyShipped reports as fully shipped for the active branch. It is also
                // skipped when an untreated notification of this type already exists for the
                // reference and seller, so repeated saves add no duplicates.
                if (Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyShipped(commande, transac.IdTransaction, Entites.Singleton.GetInstance.SuccursaleActive)
                    && transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente
                    && !Entites.Singleton.GetInstance.GetDatabase2.GetNotification.ExistNonTraiteParNumReferenceEtTypeNotif(commande, transac.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer, transac.IdUsagerVendeur))
                {
                    // The message text follows the interface language. The notification goes from
                    // the current user to the seller and carries the transaction reference, which
                    // is what the existence check above matches on later saves.
                    Entites.Notification notification = new Entites.Notification();
                    notification.AUsager = transac.IdUsagerVendeur;
                    if (Langue.IsAnglais())
                        notification.Commentaire = @"According to our information, everything has been shipped and the purchase agreement is ready to be billed unless change from your part";
                    else
                        notification.Commentaire = @"Selon nos informations, tout a été expédié et le dossier est prêt à être facturé à moins de changement de votre part";
                    notification.commentaireGlobal = String.Empty;
                    notification.Date = DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.numReference = transac.Reference.ToString();
                    notification.typeNotification = Entites.Notification.TypeNotification.dossierPretAFacturer;
                    notification.IdSuccursale = Auth.IdSuccursale;
                    notification.Insert2(commande);
                }

            }

            // A new location record is a fresh outflow of qte, hence the negative amount.
            // Otherwise the movement is the change Avant - QteLivree: 4 raised to 6 gives -2, and
            // 6 lowered to 4 gives +2.
            if (boolNouvelleLocalisation)
            {
                new Entites.MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value,
                    Entites.Livraisons.GetNumeroParLivraison2(commande, this.idLivraison), string.Empty, Convert.ToDouble(qte) * -1,
                    Entites.MouvementInv.Provenance.livraison,
                    Entites.MouvementInv.ActionPosee.creer,
                    Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(commande, dtlTransac.IdTransaction),
                    locStck.idLocalisation);
            }
            else
            {
                new Entites.MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value,
                    Entites.Livraisons.GetNumeroParLivraison2(commande, this.idLivraison), string.Empty, Convert.ToDouble(dtlLivLoc.Avant - dtlLivLoc.QteLivree),
                    Entites.MouvementInv.Provenance.livraison,
                    Entites.MouvementInv.ActionPosee.modifier,
                    Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(commande, dtlTransac.IdTransaction),
                    locStck.idLocalisation);
            }
            #endregion

            #region suivi transaction
            Entites.SuiviTransaction.Detail stdTransac =
            new Entites.SuiviTransaction.Detail(DateTime.Now,
            dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraison,
            Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(commande, dtlTransac.IdTransaction),
            dtlTransac.IdTransaction, commande);
            // The log stores the quantity now at the location, not the change.
            stdTransac.ValeurModifie = qte;
            stdTransac.Insert2(commande);
            #endregion
            if (!boolLigneFusionnee)
            {
                VmLivraison vmT = null;
                // A selected detail row is rewritten in place with the new location, quantity,
                // name, notes and pieces; its QteALiv is set to 0.
                if (selected != null && selected.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail)
                {
                    selected.IdLocStock = locStck.Id;
                    selected.QteExp = qte;
                    selected.QteALiv = 0;
                    selected.Localisation = Entites.Localisation.GetLocalisationNomParId2(commande, locStck.idLocalisation);
                    selected.Notes = dtlLivLoc.DetailCoupe;
                    selected.Pieces = dtlLivLoc.Pieces;
                }
                else
                {
                    // Otherwise a new detail row is built, with the unit code left empty when the
                    // unit is not in LstMesures and the branch set to 0 when the location is
                    // missing.
                    string uniteMesure = string.Empty;
                    Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
                    if (mesure != null) uniteMesure = mesure.Code;
                    int idSuccursale = 0;
                    Entites.Localisation loc = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStck.idLocalisation);
                    if (loc != null)
                        idSuccursale = loc.IdSuccursale;
                    vmT = new VirtualMode.VmLivraison(dtlTransac.IdLigneTransaction, locStck.Id, dtlTransac.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, qte, 0,
                        Entites.Localisation.GetLocalisationNomParId2(commande, locStck.idLocalisation), string.Empty, dtlLivLoc.DetailCoupe, new DateTime(1, 1, 1), idSuccursale, VmLivraison.TypeLigne.detail, dtlLivLoc.Pieces, dtlTransac.IdFournisseur ?? 0, uniteMesure, VmLivraison.Detaille.aucuneVentilation);
                    // Any detail row already listed for this line and location is removed first,
                    // so the added row is the only one.
                    lstDetails.RemoveAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.IdLocStock == locStck.Id && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail);
                    lstDetails.Add(vmT);
                }
            }
            // The line's header row is then recomputed. QteExp is the sum over all its detail
            // rows, and QteALiv is sold minus shipped: 10 sold and 6 shipped gives 4.
            VirtualMode.VmLivraison vmTransac = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
            vmTransac.QteExp = lstDetails.FindAll(vm=>vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail).Sum(q => q.QteExp);
            vmTransac.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);
            #region Install
            // An occurrence linked to the delivery whose status equals the type id returned for
            // number 1 is moved to the id returned for number 2. Its related records and its
            // schedule detail take the same status, and a schedule follow-up row is written with
            // the transaction reference, client, seller and assignment data.
            if (dtlLiv.IdOccurence > 0)
            {
                Entites.InstallationOccurence occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, dtlLiv.IdOccurence);
                if (occ != null && occ.Statut == Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                {
                    occ.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                    occ.UpdateStatut2(commande);
                    occ.UpdateStatutConnexe2(commande, dtlLiv);
                    if (boolEnregistreHoraire)
                    {
                        Entites.Horaire.HoraireDetail dtlHrire = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occ.Id);
                        if (dtlHrire != null)
                        {
                            dtlHrire.IdStatut = occ.Statut;
                            dtlHrire.Update2(commande);
                        }
                    }
                    Entites.InstallationAssignation assi = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, occ.IdAssignation);
                    new Entites.SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id,
                        Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, this.idTransac).ToString(),
                        Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, assi.NoClient), assi.IdUsagerVendeur, occ.IdFournService, occ.Statut, occ.Date, assi.TypeDAssignation, assi.IdSuccursale,
                        Entites.SuiviHoraire.Action.changementStatut, Entites.SuiviHoraire.Provenance.livraison);
                }
            }
            // The delivery's own occurrence gets the same handling, independently of the block
            // above, so both can change in one save.
            if (dtlLiv.IdOccurenceLivraison > 0)
            {
                Entites.InstallationOccurence occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, dtlLiv.IdOccurenceLivraison);
                if (occ != null && occ.Statut == Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 1))
                {
                    occ.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, 2);
                    occ.UpdateStatut2(commande);
                    occ.UpdateStatutConnexe2(commande, dtlLiv);
                    if (boolEnregistreHoraire)
                    {
                        Entites.Horaire.HoraireDetail dtlHrire = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occ.Id);
                        if (dtlHrire != null)
                        {
                            dtlHrire.IdStatut = occ.Statut;
                            dtlHrire.Update2(commande);
                        }
                    }
                    Entites.InstallationAssignation assi = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, occ.IdAssignation);
                    new Entites.SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id,
                        Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, this.idTransac).ToString(),
                        Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, assi.NoClient), assi.IdUsagerVendeur, occ.IdFournService, occ.Statut, occ.Date, assi.TypeDAssignation, assi.IdSuccursale,
                        Entites.SuiviHoraire.Action.changementStatut, Entites.SuiviHoraire.Provenance.livraison);
                }
            }
            #endregion
        }
    }
}
