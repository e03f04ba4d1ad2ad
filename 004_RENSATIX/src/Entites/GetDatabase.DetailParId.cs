/*
 * Loads rows of the transactions_detail table into Transaction.Detail objects, inside the nested
 * Facturation part of GetDatabase. Each method opens its own Connexion, binds typed parameters on
 * that connection's MySqlCommand, runs one select, maps columns by ordinal position, then closes
 * the connection and clears the parameters before returning. The mapping depends on the column
 * order that select * returns: ordinals 0, 1 and 8 are read as required integers, ordinals 19, 26
 * and 27 as required small integers turned into booleans, and the other columns are assigned only
 * when not NULL. One method returns a list; the others return the first row read, or null when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ionic.Zip;
using MySqlConnector;
using System.Data;
using static RENSATIX.Entites.Facture;
using static RENSATIX.Entites.Fournisseur;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Stock;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns every detail line of product idProd whose quantities in
            /// transactions_priorite add up to more than zero, for example priorities 2 and 1 (sum
            /// 3) are kept while 3 and -3 (sum 0) are dropped; an empty list comes back when
            /// nothing qualifies.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailReserveParProduit(int idProd, string? database = null, string? address = null)
            {
                using Connexion MySQLConnexion = new Connexion(database, address);
                // The command belongs to the Connexion, so the parameters added here stay bound to
                // it until the Clear call at the end of the method.
                MySqlCommand cmd = MySQLConnexion.MySqlCommande;

                cmd.Parameters.Add(new MySqlParameter("@idProd", MySqlDbType.Int32)).Value = idProd;

                // The correlated subquery sums priorities per line, and ifnull turns a line with
                // no priority rows at all into 0, which the > 0 test then excludes.
                cmd.CommandText = "select * from transactions_detail as dtl " +
                    "where dtl.idproduit = @idProd " +
                    "and ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0) > 0;";
                cmd.Connection.Open();
                MySqlDataReader Reader = cmd.ExecuteReader();
                List<Transaction.Detail> LstDetail = new List<Transaction.Detail>();


                while (Reader.Read())
                {
                    // Ordinal 2 may be NULL, in which case null rather than 0 is passed to the
                    // constructor.
                    int? idFacture = null;
                    if (!Reader.IsDBNull(2))
                        idFacture = Reader.GetInt32(2);

                    // Ordinals 0, 1 and 8 go to the constructor through GetInt32 with no NULL
                    // check, so a NULL in any of them throws here.
                    Transaction.Detail T = new Transaction.Detail(Reader.GetInt32(0), Reader.GetInt32(1), idFacture, Reader.GetInt32(8));
                    if (!Reader.IsDBNull(3))
                        T.IdProduit = Reader.GetInt32(3);

                    if (!Reader.IsDBNull(4))
                        T.IdStock = Reader.GetInt32(4);

                    if (!Reader.IsDBNull(5))
                        T.IdFournisseur = Reader.GetInt32(5);

                    if (!Reader.IsDBNull(6))
                        T.IdUniteMesure = Reader.GetInt32(6);

                    if (!Reader.IsDBNull(7))
                        T.IdGroupe = Reader.GetInt32(7);

                    // Numeric columns are read with GetDecimal; when a column is NULL the property
                    // is simply left untouched.
                    if (!Reader.IsDBNull(9))
                        T.QteVendue = Reader.GetDecimal(9);

                    if (!Reader.IsDBNull(10))
                        T.QteExpedie = Reader.GetDecimal(10);

                    if (!Reader.IsDBNull(11))
                        T.Cout = Reader.GetDecimal(11);

                    if (!Reader.IsDBNull(12))
                        T.Prix = Reader.GetDecimal(12);

                    if (!Reader.IsDBNull(13))
                        T.Escompte = Reader.GetDecimal(13);

                    if (!Reader.IsDBNull(14))
                        T.Description = Reader.GetString(14);

                    if (!Reader.IsDBNull(15))
                        T.Piece = Reader.GetString(15);

                    if (!Reader.IsDBNull(16))
                        T.Note = Reader.GetString(16);

                    if (!Reader.IsDBNull(17))
                        T.ProvisionTransport = Reader.GetDecimal(17);

                    // Ordinal 19 is read as a 16-bit integer with no NULL check: 0 gives false and
                    // any other value gives true, while a NULL throws. Ordinal 18 is not read in
                    // this method, so CommentaireProfitabilite is not set on the list items.
                    T.CoutGeler = Convert.ToBoolean(Reader.GetInt16(19));

                    if (!Reader.IsDBNull(20))
                        T.Budget = Reader.GetDecimal(20);

                    if (!Reader.IsDBNull(21))
                        T.IdTransactionEnsemble = Reader.GetInt32(21);

                    if (!Reader.IsDBNull(22))
                        T.PrixRegulier = Reader.GetDecimal(22);

                    #region "statut de la commande"
                    // The short is cast straight to the StatutCommande enum, so a stored number
                    // with no matching enum member is kept as that number, not rejected.
                    if (!Reader.IsDBNull(23))
                        T.StatutDeLaCommande = (Transaction.Detail.StatutCommande)Reader.GetInt16(23);

                    if (!Reader.IsDBNull(24))
                        T.DateExpedition = Reader.GetDateTime(24);
                    #endregion

                    // Ordinals 26 and 27 follow the same 0/non-zero rule as ordinal 19; ordinal 25
                    // is never read.
                    T.RetenueContractuelle = Convert.ToBoolean(Reader.GetInt16(26));

                    T.EstUneDepense = Convert.ToBoolean(Reader.GetInt16(27));

                    if (!Reader.IsDBNull(28))
                        T.SurchargeAchat = Reader.GetDecimal(28);

                    LstDetail.Add(T);
                }


                // Closing the connection and clearing the parameters leaves the command with
                // nothing bound; the using declaration then disposes the Connexion when the method
                // returns.
                MySQLConnexion.MySqlCommande.Connection.Close();
                MySQLConnexion.MySqlCommande.Parameters.Clear();

                return LstDetail;
            }

            /// <summary>
            /// Reads one detail line by its id, with optional database, address, port, user and
            /// password passed on to Connexion along with true. The declared return type is not
            /// nullable, but null is returned when no row matches.
            /// </summary>
            public Transaction.Detail GetDetailParId(int idLigneTransac, string? database = null, string? address = null, int port = 0, string? user = null, string? pwd = null)
            {
                using Connexion MySQLConnexion = new Connexion(database, address, true, port, user, pwd);
                MySqlCommand cmd = MySQLConnexion.MySqlCommande;
                cmd.Parameters.Add(new MySqlParameter("@idLigneTransac", MySqlDbType.Int32)).Value = idLigneTransac;
                cmd.CommandText = "select * from transactions_detail where idtransactions_detail = @idLigneTransac;";

                cmd.Connection.Open();
                MySqlDataReader Reader = cmd.ExecuteReader();
                Transaction.Detail? T = null;
                // Only the first row is read; any further matching rows are ignored.
                if (Reader.Read())
                {
                    int? idFacture = null;
                    if (!Reader.IsDBNull(2))
                        idFacture = Reader.GetInt32(2);

                    T = new Transaction.Detail(Reader.GetInt32(0), Reader.GetInt32(1), idFacture, Reader.GetInt32(8));

                    if (!Reader.IsDBNull(3))
                        T.IdProduit = Reader.GetInt32(3);

                    if (!Reader.IsDBNull(4))
                        T.IdStock = Reader.GetInt32(4);

                    if (!Reader.IsDBNull(5))
                        T.IdFournisseur = Reader.GetInt32(5);

                    if (!Reader.IsDBNull(6))
                        T.IdUniteMesure = Reader.GetInt32(6);

                    if (!Reader.IsDBNull(7))
                        T.IdGroupe = Reader.GetInt32(7);

                    if (!Reader.IsDBNull(9))
                        T.QteVendue = Reader.GetDecimal(9);

                    if (!Reader.IsDBNull(10))
                        T.QteExpedie = Reader.GetDecimal(10);

                    if (!Reader.IsDBNull(11))
                        T.Cout = Reader.GetDecimal(11);

                    if (!Reader.IsDBNull(12))
                        T.Prix = Reader.GetDecimal(12);

                    if (!Reader.IsDBNull(13))
                        T.Escompte = Reader.GetDecimal(13);

                    if (!Reader.IsDBNull(14))
                        T.Description = Reader.GetString(14);

                    if (!Reader.IsDBNull(15))
                        T.Piece = Reader.GetString(15);

                    if (!Reader.IsDBNull(16))
                        T.Note = Reader.GetString(16);

                    if (!Reader.IsDBNull(17))
                        T.ProvisionTransport = Reader.GetDecimal(17);

                    // Unlike the list reader, this method also fills CommentaireProfitabilite from
                    // ordinal 18.
                    if (!Reader.IsDBNull(18))
                        T.CommentaireProfitabilite = Reader.GetString(18);

                    T.CoutGeler = Convert.ToBoolean(Reader.GetInt16(19));

                    if (!Reader.IsDBNull(20))
                        T.Budget = Reader.GetDecimal(20);

                    if (!Reader.IsDBNull(21))
                        T.IdTransactionEnsemble = Reader.GetInt32(21);

                    if (!Reader.IsDBNull(22))
                        T.PrixRegulier = Reader.GetDecimal(22);


                    #region "statut de la commande"

                    if (!Reader.IsDBNull(23))
                        T.StatutDeLaCommande = (Transaction.Detail.StatutCommande)Reader.GetInt16(23);

                    if (!Reader.IsDBNull(24))
                        T.DateExpedition = Reader.GetDateTime(24);
                    #endregion

                    T.RetenueContractuelle = Convert.ToBoolean(Reader.GetInt16(26));

                    T.EstUneDepense = Convert.ToBoolean(Reader.GetInt16(27));

                    if (!Reader.IsDBNull(28))
                        T.SurchargeAchat = Reader.GetDecimal(28);

                }

                MySQLConnexion.MySqlCommande.Connection.Close();
                MySQLConnexion.MySqlCommande.Parameters.Clear();

                // T is still null here if Read returned false.
                return T;
            }

            /// <summary>
            /// Looks up the contractual retention of invoice idFacture, taken either from a flagged
            /// detail line or from a fixed-charge row of the retention type, and builds a partial
            /// Transaction.Detail from the first row returned, or returns null.
            /// </summary>
            public Transaction.Detail GetRetenueParFacture(int idFacture)
            {
                using Connexion MySQLConnexion = new Connexion(true);
                // Uses the Connexion(true) constructor, so no database or address can be chosen by
                // the caller.
                MySqlCommand cmd = MySQLConnexion.MySqlCommande;
                cmd.Parameters.Add(new MySqlParameter("@idFact", MySqlDbType.Int32)).Value = idFacture;
                // The charge type is bound as the integer value of
                // Transaction.Forfaitaire.Type.retenueContractuelle so it compares with the
                // numeric type column.
                cmd.Parameters.Add("@type", DbType.Int32).Value = (int)Transaction.Forfaitaire.Type.retenueContractuelle;
                // Both halves of the union return the same six columns. Rows from
                // transactions_forfaitaire get 0 for both ids, negated amounts and a quantity of
                // -1; a charge with cout 100 and prix 120 is read as Cout -100, Prix -120,
                // QteVendue -1. With union all and no ORDER BY, the query does not fix which half
                // supplies the first row.
                cmd.CommandText = "select idtransactions_detail, idtransaction, description, cout, prix, qte_vendue from transactions_detail where retenue_contractuelle = 1 and idfacture = @idFact " +
                    "union all select 0, 0, description, cout * -1, prix * -1, -1 from transactions_forfaitaire where idtransactions_facture = @idFact and type = @type;";

                cmd.Connection.Open();
                MySqlDataReader Reader = cmd.ExecuteReader();
                Transaction.Detail? T = null;
                if (Reader.Read())
                {
                    // The invoice id comes from the argument rather than from a column, and the
                    // constructor's fourth argument is fixed at 0 because this query has no
                    // ordinal 8.
                    T = new Transaction.Detail(Reader.GetInt32(0), Reader.GetInt32(1), idFacture, 0);

                    // Ordinals here refer to the six columns of the union select, not to the full
                    // table layout used by the other methods.
                    if (!Reader.IsDBNull(2))
                        T.Description = Reader.GetString(2);

                    if (!Reader.IsDBNull(3))
                        T.Cout = Reader.GetDecimal(3);

                    if (!Reader.IsDBNull(4))
                        T.Prix = Reader.GetDecimal(4);

                    if (!Reader.IsDBNull(5))
                        T.QteVendue = Reader.GetDecimal(5);
                }

                MySQLConnexion.MySqlCommande.Connection.Close();
                MySQLConnexion.MySqlCommande.Parameters.Clear();

                return T;
            }

            /// <summary>
            /// Returns the detail line for product idproduit inside transaction idtransaction, or
            /// null. With no limit and no ordering, if the transaction holds several lines for that
            /// product only the first one the server returns is mapped.
            /// </summary>
            public Transaction.Detail GetDetailParIdProduitEtTransac(int idproduit, int idtransaction, string? database = null, string? address = null)
            {
                using Connexion MySQLConnexion = new Connexion(database, address);
                MySqlCommand cmd = MySQLConnexion.MySqlCommande;
                cmd.Parameters.Add(new MySqlParameter("@idproduit", MySqlDbType.Int32)).Value = idproduit;
                cmd.Parameters.Add(new MySqlParameter("@idtransac", MySqlDbType.Int32)).Value = idtransaction;
                cmd.CommandText = "select * from transactions_detail where idproduit = @idproduit and idtransaction = @idtransac;";

                cmd.Connection.Open();
                MySqlDataReader Reader = cmd.ExecuteReader();
                // The mapping below matches GetDetailParId column for column, including ordinal
                // 18.
                Transaction.Detail? T = null;
                if (Reader.Read())
                {
                    int? idFacture = null;
                    if (!Reader.IsDBNull(2))
                        idFacture = Reader.GetInt32(2);

                    T = new Transaction.Detail(Reader.GetInt32(0), Reader.GetInt32(1), idFacture, Reader.GetInt32(8));

                    if (!Reader.IsDBNull(3))
                        T.IdProduit = Reader.GetInt32(3);

                    if (!Reader.IsDBNull(4))
                        T.IdStock = Reader.GetInt32(4);

                    if (!Reader.IsDBNull(5))
                        T.IdFournisseur = Reader.GetInt32(5);

                    if (!Reader.IsDBNull(6))
                        T.IdUniteMesure = Reader.GetInt32(6);

                    if (!Reader.IsDBNull(7))
                        T.IdGroupe = Reader.GetInt32(7);

                    if (!Reader.IsDBNull(9))
                        T.QteVendue = Reader.GetDecimal(9);

                    if (!Reader.IsDBNull(10))
                        T.QteExpedie = Reader.GetDecimal(10);

                    if (!Reader.IsDBNull(11))
                        T.Cout = Reader.GetDecimal(11);

                    if (!Reader.IsDBNull(12))
                        T.Prix = Reader.GetDecimal(12);

                    if (!Reader.IsDBNull(13))
                        T.Escompte = Reader.GetDecimal(13);

                    if (!Reader.IsDBNull(14))
                        T.Description = Reader.GetString(14);

                    if (!Reader.IsDBNull(15))
                        T.Piece = Reader.GetString(15);

                    if (!Reader.IsDBNull(16))
                        T.Note = Reader.GetString(16);

                    if (!Reader.IsDBNull(17))
                        T.ProvisionTransport = Reader.GetDecimal(17);

                    if (!Reader.IsDBNull(18))
                        T.CommentaireProfitabilite = Reader.GetString(18);

                    T.CoutGeler = Convert.ToBoolean(Reader.GetInt16(19));

                    if (!Reader.IsDBNull(20))
                        T.Budget = Reader.GetDecimal(20);

                    if (!Reader.IsDBNull(21))
                        T.IdTransactionEnsemble = Reader.GetInt32(21);

                    if (!Reader.IsDBNull(22))
                        T.PrixRegulier = Reader.GetDecimal(22);

                    #region "statut de la commande"
                    if (!Reader.IsDBNull(23))
                        T.StatutDeLaCommande = (Transaction.Detail.StatutCommande)Reader.GetInt16(23);

                    if (!Reader.IsDBNull(24))
                        T.DateExpedition = Reader.GetDateTime(24);
                    #endregion

                    // A NULL in ordinal 26 or 27 throws, because GetInt16 is called without an
                    // IsDBNull check.
                    T.RetenueContractuelle = Convert.ToBoolean(Reader.GetInt16(26));
                    T.EstUneDepense = Convert.ToBoolean(Reader.GetInt16(27));

                    if (!Reader.IsDBNull(28))
                        T.SurchargeAchat = Reader.GetDecimal(28);
                }

                // Closes and clears the command the same way as the other readers, before the
                // using declaration disposes the Connexion.
                MySQLConnexion.MySqlCommande.Connection.Close();
                MySQLConnexion.MySqlCommande.Parameters.Clear();

                return T;
            }

            /// <summary>
            /// Returns the detail line for stock item idstock inside transaction idtransaction, or
            /// null. Here limit 1 makes the server send at most one row, though without ORDER BY
            /// the query does not decide which line is chosen when several match.
            /// </summary>
            public Transaction.Detail GetDetailParIdStockEtTransac(int idstock, int idtransaction, string? database = null, string? address = null)
            {
                using Connexion MySQLConnexion = new Connexion(database, address);
                MySqlCommand cmd = MySQLConnexion.MySqlCommande;
                cmd.Parameters.Add(new MySqlParameter("@idstock", MySqlDbType.Int32)).Value = idstock;
                cmd.Parameters.Add(new MySqlParameter("@idtransac", MySqlDbType.Int32)).Value = idtransaction;
                cmd.CommandText = "select * from transactions_detail where idstock = @idstock and idtransaction = @idtransac limit 1;";

                cmd.Connection.Open();
                MySqlDataReader Reader = cmd.ExecuteReader();
                Transaction.Detail? T = null;
                if (Reader.Read())
                {
                    
                    int? idFacture = null;
                    if (!Reader.IsDBNull(2))
                        idFacture = Reader.GetInt32(2);

                    // The constructor gets the same ordinals as in the other full-row readers, so
                    // any change to the table's column order has to be made in every one of these
                    // methods.
                    T = new Transaction.Detail(Reader.GetInt32(0), Reader.GetInt32(1), idFacture, Reader.GetInt32(8));

                    if (!Reader.IsDBNull(3))
                        T.IdProduit = Reader.GetInt32(3);

                    if (!Reader.IsDBNull(4))
                        T.IdStock = Reader.GetInt32(4);

                    if (!Reader.IsDBNull(5))
                        T.IdFournisseur = Reader.GetInt32(5);

                    if (!Reader.IsDBNull(6))
                        T.IdUniteMesure = Reader.GetInt32(6);

                    if (!Reader.IsDBNull(7))
                        T.IdGroupe = Reader.GetInt32(7);

                    if (!Reader.IsDBNull(9))
                        T.QteVendue = Reader.GetDecimal(9);

                    if (!Reader.IsDBNull(10))
                        T.QteExpedie = Reader.GetDecimal(10);

                    if (!Reader.IsDBNull(11))
                        T.Cout = Reader.GetDecimal(11);

                    if (!Reader.IsDBNull(12))
                        T.Prix = Reader.GetDecimal(12);

                    if (!Reader.IsDBNull(13))
                        T.Escompte = Reader.GetDecimal(13);

                    if (!Reader.IsDBNull(14))
                        T.Description = Reader.GetString(14);

                    if (!Reader.IsDBNull(15))
                        T.Piece = Reader.GetString(15);

                    if (!Reader.IsDBNull(16))
                        T.Note = Reader.GetString(16);

                    if (!Reader.IsDBNull(17))
                        T.ProvisionTransport = Reader.GetDecimal(17);

                    if (!Reader.IsDBNull(18))
                        T.CommentaireProfitabilite = Reader.GetString(18);

                    // Same 0/non-zero conversion as the other readers, and a NULL in ordinal 19
                    // throws.
                    T.CoutGeler = Convert.ToBoolean(Reader.GetInt16(19));

                    if (!Reader.IsDBNull(20))
                        T.Budget = Reader.GetDecimal(20);

                    if (!Reader.IsDBNull(21))
                        T.IdTransactionEnsemble = Reader.GetInt32(21);

                    if (!Reader.IsDBNull(22))
                        T.PrixRegulier = Reader.GetDecimal(22);


                    #region "statut de la commande"
                    // As above, an undefined status number is cast without a check.
                    if (!Reader.IsDBNull(23))
                        T.StatutDeLaCommande = (Transaction.Detail.StatutCommande)Reader.GetInt16(23);

                    if (!Reader.IsDBNull(24))
                        T.DateExpedition = Reader.GetDateTime(24);
                    #endregion

                    T.RetenueContractuelle = Convert.ToBoolean(Reader.GetInt16(26));

                    T.EstUneDepense = Convert.ToBoolean(Reader.GetInt16(27));

                    if (!Reader.IsDBNull(28))
                        T.SurchargeAchat = Reader.GetDecimal(28);
                }

                MySQLConnexion.MySqlCommande.Connection.Close();
                MySQLConnexion.MySqlCommande.Parameters.Clear();

                // Null when no row matched, despite the non-nullable return type.
                return T;
            }
        }
    }
}
