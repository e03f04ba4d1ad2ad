/*
 * Reads transaction headers, and a few single values and flags about transactions, from a MySQL
 * database for the billing code nested in GetDatabase2.Facturation. Each method works on a
 * MySqlCommand that the caller owns and that must already have an open connection. The method adds
 * its own parameters, sets CommandText, runs a reader, then disposes the reader and clears the
 * parameters, so the same command can be passed to the next method. Four methods build Transaction
 * objects with the same positional mapping of the transactions columns. The others return an
 * integer or a flag, and fall back to 0 or false when no row matches.
 */
using ClosedXML.Excel;
using Dapper;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static ShopifySync.Synchronisation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.Eventing;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Finds the transaction that owns one detail line by joining transactions_detail to
            /// its header in transactions, and returns null when the line id matches nothing.
            /// Because the query selects only t.*, the ordinals read below refer to the columns of
            /// the transactions table alone, in their declared order. Adding, removing or
            /// reordering a column in that table shifts every ordinal in this method and in the
            /// three other copies of the mapping.
            /// </summary>
            public Transaction GetTransactionParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                // The parameter is removed again after the reader closes. The next method that
                // runs on the same command then starts from an empty parameter collection.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select t.* from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction where dtl.idtransactions_detail = @idLigneTransac;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                Transaction transaction = null;
                if (lecteur.Read())
                {
                    // The constructor takes ordinals 0, 1, 2, 3 and 5, the type at ordinal 6
                    // (stored as a small integer and cast to TypeDeTransaction), and the date at
                    // ordinal 7. Ordinal 4 is skipped here because it can be null and is set just
                    // below.
                    transaction = new Transaction(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3), lecteur.GetInt32(5), (Transaction.TypeDeTransaction)lecteur.GetInt16(6), lecteur.GetDateTime(7));

                    // Each nullable column is checked with IsDBNull before it is read. When the
                    // column is null, the property keeps whatever default the Transaction
                    // constructor gave it.
                    if (!lecteur.IsDBNull(4))
                        transaction.IdTypeVente = lecteur.GetInt32(4);
                    if (!lecteur.IsDBNull(8))
                        transaction.DateRequise = lecteur.GetDateTime(8);
                    if (!lecteur.IsDBNull(9))
                        transaction.StrFacture = lecteur.GetString(9);

                    if (!lecteur.IsDBNull(10))
                        transaction.ExpedieA1 = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11))
                        transaction.ExpedieA2 = lecteur.GetString(11);
                    if (!lecteur.IsDBNull(12))
                        transaction.ExpedieA3 = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13))
                        transaction.ExpedieA4 = lecteur.GetString(13);
                    if (!lecteur.IsDBNull(14))
                        transaction.ExpediePar = lecteur.GetString(14);
                    if (!lecteur.IsDBNull(15))
                        transaction.CommandeClient = lecteur.GetString(15);
                    // These flags are stored as small integers. Convert.ToBoolean turns 0 into
                    // false and any other value into true, so a stored 2 becomes true just like a
                    // 1.
                    if (!lecteur.IsDBNull(16))
                        transaction.CueilletteImprime = Convert.ToBoolean(lecteur.GetInt16(16));
                    if (!lecteur.IsDBNull(17))
                        transaction.TransportGere = Convert.ToBoolean(lecteur.GetInt16(17));
                    if (!lecteur.IsDBNull(18))
                        transaction.ProfitSurTransport = Convert.ToBoolean(lecteur.GetInt16(18));
                    if (!lecteur.IsDBNull(19))
                        transaction.IdProjetContracteur = lecteur.GetInt32(19);
                    if (!lecteur.IsDBNull(20))
                        transaction.NbrePorte = lecteur.GetInt32(20);
                    if (!lecteur.IsDBNull(21))
                        transaction.IdCommandeEnLigne = lecteur.GetInt64(21);

                    // Ordinals 22 and 24 are read without an IsDBNull check. The mapping therefore
                    // expects these columns to hold a value on every row that reaches this point.
                    transaction.IdRecevable = lecteur.GetInt32(22);

                    if (!lecteur.IsDBNull(23))
                        transaction.IdTermePaiement = lecteur.GetInt32(23);

                    transaction.IdTaxeGroupe = lecteur.GetInt32(24);

                    if (!lecteur.IsDBNull(25))
                        transaction.IdDivision = lecteur.GetInt32(25);

                    if (!lecteur.IsDBNull(26))
                        transaction.Avisera = Convert.ToBoolean(lecteur.GetInt16(26));

                    if (!lecteur.IsDBNull(27))
                        transaction.NumeroAutorisationTelnoTor = lecteur.GetString(27);

                    // The small integer is cast straight to Boutique. A C# enum cast does not
                    // check that the value is defined, so an unknown number is kept as it is.
                    transaction.BoutiqueDeLaCommandeEnLigne = (Boutique)lecteur.GetInt16(28);

                    // Unlike the flags at 16 to 18 and 26, this column is read with GetBoolean
                    // directly.
                    transaction.CommandeConfirme = lecteur.GetBoolean(29);

                    if (!lecteur.IsDBNull(30))
                        transaction.IdUsagerNotifRedirection = lecteur.GetInt32(30);
                    if (!lecteur.IsDBNull(31))
                        transaction.IdReferenceClient = lecteur.GetInt32(31);
                    // The mapping goes from ordinal 31 to ordinal 33, so the column at ordinal 32
                    // is not copied into the Transaction.
                    if (!lecteur.IsDBNull(33))
                        transaction.IdEntiteImporte = lecteur.GetInt32(33);
                    if (!lecteur.IsDBNull(34))
                        transaction.DoitSePoinconnerDansLaZoneGPS = lecteur.GetBoolean(34);
                }
                // The reader is disposed before the method returns because a MySQL connection can
                // have only one open reader at a time. Any later command on this connection
                // depends on this reader being closed first.
                lecteur.Dispose();
                commande.Parameters.Clear();

                return transaction;
            }

            /// <summary>
            /// Looks up a transaction by the text in its facture column. It returns null when
            /// nothing matches. When several rows share the same value, only the first row the
            /// server returns is mapped.
            /// </summary>
            public Transaction GetTransactionParNoFacture(MySqlCommand commande, string facture)
            {
                commande.Parameters.Add("@facture", MySqlDbType.VarChar).Value = facture;
                commande.CommandText = "select * from transactions where facture = @facture;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                Transaction transaction = null;
                if (lecteur.Read())
                {
                    // This is the same positional mapping as in GetTransactionParIdLigneTransac.
                    // Any change to the transactions column layout has to be made in all four
                    // copies.
                    transaction = new Transaction(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3), lecteur.GetInt32(5), (Transaction.TypeDeTransaction)lecteur.GetInt16(6), lecteur.GetDateTime(7));

                    if (!lecteur.IsDBNull(4))
                        transaction.IdTypeVente = lecteur.GetInt32(4);
                    if (!lecteur.IsDBNull(8))
                        transaction.DateRequise = lecteur.GetDateTime(8);
                    if (!lecteur.IsDBNull(9))
                        transaction.StrFacture = lecteur.GetString(9);

                    if (!lecteur.IsDBNull(10))
                        transaction.ExpedieA1 = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11))
                        transaction.ExpedieA2 = lecteur.GetString(11);
                    if (!lecteur.IsDBNull(12))
                        transaction.ExpedieA3 = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13))
                        transaction.ExpedieA4 = lecteur.GetString(13);
                    if (!lecteur.IsDBNull(14))
                        transaction.ExpediePar = lecteur.GetString(14);
                    if (!lecteur.IsDBNull(15))
                        transaction.CommandeClient = lecteur.GetString(15);
                    if (!lecteur.IsDBNull(16))
                        transaction.CueilletteImprime = Convert.ToBoolean(lecteur.GetInt16(16));
                    if (!lecteur.IsDBNull(17))
                        transaction.TransportGere = Convert.ToBoolean(lecteur.GetInt16(17));
                    if (!lecteur.IsDBNull(18))
                        transaction.ProfitSurTransport = Convert.ToBoolean(lecteur.GetInt16(18));
                    if (!lecteur.IsDBNull(19))
                        transaction.IdProjetContracteur = lecteur.GetInt32(19);
                    if (!lecteur.IsDBNull(20))
                        transaction.NbrePorte = lecteur.GetInt32(20);
                    if (!lecteur.IsDBNull(21))
                        transaction.IdCommandeEnLigne = lecteur.GetInt64(21);

                    transaction.IdRecevable = lecteur.GetInt32(22);

                    if (!lecteur.IsDBNull(23))
                        transaction.IdTermePaiement = lecteur.GetInt32(23);

                    transaction.IdTaxeGroupe = lecteur.GetInt32(24);

                    if (!lecteur.IsDBNull(25))
                        transaction.IdDivision = lecteur.GetInt32(25);

                    if (!lecteur.IsDBNull(26))
                        transaction.Avisera = Convert.ToBoolean(lecteur.GetInt16(26));

                    if (!lecteur.IsDBNull(27))
                        transaction.NumeroAutorisationTelnoTor = lecteur.GetString(27);

                    transaction.BoutiqueDeLaCommandeEnLigne = (Boutique)lecteur.GetInt16(28);

                    transaction.CommandeConfirme = lecteur.GetBoolean(29);

                    if (!lecteur.IsDBNull(30))
                        transaction.IdUsagerNotifRedirection = lecteur.GetInt32(30);
                    if (!lecteur.IsDBNull(31))
                        transaction.IdReferenceClient = lecteur.GetInt32(31);
                    if (!lecteur.IsDBNull(33))
                        transaction.IdEntiteImporte = lecteur.GetInt32(33);
                    if (!lecteur.IsDBNull(34))
                        transaction.DoitSePoinconnerDansLaZoneGPS = lecteur.GetBoolean(34);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return transaction;
            }

            /// <summary>
            /// Returns one Transaction for each distinct transaction that has at least one detail
            /// line in the given multi-transaction. It returns an empty list when the
            /// multi-transaction has no lines.
            /// </summary>
            public List<Transaction> GetTransactionsParIdMultiTransaction(MySqlCommand commande, int idMultiTransaction)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idMultiTransaction;
                // The query goes from multi-transaction detail to transaction line to transaction
                // header. The GROUP BY on dtlTr.idtransaction collapses lines that belong to the
                // same header. For example, three lines from transaction 10 and one line from
                // transaction 11 give two rows, one for transaction 10 and one for transaction 11,
                // instead of four rows.
                commande.CommandText = "select t.* from facturation_multitransaction_detail as dtl join transactions_detail as dtlTr on dtlTr.idtransactions_detail = dtl.idlignetransaction join transactions as t on t.idtransactions = dtlTr.idtransaction where dtl.idmultitransaction = @id group by dtlTr.idtransaction;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                List<Transaction> lstTransactions = new List<Transaction>();
                while (lecteur.Read())
                {
                    // This is the same column mapping as the single-row lookups, applied here to
                    // every row the reader returns.
                    Transaction transaction = new Transaction(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3), lecteur.GetInt32(5), (Transaction.TypeDeTransaction)lecteur.GetInt16(6), lecteur.GetDateTime(7));

                    if (!lecteur.IsDBNull(4))
                        transaction.IdTypeVente = lecteur.GetInt32(4);
                    if (!lecteur.IsDBNull(8))
                        transaction.DateRequise = lecteur.GetDateTime(8);
                    if (!lecteur.IsDBNull(9))
                        transaction.StrFacture = lecteur.GetString(9);

                    if (!lecteur.IsDBNull(10))
                        transaction.ExpedieA1 = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11))
                        transaction.ExpedieA2 = lecteur.GetString(11);
                    if (!lecteur.IsDBNull(12))
                        transaction.ExpedieA3 = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13))
                        transaction.ExpedieA4 = lecteur.GetString(13);
                    if (!lecteur.IsDBNull(14))
                        transaction.ExpediePar = lecteur.GetString(14);
                    if (!lecteur.IsDBNull(15))
                        transaction.CommandeClient = lecteur.GetString(15);
                    if (!lecteur.IsDBNull(16))
                        transaction.CueilletteImprime = Convert.ToBoolean(lecteur.GetInt16(16));
                    if (!lecteur.IsDBNull(17))
                        transaction.TransportGere = Convert.ToBoolean(lecteur.GetInt16(17));
                    if (!lecteur.IsDBNull(18))
                        transaction.ProfitSurTransport = Convert.ToBoolean(lecteur.GetInt16(18));
                    if (!lecteur.IsDBNull(19))
                        transaction.IdProjetContracteur = lecteur.GetInt32(19);
                    if (!lecteur.IsDBNull(20))
                        transaction.NbrePorte = lecteur.GetInt32(20);
                    if (!lecteur.IsDBNull(21))
                        transaction.IdCommandeEnLigne = lecteur.GetInt64(21);

                    transaction.IdRecevable = lecteur.GetInt32(22);

                    if (!lecteur.IsDBNull(23))
                        transaction.IdTermePaiement = lecteur.GetInt32(23);

                    transaction.IdTaxeGroupe = lecteur.GetInt32(24);

                    if (!lecteur.IsDBNull(25))
                        transaction.IdDivision = lecteur.GetInt32(25);

                    if (!lecteur.IsDBNull(26))
                        transaction.Avisera = Convert.ToBoolean(lecteur.GetInt16(26));

                    if (!lecteur.IsDBNull(27))
                        transaction.NumeroAutorisationTelnoTor = lecteur.GetString(27);

                    transaction.BoutiqueDeLaCommandeEnLigne = (Boutique)lecteur.GetInt16(28);

                    transaction.CommandeConfirme = lecteur.GetBoolean(29);

                    if (!lecteur.IsDBNull(30))
                        transaction.IdUsagerNotifRedirection = lecteur.GetInt32(30);
                    if (!lecteur.IsDBNull(31))
                        transaction.IdReferenceClient = lecteur.GetInt32(31);
                    if (!lecteur.IsDBNull(33))
                        transaction.IdEntiteImporte = lecteur.GetInt32(33);
                    if (!lecteur.IsDBNull(34))
                        transaction.DoitSePoinconnerDansLaZoneGPS = lecteur.GetBoolean(34);

                    lstTransactions.Add(transaction);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return lstTransactions;
            }

            /// <summary>
            /// Lists every transaction of the client whose type_transaction equals the bonDeVente
            /// value. It returns an empty list when the client has none.
            /// </summary>
            public List<Transaction> GetLstBonsDeVenteParClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // The enum is converted to int so that the value sent matches the small-integer
                // type_transaction column.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Transaction.TypeDeTransaction.bonDeVente;
                commande.CommandText = "select * from transactions where idclient = @idClient and type_transaction = @type;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                List<Transaction> lstTransactions = new List<Transaction>();
                while (lecteur.Read())
                {
                    // This is the same positional mapping of the transactions columns as in the
                    // three other methods.
                    Transaction transaction = new Transaction(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3), lecteur.GetInt32(5), (Transaction.TypeDeTransaction)lecteur.GetInt16(6), lecteur.GetDateTime(7));

                    if (!lecteur.IsDBNull(4))
                        transaction.IdTypeVente = lecteur.GetInt32(4);
                    if (!lecteur.IsDBNull(8))
                        transaction.DateRequise = lecteur.GetDateTime(8);
                    if (!lecteur.IsDBNull(9))
                        transaction.StrFacture = lecteur.GetString(9);

                    if (!lecteur.IsDBNull(10))
                        transaction.ExpedieA1 = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11))
                        transaction.ExpedieA2 = lecteur.GetString(11);
                    if (!lecteur.IsDBNull(12))
                        transaction.ExpedieA3 = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13))
                        transaction.ExpedieA4 = lecteur.GetString(13);
                    if (!lecteur.IsDBNull(14))
                        transaction.ExpediePar = lecteur.GetString(14);
                    if (!lecteur.IsDBNull(15))
                        transaction.CommandeClient = lecteur.GetString(15);
                    if (!lecteur.IsDBNull(16))
                        transaction.CueilletteImprime = Convert.ToBoolean(lecteur.GetInt16(16));
                    if (!lecteur.IsDBNull(17))
                        transaction.TransportGere = Convert.ToBoolean(lecteur.GetInt16(17));
                    if (!lecteur.IsDBNull(18))
                        transaction.ProfitSurTransport = Convert.ToBoolean(lecteur.GetInt16(18));
                    if (!lecteur.IsDBNull(19))
                        transaction.IdProjetContracteur = lecteur.GetInt32(19);
                    if (!lecteur.IsDBNull(20))
                        transaction.NbrePorte = lecteur.GetInt32(20);
                    if (!lecteur.IsDBNull(21))
                        transaction.IdCommandeEnLigne = lecteur.GetInt64(21);

                    transaction.IdRecevable = lecteur.GetInt32(22);

                    if (!lecteur.IsDBNull(23))
                        transaction.IdTermePaiement = lecteur.GetInt32(23);

                    transaction.IdTaxeGroupe = lecteur.GetInt32(24);

                    if (!lecteur.IsDBNull(25))
                        transaction.IdDivision = lecteur.GetInt32(25);

                    if (!lecteur.IsDBNull(26))
                        transaction.Avisera = Convert.ToBoolean(lecteur.GetInt16(26));

                    if (!lecteur.IsDBNull(27))
                        transaction.NumeroAutorisationTelnoTor = lecteur.GetString(27);

                    transaction.BoutiqueDeLaCommandeEnLigne = (Boutique)lecteur.GetInt16(28);

                    transaction.CommandeConfirme = lecteur.GetBoolean(29);

                    if (!lecteur.IsDBNull(30))
                        transaction.IdUsagerNotifRedirection = lecteur.GetInt32(30);
                    if (!lecteur.IsDBNull(31))
                        transaction.IdReferenceClient = lecteur.GetInt32(31);
                    if (!lecteur.IsDBNull(33))
                        transaction.IdEntiteImporte = lecteur.GetInt32(33);
                    if (!lecteur.IsDBNull(34))
                        transaction.DoitSePoinconnerDansLaZoneGPS = lecteur.GetBoolean(34);

                    lstTransactions.Add(transaction);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return lstTransactions;
            }

            /// <summary>
            /// Returns the reference column of one transaction, or 0 when no transaction has that
            /// id. A caller cannot tell a missing transaction apart from a stored reference of 0.
            /// </summary>
            public int GetReferenceParTransac(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select reference from transactions where idtransactions = @idTransac;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                int reference = 0;
                if (lecteur.Read())
                    reference = lecteur.GetInt32(0);
                lecteur.Dispose();
                commande.Parameters.Clear();

                return reference;
            }

            /// <summary>
            /// Does the same as GetReferenceParTransac, but reaches the header through one of its
            /// detail lines. It also returns 0 when the line is not found.
            /// </summary>
            public int GetReferenceParIdLigneTransaction(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select t.reference from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction where dtl.idtransactions_detail = @idLigneTransac;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                int reference = 0;
                if (lecteur.Read())
                    reference = lecteur.GetInt32(0);
                lecteur.Dispose();
                commande.Parameters.Clear();

                return reference;
            }

            /// <summary>
            /// Returns the idsuccursale of the transaction, or 0 when no transaction has that id.
            /// </summary>
            public int GetIdSuccursaleParTransac(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select idsuccursale from transactions where idtransactions = @idTransac;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                int idSuccursale = 0;
                if (lecteur.Read())
                    idSuccursale = lecteur.GetInt32(0);
                lecteur.Dispose();
                commande.Parameters.Clear();

                return idSuccursale;
            }

            /// <summary>
            /// Works in the opposite direction from GetReferenceParTransac. If several transactions
            /// share the reference, the id of the first row returned is used. It returns 0 when
            /// there is no match.
            /// </summary>
            public int GetIdTransacParRef(MySqlCommand commande, int reference)
            {
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.CommandText = "select idtransactions from transactions where reference = @ref;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                int idTransac = 0;
                if (lecteur.Read())
                    idTransac = lecteur.GetInt32(0);
                lecteur.Dispose();
                commande.Parameters.Clear();

                return idTransac;
            }

            /// <summary>
            /// Answers whether any detail line of the transaction has at least one row in
            /// transactions_priorite. HasRows is checked without calling Read. LIMIT 1 lets the
            /// server stop after the first match, because only the presence of a row matters.
            /// </summary>
            public bool TransactionAvecReserve(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The transaction filter sits in the ON clause of an inner join. That filters the
                // same rows a WHERE clause would.
                commande.CommandText = "select p.idtransactions_priorite from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idtransaction = @idTransac limit 1;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                bool aReserve = lecteur.HasRows;
                lecteur.Dispose();
                commande.Parameters.Clear();

                return aReserve;
            }

            /// <summary>
            /// Reports whether the invoice row linked to the transaction has the forfaitaire type.
            /// If the transaction has several invoice rows, only one of them is examined. Without
            /// ORDER BY, the server decides which row comes first.
            /// </summary>
            public bool EstForfaitaire(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select type from transactions_facture where idtransaction = @idTransac limit 1;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                // Starting from globale means a transaction with no invoice row yields false, not
                // an error.
                Transaction.Facture.TypeDeFacture type = Transaction.Facture.TypeDeFacture.globale;
                bool forfaitaire = false;

                if (lecteur.Read())
                    type = (Transaction.Facture.TypeDeFacture)lecteur.GetInt16(0);

                if (type == Transaction.Facture.TypeDeFacture.forfaitaire)
                    forfaitaire = true;

                lecteur.Dispose();
                commande.Parameters.Clear();

                return forfaitaire;
            }

            /// <summary>
            /// Reports whether the transaction belongs to a multi-transaction invoice that has not
            /// been reversed and whose type is percentage multi-billing, quantity multi-billing or
            /// forfaitaire.
            /// </summary>
            public bool EstMultiFacturation(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The first branch finds the multi-transaction through the transaction's detail
                // lines. The second branch matches the transaction directly on mt.idtransaction.
                // Both branches skip invoices whose renverse column is set. In MySQL a trailing
                // LIMIT on an unparenthesised UNION applies to the whole union, so at most one
                // type is read. For example, if both branches match, the method gets one of the
                // two types, not both.
                commande.CommandText = "select f.type from transactions_facture as f join facturation_multitransaction_detail as mt on mt.idmultitransaction = f.idmultitransaction join transactions_detail as dtl on dtl.idtransactions_detail = mt.idlignetransaction and dtl.idtransaction = @idTransac where f.renverse is null " +
                    "union all " +
                    "select f.type from transactions_facture as f join facturation_multitransaction_detail as mt on mt.idmultitransaction = f.idmultitransaction and mt.idtransaction = @idTransac where f.renverse is null limit 1;";

                MySqlDataReader lecteur = commande.ExecuteReader();

                Transaction.Facture.TypeDeFacture type = Transaction.Facture.TypeDeFacture.globale;
                bool multiFacturation = false;

                if (lecteur.Read())
                    type = (Transaction.Facture.TypeDeFacture)lecteur.GetInt16(0);

                // Because forfaitaire is counted here, a transaction whose multi-transaction
                // invoice is forfaitaire returns true from this method. EstForfaitaire looks at
                // transactions_facture.idtransaction instead of the multi-transaction tables.
                if (type == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage || type == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite || type == Transaction.Facture.TypeDeFacture.forfaitaire)
                    multiFacturation = true;

                lecteur.Dispose();
                commande.Parameters.Clear();

                return multiFacturation;
            }
        }
    }
}
