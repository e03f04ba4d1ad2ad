/*
 * Handles clicks in the detail grid of the delivery form. The delete column removes lines and the
 * note column edits the notes and pieces of a delivery row. The work splits on appelePar: delivery
 * mode works on lstDetails and redraws with RemplirTbl, while the transfertBv and transfertDirect
 * modes work on lstTransferts and redraw with RemplirTblTransfert. A saved delivery line goes
 * through permission, billing, status, return and shipped-quantity checks before its database rows
 * and grid rows change, and an emptied slip is cancelled along with its linked occurrences and
 * schedule entries. Transfer removals check billing, returns, flat-rate bills, received
 * quantities, routing and linked preparation slips, then delete inside a MySQL transaction. The
 * form fields idLivraison, idTransac, typeLivraisonEnCours and doitEtreReimprime carry state
 * between this handler and the rest of the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using static RENSATIX.Entites.Transaction;
using Categories = RENSATIX.Entites.Categories;
using static RENSATIX.Entites.LivraisonsLocalisation.Traite;
using static RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Entry point for both grid actions. Removals find the clicked row by position, as
        /// lstDetails[e.RowIndex] in delivery mode and lstTransferts[e.RowIndex] in the transfer
        /// modes, so each branch relies on row n of dgvDetail showing element n of the list in use.
        /// The note path reads the first selected row instead. Each removal from a list is followed
        /// by a redraw (RemplirTbl or RemplirTblTransfert) so that the positions still match on the
        /// next click.
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header row of a DataGridView. Header clicks, and
            // clicks in any column other than ColSupprimer or ColNote, fall through this method
            // with no effect.
            if (e.RowIndex > -1 && ((dgvDetail.Columns[e.ColumnIndex].Name == "ColSupprimer") || (dgvDetail.Columns[e.ColumnIndex].Name == "ColNote")))
            {
                // Delivery mode. lstDetails holds header rows (entete) and detail rows. A detail
                // row may be broken down, meaning LivraisonVentile is something other than
                // aucuneVentilation, into work orders that come from installations or inspections.
                // Everything from here to the end of the ColNote branch applies to this mode only.
                if (appelePar == AppelePar.livraison)
                {
                    // When cmbListeLivraison has its first entry selected, the click does nothing.
                    // The column test in the same condition holds for any column, because no
                    // column name can equal both ColSupprimer and ColNote, so both the delete and
                    // the note actions stop here.
                    if (cmbListeLivraison.SelectedIndex == 0 && (e.RowIndex > -1 && ((dgvDetail.Columns[e.ColumnIndex].Name != "ColSupprimer") || (dgvDetail.Columns[e.ColumnIndex].Name != "ColNote"))))
                    {
                        return;
                    }
                    Boolean AvecOccurenceInstallation = true;
                    // Every removal or note edit on a delivery needs this permission. Printed
                    // slips need a second permission as well.
                    if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
                        return;
                    // The slip is read once here and used by every later step. liv is not reloaded
                    // after later database changes such as AnnuleBL, so later steps read its
                    // fields as they were loaded at this point. When liv is null, the printed-slip
                    // permission is not asked.
                    Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                    if (liv != null && liv.Imprime && !frmAutorisation.Autoriser("modLivraisonImprimee", ""))
                        return;
                    // Removal path. An unsaved slip (idLivraison 0) exists only in lstDetails. A
                    // saved slip needs the clicked row traced to its transaction line and checked
                    // before anything is deleted.
                    if (dgvDetail.Columns[e.ColumnIndex].Name == "ColSupprimer")
                    {
                        // A slip that has not been saved has nothing in the database, so only the
                        // grid list changes.
                        if (idLivraison == 0)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "Do you want to remove this retail line from the current delivery slip?";
                            else
                                message = "Désirez-vous retirer cette ligne de détail du bon de livraison en cours?";
                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            // Nothing is written to the database here. Only the clicked element
                            // leaves lstDetails, and RemplirTbl(false) redraws from that list. A
                            // header row removed this way goes alone and its detail rows stay in
                            // the list.
                            lstDetails.RemoveAt(e.RowIndex);
                            RemplirTbl(false);
                        }
                        else
                        {
                            // The clicked row of a saved slip. Its TypeDeLigne (entete or detail)
                            // and its LivraisonVentile decide which removal branch below runs. For
                            // rows that are not broken down, IdLigneTransaction is the transaction
                            // line id itself.
                            VmLivraison vmLiv = lstDetails[e.RowIndex];
                            Detail dtlTransac = null;
                            Categories categorie = null;
                            Produit produit = null;
                            LivraisonsLocalisation.Traite traitement = null;
                            // liv is dereferenced here and in the branches below without a null
                            // check. A saved slip is assumed to load.
                            TypeEntite statut = Singleton.GetInstance.LstStatutInstallation.Find(st => st.Id == liv.Statut);
                            // The transaction comes from the form field idTransac, not from the
                            // clicked row. Only its IdSuccursale is read, for the tracking entry
                            // written when a whole product is removed.
                            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);

                            // qteRetour and qteLivre are loaded only in the block for rows that
                            // are not broken down, so they keep 0 for broken-down rows. The
                            // quantity checks that read them also run only for rows that are not
                            // broken down.
                            decimal qteRetour = 0;
                            decimal[] taxes = new decimal[] { 0, 0 };
                            decimal qteLivre = 0;

                            // Broken-down installation or inspection detail rows point at a work
                            // order, not a transaction line. The billing line is therefore reached
                            // through the linked installation detail or inspection detail. If the
                            // work order has neither link, dtlTransac stays null.
                            if ((vmLiv.TypeDeLigne == VmLivraison.TypeLigne.detail) && ((VmLivraison.Detaille)vmLiv.LivraisonVentile) != VmLivraison.Detaille.aucuneVentilation)
                            {
                                // Reached only for broken-down detail rows. In that case
                                // IdLigneTransaction is used as the work order key. Broken-down
                                // header rows and every row that is not broken down take the else
                                // branch instead, which reads the same field directly as a
                                // transaction line id.
                                BonDeTravail bduTmp = Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(vmLiv.IdLigneTransaction);
                                if (bduTmp.IdDetailInstallation > 0)
                                {
                                    // The installation detail carries the transaction line that is
                                    // billed. Its IdLigneTransaction then loads the billing
                                    // detail.
                                    InstallationDetaille instDetail = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(bduTmp.IdDetailInstallation);
                                    dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(instDetail.IdLigneTransaction);
                                }
                                else if (bduTmp.IdDetailControle > 0)
                                {
                                    // The same resolution goes through the inspection detail.
                                    // IdDetailInstallation is tested first, so a work order that
                                    // has both links is resolved through its installation detail.
                                    ControleIns.Detail controleDetail = Singleton.GetInstance.GetDatabase.GetControleInstallation.GetDetail(bduTmp.IdDetailControle);
                                    dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(controleDetail.IdLigneTransaction);
                                }
                            }
                            else
                                dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmLiv.IdLigneTransaction);

                            // A line that has been billed can never leave the delivery. Billing is
                            // checked before any branch that changes data.
                            if (dtlTransac != null && dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0)
                            {
                                string message;
                                if (Langue.IsAnglais())
                                    message = "You can not delete this delivery since the line has been billed";
                                else
                                    message = "Vous ne pouvez pas supprimer cette livraison puisque la ligne a été facturée";

                                // Only the message is shown. No removal branch runs for a billed
                                // line, and the method ends with the grid and the database
                                // unchanged.
                                MessageBox.Show(message, "Attention");
                            }
                            else
                            {
                                // Treatment, product, category, returns, flat-rate taxes and the
                                // delivered quantity are loaded only for lines that are not broken
                                // down. Later branches rely on categorie and traitement still
                                // being null for broken-down lines.
                                if ((VmLivraison.Detaille)vmLiv.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                                {
                                    // The branch defaults to 0 when the stock location or its
                                    // location cannot be found. The treatment lookup then runs
                                    // with branch 0.
                                    int succursale = 0;
                                    // vmLiv.IdLocStock picks the stock location of the row, and
                                    // that location's Localisation supplies IdSuccursale. Example:
                                    // a row whose stock location belongs to a location in branch 2
                                    // makes the treatment lookup below use branch 2.
                                    LocalisationStock locStock = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParId(vmLiv.IdLocStock);
                                    Localisation loc = null;
                                    if (locStock != null)
                                        loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation);
                                    if (loc != null)
                                        succursale = loc.IdSuccursale;
                                    // traitement is read only by the status-7 checks in the header
                                    // and detail branches. The remisParVous adjustment further
                                    // down fetches its own treatment row with vmLiv.Succursale
                                    // rather than with this location-derived branch.
                                    traitement = LivraisonsLocalisation.Traite.GetNonExp(idLivraison, dtlTransac.IdLigneTransaction, succursale);

                                    // The product's category id selects an entry from the cached
                                    // LstCategories2 list. If no entry matches, categorie stays
                                    // null. The lock checks below then give no exemption, and the
                                    // reversal branches use SupprimerDtlLivre.
                                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                                    // Total returned for this transaction line, as reported by
                                    // GetTotalRetourne. The header and detail branches refuse any
                                    // removal that would leave less delivered than this total.
                                    // Example: with 5 delivered and 2 returned, removing 3 leaves
                                    // 2 and is allowed, while removing 4 leaves 1 and is refused.
                                    qteRetour = Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(dtlTransac.IdLigneTransaction);
                                    // Lines whose category generates stock on return are locked
                                    // once stock has been delivered through this slip, but only
                                    // under status number 3. Such removals must go through an
                                    // inventory manager instead of this screen.
                                    if (statut != null && statut.Numero == 3
                                        && categorie != null && categorie.RetourEnInv == Categories.Retour.genereStock
                                        && DetailTransaction.StockLivreParLivraison(idLivraison, dtlTransac.IdLigneTransaction) > 0)
                                    {
                                        string message;
                                        if (Langue.IsAnglais())
                                            message = "You can not cancel this delivery since this product has been prepared and due to this category : " + categorie.DescriptionAn + ". You must contact an inventory manager regarding the procedure to follow.";
                                        else
                                            message = "Vous ne pouvez pas annuler cette livraison puisque ce produit a été préparé et dû à ça catégorie : " + categorie.DescriptionFr + ". Vous devez communiquer avec un responsable de l'inventaire concernant la procédure à suivre.";
                                        MessageBox.Show(message, "Attention");
                                        // Returning here leaves the grid, the slip and every
                                        // database row untouched.
                                        return;
                                    }
                                    // Under status numbers 4 and 9 the removal is refused when
                                    // editing an existing slip, unless the category is flagged as
                                    // installation-only with no inventory incidence. A category
                                    // that cannot be found gets no such exemption.
                                    if (statut != null && (statut.Numero == 4 || statut.Numero == 9) && (categorie == null || categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation) && action == Action.modification)
                                    {
                                        string message;
                                        if (Langue.IsAnglais())
                                            message = "You can not delete this delivery since it is already out of inventory";
                                        else
                                            message = "Vous ne pouvez pas supprimer cette livraison puisqu'elle est déjà sorti de l'inventaire";
                                        MessageBox.Show(message, "Attention");
                                        return;
                                    }
                                    taxes = TaxeFacture.DetailForfaitaire.GetTotauxParIdLigneTransac(dtlTransac.IdLigneTransaction);
                                    // Delivered quantity of this transaction line, as reported by
                                    // GetQuantiteLivreParIdDtlTransac. The header branch subtracts
                                    // the shipped quantities of all its detail rows in the grid,
                                    // and the detail branch subtracts the clicked row's quantity,
                                    // to get what would remain.
                                    qteLivre = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac(dtlTransac.IdLigneTransaction);
                                }

                                // Broken-down rows. Neither branch here calls SupprimerDtlLivre or
                                // touches the treatment row. Only work orders are deleted, then
                                // the list is rebuilt from the database.
                                if ((VmLivraison.Detaille)vmLiv.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                                {
                                    if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.entete)
                                    {
                                        string message;
                                        if (!Langue.IsAnglais())
                                            message = "Cette installation sera supprimée de la livraison en cours. Désirez-vous continuer?";
                                        else
                                            message = "This installation will be removed from this delivery. Do you want to continue?";
                                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;

                                        // Deleting a broken-down header removes every work order
                                        // of that transaction line on this slip. There is no
                                        // per-row inventory reversal here.
                                        foreach (BonDeTravail b in Singleton.GetInstance.GetDatabase.GetLivraison.GetLstDetailParIdLigneTransacEtIdLivraison(vmLiv.IdLigneTransaction, idLivraison)) 
                                        { 
                                            // Each work order is deleted by its own Delete call.
                                            // This method opens no transaction around the loop.
                                            b.Delete();
                                        }
                                        
                                    }
                                    else if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.detail)
                                    {
                                        string message;
                                        if (!Langue.IsAnglais())
                                            message = "Ce détail d'installation sera supprimé. Désirez-vous continuer?";
                                        else
                                            message = "This installation detail will be deleted. Do you want to continue?";

                                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;

                                        // A detail row removes only its own work order, looked up
                                        // by the row's IdLigneTransaction.
                                        BonDeTravail bdu = Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(vmLiv.IdLigneTransaction);
                                        // The lookup uses the same key as the billing-line
                                        // resolution above. For a broken-down detail row, bdu is
                                        // therefore the same work order that bduTmp was read from.
                                        bdu.Delete();
                                    }

                                    // Any change to a slip that was already printed flags it for
                                    // reprinting. Cancelling the slip clears the flag again.
                                    if (liv.Imprime)
                                        doitEtreReimprime = true;

                                    // The grid is reloaded from the database because work orders
                                    // were deleted there and not in the list.
                                    lstDetails = VmLivraison.GetLstLivraison(idLivraison);
                                    // A slip counts as emptied only when the database reports it
                                    // empty and no detail row left in the grid has a shipped
                                    // quantity of zero or less. Rows with QteExp null compare
                                    // false here, so they never block the cancellation.
                                    if (Livraisons.BonLivraisonVide(idLivraison) && !(lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && l.QteExp <= 0) > 0))
                                    {
                                        // Only status numbers 3 and 8 send a cancellation notice.
                                        // The notice is sent before AnnuleBL changes the slip.
                                        if (statut.Numero == 3 || statut.Numero == 8)
                                            NotifLivraisonAnnule(liv);
                                        // AnnuleBL runs before the form is reset, because the
                                        // reset clears the slip information that liv still holds.
                                        Livraisons.AnnuleBL(idLivraison, liv.Numero);
                                        ReinitialiserInformationLivraison();
                                        // A cancelled slip no longer needs reprinting, even if it
                                        // was printed before.
                                        doitEtreReimprime = false;
                                        BloquerChampEntete();
                                        // The status label shows the cancelled state, and
                                        // lblStatutLivraison becomes a reactivation prompt in the
                                        // user's language. In this path the form title also
                                        // switches to the preparation-slip wording.
                                        if (Langue.IsAnglais())
                                        {
                                            lblStatut.Text = "Status : CANCELED";
                                            lblStatutLivraison.Text = "Reactivate this delivery slip";
                                            this.Text = "Preparation Slip";
                                        }
                                        else
                                        {
                                            lblStatut.Text = "Statut : ANNULÉ";
                                            lblStatutLivraison.Text = "Réactiver ce bon de livraison";
                                            this.Text = "Bon de préparation";
                                        }

                                        // User information is refreshed after the labels change,
                                        // and after ReinitialiserInformationLivraison has cleared
                                        // the slip fields.
                                        RefreshInformationUsager();

                                        // Bold underlined text and a hand cursor give the
                                        // reactivation label the look of a link. A new Font object
                                        // is created on every cancellation.
                                        lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline);
                                        lblStatutLivraison.Cursor = Cursors.Hand;

                                        // From here on the form treats the slip as cancelled, and
                                        // the import ribbon item is disabled. The remisParVous
                                        // test further down reads typeLivraisonEnCours after this
                                        // assignment.
                                        typeLivraisonEnCours = Livraisons.TypeLivraison.annule;
                                        qitmImporter.Enabled = false;

                                        // The linked installation occurrence returns to the
                                        // installation status numbered 1 only when no other
                                        // delivery still references it. Its schedule entry follows
                                        // when one exists.
                                        if (liv.IdOccurence > 0)
                                        {
                                            // The count is taken after AnnuleBL has run on this
                                            // slip. Any slip still returned by the query leaves
                                            // the occurrence at its current status.
                                            List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurence);
                                            if (!(lstLiv.Count > 0))
                                            {
                                                // A missing occurrence is skipped without a message,
                                                // and so is its schedule entry.
                                                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurence);
                                                if (occ != null)
                                                {

                                                    // Statut receives the id that
                                                    // GetIdParNumeroInstallation returns for
                                                    // installation status number 1. It is set before
                                                    // UpdateStatut and UpdateStatutConnexe run, and
                                                    // before the schedule entry below copies it.
                                                    occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                    occ.UpdateStatut();
                                                    // UpdateStatutConnexe receives the slip as it was
                                                    // loaded at the start of the click, not a reloaded
                                                    // copy.
                                                    occ.UpdateStatutConnexe(liv);
                                                    // AvecOccurenceInstallation is always true in this
                                                    // method, so the schedule entry is always updated
                                                    // when it exists.
                                                    if (AvecOccurenceInstallation)
                                                    {
                                                        // The schedule entry is looked up by occurrence id
                                                        // and takes the same status id as the occurrence.
                                                        // After the reset, the schedule and the occurrence
                                                        // therefore show the same status.
                                                        Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                        if (hd != null)
                                                        {
                                                            hd.IdStatut = occ.Statut;
                                                            hd.Update(null,null,true);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The delivery occurrence follows the same rule as the
                                        // installation occurrence above.
                                        if (liv.IdOccurenceLivraison > 0)
                                        {
                                            // IdOccurenceLivraison goes through the same lookup
                                            // method as IdOccurence. Its reset also uses
                                            // installation status number 1.
                                            List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurenceLivraison);
                                            if (!(lstLiv.Count > 0))
                                            {
                                                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                                                if (occ != null)
                                                {
                                                    occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                    occ.UpdateStatut();
                                                    occ.UpdateStatutConnexe(liv);
                                                    if (AvecOccurenceInstallation)
                                                    {
                                                        Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                        if (hd != null)
                                                        {
                                                            hd.IdStatut = occ.Statut;
                                                            hd.Update(null, null, true);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // typeLivraisonEnCours has just been set to annule, so
                                        // this reset of the preparation and shipping user and date
                                        // is reached only if that assignment is changed.
                                        if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
                                        {
                                            Livraisons.Information info = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(liv.IdLivraison);
                                            if (info != null)
                                            {
                                                // Chained assignments set both user ids to 0 and
                                                // both dates to null before a single Update call
                                                // saves them.
                                                info.IdUsagerPreparation = info.IdUsagerExpedie = 0;
                                                info.DatePreparation = info.DateExpedie = null;
                                                info.Update();
                                            }
                                        }
                                    }

                                    // This redraw runs whether or not the slip was cancelled. It
                                    // uses the lstDetails reloaded from the database above.
                                    RemplirTbl(false);
                                }
                                else if ((VmLivraison.Detaille)vmLiv.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation && (categorie == null || (categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)))
                                {
                                    // Reached only for rows that are not broken down and whose
                                    // category is missing, or has ModeDeReservation nonApplicable
                                    // without the serviceCommandee incidence. The whole
                                    // transaction line then leaves the slip, whichever row was
                                    // clicked. Example: a category with nonApplicable reservation
                                    // and installation incidence comes here, while a
                                    // serviceCommandee category falls through to the header and
                                    // detail branches.
                                    string message;
                                    if (!Langue.IsAnglais())
                                        message = "Ce produit sera supprimé de la livraison en cours. Désirez-vous continuer?";
                                    else
                                        message = "This product will be removed from this delivery. Do you want to continue?";
                                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                        return;

                                    // Find returns the first detail row of this transaction line
                                    // in lstDetails order. Only that row's QteExp is taken off the
                                    // shipped total, even when the line has several detail rows.
                                    // Example: QteExpedie 9 with detail rows of 2 and 4 leaves 7.
                                    VmLivraison vm = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                                    if (vm != null)
                                    {
                                        // Subtracting a null shipped quantity yields null, and the
                                        // next statement turns that null into 0 before the update.
                                        // Example: QteExpedie 5 with vm.QteExp 2 leaves 3.
                                        dtlTransac.QteExpedie = dtlTransac.QteExpedie - (vm.QteExp);
                                    }
                                    // The shipped quantity must never be saved as null. This holds
                                    // even when vm is missing and nothing was subtracted.
                                    dtlTransac.QteExpedie = dtlTransac.QteExpedie ?? 0;
                                    // UpdateExpedie saves the adjusted shipped quantity before
                                    // DeleteLivLoc runs for this slip and transaction line.
                                    dtlTransac.UpdateExpedie();

                                    LivraisonsLocalisation.DeleteLivLoc(this.idLivraison, dtlTransac.IdLigneTransaction, 0);

                                    // A tracking log entry records the destroyed delivery for the
                                    // transaction's branch. The removed quantity is attached only
                                    // when a matching detail row was found.
                                    SuiviTransaction.Detail suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraisonDetruite, transaction.IdSuccursale, dtlTransac.IdTransaction);

                                    // The row's QteExp goes through Convert.ToDecimal(object), so
                                    // a null quantity is recorded as 0.
                                    if (vm != null)
                                        suivi.ValeurModifie = Convert.ToDecimal(vm.QteExp);

                                    // The entry is written even when vm is null. In that case
                                    // ValeurModifie keeps whatever value the constructor gave it.
                                    suivi.Insert();

                                    // Every grid row of the transaction line, header included, is
                                    // dropped. This happens before the emptiness check so that the
                                    // grid matches the database.
                                    lstDetails.RemoveAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction);
                                    // The grid is redrawn before the cancellation check, so the
                                    // product disappears from view even when the slip stays open.
                                    RemplirTbl(false);
                                    // Unlike the other cancellation paths, this one ignores the
                                    // zero-quantity detail rows still shown. It also leaves the
                                    // form title unchanged.
                                    if (Livraisons.BonLivraisonVide(idLivraison))
                                    {
                                        if (statut.Numero == 3 || statut.Numero == 8)
                                            NotifLivraisonAnnule(liv);
                                        Livraisons.AnnuleBL(idLivraison, liv.Numero);
                                        ReinitialiserInformationLivraison();
                                        doitEtreReimprime = false;
                                        BloquerChampEntete();
                                        if (Langue.IsAnglais())
                                        {
                                            lblStatut.Text = "Status : CANCELED";
                                            lblStatutLivraison.Text = "Reactivate this delivery slip";
                                        }
                                        else
                                        {
                                            lblStatut.Text = "Statut : ANNULÉ";
                                            lblStatutLivraison.Text = "Réactiver ce bon de livraison";
                                        }

                                        RefreshInformationUsager();

                                        lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline);
                                        lblStatutLivraison.Cursor = Cursors.Hand;

                                        // As in the broken-down path, the slip is marked annule
                                        // and importing is disabled. The occurrence, schedule and
                                        // remisParVous steps that follow repeat that path.
                                        typeLivraisonEnCours = Livraisons.TypeLivraison.annule;
                                        qitmImporter.Enabled = false;

                                        if (liv.IdOccurence > 0)
                                        {
                                            List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurence);
                                            if (!(lstLiv.Count > 0))
                                            {
                                                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurence);
                                                if (occ != null)
                                                {
                                                    occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                    occ.UpdateStatut();
                                                    occ.UpdateStatutConnexe(liv);
                                                    if (AvecOccurenceInstallation)
                                                    {
                                                        Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                        if (hd != null)
                                                        {
                                                            hd.IdStatut = occ.Statut;
                                                            hd.Update(null, null, true);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (liv.IdOccurenceLivraison > 0)
                                        {
                                            List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurenceLivraison);
                                            if (!(lstLiv.Count > 0))
                                            {
                                                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                                                if (occ != null)
                                                {
                                                    occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                    occ.UpdateStatut();
                                                    occ.UpdateStatutConnexe(liv);
                                                    if (AvecOccurenceInstallation)
                                                    {
                                                        Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                        if (hd != null)
                                                        {
                                                            hd.IdStatut = occ.Statut;
                                                            hd.Update(null, null, true);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
                                        {
                                            Livraisons.Information info = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(liv.IdLivraison);
                                            if (info != null)
                                            {
                                                info.IdUsagerPreparation = info.IdUsagerExpedie = 0;
                                                info.DatePreparation = info.DateExpedie = null;
                                                info.Update();
                                            }
                                        }
                                    }
                                }
                                else if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.entete)
                                {
                                    // The header row drops the whole product, so the quantity that
                                    // would remain is the delivered total minus every detail row's
                                    // shipped quantity. Example: qteLivre 10 with detail rows of 4
                                    // and 3 gives 3. That result is then compared with returns and
                                    // with the quantity actually shipped.
                                    decimal qteTransaction = Convert.ToDecimal(qteLivre - lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail && dtl.QteExp.HasValue).Sum(d => d.QteExp.Value));
                                    decimal prixTotal = Convert.ToDecimal(dtlTransac.Prix ?? 0);
                                    decimal escompte = Convert.ToDecimal(dtlTransac.Escompte ?? 0);

                                    // Removal is refused when the remaining quantity would drop
                                    // below what has already been returned for this transaction
                                    // line. Example: 3 remaining against 5 returned is refused.
                                    if (qteTransaction < qteRetour)
                                    {
                                        string message;
                                        if (Langue.IsAnglais())
                                            message = "You can not deliver less than the total returned. Total returned for this product : " + Methodes.DecimalToString(qteRetour) + ".";
                                        else
                                            message = "Vous ne pouvez pas livrer moins que le total retourné. Total retourné pour ce produit : " + Methodes.DecimalToString(qteRetour) + ".";

                                        MessageBox.Show(message, "Attention");
                                    }
                                    else if (liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id && traitement != null && traitement.QteReelleExpedie != 0 && qteTransaction < Convert.ToDecimal(traitement.QteReelleExpedie))
                                    {
                                        // Under the status numbered 7, a treatment with a non-zero
                                        // real shipped quantity sets a floor for what may remain.
                                        // Example: 3 remaining against QteReelleExpedie 5 is
                                        // refused, and the message shows 5 with the Code of the
                                        // line's unit of measure. liv.Statut holds a status id, so
                                        // it is matched against the id of the cached status whose
                                        // Numero is 7.
                                        Mesure msr = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);
                                        string message;
                                        if (Langue.IsAnglais())
                                            message = string.Format("You can change your quantity up to what was shipped. Actual Quantity Shipped : {0} {1}.", Methodes.DecimalToString(traitement.QteReelleExpedie), msr.Code);
                                        else
                                            message = string.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été expédié. Quantité réelle expédiée : {0} {1}.", Methodes.DecimalToString(traitement.QteReelleExpedie), msr.Code);

                                        MessageBox.Show(message, "Attention");
                                    }
                                    else
                                    {
                                        string message;
                                        if (!Langue.IsAnglais())
                                            message = "Ce produit sera supprimé de la livraison en cours. Désirez-vous continuer?";
                                        else
                                            message = "This product will be removed from this delivery. Do you want to continue?";
                                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;

                                        // Only detail rows with a positive shipped quantity are
                                        // reversed. Ordered-service categories use their own
                                        // reversal, and every other category, or a missing one,
                                        // uses the inventory reversal.
                                        foreach (VmLivraison d in lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail && dtl.QteExp.HasValue && dtl.QteExp.Value > 0))
                                        {
                                            if (categorie == null || (categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee))
                                                SupprimerDtlLivre(dtlTransac, d);
                                            else if (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                                                SupprimerDtlLivreServiceCommande(dtlTransac, d);

                                        }

                                        // The treatment row for this slip and transaction line is
                                        // deleted only after every detail row has been reversed.
                                        LivraisonsLocalisation.Traite.DeleteTraite(idLivraison, dtlTransac.IdLigneTransaction);

                                        // Both header and detail rows of the line leave lstDetails
                                        // here. This includes detail rows with a zero or null
                                        // quantity, which the reversal loop above skipped.
                                        lstDetails.RemoveAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction);
                                        RemplirTbl(false);
                                        // Example: another transaction line still shows a detail
                                        // row with QteExp 0. The slip then stays open even if
                                        // BonLivraisonVide reports it empty, and the status-7 and
                                        // status-10 branches below are tried instead.
                                        if (Livraisons.BonLivraisonVide(idLivraison) && !(lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && l.QteExp <= 0) > 0))
                                        {
                                            if (statut.Numero == 3 || statut.Numero == 8)
                                                NotifLivraisonAnnule(liv);
                                            Livraisons.AnnuleBL(idLivraison, liv.Numero);
                                            ReinitialiserInformationLivraison();
                                            doitEtreReimprime = false;
                                            BloquerChampEntete();
                                            if (Langue.IsAnglais())
                                            {
                                                lblStatut.Text = "Status : CANCELED";
                                                lblStatutLivraison.Text = "Reactivate this delivery slip";
                                                this.Text = "Preparation Slip";
                                            }
                                            else
                                            {
                                                lblStatut.Text = "Statut : ANNULÉ";
                                                lblStatutLivraison.Text = "Réactiver ce bon de livraison";
                                                this.Text = "Bon de préparation";
                                            }

                                            RefreshInformationUsager();

                                            lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline);
                                            lblStatutLivraison.Cursor = Cursors.Hand;

                                            typeLivraisonEnCours = Livraisons.TypeLivraison.annule;
                                            qitmImporter.Enabled = false;

                                            if (liv.IdOccurence > 0)
                                            {
                                                List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurence);
                                                if (!(lstLiv.Count > 0))
                                                {
                                                    InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurence);
                                                    if (occ != null)
                                                    {
                                                        occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                        occ.UpdateStatut();
                                                        occ.UpdateStatutConnexe(liv);
                                                        if (AvecOccurenceInstallation)
                                                        {
                                                            Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                            if (hd != null)
                                                            {
                                                                hd.IdStatut = occ.Statut;
                                                                hd.Update(null, null, true);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (liv.IdOccurenceLivraison > 0)
                                            {
                                                List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurenceLivraison);
                                                if (!(lstLiv.Count > 0))
                                                {
                                                    InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                                                    if (occ != null)
                                                    {
                                                        occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                        occ.UpdateStatut();
                                                        occ.UpdateStatutConnexe(liv);
                                                        if (AvecOccurenceInstallation)
                                                        {
                                                            Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                            if (hd != null)
                                                            {
                                                                hd.IdStatut = occ.Statut;
                                                                hd.Update(null, null, true);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
                                            {
                                                Livraisons.Information info = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(liv.IdLivraison);
                                                if (info != null)
                                                {
                                                    info.IdUsagerPreparation = info.IdUsagerExpedie = 0;
                                                    info.DatePreparation = info.DateExpedie = null;
                                                    info.Update();
                                                }
                                            }
                                        }
                                        else if (liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)
                                        {
                                            // Under status 7, qteLivre is overwritten with the
                                            // delivered total of the whole slip and compared with
                                            // the shipped total of the slip. Example: delivered 12
                                            // and a float shipped total of 11.999999 round to
                                            // 12.00, which is equal, so the slip moves to the
                                            // status numbered 4.
                                            qteLivre = Livraisons.GetTotalLivreParLivraison(idLivraison);
                                            float totalExp = Livraisons.GetTotalExpParLivraison(idLivraison);
                                            // totalExp is a float, so it is rounded before being
                                            // compared with the decimal delivered total. Without
                                            // this, binary fractions would make equal quantities
                                            // compare unequal.
                                            if (Convert.ToDecimal(Math.Round(totalExp, 2, MidpointRounding.AwayFromZero)) == qteLivre)
                                            {
                                                // terminee is the cached status numbered 4.
                                                // UpdateStatutEtDate receives its id, both
                                                // occurrence ids of the slip and the livraison
                                                // provenance.
                                                TypeEntite terminee = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);
                                                // The year-1 dates are passed as DateTime(1,1,1) in
                                                // both date slots of UpdateStatutEtDate.
                                                Livraisons.UpdateStatutEtDate(idLivraison, terminee.Id, liv.IdOccurence, new DateTime(1, 1, 1), liv.IdOccurenceLivraison, new DateTime(1, 1, 1), SuiviHoraire.Provenance.livraison);

                                                // The label shows the new status description in the
                                                // user's language. RefreshInformationUsager then
                                                // runs only because the status actually changed.
                                                if (Langue.IsAnglais())
                                                    lblStatutLivraison.Text = terminee.DescriptionAn;
                                                else
                                                    lblStatutLivraison.Text = terminee.DescriptionFr;
                                                RefreshInformationUsager();
                                            }
                                        }
                                        else if (liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id)
                                        {
                                            // Status number 10 follows the same pattern, using the
                                            // completed total from GetTotalCompParLivraison in
                                            // place of the shipped total. When it matches the
                                            // delivered total after rounding to two decimals, the
                                            // slip moves to the status numbered 9. Example:
                                            // delivered 6 and completed 6.0 are equal.
                                            qteLivre = Livraisons.GetTotalLivreParLivraison(idLivraison);
                                            float totalExp = Livraisons.GetTotalCompParLivraison(idLivraison);
                                            if (Convert.ToDecimal(Math.Round(totalExp, 2, MidpointRounding.AwayFromZero)) == qteLivre)
                                            {
                                                TypeEntite terminee = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9);
                                                Livraisons.UpdateStatutEtDate(idLivraison, terminee.Id, liv.IdOccurence, new DateTime(1, 1, 1), liv.IdOccurenceLivraison, new DateTime(1, 1, 1), SuiviHoraire.Provenance.livraison);

                                                if (Langue.IsAnglais())
                                                    lblStatutLivraison.Text = terminee.DescriptionAn;
                                                else
                                                    lblStatutLivraison.Text = terminee.DescriptionFr;
                                                RefreshInformationUsager();
                                            }
                                        }
                                    }
                                }
                                else if ((VmLivraison.Detaille)vmLiv.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation && vmLiv.TypeDeLigne == VmLivraison.TypeLigne.detail && vmLiv.QteExp != 0)
                                {
                                    // Removing a single detail row leaves the delivered total
                                    // minus that row's quantity. Example: qteLivre 10 and QteExp 4
                                    // give 6. Returns already recorded for the line may not exceed
                                    // what stays delivered.
                                    decimal qteTransaction = Convert.ToDecimal(qteLivre - vmLiv.QteExp.Value);
                                    decimal prixTotal = Convert.ToDecimal(dtlTransac.Prix ?? 0);
                                    decimal escompte = Convert.ToDecimal(dtlTransac.Escompte ?? 0);

                                    // Example: qteLivre 10 and QteExp 4 leave 6. With 7 already
                                    // returned, 6 is below 7, so the removal is refused and
                                    // nothing changes.
                                    if (qteTransaction < qteRetour)
                                    {
                                        string message;
                                        if (Langue.IsAnglais())
                                            message = "You can not deliver less than the total returned. Total returned for this product : " + Methodes.DecimalToString(qteRetour) + ".";
                                        else
                                            message = "Vous ne pouvez pas livrer moins que le total retourné. Total retourné pour ce produit : " + Methodes.DecimalToString(qteRetour) + ".";

                                        MessageBox.Show(message, "Attention");
                                    }
                                    else if (liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id && traitement != null && traitement.QteReelleExpedie != 0 && qteTransaction < Convert.ToDecimal(traitement.QteReelleExpedie))
                                    {
                                        // This is the same floor as for the header row. Example: 6
                                        // remaining against QteReelleExpedie 8 is refused, and the
                                        // message shows 8 with the unit Code.
                                        Mesure msr = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
                                        string message;
                                        if (Langue.IsAnglais())
                                            message = string.Format("You can change your quantity up to what was shipped. Actual Quantity Shipped : {0} {1}.", Methodes.DecimalToString(traitement.QteReelleExpedie), msr.Code);
                                        else
                                            message = string.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été expédié. Quantité réelle expédiée : {0} {1}.", Methodes.DecimalToString(traitement.QteReelleExpedie), msr.Code);

                                        MessageBox.Show(message, "Attention");
                                    }
                                    else
                                    {
                                        string message;
                                        if (!Langue.IsAnglais())
                                            message = "Ce détail de livraison sera supprimé. Désirez-vous continuer?";
                                        else
                                            message = "This detail of delivery will be deleted. Do you want to continue?";

                                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;

                                        // The quantity is captured before the row is deleted. The
                                        // treatment adjustment below still needs it after the grid
                                        // list has changed.
                                        decimal qteExpTmp = (vmLiv.QteExp ?? 0);
                                        // The reversal runs while the row is still in lstDetails.
                                        // Both reversal methods receive the billing line and the
                                        // clicked row.
                                        if (categorie == null || (categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee))
                                            SupprimerDtlLivre(dtlTransac, vmLiv);
                                        else if (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                                            SupprimerDtlLivreServiceCommande(dtlTransac, vmLiv);

                                        // The clicked row is removed by index, so the grid list
                                        // must still line up with the displayed rows at this
                                        // point.
                                        lstDetails.RemoveAt(e.RowIndex);

                                        // When the last detail row of the transaction line goes,
                                        // its header and treatment row go with it. The slip may
                                        // then be cancelled.
                                        if (lstDetails.Count(vm => vm.IdLigneTransaction == vmLiv.IdLigneTransaction && vm.TypeDeLigne == VmLivraison.TypeLigne.detail) <= 0)
                                        {
                                            // DeleteTraite removes the treatment row only when the
                                            // last detail row of the line goes. Otherwise the
                                            // treatment row stays, and for remisParVous slips its
                                            // quantities are reduced further down.
                                            LivraisonsLocalisation.Traite.DeleteTraite(idLivraison, dtlTransac.IdLigneTransaction);

                                            // Only non-detail rows of the line, such as its
                                            // header, can remain in the list at this point. They
                                            // are dropped as well.
                                            lstDetails.RemoveAll(vm => vm.IdLigneTransaction == vmLiv.IdLigneTransaction);
                                            // Example: another line still shows a detail row with
                                            // QteExp 0, so the slip stays open even if
                                            // BonLivraisonVide reports it empty.
                                            if (Livraisons.BonLivraisonVide(idLivraison) && !(lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && l.QteExp <= 0) > 0))
                                            {
                                                if (statut.Numero == 3 || statut.Numero == 8)
                                                    NotifLivraisonAnnule(liv);
                                                Livraisons.AnnuleBL(idLivraison, liv.Numero);
                                                ReinitialiserInformationLivraison();
                                                doitEtreReimprime = false;
                                                BloquerChampEntete();
                                                if (Langue.IsAnglais())
                                                {
                                                    lblStatut.Text = "Status : CANCELED";
                                                    lblStatutLivraison.Text = "Reactivate this delivery slip";
                                                    this.Text = "Preparation Slip";
                                                }
                                                else
                                                {
                                                    lblStatut.Text = "Statut : ANNULÉ";
                                                    lblStatutLivraison.Text = "Réactiver ce bon de livraison";
                                                    this.Text = "Bon de préparation";
                                                }

                                                RefreshInformationUsager();

                                                lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline);
                                                lblStatutLivraison.Cursor = Cursors.Hand;

                                                typeLivraisonEnCours = Livraisons.TypeLivraison.annule;
                                                qitmImporter.Enabled = false;

                                                if (liv.IdOccurence > 0)
                                                {
                                                    List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurence);
                                                    if (!(lstLiv.Count > 0))
                                                    {
                                                        InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurence);
                                                        if (occ != null)
                                                        {
                                                            occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                            occ.UpdateStatut();
                                                            occ.UpdateStatutConnexe(liv);
                                                            if (AvecOccurenceInstallation)
                                                            {
                                                                Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                                if (hd != null)
                                                                {
                                                                    hd.IdStatut = occ.Statut;
                                                                    hd.Update(null, null,true);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                if (liv.IdOccurenceLivraison > 0)
                                                {
                                                    List<Livraisons> lstLiv = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(liv.IdOccurenceLivraison);
                                                    if (!(lstLiv.Count > 0))
                                                    {
                                                        InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                                                        if (occ != null)
                                                        {
                                                            occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1);
                                                            occ.UpdateStatut();
                                                            occ.UpdateStatutConnexe(liv);
                                                            if (AvecOccurenceInstallation)
                                                            {
                                                                Horaire.HoraireDetail hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                                                                if (hd != null)
                                                                {
                                                                    hd.IdStatut = occ.Statut;
                                                                    hd.Update(null,null,true);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
                                                {
                                                    Livraisons.Information info = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(liv.IdLivraison);
                                                    if (info != null)
                                                    {
                                                        info.IdUsagerPreparation = info.IdUsagerExpedie = 0;
                                                        info.DatePreparation = info.DateExpedie = null;
                                                        info.Update();
                                                    }
                                                }
                                            }
                                        }
                                        else if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous && this.idLivraison > 0)
                                        {
                                            // When other detail rows of the line remain on a saved
                                            // remisParVous slip, the treatment row is looked up
                                            // with the row's own Succursale. If it exists, its
                                            // quantities shrink by the removed amount. No
                                            // adjustment is made when trt is null.
                                            LivraisonsLocalisation.Traite trt = LivraisonsLocalisation.Traite.GetNonExp(this.idLivraison, dtlTransac.IdLigneTransaction, vmLiv.Succursale);
                                            if (trt != null)
                                            {
                                                // The three changes are all equal to the negated
                                                // quantity. They are kept apart so that each
                                                // tracking action records its own value.
                                                decimal valeurExpModifiee = (qteExpTmp * -1);
                                                decimal valeurPrepModifiee = (qteExpTmp * -1);
                                                decimal valeurComplModifiee = (qteExpTmp * -1);
                                                // Each of the three real quantities drops by the
                                                // removed amount. Example: shipped 10, prepared 10
                                                // and completed 8 with qteExpTmp 4 become 6, 6 and
                                                // 4. DateExpedie is set to the current time before
                                                // Update saves the row.
                                                trt.QteReelleExpedie = trt.QteReelleExpedie - qteExpTmp;
                                                trt.QteReellePrepare = trt.QteReellePrepare - qteExpTmp;
                                                trt.QteReelleComplete = trt.QteReelleComplete - qteExpTmp;
                                                trt.DateExpedie = DateTime.Now;
                                                trt.Update();

                                                // The three values are equal, so all three tracking
                                                // entries are written or none are. Each records the
                                                // change with two decimals in the current culture,
                                                // for example -4.00 under an English culture for a
                                                // removed quantity of 4.
                                                if (valeurPrepModifiee != 0)
                                                {
                                                    SuiviTraite suivi = new SuiviTraite(0, liv.IdLivraison, dtlTransac.IdLigneTransaction, vmLiv.Succursale, Auth.Usager.Id, DateTime.Now, ActionPosee.QtePrepareeModifie, valeurPrepModifiee.ToString("N2"));
                                                    suivi.Insert();
                                                }
                                                if (valeurExpModifiee != 0)
                                                {
                                                    SuiviTraite suivi = new SuiviTraite(0, liv.IdLivraison, dtlTransac.IdLigneTransaction, vmLiv.Succursale, Auth.Usager.Id, DateTime.Now, ActionPosee.QteExpedieModifie, valeurExpModifiee.ToString("N2"));
                                                    suivi.Insert();
                                                }
                                                if (valeurComplModifiee != 0)
                                                {
                                                    SuiviTraite suivi = new SuiviTraite(0, liv.IdLivraison, dtlTransac.IdLigneTransaction, vmLiv.Succursale, Auth.Usager.Id, DateTime.Now, ActionPosee.QteCompleteModifie, valeurComplModifiee.ToString("N2"));
                                                    suivi.Insert();
                                                }
                                            }

                                        }//Fin update Bd livraison
                                        // This redraw runs after every confirmed removal of a
                                        // detail row in this branch, whether or not the line or
                                        // the slip was removed.
                                        RemplirTbl(false);
                                    }
                                }
                                else if ((((VmLivraison.Detaille)vmLiv.LivraisonVentile) == VmLivraison.Detaille.aucuneVentilation && vmLiv.TypeDeLigne == VmLivraison.TypeLigne.detail && vmLiv.QteExp == 0))
                                {
                                    // A row with a zero shipped quantity leaves only the grid
                                    // list. No confirmation is asked and no database row changes.
                                    lstDetails.RemoveAt(e.RowIndex);
                                    RemplirTbl(false);
                                }
                            }
                        }
                    }
                    else if (dgvDetail.Columns[e.ColumnIndex].Name == "ColNote")
                    {

                        // The note row comes from the grid's first selected row, not from
                        // e.RowIndex. Header rows carry no notes.
                        VmLivraison vmLiv = lstDetails[dgvDetail.SelectedRows[0].Index];
                        // The note path needs at least one selected row in dgvDetail, because
                        // SelectedRows[0] is read.
                        if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.entete)
                            return;

                        // The dialog result is not checked. Whatever DetailCoupe and Pieces hold
                        // once the dialog closes is copied back to the row and then saved.
                        frmCommentaireEtPiece frm = new frmCommentaireEtPiece(vmLiv.Pieces, vmLiv.Notes);
                        frm.ShowDialog();
                        vmLiv.Notes = frm.DetailCoupe;
                        vmLiv.Pieces = frm.Pieces;

                        // Notes of saved, unbroken-down lines are stored against the slip. All
                        // other lines store them on the work order.
                        if (idLivraison > 0 && (((VmLivraison.Detaille)vmLiv.LivraisonVentile) == VmLivraison.Detaille.aucuneVentilation))
                            vmLiv.UpdateNoteEtPiece(idLivraison);
                        else
                            vmLiv.UpdateNoteEtPiecePourBonDeTravail();

                        // Refresh redraws the existing grid rows without rebuilding them from
                        // lstDetails. The row object itself already holds the new values.
                        dgvDetail.Refresh();
                    }
                }
                else if (appelePar == AppelePar.transfertBv || appelePar == AppelePar.transfertDirect && lstTransferts[e.RowIndex].IdLigneTransaction > 0)
                {
                    // An unsaved transfer slip only loses the grid row.
                    if (idLivraison == 0)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "Do you want to remove this retail line from the current transfer slip?";
                        else
                            message = "Désirez-vous retirer cette ligne de détail du bon de transfert en cours?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // Only the clicked row leaves lstTransferts, and nothing is written to the
                        // database.
                        lstTransferts.RemoveAt(e.RowIndex);
                        RemplirTblTransfert();
                    }
                    else
                    {
                        // For a saved transfer, the clicked row's IdLigneTransaction loads the
                        // billing detail. The total returned for that line is read before the
                        // checks, because the second check uses it.
                        VmTransfert vmTransfert = lstTransferts[e.RowIndex];
                        Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmTransfert.IdLigneTransaction);
                        decimal qteRetour = Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(dtlTransac.IdLigneTransaction);
                        
                        // Three checks refuse the removal in turn: the line is billed, any
                        // quantity has been returned (even 1), or the line belongs to a flat-rate
                        // bill. Only the first one that applies is reported, and nothing changes.
                        if (dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "You can not delete this transfer since the line has been billed";
                            else
                                message = "Vous ne pouvez pas supprimer ce transfert puisque la ligne a été facturée";

                            MessageBox.Show(message, "Attention");
                        }
                        else if (qteRetour > 0)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "You can not delete this transfer since it has one or more merchandise returns";
                            else
                                message = "Vous ne pouvez pas supprimer ce transfert puisqu'ilcomporte un ou plusieurs retours de marchandise";

                            MessageBox.Show(message, "Attention");
                        }
                        else if (TaxeFacture.DetailForfaitaire.ExistParIdLigneTransac(dtlTransac.IdLigneTransaction))
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "You can not delete this transfer as it is part of one or more flat rate bills";
                            else
                                message = "Vous ne pouvez pas supprimer ce transfert puisqu'il fait partie d'une ou plusieurs factures forfaitaires";

                            MessageBox.Show(message, "Attention");
                        }
                        else
                        {
                            // The category matters only for the stock-generating rule that
                            // follows. That rule applies to detail rows with a quantity, and
                            // header removals pass it.
                            Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                            Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == p.categorie);

                            // For stock-generating categories, a single detail row cannot be
                            // removed while the line has more than one transfer detail. The whole
                            // product must be removed from its header instead.
                            if (categorie != null && categorie.RetourEnInv == Categories.Retour.genereStock && vmTransfert.TypeDeLigne == VmTransfert.TypeLigne.detail && vmTransfert.QteTransfere != 0 && Singleton.GetInstance.GetDatabase.GetTransfert.GetLstDtlTransfertParIdTransfertEtIdLigneTransac(idLivraison, dtlTransac.IdLigneTransaction).Count > 1)
                            {
                                string message;
                                if (Langue.IsAnglais())
                                    message = string.Format("You must delete this entire detail row due to its category : {0}. Click on the X of the header (red line).", categorie.DescriptionAn);
                                else
                                    message = string.Format("Vous devez supprimer cette ligne de détail en entier dû à sa catégorie : {0}. Cliquez sur le X de l'entête (ligne rouge).", categorie.DescriptionFr);

                                MessageBox.Show(message, "Attention");
                                return;
                            }
                            // Header row. Every non-zero detail of the transaction line is removed
                            // once the received and preparation-slip checks pass.
                            if (vmTransfert.TypeDeLigne == VmTransfert.TypeLigne.entete)
                            {
                                List<PrioriteOriginal> priorites;
                                // idLivraison is passed as the transfer id of this lookup.
                                List<Transfert.Detail> lstDtl = Singleton.GetInstance.GetDatabase.GetTransfert.GetLstDtlTransfertParIdTransfertEtIdLigneTransac(idLivraison, vmTransfert.IdLigneTransaction);
                                // Once any quantity has been received on the line, none of it can
                                // be removed.
                                if (lstDtl.Sum(d => d.QteRecue) > 0)
                                {
                                    string message;
                                    if (Langue.IsAnglais())
                                        message = "You can not delete this product from the transfer since it is received";
                                    else
                                        message = "Vous ne pouvez pas supprimer ce produit du transfert puisqu'il est reçu";

                                    MessageBox.Show(message, "Attention");
                                    return;
                                }
                                else
                                {
                                    // Preparation-slip links are gathered for every transfer
                                    // detail of the line, including details with a zero quantity.
                                    priorites = new List<PrioriteOriginal>();
                                    // Preparation slips linked to any transfer detail block the
                                    // removal and are listed by reference and line.
                                    lstDtl.ForEach(dtl => priorites.AddRange(Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransfert(dtl.IdDetail)));

                                    if (priorites.Count > 0)
                                    {
                                        string message;
                                        if (Langue.IsAnglais())
                                            message = "You cannot delete this transfer because at least one preparation slip is associated with it. Preparation slip : ";
                                        else
                                            message = "Vous ne pouvez pas supprimer ce transfert car au moins un bon de préparation est associé à celui-ci. Bon de préparation : ";
                                        // The message lists one line per linked slip under a
                                        // Reference and Line heading. Example: a priority with
                                        // Reference 120 and Ligne 3 adds 120, two tabs, then 3.
                                        message += Environment.NewLine + Environment.NewLine;
                                        message += (Langue.IsAnglais() ? ("Reference" + "\t" + "Line") : ("Référence" + "\t" + "Ligne"));
                                        foreach (PrioriteOriginal po in priorites)
                                        {
                                            message += Environment.NewLine;
                                            message += po.Reference.ToString() + "\t" + "\t" + po.Ligne.ToString();
                                        }

                                        MessageBox.Show(message, "Attention");
                                    }
                                    else
                                    {
                                        string message;
                                        if (!Langue.IsAnglais())
                                            message = "Ce produit sera supprimé du transfert en cours. Désirez-vous continuer?";
                                        else
                                            message = "This product will be removed from this transfer. Do you want to continue?";
                                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;

                                        // inTransit counts details that were skipped because
                                        // routing exists for them. Those details stay in the
                                        // database.
                                        int inTransit = 0;
                                        // All detail deletions share one database transaction,
                                        // committed once at the end. Rows already routed are
                                        // skipped and counted instead of failing the batch.
                                        using (Connexion mySqlCon = new Connexion(true))
                                        {
                                            // The connection is opened and a transaction is
                                            // attached to the shared command, so the routing
                                            // checks and the deletions of this loop all run as one
                                            // unit.
                                            mySqlCon.MySqlCommande.Connection.Open();
                                            using (MySqlConnector.MySqlTransaction transaction = mySqlCon.MySqlCommande.Connection.BeginTransaction())
                                            {
                                                mySqlCon.MySqlCommande.Transaction = transaction;
                                                // Only detail rows with a non-zero QteTransfere are
                                                // deleted. Rows with 0 have no database work here.
                                                foreach (VmTransfert d in lstTransferts.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmTransfert.TypeLigne.detail && dtl.QteTransfere != 0))
                                                {
                                                    // The GetDatabase2 call takes the open command, so
                                                    // the routing check reads inside the same
                                                    // transaction as the deletions.
                                                    if (Singleton.GetInstance.GetDatabase2.GetTransfert.RoutageDtlExisteParIdDtlTransfert(mySqlCon.MySqlCommande, d.IdDtlTransfert))
                                                    {
                                                        inTransit += 1;
                                                    }
                                                    else
                                                        SupprimerDtlTransfertBv(mySqlCon.MySqlCommande, dtlTransac, d);
                                                }

                                                // Skipped in-transit rows do not stop the commit. An
                                                // exception before this line leaves the using block
                                                // without a commit, and disposing an uncommitted
                                                // MySqlTransaction rolls it back.
                                                transaction.Commit();
                                            }
                                            mySqlCon.MySqlCommande.Connection.Close();
                                        }
                                        // Skipped rows are reported after the connection is
                                        // closed. The deletions that did run are already
                                        // committed.
                                        if (inTransit > 0)
                                        {
                                            string rep = "Certaines lignes n'ont pas pu être supprimées car les produits sont en transit";
                                            if (Langue.IsAnglais())
                                                rep = "Some lines could not be deleted because the items are in transit";
                                            MessageBox.Show(rep, "Attention");
                                        }

                                        // Every grid row of the line is dropped, even those
                                        // skipped as in transit, and only a message reports the
                                        // skipped ones.
                                        lstTransferts.RemoveAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction);                                            
                                        // The redraw realigns the grid with lstTransferts after
                                        // the rows of the line were removed.
                                        this.RemplirTblTransfert();
                                    }
                                }
                            }
                            else if (vmTransfert.TypeDeLigne == VmTransfert.TypeLigne.detail && vmTransfert.QteTransfere != 0)
                            {
                                // The transfer detail is read again from the database, so the
                                // received quantity tested is the stored value, not the one shown
                                // in the grid.
                                Transfert.Detail tmp = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(vmTransfert.IdDtlTransfert);
                                if (tmp != null && tmp.QteRecue > 0)
                                {
                                    string message;
                                    if (Langue.IsAnglais())
                                        message = "You can not delete this transfer since it is received";
                                    else
                                        message = "Vous ne pouvez pas supprimer ce transfert puisqu'il est reçu";
                                    MessageBox.Show(message, "Attention");
                                }
                                else
                                {
                                    // A routed detail is in transit and cannot be deleted,
                                    // whatever quantity it has.
                                    if (Singleton.GetInstance.GetDatabase.GetTransfert.RoutageDtlExisteParIdDtlTransfert(vmTransfert.IdDtlTransfert))
                                    {
                                        string message = "Vous ne pouvez pas supprimer ce transfert puisqu'il est en transit";
                                        if (Langue.IsAnglais())
                                            message = "You cannot delete this transfer since it is in transit";
                                        MessageBox.Show(message, "Attention");
                                    }
                                    else
                                    {
                                        // Preparation slips linked to this single detail block its
                                        // removal, and they are listed the same way as for a
                                        // header.
                                        List<PrioriteOriginal> priorites = Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransfert(vmTransfert.IdDtlTransfert);
                                        if (priorites.Count > 0)
                                        {
                                            string message;
                                            if (Langue.IsAnglais())
                                                message = "You cannot delete this transfer because at least one preparation slip is associated with it. Preparation slip : ";
                                            else
                                                message = "Vous ne pouvez pas supprimer ce transfert car au moins un bon de préparation est associé à celui-ci. Bon de préparation : ";
                                            message += Environment.NewLine + Environment.NewLine;
                                            message += (Langue.IsAnglais() ? ("Reference" + "\t" + "Line") : ("Référence" + "\t" + "Ligne"));
                                            foreach (PrioriteOriginal po in priorites)
                                            {
                                                message += Environment.NewLine;
                                                message += po.Reference.ToString() + "\t" + "\t" + po.Ligne.ToString();
                                            }

                                            MessageBox.Show(message, "Attention");
                                        }
                                        else
                                        {
                                            string message;
                                            if (!Langue.IsAnglais())
                                                message = "Ce détail de transfert sera supprimé. Désirez-vous continuer?";
                                            else
                                                message = "This detail of transfer will be deleted. Do you want to continue?";
                                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                                return;

                                            // The single detail deletion still runs inside its own
                                            // transaction so that SupprimerDtlTransfertBv can run
                                            // several statements as one unit.
                                            using (Connexion mySqlCon = new Connexion(true))
                                            {
                                                mySqlCon.MySqlCommande.Connection.Open();
                                                using (MySqlConnector.MySqlTransaction transaction = mySqlCon.MySqlCommande.Connection.BeginTransaction())
                                                {
                                                    mySqlCon.MySqlCommande.Transaction = transaction;

                                                    SupprimerDtlTransfertBv(mySqlCon.MySqlCommande,dtlTransac, vmTransfert);

                                                    transaction.Commit();
                                                }
                                                mySqlCon.MySqlCommande.Connection.Close();
                                            }
                                            // Only the clicked detail row leaves lstTransferts.
                                            // The header row and the other details of the line
                                            // stay in the list as they are.
                                            lstTransferts.RemoveAt(e.RowIndex);
                                            RemplirTblTransfert();
                                        }
                                    }
                                }
                            }
                            else if (vmTransfert.TypeDeLigne == VmTransfert.TypeLigne.detail && vmTransfert.QteTransfere == 0)
                            {
                                // A zero-quantity row leaves only the grid list, without
                                // confirmation or database work.
                                lstTransferts.RemoveAt(e.RowIndex);
                                RemplirTblTransfert();
                            }
                        }
                    }                      
                }
                else if (appelePar == AppelePar.transfertDirect)
                {
                    // Reached for transfertDirect rows whose IdLigneTransaction is not positive,
                    // given the condition of the previous branch.
                    VmTransfert vmTransfert = lstTransferts[e.RowIndex];
                    if (vmTransfert.TypeDeLigne == VmTransfert.TypeLigne.entete)
                    {
                        // Direct transfers group details by stock and current location rather than
                        // by transaction line.
                        List<Transfert.Detail> lstDtl = Singleton.GetInstance.GetDatabase.GetTransfert.GetLstDtlTransfertParIdTransfertEtIdStck(idLivraison, vmTransfert.IdStock);
                        // Any received quantity across these details blocks the removal of the
                        // whole stock group.
                        if (lstDtl.Sum(d => d.QteRecue) > 0)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "You can not delete this product from the transfer since it is received";
                            else
                                message = "Vous ne pouvez pas supprimer ce produit du transfert puisqu'il est reçu";

                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        else
                        {
                            List<PrioriteOriginal> priorites = new List<PrioriteOriginal>();
                            // Links are gathered for every detail of the stock, including details
                            // with a zero quantity.
                            lstDtl.ForEach(dtl => priorites.AddRange(Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransfert(dtl.IdDetail)));

                            if (priorites.Count > 0)
                            {
                                string message;
                                if (Langue.IsAnglais())
                                    message = "You cannot delete this transfer because at least one preparation slip is associated with it. Preparation slip : ";
                                else
                                    message = "Vous ne pouvez pas supprimer ce transfert car au moins un bon de préparation est associé à celui-ci. Bon de préparation : ";
                                message += Environment.NewLine + Environment.NewLine;
                                message += (Langue.IsAnglais() ? ("Reference" + "\t" + "Line") : ("Référence" + "\t" + "Ligne"));
                                foreach (PrioriteOriginal po in priorites)
                                {
                                    message += Environment.NewLine;
                                    message += po.Reference.ToString() + "\t" + "\t" + po.Ligne.ToString();
                                }

                                MessageBox.Show(message, "Attention");
                                return;
                            }
                            else
                            {
                                string message;
                                if (!Langue.IsAnglais())
                                    message = "Ce produit sera supprimé du transfert en cours. Désirez-vous continuer?";
                                else
                                    message = "This product will be removed from this transfer. Do you want to continue?";
                                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    return;

                                // inTransit counts details skipped because routing exists. They
                                // stay in the database, and the reload below shows them again.
                                int inTransit = 0;
                                using (Connexion mySqlCon = new Connexion(true))
                                {
                                    mySqlCon.MySqlCommande.Connection.Open();
                                    using (MySqlConnector.MySqlTransaction transaction = mySqlCon.MySqlCommande.Connection.BeginTransaction())
                                    {
                                        mySqlCon.MySqlCommande.Transaction = transaction;
                                        // Only details with the same stock and current location as
                                        // the header, and with a non-zero quantity, are deleted.
                                        foreach (VmTransfert d in lstTransferts.FindAll(dtl => dtl.IdStock == vmTransfert.IdStock && dtl.IdSActuel == vmTransfert.IdSActuel && dtl.TypeDeLigne == VmTransfert.TypeLigne.detail && dtl.QteTransfere != 0))
                                        {
                                            // This is the same routing check, inside the
                                            // transaction, as in the transfertBv header path.
                                            if (Singleton.GetInstance.GetDatabase2.GetTransfert.RoutageDtlExisteParIdDtlTransfert(mySqlCon.MySqlCommande, d.IdDtlTransfert))
                                            {
                                                inTransit += 1;
                                            }
                                            else
                                                SupprimerDtlTransfertDirect(mySqlCon.MySqlCommande,d);
                                        }

                                        // The commit covers every deletion made in the loop. An
                                        // exception before it means nothing is committed, because
                                        // the transaction is disposed unfinished.
                                        transaction.Commit();
                                    }
                                    mySqlCon.MySqlCommande.Connection.Close();
                                }
                                if (inTransit > 0)
                                {
                                    string rep = "Certaines lignes n'ont pas pu être supprimées car les produits sont en transit";
                                    if (Langue.IsAnglais())
                                        rep = "Some lines could not be deleted because the items are in transit";
                                    MessageBox.Show(rep, "Attention"); 
                                }

                                // The direct transfer list is reloaded from the database, so rows
                                // skipped as in transit stay visible.
                                this.lstTransferts = VmTransfert.GetTransfertDirect(idLivraison);
                                RemplirTblTransfert();
                            }
                        }
                    }
                    else if (vmTransfert.TypeDeLigne == VmTransfert.TypeLigne.detail && vmTransfert.QteTransfere != 0)
                    {
                        Transfert.Detail tmp = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(vmTransfert.IdDtlTransfert);
                        // tmp is used without a null check, unlike the transfertBv branch.
                        if (tmp.QteRecue > 0)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "You can not delete this transfer since it is received";
                            else
                                message = "Vous ne pouvez pas supprimer ce transfert puisqu'il est reçu";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        // This routing check uses GetDatabase, outside any transaction, and runs
                        // before the user is asked to confirm.
                        if (Singleton.GetInstance.GetDatabase.GetTransfert.RoutageDtlExisteParIdDtlTransfert(vmTransfert.IdDtlTransfert))
                        {
                            string message = "Vous ne pouvez pas supprimer ce transfert puisqu'il est en transit";
                            if (Langue.IsAnglais())
                                message = "You cannot delete this transfer since it is in transit";
                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        // Preparation slips linked to the single detail block its removal, with
                        // the same listing format as for a header.
                        List<PrioriteOriginal> priorites = Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransfert(vmTransfert.IdDtlTransfert);
                        if (priorites.Count > 0)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "You cannot delete this transfer because at least one preparation slip is associated with it. Preparation slip : ";
                            else
                                message = "Vous ne pouvez pas supprimer ce transfert car au moins un bon de préparation est associé à celui-ci. Bon de préparation : ";
                            message += Environment.NewLine + Environment.NewLine;
                            message += (Langue.IsAnglais() ? ("Reference" + "\t" + "Line") : ("Référence" + "\t" + "Ligne"));
                            foreach (PrioriteOriginal po in priorites)
                            {
                                message += Environment.NewLine;
                                message += po.Reference.ToString() + "\t" + "\t" + po.Ligne.ToString();
                            }

                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        else
                        {
                            string message;
                            if (!Langue.IsAnglais())
                                message = "Ce détail de transfert sera supprimé. Désirez-vous continuer?";
                            else
                                message = "This detail of transfer will be deleted. Do you want to continue?";
                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            using (Connexion mySqlCon = new Connexion(true))
                            {
                                mySqlCon.MySqlCommande.Connection.Open();
                                using (MySqlConnector.MySqlTransaction transaction = mySqlCon.MySqlCommande.Connection.BeginTransaction())
                                {
                                    mySqlCon.MySqlCommande.Transaction = transaction;
                                    // SupprimerDtlTransfertDirect runs within the transaction
                                    // opened just above. Commit is reached only if it returns
                                    // without an exception.
                                    SupprimerDtlTransfertDirect(mySqlCon.MySqlCommande,vmTransfert);

                                    transaction.Commit();
                                }
                                mySqlCon.MySqlCommande.Connection.Close();
                            }

                            // Reloading rebuilds the headers and totals after the single detail
                            // deletion.
                            this.lstTransferts = VmTransfert.GetTransfertDirect(idLivraison);
                            // Redrawing after the reload keeps the grid rows aligned with
                            // lstTransferts for the next click.
                            RemplirTblTransfert();
                        }
                    }
                }
            }
        }

    }
}
