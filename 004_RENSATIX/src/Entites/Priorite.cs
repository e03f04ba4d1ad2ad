/*
 * Queries and updates rows of transactions_priorite. Each row ties a transaction line to a branch,
 * a reserve type, a quantity, an ordre and optional order-line or transfer-line links. Every
 * method gets a command from a new Connexion, runs parameterised SQL, closes the connection and
 * clears the parameters. The overloads taking database and address hand them to Connexion.
 * ResequencerOrdre and IncrementerOrdreExistant rewrite ordre for all priorities that share a
 * stock item, branch and reserve type. RebalancerPrioriteCommandeDirecte moves commande-type
 * priorities onto open order lines through the Priorite instances' own update methods.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Priorite
        {
            /// <summary>
            /// Returns every priority on a transfer line, whatever its branch or reserve type.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransfert(int idLigneTransfert)
            {
                using(Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTrans", MySqlDbType.Int32).Value = idLigneTransfert;
                    cmd.CommandText = "select * from transactions_priorite where idtransfert_detail = @idLigneTrans;";

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<Transaction.Priorite> priorites = new List<Transaction.Priorite>();
                    while(r.Read())
                    {
                        // Columns 2 and 3 are left out of the constructor because they may be
                        // NULL; they are read separately below.
                        Transaction.Priorite pri = new Transaction.Priorite(r.GetInt32(0), r.GetInt32(1), r.GetInt32(4), r.GetDateTime(5), r.GetInt16(6), r.GetDecimal(7), (Transaction.Priorite.ReserveSur)r.GetInt16(8));
                        pri.IdLigneCommande = r.IsDBNull(2) ? null : (int?)r.GetInt32(2);
                        pri.IdLigneTransfert = r.IsDBNull(3) ? null : (int?)r.GetInt32(3);
                        priorites.Add(pri);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return priorites;
                }
            }

            /// <summary>
            /// Same mapping as the overload above, limited to one reserve type, on the connection
            /// chosen by database and address.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransfert(int idLigneTransfert, Transaction.Priorite.ReserveSur res, string database = null, string address = null)
            {
                using (Connexion connec = new Connexion(database, address))
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTrans", MySqlDbType.Int32).Value = idLigneTransfert;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)res;
                    cmd.CommandText = "select * from transactions_priorite where idtransfert_detail = @idLigneTrans and reserve_sur = @res;";

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<Transaction.Priorite> priorites = new List<Transaction.Priorite>();
                    while (r.Read())
                    {
                        Transaction.Priorite pri = new Transaction.Priorite(r.GetInt32(0), r.GetInt32(1), r.GetInt32(4), r.GetDateTime(5), r.GetInt16(6), r.GetDecimal(7), (Transaction.Priorite.ReserveSur)r.GetInt16(8));
                        pri.IdLigneCommande = r.IsDBNull(2) ? null : (int?)r.GetInt32(2);
                        pri.IdLigneTransfert = r.IsDBNull(3) ? null : (int?)r.GetInt32(3);
                        priorites.Add(pri);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return priorites;
                }
            }

            /// <summary>
            /// Renumbers ordre to 1, 2, 3 and so on, keeping the current relative order. For
            /// example, ordres 3, 7 and 12 become 1, 2 and 3. Only priorities for this stock item,
            /// branch and reserve type are touched.
            /// </summary>
            public void ResequencerOrdre(int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur, string database = null, string address = null)
            {
                using (Connexion connec = new Connexion(database, address))
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    // Declared without values so the same command can be reused for each update
                    // after the select.
                    cmd.Parameters.Add("@idPriorite", MySqlDbType.Int32);
                    cmd.Parameters.Add("@ordre", MySqlDbType.Int32);
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    // Rows come back in their previous ordre, so the renumbering keeps the priority.
                    cmd.CommandText = "select p.idtransactions_priorite from transactions_detail as dtl " +
                                      "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc and p.reserve_sur = @res " +
                                      "where dtl.idstock = @idStck order by p.ordre;";

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<int> idPrioritesATrie = new List<int>();
                    while (r.Read()) idPrioritesATrie.Add(r.GetInt32(0));
                    // The reader must be closed before the same connection can run the updates.
                    r.Close();

                    cmd.CommandText = "update transactions_priorite set ordre = @ordre where idtransactions_priorite = @idPriorite;";
                    // One update per priority. Rows with equal ordre get consecutive numbers in
                    // the order the server returned them.
                    int ordre = 1;
                    foreach(int prioriteId in idPrioritesATrie)
                    {
                        cmd.Parameters["@idPriorite"].Value = prioriteId;
                        cmd.Parameters["@ordre"].Value = ordre;
                        cmd.ExecuteNonQuery();
                        ordre++;
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Adds increment to ordre for every priority of the stock item, branch and reserve
            /// type in one statement. An increment of 2 turns 1, 2, 3 into 3, 4, 5. A negative
            /// value shifts them down.
            /// </summary>
            public void IncrementerOrdreExistant(int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur, int increment)
            {
                using (Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    cmd.Parameters.Add("@i", MySqlDbType.Int32).Value = increment;
                    cmd.CommandText = "update transactions_priorite as p " +
                                      "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck " +
                                      "set p.ordre = p.ordre + @i where p.idsuccursale = @idSucc and p.reserve_sur = @res;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Spreads commande-type priorities over open order lines for the stock item and
            /// branch, earliest planned delivery first. Priorities are consumed in the order
            /// GetPrioriteEnCommDirecte returns them.
            /// </summary>
            public void RebalancerPrioriteCommandeDirecte(int idStck, int idSucc)
            {
                List<Transaction.Priorite> prioriteEnCommDirecte = GetPrioriteEnCommDirecte(idStck, idSucc, Transaction.Priorite.ReserveSur.commande);

                if (prioriteEnCommDirecte.Count <= 0) return;

                using(Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The open quantity of each line is ordered minus received. Lines already
                    // fully received are excluded by qterecu < qtecommande.
                    cmd.CommandText = "select idlignecommande, qtecommande - qterecu from detail_commande where idstock = @idStck and idsuccursale = @idSucc and sequence_bv = 0 and receptionfinale = 0 and qterecu < qtecommande and est_backorder <> 3 order by datelivraisonprevue;";
                    
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<StructDisponibleParCommande> resultats = new List<StructDisponibleParCommande>();
                    while (r.Read()) resultats.Add(new StructDisponibleParCommande(r.GetInt32(0), r.GetDecimal(1)));
                    r.Close();
                    
                    if(resultats.Count <= 0)
                    {
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                        return;
                    }

                    // The index into resultats carries over between priorities, so an order line
                    // left partly used by one priority is offered to the next.
                    int currentResultat = 0;
                    // Example trace: a priority of 10 with order lines open for 4 and 8. A new
                    // priority of 4 is inserted on the first line, the original is reduced to 6,
                    // and the index moves on. The original is then linked to the second line,
                    // which keeps 2 for the next priority.
                    foreach(Transaction.Priorite prio in prioriteEnCommDirecte)
                    {
                        decimal qteARecupDePriorite = prio.Quantite;
                        while (currentResultat < resultats.Count)
                        {
                            // Strictly greater: when the line covers the whole remaining quantity,
                            // the priority itself is relinked and the line's remainder is reduced.
                            if(resultats[currentResultat].Quantite > qteARecupDePriorite)
                            {
                                prio.IdLigneCommande = resultats[currentResultat].IdLigneCommande;
                                prio.UpdateIdLigneCommande();
                                // The entry is replaced with a new value carrying the remaining
                                // open quantity.
                                resultats[currentResultat] = new StructDisponibleParCommande(prio.IdLigneCommande.Value, resultats[currentResultat].Quantite - qteARecupDePriorite);
                                qteARecupDePriorite = 0;
                            }
                            else
                            {
                                // Equal or smaller open quantity: the line is used up by a new
                                // priority at the same ordre and date of now. The original keeps
                                // the rest, or is deleted when nothing is left. An exact match
                                // therefore replaces the original.
                                Transaction.Priorite newPrio = new Transaction.Priorite(0, prio.IdLigneTransaction, idSucc, DateTime.Now, prio.Ordre, resultats[currentResultat].Quantite, Transaction.Priorite.ReserveSur.commande);
                                newPrio.IdLigneCommande = resultats[currentResultat].IdLigneCommande;
                                newPrio.InsertAvecOrdre(false);
                                qteARecupDePriorite -= resultats[currentResultat].Quantite;

                                if (qteARecupDePriorite <= 0)
                                    prio.Delete(false);
                                else
                                    prio.UpdateQte(qteARecupDePriorite, false);
                                
                                resultats[currentResultat] = new StructDisponibleParCommande(newPrio.IdLigneCommande.Value, 0);
                            }

                            // Advance only when the current line has nothing left. Once every line
                            // is used up, remaining priorities keep their quantity and link
                            // unchanged.
                            if (resultats[currentResultat].Quantite <= 0) currentResultat++;
                            if (qteARecupDePriorite <= 0) break;
                        }   // while (currentResultat < resultats.Count)
                    }   // foreach(Transaction.Priorite prio in prioriteEnCommDirecte)

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }   // using(Connexion connec = new Connexion())
            }

            /// <summary>
            /// Removes priorities tied to one order line for the given reserve type only.
            /// </summary>
            public void DeletePrioriteParIdLigneCommande(int idLigneCommande, Transaction.Priorite.ReserveSur reserveSur, string database = null, string address = null)
            {
                using (Connexion connec = new Connexion(database, address))
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    cmd.CommandText = "delete from transactions_priorite where idlignecommande = @idLigneComm and reserve_sur = @res;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes every priority whose transaction line is for the product, across all
            /// branches and reserve types.
            /// </summary>
            public void DeletePrioriteParProduit(int idProd)
            {
                using(Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    cmd.CommandText = "delete p from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idproduit = @idProd;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Total quantity reserved against an order line, all reserve types combined.
            /// </summary>
            public decimal GetQteReserveParIdLigneCommande(int idLigneCommande)
            {
                using (Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                    cmd.CommandText = "select sum(quantite) from transactions_priorite where idlignecommande = @idLigneCommande;";

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    decimal qteReserve = 0;
                    if (r.Read())
                    {
                        // SUM yields NULL when no rows match, so 0 is returned in that case.
                        if (!r.IsDBNull(0))
                            qteReserve = r.GetDecimal(0);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return qteReserve;
                }
            }

            /// <summary>
            /// LIMIT 1 is enough because only the presence of a row is tested through HasRows.
            /// </summary>
            public bool ExistParIdLigneCommande(int idLigneCommande)
            {
                using (Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                    cmd.CommandText = "select idtransactions_priorite from transactions_priorite where idlignecommande = @idLigneCommande limit 1;";

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    bool exist = r.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return exist;
                }
            }
        }
    }
}
