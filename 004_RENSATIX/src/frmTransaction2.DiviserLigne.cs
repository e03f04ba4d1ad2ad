/*
 * Splits one line of the transaction grid into two. The user picks a quantity in frmDiviser; the
 * selected line keeps the rest, and a new balance line carrying that quantity is inserted right
 * after it. The handler works on lstDetail, which it indexes by grid row, and writes to the
 * database through one open command, taking the branch, transaction id and reference from
 * transactionEnCours. Before writing, it renumbers the later lines in memory and may put
 * dtlCodeAjustementRetour back into the list. After writing, line numbers are resequenced for the
 * transaction and RemplirTblDetail2 refills the grid. Which quantities, priorities, delivery rows
 * or CommandePoseur details move to the new line depends on the stock, its inventory row and the
 * product's category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Categories;
using Transaction = RENSATIX.Entites.Transaction;
using Cursors = System.Windows.Forms.Cursors;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Méthodes

        #region UnitOfWork

        /// <summary>
        /// Runs the whole split. Every early return happens before the cursor is changed. All
        /// database steps share db.MySqlCommande, so later records can reference the id of the new
        /// line once it has been inserted.
        /// </summary>
        private void mnuDiviserLigne_Click(object sender, EventArgs e)
        {
            // Divisor applied to the original line's Escompte when it is copied to the new line,
            // in all three cases below; for example, an Escompte of 15 is written as 0.15.
            int maj = 100;

            // Only a single selected cell identifies the line, so a range or an empty selection
            // does nothing. The row index is used directly as an index into lstDetail, so the list
            // order must match the grid order.
            if (dgvDetail.SelectedCells.Count != 1) return;
            int row = dgvDetail.SelectedCells[0].RowIndex;
            Transaction.Detail dtl = lstDetail[row];
            // Ensemble header lines are never split; only standalone lines or the detail lines of
            // an ensemble are.
            if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) return;
            frmDiviser f = new frmDiviser(dtl);
            f.ShowDialog();
            // When the dialog leaves qteLigne2 at zero, nothing is read or written. The sign of
            // the quantity is not checked here.
            if (f.qteLigne2 != 0)
            {
                using (var db = new Connexion(true))
                {
                    db.MySqlCommande.Connection.Open();
                    Produit prod = null;
                    Stock stc = null;
                    Categories cat = null;
                    // Product and stock are looked up only for positive ids, and the category is
                    // found in the cached list through the product's categorie.
                    if (dtl.IdProduit != null && dtl.IdProduit > 0) prod = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(db.MySqlCommande, (int)dtl.IdProduit);
                    if (dtl.IdStock != null && dtl.IdStock > 0) stc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(db.MySqlCommande, (int)dtl.IdStock);
                    if (prod != null) cat = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // A missing product or category leaves the using block before any change, with
                    // the cursor untouched.
                    if (prod == null || cat == null) return;
                    Entites.GetDatabase.StructInventaire? invBalanceCree = null;
                    // An inventory row is read only when a stock was found. So in the first two
                    // cases below, which require invBalanceCree, stc is also set. This first read
                    // uses the transaction's own branch.
                    if (stc != null) invBalanceCree = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(db.MySqlCommande, (int)dtl.IdStock, transactionEnCours.IdSuccursale, true);

                    // The busy cursor covers only the in-memory reorganisation of lstDetail.
                    Cursor = Cursors.AppStarting;
                    // If dtlCodeAjustementRetour is set but no detail line with its
                    // IdLigneTransaction is in lstDetail, it is put back. It goes at the end when
                    // no top-level line (a standalone detail or an ensemble) has the number right
                    // after its own. Otherwise it goes just before that line, but only when that
                    // line sits after the selected row.
                    if (dtlCodeAjustementRetour != null && lstDetail.Find(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction) == null)
                    {
                        int ligneajustement = dtlCodeAjustementRetour.Ligne;
                        var DetailSuivant = lstDetail.Find(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == null) || d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) && d.Ligne == ligneajustement + 1);
                        if (DetailSuivant == null)
                        {
                            lstDetail.Add(dtlCodeAjustementRetour);
                        }
                        else
                        {
                            if (lstDetail.IndexOf(DetailSuivant) > row)
                            {
                                lstDetail.Insert(lstDetail.IndexOf(DetailSuivant), dtlCodeAjustementRetour);
                                // row moves forward when the insertion lands at or before it, so
                                // that it still points at the line being split.
                                int indexAjustement = lstDetail.IndexOf(dtlCodeAjustementRetour);
                                if (indexAjustement >= 0 && indexAjustement <= row)
                                {
                                    row++;
                                }
                            }
                        }
                    }

                    for (int i = row + 1; i < lstDetail.Count; i++)
                    {
                        if ((lstDetail[i].IdLigneTransaction <= 0 && lstDetail[i].TypeLigne != Transaction.Detail.TypeDeLigne.ensemble) || (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.detail && lstDetail[i].IdTransactionEnsemble != null)) continue;
                        int line = lstDetail[i].Ligne;
                        line++;
                        if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                            lstDetail[i].UpdateLigne(line);
                        else if (lstDetail[i].TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                            lstDetail[i].UpdateLigneTransactionEnsemble(line);
                    }
                    Cursor = Cursors.Default;
                    // A null sold or shipped quantity counts as zero in all the calculations
                    // below.
                    decimal qtvendu = (dtl.QteVendue == null) ? 0 : (decimal)dtl.QteVendue;
                    decimal qtExpedie = dtl.QteExpedie == null ? 0 : (decimal)dtl.QteExpedie;
                    // First case: the line has an inventory row and some quantity already shipped,
                    // its category has a reservation mode or no inventory management, and the user
                    // chose DiviserSelonLaBalance. Only the sold quantity is split. The shipped
                    // quantity stays on the original line and no delivery rows move.
                    if (invBalanceCree != null && qtExpedie > 0 && (cat.ModeDeReservation != ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == AucuneIncidenceInv.nonGestionInventaire) && f.DiviserSelonLaBalance)
                    {
                        // Rounded to four decimals, halves away from zero; for example, 10 sold
                        // minus 3.5 leaves 6.5 on the original line.
                        dtl.QteVendue = Math.Round(qtvendu - f.qteLigne2, 4, MidpointRounding.AwayFromZero);
                        dtl.UpdateQteVendue(db.MySqlCommande);
                        // Branch used for priorities: the line's reserve branch when
                        // GetSuccursaleReserve returns a positive one, otherwise the single branch
                        // shared by all of the line's priority rows, otherwise the transaction's
                        // branch. With priority rows in two branches, the transaction's branch is
                        // kept.
                        int succ = transactionEnCours.IdSuccursale;
                        var rp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(db.MySqlCommande, dtl.IdLigneTransaction);
                        if (rp != null && rp.IdSuccursale > 0) succ = rp.IdSuccursale;
                        else
                        {
                            var lstPriolgnInit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(db.MySqlCommande, dtl.IdLigneTransaction, null);
                            if (lstPriolgnInit.Count > 0 && lstPriolgnInit.GroupBy(p => p.IdSuccursale).Count() == 1) succ = lstPriolgnInit.First().IdSuccursale;
                        }
                        // Recomputes the original line's priorities from its pre-split sold
                        // quantity qtvendu. This runs only for categories with a reservation mode
                        // and for products not flagged IgnorerReserve.
                        if (cat.ModeDeReservation != ModeReservation.nonApplicable && prod.IgnorerReserve != true) Methodes.QteAprioriserPourDetailExistant2(db.MySqlCommande, (Entites.GetDatabase.StructInventaire)invBalanceCree, dtl, stc, cat, stc.id, qtvendu, succ, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                        RENSATIX.Entites.SuiviTransaction.Detail detailModif = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.ligneDivisee, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                        // Logs the split as a negative change equal to the moved quantity, for
                        // example -3.5.
                        detailModif.ValeurModifie = f.qteLigne2 * -1;
                        detailModif.Insert2(db.MySqlCommande);
                        // The new line is created with id 0 and number dtl.Ligne + 1, the slot
                        // freed by the renumbering loop, and copies the original's pricing and
                        // references. Its sold quantity is the split quantity, and in this case no
                        // shipped quantity is set on it.
                        Transaction.Detail transactionEnsembleBalance = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, dtl.Ligne + 1);
                        transactionEnsembleBalance.Cout = dtl.Cout;
                        transactionEnsembleBalance.Description = dtl.Description;
                        transactionEnsembleBalance.Escompte = dtl.Escompte / maj;
                        transactionEnsembleBalance.IdFournisseur = dtl.IdFournisseur;
                        transactionEnsembleBalance.IdGroupe = dtl.IdGroupe;
                        transactionEnsembleBalance.IdProduit = dtl.IdProduit;
                        transactionEnsembleBalance.IdStock = dtl.IdStock;
                        transactionEnsembleBalance.IdUniteMesure = dtl.IdUniteMesure;
                        transactionEnsembleBalance.Note = dtl.Note;
                        transactionEnsembleBalance.Piece = dtl.Piece;
                        transactionEnsembleBalance.Prix = dtl.Prix;
                        transactionEnsembleBalance.PrixRegulier = dtl.PrixRegulier;
                        transactionEnsembleBalance.ProvisionTransport = dtl.ProvisionTransport;
                        transactionEnsembleBalance.QteVendue = f.qteLigne2;
                        transactionEnsembleBalance.SurchargeAchat = dtl.SurchargeAchat;
                        // When the original line belongs to an ensemble, the new line joins the
                        // same ensemble and keeps the original's line number instead of the next
                        // one.
                        if (dtl.IdTransactionEnsemble != null)
                        {
                            transactionEnsembleBalance.IdTransactionEnsemble = dtl.IdTransactionEnsemble;
                            transactionEnsembleBalance.Ligne = dtl.Ligne;
                        }
                        // Records created after this point reference
                        // transactionEnsembleBalance.IdLigneTransaction, so they must follow this
                        // insert.
                        transactionEnsembleBalance.Insert2(db.MySqlCommande);
                        // When the original line has a reserve-branch record, the new line gets an
                        // IgnorerReserve record for the chosen branch.
                        if (rp != null)
                        {
                            Transaction.Detail.IgnorerReserve ignorRp = new Transaction.Detail.IgnorerReserve(transactionEnsembleBalance.IdLigneTransaction, succ);
                            ignorRp.Insert2(db.MySqlCommande);
                        }

                        // Inventory is read again for the chosen branch, which may differ from the
                        // transaction's branch used in the first read. Priorities for the new line
                        // are then computed from its sold quantity.
                        invBalanceCree = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(db.MySqlCommande, (int)dtl.IdStock, succ, true);
                        if (cat.ModeDeReservation != ModeReservation.nonApplicable && prod.IgnorerReserve != true)
                            Methodes.QteAPrioriserPourNouveauDetail2(db.MySqlCommande, (Entites.GetDatabase.StructInventaire)invBalanceCree, transactionEnsembleBalance, cat, succ, transactionEnsembleBalance.QteVendue, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                        // Each original priority row of the split line is duplicated onto the new
                        // line with the same delivery, location, branch, date, order and
                        // quantities.
                        foreach (var pp in RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(db.MySqlCommande, dtl.IdLigneTransaction, null, 0))
                        {
                            Transaction.PrioriteOriginal prioriteBalance = new Transaction.PrioriteOriginal(0, pp.IdLivraison, transactionEnsembleBalance.IdLigneTransaction, pp.IdLocalisationStock, pp.IdSuccursale, pp.Date, pp.Ordre, pp.Quantite, pp.QteReserveSur) { IdLigneCommande = pp.IdLigneCommande, IdLigneTransfert = pp.IdLigneTransfert };
                            prioriteBalance.Insert2(db.MySqlCommande);
                        }
                        // Logs the new line as created, after it and its copied rows exist.
                        RENSATIX.Entites.SuiviTransaction.Detail detailModifCreation = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, transactionEnsembleBalance.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnsembleBalance.IdTransaction);
                        detailModifCreation.Insert2(db.MySqlCommande);
                    }
                    else if (invBalanceCree != null && ((cat.ModeDeReservation != ModeReservation.nonApplicable) || cat.AucuneIncidenceEnInv == AucuneIncidenceInv.nonGestionInventaire))
                    {
                        dtl.QteVendue = Math.Round(qtvendu - f.qteLigne2, 4, MidpointRounding.AwayFromZero);
                        // Shipped quantity moves to the new line first, up to the split quantity.
                        // With 10 sold, 4 shipped and 6 split off, the original keeps 4 sold and 0
                        // shipped, and the new line gets 6 sold and 4 shipped.
                        dtl.QteExpedie = Math.Round(qtExpedie - (f.qteLigne2 > qtExpedie ? qtExpedie : f.qteLigne2), 4, MidpointRounding.AwayFromZero);
                        dtl.UpdateQteVendueEtExp(db.MySqlCommande);
                        RENSATIX.Entites.SuiviTransaction.Detail detailModif = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.ligneDivisee, transactionEnCours.IdSuccursale, dtl.IdTransaction);
                        detailModif.ValeurModifie = f.qteLigne2 * -1;
                        detailModif.Insert2(db.MySqlCommande);
                        Transaction.Detail transactionEnsembleBalance = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, dtl.Ligne + 1);
                        transactionEnsembleBalance.Cout = dtl.Cout;
                        transactionEnsembleBalance.Description = dtl.Description;
                        transactionEnsembleBalance.Escompte = dtl.Escompte / maj;
                        transactionEnsembleBalance.IdFournisseur = dtl.IdFournisseur;
                        transactionEnsembleBalance.IdGroupe = dtl.IdGroupe;
                        transactionEnsembleBalance.IdProduit = dtl.IdProduit;
                        transactionEnsembleBalance.IdStock = dtl.IdStock;
                        transactionEnsembleBalance.IdUniteMesure = dtl.IdUniteMesure;
                        transactionEnsembleBalance.Note = dtl.Note;
                        transactionEnsembleBalance.Piece = dtl.Piece;
                        transactionEnsembleBalance.Prix = dtl.Prix;
                        transactionEnsembleBalance.PrixRegulier = dtl.PrixRegulier;
                        transactionEnsembleBalance.ProvisionTransport = dtl.ProvisionTransport;
                        transactionEnsembleBalance.QteVendue = f.qteLigne2;
                        transactionEnsembleBalance.QteExpedie = (f.qteLigne2 > qtExpedie ? qtExpedie : f.qteLigne2);
                        transactionEnsembleBalance.SurchargeAchat = dtl.SurchargeAchat;
                        if (dtl.IdTransactionEnsemble != null)
                        {
                            transactionEnsembleBalance.IdTransactionEnsemble = dtl.IdTransactionEnsemble;
                            transactionEnsembleBalance.Ligne = dtl.Ligne;
                        }
                        transactionEnsembleBalance.Insert2(db.MySqlCommande);
                        RENSATIX.Entites.SuiviTransaction.Detail detailModifCreation = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, transactionEnsembleBalance.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnsembleBalance.IdTransaction);
                        detailModifCreation.Insert2(db.MySqlCommande);
                        foreach (var pp in RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(db.MySqlCommande, dtl.IdLigneTransaction, null, 0))
                        {
                            Transaction.PrioriteOriginal prioriteBalance = new Transaction.PrioriteOriginal(0, pp.IdLivraison, transactionEnsembleBalance.IdLigneTransaction, pp.IdLocalisationStock, pp.IdSuccursale, pp.Date, pp.Ordre, pp.Quantite, pp.QteReserveSur) { IdLigneCommande = pp.IdLigneCommande, IdLigneTransfert = pp.IdLigneTransfert };
                            prioriteBalance.Insert2(db.MySqlCommande);
                        }
                        // Delivered quantity still to move to the new line; it starts at the split
                        // quantity.
                        decimal qteDuTransfert = f.qteLigne2;
                        List<RENSATIX.Entites.LivraisonsLocalisation> lstLivrLoc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstDetailLivraisonParIdLigneTransaction(db.MySqlCommande, dtl.IdLigneTransaction);
                        // Deliveries picked in the dialog are moved to the front so they are taken
                        // first. Each matching row is reinserted at index 0, so later picks end up
                        // ahead of earlier ones.
                        if (f.LivraisonsSelectionner.Count > 0)
                        {
                            foreach (var liv in f.LivraisonsSelectionner)
                            {
                                List<RENSATIX.Entites.LivraisonsLocalisation> lstall = lstLivrLoc.FindAll(l => l.IdLivraison == liv.IdLivraison);
                                foreach (var lc in lstall)
                                {
                                    lstLivrLoc.Remove(lc);
                                    lstLivrLoc.Insert(0, lc);
                                }
                            }
                        }
                        // Walks the delivery rows until the split quantity is covered: a row
                        // larger than what remains is split, and a smaller or equal one moves
                        // whole. For example, moving 6 over rows of 4 then 5: the 4 moves whole,
                        // leaving 2, then the 5 is split into 3 kept and 2 moved.
                        foreach (RENSATIX.Entites.LivraisonsLocalisation locLivraison in lstLivrLoc)
                        {
                            if (locLivraison.QteLivree > qteDuTransfert)
                            {
                                locLivraison.QteLivree -= qteDuTransfert;
                                locLivraison.UpdateQteLivree(db.MySqlCommande);
                                int iSucc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetIdSuccursale(db.MySqlCommande, locLivraison.IdLocalisationStock);
                                RENSATIX.Entites.LivraisonsLocalisation.Traite locTraiteAnc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonTraite(db.MySqlCommande, locLivraison.IdLivraison, locLivraison.IdDetailTransaction, iSucc);
                                if (locTraiteAnc != null)
                                {
                                    // Only the processed quantities already above zero are reset,
                                    // to the reduced delivered quantity.
                                    if (locTraiteAnc.QteReellePrepare > 0) locTraiteAnc.QteReellePrepare = locLivraison.QteLivree;
                                    if (locTraiteAnc.QteReelleExpedie > 0) locTraiteAnc.QteReelleExpedie = locLivraison.QteLivree;
                                    if (locTraiteAnc.QteReelleComplete > 0) locTraiteAnc.QteReelleComplete = locLivraison.QteLivree;
                                    locTraiteAnc.Update2(db.MySqlCommande);
                                }
                                // The moved part becomes a new delivery row on the new line. When
                                // a processed record exists, a matching one is created carrying
                                // the moved quantity, the same location and ship date, and the
                                // full QteRetourne.
                                RENSATIX.Entites.LivraisonsLocalisation locLivraison2 = new Entites.LivraisonsLocalisation(locLivraison.IdLivraison, transactionEnsembleBalance.IdLigneTransaction, locLivraison.IdLocalisationStock);
                                locLivraison2.QteLivree = qteDuTransfert;
                                locLivraison2.Insert2(db.MySqlCommande);

                                if (locTraiteAnc != null)
                                {
                                    RENSATIX.Entites.LivraisonsLocalisation.Traite locTraite2 = new Entites.LivraisonsLocalisation.Traite(locLivraison.IdLivraison, transactionEnsembleBalance.IdLigneTransaction, iSucc, 0);
                                    if (locTraiteAnc.QteReellePrepare > 0) locTraite2.QteReellePrepare = qteDuTransfert;
                                    if (locTraiteAnc.QteReelleExpedie > 0) locTraite2.QteReelleExpedie = qteDuTransfert;
                                    if (locTraiteAnc.QteReelleComplete > 0) locTraite2.QteReelleComplete = qteDuTransfert;
                                    locTraite2.IdLocalisation = locTraiteAnc.IdLocalisation;
                                    locTraite2.DateExpedie = locTraiteAnc.DateExpedie;
                                    locTraite2.QteRetourne = locTraiteAnc.QteRetourne;
                                    locTraite2.Insert2(db.MySqlCommande);
                                }
                                qteDuTransfert = 0;
                            }
                            else
                            {
                                // The whole row moves: the original delivery row and its processed
                                // record are deleted and recreated on the new line with the same
                                // quantities.
                                qteDuTransfert -= locLivraison.QteLivree;
                                locLivraison.Delete2(db.MySqlCommande);
                                int iSucc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetIdSuccursale(db.MySqlCommande, locLivraison.IdLocalisationStock);
                                RENSATIX.Entites.LivraisonsLocalisation.Traite locTraiteAnc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonTraite(db.MySqlCommande, locLivraison.IdLivraison, locLivraison.IdDetailTransaction, iSucc);
                                if (locTraiteAnc != null) locTraiteAnc.Delete(db.MySqlCommande);
                                RENSATIX.Entites.LivraisonsLocalisation locLivraison2 = new Entites.LivraisonsLocalisation(locLivraison.IdLivraison, transactionEnsembleBalance.IdLigneTransaction, locLivraison.IdLocalisationStock);
                                locLivraison2.QteLivree = locLivraison.QteLivree;
                                locLivraison2.Insert2(db.MySqlCommande);
                                if (locTraiteAnc != null)
                                {
                                    RENSATIX.Entites.LivraisonsLocalisation.Traite locTraite2 = new Entites.LivraisonsLocalisation.Traite(locLivraison2.IdLivraison, transactionEnsembleBalance.IdLigneTransaction, iSucc, 0);
                                    if (locTraiteAnc.QteReellePrepare > 0) locTraite2.QteReellePrepare = locTraiteAnc.QteReellePrepare;
                                    if (locTraiteAnc.QteReelleExpedie > 0) locTraite2.QteReelleExpedie = locTraiteAnc.QteReelleExpedie;
                                    if (locTraiteAnc.QteReelleComplete > 0) locTraite2.QteReelleComplete = locTraiteAnc.QteReelleComplete;
                                    locTraite2.IdLocalisation = locTraiteAnc.IdLocalisation;
                                    locTraite2.DateExpedie = locTraiteAnc.DateExpedie;
                                    locTraite2.QteRetourne = locTraiteAnc.QteRetourne;
                                    locTraite2.Insert2(db.MySqlCommande);
                                }
                            }
                            // Stops as soon as the split quantity is covered; later delivery rows
                            // stay on the original line.
                            if (qteDuTransfert <= 0) break;
                        }
                        // When the delivery rows did not cover the split quantity, priorities are
                        // recalculated, with the branch chosen as in the first case. The original
                        // line uses its pre-split unshipped quantity, qtvendu - qtExpedie. The new
                        // line uses its sold minus shipped quantity; for example, 6 - 4 = 2.
                        if (qteDuTransfert > 0)
                        {
                            int succ = transactionEnCours.IdSuccursale;
                            var rp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(db.MySqlCommande, dtl.IdLigneTransaction);
                            if (rp != null && rp.IdSuccursale > 0) succ = rp.IdSuccursale;
                            else
                            {
                                var lstPriolgnInit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(db.MySqlCommande, dtl.IdLigneTransaction, null);
                                if (lstPriolgnInit.Count > 0 && lstPriolgnInit.GroupBy(p => p.IdSuccursale).Count() == 1) succ = lstPriolgnInit.First().IdSuccursale;
                            }
                            if (cat.ModeDeReservation != ModeReservation.nonApplicable && prod.IgnorerReserve != true) Methodes.QteAprioriserPourDetailExistant2(db.MySqlCommande, (Entites.GetDatabase.StructInventaire)invBalanceCree, dtl, stc, cat, stc.id, qtvendu - qtExpedie, succ, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                            invBalanceCree = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(db.MySqlCommande, (int)dtl.IdStock, succ, true);
                            if (cat.ModeDeReservation != ModeReservation.nonApplicable && prod.IgnorerReserve != true)
                                Methodes.QteAPrioriserPourNouveauDetail2(db.MySqlCommande, (Entites.GetDatabase.StructInventaire)invBalanceCree, transactionEnsembleBalance, cat, succ, (transactionEnsembleBalance.QteVendue - (transactionEnsembleBalance.QteExpedie ?? 0)), transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                        }
                    }
                    else
                    {
                        // Third case: there is no inventory row, or the category has no
                        // reservation mode and its inventory is managed. The sold quantity is
                        // reduced, and any shipped quantity above the new sold quantity moves to
                        // the new line.
                        dtl.QteVendue = Math.Round(qtvendu - f.qteLigne2, 4, MidpointRounding.AwayFromZero);
                        decimal diffLocationTransfertSurBalance = 0;
                        // With 10 sold, 8 shipped and 5 split off, the original keeps 5 sold and 5
                        // shipped, and the new line gets 3 shipped. When the remaining sold
                        // quantity is zero or below, all shipped quantity stays on the original
                        // line and the new one gets 0.
                        if ((decimal)dtl.QteVendue > 0 && qtExpedie > (decimal)dtl.QteVendue)
                        {
                            diffLocationTransfertSurBalance = qtExpedie - (decimal)dtl.QteVendue;
                            dtl.QteExpedie = dtl.QteVendue;
                        }
                        else dtl.QteExpedie = qtExpedie;
                        dtl.UpdateQteVendueEtExp(db.MySqlCommande);
                        RENSATIX.Entites.SuiviTransaction.Detail detailModif = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.ligneDivisee, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                        detailModif.ValeurModifie = f.qteLigne2 * -1;
                        detailModif.Insert2(db.MySqlCommande);
                        Transaction.Detail transactionEnsembleBalance = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, dtl.Ligne + 1);
                        transactionEnsembleBalance.Cout = dtl.Cout;
                        transactionEnsembleBalance.Description = dtl.Description;
                        transactionEnsembleBalance.Escompte = dtl.Escompte / maj;
                        transactionEnsembleBalance.IdFournisseur = dtl.IdFournisseur;
                        transactionEnsembleBalance.IdGroupe = dtl.IdGroupe;
                        transactionEnsembleBalance.IdProduit = dtl.IdProduit;
                        transactionEnsembleBalance.IdStock = dtl.IdStock;
                        transactionEnsembleBalance.IdUniteMesure = dtl.IdUniteMesure;
                        transactionEnsembleBalance.Note = dtl.Note;
                        transactionEnsembleBalance.Piece = dtl.Piece;
                        transactionEnsembleBalance.Prix = dtl.Prix;
                        transactionEnsembleBalance.PrixRegulier = dtl.PrixRegulier;
                        transactionEnsembleBalance.ProvisionTransport = dtl.ProvisionTransport;
                        transactionEnsembleBalance.QteVendue = f.qteLigne2;
                        transactionEnsembleBalance.QteExpedie = diffLocationTransfertSurBalance;
                        transactionEnsembleBalance.SurchargeAchat = dtl.SurchargeAchat;
                        if (dtl.IdTransactionEnsemble != null)
                        {
                            transactionEnsembleBalance.IdTransactionEnsemble = dtl.IdTransactionEnsemble;
                            transactionEnsembleBalance.Ligne = dtl.Ligne;
                        }
                        transactionEnsembleBalance.Insert2(db.MySqlCommande);
                        RENSATIX.Entites.SuiviTransaction.Detail detailModifCreation = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, transactionEnsembleBalance.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnsembleBalance.IdTransaction);
                        detailModifCreation.Insert2(db.MySqlCommande);
                        //divisé une ligne avec balance et avec location
                        var lstOriginalDuParent = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCommandePoseur.GetLstDetailParIdLigneTransaction(db.MySqlCommande, dtl.IdLigneTransaction);
                        // When the CommandePoseur details of the original line total more than its
                        // remaining sold quantity, the excess is handed to the new line.
                        decimal qteOriginaux = lstOriginalDuParent.Sum(d => d.Quantite);
                        if (qteOriginaux > (decimal)dtl.QteVendue)
                        {
                            decimal qteOutEquipmt = lstOriginalDuParent.Sum(d => d.Quantite) - (decimal)dtl.QteVendue;
                            foreach (var oDetail in lstOriginalDuParent.OrderByDescending(d => d.IdCommandePoseur))// je vais sur les originaux pour les updater en commencant par les plus récents
                            {
                                // A detail no larger than the excess is reassigned whole to the
                                // new line. A larger one is reduced, and a new detail with the
                                // excess and the same IdCommandePoseur, cost, details and unit is
                                // inserted. For example, with details of 4 and then 3 and 5 sold
                                // kept, the excess is 2: the 3 becomes 1 and a new detail of 2 is
                                // created.
                                if (qteOutEquipmt >= oDetail.Quantite)
                                {
                                    qteOutEquipmt = qteOutEquipmt - oDetail.Quantite;
                                    oDetail.IdLigneTransaction = transactionEnsembleBalance.IdLigneTransaction;
                                    oDetail.UpdateIdLigneTransaction();
                                }
                                else if (qteOutEquipmt < oDetail.Quantite)//Update ancien CommandePoseurDetail + création
                                {
                                    oDetail.Quantite -= qteOutEquipmt;
                                    oDetail.UpdateQuantite();
                                    int id = 0;
                                    int idCmdPse = oDetail.IdCommandePoseur;
                                    int idlgn = transactionEnsembleBalance.IdLigneTransaction;
                                    int? idT = null;
                                    int? idStocoutEquip = null;
                                    RENSATIX.Entites.CommandePoseur.Detail detailCmdPoseur = new RENSATIX.Entites.CommandePoseur.Detail(id, idCmdPse, idlgn, idT, idStocoutEquip);
                                    detailCmdPoseur.Quantite = qteOutEquipmt;
                                    detailCmdPoseur.Cout = oDetail.Cout;
                                    detailCmdPoseur.Details = oDetail.Details;
                                    detailCmdPoseur.IdUniteMesure = oDetail.IdUniteMesure;
                                    detailCmdPoseur.Insert(oDetail.IdCommandePoseur, oDetail.Bloquer, null, null);
                                    qteOutEquipmt = 0;
                                }
                                if (qteOutEquipmt <= 0) break;
                            }
                        }
                    }
                    // Line numbers are resequenced for the whole transaction after all inserts, so
                    // the in-memory renumbering above does not set the final numbers. The grid is
                    // then refilled through RemplirTblDetail2 with the same command before the
                    // connection is closed.
                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.ResequencerNumeroDeLigne(db.MySqlCommande, transactionEnCours.IdTransaction);
                    RemplirTblDetail2(db.MySqlCommande, new Parametre(db.MySqlCommande, null, null, true), true, 0);
                    db.MySqlCommande.Connection.Close();
                    Cursor = Cursors.Default;
                }
            }
        }
        #endregion
        #endregion
    }
}
