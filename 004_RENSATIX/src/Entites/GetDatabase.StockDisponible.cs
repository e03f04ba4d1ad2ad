/*
 * Reads stock data from a MySQL database through nested partial classes of GetDatabase. It can
 * fetch one stock note by id, the movement history of one stock, or the stock lots of a product
 * that still have quantity available, either across all branches or for one branch. Every method
 * follows one pattern: build a Connexion, add typed parameters to its MySqlCommand, set the SQL
 * text, open the connection, map reader rows by column position into entity objects, then close
 * the connection and clear the parameters. The availability queries compute on-hand, priority and
 * on-order quantities as correlated subqueries and pass them, with a CalculQuantiteDisponible
 * setting, to StructInventaire. The Mobile variants take the return-location flag, database and
 * address as arguments instead of reading them from the Singleton parameters, and return no shelf
 * names.
 */
using ControlesRensatix;
using MySqlConnector;
using System.Collections.Generic;
using RENSATIX.Entites;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Stock
        {
            /// <summary>
            /// Returns the stock_note row whose idstock_note equals idstocknote, or null when no
            /// row matches. database and address go straight to Connexion, so the caller decides
            /// which database is read and Connexion decides what null means.
            /// </summary>
            public Entites.Stock.Note GetNoteParIdStockNote(int idstocknote, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    // Add returns the parameter and the chained assignment sets its Value; the
                    // discard only drops the value of the whole expression.
                    _ = cmd.Parameters.Add("@idstocknote", MySqlDbType.Int32).Value = idstocknote;

                    // select * is read by position below, so the mapping depends on the column
                    // order of stock_note, not on column names.
                    cmd.CommandText = "select * from stock_note where idstock_note = @idstocknote";
                    cmd.Connection.Open();

                    // The reader stays open on the command's connection until Close below; only
                    // one row is ever consumed from it.
                    MySqlDataReader r = cmd.ExecuteReader();

                    // Stays null when the id matches nothing, which is the method's "not found"
                    // result.
                    Entites.Stock.Note note = null;

                    // Only the first row is read; any further matching row is ignored.
                    if (r.Read())
                    {
                        // Columns 0 and 1 are read as ints, 2 and 3 as strings, 4 and 5 as dates
                        // and 6 as an int, so a NULL in any of them or a reordered table makes a
                        // typed getter throw or puts values in the wrong fields.
                        note = new RENSATIX.Entites.Stock.Note(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetString(3), r.GetDateTime(4), r.GetDateTime(5), r.GetInt32(6));
                    }

                    // note was fully built from the reader before this point, so closing the
                    // connection does not affect the returned object.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return note;
                }
            }

            public List<MouvementInv> GetLstMouvementparStock(int idProd, int idStock)
            {
                // Uses the parameterless Connexion, unlike GetNoteParIdStockNote, so the target
                // database is whatever that constructor chooses.
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    _ = cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    _ = cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;

                    // The inner joins on usager and succursale drop any movement whose user id or
                    // branch number has no match, while the left joins keep movements with no
                    // location or transaction, giving '' and 7 for them. m.* comes first, so
                    // positions 0 to 15 below assume mouvementinv has exactly those sixteen
                    // columns in that order; u.Nom then lands at 16 and the transaction type at
                    // 21.
                    cmd.CommandText = "select m.*, u.Nom, u.Prenom, u.NomUsager, s.Nom, ifnull(l.nometagere, ''), ifnull(t.type_transaction,7) from mouvementinv as m join usager as u on u.Id = m.idusager join succursale as s on s.Numero = m.numsucc left join localisation as l on l.id = m.idlocalisation left join transactions as t on t.reference = m.notransaction where m.idstock = @idStck order by numsucc, datemouvement;";
                    cmd.Connection.Open();

                    MySqlDataReader r = cmd.ExecuteReader();
                    // Starts empty, so a stock with no movement returns an empty list rather than
                    // null.
                    List<MouvementInv> list = new List<MouvementInv>();

                    while (r.Read())
                    {
                        Entites.MouvementInv mvt = new Entites.MouvementInv();
                        // Every field is read by position from the m.* part, so a column added to
                        // or moved in mouvementinv shifts all later indexes, including the joined
                        // ones from 16 on.
                        mvt.IdMouvement = r.GetInt32(0);
                        mvt.Idproduit = r.GetInt32(1);
                        mvt.IdStock = r.GetInt32(2);
                        mvt.IdUsager = r.GetInt32(3);
                        mvt.NumSuccursale = r.GetInt16(4);
                        mvt.DateMouvement = r.GetDateTime(5);
                        // GetString throws on a NULL column, so notransaction and commentaire must
                        // hold a value for every movement read here.
                        mvt.NoTransaction = r.GetString(6);
                        mvt.Commentaire = r.GetString(7);
                        mvt.ValeurModifie = r.GetDouble(8);
                        // The stored small integers are cast straight to the enums with no range
                        // check, so an unknown code becomes an unnamed enum value rather than an
                        // error.
                        mvt.provenance = (Entites.MouvementInv.Provenance)r.GetInt16(9);
                        mvt.actionPosee = (Entites.MouvementInv.ActionPosee)r.GetInt16(10);
                        mvt.QteEnMain = r.GetDouble(11);
                        mvt.QteRes = r.GetDouble(12);
                        mvt.QteComm = r.GetDouble(13);
                        mvt.Cout = r.GetDouble(14);
                        mvt.IdLocalisation = r.GetInt32(15);
                        mvt.NomUsager = r.GetString(16);
                        mvt.PrenomUsager = r.GetString(17);
                        mvt.UsernameUsager = r.GetString(18);
                        mvt.NomSuccursale = r.GetString(19);
                        // Both strings are derived from provenance and actionPosee, so they must
                        // be computed after those two fields are set above.
                        mvt.ProvenanceString = mvt.ProvenanceToString();
                        mvt.ActionPoseeString = mvt.ActionPoseToString();
                        // Comes from the left-joined location, so movements without a location get
                        // the empty string from ifnull instead of a NULL that GetString would
                        // reject.
                        mvt.Localisation = r.GetString(20);
                        // Movements without a matching transaction arrive as 7 through ifnull, so
                        // every movement gets some TypeDeTransaction value.
                        mvt.TypeTransaction = (Entites.Transaction.TypeDeTransaction)r.GetInt16(21);
                        // The display name is "Prenom Nom" trimmed: Prenom "A" and Nom "B" give "A
                        // B"; Prenom "" and Nom "B" give "B"; both empty give " ", which Trim
                        // turns into "", so the next test falls back to the username.
                        mvt.Usager = (mvt.PrenomUsager + " " + mvt.NomUsager).Trim();
                        if (string.IsNullOrWhiteSpace(mvt.Usager))
                            mvt.Usager = mvt.UsernameUsager;

                        list.Add(mvt);
                    }

                    // Unlike the Inventaire methods, these two calls are not in a finally block,
                    // so they run only when every row was read without an exception.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return list;
                }
            }
        }

        public partial class Inventaire
        {
            /// <summary>
            /// Parameterless constructor with no setup; the methods below keep no instance state
            /// and each call opens its own Connexion.
            /// </summary>
            public Inventaire()
            {
            }

            /// <summary>
            /// Returns one StructInventaire per stock lot of product idProd whose numero is not 1
            /// and whose on-hand minus priority quantity plus outstanding order quantity is above
            /// zero, counted over all branches. ignorerLocalisationBloquerVente picks the on-hand
            /// sum: false counts every location, true counts only locations with bloque_vente = 0
            /// and, when the global LocRetourBloque setting is on, also leaves out locations of
            /// type 4.
            /// </summary>
            public List<StructInventaire> GetLstStockDisponible(int idProd, bool ignorerLocalisationBloquerVente)
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    _ = cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    // @reserveCommande is always bound to 1 and only the fourth subquery uses it,
                    // summing priority rows whose reserve_sur differs from it. Column 6 is
                    // therefore a subset of column 4: priorities of 5 with reserve_sur 1 and 3
                    // with reserve_sur 2 give 8 in column 4 and 3 in column 6.
                    _ = cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // Both branches return the same eight columns. In each, the on-hand subquery
                    // appears twice, once in the select list and once in the WHERE filter, and the
                    // two copies must be edited together or the shown quantity and the filter
                    // disagree.
                    if (!ignorerLocalisationBloquerVente)
                    {
                        // Columns: 0 stock id, 1 numero, 2 lotteinture, 3 localisationstock
                        // quantity over all locations, 4 priority quantity on transaction lines, 5
                        // qtecommande minus qterecu on order lines not finally received with
                        // service = 0 and est_backorder not 3, 6 the priority subset, 7
                        // comma-separated shelf names. The filter repeats 3 - 4 + 5: on hand 10,
                        // priority 12 and an order line of 5 with 2 received give 10 - 12 + 3 = 1,
                        // kept; with 4 received, 10 - 12 + 1 = -1, dropped.
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation " +
                        "where ls.idstock = stck.id),0), " +
                        
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0), " +
                        
                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0), " +
                        
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0) , " +
                        "ifnull((select group_concat(l.nometagere separator ', ') from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 where ls.idstock = stck.id),'') " +
                        
                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +
                        
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation " +
                        "where ls.idstock = stck.id),0) - " +
                        
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0) + " +
                        
                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    }
                    else
                    {
                        // Same shape, but the on-hand join adds l.bloque_vente = 0 and, when
                        // LocRetourBloque is true, " and l.type <> 4 ", in both copies of that
                        // subquery. The setting is read while the string is built, so a change
                        // takes effect on the next call. The priority and order subqueries are not
                        // tied to locations and stay identical to the other branch. Column 7
                        // filters bloque_vente = 0 in both branches, so shelf names never include
                        // blocked locations even when column 3 counts them.
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 " +
                        (Singleton.GetInstance.Parametre.LocRetourBloque ? " and l.type <> 4 " : "") +
                        "where ls.idstock = stck.id),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0), " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), " +
                        "ifnull((select group_concat(l.nometagere separator ', ') from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 where ls.idstock = stck.id),'') " +

                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +

                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 " +
                        (Singleton.GetInstance.Parametre.LocRetourBloque ? " and l.type <> 4 " : "") +
                        "where ls.idstock = stck.id),0) - " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0) + " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    }
                    cmd.Connection.Open();

                    // Starts empty, so a product without qualifying lots returns an empty list
                    // rather than null.
                    List<StructInventaire> list = new List<StructInventaire>();

                    try
                    {
                        // The using block disposes the reader before the finally closes the
                        // connection.
                        using (MySqlDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // The SUM columns arrive as decimals and pass straight through.
                                // Deriving an available quantity from them is left to
                                // StructInventaire, together with the global
                                // CalculDeLaQuantiteDisponible setting read for each row.
                                list.Add(new StructInventaire(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetDecimal(3), r.GetDecimal(4),
                                    r.GetDecimal(5), r.GetDecimal(6), Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible, r.GetString(7)));
                            }
                        }
                    }
                    finally
                    {
                        // Sits in finally, so the connection is closed and the parameters removed
                        // even when reading or building a row throws.
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                    return list;
                }
            }

            /// <summary>
            /// Gives the same rows as GetLstStockDisponible, but locretourBloque replaces the
            /// Singleton setting for the type 4 exclusion and database and address choose the
            /// connection. The result has no shelf-name column, so each item gets an empty location
            /// string.
            /// </summary>
            public List<StructInventaire> GetLstStockDisponibleMobile(int idProd, bool locretourBloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    _ = cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    _ = cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // Each branch is a single assignment with no braces. The query has seven
                    // columns, ending at the priority subset, so reader index 7 does not exist
                    // here.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation " +
                        "where ls.idstock = stck.id),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0), " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0)  " +

                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +

                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation " +
                        "where ls.idstock = stck.id),0) - " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0) + " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    else
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 " +
                        (locretourBloque ? " and l.type <> 4 " : "") +
                        "where ls.idstock = stck.id),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0), " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0)  " +

                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +

                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 " +
                        (locretourBloque ? " and l.type <> 4 " : "") +
                        "where ls.idstock = stck.id),0) - " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                        "where dtl.idstock = stck.id),0) + " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    cmd.Connection.Open();

                    // Starts empty, so no qualifying lot yields an empty list.
                    List<StructInventaire> list = new List<StructInventaire>();

                    try
                    {
                        // The calculation mode follows the database choice: a null database uses
                        // the Singleton parameters, otherwise a Parametre is built from database
                        // and address. Only database is tested, so a call with an address but a
                        // null database still uses the Singleton mode.
                        Parametre.CalculQuantiteDisponible calcul;

                        if (database == null)
                            calcul = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                        else
                        {
                            // Built inside try, so an exception while loading these parameters
                            // still reaches the finally that closes the connection opened above.
                            Entites.Parametre param = new Entites.Parametre(database, address);

                            calcul = param.CalculDeLaQuantiteDisponible;    
                        }

                        using (MySqlDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // The location string is passed as empty because this query
                                // selects no shelf names.
                                list.Add(new StructInventaire(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetDecimal(3), r.GetDecimal(4),
                                    r.GetDecimal(5), r.GetDecimal(6), calcul, ""));
                            }
                        }
                    }
                    finally
                    {
                        // Runs in finally, so it also runs when loading Parametre or reading rows
                        // throws.
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                    return list;
                }
            }

            /// <summary>
            /// Same availability rule as GetLstStockDisponible, but every quantity is limited to
            /// branch idSucc: on hand through localisation.idsuccursale, priorities through
            /// transactions_priorite.idsuccursale and open orders through
            /// detail_commande.idsuccursale. Stock rows are not filtered by branch themselves, so a
            /// lot appears only when its balance in that branch, 3 - 4 + 5, is above zero. Shelf
            /// names are limited to the branch as well.
            /// </summary>
            public List<StructInventaire> GetLstStockDisponibleParSucc(int idProd, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    _ = cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    _ = cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // @succ appears in every subquery; one parameter supplies the same value at
                    // each occurrence.
                    _ = cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // false counts all locations of the branch. true keeps only its locations with
                    // bloque_vente = 0 and, under the global LocRetourBloque setting, leaves out
                    // type 4. Both copies of the on-hand subquery in each branch carry the same
                    // conditions and must stay in step.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
                        "where ls.idstock = stck.id),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0), " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ " +
                        "and dtl.service = 0 and dtl.est_backorder <> 3),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), " +
                        "ifnull((select group_concat(l.nometagere separator ', ') from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 where ls.idstock = stck.id),'') " +

                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +

                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
                        "where ls.idstock = stck.id),0) - " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0) + " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    else
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 " +
                        (Singleton.GetInstance.Parametre.LocRetourBloque ? " and l.type <> 4 " : "") +
                        " where ls.idstock = stck.id),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0), " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ " +
                        "and dtl.service = 0 and dtl.est_backorder <> 3),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), " +
                        "ifnull((select group_concat(l.nometagere separator ', ') from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 where ls.idstock = stck.id),'') " +

                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +

                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 " +
                        (Singleton.GetInstance.Parametre.LocRetourBloque ? " and l.type <> 4 " : "") +
                        " where ls.idstock = stck.id),0) - " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0) + " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    cmd.Connection.Open();

                    List<StructInventaire> list = new List<StructInventaire>();

                    try
                    {
                        // The reader is disposed before the finally block closes the connection.
                        using (MySqlDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // Same positional mapping as GetLstStockDisponible, now with
                                // branch-limited sums and shelf names, and the global calculation
                                // mode.
                                list.Add(new StructInventaire(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetDecimal(3), r.GetDecimal(4),
                                    r.GetDecimal(5), r.GetDecimal(6), Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible, r.GetString(7)));
                            }
                        }
                    }
                    finally
                    {
                        // In finally, so cleanup happens even when a row fails to map.
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                    return list;
                }
            }

            /// <summary>
            /// Combines the branch restriction of GetLstStockDisponibleParSucc with the
            /// argument-driven settings of GetLstStockDisponibleMobile. locretourBloque controls
            /// the type 4 exclusion, and database and address choose both the connection and the
            /// calculation parameters. The query has seven columns and no shelf names.
            /// </summary>
            public List<StructInventaire> GetLstStockDisponibleParSuccMobile(int idProd, int idSucc, bool locretourBloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    _ = cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    _ = cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    _ = cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // Apart from the branch conditions, the two texts differ only in the on-hand
                    // joins: true adds bloque_vente = 0 and the optional type 4 exclusion to both
                    // copies of that subquery.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
                        "where ls.idstock = stck.id),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0), " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ " +
                        "and dtl.service = 0 and dtl.est_backorder <> 3),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0)  " +

                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +

                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
                        "where ls.idstock = stck.id),0) - " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0) + " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    else
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 " +
                        (locretourBloque ? " and l.type <> 4 " : "") +
                        " where ls.idstock = stck.id),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0), " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ " +
                        "and dtl.service = 0 and dtl.est_backorder <> 3),0), " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0)  " +

                        "from stock as stck " +
                        "where stck.idproduit = @idProd and stck.numero <> 1 and " +

                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                        "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 " +
                        (locretourBloque ? " and l.type <> 4 " : "") +
                        " where ls.idstock = stck.id),0) - " +

                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                        "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = stck.id),0) + " +

                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl " +
                        "where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0;";
                    cmd.Connection.Open();

                    // Starts empty, so no qualifying lot in the branch yields an empty list.
                    List<StructInventaire> list = new List<StructInventaire>();

                    try
                    {
                        Parametre.CalculQuantiteDisponible calcul;

                        // Tests only database, as in GetLstStockDisponibleMobile: when it is null,
                        // the Singleton mode is used whatever address holds.
                        if (database == null)
                            calcul = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                        else
                        {
                            // Loaded inside try, so a failure here still closes the connection in
                            // finally.
                            Entites.Parametre param = new Entites.Parametre(database, address);

                            calcul = param.CalculDeLaQuantiteDisponible;
                        }

                        using (MySqlDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // The location string is empty because this query returns no shelf
                                // names.
                                list.Add(new StructInventaire(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetDecimal(3), r.GetDecimal(4),
                                    r.GetDecimal(5), r.GetDecimal(6), calcul, ""));
                            }
                        }
                    }
                    finally
                    {
                        // Runs in finally, so the connection is closed and the parameters cleared
                        // on success and on failure alike.
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                    return list;
                }
            }
        }
    }
}
