/*
 * Handles a click on a cell of the preparation-slip detail grid. It branches on the clicked column
 * to do one of four things: delete a line, change the stock location of a line, enter a prepared
 * or to-prepare quantity through a box/quantity dialog, or append parts to a row's note. Every
 * path shares one database connection opened at the start, and only the delete path wraps its
 * writes in a transaction, committed at its end. The list lstDetails mirrors the grid rows by
 * index, so each branch edits or reloads it and then calls RemplirTbl to redraw. When a delete
 * leaves the slip empty, the slip is cancelled, the form switches to its cancelled look, and
 * linked installation occurrences and schedule entries are reset.
 */
using ControlesRensatix;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Qios.DevSuite.Components;
using Syncfusion.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Dynamic;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.BarcodeProvider;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using Syncfusion.Runtime.Serialization;

namespace RENSATIX
{
    public partial class frmBonPreparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// e.RowIndex is used directly as an index into lstDetails, so the grid rows and that list
        /// must stay in the same order. The two quantity branches pass the same sender and
        /// arguments on to dgvDetail_CellEndEdit, so that handler must accept a click's arguments
        /// as if a cell edit had ended.
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row, and clicks there do nothing.
            if (e.RowIndex <= -1) return;
            // In modification mode with no slip number entered, clicks are ignored before any
            // database work is done.
            if (action == Action.modification && string.IsNullOrWhiteSpace(txtNumero.Text)) return;

            // One connection serves the whole handler, and every lookup and write below receives
            // its command object cmd rather than opening its own.
            using (Connexion cnx = new Connexion(true))
            {
                // The connection is opened explicitly because the delete path later calls
                // BeginTransaction on it, and that call needs an open connection.
                cnx.MySqlCommande.Connection.Open();
                MySqlCommand cmd = cnx.MySqlCommande;
                // modif2 is set here and not changed anywhere in this handler, so every
                // schedule-detail update guarded by it runs whenever its occurrence is found.
                bool modif2 = true;

                // Every column action needs the FactureBonDeLivraison permission. When
                // frmAutorisation.Autoriser returns false, the connection is closed and the
                // handler stops with nothing changed.
                if (!frmAutorisation.Autoriser("FactureBonDeLivraison"))
                { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                // liv is the saved slip for the form's idLivraison. Later branches read its
                // status, number and both occurrence ids from it.
                Livraisons liv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(cmd, idLivraison);
                // A slip whose Imprime flag is set needs the extra modLivraisonImprimee
                // permission. When no slip is found (liv is null), this check is skipped.
                if (liv != null && liv.Imprime && !frmAutorisation.Autoriser("modLivraisonImprimee"))
                { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                // The delete column is matched by its literal name; the other columns are matched
                // by the Name of their designer fields.
                if (dgvDetail.Columns[e.ColumnIndex].Name == "ColSupprimer")
                {
                    // An unsaved slip (idLivraison 0) exists only in memory. After confirmation
                    // the row is dropped from lstDetails by its index and the grid is redrawn,
                    // with no database write.
                    if (idLivraison == 0)
                    {
                        string msg = "Désirez-vous retirer cette ligne de détail du bon de préparation en cours?";
                        if (Langue.IsAnglais()) msg = "Do you want to remove this retail line from the current preparation slip?";

                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }
                        lstDetails.RemoveAt(e.RowIndex);
                        RemplirTbl();
                    }
                    else
                    {
                        // No line may be removed from a slip whose transaction type is facture or
                        // factureDirecte. The connection is closed before the message box so it is
                        // not held open while the user reads.
                        if (this.typeTransac == Entites.Transaction.TypeDeTransaction.facture || this.typeTransac == Entites.Transaction.TypeDeTransaction.factureDirecte)
                        {
                            string msg = "La transaction est entièrement facturée, vous ne pouvez pas supprimer cette ligne sur le bon de préparation";
                            if (Langue.IsAnglais()) msg = "The transaction is fully invoiced, you cannot delete this line on the preparation slip.";

                            cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                            MessageBox.Show(msg, "Attention"); return;
                        }

                        // These are the working variables for the delete. cat, prod, traite,
                        // montantDet and qteTotalRetournee are filled only for non-ventilated
                        // rows; for ventilated rows they keep their null or 0 starting values.
                        VmLivraison ldt = lstDetails[e.RowIndex];
                        Entites.Transaction.Detail dtlTransac = null;
                        Entites.Categories cat = null;
                        Produit prod = null;
                        Entites.LivraisonsLocalisation.Traite traite = null;
                        // st is the installation status entry whose Id matches the slip's Statut.
                        // Its Numero drives the checks and cancellation notices below.
                        Entites.TypeEntite st = Entites.Singleton.GetInstance.LstStatutInstallation.Find(r => r.Id == liv.Statut);
                        // transac supplies the branch recorded on the tracking entry written when
                        // a product is removed.
                        Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cmd, idTransac);
                        decimal montantDet = 0;
                        decimal[] montantforfaitaireTotal = { 0, 0 };
                        decimal qteTotalRetournee = 0;
                        // typeLivraisonEnCours is switched to annule when the slip gets cancelled.
                        // Its value before any change is kept here so the later remisParVous test
                        // sees the type the slip had when the click started.
                        var typeLivraisonInitiale = typeLivraisonEnCours;

                        // This resolves the transaction line behind the row. For a ventilated
                        // detail row, IdLigneTransaction is passed to GetBonDeTravail, and the
                        // work order leads to either an installation detail or a control detail.
                        // That record's IdLigneTransaction is the transaction line that gets
                        // loaded. Header rows and non-ventilated rows load their own
                        // IdLigneTransaction directly.
                        if (ldt.TypeDeLigne == VmLivraison.TypeLigne.detail && ldt.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                        {
                            Entites.Transaction.BonDeTravail bon = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cmd, ldt.IdLigneTransaction);
                            // The installation detail is tried first. The control detail is used
                            // only when the work order has no installation detail id.
                            if (bon.IdDetailInstallation > 0)
                            {
                                Entites.Transaction.InstallationDetaille insDet = Entites.Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetInstallationDetaille(cmd, bon.IdDetailInstallation);
                                dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, insDet.IdLigneTransaction);
                            }
                            else if (bon.IdDetailControle > 0)
                            {
                                Entites.Transaction.ControleIns.Detail ctrlIns = Entites.Singleton.GetInstance.GetDatabase2.GetControleInstallation.GetDetail(cmd, bon.IdDetailControle);
                                dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, ctrlIns.IdLigneTransaction);
                            }
                        }
                        else dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, ldt.IdLigneTransaction);

                        // The delete is refused once the transaction line carries a positive
                        // invoice id and this slip holds a positive shipped quantity for it.
                        // Example: IdFacture 12 with detail rows of 2 and 0 sums to 2, so the
                        // message shows. If all rows are 0 or null, the sum is 0 and the delete
                        // may go on.
                        if (dtlTransac.IdFacture != null && dtlTransac.IdFacture.Value > 0 && lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail && dtl.QteExp != null && dtl.QteExp.Value > 0).Sum(d => d.QteExp.Value) > 0)
                        {
                            string msg = "Vous ne pouvez pas supprimer cette livraison puisque la ligne a été facturée";
                            if (Langue.IsAnglais()) msg = "You can not delete this delivery since the line has been billed";

                            cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                            MessageBox.Show(msg, "Attention"); return;
                        }

                        // Only non-ventilated rows gather inventory data: branch, pending
                        // treatment, product, category, returned total, flat-rate totals and
                        // delivered quantity.
                        if (ldt.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                        {
                            // The branch comes from the row's stock location through its
                            // localisation. If either lookup returns null, idSuccu stays 0 and is
                            // passed as 0 to Traite.GetNonExp.
                            int idSuccu = 0;
                            Entites.LocalisationStock locSclStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, ldt.IdLocStock);
                            Entites.Localisation loc = null;
                            
                            if (locSclStock != null)
                                loc = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cmd, locSclStock.idLocalisation);
                            if (loc != null) idSuccu = loc.IdSuccursale;

                            traite = Entites.LivraisonsLocalisation.Traite.GetNonExp(cmd, idLivraison, dtlTransac.IdLigneTransaction, idSuccu);
                            prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, dtlTransac.IdProduit.Value);
                            // The category is looked up in the cached category list and not in the
                            // database; a product whose category is missing there leaves cat null.
                            cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                            // qteTotalRetournee later sets the floor for the quantity that may
                            // remain delivered in the header-row delete.
                            qteTotalRetournee = Entites.Singleton.GetInstance.GetDatabase2.GetRetour.GetTotalRetourne(cmd, dtlTransac.IdLigneTransaction);

                            // Status number 3, combined with a category whose RetourEnInv is
                            // genereStock, blocks the cancel when any quantity was already
                            // delivered on this slip for the line. The message names the category
                            // and refers the user to an inventory manager.
                            if (st != null && st.Numero == 3 && cat != null && cat.RetourEnInv == Entites.Categories.Retour.genereStock)
                            {
                                decimal dejaLivre = Entites.DetailTransaction.StockLivreParLivraison(cmd, idLivraison, dtlTransac.IdLigneTransaction);

                                if (dejaLivre > 0)
                                {
                                    string msg = "Vous ne pouvez pas annuler cette livraison puisque ce produit a été préparé et dû à ça catégorie : " + cat.DescriptionFr + ". Vous devez communiquer avec un responsable de l'inventaire concernant la procédure à suivre.";
                                    if (Langue.IsAnglais()) msg = "You can not cancel this delivery since this product has been prepared and due to this category : " + cat.DescriptionAn + ". You must contact an inventory manager regarding the procedure to follow.";

                                    cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }
                            }

                            // With status number 4 or 9, in modification mode, and a category
                            // whose AucuneIncidenceEnInv is not installation, the delete is
                            // blocked when the pending treatment has a positive real shipped
                            // quantity. A null treatment passes.
                            if (st != null && (st.Numero == 4 || st.Numero == 9) && (cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.installation) && action == Action.modification)
                            {
                                if (traite != null && traite.QteReelleExpedie > 0)
                                {
                                    string msg = "Vous ne pouvez pas supprimer cette livraison puisqu'elle est déjà sorti de l'inventaire";
                                    if (Langue.IsAnglais()) msg = "You can not delete this delivery since it is already out of inventory";

                                    MessageBox.Show(msg, "Attention");
                                    cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                                    return;
                                }
                            }

                            montantforfaitaireTotal = Entites.TaxeFacture.DetailForfaitaire.GetTotauxParIdLigneTransac(cmd, dtlTransac.IdLigneTransaction);
                            // montantDet holds the quantity delivered for the transaction line. It
                            // is the base from which qteReste is computed in the header-row
                            // branch.
                            montantDet = Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(cmd, dtlTransac.IdLigneTransaction);
                        }

                        // All writes of the delete run in this transaction on the same connection.
                        // If the handler returns before Commit, disposing the transaction at the
                        // end of the using block rolls it back. In each branch the confirmation
                        // prompt comes before that branch's first write.
                        using (MySqlTransaction tran = cmd.Connection.BeginTransaction())
                        {
                            // Assigning the transaction to cmd is what makes every helper call
                            // below that receives cmd part of it.
                            cmd.Transaction = tran;

                            // Three cases follow. The first covers ventilated rows (installation
                            // work orders). The second covers non-ventilated products whose
                            // category has no reservation mode and still affects inventory. The
                            // third covers header rows of every other product. Because && binds
                            // tighter than ||, the second test reads cat == null OR all three
                            // category conditions. A detail row that fails the second test matches
                            // no branch, and only the commit runs.
                            if (ldt.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                            {
                                // A header row removes every work order of this transaction line
                                // attached to this slip, after a yes/no confirmation.
                                if (ldt.TypeDeLigne == VmLivraison.TypeLigne.entete)
                                {
                                    string rep;
                                    if (!Langue.IsAnglais()) rep = "Cette installation sera supprimée de la livraison en cours. Désirez-vous continuer?";
                                    else rep = "This installation will be removed from this delivery. Do you want to continue?";

                                    if (MessageBox.Show(rep, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                                    // The list holds the work orders for the header's transaction
                                    // line on this slip; each is deleted through the same command
                                    // and transaction.
                                    List<Entites.Transaction.BonDeTravail> lst = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstDetailParIdLigneTransacEtIdLivraison(cmd, ldt.IdLigneTransaction, idLivraison);

                                    foreach (Entites.Transaction.BonDeTravail l in lst)
                                    { l.Delete(cmd); }
                                }
                                else if (ldt.TypeDeLigne == VmLivraison.TypeLigne.detail)
                                {
                                    string rep2;
                                    if (!Langue.IsAnglais()) rep2 = "Ce détail d'installation sera supprimé. Désirez-vous continuer?";
                                    else rep2 = "This installation detail will be deleted. Do you want to continue?";

                                    if (MessageBox.Show(rep2, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                                    Entites.Transaction.BonDeTravail bon = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cmd, ldt.IdLigneTransaction);
                                    bon.Delete(cmd);
                                }

                                // The list is rebuilt from the database on the same connection, so
                                // it already reflects the uncommitted deletes.
                                lstDetails = VirtualMode.VmLivraison.GetLstLivraison(cmd, idLivraison);
                                // The slip is cancelled when BonLivraisonVide reports it empty and
                                // no detail row has a shipped quantity of zero or less. Rows with
                                // a null QteExp compare false, so they are not counted.
                                if (Entites.Livraisons.BonLivraisonVide(cmd, idLivraison) && lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && l.QteExp <= 0) <= 0)
                                {
                                    // A cancellation notice is sent only for status numbers 3 and
                                    // 8. AnnuleBL then cancels the slip by id and number, and the
                                    // header fields are reset and locked.
                                    if (st.Numero == 3 || st.Numero == 8) NotifLivraisonAnnule(cmd, liv);
                                    Entites.Livraisons.AnnuleBL(cmd, idLivraison, liv.Numero);
                                    ReinitialiserInformationLivraison(cmd);
                                    BloquerChampEntete();

                                    if (Langue.IsAnglais())
                                    {
                                        // The labels switch to the cancelled state, and the window
                                        // title returns to the plain slip name. lblStatutLivraison
                                        // now carries the reactivation text.
                                        lblStatut.Text = "Status : CANCELED"; lblStatutLivraison.Text = "Reactivate this preparation slip"; this.Text = "Preparation Slip";
                                    }
                                    else { lblStatut.Text = "Statut : ANNULÉ"; lblStatutLivraison.Text = "Réactiver ce bon de préparation"; this.Text = "Bon de préparation"; }

                                    RefreshInformationUsager(cmd);
                                    // Bold, underlined text with a hand cursor makes the status
                                    // label look like a link.
                                    lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold | FontStyle.Underline);
                                    lblStatutLivraison.Cursor = Cursors.Hand;
                                    // Setting the type to annule makes the prepared-quantity
                                    // column ignore later clicks. The import item is disabled for
                                    // the cancelled slip.
                                    typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.annule;
                                    qitmImporter.Enabled = false;

                                    // When the list returned for the slip's installation
                                    // occurrence is empty, the occurrence status goes back to the
                                    // id of installation status number 1 and its connected records
                                    // are updated. Its schedule detail, if one exists, gets the
                                    // same status id. An IdOccurence of 0 or less skips all of
                                    // this.
                                    if (liv.IdOccurence > 0 && Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurence).Count <= 0)
                                    {
                                        Entites.InstallationOccurence occ = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurence);
                                        if (occ != null)
                                        {
                                            occ.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                            occ.UpdateStatut2(cmd); occ.UpdateStatutConnexe2(cmd, liv);

                                            if (modif2)
                                            {
                                                Entites.Horaire.HoraireDetail horDetOld = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, occ.Id);
                                                if (horDetOld != null) { horDetOld.IdStatut = occ.Statut; horDetOld.Update2(cmd); }
                                            }
                                        }
                                    }

                                    // The same reset is applied to the occurrence referenced by
                                    // IdOccurenceLivraison, under the same empty-list condition.
                                    if (liv.IdOccurenceLivraison > 0 && Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurenceLivraison).Count <= 0)
                                    {
                                        Entites.InstallationOccurence occLiv = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurenceLivraison);
                                        if (occLiv != null)
                                        {
                                            occLiv.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                            occLiv.UpdateStatut2(cmd);
                                            occLiv.UpdateStatutConnexe2(cmd, liv);

                                            if (modif2)
                                            {
                                                Entites.Horaire.HoraireDetail horDetOldl = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, occLiv.Id);
                                                if (horDetOldl != null) { horDetOldl.IdStatut = occLiv.Statut; horDetOldl.Update2(cmd); }
                                            }
                                        }
                                    }

                                    // This tests the value saved before the type was set to
                                    // annule. For a slip that was remisParVous, the preparation
                                    // and shipping users are set to 0 and their dates to null.
                                    if (typeLivraisonInitiale == Entites.Livraisons.TypeLivraison.remisParVous)
                                    {
                                        Entites.Livraisons.Information inf = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cmd, liv.IdLivraison);
                                        if (inf != null) { inf.IdUsagerPreparation = 0; inf.IdUsagerExpedie = 0; inf.DatePreparation = null; inf.DateExpedie = null; inf.Update2(cmd); }
                                    }
                                }
                                // The grid is redrawn from the reloaded list whether or not the
                                // slip was cancelled.
                                RemplirTbl();
                            }
                            else if (cat == null || cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                            {
                                string rep;
                                if (!Langue.IsAnglais()) rep = "Ce produit sera supprimé du bon de prépration en cours. Désirez-vous continuer?";
                                else rep = "This product will be removed from this preparation slip. Do you want to continue?";

                                if (MessageBox.Show(rep, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                                // lddt is the first detail row of this line on the slip. When
                                // there is none, QteExpedie keeps its value and the tracking entry
                                // carries no quantity.
                                VmLivraison lddt = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                                // The quantity on this slip is taken off the line's shipped total.
                                // A null shipped total gives null, which the next line turns into
                                // 0.
                                if (lddt != null) dtlTransac.QteExpedie = dtlTransac.QteExpedie - lddt.QteExp.GetValueOrDefault();

                                dtlTransac.QteExpedie = dtlTransac.QteExpedie == null ? 0 : dtlTransac.QteExpedie;
                                // UpdateExpedie2 writes the reduced shipped total. For example, a
                                // line shipped 10 with 4 on this slip is stored as 6.
                                dtlTransac.UpdateExpedie2(cmd, null, null);

                                // The slip's location records for this line are removed, with 0
                                // passed where the header branch passes a single stock-location
                                // id.
                                Entites.LivraisonsLocalisation.DeleteLivLoc(cmd, idLivraison, dtlTransac.IdLigneTransaction, 0);

                                // A tracking entry records the destruction with the current time,
                                // the user, the transaction line, the transaction's branch and,
                                // when a row was found, the removed quantity.
                                Entites.SuiviTransaction.Detail suivi = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraisonDetruite, transac.IdSuccursale, dtlTransac.IdTransaction, cmd);
                                if (lddt != null) suivi.ValeurModifie = Convert.ToDecimal(lddt.QteExp);

                                suivi.Insert2(cmd);
                                // Both the header row and the detail rows of the line leave the
                                // local list before the grid is redrawn.
                                lstDetails.RemoveAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction);
                                RemplirTbl();

                                // Here the slip is cancelled as soon as BonLivraisonVide reports
                                // it empty, without the extra row count used in the other two
                                // branches. The cancellation steps match those of the ventilated
                                // branch, except that the window title is not changed.
                                if (Entites.Livraisons.BonLivraisonVide(cmd, idLivraison))
                                {
                                    if (st.Numero == 3 || st.Numero == 8) NotifLivraisonAnnule(cmd, liv);
                                    Entites.Livraisons.AnnuleBL(cmd, idLivraison, liv.Numero);
                                    ReinitialiserInformationLivraison(cmd);
                                    BloquerChampEntete();

                                    if (Langue.IsAnglais()) { lblStatut.Text = "Status : CANCELED"; lblStatutLivraison.Text = "Reactivate this preparation slip"; }
                                    else { lblStatut.Text = "Statut : ANNULÉ"; lblStatutLivraison.Text = "Réactiver ce bon de préparation"; }

                                    RefreshInformationUsager(cmd);
                                    lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold | FontStyle.Underline);
                                    lblStatutLivraison.Cursor = Cursors.Hand;
                                    typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.annule;
                                    qitmImporter.Enabled = false;

                                    // The occurrence reset follows the same rule as in the
                                    // ventilated branch: it applies only when the list returned
                                    // for the occurrence is empty.
                                    if (liv.IdOccurence > 0 && Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurence).Count <= 0)
                                    {
                                        Entites.InstallationOccurence occ = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurence);
                                        if (occ != null)
                                        {
                                            occ.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                            occ.UpdateStatut2(cmd); occ.UpdateStatutConnexe2(cmd, liv);

                                            if (modif2)
                                            {
                                                Entites.Horaire.HoraireDetail horDetOld = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, occ.Id);
                                                if (horDetOld != null) { horDetOld.IdStatut = occ.Statut; horDetOld.Update2(cmd); }
                                            }
                                        }
                                    }

                                    // The delivery occurrence gets the same reset to installation
                                    // status number 1, with its schedule detail updated when one
                                    // exists.
                                    if (liv.IdOccurenceLivraison > 0 && Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurenceLivraison).Count <= 0)
                                    {
                                        Entites.InstallationOccurence occLiv = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurenceLivraison);
                                        if (occLiv != null)
                                        {
                                            occLiv.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                            occLiv.UpdateStatut2(cmd);
                                            occLiv.UpdateStatutConnexe2(cmd, liv);

                                            if (modif2)
                                            {
                                                Entites.Horaire.HoraireDetail horDetOldl = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, occLiv.Id);
                                                if (horDetOldl != null) { horDetOldl.IdStatut = occLiv.Statut; horDetOldl.Update2(cmd); }
                                            }
                                        }
                                    }

                                    // The preparation and shipping data are cleared the same way
                                    // for a slip that was remisParVous before cancellation.
                                    if (typeLivraisonInitiale == Entites.Livraisons.TypeLivraison.remisParVous)
                                    {
                                        Entites.Livraisons.Information inf = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cmd, liv.IdLivraison);
                                        if (inf != null) { inf.IdUsagerPreparation = 0; inf.IdUsagerExpedie = 0; inf.DatePreparation = null; inf.DateExpedie = null; inf.Update2(cmd); }
                                    }
                                }
                            }
                            else if (ldt.TypeDeLigne == VmLivraison.TypeLigne.entete)
                            {
                                // qteReste is the delivered quantity that would remain once this
                                // slip's detail rows for the line are taken away. Example: 10
                                // delivered, with rows of 3 and 2, gives 5. Rows with a null
                                // quantity are left out of the sum.
                                decimal qteReste = Convert.ToDecimal(montantDet) - lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail && dtl.QteExp != null).Sum(d => d.QteExp.Value);
                                // A null price or discount counts as 0 for the price validation
                                // below.
                                decimal prix = dtlTransac.Prix == null ? 0 : dtlTransac.Prix.Value;
                                decimal escompte = dtlTransac.Escompte == null ? 0 : dtlTransac.Escompte.Value;

                                // Returned goods set a floor. With 6 returned and a qteReste of 5,
                                // the delete is refused and the returned total is shown.
                                if (qteReste < qteTotalRetournee)
                                {
                                    string msg = "Vous ne pouvez pas livrer moins que le total retourné. Total retourné pour ce produit : " + Methodes.DecimalToString(qteTotalRetournee) + ".";
                                    if (Langue.IsAnglais()) msg = "You can not deliver less than the total returned. Total returned for this product : " + Methodes.DecimalToString(qteTotalRetournee) + ".";

                                    cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                                    MessageBox.Show(msg, "Attention"); return;
                                }

                                // Any quantity already shipped on this slip for the line blocks
                                // the delete. The message shows that quantity with the code of the
                                // line's unit of measure.
                                decimal totalExpedie = Entites.LivraisonsLocalisation.GetTotalExpedieParIdLigneTransacEtIdLivraison(cmd, ldt.IdLigneTransaction, idLivraison);

                                if (totalExpedie > 0)
                                {
                                    Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);
                                    string msg = string.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été expédié. Quantité réelle expédiée : {0} {1}.", Methodes.DecimalToString(totalExpedie), mesure.Code);
                                    if (Langue.IsAnglais()) msg = string.Format("You can change your quantity up to what was shipped. Actual Quantity Shipped : {0} {1}.", Methodes.DecimalToString(totalExpedie), mesure.Code);

                                    cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                                    MessageBox.Show(msg, "Attention"); return;
                                }

                                // Any quantity already prepared blocks it too. This is checked
                                // only after the shipped quantity is found to be zero.
                                decimal totalPrepare = Entites.LivraisonsLocalisation.GetTotalPrepareParIdLigneTransacEtIdLivraison(cmd, ldt.IdLigneTransaction, idLivraison);

                                if (totalPrepare > 0)
                                {
                                    Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);
                                    string msg = string.Format("Vous pouvez modifier votre quantité jusqu'à concurrence de ce qui a été préparé. Quantité réelle préparée : {0} {1}.", Methodes.DecimalToString(totalPrepare), mesure.Code);
                                    if (Langue.IsAnglais()) msg = string.Format("You can change your quantity up to what was prepared. Actual Quantity prepared : {0} {1}.", Methodes.DecimalToString(totalPrepare), mesure.Code);

                                    cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                                    MessageBox.Show(msg, "Attention"); return;
                                }

                                // Methodes.ValiderPrixInferieurFacturationMultiTransaction checks
                                // the remaining quantity together with price and discount. When it
                                // returns false, the handler ends before any write of this branch.
                                if (!Methodes.ValiderPrixInferieurFacturationMultiTransaction(cnx.MySqlCommande, dtlTransac, qteReste, prix, escompte))
                                { cnx.MySqlCommande.Connection.Close(); return; }

                                string rep;
                                if (!Langue.IsAnglais()) rep = "Ce produit sera supprimé de la livraison en cours. Désirez-vous continuer?";
                                else rep = "This product will be removed from this delivery. Do you want to continue?";

                                if (MessageBox.Show(rep, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                                // Each detail row of the line is undone according to its quantity.
                                // A positive quantity goes through SupprimerDtlLivre, or through
                                // SupprimerDtlLivreServiceCommande for serviceCommandee
                                // categories. A zero or null quantity (GetValueOrDefault gives 0)
                                // only loses its location record for that stock location. A
                                // negative quantity matches neither test.
                                foreach (VmLivraison qte in lstDetails.FindAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail))
                                {
                                    if (qte.QteExp > 0)
                                    {
                                        if (cat == null || cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                                            SupprimerDtlLivre(cmd, dtlTransac, qte);
                                        else if (cat != null && cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                                            SupprimerDtlLivreServiceCommande(cmd, dtlTransac, qte);
                                    }
                                    else if (qte.QteExp.GetValueOrDefault() == 0)
                                    {
                                        Entites.LivraisonsLocalisation.DeleteLivLoc(cmd, idLivraison, dtlTransac.IdLigneTransaction, qte.IdLocStock);
                                    }
                                }

                                // Treatment records for the line on this slip are deleted after
                                // the rows, and then every row of the line leaves the local list.
                                Entites.LivraisonsLocalisation.Traite.DeleteTraite(cmd, idLivraison, dtlTransac.IdLigneTransaction);
                                lstDetails.RemoveAll(dtl => dtl.IdLigneTransaction == dtlTransac.IdLigneTransaction);

                                RemplirTbl();

                                // The emptiness rule is the same as in the ventilated branch: the
                                // slip must be empty and no detail row may have a quantity of zero
                                // or less.
                                if (Entites.Livraisons.BonLivraisonVide(cmd, idLivraison) && lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && l.QteExp <= 0) <= 0)
                                {
                                    if (st.Numero == 3 || st.Numero == 8) NotifLivraisonAnnule(cmd, liv);
                                    Entites.Livraisons.AnnuleBL(cmd, idLivraison, liv.Numero);
                                    ReinitialiserInformationLivraison(cmd);
                                    BloquerChampEntete();

                                    if (Langue.IsAnglais())
                                    {
                                        lblStatut.Text = "Status : CANCELED"; lblStatutLivraison.Text = "Reactivate this preparation slip"; this.Text = "Preparation Slip";
                                    }
                                    else { lblStatut.Text = "Statut : ANNULÉ"; lblStatutLivraison.Text = "Réactiver ce bon de préparation"; this.Text = "Bon de préparation"; }

                                    RefreshInformationUsager(cmd);
                                    lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold | FontStyle.Underline);
                                    lblStatutLivraison.Cursor = Cursors.Hand;
                                    typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.annule;
                                    qitmImporter.Enabled = false;

                                    if (liv.IdOccurence > 0 && Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurence).Count <= 0)
                                    {
                                        Entites.InstallationOccurence occ = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurence);
                                        if (occ != null)
                                        {
                                            occ.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                            occ.UpdateStatut2(cmd); occ.UpdateStatutConnexe2(cmd, liv);

                                            if (modif2)
                                            {
                                                Entites.Horaire.HoraireDetail horDetOld = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, occ.Id);
                                                if (horDetOld != null) { horDetOld.IdStatut = occ.Statut; horDetOld.Update2(cmd); }
                                            }
                                        }
                                    }

                                    if (liv.IdOccurenceLivraison > 0 && Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonParIdOccEtIdOccLiv(cmd, liv.IdOccurenceLivraison).Count <= 0)
                                    {
                                        Entites.InstallationOccurence occLiv = Entites.Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(cmd, liv.IdOccurenceLivraison);
                                        if (occLiv != null)
                                        {
                                            occLiv.Statut = Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(cmd, 1);
                                            occLiv.UpdateStatut2(cmd);
                                            occLiv.UpdateStatutConnexe2(cmd, liv);

                                            if (modif2)
                                            {
                                                Entites.Horaire.HoraireDetail horDetOldl = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(cmd, occLiv.Id);
                                                if (horDetOldl != null) { horDetOldl.IdStatut = occLiv.Statut; horDetOldl.Update2(cmd); }
                                            }
                                        }
                                    }

                                    if (typeLivraisonInitiale == Entites.Livraisons.TypeLivraison.remisParVous)
                                    {
                                        Entites.Livraisons.Information inf = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cmd, liv.IdLivraison);
                                        if (inf != null) { inf.IdUsagerPreparation = 0; inf.IdUsagerExpedie = 0; inf.DatePreparation = null; inf.DateExpedie = null; inf.Update2(cmd); }
                                    }
                                }
                                else if (liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)
                                {
                                    montantDet = Entites.Livraisons.GetTotalLivreParLivraison(cmd, idLivraison);
                                    // The shipped total comes back as a float, so it is rounded
                                    // and converted to decimal before the exact comparison.
                                    float totalExp = Entites.Livraisons.GetTotalExpParLivraison(cmd, idLivraison);

                                    if (Convert.ToDecimal(Math.Round(totalExp, 2, MidpointRounding.AwayFromZero)) == montantDet)
                                    {
                                        Entites.TypeEntite typeStatut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);
                                        // new DateTime(1, 1, 1) equals DateTime.MinValue and is
                                        // passed for both dates. The status list comes from the
                                        // singleton, and the user, language and branch come from
                                        // Auth and Langue.
                                        Entites.Livraisons.UpdateStatutEtDate(cmd, idLivraison, typeStatut.Id, liv.IdOccurence, new DateTime(1, 1, 1), liv.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraison, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Entites.Singleton.GetInstance.LstStatutInstallation, false);

                                        // The status label shows the new status description in the
                                        // current language, and the user information is refreshed.
                                        if (Langue.IsAnglais()) lblStatutLivraison.Text = typeStatut.DescriptionAn; else lblStatutLivraison.Text = typeStatut.DescriptionFr;
                                        RefreshInformationUsager(cmd);
                                    }
                                }
                                else if (liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id)
                                {
                                    montantDet = Entites.Livraisons.GetTotalLivreParLivraison(cmd, idLivraison);
                                    float totalComp = Entites.Livraisons.GetTotalCompParLivraison(cmd, idLivraison);
                                    if (Convert.ToDecimal(Math.Round(totalComp, 2, MidpointRounding.AwayFromZero)) == montantDet)
                                    {
                                        Entites.TypeEntite typeStatut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9);
                                        Entites.Livraisons.UpdateStatutEtDate(cmd, idLivraison, typeStatut.Id, liv.IdOccurence, new DateTime(1, 1, 1), liv.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraison, Auth.Usager.Id, Langue.IsAnglais(), Auth.IdSuccursale, Entites.Singleton.GetInstance.LstStatutInstallation, false);

                                        if (Langue.IsAnglais()) lblStatutLivraison.Text = typeStatut.DescriptionAn; else lblStatutLivraison.Text = typeStatut.DescriptionFr;
                                        RefreshInformationUsager(cmd);
                                    }
                                }
                            }
                            // Only here do the deletes, stock reversals, tracking entries and
                            // status changes become permanent. lstDetails and the labels were
                            // already changed in memory before this point.
                            tran.Commit();
                        }
                    }
                }
                else if (dgvDetail.Columns[e.ColumnIndex].Name == ColLocalisation.Name)
                {
                    // This is the location-change path for a single row.
                    VmLivraison ldt = lstDetails[e.RowIndex];
                    // Only a detail row of a saved slip, with a positive quantity and a stock
                    // location, can be moved; any other click ends here.
                    if (liv == null || ldt.TypeDeLigne != VmLivraison.TypeLigne.detail || ldt.QteExp == null || ldt.QteExp.Value <= 0 || ldt.IdLocStock <= 0)
                    { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                    Entites.LocalisationStock locSclStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cmd, ldt.IdLocStock);
                    if (locSclStock == null) { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                    Entites.Transaction.Detail detLivLst = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, ldt.IdLigneTransaction);
                    // The transaction line must point to a positive stock id. That stock's product
                    // gives the category and, later, the product flags.
                    if (detLivLst == null || detLivLst.IdStock == null || detLivLst.IdStock.Value <= 0) { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                    Entites.Stock stkObj = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cmd, detLivLst.IdStock.Value);
                    Entites.Categories cat = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParIdProduit(cmd, stkObj.idProduit);
                    // Categories with reservation mode nonApplicable that still manage inventory
                    // cannot have their location changed. A null category passes this test.
                    if (cat != null && cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && !(cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                    { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                    // Except on remisParVous and desactiver slips, the location cannot change once
                    // anything on this line was shipped, or failing that, once anything was
                    // prepared.
                    if (typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.remisParVous && typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.desactiver)
                    {
                        decimal dejaexp = Entites.LivraisonsLocalisation.GetTotalExpedieParIdLigneTransacEtIdLivraison(cmd, ldt.IdLigneTransaction, idLivraison);
                        if (dejaexp > 0)
                        {
                            string msg = "Vous ne pouvez pas modifier la localisation car des quantités ont déjà été expédiés";
                            if (Langue.IsAnglais()) msg = "You cannot change the location because quantities have already been shipped";
                            MessageBox.Show(msg, "Attention");
                            cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return;
                        }

                        decimal dejaprepare = Entites.LivraisonsLocalisation.GetTotalPrepareParIdLigneTransacEtIdLivraison(cmd, ldt.IdLigneTransaction, idLivraison);
                        if (dejaprepare > 0)
                        {
                            string msg = "Vous ne pouvez pas modifier la localisation car des quantités ont déjà été préparées";
                            if (Langue.IsAnglais()) msg = "You cannot change the location because quantities have already been prepared";
                            cnx.MySqlCommande.Connection.Close(); cnx.Dispose();
                            MessageBox.Show(msg, "Attention"); return;
                        }
                    }

                    Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, stkObj.idProduit);
                    // Products that ignore reservation, and categories without inventory
                    // management, are first offered the quantity available on order at the branch
                    // of the current location. The offer is skipped when the current location is
                    // itself an on-order location.
                    if (prod != null && (prod.IgnorerReserve || cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                    {
                        Entites.Localisation lclSclOrg = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(cmd, locSclStock.idLocalisation);
                        if (lclSclOrg.TypeDeLocalisation != Entites.Localisation.Type.enCommande)
                        {
                            // idLocEnComm is the branch's on-order location, and lcs is its
                            // stock-location row for this stock, which may be null.
                            int idLocEnComm = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationEnCommande(cmd, lclSclOrg.IdSuccursale);
                            Entites.LocalisationStock lcs = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cmd, idLocEnComm, stkObj.id);

                            Entites.GetDatabase.StructInventaire struckIncentaire = Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(cmd, stkObj.id, lclSclOrg.IdSuccursale, false);

                            // A negative quantity at the on-order location counts as already
                            // reserved and is subtracted from the on-order inventory. Example:
                            // encommande 10 and an lcs.quantite of -4 give 6, which is then capped
                            // at a row quantity of 5.
                            decimal qteReservEnLivloc = 0m;
                            if (lcs != null && lcs.quantite < 0) qteReservEnLivloc = Math.Abs(lcs.quantite);

                            decimal qteEnCommCorriger = struckIncentaire.encommande - qteReservEnLivloc;
                            if (ldt.QteExp.Value < qteEnCommCorriger) qteEnCommCorriger = ldt.QteExp.Value;

                            // When nothing is left on order, the offer is skipped. Answering No
                            // also falls through to the normal location picker below.
                            if (qteEnCommCorriger > 0)
                            {
                                string msg = string.Format("Désirez-vous prendre la quantité disponible en commande: {0} ? ", Methodes.DecimalToString(qteEnCommCorriger));
                                if (Langue.IsAnglais()) msg = string.Format("Would you like to take the quantity available on order: {0} ?", Methodes.DecimalToString(qteEnCommCorriger));

                                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    List<frmSelectionnerLocalisation.Selection> lstSlect = new List<frmSelectionnerLocalisation.Selection>();
                                    // Création de la localisation coresspondant à la commande de produit chez le fournisseur
                                    lstSlect.Add(new frmSelectionnerLocalisation.Selection(idLocEnComm, qteEnCommCorriger, lclSclOrg.IdSuccursale));

                                    // The move receives the slip, the stock, the row's full
                                    // quantity, the line, the current localisation and the single
                                    // on-order selection. The list is then reloaded, the grid
                                    // redrawn, and the handler ends.
                                    frmLivraisonTraite frmTraite = new frmLivraisonTraite(true);
                                    // The AppStarting cursor shows while the move runs, and the
                                    // default cursor returns after the redraw.
                                    Cursor = Cursors.AppStarting;
                                    frmTraite.ChangerLocalisationLivraisons(liv.IdLivraison, stkObj.id, ldt.QteExp.Value,
                                    ldt.IdLigneTransaction, locSclStock.idLocalisation, lstSlect, Entites.MouvementInv.Provenance.livraison, liv);
                                    lstDetails = VirtualMode.VmLivraison.GetLstLivraison(cmd, idLivraison);
                                    RemplirTbl();
                                    Cursor = Cursors.Default;

                                    cnx.MySqlCommande.Connection.Close();
                                    cnx.Dispose();
                                    return;
                                }
                            }
                        }
                    }

                    // The picker opens only when some other stock location of this stock has a
                    // positive quantity or is non-inventoried, or when any non-inventoried
                    // localisation exists. The stock locations come from the list filtered with
                    // the LocRetourBloque parameter, and the current location is excluded.
                    // Otherwise a message says there is nowhere to move to.
                    if (Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(cmd, stkObj.id, true, Entites.Singleton.GetInstance.Parametre.LocRetourBloque).FindAll(q => (q.quantite > 0 || q.LocalisationNonInventorie) && q.idLocalisation != locSclStock.idLocalisation).Count <= 0 && !(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsNonInventorie().Count > 0))
                    {
                        string msg = "Il n'existe aucune autre localisation avec des quantités en main";
                        if (Langue.IsAnglais()) msg = "There are no other locations with quantities on hand";

                        MessageBox.Show(msg, "Attention");
                        cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return;
                    }

                    // The modal selection dialog receives the stock, the row quantity, the user's
                    // branch, 0 and the current localisation, and is opened as
                    // tableauBordExpedition.
                    frmSelectionnerLocalisation frm = new frmSelectionnerLocalisation(stkObj, ldt.QteExp.Value, Auth.IdSuccursale, 0, locSclStock.idLocalisation, frmSelectionnerLocalisation.AppelerPar.tableauBordExpedition);
                    frm.ShowDialog();

                    // A null or empty selection means nothing moves. Otherwise every selected
                    // location goes to ChangerLocalisationLivraisons, and the list is reloaded
                    // from the database.
                    if (frm.LstSelectionne != null && frm.LstSelectionne.Count > 0)
                    {
                        frmLivraisonTraite frmIv = new frmLivraisonTraite(true);
                        Cursor = Cursors.AppStarting;

                        frmIv.ChangerLocalisationLivraisons(liv.IdLivraison, stkObj.id, ldt.QteExp.Value, ldt.IdLigneTransaction, locSclStock.idLocalisation, frm.LstSelectionne, Entites.MouvementInv.Provenance.livraison, liv);
                        lstDetails = VirtualMode.VmLivraison.GetLstLivraison(cmd, idLivraison);
                        RemplirTbl();
                        Cursor = Cursors.Default;
                    }
                }
                else if (dgvDetail.Columns[e.ColumnIndex].Name == ColQteExpedie.Name)
                {
                    // A prepared quantity can only be entered on a saved slip.
                    if (idLivraison == 0) { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                    // An invoiced or cancelled transaction, or a cancelled slip, makes this column
                    // ignore clicks.
                    if (typeTransac == Entites.Transaction.TypeDeTransaction.facture || typeTransac == Entites.Transaction.TypeDeTransaction.annule || typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.annule) { return; }

                    VmLivraison vmLiv = lstDetails[e.RowIndex];
                    Entites.Transaction.Detail dtlTransac = null;

                    // The transaction line is loaded first because both header cases below need
                    // it.
                    dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, vmLiv.IdLigneTransaction);
                    // A header row of a detailed installation opens an import of work orders,
                    // seeded with those already on this slip for the line.
                    if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.entete && Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.EstInstallationDetaille(cmd, vmLiv.IdLigneTransaction))
                    {
                        frmImporterInstallationDetaille frm = new frmImporterInstallationDetaille(idTransac, dtlTransac.IdLigneTransaction, Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstDetailParIdLigneTransacEtIdLivraison(cmd, dtlTransac.IdLigneTransaction, idLivraison), frmImporterInstallationDetaille.AppelePar.livraison);
                        frm.ShowDialog();

                        // Closing the import with nothing selected ends the handler without
                        // writes.
                        if (frm.LstSelectionner == null || frm.LstSelectionner.Count == 0) { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                        foreach (Entites.Transaction.BonDeTravail ret in frm.LstSelectionner)
                        {
                            // Each selected work order is attached to the slip and its quantity to
                            // deliver is stored; no transaction is begun on this path. qteRest is
                            // its quantity less what was already delivered through its
                            // installation detail or, when that id is 0, through its control
                            // detail.
                            ret.IdLivraison = idLivraison;
                            ret.InsertQteALivrer2(cmd);
                            decimal qteRest = 0;

                            if (ret.IdDetailInstallation > 0) qteRest = ret.Quantite - Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParInsDetaille(cmd, ret.IdDetailInstallation);
                            else qteRest = ret.Quantite - Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParControleIns(cmd, ret.IdDetailControle);

                            // The new detail row takes the line number of the header and is marked
                            // as an installation-detail or a control-installation row, depending
                            // on which id the work order has.
                            lstDetails.Add(new VmLivraison(ret.IdBonDeTravail, -1, dtlTransac.Ligne.ToString(), ret.Produit, ret.Description, string.Empty, ret.Quantite, ret.QteALivrer, qteRest,
                                string.Empty, string.Empty, string.Empty, new DateTime(1, 1, 1), 0, VmLivraison.TypeLigne.detail, string.Empty, 0, ret.UM,
                                ret.IdDetailInstallation > 0 ? VmLivraison.Detaille.installationDetaille : VmLivraison.Detaille.controleInstallation));
                        }
                        // Reloading replaces lstDetails with what is stored, so the grid shows the
                        // inserted work orders as the database holds them.
                        lstDetails = VirtualMode.VmLivraison.GetLstLivraison(cmd, idLivraison);
                        RemplirTbl();
                    }
                    else if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.entete && dtlTransac != null && dtlTransac.IdProduit != null)
                    {
                        // For a product header row, the current shipped quantity, or 0 when it is
                        // null, seeds the dialog.
                        decimal qte = vmLiv.QteExp == null ? 0 : vmLiv.QteExp.Value;
                        Entites.Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, dtlTransac.IdProduit.Value);
                        Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        Entites.Stock stck = null;

                        // The stock is the line's own stock record or, when that is missing, the
                        // product's last stock.
                        if (dtlTransac.IdStock != null) stck = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cmd, dtlTransac.IdStock.Value);
                        if (stck == null) stck = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(cmd, dtlTransac.IdProduit.Value);

                        if (prod != null && stck != null && cat != null)
                        {
                            // The box/quantity dialog is used only when the stock has containers,
                            // the product uses pmp area conversion, or the product's unit converts
                            // with PMP. Any other product header row does nothing here.
                            if (stck.ContenantTotal > 0 || prod.ConversionMetreCarre == Entites.Produit.TypeConversion.pmp || Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                            {
                                string msg = ("Veuillez saisir la quantité préparée");
                                if (Langue.IsAnglais()) msg = ("Please enter the quantity prepared");

                                frmChoixBoiteQuantite frmCBQ = new frmChoixBoiteQuantite(msg, prod, stck, cat, qte, true, frmChoixBoiteQuantite.Provenance.na);
                                frmCBQ.ShowDialog();

                                // Cancelling the dialog ends the handler. Otherwise the entered
                                // quantity is stored as text on the row and flagged as modified.
                                if (frmCBQ.Cancel) { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }
                                qte = frmCBQ.QteSaisie;
                                vmLiv.ValeurModifie = true;
                                vmLiv.QteSaisieNouvelle = Methodes.DecimalToString(qte);
                                // The entry is applied by calling dgvDetail_CellEndEdit with the
                                // click's arguments, as a finished cell edit would be.
                                dgvDetail_CellEndEdit(sender, e);
                            }
                        }
                    }
                }
                else if (dgvDetail.Columns[e.ColumnIndex].Name == ColQteALivrer.Name)
                {
                    // The to-prepare quantity can only be entered while creating a new slip. Any
                    // saved slip, or an unsaved one outside creation mode, returns at once.
                    if (idLivraison == 0 && action != Action.creation || idLivraison > 0) { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }

                    VmLivraison vmLiv = lstDetails[e.RowIndex];
                    Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, vmLiv.IdLigneTransaction);

                    if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.entete && dtlTransac != null && dtlTransac.IdProduit != null)
                    {
                        // The dialog starts from the row's to-deliver quantity, or 0 when it is
                        // null.
                        decimal qte = vmLiv.QteALiv == null ? 0 : vmLiv.QteALiv.Value;
                        Entites.Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cmd, dtlTransac.IdProduit.Value);
                        Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        Entites.Stock stck = null;

                        if (dtlTransac.IdStock != null) stck = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(cmd, dtlTransac.IdStock.Value);
                        if (stck == null) stck = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(cmd, dtlTransac.IdProduit.Value);

                        if (prod != null && stck != null && cat != null)
                        {
                            // Eligibility is the same as for the prepared-quantity column, and the
                            // entry is applied through dgvDetail_CellEndEdit in the same way.
                            if (stck.ContenantTotal > 0 || prod.ConversionMetreCarre == Entites.Produit.TypeConversion.pmp || Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                            {
                                string msg = ("Veuillez saisir la quantité à préparer");
                                if (Langue.IsAnglais()) msg = ("Please enter the quantity to prepare");

                                frmChoixBoiteQuantite frmCBQ = new frmChoixBoiteQuantite(msg, prod, stck, cat, qte, true, frmChoixBoiteQuantite.Provenance.na);
                                frmCBQ.ShowDialog();

                                if (frmCBQ.Cancel) { cnx.MySqlCommande.Connection.Close(); cnx.Dispose(); return; }
                                qte = frmCBQ.QteSaisie;
                                vmLiv.ValeurModifie = true;
                                vmLiv.QteSaisieNouvelle = Methodes.DecimalToString(qte);
                                dgvDetail_CellEndEdit(sender, e);
                            }
                        }
                    }
                }
                else if (dgvDetail.Columns[e.ColumnIndex].Name == ColNote.Name)
                {
                    // Notes and parts apply only to detail rows; a header row returns before the
                    // dialog opens.
                    VmLivraison ret = lstDetails[e.RowIndex];
                    if (ret.TypeDeLigne == VmLivraison.TypeLigne.entete) return;
                    frmPieces frm = new frmPieces();
                    frm.ShowDialog();
                    if (!string.IsNullOrWhiteSpace(frm.PieceSelectionnee))
                    {
                        // A selected part is appended with " - " as separator, so "A" followed by
                        // "B" gives "A - B". An empty selection changes nothing.
                        if (string.IsNullOrWhiteSpace(ret.Pieces)) ret.Pieces = frm.PieceSelectionnee;
                        else ret.Pieces = ret.Pieces + " - " + frm.PieceSelectionnee;

                        // Non-ventilated rows of a saved slip update the note for that slip; every
                        // other row updates its work order.
                        if (idLivraison > 0 && ret.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation) ret.UpdateNoteEtPiece(idLivraison);
                        else ret.UpdateNoteEtPiecePourBonDeTravail();
                        // Refresh repaints the grid so the new parts text shows.
                        dgvDetail.Refresh();
                    }
                }

                // Paths that reach the end close the connection here, and the using block then
                // disposes Connexion.
                cnx.MySqlCommande.Connection.Close();
            }
        }
    }
}
