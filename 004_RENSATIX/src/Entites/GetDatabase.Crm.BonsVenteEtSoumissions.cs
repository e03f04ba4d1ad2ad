/*
 * Counts and lists sales-related records. Each method takes the same filters: user, client number,
 * date range, transaction id and a team flag. Each one follows the same path: open a Connexion,
 * bind a named parameter for each filter that is set, append the matching clause to a fixed base
 * query, run it, and read either one count or a list of rows. A date equal to DateTime.MinValue,
 * an id of zero or less, or a blank client number leaves that filter out. Client numbers are
 * turned into internal client ids through the singleton's GetClient lookup before binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {
            /// <summary>
            /// Counts rows of the transactions table whose type_transaction is 2 and that match
            /// every filter that is set. With all filters unset, the count covers every such row.
            /// </summary>
            public int GetNbrBonVenteUpdate(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (Connexion con = new Connexion(true))
                {
                    // The command comes from the Connexion and receives both the parameters and
                    // the text built below. No SQL runs until ExecuteReader.
                    MySqlCommand cmd = con.MySqlCommande;

                    // Compares du.Date rather than du, so any time on the minimum day counts as
                    // unset. The same test guards the SQL clause further down, so @du is bound
                    // exactly when the text references it.
                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    // An unset upper bound leaves the range open at the top. For example, only du
                    // set gives every matching row on or after du.
                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    // Only positive user ids are bound. Zero or a negative id skips the seller
                    // filter in both its single and team forms.
                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    // A positive transaction id narrows the count to that one row, so the result
                    // is then 0 or 1.
                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    // Looks up the client number on each call, passing null for the other two
                    // lookup arguments. The value bound to @client is the client's IdClient, not
                    // the number passed in.
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    // Each clause below starts with "and" and ends with a space. Each one
                    // therefore relies on the base text already ending in a where condition
                    // followed by a space.
                    cmd.CommandText = "SELECT count(*) as NbrOfSoumission FROM transactions where type_transaction = 2 ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and date_transaction >= @du ";
                    if (au.Date != DateTime.MinValue)
                    {
                        // Wrapping @au in date() keeps the comparison at day level for the
                        // parameter. The column itself is compared as stored.
                        cmd.CommandText += "and date_transaction <= date(@au) ";
                    }

                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and idtransactions = @idTransac ";
                    }

                    // When equipe is false, only rows whose seller is idUsager itself are kept.
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and idusager_vendeur = @idusager ";

                    // With equipe true, the seller set is every equipes.id whose idVendeur is
                    // idUsager, plus idUsager itself through the union. For example, if user 7 has
                    // 12 and 15 in equipes, rows sold by 7, 12 or 15 match.
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and idusager_vendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and idclient = @client ";
                    }

                    // Opens the connection only after the command text and parameters are
                    // complete.
                    con.MySqlConnexion.Open();
                    MySqlDataReader myreader = cmd.ExecuteReader();
                    int result = 0;
                    // count(*) with no GROUP BY yields a single row. The default of 0 only matters
                    // if Read returns nothing.
                    if (myreader.Read())
                    {
                        result = myreader.GetInt32(0);
                    }
                    con.MySqlConnexion.Close();

                    // Clears the parameters after the close, so the command keeps none of this
                    // call's values.
                    cmd.Parameters.Clear();
                    return result;
                }
            }
            /// <summary>
            /// Counts distinct transactions in suivi_transaction with type_transaction 2. The inner
            /// query groups by idtransaction and the outer count(*) counts those groups. For
            /// example, tracking rows for transactions 10, 10, 10 and 11 give 2.
            /// </summary>
            public int GetNbrBonVente(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    // The user and client filters here use the idVendeur and idclient columns of
                    // suivi_transaction, not the columns of the transactions table.
                    cmd.CommandText = "SELECT count(*) as NbrOfBonVente " +
                        "from (" +
                        "select * from suivi_transaction as s where s.type_transaction = 2 ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and date(s.date) >= date(@du) ";
                    // date() on both sides drops the time of s.date, so a row at any hour of the
                    // au day still passes the upper bound.
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date(s.date) <= date(@au) ";
                    }

                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and s.idtransaction = @idTransac ";
                    }

                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and s.idVendeur = @idusager ";

                    // Same team expansion as the other methods: idUsager and every equipes.id
                    // whose idVendeur is idUsager.
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and s.idVendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and s.idclient = @client ";
                    }

                    // MySQL requires an alias on a derived table. Reusing s as that alias does not
                    // clash with the inner alias, because the outer query only counts rows.
                    cmd.CommandText += "group by s.idtransaction) as s ";
                    con.MySqlConnexion.Open();
                    MySqlDataReader myreader = cmd.ExecuteReader();
                    int result = 0;
                    // If no tracking rows match, the inner query has no groups and count(*)
                    // returns 0.
                    if (myreader.Read())
                    {
                        result = myreader.GetInt32(0);
                    }
                    con.MySqlConnexion.Close();
                    cmd.Parameters.Clear();
                    return result;
                }
            }
            /// <summary>
            /// Same grouped count as GetNbrBonVente, but the inner filter is s.action = 35 instead
            /// of a transaction type. It counts transactions with at least one tracking row
            /// carrying that action.
            /// </summary>
            public int GetNbrSoumissionGagne(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    // The leading space in the text has no effect on the query. Only the action
                    // filter differs from GetNbrBonVente; the date, transaction, seller and client
                    // clauses are the same.
                    cmd.CommandText = " select count(*) as NbrSoumissionGagne " +
                        "from (" +
                        "select * from suivi_transaction as s where s.action = 35 ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and date(s.date) >= date(@du) ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date(s.date) <= date(@au) ";
                    }

                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and s.idtransaction = @idTransac ";
                    }

                    // With equipe false and a positive idUsager, only tracking rows whose
                    // idVendeur equals that user are kept.
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and s.idVendeur = @idusager ";

                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and s.idVendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and s.idclient = @client ";
                    }

                    // Grouping by s.idtransaction makes a transaction with several matching action
                    // rows count once. For example, two action-35 rows on transaction 40 add 1.
                    cmd.CommandText += "group by s.idtransaction) as s ";
                    con.MySqlConnexion.Open();
                    MySqlDataReader myreader = cmd.ExecuteReader();
                    int result = 0;
                    if (myreader.Read())
                    {
                        result = myreader.GetInt32(0);
                    }
                    con.MySqlConnexion.Close();
                    cmd.Parameters.Clear();
                    return result;
                }
            }

            /// <summary>
            /// Same shape as GetNbrSoumissionGagne, except the inner filter is s.action = 20. The
            /// result is the number of distinct transactions having a matching tracking row in the
            /// range.
            /// </summary>
            public int GetNbrBVaFacture(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    // The column alias is never read, because the value is taken by ordinal 0
                    // below. The name therefore has no effect on the returned number.
                    cmd.CommandText = " select count(*) as NbrSoumissionGagne " +
                        "from (" +
                        "select * from suivi_transaction as s where s.action = 20 ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and date(s.date) >= date(@du) ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date(s.date) <= date(@au) ";
                    }

                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and s.idtransaction = @idTransac ";
                    }

                    // The seller filters are appended after the transaction filter, but clause
                    // order does not change the rows selected because all clauses are joined with
                    // "and".
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and s.idVendeur = @idusager ";

                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and s.idVendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and s.idclient = @client ";
                    }

                    cmd.CommandText += "group by s.idtransaction) as s ";
                    con.MySqlConnexion.Open();
                    MySqlDataReader myreader = cmd.ExecuteReader();
                    int result = 0;
                    if (myreader.Read())
                    {
                        result = myreader.GetInt32(0);
                    }
                    con.MySqlConnexion.Close();
                    cmd.Parameters.Clear();
                    return result;
                }
            }

            /// <summary>
            /// Lists transactions rows with type_transaction 1 that match the filters, mapping each
            /// row's columns by position onto a Transaction. An empty result gives an empty list.
            /// </summary>
            public List<Transaction> GetLstSoumissionEnCours(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    // SELECT * ties every ordinal read below to the column order of the
                    // transactions table. Adding or reordering columns there shifts each index.
                    cmd.CommandText = "SELECT * FROM transactions where type_transaction = 1 ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and date_transaction >= @du ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date_transaction <= date(@au) ";
                    }

                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and idtransactions = @idTransac ";
                    }

                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and idusager_vendeur = @idusager ";

                    // With equipe true, the listed rows include those sold by idUsager and by each
                    // id that equipes links to idUsager.
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and idusager_vendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and idclient = @client ";
                    }

                    con.MySqlConnexion.Open();
                    MySqlDataReader myreader = cmd.ExecuteReader();
                    List<Transaction> listTransaction = new List<Transaction>();
                    // Each row read becomes one Transaction, added in the order the server returns
                    // the rows. No ORDER BY is given, so that order is not fixed.
                    while (myreader.Read())
                    {
                        // Columns 0 to 3, 5, 6 and 7 go through the constructor and are read
                        // without null checks, so they must be non-null. Column 6 is read as a
                        // 16-bit integer and cast to Transaction.TypeDeTransaction.
                        Transaction transaction = new Transaction(myreader.GetInt32(0), myreader.GetInt32(1), myreader.GetInt32(2), myreader.GetInt32(3), myreader.GetInt32(5), (Transaction.TypeDeTransaction)myreader.GetInt16(6), myreader.GetDateTime(7));
                        // Nullable columns are read only when IsDBNull is false. Otherwise the
                        // property keeps whatever value the constructor gave it.
                        if (!myreader.IsDBNull(4))
                            transaction.IdTypeVente = myreader.GetInt32(4);
                        if (!myreader.IsDBNull(8))
                            transaction.DateRequise = myreader.GetDateTime(8);
                        if (!myreader.IsDBNull(9))
                            transaction.StrFacture = myreader.GetString(9);
                        if (!myreader.IsDBNull(10))
                            transaction.ExpedieA1 = myreader.GetString(10);
                        if (!myreader.IsDBNull(11))
                            transaction.ExpedieA2 = myreader.GetString(11);
                        if (!myreader.IsDBNull(12))
                            transaction.ExpedieA3 = myreader.GetString(12);
                        if (!myreader.IsDBNull(13))
                            transaction.ExpedieA4 = myreader.GetString(13);
                        if (!myreader.IsDBNull(14))
                            transaction.ExpediePar = myreader.GetString(14);
                        if (!myreader.IsDBNull(15))
                            transaction.CommandeClient = myreader.GetString(15);
                        // The flag columns are stored as integers. Convert.ToBoolean maps 0 to
                        // false and any other value, such as 1, to true.
                        if (!myreader.IsDBNull(16))
                            transaction.CueilletteImprime = Convert.ToBoolean(myreader.GetInt16(16));
                        if (!myreader.IsDBNull(17))
                            transaction.TransportGere = Convert.ToBoolean(myreader.GetInt16(17));
                        if (!myreader.IsDBNull(18))
                            transaction.ProfitSurTransport = Convert.ToBoolean(myreader.GetInt16(18));
                        if (!myreader.IsDBNull(19))
                            transaction.IdProjetContracteur = myreader.GetInt32(19);
                        if (!myreader.IsDBNull(20))
                            transaction.NbrePorte = myreader.GetInt32(20);
                        if (!myreader.IsDBNull(21))
                            transaction.IdCommandeEnLigne = myreader.GetInt32(21);
                        // Columns 22 and 24 are read without an IsDBNull check, so both must be
                        // non-null. GetInt32 throws on a NULL value, which stops the whole read.
                        transaction.IdRecevable = myreader.GetInt32(22);
                        if (!myreader.IsDBNull(23))
                            transaction.IdTermePaiement = myreader.GetInt32(23);
                        transaction.IdTaxeGroupe = myreader.GetInt32(24);
                        listTransaction.Add(transaction);
                    }
                    con.MySqlConnexion.Close();
                    return listTransaction;
                }
            }
            /// <summary>
            /// Same row mapping as GetLstSoumissionEnCours, but on rows with type_transaction 2.
            /// For identical arguments, this is the set of rows GetNbrBonVenteUpdate counts.
            /// </summary>
            public List<Transaction> GetLstBonVenteUpdate(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    // Same filter text as GetNbrBonVenteUpdate with SELECT * in place of count(*).
                    // The list length therefore equals that count for the same arguments.
                    cmd.CommandText = "SELECT * FROM transactions where type_transaction = 2 ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and date_transaction >= @du ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date_transaction <= date(@au) ";
                    }

                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and idtransactions = @idTransac ";
                    }

                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and idusager_vendeur = @idusager ";

                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and idusager_vendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and idclient = @client ";
                    }

                    con.MySqlConnexion.Open();
                    MySqlDataReader myreader = cmd.ExecuteReader();
                    List<Transaction> listTransaction = new List<Transaction>();
                    // The loop builds one Transaction per row using the same ordinals as
                    // GetLstSoumissionEnCours. A change to the column mapping must be made in both
                    // places.
                    while (myreader.Read())
                    {
                        Transaction transaction = new Transaction(myreader.GetInt32(0), myreader.GetInt32(1), myreader.GetInt32(2), myreader.GetInt32(3), myreader.GetInt32(5), (Transaction.TypeDeTransaction)myreader.GetInt16(6), myreader.GetDateTime(7));
                        if (!myreader.IsDBNull(4))
                            transaction.IdTypeVente = myreader.GetInt32(4);
                        if (!myreader.IsDBNull(8))
                            transaction.DateRequise = myreader.GetDateTime(8);
                        if (!myreader.IsDBNull(9))
                            transaction.StrFacture = myreader.GetString(9);
                        if (!myreader.IsDBNull(10))
                            transaction.ExpedieA1 = myreader.GetString(10);
                        if (!myreader.IsDBNull(11))
                            transaction.ExpedieA2 = myreader.GetString(11);
                        if (!myreader.IsDBNull(12))
                            transaction.ExpedieA3 = myreader.GetString(12);
                        if (!myreader.IsDBNull(13))
                            transaction.ExpedieA4 = myreader.GetString(13);
                        if (!myreader.IsDBNull(14))
                            transaction.ExpediePar = myreader.GetString(14);
                        if (!myreader.IsDBNull(15))
                            transaction.CommandeClient = myreader.GetString(15);
                        if (!myreader.IsDBNull(16))
                            transaction.CueilletteImprime = Convert.ToBoolean(myreader.GetInt16(16));
                        if (!myreader.IsDBNull(17))
                            transaction.TransportGere = Convert.ToBoolean(myreader.GetInt16(17));
                        if (!myreader.IsDBNull(18))
                            transaction.ProfitSurTransport = Convert.ToBoolean(myreader.GetInt16(18));
                        if (!myreader.IsDBNull(19))
                            transaction.IdProjetContracteur = myreader.GetInt32(19);
                        if (!myreader.IsDBNull(20))
                            transaction.NbrePorte = myreader.GetInt32(20);
                        if (!myreader.IsDBNull(21))
                            transaction.IdCommandeEnLigne = myreader.GetInt32(21);
                        // As in the other list method, columns 22 and 24 must hold a value,
                        // because no null check guards them.
                        transaction.IdRecevable = myreader.GetInt32(22);
                        if (!myreader.IsDBNull(23))
                            transaction.IdTermePaiement = myreader.GetInt32(23);
                        transaction.IdTaxeGroupe = myreader.GetInt32(24);
                        listTransaction.Add(transaction);
                    }
                    con.MySqlConnexion.Close();
                    return listTransaction;
                }
            }
            /// <summary>
            /// Returns one SuiviTransaction per transaction id from suivi_transaction with
            /// type_transaction 2. For the same arguments, the list has as many entries as
            /// GetNbrBonVente returns.
            /// </summary>
            public List<SuiviTransaction> GetLstBonVente(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    // Unlike the count, this query is not wrapped in a subquery. The GROUP BY
                    // itself produces one output row per idtransaction.
                    cmd.CommandText = "select * from suivi_transaction as s where s.type_transaction = 2 ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and date(s.date) >= date(@du) ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date(s.date) <= date(@au) ";
                    }

                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and s.idtransaction = @idTransac ";
                    }

                    // Only a positive idUsager adds a seller clause. With equipe false, the clause
                    // matches idVendeur exactly.
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and s.idVendeur = @idusager ";

                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and s.idVendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and s.idclient = @client ";
                    }

                    // Ends the text with the grouping on s.idtransaction, so a transaction with
                    // three tracking rows in the range appears once in the list.
                    cmd.CommandText += "group by s.idtransaction ";

                    con.MySqlConnexion.Open();
                    MySqlDataReader myreader = cmd.ExecuteReader();
                    List<SuiviTransaction> listSoumission = new List<SuiviTransaction>();
                    // Each grouped row becomes one SuiviTransaction. No rows give an empty list.
                    while (myreader.Read())
                    {
                        // Only columns 0 to 5, 8, 13 and 14 are mapped; the others are not read.
                        // None is checked with IsDBNull, so each mapped column must hold a value.
                        SuiviTransaction soumission = new SuiviTransaction();
                        soumission.IdSuivi = myreader.GetInt32(0);
                        soumission.Date = myreader.GetDateTime(1);
                        soumission.IdTransaction = myreader.GetInt32(2);
                        soumission.IdUsager = myreader.GetInt32(3);
                        soumission.IdClient = myreader.GetInt32(4);
                        soumission.IdVendeur = myreader.GetInt32(5);
                        soumission.TypeTransaction = myreader.GetInt16(8);
                        soumission.Reference = myreader.GetInt32(13);
                        // Commentaire is read with GetString and no null check, so a NULL comment
                        // in the returned row makes the read throw.
                        soumission.Commentaire = myreader.GetString(14);
                        listSoumission.Add(soumission);
                    }
                    con.MySqlConnexion.Close();
                    // Clears the parameters after the connection is closed, as the count methods
                    // do, so the command keeps none of this call's values.
                    cmd.Parameters.Clear();
                    return listSoumission;
                }
            }

        }
    }
}
