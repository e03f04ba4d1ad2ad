/*
 * Moves part or all of a delivered sale line's quantity out of one stock location and onto one or
 * more chosen stock and location pairs. It keeps the delivery-location rows, location stock
 * counts, reservations, processing rows, inventory movements and history in step. The records it
 * needs are read first through one shared command, then every write runs inside one MySQL
 * transaction carried by that command and committed only at the end. A line that is fully shipped
 * and fully moved either keeps its line and only changes stock, or is split into one line per
 * chosen stock; any other move shrinks the original line and gives each chosen stock a new line.
 * In every path the processing quantities taken off the original line are pooled in three sums and
 * handed out, entry by entry, to the processing rows of the receiving lines, and the moved total
 * is finally added back to the original location.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.LivraisonsLocalisation;
using static RENSATIX.Entites.Transaction;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmLivraisonTraite : QRibbonForm
    {
        /// <summary>
        /// Moves qteTotal (the sum of lst.qtesaisie) from the delivered line idlignedetail at
        /// location idlocActuel to the stock and location pairs in lst. The whole change runs in
        /// one database transaction. If the line is fully shipped and all of it is moved, the
        /// original line is reused for the first stock in lst. Otherwise the moved quantity is cut
        /// from the original line and each stock in lst gets a new line.
        /// </summary>
        public void ChangerStockLivraison(int idlivraison,int idstock, decimal qteMaximale , int idlignedetail , int succursale , int idlocActuel ,List<frmSelectionnerStockExpedition.LocStock> lst, int idusagerEnCours    , string database = null , string address = null   )
        {
            // Most lookups go through this instance. The reservation reads go through the
            // singleton's own GetDatabase2 instead.
            GetDatabase2 lSQLWeb = new GetDatabase2();
            // The same database and address pair is passed on to every LocalisationStock insert
            // and update below, so those calls target the same connection settings.
            using (var lObjConnexion = new Connexion(database, address))
            {
                // Opened by hand because BeginTransaction further down needs an open connection.
                lObjConnexion.MySqlCommande.Connection.Open();
                // This single command object is handed to every helper below. Whatever transaction
                // is set on it applies to all of them.
                var cmd = lObjConnexion.MySqlCommande;
                // Parametre is built on the shared command. It and its LocRetourBloque value go
                // into every history detail that carries a snapshot of a line.
                var par = new Parametre(cmd);

                // This total picks the branch below and is the amount returned to the original
                // location at the end. Example: entries of 3, 2 and 1 give 6.
                decimal qteTotal = lst.Sum(c => c.qtesaisie);

                // o is the line being changed. It is edited in memory and saved later in whichever
                // path runs, so its starting values are copied right below.
                var o = lSQLWeb.GetFacturation.GetDetailParId(cmd, idlignedetail);
                // The pair the quantity leaves from. Its Id keys the original delivery-location
                // row and reservation, and its quantity gets qteTotal back at the end. A missing
                // pair makes the next lines throw before any write.
                var locactuel = lSQLWeb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cmd, idlocActuel, idstock);
                // Supplies the branch and transaction ids written on the line-level history rows.
                var trans = lSQLWeb.GetFacturation.GetTransactionParId(cmd, o.IdTransaction);
                // Only its Numero is used, as the reference on every inventory movement.
                var livraison = lSQLWeb.GetLivraison.GetLivraisonParId(cmd, idlivraison);
                // The original location record. It is the one passed to every
                // ReajusterPrioriteChangementStock call, whichever stock is being readjusted.
                var loc = lSQLWeb.GetLocalisation.GetLocalisation(cmd, locactuel.idLocalisation);

                // Compared with o.QteVendue at the end of each path to decide whether a quantity
                // change is logged, and used to compute its size.
                decimal? qteVenduAvant = o.QteVendue;
                // Compared with o.IdStock to decide on the stock-change history row. It is also
                // passed to each readjustment, as 0 when null.
                int? stockAvant = o.IdStock;

                // Read before the transaction starts. The whole-line and exact-quantity paths
                // delete this record, and the partial path lowers its quantity by qteTotal.
                PrioriteOriginal pri = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(cmd, idlivraison, idlignedetail, locactuel.Id);

                // Commit is called only at the very end. If anything throws before that, the
                // transaction is disposed without a commit and is rolled back, so no partial
                // delivery, stock or history rows are kept.
                using (MySqlTransaction transac = cmd.Connection.BeginTransaction())
                {
                    // Every later call shares cmd, so this assignment is what puts each read and
                    // write inside the transaction.
                    cmd.Transaction = transac;

                    // Whole-line path: everything sold was shipped, and exactly that amount is
                    // being moved.
                    if (o.QteVendue == o.QteExpedie && o.QteVendue == qteTotal)
                    {
                        // Read before the delete. Its QteLivree goes into the history row, and its
                        // DetailCoupe, Pieces and Avant are copied onto every new
                        // delivery-location row created below.
                        var liv = lSQLWeb.GetLivraison.GetLivraisonLoc(cmd, idlivraison, idlignedetail, locactuel.Id);
                        // The entire quantity at the original pair leaves, so its
                        // delivery-location row is removed rather than lowered.
                        LivraisonsLocalisation.DeleteLivLoc(cmd, idlivraison, idlignedetail, locactuel.Id);
                        // The reservation read before the transaction is removed together with its
                        // delivery-location row.
                        pri.Delete(cmd);

                        // A line-level history row marking the destroyed delivery-location row,
                        // written for the transaction's branch.
                        var liv2 = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, idlignedetail, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.livraisonDetruite, trans.IdSuccursale, trans.IdTransaction, cmd);

                        // Records how much had been delivered at the removed row.
                        liv2.ValeurModifie = liv.QteLivree;
                        liv2.Insert2(cmd);
                        // Stays null when the line has no invoice. A null IdFacture compares false
                        // against 0, so it skips the lookup too.
                        Facture facture = null;
                        if (o.IdFacture > 0)
                        {
                            // Only its Numero is used, on the new-line history header.
                            facture = lSQLWeb.GetFacturation.GetFactureParId(cmd, o.IdFacture.Value);
                        }

                        // The first entry's stock keeps the original line. An empty lst makes
                        // First throw, and the transaction is then rolled back.
                        int idstockPremier = lst.First().idstock;

                        // Set in memory here. It is saved by Update2 in whichever of the two
                        // sub-paths runs.
                        o.IdStock = idstockPremier;

                        // Split case: more than one stock was chosen, so the line is broken into
                        // one line per stock.
                        if (!lst.All(x => x.idstock.Equals(idstockPremier)))
                        {
                            // The line's processing rows, read so their quantities can be pooled
                            // before the loop deletes them.
                            var lstTr = Traite.GetLstTraiteParIdLigneTransac(cmd, o.IdLigneTransaction);

                            // The sums are named crosswise to their sources. sumComp totals
                            // QteReelleExpedie, sumPrep totals QteReelleComplete, and sumExp
                            // totals QteReellePrepare. The hand-out below depends on this exact
                            // pairing.
                            decimal sumComp = lstTr.Sum(e => e.QteReelleExpedie);
                            decimal sumPrep = lstTr.Sum(e => e.QteReelleComplete);
                            decimal sumExp = lstTr.Sum(e => e.QteReellePrepare);

                            // Stays 0 when no row has a location, or when nothing prepared exists.
                            // New processing rows then get location 0 when they carry prepared
                            // quantity.
                            int idLocPrep = 0;
                            // Stays 0 when the line has no processing rows. The pools are then
                            // zero, so no processing row is rebuilt with that value.
                            int idsuccPrep = 0;

                            // Falls back to the current time when there are no processing rows.
                            DateTime dt = DateTime.Now;

                            // Each row is logged as a removal and then deleted. The pooled sums
                            // above already hold everything it carried.
                            foreach (var lg in lstTr)
                            {
                                // Reset for each row, so each history row holds only that row's
                                // amounts.
                                decimal enCompAChanger = 0;
                                decimal enPrepAChanger = 0;
                                decimal enExpeAChanger = 0;

                                // After the loop this holds the branch of the last row, and every
                                // rebuilt row is written for that branch.
                                idsuccPrep = lg.IdSuccursale;

                                // The counters start at zero and are lowered by each row's
                                // quantities, so the history records a removal as a negative
                                // value.
                                enCompAChanger -= lg.QteReelleExpedie;
                                // Each counter is logged below under the action matching its
                                // source field. enCompAChanger goes under QteExpedieModifie,
                                // enExpeAChanger under QteCompleteModifie, and enPrepAChanger
                                // under QtePrepareeModifie.
                                enPrepAChanger -= lg.QteReellePrepare;
                                enExpeAChanger -= lg.QteReelleComplete;

                                // A location is kept only when some prepared quantity exists. The
                                // last qualifying row wins.
                                if (lg.IdLocalisation > 0 && sumExp > 0)
                                    idLocPrep = lg.IdLocalisation;

                                // The last row's date is carried over to the rows rebuilt below.
                                dt = lg.DateExpedie;

                                // Zero counters are skipped. Example: a row with 5 prepared and
                                // nothing else writes a single history row of -5.
                                if (enExpeAChanger != 0)
                                {
                                    var suivi = new Traite.SuiviTraite(0, lg.IdLivraison, lg.IdLigneTransaction, lg.IdSuccursale, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(enExpeAChanger));
                                    suivi.Insert2(cmd);
                                }
                                if (enCompAChanger != 0)
                                {
                                    var suivi = new Traite.SuiviTraite(0, lg.IdLivraison, lg.IdLigneTransaction, lg.IdSuccursale, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(enCompAChanger));
                                    suivi.Insert2(cmd);
                                }
                                if (enPrepAChanger != 0)
                                {

                                    var suivi = new Traite.SuiviTraite(0, lg.IdLivraison, lg.IdLigneTransaction, lg.IdSuccursale, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(enPrepAChanger));
                                    suivi.Insert2(cmd);
                                }
                                // Every processing row of the line is deleted here. They are
                                // rebuilt per stock from the sums above.
                                lg.Delete(cmd);
                            }


                            // The original line keeps only the first stock's share. Example:
                            // entries A:3, B:2, A:1 with A first give 4 sold and 4 shipped.
                            decimal qte = lst.FindAll(s => s.idstock == idstockPremier).Sum(c => c.qtesaisie);
                            // Both sold and shipped get the first stock's share, so the line stays
                            // fully shipped.
                            o.QteVendue = qte;
                            o.QteExpedie = qte;
                            // UpdateExpedie2 and Update2 are both called on the same changed
                            // object. Update2 is also the call that stores the new IdStock in the
                            // same-stock path.
                            o.UpdateExpedie2(cmd);
                            o.Update2(cmd);


                            // Distinct keeps first-seen order, so the first stock is handled first
                            // and reuses the original line.
                            var lstStockConcerne = lst.Select(s => s.idstock).Distinct().ToList();

                            // One pass per chosen stock. Entries for the same stock at different
                            // locations are handled together inside it.
                            foreach (var stockid in lstStockConcerne)
                            {
                                // Used only for the purchase cost of a new line. For the first
                                // stock it is read but not used.
                                var st = lSQLWeb.GetStock.GetStockParId(cmd, stockid);
                                // The line that receives this stock's delivery, reservation and
                                // processing rows.
                                Entites.Transaction.Detail dtl = null;

                                if (stockid == idstockPremier)
                                {
                                    // The original line is reused, so its id also ties the rebuilt
                                    // delivery rows to it.
                                    dtl = o;
                                }
                                else
                                {
                                    // A new line with id 0 on the same transaction, invoice and
                                    // line number. It copies pricing and descriptive fields from
                                    // the original, but its cost comes from this stock's purchase
                                    // cost.
                                    dtl = new Transaction.Detail(0, o.IdTransaction, o.IdFacture, o.Ligne);

                                    // Copies product, supplier and unit from the original line.
                                    // The stock is set to the current one.
                                    dtl.ProvisionTransport = o.ProvisionTransport;
                                    dtl.IdProduit = o.IdProduit;
                                    dtl.IdStock = stockid;
                                    dtl.IdFournisseur = o.IdFournisseur;
                                    dtl.IdUniteMesure = o.IdUniteMesure;


                                    // This stock's share of the entries. Example: entries A:3,
                                    // B:2, A:1 give B a line of 2 sold and 2 shipped.
                                    var qteStock = lst.FindAll(s => s.idstock == stockid).Sum(c => c.qtesaisie);
                                    dtl.QteVendue = qteStock;
                                    dtl.QteExpedie = qteStock;
                                    // Each new line is costed from its own stock, while price,
                                    // discount and regular price are copied from the original
                                    // line.
                                    dtl.Cout = System.Convert.ToDecimal(st.coutAchat);
                                    dtl.Prix = o.Prix;
                                    dtl.Escompte = o.Escompte;
                                    dtl.Description = o.Description;
                                    dtl.Note = o.Note;
                                    dtl.Piece = o.Piece;
                                    dtl.PrixRegulier = o.PrixRegulier;
                                    dtl.IdTransactionEnsemble = o.IdTransactionEnsemble;
                                    dtl.IdGroupe = o.IdGroupe;
                                    dtl.SurchargeAchat = o.SurchargeAchat;

                                    // All rows written later for this stock are keyed by
                                    // dtl.IdLigneTransaction, so they come after this insert.
                                    dtl.Insert2(cmd);


                                    // Line numbers are renumbered after every insert, because the
                                    // new line starts with the original's number.
                                    lSQLWeb.GetFacturation.ResequencerNumeroDeLigne(cmd, o.IdTransaction);

                                    // Without an invoice, the new-line header is written without
                                    // an invoice number. With one, the invoice number is attached
                                    // to the header.
                                    if (facture == null)
                                    {
                                        // Header for the new-line history. This overload takes a
                                        // flag where the invoice branch passes the invoice number.
                                        var entE = new RENSATIX.Entites.SuiviTransaction.Entete(cmd, DateTime.Now, trans.IdTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, true);
                                        // The detail carries a snapshot of the new line and its
                                        // priority, read through the shared command inside the
                                        // transaction.
                                        var det = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, trans.IdTransaction, dtl, lSQLWeb.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtl.IdLigneTransaction), par.LocRetourBloque, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(),par,cmd);
                                        // The header is inserted before its detail, and both are
                                        // inserted on the shared command.
                                        entE.Insert2(cmd);
                                        det.Insert2(cmd);
                                    }
                                    else
                                    {
                                        // The invoice number is given to the constructor and then
                                        // set again on the Facture property.
                                        var entE = new RENSATIX.Entites.SuiviTransaction.Entete(cmd, DateTime.Now, trans.IdTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, facture.Numero);
                                        entE.Facture = facture.Numero;
                                        var det = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, trans.IdTransaction, dtl, lSQLWeb.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtl.IdLigneTransaction), par.LocRetourBloque, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), par, cmd);
                                        entE.Insert2(cmd);
                                        det.Insert2(cmd);
                                    }
                                }

                                // The entries of this stock, one per destination location.
                                var stockEnCours = lst.FindAll(s => s.idstock == stockid);

                                foreach (var l in stockEnCours)
                                {

                                    // If the pair is missing, it is created at zero so it can be
                                    // decremented below. The quantity may then go negative.
                                    var locSto = lSQLWeb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cmd, l.idlocalisation, l.idstock);
                                    // The lookup is keyed by destination location and stock, so
                                    // two entries with the same pair reuse one record.
                                    if (locSto == null)
                                    {
                                        locSto = new LocalisationStock(l.idstock, l.idlocalisation, 0);
                                        // Inserted at quantity 0 before the decrement, so the
                                        // update below has a stored record to change.
                                        locSto.Insert(cmd, locSto.idSuccursale, database, address);
                                    }

                                    //partie livraison

                                    var livraisonsLocalisation = lSQLWeb.GetLivraison.GetLivraisonLoc(cmd, idlivraison, dtl.IdLigneTransaction, locSto.Id);
                                    // This is true only when a new delivery-location row was
                                    // created. It chooses the creer or modifier kind of inventory
                                    // movement.
                                    bool avant = false;

                                    // A new row copies DetailCoupe, Pieces and Avant from the
                                    // original row read before its deletion.
                                    if (livraisonsLocalisation == null)
                                    {
                                        livraisonsLocalisation = new LivraisonsLocalisation(idlivraison, dtl.IdLigneTransaction, locSto.Id);
                                        livraisonsLocalisation.QteLivree = l.qtesaisie;
                                        livraisonsLocalisation.DetailCoupe = liv.DetailCoupe;
                                        livraisonsLocalisation.Pieces = liv.Pieces;
                                        livraisonsLocalisation.Avant = liv.Avant;
                                        livraisonsLocalisation.Insert2(cmd);
                                        avant = true;
                                    }
                                    else
                                    {
                                        // Two entries landing on the same line and pair add up.
                                        // Example: 2 then 3 leave a single row of 5.
                                        livraisonsLocalisation.QteLivree += l.qtesaisie;
                                        livraisonsLocalisation.UpdateQteLivree(cmd);
                                    }

                                    // The moved quantity leaves the destination location here. The
                                    // original location gets it back after the branches.
                                    locSto.quantite -= l.qtesaisie;
                                    // Saved once per entry, so repeated entries on one pair lower
                                    // it step by step.
                                    locSto.Update(cmd, locSto.idSuccursale, database, address);

                                    // Keyed by delivery, receiving line and destination pair, so
                                    // each pair gets its own reservation.
                                    PrioriteOriginal prio = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(cmd, idlivraison, dtl.IdLigneTransaction, locSto.Id);

                                    // The reservation is created with priority 1 on inventory, or
                                    // grows by the entered quantity if it already exists.
                                    if (prio == null)
                                    {
                                        prio = new PrioriteOriginal(0, idlivraison, dtl.IdLigneTransaction, locSto.Id, locSto.idSuccursale, DateTime.Now, 1, l.qtesaisie, Priorite.ReserveSur.inventaire);
                                        prio.Insert2(cmd);
                                    }
                                    else
                                        prio.UpdateQte(cmd, prio.Quantite + l.qtesaisie);

                                    //partie expedition


                                    if (sumComp > 0 || sumPrep > 0 || sumExp > 0)
                                    {
                                        // Each entry takes at most its own quantity from each
                                        // pool. Example: sumComp 5 with entries of 3 then 4 gives
                                        // 3, then 2.
                                        decimal decompaTransaction = l.qtesaisie;
                                        decimal decompexpTransaction = l.qtesaisie;
                                        decimal decompPrepTransaction = l.qtesaisie;

                                        // Each cap keeps its field's pairing. decompaTransaction
                                        // comes from and goes back to QteReelleExpedie,
                                        // decompexpTransaction to QteReellePrepare, and
                                        // decompPrepTransaction to QteReelleComplete.
                                        if (decompaTransaction > sumComp) decompaTransaction = sumComp;
                                        if (decompexpTransaction > sumExp) decompexpTransaction = sumExp;
                                        if (decompPrepTransaction > sumPrep) decompPrepTransaction = sumPrep;

                                        // The pools only shrink. Once all three reach zero, later
                                        // entries skip this block.
                                        sumComp -= decompaTransaction;
                                        sumExp -= decompexpTransaction;
                                        sumPrep -= decompPrepTransaction;

                                        // An existing unshipped row for the same delivery, line
                                        // and branch is added to instead of duplicated.
                                        var t = Traite.GetNonExp(cmd, idlivraison, dtl.IdLigneTransaction , idsuccPrep);
                                        // GetNonExp looks for a row not yet shipped for this
                                        // delivery, receiving line and branch.
                                        if (t == null)
                                        {
                                            // A new row for the branch of the last deleted row,
                                            // with 0 as its last constructor value.
                                            t = new Traite(idlivraison, dtl.IdLigneTransaction,idsuccPrep, 0);

                                            // Carries the last deleted row's date, or the current
                                            // time when there were none.
                                            t.DateExpedie = dt;
                                            // Each field is filled from the share capped by the
                                            // pool that came from that same field.
                                            t.QteReelleExpedie = decompaTransaction;
                                            t.QteReelleComplete = decompPrepTransaction;
                                            t.QteReellePrepare = decompexpTransaction;
                                            // The location is set only when the row carries
                                            // prepared quantity.
                                            if (t.QteReellePrepare > 0)
                                                t.IdLocalisation = idLocPrep;

                                            t.Insert2(cmd);

                                            // The history row is built every time but inserted
                                            // only when its amount is non-zero.
                                            var suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(decompexpTransaction));
                                            // History rows are written only for non-zero amounts.
                                            if (decompexpTransaction != 0)
                                                suivi.Insert2(cmd);

                                            suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(decompaTransaction));
                                            if (decompaTransaction != 0)
                                                suivi.Insert2(cmd);


                                            suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(decompPrepTransaction));
                                            if (decompPrepTransaction != 0)
                                                suivi.Insert2(cmd);

                                        }

                                        else
                                        {
                                            // The shares are added to what the existing row
                                            // already held.
                                            t.QteReelleExpedie += decompaTransaction;
                                            t.QteReelleComplete += decompPrepTransaction;
                                            t.QteReellePrepare += decompexpTransaction;

                                            // The location is replaced only when this entry adds
                                            // prepared quantity, so an earlier location survives
                                            // otherwise.
                                            if (decompexpTransaction > 0)
                                                t.IdLocalisation = idLocPrep;

                                            // Saved right after the change, before the history
                                            // rows for it are written.
                                            t.Update2(cmd);


                                            // The same three history rows as in the insert branch,
                                            // each written only for a non-zero share.
                                            var suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(decompexpTransaction));
                                            if (decompexpTransaction != 0)
                                                suivi.Insert2(cmd);

                                            suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(decompaTransaction));
                                            if (decompaTransaction != 0)
                                                suivi.Insert2(cmd);

                                            suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(decompPrepTransaction));
                                            if (decompPrepTransaction != 0)
                                                suivi.Insert2(cmd);

                                        }
                                    }


                                    // The destination location. Its branch is used on the
                                    // inventory movement and the delivery history below.
                                    Localisation loc1 = lSQLWeb.GetLocalisation.GetLocalisation(cmd, l.idlocalisation);

                                    // creer is used when this call made the delivery-location row,
                                    // and modifier is used otherwise. Only the constructor is
                                    // called, and its result is not kept.
                                    if (avant)
                                    {
                                        // The entered quantity leaves the destination, so it is
                                        // sent negated. Example: 3 entered gives -3. A null
                                        // product id throws here.
                                        var mvmtouv = new RENSATIX.Entites.MouvementInv(cmd, dtl.IdProduit.Value, l.idstock,
                                        livraison.Numero, string.Empty, System.Convert.ToDouble(l.qtesaisie) * -1, MouvementInv.Provenance.tableauBordExpedition, MouvementInv.ActionPosee.creer, loc1.IdSuccursale, l.idlocalisation);
                                    }
                                    else
                                    {
                                        // Same movement as above, marked as a change to an
                                        // existing delivery row.
                                        var mvmtouv = new RENSATIX.Entites.MouvementInv(cmd, dtl.IdProduit.Value, l.idstock,
                                        livraison.Numero, string.Empty, System.Convert.ToDouble(l.qtesaisie) * -1, MouvementInv.Provenance.tableauBordExpedition, MouvementInv.ActionPosee.modifier, loc1.IdSuccursale, l.idlocalisation);
                                    }

                                    // Written for the destination's branch and the receiving
                                    // line's transaction.
                                    var suivid = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, idusagerEnCours,
                                    RENSATIX.Entites.SuiviTransaction.ActionPosee.livraison, loc1.IdSuccursale, dtl.IdTransaction, cmd);

                                    // The delivery history records the positive quantity added to
                                    // this line.
                                    suivid.ValeurModifie = l.qtesaisie;
                                    suivid.Insert2(cmd);
                                }

                                // Equals qteStock for a new line and the first stock's share for
                                // the reused one.
                                decimal qteStockByStock = lst.FindAll(s => s.idstock == stockid).Sum(c => c.qtesaisie);
                                // Priorities are readjusted for each stock with its own quantity
                                // and the stock the line had before the change.
                                ReajusterPrioriteChangementStock(cmd, stockid, loc, qteStockByStock, Auth.IdSuccursale, idlignedetail, stockAvant.GetValueOrDefault());
                            }

                        }
                        else
                        {

                            // Same-stock path: o.IdStock was already set to the first stock, and
                            // this saves it. Quantities are unchanged.
                            o.Update2(cmd);

                            // The original line is kept, so every entry is attached to
                            // idlignedetail.
                            foreach (var l in lst)
                            {


                                // Same pair lookup and zero-quantity creation as in the split
                                // case.
                                var locSto = lSQLWeb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cmd, l.idlocalisation, l.idstock);
                                if (locSto == null)
                                {
                                    locSto = new LocalisationStock(l.idstock, l.idlocalisation, 0);
                                    locSto.Insert(cmd, locSto.idSuccursale, database, address);
                                }

                                //partie livraison

                                var livraisonsLocalisation = lSQLWeb.GetLivraison.GetLivraisonLoc(cmd, idlivraison, idlignedetail, locSto.Id);
                                // Picks creer or modifier for the movement below, as in the split
                                // case.
                                bool avant = false;

                                // Keyed by the original line. An entry back to the original pair
                                // finds no row, since it was deleted above, and gets a new one.
                                if (livraisonsLocalisation == null)
                                {
                                    // The copied DetailCoupe, Pieces and Avant come from the
                                    // deleted row read at the start of this path.
                                    livraisonsLocalisation = new LivraisonsLocalisation(idlivraison, idlignedetail, locSto.Id);
                                    livraisonsLocalisation.QteLivree = l.qtesaisie;
                                    livraisonsLocalisation.DetailCoupe = liv.DetailCoupe;
                                    livraisonsLocalisation.Pieces = liv.Pieces;
                                    livraisonsLocalisation.Avant = liv.Avant;
                                    livraisonsLocalisation.Insert2(cmd);

                                    avant = true;
                                }
                                else
                                {
                                    // Entries on the same pair accumulate on one row, as in the
                                    // split case.
                                    livraisonsLocalisation.QteLivree += l.qtesaisie;
                                    livraisonsLocalisation.UpdateQteLivree(cmd);
                                }

                                // Each entry is taken from its destination location, and the total
                                // is returned to the original one after the branches.
                                locSto.quantite -= l.qtesaisie;
                                locSto.Update(cmd, locSto.idSuccursale, database, address);

                                // The original reservation was deleted above, so an entry on the
                                // original pair creates a fresh one here.
                                PrioriteOriginal prio = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(cmd, idlivraison, idlignedetail, locSto.Id);

                                if (prio == null)
                                {
                                    // A new reservation with priority 1 on inventory, holding the
                                    // entered quantity.
                                    prio = new PrioriteOriginal(0, idlivraison, idlignedetail, locSto.Id, locSto.idSuccursale, DateTime.Now, 1, l.qtesaisie, Priorite.ReserveSur.inventaire);
                                    prio.Insert2(cmd);
                                }
                                else
                                    prio.UpdateQte(cmd, prio.Quantite + l.qtesaisie);

                                // Supplies the branch for this entry's movement and history.
                                Localisation loc1 = lSQLWeb.GetLocalisation.GetLocalisation(cmd, l.idlocalisation);
                                if (avant)
                                {
                                    // Uses the original line's product. The quantity is negated as
                                    // in the split case.
                                    var mvmtouv = new RENSATIX.Entites.MouvementInv(cmd, o.IdProduit.Value, l.idstock,
                                    livraison.Numero, string.Empty, System.Convert.ToDouble(l.qtesaisie) * -1, MouvementInv.Provenance.tableauBordExpedition, MouvementInv.ActionPosee.creer, loc1.IdSuccursale, l.idlocalisation);
                                }
                                else
                                {
                                    var mvmtouv = new RENSATIX.Entites.MouvementInv(cmd, o.IdProduit.Value, l.idstock,
                                    livraison.Numero, string.Empty, System.Convert.ToDouble(l.qtesaisie) * -1, MouvementInv.Provenance.tableauBordExpedition, MouvementInv.ActionPosee.modifier, loc1.IdSuccursale, l.idlocalisation);
                                }

                                // The history goes to the original line, since no line is added in
                                // this path.
                                var suivi = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, o.IdLigneTransaction, idusagerEnCours,
                                RENSATIX.Entites.SuiviTransaction.ActionPosee.livraison, loc1.IdSuccursale, o.IdTransaction, cmd);

                                // The history records the positive quantity added to the line.
                                suivi.ValeurModifie = l.qtesaisie;
                                suivi.Insert2(cmd);
                            }

                            // The readjustment uses the full total, because only one stock is
                            // involved.
                            ReajusterPrioriteChangementStock(cmd, idstockPremier, loc, qteTotal, Auth.IdSuccursale, idlignedetail, stockAvant.GetValueOrDefault());

                        }

                         //suivi transac changement stock


                         if (stockAvant != o.IdStock)
                        {
                            // Logged when the line now points to another stock. A null stockAvant
                            // counts as different from any stock.
                            var comSui = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, o.IdLigneTransaction, idusagerEnCours,
                            RENSATIX.Entites.SuiviTransaction.ActionPosee.changementStock, trans.IdSuccursale, trans.IdTransaction, o, lSQLWeb.GetFacturation.GetPrioriteParIdLigneTransac(cmd, o.IdLigneTransaction), par.LocRetourBloque, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), par, cmd);
                            comSui.Insert2(cmd);
                        }

                        // Logged only when the sold quantity changed. In the split case it drops
                        // to the first stock's share.
                        if (qteVenduAvant != o.QteVendue)
                        {
                            // The row carries a snapshot of the line after the change.
                            var comSui = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, o.IdLigneTransaction, idusagerEnCours,
                            RENSATIX.Entites.SuiviTransaction.ActionPosee.changementQte, trans.IdSuccursale, trans.IdTransaction, o, lSQLWeb.GetFacturation.GetPrioriteParIdLigneTransac(cmd, o.IdLigneTransaction), par.LocRetourBloque, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), par, cmd);
                            // Example: 6 before and 4 after give -2.
                            comSui.ValeurModifie = (o.QteVendue ?? 0) - (qteVenduAvant ?? 0);
                            comSui.Insert2(cmd);
                        }

                    }
                    else
                    {
                        // Partial path: the original line keeps the rest. Example: 10 sold and 4
                        // moved leave 6. A null quantity stays null under lifted decimal
                        // arithmetic.
                        o.QteVendue = o.QteVendue - qteTotal;
                        // Shipped drops by the same amount as sold. Example: 10 shipped and 4
                        // moved leave 6.
                        o.QteExpedie = o.QteExpedie - qteTotal;

                        // Both saves happen before anything is read back through the shared
                        // command.
                        o.UpdateExpedie2(cmd);
                        // Update2 follows UpdateExpedie2 on the same changed object, in the same
                        // order as in the split case.
                        o.Update2(cmd);

                        // Read after the line update. Its DetailCoupe, Pieces and Avant feed every
                        // new delivery row here too.
                        var liv = lSQLWeb.GetLivraison.GetLivraisonLoc(cmd, idlivraison, idlignedetail, locactuel.Id);

                        // Taken from the form's line list for the header row. If no such row
                        // exists, Find returns null and this throws. The value becomes the cap for
                        // processing quantities below.
                        decimal idlocaav = lstLigneTransaction.Find(c => c.IdLigneTransaction == idlignedetail && c.Ligne == o.Ligne && c.TypeLine == Traite.TypeLigne.entete).QteLivreParVendeur;

                        // Null when the line has no invoice, which picks the header form without a
                        // number below.
                        Facture fact = null;

                        if (o.IdFacture > 0)
                        {
                            // Only its Numero is used, on the new-line history header.
                            fact = lSQLWeb.GetFacturation.GetFactureParId(cmd, o.IdFacture.Value);
                        }

                        // If the whole delivered quantity at this location is moved, the delivery
                        // row and its reservation are deleted and the cap drops by qteTotal.
                        if (qteTotal == liv.QteLivree)
                        {
                            // All delivered quantity at this pair leaves, so the row and its
                            // reservation go rather than drop to zero.
                            LivraisonsLocalisation.DeleteLivLoc(cmd, idlivraison, idlignedetail, locactuel.Id);
                            pri.Delete(cmd);

                            // Logs the destroyed delivery row with its full former quantity.
                            var liv2 = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, idlignedetail, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.livraisonDetruite, trans.IdSuccursale, trans.IdTransaction, cmd);

                            liv2.ValeurModifie = liv.QteLivree;
                            liv2.Insert2(cmd);
                        }
                        else
                        {
                            // Otherwise both are lowered by qteTotal. Example: 10 delivered and 4
                            // moved leave 6, and the cap drops by 4.
                            liv.QteLivree -= qteTotal;
                            // The reduced delivered quantity is saved for the original pair.
                            liv.Update2(cmd);
                            // The reservation shrinks by the same amount as the delivery. Example:
                            // 10 reserved and 4 moved leave 6.
                            pri.UpdateQte(cmd, pri.Quantite - qteTotal);

                            // Uses the livraison action with a negative value to show a reduction.
                            var liv2 = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, idlignedetail, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.livraison, trans.IdSuccursale, trans.IdTransaction, cmd);

                            // Example: 4 moved is logged as -4.
                            liv2.ValeurModifie = -1 * qteTotal;
                            liv2.Insert2(cmd);
                        }
                        // The cap now equals what the header row showed as delivered, minus what
                        // just left.
                        idlocaav -= qteTotal;

                        // The original line's processing rows, each trimmed to the new cap below.
                        var lstTr = Traite.GetLstTraiteParIdLigneTransac(cmd, o.IdLigneTransaction);

                        // Unlike the whole-line path, these collect only what is over the cap, and
                        // only that amount is handed to the new lines.
                        decimal sumComp = 0;
                        // Excess taken from QteReellePrepare.
                        decimal sumPrep = 0;
                        // Excess taken from QteReelleComplete.
                        decimal sumExp = 0;

                        // Stays 0 unless some prepared excess is found on a row with a location.
                        int idLocPrep = 0;
                        // The last row's branch is used for every processing row built for the new
                        // lines.
                        int idsuccPrep = 0;

                        // Replaced by the last row's date when rows exist.
                        DateTime dt = DateTime.Now;
                        // Each row is capped on its three quantities independently. Only the part
                        // over the cap is moved.
                        foreach ( var l in lstTr)
                        {
                            // Fresh for each row, so each history row shows only that row's cut.
                            decimal enCompAChanger = 0;
                            decimal enPrepAChanger = 0;
                            decimal enExpeAChanger = 0;

                            // Overwritten on each row, so the last row's branch wins.
                            idsuccPrep = l.IdSuccursale;

                            // Example: 8 prepared with a cap of 6 moves 2 and sets the row to 6.
                            if(l.QteReellePrepare > idlocaav)
                            {
                                // Logged negative and pooled positive. Example: 8 prepared with a
                                // cap of 6 gives -2 in history and adds 2 to sumPrep.
                                enPrepAChanger -= (l.QteReellePrepare - idlocaav);
                                sumPrep += (l.QteReellePrepare - idlocaav);
                                l.QteReellePrepare = idlocaav;
                            }
                            if(l.QteReelleExpedie > idlocaav)
                            {
                                // The shipped excess goes to sumComp and is logged under
                                // QteExpedieModifie.
                                enCompAChanger -= (l.QteReelleExpedie - idlocaav);
                                sumComp += (l.QteReelleExpedie - idlocaav);
                                l.QteReelleExpedie = idlocaav;
                            }
                            if(l.QteReelleComplete > idlocaav)
                            {
                                // The completed excess goes to sumExp and is logged under
                                // QteCompleteModifie.
                                enExpeAChanger -= (l.QteReelleComplete - idlocaav);
                                sumExp += (l.QteReelleComplete - idlocaav);
                                l.QteReelleComplete = idlocaav;
                            }

                            // A location is kept only once some prepared excess was found.
                            if (l.IdLocalisation > 0 && sumPrep > 0)
                                idLocPrep = l.IdLocalisation;

                            // The last row's date is reused on rows built for new lines.
                            dt = l.DateExpedie;

                            // Only non-zero cuts are logged, one row per trimmed field.
                            if(enExpeAChanger != 0)
                            {
                                var suivi = new Traite.SuiviTraite(0, l.IdLivraison, l.IdLigneTransaction, l.IdSuccursale, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(enExpeAChanger));
                                suivi.Insert2(cmd);
                            }

                            // Logged against the original row's delivery, line and branch.
                            if(enCompAChanger != 0)
                            {
                                var suivi = new Traite.SuiviTraite(0, l.IdLivraison, l.IdLigneTransaction, l.IdSuccursale, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(enCompAChanger));
                                suivi.Insert2(cmd);
                            }

                            // The prepared cut is logged under QtePrepareeModifie.
                            if(enPrepAChanger != 0)
                            {

                                var suivi = new Traite.SuiviTraite(0, l.IdLivraison, l.IdLigneTransaction, l.IdSuccursale, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(enPrepAChanger));
                                suivi.Insert2(cmd);
                            }

                            // A row with nothing left is deleted rather than saved at zero.
                            if(l.QteReelleComplete == 0 && l.QteReelleExpedie == 0 && l.QteReellePrepare == 0)
                            {
                                // Deleting avoids keeping an empty processing row on the original
                                // line.
                                l.Delete(cmd);

                            }
                            else
                            {
                                // Rows still holding quantity keep their trimmed values.
                                l.Update2(cmd);
                            }                       
                        }


                        // Distinct keeps first-seen order, so new lines are created in the order
                        // stocks were entered.
                        var lstStockConcerne = lst.Select(s => s.idstock).Distinct().ToList();

                        foreach (var stockid in lstStockConcerne)
                        {
                            // Its purchase cost becomes the new line's cost.
                            var st = lSQLWeb.GetStock.GetStockParId(cmd, stockid);
                            Entites.Transaction.Detail dtl = null;

                            // In this path every chosen stock gets a new line, including one equal
                            // to the original stock.
                            dtl = new Transaction.Detail(0, o.IdTransaction, o.IdFacture, o.Ligne);

                            // The new line gets the original's product, supplier and unit, with
                            // the current stock.
                            dtl.ProvisionTransport = o.ProvisionTransport;
                            dtl.IdProduit = o.IdProduit;
                            dtl.IdStock = stockid;
                            dtl.IdFournisseur = o.IdFournisseur;
                            dtl.IdUniteMesure = o.IdUniteMesure;

                            // This stock's share. Example: entries A:3, B:2, A:1 give A a line of
                            // 4.
                            var qteStock = lst.FindAll(s => s.idstock == stockid).Sum(c => c.qtesaisie);

                            // The new line is created fully shipped for its share.
                            dtl.QteVendue = qteStock;
                            dtl.QteExpedie = qteStock;
                            // The cost comes from this stock's purchase cost, while pricing fields
                            // are copied from the original line.
                            dtl.Cout = System.Convert.ToDecimal(st.coutAchat);
                            dtl.Prix = o.Prix;
                            dtl.Escompte = o.Escompte;
                            dtl.Description = o.Description;
                            dtl.Note = o.Note;
                            dtl.Piece = o.Piece;
                            dtl.PrixRegulier = o.PrixRegulier;
                            dtl.IdTransactionEnsemble = o.IdTransactionEnsemble;
                            dtl.IdGroupe = o.IdGroupe;
                            dtl.SurchargeAchat = o.SurchargeAchat;

                            // Rows written later for this stock are keyed by the id this insert
                            // gives.
                            dtl.Insert2(cmd);


                            // Renumbered after each insert, since the new line starts with the
                            // original's number.
                            lSQLWeb.GetFacturation.ResequencerNumeroDeLigne(cmd, o.IdTransaction);

                            // Without an invoice, the header is built with the flag form. With
                            // one, it carries the invoice number.
                            if (fact == null)
                            {
                                var entE = new RENSATIX.Entites.SuiviTransaction.Entete(cmd, DateTime.Now, trans.IdTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, true);
                                // A snapshot of the new line and its priority, with the same
                                // context as in the whole-line path.
                                var det = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, trans.IdTransaction, dtl, lSQLWeb.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtl.IdLigneTransaction), par.LocRetourBloque, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), par,cmd);
                                entE.Insert2(cmd);
                                det.Insert2(cmd);
                            }
                            else
                            {
                                // The invoice number goes into the constructor and is also set on
                                // Facture.
                                var entE = new RENSATIX.Entites.SuiviTransaction.Entete(cmd, DateTime.Now, trans.IdTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, fact.Numero);
                                entE.Facture = fact.Numero;
                                var det = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, idusagerEnCours, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, trans.IdSuccursale, trans.IdTransaction, dtl, lSQLWeb.GetFacturation.GetPrioriteParIdLigneTransac(cmd, dtl.IdLigneTransaction), par.LocRetourBloque, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(), par, cmd);
                                entE.Insert2(cmd);
                                det.Insert2(cmd);
                            }
                            // The entries for this stock, one per destination location.
                            var stockEnCours = lst.FindAll(s => s.idstock == stockid);
                            foreach (var l in stockEnCours)
                            {

                                // A missing pair is inserted at 0 so it can be lowered below.
                                var locSto = lSQLWeb.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cmd, l.idlocalisation, l.idstock);
                                if (locSto == null)
                                {
                                    locSto = new LocalisationStock(l.idstock, l.idlocalisation, 0);
                                    locSto.Insert(cmd, locSto.idSuccursale, database, address);
                                }

                                //partie livraison

                                var livraisonsLocalisation = lSQLWeb.GetLivraison.GetLivraisonLoc(cmd, idlivraison, dtl.IdLigneTransaction, locSto.Id);
                                // Picks creer or modifier for this entry's movement.
                                bool avant = false;

                                // Keyed by the new line. Entries for the same stock and location
                                // share one row.
                                if (livraisonsLocalisation == null)
                                {
                                    livraisonsLocalisation = new LivraisonsLocalisation(idlivraison, dtl.IdLigneTransaction, locSto.Id);
                                    // Starts at the entered quantity, with cut details copied from
                                    // the original delivery row.
                                    livraisonsLocalisation.QteLivree = l.qtesaisie;
                                    livraisonsLocalisation.DetailCoupe = liv.DetailCoupe;
                                    livraisonsLocalisation.Pieces = liv.Pieces;
                                    livraisonsLocalisation.Avant = liv.Avant;
                                    livraisonsLocalisation.Insert2(cmd);

                                    avant = true;
                                }
                                else
                                {
                                    // Adds to the row created by an earlier entry of the same
                                    // pair.
                                    livraisonsLocalisation.QteLivree += l.qtesaisie;
                                    livraisonsLocalisation.UpdateQteLivree(cmd);
                                }

                                // The entered quantity leaves the destination location.
                                locSto.quantite -= l.qtesaisie;
                                locSto.Update(cmd, locSto.idSuccursale, database, address);

                                // Keyed by the new line and destination pair.
                                PrioriteOriginal prio = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(cmd, idlivraison, dtl.IdLigneTransaction, locSto.Id);

                                if (prio == null)
                                {
                                    // Created with priority 1 on inventory for the entered
                                    // quantity.
                                    prio = new PrioriteOriginal(0, idlivraison, dtl.IdLigneTransaction, locSto.Id, locSto.idSuccursale, DateTime.Now, 1, l.qtesaisie, Priorite.ReserveSur.inventaire);
                                    prio.Insert2(cmd);
                                }
                                else
                                    prio.UpdateQte(cmd, prio.Quantite + l.qtesaisie);


                                //partie expedition


                                if (sumComp > 0 || sumPrep > 0 || sumExp > 0)
                                {
                                    // Each entry starts from its full quantity, capped below by
                                    // what the pools still hold.
                                    decimal decompaTransaction = l.qtesaisie;
                                    decimal decompexpTransaction = l.qtesaisie;
                                    decimal decompPrepTransaction = l.qtesaisie;

                                    // Here sumPrep caps the prepared share and sumExp caps the
                                    // completed share. The capping follows the same rule as in the
                                    // whole-line path.
                                    if (decompaTransaction > sumComp) decompaTransaction = sumComp;
                                    if (decompexpTransaction > sumPrep) decompexpTransaction = sumPrep;
                                    if (decompPrepTransaction > sumExp) decompPrepTransaction = sumExp;

                                    // The pools shrink, so later entries get only what is left.
                                    // Example: sumComp 2 with entries 3 then 1 gives 2, then 0.
                                    sumComp -= decompaTransaction;
                                    sumPrep -= decompexpTransaction;
                                    sumExp -= decompPrepTransaction;

                                    // An unshipped row for this new line and branch is added to
                                    // instead of duplicated.
                                    var t = Traite.GetNonExp(cmd, idlivraison, dtl.IdLigneTransaction, idsuccPrep);
                                    if (t == null)
                                    {
                                        // Created for the last original row's branch.
                                        t = new Traite(idlivraison, dtl.IdLigneTransaction,idsuccPrep, 0);

                                        // Uses the last original row's date, or the current time
                                        // when there were none.
                                        t.DateExpedie = dt;
                                        // Each field is filled from the pool collected from the
                                        // same field above.
                                        t.QteReelleExpedie = decompaTransaction;
                                        t.QteReelleComplete = decompPrepTransaction;
                                        t.QteReellePrepare = decompexpTransaction;
                                        // The location is set only when the row carries prepared
                                        // quantity.
                                        if (t.QteReellePrepare > 0)
                                            t.IdLocalisation = idLocPrep;

                                        t.Insert2(cmd);

                                        // Each of the three history rows is written only when its
                                        // share is non-zero.
                                        var suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(decompexpTransaction));
                                        if (decompexpTransaction != 0)
                                            suivi.Insert2(cmd);

                                        suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(decompaTransaction));
                                        if (decompaTransaction != 0)
                                            suivi.Insert2(cmd);


                                        suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(decompPrepTransaction));
                                        if (decompPrepTransaction != 0)
                                            suivi.Insert2(cmd);

                                    }

                                    else
                                    {
                                        // Adds this entry's shares to the row already found.
                                        t.QteReelleExpedie += decompaTransaction;
                                        t.QteReelleComplete += decompPrepTransaction;
                                        t.QteReellePrepare += decompexpTransaction;

                                        // The location is replaced only when prepared quantity is
                                        // added.
                                        if (decompexpTransaction > 0)
                                            t.IdLocalisation = idLocPrep;

                                        // Saved before its history rows are written.
                                        t.Update2(cmd);


                                        // Same three conditional history rows as in the insert
                                        // branch.
                                        var suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(decompexpTransaction));
                                        if (decompexpTransaction != 0)
                                            suivi.Insert2(cmd);

                                        suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteExpedieModifie, Methodes.DecimalToString(decompaTransaction));
                                        if (decompaTransaction != 0)
                                            suivi.Insert2(cmd);

                                        suivi = new Traite.SuiviTraite(0, idlivraison, dtl.IdLigneTransaction, idsuccPrep, idusagerEnCours, DateTime.Now, Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(decompPrepTransaction));
                                        if (decompPrepTransaction != 0)
                                            suivi.Insert2(cmd);

                                    }
                                }

                                // The destination location. Its branch goes on the movement and
                                // history.
                                Localisation loc1 = lSQLWeb.GetLocalisation.GetLocalisation(cmd, l.idlocalisation);
                                if (avant)
                                {
                                    // The entered quantity is sent negated. Example: 4 gives -4.
                                    var mvmtouv = new RENSATIX.Entites.MouvementInv(cmd, dtl.IdProduit.Value, l.idstock,
                                    livraison.Numero, string.Empty, System.Convert.ToDouble(l.qtesaisie) * -1, MouvementInv.Provenance.tableauBordExpedition, MouvementInv.ActionPosee.creer, loc1.IdSuccursale, l.idlocalisation);
                                }
                                else
                                {
                                    // Same movement, marked as a change to an existing delivery
                                    // row.
                                    var mvmtouv = new RENSATIX.Entites.MouvementInv(cmd, dtl.IdProduit.Value, l.idstock,
                                    livraison.Numero, string.Empty, System.Convert.ToDouble(l.qtesaisie) * -1, MouvementInv.Provenance.tableauBordExpedition, MouvementInv.ActionPosee.modifier, loc1.IdSuccursale, l.idlocalisation);
                                }

                                // Delivery history for the new line, with the destination's
                                // branch.
                                var suivid = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, idusagerEnCours,
                                RENSATIX.Entites.SuiviTransaction.ActionPosee.livraison, loc1.IdSuccursale, dtl.IdTransaction, cmd);

                                // Records the positive quantity delivered on the new line.
                                suivid.ValeurModifie = l.qtesaisie;
                                suivid.Insert2(cmd);

                            }
                            // Each stock is readjusted with only its own share of the entries.
                            decimal qteStockByStock = lst.FindAll(s => s.idstock == stockid).Sum(c => c.qtesaisie);
                            // Each stock is readjusted with its own quantity, as in the split
                            // case.
                            ReajusterPrioriteChangementStock(cmd, stockid, loc, qteStockByStock, Auth.IdSuccursale, idlignedetail, stockAvant.GetValueOrDefault());
                            
                        }

                        //suivi transac qte

                        if (qteVenduAvant != o.QteVendue)
                        {
                            // Here the sold quantity always drops by qteTotal unless it was null,
                            // so this row is normally written.
                            var comSui = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, o.IdLigneTransaction, idusagerEnCours,
                            RENSATIX.Entites.SuiviTransaction.ActionPosee.changementQte, trans.IdSuccursale, trans.IdTransaction, o, lSQLWeb.GetFacturation.GetPrioriteParIdLigneTransac(cmd, o.IdLigneTransaction), par.LocRetourBloque, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais(),par,cmd);
                            // Example: 10 sold before and 6 after give -4.
                            comSui.ValeurModifie = (o.QteVendue ?? 0) - (qteVenduAvant ?? 0);
                            comSui.Insert2(cmd);
                        }
                    }

                    // Both paths return the full moved quantity to the original location. This is
                    // recorded as a positive inventory movement for the branch given by
                    // succursale.
                    locactuel.quantite += qteTotal;
                    // Saved on the shared command, so it commits or rolls back with every other
                    // change.
                    locactuel.Update(cmd, locactuel.idSuccursale, database, address);
                    // A positive movement for idstock at the original location, matching the
                    // quantity just added back. Example: 6 moved gives +6.
                    var mvmtouvFinal = new RENSATIX.Entites.MouvementInv(cmd, o.IdProduit.Value, idstock, livraison.Numero
                    , string.Empty, System.Convert.ToDouble(qteTotal), MouvementInv.Provenance.tableauBordExpedition, MouvementInv.ActionPosee.modifier, succursale, locactuel.idLocalisation);

                    // Reached only after every write succeeded.
                    transac.Commit();
                }
                // The using block also disposes the connection. This closes it explicitly first.
                lObjConnexion.MySqlCommande.Connection.Close();
            }
        }
    }
}
