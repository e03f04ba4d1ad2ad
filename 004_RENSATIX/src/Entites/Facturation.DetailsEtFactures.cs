/*
 * Reads and updates transaction detail lines and invoices in a MySQL database through a
 * MySqlCommand supplied by the caller. Every method follows the same sequence: add named
 * parameters to the command, set CommandText, execute it, map the first row or each row by column
 * position into Transaction.Detail, DetailFournisseur or Facture objects, dispose the reader, then
 * clear the parameters so the same command can serve the next call. The caller owns the command
 * and its connection; nothing here opens, closes or disposes them. Rows are mapped by column
 * ordinal, so the table column order must match the indexes used in each method.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{

    public partial class GetDatabase2
    {
        public partial class Facturation
        {

            /// <summary>
            /// Returns the detail line for a product within one transaction, or null when no row
            /// matches. If several rows match, only the first one the server returns is mapped.
            /// Columns are read by position from select *, so adding, removing or reordering
            /// columns in transactions_detail shifts every index below.
            /// </summary>
            public Transaction.Detail GetDetailParIdProduitEtTransac(MySqlConnector.MySqlCommand commande, int idproduit, int idtransaction)
            {
                // Each placeholder in the SQL text needs a parameter added under the same name
                // before the command runs. The discard only swallows the value of the chained
                // assignment.
                _ = commande.Parameters.Add("@idproduit", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                _ = commande.Parameters.Add("@idtransac", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                commande.CommandText = "select * from transactions_detail where idproduit = @idproduit and idtransaction = @idtransac;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                Transaction.Detail detail = null;
                if (leitor.Read())
                {
                    // Column 2 may be NULL and is passed to the constructor as a null int?.
                    // Columns 0, 1 and 8 are read without a NULL check, so a NULL in any of them
                    // throws here.
                    int? propIdGroupe = leitor.IsDBNull(2) ? (int?)null : leitor.GetInt32(2);
                    detail = new Transaction.Detail(leitor.GetInt32(0), leitor.GetInt32(1), propIdGroupe, leitor.GetInt32(8));
                    // Optional columns are assigned only when non-NULL. Otherwise the property
                    // keeps whatever value the constructor gave it.
                    if (!leitor.IsDBNull(3))
                        detail.IdProduit = leitor.GetInt32(3);
                    if (!leitor.IsDBNull(4))
                        detail.IdStock = leitor.GetInt32(4);
                    if (!leitor.IsDBNull(5))
                        detail.IdFournisseur = leitor.GetInt32(5);
                    if (!leitor.IsDBNull(6))
                        detail.IdUniteMesure = leitor.GetInt32(6);
                    if (!leitor.IsDBNull(7))
                        detail.IdGroupe = leitor.GetInt32(7);
                    if (!leitor.IsDBNull(9))
                        detail.QteVendue = leitor.GetDecimal(9);
                    if (!leitor.IsDBNull(10))
                        detail.QteExpedie = leitor.GetDecimal(10);
                    if (!leitor.IsDBNull(11))
                        detail.Cout = leitor.GetDecimal(11);
                    if (!leitor.IsDBNull(12))
                        detail.Prix = leitor.GetDecimal(12);
                    if (!leitor.IsDBNull(13))
                        detail.Escompte = leitor.GetDecimal(13);
                    if (!leitor.IsDBNull(14))
                        detail.Description = leitor.GetString(14);
                    if (!leitor.IsDBNull(15))
                        detail.Piece = leitor.GetString(15);
                    if (!leitor.IsDBNull(16))
                        detail.Note = leitor.GetString(16);
                    if (!leitor.IsDBNull(17))
                        detail.ProvisionTransport = leitor.GetDecimal(17);
                    if (!leitor.IsDBNull(18))
                        detail.CommentaireProfitabilite = leitor.GetString(18);
                    // Flag columns 19, 26 and 27 are read as smallint with no NULL check.
                    // Convert.ToBoolean turns any non-zero value into true, so 2 maps to true just
                    // as 1 does, and 0 maps to false.
                    detail.CoutGeler = Convert.ToBoolean(leitor.GetInt16(19));
                    if (!leitor.IsDBNull(20))
                        detail.Budget = leitor.GetDecimal(20);
                    if (!leitor.IsDBNull(21))
                        detail.IdTransactionEnsemble = leitor.GetInt32(21);
                    if (!leitor.IsDBNull(22))
                        detail.PrixRegulier = leitor.GetDecimal(22);
                    // The smallint is cast straight to the enum with no range check. A stored
                    // value with no matching member still yields that numeric enum value.
                    if (!leitor.IsDBNull(23))
                        detail.StatutDeLaCommande = (Transaction.Detail.StatutCommande)leitor.GetInt16(23);
                    if (!leitor.IsDBNull(24))
                        detail.DateExpedition = leitor.GetDateTime(24);
                    // Column 25 is never read by this mapping.
                    detail.RetenueContractuelle = Convert.ToBoolean(leitor.GetInt16(26));
                    detail.EstUneDepense = Convert.ToBoolean(leitor.GetInt16(27));
                    if (!leitor.IsDBNull(28))
                        detail.SurchargeAchat = leitor.GetDecimal(28);
                }

                // The reader must be disposed before the command or its connection can execute
                // another query. Every method in this class therefore disposes it before
                // returning.
                leitor.Dispose();
                // Clearing the parameters lets the next method reuse the same command and add
                // parameter names such as @idproduit again without duplicates.
                commande.Parameters.Clear();
                return detail;
            }

            /// <summary>
            /// Counts the distinct locations relevant to picking a stock item for a transaction
            /// line. These are the locations in branch idSucc that hold a positive quantity of
            /// stock idStck, plus every location already recorded in picking rows for line
            /// idLigneTransac. UNION removes duplicates. For example, stock at locations 5 and 7
            /// plus picking rows at 7 and 9 gives the set {5, 7, 9}, so the count is 3.
            /// </summary>
            public int CountCueilletteEtLocStck(MySqlConnector.MySqlCommand commande, int idStck, int idLigneTransac, int idSucc, bool locRetourBloque)
            {
                _ = commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                _ = commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                _ = commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                if (locRetourBloque)
                {
                    // When locRetourBloque is true, only location types 0, 1 and 3 qualify. Type-4
                    // locations are counted only in the else branch.
                    commande.CommandText = "select count(IdLoc) from (select ls.idlocalisation IdLoc from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3) union select cu.idlocalisation IdLoc from transactions_cueillette as cu where cu.idlignetransaction = @idLigneTransac ) x;";
                }
                else
                {
                    commande.CommandText = "select count(IdLoc) from (select ls.idlocalisation IdLoc from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4) union select cu.idlocalisation IdLoc from transactions_cueillette as cu where cu.idlignetransaction = @idLigneTransac) x;";
                }

                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                int nbEmplacements = 0;
                // A count query always returns one row, so the 0 default matters only if nothing
                // comes back at all.
                if (leitor.Read())
                    nbEmplacements = leitor.GetInt32(0);

                leitor.Dispose();
                commande.Parameters.Clear();
                return nbEmplacements;
            }

            /// <summary>
            /// Returns the supplier detail for a transaction line, or null if there is none.
            /// Columns 0 and 1 are read as integers and column 2 as a string, all without NULL
            /// checks, so a NULL in any of them throws.
            /// </summary>
            public Transaction.Detail.DetailFournisseur GetDetailFournisseur(MySqlConnector.MySqlCommand commande, int idlignetransaction)
            {
                _ = commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idlignetransaction;
                commande.CommandText = "select * from transactions_detail_fournisseur where idlignetransaction = @idLigneTransac;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                Transaction.Detail.DetailFournisseur detailFournisseur = null;
                if (leitor.Read())
                    detailFournisseur = new Transaction.Detail.DetailFournisseur(leitor.GetInt32(0), leitor.GetInt32(1), leitor.GetString(2));

                leitor.Dispose();
                commande.Parameters.Clear();
                return detailFournisseur;
            }

            /// <summary>
            /// Returns true when the line appears in either transactions_installation_detaille or
            /// transactions_controle_detail. In MySQL, LIMIT 1 after a UNION ALL applies to the
            /// combined result, so at most one row is fetched whichever table matches.
            /// </summary>
            public bool EstInstallationDetaille(MySqlConnector.MySqlCommand commande, int idLigneTransac)
            {
                _ = commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select dtlIns.idlignetransaction from transactions_installation_detaille as dtlIns where dtlIns.idlignetransaction = @idLigneTransac union all select dtlCtrl.idlignetransaction from transactions_controle_detail as dtlCtrl where dtlCtrl.idlignetransaction = @idLigneTransac limit 1";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                // HasRows answers the existence question without calling Read, so no column values
                // are accessed.
                bool estDetaille = leitor.HasRows;
                leitor.Dispose();
                commande.Parameters.Clear();
                return estDetaille;
            }

            /// <summary>
            /// Sets the quantity on the line's order-detail rows that still have traite = 0. Rows
            /// already marked as processed keep their quantity. If no row matches, nothing changes
            /// and no error is raised, because the affected-row count is discarded.
            /// </summary>
            public void UpdateQuantiteProduitACommander(MySqlConnector.MySqlCommand commande, int idLigneTransac, decimal quantite)
            {
                // These parameters are typed with System.Data.DbType, unlike the MySqlDbType used
                // elsewhere. The parameter names only need to match @id and @qte in the SQL.
                _ = commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idLigneTransac;
                _ = commande.Parameters.Add("@qte", System.Data.DbType.Decimal).Value = quantite;
                commande.CommandText = "update transactions_commande_detail set quantite = @qte where idlignetransaction = @id and traite = 0;";
                _ = commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Checks whether the product appears on any detail line of any transaction, since the
            /// query filters on the product alone. LIMIT 1 stops at the first hit.
            /// </summary>
            public bool IdProduitExisteDansTransaction(MySqlConnector.MySqlCommand commande, int idproduit)
            {
                _ = commande.Parameters.Add("@idproduit", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                commande.CommandText = "select idtransactions_detail from transactions_detail where idproduit = @idproduit limit 1;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                bool existe = false;
                if (leitor.Read())
                    existe = true;

                leitor.Dispose();
                commande.Parameters.Clear();
                return existe;
            }

            /// <summary>
            /// Returns the id of a detail line holding the product within the transaction, or 0
            /// when none exists. The query has no ORDER BY, so if the product appears on several
            /// lines, which id comes back is up to the server.
            /// </summary>
            public int GetIdLigneTransactionDansTransaction(MySqlConnector.MySqlCommand commande, int idproduit, int idtransaction)
            {
                _ = commande.Parameters.Add("@idproduit", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                _ = commande.Parameters.Add("@idtransaction", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                commande.CommandText = "select idtransactions_detail from transactions_detail where idproduit = @idproduit and idtransaction = @idtransaction limit 1;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                int idLigneTransaction = 0;
                if (leitor.Read())
                    idLigneTransaction = leitor.GetInt32(0);

                leitor.Dispose();
                commande.Parameters.Clear();
                return idLigneTransaction;
            }

            /// <summary>
            /// Computes the total cost of a product within a transaction as the sum over its lines
            /// of (cost + transport provision) × quantity sold, with every NULL treated as 0. For
            /// example, a line with cost 10, provision 2 and quantity 3 adds 36, and a line with
            /// cost 5 and a NULL quantity adds 0, for a total of 36.
            /// </summary>
            public decimal GetCoutTotalParProduitEtIdTransaction(MySqlConnector.MySqlCommand commande, int idproduit, int idtransaction)
            {
                _ = commande.Parameters.Add("@idproduit", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                _ = commande.Parameters.Add("@idtransaction", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                commande.CommandText = "select sum((ifnull(cout,0) + ifnull(provision_transport,0)) * ifnull(qte_vendue,0)) from transactions_detail where idproduit = @idproduit and idtransaction = @idtransaction;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                decimal coutTotal = default;
                // SUM over zero matching rows returns NULL, so the IsDBNull check makes the method
                // return 0 in that case.
                if (leitor.Read() && !leitor.IsDBNull(0))
                    coutTotal = leitor.GetDecimal(0);

                leitor.Dispose();
                commande.Parameters.Clear();
                return coutTotal;
            }

            /// <summary>
            /// Returns true when a detail line with this primary key exists. It relies on HasRows,
            /// so the selected id is never read.
            /// </summary>
            public bool DetailExisteParId(MySqlConnector.MySqlCommand commande, int idLigneTransaction)
            {
                _ = commande.Parameters.Add("@idLigneTransaction", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                commande.CommandText = "SELECT idtransactions_detail from transactions_detail where idtransactions_detail = @idLigneTransaction;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                bool existe = leitor.HasRows;
                leitor.Dispose();
                commande.Parameters.Clear();
                return existe;
            }

            /// <summary>
            /// Returns the invoice with this primary key, or null when none exists. The Facture
            /// mapping below is identical in every invoice method in this class.
            /// </summary>
            public Transaction.Facture GetFactureParId(MySqlConnector.MySqlCommand commande, int idFacture)
            {
                _ = commande.Parameters.Add("@idfact", MySqlConnector.MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = "select * from transactions_facture where idtransactions_facture = @idFact;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                Transaction.Facture fact = null;
                if (leitor.Read())
                {
                    // Columns 3, 10, 12 and 13 may be NULL and become null arguments. Column 12 is
                    // a smallint flag converted to bool?, where any non-zero value means true.
                    string propCommentaireProfitabilite = leitor.IsDBNull(3) ? null : leitor.GetString(3);
                    string propCoutGelerSource3 = leitor.IsDBNull(10) ? null : leitor.GetString(10);
                    bool? propCoutGelerParLigne = leitor.IsDBNull(12) ? (bool?)null : Convert.ToBoolean(leitor.GetInt16(12));
                    decimal? propSurchargeAchatParDefaut = leitor.IsDBNull(13) ? (decimal?)null : leitor.GetDecimal(13);
                    // Columns 0, 1, 2, 4 to 9, 11 and 15 are read without NULL checks, so a NULL
                    // in any of them throws. Column 14 is skipped. Column 11 is cast to
                    // TypeDeFacture without a range check.
                    fact = new Transaction.Facture(leitor.GetInt32(0), leitor.GetInt32(1), leitor.GetString(2), propCommentaireProfitabilite, leitor.GetDateTime(4), leitor.GetDecimal(5), leitor.GetDecimal(6), leitor.GetDecimal(7), leitor.GetString(8), leitor.GetString(9), propCoutGelerSource3, (Transaction.Facture.TypeDeFacture)leitor.GetInt16(11), propCoutGelerParLigne, propSurchargeAchatParDefaut, leitor.GetInt32(15));
                }

                leitor.Dispose();
                commande.Parameters.Clear();
                return fact;
            }

            /// <summary>
            /// Looks up an invoice by its number string and returns null when none matches. If
            /// several rows share the number, only the first row returned is mapped.
            /// </summary>
            public Transaction.Facture GetFactureParNumero(MySqlConnector.MySqlCommand commande, string facture)
            {
                _ = commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = facture;
                commande.CommandText = "select * from transactions_facture where numero = @fact;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                Transaction.Facture fact = null;
                if (leitor.Read())
                {
                    string propCommentaireProfitabilite = leitor.IsDBNull(3) ? null : leitor.GetString(3);
                    string propCoutGelerSource3 = leitor.IsDBNull(10) ? null : leitor.GetString(10);
                    bool? propCoutGelerParLigne = leitor.IsDBNull(12) ? (bool?)null : Convert.ToBoolean(leitor.GetInt16(12));
                    decimal? propSurchargeAchatParDefaut = leitor.IsDBNull(13) ? (decimal?)null : leitor.GetDecimal(13);
                    fact = new Transaction.Facture(leitor.GetInt32(0), leitor.GetInt32(1), leitor.GetString(2), propCommentaireProfitabilite, leitor.GetDateTime(4), leitor.GetDecimal(5), leitor.GetDecimal(6), leitor.GetDecimal(7), leitor.GetString(8), leitor.GetString(9), propCoutGelerSource3, (Transaction.Facture.TypeDeFacture)leitor.GetInt16(11), propCoutGelerParLigne, propSurchargeAchatParDefaut, leitor.GetInt32(15));
                }

                leitor.Dispose();
                commande.Parameters.Clear();
                return fact;
            }

            /// <summary>
            /// Returns one invoice of the transaction, or null if it has none. The query has no
            /// ORDER BY, so when a transaction has several invoices the row returned is not fixed.
            /// GetDerniereFactureParIdTransaction and GetLstFacturesParTransaction give a defined
            /// choice or the full set.
            /// </summary>
            public Transaction.Facture GetFactureParIdTransaction(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                _ = commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select * from transactions_facture where idtransaction = @idTransac;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                Transaction.Facture fact = null;
                if (leitor.Read())
                {
                    string propCommentaireProfitabilite = leitor.IsDBNull(3) ? null : leitor.GetString(3);
                    string propCoutGelerSource3 = leitor.IsDBNull(10) ? null : leitor.GetString(10);
                    bool? propCoutGelerParLigne = leitor.IsDBNull(12) ? (bool?)null : Convert.ToBoolean(leitor.GetInt16(12));
                    decimal? propSurchargeAchatParDefaut = leitor.IsDBNull(13) ? (decimal?)null : leitor.GetDecimal(13);
                    fact = new Transaction.Facture(leitor.GetInt32(0), leitor.GetInt32(1), leitor.GetString(2), propCommentaireProfitabilite, leitor.GetDateTime(4), leitor.GetDecimal(5), leitor.GetDecimal(6), leitor.GetDecimal(7), leitor.GetString(8), leitor.GetString(9), propCoutGelerSource3, (Transaction.Facture.TypeDeFacture)leitor.GetInt16(11), propCoutGelerParLigne, propSurchargeAchatParDefaut, leitor.GetInt32(15));
                }

                leitor.Dispose();
                commande.Parameters.Clear();
                return fact;
            }

            /// <summary>
            /// Returns an invoice linked to the multi-transaction id, or null if none is linked.
            /// Only the first matching row is mapped.
            /// </summary>
            public Transaction.Facture GetFactureParMultiTransaction(MySqlConnector.MySqlCommand commande, int idMultiTransac)
            {
                _ = commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idMultiTransac;
                commande.CommandText = "select * from transactions_facture where idmultitransaction = @id;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                Transaction.Facture fact = null;
                if (leitor.Read())
                {
                    string propCommentaireProfitabilite = leitor.IsDBNull(3) ? null : leitor.GetString(3);
                    string propCoutGelerSource3 = leitor.IsDBNull(10) ? null : leitor.GetString(10);
                    bool? propCoutGelerParLigne = leitor.IsDBNull(12) ? (bool?)null : Convert.ToBoolean(leitor.GetInt16(12));
                    decimal? propSurchargeAchatParDefaut = leitor.IsDBNull(13) ? (decimal?)null : leitor.GetDecimal(13);
                    fact = new Transaction.Facture(leitor.GetInt32(0), leitor.GetInt32(1), leitor.GetString(2), propCommentaireProfitabilite, leitor.GetDateTime(4), leitor.GetDecimal(5), leitor.GetDecimal(6), leitor.GetDecimal(7), leitor.GetString(8), leitor.GetString(9), propCoutGelerSource3, (Transaction.Facture.TypeDeFacture)leitor.GetInt16(11), propCoutGelerParLigne, propSurchargeAchatParDefaut, leitor.GetInt32(15));
                }

                leitor.Dispose();
                commande.Parameters.Clear();
                return fact;
            }

            /// <summary>
            /// Returns the transaction's invoice with the largest idtransactions_facture, or null
            /// if the transaction has no invoice. Sorting descending and keeping one row makes the
            /// choice deterministic, unlike GetFactureParIdTransaction.
            /// </summary>
            public Transaction.Facture GetDerniereFactureParIdTransaction(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                _ = commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select * from transactions_facture where idtransaction = @idTransac order by idtransactions_facture desc limit 1;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                Transaction.Facture fact = null;
                if (leitor.Read())
                {
                    string propCommentaireProfitabilite = leitor.IsDBNull(3) ? null : leitor.GetString(3);
                    string propCoutGelerSource3 = leitor.IsDBNull(10) ? null : leitor.GetString(10);
                    bool? propCoutGelerParLigne = leitor.IsDBNull(12) ? (bool?)null : Convert.ToBoolean(leitor.GetInt16(12));
                    decimal? propSurchargeAchatParDefaut = leitor.IsDBNull(13) ? (decimal?)null : leitor.GetDecimal(13);
                    fact = new Transaction.Facture(leitor.GetInt32(0), leitor.GetInt32(1), leitor.GetString(2), propCommentaireProfitabilite, leitor.GetDateTime(4), leitor.GetDecimal(5), leitor.GetDecimal(6), leitor.GetDecimal(7), leitor.GetString(8), leitor.GetString(9), propCoutGelerSource3, (Transaction.Facture.TypeDeFacture)leitor.GetInt16(11), propCoutGelerParLigne, propSurchargeAchatParDefaut, leitor.GetInt32(15));
                }

                leitor.Dispose();
                commande.Parameters.Clear();
                return fact;
            }

            /// <summary>
            /// Returns every invoice of the transaction in the order the server yields them. The
            /// list is empty rather than null when there are none.
            /// </summary>
            public List<Transaction.Facture> GetLstFacturesParTransaction(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                _ = commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select * from transactions_facture where idtransaction = @idTransac;";
                MySqlConnector.MySqlDataReader leitor = commande.ExecuteReader();
                var lstFact = new List<Transaction.Facture>();
                // Each row goes through the same nullable-column handling as the single-invoice
                // lookups, so a NULL in a required column throws partway through and no list is
                // returned.
                while (leitor.Read())
                {
                    string propCommentaireProfitabilite = leitor.IsDBNull(3) ? null : leitor.GetString(3);
                    string propCoutGelerSource3 = leitor.IsDBNull(10) ? null : leitor.GetString(10);
                    bool? propCoutGelerParLigne = leitor.IsDBNull(12) ? (bool?)null : Convert.ToBoolean(leitor.GetInt16(12));
                    decimal? propSurchargeAchatParDefaut = leitor.IsDBNull(13) ? (decimal?)null : leitor.GetDecimal(13);
                    lstFact.Add(new Transaction.Facture(leitor.GetInt32(0), leitor.GetInt32(1), leitor.GetString(2), propCommentaireProfitabilite, leitor.GetDateTime(4), leitor.GetDecimal(5), leitor.GetDecimal(6), leitor.GetDecimal(7), leitor.GetString(8), leitor.GetString(9), propCoutGelerSource3, (Transaction.Facture.TypeDeFacture)leitor.GetInt16(11), propCoutGelerParLigne, propSurchargeAchatParDefaut, leitor.GetInt32(15)));
                }

                // The reader is disposed only after all rows are consumed, so the list is complete
                // before the command is freed for reuse.
                leitor.Dispose();
                commande.Parameters.Clear();
                return lstFact;
            }

        }

    }
}
