/*
 * Loads the detail lines of transactions and invoices from MySQL into Transaction.Detail objects,
 * using a MySqlCommand the caller supplies. Each method adds its parameter, replaces CommandText,
 * runs a reader and maps columns by ordinal. It then disposes the reader and clears the
 * parameters, so the same command can be passed to the next call. The display method builds a
 * single UNION ALL query that interleaves group headers, product lines, set lines, note rows and
 * group subtotals in print order. The other three read raw transactions_detail rows, either by
 * invoice or by set id, or read a five-column projection of an invoice's lines for EDI.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns every row needed to show transaction idTransac, each tagged by a Type code
            /// in column 27: 0 group header, 1 set, 2 set note, 3 product line, 4 line note, 6
            /// group subtotal. Every UNION ALL branch must yield the same 34 columns in the same
            /// order, because the loop below reads them by position (0 to 33); a column added to
            /// one branch must be added to all of them. Rows with no group order come last.
            /// </summary>
            public List<Detail> GetLstDetailParTransacPourAffichage(MySqlCommand commande, int idTransac)
            {
                // The one parameter is referenced by every branch of the union, including the
                // subtotal subquery. It is removed by Parameters.Clear at the end of the method.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // Branch 1 gives one Type 0 header row per group of the transaction, with the
                // group name as description, Ligne 0 and the group's own order. With Ligne 0, the
                // header sorts ahead of its group's lines, assuming their ligne values are
                // positive. Branch 2 gives product lines (Type 3), excluding expense and
                // contractual-retention lines. Column 2 is the stock number when it is above 1,
                // else the product number. Column 9 turns a fractional discount into a percent
                // (0.15 gives 15) and stays NULL when escompte is NULL. Column 10 is the unit
                // price net of discount to 3 decimals, while column 11 rounds that net price to 2
                // decimals before multiplying by quantity: price 12.50, discount 0.10, quantity 4
                // gives 11.25 × 4 = 45.00. Column 25 counts measurements, column 26 is one
                // attachment id or 0, and column 32 joins process codes as "code (option), code".
                // Column 33 sums granted installer quantities only when the product's category has
                // aucune_incidence = 1; otherwise it is NULL.
                commande.CommandText = "SELECT " +
                    "0 IdDetailTransac, " +
                    "0 Ligne, " +
                    "NULL, " +
                    "grTransac.nom, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "'', " +
                    "'', " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "grTransac.ordre Ordre, " +
                    "grTransac.idgroupe_transaction, " +
                    "NULL, " +
                    "NULL, " +
                    "0," +
                    "null, " +
                    "0 Type, " +
                    "NULL, " +
                    "NULL," +
                    "NULL," +
                    "NULL," +
                    "NULL," +
                    "NULL " +
                    "FROM transactions_groupe AS grTransac WHERE grTransac.idtransaction = @idTransac " +
                    "UNION ALL " +
                    "SELECT " +
                    "dtl.idtransactions_detail IdDetailTransac, " +
                    "dtl.ligne Ligne, " +
                    "IF(stck.numero > 1, stck.numero, p.numero), " +
                    "dtl.description, " +
                    "dtl.qte_vendue, " +
                    "dtl.qte_expedie, " +
                    "(SELECT SUM(p.quantite) FROM transactions_priorite AS p WHERE p.idtransactions_detail = dtl.idtransactions_detail), " +
                    "um.codefr, " +
                    "dtl.prix, " +
                    "dtl.escompte * 100, " +
                    "dtl.prix - CAST(dtl.prix * IFNULL(dtl.escompte,0) AS DECIMAL(10, 3)), " +
                    "CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix*IFNULL(dtl.escompte, 0)) AS DECIMAL(10,2)) AS DECIMAL(10, 2)), " +
                    "IFNULL(p.marquepriveefr,''), " +
                    "IFNULL(p.marquepriveean,''), " +
                    "dtl.idproduit, " +
                    "dtl.idstock, " +
                    "dtl.cout, " +
                    "dtl.note, " +
                    "dtl.piece, " +
                    "dtl.provision_transport, " +
                    "dtl.idunite_mesure, " +
                    "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, " +
                    "dtl.idgroupe, " +
                    "dtl.idfournisseur, " +
                    "dtl.idfacture, " +
                    "(SELECT COUNT(m.idlignetransaction) FROM mesure_detail AS m WHERE m.idlignetransaction = dtl.idtransactions_detail)," +
                    "ifnull((select pj.idtransactions_detail_pj from transactions_detail_pj as pj where pj.idtransactions_detail = dtl.idtransactions_detail limit 1),0), " +
                    "3 Type, " +
                    "dtl.idtransactions_ensemble, " +
                    "dtl.prix_regulier," +
                    "dtl.statut_commande," +
                    "dtl.date_expedition," +
                    "(select GROUP_CONCAT(CONCAT(pf.code, IF(tdpf.option_supplementaire IS NOT NULL AND tdpf.option_supplementaire <> '', CONCAT(' (', tdpf.option_supplementaire, ')') , '')) SEPARATOR ', ') from transactions_detail_procede_fabrication as tdpf join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication where tdpf.idtransactions_detail = dtl.idtransactions_detail)," +
                    "if(c.idcategories is not null and c.aucune_incidence = 1,(select sum(comm_dtl.quantite) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail),null) " +
                    "FROM transactions_detail AS dtl " +
                    "LEFT JOIN produit AS p ON p.id = dtl.idproduit " +
                    "LEFT JOIN stock AS stck ON stck.id = dtl.idstock " +
                    "LEFT JOIN unite_vente AS um ON um.id = dtl.idunite_mesure " +
                    "LEFT JOIN categories as c on c.idcategories = p.CategorieProduit " +
                    "WHERE dtl.idtransaction = @idTransac and dtl.est_une_depense = 0 and dtl.retenue_contractuelle = 0 ";
                // Branch 3 gives one Type 1 row per product set of the transaction, with the set
                // code in column 2 and the set price in both columns 10 and 29. The join to
                // transactions_detail plus GROUP BY collapses the set's many lines into one row,
                // and Ligne and idgroupe come from one of those lines. With IdDetailTransac 0, the
                // row sorts before that line's own Type 3 row. Branch 4 adds a Type 2 row holding
                // "note piece" for each set whose note or piece is non-empty.
                commande.CommandText += " UNION ALL " +
                    "SELECT " +
                    "0 IdDetailTransac, " +
                    "tdl.ligne Ligne, " +
                    "ep.code_ensemble, " +
                    "tep.description, " +
                    "tep.quantite, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "tep.prix, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "tep.note, " +
                    "tep.piece, " +
                    "NULL, " +
                    "NULL, " +
                    "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = tdl.idgroupe) Ordre, " +
                    "tdl.idgroupe, " +
                    "NULL, " +
                    "NULL, " +
                    "0," +
                    "ifnull((select pj.idtransactions_detail_pj from transactions_detail_pj as pj where pj.idtransactions_detail = tdl.idtransactions_detail limit 1),0), " +
                    "1 Type, " +
                    "tep.idtransactions_ensemble, " +
                    "tep.prix, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL " +
                    "FROM transactions_ensemble_produit AS tep " +
                    "JOIN ensemble_produit AS ep ON ep.idensemble = tep.idensemble " +
                    "JOIN transactions_detail AS tdl ON tdl.idtransactions_ensemble = tep.idtransactions_ensemble " +
                    "WHERE tep.idtransaction = @idTransac " +
                    "GROUP BY tep.idtransactions_ensemble " +
                    "UNION ALL " +
                    "SELECT " +
                    "0 IdDetailTransac, " +
                    "tdl.ligne Ligne, " +
                    "NULL, " +
                    "CONCAT(IFNULL(tep.note, ''), ' ', IFNULL(tep.piece, '')), " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "'', " +
                    "'', " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = tdl.idgroupe) Ordre, " +
                    "tdl.idgroupe, " +
                    "NULL, " +
                    "NULL, " +
                    "0," +
                    "null, " +
                    "2 Type, " +
                    "tep.idtransactions_ensemble, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL " +
                    "FROM transactions_ensemble_produit AS tep " +
                    "JOIN transactions_detail AS tdl ON tdl.idtransactions_ensemble = tep.idtransactions_ensemble " +
                    "WHERE tep.idtransaction = @idTransac " +
                    "AND (tep.note <> '' OR tep.piece <> '') " +
                    "GROUP BY tep.idtransactions_ensemble ";
                commande.CommandText += " UNION ALL " +
                    "SELECT " +
                    "dtl.idtransactions_detail IdDetailTransac, " +
                    "dtl.ligne Ligne, " +
                    "NULL, " +
                    "CONCAT(IFNULL(dtl.note, ''), ' ', IFNULL(dtl.piece, '')), " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "'', " +
                    "'', " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, " +
                    "dtl.idgroupe, " +
                    "NULL, " +
                    "dtl.idfacture, " +
                    "0," +
                    "null, " +
                    "4 Type, " +
                    "dtl.idtransactions_ensemble, " +
                    "NULL, " +
                    "dtl.statut_commande," +
                    "dtl.date_expedition," +
                    "NULL, " +
                    "NULL " +
                    "FROM transactions_detail AS dtl " +
                    "WHERE dtl.idtransaction = @idTransac " +
                    "AND (dtl.note <> '' OR dtl.piece <> '' or dtl.statut_commande is not null or dtl.date_expedition is not null) " +
                    "UNION ALL " +
                    "SELECT " +
                    "0 IdDetailTransac, " +
                    "NULL Ligne, " +
                    "NULL, " +
                    "grTransac.nom, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "(SELECT SUM(CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix*IFNULL(dtl.escompte, 0)) AS DECIMAL(10,2)) AS DECIMAL(10, 2))) FROM transactions_detail AS dtl WHERE dtl.idtransaction = @idTransac AND dtl.idgroupe = grTransac.idgroupe_transaction AND dtl.est_une_depense = 0 AND dtl.retenue_contractuelle = 0), " +
                    "'', " +
                    "'', " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "NULL, " +
                    "grTransac.ordre Ordre, " +
                    "grTransac.idgroupe_transaction, " +
                    "NULL, " +
                    "NULL, " +
                    "0," +
                    "null, " +
                    "6 Type, " +
                    "NULL, " +
                    "NULL," +
                    "NULL," +
                    "NULL," +
                    "NULL," +
                    "NULL " +
                    "FROM transactions_groupe AS grTransac WHERE grTransac.idtransaction = @idTransac ORDER BY ISNULL(Ordre), Ordre, ISNULL(Ligne), Ligne,IdDetailTransac, Type;";

                // ExecuteReader needs the command's connection to be open already.
                MySqlDataReader dtReader = commande.ExecuteReader();

                List<Detail> dtle = new List<Detail>();

                while (dtReader.Read())
                {
                    // Only subtotal rows have a NULL Ligne; they get 0 here.
                    int ligne = 0;
                    if (!dtReader.IsDBNull(1))
                        ligne = dtReader.GetInt32(1);

                    // Only product lines and line-note rows select idfacture. Every other row
                    // passes null.
                    int? idFacture = null;
                    if (!dtReader.IsDBNull(24))
                        idFacture = dtReader.GetInt32(24);

                    // The first constructor argument is 0 for header, set, set-note and subtotal
                    // rows, and idTransac is passed for every row.
                    Detail dtl = new Detail(dtReader.GetInt32(0), idTransac, idFacture, ligne);
                    if (!dtReader.IsDBNull(2))
                        dtl.ProduitStock = dtReader.GetString(2);
                    if (!dtReader.IsDBNull(3))
                        dtl.Description = dtReader.GetString(3);
                    if (!dtReader.IsDBNull(4))
                        dtl.QteVendue = dtReader.GetDecimal(4);
                    if (!dtReader.IsDBNull(5))
                        dtl.QteExpedie = dtReader.GetDecimal(5);
                    if (!dtReader.IsDBNull(6))
                        dtl.QteReserve = dtReader.GetDecimal(6);
                    if (!dtReader.IsDBNull(7))
                        dtl.UM = dtReader.GetString(7);
                    if (!dtReader.IsDBNull(8))
                        dtl.Prix = dtReader.GetDecimal(8);
                    if (!dtReader.IsDBNull(9))
                        dtl.Escompte = dtReader.GetDecimal(9);
                    if (!dtReader.IsDBNull(10))
                        dtl.PrixVente = dtReader.GetDecimal(10);
                    if (!dtReader.IsDBNull(11))
                        dtl.Total = dtReader.GetDecimal(11);
                    if (!dtReader.IsDBNull(12))
                        dtl.MarquePriveeFr = dtReader.GetString(12);
                    if (!dtReader.IsDBNull(13))
                        dtl.MarquePriveeAn = dtReader.GetString(13);
                    if (!dtReader.IsDBNull(14))
                        dtl.IdProduit = dtReader.GetInt32(14);
                    if (!dtReader.IsDBNull(15))
                        dtl.IdStock = dtReader.GetInt32(15);
                    if (!dtReader.IsDBNull(16))
                        dtl.Cout = dtReader.GetDecimal(16);
                    if (!dtReader.IsDBNull(17))
                        dtl.Note = dtReader.GetString(17);
                    if (!dtReader.IsDBNull(18))
                        dtl.Piece = dtReader.GetString(18);
                    if (!dtReader.IsDBNull(19))
                        dtl.ProvisionTransport = dtReader.GetDecimal(19);
                    if (!dtReader.IsDBNull(20))
                        dtl.IdUniteMesure = dtReader.GetInt32(20);
                    if (!dtReader.IsDBNull(21))
                        dtl.Ordre = dtReader.GetInt32(21);
                    if (!dtReader.IsDBNull(22))
                        dtl.IdGroupe = dtReader.GetInt32(22);
                    if (!dtReader.IsDBNull(23))
                        dtl.IdFournisseur = dtReader.GetInt32(23);
                    // Column 25 is a count, so any nonzero number of measurements sets Mesurer to
                    // true.
                    if (!dtReader.IsDBNull(25))
                        dtl.Mesurer = Convert.ToBoolean(dtReader.GetInt16(25));
                    if (!dtReader.IsDBNull(26))
                        dtl.IdPJ = dtReader.GetInt32(26);
                    // No null check is needed, because every branch selects a literal Type. The
                    // value is cast straight to the enum, so a new Type literal needs a matching
                    // enum member.
                    dtl.TypeLigne = (Detail.TypeDeLigne)dtReader.GetInt16(27);
                    if (!dtReader.IsDBNull(28))
                        dtl.IdTransactionEnsemble = dtReader.GetInt32(28);
                    if (!dtReader.IsDBNull(29))
                        dtl.PrixRegulier = dtReader.GetDecimal(29);
                    // The order status is stored as a small integer and cast to the enum without a
                    // range check.
                    if (!dtReader.IsDBNull(30))
                        dtl.StatutDeLaCommande = (Detail.StatutCommande)dtReader.GetInt16(30);
                    if (!dtReader.IsDBNull(31))
                        dtl.DateExpedition = dtReader.GetDateTime(31);
                    if (!dtReader.IsDBNull(32))
                        dtl.ProcedesAFabriquer = dtReader.GetString(32);
                    if (!dtReader.IsDBNull(33))
                        dtl.QteOctroye = dtReader.GetDecimal(33);
                    dtle.Add(dtl);
                }
                // The reader is disposed before the parameters are cleared, so the connection is
                // free for the caller's next command.
                dtReader.Dispose();
                commande.Parameters.Clear();

                return dtle;
            }

            /// <summary>
            /// Loads every transactions_detail row attached to invoice idFacture. With select *,
            /// the table's physical column order is relied on: 0 id, 1 transaction id, 2 invoice
            /// id, 8 line number, and 3 to 28 the fields below. Reordering or inserting table
            /// columns would shift every ordinal.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                // Only lines already linked to the invoice match. An unknown id returns an empty
                // list.
                commande.CommandText = "select * from transactions_detail where idfacture = @idFact;";

                MySqlDataReader dtReader = commande.ExecuteReader();

                List<Transaction.Detail> dtle = new List<Transaction.Detail>();

                while (dtReader.Read())
                {
                    // Column 2 is not read, because the filter guarantees it equals idFacture. The
                    // constructor receives the row id, the transaction id, the invoice and the
                    // line number (column 8).
                    Transaction.Detail dtl = new Transaction.Detail(dtReader.GetInt32(0), dtReader.GetInt32(1), idFacture, dtReader.GetInt32(8));
                    if (!dtReader.IsDBNull(3))
                        dtl.IdProduit = dtReader.GetInt32(3);
                    if (!dtReader.IsDBNull(4))
                        dtl.IdStock = dtReader.GetInt32(4);
                    if (!dtReader.IsDBNull(5))
                        dtl.IdFournisseur = dtReader.GetInt32(5);
                    if (!dtReader.IsDBNull(6))
                        dtl.IdUniteMesure = dtReader.GetInt32(6);
                    if (!dtReader.IsDBNull(7))
                        dtl.IdGroupe = dtReader.GetInt32(7);
                    if (!dtReader.IsDBNull(9))
                        dtl.QteVendue = dtReader.GetDecimal(9);
                    if (!dtReader.IsDBNull(10))
                        dtl.QteExpedie = dtReader.GetDecimal(10);
                    if (!dtReader.IsDBNull(11))
                        dtl.Cout = dtReader.GetDecimal(11);
                    if (!dtReader.IsDBNull(12))
                        dtl.Prix = dtReader.GetDecimal(12);
                    if (!dtReader.IsDBNull(13))
                        dtl.Escompte = dtReader.GetDecimal(13);
                    if (!dtReader.IsDBNull(14))
                        dtl.Description = dtReader.GetString(14);
                    if (!dtReader.IsDBNull(15))
                        dtl.Piece = dtReader.GetString(15);
                    if (!dtReader.IsDBNull(16))
                        dtl.Note = dtReader.GetString(16);
                    if (!dtReader.IsDBNull(17))
                        dtl.ProvisionTransport = dtReader.GetDecimal(17);
                    // Column 19 is read with no null check, so a NULL there makes GetInt16 throw.
                    // Columns 18 and 25 are never read.
                    dtl.CoutGeler = Convert.ToBoolean(dtReader.GetInt16(19));
                    if (!dtReader.IsDBNull(20))
                        dtl.Budget = dtReader.GetDecimal(20);
                    if (!dtReader.IsDBNull(21))
                        dtl.IdTransactionEnsemble = dtReader.GetInt32(21);
                    if (!dtReader.IsDBNull(22))
                        dtl.PrixRegulier = dtReader.GetDecimal(22);
                    if (!dtReader.IsDBNull(23))
                        dtl.StatutDeLaCommande = (Transaction.Detail.StatutCommande)dtReader.GetInt16(23);
                    if (!dtReader.IsDBNull(24))
                        dtl.DateExpedition = dtReader.GetDateTime(24);
                    // Columns 26 and 27 are likewise read without null checks, and any nonzero
                    // value maps to true.
                    dtl.RetenueContractuelle = Convert.ToBoolean(dtReader.GetInt16(26));
                    dtl.EstUneDepense = Convert.ToBoolean(dtReader.GetInt16(27));
                    if (!dtReader.IsDBNull(28))
                        dtl.SurchargeAchat = dtReader.GetDecimal(28);
                    dtle.Add(dtl);
                }
                dtReader.Dispose();

                // Clearing the parameters lets the same command be reused, because each method
                // adds its parameter again.
                commande.Parameters.Clear();

                return dtle;
            }


            /// <summary>
            /// Builds the minimal lines for EDI export of one invoice: product number, description,
            /// quantity, unit code and net price. The inner joins drop any invoice line without a
            /// product or without a unit of measure, so such lines never reach the export.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailParFacturePourEDI(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                // Defaults replace missing values: description becomes a single space, quantity 0
                // and price 0. The price is net of discount and rounded to 2 decimals, for example
                // 10.00 with escompte 0.25 gives 7.50.
                commande.CommandText = "select p.numero, ifnull(dtl.description, ' '), ifnull(dtl.qte_vendue,0), um.codefr, ifnull(cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)),0) from transactions_detail as dtl " +
                    "join produit as p on p.id = dtl.idproduit " +
                    "join unite_vente as um on um.id = dtl.idunite_mesure where idfacture = @idFact;";

                MySqlDataReader dtReader = commande.ExecuteReader();

                List<Transaction.Detail> dtle = new List<Transaction.Detail>();

                while (dtReader.Read())
                {
                    // Row id, transaction and line number are not selected, so they are zero on
                    // every returned Detail; only the invoice id is set.
                    Transaction.Detail dtl = new Transaction.Detail(0, 0, idFacture, 0);

                    // Columns 0 and 3 have no IFNULL and are read without a null check, so a NULL
                    // product number or unit code throws here.
                    dtl.ProduitStock = dtReader.GetString(0);
                    dtl.Description = dtReader.GetString(1);
                    dtl.QteVendue = dtReader.GetDecimal(2);
                    dtl.UM = dtReader.GetString(3);
                    // The net price goes into Prix rather than PrixVente, unlike the display
                    // query, which keeps list and net prices apart.
                    dtl.Prix = dtReader.GetDecimal(4);
                    dtle.Add(dtl);
                }
                dtReader.Dispose();

                commande.Parameters.Clear();

                return dtle;
            }

            /// <summary>
            /// Loads every transactions_detail row that belongs to product-set instance
            /// idTransacEnsemble. The column mapping is identical to GetLstDetailParFacture, and
            /// the same table-order dependency applies.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailParIdTransactionEnsemble(MySqlCommand commande, int idTransacEnsemble)
            {
                commande.Parameters.Add("@idTransactionEnsemble", MySqlDbType.Int32).Value = idTransacEnsemble;
                // A set id with no lines returns an empty list.
                commande.CommandText = "select * from transactions_detail where idtransactions_ensemble = @idTransactionEnsemble;";

                MySqlDataReader dtReader = commande.ExecuteReader();

                List<Transaction.Detail> dtle = new List<Transaction.Detail>();

                while (dtReader.Read())
                {
                    // Lines of a set need not be invoiced, so the invoice id is read from column 2
                    // and may stay null.
                    int? idFacture = null;
                    if (!dtReader.IsDBNull(2))
                        idFacture = dtReader.GetInt32(2);

                    Transaction.Detail dtl = new Transaction.Detail(dtReader.GetInt32(0), dtReader.GetInt32(1), idFacture, dtReader.GetInt32(8));
                    if (!dtReader.IsDBNull(3))
                        dtl.IdProduit = dtReader.GetInt32(3);
                    if (!dtReader.IsDBNull(4))
                        dtl.IdStock = dtReader.GetInt32(4);
                    if (!dtReader.IsDBNull(5))
                        dtl.IdFournisseur = dtReader.GetInt32(5);
                    if (!dtReader.IsDBNull(6))
                        dtl.IdUniteMesure = dtReader.GetInt32(6);
                    if (!dtReader.IsDBNull(7))
                        dtl.IdGroupe = dtReader.GetInt32(7);
                    if (!dtReader.IsDBNull(9))
                        dtl.QteVendue = dtReader.GetDecimal(9);
                    if (!dtReader.IsDBNull(10))
                        dtl.QteExpedie = dtReader.GetDecimal(10);
                    if (!dtReader.IsDBNull(11))
                        dtl.Cout = dtReader.GetDecimal(11);
                    if (!dtReader.IsDBNull(12))
                        dtl.Prix = dtReader.GetDecimal(12);
                    if (!dtReader.IsDBNull(13))
                        dtl.Escompte = dtReader.GetDecimal(13);
                    if (!dtReader.IsDBNull(14))
                        dtl.Description = dtReader.GetString(14);
                    if (!dtReader.IsDBNull(15))
                        dtl.Piece = dtReader.GetString(15);
                    if (!dtReader.IsDBNull(16))
                        dtl.Note = dtReader.GetString(16);
                    if (!dtReader.IsDBNull(17))
                        dtl.ProvisionTransport = dtReader.GetDecimal(17);
                    // Columns 19, 26 and 27 are read without null checks, so they must hold a
                    // value in every row.
                    dtl.CoutGeler = Convert.ToBoolean(dtReader.GetInt16(19));
                    if (!dtReader.IsDBNull(20))
                        dtl.Budget = dtReader.GetDecimal(20);
                    if (!dtReader.IsDBNull(21))
                        dtl.IdTransactionEnsemble = dtReader.GetInt32(21);
                    if (!dtReader.IsDBNull(22))
                        dtl.PrixRegulier = dtReader.GetDecimal(22);
                    if (!dtReader.IsDBNull(23))
                        dtl.StatutDeLaCommande = (Transaction.Detail.StatutCommande)dtReader.GetInt16(23);
                    if (!dtReader.IsDBNull(24))
                        dtl.DateExpedition = dtReader.GetDateTime(24);
                    dtl.RetenueContractuelle = Convert.ToBoolean(dtReader.GetInt16(26));
                    dtl.EstUneDepense = Convert.ToBoolean(dtReader.GetInt16(27));
                    if (!dtReader.IsDBNull(28))
                        dtl.SurchargeAchat = dtReader.GetDecimal(28);
                    dtle.Add(dtl);
                }
                dtReader.Dispose();

                // The reader was disposed above, so clearing the parameters leaves the command
                // ready for the caller's next query.
                commande.Parameters.Clear();

                return dtle;
            }
        }
    }
}
