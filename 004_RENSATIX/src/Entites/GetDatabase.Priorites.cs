/*
 * Reads rows of the transactions_priorite table through MySqlConnector and turns each row into a
 * Transaction.Priorite. Every method follows the same path: it creates a Connexion in a using
 * block, takes its MySqlCommande, binds typed parameters, sets the SQL text, opens the connection,
 * reads the rows, then closes the connection and clears the parameters. Rows are mapped by column
 * ordinal, so every query must return the transactions_priorite columns in table order. The
 * explicit column list in GetPrioriteGroupe shows that order. Some methods forward database and
 * address to Connexion, while others always use Connexion(true).
 */
using Google.Cloud.Storage.V1;
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Tables : 
        ///     IN -> transactions_priorite
        /// Passages SQL : 
        /// IN : > par son id
        ///      
        /// </summary>
        public partial class Priorite
        {
            /// <summary>
            /// Returns every priority row for one transaction line, or an empty list if none match.
            /// A reserveSur value narrows the result to that reserve_sur. database and address are
            /// passed unchanged to the Connexion constructor.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransac(int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur, string database = null, string address = null)
            {
                // The using block disposes the Connexion when the method returns, including when a
                // query or read throws.
                using (var c = new Connexion(database, address))
                {
                    // The command object belongs to the Connexion, and parameters added to it
                    // accumulate there, which is why they are cleared before returning.
                    var cmd = c.MySqlCommande;

                    // The id is bound as a typed Int32 parameter rather than placed in the SQL
                    // text, so both query variants below can refer to @idLigneTransac.
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // A null reserveSur means reserve_sur is not filtered at all, and @res is then
                    // never added. A value selects the stricter query.
                    if (reserveSur != null)
                    {
                        // The enum is cast to int and sent through an Int16 parameter. For
                        // example, an enum value of 1 matches rows whose reserve_sur column is 1.
                        cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                        cmd.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac and reserve_sur = @res;";
                    }
                    else
                        cmd.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac;";

                    // The connection is opened only after the text and parameters are set, and it
                    // stays open while the reader is consumed.
                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    // Each Read moves to the next row. When no row matches, the loop never runs
                    // and the caller gets an empty list, never null.
                    while (resultat.Read())
                    {
                        // Ordinals follow the table layout: 0 priority id, 1 transaction line, 4
                        // branch, 5 date, 6 ordre as Int16, 7 quantite as decimal, and 8
                        // reserve_sur cast to the enum. These columns are read without a null
                        // check, so a NULL in any of them makes the getter throw.
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        // Columns 2 (order line) and 3 (transfer line) may be NULL. IsDBNull turns
                        // NULL into a null property instead of letting GetInt32 throw.
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    // The parameters are cleared after closing, so the command held by this
                    // Connexion carries no @idLigneTransac or @res values into a later use.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // No ORDER BY is given, so the list keeps whatever row order the server
                    // returns.
                    return result;
                }
            }

            /// <summary>
            /// Returns priority rows grouped by branch, with quantite summed. For example, two rows
            /// for branch 3 with quantities 2 and 5 come back as one item with quantity 7. Only
            /// quantite is aggregated; the other selected columns are not.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteGroupe(int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur)
            {
                // Uses Connexion(true), so unlike most overloads here the caller cannot choose
                // database or address.
                using (var c = new Connexion(true))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Without a reserveSur, the grouping is by branch and reserve_sur together, so
                    // each branch yields one summed item per reserve_sur value present.
                    if (reserveSur != null)
                    {
                        cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                        // When reserve_sur is fixed by @res, grouping by branch alone gives one
                        // item per branch. The explicit column list keeps sum(quantite) at ordinal
                        // 7, so the same mapping below reads the total with GetDecimal.
                        cmd.CommandText = "select idtransactions_priorite, idtransactions_detail, idlignecommande, idtransfert_detail, idsuccursale, date, ordre, sum(quantite), reserve_sur from transactions_priorite where idtransactions_detail = @idLigneTransac and reserve_sur = @res group by idsuccursale;";
                    }
                    else
                        cmd.CommandText = "select idtransactions_priorite, idtransactions_detail, idlignecommande, idtransfert_detail, idsuccursale, date, ordre, sum(quantite), reserve_sur from transactions_priorite where idtransactions_detail = @idLigneTransac group by idsuccursale, reserve_sur;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        // Ordinal 7 here holds the group total rather than a single row's
                        // quantity. Everything else is mapped exactly as in the ungrouped queries.
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Overload of the transaction-line lookup that also restricts rows to one branch. The
            /// branch filter always applies, while reserveSur remains optional.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransac(int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur, int idSucc, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // @idSucc is bound unconditionally because both query variants below filter on
                    // idsuccursale.
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    if (reserveSur != null)
                    {
                        cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                        cmd.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc and reserve_sur = @res;";
                    }
                    else
                        cmd.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Returns rows that link a given order line to a given transaction line. The SQL fixes
            /// reserve_sur to the literal 1, so no other reserve value is ever returned by this
            /// method.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneCommandeEtIdLigneTransac(int idLigneCommande, int idLigneTransac, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Both ids must match on the same row, and reserve_sur = 1 is written into the
                    // text rather than bound as a parameter.
                    cmd.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm and idtransactions_detail = @idLigneTransac and reserve_sur = 1;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Returns every priority row for one order line, whatever its reserve_sur or
            /// transaction line. It always uses Connexion(true).
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneCommande(int idLigneCommande)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                    // Rows whose idlignecommande is NULL never satisfy the equality, so only rows
                    // tied to an order line can appear.
                    cmd.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Overload that requires a reserve value. Unlike the transaction-line lookups, the
            /// filter here is not optional.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneCommande(int idLigneCommande, Transaction.Priorite.ReserveSur res, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)res;
                    // The order line and the reserve_sur must both match, and the result is
                    // unordered.
                    cmd.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm and reserve_sur = @res;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Returns, sorted by ordre, the priority rows for stock idStck that are reserved
            /// against order lines of branch idSucc whose sequence_bv is 0. The branch test applies
            /// to detail_commande, not to the priority row's own idsuccursale.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteEnCommDirecte(int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    // p.idlignecommande > 0 drops both NULL and 0 order links before the join.
                    // Selecting p.* keeps the ordinals expected by the mapping below.
                    cmd.CommandText = "select p.* from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idlignecommande > 0 and p.reserve_sur = @res join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande and dtlComm.sequence_bv = 0 and dtlComm.idsuccursale = @idSucc where dtl.idstock = @idStck order by p.ordre;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Returns, sorted by ordre, the priority rows for stock idStck that are reserved
            /// against transfer lines headed to branch idSucc whose idlignetransaction is 0. This
            /// mirrors the order-line query, with transfert_detail in place of detail_commande.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteEnTransfertDirecte(int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    // p.idtransfert_detail > 0 keeps only rows tied to a transfer line. The
                    // destination branch is checked on transfert_detail, not on the priority row.
                    cmd.CommandText = "SELECT p.* FROM transactions_detail AS dtl JOIN transactions_priorite AS p ON p.idtransactions_detail = dtl.idtransactions_detail AND p.idtransfert_detail > 0 AND p.reserve_sur = @res JOIN transfert_detail AS dtlTr ON dtlTr.idtransfert_detail = p.idtransfert_detail AND dtlTr.idlignetransaction = 0 AND dtlTr.idsuccursale_destination = @idSucc WHERE dtl.idstock = @idStck ORDER BY p.ordre;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Returns all priority rows of branch idSucc whose transaction line uses stock idStck.
            /// Rows are sorted by reserve_sur and then by ordre, so for example every reserve_sur 0
            /// row comes before any reserve_sur 1 row.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParStckEtSucc(int idStck, int idSucc, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The stock filter sits in the join condition and the branch filter in the
                    // WHERE clause. Both are required for a row to appear.
                    cmd.CommandText = "select p.* from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck where p.idsuccursale = @idSucc order by p.reserve_sur, p.ordre;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        // Columns 2 and 3 are assigned only when not NULL. Otherwise each property
                        // keeps the value the constructor gave it, instead of being set explicitly
                        // to null as in the methods above.
                        if (!resultat.IsDBNull(2))
                            priorite.IdLigneCommande = resultat.GetInt32(2);
                        if (!resultat.IsDBNull(3))
                            priorite.IdLigneTransfert = resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Same stock and branch lookup, limited to one reserve_sur. Since reserve_sur is then
            /// constant, the sort is effectively by ordre alone.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParStckEtSucc(int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    // @res narrows the rows in the WHERE clause, leaving the first ORDER BY key
                    // with a single value.
                    cmd.CommandText = "select p.* from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck where p.idsuccursale = @idSucc and p.reserve_sur = @res order by p.reserve_sur, p.ordre;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        if (!resultat.IsDBNull(2))
                            priorite.IdLigneCommande = resultat.GetInt32(2);
                        if (!resultat.IsDBNull(3))
                            priorite.IdLigneTransfert = resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Looks up one priority row by its primary key, using Connexion(true). It returns null
            /// when no row has that id.
            /// </summary>
            public Transaction.Priorite GetPriorite(int idPriorite)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = idPriorite;
                    // The id column is matched for equality, so at most the first row is read
                    // below.
                    cmd.CommandText = "select * from transactions_priorite where idtransactions_priorite = @idPriorite;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    Transaction.Priorite result = null;
                    // A single Read is enough. If it returns false, result stays null and is
                    // returned as is.
                    if (resultat.Read())
                    {
                        result = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        if (!resultat.IsDBNull(2))
                            result.IdLigneCommande = resultat.GetInt32(2);
                        if (!resultat.IsDBNull(3))
                            result.IdLigneTransfert = resultat.GetInt32(3);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Callers must handle a null result when the id does not exist.
                    return result;
                }
            }

            /// <summary>
            /// Returns rows that link a transfer line to a transaction line, across every
            /// reserve_sur value. This differs from the order-line counterpart, which is fixed to
            /// reserve_sur 1.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransfertEtIdLigneTransac(int idLigneTransfert, int idLigneTransac)
            {
                using (var c = new Connexion(true))
                {
                    var cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idLigneTrans", MySqlDbType.Int32).Value = idLigneTransfert;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Both ids must match on the same row. A row whose idtransfert_detail is NULL
                    // is never returned.
                    cmd.CommandText = "select * from transactions_priorite where idtransfert_detail = @idLigneTrans and idtransactions_detail = @idLigneTransac;";

                    cmd.Connection.Open();

                    var resultat = cmd.ExecuteReader();

                    var result = new List<Transaction.Priorite>();
                    while (resultat.Read())
                    {
                        Transaction.Priorite priorite = new Transaction.Priorite(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetInt32(4), resultat.GetDateTime(5), resultat.GetInt16(6), resultat.GetDecimal(7),
                            (Transaction.Priorite.ReserveSur)resultat.GetInt16(8));
                        priorite.IdLigneCommande = resultat.IsDBNull(2) ? (int?)null : resultat.GetInt32(2);
                        priorite.IdLigneTransfert = resultat.IsDBNull(3) ? (int?)null : resultat.GetInt32(3);

                        result.Add(priorite);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }
        }
    }
}
