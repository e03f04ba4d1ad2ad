/*
 * Four lookups on the transactions table that each open a Connexion, run one parameterized select
 * and map the row columns, by position, onto Transaction objects. The same mapping block appears
 * in all four methods, so any change to the table's columns or to Transaction must be made in
 * every copy. Because the queries use select *, every index depends on the table's physical column
 * order. GetLstBonsDeVenteParClient returns a list, which is empty when no row matches. The three
 * other methods return the first matching row or null, and GetTransactionParRefAvecClient also
 * fills the client number and the seller's user name from two joins.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Permet de récupérer la liste des bons de vente d'un client
            /// </summary>
            /// <param name="idClient">Id du client dont on veut les bons de vente</param>
            /// <returns>Liste de transactions</returns>
            public List<Transaction> GetLstBonsDeVenteParClient(int idClient)
            {
                // The using block disposes the Connexion when the method returns or throws, so the
                // connection does not outlive the call.
                using (Connexion conn = new Connexion(true))
                {
                    // The command comes from the Connexion, already tied to its connection;
                    // parameters and text are set on it before opening.
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // The type filter is the fixed value 2, so only rows whose type_transaction
                    // equals 2 are returned, whatever other types the client has.
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 2;
                    cmd.CommandText = "select * from transactions where idclient = @idClient and type_transaction = @type;";
                    // The connection must be opened before ExecuteReader, which throws on a closed
                    // connection.
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // The list is created before reading, so a client with no matching rows yields
                    // an empty list rather than null.
                    List<Transaction> lstTransacs = new List<Transaction>();
                    while (reader.Read())
                    {
                        // The constructor takes the columns that are read without a null check:
                        // ints at 0, 1, 2, 3 and 5, a smallint at 6 cast to TypeDeTransaction, and
                        // a date at 7. Column 4 is skipped here because it may be NULL and is set
                        // just below. A NULL in any of the constructor's columns makes the Get
                        // call throw.
                        Transaction transac = new Transaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5), (TypeDeTransaction)reader.GetInt16(6), reader.GetDateTime(7));
                        // From here on, each nullable column is assigned only when it is not NULL;
                        // otherwise the property keeps the value the constructor left.
                        if (!reader.IsDBNull(4))
                            transac.IdTypeVente = reader.GetInt32(4);
                        if (!reader.IsDBNull(8))
                            transac.DateRequise = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            transac.StrFacture = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            transac.ExpedieA1 = reader.GetString(10);
                        if (!reader.IsDBNull(11))
                            transac.ExpedieA2 = reader.GetString(11);
                        if (!reader.IsDBNull(12))
                            transac.ExpedieA3 = reader.GetString(12);
                        if (!reader.IsDBNull(13))
                            transac.ExpedieA4 = reader.GetString(13);
                        if (!reader.IsDBNull(14))
                            transac.ExpediePar = reader.GetString(14);
                        if (!reader.IsDBNull(15))
                            transac.CommandeClient = reader.GetString(15);
                        if (!reader.IsDBNull(16))
                            transac.CueilletteImprime = Convert.ToBoolean(reader.GetInt16(16));
                        if (!reader.IsDBNull(17))
                            transac.TransportGere = Convert.ToBoolean(reader.GetInt16(17));
                        if (!reader.IsDBNull(18))
                            transac.ProfitSurTransport = Convert.ToBoolean(reader.GetInt16(18));
                        if (!reader.IsDBNull(19))
                            transac.IdProjetContracteur = reader.GetInt32(19);
                        if (!reader.IsDBNull(20))
                            transac.NbrePorte = reader.GetInt32(20);
                        if (!reader.IsDBNull(21))
                            transac.IdCommandeEnLigne = reader.GetInt64(21);
                        // Column 22 has no null check, so a NULL value throws and aborts the whole
                        // list.
                        transac.IdRecevable = reader.GetInt32(22);
                        if (!reader.IsDBNull(23))
                            transac.IdTermePaiement = reader.GetInt32(23);
                        // Column 24 is also read without a null check; a NULL here throws like
                        // column 22.
                        transac.IdTaxeGroupe = reader.GetInt32(24);
                        if (!reader.IsDBNull(25))
                            transac.IdDivision = reader.GetInt32(25);
                        if (!reader.IsDBNull(26))
                            transac.Avisera = Convert.ToBoolean(reader.GetInt16(26));
                        if (!reader.IsDBNull(27))
                            transac.NumeroAutorisationTelnoTor = reader.GetString(27);
                        // The smallint is cast straight to the Boutique enum; a C# cast does not
                        // validate, so a number with no matching member is kept as that raw value.
                        transac.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);
                        // Column 29 is read with GetBoolean rather than via an Int16 conversion,
                        // and without a null check.
                        transac.CommandeConfirme = reader.GetBoolean(29);
                        if (!reader.IsDBNull(30))
                            transac.IdUsagerNotifRedirection = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            transac.IdReferenceClient = reader.GetInt32(31);
                        // The mapping goes from column 31 to 33; column 32 is not read in any of
                        // the four methods.
                        if (!reader.IsDBNull(33))
                            transac.IdEntiteImporte = reader.GetInt32(33);
                        // Column 34 is the last column of the transactions table that the mapping
                        // reads, which GetTransactionParRefAvecClient relies on when it reads its
                        // joined columns at 35 and 36.
                        if (!reader.IsDBNull(34))
                            transac.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);                        
                        lstTransacs.Add(transac);
                    }
                    // The connection is closed before the list is returned; the using block then
                    // disposes the Connexion.
                    cmd.Connection.Close();
                    return lstTransacs;
                }
            }

            /// <summary>
            /// Permet de récupérer une transaction en fonction de son no de reférence
            /// </summary>
            /// <param name="reference">Numero de référence de la transaction</param>
            /// <param name="database">BD dans laquelle il faut se connecter</param>
            /// <param name="address">l'addresse IP d'où provient la requete</param>
            /// <returns>Transaction</returns>
            public Transaction GetTransactionParRef(int reference, string database = null, string address = null)
            {
                // Both arguments default to null and are passed as they are; what a null database
                // or address selects is decided inside Connexion.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    // The reference is bound as a parameter, never concatenated into the SQL text.
                    cmd.CommandText = "select * from transactions where reference = @ref;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Starting from null makes a missing reference return null rather than throw,
                    // so callers must check the result.
                    Transaction transac = null;
                    // Only the first row is read; if several transactions share the reference, the
                    // rest are ignored and which one comes first depends on the database's row
                    // order.
                    if (reader.Read())
                    {
                        // Same constructor columns and same null rules as in
                        // GetLstBonsDeVenteParClient: columns 0–3, 5, 6 and 7 must not be NULL.
                        transac = new Transaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5), (TypeDeTransaction)reader.GetInt16(6), reader.GetDateTime(7));
                        if (!reader.IsDBNull(4))
                            transac.IdTypeVente = reader.GetInt32(4);
                        if (!reader.IsDBNull(8))
                            transac.DateRequise = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            transac.StrFacture = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            transac.ExpedieA1 = reader.GetString(10);
                        if (!reader.IsDBNull(11))
                            transac.ExpedieA2 = reader.GetString(11);
                        if (!reader.IsDBNull(12))
                            transac.ExpedieA3 = reader.GetString(12);
                        if (!reader.IsDBNull(13))
                            transac.ExpedieA4 = reader.GetString(13);
                        if (!reader.IsDBNull(14))
                            transac.ExpediePar = reader.GetString(14);
                        if (!reader.IsDBNull(15))
                            transac.CommandeClient = reader.GetString(15);
                        if (!reader.IsDBNull(16))
                            transac.CueilletteImprime = Convert.ToBoolean(reader.GetInt16(16));
                        if (!reader.IsDBNull(17))
                            transac.TransportGere = Convert.ToBoolean(reader.GetInt16(17));
                        if (!reader.IsDBNull(18))
                            transac.ProfitSurTransport = Convert.ToBoolean(reader.GetInt16(18));
                        if (!reader.IsDBNull(19))
                            transac.IdProjetContracteur = reader.GetInt32(19);
                        if (!reader.IsDBNull(20))
                            transac.NbrePorte = reader.GetInt32(20);
                        if (!reader.IsDBNull(21))
                            transac.IdCommandeEnLigne = reader.GetInt64(21);
                        // Columns 22 and 24 are again read without a null check, so a NULL throws
                        // here as well.
                        transac.IdRecevable = reader.GetInt32(22);
                        if (!reader.IsDBNull(23))
                            transac.IdTermePaiement = reader.GetInt32(23);
                        transac.IdTaxeGroupe = reader.GetInt32(24);
                        if (!reader.IsDBNull(25))
                            transac.IdDivision = reader.GetInt32(25);
                        if (!reader.IsDBNull(26))
                            transac.Avisera = Convert.ToBoolean(reader.GetInt16(26));
                        if (!reader.IsDBNull(27))
                            transac.NumeroAutorisationTelnoTor = reader.GetString(27);
                        // The enum cast here does not validate the stored value either.
                        transac.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);
                        transac.CommandeConfirme = reader.GetBoolean(29);
                        if (!reader.IsDBNull(30))
                            transac.IdUsagerNotifRedirection = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            transac.IdReferenceClient = reader.GetInt32(31);
                        if (!reader.IsDBNull(33))
                            transac.IdEntiteImporte = reader.GetInt32(33);
                        if (!reader.IsDBNull(34))
                            transac.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);
                    }
                    // The connection is closed before the parameter list is cleared and the result
                    // is returned.
                    cmd.Connection.Close();
                    // Clearing the parameters leaves the command without @ref once the lookup is
                    // done.
                    cmd.Parameters.Clear();
                    return transac;
                }
            }
            /// <summary>
            /// Permet de récupérer une transaction en fonction de son no de reférence et les infos du client
            /// </summary>
            /// <param name="reference">Numero de référence de la transaction</param>
            /// <param name="database">BD dans laquelle il faut se connecter</param>
            /// <param name="address">l'addresse IP d'où provient la requete</param>
            /// <returns>Transaction</returns>
            public Transaction GetTransactionParRefAvecClient(int reference, string database = null, string address = null)
            {
                // Same connection setup as GetTransactionParRef; the database and address
                // arguments pass straight through.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    // Both joins are inner joins, so if the client or the seller user has no
                    // matching row, no row comes back and the method returns null even though the
                    // transaction exists. The joined c.numero and u.NomUsager come after every t.*
                    // column.
                    cmd.CommandText = "select t.*,c.numero,u.NomUsager from transactions as t join client_s as c on c.idclient = t.idclient join usager as u on u.Id = t.idusager_vendeur where reference = @ref;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // As in GetTransactionParRef, null is returned when the reference has no match
                    // or when a join drops the row.
                    Transaction transac = null;
                    if (reader.Read())
                    {
                        // The first 35 columns come from t.*, so the mapping below is identical to
                        // the other methods.
                        transac = new Transaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5), (TypeDeTransaction)reader.GetInt16(6), reader.GetDateTime(7));
                        if (!reader.IsDBNull(4))
                            transac.IdTypeVente = reader.GetInt32(4);
                        if (!reader.IsDBNull(8))
                            transac.DateRequise = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            transac.StrFacture = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            transac.ExpedieA1 = reader.GetString(10);
                        if (!reader.IsDBNull(11))
                            transac.ExpedieA2 = reader.GetString(11);
                        if (!reader.IsDBNull(12))
                            transac.ExpedieA3 = reader.GetString(12);
                        if (!reader.IsDBNull(13))
                            transac.ExpedieA4 = reader.GetString(13);
                        if (!reader.IsDBNull(14))
                            transac.ExpediePar = reader.GetString(14);
                        if (!reader.IsDBNull(15))
                            transac.CommandeClient = reader.GetString(15);
                        if (!reader.IsDBNull(16))
                            transac.CueilletteImprime = Convert.ToBoolean(reader.GetInt16(16));
                        if (!reader.IsDBNull(17))
                            transac.TransportGere = Convert.ToBoolean(reader.GetInt16(17));
                        if (!reader.IsDBNull(18))
                            transac.ProfitSurTransport = Convert.ToBoolean(reader.GetInt16(18));
                        if (!reader.IsDBNull(19))
                            transac.IdProjetContracteur = reader.GetInt32(19);
                        if (!reader.IsDBNull(20))
                            transac.NbrePorte = reader.GetInt32(20);
                        if (!reader.IsDBNull(21))
                            transac.IdCommandeEnLigne = reader.GetInt64(21);
                        transac.IdRecevable = reader.GetInt32(22);
                        if (!reader.IsDBNull(23))
                            transac.IdTermePaiement = reader.GetInt32(23);
                        transac.IdTaxeGroupe = reader.GetInt32(24);
                        if (!reader.IsDBNull(25))
                            transac.IdDivision = reader.GetInt32(25);
                        if (!reader.IsDBNull(26))
                            transac.Avisera = Convert.ToBoolean(reader.GetInt16(26));
                        if (!reader.IsDBNull(27))
                            transac.NumeroAutorisationTelnoTor = reader.GetString(27);
                        // The shop value is cast to the enum without checking that it names a
                        // member.
                        transac.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);
                        transac.CommandeConfirme = reader.GetBoolean(29);
                        if (!reader.IsDBNull(30))
                            transac.IdUsagerNotifRedirection = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            transac.IdReferenceClient = reader.GetInt32(31);
                        if (!reader.IsDBNull(33))
                            transac.IdEntiteImporte = reader.GetInt32(33);
                        if (!reader.IsDBNull(34))
                            transac.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);
                        // Column 35 is c.numero and column 36 is u.NomUsager only while
                        // transactions has exactly 35 columns (0–34). Adding a column to the table
                        // would shift both indexes, and neither is null-checked, so a NULL throws.
                        transac.Client = reader.GetString(35);
                        transac.Vendeur = reader.GetString(36);
                    }
                    // The connection is closed and the parameters are cleared, in the same order
                    // as the other single-row lookups.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return transac;
                }
            }


            /// <summary>
            /// Permet de récupérer une transaction en fonction de son Id
            /// </summary>
            /// <param name="idTransac">Id de la transaction à récupérer</param>
            /// <param name="database">BD dans laquelle il faut se connecter</param>
            /// <param name="address">l'addresse IP d'où provient la requete</param>
            /// <returns>Transaction</returns>
            public Transaction GetTransactionParId(int idTransac, string database = null, string address = null, bool pooling = true)
            {
                // The pooling flag defaults to true and is passed to Connexion with the other two
                // arguments; what it changes is decided there.
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // The row is selected by idtransactions rather than by reference.
                    cmd.CommandText = "select * from transactions where idtransactions = @idTransac;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Null is kept as the result when no row has this id.
                    Transaction transac = null;
                    // At most one row is read, even if more than one were returned.
                    if (reader.Read())
                    {
                        // The same constructor and the same non-null columns are required here as
                        // in the other lookups.
                        transac = new Transaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5), (TypeDeTransaction)reader.GetInt16(6), reader.GetDateTime(7));
                        if (!reader.IsDBNull(4))
                            transac.IdTypeVente = reader.GetInt32(4);
                        if (!reader.IsDBNull(8))
                            transac.DateRequise = reader.GetDateTime(8);
                        if (!reader.IsDBNull(9))
                            transac.StrFacture = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            transac.ExpedieA1 = reader.GetString(10);
                        if (!reader.IsDBNull(11))
                            transac.ExpedieA2 = reader.GetString(11);
                        if (!reader.IsDBNull(12))
                            transac.ExpedieA3 = reader.GetString(12);
                        if (!reader.IsDBNull(13))
                            transac.ExpedieA4 = reader.GetString(13);
                        if (!reader.IsDBNull(14))
                            transac.ExpediePar = reader.GetString(14);
                        if (!reader.IsDBNull(15))
                            transac.CommandeClient = reader.GetString(15);
                        if (!reader.IsDBNull(16))
                            transac.CueilletteImprime = Convert.ToBoolean(reader.GetInt16(16));
                        if (!reader.IsDBNull(17))
                            transac.TransportGere = Convert.ToBoolean(reader.GetInt16(17));
                        if (!reader.IsDBNull(18))
                            transac.ProfitSurTransport = Convert.ToBoolean(reader.GetInt16(18));
                        if (!reader.IsDBNull(19))
                            transac.IdProjetContracteur = reader.GetInt32(19);
                        if (!reader.IsDBNull(20))
                            transac.NbrePorte = reader.GetInt32(20);
                        if (!reader.IsDBNull(21))
                            transac.IdCommandeEnLigne = reader.GetInt64(21);
                        // Columns 22 and 24 are read without null checks here too; a NULL makes
                        // the method throw instead of returning.
                        transac.IdRecevable = reader.GetInt32(22);
                        if (!reader.IsDBNull(23))
                            transac.IdTermePaiement = reader.GetInt32(23);
                        transac.IdTaxeGroupe = reader.GetInt32(24);
                        if (!reader.IsDBNull(25))
                            transac.IdDivision = reader.GetInt32(25);
                        if (!reader.IsDBNull(26))
                            transac.Avisera = Convert.ToBoolean(reader.GetInt16(26));
                        if (!reader.IsDBNull(27))
                            transac.NumeroAutorisationTelnoTor = reader.GetString(27);
                        // The shop enum cast keeps any stored number, valid member or not.
                        transac.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);
                        transac.CommandeConfirme = reader.GetBoolean(29);
                        if (!reader.IsDBNull(30))
                            transac.IdUsagerNotifRedirection = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            transac.IdReferenceClient = reader.GetInt32(31);
                        if (!reader.IsDBNull(33))
                            transac.IdEntiteImporte = reader.GetInt32(33);
                        // Column 34 uses GetBoolean, like column 29, instead of the Int16
                        // conversion used for the other flags.
                        if (!reader.IsDBNull(34))
                            transac.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);
                    }
                    // The connection is closed before the parameters are cleared.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // The caller gets the mapped transaction, or null when no row has the given
                    // id.
                    return transac;
                }
            }
        }
    }
}
