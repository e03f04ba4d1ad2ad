/*
 * Handles the set ("ensemble") lines of a transaction on this form. It copies a checkbox click to
 * every detail line of a set, decides whether a line's quantity may change or a set line may be
 * deleted, and deletes such a line along with its tracking and daily journal entries. It also
 * summarizes a set's status for display and sets cost and reservation when a line is reserved.
 * SupprimerEnsembleDetail does no checks of its own and expects ValidationSuppressionEnsemble to
 * have returned true for the same line first, because it uses the return record without testing it
 * for null. The methods share the form's lstDetail, lstLignesEnsembleDetail, lstCommandePoseur and
 * transactionEnCours.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Microsoft.Win32;
using WELMEVEX;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using Comptabilite = RENSATIX.Comptabilite;
using RENSATIX.Comptabilite;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Applies one checkbox value from the grid column ColName to every line in lstDetail that
        /// belongs to the same set (same IdTransactionEnsemble), then redraws the grid. Lines
        /// rejected by PeutSelectionne for that column keep their old value. Only the first column
        /// whose Name matches is handled; an unknown column changes nothing.
        /// </summary>
        private void TraiterEnsembleClick(string ColName, int idTransactionEnsemble, bool valeur)
        {
            // Inside this lambda, each "return" only ends work on the current line and moves on to
            // the next one, like a continue.
            this.lstDetail.FindAll(d => d.IdTransactionEnsemble == idTransactionEnsemble).ForEach(dt =>
            {
                if (!PeutSelectionne(dt, ColName))
                    return;

                // For the service-provider order column, checking a line that is a detailed
                // installation opens a work-order picker. The picked work orders become
                // installer-order entries. Unchecking such a line drops its entries again.
                if (ColName == ColCommandeFS.Name)
                {
                    dt.CommandeFs = valeur;
                    if (dt.CommandeFs && Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(dt.IdLigneTransaction))
                    {
                        var frmImporterBonDetravail = new frmImporterInstallationDetaille(this.transactionEnCours.IdTransaction, dt.IdLigneTransaction, null, frmImporterInstallationDetaille.AppelePar.commandeFS);
                        frmImporterBonDetravail.Selectionner();
                        // When the picker returns nothing, the checkbox is put back to false, so a
                        // checked line always has at least one installer entry.
                        if (frmImporterBonDetravail.LstSelectionner == null || frmImporterBonDetravail.LstSelectionner.Count == 0)
                            dt.CommandeFs = false;
                        else
                        {
                            // Each selected work order becomes one Installations entry. It carries
                            // the set line's number as text so the entry can be traced back to the
                            // grid row.
                            foreach (Entites.Transaction.BonDeTravail bdt in frmImporterBonDetravail.LstSelectionner)
                            {
                                Entites.Transaction.InstallationDetaille InstallationDetaille = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(bdt.IdDetailInstallation);
                                var install = new Entites.CommandePoseur.Installations(bdt.IdLigneTransaction, bdt.IdDetailInstallation);
                                install.Code = bdt.Produit;
                                install.Description = bdt.Description;
                                install.Ligne = dt.Ligne.ToString();

                                // The list is created on first use, so it may still be null before
                                // any line of this form has been ordered.
                                if (this.lstCommandePoseur == null)
                                    this.lstCommandePoseur = new List<Entites.CommandePoseur.Installations>();

                                this.lstCommandePoseur.Add(install);
                            }
                        }
                    }
                    else
                    {
                        // This branch is also reached when the box is checked but the line is not
                        // a detailed installation. The !dt.CommandeFs test then keeps anything
                        // from being removed.
                        if (!dt.CommandeFs && Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(dt.IdLigneTransaction) && this.lstCommandePoseur != null)
                        {
                            // Removes every installer entry for this transaction line, including
                            // entries added by earlier clicks.
                            this.lstCommandePoseur.RemoveAll(cm => cm.IdLigneTransaction == dt.IdLigneTransaction);
                        }
                    }
                    return;
                }
                if (ColName == ColTransfert.Name)
                {
                    dt.Transferer = valeur;
                    return;
                }
                if (ColName == ColMesurer.Name)
                {
                    dt.Mesurer = valeur;
                    return;
                }
                if (ColName == ColCommander.Name)
                {
                    // Unchecking "order" is refused for a line where EnvoyerAuCommande() returns a
                    // value; such a line stays checked.
                    if (!valeur)
                    {
                        if (dt.EnvoyerAuCommande().HasValue)
                            return;
                    }

                    dt.Commander = valeur;
                    return;
                }
                if (ColName == ColLivrer.Name)
                {
                    dt.Livrer = valeur;
                    return;
                }
                if (ColName == ColFacturer.Name)
                {
                    dt.Facturer = valeur;
                    return;
                }
                if (ColName == ColFabrication.Name)
                {
                    dt.Fabriquer = valeur;
                    return;
                }
            });

            // Refresh is needed because the lines are changed in the bound list, not through the
            // grid cells.
            this.dgvDetail.Refresh();
        }

        /// <summary>
        /// Returns true only when none of the statuses found for the line, read through the given
        /// command, is one of the listed in-progress statuses. A line with an empty status list can
        /// always be changed. Both branches test the same set of statuses, so peutsupprimer does
        /// not change the result as written.
        /// </summary>
        private bool PeutModifierQte(MySqlCommand commande, Entites.Transaction.Detail dtl, bool peutsupprimer = false)
        {
            bool peut = true;

            // The statuses are read with the caller's command, so the check sees the same
            // connection state as the caller's pending work.
            List<Entites.Transaction.Detail.Statut> lstTmp = dtl.DeterminerStatut(commande);
            foreach (Entites.Transaction.Detail.Statut sttTmp in lstTmp)
            {
                if (!peutsupprimer)
                {
                    if ((sttTmp == Entites.Transaction.Detail.Statut.aTransferer) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.aCommander) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.commande) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.recu) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pRecu) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.blEmis) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.blPEmis) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.facture) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.crediter) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.transfertEnCours) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.expedie) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.Pexpedie) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.transfertPRecu) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.reserveChezFournisseur) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.aReserveChezFournisseur) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.qteConfirme) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.avisera) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.backorder) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pComplete) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.complete) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pPretAPartir) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pretAPartir))
                    {
                        // One matching status is enough to refuse, so the loop stops at the first
                        // hit.
                        peut = false;
                        break;
                    }
                }
                else
                {
                    if ((sttTmp == Entites.Transaction.Detail.Statut.aTransferer) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.aCommander) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.commande) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.recu) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pRecu) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.blEmis) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.blPEmis) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.facture) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.crediter) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.transfertEnCours) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.expedie) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.Pexpedie) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.transfertPRecu) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.reserveChezFournisseur) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.aReserveChezFournisseur) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.qteConfirme) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.avisera) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.backorder) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pComplete) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.complete) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pPretAPartir) ||
                        (sttTmp == Entites.Transaction.Detail.Statut.pretAPartir))
                    {
                        peut = false;
                        break;
                    }
                }
            }

            return peut;
        }

        /// <summary>
        /// Runs the checks that must all pass before a set line is deleted. It shows a message and
        /// returns false at the first one that fails, in this order: installation already paid,
        /// frozen cost, price rule, in-progress status, pending order, and, for a returned line, a
        /// traceable return whose stock can be taken back.
        /// </summary>
        private bool ValidationSuppressionEnsemble(Entites.Transaction.Detail dtl)
        {
            //On vérifie si un montant a été payé au fournisseur de service
            string strMessageErreur = string.Empty;
            // Any amount already paid to the service provider for this line blocks deletion,
            // whatever its status.
            if (dtl.GetMontantInstallationPaye() > 0)
            {
                if (Langue.IsAnglais())
                    strMessageErreur = string.Format("You can not delete this set line since an amount has been paid to the service provider for this retail line: {0}", dtl.Description);
                else
                    strMessageErreur = string.Format("Vous ne pouvez pas supprimer cette ligne d'ensemble puisqu'un montant a été payé au fournisseur de service pour cette ligne de détail : {0}", dtl.Description);
                MessageBox.Show(strMessageErreur, "Attention");
                return false;
            }

            if (dtl.IsCoutGeler())
            {
                if (Langue.IsAnglais())
                    strMessageErreur = string.Format("The cost of this retail line: {0} is locked, you cannot delete this set", dtl.Description);
                else
                    strMessageErreur =
                        string.Format("Le coût de cette ligne de détail: {0} est gélé, vous ne pouvez donc pas supprimer cet ensemble", dtl.Description);
                MessageBox.Show(strMessageErreur, "Attention");
                return false;
            }

            // The discount is stored as a percentage and turned into a fraction here, e.g. 15
            // becomes 0.15. A null price or discount counts as 0. No message is shown here when
            // this check fails.
            if (!Methodes.ValiderPrixInferieurForfaitaireAvecProduit(dtl.IdLigneTransaction, 0, dtl.Prix ?? 0, (dtl.Escompte ?? 0) / 100, dtl.Description))
                return false;

            // Unlike PeutModifierQte, the statuses are read without a command, so uncommitted work
            // on another command is not seen.
            List<Entites.Transaction.Detail.Statut> lstTmp = dtl.DeterminerStatut();
            foreach (Entites.Transaction.Detail.Statut sttTmp in lstTmp)
            {
                if ((sttTmp == Entites.Transaction.Detail.Statut.aTransferer) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.aCommander) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.commande) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.recu) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.pRecu) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.blEmis) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.blPEmis) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.facture) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.crediter) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.transfertEnCours) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.expedie) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.Pexpedie) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.transfertPRecu) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.reserveChezFournisseur) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.aReserveChezFournisseur) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.qteConfirme) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.avisera) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.backorder) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.pComplete) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.complete) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.pPretAPartir) ||
                    (sttTmp == Entites.Transaction.Detail.Statut.pretAPartir))
                {
                    if (Langue.IsAnglais())
                        strMessageErreur = string.Format("You can not delete this set because this retail line: {0} is being processed", dtl.Description);
                    else
                        strMessageErreur = string.Format("Vous ne pouvez pas supprimer cet ensemble car cette ligne de détail: {0} est en traitement", dtl.Description);
                    MessageBox.Show(strMessageErreur, "Attention");
                    return false;
                }
            }

            // Only lines with a positive sold quantity are checked for a pending order; return
            // lines and zero-quantity lines skip this test.
            if ((dtl.QteVendue ?? 0) > 0 && dtl.FaitPartieDuneCommande())
            {
                if (Langue.IsAnglais())
                    strMessageErreur = string.Format("You can not delete this set because this retail line: {0} is part of a pending order", dtl.Description);
                else
                    strMessageErreur =
                        string.Format("Vous ne pouvez pas supprimer cet ensemble car cette ligne de détail: {0} fait partie d'une commande en attente", dtl.Description);
                MessageBox.Show(strMessageErreur, "Attention");
                return false;
            }

            // A line whose only status is "returned" is a merchandise-return line. Deleting it
            // cancels the return, so the return record and the original sold line must both be
            // found.
            if (dtl.StatutEnCours != null && dtl.StatutEnCours.Count == 1 && dtl.StatutEnCours[0] == Entites.Transaction.Detail.Statut.retourne)
            {
                Entites.Transaction.Retour ret = Singleton.GetInstance.GetDatabase.GetRetour.GetRetourParIdLigneRetourne(dtl.IdLigneTransaction);
                if (ret == null)
                {
                    if (Langue.IsAnglais())
                        strMessageErreur = string.Format("Unable to locate the original retail line for this retail line: {0}, it's then impossible to delete this set", dtl.Description);
                    else
                        strMessageErreur = string.Format("Impossible de retrouver la ligne de détail originale pour cette ligne de détail: {0}, il est donc impossible de supprimer cet ensemble", dtl.Description);
                    MessageBox.Show(strMessageErreur, "Attention");
                    return false;
                }

                Entites.Transaction.Detail dtlOri = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ret.IdLigneTransactionLivre);
                if (dtlOri == null)
                {
                    if (Langue.IsAnglais())
                        strMessageErreur = string.Format("Unable to locate the original retail line for this retail line: {0}, it's then impossible to delete this set", dtl.Description);
                    else
                        strMessageErreur = string.Format("Impossible de retrouver la ligne de détail originale pour cette ligne de détail: {0}, il est donc impossible de supprimer cet ensemble", dtl.Description);
                    MessageBox.Show(strMessageErreur, "Attention");
                    return false;
                }

                // IdProduit and QteVendue are read with .Value here, so a return line is expected
                // to have a product, a stock and a quantity.
                var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);
                var category = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                // The stock-level check only applies to categories marked nonApplicable or
                // nonGestionInventaire for inventory incidence; other categories skip it.
                if (category != null && (category.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || category.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    LocalisationStock locStk = LocalisationStock.GetLocalisationStockParLocalisationetStock(Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(ret.IdSuccursale), dtl.IdStock.Value);
                    // The return location must still hold at least the absolute returned quantity.
                    // For example, returning -2 needs at least 2 units in that location; otherwise
                    // the return is treated as already processed.
                    if (locStk != null && locStk.quantite >= (Math.Abs(dtl.QteVendue.Value)))
                    { }
                    else
                    {
                        if (Langue.IsAnglais())
                            strMessageErreur = string.Format("It is not possible to cancel the merchandise return of this retail line: {0} because it has already been processed", dtl.Description);
                        else
                            strMessageErreur = string.Format("Il est impossible d'annuler le retour de cette ligne de détail: {0} puisqu'il a déjà été traité", dtl.Description);
                        MessageBox.Show(strMessageErreur, "Attention");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes one set line and writes the tracking and daily journal records that go with it.
        /// A return line and an ordinary line take separate paths.
        /// </summary>
        private void SupprimerEnsembleDetail(Entites.Transaction.Detail dtl)
        {
            // Return-line path: takes the returned stock back out of the return location, removes
            // the notification, line and return, logs the cancellation and posts a reversing
            // journal entry.
            if (dtl.StatutEnCours != null && dtl.StatutEnCours.Count == 1 && dtl.StatutEnCours[0] == Entites.Transaction.Detail.Statut.retourne)
            {
                // ret is used below without a null test, relying on ValidationSuppressionEnsemble
                // having found it for this line.
                Entites.Transaction.Retour ret = Singleton.GetInstance.GetDatabase.GetRetour.GetRetourParIdLigneRetourne(dtl.IdLigneTransaction);

                var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);
                var category = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                if (category != null && (category.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || category.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    LocalisationStock locStk = LocalisationStock.GetLocalisationStockParLocalisationetStock(Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(ret.IdSuccursale), dtl.IdStock.Value);
                    // Same condition as in the validation, checked again before writing. For a
                    // return line with QteVendue -2 and 5 units in the location, the quantity
                    // becomes 3 and cannot go below zero.
                    if (locStk != null && locStk.quantite >= (Math.Abs(dtl.QteVendue.Value)))
                    {
                        locStk.quantite += dtl.QteVendue.Value;
                        LocalisationStock.Enregistrer(locStk, locStk.idSuccursale);

                        MouvementInv mouvLocalisation = new MouvementInv(dtl.IdProduit.Value, dtl.IdStock.Value, this.transactionEnCours.Reference.ToString(), string.Empty,
                        Convert.ToDouble(dtl.QteVendue.Value), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.detruire, ret.IdSuccursale, locStk.idLocalisation);
                    }
                }

                Singleton.GetInstance.GetDatabase.GetNotification.DeleteNotifRetourMarchandise(dtl.IdLigneTransaction);
                // The tracking record stores the absolute quantity, so a return of -2 is logged as
                // 2.
                Entites.SuiviTransaction.Detail SuiviDetail = new Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandiseAnnule, ret.IdSuccursale, dtl.IdTransaction);
                SuiviDetail.ValeurModifie = Math.Abs(dtl.QteVendue.Value);
                SuiviDetail.Insert();

                dtl.Delete();

                Entites.SuiviTransaction.Entete SuiviEntete = new Entites.SuiviTransaction.Entete(DateTime.Now, dtl.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.retourMarchandiseAnnule, ret.IdSuccursale);
                SuiviEntete.Insert();

                ret.Delete();

                // Line numbers are renumbered after the delete so the remaining lines stay in
                // sequence.
                Singleton.GetInstance.GetDatabase.GetFacturation.ResequencerNumeroDeLigne(this.transactionEnCours.IdTransaction);

                decimal qteVendue = dtl.QteVendue ?? 0;
                decimal cout = dtl.Cout ?? 0;
                decimal provtrans = dtl.ProvisionTransport ?? 0;
                decimal PrixReference = dtl.Prix ?? 0;
                decimal escompte = (dtl.Escompte ?? 0) / 100;
                // Cost and sale totals of the removed line, each rounded to cents with halves away
                // from zero. Example: quantity 3, cost 10 and transport provision 1.5 give 34.50.
                // Price 19.99 with a 15% discount gives 16.9915, which rounds to 16.99, and times
                // 3 gives 50.97.
                decimal valmtcout = Math.Round(qteVendue * (cout + provtrans), 2, MidpointRounding.AwayFromZero);
                decimal valmonttot = Math.Round(qteVendue * Math.Round(PrixReference - (PrixReference * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                // Quotes never touch the daily journal, and a line worth zero in both cost and
                // sale posts nothing. The amounts are negated, so a negative return quantity
                // produces positive journal values.
                if (this.transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && (valmonttot != 0 || valmtcout != 0))
                {
                    //Créer l'enregistrement dans la table du jour
                    Entites.Transaction.DuJour tjou = new Entites.Transaction.DuJour(0, this.transactionEnCours.IdTransaction, DateTime.Now, (valmtcout * -1), (valmonttot * -1),
                    this.transactionEnCours.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.annulerRetourMarchandise, this.transactionEnCours.IdSuccursale);
                    tjou.Insert();
                }
            }
            else
            {
                // Ordinary path: the tracking record is built before the delete while the line's
                // ids are still in hand, and it is inserted afterwards together with the header
                // record.
                Entites.SuiviTransaction.Detail SuiviDetail = new Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.ligneDetruite, this.transactionEnCours.IdSuccursale, this.transactionEnCours.IdTransaction);
                dtl.Delete();
                // The line's detailed installation records are removed together with the line.
                dtl.DeleteInstallationDetaille();

                //Si on est dans un bon de vente - On retire le stock selectionné comme prioritaire
                if (this.transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && dtl.IdStock.HasValue)
                {
                    dtl.DeletePriorite(dtl.IdStock.Value, this.transactionEnCours.IdSuccursale);
                }

                // Groups left empty by the delete are removed before renumbering, so the new
                // numbers skip nothing.
                Singleton.GetInstance.GetDatabase.GetFacturation.DeleteGroupeInutilise(this.transactionEnCours.IdTransaction);
                Singleton.GetInstance.GetDatabase.GetFacturation.ResequencerNumeroDeLigne(this.transactionEnCours.IdTransaction);

                Entites.SuiviTransaction.Entete SuiviEntete = new Entites.SuiviTransaction.Entete(DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.ligneDetruite, this.transactionEnCours.IdSuccursale);

                SuiviEntete.Insert();
                SuiviDetail.Insert();

                // Same rounding as in the return path, for example 3 × (10 + 1.5) = 34.50 in cost.
                // The negated amounts are posted as a "detail deleted" entry instead of a
                // cancelled return.
                decimal qteVendue = dtl.QteVendue ?? 0;
                decimal cout = dtl.Cout ?? 0;
                decimal provtrans = dtl.ProvisionTransport ?? 0;
                decimal PrixReference = dtl.Prix ?? 0;
                decimal escompte = (dtl.Escompte ?? 0) / 100;
                decimal valmtcout = Math.Round(qteVendue * (cout + provtrans), 2, MidpointRounding.AwayFromZero);
                decimal valmonttot = Math.Round(qteVendue * Math.Round(PrixReference - (PrixReference * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                if (this.transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && (valmonttot != 0 || valmtcout != 0))
                {
                    //Créer l'enregistrement dans la table du jour
                    Entites.Transaction.DuJour tjou = new Entites.Transaction.DuJour(0, this.transactionEnCours.IdTransaction, DateTime.Now, (valmtcout * -1), (valmonttot * -1),
                    this.transactionEnCours.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.detailSupprime, this.transactionEnCours.IdSuccursale);
                    tjou.Insert();
                }
            }


        }

        /// <summary>
        /// Builds the status text of a set from its detail lines. The set's adjustment product is
        /// left out when the parameter holds a positive product id. Lines with no status are
        /// skipped. If every other line has the same single status, its text is returned; otherwise
        /// "Multiple status" is returned.
        /// </summary>
        private string GetStatutEnsembleDtl(Entites.Transaction.Detail dtlensemble, Entites.Parametre param)
        {
            // A line outside any set, or a form with no loaded set lines, shows no status.
            if (!dtlensemble.IdTransactionEnsemble.HasValue || this.lstLignesEnsembleDetail == null)
                return string.Empty;

            Entites.Transaction.Detail.Statut? statut = null;
            var lstDetailEnsemble = this.lstLignesEnsembleDetail.FindAll(d => d.IdTransactionEnsemble == dtlensemble.IdTransactionEnsemble && d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail
                                                            && (param.IdProduitAjustementEnsembleProduit <= 0 || d.IdProduit != param.IdProduitAjustementEnsembleProduit));

            foreach (Entites.Transaction.Detail dtlEnsemble in lstDetailEnsemble)
            {
                if (dtlEnsemble.StatutEnCours == null || dtlEnsemble.StatutEnCours.Count == 0)
                    continue;

                // A single line that already carries more than one status makes the whole set
                // "multiple".
                if (dtlEnsemble.StatutEnCours.Count > 1)
                {
                    if (Langue.IsAnglais())
                        return "Multiple status";
                    else
                        return "Statut multiple";
                }

                // The first line with a status sets the reference, and every later line is
                // compared to it. For example [commande], [] and [commande] give the text for
                // commande, while [commande] and [recu] give "Multiple status".
                if (!statut.HasValue)
                    statut = dtlEnsemble.StatutEnCours[0];

                if (statut.HasValue && statut.Value != dtlEnsemble.StatutEnCours[0])
                {
                    if (Langue.IsAnglais())
                        return "Multiple status";
                    else
                        return "Statut multiple";
                }
            }

            // When no line has any status, the result is an empty string.
            if (statut.HasValue)
                return Entites.Transaction.Detail.StatutToString(statut.Value);

            return string.Empty;
        }

        /// <summary>
        /// Sets a line's cost and reservation when it is reserved. Every database call uses the
        /// caller's command, so all changes share that command's connection. It returns early for
        /// categories without reservation, for products that ignore reservation, and for categories
        /// not managed in inventory.
        /// </summary>
        private void SoumABVReserve(MySqlCommand commande, Entites.Transaction.Detail dtl, Entites.Parametre param)
        {
            Entites.Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);
            // category is used without a null test, so the product's category must be in
            // LstCategories2.
            var category = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

            // Only categories that reserve available quantity record which branch the reservation
            // belongs to and recompute the line's cost.
            if (category.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
            {
                Entites.Transaction.Detail.IgnorerReserve ignorerReserve = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(commande, dtl.IdLigneTransaction);
                int idsuccreserver = transactionEnCours.IdSuccursale;
                List<Succursale.EntrepotDesservi> lstEntrepotDeserviSucc = Singleton.GetInstance.GetDatabase2.GetSuccursale.GetLstEntrepotDesservi(commande, idsuccreserver, true);
                // When the branch serves at least one warehouse, the reservation is stored with
                // branch id 0 (default int) instead of the transaction's branch.
                if (lstEntrepotDeserviSucc.Count > 0)
                    idsuccreserver = default(int);

                // Inserts the reservation branch record the first time and updates it afterwards,
                // so each line keeps one record.
                if (ignorerReserve == null)
                {
                    ignorerReserve = new Entites.Transaction.Detail.IgnorerReserve(dtl.IdLigneTransaction, idsuccreserver);
                    ignorerReserve.Insert2(commande);
                }
                else
                    ignorerReserve.UpdateSuccursale2(commande, idsuccreserver);

                decimal prixteoriqueDuFournisseur = default(decimal);
                decimal PrixDernierDuFournisseur = default(decimal);
                // Only the last price paid to the supplier is used below; the other returned
                // values are not read in this method.
                decimal prixFournisseurForNumeroRef = default(decimal);
                (prixteoriqueDuFournisseur, PrixDernierDuFournisseur, prixFournisseurForNumeroRef, Fournisseur fournisseur) = GetPrixFournisseur(commande, prod, category);

                //On va chercher le switch de gestion du coût pour le produit
                Stock stockPourProduit = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, prod.id);
                // The cost is recalculated only when the product shows available inventory;
                // otherwise the line keeps its current cost, which is still saved below.
                if (Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(commande, prod.id, false).disponible <= 0)
                {
                    //Le produit n'est pas en stock, on est pas censé être ici, projet reserver-soumission
                }
                else
                {
                    if (param.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                        dtl.Cout = Convert.ToDecimal(prod.coutMoyen);
                    else if (param.GestionCout == Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                        dtl.Cout = PrixDernierDuFournisseur;
                    else if (param.GestionCout == Parametre.GestionDuCout.demanderAChaqueFois)
                    {
                        // When the average cost equals the last stock's purchase cost, there is no
                        // choice to make, so the user is not asked.
                        if (prod.coutMoyen == stockPourProduit.coutAchat)
                            dtl.Cout = Convert.ToDecimal(stockPourProduit.coutAchat);
                        else
                        {
                            // The dialog is modal. Any choice other than "average cost", including
                            // closing it, keeps the last stock's purchase cost.
                            frmSelectionnerLeCout FrmxSelectCout = new frmSelectionnerLeCout(prod, stockPourProduit, 0);
                            FrmxSelectCout.ShowDialog();
                            if (FrmxSelectCout.SelectionUsager == frmSelectionnerLeCout.Selection.coutMoyen)
                                dtl.Cout = Convert.ToDecimal(prod.coutMoyen);
                            else
                                dtl.Cout = Convert.ToDecimal(stockPourProduit.coutAchat);
                        }
                    }
                }

                // Saves the cost on the caller's command whether or not it was changed above.
                dtl.UpdateCout(commande);
            }

            // Continues only when the category has a reservation mode, the product does not ignore
            // reservation, and the category is managed in inventory.
            if (!(category.ModeDeReservation != Categories.ModeReservation.nonApplicable && !prod.IgnorerReserve) || category.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                return;
            // The inventory for the line's stock in the transaction's branch is read before
            // prioritizing. dtl.IdStock must have a value here.
            Entites.GetDatabase.StructInventaire strucInventaireApriori =
                Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, transactionEnCours.IdSuccursale);
            // The transaction's branch is passed both as the requesting branch and as the branch
            // being served, and nothing is passed for the null argument.
            Methodes.QteAPrioriserPourNouveauDetail2(commande, strucInventaireApriori, dtl, category, transactionEnCours.IdSuccursale, null, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
        }
    }
}
