/*
 * Recomputes, for one stock item, which source each reservation row in transactions_priorite draws
 * on and where it sits in the queue, working branch by branch. Each method first loads snapshots
 * for every active branch: the inventory on hand and on order, the quantities already reserved,
 * the quantity in transfer, and a zeroed ordre counter for each reserve type. It then handles the
 * rows one reserve type at a time, in their current queue order. A waiting row moves onto on-hand
 * stock or incoming orders when enough is left, and an order-backed row moves onto on-hand stock.
 * The reserved totals are changed in memory as rows move, so later rows see what earlier ones used
 * up. The caller's command runs every read and update, and its parameters are cleared at the end.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {



        public partial class Detail
        {
            #region réajuster priorité2

            /// <summary>
            /// Uses the branches, parameters and database helpers of the shared singleton. commande
            /// runs every query and update, and each change is written row by row as soon as it is
            /// decided.
            /// </summary>
            private void ReajusterPriorite2(MySqlCommand commande, int idStck)
            {
                // Maps each branch number to one counter per reserve type, which hands out the
                // next ordre. All counters start at 0, so the first row written in a type within a
                // branch gets ordre 1.
                Dictionary<int, Dictionary<Transaction.Priorite.ReserveSur, int>> lstOrdre = new Dictionary<int, Dictionary<Transaction.Priorite.ReserveSur, int>>();
                // Holds the quantity in transfer for each branch, read once before any row is
                // moved.
                Dictionary<int, decimal> lstQteEnTransfert = new Dictionary<int, decimal>();
                // Holds the inventory snapshot for each branch. Its enmain and encommande values
                // are the caps that the remaining quantities are measured against, and they never
                // change during the method.
                Dictionary<int, GetDatabase.StructInventaire> lstInv = new Dictionary<int, GetDatabase.StructInventaire>();
                // Holds the totals already reserved in each branch. Unlike lstInv, these are
                // adjusted in memory as rows are moved, so each row is measured against what
                // earlier rows in the same branch left.
                Dictionary<int, GetDatabase.StructPriorite> lstPrio = new Dictionary<int, GetDatabase.StructPriorite>();
                // This update is reused for every row written back. It sets only ordre and
                // reserve_sur, so a row's quantity column is never changed here.
                string CommandText = "update transactions_priorite set ordre = @ordre, reserve_sur = @reserveSur where idtransactions_priorite = @idPriorite;";
                // Only active branches get entries. Each row read later is looked up by its branch
                // in these dictionaries, so its branch must be among them or the indexer throws
                // KeyNotFoundException.
                foreach (Succursale s in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true))
                {
                    // All three snapshots are read through the same command before the parameters
                    // below are added.
                    lstInv.Add(s.numero, Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSuccSansLocSpeciaux(commande, idStck, s.numero, Singleton.GetInstance.Parametre.LocRetourBloque, true));
                    lstPrio.Add(s.numero, Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParStckEtSucc(commande, idStck, s.numero));
                    lstQteEnTransfert.Add(s.numero, Singleton.GetInstance.GetDatabase2.GetInventaire.GetQteEnTransfertParStckEtSucc(commande, idStck, s.numero));
                    // Every reserve type from GetLstEnum gets a counter, so the increments below
                    // always find their key.
                    lstOrdre.Add(s.numero, new Dictionary<Transaction.Priorite.ReserveSur, int>());
                    foreach (Transaction.Priorite.ReserveSur type in Transaction.Priorite.GetLstEnum())
                        lstOrdre[s.numero].Add(type, 0);
                }
                // The parameters are added once, and only their values change from row to row and
                // pass to pass.
                commande.Parameters.Add("@ordre", MySqlDbType.Int32);
                commande.Parameters.Add("@reserveSur", MySqlDbType.Int32);
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32);
                commande.Parameters.Add("@qte", MySqlDbType.Decimal);
                // @idStck keeps the same value for every select in the loop below.
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // Runs one pass per reserve type, in GetLstEnum order. The counters carry over
                // between passes. A row switched to a type whose pass comes later is selected
                // again in that pass and numbered again.
                foreach (Transaction.Priorite.ReserveSur type in Transaction.Priorite.GetLstEnum())
                {
                    commande.Parameters["@reserveSur"].Value = (int)type;
                    // Rows tied to an order line whose order has referencerensatix above 0 are left
                    // out and keep their ordre. Sorting by branch and then by current ordre keeps
                    // the existing queue order inside each branch, so earlier reservations claim
                    // stock first.
                    commande.CommandText = "select p.*" +
                        " from transactions_detail as dtl" +
                            " join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.reserve_sur = @reserveSur" +
                            " left join detail_commande as dtlComm on dtlComm.idLigneCommande = p.idlignecommande" +
                            " left join commande c on c.id = dtlComm.idcommande" +
                        " where dtl.idstock = @idStck and (c.id is null or c.referencerensatix <= 0) order by p.idsuccursale, p.ordre;";
                    // The query returns p.* only, so the rows are read by column position below.
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    List<Transaction.Priorite> lstPriorite = new List<Transaction.Priorite>();
                    // Reads every row into memory before any update runs.
                    while (dataReader.Read())
                    {
                        int? idLigneCommande = null;
                        // Columns 2 and 3 may be NULL, so they are read as nullable line ids and
                        // set on the row after it is constructed.
                        if (!dataReader.IsDBNull(2))
                            idLigneCommande = dataReader.GetInt32(2);
                        int? idLigneTransfert = null;
                        if (!dataReader.IsDBNull(3))
                            idLigneTransfert = dataReader.GetInt32(3);
                        // The constructor takes columns 0, 1, 4, 5, 6, 7 and 8 by position, with 6
                        // and 8 read as Int16. Reordering the columns of transactions_priorite
                        // would change what each argument gets.
                        Transaction.Priorite priorite = new Transaction.Priorite(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(4), dataReader.GetDateTime(5), dataReader.GetInt16(6), dataReader.GetDecimal(7), (Transaction.Priorite.ReserveSur)dataReader.GetInt16(8));
                        priorite.IdLigneCommande = idLigneCommande;
                        priorite.IdLigneTransfert = idLigneTransfert;
                        lstPriorite.Add(priorite);
                    }
                    // The reader is disposed before ExecuteNonQuery runs on the same connection,
                    // because MySQL allows only one open reader per connection. This is also why
                    // the rows are buffered in lstPriorite first.
                    dataReader.Dispose();
                    foreach (Transaction.Priorite prio in lstPriorite)
                    {
                        // Reset for each row because the previous row's update may have left
                        // @reserveSur at inventaire or commande. The fallback updates below rely
                        // on it still holding this pass's type.
                        commande.Parameters["@reserveSur"].Value = (int)type;
                        commande.Parameters["@idPriorite"].Value = prio.IdPriorite;
                        int numSuccursale = prio.IdSuccursale;
                        decimal enMainRestant = 0;
                        decimal enComRestant = 0;
                        decimal enTransfertRestant = 0;
                        // Remaining is the snapshot minus what is already reserved, floored at 0.
                        // With 10 on hand and 7 reserved, enMainRestant is 3; with 12 reserved, it
                        // stays 0. It is recomputed for every row from the running totals.
                        if (lstInv[numSuccursale].enmain > 0 && lstPrio[numSuccursale].enmain < lstInv[numSuccursale].enmain)
                            enMainRestant = lstInv[numSuccursale].enmain - lstPrio[numSuccursale].enmain;
                        if (lstInv[numSuccursale].encommande > 0 && lstPrio[numSuccursale].encommande < lstInv[numSuccursale].encommande)
                            enComRestant = lstInv[numSuccursale].encommande - lstPrio[numSuccursale].encommande;
                        // Uses the same floor-at-zero formula against the quantity in transfer.
                        if (lstQteEnTransfert[numSuccursale] > 0 && lstPrio[numSuccursale].entransfert < lstQteEnTransfert[numSuccursale])
                            enTransfertRestant = lstQteEnTransfert[numSuccursale] - lstPrio[numSuccursale].entransfert;
                        // qte starts at the full row quantity and shrinks as parts are covered.
                        // Only a branch that writes the row sets it to 0.
                        decimal qte = prio.Quantite;
                        switch (type)
                        {
                            // For a waiting row, on-hand stock is tried first, then on-order
                            // stock, and otherwise the row stays waiting.
                            case Transaction.Priorite.ReserveSur.aucun:
                                //si qte entière peut être prise sur enmain exact ou moins on réserve sur l'inventaire
                                if (enMainRestant > 0 && enMainRestant >= qte)
                                {
                                    // When the whole quantity fits, the row is written as
                                    // inventaire. For example, qte 2 with enMainRestant 3: enmain
                                    // rises by 2, aucune drops by 2, and the row gets the next
                                    // inventaire ordre.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += qte;
                                    temp.aucune -= qte;
                                    lstPrio[numSuccursale] = temp;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire];
                                    commande.Parameters["@reserveSur"].Value = (int)Transaction.Priorite.ReserveSur.inventaire;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                else if (enMainRestant > 0 && enMainRestant < qte)
                                {
                                    // When on-hand stock covers only part, the rest of on-hand is
                                    // counted as reserved and the inventaire counter is bumped,
                                    // but nothing is written. Example: qte 5 with 3 left gives qte
                                    // 2. enmain then equals the snapshot, so later rows in this
                                    // branch see 0 on hand.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    qte -= enMainRestant;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += enMainRestant;
                                    temp.aucune -= enMainRestant;
                                    lstPrio[numSuccursale] = temp;
                                }
                                // Continuing that example, if enComRestant is 4 the 2 left fit.
                                // The whole row is then written as commande with the next commande
                                // ordre, for instance 1 if none came before.
                                if (qte > 0 && enComRestant > 0 && enComRestant >= qte)
                                {
                                    //si qte en comm suffisant, on réserve sur commande
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.commande]++;
                                    var temp = lstPrio[numSuccursale];
                                    temp.encommande += qte;
                                    temp.aucune -= qte;
                                    lstPrio[numSuccursale] = temp;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.commande];
                                    commande.Parameters["@reserveSur"].Value = (int)Transaction.Priorite.ReserveSur.commande;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                else if (qte > 0 && enComRestant > 0 && enComRestant < qte)
                                {
                                    // Works like the partial on-hand step: the counter is bumped
                                    // and encommande absorbs what was left, nothing is written,
                                    // and qte keeps the shortfall.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.commande]++;
                                    qte -= enComRestant;
                                    var temp = lstPrio[numSuccursale];
                                    temp.encommande += enComRestant;
                                    temp.aucune -= enComRestant;
                                    lstPrio[numSuccursale] = temp;
                                }

                                // This runs only if neither full-cover branch fired. @reserveSur
                                // still holds aucun from the reset, so the row stays waiting with
                                // the next aucun ordre. A row of quantity 0 with no stock on hand
                                // skips every branch and is not updated.
                                if (qte > 0)
                                {
                                    //si rien de tout ça suffisant pour réserver, on laisse en attente
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.aucun]++;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.aucun];
                                    commande.Parameters["@qte"].Value = qte;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                break;
                            // For a row waiting on an order, only a move onto on-hand stock is
                            // tried, and enComRestant is not read. A move shifts the amount from
                            // the encommande total to the enmain total.
                            case Transaction.Priorite.ReserveSur.commande:
                                // When the whole quantity fits on hand, the row switches to
                                // inventaire with the next inventaire ordre, and the branch's
                                // on-order total shrinks by the same amount.
                                if (enMainRestant > 0 && enMainRestant >= qte)
                                {
                                    //si qte en main exact ou moins on réserve sur l'inventaire
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += qte;
                                    temp.encommande -= qte;
                                    lstPrio[numSuccursale] = temp;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire];
                                    commande.Parameters["@reserveSur"].Value = (int)Transaction.Priorite.ReserveSur.inventaire;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                else if (enMainRestant > 0 && enMainRestant < qte)
                                {
                                    // When on-hand stock covers only part, the branch's remaining
                                    // on-hand moves into the totals and the inventaire counter is
                                    // bumped, but the row is not written yet.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    qte -= enMainRestant;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += enMainRestant;
                                    temp.encommande -= enMainRestant;
                                    lstPrio[numSuccursale] = temp;
                                }

                                // If a shortfall remains, the row keeps reserve_sur commande,
                                // still set by the reset above, and gets the next commande ordre.
                                if (qte > 0)
                                {
                                    //si rien de tout ça suffisant pour réserver, on laisse en attente
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.commande]++;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.commande];
                                    commande.Parameters["@qte"].Value = qte;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                break;
                            // Rows already on inventory are never moved. Each gets the next
                            // inventaire ordre of its branch, after any numbers taken in earlier
                            // passes, and @reserveSur still holds inventaire from the reset.
                            case Transaction.Priorite.ReserveSur.inventaire:
                                lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire];
                                commande.CommandText = CommandText;
                                commande.ExecuteNonQuery();
                                qte = 0;
                                break;
                        }
                    }
                }
                // Removes the parameters added above so the caller can reuse the command.
                // CommandText still holds the last statement run.
                commande.Parameters.Clear();
            }
            #endregion
            #region réajuster priorité Mobile

            /// <summary>
            /// Runs the same allocation as ReajusterPriorite2, but the branches, parameters and
            /// database helper come from the arguments instead of the singleton. The two bodies are
            /// otherwise identical, so a change to the allocation rules has to be made in both.
            /// </summary>
            private void ReajusterPrioriteMobile(MySqlCommand commande, int idStck, Entites.Parametre param, List<Succursale> lstSucc)
            {
                // A new GetDatabase2 is created for each call and used for the three snapshot
                // reads.
                GetDatabase2 GetSQL2 = new GetDatabase2();
                Dictionary<int, Dictionary<Transaction.Priorite.ReserveSur, int>> lstOrdre = new Dictionary<int, Dictionary<Transaction.Priorite.ReserveSur, int>>();
                Dictionary<int, decimal> lstQteEnTransfert = new Dictionary<int, decimal>();
                Dictionary<int, GetDatabase.StructInventaire> lstInv = new Dictionary<int, GetDatabase.StructInventaire>();
                Dictionary<int, GetDatabase.StructPriorite> lstPrio = new Dictionary<int, GetDatabase.StructPriorite>();
                string CommandText = "update transactions_priorite set ordre = @ordre, reserve_sur = @reserveSur where idtransactions_priorite = @idPriorite;";
                // Only the active branches of lstSucc get entries. A row whose branch is missing
                // would make the dictionary lookups below throw.
                foreach (Succursale s in lstSucc.FindAll(s => s.statut == true))
                {
                    // param.LocRetourBloque is passed where the other method reads the singleton's
                    // parameter.
                    lstInv.Add(s.numero, GetSQL2.GetInventaire.GetInventaireParStckEtSuccSansLocSpeciaux(commande, idStck, s.numero, param.LocRetourBloque, true));
                    lstPrio.Add(s.numero, GetSQL2.GetFacturation.GetPrioriteParStckEtSucc(commande, idStck, s.numero));
                    lstQteEnTransfert.Add(s.numero, GetSQL2.GetInventaire.GetQteEnTransfertParStckEtSucc(commande, idStck, s.numero));
                    lstOrdre.Add(s.numero, new Dictionary<Transaction.Priorite.ReserveSur, int>());
                    foreach (Transaction.Priorite.ReserveSur type in Transaction.Priorite.GetLstEnum())
                        lstOrdre[s.numero].Add(type, 0);
                }
                // These parameters are added once per call and cleared at the end, as in the other
                // method.
                commande.Parameters.Add("@ordre", MySqlDbType.Int32);
                commande.Parameters.Add("@reserveSur", MySqlDbType.Int32);
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32);
                commande.Parameters.Add("@qte", MySqlDbType.Decimal);
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // The passes follow GetLstEnum order, and the per-branch counters are shared
                // across them.
                foreach (Transaction.Priorite.ReserveSur type in Transaction.Priorite.GetLstEnum())
                {
                    commande.Parameters["@reserveSur"].Value = (int)type;
                    // Uses the same selection and ordering as the other method, so each branch's
                    // current queue order sets which rows claim stock first.
                    commande.CommandText = "select p.*" +
                        " from transactions_detail as dtl" +
                            " join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.reserve_sur = @reserveSur" +
                            " left join detail_commande as dtlComm on dtlComm.idLigneCommande = p.idlignecommande" +
                            " left join commande c on c.id = dtlComm.idcommande" +
                        " where dtl.idstock = @idStck and (c.id is null or c.referencerensatix <= 0) order by p.idsuccursale, p.ordre;";
                    // The rows are read by column position from p.*.
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    List<Transaction.Priorite> lstPriorite = new List<Transaction.Priorite>();
                    while (dataReader.Read())
                    {
                        int? idLigneCommande = null;
                        if (!dataReader.IsDBNull(2))
                            idLigneCommande = dataReader.GetInt32(2);
                        int? idLigneTransfert = null;
                        if (!dataReader.IsDBNull(3))
                            idLigneTransfert = dataReader.GetInt32(3);
                        // Relies on the same fixed column positions as the other method's
                        // constructor call.
                        Transaction.Priorite priorite = new Transaction.Priorite(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(4), dataReader.GetDateTime(5), dataReader.GetInt16(6), dataReader.GetDecimal(7), (Transaction.Priorite.ReserveSur)dataReader.GetInt16(8));
                        priorite.IdLigneCommande = idLigneCommande;
                        priorite.IdLigneTransfert = idLigneTransfert;
                        lstPriorite.Add(priorite);
                    }
                    // The reader must be closed before the updates run on the same connection.
                    dataReader.Dispose();
                    foreach (Transaction.Priorite prio in lstPriorite)
                    {
                        // Restores the pass type, because the previous row's update may have
                        // changed @reserveSur.
                        commande.Parameters["@reserveSur"].Value = (int)type;
                        commande.Parameters["@idPriorite"].Value = prio.IdPriorite;
                        int numSuccursale = prio.IdSuccursale;
                        decimal enMainRestant = 0;
                        decimal enComRestant = 0;
                        decimal enTransfertRestant = 0;
                        // Example: with 6 units on order in the snapshot and 6 already reserved on
                        // order, enComRestant stays 0, so a waiting row cannot land on commande.
                        if (lstInv[numSuccursale].enmain > 0 && lstPrio[numSuccursale].enmain < lstInv[numSuccursale].enmain)
                            enMainRestant = lstInv[numSuccursale].enmain - lstPrio[numSuccursale].enmain;
                        if (lstInv[numSuccursale].encommande > 0 && lstPrio[numSuccursale].encommande < lstInv[numSuccursale].encommande)
                            enComRestant = lstInv[numSuccursale].encommande - lstPrio[numSuccursale].encommande;
                        if (lstQteEnTransfert[numSuccursale] > 0 && lstPrio[numSuccursale].entransfert < lstQteEnTransfert[numSuccursale])
                            enTransfertRestant = lstQteEnTransfert[numSuccursale] - lstPrio[numSuccursale].entransfert;
                        decimal qte = prio.Quantite;
                        switch (type)
                        {
                            // Tries on hand, then on order, and otherwise the row stays waiting.
                            case Transaction.Priorite.ReserveSur.aucun:
                                //si qte entière peut être prise sur enmain exact ou moins on réserve sur l'inventaire
                                if (enMainRestant > 0 && enMainRestant >= qte)
                                {
                                    // When the whole quantity fits on hand, the row is written as
                                    // inventaire and the totals move qte from aucune to enmain.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += qte;
                                    temp.aucune -= qte;
                                    lstPrio[numSuccursale] = temp;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire];
                                    commande.Parameters["@reserveSur"].Value = (int)Transaction.Priorite.ReserveSur.inventaire;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                else if (enMainRestant > 0 && enMainRestant < qte)
                                {
                                    // On a partial fit, the counter is consumed and the totals
                                    // absorb the rest of on-hand, while the shortfall goes on to
                                    // the on-order check without a write.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    qte -= enMainRestant;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += enMainRestant;
                                    temp.aucune -= enMainRestant;
                                    lstPrio[numSuccursale] = temp;
                                }
                                // When the shortfall fits on order, the row is written as commande
                                // with the next commande ordre of its branch.
                                if (qte > 0 && enComRestant > 0 && enComRestant >= qte)
                                {
                                    //si qte en comm suffisant, on réserve sur commande
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.commande]++;
                                    var temp = lstPrio[numSuccursale];
                                    temp.encommande += qte;
                                    temp.aucune -= qte;
                                    lstPrio[numSuccursale] = temp;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.commande];
                                    commande.Parameters["@reserveSur"].Value = (int)Transaction.Priorite.ReserveSur.commande;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                else if (qte > 0 && enComRestant > 0 && enComRestant < qte)
                                {
                                    // On a partial fit on order, nothing is written, and the
                                    // remaining qte falls through to the waiting update.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.commande]++;
                                    qte -= enComRestant;
                                    var temp = lstPrio[numSuccursale];
                                    temp.encommande += enComRestant;
                                    temp.aucune -= enComRestant;
                                    lstPrio[numSuccursale] = temp;
                                }

                                // The row stays aucun because @reserveSur was only changed in
                                // branches that zero qte.
                                if (qte > 0)
                                {
                                    //si rien de tout ça suffisant pour réserver, on laisse en attente
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.aucun]++;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.aucun];
                                    commande.Parameters["@qte"].Value = qte;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                break;
                            // For an on-order row, only promotion onto on-hand stock is tried.
                            case Transaction.Priorite.ReserveSur.commande:
                                if (enMainRestant > 0 && enMainRestant >= qte)
                                {
                                    //si qte en main exact ou moins on réserve sur l'inventaire
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += qte;
                                    temp.encommande -= qte;
                                    lstPrio[numSuccursale] = temp;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire];
                                    commande.Parameters["@reserveSur"].Value = (int)Transaction.Priorite.ReserveSur.inventaire;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                else if (enMainRestant > 0 && enMainRestant < qte)
                                {
                                    // On a partial promotion, the totals are adjusted but nothing
                                    // is written, and the row stays on commande below.
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                    qte -= enMainRestant;
                                    var temp = lstPrio[numSuccursale];
                                    temp.enmain += enMainRestant;
                                    temp.encommande -= enMainRestant;
                                    lstPrio[numSuccursale] = temp;
                                }

                                // The row keeps commande and gets the next commande ordre of its
                                // branch.
                                if (qte > 0)
                                {
                                    //si rien de tout ça suffisant pour réserver, on laisse en attente
                                    lstOrdre[numSuccursale][Priorite.ReserveSur.commande]++;
                                    commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.commande];
                                    commande.Parameters["@qte"].Value = qte;
                                    commande.CommandText = CommandText;
                                    commande.ExecuteNonQuery();
                                    qte = 0;
                                }
                                break;
                            // Inventory rows are only renumbered, continuing after any inventaire
                            // numbers given earlier in this call.
                            case Transaction.Priorite.ReserveSur.inventaire:
                                lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire]++;
                                commande.Parameters["@ordre"].Value = lstOrdre[numSuccursale][Priorite.ReserveSur.inventaire];
                                commande.CommandText = CommandText;
                                commande.ExecuteNonQuery();
                                qte = 0;
                                break;
                        }
                    }
                }
                // Clears the parameters so the caller's command is left without them.
                commande.Parameters.Clear();
            }
            #endregion
        }
    }
}
